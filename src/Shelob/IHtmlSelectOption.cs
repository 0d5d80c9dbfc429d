/*
 * An element with a settable selected state, internal to this assembly by default access.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    interface IHtmlSelectOption : IHtmlElement
    {
        bool Selected { get; set; }
    }

}
