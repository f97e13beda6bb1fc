/*
 * Drives a fieldbus motor drive through its object dictionary. LoadBasicInformation builds the
 * object tree, parameter list and operation-data list from the device description. A queued
 * background loader then reads every object value over the comm link and raises both the object
 * and the parameter completion events. After loading, each ReadStatus call polls the watch pack.
 * That poll derives the state-machine state and remote-control availability, and a change in the
 * displayed mode of operation rebuilds the watched, bit and data object sets. Parameter save,
 * restore and apply are writes of short ASCII signatures to dedicated objects, followed by a
 * re-read of the effective-flag object.
 */
using NetworkModule.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using USB_VCP_V2;

namespace NetworkModule
{
    public class DeviceSPEED_EtherCAT : DeviceSPEED_Netbase, IEtherCATDiagnosisHistory, IEtherCATObjectDevice
    {
        #region ESM 상태 값 정의
        /// <summary>
        /// State codes compared against the low nibble of the AL status in the watch pack. BOOT (3)
        /// is numerically above PREOP, so the "&lt;= ECM_PREOP" test in UpdateEtherCATMonitor
        /// treats BOOT like SAFEOP and OP.
        /// </summary>
        public const byte ECM_BOOT = 3;
        public const byte ECM_INIT = 1;
        public const byte ECM_PREOP = 2;
        public const byte ECM_SAFEOP = 4; // (0x04)	
        public const byte ECM_OP = 8;
        #endregion

        #region 프로퍼티
        /// <summary>
        /// Last state seen by UpdateEtherCATMonitor. Starting at 0 means a first read of any
        /// nonzero state counts as a change.
        /// </summary>
        byte m_nStatus_ESM_backup = 0;
        public byte Status_ESM { get; protected set; }
        public bool bUpdateECATNetworkStatus
        {
            get; set;
        } = false;
        public byte PUEStatus_EPUError { get; protected set; }
        public byte PUEStatus_PDIError { get; protected set; }
        public byte Status_SyncType;

        /// <summary>
        /// Runs only after objects are loaded, because the watch pack holds references to loaded
        /// objects. If the watch read fails, the previous state and mode are left untouched.
        /// </summary>
        private void UpdateEtherCATMonitor()
        {
            if (Comm.Command_ECAT_WatchObjects(ref m_EtherCATWatchPack.WatchPack))
            {
                m_EtherCATWatchPack.UpdateValues();
                // Only the low four bits are kept. For example, an AL status of 0x12 gives 2
                // (PREOP).
                Status_ESM = (byte)(m_EtherCATWatchPack.AlStatus & 0xf);
                Status_SyncType = m_EtherCATWatchPack.SyncType;
                // RemoteControlAvailable is recomputed only on a state change. For example, going
                // from 8 (OP) to 2 (PREOP) sets it true, and going back to 8 sets it false.
                if (m_nStatus_ESM_backup != Status_ESM)
                {
                    m_nStatus_ESM_backup = Status_ESM;
                    RemoteControlAvailable = Status_ESM <= ECM_PREOP;
                }
                // A mode change reselects the mode description, which clears and refills the watch
                // pack. The watched objects can therefore differ from the next poll onward.
                if (m_nModeOfOperationDisplay_backup != m_EtherCATWatchPack.Mode_dp)
                {
                    m_nModeOfOperationDisplay_backup = m_EtherCATWatchPack.Mode_dp;
                    UpdateModeOfOp(m_nModeOfOperationDisplay_backup);
                }
            }
        }
        /// <summary>
        /// Starts at sbyte.MaxValue so the first poll runs UpdateModeOfOp unless the drive actually
        /// reports 127.
        /// </summary>
        sbyte m_nModeOfOperationDisplay_backup = sbyte.MaxValue;

        /// <summary>
        /// Next time the port diagnostics may be read. MinValue lets the first enabled call
        /// through.
        /// </summary>
        DateTime m_timeNetworkStatusUpdate = DateTime.MinValue;


