/*
 * Extends the loop step for tree controls with an optional result dataset, an optional item level
 * and an optional variable name for the level. Each optional value has a flag that Load sets from
 * what was read and that Save checks before writing, so a value is saved only while its flag is
 * on. RItemLevel converts the level text to a number when read and gives null when no level is
 * set.
 */
namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamLoopTreeBinder : BamLoopControlBinder
    {
        private bool _PopulateDataset;
        public bool PopulateDataset
        {
            get { return _PopulateDataset; }
            set
            {
                _PopulateDataset = value;
                RaisePropertyChanged("PopulateDataset");
            }
        }

        private string _ResultDataset;
        public string ResultDataset
        {
            get { return _ResultDataset; }
            set
            {
                _ResultDataset = value;
                RaisePropertyChanged("ResultDataset");
            }
        }

        private bool _IsItemLevelSet;
        public bool IsItemLevelSet
        {
            get { return _IsItemLevelSet; }
            set 
            {
                _IsItemLevelSet = value;
                RaisePropertyChanged("IsItemLevelSet"); 
            }
        }

        private string _ItemLevel;
        public string ItemLevel
        {
            get { return _ItemLevel; }
            set 
            {
                _ItemLevel = value;
                RaisePropertyChanged("ItemLevel"); 
            }
        }

        private bool _IsItemLevelVariableSet;
        public bool IsItemLevelVariableSet
        {
            get { return _IsItemLevelVariableSet; }
            set
            {
                _IsItemLevelVariableSet = value;
                RaisePropertyChanged("IsItemLevelVariableSet"); 
            }
        }

        private string _ItemLevelVariable;
        public string ItemLevelVariable
        {
            get { return _ItemLevelVariable; }
            set
            {
                _ItemLevelVariable = value;
                RaisePropertyChanged("ItemLevelVariable"); 
            }
        }

        public int? RItemLevel
        {
            get 
            { 
                // With IsItemLevelSet off, the text is ignored and null is returned. With it on,
                // "2" gives 2 through the inherited GetInt, which is given the ITEMLEVEL name.
                return IsItemLevelSet ? GetInt(PItemLevel, ItemLevel) : (int?)null;
            }
        }

        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
       
            ItemLevel = p.GetString(PItemLevel);
            // The level and the level variable use IsNullOrEmpty, so an empty entry counts as
            // unset and is not written back. The dataset flag checks only for null, so an empty
            // dataset name survives a load and save.
            IsItemLevelSet = !string.IsNullOrEmpty(ItemLevel);
            ResultDataset = p.GetString(PResultDataset);
            PopulateDataset = ResultDataset != null;
            ItemLevelVariable = p.GetString(PItemLevelVar);
            IsItemLevelVariableSet = !string.IsNullOrEmpty(ItemLevelVariable);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            // The three optional entries are independent: turning one flag off drops only that
            // entry.
            if (IsItemLevelSet)
                p.Set(PItemLevel, ItemLevel);
            if(PopulateDataset)
                p.Set(PResultDataset, ResultDataset);
            if(IsItemLevelVariableSet)
                p.Set(PItemLevelVar, ItemLevelVariable);
        }
        #endregion

        private const string PResultDataset = "RESULTDATASET";
        private const string PItemLevelVar = "ITEMLEVELVARIABLE";
        private const string PItemLevel = "ITEMLEVEL";
    }
}
