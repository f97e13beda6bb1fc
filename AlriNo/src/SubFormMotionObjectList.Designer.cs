namespace AlriNo
{
    partial class SubFormMotionObjectList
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormMotionObjectList));
            this.listViewParameters = new System.Windows.Forms.ListView();
            this.contextMenuStripObject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.readToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripObject.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewParameters
            // 
            resources.ApplyResources(this.listViewParameters, "listViewParameters");
            this.listViewParameters.ContextMenuStrip = this.contextMenuStripObject;
            this.listViewParameters.HideSelection = false;
            this.listViewParameters.Name = "listViewParameters";
            this.listViewParameters.UseCompatibleStateImageBehavior = false;
            // 
            // contextMenuStripObject
            // 
            resources.ApplyResources(this.contextMenuStripObject, "contextMenuStripObject");
            this.contextMenuStripObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readToolStripMenuItem,
            this.toolStripMenuItem1,
            this.refreshAllToolStripMenuItem});
            this.contextMenuStripObject.Name = "contextMenuStrip1";
            this.contextMenuStripObject.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripObject_Opening);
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
            // SubFormMotionObjectList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewParameters);
            this.Name = "SubFormMotionObjectList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormMotionObjectList_FormClosing);
            this.Load += new System.EventHandler(this.SubFormMotionObjectList_Load);
            this.contextMenuStripObject.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listViewParameters;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripObject;
        private System.Windows.Forms.ToolStripMenuItem readToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem refreshAllToolStripMenuItem;
    }
}
