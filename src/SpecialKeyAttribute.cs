using System;
using System.Runtime.InteropServices;
using System.Windows.Input;
using BelveNex.WinApi.Structs;

namespace BelveNex.Plugins.Dissection {
	[ComVisible(false)]
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public class SpecialKeyAttribute : Attribute {
		/// <summary>
		/// SpecialKeyAttribute constructor.
		/// </summary>
		public SpecialKeyAttribute(){
			Marker = null;
			CategoryResource = null;
			WinKey = Key.None;
			VK = 0;
			KeyMode = KeyMode.Simple;
		}

		/// <summary>
		/// Special identifier for the key, if any.
		/// </summary>
		public string Marker { get; set; }
		
		/// <summary>
		/// The key identifier captured by WPF.
		/// </summary>
		public Key WinKey { get; set; }

		/// <summary>
		/// The resource name of the special key's category, if assigned.
		/// </summary>
		public string CategoryResource { get; set; }

		/// <summary>
		/// Gets or sets the virtual key code.
		/// </summary>
		public VK VK { get; set; }

		/// <summary>
		/// Gets or sets the KeyMode value to supply to system for processing.
		/// </summary>
		public KeyMode KeyMode { get; set; }

	}
}
