/*
 * Device type codes, with drives in the 100s, I/O at 201 and speed at 301.
 */
namespace USB_VCP_V2
{
    public enum VCP_DEVICE_TYPE
    {
        SERVO   = 101,
        SERVO2  = 102,
        STEP    = 103,
        STEP2   = 104,
        POS     = 110,
        IO      = 201,
        SPEED   = 301,
    }
}
