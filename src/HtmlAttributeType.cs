/*
 * Kinds of HTML element data, numbered Text 0, InnerHtml 1, Tag 2 and Specific 3, with no markup.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum HtmlAttributeType
    {
        Text,
        InnerHtml,
        Tag,
        Specific
    }
}
