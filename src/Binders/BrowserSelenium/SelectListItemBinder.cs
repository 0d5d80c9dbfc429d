/*
 * Adds list item selection to element location: a selection mode, item text, an add-to-selection
 * flag and an optional wait delay. The delay is stored as a unit count string plus a measure. Save
 * drops the item text for SelectAll. It writes the delay keys only while WaitFor is on and unsets
 * them otherwise. RGetDelay turns the stored count and measure into a TimeSpan.
 */
using System;


using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class SelectListItemBinder : BrowserBinder
	{
		private const string PSelectionMode = "ACTION";
		private const string PActionParam = "ITEMTEXT";
		private const string PAddToSelection = "ADDTOSELECTION";
		private const string PDelayUnits = "UNIT";
		private const string PDelayMeasure = "MEASURE";
		private const string PWaitFor = "WAITFOR";

		private ListItemSelectionMode _SelectionMode;
		private string _ActionParam;
		private bool _AddToSelection;
		private string _DelayUnits;
		private DelayUnitMeasure _DelayMeasure;
		private bool _WaitFor;

		public ListItemSelectionMode SelectionMode
		{
			get { return this._SelectionMode; }
			set
			{
				this._SelectionMode = value;
				this.RaisePropertyChanged("SelectionMode");
			}
		}

		public string ActionParam
		{
			get { return this._ActionParam; }
			set
			{
				this._ActionParam = value;
				this.RaisePropertyChanged("ActionParam");
			}
		}

		public bool AddToSelection
		{
			get { return this._AddToSelection; }
			set
			{
				this._AddToSelection = value;
				this.RaisePropertyChanged("AddToSelection");
			}
		}

		public string DelayUnits
		{
			get { return this._DelayUnits; }
			set
			{
				this._DelayUnits = value;
				this.RaisePropertyChanged("DelayUnits");
			}
		}

		public DelayUnitMeasure DelayMeasure
		{
			get { return this._DelayMeasure; }
			set
			{
				this._DelayMeasure = value;
				this.RaisePropertyChanged("DelayMeasure");
			}
		}

		public bool WaitFor
		{
			get { return this._WaitFor; }
			set
			{
				this._WaitFor = value;
				this.RaisePropertyChanged("WaitFor");
			}
		}

		/// <summary>
		/// Converts DelayUnits through the base GetInt, then scales it by DelayMeasure. Any measure
		/// other than Hours, Milliseconds or Minutes is treated as seconds. For example, "250" with
		/// Milliseconds gives 0.25 seconds, and "2" with Minutes gives 120 seconds.
		/// </summary>
		public TimeSpan RGetDelay()
		{
			int val = GetInt(PDelayUnits, this.DelayUnits);
			switch (this.DelayMeasure)
			{
				case DelayUnitMeasure.Hours: return TimeSpan.FromHours(val);
				case DelayUnitMeasure.Milliseconds: return TimeSpan.FromMilliseconds(val);
				case DelayUnitMeasure.Minutes: return TimeSpan.FromMinutes(val);
				default: return TimeSpan.FromSeconds(val);
			}
		}

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			this.SessionName = context.Info.Action.GetSessionName(p);
			// A missing ACTION key loads as SelectFirstWithText.
			this.SelectionMode = p.GetEnum<ListItemSelectionMode>(PSelectionMode, ListItemSelectionMode.SelectFirstWithText);
			this.ActionParam = p.GetString(PActionParam);
			this.AddToSelection = p.GetBoolean(PAddToSelection);
			this.WaitFor = p.GetBoolean(PWaitFor);
			// A missing measure defaults to Milliseconds. The delay values are loaded even when
			// WaitFor is false.
			this.DelayMeasure = p.GetEnum<DelayUnitMeasure>(PDelayMeasure, DelayUnitMeasure.Milliseconds);
			this.DelayUnits = p.GetString(PDelayUnits);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
			p.Set(PSelectionMode, this.SelectionMode);
			// SelectAll needs no item text, so the key is removed instead of being written.
			if (this.SelectionMode != ListItemSelectionMode.SelectAll) p.Set(PActionParam, this.ActionParam);
			else p.Unset(PActionParam);
			p.Set(PAddToSelection, this.AddToSelection);

			p.Set(PWaitFor, WaitFor);

			// Turning WaitFor off removes both delay keys, so an earlier delay does not remain in
			// p.
			if (WaitFor)
			{
				p.Set(PDelayMeasure, this.DelayMeasure);
				p.Set(PDelayUnits, this.DelayUnits);
			}
			else
			{
				p.Unset(PDelayMeasure);
				p.Unset(PDelayUnits);
			}
		}
	}
}
