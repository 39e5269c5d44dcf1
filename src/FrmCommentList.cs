/*
 * Shows the comments selected by a CommentEventArgs in a tree list, with a filter menu by comment
 * type and a View command that opens one comment's text. The constructor builds the controls,
 * hands this form to the tree list as its host and wires the events. GetDataTable, GetDataRow and
 * CustomizeColumns share the column names uid, ParentID, OrderBy, OrderByImage, Name and
 * CreateDate, so a rename must be made in all of them and in SetupColumnCaptions. The filter check
 * items set the state that IsArgsVisible reads when DoFilter refreshes the list.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DevExpress.XtraBars;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Comment.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Comment.List;

public partial class FrmCommentList : DevExpress.XtraEditors.XtraForm, ITreeListHost<CommentInfo>
{
    #region ctor
    public FrmCommentList(CommentEventArgs args)
    {
        // InitializeComponent has to run first, because SetupControl and SetupEvent use the
        // controls it creates.
        InitializeComponent();
        server = ServerProvider.Server;
        this.args = args;
        SetupControl();
        SetupEvent();
    }
    /// <summary>
    /// Only sets the server and does not build any controls.
    /// </summary>
    public FrmCommentList()
    {
        server = ServerProvider.Server;
    }
    #endregion

    /// <summary>
    /// Exposes the list control to callers that hold this form as an ITreeListHost.
    /// </summary>
    public CtrlBaseTreeList<CommentInfo> TreeList => m_lvwList;

    public string LogFile
    {
        get { return logFile; }
        set { logFile = value; }
    }

    /// <summary>
    /// Loads the comments for the args given to the constructor through CommentManager. A null list
    /// adds nothing and leaves the tree empty.
    /// </summary>
    public void InitArgs()
    {
        IList<CommentInfo> list = CommentManager.InstanceOf().GetCommentList(args);
        if (list != null)
        {
            m_lvwList.AddArgsRange(list, false);
        }
    }
    /// <summary>
    /// Fills one row for a comment, using the columns made in GetDataTable. OrderBy holds the
    /// item's ImageIndex, while OrderByImage holds the icon chosen from its ItemType. The timestamp
    /// is converted to local time before it is shown. It returns true for every item.
    /// </summary>
    public bool GetDataRow(CommentInfo item, DataRow row)
    {
        row["uid"] = item.UID;
        row["ParentID"] = item.ParentID;
        row["OrderBy"] = item.ImageIndex;
        row["OrderByImage"] = ControlIconList.ImageList.Images[ItemType2ImageIndex(item.ItemType)];
        row["Name"] = item.Name;
        row["CreateDate"] = item.Timestamp.ToLocalTime();
        return true;
    }
    public DataTable GetDataTable()
    {
        // uid is the primary key, so two comments with the same UID cannot both become rows in one
        // table.
        DataTable table = new DataTable("CommentList");
        table.PrimaryKey = [
                table.Columns.Add("uid",typeof(System.String))
            ];
        table.Columns.Add("ParentID", typeof(System.String));
        table.Columns.Add("OrderBy", typeof(System.Int32));
        table.Columns.Add("OrderByImage", typeof(System.Drawing.Image));
        table.Columns.Add("Name", typeof(System.String));
        table.Columns.Add("CreateDate", typeof(System.DateTime));
        return table;
    }
    public void CustomizeColumns()
    {
        // Turns the image column into a narrow, fixed, read-only picture column at position 0,
        // ahead of Name and CreateDate.
        DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit imageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit
        {
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
            SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip,
            Name = "imageEdit",
        };
        m_lvwList.Columns["OrderByImage"].ColumnEdit = imageEdit;
        m_lvwList.Columns["OrderByImage"].Caption = "OrderByImage";
        m_lvwList.Columns["OrderByImage"].Width = 20;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.AllowEdit = false;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.AllowFocus = false;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.AllowMove = false;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.AllowMoveToCustomizationForm = false;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.AllowSize = false;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.AllowSort = false;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.FixedWidth = true;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.ReadOnly = true;
        m_lvwList.Columns["OrderByImage"].OptionsColumn.ShowInCustomizationForm = false;
        m_lvwList.Columns["OrderByImage"].VisibleIndex = 0;


        m_lvwList.Columns["Name"].Caption = "Name";
        m_lvwList.Columns["Name"].VisibleIndex = 1;

        m_lvwList.Columns["CreateDate"].Width = 300;
        m_lvwList.Columns["CreateDate"].Caption = "CreateDate";
        m_lvwList.Columns["CreateDate"].Width = 150;
        m_lvwList.Columns["CreateDate"].Format.FormatType = DevExpress.Utils.FormatType.DateTime;
        // "G" is the general date and long time pattern of the current culture.
        m_lvwList.Columns["CreateDate"].Format.FormatString = "G";
        m_lvwList.Columns["CreateDate"].VisibleIndex = 2;

        // Sorts descending, so the newest comment is at the top.
        m_lvwList.Columns["CreateDate"].SortOrder = System.Windows.Forms.SortOrder.Descending;
    }
    /// <summary>
    /// Decides whether a comment passes the filter menu. Each item type is tied to one feature
    /// flag, for example PhoneCall to Commission7 and Scan to Requirement7, and a comment is hidden
    /// when its flag is off.
    /// </summary>
    public bool IsArgsVisible(CommentInfo args)
    {
        var classTypeOk1697 = Global.Global.IsEnabled(ClientFeatureType.Classification9);
        var structTypeOk1697 = Global.Global.IsEnabled(ClientFeatureType.Structure7);
        var commiTypeOk1697 = Global.Global.IsEnabled(ClientFeatureType.Commission7);
        var requiTypeOk1697 = Global.Global.IsEnabled(ClientFeatureType.Requirement7);
        var mailTypeOk1697 = Global.Global.IsEnabled(ClientFeatureType.Mail7);
        var noteTypeOk1697 = Global.Global.IsEnabled(ClientFeatureType.Note7);

        // In "all comments" mode the only test is the feature flag paired with the item's type.
        if (ukb_AllComments.Checked)
        {
            if ((classTypeOk1697 && args.ItemType == ItemType.EMail) ||
                (structTypeOk1697 && args.ItemType == ItemType.Class) ||
                (commiTypeOk1697 && args.ItemType == ItemType.PhoneCall) ||
                (requiTypeOk1697 && args.ItemType == ItemType.Scan) ||
                (mailTypeOk1697 && args.ItemType == ItemType.Note) ||
                (noteTypeOk1697 && args.ItemType == ItemType.Commission))
                return true;
            return false;
        }

        // When no enabled type filter is checked, this switches the menu back to "all comments" as
        // a side effect and then uses the same test as that mode. Example: the user unchecks
        // Notes, the last checked filter; on refresh All Comments becomes checked again and every
        // enabled type is shown.
        if (!(classTypeOk1697 && rb_EMails.Checked) && !(commiTypeOk1697 && rb_PhoneCalls.Checked) &&
            !(requiTypeOk1697 && rb_Reminder.Checked) && !(noteTypeOk1697 && rb_Notes.Checked))
        {
            ukb_AllComments.Checked = true;
            if ((classTypeOk1697 && args.ItemType == ItemType.EMail) ||
                (structTypeOk1697 && args.ItemType == ItemType.Class) ||
                (commiTypeOk1697 && args.ItemType == ItemType.PhoneCall) ||
                (requiTypeOk1697 && args.ItemType == ItemType.Scan) ||
                (mailTypeOk1697 && args.ItemType == ItemType.Note) ||
                (noteTypeOk1697 && args.ItemType == ItemType.Commission))
                return true;
            return false;
        }

        // Otherwise an item is shown only if its own type filter is checked and enabled. Example:
        // with Commission7 on and only Phone Call checked, a PhoneCall item returns true and an
        // EMail item returns false.
        if ((classTypeOk1697 && rb_EMails.Checked && args.ItemType == ItemType.EMail) ||
            (commiTypeOk1697 && rb_PhoneCalls.Checked && args.ItemType == ItemType.PhoneCall) ||
            (requiTypeOk1697 && rb_Reminder.Checked && args.ItemType == ItemType.Scan) ||
            (noteTypeOk1697 && rb_Notes.Checked && args.ItemType == ItemType.Commission))
            return true;

        return false;
    }
    public bool IsFilteringAllowed()
    {
        return false;
    }

    /// <summary>
    /// Copies the icons into the form's own image list, loads the data, and then applies the
    /// language and the feature-based visibility of the menu.
    /// </summary>
    private void SetupControl()
    {
        this.SuspendLayout();

        rb_EMails.ImageIndex = LoadImageListBitmap(ControlIconList.Email);
        rb_PhoneCalls.ImageIndex = LoadImageListBitmap(ControlIconList.PhoneCall);
        rb_Reminder.ImageIndex = LoadImageListBitmap(ControlIconList.Scan);
        rb_Notes.ImageIndex = LoadImageListBitmap(ControlIconList.Calendar);
        mi_View.ImageIndex = LoadImageListBitmap(ControlIconList.Comment);

        m_lvwList.EnableKeyEvents = true;
        m_lvwList.LoadData(this);
        // This setting replaces the designer's MultiSelect = true, so at most one row can be
        // selected.
        m_lvwList.OptionsSelection.MultiSelect = false;
        m_barManager.SetPopupContextMenu(m_lvwList, popupMenu1);

        // Runs after LoadData because SetupColumnCaptions sets captions on columns that exist only
        // once the table is loaded.
        SetupLanguage();
        SetupColumnCaptions();

        // These flags are the same ones IsArgsVisible checks for each check item, so a filter
        // hidden here can never take effect there.
        rb_EMails.Visibility = Global.Global.IsEnabled(ClientFeatureType.Classification9) ? BarItemVisibility.Always : BarItemVisibility.Never;
        rb_PhoneCalls.Visibility = Global.Global.IsEnabled(ClientFeatureType.Commission7) ? BarItemVisibility.Always : BarItemVisibility.Never;
        rb_Reminder.Visibility = Global.Global.IsEnabled(ClientFeatureType.Requirement7) ? BarItemVisibility.Always : BarItemVisibility.Never;
        rb_Notes.Visibility = Global.Global.IsEnabled(ClientFeatureType.Note7) ? BarItemVisibility.Always : BarItemVisibility.Never;

        this.ResumeLayout(false);
    }
    /// <summary>
    /// Every bar item goes to menu_ItemClick, which tells them apart by the clicked item.
    /// </summary>
    private void SetupEvent()
    {
        m_lvwList.AsyncSelectionChanged += new CtrlBaseTreeList<CommentInfo>.SelectionChangedDlg(m_lvwList_SelectionChanged);
        ukb_AllComments.ItemClick += new ItemClickEventHandler(menu_ItemClick);
        rb_EMails.ItemClick += new ItemClickEventHandler(menu_ItemClick);
        rb_PhoneCalls.ItemClick += new ItemClickEventHandler(menu_ItemClick);
        rb_Reminder.ItemClick += new ItemClickEventHandler(menu_ItemClick);
        rb_Notes.ItemClick += new ItemClickEventHandler(menu_ItemClick);
        mi_View.ItemClick += new ItemClickEventHandler(menu_ItemClick);
        popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(popupMenu1_BeforePopup);
        LanguageService.LanguageChanged += LanguageService_LanguageChanged;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Unsubscribes from the language service so that its event no longer refers to this
            // form after disposal.
            LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
            components?.Dispose();
        }
        base.Dispose(disposing);
    }
    private void popupMenu1_BeforePopup(object? sender, System.ComponentModel.CancelEventArgs e)
    {
        SetUpPopUpMenu();
    }
    /// <summary>
    /// Adds a copy of the shared icon to this form's image list and returns the new index, which is
    /// then used as the bar item's ImageIndex.
    /// </summary>
    private int LoadImageListBitmap(int id)
    {
        return myimagelist.Images.Add(new
                Bitmap(ControlIconList.ImageList.Images[id])
            , System.Drawing.Color.Transparent);
    }
    /// <summary>
    /// Runs on each selection change and before the context menu opens, so View is enabled only
    /// when exactly one row is selected.
    /// </summary>
    private void SetUpPopUpMenu()
    {
        mi_View.Enabled = m_lvwList.Selection.Count == 1;
    }
    private void menu_ItemClick(object? sender, ItemClickEventArgs e)
    {
        if (e.Item == mi_View)
        {
            ViewComment();
        }
        else if (e.Item is BarCheckItem checkItem)
        {
            // Clicking All Comments keeps it checked, even if the click unchecked it, and clears
            // every type filter.
            if (checkItem == ukb_AllComments)
            {
                checkItem.Checked = true;
                UncheckAll();
            }
            else
            {
                // Checking a type filter ends "all comments" mode. Unchecking one changes nothing
                // here, and IsArgsVisible checks All Comments again if no filter remains checked.
                if (checkItem.Checked)
                {
                    ukb_AllComments.Checked = false;
                }
            }

            // Refreshing the list runs IsArgsVisible again for each comment with the new check
            // states.
            DoFilter();
        }
    }
    private void DoFilter()
    {
        m_lvwList.RefreshFilter();
    }
    private void UncheckAll()
    {
        rb_EMails.Checked = false;
        rb_PhoneCalls.Checked = false;
        rb_Reminder.Checked = false;
        rb_Notes.Checked = false;
    }
    private void ViewComment()
    {
        IList<CommentInfo> selectedargs = m_lvwList.SelectionArgs;

        // Does nothing unless exactly one comment is selected, the same rule that enables the View
        // item.
        if (selectedargs.Count != 1)
            return;

        CommentInfo arg = selectedargs[0];
        // Fetches the comment body from the server by CommentId and shows it as HTML in a
        // non-modal window that uses the editor's default font.
        string comment = server.CommentDB.GetComment(arg.CommentId);
        Library.FormLibrary.FrmComment frm = new Library.FormLibrary.FrmComment
        {
            EditorFont = Config.EditorConfig.DefaultFont,
            EditorFontSize = Config.EditorConfig.DefaultFontSize
        };
        frm.SetHtmlText(comment);
        frm.Show();
    }
    /// <summary>
    /// Maps a comment type to an index in ControlIconList's image list. Any type not listed here
    /// gives -1.
    /// </summary>
    private static int ItemType2ImageIndex(ItemType type)
    {
        int imageIndex;
        switch (type)
        {
            case ItemType.Commission:
                imageIndex = ControlIconList.Calendar;
                break;
            case ItemType.Class:
                imageIndex = ControlIconList.Depot;
                break;
            case ItemType.EMail:
                imageIndex = ControlIconList.Email;
                break;
            case ItemType.PhoneCall:
                imageIndex = ControlIconList.PhoneCall;
                break;
            case ItemType.Audio:
                imageIndex = ControlIconList.Recording;
                break;
            case ItemType.FaxInbound:
                imageIndex = ControlIconList.Fax;
                break;
            case ItemType.Note:
                imageIndex = ControlIconList.Note;
                break;
            case ItemType.Scan:
                imageIndex = ControlIconList.Scan;
                break;
            default:
                imageIndex = -1;
                break;
        }
        return imageIndex;
    }

    public void AfterInit()
    {
    }

}
