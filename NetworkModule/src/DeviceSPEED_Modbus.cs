/*
 * Controls a speed-control motor drive by reading and writing its Modbus registers over a
 * VCPComm_V2 link, and presents them as monitor values, parameters, operation data, motor DB
 * entries and jog controls. LoadBasicInformation builds Register objects from the
 * DescriptionDevice_Modbus and wires them into the display and parameter lists. A queued
 * DataLoader then reads every register once, after which ReadStatus sets up a fixed watch list and
 * refreshes it on each cycle. Parameters, monitor items and jog properties share the same Register
 * instances, so a read or write through any of them updates every view. Jog, stop and alarm reset
 * all work by writing values to the one jog command register.
 */
namespace NetworkModule
{
    using log4net;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using USB_Utils;
    using USB_VCP_V2;

    public class DeviceSPEED_Modbus : DeviceSPEED, IModbusRegisterDevice, IDevice
    {
        /// <summary>
        /// Set once InitializeMonitoring has filled the watch list. It stays set even when the
        /// watch command is refused, because the cyclic update can then fall back to reading
        /// registers one by one.
        /// </summary>
        private bool m_bModbusRegisterMonitoringReady;
        /// <summary>
        /// Register fields cached by InitializeMonitoring. They are null until monitoring starts,
        /// and CyclicUpdateRUNROM reads their Value after every refresh to fill the display items.
        /// </summary>
        private Register m_regFeedbackSpd;
        private Register m_regOPSpd;
        private Register m_regOPSpdDecimal;
        private Register m_regConveyerSpd;
        private Register m_regConveyerSpdDecimal;
        private Register m_regDirectIO;
        private Register m_regNETCommand;
        private Register m_regNETStatus1;
        private Register m_regNETStatus2;
        private Register m_regPresentAlarm;
        private Register m_regPresentWarning;
        private Register m_regPresentCommError;
        /// <summary>
        /// Supplies the register table, the parameter and operation data lists, the code tables and
        /// every status layout this class builds from.
        /// </summary>
        private readonly DescriptionDevice_Modbus m_DeviceDescription;
        /// <summary>
        /// Modbus register addresses used with FindRegister. The monitor, jog, limit, alias and
        /// flag addresses below must match entries in the description's register list, or
        /// FindRegister returns null for them.
        /// </summary>
        private const ushort MR_VER_MOTOR_NO_VAL = 8;
        private const ushort MR_DRIVE_WATTAGE_IND = 9;
        private const ushort MR_NET_COMMAND = 0x7d;
        private const ushort MR_NET_STATUS_1 = 0x7e;
        private const ushort MR_NET_STATUS_2 = 0x7f;
        private const ushort MR_PRESENT_OP_DATA_NO_L = 0x215;
        private const ushort MR_CMD_SPD_L = 0x216;
        private const ushort MR_FDB_SPD_L = 0x217;
        private const ushort MR_IO_MB_STS_L = 0x219;
        private const ushort MR_OP_SPD_L = 0x21a;
        private const ushort MR_OP_SPD_DEC_POS_L = 0x21b;
        private const ushort MR_CONV_TRANS_SPD_L = 540;
        private const ushort MR_CONV_TRANS_SPD_DEC_POS_L = 0x21d;
        private const ushort MR_LOAD_FACTOR_L = 0x21e;
        private const ushort MR_EXT_ANAL_SPD_SET_L = 0x21f;
        private const ushort MR_EXT_ANAL_VTG_SET_L = 0x221;
        private const ushort MR_DRIVE_TEMPERATURE_L = 0x222;
        private const ushort MR_EFFECTIVE_C_D_FLG = 560;
        private const ushort MR_IN0_FUNC_SEL_L = 0x834;
        private const ushort MR_IN6_FUNC_SEL_L = 0x83a;
        private const ushort MR_OUT0_FUNC_SEL_L = 0x842;
        private const ushort MR_OUT1_FUNC_SEL_L = 0x843;
        /// <summary>
        /// Inclusive address ranges of the input and output function-select parameters.
        /// OnParameterUpdated maps an address in a range to a pin index by subtracting the start
        /// address.
        /// </summary>
        private const ushort MR_ALIAS_IN_FUNC_SEL_START = 0x834;
        private const ushort MR_ALIAS_IN_FUNC_SEL_END = 0x83a;
        private const ushort MR_ALIAS_OUT_FUNC_SEL_START = 0x842;
        private const ushort MR_ALIAS_OUT_FUNC_SEL_END = 0x843;
        private const ushort MR_JOG_DRV_CMD_L = 0x75;
        private const ushort MR_SPEED_UPPER_LIMIT_L = 0x7d3;
        private const ushort MR_SPEED_LOWER_LIMIT_L = 0x7d4;
        private const ushort MR_JOG_OP_SPD_L = 0x44c;
        private const ushort MR_JOG_ACC_L = 0x44d;
        private const ushort MR_JOG_DEC_L = 0x44e;
        private const ushort MR_JOG_OP_TOR_L = 0x44f;
        private const ushort MR_ALL_DATA_INIT_L = 0x131;
        private const ushort MR_PRESENT_ALM_L = 0x1f4;
        private const ushort MR_PRESENT_WRN_L = 0x1ff;
        private const ushort MR_COM_ERR_CODE_LAST_L = 0x20a;
        /// <summary>
        /// Jog and speed-limit registers cached by LoadModbusRegisterInfo. Each one is null if the
        /// description has no register at that address, and the jog properties check for null
        /// before they use it.
        /// </summary>
        private Register m_regJogCmd;
        private Register m_regJogSpeed;
        private Register m_regJogAccelTime;
        private Register m_regJogDecelTime;
        private Register m_regJogTorqueLimit;
        private Register m_regSpeedUpperLimit;
        private Register m_regSpeedLowerLimit;
        /// <summary>
        /// Values written to the jog command register: 0 disables remote control, 0x80 and 0x83
        /// stop the motor, 0x81 and 130 run it forward and reverse, and 0x90 resets an alarm.
        /// </summary>
        private const int JOGCMD_DISABLE = 0;
        private const int JOGCMD_SLOW_STOP = 0x80;
        private const int JOGCMD_QUICK_STOP = 0x83;
        private const int JOGCMD_MOVE_FWD = 0x81;
        private const int JOGCMD_MOVE_REV = 130;
        private const int JOGCMD_ALARM_RESET = 0x90;
        /// <summary>
        /// Cached by ReadParameterEffective on first use. The EffectiveC and EffectiveD properties
        /// test its low two bits.
        /// </summary>
        private Register m_RegEffective;

