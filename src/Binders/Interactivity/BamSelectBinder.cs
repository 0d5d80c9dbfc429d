namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamSelectBinder : BamInteractivityBinder
    {
        private SelectAction _SelectType;
        public SelectAction SelectType
        {
            get { return _SelectType; }
            set
            {
                _SelectType = value;
                RaisePropertyChanged("SelectType");
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            SelectType = p.GetEnum<SelectAction>(PAction, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PAction, SelectType, false);
        }
        #endregion

        private const string PAction = "ACTION";
    }
}
