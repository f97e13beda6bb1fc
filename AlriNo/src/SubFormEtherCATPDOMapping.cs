/*
 * Shows which PDO mapping object the drive has assigned for transmit and for receive, and what
 * each entry of that object maps. The Tx side reads 0x1C13 sub 1 and the Rx side reads 0x1C12 sub
 * 1 to get the assigned mapping index, shown in a label. When that index falls in the expected
 * range, UpdatePDOMapTable rebuilds the list from it. Each entry is decoded into a bit length, a
 * subindex and a mapped index, and the mapped object's name is looked up through FindECATObject.
 * Both lists are rebuilt on the load callback and on the device's loading-complete event.
 */
using log4net;
using NetworkModule;
using System;
using System.Windows.Forms;
using System.Linq;

namespace AlriNo
{
    public partial class SubFormEtherCATPDOMapping : Form, ISubForm
    {
        private readonly ILog m_UILogger;
        private readonly DeviceSPEED_EtherCAT m_TargetDevice;

        /// <summary>
        /// These values index each row's SubItems, so their order must match the order in which the
        /// constructor adds the columns.
        /// </summary>
        private enum COLUMNS
        {
            COL_NO,
            COL_INDEX,
            COL_LENGTH,
            COL_NAME,
            MAX_COLS
        }
        public SubFormEtherCATPDOMapping( DeviceSPEED_EtherCAT device )
        {
            InitializeComponent();
            m_UILogger = LogManager.GetLogger("UI");
            m_TargetDevice = device;
            m_TargetDevice.EtherCATObjectLoadingComplete += DeviceLoadingComplete;
            // Four columns: an untitled number column, then index, length and name.
            listViewTxPDO.Columns.AddRange( new[]
            {
                new ColumnHeader(){ Text = "" },
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATOBJ_Index },
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATOBJ_Length },
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATOBJ_Name },
            });
            listViewRxPDO.Columns.AddRange(new[]
            {
                new ColumnHeader(){ Text = "" },
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATOBJ_Index },
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATOBJ_Length },
                new ColumnHeader(){ Text = Properties.Resources.String_Keywrd_ECATOBJ_Name },
            });

            // A placeholder "count 0" row is shown until the device data arrives. A new
            // ListViewItem already holds its own text as subitem 0, so after AddRange the row has
            // one entry more than there are columns.
            ListViewItem newTxPDOItem = new ListViewItem();
            newTxPDOItem.SubItems.AddRange(Enumerable.Repeat(String.Empty, listViewTxPDO.Columns.Count).ToArray());
            newTxPDOItem.SubItems[(int)COLUMNS.COL_NO].Text = AlriNo.Properties.Resources.String_Keywrd_ECATOBJ_PDOCount;
            newTxPDOItem.SubItems[(int)COLUMNS.COL_INDEX].Text = "0";
            listViewTxPDO.Items.Add(newTxPDOItem);

            ListViewItem newRxPDOItem = new ListViewItem();
            newRxPDOItem.SubItems.AddRange(Enumerable.Repeat(String.Empty, listViewTxPDO.Columns.Count).ToArray());
            newRxPDOItem.SubItems[(int)COLUMNS.COL_NO].Text = AlriNo.Properties.Resources.String_Keywrd_ECATOBJ_PDOCount;
            newRxPDOItem.SubItems[(int)COLUMNS.COL_INDEX].Text = "0";
            listViewRxPDO.Items.Add(newRxPDOItem);
        }

        #region View Events Handlers
        private void SubFormEtherCATPDOMapping_Load(object sender, EventArgs e)
        {
            InitializeViewData();
            StartInitialLoading();
        }

        private void SubFormEtherCATPDOMapping_FormClosing( object sender, FormClosingEventArgs e )
        {
            CloseView();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Escape even while a list has focus. When the form is
        /// shown modally, setting DialogResult closes it.
        /// </summary>
        private void SubFormEtherCATPDOMapping_KeyDown(object sender, KeyEventArgs e)
        {
            if ( e.KeyCode == Keys.Escape )
                DialogResult = DialogResult.Cancel;
        }
        #endregion View Events Handlers

        #region ISubForm

        /// <summary>
        /// Nothing is built here, because the columns and placeholder rows are made in the
        /// constructor.
        /// </summary>
        public void InitializeViewData()
        {
        }

        public void StartInitialLoading()
        {
            m_TargetDevice.StartLoadEtherCATObject(UpdateViewData, false);
        }

        public void DeviceLoadingComplete(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        public void UpdateViewData()
        {
            // Both Tx and Rx tables are rebuilt on every call.
            InitECATPDOMappingList();
        }

        public void CyclicUpdateViewData()
        {
            // no cyclic data
        }

        public void CloseView()
        {
            m_TargetDevice.EtherCATObjectLoadingComplete -= DeviceLoadingComplete;
        }
        #endregion ISubForm

        private void InitECATPDOMappingList()
        {
            // Only sub 1 is read, so only the first assigned Tx mapping object is shown.
            var obj1C13 = m_TargetDevice.FindECATObject(0x1C13, 1);
            if ( obj1C13 != null )
            {
                ushort pdoTxMappingIndex = (ushort)obj1C13.Value;
                labelTxPDOAssign.Text = String.Format("0x{0:X4}", pdoTxMappingIndex);
                // Outside 0x1A00–0x1BFF the label still shows the index, but the list keeps its
                // earlier rows.
                if (pdoTxMappingIndex >= 0x1A00 && pdoTxMappingIndex < 0x1C00)
                    UpdatePDOMapTable(listViewTxPDO, pdoTxMappingIndex);
            }
            var obj1C12 = m_TargetDevice.FindECATObject(0x1C12, 1);
            if ( obj1C12 != null )
            {
                ushort pdoRxMappingIndex = (ushort)obj1C12.Value;
                labelRxPDOAssign.Text = String.Format("0x{0:X4}", pdoRxMappingIndex);
                // Rx mapping objects must lie in 0x1600–0x17FF to be listed.
                if (pdoRxMappingIndex >= 0x1600 && pdoRxMappingIndex < 0x1800)
                    UpdatePDOMapTable(listViewRxPDO, pdoRxMappingIndex);
            }
        }
        /// <summary>
        /// Lists the entries of one mapping object. Row one holds the entry count from sub 0, then
        /// one row per sub 1..count.
        /// </summary>
        private void UpdatePDOMapTable(ListView lstviewTarget, UInt16 idPDOAssigned)
        {
            lstviewTarget.BeginUpdate();
            // Clears every row, including the constructor's placeholder.
            lstviewTarget.Items.Clear();
            var obj1xxxSub00 = m_TargetDevice.FindECATObject(idPDOAssigned, 0);
            if ( obj1xxxSub00 != null )
            {
                // Sub 0 holds the number of mapped entries.
                byte pdoCount = (byte)obj1xxxSub00.Value;
                ListViewItem newItem = new ListViewItem();
                newItem.SubItems.AddRange( Enumerable.Repeat( String.Empty, lstviewTarget.Columns.Count).ToArray() );
                newItem.SubItems[(int)COLUMNS.COL_NO].Text = AlriNo.Properties.Resources.String_Keywrd_ECATOBJ_PDOCount;
                newItem.SubItems[(int)COLUMNS.COL_INDEX].Text = pdoCount.ToString();
                lstviewTarget.Items.Add(newItem);
                // start looping for PDO
                for (byte pdoIndex = 1; pdoIndex <= pdoCount; ++pdoIndex)
                {
                    var objPDOn = m_TargetDevice.FindECATObject(idPDOAssigned, pdoIndex);
                    ListViewItem newItemPDO = new ListViewItem();
                    newItemPDO.SubItems.AddRange(Enumerable.Repeat(String.Empty, lstviewTarget.Columns.Count).ToArray());
                    newItemPDO.SubItems[(int)COLUMNS.COL_NO].Text = pdoIndex.ToString();
                    if ( objPDOn != null )
                    {
                        //   xxxxxxxx    xxxxxxxx     xxxxxxxxxxxxxxxx
                        // <  length  > < subindex >  < mapped index >
                        var leData = BitConverter.GetBytes(objPDOn.Value);
                        // For a 32-bit entry 0x60410010, the bytes come out low byte first as 10
                        // 00 41 60. That gives a length of 0x10 = 16 bits, subindex 0 and index
                        // 0x6041.
                        var objLength = leData[0];
                        var objSubindex = leData[1];
                        var objIndex = (ushort)((leData[3] << 8) | leData[2]);
                        // Subindex 0 shows only the index, e.g. "0x6041". Otherwise the subindex
                        // is appended, e.g. "0x6041 Sub 2".
                        if (objSubindex == 0)
                            newItemPDO.SubItems[(int)COLUMNS.COL_INDEX].Text = String.Format("0x{0:X4}", objIndex);
                        else
                            newItemPDO.SubItems[(int)COLUMNS.COL_INDEX].Text = String.Format("0x{0:X4} Sub {1}", objIndex, objSubindex);
                        newItemPDO.SubItems[(int)COLUMNS.COL_LENGTH].Text = String.Format("{0} bit", objLength);
                        // If the mapped object is not in the device list, its name cell stays
                        // blank.
                        var mappedObject = m_TargetDevice.FindECATObject(objIndex, objSubindex);
                        if ( mappedObject != null )
                        {
                            newItemPDO.SubItems[(int)COLUMNS.COL_NAME].Text = mappedObject.Name;
                        }
                    }
                    else
                    {
                        // A missing entry still gets a numbered row, with the error text in the
                        // name column.
                        newItemPDO.SubItems[(int)COLUMNS.COL_NAME].Text = "(READ ERROR!)";
                    }
                    lstviewTarget.Items.Add(newItemPDO);
                }
                // Columns are resized only after all rows are added, and only in the branch where
                // sub 0 was found.
                foreach (var eachColumn in lstviewTarget.Columns.OfType<ColumnHeader>())
                {
                    eachColumn.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    eachColumn.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
            else
            {
                // If sub 0 cannot be read, the list holds just this error row and columns keep
                // their widths.
                lstviewTarget.Items.Add("(READ ERROR!)");
            }
            // Pairs with the BeginUpdate above in both branches, so the list always redraws.
            lstviewTarget.EndUpdate();
        }
    }
}