        public override void ReadStatus()
        {
            // RUNROM mode polls the monitor registers. In the other mode the drive only gets a
            // Command_NokNok exchange.
            if (this.IsRUNROM)
            {
                // Monitoring waits for the first full register load, because FindRegister works
                // only after LoadBasicInformation has built Registers, and the cached values are
                // only meaningful after a read.
                if (this.ModbusRegisterLoaded)
                {
                    // The watch list is set up lazily, once, on the first poll after loading
                    // finishes.
                    if (!this.m_bModbusRegisterMonitoringReady)
                    {
                        this.InitializeMonitoring();
                    }
                    this.CyclicUpdateRUNROM();
                }
            }
            else
            {
                this.CyclicUpdateBootROM();
            }
        }

        private void InitializeMonitoring()
        {
            // If the link is down nothing is cached and the ready flag stays clear, so the next
            // ReadStatus tries again.
            if (Comm.IsConnected)
            {
                this.m_regFeedbackSpd = this.FindRegister(0x217);
                this.m_regOPSpd = this.FindRegister(0x21a);
                this.m_regOPSpdDecimal = this.FindRegister(0x21b);
                this.m_regConveyerSpd = this.FindRegister(540);
                this.m_regConveyerSpdDecimal = this.FindRegister(0x21d);
                this.m_regDirectIO = this.FindRegister(0x219);
                this.m_regNETCommand = this.FindRegister(0x7d);
                this.m_regNETStatus1 = this.FindRegister(0x7e);
                this.m_regNETStatus2 = this.FindRegister(0x7f);
                this.m_regPresentAlarm = this.FindRegister(0x1f4);
                this.m_regPresentWarning = this.FindRegister(0x1ff);
                this.m_regPresentCommError = this.FindRegister(0x20a);
                // The slot order here is the order of values the watch command returns.
                // CyclicUpdateRUNROM copies array[k] into slot k, so adding or reordering a slot
                // must keep both arrays in step. All 18 slots must be non-null, because the loop
                // below reads each Address.
                this.m_lstMonitoringRegisters[0] = this.FindRegister(0x216);
                this.m_lstMonitoringRegisters[1] = this.m_regFeedbackSpd;
                this.m_lstMonitoringRegisters[2] = this.m_regOPSpd;
                this.m_lstMonitoringRegisters[3] = this.m_regOPSpdDecimal;
                this.m_lstMonitoringRegisters[4] = this.m_regConveyerSpd;
                this.m_lstMonitoringRegisters[5] = this.m_regConveyerSpdDecimal;
                this.m_lstMonitoringRegisters[6] = this.FindRegister(0x21e);
                this.m_lstMonitoringRegisters[7] = this.FindRegister(0x215);
                this.m_lstMonitoringRegisters[8] = this.FindRegister(0x21f);
                this.m_lstMonitoringRegisters[9] = this.FindRegister(0x221);
                this.m_lstMonitoringRegisters[10] = this.FindRegister(0x222);
                this.m_lstMonitoringRegisters[11] = this.m_regDirectIO;
                this.m_lstMonitoringRegisters[12] = this.m_regNETCommand;
                this.m_lstMonitoringRegisters[13] = this.m_regNETStatus1;
                this.m_lstMonitoringRegisters[14] = this.m_regNETStatus2;
                this.m_lstMonitoringRegisters[15] = this.m_regPresentAlarm;
                this.m_lstMonitoringRegisters[0x10] = this.m_regPresentWarning;
                this.m_lstMonitoringRegisters[0x11] = this.m_regPresentCommError;
                for (int i = 0; i < this.m_lstMonitoringRegisters.Length; i++)
                {
                    // Only the first 18 of the 30 watch-address slots are filled, and the count
                    // passed to the watch command limits it to those.
                    this.m_lstWatchAddress[i] = (ushort) this.m_lstMonitoringRegisters[i].Address;
                }
                ushort[] array = new ushort[30];
                // This first call also tests whether the drive accepts the watch command. If it
                // fails, the cyclic update switches to reading registers individually for the rest
                // of the session.
                if (!Comm.CommandWatchModbusRegisters((uint) this.m_lstMonitoringRegisters.Length, this.m_lstWatchAddress, ref array))
                {
                    this.m_bUseWatchCommand = false;
                }
                this.m_bModbusRegisterMonitoringReady = true;
            }
        }

