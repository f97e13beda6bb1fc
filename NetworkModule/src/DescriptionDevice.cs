/*
 * Parses one drive description XML document into the device model: identity information, SPEED
 * operation data and monitor items, the motor parameter table with its categories, and the alarm,
 * warning and communication error tables. Load reads the whole stream into an XmlDocument and then
 * runs four section loaders in a fixed order, stopping at the first that fails. Each loader builds
 * its results in locals and assigns its public properties only at its end. A failed loader
 * therefore leaves its own properties as they were, while the loaders before it have already
 * replaced theirs. bLoaded becomes true only after all four succeed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using log4net;
using System.Xml.XPath;

namespace NetworkModule
{
    /// <summary>
    /// 드라이버별 설명 Database 객체로 설명 파일(XML, *.ddf)로부터 값을 Load한다.
    /// 스트림에서 Load하는 구성으로 변경 (2014.07.02)
    /// </summary>
    public class DescriptionDevice : DescriptionBase
    {
        private readonly ILog m_UILogger;
        protected bool bLoaded;

        /// <summary>
        /// 설명 파일명
        /// </summary>
        public string Filename { get; protected set; }

        /// <summary>
        /// 설명 데이터 파일에 정의된 드라이버 정보
        /// </summary>
        public DeviceInformation DeviceInformation { get; protected set; }

        public DescriptionMotorDB[] MotorDB { get; protected set; }
        public DescriptionMotorDB[] MotorDBVisible { get; protected set; }
        public Dictionary<int, string> MotorDBCategory { get; protected set; }

        public DescriptionOpData OpData { get; protected set; }
        public DescriptionPositionStatus SpeedTestPositionStatus { get; protected set; }
        public DescriptionBitStatus SpeedTestAxisStatus { get; protected set; }
        public DescriptionJogName SpeedTestJog { get; protected set; }
        public DescriptionPositionStatus SpeedStatusPositionStatus { get; protected set; }
        public DescriptionIOAssign SpeedStatusDirectInput { get; protected set; }
        public DescriptionIOAssign SpeedStatusDirectOutput { get; protected set; }
        public DescriptionBitStatus SpeedStatusNETCommand { get; protected set; }
        public DescriptionBitStatus SpeedStatusNETStatus1 { get; protected set; }
        public DescriptionBitStatus SpeedStatusNETStatus2 { get; protected set; }

        public Dictionary<uint, ErrorCodeInfo> AlarmCodeTable { get; protected set; }
        public Dictionary<uint, ErrorCodeInfo> WarningCodeTable { get; protected set; }
        public Dictionary<uint, ErrorCodeInfo> CommErrorCodeTable { get; protected set; }

        public uint ErrorHistoryCount { get; protected set; }

        /// <summary>
        /// Protected, so descriptions are created only through derived types.
        /// </summary>
        protected DescriptionDevice()
        {
            this.m_UILogger = LogManager.GetLogger("UI");
            this.bLoaded = false;
        }

        /// <summary>
        /// Returns false when the XML does not parse, when the Information block or a required
        /// element in it is missing, or when the motor table has no parameters or no categories.
        /// The SPEED and error code loaders never fail.
        /// </summary>
        public virtual bool Load(Stream stream, string language, DEVICE_IDENTITY deviceidentity, string filename)
        {
            this.Filename = filename;

            XmlDocument doc = new XmlDocument();

            try
            {
                // Rewinding first lets the same stream be loaded again after an earlier read,
                // which means the stream has to support seeking.
                stream.Position = 0;
                doc.Load(stream);
            }
            catch (Exception) { return false; }

            if (!LoadInformation(doc, language, deviceidentity))
                return false;
            if (!LoadSPEED(doc, language))
                return false;
            if (!LoadMotorDB(doc, language))
                return false;
            if (!LoadErrorCode(doc, language))
                return false;

            this.bLoaded = true;
            return true;
        }

        #region LOAD

        bool LoadInformation(XmlDocument doc, string language, DEVICE_IDENTITY deviceidentity)
        {
            // The Information element is required; without it Load fails before any description
            // property is set.
            XmlNode node = doc.SelectSingleNode("/ModelDesc/Model/Information");


            if (node == null)
                return false;

            bool bInternal;

            // A missing or unparsable internal attribute yields false, and the call's result is
            // not checked.
            DescriptionBase.GetAttributeBool(node, "internal", true, out bInternal);

            string name;
            // Name and DeviceType are required and fail the load when absent, while ModelName and
            // FileID are optional and become empty strings.
            if (!DescriptionBase.GetElementStringWithLang(node, "Name", language, false, out name))
                 return false;
            
            string modelname;
            if (!DescriptionBase.GetElementStringWithLang(node, "ModelName", language, true, out modelname))
                return false;

            string deviceType;
            if (!DescriptionBase.GetElementString(node, "DeviceType", false, out deviceType))
                return false;

            string fileID;
            if (!DescriptionBase.GetElementString(node, "FileID", true, out fileID))
                return false;

            DeviceInformation = new DeviceInformation(deviceidentity, name, modelname, deviceType, fileID, bInternal);
            return true;
        }

        /// <summary>
        /// Every SPEED section is optional. A missing section leaves its properties null after the
        /// assignments at the end, replacing whatever an earlier Load stored.
        /// </summary>
        bool LoadSPEED(XmlDocument doc, string language)
        {
            XmlNode node = doc.SelectSingleNode("/ModelDesc/Model/Function/SPEED/OperationData");
            DescriptionOpData op = null;
            if (node != null)
            {
                op = new DescriptionOpData(node, language);
            }

            node = doc.SelectSingleNode("/ModelDesc/Model/Function/SPEED/SPEEDTest");
            DescriptionPositionStatus speedTestPositionStatus = null;
            DescriptionBitStatus speedTestAxisStatus = null;
            DescriptionJogName speedTestJog = null;
            if (node != null)
            {
                // Position status items and jog names are read from direct children of SPEEDTest,
                // and the axis status bits from its AxisStatus child.
                speedTestPositionStatus = new DescriptionPositionStatus(node, language);
                speedTestAxisStatus = new DescriptionBitStatus(node.SelectSingleNode("AxisStatus"), language);
                speedTestJog = new DescriptionJogName(node, language);
            }

            node = doc.SelectSingleNode("/ModelDesc/Model/Function/SPEED/SPEEDStatusMonitor");
            DescriptionPositionStatus speedStatusMonitorPositionStatus = null;
            DescriptionIOAssign speedStatusDirectInput = null;
            DescriptionIOAssign speedStatusDirectOutput = null;
            DescriptionBitStatus speedStatusNETCommand = null;
            DescriptionBitStatus speedStatusNETStatus1 = null;
            DescriptionBitStatus speedStatusNETStatus2 = null;
            if (node != null)
            {
                // Within the status monitor, each of the five sub-blocks is read only when its
                // element exists, so any of them can be null on its own.
                speedStatusMonitorPositionStatus = new DescriptionPositionStatus(node, language);
                XmlNode inputPinNode = node.SelectSingleNode("InputPin");
                if (inputPinNode != null)
                {
                    speedStatusDirectInput = new DescriptionIOAssign(inputPinNode, language);
                }
                XmlNode outputPinNode = node.SelectSingleNode("OutputPin");
                if (outputPinNode != null)
                {
                    speedStatusDirectOutput = new DescriptionIOAssign(outputPinNode, language);
                }
                XmlNode netCommandNode = node.SelectSingleNode("NETCommand");
                if (netCommandNode != null)
                {
                    speedStatusNETCommand = new DescriptionBitStatus(netCommandNode, language);
                }
                XmlNode netStatus1Node = node.SelectSingleNode("NETStatus1");
                if (netStatus1Node != null)
                {
                    speedStatusNETStatus1 = new DescriptionBitStatus(netStatus1Node, language);
                }
                XmlNode netStatus2Node = node.SelectSingleNode("NETStatus2");
                if (netStatus2Node != null)
                {
                    speedStatusNETStatus2 = new DescriptionBitStatus(netStatus2Node, language);
                }

            }

            // All ten properties are replaced together here, after every section has been parsed.
            OpData = op;
            SpeedTestPositionStatus = speedTestPositionStatus;
            SpeedTestAxisStatus = speedTestAxisStatus;
            SpeedStatusPositionStatus = speedStatusMonitorPositionStatus;
            SpeedTestJog = speedTestJog;
            SpeedStatusDirectInput = speedStatusDirectInput;
            SpeedStatusDirectOutput = speedStatusDirectOutput;
            SpeedStatusNETCommand = speedStatusNETCommand;
            SpeedStatusNETStatus1 = speedStatusNETStatus1;
            SpeedStatusNETStatus2 = speedStatusNETStatus2;

            return true;
        }


        /// <summary>
        /// Fills MotorDB with every Parameter in document order and MotorDBVisible with the same
        /// objects minus those marked hidden, and builds a map from category number to name. Fails
        /// if there is no Parameter element or no Category element.
        /// </summary>
        bool LoadMotorDB(XmlDocument doc, string language)
        {
            XmlNodeList paramNodes = doc.SelectNodes("/ModelDesc/Model/Function/MotorDB/DBTable/Parameter");
            List<DescriptionMotorDB> motorDB = new List<DescriptionMotorDB>();
            List<DescriptionMotorDB> motorDBVisible = new List<DescriptionMotorDB>();

            Dictionary<int, string> hashMotorDBCategory = new Dictionary<int, string>();

            if (paramNodes == null || paramNodes.Count <= 0)
                return false;

            foreach (XmlNode node in paramNodes)
            {
                DescriptionMotorDB param = new DescriptionMotorDB(node, language);
                motorDB.Add(param);

                // Hidden parameters stay in MotorDB, so positions in MotorDB and MotorDBVisible
                // differ once any entry is hidden.
                if (!param.Hidden)
                    motorDBVisible.Add(param);
            }

            XmlNodeList categoryNodes = doc.SelectNodes("/ModelDesc/Model/Function/MotorDB/DBTable/Category");

            if (categoryNodes == null || categoryNodes.Count <= 0)
                return false;

            foreach (XmlNode node in categoryNodes)
            {
                // Category numbers must be unique, because Add throws on a repeated no.
                int no = int.Parse(node.Attributes["no"].Value);

                string name;
                // A category without a Name element maps to an empty string.
                DescriptionBase.GetElementStringWithLang(node, "Name", language, false, out name);
                hashMotorDBCategory.Add(no, name);
            }

            MotorDB = motorDB.ToArray();
            MotorDBVisible = motorDBVisible.ToArray();
            MotorDBCategory = hashMotorDBCategory;
            return true;
        }

        /// <summary>
        /// Sorts each Code element into the tables by its category attribute and reads the size of
        /// the error history. Always returns true; an absent ErrorCodeTable just leaves all three
        /// tables empty.
        /// </summary>
        bool LoadErrorCode(XmlDocument doc, string language)
        {
            XmlNodeList nodes = doc.SelectNodes("/ModelDesc/Model/Function/ErrorCode/ErrorCodeTable/Code");

            Dictionary<uint, ErrorCodeInfo> alarmCodeTable = new Dictionary<uint, ErrorCodeInfo>();
            Dictionary<uint, ErrorCodeInfo> warningCodeTable = new Dictionary<uint, ErrorCodeInfo>();
            Dictionary<uint, ErrorCodeInfo> commErrorCodeTable = new Dictionary<uint, ErrorCodeInfo>();

            uint errorHistoryCount = 0;

            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    XmlAttribute attrCategory = node.Attributes["category"];
                    // A code with no category goes into all three tables, so the same
                    // ErrorCodeInfo can be found as an alarm, as a warning and as a communication
                    // error.
                    if (attrCategory == null)
                    {
                        ErrorCodeInfo errorcode = new ErrorCodeInfo(node, language);
                        alarmCodeTable.Add(errorcode.Code, errorcode);
                        warningCodeTable.Add(errorcode.Code, errorcode);
                        commErrorCodeTable.Add(errorcode.Code, errorcode);
                    }
                    else if (attrCategory.Value.Equals("1"))
                    {
                        // Category 1 lists alarms, 2 warnings and 3 communication errors, and any
                        // other value is skipped. Within one table a code must be unique, since
                        // Add throws on a repeat.
                        ErrorCodeInfo errorcode = new ErrorCodeInfo(node, language);
                        alarmCodeTable.Add(errorcode.Code, errorcode);
                    }
                    else if (attrCategory.Value.Equals("2"))
                    {
                        ErrorCodeInfo errorcode = new ErrorCodeInfo(node, language);
                        warningCodeTable.Add(errorcode.Code, errorcode);
                    }
                    else if (attrCategory.Value.Equals("3"))
                    {
                        ErrorCodeInfo errorcode = new ErrorCodeInfo(node, language);
                        commErrorCodeTable.Add(errorcode.Code, errorcode);
                    }
                }
            }

            XmlNode nodeErr = doc.SelectSingleNode("/ModelDesc/Model/Function/ErrorCode/ErrorHistory");
            int count;
            // ErrorHistoryCount stays 0 when the ErrorHistory element or its count attribute is
            // missing or is not an integer.
            if (nodeErr != null && DescriptionBase.GetAttributeInteger(nodeErr, "count", false, out count))
                errorHistoryCount = (uint)count;

            AlarmCodeTable = alarmCodeTable;
            WarningCodeTable = warningCodeTable;
            CommErrorCodeTable = commErrorCodeTable;
            ErrorHistoryCount = errorHistoryCount;

            return true;
        }
        #endregion
    }
}
