// The drive screens of the main window's Screens menu: status, internal I/O, alarm history,
// register list, parameter list and operation data, each with its edit dialog, against the
// stand-in drive.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetworkModule;
using USB_Utils;
using Xunit;

namespace AlriNo.Tests
{
    /// <summary>
    /// Each test connects the main window to a StandInDrive, opens one screen through its Screens
    /// menu item, and then calls that screen's event handlers by name, as a click or key press
    /// would.
    /// </summary>
    public class DriveScreenTests
    {
        /// <summary>
        /// The cast throws if the connected device is not a DeviceSPEED, so every test here needs a
        /// SPEED drive.
        /// </summary>
        static DeviceSPEED Device(MainWindow main)
        {
            return (DeviceSPEED)MainWindowJobTests.Device(main.Form);
        }

        /// <summary>
        /// Types the text into the edit dialog (or types text that is no value and then picks the
        /// text from the value list) and presses Write if it is enabled.
        /// </summary>
        static void Write(Form form, string text)
        {
            var combo = Ui.Get<ComboBox>(form, "comboBoxNewValue");
            bool picked = combo.Items.Contains(text);
            // For a text in the value list, a placeholder is typed first so the value arrives
            // through the list selection, as a user's pick does, rather than as typed text.
            combo.Text = picked ? "?" : text;
            // The TextUpdate handler is called directly, so the dialog checks the new text and
            // enables or disables Write as it would for typed input.
            Ui.Call(form, "comboBoxNewValue_TextUpdate", combo, EventArgs.Empty);
            if (picked) combo.SelectedItem = text;
            // Write is pressed only if the dialog accepted the text, so a refused value never
            // reaches the drive.
            if (Ui.Get<Button>(form, "buttonWrite").Enabled)
                Ui.Call(form, "buttonWrite_Click", null, EventArgs.Empty);
            // A dialog that did not close with OK is closed here, which leaves its DialogResult at
            // Cancel, the result the refused-value checks expect.
            if (form.DialogResult != DialogResult.OK) form.Close();
        }

        /// <summary>
        /// Opens FormEditValue on the row as Enter (or a double-click) does and writes the text; a
        /// dialog still open then is closed. Returns the dialog that opened, or null.
        /// </summary>
        internal static Form Edit(Dialogs dialogs, Form screen, string list, ListViewItem row, string text, bool doubleClick = false)
        {
            Form opened = null;
            // The hook is set before the key press or double-click, so the dialog that the screen
            // opens is captured and filled in; if the screen refuses the edit, no dialog opens and
            // opened stays null.
            dialogs.OnDialog = form => Write(opened = form, text);
            // The row is both selected and focused because the screen's handlers take the row to
            // edit from the list's selection.
            row.Selected = row.Focused = true;
            if (doubleClick)
                Ui.Call(screen, list + "_MouseDoubleClick", row.ListView, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            else
                Ui.Call(screen, list + "_KeyDown", row.ListView, new KeyEventArgs(Keys.Return));
            return opened;
        }

        static void Jog(DeviceSPEED device)
        {
            // Remote control is switched on before CmdMoveMotor; the jog tests all start the motor
            // this way.
            device.RemoteControlling = true;
            device.CmdMoveMotor(false);
        }

        [Fact]
        public void StatusFollowsTheJoggingMotor()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var device = (DeviceSPEED_Modbus)Device(main);
                var screen = main.Open<SubFormStatusDrive>("menuitemStatusDrive");
                Func<string, bool> lamp = name => Ui.Get<UCStatusNode>(screen, name).Status;
                var command = Ui.Get<Label>(screen, "labelPosStatus0");
                var feedback = Ui.Get<Label>(screen, "labelPosStatus1");
                // Before the jog, READY is on, the command position is 0, and OUT1, NET IN3 and
                // I/O IN3 are all off.
                Ui.Until(() => lamp("ucStatusNodeNETOut1"));  // READY
                Assert.Equal("0", command.Text);
                Assert.False(lamp("ucStatusNodeIOOut1") || lamp("ucStatusNodeNETIn3") || lamp("ucStatusNodeIOIn3"));

                Jog(device);
                // NET command M0, which IN3 carries by default
                Assert.True(device.WriteModbusRegisterValue(device.FindRegister(0x7D), 0x08));
                // The feedback may lag or overshoot the commanded 1000, so any value within 20 of
                // it, for example 985, counts as reached.
                Ui.Until(() => command.Text == "1000" && Math.Abs(int.Parse(feedback.Text) - 1000) < 20);
                Assert.True(lamp("ucStatusNodeNETOut0") && lamp("ucStatusNodeNETOut16"));  // MOVE, S-BSY
                Assert.False(lamp("ucStatusNodeNETOut1"));
                Assert.True(lamp("ucStatusNodeIOOut1"));  // OUT1 = MOVE by default
                Assert.True(lamp("ucStatusNodeNETIn3") && lamp("ucStatusNodeIOIn3"));
            }
        }

