// Stand-in for Microsoft.Web.WebView2 (its browser runtime needs Windows' Edge): no HTML engine, it shows the text of
// the file it is pointed at, and raises NavigationStarting for each navigation and for each link the user clicks.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null)
        {
            if (!string.IsNullOrEmpty(userDataFolder)) Directory.CreateDirectory(userDataFolder);
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2
    {
        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;

        internal bool OnNavigationStarting(string uri, bool isUserInitiated)
        {
            var args = new CoreWebView2NavigationStartingEventArgs(uri, isUserInitiated);
            NavigationStarting?.Invoke(this, args);
            return !args.Cancel;
        }
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public CoreWebView2NavigationStartingEventArgs(string uri, bool isUserInitiated)
        {
            Uri = uri;
            IsUserInitiated = isUserInitiated;
        }

        public string Uri { get; }
        public bool IsUserInitiated { get; }
        public bool Cancel { get; set; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        private static readonly Regex LinkPattern = new Regex(@"\b([a-z][a-z0-9+.-]*://|mailto:)[^\s""'<>]+", RegexOptions.IgnoreCase);
        private readonly LinkLabel page = new LinkLabel { UseMnemonic = false, Location = new Point(4, 4) };
        private readonly Panel scroller = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private Uri source;

        public WebView2()
        {
            scroller.Controls.Add(page);
            scroller.Resize += (sender, e) => FitPage();
            Controls.Add(scroller);
            page.LinkClicked += (sender, e) => Navigate((string)e.Link.LinkData, true);
        }

        public bool AllowExternalDrop { get; set; }
        public object CreationProperties { get; set; }
        public double ZoomFactor { get; set; } = 1.0;
        public CoreWebView2 CoreWebView2 { get; private set; }
        public Color DefaultBackgroundColor { get => BackColor; set => BackColor = value; }

        /// <summary>A source set before the core is ready is navigated once it is.</summary>
        public Uri Source
        {
            get => source;
            set
            {
                source = value;
                if (CoreWebView2 != null) Navigate(value.ToString(), false);
            }
        }

        /// <summary>
        /// Like the real control, the pending navigation comes after the caller's continuation, through the message
        /// loop, so a NavigationStarting handler added right after the await sees it.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                if (source != null && IsHandleCreated) BeginInvoke(new Action(() => Navigate(source.ToString(), false)));
                else if (source != null) Navigate(source.ToString(), false);
            }
            return Task.CompletedTask;
        }

        private void Navigate(string uri, bool isUserInitiated)
        {
            if (!CoreWebView2.OnNavigationStarting(uri, isUserInitiated)) return;
            if (!Uri.TryCreate(uri, UriKind.Absolute, out Uri target) || !target.IsFile) return;
            page.Text = File.ReadAllText(target.LocalPath);
            page.Links.Clear();
            foreach (Match link in LinkPattern.Matches(page.Text))
                page.Links.Add(link.Index, link.Length, link.Value);
            FitPage();
        }

        /// <summary>The text wraps at the view's width and grows downwards, where the view scrolls.</summary>
        private void FitPage()
        {
            int width = Math.Max(1, scroller.ClientSize.Width - 24);
            page.Size = new Size(width, page.GetPreferredSize(new Size(width, 0)).Height);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
