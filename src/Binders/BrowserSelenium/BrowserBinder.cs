/*
 * Abstract base for binders that locate an HTML element. It keeps a frame path plus optional find
 * criteria by id, name, tag, attribute list and contents, and an optional match index. Load
 * enables each criterion from whether its key yielded a non-null value, so key presence, not
 * content, decides. Save always writes the path and writes only the enabled criteria. Subclasses
 * call base.Load or base.Save first and then handle their own keys on the same parameter set.
 */
using System.Text;
using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public abstract class BrowserBinder : GenericBinder
	{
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

		protected BrowserBinder()
		{
			// The collection is created once and has a private setter, so Load clears and refills
			// this same instance rather than replacing it.
			this.Attributes = new System.Collections.ObjectModel.ObservableCollection<HtmlAttribute>();
		}

		public string DomPath
		{
			get { return this._DomPath; }
			set
			{
				this._DomPath = value;
				this.RaisePropertyChanged("DomPath");
			}
		}

		public bool IsFindByIdEnabled
		{
			get { return this._IsFindByIdEnabled; }
			set
			{
				this._IsFindByIdEnabled = value;
				this.RaisePropertyChanged("IsFindByIdEnabled");
			}
		}
		public string Id
		{
			get { return this._Id; }
			set
			{
				this._Id = value;
				this.RaisePropertyChanged("Id");
			}
		}

		public bool IsFindByNameEnabled
		{
			get { return this._IsFindByNameEnabled; }
			set
			{
				this._IsFindByNameEnabled = value;
				this.RaisePropertyChanged("IsFindByNameEnabled");
			}
		}
		public string Name
		{
			get { return this._Name; }
			set
			{
				this._Name = value;
				this.RaisePropertyChanged("Name");
			}
		}

		public bool IsFindByTagEnabled
		{
			get { return this._IsFindByTagEnabled; }
			set
			{
				this._IsFindByTagEnabled = value;
				this.RaisePropertyChanged("IsFindByTagEnabled");
			}
		}
		public string Tag
		{
			get { return this._Tag; }
			set
			{
				this._Tag = value;
				this.RaisePropertyChanged("Tag");
			}
		}

		public bool IsFindByAttributeEnabled
		{
			get { return this._IsFindByAttributeEnabled; }
			set
			{
				this._IsFindByAttributeEnabled = value;
				this.RaisePropertyChanged("IsFindByAttributeEnabled");
			}
		}

		/// <summary>
		/// Being observable, the collection raises change notifications as Load clears and refills
		/// it.
		/// </summary>
		public System.Collections.ObjectModel.ObservableCollection<HtmlAttribute> Attributes { get; private set; }

		public bool IsFindByContentEnabled
		{
			get { return this._IsFindByContentEnabled; }
			set
			{
				this._IsFindByContentEnabled = value;
				this.RaisePropertyChanged("IsFindByContentEnabled");
			}
		}
		public string Content
		{
			get { return this._Content; }
			set
			{
				this._Content = value;
				this.RaisePropertyChanged("Content");
			}
		}

		public bool UseSpecificMatch
		{
			get { return _UseSpecificMatch; }
			set
			{
				_UseSpecificMatch = value;
				RaisePropertyChanged("UseSpecificMatch");
			}
		}
		public string MatchIndex
		{
			get { return _MatchIndex; }
			set
			{
				_MatchIndex = value;
				RaisePropertyChanged("MatchIndex");
			}
		}
		/// <summary>
		/// Converts MatchIndex through the base GetInt with the USEMATCH key. It does not consult
		/// UseSpecificMatch.
		/// </summary>
		public int RMatchIndex
		{
			get { return GetInt(PUseMatch, this.MatchIndex); }
		}

		#region

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			// A missing path loads as an empty string rather than null.
			this.DomPath = p.GetString(PFramePath, string.Empty);

			string temp;

			// The null default makes absence detectable. A missing HTMLID gives Id null and the
			// flag false, while HTMLID set to an empty value gives Id "" and the flag true.
			this.Id = temp = p.GetString(PFindById, null);
			this.IsFindByIdEnabled = (temp != null);

			this.Name = temp = p.GetString(PFindByName, null);
			this.IsFindByNameEnabled = (temp != null);

			this.Tag = temp = p.GetString(PFindByTag, null);
			this.IsFindByTagEnabled = (temp != null);

			// Clearing first keeps repeated Loads on one binder from accumulating attributes from
			// earlier parameter sets.
			this.Attributes.Clear();
			foreach (var attribute in p.GetObjects<HtmlAttribute>()) this.Attributes.Add(attribute);
			// Attribute matching is enabled exactly when at least one HtmlAttribute object was
			// read.
			this.IsFindByAttributeEnabled = (this.Attributes.Count > 0);

			this.Content = temp = p.GetString(PFindByContents, null);
			this.IsFindByContentEnabled = (temp != null);

			this.MatchIndex = temp = p.GetString(PUseMatch, null);
			this.UseSpecificMatch = (temp != null);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			// The path is written on every Save, even when it is empty.
			p.Set(PFramePath, this.DomPath, false);

			// Disabled criteria are skipped, not unset, so matching keys already present in p stay
			// there.
			if (this.IsFindByIdEnabled) p.Set(PFindById, this.Id, false);

			if (this.IsFindByNameEnabled) p.Set(PFindByName, this.Name, false);

			if (this.IsFindByTagEnabled) p.Set(PFindByTag, this.Tag, false);

			if (this.IsFindByAttributeEnabled)
			{
				// Objects already in p are removed before adding, so repeated saves do not
				// duplicate attributes. When attribute matching is off, existing objects in p are
				// left untouched.
				p.RemoveObjects();
				p.AddObjects<HtmlAttribute>(this.Attributes);
			}

			if (this.IsFindByContentEnabled) p.Set(PFindByContents, this.Content, false);

			if (this.UseSpecificMatch) p.Set(PUseMatch, MatchIndex, false);
		}
		#endregion
	}
}
