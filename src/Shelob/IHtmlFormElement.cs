/*
 * Adds a readable and writable Value to an HTML element for form fields.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlFormElement : IHtmlElement
    {
        string Value { get; set; }
    }
}
