// Stand-in for DevExpress XtraBars and XtraEditors.XtraForm on plain WinForms: the bar manager shows its top
// bars as a menu strip in the top dock control, a popup menu as a context menu strip, and each bar item keeps
// every menu entry that shows it up to date.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// This stub is a plain WinForms Form. The skins and look-and-feel that a DevExpress XtraForm
    /// paints are absent.
    /// </summary>
    public class XtraForm : Form
    {
    }
}

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { Top }

    public enum BarItemVisibility { Always, Never }

    public enum BarItemPaintStyle { Standard, CaptionGlyph }

    public enum BarLinkUserDefines { PaintStyle }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item)
        {
        }

        /// <summary>
        /// In this stub every argument but the item is ignored, so links are never hidden or
        /// grouped. In DevExpress, visible set to false hides the link, and beginGroup starts a new
        /// group with a separator before it.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, object editWidth, BarItemPaintStyle paintStyle) : this(item)
        {
        }

        public BarItem Item { get; }
    }

    public class BarItem
    {
        private readonly List<ToolStripMenuItem> views = new List<ToolStripMenuItem>();
        private string caption, hint;
        private int imageIndex = -1;
        private bool enabled = true;
        private BarItemVisibility visibility;

        internal BarManager Manager { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public string Caption { get => caption; set => Set(ref caption, value); }
        public string Hint { get => hint; set => Set(ref hint, value); }
        public int ImageIndex { get => imageIndex; set => Set(ref imageIndex, value); }
        public bool Enabled { get => enabled; set => Set(ref enabled, value); }
        public BarItemVisibility Visibility { get => visibility; set => Set(ref visibility, value); }

        public event ItemClickEventHandler ItemClick;

        public virtual void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            views.ForEach(Show);
        }

        protected virtual void Show(ToolStripMenuItem view)
        {
            ImageList images = Manager?.Images;
            view.Text = caption;
            view.ToolTipText = hint;
            view.Image = images != null && imageIndex >= 0 && imageIndex < images.Images.Count ? images.Images[imageIndex] : null;
            view.Enabled = enabled;
            view.Available = visibility != BarItemVisibility.Never;
        }

        internal virtual ToolStripMenuItem CreateView()
        {
            ToolStripMenuItem view = new ToolStripMenuItem();
            view.Click += (sender, e) => PerformClick();
            views.Add(view);
            Show(view);
            return view;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                Set(ref isChecked, value);
                DownChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public event ItemClickEventHandler DownChanged;

        // A click toggles the check before ItemClick is raised.
        public override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        protected override void Show(ToolStripMenuItem view)
        {
            base.Show(view);
            view.Checked = isChecked;
        }
    }

    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        internal override ToolStripMenuItem CreateView()
        {
            ToolStripMenuItem view = base.CreateView();
            LinksPersistInfo.ForEach(link => view.DropDownItems.Add(link.Item.CreateView()));
            return view;
        }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public string Text { get; set; }
    }

    public class BarDockControl : Control
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Control Form { get; set; }
        public ImageList Images { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        // Docks the controls top, bottom, left and right, in the order added, and shows the bars in the top one.
        public void EndInit()
        {
            DockStyle[] sides = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            for (int i = 0; i < DockControls.Count; i++) DockControls[i].Dock = sides[i];
            Items.ForEach(item => item.Manager = this);
            MenuStrip strip = new MenuStrip { Dock = DockStyle.Fill, ShowItemToolTips = true };
            // The bars' DockStyle, DockRow, DockCol and Text are ignored in this stub, and every
            // bar's links go into one menu strip in the first dock control. DevExpress places each
            // bar as its own toolbar by its dock settings.
            Bars.ForEach(bar => bar.LinksPersistInfo.ForEach(link => strip.Items.Add(link.Item.CreateView())));
            DockControls[0].Height = strip.PreferredSize.Height;
            DockControls[0].Controls.Add(strip);
        }

        public void SetPopupContextMenu(Control control, PopupMenu popup)
        {
            control.ContextMenuStrip = popup.CreateStrip();
        }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        // Raised before the menu opens; cancelling it keeps the menu shut.
        public event CancelEventHandler BeforePopup;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal ContextMenuStrip CreateStrip()
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            LinksPersistInfo.ForEach(link => strip.Items.Add(link.Item.CreateView()));
            strip.Opening += (sender, e) => BeforePopup?.Invoke(this, e);
            return strip;
        }
    }
}
