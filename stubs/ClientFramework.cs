// Stand-in for the desktop client's framework that loads the module: the module registry and its actions,
// the comment action and its arguments, the main window and licence check, the language service, the icon
// list and the editor settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework
{
    public delegate System.EventArgs ActionHandler(string editor, object selectedContext, System.EventArgs lastResult);

    public abstract class BaseClass : IDisposable
    {
        public abstract void RegisterHandlers();

        protected abstract void DisposeModule();

        // prepend puts the handler before those that the action already has.
        protected void AddSupportedAction(string action, ActionHandler handler, bool prepend)
        {
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(action, handler, prepend);
        }

        public void Dispose()
        {
            DisposeModule();
        }
    }

    public class ModuleInfoCollection
    {
        private readonly List<KeyValuePair<string, ActionHandler>> handlers = new List<KeyValuePair<string, ActionHandler>>();

        public static ModuleInfoCollection DefaultModule { get; } = new ModuleInfoCollection();

        public void AddSupportedEvent(string action, ActionHandler handler, bool prepend)
        {
            handlers.Insert(prepend ? 0 : handlers.Count, new KeyValuePair<string, ActionHandler>(action, handler));
        }

        public void RemoveSupportedEvent(string action, ActionHandler handler)
        {
            handlers.Remove(new KeyValuePair<string, ActionHandler>(action, handler));
        }

        // Runs the action's handlers in order, each given the result of the one before, and returns the last result.
        public System.EventArgs RaiseEvent(string action, string editor, object selectedContext, System.EventArgs lastResult)
        {
            foreach (KeyValuePair<string, ActionHandler> handler in handlers.FindAll(h => h.Key == action))
            {
                lastResult = handler.Value(editor, selectedContext, lastResult);
            }
            return lastResult;
        }
    }
}

namespace PELDEBEX.Client.Framework.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public ModuleAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace PELDEBEX.Client.Framework.BaseTreeList
{
    public interface IBaseTreeListArgs
    {
    }
}

namespace PELDEBEX.Client.Framework.Comment
{
    public static class CommentEvents
    {
        public const string LIST = "Comment.List";
    }
}

namespace PELDEBEX.Client.Framework.Comment.EventArgs
{
    public class CommentEventArgs : System.EventArgs
    {
        public CommentEventArgs(IId<Guid> entity)
        {
            Entity = entity;
        }

        // The item whose comments are listed.
        public IId<Guid> Entity { get; }
    }
}

namespace PELDEBEX.Client.Global
{
    public static class Global
    {
        public static Form FrmMain { get; set; }

        // The client's licence check. No licence server is reached here, so every feature is refused.
        public static bool IsEnabled(ClientFeatureType feature)
        {
            return false;
        }
    }
}

namespace PELDEBEX.Client.Language
{
    // Reads the strings of the current language from Language\<language>.txt (key=value lines) beside the program.
    public static class LanguageService
    {
        private static Dictionary<string, string> strings = Load("en");

        public static event EventHandler<string> LanguageChanged;

        // A key that the language lacks comes back as the key.
        public static string GetString(string key)
        {
            return strings.TryGetValue(key, out string text) ? text : key;
        }

        public static void SetLanguage(string language)
        {
            strings = Load(language);
            LanguageChanged?.Invoke(null, language);
        }

        private static Dictionary<string, string> Load(string language)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", language + ".txt")))
            {
                int split = line.IndexOf('=');
                if (split > 0) texts[line.Substring(0, split)] = line.Substring(split + 1);
            }
            return texts;
        }
    }
}

namespace PELDEBEX.Client.Icon
{
    public static class ControlIconList
    {
        public const int Email = 0, PhoneCall = 1, Scan = 2, Calendar = 3, Comment = 4, Depot = 5, Note = 6, Recording = 7, Fax = 8;

        // A blank 16x16 placeholder for each icon above.
        public static ImageList ImageList { get; } = CreateImageList();

        private static ImageList CreateImageList()
        {
            ImageList list = new ImageList { ImageSize = new Size(16, 16) };
            for (int i = 0; i <= Fax; i++) list.Images.Add(new Bitmap(16, 16));
            return list;
        }
    }
}

namespace PELDEBEX.Client.Config
{
    public static class EditorConfig
    {
        public static string DefaultFont => "Tahoma";

        public static float DefaultFontSize => 10f;
    }
}
