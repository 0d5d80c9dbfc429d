/*
 * Holds the session name and an optional wait time for a browser state step. Load and Save move
 * them to and from the step parameters, and RDelayTime converts the time for execution.
 */
using BelveNex.Utilities.UI;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
    public class StateBinder : GenericBinder
    {
        public const string PWaitTime = "WAITTIME";

        private bool _Delay;
        public bool Delay
        {
            get { return _Delay; }
            set
            {
                _Delay = value;
                RaisePropertyChanged("Delay");
            }
        }

        private string _DelayTime;
        public string DelayTime
        {
            get { return _DelayTime; }
            set
            {
                _DelayTime = value;
                RaisePropertyChanged("DelayTime");
            }
        }

        /// <summary>
        /// Returns 0 for an empty DelayTime; otherwise it converts the text through the inherited
        /// GetInt under the WAITTIME name. Delay is not consulted here.
        /// </summary>
        public int RDelayTime
        {
            get
            {
                if (string.IsNullOrEmpty(DelayTime))
                    return 0;

                return GetInt(PWaitTime, DelayTime);
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            SessionName = context.Info.Action.GetSessionName(p);

            // Delay is true exactly when WAITTIME exists, and DelayTime is read only then.
            if (Delay = p.Has(PWaitTime))
                DelayTime = p.GetString(PWaitTime);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            context.Info.Action.SetSessionName(p, SessionName);

            // With Delay off, no wait time is written, even if DelayTime still holds text.
            if (Delay)
                p.Set(PWaitTime, DelayTime);
        }
    }
}
