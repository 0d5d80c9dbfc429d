
/*
 * Wraps a textarea so Text uses its value property and ElementType is always TextArea.
 */
namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	internal class HtmlTextArea : HtmlElement
	{
		public override string Text
		{
			get { return this.Value; }
			set { this.Value = value; }
		}

		public string Value
		{
			get { return GetStringProperty("value"); }
			set { SetProperty("value", value); }
		}

		public override HtmlElementType ElementType
		{
			get { return HtmlElementType.TextArea; }
		}
	}
}
