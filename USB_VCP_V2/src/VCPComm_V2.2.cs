/*
 * Runs a request/response protocol of 64-byte version-2 frames over the link provided by VCPComm
 * and exposes one method per device command. A command method fills a typed packet,
 * SendAndWaitPacket sends it and loops on _WaitPacket under m_objCommLock until a frame with the
 * same command byte arrives, the wait times out or the link drops. Frames with command 0x10 that
 * turn up during any wait are reassembled into log messages and queued for PopRawLogPacketQueue;
 * other stray frames are only logged. A failed send or a receive result of -5 raises
 * CommDisconnected once the lock is released.
 */
namespace USB_VCP_V2
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;


    public class VCPComm_V2 : VCPComm
    {
        /// <summary>
        /// Held across each send and its reply wait so two callers can't interleave frames or read
        /// each other's replies.
        /// </summary>
        protected object m_objCommLock = new object();
        /// <summary>
        /// Time of the last send, printed in diagnostics with millisecond precision.
        /// </summary>
        private DateTime m_latestSendTime = DateTime.Now;

        /// <summary>
        /// Set only while SendAndWaitPacket holds the lock, so warnings logged during the wait can
        /// show the request; it is null during WaitPackets and after each exchange.
        /// </summary>
        private PACKET_V2_BASE m_latestSendPacket = null;
        /// <summary>
        /// Counted once per _WaitPacket call that expects a reply command other than 0.
        /// </summary>
        private uint m_nPacketCountRequested = 0;

        /// <summary>
        /// Raised with null EventArgs, outside the comm lock, when a send fails or a receive
        /// returns -5.
        /// </summary>
        public event EventHandler CommDisconnected;

        /// <summary>
        /// Completed log messages in arrival order; objLogLock guards it together with
        /// prev_partial_logpacket.
        /// </summary>
        public Queue<PACKET_V2_LOGMSG> RawLogPacketQueue = new Queue<PACKET_V2_LOGMSG>();
        public Object objLogLock = new Object();
        /// <summary>
        /// A log message with its Continue flag set, kept until its next part arrives or a frame
        /// with a different No shows up.
        /// </summary>
        private PACKET_V2_LOGMSG prev_partial_logpacket = null;

        public VCPComm_V2()
        {
        }

        /// <summary>
        /// Stamps the send time, then sends FrameSize bytes of the frame; callers treat a false
        /// result as a disconnect.
        /// </summary>
        private bool _SendPacket(PACKET_V2_BASE packetSend)
        {
            // Update send time
            m_latestSendTime = DateTime.Now;


            return SendAPacket(packetSend.FrameBuffer, (int)packetSend.FrameSize);
        }

        /// <summary>
        /// Receives frames until one with command resp_cmd arrives or waittime passes and returns
        /// the last receive result, setting packetRecv only on a match. A positive return with
        /// packetRecv null means time ran out after an unmatched frame; 0 is a timeout, -1 to -4
        /// are receive errors and -5 is a disconnect.
        /// </summary>
        private int _WaitPacket(byte resp_cmd, out PACKET_V2_BASE packetRecv, uint waittime)
        {
            // Despite its name this is the deadline: now plus waittime.
            DateTime starttime = DateTime.Now.AddMilliseconds(waittime);
            int neglected = 0;
            int ret_value;
            String diag;

            String unexpectedpackets = "";

            packetRecv = null;

            // resp_cmd 0 is used by the drain loop in WaitPackets and by command 0x00; it skips
            // this count, the zero-result warning and the time-out warnings at the end.
            if (resp_cmd != 0)
            {
                m_nPacketCountRequested++;
            }

            // With waittime 0 the loop condition fails at once, so the body runs a single time;
            // WaitPackets relies on this to read one frame per call.
            do
            {
                // A fresh packet per frame, so a returned match is never overwritten by a later
                // receive.
                PACKET_V2_BASE packetRecv_tmp = new PACKET_V2_BASE();
                ret_value = RecvAPacket(packetRecv_tmp.FrameBuffer, waittime);

                // A positive result is the received byte count, stored as FrameSize so the size
                // check below can reject frames shorter than 64 bytes.
                if (ret_value > 0)
                {
                    // Save received size
                    packetRecv_tmp.FrameSize = (byte)ret_value;

                    // Frames with a wrong version or size are logged and dropped; they do not
                    // extend the deadline.
                    if (packetRecv_tmp.Version != 0x2)
                    {
                        diag = String.Format("RECV({0}) {1}", PacketCountRecved, packetRecv_tmp.ToShortString());

                        if (m_latestSendPacket != null)
                        {
                            diag += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                        }

                        diag += String.Format(" >> Wrong version. (expect {0}, received {1})", 0x2, packetRecv_tmp.Version);
                        m_Logger.Warn(diag);
                    }
                    else if (packetRecv_tmp.FrameSize != 0x40)
                    {
                        diag = String.Format("RECV({0}) {1}", PacketCountRecved, packetRecv_tmp.ToShortString());

                        if (m_latestSendPacket != null)
                        {
                            diag += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                        }

                        diag += String.Format(" >> wrong size. (expect {0}, received {1})", 0x40, packetRecv_tmp.FrameSize);
                        m_Logger.Warn(diag);
                    }
                    else
                    {
                        byte recv_cmd = packetRecv_tmp.Command;

                        // A frame matches on its command byte alone; callers check any further
                        // field such as an index or register number.
                        if (recv_cmd == resp_cmd)
                        {
                            packetRecv = packetRecv_tmp;
                            return ret_value;
                        }
                        else
                        {
                            neglected++;

                            switch (recv_cmd)
                            {
                                // Log frames go to the reassembly queue instead of being reported
                                // as unexpected.
                                case 0x10: // 0x10 log message
                                    {
                                        PACKET_V2_LOGMSG logpacket = new PACKET_V2_LOGMSG(packetRecv_tmp);
                                        PutInRawLogPacketQueue(logpacket);
                                        break;
                                    }
                                default:
                                    {
                                        // Unexpected frames are gathered one per line and written
                                        // as a single warning only if the wait ends without a
                                        // match.
                                        if (unexpectedpackets.Length > 0)
                                        {
                                            unexpectedpackets += Environment.NewLine;
                                        }

                                        unexpectedpackets += String.Format("RECV({0}) {1}", PacketCountRecved, packetRecv_tmp.ToShortString());

                                        if (m_latestSendPacket != null)
                                        {
                                            unexpectedpackets += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                                        }

                                        unexpectedpackets += String.Format(" >> NOT EXPECTED PACKET (expect {0:X2}, received {1:X2})", resp_cmd, recv_cmd);

                                        break;
                                    }
                            }


                            // Each of the first 19 unmatched frames pushes the deadline to
                            // waittime from now; from the 20th on it stays put, so a steady stream
                            // of stray frames can't hold the wait open forever. With waittime 50
                            // and log frames arriving every 40 ms, the 19th frame at 760 ms sets
                            // the deadline to 810 ms and the wait ends there.
                            if (neglected < 20)
                            {
                                // If different command is received, extend time-out for more time
                                starttime = DateTime.Now.AddMilliseconds(waittime);
                            }
                        }
                    }

                }
                else
                {
                    // -5 ends the wait at once, before any logging, so the caller can raise
                    // CommDisconnected.
                    if (ret_value == -5)
                    {
                        // Disconnected
                        return ret_value;
                    }

                    if (ret_value < 0)
                    {
                        diag = String.Format("RECV() >> Recv Error {0}", ret_value);

                        // Codes -1 to -4 are logged here; the loop keeps going with the current
                        // deadline, and SendAndWaitPacket calls _WaitPacket again if the last
                        // result is still one of them.
                        switch (ret_value)
                        {
                            case -1:
                                diag += String.Format(" - Gabage received");
                                break;
                            case -2:
                                diag += String.Format(" - Receive Timeout: Length");
                                break;
                            case -3:
                                diag += String.Format(" - Incorrect or not supported Length");
                                break;
                            case -4:
                                diag += String.Format(" - Receive Timeout: Frame Data");
                                break;
                        }

                        // For receive errors the last request goes on its own warning line ahead
                        // of the error text.
                        if (m_latestSendPacket != null)
                        {
                            m_Logger.WarnFormat(" SEND({0}) {1}", PacketCountSent, m_latestSendPacket.ToShortString());
                        }
                        m_Logger.Warn(diag);
                    }
                    else if (resp_cmd != 0 && ret_value == 0)
                    {
                        // A 0 result is only logged when a reply is expected; the drain loop stops
                        // on 0 without a warning.
                        diag = String.Format("RECV() >> Recv Error {0} - Receive Timeout (Cmd {1})", ret_value, resp_cmd);

                        if (m_latestSendPacket != null)
                        {
                            m_Logger.WarnFormat(" SEND({0}) {1}", PacketCountSent, m_latestSendPacket.ToShortString());
                        }
                        m_Logger.Warn(diag);
                    }

                }

            } while (waittime != 0 && starttime > DateTime.Now);


            // Reached only without a match; the last receive result is returned as it stands,
            // which may be positive, zero or an error code.
            if (resp_cmd != 0)
            {
                if (unexpectedpackets.Length > 0 && resp_cmd != 0)
                {
                    m_Logger.Warn(unexpectedpackets);
                }

                diag = String.Format("RECV() >> Recv Time-out");

                if (m_latestSendPacket != null)
                {
                    diag += String.Format(" SEND({0}) [{1}] {2}", PacketCountSent, m_latestSendTime.ToString("HH:mm:ss.fff"), m_latestSendPacket.ToShortString());
                }

                m_Logger.Warn(diag);
            }


            return ret_value;
        }

        /// <summary>
        /// Sends packetSend and returns the frame whose command byte equals packetSend.Command, or
        /// null if not connected, on timeout or on disconnect. The wait is repeated, each time with
        /// a new waittime window, while the result is -1 to -4; a 0 or a positive unmatched result
        /// ends with null.
        /// </summary>
        public PACKET_V2_BASE SendAndWaitPacket(PACKET_V2_BASE packetSend, uint waittime = 50)
        {
            PACKET_V2_BASE packetRecv = null;
            int iRet = 0;

            if (IsConnected)
            {
                lock (m_objCommLock)
                {
                    // Set inside the lock so diagnostics in _WaitPacket show this request; cleared
                    // before the lock is released.
                    m_latestSendPacket = packetSend;
                    m_nPacketNumber++;

                    if (_SendPacket(packetSend))
                    {
                        do
                        {
                            iRet = _WaitPacket(packetSend.Command, out packetRecv, waittime);
                        } while (iRet < 0 && iRet > -5);
                    }
                    else
                    {
                        // A failed send is handled as a disconnect.
                        iRet = -5;
                    }

                    m_latestSendPacket = null;
                }

                // Only -5 raises the event; timeouts and receive errors just yield null.
                if (iRet == -5)
                {
                    if (CommDisconnected != null)
                        CommDisconnected(this, null);
                }
            }

            // packetRecv stays null when not connected or when the wait ended without a match.
            return packetRecv;
        }


        /// <summary>
        /// logmsg is always returned empty; the send, wait and disconnect handling match the
        /// overload above.
        /// </summary>
        public PACKET_V2_BASE SendAndWaitPacket(PACKET_V2_BASE packetSend, out string logmsg, uint waittime = 50)
        {
            PACKET_V2_BASE packetRecv = null;
            int iRet = 0;
            logmsg = "";

            if (IsConnected)
            {
                lock (m_objCommLock)
                {
                    m_latestSendPacket = packetSend;
                    m_nPacketNumber++;

                    if (_SendPacket(packetSend))
                    {
                        do
                        {
                            iRet = _WaitPacket(packetSend.Command, out packetRecv, waittime);
                        } while (iRet < 0 && iRet > -5);
                    }
                    else
                    {
                        iRet = -5;
                    }

                    m_latestSendPacket = null;
                }

                if (iRet == -5)
                {
                    if (CommDisconnected != null)
                        CommDisconnected(this, null);
                }
            }

            return packetRecv;
        }


        /// <summary>
        /// Sends without waiting for a reply. Returns false without raising the event when not
        /// connected, and raises CommDisconnected when the send itself fails.
        /// </summary>
        public bool SendPacket(PACKET_V2_BASE packetSend)
        {
            // Write packet
            bool iRet = false;

            if (IsConnected)
            {

                lock (m_objCommLock)
                {
                    m_nPacketNumber++;
                    iRet = _SendPacket(packetSend);
                }

                if (!iRet)
                {
                    if (CommDisconnected != null)
                        CommDisconnected(this, null);
                }
            }

            return iRet;
        }

        /// <summary>
        /// Reads frames that arrive back to back, one RecvAPacket call per _WaitPacket call, and
        /// stops at the first 0 or error result. Log frames end up in the log queue; a frame with
        /// command 0x00 counts as a match and is dropped here.
        /// </summary>
        public void WaitPackets()
        {
            if (IsConnected)
            {
                int iRet = 0;
                lock (m_objCommLock)
                {
                    PACKET_V2_BASE packetRecv = null;

                    do
                    {
                        iRet = _WaitPacket(0, out packetRecv, 0);
                    } while (iRet > 0);
                }

                // A 0 result or an error other than -5 ends the drain without raising the event.
                if (iRet == -5)
                {
                    if (CommDisconnected != null)
                        CommDisconnected(this, null);
                }
            }

        }


        /// <summary>
        /// Command 0x00: the reply's Data is copied into recv, which keeps its value when no reply
        /// arrives. Because the command byte is 0, the wait goes through the resp_cmd 0 path of
        /// _WaitPacket and logs no timeout.
        /// </summary>
        public bool Command_NokNok(uint key, ref uint recv)
        {
            PACKET_V2_COMM packetSend = new PACKET_V2_COMM();
            bool iret = false;

            packetSend.Command = 0x00;
            packetSend.Data = key;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);

            if (packetRecv != null)
            {
                // The reply is read again through the COMM layout to reach its Data field.
                PACKET_V2_COMM packetWriteComm = new PACKET_V2_COMM(packetRecv);

                recv = packetWriteComm.Data;
                iret = true;
            }

            return iret;
        }

        /// <summary>
        /// Command 0x01 sends the info type in Data and takes the answer from Data2; result is 0
        /// when no reply arrives.
        /// </summary>
        public bool Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE infotype, out uint result)
        {
            PACKET_V2_COMM packetSend = new PACKET_V2_COMM();
            bool iret = false;

            packetSend.Command = 0x01;
            packetSend.Data = (uint)infotype;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            result = 0;

            if (packetRecv != null)
            {
                PACKET_V2_COMM packet = new PACKET_V2_COMM(packetRecv);
                result = packet.Data2;
                iret = true;
            }

            return iret;
        }

        /// <summary>
        /// Command 0x02 follows the same pattern as the device-info query: feature number in Data,
        /// answer from Data2.
        /// </summary>
        public bool Command_IsFeatureAvailable(int feature, out uint result)
        {
            PACKET_V2_COMM packetSend = new PACKET_V2_COMM();
            bool iret = false;

            packetSend.Command = 0x02;
            packetSend.Data = (uint)feature;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);
            result = 0;

            if (packetRecv != null)
            {
                PACKET_V2_COMM packet = new PACKET_V2_COMM(packetRecv);
                result = packet.Data2;
                iret = true;
            }

            return iret;
        }


        /// <summary>
        /// Command 33 asks for one error-history entry by index. The outputs are filled only if the
        /// reply echoes the same index; otherwise they keep their defaults (0, zero span, empty
        /// array) and false is returned.
        /// </summary>
        public bool Command_GetErrorCodeHistory(ref byte index, out byte type, out System.UInt16 code, out TimeSpan lifetime, out UInt32 currtime, out UInt32 [] data)
        {
            PACKET_V2_HISTORY packetSend = new PACKET_V2_HISTORY();
            packetSend.Command = 33;
            packetSend.Index = index;

            bool iret = false;

            type = 0;
            code = 0;
            lifetime = TimeSpan.Zero;
            currtime = 0;
            data = new UInt32[] { };

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);

            if (packetRecv != null)
            {
                PACKET_V2_HISTORY packet = new PACKET_V2_HISTORY(packetRecv);

                // A reply for another index counts as a failure even though its command byte
                // matched.
                if (packet.Index == packetSend.Index)
                {
                    index = packet.Index;
                    type = packet.CodeType;
                    code = packet.Code;
                    lifetime = packet.Lifetime;
                    currtime = packet.CurrTime;
                    data = packet.HistoryData;
                    iret = true;
                }
            }

            return iret;
        }

        /// <summary>
        /// Command 34 reads one warning-history entry; code stays 0 unless the reply echoes the
        /// requested index.
        /// </summary>
        public bool Command_GetWarningCodeHistory(ref byte index, out System.UInt16 code)
        {
            PACKET_V2_HISTORY packetSend = new PACKET_V2_HISTORY();
            packetSend.Command = 34;
            packetSend.Index = index;

            bool iret = false;
            code = 0;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);

            if (packetRecv != null)
            {
                PACKET_V2_HISTORY packet = new PACKET_V2_HISTORY(packetRecv);

                if (packet.Index == packetSend.Index)
                {
                    index = packet.Index;
                    code = packet.Code;
                    iret = true;
                }

            }

            return iret;
        }

        /// <summary>
        /// Joins log messages split across frames: frames with the same No are concatenated in
        /// arrival order, and a message is queued once a frame with Continue cleared arrives.
        /// Example: No 5 "ab" with Continue, then No 5 "cd" without it, queues one message "abcd";
        /// No 5 "ab" with Continue, then No 6 "x" with Continue, queues "ab" alone and holds "x".
        /// Frames whose Exist is false are ignored.
        /// </summary>
        public void PutInRawLogPacketQueue(PACKET_V2_LOGMSG packet)
        {
            if (packet != null && packet.Exist)
            {
                lock (objLogLock)
                {
                    if (prev_partial_logpacket != null)
                    {
                        // The new frame takes the joined text, so it is the one queued or held
                        // below.
                        if (prev_partial_logpacket.No == packet.No)
                        {
                            // same no: append
                            packet.Message = prev_partial_logpacket.Message + packet.Message;
                        }
                        else
                        {
                            // put in queue prev_partial, packt
                            RawLogPacketQueue.Enqueue(prev_partial_logpacket);
                            prev_partial_logpacket = null;
                        }
                    }

                    // After this step prev_partial_logpacket is either null or this packet, never
                    // the older partial.
                    if (!packet.Continue)
                    {
                        // put in queue with packet
                        RawLogPacketQueue.Enqueue(packet);
                        prev_partial_logpacket = null;
                    }
                    else
                    {
                        // Hold
                        prev_partial_logpacket = packet;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the oldest complete log message, or null when none is queued; it takes
        /// objLogLock like the producer.
        /// </summary>
        public PACKET_V2_LOGMSG PopRawLogPacketQueue()
        {
            PACKET_V2_LOGMSG packet = null;

            lock (objLogLock)
            {
                if (RawLogPacketQueue.Count > 0)
                {
                    // Dequeue removes the same element Peek just returned.
                    packet = RawLogPacketQueue.Peek();
                    RawLogPacketQueue.Dequeue();
                }
            }

            return packet;
        }

        /// <summary>
        /// Same as WaitPackets; log frames that arrive end up in the log queue.
        /// </summary>
        public void ReadAllPackets()
        {
            WaitPackets();
        }

        #region Log related commands

        /// <summary>
        /// Command 17 with the level in Data, sent without waiting for a reply; true only means the
        /// send succeeded.
        /// </summary>
        public bool Command_SetLogLevel(PACKET_V2_LOG.LOGLEVEL level)
        {
            PACKET_V2_LOG packetSend = new PACKET_V2_LOG();

            packetSend.Command = 17;
            packetSend.Data = (UInt16)level;

            return SendPacket(packetSend);
        }

        /// <summary>
        /// Command 18: the reply's Data becomes timeOffset in milliseconds and Data2 becomes
        /// timeOffset_s in seconds, so Data 1500 gives 1.5 s. Both are zero when no reply arrives.
        /// </summary>
        public bool Command_RequestCurrentTime(out TimeSpan timeOffset, out TimeSpan timeOffset_s)
        {
            PACKET_V2_LOG packetSend = new PACKET_V2_LOG();
            bool iret = false;

            packetSend.Command = 18;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend);

            if (packetRecv != null)
            {
                PACKET_V2_LOG packet = new PACKET_V2_LOG(packetRecv);
                timeOffset = TimeSpan.FromMilliseconds(packet.Data);
                timeOffset_s = TimeSpan.FromSeconds(packet.Data2);

                iret = true;
            }
            else
            {
                timeOffset = TimeSpan.Zero;
                timeOffset_s = TimeSpan.Zero;
            }

            return iret;
        }

        /// <summary>
        /// Command 19, sent without waiting for a reply, like the log-level setter.
        /// </summary>
        public bool Command_SayHello()
        {
            PACKET_V2_LOG packetSend = new PACKET_V2_LOG();
            bool iret = false;

            packetSend.Command = 19;

            iret = SendPacket(packetSend);

            return iret;
        }

        #endregion

        #region Memory related commands

        /// <summary>
        /// Command 49 puts index into the Location field and waits up to 1000 ms; the ref outputs
        /// keep their values when no reply arrives.
        /// </summary>
        public bool Command_Get_Memory_Info(byte index, ref byte location, ref UInt32 address, ref UInt32 length, ref byte maptype, ref String name)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();
            packetSend.Command = 49;
            packetSend.Location = index;

            bool iret = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MEMORY packet = new PACKET_V2_MEMORY(packetRecv);
                location = packet.Location;
                address = packet.Address;
                length = packet.DataLength;
                maptype = packet.MapType;
                name = packet.MapName;
                iret = true;
            }

            return iret;
        }

        /// <summary>
        /// Command 50 asks for len bytes at address; block takes its address and length from the
        /// reply, not from the request, and its data from the reply buffer.
        /// </summary>
        public bool Command_Memory_Read(byte location, UInt32 address, UInt32 len, ref MEMORY_DATA_BLOCK block)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();
            packetSend.Command = 50;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;

            bool iret = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MEMORY packet = new PACKET_V2_MEMORY(packetRecv);
                block.Address = packet.Address;
                block.Length = packet.DataLength;
                block.data = packet.GetBuffer();
                iret = true;
            }

            return iret;
        }


        /// <summary>
        /// Command 51 carries bEnable as a single byte (1 or 0) from BitConverter.GetBytes and
        /// waits up to 100000 ms (100 s). Any reply with command 51 counts as success; its contents
        /// are not checked.
        /// </summary>
        public bool Command_Memory_WriteEnable(byte location, UInt32 address, UInt32 len, bool bEnable)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();
            packetSend.Command = 51;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;

            packetSend.PutBuffer(BitConverter.GetBytes(bEnable));

            bool iret = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 100000);

            if (packetRecv != null)
            {
                PACKET_V2_MEMORY packet = new PACKET_V2_MEMORY(packetRecv);
                iret = true;
            }

            return iret;
        }

        /// <summary>
        /// Command 52 uses the same 100 s wait, and any reply counts as success.
        /// </summary>
        public bool Command_Memory_Erase(byte location, UInt32 address, UInt32 len)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();
            packetSend.Command = 52;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;

            bool iret = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 100000);

            if (packetRecv != null)
            {
                PACKET_V2_MEMORY packet = new PACKET_V2_MEMORY(packetRecv);
                iret = true;
            }

            return iret;
        }


        /// <summary>
        /// Command 54 sends block.data through PutBuffer, with len as the declared length; block's
        /// Address and Length are not used. Success is just a reply within 1000 ms.
        /// </summary>
        public bool Command_Memory_Write(byte location, UInt32 address, UInt32 len, MEMORY_DATA_BLOCK block)
        {
            PACKET_V2_MEMORY packetSend = new PACKET_V2_MEMORY();
            packetSend.Command = 54;
            packetSend.Location = location;
            packetSend.Address = address;
            packetSend.DataLength = len;
            packetSend.PutBuffer(block.data);

            bool iret = false;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MEMORY packet = new PACKET_V2_MEMORY(packetRecv);
                iret = true;
            }

            return iret;
        }

        #endregion


        #region Modbus related commands

        /// <summary>
        /// Command 178 writes paramvalue to register paramno; true only if Data1 of the reply
        /// echoes paramno, with the device's value put in recvvalue. Failures go to both
        /// m_SystemLogger and m_Logger, and the logged reply value shows only the low 16 bits of
        /// Data2.
        /// </summary>
        public bool Command_WriteModbusRegister(ushort paramno, uint paramvalue, out uint recvvalue)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 178;
            packetSend.Data1 = paramno;
            packetSend.Data2 = paramvalue;

            String logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                if (paramno == packet.Data1)
                {
                    recvvalue = packet.Data2;
                    m_SystemLogger.DebugFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] R[0x{3:X4}, {4:X4}]", PacketNumber, paramno, paramvalue, packet.Data1, (ushort)packet.Data2);
                    return true;
                }
                else
                {
                    recvvalue = 0;
                    m_SystemLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] R[0x{3:X4}, {4:X4}] received different address.    {5}", PacketNumber, paramno, paramvalue, packet.Data1, (ushort)packet.Data2, logmsg);
                    m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] R[0x{3:X4}, {4:X4}] received different address.    {5}", PacketNumber, paramno, paramvalue, packet.Data1, (ushort)packet.Data2, logmsg);
                }
            }
            else
            {
                recvvalue = 0;
                m_SystemLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] command failed.", PacketNumber, paramno, paramvalue);
                m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] command failed.", PacketNumber, paramno, paramvalue);
            }

            return false;
        }


        /// <summary>
        /// Command 177 reads register paramno; the value comes from Data2 only when Data1 echoes
        /// paramno. bPrintLog controls only the m_SystemLogger lines; failures always go to
        /// m_Logger.
        /// </summary>
        public bool Command_ReadModbusRegister(ushort paramno, out uint paramvalue, bool bPrintLog = false)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 177;
            packetSend.Data1 = paramno;

            String logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                if (paramno == packet.Data1)
                {
                    paramvalue = packet.Data2;
                    if (bPrintLog)
                        m_SystemLogger.DebugFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, {3:X4}]", PacketNumber, paramno, packet.Data1, (ushort)paramvalue);
                    return true;
                }
                else
                {
                    paramvalue = 0;
                    if (bPrintLog)
                        m_SystemLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, {3:X4}] received different address.    {4}", PacketNumber, paramno, packet.Data1, (ushort)packet.Data2, logmsg);
                    m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, {3:X4}] received different address.    {4}", PacketNumber, paramno, packet.Data1, (ushort)packet.Data2, logmsg);
                }
            }
            else
            {
                paramvalue = 0;
                if (bPrintLog)
                    m_SystemLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.", PacketNumber, paramno);
                m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.", PacketNumber, paramno);
            }

            return false;
        }

        /// <summary>
        /// Command 181; any reply within 1000 ms counts as success, and its Data1 and Data2 are
        /// only logged.
        /// </summary>
        public bool Command_SaveModbusParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 181;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                m_SystemLogger.DebugFormat("Packet({0}) SAVE_MODBUSPARAM R[{1}, {2}]", PacketNumber, packet.Data1, packet.Data2);
                return true;
            }
            else
            {
                m_SystemLogger.ErrorFormat("Packet({0}) SAVE_MODBUSPARAM command failed.", PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) SAVE_MODBUSPARAM command failed.", PacketNumber);
            }

            return false;
        }


        /// <summary>
        /// Command 182, with the same reply handling as the save command.
        /// </summary>
        public bool Command_LoadModbusParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 182;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                m_SystemLogger.DebugFormat("Packet({0}) LOAD_MODBUSPARAM R[{1}, {2}]", PacketNumber, packet.Data1, packet.Data2);
                return true;
            }
            else
            {
                m_SystemLogger.ErrorFormat("Packet({0}) LOAD_MODBUSPARAM command failed.", PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) LOAD_MODBUSPARAM command failed.", PacketNumber);
            }

            return false;
        }

        #endregion

        #region FPGA Driver related comands

        /// <summary>
        /// Command 186 reads a driver parameter with the same echo check as the register read, but
        /// always logs to m_SystemLogger.
        /// </summary>
        public bool Command_ReadDriverParam(ushort paramno, out uint paramvalue)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 186;
            packetSend.Data1 = paramno;

            String logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                if (paramno == packet.Data1)
                {
                    paramvalue = packet.Data2;
                    m_SystemLogger.DebugFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, {3:X4}]", PacketNumber, paramno, packet.Data1, (ushort)paramvalue);
                    return true;
                }
                else
                {
                    paramvalue = 0;
                    m_SystemLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, {3:X4}] received different address.    {4}", PacketNumber, paramno, packet.Data1, (ushort)packet.Data2, logmsg);
                    m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] R[0x{2:X4}, {3:X4}] received different address.    {4}", PacketNumber, paramno, packet.Data1, (ushort)packet.Data2, logmsg);
                }
            }
            else
            {
                paramvalue = 0;
                m_SystemLogger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.", PacketNumber, paramno);
                m_Logger.ErrorFormat("Packet({0}) READ_PARAM S[0x{1:X4}] command failed.", PacketNumber, paramno);
            }

            return false;
        }

        /// <summary>
        /// Command 187 writes a driver parameter with the same echo check and logging as the
        /// register write.
        /// </summary>
        public bool Command_WriteDriverParam(ushort paramno, uint paramvalue, out uint recvvalue)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 187;
            packetSend.Data1 = paramno;
            packetSend.Data2 = paramvalue;

            String logmsg;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, out logmsg, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                if (paramno == packet.Data1)
                {
                    recvvalue = packet.Data2;
                    m_SystemLogger.DebugFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] R[0x{3:X4}, {4:X4}]", PacketNumber, paramno, paramvalue, packet.Data1, (ushort)packet.Data2);
                    return true;
                }
                else
                {
                    recvvalue = 0;
                    m_SystemLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] R[0x{3:X4}, {4:X4}] received different address.    {5}", PacketNumber, paramno, paramvalue, packet.Data1, (ushort)packet.Data2, logmsg);
                    m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] R[0x{3:X4}, {4:X4}] received different address.    {5}", PacketNumber, paramno, paramvalue, packet.Data1, (ushort)packet.Data2, logmsg);
                }
            }
            else
            {
                recvvalue = 0;
                m_SystemLogger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] command failed.", PacketNumber, paramno, paramvalue);
                m_Logger.ErrorFormat("Packet({0}) WRITE_PARAM S[0x{1:X4}, {2:X4}] command failed.", PacketNumber, paramno, paramvalue);
            }

            return false;
        }

        /// <summary>
        /// Command 188 succeeds only when the low byte of the reply's Data2 is 0; errorcode holds
        /// that byte, so a Data2 of 0x0100 counts as success. A reply with a nonzero code falls
        /// through to the failure log below.
        /// </summary>
        public bool Command_VerifyDriverParam(out byte errorcode)
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 188;

            errorcode = 0;
            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                errorcode = (byte)packet.Data2;
                if (errorcode == 0)
                {
                    m_SystemLogger.DebugFormat("Packet({0}) VERIFY_DRIVERPARAM R[{1}, {2}]", PacketNumber, packet.Data1, packet.Data2);
                    return true;
                }
            }

            m_SystemLogger.ErrorFormat("Packet({0}) VERIFY_DRIVERPARAM command failed.", PacketNumber);
            m_Logger.ErrorFormat("Packet({0}) VERIFY_DRIVERPARAM command failed.", PacketNumber);

            return false;
        }

        /// <summary>
        /// Command 189; any reply within 1000 ms counts as success, like the Modbus save.
        /// </summary>
        public bool Command_SaveDriverParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 189;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                m_SystemLogger.DebugFormat("Packet({0}) SAVE_DRIVERPARAM R[{1}, {2}]", PacketNumber, packet.Data1, packet.Data2);
                return true;
            }
            else
            {
                m_SystemLogger.ErrorFormat("Packet({0}) SAVE_DRIVERPARAM command failed.", PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) SAVE_DRIVERPARAM command failed.", PacketNumber);
            }

            return false;
        }

        /// <summary>
        /// Command 190, handled like the save command above.
        /// </summary>
        public bool Command_LoadDriverParam()
        {
            PACKET_V2_MODBUS packetSend = new PACKET_V2_MODBUS();
            packetSend.Command = 190;

            PACKET_V2_BASE packetRecv = SendAndWaitPacket(packetSend, 1000);

            if (packetRecv != null)
            {
                PACKET_V2_MODBUS packet = new PACKET_V2_MODBUS(packetRecv);
                m_SystemLogger.DebugFormat("Packet({0}) LOAD_DRIVERPARAM R[{1}, {2}]", PacketNumber, packet.Data1, packet.Data2);
                return true;
            }
            else
            {
                m_SystemLogger.ErrorFormat("Packet({0}) LOAD_DRIVERPARAM command failed.", PacketNumber);
                m_Logger.ErrorFormat("Packet({0}) LOAD_DRIVERPARAM command failed.", PacketNumber);
            }


            return false;
        }


        #endregion
    }
}
