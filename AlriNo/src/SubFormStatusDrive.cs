/*
 * Shows a drive's status values, analog voltage, temperature, direct I/O bits and network command
 * and status bits, and redraws only what has changed. The constructor gathers the designer
 * controls into arrays indexed by slot or bit and subscribes to the device's loading event. On
 * Load, InitializeViewData sets captions, visibility and the first values, then device loading
 * starts. CyclicUpdateViewData is called from outside; it compares each raw value or 16-bit word
 * with a saved copy and writes only those that differ. InitializeViewData must run first so the
 * saved copies match the text on screen.
 */
using System;
using System.Windows.Forms;
using log4net;
using NetworkModule;

namespace AlriNo
{
    public partial class SubFormStatusDrive : Form, ISubForm
    {
        /// <summary>
        /// The three label arrays run in parallel: slot i holds the name, unit and value of one
        /// item, with slots 0–5 for position values, 6 for the analog input and 7 for temperature.
        /// </summary>
        private Label[] m_lstPositionStatusName;
        private Label[] m_lstPositionStatusUnit;
        private Label[] m_lstPositionStatusValue;
        /// <summary>
        /// Last raw value drawn for each slot, sized 8 to match the label arrays; the device's
        /// DriveStatusValue list must not have more than 8 entries.
        /// </summary>
        private int[] m_PositionStatusBackup = new int[8];

        /// <summary>
        /// Node arrays map item index to indicator: 7 direct inputs, 2 direct outputs, 16 network
        /// command bits and 32 status bits split over two arrays of 16.
        /// </summary>
        private UCStatusNode[] m_lstCtrlIOInput;
        private UCStatusNode[] m_lstCtrlIOOutput;
        private UCStatusNode[] m_lstCtrlNETCommand;
        private UCStatusNode[] m_lstCtrlNETStatus1;
        private UCStatusNode[] m_lstCtrlNETStatus2;

        /// <summary>
        /// These saved words start at ushort.MaxValue so that the first cyclic pass usually sees a
        /// change and draws every node; a device word that really is 0xFFFF on that first pass is
        /// not drawn until it changes.
        /// </summary>
        private ushort m_BackupIO = ushort.MaxValue;
        private ushort m_BackupNETCommand = ushort.MaxValue;
        private ushort m_BackupNETStatus1 = ushort.MaxValue;
        private ushort m_BackupNETStatus2 = ushort.MaxValue;

        readonly ILog m_UILogger;


        readonly DeviceSPEED m_TargetDevice;

