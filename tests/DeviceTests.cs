// The device model (004): a drive is identified and its description loaded.
using System.IO;
using System.Threading;
using NetworkModule;
using USB_VCP_V2;
using Xunit;

namespace AlriNo.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// The identity the way the connect flow builds it from the drive's answers.
        /// </summary>
        static DEVICE_IDENTITY ReadIdentity(VCPComm_V2 comm)
        {
            Assert.True(comm.CollectDeviceInfo(out VCP_DEVICE_INFO info));
            return new DEVICE_IDENTITY("USB_V2", info.sNetworkName, info.nProductCode, info.nFWVersion, info.nHWVersion);
        }

        [Theory]
        [InlineData("modbus", "ModbusRTU")]
        [InlineData("ethercat", "EtherCAT")]
        public void DriveIsIdentifiedAndItsDescriptionLoaded(string network, string networkName)
        {
            using (var drive = new StandInDrive(network))
            {
                var comm = new VCPComm_V2();
                Assert.True(comm.Connect(drive.PortName));
                DEVICE_IDENTITY id = ReadIdentity(comm);

                Stream stream = DescriptionManager.FindDeviceDescription(id, out string file);
                Assert.NotNull(stream);
                DeviceBase device;
                if (network == "modbus")
                {
                    var desc = new DescriptionDevice_Modbus();
                    Assert.True(desc.Load(stream, Thread.CurrentThread.CurrentUICulture.Name, id, file));
                    device = new DeviceSPEED_Modbus(comm, desc);
                }
                else
                {
                    var desc = new DescriptionDevice_EtherCAT();
                    Assert.True(desc.Load(stream, Thread.CurrentThread.CurrentUICulture.Name, id, file));
                    device = new DeviceSPEED_EtherCAT(comm, desc);
                }
                device.LoadBasicInformation();
                device.BuildDeviceInfoTable();

                Assert.StartsWith(device.DeviceDescription.DeviceInformation.ModelName, device.DeviceInfoList["Model"]);
                Assert.Equal("ver.1.2.0", device.DeviceInfoList["Firmware"].Split(' ')[0]);
                Assert.Equal(networkName, device.DeviceInfoList["Network"]);
                device.Close();
                Assert.False(comm.IsConnected);
            }
        }

        [Fact]
        public void NoDescriptionForAnUnknownProduct()
        {
            // A description file beside the assembly that does not fit is closed again, so a
            // second lookup can open it.
            string dir = Path.Combine(Path.GetDirectoryName(typeof(DescriptionManager).Assembly.Location), "modeldesc");
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(StandInDrive.RepoRoot, "004_NetworkModule/modeldesc/model_SPEED_ModbusRTU_Ver1.0.xml"), Path.Combine(dir, "model_SPEED_ModbusRTU_Ver1.0.xml"), true);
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
