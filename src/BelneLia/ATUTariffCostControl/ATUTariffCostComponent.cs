/*
 * A Windows Forms user control that shows the cost component table from the data manager's dataset
 * in a grid and lets the user edit, delete, save or discard its rows. PopulateGrid binds the grid
 * and hooks table events that enable OK after a change. ProcessCmdKey turns Delete into a row
 * removal, with an optional prompt. OK saves through the data manager, and Cancel rejects pending
 * changes after asking; either one, on success, fires a parameterless event to sinks added through
 * AddEventSink. Static COM registration functions add and remove the registry keys an ActiveX
 * container looks for, and a helper reads and writes registry values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.Globalization;
using Microsoft.Win32;
using BelneLia.ATUDataManager;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;

namespace BelneLia.ATUTariffCostControl
{
	/// <summary>
	/// The grid edits the dataset held by the object that DataManager.GetDataManager returns, so
	/// rows and event handlers on that table can outlive this control; a host drives it through
	/// ICostControl.
	/// </summary>
	public class ATUTariffCostComponent : System.Windows.Forms.UserControl, ICostControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGrid costGrid;
        private System.Windows.Forms.DataGridTableStyle costGridTableStyle;
        private System.Windows.Forms.DataGridTextBoxColumn costGridTextBoxColumnName;
        private System.Windows.Forms.DataGridTextBoxColumn costGridTextBoxColumnDescription;
        private System.Windows.Forms.DataGridTextBoxColumn costGridTextBoxColumnValue;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnID;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumnName; 
        /// <summary>
        /// Used as the grid's DataMember; it must match the table style's MappingName
        /// "tblCostComponent" or the styled columns are not applied.
        /// </summary>
        private string m_sTableName = "tblCostComponent";

        // handle component event
        private CostComponentEvent eventSrc;
        private DataManager atudmDataManager;

		/// <summary>
		/// When false, Delete removes the current row at once without a Yes/No prompt.
		/// </summary>
		private bool m_RowDeleteConfirmation = true;
		public bool RowDeleteConfirmation{
			get{
				return m_RowDeleteConfirmation;
			}
			set{
				m_RowDeleteConfirmation = value;
			}
		}
        /// <summary>
        /// Set by every key that reaches ProcessCmdKey and cleared by the next ColumnChanging
        /// event, so the culture conversion there runs at most once per such key.
        /// </summary>
        private bool _isChanged = false;

		public ATUTariffCostComponent()
		{
            // Fetched before InitializeComponent because LoadData and Dispose both reach the table
            // through it.
            this.atudmDataManager = DataManager.GetDataManager();
            eventSrc = new CostComponentEvent();
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
        }
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if(components != null)
				{
					components.Dispose();
				}
                // Detaches this control's handlers from the shared table so it no longer calls
                // back into a disposed control.
                RemoveTableHandlers();
			}											
			base.Dispose(disposing);
        }
		#region Populate the Grid
		//method to populate the grid
		private void Initialize_Control()
		{
			// OK starts disabled; only a row change, a new row or a Delete enables it again.
			btnOK.Enabled = false;
		}

		/// <summary>
		/// Errors are shown in a message box instead of being passed to the caller, and OK is then
		/// left enabled.
		/// </summary>
		public virtual void PopulateGrid()
		{
			try
			{
				Initialize_Control();
				LoadData();
			}
			catch(Exception excep)
			{
                                btnOK.Enabled = true;				
				MessageBox.Show(excep.Message,"Tariff Cost Component",MessageBoxButtons.OK,MessageBoxIcon.Exclamation ,MessageBoxDefaultButton.Button2);
				
				return;
			
			}
           

		}
		#endregion 
		
		#region Delete the row

        //Process Key Command to catch delete command
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Arms the one-shot number conversion in tblCostComponent_ColumnChanging; this runs
            // for every command key, not only Delete.
            _isChanged = true;
            DialogResult retDel = DialogResult.Yes;
            try
            {
				 // Rows marked Deleted still count in Rows.Count, so they are subtracted to get
				 // the live rows: with 5 rows and 2 deleted, 3 remain and Delete is handled here.
				 DataRow[] deletedRow = atudmDataManager.Tariff_Data.tblCostComponent.Select(null, null, DataViewRowState.Deleted);
				 // With no live rows left, or while a cell's text box is shown with the focus, Delete
				 // falls through to the base handling instead of prompting.
				 bool editingCell = false;
				 foreach (Control cellEditor in this.costGrid.Controls)
					 editingCell |= cellEditor.Visible && cellEditor.Focused;
				 if (Keys.Delete == keyData && !editingCell && (atudmDataManager.Tariff_Data.tblCostComponent.Rows.Count - deletedRow.Length)  > 0  )
				 {
					 // The CurrencyManager for the same DataSource and DataMember as the grid
					 // tracks its current row, so Current is the row under the grid cursor.
					 CurrencyManager cm = this.costGrid.BindingContext[ this.costGrid.DataSource, costGrid.DataMember] as CurrencyManager; 
					 DataRowView drv = cm.Current as DataRowView;					 
					 String delMsg = "Are you sure you want to delete cost " +  drv["CostName"].ToString() + " ?";

					 if(m_RowDeleteConfirmation){
                        retDel = MessageBox.Show(delMsg, "Delete cost component?",
												 MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
					 }

					 if(retDel == DialogResult.Yes)
					 {
						 // The deletion stays pending in the table until OK saves it; Cancel's
						 // RejectChanges brings the row back.
						 drv.Row.Delete();
						 this.btnOK.Enabled = true;
                         this.costGrid.Focus();
					 }
					 // Returning true consumes the key even when the user answers No, so the grid
					 // never also handles this Delete.
					 return true;
				 }
				 else
				 {
					 return base.ProcessCmdKey (ref msg, keyData) ;
				 }


            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried into the new one.
                throw new Exception(ex.Message);
            }

        }

		#endregion 
		
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.costGrid = new System.Windows.Forms.DataGrid();
            this.costGridTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumnID = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumnName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.costGridTextBoxColumnDescription = new System.Windows.Forms.DataGridTextBoxColumn();
            this.costGridTextBoxColumnValue = new System.Windows.Forms.DataGridTextBoxColumn();
            this.costGridTextBoxColumnName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.costGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // costGrid
            // 
            this.costGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.costGrid.CaptionVisible = false;
            this.costGrid.DataMember = "";
            this.costGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.costGrid.Location = new System.Drawing.Point(0, 0);
            this.costGrid.Name = "costGrid";
            this.costGrid.PreferredColumnWidth = 100;
            this.costGrid.Size = new System.Drawing.Size(448, 288);
            this.costGrid.TabIndex = 0;
            this.costGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.costGridTableStyle});
            // 
            // costGridTableStyle
            // 
            this.costGridTableStyle.DataGrid = this.costGrid;
            this.costGridTableStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumnName,
            this.costGridTextBoxColumnDescription,
            this.costGridTextBoxColumnValue,
            this.dataGridTextBoxColumnID});
            this.costGridTableStyle.GridLineColor = System.Drawing.Color.Black;
            this.costGridTableStyle.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.costGridTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.costGridTableStyle.MappingName = "tblCostComponent";
            // 
            // dataGridTextBoxColumnID
            // 
            this.dataGridTextBoxColumnID.Format = "";
            this.dataGridTextBoxColumnID.FormatInfo = null;
            this.dataGridTextBoxColumnID.MappingName = "CostID";
            this.dataGridTextBoxColumnID.Width = 0;
            // 
            // dataGridTextBoxColumnName
            // 
            this.dataGridTextBoxColumnName.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumnName.Format = "";
            this.dataGridTextBoxColumnName.FormatInfo = null;
            this.dataGridTextBoxColumnName.HeaderText = "Name";
            this.dataGridTextBoxColumnName.MappingName = "CostName";
            this.dataGridTextBoxColumnName.Width = 125;
            // 
            // costGridTextBoxColumnDescription
            // 
            this.costGridTextBoxColumnDescription.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.costGridTextBoxColumnDescription.Format = "";
            this.costGridTextBoxColumnDescription.FormatInfo = null;
            this.costGridTextBoxColumnDescription.HeaderText = "Description";
            this.costGridTextBoxColumnDescription.MappingName = "CostDescription";
            this.costGridTextBoxColumnDescription.Width = 200;
            // 
            // costGridTextBoxColumnValue
            // 
            this.costGridTextBoxColumnValue.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.costGridTextBoxColumnValue.Format = "#.00";
            this.costGridTextBoxColumnValue.FormatInfo = null;
            this.costGridTextBoxColumnValue.HeaderText = "Value";
            this.costGridTextBoxColumnValue.MappingName = "CostValue";
            this.costGridTextBoxColumnValue.Width = 75;
            // 
            // costGridTextBoxColumnName
            // 
            this.costGridTextBoxColumnName.Format = "";
            this.costGridTextBoxColumnName.FormatInfo = null;
            this.costGridTextBoxColumnName.Width = -1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(282, 296);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.OnClickButton);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(373, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnClickButton);
            // 
            // ATUTariffCostComponent
            // 
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.costGrid);
            this.Name = "ATUTariffCostComponent";
            this.Size = new System.Drawing.Size(448, 320);
            this.Load += new System.EventHandler(this.UserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.costGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Code for Save/Load of a table
        /// <summary>
        /// Disables OK again when the control loads, since binding the data may already have raised
        /// change events.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
        }
   
        /// <summary>
        /// Saves nothing itself: after an optional Yes/No prompt, a Yes only disables OK.
        /// </summary>
        private void UpdateData(bool ShowMessage)
        {
            string ErrMsg;
            DialogResult ret = DialogResult.Yes;
            try
            {               
                String msg = "Are you sure you want to save the changes?";
                if(ShowMessage) ret =
						MessageBox.Show(msg,"Save Cost Components",MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    this.btnOK.Enabled = false;
                }
            }
            catch (System.Data.DBConcurrencyException exceptionObj)
            {
                ErrMsg = exceptionObj.Message + " Saving failed due to the following exception:";
                // Appends the first column of the row that caused the concurrency error.
                ErrMsg += Convert.ToString(exceptionObj.Row[0]);
                MessageBox.Show(ErrMsg);
            }
        }


        private void LoadData()
        {

			try
			{
                // With this binding the table style supplies four columns: Name, Description,
                // Value shown with format "#.00", and CostID at width 0.
                this.costGrid.SetDataBinding(this.atudmDataManager.Tariff_Data, m_sTableName);

				// The shared table outlives this control: handlers of an earlier load are removed
				// first, and all of them again when the control is disposed.
				RemoveTableHandlers();
				this.atudmDataManager.Tariff_Data.tblCostComponent.RowChanged += new System.Data.DataRowChangeEventHandler(this.OnEditData);
                this.atudmDataManager.Tariff_Data.tblCostComponent.TableNewRow += new DataTableNewRowEventHandler(tblCostComponent_TableNewRow);

                // ColumnChanging fires before a value is stored, so the handler can still replace
                // e.ProposedValue.
                atudmDataManager.Tariff_Data.tblCostComponent.ColumnChanging += new DataColumnChangeEventHandler(tblCostComponent_ColumnChanging);
			}
			catch(CostComponentException ex)
			{
				                MessageBox.Show(
                    ex.Message,
                    "Load Tariff Cost Components",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
			}
			catch(Exception e)
			{
				            MessageBox.Show(
                        e.Message,
                        "Load Tariff Cost Components",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
			}
        }

        /// <summary>
        /// Delegates compare by target and method, so a new delegate removes the one added earlier;
        /// removing one that was never added does nothing, so this may run before the first load or
        /// twice.
        /// </summary>
        private void RemoveTableHandlers()
        {
            this.atudmDataManager.Tariff_Data.tblCostComponent.RowChanged -= new System.Data.DataRowChangeEventHandler(this.OnEditData);
            this.atudmDataManager.Tariff_Data.tblCostComponent.TableNewRow -= new DataTableNewRowEventHandler(tblCostComponent_TableNewRow);
            atudmDataManager.Tariff_Data.tblCostComponent.ColumnChanging -= new DataColumnChangeEventHandler(tblCostComponent_ColumnChanging);
        }

        /// <summary>
        /// Acts only when the thread culture and the keyboard input language differ and the column
        /// is CostValue. It reparses the text with the keyboard culture and stores the number
        /// formatted in the thread culture. With an en-US thread culture and a de-DE keyboard,
        /// "12,5" becomes 12.5; NumberStyles.Number also allows group separators, so "1.250"
        /// becomes 1250. Text that does not parse is left unchanged.
        /// </summary>
        void tblCostComponent_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (!_isChanged)
                return;
            // Cleared before the column is checked, so a change to any other column also uses up
            // the pending key.
            _isChanged = false;
            CultureInfo currentCulture = CultureInfo.CurrentCulture;
            CultureInfo keyboardCulture = System.Windows.Forms.InputLanguage.CurrentInputLanguage.Culture;
            if (!currentCulture.Name.Equals(keyboardCulture.Name))
            {
                if (e.Column.ColumnName.Equals("CostValue"))
                {
                    Double costValue;
                    if (Double.TryParse(e.ProposedValue.ToString(), NumberStyles.Number, keyboardCulture, out costValue))
                        e.ProposedValue = costValue.ToString();
                }
            } 
            
        }

        /// <summary>
        /// A row started in the grid enables OK before any value is committed.
        /// </summary>
        void tblCostComponent_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            this.btnOK.Enabled = true;
        }
        //DataSetChange event Handler
        private void OnEditData(object source, DataRowChangeEventArgs args)
        {
                //save button should be enabled after edit.
                this.btnOK.Enabled = true;
        } 
		#endregion
        #region Events for Button Clicks
        #region ICostControl Members
        /// <summary>
        /// Each call adds one more sink, so a sink added twice is called twice per click.
        /// </summary>
        public virtual void AddEventSink(ButtonClick eventSink)
        {
            eventSrc.OnClickButton += eventSink;
        }
        #endregion
        #region Button Click Event

        /// <summary>
        /// Both buttons share this handler, and the sender tells them apart.
        /// </summary>
        public void OnClickButton(object sender, EventArgs e)
        {
            Boolean success = false;
            try
            {

                // Any sender other than btnCancel takes the save path.
                if (sender.Equals(this.btnCancel))
                {
                    success = true;
                    // check if there's change to data
                    TariffData.tblCostComponentDataTable elemTable = (TariffData.tblCostComponentDataTable)
                                this.atudmDataManager.Tariff_Data.tblCostComponent.GetChanges();
                    // GetChanges returns null when the table has no added, modified or deleted
                    // rows, so Cancel with nothing pending succeeds without a prompt.
                    if (elemTable != null && elemTable.Rows.Count > 0)
                    {                        

                        DialogResult ret = MessageBox.Show(
                            "You have made changes to this data.  Do you want to discard those changes?",
                            "Lose Tariff Cost Component Changes?",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
                        if (ret == DialogResult.Yes)
                        {
                            // Reject the change 
                            this.atudmDataManager.Tariff_Data.tblCostComponent.RejectChanges();                            
                        }
                        else
                        {
                            // Answering No keeps the edits and skips the event, so the host leaves
                            // the control open.
                            success = false;
                        }
                    }
                }
                else
                {
                    // If the save throws, success stays false and only the error message is shown.
                    this.atudmDataManager.SaveTariffDataCostComponentTable();
                    success = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Tariff Cost Component",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            // The event fires only after a save that did not throw, or after a Cancel that was not
            // declined.
            if (success)
            {
                // fire event
                eventSrc.FireButtonClickEvent();
            }
        }
		#endregion
		#endregion

        #region COM Registration Functions
        /// <summary>
        /// Gets the full key of the class registration; the prefix is removed so the rest can be
        /// opened under Registry.ClassesRoot.
        /// </summary>
        [ComRegisterFunction()]
        public static void RegisterClass(string key)
        {
            // Strip off HKEY_CLASSES_ROOT\ from the passed key as I don't need it
            StringBuilder sb = new StringBuilder(key);
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");

            // Open the CLSID\{guid} key for write access
            RegistryKey k = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
            // And create the 'Control' key - this allows it to show up in
            // the ActiveX control container 
            RegistryKey ctrl = k.CreateSubKey("Control");
            ctrl.Close();
            // Next create the MiscStatus entry and the CodeBase entry - needed if not a GAC'd assembly
            RegistryKey miscStatus = k.CreateSubKey("MiscStatus");
            miscStatus.SetValue("", "131457");
            miscStatus.Close();
            RegistryKey inprocServer32 = k.OpenSubKey("InprocServer32", true);
            // CodeBase records the assembly's location so the class can be loaded from where it
            // was registered.
            inprocServer32.SetValue("CodeBase", Assembly.GetExecutingAssembly().CodeBase);
            inprocServer32.Close();
            // Create the Version key
            RegistryKey ver = k.CreateSubKey("Version");

            System.Version vers = Assembly.GetExecutingAssembly().GetName().Version;
            string sVer = string.Format("{0}.{1}", vers.Major, vers.Minor);
            // When both parts are zero, a fixed string is written instead.
            if (sVer == "0.0")
            {
                sVer = "27.0.0.1";
            }
            ver.SetValue("", sVer);
            ver.Close();
            RegistryKey typeLib = k.CreateSubKey("TypeLib");
            // Points the class at a type library by a fixed GUID string.
            typeLib.SetValue("", "{7D2E89A8-F5AA-4f14-80A3-2B653D0B0FF2}");
            typeLib.Close();
            // Finally close the main key
            k.Close(); 
        }

        /// <summary>
        /// Removes the keys and CodeBase value that RegisterClass added; passing false keeps a
        /// missing key from throwing.
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnregisterClass(string key)
        {
            // Strip off HKEY_CLASSES_ROOT\ from the passed key as I don't need it
            StringBuilder sb = new StringBuilder(key);
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");

            // Open HKCR\CLSID\{guid} for write access
            RegistryKey k = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);
            // Delete the 'Control' key, but don't throw an exception if it does not exist
            k.DeleteSubKey("Control", false);
            k.DeleteSubKey("MiscStatus", false);

            // Next open up InprocServer32 and delete the CodeBase value, not throwing if missing
            RegistryKey inprocServer32 = k.OpenSubKey("InprocServer32", true);
            // InprocServer32 may be gone already, so it is checked for null before the CodeBase
            // value is removed.
            if (inprocServer32 != null)
            {
                inprocServer32.DeleteValue("CodeBase", false);
                inprocServer32.Close();
            }
            k.DeleteSubKey("TypeLib", false);
            k.DeleteSubKey("Version", false);
            // Finally close the main key
            k.Close(); 
        }


		#endregion
   }

    #region CostComponent Events
    /// <summary>
    /// Not exposed to COM; COM clients receive the event through ICostComponentEvent.
    /// </summary>
    [ComVisible(false)]
    public delegate void ButtonClick();
    /// <summary>
    /// Dispatch source interface for CostComponentEvent: a COM sink's OnClickButton is called when
    /// the .NET event of the same name fires.
    /// </summary>
    [Guid("8DEF011F-F41E-4FFE-9AE6-5B4D8A9744BC")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICostComponentEvent
    {
        void OnClickButton();
    }

    [Guid("F20A0354-80E1-42E4-ADA9-9A1BE42C4818")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICostComponentEventExecuter
    {
        void FireButtonClickEvent();
    }

    /// <summary>
    /// ClassInterfaceType.None exposes only ICostComponentEventExecuter to COM, and
    /// ComSourceInterfaces maps the OnClickButton event onto ICostComponentEvent by name.
    /// </summary>
    [ProgId("ATUTariffCostControl.CostComponentEvent")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICostComponentEvent))]
    [GuidAttribute("CD2171C6-9CEE-4F7A-AB83-9642D6B31D3A")]
    public class CostComponentEvent : ICostComponentEventExecuter
    {
        // declare event to serve multiple subscribers
        public virtual void FireButtonClickEvent()
        {
            // With no subscribers the event field is null and firing does nothing.
            if (OnClickButton != null)
                OnClickButton();
        }
        public event ButtonClick OnClickButton;
    }
    #endregion

    #region Exception Class

	/// <summary>
	/// LoadData catches this type apart from other exceptions but shows the same message box for
	/// both.
	/// </summary>
	public class CostComponentException : System.ApplicationException
	{
        public CostComponentException(string msg)
            : base(msg) { }

        public CostComponentException(string msg, Exception e)
            : base(msg, e) { }
	}
    #endregion

    #region ICostControl Interface

    /// <summary>
    /// Members a COM host calls on the control: PopulateGrid to bind and show the data, then
    /// AddEventSink to learn when OK or Cancel succeeds.
    /// </summary>
    [Guid("0F035D19-7379-47C1-A375-131D871B0AF1")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICostControl
    {
        void PopulateGrid();
        void AddEventSink(ButtonClick eventSink);

    }
    #endregion

    #region Helper Class to read/write to registry
    [ProgId("EquationEditor.RegistryHelper")]
    [ClassInterface(ClassInterfaceType.None)]
    [GuidAttribute("892E125B-7825-4850-9D1E-6838363CDBD4")]
    [ComVisible(false)]
    public class RegistryHelper
    {
        public RegistryHelper()
        {
        }

        /// <summary>
        /// Opens the subkey writable and creates it if missing; any error goes to a message box
        /// instead of the caller.
        /// </summary>
        public static void WriteRegistry(RegistryKey parentKey, string subKey, string valueName, object value)
        {
            try
            {
                RegistryKey regkey = parentKey.OpenSubKey(subKey, true);
                if (regkey == null)
                {
                    regkey = parentKey.CreateSubKey(subKey);
                }

                regkey.SetValue(valueName, value);
                regkey.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error occurs in WriteRegistry");
            }
        }

        /// <summary>
        /// Sets value to null and returns false when the subkey or the value is missing; true means
        /// a value was read.
        /// </summary>
        public static bool ReadRegistry(RegistryKey parentKey, string subKey, string valueName, ref object value)
        {
            using (RegistryKey regkey = parentKey.OpenSubKey(subKey, false))
            {
                value = regkey != null ? regkey.GetValue(valueName) : null;
                if (value != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
    #endregion
}
