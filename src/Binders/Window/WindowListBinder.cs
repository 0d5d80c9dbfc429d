namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class WindowListBinder : GenericBinder
    {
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
        private const string PIncludeHidden = "INCLUDEHIDDEN";
        private const string PResultDataset = "RESULTDATASET";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            IncludeHidden = p.GetBoolean(PIncludeHidden);
            ResultDataset = p.GetString(PResultDataset);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PIncludeHidden, IncludeHidden);
            p.Set(PResultDataset, ResultDataset);
        }
        #endregion
    }
}
