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
            XmlNode jogNode = node.SelectSingleNode("Jog");
            string stringspeed = "";
            string stringtorque = "";
            string stringaccel = "";
            string stringdecel = "";
            if (jogNode != null)
            {
                XmlNode speedNode = jogNode.SelectSingleNode("Speed");
                if (speedNode != null)
                {
                    // A missing child or a missing Name leaves an empty string in that slot. Since
                    // optional lookups always return true, once Jog exists the list always holds
                    // exactly four entries, each at the same position.
                    if (!DescriptionBase.GetElementStringWithLang(speedNode, "Name", lang, true, out stringspeed))
                        return;
                }
                XmlNode torqueLimitNode = jogNode.SelectSingleNode("TorqueLimit");
                if (torqueLimitNode != null)
                {
                    if (!DescriptionBase.GetElementStringWithLang(torqueLimitNode, "Name", lang, true, out stringtorque))
                        return;
                }
                XmlNode accelerationNode = jogNode.SelectSingleNode("Acceleration");
                if (accelerationNode != null)
                {
                    if (!DescriptionBase.GetElementStringWithLang(accelerationNode, "Name", lang, true, out stringaccel))
                        return;
                }
                XmlNode decelerationNode = jogNode.SelectSingleNode("Deceleration");
                if (decelerationNode != null)
                {
                    if (!DescriptionBase.GetElementStringWithLang(decelerationNode, "Name", lang, true, out stringdecel))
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
