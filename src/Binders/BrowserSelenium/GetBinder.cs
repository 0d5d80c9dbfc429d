/*
 * Holds the settings of a browser step that reads a value from matched page elements, and moves
 * them to and from the step's parameter set. Load chooses between a single result variable and a
 * result dataset by whether the dataset parameter exists, and maps the stored attribute text onto
 * an attribute kind. Save writes the session name, exactly one of the two result parameters while
 * removing the other, and the attribute in the same encoding. The R-prefixed properties return the
 * result targets for execution and throw a missing-parameter error when they are empty.
 */
using BelveNex.Plugins.Dissection.Shelob;
using BelveNex.Utilities.UI;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
    public class GetBinder : BrowserBinder
    {
        private const string PResultVariable = "RESULTVARIABLE";
        private const string PResultDataset = "RESULTDATASET";
        private const string PAttribute = "ATTRIBUTE";

        /// <summary>
        /// Colon-prefixed markers select the tag, text or inner-HTML kinds. Any other stored value
        /// is treated as the name of a specific attribute.
        /// </summary>
        private const string CopyTag = ":tag";
        private const string CopyText = ":text";
        private const string CopyHtml = ":html";

        /// <summary>
        /// Unlike the other properties, this one raises change notification only when the value
        /// actually changes.
        /// </summary>
        private bool _SingleMatch;
        public bool SingleMatch
        {
            get { return _SingleMatch; }
            set
            {
                if (_SingleMatch != value)
                {
                    _SingleMatch = value;
                    RaisePropertyChanged("SingleMatch");
                }
            }
        }

        private string _ResultVariable;
        public string ResultVariable
        {
            get { return _ResultVariable; }
            set { _ResultVariable = value; RaisePropertyChanged("ResultVariable"); }
        }

        private string _ResultDataset;
        public string ResultDataset
        {
            get { return _ResultDataset; }
            set { _ResultDataset = value; RaisePropertyChanged("ResultDataset"); }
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
        /// Execution-time accessor that throws a missing-parameter error naming RESULTVARIABLE when
        /// no variable is set.
        /// </summary>
        public string RResultVariable
        {
            get
            {
                if (string.IsNullOrEmpty(ResultVariable))
                    throw new MissingRequiredParameterException(PResultVariable);

                return ResultVariable;
            }
        }
        
        /// <summary>
        /// Same rule for the dataset: an empty name throws, naming RESULTDATASET.
        /// </summary>
        public string RResultDataset
        {
            get
            {
                if (string.IsNullOrEmpty(ResultDataset))
                    throw new MissingRequiredParameterException(PResultDataset);

                return ResultDataset;
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            // This should be first so other parameters can be made session specific by default in Get.
            base.Load(p, context);

            SessionName = context.Info.Action.GetSessionName(p);

            // The assignment sets SingleMatch and tests it at once. With no dataset parameter,
            // only ResultVariable is read; otherwise only ResultDataset is read, and the other
            // field keeps its earlier value.
            if (SingleMatch = !p.Has(PResultDataset))
                ResultVariable = p.GetString(PResultVariable);
            else
                ResultDataset = p.GetString(PResultDataset);

            string stored = p.GetString(PAttribute, true);
            // Comparisons ignore case, so ":HTML" also selects inner HTML. A missing or empty
            // value falls back to the text kind.
            if (string.Equals(CopyHtml, stored, System.StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.InnerHtml;
            else if (string.Equals(CopyTag, stored, System.StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.Tag;
            else if (string.IsNullOrEmpty(stored) || string.Equals(CopyText, stored, System.StringComparison.InvariantCultureIgnoreCase))
                AttributeType = HtmlAttributeType.Text;
            else
            {
                // For example, a stored "href" becomes the Specific kind with SpecificAttribute
                // set to href.
                AttributeType = HtmlAttributeType.Specific;
                SpecificAttribute = stored;
            }
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            context.Info.Action.SetSessionName(p, SessionName);

            // Unsetting the opposite parameter leaves only one result target in the step, so a
            // later Load picks the same mode again.
            if (SingleMatch)
            {
                p.Set(PResultVariable, ResultVariable);
                p.Unset(PResultDataset);
            }
            else
            {
                p.Set(PResultDataset, ResultDataset);
                p.Unset(PResultVariable);
            }

            // Each kind is written as the marker Load recognises, so a save followed by a load
            // keeps the kind. Specific writes SpecificAttribute exactly as held.
            switch (AttributeType) {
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
