/*
 * A form field with an input kind and a settable checked state.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlInput : IHtmlFormElement
    {
        HtmlInputType InputType { get; }
        bool Checked { get; set; }
    }
}
