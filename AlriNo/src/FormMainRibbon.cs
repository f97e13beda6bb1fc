/*
 * The main window: an MDI container that connects a drive through ManagerDevices, shows its device
 * information and log, and opens the screens that the device supports as MDI children. While a
 * drive is connected, a 100 ms timer reads its status and logs and lets every open screen update.
 * The Parameter, Motor DB, Motion test and firmware items hand the device's own jobs their
 * arguments and report the results with the resource messages.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using log4net;
using NetworkModule;
using USB_Utils;
using AlriNo.Properties;

namespace AlriNo
{
    public partial class FormMainRibbon : Form
    {
        /// <summary>
        /// Logger named "UI"; in this form it is used only to record the outcome of a firmware
        /// update in FirmwareWorker_RunWorkerCompleted.
        /// </summary>
        private readonly ILog m_UILogger;

        /// <summary>
        /// The connected device, or null while disconnected.
        /// </summary>
        private DeviceBase m_Device;

        /// <summary>
        /// A new worker is made for each firmware update in StartFirmwareUpdate. Its DoWork handler
        /// is the device's own method, and its progress goes to the same status bar as data
        /// loading.
        /// </summary>
        private BackgroundWorker m_FirmwareWorker;

        public FormMainRibbon()
        {
            InitializeComponent();

            m_UILogger = LogManager.GetLogger("UI");

            // The captions from the resources replace the designer texts after
            // InitializeComponent. The screen handlers later reuse these captions as window
            // titles.
            Text = Resources.StringKey_AppTitle;
            menuitemStatusDrive.Text = Resources.String_Keyword_Wnd_Status_Drive;
            menuitemStatusInternalIO.Text = Resources.String_Keyword_Wnd_Status_InternalIO;
            menuitemHistory.Text = Resources.String_Keyword_Wnd_Monitor_Alarm;
            menuitemRegisterList.Text = Resources.String_Keyword_Wnd_ModbusRegList;
            menuitemOperationData.Text = Resources.String_Keyword_Wnd_Data_OperationData;
            menuMotorDB.Text = Resources.String_Keyword_Wnd_MotorDB;
            menuMotionTest.Text = Resources.String_Keyword_Wnd_MotionTest;

            // An empty port box lets ManagerDevices scan for the drive itself.
            comboBoxPort.Items.AddRange(SerialPort.GetPortNames());

            // DataLoadingManager is a singleton that can outlive this window, so
            // FormMainRibbon_FormClosing removes these two handlers again.
            DataLoadingManager.Instance.ProgressChanged += DataLoading_ProgressChanged;
            DataLoadingManager.Instance.WorkerCompleted += DataLoading_WorkerCompleted;

            // m_Device is still null here, so every device item is disabled. Only the connect
            // item, the connect button and the port box are enabled.
            UpdateMenuState();
        }

        #region Connection

        /// <summary>
        /// The guard makes a click while a device is connected do nothing.
        /// </summary>
        private void menuitemConnect_Click(object sender, EventArgs e)
        {
            if (m_Device != null)
                return;

            // ConnectPort runs on the UI thread and returns the device or null, so the window
            // waits on it. The cursor is restored before the null check, so a failed connect does
            // not leave the wait cursor showing.
            Cursor = Cursors.WaitCursor;
            DeviceBase device = ManagerDevices.Instance.ConnectPort(comboBoxPort.Text.Trim());
            Cursor = Cursors.Default;
            if (device == null)
            {
                MessageBox.Show(this, Resources.Message_Connection_Fail, Resources.MessageTitle_Connect, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // m_Device is set before any load starts, so the completion handlers and
            // UpdateMenuState see the device. CommClosed is hooked at once, so a link lost during
            // the loads still resets the window.
            m_Device = device;
            m_Device.CommClosed += Device_CommClosed;
            // The info list is built and shown synchronously here. If a loader rebuilds the table
            // later, ShowDeviceInfoWhenIdle shows the new rows when DataLoadingManager reports
            // completion.
            m_Device.LoadBasicInformation();
            m_Device.BuildDeviceInfoTable();
            ShowDeviceInfo();

            // The parameter file and motor DB jobs work on the loaded values, so both sets load
            // now and their menus open when they are in (the events may come from a worker thread).
            m_Device.ParameterLoadingComplete += (s, args) => BeginInvoke(new Action(UpdateMenuState));
            // The completion handler is attached before the load starts, so a load that finishes
            // quickly still updates the menus.
            m_Device.StartLoadParameter();
            // The status polling and the Motion test work on the motion data (on EtherCAT, the
            // motion objects, which no other load brings).
            (m_Device as DeviceSPEED)?.StartLoadMotionData();
            // The pattern binds speed only for a DeviceSPEED with a motor DB. Other devices skip
            // the motor DB load, and their Motor DB menu stays disabled.
            if (m_Device is DeviceSPEED speed && speed.HasMotorDB)
            {
                speed.MotorDBLoadingComplete += (s, args) => BeginInvoke(new Action(UpdateMenuState));
                speed.StartLoadMotorDBTable();
            }

            // Shows the port name and the model name joined by " - ".
            statusLabelConnection.Text = string.Format("{0} - {1}", m_Device.Comm.PortName, m_Device.ModelName);
            // The timer starts only after the device is set and its loads are started, so the
            // first tick already sees a connected device.
            timerCyclic.Start();
            UpdateMenuState();
        }

        /// <summary>
        /// The screens close first, then queued loads are cancelled and the port is closed.
        /// SetDisconnected then stops the timer and clears the state. FormClosing also calls this
        /// handler, and there the null guard makes it do nothing when no device is connected.
        /// </summary>
        private void menuitemDisconnect_Click(object sender, EventArgs e)
        {
            if (m_Device == null)
                return;

            foreach (Form child in MdiChildren)
                child.Close();
            DataLoadingManager.Instance.CancelQueue();
            ManagerDevices.Instance.Close();
            SetDisconnected();
        }

        /// <summary>
        /// Raised off the UI thread when the link is lost, so the window is reset on its own thread.
        /// </summary>
        private void Device_CommClosed(object sender, EventArgs e)
        {
            // BeginInvoke needs a window handle, so the call is skipped when the handle does not
            // exist.
            if (IsHandleCreated)
                BeginInvoke(new Action(SetDisconnected));
        }

        /// <summary>
        /// The null guard makes a second call return at once, for example one queued by
        /// Device_CommClosed after the menu path has already reset the window.
        /// </summary>
        private void SetDisconnected()
        {
            if (m_Device == null)
                return;

            // The timer stops before m_Device is cleared, so no tick polls a device that is being
            // dropped.
            timerCyclic.Stop();
            foreach (Form child in MdiChildren)
                child.Close();
            // The handler is unhooked before the reference is dropped, so a later CommClosed from
            // this device no longer reaches the window.
            m_Device.CommClosed -= Device_CommClosed;
            m_Device = null;
            listViewDeviceInfo.Items.Clear();
            statusLabelConnection.Text = "";
            UpdateMenuState();
        }

        /// <summary>
        /// Some loaders rebuild the device's info table at their end, on their own thread, so the
        /// list is filled again only while no loading runs.
        /// </summary>
        private void ShowDeviceInfoWhenIdle()
        {
            // While IsBusy is true the list keeps its old rows. A later WorkerCompleted calls this
            // method again.
            if (m_Device != null && !DataLoadingManager.Instance.IsBusy)
                ShowDeviceInfo();
        }

        private void ShowDeviceInfo()
        {
            // Callers only reach this with m_Device set. The list is cleared first, so a rebuilt
            // table replaces the old rows instead of adding to them. Each entry becomes a
            // two-column row of key and value.
            listViewDeviceInfo.Items.Clear();
            foreach (var item in m_Device.DeviceInfoList)
                listViewDeviceInfo.Items.Add(new ListViewItem(new[] { item.Key, item.Value }));
        }

        /// <summary>
        /// Each item is enabled only where the connected device supports its job.
        /// </summary>
        private void UpdateMenuState()
        {
            // speed is non-null only for a connected DeviceSPEED, so the items tied to it need no
            // separate connected check.
            bool connected = m_Device != null;
            var speed = m_Device as DeviceSPEED;

            // The chained assignments enable the connect controls exactly when disconnected, and
            // the disconnect controls exactly when connected.
            menuitemConnect.Enabled = toolButtonConnect.Enabled = comboBoxPort.Enabled = !connected;
            menuitemDisconnect.Enabled = toolButtonDisconnect.Enabled = connected;
            menuitemFirmwareUpdate.Enabled = connected && m_Device.HasFirmwareUpdate;

            menuitemStatusDrive.Enabled = menuitemHistory.Enabled = speed != null;
            menuitemStatusInternalIO.Enabled = connected && m_Device.IsNetworkModbus;
            menuitemRegisterList.Enabled = connected && m_Device.HasModbusRegister;
            menuitemParamList.Enabled = connected && m_Device.HasParameter;
            menuitemOperationData.Enabled = speed != null && speed.HasOperationData;
            menuitemMotionObjects.Enabled = connected && m_Device.HasMotionObject;
            menuitemECATMonitor.Enabled = menuitemECATObjects.Enabled = menuitemECATPDOMapping.Enabled =
                menuitemECATNetworkStatus.Enabled = menuitemECATDiagHistory.Enabled = connected && m_Device.IsNetworkEtherCAT;

            // The Parameter and Motor DB menus also wait for their loaded flags. That is why the
            // completion handlers in menuitemConnect_Click call this method again.
            menuParameter.Enabled = connected && m_Device.HasParameter && m_Device.ParameterLoaded;
            menuMotorDB.Enabled = speed != null && speed.HasMotorDB && speed.MotorDBLoaded;
            menuMotionTest.Enabled = speed != null;
            menuitemLogLevel.Enabled = connected;
        }

        private void timerCyclic_Tick(object sender, EventArgs e)
        {
            // Ticks are skipped while disconnected, and also when the link has dropped but
            // SetDisconnected has not run yet.
            if (m_Device == null || !m_Device.IsConnected)
                return;

            // The status and logs are read before the children update, so each screen shows this
            // tick's data.
            m_Device.ReadStatus();
            m_Device.CollectLogs();
            ShowDeviceLogs();

            // The as-cast skips children that are not ISubForm.
            foreach (Form child in MdiChildren)
                (child as ISubForm)?.CyclicUpdateViewData();
        }

        private void ShowDeviceLogs()
        {
            LOGMSG_PACKET packet;
            // The loop drains the whole queue each tick and ends when TryDequeue returns false, so
            // an empty queue adds no rows. EnsureVisible scrolls the newest row into view.
            while (m_Device.LogPacketQueue.TryDequeue(out packet))
            {
                var item = listViewDeviceLog.Items.Add(new ListViewItem(new[] { packet.TranslatedTime, packet.Level.ToString(), packet.Message }));
                item.EnsureVisible();
            }
        }

        /// <summary>
        /// Raised by DataLoadingManager and by the firmware worker. When called off the UI thread,
        /// the handler posts itself back with BeginInvoke and returns.
        /// </summary>
        private void DataLoading_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => DataLoading_ProgressChanged(sender, e)));
                return;
            }
            // The percentage is clamped to 0..100, so 130 shows as 100 and -5 as 0.
            statusProgressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            // A null or non-string UserState clears the label.
            statusLabelProgress.Text = e.UserState as string ?? "";
        }

        /// <summary>
        /// FirmwareWorker_RunWorkerCompleted also calls this handler to reset the status bar.
        /// </summary>
        private void DataLoading_WorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => DataLoading_WorkerCompleted(sender, e)));
                return;
            }
            statusProgressBar.Value = 0;
            statusLabelProgress.Text = "";
            ShowDeviceInfoWhenIdle();
        }

        private void FormMainRibbon_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disconnecting here closes the screens and the port. The singleton events are then
            // removed, so the manager stops calling into this window.
            menuitemDisconnect_Click(sender, e);
            DataLoadingManager.Instance.ProgressChanged -= DataLoading_ProgressChanged;
            DataLoadingManager.Instance.WorkerCompleted -= DataLoading_WorkerCompleted;
        }

        private void menuitemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Screens

        /// <summary>
        /// Brings an open screen of the same type to the front, or opens a new one as an MDI child.
        /// </summary>
        private T OpenScreen<T>(Func<T> create, string title) where T : Form
        {
            // Only the first open child of type T is reused, so opening through here gives at most
            // one window per screen type. create runs only when no such window exists, so its cast
            // and event hookup happen once per window.
            T screen = MdiChildren.OfType<T>().FirstOrDefault();
            if (screen == null)
            {
                screen = create();
                screen.MdiParent = this;
                screen.Text = title;
                screen.Show();
            }
            // Activate runs on both branches, so an existing window is brought to the front as
            // well.
            screen.Activate();
            return screen;
        }

        /// <summary>
        /// After the device rebuilt its data, the open screens build their rows again from its new
        /// objects and show their values; the reload the device queued updates them again.
        /// </summary>
        private void InitializeOpenScreens()
        {
            foreach (ISubForm screen in MdiChildren.OfType<ISubForm>())
            {
                // InitializeViewData runs before UpdateViewData, so the values go into the rows
                // just rebuilt.
                screen.InitializeViewData();
                screen.UpdateViewData();
            }
        }

        private void menuitemStatusDrive_Click(object sender, EventArgs e)
        {
            // UpdateMenuState enables this item only for a DeviceSPEED, which is what this cast
            // expects.
            OpenScreen(() => new SubFormStatusDrive((DeviceSPEED)m_Device), menuitemStatusDrive.Text);
        }

        private void menuitemStatusInternalIO_Click(object sender, EventArgs e)
        {
            // The item is enabled on IsNetworkModbus, and this cast expects such a device to be a
            // DeviceSPEED_Modbus.
            OpenScreen(() => new SubFormStatusInternalIO((DeviceSPEED_Modbus)m_Device), menuitemStatusInternalIO.Text);
        }

        private void menuitemHistory_Click(object sender, EventArgs e)
        {
            OpenScreen(() => new SubFormHistoryMonitor((DeviceSPEED)m_Device), menuitemHistory.Text);
        }

        private void menuitemRegisterList_Click(object sender, EventArgs e)
        {
            // Enabled on HasModbusRegister; the cast expects that device to implement
            // IModbusRegisterDevice.
            OpenScreen(() => new SubFormRegisterList((IModbusRegisterDevice)m_Device), menuitemRegisterList.Text);
        }

        private void menuitemParamList_Click(object sender, EventArgs e)
        {
            OpenScreen(() =>
            {
                var screen = new SubFormParamList(m_Device, "");
                // The handler is attached only when the screen is created. An existing window is
                // just activated and keeps its handler, so the handler is never added twice.
                screen.ParameterChanged += SubFormParamList_ParameterChanged;
                return screen;
            }, menuitemParamList.Text);
        }

        private void menuitemOperationData_Click(object sender, EventArgs e)
        {
            OpenScreen(() => new SubFormOperationData((DeviceSPEED)m_Device), menuitemOperationData.Text);
        }

        private void menuitemMotionObjects_Click(object sender, EventArgs e)
        {
            // Enabled on HasMotionObject; the cast expects that device to implement
            // IMotionObjectDevice.
            OpenScreen(() => new SubFormMotionObjectList((IMotionObjectDevice)m_Device), menuitemMotionObjects.Text);
        }

        private void menuitemECATMonitor_Click(object sender, EventArgs e)
        {
            // All five EtherCAT items share the IsNetworkEtherCAT flag, and each casts to
            // DeviceSPEED_EtherCAT.
            OpenScreen(() => new SubFormEtherCATMonitor((DeviceSPEED_EtherCAT)m_Device), menuitemECATMonitor.Text);
        }

        private void menuitemECATObjects_Click(object sender, EventArgs e)
        {
            OpenScreen(() => new SubFormEtherCATObjectList((DeviceSPEED_EtherCAT)m_Device), menuitemECATObjects.Text);
        }

        private void menuitemECATPDOMapping_Click(object sender, EventArgs e)
        {
            OpenScreen(() => new SubFormEtherCATPDOMapping((DeviceSPEED_EtherCAT)m_Device), menuitemECATPDOMapping.Text);
        }

        private void menuitemECATNetworkStatus_Click(object sender, EventArgs e)
        {
            OpenScreen(() => new SubFormEtherCATNetworkStatus((DeviceSPEED_EtherCAT)m_Device), menuitemECATNetworkStatus.Text);
        }

        private void menuitemECATDiagHistory_Click(object sender, EventArgs e)
        {
            OpenScreen(() => new SubFormEtherCATDiagHistory((DeviceSPEED_EtherCAT)m_Device), menuitemECATDiagHistory.Text);
        }

        #endregion

        #region Parameter

        /// <summary>
        /// A changed item that takes effect after the configuration command asks to apply; one
        /// that takes effect after a power cycle asks for the reboot.
        /// </summary>
        private void SubFormParamList_ParameterChanged(object sender, SubFormParamList.ParameterChangedEventArgs e)
        {
            // If the effective flags cannot be read from the drive, nothing is shown.
            if (!m_Device.ReadParameterEffective())
                return;

            // EffectiveD_Item_Modified is tested first, so when both flags are set only the reboot
            // notice appears and no apply is offered.
            if (m_Device.EffectiveD_Item_Modified)
            {
                MessageBox.Show(this, Resources.Message_Reboot, Resources.MessageTitle_ParamWrite, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (m_Device.EffectiveC_Item_Modified)
            {
                if (MessageBox.Show(this, Resources.Message_Apply_Question, Resources.MessageTitle_ParamWrite, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    ApplyParameters();
            }
        }

        private void menuitemParamLoadFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog() { Filter = "Parameter file (*.ini)|*.ini|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LoadParameterFile(dialog.FileName);
            }
        }

        private void LoadParameterFile(string filename)
        {
            string message;
            // A result other than the three named ones shows the generic failure text.
            switch (m_Device.LoadParameterFile(filename))
            {
                case RESULT_LOADFILE.SUCCESS: message = Resources.Message_LoadFile_Success; break;
                case RESULT_LOADFILE.WRONG_FILE: message = Resources.Message_LoadFile_Wrong; break;
                case RESULT_LOADFILE.SAVEROM_FAIL: message = Resources.Message_SaveROM_Fail; break;
                default: message = Resources.Message_LoadFile_Fail; break;
            }
            // The parameters reload whatever the result, so the cache follows what the drive now
            // holds. The reload starts before the blocking message box.
            m_Device.StartLoadParameter(null, true);
            MessageBox.Show(this, message, Resources.MessageTitle_ParamLoad);
        }

        private void menuitemParamSaveFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog() { Filter = "Parameter file (*.ini)|*.ini|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveParameterFile(dialog.FileName);
            }
        }

        private void SaveParameterFile(string filename)
        {
            // The return value only chooses between the success text and the failure text.
            bool saved = m_Device.SaveParameterToFile(filename);
            MessageBox.Show(this, saved ? Resources.Message_SaveFile_Success : Resources.Message_SaveFile_Fail, Resources.MessageTitle_ParamSave);
        }

        private void menuitemParamSaveROM_Click(object sender, EventArgs e)
        {
            // Nothing is written to the ROM unless the user answers Yes.
            if (MessageBox.Show(this, Resources.Message_SaveROM_Question, Resources.MessageTitle_ParamSave, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            bool saved = m_Device.SaveParameters();
            MessageBox.Show(this, saved ? Resources.Message_SaveROM_Success : Resources.Message_SaveROM_Fail, Resources.MessageTitle_ParamSave);
        }

        private void menuitemParamApply_Click(object sender, EventArgs e)
        {
            ApplyParameters();
        }

        private void ApplyParameters()
        {
            // Only a failure is reported; a successful apply shows nothing.
            if (!m_Device.ApplyParameters())
                MessageBox.Show(this, Resources.Message_Param_Write_Fail, Resources.MessageTitle_ParamWrite, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void menuitemParamDefault_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, Resources.Message_SetDefault_Question, Resources.MessageTitle_Default, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            // Only on success are the device data refreshed, the open screens rebuilt and the info
            // list reloaded. On failure the failure text is shown and nothing is rebuilt.
            bool done = m_Device.CmdInitializeDeviceData();
            if (done)
            {
                m_Device.RefreshLoadedData();
                InitializeOpenScreens();
                ShowDeviceInfoWhenIdle();
            }
            MessageBox.Show(this, done ? Resources.Message_SetDefault_Success : Resources.Message_SetDefault_Fail, Resources.MessageTitle_Default);
        }

        #endregion

        #region Motor DB

        private void menuitemMotorDBExport_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog() { Filter = "Motor database (*.json)|*.json" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ExportMotorDB(dialog.FileName);
            }
        }

        private void ExportMotorDB(string filename)
        {
            // Only SUCCESS gives the success text; any other result gives the failure text.
            MotorDBExportResult result = ((DeviceSPEED)m_Device).ExportMotorDBFile(filename);
            MessageBox.Show(this, result == MotorDBExportResult.SUCCESS ? Resources.Message_MotorDB_SaveFile_Success : Resources.Message_MotorDB_SaveFile_Fail, Resources.MessageTitle_MotorDB_Save);
        }

        private void menuitemMotorDBImport_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog() { Filter = "Motor database (*.json)|*.json" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ImportMotorDB(dialog.FileName);
            }
        }

        private void ImportMotorDB(string filename)
        {
            var speed = (DeviceSPEED)m_Device;
            var dbfile = new MotorDBFile_json();
            string message = "";
            // The file is parsed locally first, so a file that fails to load never reaches the
            // drive.
            if (!dbfile.LoadFile(filename))
            {
                message = Resources.Message_MotorDB_LoadFile_Fail;
            }
            else if (speed.CheckMotorDBRequirement(dbfile, ref message) == 0)
            {
                switch (speed.ImportMotorDBFile(dbfile))
                {
                    case MotorDBExportResult.SUCCESS: message = Resources.Message_MotorDB_LoadFile_Success; break;
                    case MotorDBExportResult.ERROR_VERIFYFAIL: message = Resources.Message_MotorDB_Verify_Fail; break;
                    case MotorDBExportResult.ERROR_SAVEDEVICE: message = Resources.Message_MotorDB_SaveROM_Fail; break;
                    default: message = Resources.Message_MotorDB_LoadFile_Fail; break;
                }
                // The table reloads after every import attempt that passed the check, whatever
                // ImportMotorDBFile returned.
                speed.StartLoadMotorDBTable(null, true);
            }
            MessageBox.Show(this, message, Resources.MessageTitle_MotorDB_Load);
        }

        #endregion

        #region Firmware update

        private void menuitemFirmwareUpdate_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog() { Filter = "Firmware (*.bin)|*.bin|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    StartFirmwareUpdate(dialog.FileName);
            }
        }

        /// <summary>
        /// The status polling stops while the drive is in its boot ROM and starts again at the end.
        /// </summary>
        private void StartFirmwareUpdate(string filename)
        {
            timerCyclic.Stop();
            // The five top menus are disabled so no other job or screen can start while the worker
            // runs.
            menuDevice.Enabled = menuScreens.Enabled = menuParameter.Enabled = menuMotorDB.Enabled = menuMotionTest.Enabled = false;

            // WorkerReportsProgress must be true, or ReportProgress in the device's worker throws.
            m_FirmwareWorker = new BackgroundWorker() { WorkerReportsProgress = true };
            // The device's own handler does the update, and RunWorkerAsync passes the file name to
            // it as e.Argument.
            m_FirmwareWorker.DoWork += m_Device.workerFirmwareUpdate;
            // Progress goes to the loading handler, so the same status bar shows the firmware
            // progress.
            m_FirmwareWorker.ProgressChanged += DataLoading_ProgressChanged;
            m_FirmwareWorker.RunWorkerCompleted += FirmwareWorker_RunWorkerCompleted;
            m_FirmwareWorker.RunWorkerAsync(filename);
        }

        private void FirmwareWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker was started from the UI thread, so this completion handler runs there.
            DataLoading_WorkerCompleted(sender, e);
            // UpdateMenuState does not handle menuDevice and menuScreens, so they are turned back
            // on here, before the null check that may return early.
            menuDevice.Enabled = menuScreens.Enabled = true;
            if (m_Device == null)
                return;

            // The error message is shown when the worker failed; otherwise the result is shown as
            // text.
            string result = e.Error != null ? e.Error.Message : Convert.ToString(e.Result);
            m_UILogger.InfoFormat("Firmware update: {0}", result);
            // A successful update rebuilt the device's data (RefreshLoadedData).
            if (e.Result is FWUPDATE_RESULT.RESULT_SUCCESS || e.Result is FWUPDATE_RESULT.RESULT_SUCCESS_REBOOT)
                InitializeOpenScreens();
            timerCyclic.Start();
            UpdateMenuState();
            // The title is the menu caption without & and trailing dots, so "&Firmware update..."
            // would become "Firmware update".
            MessageBox.Show(this, result, menuitemFirmwareUpdate.Text.Replace("&", "").TrimEnd('.'));
        }

        #endregion

        #region Motion test

        /// <summary>
        /// The items are evaluated each time the menu opens, so they follow the drive's current
        /// remote-control state. Jog and stop are usable only while remote control is on.
        /// </summary>
        private void menuMotionTest_DropDownOpening(object sender, EventArgs e)
        {
            var speed = (DeviceSPEED)m_Device;
            menuitemRemoteControl.Enabled = speed.RemoteControlAvailable;
            menuitemRemoteControl.Checked = speed.RemoteControlling;
            menuitemJogForward.Enabled = menuitemJogReverse.Enabled = menuitemStop.Enabled = menuitemQuickStop.Enabled = speed.RemoteControlling;
        }

        private void menuitemRemoteControl_Click(object sender, EventArgs e)
        {
            var speed = (DeviceSPEED)m_Device;
            // This toggles the mode; the check mark follows the next time the menu opens.
            speed.RemoteControlling = !speed.RemoteControlling;
        }

        /// <summary>
        /// Forward passes false and reverse passes true to CmdMoveMotor, and the result is not
        /// checked.
        /// </summary>
        private void menuitemJogForward_Click(object sender, EventArgs e)
        {
            ((DeviceSPEED)m_Device).CmdMoveMotor(false);
        }

        private void menuitemJogReverse_Click(object sender, EventArgs e)
        {
            ((DeviceSPEED)m_Device).CmdMoveMotor(true);
        }

        /// <summary>
        /// Stop passes false and quick stop passes true to CmdStopMotor.
        /// </summary>
        private void menuitemStop_Click(object sender, EventArgs e)
        {
            ((DeviceSPEED)m_Device).CmdStopMotor(false);
        }

        private void menuitemQuickStop_Click(object sender, EventArgs e)
        {
            ((DeviceSPEED)m_Device).CmdStopMotor(true);
        }

        #endregion

        #region Help

        private void menuitemLogLevel_Click(object sender, EventArgs e)
        {
            // The level items share this handler: the caption of the clicked item, as shown, is
            // the level text passed to the device.
            m_Device.SetLogLevel(((ToolStripMenuItem)sender).Text);
        }

        private void menuitemAbout_Click(object sender, EventArgs e)
        {
            // The About box is modal, and the using block disposes it when it closes.
            using (var about = new FormAbout())
                about.ShowDialog(this);
        }

        #endregion
    }
}
