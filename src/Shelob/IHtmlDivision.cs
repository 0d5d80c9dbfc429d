namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlDivision : IHtmlElement
    {
    }
}
