// Stand-in for the comment server and the client's proxy to it: an in-memory comment store that the host
// fills (through Add, or Load from a tab-separated file), reached through ServerProvider.Server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Object
{
    public interface IId
    {
    }

    public interface IId<T> : IId
    {
        T Id { get; }
    }

    // The current form's names stand for the same kinds as the older form's.
    public enum ItemType
    {
        Email, Document, Audio, PhoneCall, FaxInbound, ScanInbound, Depositor, Calendar,
        EMail = Email, Class = Document, Scan = ScanInbound, Note = Depositor, Commission = Calendar
    }
}

namespace PELDEBEX.ServerCluster.License
{
    public enum ClientFeatureType
    {
        Classification9, Structure7, Commission7, Requirement7, Mail7, Note7, Email, Document, FileTransfer,
        ContactCenterRecording, ContactCenterCall, ContactCenterFax, ContactCenterScan, Depositor, Calendar
    }
}

namespace PELDEBEX.ServerCluster.Client
{
    public class Comment
    {
        public Guid BinaryFileId { get; set; }
        public Guid CommentId { get; set; }
        public ItemType ItemType { get; set; }
        public Guid ItemId { get; set; }
        public string Name { get; set; }
        public DateTime Timestamp { get; set; }
    }
}

namespace PELDEBEX.Client.Access.Proxy
{
    public interface IClientImpl
    {
        ICommentDB CommentDB { get; }
    }

    public interface ICommentDB
    {
        IList<Comment> GetComment(IId<Guid> entity);
        string GetComment(Guid commentId);
    }

    public static class ServerProvider
    {
        public static IClientImpl Server { get; } = new MemoryClient();
    }

    public class MemoryClient : IClientImpl
    {
        public ICommentDB CommentDB { get; } = new CommentStore();
    }

    public class CommentStore : ICommentDB
    {
        private readonly List<Comment> comments = new List<Comment>();
        private readonly Dictionary<Guid, string> bodies = new Dictionary<Guid, string>();

        public void Add(Comment comment, string html)
        {
            lock (comments)
            {
                comments.Add(comment);
                bodies[comment.CommentId] = html;
            }
        }

        // One comment a line: item id, type (an ItemType name), name, UTC time, HTML body, tab-separated.
        public void Load(string path)
        {
            foreach (string[] field in File.ReadAllLines(path).Where(l => l.Length > 0).Select(l => l.Split('\t')))
            {
                Add(new Comment
                {
                    CommentId = Guid.NewGuid(),
                    ItemId = Guid.Parse(field[0]),
                    ItemType = (ItemType)Enum.Parse(typeof(ItemType), field[1]),
                    Name = field[2],
                    Timestamp = DateTime.Parse(field[3], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal)
                }, field[4]);
            }
        }

        public IList<Comment> GetComment(IId<Guid> entity)
        {
            lock (comments) return comments.Where(c => c.ItemId == entity.Id).ToList();
        }

        public string GetComment(Guid commentId)
        {
            lock (comments) return bodies[commentId];
        }
    }
}
