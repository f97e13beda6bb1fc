/*
 * Builds the EtherCAT view of a drive model from its description XML, on top of what the base
 * DescriptionDevice constructor reads from the same stream. The constructor rewinds and parses the
 * stream, then loads the motion object list from a separate resource file named by the
 * MotionObject ref attribute. It then reads the object dictionary, the CiA402 operation modes, and
 * the SPEED parameter list with its categories. Results are gathered in locals and copied to the
 * fields only at the very end, so any early return leaves every public list null rather than
 * partly filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace AlriNo
{
    public class DescriptionDevice_EtherCAT : DescriptionDevice
    {
        /// <summary>
        /// Filled from the external motion object file named in the model document, not from the
        /// model document itself.
        /// </summary>
        private readonly List<DescriptionMotionObject> m_lstMotionObjectDescriptions;
        public List<DescriptionMotionObject> MotionObjects { get { return m_lstMotionObjectDescriptions; } }

        private readonly List<DescriptionECATObject> m_lstECATObjectDescriptions;
        public List<DescriptionECATObject> ECATObjects { get { return m_lstECATObjectDescriptions; } }

        private readonly Dictionary<int, string> m_dictECATObjectCategory;
        public Dictionary<int, string> ECATObjectCategory { get { return m_dictECATObjectCategory; } }

        private List<DescriptionECATOPMode> m_lstECATModeOfOperation;
        public List<DescriptionECATOPMode> ECATModeOfOperations { get { return m_lstECATModeOfOperation; } }

        private readonly List<DescriptionECATObject> m_lstECATParamDescriptions;
        public List<DescriptionECATObject> ECATParameters { get { return m_lstECATParamDescriptions; } }

        private readonly Dictionary<int, string> m_dictECATParamCategory;
        public Dictionary<int, string> ECATParameterCategory { get { return m_dictECATParamCategory; } }

        public DescriptionDevice_EtherCAT(Stream stream, string language, DEVICE_IDENTITY deviceidentity, string filename)
        : base(stream, language, deviceidentity, filename)
        {
            List<DescriptionMotionObject> lstMotionObjects = new List<DescriptionMotionObject>();
            List<DescriptionECATObject> lstECATObjects = new List<DescriptionECATObject>();
            Dictionary<int, string> dictECATObjectCategory = new Dictionary<int, string>();
            List<DescriptionECATObject> lstECATParams = new List<DescriptionECATObject>();
            Dictionary<int, string> dictECATParamCategory = new Dictionary<int, string>();
            List<DescriptionECATOPMode> lstECATModeOfOperation = new List<DescriptionECATOPMode>();

            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            try
            {
                // The base constructor has already been handed this stream, so it is rewound
                // before reading; a load failure returns with all fields still null.
                stream.Position = 0;
                document.Load(stream);
            }
            catch (System.Exception)
            {
                return;
            }

            // A missing MotionObject node ends construction here, before the object dictionary is
            // read.
            XmlNode nodeMotionObj = document.SelectSingleNode("/ModelDesc/Model/VCP/MotionObject");
            if (nodeMotionObj == null)
                return;

            // The ref value names a resource file, which LoadMotionObjectByRef resolves through
            // DescriptionManager.FindResourceFile and parses.
            XmlAttribute attrRef = nodeMotionObj.Attributes["ref"];
            LoadMotionObjectByRef(attrRef.Value, language, ref lstMotionObjects);

            XmlNode nodeEcat = document.SelectSingleNode("/ModelDesc/Model/Function/EtherCAT/ObjectDictionary");
            if (nodeEcat == null)
                return;

            // Each Object element becomes one DescriptionECATObject, kept in document order.
            XmlNodeList nodesObject = nodeEcat.SelectNodes("Object");
            foreach (XmlNode nodeObject in nodesObject)
            {
                DescriptionECATObject desc = new DescriptionECATObject(nodeObject, language);
                lstECATObjects.Add(desc);
            }

            #region [Status Monitor]
            XmlNode nodeStatus = document.SelectSingleNode("/ModelDesc/Model/Function/EtherCAT/StatusMonitor");
            // Without a StatusMonitor node nothing is kept, even though the object dictionary was
            // already read into the local list.
            if (nodeStatus == null)
                return;

            XmlNode nodeCia402 = nodeStatus.SelectSingleNode("CiA402");
            // CiA402 is optional: without it, only the operation mode list stays empty.
            if (nodeCia402 != null)
            {
                XmlNodeList nodesOpMode = nodeCia402.SelectNodes("OperationMode");
                foreach (XmlNode nodeOp in nodesOpMode)
                {
                    DescriptionECATOPMode item = new DescriptionECATOPMode(nodeOp, language);
                    lstECATModeOfOperation.Add(item);
                }
            }
            #endregion //!< [Status Monitor]

            // Parameters come from the same SPEED ParameterList path that the Modbus reader uses,
            // but here they are parsed as EtherCAT objects.
            XmlNodeList nodesParam = document.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Parameter");

            if (nodesParam == null || nodesParam.Count <= 0)
                return;

            foreach (XmlNode nodeParam in nodesParam)
            {
                DescriptionECATObject desc = new DescriptionECATObject(nodeParam, language);
                lstECATParams.Add(desc);
            }

            XmlNodeList nodesCategory = document.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Category");
            if (nodesCategory == null || nodesCategory.Count <= 0)
                return;

            foreach (XmlNode nodeCategory in nodesCategory)
            {
                // int.Parse throws on a missing or non-numeric no attribute, and Dictionary.Add
                // throws when two categories share a number.
                int no = int.Parse(nodeCategory.Attributes["no"].Value);
                string name;
                GetElementStringWithLang(nodeCategory, "Name", language, false, out name);
                dictECATParamCategory.Add(no, name);
            }

            // Single assignment point for all fields, reached only when every required section
            // above was present.
            m_lstMotionObjectDescriptions = lstMotionObjects;
            m_lstECATObjectDescriptions = lstECATObjects;
            m_dictECATObjectCategory = dictECATObjectCategory;
            m_lstECATParamDescriptions = lstECATParams;
            m_dictECATParamCategory = dictECATParamCategory;
            m_lstECATModeOfOperation = lstECATModeOfOperation;
        }

        /// <summary>
        /// Parses the named resource and appends one DescriptionMotionObject per /Objects/Object
        /// element to the caller's list; a load failure or an empty object set leaves the list
        /// unchanged.
        /// </summary>
        private void LoadMotionObjectByRef(string filename, string lang, ref List<DescriptionMotionObject> lstMotionObjects)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            Stream stream = DescriptionManager.FindResourceFile(filename);
            try
            {
                document.Load(stream);
            }
            catch (System.Exception)
            {
                return;
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }

            XmlNodeList nodesObject = document.SelectNodes("/Objects/Object");
            if (nodesObject.Count <= 0)
                return;

            foreach (XmlNode nodeObject in nodesObject)
                lstMotionObjects.Add(new DescriptionMotionObject(nodeObject, lang));
        }
    }
}
