/*
 * Loads a device description embedded as an XML resource and exposes its register definitions,
 * motor database items, parameter views and three code tables. LoadXmlFile must run first. It
 * clears every collection, then fills them section by section, and returns false as soon as the
 * document fails to parse or a required section is missing. The language argument is passed to
 * each CodeHistory, so code texts come back in that language.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using log4net;

namespace AlriNo
{
    public class DescriptionManager
    {
        private readonly ILog logger;

        /// <summary>
        /// Register definitions in document order. Callers only see them through a read-only
        /// wrapper.
        /// </summary>
        private readonly List<RegDescription> m_lstRegDescriptions = new List<RegDescription>();
        private readonly List<MotorDBDescription> m_lstMotorDBDescriptions = new List<MotorDBDescription>();
        /// <summary>
        /// Holds the same MotorDBDescription instances as the full list, minus those marked hidden,
        /// in the same order.
        /// </summary>
        private readonly List<MotorDBDescription> m_lstMotorDBDescriptionsVisible = new List<MotorDBDescription>();
        /// <summary>
        /// Maps a motor database category number, taken from the value attribute, to its element
        /// text.
        /// </summary>
        private readonly Dictionary<int, string> m_dictMotorDBCategory = new Dictionary<int, string>();

        /// <summary>
        /// Set only after a load reaches the ParamView section. GetParamView needs it to be
        /// non-null.
        /// </summary>
        private XmlNodeList m_xmlnodeParamView = null;

        /// <summary>
        /// The three code tables are keyed by CodeHistory.Code, the hex value parsed from each Code
        /// element.
        /// </summary>
        private readonly Dictionary<uint, CodeHistory> m_dictAlarmCode = new Dictionary<uint, CodeHistory>();
        private readonly Dictionary<uint, CodeHistory> m_dictWarningCode = new Dictionary<uint, CodeHistory>();
        private readonly Dictionary<uint, CodeHistory> m_dictCommErrorCode = new Dictionary<uint, CodeHistory>();

        public DescriptionManager()
        {
            logger = LogManager.GetLogger("UI");
        }

        public IList<RegDescription> Registers
        {
            get { return m_lstRegDescriptions.AsReadOnly(); }
        }

        public List<MotorDBDescription> MotorDB
        {
            // Returns the live list itself, so callers can change it, unlike Registers.
            get { return m_lstMotorDBDescriptions; }
        }

        public List<MotorDBDescription> MotorDBVisible
        {
            get { return m_lstMotorDBDescriptionsVisible; }
        }

        /// <summary>
        /// Clearing first lets a later call, for example with another language, replace everything
        /// rather than add to it.
        /// </summary>
        public bool LoadXmlFile(string language)
        {
            m_lstRegDescriptions.Clear();
            m_lstMotorDBDescriptions.Clear();
            m_lstMotorDBDescriptionsVisible.Clear();
            m_dictMotorDBCategory.Clear();
            m_xmlnodeParamView = null;
            m_dictAlarmCode.Clear();
            m_dictWarningCode.Clear();
            m_dictCommErrorCode.Clear();

            XmlDocument document = new XmlDocument();
            try
            {
                // Any parse exception is turned into a false result, with all collections left
                // empty.
                document.LoadXml(Properties.Resources.DEVICE_DESC_FILE);
            }
            catch (Exception)
            {
                return false;
            }

            // Type and Version are only checked for presence. Their contents are not read.
            XmlNode xmlDevType = document.SelectSingleNode("/ModelDesc/Info/Type");
            if (xmlDevType == null)
                return false;

            XmlNode xmlDevVer = document.SelectSingleNode("/ModelDesc/Info/Version");
            if (xmlDevVer == null)
                return false;

            XmlNodeList nodeRegs = document.SelectNodes("/ModelDesc/Register/Reg");
            // Each required section returns false when empty. Sections filled before it stay
            // filled, so a false result can leave partial data.
            if (nodeRegs == null || nodeRegs.Count <= 0) return false;
            foreach (XmlNode node in nodeRegs)
            {
                RegDescription regDesc = new RegDescription(node);
                m_lstRegDescriptions.Add(regDesc);
            }

            XmlNodeList nodeMotorDBs = document.SelectNodes("/ModelDesc/MotorDB/Item");
            if (nodeMotorDBs == null || nodeMotorDBs.Count <= 0) return false;
            foreach (XmlNode node in nodeMotorDBs)
            {
                MotorDBDescription motorDBDesc = new MotorDBDescription(node);
                m_lstMotorDBDescriptions.Add(motorDBDesc);
                if (!motorDBDesc.Hidden)
                    m_lstMotorDBDescriptionsVisible.Add(motorDBDesc);
            }

            XmlNodeList nodeMotorDBCategory = document.SelectNodes("/ModelDesc/MotorDB/Category");
            if (nodeMotorDBCategory == null || nodeMotorDBCategory.Count <= 0) return false;
            foreach (XmlNode node in nodeMotorDBCategory)
            {
                // Int32.Parse throws on non-numeric text, and Add throws on a repeated category
                // number. Neither exception is caught here.
                int value = Int32.Parse(node.Attributes["value"].Value);
                string text = node.InnerText;
                m_dictMotorDBCategory.Add(value, text);
            }

            XmlNodeList nodeViews = document.SelectNodes("/ModelDesc/View/ParamView");
            if (nodeViews == null || nodeViews.Count <= 0) return false;
            m_xmlnodeParamView = nodeViews;

            // The code lists are optional: an empty list leaves its table empty and the load still
            // succeeds. A repeated code makes Add throw ArgumentException out of this method. This
            // includes two entries whose codes both fell back to 0.
            XmlNodeList nodeAlarmCodes = document.SelectNodes("/ModelDesc/CodeHistory/AlarmCodeList/Code");
            if (nodeAlarmCodes != null)
            {
                foreach (XmlNode node in nodeAlarmCodes)
                {
                    CodeHistory codeHistory = new CodeHistory(node, language);
                    m_dictAlarmCode.Add(codeHistory.Code, codeHistory);
                }
            }
            XmlNodeList nodeWarnCodes = document.SelectNodes("/ModelDesc/CodeHistory/WarningCodeList/Code");
            if (nodeWarnCodes != null)
            {
                foreach (XmlNode node in nodeWarnCodes)
                {
                    CodeHistory codeHistory = new CodeHistory(node, language);
                    m_dictWarningCode.Add(codeHistory.Code, codeHistory);
                }
            }
            XmlNodeList nodeCommErrCodes = document.SelectNodes("/ModelDesc/CodeHistory/CommErrorCodeList/Code");
            if (nodeCommErrCodes != null)
            {
                foreach (XmlNode node in nodeCommErrCodes)
                {
                    CodeHistory codeHistory = new CodeHistory(node, language);
                    m_dictCommErrorCode.Add(codeHistory.Code, codeHistory);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the first ParamView whose key attribute matches, ignoring case under the current
        /// culture, or null when none matches. key must be non-null.
        /// </summary>
        public XmlNode GetParamView(string key)
        {
            foreach (XmlNode node in m_xmlnodeParamView)
            {
                XmlAttribute attr = node.Attributes["key"];
                if (attr != null && key.Equals(attr.Value, StringComparison.CurrentCultureIgnoreCase))
                {
                    return node;
                }
            }
            return null;
        }

        public Dictionary<uint, CodeHistory> AlarmCodeTable
        {
            get { return m_dictAlarmCode; }
        }

        public Dictionary<uint, CodeHistory> WarningCodeTable
        {
            get { return m_dictWarningCode; }
        }

        public Dictionary<uint, CodeHistory> CommErrorCodeTable
        {
            get { return m_dictCommErrorCode; }
        }
    }
}
