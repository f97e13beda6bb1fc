/*
 * Shows a drive's present alarm, warning and communication-error codes, each with its history, on
 * three tabs of one window. Each history refresh asks the device object to reload that history and
 * rebuilds its ListView from the device's array. It tags every row with its code, then resets the
 * cause and remedy boxes by calling the selection handler. Selecting a row looks up the tagged
 * code for cause and remedy text. The clear buttons send a clear command only while connected, and
 * the view is reloaded either way. The warning and comm tabs are removed when the device exposes
 * no present value for them, and their refresh methods then return at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using log4net;
using NetworkModule;

namespace AlriNo {
    /// <summary>
    /// 개별 SubForm 클래스
    /// </summary>
    public partial class SubFormHistoryMonitor : Form, ISubForm {

        #region Filed & Property

        private readonly ILog m_UILogger;
        /// <summary>
        /// Every history load, reset, clear and lookup in this form goes through this one device
        /// object, which is fixed at construction.
        /// </summary>
        private readonly DeviceSPEED m_TargetDevice;

        /// <summary>
        /// Selects which device history ExportToFile writes and which title line heads the file.
        /// </summary>
        public enum HISTORYTYPE { ALARM, WARNING, COMM };

        #endregion

        #region Enum

        /// <summary>
        /// Indexes the list columns in the order the constructor adds them; MAX_COLS evaluates to
        /// 3, the column count.
        /// </summary>
        private enum HISTORY_COLUMN { COL_NO = 0, COL_CODE, COL_DESC, MAX_COLS };

        #endregion

        #region Constructor

        /// <summary>
        /// The alarm list is always set up. The warning and comm lists get columns only when the
        /// device reports a present value for them; otherwise their tab page is removed.
        /// </summary>
        public SubFormHistoryMonitor(DeviceSPEED device) {
            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");

            m_TargetDevice = device;

            //화면 초기화

            // Alarm
            listViewHistoryAlarm.View = View.Details;
            listViewHistoryAlarm.FullRowSelect = true;
            listViewHistoryAlarm.MultiSelect = false;
            listViewHistoryAlarm.Columns.Add("No.", 40, HorizontalAlignment.Center);
            listViewHistoryAlarm.Columns.Add("Code", 60, HorizontalAlignment.Center);
            listViewHistoryAlarm.Columns.Add("Description", 200, HorizontalAlignment.Left);

            // Warning
            if (device.PresentWarning != null) {
                listViewHistoryWarning.View = View.Details;
                listViewHistoryWarning.FullRowSelect = true;
                listViewHistoryWarning.MultiSelect = false;
                listViewHistoryWarning.Columns.Add("No.", 40, HorizontalAlignment.Center);
                listViewHistoryWarning.Columns.Add("Code", 60, HorizontalAlignment.Center);
                listViewHistoryWarning.Columns.Add("Description", 200, HorizontalAlignment.Left);
            }
            else {
                // Removing the page hides it for good in this form; UpdateWarningHistory checks
                // the same null and never fills the hidden list.
                tabControlHistory.TabPages.Remove(tabPageWarning);
            }

            // Comm Error
            if (device.PresentCommError != null) {
                listViewHistoryComm.View = View.Details;
                listViewHistoryComm.FullRowSelect = true;
                listViewHistoryComm.MultiSelect = false;
                listViewHistoryComm.Columns.Add("No.", 40, HorizontalAlignment.Center);
                listViewHistoryComm.Columns.Add("Code", 60, HorizontalAlignment.Center);
                listViewHistoryComm.Columns.Add("Description", 200, HorizontalAlignment.Left);
            }
            else {
                tabControlHistory.TabPages.Remove(tabPageCommError);
            }

            InitializeViewData();
        }


        /// <summary>
        /// The loading started here runs UpdateViewData as its completion callback, so the lists
        /// fill once the device data has arrived.
        /// </summary>
        private void SubFormHistoryMonitor_Load(object sender, EventArgs e) {
            InitializeViewData();

            StartInitialLoading();
        }

        private void SubFormHistoryMonitor_FormClosing(object sender, FormClosingEventArgs e) {
            CloseView();
        }

        /// <summary>
        /// Reloads all three histories every time the window gets focus, so returning to it shows
        /// fresh device data.
        /// </summary>
        private void SubFormHistoryMonitor_Activated(object sender, EventArgs e) {
            UpdateViewData();
        }

        #endregion

        #region ISubForm Methods

        public void InitializeViewData() { }

        public void StartInitialLoading() {
            //device load
            m_TargetDevice.StartLoadMotionData(new Action(UpdateViewData), false);
        }

        public void DeviceLoadingComplete(object sender, EventArgs e) { }

        /// <summary>
        /// Order is alarm, warning, comm; the last two do nothing when the device lacks that
        /// category.
        /// </summary>
        public void UpdateViewData() {
            UpdateAlarmHistory();
            UpdateWarningHistory();
            UpdateCommErrorHistory();
        }

        /// <summary>
        /// Only the present alarm label changes here. The warning and comm labels are set only
        /// inside their history refreshes.
        /// </summary>
        public void CyclicUpdateViewData() {
            //Present Alarm 갱신 요청
            labelPresentCodeAlarm.Text = m_TargetDevice.PresentAlarm.Value;
        }

        public void CloseView() { }
        #endregion

        #region Form Event Handle

        /// <summary>
        /// Sends the reset, then reloads the alarm history so the list reflects the device after
        /// the reset.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e) {
            m_TargetDevice.CmdAlarmReset();

            UpdateAlarmHistory();
        }

        private void buttonUpdateAlarm_Click(object sender, EventArgs e) {
            UpdateAlarmHistory();
        }

        /// <summary>
        /// When not connected no command is sent, and the button only refreshes the list.
        /// </summary>
        private void buttonClearHistoryAlarm_Click(object sender, EventArgs e) {
            if (m_TargetDevice.Comm.IsConnected)
                m_TargetDevice.Comm.Command_ClearErrorCodeHistory(0x00);

            UpdateAlarmHistory();
        }

        private void buttonExportAlarm_Click(object sender, EventArgs e) {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Text files (*.txt)|*.txt";
            saveFileDialog.RestoreDirectory = true;

            // Nothing is written unless the user confirms a file name; cancelling leaves no file.
            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                this.ExportToFile(HISTORYTYPE.ALARM, saveFileDialog.FileName);
            }
        }

        private void listViewHistoryAlarm_SelectedIndexChanged(object sender, EventArgs e) {

            if (listViewHistoryAlarm.SelectedItems.Count > 0) {
                // Tag holds the boxed code stored by UpdateAlarmHistory; unboxing as ushort works
                // only while HistoryItemInfo.Code is a ushort, otherwise it throws
                // InvalidCastException.
                ushort errorCode = (ushort) listViewHistoryAlarm.SelectedItems[0].Tag;

                // A null result, or no selected row, falls through to show "-" in both boxes.
                ErrorCodeInfo info = m_TargetDevice.GetErrorCodeInfo(0, errorCode);
                if (info != null) {
                    textBoxCauseAlarm.Text = info.Cause;
                    textBoxMeasureAlarm.Text = info.Action;
                    return;
                }
            }

            textBoxCauseAlarm.Text = "-";
            textBoxMeasureAlarm.Text = "-";
        }

        private void buttonUpdateWarning_Click(object sender, EventArgs e) {
            this.UpdateWarningHistory();
        }

        /// <summary>
        /// Same pattern as the alarm clear, with its own selector value, and the list is reloaded
        /// even when disconnected.
        /// </summary>
        private void buttonClearHistoryWarning_Click(object sender, EventArgs e) {
            if (m_TargetDevice.Comm.IsConnected)
                m_TargetDevice.Comm.Command_ClearErrorCodeHistory(0x01);

            UpdateWarningHistory();
        }

        private void buttonExportWarning_Click(object sender, EventArgs e) {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Text files (*.txt)|*.txt";
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                this.ExportToFile(HISTORYTYPE.WARNING, saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Same lookup as the alarm handler, but for the warning list and its boxes.
        /// </summary>
        private void listViewHistoryWarning_SelectedIndexChanged(object sender, EventArgs e) {

            if (listViewHistoryWarning.SelectedItems.Count > 0) {
                ushort errorCode = (ushort) listViewHistoryWarning.SelectedItems[0].Tag;

                ErrorCodeInfo info = m_TargetDevice.GetErrorCodeInfo(1, errorCode);
                if (info != null) {
                    textBoxCauseWarning.Text = info.Cause;
                    textBoxMeasureWarning.Text = info.Action;
                    return;
                }
            }

            textBoxCauseWarning.Text = "-";
            textBoxMeasureWarning.Text = "-";
        }

        private void buttonUpdateComm_Click(object sender, EventArgs e) {
            UpdateCommErrorHistory();
        }

        private void buttonClearHistoryComm_Click(object sender, EventArgs e) {
            if (m_TargetDevice.Comm.IsConnected)
                m_TargetDevice.Comm.Command_ClearErrorCodeHistory(0x02);

            UpdateCommErrorHistory();
        }

        private void buttonExportComm_Click(object sender, EventArgs e) {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Text files (*.txt)|*.txt";
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                this.ExportToFile(HISTORYTYPE.COMM, saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Fills the comm cause and remedy boxes from the tagged code, or "-" when nothing is
        /// selected or found.
        /// </summary>
        private void listViewHistoryComm_SelectedIndexChanged(object sender, EventArgs e) {
            if (listViewHistoryComm.SelectedItems.Count > 0) {
                ushort errorCode = (ushort) listViewHistoryComm.SelectedItems[0].Tag;

                ErrorCodeInfo info = m_TargetDevice.GetErrorCodeInfo(2, errorCode);
                if (info != null) {
                    textBoxCauseComm.Text = info.Cause;
                    textBoxMeasureComm.Text = info.Action;
                    return;
                }
            }

            textBoxCauseComm.Text = "-";
            textBoxMeasureComm.Text = "-";
        }
        #endregion

        /// <summary>
        /// Reloads the device's alarm history first, so AlarmHistory is current before the rows are
        /// built from it.
        /// </summary>
        public void UpdateAlarmHistory() {
            m_TargetDevice.CmdLoadAlarmHistory();

            List<ListViewItem> list = new List<ListViewItem>();
            for (int i = 0; i < m_TargetDevice.AlarmHistory.Length; i++) {
                HistoryItemInfo info = m_TargetDevice.AlarmHistory[i];

                ListViewItem item = new ListViewItem();
                // A new item already owns subitem 0, its own text. After three empties are added,
                // indexes 0 to 2 exist for the column enum; COL_NO writes the item text itself.
                item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int) HISTORY_COLUMN.MAX_COLS).ToArray());
                // Rows are numbered from one: array index 0 shows as "#1".
                item.SubItems[(int) HISTORY_COLUMN.COL_NO].Text = string.Format("#{0}", (i + 1));
                item.SubItems[(int) HISTORY_COLUMN.COL_CODE].Text = info.Code.ToString();
                item.SubItems[(int) HISTORY_COLUMN.COL_DESC].Text = info.Name;
                item.Tag = info.Code;

                list.Add(item);
            }
            // BeginUpdate and EndUpdate hold repainting while the old rows are cleared and the new
            // ones added in one batch.
            listViewHistoryAlarm.BeginUpdate();
            listViewHistoryAlarm.Items.Clear();
            listViewHistoryAlarm.Items.AddRange(list.ToArray());
            listViewHistoryAlarm.EndUpdate();

            // Clearing the items dropped any selection, so this call always resets the cause and
            // remedy boxes to "-".
            listViewHistoryAlarm_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Also refreshes the present warning label, since CyclicUpdateViewData covers only the
        /// alarm label.
        /// </summary>
        public void UpdateWarningHistory() {
            if (m_TargetDevice.PresentWarning == null)
                return;

            m_TargetDevice.CmdLoadWarningHistory();

            //Present Warning 
            labelPresentCodeWarning.Text = m_TargetDevice.PresentWarning.Value;

            List<ListViewItem> list = new List<ListViewItem>();
            for (int i = 0; i < m_TargetDevice.WarningHistory.Length; i++) {
                HistoryItemInfo info = m_TargetDevice.WarningHistory[i];

                ListViewItem item = new ListViewItem();
                item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int) HISTORY_COLUMN.MAX_COLS).ToArray());
                item.SubItems[(int) HISTORY_COLUMN.COL_NO].Text = string.Format("#{0}", (i + 1));
                item.SubItems[(int) HISTORY_COLUMN.COL_CODE].Text = info.Code.ToString();
                item.SubItems[(int) HISTORY_COLUMN.COL_DESC].Text = info.Name;
                item.Tag = info.Code;

                list.Add(item);
            }
            listViewHistoryWarning.BeginUpdate();
            listViewHistoryWarning.Items.Clear();
            listViewHistoryWarning.Items.AddRange(list.ToArray());
            listViewHistoryWarning.EndUpdate();

            listViewHistoryWarning_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Mirrors UpdateWarningHistory for communication errors, including the present-code label
        /// and the early return when the device has none.
        /// </summary>
        public void UpdateCommErrorHistory() {
            if (m_TargetDevice.PresentCommError == null)
                return;

            m_TargetDevice.CmdLoadCommErrorHistory();

            //Present Comm Error 
            labelPresentCodeComm.Text = m_TargetDevice.PresentCommError.Value;

            List<ListViewItem> list = new List<ListViewItem>();
            for (int i = 0; i < m_TargetDevice.CommErrorHistory.Length; i++) {
                HistoryItemInfo info = m_TargetDevice.CommErrorHistory[i];

                ListViewItem item = new ListViewItem();
                item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int) HISTORY_COLUMN.MAX_COLS).ToArray());
                item.SubItems[(int) HISTORY_COLUMN.COL_NO].Text = string.Format("#{0}", (i + 1));
                item.SubItems[(int) HISTORY_COLUMN.COL_CODE].Text = info.Code.ToString();
                item.SubItems[(int) HISTORY_COLUMN.COL_DESC].Text = info.Name;
                item.Tag = info.Code;

                list.Add(item);
            }
            listViewHistoryComm.BeginUpdate();
            listViewHistoryComm.Items.Clear();
            listViewHistoryComm.Items.AddRange(list.ToArray());
            listViewHistoryComm.EndUpdate();

            listViewHistoryComm_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Writes a title line, a tab-separated header and one line per entry from the device's
        /// current array; it does not reload the history first.
        /// </summary>
        private void ExportToFile(HISTORYTYPE type, string filepathname) {
            StreamWriter writer = null;
            try {
                // The false argument overwrites any existing file rather than appending to it.
                writer = new StreamWriter(filepathname, false);

                // Starts as the alarm array so the variable is assigned on every path before the
                // switch picks the requested one.
                HistoryItemInfo[] history = m_TargetDevice.AlarmHistory;
                switch (type) {
                    case HISTORYTYPE.ALARM: {
                        writer.WriteLine("Alarm History");

                        history = m_TargetDevice.AlarmHistory;
                    }
                    break;
                    case HISTORYTYPE.WARNING: {
                        writer.WriteLine("Warning History");

                        history = m_TargetDevice.WarningHistory;
                    }
                    break;
                    case HISTORYTYPE.COMM: {
                        writer.WriteLine("Communication Error History");

                        history = m_TargetDevice.CommErrorHistory;
                    }
                    break;
                    default:
                    return;
                }

                writer.WriteLine("No.\tCode\tComment");

                for (int i = 0; i < history.Length; i++) {
                    // Export numbers rows from 0, and the code is right-aligned in four
                    // characters: entry 0 with code 7 becomes "0", a tab, then "   7".
                    string line = String.Format("{0}\t{1,4}", i, history[i].Code);
                    line += "\t" + history[i].Name;

                    writer.WriteLine(line);
                }

                writer.Close();

                MessageBox.Show(Properties.Resources.Message_History_Export_Success, Properties.Resources.MessageTitle_History_Export);
            }
            catch (Exception) {
                if (writer != null) {
                    try { writer.Dispose(); } catch (IOException) { }
                }
                MessageBox.Show(Properties.Resources.Message_History_Export_Fail, Properties.Resources.MessageTitle_History_Export, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
