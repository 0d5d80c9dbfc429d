namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class BamMoveBinder : BamWindowBinder
    {
        private WindowPlacement _Placement;
        public WindowPlacement Placement
        {
            get { return _Placement; }
            set
            {
                _Placement = value;
                RaisePropertyChanged("Placement");
            }
        }

        private string _X;
        public string X
        {
            get { return _X; }
            set
            {
                _X = value;
                RaisePropertyChanged("X");
            }
        }

        private string _Y;
        public string Y
        {
            get { return _Y; }
            set
            {
                _Y = value;
                RaisePropertyChanged("Y");
            }
        }

        #region Aml Binding
        private const string PPlacement = "PLACEMENT";
        private const string PX = "X";
        private const string PY = "Y";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            Placement = p.GetEnum<WindowPlacement>(PPlacement, false);
            X = p.GetString(PX);
            Y = p.GetString(PY);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PPlacement, Placement, false);
            p.Set(PX, X);
            p.Set(PY, Y);
        }
        #endregion
    }
}
