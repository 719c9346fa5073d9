using System;
using System.Windows.Forms;
using BelneLia.ATUTariffCostControl;

namespace TariffCostExample
{
	/// <summary>
	/// A short host for the cost control: it does the part a COM/ActiveX container does in production.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "Tariff Cost Components";
			form.ClientSize = new System.Drawing.Size(448, 320);
			ATUTariffCostComponent costControl = new ATUTariffCostComponent();
			costControl.Dock = DockStyle.Fill;
			form.Controls.Add(costControl);
			// OK after a save, or Cancel, closes the window.
			costControl.AddEventSink(new ButtonClick(form.Close));
			costControl.PopulateGrid();
			Application.Run(form);
		}
	}
}
