/*
 * Numeric error codes for browser automation failures, stored as int; the first two values are set
 * explicitly.
 */
namespace BelveNex.Plugins.Dissection
{
    public enum BrowserError: int
    {
        AutomationObjectCreationError = 20111,
        WindowNotFound = 20183,

        /// <summary>
        /// Every member after this one is numbered implicitly upward from 32040, so BrowserNotFound
        /// is 32041 and ExtensionLoadIssue ends at 32071. Inserting or removing a member in this
        /// run shifts the code of every member below it.
        /// </summary>
        BrowserUnsupported = 32040,
        BrowserNotFound,
        WaitFailed,
        UnrecognizedElementType,
        ElementNotFound,
        PropertyNotValid,
        DocumentRequestFailed,
        NoneMatchingCriteria,
        ManyMatchingCriteria,
        NoCriteria,
        BrowserObjectInvalid,
        InvalidTable,
        InvalidCheckbox,
        CannotConnectToBrowser,
        BrowserNotConnected,
        BrowserNotEnoughMatches,
        MultipleWindowsOpen,
        ExecFailed,
        JSshNotRunning,
        BrowserAutomation,
        NoConditions,
        NoMatchingWindows,
        UnrecognizedBrowserVersion,
        PageLoadFail,
        ProfileNotExist,
        TabNotFound,
        FailedToOpenNewTab,
        InvalidActionParameter,
        MultiselectionNotSupported,
        FileNotFound,
        InvalidFileFormat,
        ExtensionLoadIssue
    }
}