        public SubFormStatusDrive(DeviceSPEED device)
        {

            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");

            m_TargetDevice = device;
            // This handler stays attached until CloseView removes it when the form closes.
            m_TargetDevice.MotionDataLoadingComplete += DeviceLoadingComplete;
            // The element order must be the same in all three arrays, because InitializeViewData
            // and CyclicUpdateViewData use one index across all of them.
            m_lstPositionStatusName = new Label[] { labelPosStatusName0, labelPosStatusName1, labelPosStatusName2, labelPosStatusName3, labelPosStatusName4, labelPosStatusName5 , labelAnalogName0, labelDriveTemperatureName };
            m_lstPositionStatusUnit = new Label[] { labelPosStatusUnit0, labelPosStatusUnit1, labelPosStatusUnit2, labelPosStatusUnit3, labelPosStatusUnit4, labelPosStatusUnit5 , labelAnalogUnit0, labelDriveTemperatureUnit };
            m_lstPositionStatusValue = new Label[] { labelPosStatus0, labelPosStatus1, labelPosStatus2, labelPosStatus3, labelPosStatus4, labelPosStatus5, labelAnalog0,labelDriveTemperature };

            m_lstCtrlIOInput = new UCStatusNode[] { ucStatusNodeIOIn0, ucStatusNodeIOIn1, ucStatusNodeIOIn2, ucStatusNodeIOIn3, ucStatusNodeIOIn4, ucStatusNodeIOIn5, ucStatusNodeIOIn6 };
            m_lstCtrlIOOutput = new UCStatusNode[] { ucStatusNodeIOOut0, ucStatusNodeIOOut1};
            m_lstCtrlNETCommand = new UCStatusNode[] { ucStatusNodeNETIn0, ucStatusNodeNETIn1, ucStatusNodeNETIn2, ucStatusNodeNETIn3,
                ucStatusNodeNETIn4, ucStatusNodeNETIn5, ucStatusNodeNETIn6, ucStatusNodeNETIn7,
                ucStatusNodeNETIn8, ucStatusNodeNETIn9, ucStatusNodeNETIn10, ucStatusNodeNETIn11 ,ucStatusNodeNETIn12, ucStatusNodeNETIn13, ucStatusNodeNETIn14, ucStatusNodeNETIn15};
            m_lstCtrlNETStatus1 = new UCStatusNode[] { ucStatusNodeNETOut0, ucStatusNodeNETOut1, ucStatusNodeNETOut2, ucStatusNodeNETOut3 ,
                ucStatusNodeNETOut4, ucStatusNodeNETOut5, ucStatusNodeNETOut6, ucStatusNodeNETOut7 ,
                ucStatusNodeNETOut8, ucStatusNodeNETOut9, ucStatusNodeNETOut10, ucStatusNodeNETOut11 ,
                ucStatusNodeNETOut12, ucStatusNodeNETOut13, ucStatusNodeNETOut14, ucStatusNodeNETOut15};
            m_lstCtrlNETStatus2 = new UCStatusNode[] { ucStatusNodeNETOut16, ucStatusNodeNETOut17, ucStatusNodeNETOut18, ucStatusNodeNETOut19,
                ucStatusNodeNETOut20, ucStatusNodeNETOut21, ucStatusNodeNETOut22, ucStatusNodeNETOut23,
                ucStatusNodeNETOut24, ucStatusNodeNETOut25, ucStatusNodeNETOut26, ucStatusNodeNETOut27,
                ucStatusNodeNETOut28, ucStatusNodeNETOut29, ucStatusNodeNETOut30, ucStatusNodeNETOut31};

        }

        /// <summary>
        /// Captions and saved values are set before loading starts, so loading callbacks find a
        /// fully prepared view.
        /// </summary>
        private void SubFormStatusMonitor_Load(object sender, EventArgs e)
        {

            InitializeViewData();
            StartInitialLoading();

        }

        private void SubFormStatusDrive_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseView();
        }

