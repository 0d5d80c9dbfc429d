/*
 * Adds two switches, WAIT and DOUBLECLICK, plus the session name to the BrowserBinder element
 * criteria. Both switches are read with GetBoolean and always written back on Save, so saving adds
 * both keys even if they were absent.
 */
namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public class TriggerBinder : BrowserBinder {
        private const string PWait = "WAIT";
        private const string PDoubleClick = "DOUBLECLICK";

        private bool _WaitForInput;
        private bool _DoubleClick;
        
        public bool WaitForInput {
            get { return _WaitForInput; }
            set {
                _WaitForInput = value;
                RaisePropertyChanged("WaitForInput");
            }
        }

        public bool DoubleClick {
            get { return _DoubleClick; }
            set {
                _DoubleClick = value;
                RaisePropertyChanged("DoubleClick");
            }
        }

        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);

            // Both keys are read with the single-argument GetBoolean, so an absent key takes that
            // overload's default rather than a default chosen here.
            WaitForInput = p.GetBoolean(PWait);
            DoubleClick = p.GetBoolean(PDoubleClick);
        }

        public override void Save(AmlParam p, IContext context) {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);

            p.Set(PWait, WaitForInput);
            p.Set(PDoubleClick, DoubleClick);
        }
    }
}
