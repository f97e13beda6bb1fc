/*
 * Configuration link codes starting at 1: RS232C is 1, Ethernet 2 and USB 3.
 */
namespace USB_VCP_V2
{
    public enum VCP_CONFIG_NETWORK
    {
        RS232C = 1,
        Ethernet,
        USB,
    }
}
