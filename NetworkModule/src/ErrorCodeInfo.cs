/*
 * Holds the code, name, cause and action texts of one error, either read from an error-definition
 * XML node in a chosen language or built as a placeholder for a code that has no definition. All
 * four values are fixed at construction and only exposed read-only.
 */
using System;
using System.Xml;


namespace NetworkModule
{
	/// <summary>
	/// Error code information class.
	/// </summary>
	public class ErrorCodeInfo : DescriptionBase
	{
		/// <summary>
		/// Constructor, sets the error code as 'unknown'.<br/>
		/// COnstructor of undefined item.<br/>
		/// For UNDEFINED and SUCCESS.
		/// </summary>
		/// <param name="errorcode">Error code value</param>
		public ErrorCodeInfo(uint errorcode)
		{
			this.code = errorcode;
			// Zero gets an empty name, while any other code without a definition is named
			// "UNKNOWN"; for example 0 gives "" and 0x12 gives "UNKNOWN", both with empty cause
			// and action.
			if (errorcode > 0)
				this.name = "UNKNOWN";
			else
				this.name = "";

			this.cause = "";
			this.action = "";
		}

		/// <summary>
		/// Constructor, creates an error code object using error definition data.<br/>
		/// Defined item constructor.
		/// </summary>
		/// <param name="node">Node object of error definition file</param>
		/// <param name="lang">Target language field name to be read</param>
		public ErrorCodeInfo(XmlNode node, string lang)
		{
			GetAttributeHexValue(node, "code", false, out this.code);
			GetElementStringWithLang(node, "Name", lang, false, out this.name);
			// Each text is trimmed so the indentation and line breaks around element text in the
			// file do not reach callers.
			this.name = this.name.Trim();
			GetElementStringWithLang(node, "Cause", lang, false, out this.cause);
			this.cause = this.cause.Trim();
			GetElementStringWithLang(node, "Action", lang, false, out this.action);
			this.action = this.action.Trim();
		}

		readonly uint code;
		/// <summary>
		/// Value of error code
		/// </summary>
		public uint Code { get { return this.code; } }
		readonly string name;
		/// <summary>
		/// Name of error code
		/// </summary>
		public string Name { get { return this.name; } }
		readonly string cause;
		/// <summary>
		/// Cause of error code
		/// </summary>
		public string Cause { get { return this.cause; } }
		readonly string action;
		/// <summary>
		/// Error behavior when code occurs
		/// </summary>
		public string Action { get { return this.action; } }
	}

}
