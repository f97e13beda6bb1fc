/*
 * Holds the localized name, cause and action text for one error code, either read from the
 * description file or built for a code that has no entry.
 */
using System;

namespace AlriNo
{
    public class ErrorCodeInfo: DescriptionBase {
        private readonly UInt32 code;
        private readonly String name;
        private readonly String cause;
        private readonly String action;

        public ErrorCodeInfo(System.Xml.XmlNode node, string lang)
        {
            // The code is hex with a 0x prefix or decimal; all three texts are trimmed.
            GetAttributeHexValue(node, "code", false, out this.code);
            GetElementStringWithLang(node, "Name", lang, false, out name);
            name = name.Trim();
            GetElementStringWithLang(node, "Cause", lang, false, out cause);
            cause = cause.Trim();
            GetElementStringWithLang(node, "Action", lang, false, out action);
            action = action.Trim();
        }

        /// <summary>
        /// Code 0 gets an empty name and any other code the name UNKNOWN; cause and action stay
        /// empty.
        /// </summary>
        public ErrorCodeInfo(UInt32 errorcode) {
            code = errorcode;
            name = (errorcode==0)?"":"UNKNOWN";
            cause = "";
            action = "";
        }

        public UInt32 Code { get { return this.code; } }
        public String Name { get { return this.name; } }
        public String Cause { get { return this.cause; } }
        public String Action { get { return this.action; } }
    }
}
