/*
 * Drives CtrlEmailPreview through the PREVIEW_LOAD, PREVIEW_LOADING, PREVIEW_RESET and
 * DISPOSE_REGION actions, then checks the header fields, the loading view, the web view and the
 * attachment icon. A load writes the mail's HTML into a cache and points the WebView2 at a
 * separate .html copy, and search terms are marked only in that copy. The page text is read back
 * through PreviewWindow.Page. Other tests start the program's entry point with a mail path, follow
 * link clicks, and force browser and cache failures to check which warning box appears and which
 * view is left showing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using PELDEBEX.Client.Email.Preview;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Email;
using Xunit;
using Global = PELDEBEX.Client.Global.Global;

namespace Tests
{
    public class PreviewTests
    {
        [Fact]
        public void LoadShowsHeaderBodyAndAttachmentIconOnlyWithAttachments()
        {
            using (var window = new PreviewWindow())
            {
                window.Load(Ui.WriteFile("mail.eml", Mails.Html));

                // The Date header, 14:30 at +0000, is shown in local time as the short date plus
                // the short time.
                DateTime sent = new DateTime(2026, 12, 11, 14, 30, 0, DateTimeKind.Utc).ToLocalTime();
                Assert.Equal("March budget review", window.HeaderField("medtSubject"));
                // Display names are preferred, and a bare address stands in when a mailbox has
                // none; recipients are joined with "; ".
                Assert.Equal("Alice Example", window.HeaderField("medtFrom"));
                Assert.Equal("Bob; carol@example.com", window.HeaderField("medtTo"));
                Assert.Equal(sent.ToShortDateString() + " " + sent.ToShortTimeString(), window.HeaderField("medtDate"));
                Assert.Contains("The budget for March.", window.Page.Text);
                Assert.True(window.Preview.CtrlWebBrowser.Visible);
                // The mail has two attachments, so the icon shows; the plain mail has none and
                // hides it on the next load.
                Assert.True(window.AttachmentIconShown);

                window.Load(Ui.WriteFile("plain.eml", Mails.Text));
                // The plain body is HTML-escaped inside the page.
                Assert.Contains("a &lt; b", window.Page.Text);
                Assert.False(window.AttachmentIconShown);
            }
        }

        [Fact]
        public void StartShowsTheMailFileAndDisposesTheBrowserWhenItsWindowCloses()
        {
            // The temp folder and login are saved here and restored in finally, because the entry
            // point may reset these globals.
            string mail = Ui.WriteFile("mail.eml", Mails.Html), tempPath = Global.TempPath, user = Global.LoginUserId;
            string subject = null;
            CtrlWebBrowser browser = null;
            int ticks = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                // The timer ticks inside the program's own message loop. It waits until the
                // subject is filled or 100 ticks of 100 ms pass, keeps the browser, then closes
                // the main form so that Invoke returns.
                timer.Tick += (sender, e) =>
                {
                    CtrlEmailPreview preview = Global.FrmMain?.Controls.OfType<CtrlEmailPreview>().SingleOrDefault();
                    subject = preview == null ? null : Ui.Field<TextEdit>(Ui.Field<CtrlEmailHeader>(preview, "m_ctrlEmailHeader"), "medtSubject").Text;
                    if (string.IsNullOrEmpty(subject) && ++ticks < 100) return;
                    browser = preview?.CtrlWebBrowser;
                    Global.FrmMain?.Close();
                };
                // Cleared so the timer finds only the form that the entry point registers.
                Global.FrmMain = null;
                timer.Start();
                try
                {
                    // Runs the entry point with the mail path as its only argument; the call
                    // returns once the timer has closed the main form.
                    typeof(CtrlEmailPreview).Assembly.EntryPoint.Invoke(null, new object[] { new[] { mail } });
                }
                finally
                {
                    Global.TempPath = tempPath;
                    Global.LoginUserId = user;
                }
            }

            Assert.Equal("March budget review", subject);
            // Closing the window disposed the browser.
            Assert.True(browser.IsDisposed);
        }

        [Fact]
        public void SearchTermsAreMarkedInTheHtmlCopyOnly()
        {
            using (var window = new PreviewWindow())
            {
                window.Load(Ui.WriteFile("mail.eml", Mails.Html), "budget", "march");

                // Terms match regardless of case and only in text, so the class attribute value
                // "budget" stays unmarked.
                Assert.Contains("The <mark>budget</mark> for <mark>March</mark>.", window.Page.Text);
                Assert.Contains("class=\"budget\"", window.Page.Text);
                // The view loads a local .html file with a "?v=" query, while the cached file in
                // mHtmlPath holds no marks.
                Assert.True(window.WebView.Source.IsFile);
                Assert.EndsWith(".html", window.WebView.Source.LocalPath);
                Assert.StartsWith("?v=", window.WebView.Source.Query);
                string cached = Ui.Field<string>(window.Preview.CtrlWebBrowser, "mHtmlPath");
                Assert.DoesNotContain("<mark>", File.ReadAllText(cached));
            }
        }

        [Fact]
        public void PreviewFileIsShownWithTheGivenAttachmentsAndNoFileResets()
        {
            string given = Ui.WriteFile("given.txt", "given");
            // BinaryFilePath names a missing file while PreviewFilePath holds a real mail. The
            // preview file is shown, and the attachment menu lists exactly the given
            // PreviewAttachments.
            var email = new Email
            {
                BinaryFilePath = Path.Combine(Ui.TempPath, "missing.eml"),
                PreviewFilePath = Ui.WriteFile("preview.eml", Mails.Text),
                PreviewAttachments = { new EmailAttachment("given.txt", given) },
            };
            using (var window = new PreviewWindow())
            {
                window.Run("PREVIEW_LOAD", new LoadEmailEventArgs { Email = email });

                Assert.Equal("Plain", window.HeaderField("medtSubject"));
                var menu = Ui.Field<DevExpress.XtraBars.PopupMenu>(window.Header, "popupMenu1");
                Assert.Equal(new[] { "given.txt" }, menu.ItemLinks.Select(item => item.Caption));
                Assert.True(window.AttachmentIconShown);

                // With both files missing, the load resets the pane: the header is empty, the
                // browser hidden and the loading view shown.
                email.PreviewFilePath = Path.Combine(Ui.TempPath, "missing-too.eml");
                window.Run("PREVIEW_LOAD", new LoadEmailEventArgs { Email = email });

                Assert.Equal("", window.HeaderField("medtSubject"));
                Assert.False(window.Preview.CtrlWebBrowser.Visible);
                Assert.True(window.Preview.CtrlLoading.Visible);
            }
        }

        [Fact]
        public void LoadingShowsTheHeaderAndTheProgress()
        {
            using (var window = new PreviewWindow())
            {
                var stamp = new DateTime(2026, 12, 1, 9, 15, 0);
                // 1536 * 1024 = 1572864 bytes, which divided by 1048576 gives 1.5, so the text
                // reads 1.5 MB of 3 MB.
                window.Run("PREVIEW_LOADING", new LoadingEmailEventArgs
                {
                    Subject = "Big", From = "Alice", To = "Bob", Timestamp = stamp, TotalSize = 3 * 1024 * 1024, CurrentSize = 1536 * 1024,
                });

                Assert.Equal("Big", window.HeaderField("medtSubject"));
                Assert.Equal("Alice", window.HeaderField("medtFrom"));
                Assert.Equal("Bob", window.HeaderField("medtTo"));
                Assert.Equal(stamp.ToShortDateString() + " " + stamp.ToShortTimeString(), window.HeaderField("medtDate"));
                // The bar's maximum and value are the raw byte counts.
                var bar = Ui.Field<ProgressBarControl>(window.Preview.CtrlLoading, "m_pgbDowload");
                Assert.Equal(3 * 1024 * 1024, bar.Maximum);
                Assert.Equal(1536 * 1024, bar.Value);
                Assert.True(bar.Visible);
                Assert.Equal("Downloading 1.5 MB of 3 MB...", Ui.Field<Label>(window.Preview.CtrlLoading, "m_lblTotalresult").Text);
                Assert.False(window.Preview.CtrlWebBrowser.Visible);
            }
        }

        [Fact]
        public void ResetEmptiesTheHeaderAndShowsTheLoadingViewWithoutProgress()
        {
            using (var window = new PreviewWindow())
            {
                window.Load(Ui.WriteFile("invite.eml", string.Format(Mails.Invite, Guid.NewGuid())));
                Assert.True(window.CalendarRowShown);

                // Reset also hides the calendar row and the progress bar.
                window.Run("PREVIEW_RESET", EventArgs.Empty);

                Assert.Equal("", window.HeaderField("medtSubject"));
                Assert.Equal("", window.HeaderField("medtFrom"));
                Assert.False(window.CalendarRowShown);
                Assert.True(window.Preview.CtrlLoading.Visible);
                Assert.False(Ui.Field<ProgressBarControl>(window.Preview.CtrlLoading, "m_pgbDowload").Visible);
                Assert.False(window.Preview.CtrlWebBrowser.Visible);
            }
        }

        [Fact]
        public void DisposeRegionRemovesAndDisposesTheBrowser()
        {
            using (var window = new PreviewWindow())
            {
                var browser = window.Preview.CtrlWebBrowser;
                // DISPOSE_REGION returns null, removes the browser from the viewer panel and
                // disposes it.
                Assert.Null(window.Run("DISPOSE_REGION", EventArgs.Empty));

                Assert.DoesNotContain(browser, Ui.Field<PanelControl>(window.Preview, "m_pnlViewer").Controls.Cast<Control>());
                Assert.True(browser.IsDisposed);
            }
        }

        [Fact]
        public void ClickedWebLinksGoToTheSystemOthersAreDroppedAndThePageStays()
        {
            using (var window = new PreviewWindow())
            {
                window.Load(Ui.WriteFile("mail.eml", Mails.Html));
                string shown = window.Page.Text;
                // Finds the page link whose target starts with the scheme; Single requires exactly
                // one such link.
                LinkLabel.Link Link(string scheme) => window.Page.Links.Cast<LinkLabel.Link>().Single(link => ((string)link.LinkData).StartsWith(scheme));

                // No program here opens a web address, so the hand-off ends in a warning.
                Assert.Equal("Warning", Ui.MessageBoxes(() => Ui.Raise(window.Page, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(Link("https:")))).Single().Split('|')[0]);
                // An ftp link is dropped without any box.
                Ui.Raise(window.Page, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(Link("ftp:")));
                // Pointing the view's Source at another file leaves the page showing the mail, as
                // the assert below checks.
                window.WebView.Source = new Uri(Ui.WriteFile("other.html", "elsewhere"));

                Assert.Equal(shown, window.Page.Text);
            }
        }

        [Fact]
        public void PageFailureBringsBackTheLoadingViewAndOtherFailuresWarn()
        {
            using (var window = new PreviewWindow())
            {
                string mail = Ui.WriteFile("mail.eml", Mails.Html);
                window.Load(mail);
                // After a good first load, every later navigation throws. The next load then shows
                // the web-view warning and falls back to the loading view.
                window.WebView.CoreWebView2.NavigationStarting += (sender, e) => throw new InvalidOperationException("browser failed");

                window.Load(mail);

                Assert.Equal(new[] { LanguageService.GetString("WARNING_TEXT") + "|" + LanguageService.GetString("ALERT_CANNOT_LOAD_EMAIL_WEBVIEW") }, window.Boxes);
                Assert.True(window.Preview.CtrlLoading.Visible);
                Assert.False(window.Preview.CtrlWebBrowser.Visible);

                string tempPath = Global.TempPath;
                // A file given as the temp folder makes the cache step fail, which ends in the
                // generic load-failure warning instead.
                Global.TempPath = Ui.WriteFile("not-a-folder", "");
                try
                {
                    window.Load(mail);
                }
                finally
                {
                    Global.TempPath = tempPath;
                }
                string reason = LanguageService.GetString("RESEND_FAILED_PERMISSION_ERROR").ToLower();
                Assert.Equal(new[] { LanguageService.GetString("WARNING_TEXT") + "|" + LanguageService.GetString("ALERT_CANNOT_LOAD_EMAIL_FAIL", reason) }, window.Boxes);
            }
        }
    }
}
