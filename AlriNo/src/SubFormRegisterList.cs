/*
 * Lists every register of a Modbus register device in one list view, with its address, name,
 * access, effect timing and range; after a read, it also shows the interpreted, raw and hex
 * values. The rows are built once from m_TargetDevice.Registers, in the same order, and
 * UpdateViewData depends on that order because it pairs register i with row i. Values are re-read
 * from the device for a full refresh, for the selected rows on request, or for a single row after
 * an edit dialog closes with OK. The load-complete event subscription is made in the constructor
 * and removed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using log4net;
using NetworkModule;

namespace AlriNo
{
    public partial class SubFormRegisterList : Form, ISubForm
    {
        #region Constructor
        public SubFormRegisterList(IModbusRegisterDevice device)
        {
            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");

            m_TargetDevice = device;

            // SubForm과 Device의 변수를 연결시킨다.
            m_TargetDevice.ModbusRegisterLoadingComplete += DeviceLoadingComplete;

            // The columns are added in the same order as the COLUMN enum, so the enum values
            // double as column indexes.
            listViewRegisters.View = View.Details;
            listViewRegisters.FullRowSelect = true;
            listViewRegisters.MultiSelect = false;

            listViewRegisters.Columns.Add("Address"     , 80 , HorizontalAlignment.Left);
            listViewRegisters.Columns.Add("Name"        , 250, HorizontalAlignment.Left);
            listViewRegisters.Columns.Add("RW"          , 40 , HorizontalAlignment.Center);
            listViewRegisters.Columns.Add("Effective"   , 250, HorizontalAlignment.Center);
            listViewRegisters.Columns.Add("Range"       , 100, HorizontalAlignment.Center);            
            listViewRegisters.Columns.Add("Value"       , 100, HorizontalAlignment.Right);
            listViewRegisters.Columns.Add("RAW"         , 100, HorizontalAlignment.Right);
            listViewRegisters.Columns.Add("RAW (HEX)"   , 100, HorizontalAlignment.Right);

            // 화면을 설정한다.
            // 아이템이 많을 때, 리스트가 깜빡이는 현상 제거
            listViewRegisters.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(listViewRegisters, true, null);
        }
        #endregion

        #region Private Methods

        private void SubFormRegisterList_Load(object sender, EventArgs e)
        {
            InitializeViewData();
            StartInitialLoading();
        }

        private void SubFormRegisterList_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseView();
        }


        private enum COLUMN
        {
            ADDRESS,
            NAME,
            RW,
            EFFECTIVE,
            RANGE,
            VALUE,
            RAW,
            RAW_HEX,
            MAX_COLUMN
        }


        #endregion

        #region Member Methods of ISubForm

        /// <summary>
        /// View의 초기화를 수행한다.
        /// </summary>
        public void InitializeViewData()
        {
            // Clears and rebuilds every row. The rows are added in one AddRange call instead of
            // one Add per register.
            listViewRegisters.Items.Clear();

            List<ListViewItem> items = new List<ListViewItem>();
            foreach (Register reg in m_TargetDevice.Registers)
            {
                ListViewItem item = new ListViewItem();

                item.Tag = reg;

                // item은 반드시 column 수 만큼의 sub item을 가지고 있어야 한다.
                item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int)COLUMN.MAX_COLUMN).ToArray());

                // The address is shown as four-digit hex, so for example address 26 appears as
                // 0x001A.
                item.SubItems[(int)COLUMN.ADDRESS].Text = string.Format("0x{0:X4}", reg.Address);
                item.SubItems[(int)COLUMN.NAME   ].Text = reg.Name;
                item.SubItems[(int)COLUMN.RW     ].Text = reg.IsReadonly ? "RO" : "R/W";

                // Each effect timing maps to a letter from A to D. NONE, and any value not listed,
                // leave the cell empty.
                switch (reg.Effective)
                {
                    case EFFECTIVE.IMMEDIATE:
                        item.SubItems[(int)COLUMN.EFFECTIVE].Text = "A";
                        break;
                    case EFFECTIVE.AFTER_STOP:
                        item.SubItems[(int)COLUMN.EFFECTIVE].Text = "B";
                        break;
                    case EFFECTIVE.AFTER_CONFIG:
                        item.SubItems[(int)COLUMN.EFFECTIVE].Text = "C";
                        break;
                    case EFFECTIVE.AFTER_POWEROFF:
                        item.SubItems[(int)COLUMN.EFFECTIVE].Text = "D";
                        break;
                    case EFFECTIVE.NONE:
                    default:
                        break;
                }

                item.SubItems[(int)COLUMN.RANGE  ].Text = reg.RangeDesc;

                items.Add(item);
            }

            if(items.Count > 0)
            {
                listViewRegisters.Items.AddRange(items.ToArray());
            }
        }

        /// <summary>
        /// 초기 Device읽기 오퍼레이션을 시작한다.
        /// </summary>
        public void StartInitialLoading()
        {
            // UpdateViewData is passed as the completion callback, so values fill in when the
            // initial load finishes.
            m_TargetDevice.StartLoadModbusRegister(UpdateViewData, false);
        }

        /// <summary>
        /// Device 읽기 오퍼레이션이 완료되었을때 업데이트를 수행한다.
        /// </summary>
        public void DeviceLoadingComplete(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        /// <summary>
        /// 데이터 변경 또는 특정 이벤트 발생시 View를 업데이트한다.
        /// </summary>
        public void UpdateViewData()
        {
            // Assumes one row per register, in register order, as built by InitializeViewData.
            // Each register is read from the device, passing true, before its row is written.
            // BeginUpdate and EndUpdate stop the list from redrawing until all rows are done.
            listViewRegisters.BeginUpdate();

            for (int i = 0; i < m_TargetDevice.Registers.Count; i++)
            {
                m_TargetDevice.ReadModbusRegisterValue(m_TargetDevice.Registers[i], true);
                UpdateRegisterValue(listViewRegisters.Items[i], m_TargetDevice.Registers[i]);
            }

            listViewRegisters.EndUpdate();

            // After the values are filled in, each column is first fitted to its content and then
            // resized by the header rule.
            foreach (ColumnHeader column in listViewRegisters.Columns)
            {
                column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        /// <summary>
        /// Cyclic하게 데이터를 업데이트한다.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            // nop..
        }

        /// <summary>
        /// View를 종료할때, 연결된 이벤트를 삭제한다.
        /// </summary>
        public void CloseView()
        {
            // SubForm과 Device의 변수 연결을 제거한다.
            m_TargetDevice.ModbusRegisterLoadingComplete -= DeviceLoadingComplete;
        }


        #endregion

        private void listViewRegisters_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                EditValue();
            }
        }

        private void listViewRegisters_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                EditValue();
            }
        }

        /// <summary>
        /// Read is enabled only when a row is selected; Refresh All is always available.
        /// </summary>
        private void contextMenuStripReg_Opening(object sender, CancelEventArgs e)
        {
            readToolStripMenuItem.Enabled = (listViewRegisters.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Reads and redraws only the selected rows; the other rows keep the values they showed
        /// before.
        /// </summary>
        private void readToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(listViewRegisters.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listViewRegisters.SelectedItems)
                {
                    Register reg = (Register)item.Tag;
                    m_TargetDevice.ReadModbusRegisterValue(reg, true);
                    UpdateRegisterValue(item, reg);
                } 
            }
        }

        private void refreshAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        /// <summary>
        /// Opens the edit dialog only when exactly one row is selected and its register is not
        /// read-only; otherwise it returns silently. On OK, only that row is redrawn, from the
        /// register object, with no new device read.
        /// </summary>
        void EditValue()
        {
            if(listViewRegisters.SelectedItems.Count == 1)
            {
                // modal dialog box open

                ListViewItem item = listViewRegisters.SelectedItems[0];
                Register     reg  = (Register)item.Tag;

                if (reg == null)
                {
                    return;
                }

                if(reg.IsReadonly)
                {
                    return;
                }

                using (FormEditValue form = new FormEditValue(m_TargetDevice, reg))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        UpdateRegisterValue(item, reg);
                    }
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Writes the three value cells. The hex cell casts the value to ushort, so a raw value of
        /// -1 is shown as 0xFFFF.
        /// </summary>
        void UpdateRegisterValue(ListViewItem item, Register reg)
        {
            item.SubItems[(int)COLUMN.VALUE  ].Text = reg.Comment();
            item.SubItems[(int)COLUMN.RAW    ].Text = reg.Value.ToString();
            item.SubItems[(int)COLUMN.RAW_HEX].Text = string.Format("0x{0:X}", (ushort)reg.Value);
        }

        #region Private Data Member

        private readonly ILog m_UILogger;

        // 대상
        private readonly IModbusRegisterDevice m_TargetDevice;

        #endregion
    }
}
