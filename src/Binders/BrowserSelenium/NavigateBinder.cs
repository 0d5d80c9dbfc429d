
/*
 * Holds the session name and the URL for a browser navigation step. Load and Save move both
 * between the binder and the step's parameter set.
 */
namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
    public class NavigateBinder : GenericBinder
    {
        public const string PUrl = "URL";

        private string _Url;
        public string Url
        {
            get { return _Url; }
            set { _Url = value; RaisePropertyChanged("Url"); }
        }

        /// <summary>
        /// Execution-time accessor that throws a missing-parameter error naming URL when no address
        /// is set.
        /// </summary>
        public string RUrl
        {
            get
            {
                if (string.IsNullOrEmpty(Url))
                    throw new MissingRequiredParameterException(PUrl);

                return Url;
            }
        }
        public override void Load(AmlParam p, IContext context)
        {
            // This should be first so other parameters can be made session specific by default in GetUrl.
            base.Load(p, context);

            SessionName = context.Info.Action.GetSessionName(p);
            // A missing URL parameter loads as null, so RUrl throws for it later.
            Url = p.GetString(PUrl, null);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            context.Info.Action.SetSessionName(p, SessionName);
            p.Set(PUrl, Url);
        }
    }
}
