/*
 * Every test is queued onto one background STA thread that drains a blocking queue. Run waits for
 * the queued test, then disposes all open forms, clears the main window, and rethrows any failure
 * on the caller's thread. The helpers store comments in the shared server comment store, build
 * list-action arguments, and find menu items through the whole control tree. Parallel runs are
 * turned off because all tests share this thread, the comment store, the module singleton and the
 * current language.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Comment;
using PELDEBEX.Client.Framework.Comment.EventArgs;
using PELDEBEX.ServerCluster.Object;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.Client.Comment.List.Tests
{
    // Runs every test on one UI thread, as the client runs the module, and gives the tests their data.
    internal static class Ui
    {
        /// <summary>
        /// The UI thread takes queued tests from here one at a time. The queue is never marked
        /// complete, so the thread stays on it for the life of the process.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // IsBackground keeps this endless loop from holding the test process open after the
            // run ends.
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            // The apartment state must be set before Start, and Windows Forms needs STA.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { test(); }
                    catch (Exception e) { error = e; }
                    finally
                    {
                        // The open forms are copied to a list first, because disposing a form
                        // removes it from OpenForms while that collection is being walked.
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                        Global.Global.FrmMain = null;
                        done.Set();
                    }
                });
                done.Wait();
            }
            // The failure is rethrown on the runner's thread with its original stack trace, so
            // xUnit reports it for the right test.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void Pump()
        {
            // Ten rounds of DoEvents with a 10 ms sleep each give pending messages about 100 ms to
            // be handled.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Stores the comments for a new item and returns the arguments of the list action for it.
        public static CommentEventArgs Item(params ServerCluster.Client.Comment[] comments)
        {
            Guid item = Guid.NewGuid();
            foreach (ServerCluster.Client.Comment comment in comments)
            {
                comment.ItemId = item;
                ((CommentStore)ServerProvider.Server.CommentDB).Add(comment, "<p>" + comment.Name + " &amp; more</p>");
            }
            return new CommentEventArgs(new Entity { Id = item });
        }

        /// <summary>
        /// The day sets the day of month of a fixed UTC time, so a larger day is newer. A day the
        /// month lacks throws.
        /// </summary>
        public static ServerCluster.Client.Comment Comment(ItemType type, string name, int day) => new ServerCluster.Client.Comment
        {
            BinaryFileId = Guid.NewGuid(), CommentId = Guid.NewGuid(), ItemType = type, Name = name,
            Timestamp = new DateTime(2026, 11, day, 9, 30, 0, DateTimeKind.Utc)
        };

        public static System.EventArgs FireList(System.EventArgs lastResult) =>
            ModuleInfoCollection.DefaultModule.RaiseEvent(CommentEvents.LIST, null, null, lastResult);

        /// <summary>
        /// The text must match exactly, including any &amp; mnemonic, and First throws when no item
        /// has that text.
        /// </summary>
        public static ToolStripMenuItem MenuItem(Control form, string text) => MenuItems(form).First(item => item.Text == text);

        /// <summary>
        /// GetField returns null for an unknown name, so a wrong name fails with
        /// NullReferenceException.
        /// </summary>
        public static T Field<T>(object form, string name) => (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);

        /// <summary>
        /// Walks the control tree depth-first. Only ToolStrip controls add items, and children are
        /// searched after their parent's items.
        /// </summary>
        private static IEnumerable<ToolStripMenuItem> MenuItems(Control control) =>
            (control is ToolStrip strip ? All(strip.Items) : Enumerable.Empty<ToolStripMenuItem>())
                .Concat(control.Controls.Cast<Control>().SelectMany(MenuItems));

        /// <summary>
        /// Each item comes before its drop-down items, and nested drop-downs are searched
        /// recursively.
        /// </summary>
        private static IEnumerable<ToolStripMenuItem> All(ToolStripItemCollection items) =>
            items.OfType<ToolStripMenuItem>().SelectMany(item => new[] { item }.Concat(All(item.DropDownItems)));

        private class Entity : IId<Guid>
        {
            public Guid Id { get; set; }
        }
    }
}
