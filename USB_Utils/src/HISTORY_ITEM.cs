/*
 * One fault history record: category, index, code and its type, two time spans, and raw data
 * words.
 */
namespace USB_Utils
{
    using System;

    public class HISTORY_ITEM
    {
        public byte Category;
        public byte Index;
        public ushort Code;
        public ushort CodeType;
        public TimeSpan Time1;
        public TimeSpan Time2;
        public uint[] Data;
    }
}
