using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using BelneLia.ATUDataManager;
using BelneLia.ATUTariffCostControl;

namespace ATUTariffCostControl.Tests
{
	/// <summary>
	/// Points the shared data at a temporary file through the TariffDataFile registry value,
	/// seeded with one row, before any control is made; removes both when the tests end.
	/// </summary>
	public class TariffDataFixture : IDisposable
	{
		// ProductAttributes.sRegistrySettingLocation, where the data layer reads the value.
		private const string SettingLocation = @"Software\Belnelia\Aspen Utilities\";
		public const string SeededCostName = "Standing charge";
		public readonly string DataFile = Path.GetTempFileName();

		public TariffDataFixture()
		{
			TariffData seed = new TariffData();
			seed.tblCostComponent.Rows.Add(null, SeededCostName, "Per day", 0.5);
			seed.WriteXml(DataFile);
			RegistryHelper.WriteRegistry(Registry.CurrentUser, SettingLocation, "TariffDataFile", DataFile);
		}

		public void Dispose()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingLocation, true))
			{
				key.DeleteValue("TariffDataFile", false);
			}
			File.Delete(DataFile);
		}
	}

	[CollectionDefinition("TariffData")]
	public class TariffDataCollection : ICollectionFixture<TariffDataFixture>
	{
	}

	/// <summary>
	/// The control in a form, as the example host joins it; pending changes are discarded after each test.
	/// </summary>
	public abstract class HostedControlTest : IDisposable
	{
		protected readonly Form form = new Form();
		protected readonly KeyedCostComponent control = new KeyedCostComponent();
		protected readonly TariffData.tblCostComponentDataTable table = DataManager.GetDataManager().Tariff_Data.tblCostComponent;
		protected bool sinkTold = false;

		protected HostedControlTest()
		{
			form.Controls.Add(control);
			control.AddEventSink(delegate { sinkTold = true; });
			control.PopulateGrid();
		}

		protected T Private<T>(string name)
		{
			return (T)typeof(ATUTariffCostComponent).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
		}

		public void Dispose()
		{
			table.RejectChanges();
			form.Dispose();
		}
	}

	public class KeyedCostComponent : ATUTariffCostComponent
	{
		public bool PressKey(Keys keyData)
		{
			Message msg = new Message();
			return ProcessCmdKey(ref msg, keyData);
		}
	}
}
