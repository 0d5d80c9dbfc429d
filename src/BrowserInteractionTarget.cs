namespace BelveNex.Plugins.Dissection {
	public enum BrowserInteractionTarget {
		ElementSelection
	}
}
