using System.Collections.ObjectModel;

namespace BelveNex.Plugins.Dissection.Binders
{
    /// <summary>
    /// The properties of one object that a window must contain
    /// </summary>
    public class ObjectPropertySetBinding
    {
        public ObjectPropertySetBinding()
        {
            ObjectProperties = new ObservableCollection<ObjectPropertyBinding>();
        }

        public bool IsFilteringEnabled { get; set; }
        public ObservableCollection<ObjectPropertyBinding> ObjectProperties { get; private set; }
    }
}