        #region ECATOBJID_코드
        public const UInt16 ECATOBJID_DEVICENAME = 0x1008;
        public const UInt16 ECATOBJID_HARDWAREVERSION = 0x1009;
        public const UInt16 ECATOBJID_SOFTWAREVERSION = 0x100A;
        public const UInt16 ECATOBJID_STOREPARAMETER = 0x1010;
        public const UInt16 ECATOBJID_RESTOREPARAMETER = 0x1011;
        public const UInt16 ECATOBJID_IDENTITY = 0x1018;
        public const UInt16 ECATOBJID_RXPDO_ASSIGN = 0x1c12;
        public const UInt16 ECATOBJID_TXPDO_ASSIGN = 0x1c13;
        public const UInt16 ECATOBJID_CONTROLWORD = 0x6040;
        public const UInt16 ECATOBJID_STATUSWORD = 0x6041;
        public const UInt16 ECATOBJID_DIGITAL_INPUTS = 0x60FD;
        public const UInt16 ECATOBJID_DIGITAL_OUTPUTS = 0x60FE;
        #endregion
        /// <summary>
        /// Bit-type and data objects for the current mode. Both are replaced as whole arrays in
        /// UpdateModeOfOp, never edited in place.
        /// </summary>
        public ECATObject[] BitObjectList { get; protected set; } = new ECATObject[0];
        public ECATObject[] RelativeObjectList { get; protected set; } = new ECATObject[0];

        public event EventHandler ModeOfOperationDisplayChanged;
        public DescriptionECATOPMode CurrentECATModeOP { get; protected set; } = null;

        public ECATPortStatus Port0Status { get; protected set; } = new ECATPortStatus();
        public ECATPortStatus Port1Status { get; protected set; } = new ECATPortStatus();
        #endregion

        #region ECAT
        public List<DIAGNOSIS_MESSAGE> DiagnosisHistoryList { get; protected set; } = new List<DIAGNOSIS_MESSAGE>();

        EtherCATWatchPack m_EtherCATWatchPack = new EtherCATWatchPack(13);

        /// <summary>
        /// Returns false without reading if objects are not loaded yet, since the lookups need the
        /// object tree.
        /// </summary>
        public bool ReloadDiagnosisHistory()
        {
            if (!EtherCATObjectLoaded)
            {
                return false;
            }
            var obj_nRecord = FindECATObject(0x10F3, 0);
            // Subindex 0 of 0x10F3 is read first. Its value bounds which message subindices are
            // fetched next.
            ReadEtherCATObjectValue(obj_nRecord);
            // Messages are read from subindex 6 up to that value. For example, a value of 10 reads
            // subindices 6 through 10. The "< 0xff" bound matters because the byte counter i could
            // never exceed 255, so the loop would not end.
            var list = new List<DIAGNOSIS_MESSAGE>();
            if (obj_nRecord.Value > 5 && obj_nRecord.Value < 0xff)
            {
                for (byte i = 6; i <= obj_nRecord.Value; i++)
                {
                    var log = FindECATObject(0x10F3, i);
                    // A message needs at least its code, flags, text id and time stamp (16 bytes).
                    if (ReadEtherCATObjectValue(log) && log.BufferValue != null && log.BufferValue.Length >= 16)
                        list.Add(new DIAGNOSIS_MESSAGE(log.BufferValue));
                }
            }
            DiagnosisHistoryList = list;
            return true;
        }
        #endregion Error code History




        /// <summary>
        /// Top-level objects only. Entries with a nonzero subindex live in their parent's
        /// SubObjects.
        /// </summary>
        public List<ECATObject> ECATObjectList { get; protected set; } = new List<ECATObject>();
        /// <summary>
        /// Object 0x302B. Bit 0 and bit 1 report pending C and D parameter changes.
        /// </summary>
        ECATObject m_ECATObjEffective = null;
        
        public DeviceSPEED_EtherCAT(VCPComm_V2 comm, DescriptionDevice_EtherCAT devdesc) : base ( comm, devdesc )
        {
            // The same loader doubles as ParameterLoader, so a single object load also completes
            // parameter loading.
            EtherCATObjectValueLoader = new DataLoader(LoadEtherCATObjects);
            EtherCATObjectValueLoader.OnCompleted += OnLoadingEtherCATObjectComplete;
        }

        #region public method
        public override void LoadBasicInformation()
        {
            base.LoadBasicInformation();
            // Must run after the base call so the device description is ready. It replaces
            // ECATObjectList, ParameterList and OperationDataItems.
            LoadEtherCATObjectInfo();
        }

