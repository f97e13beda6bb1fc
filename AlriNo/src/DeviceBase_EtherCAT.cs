/*
 * Presents one networked speed controller to the rest of the tool: it builds the drive's internal
 * motion objects and fieldbus objects from a device description, then reads them over the serial
 * link and exposes them as parameters, live status values and commands. The constructor must build
 * both object lists before any status item is made, because status items bind directly to those
 * objects. Load and Reload run on a BackgroundWorker and fill values in place. A cyclic thread
 * then polls a fixed set of objects, unpacks I/O and bus words into bit-status lists, and raises
 * Disconnected whenever the link is down. Jog, stop and mode changes are single object writes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using USB_VCP_V2;

namespace AlriNo
{
    /// <summary>
    /// Works against the VCPComm_V2 link held by the base class, and shares its parameter, status
    /// and history collections with the user interface.
    /// </summary>
    public class DeviceBase_EtherCAT : DeviceBase
    {
        /// <summary>
        /// One entry per distinct index/subindex pair from the description. Parameters and
        /// operation-data items hold references into these same objects, so a value read once is
        /// seen by all of them.
        /// </summary>
        private List<ECATObject> m_lstECATObjectList = new List<ECATObject>();

        // Ether Cat Reserved
        public const ushort ECATOBJID_DEVICENAME = 0x1008;
        public const ushort ECATOBJID_HARDWAREVERSION = 0x1009;
        public const ushort ECATOBJID_SOFTWAREVERSION = 0x100A;
        public const ushort ECATOBJID_STOREPARAMETER = 0x1010;
        public const ushort ECATOBJID_RESTOREPARAMETER = 0x1011;
        public const ushort ECATOBJID_IDENTITY = 0x1018;
        public const ushort ECATOBJID_RXPDO_ASSIGN = 0x1C12;
        public const ushort ECATOBJID_TXPDO_ASSIGN = 0x1C13;

        /// <summary>
        /// Must run after m_DeviceDescription is set. It rebuilds all three collections from
        /// scratch, so calling it again drops earlier parameter objects and their event
        /// subscriptions on this class.
        /// </summary>
        protected void LoadEtherCATObjectDescription()
        {
            // A description that repeats an index/subindex pair already in the list is skipped, so
            // the first one wins.
            m_lstECATObjectList.Clear();

            foreach (DescriptionECATObject desobj in m_DeviceDescription.ECATObjects)
            {
                ECATObject obj = FindECATObject(desobj.Index, desobj.Subindex);
                if (obj == null)
                {
                    obj = new ECATObject(desobj);
                    m_lstECATObjectList.Add(obj);
                }
            }

            // A parameter description whose index/subindex matches no object is silently dropped.
            // Several parameters may wrap the same object.
            m_ParameterList.Clear();
            foreach (DescriptionECATObject desparam in m_DeviceDescription.ECATParameters)
            {
                ECATObject obj = FindECATObject(desparam.Index, desparam.Subindex);
                if (obj != null)
                {
                    ECATObjectParameter param = new ECATObjectParameter(obj, desparam);
                    param.ParameterUpdated += OnParameterUpdated;
                    m_ParameterList.Add(param);
                }
            }

            // Each speed, accel, decel and torque key is a packed index/subindex value resolved by
            // the uint overload of FindECATObject. A key that matches nothing leaves a null in the
            // OperationData item.
            List<OperationData> items = new List<OperationData>();
            for (int i = 0; i < m_DeviceDescription.OpData.OperationDataItems.Count; i++)
            {
                DescriptionOpData.DescOpDataItem item = m_DeviceDescription.OpData.OperationDataItems[i];
                IEditableItem speed = FindECATObject(item.Speed);
                IEditableItem accel = FindECATObject(item.Accel);
                IEditableItem decel = FindECATObject(item.Decel);
                IEditableItem torque = FindECATObject(item.Torque);
                items.Add(new OperationData(item.Name, speed, accel, decel, torque));
            }
            m_lstOperationDataItems = items;
        }

        public List<ECATObject> ECATObjectList => m_lstECATObjectList;

        /// <summary>
        /// Linear search; returns null when the pair is absent.
        /// </summary>
        private ECATObject FindECATObject(ushort index, byte subindex)
        {
            return m_lstECATObjectList.Find(obj => obj.Index == index && obj.Subindex == subindex);
        }

        /// <summary>
        /// The key packs the index above an 8-bit subindex, so index 0x2000 with subindex 3 matches
        /// 0x200003. The same packing is used by ECATObjectParameter.Address.
        /// </summary>
        private ECATObject FindECATObject(uint index_sub)
        {
            return m_lstECATObjectList.Find(obj => ((((uint)obj.Index) << 8) | (uint)obj.Subindex) == index_sub);
        }
        /// <summary>
        /// BackgroundWorker handler. It reads every fieldbus object's value in list order and stops
        /// at the first failed read. It reports false when there is no connection, and true when
        /// nothing was read because the device is not in RUNROM.
        /// </summary>
        protected void LoadECATObjects(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bFinalResult = true;
            int loadCount = 0;

            if (Comm == null || !Comm.IsConnected)
            {
                e.Result = false;
                return;
            }

            // In boot ROM mode no object is read and the result stays true.
            if (IsRUNROM)
            {
                foreach (ECATObject obj in m_lstECATObjectList)
                {
                    if (obj.ReadValue(Comm) == false)
                    {
                        m_UILogger.Error("Loading is cancelled because EtherCAT Object read failed.");
                        bFinalResult = false;
                        break;
                    }

                    // The percentage uses the description's object count, so 3 reads out of 12
                    // objects reports 25. Integer division rounds down.
                    loadCount++;
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        // Report Progress
                        worker.ReportProgress(100 * loadCount / m_DeviceDescription.ECATObjects.Count, (object)LoadingStatus.LOADING);
                    }
                }
                // Runs even after a read failure has broken the loop, so the limits take whatever
                // values the motion objects hold at that point.
                SpeedUpperLimit = m_objSpeedUpperLimit.Value;
                SpeedLowerLimit = m_objSpeedLowerLimit.Value;
            }
            e.Result = bFinalResult;
        }
        /// <summary>
        /// Same read loop as LoadECATObjects, but it tags progress as RELOADING, leaves the speed
        /// limits alone, and raises LoadCompleted itself. The early exit on no connection returns
        /// without raising the event.
        /// </summary>
        protected void ReloadECATObjects(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bFinalResult = true;
            int loadCount = 0;

            if (Comm == null || !Comm.IsConnected)
            {
                e.Result = false;
                return;
            }

            if (IsRUNROM)
            {
                foreach (ECATObject obj in m_lstECATObjectList)
                {
                    if (obj.ReadValue(Comm) == false)
                    {
                        m_UILogger.Error("Loading is cancelled because EtherCAT Object read failed.");
                        bFinalResult = false;
                        break;
                    }

                    loadCount++;
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        // Report Progress
                        worker.ReportProgress(100 * loadCount / m_DeviceDescription.ECATObjects.Count, (object)LoadingStatus.RELOADING);
                    }
                }
            }

            e.Result = bFinalResult;

            // Reload also raises LoadCompleted after this step, so subscribers see the event more
            // than once per reload.
            if (LoadCompleted != null)
            {
                LoadCompleted(this, new ResultEventArgs() { Result = bFinalResult });
            }
        }

        /// <summary>
        /// The values below are snapshots written only by the cyclic RUNROM thread from each
        /// successful fieldbus watch. They keep their last values while a watch fails or the link
        /// is down.
        /// </summary>
        public byte ECAT_AlStatus => m_nAlStatus;
        public ushort ECAT_ControlWord => m_wControlWord;
        public ushort ECAT_StatusWord => m_wStatusWord;
        public sbyte ECAT_ModeofOperation => m_nModeOfOperation;
        public sbyte ECAT_ModeofOperationDisplay => m_nModeOfOperationDisplay;
        public ushort ECAT_ErrorCode => m_wErrorCode;
        public uint ECAT_DigitalInputs => m_uDigitalInputs;
        public uint ECAT_DigitalOutputs => m_uDigitalOutputs;

        /// <summary>
        /// Application-layer state codes. The cyclic thread compares only the low nibble of the
        /// reported state against them.
        /// </summary>
        public const byte ECM_BOOT = 0x03;
        public const byte ECM_INIT = 0x01;
        public const byte ECM_PREOP = 0x02;
        public const byte ECM_SAFEOP = 0x04;
        public const byte ECM_OP = 0x08;

        private byte m_nAlStatus = 0;
        private ushort m_wControlWord = 0;
        private ushort m_wStatusWord = 0;
        private sbyte m_nModeOfOperation = 0;
        private sbyte m_nModeOfOperationDisplay = 0;
        private ushort m_wErrorCode = 0;
        private UInt32 m_uDigitalInputs = 0;
        private UInt32 m_uDigitalOutputs = 0;

        /// <summary>
        /// Set once in the constructor. Every object list, status table, category map and history
        /// size comes from it.
        /// </summary>
        private readonly DescriptionDevice_EtherCAT m_DeviceDescription;

        /// <summary>
        /// Cached by name in LoadMotionObjectDescription. Each stays null when the description has
        /// no object of that name, and the command and jog members check for this.
        /// </summary>
        private MotionObject m_objModeOp;
        private MotionObject m_objDisplayOp;
        private MotionObject m_objCommand;
        private MotionObject m_objJogSpeed;
        private MotionObject m_objJogAccelTime;
        private MotionObject m_objJogDecelTime;
        private MotionObject m_objJogTorqueLimit;
        private MotionObject m_objSpeedUpperLimit;
        private MotionObject m_objSpeedLowerLimit;

        /// <summary>
        /// Category ids are returned in the order the dictionary enumerates its keys.
        /// </summary>
        public override int[] GetParameterCategoryList()
        {
            List<int> lstCats = new List<int>();
            foreach (int key in m_DeviceDescription.ECATParameterCategory.Keys) lstCats.Add(key);
            return lstCats.ToArray();
        }
        public override string GetParameterCategoryName(int category)
        {
            if (m_DeviceDescription.ECATParameterCategory.ContainsKey(category)) return m_DeviceDescription.ECATParameterCategory[category];
            return "";
        }

        /// <summary>
        /// Handler attached to every parameter. It copies assignment parameters into the matching
        /// direct I/O pin entries, so the pin lists always show the current assignment.
        /// </summary>
        public void OnParameterUpdated(object sender, ParameterUpdatedEventArgs e)
        {
            if (e != null)
            {
                ECATObjectParameter obj = (ECATObjectParameter)e.Item;
                // Subindex 0 is excluded, so subindex 1 maps to pin 0, subindex 2 to pin 1, and so
                // on. A subindex beyond the pin count is ignored.
                if (obj.Index == 0x3022/*EAVAASSIGN*/ && obj.Subindex > 0)
                {
                    // Subindex is known to be at least 1 here, so the unsigned subtraction cannot
                    // wrap.
                    UInt32 index = obj.Subindex - 1u;
                    if (index < m_DirectInputStatus.Count) m_DirectInputStatus[(int)index].AssignValue = obj.Value;
                }
                else if (obj.Index == 0x3024/*EAVBASSIGN*/ && obj.Subindex > 0)
                {
                    UInt32 index = obj.Subindex - 1u;
                    if (index < m_DirectOutputStatus.Count) m_DirectOutputStatus[(int)index].AssignValue = obj.Value;
                }
            }
        }

        /// <summary>
        /// Writes a fixed 4-byte argument to subindex 1 of the store object, with 100 as the final
        /// argument of the call. Success needs both the transfer to succeed and a zero error code
        /// from the drive.
        /// </summary>
        public override bool SaveParameters()
        {
            byte[] arg = { 0x73, 0x61, 0x76, 0x65 };
            ushort errcode = 0;
            return Comm.Command_ECAT_WriteObjectBuffer(ECATOBJID_STOREPARAMETER, 1, arg, 4, out errcode, 100) && errcode == 0;
        }
        public RESULT_LOADFILE LoadParameterFile(string filename)
        {
            return RESULT_LOADFILE.SUCCESS;
        }
        public bool SaveParameterToFile(string filename)
        {
            return false;
        }
        /// <summary>
        /// Editable view of one fieldbus object. Limits, names, comments and defaults come from the
        /// description; the value, loaded and modified state come from the shared ECATObject.
        /// </summary>
        public class ECATObjectParameter : IEditableItem
        {
            public event System.EventHandler<ParameterUpdatedEventArgs> ParameterUpdated;

            private readonly ECATObject m_Object;
            private readonly DescriptionECATObject m_Description;

            public ECATObject Object => m_Object;
            /// <summary>
            /// Same packing as FindECATObject(uint): index 0x2000, subindex 3 gives 0x200003.
            /// </summary>
            public UInt32 Address => (UInt32)m_Description.Index << 8 | m_Description.Subindex;
            public string AddressString => string.Format("Index 0x{0:X4} sub {1}", m_Description.Index, m_Description.Subindex);
            public ushort Index => m_Description.Index;
            public byte Subindex => m_Description.Subindex;
            public string Name => m_Description.Name;
            public int Category => m_Description.Category;
            public bool IsReadonly => m_Description.IsReadonly;
            public EFFECTIVE Effective => m_Description.Effective;
            public bool CheckRange => m_Description.CheckRange;
            /// <summary>
            /// With range checking on, a minimum of 0, a maximum of 100 and unit "ms" gives "0 ~
            /// 100 ms". An empty unit gives "0 ~ 100", and range checking off gives an empty
            /// string.
            /// </summary>
            public string RangeDesc => m_Description.CheckRange == false ? "" : string.Format("{0} ~ {1}{2}", m_Description.MinValue, m_Description.MaxValue, m_Description.Unit.Length > 0 ? string.Format(" {0}", m_Description.Unit) : "");
            public int DefaultValue => m_Description.DefaultValue;
            public COMMENT_TYPE CommentType => m_Description.CommentType;
            public Dictionary<int, string> CommentDictionary => m_Description.ValueCommentDictionary;

            public int Value => m_Object.Value;
            public bool Loaded => m_Object.Loaded;
            public bool Modified => m_Object.Modified;
            /// <summary>
            /// Compares the raw current value with the raw default, so an object that has never
            /// been read compares its initial value.
            /// </summary>
            public bool SameWithDefaultValue => m_Object.Value == m_Description.DefaultValue;

            public ECATObjectParameter(ECATObject obj, DescriptionECATObject paramdesc)
            {
                m_Object = obj;
                m_Description = paramdesc;
                obj.ECATObjectValueUpdated += OnObjectValueUpdated;
            }
            public override string ToString()
            {
                return m_Description.ConvertToString(m_Object.Value);
            }
            public string Comment()
            {
                return m_Description.ConvertToComment(m_Object.Value);
            }
            public string ConvertToComment(int value)
            {
                return m_Description.ConvertToComment(value);
            }
            public bool IsValueContainComment()
            {
                if (m_Description.CommentType == COMMENT_TYPE.VALUES)
                {
                    if (m_Description.ValueCommentDictionary.ContainsKey(m_Object.Value)) return true;
                }
                return false;
            }
            public bool IsValueContainComment(int value)
            {
                if (m_Description.CommentType == COMMENT_TYPE.VALUES)
                {
                    if (m_Description.ValueCommentDictionary.ContainsKey(value)) return true;
                }
                return false;
            }
            /// <summary>
            /// ParameterUpdated is raised only when a successful read changes the value. A failed
            /// read returns false and raises nothing.
            /// </summary>
            public bool ReadValue(VCPComm_V2 comm, bool bPrintLog = false)
            {
                int oldvalue = m_Object.Value;
                if (m_Object.ReadValue(comm, bPrintLog))
                {
                    // The handler registered in the constructor also raises ParameterUpdated
                    // whenever the object reports its own update.
                    if (m_Object.Value != oldvalue)
                    {
                        if (ParameterUpdated != null) ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
                    }
                    return true;
                }
                return false;
            }
            public bool WriteValue(VCPComm_V2 comm, int newvalue)
            {
                int oldvalue = m_Object.Value;
                if (m_Object.WriteValue(comm, newvalue))
                {
                    if (m_Object.Value != oldvalue)
                    {
                        if (ParameterUpdated != null) ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
                    }
                    return true;
                }
                return false;
            }
            public void ClearModified()
            {
                m_Object.ClearModified();
            }
            public bool IsInRange(int value)
            {
                if (m_Description.CheckRange == false) return true;
                if (value < m_Description.MinValue || value > m_Description.MaxValue) return false;
                return true;
            }

            /// <summary>
            /// Forwards updates of the shared object from any source, including writes made through
            /// another parameter or item that wraps the same object.
            /// </summary>
            private void OnObjectValueUpdated(object sender, EventArgs e)
            {
                if (ParameterUpdated != null) ParameterUpdated(this, new ParameterUpdatedEventArgs(this));
            }
        }
        /// <summary>
        /// Live display item bound to one fieldbus object. It refreshes its text and raw value only
        /// when the object's value actually changes.
        /// </summary>
        public class PositionItemECATObjectValue : PositionItemIntValue
        {
            private readonly ECATObject m_ECATObject;
            /// <summary>
            /// int.MaxValue is only a starting value; the constructor replaces it with the object's
            /// current value.
            /// </summary>
            private int m_value = int.MaxValue;

            public PositionItemECATObjectValue(ECATObject obj)
            {
                m_ECATObject = obj;
                m_ECATObject.ECATObjectValueUpdated += OnObjectValueUpdated;

                // The initial text comes from the object's own formatting. Later changes also use
                // ToString, so text and raw value stay in step.
                m_value = m_ECATObject.Value;
                this.Value = m_ECATObject.ToString();
                this.RawValue = m_value;
            }

            private void OnObjectValueUpdated(object sender, EventArgs e)
            {
                if (m_value != m_ECATObject.Value)
                {
                    m_value = m_ECATObject.Value;
                    this.Value = m_ECATObject.ToString();
                    this.RawValue = m_value;
                }
            }
        }
        /// <summary>
        /// Live display item bound to a motion object, with optional integer scaling of the text
        /// shown. The raw value is never scaled.
        /// </summary>
        public class PositionItemMotionObjectValue : PositionItemIntValue
        {
            private readonly MotionObject m_object;
            private readonly SCALEOPERATOR m_ScaleOperator;
            private readonly int m_nScaleValue;
            private int m_value = int.MaxValue;

            public PositionItemMotionObjectValue(MotionObject obj)
            {
                m_object = obj;
                m_object.MotionObjectValueUpdated += OnObjectValueUpdated;

                m_value = m_object.Value;
                this.Value = m_object.ToString();
                this.RawValue = m_value;
                m_ScaleOperator = SCALEOPERATOR.NONE;
                m_nScaleValue = 1;
            }
            public PositionItemMotionObjectValue(MotionObject obj, SCALEOPERATOR scale, int nScaleValue)
            {
                m_object = obj;
                m_object.MotionObjectValueUpdated += OnObjectValueUpdated;

                m_value = m_object.Value;
                this.Value = m_object.ToString();
                this.RawValue = m_value;
                m_ScaleOperator = scale;
                m_nScaleValue = nScaleValue;
            }

            /// <summary>
            /// Runs on every update the object reports, but changes the item only when the value
            /// differs from the last one seen. The constructor shows ToString, so comment or scale
            /// formatting first appears after the first change.
            /// </summary>
            private void OnObjectValueUpdated(object sender, EventArgs e)
            {
                if (m_value != m_object.Value)
                {
                    m_value = m_object.Value;
                    // Comment text takes priority over scaling. Otherwise MULTIPLY by 10 turns 25
                    // into "250", and DIVIDE by 1000 turns 12500 into "12.50", always with two
                    // decimals.
                    if (m_object.CommentType != COMMENT_TYPE.NONE) this.Value = m_object.ConvertToComment(m_value);
                    else if (m_ScaleOperator == SCALEOPERATOR.NONE) this.Value = m_object.ToString();
                    else if (m_ScaleOperator == SCALEOPERATOR.MULTIPLY) this.Value = (m_value * m_nScaleValue).ToString();
                    else if (m_ScaleOperator == SCALEOPERATOR.DIVIDE) this.Value = ((float)m_value / (float)m_nScaleValue).ToString("F2");
                    this.RawValue = m_value;
                }
            }
        }


        /// <summary>
        /// Replaced by LoadMotionObjects with only the objects whose attributes were read, so its
        /// contents can shrink after a load.
        /// </summary>
        private List<MotionObject> m_MotionObjects = new List<MotionObject>();

        /// <summary>
        /// Order matters here. The motion objects must exist before any FindMotionObject call,
        /// because lookups return null while the list is empty.
        /// </summary>
        public DeviceBase_EtherCAT(VCPComm_V2 comm, DescriptionDevice_EtherCAT devdesc) : base(comm, devdesc.DeviceInformation)
        {
            m_DeviceDescription = devdesc;
            // The fieldbus description load is independent of motion objects, but both must finish
            // before status items are bound.
            LoadMotionObjectDescription();
            LoadEtherCATObjectDescription();

            // These shared items are created once, so the same instance appears in every status
            // table that refers to its code.
            this.CommandSpeed = new PositionItemMotionObjectValue(FindMotionObject("OBJ_G_CMDVEL"));
            this.FeedbackSpeed = new PositionItemMotionObjectValue(FindMotionObject("OBJ_G_ACTVEL"));
            this.PresentAlarm = new PositionItemDictionaryValue(devdesc.AlarmCodeTable);
            this.PresentWarning = new PositionItemDictionaryValue(devdesc.WarningCodeTable);
            this.PresentCommError = null;
            this.OperationNo = new PositionItemMotionObjectValue(FindMotionObject("OBJ_MM_SELOP"));
            this.LoadFactor = new PositionItemMotionObjectValue(FindMotionObject("OBJ_CUR_LOAD"));
            this.Temperature = new PositionItemMotionObjectValue(FindMotionObject("OBJ_CUR_TEMP"));
            // The analog input is shown divided by 1000 with two decimals, while its raw value
            // stays unscaled.
            this.AnalogVoltage = new PositionItemMotionObjectValue(FindMotionObject("OBJ_AIN0_VOLT"), SCALEOPERATOR.DIVIDE, 1000);

            // Builds the speed-test status table as parallel lists: m_PositionStatusInfo[i]
            // describes m_PositionStatusValue[i].
            foreach (POSITIONITEM_INFO psinfo in devdesc.SpeedTestPositionStatus.PositionStatus)
            {
                m_PositionStatusInfo.Add(new PositionItemInfo(psinfo));

                PositionItemValue psValue = null;
                // Fixed codes map to the shared items above; for example, code 0x00010005 reuses
                // LoadFactor.
                switch (psinfo.Code)
                {
                    case 0x00010001: psValue = this.CommandSpeed; break;
                    case 0x00010002: psValue = this.FeedbackSpeed; break;
                    case 0x00010005: psValue = this.LoadFactor; break;
                    case 0x00010006: psValue = this.Temperature; break;
                    case 0x00010007: psValue = this.OperationNo; break;
                    case 0x00010008: psValue = this.AnalogVoltage; break;
                    default:
                        // Codes below 0xFFFF are taken as motion object addresses and get their
                        // own bound item.
                        if (psinfo.Code < 0xFFFF)
                        {
                            MotionObject obj = this.FindMotionObject((UInt16)psinfo.Code);
                            if (obj != null) psValue = new PositionItemMotionObjectValue(obj);
                        }
                        // An unknown code, or an address with no object, gets an unbound
                        // placeholder whose type follows the description's value type.
                        if (psValue == null)
                        {
                            if (psinfo.ValueType == VALUETYPE.FLOAT) psValue = new PositionItemFloatValue();
                            else psValue = new PositionItemIntValue();
                        }
                        break;
                }
                m_PositionStatusValue.Add(psValue);
            }

            // Bit items are only created here; the cyclic thread does not update this list.
            foreach (BITITEM_INFO biinfo in devdesc.SpeedTestAxisStatus.BitStatus) m_AxisStatus.Add(new BitItemStatus(biinfo));

            // Builds the drive status table with the same code mapping as the speed-test table,
            // into the m_DriveStatusInfo / m_DriveStatusValue pair.
            foreach (POSITIONITEM_INFO psinfo in devdesc.SpeedStatusPositionStatus.PositionStatus)
            {
                m_DriveStatusInfo.Add(new PositionItemInfo(psinfo));

                PositionItemValue psValue = null;
                switch (psinfo.Code)
                {
                    case 0x00010001: psValue = this.CommandSpeed; break;
                    case 0x00010002: psValue = this.FeedbackSpeed; break;
                    case 0x00010005: psValue = this.LoadFactor; break;
                    case 0x00010006: psValue = this.Temperature; break;
                    case 0x00010007: psValue = this.OperationNo; break;
                    case 0x00010008: psValue = this.AnalogVoltage; break;
                    default:
                        if (psinfo.Code < 0xFFFF)
                        {
                            MotionObject obj = this.FindMotionObject((UInt16)psinfo.Code);
                            if (obj != null) psValue = new PositionItemMotionObjectValue(obj);
                        }
                        if (psValue == null)
                        {
                            if (psinfo.ValueType == VALUETYPE.FLOAT) psValue = new PositionItemFloatValue();
                            else psValue = new PositionItemIntValue();
                        }
                        break;
                }
                m_DriveStatusValue.Add(psValue);
            }

            // Direct input and output pins both receive the combined DirectIO word each cycle. The
            // NET lists receive the command and split status words.
            foreach (IOPIN_INFO ioinfo in devdesc.SpeedStatusDirectInput.BitStatus) m_DirectInputStatus.Add(new IOPinItemStatus(ioinfo));
            foreach (IOPIN_INFO ioinfo in devdesc.SpeedStatusDirectOutput.BitStatus) m_DirectOutputStatus.Add(new IOPinItemStatus(ioinfo));
            foreach (BITITEM_INFO biinfo in devdesc.SpeedStatusNETCommand.BitStatus) m_NETCommandStatus.Add(new BitItemStatus(biinfo));
            foreach (BITITEM_INFO biinfo in devdesc.SpeedStatusNETStatus1.BitStatus) m_NETStatusStatus1.Add(new BitItemStatus(biinfo));
            foreach (BITITEM_INFO biinfo in devdesc.SpeedStatusNETStatus2.BitStatus) m_NETStatusStatus2.Add(new BitItemStatus(biinfo));
            // All three histories are fixed-size arrays sized from the description; their entries
            // start as null.
            AlarmHistory = new HistoryItemInfo[devdesc.ErrorHistoryCount];
            WarningHistory = new HistoryItemInfo[devdesc.ErrorHistoryCount];
            CommErrorHistory = new HistoryItemInfo[devdesc.ErrorHistoryCount];
        }
        public override event EventHandler<EventArgs> Disconnected;
        public override DescriptionDevice DeviceDescription => m_DeviceDescription;
        /// <summary>
        /// Combines the device name, the model name when it is non-empty, and the motor number. The
        /// motor number uses its comment text when the description has one; otherwise it is
        /// prefixed with MN. For example, device "D", model "M" and motor number 5 with no comment
        /// give "D (M-MN5)".
        /// </summary>
        public override string GetModelLongName()
        {
            string strModelName = "";
            DescriptionMotionObject mnodesc = m_DeviceDescription.MotionObjects.Find(x => x.Name.Equals("OBJ_DRV_MOTORNO"));

            if (m_DeviceDescription.DeviceInformation.ModelName.Length > 0)
            {
                if (mnodesc.IsValueContainComment(m_nMotorNo))
                {
                    strModelName = string.Format("{0} ({1}-{2})", m_DeviceDescription.DeviceInformation.DeviceName, m_DeviceDescription.DeviceInformation.ModelName, mnodesc.ConvertToComment(m_nMotorNo));
                }
                else strModelName = string.Format("{0} ({1}-MN{2})", m_DeviceDescription.DeviceInformation.DeviceName, m_DeviceDescription.DeviceInformation.ModelName, m_nMotorNo);
            }
            else
            {
                if (mnodesc.IsValueContainComment(m_nMotorNo))
                {
                    strModelName = string.Format("{0} ({1})", m_DeviceDescription.DeviceInformation.DeviceName, mnodesc.ConvertToComment(m_nMotorNo));
                }
                else strModelName = string.Format("{0} (MN{1})", m_DeviceDescription.DeviceInformation.DeviceName, m_nMotorNo);
            }

            return strModelName;
        }
        public List<MotionObject> MotionObjects => m_MotionObjects;
        /// <summary>
        /// Returns true when the transfer succeeds. The drive's error code is not examined, and the
        /// 32-bit reply is stored as int.
        /// </summary>
        public override bool ReadMotorDBValue(MotorDB mdb, bool bPrintLog = true)
        {
            UInt16 errcode;
            UInt32 value;
            if (this.Comm.Command_Netbase_Command(2, mdb.Address, 0, out errcode, out value) == false) return false;
            mdb.UpdateValue((int)value);
            return true;
        }
        /// <summary>
        /// On a successful transfer the local entry takes the requested value, not a value read
        /// back from the drive.
        /// </summary>
        public override bool WriteMotorDBValue(MotorDB mdb, int value)
        {
            UInt16 errcode;
            UInt32 valueOut;
            if (this.Comm.Command_Netbase_Command(1, mdb.Address, (UInt32)value, out errcode, out valueOut) == false) return false;
            mdb.UpdateValue(value);
            return true;
        }
        /// <summary>
        /// Matches on Address, and returns null whenever the list is empty, since Loaded is false
        /// then.
        /// </summary>
        public MotionObject FindMotionObject(UInt16 object_id)
        {
            MotionObject obj = null;
            if (this.Loaded == true)
            {
                obj = m_MotionObjects.Find(p => p.Address == object_id);
            }
            return obj;
        }
        public MotionObject FindMotionObject(string name)
        {
            MotionObject obj = null;
            if (this.Loaded == true)
            {
                obj = m_MotionObjects.Find(p => p.Name.Equals(name));
            }
            return obj;
        }
        /// <summary>
        /// BackgroundWorker entry point that runs the motion, fieldbus and motor DB loads in that
        /// order, then raises LoadCompleted.
        /// </summary>
        public override void Load(object sender, DoWorkEventArgs e)
        {
            bool bFinalResult = true;
            if (Comm == null || !Comm.IsConnected || m_DeviceDescription == null)
            {
                e.Result = false;
                return;
            }
            // Each step called below writes e.Result itself; a false from any step is kept in
            // bFinalResult.
            e.Result = bFinalResult;

            // Motion objects come first, so the speed limit objects have their attributes before
            // LoadECATObjects reads them.
            LoadMotionObjects(sender, e);
            if (e.Result as bool? == false) bFinalResult = false;
            LoadECATObjects(sender, e);
            if (e.Result as bool? == false) bFinalResult = false;
            LoadMotorDB(sender, e);
            if (e.Result as bool? == false) bFinalResult = false;
            e.Result = bFinalResult;

            // Raised with bFinalResult, which is false when any step above failed.
            if (LoadCompleted != null) LoadCompleted(this, new ResultEventArgs() { Result = bFinalResult });
        }
        /// <summary>
        /// Refreshes values of the already-built objects in the same order as Load, then raises
        /// LoadCompleted.
        /// </summary>
        public override void Reload(object sender, DoWorkEventArgs e)
        {
            bool bFinalResult = true;
            if (Comm == null || !Comm.IsConnected || m_DeviceDescription == null)
            {
                e.Result = false;
                return;
            }
            e.Result = bFinalResult;

            // The motion and fieldbus reload steps raise LoadCompleted themselves, so a reload
            // raises it from each of them and again below.
            ReloadMotionObjects(sender, e);
            ReloadECATObjects(sender, e);
            ReloadMotorDB(sender, e);

            // No event is raised when the early check fails; only e.Result reports it.
            if (LoadCompleted != null) LoadCompleted(this, new ResultEventArgs() { Result = bFinalResult });
        }
        /// <summary>
        /// Creates one MotionObject per description, then caches the objects that commands, jog
        /// settings and speed limits use.
        /// </summary>
        protected void LoadMotionObjectDescription()
        {
            m_MotionObjects.Clear();
            foreach (DescriptionMotionObject desc in m_DeviceDescription.MotionObjects)
            {
                // For the first description the list is empty, so this lookup returns null. Later
                // descriptions are skipped when their ID matches an existing object's Address.
                MotionObject obj = FindMotionObject(desc.ID);
                if (obj == null)
                {
                    obj = new MotionObject(desc);
                    m_MotionObjects.Add(obj);
                }
            }
            // These lookups rely on the list being non-empty; with no descriptions all of them
            // stay null.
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
        /// Reads each motion object's attributes from the drive. Objects whose read fails are left
        /// out of the rebuilt list, and the loop continues instead of stopping.
        /// </summary>
        protected void LoadMotionObjects(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bFinalResult = true;
            int loadCount = 0;

            if (Comm == null || !Comm.IsConnected)
            {
                e.Result = false;
                return;
            }

            // Collects the survivors. It only replaces m_MotionObjects in RUNROM mode, so in boot
            // ROM the full description list stays.
            List<MotionObject> list = new List<MotionObject>();
            PACKET_V2_MOTIONOBJECT.MOBJINFO info = new PACKET_V2_MOTIONOBJECT.MOBJINFO();
            if (IsRUNROM)
            {
                foreach (MotionObject obj in m_MotionObjects)
                {
                    // UpdateAttributes takes the returned info for this object only when the read
                    // succeeds.
                    if (Comm.Command_MObject_ReadInfo((UInt16)obj.Address, out info)) { obj.UpdateAttributes(info); list.Add(obj); }

                    loadCount++;
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        // Report Progress
                        worker.ReportProgress(100 * loadCount / m_DeviceDescription.MotionObjects.Count, (object)LoadingStatus.LOADING);
                    }
                }
                // Taken from the cached objects before the list swap; the cached references stay
                // valid even when an object is left out of the new list.
                SpeedUpperLimit = m_objSpeedUpperLimit.Value;
                SpeedLowerLimit = m_objSpeedLowerLimit.Value;
                // The list is replaced only after the loop, so it is not changed while the foreach
                // runs over it.
                m_MotionObjects = list;
            }

            e.Result = bFinalResult;
        }
        /// <summary>
        /// Re-reads every motion object's value and stops at the first failure, logging it. It
        /// raises LoadCompleted, but not on the early no-connection exit.
        /// </summary>
        protected void ReloadMotionObjects(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bFinalResult = true;
            int loadCount = 0;

            if (Comm == null || !Comm.IsConnected)
            {
                e.Result = false;
                return;
            }

            if (IsRUNROM)
            {
                foreach (MotionObject obj in m_MotionObjects)
                {
                    if (obj.ReadValue(Comm) == false)
                    {
                        m_UILogger.Error("Loading is cancelled because internal Object read failed.");
                        bFinalResult = false;
                        break;
                    }

                    loadCount++;
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        // Report Progress
                        worker.ReportProgress(100 * loadCount / m_DeviceDescription.MotionObjects.Count, (object)LoadingStatus.RELOADING);
                    }
                }
            }

            e.Result = bFinalResult;

            if (LoadCompleted != null)
            {
                LoadCompleted(this, new ResultEventArgs() { Result = bFinalResult });
            }
        }
        /// <summary>
        /// Any motion object in the list counts as loaded, including the unread objects built by
        /// the constructor. This is why lookups work before Load runs.
        /// </summary>
        public override bool Loaded => m_MotionObjects.Count > 0 ? true : false;
        public override event EventHandler<ResultEventArgs> LoadCompleted;

        /// <summary>
        /// Thread body that picks the polling loop for the current ROM mode once, at start.
        /// </summary>
        protected override void thrCyclicUpdate(object arg)
        {
            if (Comm == null) return;

            if (IsRUNROM) thrCyclicUpdateRUNROM(arg);
            else thrCyclicUpdateBootROM(arg);
        }
        /// <summary>
        /// Polls 15 motion objects and the fieldbus state every m_nUpdateInterval until
        /// m_bRunningThread is cleared. Results are pushed into the objects, which then notify
        /// their bound display items.
        /// </summary>
        protected void thrCyclicUpdateRUNROM(object arg)
        {
            // These local references point at the same objects as slots 9 to 14 of
            // m_UpdateObjects, so they already hold the values refreshed each cycle.
            MotionObject m_objDirectIO = FindMotionObject("OBJ_GINPUT");
            MotionObject m_objDirectOutput = FindMotionObject("OBJ_GOUTPUT");
            MotionObject m_objNETCommand = FindMotionObject("OBJ_MM_COMMAND");
            MotionObject m_objNETStatus = FindMotionObject("OBJ_MM_STATUS");
            MotionObject m_objErrorCode = FindMotionObject("OBJ_ERR_CODE");

            // Slot order defines the tag order of the bulk watch. values[i] is applied to
            // m_UpdateObjects[i], so the two must stay aligned.
            MotionObject[] m_UpdateObjects = new MotionObject[15];
            // Both arrays have room for 30 entries. Only the first 15 are filled, and the rest
            // stay zero.
            UInt16[] tags = new UInt16[30];
            int[] values = new int[30];

            DateTime dt_lastupdate = DateTime.Now.AddMilliseconds(m_nUpdateInterval);
            ECATMonitorPack state_ECAT = new ECATMonitorPack();
            bool use_bulkwatch = true;

            m_UpdateObjects[0] = FindMotionObject("OBJ_CMDVEL");
            m_UpdateObjects[1] = FindMotionObject("OBJ_ACTVEL");
            m_UpdateObjects[2] = FindMotionObject("OBJ_G_CMDVEL");
            m_UpdateObjects[3] = FindMotionObject("OBJ_G_ACTVEL");
            m_UpdateObjects[4] = FindMotionObject("OBJ_MODE_OP");
            m_UpdateObjects[5] = FindMotionObject("OBJ_DISP_OP");
            m_UpdateObjects[6] = FindMotionObject("OBJ_CUR_LOAD");
            m_UpdateObjects[7] = FindMotionObject("OBJ_CUR_TEMP");
            m_UpdateObjects[8] = FindMotionObject("OBJ_AIN0_VOLT");
            m_UpdateObjects[9] = FindMotionObject("OBJ_GINPUT");
            m_UpdateObjects[10] = FindMotionObject("OBJ_GOUTPUT");
            m_UpdateObjects[11] = FindMotionObject("OBJ_MM_COMMAND");
            m_UpdateObjects[12] = FindMotionObject("OBJ_MM_STATUS");
            m_UpdateObjects[13] = FindMotionObject("OBJ_MM_SELOP");
            m_UpdateObjects[14] = FindMotionObject("OBJ_ERR_CODE");

            // Every name above must resolve to an object, since ObjectIndex is read from each
            // slot.
            for (int i = 0; i < m_UpdateObjects.Length; i++)
            {
                tags[i] = m_UpdateObjects[i].ObjectIndex;
                values[i] = 0;
            }

            if (Comm == null) return;
            // A single probe decides the mode for the thread's lifetime. If the first bulk watch
            // fails, every later cycle reads objects one by one.
            if (!Comm.Command_MObject_WatchObjects(tags, out values)) use_bulkwatch = false;
            while (m_bRunningThread)
            {
                if (Comm.IsConnected)
                {
                    if (use_bulkwatch)
                    {
                        // A failed bulk watch leaves all 15 objects at their previous values for
                        // this cycle.
                        if (Comm.Command_MObject_WatchObjects(tags, out values))
                        {
                            for (int i = 0; i < m_UpdateObjects.Length; i++)
                            {
                                m_UpdateObjects[i].UpdateValue(values[i]);
                            }
                        }
                    }
                    else
                    {
                        // Read results are ignored, so a failed object simply keeps its old value.
                        foreach (MotionObject obj in m_UpdateObjects) obj.ReadValue(Comm);
                    }

                    // The code values shown below are computed every connected cycle, even if this
                    // cycle's reads failed.
                    PresentAlarm.IntValue = m_objErrorCode.Value;
                    // Packs inputs into the low byte and outputs into the high byte: inputs 0x05
                    // with outputs 0x03 give 0x0305. Bits above 16 are dropped by the cast.
                    DirectIO = (ushort)(m_objDirectIO.Value | (m_objDirectOutput.Value << 8));
                    NETCommand = (ushort)m_objNETCommand.Value;
                    // The 32-bit status word is split in two: 0x00120034 gives NETStatus1 0x0034
                    // and NETStatus2 0x0012.
                    NETStatus1 = (ushort)m_objNETStatus.Value;
                    NETStatus2 = (ushort)(m_objNETStatus.Value >> 16);

                    for (int i = 0; i < m_DirectInputStatus.Count; i++) m_DirectInputStatus[i].UpdateValue(DirectIO);
                    for (int i = 0; i < m_DirectOutputStatus.Count; i++) m_DirectOutputStatus[i].UpdateValue(DirectIO);
                    for (int i = 0; i < m_NETCommandStatus.Count; i++) m_NETCommandStatus[i].UpdateValue(NETCommand);
                    for (int i = 0; i < m_NETStatusStatus1.Count; i++) m_NETStatusStatus1[i].UpdateValue(NETStatus1);
                    for (int i = 0; i < m_NETStatusStatus2.Count; i++) m_NETStatusStatus2[i].UpdateValue(NETStatus2);

                    if (Comm.Command_ECAT_WatchObjects(out state_ECAT))
                    {
                        m_nAlStatus = state_ECAT.AlStatus;

                        // Remote control is allowed only while the low nibble of the state is 0 or
                        // 1, which is below ECM_PREOP. A failed watch leaves the previous setting
                        // in place.
                        if ((m_nAlStatus & 0xF) < 2) m_bRemoteControlAvailable = true;
                        else m_bRemoteControlAvailable = false;

                        m_wControlWord = state_ECAT.ControlWord;
                        m_wStatusWord = state_ECAT.StatusWord;
                        m_nModeOfOperation = state_ECAT.ModeofOp;
                        m_nModeOfOperationDisplay = state_ECAT.ModeofDp;
                        m_wErrorCode = state_ECAT.ErrorCode;
                        m_uDigitalInputs = state_ECAT.DigitalInput;
                        m_uDigitalOutputs = state_ECAT.DigitalOutput;                        
                    }
                }
                else
                {
                    // Notify disconnection by invoking Disconnect event
                    this.Disconnected?.Invoke(this, new System.EventArgs());
                }

                // Sleeps in 10 ms steps so that clearing m_bRunningThread ends the thread within
                // about 10 ms.
                while (m_bRunningThread)
                {
                    Thread.Sleep(10);
                    if (DateTime.Now > dt_lastupdate) break;
                }
                // The deadline advances by a fixed step instead of from the current time, so the
                // period does not drift. After an overrun, cycles run back to back until the
                // deadline catches up.
                dt_lastupdate = dt_lastupdate.AddMilliseconds(m_nUpdateInterval);
            }
        }
        /// <summary>
        /// Boot ROM loop: it only sends a keep-alive each interval, ignores the reply, and keeps
        /// remote control unavailable. Disconnected is raised on every interval while the link is
        /// down.
        /// </summary>
        protected void thrCyclicUpdateBootROM(object arg)
        {
            DateTime dt_lastupdate = DateTime.Now.AddMilliseconds(m_nUpdateInterval);
            bool noknok;
            m_bRemoteControlAvailable = false;

            if (Comm == null) return;
            while (m_bRunningThread)
            {
                if (Comm.IsConnected)
                {
                    // The reply flag is not used; the call only keeps the link busy.
                    Comm.Command_NokNok(out noknok);
                }
                else
                {
                    // Notify disconnection by invoking Disconnect event
                    this.Disconnected?.Invoke(this, new System.EventArgs());
                }

                while (m_bRunningThread)
                {
                    Thread.Sleep(10);
                    if (DateTime.Now > dt_lastupdate) break;
                }
                dt_lastupdate = dt_lastupdate.AddMilliseconds(m_nUpdateInterval);
            }
        }
        /// <summary>
        /// Reads the low two bits of the cached OBJ_IN_OUTPUT value, with no new read from the
        /// drive. It returns false before the objects are loaded or when the object is absent.
        /// </summary>
        public override bool IsMotorBusy()
        {
            if (this.Loaded)
            {
                // Read Current Movement State
                MotionObject objDriveStep = this.FindMotionObject("OBJ_IN_OUTPUT");
                if (objDriveStep != null)
                {
                    // Step values 1 and 2 count as busy; 0 and 3 do not. For example, 0x06 gives
                    // step 2, so the motor is busy.
                    int step = objDriveStep.Value & 0x3;
                    if (step == 1 || step == 2) return true;
                }
            }
            return false;
        }
        public override bool IsRebootRequired()
        {
            return false;
        }
        /// <summary>
        /// Writes a fixed 4-byte argument to subindex 1 of the restore object, with 50 as the final
        /// argument of the call. It returns true only when the transfer succeeds and the drive
        /// reports error code 0.
        /// </summary>
        public override bool CmdInitializeDeviceData()
        {
            if (Comm == null || !Comm.IsConnected) return false;
            byte[] arg = { 0x6C, 0x6F, 0x61, 0x64 };
            ushort errcode = 0;
            if (Comm.Command_ECAT_WriteObjectBuffer(ECATOBJID_RESTOREPARAMETER, 1, arg, 4, out errcode, 50) == false) return false;
            if (errcode != 0) return false;
            return true;
        }

        /// <summary>
        /// Remote control means the displayed operation mode is 9. The setter compares against the
        /// displayed mode but writes the requested mode, so it sends nothing when the display
        /// already matches.
        /// </summary>
        public override bool RemoteControlling
        {
            get { return m_objDisplayOp.Value == 9; }
            set
            {
                // Writing 9 requests remote mode; writing 0 leaves it. The write result is not
                // checked.
                if (value == true && m_objDisplayOp.Value != 9) m_objModeOp.WriteValue(Comm, 9);
                else if (value == false && m_objDisplayOp.Value == 9) m_objModeOp.WriteValue(Comm, 0);
            }
        }
        public override bool RemoteControlAvailable => m_bRemoteControlAvailable;

        /// <summary>
        /// Returns true once the command write has been issued while connected; the outcome of the
        /// write itself is not returned.
        /// </summary>
        public override bool CmdAlarmReset()
        {
            if (this.IsConnected == true && m_objCommand != null)
            {
                m_objCommand.WriteValue(this.Comm, CMD_ALARM_RESET);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The flag selects between the slow-stop and quick-stop command codes, written to the same
        /// command object as every other command.
        /// </summary>
        public override bool CmdStopMotor(bool bQuickstop)
        {
            if (this.IsConnected == true && m_objCommand != null)
            {
                m_objCommand.WriteValue(this.Comm, bQuickstop == false ? CMD_SLOW_STOP : CMD_QUICK_STOP);
                return true;
            }
            return false;
        }
        public override bool CmdMoveMotor(bool bRev)
        {
            if (this.IsConnected == true && m_objCommand != null)
            {
                m_objCommand.WriteValue(this.Comm, bRev == false ? CMD_MOVE_FWD : CMD_MOVE_REV);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The getter returns the cached value, or 0 when the object is absent. The setter writes
        /// only while connected, only when the object exists, and only when the value differs from
        /// the cached one.
        /// </summary>
        public override int JogSpeed
        {
            get { return m_objJogSpeed != null ? m_objJogSpeed.Value : 0; }
            set
            {
                // The cached value is compared before writing, so setting the same value again
                // sends nothing.
                if (this.IsConnected == true && m_objJogSpeed != null && m_objJogSpeed.Value != value)
                {
                    m_objJogSpeed.WriteValue(this.Comm, value);
                }
            }
        }
        public override int JogAccelTime
        {
            get { return m_objJogAccelTime != null ? m_objJogAccelTime.Value : 0; }
            set
            {
                if (this.IsConnected == true && m_objJogAccelTime != null && m_objJogAccelTime.Value != value)
                {
                    m_objJogAccelTime.WriteValue(this.Comm, value);
                }
            }
        }
        public override int JogDecelTime
        {
            get { return m_objJogDecelTime != null ? m_objJogDecelTime.Value : 0; }
            set
            {
                if (this.IsConnected == true && m_objJogDecelTime != null && m_objJogDecelTime.Value != value)
                {
                    m_objJogDecelTime.WriteValue(this.Comm, value);
                }
            }
        }
        public override int JogTorqueLimit
        {
            get { return m_objJogTorqueLimit != null ? m_objJogTorqueLimit.Value : 0; }
            set
            {
                if (this.IsConnected == true && m_objJogTorqueLimit != null && m_objJogTorqueLimit.Value != value)
                {
                    m_objJogTorqueLimit.WriteValue(this.Comm, value);
                }
            }
        }

        /// <summary>
        /// Written only by the cyclic threads and read through RemoteControlAvailable. It stays
        /// false until a RUNROM fieldbus watch succeeds.
        /// </summary>
        private bool m_bRemoteControlAvailable = false;
        private const int CMD_SLOW_STOP = 0x22;
        private const int CMD_QUICK_STOP = 0x23;
        private const int CMD_ALARM_RESET = 0x26;
        private const int CMD_MOVE_FWD = 0x0901;
        private const int CMD_MOVE_REV = 0x0902;
    }

}
