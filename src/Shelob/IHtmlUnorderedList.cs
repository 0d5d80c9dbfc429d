namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlUnorderedList : IHtmlElement
    {
    }
}
