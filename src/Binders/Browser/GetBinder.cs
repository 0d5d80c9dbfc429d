/*
 * Binds the settings of an action that reads a value from located HTML elements, adding a
 * destination and a choice of what to copy to the BrowserBinder criteria. The destination is
 * either a single variable or a dataset, chosen by whether RESULTDATASET is present. What to copy
 * is encoded in one ATTRIBUTE string: the reserved values :html, :tag and :text select inner HTML,
 * the tag or the text, and any other value names a specific attribute. Load decodes that string
 * into AttributeType and SpecificAttribute, and Save encodes it back.
 */
using System;
using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.Browser {
    public class GetBinder : BrowserBinder {
        private const string PResultVariable = "RESULTVARIABLE";
        private const string PResultDataset = "RESULTDATASET";
        private const string PAttribute = "ATTRIBUTE";
        private const string CopyTag = ":tag";
        private const string CopyText = ":text";
        private const string CopyHtml = ":html";

        private bool _SingleMatch;
        private string _ResultVariable;
        private string _ResultDataset;
        private HtmlAttributeType _AttributeType;
        private string _SpecificAttribute;

        public bool SingleMatch {
            get { return _SingleMatch; }
            set {
                // Returns early when the value is unchanged, so assigning the same value raises no
                // change notification.
                if (_SingleMatch == value)
                    return;
                _SingleMatch = value;
                RaisePropertyChanged("SingleMatch");
            }
        }

        public string ResultVariable {
            get { return _ResultVariable; }
            set {
                _ResultVariable = value;
                RaisePropertyChanged("ResultVariable");
            }
        }

        public string ResultDataset {
            get { return _ResultDataset; }
            set {
                _ResultDataset = value;
                RaisePropertyChanged("ResultDataset");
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

        public string RResultVariable {
            get {
                if (string.IsNullOrEmpty(ResultVariable))
                    throw new MissingRequiredParameterException(PResultVariable);
                return ResultVariable;
            }
        }

        public string RResultDataset {
            get {
                if (string.IsNullOrEmpty(ResultDataset))
                    throw new MissingRequiredParameterException(PResultDataset);
                return ResultDataset;
            }
        }

        public override void Load(AmlParam p, IContext context) {
            base.Load(p, context);
            SessionName = context.Info.Action.GetSessionName(p);

            // The assignment inside the condition both sets SingleMatch and branches on it. With
            // no RESULTDATASET key the binder targets a variable, otherwise a dataset, and only
            // the chosen field is refreshed.
            if (SingleMatch = !p.Has(PResultDataset))
                ResultVariable = p.GetString(PResultVariable);
            else ResultDataset = p.GetString(PResultDataset);

            string attribute = p.GetString(PAttribute, true);
            // Matching ignores case, so :HTML and :Html also select inner HTML. An absent or empty
            // ATTRIBUTE falls through to Text, which makes text the default copy mode. For
            // example, ATTRIBUTE = href gives Specific, with SpecificAttribute set to href.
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

            if (SingleMatch) p.Set(PResultVariable, ResultVariable);
            else p.Set(PResultDataset, ResultDataset);

            // Mirrors the decoding in Load. A Specific type writes the attribute name itself, so
            // an attribute literally named :text would read back as Text.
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
