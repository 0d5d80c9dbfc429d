/*
 * Binds a script action whose script comes either from a file (External) or from inline text
 * (Embedded), plus an optional result dataset name. Load picks the script type from whether
 * FILENAME holds a non-empty value. Save writes only the source that matches the type.
 */
using System;
using System.Text;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class InjectJavaScriptBinder : GenericBinder
	{
		public const string PFilename = "FILENAME";
		public const string PScript = "SCRIPT";
		private const string PResultDataset = "RESULTDATASET";

		private string _Filename;
		private ScriptType _ScriptType;
		private string _ResultDataset;

		/// <summary>
		/// A plain auto-property: unlike the other properties, setting Script raises no change
		/// notification.
		/// </summary>
		public string Script { get; set; }

		public string Filename
		{
			get { return this._Filename; }
			set
			{
				this._Filename = value;
				this.RaisePropertyChanged("Filename");
			}
		}

		public ScriptType ScriptType
		{
			get { return this._ScriptType; }
			set
			{
				this._ScriptType = value;
				this.RaisePropertyChanged("ScriptType");
			}
		}

		public string ResultDataset
		{
			get { return _ResultDataset; }
			set
			{
				_ResultDataset = value;
				RaisePropertyChanged("ResultDataset");
			}
		}
		

		public override void Load(AmlParam p, IContext context)
		{
			if (p == null) throw new ArgumentNullException("p");
			if (context == null) throw new ArgumentNullException("context");
			base.Load(p, context);
			// The null-conditional chain leaves SessionName null when Info or Action is missing,
			// instead of throwing.
			this.SessionName = context.Info?.Action?.GetSessionName(p);
			this.Filename = p.GetString(PFilename);

			// A non-empty filename wins. If both FILENAME and SCRIPT are present, the type is
			// External and Script is not loaded.
			if (!string.IsNullOrEmpty(this.Filename)) this.ScriptType = ScriptType.External;
			else
			{
				this.ScriptType = ScriptType.Embedded;
				this.Script = p.GetString(PScript);
			}
			
			this.ResultDataset = p.GetString(PResultDataset);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info?.Action?.SetSessionName(p, this.SessionName);

			if (this.ScriptType == ScriptType.Embedded)
			{
				// An empty or null script is not written, whereas the External branch writes
				// Filename whatever its value.
				if (!string.IsNullOrEmpty(this.Script)) p.Set(PScript, this.Script);
			}
			else
			{
				p.Set(PFilename, Filename);
			}

			// Null, empty and whitespace-only dataset names are not written.
			if (!string.IsNullOrWhiteSpace(ResultDataset)) p.Set(PResultDataset, ResultDataset);
		}
	}
}
