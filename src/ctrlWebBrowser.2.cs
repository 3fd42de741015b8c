/*
 * Hosts a WebBrowser that renders the body of the selected email and drives the sibling controls
 * of the owning CtrlEmailPreview. That owner must be assigned through the CtrlEmailPreview
 * property before Navigate is called. Navigate sends each RequestHelper by its type to Reset,
 * Loading or LoadData and then records it as LastRequest. LoadData resolves a cached preview for
 * the email, fills the header, shows the calendar header when the cache has an ICS file, and
 * navigates the browser to the cached HTML. The calendar methods act on the calendar, HTML path
 * and attendee list kept from the last load.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using DDay.iCal;
using DDay.iCal.Components;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Email.Editor;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.Chilkat;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Email.Capture;
using log4net;

namespace PELDEBEX.Client.Email.Preview
{
    public partial class ctrlWebBrowser : XtraUserControl
    {
        private static readonly ILog m_logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public enum CommandType
        {
            Forward = 1,
            Back    = 2,
        }

        /// <summary>
        /// Each value is a separate bit, so several can be combined with bitwise OR; None is zero.
        /// </summary>
        public enum NavigationFlag
        {
            None                = 0,
            OpenInNewWindow     = 0x0001,
            NoHistory           = 0x0002,
            NoReadFromCache     = 0x0004,
            NoWriteToCache      = 0x0008,
            AllowAutosearch     = 0x0010,
            BrowserBar          = 0x0020,
            Hyperlink           = 0x0040,
        }

        private CtrlEmailPreview m_ctrlEmailPreview;
        /// <summary>
        /// UTC time of the last browser progress or document-completed event; it stays
        /// DateTime.MinValue until the first such event.
        /// </summary>
        private System.DateTime m_lastTimestamp;
        /// <summary>
        /// Last request passed to Navigate, whatever its type.
        /// </summary>
        private RequestHelper m_lastRequest;

        public CtrlEmailPreview CtrlEmailPreview
        {
            set { m_ctrlEmailPreview = value; }
        }

        private readonly CalendarStorage m_calendarStorage = CalendarStorage.InstanceOf();

        public ctrlWebBrowser()
        {
            InitializeComponent();
            InitControls();
            InitEvents();
        }

        private void InitControls()
        {
            m_webBrowser.ScriptErrorsSuppressed = true;
        }

        private void InitEvents()
        {
            m_webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(m_webBrowser_DocumentCompleted);
            m_webBrowser.ProgressChanged += new WebBrowserProgressChangedEventHandler(m_webBrowser_ProgressChanged);
            Disposed += new EventHandler(ctrlWebBrowser_Disposed);
        }

        /// <summary>
        /// Detaches the hosted browser from Controls and disposes it when this control is disposed.
        /// </summary>
        private void ctrlWebBrowser_Disposed(object sender, EventArgs e)
        {
            Focus();
            Controls.Remove(m_webBrowser);
            m_webBrowser.Dispose();
        }

        #region ProgressChanged

        void m_webBrowser_ProgressChanged(object sender,
            WebBrowserProgressChangedEventArgs e)
        {
            m_lastTimestamp = System.DateTime.UtcNow;
        }
        #endregion

        #region DocumentCompleted
        void m_webBrowser_DocumentCompleted(object sender,
            WebBrowserDocumentCompletedEventArgs e)
        {
            m_lastTimestamp = System.DateTime.UtcNow;
        }
        #endregion

        #region Calendar
        
        /// <summary>
        /// Calendar parsed from the ICS file of the last loaded email. LoadData disposes and clears
        /// it at the start of each load, so it stays null unless that load reached the ICS branch.
        /// </summary>
        private iCalendar m_iCal;
        private string m_htmlpath;
        private IList<string> m_attendeeEmails;

        /// <summary>
        /// Replies to the loaded invitation as accepted, passing the HTML path and attendee
        /// addresses from the same load. CalendarDecline and CalendarTentative differ only in the
        /// status they send.
        /// </summary>
        public bool CalendarAccept()
        {
            return m_calendarStorage.ReplyCalendar(m_iCal, ParticipantStatus.Accepted, m_htmlpath, m_attendeeEmails);
        }

        public bool CalendarDecline()
        {
            return m_calendarStorage.ReplyCalendar(m_iCal, ParticipantStatus.Declined, m_htmlpath, m_attendeeEmails);
        }

        public bool CalendarTentative()
        {
            return m_calendarStorage.ReplyCalendar(m_iCal, ParticipantStatus.Tentative, m_htmlpath, m_attendeeEmails);
        }

        public void CalendarShow()
        {
            m_calendarStorage.ShowCalendar(m_iCal);
        }

        public bool CalendarRemove()
        {
            return m_calendarStorage.RemoveFromCalendar(m_iCal);
        }

        #endregion

        public System.DateTime LastTimestamp
        {
            get { return m_lastTimestamp; }
        }

        public RequestHelper LastRequest
        {
            get { return m_lastRequest; }
        }

        private PELDEBEX.Client.Framework.Email.Preview.EventArgs.LoadEmailEventArgs m_args;
        /// <summary>
        /// Returns the arguments of the last LoadData call. They are stored before the cache
        /// lookup, so they are kept even when that load ends in Reset.
        /// </summary>
        public PELDEBEX.Client.Framework.Email.Preview.EventArgs.LoadEmailEventArgs Url
        {
            get { return m_args; }
        }

        /// <summary>
        /// Handles a preview request (reset, loading or load) in this WebBrowser
        /// </summary>
        /// <param name="request">the request to handle</param>
        public void Navigate(RequestHelper request)
        {
            // A request of any other type triggers no action here but is still recorded as the
            // last request.
            if (request.Type == RequestHelper.RequestType.Reset)
            {
                Reset();
            }
            else if (request.Type == RequestHelper.RequestType.Loading)
            {
                Loading(request.LoadingArgs);
            }
            else if (request.Type == RequestHelper.RequestType.Load)
            {
                LoadData(request.LoadArgs);
            }
            m_lastRequest = request;
        }

        private void LoadData(LoadEmailEventArgs args)
        {
            try
            {
                m_args = args;

                try
                {
                    // A navigation still in progress is stopped first; a failure here is only
                    // logged, so the new load goes on.
                    if (m_webBrowser.ReadyState == WebBrowserReadyState.Loading)
                    {
                        m_logger.Debug("Stopping web browser...");
                        m_webBrowser.Stop();
                    }
                }
                catch (Exception ex)
                {
                    m_logger.Error(ex);
                }

                if (m_iCal != null)
                {
                    m_iCal.Dispose();
                    m_iCal = null;
                }
                m_htmlpath = String.Empty;
                PreviewCacheArgs  cacheArgs = null;
                // The binary file is preferred and is looked up with no attachment list. The
                // preview file is tried, with its attachments, only when the binary file is not
                // valid. If neither yields a cache entry, the view is reset.
                if (Disk.IsValidFile(args.Email.BinaryFilePath))
                    cacheArgs = PreviewCache.Instance.GetCache(args.Email.BinaryFilePath, null);
                else if (Disk.IsValidFile(args.Email.PreviewFilePath))
                    cacheArgs = PreviewCache.Instance.GetCache(args.Email.PreviewFilePath, args.Email.PreviewAttachments);
                if (cacheArgs == null)
                {
                    Reset();
                    return;
                }
                m_htmlpath = cacheArgs.HtmlPath;
                m_attendeeEmails = cacheArgs.AttendeeEmails;

                m_ctrlEmailPreview.CtrlEmailHeader.LoadCtrl(cacheArgs);
                // With a default Outlook sync account, the calendar header stays hidden even if
                // the email carries an ICS file.
                if (Global.Global.OutlookSyncAccount != null && Global.Global.OutlookSyncAccount.IsDefault)
                    m_ctrlEmailPreview.PnlCalendarHeader.Visible = false;
                else if (!string.IsNullOrEmpty(cacheArgs.ICSPath))
                {
                    m_ctrlEmailPreview.PnlCalendarHeader.Visible = true;
                    m_iCal = iCalendar.LoadFromFile(cacheArgs.ICSPath);
                    // Only the first event of the calendar is used to find the user's own calendar
                    // item by its UID. A calendar with no events throws here, and the outer catch
                    // handles it.
                    Event e = m_iCal.Events[0];
                    PELDEBEX.ServerCluster.Calendar.Calendar userCalendar = m_calendarStorage.GetCalendarItem(Global.Global.LoginUserId, e.UID);
                    m_ctrlEmailPreview.CtrlCalendarHeader.LoadCtrl(m_iCal, userCalendar);
                }
                else
                    m_ctrlEmailPreview.PnlCalendarHeader.Visible = false;
                m_ctrlEmailPreview.CtrlWebBrowser.Visible = true;
                m_ctrlEmailPreview.CtrlLoading.Visible = false;
                try
                {
                    m_logger.DebugFormat("Navigating to '{0}'...", m_htmlpath);
                    // With search terms, the HTML file is read and highlighted before being shown
                    // as DocumentText. With none (Terms.Count 0), the browser navigates straight
                    // to the file path.
                    if (args.Terms.Count > 0)
                    {
                        string source = File.ReadAllText(m_htmlpath);
                        m_webBrowser.DocumentText = HtmlLib.HighlightHTML(source, args.Terms);
                    }
                    else
                        m_webBrowser.Navigate(m_htmlpath);
                }
                catch (Exception ex)
                {
                    // A failed display brings back the loading view and shows a warning; the
                    // header that was already loaded is left as it is.
                    m_logger.Error(ex);
                    m_ctrlEmailPreview.CtrlWebBrowser.Visible = false;
                    m_ctrlEmailPreview.CtrlLoading.Visible = true;
                    PELDEBEXMessageBox.Show(LanguageService.GetString("Message.Email.6"), LanguageService.GetString("Message.Email.7"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception ex)
            {
                // Any other failure in the load, such as a failed cache lookup or ICS read, shows
                // the exception text.
                m_logger.Error(ex);
                string caption = LanguageService.GetString("Common.Dialog.44");
                PELDEBEXMessageBox.Show(ex.Message, caption);
            }
        }

        /// <summary>
        /// Clears the header and shows an empty loading view, in which the loading control is
        /// visible but its bar and label are hidden. The calendar object from the last load is not
        /// cleared here.
        /// </summary>
        public void Reset()
        {
            m_ctrlEmailPreview.CtrlEmailHeader.ResetCtrl();

            m_ctrlEmailPreview.PnlCalendarHeader.Visible = false;
            m_ctrlEmailPreview.CtrlWebBrowser.Visible = false;
            m_ctrlEmailPreview.CtrlLoading.Visible = true;
            m_ctrlEmailPreview.CtrlLoading.ResetCtrl();

            m_htmlpath = null;
        }

        /// <summary>
        /// Shows download progress: the header and the loading control both get the same progress
        /// arguments while the browser is hidden.
        /// </summary>
        private void Loading(LoadingEmailEventArgs args)
        {
            m_ctrlEmailPreview.CtrlEmailHeader.LoadingCtrl(args);

            m_ctrlEmailPreview.CtrlWebBrowser.Visible = false;
            m_ctrlEmailPreview.CtrlLoading.Visible = true;
            m_ctrlEmailPreview.CtrlLoading.LoadingCtrl(args);
        }
    }
}