        public override void ReadStatus()
        {
            base.ReadStatus();

            if (EtherCATObjectLoaded)
            {
                UpdateEtherCATMonitor();
            }

            // Runs on every status read, even before objects are loaded, because it reads ESC
            // registers directly rather than objects.
            UpdateECATNetworkStatus();
        }

        public override void RefreshLoadedData()
        {
            base.RefreshLoadedData();

            if(EtherCATObjectLoaded)
            {
                // Forces a fresh read of all object values. If nothing was loaded yet, nothing is
                // queued here.
                StartLoadEtherCATObject(bReload: true);
            }
        }

        public override bool CmdInitializeDeviceData()
        {
            // Fails early when there is no open link, instead of letting the write attempt a
            // transfer.
            if (Comm == null || !Comm.IsConnected )
            {
                return false;
            }

            byte[] data = new byte[4] { (byte)'l', (byte)'o', (byte)'a', (byte)'d' };

            ushort result = 0;
            // Writes the 4-byte "load" signature to subindex 1 of the restore-parameters object,
            // with a 1000 timeout. Success needs both a completed transfer and a zero result code.
            if (!Comm.Command_ECAT_WriteObjectBuffer(ECATOBJID_RESTOREPARAMETER, 1, data, 4, out result, 1000))
            {
                return false;
            }
            if (result != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fixed capability flags that callers use to pick the network type and the features
        /// offered for this drive.
        /// </summary>
        public override bool IsNetworkModbus { get { return false; } }
        public override bool IsNetworkEtherCAT { get { return true; } }

        public override bool HasParameter
        {
            get
            {
                return true;
            }
        }
        public override bool HasOperationData
        {
            get
            {
                return true;
            }
        }
        public override bool HasMotorDB
        {
            get
            {
                return true;
            }
        }

        public override bool HasModbusRegister
        {
            get
            {
                return false;
            }
        }

        public override bool HasFirmwareUpdate
        {
            get
            {
                return true;
            }
        }

        public override bool IsFirmwareUpdateType1
        {
            get
            {
                return false;
            }
        }
        public override bool IsFirmwareUpdateType2
        {
            get
            {
                return true;
            }
        }

        public override void BuildDeviceInfoTable()
        {
            // Cleared first because Dictionary.Add throws on a key that is already present, so the
            // table can be rebuilt repeatedly.
            dictDeviceInfo.Clear();

            dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_BrandName, DeviceName);
            dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_ModelName, ModelName);

            string versionText = FWVersionString;
            // A second firmware version is appended after a slash. For example, "1.02" and "2.01"
            // become "1.02 / 2.01".
            if (FW2ndVersionString.Length > 0)
            {
                versionText += String.Format(" / {0}", FW2ndVersionString);
            }
            dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_Firmware, versionText);

            // Called right before the hardware strings are read below.
            ReadNetbaseHWVersion();

