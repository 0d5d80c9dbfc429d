using System.Collections.ObjectModel;

using ActionStorm.Core.Interfaces;

namespace BelveNex.Plugins.Dissection.Binders
{
    /// <summary>
    /// Provides common functionality for bindings that interact with multiple AutomationObjects
    /// </summary>
    public interface IMultiObjectBinder : IWindowBinder
    {
        /// <summary>
        /// MustContainObjects can be set by callers, unlike ObjectSpecs below.
        /// </summary>
        bool MustContainObjects { get; set; }

        /// <summary>
        /// ObjectSpecs has no setter, so callers change its contents rather than replace the
        /// collection.
        /// </summary>
        ObservableCollection<ObjectSpec> ObjectSpecs { get; }
    }
}
