/*
 * Registers a module action that opens a comment list window when the LIST event carries comment
 * arguments, and removes that action on dispose. InstanceOf hands out one lazily created shared
 * instance. The worker classes fetch the server comments for an entity and wrap each one in a
 * CommentInfo.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Framework.Comment;
using System;
using PELDEBEX.Client.Framework.Comment.EventArgs;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Comment.List;
using CommentListing;

namespace PELDEBEX.Client.Comment.List
{
    [Module("Comment.Modules.CommentManager")]
    /// <summary>
    /// 查看评论模块
    /// </summary>
    public sealed class CommentManager : BaseClass
    {
        private static readonly object _syncRoot = new object();

        private static CommentManager _commentManager;

        public CommentManager()
        {
            // Registration runs in the constructor, so every new instance adds the LIST action,
            // not only the shared one.
            RegisterHandlers();
        }

        protected override void DisposeModule()
        {
            // Undoes the registration made in RegisterHandlers by using the same event key and
            // handler.
            ModuleInfoCollection.DefaultModule.RemoveSupportedEvent(
                CommentEvents.LIST, handler_CommentList);
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void RegisterHandlers()
        {
            base.AddSupportedAction(CommentEvents.LIST, handler_CommentList, false);
            
        }

        /// <summary>
        /// 操作事件
        /// </summary>
        /// <param name="editor"></param>
        /// <param name="selectedContext"></param>
        /// <param name="lastResult"></param>
        /// <returns></returns>
        private static System.EventArgs handler_CommentList(string editor, object selectedContext,
            System.EventArgs lastResult)
        {

            // Event data arrives in lastResult, and a null or any other type is ignored.
            PELDEBEX.Client.Framework.Comment.EventArgs.CommentEventArgs args =
                lastResult as PELDEBEX.Client.Framework.Comment.EventArgs.CommentEventArgs;
            if (args != null)
            {
                CommentManager.ShowCommentList(args);
            }
            // Null is returned whether or not the window was shown.
            return null;
        }

        /// <summary>
        /// 展示列表界面
        /// </summary>
        /// <param name="fileItem"></param>
        private static void ShowCommentList(CommentEventArgs fileItem)
        {
            FrmCommentList flst = new FrmCommentList(fileItem);
            Common.CenterFormStartPosition(flst, Global.Global.FrmMain);
            // Show is non-modal, so the handler returns while the window is still open.
            flst.Show();
        }


        /// <summary>
        /// 实例对象
        /// </summary>
        /// <returns></returns>
        public static CommentManager InstanceOf()
        {
            // The lock makes the null check and the creation one step, so concurrent first callers
            // share one instance.
            lock (_syncRoot)
            {
                if (_commentManager == null)
                {
                    _commentManager = new CommentManager();
                }

                return _commentManager;

            }
        }

        public IList<CommentInfo> GetCommentList(CommentEventArgs args)
        {
            // A new worker is made for each call, so no worker state carries over between
            // requests.
            CommentWorker worker = new CommentWorker();
            return worker.Run(args, true, true, Global.Global.FrmMain);
        }

    }
}

namespace CommentListing
{
    internal partial class CommentListWorker : AsyncWorker<CommentEventArgs, IList<CommentInfo>>
    {
        private readonly ICommentDB _db;

        public CommentListWorker(ICommentDB db)
        {
            _db = db;
        }

        protected override IList<CommentInfo> _Run(CommentEventArgs args)
        {
            IList<CommentInfo> comments = new List<CommentInfo>();
            // Comments are fetched for args.Entity and wrapped one by one in their original order,
            // so an empty result gives an empty list.
            IList<PELDEBEX.ServerCluster.Client.Comment> serverComments = _db.GetComment(args.Entity);

            for (int i = 0; i < serverComments.Count; i++)
            {
                comments.Add(new CommentInfo(serverComments[i]));
            }
            return comments;
        }
    }
}
