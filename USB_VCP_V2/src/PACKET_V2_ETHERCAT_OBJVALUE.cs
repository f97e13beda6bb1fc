/*
 * Reads and writes one EtherCAT object value of any size with commands 0xB3 and 0xB4. Index at
 * bytes 4–5 and Subindex at byte 6 select the entry, and the device's AccessResult comes back at
 * byte 7. ValueLength at bytes 8–9 gives the number of raw value bytes stored from byte 10.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_ETHERCAT_OBJVALUE : PACKET_V2_BASE
    {
        public PACKET_V2_ETHERCAT_OBJVALUE()
        {

        }

        public PACKET_V2_ETHERCAT_OBJVALUE(PACKET_V2_BASE frame) : base(frame)
        {

        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_READ_OBJ_VALUE = 0xB3;
        public const byte CMD_WRITE_OBJ_VALUE = 0xB4;

        #endregion

        #region Parser

        protected const byte OFFSET_OBJ_INDEX = OFFSET_DATA;
        protected const byte OFFSET_OBJ_SUBINDEX = OFFSET_OBJ_INDEX + 2;
        protected const byte OFFSET_ACCESS_RESULT = OFFSET_OBJ_SUBINDEX + 1;
        protected const byte OFFSET_RW_LENGTH = OFFSET_ACCESS_RESULT + 1;
        /// <summary>
        /// RW_LENGTH takes two bytes, so the value buffer starts at byte 10.
        /// </summary>
        protected const byte OFFSET_RW_BUFFER = OFFSET_RW_LENGTH + 2;

        #endregion


        public UInt16 Index
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_OBJ_INDEX);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_OBJ_INDEX, value);
            }
        }

        public byte Subindex
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_OBJ_SUBINDEX);
            }
            set
            {
                WriteFrameDataUint8(OFFSET_OBJ_SUBINDEX, value);
            }
        }

        public byte AccessResult
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_ACCESS_RESULT);
            }
        }

        public UInt16 ValueLength
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_RW_LENGTH);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_RW_LENGTH, value);
            }
        }

        /// <summary>
        /// The getter relies on ValueLength, so a length of 4 copies bytes 10–13.
        /// </summary>
        public byte[] Value
        {
            get
            {
                var length = ValueLength;
                var value = new byte[length];
                ReadFrameDataBuffer(OFFSET_RW_BUFFER, value, 0, length);
                return value;
            }
            // Copies the whole array but leaves ValueLength unchanged, so set ValueLength to
            // value.Length as well, or a later read returns a different size.
            set
            {
                WriteFrameDataBuffer(value, 0, OFFSET_RW_BUFFER, value.Length);
            }
        }

        #endregion
    }
}
