/*
 * A block of raw memory bytes with its start address and length.
 */
namespace USB_Utils
{
    public class MEMORY_DATA_BLOCK
    {
        public uint Address;
        public uint Length;
        public byte[] data;
    }
}