        /// <summary>
        /// Labels and captions come from the device's info lists. Values come from
        /// DriveStatusValue, whose raw numbers also seed the saved copies. Slots or nodes beyond a
        /// list's length are hidden or left blank.
        /// </summary>
        public void InitializeViewData()
        {

            //*********** 아래는 Drive의 Position Status를 보여줌 ***************************/

            int i;
            var lstStatusInfo = m_TargetDevice.DriveStatusInfo;

            for (i = 0; i < lstStatusInfo.Count; i++)
            {
                // An empty name hides the whole row; for example, Name "" hides that slot's name,
                // value and unit labels together.
                bool bShown = lstStatusInfo[i].Name.Length > 0;
                m_lstPositionStatusName[i].Text = lstStatusInfo[i].Name;
                m_lstPositionStatusName[i].Visible = bShown;

                m_lstPositionStatusValue[i].Visible = bShown;
                
                m_lstPositionStatusUnit[i].Text = lstStatusInfo[i].Unit;
                m_lstPositionStatusUnit[i].Visible = bShown;
            }

            // Slots past the info count are hidden. With 6 info entries, slots 6 and 7 (the analog
            // and temperature labels) are hidden.
            for(i = lstStatusInfo.Count; i < m_lstPositionStatusName.Length; i ++ )
            {
                m_lstPositionStatusName[i].Visible = false;
                m_lstPositionStatusValue[i].Visible = false;
                m_lstPositionStatusUnit[i].Visible = false;
            }

            var lstStatusValue = m_TargetDevice.DriveStatusValue;
            for (i = 0; i < lstStatusValue.Count; i++)
            {
                m_lstPositionStatusValue[i].Text = lstStatusValue[i].Value;
                // Seeding the saved copy here means the first cyclic pass rewrites only values
                // that changed after this point.
                m_PositionStatusBackup[i] = lstStatusValue[i].RawValue;
            }

            //*********** 아래는 Direct I/O 값을 Setting ***************************/
            for(i = 0; i < m_TargetDevice.DirectInputStatus.Count; i ++ )
            {
                m_lstCtrlIOInput[i].Caption = m_TargetDevice.DirectInputStatus[i].Title;
            }
            // Nodes with no matching device item get an empty caption, so labels from an earlier
            // device do not stay on screen.
            for(i = m_TargetDevice.DirectInputStatus.Count; i < m_lstCtrlIOInput.Length; i ++ )
            {
                m_lstCtrlIOInput[i].Caption = "";
            }

            for (i = 0; i < m_TargetDevice.DirectOutputStatus.Count; i++)
            {
                m_lstCtrlIOOutput[i].Caption = m_TargetDevice.DirectOutputStatus[i].Title;
            }
            for (i = m_TargetDevice.DirectOutputStatus.Count; i < m_lstCtrlIOOutput.Length; i++)
            {
                m_lstCtrlIOOutput[i].Caption = "";
            }

            //*********** 아래는 Network NET I/O 값을 Setting ***************************/
            for (i = 0; i < m_TargetDevice.NETCommandStatus.Count; i++)
            {
                // Network nodes take their caption from Info.Name, unlike direct I/O nodes, which
                // use Title.
                m_lstCtrlNETCommand[i].Caption = m_TargetDevice.NETCommandStatus[i].Info.Name;
            }
            for (i = m_TargetDevice.NETCommandStatus.Count; i < m_lstCtrlNETCommand.Length; i++)
            {
                m_lstCtrlNETCommand[i].Caption = "";
            }

            for (i = 0; i < m_TargetDevice.NETStatusStatus1.Count; i++)
            {
                m_lstCtrlNETStatus1[i].Caption = m_TargetDevice.NETStatusStatus1[i].Info.Name;
            }
            for (i = m_TargetDevice.NETStatusStatus1.Count; i < m_lstCtrlNETStatus1.Length; i++)
            {
                m_lstCtrlNETStatus1[i].Caption = "";
            }

            for (i = 0; i < m_TargetDevice.NETStatusStatus2.Count; i++)
            {
                m_lstCtrlNETStatus2[i].Caption = m_TargetDevice.NETStatusStatus2[i].Info.Name;
            }
            for (i = m_TargetDevice.NETStatusStatus2.Count; i < m_lstCtrlNETStatus2.Length; i++)
            {
                m_lstCtrlNETStatus2[i].Caption = "";
            }

        }

        public void StartInitialLoading()
        {
            m_TargetDevice.StartLoadMotionData(UpdateViewData, false);
        }

