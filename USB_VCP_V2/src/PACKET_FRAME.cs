/*
 * Holds one outgoing or received frame in a fixed 64-byte buffer laid out as header, length,
 * version and then data, and its properties read and write those fixed offsets directly. FrameSize
 * tells how many buffer bytes count, and the two string methods render that many bytes as hex.
 */
using System;


namespace USB_VCP_V2
{
    public class PACKET_FRAME
    {
        // header & tail
        public const byte VCPPTC_HEADER = 0xAA;
        public const byte MAX_FRAME_SIZE = 64;
        /// <summary>
        /// MAX_DATA_SIZE is the frame size less the header and length bytes, which is also the
        /// largest length RecvAPacket accepts.
        /// </summary>
        public const byte MAX_DATA_SIZE = 62;

        // frame offset
        public const byte OFFSET_HEADER = 0;
        public const byte OFFSET_LENGTH = 1;
        public const byte OFFSET_VERSION = 2;
        public const byte OFFSET_FRAMEDATA = 3;

        /// <summary>
        /// The array is allocated once and only its contents change, so it can be passed straight
        /// to SendAPacket or RecvAPacket.
        /// </summary>
        public byte[] FrameBuffer { get; private set; } = new byte[MAX_FRAME_SIZE];

        public PACKET_FRAME()
        {
            // init values
            FrameBuffer[OFFSET_HEADER] = VCPPTC_HEADER;
            // A new frame counts as full size until the caller sets FrameSize to the number of
            // bytes actually used.
            FrameSize = MAX_FRAME_SIZE;
        }

        public byte FrameSize
        {
            get;
            set;
        }

        public byte Length {
            get {
                return FrameBuffer[OFFSET_LENGTH];
            }
            set {
                FrameBuffer[OFFSET_LENGTH] = value;
            }
        }

        public byte Version
        {
            get
            {
                return FrameBuffer[OFFSET_VERSION];
            }
            set
            {
                FrameBuffer[OFFSET_VERSION] = value;
            }
        }

        /// <summary>
        /// Renders the first FrameSize bytes as space-separated two-digit hex, for example "AA 05
        /// 01"; a FrameSize of 0 gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string full = "";
            if (FrameSize > 0)
            {
                full = string.Format("{0:X2}", FrameBuffer[OFFSET_HEADER]);
                if (FrameSize > 1)
                {
                    for (byte i = 1; i < FrameSize; i++)        // Repeat upto 'DataSize'
                    {
                        full += string.Format(" {0:X2}", FrameBuffer[i]);
                    }
                }
            }

            return full;
        } 

        public string ToShortString()
        {
            string sShort = "";

            // Length : "XX " XX is Command Byte
            if (FrameSize > 0)
            {
                sShort = string.Format("{0:X2}", FrameBuffer[OFFSET_HEADER]);
                if (FrameSize > 1)
                {
                    // Stops after at most ten bytes, so a 64-byte frame is shown only as its first
                    // ten bytes.
                    for (byte i = 1; i < Math.Min(FrameSize, (byte)10); i++)       // Find upto 10 (header + 8 bytes data)
                    {
                        sShort += string.Format(" {0:X2}", FrameBuffer[i]);
                    }
                }
            }
            return sShort;
        }
    }   // class PACKET_FRAME
}   // namespace USB_VCP_V2
