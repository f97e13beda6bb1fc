/*
 * Shows the diagnosis history of one EtherCAT servo device in a details list with Type, Time and
 * Message columns and an icon per row. On load the columns are built first, and then
 * UpdateViewData runs LoadDiagHistory, which hands off to UpdateDiagTable. Three flags hold
 * whether information, warning and error entries are shown. The context menu's toggles flip these
 * flags and call UpdateDiagTable, and the menu's Opening handler copies them into the check marks.
 * Refresh clears the list before loading again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;

using NetworkModule;

namespace AlriNo
{
    /// <summary>
    /// EtherCAT Drive인 경우에만 성립, EtherCAT Servo Axis에 대한 Diagnosis History를 보여주는 Dialog
    /// </summary>
    public partial class SubFormEtherCATDiagHistory : Form, ISubForm
    {
        /// <summary>
        /// SubFormEtherCATDiagHistory의 Column 정의
        /// </summary>
        private enum DIAGNOSISVIEW_COLUMNS : int
        {
            /// <summary>
            /// Values follow the order in which InitializeViewData adds the columns: Type 0, Time
            /// 1, Message 2, so MAX_COLS equals the column count, 3.
            /// </summary>
            COL_TYPE = 0,
            COL_TIME,
            COL_MSG,
            MAX_COLS
        };

        /// <summary>
        /// UI 속성값 Editing을 기록하기 위해 생성된 UIMessageLogger
        /// </summary>
        private readonly log4net.ILog m_UILogger;

        /// <summary>
        /// Diagnosis History를 표시할 대상 EtherCAT Device
        /// </summary>
        private readonly DeviceSPEED_EtherCAT m_TargetDevice;

        /// <summary>
        /// Diagnosis History의 Type 중 Information이 표시될 지 여부
        /// </summary>
        private bool m_bShowDiagInfo = true;
        /// <summary>
        /// Diagnosis History의 Type 중 Warning이 표시될 지 여부
        /// </summary>
        private bool m_bShowDiagWarning = true;
        /// <summary>
        /// Diagnosis History의 Type 중 Error가 표시될 지 여부
        /// </summary>
        private bool m_bShowDiagError = true;

        /// <summary>
        /// 생성자 SubFormEtherCATDiagHistory
        /// 대상 EtherCAT Device의 Diagnosis History를 보여주기 위한 Dialog이다.
        /// </summary>
        public SubFormEtherCATDiagHistory(DeviceSPEED_EtherCAT device)
        {
            // Must run first, because it creates listViewDiagnosis and the menu items that the
            // lines below touch.
            InitializeComponent();

            // log4net returns the same logger instance for the name "UI", so this form writes to
            // the same log as any other code that asks for that name.
            m_UILogger = log4net.LogManager.GetLogger("UI");

            // Set only here, so the form stays bound to one device for its whole lifetime.
            m_TargetDevice = device;
            // The device holds this handler until CloseView runs on FormClosing.
            m_TargetDevice.EtherCATObjectLoadingComplete += DeviceLoadingComplete;

            // ListView does not expose DoubleBuffered publicly, so reflection sets the protected
            // property to reduce flicker when many rows repaint.
            listViewDiagnosis.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listViewDiagnosis, true, null);
            
            // Image들을 포함할 ImageList를 정의한다.
            listViewDiagnosis.View = View.Details;
            listViewDiagnosis.FullRowSelect = true;
            listViewDiagnosis.MultiSelect = false;
            // The image indices come from the order of AddRange: 0 is information, 1 is warning
            // and 2 is error. Reordering these images changes which icon each index shows.
            listViewDiagnosis.SmallImageList = new ImageList();
            listViewDiagnosis.SmallImageList.Images.AddRange(new Image[] { Properties.Resources.icon_info,
                                                                           Properties.Resources.icon_warning,
                                                                           Properties.Resources.icon_error});
        }

        /// <summary>
        /// SubFormEtherCATDiagHistory의 LOAD EVENT
        /// </summary>
        private void SubFormEtherCATDiagHistory_Load(object sender, EventArgs e)
        {
            // The columns must exist before any rows are loaded, so this order matters.
            InitializeViewData();
            StartInitialLoading();
        }

        /// <summary>
        /// SubFormEtherCATDiagHistory의 Form Close EVENT
        /// </summary>
        private void SubFormEtherCATDiagHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Routes closing through the ISubForm hook, so cleanup for this form belongs in
            // CloseView.
            CloseView();
        }

        #region Implementation of ISubForm

        /// <summary>
        /// Diagnosis History List Control의 Column을 정의하는 함수
        /// </summary>
        public void InitializeViewData()
        {
            // Clearing first means a repeated call replaces the three columns instead of adding
            // another three.
            listViewDiagnosis.Columns.Clear();

            listViewDiagnosis.Columns.AddRange(new ColumnHeader[] {
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATDIAG_Type},
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATDIAG_Time},
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATDIAG_Message}
        });
        }

        /// <summary>
        /// 초기 Data Loading에 대해 시작하는 함수 
        /// </summary>
        public void StartInitialLoading()
        {
            // The initial load goes through the same path as later updates.
            UpdateViewData();
        }

        /// <summary>
        /// 초기 Data Loading 완료에 대한 처리를 수행하는 함수
        /// </summary>
        public void DeviceLoadingComplete(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        /// <summary>
        /// 최신 Data에 대해 Update를 수행하는 함수
        /// </summary>
        public void UpdateViewData()
        {
            // This is the same LoadDiagHistory call that Refresh makes.
            LoadDiagHistory();
        }

        /// <summary>
        /// Device의 Cyclic 정보 Update를 수행하는 함수
        /// </summary>
        public void CyclicUpdateViewData()
        {

        }

        /// <summary>
        /// View가 Close될 때의 처리를 수행하는 함수
        /// </summary>
        public void CloseView()
        {
            m_TargetDevice.EtherCATObjectLoadingComplete -= DeviceLoadingComplete;
        }

        #endregion Implementation of ISubForm

        /// <summary>
        /// contextMenuStripDiagHistory의 Opening 함수
        /// contextMenuStripDiagHistory가 Open될 때의 정책을 설정하는 함수 
        /// </summary>
        private void contextMenuStripDiagHistory_Opening(object sender, CancelEventArgs e)
        {
            // The check marks are rewritten from the flags each time the menu opens, so the flags
            // stay the only record of what is shown.
            menuitemDiagHistoryShowInfo.Checked = m_bShowDiagInfo;
            menuitemDiagHistoryShowWarning.Checked = m_bShowDiagWarning;
            menuitemDiagHistoryShowError.Checked = m_bShowDiagError;
        }

        /// <summary>
        /// contextMenuStripDiagHistory의 Refresh Click
        /// </summary>
        private void menuitemDiagHistoryRefresh_Click(object sender, EventArgs e)
        {
            listViewDiagnosis.Items.Clear();
            LoadDiagHistory();
        }

        /// <summary>
        /// contextMenuStripDiagHistory의 Show Information Click
        /// </summary>
        private void menuitemDiagHistoryShowInfo_Click(object sender, EventArgs e)
        {
            // Each click flips the flag, for example true to false, and the next menu opening
            // shows the item unchecked.
            m_bShowDiagInfo = !m_bShowDiagInfo;
            UpdateDiagTable();
        }

        /// <summary>
        /// contextMenuStripDiagHistory의 Show Warning Click
        /// </summary>
        private void menuitemDiagHistoryShowWarning_Click(object sender, EventArgs e)
        {
            // The warning flag is handled the same way as the information flag.
            m_bShowDiagWarning = !m_bShowDiagWarning;
            UpdateDiagTable();
        }

        /// <summary>
        /// contextMenuStripDiagHistory의 Show Error Click
        /// </summary>
        private void menuitemDiagHistoryShowError_Click(object sender, EventArgs e)
        {
            // The error flag is handled the same way as the other two flags.
            m_bShowDiagError = !m_bShowDiagError;
            UpdateDiagTable();
        }

        /// <summary>
        /// Diagnosis History Table 정보를 Read하는 함수
        /// </summary>
        private void LoadDiagHistory()
        {
            // Reached both from UpdateViewData and from Refresh, and ends in the same table update
            // that the show and hide toggles call. The history is read from object 0x10F3, so the
            // objects are loaded first; their completion comes back here through
            // DeviceLoadingComplete.
            m_TargetDevice.StartLoadEtherCATObject(() => m_TargetDevice.ReloadDiagnosisHistory(), false);
            UpdateDiagTable();
        }

        /// <summary>
        /// Diagnosis History Table 정보를 Display하는 함수
        /// </summary>
        private void UpdateDiagTable()
        {
            listViewDiagnosis.BeginUpdate();
            listViewDiagnosis.Items.Clear();
            foreach (DIAGNOSIS_MESSAGE message in m_TargetDevice.DiagnosisHistoryList)
            {
                // The image index follows the type: 0 information, 1 warning, 2 error.
                if ((message.Type == DIAGNOSIS_MESSAGE.TYPE.INFO && !m_bShowDiagInfo)
                    || (message.Type == DIAGNOSIS_MESSAGE.TYPE.WARNING && !m_bShowDiagWarning)
                    || (message.Type == DIAGNOSIS_MESSAGE.TYPE.ERROR && !m_bShowDiagError))
                    continue;

                listViewDiagnosis.Items.Add(new ListViewItem(new[] { message.Type.ToString(), message.Time.ToString(@"d\.hh\:mm\:ss\.fff"), message.Message }, (int)message.Type));
            }
            listViewDiagnosis.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listViewDiagnosis.EndUpdate();
        }
    }
}
