/*
 * Network type codes counted up from None = 0, which makes EtherCAT 6.
 */
namespace USB_VCP_V2
{
    public enum VCP_NETWORK_TYPE
    {
        None = 0,
        RS485,
        Ethernet,
        ModbusRTU,
        ModbusTCP,
        CCLink,
        EtherCAT,
        PROFINET,
        EthernetIP,
        CCLinkTSN,
    }
}
