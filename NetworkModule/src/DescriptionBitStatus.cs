/*
 * Reads the Bit elements of a block into pairs of bit number and trimmed-text name, then sorts
 * them by bit number, so the list order does not depend on the XML order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NetworkModule
{
    public class DescriptionBitStatus : DescriptionBase
    {
        public List<BITITEM_INFO> BitStatus = new List<BITITEM_INFO>();

        public DescriptionBitStatus(XmlNode node, string lang)
        {
            XmlNodeList bitNodes = node.SelectNodes("Bit");
            List<BITITEM_INFO> bits = new List<BITITEM_INFO>();

            foreach (XmlNode bitNode in bitNodes)
            {
                uint no;
                // A missing or unparsable no attribute gives bit 0.
                DescriptionBase.GetAttributeUnsignedInteger(bitNode, "no", false, out no);
                bits.Add(new BITITEM_INFO { BitNo = (Byte)no, Name = bitNode.InnerText.Trim() });
            }

            bits.Sort(delegate (BITITEM_INFO a, BITITEM_INFO b)
           {
               return a.BitNo.CompareTo(b.BitNo);
           });

            BitStatus = bits;
        }
    }
}
