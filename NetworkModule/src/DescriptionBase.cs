/*
 * Static helpers that read typed values from XML attributes and child elements for the description
 * classes. Whenever a helper cannot produce a value, it writes a default to its out parameter: an
 * empty string, 0 or false. A missing attribute or element returns the optional flag, so optional
 * items succeed with the default. Text that is present but does not parse returns false whatever
 * optional says. Many callers ignore the return value and rely on that default.
 */
using System;
using System.Xml;
using System.Globalization;

namespace NetworkModule
{
    public class DescriptionBase
    {
        protected DescriptionBase()
        {
        }

        #region XML DDF파일 처리 함수
        protected static bool GetAttributeString(System.Xml.XmlNode elemParent, String attribute, bool optional, out String output)
        {
            // Attribute lookup by name is case-sensitive, as XML names are.
            XmlAttribute attr = elemParent.Attributes[attribute];
            if (attr == null)
            {
                // An absent attribute gives an empty string; an attribute that exists but is empty
                // returns its empty value and true.
                output = "";
                if (optional)
                    return true;
                else
                    return false;
            }

            output = attr.Value;
            return true;
        }

        protected static bool GetAttributeInteger(System.Xml.XmlNode elemParent, String attribute, bool optional, out int output)
        {
            XmlAttribute attr = elemParent.Attributes[attribute];
            if (attr == null)
            {
                output = 0;
                if (optional)
                    return true;
                else
                    return false;
            }

            int number;
            // int.TryParse uses the current culture and allows surrounding whitespace but not hex,
            // so 0x10 fails here.
            if (!int.TryParse(attr.Value, out number))
            {
                output = 0;
                return false;
            }

            output = number;
            return true;
        }

        protected static bool GetAttributeUnsignedInteger(System.Xml.XmlNode elemParent, String attribute, bool optional, out uint output)
        {
            XmlAttribute attr = elemParent.Attributes[attribute];
            if (attr == null)
            {
                output = 0;
                if (optional)
                    return true;
                else
                    return false;
            }

            uint number;
            if (!uint.TryParse(attr.Value, out number))
            {
                output = 0;
                return false;
            }

            output = number;
            return true;
        }

        protected static bool GetAttributeHexValue(System.Xml.XmlNode elemParent, String attribute, bool optional, out uint output)
        {
            XmlAttribute attr = elemParent.Attributes[attribute];
            if (attr == null)
            {
                output = 0;
                if (optional)
                    return true;
                else
                    return false;
            }

            // Only a lowercase 0x prefix selects hex: 0x1A gives 26 and 26 gives 26, but 0X1A goes
            // to the decimal parse and fails.
            if (attr.Value.StartsWith("0x"))
            {
                uint number;
                // HexNumber allows surrounding whitespace but no sign, so the digits after the
                // prefix must be plain hex, and values above 0xFFFFFFFF fail to parse.
                if (!uint.TryParse(attr.Value.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out number))
                {
                    output = 0;
                    return false;
                }

                output = number;
            }
            else
            {
                uint number;
                if (!uint.TryParse(attr.Value, out number))
                {
                    output = 0;
                    return false;
                }

                output = number;
            }
            return true;
        }

        protected static bool GetAttributeBool(System.Xml.XmlNode elemParent, String attribute, bool optional, out bool output)
        {
            XmlAttribute attr = elemParent.Attributes[attribute];
            if (attr == null)
            {
                output = false;
                if (optional)
                    return true;
                else
                    return false;
            }

            bool value;
            // bool.TryParse accepts only true or false, ignoring case and surrounding whitespace,
            // so 1 or yes fail and give false.
            if (!bool.TryParse(attr.Value, out value))
            {
                output = false;
                return false;
            }

            output = value;
            return true;
        }

        protected static bool GetElementString(System.Xml.XmlNode elemParent, String element, bool optional, out String output)
        {
            XmlNode elemNode = elemParent.SelectSingleNode(element);
            if (elemNode == null)
            {
                output = "";
                if (optional)
                    return true;
                else
                    return false;
            }

            // InnerText is returned untrimmed and includes the text of any nested elements.
            output = elemNode.InnerText;
            return true;
        }

        /// <summary>
        /// Picks the element whose lang attribute equals lang. If none matches, it uses the last
        /// element without a lang attribute, and if every element carries some other language the
        /// result is an empty string. Take two Name elements, one with text Motor and no lang and
        /// one with lang eng and text Drive: lang eng gives Drive and lang deu gives Motor. Returns
        /// true whenever at least one element exists.
        /// </summary>
        protected static bool GetElementStringWithLang(System.Xml.XmlNode elemParent, String element, String lang, bool optional, out String output)
        {
            XmlNodeList elemNodeList = elemParent.SelectNodes(element);
            if (elemNodeList.Count <= 0)
            {
                output = "";
                if (optional)
                    return true;
                else
                    return false;
            }

            String result = "";
            foreach (XmlNode node in elemNodeList)
            {
                XmlAttribute attr = node.Attributes["lang"];
                if (attr == null)
                {
                    // An untagged element is kept only as a fallback, and the loop goes on looking
                    // for an exact language match.
                    result = node.InnerText;
                }
                else
                {
                    if (attr.Value.Equals(lang))
                    {
                        result = node.InnerText;
                        // The first exact match wins, so later untagged elements cannot replace
                        // it.
                        break;
                    }
                }
            }

            output = result;
            return true;
        }

        protected static bool GetElementInteger(System.Xml.XmlNode elemParent, String element, bool optional, out int output)
        {
            XmlNode elemNode = elemParent.SelectSingleNode(element);
            if (elemNode == null)
            {
                output = 0;
                if (optional)
                    return true;
                else
                    return false;
            }

            int number;
            // Element text is parsed as it is; int.TryParse tolerates the leading and trailing
            // whitespace that an indented XML file adds.
            if (!int.TryParse(elemNode.InnerText, out number))
            {
                output = 0;
                return false;
            }

            output = number;
            return true;
        }
        protected static bool GetElementUnsignedInteger(System.Xml.XmlNode elemParent, String element, bool optional, out uint output)
        {
            XmlNode elemNode = elemParent.SelectSingleNode(element);
            if (elemNode == null)
            {
                output = 0;
                if (optional)
                    return true;
                else
                    return false;
            }

            uint number;
            if (!uint.TryParse(elemNode.InnerText, out number))
            {
                output = 0;
                return false;
            }

            output = number;
            return true;
        }

        protected static bool GetElementHexValue(System.Xml.XmlNode elemParent, String element, bool optional, out uint output)
        {
            XmlNode elemNode = elemParent.SelectSingleNode(element);
            if (elemNode == null)
            {
                output = 0;
                if (optional)
                    return true;
                else
                    return false;
            }

            // Applies the same hex-or-decimal rule as GetAttributeHexValue to the element's text.
            // Whitespace before the 0x prefix makes StartsWith miss it, so text of two spaces
            // followed by 0x10 is parsed as decimal and fails.
            if (elemNode.InnerText.StartsWith("0x"))
            {
                uint number;
                if (!uint.TryParse(elemNode.InnerText.Substring(2), NumberStyles.HexNumber, CultureInfo.CurrentCulture, out number))
                {
                    output = 0;
                    return false;
                }

                output = number;
            }
            else
            {
                uint number;
                if (!uint.TryParse(elemNode.InnerText, out number))
                {
                    output = 0;
                    return false;
                }

                output = number;
            }
            return true;
        }

        #endregion


        #region Static Value
        public static String Language = "";
        #endregion // End of Static Value
    }
}
