/*
 * A fixed-size dialog that shows an email attachment's file name, file type, icon and sender, and
 * lets the user open it, save a copy, copy it through AttachmentService, or cancel. The caller
 * must call SetAttachmentInfo before any button is pressed, because each handler reads the stored
 * attachment. Each action handler shows a wait cursor, reports any exception through the logger
 * and a warning box, and closes the form in its finally block whether or not the action worked.
 * All visible texts are localized at construction and again whenever LanguageService raises
 * LanguageChanged.
 */
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using System;
using System.Windows.Forms;

using PELDEBEX.Client.Email.Editor;
using PELDEBEX.Client.Icon;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Email.Preview
{
    public class FrmAttachment : XtraForm
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        #region Private Variables

        /// <summary>
        /// Null until SetAttachmentInfo runs; the open, save and copy handlers all use it.
        /// </summary>
        private IAttachment m_attachment;
        private System.ComponentModel.IContainer components;
        private SimpleButton m_cmdCopy;
        private GroupControl m_grpLine;
        private PictureBox iconPictureBox;
        private Label m_lblFrom;
        private Label m_lblFromCaption;
        private Label m_lblType;
        private Label m_lblTypeCaption;
        private Label m_lblFileName;
        private Label m_lblFileNameCaption;
        private Label m_lblCaption;
        private PictureBox m_pbFileIcon;
        private SimpleButton m_cmdCancel;
        private SimpleButton m_cmdSave;
        private SimpleButton m_cmdOK;
        private Label m_lblWarning;
        #endregion

        #region Constructors

        public FrmAttachment()
        {
            // Required for Windows Form Designer support
            {
                // InitializeComponent must come first: InitializeWindow hooks events on the
                // controls it creates, and AppLanguageChanged then replaces the designer texts
                // with localized ones.
                InitializeComponent();
                InitializeWindow();
                AppLanguageChanged();
            }
        }
        #endregion  //Constructors
        #region Control Events

        private void InitializeWindow()
        {
            m_cmdOK.Click += new EventHandler(OnOpenFile);
            m_cmdSave.Click += new EventHandler(OnSaveFile);
            m_cmdCancel.Click += new EventHandler(OnCancel);
            m_cmdCopy.Click += new EventHandler(OnCopyToClipboard);
            // LanguageService's event is static, so this handler stays subscribed until Dispose
            // removes it.
            LanguageService.LanguageChanged += new LanguageChangedDlg(OnLanguageChanged);
        }

        #endregion //Control Events
        #region Event Handlers

        /// <summary>
        /// Fills the labels and icon for one attachment and keeps it for the button handlers; the
        /// from text is shown as given.
        /// </summary>
        public void SetAttachmentInfo(IAttachment attachment, string from)
        {
            m_attachment = attachment;
            ShellLargeIconList iconList = ShellLargeIconList.Instance;
            m_lblFileName.Text = attachment.Filename;
            m_lblType.Text = iconList.GetFileType(attachment.Extension);
            // The value returned by AddIcon for the file name selects the icon's image from the
            // shared large-icon ImageList.
            m_pbFileIcon.Image = iconList.ImageList.Images[iconList.AddIcon(attachment.Filename)];
            m_lblFrom.Text = from;
        }

        private void OnCancel(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Open the selected file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenFile(object sender, System.EventArgs e)
        {
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // A Win32Exception from opening gets its own localized message that names the
                    // attachment; any other exception falls through to the general handler.
                    new AttachmentService().Open(m_attachment);

                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    logger.LogError(ex, StringLookup.GetString(5360));
                    PELDEBEXMessageBox.Show(LanguageService.GetString(StringLookup.GetString(5412), LanguageService.GetString(StringLookup.GetString(5480)).ToLower(),
                            m_attachment.Filename), LanguageService.GetString(StringLookup.GetString(5538)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, StringLookup.GetString(5360));
                    // Any other failure is logged and shown with the exception's own text.
                    logger.LogError(ex, StringLookup.GetString(5612));
                    PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString(StringLookup.GetString(5538)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    // Closing in finally means the dialog ends after one attempt, even when
                    // opening failed.
                    Close();
                }
            }
        }

        private void OnSaveFile(object sender, System.EventArgs e)
        {
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    using (SaveFileDialog saveDialog = new SaveFileDialog())
                    {
                        saveDialog.FileName = m_attachment.Filename;
                        // Any dialog result other than Cancel goes on to copy the file.
                        if (saveDialog.ShowDialog() != DialogResult.Cancel)
                        {
                            string fileName = saveDialog.FileName;
                            // Copies from the path the service reports to the chosen path;
                            // overwrite is true, so an existing file at that path is replaced.
                            System.IO.File.Copy(new AttachmentService().GetAttachmentPath(m_attachment), fileName, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, StringLookup.GetString(5668));
                    PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString(StringLookup.GetString(5538)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    Close();
                }
            }
        }

        private void OnCopyToClipboard(object sender, EventArgs e)
        {
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // As with open and save, the dialog closes after this call whether it
                    // succeeded or not.
                    new AttachmentService().Copy(m_attachment);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, StringLookup.GetString(5724));
                    PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString(StringLookup.GetString(5538)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    Close();
                }
            }
        }

        /// <summary>
        /// LanguageChanged may be raised off the UI thread; BeginInvoke queues the relabel on the
        /// form's thread without waiting for it.
        /// </summary>
        private void OnLanguageChanged(object sender, string newLanguageName)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)AppLanguageChanged);
            }
            else {
                AppLanguageChanged();
            }
        }

        /// <summary>
        /// Runs once from the constructor and again on each language change, so every translated
        /// caption must be set here.
        /// </summary>
        private void AppLanguageChanged()
        {
            Text = LanguageService.GetString(StringLookup.GetString(5780));
            m_lblCaption.Text = LanguageService.GetString(StringLookup.GetString(5842));
            m_lblFileNameCaption.Text = LanguageService.GetString(StringLookup.GetString(5918));
            m_lblWarning.Text = LanguageService.GetString(StringLookup.GetString(5956));
            m_lblTypeCaption.Text = LanguageService.GetString(StringLookup.GetString(6028));
            m_lblFromCaption.Text = LanguageService.GetString(StringLookup.GetString(3206));
            m_cmdOK.Text = LanguageService.GetString(StringLookup.GetString(6066));
            m_cmdSave.Text = LanguageService.GetString(StringLookup.GetString(6106));
            m_cmdCancel.Text = LanguageService.GetString(StringLookup.GetString(6146));
            m_cmdCopy.Text = LanguageService.GetString(StringLookup.GetString(6190));
        }
        #endregion

        #region Cleanup Control
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same instance method compares equal to the one added, so
                // this removes the subscription made in InitializeWindow.
                LanguageService.LanguageChanged -= new LanguageChangedDlg(OnLanguageChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Designer layout. OK is the AcceptButton and Cancel the CancelButton, so Enter opens the
        /// file and Esc cancels. The Text values set here are replaced by AppLanguageChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAttachment));
            this.m_cmdCopy = new DevExpress.XtraEditors.SimpleButton();
            this.m_grpLine = new DevExpress.XtraEditors.GroupControl();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.m_lblFrom = new System.Windows.Forms.Label();
            this.m_lblFromCaption = new System.Windows.Forms.Label();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_lblTypeCaption = new System.Windows.Forms.Label();
            this.m_lblFileName = new System.Windows.Forms.Label();
            this.m_lblFileNameCaption = new System.Windows.Forms.Label();
            this.m_lblCaption = new System.Windows.Forms.Label();
            this.m_pbFileIcon = new System.Windows.Forms.PictureBox();
            this.m_cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdSave = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_lblWarning = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbFileIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // m_cmdCopy
            // 
            this.m_cmdCopy.Location = new System.Drawing.Point(62, 123);
            this.m_cmdCopy.Name = StringLookup.GetString(6230);
            this.m_cmdCopy.Size = new System.Drawing.Size(72, 23);
            this.m_cmdCopy.TabIndex = 36;
            this.m_cmdCopy.Text = StringLookup.GetString(6252);
            // 
            // m_grpLine
            // 
            this.m_grpLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpLine.Location = new System.Drawing.Point(0, 155);
            this.m_grpLine.Name = StringLookup.GetString(3138);
            this.m_grpLine.Size = new System.Drawing.Size(383, 2);
            this.m_grpLine.TabIndex = 35;
            this.m_grpLine.Text = StringLookup.GetString(3138);
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.GetString(6266))));
            this.iconPictureBox.Location = new System.Drawing.Point(22, 171);
            this.iconPictureBox.Name = StringLookup.GetString(6322);
            this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.iconPictureBox.TabIndex = 34;
            this.iconPictureBox.TabStop = false;
            // 
            // m_lblFrom
            // 
            this.m_lblFrom.AutoSize = true;
            this.m_lblFrom.Location = new System.Drawing.Point(138, 87);
            this.m_lblFrom.Name = StringLookup.GetString(6366);
            this.m_lblFrom.Size = new System.Drawing.Size(58, 13);
            this.m_lblFrom.TabIndex = 33;
            this.m_lblFrom.Text = StringLookup.GetString(6398);
            // 
            // m_lblFromCaption
            // 
            this.m_lblFromCaption.AutoSize = true;
            this.m_lblFromCaption.Location = new System.Drawing.Point(89, 87);
            this.m_lblFromCaption.Name = StringLookup.GetString(6422);
            this.m_lblFromCaption.Size = new System.Drawing.Size(35, 13);
            this.m_lblFromCaption.TabIndex = 32;
            this.m_lblFromCaption.Text = StringLookup.GetString(3720);
            // 
            // m_lblType
            // 
            this.m_lblType.AutoSize = true;
            this.m_lblType.Location = new System.Drawing.Point(138, 65);
            this.m_lblType.Name = StringLookup.GetString(6444);
            this.m_lblType.Size = new System.Drawing.Size(59, 13);
            this.m_lblType.TabIndex = 31;
            this.m_lblType.Text = StringLookup.GetString(6476);
            // 
            // m_lblTypeCaption
            // 
            this.m_lblTypeCaption.AutoSize = true;
            this.m_lblTypeCaption.Location = new System.Drawing.Point(90, 65);
            this.m_lblTypeCaption.Name = StringLookup.GetString(6502);
            this.m_lblTypeCaption.Size = new System.Drawing.Size(35, 13);
            this.m_lblTypeCaption.TabIndex = 30;
            this.m_lblTypeCaption.Text = StringLookup.GetString(6524);
            // 
            // m_lblFileName
            // 
            this.m_lblFileName.AutoSize = true;
            this.m_lblFileName.Location = new System.Drawing.Point(138, 43);
            this.m_lblFileName.Name = StringLookup.GetString(6538);
            this.m_lblFileName.Size = new System.Drawing.Size(71, 13);
            this.m_lblFileName.TabIndex = 29;
            this.m_lblFileName.Text = StringLookup.GetString(6578);
            // 
            // m_lblFileNameCaption
            // 
            this.m_lblFileNameCaption.AutoSize = true;
            this.m_lblFileNameCaption.Location = new System.Drawing.Point(86, 43);
            this.m_lblFileNameCaption.Name = StringLookup.GetString(6604);
            this.m_lblFileNameCaption.Size = new System.Drawing.Size(38, 13);
            this.m_lblFileNameCaption.TabIndex = 23;
            this.m_lblFileNameCaption.Text = StringLookup.GetString(6634);
            // 
            // m_lblCaption
            // 
            this.m_lblCaption.AutoSize = true;
            this.m_lblCaption.Location = new System.Drawing.Point(22, 11);
            this.m_lblCaption.Name = StringLookup.GetString(6648);
            this.m_lblCaption.Size = new System.Drawing.Size(189, 13);
            this.m_lblCaption.TabIndex = 22;
            this.m_lblCaption.Text = StringLookup.GetString(6676);
            // 
            // m_pbFileIcon
            // 
            this.m_pbFileIcon.Location = new System.Drawing.Point(22, 43);
            this.m_pbFileIcon.Name = StringLookup.GetString(6756);
            this.m_pbFileIcon.Size = new System.Drawing.Size(32, 32);
            this.m_pbFileIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbFileIcon.TabIndex = 28;
            this.m_pbFileIcon.TabStop = false;
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdCancel.Location = new System.Drawing.Point(290, 123);
            this.m_cmdCancel.Name = StringLookup.GetString(6778);
            this.m_cmdCancel.Size = new System.Drawing.Size(72, 23);
            this.m_cmdCancel.TabIndex = 27;
            this.m_cmdCancel.Text = StringLookup.GetString(6804);
            // 
            // m_cmdSave
            // 
            this.m_cmdSave.Location = new System.Drawing.Point(214, 123);
            this.m_cmdSave.Name = StringLookup.GetString(6822);
            this.m_cmdSave.Size = new System.Drawing.Size(72, 23);
            this.m_cmdSave.TabIndex = 26;
            this.m_cmdSave.Text = StringLookup.GetString(6844);
            // 
            // m_cmdOK
            // 
            this.m_cmdOK.Location = new System.Drawing.Point(138, 123);
            this.m_cmdOK.Name = StringLookup.GetString(6858);
            this.m_cmdOK.Size = new System.Drawing.Size(72, 23);
            this.m_cmdOK.TabIndex = 25;
            this.m_cmdOK.Text = StringLookup.GetString(6880);
            // 
            // m_lblWarning
            // 
            this.m_lblWarning.Location = new System.Drawing.Point(66, 163);
            this.m_lblWarning.Name = StringLookup.GetString(6894);
            this.m_lblWarning.Size = new System.Drawing.Size(304, 64);
            this.m_lblWarning.TabIndex = 24;
            this.m_lblWarning.Text = resources.GetString(StringLookup.GetString(6914));
            // 
            // FrmAttachment
            // 
            this.AcceptButton = this.m_cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cmdCancel;
            this.ClientSize = new System.Drawing.Size(381, 244);
            this.Controls.Add(this.m_cmdCopy);
            this.Controls.Add(this.m_grpLine);
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.m_lblFrom);
            this.Controls.Add(this.m_lblFromCaption);
            this.Controls.Add(this.m_lblType);
            this.Controls.Add(this.m_lblTypeCaption);
            this.Controls.Add(this.m_lblFileName);
            this.Controls.Add(this.m_lblFileNameCaption);
            this.Controls.Add(this.m_lblCaption);
            this.Controls.Add(this.m_pbFileIcon);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdSave);
            this.Controls.Add(this.m_cmdOK);
            this.Controls.Add(this.m_lblWarning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(StringLookup.GetString(6944))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringLookup.GetString(7008);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringLookup.GetString(7038);
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbFileIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
