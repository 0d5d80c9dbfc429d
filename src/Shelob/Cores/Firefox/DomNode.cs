using System;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Firefox
{
	abstract class DomNode : JSObject, IDomNode
	{
		/// <summary>
		/// Create a child node of this.
		/// </summary>
		/// <param name="stringRep">String representation of path from this to child.</param>
		/// <returns>IDomNode child node, or null if child is null.</returns>
		public IDomNode CreateChild(string stringRep)
		{
			return DomNode.Create(JsId + "." + stringRep, mCh);
		}

		/// <summary>
		/// Create an new <see cref="IDomNode"/> from the node reference <paramref name="stringRep"/>.
		/// </summary>
		/// <param name="stringRep">String representation of path from global to child.</param>
		/// <param name="ch">Internal Firefox connection.</param>
		/// <returns>IDomNode child node, or null if child is null.</returns>
		public static IDomNode Create(string stringRep, IMozPluginConnector ch)
		{
			int? id = DomNode.RegisterObject(stringRep, ch);
			if (id == null)
				return null;

			string nodeName = JSObject.Get(ch, (int)id, "nodeName") ?? string.Empty;

			DomNode node;
			if (nodeName.Equals("#document", StringComparison.InvariantCultureIgnoreCase))
				node = new HtmlDocument();
			else
			{
				switch (nodeName.ToLowerInvariant())
				{
					case "table":
						node = new HtmlTable();
						break;
					case "textarea":
						node = new HtmlTextArea();
						break;
					case "tr":
						node = new HtmlTableRow();
						break;
					case "td":
						node = new HtmlTableCell();
						break;
					case "th":
						node = new HtmlTableHeaderCell();
						break;
					case "input":
						node = new HtmlInput();
						break;
					case "iframe":
						node = new HtmlIFrame();
						break;
					case "select":
						node = new HtmlSelect();
						break;
					default:
						node = new HtmlGenericElement();
						break;
				}
			}

			node.NodeName = nodeName;
			node.mCh = ch;
			node.mId = (int)id;
			node.Initialize();

			return node;
		}
		
		protected virtual void Initialize()
		{
		}

		/// <summary>
		/// Gets the parent node above this one.
		/// </summary>
		public IDomNode Parent
		{
			get
			{
				if (this.IsPropertyNull("parentNode"))
					return null;

				return DomNode.Create(JsId + ".parentNode", mCh);
			}
		}

		/// <summary>
		/// Gets the tag type of the node
		/// </summary>
		public string NodeName
		{
			get;
			private set;
		}

		/// <summary>
		/// Indicates whether the specified node is equal to this one.
		/// </summary>
		/// <param name="node">The DOM node to compare against.</param>
		/// <returns>True if the node represents the same object in the DOM, otherwise false.</returns>
		public bool Equals(IDomNode node)
		{
			DomNode other = node as DomNode;
			if (other == null)
				return false;

			return other.mId == this.mId;
		}

		public override bool Equals(object obj)
		{
			return this.Equals(obj as DomNode);
		}

		public override int GetHashCode()
		{
			return this.mId;
		}
	}
}
