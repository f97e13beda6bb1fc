/*
 * Result codes: zero means success; each other value names the step that failed.
 */
namespace NetworkModule
{
    public enum MotorDBExportResult : int
    {
        SUCCESS = 0,
        ERROR_LOADFILE = 1,
        ERROR_WRITEVALUE = 2,
        ERROR_VERIFYFAIL = 3,
        ERROR_SAVEDEVICE = 4,
        ERROR_LOADDEVICE = 5,
        ERROR_SAVEFILE = 6
    }
}
