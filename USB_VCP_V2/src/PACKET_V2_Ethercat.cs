/*
 * Lays out EtherCAT packets for walking the object dictionary, reading object descriptions,
 * reading and writing object values, watching objects and reading or writing ESC registers. Every
 * command reuses the data area from offset 4, so the properties overlap and the meaning of each
 * byte depends on the command that built or answered the frame. Callers set the command's request
 * fields before sending and read the reply through the matching properties. ECATMonitorPack drives
 * the watch command: it supplies the packed IDs and copies the returned status block and values.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_ETHERCAT : PACKET_V2_BASE
    {
        //------------------------------------------
        // Command offset
        protected const byte OFFSET_OBJ_INDEX = 0x04;
        protected const byte OFFSET_OBJ_SUBINDEX = 0x06;
        /// <summary>
        /// Result shares offset 7 with the ObjType field of the info and description replies, so it
        /// only has meaning for replies that put a status byte there.
        /// </summary>
        protected const byte OFFSET_OBJ_RESULT = 0x07;
        protected const byte OFFSET_OBJ_LENGTH = 0x08;
        /// <summary>
        /// Value bytes start right after the 16-bit length at 8–9.
        /// </summary>
        protected const byte OFFSET_OBJ_BUFFER = OFFSET_OBJ_LENGTH + 2;     // = 0x0A
        //------------------------------------------
        // Command ID
        public const byte CMD_ECAT_GET_NEXT_OBJINFO = 0xB1;
        public const byte CMD_ECAT_GET_OBJ_DESC = 0xB2;
        public const byte CMD_ECAT_READ_OBJ_VALUE = 0xB3;
        public const byte CMD_ECAT_WRITE_OBJ_VALUE = 0xB4;
        public const byte CMD_ECAT_WATCH_OBJECTS = 0xB5;
        public const byte CMD_ECAT_READ_ESC_REG = 0xB6;
        public const byte CMD_ECAT_WRITE_ESC_REG = 0xB7;
        public const byte CMD_ECAT_READ_PACKET_TIMING = 0xBA;

        /// <summary>
        /// Sets both the 30-byte ID block SetWatchObjectsID copies and the highest value index
        /// GetWatchData accepts.
        /// </summary>
        public const byte MAX_WATCH_OBJECT_COUNT = 10;
        //------------------------------------------


        public PACKET_V2_ETHERCAT() : base ( )
        {
        }

        public PACKET_V2_ETHERCAT(PACKET_V2_BASE frame) : base (frame)
        {
        }

        //------------------------------------------------------------
        // for CMD_ECAT_GET_NEXT_OBJINFO
        public ECATOBJ_INFO ObjectInfo
        {
            get
            {
                // Reads the index at 4 and the highest subindex at 6, then type at 7, length at 9,
                // access at 11 and the name string from 13. These fields straddle the Result and
                // Length offsets used by other commands.
                ECATOBJ_INFO info = new ECATOBJ_INFO();
                info.Index = ReadFrameDataUint16(OFFSET_OBJ_INDEX);
                info.MaxSubindex = ReadFrameDataUint8(OFFSET_OBJ_SUBINDEX);
                info.ObjType = ReadFrameDataUint16(OFFSET_OBJ_RESULT);
                info.Length = ReadFrameDataUint16(OFFSET_OBJ_RESULT + 2);
                info.Access = ReadFrameDataUint16(OFFSET_OBJ_RESULT + 4);
                info.Name = ReadFrameDataString(OFFSET_OBJ_RESULT + 6);

                return info;
            }
        }

        public ECATOBJ_DESC ObjectDesc
        {
            get
            {
                // Same byte layout as ObjectInfo, except that byte 6 lands in a Subindex field.
                ECATOBJ_DESC desc = new ECATOBJ_DESC();
                desc.Index = ReadFrameDataUint16(OFFSET_OBJ_INDEX);
                desc.Subindex = ReadFrameDataUint8(OFFSET_OBJ_SUBINDEX);
                desc.ObjType = ReadFrameDataUint16(OFFSET_OBJ_RESULT);
                desc.Length = ReadFrameDataUint16(OFFSET_OBJ_RESULT + 2);
                desc.Access = ReadFrameDataUint16(OFFSET_OBJ_RESULT + 4);
                desc.Name = ReadFrameDataString(OFFSET_OBJ_RESULT + 6);

                return desc;
            }
        }

        public UInt16 Index
        {
            get { return ReadFrameDataUint16(OFFSET_OBJ_INDEX); }
            set { WriteFrameDataUint16(OFFSET_OBJ_INDEX, value); }
        }

        public Byte Subindex
        {
            get { return ReadFrameDataUint8(OFFSET_OBJ_SUBINDEX); }
            set { WriteFrameDataUint8(OFFSET_OBJ_SUBINDEX, value); }
        }

        public Byte Result
        {
            get { return ReadFrameDataUint8(OFFSET_OBJ_RESULT); }
        }

        public UInt16 Length
        {
            get { return ReadFrameDataUint16(OFFSET_OBJ_LENGTH); }
            set { WriteFrameDataUint16(OFFSET_OBJ_LENGTH, value); }
        }

        public Byte[] ValueBuffer
        {
            get
            {
                // The copy is sized from the Length field at 8, so Length must already hold the
                // right value, whether from the reply or from the caller. A Length of 0 yields an
                // empty array.
                Byte[] buff = new Byte[Length];
                ReadFrameDataBuffer(OFFSET_OBJ_BUFFER, buff, 0, Length);
                return buff;
            }
            set
            {
                // Writing bytes does not change Length, so set Length separately for the receiver
                // and for this getter. A null value throws when value.Length is read.
                WriteFrameDataBuffer(value, 0, OFFSET_OBJ_BUFFER, value.Length);
            }
        }

        //--------------------------------------------------
        // CMD_ECAT_WATCH_OBJECTS
        public void SetWatchObjectsID(Byte[] buffID)
        {
            // Always copies 30 bytes, three per object (index low byte, index high byte,
            // subindex), which is the layout ECATMonitorPack builds.
            WriteFrameDataBuffer(buffID, 0, OFFSET_OBJ_INDEX, 3 * MAX_WATCH_OBJECT_COUNT);
        }

        // The offset for each return value
        public Byte AlStatus { get { return ReadFrameDataUint8(OFFSET_OBJ_INDEX + 0); } }
        /// <summary>
        /// The watch reply starts with a packed 17-byte status block with no padding: AL status at
        /// 4, control word at 5, status word at 7, the two mode bytes at 9 and 10, error code at
        /// 11, inputs at 13 and outputs at 17–20.
        /// </summary>
        public UInt16 ControlWord { get { return ReadFrameDataUint16(OFFSET_OBJ_INDEX + 1); } }
        public UInt16 StatusWord { get { return ReadFrameDataUint16(OFFSET_OBJ_INDEX + 3); } }
        /// <summary>
        /// The mode bytes are cast to signed, so 0xFF reads as -1.
        /// </summary>
        public SByte ModeOfOp { get { return (SByte)ReadFrameDataUint8(OFFSET_OBJ_INDEX + 5); } }
        public SByte ModeOfDisp { get { return (SByte)ReadFrameDataUint8(OFFSET_OBJ_INDEX + 6); } }
        public UInt16 ErrorCode { get { return ReadFrameDataUint16(OFFSET_OBJ_INDEX + 7); } }
        public UInt32 Input { get { return ReadFrameDataUint32(OFFSET_OBJ_INDEX + 9); } }
        public UInt32 Output { get { return ReadFrameDataUint32(OFFSET_OBJ_INDEX + 13); } }

        public Int32 GetWatchData(uint index)
        {
            // An out-of-range index returns 0 rather than throwing, so it cannot be told apart
            // from a real zero value.
            if (index >= MAX_WATCH_OBJECT_COUNT) return 0;
            // Watch values follow the status block: index 0 sits at 4 + 17 = 21, and index 9 at 21
            // + 36 = 57.
            return (Int32)ReadFrameDataUint32((byte)(OFFSET_OBJ_INDEX + 17 + index * 4));
        }

        //--------------------------------------------------
        // CMD_ECAT_READ_ESC_REG
        public UInt16 RegOffset
        {
            // Register commands reuse the same bytes: offset at 4–5, length at 6, and data from 7.
            get { return ReadFrameDataUint16(OFFSET_OBJ_INDEX); }
            set { WriteFrameDataUint16(OFFSET_OBJ_INDEX, value); }
        }

        public Byte RegLength
        {
            get { return ReadFrameDataUint8(OFFSET_OBJ_INDEX + 2); }
            set { WriteFrameDataUint8(OFFSET_OBJ_INDEX + 2, value); }
        }

        public Byte[] RegData
        {
            get
            {
                // The copy is sized by RegLength, a byte, so at most 255 bytes are read, and
                // RegLength must be set before this getter runs.
                Byte[] buff = new Byte[RegLength];
                ReadFrameDataBuffer(OFFSET_OBJ_INDEX + 3, buff, 0, RegLength);
                return buff;
            }
            set
            {
                // Like ValueBuffer, writing data leaves RegLength unchanged.
                WriteFrameDataBuffer(value, 0, OFFSET_OBJ_INDEX + 3, value.Length);
            }
        }

        //--------------------------------------------------------------
        public struct ECATOBJ_INFO
        {
            public UInt16 Index;
            public Byte MaxSubindex;
            public UInt16 ObjType;
            public UInt16 Length;
            public UInt16 Access;
            public string Name;
        }

        public struct ECATOBJ_DESC
        {
            public UInt16 Index;
            public Byte Subindex;
            public UInt16 ObjType;
            public UInt16 Length;
            public UInt16 Access;
            public string Name;
        }
    }
}
