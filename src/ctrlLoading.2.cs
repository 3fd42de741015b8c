/*
 * Shows download progress for an email being fetched for preview, using a progress bar and a label
 * on a white panel. LoadingCtrl makes both visible and sets the bar from the event's sizes, while
 * ResetCtrl hides them. A language-change subscription made in the constructor, and removed in
 * Dispose, re-applies the localized label text.
 */
using System;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Email.Preview
{
    public partial class ctrlLoading : DevExpress.XtraEditors.XtraUserControl
    {
        public ctrlLoading()
        {
            InitializeComponent();
            InitControls();
            InitEvents();
        }

        private void InitControls()
        {
            changeUILanguage();
        }

        private void InitEvents()
        {
            LanguageService.LanguageChanged += new LanguageChangedDlg(LanguageService_OnLanguageChanged);
        }

        /// <summary>
        /// Minimum is fixed at 0 and Maximum follows the total, so CurrentSize 512 with TotalSize
        /// 2048 fills a quarter of the bar. The label then gets a fixed English text with both
        /// sizes, which replaces the localized caption.
        /// </summary>
        public void LoadingCtrl(LoadingEmailEventArgs args)
        {
            m_progressBar.Visible = true;
            m_lblProgress.Visible = true;

            m_progressBar.Properties.Maximum = (int)args.TotalSize;
            m_progressBar.Properties.Minimum = 0;
            m_progressBar.EditValue = (int)args.CurrentSize;
            m_lblProgress.Text = String.Format("Downloading {0} of {1}...", Format.FormatSize(args.CurrentSize), Format.FormatSize(args.TotalSize));
        }

        public void ResetCtrl()
        {
            m_progressBar.Visible = false;
            m_lblProgress.Visible = false;
        }

        private delegate void changeUILanguageDlg();

        /// <summary>
        /// The event may be raised on another thread, so the update is queued to the control's UI
        /// thread with BeginInvoke, which returns without waiting.
        /// </summary>
        private void LanguageService_OnLanguageChanged(object sender, string newLanguage)
        {
            if (InvokeRequired) BeginInvoke(new changeUILanguageDlg(changeUILanguage));
            else changeUILanguage();
        }

        private void changeUILanguage()
        {
            setLabelText();
            setControlLocation();
        }

        private void setLabelText()
        {
            m_lblProgress.Text = LanguageService.GetString("Form.Email.Preivew.ctrlLoading.m_lblProgress");
        }

        private void setControlLocation()
        {
        }
    }
}
