namespace AlriNo
{
    partial class UC16bitData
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxValue = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelBits = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonExpand = new System.Windows.Forms.Button();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.labelValueTitle = new System.Windows.Forms.Label();
            this.picObject = new System.Windows.Forms.PictureBox();
            this.ucStatusNodeStatus00 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus01 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus02 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus03 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus04 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus05 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus06 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus07 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus08 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus09 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus10 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus11 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus12 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus13 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus14 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus15 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus16 = new AlriNo.UCStatusNode();
            this.ucStatusNodeStatus17 = new AlriNo.UCStatusNode();
            this.groupBoxValue.SuspendLayout();
            this.flowLayoutPanelBits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxValue
            // 
            this.groupBoxValue.Controls.Add(this.flowLayoutPanelBits);
            this.groupBoxValue.Controls.Add(this.buttonExpand);
            this.groupBoxValue.Controls.Add(this.textBoxValue);
            this.groupBoxValue.Controls.Add(this.labelValueTitle);
            this.groupBoxValue.Controls.Add(this.picObject);
            this.groupBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxValue.Location = new System.Drawing.Point(0, 0);
            this.groupBoxValue.Name = "groupBoxValue";
            this.groupBoxValue.Size = new System.Drawing.Size(200, 430);
            this.groupBoxValue.TabIndex = 0;
            this.groupBoxValue.TabStop = false;
            this.groupBoxValue.Text = "Name";
            // 
            // flowLayoutPanelBits
            // 
            this.flowLayoutPanelBits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus00);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus01);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus02);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus03);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus04);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus05);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus06);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus07);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus08);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus09);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus10);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus11);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus12);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus13);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus14);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus15);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus16);
            this.flowLayoutPanelBits.Controls.Add(this.ucStatusNodeStatus17);
            this.flowLayoutPanelBits.Location = new System.Drawing.Point(10, 43);
            this.flowLayoutPanelBits.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelBits.Name = "flowLayoutPanelBits";
            this.flowLayoutPanelBits.Size = new System.Drawing.Size(184, 381);
            this.flowLayoutPanelBits.TabIndex = 3;
            // 
            // buttonExpand
            // 
            this.buttonExpand.Image = global::AlriNo.Properties.Resources.arrow_up;
            this.buttonExpand.Location = new System.Drawing.Point(173, 17);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(21, 21);
            this.buttonExpand.TabIndex = 2;
            this.buttonExpand.UseVisualStyleBackColor = true;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new System.Drawing.Point(81, 17);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.ReadOnly = true;
            this.textBoxValue.Size = new System.Drawing.Size(86, 21);
            this.textBoxValue.TabIndex = 1;
            this.textBoxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelValueTitle
            // 
            this.labelValueTitle.Location = new System.Drawing.Point(30, 18);
            this.labelValueTitle.Name = "labelValueTitle";
            this.labelValueTitle.Size = new System.Drawing.Size(45, 20);
            this.labelValueTitle.TabIndex = 0;
            this.labelValueTitle.Text = "Value";
            this.labelValueTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picObject
            // 
            this.picObject.Location = new System.Drawing.Point(3, 17);
            this.picObject.Name = "picObject";
            this.picObject.Size = new System.Drawing.Size(21, 21);
            this.picObject.TabIndex = 0;
            this.picObject.TabStop = false;
            // 
            // ucStatusNodeStatus00
            // 
            this.ucStatusNodeStatus00.Location = new System.Drawing.Point(1, 1);
            this.ucStatusNodeStatus00.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus00.Name = "ucStatusNodeStatus00";
            this.ucStatusNodeStatus00.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus00.Status = false;
            this.ucStatusNodeStatus00.TabIndex = 0;
            // 
            // ucStatusNodeStatus01
            // 
            this.ucStatusNodeStatus01.Location = new System.Drawing.Point(1, 22);
            this.ucStatusNodeStatus01.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus01.Name = "ucStatusNodeStatus01";
            this.ucStatusNodeStatus01.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus01.Status = false;
            this.ucStatusNodeStatus01.TabIndex = 1;
            // 
            // ucStatusNodeStatus02
            // 
            this.ucStatusNodeStatus02.Location = new System.Drawing.Point(1, 43);
            this.ucStatusNodeStatus02.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus02.Name = "ucStatusNodeStatus02";
            this.ucStatusNodeStatus02.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus02.Status = false;
            this.ucStatusNodeStatus02.TabIndex = 2;
            // 
            // ucStatusNodeStatus03
            // 
            this.ucStatusNodeStatus03.Location = new System.Drawing.Point(1, 64);
            this.ucStatusNodeStatus03.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus03.Name = "ucStatusNodeStatus03";
            this.ucStatusNodeStatus03.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus03.Status = false;
            this.ucStatusNodeStatus03.TabIndex = 3;
            // 
            // ucStatusNodeStatus04
            // 
            this.ucStatusNodeStatus04.Location = new System.Drawing.Point(1, 85);
            this.ucStatusNodeStatus04.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus04.Name = "ucStatusNodeStatus04";
            this.ucStatusNodeStatus04.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus04.Status = false;
            this.ucStatusNodeStatus04.TabIndex = 4;
            // 
            // ucStatusNodeStatus05
            // 
            this.ucStatusNodeStatus05.Location = new System.Drawing.Point(1, 106);
            this.ucStatusNodeStatus05.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus05.Name = "ucStatusNodeStatus05";
            this.ucStatusNodeStatus05.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus05.Status = false;
            this.ucStatusNodeStatus05.TabIndex = 5;
            // 
            // ucStatusNodeStatus06
            // 
            this.ucStatusNodeStatus06.Location = new System.Drawing.Point(1, 127);
            this.ucStatusNodeStatus06.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus06.Name = "ucStatusNodeStatus06";
            this.ucStatusNodeStatus06.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus06.Status = false;
            this.ucStatusNodeStatus06.TabIndex = 6;
            // 
            // ucStatusNodeStatus07
            // 
            this.ucStatusNodeStatus07.Location = new System.Drawing.Point(1, 148);
            this.ucStatusNodeStatus07.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus07.Name = "ucStatusNodeStatus07";
            this.ucStatusNodeStatus07.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus07.Status = false;
            this.ucStatusNodeStatus07.TabIndex = 7;
            // 
            // ucStatusNodeStatus08
            // 
            this.ucStatusNodeStatus08.Location = new System.Drawing.Point(1, 169);
            this.ucStatusNodeStatus08.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus08.Name = "ucStatusNodeStatus08";
            this.ucStatusNodeStatus08.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus08.Status = false;
            this.ucStatusNodeStatus08.TabIndex = 8;
            // 
            // ucStatusNodeStatus09
            // 
            this.ucStatusNodeStatus09.Location = new System.Drawing.Point(1, 190);
            this.ucStatusNodeStatus09.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus09.Name = "ucStatusNodeStatus09";
            this.ucStatusNodeStatus09.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus09.Status = false;
            this.ucStatusNodeStatus09.TabIndex = 9;
            // 
            // ucStatusNodeStatus10
            // 
            this.ucStatusNodeStatus10.Location = new System.Drawing.Point(1, 211);
            this.ucStatusNodeStatus10.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus10.Name = "ucStatusNodeStatus10";
            this.ucStatusNodeStatus10.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus10.Status = false;
            this.ucStatusNodeStatus10.TabIndex = 10;
            // 
            // ucStatusNodeStatus11
            // 
            this.ucStatusNodeStatus11.Location = new System.Drawing.Point(1, 232);
            this.ucStatusNodeStatus11.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus11.Name = "ucStatusNodeStatus11";
            this.ucStatusNodeStatus11.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus11.Status = false;
            this.ucStatusNodeStatus11.TabIndex = 11;
            // 
            // ucStatusNodeStatus12
            // 
            this.ucStatusNodeStatus12.Location = new System.Drawing.Point(1, 253);
            this.ucStatusNodeStatus12.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus12.Name = "ucStatusNodeStatus12";
            this.ucStatusNodeStatus12.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus12.Status = false;
            this.ucStatusNodeStatus12.TabIndex = 12;
            // 
            // ucStatusNodeStatus13
            // 
            this.ucStatusNodeStatus13.Location = new System.Drawing.Point(1, 274);
            this.ucStatusNodeStatus13.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus13.Name = "ucStatusNodeStatus13";
            this.ucStatusNodeStatus13.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus13.Status = false;
            this.ucStatusNodeStatus13.TabIndex = 13;
            // 
            // ucStatusNodeStatus14
            // 
            this.ucStatusNodeStatus14.Location = new System.Drawing.Point(1, 295);
            this.ucStatusNodeStatus14.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus14.Name = "ucStatusNodeStatus14";
            this.ucStatusNodeStatus14.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus14.Status = false;
            this.ucStatusNodeStatus14.TabIndex = 14;
            // 
            // ucStatusNodeStatus15
            // 
            this.ucStatusNodeStatus15.Location = new System.Drawing.Point(1, 316);
            this.ucStatusNodeStatus15.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus15.Name = "ucStatusNodeStatus15";
            this.ucStatusNodeStatus15.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus15.Status = false;
            this.ucStatusNodeStatus15.TabIndex = 15;
            // 
            // ucStatusNodeStatus16
            // 
            this.ucStatusNodeStatus16.Location = new System.Drawing.Point(1, 337);
            this.ucStatusNodeStatus16.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus16.Name = "ucStatusNodeStatus16";
            this.ucStatusNodeStatus16.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus16.Status = false;
            this.ucStatusNodeStatus16.TabIndex = 16;
            // 
            // ucStatusNodeStatus17
            // 
            this.ucStatusNodeStatus17.Location = new System.Drawing.Point(1, 358);
            this.ucStatusNodeStatus17.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.ucStatusNodeStatus17.Name = "ucStatusNodeStatus17";
            this.ucStatusNodeStatus17.Size = new System.Drawing.Size(175, 20);
            this.ucStatusNodeStatus17.Status = false;
            this.ucStatusNodeStatus17.TabIndex = 17;
            // 
            // UC16bitData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxValue);
            this.Name = "UC16bitData";
            this.Size = new System.Drawing.Size(200, 430);
            this.VisibleChanged += new System.EventHandler(this.UC16bitData_VisibleChanged);
            this.groupBoxValue.ResumeLayout(false);
            this.groupBoxValue.PerformLayout();
            this.flowLayoutPanelBits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxValue;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelBits;
        private UCStatusNode ucStatusNodeStatus00;
        private System.Windows.Forms.Button buttonExpand;
        private System.Windows.Forms.TextBox textBoxValue;
        private System.Windows.Forms.Label labelValueTitle;
        private System.Windows.Forms.PictureBox picObject;
        private UCStatusNode ucStatusNodeStatus01;
        private UCStatusNode ucStatusNodeStatus02;
        private UCStatusNode ucStatusNodeStatus03;
        private UCStatusNode ucStatusNodeStatus04;
        private UCStatusNode ucStatusNodeStatus05;
        private UCStatusNode ucStatusNodeStatus06;
        private UCStatusNode ucStatusNodeStatus07;
        private UCStatusNode ucStatusNodeStatus08;
        private UCStatusNode ucStatusNodeStatus09;
        private UCStatusNode ucStatusNodeStatus10;
        private UCStatusNode ucStatusNodeStatus11;
        private UCStatusNode ucStatusNodeStatus12;
        private UCStatusNode ucStatusNodeStatus13;
        private UCStatusNode ucStatusNodeStatus14;
        private UCStatusNode ucStatusNodeStatus15;
        private UCStatusNode ucStatusNodeStatus16;
        private UCStatusNode ucStatusNodeStatus17;
    }
}
