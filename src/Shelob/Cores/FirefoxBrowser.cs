/*
 * Drives a Firefox window through a connector that runs JavaScript strings remotely. The
 * constructor connects, injects global helper functions and variables, and polls until the browser
 * is no longer busy. Only after that is Connector stored, and every later member relies on those
 * injected globals (_amBy, _amWn, _amWi). NavigateTo sets the document URL on a worker thread and
 * returns once loading has begun. That thread raises BrowserReady if the load settles within 30
 * seconds. Subclasses can replace the connector and the injected declarations.
 */
using System;
using BelveNex.Plugins.Dissection.Shelob.Cores.Firefox;
using System.Threading;
using BelveNex.Plugins.Utilities;

namespace BelveNex.Plugins.Dissection.Shelob.Cores {
	/// <summary>
	/// Mozilla Firefox browser that should be available on version up to and include 3.6.x.
	/// </summary>
	internal class FirefoxBrowser : IBrowser, IDisposable {

		/// <summary>
		/// Holds a reference to JS Assh connection.
		/// </summary>
		protected IMozPluginConnector Connector { get; set; }

		public event BrowserReadyHandler BrowserReady;

		/// <summary>
		/// Raises the BrowserReady event. 
		/// </summary>
		/// <param name="args">The <see cref="BelveNex.Plugins.Dissection.Shelob.BrowserReadyArgs" /> instance containing the event data.</param>
		protected void RaiseBrowserReady(BrowserReadyArgs args) {
			// Handlers run on NavigateTo's worker thread, not on the thread that called
			// NavigateTo.
			if (BrowserReady != null)
				BrowserReady(this, args);
		}

		/// <summary>
		/// Creates the JSsh connector.
		/// </summary>
		/// <returns>Instance of <see cref="IMozPluginConnector" />.</returns>
		protected virtual IMozPluginConnector CreateConnector() {
			return new JSshConnector();
		}

		public FirefoxBrowser() {
			// CreateConnector and InjectDeclarations are virtual calls made from this constructor,
			// so derived overrides run before the derived constructor body and must not depend on
			// derived-class fields.
			IMozPluginConnector connector = CreateConnector();
			try {
				connector.Connect();
			} catch {
				// Any failure to connect is reported as a JSshNotRunning ActivityException, and
				// the original exception is not passed on.
				throw new ActivityException(BrowserError.JSshNotRunning, Resources.Plugins.Web.R.ErrorBrowserJSshNotRunning);
			}
			try {
				InjectDeclarations(connector);
				WaitUntilReady(connector);
			} catch {
				// Once connected, a failure during injection or waiting closes the connection
				// before rethrowing, so Connector stays null for an instance whose construction
				// failed.
				connector.Disconnect();
				throw;
			}
			Connector = connector;
		}

		/// <summary>
		/// Throws when JSsh does not manage to capture Firefox object.
		/// </summary>
		protected virtual void WaitUntilReady(IMozPluginConnector connector) {
			// Polls every 500 ms for up to 30 seconds; a true result from DoWhile is treated as
			// failure.
			var loop = new TimeConstrainedRepeater(TimeSpan.FromMilliseconds(500), TimeSpan.FromSeconds(30));
			var error = loop.DoWhile(() => IsBusy(connector), true);
			if (error)
				throw new ActivityException(BrowserError.AutomationObjectCreationError, Resources.Plugins.Web.R.ErrorBrowserAutoObjectCreateFailed);
		}

