/*
 * An HTML element that exposes the nested document it hosts.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlIFrame : IHtmlElement
    {
        IHtmlDocument Document { get; }
    }
}
