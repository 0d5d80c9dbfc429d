namespace BelveNex.Plugins.Dissection.Binders
{
    /// <summary>
    /// A property of an object that a step matches on: its name, the value it must have, and whether the match is used
    /// </summary>
    public class ObjectPropertyBinding
    {
        public ObjectPropertyBinding(string name, string value, bool isEnabled)
        {
            Name = name;
            Value = value;
            IsEnabled = isEnabled;
        }

        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsEnabled { get; set; }
    }
}
