namespace BelveNex.Plugins.Dissection.Binders.Window
{
    public class BamWindowExistsBinder : BamWindowBinder
    {
        private WindowStateCondition _WindowStateCondition;
        public WindowStateCondition WindowStateCondition
        {
            get { return _WindowStateCondition; }
            set
            {
                _WindowStateCondition = value;
                RaisePropertyChanged("WindowStateCondition");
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

        #region Aml Binding
        private const string PWindowStateCondition = "WINDOWACTION";
        private const string PIsChildWindow = "CHILDWINDOW";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            WindowStateCondition = p.GetEnum<WindowStateCondition>(PWindowStateCondition, false);
            IsChildWindow = p.GetBoolean(PIsChildWindow);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PWindowStateCondition, WindowStateCondition, false);
            p.Set(PIsChildWindow, IsChildWindow);
        }
        #endregion
    }
}
