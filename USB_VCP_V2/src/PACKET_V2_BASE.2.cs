/*
 * Wraps one 64-byte protocol frame and gives typed access to it: a version, a command byte at
 * offset 3 and data from offset 4, all read and written by absolute byte offset. Multi-byte values
 * go through BitConverter, so their byte order is the host's (little-endian on common PCs).
 */
namespace USB_VCP_V2
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class PACKET_V2_BASE
    {
        public const byte PROTOCOL_VER = 0x02;

        protected const byte OFFSET_COMMAND = 3;
        protected const byte OFFSET_DATA = 4;

        public const byte PACKET_FRAME_LENGTH = 0x40; // 64byte
        /// <summary>
        /// 62 is the frame length minus two; the default constructor stores it as the frame's
        /// Length.
        /// </summary>
        public const byte PACKET_DATA_LENGTH = 0x3E;

        private PACKET_FRAME m_packet;

        /// <summary>
        /// New frames carry the data length and protocol version 0x02; the receive path in
        /// VCPComm_V2 drops any frame whose Version is not 2.
        /// </summary>
        public PACKET_V2_BASE()
        {
            m_packet = new PACKET_FRAME();
            m_packet.Length = PACKET_DATA_LENGTH;
            m_packet.Version = PROTOCOL_VER;
        }

        /// <summary>
        /// Adopts the frame held by packet, so a typed packet can be built from a received base
        /// packet and read through these accessors.
        /// </summary>
        public PACKET_V2_BASE(PACKET_V2_BASE packet)
        {
            m_packet = packet.m_packet;
        }

        public override string ToString()
        {
            return m_packet.ToString();
        }

        public string ToShortString()
        {
            return m_packet.ToShortString();
        }

        public byte[] FrameBuffer { get { return m_packet.FrameBuffer; } }

        public byte FrameSize
        {
            get { return m_packet.FrameSize; }
            set { m_packet.FrameSize = value; }
        }

        public byte Version { get { return m_packet.Version; } }

        public byte Command
        {
            get { return m_packet.FrameBuffer[OFFSET_COMMAND]; }
            set { m_packet.FrameBuffer[OFFSET_COMMAND] = value; }
        }

        /// <summary>
        /// Offsets are absolute positions in the frame buffer, not relative to OFFSET_DATA, so data
        /// fields start at 4 and offset 3 is the command byte.
        /// </summary>
        public byte ReadFrameDataUint8(int offset)
        {
            return m_packet.FrameBuffer[offset];
        }

        public UInt16 ReadFrameDataUint16(int offset)
        {
            return BitConverter.ToUInt16(m_packet.FrameBuffer, offset);
        }

        public UInt32 ReadFrameDataUint32(int offset)
        {
            return BitConverter.ToUInt32(m_packet.FrameBuffer, offset);
        }

        public void ReadFrameDataBuffer(int srcoffset, Byte[] dest, int destoffset, int length)
        {
            Buffer.BlockCopy(m_packet.FrameBuffer, srcoffset, dest, destoffset, length);
        }


        /// <summary>
        /// Decodes from offset up to frame byte 62 with the platform default encoding, then cuts at
        /// the first NUL; offset 4 reads 58 bytes. An offset above 62 makes the count negative and
        /// GetString throws.
        /// </summary>
        public String ReadFrameDataString(int offset)
        {
            String ret = Encoding.Default.GetString(m_packet.FrameBuffer, offset, PACKET_FRAME_LENGTH - 2 - offset);

            int zeroindex = ret.IndexOf('\0');
            if (zeroindex >= 0)
            {
                ret = ret.Remove(zeroindex);
            }

            return ret;
        }

        /// <summary>
        /// The char is cast to a byte, keeping only its low 8 bits.
        /// </summary>
        public void WriteFrameDataInt8(int offset, char data)
        {
            m_packet.FrameBuffer[offset] = (Byte)data;
        }

        public void WriteFrameDataUint8(int offset, byte data)
        {
            m_packet.FrameBuffer[offset] = data;
        }

        /// <summary>
        /// Copies the two host-order bytes from BitConverter into the frame; the 32-bit writers
        /// below do the same with four.
        /// </summary>
        public void WriteFrameDataInt16(int offset, Int16 data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 2);
        }

        public void WriteFrameDataUint16(int offset, UInt16 data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 2);
        }

        public void WriteFrameDataInt32(int offset, Int32 data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 4);
        }

        public void WriteFrameDataUint32(int offset, UInt32 data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 4);
        }

        public void WriteFrameDataBuffer(Byte[] src, int srcoffset, int destoffset, int length)
        {
            Buffer.BlockCopy(src, srcoffset, m_packet.FrameBuffer, destoffset, length);
        }
    }
}
