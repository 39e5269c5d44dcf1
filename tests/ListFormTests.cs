/*
 * Opens the comment list forms over comments stored through Ui and checks them through their
 * visible state: row order and values, captions, menu items and the body viewer. The tests also
 * cover filter menu items, a language switch made from another thread, and the older
 * frmCommentList form. Each test runs inside Ui.Run, so forms are created and driven on the one UI
 * thread and are disposed afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PELDEBEX.Client.Framework.Comment.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace PELDEBEX.Client.Comment.List.Tests
{
    public class ListFormTests
    {
        /// <summary>
        /// Comments on days 5, 7 and 2 are stored in the order Call, Note, Mail, so a newest-first
        /// list must reorder them to Note, Call, Mail.
        /// </summary>
        private static CommentEventArgs ThreeComments() => Ui.Item(
            Ui.Comment(ItemType.PhoneCall, "Call", 5), Ui.Comment(ItemType.Note, "Note", 7), Ui.Comment(ItemType.EMail, "Mail", 2));

        [Fact]
        public void Rows_hold_icon_name_and_local_time_newest_first_under_captions_from_the_language_file() => Ui.Run(() =>
        {
            FrmCommentList form = new FrmCommentList(ThreeComments());

            Assert.Equal(new[] { "Note", "Call", "Mail" }, form.TreeList.Nodes.Select(node => node["Name"]));
            // The first row is Note, stored at 9:30 UTC on day 7, and the test expects it shown
            // converted to the machine's local time.
            Assert.Equal(new DateTime(2026, 11, 7, 9, 30, 0, DateTimeKind.Utc).ToLocalTime(), form.TreeList.Nodes[0]["CreateDate"]);
            Assert.All(form.TreeList.Nodes, node => Assert.Equal(new Size(16, 16), ((Image)node["OrderByImage"]).Size));
            Assert.Equal("Comments", form.Text);
            Assert.Equal("Date", form.TreeList.Columns["CreateDate"].Caption);
            Assert.Equal("G", form.TreeList.Columns["CreateDate"].Format.FormatString);
            // Audio and FaxInbound comments must also produce rows, so types beyond the three
            // above are not dropped.
            Assert.Equal(2, new FrmCommentList(Ui.Item(Ui.Comment(ItemType.Audio, "Recording", 3), Ui.Comment(ItemType.FaxInbound, "Fax", 4))).TreeList.Nodes.Count);
        });

        [Fact]
        public void Refused_licence_hides_rows_and_type_filters_and_All_Comments_stays_checked_and_clears_them() => Ui.Run(() =>
        {
            FrmCommentList form = new FrmCommentList(ThreeComments());
            form.Show();
            ToolStripMenuItem all = Ui.MenuItem(form, "All Comments");

            // Only after Show is every row hidden and each of these four type filter menu items
            // unavailable.
            Assert.All(form.TreeList.Nodes, node => Assert.False(node.Visible));
            Assert.All(new[] { "Mails", "Phone Call", "Requirement", "Notes" }, text => Assert.False(Ui.MenuItem(form, text).Available));
            Assert.True(all.Checked);

            // The e-mail filter is a private BarCheckItem, so it is reached by its field name
            // through reflection.
            BarCheckItem mails = Ui.Field<BarCheckItem>(form, "rb_EMails");
            mails.PerformClick();
            Assert.True(mails.Checked);
            // Clicking All Comments while it is already checked must leave it checked and must
            // uncheck the e-mail filter that was just set.
            all.PerformClick();
            Assert.True(all.Checked);
            Assert.False(mails.Checked);
        });

        [Fact]
        public void View_opens_the_server_body_in_the_editor_font_only_for_one_selected_row() => Ui.Run(() =>
        {
            FrmCommentList form = new FrmCommentList(ThreeComments());
            form.Show();
            ToolStripMenuItem view = Ui.MenuItem(form, "View");

            // Nodes[1] is Call after the newest-first sort, so its stored body "<p>Call &amp;
            // more</p>" is expected to appear as the plain text "Call & more".
            form.TreeList.Selection.Set(form.TreeList.Nodes[1]);
            // Pump lets queued window messages run before the enabled state of View is read.
            Ui.Pump();
            Assert.True(view.Enabled);
            view.PerformClick();
            TextBox body = (TextBox)Application.OpenForms.OfType<FrmComment>().Single().Controls[0];
            Assert.Equal("Call & more", body.Text);
            Assert.True(body.ReadOnly);
            // The expected font is built from the editor settings, and only its name and size are
            // compared.
            Font editor = new Font(Config.EditorConfig.DefaultFont, Config.EditorConfig.DefaultFontSize);
            Assert.Equal((editor.Name, editor.Size), (body.Font.Name, body.Font.Size));

            form.TreeList.Selection.Clear();
            Ui.Pump();
            Assert.False(view.Enabled);
        });

        [Fact]
        public void Language_change_from_another_thread_relabels_the_form_and_a_disposed_form_no_longer_listens() => Ui.Run(() =>
        {
            FrmCommentList form = new FrmCommentList(ThreeComments());
            form.Show();
            try
            {
                // The language is set on a second thread, and Join makes sure it has finished
                // before Pump lets the form handle the change on the UI thread.
                Thread other = new Thread(() => LanguageService.SetLanguage("de"));
                other.Start();
                other.Join();
                Ui.Pump();
                Assert.Equal("Kommentarverwaltung", form.Text);
                Assert.True(Ui.MenuItem(form, "Alle Kommentare").Checked);
                Assert.Equal("Datum", form.TreeList.Columns["CreateDate"].Caption);

                form.Dispose();
                LanguageService.SetLanguage("en");
                // After Dispose, switching back to English must leave the German title in place.
                Assert.Equal("Kommentarverwaltung", form.Text);
            }
            finally
            {
                // English is restored even when an assertion fails, because the other tests expect
                // English captions.
                LanguageService.SetLanguage("en");
            }
        });

        [Fact]
        public void Older_list_form_loads_the_same_comments_with_its_own_captions_and_Comments_button() => Ui.Run(() =>
        {
            // The older form is filled from the same stored comments, but it uses a Timestamp
            // column and its own captions and menu texts, including mnemonics.
            frmCommentList form = new frmCommentList(ThreeComments());
            form.Show();

            Assert.Equal(new[] { "Note", "Call", "Mail" }, form.TreeList.Nodes.Select(node => node["Name"]));
            Assert.Equal("Comment List", form.Text);
            Assert.Equal("Time", form.TreeList.Columns["Timestamp"].Caption);
            Assert.Equal("Show all comments", Ui.MenuItem(form, "&All").ToolTipText);

            // Nodes[2] is Mail, the oldest comment.
            form.TreeList.Selection.Set(form.TreeList.Nodes[2]);
            Ui.Pump();
            Ui.MenuItem(form, "Co&mments").PerformClick();
            Assert.Equal("Mail & more", Application.OpenForms.OfType<FrmComment>().Single().Controls[0].Text);
        });
    }
}
