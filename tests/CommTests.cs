// The serial packet protocol (001) against the stand-in drive.
using System.Diagnostics;
using System.IO;
using System.Threading;
using USB_VCP_V2;
using Xunit;

namespace AlriNo.Tests
{
    public class CommTests
    {
        [Fact]
        public void DriveAnswersEchoAndDeviceInfo()
        {
            using (var drive = new StandInDrive("ethercat", "--fw 1.3.0"))
            {
                var comm = new VCPComm_V2();
                Assert.True(comm.Connect(drive.PortName));
                Assert.True(comm.Command_NokNok(out bool correct));
                Assert.True(correct);

                Assert.True(comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.NETWORK_TYPE, out uint network));
                Assert.Equal((uint)VCP_NETWORK_TYPE.EtherCAT, network);
                Assert.True(comm.CollectDeviceInfo(out VCP_DEVICE_INFO info));
                Assert.Equal("EtherCAT", info.sNetworkName);
                Assert.Equal(new uint[] { 1, 3, 0 }, info.nFWVersion);
                comm.Close();
            }
        }

        [Fact]
        public void PortWithoutDriveGivesNoAnswer()
        {
            // A pseudo-terminal pair with nobody on the far end.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string port = Path.Combine(dir, "port");
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={port} pty,raw,echo=0,link={dir}/far") { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50 && !File.Exists(port); i++) Thread.Sleep(100);
                var comm = new VCPComm_V2();
                Assert.True(comm.Connect(port));
                Assert.False(comm.Command_NokNok(out bool correct));
                Assert.False(correct);
                Assert.False(comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.NETWORK_TYPE, out uint network));
                Assert.Equal(0u, network);
                comm.Close();
            }
            finally
            {
                socat.Kill();
                Directory.Delete(dir, true);
            }
        }
    }
}
