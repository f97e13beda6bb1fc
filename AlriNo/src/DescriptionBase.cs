/*
 * Supplies the parsing helpers that every description class uses to read XML attributes and child
 * elements as strings, integers, hex values and booleans. Each helper always assigns its out value
 * and follows one rule. A missing item returns false when required and true when optional, with an
 * empty string, 0 or false as the value. An item that is present but cannot be parsed returns
 * false with that same default. Callers decide whether false aborts their parsing or is ignored.
 */
using System;
using System.Globalization;
using System.Xml;

namespace AlriNo
{
    public class DescriptionBase
    {
        /// <summary>
        /// Protected, so only derived description classes create instances.
        /// </summary>
        protected DescriptionBase() { }

        protected static bool GetAttributeString(XmlNode elemParent, String attribute, bool optional, out String output)
        {
            var xmlElemAttribute = elemParent.Attributes[attribute];
            if (xmlElemAttribute == null)
            {
                output = "";
                if (!optional) { return false; }
                return true;
            }
            output = xmlElemAttribute.Value;
            return true;
        }

        protected static bool GetAttributeInteger(XmlNode elemParent, String attribute, bool optional, out int output)
        {
            var xmlElemAttribute = elemParent.Attributes[attribute];
            if (xmlElemAttribute == null)
            {
                output = 0;
                if (!optional) { return false; }
                return true;
            }
            int temp;
            // int.TryParse uses the current culture and accepts a leading sign and surrounding
            // whitespace; the other integer helpers parse the same way.
            if (!int.TryParse(xmlElemAttribute.Value, out temp))
            {
                output = 0;
                return false;
            }
            output = temp;
            return true;
        }

        protected static bool GetAttributeUnsignedInteger(XmlNode elemParent, String attribute, bool optional, out uint output)
        {
            var xmlElemAttribute = elemParent.Attributes[attribute];
            if (xmlElemAttribute == null)
            {
                output = 0;
                if (!optional) { return false; }
                return true;
            }
            uint temp;
            if (!uint.TryParse(xmlElemAttribute.Value, out temp))
            {
                output = 0;
                return false;
            }
            output = temp;
            return true;
        }

        protected static bool GetAttributeHexValue(XmlNode elemParent, String attribute, bool optional, out uint output)
        {
            var xmlElemAttribute = elemParent.Attributes[attribute];
            if (xmlElemAttribute == null)
            {
                output = 0;
                if (!optional) { return false; }
                return true;
            }

            // Only a lowercase 0x prefix selects hex: "0x1A" gives 26 and "26" gives 26, while
            // "0X1A" is parsed as decimal and fails.
            if (xmlElemAttribute.Value.StartsWith("0x"))
            {
                uint temp;
                // HexNumber allows no sign, so the text after 0x must be hex digits, optionally
                // with surrounding whitespace.
                if (!uint.TryParse(xmlElemAttribute.Value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out temp))
                {
                    output = 0;
                    return false;
                }
                output = temp;
            }
            else
            {
                uint temp;
                if (!uint.TryParse(xmlElemAttribute.Value, out temp))
                {
                    output = 0;
                    return false;
                }
                output = temp;
            }
            return true;
        }

        protected static bool GetAttributeBool(XmlNode elemParent, String attribute, bool optional, out bool output)
        {
            var xmlElemAttribute = elemParent.Attributes[attribute];
            if (xmlElemAttribute == null)
            {
                output = false;
                if (!optional) { return false; }
                return true;
            }
            bool temp;
            // bool.TryParse accepts only true or false, ignoring case and surrounding whitespace,
            // so 1 or 0 fail.
            if (!bool.TryParse(xmlElemAttribute.Value, out temp))
            {
                output = false;
                return false;
            }
            output = temp;
            return true;
        }



        protected static bool GetElementString(XmlNode elemParent, String element, bool optional, out String output)
        {
            var xmlNode = elemParent.SelectSingleNode(element);
            if (xmlNode == null)
            {
                output = "";
                if (!optional) { return false; }
                return true;
            }
            // InnerText is returned untrimmed and includes the text of all descendants.
            output = xmlNode.InnerText;
            return true;
        }

        /// <summary>
        /// Chooses among elements of the same name. An element whose lang attribute equals lang
        /// exactly, case included, wins and ends the search; otherwise the last element with no
        /// lang attribute is used, and those tagged with another language are ignored. For example,
        /// with Name lang="en" Motor and an untagged Name Mot, asking for ja gives Mot. If nothing
        /// matches, the result is an empty string, but the call still returns true.
        /// </summary>
        protected static bool GetElementStringWithLang(XmlNode elemParent, String element, String lang, bool optional, out string output)
        {
            var xmlList = elemParent.SelectNodes(element);
            if (xmlList.Count <= 0)
            {
                output = "";
                if (!optional) { return false; }
                return true;
            }
            string temp = "";
            foreach (XmlNode xmlnodetemp in xmlList)
            {
                var attrLang = xmlnodetemp.Attributes["lang"];
                if (attrLang == null)
                {
                    temp = xmlnodetemp.InnerText;
                    continue;
                }
                if (attrLang.Value.Equals(lang))
                {
                    temp = xmlnodetemp.InnerText;
                    break;
                }
            }
            output = temp;
            return true;
        }

        protected static bool GetElementInteger(XmlNode elemParent, String element, bool optional, out int output)
        {
            var xmlNode = elemParent.SelectSingleNode(element);
            if (xmlNode == null)
            {
                output = 0;
                if (!optional) { return false; }
                return true;
            }
            int temp;
            if (!int.TryParse(xmlNode.InnerText, out temp))
            {
                output = 0;
                return false;
            }
            output = temp;
            return true;
        }

        protected static bool GetElementUnsignedInteger(XmlNode elemParent, String element, bool optional, out uint output)
        {
            var xmlNode = elemParent.SelectSingleNode(element);
            if (xmlNode == null)
            {
                output = 0;
                if (!optional) { return false; }
                return true;
            }
            uint temp;
            if (!uint.TryParse(xmlNode.InnerText, out temp))
            {
                output = 0;
                return false;
            }
            output = temp;
            return true;
        }

        protected static bool GetElementHexValue(XmlNode elemParent, String element, bool optional, out uint output)
        {
            var xmlNode = elemParent.SelectSingleNode(element);
            if (xmlNode == null)
            {
                output = 0;
                if (!optional) { return false; }
                return true;
            }

            // Applies the same hex-or-decimal rule as GetAttributeHexValue to the element text.
            if (xmlNode.InnerText.StartsWith("0x"))
            {
                uint temp;
                if (!uint.TryParse(xmlNode.InnerText.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out temp))
                {
                    output = 0;
                    return false;
                }
                output = temp;
            }
            else
            {
                uint temp;
                if (!uint.TryParse(xmlNode.InnerText, out temp))
                {
                    output = 0;
                    return false;
                }
                output = temp;
            }
            return true;
        }

        /// <summary>
        /// Static, so one value is shared by all description objects in the process.
        /// </summary>
        public static string Language = "";
    }
}
