// Stand-in for the DevExpress tree list (XtraTreeList) and the appearance, format and editor settings it
// takes, on a plain WinForms DataGridView: it shows the visible nodes in the columns given a VisibleIndex,
// ordered by a column's SortOrder, and keeps a selection of nodes. Settings that the grid cannot show are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.Utils
{
    public enum FormatType { None, DateTime }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public enum PictureSizeMode { Clip }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPictureEdit
    {
        public BorderStyles BorderStyle { get; set; }
        public PictureSizeMode SizeMode { get; set; }
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn
    {
        private readonly TreeList treeList;
        private string caption;
        private int width = 75, visibleIndex = -1;
        private SortOrder sortOrder;

        internal TreeListColumn(TreeList treeList, DataColumn column)
        {
            this.treeList = treeList;
            FieldName = caption = column.ColumnName;
            DataType = column.DataType;
        }

        public string FieldName { get; }
        internal Type DataType { get; }
        public string Caption { get => caption; set => Set(ref caption, value); }
        public int Width { get => width; set => Set(ref width, value); }
        public int VisibleIndex { get => visibleIndex; set => Set(ref visibleIndex, value); }
        public SortOrder SortOrder { get => sortOrder; set => Set(ref sortOrder, value); }
        public RepositoryItemPictureEdit ColumnEdit { get; set; }
        public FormatInfo Format { get; } = new FormatInfo();
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        private void Set<T>(ref T field, T value)
        {
            field = value;
            treeList.RefreshView();
        }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public TreeListColumn this[string fieldName] => Find(column => column.FieldName == fieldName);
    }
}

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle { None }

    public enum ShowButtonModeEnum { ShowOnlyInEditor, ShowForFocusedCell }

    public class TreeListNode
    {
        private readonly DataRow row;

        internal TreeListNode(DataRow row, object tag)
        {
            this.row = row;
            Tag = tag;
        }

        public object this[string fieldName] => row[fieldName];
        public object Tag { get; }
        public bool Visible { get; set; } = true;
    }

    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        internal List<TreeListNode> Nodes = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count => Nodes.Count;

        public void Set(TreeListNode node) => treeList.SetSelection(new[] { node }, true);

        public void Clear() => treeList.SetSelection(new TreeListNode[0], true);

        public IEnumerator<TreeListNode> GetEnumerator() => Nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class TreeListOptionsNavigation
    {
        public bool AutoMoveRowFocus { get; set; }
        public bool MoveOnEdit { get; set; }
    }

    public class TreeListOptionsBehavior : TreeListOptionsNavigation
    {
        public bool Editable { get; set; }
        public bool ResizeNodes { get; set; }
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsView
    {
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowButtons { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool ShowFocusedFrame { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowPreview { get; set; }
        public bool ShowRoot { get; set; }
        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeList : Control, ISupportInitialize
    {
        /// <summary>
        /// The grid is always read-only, whatever OptionsBehavior.Editable or a column's AllowEdit
        /// and ReadOnly say. A DevExpress tree list lets cells be edited unless it is told
        /// otherwise.
        /// </summary>
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BorderStyle = System.Windows.Forms.BorderStyle.None
        };
        private DataTable table;
        private bool showing;

        public TreeList()
        {
            Selection = new TreeListMultiSelection(this);
            Controls.Add(grid);
            grid.SelectionChanged += (sender, e) =>
            {
                if (!showing) SetSelection(grid.SelectedRows.Cast<DataGridViewRow>().Select(row => (TreeListNode)row.Tag), false);
            };
        }

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public BorderStyles BorderStyle { get; set; }
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public List<TreeListNode> Nodes { get; private set; } = new List<TreeListNode>();
        public TreeListMultiSelection Selection { get; }

        public event EventHandler SelectionChanged;

        // Binds the table: one column per field, hidden until it is given a VisibleIndex.
        public DataTable DataSource
        {
            get => table;
            set
            {
                table = value;
                Columns.Clear();
                Columns.AddRange(table.Columns.Cast<DataColumn>().Select(column => new TreeListColumn(this, column)));
                Nodes.Clear();
                RefreshView();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Nodes are flat in this stub: no parent node is taken and no child levels exist. The
        /// DevExpress tree list nests each appended node under the parent node it is given.
        /// </summary>
        public TreeListNode AppendNode(DataRow row, object tag)
        {
            table.Rows.Add(row);
            TreeListNode node = new TreeListNode(row, tag);
            Nodes.Add(node);
            return node;
        }

        internal void SetSelection(IEnumerable<TreeListNode> nodes, bool show)
        {
            Selection.Nodes = nodes.ToList();
            if (show) ShowSelection();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        // Shows the columns and the visible nodes again, after any change of columns, nodes or filter.
        public void RefreshView()
        {
            showing = true;
            List<TreeListColumn> shown = Columns.Where(column => column.VisibleIndex >= 0).OrderBy(column => column.VisibleIndex).ToList();
            // Only the first column with a SortOrder orders the nodes, and the Nodes list itself
            // is reordered. DevExpress can sort by several columns at once without changing the
            // order in which nodes were added.
            TreeListColumn sorted = Columns.FirstOrDefault(column => column.SortOrder != SortOrder.None);
            if (sorted != null)
            {
                Nodes = (sorted.SortOrder == SortOrder.Ascending ? Nodes.OrderBy(node => node[sorted.FieldName])
                    : Nodes.OrderByDescending(node => node[sorted.FieldName])).ToList();
            }
            grid.Rows.Clear();
            grid.Columns.Clear();
            foreach (TreeListColumn column in shown)
            {
                DataGridViewColumn view = column.DataType == typeof(Image) ? new DataGridViewImageColumn() : new DataGridViewTextBoxColumn();
                view.HeaderText = column.Caption;
                view.Width = column.Width;
                view.DefaultCellStyle.Format = column.Format.FormatString;
                // Clicking a column header never sorts here, even when OptionsColumn.AllowSort is
                // true. In DevExpress, a header click sorts by that column when sorting is
                // allowed.
                view.SortMode = DataGridViewColumnSortMode.NotSortable;
                view.Resizable = column.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False;
                grid.Columns.Add(view);
            }
            foreach (TreeListNode node in Nodes.Where(node => node.Visible && shown.Count > 0))
            {
                grid.Rows[grid.Rows.Add(shown.Select(column => node[column.FieldName]).ToArray())].Tag = node;
            }
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.CellBorderStyle = OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal;
            // Only the Empty, Row, SelectedRow and EvenRow colours are applied, and each applies
            // only when it is not empty. The appearance Options flags, BackColor2, GradientMode,
            // OddRow and the other appearances are kept but never drawn, unlike DevExpress, which
            // paints them.
            Color Or(Color color, Color standard) => color.IsEmpty ? standard : color;
            grid.BackgroundColor = Or(Appearance.Empty.BackColor, grid.BackgroundColor);
            grid.DefaultCellStyle.BackColor = Or(Appearance.Row.BackColor, grid.DefaultCellStyle.BackColor);
            grid.DefaultCellStyle.ForeColor = Or(Appearance.Row.ForeColor, grid.DefaultCellStyle.ForeColor);
            grid.DefaultCellStyle.SelectionBackColor = Or(Appearance.SelectedRow.BackColor, grid.DefaultCellStyle.SelectionBackColor);
            grid.DefaultCellStyle.SelectionForeColor = Or(Appearance.SelectedRow.ForeColor, grid.DefaultCellStyle.SelectionForeColor);
            if (OptionsView.EnableAppearanceEvenRow) grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.BackColor;
            ShowSelection();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            grid.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        private void ShowSelection()
        {
            showing = true;
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows) row.Selected = Selection.Nodes.Contains((TreeListNode)row.Tag);
            showing = false;
        }
    }
}
