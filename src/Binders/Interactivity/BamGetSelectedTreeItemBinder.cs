namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamGetSelectedTreeItemBinder : BamInteractivityBinder
    {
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

        private bool _SetIndentVariable;
        public bool SetIndentVariable
        {
            get { return _SetIndentVariable; }
            set
            {
                _SetIndentVariable = value;
                RaisePropertyChanged("SetIndentVariable");
            }
        }

        private string _IndentVariable;
        public string IndentVariable
        {
            get { return _IndentVariable; }
            set
            {
                _IndentVariable = value;
                RaisePropertyChanged("IndentVariable");
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ResultVariable = p.GetString(PResultVariable);
            ResultDataset = p.GetString(PResultDataset);
            SetIndentVariable = p.Has(PIndentLevelVariable);
            IndentVariable = p.GetString(PIndentLevelVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PResultVariable, ResultVariable);
            p.Set(PResultDataset, ResultDataset);
            if (SetIndentVariable)
                p.Set(PIndentLevelVariable, IndentVariable, false);
        }
        #endregion

        private const string PResultVariable = "RESULTVARIABLE";
        private const string PResultDataset = "RESULTDATASET";
        private const string PIndentLevelVariable = "ITEMLEVELVARIABLE";
    }
}
