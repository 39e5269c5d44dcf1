/*
 * Shows the comments selected by a CommentEventArgs in a tree list, lets the user filter them by
 * item type, and opens the text of one chosen comment. The form implements ITreeListHost for its
 * CtrlBaseTreeList: it supplies the table schema, fills one row per CommentInfo, shapes the
 * columns, loads the items from CommentManager and decides whether each item is visible. The All
 * check item and the per-type check items under the Comment Type submenu share state with
 * IsArgsVisible. Clicks change the checks and refresh the filter, and the filter re-checks All
 * when no usable type is checked. Menu items and rows whose client feature is disabled are kept
 * out of view. Captions, hints and column names come from LanguageService and are applied again on
 * the UI thread whenever the language changes.
 */
namespace PELDEBEX.Client.Comment.List
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Windows.Forms;
    using PELDEBEX.Client.Access.Proxy;
    using PELDEBEX.Client.Framework.Comment.EventArgs;
    using PELDEBEX.Client.Global;
    using PELDEBEX.Client.Icon;
    using PELDEBEX.Client.Language;
    using PELDEBEX.Library.BaseTreeList;
    using PELDEBEX.Library.FormLibrary;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.License;

    /// <summary>
    /// Window that lists comments; it also acts as the tree-list host, so the tree list's data and
    /// filter decisions come from the public members below.
    /// </summary>
    public class frmCommentList : XtraForm, ITreeListHost<CommentInfo>
    {
        /// <summary>
        /// Query arguments passed to CommentManager in InitArgs; only the constructor that takes
        /// arguments sets them.
        /// </summary>
        private readonly CommentEventArgs m_args;

        /// <summary>
        /// Image list behind the bar manager, so each menu item's ImageIndex points into this list;
        /// InsertIcon fills it.
        /// </summary>
        private ImageList m_ilsMain;
        /// <summary>
        /// Tree list that shows one node per CommentInfo, using the table built by GetDataTable.
        /// </summary>
        private CtrlBaseTreeList<CommentInfo> m_lvwList;
        private BarButtonItem m_mnuComment;
        private PopupMenu m_ppuMain;
        private Bar bar1;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private IContainer components;
        private BarManager m_barManager;
        /// <summary>
        /// When checked, every comment whose feature is enabled is shown and the per-type checks
        /// are ignored.
        /// </summary>
        private BarCheckItem m_mnuAll;
        private BarCheckItem m_mnuCalendar;
        private BarCheckItem m_mnuCall;
        private BarSubItem m_mnuCommentType;
        private BarCheckItem m_mnuDocument;
        private BarCheckItem m_mnuEmail;
        private BarCheckItem m_mnuFax;
        private BarCheckItem m_mnuFileTransfer;
        private BarCheckItem m_mnuNote;
        private BarCheckItem m_mnuRecording;
        private BarCheckItem m_mnuScan;

        /// <summary>
        /// Server proxy taken when the form is created; ShowComment uses it to load comment text.
        /// </summary>
        private readonly IClientImpl m_server = ServerProvider.Server;

        /// <summary>
        /// InitializeComponent must run first, because InitControls and InitEvents work on the
        /// controls it creates.
        /// </summary>
        public frmCommentList(CommentEventArgs args)
        {
            this.m_args = args;
            this.InitializeComponent();
            this.InitControls();
            this.InitEvents();
        }

        /// <summary>
        /// Builds no controls and leaves the arguments unset; only the constructor that takes
        /// arguments produces a working list.
        /// </summary>
        public frmCommentList()
        {
        }

        public CtrlBaseTreeList<CommentInfo> TreeList
        {
            get
            {
                return this.m_lvwList;
            }
        }

        public string LogFile
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the comments for the stored arguments and adds them to the list; a null result
        /// adds nothing.
        /// </summary>
        public void InitArgs()
        {
            IList<CommentInfo> commentList = CommentManager.InstanceOf().GetCommentList(this.m_args);
            if (commentList != null)
            {
                this.m_lvwList.AddArgsRange(commentList);
            }
        }


        /// <summary>
        /// Copies one comment into a row of the table from GetDataTable; the column names must
        /// match those created there. It returns true for every item.
        /// </summary>
        public bool GetDataRow(CommentInfo item, DataRow row)
        {
            row["UID"] = item.UID;
            row["ParentID"] = item.ParentID;
            row["ImageIndex"] = item.ImageIndex;
            // The type icon is stored as an Image taken from the shared icon list at the index
            // GetIconId chooses for the item type.
            row["IconType"] = ControlIconList.ImageList.Images[GetIconId(item.ItemType)];
            row["Name"] = item.Name;
            // Converts the stored timestamp to local time for display; the "g" format set in
            // CustomizeColumns then formats this local value.
            row["Timestamp"] = item.Timestamp.ToLocalTime();

            return true;
        }

        /// <summary>
        /// Defines the columns that GetDataRow fills: UID as the key, ParentID for the tree
        /// structure, and the values shown on screen.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable table = new DataTable("CommentList");
            DataColumn[] primaryKey = new DataColumn[1];
            // UID is the primary key, so the table cannot hold two rows with the same UID.
            primaryKey[0] = table.Columns.Add("UID", typeof(string));
            table.PrimaryKey = primaryKey;
            table.Columns.Add("ParentID", typeof(string));
            table.Columns.Add("ImageIndex", typeof(int));
            table.Columns.Add("IconType", typeof(Image));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Timestamp", typeof(DateTime));

            return table;
        }


        /// <summary>
        /// Shapes the generated columns: a fixed, non-interactive 20-pixel icon column first, then
        /// Name, then Timestamp. SetColName sets localized captions for the last two.
        /// </summary>
        public void CustomizeColumns()
        {
            RepositoryItemPictureEdit picType = new RepositoryItemPictureEdit();
            picType.BorderStyle = BorderStyles.NoBorder;
            picType.SizeMode = PictureSizeMode.Clip;
            picType.Name = "picType";

            TreeListColumn iconColumn = this.m_lvwList.Columns["IconType"];
            iconColumn.ColumnEdit = picType;
            iconColumn.Caption = " ";
            iconColumn.Width = 20;
            iconColumn.OptionsColumn.AllowEdit = false;
            iconColumn.OptionsColumn.AllowFocus = false;
            iconColumn.OptionsColumn.AllowMove = false;
            iconColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            iconColumn.OptionsColumn.AllowSize = false;
            iconColumn.OptionsColumn.AllowSort = false;
            iconColumn.OptionsColumn.FixedWidth = true;
            iconColumn.OptionsColumn.ReadOnly = true;
            iconColumn.OptionsColumn.ShowInCustomizationForm = false;
            // Visible indexes 0, 1 and 2 fix the display order as icon, name, time.
            iconColumn.VisibleIndex = 0;

            TreeListColumn nameColumn = this.m_lvwList.Columns["Name"];
            nameColumn.Caption = "Name";
            nameColumn.VisibleIndex = 1;

            TreeListColumn timestampColumn = this.m_lvwList.Columns["Timestamp"];
            timestampColumn.Width = 300;
            timestampColumn.Caption = "Time";
            timestampColumn.Width = 150;
            timestampColumn.Format.FormatType = FormatType.DateTime;
            // "g" is the general short date and time pattern of the current culture, such as a
            // date followed by hours and minutes without seconds.
            timestampColumn.Format.FormatString = "g";
            timestampColumn.VisibleIndex = 2;
            // A descending sort puts the newest comments at the top.
            timestampColumn.SortOrder = SortOrder.Descending;
        }

        /// <summary>
        /// Filter test for one comment. It combines the enabled client features with the menu
        /// checks and, as a side effect, may switch All back on. An item is shown only if its
        /// type's feature is enabled and, unless All is in effect, that type's menu item is
        /// checked.
        /// </summary>
        public bool IsArgsVisible(CommentInfo args)
        {
            bool isEnabledEmail = Global.IsEnabled(ClientFeatureType.Email);
            bool isEnabledDocument = Global.IsEnabled(ClientFeatureType.Document);
            bool isEnabledRecording = Global.IsEnabled(ClientFeatureType.ContactCenterRecording);
            bool isEnabledCall = Global.IsEnabled(ClientFeatureType.ContactCenterCall);
            bool isEnabledFax = Global.IsEnabled(ClientFeatureType.ContactCenterFax);
            bool isEnabledScan = Global.IsEnabled(ClientFeatureType.ContactCenterScan);
            bool isEnabledNote = Global.IsEnabled(ClientFeatureType.Depositor);
            bool isEnabledCalendar = Global.IsEnabled(ClientFeatureType.Calendar);

            // Here b is true when All is not checked, so the next branch handles the All mode.
            bool b = !this.m_mnuAll.Checked;

            // All mode: any item whose feature is enabled passes. For example, with Email enabled
            // and Fax disabled, an Email item passes and a Fax item fails.
            if (!b)
            {
                return ((isEnabledEmail && (args.ItemType == ItemType.Email)) ||
                        (isEnabledDocument && (args.ItemType == ItemType.Document)) ||
                        (isEnabledRecording && (args.ItemType == ItemType.Audio)) ||
                        (isEnabledCall && (args.ItemType == ItemType.PhoneCall)) ||
                        (isEnabledFax && (args.ItemType == ItemType.FaxInbound)) ||
                        (isEnabledScan && (args.ItemType == ItemType.ScanInbound)) ||
                        (isEnabledNote && (args.ItemType == ItemType.Depositor)) ||
                        (isEnabledCalendar && (args.ItemType == ItemType.Calendar))
                            );
            }
            else
            {
                // Here b turns into "at least one type is both checked and enabled". A check on a
                // type whose feature is disabled does not count.
                b = (isEnabledEmail && this.m_mnuEmail.Checked) ||
                        (isEnabledDocument && this.m_mnuDocument.Checked) ||
                        (isEnabledRecording && this.m_mnuRecording.Checked) ||
                        (isEnabledCall && this.m_mnuCall.Checked) ||
                        (isEnabledFax && this.m_mnuFax.Checked) ||
                        (isEnabledScan && this.m_mnuScan.Checked) ||
                        (isEnabledNote && this.m_mnuNote.Checked) ||
                        (isEnabledCalendar && this.m_mnuCalendar.Checked);
            }
            // With no usable type checked, the filter falls back to All and checks the menu item,
            // so the list is never emptied by an empty selection. For example, if only Fax is
            // checked while Fax is disabled, All is checked and every enabled type shows.
            if (!b)
            {
                this.m_mnuAll.Checked = true;
                return ((isEnabledEmail && (args.ItemType == ItemType.Email)) ||
                        (isEnabledDocument && (args.ItemType == ItemType.Document)) ||
                        (isEnabledRecording && (args.ItemType == ItemType.Audio)) ||
                        (isEnabledCall && (args.ItemType == ItemType.PhoneCall)) ||
                        (isEnabledFax && (args.ItemType == ItemType.FaxInbound)) ||
                        (isEnabledScan && (args.ItemType == ItemType.ScanInbound)) ||
                        (isEnabledNote && (args.ItemType == ItemType.Depositor)) ||
                        (isEnabledCalendar && (args.ItemType == ItemType.Calendar)));
            }
            else
            {
                // Per-type mode: the item's own type must be enabled and checked. For example,
                // with Email and Call checked, a Document item fails even when Document is
                // enabled.
                return ((isEnabledEmail && this.m_mnuEmail.Checked && (args.ItemType == ItemType.Email)) ||
                        (isEnabledDocument && this.m_mnuDocument.Checked && (args.ItemType == ItemType.Document)) ||
                        (isEnabledRecording && this.m_mnuRecording.Checked && (args.ItemType == ItemType.Audio)) ||
                        (isEnabledCall && this.m_mnuCall.Checked && (args.ItemType == ItemType.PhoneCall)) ||
                        (isEnabledFax && this.m_mnuFax.Checked && (args.ItemType == ItemType.FaxInbound)) ||
                        (isEnabledScan && this.m_mnuScan.Checked && (args.ItemType == ItemType.ScanInbound)) ||
                        (isEnabledNote && this.m_mnuNote.Checked && (args.ItemType == ItemType.Depositor)) ||
                        (isEnabledCalendar && this.m_mnuCalendar.Checked && (args.ItemType == ItemType.Calendar)));
            }
        }

        public bool IsFilteringAllowed()
        {
            return false;
        }

        /// <summary>
        /// Runs once after InitializeComponent and overrides some designer settings. Layout is
        /// suspended so the many property changes cause one layout pass.
        /// </summary>
        private void InitControls()
        {
            this.SuspendLayout();
            // The icons go into the empty m_ilsMain in call order, so Email gets index 0, Document
            // 1, and so on up to Comment at 8.
            this.m_mnuEmail.ImageIndex = this.InsertIcon(ControlIconList.Email);
            this.m_mnuDocument.ImageIndex = this.InsertIcon(ControlIconList.Depot);
            this.m_mnuRecording.ImageIndex = this.InsertIcon(ControlIconList.Recording);
            this.m_mnuCall.ImageIndex = this.InsertIcon(ControlIconList.PhoneCall);
            this.m_mnuFax.ImageIndex = this.InsertIcon(ControlIconList.Fax);
            this.m_mnuScan.ImageIndex = this.InsertIcon(ControlIconList.Scan);
            this.m_mnuNote.ImageIndex = this.InsertIcon(ControlIconList.Note);
            this.m_mnuCalendar.ImageIndex = this.InsertIcon(ControlIconList.Calendar);
            this.m_mnuComment.ImageIndex = this.InsertIcon(ControlIconList.Comment);

            // These override the designer values: key events are turned on and multi-selection is
            // turned off, so at most one node can be selected.
            this.m_lvwList.EnableKeyEvents = true;
            // Passes this form as the host, so the tree list uses the host members above for its
            // schema, rows and filter.
            this.m_lvwList.LoadData(this);

            this.m_lvwList.OptionsSelection.MultiSelect = false;

            // Right-clicking the list opens m_ppuMain, which holds only the Comments command.
            this.m_barManager.SetPopupContextMenu(this.m_lvwList, this.m_ppuMain);

            // Applies the current language at startup; ChangeUILanguage repeats these three calls
            // on later changes.
            this.SetMenuCaption();
            this.SetMenuHint();
            this.SetColName();

            // A type whose client feature is disabled has no menu entry, and IsArgsVisible ignores
            // its check as well.
            this.m_mnuEmail.Visibility = Global.IsEnabled(ClientFeatureType.Email) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuDocument.Visibility = Global.IsEnabled(ClientFeatureType.Document) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuFileTransfer.Visibility = Global.IsEnabled(ClientFeatureType.FileTransfer) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuRecording.Visibility = Global.IsEnabled(ClientFeatureType.ContactCenterRecording) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuCall.Visibility = Global.IsEnabled(ClientFeatureType.ContactCenterCall) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuFax.Visibility = Global.IsEnabled(ClientFeatureType.ContactCenterFax) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuScan.Visibility = Global.IsEnabled(ClientFeatureType.ContactCenterScan) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuNote.Visibility = Global.IsEnabled(ClientFeatureType.Depositor) ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.m_mnuCalendar.Visibility = Global.IsEnabled(ClientFeatureType.Calendar) ? BarItemVisibility.Always : BarItemVisibility.Never;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wires the handlers once the controls are set up. Every filter item goes to
        /// menu_ItemClick; the Recording item uses its DownChanged event rather than ItemClick.
        /// </summary>
        private void InitEvents()
        {
            this.m_lvwList.AsyncSelectionChanged += this.m_lvwList_SelectionChanged;
            this.m_mnuAll.ItemClick += this.menu_ItemClick;
            this.m_mnuEmail.ItemClick += this.menu_ItemClick;
            this.m_mnuDocument.ItemClick += this.menu_ItemClick;
            this.m_mnuFileTransfer.ItemClick += this.menu_ItemClick;
            this.m_mnuRecording.DownChanged += this.menu_ItemClick;
            this.m_mnuCall.ItemClick += this.menu_ItemClick;
            this.m_mnuFax.ItemClick += this.menu_ItemClick;
            this.m_mnuScan.ItemClick += this.menu_ItemClick;
            this.m_mnuNote.ItemClick += this.menu_ItemClick;
            this.m_mnuCalendar.ItemClick += this.menu_ItemClick;
            this.m_mnuComment.ItemClick += this.menu_ItemClick;
            this.m_ppuMain.BeforePopup += this.m_ppuMain_BeforePopup;
            // LanguageChanged is a static event, so it holds a reference to this form until
            // Dispose removes the handler.
            LanguageService.LanguageChanged += this.LanguageService_OnLanguageChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler lets the disposed form be collected and stops language
                // updates from reaching its controls.
                LanguageService.LanguageChanged -= this.LanguageService_OnLanguageChanged;

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Updates the Comments command just before the context menu opens, so its enabled state
        /// matches the current selection.
        /// </summary>
        private void m_ppuMain_BeforePopup(object sender, System.EventArgs e)
        {
            this.SetButtons();
        }

        /// <summary>
        /// Copies an image from the shared ControlIconList into this form's own list and returns
        /// its new index there. The copy is needed because menu ImageIndex values refer to
        /// m_ilsMain, not to the shared list.
        /// </summary>
        private int InsertIcon(int imageIndex)
        {
            return this.m_ilsMain.Images.Add(new Bitmap(ControlIconList.ImageList.Images[imageIndex]), Color.Transparent);
        }

        /// <summary>
        /// The Comments command is enabled only when exactly one node is selected, which is the
        /// same condition ShowComment checks.
        /// </summary>
        private void SetButtons()
        {
            this.m_mnuComment.Enabled = this.m_lvwList.Selection.Count == 1;
        }

        /// <summary>
        /// Single handler for every menu item: the Comments command opens the selected comment, and
        /// any check item updates the checks and then reapplies the filter.
        /// </summary>
        private void menu_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item;

            if (e.Item == this.m_mnuComment)
            {
                this.ShowComment();
            }
            else if ((item = e.Item as BarCheckItem) != null)
            {
                // Choosing All keeps it checked even if the click would have unchecked it, and
                // clears every type check so that IsArgsVisible runs in All mode.
                if (item == this.m_mnuAll)
                {
                    item.Checked = true;
                    this.UncheckAll();
                }
                else
                {
                    // Checking a type leaves All mode. Unchecking a type does not change All; if
                    // no usable type is left, IsArgsVisible checks All again during the refresh.
                    if (item.Checked)
                        this.m_mnuAll.Checked = false;
                }

                // Filtering happens in IsArgsVisible, so the list only needs to ask for its rows
                // to be tested again.
                this.SetDataFilter();
            }
        }

        private void SetDataFilter()
        {
            // Makes the tree list run its filter again, which ends up calling IsArgsVisible for
            // the items.
            this.m_lvwList.RefreshFilter();
        }

        /// <summary>
        /// Clears every type check but leaves All unchanged; menu_ItemClick sets All itself.
        /// </summary>
        private void UncheckAll()
        {
            this.m_mnuEmail.Checked = false;
            this.m_mnuDocument.Checked = false;
            this.m_mnuFileTransfer.Checked = false;
            this.m_mnuRecording.Checked = false;
            this.m_mnuCall.Checked = false;
            this.m_mnuFax.Checked = false;
            this.m_mnuScan.Checked = false;
            this.m_mnuNote.Checked = false;
            this.m_mnuCalendar.Checked = false;
        }

        /// <summary>
        /// Opens the full text of the single selected comment in a new, non-modal FrmComment
        /// window. Each call opens a separate window.
        /// </summary>
        private void ShowComment()
        {
            IList<CommentInfo> args = this.m_lvwList.SelectionArgs;

            // Does nothing unless exactly one comment is selected.
            if (args.Count != 1)
                return;

            CommentInfo commentInfo = args[0];

            // The list holds only metadata, so the text is loaded from the server by CommentId
            // each time a comment is opened.
            string comment = this.m_server.CommentDB.GetComment(commentInfo.CommentId);

            FrmComment frmComment = new FrmComment();

            // The comment text is passed to the viewer as HTML.
            frmComment.SetHtmlText(comment);

            frmComment.Show();
        }

        /// <summary>
        /// Maps an item type to an index in ControlIconList, using the same icon pairs as
        /// InitControls (Document uses Depot, Depositor uses Note, Audio uses Recording).
        /// </summary>
        private static int GetIconId(ItemType itemType)
        {
            int iconCode;

            switch (itemType)
            {
                case ItemType.Calendar:
                    iconCode = ControlIconList.Calendar;
                    break;
                case ItemType.Document:
                    iconCode = ControlIconList.Depot;
                    break;
                case ItemType.Email:
                    iconCode = ControlIconList.Email;
                    break;
                case ItemType.FaxInbound:
                    iconCode = ControlIconList.Fax;
                    break;
                case ItemType.Depositor:
                    iconCode = ControlIconList.Note;
                    break;

                case ItemType.Audio:
                    iconCode = ControlIconList.Recording;
                    break;
                case ItemType.PhoneCall:
                    iconCode = ControlIconList.PhoneCall;
                    break;
                case ItemType.ScanInbound:
                    iconCode = ControlIconList.Scan;
                    break;
                // Any other item type gives -1.
                default:
                    iconCode = -1;
                    break;
            }

            return iconCode;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls, menus and default appearance. InitControls later changes some of
        /// these settings, including MultiSelect and EnableKeyEvents.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCommentList));
            this.m_barManager = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.m_mnuCommentType = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuAll = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuEmail = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuDocument = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuFax = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuRecording = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuCall = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuFileTransfer = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuScan = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuCalendar = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuNote = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuComment = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_ilsMain = new System.Windows.Forms.ImageList(this.components);
            this.m_lvwList = new CtrlBaseTreeList<CommentInfo>();
            this.m_ppuMain = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvwList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Images = this.m_ilsMain;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuCommentType,
            this.m_mnuEmail,
            this.m_mnuDocument,
            this.m_mnuFax,
            this.m_mnuRecording,
            this.m_mnuCall,
            this.m_mnuFileTransfer,
            this.m_mnuScan,
            this.m_mnuCalendar,
            this.m_mnuNote,
            this.m_mnuAll,
            this.m_mnuComment});
            this.m_barManager.MaxItemId = 14;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCommentType),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuComment, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.Text = "Custom 1";
            // 
            // m_mnuCommentType
            // 
            this.m_mnuCommentType.Caption = "&Comment Type";
            this.m_mnuCommentType.Id = 1;
            this.m_mnuCommentType.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuAll, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuEmail, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuDocument, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuFax, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuRecording, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuCall, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuFileTransfer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuScan, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuCalendar, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuNote, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_mnuCommentType.Name = "m_mnuCommentType";
            // 
            // m_mnuAll
            // 
            this.m_mnuAll.Caption = "&All";
            this.m_mnuAll.Id = 11;
            this.m_mnuAll.Name = "m_mnuAll";
            // 
            // m_mnuEmail
            // 
            this.m_mnuEmail.Caption = "&Email";
            this.m_mnuEmail.Id = 2;
            this.m_mnuEmail.Name = "m_mnuEmail";
            // 
            // m_mnuDocument
            // 
            this.m_mnuDocument.Caption = "&Document";
            this.m_mnuDocument.Id = 3;
            this.m_mnuDocument.Name = "m_mnuDocument";
            // 
            // m_mnuFax
            // 
            this.m_mnuFax.Caption = "&Fax";
            this.m_mnuFax.Id = 4;
            this.m_mnuFax.Name = "m_mnuFax";
            // 
            // m_mnuRecording
            // 
            this.m_mnuRecording.Caption = "&Recording";
            this.m_mnuRecording.Id = 5;
            this.m_mnuRecording.Name = "m_mnuRecording";
            // 
            // m_mnuCall
            // 
            this.m_mnuCall.Caption = "&Call";
            this.m_mnuCall.Id = 6;
            this.m_mnuCall.Name = "m_mnuCall";
            // 
            // m_mnuFileTransfer
            // 
            this.m_mnuFileTransfer.Caption = "File&Transfer";
            this.m_mnuFileTransfer.Id = 7;
            this.m_mnuFileTransfer.Name = "m_mnuFileTransfer";
            // 
            // m_mnuScan
            // 
            this.m_mnuScan.Caption = "&Scan";
            this.m_mnuScan.Id = 8;
            this.m_mnuScan.Name = "m_mnuScan";
            // 
            // m_mnuCalendar
            // 
            this.m_mnuCalendar.Caption = "Ca&lendar";
            this.m_mnuCalendar.Id = 9;
            this.m_mnuCalendar.Name = "m_mnuCalendar";
            // 
            // m_mnuNote
            // 
            this.m_mnuNote.Caption = "&Note";
            this.m_mnuNote.Id = 10;
            this.m_mnuNote.Name = "m_mnuNote";
            // 
            // m_mnuComment
            // 
            this.m_mnuComment.Caption = "Co&mments";
            this.m_mnuComment.Id = 13;
            this.m_mnuComment.Name = "m_mnuComment";
            // 
            // m_ilsMain
            // 
            this.m_ilsMain.ImageSize = new System.Drawing.Size(16, 16);
            this.m_ilsMain.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_lvwList
            // 
            this.m_lvwList.AllowDrop = true;
            this.m_lvwList.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.m_lvwList.Appearance.Empty.Options.UseBackColor = true;
            this.m_lvwList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(254)))));
            this.m_lvwList.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.m_lvwList.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_lvwList.Appearance.EvenRow.Options.UseForeColor = true;
            this.m_lvwList.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.m_lvwList.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.m_lvwList.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_lvwList.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_lvwList.Appearance.FocusedRow.BackColor = System.Drawing.Color.DarkSlateBlue;
            this.m_lvwList.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.m_lvwList.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_lvwList.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_lvwList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.m_lvwList.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.m_lvwList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.m_lvwList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.m_lvwList.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.m_lvwList.Appearance.FooterPanel.Options.UseBackColor = true;
            this.m_lvwList.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.m_lvwList.Appearance.FooterPanel.Options.UseForeColor = true;
            this.m_lvwList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_lvwList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_lvwList.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.m_lvwList.Appearance.GroupButton.Options.UseBackColor = true;
            this.m_lvwList.Appearance.GroupButton.Options.UseBorderColor = true;
            this.m_lvwList.Appearance.GroupButton.Options.UseForeColor = true;
            this.m_lvwList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_lvwList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.m_lvwList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.m_lvwList.Appearance.GroupFooter.Options.UseBackColor = true;
            this.m_lvwList.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.m_lvwList.Appearance.GroupFooter.Options.UseForeColor = true;
            this.m_lvwList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(153)))), ((int)(((byte)(228)))));
            this.m_lvwList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(251)))));
            this.m_lvwList.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_lvwList.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.m_lvwList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.m_lvwList.Appearance.HorzLine.Options.UseBackColor = true;
            this.m_lvwList.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.m_lvwList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.m_lvwList.Appearance.OddRow.Options.UseBackColor = true;
            this.m_lvwList.Appearance.OddRow.Options.UseForeColor = true;
            this.m_lvwList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.m_lvwList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(129)))), ((int)(((byte)(185)))));
            this.m_lvwList.Appearance.Preview.Options.UseBackColor = true;
            this.m_lvwList.Appearance.Preview.Options.UseForeColor = true;
            this.m_lvwList.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.m_lvwList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.m_lvwList.Appearance.Row.Options.UseBackColor = true;
            this.m_lvwList.Appearance.Row.Options.UseForeColor = true;
            this.m_lvwList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(126)))), ((int)(((byte)(217)))));
            this.m_lvwList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.m_lvwList.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_lvwList.Appearance.SelectedRow.Options.UseForeColor = true;
            this.m_lvwList.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.m_lvwList.Appearance.TreeLine.Options.UseBackColor = true;
            this.m_lvwList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.m_lvwList.Appearance.VertLine.Options.UseBackColor = true;
            this.m_lvwList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_lvwList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvwList.EnableKeyEvents = false;
            this.m_lvwList.EnableHighlight = false;
            this.m_lvwList.IfLoading = false;
            this.m_lvwList.Location = new System.Drawing.Point(0, 21);
            this.m_lvwList.Name = "m_lvwList";
            this.m_lvwList.OptionsBehavior.AutoMoveRowFocus = true;
            this.m_lvwList.OptionsBehavior.Editable = false;
            this.m_lvwList.OptionsBehavior.MoveOnEdit = false;
            this.m_lvwList.OptionsBehavior.ResizeNodes = false;
            this.m_lvwList.OptionsMenu.EnableColumnMenu = false;
            this.m_lvwList.OptionsMenu.EnableFooterMenu = false;
            this.m_lvwList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_lvwList.OptionsSelection.MultiSelect = true;
            this.m_lvwList.OptionsView.AutoCalcPreviewLineCount = true;
            this.m_lvwList.OptionsView.EnableAppearanceEvenRow = true;
            this.m_lvwList.OptionsView.EnableAppearanceOddRow = true;
            this.m_lvwList.OptionsView.ShowButtons = false;
            this.m_lvwList.OptionsView.ShowFocusedFrame = false;
            this.m_lvwList.OptionsView.ShowIndicator = false;
            this.m_lvwList.OptionsView.ShowPreview = true;
            this.m_lvwList.OptionsView.ShowRoot = false;
            this.m_lvwList.OptionsView.ShowVertLines = false;
            this.m_lvwList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedCell;
            this.m_lvwList.Size = new System.Drawing.Size(736, 281);
            this.m_lvwList.TabIndex = 5;
            // 
            // m_ppuMain
            // 
            this.m_ppuMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuComment)});
            this.m_ppuMain.Manager = this.m_barManager;
            this.m_ppuMain.Name = "m_ppuMain";
            // 
            // frmCommentList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(736, 302);
            this.Controls.Add(this.m_lvwList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCommentList";
            this.Text = "Comment List";
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lvwList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Runs on the list's AsyncSelectionChanged event so that the Comments command follows the
        /// current selection.
        /// </summary>
        private void m_lvwList_SelectionChanged(object sender, System.EventArgs e)
        {
            this.SetButtons();
        }

        /// <summary>
        /// Delegate type used to marshal ChangeUILanguage to the UI thread.
        /// </summary>
        private delegate void ChangeUILanguageDlg();

        /// <summary>
        /// The language event may be raised on another thread. BeginInvoke queues the update on the
        /// form's thread without blocking the caller, and a call already on that thread updates
        /// directly.
        /// </summary>
        private void LanguageService_OnLanguageChanged(object sender, string newLanguage)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new ChangeUILanguageDlg(this.ChangeUILanguage));
            else
                this.ChangeUILanguage();
        }

        /// <summary>
        /// Reapplies every localized text; it must run on the UI thread because it writes to
        /// controls.
        /// </summary>
        private void ChangeUILanguage()
        {
            this.SetMenuCaption();
            this.SetMenuHint();
            this.SetColName();
        }



        /// <summary>
        /// Looks up each menu caption and the window title by a fixed resource key, replacing the
        /// captions set in InitializeComponent.
        /// </summary>
        private void SetMenuCaption()
        {
            this.m_mnuCalendar.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuCalendar");
            this.m_mnuCall.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuCall");
            this.m_mnuDocument.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuDocument");
            this.m_mnuEmail.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuEmail");
            this.m_mnuFax.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuFax");
            this.m_mnuFileTransfer.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuFileTransfer");
            this.m_mnuNote.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuNote");
            this.m_mnuRecording.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuRecording");
            this.m_mnuScan.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuScan");
            this.m_mnuComment.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuComment");
            this.m_mnuAll.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuAll");
            this.m_mnuCommentType.Caption = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuCommentType");

            this.Text = LanguageService.GetString("Form.Comment.List.frmCommentList.Title");
        }

        /// <summary>
        /// Sets each menu item's hint from a key formed as its caption key plus ".Hint".
        /// </summary>
        private void SetMenuHint()
        {
            this.m_mnuCalendar.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuCalendar.Hint");
            this.m_mnuCall.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuCall.Hint");
            this.m_mnuDocument.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuDocument.Hint");
            this.m_mnuEmail.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuEmail.Hint");
            this.m_mnuFax.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuFax.Hint");
            this.m_mnuFileTransfer.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuFileTransfer.Hint");
            this.m_mnuNote.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuNote.Hint");
            this.m_mnuRecording.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuRecording.Hint");
            this.m_mnuScan.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuScan.Hint");
            this.m_mnuAll.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuAll.Hint");
            this.m_mnuCommentType.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuCommentType.Hint");
            this.m_mnuComment.Hint = LanguageService.GetString("Form.Comment.List.frmCommentList.m_mnuComment.Hint");
        }

        /// <summary>
        /// Uses the shared column keys, so these captions are the same as in other lists that use
        /// those keys.
        /// </summary>
        private void SetColName()
        {
            this.m_lvwList.Columns["Name"].Caption = LanguageService.GetString("Common.Column.Name");
            this.m_lvwList.Columns["Timestamp"].Caption = LanguageService.GetString("Common.Column.Timestamp");
        }

        public void AfterInit()
        {
        }
    }
}
