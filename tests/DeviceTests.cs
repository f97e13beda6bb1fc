// The device model (NetworkModule): the description lookup of the connect flow.
using System.IO;
using NetworkModule;
using Xunit;

namespace AlriNo.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void NoDescriptionForAnUnknownProduct()
        {
            // A description file beside the assembly that does not fit is closed again, so a
            // second lookup can open it.
            string dir = Path.Combine(Path.GetDirectoryName(typeof(DescriptionManager).Assembly.Location), "modeldesc");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(StandInDrive.RepoRoot, "NetworkModule/modeldesc/model_SPEED_ModbusRTU_Ver1.0.xml"), Path.Combine(dir, "model_SPEED_ModbusRTU_Ver1.0.xml"), true);
            try
            {
                var id = new DEVICE_IDENTITY("USB_V2", "ModbusRTU", 0x12345678, new uint[] { 1, 2, 0 }, new uint[] { 1, 0 });
                for (int i = 0; i < 2; i++)
                {
                    Assert.Null(DescriptionManager.FindDeviceDescription(id, out string file));
                    Assert.Equal("", file);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