            versionText = HWVersionString;
            if (HW2ndVersionString.Length > 0)
            {
                versionText += String.Format(" / {0}", HW2ndVersionString);
            }
            dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_Hardware, versionText);
            dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_Motor, MotorName);

            ReadMotorWattIndicator();
            // The wattage row is added only when the indicator string is non-empty, so the table
            // can have one row more or less.
            if (MotorWattIndicatorString.Length > 0)
            {
                dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_Wattage, MotorWattIndicatorString);
            }

            dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_Network, DeviceDescription.DeviceInformation.Network);
            dictDeviceInfo.Add(NetworkModule.Properties.Resources.String_Keyword_CSAAddress, IDValue.ToString());
        }
        #endregion

        #region EtherCAT Object load

        protected DataLoader EtherCATObjectValueLoader
        {
            get; private set;
        }

        public bool EtherCATObjectLoaded { get; protected set; } = false;

        public event EventHandler EtherCATObjectLoadingComplete;

        /// <summary>
        /// Queues the load when nothing is loaded yet or a reload is requested. Otherwise
        /// actionAlreadyLoaded runs at once on the caller's thread, and may be null.
        /// </summary>
        public void StartLoadEtherCATObject(Action actionAlreadyLoaded = null, bool bReload=false)
        {
            if (!EtherCATObjectLoaded || bReload)
            {
                m_DataLoadingManager.AddLoadingQueue(EtherCATObjectValueLoader, bReload);
            }
            else
            {
                if (actionAlreadyLoaded != null)
                {
                    actionAlreadyLoaded();
                }
            }
        }

        /// <summary>
        /// Raises ParameterLoadingComplete as well, because parameters are wrappers around these
        /// objects and are filled by the same load.
        /// </summary>
        private void OnLoadingEtherCATObjectComplete()
        {
            if (this.EtherCATObjectLoadingComplete != null)
            {
                this.EtherCATObjectLoadingComplete(this, null);
            }

            if (ParameterLoadingComplete != null)
            {
                ParameterLoadingComplete(this, null);
            }
        }

        /// <summary>
        /// Subindex 0 returns the top-level object itself. A nonzero subindex searches its
        /// children. The result is null when either the index or the subindex is not found.
        /// </summary>
        public ECATObject FindECATObject ( UInt16 index, Byte subindex )
        {
            ECATObject obj = ECATObjectList.Find(o => o.Index == index);
            if ( subindex != 0 && obj != null && obj.SubObjects != null )
            {
                obj = obj.SubObjects.Find(o => o.Subindex == subindex);
            }
            return obj;
        }

        public ECATObject FindECATObject (UInt32 address )
        {
            // The address packs the index in the 16 bits above the low byte and the subindex in
            // the low byte. For example, 0x302B01 gives index 0x302B and subindex 1.
            UInt16 index = (UInt16)(address >> 8);
            Byte subindex = (Byte)address;
            return FindECATObject(index, subindex);
        }

        private void LoadEtherCATObjectInfo()
        {
            List<ECATObject> objlist = new List<ECATObject>();
            ECATObject lastParent = null;
            // Relies on description order. An entry becomes a child of the previous top-level
            // object when it has the same index and a subindex above 0. For example, (0x1018,0),
            // (0x1018,1), (0x1018,2) form one object with two children. A subindexed entry without
            // a matching preceding parent becomes top-level.
            foreach ( var objdesc in m_DeviceDescription.ECATObjects)
            {
                ECATObject obj = new ECATObject(objdesc);
                if (lastParent != null && lastParent.Index == obj.Index && obj.Subindex > 0)
                {
                    lastParent.SubObjects.Add(obj);
                }
                else
                {
                    objlist.Add(obj);
                    lastParent = obj;
                }
            }
            ECATObjectList = objlist;

            m_ECATObjEffective = FindECATObject(0x302B, 0);

            List<IEditableItem> items = new List<IEditableItem>();
            // Parameters whose object is missing from the tree are skipped silently. Each one
            // created is wired to OnParameterUpdated.
            foreach ( var param_desc in m_DeviceDescription.ECATParameters)
            {
                var obj = FindECATObject(param_desc.Index, param_desc.Subindex);
                if (obj != null)
                {
                    ECATObjectParameter param = new ECATObjectParameter(obj, param_desc);
                    param.ParameterUpdated += OnParameterUpdated;
                    items.Add(param);
                }
            }
            ParameterList = items;

            List<OperationData> opdata_items = new List<OperationData>();
            // Each operation-data row bundles four object-backed values located by packed
            // addresses, as FindECATObject(UInt32) decodes them.
            for ( int index = 0; index < m_DeviceDescription.OpData.OperationDataItems.Count; index++ )
            {
                var opdata_item = m_DeviceDescription.OpData.OperationDataItems[index];
                ECATObjectParameter speed = new ECATObjectParameter(this.FindECATObject(opdata_item.SpeedAddress));
                ECATObjectParameter accel = new ECATObjectParameter(this.FindECATObject(opdata_item.AccelAddress));
                ECATObjectParameter decel = new ECATObjectParameter(this.FindECATObject(opdata_item.DecelAddress));
                ECATObjectParameter torque = new ECATObjectParameter(this.FindECATObject(opdata_item.TorqueAddress));
                opdata_items.Add(new OperationData(opdata_item.Name, speed, accel, decel, torque));
            }
            OperationDataItems = opdata_items;
        }

        /// <summary>
        /// Runs on the loader's background worker. It reads each top-level object, then its
        /// children, and stops at the first failed read.
        /// </summary>
        private void LoadEtherCATObjects (object sender, DoWorkEventArgs e )
        {
            var worker = (sender as BackgroundWorker);

            bool result = true;
            int listcounter = 0;
            // The total counts every description entry, parents and children alike, and so does
            // the counter. For example, with 40 entries, 10 reads report 25 percent.
            int listcounter_max = m_DeviceDescription.ECATObjects.Count;
            foreach ( var obj in ECATObjectList)
            {
                if (!ReadEtherCATObjectValue(obj))
                {
                    m_UILogger.Error("Loading is cancelled because EtherCAT Object read failed.");
                    result = false;
                    break;
                }
                ++listcounter;
                if (worker != null && worker.WorkerReportsProgress)
                {
                    worker.ReportProgress((100 * listcounter) / listcounter_max, "LoadEtherCATObjects");
                }

                if (obj.SubObjects.Count > 0)
                {
                    foreach (var subobj in obj.SubObjects)
                    {
                        if (!ReadEtherCATObjectValue(subobj))
                        {
                            m_UILogger.Error("Loading is cancelled because EtherCAT Object read failed.");
                            result = false;
                            break;
                        }
                        ++listcounter;
                        if (worker != null && worker.WorkerReportsProgress)
                        {
                            worker.ReportProgress((100 * listcounter) / listcounter_max, "LoadEtherCATObjects");
                        }
                    }
                    // Propagates a failure from the inner child loop out of the outer loop.
                    if ( result == false )
                    {
                        break;
                    }
                }
            }

            // Additional work item load by manual
            // Load limit information for watching
            SpeedUpperLimit = m_objSpeedUpperLimit.Value;
            // Limits are copied from the cached object values even after a failed load.
            SpeedLowerLimit = m_objSpeedLowerLimit.Value;

            // The flag is set whether or not every read succeeded. Success or failure is passed to
            // the loader through e.Result.
            EtherCATObjectLoaded = true;

            e.Result = result;
        }

        /// <summary>
        /// The cached value changes only when the transport call returns true. The returned result
        /// code is not checked here.
        /// </summary>
        public bool ReadEtherCATObjectValue ( ECATObject obj, bool bPrintLog=false )
        {
            byte[] buff;
            UInt16 raw_result;
            // Network 상에서 Object 값을 읽어옴
            if (!Comm.Command_ECAT_ReadObjectBuffer(obj.Index, obj.Subindex, out buff, out raw_result))
            {
                return false;
            }
            obj.UpdateValue(buff);
            return true;
        }

        public bool WriteEtherCATObjectValue ( ECATObject obj, int newvalue )
        {
            UInt16 raw_result;
            // The int is turned into 4 little-endian bytes, and obj.Size of them are sent, with a
            // 50 timeout. The cached value is updated only after a zero result code.
            if ( !Comm.Command_ECAT_WriteObjectBuffer(obj.Index, obj.Subindex, BitConverter.GetBytes(newvalue), obj.Size, out raw_result, 50) )
            {
                return false;
            }
            if ( raw_result != 0 )
            {
                return false;
            }
            obj.UpdateValue(newvalue, true);
            return true;
        }
        #endregion

        /// <summary>
        /// Comes straight from the device description and may be null or empty.
        /// </summary>
        public DescriptionECATOPMode[] SupportedECATModeOPList => m_DeviceDescription.ECATModeOfOperations;

        /// <summary>
        /// Does nothing when the description lists no modes.
        /// </summary>
        private void UpdateModeOfOp(sbyte mode_dp)
        {
            if (m_DeviceDescription.ECATModeOfOperations != null && m_DeviceDescription.ECATModeOfOperations.Length > 0) {
                DescriptionECATOPMode modeOp = null;
                foreach (var modeobj in m_DeviceDescription.ECATModeOfOperations)
                {
                    // An exact match wins and ends the search. A Mode 0 entry serves as the
                    // fallback. For example, with modes {0, 1, 8}, a display of 8 picks 8 and a
                    // display of 3 picks 0.
                    if (modeobj.Mode == mode_dp)
                    {
                        modeOp = modeobj;
                        break;
                    }
                    if (modeOp == null && modeobj.Mode == 0)
                    {
                        modeOp = modeobj;
                    }

                }
                if (modeOp == null)
                {
                    return;
                }
                // The watch pack is cleared and refilled. Watch entries not found in the tree are
                // dropped.
                m_EtherCATWatchPack.Clear();
                foreach (var watchobj in modeOp.WatchObjects)
                {
                    var ecat_obj = FindECATObject(watchobj.Index, watchobj.Sub);
                    if (ecat_obj != null)
                    {
                        m_EtherCATWatchPack.AssignObjects(ecat_obj);
                    }
                }

                var bitObjs = new List<ECATObject>();
                foreach (var bitobj in modeOp.BitObjects)
                {
                    var ecat_obj = FindECATObject(bitobj.Index, bitobj.Sub);
                    if (ecat_obj != null)
                    {
                        bitObjs.Add(ecat_obj);
                    }
                }
                var relObjs = new List<ECATObject>();
                foreach (var dataobj in modeOp.DataObjects)
                {
                    var ecat_obj = FindECATObject(dataobj.Index, dataobj.Sub);
                    if (ecat_obj != null)
                    {
                        relObjs.Add(ecat_obj);
                    }
                }
                BitObjectList = bitObjs.ToArray();
                RelativeObjectList = relObjs.ToArray();
                // The event fires after the lists and CurrentECATModeOP are replaced, so handlers
                // see the new set.
                CurrentECATModeOP = modeOp;

                if (this.ModeOfOperationDisplayChanged != null)
                {
                    this.ModeOfOperationDisplayChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// These return values from the most recent successful watch-pack poll.
        /// </summary>
        public byte ECAT_AlStatus { get { return m_EtherCATWatchPack.AlStatus; } }
        public SByte ECAT_ModeofOperation { get { return m_EtherCATWatchPack.Mode_op; } }
        public SByte ECAT_ModeofOperationDisplay { get { return m_EtherCATWatchPack.Mode_dp; } }
        public UInt16 ECAT_ErrorCode { get { return m_EtherCATWatchPack.Errorcode; } }

        #region EtherCAT NetworkStatus

        void UpdateECATNetworkStatus()
        {
            // Reads happen only while bUpdateECATNetworkStatus is set. The timestamp is moved one
            // second ahead after every attempt, whether or not the register reads succeeded.
            if (bUpdateECATNetworkStatus && m_timeNetworkStatusUpdate <= DateTime.Now)
            {
                byte[] dlStatus;
                if (Comm.Command_ECAT_ReadECATRegister(0x110, 2, out dlStatus))
                {
                    byte[] errorCounters;
                    if (Comm.Command_ECAT_ReadECATRegister(0x300, 20, out errorCounters))
                    {
                        // Bytes 12 and 13 of the 20-byte block at 0x300 are stored as the EPU and
                        // PDI error values. The whole block is handed to each port's Update.
                        PUEStatus_EPUError = errorCounters[12];
                        PUEStatus_PDIError = errorCounters[13];
                        Port0Status.Update(0, dlStatus[0], dlStatus[1], errorCounters);
                        Port1Status.Update(1, dlStatus[0], dlStatus[1], errorCounters);
                    }
                }
                m_timeNetworkStatusUpdate = DateTime.Now.AddSeconds(1);
            }
        }

        #endregion

        #region ParameterDevice virtual implement
        /// <summary>
        /// Exposes the object loader as the parameter loader, so the base parameter logic queues
        /// and tracks the same work.
        /// </summary>
        protected override DataLoader ParameterLoader
        {
            get
            {
                return this.EtherCATObjectValueLoader;
            }
        }
        public override bool ParameterLoaded
        {
            get
            {
                return this.EtherCATObjectLoaded;
            }
        }
        public override event EventHandler ParameterLoadingComplete;

        public override bool IsParamUpdateBlocked
        {
            get
            {
                return IsMotorBusy() == true;
            }
        }
        /// <summary>
        /// Reads the cached value of 0x302B without any bus access. Call ReadParameterEffective
        /// first to refresh it. For example, a value of 3 makes both the C and D flags true.
        /// </summary>
        public override bool EffectiveC_Item_Modified {
            get
            {
                if (m_ECATObjEffective == null)
                    return false;

                return ((m_ECATObjEffective.Value & 1) != 0);
            }
        }
        public override bool EffectiveD_Item_Modified
        {
            get
            {
                if (m_ECATObjEffective == null)
                    return false;

                return ((m_ECATObjEffective.Value & 2) != 0);
            }
        }
        /// <summary>
        /// Resolves 0x302B lazily in case the object tree was built after construction. Returns
        /// false if the object is absent or the read fails.
        /// </summary>
        public override bool ReadParameterEffective()
        {
            if (m_ECATObjEffective == null)
            {
                m_ECATObjEffective = FindECATObject(0x302B, 0);
            }
            return m_ECATObjEffective != null && ReadEtherCATObjectValue(m_ECATObjEffective);
        }

        /// <summary>
        /// Categories come back in the dictionary's enumeration order.
        /// </summary>
        public override int[] GetParameterCategoryList()
        {
            List<int> categories = new List<int>();
            foreach (var key in m_DeviceDescription.ECATParameterCategory.Keys)
            {
                categories.Add(key);
            }
            return categories.ToArray();
        }

        public override string GetParameterCategoryName(int category)
        {
            if ( m_DeviceDescription.ECATParameterCategory.ContainsKey(category))
            {
                return m_DeviceDescription.ECATParameterCategory[category];
            }
            // An unknown category yields an empty string rather than an exception.
            return "";
        }

        public override bool ReadParameterValue(IEditableItem item, bool bPrintLog=false)
        {
            // The cast throws for any item that is not an ECATObjectParameter.
            var itemparam = (ECATObjectParameter)item;
            return ReadEtherCATObjectValue(itemparam.Object, bPrintLog);
        }

        public override bool WriteParameterValue(IEditableItem item, int newvalue)
        {
            var itemparam = (ECATObjectParameter)item;
            return WriteEtherCATObjectValue(itemparam.Object, newvalue);
        }
        
        public override void OnParameterUpdated(object sender, ParameterUpdatedEventArgs e)
        {
            if (e != null)
            {
                var item = (ECATObjectParameter)e.Item;
                // Subindices of 0x3022 and 0x3024 map one-based onto the direct input and output
                // status lists. For example, subindex 3 updates entry 2. Subindex 0 and indices
                // past the list end are ignored.
                if (item.Index == 0x3022 && item.Subindex > 0 )
                {
                    uint index = item.Subindex - 1u;
                    if ( index < this.DirectInputStatus.Count )
                    {
                        this.DirectInputStatus[(int)index].AssignValue = item.Value;
                    }
                }
                else if (item.Index == 0x3024 && item.Subindex > 0)
                {
                    uint index = item.Subindex - 1u;
                    if (index < this.DirectOutputStatus.Count)
                    {
                        this.DirectOutputStatus[(int)index].AssignValue = item.Value;
                    }
                }
            }
        }

        public override bool SaveParameters()
        {
            byte[] data = new byte[4] { (byte)'s', (byte)'a', (byte)'v', (byte)'e' };

            ushort result = 0;
            // Writes the 4-byte "save" signature to subindex 1 of the store-parameters object with
            // a 100 timeout. The effective flags are re-read whether or not the write worked.
            bool bret = Comm.Command_ECAT_WriteObjectBuffer(ECATOBJID_STOREPARAMETER, 1, data, 4, out result, 100);
            ReadParameterEffective();
            return bret && result == 0;
        }

        public override bool ApplyParameters()
        {
            var obj_effapply = FindECATObject(0x302A, 0);
            bool bret = false;
            if (obj_effapply != null)
            {
                // BitConverter writes the int little-endian, so the bytes sent are 'f', 'e', 't',
                // 0. This returns false when 0x302A is not in the tree.
                bret = WriteEtherCATObjectValue(obj_effapply, 't' << 16 | 'e' << 8 | 'f');
                ReadParameterEffective();
            }
            return bret;
        }

        /// <summary>
        /// Reports success without reading the file.
        /// </summary>
        public override RESULT_LOADFILE LoadParameterFile(string filename)
        {
            // 파라미터 파일 로드 지원하지 않음
            return RESULT_LOADFILE.SUCCESS;
        }

        /// <summary>
        /// Always reports failure and writes nothing.
        /// </summary>
        public override bool SaveParameterToFile(string filename)
        {
            // 파라미터 파일 저장 지원하지 않음
            return false;
        }
        #endregion
    }
}
