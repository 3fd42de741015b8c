/*
 * Shows an email's download progress as a bar and as a localized label of current and total sizes.
 * LoadingCtrl stores the latest args and sets the bar's range and value. The label is rebuilt from
 * those stored args, both at that point and whenever the language changes. The language
 * subscription is removed on dispose.
 */
using System;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Email.Preview
{
  public partial class CtrlLoading : XtraUserControl
  {
    /// <summary>
    /// Holds the args from the last LoadingCtrl call. It stays null until the first call, and while
    /// it is null LayoutComponents leaves the label unchanged.
    /// </summary>
    private LoadingEmailEventArgs mLoadingArgs;

    public CtrlLoading()
    {
      InitializeComponent();

      InitializeComponents();
      InitializeHandlers();
    }

    private void InitializeComponents()
    {
      LayoutComponents();
    }

    private void InitializeHandlers()
    {
      LanguageService.LanguageChanged += LanguageService_LanguageChanged;
    }

    #region Layout

    public void LoadingCtrl(LoadingEmailEventArgs args)
    {
      m_pgbDowload.Visible = true;
      m_lblTotalresult.Visible = true;

      // Sizes are cast to int. For example, TotalSize 2048 with CurrentSize 512 fills a quarter of
      // the bar.
      m_pgbDowload.Properties.Maximum = (int)args.TotalSize;
      m_pgbDowload.Properties.Minimum = 0;
      m_pgbDowload.EditValue = (int)args.CurrentSize;

      // Stored before LayoutComponents, which reads this field.
      mLoadingArgs = args;
      LayoutComponents();
    }

    public void ResetCtrl()
    {
      // The stored args are kept, so a later language change still rewrites the hidden label.
      m_pgbDowload.Visible = false;
      m_lblTotalresult.Visible = false;
    }
    #endregion

    #region Control Events
    private void LanguageService_LanguageChanged(object sender, string e)
    {
      // The event may arrive off the UI thread. BeginInvoke queues the relayout there without
      // waiting for it.
      if (InvokeRequired)
      {
        BeginInvoke(new Action(LayoutComponents));
        return;
      }
      LayoutComponents();
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Writes the progress text of the last LoadingCtrl call in the language in force.
    /// </summary>
    private void LayoutComponents()
    {
      if (mLoadingArgs == null)
        return;
      m_lblTotalresult.Text = LanguageService.GetString("EmailPreview_Loading_Message", [Format.FormatSize(mLoadingArgs.CurrentSize), Format.FormatSize(mLoadingArgs.TotalSize)]);
    }
    #endregion
    #region Protected Methods
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

  }
}
