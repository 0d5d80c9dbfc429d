namespace BelveNex.Plugins.Dissection.Shelob {
	public interface IBrowser {
		event BrowserReadyHandler BrowserReady;
		
		/// <summary>
		/// Gets the document in browser.
		/// </summary>
		IHtmlDocument Document { get; }

		/// <summary>
		/// Gets the HTML source of document loaded in browser.
		/// </summary>
		string Source{ get; }

		/// <summary>
		/// Determines whether browser is busy.
		/// </summary>
		/// <returns></returns>
		bool IsBusy();

		/// <summary>
		/// Navigates browser to the URL.
		/// </summary>
		/// <param name="url">The URL.</param>
		void NavigateTo(string url);

		/// <summary>
		/// Closes the browser.
		/// </summary>
		void Close();
	}
}
