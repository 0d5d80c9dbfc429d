// Stand-in for the BelveNex host SDK: AmlParam, the attributes of one AML step such as
// <AMINPUT ACTIVITY="send_keystrokes" KEYSTROKES="abc" />, read and written in their order, and its child
// objects (classes marked [SerializableClass]), one element each with their [SerializableProperty] values.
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
        private readonly List<XElement> _objects = new List<XElement>();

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
            p._objects.AddRange(element.Elements());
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

        /// <summary>Reads a value; an empty one is null when emptyIsNull.</summary>
        public string GetString(string name, bool emptyIsNull)
        {
            var value = GetString(name);
            return emptyIsNull && value == string.Empty ? null : value;
        }

        public int GetInt(string name, int defaultValue)
        {
            var value = GetString(name);
            if (value == null) return defaultValue;
            if (!int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var result))
                throw new ParameterOutOfRangeException(name);
            return result;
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

        public T GetEnum<T>(string name, T defaultValue, bool required) where T : struct, Enum
        {
            if (required && !Has(name)) throw new MissingRequiredParameterException(name);
            return GetEnum(name, defaultValue);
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

        public void Set(string name, int value) => Set(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture), false);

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

        public IEnumerable<T> GetObjects<T>() where T : new() =>
            _objects.Where(e => e.Name.LocalName == ObjectName(typeof(T))).Select(e =>
            {
                var item = new T();
                foreach (var property in SerializableProperties(typeof(T)))
                    property.SetValue(item, (string)e.Attribute(property.Name.ToUpperInvariant()));
                return item;
            }).ToList();

        public void RemoveObjects() => _objects.Clear();

        public void AddObjects<T>(IEnumerable<T> items) =>
            _objects.AddRange(items.Select(item => new XElement(ObjectName(typeof(T)),
                SerializableProperties(typeof(T)).Select(p => new XAttribute(p.Name.ToUpperInvariant(), p.GetValue(item) ?? string.Empty)))));

        public override string ToString() =>
            new XElement(Tag, _attributes.Select(a => new XAttribute(a.Key, a.Value)), _objects).ToString(SaveOptions.DisableFormatting);

        private static string ObjectName(Type type) => type.Name.ToUpperInvariant();

        private static IEnumerable<PropertyInfo> SerializableProperties(Type type) =>
            type.GetProperties().Where(p => p.GetCustomAttribute<SerializablePropertyAttribute>() != null);

        private int IndexOf(string name) =>
            _attributes.FindIndex(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));
    }
}
