/*
 * Holds the session name and a result variable name. Load and Save move both between the parameter
 * set and bindable properties.
 */
namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public class GetUrlBinder : GenericBinder {
        public const string PResultVar = "RESULTVARIABLE";

        private string _ResultVariable;

        public string ResultVariable {
            get { return _ResultVariable; }
            set {
                _ResultVariable = value;
                RaisePropertyChanged("ResultVariable");
            }
        }

        /// <summary>
        /// Throws MissingRequiredParameterException for RESULTVARIABLE when the name is null or
        /// empty; otherwise returns it unchanged. Because Load reads with a null default, a missing
        /// key ends here.
        /// </summary>
        public string RResultVariable {
            get {
                if (string.IsNullOrEmpty(ResultVariable))
                    throw new MissingRequiredParameterException(PResultVar);
                return ResultVariable;
            }
        }

        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);

            ResultVariable = p.GetString(PResultVar, null);
        }

        public override void Save(AmlParam p, IContext context) {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);

            p.Set(PResultVar, ResultVariable);
        }
    }
}
