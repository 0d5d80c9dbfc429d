namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlNavigation : IHtmlElement
    {
    }
}
