using System;
using System.Linq;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	/// <summary>
	/// Contains basic functions for maintaining a reference in the JavaScript objects section.
	/// </summary>
	internal abstract class JSObject
	{
		protected IMozPluginConnector mCh;
		protected int mId;

		/// <summary>
		/// Stores a node request in the JavaScript registry.
		/// </summary>
		/// <param name="stringRep">String representation of path from global to child.</param>
		/// <param name="ch">Internal Firefox connection.</param>
		/// <returns>Registry ID of the created reference, or null if invalid or null entity.</returns>
		protected static int? RegisterObject(string stringRep, IMozPluginConnector ch)
		{
			// stringRep is inserted into the script as-is, so callers must quote any literals
			// inside it themselves.
			string resp = ch.Query("_amGR(" + stringRep + ")");
			int objId;
			// Any non-integer reply, e.g. "null", yields null instead of an id.
			if (!int.TryParse(resp, out objId))
				return null;

			return objId;
		}

		/// <summary>
		/// Creates a string representation of the dereference string for this node.
		/// </summary>
		protected string JsId
		{
			// For example, mId 7 gives "_amLt[7]". Every instance request is built on this path.
			get { return "_amLt[" + mId + "]"; }
		}

		/// <summary>
		/// Runs a dereferenced .get request and returns the string output.
		/// </summary>
		protected static string Get(IMozPluginConnector ch, int id, string property)
		{
			// property is appended after a dot unescaped, so it may be a path such as
			// "location.href".
			return ch.Query("_amLt[" + id + "]." + property);
		}

		/// <summary>
		/// Runs a dereferenced .set request.
		/// </summary>
		protected static void SetProperty(IMozPluginConnector ch, int id, string property, string value)
		{
			// String values are quoted and escaped. The int overload writes the number bare.
			ch.Query("_amLt[" + id + "]." + property + "=" + value.QuoteAndEscape());
		}

		/// <summary>
		/// Runs a dereferenced .set request.
		/// </summary>
		protected static void SetProperty(IMozPluginConnector ch, int id, string property, int value)
		{
			ch.Query("_amLt[" + id + "]." + property + "=" + value);
		}

		/// <summary>
		/// Runs a dereferenced .get request and returns the string output.
		/// </summary>
		protected string Get(string property)
		{
			return JSObject.Get(mCh, mId, property);
		}
		/// <summary>
		/// Runs a dereferenced .set request.
		/// Note that the plugin connector uses a different casting format, so values will need to use the plugin connector quote method
		/// </summary>
		protected void SetProperty(string property, string value)
		{
			JSObject.SetProperty(mCh, mId, property, value);
		}
		/// <summary>
		/// Runs a dereferenced .set request.
		/// </summary>
		protected void SetProperty(string property, int value)
		{
			JSObject.SetProperty(mCh, mId, property, value);
		}

		/// <summary>
		/// Evaluates the given request and checks if it returns foo==true.
		/// </summary>
		/// <param name="ch">Plugin connector</param>
		/// <param name="request">Request fragment.</param>
		public static bool GetBoolean(IMozPluginConnector ch, string request)
		{
			string resp = ch.Query("(" + request + ")==true");
			// Only the exact reply "false" reads as false; an empty or error reply reads as true.
			// ==true is JavaScript loose equality, so a value of 1 also passes.
			return !"false".Equals(resp);
		}

		public static void Execute(IMozPluginConnector ch, string request)
		{
			// The reply is discarded.
			ch.Query(request);
		}

		/// <summary>
		/// Tests the given property to see if it's true.
		/// </summary>
		/// <param name="property">Request fragment.</param>
		/// <returns>Boolean value of the test request, false if it didn't return true..</returns>
		public bool GetBooleanProperty(string property)
		{
			// Same rule as the static GetBoolean: any reply except "false" gives true.
			string request = "(" + this.JsId + "." + property + ")==true";

			string resp = mCh.Query(request);
			return (!"false".Equals(resp));
		}
		/// <summary>
		/// Gets the integer value of the property.
		/// Returns the default value if the returned value isn't an integer.
		/// </summary>
		/// <param name="property">Request fragment.</param>
		/// <returns>Integer value of the request, or defaultValue if not an integer.</returns>
		public int GetIntProperty(string property, int defaultValue)
		{
			string request = this.JsId + "." + property;

			string resp = mCh.Query(request);
			int retVal;
			// A reply such as "3.5" or "undefined" returns defaultValue.
			return ((int.TryParse(resp, out retVal)) ? retVal : defaultValue);
		}
		/// <summary>
		/// Gets the string value of the property. There is no error checking for the format of the value.
		/// </summary>
		/// <param name="property">Request fragment.</param>
		/// <returns>String value of the request.</returns>
		/// <remarks>
		/// Since this request retrieves the value as a string, there is no chance
		/// for an invalid value. Use the GetBooleanProperty or GetIntProperty for
		/// these data types instead.
		/// </remarks>
		public string GetStringProperty(string property)
		{
			string request = this.JsId + "." + property;

			string resp = mCh.Query(request);
			// A reply of the text "null" becomes C# null. A property whose string value is "null"
			// therefore also reads as null.
			return "null".Equals(resp) ? null : resp;
		}
		/// <summary>
		/// Checks if the given property test returns null.
		/// </summary>
		/// <param name="property">Request fragment.</param>
		/// <returns>True if the request returns null, otherwise false.</returns>
		public bool IsPropertyNull(string property)
		{
			// JavaScript loose ==null also matches undefined, so a missing property counts as
			// null.
			string request = "(" + this.JsId + "." + property + ")==null";

			string resp = mCh.Query(request);
			return (!"false".Equals(resp));
		}
		/// <summary>
		/// Checks if the given request test returns null.
		/// </summary>
		/// <param name="request">Request fragment.</param>
		/// <returns>True if the request returns null, otherwise false.</returns>
		public bool IsNull(string request)
		{
			// Any reply other than "false", including an empty one, counts as null.
			request = "(" + request + ")==null";

			string resp = mCh.Query(request);
			return (!"false".Equals(resp));
		}
		/// <summary>
		/// Gets the string value of the property. There is no error checking for the format of the value.
		/// </summary>
		/// <param name="request">Request fragment.</param>
		/// <returns>String value of the request.</returns>
		protected static string GetString(IMozPluginConnector ch, string request)
		{
			string resp = ch.Query(request);
			return ("null".Equals(resp)) ? null : resp;
		}
		/// <summary>
		/// Gets the string value of the property. There is no error checking for the format of the value.
		/// </summary>
		/// <param name="request">Request fragment.</param>
		/// <returns>String value of the request.</returns>
		protected string GetString(string request)
		{
			return GetString(mCh, request);
		}
		/// <summary>
		/// Evaluates the given request and checks if it returns foo==true.
		/// Note that the plugin connector uses a different casting format, so values will need to use the plugin connector quote method
		/// </summary>
		/// <param name="request">Request fragment.</param>
		public bool GetBoolean(string request)
		{
			request = "(" + request + ")==true";

			string resp = mCh.Query(request);
			return (!"false".Equals(resp));
		}
		public void Execute(string request)
		{
			mCh.Query(request);
		}
	}
}