        protected void CyclicUpdateRUNROM()
        {
            // Receives one 16-bit word per watched address, in watch-list order.
            ushort[] array = new ushort[30];
            if (Comm.IsConnected)
            {
                if (this.m_bUseWatchCommand)
                {
                    // One watch exchange refreshes all 18 registers. If the call fails, the
                    // registers keep their previous values for this cycle, and the derived values
                    // below are recomputed from those.
                    if (Comm.CommandWatchModbusRegisters((uint) this.m_lstMonitoringRegisters.Length, this.m_lstWatchAddress, ref array))
                    {
                        for (int k = 0; k < this.m_lstMonitoringRegisters.Length; k++)
                        {
                            // The cast to short sign-extends the word, so 0xFFFF is stored as -1
                            // and any word above 0x7FFF becomes negative.
                            this.m_lstMonitoringRegisters[k].UpdateValue((short) array[k], true);
                        }
                    }
                }
                else
                {
                    foreach (Register register in this.m_lstMonitoringRegisters)
                    {
                        // The fallback path costs one read request per register, 18 exchanges per
                        // cycle, and a failed read leaves that register's old value.
                        this.ReadModbusRegisterValue(register, false);
                    }
                }
                this.FeedbackSpeed.IntValue = this.m_regFeedbackSpd.Value;
                // A displayed speed is the raw value divided by 10 raised to the decimal-position
                // register. For example, raw 1234 with decimal 2 gives 1234 / 100 = 12.34, and
                // with decimal 0 the raw value shows unchanged.
                double d = ((double) this.m_regOPSpd.Value) / Math.Pow(10.0, (double) this.m_regOPSpdDecimal.Value);
                this.GearSpeed.FloatValue = d;
                d = ((double) this.m_regConveyerSpd.Value) / Math.Pow(10.0, (double) this.m_regConveyerSpdDecimal.Value);
                this.ConveyerSpeed.FloatValue = d;
                this.PresentAlarm.IntValue = this.m_regPresentAlarm.Value;
                this.PresentWarning.IntValue = this.m_regPresentWarning.Value;
                this.PresentCommError.IntValue = this.m_regPresentCommError.Value;
                // The four 16-bit words are stored on the base first, because each bit-status item
                // below decodes its own bit from the whole word.
                base.DirectIO = (ushort) this.m_regDirectIO.Value;
                base.NETCommand = (ushort) this.m_regNETCommand.Value;
                base.NETStatus1 = (ushort) this.m_regNETStatus1.Value;
                base.NETStatus2 = (ushort) this.m_regNETStatus2.Value;
                for (int i = 0; i < base.DirectInputStatus.Count; i++)
                {
                    base.DirectInputStatus[i].UpdateValue(base.DirectIO);
                }
                for (int i = 0; i < base.DirectOutputStatus.Count; i++)
                {
                    base.DirectOutputStatus[i].UpdateValue(base.DirectIO);
                }
                for (int i = 0; i < base.NETCommandStatus.Count; i++)
                {
                    base.NETCommandStatus[i].UpdateValue(base.NETCommand);
                }
                for (int i = 0; i < base.NETStatusStatus1.Count; i++)
                {
                    base.NETStatusStatus1[i].UpdateValue(base.NETStatus1);
                }
                for (int i = 0; i < base.NETStatusStatus2.Count; i++)
                {
                    base.NETStatusStatus2[i].UpdateValue(base.NETStatus2);
                }
            }
        }

        protected void CyclicUpdateBootROM()
        {
            if (Comm.IsConnected)
            {
                bool bNoNetwork;
                // No registers are read in this mode; the out value of Command_NokNok is
                // discarded.
                Comm.Command_NokNok(out bNoNetwork);
            }
        }

        public override bool IsMotorBusy()
        {
            // Returns false until monitoring has cached and loaded both NET status registers.
            if (((this.m_regNETStatus1 != null) && this.m_regNETStatus1.Loaded) && ((this.m_regNETStatus2 != null) && this.m_regNETStatus2.Loaded))
            {
                // Busy means NETStatus1 has low two bits equal to 1 or 2 and NETStatus2 has bit 0
                // set. For example, NETStatus1 0x0006 gives 6 & 3 = 2 and NETStatus2 0x0001 gives
                // 1, so the result is true, while NETStatus1 0x0003 gives 3 and the result is
                // false.
                int status1 = this.m_regNETStatus1.Value & 3;
                int status2 = this.m_regNETStatus2.Value & 1;
                return (((status1 == 1) || (status1 == 2)) && (status2 == 1));
            }
            return false;
        }

        public PositionItemFloatValue GearSpeed { get; protected set; }

        public PositionItemFloatValue ConveyerSpeed { get; protected set; }

        /// <summary>
        /// 18 monitor slots, filled in a fixed order by InitializeMonitoring.
        /// </summary>
        private Register[] m_lstMonitoringRegisters = new Register[0x12];
        private ushort[] m_lstWatchAddress = new ushort[30];
        /// <summary>
        /// Cleared for good if the drive refuses the first watch command.
        /// </summary>
        private bool m_bUseWatchCommand = true;

        /// <summary>
        /// Holds one Register per description entry. It stays empty until LoadBasicInformation
        /// runs, and it is replaced, not appended to, on each call.
        /// </summary>
        public List<Register> Registers { get; protected set; } = new List<Register>();

        public override bool RemoteControlAvailable { get; protected set; } = true;

        /// <summary>
        /// The one loader serves register, parameter and motion-data loading. Its DoWork is
        /// LoadModbusRegisters, and its completion raises all three completion events.
        /// </summary>
        public DeviceSPEED_Modbus(VCPComm_V2 comm, DescriptionDevice_Modbus devdesc) : base(comm, devdesc.DeviceInformation)
        {
            this.m_DeviceDescription = devdesc;
            this.ModbusRegisterValueLoader = new DataLoader(new DoWorkEventHandler(this.LoadModbusRegisters));
            this.ModbusRegisterValueLoader.OnCompleted += new Action(this.OnLoadingModbusRegistersComplete);
        }

