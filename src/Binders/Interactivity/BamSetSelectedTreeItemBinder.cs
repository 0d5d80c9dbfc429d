/*
 * Describes selecting a tree item: a selection mode, the item text as a wildcard pattern, an
 * optional required indent level and an optional variable name for the level. Load sets
 * RequireIndent and SetIndentVariable from whether ITEMLEVEL and ITEMLEVELVARIABLE are present,
 * and reads each value only then. Save writes each value only while its flag is on. RPattern and
 * RIndentLevel turn the text into a regular expression and a number when read.
 */
using System.Text.RegularExpressions;

namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamSetSelectedTreeItemBinder : BamInteractivityBinder
    {
        private TreeItemSelectionMode _SelectionMode;

        public TreeItemSelectionMode SelectionMode
        {
            get { return _SelectionMode; }
            set 
            {
                _SelectionMode = value;
                RaisePropertyChanged("SelectionMode");
            }
        }

        private string _Text;

        public string Text
        {
            get { return _Text; }
            set 
            {
                _Text = value;
                RaisePropertyChanged("Text");
            }
        }

        private bool _RequireIndent;

        public bool RequireIndent
        {
            get { return _RequireIndent; }
            set 
            {
                _RequireIndent = value; 
                RaisePropertyChanged("RequireIndent");
            }
        }

        private string _IndentLevel;

        public string IndentLevel
        {
            get { return _IndentLevel; }
            set
            {
                _IndentLevel = value; 
                RaisePropertyChanged("IndentLevel");
            }
        }

        private bool _SetIndentVariable;

        public bool SetIndentVariable
        {
            get { return _SetIndentVariable; }
            set
            {
                _SetIndentVariable = value;
                RaisePropertyChanged("SetIndentVariable");
            }
        }

        private string _IndentVariable;

        public string IndentVariable
        {
            get { return _IndentVariable; }
            set
            {
                _IndentVariable = value;
                RaisePropertyChanged("IndentVariable");
            }
        }
        public Regex RPattern
        {
            get
            {
                //  build wildcard regexp from the item text; * is the default
                //  when no text is given
                string pattern = Text;
                if (string.IsNullOrEmpty(pattern))
                    pattern = "*";
                // "Folder?" becomes "^Folder.$", which matches "folder1" in any case but not
                // "Folder12". The default "*" becomes "^.*$" and matches any text.
                string inc = Regex.Escape(pattern);
                inc = inc.Replace("\\*", ".*").Replace("\\?", ".");
                return new Regex("^" + inc + "$", RegexOptions.IgnoreCase);
            }
        }

        public int RIndentLevel
        {
            get
            {
                int level = GetInt(PIndentLevel, IndentLevel);

                // The conversion goes through the inherited GetInt. Zero is accepted, and negative
                // values raise ParameterOutOfRangeException naming ITEMLEVEL.
                if (level < 0) 
                    throw new ParameterOutOfRangeException(PIndentLevel);
                return level;
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            SelectionMode = p.GetEnum<TreeItemSelectionMode>(PAction, false);
            Text = p.GetString(PItemText);
            // Presence alone sets the flag, so an empty ITEMLEVEL still counts as required. When
            // the entry is absent, IndentLevel is not assigned and keeps its previous value.
            RequireIndent = p.Has(PIndentLevel);
            if (RequireIndent)
                IndentLevel = p.GetString(PIndentLevel);
            SetIndentVariable = p.Has(PIndentLevelVariable);
            if (SetIndentVariable)
                IndentVariable = p.GetString(PIndentLevelVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Mode and item text are written on every save; only the indent entries depend on
            // their flags.
            p.Set(PAction, SelectionMode);
            p.Set(PItemText, Text);
            if (RequireIndent)
                p.Set(PIndentLevel, IndentLevel, false);
            if (SetIndentVariable)
                p.Set(PIndentLevelVariable, IndentVariable, false);

        }
        #endregion


        private const string PAction = "ACTION";
        private const string PItemText = "ITEMTEXT";
        /// <summary>
        /// These names are the same as the ones BamLoopTreeBinder uses for its item level and level
        /// variable.
        /// </summary>
        private const string PIndentLevel = "ITEMLEVEL";
        private const string PIndentLevelVariable = "ITEMLEVELVARIABLE";
    }
}
