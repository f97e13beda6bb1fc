/*
 * Shows a device's operation entries as a grid of four editable values per row and keeps the cells
 * in step with the device. The constructor builds the columns and subscribes to the device's
 * loading-complete event. On load, one row is made per entry and a parameter load is started; both
 * the load callback and the event redraw every cell from the device's items. Editing collects the
 * items behind the selected cells and hands them to a multi-value dialog, then redraws after OK.
 * Closing the form removes the event subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

using NetworkModule;

namespace AlriNo
{
	public class SubFormOperationData : Form, ISubForm
	{
		private readonly ILog m_UILogger;
		/// <summary>
		/// Shared device whose OperationDataItems list decides both the row count and which item
		/// each cell edits.
		/// </summary>
		private readonly NetworkModule.DeviceSPEED m_TargetDevice;
		
		private const int MAX_ITEM_COUNT = 16;
		/// <summary>
		/// Column order of the grid. The constructor, the refresh and the edit switch all index
		/// cells by these values, and MAX_COL is the column count.
		/// </summary>
		private enum VIEWCOL
		{
			SPEED, TORQUE, ACCEL, DECEL, MAX_COL
		}

		private IContainer components;
		private DataGridView dataGridViewOpData;
		private ContextMenuStrip contextMenuStripOpData;
		private ToolStripMenuItem editToolStripMenuItem;
		private Font m_BoldFont;

		public SubFormOperationData(NetworkModule.DeviceSPEED device)
		{
			InitializeComponent();
			m_UILogger = LogManager.GetLogger("UI");
			
			m_TargetDevice = device;
			// Subscribed here and removed only in CloseView, so every constructed form must be
			// closed for the handler to go away.
			m_TargetDevice.ParameterLoadingComplete += DeviceLoadingComplete;
			
			dataGridViewOpData.AllowUserToAddRows = false;
			dataGridViewOpData.AllowUserToDeleteRows = false;
			dataGridViewOpData.AllowUserToResizeRows = false;

			dataGridViewOpData.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
			dataGridViewOpData.AllowUserToAddRows = false;
			dataGridViewOpData.AllowUserToAddRows = false;
			dataGridViewOpData.RowHeadersWidth = 60;
			
			// Four blank columns are added first so that headers, widths and styles can be set by
			// VIEWCOL index.
			dataGridViewOpData.Columns.Clear();
			for (int i = 0; i < (int)VIEWCOL.MAX_COL; ++i)
			{
				dataGridViewOpData.Columns.Add("", "");
			}
			// Device-supplied names are used only when there are at least four of them, taken in
			// VIEWCOL order. With three names or fewer, all four headers fall back to the built-in
			// resource strings.
			if (m_TargetDevice.JogNames.Count >= 4)
			{
				dataGridViewOpData.Columns[(int)VIEWCOL.SPEED].HeaderText = m_TargetDevice.JogNames[0];
				dataGridViewOpData.Columns[(int)VIEWCOL.TORQUE].HeaderText = m_TargetDevice.JogNames[1];
				dataGridViewOpData.Columns[(int)VIEWCOL.ACCEL].HeaderText = m_TargetDevice.JogNames[2];
				dataGridViewOpData.Columns[(int)VIEWCOL.DECEL].HeaderText = m_TargetDevice.JogNames[3];
			}
			else
			{
				dataGridViewOpData.Columns[(int)VIEWCOL.SPEED].HeaderText = Properties.Resources.String_Keyword_RotationSpeed;
				dataGridViewOpData.Columns[(int)VIEWCOL.TORQUE].HeaderText = Properties.Resources.String_Keyword_TorqueLimit;
				dataGridViewOpData.Columns[(int)VIEWCOL.ACCEL].HeaderText = Properties.Resources.String_Keyword_Acceleration;
				dataGridViewOpData.Columns[(int)VIEWCOL.DECEL].HeaderText = Properties.Resources.String_Keyword_Deceleration;
			}
			
			dataGridViewOpData.Columns[(int)VIEWCOL.SPEED].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.SPEED].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.SPEED].Width = 160;
			dataGridViewOpData.Columns[(int)VIEWCOL.SPEED].SortMode = DataGridViewColumnSortMode.NotSortable;

			dataGridViewOpData.Columns[(int)VIEWCOL.TORQUE].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.TORQUE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.TORQUE].Width = 120;
			dataGridViewOpData.Columns[(int)VIEWCOL.TORQUE].SortMode = DataGridViewColumnSortMode.NotSortable;

			dataGridViewOpData.Columns[(int)VIEWCOL.ACCEL].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.ACCEL].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.ACCEL].Width = 160;
			dataGridViewOpData.Columns[(int)VIEWCOL.ACCEL].SortMode = DataGridViewColumnSortMode.NotSortable;

			dataGridViewOpData.Columns[(int)VIEWCOL.DECEL].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.DECEL].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dataGridViewOpData.Columns[(int)VIEWCOL.DECEL].Width = 160;
			dataGridViewOpData.Columns[(int)VIEWCOL.DECEL].SortMode = DataGridViewColumnSortMode.NotSortable;
		}
		
		/// <summary>
		/// Rows must exist before the load starts, because UpdateViewData writes into existing rows
		/// by index.
		/// </summary>
		private void SubFormOperationData_Load(object sender, EventArgs e)
		{
			InitializeViewData();
			StartInitialLoading();
		}
		
		private void SubFormOperationData_FormClosing(object sender, FormClosingEventArgs e)
		{
			CloseView();
		}
		
		/// <summary>
		/// Adds one empty row per operation item, labelled in its header with the item's name. The
		/// row index later identifies the item, so this list and OperationDataItems must keep the
		/// same order and length.
		/// </summary>
		public void InitializeViewData()
		{
			dataGridViewOpData.Rows.Clear();
			
			foreach (OperationData item in m_TargetDevice.OperationDataItems)
			{
				DataGridViewRow row = new DataGridViewRow();
				row.HeaderCell.Value = item.Name;
				
				dataGridViewOpData.Rows.Add(row);
			}
		}
		
		public void StartInitialLoading()
		{
			// Passes UpdateViewData as the callback, so the grid is redrawn once the parameters
			// arrive.
			m_TargetDevice.StartLoadParameter(UpdateViewData, false);
		}
		
		public void DeviceLoadingComplete(object sender, EventArgs e)
		{
			UpdateViewData();
		}

		/// <summary>
		/// Redraws every cell from the device's items. Row i must already exist, which
		/// InitializeViewData ensures. A value that differs from its default gets a bold copy of
		/// the grid font. A modified value is drawn blue, so a changed non-default speed shows bold
		/// and blue.
		/// </summary>
		public void UpdateViewData()
		{
			IEditableItem item;
			
			for (int i = 0; i < m_TargetDevice.OperationDataItems.Count; ++i)
			{
				OperationData data = m_TargetDevice.OperationDataItems[i];

                item = data.OperationSpeed;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.SPEED].Value = item.Value;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.SPEED].Style.Font = item.SameWithDefaultValue ? dataGridViewOpData.DefaultCellStyle.Font : GetBoldFont();
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.SPEED].Style.ForeColor = item.Modified ? Color.Blue : SystemColors.ControlText;

                item = data.TorqueLimit;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.TORQUE].Value = item.Value;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.TORQUE].Style.Font = item.SameWithDefaultValue ? dataGridViewOpData.DefaultCellStyle.Font : GetBoldFont();
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.TORQUE].Style.ForeColor = item.Modified ? Color.Blue : SystemColors.ControlText;

                item = data.AccelTime;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.ACCEL].Value = item.Value;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.ACCEL].Style.Font = item.SameWithDefaultValue ? dataGridViewOpData.DefaultCellStyle.Font : GetBoldFont();
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.ACCEL].Style.ForeColor = item.Modified ? Color.Blue : SystemColors.ControlText;

                item = data.DecelTime;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.DECEL].Value = item.Value;
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.DECEL].Style.Font = item.SameWithDefaultValue ? dataGridViewOpData.DefaultCellStyle.Font : GetBoldFont();
                dataGridViewOpData.Rows[i].Cells[(int)VIEWCOL.DECEL].Style.ForeColor = item.Modified ? Color.Blue : SystemColors.ControlText;
			}
		}
		
		public void CyclicUpdateViewData()
		{
			// do-nothing
		}

		private Font GetBoldFont()
		{
			if (m_BoldFont == null)
			{
				m_BoldFont = new Font(dataGridViewOpData.DefaultCellStyle.Font, FontStyle.Bold);
			}
			return m_BoldFont;
		}

		/// <summary>
		/// Detaches the event so the device no longer calls back into this form after it closes.
		/// </summary>
		public void CloseView()
		{
			m_TargetDevice.ParameterLoadingComplete -= DeviceLoadingComplete;
		}
		
		void dataGridViewOpData_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (dataGridViewOpData.SelectedCells.Count <= 0)
			{
				return;
			}
			
			EditRegister();
		}

		/// <summary>
		/// Enter opens the editor for the selection. Marking the key handled keeps the grid from
		/// also acting on Enter.
		/// </summary>
		void dataGridViewOpData_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return)
			{
				return;
			}
			if (dataGridViewOpData.SelectedCells.Count <= 0)
			{
				return;
			}

			EditRegister();
			e.Handled = true;
		}

		void editToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (dataGridViewOpData.SelectedCells.Count <= 0)
			{
				return;
			}
			EditRegister();
		}

		/// <summary>
		/// Maps each selected cell to its item through row index and column. For example, speed
		/// cells in rows 0 and 2 plus the torque cell of row 1 give three targets. Rows past the
		/// item count and columns outside the four value columns are skipped. Returns true only
		/// when the dialog ends with OK, after which the grid is redrawn.
		/// </summary>
		private bool EditRegister()
		{
			List<IEditableItem> targets = new List<IEditableItem>();

			foreach (DataGridViewCell cell in dataGridViewOpData.SelectedCells)
			{
				if (cell.RowIndex >= m_TargetDevice.OperationDataItems.Count)
				{
					continue;
				}
				
				switch (cell.ColumnIndex)
				{
				case (int)VIEWCOL.SPEED:
					targets.Add(m_TargetDevice.OperationDataItems[cell.RowIndex].OperationSpeed);
					break;
				case (int)VIEWCOL.TORQUE:
					targets.Add(m_TargetDevice.OperationDataItems[cell.RowIndex].TorqueLimit);
					break;
				case (int)VIEWCOL.ACCEL:
					targets.Add(m_TargetDevice.OperationDataItems[cell.RowIndex].AccelTime);
					break;
				case (int)VIEWCOL.DECEL:
					targets.Add(m_TargetDevice.OperationDataItems[cell.RowIndex].DecelTime);
					break;
				default:
					continue;
				}
			}

			// Cells are never edited in place because the grid's edit mode is programmatic, so
			// this dialog is the only path by which values change.
			using (FormEditMultiValue dlg = new FormEditMultiValue(m_TargetDevice, targets))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					UpdateViewData();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The components container owns the context menu, so disposing it here also releases the
		/// menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing && (m_BoldFont != null))
			{
				m_BoldFont.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the grid to per-cell selection with programmatic editing, attaches the edit menu,
		/// and wires the key, double-click, load and closing handlers that drive this form.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SubFormOperationData));
			this.dataGridViewOpData = new DataGridView();
			this.contextMenuStripOpData = new ContextMenuStrip(this.components);
			this.editToolStripMenuItem = new ToolStripMenuItem();
			((ISupportInitialize)(this.dataGridViewOpData)).BeginInit();
			this.contextMenuStripOpData.SuspendLayout();
			this.SuspendLayout();

			this.dataGridViewOpData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewOpData.ContextMenuStrip = this.contextMenuStripOpData;
			resources.ApplyResources(this.dataGridViewOpData, "dataGridViewOpData");
			this.dataGridViewOpData.EditMode = DataGridViewEditMode.EditProgrammatically;
			this.dataGridViewOpData.Name = "dataGridViewOpData";
			this.dataGridViewOpData.RowTemplate.Height = 23;
			this.dataGridViewOpData.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.dataGridViewOpData.KeyDown += new KeyEventHandler(this.dataGridViewOpData_KeyDown);
			this.dataGridViewOpData.MouseDoubleClick += new MouseEventHandler(this.dataGridViewOpData_MouseDoubleClick);

			this.contextMenuStripOpData.Items.AddRange(new ToolStripItem[] {
				this.editToolStripMenuItem});
			this.contextMenuStripOpData.Name = "contextMenuStripOpData";
			resources.ApplyResources(this.contextMenuStripOpData, "contextMenuStripOpData");

			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.Click += new EventHandler(this.editToolStripMenuItem_Click);

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.dataGridViewOpData);
			this.Name = "SubFormOperationData";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new FormClosingEventHandler(this.SubFormOperationData_FormClosing);
			this.Load += new EventHandler(this.SubFormOperationData_Load);
			((ISupportInitialize)(this.dataGridViewOpData)).EndInit();
			this.contextMenuStripOpData.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
