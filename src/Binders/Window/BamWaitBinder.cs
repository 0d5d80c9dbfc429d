namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class BamWaitBinder : BamWindowBinder
    {
        private WaitType _WaitType;
        public WaitType WaitType
        {
            get { return _WaitType; }
            set
            {
                _WaitType = value;
                RaisePropertyChanged("WaitType");
            }
        }

        private bool _IsChildWindow;
        public bool IsChildWindow
        {
            get { return _IsChildWindow; }
            set
            {
                _IsChildWindow = value;
                RaisePropertyChanged("IsChildWindow");
            }
        }

        private bool _FocusWindow;
        public bool FocusWindow
        {
            get { return _FocusWindow; }
            set
            {
                _FocusWindow = value;
                RaisePropertyChanged("FocusWindow");
            }
        }

        #region Aml Binding
        private const string PWaitType = "WINDOWACTION";
        private const string PIsChildWindow = "CHILDWINDOW";
        private const string PFocusWindow = "FOCUSWINDOW";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            WaitType = p.GetEnum<WaitType>(PWaitType, false);
            IsChildWindow = p.GetBoolean(PIsChildWindow);
            FocusWindow = p.GetBoolean(PFocusWindow);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PWaitType, WaitType, false);
            p.Set(PIsChildWindow, IsChildWindow);
            p.Set(PFocusWindow, FocusWindow);
        }
        #endregion
    }
}
