/*
 * Shows the drive's object dictionary in a read-only tree, with one top-level row per object and
 * its subobjects as child rows. Building rows and filling values are separate steps.
 * CreateObjectListTable builds the nodes once, at load, from the device's ECATObjectList and tags
 * each node with its object. UpdateObjectValue later rewrites only the value column from those
 * tags, in decimal or hex. Value updates come from the callback given to StartLoadEtherCATObject
 * and from the device's EtherCATObjectLoadingComplete event. If ECATObjectList is empty at load,
 * no nodes exist, and later updates have nothing to fill.
 */
using log4net;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using NetworkModule;

namespace AlriNo
{
    public partial class SubFormEtherCATObjectList : Form, ISubForm
    {
        private readonly ILog m_UILogger;
        private readonly DeviceSPEED_EtherCAT m_TargetDevice;

        /// <summary>
        /// Starts false, so values show in decimal. The hex menu item toggles it, UpdateObjectValue
        /// reads it to pick the format, and the menu's Opening handler copies it into the
        /// checkmark.
        /// </summary>
        private bool m_bShowValueInHex;
        
        /// <summary>
        /// Each entry's position becomes a column's VisibleIndex, which fixes the left-to-right
        /// order as index, name, value.
        /// </summary>
        private enum VIEW_COLUMNS
        {
            VIEWCOL_ID,
            VIEWCOL_NAME,
            VIEWCOL_VALUE,
            MAX_VIEWCOL
        };

        public SubFormEtherCATObjectList(DeviceSPEED_EtherCAT device)
        {
            InitializeComponent();
            m_UILogger = LogManager.GetLogger("UI");
            m_TargetDevice = device;
            // The device holds this handler until CloseView runs on FormClosing.
            m_TargetDevice.EtherCATObjectLoadingComplete += DeviceLoadingComplete;
            // create the necessary view columns for the treelist
            treeListEtherCATObjects.BeginUpdate();
            treeListEtherCATObjects.Columns.Clear();
            treeListEtherCATObjects.Columns.AddRange(new[]
            {
                new TreeListColumn()
                {
                    // Each column's Name is the same resource string as its caption.
                    // UpdateObjectValue finds the value column by its position in this collection,
                    // so the order here must match VIEW_COLUMNS.
                    Name = Properties.Resources.String_Keywrd_ECATOBJ_Index,
                    Caption = Properties.Resources.String_Keywrd_ECATOBJ_Index,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_ID
                },
                new TreeListColumn()
                {
                    Name = Properties.Resources.String_Keywrd_ECATOBJ_Name,
                    Caption = Properties.Resources.String_Keywrd_ECATOBJ_Name,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_NAME
                },
                new TreeListColumn()
                {
                    Name = Properties.Resources.String_Keywrd_ECATOBJ_Value,
                    Caption = Properties.Resources.String_Keywrd_ECATOBJ_Value,
                    VisibleIndex = (int)VIEW_COLUMNS.VIEWCOL_VALUE
                }
            });
            treeListEtherCATObjects.EndUpdate();
            // The tree only displays values. Sorting, filtering and the column menu are turned off
            // below, so rows stay in the device's list order.
            treeListEtherCATObjects.OptionsBehavior.Editable = false;
            treeListEtherCATObjects.OptionsBehavior.ReadOnly = true;
            treeListEtherCATObjects.OptionsBehavior.AllowExpandAnimation = DefaultBoolean.False;
            treeListEtherCATObjects.OptionsCustomization.AllowFilter = false;
            treeListEtherCATObjects.OptionsCustomization.AllowSort = false;
            treeListEtherCATObjects.OptionsMenu.EnableColumnMenu = false;
            treeListEtherCATObjects.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeListEtherCATObjects.OptionsView.AutoWidth = false;
            treeListEtherCATObjects.OptionsView.ShowIndicator = false;
            treeListEtherCATObjects.OptionsView.ShowHorzLines = false;
            treeListEtherCATObjects.OptionsView.ShowVertLines = false;
        }

        #region ISubForm

        /// <summary>
        /// The tree is built before loading starts, so the value update that follows a completed
        /// load finds nodes to fill.
        /// </summary>
        private void SubFormEtherCATObjectList_Load(object sender, EventArgs e)
        {
            InitializeViewData();
            StartInitialLoading();
        }

        private void SubFormEtherCATObjectList_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseView();
        }

        public void InitializeViewData()
        {
            CreateObjectListTable();
        }

        public void StartInitialLoading()
        {
            // UpdateViewData runs as the completion callback, which refreshes the value column.
            m_TargetDevice.StartLoadEtherCATObject(UpdateViewData, false);
        }

