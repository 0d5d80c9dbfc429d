/*
 * Binds the settings of an action that writes a value into located HTML elements. It extends
 * BrowserBinder with the new value, whether to apply it to every match, whether the value is
 * stored encrypted, and which part of the element to set. The target part uses the same ATTRIBUTE
 * encoding as GetBinder: :html, :tag and :text select inner HTML, tag and text, and anything else
 * is a specific attribute name. A value that arrives encrypted is decrypted for editing, and
 * DisguiseValue remembers this so Save can encrypt it again.
 */
using System;
using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public class SetBinder : BrowserBinder {
        private const string PValue = "VALUE";
        private const string PAttribute = "ATTRIBUTE";
        private const string PMultiple = "MULTIPLE";
        private const string CopyTag = ":tag";
        private const string CopyText = ":text";
        private const string CopyHtml = ":html";

        private bool _SetAllMatches;
        private bool _DisguiseValue;
        private string _NewValue;
        private HtmlAttributeType _AttributeType;
        private string _SpecificAttribute;

        public bool SetAllMatches {
            get { return _SetAllMatches; }
            set {
                _SetAllMatches = value;
                RaisePropertyChanged("SetAllMatches");
            }
        }

        public bool DisguiseValue {
            get { return _DisguiseValue; }
            set {
                _DisguiseValue = value;
                RaisePropertyChanged("DisguiseValue");
            }
        }

        public string NewValue {
            get { return _NewValue; }
            set {
                _NewValue = value;
                RaisePropertyChanged("NewValue");
            }
        }

        public HtmlAttributeType AttributeType {
            get { return _AttributeType; }
            set {
                _AttributeType = value;
                RaisePropertyChanged("AttributeType");
            }
        }

        public string SpecificAttribute {
            get { return _SpecificAttribute; }
            set {
                _SpecificAttribute = value;
                RaisePropertyChanged("SpecificAttribute");
            }
        }

        /// <summary>
        /// Throws MissingRequiredParameterException for VALUE when the value is null or empty, so
        /// an empty value is reported instead of being returned.
        /// </summary>
        public string RNewValue {
            get {
                if (string.IsNullOrEmpty(NewValue))
                    throw new MissingRequiredParameterException(PValue);

                return NewValue;
            }
        }
        

        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);

            SetAllMatches = p.GetBoolean(PMultiple);

            // The raw string, read with an empty default, is tested for encryption before any
            // decryption. This way DisguiseValue reflects how VALUE was stored.
            string newValue = p.GetString(PValue, string.Empty);
            DisguiseValue = context.IsEncrypted(newValue);
            // NewValue is replaced only when VALUE exists. With the key missing, it keeps whatever
            // it held before.
            if (p.Has(PValue)) {
                if (context != null && newValue != null) {
                    if (context.IsEncrypted(newValue))
                        newValue = context.Decrypt(newValue);
                }
                NewValue = newValue;
            }

            string attribute = p.GetString(PAttribute, true);
            // Decodes case-insensitively, in the same way as GetBinder. An empty or missing
            // ATTRIBUTE means Text, and any unreserved string becomes a Specific attribute name.
            if (string.Equals(CopyHtml, attribute, StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.InnerHtml;
            else if (string.Equals(CopyTag, attribute, StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.Tag;
            else if (string.IsNullOrEmpty(attribute) || string.Equals(CopyText, attribute, StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.Text;
            else {
                AttributeType = HtmlAttributeType.Specific;
                SpecificAttribute = attribute;
            }
        }

        public override void Save(AmlParam p, IContext context) {
            base.Save(p, context);
            context.Info.Action.SetSessionName(p, SessionName);

            p.Set(PMultiple, SetAllMatches);
            // A null or empty NewValue writes no VALUE key. Otherwise the value is encrypted
            // through the context when DisguiseValue is set, so a value that was loaded encrypted
            // is saved encrypted.
            if (!string.IsNullOrEmpty(NewValue)) {
                if (DisguiseValue) p.Set(PValue, context.Encrypt(NewValue));
                else p.Set(PValue, NewValue);
            }

            if (AttributeType == HtmlAttributeType.InnerHtml)
                p.Set(PAttribute, CopyHtml, false);
            else if (AttributeType == HtmlAttributeType.Tag)
                p.Set(PAttribute, CopyTag, false);
            else if (AttributeType == HtmlAttributeType.Text)
                p.Set(PAttribute, CopyText, false);
            else if (AttributeType == HtmlAttributeType.Specific)
                p.Set(PAttribute, SpecificAttribute, false);
        }
    }
}
