namespace AlriNo
{
    partial class SubFormStatusDrive
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormStatusDrive));
            this.flowLayoutPanelNETInput = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusNodeNETIn0 = new UCStatusNode();
            this.ucStatusNodeNETIn1 = new UCStatusNode();
            this.ucStatusNodeNETIn2 = new UCStatusNode();
            this.ucStatusNodeNETIn3 = new UCStatusNode();
            this.ucStatusNodeNETIn4 = new UCStatusNode();
            this.ucStatusNodeNETIn5 = new UCStatusNode();
            this.ucStatusNodeNETIn6 = new UCStatusNode();
            this.ucStatusNodeNETIn7 = new UCStatusNode();
            this.ucStatusNodeNETIn8 = new UCStatusNode();
            this.ucStatusNodeNETIn9 = new UCStatusNode();
            this.ucStatusNodeNETIn10 = new UCStatusNode();
            this.ucStatusNodeNETIn11 = new UCStatusNode();
            this.ucStatusNodeNETIn12 = new UCStatusNode();
            this.ucStatusNodeNETIn13 = new UCStatusNode();
            this.ucStatusNodeNETIn14 = new UCStatusNode();
            this.ucStatusNodeNETIn15 = new UCStatusNode();
            this.groupBoxNETOutput = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelNETOutput = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusNodeNETOut0 = new UCStatusNode();
            this.ucStatusNodeNETOut1 = new UCStatusNode();
            this.ucStatusNodeNETOut2 = new UCStatusNode();
            this.ucStatusNodeNETOut3 = new UCStatusNode();
            this.ucStatusNodeNETOut4 = new UCStatusNode();
            this.ucStatusNodeNETOut5 = new UCStatusNode();
            this.ucStatusNodeNETOut6 = new UCStatusNode();
            this.ucStatusNodeNETOut7 = new UCStatusNode();
            this.ucStatusNodeNETOut8 = new UCStatusNode();
            this.ucStatusNodeNETOut9 = new UCStatusNode();
            this.ucStatusNodeNETOut10 = new UCStatusNode();
            this.ucStatusNodeNETOut11 = new UCStatusNode();
            this.ucStatusNodeNETOut12 = new UCStatusNode();
            this.ucStatusNodeNETOut13 = new UCStatusNode();
            this.ucStatusNodeNETOut14 = new UCStatusNode();
            this.ucStatusNodeNETOut15 = new UCStatusNode();
            this.groupBoxAnalogInput = new System.Windows.Forms.GroupBox();
            this.labelAnalogName0 = new System.Windows.Forms.Label();
            this.labelAnalogUnit0 = new System.Windows.Forms.Label();
            this.labelAnalog0 = new System.Windows.Forms.Label();
            this.groupBoxNETInput = new System.Windows.Forms.GroupBox();
            this.labelPosStatusUnit4 = new System.Windows.Forms.Label();
            this.labelPosStatus4 = new System.Windows.Forms.Label();
            this.labelPosStatusName4 = new System.Windows.Forms.Label();
            this.labelPosStatusUnit3 = new System.Windows.Forms.Label();
            this.labelPosStatus3 = new System.Windows.Forms.Label();
            this.labelPosStatusName3 = new System.Windows.Forms.Label();
            this.labelPosStatusUnit2 = new System.Windows.Forms.Label();
            this.labelPosStatus2 = new System.Windows.Forms.Label();
            this.flowLayoutPanelIOInput = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusNodeIOIn0 = new UCStatusNode();
            this.ucStatusNodeIOIn1 = new UCStatusNode();
            this.ucStatusNodeIOIn2 = new UCStatusNode();
            this.ucStatusNodeIOIn3 = new UCStatusNode();
            this.ucStatusNodeIOIn4 = new UCStatusNode();
            this.ucStatusNodeIOIn5 = new UCStatusNode();
            this.ucStatusNodeIOIn6 = new UCStatusNode();
            this.groupBoxIOInput = new System.Windows.Forms.GroupBox();
            this.labelPosStatusName2 = new System.Windows.Forms.Label();
            this.labelPosStatusUnit1 = new System.Windows.Forms.Label();
            this.labelPosStatusName1 = new System.Windows.Forms.Label();
            this.labelPosStatusUnit0 = new System.Windows.Forms.Label();
            this.labelPosStatus0 = new System.Windows.Forms.Label();
            this.labelPosStatusName0 = new System.Windows.Forms.Label();
            this.labelPosStatus1 = new System.Windows.Forms.Label();
            this.groupBoxDriveStatus = new System.Windows.Forms.GroupBox();
            this.labelPosStatusUnit5 = new System.Windows.Forms.Label();
            this.labelPosStatus5 = new System.Windows.Forms.Label();
            this.labelPosStatusName5 = new System.Windows.Forms.Label();
            this.flowLayoutPanelIOOutput = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusNodeIOOut0 = new UCStatusNode();
            this.ucStatusNodeIOOut1 = new UCStatusNode();
            this.groupBoxIOOutput = new System.Windows.Forms.GroupBox();
            this.groupBoxDrvTemperature = new System.Windows.Forms.GroupBox();
            this.labelDriveTemperatureUnit = new System.Windows.Forms.Label();
            this.labelDriveTemperature = new System.Windows.Forms.Label();
            this.labelDriveTemperatureName = new System.Windows.Forms.Label();
            this.flowLayoutPanelNETInput.SuspendLayout();
            this.groupBoxNETOutput.SuspendLayout();
            this.flowLayoutPanelNETOutput.SuspendLayout();
            this.groupBoxAnalogInput.SuspendLayout();
            this.groupBoxNETInput.SuspendLayout();
            this.flowLayoutPanelIOInput.SuspendLayout();
            this.groupBoxIOInput.SuspendLayout();
            this.groupBoxDriveStatus.SuspendLayout();
            this.flowLayoutPanelIOOutput.SuspendLayout();
            this.groupBoxIOOutput.SuspendLayout();
            this.groupBoxDrvTemperature.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelNETInput
            // 
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn0);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn1);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn2);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn3);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn4);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn5);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn6);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn7);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn8);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn9);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn10);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn11);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn12);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn13);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn14);
            this.flowLayoutPanelNETInput.Controls.Add(this.ucStatusNodeNETIn15);
            resources.ApplyResources(this.flowLayoutPanelNETInput, "flowLayoutPanelNETInput");
            this.flowLayoutPanelNETInput.Name = "flowLayoutPanelNETInput";
            // 
            // ucStatusNodeNETIn0 .. ucStatusNodeNETIn15
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn0, "ucStatusNodeNETIn0");
            this.ucStatusNodeNETIn0.Name = "ucStatusNodeNETIn0";
            this.ucStatusNodeNETIn0.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn1, "ucStatusNodeNETIn1");
            this.ucStatusNodeNETIn1.Name = "ucStatusNodeNETIn1";
            this.ucStatusNodeNETIn1.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn2, "ucStatusNodeNETIn2");
            this.ucStatusNodeNETIn2.Name = "ucStatusNodeNETIn2";
            this.ucStatusNodeNETIn2.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn3, "ucStatusNodeNETIn3");
            this.ucStatusNodeNETIn3.Name = "ucStatusNodeNETIn3";
            this.ucStatusNodeNETIn3.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn4, "ucStatusNodeNETIn4");
            this.ucStatusNodeNETIn4.Name = "ucStatusNodeNETIn4";
            this.ucStatusNodeNETIn4.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn5, "ucStatusNodeNETIn5");
            this.ucStatusNodeNETIn5.Name = "ucStatusNodeNETIn5";
            this.ucStatusNodeNETIn5.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn6, "ucStatusNodeNETIn6");
            this.ucStatusNodeNETIn6.Name = "ucStatusNodeNETIn6";
            this.ucStatusNodeNETIn6.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn7, "ucStatusNodeNETIn7");
            this.ucStatusNodeNETIn7.Name = "ucStatusNodeNETIn7";
            this.ucStatusNodeNETIn7.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn8, "ucStatusNodeNETIn8");
            this.ucStatusNodeNETIn8.Name = "ucStatusNodeNETIn8";
            this.ucStatusNodeNETIn8.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn9, "ucStatusNodeNETIn9");
            this.ucStatusNodeNETIn9.Name = "ucStatusNodeNETIn9";
            this.ucStatusNodeNETIn9.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn10, "ucStatusNodeNETIn10");
            this.ucStatusNodeNETIn10.Name = "ucStatusNodeNETIn10";
            this.ucStatusNodeNETIn10.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn11, "ucStatusNodeNETIn11");
            this.ucStatusNodeNETIn11.Name = "ucStatusNodeNETIn11";
            this.ucStatusNodeNETIn11.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn12, "ucStatusNodeNETIn12");
            this.ucStatusNodeNETIn12.Name = "ucStatusNodeNETIn12";
            this.ucStatusNodeNETIn12.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn13, "ucStatusNodeNETIn13");
            this.ucStatusNodeNETIn13.Name = "ucStatusNodeNETIn13";
            this.ucStatusNodeNETIn13.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn14, "ucStatusNodeNETIn14");
            this.ucStatusNodeNETIn14.Name = "ucStatusNodeNETIn14";
            this.ucStatusNodeNETIn14.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETIn15, "ucStatusNodeNETIn15");
            this.ucStatusNodeNETIn15.Name = "ucStatusNodeNETIn15";
            this.ucStatusNodeNETIn15.Status = false;
            // 
            // groupBoxNETOutput
            // 
            this.groupBoxNETOutput.Controls.Add(this.flowLayoutPanelNETOutput);
            resources.ApplyResources(this.groupBoxNETOutput, "groupBoxNETOutput");
            this.groupBoxNETOutput.Name = "groupBoxNETOutput";
            this.groupBoxNETOutput.TabStop = false;
            // 
            // flowLayoutPanelNETOutput
            // 
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut0);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut1);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut2);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut3);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut4);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut5);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut6);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut7);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut8);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut9);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut10);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut11);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut12);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut13);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut14);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut15);
            resources.ApplyResources(this.flowLayoutPanelNETOutput, "flowLayoutPanelNETOutput");
            this.flowLayoutPanelNETOutput.Name = "flowLayoutPanelNETOutput";
            // 
            // ucStatusNodeNETOut0 .. ucStatusNodeNETOut15
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut0, "ucStatusNodeNETOut0");
            this.ucStatusNodeNETOut0.Name = "ucStatusNodeNETOut0";
            this.ucStatusNodeNETOut0.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut1, "ucStatusNodeNETOut1");
            this.ucStatusNodeNETOut1.Name = "ucStatusNodeNETOut1";
            this.ucStatusNodeNETOut1.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut2, "ucStatusNodeNETOut2");
            this.ucStatusNodeNETOut2.Name = "ucStatusNodeNETOut2";
            this.ucStatusNodeNETOut2.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut3, "ucStatusNodeNETOut3");
            this.ucStatusNodeNETOut3.Name = "ucStatusNodeNETOut3";
            this.ucStatusNodeNETOut3.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut4, "ucStatusNodeNETOut4");
            this.ucStatusNodeNETOut4.Name = "ucStatusNodeNETOut4";
            this.ucStatusNodeNETOut4.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut5, "ucStatusNodeNETOut5");
            this.ucStatusNodeNETOut5.Name = "ucStatusNodeNETOut5";
            this.ucStatusNodeNETOut5.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut6, "ucStatusNodeNETOut6");
            this.ucStatusNodeNETOut6.Name = "ucStatusNodeNETOut6";
            this.ucStatusNodeNETOut6.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut7, "ucStatusNodeNETOut7");
            this.ucStatusNodeNETOut7.Name = "ucStatusNodeNETOut7";
            this.ucStatusNodeNETOut7.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut8, "ucStatusNodeNETOut8");
            this.ucStatusNodeNETOut8.Name = "ucStatusNodeNETOut8";
            this.ucStatusNodeNETOut8.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut9, "ucStatusNodeNETOut9");
            this.ucStatusNodeNETOut9.Name = "ucStatusNodeNETOut9";
            this.ucStatusNodeNETOut9.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut10, "ucStatusNodeNETOut10");
            this.ucStatusNodeNETOut10.Name = "ucStatusNodeNETOut10";
            this.ucStatusNodeNETOut10.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut11, "ucStatusNodeNETOut11");
            this.ucStatusNodeNETOut11.Name = "ucStatusNodeNETOut11";
            this.ucStatusNodeNETOut11.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut12, "ucStatusNodeNETOut12");
            this.ucStatusNodeNETOut12.Name = "ucStatusNodeNETOut12";
            this.ucStatusNodeNETOut12.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut13, "ucStatusNodeNETOut13");
            this.ucStatusNodeNETOut13.Name = "ucStatusNodeNETOut13";
            this.ucStatusNodeNETOut13.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut14, "ucStatusNodeNETOut14");
            this.ucStatusNodeNETOut14.Name = "ucStatusNodeNETOut14";
            this.ucStatusNodeNETOut14.Status = false;
            resources.ApplyResources(this.ucStatusNodeNETOut15, "ucStatusNodeNETOut15");
            this.ucStatusNodeNETOut15.Name = "ucStatusNodeNETOut15";
            this.ucStatusNodeNETOut15.Status = false;
            // 
            // groupBoxAnalogInput
            // 
            this.groupBoxAnalogInput.Controls.Add(this.labelAnalogName0);
            this.groupBoxAnalogInput.Controls.Add(this.labelAnalogUnit0);
            this.groupBoxAnalogInput.Controls.Add(this.labelAnalog0);
            resources.ApplyResources(this.groupBoxAnalogInput, "groupBoxAnalogInput");
            this.groupBoxAnalogInput.Name = "groupBoxAnalogInput";
            this.groupBoxAnalogInput.TabStop = false;
            resources.ApplyResources(this.labelAnalogName0, "labelAnalogName0");
            this.labelAnalogName0.Name = "labelAnalogName0";
            resources.ApplyResources(this.labelAnalogUnit0, "labelAnalogUnit0");
            this.labelAnalogUnit0.Name = "labelAnalogUnit0";
            resources.ApplyResources(this.labelAnalog0, "labelAnalog0");
            this.labelAnalog0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelAnalog0.Name = "labelAnalog0";
            // 
            // groupBoxNETInput
            // 
            this.groupBoxNETInput.Controls.Add(this.flowLayoutPanelNETInput);
            resources.ApplyResources(this.groupBoxNETInput, "groupBoxNETInput");
            this.groupBoxNETInput.Name = "groupBoxNETInput";
            this.groupBoxNETInput.TabStop = false;
            // 
            // drive status labels
            // 
            resources.ApplyResources(this.labelPosStatusUnit4, "labelPosStatusUnit4");
            this.labelPosStatusUnit4.Name = "labelPosStatusUnit4";
            resources.ApplyResources(this.labelPosStatus4, "labelPosStatus4");
            this.labelPosStatus4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus4.Name = "labelPosStatus4";
            resources.ApplyResources(this.labelPosStatusName4, "labelPosStatusName4");
            this.labelPosStatusName4.Name = "labelPosStatusName4";
            resources.ApplyResources(this.labelPosStatusUnit3, "labelPosStatusUnit3");
            this.labelPosStatusUnit3.Name = "labelPosStatusUnit3";
            resources.ApplyResources(this.labelPosStatus3, "labelPosStatus3");
            this.labelPosStatus3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus3.Name = "labelPosStatus3";
            resources.ApplyResources(this.labelPosStatusName3, "labelPosStatusName3");
            this.labelPosStatusName3.Name = "labelPosStatusName3";
            resources.ApplyResources(this.labelPosStatusUnit2, "labelPosStatusUnit2");
            this.labelPosStatusUnit2.Name = "labelPosStatusUnit2";
            resources.ApplyResources(this.labelPosStatus2, "labelPosStatus2");
            this.labelPosStatus2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus2.Name = "labelPosStatus2";
            // 
            // flowLayoutPanelIOInput
            // 
            this.flowLayoutPanelIOInput.Controls.Add(this.ucStatusNodeIOIn0);
            this.flowLayoutPanelIOInput.Controls.Add(this.ucStatusNodeIOIn1);
            this.flowLayoutPanelIOInput.Controls.Add(this.ucStatusNodeIOIn2);
            this.flowLayoutPanelIOInput.Controls.Add(this.ucStatusNodeIOIn3);
            this.flowLayoutPanelIOInput.Controls.Add(this.ucStatusNodeIOIn4);
            this.flowLayoutPanelIOInput.Controls.Add(this.ucStatusNodeIOIn5);
            this.flowLayoutPanelIOInput.Controls.Add(this.ucStatusNodeIOIn6);
            resources.ApplyResources(this.flowLayoutPanelIOInput, "flowLayoutPanelIOInput");
            this.flowLayoutPanelIOInput.Name = "flowLayoutPanelIOInput";
            // 
            // ucStatusNodeIOIn0 .. ucStatusNodeIOIn6
            // 
            resources.ApplyResources(this.ucStatusNodeIOIn0, "ucStatusNodeIOIn0");
            this.ucStatusNodeIOIn0.Name = "ucStatusNodeIOIn0";
            this.ucStatusNodeIOIn0.Status = false;
            resources.ApplyResources(this.ucStatusNodeIOIn1, "ucStatusNodeIOIn1");
            this.ucStatusNodeIOIn1.Name = "ucStatusNodeIOIn1";
            this.ucStatusNodeIOIn1.Status = false;
            resources.ApplyResources(this.ucStatusNodeIOIn2, "ucStatusNodeIOIn2");
            this.ucStatusNodeIOIn2.Name = "ucStatusNodeIOIn2";
            this.ucStatusNodeIOIn2.Status = false;
            resources.ApplyResources(this.ucStatusNodeIOIn3, "ucStatusNodeIOIn3");
            this.ucStatusNodeIOIn3.Name = "ucStatusNodeIOIn3";
            this.ucStatusNodeIOIn3.Status = false;
            resources.ApplyResources(this.ucStatusNodeIOIn4, "ucStatusNodeIOIn4");
            this.ucStatusNodeIOIn4.Name = "ucStatusNodeIOIn4";
            this.ucStatusNodeIOIn4.Status = false;
            resources.ApplyResources(this.ucStatusNodeIOIn5, "ucStatusNodeIOIn5");
            this.ucStatusNodeIOIn5.Name = "ucStatusNodeIOIn5";
            this.ucStatusNodeIOIn5.Status = false;
            resources.ApplyResources(this.ucStatusNodeIOIn6, "ucStatusNodeIOIn6");
            this.ucStatusNodeIOIn6.Name = "ucStatusNodeIOIn6";
            this.ucStatusNodeIOIn6.Status = false;
            // 
            // groupBoxIOInput
            // 
            this.groupBoxIOInput.Controls.Add(this.flowLayoutPanelIOInput);
            resources.ApplyResources(this.groupBoxIOInput, "groupBoxIOInput");
            this.groupBoxIOInput.Name = "groupBoxIOInput";
            this.groupBoxIOInput.TabStop = false;
            resources.ApplyResources(this.labelPosStatusName2, "labelPosStatusName2");
            this.labelPosStatusName2.Name = "labelPosStatusName2";
            resources.ApplyResources(this.labelPosStatusUnit1, "labelPosStatusUnit1");
            this.labelPosStatusUnit1.Name = "labelPosStatusUnit1";
            resources.ApplyResources(this.labelPosStatusName1, "labelPosStatusName1");
            this.labelPosStatusName1.Name = "labelPosStatusName1";
            resources.ApplyResources(this.labelPosStatusUnit0, "labelPosStatusUnit0");
            this.labelPosStatusUnit0.Name = "labelPosStatusUnit0";
            resources.ApplyResources(this.labelPosStatus0, "labelPosStatus0");
            this.labelPosStatus0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus0.Name = "labelPosStatus0";
            resources.ApplyResources(this.labelPosStatusName0, "labelPosStatusName0");
            this.labelPosStatusName0.Name = "labelPosStatusName0";
            resources.ApplyResources(this.labelPosStatus1, "labelPosStatus1");
            this.labelPosStatus1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus1.Name = "labelPosStatus1";
            // 
            // groupBoxDriveStatus
            // 
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusUnit5);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusUnit4);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatus5);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatus4);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusName5);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusName4);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusUnit3);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatus3);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusName3);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusUnit2);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatus2);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusName2);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusUnit1);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatus1);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusName1);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusUnit0);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatus0);
            this.groupBoxDriveStatus.Controls.Add(this.labelPosStatusName0);
            resources.ApplyResources(this.groupBoxDriveStatus, "groupBoxDriveStatus");
            this.groupBoxDriveStatus.Name = "groupBoxDriveStatus";
            this.groupBoxDriveStatus.TabStop = false;
            resources.ApplyResources(this.labelPosStatusUnit5, "labelPosStatusUnit5");
            this.labelPosStatusUnit5.Name = "labelPosStatusUnit5";
            resources.ApplyResources(this.labelPosStatus5, "labelPosStatus5");
            this.labelPosStatus5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus5.Name = "labelPosStatus5";
            resources.ApplyResources(this.labelPosStatusName5, "labelPosStatusName5");
            this.labelPosStatusName5.Name = "labelPosStatusName5";
            // 
            // flowLayoutPanelIOOutput
            // 
            this.flowLayoutPanelIOOutput.Controls.Add(this.ucStatusNodeIOOut0);
            this.flowLayoutPanelIOOutput.Controls.Add(this.ucStatusNodeIOOut1);
            resources.ApplyResources(this.flowLayoutPanelIOOutput, "flowLayoutPanelIOOutput");
            this.flowLayoutPanelIOOutput.Name = "flowLayoutPanelIOOutput";
            resources.ApplyResources(this.ucStatusNodeIOOut0, "ucStatusNodeIOOut0");
            this.ucStatusNodeIOOut0.Name = "ucStatusNodeIOOut0";
            this.ucStatusNodeIOOut0.Status = false;
            resources.ApplyResources(this.ucStatusNodeIOOut1, "ucStatusNodeIOOut1");
            this.ucStatusNodeIOOut1.Name = "ucStatusNodeIOOut1";
            this.ucStatusNodeIOOut1.Status = false;
            // 
            // groupBoxIOOutput
            // 
            this.groupBoxIOOutput.Controls.Add(this.flowLayoutPanelIOOutput);
            resources.ApplyResources(this.groupBoxIOOutput, "groupBoxIOOutput");
            this.groupBoxIOOutput.Name = "groupBoxIOOutput";
            this.groupBoxIOOutput.TabStop = false;
            // 
            // groupBoxDrvTemperature
            // 
            this.groupBoxDrvTemperature.Controls.Add(this.labelDriveTemperatureUnit);
            this.groupBoxDrvTemperature.Controls.Add(this.labelDriveTemperature);
            this.groupBoxDrvTemperature.Controls.Add(this.labelDriveTemperatureName);
            resources.ApplyResources(this.groupBoxDrvTemperature, "groupBoxDrvTemperature");
            this.groupBoxDrvTemperature.Name = "groupBoxDrvTemperature";
            this.groupBoxDrvTemperature.TabStop = false;
            resources.ApplyResources(this.labelDriveTemperatureUnit, "labelDriveTemperatureUnit");
            this.labelDriveTemperatureUnit.Name = "labelDriveTemperatureUnit";
            resources.ApplyResources(this.labelDriveTemperature, "labelDriveTemperature");
            this.labelDriveTemperature.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDriveTemperature.Name = "labelDriveTemperature";
            resources.ApplyResources(this.labelDriveTemperatureName, "labelDriveTemperatureName");
            this.labelDriveTemperatureName.Name = "labelDriveTemperatureName";
            // 
            // SubFormStatusDrive
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxDrvTemperature);
            this.Controls.Add(this.groupBoxNETOutput);
            this.Controls.Add(this.groupBoxAnalogInput);
            this.Controls.Add(this.groupBoxNETInput);
            this.Controls.Add(this.groupBoxIOInput);
            this.Controls.Add(this.groupBoxDriveStatus);
            this.Controls.Add(this.groupBoxIOOutput);
            this.Name = "SubFormStatusDrive";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SubFormStatusMonitor_Load);
            this.flowLayoutPanelNETInput.ResumeLayout(false);
            this.groupBoxNETOutput.ResumeLayout(false);
            this.flowLayoutPanelNETOutput.ResumeLayout(false);
            this.groupBoxAnalogInput.ResumeLayout(false);
            this.groupBoxNETInput.ResumeLayout(false);
            this.flowLayoutPanelIOInput.ResumeLayout(false);
            this.groupBoxIOInput.ResumeLayout(false);
            this.groupBoxDriveStatus.ResumeLayout(false);
            this.flowLayoutPanelIOOutput.ResumeLayout(false);
            this.groupBoxIOOutput.ResumeLayout(false);
            this.groupBoxDrvTemperature.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNETInput;
        private UCStatusNode ucStatusNodeNETIn0;
        private UCStatusNode ucStatusNodeNETIn1;
        private UCStatusNode ucStatusNodeNETIn2;
        private UCStatusNode ucStatusNodeNETIn3;
        private UCStatusNode ucStatusNodeNETIn4;
        private UCStatusNode ucStatusNodeNETIn5;
        private UCStatusNode ucStatusNodeNETIn6;
        private UCStatusNode ucStatusNodeNETIn7;
        private UCStatusNode ucStatusNodeNETIn8;
        private UCStatusNode ucStatusNodeNETIn9;
        private UCStatusNode ucStatusNodeNETIn10;
        private UCStatusNode ucStatusNodeNETIn11;
        private UCStatusNode ucStatusNodeNETIn12;
        private UCStatusNode ucStatusNodeNETIn13;
        private UCStatusNode ucStatusNodeNETIn14;
        private UCStatusNode ucStatusNodeNETIn15;
        private System.Windows.Forms.GroupBox groupBoxNETOutput;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNETOutput;
        private UCStatusNode ucStatusNodeNETOut0;
        private UCStatusNode ucStatusNodeNETOut1;
        private UCStatusNode ucStatusNodeNETOut2;
        private UCStatusNode ucStatusNodeNETOut3;
        private UCStatusNode ucStatusNodeNETOut4;
        private UCStatusNode ucStatusNodeNETOut5;
        private UCStatusNode ucStatusNodeNETOut6;
        private UCStatusNode ucStatusNodeNETOut7;
        private UCStatusNode ucStatusNodeNETOut8;
        private UCStatusNode ucStatusNodeNETOut9;
        private UCStatusNode ucStatusNodeNETOut10;
        private UCStatusNode ucStatusNodeNETOut11;
        private UCStatusNode ucStatusNodeNETOut12;
        private UCStatusNode ucStatusNodeNETOut13;
        private UCStatusNode ucStatusNodeNETOut14;
        private UCStatusNode ucStatusNodeNETOut15;
        private System.Windows.Forms.GroupBox groupBoxAnalogInput;
        private System.Windows.Forms.Label labelAnalogName0;
        private System.Windows.Forms.Label labelAnalogUnit0;
        private System.Windows.Forms.Label labelAnalog0;
        private System.Windows.Forms.GroupBox groupBoxNETInput;
        private System.Windows.Forms.Label labelPosStatusUnit4;
        private System.Windows.Forms.Label labelPosStatus4;
        private System.Windows.Forms.Label labelPosStatusName4;
        private System.Windows.Forms.Label labelPosStatusUnit3;
        private System.Windows.Forms.Label labelPosStatus3;
        private System.Windows.Forms.Label labelPosStatusName3;
        private System.Windows.Forms.Label labelPosStatusUnit2;
        private System.Windows.Forms.Label labelPosStatus2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIOInput;
        private UCStatusNode ucStatusNodeIOIn0;
        private UCStatusNode ucStatusNodeIOIn1;
        private UCStatusNode ucStatusNodeIOIn2;
        private UCStatusNode ucStatusNodeIOIn3;
        private UCStatusNode ucStatusNodeIOIn4;
        private UCStatusNode ucStatusNodeIOIn5;
        private UCStatusNode ucStatusNodeIOIn6;
        private System.Windows.Forms.GroupBox groupBoxIOInput;
        private System.Windows.Forms.Label labelPosStatusName2;
        private System.Windows.Forms.Label labelPosStatusUnit1;
        private System.Windows.Forms.Label labelPosStatusName1;
        private System.Windows.Forms.Label labelPosStatusUnit0;
        private System.Windows.Forms.Label labelPosStatus0;
        private System.Windows.Forms.Label labelPosStatusName0;
        private System.Windows.Forms.Label labelPosStatus1;
        private System.Windows.Forms.GroupBox groupBoxDriveStatus;
        private UCStatusNode ucStatusNodeIOOut0;
        private UCStatusNode ucStatusNodeIOOut1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelIOOutput;
        private System.Windows.Forms.GroupBox groupBoxIOOutput;
        private System.Windows.Forms.GroupBox groupBoxDrvTemperature;
        private System.Windows.Forms.Label labelDriveTemperatureUnit;
        private System.Windows.Forms.Label labelDriveTemperature;
        private System.Windows.Forms.Label labelDriveTemperatureName;
        private System.Windows.Forms.Label labelPosStatusUnit5;
        private System.Windows.Forms.Label labelPosStatus5;
        private System.Windows.Forms.Label labelPosStatusName5;
    }
}
