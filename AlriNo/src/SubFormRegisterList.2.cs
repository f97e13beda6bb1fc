/*
 * Shows the device manager's registers in a details list view and lets the user read, edit or
 * refresh their values over the VCP connection. On load each register becomes one row, added in
 * the order of m_DeviceManager.Registers, with the register kept in the row's Tag. UpdateViewData
 * relies on that order, pairing row i with register i. Single reads, edits and full refreshes all
 * finish in UpdateRegisterValue, which rewrites only the two value columns.
 */
namespace AlriNo
{
    using System.Windows.Forms;
    using System.Collections.Generic;
    using USB_VCP_V2;
    using log4net;
    using System.ComponentModel;
    using System.Reflection;

    public partial class SubFormRegisterList : Form, ISubForm
    {
        private readonly ILog logger;
        /// <summary>
        /// Connection handed to every ReadValue call and to the edit dialog.
        /// </summary>
        private readonly VCPComm_V2 m_VCPComm;

        // Register List
        readonly DeviceManager m_DeviceManager = DeviceManager.Instance;

        public SubFormRegisterList(VCPComm_V2 Comm)
        {
            InitializeComponent();

            logger = LogManager.GetLogger("UI");

            m_VCPComm = Comm;

            // Column order matters: index 6 is Value and index 7 is Value (HEX), which
            // UpdateRegisterValue writes by position.
            this.listViewParameters.View = System.Windows.Forms.View.Details;
            this.listViewParameters.FullRowSelect = true;
            this.listViewParameters.MultiSelect = false;
            this.listViewParameters.Columns.Add("Address", 80, System.Windows.Forms.HorizontalAlignment.Left);
            this.listViewParameters.Columns.Add("Name", 250, System.Windows.Forms.HorizontalAlignment.Left);
            this.listViewParameters.Columns.Add("RW", 250, System.Windows.Forms.HorizontalAlignment.Left);
            this.listViewParameters.Columns.Add("Range", 250, System.Windows.Forms.HorizontalAlignment.Left);
            this.listViewParameters.Columns.Add("Unit", 250, System.Windows.Forms.HorizontalAlignment.Left);
            this.listViewParameters.Columns.Add("Effective", 250, System.Windows.Forms.HorizontalAlignment.Left);
            this.listViewParameters.Columns.Add("Value", 100, System.Windows.Forms.HorizontalAlignment.Right);
            this.listViewParameters.Columns.Add("Value (HEX)", 100, System.Windows.Forms.HorizontalAlignment.Right);

            // DoubleBuffered is a protected Control property, so it is set through reflection to
            // cut flicker when many value cells are rewritten.
            this.listViewParameters.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(listViewParameters, true, null);
        }

        private void SubFormRegisterList_Load(object sender, System.EventArgs e)
        {
            listViewParameters.Items.Clear();

            List<System.Windows.Forms.ListViewItem> items = new List<System.Windows.Forms.ListViewItem>();

            foreach(var register in m_DeviceManager.Registers)
            {
                var item = new System.Windows.Forms.ListViewItem();
                // Address is padded to four hex digits, so address 26 is shown as 0x001A.
                item.Text = string.Format("0x{0:X4}", register.Description.Address);
                item.SubItems.Add(register.Description.Name);
                item.SubItems.Add(register.Description.ReadWrite ? "RW" : "RD");
                item.SubItems.Add(register.Description.RangeDesc);
                item.SubItems.Add(register.Description.Unit);
                item.SubItems.Add(register.Description.EffectiveString);
                item.SubItems.Add(register.ToString());
                // The hex value has no minimum width, so 26 is shown as 0x1A, unlike the padded
                // address.
                item.SubItems.Add(string.Format("0x{0:X}", (ushort)register.Value));
                // The Tag lets the menu and edit handlers get the register back from a selected
                // row.
                item.Tag = register;

                items.Add(item);
            }

            if(items.Count > 0)
            {
                listViewParameters.Items.AddRange(items.ToArray());
            }

            // Each column is sized to its content first and then to its header, and the second
            // call sets the final width.
            foreach (ColumnHeader column in listViewParameters.Columns)
            {
                column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        private void listViewParameters_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.EditValue();
            }
        }

        private void listViewParameters_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                this.EditValue();
            }
        }

        private void contextMenuStripReg_Opening(object sender, CancelEventArgs e)
        {
            // Read needs a selected row, while Refresh All stays enabled.
            readToolStripMenuItem.Enabled = listViewParameters.SelectedItems.Count > 0;
        }

        private void readToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // With MultiSelect off, at most one row is selected, and its register is read from the
            // device and its row redrawn.
            if(listViewParameters.SelectedItems.Count > 0)
            {    
                foreach(var item in listViewParameters.SelectedItems)
                {
                    Register register = (Register)((ListViewItem)item).Tag;
                    register.ReadValue(m_VCPComm, true);
                    UpdateRegisterValue((ListViewItem)item, register);
               }
            }
        }

        private void EditValue()
        {
            // Editing acts only when exactly one row is selected, so Enter or double click with no
            // selection does nothing.
            if(listViewParameters.SelectedItems.Count == 1)
            {
                // validate data
                var item = listViewParameters.SelectedItems[0];

                Register register = (Register)((ListViewItem)item).Tag;

                if(register != null)
                {
                    FormEditValue formEditValue = new FormEditValue(this.m_VCPComm, register);

                    // The row is redrawn only when the dialog closes with OK, and the dialog is
                    // disposed afterwards because a form shown with ShowDialog is not disposed on
                    // close.
                    if(formEditValue.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        UpdateRegisterValue((ListViewItem)item, register);
                    }
                    formEditValue.Dispose();
                }
            }
        }

        /// <summary>
        /// Nothing to prepare here, since the rows are built in the Load handler.
        /// </summary>
        public void InitializeViewData()
        {
        }

        public void UpdateViewData()
        {
            this.listViewParameters.BeginUpdate();
            // Items[i] is assumed to belong to Registers[i], so the register list must keep the
            // count and order it had when the form loaded. Redraw is suspended while each register
            // is read from the device.
            for (int i = 0; i < m_DeviceManager.Registers.Count; i++)
            {
                m_DeviceManager.Registers[i].ReadValue(m_VCPComm, true);
                this.UpdateRegisterValue(listViewParameters.Items[i], m_DeviceManager.Registers[i]);
            }
            this.listViewParameters.EndUpdate();

            foreach (ColumnHeader column in listViewParameters.Columns)
            {
                column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        public void CyclicUpdateViewData()
        {
        }

        public void CloseView()
        {
        }

        private void UpdateRegisterValue(ListViewItem item, Register reg)
        {
            // The Value column uses the register's ToString text, the same text the Load handler
            // writes.
            item.SubItems[6].Text = reg.ToString();
            item.SubItems[7].Text = string.Format("0x{0:X}", (ushort)reg.Value);
        }

        private void refreshAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Refresh All reads every register from the device again, not only the selected one.
            UpdateViewData();
        }
    }
}
