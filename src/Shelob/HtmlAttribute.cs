using System;

namespace BelveNex.Plugins.Dissection.Shelob {
	[SerializableClass]
	public class HtmlAttribute {
		private static readonly char[] Delimiters = new[] {'|'};

		/// <summary>
		/// All attributes that are commonly used in a 'Selenium' compatible way
		/// or somehow with HTML DOM.
		/// </summary>
		public static readonly string[] SeleniumCommonAttributes = new string[] {"data-id", "type", "value", "class"};

		/// <summary>
		/// All attributes that are commonly used in 'Legacy' way
		/// or somehow with HTML DOM.
		/// </summary>
		public static readonly string[] LegacyCommonAttributes = new string[] {"type", "value", "className"};

		[SerializableProperty]
		public string Name { get; set; }

		[SerializableProperty]
		public string Value { get; set; }

		public static HtmlAttribute[] GetAttributes(string nameList, string valueList) {
			var names = nameList.Split(Delimiters, StringSplitOptions.RemoveEmptyEntries);
			var values = valueList.Split(Delimiters);
			var count = Math.Min(names.Length, values.Length);
			var attributes = new HtmlAttribute[count];
			for (var i = 0; i < count; i++) {
				attributes[i] = new HtmlAttribute {Name = names[i], Value = values[i]};
			}
			return attributes;
		}
	}
}
