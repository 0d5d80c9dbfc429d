namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class BamCloseBinder : BamWindowBinder
    {
        private CloseType _CloseType;
        public CloseType CloseType
        {
            get { return _CloseType; }
            set
            {
                _CloseType = value;
                RaisePropertyChanged("CloseType");
            }
        }

        #region Aml Binding
        private const string PCloseType = "CLOSETYPE";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            CloseType = p.GetEnum<CloseType>(PCloseType, false);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PCloseType, CloseType, false);
        }
        #endregion
    }
}
