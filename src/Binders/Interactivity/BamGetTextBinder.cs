namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamGetTextBinder : BamInteractivityBinder
    {
        private string _ResultVar;
        public string ResultVar
        {
            get { return _ResultVar; }
            set
            {
                _ResultVar = value;
                RaisePropertyChanged("ResultVar");
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            ResultVar = p.GetString(PResultVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PResultVariable, ResultVar);
        }
        #endregion

        private const string PResultVariable = "RESULTVARIABLE";
    }
}
