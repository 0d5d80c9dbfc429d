// Stand-in for the BelveNex host SDK: AmlParam, the attributes of one AML step such as
// <AMINPUT ACTIVITY="send_keystrokes" KEYSTROKES="abc" />, read and written in their order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins
{
    public class AmlParam
    {
        private const string PActivity = "ACTIVITY";
        private const string Yes = "YES";
        private const string No = "NO";

        private readonly List<KeyValuePair<string, string>> _attributes = new List<KeyValuePair<string, string>>();

        public AmlParam(string tag, string activityId = null)
        {
            Tag = tag;
            if (activityId != null) Set(PActivity, activityId);
        }

        /// <summary>Parses one AML element.</summary>
        public static AmlParam Parse(string aml)
        {
            var element = XElement.Parse(aml.Trim());
            var p = new AmlParam(element.Name.LocalName);
            foreach (var attribute in element.Attributes())
                p.Set(attribute.Name.LocalName, attribute.Value, false);
            return p;
        }

        public string Tag { get; }

        public string ActivityId => GetString(PActivity);

        public bool IsEmpty() => _attributes.All(a => string.Equals(a.Key, PActivity, StringComparison.OrdinalIgnoreCase));

        public bool Has(string name) => IndexOf(name) >= 0;

        public void Unset(string name)
        {
            var i = IndexOf(name);
            if (i >= 0) _attributes.RemoveAt(i);
        }

        public string GetString(string name) => GetString(name, (string)null);

        public string GetString(string name, string defaultValue)
        {
            var i = IndexOf(name);
            return i >= 0 ? _attributes[i].Value : defaultValue;
        }

        public bool GetBoolean(string name) => GetBoolean(name, false);

        public bool GetBoolean(string name, bool defaultValue)
        {
            var value = GetString(name);
            return value == null ? defaultValue : string.Equals(value, Yes, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Reads an enum by its EnumMarkup parameter; absent, it is the enum's first value, unless required.</summary>
        public T GetEnum<T>(string name, bool required) where T : struct, Enum
        {
            if (required && !Has(name)) throw new MissingRequiredParameterException(name);
            return GetEnum(name, (T)Enum.GetValues(typeof(T)).GetValue(0));
        }

        public T GetEnum<T>(string name, T defaultValue) where T : struct, Enum
        {
            var value = GetString(name);
            if (value == null) return defaultValue;
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var markup = field.GetCustomAttribute<EnumMarkupAttribute>();
                if (string.Equals(markup?.Parameter ?? field.Name, value, StringComparison.OrdinalIgnoreCase))
                    return (T)field.GetValue(null);
            }
            throw new ParameterOutOfRangeException(name);
        }

        /// <summary>Writes a value; an empty one is left out unless skipIfEmpty is false.</summary>
        public void Set(string name, string value, bool skipIfEmpty)
        {
            if (skipIfEmpty && string.IsNullOrEmpty(value))
            {
                Unset(name);
                return;
            }
            var entry = new KeyValuePair<string, string>(name, value ?? string.Empty);
            var i = IndexOf(name);
            if (i >= 0) _attributes[i] = entry;
            else _attributes.Add(entry);
        }

        public void Set(string name, string value) => Set(name, value, true);

        /// <summary>Writes YES or NO; the default value is left out.</summary>
        public void Set(string name, bool value, bool defaultValue)
        {
            if (value == defaultValue) Unset(name);
            else Set(name, value ? Yes : No, false);
        }

        public void Set(string name, bool value) => Set(name, value, false);

        /// <summary>Writes an enum by its EnumMarkup parameter.</summary>
        public void Set(string name, Enum value, bool skipIfEmpty)
        {
            var field = value.GetType().GetField(value.ToString());
            Set(name, field?.GetCustomAttribute<EnumMarkupAttribute>()?.Parameter ?? value.ToString(), skipIfEmpty);
        }

        public void Set(string name, Enum value) => Set(name, value, true);

        public override string ToString() =>
            new XElement(Tag, _attributes.Select(a => new XAttribute(a.Key, a.Value))).ToString(SaveOptions.DisableFormatting);

        private int IndexOf(string name) =>
            _attributes.FindIndex(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));
    }
}
