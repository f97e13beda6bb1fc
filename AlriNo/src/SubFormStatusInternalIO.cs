/*
 * Shows the bits of four device registers as four banks of 16 on/off indicators. The constructor
 * looks up the registers on the given device, groups the designer-built indicators into one array
 * per register, and captions every indicator. Each call to CyclicUpdateViewData asks the device to
 * read all four registers, then sets indicator i of a bank from bit i of its register. A cached
 * last value per register limits redraws to the registers whose value changed.
 */
using System;
using System.Windows.Forms;

using log4net;
using NetworkModule;

namespace AlriNo
{
    public partial class SubFormStatusInternalIO : Form, ISubForm
    {
        private readonly ILog logger;

        /// <summary>
        /// Set once in the constructor; used both to look up the registers and to read them over
        /// Modbus on every cycle.
        /// </summary>
        private readonly DeviceSPEED_Modbus m_TargetDevice;

        Register m_RegInput0;        
        Register m_RegInput1;
        Register m_RegOutput0;        
        Register m_RegOutput1;

        /// <summary>
        /// Last value drawn for each register; the all-ones start value differs from any read other
        /// than exactly 0xFFFFFFFF, so the first cycle normally sets every indicator.
        /// </summary>
        uint m_uRegInput0Value = 0xFFFFFFFF;
        uint m_uRegInput1Value = 0xFFFFFFFF;
        uint m_uRegOutput0Value = 0xFFFFFFFF;
        uint m_uRegOutput1Value = 0xFFFFFFFF;

        /// <summary>
        /// Array index equals bit number in the matching register, so element order must not
        /// change.
        /// </summary>
        UCStatusNode[] m_lstStatusInputs0;
        UCStatusNode[] m_lstStatusInputs1;
        UCStatusNode[] m_lstStatusOutputs0;
        UCStatusNode[] m_lstStatusOutputs1;

        public SubFormStatusInternalIO(DeviceSPEED_Modbus device)
        {
            InitializeComponent();

            logger = LogManager.GetLogger("UI");

            m_TargetDevice = device;

            // Looked up once here; CyclicUpdateViewData later reads Value from these same objects
            // after asking the device to read them.
            m_RegInput0 = m_TargetDevice.FindRegister(547);
            m_RegInput1 = m_TargetDevice.FindRegister(548);
            m_RegOutput0 = m_TargetDevice.FindRegister(549);
            m_RegOutput1 = m_TargetDevice.FindRegister(550);

            m_lstStatusInputs0 = new UCStatusNode[] { ucStatusIN0, ucStatusIN1, ucStatusIN2, ucStatusIN3, ucStatusIN4, ucStatusIN5, ucStatusIN6, ucStatusIN7, ucStatusIN8, ucStatusIN9, ucStatusIN10, ucStatusIN11, ucStatusIN12, ucStatusIN13, ucStatusIN14, ucStatusIN15 };
            m_lstStatusInputs1 = new UCStatusNode[] { ucStatusR0, ucStatusR1, ucStatusR2, ucStatusR3, ucStatusR4, ucStatusR5, ucStatusR6, ucStatusR7, ucStatusR8, ucStatusR9, ucStatusR10, ucStatusR11, ucStatusR12, ucStatusR13, ucStatusR14, ucStatusR15 };
            m_lstStatusOutputs0 = new UCStatusNode[] { ucStatusOUT0, ucStatusOUT1, ucStatusOUT2, ucStatusOUT3, ucStatusOUT4, ucStatusOUT5, ucStatusOUT6, ucStatusOUT7, ucStatusOUT8, ucStatusOUT9, ucStatusOUT10, ucStatusOUT11, ucStatusOUT12, ucStatusOUT13, ucStatusOUT14, ucStatusOUT15 };
            // The second output bank holds OUT16 to OUT31, so bit 0 of the second output register
            // drives OUT16.
            m_lstStatusOutputs1 = new UCStatusNode[] { ucStatusOUT16, ucStatusOUT17, ucStatusOUT18, ucStatusOUT19, ucStatusOUT20, ucStatusOUT21, ucStatusOUT22, ucStatusOUT23, ucStatusOUT24, ucStatusOUT25, ucStatusOUT26, ucStatusOUT27, ucStatusOUT28, ucStatusOUT29, ucStatusOUT30, ucStatusOUT31 };

            // The loop indexes captions and indicators with the same i, so each caption array
            // needs at least 16 entries or it throws.
            string[] inputNames0 = new string[] { "FWD", "REV", "STOP-MODE", "TL", "P0", "P1", "P2", "P3", "ALARM-RESET", "EXT-ERROR", "reserved", "reserved", "reserved", "reserved", "reserved", "reserved" };            

            for( int i = 0; i < m_lstStatusInputs0.Length; i++)
            {
                m_lstStatusInputs0[i].Caption = inputNames0[i];         
            }

            string[] inputNames1 = new string[] { "R0", "R1", "R2", "R3", "R4", "R5", "R6", "R7", "R8", "R9", "R10", "R11", "R12", "R13", "R14", "R15" };
            
            for (int i = 0; i < m_lstStatusInputs1.Length; i++)
            {
                m_lstStatusInputs1[i].Caption = inputNames1[i];
            }

            string[] outputNames0 = new string[] { "FWD_R", "REV_R", "STOP-MODE_R", "TL_R", "P0_R", "P1_R", "P2_R", "P3_R", "reserved", "reserved", "reserved", "reserved", "reserved", "reserved", "reserved", "reserved" };

            for (int i = 0; i < m_lstStatusOutputs0.Length; i++)
            {
                m_lstStatusOutputs0[i].Caption = outputNames0[i];
            }

            string[] outputNames1 = new string[] { "MOVE", "VA", "DIR", "TLC", "OVERLOAD", "WNG", "ALARM-OUT", "SPEED-OUT", "S-BSY", "Analog-Speed", "Analog-Torque", "reserved", "reserved", "reserved", "reserved", "reserved" };

            for (int i = 0; i < m_lstStatusOutputs1.Length; i++)
            {
                m_lstStatusOutputs1[i].Caption = outputNames1[i];
            }            
        }

