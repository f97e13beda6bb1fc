/*
 * Collects the localized names of the four jog values from a Jog block into JogNames in a fixed
 * order: speed, torque limit, acceleration, deceleration.
 */
using System.Collections.Generic;
using System.Xml;

namespace NetworkModule
{
    public class DescriptionJogName : DescriptionBase
    {
        public List<string> JogNames = new List<string>();

        public DescriptionJogName(XmlNode node, string lang)
        {
            // Without a Jog element the list stays empty, so callers that index it need to check
            // the count.
            XmlNode node2 = node.SelectSingleNode("Jog");
            string stringspeed = "";
            string stringtorque = "";
            string stringaccel = "";
            string stringdecel = "";
            if (node2 != null)
            {
                XmlNode node3 = node2.SelectSingleNode("Speed");
                if (node3 != null)
                {
                    // A missing child or a missing Name leaves an empty string in that slot. Since
                    // optional lookups always return true, once Jog exists the list always holds
                    // exactly four entries, each at the same position.
                    if (!DescriptionBase.GetElementStringWithLang(node3, "Name", lang, true, out stringspeed))
                        return;
                }
                XmlNode node4 = node2.SelectSingleNode("TorqueLimit");
                if (node4 != null)
                {
                    if (!DescriptionBase.GetElementStringWithLang(node4, "Name", lang, true, out stringtorque))
                        return;
                }
                XmlNode node5 = node2.SelectSingleNode("Acceleration");
                if (node5 != null)
                {
                    if (!DescriptionBase.GetElementStringWithLang(node5, "Name", lang, true, out stringaccel))
                        return;
                }
                XmlNode node6 = node2.SelectSingleNode("Deceleration");
                if (node6 != null)
                {
                    if (!DescriptionBase.GetElementStringWithLang(node6, "Name", lang, true, out stringdecel))
                        return;
                }

                JogNames.Add(stringspeed);
                JogNames.Add(stringtorque);
                JogNames.Add(stringaccel);
                JogNames.Add(stringdecel);
            }
        }
    }
}