        public override void LoadBasicInformation()
        {
            base.LoadBasicInformation();
            // This must run before any FindRegister call below, because it builds the Registers
            // list those calls search.
            this.LoadModbusRegisterInfo();
            DescriptionRegister register = this.m_DeviceDescription.Registers.Find(delegate(DescriptionRegister x) {
                return x.Address == 8;
            });
            // MotorName changes only if the description has the motor-number register at
            // MR_VER_MOTOR_NO_VAL, whose comment table turns MotorNo into text.
            if (register != null)
            {
                base.MotorName = register.ConvertToComment((int) base.MotorNo);
            }
            // These shared value objects are created once and handed to both the test layout and
            // the status layout, so CyclicUpdateRUNROM updates both displays through the same
            // instances.
            this.CommandSpeed = new PositionItemRegisterValue(this.FindRegister(0x216));
            this.FeedbackSpeed = new PositionItemIntValue();
            this.GearSpeed = new PositionItemFloatValue(2);
            this.ConveyerSpeed = new PositionItemFloatValue(2);
            this.PresentAlarm = new PositionItemDictionaryValue(this.m_DeviceDescription.AlarmCodeTable);
            this.PresentWarning = new PositionItemDictionaryValue(this.m_DeviceDescription.WarningCodeTable);
            this.PresentCommError = new PositionItemDictionaryValue(this.m_DeviceDescription.CommErrorCodeTable);
            this.OperationNo = new PositionItemRegisterValue(this.FindRegister(0x215));
            this.LoadFactor = new PositionItemRegisterValue(this.FindRegister(0x21e));
            this.Temperature = new PositionItemRegisterValue(this.FindRegister(0x222));
            this.AnalogVoltage = new PositionItemRegisterValue(this.FindRegister(0x221));
            List<PositionItemInfo> list = new List<PositionItemInfo>();
            List<PositionItemValue> list2 = new List<PositionItemValue>();
            foreach (POSITIONITEM_INFO positionitem_info in this.m_DeviceDescription.SpeedTestPositionStatus.PositionStatus)
            {
                list.Add(new PositionItemInfo(positionitem_info));
                PositionItemValue item = null;
                // Codes 0x10001 to 0x10008 are above the 16-bit address range, so they cannot
                // collide with register addresses, and each one selects a shared value object.
                switch (positionitem_info.Code)
                {
                    case 0x10001:
                        item = this.CommandSpeed;
                        break;

                    case 0x10002:
                        item = this.FeedbackSpeed;
                        break;

                    case 0x10003:
                        item = this.GearSpeed;
                        break;

                    case 0x10004:
                        item = this.ConveyerSpeed;
                        break;

                    case 0x10005:
                        item = this.LoadFactor;
                        break;

                    case 0x10006:
                        item = this.Temperature;
                        break;

                    case 0x10007:
                        item = this.OperationNo;
                        break;

                    case 0x10008:
                        item = this.AnalogVoltage;
                        break;

                    default:
                    {
                        // A code below 0xffff is taken as a register address, so the item shows
                        // that register directly. For example, code 0x21e finds the load-factor
                        // register.
                        if (positionitem_info.Code < 0xffff)
                        {
                            Register reg = this.FindRegister((ushort) positionitem_info.Code);
                            if (reg != null)
                            {
                                item = new PositionItemRegisterValue(reg);
                            }
                        }
                        // If the code matches no register, the item gets an unbound placeholder:
                        // FLOAT10 gives one decimal place, FLOAT100 gives two, and any other type
                        // gives an integer.
                        if (item == null)
                        {
                            if (positionitem_info.ValueType == VALUE_TYPE.FLOAT10)
                            {
                                item = new PositionItemFloatValue(1);
                            }
                            else if (positionitem_info.ValueType == VALUE_TYPE.FLOAT100)
                            {
                                item = new PositionItemFloatValue(2);
                            }
                            else
                            {
                                item = new PositionItemIntValue();
                            }
                        }
                        break;
                    }
                }
                list2.Add(item);
            }
            base.PositionStatusInfo = list;
            base.PositionStatusValue = list2;
            List<BitItemStatus> list3 = new List<BitItemStatus>();
            foreach (BITITEM_INFO ititem_info in this.m_DeviceDescription.SpeedTestAxisStatus.BitStatus)
            {
                list3.Add(new BitItemStatus(ititem_info));
            }
            base.AxisStatus = list3;
            // The description's jog names replace the base defaults only when there are at least
            // four of them; otherwise the base keeps its own.
            if (this.m_DeviceDescription.SpeedTestJog.JogNames.Count >= 4)
            {
                base.JogNames = this.m_DeviceDescription.SpeedTestJog.JogNames;
            }
            List<PositionItemInfo> list4 = new List<PositionItemInfo>();
            List<PositionItemValue> list5 = new List<PositionItemValue>();
            // The status panel layout is resolved with the same code mapping as the test panel
            // above, so a given code shows the same value object in both.
            foreach (POSITIONITEM_INFO positionitem_info3 in this.m_DeviceDescription.SpeedStatusPositionStatus.PositionStatus)
            {
                list4.Add(new PositionItemInfo(positionitem_info3));
                PositionItemValue value3 = null;
                switch (positionitem_info3.Code)
                {
                    case 0x10001:
                        value3 = this.CommandSpeed;
                        break;

                    case 0x10002:
                        value3 = this.FeedbackSpeed;
                        break;

                    case 0x10003:
                        value3 = this.GearSpeed;
                        break;

                    case 0x10004:
                        value3 = this.ConveyerSpeed;
                        break;

                    case 0x10005:
                        value3 = this.LoadFactor;
                        break;

                    case 0x10006:
                        value3 = this.Temperature;
                        break;

                    case 0x10007:
                        value3 = this.OperationNo;
                        break;

                    case 0x10008:
                        value3 = this.AnalogVoltage;
                        break;

                    default:
                    {
                        if (positionitem_info3.Code < 0xffff)
                        {
                            Register register3 = this.FindRegister((ushort) positionitem_info3.Code);
                            if (register3 != null)
                            {
                                value3 = new PositionItemRegisterValue(register3);
                            }
                        }
                        if (value3 == null)
                        {
                            if (positionitem_info3.ValueType == VALUE_TYPE.FLOAT10)
                            {
                                value3 = new PositionItemFloatValue(1);
                            }
                            else if (positionitem_info3.ValueType == VALUE_TYPE.FLOAT100)
                            {
                                value3 = new PositionItemFloatValue(2);
                            }
                            else
                            {
                                value3 = new PositionItemIntValue();
                            }
                        }
                        break;
                    }
                }
                list5.Add(value3);
            }
            base.DriveStatusInfo = list4;
            base.DriveStatusValue = list5;
            List<IOPinItemStatus> list6 = new List<IOPinItemStatus>();
            // The bit-status lists built here are refreshed in CyclicUpdateRUNROM from the
            // DirectIO and NET words, and OnParameterUpdated indexes the input and output lists by
            // pin offset.
            foreach (IOPIN_INFO ioin_info in this.m_DeviceDescription.SpeedStatusDirectInput.BitStatus)
            {
                list6.Add(new IOPinItemStatus(ioin_info));
            }
            base.DirectInputStatus = list6;
            List<IOPinItemStatus> list7 = new List<IOPinItemStatus>();
            foreach (IOPIN_INFO ioin_info2 in this.m_DeviceDescription.SpeedStatusDirectOutput.BitStatus)
            {
                list7.Add(new IOPinItemStatus(ioin_info2));
            }
            base.DirectOutputStatus = list7;
            List<BitItemStatus> list8 = new List<BitItemStatus>();
            foreach (BITITEM_INFO ititem_info2 in this.m_DeviceDescription.SpeedStatusNETCommand.BitStatus)
            {
                list8.Add(new BitItemStatus(ititem_info2));
            }
            base.NETCommandStatus = list8;
            List<BitItemStatus> list9 = new List<BitItemStatus>();
            foreach (BITITEM_INFO ititem_info3 in this.m_DeviceDescription.SpeedStatusNETStatus1.BitStatus)
            {
                list9.Add(new BitItemStatus(ititem_info3));
            }
            base.NETStatusStatus1 = list9;
            List<BitItemStatus> list10 = new List<BitItemStatus>();
            foreach (BITITEM_INFO ititem_info4 in this.m_DeviceDescription.SpeedStatusNETStatus2.BitStatus)
            {
                list10.Add(new BitItemStatus(ititem_info4));
            }
            base.NETStatusStatus2 = list10;
            // All three history arrays have the description's ErrorHistoryCount slots and start
            // with null entries.
            base.AlarmHistory = new HistoryItemInfo[this.m_DeviceDescription.ErrorHistoryCount];
            base.WarningHistory = new HistoryItemInfo[this.m_DeviceDescription.ErrorHistoryCount];
            base.CommErrorHistory = new HistoryItemInfo[this.m_DeviceDescription.ErrorHistoryCount];
        }