        private void SubFormInternalIOMonitor_Load(object sender, EventArgs e)
        {
        }

        public void InitializeViewData()
        {

        }

        public void UpdateViewData()
        {

        }

        /// <summary>
        /// The four registers are read from the drive first. Each register is checked on its own,
        /// and only a changed register redraws its 16 indicators.
        /// </summary>
        public void CyclicUpdateViewData()
        {
            foreach (Register reg in new Register[] { m_RegInput0, m_RegInput1, m_RegOutput0, m_RegOutput1 })
                m_TargetDevice.ReadModbusRegisterValue(reg);

            // Comparison starts only after all four reads, and each register is checked against
            // its own cache independently.
            uint uRead = (uint)m_RegInput0.Value;                      

            if (uRead != m_uRegInput0Value)
            {
                m_uRegInput0Value = uRead;

                for (int i = 0; i < m_lstStatusInputs0.Length; i++)
                {
                    // Example: a value of 0x0005 turns indicators 0 and 2 on and the other 14 off;
                    // bits above 15 are never drawn, but a change in them still refreshes all 16.
                    m_lstStatusInputs0[i].Status = (m_uRegInput0Value & (1 << i)) != 0;
                }
            }

            uRead = (uint)m_RegInput1.Value;            

            if (uRead != m_uRegInput1Value)
            {
                m_uRegInput1Value = uRead;

                for (int i = 0; i < m_lstStatusInputs1.Length; i++)
                {
                    // Same bit-to-indicator mapping as the first input bank.
                    m_lstStatusInputs1[i].Status = (m_uRegInput1Value & (1 << i)) != 0;
                }
            }

            uRead = (uint)m_RegOutput0.Value;

            if (uRead != m_uRegOutput0Value)
            {
                m_uRegOutput0Value = uRead;

                for (int i = 0; i < m_lstStatusOutputs0.Length; i++)
                {
                    // Same mapping; bit i drives OUT i for i from 0 to 15.
                    m_lstStatusOutputs0[i].Status = (m_uRegOutput0Value & (1 << i)) != 0;
                }
            }

            uRead = (uint)m_RegOutput1.Value;

            if (uRead != m_uRegOutput1Value)
            {
                m_uRegOutput1Value = uRead;

                for (int i = 0; i < m_lstStatusOutputs1.Length; i++)
                {
                    // Bit i drives OUT(16+i), so 0x0001 lights only OUT16.
                    m_lstStatusOutputs1[i].Status = (m_uRegOutput1Value & (1 << i)) != 0;
                }
            }                  
        }

        public void CloseView()
        {
        }
    }
}
