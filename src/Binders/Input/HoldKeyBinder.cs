/*
 * Records which modifier keys (Shift, Alt, Ctrl, Windows key, AltGr) a step should hold down, as
 * five independent flags, and maps them to AML parameters of the same short names. Every setter
 * raises a change notification even when the value is unchanged, so Load, which assigns all five,
 * notifies once for each. Save writes all five flags after the base fields, whether true or false.
 */
namespace BelveNex.Plugins.Dissection.Binders.Input
{
    public class HoldKeyBinder : GenericBinder
    {

        private bool _HoldShift;

        public bool HoldShift
        {
            get { return _HoldShift; }
            set
            {
                _HoldShift = value;
                RaisePropertyChanged("HoldShift");
            }
        }

        private bool _HoldAlt;

        public bool HoldAlt
        {
            get { return _HoldAlt; }
            set
            {
                _HoldAlt = value;
                RaisePropertyChanged("HoldAlt");
            }
        }

        private bool _HoldCtrl;

        public bool HoldCtrl
        {
            get { return _HoldCtrl; }
            set
            {
                _HoldCtrl = value;
                RaisePropertyChanged("HoldCtrl");
            }
        }

        private bool _HoldWinKey;

        public bool HoldWinKey
        {
            get { return _HoldWinKey; }
            set
            {
                _HoldWinKey = value;
                RaisePropertyChanged("HoldWinKey");
            }
        }

        private bool _HoldAltGr;

        public bool HoldAltGr
        {
            get { return _HoldAltGr; }
            set
            {
                _HoldAltGr = value;
                RaisePropertyChanged("HoldAltGr");
            }
        }

        #region Aml Binding
        /// <summary>
        /// These names are identical to the ones ReleaseKeyBinder uses, so the same SHIFT entry
        /// means hold here and release there.
        /// </summary>
        private const string PHoldShift = "SHIFT";
        private const string PHoldAlt = "ALT";
        private const string PHoldCtrl = "CTRL";
        private const string PHoldWinKey = "WINKEY";
        private const string PHoldAltGr = "ALTGR";

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // Each flag is read with no fallback argument and assigned unconditionally, so an
            // absent entry gives whatever GetBoolean returns on its own rather than keeping the
            // current value.
            HoldShift = p.GetBoolean(PHoldShift);
            HoldAlt = p.GetBoolean(PHoldAlt);
            HoldCtrl = p.GetBoolean(PHoldCtrl);
            HoldWinKey = p.GetBoolean(PHoldWinKey);
            HoldAltGr = p.GetBoolean(PHoldAltGr);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            p.Set(PHoldShift, HoldShift);
            p.Set(PHoldAlt, HoldAlt);
            p.Set(PHoldCtrl, HoldCtrl);
            p.Set(PHoldWinKey, HoldWinKey);
            p.Set(PHoldAltGr, HoldAltGr);
        }
        #endregion
    }
}