        public override void RefreshLoadedData()
        {
            base.RefreshLoadedData();
            // Only a device that has already loaded is queued again, and the reload flag forces
            // the queue even though ModbusRegisterLoaded is true.
            if (this.ModbusRegisterLoaded)
            {
                this.StartLoadModbusRegister(null, true);
            }
        }

        public override bool IsNetworkModbus =>
            true;

        public override bool IsNetworkEtherCAT =>
            false;

        public override bool HasParameter =>
            true;

        public override bool HasOperationData =>
            true;

        public override bool HasMotorDB =>
            true;

        public override bool HasModbusRegister =>
            true;

        public override bool HasMotionObject =>
            false;

        public override bool HasFirmwareUpdate =>
            true;

        public override bool IsFirmwareUpdateType1 =>
            true;

        public override bool IsFirmwareUpdateType2 =>
            false;

        public override ushort ReadMotorWattIndicator()
        {
            // Reads MR_DRIVE_WATTAGE_IND only if it has never been loaded. If the description
            // lacks it, the method returns whatever indicator the base already held.
            Register register = this.FindRegister(9);
            if (register != null)
            {
                if (!register.Loaded)
                {
                    this.ReadModbusRegisterValue(register, false);
                }
                base.MotorWattIndicator = (ushort) register.Value;
                base.MotorWattIndicatorString = register.Comment();
            }
            return base.MotorWattIndicator;
        }

        public override DescriptionDevice DeviceDescription =>
            this.m_DeviceDescription;

        public override string GetModelLongName()
        {
            string modelName = "";
            // The long name is the model name plus the wattage digits from the motor comment. For
            // example, model "ABC" with a comment holding "200W" matches "200W", drops the W and
            // returns "ABC-200-C". If the model name is empty or no digits-then-W text is found,
            // the plain model name is returned.
            DescriptionRegister register = this.m_DeviceDescription.Registers.Find(delegate(DescriptionRegister x) {
                return x.Address == 8;
            });
            modelName = this.m_DeviceDescription.DeviceInformation.ModelName;
            string motorName = (register != null) ? register.ConvertToComment((int) base.MotorNo) : "";
            Regex regex = new Regex(@"(\d)+W");
            Match match = regex.Match(motorName);
            if ((modelName.Length > 0) && match.Success)
            {
                motorName = match.Value;
                if (motorName.EndsWith("W"))
                {
                    motorName = motorName.Substring(0, motorName.Length - 1);
                }
                modelName = modelName + string.Format("-{0}-C", motorName);
            }
            return modelName;
        }

