namespace BelveNex.Plugins.Dissection.Actions
{
	using System;
	using System.Collections.Generic;
	using BelveNex.Resources.Plugins.Web;
	using BelveNex.Plugins;
	using BelveNex.Plugins.Dissection;
	using System.Windows.Forms;
    using BelveNex.Plugins.Dissection.Activities.Browser;

    [
	ActionMetadata(
		ResourceClass = typeof(R),
		DescriptionResource = "ActionDescriptionBrowser1",
		HelpId = 0xF5B40,
		TitleResource = "ActionTitleBrowser",
        LicenseId = "A3F20216-50F3-4685-9003-2FF42319E3AA",
        Category = ActionCategory.Applications,
		KeywordsResource = "KeywordsBrowser"),
		Action(Tag = "ambrowser", DefaultActivity = typeof(OpenActivity))
	]
	public class BrowserLegacyAction : ActionInfo
	{
        public static string GetAttrDescription(HtmlAttributeType attr, string specificAttr)
        {
            if (attr == HtmlAttributeType.InnerHtml)
                return R.BrowserInnerHtml;
            else if(attr == HtmlAttributeType.Tag)
                return R.BrowserTag;
            else if (attr == HtmlAttributeType.Text)
                return R.BrowserInnerText;
            else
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
		}
        
		protected override System.Type[] GetActivityOrder()
		{
			return new Type[] {
                    typeof(OpenActivity), typeof(CloseActivity), typeof(NavigateActivity), 
                    typeof(AttachActivity), typeof(GetActivity), typeof(SetActivity), 
                    typeof(StateActivity), typeof(TriggerActivity),
                    typeof(GetUrlActivity), typeof(ExtractTableActivity),
                    typeof(ExtractSourceActivity)
            };
		}
	}
}
