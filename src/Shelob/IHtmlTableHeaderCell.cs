namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlTableHeaderCell : IHtmlTableCell
    {
    }
}
