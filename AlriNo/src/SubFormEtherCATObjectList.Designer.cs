namespace AlriNo
{
    partial class SubFormEtherCATObjectList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFormEtherCATObjectList));
            this.treeListEtherCATObjects = new DevExpress.XtraTreeList.TreeList();
            this.contextMenuStripECATObjectList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemECATObjectListRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemECATObjectListHexDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemECATObjectListExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemECATObjectListFold = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeListEtherCATObjects)).BeginInit();
            this.contextMenuStripECATObjectList.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListEtherCATObjects
            // 
            resources.ApplyResources(this.treeListEtherCATObjects, "treeListEtherCATObjects");
            this.treeListEtherCATObjects.ContextMenuStrip = this.contextMenuStripECATObjectList;
            this.treeListEtherCATObjects.Name = "treeListEtherCATObjects";
            this.treeListEtherCATObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListEtherCATObjects.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeListEtherCATObjects.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
            // 
            // contextMenuStripECATObjectList
            // 
            resources.ApplyResources(this.contextMenuStripECATObjectList, "contextMenuStripECATObjectList");
            this.contextMenuStripECATObjectList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemECATObjectListRefresh,
            this.toolStripMenuItem1,
            this.menuitemECATObjectListHexDisplay,
            this.menuitemECATObjectListExpand,
            this.menuitemECATObjectListFold});
            this.contextMenuStripECATObjectList.Name = "contextMenuStripECATObjectList";
            this.contextMenuStripECATObjectList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripECATObjectList_Opening);
            // 
            // menuitemECATObjectListRefresh
            // 
            resources.ApplyResources(this.menuitemECATObjectListRefresh, "menuitemECATObjectListRefresh");
            this.menuitemECATObjectListRefresh.Name = "menuitemECATObjectListRefresh";
            this.menuitemECATObjectListRefresh.Click += new System.EventHandler(this.menuitemECATObjectListRefresh_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // menuitemECATObjectListHexDisplay
            // 
            resources.ApplyResources(this.menuitemECATObjectListHexDisplay, "menuitemECATObjectListHexDisplay");
            this.menuitemECATObjectListHexDisplay.Name = "menuitemECATObjectListHexDisplay";
            this.menuitemECATObjectListHexDisplay.Click += new System.EventHandler(this.menuitemECATObjectListHexDisplay_Click);
            // 
            // menuitemECATObjectListExpand
            // 
            resources.ApplyResources(this.menuitemECATObjectListExpand, "menuitemECATObjectListExpand");
            this.menuitemECATObjectListExpand.Name = "menuitemECATObjectListExpand";
            this.menuitemECATObjectListExpand.Click += new System.EventHandler(this.menuitemECATObjectListExpand_Click);
            // 
            // menuitemECATObjectListFold
            // 
            resources.ApplyResources(this.menuitemECATObjectListFold, "menuitemECATObjectListFold");
            this.menuitemECATObjectListFold.Name = "menuitemECATObjectListFold";
            this.menuitemECATObjectListFold.Click += new System.EventHandler(this.menuitemECATObjectListFold_Click);
            // 
            // SubFormEtherCATObjectList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeListEtherCATObjects);
            this.Name = "SubFormEtherCATObjectList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubFormEtherCATObjectList_FormClosing);
            this.Load += new System.EventHandler(this.SubFormEtherCATObjectList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeListEtherCATObjects)).EndInit();
            this.contextMenuStripECATObjectList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeListEtherCATObjects;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripECATObjectList;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATObjectListRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATObjectListHexDisplay;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATObjectListExpand;
        private System.Windows.Forms.ToolStripMenuItem menuitemECATObjectListFold;
    }
}
