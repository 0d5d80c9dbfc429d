/*
 * Adds a result dataset name, stored under RESULTDATASET, to element location. Load reads it with
 * a null default, and Save writes it back every time alongside the session name.
 */
using System;
using System.Text;

using BelveNex.Plugins.Dissection.Shelob;

namespace BelveNex.Plugins.Dissection.Binders.BrowserSelenium
{
	public class ExtractTableBinder : BrowserBinder
	{
		private const string PDataset = "RESULTDATASET";
		private string _DatasetName;

		public string DatasetName
		{
			get { return this._DatasetName; }
			set
			{
				this._DatasetName = value;
				this.RaisePropertyChanged("DatasetName");
			}
		}

		/// <summary>
		/// A null or empty dataset name throws MissingRequiredParameterException naming the
		/// RESULTDATASET key. Otherwise the name is returned.
		/// </summary>
		public string RDatasetName
		{
			get
			{
				if (string.IsNullOrEmpty(DatasetName)) throw new MissingRequiredParameterException(PDataset);
				return DatasetName;
			}
		}

		public override void Load(AmlParam p, IContext context)
		{
			base.Load(p, context);
			SessionName = context.Info.Action.GetSessionName(p);
			this.DatasetName = p.GetString(PDataset, null);
		}

		public override void Save(AmlParam p, IContext context)
		{
			base.Save(p, context);
			context.Info.Action.SetSessionName(p, SessionName);
			p.Set(PDataset, this.DatasetName);
		}
	}
}
