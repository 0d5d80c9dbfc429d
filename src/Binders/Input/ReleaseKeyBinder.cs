/*
 * Covers the release side of the hold-key binder: five flags say which modifier keys a step lets
 * go of, each mapped to an AML parameter named after the key. Load reads every flag after the base
 * fields, and Save writes every flag back, true or false, so the set of parameters written does
 * not depend on the values. Each setter raises a change notification on every assignment,
 * including during Load.
 */
namespace BelveNex.Plugins.Dissection.Binders.Input
{
    public class ReleaseKeyBinder : GenericBinder
    {
        #region Bindings
        private bool _ReleaseShift;

        public bool ReleaseShift
        {
            get { return _ReleaseShift; }
            set
            {
                _ReleaseShift = value;
                RaisePropertyChanged("ReleaseShift");
            }
        }

        private bool _ReleaseAlt;

        public bool ReleaseAlt
        {
            get { return _ReleaseAlt; }
            set
            {
                _ReleaseAlt = value;
                RaisePropertyChanged("ReleaseAlt");
            }
        }

        private bool _ReleaseCtrl;

        public bool ReleaseCtrl
        {
            get { return _ReleaseCtrl; }
            set
            {
                _ReleaseCtrl = value;
                RaisePropertyChanged("ReleaseCtrl");
            }
        }

        private bool _ReleaseWinKey;

        public bool ReleaseWinKey
        {
            get { return _ReleaseWinKey; }
            set
            {
                _ReleaseWinKey = value;
                RaisePropertyChanged("ReleaseWinKey");
            }
        }

        private bool _ReleaseAltGr;

        public bool ReleaseAltGr
        {
            get { return _ReleaseAltGr; }
            set
            {
                _ReleaseAltGr = value;
                RaisePropertyChanged("ReleaseAltGr");
            }
        }

        #endregion

        #region AML Binding
        /// <summary>
        /// These names are the same as HoldKeyBinder's, so the binder type, not the parameter name,
        /// tells a release entry apart from a hold entry.
        /// </summary>
        private const string PReleaseShift = "SHIFT";
        private const string PReleaseAlt = "ALT";
        private const string PReleaseCtrl = "CTRL";
        private const string PReleaseWinKey = "WINKEY";
        private const string PReleaseAltGr = "ALTGR";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // Every flag is overwritten from GetBoolean with no fallback, so an absent entry does
            // not keep the flag's current value but takes whatever GetBoolean returns by itself.
            ReleaseShift = p.GetBoolean(PReleaseShift);
            ReleaseAlt = p.GetBoolean(PReleaseAlt);
            ReleaseCtrl = p.GetBoolean(PReleaseCtrl);
            ReleaseWinKey = p.GetBoolean(PReleaseWinKey);
            ReleaseAltGr = p.GetBoolean(PReleaseAltGr);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PReleaseShift, ReleaseShift);
            p.Set(PReleaseAlt, ReleaseAlt);
            p.Set(PReleaseCtrl, ReleaseCtrl);
            p.Set(PReleaseWinKey, ReleaseWinKey);
            p.Set(PReleaseAltGr, ReleaseAltGr);
        }
        #endregion
    }
}
