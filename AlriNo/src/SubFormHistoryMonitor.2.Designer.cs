namespace AlriNo
{
    partial class SubFormHistoryMonitor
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormHistoryMonitor));
            this.groupBoxPresent = new System.Windows.Forms.GroupBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.labelPresentCode = new System.Windows.Forms.Label();
            this.labelPresentTitle = new System.Windows.Forms.Label();
            this.groupBoxHistory = new System.Windows.Forms.GroupBox();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonClearHistory = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBoxMeasure = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxCause = new System.Windows.Forms.TextBox();
            this.listViewHistory = new System.Windows.Forms.ListView();
            this.groupBoxPresent.SuspendLayout();
            this.groupBoxHistory.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPresent
            // 
            this.groupBoxPresent.Controls.Add(this.buttonReset);
            this.groupBoxPresent.Controls.Add(this.labelPresentCode);
            this.groupBoxPresent.Controls.Add(this.labelPresentTitle);
            resources.ApplyResources(this.groupBoxPresent, "groupBoxPresent");
            this.groupBoxPresent.Name = "groupBoxPresent";
            this.groupBoxPresent.TabStop = false;
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelPresentCode
            // 
            this.labelPresentCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelPresentCode, "labelPresentCode");
            this.labelPresentCode.Name = "labelPresentCode";
            // 
            // labelPresentTitle
            // 
            resources.ApplyResources(this.labelPresentTitle, "labelPresentTitle");
            this.labelPresentTitle.Name = "labelPresentTitle";
            // 
            // groupBoxHistory
            // 
            this.groupBoxHistory.Controls.Add(this.buttonExport);
            this.groupBoxHistory.Controls.Add(this.buttonClearHistory);
            this.groupBoxHistory.Controls.Add(this.buttonUpdate);
            this.groupBoxHistory.Controls.Add(this.groupBox4);
            this.groupBoxHistory.Controls.Add(this.groupBox3);
            this.groupBoxHistory.Controls.Add(this.listViewHistory);
            resources.ApplyResources(this.groupBoxHistory, "groupBoxHistory");
            this.groupBoxHistory.Name = "groupBoxHistory";
            this.groupBoxHistory.TabStop = false;
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonClearHistory
            // 
            resources.ApplyResources(this.buttonClearHistory, "buttonClearHistory");
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.buttonClearHistory.UseVisualStyleBackColor = true;
            this.buttonClearHistory.Click += new System.EventHandler(this.buttonClearHistory_Click);
            // 
            // buttonUpdate
            // 
            resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBoxMeasure);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // textBoxMeasure
            // 
            resources.ApplyResources(this.textBoxMeasure, "textBoxMeasure");
            this.textBoxMeasure.Name = "textBoxMeasure";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.textBoxCause);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBoxCause
            // 
            resources.ApplyResources(this.textBoxCause, "textBoxCause");
            this.textBoxCause.Name = "textBoxCause";
            // 
            // listViewHistory
            // 
            this.listViewHistory.HideSelection = false;
            resources.ApplyResources(this.listViewHistory, "listViewHistory");
            this.listViewHistory.Name = "listViewHistory";
            this.listViewHistory.UseCompatibleStateImageBehavior = false;
            this.listViewHistory.SelectedIndexChanged += new System.EventHandler(this.listViewHistory_SelectedIndexChanged);
            // 
            // SubFormHistoryMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxPresent);
            this.Controls.Add(this.groupBoxHistory);
            this.Name = "SubFormHistoryMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SubFormHistoryMonitor_Load);
            this.groupBoxPresent.ResumeLayout(false);
            this.groupBoxHistory.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxPresent;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelPresentCode;
        private System.Windows.Forms.Label labelPresentTitle;
        private System.Windows.Forms.GroupBox groupBoxHistory;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonClearHistory;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBoxMeasure;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxCause;
        private System.Windows.Forms.ListView listViewHistory;
    }
}
