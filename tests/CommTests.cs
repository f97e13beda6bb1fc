// The serial packet protocol (001) against the stand-in drive.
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
            using (var port = new SilentPort())
            {
                var comm = new VCPComm_V2();
                Assert.True(comm.Connect(port.PortName));
                Assert.False(comm.Command_NokNok(out bool correct));
                Assert.False(correct);
                Assert.False(comm.Command_GetDeviceInfo(PACKET_V2_COMM.INFO_TYPE.NETWORK_TYPE, out uint network));
                Assert.Equal(0u, network);
                comm.Close();
            }
        }
    }
}
