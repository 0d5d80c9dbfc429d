/*
 * Holds the criteria for finding a browser window: which browser to use, and optional matches on
 * window URL, window title or window handle. It also holds whether to close the browser when the
 * action completes. Load turns each match flag on only when that key is present in the parameter
 * set, then chooses a browser type from the BROWSER key or infers one. Save writes back only the
 * enabled criteria and leaves out the BROWSER key for Internet Explorer. Every property setter
 * raises a change notification under its own name.
 */
using System;
using System.Text;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class AttachBinder : GenericBinder
	{
		private const string PMatchWindowUrl = "MATCHWINDOWURL";
		private const string PWindowTitle = "MATCHWINDOWTITLE";
		private const string PWindowHandle = "MATCHWINDOWHANDLE";
		private const string PBrowser = "BROWSER";
		private const string PIsCloseAfterCompletion = "BROWSERCLOSE";

		private BrowserType _BrowserType;
		private bool _MatchByUrl;
		private string _Url;
		private bool _MatchByWindowTitle;
		private string _WindowTitle;
		private bool _MatchByWindowHandle;
		private string _WindowHandle;
		private bool _IsCloseAfterCompletion;

		/// <summary>
		/// Returns 0 when handle matching is off. Otherwise WindowHandle is converted by the base
		/// GetInt, with the parameter key passed along with the text.
		/// </summary>
		public int RWindowHandle { get { return this.MatchByWindowHandle ? GetInt(PWindowHandle, this.WindowHandle) : 0; } }

		public BrowserType BrowserType
		{
			get { return this._BrowserType; }
			set
			{
				this._BrowserType = value;
				this.RaisePropertyChanged("BrowserType");
			}
		}

		public bool MatchByUrl
		{
			get { return this._MatchByUrl; }
			set
			{
				this._MatchByUrl = value;
				this.RaisePropertyChanged("MatchByUrl");
			}
		}
		public string Url
		{
			get { return this._Url; }
			set
			{
				this._Url = value;
				this.RaisePropertyChanged("Url");
			}
		}

		public bool MatchByWindowTitle
		{
			get { return this._MatchByWindowTitle; }
			set
			{
				this._MatchByWindowTitle = value;
				this.RaisePropertyChanged("MatchByWindowTitle");
			}
		}
		public string WindowTitle
		{
			get { return this._WindowTitle; }
			set
			{
				this._WindowTitle = value;
				this.RaisePropertyChanged("WindowTitle");
			}
		}

		public bool MatchByWindowHandle
		{
			get { return this._MatchByWindowHandle; }
			set
			{
				this._MatchByWindowHandle = value;
				this.RaisePropertyChanged("MatchByWindowHandle");
			}
		}
		public string WindowHandle
		{
			get { return this._WindowHandle; }
			set
			{
				this._WindowHandle = value;
				this.RaisePropertyChanged("WindowHandle");
			}
		}

		public bool IsCloseAfterCompletion
		{
			get { return this._IsCloseAfterCompletion; }
			set
			{
				this._IsCloseAfterCompletion = value;
				this.RaisePropertyChanged("IsCloseAfterCompletion");
			}
		}

		#region

		public override void Load(AmlParam p, IContext context)
		{
			if (p == null) throw new ArgumentNullException("p");
			if (context == null) throw new ArgumentNullException("context");

			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);

			bool isContain;
			// The flag follows whether the key exists, not its value, so a present but empty key
			// still turns matching on. When a key is absent, the text property keeps whatever it
			// held before.
			this.MatchByWindowHandle = isContain = p.Has(PWindowHandle);
			if (isContain) this.WindowHandle = p.GetString(PWindowHandle);

			this.MatchByWindowTitle = isContain = p.Has(PWindowTitle);
			if (isContain) this.WindowTitle = p.GetString(PWindowTitle);

			this.MatchByUrl = isContain = p.Has(PMatchWindowUrl);
			if (isContain) this.Url = p.GetString(PMatchWindowUrl);

			// When BROWSERCLOSE is absent, IsCloseAfterCompletion keeps its earlier value instead
			// of being reset.
			if (p.Has(PIsCloseAfterCompletion)) this.IsCloseAfterCompletion = p.GetBoolean(PIsCloseAfterCompletion);

			if (p.Has(PBrowser))
			{
				this.BrowserType = p.GetEnum<BrowserType>(PBrowser, BrowserType.InternetExplorer);
				// After this branch the binder holds Chrome, never DefaultBrowser.
				if (this.BrowserType == BrowserType.DefaultBrowser) this.BrowserType = BrowserType.Chrome;
			}
			else
			{
				// Without a BROWSER key, an empty parameter set gets Chrome. A set holding any
				// match key gets Internet Explorer, and any other set gets Chrome. For example, a
				// set with only MATCHWINDOWTITLE loads as Internet Explorer.
				if (p.IsEmpty()) this.BrowserType = BrowserType.Chrome;
				else
				{
					if (this.MatchByUrl || this.MatchByWindowHandle || this.MatchByWindowTitle) this.BrowserType = BrowserType.InternetExplorer;
					else this.BrowserType = BrowserType.Chrome;
				}
			}
		}

		public override void Save(AmlParam p, IContext context)
		{
			if (p == null) throw new ArgumentNullException("p");
			if (context == null) throw new ArgumentNullException("context");

			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);

			// Disabled criteria are skipped rather than unset, so any of these keys already in p
			// remain.
			if (this.MatchByUrl) p.Set(PMatchWindowUrl, this.Url);
			if (this.MatchByWindowTitle) p.Set(PWindowTitle, this.WindowTitle);
			if (this.MatchByWindowHandle) p.Set(PWindowHandle, this.WindowHandle);
			// The close flag is written only when it is true; false is represented by the key's
			// absence.
			if (this.IsCloseAfterCompletion) p.Set(PIsCloseAfterCompletion, this.IsCloseAfterCompletion);

			switch (this.BrowserType)
			{
				// Internet Explorer is stored as the absence of BROWSER, which Load reads back as
				// Internet Explorer when a match key is present. The return ends Save at this
				// point.
				case BrowserType.InternetExplorer: { if (p.Has(PBrowser)) p.Unset(PBrowser); return; }
				default: p.Set(PBrowser, this.BrowserType); break;
			}
		}
		#endregion
	}
}
