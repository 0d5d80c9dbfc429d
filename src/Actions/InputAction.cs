namespace BelveNex.Plugins.Dissection.Actions
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Activities.Input;
	using BelveNex.Resources.Plugins.Dissection;

	[
		ActionMetadata(
			Category = ActionCategory.Applications,
			DescriptionResource = "DescriptionInput1",
			HelpId = 0xF4F24,
			KeywordsResource = "KeywordsInput",
		    LicenseId = "092766EF-8859-4329-8AF6-18AED7F35243",
			ResourceClass = typeof(R),
			TitleResource = "TitleInput"),
		Action(Tag = "aminput", DefaultActivity = typeof(SendKeystrokesActivity))
	]
	public class InputAction : ActionInfo
	{
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);

            exceptions.Add(new ActivityException(SendKeystrokesError.BlockInputFailed, R.ErrorBlockInputFailedAccessDenied));
            exceptions.Add(new ActivityException(SendKeystrokesError.SendKeyFailed, R.ErrorSendKeyFailed));
            exceptions.Add(new ActivityException(SendKeystrokesError.PasteFailed, R.ErrorPasteFailed));
            exceptions.Add(new ActivityException(SendKeystrokesError.ReleaseFailed, R.ErrorReleaseKeyFailed));
            exceptions.Add(new ActivityException(MoveMouseError.CantFindFocusedWindow, R.ErrorCantFindFocusedWindow));
            exceptions.Add(new ActivityException(MoveMouseError.PixelIsOutsideScreen, R.ErrorPixelIsOutsideScreen));
            exceptions.Add(new ActivityException(MoveMouseError.CursorCantBeMoved, R.ErrorCursorCantBeMoved));
            exceptions.Add(new ActivityException(LockInputError.LockInputFailed, R.ErrorLockInputHasFailed));
            exceptions.Add(new ActivityException(LockInputError.UnlockInputFailed, R.ErrorUnlockInputHasFailed));
        }

		public override string CryptPassphrase
		{
			get { return string.Empty; }
		}

		protected override Type[] GetActivityOrder()
		{
			return new Type[] {
					typeof(SendKeystrokesActivity),
					typeof(HoldKeyActivity),
					typeof(ReleaseKeyActivity),
					typeof(MoveMouseActivity),
					typeof(ClickMouseActivity),
					typeof(LockInputActivity)
				};
		}
	}
}

namespace BelveNex.Plugins.Dissection
{
    public enum AAAction
    {
        MoveMouseTo,
        Check,
        GetSelectedListItem,
        SetSelectedListItem,
        LoopListItems,
        GetSelectedTreeItem,
        SetSelectedTreeItem,
        LoopTreeItems,
        GetText,
        SetText,
        Press,
        Select
    }
}
