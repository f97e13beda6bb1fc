/*
 * Base class for speed-control drives: it holds the status lists and scalar status values that
 * derived classes fill, and reads alarm, warning and communication-error history into arrays. It
 * also manages the motor parameter table. LoadBasicInformation builds that table from the device
 * description, and a background DataLoader queued on m_DataLoadingManager then reads each entry's
 * value and raises MotorDBLoadingComplete when done. CheckMotorDBRequirement compares the drive's
 * watt indicator with the one derived from the table before ImportMotorDBFile writes, verifies and
 * saves a file's entries; export goes through a JSON file object. The helper classes below wrap
 * bit flags, I/O pins and display values whose text refreshes only when the raw value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using USB_VCP_V2;
using USB_Utils;
using NetworkModule.Properties;

namespace NetworkModule
{
    public abstract class DeviceSPEED : DeviceBase, IMotorDBDevice
    {
        public string MotorWattIndicatorString { get; protected set; } = "";
        public ushort MotorWattIndicator { get; protected set; }
        /// <summary>
        /// Its result is compared in CheckMotorDBRequirement with the indicator derived from the
        /// table entry at 0x2000, and a result of 0 is reported there as an unknown motor power.
        /// </summary>
        public abstract ushort ReadMotorWattIndicator();

        /// <summary>
        /// Status collections start as empty lists, so callers can enumerate them before a derived
        /// class fills them in.
        /// </summary>
        public virtual List<PositionItemInfo> PositionStatusInfo { get; protected set; } = new List<PositionItemInfo>();
        public virtual List<PositionItemValue> PositionStatusValue { get; protected set; } = new List<PositionItemValue>();
        public virtual List<BitItemStatus> AxisStatus { get; protected set; } = new List<BitItemStatus>();
        public virtual List<string> JogNames { get; protected set; } = new List<String>();
        public virtual List<PositionItemInfo> DriveStatusInfo { get; protected set; } = new List<PositionItemInfo>();
        public virtual List<PositionItemValue> DriveStatusValue { get; protected set; } = new List<PositionItemValue>();
        public virtual List<IOPinItemStatus> DirectInputStatus { get; protected set; } = new List<IOPinItemStatus>();
        public virtual List<IOPinItemStatus> DirectOutputStatus { get; protected set; } = new List<IOPinItemStatus>();
        public virtual List<BitItemStatus> NETCommandStatus { get; protected set; } = new List<BitItemStatus>();
        public virtual List<BitItemStatus> NETStatusStatus1 { get; protected set; } = new List<BitItemStatus>();
        public virtual List<BitItemStatus> NETStatusStatus2 { get; protected set; } = new List<BitItemStatus>();
        
        
        public virtual List<OperationData> OperationDataItems { get; protected set; } = new List<OperationData>();

        /// <summary>
        /// Supplied by the derived class; StartLoadMotionData queues it, and RefreshLoadedData
        /// requeues it once MotionDataLoaded is true.
        /// </summary>
        protected abstract DataLoader MotionDataLoader { get; }
        public abstract bool MotionDataLoaded { get; }
        public abstract event EventHandler MotionDataLoadingComplete;

        /// <summary>
        /// 릴레이 노드 통신기능
        /// 특정 장치(자신 포함)로 통신 하기 위해서 설정하는 플래그
        /// </summary>
        public abstract bool RemoteControlling { get; set; }
        public abstract bool RemoteControlAvailable { get; protected set; }
        public abstract bool CmdAlarmReset();
        public abstract bool CmdStopMotor(bool bQuickstop);
        public abstract bool CmdMoveMotor(bool bRev);
        public abstract int JogSpeed { get; set; }
        public abstract int JogAccelTime { get; set; }
        public abstract int JogDecelTime { get; set; }
        public abstract int JogTorqueLimit { get; set; }
        public virtual PositionItemIntValue CommandSpeed { get; protected set; }
        public virtual PositionItemIntValue FeedbackSpeed { get; protected set; }
        public virtual PositionItemDictionaryValue PresentAlarm { get; protected set; }
        public virtual PositionItemDictionaryValue PresentWarning { get; protected set; }
        public virtual PositionItemDictionaryValue PresentCommError { get; protected set; }
        public virtual ushort DirectIO { get; protected set; }
        public virtual ushort NETCommand { get; protected set; }
        public virtual ushort NETStatus1 { get; protected set; }
        public virtual ushort NETStatus2 { get; protected set; }
        public virtual PositionItemIntValue OperationNo { get; protected set; }
        public virtual PositionItemIntValue LoadFactor { get; protected set; }
        public virtual PositionItemIntValue Temperature { get; protected set; }
        public virtual PositionItemIntValue AnalogVoltage { get; protected set; }
        public virtual int SpeedUpperLimit { get; protected set; }
        public virtual int SpeedLowerLimit { get; protected set; }
        /// <summary>
        /// The history loaders write these arrays by index from 0 to ErrorHistoryCount - 1, so each
        /// must already hold at least that many slots when those methods run.
        /// </summary>
        public HistoryItemInfo[] AlarmHistory { get; protected set; }
        public HistoryItemInfo[] WarningHistory { get; protected set; }
        public HistoryItemInfo[] CommErrorHistory { get; protected set; }

        /// <summary>
        /// Copies the identity fields from deviceinfo, with FWVersion taken from SWVersion. It then
        /// binds the motor table loader to LoadMotorDBValue, whose completion is forwarded as the
        /// MotorDBLoadingComplete event.
        /// </summary>
        public DeviceSPEED(VCPComm_V2 comm, DeviceInformation deviceinfo) : base(comm, deviceinfo)
        {
            this.ProductCode = deviceinfo.ProductCode;
            this.HWVersion = deviceinfo.HWVersion;
            this.FWVersion = deviceinfo.SWVersion;

            MotorDBValueLoader = new DataLoader(LoadMotorDBValue);
            MotorDBValueLoader.OnCompleted += OnLoadingMotorDBComplete;
        }

        /// <summary>
        /// The base information loads first, so IsRUNROM is current before it is checked. Only the
        /// parameter names and addresses are built here; values are read later by the background
        /// loader.
        /// </summary>
        public override void LoadBasicInformation()
        {
            base.LoadBasicInformation();
            if(!IsRUNROM)
            {
                this.RemoteControlAvailable = false;
            }

            LoadMotorDBInfo();
        }

        /// <summary>
        /// Requeues, with reload forced, only the data sets that were already loaded, so sets the
        /// user never opened stay unloaded.
        /// </summary>
        public override void RefreshLoadedData()
        {
            base.RefreshLoadedData();

            if (MotionDataLoaded)
            {
                StartLoadMotionData(null, true);
            }

            if (MotorDBLoaded)
            {
                StartLoadMotorDBTable(null, true);
            }
        }

        public override bool IsDeviceSPEED
        {
            get { return true; }
        }

        /// <summary>
        /// When the data is missing or bReload is true, the loader is queued and
        /// actionAlreadyLoaded is not called. Otherwise the callback runs synchronously on the
        /// caller's thread, which lets callers act at once on data that is already present.
        /// </summary>
        public void StartLoadMotionData(Action actionAlreadyLoaded = null, bool bReload = false)
        {
            if (!MotionDataLoaded || bReload)
            {
                m_DataLoadingManager.AddLoadingQueue(MotionDataLoader, bReload);
            }
            else
            {
                if (actionAlreadyLoaded != null)
                {
                    actionAlreadyLoaded.Invoke();
                }
            }
        }

#region "History"
        /// <summary>
        /// Requests each alarm history slot (category 0) and stores it with its table entry when
        /// the code is known, or with the raw item alone when it is not. The method returns true
        /// even when disconnected; the array is then left unchanged.
        /// </summary>
        public virtual bool CmdLoadAlarmHistory()
        {
            if (IsConnected)
            {
                for (byte i = 0; i < DeviceDescription.ErrorHistoryCount; ++i)
                {
                    HISTORY_ITEM item = new HISTORY_ITEM();
                    Comm.Command_GetErrorCodeHistory(0, i, ref item);

                    if (DeviceDescription.AlarmCodeTable.ContainsKey(item.Code))
                    {
                        AlarmHistory[i] = new HistoryItemInfo(item, DeviceDescription.AlarmCodeTable[item.Code]);                        
                    }
                    else
                    {
                        AlarmHistory[i] = new HistoryItemInfo(item);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same loop as the alarm history, but uses category 1 and the warning code table.
        /// </summary>
        public virtual bool CmdLoadWarningHistory()
        {
            if (IsConnected)
            {
                for (byte i = 0; i < DeviceDescription.ErrorHistoryCount; ++i)
                {
                    HISTORY_ITEM item = new HISTORY_ITEM();
                    Comm.Command_GetErrorCodeHistory(1, i, ref item);

                    if (DeviceDescription.WarningCodeTable.ContainsKey(item.Code))
                    {
                        WarningHistory[i] = new HistoryItemInfo(item, DeviceDescription.WarningCodeTable[item.Code]);
                    }
                    else
                    {
                        WarningHistory[i] = new HistoryItemInfo(item);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same loop as the alarm history, but uses category 2 and the communication-error code
        /// table.
        /// </summary>
        public virtual bool CmdLoadCommErrorHistory()
        {
            if (IsConnected)
            {
                for (byte i = 0; i < DeviceDescription.ErrorHistoryCount; ++i)
                {
                    HISTORY_ITEM item = new HISTORY_ITEM();
                    Comm.Command_GetErrorCodeHistory(2, i, ref item);

                    if (DeviceDescription.CommErrorCodeTable.ContainsKey(item.Code))
                    {
                        CommErrorHistory[i] = new HistoryItemInfo(item, DeviceDescription.CommErrorCodeTable[item.Code]);
                    }
                    else
                    {
                        CommErrorHistory[i] = new HistoryItemInfo(item);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Category 0 selects the alarm table, 1 the warning table and 2 the communication-error
        /// table. An unknown category or a code missing from the chosen table returns null, so
        /// callers must check the result.
        /// </summary>
        public ErrorCodeInfo GetErrorCodeInfo(int category, uint code)
        {
            if (category == 0)
            {
                if (DeviceDescription.AlarmCodeTable.ContainsKey(code))
                {
                    return DeviceDescription.AlarmCodeTable[code];
                }
            }
            else if (category == 1)
            {
                if (DeviceDescription.WarningCodeTable.ContainsKey(code))
                {
                    return DeviceDescription.WarningCodeTable[code];
                }
            }
            else if (category == 2)
            {
                if (DeviceDescription.CommErrorCodeTable.ContainsKey(code))
                {
                    return DeviceDescription.CommErrorCodeTable[code];
                }
            }

            return null;
        }
#endregion

#region "Motor Database Process"
        protected DataLoader MotorDBValueLoader { get; private set; }
        public List<MotorDB> MotorDBTable { get; protected set; } = new List<MotorDB>();
        /// <summary>
        /// Set only by LoadMotorDBValue after its loop finishes; StartLoadMotorDBTable and
        /// RefreshLoadedData use it to decide whether to queue a reload.
        /// </summary>
        public bool MotorDBLoaded { get; protected set; }
        public event EventHandler MotorDBLoadingComplete;

        /// <summary>
        /// Follows the same queue-or-callback rule as StartLoadMotionData, but uses the motor table
        /// loader.
        /// </summary>
        public void StartLoadMotorDBTable(Action actionAlreadyLoaded = null, bool bReload = false)
        {
            if (!MotorDBLoaded || bReload)
            {
                m_DataLoadingManager.AddLoadingQueue(MotorDBValueLoader, bReload);
            }
            else
            {
                if (actionAlreadyLoaded != null)
                {
                    actionAlreadyLoaded.Invoke();
                }
            }
        }
        /// <summary>
        /// Raises the event with null event arguments; when nobody is subscribed it does nothing.
        /// </summary>
        private void OnLoadingMotorDBComplete()
        {
            if (MotorDBLoadingComplete != null)
            {
                MotorDBLoadingComplete.Invoke(this, null);
            }
        }

        /// <summary>
        /// Returns the first entry with a matching address, or null when none matches.
        /// </summary>
        public MotorDB FindMotorDB(ushort address) => MotorDBTable.Find(p => p.Address == address);

        /// <summary>
        /// Returns the result of IsMotorBusy as it stands.
        /// </summary>
        public bool IsMotorDBUpdateBlocked { get { return IsMotorBusy(); } }

        /// <summary>
        /// Builds a new list and assigns it in one step, so readers never see a half-filled table.
        /// Entries carry description data only until ReadMotorDBValue fills their values.
        /// </summary>
        private void LoadMotorDBInfo()
        {
            List<MotorDB> table = new List<MotorDB>();
            foreach (DescriptionMotorDB dmd in this.DeviceDescription.MotorDB)
            {
                table.Add(new MotorDB(dmd));
            }

            MotorDBTable = table;
        }

        /// <summary>
        /// Runs on a BackgroundWorker thread. When IsRUNROM is false it returns before setting
        /// MotorDBLoaded or e.Result.
        /// </summary>
        private void LoadMotorDBValue(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            int count = 0;

            if (!IsRUNROM) return;

            // Rebuilds the table when it is empty, so the loader also works if
            // LoadBasicInformation has not yet filled it.
            if (MotorDBTable.Count <= 0)
                LoadMotorDBInfo();

            foreach (MotorDB mdb in MotorDBTable)
            {
                if (!ReadMotorDBValue(mdb))
                {
                    m_UILogger.InfoFormat("MotorDB (0x{0:X4} - {1}) : Failed to read. Excluded.", mdb.Address, mdb.Name);
                    // A failed read is logged and skipped; it neither stops the loop nor counts
                    // toward progress.
                    continue;
                }
                ++count;

                if (worker != null && worker.WorkerReportsProgress)
                {
                    // Progress is the count of successful reads over the description's entry
                    // count. For example, 3 successes out of 12 entries reports 25.
                    worker.ReportProgress(100 * count / DeviceDescription.MotorDB.Length, "LoadMotorDBValue");
                }
            }

            // Marked as loaded even when some reads failed, because those entries were only
            // excluded.
            MotorDBLoaded = true;
            e.Result = true;
        }

        public abstract bool ReadMotorDBValue(MotorDB mdb, bool bPrintLog = true);
        public abstract bool WriteMotorDBValue(MotorDB mdb, int value);
        public abstract bool VerifyMotorDB();
        public abstract bool SaveMotorDB();
        
        /// <summary>
        /// An empty command list fails before anything is written. File addresses missing from the
        /// table are skipped. The first failed write returns at once, and writes that already went
        /// out are not undone here. Verification runs only after every write, and saving only after
        /// verification passes.
        /// </summary>
        public MotorDBExportResult ImportMotorDBFile(IMotorDBFile dbfile)
        {
            if (dbfile.CmdList.Count <= 0)
            {
                return MotorDBExportResult.ERROR_LOADFILE;
            }

            foreach(MOTORDB_DATA cmd in dbfile.CmdList)
            {
                MotorDB mdb = FindMotorDB(cmd.Address);
                if (mdb != null)
                {
                    if (!WriteMotorDBValue(mdb, cmd.Value))
                    {
                        return MotorDBExportResult.ERROR_WRITEVALUE;
                    }
                }
            }

            if (!VerifyMotorDB())
            {
                return MotorDBExportResult.ERROR_VERIFYFAIL;
            }

            if (!SaveMotorDB())
            {
                return MotorDBExportResult.ERROR_SAVEDEVICE;
            }

            return MotorDBExportResult.SUCCESS;
        }

        /// <summary>
        /// Builds a JSON file object, fills it from this device's current table, then writes it to
        /// sFileName. Each step has its own result code, so a caller can tell which one failed.
        /// </summary>
        public MotorDBExportResult ExportMotorDBFile(string sFileName)
        {
            IMotorDBFile dbfile = new MotorDBFile_json();

            if (!dbfile.LoadDevice(this))
            {
                return MotorDBExportResult.ERROR_LOADDEVICE;
            }
            
            if (!dbfile.ExportToFile(sFileName))
            {
                return MotorDBExportResult.ERROR_SAVEFILE;
            }
            
            return MotorDBExportResult.SUCCESS;
        }
        
        /// <summary>
        /// 구동기의 MotorDB를 변경 전에 파일과 현재 구동기의 정보가 일치하는지 확인
        /// </summary>
        /// <param name="dbfile"></param>
        public byte CheckMotorDBRequirement(IMotorDBFile dbfile, ref string message)
        {
            byte result = 0;    // 0 : 변경 가능, 1 : 변경 불가능(모터와 적용된 MotorDB가 상이), 2 : 변경 불가능(잘못된 미리보기 파일), ...
            // A file that is not of the SPEED type is rejected with code 2 before the device is
            // queried.
            if (dbfile.FileType != MOTORDBFILETYPE.SPEED)
            {
                message = Resources.Message_MotorDB_MotorPower_FileType;
                return 0x02;
            }

            ushort MotorPower = 0;                        // Device Control Board
            ushort MotorDBPower = 0;
            
            // Read from the device on every call, not taken from the cached MotorWattIndicator
            // property.
            MotorPower = ReadMotorWattIndicator();
            // The indicator derived from the table comes from whichever value the entry at 0x2000
            // last held. If that entry is absent, or its value is not one of those listed below,
            // MotorDBPower stays 0.
            MotorDB mdb = MotorDBTable.Find(p => p.Address == 0x2000);
            if (mdb != null && mdb.Address == 0x2000)
            {
                /// Freeslot 장착 장치의 경우 FW에서 충전 여부에 상관 없이 0x2000의 값을 0xFFFF로 리턴함.
                /// 만약 FreeSlot 장착 장치에서 MotoDB가 2000이 포함될 경우는 아래 코드를 수정 해야 함
                switch (mdb.Value)
                {
                    case 5001:
                    case 5002:
                        MotorDBPower = 1;           // 50W
                        break;
                    case 5004:
                        MotorDBPower = 2;           // 100W
                        break;
                    case 5005:
                    case 5006:
                        MotorDBPower = 4;           // 200W
                        break;
                    default:
                        break;
                }
            }

            // Worked case: the device reports 2 and the table entry holds 5004, so MotorDBPower is
            // 2 and the result is 0 with an empty message. If the device reports 4 while the entry
            // holds 5001, the result is 1 with the mismatch message. A device reading of 0 is
            // always reported as unknown, before any comparison.
            if(MotorPower == 0)
            {
                result = 1;
                message = Resources.Message_MotorDB_MotorPower_Unknown;
            }
            else if (MotorPower == MotorDBPower)
            {
                result = 0;
                message = "";
            }
            else
            {
                result = 1;
                message = Resources.Message_MotorDB_MotorPower_Mismatch;
            }

            return result;
        }

        /// <summary>
        /// Uses the same value-to-indicator mapping as CheckMotorDBRequirement and returns 0 when
        /// the entry is absent or its value is unmapped, so the result can be compared directly
        /// with ReadMotorWattIndicator.
        /// </summary>
        public ushort GetMotorDBWattIndicator()
        {
            MotorDB mdb = MotorDBTable.Find(p => p.Address == 0x2000);
            ushort mdbWattInd = 0;                        // Device Control Board
            if (mdb != null && mdb.Address == 0x2000)
            {
                switch (mdb.Value)
                {
                    // Freeslot 장착 장치의 경우 FW에서 충전 여부에 상관 없이 0x2000의 값을 0xFFFF로 리턴함.
                    // 만약 FreeSlot 장착 장치에서 MotoDB가 2000이 포함될 경우는 아래 코드를 수정 해야 함
                    case 5001:
                    case 5002:
                        mdbWattInd = 1;           // 50W
                        break;
                    case 5004:
                        mdbWattInd = 2;           // 100W
                        break;
                    case 5005:
                    case 5006:
                        mdbWattInd = 4;           // 200W
                        break;
                    default:
                        break;
                }
            }
            return mdbWattInd;
        }
#endregion
    }

    /// <summary>
    /// Holds one named bit of a status word. The value stays false until UpdateValue is first
    /// called.
    /// </summary>
    public class BitItemStatus
    {
        public readonly BITITEM_INFO Info;
        public bool Value { get; protected set; }

        public BitItemStatus(BITITEM_INFO info)
        {
            Info = info;
            Value = false;
        }

        /// <summary>
        /// Tests bit Info.BitNo of the given word. For example, BitNo 3 with word 0x000A gives
        /// 0x000A &amp; 0x0008 = 8, which is non-zero, so Value becomes true.
        /// </summary>
        public void UpdateValue(uint value)
        {
            Value = (value & (1 << Info.BitNo)) != 0;
        }
    }

    /// <summary>
    /// Holds one I/O pin state plus a display title that can include the function currently
    /// assigned to the pin.
    /// </summary>
    public class IOPinItemStatus
    {
        public readonly IOPIN_INFO Info;
        public bool Value { get; protected set; }

        public IOPinItemStatus(IOPIN_INFO info)
        {
            Info = info;
            Value = false;
            // Starting assignvalue at Int32.MaxValue makes the first real AssignValue differ from
            // it, so that first assignment always rebuilds the title.
            this.assignvalue = Int32.MaxValue;
            // Going through the Title setter leaves TitleUpdated true, so the initial title counts
            // as a change until it is first read.
            this.Title = Info.Name;
        }


        private int assignvalue = Int32.MaxValue;
        private string sTitle = "";
        /// <summary>
        /// Reading the title clears TitleUpdated, so the flag means the title changed since it was
        /// last read. A read made only to inspect it also consumes the change.
        /// </summary>
        public string Title
        {
            get
            {
                TitleUpdated = false;
                return sTitle;
            }

            private set
            {
                sTitle = value;
                this.TitleUpdated = true;
            }
        }

        public bool TitleUpdated { get; private set; }
        
        public void UpdateValue(uint value)
        {
            Value = (value & (1 << Info.BitNo)) != 0;
        }

        /// <summary>
        /// Acts only when the assignment changes. A key found in Info.Assign gives a title of the
        /// form "Name (assigned text)"; any other value falls back to the plain pin name. Either
        /// way TitleUpdated is set.
        /// </summary>
        public int AssignValue {
            set
            {
                if(assignvalue != value)
                {
                    assignvalue = value;
                    if (this.Info.Assign.ContainsKey(value))
                    {
                        this.Title = string.Format("{0} ({1})", this.Info.Name, this.Info.Assign[value]);
                    }
                    else
                    {
                        this.Title = this.Info.Name;
                    }
                }
            }
        }
    }

    public class PositionItemInfo
    {
        readonly POSITIONITEM_INFO Info;

        public PositionItemInfo(POSITIONITEM_INFO info)
        {
            Info = info;
        }

        /// <summary>
        /// Builds an info with only the code set: empty name and unit, and the INT value type.
        /// </summary>
        public PositionItemInfo(int code)
        {
            Info = new POSITIONITEM_INFO();
            Info.Code = code;
            Info.Name = "";
            Info.Unit = "";
            Info.ValueType = VALUE_TYPE.INT;
        }

        public string Name { get { return Info.Name; } }
        public string Unit { get { return Info.Unit; } }
    }

    public abstract class PositionItemValue
    {
        public string Value { get; protected set; } = "";

        public PositionItemValue() { }
        public int RawValue { get; protected set; }
    }

    public class PositionItemIntValue : PositionItemValue
    {
        int intvalue = 0;

        /// <summary>
        /// Starting at Int32.MaxValue makes any other first assignment refresh Value and RawValue.
        /// Until then Value is "" and RawValue is 0.
        /// </summary>
        public PositionItemIntValue(){ intvalue = Int32.MaxValue; }

        /// <summary>
        /// Assigning the value already held does nothing, so repeated polling does not rewrite the
        /// display text.
        /// </summary>
        public int IntValue
        {
            set
            {
                if (intvalue != value) {
                    intvalue = value;
                    Value = value.ToString();
                    RawValue = intvalue;
                }
            }
        }
    }

    public class PositionItemFloatValue : PositionItemValue
    {
        double floatvalue = 0;
        string displayformat = "";
        int basenumber;
        /// <summary>
        /// The decimal point count sets both the display format and the raw scale. For example, 2
        /// gives format "F2" and scale 100, so FloatValue 1.5 shows "1.50" and gives RawValue 150.
        /// The cast to int truncates any further fraction.
        /// </summary>
        public PositionItemFloatValue(byte decimalpoint)
        {
            floatvalue = Double.MaxValue;
            displayformat = string.Format("F{0}", decimalpoint);
            basenumber = (int)Math.Pow(10, decimalpoint);
        }

        public double FloatValue
        {
            set
            {
                if (floatvalue != value) {
                    floatvalue = value;
                    Value = floatvalue.ToString(displayformat);
                    RawValue = (int)(floatvalue * basenumber);
                }
            }
        }
    }

    public class PositionItemDictionaryValue : PositionItemValue
    {
        Dictionary<uint, ErrorCodeInfo> m_ValueDictionary;
        int intvalue;
        /// <summary>
        /// The dictionary is kept by reference, so later changes to it affect lookups made by
        /// IntValue.
        /// </summary>
        public PositionItemDictionaryValue(Dictionary<uint, ErrorCodeInfo> dict)
        {
            m_ValueDictionary = dict;
            intvalue = Int32.MaxValue;
            Value = "";
            RawValue = intvalue * 100;
        }

        /// <summary>
        /// A known code whose name is "-" shows just "-". Another known name shows as, for example,
        /// "0x05 - name", and an unknown code shows as "0x05". The X2 format pads to at least two
        /// hex digits without cutting longer codes. The lookup uses the value cast to uint.
        /// </summary>
        public int IntValue
        {
            set
            {
                if (intvalue != value) {
                    intvalue = value;
                    if (m_ValueDictionary.ContainsKey((uint)value))
                    {
                        string name = m_ValueDictionary[(uint)value].Name;
                        if (name.Equals("-"))
                        { this.Value = name; }
                        else
                        { this.Value = string.Format("0x{0:X2} - {1}", value, name); }
                    }
                    else
                    {
                        this.Value = String.Format("0x{0:X2}", value);
                    }
                    RawValue = intvalue;
                } }
        }
    }
    
    /// <summary>
    /// Groups one operation's name with its four editable settings. The references are fixed at
    /// construction, although the items they point to may still be edited.
    /// </summary>
    public class OperationData
    {
        public readonly string Name;
        public readonly IEditableItem OperationSpeed;
        public readonly IEditableItem AccelTime;
        public readonly IEditableItem DecelTime;
        public readonly IEditableItem TorqueLimit;

        public OperationData(string name, IEditableItem spd, IEditableItem acc, IEditableItem dec, IEditableItem torque)
        {
            Name = name;
            OperationSpeed = spd;
            AccelTime = acc;
            DecelTime = dec;
            TorqueLimit = torque;
        }
    }
}
