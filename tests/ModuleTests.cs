/*
 * Checks the comment module: InstanceOf gives a single shared instance, the LIST action is
 * answered only while handlers are registered, and the action opens a list form placed over the
 * main window. The tests fire the action through Ui.FireList, and GetCommentList must copy the
 * item's comments from the server store field by field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace PELDEBEX.Client.Comment.List.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void InstanceOf_gives_one_module_that_answers_the_list_action_until_disposed() => Ui.Run(() =>
        {
            CommentManager module = CommentManager.InstanceOf();
            Assert.Same(module, CommentManager.InstanceOf());
            // While the handlers are registered, the action returns null. Once the module is
            // disposed, the action returns the passed result unchanged.
            Assert.Null(Ui.FireList(System.EventArgs.Empty));

            module.Dispose();
            try
            {
                Assert.Same(System.EventArgs.Empty, Ui.FireList(System.EventArgs.Empty));
            }
            finally
            {
                // InstanceOf keeps handing out this same instance after Dispose, so the handlers
                // are registered again so that later tests still get an answer.
                module.RegisterHandlers();
            }
        });

        [Fact]
        public void List_action_opens_one_list_centred_on_the_main_window_and_nothing_for_other_results() => Ui.Run(() =>
        {
            CommentManager.InstanceOf();
            Form main = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 30), Size = new Size(1000, 700) };
            main.Show();
            Global.Global.FrmMain = main;

            // A null result and a bare EventArgs are not comment arguments, and no list form may
            // open for either.
            Ui.FireList(null);
            Ui.FireList(System.EventArgs.Empty);
            Assert.Empty(Application.OpenForms.OfType<FrmCommentList>());

            Assert.Null(Ui.FireList(Ui.Item(Ui.Comment(ItemType.EMail, "Offer", 2))));
            Ui.Pump();
            FrmCommentList list = Application.OpenForms.OfType<FrmCommentList>().Single();
            // The list must be centred on the main window; for a list 600 wide, the expected Left
            // is 40 + (1000 - 600) / 2 = 240.
            Assert.Equal(main.Left + (main.Width - list.Width) / 2, list.Left);
            Assert.Equal(main.Top + (main.Height - list.Height) / 2, list.Top);
        });

        [Fact]
        public void GetCommentList_copies_every_comment_of_the_item_in_stored_order() => Ui.Run(() =>
        {
            ServerCluster.Client.Comment first = Ui.Comment(ItemType.Note, "First", 9), second = Ui.Comment(ItemType.EMail, "Second", 3);
            Framework.Comment.EventArgs.CommentEventArgs item = Ui.Item(first, second);
            // A comment is stored for another item, so a result that did not filter by item id
            // would contain three entries.
            Ui.Item(Ui.Comment(ItemType.Note, "Other item", 4));

            IList<CommentInfo> comments = CommentManager.InstanceOf().GetCommentList(item);

            Assert.Equal(2, comments.Count);
            foreach (var (stored, listed) in new[] { first, second }.Zip(comments, (stored, listed) => (stored, listed)))
            {
                Assert.Equal(stored.BinaryFileId, listed.BinaryFileId);
                Assert.Equal(stored.CommentId, listed.CommentId);
                Assert.Equal(stored.ItemType, listed.ItemType);
                Assert.Equal(stored.ItemId, listed.ItemId);
                Assert.Equal(stored.Name, listed.Name);
                Assert.Equal(stored.Timestamp, listed.Timestamp);
            }
            // An item with no stored comments must give an empty list, not null.
            Assert.Empty(CommentManager.InstanceOf().GetCommentList(Ui.Item()));
        });
    }
}
