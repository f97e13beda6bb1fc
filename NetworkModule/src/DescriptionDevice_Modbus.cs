/*
 * Parses one device description XML into two sections: the Modbus register table and the SPEED
 * parameter list, each with a map from category number to name. Load first calls base.Load, then
 * rewinds the stream and parses it again as an XmlDocument. The register table is read before the
 * parameter list. A parse error, or a section with no Parameter or Category elements, makes Load
 * return false. bLoaded becomes true only when both sections succeed.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

#endregion

namespace NetworkModule
{
    public class DescriptionDevice_Modbus : DescriptionDevice
    {
        #region Properties
        public List<DescriptionRegister> Registers { get; protected set; }
        public Dictionary<int, string> RegisterCategory { get; protected set; }

        public DescriptionRegister[] Parameters { get; protected set; }
        public Dictionary<int, string> ParamCategory { get; protected set; }
        #endregion

        public DescriptionDevice_Modbus()
        {
        }

        public override bool Load(Stream stream, String language, DEVICE_IDENTITY deviceidentity, String filename)
        {
            if (base.Load(stream, language, deviceidentity, filename) == false)
                return false;

            XmlDocument doc = new XmlDocument();
            try {
                // Rewinds so parsing starts from the first byte, wherever earlier reads of the
                // same stream left it.
                stream.Position = 0;
                doc.Load(stream);
            }
            catch (Exception) {
                return false;
            }

            if (LoadRegisterTable(doc, language) == false)
                return false;

            if (LoadParameterList(doc, language) == false)
                return false;

            bLoaded = true;
            return true;
        }

        private bool LoadRegisterTable(XmlDocument doc, string language)
        {
            List<DescriptionRegister> registers = new List<DescriptionRegister>();
            Dictionary<int, string> categories = new Dictionary<int, string>();

            // Each Parameter element becomes one DescriptionRegister, in document order. An empty
            // table fails the whole load before categories are read.
            XmlNodeList registerNodes = doc.SelectNodes("/ModelDesc/Model/VCP/ModbusRegister/RegisterTable/Parameter");
            if ((registerNodes == null) || (registerNodes.Count <= 0))
                return false;

            foreach (XmlNode node in registerNodes) {
                DescriptionRegister dr = new DescriptionRegister(node, language);
                registers.Add(dr);
            }

            XmlNodeList categoryNodes = doc.SelectNodes("/ModelDesc/Model/VCP/ModbusRegister/RegisterTable/Category");
            if ((categoryNodes == null) || (categoryNodes.Count <= 0))
                return false;

            foreach (XmlNode node in categoryNodes) {
                // A missing or non-numeric "no" attribute, or a repeated number, makes Load
                // return false.
                XmlAttribute noAttr = node.Attributes["no"];
                int no;
                if ((noAttr == null) || !int.TryParse(noAttr.Value, out no) || categories.ContainsKey(no))
                    return false;
                string name;
                DescriptionBase.GetElementStringWithLang(node, "Name", language, false, out name);

                categories.Add(no, name);
            }

            // Assigned only after both loops finish, so a failed call leaves the previous values
            // in place. If the parameter list fails later, these new values stay assigned while
            // bLoaded stays unset.
            Registers       = registers;
            RegisterCategory = categories;
            return true;
        }

        private bool LoadParameterList(XmlDocument doc, string language)
        {
            List<DescriptionRegister> parameters = new List<DescriptionRegister>();
            Dictionary<int, string> categories = new Dictionary<int, string>();

            XmlNodeList parameterNodes = doc.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Parameter");
            if ((parameterNodes == null) || (parameterNodes.Count <= 0))
                return false;

            foreach (XmlNode node in parameterNodes) {
                DescriptionRegister dr = new DescriptionRegister(node, language);
                parameters.Add(dr);
            }

            XmlNodeList categoryNodes = doc.SelectNodes("/ModelDesc/Model/Function/SPEED/ParameterList/Category");
            if ((categoryNodes == null) || (categoryNodes.Count <= 0))
                return false;

            foreach (XmlNode node in categoryNodes) {
                int no = int.Parse(node.Attributes["no"].Value);
                string name;
                DescriptionBase.GetElementStringWithLang(node, "Name", language, false, out name);

                categories.Add(no, name);
            }

            // The parameter list is exposed as an array, while the register table stays a List.
            Parameters      = parameters.ToArray();
            ParamCategory   = categories;
            return true;
        }

    }
}
