/*
 * Parses a device description XML stream into read-only tables for one language. It covers the
 * model information, operation data presets, the SPEED test and status-monitor layouts, the motor
 * parameter database with its categories, and the alarm, warning and communication error tables.
 * All of the work happens in the protected constructor, which builds each result in locals and
 * assigns the fields only at the very end. Any early return therefore leaves every property null,
 * ErrorHistoryCount 0 and bLoaded false. Each nested section is handed to its own Description
 * class together with the language, and those classes keep the matching localized text.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace AlriNo
{
    public class DescriptionDevice : DescriptionBase
    {
        // Variables
        private readonly ILog m_UILogger;
        /// <summary>
        /// Becomes true only as the last step of the constructor, after every field is assigned; it
        /// stays false after any early return, so derived classes can test it before using the
        /// properties.
        /// </summary>
        protected bool bLoaded;

        // 変数
        private readonly string m_sDescFilename;
        private readonly DeviceInformation m_DeviceInformation;
        /// <summary>
        /// Every Parameter entry, in file order.
        /// </summary>
        private readonly List<DescriptionMotorDB> m_lstMotorDBDescriptions;
        /// <summary>
        /// The same instances as the full list, not copies, keeping only those whose hidden
        /// attribute is not true; order follows the full list.
        /// </summary>
        private readonly List<DescriptionMotorDB> m_lstMotorDBDescriptionsVisible;
        /// <summary>
        /// Maps a category number to its localized name.
        /// </summary>
        private readonly Dictionary<int, string> m_dictMotorDBCategory;
        private readonly DescriptionOpData m_OpData;
        private readonly DescriptionPositionStatus m_SpeedTestPositionStatus;
        private readonly DescriptionBitStatus m_SpeedTestAxisStatus;
        private readonly DescriptionPositionStatus m_SpeedStatusPositionStatus;
        private readonly DescriptionIOAssign m_SpeedStatusDirectInput;
        private readonly DescriptionIOAssign m_SpeedStatusDirectOutput;
        private readonly DescriptionBitStatus m_SpeedStatusNETCommand;
        private readonly DescriptionBitStatus m_SpeedStatusNETStatus1;
        private readonly DescriptionBitStatus m_SpeedStatusNETStatus2;
        /// <summary>
        /// The three tables are keyed by error code; a Code without a category attribute goes into
        /// all three, so one ErrorCodeInfo instance can appear in several tables.
        /// </summary>
        private readonly Dictionary<uint, ErrorCodeInfo> m_dictAlarmCode;
        private readonly Dictionary<uint, ErrorCodeInfo> m_dictWarningCode;
        private readonly Dictionary<uint, ErrorCodeInfo> m_dictCommErrorCode;
        /// <summary>
        /// Taken from the count attribute of ErrorHistory; 0 when the element is missing or its
        /// count is not an integer.
        /// </summary>
        public readonly uint ErrorHistoryCount;

        // Properties
        /// <summary>Description File Name</summary>
        public string Filename { get { return m_sDescFilename; } }

        /// <summary>Device Information</summary>
        public DeviceInformation DeviceInformation { get { return m_DeviceInformation; } }

        /// <summary>Motor DB Informations</summary>
        public List<DescriptionMotorDB> MotorDB { get { return m_lstMotorDBDescriptions; } }
        /// <summary>Motor DB Informations</summary>
        public List<DescriptionMotorDB> MotorDBVisible { get { return m_lstMotorDBDescriptionsVisible; } }
        /// <summary>Motor DB Category Informations</summary>
        public Dictionary<int, string> MotorDBCategory { get { return m_dictMotorDBCategory; } }

        /// <summary>Operation Data Information</summary>
        public DescriptionOpData OpData { get { return m_OpData; } }

        /// <summary>SPEED Test Position Status Information</summary>
        public DescriptionPositionStatus SpeedTestPositionStatus { get { return m_SpeedTestPositionStatus; } }
        /// <summary>SPEED Test Axis Status Information</summary>
        public DescriptionBitStatus SpeedTestAxisStatus { get { return m_SpeedTestAxisStatus; } }

        /// <summary>SPEED Status Monitor Position Status Information</summary>
        public DescriptionPositionStatus SpeedStatusPositionStatus { get { return m_SpeedStatusPositionStatus; } }
        /// <summary>SPEED Status Direct Input information</summary>
        public DescriptionIOAssign SpeedStatusDirectInput { get { return m_SpeedStatusDirectInput; } }
        /// <summary>SPEED Status Direct Output information</summary>
        public DescriptionIOAssign SpeedStatusDirectOutput { get { return m_SpeedStatusDirectOutput; } }
        /// <summary>SPEED Status NETCommand information</summary>
        public DescriptionBitStatus SpeedStatusNETCommand { get { return m_SpeedStatusNETCommand; } }
        /// <summary>SPEED Status NETStatus1 information</summary>
        public DescriptionBitStatus SpeedStatusNETStatus1 { get { return m_SpeedStatusNETStatus1; } }
        /// <summary>SPEED Status NETStatus2 information</summary>
        public DescriptionBitStatus SpeedStatusNETStatus2 { get { return m_SpeedStatusNETStatus2; } }

        /// <summary>Alarm Code Table</summary>
        public Dictionary<uint, ErrorCodeInfo> AlarmCodeTable { get { return m_dictAlarmCode; } }
        /// <summary>Warning Code Table</summary>
        public Dictionary<uint, ErrorCodeInfo> WarningCodeTable { get { return m_dictWarningCode; } }
        /// <summary>CommErrror Code Table</summary>
        public Dictionary<uint, ErrorCodeInfo> CommErrorCodeTable { get { return m_dictCommErrorCode; } }

        /// <summary>コストラクタ</summary>
        protected DescriptionDevice(Stream stream, string language, DEVICE_IDENTITY deviceidentity, string filename)
        {
            m_UILogger = LogManager.GetLogger("UI");

            m_sDescFilename = filename;

            // Results are gathered in locals so that readonly fields are assigned together at the
            // end, keeping the object all-or-nothing.
            var dictAlarmCode = new Dictionary<uint, ErrorCodeInfo>();
            var dictWarnCode = new Dictionary<uint, ErrorCodeInfo>();
            var dictCommErrorCode = new Dictionary<uint, ErrorCodeInfo>();
            uint errorhistorycount = 0;
            var lstMotorDBDescriptions = new List<DescriptionMotorDB>();
            var lstMotorDBDescriptionsVisible = new List<DescriptionMotorDB>();
            var dictMotorDBCategory = new Dictionary<int, string>();

            XmlDocument xmldoc = new XmlDocument();
            try
            {
                // Rewinds first so that a stream already read from loads from its start; a
                // non-seekable stream throws here and is handled like a load failure.
                stream.Position = 0;
                xmldoc.Load(stream);
            }
            catch (Exception)
            {
                // Unreadable or malformed XML ends construction with nothing loaded, and the
                // exception is discarded.
                return;
            }

            /* Information */
            XmlNode nodeInformation = xmldoc.SelectSingleNode("/ModelDesc/Model/Information");
            // Without an Information element, nothing is loaded.
            if (nodeInformation == null) return;

            bool devInternal = true;
            // The result is ignored, so a missing or non-boolean internal attribute never stops
            // the load.
            GetAttributeBool(nodeInformation, "internal", true, out devInternal);

            string devName = null;
            // Name is required, but the call fails only when no Name element exists; if Name
            // elements exist but none matches the language and none is untagged, the name is empty
            // and loading continues.
            if (!GetElementStringWithLang(nodeInformation, "Name", language, false, out devName)) return;

            string devModelName = null;
            // ModelName and FileID are optional and become empty strings when absent; DeviceType
            // is required.
            if (!GetElementStringWithLang(nodeInformation, "ModelName", language, true, out devModelName)) return;

            string devType = null;
            if (!GetElementString(nodeInformation, "DeviceType", false, out devType)) return;

            string devFileID = null;
            if (!GetElementString(nodeInformation, "FileID", true, out devFileID)) return;


            // The three SPEED sections are optional; a missing section leaves its properties null
            // instead of aborting.
            XmlNode nodeFunction = xmldoc.SelectSingleNode("/ModelDesc/Model/Function/SPEED/OperationData");
            DescriptionOpData descOpData = null;
            if (nodeFunction != null)
            {
                descOpData = new DescriptionOpData(nodeFunction, language);
            }

            XmlNode nodeSpeedTest = xmldoc.SelectSingleNode("/ModelDesc/Model/Function/SPEED/SPEEDTest");
            DescriptionPositionStatus descSpeedTestPositionStatus = null;
            DescriptionBitStatus descSpeedTestAxisStatus = null;
            if (nodeSpeedTest != null)
            {
                descSpeedTestPositionStatus = new DescriptionPositionStatus(nodeSpeedTest, language);
                // Position items are read from SPEEDTest itself, while the axis bits come from its
                // AxisStatus child.
                descSpeedTestAxisStatus = new DescriptionBitStatus(nodeSpeedTest.SelectSingleNode("AxisStatus"), language);
            }

            XmlNode nodeSpeedStatusMonitor = xmldoc.SelectSingleNode("/ModelDesc/Model/Function/SPEED/SPEEDStatusMonitor");
            DescriptionPositionStatus descSpeedStatusPositionStatus = null;
            DescriptionIOAssign descSpeedStatusDirectInput = null;
            DescriptionIOAssign descSpeedStatusDirectOutput = null;
            DescriptionBitStatus descSpeedStatusNetworkCommand = null;
            DescriptionBitStatus descSpeedStatusNetworkStatus1 = null;
            DescriptionBitStatus descSpeedStatusNetworkStatus2 = null;
            if (nodeSpeedStatusMonitor != null)
            {
                // Position items come from the monitor node itself; each pin and network block is
                // built only when its element exists, so any of them can be null on its own.
                descSpeedStatusPositionStatus = new DescriptionPositionStatus(nodeSpeedStatusMonitor, language);
                XmlNode nodeSpeedStatusInputPin = nodeSpeedStatusMonitor.SelectSingleNode("InputPin");
                if (nodeSpeedStatusInputPin != null)
                {
                    descSpeedStatusDirectInput = new DescriptionIOAssign(nodeSpeedStatusInputPin, language);
                }
                XmlNode nodeSpeedStatusOutputPin = nodeSpeedStatusMonitor.SelectSingleNode("OutputPin");
                if (nodeSpeedStatusOutputPin != null)
                {
                    descSpeedStatusDirectOutput = new DescriptionIOAssign(nodeSpeedStatusOutputPin, language);
                }
                XmlNode nodeSpeedStatusNetworkCommand = nodeSpeedStatusMonitor.SelectSingleNode("NETCommand");
                if (nodeSpeedStatusNetworkCommand != null)
                {
                    descSpeedStatusNetworkCommand = new DescriptionBitStatus(nodeSpeedStatusNetworkCommand, language);
                }
                XmlNode nodeSpeedStatusNetworkStatus1 = nodeSpeedStatusMonitor.SelectSingleNode("NETStatus1");
                if (nodeSpeedStatusNetworkStatus1 != null)
                {
                    descSpeedStatusNetworkStatus1 = new DescriptionBitStatus(nodeSpeedStatusNetworkStatus1, language);
                }
                XmlNode nodeSpeedStatusNetworkStatus2 = nodeSpeedStatusMonitor.SelectSingleNode("NETStatus2");
                if (nodeSpeedStatusNetworkStatus2 != null)
                {
                    descSpeedStatusNetworkStatus2 = new DescriptionBitStatus(nodeSpeedStatusNetworkStatus2, language);
                }
            }

            /* Motor DB */
            XmlNodeList xmlnodeMotorDB = xmldoc.SelectNodes("/ModelDesc/Model/Function/MotorDB/DBTable/Parameter");
            // At least one Parameter is required; an empty database aborts the whole load even
            // when Information was valid.
            if (xmlnodeMotorDB == null || xmlnodeMotorDB.Count <= 0) { return; }
            foreach (XmlNode nodeMotorDBParameter in xmlnodeMotorDB)
            {
                var desc = new DescriptionMotorDB(nodeMotorDBParameter, language);
                lstMotorDBDescriptions.Add(desc);
                if (!desc.Hidden) { lstMotorDBDescriptionsVisible.Add(desc); }
            }
            /* Category */
            XmlNodeList xmlnodeMotorDBCategory = xmldoc.SelectNodes("/ModelDesc/Model/Function/MotorDB/DBTable/Category");
            // At least one Category is required, or the load aborts.
            if (xmlnodeMotorDBCategory == null || xmlnodeMotorDBCategory.Count <= 0) { return; }
            foreach (XmlNode xmlMotorDBCategory in xmlnodeMotorDBCategory)
            {
                // The no attribute must be a decimal integer; a missing or non-numeric value
                // throws out of the constructor, and a repeated number throws from Dictionary.Add.
                int no = int.Parse(xmlMotorDBCategory.Attributes["no"].Value);
                string name;
                // The result is ignored, so a Category without a Name still gets an entry, with an
                // empty name.
                DescriptionBase.GetElementStringWithLang(xmlMotorDBCategory, "Name", language, false, out name);
                dictMotorDBCategory.Add(no, name);
            }

            /* ErrorCode */
            XmlNodeList xmlnodeErrorCodes = xmldoc.SelectNodes("/ModelDesc/Model/Function/ErrorCode/ErrorCodeTable/Code");
            if (xmlnodeErrorCodes != null)
            {
                foreach (XmlNode xmlnodeErrorCode in xmlnodeErrorCodes)
                {
                    // Routing: with no category the code goes to all three tables, 1 goes to
                    // alarms, 2 to warnings and 3 to communication errors, and any other value is
                    // skipped. For example, code="0x21" with category="2" lands only in the
                    // warning table, under key 33. A code repeated within one table throws from
                    // Dictionary.Add and aborts construction.
                    var xmlErrorCategory = xmlnodeErrorCode.Attributes["category"];
                    if (xmlErrorCategory == null)
                    {
                        ErrorCodeInfo cinfo = new ErrorCodeInfo(xmlnodeErrorCode, language);
                        dictAlarmCode.Add(cinfo.Code, cinfo);
                        dictWarnCode.Add(cinfo.Code, cinfo);
                        dictCommErrorCode.Add(cinfo.Code, cinfo);
                        continue;
                    }
                    if (xmlErrorCategory.Value.Equals("1"))
                    {
                        ErrorCodeInfo cinfo = new ErrorCodeInfo(xmlnodeErrorCode, language);
                        dictAlarmCode.Add(cinfo.Code, cinfo);
                    }
                    else if (xmlErrorCategory.Value.Equals("2"))
                    {
                        ErrorCodeInfo cinfo = new ErrorCodeInfo(xmlnodeErrorCode, language);
                        dictWarnCode.Add(cinfo.Code, cinfo);
                    }
                    else if (xmlErrorCategory.Value.Equals("3"))
                    {
                        ErrorCodeInfo cinfo = new ErrorCodeInfo(xmlnodeErrorCode, language);
                        dictCommErrorCode.Add(cinfo.Code, cinfo);
                    }
                }
            }

            XmlNode xmlnodeErrorHistory = xmldoc.SelectSingleNode("/ModelDesc/Model/Function/ErrorCode/ErrorHistory");
            int val;
            // The count is read as a signed integer and then cast, so a count of -1 would wrap to
            // 4294967295.
            if (xmlnodeErrorHistory != null && GetAttributeInteger(xmlnodeErrorHistory, "count", false, out val))
            {
                errorhistorycount = (uint)val;
            }

            // Combines the identity passed in from the connection with the text read from the
            // file.
            m_DeviceInformation = new DeviceInformation(deviceidentity, devName, devModelName, devType, devFileID, devInternal);
            m_lstMotorDBDescriptions = lstMotorDBDescriptions;
            m_lstMotorDBDescriptionsVisible = lstMotorDBDescriptionsVisible;
            m_dictMotorDBCategory = dictMotorDBCategory;
            m_OpData = descOpData;
            m_SpeedTestPositionStatus = descSpeedTestPositionStatus;
            m_SpeedTestAxisStatus = descSpeedTestAxisStatus;
            m_SpeedStatusPositionStatus = descSpeedStatusPositionStatus;
            m_SpeedStatusDirectInput = descSpeedStatusDirectInput;
            m_SpeedStatusDirectOutput = descSpeedStatusDirectOutput;
            m_SpeedStatusNETCommand = descSpeedStatusNetworkCommand;
            m_SpeedStatusNETStatus1 = descSpeedStatusNetworkStatus1;
            m_SpeedStatusNETStatus2 = descSpeedStatusNetworkStatus2;
            m_dictAlarmCode = dictAlarmCode;
            m_dictWarningCode = dictWarnCode;
            m_dictCommErrorCode = dictCommErrorCode;
            ErrorHistoryCount = errorhistorycount;
            bLoaded = true;
        }
    }
}
