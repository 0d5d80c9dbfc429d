namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class FocusBinder : BamWindowBinder
    {
    }
}
