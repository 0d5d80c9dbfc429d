/*
 * Adds an optional result dataset to the list loop step. Load sets the dataset flag from whether
 * RESULTDATASET was present, and Save writes the name only while the flag is on. Clearing the flag
 * therefore drops the parameter even though the name stays in memory.
 */
using System.Text;

namespace BelveNex.Plugins.Dissection.Binders.Interactivity
{
    public class BamLoopListBinder : BamLoopControlBinder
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
        
        #region Aml Binding
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);

            ResultDataset = p.GetString(PResultDataset);
            // An empty RESULTDATASET still counts as present, since only null turns the flag off.
            PopulateDataset = ResultDataset != null;
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);

            if (PopulateDataset)
                p.Set(PResultDataset, ResultDataset);
        }
        #endregion

        private const string PResultDataset = "RESULTDATASET";
    }
}
