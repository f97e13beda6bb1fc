namespace AlriNo
{
    partial class SubFormEtherCATDiagHistory
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormEtherCATDiagHistory));
            this.listViewDiagnosis = new System.Windows.Forms.ListView();
            this.contextMenuStripDiagHistory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemDiagHistoryRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemDiagHistoryShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDiagHistoryShowInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDiagHistoryShowWarning = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDiagHistoryShowError = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripDiagHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewDiagnosis
            // 
            resources.ApplyResources(this.listViewDiagnosis, "listViewDiagnosis");
            this.listViewDiagnosis.ContextMenuStrip = this.contextMenuStripDiagHistory;
            this.listViewDiagnosis.HideSelection = false;
            this.listViewDiagnosis.Name = "listViewDiagnosis";
            this.listViewDiagnosis.UseCompatibleStateImageBehavior = false;
            // 
            // contextMenuStripDiagHistory
            // 
            resources.ApplyResources(this.contextMenuStripDiagHistory, "contextMenuStripDiagHistory");
            this.contextMenuStripDiagHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemDiagHistoryRefresh,
            this.toolStripMenuItem1,
            this.menuitemDiagHistoryShow});
            this.contextMenuStripDiagHistory.Name = "contextMenuStripDiagHistory";
            this.contextMenuStripDiagHistory.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDiagHistory_Opening);
            // 
            // menuitemDiagHistoryRefresh
            // 
            resources.ApplyResources(this.menuitemDiagHistoryRefresh, "menuitemDiagHistoryRefresh");
            this.menuitemDiagHistoryRefresh.Name = "menuitemDiagHistoryRefresh";
            this.menuitemDiagHistoryRefresh.Click += new System.EventHandler(this.menuitemDiagHistoryRefresh_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // menuitemDiagHistoryShow
            // 
            resources.ApplyResources(this.menuitemDiagHistoryShow, "menuitemDiagHistoryShow");
            this.menuitemDiagHistoryShow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemDiagHistoryShowInfo,
            this.menuitemDiagHistoryShowWarning,
            this.menuitemDiagHistoryShowError});
            this.menuitemDiagHistoryShow.Name = "menuitemDiagHistoryShow";
            // 
            // menuitemDiagHistoryShowInfo
            // 
            resources.ApplyResources(this.menuitemDiagHistoryShowInfo, "menuitemDiagHistoryShowInfo");
            this.menuitemDiagHistoryShowInfo.Name = "menuitemDiagHistoryShowInfo";
            this.menuitemDiagHistoryShowInfo.Click += new System.EventHandler(this.menuitemDiagHistoryShowInfo_Click);
            // 
            // menuitemDiagHistoryShowWarning
            // 
            resources.ApplyResources(this.menuitemDiagHistoryShowWarning, "menuitemDiagHistoryShowWarning");
            this.menuitemDiagHistoryShowWarning.Name = "menuitemDiagHistoryShowWarning";
            this.menuitemDiagHistoryShowWarning.Click += new System.EventHandler(this.menuitemDiagHistoryShowWarning_Click);
            // 
            // menuitemDiagHistoryShowError
            // 
            resources.ApplyResources(this.menuitemDiagHistoryShowError, "menuitemDiagHistoryShowError");
            this.menuitemDiagHistoryShowError.Name = "menuitemDiagHistoryShowError";
            this.menuitemDiagHistoryShowError.Click += new System.EventHandler(this.menuitemDiagHistoryShowError_Click);
            // 
            // SubFormEtherCATDiagHistory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewDiagnosis);
            this.Name = "SubFormEtherCATDiagHistory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormEtherCATDiagHistory_FormClosing);
            this.Load += new System.EventHandler(this.SubFormEtherCATDiagHistory_Load);
            this.contextMenuStripDiagHistory.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewDiagnosis;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDiagHistory;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShow;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShowInfo;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShowWarning;
        private System.Windows.Forms.ToolStripMenuItem menuitemDiagHistoryShowError;
    }
}
