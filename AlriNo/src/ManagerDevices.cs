/*
 * Finds a drive on a USB virtual COM port and reads its identity over the V2 packet protocol. It
 * then loads the matching XML description and wraps the open port in a Modbus or EtherCAT device
 * object. ManagerDevices is a single lazily created instance that keeps every device it opened in
 * a list. A connected device holds its port until Close closes all of them. A port that yields no
 * supported device is closed before ConnectPort returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;

// Packet V2
using log4net;
using USB_VCP_V2;
using NetworkModule;

namespace AlriNo
{
    public class ManagerDevices
    {
        private readonly ILog m_UILogger;

        #region "Instance"
        /// <summary>
        /// Created on the first read of Instance and never replaced afterwards.
        /// </summary>
        private static ManagerDevices _Instance;

        protected ManagerDevices()
        {
            m_UILogger = LogManager.GetLogger("UI");
        }

        public static ManagerDevices Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ManagerDevices();
                }

                return _Instance;
            }
        }

        #endregion

        /// <summary>
        /// Devices returned by ConnectPort; Close shuts their ports and empties the list.
        /// </summary>
        private readonly List<DeviceBase> m_lstDevices = new List<DeviceBase>();

        /// <summary>
        /// An empty sPortName scans the ports listed by VCPComm.GetComPortNames; otherwise only the
        /// named port is tried. A port counts as found when Command_NokNok succeeds and sets
        /// bRecogn on any of up to ten attempts. Returns the new device, or null when no drive
        /// answers, no description matches or the network code has no device class.
        /// </summary>
        public DeviceBase ConnectPort(string sPortName)
        {
            VCPComm_V2 commTemp = new VCPComm_V2();

            bool bFound = false;
            if (sPortName.Length > 0)
            {
                //Packet V2 Start
                if (commTemp.Connect(sPortName))
                {
                    bool bRecogn = false;
                    for (int attempt = 0; attempt < 10; attempt++)
                    {
                        if (commTemp.Command_NokNok(out bRecogn))
                        {
                            if (bRecogn)
                            {
                                bFound = true;
                            }
                        }
                    }
                }
            }
            else
            {
                //Packet V2 Start
                foreach (string sItem in VCPComm.GetComPortNames(1155, 22336))
                {
                    if (commTemp.Connect(sItem))
                    {
                        bool bRecogn = false;
                        for (int attempt = 0; attempt < 10; attempt++)
                        {
                            if (commTemp.Command_NokNok(out bRecogn))
                            {
                                if (bRecogn)
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                        }
                        if (bFound)
                            break;
                    }
                }
            }

            if (bFound)
            {
                bool bResult;

                // Each query's result is only logged at debug level, and the out values feed the
                // identity below as returned.
                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.DEVICE_TYPE, out UInt32 u32_DeviceType);
                m_UILogger.DebugFormat("GetDeviceInfo(DEVICE_TYPE, {0}/0x{0:X8}); return {1}", u32_DeviceType, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.NETWORK_TYPE, out UInt32 u32_NetworkType);
                m_UILogger.DebugFormat("GetDeviceInfo(NETWORK_TYPE, {0}/0x{0:X8}); return {1}", u32_NetworkType, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.MODEL_TYPE, out UInt32 u32_ModelType);
                m_UILogger.DebugFormat("GetDeviceInfo(MODEL_TYPE, {0}/0x{0:X8}); return {1}", u32_ModelType, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.CONFIG_NETWORK, out UInt32 u32_ConfigNetwork);
                m_UILogger.DebugFormat("GetDeviceInfo(CONFIG_NETWORK, {0}/0x{0:X8}); return {1}", u32_ConfigNetwork, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.DATA_STRUCT, out UInt32 u32_DataStruct);
                m_UILogger.DebugFormat("GetDeviceInfo(DATA_STRUCT, {0}/0x{0:X8}); return {1}", u32_DataStruct, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.ROM_TYPE, out UInt32 u32_ROMType);
                m_UILogger.DebugFormat("GetDeviceInfo(ROM_TYPE, {0}/0x{0:X8}); return {1}", u32_ROMType, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.HW_VERSION, out UInt32 u32_HWVer);
                m_UILogger.DebugFormat("GetDeviceInfo(HW_VERSION, {0}/0x{0:X8}); return {1}", u32_HWVer, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out UInt32 u32_FWVer);
                m_UILogger.DebugFormat("GetDeviceInfo(FW_VERSION, {0}/0x{0:X8}); return {1}", u32_FWVer, bResult);

                bResult = commTemp.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_2ND_VER, out UInt32 u32_2ndFWVer);
                m_UILogger.DebugFormat("GetDeviceInfo(FW_2ND_VER, {0}/0x{0:X8}); return {1}", u32_2ndFWVer, bResult);

                // Codes not listed, including 0x00, leave the name empty, and Verify treats an
                // empty network as matching any description's network.
                string sNetworkType = "";
                switch (u32_NetworkType)
                {
                    case (uint)VCP_NETWORK_TYPE.RS485:
                        sNetworkType = "Plus-R";
                        break;
                    case (uint)VCP_NETWORK_TYPE.Ethernet:
                        sNetworkType = "Plus-E";
                        break;
                    case (uint)VCP_NETWORK_TYPE.ModbusRTU:
                        sNetworkType = "ModbusRTU";
                        break;
                    case (uint)VCP_NETWORK_TYPE.ModbusTCP:
                        sNetworkType = "ModbusTCP";
                        break;
                    case (uint)VCP_NETWORK_TYPE.CCLink:
                        sNetworkType = "CC-Link";
                        break;
                    case (uint)VCP_NETWORK_TYPE.EtherCAT:
                        sNetworkType = "EtherCAT";
                        break;
                    case (uint)VCP_NETWORK_TYPE.PROFINET:
                        sNetworkType = "PROFINET";
                        break;
                    case (uint)VCP_NETWORK_TYPE.EthernetIP:
                        sNetworkType = "Ethernet/IP";
                        break;
                    case (uint)VCP_NETWORK_TYPE.CCLinkTSN:
                        sNetworkType = "CC-Link IE TSN";
                        break;
                }

                // Splits the 32-bit firmware word into one component per byte, lowest byte first,
                // and drops 0xFF bytes from the top. BitConverter is little-endian on Windows. For
                // example, 0xFFFF0201 gives bytes 01 02 FF FF: bytes 3 and 2 are 0xFF but byte 1
                // is not, so the version is {1, 2}. Byte 0 is always kept.
                byte[] vFW = BitConverter.GetBytes(u32_FWVer);
                uint[] u32FWVer = null;
                if (vFW != null && vFW.Length > 0)
                {
                    if (vFW[3] != 0xFF)
                        u32FWVer = new uint[4];
                    else if (vFW[2] != 0xFF)
                        u32FWVer = new uint[3];
                    else if (vFW[1] != 0xFF)
                        u32FWVer = new uint[2];
                    else
                        u32FWVer = new uint[1];

                    for (int j = 0; j < u32FWVer.Length; j++)
                        u32FWVer[j] = vFW[j];
                }

                // The hardware word is split and trimmed the same way.
                byte[] vHW = BitConverter.GetBytes(u32_HWVer);
                uint[] u32HWVer = null;
                if (vHW != null && vHW.Length > 0)
                {
                    if (vHW[3] != 0xFF)
                        u32HWVer = new uint[4];
                    else if (vHW[2] != 0xFF)
                        u32HWVer = new uint[3];
                    else if (vHW[1] != 0xFF)
                        u32HWVer = new uint[2];
                    else
                        u32HWVer = new uint[1];

                    for (int j = 0; j < u32HWVer.Length; j++)
                        u32HWVer[j] = vHW[j];
                }

                // The model type becomes the product code and the firmware becomes the software
                // version that a description's Verify compares against.
                DEVICE_IDENTITY id = new DEVICE_IDENTITY("USB_V2", sNetworkType, u32_ModelType, u32FWVer, u32HWVer);

                DeviceBase newDevice = null;

                string sPathFilename;
                // sPathFilename is passed on to the description together with the stream; a null
                // stream means no description was found.
                Stream stream = DescriptionManager.FindDeviceDescription(id, out sPathFilename);
                if (stream != null)
                {
                    // The numeric network code, not the mapped name, picks the description and
                    // device class. The description is read for the current UI culture's name.
                    if (u32_NetworkType == (uint)VCP_NETWORK_TYPE.ModbusRTU || u32_NetworkType == (uint)VCP_NETWORK_TYPE.ModbusTCP) //MODBUS
                    {
                        DescriptionDevice_Modbus desc = new DescriptionDevice_Modbus();
                        if (desc.Load(stream, System.Threading.Thread.CurrentThread.CurrentUICulture.Name, id, sPathFilename))
                            newDevice = new DeviceSPEED_Modbus(commTemp, desc);
                    }
                    else if (u32_NetworkType == (uint)VCP_NETWORK_TYPE.EtherCAT) //ETHERCAT
                    {
                        DescriptionDevice_EtherCAT desc = new DescriptionDevice_EtherCAT();
                        if (desc.Load(stream, System.Threading.Thread.CurrentThread.CurrentUICulture.Name, id, sPathFilename))
                            newDevice = new DeviceSPEED_EtherCAT(commTemp, desc);
                    }
                    else if (u32_NetworkType == (uint)VCP_NETWORK_TYPE.None) //NONE
                    {
                        DescriptionDevice_Modbus desc = new DescriptionDevice_Modbus();
                        if (desc.Load(stream, System.Threading.Thread.CurrentThread.CurrentUICulture.Name, id, sPathFilename))
                            newDevice = new DeviceSPEED_Modbus(commTemp, desc);
                    }
                    else
                    {
                        // Other codes leave newDevice null, so the port is closed below and null
                        // is returned.
                        m_UILogger.FatalFormat("Unknown network type. the network type is {0}", u32_NetworkType);
                    }
                    stream.Close();
                }

                // Only a device that was built is kept; its port stays open until Close.
                if (newDevice != null)
                {
                    m_lstDevices.Add(newDevice);
                    return newDevice;
                }

                // Reached when no description matched or the network code has no device class, and
                // both cases end by closing the port.
                m_UILogger.FatalFormat("Not supported device! Model No. is {0}", u32_ModelType);
            }
            //VCP Unload
            commTemp.Close();
            return null;
        }

        /// <summary>
        /// Closes each device through its own Close, which shuts its port, then empties the list.
        /// With no devices, only the empty list is cleared.
        /// </summary>
        public void Close()
        {
            if (m_lstDevices.Count > 0)
            {
                foreach (DeviceBase dev in m_lstDevices)
                {
                    dev.Close();
                }
            }
            m_lstDevices.Clear();
        }
    }
}
