// The jobs the main window joins: parameter file, ROM, apply and factory data, motor DB, firmware
// update, motion test and the device log, each through the window as its menu calls it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkModule;
using Xunit;

namespace AlriNo.Tests
{
    public class MainWindowJobTests
    {
        /// <summary>
        /// A main window connected to the drive through its menu, by default with its parameters
        /// and motor DB loaded. A busy machine can delay the stand-in's answer past the program's
        /// 50 ms wait; then, as a user would, Connect is pressed again after the message box is
        /// answered, and a drive that never connects fails here.
        /// </summary>
        internal static MainWindow Connect(StandInDrive drive, bool loaded = true)
        {
            var main = new MainWindow();
            Ui.Get<ToolStripComboBox>(main.Form, "comboBoxPort").Text = drive.PortName;
            using (new Dialogs())
                Ui.Until(() => { Ui.Click(main.Form, "menuitemConnect"); return Device(main.Form) != null; });
            var device = Device(main.Form);
            if (loaded)
                Ui.Until(() => device.ParameterLoaded && ((DeviceSPEED)device).MotorDBLoaded);
            return main;
        }

        internal static DeviceBase Device(FormMainRibbon window)
        {
            return Ui.Get<DeviceBase>(window, "m_Device");
        }

        /// <summary>
        /// The parameter screen's row of the address, as its single tab shows it now.
        /// </summary>
        static ListViewItem ParamRow(SubFormParamList screen, uint address)
        {
            return Ui.Get<List<ListView>>(screen, "m_lstListViews")[0].Items.Cast<ListViewItem>().First(i => ((IEditableItem)i.Tag).Address == address);
        }

        static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
        }

        [Fact]
        public void ParameterFileBringsSavedValuesBack()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var window = main.Form;
                var device = Device(window);
                var item = device.ParameterList.First(p => p.Address == 0x0882);
                string file = TempFile(".ini");

                Ui.Call(window, "SaveParameterFile", file);
                Assert.Equal(Ui.Text("Message_SaveFile_Success"), dialogs.Last);
                Assert.True(device.WriteParameterValue(item, 150));

                Ui.Call(window, "LoadParameterFile", file);
                Assert.Equal(Ui.Text("Message_LoadFile_Success"), dialogs.Last);
                Assert.True(device.ReadParameterValue(item));
                Assert.Equal(100, item.Value);

