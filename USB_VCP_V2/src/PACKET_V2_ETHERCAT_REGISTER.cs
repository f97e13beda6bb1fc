/*
 * Reads and writes raw EtherCAT slave controller registers with commands 0xB6 and 0xB7. It uses a
 * 16-bit register Offset at bytes 4–5, a one-byte Length at byte 6 and register bytes from byte 7.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_ETHERCAT_REGISTER : PACKET_V2_BASE
    {
        public PACKET_V2_ETHERCAT_REGISTER()
        {

        }

        public PACKET_V2_ETHERCAT_REGISTER(PACKET_V2_BASE frame) : base(frame)
        {

        }

        #region Protocol2 parser

        #region Command List

        public const byte CMD_READ_ESC_REG          = 0xB6;
        public const byte CMD_WRITE_ESC_REG         = 0xB7;

        public const byte MAX_DATA_LENGTH           = 56;

        #endregion

        #region Parser

        protected const byte OFFSET_OFFSET          = OFFSET_DATA;
        protected const byte OFFSET_LENGTH          = OFFSET_OFFSET + 2;
        protected const byte OFFSET_REGDATA         = OFFSET_LENGTH + 1;

        #endregion


        public UInt16 Offset
        {
            get
            {
                return ReadFrameDataUint16(OFFSET_OFFSET);
            }
            set
            {
                WriteFrameDataUint16(OFFSET_OFFSET, value);
            }
        }

        public byte Length
        {
            get
            {
                return ReadFrameDataUint8(OFFSET_LENGTH);
            }
            // Values above MAX_DATA_LENGTH are stored as 56, which keeps the data in bytes 7–62.
            set
            {
                WriteFrameDataUint8(OFFSET_LENGTH, (value < MAX_DATA_LENGTH) ? value : MAX_DATA_LENGTH);

            }
        }

        /// <summary>
        /// The getter copies Length bytes. The setter copies the whole array without clamping it or
        /// updating Length, so set Length separately.
        /// </summary>
        public byte[] Data
        {
            get
            {
                var length = Length;
                var data = new byte[length];
                ReadFrameDataBuffer(OFFSET_REGDATA, data, 0, length);
                return data;
            }
            set
            {
                WriteFrameDataBuffer(value, 0, OFFSET_REGDATA, value.Length);
            }
        }

        #endregion
    }
}
