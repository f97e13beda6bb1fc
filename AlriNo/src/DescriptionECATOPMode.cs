/*
 * Describes one CiA402 operation mode read from an OperationMode element: its numeric mode value,
 * its name, and the objects listed for that mode. DataObject children become plain index, sub and
 * name records. BitObject children become records that also carry a list of named bits, each taken
 * from a Bit element.
 */
using System.Collections.Generic;
using System.Xml;

namespace AlriNo
{
    public class DescriptionECATOPMode : DescriptionBase
    {
        private sbyte m_nModeValue;
        private string m_Name;
        /// <summary>
        /// Both lists start empty and stay empty when the element has no DataObject or BitObject
        /// children.
        /// </summary>
        private List<ECATDataObject> lstDataObject = new List<ECATDataObject>();
        private List<ECATBitObject> lstBitObject = new List<ECATBitObject>();

        public DescriptionECATOPMode(XmlNode node, string lang)
        {
            int temp;
            // The value attribute is decimal and cast to sbyte, so values above 127 wrap to
            // negative numbers; for example, 255 becomes -1.
            GetAttributeInteger(node, "value", false, out temp);
            m_nModeValue = (sbyte)temp;

            GetAttributeString(node, "name", false, out m_Name);

            XmlNodeList nodeDataObject = node.SelectNodes("DataObject");
            foreach (XmlNode nodeDo in nodeDataObject)
            {
                uint index;
                GetAttributeHexValue(nodeDo, "index", false, out index);

                uint sub;
                // Unlike in DescriptionECATObject, sub is parsed as hex here, so sub "10" means
                // 16.
                GetAttributeHexValue(nodeDo, "sub", false, out sub);

                string name;
                GetElementStringWithLang(nodeDo, "Name", lang, false, out name);

                // Index keeps the full uint, while Sub is truncated to a byte.
                ECATDataObject dataObject = new ECATDataObject()
                {
                    Index = index,
                    Sub = (byte)sub,
                    Name = name
                };

                lstDataObject.Add(dataObject);
            }

            XmlNodeList nodeBitObject = node.SelectNodes("BitObject");
            foreach (XmlNode nodeBo in nodeBitObject)
            {
                uint index;
                GetAttributeHexValue(nodeBo, "index", false, out index);

                uint sub;
                GetAttributeHexValue(nodeBo, "sub", false, out sub);

                string name;
                GetElementStringWithLang(nodeBo, "Name", lang, false, out name);

                List<BITITEM_INFO> lstBits = new List<BITITEM_INFO>();
                XmlNodeList nodeBits = nodeBo.SelectNodes("Bit");
                foreach (XmlNode nodeBit in nodeBits)
                {
                    int bitno;
                    // The bit number is decimal and truncated to a byte; the bit's name is the
                    // element's whole inner text, not a language-selected Name element.
                    GetAttributeInteger(nodeBit, "bit", false, out bitno);

                    BITITEM_INFO item = new BITITEM_INFO()
                    {
                        BitNo = (byte)bitno,
                        Name = nodeBit.InnerText
                    };

                    lstBits.Add(item);
                }

                ECATBitObject bitObject = new ECATBitObject()
                {
                    Index = index,
                    Sub = (byte)sub,
                    Name = name,
                    Bits = lstBits
                };

                lstBitObject.Add(bitObject);
            }
        }

        #region [class - DataObject
        public class ECATDataObject
        {
            public uint Index;
            public byte Sub;
            public string Name;
        }
        #endregion

        #region [class - BitObject]
        public class ECATBitObject
        {
            public uint Index;
            public byte Sub;
            public string Name;
            /// <summary>
            /// Initialised empty so that a BitObject created without Bits still has a usable list;
            /// the constructor above always replaces it.
            /// </summary>
            public List<BITITEM_INFO> Bits = new List<BITITEM_INFO>();
        }
        #endregion //!< [class - BitObject]

        public sbyte Mode { get { return this.m_nModeValue; } }
        public string Name { get { return this.m_Name; } }
        public List<ECATDataObject> DataObjects { get { return this.lstDataObject; } }
        public List<ECATBitObject> BitObjects { get { return this.lstBitObject; } }
    }
}
