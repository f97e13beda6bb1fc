/*
 * Reads the pins of one InputPin or OutputPin block into IOPIN_INFO entries in document order.
 * Each entry has its number, a localized name, an optional alias and a map from assign value to
 * label.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NetworkModule
{
    public class DescriptionIOAssign : DescriptionBase
    {
        public List<IOPIN_INFO> BitStatus = new List<IOPIN_INFO>();

        public DescriptionIOAssign(XmlNode node, string lang)
        {
            XmlNodeList nodes = node.SelectNodes("Pin");
            List<IOPIN_INFO> info = new List<IOPIN_INFO>();

            foreach (XmlNode node2 in nodes)
            {
                int no;
                // A missing or unparsable no attribute gives pin number 0.
                DescriptionBase.GetAttributeInteger(node2, "no", false, out no);

                string name;
                DescriptionBase.GetElementStringWithLang(node2, "Name", lang, false, out name);

                string alias;
                DescriptionBase.GetElementStringWithLang(node2, "NameAlias", lang, true, out alias);

                Dictionary<int, string> dict = new Dictionary<int, string>();

                XmlNodeList nodes2 = node2.SelectNodes("Assign");
                foreach (XmlNode node3 in nodes2)
                {
                    int number;
                    DescriptionBase.GetAttributeInteger(node3, "value", false, out number);

                    // Each Assign maps its value attribute to its trimmed text. Two Assign
                    // elements with the same value make Add throw.
                    dict.Add(number, node3.InnerText.Trim());
                }

                info.Add(new IOPIN_INFO { BitNo = (Byte)no, Name = name, Alias = alias, Assign = dict });
            }
            BitStatus = info;
        }
    }
}
