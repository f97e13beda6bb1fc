/*
 * ROM codes: 0 is the boot ROM and 1 the run ROM.
 */
namespace USB_VCP_V2
{
    public enum VCP_ROM_TYPE
    {
        BOOTROM = 0,
        RUNROM,
    }
}
