/*
 * Keeps one shared connection-side model of a servo drive on a serial port. ConnectPort finds a
 * responding port and logs the device's identity. Load then reads every register and
 * motor-database entry named by a DescriptionManager into cached objects, and Reload refreshes the
 * same objects later. Until the register list holds entries, Loaded is false, and the lookup
 * helpers, model name builders and version builder return null, zero or placeholder text.
 * StartMonitoring starts one background thread that rereads the registers chosen by three public
 * flags on every pass. It keeps polling until StopMonitoring clears the shared running flag.
 */
using log4net;
using USB_VCP_V2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

using AlriNo;

namespace AlriNo
{
    /// <summary>
    /// Shared model of the connected drive. The protected constructor and the Instance getter mean
    /// callers reach it through the single lazily created instance.
    /// </summary>
    public class DeviceManager
    {
        protected DeviceManager()
        {
            // The logger comes from the "UI" named logger, so this class's messages follow that
            // logger's configured level and appenders.
            logger = LogManager.GetLogger("UI");
            // The description manager is created empty here. Load fills it from XML before any
            // register objects exist.
            m_DescManager = new DescriptionManager();
        }
        public static DeviceManager Instance
        {
            get
            {
                // The instance is created on first access, and every later call returns that same
                // object.
                if (_Instance == null)
                    _Instance = new DeviceManager();
                return _Instance;
            }
        }

        private readonly log4net.ILog logger;
        private static DeviceManager _Instance;

        private Thread m_threadCyclicUpdate;
        private bool m_bRunningThread;
        private readonly DescriptionManager m_DescManager;        
        /// <summary>
        /// After a successful time query in ConnectPort, this is the host-local moment at which the
        /// device's uptime counter was zero. It stays DateTime.MinValue until then.
        /// </summary>
        private DateTime m_TimeReference = DateTime.MinValue;
        private List<Register> m_Registers = new List<Register>();
        private List<MotorDB> m_MotorDBTable = new List<MotorDB>();
        /// <summary>
        /// Pause between polling passes in milliseconds. The UpdateInterval setter clamps it to
        /// zero or more.
        /// </summary>
        private int m_nUpdateInterval = 100; // milliseconds
        /// <summary>
        /// Stays at 0, or at the previous connection's value, unless the MODEL_TYPE query in
        /// ConnectPort succeeds.
        /// </summary>
        private uint m_nProductCode = 0; // Alleria-SERVOⅡ ProdectCode
        public uint ModelNo
        {
            get { return m_nProductCode; }
        }
        public DescriptionManager DescManager
        { 
            get { return m_DescManager; }
        }
        public IList<Register> Registers
        {
            // AsReadOnly wraps the live list, so callers see later Load changes without being able
            // to add or remove entries.
            get { return m_Registers.AsReadOnly(); }
        }
        public IList<MotorDB> MotorDB { 
            get { return m_MotorDBTable.AsReadOnly(); }
        }

        /// <summary>
        /// Raised at the end of both Load and Reload on the worker thread, with the same success
        /// value placed in e.Result. It is not raised when they return early because the port is
        /// closed.
        /// </summary>
        public event EventHandler<ResultEventArgs> LoadCompleted;
        /// <summary>
        /// Load()가 완료되면 true, 실패하면 false를 반환
        /// </summary>
        public bool Loaded
        {
            // True as soon as the register list holds any entry. Load clears the list first, so
            // this reads false from that point until Load's first register is added.
            get { return m_Registers.Count > 0; }
        }

        /// <summary>
        /// Raised from the polling thread on every pass while the port reports not connected, so
        /// handlers must marshal to the UI thread themselves.
        /// </summary>
        public event EventHandler<EventArgs> Disconnected;

        /// <summary>
        /// Register addresses used by the lookups below. The trailing comments give each address in
        /// hex and its data width.
        /// </summary>
        public const UInt16 MR_VER_PN_VAL = 2;                                              // 0x0002 : UInt16
        public const UInt16 MR_VER_HW_VAL = 3;                                              // 0x0003 : UInt16
        public const UInt16 MR_VER_FW_VAL = 4;                                              // 0x0004 : UInt16
        public const UInt16 MR_VER_FW_TYPE_VAL = 6;                                         // 0x0006 : UInt16
        public const UInt16 MR_VER_FW_2ND_VAL = 7;                                          // 0x0007 : UInt16
        public const UInt16 MR_VER_MOTOR_NO_VAL = 8;                                        // 0x0008 : UInt16
        public const UInt16 MR_VER_PD_DESC_ASCII = 20;                                      // 0x0014 ~ 0x001D : 20 Bytes

