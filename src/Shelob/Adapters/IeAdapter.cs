/*
 * Drives an Internet Explorer window through COM automation for the browser-adapter base class. It
 * attaches to or opens a window, navigates, reports readiness and page source, finds elements and
 * supports interactive picking, while history and tab operations throw an unsupported-browser
 * error. The window is matched by handle among the shell windows, and the Browser property looks
 * the COM object up again when it has been released. Element search walks a slash-separated frame
 * path into nested documents, then narrows candidates by id, name, tag, attributes and text, in
 * that order. Picking runs BeginSelection, then SelectAt for each pointer position, then
 * EndSelection; the three share the highlight queue, the picked element and the frame path built
 * while hit-testing.
 */
using BelveNex.Accessibility;
using BelveNex.Plugins.Dissection.Shelob.Cores.InternetExplorer;

using mshtml;

using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

using SHDocVw;
using BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Utils;
using System.Text.RegularExpressions;

namespace BelveNex.Plugins.Dissection.Shelob.Adapters {
    public class IeAdapter : BrowserAdapter {

        /// <summary>
        /// COM automation object for the attached window; null until AttachTo finds a match or Open
        /// creates one.
        /// </summary>
        private InternetExplorer mBrowser;
        /// <summary>
        /// Element hit by the last SelectAt after the selection mode is applied; null when the mode
        /// rejects the point.
        /// </summary>
        private IHTMLElement mCurrentSel;
        /// <summary>
        /// Result handed out by EndSelection: the picked element paired with its frame path.
        /// </summary>
        private LocatedElement mSelectedControl;
        /// <summary>
        /// Frame path filled by GetAt during hit-testing, as frame ids or 1-based indexes, each
        /// followed by a slash.
        /// </summary>
        private StringBuilder mCurrentPath;
        /// <summary>
        /// Elements currently highlighted, so the next SelectAt or EndSelection can turn their
        /// highlight off.
        /// </summary>
        private Queue<IHtmlElement> mQueue;

        /// <summary>
        /// Win32 class name that IsValid and IsBrowserWindow compare a window handle against.
        /// </summary>
        public const string WINDOW_CLASS = "IEFrame";

