namespace AlriNo
{
    partial class SubFormStatusInternalIO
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormStatusInternalIO));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusOUT0 = new AlriNo.UCStatusNode();
            this.ucStatusOUT1 = new AlriNo.UCStatusNode();
            this.ucStatusOUT2 = new AlriNo.UCStatusNode();
            this.ucStatusOUT3 = new AlriNo.UCStatusNode();
            this.ucStatusOUT4 = new AlriNo.UCStatusNode();
            this.ucStatusOUT5 = new AlriNo.UCStatusNode();
            this.ucStatusOUT6 = new AlriNo.UCStatusNode();
            this.ucStatusOUT7 = new AlriNo.UCStatusNode();
            this.ucStatusOUT8 = new AlriNo.UCStatusNode();
            this.ucStatusOUT9 = new AlriNo.UCStatusNode();
            this.ucStatusOUT10 = new AlriNo.UCStatusNode();
            this.ucStatusOUT11 = new AlriNo.UCStatusNode();
            this.ucStatusOUT12 = new AlriNo.UCStatusNode();
            this.ucStatusOUT13 = new AlriNo.UCStatusNode();
            this.ucStatusOUT14 = new AlriNo.UCStatusNode();
            this.ucStatusOUT15 = new AlriNo.UCStatusNode();
            this.ucStatusOUT16 = new AlriNo.UCStatusNode();
            this.ucStatusOUT17 = new AlriNo.UCStatusNode();
            this.ucStatusOUT18 = new AlriNo.UCStatusNode();
            this.ucStatusOUT19 = new AlriNo.UCStatusNode();
            this.ucStatusOUT20 = new AlriNo.UCStatusNode();
            this.ucStatusOUT21 = new AlriNo.UCStatusNode();
            this.ucStatusOUT22 = new AlriNo.UCStatusNode();
            this.ucStatusOUT23 = new AlriNo.UCStatusNode();
            this.ucStatusOUT24 = new AlriNo.UCStatusNode();
            this.ucStatusOUT25 = new AlriNo.UCStatusNode();
            this.ucStatusOUT26 = new AlriNo.UCStatusNode();
            this.ucStatusOUT27 = new AlriNo.UCStatusNode();
            this.ucStatusOUT28 = new AlriNo.UCStatusNode();
            this.ucStatusOUT29 = new AlriNo.UCStatusNode();
            this.ucStatusOUT30 = new AlriNo.UCStatusNode();
            this.ucStatusOUT31 = new AlriNo.UCStatusNode();
            this.ucStatusR0 = new AlriNo.UCStatusNode();
            this.ucStatusR1 = new AlriNo.UCStatusNode();
            this.ucStatusR2 = new AlriNo.UCStatusNode();
            this.ucStatusR3 = new AlriNo.UCStatusNode();
            this.ucStatusR4 = new AlriNo.UCStatusNode();
            this.ucStatusR5 = new AlriNo.UCStatusNode();
            this.ucStatusR6 = new AlriNo.UCStatusNode();
            this.ucStatusR7 = new AlriNo.UCStatusNode();
            this.ucStatusR8 = new AlriNo.UCStatusNode();
            this.ucStatusR9 = new AlriNo.UCStatusNode();
            this.ucStatusR10 = new AlriNo.UCStatusNode();
            this.groupBoxSignalStatus = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusIN0 = new AlriNo.UCStatusNode();
            this.ucStatusIN1 = new AlriNo.UCStatusNode();
            this.ucStatusIN2 = new AlriNo.UCStatusNode();
            this.ucStatusIN3 = new AlriNo.UCStatusNode();
            this.ucStatusIN4 = new AlriNo.UCStatusNode();
            this.ucStatusIN5 = new AlriNo.UCStatusNode();
            this.ucStatusIN6 = new AlriNo.UCStatusNode();
            this.ucStatusIN7 = new AlriNo.UCStatusNode();
            this.ucStatusIN8 = new AlriNo.UCStatusNode();
            this.ucStatusIN9 = new AlriNo.UCStatusNode();
            this.ucStatusIN10 = new AlriNo.UCStatusNode();
            this.ucStatusIN11 = new AlriNo.UCStatusNode();
            this.ucStatusIN12 = new AlriNo.UCStatusNode();
            this.ucStatusIN13 = new AlriNo.UCStatusNode();
            this.ucStatusIN14 = new AlriNo.UCStatusNode();
            this.ucStatusIN15 = new AlriNo.UCStatusNode();
            this.ucStatusR14 = new AlriNo.UCStatusNode();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ucStatusR11 = new AlriNo.UCStatusNode();
            this.ucStatusR12 = new AlriNo.UCStatusNode();
            this.ucStatusR13 = new AlriNo.UCStatusNode();
            this.ucStatusR15 = new AlriNo.UCStatusNode();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.groupBoxSignalStatus.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.flowLayoutPanel3);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT0);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT1);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT2);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT3);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT4);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT5);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT6);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT7);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT8);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT9);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT10);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT11);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT12);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT13);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT14);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT15);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT16);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT17);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT18);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT19);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT20);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT21);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT22);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT23);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT24);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT25);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT26);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT27);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT28);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT29);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT30);
            this.flowLayoutPanel3.Controls.Add(this.ucStatusOUT31);
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // ucStatusOUT0
            // 
            resources.ApplyResources(this.ucStatusOUT0, "ucStatusOUT0");
            this.ucStatusOUT0.Name = "ucStatusOUT0";
            this.ucStatusOUT0.Status = false;
            // 
            // ucStatusOUT1
            // 
            resources.ApplyResources(this.ucStatusOUT1, "ucStatusOUT1");
            this.ucStatusOUT1.Name = "ucStatusOUT1";
            this.ucStatusOUT1.Status = false;
            // 
            // ucStatusOUT2
            // 
            resources.ApplyResources(this.ucStatusOUT2, "ucStatusOUT2");
            this.ucStatusOUT2.Name = "ucStatusOUT2";
            this.ucStatusOUT2.Status = false;
            // 
            // ucStatusOUT3
            // 
            resources.ApplyResources(this.ucStatusOUT3, "ucStatusOUT3");
            this.ucStatusOUT3.Name = "ucStatusOUT3";
            this.ucStatusOUT3.Status = false;
            // 
            // ucStatusOUT4
            // 
            resources.ApplyResources(this.ucStatusOUT4, "ucStatusOUT4");
            this.ucStatusOUT4.Name = "ucStatusOUT4";
            this.ucStatusOUT4.Status = false;
            // 
            // ucStatusOUT5
            // 
            resources.ApplyResources(this.ucStatusOUT5, "ucStatusOUT5");
            this.ucStatusOUT5.Name = "ucStatusOUT5";
            this.ucStatusOUT5.Status = false;
            // 
            // ucStatusOUT6
            // 
            resources.ApplyResources(this.ucStatusOUT6, "ucStatusOUT6");
            this.ucStatusOUT6.Name = "ucStatusOUT6";
            this.ucStatusOUT6.Status = false;
            // 
            // ucStatusOUT7
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.ucStatusOUT7, true);
            resources.ApplyResources(this.ucStatusOUT7, "ucStatusOUT7");
            this.ucStatusOUT7.Name = "ucStatusOUT7";
            this.ucStatusOUT7.Status = false;
            // 
            // ucStatusOUT8
            // 
            resources.ApplyResources(this.ucStatusOUT8, "ucStatusOUT8");
            this.ucStatusOUT8.Name = "ucStatusOUT8";
            this.ucStatusOUT8.Status = false;
            // 
            // ucStatusOUT9
            // 
            resources.ApplyResources(this.ucStatusOUT9, "ucStatusOUT9");
            this.ucStatusOUT9.Name = "ucStatusOUT9";
            this.ucStatusOUT9.Status = false;
            // 
            // ucStatusOUT10
            // 
            resources.ApplyResources(this.ucStatusOUT10, "ucStatusOUT10");
            this.ucStatusOUT10.Name = "ucStatusOUT10";
            this.ucStatusOUT10.Status = false;
            // 
            // ucStatusOUT11
            // 
            resources.ApplyResources(this.ucStatusOUT11, "ucStatusOUT11");
            this.ucStatusOUT11.Name = "ucStatusOUT11";
            this.ucStatusOUT11.Status = false;
            // 
            // ucStatusOUT12
            // 
            resources.ApplyResources(this.ucStatusOUT12, "ucStatusOUT12");
            this.ucStatusOUT12.Name = "ucStatusOUT12";
            this.ucStatusOUT12.Status = false;
            // 
            // ucStatusOUT13
            // 
            resources.ApplyResources(this.ucStatusOUT13, "ucStatusOUT13");
            this.ucStatusOUT13.Name = "ucStatusOUT13";
            this.ucStatusOUT13.Status = false;
            // 
            // ucStatusOUT14
            // 
            resources.ApplyResources(this.ucStatusOUT14, "ucStatusOUT14");
            this.ucStatusOUT14.Name = "ucStatusOUT14";
            this.ucStatusOUT14.Status = false;
            // 
            // ucStatusOUT15
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.ucStatusOUT15, true);
            resources.ApplyResources(this.ucStatusOUT15, "ucStatusOUT15");
            this.ucStatusOUT15.Name = "ucStatusOUT15";
            this.ucStatusOUT15.Status = false;
            // 
            // ucStatusOUT16
            // 
            resources.ApplyResources(this.ucStatusOUT16, "ucStatusOUT16");
            this.ucStatusOUT16.Name = "ucStatusOUT16";
            this.ucStatusOUT16.Status = false;
            // 
            // ucStatusOUT17
            // 
            resources.ApplyResources(this.ucStatusOUT17, "ucStatusOUT17");
            this.ucStatusOUT17.Name = "ucStatusOUT17";
            this.ucStatusOUT17.Status = false;
            // 
            // ucStatusOUT18
            // 
            resources.ApplyResources(this.ucStatusOUT18, "ucStatusOUT18");
            this.ucStatusOUT18.Name = "ucStatusOUT18";
            this.ucStatusOUT18.Status = false;
            // 
            // ucStatusOUT19
            // 
            resources.ApplyResources(this.ucStatusOUT19, "ucStatusOUT19");
            this.ucStatusOUT19.Name = "ucStatusOUT19";
            this.ucStatusOUT19.Status = false;
            // 
            // ucStatusOUT20
            // 
            resources.ApplyResources(this.ucStatusOUT20, "ucStatusOUT20");
            this.ucStatusOUT20.Name = "ucStatusOUT20";
            this.ucStatusOUT20.Status = false;
            // 
            // ucStatusOUT21
            // 
            resources.ApplyResources(this.ucStatusOUT21, "ucStatusOUT21");
            this.ucStatusOUT21.Name = "ucStatusOUT21";
            this.ucStatusOUT21.Status = false;
            // 
            // ucStatusOUT22
            // 
            resources.ApplyResources(this.ucStatusOUT22, "ucStatusOUT22");
            this.ucStatusOUT22.Name = "ucStatusOUT22";
            this.ucStatusOUT22.Status = false;
            // 
            // ucStatusOUT23
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.ucStatusOUT23, true);
            resources.ApplyResources(this.ucStatusOUT23, "ucStatusOUT23");
            this.ucStatusOUT23.Name = "ucStatusOUT23";
            this.ucStatusOUT23.Status = false;
            // 
            // ucStatusOUT24
            // 
            resources.ApplyResources(this.ucStatusOUT24, "ucStatusOUT24");
            this.ucStatusOUT24.Name = "ucStatusOUT24";
            this.ucStatusOUT24.Status = false;
            // 
            // ucStatusOUT25
            // 
            resources.ApplyResources(this.ucStatusOUT25, "ucStatusOUT25");
            this.ucStatusOUT25.Name = "ucStatusOUT25";
            this.ucStatusOUT25.Status = false;
            // 
            // ucStatusOUT26
            // 
            resources.ApplyResources(this.ucStatusOUT26, "ucStatusOUT26");
            this.ucStatusOUT26.Name = "ucStatusOUT26";
            this.ucStatusOUT26.Status = false;
            // 
            // ucStatusOUT27
            // 
            resources.ApplyResources(this.ucStatusOUT27, "ucStatusOUT27");
            this.ucStatusOUT27.Name = "ucStatusOUT27";
            this.ucStatusOUT27.Status = false;
            // 
            // ucStatusOUT28
            // 
            resources.ApplyResources(this.ucStatusOUT28, "ucStatusOUT28");
            this.ucStatusOUT28.Name = "ucStatusOUT28";
            this.ucStatusOUT28.Status = false;
            // 
            // ucStatusOUT29
            // 
            resources.ApplyResources(this.ucStatusOUT29, "ucStatusOUT29");
            this.ucStatusOUT29.Name = "ucStatusOUT29";
            this.ucStatusOUT29.Status = false;
            // 
            // ucStatusOUT30
            // 
            resources.ApplyResources(this.ucStatusOUT30, "ucStatusOUT30");
            this.ucStatusOUT30.Name = "ucStatusOUT30";
            this.ucStatusOUT30.Status = false;
            // 
            // ucStatusOUT31
            // 
            this.flowLayoutPanel3.SetFlowBreak(this.ucStatusOUT31, true);
            resources.ApplyResources(this.ucStatusOUT31, "ucStatusOUT31");
            this.ucStatusOUT31.Name = "ucStatusOUT31";
            this.ucStatusOUT31.Status = false;
            // 
            // ucStatusR0
            // 
            resources.ApplyResources(this.ucStatusR0, "ucStatusR0");
            this.ucStatusR0.Name = "ucStatusR0";
            this.ucStatusR0.Status = false;
            // 
            // ucStatusR1
            // 
            resources.ApplyResources(this.ucStatusR1, "ucStatusR1");
            this.ucStatusR1.Name = "ucStatusR1";
            this.ucStatusR1.Status = false;
            // 
            // ucStatusR2
            // 
            resources.ApplyResources(this.ucStatusR2, "ucStatusR2");
            this.ucStatusR2.Name = "ucStatusR2";
            this.ucStatusR2.Status = false;
            // 
            // ucStatusR3
            // 
            resources.ApplyResources(this.ucStatusR3, "ucStatusR3");
            this.ucStatusR3.Name = "ucStatusR3";
            this.ucStatusR3.Status = false;
            // 
            // ucStatusR4
            // 
            resources.ApplyResources(this.ucStatusR4, "ucStatusR4");
            this.ucStatusR4.Name = "ucStatusR4";
            this.ucStatusR4.Status = false;
            // 
            // ucStatusR5
            // 
            resources.ApplyResources(this.ucStatusR5, "ucStatusR5");
            this.ucStatusR5.Name = "ucStatusR5";
            this.ucStatusR5.Status = false;
            // 
            // ucStatusR6
            // 
            resources.ApplyResources(this.ucStatusR6, "ucStatusR6");
            this.ucStatusR6.Name = "ucStatusR6";
            this.ucStatusR6.Status = false;
            // 
            // ucStatusR7
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.ucStatusR7, true);
            resources.ApplyResources(this.ucStatusR7, "ucStatusR7");
            this.ucStatusR7.Name = "ucStatusR7";
            this.ucStatusR7.Status = false;
            // 
            // ucStatusR8
            // 
            resources.ApplyResources(this.ucStatusR8, "ucStatusR8");
            this.ucStatusR8.Name = "ucStatusR8";
            this.ucStatusR8.Status = false;
            // 
            // ucStatusR9
            // 
            resources.ApplyResources(this.ucStatusR9, "ucStatusR9");
            this.ucStatusR9.Name = "ucStatusR9";
            this.ucStatusR9.Status = false;
            // 
            // ucStatusR10
            // 
            resources.ApplyResources(this.ucStatusR10, "ucStatusR10");
            this.ucStatusR10.Name = "ucStatusR10";
            this.ucStatusR10.Status = false;
            // 
            // groupBoxSignalStatus
            // 
            this.groupBoxSignalStatus.Controls.Add(this.flowLayoutPanel2);
            resources.ApplyResources(this.groupBoxSignalStatus, "groupBoxSignalStatus");
            this.groupBoxSignalStatus.Name = "groupBoxSignalStatus";
            this.groupBoxSignalStatus.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN0);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN1);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN2);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN3);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN4);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN5);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN6);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN7);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN8);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN9);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN10);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN11);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN12);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN13);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN14);
            this.flowLayoutPanel2.Controls.Add(this.ucStatusIN15);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // ucStatusIN0
            // 
            resources.ApplyResources(this.ucStatusIN0, "ucStatusIN0");
            this.ucStatusIN0.Name = "ucStatusIN0";
            this.ucStatusIN0.Status = false;
            // 
            // ucStatusIN1
            // 
            resources.ApplyResources(this.ucStatusIN1, "ucStatusIN1");
            this.ucStatusIN1.Name = "ucStatusIN1";
            this.ucStatusIN1.Status = false;
            // 
            // ucStatusIN2
            // 
            resources.ApplyResources(this.ucStatusIN2, "ucStatusIN2");
            this.ucStatusIN2.Name = "ucStatusIN2";
            this.ucStatusIN2.Status = false;
            // 
            // ucStatusIN3
            // 
            resources.ApplyResources(this.ucStatusIN3, "ucStatusIN3");
            this.ucStatusIN3.Name = "ucStatusIN3";
            this.ucStatusIN3.Status = false;
            // 
            // ucStatusIN4
            // 
            resources.ApplyResources(this.ucStatusIN4, "ucStatusIN4");
            this.ucStatusIN4.Name = "ucStatusIN4";
            this.ucStatusIN4.Status = false;
            // 
            // ucStatusIN5
            // 
            resources.ApplyResources(this.ucStatusIN5, "ucStatusIN5");
            this.ucStatusIN5.Name = "ucStatusIN5";
            this.ucStatusIN5.Status = false;
            // 
            // ucStatusIN6
            // 
            resources.ApplyResources(this.ucStatusIN6, "ucStatusIN6");
            this.ucStatusIN6.Name = "ucStatusIN6";
            this.ucStatusIN6.Status = false;
            // 
            // ucStatusIN7
            // 
            this.flowLayoutPanel2.SetFlowBreak(this.ucStatusIN7, true);
            resources.ApplyResources(this.ucStatusIN7, "ucStatusIN7");
            this.ucStatusIN7.Name = "ucStatusIN7";
            this.ucStatusIN7.Status = false;
            // 
            // ucStatusIN8
            // 
            resources.ApplyResources(this.ucStatusIN8, "ucStatusIN8");
            this.ucStatusIN8.Name = "ucStatusIN8";
            this.ucStatusIN8.Status = false;
            // 
            // ucStatusIN9
            // 
            resources.ApplyResources(this.ucStatusIN9, "ucStatusIN9");
            this.ucStatusIN9.Name = "ucStatusIN9";
            this.ucStatusIN9.Status = false;
            // 
            // ucStatusIN10
            // 
            resources.ApplyResources(this.ucStatusIN10, "ucStatusIN10");
            this.ucStatusIN10.Name = "ucStatusIN10";
            this.ucStatusIN10.Status = false;
            // 
            // ucStatusIN11
            // 
            resources.ApplyResources(this.ucStatusIN11, "ucStatusIN11");
            this.ucStatusIN11.Name = "ucStatusIN11";
            this.ucStatusIN11.Status = false;
            // 
            // ucStatusIN12
            // 
            resources.ApplyResources(this.ucStatusIN12, "ucStatusIN12");
            this.ucStatusIN12.Name = "ucStatusIN12";
            this.ucStatusIN12.Status = false;
            // 
            // ucStatusIN13
            // 
            resources.ApplyResources(this.ucStatusIN13, "ucStatusIN13");
            this.ucStatusIN13.Name = "ucStatusIN13";
            this.ucStatusIN13.Status = false;
            // 
            // ucStatusIN14
            // 
            resources.ApplyResources(this.ucStatusIN14, "ucStatusIN14");
            this.ucStatusIN14.Name = "ucStatusIN14";
            this.ucStatusIN14.Status = false;
            // 
            // ucStatusIN15
            // 
            this.flowLayoutPanel2.SetFlowBreak(this.ucStatusIN15, true);
            resources.ApplyResources(this.ucStatusIN15, "ucStatusIN15");
            this.ucStatusIN15.Name = "ucStatusIN15";
            this.ucStatusIN15.Status = false;
            // 
            // ucStatusR14
            // 
            resources.ApplyResources(this.ucStatusR14, "ucStatusR14");
            this.ucStatusR14.Name = "ucStatusR14";
            this.ucStatusR14.Status = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR0);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR1);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR2);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR3);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR4);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR5);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR6);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR7);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR8);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR9);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR10);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR11);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR12);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR13);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR14);
            this.flowLayoutPanel1.Controls.Add(this.ucStatusR15);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ucStatusR11
            // 
            resources.ApplyResources(this.ucStatusR11, "ucStatusR11");
            this.ucStatusR11.Name = "ucStatusR11";
            this.ucStatusR11.Status = false;
            // 
            // ucStatusR12
            // 
            resources.ApplyResources(this.ucStatusR12, "ucStatusR12");
            this.ucStatusR12.Name = "ucStatusR12";
            this.ucStatusR12.Status = false;
            // 
            // ucStatusR13
            // 
            resources.ApplyResources(this.ucStatusR13, "ucStatusR13");
            this.ucStatusR13.Name = "ucStatusR13";
            this.ucStatusR13.Status = false;
            // 
            // ucStatusR15
            // 
            this.flowLayoutPanel1.SetFlowBreak(this.ucStatusR15, true);
            resources.ApplyResources(this.ucStatusR15, "ucStatusR15");
            this.ucStatusR15.Name = "ucStatusR15";
            this.ucStatusR15.Status = false;
            // 
            // SubFormStatusInternalIO
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBoxSignalStatus);
            this.Controls.Add(this.groupBox1);
            this.Name = "SubFormStatusInternalIO";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SubFormInternalIOMonitor_Load);
            this.groupBox2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.groupBoxSignalStatus.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private UCStatusNode ucStatusOUT0;
        private UCStatusNode ucStatusOUT1;
        private UCStatusNode ucStatusOUT2;
        private UCStatusNode ucStatusOUT4;
        private UCStatusNode ucStatusOUT5;
        private UCStatusNode ucStatusOUT6;
        private UCStatusNode ucStatusOUT7;
        private UCStatusNode ucStatusOUT8;
        private UCStatusNode ucStatusOUT9;
        private UCStatusNode ucStatusOUT10;
        private UCStatusNode ucStatusOUT11;
        private UCStatusNode ucStatusOUT12;
        private UCStatusNode ucStatusOUT13;
        private UCStatusNode ucStatusOUT14;
        private UCStatusNode ucStatusOUT15;
        private UCStatusNode ucStatusOUT16;
        private UCStatusNode ucStatusOUT17;
        private UCStatusNode ucStatusR0;
        private UCStatusNode ucStatusR1;
        private UCStatusNode ucStatusR2;
        private UCStatusNode ucStatusR3;
        private UCStatusNode ucStatusR4;
        private UCStatusNode ucStatusR5;
        private UCStatusNode ucStatusR6;
        private UCStatusNode ucStatusR7;
        private UCStatusNode ucStatusR8;
        private UCStatusNode ucStatusR9;
        private UCStatusNode ucStatusR10;
        private System.Windows.Forms.GroupBox groupBoxSignalStatus;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private UCStatusNode ucStatusIN0;
        private UCStatusNode ucStatusIN1;
        private UCStatusNode ucStatusIN2;
        private UCStatusNode ucStatusIN4;
        private UCStatusNode ucStatusIN5;
        private UCStatusNode ucStatusIN6;
        private UCStatusNode ucStatusIN7;
        private UCStatusNode ucStatusIN8;
        private UCStatusNode ucStatusIN9;
        private UCStatusNode ucStatusIN10;
        private UCStatusNode ucStatusR14;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private UCStatusNode ucStatusR11;
        private UCStatusNode ucStatusR12;
        private UCStatusNode ucStatusR13;
        private UCStatusNode ucStatusR15;
        private UCStatusNode ucStatusOUT3;
        private UCStatusNode ucStatusOUT18;
        private UCStatusNode ucStatusOUT19;
        private UCStatusNode ucStatusOUT20;
        private UCStatusNode ucStatusOUT21;
        private UCStatusNode ucStatusOUT22;
        private UCStatusNode ucStatusOUT23;
        private UCStatusNode ucStatusOUT24;
        private UCStatusNode ucStatusOUT25;
        private UCStatusNode ucStatusOUT26;
        private UCStatusNode ucStatusOUT27;
        private UCStatusNode ucStatusOUT28;
        private UCStatusNode ucStatusOUT29;
        private UCStatusNode ucStatusOUT30;
        private UCStatusNode ucStatusOUT31;
        private UCStatusNode ucStatusIN3;
        private UCStatusNode ucStatusIN11;
        private UCStatusNode ucStatusIN12;
        private UCStatusNode ucStatusIN13;
        private UCStatusNode ucStatusIN14;
        private UCStatusNode ucStatusIN15;
    }
}
