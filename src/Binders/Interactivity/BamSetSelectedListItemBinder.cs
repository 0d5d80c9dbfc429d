namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamSetSelectedListItemBinder : BamInteractivityBinder
    {
        private ListItemSelectionMode _SelectionMode;
        public ListItemSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set
            {
                _SelectionMode = value;
                RaisePropertyChanged("SelectionMode");
            }
        }

        private string _ActionParam;
        public string ActionParam
        {
            get { return _ActionParam; }
            set
            {
                _ActionParam = value;
                RaisePropertyChanged("ActionParam");
            }
        }

        private bool _AddToSelection;
        public bool AddToSelection
        {
            get { return _AddToSelection; }
            set
            {
                _AddToSelection = value;
                RaisePropertyChanged("AddToSelection");
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            SelectionMode = p.GetEnum<ListItemSelectionMode>(PSelectionMode, false);
            ActionParam = p.GetString(PActionParam);
            AddToSelection = p.GetBoolean(PAddToSelection);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PSelectionMode, SelectionMode, false);
            p.Set(PActionParam, ActionParam);
            p.Set(PAddToSelection, AddToSelection);
        }
        #endregion

        private const string PSelectionMode = "ACTION";
        private const string PActionParam = "ITEMTEXT";
        private const string PAddToSelection = "ADDTOSELECTION";
    }
}
