using System;

namespace USB_VCP_V2
{
    /// <summary>
    /// Holds one frame: header at 0, length at 1, version at 2 and data from 3, in a fixed 64-byte
    /// buffer.
    /// </summary>
    public class PACKET_FRAME
    {
        /// <summary>
        /// 패킷 Frame 헤더바이트의 기본값 (0xAA)
        /// </summary>
        public const byte VCPPTC_HEADER = 0xAA;
        /// <summary>
        /// 패킷 Frame 바이트의 최대 크기 (64)
        /// </summary>
        public const byte MAX_FRAME_SIZE = 64;
        /// <summary>
        /// 패킷 Data 바이트의 최대 크기 (MAX_FRAME_SIZE - 2)
        /// </summary>
        public const byte MAX_DATA_SIZE = MAX_FRAME_SIZE - 2;
        /// <summary>
        /// 패킷 Frame 버퍼의 Header Offset (0)
        /// </summary>
        public const byte OFFSET_HEADER = 0;
        /// <summary>
        /// 패킷 Frame 버퍼의 Length Offset (1)
        /// </summary>
        public const byte OFFSET_LENGTH = 1;
        /// <summary>
        /// 패킷 Frame 버퍼의 Version Offset (2)
        /// </summary>
        public const byte OFFSET_VERSION = 2;
        /// <summary>
        /// 패킷 Frame 버퍼의 Data Offset (3)
        /// </summary>
        public const byte OFFSET_FRAMEDATA = 3;

        // 자료형만 byte, Bytearray, 같은 Lowlevel 계열만 쓰기로함.
        // VCP(바이트 스트림)는 바이트 배열이 적합하니까.
        private byte framesize = MAX_FRAME_SIZE;
        protected byte[] buffer = new byte[MAX_FRAME_SIZE];

        // Constructor
        public PACKET_FRAME()
        {
            // Every new frame starts with the header byte already set; Length and Version write
            // straight into the buffer.
            buffer[0] = VCPPTC_HEADER;
            framesize = MAX_FRAME_SIZE;
        }

        public byte FrameSize
        {
            get { return framesize; }
            // FrameSize is not checked against the buffer length. A value above 64 makes ToString
            // read past the buffer and throw.
            set { framesize = value; }
        }
        public byte Length
        {
            get { return buffer[OFFSET_LENGTH]; }
            set { buffer[OFFSET_LENGTH] = value; }
        }
        public byte Version
        {
            get { return buffer[OFFSET_VERSION]; }
            set { buffer[OFFSET_VERSION] = value; }
        }
        public byte[] FrameBuffer
        {
            // This returns the live buffer, not a copy, so writes through it change the frame.
            get { return buffer; }
        }

        /// <summary>
        /// Prints FrameSize bytes as space-separated hex, e.g. "AA 05 01".
        /// </summary>
        public override string ToString()
        {
            string sFrameData = "";
            if (FrameSize > 0)
            {
                sFrameData = string.Format("{0:X2}", buffer[0]);
                if (FrameSize > 1)
                {
                    for (byte i = 1; i < FrameSize; i++)
                    {
                        sFrameData += string.Format(" {0:X2}", buffer[i]);
                    }
                }
            }
            return sFrameData;
        }
        /// <summary>
        /// Prints at most the first 10 bytes, or fewer if FrameSize is smaller.
        /// </summary>
        public string ToShortString()
        {
            string sFrameData = "";
            if (FrameSize > 0)
            {
                sFrameData = string.Format("{0:X2}", buffer[0]);
                if (FrameSize > 1)
                {
                    for (byte i = 1; i < Math.Min(FrameSize, (byte)10); i++)
                    {
                        sFrameData += string.Format(" {0:X2}", buffer[i]);
                    }
                }
            }
            return sFrameData;
        }
    }
}
