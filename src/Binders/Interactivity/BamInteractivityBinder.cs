/*
 * Keeps a list of object property bindings, each a name, a value and an enabled flag, that pick
 * out a UI object, and stores them in one OBJECTPROPERTIES parameter. Load rebuilds the list
 * either from the older per-property parameters or from that single string. Save writes only the
 * single-string form, so saving moves old steps to it. Filtering counts as on when the base binder
 * filters or any binding is enabled, and RGetMatchRules turns the enabled bindings into match
 * rules.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelveNex.Accessibility;

namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamInteractivityBinder : DissectionBinder
    {
        public BamInteractivityBinder()
        {
            ObjectProperties = new ObservableCollection<ObjectPropertyBinding>();
        }

        /// <summary>
        /// The setter is private and the constructor creates the collection, so callers edit this
        /// one instance in place instead of replacing it.
        /// </summary>
        public ObservableCollection<ObjectPropertyBinding> ObjectProperties { get; private set; }
        public override bool IsFilteringEnabled
        {
            get
            {
                if (base.IsFilteringEnabled)
                    return true;
                foreach (ObjectPropertyBinding p in ObjectProperties)
                    if (p.IsEnabled) return true;
                return false;
            }
        }
        /// <summary>
        /// This is a lazy iterator: rules are built when the result is enumerated, from the
        /// bindings enabled at that moment. With three bindings of which one is enabled, it yields
        /// one rule.
        /// </summary>
        public IEnumerable<PropertyMatchRule> RGetMatchRules()
        {
            foreach (ObjectPropertyBinding pb in ObjectProperties)
                if (pb.IsEnabled)
                    yield return new PropertyMatchRule(pb.Name, pb.Value);
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            // Clearing first stops a repeated Load from appending to the earlier list.
            ObjectProperties.Clear();

            if (UsingObsoleteObjectNotation(p))
            {
                ObjectProperties.Add(new ObjectPropertyBinding(PObsoletePropertyType, p.GetString(PObsoleteObjectType), p.GetBoolean(PObsoleteCheckObjectType)));
                ObjectProperties.Add(new ObjectPropertyBinding(PObsoletePropertyName, p.GetString(PObsoleteObjectName), p.GetBoolean(PObsoleteCheckObjectName)));
                ObjectProperties.Add(new ObjectPropertyBinding(PObsoletePropertyValue, p.GetString(PObsoleteObjectValue), p.GetBoolean(PObsoleteCheckObjectValue)));
                ObjectProperties.Add(new ObjectPropertyBinding(PObsoletePropertyClass, p.GetString(PObsoleteObjectClass), p.GetBoolean(PObsoleteCheckObjectClass)));
                // X and Y share one position check flag, so they are enabled or disabled together.
                ObjectProperties.Add(new ObjectPropertyBinding("X", p.GetString(PObsoleteObjectX), p.GetBoolean(PObsoleteCheckObjectPosition)));
                ObjectProperties.Add(new ObjectPropertyBinding("Y", p.GetString(PObsoleteObjectY), p.GetBoolean(PObsoleteCheckObjectPosition)));
            }
            else
            {
                if (p.Has(PObjectProperties))
                {
                    IEnumerable<ObjectPropertyBinding> bindings = ConvertStringToPropertyBindings(p.GetString(PObjectProperties));
                    foreach (ObjectPropertyBinding pb in bindings)
                        ObjectProperties.Add(pb);
                }
            }
            // override the binder's AccessibilityEngine when dissecting a focused object
            if (p.ActivityId == "focus" && AccessibilityEngine != AccessibilityEngine.UIAutomation)
                AccessibilityEngine = AccessibilityEngine.UIAutomation;
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PObjectProperties, ConvertPropertyBindingsToString(ObjectProperties), false);
        }
        #endregion

        public const string PObjectProperties = "OBJECTPROPERTIES";
    }
}
