namespace AlriNo
{
    partial class SubFormStatusDrive
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormStatusDrive));
            this.flowLayoutPanelNETInput = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusNodeNETIn0 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn1 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn2 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn3 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn4 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn5 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn6 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn7 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn8 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn9 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn10 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn11 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn12 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn13 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn14 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETIn15 = new AlriNo.UCStatusNode();
            this.groupBoxNETOutput = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelNETOutput = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusNodeNETOut0 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut1 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut2 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut3 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut4 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut5 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut6 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut7 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut8 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut9 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut10 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut11 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut12 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut13 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut14 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut15 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut16 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut17 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut18 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut19 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut20 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut21 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut22 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut23 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut24 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut25 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut26 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut27 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut28 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut29 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut30 = new AlriNo.UCStatusNode();
            this.ucStatusNodeNETOut31 = new AlriNo.UCStatusNode();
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
            this.ucStatusNodeIOIn0 = new AlriNo.UCStatusNode();
            this.ucStatusNodeIOIn1 = new AlriNo.UCStatusNode();
            this.ucStatusNodeIOIn2 = new AlriNo.UCStatusNode();
            this.ucStatusNodeIOIn3 = new AlriNo.UCStatusNode();
            this.ucStatusNodeIOIn4 = new AlriNo.UCStatusNode();
            this.ucStatusNodeIOIn5 = new AlriNo.UCStatusNode();
            this.ucStatusNodeIOIn6 = new AlriNo.UCStatusNode();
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
            this.ucStatusNodeIOOut0 = new AlriNo.UCStatusNode();
            this.ucStatusNodeIOOut1 = new AlriNo.UCStatusNode();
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
            // ucStatusNodeNETIn0
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn0, "ucStatusNodeNETIn0");
            this.ucStatusNodeNETIn0.Name = "ucStatusNodeNETIn0";
            this.ucStatusNodeNETIn0.Status = false;
            // 
            // ucStatusNodeNETIn1
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn1, "ucStatusNodeNETIn1");
            this.ucStatusNodeNETIn1.Name = "ucStatusNodeNETIn1";
            this.ucStatusNodeNETIn1.Status = false;
            // 
            // ucStatusNodeNETIn2
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn2, "ucStatusNodeNETIn2");
            this.ucStatusNodeNETIn2.Name = "ucStatusNodeNETIn2";
            this.ucStatusNodeNETIn2.Status = false;
            // 
            // ucStatusNodeNETIn3
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn3, "ucStatusNodeNETIn3");
            this.ucStatusNodeNETIn3.Name = "ucStatusNodeNETIn3";
            this.ucStatusNodeNETIn3.Status = false;
            // 
            // ucStatusNodeNETIn4
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn4, "ucStatusNodeNETIn4");
            this.ucStatusNodeNETIn4.Name = "ucStatusNodeNETIn4";
            this.ucStatusNodeNETIn4.Status = false;
            // 
            // ucStatusNodeNETIn5
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn5, "ucStatusNodeNETIn5");
            this.ucStatusNodeNETIn5.Name = "ucStatusNodeNETIn5";
            this.ucStatusNodeNETIn5.Status = false;
            // 
            // ucStatusNodeNETIn6
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn6, "ucStatusNodeNETIn6");
            this.ucStatusNodeNETIn6.Name = "ucStatusNodeNETIn6";
            this.ucStatusNodeNETIn6.Status = false;
            // 
            // ucStatusNodeNETIn7
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn7, "ucStatusNodeNETIn7");
            this.ucStatusNodeNETIn7.Name = "ucStatusNodeNETIn7";
            this.ucStatusNodeNETIn7.Status = false;
            // 
            // ucStatusNodeNETIn8
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn8, "ucStatusNodeNETIn8");
            this.ucStatusNodeNETIn8.Name = "ucStatusNodeNETIn8";
            this.ucStatusNodeNETIn8.Status = false;
            // 
            // ucStatusNodeNETIn9
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn9, "ucStatusNodeNETIn9");
            this.ucStatusNodeNETIn9.Name = "ucStatusNodeNETIn9";
            this.ucStatusNodeNETIn9.Status = false;
            // 
            // ucStatusNodeNETIn10
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn10, "ucStatusNodeNETIn10");
            this.ucStatusNodeNETIn10.Name = "ucStatusNodeNETIn10";
            this.ucStatusNodeNETIn10.Status = false;
            // 
            // ucStatusNodeNETIn11
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn11, "ucStatusNodeNETIn11");
            this.ucStatusNodeNETIn11.Name = "ucStatusNodeNETIn11";
            this.ucStatusNodeNETIn11.Status = false;
            // 
            // ucStatusNodeNETIn12
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn12, "ucStatusNodeNETIn12");
            this.ucStatusNodeNETIn12.Name = "ucStatusNodeNETIn12";
            this.ucStatusNodeNETIn12.Status = false;
            // 
            // ucStatusNodeNETIn13
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn13, "ucStatusNodeNETIn13");
            this.ucStatusNodeNETIn13.Name = "ucStatusNodeNETIn13";
            this.ucStatusNodeNETIn13.Status = false;
            // 
            // ucStatusNodeNETIn14
            // 
            resources.ApplyResources(this.ucStatusNodeNETIn14, "ucStatusNodeNETIn14");
            this.ucStatusNodeNETIn14.Name = "ucStatusNodeNETIn14";
            this.ucStatusNodeNETIn14.Status = false;
            // 
            // ucStatusNodeNETIn15
            // 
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
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut16);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut17);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut18);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut19);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut20);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut21);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut22);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut23);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut24);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut25);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut26);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut27);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut28);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut29);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut30);
            this.flowLayoutPanelNETOutput.Controls.Add(this.ucStatusNodeNETOut31);
            resources.ApplyResources(this.flowLayoutPanelNETOutput, "flowLayoutPanelNETOutput");
            this.flowLayoutPanelNETOutput.Name = "flowLayoutPanelNETOutput";
            // 
            // ucStatusNodeNETOut0
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut0, "ucStatusNodeNETOut0");
            this.ucStatusNodeNETOut0.Name = "ucStatusNodeNETOut0";
            this.ucStatusNodeNETOut0.Status = false;
            // 
            // ucStatusNodeNETOut1
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut1, "ucStatusNodeNETOut1");
            this.ucStatusNodeNETOut1.Name = "ucStatusNodeNETOut1";
            this.ucStatusNodeNETOut1.Status = false;
            // 
            // ucStatusNodeNETOut2
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut2, "ucStatusNodeNETOut2");
            this.ucStatusNodeNETOut2.Name = "ucStatusNodeNETOut2";
            this.ucStatusNodeNETOut2.Status = false;
            // 
            // ucStatusNodeNETOut3
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut3, "ucStatusNodeNETOut3");
            this.ucStatusNodeNETOut3.Name = "ucStatusNodeNETOut3";
            this.ucStatusNodeNETOut3.Status = false;
            // 
            // ucStatusNodeNETOut4
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut4, "ucStatusNodeNETOut4");
            this.ucStatusNodeNETOut4.Name = "ucStatusNodeNETOut4";
            this.ucStatusNodeNETOut4.Status = false;
            // 
            // ucStatusNodeNETOut5
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut5, "ucStatusNodeNETOut5");
            this.ucStatusNodeNETOut5.Name = "ucStatusNodeNETOut5";
            this.ucStatusNodeNETOut5.Status = false;
            // 
            // ucStatusNodeNETOut6
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut6, "ucStatusNodeNETOut6");
            this.ucStatusNodeNETOut6.Name = "ucStatusNodeNETOut6";
            this.ucStatusNodeNETOut6.Status = false;
            // 
            // ucStatusNodeNETOut7
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut7, "ucStatusNodeNETOut7");
            this.ucStatusNodeNETOut7.Name = "ucStatusNodeNETOut7";
            this.ucStatusNodeNETOut7.Status = false;
            // 
            // ucStatusNodeNETOut8
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut8, "ucStatusNodeNETOut8");
            this.ucStatusNodeNETOut8.Name = "ucStatusNodeNETOut8";
            this.ucStatusNodeNETOut8.Status = false;
            // 
            // ucStatusNodeNETOut9
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut9, "ucStatusNodeNETOut9");
            this.ucStatusNodeNETOut9.Name = "ucStatusNodeNETOut9";
            this.ucStatusNodeNETOut9.Status = false;
            // 
            // ucStatusNodeNETOut10
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut10, "ucStatusNodeNETOut10");
            this.ucStatusNodeNETOut10.Name = "ucStatusNodeNETOut10";
            this.ucStatusNodeNETOut10.Status = false;
            // 
            // ucStatusNodeNETOut11
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut11, "ucStatusNodeNETOut11");
            this.ucStatusNodeNETOut11.Name = "ucStatusNodeNETOut11";
            this.ucStatusNodeNETOut11.Status = false;
            // 
            // ucStatusNodeNETOut12
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut12, "ucStatusNodeNETOut12");
            this.ucStatusNodeNETOut12.Name = "ucStatusNodeNETOut12";
            this.ucStatusNodeNETOut12.Status = false;
            // 
            // ucStatusNodeNETOut13
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut13, "ucStatusNodeNETOut13");
            this.ucStatusNodeNETOut13.Name = "ucStatusNodeNETOut13";
            this.ucStatusNodeNETOut13.Status = false;
            // 
            // ucStatusNodeNETOut14
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut14, "ucStatusNodeNETOut14");
            this.ucStatusNodeNETOut14.Name = "ucStatusNodeNETOut14";
            this.ucStatusNodeNETOut14.Status = false;
            // 
            // ucStatusNodeNETOut15
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut15, "ucStatusNodeNETOut15");
            this.ucStatusNodeNETOut15.Name = "ucStatusNodeNETOut15";
            this.ucStatusNodeNETOut15.Status = false;
            // 
            // ucStatusNodeNETOut16
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut16, "ucStatusNodeNETOut16");
            this.ucStatusNodeNETOut16.Name = "ucStatusNodeNETOut16";
            this.ucStatusNodeNETOut16.Status = false;
            // 
            // ucStatusNodeNETOut17
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut17, "ucStatusNodeNETOut17");
            this.ucStatusNodeNETOut17.Name = "ucStatusNodeNETOut17";
            this.ucStatusNodeNETOut17.Status = false;
            // 
            // ucStatusNodeNETOut18
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut18, "ucStatusNodeNETOut18");
            this.ucStatusNodeNETOut18.Name = "ucStatusNodeNETOut18";
            this.ucStatusNodeNETOut18.Status = false;
            // 
            // ucStatusNodeNETOut19
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut19, "ucStatusNodeNETOut19");
            this.ucStatusNodeNETOut19.Name = "ucStatusNodeNETOut19";
            this.ucStatusNodeNETOut19.Status = false;
            // 
            // ucStatusNodeNETOut20
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut20, "ucStatusNodeNETOut20");
            this.ucStatusNodeNETOut20.Name = "ucStatusNodeNETOut20";
            this.ucStatusNodeNETOut20.Status = false;
            // 
            // ucStatusNodeNETOut21
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut21, "ucStatusNodeNETOut21");
            this.ucStatusNodeNETOut21.Name = "ucStatusNodeNETOut21";
            this.ucStatusNodeNETOut21.Status = false;
            // 
            // ucStatusNodeNETOut22
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut22, "ucStatusNodeNETOut22");
            this.ucStatusNodeNETOut22.Name = "ucStatusNodeNETOut22";
            this.ucStatusNodeNETOut22.Status = false;
            // 
            // ucStatusNodeNETOut23
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut23, "ucStatusNodeNETOut23");
            this.ucStatusNodeNETOut23.Name = "ucStatusNodeNETOut23";
            this.ucStatusNodeNETOut23.Status = false;
            // 
            // ucStatusNodeNETOut24
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut24, "ucStatusNodeNETOut24");
            this.ucStatusNodeNETOut24.Name = "ucStatusNodeNETOut24";
            this.ucStatusNodeNETOut24.Status = false;
            // 
            // ucStatusNodeNETOut25
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut25, "ucStatusNodeNETOut25");
            this.ucStatusNodeNETOut25.Name = "ucStatusNodeNETOut25";
            this.ucStatusNodeNETOut25.Status = false;
            // 
            // ucStatusNodeNETOut26
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut26, "ucStatusNodeNETOut26");
            this.ucStatusNodeNETOut26.Name = "ucStatusNodeNETOut26";
            this.ucStatusNodeNETOut26.Status = false;
            // 
            // ucStatusNodeNETOut27
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut27, "ucStatusNodeNETOut27");
            this.ucStatusNodeNETOut27.Name = "ucStatusNodeNETOut27";
            this.ucStatusNodeNETOut27.Status = false;
            // 
            // ucStatusNodeNETOut28
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut28, "ucStatusNodeNETOut28");
            this.ucStatusNodeNETOut28.Name = "ucStatusNodeNETOut28";
            this.ucStatusNodeNETOut28.Status = false;
            // 
            // ucStatusNodeNETOut29
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut29, "ucStatusNodeNETOut29");
            this.ucStatusNodeNETOut29.Name = "ucStatusNodeNETOut29";
            this.ucStatusNodeNETOut29.Status = false;
            // 
            // ucStatusNodeNETOut30
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut30, "ucStatusNodeNETOut30");
            this.ucStatusNodeNETOut30.Name = "ucStatusNodeNETOut30";
            this.ucStatusNodeNETOut30.Status = false;
            // 
            // ucStatusNodeNETOut31
            // 
            resources.ApplyResources(this.ucStatusNodeNETOut31, "ucStatusNodeNETOut31");
            this.ucStatusNodeNETOut31.Name = "ucStatusNodeNETOut31";
            this.ucStatusNodeNETOut31.Status = false;
            // 
            // groupBoxAnalogInput
            // 
            this.groupBoxAnalogInput.Controls.Add(this.labelAnalogName0);
            this.groupBoxAnalogInput.Controls.Add(this.labelAnalogUnit0);
            this.groupBoxAnalogInput.Controls.Add(this.labelAnalog0);
            resources.ApplyResources(this.groupBoxAnalogInput, "groupBoxAnalogInput");
            this.groupBoxAnalogInput.Name = "groupBoxAnalogInput";
            this.groupBoxAnalogInput.TabStop = false;
            // 
            // labelAnalogName0
            // 
            resources.ApplyResources(this.labelAnalogName0, "labelAnalogName0");
            this.labelAnalogName0.Name = "labelAnalogName0";
            // 
            // labelAnalogUnit0
            // 
            resources.ApplyResources(this.labelAnalogUnit0, "labelAnalogUnit0");
            this.labelAnalogUnit0.Name = "labelAnalogUnit0";
            // 
            // labelAnalog0
            // 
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
            // labelPosStatusUnit4
            // 
            resources.ApplyResources(this.labelPosStatusUnit4, "labelPosStatusUnit4");
            this.labelPosStatusUnit4.Name = "labelPosStatusUnit4";
            // 
            // labelPosStatus4
            // 
            resources.ApplyResources(this.labelPosStatus4, "labelPosStatus4");
            this.labelPosStatus4.AutoEllipsis = true;
            this.labelPosStatus4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus4.Name = "labelPosStatus4";
            // 
            // labelPosStatusName4
            // 
            resources.ApplyResources(this.labelPosStatusName4, "labelPosStatusName4");
            this.labelPosStatusName4.Name = "labelPosStatusName4";
            // 
            // labelPosStatusUnit3
            // 
            resources.ApplyResources(this.labelPosStatusUnit3, "labelPosStatusUnit3");
            this.labelPosStatusUnit3.Name = "labelPosStatusUnit3";
            // 
            // labelPosStatus3
            // 
            resources.ApplyResources(this.labelPosStatus3, "labelPosStatus3");
            this.labelPosStatus3.AutoEllipsis = true;
            this.labelPosStatus3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus3.Name = "labelPosStatus3";
            // 
            // labelPosStatusName3
            // 
            resources.ApplyResources(this.labelPosStatusName3, "labelPosStatusName3");
            this.labelPosStatusName3.Name = "labelPosStatusName3";
            // 
            // labelPosStatusUnit2
            // 
            resources.ApplyResources(this.labelPosStatusUnit2, "labelPosStatusUnit2");
            this.labelPosStatusUnit2.Name = "labelPosStatusUnit2";
            // 
            // labelPosStatus2
            // 
            resources.ApplyResources(this.labelPosStatus2, "labelPosStatus2");
            this.labelPosStatus2.AutoEllipsis = true;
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
            // ucStatusNodeIOIn0
            // 
            resources.ApplyResources(this.ucStatusNodeIOIn0, "ucStatusNodeIOIn0");
            this.ucStatusNodeIOIn0.Name = "ucStatusNodeIOIn0";
            this.ucStatusNodeIOIn0.Status = false;
            // 
            // ucStatusNodeIOIn1
            // 
            resources.ApplyResources(this.ucStatusNodeIOIn1, "ucStatusNodeIOIn1");
            this.ucStatusNodeIOIn1.Name = "ucStatusNodeIOIn1";
            this.ucStatusNodeIOIn1.Status = false;
            // 
            // ucStatusNodeIOIn2
            // 
            resources.ApplyResources(this.ucStatusNodeIOIn2, "ucStatusNodeIOIn2");
            this.ucStatusNodeIOIn2.Name = "ucStatusNodeIOIn2";
            this.ucStatusNodeIOIn2.Status = false;
            // 
            // ucStatusNodeIOIn3
            // 
            resources.ApplyResources(this.ucStatusNodeIOIn3, "ucStatusNodeIOIn3");
            this.ucStatusNodeIOIn3.Name = "ucStatusNodeIOIn3";
            this.ucStatusNodeIOIn3.Status = false;
            // 
            // ucStatusNodeIOIn4
            // 
            resources.ApplyResources(this.ucStatusNodeIOIn4, "ucStatusNodeIOIn4");
            this.ucStatusNodeIOIn4.Name = "ucStatusNodeIOIn4";
            this.ucStatusNodeIOIn4.Status = false;
            // 
            // ucStatusNodeIOIn5
            // 
            resources.ApplyResources(this.ucStatusNodeIOIn5, "ucStatusNodeIOIn5");
            this.ucStatusNodeIOIn5.Name = "ucStatusNodeIOIn5";
            this.ucStatusNodeIOIn5.Status = false;
            // 
            // ucStatusNodeIOIn6
            // 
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
            // 
            // labelPosStatusName2
            // 
            resources.ApplyResources(this.labelPosStatusName2, "labelPosStatusName2");
            this.labelPosStatusName2.Name = "labelPosStatusName2";
            // 
            // labelPosStatusUnit1
            // 
            resources.ApplyResources(this.labelPosStatusUnit1, "labelPosStatusUnit1");
            this.labelPosStatusUnit1.Name = "labelPosStatusUnit1";
            // 
            // labelPosStatusName1
            // 
            resources.ApplyResources(this.labelPosStatusName1, "labelPosStatusName1");
            this.labelPosStatusName1.Name = "labelPosStatusName1";
            // 
            // labelPosStatusUnit0
            // 
            resources.ApplyResources(this.labelPosStatusUnit0, "labelPosStatusUnit0");
            this.labelPosStatusUnit0.Name = "labelPosStatusUnit0";
            // 
            // labelPosStatus0
            // 
            resources.ApplyResources(this.labelPosStatus0, "labelPosStatus0");
            this.labelPosStatus0.AutoEllipsis = true;
            this.labelPosStatus0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus0.Name = "labelPosStatus0";
            // 
            // labelPosStatusName0
            // 
            resources.ApplyResources(this.labelPosStatusName0, "labelPosStatusName0");
            this.labelPosStatusName0.Name = "labelPosStatusName0";
            // 
            // labelPosStatus1
            // 
            resources.ApplyResources(this.labelPosStatus1, "labelPosStatus1");
            this.labelPosStatus1.AutoEllipsis = true;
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
            // 
            // labelPosStatusUnit5
            // 
            resources.ApplyResources(this.labelPosStatusUnit5, "labelPosStatusUnit5");
            this.labelPosStatusUnit5.Name = "labelPosStatusUnit5";
            // 
            // labelPosStatus5
            // 
            resources.ApplyResources(this.labelPosStatus5, "labelPosStatus5");
            this.labelPosStatus5.AutoEllipsis = true;
            this.labelPosStatus5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPosStatus5.Name = "labelPosStatus5";
            // 
            // labelPosStatusName5
            // 
            resources.ApplyResources(this.labelPosStatusName5, "labelPosStatusName5");
            this.labelPosStatusName5.Name = "labelPosStatusName5";
            // 
            // flowLayoutPanelIOOutput
            // 
            this.flowLayoutPanelIOOutput.Controls.Add(this.ucStatusNodeIOOut0);
            this.flowLayoutPanelIOOutput.Controls.Add(this.ucStatusNodeIOOut1);
            resources.ApplyResources(this.flowLayoutPanelIOOutput, "flowLayoutPanelIOOutput");
            this.flowLayoutPanelIOOutput.Name = "flowLayoutPanelIOOutput";
            // 
            // ucStatusNodeIOOut0
            // 
            resources.ApplyResources(this.ucStatusNodeIOOut0, "ucStatusNodeIOOut0");
            this.ucStatusNodeIOOut0.Name = "ucStatusNodeIOOut0";
            this.ucStatusNodeIOOut0.Status = false;
            // 
            // ucStatusNodeIOOut1
            // 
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
            // 
            // labelDriveTemperatureUnit
            // 
            resources.ApplyResources(this.labelDriveTemperatureUnit, "labelDriveTemperatureUnit");
            this.labelDriveTemperatureUnit.Name = "labelDriveTemperatureUnit";
            // 
            // labelDriveTemperature
            // 
            resources.ApplyResources(this.labelDriveTemperature, "labelDriveTemperature");
            this.labelDriveTemperature.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDriveTemperature.Name = "labelDriveTemperature";
            // 
            // labelDriveTemperatureName
            // 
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
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormStatusDrive_FormClosing);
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
        private UCStatusNode ucStatusNodeNETOut16;
        private UCStatusNode ucStatusNodeNETOut17;
        private UCStatusNode ucStatusNodeNETOut18;
        private UCStatusNode ucStatusNodeNETOut19;
        private UCStatusNode ucStatusNodeNETOut20;
        private UCStatusNode ucStatusNodeNETOut21;
        private UCStatusNode ucStatusNodeNETOut22;
        private UCStatusNode ucStatusNodeNETOut23;
        private UCStatusNode ucStatusNodeNETOut24;
        private UCStatusNode ucStatusNodeNETOut25;
        private UCStatusNode ucStatusNodeNETOut26;
        private UCStatusNode ucStatusNodeNETOut27;
        private UCStatusNode ucStatusNodeNETOut28;
        private UCStatusNode ucStatusNodeNETOut29;
        private UCStatusNode ucStatusNodeNETOut30;
        private UCStatusNode ucStatusNodeNETOut31;
    }
}