        public override void BuildDeviceInfoTable()
        {
            // The table is rebuilt from scratch each time, and rows for the model, wattage,
            // network and address appear only when their text is non-empty. Firmware and hardware
            // join a second version with " / ", for example "1.00 / 2.00".
            this.dictDeviceInfo.Clear();
            this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_BrandName, base.DeviceName);
            if (base.ModelName.Length > 0)
            {
                this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_ModelName, base.ModelName);
            }
            string value = base.FWVersionString;
            if (base.FW2ndVersionString.Length > 0)
            {
                value = value + string.Format(" / {0}", base.FW2ndVersionString);
            }
            this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_Firmware, value);
            value = base.HWVersionString;
            if (base.HW2ndVersionString.Length > 0)
            {
                value = value + string.Format(" / {0}", base.HW2ndVersionString);
            }
            this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_Hardware, value);
            this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_Motor, base.MotorName);
            // This may issue a register read on the link if the wattage register has not been
            // loaded yet.
            this.ReadMotorWattIndicator();
            if (base.MotorWattIndicatorString.Length > 0)
            {
                this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_Wattage, base.MotorWattIndicatorString);
            }
            if (this.DeviceDescription.DeviceInformation.Network.Length > 0)
            {
                this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_Network, this.DeviceDescription.DeviceInformation.Network);
                this.dictDeviceInfo.Add(Properties.Resources.String_Keyword_Address, this.IDValue.ToString());
            }
        }

        /// <summary>
        /// Motion data, parameters and Modbus registers all map to one loader and one loaded flag,
        /// so loading any of them loads all of them.
        /// </summary>
        protected override DataLoader MotionDataLoader =>
            this.ModbusRegisterValueLoader;

        public override bool MotionDataLoaded =>
            this.ModbusRegisterLoaded;

        public override event EventHandler MotionDataLoadingComplete;

        protected DataLoader ModbusRegisterValueLoader { get; private set; }

        public bool ModbusRegisterLoaded { get; protected set; }

        public event EventHandler ModbusRegisterLoadingComplete;

        public void StartLoadModbusRegister(Action actionAlreadyLoaded = null, bool bReload = false)
        {
            // Queues the load when nothing is loaded yet or a reload is asked for. If data is
            // already present and no reload is wanted, it runs actionAlreadyLoaded at once, on the
            // caller's thread, and does nothing when that is null. The single | evaluates both
            // operands, which gives the same result as || for these bools.
            if (!this.ModbusRegisterLoaded | bReload)
            {
                this.m_DataLoadingManager.AddLoadingQueue(this.ModbusRegisterValueLoader, bReload);
            }
            else if (actionAlreadyLoaded != null)
            {
                actionAlreadyLoaded();
            }
        }

        private void OnLoadingModbusRegistersComplete()
        {
            // All three completion events fire for every load, because the register, parameter and
            // motion-data views share this one loader.
            if (this.ModbusRegisterLoadingComplete != null)
            {
                this.ModbusRegisterLoadingComplete(this, null);
            }
            if (this.ParameterLoadingComplete != null)
            {
                this.ParameterLoadingComplete(this, null);
            }
            if (this.MotionDataLoadingComplete != null)
            {
                this.MotionDataLoadingComplete(this, null);
            }
        }

        public Register FindRegister(ushort address)
        {
            // Does a linear search of Registers and returns the first match, or null if no
            // register has that address or the list has not been built yet.
            return this.Registers.Find(p => p.Address == address);
        }

        private void LoadModbusRegisterInfo()
        {
            List<Register> list = new List<Register>();
            foreach (DescriptionRegister register in this.m_DeviceDescription.Registers)
            {
                // Each description entry gets exactly one Register here, and every later lookup
                // returns these same instances.
                list.Add(new Register(register));
            }
            this.Registers = list;
            List<IEditableItem> list2 = new List<IEditableItem>();
            foreach (DescriptionRegister register2 in this.m_DeviceDescription.Parameters)
            {
                // A parameter wraps the shared Register from the list above, not a copy, so
                // parameter edits and monitoring see one value. A description parameter with no
                // matching register is left out of the list.
                Register reg = this.FindRegister(register2.Address);
                if (reg != null)
                {
                    ModbusParameter parameter = new ModbusParameter(reg, register2);
                    // Each parameter's update event feeds OnParameterUpdated, which copies input
                    // and output function selections onto the pin status items.
                    parameter.ParameterUpdated += new EventHandler<ParameterUpdatedEventArgs>(this.OnParameterUpdated);
                    list2.Add(parameter);
                }
            }
            base.ParameterList = list2;
            List<OperationData> list3 = new List<OperationData>();
            for (int i = 0; i < this.m_DeviceDescription.OpData.OperationDataItems.Count; i++)
            {
                DescriptionOpData.DescOpDataItem dataitem = this.m_DeviceDescription.OpData.OperationDataItems[i];
                // Each operation data row wraps four registers, speed, accel, decel and torque,
                // found by the addresses in its description item.
                ModbusParameter speed = new ModbusParameter(this.FindRegister((ushort) dataitem.SpeedAddress));
                ModbusParameter accel = new ModbusParameter(this.FindRegister((ushort) dataitem.AccelAddress));
                ModbusParameter decel = new ModbusParameter(this.FindRegister((ushort) dataitem.DecelAddress));
                ModbusParameter torque = new ModbusParameter(this.FindRegister((ushort) dataitem.TorqueAddress));
                list3.Add(new OperationData(dataitem.Name, speed, accel, decel, torque));
            }
            this.OperationDataItems = list3;
            // The jog and speed-limit registers are cached here so that the jog properties and the
            // loader can reach them without searching each time.
            this.m_regJogCmd = this.FindRegister(0x75);
            this.m_regJogSpeed = this.FindRegister(0x44c);
            this.m_regJogAccelTime = this.FindRegister(0x44d);
            this.m_regJogDecelTime = this.FindRegister(0x44e);
            this.m_regJogTorqueLimit = this.FindRegister(0x44f);
            this.m_regSpeedUpperLimit = this.FindRegister(0x7d3);
            this.m_regSpeedLowerLimit = this.FindRegister(0x7d4);
        }

        private void LoadModbusRegisters(object sender, DoWorkEventArgs e)
        {
            // Runs as the loader's DoWork. Its sender is the background worker when progress
            // reporting is used, and e.Result carries success back to the loader.
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bResult = true;
            int nRead = 0;
            if ((base.Comm == null) || !base.Comm.IsConnected)
            {
                e.Result = false;
            }
            else
            {
                // Outside RUNROM mode no register is read, but the loaded flag is still set and
                // the info table rebuilt.
                if (this.IsRUNROM)
                {
                    foreach (Register register in this.Registers)
                    {
                        // The first failed read stops the loop, so the later registers keep their
                        // earlier values, and the result becomes false.
                        if (!this.ReadModbusRegisterValue(register, false))
                        {
                            base.m_UILogger.Error("Loading is cancelled because Register read failed.");
                            bResult = false;
                            break;
                        }
                        nRead++;
                        if ((worker != null) && worker.WorkerReportsProgress)
                        {
                            // Progress is a whole percent of the description's register count. For
                            // example, 45 of 150 registers gives 4500 / 150 = 30.
                            worker.ReportProgress((100 * nRead) / this.m_DeviceDescription.Registers.Count, "LoadModbusRegisters");
                        }
                    }
                    // The base speed limits are copied from the cached limit registers once the
                    // loop has finished, or after it stopped early.
                    if (this.m_regSpeedUpperLimit != null)
                    {
                        base.SpeedUpperLimit = this.m_regSpeedUpperLimit.Value;
                    }
                    if (this.m_regSpeedLowerLimit != null)
                    {
                        base.SpeedLowerLimit = this.m_regSpeedLowerLimit.Value;
                    }
                }
                // The loaded flag is set even when a read failed; only e.Result reports the
                // failure.
                this.ModbusRegisterLoaded = true;
                this.BuildDeviceInfoTable();
                e.Result = bResult;
            }
        }

        public bool ReadModbusRegisterValue(Register reg, bool bPrintLog = false)
        {
            if (!Comm.IsConnected)
            {
                return false;
            }
            uint value;
            byte result;
            // Returns false if the link is down, the request fails or the returned status byte is
            // nonzero. In each of those cases the register keeps its old value.
            if (!Comm.Command_ReadModbusRegister((ushort) reg.Address, out value, out result, bPrintLog))
            {
                return false;
            }
            if (result != 0)
            {
                return false;
            }
            reg.UpdateValue((int) value, false);
            return true;
        }

        public bool WriteModbusRegisterValue(Register reg, int newvalue)
        {
            if (!Comm.IsConnected)
            {
                return false;
            }
            uint recvvalue;
            byte result;
            // On success the register takes the value the drive echoed back in recvvalue, not
            // newvalue, so the cache matches what the drive accepted.
            if (!Comm.Command_WriteModbusRegister((ushort) reg.Address, (uint) newvalue, out recvvalue, out result))
            {
                return false;
            }
            if (result != 0)
            {
                return false;
            }
            reg.UpdateValue((int) recvvalue, true);
            return true;
        }

        public override bool ReadMotorDBValue(MotorDB mdb, bool bPrintLog = true)
        {
            uint value;
            byte result;
            // Motor DB entries use the drive-parameter commands, not Modbus register access, but
            // follow the same rule: a nonzero status byte counts as failure and leaves the entry
            // unchanged.
            if (!Comm.Command_ReadDriveParam(mdb.Address, out value, out result, bPrintLog))
            {
                return false;
            }
            if (result != 0)
            {
                return false;
            }
            mdb.UpdateValue((int) value);
            return true;
        }

        public override bool WriteMotorDBValue(MotorDB mdb, int value)
        {
            uint recvvalue;
            byte result;
            if (!Comm.Command_WriteDriveParam(mdb.Address, (uint) value, out recvvalue, out result))
            {
                return false;
            }
            if (result != 0)
            {
                return false;
            }
            mdb.UpdateValue((int) recvvalue);
            return true;
        }

        public override bool VerifyMotorDB()
        {
            byte errorcode;
            // Succeeds only when the verify command goes through and its status byte is zero.
            return (Comm.Command_VerifyDriveParam(out errorcode) && (errorcode == 0));
        }

        public override bool SaveMotorDB()
        {
            return Comm.Command_SaveDriveParam();
        }

        public override bool CmdInitializeDeviceData()
        {
            if ((base.Comm == null) || !base.Comm.IsConnected)
            {
                return false;
            }
            uint recvvalue;
            byte result;
            // Writes 1 to MR_ALL_DATA_INIT_L. After the drive accepts it, every register's
            // modified mark is cleared, but the cached values are not read again here.
            if (!Comm.Command_WriteModbusRegister(0x131, 1, out recvvalue, out result))
            {
                return false;
            }
            if (result != 0)
            {
                return false;
            }
            foreach (Register register in this.Registers)
            {
                register.ClearModified();
            }
            return true;
        }

        public override bool RemoteControlling
        {
            get
            {
                // Remote control counts as on whenever the cached jog command value is nonzero,
                // which includes run and stop commands as well as the enable value.
                return ((this.m_regJogCmd != null) && (this.m_regJogCmd.Value != 0));
            }
            set
            {
                if (this.IsConnected && (this.m_regJogCmd != null))
                {
                    // Enabling writes JOGCMD_SLOW_STOP (0x80) and disabling writes JOGCMD_DISABLE
                    // (0). The write is skipped when the cached value already matches.
                    int newvalue = value ? 0x80 : 0;
                    if (this.m_regJogCmd.Value != newvalue)
                    {
                        this.WriteModbusRegisterValue(this.m_regJogCmd, newvalue);
                    }
                }
            }
        }

        public override bool CmdAlarmReset()
        {
            if (this.IsConnected && (this.m_regJogCmd != null))
            {
                // The current command is read first so that it can be restored afterwards.
                this.ReadModbusRegisterValue(this.m_regJogCmd, false);
                int nJogCmd = this.m_regJogCmd.Value;
                // The sequence is slow stop, then alarm reset, then back to 0 if remote control
                // was off or to 0x80 if it was on. For example, a starting value of 0x81 ends at
                // 0x80, so a running jog is stopped rather than resumed. The method returns true
                // whenever the link and register are present, whatever the writes return.
                this.WriteModbusRegisterValue(this.m_regJogCmd, 0x80);
                this.WriteModbusRegisterValue(this.m_regJogCmd, 0x90);
                this.WriteModbusRegisterValue(this.m_regJogCmd, (nJogCmd == 0) ? 0 : 0x80);
                return true;
            }
            return false;
        }

        public override bool CmdStopMotor(bool bQuickstop)
        {
            if (this.IsConnected && (this.m_regJogCmd != null))
            {
                // 0x83 is written for a quick stop and 0x80 for a slow stop, and the result of the
                // write is not passed on.
                this.WriteModbusRegisterValue(this.m_regJogCmd, bQuickstop ? 0x83 : 0x80);
                return true;
            }
            return false;
        }

        public override bool CmdMoveMotor(bool bRev)
        {
            if (this.IsConnected && (this.m_regJogCmd != null))
            {
                // 130 runs in reverse and 0x81 runs forward. Speed, acceleration and torque come
                // from the jog registers the properties below write.
                this.WriteModbusRegisterValue(this.m_regJogCmd, bRev ? 130 : 0x81);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The jog getters return the cached register value, or 0 when the register is absent. The
        /// setters write straight to the drive, and only while connected.
        /// </summary>
        public override int JogSpeed
        {
            get
            {
                if (this.m_regJogSpeed != null)
                {
                    return this.m_regJogSpeed.Value;
                }
                return 0;
            }
            set
            {
                if (this.IsConnected && (this.m_regJogSpeed != null))
                {
                    this.WriteModbusRegisterValue(this.m_regJogSpeed, value);
                }
            }
        }

        public override int JogAccelTime
        {
            get
            {
                if (this.m_regJogAccelTime != null)
                {
                    return this.m_regJogAccelTime.Value;
                }
                return 0;
            }
            set
            {
                if (this.IsConnected && (this.m_regJogAccelTime != null))
                {
                    this.WriteModbusRegisterValue(this.m_regJogAccelTime, value);
                }
            }
        }

        public override int JogDecelTime
        {
            get
            {
                if (this.m_regJogDecelTime != null)
                {
                    return this.m_regJogDecelTime.Value;
                }
                return 0;
            }
            set
            {
                if (this.IsConnected && (this.m_regJogDecelTime != null))
                {
                    this.WriteModbusRegisterValue(this.m_regJogDecelTime, value);
                }
            }
        }

        public override int JogTorqueLimit
        {
            get
            {
                if (this.m_regJogTorqueLimit != null)
                {
                    return this.m_regJogTorqueLimit.Value;
                }
                return 0;
            }
            set
            {
                if (this.IsConnected && (this.m_regJogTorqueLimit != null))
                {
                    this.WriteModbusRegisterValue(this.m_regJogTorqueLimit, value);
                }
            }
        }

        protected override DataLoader ParameterLoader =>
            this.ModbusRegisterValueLoader;

        public override bool ParameterLoaded =>
            this.ModbusRegisterLoaded;

        public override event EventHandler ParameterLoadingComplete;

        /// <summary>
        /// Follows the same NET status bit test as IsMotorBusy, so it is false until both status
        /// registers have been loaded.
        /// </summary>
        public override bool IsParamUpdateBlocked =>
            this.IsMotorBusy();

        public override bool EffectiveC_Item_Modified
        {
            get
            {
                if (this.m_RegEffective == null)
                {
                    return false;
                }
                // Bit 0 of MR_EFFECTIVE_C_D_FLG marks pending C-type changes and bit 1 marks
                // D-type changes. For example, value 3 sets both and value 2 sets only D. Both
                // properties are false until ReadParameterEffective has found the register.
                return ((this.m_RegEffective.Value & 1) != 0);
            }
        }

        public override bool EffectiveD_Item_Modified
        {
            get
            {
                if (this.m_RegEffective == null)
                {
                    return false;
                }
                return ((this.m_RegEffective.Value & 2) != 0);
            }
        }

        public override bool ReadParameterEffective()
        {
            if (this.m_RegEffective == null)
            {
                // The flag register is looked up lazily on first call and kept. If it is absent,
                // the method returns false every time.
                this.m_RegEffective = this.FindRegister(560);
            }
            return ((this.m_RegEffective != null) && this.ReadModbusRegisterValue(this.m_RegEffective, false));
        }

        public override int[] GetParameterCategoryList()
        {
            List<int> list = new List<int>();
            // Returns the category keys in the dictionary's enumeration order.
            foreach (int category in this.m_DeviceDescription.ParamCategory.Keys)
            {
                list.Add(category);
            }
            return list.ToArray();
        }

        public override string GetParameterCategoryName(int category)
        {
            if (this.m_DeviceDescription.ParamCategory.ContainsKey(category))
            {
                // An unknown category gives an empty string instead of an exception.
                return this.m_DeviceDescription.ParamCategory[category];
            }
            return "";
        }

        public override bool ReadParameterValue(IEditableItem item, bool bPrintLog = false)
        {
            // The cast throws InvalidCastException for any item that is not a ModbusParameter.
            // Only ModbusParameter items are placed in ParameterList here.
            ModbusParameter parameter = (ModbusParameter) item;
            return this.ReadModbusRegisterValue(parameter.Register, bPrintLog);
        }

        public override bool WriteParameterValue(IEditableItem item, int newvalue)
        {
            ModbusParameter parameter = (ModbusParameter) item;
            return this.WriteModbusRegisterValue(parameter.Register, newvalue);
        }

        public override void OnParameterUpdated(object sender, ParameterUpdatedEventArgs e)
        {
            if (e != null)
            {
                IEditableItem item = e.Item;
                // Input function-select addresses 0x834 to 0x83a map to DirectInputStatus by
                // offset. For example, 0x836 gives index 2, and an index at or beyond the list
                // count is ignored.
                if ((item.Address >= 0x834) && (item.Address <= 0x83a))
                {
                    uint index = item.Address - 0x834;
                    if (index < base.DirectInputStatus.Count)
                    {
                        base.DirectInputStatus[(int) index].AssignValue = item.Value;
                    }
                }
                else if ((item.Address >= 0x842) && (item.Address <= 0x843))
                {
                    uint index = item.Address - 0x842;
                    if (index < base.DirectOutputStatus.Count)
                    {
                        base.DirectOutputStatus[(int) index].AssignValue = item.Value;
                    }
                }
            }
        }

        public override bool SaveParameters()
        {
            // The effective flags are read again after saving, so EffectiveC and EffectiveD
            // reflect the drive's state. The save result is returned whatever that read gives.
            bool bSaved = Comm.Command_SaveModbusParam();
            this.ReadParameterEffective();
            return bSaved;
        }

        public override bool ApplyParameters()
        {
            // Writes 1 to the register at 0x130 and then reads the effective flags again. It
            // returns false without writing if the description has no such register.
            Register reg = this.FindRegister(0x130);
            bool bApplied = false;
            if (reg != null)
            {
                bApplied = this.WriteModbusRegisterValue(reg, 1);
                this.ReadParameterEffective();
            }
            return bApplied;
        }

        public override RESULT_LOADFILE LoadParameterFile(string filename)
        {
            // The steps run in order and stop at the first failure, each mapped to its own result:
            // a file that fails verification, a load that fails, then a failed
            // Command_SaveModbusParam.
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

        public override bool SaveParameterToFile(string filename) =>
            ModbusFile.SavetoFile(filename, this);
    }
}
