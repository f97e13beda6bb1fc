namespace AlriNo
{
    partial class SubFormRegisterList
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormRegisterList));
            this.listViewParameters = new System.Windows.Forms.ListView();
            this.contextMenuStripReg = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.readToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripReg.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewParameters
            // 
            resources.ApplyResources(this.listViewParameters, "listViewParameters");
            this.listViewParameters.ContextMenuStrip = this.contextMenuStripReg;
            this.listViewParameters.HideSelection = false;
            this.listViewParameters.Name = "listViewParameters";
            this.listViewParameters.UseCompatibleStateImageBehavior = false;
            this.listViewParameters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewParameters_KeyDown);
            this.listViewParameters.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewParameters_MouseDoubleClick);
            // 
            // contextMenuStripReg
            // 
            resources.ApplyResources(this.contextMenuStripReg, "contextMenuStripReg");
            this.contextMenuStripReg.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readToolStripMenuItem,
            this.toolStripMenuItem1,
            this.refreshAllToolStripMenuItem});
            this.contextMenuStripReg.Name = "contextMenuStripReg";
            this.contextMenuStripReg.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripReg_Opening);
            // 
            // readToolStripMenuItem
            // 
            resources.ApplyResources(this.readToolStripMenuItem, "readToolStripMenuItem");
            this.readToolStripMenuItem.Name = "readToolStripMenuItem";
            this.readToolStripMenuItem.Click += new System.EventHandler(this.readToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // refreshAllToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshAllToolStripMenuItem, "refreshAllToolStripMenuItem");
            this.refreshAllToolStripMenuItem.Name = "refreshAllToolStripMenuItem";
            this.refreshAllToolStripMenuItem.Click += new System.EventHandler(this.refreshAllToolStripMenuItem_Click);
            // 
            // SubFormRegisterList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewParameters);
            this.Name = "SubFormRegisterList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SubFormRegisterList_Load);
            this.contextMenuStripReg.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewParameters;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripReg;
        private System.Windows.Forms.ToolStripMenuItem readToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem refreshAllToolStripMenuItem;
    }
}
