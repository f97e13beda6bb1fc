/*
 * Shows a drive's live status on a form: command, feedback, operating and conveyor speeds, load
 * factor, operation number, one analog input, temperature, and the bit-mapped I/O and network
 * input/output states. The constructor resolves every status register once from the shared
 * DeviceManager and gathers the indicator controls into arrays. On Load, channel captions are
 * built and the manager's status-register updating is switched on; CloseView switches it off
 * again. Each call to CyclicUpdateViewData compares every register value with a cached copy and
 * rewrites a control only when that value has changed.
 */
using log4net;
using USB_VCP_V2;

namespace AlriNo
{
    public partial class SubFormStatusDrive : System.Windows.Forms.Form, ISubForm
    {
        private readonly ILog logger;

        private readonly VCPComm_V2 m_VCPComm;
        /// <summary>
        /// Field initializers run before the constructor body, so the singleton is already in place
        /// for the FindRegister calls there.
        /// </summary>
        private readonly DeviceManager m_DeviceManager = DeviceManager.Instance;

        /// <summary>
        /// Looked up once here; CyclicUpdateViewData reads Value from these same objects on every
        /// call instead of searching again.
        /// </summary>
        private readonly Register m_regCmdSpd;
        private readonly Register m_regFeedbackSpd;
        private readonly Register m_regOpSpd;
        private readonly Register m_regOpSpdDecimal;
        private readonly Register m_regConveyerSpd;
        private readonly Register m_regConveyerSpdDecimal;
        private readonly Register m_regLoadFactor;
        private readonly Register m_regOperationNo;
        private readonly Register m_regAnalogStatus0;
        private readonly Register m_regDrvTemp;
        private readonly Register m_regIOStatus;
        private readonly Register m_regNETInput;
        private readonly Register m_regNETOutput;

        /// <summary>
        /// Array index i is tied to bit i of the matching status register, except the I/O outputs,
        /// which use bits 8 and up.
        /// </summary>
        private UCStatusNode[] m_lstCtrlIOInput;
        private UCStatusNode[] m_lstCtrlIOOutput;
        private UCStatusNode[] m_lstCtrlNETInput;
        private UCStatusNode[] m_lstCtrlNETOutput;

        /// <summary>
        /// int.MaxValue acts as a "never shown" mark, so the first cyclic call differs from every
        /// cache and fills all labels and indicators.
        /// </summary>
        private int m_BackupCmdSpd = int.MaxValue;
        private int m_BackupFeedbackSpd = int.MaxValue;
        private int m_BackupOpSpd = int.MaxValue;
        private int m_BackupOpSpdDecimal = int.MaxValue;
        private int m_BackupConveyerSpd = int.MaxValue;
        private int m_BackupConveyerSpdDecimal = int.MaxValue;
        private int m_BackupLoadFactor = int.MaxValue;
        private int m_BackupOperationNo = int.MaxValue;
        private int m_BackupAnalog0 = int.MaxValue;
        private int m_BackupDrvTemp1 = int.MaxValue;
        private int m_BackupIO = int.MaxValue;
        private int m_BackupNETInput = int.MaxValue;
        private int m_BackupNETOutput = int.MaxValue;


