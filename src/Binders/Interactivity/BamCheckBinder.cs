namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamCheckBinder : BamInteractivityBinder
    {
        private CheckAction _CheckType;
        public CheckAction CheckType
        {
            get { return _CheckType; }
            set
            {
                _CheckType = value;
                RaisePropertyChanged("CheckType");
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            CheckType = p.GetEnum<CheckAction>(PAction, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PAction, CheckType, false);
        }
        #endregion

        private const string PAction = "ACTION";
    }
}
