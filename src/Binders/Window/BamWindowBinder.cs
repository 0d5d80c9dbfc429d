using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace BelveNex.Plugins.Dissection.Binders.Window
{
    /// <summary>
    /// The window a step acts on, the objects it must contain and what is stored of it
    /// </summary>
    public class BamWindowBinder : DissectionBinder
    {
        public BamWindowBinder()
        {
            ObjectPropertySets = new ObservableCollection<ObjectPropertySetBinding>();
        }

        public ObservableCollection<ObjectPropertySetBinding> ObjectPropertySets { get; private set; }

        private bool _MustContainObjects;
        public bool MustContainObjects
        {
            get { return _MustContainObjects; }
            set
            {
                _MustContainObjects = value;
                RaisePropertyChanged("MustContainObjects");
            }
        }

        private bool _IncludeHiddenWindows;
        public bool IncludeHiddenWindows
        {
            get { return _IncludeHiddenWindows; }
            set
            {
                _IncludeHiddenWindows = value;
                RaisePropertyChanged("IncludeHiddenWindows");
            }
        }

        private bool _PopulateWindowTitle;
        public bool PopulateWindowTitle
        {
            get { return _PopulateWindowTitle; }
            set
            {
                _PopulateWindowTitle = value;
                RaisePropertyChanged("PopulateWindowTitle");
            }
        }

        private string _WindowTitleVariable;
        public string WindowTitleVariable
        {
            get { return _WindowTitleVariable; }
            set
            {
                _WindowTitleVariable = value;
                RaisePropertyChanged("WindowTitleVariable");
            }
        }

        private bool _PopulateWindowClass;
        public bool PopulateWindowClass
        {
            get { return _PopulateWindowClass; }
            set
            {
                _PopulateWindowClass = value;
                RaisePropertyChanged("PopulateWindowClass");
            }
        }

        private string _WindowClassVariable;
        public string WindowClassVariable
        {
            get { return _WindowClassVariable; }
            set
            {
                _WindowClassVariable = value;
                RaisePropertyChanged("WindowClassVariable");
            }
        }

        private bool _PopulateWindowHandle;
        public bool PopulateWindowHandle
        {
            get { return _PopulateWindowHandle; }
            set
            {
                _PopulateWindowHandle = value;
                RaisePropertyChanged("PopulateWindowHandle");
            }
        }

        private string _WindowHandleVariable;
        public string WindowHandleVariable
        {
            get { return _WindowHandleVariable; }
            set
            {
                _WindowHandleVariable = value;
                RaisePropertyChanged("WindowHandleVariable");
            }
        }

        private bool _PopulateDataset;
        public bool PopulateDataset
        {
            get { return _PopulateDataset; }
            set
            {
                _PopulateDataset = value;
                RaisePropertyChanged("PopulateDataset");
            }
        }

        private string _ResultDataset;
        public string ResultDataset
        {
            get { return _ResultDataset; }
            set
            {
                _ResultDataset = value;
                RaisePropertyChanged("ResultDataset");
            }
        }

        #region Aml Binding
        private const string PContainsObject = "CONTAINSOBJECT";
        private const string PObjectPropertySets = "OBJECTPROPERTYSETS";
        private const string PIncludeHidden = "INCLUDEHIDDEN";
        private const string PWindowTitleVariable = "WINDOWTITLEVARIABLE";
        private const string PWindowClassVariable = "WINDOWCLASSVARIABLE";
        private const string PWindowHandleVariable = "WINDOWHANDLEVARIABLE";
        private const string PResultDataset = "RESULTDATASET";

        private const string XSets = "SETS";
        private const string XSet = "SET";
        private const string XEnabled = "ENABLED";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            MustContainObjects = p.GetBoolean(PContainsObject);
            ObjectPropertySets.Clear();
            if (p.Has(PObjectPropertySets))
            {
                foreach (XElement set in XElement.Parse(p.GetString(PObjectPropertySets)).Elements(XSet))
                {
                    var binding = new ObjectPropertySetBinding { IsFilteringEnabled = (bool)set.Attribute(XEnabled) };
                    foreach (ObjectPropertyBinding property in ConvertElementToPropertyBindings(set.Elements().First()))
                        binding.ObjectProperties.Add(property);
                    ObjectPropertySets.Add(binding);
                }
            }

            IncludeHiddenWindows = p.GetBoolean(PIncludeHidden);

            PopulateWindowTitle = p.Has(PWindowTitleVariable);
            WindowTitleVariable = p.GetString(PWindowTitleVariable);
            PopulateWindowClass = p.Has(PWindowClassVariable);
            WindowClassVariable = p.GetString(PWindowClassVariable);
            PopulateWindowHandle = p.Has(PWindowHandleVariable);
            WindowHandleVariable = p.GetString(PWindowHandleVariable);
            PopulateDataset = p.Has(PResultDataset);
            ResultDataset = p.GetString(PResultDataset);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PContainsObject, MustContainObjects);
            if (ObjectPropertySets.Count > 0)
                p.Set(PObjectPropertySets, new XElement(XSets, ObjectPropertySets.Select(s => new XElement(XSet,
                    new XAttribute(XEnabled, s.IsFilteringEnabled),
                    ConvertPropertyBindingsToElement(s.ObjectProperties)))).ToString(SaveOptions.DisableFormatting));

            p.Set(PIncludeHidden, IncludeHiddenWindows);

            if (PopulateWindowTitle)
                p.Set(PWindowTitleVariable, WindowTitleVariable, false);
            if (PopulateWindowClass)
                p.Set(PWindowClassVariable, WindowClassVariable, false);
            if (PopulateWindowHandle)
                p.Set(PWindowHandleVariable, WindowHandleVariable, false);
            if (PopulateDataset)
                p.Set(PResultDataset, ResultDataset, false);
        }
        #endregion
    }
}
