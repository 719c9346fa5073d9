/*
 * Tests that host the cost control in a form against the shared, seeded tariff table. They read
 * the private grid and buttons by reflection and feed keys through ProcessCmdKey. They check the
 * OK state, row deletion, Cancel's call to the sink and how typed values are parsed under another
 * culture. The table belongs to the process-wide data manager, so the base class rolls back each
 * test's changes, and the collection attribute keeps these tests with the fixture's registry
 * value.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using BelneLia.ATUDataManager;

namespace ATUTariffCostControl.Tests
{
	[Collection("TariffData")]
	public class ControlTests : HostedControlTest
	{
		[Fact]
		public void PopulateGridShowsTheDataFileRowsWithOkDisabled()
		{
			// Row 0 is the file's row; column 0 is Name when the table style applies.
			Assert.Equal(TariffDataFixture.SeededCostName, Private<DataGrid>("costGrid")[0, 0]);
			Assert.False(Private<Button>("btnOK").Enabled);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void AddingOrChangingARowEnablesOk(bool addRow)
		{
			// NewRow leaves the row detached, so nothing is added to the table, yet OK is still
			// expected to turn on.
			if (addRow)
				table.NewRow(); // as the grid does when the user starts its new row
			else
				table.Rows[0]["CostValue"] = 0.75;

			Assert.True(Private<Button>("btnOK").Enabled);
		}

		[Fact]
		public void DeleteRemovesTheCurrentRowWithoutConfirmation()
		{
			control.RowDeleteConfirmation = false;
			DataGrid grid = Private<DataGrid>("costGrid");
			// The grid's currency manager gives the row under its cursor; the test expects the
			// seeded row there.
			DataRow current = ((DataRowView)grid.BindingContext[grid.DataSource, grid.DataMember].Current).Row;

			// True means the control consumed the key, not the grid.
			Assert.True(control.PressKey(Keys.Delete));

			// The seeded row was accepted on load, so Delete only marks it Deleted and Dispose's
			// RejectChanges brings it back.
			Assert.Equal(DataRowState.Deleted, current.RowState);
			Assert.True(Private<Button>("btnOK").Enabled);
		}

		[Fact]
		public void DeleteWhileEditingACellIsLeftToItsTextBox()
		{
			control.RowDeleteConfirmation = false;
			// The form must be shown so the grid has a handle and the cell's text box can take
			// focus once messages are pumped.
			form.Show();
			DataGrid grid = Private<DataGrid>("costGrid");
			grid.Focus();
			grid.CurrentCell = new DataGridCell(0, 1);
			Application.DoEvents();
			Assert.False(grid.Focused); // the cell's text box has the focus

			Assert.False(control.PressKey(Keys.Delete));
			// No pending changes at all means no row was deleted.
			Assert.Null(table.GetChanges());
		}

		[Fact]
		public void DeleteWithNoLiveRowIsLeftToTheBaseHandling()
		{
			control.RowDeleteConfirmation = false;
			// Select() returns only rows that are not deleted, and accepted rows stay in Rows as
			// Deleted, so the count below still includes them.
			foreach (DataRow row in table.Select())
				row.Delete();
			int rowCount = table.Rows.Count;

			Assert.False(control.PressKey(Keys.Delete));
			Assert.Equal(rowCount, table.Rows.Count);
		}

		[Fact]
		public void CancelWithoutChangesTellsTheSink()
		{
			Assert.Null(table.GetChanges());

			control.OnClickButton(Private<Button>("btnCancel"), EventArgs.Empty);

			Assert.True(sinkTold);
		}

		[Fact]
		public void PendingChangesComeBackAsTheTableTypeCancelCasts()
		{
			table.Rows[0]["CostValue"] = 1.25;

			Assert.IsType<TariffData.tblCostComponentDataTable>(table.GetChanges());
		}

		[Fact]
		public void ValueTypedUnderAnotherKeyboardCultureIsParsedWithItOnceArmed()
		{
			// Under Mono the keyboard's culture is the invariant one.
			CultureInfo uiCulture = Thread.CurrentThread.CurrentCulture;
			List<object> proposed = new List<object>();
			// Attached after the row is added, so only the two assignments are recorded, and after
			// the control's own handler, so it sees the value that handler proposes.
			DataColumnChangeEventHandler record = delegate(object sender, DataColumnChangeEventArgs e) { proposed.Add(e.ProposedValue); };
			DataRow row = table.Rows.Add(null, "Energy", "Shoulder rate", 0.0);
			table.ColumnChanging += record;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				control.PressKey(Keys.Tab);
				row["CostValue"] = "1.5";
				row["CostValue"] = "2.5";
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = uiCulture;
				table.ColumnChanging -= record;
			}

			// The first change after Tab is expected in the thread culture's decimal comma and the
			// second unchanged, so arming covers one change only.
			Assert.Equal(new object[] { "1,5", "2.5" }, proposed);
		}
	}
}
