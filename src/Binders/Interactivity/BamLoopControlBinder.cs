/*
 * Serves as the abstract base for loop steps over a control's items. On top of object property
 * matching, it holds include and exclude wildcard filters, a sort order and a result variable
 * name. Each filter text has a separate "set" flag, which Load takes from whether the parameter
 * was present, and Save writes a filter only while its flag is on. RIncludePattern and
 * RExcludePattern turn the wildcard text into an anchored, case-insensitive regular expression
 * when read, or return null when there is no text.
 */
using System.Text.RegularExpressions;

namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public abstract class BamLoopControlBinder : BamInteractivityBinder
    {
        private bool _IsIncludeItemsSet;
        public bool IsIncludeItemsSet
        {
            get { return _IsIncludeItemsSet; }
            set
            {
                _IsIncludeItemsSet = value;
                RaisePropertyChanged("IsIncludeItemsSet"); 
            }
        }

        private bool _IsExcludeItemsSet;
        public bool IsExcludeItemsSet
        {
            get { return _IsExcludeItemsSet; }
            set
            {
                _IsExcludeItemsSet = value;
                RaisePropertyChanged("IsExcludeItemsSet");
            }
        }

        private string _IncludeItems;

        public string IncludeItems
        {
            get { return _IncludeItems; }
            set 
            {
                _IncludeItems = value;
                RaisePropertyChanged("IncludeItems"); 
            }
        }

        private string _ExcludeItems;

        public string ExcludeItems
        {
            get { return _ExcludeItems; }
            set 
            {
                _ExcludeItems = value;
                RaisePropertyChanged("ExcludeItems"); 
            }
        }

        private LoopSort _Sorting;
        public LoopSort Sorting
        {
            get { return _Sorting; }
            set 
            {
                _Sorting = value;
                RaisePropertyChanged("Sorting"); 
            }
        }

        private string _ResultVariable;
        public string ResultVariable
        {
            get 
            { 
                return _ResultVariable; 
            }
            set 
            {
                _ResultVariable = value;
                RaisePropertyChanged("ResultVariable");
            }
        }

        public Regex RIncludePattern
        {
            get
            {
                string itemTest = IncludeItems;
                // Null or empty text gives no pattern at all, rather than a pattern that matches
                // only the empty string.
                if (string.IsNullOrEmpty(itemTest))
                    return null;
                // Escaping first makes every character literal, then the escaped * and ? are
                // turned back into .* and a single dot. So "Item*.txt" becomes "^Item.*\.txt$",
                // which matches "ITEM01.txt" but not "Item01.txt.bak".
                string inc = Regex.Escape(itemTest);
                inc = inc.Replace("\\*", ".*").Replace("\\?", ".");
                return new Regex("^" + inc + "$", RegexOptions.IgnoreCase);
            }
        }

        public Regex RExcludePattern
        {
            get
            {
                string itemTest = ExcludeItems;
                if (string.IsNullOrEmpty(itemTest))
                    return null;
                string exc = Regex.Escape(itemTest);
                exc = exc.Replace("\\*", ".*").Replace("\\?", ".");
                return new Regex("^" + exc + "$", RegexOptions.IgnoreCase);
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            IncludeItems = p.GetString(PInclude);
            ExcludeItems = p.GetString(PExclude);
            // Presence, not content, sets the flags: INCLUDE="" marks the filter as set and is
            // written back on Save, while its pattern is still null.
            IsIncludeItemsSet = IncludeItems != null;
            IsExcludeItemsSet = ExcludeItems != null;

            Sorting = p.GetEnum<LoopSort>(PSort, false);

            ResultVariable = p.GetString(PResultVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            if (IsIncludeItemsSet)
                p.Set(PInclude, IncludeItems, false);
            if (IsExcludeItemsSet)
                p.Set(PExclude, ExcludeItems, false);

            // Sort order and result variable are written on every save, unlike the filters.
            p.Set(PSort, Sorting, false);
            p.Set(PResultVariable, ResultVariable);
        }
        #endregion

        private const string PInclude = "INCLUDE";
        private const string PExclude = "EXCLUDE";
        private const string PSort = "SORT";
        private const string PResultVariable = "RESULTVARIABLE";
    }
}
