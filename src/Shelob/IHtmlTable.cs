/*
 * An HTML element whose rows are reached through a row collection.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlTable : IHtmlElement
    {
        IHtmlTableRowCollection Rows { get; }
    }
}
