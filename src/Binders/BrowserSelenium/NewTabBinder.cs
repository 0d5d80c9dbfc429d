/*
 * Binds an action with a session name, a URL and a finish-loading flag. Load defaults a missing
 * URL to an empty string and a missing flag to true. Save writes both values on every call.
 */
using System;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class NewTabBinder : GenericBinder
	{
		private const string PUrl = "URL";
		private const string PFinishLoading = "FINISHLOADING";

		private string _Url;
		private bool _FinishLoading;

		public string Url
		{
			get { return this._Url; }
			set
			{
				this._Url = value;
				this.RaisePropertyChanged("Url");
			}
		}

		public bool FinishLoading
		{
			get { return this._FinishLoading; }
			set
			{
				this._FinishLoading = value;
				this.RaisePropertyChanged("FinishLoading");
			}
		}

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);
			this.Url = p.GetString(PUrl, string.Empty);
			// FinishLoading is true when the key is absent.
			this.FinishLoading = p.GetBoolean(PFinishLoading, true);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
			p.Set(PUrl, this.Url);
			p.Set(PFinishLoading, this.FinishLoading, true);
		}
	}
}
