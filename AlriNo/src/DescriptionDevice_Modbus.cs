/*
 * Builds the Modbus view of a drive model from the same description XML that the base
 * DescriptionDevice constructor reads. After rewinding and parsing the stream, it reads the Modbus
 * register table and its categories, then the SPEED parameter list and its categories. Both
 * registers and parameters become DescriptionRegister entries. Results collect in locals and reach
 * the fields only at the end, so a parse failure or any missing section leaves all four properties
 * null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace AlriNo
{
    /// <summary>
    /// Alleria-SPEED VCP의 Modbus 정보를 담고 있음
    /// </summary>
    public class DescriptionDevice_Modbus : DescriptionDevice
    {
        private readonly List<DescriptionRegister> m_lstRegDescriptions;
        public List<DescriptionRegister> Registers { get { return m_lstRegDescriptions; } }

        private readonly Dictionary<int, string> m_dictRegCategory;
        public Dictionary<int, string> RegCategory { get { return m_dictRegCategory; } }

        private readonly List<DescriptionRegister> m_lstParamDescriptions;
        public List<DescriptionRegister> Parameters { get { return m_lstParamDescriptions; } }

        private readonly Dictionary<int, string> m_dictParamCategory;
        public Dictionary<int, string> ParamCategory { get { return m_dictParamCategory; } }

        public DescriptionDevice_Modbus(Stream stream, string language, DEVICE_IDENTITY deviceidentity, string filename)
        : base(stream, language, deviceidentity, filename)
        {
            List<DescriptionRegister> lstRegs = new List<DescriptionRegister>();
            Dictionary<int, string> dictRegCategory = new Dictionary<int, string>();
            List<DescriptionRegister> lstParams = new List<DescriptionRegister>();
            Dictionary<int, string> dictParamCategory = new Dictionary<int, string>();

            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            try
            {
                // The stream was already passed to the base constructor, so its position is reset
                // to the start before loading.
                stream.Position = 0;
                document.Load(stream);
            }
            catch (Exception)
            {
                return;
            }

            #region [Register]
            XmlNodeList nodesReg = document.SelectNodes("/ModelDesc/Model/VCP/ModbusRegister/RegisterTable/Parameter");
            // An empty register table stops construction before any parameters are read.
            if (nodesReg == null || nodesReg.Count <= 0)
                return;

            foreach (XmlNode nodeReg in nodesReg)
            {
                DescriptionRegister descReg = new DescriptionRegister(nodeReg, language);
                lstRegs.Add(descReg);
            }

            XmlNodeList nodesCategoryReg = document.SelectNodes("/ModelDesc/Model/VCP/ModbusRegister/RegisterTable/Category");
            if (nodesCategoryReg == null || nodesCategoryReg.Count <= 0)
                return;

            foreach (XmlNode nodeCategory in nodesCategoryReg)
            {
                // int.Parse throws on a missing or non-numeric no attribute, and a repeated
                // category number throws from Dictionary.Add.
                int no = int.Parse(nodeCategory.Attributes["no"].Value);
                string name;
                GetElementStringWithLang(nodeCategory, "Name", language, false, out name);
                dictRegCategory.Add(no, name);
            }
            #endregion //!< [Register]

            #region [Parameter]
            XmlNodeList nodesParam = document.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Parameter");
            if (nodesParam == null || nodesParam.Count <= 0)
                return;

            foreach (XmlNode nodeParam in nodesParam)
            {
                // Parameters reuse DescriptionRegister, so their index attribute becomes the
                // register Address and any Scale element applies to them as well.
                DescriptionRegister descParam = new DescriptionRegister(nodeParam, language);
                lstParams.Add(descParam);
            }

            XmlNodeList nodesCategoryParam = document.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Category");
            // A parameter list without Category elements discards registers and parameters alike,
            // since nothing is assigned to the fields before the end of the constructor.
            if (nodesCategoryParam == null || nodesCategoryParam.Count <= 0)
                return;

            foreach (XmlNode nodeCategory in nodesCategoryParam)
            {
                int no = int.Parse(nodeCategory.Attributes["no"].Value);
                string name;
                GetElementStringWithLang(nodeCategory, "Name", language, false, out name);
                dictParamCategory.Add(no, name);
            }
            #endregion //!< [Parameter]

            // Reached only when all four sections held entries; the fields are always set
            // together, never partly.
            m_lstRegDescriptions = lstRegs;
            m_dictRegCategory = dictRegCategory;
            m_lstParamDescriptions = lstParams;
            m_dictParamCategory = dictParamCategory;
        }
    }
}
