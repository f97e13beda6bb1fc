/*
 * Holds one fault history record: category, index, code, code type, two times and raw data words.
 */
using System;

namespace USB_VCP_V2
{
    public class HISTORY_ITEM
    {
        public Byte Category;
        public Byte Index;
        public UInt16 Code;
        public UInt16 CodeType;
        public TimeSpan Time1;
        public TimeSpan Time2;
        public UInt32[] Data;
    }
}
