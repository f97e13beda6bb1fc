/*
 * Describes object dictionary entries: ECATOBJ_DESC describes a single subindex, and ECATOBJ_INFO
 * describes a whole object with its highest subindex, each with type, length, access and name.
 */
using System;

namespace USB_Utils
{
    public struct ECATOBJ_DESC
    {
        public UInt16 Index;
        public byte Subindex;
        public UInt16 ObjType;
        public UInt16 Length;
        public UInt16 Access;
        public string Name;
    }

    public struct ECATOBJ_INFO
    {
        public UInt16 Index;
        public byte MaxSubindex;
        public UInt16 ObjType;
        public UInt16 Length;
        public UInt16 Access;
        public string Name;
    }
}
