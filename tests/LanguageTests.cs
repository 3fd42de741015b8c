/*
 * Checks LanguageService and how the open views follow it. Every key the preview asks for has
 * English text, and an unknown key comes back as itself. A language switch made on a worker thread
 * relabels the header captions, the loading progress text and an open attachment dialog once the
 * UI thread pumps. A skin change keeps the header's read-only fields on the header's back colour.
 * The switch test writes a language file next to the binaries, and its finally switches back to
 * English and deletes the file.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using PELDEBEX.Client.Email.Preview;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Client.Language;
using Xunit;

namespace Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Visible labels of the header's layout control, in control order; the expected order is
        /// From, To, Date, Attachments.
        /// </summary>
        private static string[] Captions(PreviewWindow window) =>
            Ui.Field<LayoutControl>(window.Header, "layoutControl1").Controls.OfType<Label>().Where(label => label.Visible).Select(label => label.Text).ToArray();

        [Fact]
        public void EveryAskedKeyHasItsEnglishText()
        {
            string[] keys =
            {
                "Lotus_To", "Lotus_From", "Lotus_Attachments", "Lotus_Subject", "Lotus_Date", "EmailPreview_Loading_Message",
                "ALERT_CANNOT_LOAD_EMAIL_WEBVIEW", "ALERT_CANNOT_LOAD_EMAIL_FAIL", "RESEND_FAILED_PERMISSION_ERROR", "WARNING_TEXT",
                "Calendar_Accept", "Calendar_Tentative", "Calendar_Decline", "Calendar_Show", "Calendar_Remove", "Calendar_Status_None",
                "Calendar_Status_Accept", "Calendar_Status_Tentative", "Calendar_Status_Decline", "Form.Email.Preivew.ctrlLoading.m_lblProgress",
                "Form.Email.Preview.frmAttachment.Title", "Form.Email.Preview.frmAttachment.m_lblCaption", "Form.Email.Preview.frmAttachment.m_lblAsk",
                "Common.Label.Name", "Common.Label.Type", "Common.Label.From", "Common.Menu.Open", "Common.Menu.Save", "Common.Button.Cancel",
                "Common.Button.Copy", "Message.Depot.10",
            };
            // A key with no text comes back unchanged, so equality with the key marks a missing
            // entry.
            Assert.DoesNotContain(keys, key => LanguageService.GetString(key) == key);
            // The format arguments fill the {0} and {1} slots of the English text.
            Assert.Equal("Downloading 1 KB of 2 KB...", LanguageService.GetString("EmailPreview_Loading_Message", "1 KB", "2 KB"));
            Assert.Equal("No_Such_Key", LanguageService.GetString("No_Such_Key"));
        }

        [Fact]
        public void SwitchingLanguageFromAnotherThreadRelabelsTheOpenViews()
        {
            string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Languages", "xx.txt");
            // Each line is key=value; the loading message keeps both slots so the relabelled
            // progress text can be checked.
            File.WriteAllText(file, "Lotus_To=An\nLotus_From=Von\nLotus_Date=Datum\nLotus_Attachments=Anlagen\nEmailPreview_Loading_Message={0} von {1}\n");
            using (var window = new PreviewWindow())
            {
                Assert.Equal(new[] { "From", "To", "Date", "Attachments" }, Captions(window));
                // Puts 1 KB of 2 KB into the loading view so its text has something to translate.
                window.Run("PREVIEW_LOADING", new LoadingEmailEventArgs { TotalSize = 2048, CurrentSize = 1024 });
                var dialog = new FrmAttachment();
                dialog.Show();
                // Blanking the caption shows that the switch sets it again, rather than the
                // caption keeping its first text.
                Ui.Field<Label>(dialog, "m_lblCaption").Text = "";
                try
                {
                    // The switch runs on a worker thread that is joined before pumping; the
                    // asserts after Pump show that the new texts reach the UI thread's controls.
                    var other = new Thread(() => LanguageService.ChangeLanguage("xx"));
                    other.Start();
                    other.Join();
                    Ui.Pump();

                    Assert.Equal(new[] { "Von", "An", "Datum", "Anlagen" }, Captions(window));
                    Assert.Equal("1 KB von 2 KB", Ui.Field<Label>(window.Preview.CtrlLoading, "m_lblTotalresult").Text);
                    Assert.Equal("5842", Ui.Field<Label>(dialog, "m_lblCaption").Text);
                }
                finally
                {
                    LanguageService.ChangeLanguage("en");
                    File.Delete(file);
                    dialog.Dispose();
                }
            }
        }

        [Fact]
        public void SkinChangeGivesTheReadOnlyFieldsTheHeaderBackColour()
        {
            using (var window = new PreviewWindow())
            {
                // Beige is set first, so the assert shows that the fields take the header colour
                // on a skin change rather than the skin's own colour.
                window.Header.BackColor = Color.Beige;

                UserLookAndFeel.Default.SetSkinStyle("Office");

                foreach (string field in new[] { "medtSubject", "medtFrom", "medtTo", "medtDate" })
                    Assert.Equal(Color.Beige, Ui.Field<TextEdit>(window.Header, field).Properties.Appearance.BackColor);
            }
        }
    }
}
