/*
 * Holds the settings of a browser trigger step: wait-for-input and throw-error flags plus the
 * mouse button and click action. Load reads them from the step parameters after the base settings
 * and session name, and Save writes every one of them back each time.
 */
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using OpenQA.Selenium.Support.UI;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
    public class TriggerBinder : BrowserBinder
    {
        private const string PWait = "WAIT";
        private const string PThrowError = "THROWERROR";
        private const string PBtnToClickMode = "BTNTOCLICKMODE";
        private const string PClickActionMode = "CLICKACTIONMODE";


        /// <summary>
        /// The mode is stored as an integer parameter and cast to the enum in Load.
        /// </summary>
        private BtnToClick _btnToClickMode;
        public BtnToClick BtnToClickMode
        {
            get
            {
                return _btnToClickMode;
            }
            set
            {
                _btnToClickMode = value;
                RaisePropertyChanged("BtnToClickMode");
            }
        }

        private ClickAction _clickActionMode;
        public ClickAction ClickActionMode
        {
            get
            {
                return _clickActionMode;
            }
            set
            {
                _clickActionMode = value;
                RaisePropertyChanged("ClickActionMode");
            }
        }

        private bool _waitForInput;

        public bool WaitForInput
        {
            get
            {
                return _waitForInput;
            }
            set
            {
                _waitForInput = value;
                RaisePropertyChanged("WaitForInput");
            }
        }

        private bool _throwError;

        public bool ThrowError
        {
            get { return _throwError; }
            set
            {
                _throwError = value;
                RaisePropertyChanged("ThrowError");
            }
        }

        /// <summary>
        /// Base loading comes first and the session name second, the same order Save writes them.
        /// </summary>
        public override void Load(AmlParam p, IContext context)
        {
            // This should be first so other parameters can be made session specific by default in trigger.
            base.Load(p, context);

            SessionName = context.Info.Action.GetSessionName(p);
            WaitForInput = p.GetBoolean(PWait);
            ThrowError = p.GetBoolean(PThrowError);

            // A missing mode parameter loads as 0. The cast does not check that the number is a
            // defined member of the enum.
            BtnToClickMode = (BtnToClick)p.GetInt(PBtnToClickMode, 0);
            ClickActionMode = (ClickAction)p.GetInt(PClickActionMode, 0);
        }

        /// <summary>
        /// All four parameters are written whatever their values, so the saved step always carries
        /// them.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            context.Info.Action.SetSessionName(p, SessionName);
            p.Set(PWait, WaitForInput);
            p.Set(PThrowError, ThrowError);

            // Saved as the enum's integer value, the inverse of Load's cast. Changing the enum
            // members' numbers would change what already-saved steps mean.
            p.Set(PBtnToClickMode, (int)BtnToClickMode);
            p.Set(PClickActionMode, (int)ClickActionMode);
        }
    }
}
