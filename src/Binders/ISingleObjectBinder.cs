
/*
 * Extends the window binder contract with the fields describing one automation object (type, name,
 * class, value and X/Y position, all held as strings) and their filter flags.
 */
namespace BelveNex.Plugins.Dissection.Binders
{
    public interface ISingleObjectBinder : IWindowBinder
    {
        string ObjectType { get; set; }
        string ObjectName { get; set; }
        string ObjectClass { get; set; }
        string ObjectValue { get; set; }
        string ObjectX { get; set; }
        string ObjectY { get; set; }
        bool IsFilteredByObjectType { get; set; }
        bool IsFilteredByObjectName { get; set; }
        bool IsFilteredByObjectValue { get; set; }
        bool IsFilteredByObjectClass { get; set; }
        /// <summary>
        /// One flag covers both ObjectX and ObjectY, while type, name, value and class each have
        /// their own flag.
        /// </summary>
        bool IsFilteredByObjectPosition { get; set; }
    }
}
