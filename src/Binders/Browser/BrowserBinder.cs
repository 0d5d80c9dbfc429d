/*
 * Shared base for actions that locate an HTML element in a browser page. It holds the frame path,
 * the optional find criteria (id, name, tag, attribute list, contents) and an optional match
 * index, and subclasses call these Load and Save methods before adding their own keys. Each
 * criterion pairs a value with an enabled flag. Load sets the flag when the key yields a non-null
 * string, and Save writes the value only when the flag is on. Attribute criteria travel as a list
 * of objects on the parameter set rather than as a keyed value.
 */
using System.Collections.ObjectModel;
using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public abstract class BrowserBinder : GenericBinder {
        private const string PFramePath = "PATH";
        private const string PFindByTag = "HTMLTAG";
        private const string PFindById = "HTMLID";
        private const string PFindByName = "HTMLNAME";
        private const string PFindByContents = "HTMLCONTENTS";
        private const string PUseMatch = "USEMATCH";

        private string _DomPath;

        private bool _IsFindByIdEnabled;
        private string _Id;
        private bool _IsFindByNameEnabled;
        private string _Name;
        private bool _IsFindByTagEnabled;
        private string _Tag;
        private bool _IsFindByAttributeEnabled;
        private bool _IsFindByContentEnabled;
        private string _Content;
        private bool _UseSpecificMatch;
        private string _MatchIndex;

        protected BrowserBinder() {
            // The collection is created once here and exposed as get-only, so bindings to it stay
            // valid. Load refills it in place instead of replacing it.
            Attributes = new ObservableCollection<HtmlAttribute>();
        }

        
        public string DomPath {
            get { return _DomPath; }
            set {
                _DomPath = value;
                RaisePropertyChanged("DomPath");
            }
        }

        public bool IsFindByIdEnabled {
            get { return _IsFindByIdEnabled; }
            set {
                _IsFindByIdEnabled = value;
                RaisePropertyChanged("IsFindByIdEnabled");
            }
        }

        public string Id {
            get { return _Id; }
            set {
                _Id = value;
                RaisePropertyChanged("Id");
            }
        }

        public bool IsFindByNameEnabled {
            get { return _IsFindByNameEnabled; }
            set {
                _IsFindByNameEnabled = value;
                RaisePropertyChanged("IsFindByNameEnabled");
            }
        }

        public string Name {
            get { return _Name; }
            set {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        public bool IsFindByTagEnabled {
            get { return _IsFindByTagEnabled; }
            set {
                _IsFindByTagEnabled = value;
                RaisePropertyChanged("IsFindByTagEnabled");
            }
        }

        public string Tag {
            get { return _Tag; }
            set {
                _Tag = value;
                RaisePropertyChanged("Tag");
            }
        }

        public bool IsFindByAttributeEnabled {
            get { return _IsFindByAttributeEnabled; }
            set {
                _IsFindByAttributeEnabled = value;
                RaisePropertyChanged("IsFindByAttributeEnabled");
            }
        }

        public ObservableCollection<HtmlAttribute> Attributes { get; }

        public bool IsFindByContentEnabled {
            get { return _IsFindByContentEnabled; }
            set {
                _IsFindByContentEnabled = value;
                RaisePropertyChanged("IsFindByContentEnabled");
            }
        }

        public string Content {
            get { return _Content; }
            set {
                _Content = value;
                RaisePropertyChanged("Content");
            }
        }

        public bool UseSpecificMatch {
            get { return _UseSpecificMatch; }
            set {
                _UseSpecificMatch = value;
                RaisePropertyChanged("UseSpecificMatch");
            }
        }

        public string MatchIndex {
            get { return _MatchIndex; }
            set {
                _MatchIndex = value;
                RaisePropertyChanged("MatchIndex");
            }
        }

        /// <summary>
        /// Converts MatchIndex through the inherited GetInt under the USEMATCH key. It does not
        /// consult UseSpecificMatch, so callers must check that flag before relying on the index.
        /// </summary>
        public int RMatchIndex {
            get { return GetInt(PUseMatch, MatchIndex); }
        }

        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);

            // A missing PATH is read as an empty string rather than null. Save calls Set for this
            // key unconditionally.
            DomPath = p.GetString(PFramePath, string.Empty);

            string val;
            // The null default makes null mean "absent". The enabled flag is true for any non-null
            // result, including an empty string.
            Id = val = p.GetString(PFindById, null);
            IsFindByIdEnabled = val != null;

            Name = val = p.GetString(PFindByName, null);
            IsFindByNameEnabled = val != null;

            Tag = val = p.GetString(PFindByTag, null);
            IsFindByTagEnabled = val != null;

            // Cleared before filling, so loading the same binder more than once does not pile up
            // attributes from earlier parameter sets.
            Attributes.Clear();

            foreach(HtmlAttribute attribute in p.GetObjects<HtmlAttribute>())
                Attributes.Add(attribute);
            // The attribute criterion has no key of its own. It counts as enabled whenever at
            // least one attribute object was loaded.
            IsFindByAttributeEnabled = Attributes.Count > 0;

            Content = val = p.GetString(PFindByContents, null);
            IsFindByContentEnabled = val != null;

            MatchIndex = val = p.GetString(PUseMatch, null);
            UseSpecificMatch = val != null;
        }

        public override void Save(AmlParam p, IContext context) {
            base.Save(p, context);

            p.Set(PFramePath, DomPath, false);
            if (IsFindByIdEnabled) p.Set(PFindById, Id, false);
            if (IsFindByNameEnabled) p.Set(PFindByName, Name, false);
            if (IsFindByTagEnabled) p.Set(PFindByTag, Tag, false);

            // Existing attribute objects are removed before the current list is added, so saving
            // twice does not duplicate them. When the criterion is disabled, the objects on the
            // parameter set are left as they were.
            if (IsFindByAttributeEnabled) {
                p.RemoveObjects();
                p.AddObjects(Attributes);
            }

            if (IsFindByContentEnabled) p.Set(PFindByContents, Content, false);
            if (UseSpecificMatch) p.Set(PUseMatch, MatchIndex, false);

        }
    }
}
