/*
 * A motor database file: the address/value pairs of a drive's motor parameter table with the kind
 * of drive they belong to. MotorDBFile_json keeps them as a JSON document; LoadDevice takes the
 * pairs from a device's table, LoadFile reads them back for an import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace NetworkModule
{
    /// <summary>
    /// UNKNOWN is what a file without a type reads as, so only a SPEED file passes the type check.
    /// </summary>
    public enum MOTORDBFILETYPE { UNKNOWN, SPEED }

    public struct MOTORDB_DATA
    {
        public UInt16 Address;
        public Int32 Value;

        public MOTORDB_DATA(UInt16 _addr, Int32 _value)
        {
            this.Address = _addr;
            this.Value = _value;
        }
    }

    public interface IMotorDBFile
    {
        MOTORDBFILETYPE FileType { get; }
        IList<MOTORDB_DATA> CmdList { get; }
        bool Loaded { get; }

        bool LoadDevice(IMotorDBDevice device);
        bool ExportToFile(string sfilepathname);
    }

    public class MotorDBFile_json : IMotorDBFile
    {
        public MOTORDBFILETYPE FileType { get; set; }
        public IList<MOTORDB_DATA> CmdList { get; set; } = new List<MOTORDB_DATA>();

        [JsonIgnore]
        public bool Loaded { get { return CmdList.Count > 0; } }

        /// <summary>
        /// An empty table returns before clearing, so the current list is kept.
        /// </summary>
        public bool LoadDevice(IMotorDBDevice device)
        {
            if (device.MotorDBTable.Count <= 0)
                return false;
            FileType = MOTORDBFILETYPE.SPEED;
            CmdList.Clear();
            foreach (MotorDB item in device.MotorDBTable)
                CmdList.Add(new MOTORDB_DATA(item.Address, item.Value));
            return Loaded;
        }

        /// <summary>
        /// A missing or malformed file leaves nothing loaded.
        /// </summary>
        public bool LoadFile(string sfilepathname)
        {
            FileType = MOTORDBFILETYPE.UNKNOWN;
            CmdList = new List<MOTORDB_DATA>();
            try
            {
                JsonConvert.PopulateObject(File.ReadAllText(sfilepathname), this);
            }
            catch (Exception)
            {
                CmdList = new List<MOTORDB_DATA>();
            }
            return Loaded;
        }

        public bool ExportToFile(string sfilepathname)
        {
            if (!Loaded)
                return false;
            try
            {
                File.WriteAllText(sfilepathname, JsonConvert.SerializeObject(this, Formatting.Indented));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
