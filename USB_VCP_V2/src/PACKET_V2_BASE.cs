/*
 * Gives typed, offset-based access to the FrameBuffer of one PACKET_FRAME, and every
 * command-specific packet class derives from it. A new packet gets Length 62 and Version 2. The
 * command code sits at byte 3 and command data starts at byte 4, so subclasses only define offsets
 * from OFFSET_DATA and call the matching Read/Write helper. Multi-byte values go through
 * BitConverter, so they follow the host's byte order, which is little-endian on ordinary PCs.
 */
using System;

namespace USB_VCP_V2
{
    public class PACKET_V2_BASE
    {
        PACKET_FRAME m_packet;

        public const byte PROTOCOL_VER = 2;

        public PACKET_V2_BASE()
        {
            m_packet = new PACKET_FRAME();
            m_packet.Length = PACKET_DATA_LENGTH;
            m_packet.Version = PROTOCOL_VER;
        }

        /// <summary>
        /// Takes the given packet's m_packet as its own, so a received generic packet can be reread
        /// through a subclass's field layout without parsing it again.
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

        #region Header

        public byte[] FrameBuffer { get { return m_packet.FrameBuffer; } }


        public byte FrameSize
        {
            get
            {
                return m_packet.FrameSize;
            }
            set
            {
                m_packet.FrameSize = value;
            }
        }

        public byte Version
        {
            get
            {
                return m_packet.Version;
            }
        }

        #endregion

        #region Protocol2 parser

        /// <summary>
        /// Every subclass lays out its fields from OFFSET_DATA, byte 4, right after the command
        /// byte.
        /// </summary>
        protected const byte OFFSET_COMMAND = 3;
        protected const byte OFFSET_DATA = 4;


        /// <summary>
        /// Command
        /// </summary>
        public byte Command
        {
            get
            {
                return m_packet.FrameBuffer[OFFSET_COMMAND];
            }
            set
            {
                m_packet.FrameBuffer[OFFSET_COMMAND] = value;
            }
        }

        #endregion

        #region support function

        public byte ReadFrameDataUint8(int offset)
        {
            return m_packet.FrameBuffer[offset];
        }

        public ushort ReadFrameDataUint16(int offset)
        {
            return BitConverter.ToUInt16(m_packet.FrameBuffer, offset);
        }

        public uint ReadFrameDataUint32(int offset)
        {
            return BitConverter.ToUInt32(m_packet.FrameBuffer, offset);
        }

        public void ReadFrameDataBuffer(int srcoffset, byte[] dest, int destoffset, int length)
        {
            Buffer.BlockCopy(m_packet.FrameBuffer, srcoffset, dest, destoffset, length);
        }

        /// <summary>
        /// Decodes from offset up to byte 61 with the system's default ANSI code page and cuts the
        /// text at the first NUL. For example, offset 13 decodes 49 bytes, and a range with no NUL
        /// keeps all of them.
        /// </summary>
        public string ReadFrameDataString(int offset)
        {
            string text = System.Text.Encoding.Default.GetString(m_packet.FrameBuffer, offset, (PACKET_DATA_LENGTH - offset));
            int index = text.IndexOf('\0');
            if (index >= 0)
            {
                text = text.Remove(index);
            }
            return text;
        }

        /// <summary>
        /// Only the low 8 bits of the char are stored, so a character above 0xFF loses its upper
        /// byte.
        /// </summary>
        public void WriteFrameDataInt8(int offset, char data)
        {
            m_packet.FrameBuffer[offset] = (byte)data;
        }

        public void WriteFrameDataUint8(int offset, byte data)
        {
            m_packet.FrameBuffer[offset] = data;
        }

        public void WriteFrameDataInt16(int offset, short data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 2);
        }

        public void WriteFrameDataUint16(int offset, ushort data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 2);
        }

        public void WriteFrameDataInt32(int offset, int data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 4);
        }

        public void WriteFrameDataUint32(int offset, uint data)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(data), 0, m_packet.FrameBuffer, offset, 4);
        }

        public void WriteFrameDataBuffer(byte[] src, int srcoffset, int destoffset, int length)
        {
            Buffer.BlockCopy(src, srcoffset, m_packet.FrameBuffer, destoffset, length);
        }

        #endregion


        /// <summary>
        /// PACKET_DATA_LENGTH also bounds ReadFrameDataString, which never reads past byte 61.
        /// </summary>
        public const byte PACKET_FRAME_LENGTH = 64;
        public const byte PACKET_DATA_LENGTH = 62;
    }
}
