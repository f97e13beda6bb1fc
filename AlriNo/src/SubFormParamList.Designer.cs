namespace AlriNo
{
    partial class SubFormParamList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormParamList));
            this.menuitemParamListEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripParam = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemParamListReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemParamListGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlParams = new System.Windows.Forms.TabControl();
            this.contextMenuStripParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuitemParamListEdit
            // 
            this.menuitemParamListEdit.Name = "menuitemParamListEdit";
            resources.ApplyResources(this.menuitemParamListEdit, "menuitemParamListEdit");
            this.menuitemParamListEdit.Click += new System.EventHandler(this.menuitemParamListEdit_Click);
            // 
            // contextMenuStripParam
            // 
            this.contextMenuStripParam.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemParamListEdit,
            this.menuitemParamListReload,
            this.toolStripSeparator1,
            this.menuitemParamListGroup});
            this.contextMenuStripParam.Name = "contextMenuStripOpData";
            resources.ApplyResources(this.contextMenuStripParam, "contextMenuStripParam");
            this.contextMenuStripParam.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripParam_Opening);
            // 
            // menuitemParamListReload
            // 
            this.menuitemParamListReload.Name = "menuitemParamListReload";
            resources.ApplyResources(this.menuitemParamListReload, "menuitemParamListReload");
            this.menuitemParamListReload.Click += new System.EventHandler(this.menuitemParamListReload_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuitemParamListGroup
            // 
            this.menuitemParamListGroup.Name = "menuitemParamListGroup";
            resources.ApplyResources(this.menuitemParamListGroup, "menuitemParamListGroup");
            this.menuitemParamListGroup.Click += new System.EventHandler(this.menuitemParamListGroup_Click);
            // 
            // tabControlParams
            // 
            resources.ApplyResources(this.tabControlParams, "tabControlParams");
            this.tabControlParams.Multiline = true;
            this.tabControlParams.Name = "tabControlParams";
            this.tabControlParams.SelectedIndex = 0;
            // 
            // SubFormParamList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControlParams);
            this.Name = "SubFormParamList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormParamList_FormClosing);
            this.Load += new System.EventHandler(this.SubFormParamList_Load);
            this.contextMenuStripParam.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem menuitemParamListEdit;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripParam;
        private System.Windows.Forms.TabControl tabControlParams;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamListGroup;
        private System.Windows.Forms.ToolStripMenuItem menuitemParamListReload;
    }
}
