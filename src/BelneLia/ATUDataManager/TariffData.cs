using System;
using System.Data;

namespace BelneLia.ATUDataManager
{
	/// <summary>
	/// Typed data set of the tariff data; its table tblCostComponent holds the cost components.
	/// </summary>
	public class TariffData : DataSet
	{
		private tblCostComponentDataTable m_tblCostComponent;

		public TariffData()
		{
			this.DataSetName = "TariffData";
			m_tblCostComponent = new tblCostComponentDataTable();
			this.Tables.Add(m_tblCostComponent);
		}

		public tblCostComponentDataTable tblCostComponent
		{
			get
			{
				return m_tblCostComponent;
			}
		}

		public class tblCostComponentDataTable : DataTable
		{
			public tblCostComponentDataTable() : base("tblCostComponent")
			{
				// CostID is the key; the grid hides it.
				DataColumn colCostID = this.Columns.Add("CostID", typeof(int));
				colCostID.AutoIncrement = true;
				colCostID.AutoIncrementSeed = 1;
				this.PrimaryKey = new DataColumn[] { colCostID };
				this.Columns.Add("CostName", typeof(string));
				this.Columns.Add("CostDescription", typeof(string));
				this.Columns.Add("CostValue", typeof(double));
			}

			// GetChanges() copies the table through this, so it gives back a tblCostComponentDataTable.
			protected override DataTable CreateInstance()
			{
				return new tblCostComponentDataTable();
			}
		}
	}
}
