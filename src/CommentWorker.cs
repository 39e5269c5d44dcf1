/*
 * Fetches every comment for the entity given in the event args, wraps each one in a CommentInfo
 * and reports progress after each item.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Comment.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Comment.List
{
    internal class CommentWorker : AsyncWorker<CommentEventArgs, IList<CommentInfo>>
    {
        private readonly ICommentDB m_commentDB;

        /// <summary>
        /// Uses the server's comment store; the other constructor accepts any ICommentDB.
        /// </summary>
        public CommentWorker() : this(ServerProvider.Server.CommentDB)
        {
        }

        public CommentWorker(ICommentDB commentDB)
        {
            m_commentDB = commentDB;
        }

        protected override IList<CommentInfo> _Run(CommentEventArgs param)
        {
            IList<CommentInfo> result = new List<CommentInfo>();
            // A single call returns all comments for the entity, so progress only counts the
            // wrapping loop.
            IList<ServerCluster.Client.Comment> serverComments = m_commentDB.GetComment(param.Entity);

            for (int i = 0; i < serverComments.Count; i++)
            {
                result.Add(new CommentInfo(serverComments[i]));
                string progress = string.Format(LanguageService.GetString("Progress.Comment.1"), i + 1, serverComments.Count);
                // The index passed is zero-based, but the text shows i + 1, so the third of three
                // comments reports 2 and 3, with text built from 3 and 3.
                OnWorkerProgress(i, serverComments.Count, progress);
            }
            return result;
        }
    }
}
