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
            XmlNodeList pinNodes = node.SelectNodes("Pin");
            List<IOPIN_INFO> pins = new List<IOPIN_INFO>();

            foreach (XmlNode pinNode in pinNodes)
            {
                int no;
                // A missing or unparsable no attribute gives pin number 0.
                DescriptionBase.GetAttributeInteger(pinNode, "no", false, out no);

                string name;
                DescriptionBase.GetElementStringWithLang(pinNode, "Name", lang, false, out name);

                string alias;
                DescriptionBase.GetElementStringWithLang(pinNode, "NameAlias", lang, true, out alias);

                Dictionary<int, string> assign = new Dictionary<int, string>();

                XmlNodeList assignNodes = pinNode.SelectNodes("Assign");
                foreach (XmlNode assignNode in assignNodes)
                {
                    int value;
                    DescriptionBase.GetAttributeInteger(assignNode, "value", false, out value);

                    // Each Assign maps its value attribute to its trimmed text. Two Assign
                    // elements with the same value make Add throw.
                    assign.Add(value, assignNode.InnerText.Trim());
                }

                pins.Add(new IOPIN_INFO { BitNo = (Byte)no, Name = name, Alias = alias, Assign = assign });
            }
            BitStatus = pins;
        }
    }
}
