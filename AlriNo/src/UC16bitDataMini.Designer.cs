namespace AlriNo
{
    partial class UC16bitDataMini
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
            this.buttonExpand = new System.Windows.Forms.Button();
            this.labelValueTitle = new System.Windows.Forms.Label();
            this.picObject = new System.Windows.Forms.PictureBox();
            this.groupBoxValue = new System.Windows.Forms.GroupBox();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).BeginInit();
            this.groupBoxValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonExpand
            // 
            this.buttonExpand.Image = global::AlriNo.Properties.Resources.arrow_down;
            this.buttonExpand.Location = new System.Drawing.Point(173, 17);
            this.buttonExpand.Name = "buttonExpand";
            this.buttonExpand.Size = new System.Drawing.Size(21, 21);
            this.buttonExpand.TabIndex = 2;
            this.buttonExpand.UseVisualStyleBackColor = true;
            this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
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
            // groupBoxValue
            // 
            this.groupBoxValue.Controls.Add(this.buttonExpand);
            this.groupBoxValue.Controls.Add(this.textBoxValue);
            this.groupBoxValue.Controls.Add(this.labelValueTitle);
            this.groupBoxValue.Controls.Add(this.picObject);
            this.groupBoxValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxValue.Location = new System.Drawing.Point(0, 0);
            this.groupBoxValue.Name = "groupBoxValue";
            this.groupBoxValue.Size = new System.Drawing.Size(200, 46);
            this.groupBoxValue.TabIndex = 0;
            this.groupBoxValue.TabStop = false;
            this.groupBoxValue.Text = "Name";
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
            // UC16bitDataMini
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxValue);
            this.Name = "UC16bitDataMini";
            this.Size = new System.Drawing.Size(200, 46);
            this.VisibleChanged += new System.EventHandler(this.UC16bitDataMini_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picObject)).EndInit();
            this.groupBoxValue.ResumeLayout(false);
            this.groupBoxValue.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonExpand;
        private System.Windows.Forms.Label labelValueTitle;
        private System.Windows.Forms.PictureBox picObject;
        private System.Windows.Forms.GroupBox groupBoxValue;
        private System.Windows.Forms.TextBox textBoxValue;
    }
}