        /// <summary>
        /// Each of these four groups starts a block of eight consecutive Int32 addresses, for
        /// example 1000 to 1007 (0x03E8 to 0x03EF).
        /// </summary>
        public const UInt16 MR_ROT_SPD_NO_0_L = 1000;                                       // 0x03E8 ~ 0x03EF : Int32
        public const UInt16 MR_ACC_NO_0_L = 1016;                                           // 0x03F8 ~ 0x03FF : Int32
        public const UInt16 MR_DEC_NO_0_L = 1032;                                           // 0x0408 ~ 0x040F : Int32
        public const UInt16 MR_TOR_LIM_NO_0_L = 1048;                                       // 0x0418 ~ 0x041F : Int32
        public const UInt16 MR_DRV_IN_CMD_L = 125;                                          // 0x007D : UInt16
        public const UInt16 MR_DRV_OUT_CMD_L = 127;                                         // 0x007F : UInt16
        public const UInt16 MR_PRESENT_OP_DATA_NO_L = 533;                                  // 0x0215 : UInt16
        public const UInt16 MR_CMD_SPD_L = 534;                                             // 0x0216 : Int32
        public const UInt16 MR_FDB_SPD_L = 535;                                             // 0x0217 : Int32
        public const UInt16 MR_IO_MB_STS_L = 537;                                           // 0x0219 : UInt16
        public const UInt16 MR_OP_SPD_L = 538;                                              // 0x021A : Int32
        public const UInt16 MR_OP_SPD_DEC_POS_L = 539;                                      // 0x021B : UInt16
        public const UInt16 MR_CONV_TRANS_SPD_L = 540;                                      // 0x021C : Int32
        public const UInt16 MR_CONV_TRANS_SPD_DEC_POS_L = 541;                              // 0x021D : UInt16
        public const UInt16 MR_LOAD_FACTOR_L = 542;                                         // 0x021E : Int32
        public const UInt16 MR_EXT_ANAL_SPD_SET_L = 543;                                    // 0x021F : Int32
        public const UInt16 MR_EXT_ANAL_VTG_SET_L = 545;                                    // 0x0221 : Int32
        public const UInt16 MR_DRIVER_TEMPERATURE_L = 546;                                  // 0x0222 : UInt16
        public const UInt16 MR_INTERNAL_IO_IN_STS_U = 547;                                  // 0x0223 : UInt16
        public const UInt16 MR_INTERNAL_IO_IN_STS_L = 548;                                  // 0x0224 : UInt16
        public const UInt16 MR_INTERNAL_IO_OUT_STS_U = 549;                                 // 0x0225 : UInt16
        public const UInt16 MR_INTERNAL_IO_OUT_STS_L = 550;                                 // 0x0226 : UInt16
        public const UInt16 MR_EFFECTIVE_C_D_FLG = 560;                                     // 0x0230 : UInt16
        
