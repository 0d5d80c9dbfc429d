// Stand-in for the BelveNex shared UI library: the markup of enum values (AML parameter and label) and its label lookup.
using System;
using System.Reflection;
using BelveNex.Plugins;

namespace BelveNex.Utilities.UI.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumMarkupAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string Parameter { get; set; }
        public string LabelResource { get; set; }
        public string Label { get; set; }
    }
}

namespace BelveNex.Plugins.Utilities
{
    using BelveNex.Utilities.UI.Attributes;

    public static class EnumExtensions
    {
        /// <summary>The label of an enum value: its label resource, else its label, else its AML parameter, else its name.</summary>
        public static string GetLabel(this Enum value)
        {
            var markup = value.GetType().GetField(value.ToString())?.GetCustomAttribute<EnumMarkupAttribute>();
            return ResourceText.Get(markup?.ResourceClass, markup?.LabelResource) ?? markup?.Label ?? markup?.Parameter ?? value.ToString();
        }
    }
}
