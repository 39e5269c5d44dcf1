using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Comment.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.BaseTreeList;

namespace PELDEBEX.Client.Comment.List;

partial class FrmCommentList
{
    #region fields

    private readonly CommentEventArgs args;
    private readonly IClientImpl server;
    private ImageList myimagelist;
    private CtrlBaseTreeList<CommentInfo> m_lvwList;
    private BarButtonItem mi_View;
    private PopupMenu popupMenu1;
    private string logFile;
    private Bar bar1;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarDockControl barDockControlTop;
    private System.ComponentModel.IContainer? components;
    private BarManager m_barManager;
    private BarCheckItem ukb_AllComments;
    private BarCheckItem rb_Notes;
    private BarCheckItem rb_PhoneCalls;
    private BarSubItem mi_Filter;
    private BarCheckItem rb_EMails;
    private BarCheckItem rb_Reminder;
    #endregion

    #region InitializeComponent
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCommentList));
        this.m_barManager = new DevExpress.XtraBars.BarManager();
        this.bar1 = new DevExpress.XtraBars.Bar();
        this.mi_Filter = new DevExpress.XtraBars.BarSubItem();
        this.ukb_AllComments = new DevExpress.XtraBars.BarCheckItem();
        this.rb_EMails = new DevExpress.XtraBars.BarCheckItem();
        this.rb_PhoneCalls = new DevExpress.XtraBars.BarCheckItem();
        this.rb_Reminder = new DevExpress.XtraBars.BarCheckItem();
        this.rb_Notes = new DevExpress.XtraBars.BarCheckItem();
        this.mi_View = new DevExpress.XtraBars.BarButtonItem();
        barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        myimagelist = new ImageList(components);
        m_lvwList = new CtrlBaseTreeList<CommentInfo>();
        popupMenu1 = new DevExpress.XtraBars.PopupMenu();


        ((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(m_lvwList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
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
        this.m_barManager.Images = this.myimagelist;
        this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mi_Filter,
            this.rb_EMails,
            this.rb_PhoneCalls,
            this.rb_Reminder,
            this.rb_Notes,
            this.ukb_AllComments,
            this.mi_View});
        this.m_barManager.MaxItemId = 14;
        // 
        // bar1
        // 
        this.bar1.BarName = "Tools";
        this.bar1.DockCol = 0;
        this.bar1.DockRow = 0;
        this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mi_Filter),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mi_View, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
        this.bar1.Text = "Tools";
        // 
        // mi_Filter
        // 
        this.mi_Filter.Caption = "Filter";
        this.mi_Filter.Id = 1;
        this.mi_Filter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ukb_AllComments, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.rb_EMails, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.rb_PhoneCalls, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.rb_Reminder, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.rb_Notes, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
        this.mi_Filter.Name = "mi_Filter";
        // 
        // ukb_AllComments
        // 
        this.ukb_AllComments.Caption = "All Comments";
        this.ukb_AllComments.Id = 11;
        this.ukb_AllComments.Name = "ukb_AllComments";
        // 
        // rb_EMails
        // 
        this.rb_EMails.Caption = "Mails";
        this.rb_EMails.Id = 2;
        this.rb_EMails.Name = "rb_EMails";
        // 
        // rb_PhoneCalls
        // 
        this.rb_PhoneCalls.Caption = "Phone Call";
        this.rb_PhoneCalls.Id = 6;
        this.rb_PhoneCalls.Name = "rb_PhoneCalls";
        // 
        // rb_Reminder
        // 
        this.rb_Reminder.Caption = "Requirement";
        this.rb_Reminder.Id = 8;
        this.rb_Reminder.Name = "rb_Reminder";
        // 
        // rb_Notes
        // 
        this.rb_Notes.Caption = "Notes";
        this.rb_Notes.Id = 9;
        this.rb_Notes.Name = "rb_Notes";
        // 
        // mi_View
        // 
        this.mi_View.Caption = "View";
        this.mi_View.Id = 13;
        this.mi_View.Name = "mi_View";
        // 
        // myimagelist
        // 
        this.myimagelist.ImageSize = new System.Drawing.Size(16, 16);
        this.myimagelist.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // m_lvwList
        // 
        this.m_lvwList.AllowDrop = true;
        this.m_lvwList.Appearance.Empty.BackColor = System.Drawing.Color.White;
        this.m_lvwList.Appearance.Empty.Options.UseBackColor = true;
        this.m_lvwList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((byte)(231)), ((byte)(242)), ((byte)(254)));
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
        this.m_lvwList.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(221)), ((byte)(236)), ((byte)(254)));
        this.m_lvwList.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((byte)(132)), ((byte)(171)), ((byte)(228)));
        this.m_lvwList.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((byte)(221)), ((byte)(236)), ((byte)(254)));
        this.m_lvwList.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
        this.m_lvwList.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
        this.m_lvwList.Appearance.FooterPanel.Options.UseBackColor = true;
        this.m_lvwList.Appearance.FooterPanel.Options.UseBorderColor = true;
        this.m_lvwList.Appearance.FooterPanel.Options.UseForeColor = true;
        this.m_lvwList.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((byte)(193)), ((byte)(216)), ((byte)(247)));
        this.m_lvwList.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((byte)(193)), ((byte)(216)), ((byte)(247)));
        this.m_lvwList.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
        this.m_lvwList.Appearance.GroupButton.Options.UseBackColor = true;
        this.m_lvwList.Appearance.GroupButton.Options.UseBorderColor = true;
        this.m_lvwList.Appearance.GroupButton.Options.UseForeColor = true;
        this.m_lvwList.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((byte)(193)), ((byte)(216)), ((byte)(247)));
        this.m_lvwList.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((byte)(193)), ((byte)(216)), ((byte)(247)));
        this.m_lvwList.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
        this.m_lvwList.Appearance.GroupFooter.Options.UseBackColor = true;
        this.m_lvwList.Appearance.GroupFooter.Options.UseBorderColor = true;
        this.m_lvwList.Appearance.GroupFooter.Options.UseForeColor = true;
        this.m_lvwList.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((byte)(106)), ((byte)(153)), ((byte)(228)));
        this.m_lvwList.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((byte)(208)), ((byte)(224)), ((byte)(251)));
        this.m_lvwList.Appearance.HideSelectionRow.Options.UseBackColor = true;
        this.m_lvwList.Appearance.HideSelectionRow.Options.UseForeColor = true;
        this.m_lvwList.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((byte)(99)), ((byte)(127)), ((byte)(196)));
        this.m_lvwList.Appearance.HorzLine.Options.UseBackColor = true;
        this.m_lvwList.Appearance.OddRow.BackColor = System.Drawing.Color.White;
        this.m_lvwList.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
        this.m_lvwList.Appearance.OddRow.Options.UseBackColor = true;
        this.m_lvwList.Appearance.OddRow.Options.UseForeColor = true;
        this.m_lvwList.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((byte)(249)), ((byte)(252)), ((byte)(255)));
        this.m_lvwList.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((byte)(88)), ((byte)(129)), ((byte)(185)));
        this.m_lvwList.Appearance.Preview.Options.UseBackColor = true;
        this.m_lvwList.Appearance.Preview.Options.UseForeColor = true;
        this.m_lvwList.Appearance.Row.BackColor = System.Drawing.Color.White;
        this.m_lvwList.Appearance.Row.ForeColor = System.Drawing.Color.Black;
        this.m_lvwList.Appearance.Row.Options.UseBackColor = true;
        this.m_lvwList.Appearance.Row.Options.UseForeColor = true;
        this.m_lvwList.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((byte)(69)), ((byte)(126)), ((byte)(217)));
        this.m_lvwList.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
        this.m_lvwList.Appearance.SelectedRow.Options.UseBackColor = true;
        this.m_lvwList.Appearance.SelectedRow.Options.UseForeColor = true;
        this.m_lvwList.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((byte)(59)), ((byte)(97)), ((byte)(156)));
        this.m_lvwList.Appearance.TreeLine.Options.UseBackColor = true;
        this.m_lvwList.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((byte)(99)), ((byte)(127)), ((byte)(196)));
        this.m_lvwList.Appearance.VertLine.Options.UseBackColor = true;
        this.m_lvwList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.m_lvwList.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_lvwList.EnableKeyEvents = false;
        this.m_lvwList.EnableHighlight = false;
        this.m_lvwList.IfLoading = false;
        this.m_lvwList.Location = new System.Drawing.Point(0, 21);
        this.m_lvwList.Name = "m_lvwList";
        this.m_lvwList.OptionsNavigation.AutoMoveRowFocus = true;
        this.m_lvwList.OptionsBehavior.Editable = false;
        this.m_lvwList.OptionsNavigation.MoveOnEdit = false;
        this.m_lvwList.OptionsBehavior.ResizeNodes = false;
        this.m_lvwList.OptionsMenu.EnableColumnMenu = false;
        this.m_lvwList.OptionsMenu.EnableFooterMenu = false;
        this.m_lvwList.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.m_lvwList.OptionsSelection.MultiSelect = true;
        this.m_lvwList.OptionsView.AutoCalcPreviewLineCount = true;
        this.m_lvwList.OptionsView.EnableAppearanceEvenRow = true;
        this.m_lvwList.OptionsView.EnableAppearanceOddRow = true;
        this.m_lvwList.OptionsView.ShowButtons = false;
        this.m_lvwList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
        this.m_lvwList.OptionsView.ShowIndicator = false;
        this.m_lvwList.OptionsView.ShowPreview = true;
        this.m_lvwList.OptionsView.ShowRoot = false;
        this.m_lvwList.OptionsView.ShowVertLines = false;
        this.m_lvwList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
        this.m_lvwList.Size = new System.Drawing.Size(736, 281);
        this.m_lvwList.TabIndex = 5;
        // 
        // popupMenu1
        // 
        this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mi_View)});
        this.popupMenu1.Manager = this.m_barManager;
        this.popupMenu1.Name = "popupMenu1";

        // 
        // FrmCommentList
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        this.ClientSize = new System.Drawing.Size(736, 302);
        this.Controls.Add(this.m_lvwList);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "FrmCommentList";
        this.Text = "Kommentarverwaltung";


        ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_lvwList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(popupMenu1)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

    private void m_lvwList_SelectionChanged(object? sender, EventArgs e)
    {
        SetUpPopUpMenu();
    }

    private void LanguageService_LanguageChanged(object? sender, String newLanguage)
    {
        if (this.InvokeRequired)
        {
            BeginInvoke(new Action(LanguageService_UpdateLanguage));
            return;
        }
        LanguageService_UpdateLanguage();
    }
    private void LanguageService_UpdateLanguage()
    {
        SetupLanguage();
        SetupColumnCaptions();
    }
    private void SetupLanguage()
    {
        //Text
        this.Text = LanguageService.GetString("COMMENTLIST_TEXT");
        mi_Filter.Caption = LanguageService.GetString("filter");
        mi_View.Caption = LanguageService.GetString("VIEW");
        ukb_AllComments.Caption = LanguageService.GetString("ALLCOMMENTS");
        rb_Notes.Caption = LanguageService.GetString("NOTES");
        rb_Reminder.Caption = LanguageService.GetString("REMINDER");
        rb_PhoneCalls.Caption = LanguageService.GetString("PHONECALLS");
        rb_EMails.Caption = LanguageService.GetString("EMAILS");
    }
    private void SetupColumnCaptions()
    {
        m_lvwList.Columns["Name"].Caption = LanguageService.GetString("NAME");
        m_lvwList.Columns["CreateDate"].Caption = LanguageService.GetString("DATE");
    }


}