        public void DeviceLoadingComplete(object sender, EventArgs e)
        {
            UpdateViewData();
        }

        public void UpdateViewData()
        {
            UpdateObjectValue();
        }

        public void CyclicUpdateViewData()
        {
            // no action needed
        }

        public void CloseView()
        {
            m_TargetDevice.EtherCATObjectLoadingComplete -= DeviceLoadingComplete;
        }

        #endregion

        private void contextMenuStripECATObjectList_Opening(object sender, CancelEventArgs e)
        {
            // Syncs the checkmark with the current format each time the menu opens.
            menuitemECATObjectListHexDisplay.Checked = m_bShowValueInHex;
        }

        private void menuitemECATObjectListRefresh_Click(object sender, EventArgs e)
        {
            // Passes true where the initial load passes false. The rebuilt values arrive through
            // the same UpdateViewData callback.
            m_TargetDevice.StartLoadEtherCATObject(UpdateViewData, true);
        }

        private void menuitemECATObjectListHexDisplay_Click(object sender, EventArgs e)
        {
            // The cached objects are reformatted at once. Nothing is read from the device.
            m_bShowValueInHex = !m_bShowValueInHex;
            UpdateObjectValue();
        }

        private void menuitemECATObjectListExpand_Click(object sender, EventArgs e)
        {
            treeListEtherCATObjects.ExpandAll();
        }

        private void menuitemECATObjectListFold_Click(object sender, EventArgs e)
        {
            treeListEtherCATObjects.CollapseAll();
        }

        private void CreateObjectListTable()
        {
            // With no objects, the tree is left untouched and nothing is built.
            if (m_TargetDevice.ECATObjectList.Count <= 0)
                return;

            // Batches node creation so the tree redraws once, at EndUnboundLoad.
            treeListEtherCATObjects.BeginUnboundLoad();
            treeListEtherCATObjects.Nodes.Clear();
            foreach (var eachObject in m_TargetDevice.ECATObjectList)
            {
                // The index is shown as four uppercase hex digits, e.g. 4114 becomes "0x1012". The
                // value column starts as ToString whatever the hex flag says, until
                // UpdateObjectValue runs.
                var mainNode = treeListEtherCATObjects.AppendNode(new[]
                {
                    string.Format("0x{0:X4}", eachObject.Index),
                    eachObject.Name,
                    eachObject.ToString()
                }, null);
                // UpdateObjectValue reads this tag later to reformat the row without searching the
                // device list.
                mainNode.Tag = eachObject;
                if (eachObject.HasSubObjects)
                {
                    // get all subobjects 
                    foreach (var eachSubObject in eachObject.SubObjects)
                    {
                        // A child row shows "Subindex n" and its name indented by four spaces. Its
                        // tag holds the subobject so its value can be rewritten later.
                        treeListEtherCATObjects.AppendNode(new[]
                        {
                            string.Format("Subindex {0}", eachSubObject.Subindex),
                            "    " + eachSubObject.Name,  // append spaces to make it tree like display
                            eachSubObject.ToString()
                        }, mainNode).Tag = eachSubObject;
                    }
                }
            }
            treeListEtherCATObjects.EndUnboundLoad();
            treeListEtherCATObjects.BestFitColumns();
        }

        private void UpdateObjectValue()
        {
            // Values are left as they are until the device reports its objects loaded.
            if (!m_TargetDevice.EtherCATObjectLoaded)
                return;

            if (treeListEtherCATObjects.Nodes.Count <= 0)
                return;

            // Walks only roots and their direct children, the same two levels
            // CreateObjectListTable builds. A node whose tag is not an ECATObject is skipped.
            foreach (TreeListNode mainNode in treeListEtherCATObjects.Nodes)
            {
                var targetECATObject = mainNode.Tag as ECATObject;
                if (targetECATObject != null)
                {
                    mainNode.SetValue(treeListEtherCATObjects.Columns[(int)VIEW_COLUMNS.VIEWCOL_VALUE],
                                      m_bShowValueInHex ? targetECATObject.ToHexString() : targetECATObject.ToString() );
                }

                if (mainNode.HasChildren)
                {
                    foreach (TreeListNode subNode in mainNode.Nodes)
                    {
                        var subECATObject = subNode.Tag as ECATObject;
                        if (subECATObject != null)
                        {
                            subNode.SetValue(treeListEtherCATObjects.Columns[(int)VIEW_COLUMNS.VIEWCOL_VALUE],
                                             m_bShowValueInHex ? subECATObject.ToHexString() : subECATObject.ToString() );
                        }
                    }
                }
            }
            // Hex and decimal strings differ in length, so columns are refitted after each
            // rewrite.
            treeListEtherCATObjects.BestFitColumns();
        }
    }
}