                // A file of another model is refused before anything is written.
                File.WriteAllText(file, File.ReadAllText(file).Replace("SPEED-MB", "OTHER"));
                Assert.True(device.WriteParameterValue(item, 150));
                Ui.Call(window, "LoadParameterFile", file);
                Assert.Equal(Ui.Text("Message_LoadFile_Wrong"), dialogs.Last);
                Assert.True(device.ReadParameterValue(item));
                Assert.Equal(150, item.Value);
                File.Delete(file);
            }
        }

        [Fact]
        public void ChangedParameterIsAppliedThenSaved()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var window = main.Form;
                var device = Device(window);
                // Effective C: after the edit on the parameter screen the window asks to apply,
                // and the answer Yes applies it.
                var screen = main.Open<SubFormParamList>("menuitemParamList");
                Assert.Equal(DialogResult.OK, DriveScreenTests.Edit(dialogs, screen, "listViewParam", ParamRow(screen, 0x0880), "1").DialogResult);
                Assert.Equal(Ui.Text("Message_Apply_Question"), dialogs.Last);
                Assert.True(device.ReadParameterEffective());
                Assert.False(device.EffectiveC_Item_Modified);

                Ui.Click(window, "menuitemParamSaveROM");
                Assert.Equal(Ui.Text("Message_SaveROM_Success"), dialogs.Last);
            }
        }

        [Fact]
        public void FactoryDataIsRestoredOnTheOpenParameterScreen()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var window = main.Form;
                var device = Device(window);
                var item = device.ParameterList.First(p => p.Address == 0x0882);
                Assert.True(device.WriteParameterValue(item, 150));
                var screen = main.Open<SubFormParamList>("menuitemParamList");
                Func<string> shown = () => ParamRow(screen, 0x0882).SubItems[2].Text;
                Ui.Until(() => shown() == "150");

                Ui.Click(window, "menuitemParamDefault");
                Assert.Equal(Ui.Text("Message_SetDefault_Success"), dialogs.Last);
                Ui.Until(() => shown() == item.DefaultValue.ToString());
            }
        }

        [Theory]
        [InlineData("modbus")]
        [InlineData("ethercat")]
        public void MotorDBExportedThenImported(string network)
        {
            using (var drive = new StandInDrive(network))
            using (var main = Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var window = main.Form;
                var device = (DeviceSPEED)Device(window);
                var entry = device.FindMotorDB(0x2001);
                int saved = entry.Value;
                string file = TempFile(".json");

                Ui.Call(window, "ExportMotorDB", file);
                Assert.Equal(Ui.Text("Message_MotorDB_SaveFile_Success"), dialogs.Last);
                Assert.True(device.WriteMotorDBValue(entry, saved + 1));

                Ui.Call(window, "ImportMotorDB", file);
                Assert.Equal(Ui.Text("Message_MotorDB_LoadFile_Success"), dialogs.Last);
                Assert.True(device.ReadMotorDBValue(entry));
                Assert.Equal(saved, entry.Value);

                // A motor code that does not fit the drive's motor power refuses the import.
                Assert.True(device.WriteMotorDBValue(device.FindMotorDB(0x2000), 5001));
                Assert.True(device.WriteMotorDBValue(entry, saved + 1));
                Ui.Call(window, "ImportMotorDB", file);
                Assert.Equal(new System.Resources.ResourceManager("NetworkModule.Properties.Resources", typeof(DeviceBase).Assembly).GetString("Message_MotorDB_MotorPower_Mismatch"), dialogs.Last);
                Assert.True(device.ReadMotorDBValue(entry));
                Assert.Equal(saved + 1, entry.Value);
                File.Delete(file);
            }
        }

        [Fact]
        public void FirmwareIsWrittenThroughTheBootROM()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var window = main.Form;
                string file = TempFile(".bin");
                File.WriteAllBytes(file, Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray());
                Ui.Click(window, "menuitemLogDebug");

                Func<string, string> update = path =>
                {
                    int count = dialogs.Texts.Count;
                    Ui.Call(window, "StartFirmwareUpdate", path);
                    Ui.Until(() => dialogs.Texts.Count > count, 60000);
                    return dialogs.Last;
                };
                // A block write waits 50 ms for its answer, which a busy machine can delay
                // (RESULT_ERR_COMM); the update is then run again, as a user would.
                Ui.Until(() => update(file) != FWUPDATE_RESULT.RESULT_ERR_COMM.ToString(), 180000);
                Assert.Equal(FWUPDATE_RESULT.RESULT_SUCCESS.ToString(), dialogs.Last);
                Assert.True(Device(window).IsRUNROM);
                // A file that cannot be read stops the update in the boot ROM, and the device knows it.
                update(file + ".missing");
                Assert.Equal(FWUPDATE_RESULT.RESULT_ERR_FILEACCESS.ToString(), dialogs.Last);
                Assert.False(Device(window).IsRUNROM);
                var log = Ui.Get<ListView>(window, "listViewDeviceLog");
                Ui.Until(() => log.Items.Cast<ListViewItem>().Any(i => i.SubItems[2].Text.StartsWith("firmware written: 1000 bytes")));
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData("modbus", "")]
        [InlineData("ethercat", "--preop")]  // remote control needs PREOP or below
        public void JogMovesTheMotorAndStopEndsIt(string network, string options)
        {
            using (var drive = new StandInDrive(network, options))
            using (var main = Connect(drive))
            {
                var window = main.Form;
                var device = (DeviceSPEED)Device(window);
                // Each item as the opened menu offers it.
                Func<string, bool> pick = item =>
                {
                    Ui.Call(window, "menuMotionTest_DropDownOpening", null, EventArgs.Empty);
                    Ui.Click(window, item);
                    return Ui.Get<ToolStripMenuItem>(window, item).Enabled;
                };
                Ui.Until(() => pick("menuitemRemoteControl"));
                Ui.Until(() => device.RemoteControlling);

                Assert.True(pick("menuitemJogForward"));
                Ui.Until(() => device.CommandSpeed.RawValue == device.JogSpeed);
                Assert.True(pick("menuitemStop"));
                Ui.Until(() => device.CommandSpeed.RawValue == 0);
            }
        }

        [Fact]
        public void DeviceLogFollowsTheLogLevel()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = Connect(drive))
            {
                var window = main.Form;
                var log = Ui.Get<ListView>(window, "listViewDeviceLog");
                Func<bool> debugShown = () => log.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == "LOGLEVEL_DEBUG");

                Ui.Click(window, "menuitemLogDebug");
                Ui.Until(debugShown);

                Ui.Click(window, "menuitemLogCritical");
                Ui.Wait(500);
                log.Items.Clear();
                Ui.Wait(5000);
                Assert.False(debugShown());
            }
        }
    }
}
