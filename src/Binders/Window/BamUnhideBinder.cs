namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class BamUnhideBinder : BamWindowBinder
    {
    }
}
