/*
 * Shows an email preview in a WebView2 and carries out the actions on a calendar invite. Navigate
 * sends each request to one of three paths: reset, show the loading state, or load. A load finds
 * the cached preview for the email, fills the header through the owning CtrlEmailPreview, shows or
 * hides the calendar header, and points the web view at the cached HTML. The owning preview must
 * be set through CtrlEmailPreview before any request, because every path calls into it. The
 * mNavigating flag lets the control's own navigation through while link clicks are cancelled and
 * passed to the shell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Email.Editor;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Client.Email.Preview
{
	public class CtrlWebBrowser : XtraUserControl
	{
		private static readonly ILogger Logger;

		private CtrlEmailPreview mCtrlEmailPreview;

		/// <summary>
		/// Set just before the control assigns Source. The next NavigationStarting clears the flag
		/// and lets that navigation proceed, and any navigation after it is cancelled.
		/// </summary>
		private bool mNavigating;

		private Event mMailItem;

		private readonly CalendarStorage mCalendarStorage;

		private string mHtmlPath;

		/// <summary>
		/// Attendee addresses from the last loaded preview, passed along with every calendar reply.
		/// </summary>
		private IList<string> mAttendeeEmails;

		private IContainer components;

		private Microsoft.Web.WebView2.WinForms.WebView2 WeCtrlWebView;

		public CtrlEmailPreview CtrlEmailPreview
		{
			set
			{
				mCtrlEmailPreview = value;
			}
		}

		static CtrlWebBrowser()
		{
			Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
		}

		public CtrlWebBrowser()
		{
			mCalendarStorage = CalendarStorage.InstanceOf();
			InitializeComponent();
			this.Load += RegisterEventLoad;
			this.Disposed += RegisterEventDisposed;
		}

		/// <summary>
		/// Creates the WebView2 environment with its user-data folder under the application's temp
		/// path. The NavigationStarting handler is attached only after EnsureCoreWebView2Async
		/// completes, because CoreWebView2 exists only from then on.
		/// </summary>
		private async void RegisterEventLoad(object sender, System.EventArgs e)
		{
			string userDataFolder = Path.Combine(Global.Global.TempPath, ".preview");
			CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
			await WeCtrlWebView.EnsureCoreWebView2Async(environment);
			WeCtrlWebView.CoreWebView2.NavigationStarting += CoreWebView2NavigationStarting;
		}

		/// <summary>
		/// Takes focus back to this control, then removes the web view from the control tree and
		/// disposes it.
		/// </summary>
		private void RegisterEventDisposed(object sender, System.EventArgs e)
		{
			Focus();
			base.Controls.Remove(WeCtrlWebView);
			WeCtrlWebView.Dispose();
		}

		private void CoreWebView2NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
		{
			// This navigation is the one started by LoadEmail, so it is allowed to run and the
			// flag is cleared.
			if (mNavigating)
			{
				mNavigating = false;
				return;
			}
			// Links clicked in the message never open inside the preview. Only user-initiated
			// http, https or mailto URIs are passed to the shell, and anything else is simply
			// dropped. Where the shell has no program for the link, the user is warned.
			e.Cancel = true;
			if (e.IsUserInitiated && Uri.TryCreate(e.Uri, UriKind.RelativeOrAbsolute, out var uri) && (uri.Scheme.EqualsInvariant("http") || uri.Scheme.EqualsInvariant("https") || uri.Scheme.EqualsInvariant("mailto")))
			{
				try
				{
					Process.Start(new ProcessStartInfo(uri.ToString()) { UseShellExecute = true });
				}
				catch (Win32Exception ex)
				{
					Logger.LogError(ex, "CtrlWebBrowser.NavigationStarting");
					PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString("WARNING_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// Sends an Accept reply for the event parsed from the last invite loaded, together with
		/// the HTML path and attendee list from that load, and returns the storage result.
		/// </summary>
		public bool CalendarAccept()
		{
			return mCalendarStorage.ReplyCalendar(mMailItem, ParticipantStatus.Accept, mHtmlPath, mAttendeeEmails);
		}

		public bool CalendarDecline()
		{
			return mCalendarStorage.ReplyCalendar(mMailItem, ParticipantStatus.Decline, mHtmlPath, mAttendeeEmails);
		}

		public bool CalendarTentative()
		{
			return mCalendarStorage.ReplyCalendar(mMailItem, ParticipantStatus.Tentative, mHtmlPath, mAttendeeEmails);
		}

		public void CalendarShow()
		{
			mCalendarStorage.ShowCalendar(mMailItem);
		}

		public bool CalendarRemove()
		{
			return mCalendarStorage.RemoveFromCalendar(mMailItem);
		}

		/// <summary>
		/// Requests of any other type are ignored.
		/// </summary>
		public void Navigate(RequestHelper request)
		{
			if (request.Type == RequestHelper.RequestType.Reset)
			{
				Reset();
			}
			else if (request.Type == RequestHelper.RequestType.Loading)
			{
				LoadingEmail(request.LoadingArgs);
			}
			else if (request.Type == RequestHelper.RequestType.Load)
			{
				LoadEmail(request.LoadArgs);
			}
		}

		private void LoadEmail(LoadEmailEventArgs e)
		{
			try
			{
				// Cleared first so that a failed cache lookup leaves no path behind.
				mHtmlPath = string.Empty;
				PreviewCacheArgs previewCacheArgs = null;
				// The binary file wins. The preview file, with its attachment list, is used only
				// when the binary file is not valid.
				if (Disk.IsValidFile(e.Email.BinaryFilePath))
				{
					previewCacheArgs = PreviewCache.Instance.GetCache(e.Email.BinaryFilePath, null);
				}
				else if (Disk.IsValidFile(e.Email.PreviewFilePath))
				{
					previewCacheArgs = PreviewCache.Instance.GetCache(e.Email.PreviewFilePath, e.Email.PreviewAttachments);
				}
				// With no cached preview the pane falls back to the empty loading state.
				if (previewCacheArgs == null)
				{
					Reset();
					return;
				}
				mHtmlPath = previewCacheArgs.HtmlPath;
				mAttendeeEmails = previewCacheArgs.AttendeeEmails;
				mCtrlEmailPreview.LoadEmailHeader(previewCacheArgs);
				// When the default account is an Outlook sync account, the calendar header stays
				// hidden even if an ICS file exists.
				if (Global.Global.OutlookSyncAccount?.IsDefault ?? false)
				{
					mCtrlEmailPreview.SetCalendarHeaderVisible(visible: false);
				}
				else if (!string.IsNullOrEmpty(previewCacheArgs.ICSPath))
				{
					mCtrlEmailPreview.SetCalendarHeaderVisible(visible: true);
					using (new MeasureExecutionTime("Load Item from ICS File"))
					{
						mMailItem = CalendarUtils.LoadFromICSFile(previewCacheArgs.ICSPath);
					}
					// Looks up the user's own entry for the same event by its UID, so the header
					// can show the user's current state.
					PELDEBEX.ServerCluster.Calendar.Calendar userCalendar = mCalendarStorage.GetCalendar(Global.Global.LoginUserId, mMailItem.UID);
					mCtrlEmailPreview.CtrlCalendarHeader.LoadCtrl(mMailItem, userCalendar);
				}
				else
				{
					mCtrlEmailPreview.SetCalendarHeaderVisible(visible: false);
				}
				mCtrlEmailPreview.CtrlWebBrowser.Visible = true;
				mCtrlEmailPreview.CtrlLoading.Visible = false;
				try
				{
					Logger.LogDebug("Preview Path: {HtmlPath}", mHtmlPath);
					// Must be set before Source is assigned, so the navigation this causes is not
					// cancelled as a link click.
					mNavigating = true;
					if (e.Terms.Count > 0)
					{
						string highlighted = HtmlUtils.HighlightHtml(File.ReadAllText(mHtmlPath), e.Terms);
						// This keeps the cached file's directory and base name but forces the
						// .html extension. If the cached file already ends in .html, this
						// overwrites it with the highlighted text. The copy is addressed as a
						// file, with a query that makes each load a new address.
						string highlightedPath = Path.Combine(Path.GetDirectoryName(mHtmlPath), Path.GetFileNameWithoutExtension(mHtmlPath) + ".html");
						File.WriteAllText(highlightedPath, highlighted);
						WeCtrlWebView.Source = new Uri(new Uri(highlightedPath).AbsoluteUri + $"?v={DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()}");
					}
					else
					{
						// The absolute path is turned into a file URI by the Uri constructor.
						WeCtrlWebView.Source = new Uri(mHtmlPath);
					}
				}
				catch (System.Exception ex)
				{
					// This handles failures that happen only while the page is shown. It switches
					// the pane back to the loading view and shows the web-view alert.
					Logger.LogError(ex, "CtrlWebBrowser.LoadEmail");
					mCtrlEmailPreview.CtrlWebBrowser.Visible = false;
					mCtrlEmailPreview.CtrlLoading.Visible = true;
					PELDEBEXMessageBox.Show(LanguageService.GetString("ALERT_CANNOT_LOAD_EMAIL_WEBVIEW"), LanguageService.GetString("WARNING_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (System.Exception ex)
			{
				// This handles failures in the cache lookup, the header or the ICS step, and shows
				// a different message from the one above.
				Logger.LogError(ex, "CtrlWebBrowser.LoadEmail");
				PELDEBEXMessageBox.Show(LanguageService.GetString("ALERT_CANNOT_LOAD_EMAIL_FAIL", LanguageService.GetString("RESEND_FAILED_PERMISSION_ERROR").ToLower()), LanguageService.GetString("WARNING_TEXT"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Clears the header, hides the calendar header and browser, resets the loading control and
		/// drops the HTML path.
		/// </summary>
		public void Reset()
		{
			mCtrlEmailPreview.ResetEmailHeader();
			mCtrlEmailPreview.SetCalendarHeaderVisible(visible: false);
			mCtrlEmailPreview.CtrlWebBrowser.Visible = false;
			mCtrlEmailPreview.CtrlLoading.Visible = true;
			mCtrlEmailPreview.CtrlLoading.ResetCtrl();
			mHtmlPath = null;
		}

		/// <summary>
		/// Shows the loading state for the email now being fetched, fed with the same arguments the
		/// header receives.
		/// </summary>
		private void LoadingEmail(LoadingEmailEventArgs e)
		{
			mCtrlEmailPreview.LoadingEmailHeader(e);
			mCtrlEmailPreview.CtrlWebBrowser.Visible = false;
			mCtrlEmailPreview.CtrlLoading.Visible = true;
			mCtrlEmailPreview.CtrlLoading.LoadingCtrl(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.WeCtrlWebView = new Microsoft.Web.WebView2.WinForms.WebView2();
			((System.ComponentModel.ISupportInitialize)this.WeCtrlWebView).BeginInit();
			base.SuspendLayout();
			this.WeCtrlWebView.AllowExternalDrop = true;
			this.WeCtrlWebView.CreationProperties = null;
			this.WeCtrlWebView.DefaultBackgroundColor = System.Drawing.Color.White;
			this.WeCtrlWebView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WeCtrlWebView.Location = new System.Drawing.Point(0, 0);
			this.WeCtrlWebView.Name = "WeCtrlWebView";
			this.WeCtrlWebView.Size = new System.Drawing.Size(537, 242);
			this.WeCtrlWebView.TabIndex = 1;
			this.WeCtrlWebView.ZoomFactor = 1.0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.WeCtrlWebView);
			base.Name = "CtrlWebBrowser";
			base.Size = new System.Drawing.Size(537, 242);
			((System.ComponentModel.ISupportInitialize)this.WeCtrlWebView).EndInit();
			base.ResumeLayout(false);
		}
	}
}