        public const UInt16 MR_IN0_FUNC_SEL_L = 2100;                                       // 0x0834 : UInt16
        public const UInt16 MR_IN6_FUNC_SEL_L = 2106;                                       // 0x083A : UInt16
        public const UInt16 MR_OUT0_FUNC_SEL_L = 2114;                                      // 0x0842 : UInt16
        public const UInt16 MR_OUT1_FUNC_SEL_L = 2115;                                      // 0x0843 : UInt16
        public const UInt16 MR_NET_IN0_FUNC_SEL_L = 2116;                                   // 0x0844 : UInt16
        public const UInt16 MR_NET_IN15_FUNC_SEL_L = 2131;                                  // 0x0853 : UInt16
        public const UInt16 MR_NET_OUT0_FUNC_SEL_L = 2132;                                  // 0x0854 : UInt16
        public const UInt16 MR_NET_OUT15_FUNC_SEL_L = 2147;                                 // 0x0863 : UInt16
        /// <summary>
        /// The START and END pairs repeat the addresses of the first and last selector above them
        /// as inclusive ranges. For example, 2100 to 2106 spans seven input selectors and 2116 to
        /// 2131 spans sixteen network inputs.
        /// </summary>
        public const UInt16 MR_ALIAS_IN_FUNC_SEL_START = 2100;
        public const UInt16 MR_ALIAS_IN_FUNC_SEL_END = 2106;
        public const UInt16 MR_ALIAS_OUT_FUNC_SEL_START = 2114;
        public const UInt16 MR_ALIAS_OUT_FUNC_SEL_END = 2115;
        public const UInt16 MR_ALIAS_NET_IN_FUNC_SEL_START = 2116;
        public const UInt16 MR_ALIAS_NET_IN_FUNC_SEL_END = 2131;
        public const UInt16 MR_ALIAS_NET_OUT_FUNC_SEL_START = 2132;
        public const UInt16 MR_ALIAS_NET_OUT_FUNC_SEL_END = 2147;

        public const UInt16 MR_JOG_DRV_CMD_L = 117;                                         // 0x0075 : UInt16
        public const UInt16 MR_SPEED_UPPER_LIMIT_L = 2003;                                  // 0x07D3 : UInt16
        public const UInt16 MR_SPEED_LOWER_LIMIT_L = 2004;                                  // 0x07D4 : UInt16
        public const UInt16 MR_JOG_OP_SPD_L = 1100;                                         // 0x044C : Int32
        public const UInt16 MR_JOG_ACC_L = 1101;                                            // 0x044D : Int32
        public const UInt16 MR_JOG_DEC_L = 1102;                                            // 0x044E : Int32
        public const UInt16 MR_JOG_OP_TOR_L = 1103;                                         // 0x044F : UInt16

        public const UInt16 MR_ALL_DATA_INIT_L = 305;                                       // 0x0131 : UInt16
        
        public const UInt16 MR_PRESENT_ALM_L = 500;                                         // 0x01F4 : UInt16
        public const UInt16 MR_ALM_REC_1_L = 501;                                           // 0x01F5 : UInt16

        public const UInt16 MR_RESET_ALM_L = 300;                                           // 0x012C : UInt16
        public const UInt16 MR_CLEAR_ALM_REC_L = 301;                                       // 0x012D : UInt16

        public const UInt16 MR_PRESENT_WRN_L = 511;                                         // 0x01FF : UInt16
        public const UInt16 MR_WRN_REC_1_L = 512;                                           // 0x0200 : UInt16
        public const UInt16 MR_CLEAR_WRN_REC_L = 302;                                       // 0x012E : UInt16

        public const UInt16 MR_COM_ERR_CODE_LAST_L = 522;                                   // 0x020A : UInt16
        public const UInt16 MR_COM_ERR_CODE_REC_1_L = 523;                                  // 0x020B : UInt16
        public const UInt16 MR_CLEAR_COM_ERR_REC_L = 303;
        public const UInt16 MDB_MOTOR_NUMBER = 0x2000;                                      // 0x2000 : UInt16

        

        public int UpdateInterval
        {
            set
            {
                // A negative interval becomes 0, which makes the polling loop's Thread.Sleep(0)
                // only yield the CPU between passes.
                m_nUpdateInterval = value >= 0 ? value : 0;
            }
        }

        /// <summary>
        /// These three flags are read by the polling thread at the start of each group on every
        /// pass, so changing one takes effect on the next pass without restarting monitoring.
        /// </summary>
        public Boolean UpdateMotionTestRegister;
        public Boolean UpdateStatusRegister;
        public Boolean UpdateInternalIORegister;

