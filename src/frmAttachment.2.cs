/*
 * Asks the user what to do with one email attachment: open it, save it to a chosen path, copy it,
 * or cancel. SetAttachmentInfo must be called before any button is used, since every action
 * handler works on the attachment it stores; it also fills the name, type, icon and sender labels.
 * Each action shows a wait cursor, reports a failure in a message box, and closes the form in its
 * finally block. Captions come from LanguageService at construction and again on each language
 * change, and Dispose removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.Chilkat;
using PELDEBEX.Library.FormLibrary;
using log4net;

namespace PELDEBEX.Client.Email.Preview
{
    public partial class frmAttachment : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Attachment stored by SetAttachmentInfo; it is null until that call.
        /// </summary>
        private IAttachment m_attachment;
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public frmAttachment()
        {
            InitializeComponent();
            InitEvents();
            // Runs after InitializeComponent so the localized captions replace the designer's
            // default texts.
            ChangeUILanguage();
        }

        private void InitEvents()
        {
            m_cmdOpen.Click += new EventHandler(m_cmdOpen_Click);
            m_cmdSave.Click += new EventHandler(m_cmdSave_Click);
            m_cmdCancel.Click += new EventHandler(m_cmdCancel_Click);
            m_cmdCopy.Click += new EventHandler(m_cmdCopy_Click);
            LanguageService.LanguageChanged += new LanguageChangedDlg(LanguageService_OnLanguageChanged);
        }

        public void SetAttachmentInfo(IAttachment attachment, string from)
        {
            m_attachment = attachment;
            ShellLargeIconList iconList = ShellLargeIconList.Instance;
            m_lblFilename.Text = attachment.FileName;
            // The type text is looked up by extension, while the icon below is looked up by the
            // full file name.
            m_lblType.Text = iconList.GetFileType(attachment.Extension);
            // AddIcon returns the index of the icon registered for this file name in the shared
            // image list.
            m_picType.Image = iconList.ImageList.Images[iconList.AddIcon(attachment.FileName)];
            m_lblFrom.Text = from;
        }

        private delegate void changeUILanguageDlg();

        /// <summary>
        /// The event may arrive on another thread, so the caption update is queued to the form's UI
        /// thread.
        /// </summary>
        private void LanguageService_OnLanguageChanged(object sender, string newLanguage)
        {
            if (InvokeRequired) BeginInvoke(new changeUILanguageDlg(ChangeUILanguage));
            else ChangeUILanguage();
        }

        private void ChangeUILanguage()
        {
            Text = LanguageService.GetString("Form.Email.Preview.frmAttachment.Title");
            m_lblCaption.Text = LanguageService.GetString("Form.Email.Preview.frmAttachment.m_lblCaption");
            m_lblFilename2.Text = LanguageService.GetString("Common.Label.Name");
            m_lblAsk.Text = LanguageService.GetString("Form.Email.Preview.frmAttachment.m_lblAsk");
            m_lblType2.Text = LanguageService.GetString("Common.Label.Type");
            m_lblFrom2.Text = LanguageService.GetString("Common.Label.From");

            m_cmdOpen.Text = LanguageService.GetString("Common.Menu.Open");
            m_cmdSave.Text = LanguageService.GetString("Common.Menu.Save");
            m_cmdCancel.Text = LanguageService.GetString("Common.Button.Cancel");
            m_cmdCopy.Text = LanguageService.GetString("Common.Button.Copy");
        }

        /// <summary>
        /// The button is also the form's CancelButton, so pressing Esc closes the form through this
        /// handler.
        /// </summary>
        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows a message box with the error text for any failure. The
        /// finally block closes the dialog whether opening worked or not.
        /// </summary>
        private void m_cmdOpen_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                m_attachment.Open();
            }
            catch (Win32Exception ex)
            {
                m_logger.Error(ex);
                string message = LanguageService.GetString("Message.Depot.10");
                PELDEBEXMessageBox.Show(ex.Message, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                m_logger.Error("Failed to open attachemet!", ex);
                PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString("Message.Depot.10"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Close();
            }
        }

        private void m_cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The dialog starts with the attachment's own file name. Any result other than
                // Cancel saves to the chosen path, and the form closes in every case.
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.FileName = m_attachment.FileName;
                    if (dlg.ShowDialog() != DialogResult.Cancel)
                    {
                        String filePath = dlg.FileName;
                        m_attachment.Save(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                m_logger.Error("Failed to save attachment!", ex);
                PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString("Message.Depot.10"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Close();
            }
        }

        /// <summary>
        /// Any failure is logged and shown to the user, and the form closes either way.
        /// </summary>
        private void m_cmdCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                m_attachment.Copy();
            }
            catch (Exception ex)
            {
                m_logger.Error("Failed to copy attachment!", ex);
                PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString("Message.Depot.10"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Close();
            }
        }
    }
}