        /// <summary>
        /// Handles MotionDataLoadingComplete from the device and hands off to UpdateViewData.
        /// </summary>
        public void DeviceLoadingComplete(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        public void UpdateViewData()
        {
        }
        /// <summary>
        /// 모든 항목을 강제로 갱신하지 않고, 값의 변화가 있는 항목만 갱신. (0.1s)
        /// </summary>
        public void CyclicUpdateViewData()
        {

            // While disconnected nothing is written, so the screen keeps the last values shown.
            if (m_TargetDevice.Comm.IsConnected)
            {
                var lstStatusValue = m_TargetDevice.DriveStatusValue;
                for (int i = 0; i < lstStatusValue.Count; i++)
                {
                    // The check uses the integer raw value, not the formatted text: with a saved
                    // 100 and a raw 100 nothing happens; a raw 101 updates both the saved copy and
                    // the label.
                    if (m_PositionStatusBackup[i] != lstStatusValue[i].RawValue)
                    {
                        m_PositionStatusBackup[i] = lstStatusValue[i].RawValue;
                        m_lstPositionStatusValue[i].Text = lstStatusValue[i].Value;
                    }
                }

                // Analog voltage and temperature are written on every pass without any saved-copy
                // check, even though they also occupy value slots 6 and 7.
                labelAnalog0.Text = m_TargetDevice.AnalogVoltage.Value;
                labelDriveTemperature.Text = m_TargetDevice.Temperature.Value;
                
                for( int i = 0; i < m_TargetDevice.DirectInputStatus.Count; i ++ )
                {
                    // A caption is rewritten only when the item reports TitleUpdated, so unchanged
                    // captions cost nothing per pass.
                    if(m_TargetDevice.DirectInputStatus[i].TitleUpdated)
                    {
                        m_lstCtrlIOInput[i].Caption = m_TargetDevice.DirectInputStatus[i].Title;
                    }
                }

                for (int i = 0; i < m_TargetDevice.DirectOutputStatus.Count; i++)
                {
                    if (m_TargetDevice.DirectOutputStatus[i].TitleUpdated)
                    {
                        m_lstCtrlIOOutput[i].Caption = m_TargetDevice.DirectOutputStatus[i].Title;
                    }
                }
               
                // One word, DirectIO, covers inputs and outputs together. When DirectIO goes from
                // 0x0001 to 0x0003, all input and output nodes take their Status from their item's
                // Value, not only the bit that changed.
                if(m_BackupIO != m_TargetDevice.DirectIO)
                {
                    m_BackupIO = m_TargetDevice.DirectIO;

                    for( int i = 0; i < m_TargetDevice.DirectInputStatus.Count; i ++ )
                    {
                        m_lstCtrlIOInput[i].Status = m_TargetDevice.DirectInputStatus[i].Value;
                    }
                    for (int i = 0; i < m_TargetDevice.DirectOutputStatus.Count; i++)
                    {
                        m_lstCtrlIOOutput[i].Status = m_TargetDevice.DirectOutputStatus[i].Value;
                    }
                }



                // Same pattern for the network command word: any change refreshes all 16 command
                // nodes from NETCommandStatus.
                if (m_BackupNETCommand != m_TargetDevice.NETCommand)
                {
                    m_BackupNETCommand = m_TargetDevice.NETCommand;

                    for (int i = 0; i < m_TargetDevice.NETCommandStatus.Count; i++)
                    {
                        m_lstCtrlNETCommand[i].Status = m_TargetDevice.NETCommandStatus[i].Value;
                    }
                 }

                // The first status word drives nodes 0–15 through NETStatusStatus1.
                if (m_BackupNETStatus1 != m_TargetDevice.NETStatus1)
                {
                    m_BackupNETStatus1 = m_TargetDevice.NETStatus1;

                    for (int i = 0; i < m_TargetDevice.NETStatusStatus1.Count; i++)
                    {
                        m_lstCtrlNETStatus1[i].Status = m_TargetDevice.NETStatusStatus1[i].Value;
                    }
                }

                // The second status word drives nodes 16–31 through NETStatusStatus2, with its own
                // saved copy so each half refreshes independently.
                if (m_BackupNETStatus2 != m_TargetDevice.NETStatus2)
                {
                    m_BackupNETStatus2 = m_TargetDevice.NETStatus2;

                    for (int i = 0; i < m_TargetDevice.NETStatusStatus2.Count; i++)
                    {
                        m_lstCtrlNETStatus2[i].Status = m_TargetDevice.NETStatusStatus2[i].Value;
                    }

                }
            }

           }

        /// <summary>
        /// Called from FormClosing; removing the handler stops the device from calling into a
        /// closed form.
        /// </summary>
        public void CloseView()
        {
            m_TargetDevice.MotionDataLoadingComplete -= DeviceLoadingComplete;
        }

    }
}
