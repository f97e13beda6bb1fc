// The EtherCAT screens (AlriNo): monitor, object list, PDO mapping, network status, diagnosis
// history, motion objects and the value editor, each opened from the main window's Screens menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using NetworkModule;
using Xunit;

namespace AlriNo.Tests
{
    public class EtherCATScreenTests
    {
        static DeviceSPEED_EtherCAT Device(MainWindow main)
        {
            return (DeviceSPEED_EtherCAT)MainWindowJobTests.Device(main.Form);
        }

        /// <summary>
        /// Returns every column's text, the item's own text first, because SubItems[0] of a
        /// ListViewItem is the item text.
        /// </summary>
        static string[] Texts(ListViewItem row)
        {
            return row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        [Fact]
        public void MonitorFollowsTheModeOfOperation()
        {
            using (var drive = new StandInDrive("ethercat"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var device = Device(main);
                var screen = main.Open<SubFormEtherCATMonitor>("menuitemECATMonitor");
                var mode = Ui.Get<Label>(screen, "labelMode");
                // The label array is in a fixed order; which labels show depends on the mode of
                // operation, so the test reads only the visible ones.
                var names = Ui.Get<Label[]>(screen, "labelRelatedObjects");
                Func<string[]> shown = () => names.Where(l => l.Visible).Select(l => l.Text).ToArray();
                var inputs = Ui.Get<Control>(screen, "uCBitStatusMini2");
                // The screen fills in after it opens, so nothing is compared until mode 0 is shown
                // and at least one object name is visible.
                Ui.Until(() => mode.Text == "0" && shown().Length > 0);
                Assert.Equal("Operational", Ui.Get<Label>(screen, "labelStateMachine").Text);
                Assert.Equal("DC Sync", Ui.Get<Label>(screen, "labelSync").Text);
                Assert.Equal(new[] { "Velocity actual value", "Torque actual value" }, shown());
                // In mode 0 the digital inputs panel stays hidden; it shows up after the switch to
                // mode 3.
                Assert.False(inputs.Visible);

                // The PLC sets the profile acceleration and switches to profile velocity.
                Assert.True(device.WriteEtherCATObjectValue(device.FindECATObject(0x6083, 0), 1234));
                // Writes 3 to 0x6060, the "Modes of operation" object, as a master would; the
                // screen has to pick up the change from the drive by itself.
                Assert.True(device.WriteEtherCATObjectValue(device.FindECATObject(0x6060, 0), 3));
                Ui.Until(() => mode.Text == "3");
                // Mode 3 lists six related objects instead of two, with "Profile acceleration"
                // second.
                Assert.Equal(new[] { "Target velocity", "Profile acceleration", "Profile deceleration", "Velocity demand value", "Velocity actual value", "Torque actual value" }, shown());
                // Index 1 is the text box beside the second visible name, "Profile acceleration",
                // so it ends up showing the 1234 written to 0x6083.
                Ui.Until(() => Ui.Get<TextBox[]>(screen, "textRelatedObjects")[1].Text == "1234");
                Assert.True(inputs.Visible);
                Assert.Equal("Digital inputs", Ui.Get<GroupBox>(inputs, "groupBoxValue").Text);
            }
        }

        [Fact]
        public void ObjectListShowsTheDictionaryExpandedInHexThenFolded()
        {
            using (var drive = new StandInDrive("ethercat"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var device = Device(main);
                var screen = main.Open<SubFormEtherCATObjectList>("menuitemECATObjects");
                var tree = Ui.Get<ListView>(screen, "treeListEtherCATObjects");
                // Finds a row by its trimmed second column and returns its first and third
                // columns; SingleOrDefault gives null when no row matches and throws if two rows
                // share the name.
                Func<string, string[]> row = name => tree.Items.Cast<ListViewItem>().Where(i => i.SubItems[1].Text.Trim() == name)
                    .Select(i => new[] { i.SubItems[0].Text, i.SubItems[2].Text }).SingleOrDefault();
                Ui.Until(() => row("Identity") != null);
                Assert.Equal(new[] { "+ 0x1018", "4" }, row("Identity"));
                // Folded, the view has exactly one row per dictionary object and no subindex rows.
                Assert.Equal(device.ECATObjectList.Count, tree.Items.Count);

                Ui.Click(screen, "menuitemECATObjectListExpand");
                // Expanding adds a row per subindex, and values are shown in decimal at first.
                Assert.Equal(new[] { "Subindex 4", "1001" }, row("Serial number"));
                Ui.Click(screen, "menuitemECATObjectListHexDisplay");
                // In hex mode values get eight hex digits: the serial number 1001 becomes
                // 0x000003E9.
                Assert.Equal(new[] { "Subindex 2", "0x90000301" }, row("Product code"));
                Assert.Equal(new[] { "Subindex 4", "0x000003E9" }, row("Serial number"));

                Ui.Click(screen, "menuitemECATObjectListFold");
                // Folding drops the subindex rows again, so the count is back to one per object
                // and "Product code" is no longer found.
                Assert.Equal(device.ECATObjectList.Count, tree.Items.Count);
                Assert.Null(row("Product code"));
            }
        }

        [Fact]
        public void PDOMappingShowsTheAssignedEntries()
        {
            using (var drive = new StandInDrive("ethercat"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var screen = main.Open<SubFormEtherCATPDOMapping>("menuitemECATPDOMapping");
                // Keeps the first four columns of each row of the named list, in display order.
                Func<string, string[][]> rows = name => Ui.Get<ListView>(screen, name).Items.Cast<ListViewItem>().Select(i => Texts(i).Take(4).ToArray()).ToArray();
                Ui.Until(() => Ui.Get<Label>(screen, "labelRxPDOAssign").Text == "0x1600");
                Assert.Equal("0x1A00", Ui.Get<Label>(screen, "labelTxPDOAssign").Text);

                // The first row of each list is a count row: a localized label, then the number of
                // entries, with the last two columns empty.
                var count = Ui.Text("String_Keywrd_ECATOBJ_PDOCount");
                Assert.Equal(new[]
                {
                    new[] { count, "4", "", "" },
                    new[] { "1", "0x6040", "16 bit", "Controlword" },
                    new[] { "2", "0x6060", "8 bit", "Modes of operation" },
                    new[] { "3", "0x60FF", "32 bit", "Target velocity" },
                    new[] { "4", "0x6071", "16 bit", "Target torque" },
                }, rows("listViewRxPDO"));
                // tx[0] is the count row, so tx[3] is the third mapped entry; six entries plus the
                // count row make seven rows.
                var tx = rows("listViewTxPDO");
                Assert.Equal(new[] { count, "6", "", "" }, tx[0]);
                Assert.Equal(new[] { "3", "0x606C", "32 bit", "Velocity actual value" }, tx[3]);
                Assert.Equal(7, tx.Length);
            }
        }

        [Fact]
        public void NetworkStatusShowsThePortRegisters()
        {
            using (var drive = new StandInDrive("ethercat"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var screen = main.Open<SubFormEtherCATNetworkStatus>("menuitemECATNetworkStatus");
                Func<int, string> counter = n => Ui.Get<TextBox>(screen, "textBoxErrorCounter" + n).Text;
                // The reference image is loaded from the application's own resources, so the lamps
                // are compared against the very bitmap the screen uses for "lit".
                var green = (Bitmap)new ResourceManager("AlriNo.Properties.Resources", typeof(FormMainRibbon).Assembly).GetObject("bullet_green");
                // A lamp counts as lit only if the pixel at (8, 8) of its image matches that pixel
                // of bullet_green.
                Func<string, bool> lit = lamp => ((Bitmap)Ui.Get<PictureBox>(screen, "pictureBox" + lamp).Image).GetPixel(8, 8) == green.GetPixel(8, 8);

                // Only the timer's status reads fill them.
                Ui.Until(() => counter(1) == "2");
                // Range(0, 10) reads textBoxErrorCounter0 through textBoxErrorCounter9; all ten
                // are compared once counter 1 has reached 2.
                Assert.Equal(new[] { "1", "2", "1", "1", "0", "0", "0", "0", "0", "0" }, Enumerable.Range(0, 10).Select(counter));
                // On port 0 the link and communication lamps are lit; on port 1 neither is lit.
                Assert.Equal(new[] { true, false, true, false, true, false },
                    new[] { "Port0Link", "Port0Loop", "Port0Comm", "Port1Link", "Port1Loop", "Port1Comm" }.Select(lit));
            }
        }

        [Fact]
        public void DiagnosisHistoryListsTheMessagesAndFiltersThem()
        {
            using (var drive = new StandInDrive("ethercat"))
            using (var main = MainWindowJobTests.Connect(drive, loaded: false))
            {
                // Opened while the objects still load: the messages come when the loading ends.
                var screen = main.Open<SubFormEtherCATDiagHistory>("menuitemECATDiagHistory");
                var list = Ui.Get<ListView>(screen, "listViewDiagnosis");
                // Each row becomes one string, with its columns joined by single spaces, so a
                // whole message is compared at once.
                Func<string[]> shown = () => list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", Texts(i))).ToArray();
                Ui.Until(() => list.Items.Count > 0);
                Assert.Equal(new[]
                {
                    "INFO 0.00:00:00.120 ESM INIT to PREOP",
                    "INFO 0.00:00:00.180 ESM PREOP to SAFEOP",
                    "WARNING 0.00:00:00.200 SM2 watchdog not set",
                    "INFO 0.00:00:00.250 ESM SAFEOP to OP",
                }, shown());

                Ui.Click(screen, "menuitemDiagHistoryShowInfo");
                Ui.Click(screen, "menuitemDiagHistoryShowError");
                // After the two clicks only the warning remains, so each click hides its kind of
                // message.
                Assert.Equal(new[] { "WARNING 0.00:00:00.200 SM2 watchdog not set" }, shown());
            }
        }

        [Fact]
        public void MotionObjectsAreReadAgainFromTheDrive()
        {
            using (var drive = new StandInDrive("ethercat"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var device = Device(main);
                var screen = main.Open<SubFormMotionObjectList>("menuitemMotionObjects");
                var list = Ui.Get<ListView>(screen, "listViewParameters");
                // Matches the second column exactly, with no trimming, and returns null when no
                // row has that name.
                Func<string, ListViewItem> row = name => list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[1].Text == name);
                // Column 5 holds the raw value; this throws if the row is missing.
                Func<string, string> raw = name => row(name).SubItems[5].Text;
                // Clicks a context menu item by its Name; Single throws unless exactly one item
                // has that name.
                Action<string> menu = name => list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Name == name).PerformClick();
                // The null-conditional lets the wait begin before the row exists.
                Ui.Until(() => row("OBJ_VC_TARGET")?.SubItems[5].Text == "1000");

                // Changed on the drive behind the screen's back: only Read shows it, on its row.
                byte status;
                // The writes go straight through the device's communication object, so the screen
                // is not told about them; the status byte is not checked.
                Assert.True(device.Comm.Command_WriteObject(0x0017, 1500, out status));
                Assert.True(device.Comm.Command_WriteObject(0x0018, 3000, out status));
                row("OBJ_VC_TARGET").Selected = true;
                menu("readToolStripMenuItem");
                Assert.Equal("1500", raw("OBJ_VC_TARGET"));
                // Only the selected row was read again, so OBJ_VC_ACCTIME still shows its old 2000
                // even though the drive now holds 3000.
                Assert.Equal("2000", raw("OBJ_VC_ACCTIME"));

                menu("refreshAllToolStripMenuItem");
                Assert.Equal("3000", raw("OBJ_VC_ACCTIME"));
            }
        }

        [Fact]
        public void EditValueWritesTheParameterObject()
        {
            using (var drive = new StandInDrive("ethercat"))
            using (var main = MainWindowJobTests.Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var device = Device(main);
                var screen = main.Open<SubFormParamList>("menuitemParamList");
                var list = Ui.Get<List<ListView>>(screen, "m_lstListViews")[0];
                var row = list.Items.Cast<ListViewItem>().First(i => ((IEditableItem)i.Tag).Address == 0x302800);
                Ui.Until(() => row.SubItems[2].Text == "100");

                string opened = null;
                // The handler records which dialog opened, enters 150 and presses Write; it closes
                // the form if Write left no DialogResult, so the dialog cannot stay open.
                dialogs.OnDialog = form =>
                {
                    opened = form.GetType().Name;
                    Ui.Get<ComboBox>(form, "comboBoxNewValue").Text = "150";
                    Ui.Get<Button>(form, "buttonWrite").PerformClick();
                    if (form.DialogResult == DialogResult.None)
                        form.Close();
                };
                row.Selected = true;
                // Pressing Return on the selected row is what opens the editor, so the key handler
                // is called directly with Keys.Return.
                Ui.Call(list, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal("FormEditValue", opened);
                Assert.Equal("150", row.SubItems[2].Text);
                // Address 0x302800 is object 0x3028, subindex 0, so reading that object back from
                // the drive checks that the edit reached the drive.
                var obj = device.FindECATObject(0x3028, 0);
                Assert.True(device.ReadEtherCATObjectValue(obj));
                Assert.Equal(150, obj.Value);
            }
        }
    }
}