        public bool ConnectPort(VCPComm_V2 comm, string sPortName)
        {
            bool bResult = false;
            uint ErrCode = 0;

            // A non-empty name is tried alone. An empty name scans the ports returned for the
            // given USB vendor and product IDs and keeps the first one that both opens and answers
            // the NokNok command.
            if (sPortName.Length > 0)
            {
                if (comm.Connect(sPortName) && comm.Command_NokNok(0xA, ref ErrCode))
                    bResult = true;
            }
            else
            {
                string[] _lPorts = VCPComm.GetComPortNames((UInt16)0x0483, (UInt16)0x5740); // SPEED 장비의 Port명을 배열로 반환 
                foreach (string _sPortName in _lPorts)
                {
                    if (comm.Connect(_sPortName) && comm.Command_NokNok(0xA, ref ErrCode))
                    {
                        bResult = true;
                        break;
                    }
                }
            }

            // The device-info queries below only log their results, except MODEL_TYPE, which also
            // sets the product code. A failed query does not change the return value.
            if (bResult)
            {
                uint dwInfo;
                bool result;

                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.DEVICE_TYPE, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(DEVICE_TYPE, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.NETWORK_TYPE, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(NETWORK_TYPE, {0}); return {1}", dwInfo, result);

                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.MODEL_TYPE, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(MODEL_TYPE, {0}); return {1}", dwInfo, result);
                if (result)
                    m_nProductCode = dwInfo;

                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.CONFIG_NETWORK, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(CONFIG_NETWORK, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.DATA_STRUCT, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(DATA_STRUCT, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.HW_VERSION, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(HW_VERSION, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(FW_VERSION, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_2ND_VER, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(FW_2ND_VER, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.ID_VALUE, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(ID_VALUE, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.USERIN_CNT, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(USERIN_CNT, {0}); return {1}", dwInfo, result);
                result = comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.USEROUT_CNT, out dwInfo);
                logger.DebugFormat("GetDeviceInfo(USEROUT_CNT, {0}); return {1}", dwInfo, result);

                TimeSpan fromStart, fromEpoch;
                result = comm.Command_RequestCurrentTime(out fromStart, out fromEpoch);
                logger.DebugFormat("RequestCurrentTime({0}, {1}); return {2}", fromStart, fromEpoch, result);
                if (result)
                {
                    // Example: if the device reports 90 seconds of uptime, the reference is set 90
                    // seconds before now. Later device timestamps can be turned into host times by
                    // adding them to this reference.
                    m_TimeReference = DateTime.Now - fromStart;
                    DateTime bootTime = DateTime.Now - fromEpoch;
                    // Logged at Fatal level, so the device start time is written under any log4net
                    // threshold except OFF.
                    logger.FatalFormat("DEVICE STARTED {0}", bootTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
            }

            return bResult;
        }

        /// <summary>
        /// BackgroundWorker DoWork handler. e.Argument must be a VCPComm_V2, and sender may be any
        /// object. If it is not a BackgroundWorker, no progress is reported.
        /// </summary>
        public void Load(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            VCPComm_V2 comm = (VCPComm_V2)e.Argument;
            bool success = true;
            int nProgress = 0;

            if (comm.IsConnected == false)
            {
                e.Result = false;
                return;
            }

            // Descriptions are chosen by the current thread's UI culture name. The worker thread's
            // culture therefore decides which language the register texts use.
            m_DescManager.LoadXmlFile(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            m_Registers.Clear();
            foreach (RegDescription desc in m_DescManager.Registers)
            {
                // If two descriptions share an address, the second reuses the register created for
                // the first and reads it again instead of adding a duplicate.
                Register register = FindRegister(desc.Address);
                if (register == null)
                {
                    register = new Register(desc);
                    m_Registers.Add(register);
                }
                // The register is already in the list when its read fails, so a failed load can
                // still leave Loaded true with a partial list.
                if (!register.ReadValue(comm, false))
                {
                    logger.Error("Loading is cancelled because Register read failed.");
                    success = false;
                    break;
                }

                nProgress++;
                if (worker != null && worker.WorkerReportsProgress)
                {
                    // Example: with 50 register descriptions, progress after the tenth read is
                    // 100*10/50 = 20 percent. The multiply comes first so integer division does
                    // not truncate to 0.
                    worker.ReportProgress(100 * nProgress / m_DescManager.Registers.Count, AlriNo.Properties.Resources.String_Keyword_Loading);
                }
            }

            nProgress = 0;
            m_MotorDBTable.Clear();
            foreach (MotorDBDescription desc in m_DescManager.MotorDB)
            {
                MotorDB motorDB = FindMotorDB(desc.Address);
                if (motorDB == null)
                {
                    motorDB = new MotorDB(desc);
                    m_MotorDBTable.Add(motorDB);
                }
                // A failed motor-DB read is only logged. The entry stays in the table and loading
                // continues, and only the progress count skips it.
                if (!motorDB.ReadValue(comm))
                {
                    logger.WarnFormat("MotorDB (0x{0:X4} - {1}) is excluded.", desc.Address, desc.ID);
                    continue;
                }

                nProgress++;
                if (worker != null && worker.WorkerReportsProgress)
                {
                    worker.ReportProgress(100 * nProgress / m_DescManager.MotorDB.Count, AlriNo.Properties.Resources.String_Keyword_Loading);
                }
            }


            e.Result = success;
            if (LoadCompleted != null)
                LoadCompleted(this, new ResultEventArgs() { Result = success });
        }

        /// <summary>
        /// Rereads the objects built by the last Load without reloading descriptions or rebuilding
        /// the lists, so it does nothing useful before Load has run.
        /// </summary>
        public void Reload(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            VCPComm_V2 comm = (VCPComm_V2)e.Argument;
            bool success = true;
            int nProgress = 0;

            if (comm.IsConnected == false)
            {
                e.Result = false;
                return;
            }

            foreach (Register register in m_Registers)
            {
                if (!register.ReadValue(comm, false))
                {
                    logger.Error("Loading is cancelled because Register read failed.");
                    success = false;
                    break;
                }

                nProgress++;
                if (worker != null && worker.WorkerReportsProgress)
                {
                    // Progress is computed against the description count, while the loop runs over
                    // the cached register list.
                    worker.ReportProgress(100 * nProgress / m_DescManager.Registers.Count, AlriNo.Properties.Resources.String_Keyword_Reloading);
                }
            }

            nProgress = 0;
            foreach (MotorDB motorDB in m_MotorDBTable)
            {
                if (!motorDB.ReadValue(comm))
                {
                    logger.WarnFormat("MotorDB (0x{0:X4} - {1}) is excluded.", motorDB.Description.Address, motorDB.Description.ID);
                    continue;
                }

                nProgress++;
                if (worker != null && worker.WorkerReportsProgress)
                {
                    worker.ReportProgress(100 * nProgress / m_DescManager.MotorDB.Count, AlriNo.Properties.Resources.String_Keyword_Reloading);
                }
            }
            e.Result = success;
            if (LoadCompleted != null)
                LoadCompleted(this, new ResultEventArgs() { Result = success });
        }

        /// <summary>
        /// Sends the drive's all-data-initialize command by writing 1 to its register. It returns
        /// false without writing if the port is closed.
        /// </summary>
        public bool InitializeAllData(VCPComm_V2 comm)
        {
            uint nResponse;
            if (!comm.IsConnected)
                return false;
            if (comm.Command_WriteModbusRegister(MR_ALL_DATA_INIT_L, 1, out nResponse) == false)
                return false;

            // After a successful write, every cached register's modified mark is cleared. Cached
            // values are not reread here.
            foreach (Register r in m_Registers)
            {
                r.ClearModified();
            }

            return true;
        }

        /// <summary>
        /// Linear search that returns the first register whose description address matches, or null
        /// when nothing is loaded or no match exists.
        /// </summary>
        public Register FindRegister(UInt16 address)
        {
            Register reg = null;
            if (Loaded)
            {
                reg = m_Registers.Find(p => p.Description.Address == address);
            }
            return reg;
        }

        /// <summary>
        /// Returns 0 both when the register is absent and when its value is really 0, so callers
        /// cannot tell the two apart from the result alone.
        /// </summary>
        public int GetRegisterValue(UInt16 address)
        {
            Register reg = null;
            if (Loaded)
            {
                reg = m_Registers.Find(p => p.Description.Address == address);
            }
            if (reg != null)
            {
                return reg.Value;
            }
            return 0;
        }

        /// <summary>
        /// Linear search over the motor-DB table. It is gated by Loaded, which depends on the
        /// register list, not on this table.
        /// </summary>
        public MotorDB FindMotorDB(UInt16 address)
        {
            MotorDB motorDB = null;
            if (Loaded)
            {
                motorDB = m_MotorDBTable.Find(p => p.Description.Address == address);
            }
            return motorDB;
        }

        /// <summary>
        /// Like GetRegisterValue, this returns 0 for a missing entry as well as for a stored 0.
        /// </summary>
        public int GetMotorDBValue(UInt16 address)
        {
            MotorDB motorDB = null;
            if (Loaded)
            {
                motorDB = m_MotorDBTable.Find(p => p.Description.Address == address);
            }
            if (motorDB != null)
            {
                return motorDB.Value;
            }
            return 0;
        }

        /// <summary>
        /// Writes a motor-DB file to the drive in three ordered steps: write each listed value, ask
        /// the drive to verify, then save. The first failing step returns its own result code.
        /// </summary>
        public MotorDBExportResult ImportMotorDB(VCPComm_V2 comm, string sFileName)
        {
            MotorDBFile file = new MotorDBFile();
            byte ucVerifyResult;

            if (!file.LoadFile(sFileName))
                return MotorDBExportResult.ERROR_LOADFILE;

            // 이전 버전 MotorDB.txt file에는 모터코드가 있기 때문에 MODEL NAME은 설정하지 않는다.
            foreach (var q in file.CmdList)
            {
                // File entries whose address has no loaded motor-DB object are skipped silently. A
                // failed write stops the import, and earlier writes stay on the device.
                MotorDB db = FindMotorDB(q.Address);
                if (db != null && !db.WriteValue(comm, q.Value))
                    return MotorDBExportResult.ERROR_WRITEVALUE;
            }

            // Verification counts as passed only when the command succeeds and the drive reports
            // 0x00. Anything else returns before the save command is sent.
            if (!comm.Command_VerifyDriverParam(out ucVerifyResult) || ucVerifyResult != 0x00)
                return MotorDBExportResult.ERROR_VERIFYFAIL;

            if (!comm.Command_SaveDriverParam())
                return MotorDBExportResult.ERROR_SAVEDEVICE;


            return MotorDBExportResult.SUCCESS;
        }

        /// <summary>
        /// Builds the file contents from this manager's loaded data through MotorDBFile, then
        /// writes them to disk. Each stage has its own result code.
        /// </summary>
        public MotorDBExportResult ExportMotorDB(string sFileName)
        {
            MotorDBFile file = new MotorDBFile();

            // 외부에서 로드 그룹을 지정하지 않으면 모든 MotorDB항목을 읽어온다.
            if (!file.LoadDevice(this))
                return MotorDBExportResult.ERROR_LOADDEVICE;

            if (!file.ExportToFile(sFileName))
                return MotorDBExportResult.ERROR_SAVEFILE;

            return MotorDBExportResult.SUCCESS;
        }

        public void StartMonitoring(VCPComm_V2 comm)
        {
            // A second start while the polling thread is running does nothing, so there is never
            // more than one poller for this instance.
            if (m_threadCyclicUpdate != null && m_threadCyclicUpdate.IsAlive && !m_bRunningThread)
                m_threadCyclicUpdate.Join();
            if (m_threadCyclicUpdate == null || !m_threadCyclicUpdate.IsAlive)
            {
                m_threadCyclicUpdate = new Thread(thrCyclicUpdate);
                // The flag is set before Start, so the new thread's while test sees true on its
                // first check.
                m_bRunningThread = true;
                m_threadCyclicUpdate.Start(comm);
            }
        }

        /// <summary>
        /// Only clears the flag. The thread finishes its current pass and sleep before leaving, so
        /// it can run for up to one more interval after this returns.
        /// </summary>
        public void StopMonitoring()
        {
            m_bRunningThread = false;
        }

        /// <summary>
        /// Polling thread body. Registers are looked up once before the loop, so the register
        /// objects that exist when monitoring starts are the ones refreshed on every pass.
        /// </summary>
        private void thrCyclicUpdate(object arg)
        {
            VCPComm_V2 comm = (VCPComm_V2)arg;
            if (comm == null)
                return;

            Register regCmd = FindRegister(MR_CMD_SPD_L);
            Register regFdb = FindRegister(MR_FDB_SPD_L);
            Register regOp = FindRegister(MR_OP_SPD_L);
            Register regOpDec = FindRegister(MR_OP_SPD_DEC_POS_L);
            Register regConvert = FindRegister(MR_CONV_TRANS_SPD_L);
            Register regConvertDec = FindRegister(MR_CONV_TRANS_SPD_DEC_POS_L);
            Register regLoadFactor = FindRegister(MR_LOAD_FACTOR_L);
            // These two lookups use the internal I/O output status upper and lower addresses,
            // which are polled under the internal-I/O and motion-test flags below.
            Register regExtFDB = FindRegister(MR_INTERNAL_IO_OUT_STS_U);
            Register regExtREF = FindRegister(MR_INTERNAL_IO_OUT_STS_L);

            Register regMDB = FindRegister(MR_PRESENT_OP_DATA_NO_L);
            Register regExtSpd = FindRegister(MR_EXT_ANAL_SPD_SET_L);
            Register regExtVtg = FindRegister(MR_EXT_ANAL_VTG_SET_L);
            Register regTemper = FindRegister(MR_DRIVER_TEMPERATURE_L);
            Register regIoMB = FindRegister(MR_IO_MB_STS_L);
            Register regDrvIn = FindRegister(MR_DRV_IN_CMD_L);
            Register regDrvOut = FindRegister(MR_DRV_OUT_CMD_L);

            // The internal input status upper register is read on every connected pass regardless
            // of flags. IsMotorBusy relies on that cached value.
            Register regInternalIn = FindRegister(MR_INTERNAL_IO_IN_STS_U);
            Register regInternalOut = FindRegister(MR_INTERNAL_IO_IN_STS_L);
            while (m_bRunningThread)
            {
                if (comm.IsConnected)
                {
                    regInternalIn.ReadValue(comm, false);

                    // Some registers are shared between views. For example, feedback and operating
                    // speed are read when either the motion-test flag or the status flag is set,
                    // so each is read at most once per pass.
                    if (UpdateMotionTestRegister || UpdateStatusRegister)
                    {
                        regFdb.ReadValue(comm, false);
                        regOp.ReadValue(comm, false);
                        regOpDec.ReadValue(comm, false);
                        regConvert.ReadValue(comm, false);
                        regConvertDec.ReadValue(comm, false);
                        regLoadFactor.ReadValue(comm, false);
                    }
                    if (UpdateMotionTestRegister || UpdateInternalIORegister)
                    {
                        regExtREF.ReadValue(comm, false);
                    }

                    if (UpdateStatusRegister)
                    {
                        // Command speed and the drive I/O status registers are read only for the
                        // status view.
                        regCmd.ReadValue(comm, false);

                        regMDB.ReadValue(comm, false);
                        regExtSpd.ReadValue(comm, false);
                        regExtVtg.ReadValue(comm, false);
                        regTemper.ReadValue(comm, false);
                        regIoMB.ReadValue(comm, false);
                        regDrvIn.ReadValue(comm, false);
                        regDrvOut.ReadValue(comm, false);
                    }
                    if (UpdateInternalIORegister)
                    {
                        regInternalOut.ReadValue(comm, false);
                        regExtFDB.ReadValue(comm, false);
                    }
                }
                else
                {
                    // While the port stays closed, this fires once per interval and the thread
                    // keeps running until StopMonitoring is called.
                    if (Disconnected != null)
                        Disconnected(this, new EventArgs());
                }
                Thread.Sleep(m_nUpdateInterval);
            }
        }
        /// <summary>
        /// Builds the model text from the comment attached to the product-number register's value.
        /// The comment is split on '|'. Example: comment "X|Y" with motor comment "7" gives "X
        /// (Y-7)" when the motor value itself has a comment, or "X (Y-MN7)" otherwise.
        /// </summary>
        public string GetModelLongName()
        {
            if (Loaded)
            {
                Register regPN = FindRegister(MR_VER_PN_VAL);
                Register regMotor = FindRegister(MR_VER_MOTOR_NO_VAL);
                if (regPN != null && regMotor != null)
                {
                    if (regPN.IsValueContainComment())
                    {
                        // string.Split always returns at least one element, so the ">= 2" and "==
                        // 1" checks cover every case. A comment with no '|' returns just its
                        // trimmed text.
                        string[] items = regPN.Comment().Split('|');
                        if (items.Length >= 2)
                        {
                            if (regMotor.IsValueContainComment())
                                return string.Format("{0} ({1}-{2})", items[0].Trim(), items[1].Trim(), regMotor.Comment());
                            else
                                return string.Format("{0} ({1}-MN{2})", items[0].Trim(), items[1].Trim(), regMotor.Comment());
                        }
                        else if (items.Length == 1)
                        {
                            return string.Format("{0}", items[0].Trim());
                        }
                    }
                    // Reached only when the product-number value has no attached comment.
                    return AlriNo.Properties.Resources.String_Keyword_Model_Unknown;
                }
                return AlriNo.Properties.Resources.String_Keyword_Model_FailedRead; // 불러오기 실패
            }
            return AlriNo.Properties.Resources.String_Keyword_Model_NotLoad; // 불러오기 전
        }
        /// <summary>
        /// Uses the same '|' split as GetModelLongName and returns only the trimmed first part,
        /// with fixed English placeholders instead of resource strings.
        /// </summary>
        public string GetModelShortName()
        {
            if (Loaded)
            {
                Register regPN = FindRegister(MR_VER_PN_VAL);
                if (regPN != null && regPN.IsValueContainComment())
                {
                    string[] items = regPN.Comment().Split('|');
                    if (items.Length >= 1)
                    {
                        return items[0].Trim();
                    }
                }
                return "(Unknown model)"; // 알 수 없음
            }
            return "(Not loaded)"; // 로드되지 않음
        }
        public string GetVersionString()
        {
            if (Loaded)
            {
                // Each version register packs major in the high byte and minor in the low byte.
                // Example: 0x0102 becomes "1.2", so H/W 0x0102 and F/W 0x0305 give "H/W ver.1.2
                // F/W ver.3.5".
                UInt16 nHWVersion = (UInt16)GetRegisterValue(MR_VER_HW_VAL);
                UInt16 nFWVersion = (UInt16)GetRegisterValue(MR_VER_FW_VAL);
                UInt16 nFW2ndVersion = (UInt16)GetRegisterValue(MR_VER_FW_2ND_VAL);
                UInt16 nFWType = (UInt16)GetRegisterValue(MR_VER_FW_TYPE_VAL);
                string sVer = string.Format("H/W ver.{0}.{1}", (byte)(nHWVersion >> 8), (byte)nHWVersion);
                sVer += string.Format(" F/W ver.{0}.{1}", (byte)(nFWVersion >> 8), (byte)nFWVersion);
                // The second firmware version and the firmware type are appended only when
                // non-zero. Zero is treated as not present.
                if (nFW2ndVersion != 0)
                    sVer += string.Format(".{0}.{1}", (byte)(nFW2ndVersion >> 8), (byte)nFW2ndVersion);
                if (nFWType != 0)
                    sVer += string.Format("(type: {0})", nFWType);
                return sVer;
            }
            return "(Not loaded)";
        }
        /// <summary>
        /// 기기의 작동 중 여부를 확인한다.
        /// </summary>
        /// <returns>작동중이면 true</returns>
        public bool IsMotorBusy()
        {
            // Uses the cached value without reading the device, so it is only as fresh as the last
            // Load, Reload or polling pass. Only the values 1 and 2 count as busy.
            if (Loaded)
            {
                Register reg = FindRegister(MR_INTERNAL_IO_IN_STS_U);
                if (reg != null)
                {
                    return (reg.Value == 0x01 || reg.Value == 0x02);
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike IsMotorBusy, this reads the flag register from the device first. It returns true
        /// only for the value 1, and false when the register is not loaded.
        /// </summary>
        public bool IsRebootRequired(VCPComm_V2 comm)
        {
            Register reg = FindRegister(MR_EFFECTIVE_C_D_FLG);
            if (reg != null)
            {
                reg.ReadValue(comm, false);
                return (reg.Value == 0x01);
            }
            return false;
        }
    }
}
