/*
 * Adds a result dataset name and the session name to the element criteria inherited from
 * BrowserBinder. The base criteria are always loaded and saved first, then these two keys.
 */
namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public class ExtractTableBinder : BrowserBinder {
        private const string PDataset = "RESULTDATASET";

        private string _DatasetName;
        public string DatasetName {
            get { return _DatasetName; }
            set {
                _DatasetName = value;
                RaisePropertyChanged("DatasetName");
            }
        }

        /// <summary>
        /// A null or empty DatasetName throws MissingRequiredParameterException for RESULTDATASET
        /// instead of returning a blank name.
        /// </summary>
        public string RDatasetName {
            get {
                if (string.IsNullOrEmpty(DatasetName))
                    throw new MissingRequiredParameterException(PDataset);
                return DatasetName;
            }
        }

        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);

            DatasetName = p.GetString(PDataset, null);
        }

        public override void Save(AmlParam p, IContext context) {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);

            p.Set(PDataset, DatasetName);
        }
    }
}
