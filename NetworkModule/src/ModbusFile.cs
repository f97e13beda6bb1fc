/*
 * Saves and restores a DeviceSPEED_Modbus parameter set as an INI file. The Info section holds the
 * model, version and save time, and the Parameter section is keyed by each parameter's address in
 * four-digit uppercase hex. VerifyFile checks that the file exists and that its model begins with
 * the device's model name. LoadFile then writes each stored value back through the device.
 */
using System;
using System.Text;
using USB_VCP_V2;
using log4net;

namespace NetworkModule
{
    public class ModbusFile
    {
        readonly ILog logger;

        const string SECTION_INFO = "Info";
        const string SECTION_PARAM = "Parameter";
        const string KEY_MODEL = "Model";
        const string KEY_VERSION = "Version";
        const string KEY_DATE = "Date";

        public ModbusFile()
        {
            logger = LogManager.GetLogger("UI");
        }

        public static bool VerifyFile(string sfilepathname, DeviceSPEED_Modbus device)
        {
            if (!System.IO.File.Exists(sfilepathname))
                return false;

            IniFile ini = new IniFile(sfilepathname);
            string model = ini.GetString(SECTION_INFO, KEY_MODEL);

            // This is a prefix match, so a stored model that merely starts with the device's model
            // name still passes.
            if(!model.StartsWith(device.DeviceDescription.DeviceInformation.ModelName))
                return false;

            return true;
        }

        public static bool LoadFile(string sfilepathname, DeviceSPEED_Modbus device)
        {
            IniFile ini = new IniFile(sfilepathname);
            string valueText;
            int value;
            foreach (IEditableItem reg in device.ParameterList)
            {
                // The key is the address in four-digit hex, e.g. address 26 is looked up as
                // "001A".
                valueText = ini.GetString(SECTION_PARAM, reg.Address.ToString("X4"));
                // Entries that are missing, empty or not integers are skipped, and that parameter
                // keeps its current device value.
                if (valueText.Length > 0 && int.TryParse(valueText, out value))
                {
                    // The method stops at the first failed write, so parameters written before it
                    // keep their new values.
                    if (!device.WriteParameterValue(reg, value))
                        return false;
                }
            }

            return true;
        }

        public static bool SavetoFile(string sfilepathname, DeviceSPEED_Modbus device)
        {
            IniFile ini = new IniFile(sfilepathname);
            ini.SetString(SECTION_INFO, KEY_MODEL, device.GetModelLongName());
            ini.SetString(SECTION_INFO, KEY_VERSION, device.GetVersionString());
            // The save time uses the current culture's default date format.
            ini.SetString(SECTION_INFO, KEY_DATE, DateTime.Now.ToString());

            foreach (IEditableItem reg in device.ParameterList)
            {
                ini.SetValue(SECTION_PARAM, reg.Address.ToString("X4"), reg.Value);
            }
            return true;
        }

    }
}
