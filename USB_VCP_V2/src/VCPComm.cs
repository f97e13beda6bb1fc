/*
 * Manages one serial port for a USB virtual COM device: Connect configures and opens it, Reconnect
 * reopens it under the same name, Close shuts it, and SendAPacket and RecvAPacket move whole
 * frames through it. RecvAPacket scans for the header byte defined in PACKET_FRAME, then reads a
 * length byte and exactly that many following bytes into the caller's buffer, and reports failures
 * as negative status codes. All instance methods share the one SerialPort object and the
 * IsConnected flag, so Connect must run before Reconnect can do anything. GetComPortNames needs no
 * instance and lists present port names whose registry device key matches a vendor and product id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using System.Text.RegularExpressions;

using Microsoft.Win32;

using log4net;
using log4net.Config;

using System.IO;

namespace USB_VCP_V2
{
    public class VCPComm
    {
        /// <summary>
        /// Both loggers are looked up by name in the constructor; every message written in this
        /// class goes to the "Comm" logger.
        /// </summary>
        protected readonly ILog m_Logger;
        protected readonly ILog m_DebugLogger;

        /// <summary>
        /// Deadline in milliseconds that starts once a header byte is found and covers both the
        /// length byte and all data bytes of that frame.
        /// </summary>
        const int PACKET_TIMEOUT = 50;  // 50ms

        /// <summary>
        /// Results of RecvAPacket: a positive value is the number of bytes stored in the frame,
        /// zero means nothing arrived before the timeout, and each negative value names the stage
        /// where reception stopped.
        /// </summary>
        public const int VCPRECV_OK = 0;
        public const int VCPRECV_EMPTY = 0;
        public const int VCPRECV_GARBAGE = -1;
        public const int VCPRECV_TO_LENGTH = -2;
        public const int VCPRECV_LENGTH_ERR = -3;
        public const int VCPRECV_TO_DATA = -4;
        public const int VCPRECV_DISCONNECT = -5;

        public bool        IsConnected   { get; private set; }
        /// <summary>
        /// PacketNumber appears only in the disconnect log message here; Connect zeroes it together
        /// with the two counters.
        /// </summary>
        public uint        PacketNumber  { get; protected set; }
        /// <summary>
        /// The counters advance only after a completed write or a fully received frame, so failed
        /// attempts are not counted.
        /// </summary>
        public uint        PacketCountSent  { get; private set; }
        public uint        PacketCountRecved { get; private set; }

        /// <summary>
        /// One SerialPort object is kept for the whole lifetime; Connect sets its settings, and
        /// Reconnect reopens it with whatever settings it last had.
        /// </summary>
        SerialPort   m_SerialPort = new SerialPort();
        /// <summary>
        /// Stored by Connect so that Reconnect knows which port to reopen; while it is empty,
        /// Reconnect does nothing.
        /// </summary>
        public string      PortName { get; private set; } = "";


        /// <summary>   
        ///     constructor 
        /// </summary>
        public VCPComm()
        {
            m_Logger = LogManager.GetLogger("Comm");
            m_DebugLogger = LogManager.GetLogger("Debugger");
        }

        /// <summary>   
        ///     To connect to a VCP port
        /// </summary>
        /// <param name="sPortName">VCP Port Name</param>
        /// <returns> TRUE if Success</returns>
        public bool Connect(string sPortName)
        {
            // Closing first lets Connect be called again on a live instance to switch ports or to
            // restart with fresh counters.
            Close();

            PacketNumber = 0;
            PacketCountSent = 0;
            PacketCountRecved = 0;

            PortName = sPortName;

            m_SerialPort.PortName = sPortName;
            m_SerialPort.BaudRate = 921600;
            // Short read and write timeouts keep a blocked call from stalling the caller for long;
            // RecvAPacket normally reads only when bytes are already waiting.
            m_SerialPort.ReadTimeout = 10;       // 10 millisecond
            m_SerialPort.WriteTimeout = 10;      // 10 millisecond
            m_SerialPort.DtrEnable = true;
            // An IOException is swallowed without logging, and any other exception is logged;
            // either way, the result is decided by the IsOpen check below rather than by the
            // exception.
            try
            {
                m_SerialPort.Open();
            }
            catch (System.IO.IOException)
            {
                IsConnected = false;
            }
            catch (Exception ex)    // don't care about unexpected exception
            {
                IsConnected = false;
                m_Logger.FatalFormat("Failed to open {0}. {1}", PortName, ex.Message);
            }

            // Stale bytes left in the driver buffers are dropped so that the first RecvAPacket
            // does not parse leftovers as a frame.
            if (m_SerialPort.IsOpen)
            {
                m_SerialPort.DiscardInBuffer();
                m_SerialPort.DiscardOutBuffer();
                IsConnected = true;
                m_Logger.FatalFormat("{0} opened.", PortName);
            }

            return IsConnected;
        }    // Connect() 

        public bool Reconnect()
        {
            // Does nothing unless the port is closed and Connect has stored a name; otherwise it
            // just returns the current IsConnected value. Baud rate, timeouts and DTR are still
            // set on the SerialPort from Connect, so only the name is applied again.
            if (m_SerialPort.IsOpen == false && PortName.Length > 0)
            {
                IsConnected = false;
                try
                {
                    m_SerialPort.PortName = PortName;
                    m_SerialPort.Open();
                }
                catch (System.IO.IOException)
                {
                    IsConnected = false;
                }
                catch (Exception ex)    // don't care about unexpected exception
                {
                    IsConnected = false;
                    m_Logger.FatalFormat("Failed to open {0}. {1}", m_SerialPort.PortName, ex.Message);
                }

                if (m_SerialPort.IsOpen)
                {
                    m_SerialPort.DiscardInBuffer();
                    m_SerialPort.DiscardOutBuffer();
                    IsConnected = true;
                    m_Logger.FatalFormat("{0} reconnected.", m_SerialPort.PortName);
                }
            }

            return IsConnected;
        }   // Reconnect()

        public void Close()
        {
            // Can be called when the port is already closed; IsConnected is cleared in every case,
            // and exceptions from Close are ignored.
            if (m_SerialPort.IsOpen)
            {
                try
                {
                    m_Logger.FatalFormat("{0} closed.", m_SerialPort.PortName);
                    m_SerialPort.Close();
                }
                catch (Exception)
                {
                    // don't care about unexpected exception
                }
            }

            IsConnected = false;
        }

        public bool SendAPacket(byte[] framedata, byte framesize)
        {
            // Writes the first framesize bytes of framedata unchanged, so the caller must already
            // have placed the header and length in the buffer, as in PACKET_FRAME.FrameBuffer with
            // its FrameSize. A write exception, including a write timeout, returns false but
            // leaves IsConnected unchanged; only a closed port clears it.
            if (m_SerialPort.IsOpen)
            {
                // Be carefull of overflowing output buffer. It doesn't need processing more than 8 packets.
                try
                {
                    m_SerialPort.Write(framedata, 0, framesize);
                }
                catch (Exception ex)
                {
                    m_Logger.FatalFormat("Serial.Write Error: {0}", ex.Message);        // Dirty Access
                    return false;
                }
                PacketCountSent++;
                return true;
            }

            m_Logger.Fatal("Serial.Write Error: Disconnected");        // Dirty Access
            IsConnected = false;
            return false;
        }

        /// <summary>
        ///     To receive a packet
        /// </summary>
        /// <returns>NUMBER OF RECV BYTES</returns>
        public int RecvAPacket(byte[] framedata, uint timeout)
        {
            // framedata must hold at least MAX_FRAME_SIZE bytes, because an accepted length lets
            // up to 64 bytes be written. cycle_count first counts scanned bytes, then becomes the
            // write offset and finally the byte count that is returned.
            byte        readbyte = 0;
            byte        frame_length;
            byte        cycle_count = 0;
            try
            {                 
                // The caller's timeout only limits the wait for a header; each pass reads at most
                // one byte, and any byte that is not the header is discarded.
                DateTime timeout_limit = DateTime.Now.AddMilliseconds(timeout);
                do      // Very short busy loop (about 2us~4us. means 150bytes~900bytes data can be check)
                {
                    if (m_SerialPort.IsOpen == false)
                    {
                        m_Logger.FatalFormat("Packet({0}): Recv Error: Disconnected.", PacketNumber);
                        return VCPRECV_DISCONNECT;
                    }

                    if( m_SerialPort.BytesToRead > 0)
                    {
                        readbyte = (byte)m_SerialPort.ReadByte();            // Take a byte
                        cycle_count++;
                        // Breaking here skips the timeout check, so a header found just as the
                        // deadline passes is still used.
                        if (readbyte == PACKET_FRAME.VCPPTC_HEADER)      // Packet header byte
                        {
                            framedata[0] = readbyte;
                            break;      // Success
                        }
                    }
                    else
                    {
                        Thread.Sleep(0);    // 0ms Thread.Sleep means 'Thread Yield'
                    }

                    // Returns 0 when the deadline passes before a header arrives, even if
                    // non-header bytes were discarded on the way.
                    if( timeout_limit < DateTime.Now )   // Timeout : No data for a given time
                        return VCPRECV_EMPTY;

                } while (cycle_count < 100);

                // Reached after 100 bytes without a header; those bytes are lost, and the next
                // call resumes scanning from whatever remains in the port.
                if (readbyte != PACKET_FRAME.VCPPTC_HEADER)      // Packet header byte
                {
                    m_Logger.DebugFormat("- RecvPacket({0}) : Failed to find header", PacketCountRecved);
                    return VCPRECV_GARBAGE;
                }

                // From here on, the fixed 50 ms limit applies, shared by the wait for the length
                // byte and the data loop below.
                timeout_limit = DateTime.Now.AddMilliseconds(PACKET_TIMEOUT);
                while (m_SerialPort.BytesToRead <= 0)   // To get length
                {
                    if( timeout_limit < DateTime.Now)   // Timeout : No length data
                    {
                        // When the deadline passes, a port that is still open reports a length
                        // timeout and a closed port reports a disconnect.
                        if (m_SerialPort.IsOpen)
                        {
                            m_Logger.DebugFormat("- RecvPacket({0}) : No length data", PacketCountRecved);
                            return VCPRECV_TO_LENGTH;
                        }
                        m_Logger.Fatal(">> Disconnected.");
                        return VCPRECV_DISCONNECT;
                    }

                    Thread.Sleep(0);    // 0ms Thread.Sleep means 'Thread Yield'
                }

                frame_length = (byte)m_SerialPort.ReadByte();        // Receive a frame length
                // The length counts only the bytes after the header and length bytes, so values
                // from 3 to 62 are accepted and the whole frame fits in MAX_FRAME_SIZE; for
                // example, a length of 10 fills framedata[2] through framedata[11], and the method
                // returns 12.
                if (frame_length > (PACKET_FRAME.MAX_FRAME_SIZE - 2) || frame_length <= 2)        // 2bytes : [Header] + [Length]
                {
                    m_Logger.DebugFormat("- RecvPacket({0}) : No enough buffer size", PacketCountRecved);
                    return VCPRECV_LENGTH_ERR;
                }

                framedata[1] = frame_length;

                // From here on, cycle_count is the next write index into framedata.
                cycle_count = 2;        // 2bytes : [Header] + [Length]

                // Receiving Data 
                if ( frame_length > 0)
                {
                    while (frame_length > 0)
                    {
                        if (m_SerialPort.IsOpen == false)
                        {
                            m_Logger.Fatal(">> Disconnected.");
                            return VCPRECV_DISCONNECT;
                        }

                        if (m_SerialPort.BytesToRead > 0)
                        {
                            // Read may return fewer bytes than requested; the loop keeps asking
                            // for the remainder at the advanced offset until frame_length reaches
                            // zero.
                            int lenRead = m_SerialPort.Read(framedata, cycle_count, frame_length);
                            frame_length -= (byte)lenRead;
                            cycle_count += (byte)lenRead;
                        }
                        else if (timeout_limit < DateTime.Now)    // Timeout : No data
                        {
                            // A timeout here leaves a partial frame in framedata, and any of its
                            // bytes that arrive later are scanned by the next call as new data.
                            m_Logger.DebugFormat("- RecvPacket({0}) : No enough frame data (DATA)", PacketCountRecved);
                            return VCPRECV_TO_DATA;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(0);    // 0ms Thread.Sleep means 'Thread Yield'
                        }
                    }
                }
                else
                {
                    m_Logger.DebugFormat("- RecvPacket({0}) : Length is Zero", PacketCountRecved);
                }
            }
            catch (Exception ex)
            {
                // Any read exception, including a read timeout from Read or ReadByte, is reported
                // as a disconnect without changing IsConnected.
                m_Logger.FatalFormat("Serial.Read Error: {0}", ex.Message);        // Dirty Access
                return VCPRECV_DISCONNECT;
            }

            PacketCountRecved++;
            // On success the result is 2 plus the length byte, which is the total number of bytes
            // now in framedata.
            return cycle_count;
        }

        /// <summary>
        ///     CommDevice Info를 Windows Registry 에서 읽어온다.
        /// </summary>
        /// <param name="VID">16bit word</param>
        /// <param name="PID">16bit word</param>
        /// <returns>List of COMPort Names</returns>
        public static List<string> GetComPortNames(UInt16 VID = 0x0483, UInt16 PID = 0x5740)
        {
            // The pattern is anchored at the start of a device key name; for example, VID 0x1234
            // and PID 0xABCD give "^VID_1234.PID_ABCD", where the dot matches any separator
            // character and case is ignored.
            Regex rVIDPID = new Regex(string.Format( @"^VID_{0:X4}.PID_{1:X4}", VID, PID), RegexOptions.IgnoreCase);

            // Only names that also appear in the current port list are returned, so registry
            // entries for devices that are not attached now are dropped.
            string[] aComPorts = SerialPort.GetPortNames();
            List<string> listFound = new List<string>();

            string portName;

            RegistryKey rootKey = Registry.LocalMachine;
            // Walks Enum, then each bus key, then each matching VID and PID key, then each
            // instance key, and reads PortName from its "Device Parameters" subkey; missing keys
            // below the bus level are skipped.
            RegistryKey enumKey = rootKey.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");
            if (enumKey != null)
            {
                foreach (string busKeyName in enumKey.GetSubKeyNames())    // Usually "USB", "FTDIBUS"
                {
                    RegistryKey busKey = enumKey.OpenSubKey(busKeyName);
                    if (busKey == null)
                        break;

                    foreach (string deviceKeyName in busKey.GetSubKeyNames())     // Devices
                    {
                        if (deviceKeyName != null && deviceKeyName.Length > 0 && rVIDPID.Match(deviceKeyName).Success)
                        {
                            // VID & PID Matched
                            RegistryKey deviceKey = busKey.OpenSubKey(deviceKeyName);
                            if (deviceKey != null)
                            {
                                foreach (string instanceKeyName in deviceKey.GetSubKeyNames())
                                {
                                    if (instanceKeyName != null && instanceKeyName.Length > 0)
                                    {
                                        RegistryKey instanceKey = deviceKey.OpenSubKey(instanceKeyName);
                                        if (instanceKey != null)
                                        {
                                            RegistryKey paramsKey = instanceKey.OpenSubKey(@"Device Parameters");
                                            if (paramsKey != null)
                                            {
                                                portName = (string)paramsKey.GetValue("PortName");
                                                if (portName != null && portName.Length > 0 && Array.IndexOf(aComPorts, portName) >= 0)
                                                {
                                                    listFound.Add(portName);
                                                }
                                                paramsKey.Close();
                                            }
                                            instanceKey.Close();
                                        }
                                    }
                                }
                                deviceKey.Close();
                            }
                        }
                    }   
                    busKey.Close();
                }
                enumKey.Close();
            }

            return listFound;
        }

    }   // class VCPComm
}   // namespace USB_VCP_V2
