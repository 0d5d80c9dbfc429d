/*
 * Holds the settings of a browser-open step: start URL, browser type, which window details or
 * dataset to store and under which names, user profile, close-after-completion, IE mode,
 * extensions and a recorder flag. Load reads most optional fields only when their parameter
 * exists, treating that presence as the on/off flag. It then settles the browser type, using
 * Chrome for an empty parameter set and Internet Explorer when a URL, window variable or profile
 * appears without an explicit browser. Save mirrors this, writing optional parameters only when
 * enabled and leaving out the browser parameter for Internet Explorer.
 */
using System;
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Plugins.Dissection.Shelob.Adapters.Selenium;
using BelveNex.Utilities.UI;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
    public class OpenBinder : GenericBinder
    {
        private const string PUrl = "URL";
        private const string PBrowser = "BROWSER";
        private const string PWait = "WAIT";
        private const string PFinishLoading = "FINISHLOADING";
        private const string PWinTitleVar = "WINDOWTITLEVARIABLE";
        private const string PWinClassVar = "WINDOWCLASSVARIABLE";
        private const string PWinHndVar = "WINDOWHANDLEVARIABLE";
        private const string PDataset = "RESULTDATASET";
        private const string PUserProfile = "USERPROFILE";
        private const string PIsCloseAfterCompletion = "BROWSERCLOSE";
        private const string PIsIEModeEnabled = "IEMODE";
        private const string PExtensions = "EXTENSIONS";
        private const string PRecorderStep = "RECORDERSTEP";

        private BrowserType _BrowserType;
        public BrowserType BrowserType
        {
            get => _BrowserType;
            set
            {
                _BrowserType = value;
                RaisePropertyChanged(nameof(BrowserType));
            }
        }

        private bool _FinishLoading;
        public bool FinishLoading
        {
            get => _FinishLoading;
            set
            {
                _FinishLoading = value;
                RaisePropertyChanged(nameof(FinishLoading));
            }
        }

        private string _Url;
        public string Url
        {
            get => _Url;
            set
            {
                _Url = value;
                RaisePropertyChanged(nameof(Url));
            }
        }

        private bool _PopulateWindowClass;
        public bool PopulateWindowClass
        {
            get => _PopulateWindowClass;
            set
            {
                _PopulateWindowClass = value;
                RaisePropertyChanged(nameof(PopulateWindowClass));
            }
        }

        private string _WindowClass;
        public string WindowClass
        {
            get => _WindowClass;
            set
            {
                _WindowClass = value;
                RaisePropertyChanged(nameof(WindowClass));
            }
        }

        private bool _PopulateWindowHandle;
        public bool PopulateWindowHandle
        {
            get => _PopulateWindowHandle;
            set
            {
                _PopulateWindowHandle = value;
                RaisePropertyChanged(nameof(PopulateWindowHandle));
            }
        }

        private string _WindowHandle;
        public string WindowHandle
        {
            get => _WindowHandle;
            set
            {
                _WindowHandle = value;
                RaisePropertyChanged(nameof(WindowHandle));
            }
        }

        private bool _PopulateWindowTitle;
        public bool PopulateWindowTitle
        {
            get => _PopulateWindowTitle;
            set
            {
                _PopulateWindowTitle = value;
                RaisePropertyChanged(nameof(PopulateWindowTitle));
            }
        }

        private string _WindowTitle;
        public string WindowTitle
        {
            get => _WindowTitle;
            set
            {
                _WindowTitle = value;
                RaisePropertyChanged(nameof(WindowTitle));
            }
        }

        private bool _PopulateDataset;
        public bool PopulateDataset
        {
            get { return _PopulateDataset; }
            set
            {
                _PopulateDataset = value;
                RaisePropertyChanged(nameof(PopulateDataset));
            }
        }

        private string _Dataset;
        public string Dataset
        {
            get => _Dataset;
            set
            {
                _Dataset = value;
                RaisePropertyChanged(nameof(Dataset));
            }
        }

        private string _UserProfile;
        public string UserProfile
        {
            get => _UserProfile;
            set
            {
                _UserProfile = value;
                RaisePropertyChanged(nameof(UserProfile));
            }
        }

        private bool _LoadProfile;
        public bool LoadProfile
        {
            get { return _LoadProfile; }
            set
            {
                _LoadProfile = value;
                RaisePropertyChanged(nameof(LoadProfile));
            }
        }

        private bool _IsCloseAfterCompletion;
        public bool IsCloseAfterCompletion
        {
            get { return _IsCloseAfterCompletion; }
            set
            {
                _IsCloseAfterCompletion = value;
                RaisePropertyChanged(nameof(IsCloseAfterCompletion));
            }
        }

        private bool _IsIEModeEnabled;
        public bool IsIEModeEnabled
        {
            get => _IsIEModeEnabled;
            set
            {
                _IsIEModeEnabled = value;
                RaisePropertyChanged(nameof(IsIEModeEnabled));
            }
        }

        private string _Extensions;
        public string Extensions
        {
            get => this._Extensions;
            set
            {
                this._Extensions = value;
                RaisePropertyChanged(nameof(Extensions));
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification. Load sets it only when RECORDERSTEP
        /// is present and never clears it, and Save does not write it.
        /// </summary>
        public bool IsRecorderStep { get; set; }

        /// <summary>
        /// Passes the USERPROFILE name and the held profile to the inherited GetString for
        /// execution.
        /// </summary>
        public string RUserProfile
        {
            get { return GetString(PUserProfile, UserProfile); }
        }

        /// <summary>
        /// Splits the pipe-separated list, so "a|b" gives two entries. Null stays null, and an
        /// empty string gives one empty entry.
        /// </summary>
        public string[] RExtensions
        {
            get
            {
                return this.Extensions?.Split('|');
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            // Must be the first thing loaded
            base.Load(p, context);
            
            // Session name must also stay as the second parameter loaded, since the upper code technically needs this to function
            SessionName = context.Info.Action.GetSessionName(p);
            // A missing URL loads as null.
            Url = p.GetString(PUrl, null);

            bool hasField;
            // Each Populate flag is true exactly when its variable parameter exists, and the
            // variable name is read only then. A disabled field therefore keeps whatever value the
            // binder already held.
            PopulateWindowClass = hasField = p.Has(PWinClassVar);
            if (hasField)
                WindowClass = p.GetString(PWinClassVar);

            PopulateWindowTitle = hasField = p.Has(PWinTitleVar);
            if (hasField)
                WindowTitle = p.GetString(PWinTitleVar);

            PopulateWindowHandle = hasField = p.Has(PWinHndVar);
            if (hasField)
                WindowHandle = p.GetString(PWinHndVar);

            PopulateDataset = hasField = p.Has(PDataset);
            if (hasField)
                Dataset = p.GetString(PDataset);

            // LoadProfile follows the same presence rule for USERPROFILE.
            LoadProfile = hasField = p.Has(PUserProfile);
            if (hasField)
                UserProfile = p.GetString(PUserProfile);

            // Absent flags are left as they were rather than reset to false.
            if (p.Has(PIsCloseAfterCompletion))
            {
                IsCloseAfterCompletion = p.GetBoolean(PIsCloseAfterCompletion);
            }

            if (p.Has(PIsIEModeEnabled))
            {
                IsIEModeEnabled = p.GetBoolean(PIsIEModeEnabled);
            }

            // An explicit browser parameter wins, with InternetExplorer passed as the default.
            if (p.Has(PBrowser))
                BrowserType = p.GetEnum<BrowserType>(PBrowser, BrowserType.InternetExplorer, false);
            else
            {
                // An empty parameter set with no browser parameter becomes Chrome.
                if (p.IsEmpty())
                {
                    BrowserType = BrowserType.Chrome;
                }
                else
                {
                    // A URL counts only if the parameter exists and the loaded value is not blank.
                    bool hasUrl = p.Has(PUrl) && !string.IsNullOrWhiteSpace(Url);
                    // For example, a step with only a URL loads as Internet Explorer. A step with
                    // only a dataset variable or the close or IE flags loads as Chrome.
                    if (hasUrl || PopulateWindowClass || PopulateWindowTitle || PopulateWindowHandle || LoadProfile)
                    {
                        BrowserType = BrowserType.InternetExplorer;
                    }
                    else
                    {
                        BrowserType = BrowserType.Chrome;
                    }
                }
            }

            // FinishLoading starts true and is read from its parameter only for browser types the
            // Selenium adapter supports. This depends on BrowserType, so it must follow the choice
            // above.
            FinishLoading = true;
            if (SeleniumAdapter.SupportsAutomationSelenium(BrowserType))
                FinishLoading = p.GetBoolean(PFinishLoading, true);

            // Extensions are replaced only when the parameter is present.
            if (p.Has(PExtensions)) this.Extensions = p.GetString(PExtensions);

            // Check to see if recordering step
            if (p.Has(PRecorderStep))
            {
                // Presence alone marks a recorder step; the parameter's value is not read.
                IsRecorderStep = true;
            }
        }

        /// <summary>
        /// The URL is always written. The session name and finish-loading flag are written only for
        /// Selenium-supported browser types.
        /// </summary>
        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            p.Set(PUrl, Url);
            if (SeleniumAdapter.SupportsAutomationSelenium(BrowserType))
            {
                context.Info.Action.SetSessionName(p, SessionName);
                p.Set(PFinishLoading, FinishLoading, true);
            }

            // Each window variable, the dataset and the profile are written only when their flag
            // is on, matching the presence rule in Load.
            if (PopulateWindowClass)
                p.Set(PWinClassVar, WindowClass);

            if (PopulateWindowTitle)
                p.Set(PWinTitleVar, WindowTitle);

            if (PopulateWindowHandle)
                p.Set(PWinHndVar, WindowHandle);

            if (PopulateDataset)
                p.Set(PDataset, Dataset);

            if (LoadProfile)
                p.Set(PUserProfile, UserProfile);

            // Only a true close flag is written; false writes nothing.
            if (IsCloseAfterCompletion)
            {
                p.Set(PIsCloseAfterCompletion, IsCloseAfterCompletion);
            }

            // Null, empty or whitespace-only extensions are not written.
            if (!string.IsNullOrWhiteSpace(Extensions))
                p.Set(PExtensions, Extensions);

            switch (BrowserType)
            {
                // No browser parameter is saved for Internet Explorer. Load then infers the type
                // from the other fields: Internet Explorer if a non-blank URL, window variable or
                // profile is present, otherwise Chrome.
                case BrowserType.InternetExplorer:
                    if (p.Has(PBrowser)) p.Unset(PBrowser);
                    break;
                // IE mode is saved only for Edge and only when enabled. For other browser types
                // the flag is not written even if set.
                case BrowserType.Edge:
                    if (IsIEModeEnabled)
                    {
                        p.Set(PIsIEModeEnabled, IsIEModeEnabled);
                    }
                    p.Set(PBrowser, BrowserType);
                    break;
                default:
                    p.Set(PBrowser, BrowserType);
                    break;
            }
        }
    }
}
