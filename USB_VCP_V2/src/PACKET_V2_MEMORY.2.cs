/*
 * Builds and reads memory access packets. A location byte at 4, a 32-bit address at 5 and a 32-bit
 * length at 9 describe the region, and data bytes follow from offset 13. MapType and MapName reuse
 * offset 13 and offsets from 14, so they overlap the buffer. MEMORY_DATA_BLOCK holds an address, a
 * length and bytes outside any packet, and nothing checks that the length matches the array.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_MEMORY : PACKET_V2_BASE
    {
        protected const byte OFFSET_LOCATION = 4;
        protected const byte OFFSET_ADDR = 5;
        protected const byte OFFSET_LENGTH = 9;
        protected const byte OFFSET_BUFFER = 13;
        protected const byte OFFSET_MAPTYPE = 13;
        protected const byte OFFSET_NAME = 14;

        public const byte MEMORY_BLOCK_SIZE = 32;
        public const byte CMD_READ_INFO = 0x31;
        public const byte CMD_READ = 0x32;
        public const byte CMD_WRITE_EN = 0x33;
        public const byte CMD_ERASE = 0x34;
        public const byte CMD_WRITE = 0x36;

        public PACKET_V2_MEMORY()
        {
        }
        public PACKET_V2_MEMORY(PACKET_V2_BASE frame)
            : base(frame)
        {
        }

        public byte Location
        {
            get { return ReadFrameDataUint8(OFFSET_LOCATION); }
            set { WriteFrameDataUint8(OFFSET_LOCATION, value); }
        }
        public uint Address
        {
            get { return ReadFrameDataUint32(OFFSET_ADDR); }
            set { WriteFrameDataUint32(OFFSET_ADDR, value); }
        }
        public uint DataLength
        {
            get { return ReadFrameDataUint32(OFFSET_LENGTH); }
            set { WriteFrameDataUint32(OFFSET_LENGTH, value); }
        }
        public byte MapType
        {
            get { return ReadFrameDataUint8(OFFSET_MAPTYPE); }
        }
        public string MapName
        {
            get { return ReadFrameDataString(OFFSET_NAME); }
        }
        public byte[] GetBuffer()
        {
            // The frame's own length field sizes the copy, so the result is exactly DataLength
            // bytes taken from offset 13.
            byte[] newData = new byte[DataLength];
            ReadFrameDataBuffer(OFFSET_BUFFER, newData, 0, (int)DataLength);
            return newData;
        }
        public byte PutBuffer(byte[] data)
        {
            int dataLength = data.GetLength(0);
            // One packet holds at most 32 bytes, so a 40-byte array writes 32 and returns 32,
            // leaving 8 for another packet. An empty array writes nothing and returns 0.
            // DataLength is not set here, so the caller uses the returned count.
            if (dataLength > MEMORY_BLOCK_SIZE)
            {
                dataLength = MEMORY_BLOCK_SIZE;
            }
            WriteFrameDataBuffer(data, 0, OFFSET_BUFFER, dataLength);
            return (byte)dataLength;
        }
    }

    public class MEMORY_DATA_BLOCK
    {
        public UInt32 Address;
        public UInt32 Length;
        public byte [] data;

        public MEMORY_DATA_BLOCK()
        {
        }
    }
}
