/*
 * Binds an action holding a session name and the name of a result variable kept under
 * RESULTVARIABLE. Load reads the variable name with a null default, and Save writes it back every
 * time.
 */
using System;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class ExtractSourceBinder : GenericBinder
	{
		public const string PResultVar = "RESULTVARIABLE";

		private string _ResultVariable;

		public string ResultVariable
		{
			get { return this._ResultVariable; }
			set
			{
				this._ResultVariable = value;
				this.RaisePropertyChanged("ResultVariable");
			}
		}

		/// <summary>
		/// A null or empty name throws MissingRequiredParameterException naming the RESULTVARIABLE
		/// key. Otherwise the stored name is returned unchanged.
		/// </summary>
		public string RResultVariable
		{
			get
			{
				if (string.IsNullOrEmpty(ResultVariable)) throw new MissingRequiredParameterException(PResultVar);
				return ResultVariable;
			}
		}

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);
			this.ResultVariable = p.GetString(PResultVar, null);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
			p.Set(PResultVar, this.ResultVariable);
		}
	}
}
