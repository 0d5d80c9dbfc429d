namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamGetSelectedListItemBinder : BamInteractivityBinder
    {
        private ListItemQueryMode _QueryMode;
        public ListItemQueryMode QueryMode
        {
            get { return _QueryMode; }
            set
            {
                _QueryMode = value;
                RaisePropertyChanged("QueryMode");
            }
        }

        private ListItemQueryColumns _Columns;
        public ListItemQueryColumns Columns
        {
            get { return _Columns; }
            set
            {
                _Columns = value;
                RaisePropertyChanged("Columns");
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

        private bool _PopulateItemIndexVariable;
        public bool PopulateItemIndexVariable
        {
            get { return _PopulateItemIndexVariable; }
            set
            {
                _PopulateItemIndexVariable = value;
                RaisePropertyChanged("PopulateItemIndexVariable");
            }
        }

        private string _IndexVariable;
        public string IndexVariable
        {
            get { return _IndexVariable; }
            set
            {
                _IndexVariable = value;
                RaisePropertyChanged("IndexVariable");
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
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            QueryMode = p.GetEnum<ListItemQueryMode>(PAction, false);
            Columns = p.GetEnum<ListItemQueryColumns>(PColumns, false);
            ResultVariable = p.GetString(PResultVariable);
            PopulateItemIndexVariable = p.Has(PIndexVariable);
            IndexVariable = p.GetString(PIndexVariable);
            ResultDataset = p.GetString(PResultDataset);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PAction, QueryMode, false);
            p.Set(PColumns, Columns, false);
            p.Set(PResultVariable, ResultVariable);
            if (PopulateItemIndexVariable)
                p.Set(PIndexVariable, IndexVariable, false);
            p.Set(PResultDataset, ResultDataset);
        }
        #endregion

        private const string PAction = "ACTION";
        private const string PColumns = "COLUMNS";
        private const string PResultVariable = "RESULTVARIABLE";
        private const string PIndexVariable = "INDEXVARIABLE";
        private const string PResultDataset = "RESULTDATASET";
    }
}
