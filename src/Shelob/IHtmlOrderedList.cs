namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlOrderedList : IHtmlElement
    {
    }
}