        /// <summary>
        /// InitializeComponent must run first, because the arrays below copy the designer-created
        /// controls; before it, those fields are still null.
        /// </summary>
        public SubFormStatusDrive(VCPComm_V2 Comm)
        {
            InitializeComponent();

            logger = LogManager.GetLogger("UI");

            m_VCPComm = Comm;
            m_regCmdSpd = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.CMD_SPD_PPS);
            m_regFeedbackSpd = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_SPEED_PPS);
            m_regOpSpd = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_OP_SPEED);
            m_regOpSpdDecimal = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_OP_SPEED_DECIMAL);
            m_regConveyerSpd = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_CONVEYER_SPEED);
            m_regConveyerSpdDecimal = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_CONVEYER_SPEED_DECIMAL);
            m_regLoadFactor = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_LOAD_FACTOR);
            m_regOperationNo = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_OPERATION_NO);

            m_regAnalogStatus0 = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_ANALOG_IN0);

            m_regDrvTemp = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_TEMPERATURE);
            m_regIOStatus = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_IO_STATUS);
            m_regNETInput = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_NET_INPUT);
            m_regNETOutput = m_DeviceManager.FindRegister((ushort)Register.REGISTERS.DRV_NET_OUTPUT);

            m_lstCtrlIOInput = new UCStatusNode[] { ucStatusNodeIOIn0, ucStatusNodeIOIn1, ucStatusNodeIOIn2, ucStatusNodeIOIn3, ucStatusNodeIOIn4, ucStatusNodeIOIn5, ucStatusNodeIOIn6 };
            m_lstCtrlIOOutput = new UCStatusNode[] { ucStatusNodeIOOut0, ucStatusNodeIOOut1 };
            
            m_lstCtrlNETInput = new UCStatusNode[] { ucStatusNodeNETIn0, ucStatusNodeNETIn1, ucStatusNodeNETIn2, ucStatusNodeNETIn3, ucStatusNodeNETIn4, ucStatusNodeNETIn5, ucStatusNodeNETIn6 , ucStatusNodeNETIn7, ucStatusNodeNETIn8, ucStatusNodeNETIn9, ucStatusNodeNETIn10, ucStatusNodeNETIn11, ucStatusNodeNETIn12, ucStatusNodeNETIn13, ucStatusNodeNETIn14, ucStatusNodeNETIn15 };
            m_lstCtrlNETOutput = new UCStatusNode[] { ucStatusNodeNETOut0, ucStatusNodeNETOut1, ucStatusNodeNETOut2, ucStatusNodeNETOut3, ucStatusNodeNETOut4, ucStatusNodeNETOut5, ucStatusNodeNETOut6 , ucStatusNodeNETOut7, ucStatusNodeNETOut8, ucStatusNodeNETOut9, ucStatusNodeNETOut10, ucStatusNodeNETOut11, ucStatusNodeNETOut12, ucStatusNodeNETOut13, ucStatusNodeNETOut14, ucStatusNodeNETOut15 };
        }

        /// <summary>
        /// Captions are set before status updating is switched on, so indicators carry their names
        /// before values start arriving.
        /// </summary>
        private void SubFormStatusMonitor_Load(object sender, System.EventArgs e)
        {
            InitializeViewData();
            m_DeviceManager.UpdateStatusRegister = true;
        }

        /// <summary>
        /// Each caption comes from the register at the channel's base plus its index. For example,
        /// IO_INPUT0 + 3 gives "IN3". If that register's value is non-zero, its Comment() is
        /// appended as "IN3 (comment)". A zero value leaves the plain name.
        /// </summary>
        public void InitializeViewData()
        {
            string strName;
            Register Register;

            for (var i = 0; i < m_lstCtrlIOInput.Length; ++i)
            {
                strName = string.Format("IN{0}", i);
                Register = m_DeviceManager.FindRegister((ushort)((ushort)Register.REGISTERS.IO_INPUT0 + i));

                if (Register.Value != 0)
                    strName += string.Format(" ({0})", Register.Comment());

                m_lstCtrlIOInput[i].Caption = strName;
            }

            for (var i = 0; i < m_lstCtrlIOOutput.Length; ++i)
            {
                strName = string.Format("OUT{0}", i);
                Register = m_DeviceManager.FindRegister((ushort)((ushort)Register.REGISTERS.IO_OUTPUT0 + i));

                if (Register.Value != 0)
                    strName += string.Format(" ({0})", Register.Comment());

                m_lstCtrlIOOutput[i].Caption = strName;
            }


            for (var i = 0; i < m_lstCtrlNETInput.Length; ++i)
            {
                strName = string.Format("NET-IN{0}", i);
                Register = m_DeviceManager.FindRegister((ushort)((ushort)Register.REGISTERS.NET_INPUT0 + i));

                if (Register.Value != 0)
                    strName += string.Format(" ({0})", Register.Comment());

                m_lstCtrlNETInput[i].Caption = strName;
            }

            for (var i = 0; i < m_lstCtrlNETOutput.Length; ++i)
            {
                strName = string.Format("NET-OUT{0}", i);
                Register = m_DeviceManager.FindRegister((ushort)((ushort)Register.REGISTERS.NET_OUTPUT0 + i));

                if (Register.Value != 0)
                    strName += string.Format(" ({0})", Register.Comment());

                m_lstCtrlNETOutput[i].Caption = strName;
            }
        }

        /// <summary>
        /// Returns immediately; all value refreshing happens in CyclicUpdateViewData.
        /// </summary>
        public void UpdateViewData()
        {
            return;
        }

        public void CyclicUpdateViewData()
        {
            // While disconnected nothing is read and the caches keep their last values, so after
            // reconnecting only registers that differ are redrawn.
            if (m_VCPComm.IsConnected == false)
                return;

            int value = m_regCmdSpd.Value;
            if (m_BackupCmdSpd != value)
            {
                m_BackupCmdSpd = value;
                labelPosStatus0.Text = m_regCmdSpd.ToString();
            }


            value = m_regFeedbackSpd.Value;
            if (m_BackupFeedbackSpd != value)
            {
                m_BackupFeedbackSpd = value;
                labelPosStatus1.Text = m_regFeedbackSpd.ToString();
            }


            value = m_regOpSpd.Value;
            // The decimal register gives the number of decimal places, so a change in either
            // register forces a redraw. Example: value 1234 with 2 decimals gives 1234 / 10^2 =
            // 12.34 and shows "12.34". With 0 decimals it shows "1234.00". With 3 decimals the
            // result is 1.234, which shows as "1.23".
            int valueDec = m_regOpSpdDecimal.Value; 
            if (m_BackupOpSpd != value || m_BackupOpSpdDecimal != valueDec)
            {
                m_BackupOpSpd = value;
                m_BackupOpSpdDecimal = valueDec;

                double opSpd = (double)value / System.Math.Pow(10, valueDec);
                labelPosStatus2.Text = opSpd.ToString("F2");           // 소숫점 둘째 자리까지 표시
            }

            value = m_regConveyerSpd.Value;
            valueDec = m_regConveyerSpdDecimal.Value;
            // Same scaling as the operating speed, applied to the conveyor pair and written to
            // labelPosStatus3.
            if (m_BackupConveyerSpd != value || m_BackupConveyerSpdDecimal != valueDec)
            {
                m_BackupConveyerSpd = value;
                m_BackupConveyerSpdDecimal = valueDec;

                double opSpd = (double)value / System.Math.Pow(10, valueDec);
                labelPosStatus3.Text = opSpd.ToString("F2");           // 소숫점 둘째 자리까지 표시
            }

            // Load factor, operation number, analog input and temperature are shown with the
            // register's own ToString, with no scaling in this form.
            value = m_regLoadFactor.Value;
            if (m_BackupLoadFactor != value)
            { 
                m_BackupLoadFactor = value;
                labelPosStatus4.Text = m_regLoadFactor.ToString();
            }
 
            value = m_regOperationNo.Value;
            if (m_BackupOperationNo != value)
            {
                m_BackupOperationNo = value;
                labelPosStatus5.Text = m_regOperationNo.ToString();
            }

            value = m_regAnalogStatus0.Value;
            if (m_BackupAnalog0 != value)
            {
                m_BackupAnalog0 = value;
                labelAnalog0.Text = m_regAnalogStatus0.ToString();
            }

            value = m_regDrvTemp.Value;
            if (m_BackupDrvTemp1 != value)
            {
                m_BackupDrvTemp1 = value;
                labelDriveTemperature.Text = m_regDrvTemp.ToString();
            }


            // One register holds both directions: bits 0–6 drive IN0–IN6 and bits 8–9 drive
            // OUT0–OUT1. Example: 0x0105 (261) sets bits 0, 2 and 8, so IN0, IN2 and OUT0 are lit
            // and all others are cleared. The inputs and outputs share a single cache, so a change
            // in any bit refreshes both groups.
            value = m_regIOStatus.Value;
            if (m_BackupIO != value)
            {
                m_BackupIO = value;
                for (var i = 0; i < m_lstCtrlIOInput.Length; ++i)
                    m_lstCtrlIOInput[i].Status = (value & (1 << i)) != 0;

                for (var i = 0; i < m_lstCtrlIOOutput.Length; ++i)
                    m_lstCtrlIOOutput[i].Status = (m_regIOStatus.Value & (1 << (i + 8))) != 0;
            }

            // Bits 0–15 map one-to-one onto NET-IN0 to NET-IN15. Example: 0x8001 lights NET-IN0
            // and NET-IN15 only.
            value = m_regNETInput.Value;
            if (m_BackupNETInput != value)
            {
                m_BackupNETInput = value;
                for (var i = 0; i < m_lstCtrlNETInput.Length; ++i)
                    m_lstCtrlNETInput[i].Status = (m_regNETInput.Value & (1 << i)) != 0;
            }

            // Same 16-bit mapping as the network inputs, applied to the NET-OUT indicators.
            value = m_regNETOutput.Value;
            if (m_BackupNETOutput != value)
            {
                m_BackupNETOutput = value;
                for (var i = 0; i < m_lstCtrlNETOutput.Length; ++i)
                    m_lstCtrlNETOutput[i].Status = (m_regNETOutput.Value & (1 << i)) != 0;
            }
        }

        /// <summary>
        /// Undoes the switch made in the Load handler. The caches are not reset, so later cyclic
        /// calls still redraw only values that differ from the last shown ones.
        /// </summary>
        public void CloseView()
        {
            m_DeviceManager.UpdateStatusRegister = false;
        }
    }
}
