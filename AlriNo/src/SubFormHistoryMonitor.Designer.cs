namespace AlriNo {
    partial class SubFormHistoryMonitor {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormHistoryMonitor));
            this.groupBoxPresentAlarm = new System.Windows.Forms.GroupBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.labelPresentCodeAlarm = new System.Windows.Forms.Label();
            this.labelPresentTitleAlarm = new System.Windows.Forms.Label();
            this.groupBoxHistoryAlarm = new System.Windows.Forms.GroupBox();
            this.buttonExportAlarm = new System.Windows.Forms.Button();
            this.buttonClearHistoryAlarm = new System.Windows.Forms.Button();
            this.buttonUpdateAlarm = new System.Windows.Forms.Button();
            this.groupBoxMeasureAlarm = new System.Windows.Forms.GroupBox();
            this.textBoxMeasureAlarm = new System.Windows.Forms.TextBox();
            this.groupBoxCauseAlarm = new System.Windows.Forms.GroupBox();
            this.textBoxCauseAlarm = new System.Windows.Forms.TextBox();
            this.listViewHistoryAlarm = new System.Windows.Forms.ListView();
            this.tabControlHistory = new System.Windows.Forms.TabControl();
            this.tabPageAlarm = new System.Windows.Forms.TabPage();
            this.tabPageWarning = new System.Windows.Forms.TabPage();
            this.groupBoxHistoryWarning = new System.Windows.Forms.GroupBox();
            this.buttonExportWarning = new System.Windows.Forms.Button();
            this.buttonClearHistoryWarning = new System.Windows.Forms.Button();
            this.buttonUpdateWarning = new System.Windows.Forms.Button();
            this.groupBoxMeasureWarning = new System.Windows.Forms.GroupBox();
            this.textBoxMeasureWarning = new System.Windows.Forms.TextBox();
            this.groupBoxCauseWarning = new System.Windows.Forms.GroupBox();
            this.textBoxCauseWarning = new System.Windows.Forms.TextBox();
            this.listViewHistoryWarning = new System.Windows.Forms.ListView();
            this.groupBoxPresentWarning = new System.Windows.Forms.GroupBox();
            this.labelPresentCodeWarning = new System.Windows.Forms.Label();
            this.labelPresentTitleWarning = new System.Windows.Forms.Label();
            this.tabPageCommError = new System.Windows.Forms.TabPage();
            this.groupBoxHistoryComm = new System.Windows.Forms.GroupBox();
            this.buttonExportComm = new System.Windows.Forms.Button();
            this.buttonClearHistoryComm = new System.Windows.Forms.Button();
            this.buttonUpdateComm = new System.Windows.Forms.Button();
            this.groupBoxMeasureComm = new System.Windows.Forms.GroupBox();
            this.textBoxMeasureComm = new System.Windows.Forms.TextBox();
            this.groupBoxCauseComm = new System.Windows.Forms.GroupBox();
            this.textBoxCauseComm = new System.Windows.Forms.TextBox();
            this.listViewHistoryComm = new System.Windows.Forms.ListView();
            this.groupBoxPresentComm = new System.Windows.Forms.GroupBox();
            this.labelPresentCodeComm = new System.Windows.Forms.Label();
            this.labelPresentTitleComm = new System.Windows.Forms.Label();
            this.groupBoxPresentAlarm.SuspendLayout();
            this.groupBoxHistoryAlarm.SuspendLayout();
            this.groupBoxMeasureAlarm.SuspendLayout();
            this.groupBoxCauseAlarm.SuspendLayout();
            this.tabControlHistory.SuspendLayout();
            this.tabPageAlarm.SuspendLayout();
            this.tabPageWarning.SuspendLayout();
            this.groupBoxHistoryWarning.SuspendLayout();
            this.groupBoxMeasureWarning.SuspendLayout();
            this.groupBoxCauseWarning.SuspendLayout();
            this.groupBoxPresentWarning.SuspendLayout();
            this.tabPageCommError.SuspendLayout();
            this.groupBoxHistoryComm.SuspendLayout();
            this.groupBoxMeasureComm.SuspendLayout();
            this.groupBoxCauseComm.SuspendLayout();
            this.groupBoxPresentComm.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPresentAlarm
            // 
            resources.ApplyResources(this.groupBoxPresentAlarm, "groupBoxPresentAlarm");
            this.groupBoxPresentAlarm.Controls.Add(this.buttonReset);
            this.groupBoxPresentAlarm.Controls.Add(this.labelPresentCodeAlarm);
            this.groupBoxPresentAlarm.Controls.Add(this.labelPresentTitleAlarm);
            this.groupBoxPresentAlarm.Name = "groupBoxPresentAlarm";
            this.groupBoxPresentAlarm.TabStop = false;
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // labelPresentCodeAlarm
            // 
            resources.ApplyResources(this.labelPresentCodeAlarm, "labelPresentCodeAlarm");
            this.labelPresentCodeAlarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPresentCodeAlarm.Name = "labelPresentCodeAlarm";
            // 
            // labelPresentTitleAlarm
            // 
            resources.ApplyResources(this.labelPresentTitleAlarm, "labelPresentTitleAlarm");
            this.labelPresentTitleAlarm.Name = "labelPresentTitleAlarm";
            // 
            // groupBoxHistoryAlarm
            // 
            resources.ApplyResources(this.groupBoxHistoryAlarm, "groupBoxHistoryAlarm");
            this.groupBoxHistoryAlarm.Controls.Add(this.buttonExportAlarm);
            this.groupBoxHistoryAlarm.Controls.Add(this.buttonClearHistoryAlarm);
            this.groupBoxHistoryAlarm.Controls.Add(this.buttonUpdateAlarm);
            this.groupBoxHistoryAlarm.Controls.Add(this.groupBoxMeasureAlarm);
            this.groupBoxHistoryAlarm.Controls.Add(this.groupBoxCauseAlarm);
            this.groupBoxHistoryAlarm.Controls.Add(this.listViewHistoryAlarm);
            this.groupBoxHistoryAlarm.Name = "groupBoxHistoryAlarm";
            this.groupBoxHistoryAlarm.TabStop = false;
            // 
            // buttonExportAlarm
            // 
            resources.ApplyResources(this.buttonExportAlarm, "buttonExportAlarm");
            this.buttonExportAlarm.Name = "buttonExportAlarm";
            this.buttonExportAlarm.UseVisualStyleBackColor = true;
            this.buttonExportAlarm.Click += new System.EventHandler(this.buttonExportAlarm_Click);
            // 
            // buttonClearHistoryAlarm
            // 
            resources.ApplyResources(this.buttonClearHistoryAlarm, "buttonClearHistoryAlarm");
            this.buttonClearHistoryAlarm.Name = "buttonClearHistoryAlarm";
            this.buttonClearHistoryAlarm.UseVisualStyleBackColor = true;
            this.buttonClearHistoryAlarm.Click += new System.EventHandler(this.buttonClearHistoryAlarm_Click);
            // 
            // buttonUpdateAlarm
            // 
            resources.ApplyResources(this.buttonUpdateAlarm, "buttonUpdateAlarm");
            this.buttonUpdateAlarm.Name = "buttonUpdateAlarm";
            this.buttonUpdateAlarm.UseVisualStyleBackColor = true;
            this.buttonUpdateAlarm.Click += new System.EventHandler(this.buttonUpdateAlarm_Click);
            // 
            // groupBoxMeasureAlarm
            // 
            resources.ApplyResources(this.groupBoxMeasureAlarm, "groupBoxMeasureAlarm");
            this.groupBoxMeasureAlarm.Controls.Add(this.textBoxMeasureAlarm);
            this.groupBoxMeasureAlarm.Name = "groupBoxMeasureAlarm";
            this.groupBoxMeasureAlarm.TabStop = false;
            // 
            // textBoxMeasureAlarm
            // 
            resources.ApplyResources(this.textBoxMeasureAlarm, "textBoxMeasureAlarm");
            this.textBoxMeasureAlarm.Name = "textBoxMeasureAlarm";
            // 
            // groupBoxCauseAlarm
            // 
            resources.ApplyResources(this.groupBoxCauseAlarm, "groupBoxCauseAlarm");
            this.groupBoxCauseAlarm.Controls.Add(this.textBoxCauseAlarm);
            this.groupBoxCauseAlarm.Name = "groupBoxCauseAlarm";
            this.groupBoxCauseAlarm.TabStop = false;
            // 
            // textBoxCauseAlarm
            // 
            resources.ApplyResources(this.textBoxCauseAlarm, "textBoxCauseAlarm");
            this.textBoxCauseAlarm.Name = "textBoxCauseAlarm";
            // 
            // listViewHistoryAlarm
            // 
            resources.ApplyResources(this.listViewHistoryAlarm, "listViewHistoryAlarm");
            this.listViewHistoryAlarm.HideSelection = false;
            this.listViewHistoryAlarm.Name = "listViewHistoryAlarm";
            this.listViewHistoryAlarm.UseCompatibleStateImageBehavior = false;
            this.listViewHistoryAlarm.SelectedIndexChanged += new System.EventHandler(this.listViewHistoryAlarm_SelectedIndexChanged);
            // 
            // tabControlHistory
            // 
            resources.ApplyResources(this.tabControlHistory, "tabControlHistory");
            this.tabControlHistory.Controls.Add(this.tabPageAlarm);
            this.tabControlHistory.Controls.Add(this.tabPageWarning);
            this.tabControlHistory.Controls.Add(this.tabPageCommError);
            this.tabControlHistory.Name = "tabControlHistory";
            this.tabControlHistory.SelectedIndex = 0;
            // 
            // tabPageAlarm
            // 
            this.tabPageAlarm.Controls.Add(this.groupBoxHistoryAlarm);
            this.tabPageAlarm.Controls.Add(this.groupBoxPresentAlarm);
            resources.ApplyResources(this.tabPageAlarm, "tabPageAlarm");
            this.tabPageAlarm.Name = "tabPageAlarm";
            this.tabPageAlarm.UseVisualStyleBackColor = true;
            // 
            // tabPageWarning
            // 
            this.tabPageWarning.Controls.Add(this.groupBoxHistoryWarning);
            this.tabPageWarning.Controls.Add(this.groupBoxPresentWarning);
            resources.ApplyResources(this.tabPageWarning, "tabPageWarning");
            this.tabPageWarning.Name = "tabPageWarning";
            this.tabPageWarning.UseVisualStyleBackColor = true;
            // 
            // groupBoxHistoryWarning
            // 
            resources.ApplyResources(this.groupBoxHistoryWarning, "groupBoxHistoryWarning");
            this.groupBoxHistoryWarning.Controls.Add(this.buttonExportWarning);
            this.groupBoxHistoryWarning.Controls.Add(this.buttonClearHistoryWarning);
            this.groupBoxHistoryWarning.Controls.Add(this.buttonUpdateWarning);
            this.groupBoxHistoryWarning.Controls.Add(this.groupBoxMeasureWarning);
            this.groupBoxHistoryWarning.Controls.Add(this.groupBoxCauseWarning);
            this.groupBoxHistoryWarning.Controls.Add(this.listViewHistoryWarning);
            this.groupBoxHistoryWarning.Name = "groupBoxHistoryWarning";
            this.groupBoxHistoryWarning.TabStop = false;
            // 
            // buttonExportWarning
            // 
            resources.ApplyResources(this.buttonExportWarning, "buttonExportWarning");
            this.buttonExportWarning.Name = "buttonExportWarning";
            this.buttonExportWarning.UseVisualStyleBackColor = true;
            this.buttonExportWarning.Click += new System.EventHandler(this.buttonExportWarning_Click);
            // 
            // buttonClearHistoryWarning
            // 
            resources.ApplyResources(this.buttonClearHistoryWarning, "buttonClearHistoryWarning");
            this.buttonClearHistoryWarning.Name = "buttonClearHistoryWarning";
            this.buttonClearHistoryWarning.UseVisualStyleBackColor = true;
            this.buttonClearHistoryWarning.Click += new System.EventHandler(this.buttonClearHistoryWarning_Click);
            // 
            // buttonUpdateWarning
            // 
            resources.ApplyResources(this.buttonUpdateWarning, "buttonUpdateWarning");
            this.buttonUpdateWarning.Name = "buttonUpdateWarning";
            this.buttonUpdateWarning.UseVisualStyleBackColor = true;
            this.buttonUpdateWarning.Click += new System.EventHandler(this.buttonUpdateWarning_Click);
            // 
            // groupBoxMeasureWarning
            // 
            resources.ApplyResources(this.groupBoxMeasureWarning, "groupBoxMeasureWarning");
            this.groupBoxMeasureWarning.Controls.Add(this.textBoxMeasureWarning);
            this.groupBoxMeasureWarning.Name = "groupBoxMeasureWarning";
            this.groupBoxMeasureWarning.TabStop = false;
            // 
            // textBoxMeasureWarning
            // 
            resources.ApplyResources(this.textBoxMeasureWarning, "textBoxMeasureWarning");
            this.textBoxMeasureWarning.Name = "textBoxMeasureWarning";
            // 
            // groupBoxCauseWarning
            // 
            resources.ApplyResources(this.groupBoxCauseWarning, "groupBoxCauseWarning");
            this.groupBoxCauseWarning.Controls.Add(this.textBoxCauseWarning);
            this.groupBoxCauseWarning.Name = "groupBoxCauseWarning";
            this.groupBoxCauseWarning.TabStop = false;
            // 
            // textBoxCauseWarning
            // 
            resources.ApplyResources(this.textBoxCauseWarning, "textBoxCauseWarning");
            this.textBoxCauseWarning.Name = "textBoxCauseWarning";
            // 
            // listViewHistoryWarning
            // 
            resources.ApplyResources(this.listViewHistoryWarning, "listViewHistoryWarning");
            this.listViewHistoryWarning.HideSelection = false;
            this.listViewHistoryWarning.Name = "listViewHistoryWarning";
            this.listViewHistoryWarning.UseCompatibleStateImageBehavior = false;
            this.listViewHistoryWarning.SelectedIndexChanged += new System.EventHandler(this.listViewHistoryWarning_SelectedIndexChanged);
            // 
            // groupBoxPresentWarning
            // 
            resources.ApplyResources(this.groupBoxPresentWarning, "groupBoxPresentWarning");
            this.groupBoxPresentWarning.Controls.Add(this.labelPresentCodeWarning);
            this.groupBoxPresentWarning.Controls.Add(this.labelPresentTitleWarning);
            this.groupBoxPresentWarning.Name = "groupBoxPresentWarning";
            this.groupBoxPresentWarning.TabStop = false;
            // 
            // labelPresentCodeWarning
            // 
            resources.ApplyResources(this.labelPresentCodeWarning, "labelPresentCodeWarning");
            this.labelPresentCodeWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPresentCodeWarning.Name = "labelPresentCodeWarning";
            // 
            // labelPresentTitleWarning
            // 
            resources.ApplyResources(this.labelPresentTitleWarning, "labelPresentTitleWarning");
            this.labelPresentTitleWarning.Name = "labelPresentTitleWarning";
            // 
            // tabPageCommError
            // 
            this.tabPageCommError.Controls.Add(this.groupBoxHistoryComm);
            this.tabPageCommError.Controls.Add(this.groupBoxPresentComm);
            resources.ApplyResources(this.tabPageCommError, "tabPageCommError");
            this.tabPageCommError.Name = "tabPageCommError";
            this.tabPageCommError.UseVisualStyleBackColor = true;
            // 
            // groupBoxHistoryComm
            // 
            resources.ApplyResources(this.groupBoxHistoryComm, "groupBoxHistoryComm");
            this.groupBoxHistoryComm.Controls.Add(this.buttonExportComm);
            this.groupBoxHistoryComm.Controls.Add(this.buttonClearHistoryComm);
            this.groupBoxHistoryComm.Controls.Add(this.buttonUpdateComm);
            this.groupBoxHistoryComm.Controls.Add(this.groupBoxMeasureComm);
            this.groupBoxHistoryComm.Controls.Add(this.groupBoxCauseComm);
            this.groupBoxHistoryComm.Controls.Add(this.listViewHistoryComm);
            this.groupBoxHistoryComm.Name = "groupBoxHistoryComm";
            this.groupBoxHistoryComm.TabStop = false;
            // 
            // buttonExportComm
            // 
            resources.ApplyResources(this.buttonExportComm, "buttonExportComm");
            this.buttonExportComm.Name = "buttonExportComm";
            this.buttonExportComm.UseVisualStyleBackColor = true;
            this.buttonExportComm.Click += new System.EventHandler(this.buttonExportComm_Click);
            // 
            // buttonClearHistoryComm
            // 
            resources.ApplyResources(this.buttonClearHistoryComm, "buttonClearHistoryComm");
            this.buttonClearHistoryComm.Name = "buttonClearHistoryComm";
            this.buttonClearHistoryComm.UseVisualStyleBackColor = true;
            this.buttonClearHistoryComm.Click += new System.EventHandler(this.buttonClearHistoryComm_Click);
            // 
            // buttonUpdateComm
            // 
            resources.ApplyResources(this.buttonUpdateComm, "buttonUpdateComm");
            this.buttonUpdateComm.Name = "buttonUpdateComm";
            this.buttonUpdateComm.UseVisualStyleBackColor = true;
            this.buttonUpdateComm.Click += new System.EventHandler(this.buttonUpdateComm_Click);
            // 
            // groupBoxMeasureComm
            // 
            resources.ApplyResources(this.groupBoxMeasureComm, "groupBoxMeasureComm");
            this.groupBoxMeasureComm.Controls.Add(this.textBoxMeasureComm);
            this.groupBoxMeasureComm.Name = "groupBoxMeasureComm";
            this.groupBoxMeasureComm.TabStop = false;
            // 
            // textBoxMeasureComm
            // 
            resources.ApplyResources(this.textBoxMeasureComm, "textBoxMeasureComm");
            this.textBoxMeasureComm.Name = "textBoxMeasureComm";
            // 
            // groupBoxCauseComm
            // 
            resources.ApplyResources(this.groupBoxCauseComm, "groupBoxCauseComm");
            this.groupBoxCauseComm.Controls.Add(this.textBoxCauseComm);
            this.groupBoxCauseComm.Name = "groupBoxCauseComm";
            this.groupBoxCauseComm.TabStop = false;
            // 
            // textBoxCauseComm
            // 
            resources.ApplyResources(this.textBoxCauseComm, "textBoxCauseComm");
            this.textBoxCauseComm.Name = "textBoxCauseComm";
            // 
            // listViewHistoryComm
            // 
            resources.ApplyResources(this.listViewHistoryComm, "listViewHistoryComm");
            this.listViewHistoryComm.HideSelection = false;
            this.listViewHistoryComm.Name = "listViewHistoryComm";
            this.listViewHistoryComm.UseCompatibleStateImageBehavior = false;
            this.listViewHistoryComm.SelectedIndexChanged += new System.EventHandler(this.listViewHistoryComm_SelectedIndexChanged);
            // 
            // groupBoxPresentComm
            // 
            resources.ApplyResources(this.groupBoxPresentComm, "groupBoxPresentComm");
            this.groupBoxPresentComm.Controls.Add(this.labelPresentCodeComm);
            this.groupBoxPresentComm.Controls.Add(this.labelPresentTitleComm);
            this.groupBoxPresentComm.Name = "groupBoxPresentComm";
            this.groupBoxPresentComm.TabStop = false;
            // 
            // labelPresentCodeComm
            // 
            resources.ApplyResources(this.labelPresentCodeComm, "labelPresentCodeComm");
            this.labelPresentCodeComm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPresentCodeComm.Name = "labelPresentCodeComm";
            // 
            // labelPresentTitleComm
            // 
            resources.ApplyResources(this.labelPresentTitleComm, "labelPresentTitleComm");
            this.labelPresentTitleComm.Name = "labelPresentTitleComm";
            // 
            // SubFormHistoryMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControlHistory);
            this.Name = "SubFormHistoryMonitor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.SubFormHistoryMonitor_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormHistoryMonitor_FormClosing);
            this.Load += new System.EventHandler(this.SubFormHistoryMonitor_Load);
            this.groupBoxPresentAlarm.ResumeLayout(false);
            this.groupBoxHistoryAlarm.ResumeLayout(false);
            this.groupBoxMeasureAlarm.ResumeLayout(false);
            this.groupBoxMeasureAlarm.PerformLayout();
            this.groupBoxCauseAlarm.ResumeLayout(false);
            this.groupBoxCauseAlarm.PerformLayout();
            this.tabControlHistory.ResumeLayout(false);
            this.tabPageAlarm.ResumeLayout(false);
            this.tabPageWarning.ResumeLayout(false);
            this.groupBoxHistoryWarning.ResumeLayout(false);
            this.groupBoxMeasureWarning.ResumeLayout(false);
            this.groupBoxMeasureWarning.PerformLayout();
            this.groupBoxCauseWarning.ResumeLayout(false);
            this.groupBoxCauseWarning.PerformLayout();
            this.groupBoxPresentWarning.ResumeLayout(false);
            this.tabPageCommError.ResumeLayout(false);
            this.groupBoxHistoryComm.ResumeLayout(false);
            this.groupBoxMeasureComm.ResumeLayout(false);
            this.groupBoxMeasureComm.PerformLayout();
            this.groupBoxCauseComm.ResumeLayout(false);
            this.groupBoxCauseComm.PerformLayout();
            this.groupBoxPresentComm.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox groupBoxPresentAlarm;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelPresentCodeAlarm;
        private System.Windows.Forms.Label labelPresentTitleAlarm;
        private System.Windows.Forms.GroupBox groupBoxHistoryAlarm;
        private System.Windows.Forms.Button buttonExportAlarm;
        private System.Windows.Forms.Button buttonClearHistoryAlarm;
        private System.Windows.Forms.Button buttonUpdateAlarm;
        private System.Windows.Forms.GroupBox groupBoxMeasureAlarm;
        private System.Windows.Forms.TextBox textBoxMeasureAlarm;
        private System.Windows.Forms.GroupBox groupBoxCauseAlarm;
        private System.Windows.Forms.TextBox textBoxCauseAlarm;
        private System.Windows.Forms.ListView listViewHistoryAlarm;
        private System.Windows.Forms.TabControl tabControlHistory;
        private System.Windows.Forms.TabPage tabPageAlarm;
        private System.Windows.Forms.TabPage tabPageWarning;
        private System.Windows.Forms.TabPage tabPageCommError;
        private System.Windows.Forms.GroupBox groupBoxHistoryWarning;
        private System.Windows.Forms.Button buttonExportWarning;
        private System.Windows.Forms.Button buttonClearHistoryWarning;
        private System.Windows.Forms.Button buttonUpdateWarning;
        private System.Windows.Forms.GroupBox groupBoxMeasureWarning;
        private System.Windows.Forms.TextBox textBoxMeasureWarning;
        private System.Windows.Forms.GroupBox groupBoxCauseWarning;
        private System.Windows.Forms.TextBox textBoxCauseWarning;
        private System.Windows.Forms.ListView listViewHistoryWarning;
        private System.Windows.Forms.GroupBox groupBoxPresentWarning;
        private System.Windows.Forms.Label labelPresentCodeWarning;
        private System.Windows.Forms.Label labelPresentTitleWarning;
        private System.Windows.Forms.GroupBox groupBoxHistoryComm;
        private System.Windows.Forms.Button buttonExportComm;
        private System.Windows.Forms.Button buttonClearHistoryComm;
        private System.Windows.Forms.Button buttonUpdateComm;
        private System.Windows.Forms.GroupBox groupBoxMeasureComm;
        private System.Windows.Forms.TextBox textBoxMeasureComm;
        private System.Windows.Forms.GroupBox groupBoxCauseComm;
        private System.Windows.Forms.TextBox textBoxCauseComm;
        private System.Windows.Forms.ListView listViewHistoryComm;
        private System.Windows.Forms.GroupBox groupBoxPresentComm;
        private System.Windows.Forms.Label labelPresentCodeComm;
        private System.Windows.Forms.Label labelPresentTitleComm;
    }
}
