/*
 * Drives a Firefox window through a FirefoxBrowser object. Create reads application.ini beside the
 * executable, which is found through the registry, to choose this class or Firefox4Adapter. Open
 * launches a process and AttachTo binds an existing window; either one sets WindowHandle and
 * forwards BrowserReady as DocumentLoaded. Open and AttachTo refuse to run when more than one
 * visible window of the outer class exists. Element picking is a BeginSelection, SelectAt…,
 * EndSelection sequence that shares mSelected and mSelectionQueue, and EndSelection yields a
 * slash-separated iframe path that FindElements walks before it filters by id, name, tag,
 * attributes and text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

using BelveNex.Accessibility;
using BelveNex.Plugins.Dissection.Shelob.Cores;
using BelveNex.Plugins.Dissection.Shelob.Cores.Firefox;
using BelveNex.Plugins.Utilities;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters
{
    /// <summary>
    /// This class supports the Mozilla Firefox browser up to the 2.0 version.
    /// </summary>
    internal class FirefoxAdapter : BrowserAdapter
    {
        /// <summary>
        /// This is the top-level window class of Gecko 1 builds; BrowserAdapter matches a window
        /// handle against it to route to this adapter.
        /// </summary>
        public const string OUTER_WINDOW_CLASS = "MozillaUIWindowClass";

        /// <summary>
        /// It is null until Open or AttachTo runs; each of those disposes the previous instance
        /// before replacing it, and Dispose releases the current one.
        /// </summary>
        private FirefoxBrowser mBrowser;

        /// <summary>
        /// This is the element that SelectAt last returned and that EndSelection locates; it is
        /// null when nothing is under the pointer.
        /// </summary>
        private IHtmlElement mSelected;
        /// <summary>
        /// It holds the elements whose highlight is switched on, oldest first; SelectAt switches
        /// them off from the front, and EndSelection drains whatever is left.
        /// </summary>
        private Queue<IHtmlElement> mSelectionQueue;

        #region Constructors

        /// <summary>
        /// The constructor is protected, so outside the hierarchy instances come from Create, which
        /// picks the class matching the installed version.
        /// </summary>
        protected FirefoxAdapter()
        {
            mSelectionQueue = new Queue<IHtmlElement>();
            mSelected = null;
            mBrowser = null;
        }
        #endregion

        #region Static
        /// <summary>
        /// The executable path is resolved first, outside the try, so a missing install surfaces as
        /// BrowserNotFound. The method then returns on the first application.ini line with a major
        /// version: Version=3.6.2 captures 3 and gives Gecko1, while Version=4.0 gives Gecko2. A
        /// missing or unreadable file, a non-numeric major, or no matching line all throw
        /// UnrecognizedBrowserVersion.
        /// </summary>
        private static FirefoxVersion GetBrowserVersion()
        {
            string firefoxPath = GetBrowserPath(BrowserType.Firefox);
            // The path names the executable, so Parent is the install folder that holds
            // application.ini.
            string firefoxDirectory = new DirectoryInfo(firefoxPath).Parent.FullName;

            // The group takes everything before the first dot, so a line reading Version=4 with no
            // dot never matches.
            Regex versionRegex = new Regex(@"^Version=(?<version>[^\.]+)\.", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            try
            {
                using (StreamReader versionReader = new StreamReader(Path.Combine(firefoxDirectory, "application.ini")))
                {
                    string line;
                    while ((line = versionReader.ReadLine()) != null)
                    {
                        Match versionMatch;
                        if ((versionMatch = versionRegex.Match(line)).Success)
                        {
                            int version = int.Parse(versionMatch.Groups["version"].Value);
                            if (version >= 4)
                                return FirefoxVersion.Gecko2;//Its running under the new Gecko 2.x version
                            else
                                return FirefoxVersion.Gecko1; //Its running under the older Gecko 1.x version
                        }
                    }
                }
            }
            catch
            {
                // The underlying IO or parse exception is discarded here; only the version error
                // reaches the caller.
                throw new ActivityException(BrowserError.UnrecognizedBrowserVersion, Resources.Plugins.Web.R.ErrorUnrecognizedBrowserVersion);
            }

            //If we don't determine a version - throw...
            throw new ActivityException(BrowserError.UnrecognizedBrowserVersion, Resources.Plugins.Web.R.ErrorUnrecognizedBrowserVersion);
        }

        /// <summary>
        /// The version file is re-read on every call; BrowserAdapter.GetWindowClass delegates here
        /// so that callers search for the class the installed build actually uses.
        /// </summary>
        public static string GetWindowClass()
        {
            switch (GetBrowserVersion())
            {
                case FirefoxVersion.Gecko1:
                    return FirefoxAdapter.OUTER_WINDOW_CLASS;
                case FirefoxVersion.Gecko2:
                    return Firefox4Adapter.OUTER_WINDOW_CLASS;
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);
            }
        }


        /// <summary>
        /// Creates a Firefox browser adapter matching the installed Mozilla Firefox version.
        /// </summary>
        /// <returns>A Firefox browser adapter for the installed version.</returns>
        public static FirefoxAdapter Create()
        {
            // The version is re-read on each call, so an upgraded install selects the matching
            // subclass without a restart.
            switch (GetBrowserVersion())
            {
                case FirefoxVersion.Gecko1:
                    return new FirefoxAdapter();
                case FirefoxVersion.Gecko2:
                    return new Firefox4Adapter();
                default:
                    throw new ActivityException(BrowserError.BrowserUnsupported, Resources.Plugins.Web.R.ErrorBrowserUnsupported);
            }
        }
        #endregion

        #region Methods
        #region selection
        /// <summary>
        /// This resets the shared selection state so that the first SelectAt treats every element
        /// as newly picked.
        /// </summary>
        public override void BeginSelection(SelectionMode mode)
        {
            base.BeginSelection(mode);
            mSelectionQueue.Clear();
            mSelected = null;
        }

        /// <summary>
        /// Coordinates are relative to the document being searched, and when the hit is an iframe
        /// the point is shifted into the iframe's document. For example, (300,200) over an iframe
        /// at offset (100,50) is looked up again as (200,150), and nested iframes recurse the same
        /// way.
        /// </summary>
        private static IHtmlElement FindElementAt(IHtmlDocument doc, int x, int y)
        {
            IHtmlElement element = doc.GetElementAt(x, y);
            IHtmlIFrame iFrame = element as IHtmlIFrame;
            if (iFrame != null)
            {
                Offset iFrameOffset = element.GetPhysicalOffset();
                element = FindElementAt(iFrame.Document, x - iFrameOffset.X, y - iFrameOffset.Y);
            }

            return element;
        }

        /// <summary>
        /// The method resolves the element under the point, optionally widens it to its table,
        /// unhighlights stale elements and highlights the new one. It returns the current pick,
        /// which may be null.
        /// </summary>
        public override IHtmlElement SelectAt(Int32 x, Int32 y)
        {
            IHtmlElement current = FindElementAt(Browser.Document, x, y);
            if (CurrentSelectionMode == SelectionMode.Tables)
            {
                // The walk climbs through parents until it reaches a table; a parent that is not
                // an element, such as the document, ends the walk with null, and nothing is
                // selected.
                while (current != null && !(current is IHtmlTable))
                {
                    // Walk up the DOM...
                    current = current.Parent as IHtmlElement;
                }
            }

            // Stale highlights come off from the front until the queue reaches the current
            // element. With queue [A] and the pointer now on B, A is switched off and the queue
            // empties; with the pointer still on A, the loop stops and A stays lit.
            while (mSelectionQueue.Count > 0)
            {
                if (mSelectionQueue.Peek() != current)
                    mSelectionQueue.Dequeue().ToggleHighlight(false);
                else
                    break;
            }

            // State changes only when the element under the point differs from the last pick, so
            // repeated calls over the same element do not enqueue it twice.
            if (mSelected != current)
            {
                if (current != null)
                {
                    mSelectionQueue.Enqueue(current);
                    current.ToggleHighlight(true);
                }

                mSelected = current;
            }

            return mSelected;
        }

        /// <summary>
        /// The method climbs from the pick to the top document and records one segment for each
        /// iframe crossed, outermost first. For a pick inside an iframe with id "login" that sits
        /// in the second unnamed iframe of the top document, the result is "2/login". A pick in the
        /// top document gets an empty path, and with no pick the method returns null.
        /// </summary>
        public override LocatedElement EndSelection()
        {
            IDomNode result = mSelected;
            List<string> path = new List<string>();

            // Just in case there are still items to be de-HTML-ed.
            while (mSelectionQueue.Count > 0)
                mSelectionQueue.Dequeue().ToggleHighlight(false);

            //Build the path to the selected item. The path is a list of indexes to iframe nodes
            //where the bottom window/document is always indexed as 0
            for (; result != null; result = result.Parent)
            {
                // Reaching a document means the walk has left one frame, so its container iframe
                // supplies the next segment.
                if (result is IHtmlDocument)
                {
                    //Walk to the parent iframe from the parent document
                    result = ((IHtmlDocument)result).Container;

                    IHtmlIFrame iframe = result as IHtmlIFrame;
                    // The top document's container is not an iframe, so the walk ends there.
                    if (iframe == null)
                        break;

                    //Determine the index of the iframe node
                    string path_index = string.Empty;
                    // An id is preferred over a position. FindElements reads any segment made only
                    // of digits, such as an id of "3", as a position rather than an id.
                    if (!string.IsNullOrEmpty(iframe.Id))
                        path_index = iframe.Id;
                    else
                    {
                        //Walk the parent(s) of the iframe looking for the document - should be the immediate parent
                        IDomNode windowDoc = iframe.Parent;
                        // The walk climbs past any wrapping elements until it finds the document
                        // that owns the iframe.
                        for (; windowDoc != null && !(windowDoc is IHtmlDocument); windowDoc = windowDoc.Parent)
                        { }

                        //Get a list of all of the iframes visually laid out on the document
                        IHtmlDocument window_doc = windowDoc as IHtmlDocument;
                        if (window_doc != null)
                        {
                            int index = 0;
                            IEnumerable<IHtmlElement> children = window_doc.GetElementsByTagName("iframe");
                            foreach (IHtmlIFrame el in children)
                            {
                                // The loop counts the iframes that come before this one in the
                                // owning document's tag order.
                                if (((IDomNode)el).Equals(iframe))
                                    break;
                                index++;
                            }

                            //The path cannot be 0 based because the bottom most document window has a static 0 index
                            path_index = (index + 1).ToString();
                        }
                    }

                    path.Insert(0, path_index);
                }
            }

            // The segments are joined with "/", which is the separator that FindElements splits
            // on.
            return mSelected != null ? new LocatedElement(mSelected, string.Join("/", path)) : null;
        }
        #endregion

        /// <summary>
        /// It returns null before any browser object exists. It throws BrowserObjectInvalid once
        /// WindowHandle no longer has the outer window class, so every member that goes through it
        /// fails after the window closes.
        /// </summary>
        private IBrowser Browser
        {
            get
            {
                if (mBrowser == null)
                    return null;
                else if (!IsValid)
                {
                    throw new ActivityException(BrowserError.BrowserObjectInvalid, Resources.Plugins.Web.R.ErrorBrowserUnavailable);
                }

                return mBrowser;
            }
        }

        /// <summary>
        /// The count covers every visible top-level window of the outer class, whichever process
        /// owns it; the callback returns true to keep EnumWindows going.
        /// </summary>
        private int GetOpenBrowserWindowCount()
        {
            int count = 0;
            WinAPI.EnumWindows(delegate(IntPtr hwnd, int lparam)
            {
                if (WinAPI.IsWindowVisible(hwnd) && OuterWindowClass.Equals(WinAPI.GetWindowClassW(hwnd)))
                {
                    count++;
                }
                return true;
            }, IntPtr.Zero);

            return count;
        }
        #endregion

        /// <summary>
        /// The method descends through the iframe path, then matches. A non-null id alone decides
        /// the result, at most one element. Otherwise name, tag, attributes and contents narrow a
        /// candidate list in that order: the first criterion given seeds it from the document, and
        /// any criterion that leaves it empty returns an empty array. With no criteria, the result
        /// is empty.
        /// </summary>
        public override IHtmlElement[] FindElements(string path, string id, string name, string tag, IEnumerable<HtmlAttribute> attributes, string contents)
        {
            IHtmlDocument doc = Browser.Document;
            if (!string.IsNullOrWhiteSpace(path))
            {
                //Return any and all children for the given path except for the first item in the collection
                string[] nodeIndexes = path.Trim(new[] { '/' }).Split(new[] { '/' });
                foreach (string nodeIndex in nodeIndexes)
                {
                    //Try and find the child iframes looking for ids first and then the tag index
                    IHtmlIFrame iframe = null;
                    // Only positive integers without a leading zero count as positions; "0" or
                    // "01" fall through to an id lookup.
                    if (Regex.IsMatch(nodeIndex, @"^[1-9][0-9]*$"))
                    {
                        int iframeIndex = int.Parse(nodeIndex) - 1;
                        IHtmlElementCollection children = doc.GetElementsByTagName("iframe");
                        // A position past the iframe count returns no matches instead of throwing.
                        if (iframeIndex < 0 || iframeIndex >= children.Count) return new IHtmlElement[] { };
                        iframe = (IHtmlIFrame)children[iframeIndex];
                    }
                    else
                    {
                        // An element with that id that is not an iframe also ends the search
                        // empty.
                        iframe = doc.GetElementById(nodeIndex) as IHtmlIFrame;
                        if (iframe == null) return new IHtmlElement[] { };
                    }

                    //Walk the hierarchy and look for another document that contains visually located content
                    doc = iframe.Document;
                }
            }

            // Even an empty id takes this branch, because only null skips it.
            if (id != null)
            {
                IHtmlElement element = doc.GetElementById(id);
                if (element != null)
                    return new[] { element };
                else
                    return new IHtmlElement[] { };
            }
            else
            {
                List<IHtmlElement> children = new List<IHtmlElement>();

                if (name != null)
                {
                    foreach (IHtmlElement descendent in doc.GetElementsByName(name))
                        children.Add(descendent);

                    // Name-matching only can't be anything else...
                    if (children.Count < 1)
                        return new IHtmlElement[] { };
                }

                if (tag != null)
                {
                    // The list can be empty here only when no name was given, so the tag seeds it.
                    if (children.Count < 1)
                    {
                        foreach (IHtmlElement descendent in doc.GetElementsByTagName(tag))
                            children.Add(descendent);
                    }
                    else
                    {
                        int i = 0;
                        // RemoveAt(i--) followed by i++ keeps i on the slot that the next element
                        // has just moved into. For [div, span, div] filtered by "div", the span at
                        // index 1 is removed and the element now at 1 is checked next.
                        while (i < children.Count)
                        {
                            // The tag comparison here is case-insensitive, whereas seeding relies
                            // on the document's own tag lookup.
                            if (!tag.Equals(children[i].Tag, StringComparison.OrdinalIgnoreCase))
                                children.RemoveAt(i--);
                            i++;
                        }
                    }

                    // Tag-matching not matching? Ain't matching nothing else:
                    if (children.Count < 1)
                        return new IHtmlElement[] { };
                }

                // Each attribute value must equal GetAttribute exactly, by case-sensitive string
                // equality; an attribute that is missing never matches.
                if (attributes != null && attributes.Any())
                {
                    foreach (HtmlAttribute attribute in attributes)
                    {
                        // Seeding from every element happens only for the first attribute and only
                        // when neither name nor tag was given. After that, the list is non-empty
                        // or the method has already returned.
                        if (children.Count < 1)
                        {
                            foreach (IHtmlElement descendent in doc.GetAllElements())
                                if (attribute.Value.Equals(descendent.GetAttribute(attribute.Name)))
                                    children.Add(descendent);
                        }
                        else
                        {
                            int i = 0;
                            while (i < children.Count)
                            {
                                IHtmlElement current = children[i];
                                if (!attribute.Value.Equals(current.GetAttribute(attribute.Name)))
                                    children.RemoveAt(i--);
                                i++;
                            }
                        }

                        if (children.Count < 1)
                            return new IHtmlElement[] { };
                    }

                    if (children.Count < 1)
                        return new IHtmlElement[] { };
                }

                // The text must equal the element's whole TextContent exactly; a partial or
                // differently cased text does not match.
                if (contents != null)
                {
                    if (children.Count < 1)
                    {
                        foreach (IHtmlElement descendent in doc.GetAllElements())
                            if (contents.Equals(descendent.TextContent))
                                children.Add(descendent);
                    }
                    else
                    {
                        int i = 0;
                        while (i < children.Count)
                        {
                            IHtmlElement current = children[i];
                            if (!contents.Equals(current.TextContent))
                                children.RemoveAt(i--);
                            i++;
                        }
                    }

                    if (children.Count < 1)
                        return new IHtmlElement[] { };
                }

                IHtmlElement[] result = new IHtmlElement[children.Count];
                children.CopyTo(result);
                return result;
            }
        }

        #region overrides
        public override string Source
        {
            get { return Browser.Source; }
        }

        /// <summary>
        /// Ready means the browser object does not report itself busy.
        /// </summary>
        public override bool IsReady
        {
            get { return !Browser.IsBusy(); }
        }

        public override string CurrentUrl
        {
            get { return Browser.Document.Url; }
        }

        public override void NavigateTo(string url)
        {
            Browser.NavigateTo(url);
        }

        /// <summary>
        /// Navigation history, refresh and the tab operations below are not available through this
        /// adapter and throw NotSupportedException.
        /// </summary>
        public override void NavigateForward()
        {
            throw new NotSupportedException();
        }

        public override void Refresh()
        {
            throw new NotSupportedException();
        }
        public override void Back()
        {
            throw new NotSupportedException();
        }

        public override void SwitchTab(SwitchTabByEnum type, string value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When called through a BrowserAdapter reference, the base declaration's empty-string
        /// default supplies url.
        /// </summary>
        public override void NewTab(string url)
        {
            throw new NotSupportedException();
        }

        public override void DuplicateTab()
        {
            throw new NotSupportedException();
        }

        public override void CloseTab()
        {
            throw new NotSupportedException();
        }

        public override void CloseOtherTabs()
        {
            throw new NotSupportedException();
        }

        public override Cores.Selenium.Utils.BrowserTabDetails GetTabDetails()
        {
            throw new NotSupportedException();
        }

        public override void CloseWindow()
        {
            Browser.Close();
        }

        /// <summary>
        /// The title and url are not used. The count check runs before the class check, so a second
        /// open Firefox window reports MultipleWindowsOpen even for a valid hWnd.
        /// </summary>
        public override void AttachTo(IntPtr hWnd, string title, string url)
        {
            if (GetOpenBrowserWindowCount() > 1)
                throw new ActivityException(BrowserError.MultipleWindowsOpen, Resources.Plugins.Web.R.ErrorBrowserMultipleWindowsOpen);
            else if (!IsBrowserWindow(hWnd))
                throw new ActivityException(BrowserError.WindowNotFound, Resources.Plugins.Web.R.ErrorBrowserWindowNotFound);

            if (mBrowser != null)
                mBrowser.Dispose();

            // If CreateBrowser yields null, WindowHandle is left as it was and Browser returns
            // null.
            if ((mBrowser = CreateBrowser()) != null)
            {
                this.WindowHandle = hWnd;
                // This forwards the browser's ready notification to DocumentLoaded subscribers
                // through OnBrowserReady.
                mBrowser.BrowserReady += this.OnBrowserReady;
            }
        }

        public override bool IsDocumentFrame(IntPtr hWnd)
        {
            return ContentWindowClass.Equals(WinAPI.GetWindowClassW(hWnd));
        }

        public override bool IsBrowserWindow(IntPtr hWnd)
        {
            return OuterWindowClass.Equals(WinAPI.GetWindowClassW(hWnd));
        }

        public override void Dispose()
        {
            if (mBrowser != null)
                mBrowser.Dispose();
        }

        /// <summary>
        /// It becomes false once the stored handle no longer reports the outer window class, which
        /// the Browser property turns into an error.
        /// </summary>
        public override bool IsValid
        {
            get { return this.OuterWindowClass.Equals(WinAPI.GetWindowClassW(this.WindowHandle)); }
        }

        /// <summary>
        /// It is attachable only when exactly one window is open; zero or several make it false.
        /// </summary>
        public override bool IsAttachable()
        {
            return (GetOpenBrowserWindowCount() == 1);
        }

        /// <summary>
        /// It requires no open window before launching, because the window search that follows
        /// takes the first match of the class. The profile, session and extension arguments are not
        /// used. Any launch failure, including a registry lookup error inside CreateProcess, is
        /// rethrown as ExecFailed carrying the original message.
        /// </summary>
        public override void Open(string userProfile = null, string sessionName = null, string[] extensions = null)
        {
            if (GetOpenBrowserWindowCount() > 0)
                throw new ActivityException(BrowserError.MultipleWindowsOpen, Resources.Plugins.Web.R.ErrorBrowserMultipleWindowsOpen);

            Process webBrowser;
            try
            {
                webBrowser = CreateProcess();
            }
            catch (Exception e)
            {
                throw new ActivityException(BrowserError.ExecFailed, Resources.Plugins.Web.R.ErrorBrowserExecFailed_f, e.Message);
            }

            // The using block disposes only the Process object, not the browser; the wait lasts up
            // to 5 seconds, and its result is ignored.
            using (webBrowser)
                webBrowser.WaitForInputIdle(5000);

            // Look for the browser window...
            TimeConstrainedRepeater repeater = new TimeConstrainedRepeater(TimeSpan.FromMilliseconds(200), TimeSpan.FromSeconds(45));
            IntPtr mozHwnd = IntPtr.Zero;
            // The repeater gets a 200 ms span and a 45 s span, and the check reports whether a
            // window has been found; if mozHwnd stays zero, WindowNotFound is thrown below.
            repeater.DoWhile(delegate()
            {
                WinAPI.EnumWindows(delegate(IntPtr hwnd, int lparam)
                {
                    Debug.WriteLine(OuterWindowClass);
                    if (OuterWindowClass.Equals(WinAPI.GetWindowClassW(hwnd)))
                    {
                        mozHwnd = hwnd;
                        // Returning false stops EnumWindows at the first window of the outer
                        // class.
                        return false;
                    }

                    return true;
                }, IntPtr.Zero);

                return mozHwnd != IntPtr.Zero;
            });

            if (mozHwnd == IntPtr.Zero)
                throw new ActivityException(BrowserError.WindowNotFound, Resources.Plugins.Web.R.ErrorBrowserWindowNotFound);

            // This check rejects a second window of the class that appeared while the launch was
            // being awaited.
            if (GetOpenBrowserWindowCount() > 1)
                throw new ActivityException(BrowserError.MultipleWindowsOpen, Resources.Plugins.Web.R.ErrorBrowserMultipleWindowsOpen);

            if (mBrowser != null)
                mBrowser.Dispose();

            if ((mBrowser = CreateBrowser()) != null)
            {
                this.WindowHandle = mozHwnd;
                mBrowser.BrowserReady += this.OnBrowserReady;
            }
        }

        private void OnBrowserReady(object sender, BrowserReadyArgs args)
        {
            RaiseDocumentLoadedEvent();
        }

        public override BrowserType BrowserType
        {
            get { return BrowserType.Firefox; }
        }
        #endregion

        /// <summary>
        /// This hook and the members below are the points that Firefox4Adapter overrides for Gecko
        /// 2.
        /// </summary>
        protected virtual FirefoxBrowser CreateBrowser()
        {
            return new FirefoxBrowser();
        }

        protected virtual string OuterWindowClass
        {
            get { return FirefoxAdapter.OUTER_WINDOW_CLASS; }
        }

        protected virtual string ContentWindowClass
        {
            get { return "MozillaContentWindowClass"; }
        }

        /// <summary>
        /// The executable comes from the registry App Paths lookup, so an unregistered install
        /// fails here and Open reports the failure as ExecFailed.
        /// </summary>
        protected virtual Process CreateProcess()
        {
             return Process.Start(GetBrowserPath(BrowserType), @"-jssh -new-tab about:");
        }

        public override void InjectToFreeze() {

        }
    }
}
