/*
 * Stand-in for the commercial tree-list control, with only what the EtherCAT object list screen
 * calls: a details ListView whose rows are the root nodes and, where a node is expanded, its
 * children below it. The Options* flags are kept but change nothing.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public int VisibleIndex { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal readonly TreeList Owner;
        internal readonly object[] Values;
        internal ListViewItem Row;

        internal TreeListNode(TreeList owner, object[] values)
        {
            Owner = owner;
            Values = values;
        }

        public object Tag { get; set; }
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public bool HasChildren { get { return Nodes.Count > 0; } }
        /// <summary>
        /// In this stub, setting Expanded changes nothing on screen until ShowNodes runs, unlike
        /// the DevExpress control, which expands or collapses the node at once.
        /// </summary>
        public bool Expanded { get; set; }

        /// <summary>
        /// Only a TreeListColumn identifies the column in this stub, and any other column ID is
        /// ignored; the DevExpress control also accepts a field name or a column index.
        /// </summary>
        public void SetValue(object columnID, object value)
        {
            int col = Owner.Columns.IndexOf(columnID as TreeListColumn);
            if (col < 0) return;
            Values[col] = value;
            if (Row != null) Row.SubItems[col].Text = value?.ToString() ?? "";
        }
    }

    public class TreeListNodes : IEnumerable
    {
        internal readonly List<TreeListNode> List = new List<TreeListNode>();
        public int Count { get { return List.Count; } }
        public void Clear() { List.Clear(); }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class TreeListOptionsBehavior { public bool Editable, ReadOnly; public Utils.DefaultBoolean AllowExpandAnimation; }
    public class TreeListOptionsCustomization { public bool AllowFilter, AllowSort; }
    public class TreeListOptionsMenu { public bool EnableColumnMenu; }
    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell, EnableAppearanceFocusedRow; }
    public class TreeListOptionsView { public bool AutoWidth, ShowIndicator, ShowHorzLines, ShowVertLines; public DrawFocusRectStyle FocusRectStyle; }

    public class TreeListColumnCollection : List<TreeListColumn> { }

    public class TreeList : ListView, ISupportInitialize
    {
        public TreeList()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        public new TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        public new void EndUpdate()
        {
            base.Columns.Clear();
            Columns.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            foreach (TreeListColumn column in Columns)
                base.Columns.Add(column.Name, column.Caption);
            base.EndUpdate();
        }

        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { ShowNodes(); }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(this, (object[])((object[])nodeData).Clone());
            (parentNode == null ? Nodes : parentNode.Nodes).List.Add(node);
            return node;
        }

        /// <summary>
        /// Unlike the DevExpress control, which expands nodes at every level, this stub sets
        /// Expanded only on root nodes, and ShowNodes draws no level below their children.
        /// </summary>
        public void ExpandAll() { SetExpanded(true); }
        public void CollapseAll() { SetExpanded(false); }

        public void BestFitColumns()
        {
            AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// A double click on a row with children opens or closes it.
        /// </summary>
        protected override void OnDoubleClick(System.EventArgs e)
        {
            base.OnDoubleClick(e);
            if (SelectedItems.Count > 0 && SelectedItems[0].Tag is TreeListNode node && node.HasChildren)
            {
                node.Expanded = !node.Expanded;
                ShowNodes();
            }
        }

        void SetExpanded(bool expanded)
        {
            foreach (TreeListNode node in Nodes) node.Expanded = expanded;
            ShowNodes();
        }

        void ShowNodes()
        {
            BeginUpdate();
            Items.Clear();
            foreach (TreeListNode node in Nodes)
            {
                AddRow(node);
                foreach (TreeListNode child in node.Nodes)
                {
                    if (node.Expanded) AddRow(child);
                    else child.Row = null;
                }
            }
            base.EndUpdate();
            BestFitColumns();
        }

        void AddRow(TreeListNode node)
        {
            var texts = new string[Columns.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = i < node.Values.Length ? node.Values[i]?.ToString() ?? "" : "";
            if (node.HasChildren) texts[0] = (node.Expanded ? "- " : "+ ") + texts[0];
            node.Row = new ListViewItem(texts) { Tag = node };
            Items.Add(node.Row);
        }
    }
}
