/*
 * Wraps a server comment as a flat tree-list row: the constructor copies the comment's fields onto
 * the base object, and the interface members expose its CommentId as both a Guid Id and a string
 * UID.
 */
using System;

namespace PELDEBEX.Client.Comment.List
{
    /// <summary>
    /// 评论信息类，实现IBaseTreeListArgs接口
    /// </summary>
    public class CommentInfo : PELDEBEX.ServerCluster.Client.Comment, PELDEBEX.Client.Framework.BaseTreeList.IBaseTreeListArgs, PELDEBEX.ServerCluster.Object.IId, PELDEBEX.ServerCluster.Object.IId<Guid>
    {
        /// <summary>
        /// 构造类
        /// </summary>
        /// <param name="comment">评论组件</param>
        public CommentInfo(PELDEBEX.ServerCluster.Client.Comment comment)
            : base()
        {
            // Only these six properties are copied, and a null comment throws here.
            base.BinaryFileId = comment.BinaryFileId;
            base.CommentId = comment.CommentId;
            base.ItemType = comment.ItemType;
            base.ItemId = comment.ItemId;
            base.Name = comment.Name;
            base.Timestamp = comment.Timestamp;
        }

        #region IBaseTreeListArgs 成员

        public int ImageIndex
        {
            get { return -1; }
        }

        public string ParentID
        {
            get
            {
                // Each comment returns the same parent value, Guid.Empty as a string, so no
                // comment names another comment as its parent.
                return Guid.Empty.ToString();
            }
        }

        /**<summary>
         * <para>UID的属性。</para>
         * <value>获取评论的ID转换成字符串。</value>
         * </summary>*/
        public string UID
        {
            get
            {
                return base.CommentId.ToString();
            }
        }

        public bool IfHighlight
        {
            // The setter discards any value, so this stays false even after true is assigned.
            get { return false; }
            set { }
        }
        #endregion


        #region ID 成员
        /// <summary>
        /// Id 实体Guid
        /// </summary>
        public Guid Id
        {
            get
            {
                // Id and UID both come from CommentId, so they always identify the same comment.
                return base.CommentId;
            }
        }
        #endregion
    }
}
