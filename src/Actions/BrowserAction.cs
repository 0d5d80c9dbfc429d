namespace BelveNex.Plugins.Dissection.Actions
{
	using System;
	using System.Collections.Generic;
	using BelveNex.Resources.Plugins.Web;
	using BelveNex.Plugins;
	using BelveNex.Plugins.Dissection;
	using System.Windows.Forms;
    using BelveNex.Plugins.Dissection.Activities.BrowserSelenium;

    [
	ActionMetadata(
        ResourceClass = typeof(R),
        TitleResource = "ActionTitleBrowserSelenium",
        DescriptionResource = "ActionDescriptionBrowser",
        HelpId = 747,
        LicenseId = "BBA046AA-4B29-45B8-ADDC-2BB02267DCED",
        Category = ActionCategory.Applications,
        KeywordsResource = "KeywordsBrowser"),
        Action(Tag = "amwebbrowser", DefaultActivity = typeof(OpenActivity))
	]
	public class BrowserAction : ActionInfo
	{
        public static string GetAttrDescription(HtmlAttributeType attr, string specificAttr)
        {
            switch (attr)
            {
                case HtmlAttributeType.InnerHtml:
                    return R.BrowserInnerHtml;
                case HtmlAttributeType.Tag:
                    return R.BrowserTag;
                case HtmlAttributeType.Text:
                    return R.BrowserInnerText;
            }

            return string.Format(R.BrowserAttr_f, specificAttr);
        }

		public override void DeclareExceptions(IList<BelveNexException> exceptions)
		{
			base.DeclareExceptions(exceptions);

			exceptions.Add(new ActivityException(BrowserError.BrowserUnsupported, R.ErrorBrowserUnsupported));
			exceptions.Add(new ActivityException(BrowserError.BrowserNotFound, R.ErrorBrowserNotFound));
			exceptions.Add(new ActivityException(BrowserError.AutomationObjectCreationError, R.ErrorBrowserAutoObjectCreateFailed));
			exceptions.Add(new ActivityException(BrowserError.WaitFailed, R.ErrorBrowserWaitFailed));
			exceptions.Add(new ActivityException(BrowserError.WindowNotFound, R.ErrorBrowserWindowNotFound));
			exceptions.Add(new ActivityException(BrowserError.UnrecognizedElementType, R.ErrorBrowserElementUnrecognized));
			exceptions.Add(new ActivityException(BrowserError.ElementNotFound, R.ErrorBrowserElementNotFound));
			exceptions.Add(new ActivityException(BrowserError.PropertyNotValid, R.ErrorBrowserInvalidAttribute));
			exceptions.Add(new ActivityException(BrowserError.DocumentRequestFailed, R.ErrorBrowserDocumentInvalid));
			exceptions.Add(new ActivityException(BrowserError.NoneMatchingCriteria, R.ErrorBrowserNoMatches));
			exceptions.Add(new ActivityException(BrowserError.ManyMatchingCriteria, R.ErrorBrowserMultiMatches));
			exceptions.Add(new ActivityException(BrowserError.BrowserObjectInvalid, R.ErrorBrowserUnavailable));
			exceptions.Add(new ActivityException(BrowserError.InvalidTable, R.ErrorBrowserNotTable));
			exceptions.Add(new ActivityException(BrowserError.InvalidCheckbox, R.ErrorBrowserNotCheckbox));
			exceptions.Add(new ActivityException(BrowserError.CannotConnectToBrowser, R.ErrorBrowserConnectFailed));
			exceptions.Add(new ActivityException(BrowserError.BrowserNotConnected, R.ErrorBrowserNotConnected));
            exceptions.Add(new ActivityException(BrowserError.BrowserNotEnoughMatches, R.ErrorBrowserNotEnoughMatches));
            exceptions.Add(new ActivityException(BrowserError.MultipleWindowsOpen, R.ErrorBrowserThrowsMultipleWindowsOpen));
            exceptions.Add(new ActivityException(BrowserError.ExecFailed, R.ErrorBrowserExecFailed));
            exceptions.Add(new ActivityException(BrowserError.JSshNotRunning, R.ErrorBrowserJSshNotRunning));
            exceptions.Add(new ActivityException(BrowserError.BrowserAutomation, R.ErrorBrowserAutomation));
            exceptions.Add(new ActivityException(BrowserError.NoConditions, R.ErrorBrowserMatchMissing));
            exceptions.Add(new ActivityException(BrowserError.NoMatchingWindows, R.ErrorBrowserNoMatchingWindows));
            exceptions.Add(new ActivityException(BrowserError.UnrecognizedBrowserVersion, R.ErrorUnrecognizedBrowserVersion));
            exceptions.Add(new ActivityException(BrowserError.ProfileNotExist, R.ProfileNotExist));
			exceptions.Add(new ActivityException(BrowserError.TabNotFound, R.ErrorTabNotFound));
            exceptions.Add(new ActivityException(BrowserError.FileNotFound, R.ExtensionFileNotFound));
            exceptions.Add(new ActivityException(BrowserError.InvalidFileFormat, R.ExtensionFileInvalidFormat));
			exceptions.Add(new ActivityException(BrowserError.ExtensionLoadIssue, R.ErrorExtensionsPreventingLoading));
        }
        
		protected override System.Type[] GetActivityOrder()
		{
            return new Type[] { 
                typeof(OpenActivity), typeof(CloseActivity), typeof(AttachActivity), 
                typeof(NavigateActivity), typeof(RefreshActivity), typeof(BackActivity),
                typeof(ForwardActivity), typeof(NewTabActivity), typeof(DuplicateTabActivity),
                typeof(SwitchTabActivity), typeof(CloseTabActivity), typeof(CloseOtherTabsActivity), typeof(TabDetailsActivity),
                typeof(GetActivity), typeof(SetActivity),
                typeof(SelectListItemActivity), typeof(SelectMenuItemActivity), typeof(InjectJavaScriptActivity),
                typeof(StateActivity), typeof(TriggerActivity), typeof(CheckActivity), 
                typeof(GetUrlActivity), typeof(ExtractTableActivity), typeof(ExtractSourceActivity) };
		}
    }
}
