/*
 * Watches up to 13 EtherCAT objects with command 0xB5. The request holds 13 three-byte entries
 * from byte 4, each a 16-bit index followed by a subindex, copied in from a prepared byte array.
 * The reply overlays the same area with status bytes, a 16-bit error code at 8–9 and 13 signed
 * 32-bit values from byte 10.
 */
using System;
using System.Collections.Generic;
using USB_Utils;

namespace USB_VCP_V2
{
    public class PACKET_V2_ETHERCAT_WATCH : PACKET_V2_BASE
    {
        public PACKET_V2_ETHERCAT_WATCH()
        {

        }

        public PACKET_V2_ETHERCAT_WATCH(PACKET_V2_BASE frame) : base(frame)
        {

        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_WATCH_OBJECTS         = 0xB5;

        #endregion

        #region Parser

        protected const byte OFFSET_WATCH_INDEX     = OFFSET_DATA;
        protected const byte OFFSET_WATCH_SUBINDEX  = OFFSET_WATCH_INDEX + 2;

        protected const byte OFFSET_WATCH_ALSTATUS  = OFFSET_DATA + 0;
        protected const byte OFFSET_WATCH_SYNC      = OFFSET_DATA + 1;
        protected const byte OFFSET_WATCH_MODE_OP   = OFFSET_DATA + 2;
        protected const byte OFFSET_WATCH_MODE_DP   = OFFSET_DATA + 3;
        protected const byte OFFSET_WATCH_ERRORCODE = OFFSET_DATA + 4;
        protected const byte OFFSET_WATCH_DATA      = OFFSET_DATA + 6;

        #endregion

        public const byte MAX_WATCH_OBJECTS_CNT = 13;


        /// <summary>
        /// Always copies 39 bytes (13 × 3), so buffID needs at least that many bytes or
        /// Buffer.BlockCopy throws. Entries past the objects in use are copied exactly as they
        /// stand in buffID.
        /// </summary>
        public void SetObjectsIndex(byte[] buffID)
        {
            WriteFrameDataBuffer(buffID, 0, OFFSET_WATCH_INDEX, MAX_WATCH_OBJECTS_CNT * 3);
        }

        public byte AlStatus
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_WATCH_ALSTATUS);
            }
        }

        public byte Sync
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_WATCH_SYNC);
            }
        }

        /// <summary>
        /// The byte is cast to signed, so 0xFF reads as -1.
        /// </summary>
        public SByte ModeOfOp
        {
            get
            {
                return (SByte)ReadFrameDataUint8(OFFSET_WATCH_MODE_OP);
            }
        }
        public SByte ModeOfDisp
        {
            get
            {
                return (SByte)ReadFrameDataUint8(OFFSET_WATCH_MODE_DP);
            }
        }

        public UInt16 ErrorCode
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_WATCH_ERRORCODE);
            }
        }

        /// <summary>
        /// Value i sits at byte 10 + 4 × i, so index 12 occupies bytes 58–61; an index of 13 or
        /// more returns 0.
        /// </summary>
        public Int32 GetData(UInt32 index)
        {
            if (index >= MAX_WATCH_OBJECTS_CNT)
                return 0;

            return (Int32)ReadFrameDataUint32(OFFSET_WATCH_DATA + ((int)index * 4));
        }

        #endregion
    }
}
