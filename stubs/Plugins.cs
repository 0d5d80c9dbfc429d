// Stand-in for the BelveNex host SDK (BelveNex.Plugins): the plug-in model that the host loads actions,
// activities and binders through. Only the members the plug-in uses, plus what the host reads of them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BelveNex.Plugins
{
    public abstract class PluginInfo
    {
        public abstract string Group { get; }
    }

    public abstract class ActionInfo
    {
        private ActionAttribute Markup => GetType().GetCustomAttribute<ActionAttribute>();
        private ActionMetadataAttribute Metadata => GetType().GetCustomAttribute<ActionMetadataAttribute>();

        public string Tag => Markup.Tag;
        public string Title => ResourceText.Get(Metadata.ResourceClass, Metadata.TitleResource);
        public Type DefaultActivity => Markup.DefaultActivity;

        /// <summary>The activities in the order the action gives, each joined to this action.</summary>
        public IList<ActivityInfo> Activities =>
            GetActivityOrder().Select(t => { var a = (ActivityInfo)Activator.CreateInstance(t); a.Action = this; return a; }).ToList();

        public ActivityInfo GetActivity(string id) =>
            Activities.FirstOrDefault(a => string.Equals(a.Id, id, StringComparison.OrdinalIgnoreCase));

        public virtual string CryptPassphrase => string.Empty;

        public virtual void DeclareExceptions(IList<BelveNexException> exceptions) { }

        protected virtual Type[] GetActivityOrder() => new Type[0];

        public virtual string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion) => strTagline;

        public virtual string UpgradeAML3(string strTagline, Version incomingVersion) => strTagline;

        private const string PSessionName = "SESSIONNAME";

        public string GetSessionName(AmlParam p) => p.GetString(PSessionName, string.Empty);

        public void SetSessionName(AmlParam p, string sessionName) => p.Set(PSessionName, sessionName);
    }

    public abstract class ActivityInfo
    {
        private ActivityAttribute Markup => GetType().GetCustomAttribute<ActivityAttribute>();
        private ActivityMetadataAttribute Metadata => GetType().GetCustomAttribute<ActivityMetadataAttribute>();

        public ActionInfo Action { get; set; }
        public string Id => Markup.Id;
        public Type BinderType => Markup.BinderType;
        public string Title => ResourceText.Get(Metadata.ResourceClass, Metadata.TitleResource);

        public virtual void DescribeStep(DescribeStepArgs args) { }
    }

    public class DescribeStepArgs
    {
        public DescribeStepArgs(GenericBinder binder)
        {
            Binder = binder;
            Builder = new StringBuilder();
        }

        public GenericBinder Binder { get; }
        public StringBuilder Builder { get; }
    }

    public interface IContext
    {
        ActivityInfo Info { get; }
        string Encrypt(string cleartext);
        string Decrypt(string ciphertext);
        bool IsEncrypted(string value);
    }

    public abstract class GenericBinder : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string SessionName { get; set; }

        public virtual void Load(AmlParam p, IContext context) { }

        public virtual void Save(AmlParam p, IContext context) { }

        protected void RaisePropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>The run-time value of a required text parameter.</summary>
        protected string GetString(string paramName, string value)
        {
            if (string.IsNullOrEmpty(value)) throw new MissingRequiredParameterException(paramName);
            return value;
        }

        /// <summary>The run-time value of a numeric parameter.</summary>
        protected int GetInt(string paramName, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) throw new MissingRequiredParameterException(paramName);
            if (!int.TryParse(value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var result))
                throw new ParameterOutOfRangeException(paramName);
            return result;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string TitleResource { get; set; }
        public string DescriptionResource { get; set; }
        public string KeywordsResource { get; set; }
        public int HelpId { get; set; }
        public string LicenseId { get; set; }
        public ActionCategory Category { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttribute : Attribute
    {
        public string Tag { get; set; }
        public Type DefaultActivity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityMetadataAttribute : Attribute
    {
        public Type ResourceClass { get; set; }
        public string LabelResource { get; set; }
        public string TitleResource { get; set; }
        public string KeywordsResource { get; set; }
        public string CategoryResource { get; set; }
        public int HelpId { get; set; }
        public bool CreatesSession { get; set; }
        public ActivityTrait Traits { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Id { get; set; }
        public Type BinderType { get; set; }
        public Type BelongsTo { get; set; }
        public string DefaultAttribute { get; set; }
        public bool EvaluateDefaultAttribute { get; set; }
        public bool ExpandRuntimeAttributes { get; set; }
        public bool UseCDATA { get; set; }
        public ActivityType Type { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class LegacyActivityAttribute : Attribute
    {
        public string ActionTag { get; set; }
        public string Selector { get; set; }
    }

    /// <summary>Marks a class whose objects a step keeps as child objects.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SerializableClassAttribute : Attribute { }

    /// <summary>Marks a property kept with a step's child object.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SerializablePropertyAttribute : Attribute { }

    public enum ActionCategory { Applications }

    [Flags]
    public enum ActivityTrait { None = 0, InputSimulation = 1 }

    public enum ActivityType { Default, IfCondition, AmlLoop }

    public class BelveNexException : Exception
    {
        public BelveNexException(string message) : base(message) { }
    }

    public class ActivityException : BelveNexException
    {
        public ActivityException(Enum code, string message) : base(message) { Code = code; }

        public ActivityException(Enum code, string format, params object[] args) : this(code, string.Format(format, args)) { }

        public Enum Code { get; }
    }

    public class MissingRequiredParameterException : BelveNexException
    {
        public MissingRequiredParameterException(string paramName) : base("Missing required parameter: " + paramName) { }
    }

    public class ParameterOutOfRangeException : BelveNexException
    {
        public ParameterOutOfRangeException(string paramName) : base("Parameter out of range: " + paramName) { }
    }

    /// <summary>Reads a resource string through a resource class, as the host does for the metadata attributes.</summary>
    public static class ResourceText
    {
        public static string Get(Type resourceClass, string name)
        {
            if (resourceClass == null || name == null) return null;
            var manager = (System.Resources.ResourceManager)resourceClass
                .GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .GetValue(null);
            return manager.GetString(name);
        }
    }
}
