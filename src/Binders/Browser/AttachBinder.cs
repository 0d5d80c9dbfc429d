/*
 * Holds the settings of an action that attaches to a browser window that is already open, and
 * moves them between the AML parameter set and bindable properties. Load reads the browser kind,
 * the session name and up to three window criteria: URL, title and handle. Each MatchBy flag is
 * set from whether its key is present. Save writes the values back, but only for criteria whose
 * flag is on, so the presence of a key in the parameters is what turns matching on. Each property
 * setter raises a change notification under its own name.
 */
using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public class AttachBinder : GenericBinder {
        private const string PUrl = "MATCHWINDOWURL";
        private const string PWindowTitle = "MATCHWINDOWTITLE";
        private const string PWindowHandle = "MATCHWINDOWHANDLE";
        private const string PBrowser = "BROWSER";

        private BrowserType _BrowserType;
        private bool _MatchByUrl;
        private string _Url;
        private bool _MatchByWindowTitle;
        private string _WindowTitle;
        private bool _MatchByWindowHandle;
        private string _WindowHandle;
        /// <summary>
        /// Returns zero when matching by handle is off. Otherwise it passes the handle key and the
        /// stored handle text to the inherited GetInt, so the text is converted only when the
        /// handle is used.
        /// </summary>
        public int RWindowHandle {
            get { return MatchByWindowHandle ? GetInt(PWindowHandle, WindowHandle) : 0; }
        }

        
        public BrowserType BrowserType {
            get { return _BrowserType; }
            set {
                _BrowserType = value;
                RaisePropertyChanged("BrowserType");
            }
        }

        public bool MatchByUrl {
            get { return _MatchByUrl; }
            set {
                _MatchByUrl = value;
                RaisePropertyChanged("MatchByUrl");
            }
        }

        public string Url {
            get { return _Url; }
            set {
                _Url = value;
                RaisePropertyChanged("Url");
            }
        }

        public bool MatchByWindowTitle {
            get { return _MatchByWindowTitle; }
            set {
                _MatchByWindowTitle = value;
                RaisePropertyChanged("MatchByWindowTitle");
            }
        }

        public string WindowTitle {
            get { return _WindowTitle; }
            set {
                _WindowTitle = value;
                RaisePropertyChanged("WindowTitle");
            }
        }

        public bool MatchByWindowHandle {
            get { return _MatchByWindowHandle; }
            set {
                _MatchByWindowHandle = value;
                RaisePropertyChanged("MatchByWindowHandle");
            }
        }

        public string WindowHandle {
            get { return _WindowHandle; }
            set {
                _WindowHandle = value;
                RaisePropertyChanged("WindowHandle");
            }
        }
        
        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);

            // InternetExplorer is the fallback when BROWSER is absent. That is why Save leaves the
            // key out for that value: saving and reloading the default produces no BROWSER entry.
            BrowserType = p.GetEnum<BrowserType>(PBrowser, BrowserType.InternetExplorer, false);
            SessionName = context.Info.Action.GetSessionName(p);

            bool has;
            // The flag comes from the key's presence alone, and the value is read only when the
            // key exists. A missing key therefore leaves the earlier WindowHandle text in place
            // but unused, and the same holds for the title and URL below.
            MatchByWindowHandle = has = p.Has(PWindowHandle);
            if (has) WindowHandle = p.GetString(PWindowHandle);

            MatchByWindowTitle = has = p.Has(PWindowTitle);
            if (has) WindowTitle = p.GetString(PWindowTitle);

            MatchByUrl = has = p.Has(PUrl);
            if (has) Url = p.GetString(PUrl);
        }

        public override void Save(AmlParam p, IContext context) {
            base.Save(p, context);


            context.Info.Action.SetSessionName(p, SessionName);
            if (BrowserType != BrowserType.InternetExplorer) p.Set(PBrowser, BrowserType);

            if (MatchByUrl) p.Set(PUrl, Url);
            if (MatchByWindowTitle) p.Set(PWindowTitle, WindowTitle);
            if (MatchByWindowHandle) p.Set(PWindowHandle, WindowHandle);
        }
    }
}
