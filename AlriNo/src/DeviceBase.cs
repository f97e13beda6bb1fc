/*
 * Wraps one connected speed controller for the configuration UI, holding its identity, versions,
 * parameter list, live monitoring values, error histories, device logs and motor data table. The
 * constructor queries the device's clock, ROM type, ID and motor number over the serial link, then
 * starts a background thread that polls for log packets, timestamps them against the device clock
 * and queues them for the UI. Derived classes supply the device description, the load and save
 * logic and the cyclic monitoring loop. That loop fills the status lists and value properties
 * using the small value classes at the end of the file. Load must complete before FindMotorDB and
 * GetMotorDBValue return anything, because both check Loaded first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Collections.Concurrent;

using USB_VCP_V2;

namespace AlriNo
{
    public abstract class DeviceBase
    {
        protected readonly log4net.ILog m_UILogger;

        private readonly VCPComm_V2 m_Comm;
        public VCPComm_V2 Comm => m_Comm;

        /// <summary>
        /// Supplies the device name, the alarm, warning and communication-error code tables, the
        /// history length and the motor data descriptions; every lookup in this class reads through
        /// it.
        /// </summary>
        public abstract DescriptionDevice DeviceDescription { get; }

        /// <summary>
        /// LoadInitialData runs inside the base constructor, before any derived constructor body,
        /// so it uses only base fields and the link; comm must be non-null, because LoadInitialData
        /// calls it without a null check.
        /// </summary>
        public DeviceBase(VCPComm_V2 comm, DeviceInformation deviceinfo)
        {
            m_UILogger = log4net.LogManager.GetLogger("UI");
            m_Comm = comm;

            m_nProductCode = deviceinfo.ProductCode;
            m_nHWVersion = deviceinfo.HWVersion;
            m_nSWVersion = deviceinfo.SWVersion;

            LoadInitialData();
        }

        #region Device Information

        protected uint m_nProductCode = 0;
        protected uint[] m_nHWVersion = new uint[] { 0 };
        protected uint[] m_nSWVersion = new uint[] { 0 };
        /// <summary>
        /// ROM type 1 is the only value IsRUNROM accepts, and motor data loading and reloading do
        /// nothing unless it holds.
        /// </summary>
        protected byte m_nROMType = 0;

        protected uint m_nIDValue = 0;
        protected uint m_nMotorNo = 0;

        /// <summary>
        /// Returns false rather than throwing when no link object was given.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                if (m_Comm == null) return false;
                return m_Comm.IsConnected;
            }
        }

        public abstract event EventHandler<EventArgs> Disconnected;
    
        public void Close()
        {
            if (m_Comm != null)
            {
                m_Comm.Close();
            }
        }

        /// <summary>
        /// Taken from the derived description, so it is valid only once DeviceDescription returns a
        /// non-null object.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return DeviceDescription.DeviceInformation.DeviceName;
            }
        }

        public uint ProductCode
        {
            get { return m_nProductCode; }
        }

        public uint[] HWVersion
        {
            get { return m_nHWVersion; }
        }

        public uint[] SWVersion
        {
            get { return m_nSWVersion; }
        }

        public bool IsRUNROM
        {
            get { return (m_nROMType == 1); }
        }

        public uint IDValue
        {
            get { return m_nIDValue; }
        }

        public uint MotorNo
        {
            get { return m_nMotorNo; }
        }

        /// <summary>
        /// Refreshes the cached product code only while connected; otherwise the value from
        /// construction is returned unchanged.
        /// </summary>
        public virtual uint ReadModelType()
        {
            if (m_Comm.IsConnected) m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.PRODUCT_CODE, out m_nProductCode);

            return m_nProductCode;
        }

        public abstract string GetModelLongName();

        /// <summary>
        /// With bReload set and the link up, re-reads both hardware and firmware versions before
        /// formatting; otherwise only the cached arrays are formatted, so callers get the
        /// construction-time versions until they ask for a reload.
        /// </summary>
        public virtual string GetVersionString(bool bReload = false)
        {
            string verstring = "";

            if (bReload && m_Comm.IsConnected)
            {
                byte[] version;
                uint hex;

                // A failed query becomes four zero bytes, none equal to 0xFF, so the version turns
                // into four parts and formats as 0.0.0.0.
                if (!m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.HW_VERSION, out hex)) version = new byte[4];
                else version = BitConverter.GetBytes(hex);

                if (version == null || version.Length == 0)
                {
                    // Do Nothing
                }
                else
                {
                    // Trailing 0xFF bytes are dropped from the part count. Example: hex 0xFFFF0201
                    // gives the little-endian bytes 01 02 FF FF, byte 3 and byte 2 are 0xFF, byte
                    // 1 is not, so two parts remain: 1 and 2.
                    if (version[3] != 0xFF) m_nHWVersion = new uint[4];
                    else if (version[2] != 0xFF) m_nHWVersion = new uint[3];
                    else if (version[1] != 0xFF) m_nHWVersion = new uint[2];
                    else m_nHWVersion = new uint[1];

                    // Parts are taken from the lowest byte upward, so byte 0 is the leading
                    // version number.
                    for (int i = 0; i < m_nHWVersion.Length; i++) m_nHWVersion[i] = version[i];
                }

                if (!m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out hex)) version = new byte[4];
                else version = BitConverter.GetBytes(hex);

                if (version == null || version.Length == 0)
                {
                    // Do Nothing
                }
                else
                {
                    if (version[3] != 0xff) m_nSWVersion = new uint[4];
                    else if (version[2] != 0xff) m_nSWVersion = new uint[3];
                    else if (version[1] != 0xff) m_nSWVersion = new uint[2];
                    else m_nSWVersion = new uint[1];

                    for (int i = 0; i < m_nSWVersion.Length; i++) m_nSWVersion[i] = version[i];
                }
            }

            // Parts are joined with dots. Example: hardware {1,2} and firmware {3,0,5} give "H/W
            // ver.1.2 F/W ver.3.0.5"; an empty hardware array leaves the string starting with a
            // space.
            if (m_nHWVersion.Length != 0)
            {
                verstring = string.Format("H/W ver.{0}", m_nHWVersion[0]);
                for (int i = 1; i < m_nHWVersion.Length; i++)
                {
                    verstring += string.Format(".{0}", m_nHWVersion[i]);
                }
            }

            if (m_nSWVersion.Length != 0)
            {
                verstring += string.Format(" F/W ver.{0}", m_nSWVersion[0]);
                for (int i = 1; i < m_nSWVersion.Length; i++)
                {
                    verstring += string.Format(".{0}", m_nSWVersion[i]);
                }
            }

            return verstring;
        }

        /// <summary>
        /// Same trimming and formatting as GetVersionString, but it refreshes and formats only the
        /// firmware part, with no leading space.
        /// </summary>
        public virtual string GetFirmwareVersionString(bool bReload = false)
        {
            string verstring = "";

            if (bReload && m_Comm.IsConnected)
            {
                byte[] version;
                uint hex;

                if (!m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out hex)) version = new byte[4];
                else version = BitConverter.GetBytes(hex);

                if (version == null || version.Length == 0)
                {
                    // Do Nothing
                }
                else
                {
                    if (version[3] != 0xff) m_nSWVersion = new uint[4];
                    else if (version[2] != 0xff) m_nSWVersion = new uint[3];
                    else if (version[1] != 0xff) m_nSWVersion = new uint[2];
                    else m_nSWVersion = new uint[1];

                    for (int i = 0; i < m_nSWVersion.Length; i++) m_nSWVersion[i] = version[i];
                }
            }

            if (m_nSWVersion.Length != 0)
            {
                verstring += string.Format("F/W ver.{0}", m_nSWVersion[0]);
                for (int i = 1; i < m_nSWVersion.Length; i++)
                {
                    verstring += string.Format(".{0}", m_nSWVersion[i]);
                }
            }

            return verstring;
        }
        #endregion

        #region General Parameters
        protected List<IEditableItem> m_ParameterList = new List<IEditableItem>();

        public virtual List<IEditableItem> ParameterList
        {
            get { return m_ParameterList; }
        }

        /// <summary>
        /// Builds a new list on every call, in ParameterList order, and goes through the virtual
        /// property so a derived override is respected; an unknown category gives an empty list.
        /// </summary>
        public virtual List<IEditableItem> GetParameterList(int category)
        {
            List<IEditableItem> plist = new List<IEditableItem>();

            foreach (IEditableItem item in ParameterList)
            {
                if (item.Category == category)
                {
                    plist.Add(item);
                }
            }

            return plist;
        }

        public abstract int[] GetParameterCategoryList();

        public abstract string GetParameterCategoryName(int category);

        #endregion

        #region Load Device

        /// <summary>
        /// Reads the time reference and identity values in a fixed order, then starts log
        /// collection and greets the device; each query's result is logged even when it fails.
        /// </summary>
        private void LoadInitialData()
        {
            // Request Time Reference
            TimeSpan tcurrent = TimeSpan.Zero;
            TimeSpan tlifetime = TimeSpan.Zero;

            bool ret = m_Comm.Command_RequestCurrentTime(ref tcurrent, ref tlifetime);

            m_UILogger.DebugFormat("RequestCurrentTime(Current={0}, Lifetime={1}); return {2}", tcurrent.ToString(@"hh\:mm\:ss\.fff"), tlifetime.ToString(@"hh\:mm\:ss"), ret);

            if (ret)
            {
                // The reference is the PC time at which the device clock read zero. Example: PC
                // time 12:00:10 with device time 00:00:10 gives 12:00:00, so a packet stamped
                // 00:00:25 corresponds to 12:00:25.
                m_TimeReference = DateTime.Now - tcurrent;

                // The lifetime value is used only to log a start time and does not touch the
                // reference.
                DateTime tstart = DateTime.Now - tlifetime;
                m_UILogger.InfoFormat("DEVICE STARTED at {0}", tstart.ToString("yyyy-MM-dd HH:mm:ss"));

            }

            uint data;

            ret = m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.ROM_TYPE, out data);

            m_UILogger.DebugFormat("GetDeviceInfo(ROM_TYPE, {0}/0x{0:X8}); return {1}", data, ret);

            // A reply of all ones is treated as ROM type 1; any other value is truncated to its
            // low byte.
            m_nROMType = (data == 0xFFFFFFFF) ? (byte)1 : (byte)data;

            ret = m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.ID_VALUE, out data);

            m_UILogger.DebugFormat("GetDeviceInfo(ID_VALUE, {0}/0x{0:X8}); return {1}", data, ret);

            // The ID is stored whatever ret is, while the motor number below falls back to zero on
            // failure.
            m_nIDValue = data;

            // The input and output counts are only logged, never stored.
            ret = m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.USERIN_CNT, out data);

            m_UILogger.DebugFormat("GetDeviceInfo(USERIN_CNT, {0}/0x{0:X8}); return {1}", data, ret);

            ret = m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.USEROUT_CNT, out data);

            m_UILogger.DebugFormat("GetDeviceInfo(USEROUT_CNT, {0}/0x{0:X8}); return {1}", data, ret);

            ret = m_Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.MOTOR_NO, out data);

            m_UILogger.DebugFormat("GetDeviceInfo(MOTOR_NO, {0}/0x{0:X8}); return {1}", data, ret);

            m_nMotorNo = (ret) ? (uint)data : 0;

            // The collector thread is started before the hello command, so log packets that follow
            // it are already being polled.
            StartLogCollector();

            m_Comm.Command_SayHello();

        }

        protected int m_nLoadCount = 0;

        public abstract void Load(object sender, DoWorkEventArgs e);

        public abstract void Reload(object sender, DoWorkEventArgs e);

        public abstract event EventHandler<ResultEventArgs> LoadCompleted;

        public abstract bool Loaded
        {
            get;
        }

        public abstract bool SaveParameters();

        #endregion

        #region Monitoring Process

        protected List<OperationData> m_lstOperationDataItems = new List<OperationData>();

        public virtual List<OperationData> OperationDataItems
        {
            get { return m_lstOperationDataItems; }
        }

        protected List<PositionItemInfo> m_PositionStatusInfo = new List<PositionItemInfo>();

        public virtual List<PositionItemInfo> PositionStatusInfo
        {
            get { return m_PositionStatusInfo; }
        }

        protected List<PositionItemValue> m_PositionStatusValue = new List<PositionItemValue>();

        public virtual List<PositionItemValue> PositionStatusValue
        {
            get { return m_PositionStatusValue; }
        }

        protected List<BitItemStatus> m_AxisStatus = new List<BitItemStatus>();

        public virtual List<BitItemStatus> AxisStatus
        {
            get { return m_AxisStatus; }
        }

        protected List<PositionItemInfo> m_DriveStatusInfo = new List<PositionItemInfo>();

        public virtual List<PositionItemInfo> DriveStatusInfo
        {
            get { return m_DriveStatusInfo; }
        }

        protected List<PositionItemValue> m_DriveStatusValue = new List<PositionItemValue>();

        public virtual List<PositionItemValue> DriveStatusValue
        {
            get { return m_DriveStatusValue; }
        }

        protected List<IOPinItemStatus> m_DirectInputStatus = new List<IOPinItemStatus>();

        public virtual List<IOPinItemStatus> DirectInputStatus
        {
            get { return m_DirectInputStatus; }
        }

        protected List<IOPinItemStatus> m_DirectOutputStatus = new List<IOPinItemStatus>();

        public virtual List<IOPinItemStatus> DirectOutputStatus
        {
            get { return m_DirectOutputStatus; }
        }

        protected List<BitItemStatus> m_NETCommandStatus = new List<BitItemStatus>();

        public virtual List<BitItemStatus> NETCommandStatus
        {
            get { return m_NETCommandStatus; }
        }

        protected List<BitItemStatus> m_NETStatusStatus1 = new List<BitItemStatus>();

        public virtual List<BitItemStatus> NETStatusStatus1
        {
            get { return m_NETStatusStatus1; }
        }

        protected List<BitItemStatus> m_NETStatusStatus2 = new List<BitItemStatus>();

        public virtual List<BitItemStatus> NETStatusStatus2
        {
            get { return m_NETStatusStatus2; }
        }

        /// <summary>
        /// Stored only for the derived monitoring loop; the setter clamps negatives, so -5 becomes
        /// 0.
        /// </summary>
        protected int m_nUpdateInterval = 100;        // Default = 100ms
        public int UpdateInterval
        {
            set { m_nUpdateInterval = (value >= 0) ? value : 0; }
        }

        private Thread m_threadCyclicUpdate;
        protected bool m_bRunningThread = false;

        /// <summary>
        /// Creates a new thread only when none exists or the last one has ended, so repeated calls
        /// while it runs do nothing.
        /// </summary>
        public void StartMonitoring()
        {
            // A loop that has been told to stop is allowed to finish before a new one starts.
            if (!m_bRunningThread && m_threadCyclicUpdate != null && m_threadCyclicUpdate.IsAlive)
            {
                m_threadCyclicUpdate.Join();
            }

            if (m_threadCyclicUpdate == null || !m_threadCyclicUpdate.IsAlive)
            {
                m_threadCyclicUpdate = new Thread(thrCyclicUpdate);
                m_threadCyclicUpdate.Name = "threadCyclicUpdate";
                m_threadCyclicUpdate.IsBackground = true;

                // The flag is set before Start so the new loop sees it true on its first check.
                m_bRunningThread = true;
                m_threadCyclicUpdate.Start();
            }
        }

        /// <summary>
        /// Only clears the flag; it neither waits for nor aborts the thread, so the loop ends at
        /// its next check.
        /// </summary>
        public void StopMonitoring()
        {
            m_bRunningThread = false;
        }

        /// <summary>
        /// The derived loop must keep checking m_bRunningThread, because that flag is the only stop
        /// signal StopMonitoring gives.
        /// </summary>
        protected abstract void thrCyclicUpdate(object arg);

        /// <summary>
        /// This and the following properties have protected setters and are meant to be filled by
        /// the monitoring loop and read by the UI.
        /// </summary>
        public virtual PositionItemIntValue CommandSpeed
        {
            get;
            protected set;
        }

        public virtual PositionItemIntValue FeedbackSpeed
        {
            get;
            protected set;
        }

        public virtual PositionItemDictionaryValue PresentAlarm
        {
            get;
            protected set;
        }

        public virtual PositionItemDictionaryValue PresentWarning
        {
            get;
            protected set;
        }

        public virtual PositionItemDictionaryValue PresentCommError
        {
            get;
            protected set;
        }

        public virtual ushort DirectIO
        {
            get;
            protected set;
        }

        public virtual ushort NETCommand
        {
            get;
            protected set;
        }

        public virtual ushort NETStatus1
        {
            get;
            protected set;
        }

        public virtual ushort NETStatus2
        {
            get;
            protected set;
        }

        public virtual PositionItemIntValue OperationNo
        {
            get;
            protected set;
        }

        public virtual PositionItemIntValue LoadFactor
        {
            get;
            protected set;
        }

        public virtual PositionItemIntValue Temperature
        {
            get;
            protected set;
        }

        public virtual PositionItemIntValue AnalogVoltage
        {
            get;
            protected set;
        }

        public virtual int SpeedUpperLimit
        {
            get;
            protected set;
        }

        public virtual int SpeedLowerLimit
        {
            get;
            protected set;
        }

        #endregion

        #region History collector

        // History
        public HistoryItemInfo[] AlarmHistory
        {
            get;
            protected set;
        }

        public HistoryItemInfo[] WarningHistory
        {
            get;
            protected set;
        }

        public HistoryItemInfo[] CommErrorHistory
        {
            get;
            protected set;
        }

        /// <summary>
        /// Reads ErrorHistoryCount entries from category 0x00 into AlarmHistory by index, so the
        /// array must already hold at least that many elements. It returns true even when
        /// disconnected, in which case the array is left as it was.
        /// </summary>
        public virtual bool CmdLoadAlarmHistory()
        {
            if (IsConnected)
            {
                for (byte i = 0; i < DeviceDescription.ErrorHistoryCount; i++)
                {
                    HISTORY_ITEM item = new HISTORY_ITEM();
                    // The command's return value is not checked, so an entry is built from
                    // whatever item holds afterwards.
                    Comm.Command_GetErrorCodeHistory(0x00, i, ref item);

                    // Codes found in the alarm table get their description attached; unknown codes
                    // still produce an entry, just without one.
                    if (DeviceDescription.AlarmCodeTable.ContainsKey((uint)item.Code))
                    {
                        AlarmHistory[i] = new HistoryItemInfo(item, DeviceDescription.AlarmCodeTable[(uint)item.Code]);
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
        /// Same pattern as the alarm loader, using category 0x01 and the warning table.
        /// </summary>
        public virtual bool CmdLoadWarningHistory()
        {
            if (IsConnected)
            {
                for (byte i = 0; i < DeviceDescription.ErrorHistoryCount; i++)
                {
                    HISTORY_ITEM item = new HISTORY_ITEM();
                    Comm.Command_GetErrorCodeHistory(0x01, i, ref item);

                    if (DeviceDescription.WarningCodeTable.ContainsKey((uint)item.Code))
                    {
                        WarningHistory[i] = new HistoryItemInfo(item, DeviceDescription.WarningCodeTable[(uint)item.Code]);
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
        /// Same pattern again, using category 0x02 and the communication-error table.
        /// </summary>
        public virtual bool CmdLoadCommErrorHistory()
        {
            if (IsConnected)
            {
                for (byte i = 0; i < DeviceDescription.ErrorHistoryCount; i++)
                {
                    HISTORY_ITEM item = new HISTORY_ITEM();
                    Comm.Command_GetErrorCodeHistory(0x02, i, ref item);

                    if (DeviceDescription.CommErrorCodeTable.ContainsKey((uint)item.Code))
                    {
                        CommErrorHistory[i] = new HistoryItemInfo(item, DeviceDescription.CommErrorCodeTable[(uint)item.Code]);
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
        /// Categories 0, 1 and 2 match the history commands above; any other category, or a code
        /// missing from its table, returns null.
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

        /// <summary>
        /// Matching ignores case under the current culture; any other string sends no command, and
        /// level must not be null.
        /// </summary>
        public virtual void SetLogLevel(string level)
        {
            if (level.Equals("CRITICAL", StringComparison.CurrentCultureIgnoreCase))
            {
                Comm.Command_SetLogLevel(PACKET_V2_LOG.LOGLEVEL.CRITICAL);
            }
            else if (level.Equals("WARNING", StringComparison.CurrentCultureIgnoreCase))
            {
                Comm.Command_SetLogLevel(PACKET_V2_LOG.LOGLEVEL.WARNING);
            }
            else if (level.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase))
            {
                Comm.Command_SetLogLevel(PACKET_V2_LOG.LOGLEVEL.DEBUG);
            }
        }

        #endregion

        #region Device Logging

        /// <summary>
        /// Static, so every device instance shares one translator, which is created on first use.
        /// </summary>
        private static VCP_LogTranslator m_LogTranslator;
        public VCP_LogTranslator LogTranslator
        {
            get
            {
                if (m_LogTranslator == null) m_LogTranslator = new VCP_LogTranslator();
                return m_LogTranslator;
            }
        }

        private Thread m_threadLogCollector;
        private bool m_bRunningThreadLogCollector = false;
        /// <summary>
        /// Set by StartLogCollector; packets are read from the link only while this is true.
        /// </summary>
        private bool m_bLogCollectingReady;

        /// <summary>
        /// Filled by TranslateLogPacketQueue with translated, timestamped packets for the UI to
        /// dequeue.
        /// </summary>
        public ConcurrentQueue<PACKET_V2_LOGMSG> LogPacketQueue = new ConcurrentQueue<PACKET_V2_LOGMSG>();

        /// <summary>
        /// Holds the PC time of device time zero; MinValue stays until a time request succeeds.
        /// </summary>
        private DateTime m_TimeReference = DateTime.MinValue;
        /// <summary>
        /// Starts at MaxValue so the first packet's offset is always smaller, which forces a
        /// time-reference check on the first packet.
        /// </summary>
        private TimeSpan m_LatesttimeOffset = TimeSpan.MaxValue;

        /// <summary>
        /// Creates the thread only once per instance, but marks collection ready on every call.
        /// </summary>
        public void StartLogCollector()
        {
            if (m_threadLogCollector == null)
            {
                m_threadLogCollector = new Thread(thrCollectLogs);
                m_threadLogCollector.Name = "threadLogCollector";
                m_threadLogCollector.IsBackground = true;

                m_bRunningThreadLogCollector = true;
                m_threadLogCollector.Start();
            }

            m_bLogCollectingReady = true;
        }

        /// <summary>
        /// Clears the run flag, waits up to one second for the loop to leave, then aborts it.
        /// </summary>
        public void StopLogCollector()
        {
            if (m_threadLogCollector != null && m_threadLogCollector.IsAlive)
            {
                m_bRunningThreadLogCollector = false;

                Thread thrShutdown = m_threadLogCollector;
                if (!thrShutdown.Join(1000)) thrShutdown.Abort();
            }

            // Cleared even when no thread was running, so the next StartLogCollector creates a
            // fresh thread.
            m_threadLogCollector = null;
        }

        /// <summary>
        /// Polls about every 50 ms until StopLogCollector clears the run flag.
        /// </summary>
        private void thrCollectLogs(object arg)
        {
            while (m_bRunningThreadLogCollector)
            {
                // Log Collector tries to read message from the buffer in DeviceManager
                if (m_Comm.IsConnected && m_bLogCollectingReady)
                {
                    m_Comm.ReadAllPackets();
                }

                // Translation runs even while disconnected, so raw packets already read are still
                // drained.
                TranslateLogPacketQueue();

                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Empties the link's raw log queue one packet at a time until the pop returns null.
        /// </summary>
        public void TranslateLogPacketQueue()
        {
            if (m_Comm.RawLogPacketQueue.Count > 0)
            {
                PACKET_V2_LOGMSG logpacket;

                do
                {
                    logpacket = m_Comm.PopRawLogPacketQueue();

                    if (logpacket != null)
                    {
                        // 컨트롤러의 millis() 함수는 비휘발성 메모리로 넘어가는 경우는 없으며
                        // 리셋인 경우에는 0으로 초기화 된다. 
                        // 이 기능을 이용하여, PC가 로딩되어 있는 상황에서 컨트롤러의 리셋이 발생하면
                        // 우리는 그것을 쉽게 검출할 수 있다. 
                        // 이 경우로 판단되면 settingter정보를 다시 불러서 Reference Time을 업데이트한다.
                        if (m_LatesttimeOffset > logpacket.TimeOffset) UpdateTimeReference(false);

                        // The packet's own offset replaces whatever UpdateTimeReference stored, so
                        // the next reset check compares against this packet. Example: last offset
                        // 00:05:00 and a new packet at 00:00:02 triggers the re-query above, and
                        // the latest offset then becomes 00:00:02.
                        m_LatesttimeOffset = logpacket.TimeOffset;

                        // The packet is stamped against the reference after any update, so packets
                        // after a reset use the new reference.
                        logpacket.CalcuratedTime(m_TimeReference);

                        // log message를 번역한다.
                        LogTranslator.TranslateMessage(logpacket);

                        // Queued before being mirrored to the file log, so UI consumers also see
                        // packets whose level has no log mapping.
                        LogPacketQueue.Enqueue(logpacket);

                        // Device levels map onto log4net levels, with TRACE folded into Debug;
                        // unknown levels are queued but not written to the log.
                        switch (logpacket.Level)
                        {
                            case PACKET_V2_LOG.LOGLEVEL.SYSTEM: m_UILogger.InfoFormat("LOG-SYS {0}", logpacket.TranslatedMessage); break;
                            case PACKET_V2_LOG.LOGLEVEL.CRITICAL: m_UILogger.ErrorFormat("LOG-CRT {0}", logpacket.TranslatedMessage); break;
                            case PACKET_V2_LOG.LOGLEVEL.WARNING: m_UILogger.WarnFormat("LOG-WRN {0}", logpacket.TranslatedMessage); break;
                            case PACKET_V2_LOG.LOGLEVEL.DEBUG: m_UILogger.DebugFormat("LOG-DBG {0}", logpacket.TranslatedMessage); break;
                            case PACKET_V2_LOG.LOGLEVEL.TRACE: m_UILogger.DebugFormat("LOG-TRC {0}", logpacket.TranslatedMessage); break;
                            default: break;
                        }
                    }
                } while (logpacket != null);
            }
        }

        /// <summary>
        /// With bInitUpdate set, the reference is replaced outright. Otherwise it changes only when
        /// it has drifted by at least a second. A failed request leaves both the reference and the
        /// latest offset untouched.
        /// </summary>
        public void UpdateTimeReference(bool bInitUpdate)
        {
            TimeSpan tcurrent = TimeSpan.Zero, tlifetime = TimeSpan.Zero;

            if (Comm.Command_RequestCurrentTime(ref tcurrent, ref tlifetime))
            {
                if (bInitUpdate)
                {
                    m_TimeReference = DateTime.Now - tcurrent;

                    DateTime tstart = DateTime.Now - tlifetime;
                    m_UILogger.InfoFormat("DEVICE STARTED at {0}", tstart.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else // Check the time gap
                {
                    DateTime checktime = DateTime.Now - tcurrent;

                    // Example: a stored reference of 10:00:00.0 and a new estimate of 10:00:00.4
                    // are kept as they are, so request latency does not shift timestamps; an
                    // estimate of 10:00:03 replaces the reference.
                    if (Math.Abs((m_TimeReference - checktime).TotalSeconds) >= 1.0)
                    {
                        m_TimeReference = checktime;
                    }
                }

                m_LatesttimeOffset = tcurrent;
            }
        }

        #endregion

        #region Motor DB
        public abstract bool CmdInitializeDeviceData();
        public abstract bool RemoteControlling
        {
            get; set;
        }

        public abstract bool RemoteControlAvailable
        {
            get;
        }

        public abstract bool CmdAlarmReset();

        public abstract bool CmdStopMotor(bool bQuickstop);
        public abstract bool CmdMoveMotor(bool bRev);
        public abstract int JogSpeed
        {
            get; set;
        }

        public abstract int JogAccelTime
        {
            get; set;
        }
        public abstract int JogDecelTime
        {
            get; set;
        }
        public abstract int JogTorqueLimit
        {
            get; set;
        }


        
        /// <summary>
        /// Filled by LoadMotorDB; entries whose read fails stay in the table.
        /// </summary>
        private List<MotorDB> m_MotorDBTable = new List<MotorDB>();
        public List<MotorDB> MotorDB
        {
            get { return m_MotorDBTable; }
        }

        public abstract bool IsMotorBusy();
        public abstract bool IsRebootRequired();

        /// <summary>
        /// Rebuilds the table from the description list when in RUN ROM, reading each value from
        /// the device; any other ROM type leaves the table empty.
        /// </summary>
        protected void LoadMotorDB(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int nloadedcount = 0;

            m_MotorDBTable.Clear();

            if (IsRUNROM)
            {
                foreach (DescriptionMotorDB desc in DeviceDescription.MotorDB)
                {
                    // Finds an entry only when Loaded is already true and the description repeats
                    // an address, so a first load always creates entries.
                    MotorDB mdb = FindMotorDB(desc.Address);
                    if (mdb == null)
                    {
                        mdb = new AlriNo.MotorDB(desc);
                        // The entry is added before its value is read, so a failed read still
                        // leaves it in the table and only skips the progress count.
                        m_MotorDBTable.Add(mdb);
                    }

                    var result = ReadMotorDBValue(mdb);

                    if (!result)
                    {
                        m_UILogger.InfoFormat("MotorDB (0x{0:X4} - {1}) : Failed to read. Excluded.", desc.Address, desc.Name);
                        continue;
                    }

                    nloadedcount++;

                    // Progress counts only successful reads. Example: 3 of 12 descriptions read
                    // gives 25; failed reads mean the value may never reach 100.
                    if (worker != null && worker.WorkerReportsProgress)
                        worker.ReportProgress(100 * nloadedcount / DeviceDescription.MotorDB.Count, LoadingStatus.LOADING);
                }
            }
        }

        /// <summary>
        /// Re-reads every entry already in the table, without adding or removing any; it does
        /// nothing outside RUN ROM.
        /// </summary>
        protected void ReloadMotorDB(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int nreloadcount = 0;

            if (IsRUNROM)
            {
                foreach (MotorDB mdb in m_MotorDBTable)
                {
                    var result = ReadMotorDBValue(mdb);

                    if (!result)
                    {
                        m_UILogger.InfoFormat("MotorDB (0x{0:X4} - {1}) is excluded.", mdb.Address, mdb.Name);
                        continue;
                    }

                    nreloadcount++;

                    // The divisor is the description count, not the table size, so the two give
                    // matching percentages only when every description has an entry.
                    if (worker != null && worker.WorkerReportsProgress)
                        worker.ReportProgress(100 * nreloadcount / DeviceDescription.MotorDB.Count, LoadingStatus.RELOADING);
                }
            }
        }

        /// <summary>
        /// Returns null until Loaded is true, and also when no entry has the address.
        /// </summary>
        public MotorDB FindMotorDB(UInt16 address)
        {
            MotorDB mdb = null;

            if (Loaded)
            {
                mdb = m_MotorDBTable.Find(p => { return p.Address == address; });
            }

            return mdb;
        }

        /// <summary>
        /// Returns 0 when not loaded or not found, which callers cannot tell apart from a stored
        /// value of 0.
        /// </summary>
        public int GetMotorDBValue(UInt16 address)
        {
            MotorDB mdb = null;

            if (Loaded)
            {
                mdb = m_MotorDBTable.Find(p => { return p.Address == address; });
            }

            if (mdb == null) return 0;

            return mdb.Value;
        }

        public abstract bool ReadMotorDBValue(MotorDB mdb, bool bPrintLog = true);
        public abstract bool WriteMotorDBValue(MotorDB mdb, int value);

        /// <summary>
        /// Writes every file entry whose address exists in the table, then asks the device to
        /// verify the drive parameters, then saves them. Any failure returns at once.
        /// </summary>
        public MotorDBExportResult ImportMotorDB(string sFileName)
        {
            MotorDBFile mdbfile = new MotorDBFile();
            if (!mdbfile.LoadFile(sFileName))
            {
                return MotorDBExportResult.ERROR_LOADFILE;
            }

            foreach (MotorDBFile.DATA item in mdbfile.CmdList)
            {
                // Addresses with no table entry are skipped without error.
                MotorDB mdb = FindMotorDB(item.Address);
                if (mdb != null)
                {
                    if (!WriteMotorDBValue(mdb, item.Value))
                    {
                        // Values already written before a failed write stay on the device; nothing
                        // is rolled back.
                        return MotorDBExportResult.ERROR_WRITEVALUE;
                    }
                }
            }

            byte result;

            // Only a successful command with a result of 0x00 counts as verified; the save runs
            // only after that.
            if (!Comm.Command_VerifyDriveParam(out result) || result != 0x00)
            {
                return MotorDBExportResult.ERROR_VERIFYFAIL;
            }

            if (!Comm.Command_SaveDriveParam())
            {
                return MotorDBExportResult.ERROR_SAVEDEVICE;
            }

            return MotorDBExportResult.SUCCESS;
        }

        /// <summary>
        /// Captures the current device values into a file object first, so a device read failure
        /// never touches the target file.
        /// </summary>
        public MotorDBExportResult ExportMotorDB(string sFileName)
        {
            MotorDBFile mdbfile = new MotorDBFile();
            if (!mdbfile.LoadDevice(this))
            {
                return MotorDBExportResult.ERROR_LOADDEVICE;
            }

            if (!mdbfile.ExportToFile(sFileName))
            {
                return MotorDBExportResult.ERROR_SAVEFILE;
            }

            return MotorDBExportResult.SUCCESS;
        }

        #endregion
    }

    /// <summary>
    /// Groups the four editable items that describe one named operation entry; all references are
    /// fixed at construction.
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

    /// <summary>
    /// Tracks one bit of a status word; UpdateValue replaces Value on every call.
    /// </summary>
    public class BitItemStatus
    {
        public readonly BITITEM_INFO Info;
        public bool Value
        {
            get;
            protected set;
        }

        public BitItemStatus(BITITEM_INFO info)
        {
            Info = info;
            Value = false;
        }

        public void UpdateValue(uint value)
        {
            // Tests bit BitNo of the word, meaningful for BitNo 0 to 31. Example: BitNo 3 with
            // value 0x0008 gives true, and with 0x0007 gives false.
            bool bitvalue = (value & (uint)(1 << Info.BitNo)) != 0;
            Value = bitvalue;
        }
    }

    /// <summary>
    /// Tracks one input or output pin bit together with a display title that reflects the function
    /// assigned to the pin.
    /// </summary>
    public class IOPinItemStatus
    {
        public readonly IOPIN_INFO Info;
        public bool Value
        {
            get;
            protected set;
        }

        /// <summary>
        /// Starts at int.MaxValue so the first real assignment always differs and rebuilds the
        /// title.
        /// </summary>
        private int assignvalue = int.MaxValue;
        public int AssignValue
        {
            set
            {
                // The title is rebuilt only when the assignment changes. A value found in
                // Info.Assign yields "name (function)"; any other value yields the bare pin name.
                if (assignvalue != value)
                {
                    assignvalue = value;

                    if (Info.Assign.ContainsKey(value))
                    {
                        Title = string.Format("{0} ({1})", Info.Name, Info.Assign[value]);
                    }
                    else
                    {
                        Title = Info.Name;
                    }
                }
            }
        }

        private string sTitle = "";
        /// <summary>
        /// Reading the title clears TitleUpdated, so a poller should check TitleUpdated first and
        /// then read Title to acknowledge the change.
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
                TitleUpdated = true;
            }
        }

        /// <summary>
        /// Set by every title change, including the one in the constructor, so a new pin starts as
        /// updated.
        /// </summary>
        public bool TitleUpdated
        {
            get;
            private set;
        }

        public IOPinItemStatus(IOPIN_INFO info)
        {
            Info = info;
            Value = false;

            assignvalue = int.MaxValue;
            Title = Info.Name;
        }

        public void UpdateValue(uint value)
        {
            bool bitvalue = (value & (uint)(1 << Info.BitNo)) != 0;
            Value = bitvalue;
        }
    }

    /// <summary>
    /// Exposes the name and unit of one monitored value for display.
    /// </summary>
    public class PositionItemInfo
    {
        private readonly POSITIONITEM_INFO Info;
        public PositionItemInfo(POSITIONITEM_INFO info)
        {
            Info = info;
        }

        /// <summary>
        /// Builds info from a code alone, with an empty name and unit and an integer value type.
        /// </summary>
        public PositionItemInfo(int code)
        {
            Info = new POSITIONITEM_INFO() { Code = code, Name = "", Unit = "", ValueType = VALUETYPE.INT };
        }

        public string Name
        {
            get { return Info.Name; }
        }

        public string Unit
        {
            get { return Info.Unit; }
        }
    }

    /// <summary>
    /// Keeps a display string and an integer form of one monitored value; subclasses set both
    /// together.
    /// </summary>
    public abstract class PositionItemValue
    {
        private string valuestring = "";
        public PositionItemValue()
        {
        }

        public string Value
        {
            get
            { return valuestring; }

            protected set
            {
                valuestring = value;
            }
        }

        /// <summary>
        /// Scale depends on the subclass: the integer value itself, or the float value times 100.
        /// </summary>
        public int RawValue { get; protected set; }
   }

    public class PositionItemIntValue : PositionItemValue
    {
        private Int32 intvalue;
        public PositionItemIntValue()
        {
            // The MaxValue start means the first assignment of any other value fills Value and
            // RawValue; until then Value is an empty string.
            intvalue = Int32.MaxValue;
        }

        public Int32 IntValue
        {
            set
            {
                // Repeating the same value skips both updates, so a monitoring loop can assign
                // every cycle at no cost.
                if (intvalue != value)
                {
                    intvalue = value;
                    Value = value.ToString();

                    RawValue = intvalue;
                }
            }
        }
    }

    /// <summary>
    /// Shows the value with two decimals and keeps a hundredfold integer copy.
    /// </summary>
    public class PositionItemFloatValue : PositionItemValue
    {
        private double floatvalue;
        public PositionItemFloatValue()
        {
            floatvalue = double.MaxValue;
        }

        public double FloatValue
        {
            set
            {
                if (floatvalue != value)
                {
                    floatvalue = value;
                    Value = value.ToString("F2");

                    // The cast truncates toward zero. Example: 3.5 gives "3.50" and 350, and
                    // -1.239 gives RawValue -123.
                    RawValue = (int)(floatvalue * 100.0);
                }
            }
        }
    }

    /// <summary>
    /// Shows an error code with its table name; the dictionary is one of the description's code
    /// tables and is shared, not copied.
    /// </summary>
    public class PositionItemDictionaryValue : PositionItemValue
    {
        private readonly Dictionary<uint, ErrorCodeInfo> m_ValueDictionary;
        private Int32 intvalue;
        public PositionItemDictionaryValue(Dictionary<uint, ErrorCodeInfo> dict)
        {
            m_ValueDictionary = dict;

            intvalue = Int32.MaxValue;
            Value = "";

            RawValue = intvalue * 100;
        }

        public Int32 IntValue
        {
            set
            {
                if (intvalue != value)
                {
                    intvalue = value;

                    // The value is cast to uint for the lookup, matching the table's key type.
                    if (m_ValueDictionary.ContainsKey((uint)value))
                    {
                        string name = m_ValueDictionary[(uint)value].Name;
                        // A table name of "-" is shown alone, without the hex code in front.
                        if (name.Equals("-"))
                        {
                            Value = name;
                        }
                        else
                        {
                            // X2 pads to at least two hex digits. Example: 0x5 with a name shows
                            // "0x05 - name", while 0x1A5 shows "0x1A5 - name".
                            Value = string.Format("0x{0:X2} - {1}", value, name);
                        }
                    }
                    else
                    {
                        Value = string.Format("0x{0:X2}", value);
                    }
                    RawValue = intvalue;
                }
            }
        }
    }
}
