/*
 * Exchanges version-2 packets with a drive over the serial link it inherits from VCPComm, and
 * accepts only 64-byte frames. Each device command becomes one request and, for most commands, one
 * matching reply. Every exchange goes through SendAndWaitPacket or SendPacket, which hold
 * m_objCommLock so only one request is in flight at a time. _WaitPacket then reads frames until
 * one carries the request's command byte; it passes device log frames to a reassembly queue and
 * logs any other frame as unexpected. A failed send or an interrupted receive raises
 * CommDisconnected. The Command_ methods build a typed packet, send it, wrap the reply in the same
 * packet type and usually check an echoed ID, index or offset before copying fields out and
 * returning true.
 */
using System;
using System.Collections.Generic;

using log4net;

using USB_Utils;

namespace USB_VCP_V2
{
    /// <summary>
    /// Adds the version-2 command set on top of VCPComm, whose inherited members supply the raw
    /// frame I/O (SendAPacket, RecvAPacket), IsConnected, the packet counters, the VCPRECV_ codes
    /// and both loggers used below.
    /// </summary>
    public class VCPComm_V2 : VCPComm
    {
        #region RawSendRecv
        /// <summary>
        /// Raised with this as sender and null arguments when a send fails or a receive returns
        /// VCPRECV_DISCONNECT. It is raised from inside m_objCommLock, so handlers run while the
        /// lock is held.
        /// </summary>
        public event EventHandler CommDisconnected;

        /// <summary>
        /// Serializes every send and receive entry point so that a reply can only be claimed by the
        /// request that is waiting for it. It is protected, so derived classes can join the same
        /// serialization.
        /// </summary>
        protected object m_objCommLock = new Object();

        /// <summary>
        /// The request currently in flight. SendAndWaitPacket sets it and clears it again;
        /// _WaitPacket only reads it, to add the request to its warnings. SendPacket and
        /// WaitPackets never set it, so their warnings show no SEND part.
        /// </summary>
        private PACKET_V2_BASE m_latestSendPacket = null;
        /// <summary>
        /// Stamped on every send attempt and printed as HH:mm:ss.fff in receive warnings, so a
        /// stray frame can be lined up with the request it arrived after.
        /// </summary>
        private DateTime m_latestSendTime = DateTime.Now;

        /// <summary>
        /// Counts only waits for a specific reply, meaning a resp_cmd other than zero; drains made
        /// by WaitPackets do not add to it.
        /// </summary>
        private UInt32 m_nPacketCountRequested = 0;

        /// <summary>
        /// The time is stamped before SendAPacket runs, so it records the attempt even when the
        /// send then fails.
        /// </summary>
        private bool _SendPacket(PACKET_V2_BASE packetSend)
        {
            m_latestSendTime = DateTime.Now;
            return SendAPacket(packetSend.FrameBuffer, packetSend.FrameSize);
        }

