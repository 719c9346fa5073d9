/*
 * Checks that OK writes pending rows to the fixture's temporary data file and calls the sink.
 */
using System;
using System.Windows.Forms;
using Xunit;
using BelneLia.ATUDataManager;

namespace ATUTariffCostControl.Tests
{
	[Collection("TariffData")]
	public class SaveTests : HostedControlTest
	{
		private readonly TariffDataFixture fixture;

		public SaveTests(TariffDataFixture fixture)
		{
			this.fixture = fixture;
		}

		[Fact]
		public void OkSavesAddedRowsToTheDataFileAndTellsTheSink()
		{
			table.Rows.Add(null, "Energy", "Peak rate", 12.5);

			control.OnClickButton(Private<Button>("btnOK"), EventArgs.Empty);

			Assert.True(sinkTold);
			// A fresh data set reads the file back.
			TariffData saved = new TariffData();
			saved.ReadXml(fixture.DataFile);
			Assert.Equal(12.5, saved.tblCostComponent.Select("CostName = 'Energy'")[0]["CostValue"]);
		}
	}
}
