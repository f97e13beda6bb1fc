/*
 * Device summary holding the network type and name, the product code, and the hardware and
 * firmware versions as uint arrays.
 */
namespace USB_VCP_V2
{
    public struct VCP_DEVICE_INFO
    {
        public uint nNetworkType;
        public string sNetworkName;
        public uint nProductCode;
        public uint[] nHWVersion, nFWVersion;
    }
}
