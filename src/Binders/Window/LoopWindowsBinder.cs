namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class LoopWindowsBinder : GenericBinder
    {
        private bool _IsIncludeWindowsSet;
        public bool IsIncludeWindowsSet
        {
            get { return _IsIncludeWindowsSet; }
            set
            {
                _IsIncludeWindowsSet = value;
                RaisePropertyChanged("IsIncludeWindowsSet");
            }
        }

        private bool _IsExcludeWindowsSet;
        public bool IsExcludeWindowsSet
        {
            get { return _IsExcludeWindowsSet; }
            set
            {
                _IsExcludeWindowsSet = value;
                RaisePropertyChanged("IsExcludeWindowsSet");
            }
        }

        private string _IncludeWindows;
        public string IncludeWindows
        {
            get { return _IncludeWindows; }
            set
            {
                _IncludeWindows = value;
                RaisePropertyChanged("IncludeWindows");
            }
        }

        private string _ExcludeWindows;
        public string ExcludeWindows
        {
            get { return _ExcludeWindows; }
            set
            {
                _ExcludeWindows = value;
                RaisePropertyChanged("ExcludeWindows");
            }
        }

        private bool _IncludeHidden;
        public bool IncludeHidden
        {
            get { return _IncludeHidden; }
            set
            {
                _IncludeHidden = value;
                RaisePropertyChanged("IncludeHidden");
            }
        }

        private string _ResultVariable;
        public string ResultVariable
        {
            get { return _ResultVariable; }
            set
            {
                _ResultVariable = value;
                RaisePropertyChanged("ResultVariable");
            }
        }

        private bool _IsWindowHandleVariableSet;
        public bool IsWindowHandleVariableSet
        {
            get { return _IsWindowHandleVariableSet; }
            set
            {
                _IsWindowHandleVariableSet = value;
                RaisePropertyChanged("IsWindowHandleVariableSet");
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

        private LoopSort _Sorting;
        public LoopSort Sorting
        {
            get { return _Sorting; }
            set
            {
                _Sorting = value;
                RaisePropertyChanged("Sorting");
            }
        }

        #region Aml Binding
        private const string PInclude = "INCLUDE";
        private const string PExclude = "EXCLUDE";
        private const string PIncludeHidden = "INCLUDEHIDDEN";
        private const string PResultVariable = "RESULTVARIABLE";
        private const string PWindowHandleVariable = "WINDOWHANDLEVARIABLE";
        private const string PResultDataset = "RESULTDATASET";
        private const string PSort = "SORT";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            IncludeWindows = p.GetString(PInclude);
            ExcludeWindows = p.GetString(PExclude);
            IsIncludeWindowsSet = IncludeWindows != null;
            IsExcludeWindowsSet = ExcludeWindows != null;
            IncludeHidden = p.GetBoolean(PIncludeHidden);
            ResultVariable = p.GetString(PResultVariable);
            WindowHandleVariable = p.GetString(PWindowHandleVariable);
            IsWindowHandleVariableSet = WindowHandleVariable != null;
            ResultDataset = p.GetString(PResultDataset);
            PopulateDataset = ResultDataset != null;
            Sorting = p.GetEnum<LoopSort>(PSort, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            if (IsIncludeWindowsSet)
                p.Set(PInclude, IncludeWindows, false);
            if (IsExcludeWindowsSet)
                p.Set(PExclude, ExcludeWindows, false);
            p.Set(PIncludeHidden, IncludeHidden);
            p.Set(PResultVariable, ResultVariable);
            if (IsWindowHandleVariableSet)
                p.Set(PWindowHandleVariable, WindowHandleVariable, false);
            if (PopulateDataset)
                p.Set(PResultDataset, ResultDataset, false);
            p.Set(PSort, Sorting, false);
        }
        #endregion
    }
}
