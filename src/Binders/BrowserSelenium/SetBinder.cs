/*
 * Holds the settings of a browser step that writes a value into matched page elements: the value,
 * whether to set every match, whether the value is stored encrypted, and which element attribute
 * to set. Load decrypts a stored value that the context recognises as encrypted and records that
 * in DisguiseValue. Save encrypts it again, so the binder holds plain text in between. The
 * attribute parameter uses colon-prefixed markers for tag, text and inner HTML, and any other
 * value is taken as an attribute name.
 */
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Utilities.UI;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
    public class SetBinder : BrowserBinder
    {
        private const string PValue = "VALUE";
        private const string PAttribute = "ATTRIBUTE";
        private const string PMultiple = "MULTIPLE";

        /// <summary>
        /// Colon-prefixed markers select the tag, text or inner-HTML kinds. Any other non-empty
        /// stored value is an attribute name.
        /// </summary>
        private const string CopyTag = ":tag";
        private const string CopyText = ":text";
        private const string CopyHtml = ":html";

        private bool _SetAllMatches;
        public bool SetAllMatches
        {
            get { return _SetAllMatches; }
            set { _SetAllMatches = value; RaisePropertyChanged("SetAllMatches"); }
        }

        private bool _DisguiseValue;
        public bool DisguiseValue
        {
            get { return _DisguiseValue; }
            set { _DisguiseValue = value; RaisePropertyChanged("DisguiseValue"); }
        }

        private string _NewValue;
        public string NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; RaisePropertyChanged("NewValue"); }
        }

        private HtmlAttributeType _AttributeType;
        public HtmlAttributeType AttributeType
        {
            get { return _AttributeType; }
            set { _AttributeType = value; RaisePropertyChanged("AttributeType"); }
        }

        private string _SpecificAttribute;
        public string SpecificAttribute
        {
            get { return _SpecificAttribute; }
            set { _SpecificAttribute = value; RaisePropertyChanged("SpecificAttribute"); }
        }

        /// <summary>
        /// Execution-time accessor that throws a missing-parameter error naming VALUE when the
        /// value is null or empty.
        /// </summary>
        public string RNewValue
        {
            get
            {
                if (string.IsNullOrEmpty(NewValue))
                    throw new MissingRequiredParameterException(PValue);

                return NewValue;
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            // This should be first so other parameters can be made session specific by default in Set.
            base.Load(p, context);

            SessionName = context.Info.Action.GetSessionName(p);

            // MULTIPLE becomes SetAllMatches, and Save always writes it back.
            SetAllMatches = p.GetBoolean(PMultiple);

            // A missing value loads as an empty string, not null.
            string newValue = p.GetString(PValue, string.Empty);
            // Encryption is detected from the stored text itself. An encrypted value therefore
            // loads as plain text with DisguiseValue on, and Save encrypts it again.
            DisguiseValue = context.IsEncrypted(newValue);
            if (DisguiseValue)
            {
                newValue = context.Decrypt(newValue);
            }
            
            NewValue = newValue;

            // Mapping matches the get step: case-insensitive markers, and a missing or empty value
            // means text.
            string storedAttribute = p.GetString(PAttribute, true);
            if (string.Equals(CopyHtml, storedAttribute, System.StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.InnerHtml;
            else if (string.Equals(CopyTag, storedAttribute, System.StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.Tag;
            else if (string.IsNullOrEmpty(storedAttribute) || string.Equals(CopyText, storedAttribute, System.StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.Text;
            else
            {
                AttributeType = HtmlAttributeType.Specific;
                SpecificAttribute = storedAttribute;
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // Session Name must come first
            context.Info.Action.SetSessionName(p, SessionName);
            p.Set(PMultiple, SetAllMatches);
            // An empty value is not written at all, so nothing is encrypted or stored for it.
            if (!string.IsNullOrEmpty(NewValue))
            {
                if (DisguiseValue)
                    p.Set(PValue, context.Encrypt(NewValue));
                else
                    p.Set(PValue, NewValue);
            }

            // Each kind is written as the marker Load recognises. Specific writes
            // SpecificAttribute exactly as held.
            switch (AttributeType)
            {
                case HtmlAttributeType.InnerHtml:
                    p.Set(PAttribute, CopyHtml, false);
                    break;

                case HtmlAttributeType.Tag:
                    p.Set(PAttribute, CopyTag, false);
                    break;

                case HtmlAttributeType.Text:
                    p.Set(PAttribute, CopyText, false);
                    break;

                case HtmlAttributeType.Specific:
                    p.Set(PAttribute, SpecificAttribute, false);
                    break;
            }
        }
    }
}
