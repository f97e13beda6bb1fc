/*
 * Models a speed-controller drive reached over the serial link, along with its motor parameters
 * and its alarm history entries. The base device first builds motion objects and status tables
 * from the device description, and then queues a background load that asks the drive for each
 * object's attributes. Once the motion objects are loaded, ReadStatus polls a fixed set of them
 * and updates the shared input, output, command and status words that feed the bit tables. Jog,
 * stop, reset and parameter commands all go through writes to motion objects or through drive
 * commands on the same link.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetworkModule
{
    /// <summary>
    /// Holds one motor parameter: its address, its raw integer value and an optional description
    /// that supplies the name, category, visibility, scaling and unit.
    /// </summary>
    public class MotorDB
    {
        /// <summary>
        /// May be null when the instance is built from a bare address. Every property below then
        /// falls back to an empty or zero default.
        /// </summary>
        private readonly DescriptionMotorDB m_desc;
        /// <summary>
        /// Builds a parameter whose value is not yet known, so Loaded starts false and Value starts
        /// at 0.
        /// </summary>
        public MotorDB(DescriptionMotorDB desc)
        {
            m_desc = desc;
            Address = desc.Address;
            Value = 0;
            Loaded = false;
        }

        /// <summary>
        /// Builds a parameter whose value is already read, so Loaded starts true.
        /// </summary>
        public MotorDB(DescriptionMotorDB desc, int value)
        {
            m_desc = desc;
            Address = desc.Address;
            Value = value;
            Loaded = true;
        }

        /// <summary>
        /// Builds a parameter with no description. ToString then prints only the raw integer, and
        /// Name returns an empty string.
        /// </summary>
        public MotorDB(ushort address, int value)
        {
            m_desc = null;
            Address = address;
            Value = value;
            Loaded = true;
        }

        public ushort Address { get; private set; }

        public string Name
        {
            get
            {
                if (m_desc == null) return "";
                return m_desc.Name;
            }
        }

        public int Category
        {
            get
            {
                if (m_desc == null) return 0;
                return m_desc.Category;
            }
        }

        public bool Hidden
        {
            get
            {
                if (m_desc == null) return false;
                return m_desc.Hidden;
            }
        }

        public int Value { get;  protected set; }

        public bool Loaded { get;  protected set; }

        /// <summary>
        /// Turns the raw value into display text using the description's value type and scale. For
        /// example, a value of 1500 with DIVIDE and a scale of 1000 gives "1.50", because the "F"
        /// format uses the culture's default number of decimal digits.
        /// </summary>
        public override string ToString()
        {
            if (m_desc == null) return Value.ToString();

            if (m_desc.ValueType == VALUE_TYPE.BOOL)
            {
                if (Value == 0) return "false";
                else return "true";
            }

            // Any type other than INT is read as unsigned before scaling. With MULTIPLY and a
            // scale of 10, a raw value of -1 becomes 4294967295 × 10 = 42949672950, which Int64
            // holds without overflow.
            if (m_desc.ScaleOperator == SCALEOPERATOR.MULTIPLY)
            {
                if (m_desc.ValueType != VALUE_TYPE.INT) return ((Int64)((UInt32)Value) * m_desc.ScaleValue).ToString();
                else return ((Int64)(Value) * m_desc.ScaleValue).ToString();
            }
            else if (m_desc.ScaleOperator == SCALEOPERATOR.DIVIDE)
            {
                if (m_desc.ValueType != VALUE_TYPE.INT) return ((Double)((UInt32)Value) / m_desc.ScaleValue).ToString("F");
                else return ((Double)(Value) / m_desc.ScaleValue).ToString("F");
            }
            else
            {
                if (m_desc.ValueType != VALUE_TYPE.INT) return ((UInt32)Value).ToString();
                else return Value.ToString();
            }
        }

        /// <summary>
        /// Adds the description's unit after the formatted value, with a space between them.
        /// Without a description, or with an empty unit, it returns ToString alone.
        /// </summary>
        public string Comment()
        {
            if (m_desc != null && m_desc.Unit.Length>0) 
                return string.Format("{0} {1}", ToString(), m_desc.Unit);
            else
                return ToString();
        }

        /// <summary>
        /// Replaces only the raw value and leaves Loaded as it was.
        /// </summary>
        public void UpdateValue(int value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// Turns one alarm, warning or communication-error history record into display text. It adds
    /// the code's name, cause and action when a code table entry is given.
    /// </summary>
    public class HistoryItemInfo
    {
        readonly USB_Utils.HISTORY_ITEM m_HistoryItem;

        public readonly string Name;
        public readonly string Cause;
        public readonly string Action;

        /// <summary>
        /// Fills Details according to the record's CodeType: 0 gives an empty array, 1 gives one
        /// time entry, and 2 gives two times followed by five data fields. Any other CodeType
        /// leaves Details null. Name, Cause and Action come from the given table entry.
        /// </summary>
        public HistoryItemInfo(USB_Utils.HISTORY_ITEM item, ErrorCodeInfo info)
        {
            m_HistoryItem = item;
            switch(item.CodeType)
            {
                case 0:
                    Details = new string[] { };
                    break;
                case 1:
                    Details = new string[1];
                    Details[0] = item.Time1.ToString("c");
                    break;
                case 2:
                    Details = new string[7];
                    Details[0] = item.Time1.ToString("c");
                    Details[1] = item.Time2.ToString("c");
                    Details[2] = item.Data[0].ToString();
                    Details[3] = item.Data[1].ToString();
                    // Shows the third data word as eight hex digits, so 255 becomes "0x000000FF".
                    Details[4] = string.Format("0x{0:X8}", item.Data[2]);
                    // The fourth data word is stored in tenths, so 125 is shown as "12.5 %".
                    Details[5] = string.Format("{0:F1} %", (float)item.Data[3] / 10.0F);
                    Details[6] = string.Format("{0} ℃", item.Data[4]);
                    break;
                default:
                    break;
            }

            Name = info.Name;
            Cause = info.Cause;
            Action = info.Action;
        }
        /// <summary>
        /// Used when the code has no table entry. Details are built the same way as above, the name
        /// is made from the code, and cause and action are set to "-".
        /// </summary>
        public HistoryItemInfo(USB_Utils.HISTORY_ITEM item)
        {
            m_HistoryItem = item;
            switch (item.CodeType)
            {
                case 0:
                    Details = new string[] { };
                    break;
                case 1:
                    Details = new string[1];
                    Details[0] = item.Time1.ToString("c");
                    break;
                case 2:
                    Details = new string[7];
                    Details[0] = item.Time1.ToString("c");
                    Details[1] = item.Time2.ToString("c");
                    Details[2] = item.Data[0].ToString();
                    Details[3] = item.Data[1].ToString();
                    Details[4] = string.Format("0x{0:X8}", item.Data[2]);
                    Details[5] = string.Format("{0:F1} %", (float)item.Data[3] / 10.0F);
                    Details[6] = string.Format("{0} ℃", item.Data[4]);
                    break;
                default:
                    break;
            }

            // A code of 26 gives the name "Code 0x1A".
            Name = string.Format("Code 0x{0:X2}", item.Code);
            Cause = Action = "-";
        }

        public UInt16 Code { get { return m_HistoryItem.Code; } }
        public string[] Details { get; protected set; }
    }

    /// <summary>
    /// Base for drives whose parameters are addressed motion objects. It builds the object list
    /// from the description, loads their attributes in the background, polls a monitored subset and
    /// issues commands by writing to the command object.
    /// </summary>
    public abstract class DeviceSPEED_Netbase : DeviceSPEED, IMotionObjectDevice
    {
        protected readonly DescriptionDevice_EtherCAT m_DeviceDescription;

        #region Implementations for IMotionObjectDevice
        /// <summary>
        /// Starts as a list of every object in the description. After a load in RUNROM, it keeps
        /// only the objects whose attributes the drive returned.
        /// </summary>
        public List<MotionObject> MotionObjects { get; protected set; } = new List<MotionObject>();

        /// <summary>
        /// The objects polled on each status cycle. Their order must match the order of
        /// m_lstWatchAddress, because the watch reply is matched to them by index.
        /// </summary>
        private MotionObject[] m_lstMonitoringObjects = new MotionObject[15];
        /// <summary>
        /// Only the first fifteen entries are filled, one per monitored object. The other entries
        /// stay zero.
        /// </summary>
        private UInt16[] m_lstWatchAddress = new UInt16[30];
        /// <summary>
        /// Set once InitializeMonitoring has run, so objects are resolved and the watch command is
        /// probed only once.
        /// </summary>
        private bool m_bMotionObjectsMonitoringReady = false;
        /// <summary>
        /// Cleared when the first watch request fails. From then on, each poll reads the monitored
        /// objects one at a time.
        /// </summary>
        private bool m_bUseWatchCommand = true;

        private MotionObject m_objDirectInput;
        private MotionObject m_objDirectOutput;
        private MotionObject m_objNETCommand;
        private MotionObject m_objNETStatus;
        private MotionObject m_objPresentAlarm;

        protected MotionObject m_objModeOp;    // Drive OPERATION MODE index
        protected MotionObject m_objDisplayOp; // Drive DISPLAY OPERATION index
        protected MotionObject m_objCommand;   // Drive COMMAND INPUT index
        protected MotionObject m_objJogSpeed;   // Drive JOG SPEED index
        protected MotionObject m_objJogAccelTime;   // Drive JOG Accel Time index
        protected MotionObject m_objJogDecelTime;   // Drive JOG Decel Time index
        protected MotionObject m_objJogTorqueLimit;   // Drive JOG Torque Limit index
        protected MotionObject m_objSpeedUpperLimit; // Speed Upper Limit
        protected MotionObject m_objSpeedLowerLimit; // Speed Lower Limit

        /// <summary>
        /// Values written to the command object to stop, reset alarms or move the motor.
        /// </summary>
        private const int CMD_SLOW_STOP = 0x22;
        private const int CMD_QUICK_STOP = 0x23;
        private const int CMD_ALARM_RESET = 0x26;
        private const int CMD_MOVE_FWD = 0x0901;
        private const int CMD_MOVE_REV = 0x0902;

        /// <summary>
        /// Command bytes for Command_DriveCommand, which reads, writes, saves, loads and versions
        /// the drive and motor parameter sets.
        /// </summary>
        private const byte DRVCMD_WRITE_ADDR = 1;
        private const byte DRVCMD_READ_ADDR = 2;
        private const byte DRVCMD_SAVE_DRV_PARAM = 5;
        private const byte DRVCMD_SAVE_MTR_PARAM = 6;
        private const byte DRVCMD_VERSION = 9;
        private const byte DRVCMD_LOAD_DRV_PARAM = 16;
        private const byte DRVCMD_LOAD_MTR_PARAM = 17;

        protected DataLoader MotionObjectValueLoader { get; private set; }
        public bool MotionObjectLoaded { get; protected set; } = false;
        public event EventHandler MotionObjectLoadingComplete;

        /// <summary>
        /// Queues the background object load when nothing has loaded yet or a reload is asked for.
        /// Otherwise it runs the callback at once. The callback is not run when a load is queued;
        /// the completion events report that case.
        /// </summary>
        public void StartLoadMotionObject(Action actionAlreadyLoaded = null, bool bReload = false)
        {
            if (!MotionObjectLoaded | bReload)
                m_DataLoadingManager.AddLoadingQueue(MotionObjectValueLoader, bReload);
            else
            {
                if (actionAlreadyLoaded != null) actionAlreadyLoaded();
            }
        }

        /// <summary>
        /// Raises both the motion-object event and the general motion-data event, so listeners of
        /// either one learn that the load finished.
        /// </summary>
        private void OnLoadingMotionObjectsComplete()
        {
            if (MotionObjectLoadingComplete != null) MotionObjectLoadingComplete(this, null);

            if (MotionDataLoadingComplete != null) MotionDataLoadingComplete(this, null);
        }

        /// <summary>
        /// Returns the first object with this address, or null when there is none.
        /// </summary>
        public MotionObject FindMotionObject(UInt16 object_id)
        {
            return MotionObjects.Find((MotionObject p) => { return p.Address == object_id; });
        }

        /// <summary>
        /// Matches the name exactly and case-sensitively. Returns null when no object has that
        /// name.
        /// </summary>
        public MotionObject FindMotionObject(string name)
        {
            return MotionObjects.Find((MotionObject p) => { return p.Name.Equals(name); });
        }
        /// <summary>
        /// Rebuilds the object list from the description and resolves the named objects that the
        /// jog, mode and speed-limit members use. Any name missing from the description leaves its
        /// field null.
        /// </summary>
        private void LoadMotionObjectInfo()
        {
            var objs = new List<MotionObject>();
            foreach (var item in m_DeviceDescription.MotionObjects)
            {
                objs.Add(new MotionObject(item));
            }
            MotionObjects = objs;
            m_objModeOp = FindMotionObject("OBJ_MODE_OP");
            m_objDisplayOp = FindMotionObject("OBJ_DISP_OP");
            m_objCommand = FindMotionObject("OBJ_COMMAND");
            m_objJogSpeed = FindMotionObject("OBJ_VC_TARGET");
            m_objJogAccelTime = FindMotionObject("OBJ_VC_ACCTIME");
            m_objJogDecelTime = FindMotionObject("OBJ_VC_DECTIME");
            m_objJogTorqueLimit = FindMotionObject("OBJ_VC_TORQUE");
            m_objSpeedUpperLimit = FindMotionObject("OBJ_AVAILSPD_MAX");
            m_objSpeedLowerLimit = FindMotionObject("OBJ_AVAILSPD_MIN");
        }

        /// <summary>
        /// Runs on the loader's background worker. It returns false in e.Result when the link is
        /// down. Otherwise it marks the objects loaded and rebuilds the device info table.
        /// </summary>
        private void LoadMotionObjects(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var worker = sender as System.ComponentModel.BackgroundWorker;
            bool bRes = true;
            int progress = 0;
            if (Comm == null || !Comm.IsConnected)
            {
                e.Result = false;
                return;
            }
            var NewObjs = new List<MotionObject>();
            // Attributes are read only in RUNROM. In any other mode, the list built from the
            // description is kept as it is, and it is still marked as loaded.
            if (IsRUNROM)
            {
                USB_Utils.MOBJINFO moInfo = new USB_Utils.MOBJINFO();
                foreach (var item in MotionObjects)
                {
                    // Objects that the drive does not answer for are left out of the new list, so
                    // later lookups by name or address return null for them.
                    if (Comm.Command_ReadMotionObject_Info((UInt16)item.Address, out moInfo))
                    {
                        item.UpdateAttributes(moInfo);
                        NewObjs.Add(item);
                    }

                    progress++;
                    if (worker != null && worker.WorkerReportsProgress)
                        worker.ReportProgress(100 * progress / m_DeviceDescription.MotionObjects.Count, "LoadMotionObjects");
                }
                // The limit fields point to the same instances kept in NewObjs, so they stay valid
                // after the list below is replaced.
                SpeedUpperLimit = m_objSpeedUpperLimit.Value;
                SpeedLowerLimit = m_objSpeedLowerLimit.Value;

                MotionObjects = NewObjs;
            }

            MotionObjectLoaded = true;
            BuildDeviceInfoTable();
            e.Result = bRes;
        }

        /// <summary>
        /// Reads one object's current value from the drive and caches it in the object. Returns
        /// false, and keeps the old cached value, when the link is down or the read fails.
        /// </summary>
        public bool ReadMotionObjectValue(MotionObject obj, bool bPrintLog = false)
        {
            if (!Comm.IsConnected) return false;
            int value;
            if (!Comm.Command_ReadObject((UInt16)obj.Address, out value)) return false;
            obj.UpdateValue(value, false);
            return true;
        }

        /// <summary>
        /// Caches the new value only after the drive accepts the write. The server status byte that
        /// comes back is not checked.
        /// </summary>
        public bool WriteMotionObjectValue(MotionObject obj, int newvalue)
        {
            if (!Comm.IsConnected) return false;

            byte serverStatus;
            if (!Comm.Command_WriteObject((UInt16)obj.Address, newvalue, out serverStatus)) return false;
            obj.UpdateValue(newvalue, true);
            return true;
        }
        #endregion

        /// <summary>
        /// The order matters: the object list must be built before any FindMotionObject call below,
        /// or every lookup would return null.
        /// </summary>
        public override void LoadBasicInformation()
        {
            base.LoadBasicInformation();

            LoadMotionObjectInfo();

            var motorNo = m_DeviceDescription.MotionObjects.Find((x) => x.Name.Equals("OBJ_DRV_MOTORNO"));
            if (motorNo != null)
            {
                // Turns the motor number into its text form through the description's comment
                // table.
                MotorName = motorNo.ConvertToComment((int)MotorNo);
            }

            CommandSpeed = new PositionItemMotionObjectValue(FindMotionObject("OBJ_G_CMDVEL"));
            FeedbackSpeed = new PositionItemMotionObjectValue(FindMotionObject("OBJ_G_ACTVEL"));

            PresentAlarm = new PositionItemDictionaryValue(m_DeviceDescription.AlarmCodeTable);
            PresentWarning = new PositionItemDictionaryValue(m_DeviceDescription.WarningCodeTable);
            PresentCommError = null;

            OperationNo = new PositionItemMotionObjectValue(FindMotionObject("OBJ_MM_SELOP"));
            LoadFactor = new PositionItemMotionObjectValue(FindMotionObject("OBJ_CUR_LOAD"));
            Temperature = new PositionItemMotionObjectValue(FindMotionObject("OBJ_CUR_TEMP"));
            // The analog input object is shown divided by 1000, so a raw 2500 appears as 2.50.
            AnalogVoltage = new PositionItemMotionObjectValue(FindMotionObject("OBJ_AIN0_VOLT"), SCALEOPERATOR.DIVIDE, 1000);

            List<PositionItemInfo> lstTestInfo = new List<PositionItemInfo>();
            List<PositionItemValue> lstTestValue = new List<PositionItemValue>();
            // Builds the speed-test status table. Well-known codes reuse the shared value holders
            // created above, so the same holder appears in both tables and updates both.
            foreach (var item in m_DeviceDescription.SpeedTestPositionStatus.PositionStatus)
            {
                lstTestInfo.Add(new PositionItemInfo(item));
                PositionItemValue valueHolder = null;
                switch (item.Code)
                {
                    case (int)POSITION_STATUS_IDX.COMMAND_SPEED:
                        valueHolder = CommandSpeed;
                        break;
                    case (int)POSITION_STATUS_IDX.FEEDBACK_SPEED:
                        valueHolder = FeedbackSpeed;
                        break;
                    case (int)POSITION_STATUS_IDX.LOAD_FACTOR:
                        valueHolder = LoadFactor;
                        break;
                    case (int)POSITION_STATUS_IDX.TEMPERATURE:
                        valueHolder = Temperature;
                        break;
                    case (int)POSITION_STATUS_IDX.OPERATION_NUMBER:
                        valueHolder = OperationNo;
                        break;
                    case (int)POSITION_STATUS_IDX.ANALOG_VOLTAGE:
                        valueHolder = AnalogVoltage;
                        break;
                    default:
                        // Any other code below 0xFFFF is taken as an object address. When that
                        // address has no object, or the code is 0xFFFF or higher, a plain holder
                        // is used with one or two decimals for FLOAT10 or FLOAT100 and an integer
                        // otherwise.
                        if (item.Code < 0xFFFF)
                        {
                            var obj = FindMotionObject((UInt16)item.Code);
                            if (obj != null)
                                valueHolder = new PositionItemMotionObjectValue(obj);
                        }
                        if (valueHolder == null)
                        {
                            if (item.ValueType == VALUE_TYPE.FLOAT10)
                                valueHolder = new PositionItemFloatValue(1);
                            else if (item.ValueType == VALUE_TYPE.FLOAT100)
                                valueHolder = new PositionItemFloatValue(2);
                            else
                                valueHolder = new PositionItemIntValue();
                        }
                        break;
                }
                lstTestValue.Add(valueHolder);
            }
            PositionStatusInfo = lstTestInfo;
            PositionStatusValue = lstTestValue;

            List<BitItemStatus> lstBitItem = new List<BitItemStatus>();
            foreach (var item in m_DeviceDescription.SpeedTestAxisStatus.BitStatus)
            {
                lstBitItem.Add(new BitItemStatus(item));
            }
            AxisStatus = lstBitItem;

            // Names from the description are used only when at least four are given. Otherwise
            // JogNames keeps its existing value.
            if (m_DeviceDescription.SpeedTestJog.JogNames.Count >= 4)
                JogNames = m_DeviceDescription.SpeedTestJog.JogNames;

            List<PositionItemInfo> lstDriveInfo = new List<PositionItemInfo>();
            List<PositionItemValue> lstDriveValue = new List<PositionItemValue>();
            // Builds the drive status table in the same way as the speed-test table above.
            foreach (var item in m_DeviceDescription.SpeedStatusPositionStatus.PositionStatus)
            {
                lstDriveInfo.Add(new PositionItemInfo(item));
                PositionItemValue valueHolder = null;
                switch (item.Code)
                {
                    case (int)POSITION_STATUS_IDX.COMMAND_SPEED:
                        valueHolder = CommandSpeed;
                        break;
                    case (int)POSITION_STATUS_IDX.FEEDBACK_SPEED:
                        valueHolder = FeedbackSpeed;
                        break;
                    case (int)POSITION_STATUS_IDX.LOAD_FACTOR:
                        valueHolder = LoadFactor;
                        break;
                    case (int)POSITION_STATUS_IDX.TEMPERATURE:
                        valueHolder = Temperature;
                        break;
                    case (int)POSITION_STATUS_IDX.OPERATION_NUMBER:
                        valueHolder = OperationNo;
                        break;
                    case (int)POSITION_STATUS_IDX.ANALOG_VOLTAGE:
                        valueHolder = AnalogVoltage;
                        break;
                    default:
                        if (item.Code < 0xFFFF)
                        {
                            var obj = FindMotionObject((UInt16)item.Code);
                            if (obj != null)
                                valueHolder = new PositionItemMotionObjectValue(obj);
                        }
                        if (valueHolder == null)
                        {
                            if (item.ValueType == VALUE_TYPE.FLOAT10)
                                valueHolder = new PositionItemFloatValue(1);
                            else if (item.ValueType == VALUE_TYPE.FLOAT100)
                                valueHolder = new PositionItemFloatValue(2);
                            else
                                valueHolder = new PositionItemIntValue();
                        }
                        break;
                }
                lstDriveValue.Add(valueHolder);
            }
            DriveStatusInfo = lstDriveInfo;
            DriveStatusValue = lstDriveValue;

            // The pin and bit tables below are refreshed on every poll from the packed I/O,
            // command and status words.
            List<IOPinItemStatus> lstDI = new List<IOPinItemStatus>();
            foreach (var item in m_DeviceDescription.SpeedStatusDirectInput.BitStatus)
            {
                lstDI.Add(new IOPinItemStatus(item));
            }
            DirectInputStatus = lstDI;

            List<IOPinItemStatus> lstDO = new List<IOPinItemStatus>();
            foreach (var item in m_DeviceDescription.SpeedStatusDirectOutput.BitStatus)
            {
                lstDO.Add(new IOPinItemStatus(item));
            }
            DirectOutputStatus = lstDO;

            List<BitItemStatus> lstNETCommand = new List<BitItemStatus>();
            foreach (var item in m_DeviceDescription.SpeedStatusNETCommand.BitStatus)
            {
                lstNETCommand.Add(new BitItemStatus(item));
            }
            NETCommandStatus = lstNETCommand;

            List<BitItemStatus> lstNETStatus1 = new List<BitItemStatus>();
            foreach (var item in m_DeviceDescription.SpeedStatusNETStatus1.BitStatus)
            {
                lstNETStatus1.Add(new BitItemStatus(item));
            }
            NETStatusStatus1 = lstNETStatus1;

            List<BitItemStatus> lstNETStatus2 = new List<BitItemStatus>();
            foreach (var item in m_DeviceDescription.SpeedStatusNETStatus2.BitStatus)
            {
                lstNETStatus2.Add(new BitItemStatus(item));
            }
            NETStatusStatus2 = lstNETStatus2;

            // Each history array has one slot per stored history entry, as set by the description.
            // The slots start null.
            AlarmHistory = new HistoryItemInfo[m_DeviceDescription.ErrorHistoryCount];
            WarningHistory = new HistoryItemInfo[m_DeviceDescription.ErrorHistoryCount];
            CommErrorHistory = new HistoryItemInfo[m_DeviceDescription.ErrorHistoryCount];
        }

        #region Implementation for IDevice
        /// <summary>
        /// Reloads the motion objects only if they had been loaded before, so a refresh never
        /// starts the first load.
        /// </summary>
        public override void RefreshLoadedData()
        {
            base.RefreshLoadedData();
            if (MotionObjectLoaded)
                StartLoadMotionObject(null, true);
        }
        public override bool HasMotionObject { get { return true; } }
        /// <summary>
        /// Reads the watt object from the drive only the first time. After that it uses the cached
        /// value. When the object is missing, the value already stored is returned.
        /// </summary>
        public override UInt16 ReadMotorWattIndicator()
        {
            var obj = FindMotionObject("OBJ_DRV_MTR_WATT");
            if (obj != null)
            {
                if (!obj.Loaded)
                    ReadMotionObjectValue(obj);
                MotorWattIndicator = (UInt16)obj.Value;
                MotorWattIndicatorString = obj.Comment();
            }
            return MotorWattIndicator;
        }

        /// <summary>
        /// Reads the hardware-version object once, then joins the parts returned by
        /// ConvertVersionInfo, so [1, 2, 3] becomes "ver.1.2.3". The string is left as it was when
        /// no parts come back.
        /// </summary>
        public UInt16 ReadNetbaseHWVersion()
        {
            var obj = FindMotionObject("OBJ_DRV_HW_VER");
            if (obj != null)
            {
                if (!obj.Loaded) ReadMotionObjectValue(obj);
                HW2ndVersion = USB_VCP_V2.PACKET_V2_COMM.ConvertVersionInfo((UInt32)obj.Value);
                if(HW2ndVersion.Length>0)
                {
                    HW2ndVersionString = string.Format("ver.{0}", HW2ndVersion[0]);
                    for (int i = 1; i < HW2ndVersion.Length; i++)
                    {
                        HW2ndVersionString += string.Format(".{0}", HW2ndVersion[i]);
                    }
                }
            }
            return MotorWattIndicator;
        }
        public override DescriptionDevice DeviceDescription { get { return m_DeviceDescription; } }
        /// <summary>
        /// Adds the motor's wattage to the model name. A motor comment containing "200W" turns the
        /// model name M into "M-200-C". When the model name is empty or no digits followed by W are
        /// found, the name is returned unchanged.
        /// </summary>
        public override string GetModelLongName()
        {
            string modelName = "";
            var motorNo = m_DeviceDescription.MotionObjects.Find((x) => x.Name.Equals("OBJ_DRV_MOTORNO"));
            modelName = m_DeviceDescription.DeviceInformation.ModelName;
            string motorName = (motorNo != null) ? motorNo.ConvertToComment((int)MotorNo) : "";

            // Matches the first run of digits followed by W. The trailing W is removed below
            // before the digits are used.
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"(\d)+W");
            System.Text.RegularExpressions.Match match = rg.Match(motorName);
            if(modelName.Length>0 && match.Success)
            {
                motorName = match.Value;
                if(motorName.EndsWith("W"))
                {
                    motorName = motorName.Substring(0, motorName.Length - 1);
                }
                modelName += string.Format("-{0}-C", motorName); 
            }
            return modelName;
        }
        #endregion

        protected override DataLoader MotionDataLoader { get => MotionObjectValueLoader; }
        public override bool MotionDataLoaded { get => MotionObjectLoaded; }

        public override event EventHandler MotionDataLoadingComplete;

        /// <summary>
        /// Connects the background loader to LoadMotionObjects and its completion to the
        /// event-raising handler. Nothing is loaded until StartLoadMotionObject queues it.
        /// </summary>
        public DeviceSPEED_Netbase(USB_VCP_V2.VCPComm_V2 comm, DescriptionDevice_EtherCAT devdesc) : base(comm, devdesc.DeviceInformation)
        {
            m_DeviceDescription = devdesc;
            MotionObjectValueLoader = new DataLoader(LoadMotionObjects);
            MotionObjectValueLoader.OnCompleted += OnLoadingMotionObjectsComplete;
        }

        /// <summary>
        /// Refreshes the monitored objects, either with one watch request or with one read per
        /// object. It then derives the packed I/O, command and status words and pushes them into
        /// every bit table.
        /// </summary>
        protected void CyclicUpdateRUNROM()
        {
            int[] values = new int[30];
            if (Comm.IsConnected)
            {
                if (m_bUseWatchCommand)
                {
                    // The watch reply holds the values in the same order as m_lstWatchAddress.
                    // When the request fails, no cached value changes during this cycle.
                    if (Comm.Command_WatchObjects(m_lstWatchAddress, ref values))
                    {
                        for (int i = 0; i < m_lstMonitoringObjects.Length; i++)
                        {
                            m_lstMonitoringObjects[i].UpdateValue(values[i], true);
                        }
                    }
                }
                else
                {
                    foreach (var item in m_lstMonitoringObjects)
                    {
                        ReadMotionObjectValue(item);
                    }
                }

                // The named objects are the same instances held in the monitoring array, so they
                // already hold the values just read.
                PresentAlarm.IntValue = m_objPresentAlarm.Value;
                // Packs the input into the low byte and the output into the high byte. For
                // example, input 0x15 and output 0x03 give 0x0315.
                DirectIO = (UInt16)(m_objDirectInput.Value & 0xFF | (m_objDirectOutput.Value << 8));
                NETCommand = (UInt16)m_objNETCommand.Value;
                NETStatus1 = (UInt16)m_objNETStatus.Value;
                // Splits the 32-bit status into halves. For example, 0x00120034 gives 0x0034 for
                // NETStatus1 and 0x0012 for NETStatus2.
                NETStatus2 = (UInt16)(m_objNETStatus.Value >> 16);

                for (int i = 0; i < DirectInputStatus.Count; i++)
                {
                    DirectInputStatus[i].UpdateValue(DirectIO);
                }

                for (int i = 0; i < DirectOutputStatus.Count; i++)
                {
                    DirectOutputStatus[i].UpdateValue(DirectIO);
                }

                for (int i = 0; i < NETCommandStatus.Count; i++)
                {
                    NETCommandStatus[i].UpdateValue(NETCommand);
                }

                for (int i = 0; i < NETStatusStatus1.Count; i++)
                {
                    NETStatusStatus1[i].UpdateValue(NETStatus1);
                }

                for (int i = 0; i < NETStatusStatus2.Count; i++)
                {
                    NETStatusStatus2[i].UpdateValue(NETStatus2);
                }
            }
        }

        /// <summary>
        /// Outside RUNROM, only Command_NokNok is issued on each poll, and its result is discarded.
        /// </summary>
        protected void CyclicUpdateBootROM()
        {
            if (Comm.IsConnected)
            {
                bool bRes;
                Comm.Command_NokNok(out bRes);
            }
        }

        /// <summary>
        /// Resolves the monitored objects, copies their indexes into the watch list and tries one
        /// watch request. If that request fails, polling uses single reads for the rest of the
        /// session.
        /// </summary>
        private void InitializeMonitoring()
        {
            m_objDirectInput = FindMotionObject("OBJ_GINPUT");
            m_objDirectOutput = FindMotionObject("OBJ_GOUTPUT");
            m_objNETCommand = FindMotionObject("OBJ_MM_COMMAND");
            m_objNETStatus = FindMotionObject("OBJ_MM_STATUS");
            m_objPresentAlarm = FindMotionObject("OBJ_ERR_CODE");
            m_lstMonitoringObjects[0] = FindMotionObject("OBJ_CMDVEL");
            m_lstMonitoringObjects[1] = FindMotionObject("OBJ_ACTVEL");
            m_lstMonitoringObjects[2] = FindMotionObject("OBJ_G_CMDVEL");
            m_lstMonitoringObjects[3] = FindMotionObject("OBJ_G_ACTVEL");
            m_lstMonitoringObjects[4] = FindMotionObject("OBJ_MODE_OP");
            m_lstMonitoringObjects[5] = FindMotionObject("OBJ_DISP_OP");
            m_lstMonitoringObjects[6] = FindMotionObject("OBJ_CUR_LOAD");
            m_lstMonitoringObjects[7] = FindMotionObject("OBJ_CUR_TEMP");
            m_lstMonitoringObjects[8] = FindMotionObject("OBJ_AIN0_VOLT");
            m_lstMonitoringObjects[9] = FindMotionObject("OBJ_GINPUT");
            m_lstMonitoringObjects[10] = FindMotionObject("OBJ_GOUTPUT");
            m_lstMonitoringObjects[11] = FindMotionObject("OBJ_MM_COMMAND");
            m_lstMonitoringObjects[12] = FindMotionObject("OBJ_MM_STATUS");
            m_lstMonitoringObjects[13] = FindMotionObject("OBJ_MM_SELOP");
            m_lstMonitoringObjects[14] = FindMotionObject("OBJ_ERR_CODE");

            // The order of addresses must match the order of objects, because CyclicUpdateRUNROM
            // matches reply values to objects by index.
            for (int i = 0; i < m_lstMonitoringObjects.Length; i++)
            {
                m_lstWatchAddress[i] = m_lstMonitoringObjects[i].ObjectIndex;
            }

            int[] values = new int[30];
            if (!Comm.Command_WatchObjects(m_lstWatchAddress, ref values))
                m_bUseWatchCommand = false;

            m_bMotionObjectsMonitoringReady = true;
        }

        /// <summary>
        /// In RUNROM, polling waits until the motion objects have loaded, because monitoring
        /// resolves them by name. The first poll after loading sets up the monitoring.
        /// </summary>
        public override void ReadStatus()
        {
            if (IsRUNROM)
            {
                if (MotionObjectLoaded)
                {
                    if (!m_bMotionObjectsMonitoringReady)
                    {
                        InitializeMonitoring();
                    }
                    CyclicUpdateRUNROM();
                }
            }
            else
            {
                CyclicUpdateBootROM();
            }
        }

        #region Command to Device
        /// <summary>
        /// Looks only at the cached value and reads nothing from the drive. The motor counts as
        /// busy when the low two bits are 01 or 10. A value of 00 or 11, a missing object or an
        /// unloaded object gives false.
        /// </summary>
        public override bool IsMotorBusy()
        {
            var objStatus = FindMotionObject("OBJ_IN_OUTPUT");
            if (objStatus != null && objStatus.Loaded)
            {
                int statusBit = objStatus.Value & 0x03;
                return ((statusBit == 0x01) || (statusBit == 0x02));
            }
            return false;
        }

        /// <summary>
        /// Remote control counts as on when the cached display-operation value is 9. The setter
        /// acts only when RemoteControlAvailable is set, and it writes nothing when the cached
        /// state already matches.
        /// </summary>
        public override bool RemoteControlling
        {
            get
            {
                return (m_objDisplayOp.Value == 9);
            }
            set
            {
                if (RemoteControlAvailable)
                {
                    if (value)
                    {
                        if (m_objDisplayOp.Value != 9) WriteMotionObjectValue(m_objModeOp, 9);
                    }
                    else
                    {
                        // The quick stop is written before the mode goes back to 0, so the motor
                        // is stopped while the drive is still in the remote mode.
                        if (m_objDisplayOp.Value == 9)
                        {
                            WriteMotionObjectValue(m_objCommand, CMD_QUICK_STOP);
                            WriteMotionObjectValue(m_objModeOp, 0);
                        }
                    }
                }
            }
        }

        public override bool RemoteControlAvailable
        {
            get; protected set;
        }
        /// <summary>
        /// Returns true whenever the reset write is attempted, whatever the write's own result. The
        /// same holds for the stop and move commands below.
        /// </summary>
        public override bool CmdAlarmReset()
        {
            if (IsConnected && m_objCommand != null)
            {
                WriteMotionObjectValue(m_objCommand, CMD_ALARM_RESET);
                return true;
            }
            return false;
        }
        public override bool CmdStopMotor(bool bQuickstop)
        {
            if (IsConnected && m_objCommand != null)
            {
                WriteMotionObjectValue(m_objCommand, bQuickstop ? CMD_QUICK_STOP : CMD_SLOW_STOP);
                return true;
            }
            return false;
        }
        public override bool CmdMoveMotor(bool bRev)
        {
            if (IsConnected && m_objCommand != null)
            {
                WriteMotionObjectValue(m_objCommand, bRev ? CMD_MOVE_REV : CMD_MOVE_FWD);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The jog speed, acceleration time and deceleration time are cached here. Each setter
        /// writes all three to the drive, so the drive always holds a consistent set. When the link
        /// is down, only the cached value changes.
        /// </summary>
        private int m_JogOperationSpeed = 1000;
        public override int JogSpeed
        {
            get => m_JogOperationSpeed;
            set
            {
                m_JogOperationSpeed = value;
                if (IsConnected)
                {
                    // Scales each time by the speed upper limit over the jog speed, using integer
                    // division. For example, a time of 5 with an upper limit of 4000 and a speed
                    // of 1000 gives 5 × 100 × 4000 / 1000 = 2000.
                    var AccelTime = (m_JogOperationSpeed == 0) ? 0 : m_JogAccelTime * 100 * m_objSpeedUpperLimit.Value / m_JogOperationSpeed;
                    var DecelTime = (m_JogOperationSpeed == 0) ? 0 : m_JogDecelTime * 100 * m_objSpeedUpperLimit.Value / m_JogOperationSpeed;

                    if (m_objJogSpeed != null) WriteMotionObjectValue(m_objJogSpeed, value);
                    if (m_objJogAccelTime != null && m_JogOperationSpeed != 0) WriteMotionObjectValue(m_objJogAccelTime, AccelTime);
                    if (m_objJogDecelTime != null && m_JogOperationSpeed != 0) WriteMotionObjectValue(m_objJogDecelTime, DecelTime);
                }
            }
        }

        private int m_JogAccelTime = 5;
        public override int JogAccelTime
        {
            get => m_JogAccelTime;
            set
            {
                m_JogAccelTime = value;
                if (IsConnected)
                {
                    var AccelTime = (m_JogOperationSpeed == 0) ? 0 : m_JogAccelTime * 100 * m_objSpeedUpperLimit.Value / m_JogOperationSpeed;
                    var DecelTime = (m_JogOperationSpeed == 0) ? 0 : m_JogDecelTime * 100 * m_objSpeedUpperLimit.Value / m_JogOperationSpeed;

                    if(m_objJogSpeed != null) WriteMotionObjectValue(m_objJogSpeed, m_JogOperationSpeed);
                    if(m_objJogAccelTime != null && m_JogOperationSpeed != 0) WriteMotionObjectValue(m_objJogAccelTime, AccelTime);
                    if(m_objJogDecelTime != null && m_JogOperationSpeed != 0) WriteMotionObjectValue(m_objJogDecelTime, DecelTime);
                }
            }
        }

        private int m_JogDecelTime = 5;
        public override int JogDecelTime
        {
            get => m_JogDecelTime;
            set
            {
                m_JogDecelTime = value;
                if (IsConnected)
                {
                    var AccelTime = (m_JogOperationSpeed == 0) ? 0 : m_JogAccelTime * 100 * m_objSpeedUpperLimit.Value / m_JogOperationSpeed;
                    var DecelTime = (m_JogOperationSpeed == 0) ? 0 : m_JogDecelTime * 100 * m_objSpeedUpperLimit.Value / m_JogOperationSpeed;

                    if (m_objJogSpeed != null) WriteMotionObjectValue(m_objJogSpeed, m_JogOperationSpeed);
                    if (m_objJogAccelTime != null && m_JogOperationSpeed != 0) WriteMotionObjectValue(m_objJogAccelTime, AccelTime);
                    if (m_objJogDecelTime != null && m_JogOperationSpeed != 0) WriteMotionObjectValue(m_objJogDecelTime, DecelTime);
                }
            }
        }

        /// <summary>
        /// Has no local copy. It reads the cached object value and returns 0 when the object is
        /// missing.
        /// </summary>
        public override int JogTorqueLimit
        {
            get => (m_objJogTorqueLimit != null) ? m_objJogTorqueLimit.Value : 0;
            set
            {
                if (IsConnected && m_objJogTorqueLimit != null) WriteMotionObjectValue(m_objJogTorqueLimit, value);
            }
        }

        /// <summary>
        /// Reads a motor parameter by address through a drive command. The returned unsigned word
        /// is cast to int, so 0xFFFFFFFF is stored as -1. The returned index is ignored.
        /// </summary>
        public override bool ReadMotorDBValue(MotorDB mdb, bool bPrintLog = true)
        {
            UInt16 index;
            UInt32 value;
            if (!Comm.Command_DriveCommand(DRVCMD_READ_ADDR, mdb.Address, 0, out index, out value)) return false;
            mdb.UpdateValue((int)value);
            return true;
        }
        /// <summary>
        /// Caches the value that was requested, not the value the drive sends back, and only when
        /// the drive command succeeds.
        /// </summary>
        public override bool WriteMotorDBValue(MotorDB mdb, int value)
        {
            UInt16 index;
            UInt32 readvalue;
            if (!Comm.Command_DriveCommand(DRVCMD_WRITE_ADDR, mdb.Address, (UInt32)value, out index, out readvalue)) return false;
            mdb.UpdateValue(value);
            return true;
        }
        /// <summary>
        /// Always reports success, without contacting the drive.
        /// </summary>
        public override bool VerifyMotorDB()
        {
            return true;
        }
        /// <summary>
        /// Asks the drive to store its motor parameter set, with the address and value both sent as
        /// zero. The result is that of the drive command.
        /// </summary>
        public override bool SaveMotorDB()
        {
            UInt16 index;
            UInt32 readvalue;
            return Comm.Command_DriveCommand(DRVCMD_SAVE_MTR_PARAM, 0, 0, out index, out readvalue);
        }
        #endregion
    }
}
