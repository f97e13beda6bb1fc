// The main window (AlriNo): connect to a drive, show what it is, disconnect.
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AlriNo.Tests
{
    public class MainWindowTests
    {
        [Theory]
        [InlineData("modbus", "SPEED-MB-100-C", "ModbusRTU")]
        [InlineData("ethercat", "SPEED-EC-100-C", "EtherCAT")]
        public void ConnectShowsTheDriveThenDisconnects(string network, string model, string networkName)
        {
            using (var drive = new StandInDrive(network))
            using (var main = MainWindowJobTests.Connect(drive, loaded: false))
            {
                var window = main.Form;
                // The first column holds the label and the second the value; ToDictionary throws
                // if two rows share a label.
                var info = Ui.Get<ListView>(window, "listViewDeviceInfo").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal(model, info["Model"]);
                // Only the prefix is checked, so text after the version number is allowed.
                Assert.StartsWith("ver.1.2.0", info["Firmware"]);
                Assert.Equal(networkName, info["Network"]);
                Assert.True(Ui.Get<ToolStripMenuItem>(window, "menuitemStatusDrive").Enabled);

                Ui.Click(window, "menuitemDisconnect");
                // Disconnecting clears the info list, enables Connect again and disables the drive
                // status item.
                Assert.Empty(Ui.Get<ListView>(window, "listViewDeviceInfo").Items);
                Assert.True(Ui.Get<ToolStripMenuItem>(window, "menuitemConnect").Enabled);
                Assert.False(Ui.Get<ToolStripMenuItem>(window, "menuitemStatusDrive").Enabled);
            }
        }

        [Fact]
        public void PortWithoutDriveLeavesTheWindowDisconnected()
        {
            using (var port = new SilentPort())
            using (var main = new MainWindow())
            using (var dialogs = new Dialogs())
            {
                var window = main.Form;
                // The port opens but gets no answer, so the connect attempt must end with the
                // failure message and leave the window disconnected.
                Ui.Get<ToolStripComboBox>(window, "comboBoxPort").Text = port.PortName;
                Ui.Click(window, "menuitemConnect");
                Assert.Equal(Ui.Text("Message_Connection_Fail"), dialogs.Last);
                Assert.Empty(Ui.Get<ListView>(window, "listViewDeviceInfo").Items);
                Assert.False(Ui.Get<ToolStripMenuItem>(window, "menuitemDisconnect").Enabled);
            }
        }

        [Fact]
        public void LostDriveReturnsTheWindowToDisconnected()
        {
            // The drive is not in a using block because the test disposes it while the window is
            // still connected.
            var drive = new StandInDrive("modbus");
            using (var main = MainWindowJobTests.Connect(drive))
            {
                drive.Dispose();
                // Losing the drive has to bring the window back to disconnected by itself, shown
                // by Connect becoming enabled again.
                Ui.Until(() => Ui.Get<ToolStripMenuItem>(main.Form, "menuitemConnect").Enabled);
                Assert.Empty(Ui.Get<ListView>(main.Form, "listViewDeviceInfo").Items);
            }
        }

        [Fact]
        public void AboutOpensFromTheHelpMenu()
        {
            using (var main = new MainWindow())
            using (var dialogs = new Dialogs())
            {
                var window = main.Form;
                string title = null;
                // The handler records the dialog's type and closes it, so the About dialog does
                // not block the test.
                dialogs.OnDialog = dialog => { title = dialog.GetType().Name; dialog.Close(); };
                Ui.Click(window, "menuitemAbout");
                Assert.Equal("FormAbout", title);
            }
        }
    }
}
