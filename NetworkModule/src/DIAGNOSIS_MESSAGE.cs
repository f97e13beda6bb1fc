/*
 * One message of the EtherCAT diagnosis history (object 0x10F3, subindex 6 and up), decoded from
 * the object's bytes: diagnosis code, flags whose low four bits give the type, text id, time stamp
 * in nanoseconds, then parameters, of which a text parameter (flags 0x2nnn, nnn bytes of ASCII)
 * gives the message text.
 */
using System;
using System.Text;

namespace NetworkModule
{
    public class DIAGNOSIS_MESSAGE
    {
        public enum TYPE { INFO, WARNING, ERROR }

        public readonly uint DiagCode;
        public readonly TYPE Type;
        public readonly ushort TextID;
        public readonly TimeSpan Time;
        public readonly string Message;

        public DIAGNOSIS_MESSAGE(byte[] buffer)
        {
            DiagCode = BitConverter.ToUInt32(buffer, 0);
            Type = (TYPE)(BitConverter.ToUInt16(buffer, 4) & 0x0F);
            TextID = BitConverter.ToUInt16(buffer, 6);
            Time = TimeSpan.FromTicks((long)(BitConverter.ToUInt64(buffer, 8) / 100));
            Message = string.Format("0x{0:X8}", DiagCode);
            if (buffer.Length >= 18 && (BitConverter.ToUInt16(buffer, 16) >> 12) == 2)
            {
                int length = Math.Min(BitConverter.ToUInt16(buffer, 16) & 0x0FFF, buffer.Length - 18);
                Message = Encoding.ASCII.GetString(buffer, 18, length);
            }
        }
    }
}
