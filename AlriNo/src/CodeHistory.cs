/*
 * Builds one entry of a code table from an XML element: a hexadecimal code from its value
 * attribute, plus a name, a cause and an action text chosen for a requested language.
 * DescriptionManager creates one entry per Code element and keys its alarm, warning and
 * communication-error dictionaries by the parsed code. The three texts use the same selection
 * rule, and the properties only return what the constructor stored.
 */
using System;
using System.Xml;

namespace AlriNo
{
    public class CodeHistory
    {
        private readonly uint code;
        private readonly string name;
        private readonly string cause;
        private readonly string action;

        /// <summary>
        /// lang is compared ordinally and case-sensitively, so a request for "EN" does not select
        /// elements tagged "en".
        /// </summary>
        public CodeHistory(XmlNode node, string lang)
        {
            XmlAttribute attr = node.Attributes["value"];
            if (attr != null)
            {
                uint n_code;
                // HexNumber accepts digits like "1A" (giving 26) but not a "0x" prefix. A missing
                // or unparsable value leaves code at 0.
                if (UInt32.TryParse(attr.Value, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.CurrentCulture, out n_code))
                {
                    code = n_code;
                }
            }

            name = "";
            XmlNodeList nodeNames = node.SelectNodes("Name");
            if (nodeNames != null)
            {
                // The first element whose lang equals the request wins and ends the loop.
                // Otherwise the last element without a lang attribute is kept, and elements tagged
                // with other languages are skipped. Example: untagged "A", then lang "ko" "B",
                // with a request for "en", gives "A".
                foreach (XmlNode nodeName in nodeNames)
                {
                    XmlAttribute attrLang = nodeName.Attributes["lang"];
                    if (attrLang == null)
                    {
                        name = nodeName.InnerText;
                        continue;
                    }
                    if (attrLang.Value.Equals(lang))
                    {
                        name = nodeName.InnerText;
                        break;
                    }
                }
                // Trimming happens once, after selection. With no usable element the result is
                // empty, never null.
                name = name.Trim();
            }

            cause = "";
            // Cause and Action follow the same rule as Name: the first exact language match, else
            // the last untagged element.
            XmlNodeList nodeCauses = node.SelectNodes("Cause");
            if (nodeCauses != null)
            {
                foreach (XmlNode nodeCause in nodeCauses)
                {
                    XmlAttribute attrLang = nodeCause.Attributes["lang"];
                    if (attrLang == null)
                    {
                        cause = nodeCause.InnerText;
                        continue;
                    }
                    if (attrLang.Value.Equals(lang))
                    {
                        cause = nodeCause.InnerText;
                        break;
                    }
                }
                cause = cause.Trim();
            }

            action = "";
            XmlNodeList nodeActions = node.SelectNodes("Action");
            if (nodeActions != null)
            {
                foreach (XmlNode nodeAction in nodeActions)
                {
                    XmlAttribute attrLang = nodeAction.Attributes["lang"];
                    if (attrLang == null)
                    {
                        action = nodeAction.InnerText;
                        continue;
                    }
                    if (attrLang.Value.Equals(lang))
                    {
                        action = nodeAction.InnerText;
                        break;
                    }
                }
                action = action.Trim();
            }
        }

        public uint Code
        {
            get { return code; }
        }
        public string Name
        {
            get { return name; }
        }
        public string Cause
        {
            get { return cause; }
        }
        public string Action
        {
            get { return action; }
        }
    }
}
