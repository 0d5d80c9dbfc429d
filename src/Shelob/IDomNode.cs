using System;

namespace BelveNex.Plugins.Dissection.Shelob
{
    /// <summary>
    /// Document Object Model - node
    /// </summary>
    public interface IDomNode
    {
        IDomNode Parent { get; }
        string NodeName { get; }
        /// <summary>
        /// This overload takes IDomNode and does not override object.Equals or GetHashCode.
        /// </summary>
        bool Equals(IDomNode node);
    }
}
