/*
 * Binds the settings of an action that opens a browser at a URL and can store details of the new
 * window. Load picks the browser type and decides whether to wait for loading. For each optional
 * output (window class, title, handle, dataset) it sets a Populate flag from the key's presence
 * and reads the variable name only in that case. Save writes each output only when its flag is on.
 * The session name and the finish-loading flag depend on BrowserAdapter.SupportsAutomation: they
 * are read in Load but saved only for browser types that call accepts.
 */
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters;

namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public class OpenBinder : GenericBinder {
        private const string PUrl = "URL";
        private const string PBrowser = "BROWSER";
        private const string PWait = "WAIT";
        private const string PFinishLoading = "FINISHLOADING";

        private const string PWinTitleVar = "WINDOWTITLEVARIABLE";
        private const string PWinClassVar = "WINDOWCLASSVARIABLE";
        private const string PWinHndVar = "WINDOWHANDLEVARIABLE";
        private const string PDataset = "RESULTDATASET";

        private BrowserType _BrowserType;

        private bool _FinishLoading;
        
        private string _Url;
        private bool _PopulateWindowClass;
        private string _WindowClass;
        private bool _PopulateWindowHandle;
        private string _WindowHandle;
        private bool _PopulateWindowTitle;
        private string _WindowTitle;
        private bool _PopulateDataset;
        private string _Dataset;

        
        public BrowserType BrowserType {
            get { return _BrowserType; }
            set {
                _BrowserType = value;
                RaisePropertyChanged("BrowserType");
            }
        }

        public bool FinishLoading {
            get { return _FinishLoading; }
            set {
                _FinishLoading = value;
                RaisePropertyChanged("FinishLoading");
            }
        }

        public string Url {
            get { return _Url; }
            set {
                _Url = value;
                RaisePropertyChanged("Url");
            }
        }

        public bool PopulateWindowClass {
            get { return _PopulateWindowClass; }
            set {
                _PopulateWindowClass = value;
                RaisePropertyChanged("PopulateWindowClass");
            }
        }

        public string WindowClass {
            get { return _WindowClass; }
            set {
                _WindowClass = value;
                RaisePropertyChanged("WindowClass");
            }
        }

        public bool PopulateWindowHandle {
            get { return _PopulateWindowHandle; }
            set {
                _PopulateWindowHandle = value;
                RaisePropertyChanged("PopulateWindowHandle");
            }
        }

        public string WindowHandle {
            get { return _WindowHandle; }
            set {
                _WindowHandle = value;
                RaisePropertyChanged("WindowHandle");
            }
        }

        public bool PopulateWindowTitle {
            get { return _PopulateWindowTitle; }
            set {
                _PopulateWindowTitle = value;
                RaisePropertyChanged("PopulateWindowTitle");
            }
        }

        public string WindowTitle {
            get { return _WindowTitle; }
            set {
                _WindowTitle = value;
                RaisePropertyChanged("WindowTitle");
            }
        }

        public bool PopulateDataset {
            get { return _PopulateDataset; }
            set {
                _PopulateDataset = value;
                RaisePropertyChanged("PopulateDataset");
            }
        }

        public string Dataset {
            get { return _Dataset; }
            set {
                _Dataset = value;
                RaisePropertyChanged("Dataset");
            }
        }

        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);

            // An explicit BROWSER key takes priority. Without it, the WAIT flag decides: WAIT
            // false maps to DefaultBrowser, and WAIT true or absent maps to InternetExplorer.
            if (p.Has(PBrowser)) {
                BrowserType = p.GetEnum<BrowserType>(PBrowser, BrowserType.InternetExplorer, false);
            } else {
                if (!p.GetBoolean(PWait, true)) {
                    BrowserType = BrowserType.DefaultBrowser;
                }
                else {
                    BrowserType = BrowserType.InternetExplorer;
                }
            }

            // FinishLoading starts as true and is read from the parameters only when the adapter
            // supports automation for the chosen type. Every other type therefore ends Load with
            // FinishLoading true.
            FinishLoading = true;
            if (BrowserAdapter.SupportsAutomation(BrowserType))
                FinishLoading = p.GetBoolean(PFinishLoading, true);

            Url = p.GetString(PUrl, null);

            bool has;
            // Each output variable follows the same pattern: the presence of its key turns the
            // Populate flag on, and the stored name is refreshed only when the key exists.
            PopulateWindowClass = has = p.Has(PWinClassVar);
            if (has) WindowClass = p.GetString(PWinClassVar);

            PopulateWindowTitle = has = p.Has(PWinTitleVar);
            if (has) WindowTitle = p.GetString(PWinTitleVar);

            PopulateWindowHandle = has = p.Has(PWinHndVar);
            if (has) WindowHandle = p.GetString(PWinHndVar);

            PopulateDataset = has = p.Has(PDataset);
            if (has) Dataset = p.GetString(PDataset);
        }

        public override void Save(AmlParam p, IContext context) {
            base.Save(p, context);

            // URL is always written. BROWSER is left out for InternetExplorer, because Load falls
            // back to InternetExplorer when BROWSER is missing and WAIT is not false.
            p.Set(PUrl, Url);

            if (BrowserType != BrowserType.InternetExplorer) p.Set(PBrowser, BrowserType);
            // The session name and FINISHLOADING are saved only for automatable browser types. For
            // other types the session key is not written, even though Load always reads it.
            if (BrowserAdapter.SupportsAutomation(BrowserType)) {
                context.Info.Action.SetSessionName(p, SessionName);
                p.Set(PFinishLoading, FinishLoading, true);
            }

            if (PopulateWindowClass) p.Set(PWinClassVar, WindowClass);
            if (PopulateWindowTitle) p.Set(PWinTitleVar, WindowTitle);
            if (PopulateWindowHandle) p.Set(PWinHndVar, WindowHandle);
            if (PopulateDataset) p.Set(PDataset, Dataset);
        }
    }
}
