namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlTableCell : IHtmlElement
    {
    }
}
