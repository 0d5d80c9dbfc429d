/*
 * A table row element exposing its cells as a cell collection.
 */
namespace BelveNex.Plugins.Dissection.Shelob
{
    public interface IHtmlTableRow : IHtmlElement
    {
        IHtmlTableCellCollection Cells { get; }
    }
}
