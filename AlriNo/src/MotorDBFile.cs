/*
 * Holds a list of address/value pairs and moves it between a text file and a device. The file is a
 * series of "mad<address>" and "mda<value>" lines, ended by "[END]", with each mda value paired
 * with the address from the mad line before it. LoadFile parses such a file, LoadDevice copies a
 * device's MotorDBTable, and ExportToFile writes the list back in the same format. Loaded and
 * ExportToFile treat an empty list as nothing held.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using log4net;
using NetworkModule;

namespace AlriNo
{
    public class MotorDBFile
    {
        /// <summary>
        /// One register write: the address and the 32-bit value for it.
        /// </summary>
        public struct DATA
        {
            public UInt16 Address;
            public Int32  Value;

            public DATA(UInt16 _addr, Int32 _value)
            {
                this.Address = _addr;
                this.Value   = _value;
            }
        }

        private readonly ILog logger;

        /// <summary>
        /// Read-only view, so callers cannot change the list except through the load methods.
        /// </summary>
        public IList<DATA> CmdList { get { return this.m_lstCmdList.AsReadOnly(); } }
        private readonly List<DATA> m_lstCmdList = new List<DATA>();

        public MotorDBFile()
        {
            this.logger = LogManager.GetLogger("UI");
        }

        public MotorDBFile(string sfilepathname)
        {
            this.logger = LogManager.GetLogger("UI");
            this.LoadFile(sfilepathname);
        }

        public Boolean Loaded
        {
            get { return this.m_lstCmdList.Count > 0; }
        }

        public bool LoadFile(string sfilepathname)
        {
            this.m_lstCmdList.Clear();
            if (!File.Exists(sfilepathname))
                return false;
            StreamReader sr = new StreamReader(sfilepathname);
            // Accepts only lowercase "mda" or "mad", an optional minus, then digits, so "mda-5"
            // passes and "mda 5" is skipped.
            Regex rex = new Regex(@"^(mda|mad)(-)?(\d)+$");

            String line;
            int linecnt = 0;
            bool brequest_value = false;
            // Address from the latest mad line. An mda line before any mad line is stored under
            // address 0.
            UInt16 address = 0;

            while ((line = sr.ReadLine()) != null)
            {
                linecnt++;
                // Blank line
                if (String.IsNullOrWhiteSpace(line))
                    continue;
                // Trimming lets the anchored pattern and the "[END]" check ignore surrounding
                // spaces.
                line = line.Trim();
                // End if EOF mark.
                if (line.StartsWith("[END]", StringComparison.CurrentCultureIgnoreCase))
                    break;
                // valid command format
                if (rex.Match(line).Success)
                {
                    if (line.StartsWith("mad", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // A failed parse, such as "mad-3" or "mad70000", still sets address to 0,
                        // so the next mda line is stored under address 0.
                        if (UInt16.TryParse(line.Substring(3), out address))
                        {
                            brequest_value = true;
                        }
                    }
                    else if (line.StartsWith("mda", StringComparison.CurrentCultureIgnoreCase))
                    {
                        Int32 cval;
                        if (!Int32.TryParse(line.Substring(3), out cval))
                        {
                            UInt32 ucval;
                            // Values above Int32.MaxValue keep their 32 bits, so "mda4294967295"
                            // is stored as -1. Larger numbers skip the line.
                            if (!UInt32.TryParse(line.Substring(3), out ucval))
                                continue;
                            cval = (Int32)ucval;
                        }
                        this.m_lstCmdList.Add(new DATA(address, cval));
                        brequest_value = false;
                    }
                }
            }
            sr.Close();
            // if empty list, it's failed
            if (this.m_lstCmdList.Count > 0)
                return true;
            // A file that exists but yields no pair still counts as a failure.
            return false;
        }

        public bool LoadDevice(DeviceSPEED device)
        {
            // An empty table returns before the list is cleared, so the previous contents are
            // kept.
            if (device.MotorDBTable.Count <= 0)
                return false;
            this.m_lstCmdList.Clear();
            foreach (MotorDB item in device.MotorDBTable)
                this.m_lstCmdList.Add(new DATA(item.Address, item.Value));
            return this.m_lstCmdList.Count > 0;
        }

        public bool ExportToFile(string sfilepathname)
        {
            if (!this.Loaded)
                return false;
            // Overwrites any existing file. Address 12 with value -5 is written as "mad12", a
            // blank line, "mda-5" and a blank line, which LoadFile reads back unchanged.
            StreamWriter writer = new StreamWriter(sfilepathname, false);
            foreach (DATA cmd in this.m_lstCmdList)
            {
                // command
                try
                {
                    writer.WriteLine(String.Format("mad{0}", cmd.Address));
                    // new line
                    writer.WriteLine();
                    // value
                    writer.WriteLine(String.Format("mda{0}", cmd.Value));
                    // new line
                    writer.WriteLine();
                }
                catch (Exception)
                {
                    // The file keeps whatever lines were written before the error.
                    writer.Close();
                    return false;
                }
            }
            // EOF mark
            try
            {
                writer.WriteLine("[END]");
            }
            catch (Exception)
            {
                writer.Close();
                return false;
            }
            // close
            writer.Close();
            return true;
        }
    }
}
