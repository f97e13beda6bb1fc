namespace AlriNo
{
    partial class SubFormRegisterList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormRegisterList));
            this.listViewRegisters = new System.Windows.Forms.ListView();
            this.contextMenuStripReg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.readToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripReg.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewRegisters
            // 
            this.listViewRegisters.ContextMenuStrip = this.contextMenuStripReg;
            resources.ApplyResources(this.listViewRegisters, "listViewRegisters");
            this.listViewRegisters.HideSelection = false;
            this.listViewRegisters.Name = "listViewRegisters";
            this.listViewRegisters.UseCompatibleStateImageBehavior = false;
            this.listViewRegisters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewRegisters_KeyDown);
            this.listViewRegisters.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewRegisters_MouseDoubleClick);
            // 
            // contextMenuStripReg
            // 
            this.contextMenuStripReg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readToolStripMenuItem,
            this.toolStripMenuItem1,
            this.refreshAllToolStripMenuItem});
            this.contextMenuStripReg.Name = "contextMenuStripReg";
            resources.ApplyResources(this.contextMenuStripReg, "contextMenuStripReg");
            this.contextMenuStripReg.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripReg_Opening);
            // 
            // readToolStripMenuItem
            // 
            this.readToolStripMenuItem.Name = "readToolStripMenuItem";
            resources.ApplyResources(this.readToolStripMenuItem, "readToolStripMenuItem");
            this.readToolStripMenuItem.Click += new System.EventHandler(this.readToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // refreshAllToolStripMenuItem
            // 
            this.refreshAllToolStripMenuItem.Name = "refreshAllToolStripMenuItem";
            resources.ApplyResources(this.refreshAllToolStripMenuItem, "refreshAllToolStripMenuItem");
            this.refreshAllToolStripMenuItem.Click += new System.EventHandler(this.refreshAllToolStripMenuItem_Click);
            // 
            // SubFormRegisterList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewRegisters);
            this.Name = "SubFormRegisterList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormRegisterList_FormClosing);
            this.Load += new System.EventHandler(this.SubFormRegisterList_Load);
            this.contextMenuStripReg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewRegisters;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripReg;
        private System.Windows.Forms.ToolStripMenuItem readToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem refreshAllToolStripMenuItem;
    }
}
