/*
 * Adds a check action mode to element location, with one expression text stored under EXPRESSION.
 * The text's meaning depends on the mode: CheckIf uses CheckIfText and UncheckIf uses
 * UncheckIfText. Setting the mode clears whichever text the mode does not use, so only the active
 * mode's text survives.
 */
using System;
using System.Text;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class CheckBinder : BrowserBinder
	{
		private const string PCheckActionMode = "CHECKACTIONMODE";
		private const string PExpression = "EXPRESSION";

		private CheckAction _checkActionMode;
		private string _CheckIfText;
		private string _UncheckIfText;

		public CheckAction CheckActionMode
		{
			get { return this._checkActionMode; }
			set
			{
				this._checkActionMode = value;
				// The unused text is cleared on every assignment, even when the mode is unchanged.
				this.ClearTextBoxWhenNotSelected();
				this.RaisePropertyChanged("CheckActionMode");
			}
		}

		public string CheckIfText
		{
			get { return _CheckIfText; }
			set
			{
				_CheckIfText = value;
				RaisePropertyChanged("CheckIfText");
			}
		}

		public string UncheckIfText
		{
			get { return this._UncheckIfText; }
			set
			{
				this._UncheckIfText = value;
				this.RaisePropertyChanged("UncheckIfText");
			}
		}

		/// <summary>
		/// Returns null for any mode other than CheckIf and UncheckIf.
		/// </summary>
		public string Expression
		{
			get
			{
				if (CheckActionMode == CheckAction.CheckIf)
				{
					return CheckIfText;
				}
				else if (CheckActionMode == CheckAction.UncheckIf)
				{
					return UncheckIfText;
				}
				return null;
			}
		}

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);
			// The mode must be set before the text is read, because setting it clears the texts
			// and the branch below chooses which property receives EXPRESSION. A missing key gives
			// mode value 0.
			CheckActionMode = (CheckAction)p.GetInt(PCheckActionMode, 0);

			if (CheckActionMode == CheckAction.CheckIf)
			{
				CheckIfText = p.GetString(PExpression, false);
			}
			else if (CheckActionMode == CheckAction.UncheckIf)
			{
				UncheckIfText = p.GetString(PExpression, false);
			}
			
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
			p.Set(PCheckActionMode, (int)CheckActionMode);

			// EXPRESSION is written only for the two text modes, with the active mode's text.
			if (CheckActionMode == CheckAction.CheckIf || CheckActionMode == CheckAction.UncheckIf)
			{
				p.Set(PExpression, this.Expression, false);
			}
		}


		private void ClearTextBoxWhenNotSelected()
		{
			if (this.CheckActionMode == CheckAction.CheckIf)
			{
				this.UncheckIfText = string.Empty;
			}
			else if (this.CheckActionMode == CheckAction.UncheckIf)
			{
				this.CheckIfText = string.Empty;
			}
			else
			{
				this.CheckIfText = string.Empty;
				this.UncheckIfText = string.Empty;
			}
		}
	}
}