		/// <summary>
		/// Injects the declarations to JS script essential for Shelob operation.
		/// </summary>
		protected virtual void InjectDeclarations(IMozPluginConnector conn) {
			// Each line of this script is sent as a separate Execute call, so every declaration
			// must stay on a single line. _amGR gives each element a numeric id stored in _amLt
			// and stamps it with _amTk, so ids left over from an earlier injection are not reused.
			string[] lines = 
				(@"
var _amWi = getWindows()[0];
var _amWn = _amWi.getBrowser().webNavigation;
var _amCi = Components.interfaces;
const _amLg = _amCi.nsILoadGroup;
var _amLt = new Array(), _amCtr = 0, sel, _amTk = new Date().getTime();

function _amStg(el) { for (var i=el.options.length-1; i>=0; i--) if (el.options[i].selected) return el.options[i].textContent; return null; }
function _amSts(el,tx) { for (var i=el.options.length-1; i>=0; i--) el.options[i].selected=(el.options[i].textContent==tx); }
function _amHl(el,on) { el.style.border=(on)?'solid 2px #00f':null; }
function _amGp(el) { var w = el.ownerDocument.defaultView; for (var l = 0, t = 0, el; el != null; el = el.offsetParent) { t += el.offsetTop; l += el.offsetLeft; }; return (l-w.scrollX)+','+(t-w.scrollY); }
function _amGf(id) { var d=_amLt[id]; var w=d.defaultView; var fa=w.parent.document.getElementsByTagName('iframe'); for (var i=fa.length-1; i>=0; i--) { try { if (fa[i].contentDocument===d) return fa[i]; } catch(e) {}; } return null; }
function _amEp(x,y) { return _amWn.document.elementFromPoint(x,y); }
function _amEpc(id,x,y) { return _amLt[id].elementFromPoint(x,y); }
function _amLd(dc) { return dc.readyState == 'complete'; }
function _amBy() { return _amWn.QueryInterface(_amCi.nsIInterfaceRequestor).getInterface(_amLg).isPending(); }
function _amGR(el) { if (el._amId != null && el._amTk==_amTk) return el._amId; var id=++_amCtr; _amLt[id]=el; el._amId=id; el._amTk = _amTk; return id; }
function _amCk(el) { var ev = _amWn.document.createEvent('MouseEvents'); ev.initMouseEvent('click',true,true,_amWi,0,0,0,0,0,false,false,false,false,0,null); el.dispatchEvent(ev); }
function _amDCk(el) { var ev = _amWn.document.createEvent('MouseEvents'); ev.initMouseEvent('dblclick',true,true,_amWi,0,0,0,0,0,false,false,false,false,0,null); el.dispatchEvent(ev); }
")
					.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

			foreach (var line in lines)
				JSObject.Execute(conn, line);
		}

		public void NavigateTo(string url) {
			bool loadStarted = false;
			Exception threadException = null;

			if(!url.StartsWith("http://") && !url.StartsWith("https://"))
				url = "http://" + url;

			Thread t = new Thread(() => {
				var loop = new TimeConstrainedRepeater(TimeSpan.FromMilliseconds(500), TimeSpan.FromSeconds(30));

				try {
					Document.Url = url;
					loadStarted = true;
					// ok is true only when the busy-wait ended without DoWhile reporting failure;
					// on timeout no BrowserReady event is raised.
					var ok = !loop.DoWhile(() => IsBusy(), true);
					if (ok)
						RaiseBrowserReady(new BrowserReadyArgs());
				} catch (Exception ex) {
					// An exception thrown after loadStarted is set is still stored here, but the
					// caller may already have returned and will not see it.
					threadException = ex;
				}				
			});
			t.Start();

			// The caller waits only until the URL has been assigned or assigning it has thrown,
			// checking every 250 ms; it does not wait for the page to finish loading.
			while (!loadStarted && threadException == null)
				Thread.Sleep(TimeSpan.FromMilliseconds(250));

			if (threadException != null) throw threadException;
		}

		/// <summary>
		/// This static overload exists so the constructor can poll before the Connector property is
		/// assigned.
		/// </summary>
		protected static bool IsBusy(IMozPluginConnector connector) {
			return JSObject.GetBoolean(connector, "_amBy()");
		}

		#region IBrowser Members
		/// <summary>
		/// Determines whether browser is busy.
		/// </summary>
		/// <returns></returns>
		public bool IsBusy() {
			return JSObject.GetBoolean(Connector, "_amBy()");
		}

		/// <summary>
		/// Gets the HTML source of document loaded in browser.
		/// </summary>
		public string Source {
			// Rebuilds the markup from the first html element's InnerHTML, so the html element's
			// own attributes and anything outside it are not included; returns null when there is
			// no html element.
			get {
				var elements = Document.GetElementsByTagName("html");
				if (elements.Count < 1) return null;
				return "<html>" + elements[0].InnerHTML + "</html>";
			}
		}


		/// <summary>
		/// Gets the document in browser.
		/// </summary>
		public IHtmlDocument Document {
			// A new wrapper around the remote document expression is created on every access.
			get { return DomNode.Create("_amWn.document", Connector) as IHtmlDocument; }
		}

		/// <summary>
		/// Closes this instance of browser.
		/// </summary>
		public void Close() {
			JSObject.Execute(Connector, "_amWi.close()");
		}
		#endregion

		#region IDisposable Members

		public void Dispose() {
			// The null check matters because the finalizer also runs for instances whose
			// constructor threw before Connector was set.
			if (Connector != null) Connector.Disconnect();
		}

		~FirefoxBrowser() {
			Dispose();
		}
		#endregion
	}
}
