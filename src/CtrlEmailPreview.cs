/*
 * Hosts an email preview made of a header, a calendar header strip and a viewer area, and routes
 * framework actions to the embedded browser. The constructor builds the designer layout, adds the
 * calendar header, loading and browser controls to their panels, and then registers the action
 * handlers. The load, reset and loading actions each wrap their event data in a RequestHelper and
 * pass it to the browser's Navigate. The dispose-region action detaches the browser and disposes
 * it. The public methods pass header state to the email header control and show or hide the
 * calendar row.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Email.Preview;

[Module("Email.Preview.Modules.ctrlEmailPreview", AllowMultipleInstances = true)]
public sealed partial class CtrlEmailPreview : BaseUserControl
{
  private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
  public CtrlCalendarHeader CtrlCalendarHeader { get; private set; }
  public CtrlLoading CtrlLoading { get; private set; }
  public CtrlWebBrowser CtrlWebBrowser { get; private set; }

  public CtrlEmailPreview()
  {
    InitializeComponent();

    InitializePreview();
    RegisterHandlers();
  }

  private void InitializePreview()
  {
    // The calendar header and the browser each get a back-reference to this preview.
    CtrlCalendarHeader = new CtrlCalendarHeader() { CtrlEmailPreview = this, Dock = DockStyle.Fill };
    m_pnlCalendarHeader.Controls.Add(CtrlCalendarHeader);

    CtrlLoading = new CtrlLoading() { Dock = DockStyle.Fill };
    m_pnlViewer.Controls.Add(CtrlLoading);
    
    // The browser and the loading control both fill the viewer panel and overlap there.
    CtrlWebBrowser = new CtrlWebBrowser() { CtrlEmailPreview = this, Dock = DockStyle.Fill };
    m_pnlViewer.Controls.Add(CtrlWebBrowser);
    CtrlWebBrowser.Reset();

  }

  public override void RegisterHandlers()
  {
    base.RegisterHandlers();
    // Each handler casts its data to one EventArgs type, so data of another type throws
    // InvalidCastException.
    AddSupportedAction("PREVIEW_LOAD", OnPreviewLoadEmailAction, false);
    AddSupportedAction("PREVIEW_RESET", OnPreviewResetAction, false);
    AddSupportedAction("PREVIEW_LOADING", OnPreviewLoadingEmailAction, false);
    AddSupportedAction("DISPOSE_REGION", OnDisposeAction, false);
  }

  private EventArgs OnPreviewLoadEmailAction(string action, object sender, EventArgs data)
  {
    var args = (LoadEmailEventArgs)data;
    this.CtrlWebBrowser.Navigate(new RequestHelper(args));
    return null;
  }

  private EventArgs OnPreviewResetAction(string action, object sender, EventArgs data)
  {
    // Reset uses a RequestHelper built without arguments.
    this.CtrlWebBrowser.Navigate(new RequestHelper());
    return null;
  }

  private EventArgs OnPreviewLoadingEmailAction(string action, object sender, EventArgs data)
  {
    var args = (LoadingEmailEventArgs)data;
    this.CtrlWebBrowser.Navigate(new RequestHelper(args));
    return null;
  }

  private EventArgs OnDisposeAction(string action, object sender, EventArgs data)
  {
    try
    {
      m_pnlViewer.Focus();
      m_pnlViewer.Controls.Remove(CtrlWebBrowser);
      // Any exception from focusing, removing or disposing is logged and then swallowed, so the
      // handler still returns null.
      CtrlWebBrowser.Dispose();
    }
    catch (Exception ex)
    {
      Logger.LogError(ex, "CtrlEmailPreview.OnDisposeAction failed");
    }
    return null;
  }

  public void SetCalendarHeaderVisible(bool visible)
  {
    // Row 1 is the 30-pixel calendar row. When it is hidden, the relative viewer row can take the
    // freed height below the 87-pixel header.
    tablePanel1.Rows[1].Visible = visible;
  }

  public void LoadingEmailHeader(LoadingEmailEventArgs loadingEmailEventArgs)
  {
    m_ctrlEmailHeader.LoadingCtrl(loadingEmailEventArgs);
  }

  public void LoadEmailHeader(PreviewCacheArgs previewCacheArgs)
  {
    m_ctrlEmailHeader.LoadCtrl(previewCacheArgs);
  }

  public void ResetEmailHeader()
  {
    m_ctrlEmailHeader.ResetCtrl();
  }
}
