// Does the client's part for the comment-list module and no more: fills the server stand-in's store from a
// data file, makes the main window, loads the module and, once the window is shown, fires the list action
// for the item given on the command line.
// Usage: Example <comments.tsv> <item id>
using System;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Comment.List;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Comment;
using PELDEBEX.Client.Framework.Comment.EventArgs;
using PELDEBEX.ServerCluster.Object;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        ((CommentStore)ServerProvider.Server.CommentDB).Load(args[0]);
        Item item = new Item { Id = Guid.Parse(args[1]) };
        Form main = new Form { Text = "Client", StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(1000, 700) };
        PELDEBEX.Client.Global.Global.FrmMain = main;
        CommentManager.InstanceOf();
        main.Shown += (sender, e) => ModuleInfoCollection.DefaultModule.RaiseEvent(CommentEvents.LIST, null, null, new CommentEventArgs(item));
        Application.Run(main);
    }

    private class Item : IId<Guid>
    {
        public Guid Id { get; set; }
    }
}
