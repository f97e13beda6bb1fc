/*
 * Data model codes: 0 is none, 1 object-based and 2 Modbus registers.
 */
namespace USB_VCP_V2
{
    public enum VCP_DATA_STRUCT
    {
        None = 0,
        Object,
        Modbus,
    }
}
