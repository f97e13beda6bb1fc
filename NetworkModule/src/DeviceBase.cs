/*
 * Holds the link to one device and the state read from it, and leaves parameter handling, status
 * and description to derived classes. The constructor takes identity from DeviceInformation and
 * hooks link loss to Close. LoadBasicInformation then queries the ROM type, versions, IDs and
 * device clock over Comm, and RefreshLoadedData repeats that and rebuilds the info table. Log
 * packets move from Comm's raw queue through TranslateLogPacketQueue, which stamps them using
 * m_TimeReference, translates them, queues them in LogPacketQueue and echoes them to the UI
 * logger. Firmware updates run as a BackgroundWorker DoWork handler that rewrites device flash
 * block by block from a file and reports the outcome in e.Result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using log4net;
using USB_Utils;
using USB_VCP_V2;

namespace NetworkModule
{
    public abstract class DeviceBase : IDeviceParameter, IDevice
    {
        /// <summary>
        /// Static, so every device instance shares one translator; it is created lazily by the
        /// LogTranslator property on first use.
        /// </summary>
        private static VCP_LogTranslator m_LogTranslator;

        #region ILogger...
        protected readonly ILog m_UILogger;
        #endregion

        #region Parameter-Related

        /// <summary>
        /// DeviceParameter 읽기를 담당하는 Command Executer
        /// 모델별로 구분된다.
        /// </summary>
        protected readonly DataLoadingManager m_DataLoadingManager;
        /// <summary>
        /// The model-specific loader that StartLoadParameter hands to the shared DataLoadingManager
        /// queue.
        /// </summary>
        protected abstract DataLoader ParameterLoader { get; }

        public abstract bool ParameterLoaded { get; }
        public abstract event EventHandler ParameterLoadingComplete;

        public abstract int[] GetParameterCategoryList();

        public abstract string GetParameterCategoryName(int category);

        public abstract bool IsParamUpdateBlocked { get; }
        public abstract bool EffectiveC_Item_Modified { get; }
        public abstract bool EffectiveD_Item_Modified { get; }

        public abstract bool ReadParameterEffective();
        public abstract bool ReadParameterValue(IEditableItem item, bool bPrintLog = false);
        public abstract bool WriteParameterValue(IEditableItem item, int newvalue);

        public abstract void OnParameterUpdated(object sender, ParameterUpdatedEventArgs e);

        public abstract bool SaveParameters();
        public abstract bool ApplyParameters();
        public abstract RESULT_LOADFILE LoadParameterFile(string filename);
        public abstract bool SaveParameterToFile(string filename);

        /// <summary>
        /// 파라메터 전체 리스트
        /// </summary>
        public virtual List<IEditableItem> ParameterList { get; protected set; } = new List<IEditableItem>();

        /// <summary>
        /// Scans ParameterList in order and returns a new list holding only items whose Category
        /// matches; an unknown category yields an empty list, never null.
        /// </summary>
        public virtual List<IEditableItem> GetParameterList(int category)
        {
            List<IEditableItem> items = new List<IEditableItem>();
            foreach (var item in ParameterList)
            {
                if (item.Category == category)
                    items.Add(item);
            }
            return items;
        }
        #endregion
        #region Log packets...
        /// <summary>
        /// Creates the shared static translator the first time any instance asks for it, so all
        /// devices reuse the same one.
        /// </summary>
        public VCP_LogTranslator LogTranslator { get { if (m_LogTranslator == null) m_LogTranslator = new VCP_LogTranslator(); return m_LogTranslator; } }
        /// <summary>
        /// Receives every translated packet from TranslateLogPacketQueue; it is a ConcurrentQueue
        /// so the packets can be dequeued on a different thread.
        /// </summary>
        public ConcurrentQueue<LOGMSG_PACKET> LogPacketQueue { get; protected set; } = new ConcurrentQueue<LOGMSG_PACKET>();
        /// <summary>
        /// Local wall-clock time at which the device's current-time counter read zero; it stays
        /// MinValue until a clock query succeeds.
        /// </summary>
        private DateTime m_TimeReference = DateTime.MinValue;
        /// <summary>
        /// Time offset of the last packet handled, used to spot the device clock going backwards;
        /// starting at MaxValue makes the first packet always force a resync.
        /// </summary>
        private TimeSpan m_LatesttimeOffset = TimeSpan.MaxValue;

        /// <summary>
        /// DeviceBase::CollectLogs()
        /// 로그 패킷을 만들기 위해 VCP 버퍼에 존재하는 raw packet를 수집하여
        /// 로그 패킷으로 변환하고 LogPacketQueue에 저장한다.
        /// </summary>
        public void CollectLogs()
        {
            // Raw packets are pulled from the link only while it is connected, but packets already
            // buffered are still translated after a disconnect.
            if (Comm.IsConnected)
                Comm.ReadAllPackets();

            TranslateLogPacketQueue();
        }

        /// <summary>
        /// VCPComm::LogPacketQueue 를 점검하여 내용이 있으면 순차적으로 해석하고 인터페이스에 보고한다.
        /// </summary>
        public void TranslateLogPacketQueue()
        {
            // Nothing happens unless Comm reports waiting log packets; otherwise the loop below
            // drains the raw queue until PopRawLogPacketQueue returns null.
            if (Comm.LogPacketsAvailable)
            {
                LOGMSG_PACKET packet;
                do
                {
                    packet = Comm.PopRawLogPacketQueue();
                    if (packet != null)
                    {
                        // A packet older than the previous one means the device clock went
                        // backwards, for example after a device restart, so the reference is
                        // re-read before stamping. The first packet always hits this because the
                        // stored offset starts at MaxValue.
                        if (m_LatesttimeOffset > packet.TimeOffset) 
                            UpdateTimeReference(false);

                        // Stores the packet's own offset after any resync, overwriting the value
                        // that UpdateTimeReference just set.
                        m_LatesttimeOffset = packet.TimeOffset;
                        packet.CalcuratedTime(m_TimeReference);

                        LogTranslator.TranslateMessage(packet);
                        LogPacketQueue.Enqueue(packet);

                        // TRACE and DEBUG both go to the Debug level of the UI logger; any level
                        // not listed here is still queued but not echoed.
                        switch (packet.Level)
                        {
                        case LOGLEVEL.LOGLEVEL_SYSTEM:
                            m_UILogger.InfoFormat("LOG-SYS {0}", packet.TranslatedMessage); break;
                        case LOGLEVEL.LOGLEVEL_CRITICAL:
                            m_UILogger.ErrorFormat("LOG-CRT {0}", packet.TranslatedMessage); break;
                        case LOGLEVEL.LOGLEVEL_WARNING:
                            m_UILogger.WarnFormat("LOG-WRN {0}", packet.TranslatedMessage); break;
                        case LOGLEVEL.LOGLEVEL_DEBUG:
                            m_UILogger.DebugFormat("LOG-DBG {0}", packet.TranslatedMessage); break;
                        case LOGLEVEL.LOGLEVEL_TRACE:
                            m_UILogger.DebugFormat("LOG-TRC {0}", packet.TranslatedMessage); break;
                        }
                    }
                } while (packet != null);
            }
        }
        /// <summary>
        /// Asks the device for its current time and lifetime and rebuilds m_TimeReference as now
        /// minus the current time; if the query fails, nothing changes.
        /// </summary>
        public void UpdateTimeReference(bool bInitUpdate)
        {
            TimeSpan current = default(TimeSpan), life = default(TimeSpan);
            if (Comm.Command_RequestCurrentTime(out current, out life))
            {
                // With true the reference is always replaced and the boot time is logged. Boot
                // time is now minus lifetime, e.g. now 12:00:00 with a lifetime of 2 hours gives
                // 10:00:00.
                if (bInitUpdate)
                {
                    m_TimeReference = DateTime.Now - current;
                    DateTime boot = DateTime.Now - life;
                    m_UILogger.InfoFormat("DEVICE STARTED at {0}", boot.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    DateTime reference = DateTime.Now - current;
                    // A drift under one second keeps the old reference, so small query latency
                    // does not shift timestamps. Example: stored 10:00:00.000 and new 10:00:00.400
                    // are kept, while a new 10:00:02 replaces it. From MinValue the gap is always
                    // large, so the first call replaces it.
                    if (Math.Abs((m_TimeReference - reference).TotalSeconds) >= 1)
                        m_TimeReference = reference;
                }
                m_LatesttimeOffset = current;
            }
        }
        #endregion

        // VCPComm : Communication object for this device.
        public VCPComm_V2 Comm { get; }

        // DeviceBase::ModelName
        public string ModelName { get; private set; } = "";

        // DeviceBase::HWVersionString/FWVersionString/FW2ndVersionString
        // Used on the basic information frame.
        public string HWVersionString { get; protected set; } = "";

        public string FWVersionString { get; protected set; } = "";

        public string FW2ndVersionString { get; protected set; } = "";

        public string HW2ndVersionString { get; protected set; } = "";

        // Motor name
        public string MotorName { get; protected set; } = "";

        /// <summary>
        /// DeviceBase()
        /// </summary>
        /// <param name="comm">Reader object of Packets.</param>
        public DeviceBase(VCPComm_V2 comm, DeviceInformation deviceinfo)
        {
            m_UILogger = LogManager.GetLogger("UI");
            Comm = comm;
            // Link loss then runs Close, which updates IsConnected and raises CommClosed.
            Comm.CommDisconnected += Device_CommDisconnected;

            // A snapshot taken at construction; it is refreshed only by Close.
            IsConnected = Comm.IsConnected;
            ProductCode = deviceinfo.ProductCode;
            ModelName = deviceinfo.ModelName;
            HWVersion = deviceinfo.HWVersion;
            FWVersion = deviceinfo.SWVersion;

            // Every device shares this singleton, so parameter loads from several devices go
            // through one queue.
            m_DataLoadingManager = DataLoadingManager.Instance;
        }

        /// <summary>
        /// Queues the model's ParameterLoader when parameters are not loaded yet or a reload is
        /// forced, and returns at once. The callback runs synchronously only when the parameters
        /// are already loaded and no reload was asked for.
        /// </summary>
        public void StartLoadParameter(Action actionAlreadyLoaded = null, bool bReload = false)
        {
            if (!ParameterLoaded || bReload)
            {
                m_DataLoadingManager.AddLoadingQueue(ParameterLoader, bReload);
                return;
            }

            actionAlreadyLoaded?.Invoke();
        }

        public virtual bool HasParameter
        {
            get { return ParameterList.Count > 0; }
        }
        public bool IsConnected { get; private set; }
        /// <summary>
        /// Acts only while IsConnected is true, so a second call, or a disconnect event after a
        /// manual close, does not raise CommClosed again.
        /// </summary>
        public void Close()
        {
            if (Comm != null && IsConnected)
            {
                // 통신 종료
                Comm.Close();
                // Read back from Comm rather than forced to false, so it reflects what the link
                // reports after closing.
                IsConnected = Comm.IsConnected;

                CommClosed?.Invoke(this, new EventArgs());
            }
        }
        public event EventHandler CommClosed;

        /// <summary>
        /// VCP에서 Device의 통신이 종료된 시점
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Device_CommDisconnected(object sender, EventArgs e)
        {
            // Routes the link's own disconnect notice through Close so that listeners get the same
            // CommClosed event as with a manual close.
            Close();
        }

        public string DeviceName
        {
            get
            {
                return DeviceDescription.DeviceInformation.DeviceName;
            }
        }
        public abstract DescriptionDevice DeviceDescription { get; }
        public uint ProductCode { get; protected set; }
        public uint[] HWVersion { get; protected set; }
        public uint[] FWVersion { get; protected set; }
        public uint[] FW2ndVersion { get; protected set; }
        public uint[] HW2ndVersion { get; protected set; }
        public byte ROMType { get; protected set; }
        public bool IsRUNROM { get { return ROMType == (byte)VCP_ROM_TYPE.RUNROM; } }
        public uint IDValue { get; protected set; }
        public uint MotorNo { get; protected set; }

        /// <summary>
        /// DeviceBase::LoadBasicInformation();
        /// </summary>
        public virtual void LoadBasicInformation()
        {
            // Runs several independent queries; each failure only leaves its own field at a
            // fallback value, and nothing stops the remaining queries.
            TimeSpan current = default(TimeSpan), life = default(TimeSpan);
            bool ret;
            uint value;

            ret = Comm.Command_RequestCurrentTime(out current, out life);
            m_UILogger.DebugFormat("RequestCurrentTime(Current={0}, Lifetime={1}); return {2}", current.ToString(@"hh\:mm\:ss\.fff"), life.ToString(@"hh\:mm\:ss"), ret);
            if (ret)
            {
                // Same clock sync as UpdateTimeReference(true), with the raw reply logged at debug
                // level first.
                m_TimeReference = DateTime.Now - current;
                DateTime boot = DateTime.Now - life;
                m_UILogger.InfoFormat("DEVICE STARTED at {0}", boot.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            ret = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.ROM_TYPE, out value);
            m_UILogger.DebugFormat("GetDeviceInfo(ROM_TYPE, {0}/0x{0:X8}); return {1}", value, ret);
            // Falls back to RUN_ROM when the query fails or returns uint.MaxValue, so a device
            // that cannot report its ROM type is treated as running normal firmware.
            ROMType = ret && value != uint.MaxValue ? (byte)value : (byte)VCP_ROM_TYPE.RUNROM;
            ret = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.HW_VERSION, out value);
            m_UILogger.DebugFormat("GetDeviceInfo(HW_VERSION, {0}/0x{0:X8}); return {1}", value, ret);
            // On failure the array is empty rather than null, and the version string then keeps
            // its earlier value.
            HWVersion = ret ? PACKET_V2_COMM.ConvertVersionInfo(value) : new uint[0];
            if (HWVersion.Length != 0)
            {
                // Joins the parts with dots, e.g. parts [1, 2, 3] give "ver.1.2.3".
                HWVersionString = string.Format("ver.{0}", HWVersion[0]);
                for (int i = 1; i < HWVersion.Length; i++)
                    HWVersionString += string.Format(".{0}", HWVersion[i]);
            }
            ret = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out value);
            m_UILogger.DebugFormat("GetDeviceInfo(FW_VERSION, {0}/0x{0:X8}); return {1}", value, ret);
            FWVersion = ret ? PACKET_V2_COMM.ConvertVersionInfo(value) : new uint[0];
            if (FWVersion.Length != 0)
            {
                FWVersionString = string.Format("ver.{0}", FWVersion[0]);
                for (int i = 1; i < FWVersion.Length; i++)
                    FWVersionString += string.Format(".{0}", FWVersion[i]);
            }
            ret = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_2ND_VER, out value);
            m_UILogger.DebugFormat("GetDeviceInfo(FW_2ND_VER, {0}/0x{0:X8}); return {1}", value, ret);
            FW2ndVersion = ret ? PACKET_V2_COMM.ConvertVersionInfo(value) : new uint[0];
            if (FW2ndVersion.Length != 0)
            {
                FW2ndVersionString = string.Format("ver.{0}", FW2ndVersion[0]);
                for (int i = 1; i < FW2ndVersion.Length; i++)
                    FW2ndVersionString += string.Format(".{0}", FW2ndVersion[i]);
            }
            ret = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.ID_VALUE, out value);
            m_UILogger.DebugFormat("GetDeviceInfo(ID_VALUE, {0}/0x{0:X8}); return {1}", value, ret);
            // ID falls back to 0 when the query fails.
            IDValue = ret ? value : 0;
            ret = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.MOTOR_NO, out value);
            m_UILogger.DebugFormat("GetDeviceInfo(MOTOR_NO, {0}/0x{0:X8}); return {1}", value, ret);
            MotorNo = ret ? value : 0;

            // Done last so that a derived GetModelLongName can use the values read above.
            ModelName = GetModelLongName();
        }
        public abstract string GetModelLongName();

        /// <summary>
        /// DeviceBase::ReadModelType();
        /// </summary>
        public virtual uint ReadModelType()
        {
            // When connected, re-reads the product code into ProductCode; the command result is
            // not checked, so ProductCode takes whatever the out value holds. When disconnected it
            // returns the cached code.
            if (Comm.IsConnected)
            {
                uint product;
                Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.MODEL_TYPE, out product);
                ProductCode = product;
            }
            return ProductCode;
        }

        /// <summary>
        /// Builds "H/W ver.… F/W ver.… (… ver.…)" from the cached arrays, e.g. [1,0] and [2,1,3]
        /// give "H/W ver.1.0 F/W ver.2.1.3". A reload only happens when asked and connected, and
        /// failed reads keep the old arrays.
        /// </summary>
        public virtual string GetVersionString(bool bReload = false)
        {
            string versionStr = "";
            if (bReload && Comm.IsConnected)
            {
                uint value;
                if (Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.HW_VERSION, out value)) HWVersion = PACKET_V2_COMM.ConvertVersionInfo(value);
                if (Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out value)) FWVersion = PACKET_V2_COMM.ConvertVersionInfo(value);
                if (Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_2ND_VER, out value)) FW2ndVersion = PACKET_V2_COMM.ConvertVersionInfo(value);
            }
            if (HWVersion.Length != 0)
            {
                versionStr = string.Format("H/W ver.{0}", HWVersion[0]);
                for (int i = 1; i < HWVersion.Length; i++)
                    versionStr += string.Format(".{0}", HWVersion[i]);
            }
            if (FWVersion.Length != 0)
            {
                versionStr += string.Format(" F/W ver.{0}", FWVersion[0]);
                for (int i = 1; i < FWVersion.Length; i++)
                    versionStr += string.Format(".{0}", FWVersion[i]);
            }
            if (FW2ndVersion.Length != 0)
            {
                versionStr += string.Format(" (Netbase ver.{0}", FW2ndVersion[0]);
                for (int i = 1; i < FW2ndVersion.Length; i++)
                    versionStr += string.Format(".{0}", FW2ndVersion[i]);
                versionStr += ")";
            }
            return versionStr;
        }
        /// <summary>
        /// Unlike LoadBasicInformation, a reload splits the raw value into bytes itself. Trailing
        /// 0xFF bytes are dropped, and the remaining bytes become version parts in order.
        /// </summary>
        public virtual string GetFirmwareVersionString(bool bReload = false)
        {
            string versionStr = "";
            if (bReload && Comm.IsConnected)
            {
                uint value;
                // When the query fails this becomes four zero bytes, so the version becomes four
                // parts of 0.
                byte[] data = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out value) ? BitConverter.GetBytes(value) : new byte[4];
                if (data != null && data.Length != 0)
                {
                    // Example: value 0xFF030201 gives bytes 01 02 03 FF on a little-endian host;
                    // data[3] is 0xFF and data[2] is not, so three parts give "F/W ver.1.2.3".
                    if (data[3] != 0xFF) FWVersion = new uint[4];
                    else if (data[2] != 0xFF) FWVersion = new uint[3];
                    else if (data[1] != 0xFF) FWVersion = new uint[2];
                    else FWVersion = new uint[1];
                    for (int i = 0; i < FWVersion.Length; i++)
                        FWVersion[i] = data[i];
                }
            }
            if (FWVersion.Length != 0)
            {
                versionStr += string.Format("F/W ver.{0}", FWVersion[0]);
                for (int i = 1; i < FWVersion.Length; i++)
                    versionStr += string.Format(".{0}", FWVersion[i]);
            }
            return versionStr;
        }
        /// <summary>
        /// Same byte split as GetFirmwareVersionString, applied to the second firmware version and
        /// stored in FW2ndVersion.
        /// </summary>
        public virtual string GetFirmware2ndVersionString(bool bReload = false)
        {
            string versionStr = "";
            if (bReload && Comm.IsConnected)
            {
                uint value;
                byte[] data = Comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_2ND_VER, out value) ? BitConverter.GetBytes(value) : new byte[4];
                if (data != null && data.Length != 0)
                {
                    if (data[3] != 0xFF) FW2ndVersion = new uint[4];
                    else if (data[2] != 0xFF) FW2ndVersion = new uint[3];
                    else if (data[1] != 0xFF) FW2ndVersion = new uint[2];
                    else FW2ndVersion = new uint[1];
                    for (int i = 0; i < FW2ndVersion.Length; i++)
                        FW2ndVersion[i] = data[i];
                }
            }
            if (FW2ndVersion.Length != 0)
            {
                versionStr += string.Format("F/W ver.{0}", FW2ndVersion[0]);
                for (int i = 1; i < FW2ndVersion.Length; i++)
                    versionStr += string.Format(".{0}", FW2ndVersion[i]);
            }
            return versionStr;
        }

        public abstract void BuildDeviceInfoTable();

        protected Dictionary<string, string> dictDeviceInfo = new Dictionary<string, string>();
        public Dictionary<string, string> DeviceInfoList
        {
            get { return dictDeviceInfo; }
        }

        /// <summary>
        /// Basic information is reloaded first so that BuildDeviceInfoTable fills dictDeviceInfo
        /// from fresh values.
        /// </summary>
        public virtual void RefreshLoadedData()
        {
            LoadBasicInformation();
            BuildDeviceInfoTable();
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool IsReloadRequired { get { return false; }}

        public abstract void ReadStatus();
        public abstract bool IsMotorBusy();
        public abstract bool CmdInitializeDeviceData();

        /// <summary>
        /// DeviceBase::SetLogLevel(string level);
        /// Argument strings are 'Critical', 'Warning', 'Debug'.
        /// </summary>
        /// <param name="level"></param>
        public virtual void SetLogLevel(string level)
        {
            // Compares ignoring case under the current culture. Any other string, such as "trace",
            // sends no command, and a null level throws on Equals.
            if (level.Equals("CRITICAL", StringComparison.CurrentCultureIgnoreCase))
                Comm.Command_SetLogLevel(LOGLEVEL.LOGLEVEL_CRITICAL);
            else if (level.Equals("WARNING", StringComparison.CurrentCultureIgnoreCase))
                Comm.Command_SetLogLevel(LOGLEVEL.LOGLEVEL_WARNING);
            else if (level.Equals("DEBUG", StringComparison.CurrentCultureIgnoreCase))
                Comm.Command_SetLogLevel(LOGLEVEL.LOGLEVEL_DEBUG);
        }

        #region Firmware update
        public abstract bool IsDeviceSPEED { get; }
        public abstract bool IsNetworkModbus { get; }
        public abstract bool IsNetworkEtherCAT { get; }
        public abstract bool HasOperationData { get; }
        public abstract bool HasMotorDB { get; }
        public abstract bool HasModbusRegister { get; }
        public abstract bool HasMotionObject { get; }
        public abstract bool HasFirmwareUpdate { get; }
        public abstract bool IsFirmwareUpdateType1 { get; }
        public abstract bool IsFirmwareUpdateType2 { get; }
        /// <summary>
        /// DoWork handler for a BackgroundWorker whose Argument is the firmware file path. If
        /// neither update type is set, nothing runs and e.Result stays null.
        /// </summary>
        public void workerFirmwareUpdate(object sender, DoWorkEventArgs e)
        {
            if (IsFirmwareUpdateType1)
            {
                workerFirmwareUpdateType1(sender, e);
                // A failed step leaves the drive where it stopped, often in its boot ROM, so the
                // ROM type is read again before ReadStatus polls.
                byte rom_type;
                if (Comm.Command_Firmware_IsRUNROM(out rom_type))
                    ROMType = rom_type;
            }
            else if (IsFirmwareUpdateType2)
                workerFirmwareUpdateType2(sender, e);
        }
        /// <summary>
        /// Update sequence that switches the device into its boot ROM first: reboot, reconnect,
        /// confirm BOOT_ROM, erase, write, reboot back and confirm. Any failed step stores an error
        /// code in e.Result and returns at once.
        /// </summary>
        private void workerFirmwareUpdateType1(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string filePath = (string)e.Argument;
            
            // Reboot to BOOTROM
            m_UILogger.Info("Start Firmware update process.");
            m_UILogger.InfoFormat(" Device: 0x{0:X8}", ReadModelType());
            m_UILogger.InfoFormat(" Version: {0}", GetFirmwareVersionString());
            m_UILogger.Info("   [1/5] REBOOT TO BOOTROM");
            if (!Comm.Command_Firmware_RebootToBOOTROM())
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            // Gives the device a second to restart before the link is reopened.
            Thread.Sleep(1000);

            if (!Comm.Reconnect())
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_RECONNECT;
                return;
            }
            // Check the BOOT ROM
            m_UILogger.Info("   [2/5] CHECK ROM TYPE");
            byte rom_type;
            if(!Comm.Command_Firmware_IsRUNROM(out rom_type))
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            // Stops if the device did not come back in BOOT_ROM, because the erase and write steps
            // follow only from there.
            if (rom_type != (byte)VCP_ROM_TYPE.BOOTROM)
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_JUMP_BOOTROM;
                return;
            }

            // Erase Flash ROM
            m_UILogger.Info("   [3/5] ERASE ROM");
            byte started;
            if(!Comm.Command_Firmware_EraseStart(out started))
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            // Waits 1 s, then polls up to 10 times 500 ms apart, so about 6 s at most. The loop
            // ends without an error when time runs out, and the erased check below decides.
            Thread.Sleep(1000);
            byte complete = 0;
            for (int i = 0; i < 10; i++)
            {
                if(!Comm.Command_Firmware_IsEraseDone(out complete))
                {
                    e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                    return;
                }
                if (complete != (byte)SBOOT_FLAG_COMPLETE.NOT_COMPLETED) break;
                Thread.Sleep(500);
            }
            byte erased;
            if (!Comm.Command_Firmware_IsROMErased(out erased))
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            if (erased != (byte)SBOOT_FLAG_ERASE.ERASED)
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_NOT_ERASED;
                return;
            }

            // Write Flash ROM
            m_UILogger.Info("   [4/5] WRITE ROM");
            // One buffer of the device's block size is reused for every write, and only the first
            // readSize bytes are valid on each pass.
            byte[] data = new byte[Comm.FirmwareBlockSize];
            FileStream fs;
            try
            {
                fs = File.OpenRead(filePath);
            }
            catch(Exception)
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_FILEACCESS;
                return;
            }

            int countRead;
            uint countWrite=0, readSize;
            
            // left counts the file bytes still to send, and countWrite is both the running total
            // and the flash offset passed to each write.
            for (int left=(int)fs.Length; left>0; )
            {
                // Read block from file.
                try
                {
                    countRead = fs.Read(data, 0, Comm.FirmwareBlockSize);
                    readSize = (uint)(countRead >= 0 ? countRead : 0);
                }
                catch (Exception)
                {
                    e.Result = FWUPDATE_RESULT.RESULT_ERR_FILEACCESS;
                    return;
                }
                // A zero-length read ends the loop early, even if left is not yet zero.
                if (readSize <= 0) break; // Exception

                //Write the block to ROM
                if (!Comm.Command_Firmware_Write(countWrite, readSize, data))
                {
                    e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                    return;
                }

                // Next Address
                countWrite += readSize;
                left -= (int)readSize;

                // Report progress %.
                if (worker != null && worker.WorkerReportsProgress)
                    worker.ReportProgress((int)((100 * (countWrite + 1)) / fs.Length), "Writing...");
            }
            fs.Close();
            // A final 100 is always sent, whatever the last in-loop percentage was.
            if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress(100, "Writing completed.");

            // Reboot to RUNROM
            System.Threading.Thread.Sleep(500);
            m_UILogger.Info("   [5/5] REBOOT TO RUNROM");
            if(!Comm.Command_Firmware_RebootToRUNROM())
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            #region 리셋 반응 느림 오류 -> Reset 하고 2초 뒤에 Reconnect 하도록 수정
            // Waits two seconds after the reset before reconnecting, to allow for a slow restart.
            Thread.Sleep(2000);

            if (!Comm.Reconnect())
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_RECONNECT;
                return;
            }
            #endregion

            // Check whether it changed successfully.
            byte result_ROMType;
            if (!Comm.Command_Firmware_IsRUNROM(out result_ROMType))
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            // A device that did not come back in RUN_ROM still counts as success, but with
            // RESULT_SUCCESS_REBOOT instead of RESULT_SUCCESS.
            if (result_ROMType == (byte)VCP_ROM_TYPE.RUNROM)
                e.Result = FWUPDATE_RESULT.RESULT_SUCCESS;
            else
                e.Result = FWUPDATE_RESULT.RESULT_SUCCESS_REBOOT;
            m_UILogger.Info("Firmware update process was finished.");
            m_UILogger.InfoFormat(" Device: 0x{0:X8}", ReadModelType());
            // Reloads the firmware version from the device so the log shows the newly written
            // version, and RefreshLoadedData then updates the cached fields and the info table.
            m_UILogger.InfoFormat(" Version: {0}", GetFirmwareVersionString(true));
            RefreshLoadedData();
        }
        /// <summary>
        /// Update sequence without a boot ROM switch: the erase and block write run on the running
        /// device, with the same polling, progress and error codes as the other type. Success is
        /// reported after writing, with no reboot or ROM check.
        /// </summary>
        private void workerFirmwareUpdateType2(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            string filePath = (string)e.Argument;
            m_UILogger.Info("Start Firmware update process.");
            m_UILogger.InfoFormat(" Device: 0x{0:X8}", ReadModelType());
            m_UILogger.InfoFormat(" Version: {0}", GetFirmwareVersionString());

            // Erase Flash ROM
            m_UILogger.Info("   [1/2] ERASE ROM");
            byte started;
            if (!Comm.Command_Firmware_EraseStart(out started))
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            Thread.Sleep(1000);
            byte complete = 0;
            for (int i = 0; i < 10; i++)
            {
                if (!Comm.Command_Firmware_IsEraseDone(out complete))
                {
                    e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                    return;
                }
                if (complete != (byte)SBOOT_FLAG_COMPLETE.NOT_COMPLETED) break;
                Thread.Sleep(500);
            }
            byte erased;
            if (!Comm.Command_Firmware_IsROMErased(out erased))
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                return;
            }
            if (erased != (byte)SBOOT_FLAG_ERASE.ERASED)
            {
                e.Result = FWUPDATE_RESULT.RESULT_ERR_NOT_ERASED;
                return;
            }

            // Write Flash ROM
            m_UILogger.Info("   [2/2] WRITE ROM");
            byte[] data = new byte[Comm.FirmwareBlockSize];
            FileStream fs;
            try { fs = File.OpenRead(filePath); }
            catch (Exception) { e.Result = FWUPDATE_RESULT.RESULT_ERR_FILEACCESS; return; }

            int countRead;
            uint countWrite = 0, readSize;

            for (int left = (int)fs.Length; left > 0;)
            {
                // Read block from file.
                try
                {
                    countRead = fs.Read(data, 0, Comm.FirmwareBlockSize);
                    readSize = (uint)(countRead >= 0 ? countRead : 0);
                }
                catch (Exception)
                {
                    e.Result = FWUPDATE_RESULT.RESULT_ERR_FILEACCESS;
                    return;
                }
                if (readSize <= 0) break; // Exception

                //Write the block to ROM
                if (!Comm.Command_Firmware_Write(countWrite, readSize, data))
                {
                    e.Result = FWUPDATE_RESULT.RESULT_ERR_COMM;
                    return;
                }

                // Next Address
                countWrite += readSize;
                left -= (int)readSize;

                // Report progress %.
                if (worker != null && worker.WorkerReportsProgress)
                    worker.ReportProgress((int)((100 * (countWrite + 1)) / fs.Length), "Writing...");
            }
            fs.Close();
            if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress(100, "Writing completed.");
            System.Threading.Thread.Sleep(500);

            e.Result = FWUPDATE_RESULT.RESULT_SUCCESS;
            m_UILogger.Info("Firmware update process was finished.");
        }
        private FWUPDATE_RESULT VerifyROMFile(string filepathname, string fwtype)
        {
            return FWUPDATE_RESULT.RESULT_SUCCESS;
        }
        #endregion
    }
}
