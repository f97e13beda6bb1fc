/*
 * Wraps a speed-controlled drive reached through VCPComm_V2 as a register-based device. The
 * constructor builds one cached Register per distinct address from the description. It then binds
 * parameters, operation data, jog registers and monitor items to those same cached objects. Load
 * and Reload read every register on a background worker. A cyclic thread polls 18 monitor
 * registers, batched when possible, and pushes derived speeds, alarm codes and bit states into the
 * status lists. Most lookups go through FindRegister, which returns null until the register list
 * exists, so LoadModbusRegisterList has to run before anything else.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using USB_VCP_V2;

namespace AlriNo
{
    /// <summary>
    /// DeviceBase supplies Comm, IsRUNROM, the status lists and m_nUpdateInterval. This class fills
    /// and refreshes those from its own register cache, and sends jog, stop, alarm reset and
    /// initialize commands as register writes.
    /// </summary>
    public class DeviceBase_Modbus : DeviceBase
    {
        /// <summary>
        /// Source of the register, parameter, operation data, code table and status layouts; read
        /// in the constructor, by GetModelLongName, by the load guards and by the progress
        /// percentage.
        /// </summary>
        private readonly DescriptionDevice_Modbus m_DeviceDescription;
        #region Registers
        const ushort MR_VER_MOTOR_NO_VAL = 0x0008;  // MN No.
        const ushort MR_NET_COMMAND = 0x007D;  // NET-CTRL1, IO Monitor
        const ushort MR_NET_STATUS_1 = 0x007E;  // NET-MON1, IO Monitor
        const ushort MR_NET_STATUS_2 = 0x007F;  // NET-MON2, IO Monitor

        /// <summary>
        /// Monitor addresses are written as block base plus offset, so 0x0200 + 0x0015 gives
        /// 0x0215; these are the registers the cyclic update reads.
        /// </summary>
        const ushort MR_PRESENT_OP_DATA_NO_L = 0x0200 + 0x0015;  // Present Operation Data No.(Low word)
        const ushort MR_CMD_SPD_L = 0x0200 + 0x0016;  // Command Speed(Low word)
        const ushort MR_FDB_SPD_L = 0x0200 + 0x0017;  // Feedback speed(Low word)
        const ushort MR_IO_MB_STS_L = 0x0200 + 0x0019;  // Direct I/O

        const ushort MR_OP_SPD_L = 0x0200 + 0x001A;  // Gear Position Command Display (Low word)
        const ushort MR_OP_SPD_DEC_POS_L = 0x0200 + 0x001B;  // Gear Position Command Display (Low word) --> decimal position
        const ushort MR_CONV_TRANS_SPD_L = 0x0200 + 0x001C;  // Conveyer Transfer Speed Display (Low word)
        const ushort MR_CONV_TRANS_SPD_DEC_POS_L = 0x0200 + 0x001D;  // Conveyer Transfer Speed Display (Low word) --> decimal position

        const ushort MR_LOAD_FACTOR_L = 0x0200 + 0x001E;  // Load factor
        const ushort MR_EXT_ANAL_SPD_SET_L = 0x0200 + 0x001F;  // External analog speed setting
        const ushort MR_EXT_ANAL_VTG_SET_L = 0x0200 + 0x0021;  // External analog voltage setting
        const ushort MR_DRIVE_TEMPERATURE_L = 0x0200 + 0x0022;  // Drive Temperature

        const ushort MR_EFFECTIVE_C_D_FLG = 0x0200 + 0x0030;  // Parameter effectiveness identification

        /// <summary>
        /// These addresses are decimal, unlike the hex ones around them: 2100 is 0x0834 and 2115 is
        /// 0x0843.
        /// </summary>
        const ushort MR_IN0_FUNC_SEL_L = 2100;  // I/O function selection : IN0
        const ushort MR_IN6_FUNC_SEL_L = 2106;  // I/O function selection : IN6
        const ushort MR_OUT0_FUNC_SEL_L = 2114;  // I/O function selection : OUT0
        const ushort MR_OUT1_FUNC_SEL_L = 2115;  // I/O function selection : OUT1

        /// <summary>
        /// The alias ranges tie parameter addresses to pin indexes in OnParameterUpdated: inputs
        /// span 2100..2106 (seven slots) and outputs span 2114..2115 (two slots).
        /// </summary>
        const ushort MR_ALIAS_IN_FUNC_SEL_START = MR_IN0_FUNC_SEL_L;
        const ushort MR_ALIAS_IN_FUNC_SEL_END = MR_IN6_FUNC_SEL_L;
        const ushort MR_ALIAS_OUT_FUNC_SEL_START = MR_OUT0_FUNC_SEL_L;
        const ushort MR_ALIAS_OUT_FUNC_SEL_END = MR_OUT1_FUNC_SEL_L;

        const ushort MR_JOG_DRV_CMD_L = 0x0075;  // JOG drive command
        const ushort MR_SPEED_UPPER_LIMIT_L = 0x07d3;  // Speed upper limit value
        const ushort MR_SPEED_LOWER_LIMIT_L = 0x07d4;  // Speed lower limit value
        const ushort MR_JOG_OP_SPD_L = 0x044c;  // JOG Operation Speed
        const ushort MR_JOG_ACC_L = 0x044d;  // JOG Acceleration Time
        const ushort MR_JOG_DEC_L = 0x044e;  // JOG Deceleration Time
        const ushort MR_JOG_OP_TOR_L = 0x044f;  // JOG Operation Torque Limit

        const ushort MR_ALL_DATA_INIT_L = 0x0131;  // All data initialize
        const ushort MR_PRESENT_ALM_L = 0x01F4;  // Present Alarm
        const ushort MR_PRESENT_WRN_L = 0x01FF;  // Present Warning
        const ushort MR_COM_ERR_CODE_LAST_L = 0x020a;  // Communication error code at last

        #endregion
        #region Variables

        /// <summary>
        /// One Register per distinct address, in description order. It is the cache that
        /// FindRegister, every parameter, every monitor item and every jog property read and write
        /// through, and its count decides Loaded.
        /// </summary>
        private List<Register> m_Registers = new List<Register>();
        /// <summary>
        /// Jog and speed-limit registers are looked up once in LoadModbusRegisterList. Each stays
        /// null when the description lacks that address, and the jog members then return 0 or false
        /// instead of communicating.
        /// </summary>
        private Register m_regJogCmd;
        private Register m_regJogSpeed;
        private Register m_regJogAccelTime;
        private Register m_regJogDecelTime;
        private Register m_regJogTorqueLimit;
        private Register m_regSpeedUpperLimit;
        private Register m_regSpeedLowerLimit;

        /// <summary>
        /// Values written to the jog command register. RemoteControlling treats any nonzero value
        /// as remote control being on, so every value except JOGCMD_DISABLE keeps it on.
        /// </summary>
        private const int JOGCMD_DISABLE = 0x0000;
        private const int JOGCMD_SLOW_STOP = 0x0080;
        private const int JOGCMD_QUICK_STOP = 0x0083;
        private const int JOGCMD_MOVE_FWD = 0x0081;
        private const int JOGCMD_MOVE_REV = 0x0082;
        private const int JOGCMD_ALARM_RESET = 0x0090;
        #endregion

        #region Parameters

        /// <summary>
        /// Keys come out in the dictionary's enumeration order; an empty category table yields an
        /// empty array.
        /// </summary>
        public override int[] GetParameterCategoryList()
        {
            List<int> list = new List<int>();
            foreach (int k in m_DeviceDescription.ParamCategory.Keys)
            {
                list.Add(k);
            }
            return list.ToArray();
        }

        /// <summary>
        /// An unknown category gives an empty string rather than throwing.
        /// </summary>
        public override string GetParameterCategoryName(int category)
        {
            if (m_DeviceDescription.ParamCategory.ContainsKey(category))
            {
                return m_DeviceDescription.ParamCategory[category];
            }
            return "";
        }

        /// <summary>
        /// Keeps I/O pin function assignments in step with edited parameters. For example, an
        /// update at address 2103 gives index 3 into m_DirectInputStatus, and 2115 gives index 1
        /// into m_DirectOutputStatus. Addresses 2107..2113, anything outside both ranges, and
        /// indexes past the end of a pin list are ignored.
        /// </summary>
        public void OnParameterUpdated(object sender, ParameterUpdatedEventArgs e)
        {
            if (e != null)
            {
                IEditableItem editableItem = e.Item;
                if (editableItem.Address >= MR_ALIAS_IN_FUNC_SEL_START
                    && editableItem.Address <= MR_ALIAS_IN_FUNC_SEL_END)
                {
                    uint index = editableItem.Address - MR_ALIAS_IN_FUNC_SEL_START;
                    if (index < m_DirectInputStatus.Count)
                    {
                        m_DirectInputStatus[(int) index].AssignValue = editableItem.Value;
                    }
                }
                else
                {
                    if (editableItem.Address >= MR_ALIAS_OUT_FUNC_SEL_START
                        && editableItem.Address <= MR_ALIAS_OUT_FUNC_SEL_END)
                    {
                        uint index = editableItem.Address - MR_ALIAS_OUT_FUNC_SEL_START;
                        if (index < m_DirectOutputStatus.Count)
                        {
                            m_DirectOutputStatus[(int) index].AssignValue = editableItem.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the drive to store its current parameters; only the command's success is returned.
        /// </summary>
        public override bool SaveParameters()
        {
            return Comm.Command_SaveModbusParam();
        }

        /// <summary>
        /// Runs three steps in order and stops at the first failure, so each result names the step
        /// that failed. The file is checked against this device, then loaded through it, and only
        /// then is the drive told to save its parameters.
        /// </summary>
        public RESULT_LOADFILE LoadParameterFile(string filename)
        {
            if (!ModbusFile.VerifyFile(filename, this))
            {
                return RESULT_LOADFILE.WRONG_FILE;
            }
            if (!ModbusFile.LoadFile(filename, this))
            {
                return RESULT_LOADFILE.READFILE_FAIL;
            }
            if (!Comm.Command_SaveModbusParam())
            {
                return RESULT_LOADFILE.SAVEROM_FAIL;
            }
            return RESULT_LOADFILE.SUCCESS;
        }

        public bool SaveParameterToFile(string filename)
        {
            return ModbusFile.SavetoFile(filename, this);
        }

        #endregion

        /// <summary>
        /// The register list must be built first. FindRegister returns null while m_Registers is
        /// empty, so every register-backed item below depends on LoadModbusRegisterList having run.
        /// CommandSpeed, OperationNo, LoadFactor, Temperature and AnalogVoltage follow their
        /// registers through the register update event. FeedbackSpeed, GearSpeed and ConveyerSpeed
        /// are plain values that thrCyclicUpdateRUNROM sets each cycle.
        /// </summary>
        public DeviceBase_Modbus(VCPComm_V2 comm, DescriptionDevice_Modbus devdesc)
            : base(comm, devdesc.DeviceInformation)
        {
            m_DeviceDescription = devdesc;

            LoadModbusRegisterList();

            CommandSpeed = new PositionItemRegisterValue(FindRegister(MR_CMD_SPD_L));
            FeedbackSpeed = new PositionItemIntValue();
            GearSpeed = new PositionItemFloatValue();
            ConveyerSpeed = new PositionItemFloatValue();

            // Alarm, warning and communication error items translate a raw code through the
            // description's code tables; the cyclic update feeds them the present codes.
            PresentAlarm = new PositionItemDictionaryValue(devdesc.AlarmCodeTable);
            PresentWarning = new PositionItemDictionaryValue(devdesc.WarningCodeTable);
            PresentCommError = new PositionItemDictionaryValue(devdesc.CommErrorCodeTable);
            OperationNo = new PositionItemRegisterValue(FindRegister(MR_PRESENT_OP_DATA_NO_L));
            LoadFactor = new PositionItemRegisterValue(FindRegister(MR_LOAD_FACTOR_L));
            Temperature = new PositionItemRegisterValue(FindRegister(MR_DRIVE_TEMPERATURE_L));

            // AnalogVoltage variables
            AnalogVoltage = new PositionItemRegisterValue(FindRegister(MR_EXT_ANAL_VTG_SET_L));

            // 스피드테스트
            foreach (POSITIONITEM_INFO pitem in devdesc.SpeedTestPositionStatus.PositionStatus)
            {
                // Info and value lists are appended in step, so index i of m_PositionStatusInfo
                // describes index i of m_PositionStatusValue.
                m_PositionStatusInfo.Add(new PositionItemInfo(pitem));

                PositionItemValue posItem = null;

                // Codes 0x00010001..0x00010008 select the shared items created above. The drive
                // status list below uses the same objects, so one update appears in both lists.
                switch (pitem.Code)
                {
                    case 0x00010001:
                        posItem = CommandSpeed;
                        break;

                    case 0x00010002:
                        posItem = FeedbackSpeed;
                        break;

                    case 0x00010003:
                        posItem = GearSpeed;
                        break;

                    case 0x00010004:
                        posItem = ConveyerSpeed;
                        break;

                    case 0x00010005:
                        posItem = LoadFactor;
                        break;

                    case 0x00010006:
                        posItem = Temperature;
                        break;

                    case 0x00010007:    // Operation Data Number
                        posItem = OperationNo;
                        break;

                    case 0x00010008:    // Analog Control Voltage Display
                        posItem = AnalogVoltage;
                        break;

                    default:
                        {
                            // Any other code below 0xFFFF is taken as a register address; for
                            // example, code 0x0215 binds to the register at 0x0215 if the cache
                            // has one. Otherwise, including code 0xFFFF and above, a detached
                            // float or int value is created according to the item's ValueType.
                            if (pitem.Code < 0x0000FFFF)
                            {
                                Register reg = FindRegister((ushort) pitem.Code);
                                if (reg != null)
                                {
                                    posItem = new PositionItemRegisterValue(reg);
                                }
                            }
                            if (posItem == null)
                            {
                                if (pitem.ValueType == VALUETYPE.FLOAT)
                                {
                                    posItem = new PositionItemFloatValue();
                                }
                                else
                                {
                                    posItem = new PositionItemIntValue();
                                }
                            }
                        }
                        break;
                }
                m_PositionStatusValue.Add(posItem);
            }
            foreach (BITITEM_INFO bitem in devdesc.SpeedTestAxisStatus.BitStatus)
            {
                m_AxisStatus.Add(new BitItemStatus(bitem));
            }

            // 드라이브 상태모니터
            foreach (POSITIONITEM_INFO pitem in devdesc.SpeedStatusPositionStatus.PositionStatus)
            {
                // Same code mapping as the speed test list above, filling m_DriveStatusInfo and
                // m_DriveStatusValue index for index.
                m_DriveStatusInfo.Add(new PositionItemInfo(pitem));

                PositionItemValue posItem = null;
                switch (pitem.Code)
                {
                    case 0x00010001:
                        posItem = CommandSpeed;
                        break;

                    case 0x00010002:
                        posItem = FeedbackSpeed;
                        break;

                    case 0x00010003:
                        posItem = GearSpeed;
                        break;

                    case 0x00010004:
                        posItem = ConveyerSpeed;
                        break;

                    case 0x00010005:
                        posItem = LoadFactor;
                        break;

                    case 0x00010006:
                        posItem = Temperature;
                        break;

                    case 0x00010007:    // Operation Data Number
                        posItem = OperationNo;
                        break;

                    case 0x00010008:    // Analog Control Voltage Display
                        posItem = AnalogVoltage;
                        break;

                    default:
                        {
                            if (pitem.Code < 0x0000FFFF)
                            {
                                Register reg = FindRegister((ushort) pitem.Code);
                                if (reg != null)
                                {
                                    posItem = new PositionItemRegisterValue(reg);
                                }
                            }
                            if (posItem == null)
                            {
                                if (pitem.ValueType == VALUETYPE.FLOAT)
                                {
                                    posItem = new PositionItemFloatValue();
                                }
                                else
                                {
                                    posItem = new PositionItemIntValue();
                                }
                            }
                        }
                        break;
                }
                m_DriveStatusValue.Add(posItem);
            }
            // The input and output order here is the index that OnParameterUpdated derives from a
            // function selection address. The cyclic update refreshes these pin items, and the NET
            // bit items below, from the DirectIO and NET words.
            foreach (IOPIN_INFO bitem in devdesc.SpeedStatusDirectInput.BitStatus)
            {
                m_DirectInputStatus.Add(new IOPinItemStatus(bitem));
            }
            foreach (IOPIN_INFO bitem in devdesc.SpeedStatusDirectOutput.BitStatus)
            {
                m_DirectOutputStatus.Add(new IOPinItemStatus(bitem));
            }
            foreach (BITITEM_INFO bitem in devdesc.SpeedStatusNETCommand.BitStatus)
            {
                m_NETCommandStatus.Add(new BitItemStatus(bitem));
            }
            foreach (BITITEM_INFO bitem in devdesc.SpeedStatusNETStatus1.BitStatus)
            {
                m_NETStatusStatus1.Add(new BitItemStatus(bitem));
            }
            foreach (BITITEM_INFO bitem in devdesc.SpeedStatusNETStatus2.BitStatus)
            {
                m_NETStatusStatus2.Add(new BitItemStatus(bitem));
            }

            // All three histories get ErrorHistoryCount slots, and every slot starts as null.
            AlarmHistory = new HistoryItemInfo[devdesc.ErrorHistoryCount];
            WarningHistory = new HistoryItemInfo[devdesc.ErrorHistoryCount];
            CommErrorHistory = new HistoryItemInfo[devdesc.ErrorHistoryCount];
        }

        #region Public

        public override event EventHandler<EventArgs> Disconnected;

        public override DescriptionDevice DeviceDescription
        {
            get
            {
                return m_DeviceDescription;
            }
        }

        /// <summary>
        /// Builds the display name from the motor number's comment table. With DeviceName "D",
        /// ModelName "M" and m_nMotorNo 5, the result is "D (M-&lt;comment&gt;)" when value 5 has a
        /// comment and "D (M-MN5)" when it does not. With an empty ModelName the model part is
        /// dropped, giving "D (&lt;comment&gt;)" or "D (MN5)". The motor number description is
        /// found by address 0x0008 in the description, not in the register cache.
        /// </summary>
        public override string GetModelLongName()
        {
            string modelname = "";

            DescriptionRegister descMotorNo = m_DeviceDescription.Registers.Find(x => x.Address == MR_VER_MOTOR_NO_VAL);
            if (m_DeviceDescription.DeviceInformation.ModelName.Length > 0)
            {
                if (descMotorNo.IsValueContainComment((int) m_nMotorNo))
                {
                    modelname = string.Format("{0} ({1}-{2})", m_DeviceDescription.DeviceInformation.DeviceName, m_DeviceDescription.DeviceInformation.ModelName, descMotorNo.ConvertToComment((int) m_nMotorNo));
                }
                else
                {
                    modelname = string.Format("{0} ({1}-MN{2})", m_DeviceDescription.DeviceInformation.DeviceName, m_DeviceDescription.DeviceInformation.ModelName, m_nMotorNo);
                }
            }
            else
            {
                if (descMotorNo.IsValueContainComment((int) m_nMotorNo))
                {
                    modelname = string.Format("{0} ({1})", m_DeviceDescription.DeviceInformation.DeviceName, descMotorNo.ConvertToComment((int) m_nMotorNo));
                }
                else
                {
                    modelname = string.Format("{0} (MN{1})", m_DeviceDescription.DeviceInformation.DeviceName, m_nMotorNo);
                }
            }
            return modelname;
        }

        /// <summary>
        /// Exposes the live cache itself, so callers see and change the same Register objects the
        /// monitor items and parameters use.
        /// </summary>
        public List<Register> Registers
        {
            get
            {
                return m_Registers;
            }
        }

        /// <summary>
        /// The value arrives in the out parameter named addr, and that is what gets stored in mdb.
        /// A failed exchange or any nonzero response byte returns false and leaves mdb unchanged.
        /// </summary>
        public override bool ReadMotorDBValue(MotorDB mdb, bool bPrintLog = true)
        {
            uint addr;
            byte resp;
            if (!Comm.Command_ReadDriveParam(mdb.Address, out addr, out resp, bPrintLog))
            {
                return false;
            }
            if (resp != 0)
            {
                return false;
            }
            mdb.UpdateValue((int) addr);
            return true;
        }

        /// <summary>
        /// On success mdb takes the value echoed back through addr, not the requested value; a
        /// failed exchange or nonzero response byte returns false.
        /// </summary>
        public override bool WriteMotorDBValue(MotorDB mdb, int value)
        {
            uint addr;
            byte resp;
            if (!Comm.Command_WriteDriveParam(mdb.Address, (uint)value, out addr, out resp))
            {
                return false;
            }
            if (resp != 0)
            {
                return false;
            }
            mdb.UpdateValue((int) addr);
            return true;
        }

        /// <summary>
        /// Returns null both for an unknown address and while the cache is empty. It is a linear
        /// search, and the first match wins, though LoadModbusRegisterList never adds duplicates.
        /// </summary>
        public Register FindRegister(ushort address)
        {
            Register item = null;
            if (Loaded)
            {
                item = m_Registers.Find(p => p.Address == address);
            }
            return item;
        }

        /// <summary>
        /// A missing register returns 0, so a real zero and an absent address look the same to the
        /// caller.
        /// </summary>
        public int GetRegisterValue(ushort address)
        {
            Register item = null;
            if (Loaded)
            {
                item = m_Registers.Find(p => p.Address == address);
            }
            if (item == null)
            {
                return 0;
            }
            return item.Value;
        }

        /// <summary>
        /// Runs as a BackgroundWorker DoWork handler; sender is the worker used for progress
        /// reports. Registers are read first, then the motor database, and both helpers report
        /// through e.Result.
        /// </summary>
        public override void Load(object sender, DoWorkEventArgs e)
        {
            bool bResult = true;
            if (Comm == null || !Comm.IsConnected || m_DeviceDescription == null)
            {
                e.Result = false;
                return;
            }
            e.Result = bResult;

            this.LoadModbusRegisters(sender, e);
            bResult = (bool)e.Result;

            this.LoadMotorDB(sender, e);
            bResult = bResult && (bool)e.Result;
            e.Result = bResult;

            if (this.LoadCompleted != null)
            {
                this.LoadCompleted(this, new ResultEventArgs() { Result = bResult });
            }
        }

        /// <summary>
        /// Same sequence as Load, but uses the reload helpers, which report LoadingStatus.RELOADING
        /// as progress.
        /// </summary>
        public override void Reload(object sender, DoWorkEventArgs e)
        {
            bool bResult = true;
            if (Comm == null || !Comm.IsConnected || m_DeviceDescription == null)
            {
                e.Result = false;
                return;
            }
            e.Result = bResult;

            this.ReloadModbusRegisters(sender, e);
            bResult = (bool)e.Result;

            this.ReloadMotorDB(sender, e);
            bResult = bResult && (bool)e.Result;
            e.Result = bResult;

            if (this.LoadCompleted != null)
            {
                this.LoadCompleted(this, new ResultEventArgs() { Result = bResult });
            }
        }

        #endregion

        /// <summary>
        /// Builds the cache and its bindings from the description without any communication with
        /// the drive.
        /// </summary>
        protected void LoadModbusRegisterList()
        {
            // Both lists are cleared together because parameters wrap registers, so a rebuild
            // leaves no parameter pointing at a dropped register.
            this.m_Registers.Clear();
            this.m_ParameterList.Clear();

            // Setup Registers
            foreach (DescriptionRegister v in m_DeviceDescription.Registers)
            {
                // FindRegister searches only once the list is non-empty, so the first description
                // entry is always added. A later entry with an address already present is dropped,
                // and the first one is kept.
                Register reg = FindRegister(v.Address);
                if (reg == null)
                {
                    reg = new Register(v);
                    this.m_Registers.Add(reg);
                }
            }

            // Setup Parameters
            foreach (DescriptionRegister v in m_DeviceDescription.Parameters)
            {
                // A parameter with no matching register is skipped. Each kept parameter routes its
                // updates to OnParameterUpdated.
                Register reg = FindRegister(v.Address);
                if (reg == null)
                {
                    continue;
                }
                ModbusParameter p = new ModbusParameter(reg, v);
                p.ParameterUpdated += OnParameterUpdated;
                m_ParameterList.Add(p);
            }

            // Setup OpData
            List<OperationData> temp = new List<OperationData>();
            // Each operation data row binds its speed, acceleration, deceleration and torque
            // addresses to cached registers; an address with no register gives a null item for
            // that field. The finished list replaces m_lstOperationDataItems in a single
            // assignment.
            for (int i = 0; i < m_DeviceDescription.OpData.OperationDataItems.Count; i++)
            {
                DescriptionOpData.DescOpDataItem ditem = m_DeviceDescription.OpData.OperationDataItems[i];
                IEditableItem sp = FindRegister((ushort)ditem.Speed);
                IEditableItem ac = FindRegister((ushort)ditem.Accel);
                IEditableItem de = FindRegister((ushort)ditem.Decel);
                IEditableItem to = FindRegister((ushort)ditem.Torque);
                temp.Add(new OperationData(ditem.Name, sp, ac, de, to));
            }
            m_lstOperationDataItems = temp;

            // Setup Jog Registers
            m_regJogCmd = FindRegister(MR_JOG_DRV_CMD_L);
            m_regJogSpeed = FindRegister(MR_JOG_OP_SPD_L);
            m_regJogAccelTime = FindRegister(MR_JOG_ACC_L);
            m_regJogDecelTime = FindRegister(MR_JOG_DEC_L);
            m_regJogTorqueLimit = FindRegister(MR_JOG_OP_TOR_L);

            // Setup Speed Limit
            m_regSpeedUpperLimit = FindRegister(MR_SPEED_UPPER_LIMIT_L);
            m_regSpeedLowerLimit = FindRegister(MR_SPEED_LOWER_LIMIT_L);
        }

        /// <summary>
        /// In RUN ROM, reads every cached register in list order and stops at the first failed
        /// read, so later registers keep their previous values. Progress is a percentage of the
        /// description's register count; for example, 50 of 200 reads reports 25. Outside RUN ROM
        /// nothing is read and e.Result is still true.
        /// </summary>
        protected void LoadModbusRegisters(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bResult = true;
            int numLoaded = 0;

            if (Comm == null || !Comm.IsConnected)
            {
                e.Result = false;
                return;
            }

            if (IsRUNROM)
            {
                foreach (Register reg in this.m_Registers)
                {
                    if (!reg.ReadValue(Comm, false))
                    {
                        m_UILogger.Error("Loading is cancelled because Register read failed.");
                        bResult = false;
                        break;
                    }
                    numLoaded++;
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        worker.ReportProgress(100 * numLoaded / this.m_DeviceDescription.Registers.Count, LoadingStatus.LOADING);
                    }
                }
                // The speed limits are copied from the cache after the loop, even when the loop
                // stopped early.
                if (m_regSpeedUpperLimit != null)
                {
                    SpeedUpperLimit = m_regSpeedUpperLimit.Value;
                }
                if (m_regSpeedLowerLimit != null)
                {
                    SpeedLowerLimit = m_regSpeedLowerLimit.Value;
                }
            }
            e.Result = bResult;
        }

        /// <summary>
        /// Same read loop as LoadModbusRegisters, but it reports RELOADING, leaves SpeedUpperLimit
        /// and SpeedLowerLimit untouched, and raises LoadCompleted itself with its own result.
        /// </summary>
        protected void ReloadModbusRegisters(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bResult = true;
            int numLoaded = 0;

            if (Comm == null || !Comm.IsConnected)
            {
                e.Result = false;
                return;
            }

            if (IsRUNROM)
            {
                foreach (Register reg in this.m_Registers)
                {
                    if (!reg.ReadValue(Comm, false))
                    {
                        m_UILogger.Error("Loading is cancelled because Register read failed.");
                        bResult = false;
                        break;
                    }
                    numLoaded++;
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        worker.ReportProgress(100 * numLoaded / this.m_DeviceDescription.Registers.Count, LoadingStatus.RELOADING);
                    }
                }
            }

            e.Result = bResult;

            if (LoadCompleted != null)
            {
                LoadCompleted(this, new ResultEventArgs() { Result = bResult });
            }
        }

        /// <summary>
        /// True once the register list has been built from the description, whether or not any
        /// value has been read from the drive.
        /// </summary>
        public override bool Loaded
        {
            get
            {
                return this.m_Registers.Count > 0;
            }
        }

        public override event EventHandler<ResultEventArgs> LoadCompleted;

        public PositionItemFloatValue GearSpeed { get; protected set; }
        public PositionItemFloatValue ConveyerSpeed { get; protected set; }

        /// <summary>
        /// The mode is checked once. The chosen loop then runs until m_bRunningThread clears or the
        /// link drops.
        /// </summary>
        protected override void thrCyclicUpdate(object arg)
        {
            if (Comm == null)
            {
                return;
            }
            if (IsRUNROM)
            {
                thrCyclicUpdateRUNROM(arg);
            }
            else
            {
                thrCyclicUpdateBootROM(arg);
            }
        }

        /// <summary>
        /// Registers are looked up once, before the loop, so the cache must already be built. Each
        /// cycle refreshes them and derives speeds, codes and I/O bits from the cached values.
        /// </summary>
        protected void thrCyclicUpdateRUNROM(object arg)
        {
            Register feedbackSpeedReg = FindRegister(MR_FDB_SPD_L);
            Register gearPosReg = FindRegister(MR_OP_SPD_L);
            Register gearPosDecReg = FindRegister(MR_OP_SPD_DEC_POS_L);
            Register convPosReg = FindRegister(MR_CONV_TRANS_SPD_L);
            Register convPosDecReg = FindRegister(MR_CONV_TRANS_SPD_DEC_POS_L);
            Register ioMbrReg = FindRegister(MR_IO_MB_STS_L);
            // 빠른 Update를 위한 임시방편
            Register netCommandReg = FindRegister(MR_NET_COMMAND);
            Register netStatus1Reg = FindRegister(MR_NET_STATUS_1);
            Register netStatus2Reg = FindRegister(MR_NET_STATUS_2);
            Register presAlarm = FindRegister(MR_PRESENT_ALM_L);
            Register presWarn = FindRegister(MR_PRESENT_WRN_L);
            Register commErr = FindRegister(MR_COM_ERR_CODE_LAST_L);

            // 빠른 Update
            Register[] regItems = new Register[18];
            // Eighteen registers are watched. The address and value arrays hold 30 slots, but only
            // the first 18 are used, matching the count passed to CommandWatchModbusRegisters.
            ushort[] adrItems = new ushort[30];
            ushort[] valItems = new ushort[30];


            regItems[0] = FindRegister(MR_CMD_SPD_L);  // Command Speed
            regItems[1] = FindRegister(MR_FDB_SPD_L);  // Feedback Speed
            regItems[2] = FindRegister(MR_OP_SPD_L);  // Gear Position
            regItems[3] = FindRegister(MR_OP_SPD_DEC_POS_L);  // Gear Position --> decima position
            regItems[4] = FindRegister(MR_CONV_TRANS_SPD_L);  // Conveyor Position
            regItems[5] = FindRegister(MR_CONV_TRANS_SPD_DEC_POS_L);  // Conveyor Position --> decimal position
            regItems[6] = FindRegister(MR_LOAD_FACTOR_L);  // LoadFactor
            regItems[7] = FindRegister(MR_PRESENT_OP_DATA_NO_L);  // Operation Data Number
            regItems[8] = FindRegister(MR_EXT_ANAL_SPD_SET_L);  // Analog Control Speed Setting
            regItems[9] = FindRegister(MR_EXT_ANAL_VTG_SET_L);  // Analog Control Voltage Setting
            regItems[10] = FindRegister(MR_DRIVE_TEMPERATURE_L);  // Drive Temperature
            regItems[11] = FindRegister(MR_IO_MB_STS_L);  // Direct I/O Status
            regItems[12] = FindRegister(MR_NET_COMMAND);
            regItems[13] = FindRegister(MR_NET_STATUS_1);
            regItems[14] = FindRegister(MR_NET_STATUS_2);
            regItems[15] = FindRegister(MR_PRESENT_ALM_L);
            regItems[16] = FindRegister(MR_PRESENT_WRN_L);
            regItems[17] = FindRegister(MR_COM_ERR_CODE_LAST_L);


            // Addresses are placed in the same order as regItems, so valItems[i] answers
            // regItems[i].
            for (int i = 0; i < regItems.Length; i++)
            {
                adrItems[i] = (ushort) regItems[i].Address;
                valItems[i] = 0;
            }

            // Each deadline advances from the previous deadline, not from the end of a cycle, so a
            // slow cycle shortens the next wait instead of drifting. With a 100 ms interval,
            // deadlines fall at +100, +200 and +300 ms from the start.
            DateTime next = DateTime.Now.AddMilliseconds(m_nUpdateInterval);
            bool bFastUpdate = true;
            while (m_bRunningThread)
            {
                if (Comm == null)
                {
                    break;
                }
                // A lost link raises Disconnected once and ends the thread.
                if (!Comm.IsConnected)
                {
                    if (Disconnected != null)
                    {
                        Disconnected(this, new EventArgs());
                    }
                    break;
                }

                // The batched read is tried first. After its first failure the loop switches for
                // good to one read per register. The continue repeats the cycle at once, skipping
                // that cycle's derived updates and wait.
                if (bFastUpdate)
                {
                    if (Comm.CommandWatchModbusRegisters((uint)regItems.Length, adrItems, ref valItems))
                    {
                        for (int i = 0; i < regItems.Length; i++)
                        {
                            // Each 16-bit word is cast to short before it is stored, so 0xFFFF
                            // becomes -1 and 0x8000 becomes -32768.
                            regItems[i].UpdateValue((short)valItems[i]);
                        }
                    }
                    else
                    {
                        bFastUpdate = false;
                        continue;
                    }
                }
                else
                {
                    // Per-register read results are ignored, so a failed read leaves that register
                    // with its previous cached value.
                    foreach (Register reg in regItems)
                    {
                        reg.ReadValue(Comm, false);
                    }
                }

                // The derived values below read the cache, which either branch above has just
                // refreshed.
                FeedbackSpeed.IntValue = feedbackSpeedReg.Value;

                // Scaled by the paired decimal position register: a value of 1234 with 2 gives
                // 1234 / 10^2 = 12.34, and 0 leaves 1234.
                GearSpeed.FloatValue = gearPosReg.Value / Math.Pow(10, gearPosDecReg.Value);

                ConveyerSpeed.FloatValue = convPosReg.Value / Math.Pow(10, convPosDecReg.Value);

                PresentAlarm.IntValue = presAlarm.Value;
                PresentWarning.IntValue = presWarn.Value;
                PresentCommError.IntValue = commErr.Value;

                DirectIO = (ushort) ioMbrReg.Value;  // NETCommand, NETStatus1, NETStatus2, PresentAlarm, PresentWarn 값이 있어야 IOStatus가 정확하게 나옴
                NETCommand = (ushort) netCommandReg.Value;
                NETStatus1 = (ushort) netStatus1Reg.Value;
                NETStatus2 = (ushort) netStatus2Reg.Value;
                // Each pin and bit item extracts its own state from the whole status word it is
                // given.
                for (int i = 0; i < m_DirectInputStatus.Count; i++)
                {
                    m_DirectInputStatus[i].UpdateValue(DirectIO);
                }
                for (int i = 0; i < m_DirectOutputStatus.Count; i++)
                {
                    m_DirectOutputStatus[i].UpdateValue(DirectIO);
                }
                for (int i = 0; i < m_NETCommandStatus.Count; i++)
                {
                    m_NETCommandStatus[i].UpdateValue(NETCommand);
                }
                for (int i = 0; i < m_NETStatusStatus1.Count; i++)
                {
                    m_NETStatusStatus1[i].UpdateValue(NETStatus1);
                }
                for (int i = 0; i < m_NETStatusStatus2.Count; i++)
                {
                    m_NETStatusStatus2[i].UpdateValue(NETStatus2);
                }
                // Waits in 10 ms steps, so clearing m_bRunningThread ends the thread within about
                // 10 ms instead of a full interval.
                while (m_bRunningThread)
                {
                    Thread.Sleep(10);
                    if (DateTime.Now > next)
                    {
                        break;
                    }
                }
                next = next.AddMilliseconds(m_nUpdateInterval);
            }
        }

        /// <summary>
        /// In boot ROM no registers are polled. Command_NokNok is sent each interval only to notice
        /// a lost link, and its status output is not read here.
        /// </summary>
        protected void thrCyclicUpdateBootROM(object arg)
        {
            DateTime next = DateTime.Now.AddMilliseconds(m_nUpdateInterval);
            bool status1 = false;
            while (m_bRunningThread)
            {
                if (Comm == null)
                {
                    break;
                }
                if (Comm.IsConnected)
                {
                    Comm.Command_NokNok(ref status1);
                }
                else
                {
                    if (Disconnected != null)
                    {
                        Disconnected(this, new EventArgs());
                    }
                    break;
                }

                while (m_bRunningThread)
                {
                    Thread.Sleep(10);
                    if (DateTime.Now > next)
                    {
                        break;
                    }
                }
                next = next.AddMilliseconds(m_nUpdateInterval);
            }
        }

        /// <summary>
        /// Busy means NET status 1 has exactly one of its two low bits set and NET status 2 has bit
        /// 0 set. For example, status 1 = 0x0005 gives 0x0005 &amp; 3 = 1, and with status 2 =
        /// 0x0001 the result is true; status 1 = 0x0003 gives 3 and false. The check uses cached
        /// values, so it is only as fresh as the last poll.
        /// </summary>
        public override bool IsMotorBusy()
        {
            if (Loaded)
            {
                Register netStatus1Reg = FindRegister(MR_NET_STATUS_1);
                Register netStatus2Reg = FindRegister(MR_NET_STATUS_2);
                if (netStatus1Reg != null && netStatus2Reg != null)
                {
                    int tmpCalcResult = netStatus1Reg.Value & 0x0003;
                    int tmpLoadResult = netStatus2Reg.Value & 0x0001;
                    return (tmpCalcResult == 0x0001 || tmpCalcResult == 0x0002) && tmpLoadResult == 0x0001;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the flag from the drive on every call, and only a value of exactly 1 counts. If
        /// the read fails, the comparison uses the previous cached value.
        /// </summary>
        public override bool IsRebootRequired()
        {
            Register reg = FindRegister(MR_EFFECTIVE_C_D_FLG);
            if (reg != null)
            {
                reg.ReadValue(Comm, false);
                return reg.Value == 1;
            }
            return false;
        }

        /// <summary>
        /// Writes 1 to the all-data initialize register; a failed exchange or nonzero response byte
        /// returns false. On success every cached register's modified flag is cleared. Values are
        /// not re-read here, so the cache keeps the values from before initialization until the
        /// next load.
        /// </summary>
        public override bool CmdInitializeDeviceData()
        {
            if (Comm == null || !Comm.IsConnected)
            {
                return false;
            }
            uint addr;
            byte resp;
            if (!Comm.Command_WriteModbusRegister(MR_ALL_DATA_INIT_L, 1, out addr, out resp))
            {
                return false;
            }
            if (resp != 0)
            {
                return false;
            }
            foreach (Register reg in m_Registers)
            {
                reg.ClearModified();
            }
            return true;
        }

        /// <summary>
        /// The getter reads the cached command, so any nonzero jog command means on. The setter
        /// writes JOGCMD_SLOW_STOP to enable or JOGCMD_DISABLE to disable, and only when connected
        /// and the cached value differs.
        /// </summary>
        public override bool RemoteControlling
        {
            get
            {
                return m_regJogCmd != null && m_regJogCmd.Value != 0;
            }
            set
            {
                if (IsConnected && m_regJogCmd != null)
                {
                    int temp = value ? JOGCMD_SLOW_STOP : JOGCMD_DISABLE;
                    if (m_regJogCmd.Value != temp)
                    {
                        m_regJogCmd.WriteValue(Comm, temp);
                    }
                }
            }
        }

        public override bool RemoteControlAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Resets an alarm with three writes in order: slow stop, alarm reset, then restore. The
        /// register is read first so it ends at JOGCMD_DISABLE if it was disabled and at
        /// JOGCMD_SLOW_STOP in every other case, including a moving jog. Write results are not
        /// checked, and true is returned whenever connected with the register present.
        /// </summary>
        public override bool CmdAlarmReset()
        {
            if (IsConnected && m_regJogCmd != null)
            {
                m_regJogCmd.ReadValue(Comm, false);
                int oldValue = m_regJogCmd.Value;
                m_regJogCmd.WriteValue(Comm, JOGCMD_SLOW_STOP);
                m_regJogCmd.WriteValue(Comm, JOGCMD_ALARM_RESET);
                m_regJogCmd.WriteValue(Comm, oldValue == JOGCMD_DISABLE ? JOGCMD_DISABLE : JOGCMD_SLOW_STOP);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true once the write is issued; the outcome of WriteValue is not checked.
        /// </summary>
        public override bool CmdStopMotor(bool bQuickstop)
        {
            if (IsConnected && m_regJogCmd != null)
            {
                m_regJogCmd.WriteValue(Comm, bQuickstop == false ? JOGCMD_SLOW_STOP : JOGCMD_QUICK_STOP);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Like CmdStopMotor, returns true once the forward or reverse command is written, whatever
        /// the write's outcome.
        /// </summary>
        public override bool CmdMoveMotor(bool bRev)
        {
            if (IsConnected && m_regJogCmd != null)
            {
                m_regJogCmd.WriteValue(Comm, bRev == false ? JOGCMD_MOVE_FWD : JOGCMD_MOVE_REV);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Getters return the cached value, or 0 without a register. Setters skip the write when
        /// disconnected, when the register is absent, or when the cached value already matches, so
        /// unchanged values are not resent. The three properties below follow the same pattern.
        /// </summary>
        public override int JogSpeed
        {
            get
            {
                if (m_regJogSpeed != null)
                {
                    return m_regJogSpeed.Value;
                }
                return 0;
            }
            set
            {
                if (IsConnected && m_regJogSpeed != null && m_regJogSpeed.Value != value)
                {
                    m_regJogSpeed.WriteValue(Comm, value);
                }
            }
        }

        public override int JogAccelTime
        {
            get
            {
                if (m_regJogAccelTime != null)
                {
                    return m_regJogAccelTime.Value;
                }
                return 0;
            }
            set
            {
                if (IsConnected && m_regJogAccelTime != null && m_regJogAccelTime.Value != value)
                {
                    m_regJogAccelTime.WriteValue(Comm, value);
                }
            }
        }

        public override int JogDecelTime
        {
            get
            {
                if (m_regJogDecelTime != null)
                {
                    return m_regJogDecelTime.Value;
                }
                return 0;
            }
            set
            {
                if (IsConnected && m_regJogDecelTime != null && m_regJogDecelTime.Value != value)
                {
                    m_regJogDecelTime.WriteValue(Comm, value);
                }
            }
        }

        public override int JogTorqueLimit
        {
            get
            {
                if (m_regJogTorqueLimit != null)
                {
                    return m_regJogTorqueLimit.Value;
                }
                return 0;
            }
            set
            {
                if (IsConnected && m_regJogTorqueLimit != null && m_regJogTorqueLimit.Value != value)
                {
                    m_regJogTorqueLimit.WriteValue(Comm, value);
                }
            }
        }

        #region SubClasses

        /// <summary>
        /// Editable view that pairs a cached Register with its description. Value and modified
        /// state come from the register; name, range, default and comments come from the
        /// description. ParameterUpdated fires from ReadValue and WriteValue when the value
        /// changes, and also whenever the register raises its own update event.
        /// </summary>
        public class ModbusParameter : IEditableItem
        {
            public event EventHandler<ParameterUpdatedEventArgs> ParameterUpdated;

            private readonly Register m_Register;
            private readonly DescriptionRegister m_Description;

            public Register Register
            {
                get
                {
                    return m_Register;
                }
            }

            public uint Address
            {
                get
                {
                    return m_Description.Address;
                }
            }

            public string AddressString
            {
                get
                {
                    // Formatted as four hex digits; for example, address 2100 shows as "0x0834".
                    return string.Format("0x{0:X4}", m_Description.Address);
                }
            }

            public string Name
            {
                get
                {
                    return m_Description.Name;
                }
            }

            public int Category
            {
                get
                {
                    return m_Description.Category;
                }
            }

            public bool IsReadonly
            {
                get
                {
                    return m_Description.IsReadonly;
                }
            }

            public EFFECTIVE Effective
            {
                get
                {
                    return m_Description.Effective;
                }
            }

            public bool CheckRange
            {
                get
                {
                    return m_Description.CheckRange;
                }
            }

            /// <summary>
            /// A non-empty RangeComment takes precedence. Otherwise min and max are formatted, with
            /// the unit when there is one; for example, 0, 4000 and "ms" give "0 ~ 4000 [ms]".
            /// Without range checking the text is empty.
            /// </summary>
            public string RangeDesc
            {
                get
                {
                    if (m_Description.CheckRange)
                    {
                        if (m_Description.RangeComment.Length > 0)
                        {
                            return m_Description.RangeComment;
                        }
                        else
                        {
                            if (m_Description.Unit.Length > 0)
                            {
                                return string.Format("{0} ~ {1} [{2}]", m_Description.MinValue, m_Description.MaxValue, m_Description.Unit);
                            }
                            return string.Format("{0} ~ {1}", m_Description.MinValue, m_Description.MaxValue);
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }

            public int DefaultValue
            {
                get
                {
                    return m_Description.DefaultValue;
                }
            }

            public COMMENT_TYPE CommentType
            {
                get
                {
                    return m_Description.CommentType;
                }
            }

            public Dictionary<int, string> CommentDictionary
            {
                get
                {
                    return m_Description.ValueCommentDictionary;
                }
            }

            public int Value
            {
                get
                {
                    return m_Register.Value;
                }
            }

            public bool Loaded
            {
                get
                {
                    return m_Register.Loaded;
                }
            }

            public bool Modified
            {
                get
                {
                    return m_Register.Modified;
                }
            }

            /// <summary>
            /// Compares the cached value, so it reflects the last read or write rather than the
            /// drive's live state.
            /// </summary>
            public bool SameWithDefaultValue
            {
                get
                {
                    return m_Register.Value == m_Description.DefaultValue;
                }
            }

            /// <summary>
            /// The subscription to the register's update event lets the register reach this
            /// parameter for as long as the register exists.
            /// </summary>
            public ModbusParameter(Register reg, DescriptionRegister paramdesc)
            {
                this.m_Register = reg;
                this.m_Description = paramdesc;
                reg.RegisterValueUpdated += OnRegisterValueUpdated;
            }

            public override string ToString()
            {
                return m_Description.ConvertToString(m_Register.Value);
            }

            public string Comment()
            {
                return m_Description.ConvertToComment(m_Register.Value);
            }

            public string ConvertToComment(int value)
            {
                return m_Description.ConvertToComment(value);
            }

            // Value에 대한 comment가 있는 지?
            public bool IsValueContainComment()
            {
                if (m_Description.CommentType == COMMENT_TYPE.VALUES
                        && m_Description.ValueCommentDictionary.ContainsKey(m_Register.Value))
                {
                    return true;
                }
                return false;
            }

            // Value에 대한 comment가 있는 지?
            public bool IsValueContainComment(int value)
            {
                if (m_Description.CommentType == COMMENT_TYPE.VALUES
                        && m_Description.ValueCommentDictionary.ContainsKey(value))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// The cached value is compared before and after the read, so ParameterUpdated fires
            /// only when the read changed it. A failed read returns false with no event.
            /// </summary>
            public bool ReadValue(VCPComm_V2 comm, bool bPrintLog = false)
            {
                int oldValue = m_Register.Value;
                if (m_Register.ReadValue(comm, bPrintLog))
                {
                    if (m_Register.Value != oldValue && ParameterUpdated != null)
                    {
                        ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Fires ParameterUpdated only when the cached value differs after a successful write;
            /// a failed write returns false with no event.
            /// </summary>
            public bool WriteValue(VCPComm_V2 comm, int newvalue)
            {
                int oldValue = m_Register.Value;
                if (m_Register.WriteValue(comm, newvalue))
                {
                    if (m_Register.Value != oldValue && ParameterUpdated != null)
                    {
                        ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
                    }
                    return true;
                }
                return false;
            }

            public void ClearModified()
            {
                m_Register.ClearModified();
            }

            /// <summary>
            /// Bounds are inclusive and apply only when CheckRange is set: with 0..4000, 4000
            /// passes and 4001 fails. Without CheckRange every value passes.
            /// </summary>
            public bool IsInRange(int value)
            {
                return !m_Description.CheckRange || (value >= m_Description.MinValue && value <= m_Description.MaxValue);
            }

            private void OnRegisterValueUpdated(object sender, EventArgs e)
            {
                if (ParameterUpdated != null)
                {
                    ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Int value item that mirrors one register. On each register update it refreshes the
        /// display text and raw value only when the number has changed, so repeated identical reads
        /// cause no update.
        /// </summary>
        public class PositionItemRegisterValue : PositionItemIntValue
        {
            private readonly Register m_Register;
            /// <summary>
            /// This starting value is replaced in the constructor by the register's current value.
            /// </summary>
            private int m_value = Int32.MaxValue;

            public PositionItemRegisterValue(Register reg)
            {
                m_Register = reg;
                m_Register.RegisterValueUpdated += OnRegisterValueUpdated;
                this.m_value = m_Register.Value;
                this.Value = m_Register.ToString();
                this.RawValue = this.m_value;
            }

            private void OnRegisterValueUpdated(object sender, EventArgs e)
            {
                if (this.m_value != m_Register.Value)
                {
                    this.m_value = m_Register.Value;
                    this.Value = m_Register.ToString();
                    this.RawValue = this.m_value;
                }
            }
        }

        #endregion // SubClasses
    }
}
