namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlListItem : IHtmlElement
    {
    }
}
