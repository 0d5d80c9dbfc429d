/*
 * Binds a tab switch: SearchBy chooses how the target tab is identified, and VALUE holds the text
 * to identify it by. Load and Save move both values, plus the session name, between the binder and
 * the parameter set.
 */
using System;
using System.Text;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class SwitchTabBinder : GenericBinder
	{
		private const string PToTab = "VALUE";
		private const string PSearchBy = "SEARCHBY";

		private string _Value;
		private SwitchTabByEnum _SearchBy;

		public string Value
		{
			get { return this._Value; }
			set
			{
				this._Value = value;
				this.RaisePropertyChanged("Value");
			}
		}

		public SwitchTabByEnum SearchBy
		{
			get { return this._SearchBy; }
			set
			{
				this._SearchBy = value;
				this.RaisePropertyChanged("SearchBy");
			}
		}


		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);
			SearchBy = p.GetEnum<SwitchTabByEnum>(PSearchBy, false);
			Value = p.GetString(PToTab);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
			// Both keys are written on every Save, whatever their values.
			p.Set(PSearchBy, SearchBy);
			p.Set(PToTab, Value);
		}
	}
}
