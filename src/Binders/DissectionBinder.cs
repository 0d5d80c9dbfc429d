using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BelveNex.Plugins.Dissection.Binders
{
    /// <summary>
    /// Provides the window filters and the accessibility engine common to the window and object bindings
    /// </summary>
    public abstract class DissectionBinder : GenericBinder, IWindowBinder
    {
        private string _WindowTitle;
        public string WindowTitle
        {
            get { return _WindowTitle; }
            set
            {
                _WindowTitle = value;
                RaisePropertyChanged("WindowTitle");
            }
        }

        private string _WindowClass;
        public string WindowClass
        {
            get { return _WindowClass; }
            set
            {
                _WindowClass = value;
                RaisePropertyChanged("WindowClass");
            }
        }

        private string _WindowHandle;
        public string WindowHandle
        {
            get { return _WindowHandle; }
            set
            {
                _WindowHandle = value;
                RaisePropertyChanged("WindowHandle");
            }
        }

        private bool _IsFilteredByWindowTitle;
        public bool IsFilteredByWindowTitle
        {
            get { return _IsFilteredByWindowTitle; }
            set
            {
                _IsFilteredByWindowTitle = value;
                RaisePropertyChanged("IsFilteredByWindowTitle");
            }
        }

        private bool _IsFilteredByWindowClass;
        public bool IsFilteredByWindowClass
        {
            get { return _IsFilteredByWindowClass; }
            set
            {
                _IsFilteredByWindowClass = value;
                RaisePropertyChanged("IsFilteredByWindowClass");
            }
        }

        private bool _IsFilteredByWindowHandle;
        public bool IsFilteredByWindowHandle
        {
            get { return _IsFilteredByWindowHandle; }
            set
            {
                _IsFilteredByWindowHandle = value;
                RaisePropertyChanged("IsFilteredByWindowHandle");
            }
        }

        private AccessibilityEngine _AccessibilityEngine;
        public AccessibilityEngine AccessibilityEngine
        {
            get { return _AccessibilityEngine; }
            set
            {
                _AccessibilityEngine = value;
                RaisePropertyChanged("AccessibilityEngine");
            }
        }

        public virtual bool IsFilteringEnabled
        {
            get { return IsFilteredByWindowTitle || IsFilteredByWindowClass || IsFilteredByWindowHandle; }
        }

        #region Property bindings
        private const string XProperties = "PROPERTIES";
        private const string XProperty = "PROPERTY";
        private const string XName = "NAME";
        private const string XValue = "VALUE";
        private const string XEnabled = "ENABLED";

        protected static XElement ConvertPropertyBindingsToElement(IEnumerable<ObjectPropertyBinding> bindings)
        {
            return new XElement(XProperties, bindings.Select(b => new XElement(XProperty,
                new XAttribute(XName, b.Name ?? string.Empty),
                new XAttribute(XValue, b.Value ?? string.Empty),
                new XAttribute(XEnabled, b.IsEnabled))));
        }

        protected static IEnumerable<ObjectPropertyBinding> ConvertElementToPropertyBindings(XElement properties)
        {
            return properties.Elements(XProperty).Select(e => new ObjectPropertyBinding(
                (string)e.Attribute(XName), (string)e.Attribute(XValue), (bool)e.Attribute(XEnabled))).ToList();
        }

        public static string ConvertPropertyBindingsToString(IEnumerable<ObjectPropertyBinding> bindings)
        {
            return ConvertPropertyBindingsToElement(bindings).ToString(SaveOptions.DisableFormatting);
        }

        public static IEnumerable<ObjectPropertyBinding> ConvertStringToPropertyBindings(string bindings)
        {
            return ConvertElementToPropertyBindings(XElement.Parse(bindings));
        }
        #endregion

        #region Aml Binding
        private const string PWindowTitle = "WINDOWTITLE";
        private const string PWindowClass = "WINDOWCLASS";
        private const string PWindowHandle = "WINDOWHANDLE";
        private const string PAccessibilityEngine = "ACCESSIBILITYENGINE";

        //  the object notation used before OBJECTPROPERTIES
        public const string PObsoletePropertyType = "Type";
        public const string PObsoletePropertyName = "Name";
        public const string PObsoletePropertyValue = "Value";
        public const string PObsoletePropertyClass = "Class";
        public const string PObsoleteObjectType = "OBJECTTYPE";
        public const string PObsoleteObjectName = "OBJECTNAME";
        public const string PObsoleteObjectValue = "OBJECTVALUE";
        public const string PObsoleteObjectClass = "OBJECTCLASS";
        public const string PObsoleteObjectX = "OBJECTX";
        public const string PObsoleteObjectY = "OBJECTY";
        public const string PObsoleteCheckObjectType = "CHECKOBJECTTYPE";
        public const string PObsoleteCheckObjectName = "CHECKOBJECTNAME";
        public const string PObsoleteCheckObjectValue = "CHECKOBJECTVALUE";
        public const string PObsoleteCheckObjectClass = "CHECKOBJECTCLASS";
        public const string PObsoleteCheckObjectPosition = "CHECKOBJECTPOSITION";

        protected static bool UsingObsoleteObjectNotation(AmlParam p)
        {
            return p.Has(PObsoleteObjectType) || p.Has(PObsoleteObjectName) || p.Has(PObsoleteObjectValue)
                || p.Has(PObsoleteObjectClass) || p.Has(PObsoleteObjectX) || p.Has(PObsoleteObjectY);
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            WindowTitle = p.GetString(PWindowTitle);
            IsFilteredByWindowTitle = WindowTitle != null;
            WindowClass = p.GetString(PWindowClass);
            IsFilteredByWindowClass = WindowClass != null;
            WindowHandle = p.GetString(PWindowHandle);
            IsFilteredByWindowHandle = WindowHandle != null;
            AccessibilityEngine = p.GetEnum<AccessibilityEngine>(PAccessibilityEngine, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            if (IsFilteredByWindowTitle)
                p.Set(PWindowTitle, WindowTitle, false);
            if (IsFilteredByWindowClass)
                p.Set(PWindowClass, WindowClass, false);
            if (IsFilteredByWindowHandle)
                p.Set(PWindowHandle, WindowHandle, false);
            p.Set(PAccessibilityEngine, AccessibilityEngine, false);
        }
        #endregion
    }
}
