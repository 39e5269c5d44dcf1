// Stand-in for the client's control library: the base tree list that a host form fills, the background
// worker with its progress window, the comment viewer and the form placement helper.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using PELDEBEX.Client.Framework.BaseTreeList;

namespace PELDEBEX.Library.BaseTreeList
{
    public interface ITreeListHost<T> where T : IBaseTreeListArgs
    {
        DataTable GetDataTable();
        void CustomizeColumns();
        void InitArgs();
        bool GetDataRow(T item, DataRow row);
        bool IsArgsVisible(T args);
        void AfterInit();
    }

    public class CtrlBaseTreeList<T> : TreeList where T : IBaseTreeListArgs
    {
        private ITreeListHost<T> host;

        public CtrlBaseTreeList()
        {
            SelectionChanged += (sender, e) =>
            {
                Action raise = () => AsyncSelectionChanged?.Invoke(this, EventArgs.Empty);
                if (IsHandleCreated) BeginInvoke(raise);
                else raise();
            };
        }

        public delegate void SelectionChangedDlg(object sender, EventArgs e);

        // Raised after the selection has changed, queued on the UI thread once the list has a window.
        public event SelectionChangedDlg AsyncSelectionChanged;

        public bool EnableKeyEvents { get; set; }
        public bool EnableHighlight { get; set; }
        public bool IfLoading { get; set; }
        public IList<T> SelectionArgs => Selection.Select(node => (T)node.Tag).ToList();

        public void LoadData(ITreeListHost<T> host)
        {
            this.host = host;
            DataSource = host.GetDataTable();
            host.CustomizeColumns();
            host.InitArgs();
            RefreshFilter();
            host.AfterInit();
        }

        // Adds a row for each item that the host fills; refresh filters and shows the list again.
        public void AddArgsRange(IList<T> args, bool refresh = true)
        {
            foreach (T item in args)
            {
                DataRow row = DataSource.NewRow();
                if (host.GetDataRow(item, row)) AppendNode(row, item);
            }
            if (refresh) RefreshFilter();
        }

        public void RefreshFilter()
        {
            Nodes.ForEach(node => node.Visible = host.IsArgsVisible((T)node.Tag));
            RefreshView();
        }
    }
}

namespace PELDEBEX.Library.FormLibrary
{
    public abstract class AsyncWorker<TParam, TResult>
    {
        private volatile string progress;

        protected abstract TResult _Run(TParam param);

        protected void OnWorkerProgress(int index, int count, string message)
        {
            progress = message;
        }

        // Runs _Run on a background thread while the UI goes on; shows the progress messages in a window
        // over the owner when showProgress is set, and keeps the owner disabled meanwhile when disableOwner is.
        public TResult Run(TParam param, bool showProgress, bool disableOwner, Form owner)
        {
            TResult result = default(TResult);
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { result = _Run(param); }
                catch (Exception e) { error = e; }
            }) { IsBackground = true };
            Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Form window = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, ClientSize = new Size(300, 60) };
            window.Controls.Add(label);
            if (showProgress) window.Show(owner);
            if (disableOwner && owner != null) owner.Enabled = false;
            thread.Start();
            while (!thread.Join(10))
            {
                label.Text = progress;
                Application.DoEvents();
            }
            if (disableOwner && owner != null) owner.Enabled = true;
            window.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }
    }

    // Shows a comment's HTML as text, read-only, in the editor font.
    public class FrmComment : Form
    {
        private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public FrmComment()
        {
            Controls.Add(text);
        }

        public string EditorFont { get; set; }
        public float EditorFontSize { get; set; }

        public void SetHtmlText(string html)
        {
            if (EditorFont != null) text.Font = new Font(EditorFont, EditorFontSize);
            string lines = Regex.Replace(html, @"<br\s*/?>|</p>", Environment.NewLine, RegexOptions.IgnoreCase);
            text.Text = WebUtility.HtmlDecode(Regex.Replace(lines, "<[^>]*>", "")).Trim();
        }
    }

    public static class Common
    {
        // Opens the form centred on the owner, or on the screen when there is none.
        public static void CenterFormStartPosition(Form form, Form owner)
        {
            if (owner == null)
            {
                form.StartPosition = FormStartPosition.CenterScreen;
                return;
            }
            // Placed on Load, once the form has scaled itself to the display's font.
            form.StartPosition = FormStartPosition.Manual;
            form.Load += (sender, e) => form.Location = new Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
        }
    }
}
