namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamMoveMouseToObjectBinder : BamInteractivityBinder
    {
    }
}