        /// <summary>
        /// Reads frames until one has Command equal to resp_cmd, or until the deadline passes. A
        /// match returns its length with packetRecv set. VCPRECV_DISCONNECT returns at once.
        /// Otherwise the result of the last read is returned with packetRecv null; that value can
        /// be positive when the last frame was the wrong one, so callers must test packetRecv, not
        /// the return value, to know whether the reply came.
        /// </summary>
        private Int32 _WaitPacket(byte resp_cmd, out PACKET_V2_BASE packetRecv, uint waittime)
        {
            // Deadline for the whole wait. Unexpected but well-formed frames push it out again, up
            // to a limit (see below).
            var deadline = DateTime.Now.AddMilliseconds(waittime);

            // Counts well-formed frames that were not the reply, device log frames included. It
            // limits how often the deadline may be extended.
            int unexpectedCount = 0;
            Int32 recvlen;
            String bufferMsg;

            // Collects one line per unexpected non-log frame. The lines are written only when a
            // reply-expecting wait ends without its reply, so a wait that finally succeeds prints
            // none of them.
            String recvMsg = "";

            packetRecv = null;

            // resp_cmd 0 marks a non-blocking drain from WaitPackets, which is left out of the
            // request count.
            if (resp_cmd != 0)
            {
                m_nPacketCountRequested++;
            }

            // The loop body always runs at least once. With waittime 0 it runs exactly once, so
            // each WaitPackets iteration makes a single read.
            do
            {
                // A new packet object for each read means a frame already handed back through
                // packetRecv is never overwritten by a later read.
                PACKET_V2_BASE recvpacket = new PACKET_V2_BASE();

                // A positive result is the frame length, zero means nothing arrived, and a
                // negative result is one of the VCPRECV_ codes handled in the else branch.
                recvlen = RecvAPacket(recvpacket.FrameBuffer, waittime);
                if (recvlen > 0)
                {
                    // The received length is stored first, so the size check below and the
                    // caller's parsing both see the true frame length.
                    recvpacket.FrameSize = (byte)(recvlen);
                    // A frame whose version is not 2 is logged and skipped. The deadline is not
                    // extended for it, so a run of bad frames still ends at the current deadline.
                    if (recvpacket.Version != PACKET_V2_BASE.PROTOCOL_VER)
                    {
                        bufferMsg = String.Format("RECV({0}) {1}", PacketCountRecved, recvpacket.ToShortString());

                        if (m_latestSendPacket != null)
                            bufferMsg += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());

                        bufferMsg += String.Format(" >> Wrong version. (expect {0}, received {1})", PACKET_V2_BASE.PROTOCOL_VER, recvpacket.Version);
                        m_Logger.Warn(bufferMsg);
                    }
                    else if (recvpacket.FrameSize != PACKET_V2_BASE.PACKET_FRAME_LENGTH)
                    {
                        // Only 64-byte frames are accepted. Frames of any other size are logged
                        // with the request in flight and skipped, and the deadline is left as it
                        // was.
                        bufferMsg = String.Format("RECV({0}) {1}", PacketCountRecved, recvpacket.ToShortString());

                        if (m_latestSendPacket != null)
                            bufferMsg += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());

                        bufferMsg += String.Format(" >> wrong size. (expect {0}, received {1})", PACKET_V2_BASE.PACKET_FRAME_LENGTH, recvpacket.FrameSize);
                        m_Logger.Warn(bufferMsg);
                    }
                    else
                    {
                        byte recvcmd = recvpacket.Command;
                        // Matching uses only the command byte, so a late reply to an earlier
                        // request with the same command is accepted here. The command methods' ID
                        // and index checks catch such mismatches. With resp_cmd 0, only a frame
                        // whose command byte is 0 returns from this point.
                        if (recvcmd == resp_cmd)
                        {
                            packetRecv = recvpacket;
                            return recvlen;
                        }
                        else
                        {
                            unexpectedCount++;

                            // A device log frame is handed to the reassembly queue rather than
                            // reported as unexpected, but it still counts toward unexpectedCount.
                            if (recvcmd == (byte)PACKET_V2_Command.LOG_MSG)
                            {
                                PACKET_V2_LOGMSG logpacket = new PACKET_V2_LOGMSG(recvpacket);

                                PutInRawLogPacketQueue(logpacket);
                            }
                            else
                            {
                                // Keeps one unexpected frame per line in the final warning.
                                if (recvMsg.Length > 0)
                                    recvMsg += Environment.NewLine;

                                recvMsg += String.Format("RECV({0}) {1}", PacketCountRecved, recvpacket.ToShortString());

                                if (m_latestSendPacket != null)
                                    recvMsg += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());

                                // {0:X2} prints the command bytes as two hex digits, so 10 shows
                                // as 0A.
                                recvMsg += String.Format(" >> NOT EXPECTED PACKET (expect {0:X2}, received {1:X2})", resp_cmd, recvcmd);
                            }

                            // For the first 19 unexpected frames (unexpectedCount 1 to 19), the deadline
                            // moves to a full waittime after the latest frame. From the 20th frame
                            // on it stays where it is. Example: waittime 50 ms, with log frames
                            // every 10 ms. Each of the first 19 frames resets the deadline, the
                            // 20th does not, so the wait ends about 50 ms after the 19th frame.
                            if (unexpectedCount < 20)
                            {
                                deadline = DateTime.Now.AddMilliseconds(waittime);
                            }
                        }
                    }
                }
                else
                {
                    // An interrupted read ends the wait at once, with no timeout warning. Callers
                    // treat this code as a lost connection.
                    if (recvlen == VCPRECV_DISCONNECT)
                        return recvlen;
                    else if (recvlen < 0)
                    {
                        // Any other negative code is logged with a text for the codes it knows,
                        // and reading then goes on until the deadline.
                        bufferMsg = String.Format("RECV() >> Recv Error {0}", recvlen);
                        switch (recvlen)
                        {
                            case VCPRECV_GARBAGE:
                                bufferMsg += " - Gabage received";
                                break;
                            case VCPRECV_TO_LENGTH:
                                bufferMsg += " - Receive Timeout: Length";
                                break;
                            case VCPRECV_LENGTH_ERR:
                                bufferMsg += " - Incorrect or not supported Length";
                                break;
                            case VCPRECV_TO_DATA:
                                bufferMsg += " - Receive Timeout: Frame Data";
                                break;
                        }
                        // The request in flight is logged on its own line ahead of the receive
                        // error.
                        if (m_latestSendPacket != null)
                            m_Logger.WarnFormat(" SEND({0}) {1}", PacketCountSent, m_latestSendPacket.ToShortString());
                        m_Logger.Warn(bufferMsg);
                    }
                    else if (resp_cmd != 0 && recvlen == 0)
                    {
                        // An empty read while a reply is expected logs a timeout line for each
                        // empty read. Drains with resp_cmd 0 stay silent on empty reads.
                        bufferMsg = String.Format("RECV() >> Recv Error {0} - Receive Timeout (Cmd {1})", recvlen, resp_cmd);
                        if (m_latestSendPacket != null)
                            m_Logger.WarnFormat(" SEND({0}) {1}", PacketCountSent, m_latestSendPacket.ToShortString());
                        m_Logger.Warn(bufferMsg);
                    }
                }
            } while (waittime != 0 && deadline > DateTime.Now);

            // Only reply-expecting waits that end without a match get here with warnings: first
            // the collected unexpected frames, then one time-out line naming the request.
            if (resp_cmd != 0)
            {
                if (recvMsg.Length > 0)
                    m_Logger.Warn(recvMsg);

                bufferMsg = "RECV() >> Recv Time-out";

                if (m_latestSendPacket != null)
                    bufferMsg += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());

                m_Logger.Warn(bufferMsg);
            }

            // Either the last read's result or a match; a positive value here does not mean a
            // match (see the method comment).
            return recvlen;
        }

        /// <summary>
        /// Sends one request and returns the frame that answers it, or null. Null means one of four
        /// things: the link was not connected (no event), the send failed (event raised), the wait
        /// ran out of time, or the receive was interrupted (event raised). waittime is in
        /// milliseconds and defaults to 50.
        /// </summary>
        public PACKET_V2_BASE SendAndWaitPacket(PACKET_V2_BASE packetSend, uint waittime = 50)
        {
            PACKET_V2_BASE packetRecv = null;

            Int32 recvlen = 0;


            lock (m_objCommLock)
            {
                // When disconnected, recvlen stays 0, so nothing is sent, no CommDisconnected is
                // raised and null comes back.
                if (IsConnected)
                {
                    // Lets _WaitPacket name this request in any warning about stray frames or
                    // timeouts.
                    m_latestSendPacket = packetSend;

                    // Incremented once per request, including those sent through SendPacket. The
                    // command methods print PacketNumber in their own logs after the call returns.
                    PacketNumber++;

                    // A failed send is mapped to VCPRECV_DISCONNECT, so it gets the same
                    // disconnect handling as an interrupted receive.
                    if (_SendPacket(packetSend))
                    {
                        // A non-negative result ends the loop, whether a reply arrived or the wait
                        // simply timed out. A negative code greater than VCPRECV_DISCONNECT
                        // starts another full wait with a fresh deadline. VCPRECV_DISCONNECT,
                        // and any code not greater than it, ends the loop.
                        do
                        {
                            recvlen = _WaitPacket(packetSend.Command, out packetRecv, waittime);

                            if (recvlen >= 0)
                                break;
                        } while (recvlen > VCPRECV_DISCONNECT);
                    }
                    else
                        recvlen = VCPRECV_DISCONNECT;

                    // Cleared before the lock is released, so later drains do not blame their
                    // frames on a request that has finished.
                    m_latestSendPacket = null;
                }

                // The disconnect event fires once per failed exchange, after the request state has
                // been cleared and still inside the lock.
                if (recvlen == VCPRECV_DISCONNECT)
                {
                    if (CommDisconnected != null) CommDisconnected(this, null);
                }
            }

            return packetRecv;
        }
        /// <summary>
        /// Same exchange as the overload above, with the same null cases. logmsg starts empty here;
        /// the Modbus and drive-parameter methods append it to their mismatch error lines.
        /// </summary>
        public PACKET_V2_BASE SendAndWaitPacket(PACKET_V2_BASE packetSend, out string logmsg, uint waittime = 50)
        {
            PACKET_V2_BASE packetRecv = null;

            Int32 recvlen = 0;

            // An out parameter must be assigned on every path, the not-connected path included.
            logmsg = "";

            lock (m_objCommLock)
            {
                if (IsConnected)
                {
                    m_latestSendPacket = packetSend;

                    PacketNumber++;

                    if (_SendPacket(packetSend))
                    {
                        do
                        {
                            recvlen = _WaitPacket(packetSend.Command, out packetRecv, waittime);

                            if (recvlen >= 0)
                                break;
                        } while (recvlen > VCPRECV_DISCONNECT);
                    }
                    else
                        recvlen = VCPRECV_DISCONNECT;

                    m_latestSendPacket = null;
                }

                if (recvlen == VCPRECV_DISCONNECT)
                {
                    if (CommDisconnected != null) CommDisconnected(this, null);
                }
            }

            return packetRecv;
        }

        /// <summary>
        /// Sends without reading any reply. Any frame the device sends back is read later, by the
        /// next wait or by WaitPackets. Unlike SendAndWaitPacket, a call made while disconnected
        /// counts as a failure and raises CommDisconnected.
        /// </summary>
        public bool SendPacket(PACKET_V2_BASE packetSend)
        {
            bool bSent = false;

            lock (m_objCommLock)
            {
                if (IsConnected)
                {
                    // Shares the request counter with SendAndWaitPacket, so PacketNumber counts
                    // fire-and-forget commands as well.
                    PacketNumber++;

                    bSent = _SendPacket(packetSend);
                }

                // Covers both a send while not connected and a SendAPacket that returned false.
                if (bSent == false)
                {
                    if (CommDisconnected != null) CommDisconnected(this, null);
                }
            }

            return bSent;
        }
        /// <summary>
        /// Empties the receive side without sending anything. Log frames go to the reassembly
        /// queue. Other frames are read and dropped without a warning, because _WaitPacket writes
        /// its unexpected-frame list only when resp_cmd is not zero.
        /// </summary>
        public void WaitPackets()
        {
            lock (m_objCommLock)
            {
                Int32 recvlen = 0;

                if (IsConnected)
                {
                    PACKET_V2_BASE packetRecv = null;

                    do
                    {
                        // Keeps going while frames of any kind arrive, and stops at the first
                        // empty read or error. A flood of frames keeps it looping for as long as
                        // they keep coming.
                        recvlen = _WaitPacket(0, out packetRecv, 0);
                    } while (recvlen > 0);
                }
                // When not connected, recvlen stays 0, so no event is raised.
                if (recvlen == VCPRECV_DISCONNECT)
                {
                    if (CommDisconnected != null) CommDisconnected(this, null);
                }
            }
        }
        #endregion RawSendRecv

        #region Command interface
        // NOK/NOK
        public bool Verify_Communication()
        {
            // Checks the link with NOK_NOK echo probes in two phases and returns true only after
            // 10 successes. The first phase counts any reply; the second counts only correct
            // echoes.
            int successCount = 0;

            // The 2-second deadline is fixed before the first phase, so the time the first five
            // probes take comes out of the same budget.
            var deadline = DateTime.Now.AddSeconds(2);

            // Phase one sends five probes and counts any reply, even one with a wrong echo. With
            // fewer than 3 replies the method gives up at once and returns false.
            for (int i = 0; i < 5; i++)
            {
                bool bcorrect;
                if (Command_NokNok(out bcorrect))
                {
                    successCount++;
                }
            }

            if (successCount < 3)
                return false;

            // Phase two adds only correct echoes, and probes until the total reaches 10 or the
            // deadline passes. Example: 4 replies in phase one means 6 correct echoes must arrive
            // within what is left of the 2 seconds.
            while (deadline > DateTime.Now)
            {
                bool bcorrect;
                if (Command_NokNok(out bcorrect))
                {
                    if (bcorrect == true && ++successCount >= 10)
                        break;
                }
            }

            return successCount >= 10;
        }

        #region COMMON Cmd

        // Get SPDEVICE information
        public bool CollectDeviceInfo(out VCP_DEVICE_INFO devinfo)
        {
            // Makes four GET_DEVINFO queries in a fixed order, logs each raw answer at debug level
            // and stores it in devinfo. A query that gets no reply leaves its field built from 0.
            // Each query overwrites success for its own log line, and allSuccess collects them, so
            // the returned flag is true only when all four queries got a reply.
            bool success = true;
            bool allSuccess = true;
            devinfo = new VCP_DEVICE_INFO();

            UInt32 nNetworkType;
            success = Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.NETWORK_TYPE, out nNetworkType);
            m_Logger.DebugFormat("GetDeviceInfo(NETWORK_TYPE, {0}/0x{0:X8}); return {1}", nNetworkType, success);
            allSuccess &= success;
            devinfo.nNetworkType = nNetworkType;

            // Turns the network type into a display name. Any value not listed, including 0 from a
            // failed query, gives an empty name.
            switch (nNetworkType)
            {
                case (uint)VCP_NETWORK_TYPE.RS485:
                    devinfo.sNetworkName = "Plus-R";
                    break;
                case (uint)VCP_NETWORK_TYPE.Ethernet:
                    devinfo.sNetworkName = "Plus-E";
                    break;
                case (uint)VCP_NETWORK_TYPE.ModbusRTU:
                    devinfo.sNetworkName = "ModbusRTU";
                    break;
                case (uint)VCP_NETWORK_TYPE.ModbusTCP:
                    devinfo.sNetworkName = "ModbusTCP";
                    break;
                case (uint)VCP_NETWORK_TYPE.CCLink:
                    devinfo.sNetworkName = "CC-Link";
                    break;
                case (uint)VCP_NETWORK_TYPE.EtherCAT:
                    devinfo.sNetworkName = "EtherCAT";
                    break;
                case (uint)VCP_NETWORK_TYPE.PROFINET:
                    devinfo.sNetworkName = "PROFINET";
                    break;
                case (uint)VCP_NETWORK_TYPE.EthernetIP:
                    devinfo.sNetworkName = "Ethernet/IP";
                    break;
                case (uint)VCP_NETWORK_TYPE.CCLinkTSN:
                    devinfo.sNetworkName = "CC-Link IE TSN";
                    break;
                default:
                    devinfo.sNetworkName = "";
                    break;
            }

            UInt32 nModelType;
            success = Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.MODEL_TYPE, out nModelType);
            m_Logger.DebugFormat("GetDeviceInfo(MODEL_TYPE, {0}/0x{0:X8}); return {1}", nModelType, success);
            allSuccess &= success;
            // The model type is stored unconverted as the product code.
            devinfo.nProductCode = nModelType;

            UInt32 nHWVersion;
            success = Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.HW_VERSION, out nHWVersion);
            m_Logger.DebugFormat("GetDeviceInfo(HW_VERSION, {0}/0x{0:X8}); return {1}", nHWVersion, success);
            allSuccess &= success;
            devinfo.nHWVersion = PACKET_V2_COMM.ConvertVersionInfo(nHWVersion);

            UInt32 nFWVersion;
            success = Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.FW_VERSION, out nFWVersion);
            m_Logger.DebugFormat("GetDeviceInfo(FW_VERSION, {0}/0x{0:X8}); return {1}", nFWVersion, success);
            allSuccess &= success;
            devinfo.nFWVersion = PACKET_V2_COMM.ConvertVersionInfo(nFWVersion);

            return allSuccess;
        }
        /// <summary>
        /// Echo probe: sends a random number and expects the device to answer with that number plus
        /// one. Example: sending 1000 and getting 1001 returns true with bCorrect true; getting
        /// 1000 back returns true with bCorrect false; no reply returns false for both.
        /// </summary>
        public bool Command_NokNok(out bool bCorrect)
        {
            PACKET_V2_COMM packetSend = new PACKET_V2_COMM();

            bool bResult = false;

            Random rnd = new Random();

            bCorrect = false;

            packetSend.Command = (byte)PACKET_V2_Command.NOK_NOK;
            // The upper bound of Random.Next is exclusive, so the value lies in 1..0x7FFFFF9A and
            // adding one cannot overflow the uint.
            packetSend.Data = (uint)rnd.Next(1, 0x7FFFFF9B);
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null)
            {
                PACKET_V2_COMM recvpacket = new PACKET_V2_COMM(packetRecv);
                // The echo test adds one to the sent value and compares it with the reply's Data
                // field.
                if (packetSend.Data + 1 == (recvpacket.Data))
                {
                    bCorrect = true;
                }
                bResult = true;
            }

            return bResult;
        }
        /// <summary>
        /// The info type goes out in Data and the answer comes back in Data2. result is 0 when no
        /// reply arrives.
        /// </summary>
        public bool Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE infotype, out UInt32 result)
        {
            PACKET_V2_COMM packetSend = new PACKET_V2_COMM();

            bool bResult = false;

            packetSend.Command = (byte)PACKET_V2_Command.GET_DEVINFO;
            packetSend.Data = (uint)infotype;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);

            result = 0;

            if (packetRecv != null)
            {
                PACKET_V2_COMM recvpacket = new PACKET_V2_COMM(packetRecv);

                result = recvpacket.Data2;

                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// A true return only means a reply arrived. The device's answer, carried in Data2, is in
        /// result, and the caller must read it to learn whether the feature is available.
        /// </summary>
        public bool Command_IsFeatureAvailable(int feature, out uint result)
        {
            PACKET_V2_COMM packetSend = new PACKET_V2_COMM();

            bool bResult = false;

            packetSend.Command = (byte)PACKET_V2_Command.IS_FEATURE_AVAILABLE;
            packetSend.Data = (uint)feature;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);

            result = 0;

            if (packetRecv != null)
            {
                PACKET_V2_COMM recvpacket = new PACKET_V2_COMM(packetRecv);

                result = recvpacket.Data2;

                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Sends one drive sub-command with two data fields. Success requires a reply that echoes
        /// the same DrvCmd; otherwise both outputs stay 0.
        /// </summary>
        public bool Command_DriveCommand(byte cmd, UInt16 data1, UInt32 data2, out UInt16 recv1, out UInt32 recv2)
        {
            PACKET_V2_DRVCMD packetSend = new PACKET_V2_DRVCMD();

            packetSend.Command = (byte)PACKET_V2_Command.CUSTOM_DRVCMD;
            packetSend.DrvCmd = cmd;
            packetSend.Data1 = data1;
            packetSend.Data2 = data2;

            bool bResult = false;

            recv1 = 0;
            recv2 = 0;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null)
            {
                PACKET_V2_DRVCMD recvpacket = new PACKET_V2_DRVCMD(packetRecv);
                // A reply for another sub-command under the same packet command is rejected rather
                // than copied out.
                if (recvpacket.DrvCmd == packetSend.DrvCmd)
                {
                    recv1 = recvpacket.Data1;
                    recv2 = recvpacket.Data2;
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Waits up to 1 s. objinfo is a default MOBJINFO whenever the call fails, whether no reply
        /// came or the ID differed.
        /// </summary>
        public bool Command_ReadMotionObject_Info(UInt16 objID, out MOBJINFO objinfo)
        {
            PACKET_V2_OBJINFO packetSend = new PACKET_V2_OBJINFO();

            packetSend.Command = (byte)PACKET_V2_Command.READ_MOBJINFO;
            packetSend.ID = objID;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_OBJINFO recvpacket = new PACKET_V2_OBJINFO(packetRecv);
                // A reply for another object ID is rejected, because _WaitPacket matches on the
                // command byte only.
                if (objID == recvpacket.ID)
                {
                    objinfo = recvpacket.ObjectInfo;
                    bResult = true;
                }
                else
                {
                    objinfo = new MOBJINFO();
                }
            }
            else
            {
                objinfo = new MOBJINFO();
            }

            return bResult;
        }

        /// <summary>
        /// Reads one object value with a 1 s wait. value stays 0 unless the reply echoes the
        /// requested ID.
        /// </summary>
        public bool Command_ReadObject(UInt16 objID, out Int32 value)
        {
            PACKET_V2_OBJECT packetSend = new PACKET_V2_OBJECT();

            packetSend.Command = (byte)PACKET_V2_Command.READ_OBJECT;
            packetSend.ID = objID;

            bool bResult = false;

            value = 0;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_OBJECT recvpacket = new PACKET_V2_OBJECT(packetRecv);
                if (objID == recvpacket.ID)
                {
                    value = recvpacket.Value;
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Returns true only when a reply arrives, echoes the ID and carries Result 0. A nonzero
        /// device Result is passed out with false; result 0 with false means no reply arrived or
        /// the ID did not match.
        /// </summary>
        public bool Command_WriteObject(UInt16 objID, Int32 value, out byte result)
        {
            PACKET_V2_OBJECT packetSend = new PACKET_V2_OBJECT();

            packetSend.Command = (byte)PACKET_V2_Command.WRITE_OBJECT;
            packetSend.ID = objID;
            packetSend.Value = value;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            result = 0;

            if (packetRecv != null)
            {
                PACKET_V2_OBJECT recvpacket = new PACKET_V2_OBJECT(packetRecv);
                if (objID == recvpacket.ID)
                {
                    result = recvpacket.Result;
                    bResult = (result == 0);
                }
            }

            return bResult;
        }

        /// <summary>
        /// Fire-and-forget: no reply is awaited, so true only means the frame was sent.
        /// </summary>
        public bool Command_ResetObject(UInt16 objID)
        {
            PACKET_V2_OBJECT packetSend = new PACKET_V2_OBJECT();

            packetSend.Command = (byte)PACKET_V2_Command.RESET_OBJECT;
            packetSend.ID = objID;

            return SendPacket(packetSend);
        }

        /// <summary>
        /// The IDs are packed into one request, and on reply value is replaced by the array the
        /// packet returns. The reply is not checked against the requested IDs. On failure value is
        /// left as the caller passed it.
        /// </summary>
        public bool Command_WatchObjects(UInt16[] objectid, ref Int32[] value)
        {
            PACKET_V2_WATCH packetSend = new PACKET_V2_WATCH();

            packetSend.Command = (byte)PACKET_V2_Command.WATCH_OBJECT;
            packetSend.SetWatchObjectsID(objectid);

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_WATCH recvpacket = new PACKET_V2_WATCH(packetRecv);

                value = recvpacket.ReadWatchObjectsValue();

                bResult = true;
            }

            return bResult;
        }
        #endregion COMMON Cmd

        #region APP Cmd
        // HISTORY
        public bool Command_GetErrorCodeHistory(byte category, byte index, ref HISTORY_ITEM item)
        {
            // Asks for one history entry by category and index. item is filled only when the reply
            // echoes the index; otherwise it keeps the caller's values.
            PACKET_V2_HISTORY packetSend = new PACKET_V2_HISTORY();

            packetSend.Command = (byte)PACKET_V2_Command.GET_HISTORY;
            packetSend.Category = category;
            packetSend.Index = index;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null)
            {
                PACKET_V2_HISTORY recvpacket = new PACKET_V2_HISTORY(packetRecv);
                if (recvpacket.Index == packetSend.Index)
                {
                    item.Category = recvpacket.Category;
                    item.Index = recvpacket.Index;
                    item.Code = recvpacket.Code;
                    item.CodeType = recvpacket.CodeType;
                    // The device's CurrTime and Lifetime land in Time1 and Time2, in that order.
                    item.Time1 = recvpacket.CurrTime;
                    item.Time2 = recvpacket.Lifetime;
                    item.Data = recvpacket.HistoryData;
                    bResult = true;
                }
            }

            return bResult;
        }

        public bool Command_ClearErrorCodeHistory(byte category)
        {
            // Only Category is set on the request. Success needs a reply whose Index equals the
            // Index of the sent packet.
            PACKET_V2_HISTORY packetSend = new PACKET_V2_HISTORY();

            packetSend.Command = (byte)PACKET_V2_Command.CLEAR_HISTORY;
            packetSend.Category = category;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null)
            {
                PACKET_V2_HISTORY recvpacket = new PACKET_V2_HISTORY(packetRecv);
                if (recvpacket.Index == packetSend.Index)
                {
                    bResult = true;
                }
            }

            return bResult;
        }
        #endregion APP Cmd

        #region LOGGING Cmd
        /// <summary>
        /// Counts only completed messages in the queue. A fragment still held in
        /// prev_partial_logpacket is not counted.
        /// </summary>
        public bool LogPacketsAvailable
        {
            get { return (m_queRawLogPackets.Count > 0); }
        }

        /// <summary>
        /// A lock separate from m_objCommLock. PutInRawLogPacketQueue runs inside _WaitPacket while
        /// the comm lock is held, and this lets consumers pop messages without waiting on that
        /// lock.
        /// </summary>
        private object objLogLock = new object();

        /// <summary>
        /// Completed log messages, in arrival order. PACKET_V2_LOGMSG instances are stored here, so
        /// that type is a LOGMSG_PACKET.
        /// </summary>
        Queue<LOGMSG_PACKET> m_queRawLogPackets = new Queue<LOGMSG_PACKET>();
        /// <summary>
        /// The message still being assembled: a fragment whose Continue flag was set, holding all
        /// of its text so far.
        /// </summary>
        LOGMSG_PACKET prev_partial_logpacket = null;

        /// <summary>
        /// Joins fragmented device log messages by their No. Example: fragment No 7 "ab" with
        /// Continue, then No 7 "cd" without Continue, queues one message "abcd". If No 8 arrives
        /// while No 7 is still partial, No 7 is queued unfinished and No 8 starts fresh.
        /// </summary>
        public void PutInRawLogPacketQueue(PACKET_V2_LOGMSG packet)
        {
            // Null packets, and packets whose Exist is false, are dropped before the lock is
            // taken.
            if (packet != null && packet.Exist == true)
            {
                lock (objLogLock)
                {
                    if (prev_partial_logpacket != null)
                    {
                        // The new fragment takes over the earlier text by prepending it, so the
                        // latest packet object always carries the whole message.
                        if (prev_partial_logpacket.No == packet.No)
                            packet.Message = prev_partial_logpacket.Message + packet.Message;
                        else
                        {
                            // A fragment with a different No means the held message will not be
                            // completed, so it is queued as it stands.
                            m_queRawLogPackets.Enqueue(prev_partial_logpacket);
                            prev_partial_logpacket = null;
                        }
                    }
                    // A fragment without Continue finishes the message, so it is queued and the
                    // holder is cleared.
                    if (packet.Continue == false)
                    {
                        m_queRawLogPackets.Enqueue(packet);
                        prev_partial_logpacket = null;
                    }
                    else
                    {
                        // Kept back until its last fragment or a different No arrives. Until then
                        // it is invisible to LogPacketsAvailable and PopRawLogPacketQueue.
                        prev_partial_logpacket = packet;
                    }
                }
            }
        }

        /// <summary>
        /// Removes and returns the oldest completed message, or returns null when the queue is
        /// empty. Peek and Dequeue run under one lock, so two consumers cannot take the same
        /// message.
        /// </summary>
        public LOGMSG_PACKET PopRawLogPacketQueue()
        {
            LOGMSG_PACKET recentlog = null;
            lock (objLogLock)
            {
                if (m_queRawLogPackets.Count > 0)
                {
                    recentlog = m_queRawLogPackets.Peek();
                    m_queRawLogPackets.Dequeue();
                }
            }
            return recentlog;
        }

        /// <summary>
        /// Alias for WaitPackets: pulls pending frames in so that device log messages reach the
        /// queue.
        /// </summary>
        public void ReadAllPackets()
        {
            WaitPackets();
        }

        /// <summary>
        /// Fire-and-forget: the level goes out as a ushort in Data, and no reply is read.
        /// </summary>
        public bool Command_SetLogLevel(LOGLEVEL level)
        {
            PACKET_V2_LOG packetSend = new PACKET_V2_LOG();

            packetSend.Command = (byte)PACKET_V2_Command.SET_LOG_LEVEL;
            packetSend.Data = (ushort)level;

            return SendPacket(packetSend);
        }
        /// <summary>
        /// The reply carries milliseconds in Data and seconds in Data2, returned as two separate
        /// spans. Both are TimeSpan.Zero when no reply arrives.
        /// </summary>
        public bool Command_RequestCurrentTime(out TimeSpan timeOffset_ms, out TimeSpan timeOffset_s)
        {
            PACKET_V2_LOG packetSend = new PACKET_V2_LOG();

            bool bResult = false;

            packetSend.Command = (byte)PACKET_V2_Command.GET_CUR_TIME;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null)
            {
                PACKET_V2_LOG recvpacket = new PACKET_V2_LOG(packetRecv);
                timeOffset_ms = TimeSpan.FromMilliseconds(recvpacket.Data);
                timeOffset_s = TimeSpan.FromSeconds(recvpacket.Data2);
                bResult = true;
            }
            else
            {
                timeOffset_ms = TimeSpan.Zero;
                timeOffset_s = TimeSpan.Zero;
            }

            return bResult;
        }
        /// <summary>
        /// Fire-and-forget request with no payload; true only means the frame was sent.
        /// </summary>
        public bool Command_SayHello()
        {
            PACKET_V2_LOG packetSend = new PACKET_V2_LOG();

            packetSend.Command = (byte)PACKET_V2_Command.SAY_HELO;

            return SendPacket(packetSend);
        }


        #endregion LOGGING Cmd

        #region MEMORY Cmd
        /// <summary>
        /// Fixed block size of 32 offered to callers; the methods below do not enforce it.
        /// </summary>
        public Byte MemoryBlockSize { get { return PACKET_V2_MEMORY.MEMORY_BLOCK_SIZE; } }
        /// <summary>
        /// The map index travels in the Location field. The reply fills the ref outputs without any
        /// echo check; when no reply arrives, the ref values are left as the caller passed them.
        /// </summary>
        public bool Command_Get_Memory_Info(byte index, ref byte location, ref UInt32 address, ref UInt32 length, ref byte maptype, ref string name)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();

            packetSend.Command = (byte)PACKET_V2_Command.GET_MEMMAPINFO;
            packetSend.Location = index;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_MEMORY recvpacket = new PACKET_V2_MEMORY(packetRecv);
                location = recvpacket.Location;
                address = recvpacket.Address;
                length = recvpacket.DataLength;
                maptype = recvpacket.MapType;
                name = recvpacket.MapName;
                bResult = true;
            }

            return bResult;
        }
        /// <summary>
        /// The reply's own Address and DataLength are stored in block, not the requested ones, so
        /// the caller can compare them. block is untouched when no reply arrives.
        /// </summary>
        public bool Command_Memory_Read(byte location, UInt32 address, UInt32 len, ref MEMORY_DATA_BLOCK block)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();

            packetSend.Command = (byte)PACKET_V2_Command.READ_MEMVALUE;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_MEMORY recvpacket = new PACKET_V2_MEMORY(packetRecv);
                block.Address = recvpacket.Address;
                block.Length = recvpacket.DataLength;
                block.data = recvpacket.GetBuffer();
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// bEnable is packed with BitConverter.GetBytes, which gives one byte, 1 or 0. The wait is
        /// 100000 ms, the longest in this class. Any reply counts as success; its content is not
        /// examined.
        /// </summary>
        public bool Command_Memory_WriteEnable(byte location, UInt32 address, UInt32 len, bool bEnable)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();

            packetSend.Command = (byte)PACKET_V2_Command.WRITE_MEMVALUE_EN;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;
            packetSend.PutBuffer(BitConverter.GetBytes(bEnable));

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 100000);
            if (packetRecv != null)
            {
                PACKET_V2_MEMORY recvpacket = new PACKET_V2_MEMORY(packetRecv);
                bResult = true;
            }

            return bResult;
        }
        /// <summary>
        /// Starts an erase and returns on the acknowledgement alone. Completion is then polled with
        /// Command_Memory_Erase_Wait.
        /// </summary>
        public bool Command_Memory_Erase_Start(byte location, UInt32 address, UInt32 len)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();

            packetSend.Command = (byte)PACKET_V2_Command.ERASE_MEM_START;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            if (packetRecv != null)
            {
                PACKET_V2_MEMORY recvpacket = new PACKET_V2_MEMORY(packetRecv);
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// One poll of erase progress. The reply's Address field is read as the status, and the
        /// value 1 means done. A true return only means a reply arrived, so callers must check
        /// bDone as well.
        /// </summary>
        public bool Command_Memory_Erase_Wait(byte location, out bool bDone)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();

            packetSend.Command = (byte)PACKET_V2_Command.ERASE_MEM_WAIT;
            packetSend.Location = location;
            packetSend.Address = 0;
            packetSend.DataLength = 0;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);

            if (packetRecv != null)
            {
                PACKET_V2_MEMORY recvpacket = new PACKET_V2_MEMORY(packetRecv);
                bDone = (recvpacket.Address == 1);
                bResult = true;
            }
            else
                bDone = false;

            return bResult;
        }

        /// <summary>
        /// The len argument, not block.Length, goes into DataLength, together with block.data. The
        /// reply is awaited for up to 1 s, and it is taken as an acknowledgement without being
        /// checked.
        /// </summary>
        public bool Command_Memory_Write(byte location, UInt32 address, UInt32 len, MEMORY_DATA_BLOCK block)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();

            packetSend.Command = (byte)PACKET_V2_Command.WRITE_MEMVALUE;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;
            packetSend.PutBuffer(block.data);

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_MEMORY recvpacket = new PACKET_V2_MEMORY(packetRecv);
                bResult = true;
            }

            return bResult;
        }
        #endregion MEMORY Cmd

        #region FIRMWARE UPDATE Cmd
        /// <summary>
        /// Fixed firmware block size of 32 offered to callers; Command_Firmware_Write does not
        /// enforce it.
        /// </summary>
        public Byte FirmwareBlockSize { get { return PACKET_V2_FIRMWARE.FIRMWARE_BLOCK_SIZE; } }

        /// <summary>
        /// The device's raw Result byte is passed out; the method does not interpret it. The return
        /// value only says whether a reply arrived within 1 s.
        /// </summary>
        public bool Command_Firmware_IsRUNROM(
            out byte result)
        {
            PACKET_V2_BASE packetRecv = null;
            PACKET_V2_FIRMWARE packetSend = new PACKET_V2_FIRMWARE();
            bool success = false;

            packetSend.Command = (byte)PACKET_V2_Command.FIRM_UPDATE_IS_RUNROM;

            result = 0;

            packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_FIRMWARE recvpacket = new PACKET_V2_FIRMWARE(packetRecv);
                result = recvpacket.Result;
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Sent without waiting for a reply; true only means the frame left the host.
        /// </summary>
        public bool Command_Firmware_RebootToBOOTROM()
        {
            PACKET_V2_FIRMWARE packetSend = new PACKET_V2_FIRMWARE();

            packetSend.Command = (byte)PACKET_V2_Command.FIRM_UPDATE_REBOOT2BOOTROM;
            return SendPacket(packetSend);
        }
        /// <summary>
        /// Same fire-and-forget pattern as the BOOTROM reboot.
        /// </summary>
        public bool Command_Firmware_RebootToRUNROM()
        {
            PACKET_V2_FIRMWARE packetSend = new PACKET_V2_FIRMWARE();

            packetSend.Command = (byte)PACKET_V2_Command.FIRM_UPDATE_REBOOT2RUNROM;
            return SendPacket(packetSend);
        }

        /// <summary>
        /// Passes out the raw Result byte as bErased; 0 when no reply arrives within 1 s.
        /// </summary>
        public bool Command_Firmware_IsROMErased(
            out byte bErased)
        {
            PACKET_V2_BASE packetRecv = null;
            PACKET_V2_FIRMWARE packetSend = new PACKET_V2_FIRMWARE();
            bool bResult = false;

            packetSend.Command = (byte)PACKET_V2_Command.FIRM_UPDATE_IS_FWERASED;

            bErased = 0;

            packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_FIRMWARE recvpacket = new PACKET_V2_FIRMWARE(packetRecv);
                bErased = recvpacket.Result;
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Starts the firmware erase and passes out the device's Result. A true return only
        /// confirms the reply arrived.
        /// </summary>
        public bool Command_Firmware_EraseStart(
            out byte bSuccess)
        {
            PACKET_V2_BASE packetRecv = null;
            PACKET_V2_FIRMWARE packetSend = new PACKET_V2_FIRMWARE();
            bool bResult = false;

            packetSend.Command = (byte)PACKET_V2_Command.FIRM_UPDATE_ERASE_FW;

            bSuccess = 0;

            packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_FIRMWARE recvpacket = new PACKET_V2_FIRMWARE(packetRecv);
                bSuccess = recvpacket.Result;
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// One poll of erase completion, to be repeated by the caller until the Result byte reports
        /// done.
        /// </summary>
        public bool Command_Firmware_IsEraseDone(
            out byte bEraseDone)
        {
            PACKET_V2_BASE packetRecv = null;
            PACKET_V2_FIRMWARE packetSend = new PACKET_V2_FIRMWARE();
            bool bResult = false;

            packetSend.Command = (byte)PACKET_V2_Command.FIRM_UPDATE_ERASE_DONE;

            bEraseDone = 0;

            packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_FIRMWARE recvpacket = new PACKET_V2_FIRMWARE(packetRecv);
                bEraseDone = recvpacket.Result;
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Writes one chunk at address with len bytes from buffer. It waits up to 1 s for the reply,
        /// and any reply counts as accepted.
        /// </summary>
        public bool Command_Firmware_Write(UInt32 address, UInt32 len, byte[] buffer)
        {
            PACKET_V2_BASE packetRecv = null;
            PACKET_V2_FIRMWARE packetSend = new PACKET_V2_FIRMWARE();
            bool bResult = false;

            packetSend.Command = (byte)PACKET_V2_Command.WRITE_FW;
            packetSend.Address = address;
            packetSend.DataLength = len;
            packetSend.PutBuffer(buffer);

            packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_FIRMWARE recvpacket = new PACKET_V2_FIRMWARE(packetRecv);
                bResult = true;
            }

            return bResult;
        }
        #endregion FIRMWARE UPDATE Cmd

        #region ETHERCAT Cmd
        /// <summary>
        /// The request carries the caller's prevobjindex in Index, and the reply's ObjectInfo is
        /// taken without comparing indexes. A default ECATOBJ_INFO is returned on failure.
        /// </summary>
        public bool Command_ECAT_ReadObjectInfo(UInt16 prevobjindex, out ECATOBJ_INFO objinfo)
        {
            PACKET_V2_ETHERCAT_OBJDESC packetSend = new PACKET_V2_ETHERCAT_OBJDESC();

            packetSend.Command = (byte)PACKET_V2_Command.ETHERCAT_READ_OBJINFO;
            packetSend.Index = prevobjindex;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_ETHERCAT_OBJDESC recvpacket = new PACKET_V2_ETHERCAT_OBJDESC(packetRecv);
                objinfo = recvpacket.ObjectInfo;
                bResult = true;
            }
            else
            {
                objinfo = new ECATOBJ_INFO();
            }

            return bResult;
        }

        /// <summary>
        /// Index and subindex go out. The returned description is accepted without an echo check,
        /// and a default is returned when no reply arrives.
        /// </summary>
        public bool Command_ECAT_ReadObjectDescription(UInt16 objindex, byte subindex, out ECATOBJ_DESC objdesc)
        {
            PACKET_V2_ETHERCAT_OBJDESC packetSend = new PACKET_V2_ETHERCAT_OBJDESC();

            packetSend.Command = (byte)PACKET_V2_Command.ETHERCAT_READ_OBJDESC;
            packetSend.Index = objindex;
            packetSend.Subindex = subindex;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_ETHERCAT_OBJDESC recvpacket = new PACKET_V2_ETHERCAT_OBJDESC(packetRecv);
                objdesc = recvpacket.ObjectDesc;
                bResult = true;
            }
            else
            {
                objdesc = new ECATOBJ_DESC();
            }

            return bResult;
        }

        /// <summary>
        /// The reply must echo both the index and the subindex. buffer is an empty array, never
        /// null, on any failure. A true return does not mean the access succeeded; the device's
        /// AccessResult is in result.
        /// </summary>
        public bool Command_ECAT_ReadObjectBuffer(UInt16 index, byte subindex, out byte[] buffer, out UInt16 result)
        {
            PACKET_V2_ETHERCAT_OBJVALUE packetSend = new PACKET_V2_ETHERCAT_OBJVALUE();

            packetSend.Command = (byte)PACKET_V2_Command.ETHERCAT_READ_OBJVALUE;
            packetSend.Index = index;
            packetSend.Subindex = subindex;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_ETHERCAT_OBJVALUE recvpacket = new PACKET_V2_ETHERCAT_OBJVALUE(packetRecv);
                if ((index == recvpacket.Index) && (subindex == recvpacket.Subindex))
                {
                    buffer = recvpacket.Value;
                    result = recvpacket.AccessResult;
                    bResult = true;
                }
                else
                {
                    buffer = Array.Empty<byte>();
                    result = 0;
                }
            }
            else
            {
                buffer = Array.Empty<byte>();
                result = 0;
            }
            return bResult;
        }

        /// <summary>
        /// waittime is passed to SendAndWaitPacket, so callers can allow more than the 50 ms
        /// default.
        /// </summary>
        public bool Command_ECAT_WriteObjectBuffer(UInt16 index, byte subindex, byte[] buffer, UInt16 length, out UInt16 result, UInt32 waittime = 50)
        {
            PACKET_V2_ETHERCAT_OBJVALUE packetSend = new PACKET_V2_ETHERCAT_OBJVALUE();

            packetSend.Command = (byte)PACKET_V2_Command.ETHERCAT_WRITE_OBJVALUE;
            packetSend.Index = index;
            packetSend.Subindex = subindex;
            packetSend.Value = buffer;
            // Sends at most the bytes the buffer really holds. Example: a 4-byte buffer with
            // length 8 gives 4; with length 2 it gives 2.
            packetSend.ValueLength =
                buffer.Length >= length ? length : (UInt16)buffer.Length;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, waittime);

            result = 0;

            if (packetRecv != null)
            {
                PACKET_V2_ETHERCAT_OBJVALUE recvpacket = new PACKET_V2_ETHERCAT_OBJVALUE(packetRecv);
                if ((index == recvpacket.Index) && (subindex == recvpacket.Subindex))
                {
                    // true means the reply echoed the index and subindex; AccessResult can still
                    // report a device-side error.
                    result = recvpacket.AccessResult;
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// The object indexes come from status.buffAddObjIndex. On reply, the header fields are
        /// copied and values 0..ObjectCount-1 are filled. status is left unchanged when no reply
        /// arrives.
        /// </summary>
        public bool Command_ECAT_WatchObjects(ref ECAT_WATCH_PACK status)
        {
            PACKET_V2_ETHERCAT_WATCH packetSend = new PACKET_V2_ETHERCAT_WATCH();

            packetSend.Command = (byte)PACKET_V2_Command.ETHERCAT_WATCH_OBJVALUES;
            packetSend.SetObjectsIndex(status.buffAddObjIndex);

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_ETHERCAT_WATCH recvpacket = new PACKET_V2_ETHERCAT_WATCH(packetRecv);

                status.AlStatus = recvpacket.AlStatus;

                status.SyncType = recvpacket.Sync;

                status.Mode_op = recvpacket.ModeOfOp;

                status.Mode_dp = recvpacket.ModeOfDisp;

                status.Errorcode = recvpacket.ErrorCode;

                for (uint i = 0; i < status.ObjectCount; i++)
                    status.ObjectValues[i] = recvpacket.GetData(i);

                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Reads length bytes at offset. Data is returned only when the reply echoes the offset;
        /// otherwise buffer is an empty array.
        /// </summary>
        public bool Command_ECAT_ReadECATRegister(UInt16 offset, byte length, out byte[] buffer)
        {
            PACKET_V2_ETHERCAT_REGISTER packetSend = new PACKET_V2_ETHERCAT_REGISTER();

            packetSend.Command = (byte)PACKET_V2_Command.ETHERCAT_READ_ECAT_REGISTER;
            packetSend.Offset = offset;
            packetSend.Length = length;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_ETHERCAT_REGISTER recvpacket = new PACKET_V2_ETHERCAT_REGISTER(packetRecv);

                if (offset == recvpacket.Offset)
                {
                    buffer = recvpacket.Data;
                    bResult = true;
                }
                else
                {
                    buffer = Array.Empty<byte>();
                }
            }
            else
            {
                buffer = Array.Empty<byte>();
            }

            return bResult;
        }

        /// <summary>
        /// Length is the buffer length cast to a byte. Success needs a reply that echoes both the
        /// offset and that length.
        /// </summary>
        public bool Command_ECAT_WriteECATRegister(UInt16 offset, byte[] buffer)
        {
            PACKET_V2_ETHERCAT_REGISTER packetSend = new PACKET_V2_ETHERCAT_REGISTER();

            packetSend.Command = (byte)PACKET_V2_Command.ETHERCAT_WRITE_ECAT_REGISTER;
            packetSend.Offset = offset;
            packetSend.Length = (byte)buffer.Length;
            packetSend.Data = buffer;

            bool bResult = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_ETHERCAT_REGISTER recvpacket = new PACKET_V2_ETHERCAT_REGISTER(packetRecv);
                if ((offset == recvpacket.Offset) && (buffer.Length == recvpacket.Length))
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        #endregion ETHERCAT Cmd

        #region MODBUS Cmd

        /// <summary>
        /// The register number goes in Data1 and the value in Data2. result holds the device's
        /// Result whenever any reply arrives, even with a mismatched register number. True also
        /// requires the number to be echoed, and both loggers record mismatches and missing
        /// replies.
        /// </summary>
        public bool Command_WriteModbusRegister(ushort paramno, uint paramvalue, out uint recvvalue, out byte result)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.TX_SVCODE_0xB2;
            packetSend.Data1 = paramno;
            packetSend.Data2 = paramvalue;

            string logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                result = recvpacket.Result;

                if (paramno == recvpacket.Data1)
                {
                    recvvalue = recvpacket.Data2;

                    // Data2 is printed as a UInt16, so only its low 16 bits show: 0x00012345
                    // appears as 0x2345.
                    m_DebugLogger.DebugFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] R[0x{3:X4}, 0x{4:X4}, 0x{5:X2}]",
                        PacketNumber, paramno, paramvalue, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result);
                    return true;
                }
                else
                {
                    recvvalue = 0;

                    m_DebugLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] R[0x{3:X4}, 0x{4:X4}, 0x{5:X2}] received different address.    {6}",
                        PacketNumber, paramno, paramvalue, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] R[0x{3:X4}, 0x{4:X4}, 0x{5:X2}] received different address.    {6}",
                        PacketNumber, paramno, paramvalue, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    return false;
                }
            }
            else
            {
                recvvalue = 0;
                result = 0;

                m_DebugLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] command failed.",
                    PacketNumber, paramno, paramvalue);
                m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] command failed.",
                        PacketNumber, paramno, paramvalue);
                return false;
            }
        }

        /// <summary>
        /// Same checks as the write. bPrintLog, false by default, gates only the debug logger;
        /// mismatch and failure errors always go to m_Logger.
        /// </summary>
        public bool Command_ReadModbusRegister(ushort paramno, out uint paramvalue, out byte result, bool bPrintLog = false)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.RX_SVCODE_0xB1;
            packetSend.Data1 = paramno;

            string logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                result = recvpacket.Result;

                if (paramno == recvpacket.Data1)
                {
                    paramvalue = recvpacket.Data2;

                    if (bPrintLog == true)
                    {
                        m_DebugLogger.DebugFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, 0x{3:X4}, 0x{4:X2}]",
                            PacketNumber, paramno, recvpacket.Data1, (UInt16)paramvalue, recvpacket.Result);
                    }

                    return true;
                }
                else
                {
                    paramvalue = 0;

                    if (bPrintLog == true)
                    {
                        m_DebugLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, 0x{3:X4}, 0x{4:X2}] received different address.    {5}",
                            PacketNumber, paramno, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    }
                    m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, 0x{3:X4}, 0x{4:X2}] received different address.    {5}",
                        PacketNumber, paramno, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    return false;
                }
            }
            else
            {
                paramvalue = 0;
                result = 0;

                if (bPrintLog == true)
                {
                    m_DebugLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.",
                        PacketNumber, paramno);
                }
                m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.",
                        PacketNumber, paramno);
                return false;
            }
        }

        /// <summary>
        /// Any reply counts as success. Its Data1 and Data2 are only logged, never checked.
        /// </summary>
        public bool Command_SaveModbusParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.SAVE_MODBUSPARAM;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                m_DebugLogger.DebugFormat("Packet({0}) SAVE_MODBUSPARAM R[{1}, {2}]",
                    PacketNumber, recvpacket.Data1, recvpacket.Data2);
                return true;
            }
            else
            {
                m_DebugLogger.ErrorFormat("Packet({0}) SAVE_MODBUSPARAM command failed.",
                    PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) SAVE_MODBUSPARAM command failed.",
                    PacketNumber);
                return false;
            }
        }

        /// <summary>
        /// Mirrors Command_SaveModbusParam: success is any reply, and the fields are only logged.
        /// </summary>
        public bool Command_LoadModbusParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.LOAD_MODBUSPARAM;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                m_DebugLogger.DebugFormat("Packet({0}) LOAD_MODBUSPARAM R[{1}, {2}]",
                    PacketNumber, recvpacket.Data1, recvpacket.Data2);
                return true;
            }
            else
            {
                m_DebugLogger.ErrorFormat("Packet({0}) LOAD_MODBUSPARAM command failed.",
                    PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) LOAD_MODBUSPARAM command failed.",
                    PacketNumber);
                return false;
            }
        }

        /// <summary>
        /// Polls up to 30 registers in one request. length must not exceed 30 or either array's
        /// length; otherwise it returns false before anything is sent, as with length 31. With
        /// length 0 a request goes out with no addresses and value is left untouched.
        /// </summary>
        public bool CommandWatchModbusRegisters(UInt32 length, UInt16[] address, ref UInt16[] value)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            if (length > 30 ||
                length > address.Length ||
                length > value.Length)
            {
                m_DebugLogger.ErrorFormat("Packet() WATCH_MODBUSREG command: wrong argument.");
                return false;
            }

            packetSend.Command = (byte)PACKET_V2_Command.WATCH_MODBUSREG;
            for (uint i = 0; i < length; i++)
            {
                // Register i goes into watch slot i, and the reply's slot i is read back into
                // value[i].
                packetSend.SetWatchAddress(i, address[i]);
            }

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                for (uint i = 0; i < length; i++)
                {
                    value[i] = recvpacket.ReadWatchValue(i);
                }

                return true;
            }
            else
            {
                m_DebugLogger.ErrorFormat("Packet({0}) WATCH_MODBUSREG command failed.",
                    PacketNumber);
                return false;
            }
        }
        #endregion MODBUS Cmd

        #region DRIVE Cmd
        /// <summary>
        /// Same flow and checks as Command_ReadModbusRegister, but with DRV_PARAM_READ, and
        /// bPrintLog defaults to true here.
        /// </summary>
        public bool Command_ReadDriveParam(ushort paramno, out uint paramvalue, out byte result, bool bPrintLog = true)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.DRV_PARAM_READ;
            packetSend.Data1 = paramno;

            string logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                result = recvpacket.Result;

                if (paramno == recvpacket.Data1)
                {
                    paramvalue = recvpacket.Data2;

                    if (bPrintLog == true)
                    {
                        m_DebugLogger.DebugFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, 0x{3:X4}, 0x{4:X2}]",
                            PacketNumber, paramno, recvpacket.Data1, (UInt16)paramvalue, recvpacket.Result);
                    }

                    return true;
                }
                else
                {
                    paramvalue = 0;

                    if (bPrintLog == true)
                    {
                        m_DebugLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, 0x{3:X4}, 0x{4:X2}] received different address.    {5}",
                            PacketNumber, paramno, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    }
                    m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, 0x{3:X4}, 0x{4:X2}] received different address.    {5}",
                        PacketNumber, paramno, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    return false;
                }
            }
            else
            {
                paramvalue = 0;
                result = 0;

                if (bPrintLog == true)
                {
                    m_DebugLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.",
                        PacketNumber, paramno);
                }
                m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.",
                        PacketNumber, paramno);
                return false;
            }
        }

        /// <summary>
        /// Same flow as Command_WriteModbusRegister with DRV_PARAM_WRITE. Success requires the
        /// parameter number to be echoed, and result is set from any reply.
        /// </summary>
        public bool Command_WriteDriveParam(ushort paramno, uint paramvalue, out uint recvvalue, out byte result)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.DRV_PARAM_WRITE;
            packetSend.Data1 = paramno;
            packetSend.Data2 = paramvalue;

            string logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                result = recvpacket.Result;

                if (paramno == recvpacket.Data1)
                {
                    recvvalue = recvpacket.Data2;

                    m_DebugLogger.DebugFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] R[0x{3:X4}, 0x{4:X4}, 0x{5:X2}]",
                        PacketNumber, paramno, paramvalue, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result);
                    return true;
                }
                else
                {
                    recvvalue = 0;

                    m_DebugLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] R[0x{3:X4}, 0x{4:X4}, 0x{5:X2}] received different address.    {6}",
                        PacketNumber, paramno, paramvalue, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] R[0x{3:X4}, 0x{4:X4}, 0x{5:X2}] received different address.    {6}",
                        PacketNumber, paramno, paramvalue, recvpacket.Data1, (UInt16)recvpacket.Data2, recvpacket.Result, logmsg);
                    return false;
                }
            }
            else
            {
                recvvalue = 0;
                result = 0;

                m_DebugLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] command failed.",
                    PacketNumber, paramno, paramvalue);
                m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, 0x{2:X4}] command failed.",
                        PacketNumber, paramno, paramvalue);
                return false;
            }
        }

        /// <summary>
        /// The verdict is the low byte of the reply's Data2, and only 0 passes. Example: Data2
        /// 0x0103 gives errorcode 0x03 and false. When no reply arrives, errorcode stays 0 and the
        /// return is false, so callers must check the return first.
        /// </summary>
        public bool Command_VerifyDriveParam(out byte errorcode)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.DRV_PARAM_VERIFY;

            errorcode = 0;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);
            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                // The cast to byte drops the upper bits of Data2 before the zero test.
                errorcode = (byte)recvpacket.Data2;

                if (errorcode == 0)
                {
                    m_DebugLogger.DebugFormat("Packet({0}) VERIFY_DRIVEPARAM R[{1}, {2}]",
                        PacketNumber, recvpacket.Data1, recvpacket.Data2);
                    return true;
                }
            }

            // Reached both when no reply arrived and when the device reported a nonzero code; both
            // cases log the same error.
            m_DebugLogger.ErrorFormat("Packet({0}) VERIFY_DRIVEPARAM command failed.",
                PacketNumber);
            m_Logger.ErrorFormat("Packet({0}) VERIFY_DRIVEPARAM command failed.",
                    PacketNumber);
            return false;
        }

        /// <summary>
        /// Any reply counts as success; its fields are only logged.
        /// </summary>
        public bool Command_SaveDriveParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.DRV_PARAM_SAVE;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                m_DebugLogger.DebugFormat("Packet({0}) SAVE_DRIVEPARAM R[{1}, {2}]",
                    PacketNumber, recvpacket.Data1, recvpacket.Data2);
                return true;
            }
            else
            {
                m_DebugLogger.ErrorFormat("Packet({0}) SAVE_DRIVEPARAM command failed.",
                    PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) SAVE_DRIVEPARAM command failed.",
                    PacketNumber);
                return false;
            }
        }

        /// <summary>
        /// Mirrors Command_SaveDriveParam with DRV_PARAM_LOAD: success is any reply, and the fields
        /// are only logged.
        /// </summary>
        public bool Command_LoadDriveParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();

            packetSend.Command = (byte)PACKET_V2_Command.DRV_PARAM_LOAD;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS recvpacket = new PACKET_V2_MODBUS(packetRecv);

                m_DebugLogger.DebugFormat("Packet({0}) LOAD_DRIVEPARAM R[{1}, {2}]",
                    PacketNumber, recvpacket.Data1, recvpacket.Data2);
                return true;
            }
            else
            {
                m_DebugLogger.ErrorFormat("Packet({0}) LOAD_DRIVEPARAM command failed.",
                    PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) LOAD_DRIVEPARAM command failed.",
                    PacketNumber);
                return false;
            }
        }
        #endregion 

        #endregion Command interface
    }
}
