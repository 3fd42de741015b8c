/*
 * Calls the helpers beneath the preview directly: HtmlUtils.HighlightHtml, Format.FormatSize and
 * PreviewCache.GetCache, plus ExecuteAction's refusal of an action name it has no handler for.
 */
using System;
using System.IO;
using PELDEBEX.Client.Email.Preview;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Utils.Common;
using Xunit;

namespace Tests
{
    public class RuleTests
    {
        [Fact]
        public void HighlightMarksEachTermInTextOnlyIgnoringCase()
        {
            // "budget" appears in an attribute value, in link text and in upper case; only the
            // text occurrences get marks, with their case kept as written.
            string html = "<a href=\"budget.html\" title=\"Plan\">Budget plan</a> and BUDGET";

            Assert.Equal("<a href=\"budget.html\" title=\"Plan\"><mark>Budget</mark> <mark>plan</mark></a> and <mark>BUDGET</mark>",
                HtmlUtils.HighlightHtml(html, new[] { "budget", "PLAN" }));
        }

        /// <summary>
        /// Each step of 1024 moves up one unit and stops at TB, so 1023 stays in bytes and 1024 TB
        /// is not turned into a larger unit.
        /// </summary>
        [Theory]
        [InlineData(1023L, "1023 B")]
        [InlineData(1024L, "1 KB")]
        [InlineData(1024L * 1024, "1 MB")]
        [InlineData(1024L * 1024 * 1024, "1 GB")]
        [InlineData(1024L * 1024 * 1024 * 1024, "1 TB")]
        [InlineData(1024L * 1024 * 1024 * 1024 * 1024, "1024 TB")]
        public void FormatSizeTakesTheLargestUnitReached(long bytes, string text)
        {
            Assert.Equal(text, Format.FormatSize(bytes));
        }

        [Fact]
        public void PreviewCacheWritesTheBodyAsHtmlAndRefusesWhatIsNoMail()
        {
            PreviewCacheArgs html = PreviewCache.Instance.GetCache(Ui.WriteFile("mail.eml", Mails.Html), null);
            PreviewCacheArgs text = PreviewCache.Instance.GetCache(Ui.WriteFile("plain.eml", Mails.Text), null);

            // The cache file has no .html ending; the page the view loads is a separate .html
            // copy.
            Assert.False(html.HtmlPath.EndsWith(".html"));
            Assert.StartsWith("<html><body><p class=\"budget\">", File.ReadAllText(html.HtmlPath));
            // Attendees are the To addresses followed by Cc, without the sender.
            Assert.Equal(new[] { "bob@example.com", "carol@example.com", "dan@example.com" }, html.AttendeeEmails);
            Assert.Null(html.ICSPath);
            // A plain body is escaped and wrapped in pre, with its final CRLF reduced to a single
            // LF.
            Assert.Equal("<html><body><pre>a &lt; b\n</pre></body></html>", File.ReadAllText(text.HtmlPath));
            Assert.Empty(text.Attachments);
            // Content that is not a mail gives null rather than a cache entry.
            Assert.Null(PreviewCache.Instance.GetCache(Ui.WriteFile("photo.png", "\u0089PNG\r\n\u001a\n binary"), null));
        }

        [Fact]
        public void UnregisteredActionIsRefused()
        {
            using (var window = new PreviewWindow())
            {
                // An action name with no handler throws NotSupportedException.
                Assert.Throws<NotSupportedException>(() => window.Preview.ExecuteAction("PREVIEW_PRINT", window.Form, EventArgs.Empty));
            }
        }
    }
}
