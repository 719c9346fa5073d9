using System;
using System.IO;
using Microsoft.Win32;
using BelneLia.ATUTariffCostControl;

namespace BelneLia.ATUDataManager
{
	/// <summary>
	/// Keeps the tariff data in an XML file; one instance is shared by every control of the process.
	/// </summary>
	public class DataManager
	{
		private static DataManager m_DataManager = null;
		private TariffData m_TariffData = new TariffData();
		private string m_sDataFile = "TariffData.xml";

		private DataManager()
		{
			// The file's path is the TariffDataFile registry value, or TariffData.xml in the working directory.
			object value = null;
			if (RegistryHelper.ReadRegistry(Registry.CurrentUser, ProductAttributes.sRegistrySettingLocation, "TariffDataFile", ref value))
			{
				m_sDataFile = Convert.ToString(value);
			}
			if (File.Exists(m_sDataFile))
			{
				m_TariffData.ReadXml(m_sDataFile);
				m_TariffData.AcceptChanges();
			}
		}

		public static DataManager GetDataManager()
		{
			if (m_DataManager == null)
			{
				m_DataManager = new DataManager();
			}
			return m_DataManager;
		}

		public TariffData Tariff_Data
		{
			get
			{
				return m_TariffData;
			}
		}

		public void SaveTariffDataCostComponentTable()
		{
			// Changes are accepted only once the file is written, so a failed write leaves them pending.
			m_TariffData.WriteXml(m_sDataFile);
			m_TariffData.tblCostComponent.AcceptChanges();
		}
	}
}
