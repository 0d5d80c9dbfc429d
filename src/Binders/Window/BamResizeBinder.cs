namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class BamResizeBinder : BamWindowBinder
    {
        private string _Width;
        public string Width
        {
            get { return _Width; }
            set
            {
                _Width = value;
                RaisePropertyChanged("Width");
            }
        }

        private string _Height;
        public string Height
        {
            get { return _Height; }
            set
            {
                _Height = value;
                RaisePropertyChanged("Height");
            }
        }

        #region Aml Binding
        private const string PWidth = "WIDTH";
        private const string PHeight = "HEIGHT";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Width = p.GetString(PWidth);
            Height = p.GetString(PHeight);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PWidth, Width);
            p.Set(PHeight, Height);
        }
        #endregion
    }
}
