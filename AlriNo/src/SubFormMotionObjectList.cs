/*
 * Shows the drive's motion objects in a details list and keeps their displayed values in step with
 * the device. On load the form asks the device to load its objects. Both the load callback and the
 * device's completion event lead to UpdateViewData. UpdateViewData first rebuilds the rows and
 * then reads every value in the same order as the rows. Each row's Tag holds its MotionObject,
 * which is how the context menu's Read re-reads one entry. Closing the form detaches the
 * completion handler.
 */
using log4net;
using NetworkModule;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace AlriNo
{
    public partial class SubFormMotionObjectList : Form, ISubForm
    {
        private readonly ILog m_UILogger;
        private readonly IMotionObjectDevice m_TargetDevice = null;

        /// <summary>
        /// Member order must match the column order added in the constructor, because each member
        /// is used as a sub-item index; MAX_COLUMN is the column count (7).
        /// </summary>
        private enum COLUMN
        {
            ADDRESS = 0,
            NAME,
            RW,
            RANGE,
            VALUE,
            RAW,
            RAW_HEX,
            MAX_COLUMN
        }

        public SubFormMotionObjectList(IMotionObjectDevice device)
        {
            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");

            m_TargetDevice = device;
            
            m_TargetDevice.MotionObjectLoadingComplete += DeviceLoadingComplete;

            listViewParameters.View = View.Details;
            listViewParameters.FullRowSelect = true;
            listViewParameters.MultiSelect = false;

            listViewParameters.Columns.Add("Address", 80, HorizontalAlignment.Left);
            listViewParameters.Columns.Add("Name", 250, HorizontalAlignment.Left);
            listViewParameters.Columns.Add("RW", 40, HorizontalAlignment.Center);
            listViewParameters.Columns.Add("Range", 100, HorizontalAlignment.Center);
            listViewParameters.Columns.Add("Value", 100, HorizontalAlignment.Right);
            listViewParameters.Columns.Add("RAW", 100, HorizontalAlignment.Right);
            listViewParameters.Columns.Add("RAW (HEX)", 100, HorizontalAlignment.Right);

            // DoubleBuffered is protected on Control, so it is set through reflection to cut
            // flicker while many rows repaint.
            listViewParameters.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic).SetValue(listViewParameters, true, null);
        }

        private void SubFormMotionObjectList_Load(object sender, EventArgs e)
        {
            InitializeViewData();
            StartInitialLoading();
        }

        private void SubFormMotionObjectList_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseView();
        }

        #region ISubForm 인터페이스 멤버

        public void InitializeViewData()
        {

        }

        /// <summary>
        /// UpdateViewData is passed as the load callback, so the list can be filled from here as
        /// well as from DeviceLoadingComplete.
        /// </summary>
        public void StartInitialLoading()
        {
            m_TargetDevice.StartLoadMotionObject(UpdateViewData, false);
        }

        public void DeviceLoadingComplete(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        public void UpdateViewData()
        {
            InitializeMotionObjectList();

            UpdateMotionObjectListValue();
        }
        
        public void CyclicUpdateViewData()
        {

        }

        /// <summary>
        /// Detaching the handler stops the device's event from holding a reference to this closed
        /// form and calling into it.
        /// </summary>
        public void CloseView()
        {
            m_TargetDevice.MotionObjectLoadingComplete -= DeviceLoadingComplete;
        }
        #endregion

        private void contextMenuStripObject_Opening(object sender, CancelEventArgs e)
        {
            readToolStripMenuItem.Enabled = (listViewParameters.SelectedItems.Count > 0);
        }

        private void readToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this loop handles at most one row.
            if(listViewParameters.SelectedItems.Count > 0)
            {
                foreach(ListViewItem item in listViewParameters.SelectedItems)
                {
                    // Tag was set to the row's MotionObject when the list was built.
                    var targetObj = (MotionObject)item.Tag;

                    m_TargetDevice.ReadMotionObjectValue(targetObj, true);

                    UpdateObjectValue(item, targetObj);
                }
            }
        }

        private void refreshAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        /// <summary>
        /// Fills only the static columns; the value columns stay blank until
        /// UpdateMotionObjectListValue runs.
        /// </summary>
        private void InitializeMotionObjectList()
        {
            listViewParameters.Items.Clear();

            var itemList = new List<ListViewItem>();
            
            foreach(var targetObj in m_TargetDevice.MotionObjects)
            {
                var item = new ListViewItem();

                item.Tag = targetObj;

                // Blanks are added for every COLUMN index so the indexed writes below never run
                // past the sub-item list; index 0 is the row's own text.
                item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int)COLUMN.MAX_COLUMN).ToArray());

                // Pads to four hex digits; address 26 shows as "0x001A".
                item.SubItems[(int)COLUMN.ADDRESS].Text = string.Format("0x{0:X4}", targetObj.Address);
                item.SubItems[(int)COLUMN.NAME].Text = targetObj.Name;
                item.SubItems[(int)COLUMN.RW].Text = (targetObj.IsReadonly) ? "RO" : "R/W";
                item.SubItems[(int)COLUMN.RANGE].Text = targetObj.RangeDesc;

                itemList.Add(item);
            }

            if (itemList.Count > 0)
            {
                listViewParameters.Items.AddRange(itemList.ToArray());
            }
        }

        private void UpdateMotionObjectListValue()
        {
            listViewParameters.BeginUpdate();

            // Row i is assumed to belong to MotionObjects[i], which holds because
            // InitializeMotionObjectList has just built the rows in that order.
            for(int i = 0; i < m_TargetDevice.MotionObjects.Count; i++)
            {
                m_TargetDevice.ReadMotionObjectValue(m_TargetDevice.MotionObjects[i], true);

                UpdateObjectValue(listViewParameters.Items[i], m_TargetDevice.MotionObjects[i]);
            }

            listViewParameters.EndUpdate();
        }

        private void UpdateObjectValue(ListViewItem item, MotionObject obj)
        {
            item.SubItems[(int)COLUMN.VALUE].Text = obj.Comment();
            item.SubItems[(int)COLUMN.RAW].Text = obj.Value.ToString();
            // The ushort cast shows the low 16 bits, so a raw value of 300 shows as 0x12C and -1
            // shows as 0xFFFF.
            item.SubItems[(int)COLUMN.RAW_HEX].Text = string.Format("0x{0:X}", (ushort)obj.Value);
        }
    }
}
