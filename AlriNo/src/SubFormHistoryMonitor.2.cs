/*
 * Shows a device's present code and a ten-slot history for one of three kinds (alarm, warning or
 * communication error), chosen once in the constructor, which picks the register addresses, code
 * table and captions. The constructor builds ten blank list rows through InitializeViewData. Load,
 * the update button and both command buttons then call UpdateViewData, which reads the registers
 * when connected and writes each register's Value into the rows. Selecting a row parses the hex
 * code back out of the row text to show its cause and action. Export writes the current register
 * Values to a tab-separated text file without reading the device.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using log4net;
using USB_VCP_V2;

namespace AlriNo
{
    public partial class SubFormHistoryMonitor : Form, ISubForm
    {
        private readonly ILog logger;
        private readonly VCPComm_V2 m_VCPComm;
        private readonly Register m_regPresent;
        /// <summary>
        /// Always holds ten registers, and each list row index maps to the same index here.
        /// </summary>
        private readonly Register[] m_regHistory;
        /// <summary>
        /// Assigned only for ALARM and left null otherwise, so buttonReset_Click checks the type
        /// before using it.
        /// </summary>
        private readonly Register m_regAlarmReset;
        private readonly Register m_regClear;
        private readonly Dictionary<uint, CodeHistory> m_dictCodeTable;
        /// <summary>
        /// Fixed in the constructor and read later by the reset guard and the export header.
        /// </summary>
        private HISTORYTYPE m_SelectedHistoryType;


        private readonly DeviceManager m_DeviceManager = DeviceManager.Instance;
        /// <summary>
        /// ALARM is 0 and the others follow in order.
        /// </summary>
        public enum HISTORYTYPE
        {
            ALARM = 0, WARNING, COMM
        }

        public SubFormHistoryMonitor(VCPComm_V2 Comm, HISTORYTYPE type)
        {
            InitializeComponent();

            logger = LogManager.GetLogger("UI");

            m_VCPComm = Comm;

            m_SelectedHistoryType = type;            

            m_regClear = null;

            // Each kind has one present register followed by ten history registers: alarm 500 then
            // 501..510, warning 511 then 512..521, comm 522 then 523..532. For example, warning
            // slot i = 9 gives 512 + 9 = 521. The clear register is 301, 302 or 303.
            switch (m_SelectedHistoryType)
            {
                case HISTORYTYPE.ALARM:
                    m_regPresent = m_DeviceManager.FindRegister(500);
                    m_regHistory = new Register[10];
                    for (int i = 0; i < m_regHistory.Length; i++)
                    {
                        m_regHistory[i] = m_DeviceManager.FindRegister((ushort)(501 + i));
                    }
                    m_regAlarmReset = m_DeviceManager.FindRegister(300);
                    m_regClear = m_DeviceManager.FindRegister(301);

                    m_dictCodeTable = m_DeviceManager.DescManager.AlarmCodeTable;

                    groupBoxPresent.Text = Properties.Resources.String_Keyword_AlarmStatus;
                    labelPresentTitle.Text = Properties.Resources.String_Keyword_AlarmCondition;
                    groupBoxHistory.Text = Properties.Resources.String_Keyword_AlarmHistory;

                    buttonReset.Visible = true;
                    break;
                case HISTORYTYPE.WARNING:
                    m_regPresent = m_DeviceManager.FindRegister(511);
                    m_regHistory = new Register[10];
                    for (int i = 0; i < m_regHistory.Length; i++)
                    {
                        m_regHistory[i] = m_DeviceManager.FindRegister((ushort)(512 + i));
                    }
                    m_regClear = m_DeviceManager.FindRegister(302);

                    m_dictCodeTable = m_DeviceManager.DescManager.WarningCodeTable;

                    groupBoxPresent.Text = Properties.Resources.String_Keyword_WarningStatus;
                    labelPresentTitle.Text = Properties.Resources.String_Keyword_WarningCondition;
                    groupBoxHistory.Text = Properties.Resources.String_Keyword_WarningHistory;

                    buttonReset.Visible = false;
                    break;
                case HISTORYTYPE.COMM:
                    m_regPresent = m_DeviceManager.FindRegister(522);
                    m_regHistory = new Register[10];
                    for (int i = 0; i < m_regHistory.Length; i++)
                    {
                        m_regHistory[i] = m_DeviceManager.FindRegister((ushort)(523 + i));
                    }
                    m_regClear = m_DeviceManager.FindRegister(303);

                    m_dictCodeTable = m_DeviceManager.DescManager.CommErrorCodeTable;

                    groupBoxPresent.Text = Properties.Resources.String_Keyword_CommErrStatus;
                    labelPresentTitle.Text = Properties.Resources.String_Keyword_CommErrCondition;
                    groupBoxHistory.Text = Properties.Resources.String_Keyword_CommErrHistory;

                    buttonReset.Visible = false;
                    break;
            }

            // Column 0 holds the row number, subitem 1 the "0x.." code and subitem 2 the
            // description; UpdateViewData and the selection handler rely on these indices.
            listViewHistory.View = System.Windows.Forms.View.Details;
            listViewHistory.FullRowSelect = true;
            listViewHistory.MultiSelect = false;

            listViewHistory.Columns.Add("No.", 40, HorizontalAlignment.Center);
            listViewHistory.Columns.Add("Code", 60, HorizontalAlignment.Center);
            listViewHistory.Columns.Add("Description", 200, HorizontalAlignment.Left);

            // Must run before any UpdateViewData call, because that method writes Items[i] by
            // index and needs the ten rows to exist.
            InitializeViewData();
        }

        private void SubFormHistoryMonitor_Load(object sender, EventArgs e)
        {
            textBoxCause.Text = "-";
            textBoxMeasure.Text = "-";
            // The cause and measure boxes start at the "-" placeholder until a row with a known
            // code is selected.
            UpdateViewData();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // 알람일때만 리셋
            if (m_SelectedHistoryType == HISTORYTYPE.ALARM && m_VCPComm.IsConnected)
            {
                // The register is written 0, then 1, then 0, so it passes through 1 and is left at
                // 0 when the handler ends.
                m_regAlarmReset.WriteValue(m_VCPComm, 0);
                m_regAlarmReset.WriteValue(m_VCPComm, 1);
                m_regAlarmReset.WriteValue(m_VCPComm, 0);
            }
            
            // Runs even when disconnected, which redraws the view from the registers' current
            // Values.
            UpdateViewData();
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        private void buttonClearHistory_Click(object sender, EventArgs e)
        {
            // Sends the same 0, 1, 0 sequence as the reset button, to the clear register of the
            // selected kind.
            if (m_regClear!= null && m_VCPComm.IsConnected)
            {
                m_regClear.WriteValue(m_VCPComm, 0);
                m_regClear.WriteValue(m_VCPComm, 1);
                m_regClear.WriteValue(m_VCPComm, 0);
            }
            buttonUpdate_Click(this, new EventArgs());
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Text files (*.txt)|*.txt";
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ExportToFile(saveFileDialog.FileName);
            }
        }

        private void listViewHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewHistory.SelectedItems.Count > 0)
            {
                string strCode = listViewHistory.SelectedItems[0].SubItems[1].Text;
                uint uiCode;
                // The text must match what UpdateViewData wrote: "0x1A" has its prefix removed and
                // parses as hex to 26. A blank row, a code of 0 or a code missing from the table
                // falls through to the "-" placeholders.
                if (!string.IsNullOrWhiteSpace(strCode) && strCode.StartsWith("0x") && uint.TryParse(strCode.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out uiCode)
                    && uiCode != 0 && m_dictCodeTable.ContainsKey(uiCode))
                {
                    var history = m_dictCodeTable[uiCode];

                    textBoxCause.Text = history.Cause;
                    textBoxMeasure.Text = history.Action;
                    return;
                }
            }

            textBoxCause.Text = "-";
            textBoxMeasure.Text = "-";
        }

        public void InitializeViewData()
        {
            // Clearing first keeps repeated calls from adding more than ten rows.
            listViewHistory.Items.Clear();

            for (int i = 1; i <= m_regHistory.Length; i++)
            {
                var item = new ListViewItem();
                item.Text = string.Format("#{0}", i);
                item.SubItems.Add("");
                item.SubItems.Add("");

                listViewHistory.Items.Add(item);
            }
        }

        public void UpdateViewData()
        {
            uint uiCode;

            /* read from device */
            if (m_VCPComm.IsConnected)
            {
                // When disconnected no read happens, and the code below uses whatever Value each
                // register already holds.
                m_regPresent.ReadValue(m_VCPComm, true);

                for (int i = 0; i < m_regHistory.Length; i++)
                {
                    m_regHistory[i].ReadValue(m_VCPComm, true);
                }
            }

            uiCode = (uint)m_regPresent.Value;
            // A present code of 0, or one not in the table, shows as "0x00" with no name.
            if (uiCode != 0 && m_dictCodeTable.ContainsKey(uiCode))
            {
                // X2 pads to at least two hex digits: 5 gives "0x05" and 300 gives "0x12C".
                labelPresentCode.Text = string.Format("0x{0:X2} - {1}", uiCode, m_dictCodeTable[uiCode].Name);
            }
            else
            {
                labelPresentCode.Text = "0x00";
            }

            for (int i = 0; i < m_regHistory.Length; i++)
            {
                uiCode = (uint)m_regHistory[i].Value;
                // The code is always shown, even when unknown; only the description is blanked for
                // 0 or unknown codes.
                listViewHistory.Items[i].SubItems[1].Text = string.Format("0x{0:X2}", uiCode);

                if (uiCode != 0 && m_dictCodeTable.ContainsKey(uiCode))
                {
                    listViewHistory.Items[i].SubItems[2].Text = m_dictCodeTable[uiCode].Name;
                }
                else
                {
                    listViewHistory.Items[i].SubItems[2].Text = "";
                }
            }
        }

        /// <summary>
        /// Part of the ISubForm contract; this form refreshes only on load and on button clicks.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            // do nothing
        }

        public void CloseView()
        {
            // nothing
        }

        /// <summary>
        /// The file has a title line naming the kind, a column header and one line per slot. Slots
        /// are numbered from 0 here, unlike the "#1" numbering in the list. For example, slot 0
        /// holding code 26 gives "0\t0x1A\t" plus the name, or "0\t0x1A\t-" if the code is unknown.
        /// </summary>
        private void ExportToFile(string filepathname)
        {
            StreamWriter streamWriter = null;
            try
            {
                // The false argument overwrites any existing file rather than appending.
                streamWriter = new StreamWriter(filepathname, false);

                switch (m_SelectedHistoryType)
                {
                    case HISTORYTYPE.ALARM:
                        streamWriter.WriteLine("Alarm History");
                        break;
                    case HISTORYTYPE.WARNING:
                        streamWriter.WriteLine("Warning History");
                        break;
                    case HISTORYTYPE.COMM:
                        streamWriter.WriteLine("Communication Error History");
                        break;
                }
                
                streamWriter.WriteLine("No.\tCode\tComment");

                uint uiCode;
                string strLine;

                for (int i = 0; i < m_regHistory.Length; i++)
                {
                    uiCode = (uint)m_regHistory[i].Value;
                    strLine = string.Format("{0}\t0x{1:X2}", i, uiCode);

                    if (uiCode != 0 && m_dictCodeTable.ContainsKey(uiCode))
                    {
                        strLine = strLine + "\t" + m_dictCodeTable[uiCode].Name;
                    }
                    else
                    {
                        strLine += "\t-";
                    }

                    streamWriter.WriteLine(strLine);
                }

                // The file is closed before the success message so the data is on disk when the
                // user is told it worked.
                streamWriter.Close();

                MessageBox.Show(Properties.Resources.Message_History_Export_Success, Properties.Resources.MessageTitle_History_Export);
            }
            catch (Exception)
            {
                // Any failure is caught here: the writer is disposed, an IOException from that
                // disposal is ignored, and an error box is shown.
                if (streamWriter != null)
                {
                    try { streamWriter.Dispose(); } catch (IOException) { }
                }
                MessageBox.Show(Properties.Resources.Message_History_Export_Fail, Properties.Resources.MessageTitle_History_Export,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
