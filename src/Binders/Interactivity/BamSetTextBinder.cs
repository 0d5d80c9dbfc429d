namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamSetTextBinder : BamInteractivityBinder
    {
        private string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                RaisePropertyChanged("Text");
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Text = p.GetString(PText);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PText, Text);
        }
        #endregion

        private const string PText = "TEXT";
    }
}
