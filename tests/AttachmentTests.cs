/*
 * Drives the attachment flow of PreviewWindow on mail files: hovering the attachment picture fills
 * popupMenu1 with one item per attachment, and clicking an item opens a FrmAttachment owned by the
 * preview form. Each dialog test presses one button through Press, and the asserts expect the list
 * it gives back to hold the non-null results of the answer callback, so form => null expects an
 * empty list. Open, Save and Copy are judged by what they leave on disk, in message boxes and on
 * the clipboard. The last two tests check ShellIconList and PreviewCache without a window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Email.Preview;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.ServerCluster.Email;
using Xunit;

namespace Tests
{
    public class AttachmentTests
    {
        /// <summary>
        /// The strip read back is the one the stub PopupMenu built in its latest ShowPopup. Each
        /// call disposes the earlier menu and makes a new one, so every Hover gives a fresh strip.
        /// </summary>
        private static ContextMenuStrip Hover(PreviewWindow window)
        {
            Ui.Raise(Ui.Field<PictureBox>(window.Header, "picAttachment"), "OnMouseHover", EventArgs.Empty);
            return Ui.Field<ContextMenuStrip>(Ui.Field<DevExpress.XtraBars.PopupMenu>(window.Header, "popupMenu1"), "menu");
        }

        /// <summary>Previews a mail with the given stored attachments and opens the dialog of the first.</summary>
        private static FrmAttachment OpenDialog(PreviewWindow window, params EmailAttachment[] attachments)
        {
            var email = new Email { PreviewFilePath = Ui.WriteFile("mail.eml", Mails.Html) };
            // The dialog's file name comes from these attachments rather than the mail file, as
            // the report.pdf asserts show.
            foreach (EmailAttachment attachment in attachments) email.PreviewAttachments.Add(attachment);
            window.Run("PREVIEW_LOAD", new LoadEmailEventArgs { Email = email });
            Hover(window).Items[0].PerformClick();
            Ui.Pump();
            // Single fails while an earlier dialog is still open, so every test must close its
            // dialog; Press checks that it did.
            return Application.OpenForms.OfType<FrmAttachment>().Single();
        }

        private static List<string> Press(FrmAttachment dialog, string button, Func<Form, string> answer)
        {
            // The dialog must be disposed after every tested button, whatever the outcome, a
            // failed open or copy included.
            List<string> seen = Ui.WithForms(() => Ui.Field<SimpleButton>(dialog, button).PerformClick(), answer);
            Assert.True(dialog.IsDisposed);
            return seen;
        }

        [Fact]
        public void HoverListsEachAttachmentWithItsTypeImage()
        {
            using (var window = new PreviewWindow())
            {
                window.Load(Ui.WriteFile("mail.eml", Mails.Html));
                ContextMenuStrip menu = Hover(window);

                // Two items both named budget.pdf: attachments that share a name are listed twice,
                // not merged.
                Assert.Equal(new[] { "budget.pdf", "budget.pdf" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
                Assert.All(menu.Items.Cast<ToolStripItem>(), item => Assert.NotNull(item.Image));
                // AddIcon gives one index per extension, so any .pdf name returns the index that
                // both budget.pdf items must carry.
                int pdf = ShellIconList.InstanceOf().AddIcon("any.pdf");
                Assert.All(Ui.Field<DevExpress.XtraBars.PopupMenu>(window.Header, "popupMenu1").ItemLinks, item => Assert.Equal(pdf, item.ImageIndex));
            }
        }

        [Fact]
        public void ItemOpensTheDialogWithTheFileAndCancelClosesIt()
        {
            using (var window = new PreviewWindow())
            {
                FrmAttachment dialog = OpenDialog(window, new EmailAttachment("report.pdf", Ui.WriteFile("report.pdf", "%PDF")));

                // OK's caption is 6066 because the stub string table answers each id with its own
                // number.
                Assert.Same(window.Form, dialog.Owner);
                Assert.Equal("report.pdf", Ui.Field<Label>(dialog, "m_lblFileName").Text);
                Assert.Equal("PDF File", Ui.Field<Label>(dialog, "m_lblType").Text);
                Assert.NotNull(Ui.Field<PictureBox>(dialog, "m_pbFileIcon").Image);
                Assert.Equal("Alice Example", Ui.Field<Label>(dialog, "m_lblFrom").Text);
                Assert.Equal("6066", Ui.Field<SimpleButton>(dialog, "m_cmdOK").Text);
                Assert.Empty(Press(dialog, "m_cmdCancel", form => null));
            }
        }

        [Fact]
        public void OpenStartsTheFileOrWarnsWhereNoProgramCan()
        {
            // A unique marker path, so a file left by an earlier run can't make the check pass.
            string marker = Path.Combine(Ui.TempPath, Guid.NewGuid().ToString("N"));
            string script = Ui.WriteFile("run.sh", "");
            File.WriteAllText(script, "#!/bin/sh\ntouch " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            using (var window = new PreviewWindow())
            {
                // The script touches the marker when run; starting it raises no message box, so
                // the list stays empty.
                Assert.Empty(Press(OpenDialog(window, new EmailAttachment("run.sh", script)), "m_cmdOK", form => null));
                // Waits for the started script, for at most 50 rounds, and stops as soon as the
                // marker exists.
                for (int i = 0; i < 50 && !File.Exists(marker); i++) Ui.Pump(100);
                Assert.True(File.Exists(marker));

                // The test expects a .pdf that no program opens to raise exactly one message box,
                // whose text is string id 5538.
                var boxes = Press(OpenDialog(window, new EmailAttachment("report.pdf", Ui.WriteFile("report.pdf", "%PDF"))), "m_cmdOK",
                    form => form.GetType().Name == "MessageBoxForm" ? form.Text : null);
                Assert.Equal(new[] { "5538" }, boxes);
            }
        }

        [Fact]
        public void SaveCopiesToTheChosenPathWarnsWhereItCannotAndCancelCopiesNothing()
        {
            string stored = Ui.WriteFile("report.pdf", "%PDF saved");
            string target = Path.Combine(Ui.TempPath, Guid.NewGuid().ToString("N") + ".pdf");
            // A message box reports its text. The Save As dialog gets the path typed over its
            // suggested report.pdf, the given button pressed, and reports the name box. Other
            // forms report nothing. For /proc that yields the typed path, then 5538 from the
            // failed copy.
            Func<Form, string> SaveAs(string path, string button) => form =>
            {
                if (form.GetType().Name == "MessageBoxForm") return form.Text;
                if (form.Text != "Save As") return null;
                ComboBox name = form.Controls.OfType<ComboBox>().Single(box => box.Text == "report.pdf");
                name.Text = path;
                form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                return name.Text;
            };
            using (var window = new PreviewWindow())
            {
                // Cancelling Save As must leave no file at the target.
                Press(OpenDialog(window, new EmailAttachment("report.pdf", stored)), "m_cmdSave", SaveAs(target, "Cancel"));
                Assert.False(File.Exists(target));

                Press(OpenDialog(window, new EmailAttachment("report.pdf", stored)), "m_cmdSave", SaveAs(target, "Save"));
                Assert.Equal("%PDF saved", File.ReadAllText(target));

                // No one may write in /proc, so the copy fails and the user is told.
                Assert.Equal(new[] { "/proc/report.pdf", "5538" }, Press(OpenDialog(window, new EmailAttachment("report.pdf", stored)), "m_cmdSave", SaveAs("/proc/report.pdf", "Save")));
            }
        }

        [Fact]
        public void CopyPutsTheFileOnTheClipboard()
        {
            string stored = Ui.WriteFile("report.pdf", "%PDF");
            using (var window = new PreviewWindow())
            {
                Press(OpenDialog(window, new EmailAttachment("report.pdf", stored)), "m_cmdCopy", form => null);

                // The clipboard holds the stored file's own path, not a copy made elsewhere.
                Assert.Equal(new[] { stored }, Clipboard.GetFileDropList().Cast<string>());
            }
        }

        [Fact]
        public void AddIconGivesOneImagePerExtension()
        {
            ShellIconList icons = ShellIconList.InstanceOf();
            int count = icons.ImageList.Images.Count;

            // Extensions match regardless of case, and names without an extension share one image,
            // so these calls add exactly three images.
            int first = icons.AddIcon("a.first-ext");
            Assert.Equal(first, icons.AddIcon("B.FIRST-EXT"));
            Assert.NotEqual(first, icons.AddIcon("c.second-ext"));
            Assert.Equal(icons.AddIcon("README"), icons.AddIcon("LICENSE"));
            Assert.Equal(count + 3, icons.ImageList.Images.Count);
        }

        [Fact]
        public void AttachmentsOfOneNameAreBothKept()
        {
            // Each same-named attachment gets a file of its own, so the second does not overwrite
            // the first and each keeps its content.
            PreviewCacheArgs cache = PreviewCache.Instance.GetCache(Ui.WriteFile("mail.eml", Mails.Html), null);

            Assert.Equal(new[] { "budget.pdf", "budget.pdf" }, cache.Attachments.Select(a => a.Filename));
            Assert.Equal("%PDF-1.4\n", File.ReadAllText(cache.Attachments[0].FilePath));
            Assert.Equal("second", File.ReadAllText(cache.Attachments[1].FilePath).TrimEnd());
        }
    }
}