        [Fact]
        public void InternalIOLampsShowTheDrivesRegisters()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var device = (DeviceSPEED_Modbus)Device(main);
                var screen = main.Open<SubFormStatusInternalIO>("menuitemStatusInternalIO");
                // Four rows of 16 lamps. Rows 0 to 2 are IN0 to IN15, R0 to R15 and OUT0 to OUT15;
                // row 3 is OUT16 to OUT31, so lamps[3][1] is ucStatusOUT17.
                var lamps = new[] { "IN", "R", "OUT", "OUT" }.Select((name, k) =>
                    Enumerable.Range(0, 16).Select(i => Ui.Get<UCStatusNode>(screen, "ucStatus" + name + (i + (k == 3 ? 16 : 0)))).ToArray()).ToArray();
                // The motor runs with NET command M0: P0, R3 and P0_R on, then VA (speed reached).
                Jog(device);
                Assert.True(device.WriteModbusRegisterValue(device.FindRegister(0x7D), 0x08));
                Ui.Until(() => lamps[0][4].Status && lamps[1][3].Status && lamps[2][4].Status && lamps[3][1].Status);
                // While the motor settles the bits may still change: each lamp shows its bit at the
                // next tick.
                Ui.Until(() => Enumerable.Range(0, 4).All(k =>
                {
                    // Lamp row k shows register 547 + k. Bit i of the value read back must match
                    // lamp i: a value of 0x0018, for example, lights only lamps 3 and 4.
                    var reg = device.FindRegister((ushort)(547 + k));
                    return device.ReadModbusRegisterValue(reg)
                        && Enumerable.Range(0, 16).Select(i => (reg.Value >> i & 1) != 0).SequenceEqual(lamps[k].Select(l => l.Status));
                }));
            }
        }

        [Fact]
        public void HistoryShowsTheDrivesHistoriesAndExportsThem()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = MainWindowJobTests.Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var device = Device(main);
                var screen = main.Open<SubFormHistoryMonitor>("menuitemHistory");
                var alarms = Ui.Get<ListView>(screen, "listViewHistoryAlarm");
                Ui.Until(() => alarms.Items.Count > 0);
                // The newest entry of each history (history.txt), with cause and action of its code.
                for (int kind = 0; kind < 3; kind++)
                {
                    Ui.Get<TabControl>(screen, "tabControlHistory").SelectedIndex = kind;
                    string list = new[] { "Alarm", "Warning", "Comm" }[kind];
                    uint code = new uint[] { 0x30, 0x30, 0x84 }[kind];
                    var info = device.GetErrorCodeInfo(kind, code);
                    var row = Ui.Get<ListView>(screen, "listViewHistory" + list).Items[0];
                    // The code column shows the code in decimal, so code 0x30 is expected as "48".
                    Assert.Equal(code.ToString(), row.SubItems[1].Text);
                    Assert.Equal(info.Name, row.SubItems[2].Text);
                    // Selecting the row fills the cause and action boxes of the selected tab from
                    // the device's information for that code.
                    row.Selected = true;
                    Assert.Equal(info.Cause, Ui.Get<TextBox>(screen, "textBoxCause" + list).Text);
                    Assert.Equal(info.Action, Ui.Get<TextBox>(screen, "textBoxMeasure" + list).Text);
                }

                string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
                Ui.Call(screen, "ExportToFile", SubFormHistoryMonitor.HISTORYTYPE.ALARM, file);
                Assert.Equal(Ui.Text("Message_History_Export_Success"), dialogs.Last);
                // The first two lines of the exported file are skipped. In each remaining line,
                // the second tab field (trimmed) and the third field must equal the code and name
                // columns of the alarm list, row by row and in the same order.
                Assert.Equal(alarms.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + "\t" + i.SubItems[2].Text),
                    File.ReadAllLines(file).Skip(2).Select(l => l.Split('\t')[1].Trim() + "\t" + l.Split('\t')[2]));
                File.Delete(file);
            }
        }

        [Fact]
        public void HistoryClearsAndResetsTheAlarm()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = MainWindowJobTests.Connect(drive))
            {
                var device = Device(main);
                var screen = main.Open<SubFormHistoryMonitor>("menuitemHistory");
                var alarms = Ui.Get<ListView>(screen, "listViewHistoryAlarm");
                Ui.Get<Button>(screen, "buttonClearHistoryAlarm").PerformClick();
                var item = new HISTORY_ITEM();
                // After the list is cleared, entry 0 of the alarm history read straight from the
                // drive has code 0, and the list shows "-" for its name.
                Assert.True(device.Comm.Command_GetErrorCodeHistory(0, 0, ref item));
                Assert.Equal(0, item.Code);
                Assert.Equal("-", alarms.Items[0].SubItems[2].Text);

                // A jog torque limit the motor cannot run with stalls it into an overload alarm.
                device.JogTorqueLimit = 20;
                Jog(device);
                var present = Ui.Get<Label>(screen, "labelPresentCodeAlarm");
                // The alarm appears as present code 0x30. Reset then clears the present code to
                // "-", and the new history entry is named Overload.
                Ui.Until(() => present.Text.StartsWith("0x30"));
                Ui.Get<Button>(screen, "buttonReset").PerformClick();
                Ui.Until(() => present.Text == "-");
                Assert.Equal("Overload", alarms.Items[0].SubItems[2].Text);
            }
        }

        [Fact]
        public void RegisterListWritesTheEditedValue()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = MainWindowJobTests.Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var device = (DeviceSPEED_Modbus)Device(main);
                var screen = main.Open<SubFormRegisterList>("menuitemRegisterList");
                var list = Ui.Get<ListView>(screen, "listViewRegisters");
                // Rows are found by the Register in their Tag. First throws if no row holds the
                // address.
                Func<uint, ListViewItem> row = address => list.Items.Cast<ListViewItem>().First(i => ((Register)i.Tag).Address == address);
                // Editing waits until the value column (sub-item 6) shows the drive's 1000, so the
                // first read has filled the list.
                Ui.Until(() => row(0x44C).SubItems[6].Text == "1000");

                // Each write must close the dialog with OK. The drive is then read again, and both
                // the register and the list's value column must hold the new value.
                Action<uint, string, int, bool> written = (address, text, value, doubleClick) =>
                {
                    Assert.Equal(DialogResult.OK, Edit(dialogs, screen, "listViewRegisters", row(address), text, doubleClick).DialogResult);
                    var reg = device.FindRegister((ushort)address);
                    Assert.True(device.ReadModbusRegisterValue(reg));
                    Assert.Equal(value, reg.Value);
                    Assert.Equal(value.ToString(), row(address).SubItems[6].Text);
                };
                written(0x44C, "1500", 1500, false);
                // The hexadecimal text 0x7D0 is accepted as 2000 and shown in decimal. This write
                // goes through the double-click path instead of Enter.
                written(0x44C, "0x7D0", 2000, true);
                written(0x75, "131: Quick stop", 131, false);  // from the value list

                // Out of range, and empty: Write stays disabled and nothing is written.
                foreach (var text in new[] { "4001", "" })
                {
                    var refused = Edit(dialogs, screen, "listViewRegisters", row(0x44C), text);
                    Assert.False(Ui.Get<Button>(refused, "buttonWrite").Enabled);
                    Assert.Equal(DialogResult.Cancel, refused.DialogResult);
                }
                Assert.Empty(dialogs.Texts);
                Assert.True(device.ReadModbusRegisterValue(device.FindRegister(0x44C)));
                Assert.Equal(2000, device.FindRegister(0x44C).Value);
            }
        }

        [Fact]
        public void ParamListEditsSavesAndMarksTheValue()
        {
            using (var drive = new StandInDrive("modbus"))
            using (var main = MainWindowJobTests.Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var device = Device(main);
                var screen = main.Open<SubFormParamList>("menuitemParamList");
                var views = Ui.Get<List<ListView>>(screen, "m_lstListViews");
                // Before grouping, a single list holds every parameter of the device.
                Assert.Equal(device.ParameterList.Count, views.Single().Items.Count);

                // Grouped, with a row holding the focus.
                views[0].Focus();
                views[0].Items[0].Selected = views[0].Items[0].Focused = true;
                // Grouping turns the screen into one tab per parameter category, in the order the
                // device lists them, and spreads the rows over one list per tab.
                Ui.Click(screen, "menuitemParamListGroup");
                var tabs = Ui.Get<TabControl>(screen, "tabControlParams");
                Assert.Equal(device.GetParameterCategoryList().Select(device.GetParameterCategoryName), tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                // After grouping, the parameter at 0x08C0 is searched for across every list, and
                // its tab is selected before the edit.
                var row = views.SelectMany(v => v.Items.Cast<ListViewItem>()).First(i => ((IEditableItem)i.Tag).Address == 0x08C0);
                var param = (IEditableItem)row.Tag;
                tabs.SelectedIndex = views.IndexOf(row.ListView);

                // Slave address takes effect after a power cycle: the main window asks for it.
                Assert.Equal(DialogResult.OK, Edit(dialogs, screen, "listViewParam", row, "5").DialogResult);
                Assert.Equal(Ui.Text("Message_Reboot"), dialogs.Last);
                Assert.Equal("5", row.SubItems[2].Text);
                Assert.True(row.SubItems[2].Font.Bold);
                Assert.Equal(System.Drawing.Color.Blue, row.SubItems[2].ForeColor);

                // Reload shows what the drive holds.
                Assert.True(device.WriteParameterValue(param, 2));
                Ui.Click(screen, "menuitemParamListReload");
                Ui.Until(() => row.SubItems[2].Text == "2");

                // While the motor runs an edit is refused before the dialog opens.
                Jog(device);
                // The test waits until the device blocks parameter updates. Edit then returns null
                // because no dialog opened, and the busy message was shown instead.
                Ui.Until(() => device.IsParamUpdateBlocked);
                Assert.Null(Edit(dialogs, screen, "listViewParam", row, "6", true));
                Assert.Equal(Ui.Text("Message_Motor_Busy"), dialogs.Last);
            }
        }

        [Theory]
        [InlineData("modbus")]
        [InlineData("ethercat")]
        public void OperationDataWritesOneValueToEverySelectedCell(string network)
        {
            using (var drive = new StandInDrive(network))
            using (var main = MainWindowJobTests.Connect(drive))
            using (var dialogs = new Dialogs())
            {
                var device = Device(main);
                var screen = main.Open<SubFormOperationData>("menuitemOperationData");
                var grid = Ui.Get<DataGridView>(screen, "dataGridViewOpData");
                // The grid has loaded once its first cell shows 1000.
                Ui.Until(() => "1000".Equals(grid.Rows[0].Cells[0].Value?.ToString()));
                var data = device.OperationDataItems;

                grid.ClearSelection();
                // Three cells are selected: column 0 of rows 0 and 2, and column 1 of row 1.
                grid.Rows[0].Cells[0].Selected = grid.Rows[2].Cells[0].Selected = grid.Rows[1].Cells[1].Selected = true;
                // The hook is set directly because Enter on the grid opens a single dialog for all
                // the selected cells.
                dialogs.OnDialog = form => Write(form, "150");
                Ui.Call(screen, "dataGridViewOpData_KeyDown", grid, new KeyEventArgs(Keys.Return));

                // Column 0 holds the operation speed and column 1 the torque limit. Row 1's speed
                // was not selected, so it keeps 1500 while the three selected cells read back 150.
                var items = new[] { data[0].OperationSpeed, data[2].OperationSpeed, data[1].TorqueLimit, data[1].OperationSpeed };
                Assert.All(items, item => Assert.True(device.ReadParameterValue(item)));
                Assert.Equal(new[] { 150, 150, 150, 1500 }, items.Select(i => i.Value));
                Assert.Equal("150", grid.Rows[2].Cells[0].Value.ToString());
            }
        }
    }
}