        public IeAdapter () {
            mQueue = new Queue<IHtmlElement>();
            mBrowser = null;
            mCurrentSel = null;
            mCurrentPath = new StringBuilder();
        }
        /// <summary>
        /// Scans every shell window for one whose handle equals hWnd. With a blank title, the first
        /// handle match wins; otherwise the document title must be a substring of the given title.
        /// If nothing matches, mBrowser and WindowHandle keep their previous values.
        /// </summary>
        private void InitIeObject(IntPtr hWnd, string title) {
            var shellWindows = new ShellWindows();
            foreach (InternetExplorer ie in shellWindows) {
                if ((IntPtr)ie.HWND == hWnd) {
                    if (string.IsNullOrWhiteSpace(title) || title.Contains(ie.Document.title)) {
                        mBrowser = ie;
                        WindowHandle = hWnd;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Throws an ActivityException when the stored handle no longer has the IE window class. If
        /// the COM object has been released, the shell windows are searched again for the same
        /// handle, and the field is returned as that search left it, without a second validity
        /// check.
        /// </summary>
        private InternetExplorer Browser {
            get {
                try {
                    if (!IsValid)
                        throw new ActivityException(BrowserError.BrowserObjectInvalid, BelveNex.Resources.Plugins.Web.R.ErrorBrowserUnavailable);
                    return mBrowser.Application;
                } catch (InvalidComObjectException) {
                    // clean up Browser and recreate COM object
                    InitIeObject(WindowHandle, null);
                    return mBrowser;
                }
            }
            set {
                mBrowser = value;
            }
        }
        public override bool IsAttachable () {
            return true;
        }
        /// <summary>
        /// The url argument plays no part here; the window is matched by handle and title only.
        /// </summary>
        public override void AttachTo (IntPtr hWnd, string title, string url) {
            InitIeObject(hWnd, title);
        }
        /// <summary>
        /// Profile, session and extension arguments are not used. Any failure to create the
        /// instance is reported as an automation-object creation error.
        /// </summary>
        public override void Open (string userProfile = null, string sessionName=null, string[] extensions=null) {
            InternetExplorer ie;

            try {
                ie = new InternetExplorer() { Visible = true };
            } catch {
                throw new ActivityException(BrowserError.AutomationObjectCreationError,
                    BelveNex.Resources.Plugins.Web.R.ErrorBrowserAutoObjectCreateFailed);
            }
            // Storing both the object and its handle lets IsValid, CloseWindow and InitIeObject
            // find this window later.
            Browser = ie;
            WindowHandle = (IntPtr)ie.HWND;
        }
        public override void NavigateTo (string url) {
            // DISPID_DOCUMENTCOMPLETE of DWebBrowserEvents2, raised when a document has loaded.
            var documentComplete = new DWebBrowserEvents2_DocumentCompleteEventHandler(mBrowser_DocumentComplete);
            // Removing the handler before adding it leaves a single subscription, so calling
            // NavigateTo repeatedly does not raise the loaded event several times per completion.
            ComEventsHelper.Remove(mBrowser, typeof(DWebBrowserEvents2).GUID, 259, documentComplete);
            ComEventsHelper.Combine(mBrowser, typeof(DWebBrowserEvents2).GUID, 259, documentComplete);
            // Navigate2 takes the URL by reference as a COM variant, so the string is boxed into
            // an object first.
            object target = url;
            Browser.Navigate2(ref target);
        }
        /// <summary>
        /// This and the tab methods below are not implemented for IE; each throws an
        /// unsupported-browser error.
        /// </summary>
        public override void NavigateForward () {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        public override void Refresh () {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        public override void Back () {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        public override void SwitchTab(SwitchTabByEnum type, string value) {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        public override void NewTab(String url) {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        public override void DuplicateTab() {   
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported); 
        }
        public override void CloseTab() {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        public override void CloseOtherTabs() {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        public override BrowserTabDetails GetTabDetails() {
            throw new ActivityException(BrowserError.BrowserUnsupported, BelveNex.Resources.Plugins.Web.R.ErrorIENotSupported);
        }
        /// <summary>
        /// Each filter that is given either seeds the list from the current document, when the list
        /// is still empty, or removes entries that do not match. Any step that leaves nothing
        /// returns an empty array at once. Blank filters are skipped, so with every filter blank
        /// the result is empty. All comparisons ignore case.
        /// </summary>
        public override IHtmlElement[] FindElements (string path, string id, string name, string tag, IEnumerable<HtmlAttribute> attributes, string contents) {
            HTMLDocument doc = (HTMLDocument)Browser.Document;
            List<IHtmlElement> matchedList;

            // find elemnts by path (iframe and id)
            if (!string.IsNullOrWhiteSpace(path)) {
                // Example: "/2/login/" trims to "2/login" and splits into ["2","login"]: the
                // second frame of the page, then the frame with id login inside it.
                var paths = path.Trim(new[] { '/' }).Split(new[] { '/' });
                foreach (string iframe in paths) {
                    // if iframe start with a number, it's index of the document frames, count from 1.
                    if (Regex.IsMatch(iframe, "^[1-9][0-9]*$")) {
                        int index = int.Parse(iframe) - 1;
                        if (doc.frames.length > 0) {
                            // The zero-based index is passed as a variant; the frame window's
                            // document becomes the new search root.
                            object obj = index;
                            doc = (HTMLDocument)((IHTMLWindow2)doc.frames.item(ref obj)).document;
                        } else {
                            // sometimes the frames.length is not available, so we check the iframe
                            var iframes = doc.getElementsByTagName("iframe");
                            // An index past the last iframe ends the search with no results.
                            if (index < 0 || index >= iframes.length)
                                return new IHtmlElement[0];
                            var frame = (IHTMLIFrameElement)iframes.item(index);
                            // The cast to IWebBrowser2 yields the frame's own document, which
                            // becomes the root for the next segment.
                            doc = (HTMLDocument)((IWebBrowser2)frame).Document;
                        }
                    } else {    // otherwise, it's the iframe element id.
                        var frame = doc.getElementById(iframe) as IHTMLIFrameElement;
                        if (frame == null)
                            return new IHtmlElement[0];
                        doc = (HTMLDocument)((IWebBrowser2)frame).Document;
                    }
                }
            }

            matchedList = new List<IHtmlElement>();
            if (!string.IsNullOrWhiteSpace(id)) {
                // Seeding from every element, not a single lookup, collects each element whose id
                // equals the filter ignoring case.
                IHTMLElementCollection elements = doc.all;
                foreach (IHTMLElement el in elements) {
                    if (id.Equals(el.id, StringComparison.OrdinalIgnoreCase))
                        matchedList.Add(DomNode.CreateIeElement(el));
                }
                if (matchedList.Count == 0)
                    return new IHtmlElement[0];
            }

            if (!string.IsNullOrWhiteSpace(name)) {
                if (matchedList.Count == 0) {
                    IHTMLElementCollection elements = doc.getElementsByName(name);
                    foreach (IHTMLElement el in elements) {
                        // Each hit from getElementsByName is checked again against the attribute
                        // read as a string.
                        if (name.Equals(GetAttributeAsString(el, AttributeName), StringComparison.OrdinalIgnoreCase))
                            matchedList.Add(DomNode.CreateIeElement(el));
                    }
                } else {
                    // Walking backward means RemoveAt never shifts an entry that has not yet been
                    // visited.
                    for (int i = matchedList.Count - 1; i >= 0; i--) {
                        var el = matchedList[i];
                        if (!name.Equals(el.GetAttribute(AttributeName), StringComparison.OrdinalIgnoreCase)) {
                            matchedList.RemoveAt(i);
                        }
                    }
                }
                if (matchedList.Count == 0)
                    return new IHtmlElement[0];
            }

            if (!string.IsNullOrWhiteSpace(tag)) {
                if (matchedList.Count == 0) {
                    IHTMLElementCollection elems = doc.getElementsByTagName(tag);
                    foreach(IHTMLElement el in elems)
                        matchedList.Add(DomNode.CreateIeElement(el));	
                } else {
                    for (int i = matchedList.Count - 1; i >= 0; i--) {
                        var el = matchedList[i];
                        if (!tag.Equals(el.Tag, StringComparison.OrdinalIgnoreCase)) {
                            matchedList.RemoveAt(i);
                        }
                    }
                }
                if (matchedList.Count == 0)
                    return new IHtmlElement[0];
            }

            // Every attribute must match. The first one seeds from all elements and the rest
            // filter; a blank value never matches, and an element whose attribute read throws is
            // dropped.
            if (attributes != null && attributes.Any()) {
                foreach (var attr in attributes) {
                    if (matchedList.Count == 0) {
                        IHTMLElementCollection elems = doc.all;
                        foreach (IHTMLElement el in elems) {
                            string val = el.getAttribute(attr.Name, 0) as string;
                            if (!string.IsNullOrWhiteSpace(val) && attr.Value.Equals(val, StringComparison.OrdinalIgnoreCase)) {
                                matchedList.Add(DomNode.CreateIeElement(el));
                            }

                        }
                    } else {
                        for (int i = matchedList.Count - 1; i >= 0; i--) {
                            var el = matchedList[i];
                            try {
                                var val = el.GetAttribute(attr.Name);
                                if (string.IsNullOrWhiteSpace(val) || !String.Equals(attr.Value, val, StringComparison.OrdinalIgnoreCase)) {
                                    matchedList.RemoveAt(i);
                                }
                            } catch {
                                matchedList.RemoveAt(i);
                            }
                        }
                    }

                    if (matchedList.Count == 0)
                        return new IHtmlElement[0];
                    else if (attr.Name == "data-id" && matchedList.Count == 1) {
                        // data-id is uniq, we just need the first controls item
                        break;
                    }
                }
                if (matchedList.Count == 0)
                    return new IHtmlElement[0];
            }

            // The whole text must equal the filter, so partial text does not match. Seeding
            // compares innerText, while filtering compares the wrapper's TextContent.
            if (!string.IsNullOrWhiteSpace(contents)) {
                if (matchedList.Count == 0) {
                    IHTMLElementCollection elems = doc.all;
                    foreach (IHTMLElement el in elems) {
                        if (contents.Equals(el.innerText, StringComparison.OrdinalIgnoreCase))
                            matchedList.Add(DomNode.CreateIeElement(el));
                    }
                } else {
                    for (int i = matchedList.Count - 1; i >= 0; i--) {
                        var el = matchedList[i];
                        if (!contents.Equals(el.TextContent, StringComparison.OrdinalIgnoreCase)) {
                            matchedList.RemoveAt(i);
                        }
                    }
                }
                if (matchedList.Count == 0)
                    return new IHtmlElement[0];
            }

            return matchedList.Count > 0 ? matchedList.ToArray() : new IHtmlElement[0];
        }
        public override void CloseWindow () {
            // Quits every shell window whose handle equals the stored one; if none matches,
            // nothing happens.
            var shellWindows = new ShellWindows();
            foreach (InternetExplorer ie in shellWindows) {
                if ((IntPtr)ie.HWND == WindowHandle) {
                    ie.Quit();
                }
            }
        }
        public override bool IsReady {
            get {
                // Both reads go through Browser, so an invalid window throws rather than reporting
                // not ready.
                return !Browser.Busy && Browser.ReadyState == tagREADYSTATE.READYSTATE_COMPLETE;
            }
        }
        //-------------------  ACTIONS---------------------------------
        public override void BeginSelection (SelectionMode mode) {
            // Starts a pick with an empty highlight queue and no picked element.
            base.BeginSelection(mode);
            mQueue.Clear();
            mSelectedControl = null;
            mCurrentSel = null;
        }

        public override IHtmlElement SelectAt (int x, int y) {
            mCurrentPath.Clear();
            // The path is cleared first because GetAt only appends to it.
            IHTMLElement el = GetAt(null, x, y, mCurrentPath);

            if (CurrentSelectionMode == SelectionMode.Any) {
                mCurrentSel = el;
            } else if (CurrentSelectionMode == SelectionMode.Tables) {
                // In Tables mode, walks up from the hit element to the nearest enclosing table;
                // running out of parents yields null.
                while (el != null && !(el is IHTMLDocument) && !(el is IHTMLTable)) {
                    el = el.parentElement;
                }
                mCurrentSel = (IHTMLElement)(el as IHTMLTable);
            } else {
                // Any other mode selects nothing.
                mCurrentSel = null;
            }

            // Removes the previous highlight before the new pick is shown.
            while (mQueue.Count > 0)
                mQueue.Dequeue()?.ToggleHighlight(false);

            IHtmlElement selectCtrl = null;
            mSelectedControl = null;

            if (mCurrentSel != null) {
                selectCtrl = DomNode.CreateIeElement(mCurrentSel);
                selectCtrl.ToggleHighlight(true);
                mQueue.Enqueue(selectCtrl);
                // Drops the trailing slash, so "login/2/" becomes "login/2", the same form
                // FindElements accepts as a path.
                mSelectedControl = new LocatedElement(selectCtrl, mCurrentPath.ToString().TrimEnd(new[] { '/' }));
            }
            return selectCtrl;
        }

        public override LocatedElement EndSelection() {
            // Highlights are turned off before returning. The result is null when the last
            // SelectAt picked nothing.
            while (mQueue.Count > 0)
                mQueue.Dequeue().ToggleHighlight(false);

            if (mSelectedControl == null)
                return null;

            for (IDomNode p = mSelectedControl.Element; p != null; p = p.Parent) {
                if (p is IHtmlDocument) {
                    IHtmlElement e = ((IHtmlDocument)p).Container; // this should be the frame element
                }
            }

            return mSelectedControl;
        }

        public override string Source {
            get {
                // Returns the outer HTML of the first html element, falling back to the body when
                // the document has none.
                HTMLDocument doc = (HTMLDocument)Browser.Document;
                IHTMLElementCollection elements = doc.getElementsByTagName("html");
                if (elements.length > 0)
                    return ((IHTMLElement)elements.item(0)).outerHTML;

                // sometime there's no html tag, this is the best effort we can do.
                return doc.body.outerHTML;
            }
        }
        public override bool IsValid {
            get {
                // Only the window class of the stored handle is checked, so a closed window, or a
                // handle now held by a window of another class, reads as invalid.
                return WINDOW_CLASS.Equals(WinAPI.GetWindowClassW(WindowHandle));
            }
        }
        public override string CurrentUrl {
            get {
                // Yields null rather than throwing when the window is no longer valid.
                return IsValid ? Browser.LocationURL : null;
            }
        }
        public override void Dispose() {
            // Closes the window only when a COM object was ever set. Any error is swallowed so
            // that disposal does not throw.
            try {
                if (mBrowser != null)
                    CloseWindow();
            } catch { }
        }
        public override bool IsDocumentFrame(IntPtr hWnd) {
            // Recognises the child window that hosts the rendered document by its class name.
            return "Shell DocObject View".Equals(BelveNex.Accessibility.WinAPI.GetWindowClassW(hWnd));
        }
        public override bool IsBrowserWindow(IntPtr hWnd) {
            return WINDOW_CLASS.Equals(WinAPI.GetWindowClassW(hWnd));
        }

        /// <summary>
        /// Handler attached in NavigateTo. Its arguments are ignored, and each completion raises
        /// the base loaded event.
        /// </summary>
        private void mBrowser_DocumentComplete(object pDisp, ref object URL) {
            RaiseDocumentLoadedEvent();
        }

        private string GetAttributeAsString(IHTMLElement element, string name) {
            return element.getAttribute(name, 0) as string;
        }
        private LocatedElement CreateControl(IHTMLElement element) {
            return new LocatedElement(DomNode.CreateIeElement(element));
        }
        private LocatedElement CreateControl(IHTMLElement element, string path) {
            return new LocatedElement(DomNode.CreateIeElement(element), path);
        }
        /// <summary>
        /// Sums offsetLeft and offsetTop up the offsetParent chain. Example: an iframe at 10,20
        /// inside a div at 100,50 gives 110,70 in page coordinates.
        /// </summary>
        private static WinAPI.POINT GetElementPos(IHTMLElement el) {
            int x = 0, y = 0;
            while (el != null) {
                x += el.offsetLeft;
                y += el.offsetTop;
                el = el.offsetParent;
            }
            return new WinAPI.POINT(x, y);
        }

        /// <summary>
        /// A null parent starts at the top document. Otherwise parent is an iframe element: its id,
        /// or its 1-based position among its document's iframes, is appended to the path with a
        /// slash, and the search continues in its document.
        /// </summary>
        private IHTMLElement GetAt(IHTMLElement parent, int x, int y, StringBuilder path) {
            IWebBrowser2 browser;
            if (parent == null) {
                browser = Browser;
            } else {
                // need to get the index of the current frame
                string index = string.Empty;
                if (!string.IsNullOrEmpty(parent.id)) {
                    index = parent.id;
                } else {
                    HTMLDocument parentDoc = parent.document as HTMLDocument;
                    if (parentDoc != null) {
                        var i = 0;
                        var frames = parentDoc.getElementsByTagName("iframe");
                        // sourceIndex identifies the same element inside the collection. Example:
                        // the third iframe leaves i at 2, which gives segment "3".
                        foreach (IHTMLElement frame in frames) {
                            if (frame.sourceIndex == parent.sourceIndex) {
                                break;
                            }
                            i++;
                        }
                        index = (i + 1).ToString();
                    }
                }
                path.Append(index);
                path.Append("/");

                browser = (IWebBrowser2)parent;
            }


            HTMLDocument doc = (HTMLDocument)browser.Document;
            IHTMLElement el = doc.elementFromPoint(x, y);
            // The point is shifted into the frame's own coordinates before recursing. Example: x
            // 300, frame at page x 200 and page scrolled 50 gives 300 - 200 + 50 = 150.
            if (el is IWebBrowser2) { // element is an iframe, so get the element inside the frame
                WinAPI.POINT pos = GetElementPos(el);
                dynamic page = doc; // pos is in the page and x, y in the window: take the page's scroll off pos
                return GetAt(el, x - pos.X + (int)(page.documentElement.scrollLeft + page.body.scrollLeft), y - pos.Y + (int)(page.documentElement.scrollTop + page.body.scrollTop), path);
            }
            return el;
        }
        public override BrowserType BrowserType {
            get {
                return BrowserType.InternetExplorer;
            }
        }
        public override void InjectToFreeze() {
            // Reads mBrowser directly, so Browser's validity check and recovery are not applied
            // here.
            var doc = (IHTMLDocument2)mBrowser.Document;
            var win = doc.parentWindow;
            var script = @"function $belvenexPreventClick(event) {
                        event.preventDefault();
                        event.stopPropagation();
                        event.stopImmediatePropagation();

                        document.removeEventListener('click', $belvenexPreventClick, true)
                         }

                        document.addEventListener('click',$belvenexPreventClick,true)";
            // The script cancels the next click in the capture phase, then removes its own
            // listener, so exactly one click is absorbed.
            win.execScript(script, "JScript");
        }
    }
}
