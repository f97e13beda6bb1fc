/*
 * Shows the device's parameters as rows in one or more list views, each on its own tab, and lets
 * the user open an edit dialog for one parameter at a time. On load the tabs and rows are built
 * from the device's parameter list, and then a device read is started; when the read finishes,
 * UpdateViewData fills in the Value and Comment cells from the IEditableItem kept in each row's
 * Tag. m_lstListViews is filled in the same order as the tab pages, so a tab index selects its
 * list view. After a successful edit, every shown parameter is read again, the rows are redrawn,
 * and ParameterChanged is raised with the edited address.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using log4net;
using AlriNo.Properties;
using NetworkModule;

namespace AlriNo
{
    public partial class SubFormParamList : Form, ISubForm
    {
        /// <summary>
        /// Raised only after an edit dialog closes with OK, carrying the edited parameter's
        /// address.
        /// </summary>
        public event EventHandler<ParameterChangedEventArgs> ParameterChanged;

        #region Constructor

        /// <summary>
        /// sParamKeyName is accepted but not used here. The event subscription below must be paired
        /// with the removal in CloseView, or the device keeps a reference to this form and calls it
        /// after it closes.
        /// </summary>
        public SubFormParamList(IDeviceParameter device, string sParamKeyName)
        {
            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");

            m_TargetDevice = device;

            // SubForm과 Device의 변수를 연결시킨다.
            m_TargetDevice.ParameterLoadingComplete += DeviceLoadingComplete;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rows must exist before loading starts, because UpdateViewData only fills rows that are
        /// already there.
        /// </summary>
        private void SubFormParamList_Load(object sender, EventArgs e)
        {
            InitializeViewData();
            StartInitialLoading();
        }

        /// <summary>
        /// Unsubscribes from the device on every close, matching the subscription made in the
        /// constructor.
        /// </summary>
        private void SubFormParamList_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseView();
        }

        /// <summary>
        /// Indexes shared by the columns and by each row's SubItems. MAX_COLS is the column count,
        /// used to create columns and to pad sub-items.
        /// </summary>
        private enum COLUMN
        {
            COL_NO,
            COL_NAME,
            COL_VALUE,
            COL_COMMENT,
            MAX_COLS
        }

        #endregion

        #region Member Methods of ISubForm

        /// <summary>
        /// View의 초기화를 수행한다.
        /// </summary>
        public void InitializeViewData()
        {
            // The checked state of the Group menu item picks the layout: unchecked gives one tab
            // with all parameters, checked gives one tab per category.
            if (menuitemParamListGroup.Checked == false)
            {
                InitializeSingleTabParamView();
            }
            else
            {
                InitializeMultiTabParamView();
            }
        }

        /// <summary>
        /// 초기 Device읽기 오퍼레이션을 시작한다.
        /// </summary>
        public void StartInitialLoading()
        {
            // UpdateViewData is passed as the completion callback, so the rows fill in when the
            // initial load finishes.
            m_TargetDevice.StartLoadParameter(UpdateViewData, false);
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
            // Walks every tab's list view. Rows whose Tag is null are skipped, so only rows built
            // from a parameter are touched.
            foreach (ListView lv in m_lstListViews)
            {
                for (int row = 0; row < lv.Items.Count; row++)
                {
                    IEditableItem param = (IEditableItem)lv.Items[row].Tag;
                    if (param == null)
                    {
                        continue;
                    }

                    lv.Items[row].SubItems[(int)COLUMN.COL_VALUE].Text = param.ToString();
                    lv.Items[row].SubItems[(int)COLUMN.COL_COMMENT].Text = param.Comment();
                    // A value that differs from its default is shown in bold. Coloring each cell
                    // on its own works only because every row sets UseItemStyleForSubItems to
                    // false when it is built.
                    lv.Items[row].SubItems[(int)COLUMN.COL_VALUE].Font = param.SameWithDefaultValue ? lv.Font : (m_BoldFont ?? (m_BoldFont = new Font(lv.Font, FontStyle.Bold)));
                    // Parameters flagged as Modified are shown in blue; all others use the normal
                    // control text color.
                    lv.Items[row].SubItems[(int)COLUMN.COL_VALUE].ForeColor = param.Modified ? Color.Blue : SystemColors.ControlText;
                }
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
            m_TargetDevice.ParameterLoadingComplete -= DeviceLoadingComplete;
        }

        #endregion

        private void contextMenuStripParam_Opening(object sender, CancelEventArgs e)
        {
            ListView selectedListView = null;

            // The bounds check also covers SelectedIndex -1, which occurs when there are no tabs.
            // It relies on m_lstListViews matching the tab order.
            if ((tabControlParams.SelectedIndex >= 0) && (tabControlParams.SelectedIndex < m_lstListViews.Count))
            {
                selectedListView = m_lstListViews[tabControlParams.SelectedIndex];
            }

            // Edit is enabled only when the current tab's list has a selected row. Reload and
            // Group stay enabled.
            menuitemParamListEdit.Enabled = ((selectedListView != null) && (selectedListView.SelectedItems.Count > 0));
        }

        private void menuitemParamListEdit_Click(object sender, EventArgs e)
        {
            ListView selectedListView = null;

            if ((tabControlParams.SelectedIndex >= 0) && (tabControlParams.SelectedIndex < m_lstListViews.Count))
            {
                selectedListView = m_lstListViews[tabControlParams.SelectedIndex];
            }

            if (selectedListView == null)
            {
                return;
            }

            if (selectedListView.SelectedItems.Count <= 0)
            {
                return;
            }

            // While the device reports IsParamUpdateBlocked as true, editing is refused with a busy
            // message. The double-click and Enter handlers make the same check.
            if (m_TargetDevice.IsParamUpdateBlocked == true)
            {
                MessageBox.Show(Resources.Message_Motor_Busy, Resources.MessageTitle_ParamWrite, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // MultiSelect is off, so SelectedItems holds at most one row.
            EditParameter(selectedListView.SelectedItems[0]);
        }

        private void menuitemParamListReload_Click(object sender, EventArgs e)
        {
            // Passes no callback, so the rows are refreshed only through the DeviceLoadingComplete
            // event handler.
            m_TargetDevice.StartLoadParameter(null, true);
        }

        private void menuitemParamListGroup_Click(object sender, EventArgs e)
        {
            // Flips the layout choice and then rebuilds the tabs. The new rows have empty Value
            // and Comment cells, so UpdateViewData must run after InitializeViewData.
            menuitemParamListGroup.Checked = !menuitemParamListGroup.Checked;

            InitializeViewData();
            UpdateViewData();
        }

        private void listViewParam_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView lv = sender as ListView;

            // Only a left double-click with a selected row opens the editor.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (lv == null)
            {
                return;
            }

            if (lv.SelectedItems.Count <= 0)
            {
                return;
            }

            if (m_TargetDevice.IsParamUpdateBlocked == true)
            {
                MessageBox.Show(Resources.Message_Motor_Busy, Resources.MessageTitle_ParamWrite, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            EditParameter(lv.SelectedItems[0]);
        }

        private void listViewParam_KeyDown(object sender, KeyEventArgs e)
        {
            ListView lv = sender as ListView;

            // Only the Enter key triggers editing. e.Handled is set only after an edit has been
            // attempted, so the early returns leave the key unhandled.
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            if (lv == null)
            {
                return;
            }

            if (lv.SelectedItems.Count <= 0)
            {
                return;
            }

            if (m_TargetDevice.IsParamUpdateBlocked == true)
            {
                MessageBox.Show(Resources.Message_Motor_Busy, Resources.MessageTitle_ParamWrite, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            EditParameter(lv.SelectedItems[0]);

            // Handle the key so the ding won't sound.  
            e.Handled = true;
        }

        /// <summary>
        /// Opens a modal edit dialog for the row's parameter. Nothing changes in the view when the
        /// dialog is cancelled.
        /// </summary>
        private void EditParameter(ListViewItem item)
        {
            IEditableItem param = (IEditableItem)item.Tag;
            if (param == null)
            {
                return;
            }

            using (FormEditValue form = new FormEditValue(m_TargetDevice, param))
            {
                // On OK, the order is: re-read the device values, redraw every row from them, and then
                // notify listeners.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // 파라메터 데이터 갱신
                    RefreshParameters();

                    // 화면 업데이트
                    UpdateViewData();

                    // 상위에 통지
                    if (ParameterChanged != null)
                    {
                        // Builds the arguments with the single-address constructor, so RegAddressList
                        // holds exactly one entry.
                        ParameterChanged(this, new ParameterChangedEventArgs(param.Address));
                    }
                }
            }
        }

        /// <summary>
        /// Clears both the tabs and m_lstListViews together, so they stay in step. It then builds
        /// one tab holding every parameter in the order of m_TargetDevice.ParameterList.
        /// </summary>
        private void InitializeSingleTabParamView()
        {
            // 모든 원소 삭제
            // The focus leaves the pages first: under Mono, removing the page that holds the focus
            // moves it to the tab control while its selected page is already gone, and that throws.
            tabControlParams.Focus();
            tabControlParams.TabPages.Clear();
            m_lstListViews.Clear();

            // 새로운 탭페이지 생성
            TabPage tpParams = new TabPage(Resources.String_Keyword_All_Parameters);
            ListView lvParams = new ListView();

            lvParams.View = View.Details;
            lvParams.FullRowSelect = true;
            lvParams.GridLines = true;
            lvParams.MultiSelect = false;
            lvParams.ShowGroups = false;

            // Adds blank headers until there are MAX_COLS (4) columns, so the indexed header
            // assignments below cannot go out of range.
            while (lvParams.Columns.Count < (int)COLUMN.MAX_COLS)
            {
                lvParams.Columns.Add("");
            }

            lvParams.Columns[(int)COLUMN.COL_NO].Text = "No";
            lvParams.Columns[(int)COLUMN.COL_NAME].Text = "Name";
            lvParams.Columns[(int)COLUMN.COL_VALUE].Text = "Value";
            lvParams.Columns[(int)COLUMN.COL_COMMENT].Text = "Comment";

            lvParams.Columns[(int)COLUMN.COL_VALUE].TextAlign = HorizontalAlignment.Right;
            lvParams.Columns[(int)COLUMN.COL_COMMENT].TextAlign = HorizontalAlignment.Center;

            lvParams.Columns[(int)COLUMN.COL_NO].Width = 50;
            lvParams.Columns[(int)COLUMN.COL_NAME].Width = 250;
            lvParams.Columns[(int)COLUMN.COL_VALUE].Width = 100;
            lvParams.Columns[(int)COLUMN.COL_COMMENT].Width = 200;

            // Each dynamically created list view shares the form's single context menu and event
            // handlers. The Opening and Click handlers find the active list through the selected
            // tab.
            lvParams.ContextMenuStrip = contextMenuStripParam;
            lvParams.KeyDown += new KeyEventHandler(listViewParam_KeyDown);
            lvParams.MouseDoubleClick += new MouseEventHandler(listViewParam_MouseDoubleClick);

            foreach (IEditableItem param in m_TargetDevice.ParameterList)
            {
                ListViewItem item = new ListViewItem();
                // Needed so that the per-cell Font and ForeColor set in UpdateViewData are
                // applied, instead of the row's style.
                item.UseItemStyleForSubItems = false;

                // The Tag is the only link from a row back to its parameter; editing and
                // refreshing both read it.
                item.Tag = param;

                // item은 반드시 column 수 만큼의 sub item을 가지고 있어야 한다.
                item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int)COLUMN.MAX_COLS).ToArray());

                // SubItems index 0 is the item's own text, so the address fills the first column.
                // Value and Comment stay empty until UpdateViewData runs.
                item.SubItems[(int)COLUMN.COL_NO].Text = param.AddressString;
                item.SubItems[(int)COLUMN.COL_NAME].Text = param.Name;
                
                lvParams.Items.Add(item);
            }

            // Only the No column fits itself to its content; the other columns keep their fixed
            // widths.
            lvParams.Columns[(int)COLUMN.COL_NO].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            m_lstListViews.Add(lvParams);

            tpParams.Controls.Add(lvParams);
            lvParams.Dock = DockStyle.Fill;

            tabControlParams.TabPages.Add(tpParams);
        }

        /// <summary>
        /// Builds one tab per category returned by GetParameterCategoryList, in that order, each
        /// with the same column layout as the single-tab view. A parameter appears on whichever tab
        /// its category list places it.
        /// </summary>
        private void InitializeMultiTabParamView()
        {
            // 모든 원소 삭제
            // The focus leaves the pages first: under Mono, removing the page that holds the focus
            // moves it to the tab control while its selected page is already gone, and that throws.
            tabControlParams.Focus();
            tabControlParams.TabPages.Clear();
            m_lstListViews.Clear();

            foreach (int iCategory in m_TargetDevice.GetParameterCategoryList())
            {
                TabPage tpParams = new TabPage(m_TargetDevice.GetParameterCategoryName(iCategory));
                ListView lvParams = new ListView();

                lvParams.View = View.Details;
                lvParams.FullRowSelect = true;
                lvParams.GridLines = true;
                lvParams.MultiSelect = false;
                lvParams.ShowGroups = false;

                while (lvParams.Columns.Count < (int)COLUMN.MAX_COLS)
                {
                    lvParams.Columns.Add("");
                }

                lvParams.Columns[(int)COLUMN.COL_NO].Text = "No";
                lvParams.Columns[(int)COLUMN.COL_NAME].Text = "Name";
                lvParams.Columns[(int)COLUMN.COL_VALUE].Text = "Value";
                lvParams.Columns[(int)COLUMN.COL_COMMENT].Text = "Comment";

                lvParams.Columns[(int)COLUMN.COL_VALUE].TextAlign = HorizontalAlignment.Right;
                lvParams.Columns[(int)COLUMN.COL_COMMENT].TextAlign = HorizontalAlignment.Center;

                lvParams.Columns[(int)COLUMN.COL_NO].Width = 50;
                lvParams.Columns[(int)COLUMN.COL_NAME].Width = 250;
                lvParams.Columns[(int)COLUMN.COL_VALUE].Width = 100;
                lvParams.Columns[(int)COLUMN.COL_COMMENT].Width = 200;

                lvParams.ContextMenuStrip = contextMenuStripParam;
                lvParams.KeyDown += new KeyEventHandler(listViewParam_KeyDown);
                lvParams.MouseDoubleClick += new MouseEventHandler(listViewParam_MouseDoubleClick);

                // Rows come from the category's own parameter list rather than from the full
                // ParameterList.
                foreach (IEditableItem param in m_TargetDevice.GetParameterList(iCategory))
                {
                    ListViewItem item = new ListViewItem();
                    item.UseItemStyleForSubItems = false;

                    item.Tag = param;

                    // item은 반드시 column 수 만큼의 sub item을 가지고 있어야 한다.
                    item.SubItems.AddRange(Enumerable.Repeat(string.Empty, (int)COLUMN.MAX_COLS).ToArray());

                    item.SubItems[(int)COLUMN.COL_NO].Text = param.AddressString;
                    item.SubItems[(int)COLUMN.COL_NAME].Text = param.Name;

                    lvParams.Items.Add(item);
                }

                lvParams.Columns[(int)COLUMN.COL_NO].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

                m_lstListViews.Add(lvParams);

                tpParams.Controls.Add(lvParams);
                lvParams.Dock = DockStyle.Fill;

                tabControlParams.TabPages.Add(tpParams);
            }
        }

        /// <summary>
        /// Asks the device to read every parameter shown on any tab, passing false, so that
        /// UpdateViewData can then show the current values.
        /// </summary>
        private void RefreshParameters()
        {
            foreach (ListView lv in m_lstListViews)
            {
                for (int row = 0; row < lv.Items.Count; row++)
                {
                    IEditableItem param = (IEditableItem)lv.Items[row].Tag;
                    if (param == null)
                    {
                        continue;
                    }

                    m_TargetDevice.ReadParameterValue(param, false);
                }
            }
        }

        #region Private Data Member

        private readonly ILog m_UILogger;

        // 대상
        private readonly IDeviceParameter m_TargetDevice;
        /// <summary>
        /// Holds one list view per tab page, at the same index as its tab, and is rebuilt each time
        /// the layout is initialized.
        /// </summary>
        private List<ListView> m_lstListViews = new List<ListView>();

        // Bold font shared by every value cell that differs from its default.
        private Font m_BoldFont;

        /// <summary>
        /// Carries the addresses of the parameters that changed. The parameterless constructor
        /// gives an empty list.
        /// </summary>
        public class ParameterChangedEventArgs : EventArgs
        {
            private List<uint> lstRegAddress;

            public List<uint> RegAddressList
            {
                get { return lstRegAddress; }
            }

            public ParameterChangedEventArgs()
            {
                lstRegAddress = new List<uint>();
            }


            public ParameterChangedEventArgs(uint address)
            {
                lstRegAddress = new List<uint>();
                lstRegAddress.Add(address);
            }

            /// <summary>
            /// Stores the caller's list itself and not a copy, so later changes to it show through
            /// RegAddressList; a null argument is stored as null.
            /// </summary>
            public ParameterChangedEventArgs(List<uint> lstregs)
            {
                lstRegAddress = lstregs;
            }
        }

        #endregion
    }
}
