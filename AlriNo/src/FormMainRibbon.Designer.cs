namespace AlriNo
{
    partial class FormMainRibbon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemFirmwareUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuScreens = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemStatusDrive = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemStatusInternalIO = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRegisterList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemParamList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOperationData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMotionObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemECATMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemECATObjects = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemECATPDOMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemECATNetworkStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemECATDiagHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemParamLoadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemParamSaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemParamSaveROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemParamApply = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemParamDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMotorDB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMotorDBExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMotorDBImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRemoteControl = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemJogForward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemJogReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemStop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemQuickStop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLogLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLogCritical = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLogWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLogDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPort = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelPort = new System.Windows.Forms.ToolStripLabel();
            this.comboBoxPort = new System.Windows.Forms.ToolStripComboBox();
            this.toolButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolButtonDisconnect = new System.Windows.Forms.ToolStripButton();
            this.listViewDeviceInfo = new System.Windows.Forms.ListView();
            this.columnInfoItem = new System.Windows.Forms.ColumnHeader();
            this.columnInfoValue = new System.Windows.Forms.ColumnHeader();
            this.listViewDeviceLog = new System.Windows.Forms.ListView();
            this.columnLogTime = new System.Windows.Forms.ColumnHeader();
            this.columnLogLevel = new System.Windows.Forms.ColumnHeader();
            this.columnLogMessage = new System.Windows.Forms.ColumnHeader();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.statusLabelConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.timerCyclic = new System.Windows.Forms.Timer(this.components);
            this.menuStripMain.SuspendLayout();
            this.toolStripPort.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDevice,
            this.menuScreens,
            this.menuParameter,
            this.menuMotorDB,
            this.menuMotionTest,
            this.menuHelp});
            this.menuStripMain.Name = "menuStripMain";
            // 
            // menuDevice
            // 
            this.menuDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemConnect,
            this.menuitemDisconnect,
            new System.Windows.Forms.ToolStripSeparator(),
            this.menuitemFirmwareUpdate,
            new System.Windows.Forms.ToolStripSeparator(),
            this.menuitemExit});
            this.menuDevice.Name = "menuDevice";
            this.menuDevice.Text = "&Device";
            // 
            // menuitemConnect
            // 
            this.menuitemConnect.Name = "menuitemConnect";
            this.menuitemConnect.Text = "&Connect";
            this.menuitemConnect.Click += new System.EventHandler(this.menuitemConnect_Click);
            // 
            // menuitemDisconnect
            // 
            this.menuitemDisconnect.Name = "menuitemDisconnect";
            this.menuitemDisconnect.Text = "&Disconnect";
            this.menuitemDisconnect.Click += new System.EventHandler(this.menuitemDisconnect_Click);
            // 
            // menuitemFirmwareUpdate
            // 
            this.menuitemFirmwareUpdate.Name = "menuitemFirmwareUpdate";
            this.menuitemFirmwareUpdate.Text = "&Firmware update...";
            this.menuitemFirmwareUpdate.Click += new System.EventHandler(this.menuitemFirmwareUpdate_Click);
            // 
            // menuitemExit
            // 
            this.menuitemExit.Name = "menuitemExit";
            this.menuitemExit.Text = "E&xit";
            this.menuitemExit.Click += new System.EventHandler(this.menuitemExit_Click);
            // 
            // menuScreens
            // 
            this.menuScreens.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemStatusDrive,
            this.menuitemStatusInternalIO,
            this.menuitemHistory,
            new System.Windows.Forms.ToolStripSeparator(),
            this.menuitemRegisterList,
            this.menuitemParamList,
            this.menuitemOperationData,
            this.menuitemMotionObjects,
            new System.Windows.Forms.ToolStripSeparator(),
            this.menuitemECATMonitor,
            this.menuitemECATObjects,
            this.menuitemECATPDOMapping,
            this.menuitemECATNetworkStatus,
            this.menuitemECATDiagHistory});
            this.menuScreens.Name = "menuScreens";
            this.menuScreens.Text = "&Screens";
            // 
            // menuitemStatusDrive
            // 
            this.menuitemStatusDrive.Name = "menuitemStatusDrive";
            this.menuitemStatusDrive.Click += new System.EventHandler(this.menuitemStatusDrive_Click);
            // 
            // menuitemStatusInternalIO
            // 
            this.menuitemStatusInternalIO.Name = "menuitemStatusInternalIO";
            this.menuitemStatusInternalIO.Click += new System.EventHandler(this.menuitemStatusInternalIO_Click);
            // 
            // menuitemHistory
            // 
            this.menuitemHistory.Name = "menuitemHistory";
            this.menuitemHistory.Click += new System.EventHandler(this.menuitemHistory_Click);
            // 
            // menuitemRegisterList
            // 
            this.menuitemRegisterList.Name = "menuitemRegisterList";
            this.menuitemRegisterList.Click += new System.EventHandler(this.menuitemRegisterList_Click);
            // 
            // menuitemParamList
            // 
            this.menuitemParamList.Name = "menuitemParamList";
            this.menuitemParamList.Text = "Parameters";
            this.menuitemParamList.Click += new System.EventHandler(this.menuitemParamList_Click);
            // 
            // menuitemOperationData
            // 
            this.menuitemOperationData.Name = "menuitemOperationData";
            this.menuitemOperationData.Click += new System.EventHandler(this.menuitemOperationData_Click);
            // 
            // menuitemMotionObjects
            // 
            this.menuitemMotionObjects.Name = "menuitemMotionObjects";
            this.menuitemMotionObjects.Text = "Motion objects";
            this.menuitemMotionObjects.Click += new System.EventHandler(this.menuitemMotionObjects_Click);
            // 
            // menuitemECATMonitor
            // 
            this.menuitemECATMonitor.Name = "menuitemECATMonitor";
            this.menuitemECATMonitor.Text = "EtherCAT monitor";
            this.menuitemECATMonitor.Click += new System.EventHandler(this.menuitemECATMonitor_Click);
            // 
            // menuitemECATObjects
            // 
            this.menuitemECATObjects.Name = "menuitemECATObjects";
            this.menuitemECATObjects.Text = "EtherCAT objects";
            this.menuitemECATObjects.Click += new System.EventHandler(this.menuitemECATObjects_Click);
            // 
            // menuitemECATPDOMapping
            // 
            this.menuitemECATPDOMapping.Name = "menuitemECATPDOMapping";
            this.menuitemECATPDOMapping.Text = "PDO mapping";
            this.menuitemECATPDOMapping.Click += new System.EventHandler(this.menuitemECATPDOMapping_Click);
            // 
            // menuitemECATNetworkStatus
            // 
            this.menuitemECATNetworkStatus.Name = "menuitemECATNetworkStatus";
            this.menuitemECATNetworkStatus.Text = "Network status";
            this.menuitemECATNetworkStatus.Click += new System.EventHandler(this.menuitemECATNetworkStatus_Click);
            // 
            // menuitemECATDiagHistory
            // 
            this.menuitemECATDiagHistory.Name = "menuitemECATDiagHistory";
            this.menuitemECATDiagHistory.Text = "Diagnosis history";
            this.menuitemECATDiagHistory.Click += new System.EventHandler(this.menuitemECATDiagHistory_Click);
            // 
            // menuParameter
            // 
            this.menuParameter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemParamLoadFile,
            this.menuitemParamSaveFile,
            new System.Windows.Forms.ToolStripSeparator(),
            this.menuitemParamSaveROM,
            this.menuitemParamApply,
            new System.Windows.Forms.ToolStripSeparator(),
            this.menuitemParamDefault});
            this.menuParameter.Name = "menuParameter";
            this.menuParameter.Text = "&Parameter";
            // 
            // menuitemParamLoadFile
            // 
            this.menuitemParamLoadFile.Name = "menuitemParamLoadFile";
            this.menuitemParamLoadFile.Text = "Load from file...";
            this.menuitemParamLoadFile.Click += new System.EventHandler(this.menuitemParamLoadFile_Click);
            // 
            // menuitemParamSaveFile
            // 
            this.menuitemParamSaveFile.Name = "menuitemParamSaveFile";
            this.menuitemParamSaveFile.Text = "Save to file...";
            this.menuitemParamSaveFile.Click += new System.EventHandler(this.menuitemParamSaveFile_Click);
            // 
            // menuitemParamSaveROM
            // 
            this.menuitemParamSaveROM.Name = "menuitemParamSaveROM";
            this.menuitemParamSaveROM.Text = "Save to ROM";
            this.menuitemParamSaveROM.Click += new System.EventHandler(this.menuitemParamSaveROM_Click);
            // 
            // menuitemParamApply
            // 
            this.menuitemParamApply.Name = "menuitemParamApply";
            this.menuitemParamApply.Text = "Apply";
            this.menuitemParamApply.Click += new System.EventHandler(this.menuitemParamApply_Click);
            // 
            // menuitemParamDefault
            // 
            this.menuitemParamDefault.Name = "menuitemParamDefault";
            this.menuitemParamDefault.Text = "Initialize to factory data";
            this.menuitemParamDefault.Click += new System.EventHandler(this.menuitemParamDefault_Click);
            // 
            // menuMotorDB
            // 
            this.menuMotorDB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemMotorDBExport,
            this.menuitemMotorDBImport});
            this.menuMotorDB.Name = "menuMotorDB";
            // 
            // menuitemMotorDBExport
            // 
            this.menuitemMotorDBExport.Name = "menuitemMotorDBExport";
            this.menuitemMotorDBExport.Text = "Export...";
            this.menuitemMotorDBExport.Click += new System.EventHandler(this.menuitemMotorDBExport_Click);
            // 
            // menuitemMotorDBImport
            // 
            this.menuitemMotorDBImport.Name = "menuitemMotorDBImport";
            this.menuitemMotorDBImport.Text = "Import...";
            this.menuitemMotorDBImport.Click += new System.EventHandler(this.menuitemMotorDBImport_Click);
            // 
            // menuMotionTest
            // 
            this.menuMotionTest.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemRemoteControl,
            new System.Windows.Forms.ToolStripSeparator(),
            this.menuitemJogForward,
            this.menuitemJogReverse,
            this.menuitemStop,
            this.menuitemQuickStop});
            this.menuMotionTest.Name = "menuMotionTest";
            this.menuMotionTest.DropDownOpening += new System.EventHandler(this.menuMotionTest_DropDownOpening);
            // 
            // menuitemRemoteControl
            // 
            this.menuitemRemoteControl.Name = "menuitemRemoteControl";
            this.menuitemRemoteControl.Text = "Remote control";
            this.menuitemRemoteControl.Click += new System.EventHandler(this.menuitemRemoteControl_Click);
            // 
            // menuitemJogForward
            // 
            this.menuitemJogForward.Name = "menuitemJogForward";
            this.menuitemJogForward.Text = "Jog forward";
            this.menuitemJogForward.Click += new System.EventHandler(this.menuitemJogForward_Click);
            // 
            // menuitemJogReverse
            // 
            this.menuitemJogReverse.Name = "menuitemJogReverse";
            this.menuitemJogReverse.Text = "Jog reverse";
            this.menuitemJogReverse.Click += new System.EventHandler(this.menuitemJogReverse_Click);
            // 
            // menuitemStop
            // 
            this.menuitemStop.Name = "menuitemStop";
            this.menuitemStop.Text = "Stop";
            this.menuitemStop.Click += new System.EventHandler(this.menuitemStop_Click);
            // 
            // menuitemQuickStop
            // 
            this.menuitemQuickStop.Name = "menuitemQuickStop";
            this.menuitemQuickStop.Text = "Quick stop";
            this.menuitemQuickStop.Click += new System.EventHandler(this.menuitemQuickStop_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemLogLevel,
            this.menuitemAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Text = "&Help";
            // 
            // menuitemLogLevel
            // 
            this.menuitemLogLevel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemLogCritical,
            this.menuitemLogWarning,
            this.menuitemLogDebug});
            this.menuitemLogLevel.Name = "menuitemLogLevel";
            this.menuitemLogLevel.Text = "Device log level";
            // 
            // menuitemLogCritical
            // 
            this.menuitemLogCritical.Name = "menuitemLogCritical";
            this.menuitemLogCritical.Text = "Critical";
            this.menuitemLogCritical.Click += new System.EventHandler(this.menuitemLogLevel_Click);
            // 
            // menuitemLogWarning
            // 
            this.menuitemLogWarning.Name = "menuitemLogWarning";
            this.menuitemLogWarning.Text = "Warning";
            this.menuitemLogWarning.Click += new System.EventHandler(this.menuitemLogLevel_Click);
            // 
            // menuitemLogDebug
            // 
            this.menuitemLogDebug.Name = "menuitemLogDebug";
            this.menuitemLogDebug.Text = "Debug";
            this.menuitemLogDebug.Click += new System.EventHandler(this.menuitemLogLevel_Click);
            // 
            // menuitemAbout
            // 
            this.menuitemAbout.Name = "menuitemAbout";
            this.menuitemAbout.Text = "&About...";
            this.menuitemAbout.Click += new System.EventHandler(this.menuitemAbout_Click);
            // 
            // toolStripPort
            // 
            this.toolStripPort.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelPort,
            this.comboBoxPort,
            this.toolButtonConnect,
            this.toolButtonDisconnect});
            this.toolStripPort.Name = "toolStripPort";
            // 
            // toolStripLabelPort
            // 
            this.toolStripLabelPort.Name = "toolStripLabelPort";
            this.toolStripLabelPort.Text = "Port";
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(260, 23);
            // 
            // toolButtonConnect
            // 
            this.toolButtonConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolButtonConnect.Image = global::AlriNo.Properties.Resources.Icon_Connect16;
            this.toolButtonConnect.Name = "toolButtonConnect";
            this.toolButtonConnect.Text = "Connect";
            this.toolButtonConnect.Click += new System.EventHandler(this.menuitemConnect_Click);
            // 
            // toolButtonDisconnect
            // 
            this.toolButtonDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.toolButtonDisconnect.Image = global::AlriNo.Properties.Resources.Icon_Disconnect16;
            this.toolButtonDisconnect.Name = "toolButtonDisconnect";
            this.toolButtonDisconnect.Text = "Disconnect";
            this.toolButtonDisconnect.Click += new System.EventHandler(this.menuitemDisconnect_Click);
            // 
            // listViewDeviceInfo
            // 
            this.listViewDeviceInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnInfoItem,
            this.columnInfoValue});
            this.listViewDeviceInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.listViewDeviceInfo.FullRowSelect = true;
            this.listViewDeviceInfo.Name = "listViewDeviceInfo";
            this.listViewDeviceInfo.Size = new System.Drawing.Size(300, 400);
            this.listViewDeviceInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnInfoItem
            // 
            this.columnInfoItem.Text = "Item";
            this.columnInfoItem.Width = 100;
            // 
            // columnInfoValue
            // 
            this.columnInfoValue.Text = "Value";
            this.columnInfoValue.Width = 190;
            // 
            // listViewDeviceLog
            // 
            this.listViewDeviceLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnLogTime,
            this.columnLogLevel,
            this.columnLogMessage});
            this.listViewDeviceLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listViewDeviceLog.FullRowSelect = true;
            this.listViewDeviceLog.Name = "listViewDeviceLog";
            this.listViewDeviceLog.Size = new System.Drawing.Size(1000, 150);
            this.listViewDeviceLog.View = System.Windows.Forms.View.Details;
            // 
            // columnLogTime
            // 
            this.columnLogTime.Text = "Time";
            this.columnLogTime.Width = 100;
            // 
            // columnLogLevel
            // 
            this.columnLogLevel.Text = "Level";
            this.columnLogLevel.Width = 130;
            // 
            // columnLogMessage
            // 
            this.columnLogMessage.Text = "Message";
            this.columnLogMessage.Width = 700;
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelConnection,
            this.statusLabelProgress,
            this.statusProgressBar});
            this.statusStripMain.Name = "statusStripMain";
            // 
            // statusLabelConnection
            // 
            this.statusLabelConnection.Name = "statusLabelConnection";
            this.statusLabelConnection.Spring = true;
            this.statusLabelConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusLabelProgress
            // 
            this.statusLabelProgress.Name = "statusLabelProgress";
            // 
            // statusProgressBar
            // 
            this.statusProgressBar.Name = "statusProgressBar";
            this.statusProgressBar.Size = new System.Drawing.Size(200, 16);
            // 
            // timerCyclic
            // 
            this.timerCyclic.Interval = 100;
            this.timerCyclic.Tick += new System.EventHandler(this.timerCyclic_Tick);
            // 
            // FormMainRibbon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.listViewDeviceInfo);
            this.Controls.Add(this.listViewDeviceLog);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripPort);
            this.Controls.Add(this.menuStripMain);
            this.Icon = global::AlriNo.Properties.Resources.icon_main;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMainRibbon";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainRibbon_FormClosing);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripPort.ResumeLayout(false);
            this.toolStripPort.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem menuDevice;
        private System.Windows.Forms.ToolStripMenuItem menuitemConnect;
        private System.Windows.Forms.ToolStripMenuItem menuitemDisconnect;
        private System.Windows.Forms.ToolStripMenuItem menuitemFirmwareUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuitemExit;
        private System.Windows.Forms.ToolStripMenuItem menuScreens;
        private System.Windows.Forms.ToolStripMenuItem menuitemStatusDrive;
        private System.Windows.Forms.ToolStripMenuItem menuitemStatusInternalIO;
        private System.Windows.Forms.ToolStripMenuItem menuitemHistory;
        private System.Windows.Forms.ToolStripMenuItem menuitemRegisterList;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamList;
        private System.Windows.Forms.ToolStripMenuItem menuitemOperationData;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotionObjects;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATObjects;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATPDOMapping;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATNetworkStatus;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATDiagHistory;
        private System.Windows.Forms.ToolStripMenuItem menuParameter;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamLoadFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamSaveFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamSaveROM;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamApply;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamDefault;
        private System.Windows.Forms.ToolStripMenuItem menuMotorDB;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotorDBExport;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotorDBImport;
        private System.Windows.Forms.ToolStripMenuItem menuMotionTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemRemoteControl;
        private System.Windows.Forms.ToolStripMenuItem menuitemJogForward;
        private System.Windows.Forms.ToolStripMenuItem menuitemJogReverse;
        private System.Windows.Forms.ToolStripMenuItem menuitemStop;
        private System.Windows.Forms.ToolStripMenuItem menuitemQuickStop;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuitemLogLevel;
        private System.Windows.Forms.ToolStripMenuItem menuitemLogCritical;
        private System.Windows.Forms.ToolStripMenuItem menuitemLogWarning;
        private System.Windows.Forms.ToolStripMenuItem menuitemLogDebug;
        private System.Windows.Forms.ToolStripMenuItem menuitemAbout;
        private System.Windows.Forms.ToolStrip toolStripPort;
        private System.Windows.Forms.ToolStripLabel toolStripLabelPort;
        private System.Windows.Forms.ToolStripComboBox comboBoxPort;
        private System.Windows.Forms.ToolStripButton toolButtonConnect;
        private System.Windows.Forms.ToolStripButton toolButtonDisconnect;
        private System.Windows.Forms.ListView listViewDeviceInfo;
        private System.Windows.Forms.ColumnHeader columnInfoItem;
        private System.Windows.Forms.ColumnHeader columnInfoValue;
        private System.Windows.Forms.ListView listViewDeviceLog;
        private System.Windows.Forms.ColumnHeader columnLogTime;
        private System.Windows.Forms.ColumnHeader columnLogLevel;
        private System.Windows.Forms.ColumnHeader columnLogMessage;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelConnection;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelProgress;
        private System.Windows.Forms.ToolStripProgressBar statusProgressBar;
        private System.Windows.Forms.Timer timerCyclic;
    }
}
