/*
 * Finds and drives a USB virtual COM port that exchanges frames laid out by PACKET_FRAME.
 * GetComPortNames scans the registry for ports whose device key matches a USB VID/PID, and Connect
 * opens one of those names at 921600 baud. SendAPacket writes a built frame as it stands.
 * RecvAPacket rebuilds one frame in a caller buffer by searching for the 0xAA header, then reading
 * the length byte, then reading that many more bytes. All three share one SerialPort and its
 * counters, so Connect must succeed before sending or receiving.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;

namespace USB_VCP_V2
{
    public class VCPComm
    {
        protected readonly ILog m_Logger;
        protected readonly ILog m_SystemLogger;

        /// <summary>
        /// Set only by Connect and cleared by Close; a port dropping on its own does not clear it,
        /// so receive calls check IsOpen directly.
        /// </summary>
        private bool m_bConnected = false;
        public bool IsConnected
        {
            get { return m_bConnected; }
        }

        /// <summary>
        /// Returns an empty string, not null, while the port is closed.
        /// </summary>
        public string PortName
        {
            get
            {
                if (!m_Serial.IsOpen)
                    return "";
                return m_Serial.PortName;
            }
        }

        private SerialPort m_Serial = new SerialPort();

        /// <summary>
        /// Milliseconds allowed after the header for the length byte and all remaining frame bytes
        /// together; the deadline is set once and not renewed between the two waits.
        /// </summary>
        private const int PACKET_TIMEOUT = 50;

        /// <summary>
        /// OK and EMPTY share 0, and a header time-out returns this 0, while a received frame
        /// returns a positive byte count, so success is told apart by sign.
        /// </summary>
        public const int VCPRECV_OK = 0;
        public const int VCPRECV_EMPTY = 0;
        public const int VCPRECV_GARBAGE = -1;
        public const int VCPRECV_TO_LENGTH = -2;
        public const int VCPRECV_LENGTH_ERR = -3;
        public const int VCPRECV_TO_DATA = -4;
        public const int VCPRECV_DISCONNECT = -5;

        public VCPComm()
        {
            m_Logger = LogManager.GetLogger("Comm");
            m_SystemLogger = LogManager.GetLogger("System");
        }

        /// <summary>
        /// Returns every COM name found, possibly several for one device or none; an empty list
        /// means no matching device key carries a PortName.
        /// </summary>
        public static List<string> GetComPortNames(UInt16 VID = 0x0483, UInt16 PID = 0x5740)
        {
            // The unescaped dot matches any one character, so with the defaults the pattern
            // accepts a key such as VID_0483&PID_5740 in any letter case.
            Regex regex_str = new Regex(
                $"^VID_{VID:X4}.PID_{PID:X4}",
                RegexOptions.IgnoreCase
            );

            List<string> sa = new List<string>();

            // Walks four levels under Enum (bus, device id, instance, then Device Parameters) and
            // reads PortName from the last.
            using (RegistryKey rk1 = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum"))
            {
                foreach (string s1 in rk1.GetSubKeyNames())
                {
                    using (RegistryKey rk2 = rk1.OpenSubKey(s1))
                    {
                        foreach (string s2 in rk2.GetSubKeyNames())
                        {
                            if (regex_str.Match(s2).Success)
                            {
                                using (RegistryKey rk3 = rk2.OpenSubKey(s2))
                                {
                                    foreach (string s3 in rk3.GetSubKeyNames())
                                    {
                                        using (RegistryKey rk4 = rk3.OpenSubKey(s3))
                                        using (RegistryKey rk5 = rk4.OpenSubKey("Device Parameters"))
                                        {
                                            // Instances without Device Parameters or without a
                                            // string PortName are skipped rather than failing the
                                            // scan.
                                            string name = rk5 == null ? null : rk5.GetValue("PortName") as string;
                                            if (name != null)
                                                sa.Add(name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return sa;
        }

        /// <summary>
        /// Reset by Connect and shown in receive log text.
        /// </summary>
        protected UInt32 m_nPacketNumber = 0;
        public UInt32 PacketNumber
        {
            get { return m_nPacketNumber; }
        }

        private UInt32 m_nPacketCountSent = 0;
        public UInt32 PacketCountSent
        {
            get { return m_nPacketCountSent; }
        }

        private UInt32 m_nPacketCountRecved = 0;
        public UInt32 PacketCountRecved
        {
            get { return m_nPacketCountRecved; }
        }

        public bool Connect(string sPortName)
        {
            // Closing first makes reconnecting to another port safe, since SerialPort settings
            // such as PortName cannot be changed while open.
            Close();
            
            m_nPacketNumber = 0;
            m_nPacketCountSent = 0;
            m_nPacketCountRecved = 0;

            // ReadTimeout and WriteTimeout are 10 ms, so a single blocking read or write gives up
            // quickly and raises an exception instead of hanging.
            m_Serial.PortName = sPortName;
            m_Serial.BaudRate = 921600;
            m_Serial.ReadTimeout = 10;
            m_Serial.WriteTimeout = 10;
            m_Serial.DtrEnable = true;

            try
            {
                m_Serial.Open();
            }
            catch (System.IO.IOException)
            {
                /// UI에서 무한히 연결시도를 할 수 있으므로, 이런 경우에 대해 로깅을 줄인다.
                m_bConnected = false;
            }
            catch (Exception e)
            {
                m_bConnected = false;
                m_Logger.FatalFormat("Failed to open {0}. {1}", sPortName, e.Message);
            }

            // Connection state is taken from IsOpen, not from which catch ran; stale bytes from
            // before the open are discarded so the first receive starts clean.
            if (m_Serial.IsOpen)
            {
                m_Serial.DiscardInBuffer();
                m_Serial.DiscardOutBuffer();
                m_bConnected = true;
                m_Logger.FatalFormat("{0} opened.", sPortName);
            }

            return m_bConnected;
        }

        public void Close()
        {
            if (m_Serial.IsOpen)
            {
                // Close exceptions are swallowed so m_bConnected is still cleared below.
                try
                {
                    m_Logger.FatalFormat("{0} closed.", m_Serial.PortName);
                    m_Serial.Close();
                }
                catch (Exception)
                {
                }
            }

            m_bConnected = false;
        }

        /// <summary>
        /// framesize bytes are sent from index 0, so the caller must supply a buffer at least that
        /// long; the sent counter grows only when Write returns normally.
        /// </summary>
        public bool SendAPacket(byte[] framedata, byte framesize)
        {
            if (m_Serial.IsOpen)
            {
                try
                {
                    m_Serial.Write(framedata, 0, framesize);
                }
                catch (Exception e)
                {
                    m_Logger.FatalFormat("Serial.Write Error: {0}", e.Message);
                    return false;
                }
                m_nPacketCountSent++;
                return true;
            }
            else
            {
                m_Logger.FatalFormat("Serial.Write Error: Disconnected");
                return false;
            }
        }

        /// <summary>
        /// Returns the count of bytes written into framedata, or 0 or a negative VCPRECV code;
        /// framedata must hold at least 64 bytes.
        /// </summary>
        public int RecvAPacket(byte[] framedata, UInt32 timeout)
        {
            byte rcvb = 0x00;
            byte i = 0;

            try
            {
                // This caller timeout covers only the header search; each loop pass checks it
                // once, so a timeout of 0 still allows one attempt.
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                do
                {
                    if (!m_Serial.IsOpen)
                    {
                        m_Logger.FatalFormat("Packet({0}): Recv Error: Disconnected.",
                            m_nPacketNumber);
                        return VCPRECV_DISCONNECT;
                    }
                    else if (m_Serial.BytesToRead > 0)
                    {
                        // i counts bytes consumed while searching, not passes, so idle passes that
                        // only sleep do not use up the 100-byte allowance.
                        rcvb = (byte)m_Serial.ReadByte(); i++;
                        if (rcvb != PACKET_FRAME.VCPPTC_HEADER)
                        {
                            /// No Packet data
                        }
                        else
                        {
                            framedata[PACKET_FRAME.OFFSET_HEADER] = rcvb;
                            break;
                        }
                    }
                    else
                    {
                        Thread.Sleep(0);
                    }

                    // Checked after every pass, so reaching the deadline returns 0 even if some
                    // non-header bytes were discarded.
                    if (end < DateTime.Now)
                    {
                        m_Logger.WarnFormat("Packet({0}): Recv Error: TIME-OUT. {1}",
                            m_nPacketNumber, "");
                        return VCPRECV_OK;
                    }
                } while (i < 100);

                // Reached only after 100 bytes were read without a 0xAA among them.
                if (rcvb != PACKET_FRAME.VCPPTC_HEADER)
                {
                    /// Disconnected or No packet data
                    m_Logger.DebugFormat("- RecvPacket({0}) : Failed to find header",
                        m_nPacketCountRecved);
                    return VCPRECV_GARBAGE;
                }
                else
                {
                    /// WAIT to get the length
                    end = DateTime.Now.AddMilliseconds(PACKET_TIMEOUT);
                    while (m_Serial.BytesToRead <= 0)
                    {
                        if (end < DateTime.Now)
                        {
                            if (m_Serial.IsOpen)
                            {
                                m_Logger.DebugFormat("- RecvPacket({0}) : No length data",
                                    m_nPacketCountRecved);
                                return VCPRECV_TO_LENGTH;
                            }
                            else
                            {
                                m_Logger.Fatal(">> Disconnected.");
                                return VCPRECV_DISCONNECT;
                            }
                        }
                        Thread.Sleep(0);
                    }

                    byte len = (byte)m_Serial.ReadByte();
                    // Accepted lengths are 3 to 62; the frame is 2 + len bytes, so the largest,
                    // 64, exactly fills MAX_FRAME_SIZE.
                    if (len > (PACKET_FRAME.MAX_FRAME_SIZE - 2) || len <= 2)
                    {
                        m_Logger.DebugFormat("- RecvPacket({0}) : No enough buffer size",
                            m_nPacketCountRecved);
                        return VCPRECV_LENGTH_ERR;
                    }
                    else
                    {
                        framedata[PACKET_FRAME.OFFSET_LENGTH] = len;
                        // The length counts the bytes from the version byte onward, so reading
                        // starts at OFFSET_VERSION, index 2.
                        i = 2;
                        if (len > 0)
                        {
                            byte remained = len;
                            while (remained > 0)
                            {
                                if (!m_Serial.IsOpen)
                                {
                                    m_Logger.FatalFormat(">> Disconnected.");
                                    return VCPRECV_DISCONNECT;
                                }
                                else if (m_Serial.BytesToRead > 0)
                                {
                                    // Read may return fewer bytes than asked; remained and i
                                    // advance by what arrived, and the loop repeats until the
                                    // frame is complete or the 50 ms deadline passes.
                                    int readsize = m_Serial.Read(framedata, i, remained);
                                    remained -= (byte)readsize;
                                    i += (byte)readsize;
                                }
                                else
                                {
                                    // The deadline is tested only when no bytes are waiting, so a
                                    // steady trickle keeps the read going.
                                    if (end < DateTime.Now)
                                    {
                                        m_Logger.DebugFormat("- RecvPacket({0}) : No enough frame data (DATA)",
                                            m_nPacketCountRecved);
                                        return VCPRECV_TO_DATA;
                                    }
                                    Thread.Sleep(0);
                                }
                            }
                        }
                        else
                        {
                            m_Logger.DebugFormat("- RecvPacket({0}) : Length is Zero",
                                m_nPacketCountRecved);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the port, such as a read timeout or a removed device, is
                // reported as a disconnect.
                m_Logger.FatalFormat("Serial.Read Error: {0}", e.Message);
                return VCPRECV_DISCONNECT;
            }

            m_nPacketCountRecved++;

            // i now equals len + 2, for example 7 when the length byte is 5 and indices 2 to 6
            // were filled.
            return i;
        }
    }
}
