using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Email.Preview
{
    /// <summary>
    /// The calendar row above an invitation's body: the event, the user's answer so far, and the buttons that
    /// answer it through the preview's CtrlWebBrowser.
    /// </summary>
    public class CtrlCalendarHeader : XtraUserControl
    {
        /// <summary>
        /// Must be set before any button is clicked; the handlers use it unchecked.
        /// </summary>
        private CtrlEmailPreview mCtrlEmailPreview;
        private Event mEvent;
        private Label m_lblEvent;
        private Label m_lblStatus;
        private FlowLayoutPanel m_pnlButtons;
        private SimpleButton m_cmdAccept;
        private SimpleButton m_cmdTentative;
        private SimpleButton m_cmdDecline;
        private SimpleButton m_cmdShow;
        private SimpleButton m_cmdRemove;

        public CtrlEmailPreview CtrlEmailPreview
        {
            set { mCtrlEmailPreview = value; }
        }

        public CtrlCalendarHeader()
        {
            InitializeComponent();
            // The row is refreshed only when the browser control reports that the answer went
            // through.
            m_cmdAccept.Click += (sender, e) => ShowAnswer(mCtrlEmailPreview.CtrlWebBrowser.CalendarAccept());
            m_cmdTentative.Click += (sender, e) => ShowAnswer(mCtrlEmailPreview.CtrlWebBrowser.CalendarTentative());
            m_cmdDecline.Click += (sender, e) => ShowAnswer(mCtrlEmailPreview.CtrlWebBrowser.CalendarDecline());
            // Showing changes no answer, so the status is not re-read.
            m_cmdShow.Click += (sender, e) => mCtrlEmailPreview.CtrlWebBrowser.CalendarShow();
            m_cmdRemove.Click += (sender, e) => ShowAnswer(mCtrlEmailPreview.CtrlWebBrowser.CalendarRemove());
            // The event is static and holds this control; Dispose unsubscribes so a disposed
            // control is neither kept nor updated.
            LanguageService.LanguageChanged += OnLanguageChanged;
            ReAssignResource();
        }

        public void LoadCtrl(Event item, PELDEBEX.ServerCluster.Calendar.Calendar calendar)
        {
            mEvent = item;
            // The status shown here is the entry passed in; later refreshes read it from
            // CalendarStorage.
            m_lblEvent.Text = CalendarUtils.Describe(item);
            m_lblStatus.Text = CalendarUtils.StatusText(calendar);
        }

        /// <summary>After an answer that went through, the row shows what the storage now holds for the user.</summary>
        private void ShowAnswer(bool done)
        {
            // Also needs an event from LoadCtrl; after a remove, the row shows the "none" status.
            if (done && mEvent != null)
            {
                ShowStoredAnswer();
            }
        }

        private void ShowStoredAnswer()
        {
            m_lblStatus.Text = CalendarUtils.StatusText(CalendarStorage.InstanceOf().GetCalendar(Global.Global.LoginUserId, mEvent.UID));
        }

        private void OnLanguageChanged(object sender, string language)
        {
            // The language may change on another thread; the controls are updated only on their
            // own.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ReAssignResource));
                return;
            }
            ReAssignResource();
        }

        private void ReAssignResource()
        {
            m_cmdAccept.Text = LanguageService.GetString("Calendar_Accept");
            m_cmdTentative.Text = LanguageService.GetString("Calendar_Tentative");
            m_cmdDecline.Text = LanguageService.GetString("Calendar_Decline");
            m_cmdShow.Text = LanguageService.GetString("Calendar_Show");
            m_cmdRemove.Text = LanguageService.GetString("Calendar_Remove");
            // Before LoadCtrl the status label keeps its text; after, it is re-read in the new
            // language.
            if (mEvent != null)
            {
                ShowStoredAnswer();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LanguageService.LanguageChanged -= OnLanguageChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Fill label is added first so it is docked last and takes what the right-docked
        /// status and buttons leave.
        /// </summary>
        private void InitializeComponent()
        {
            m_lblEvent = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true, Name = "m_lblEvent" };
            m_lblStatus = new Label { Dock = DockStyle.Right, AutoSize = true, Padding = new Padding(4, 8, 4, 0), Font = new Font("Tahoma", 8.25F, FontStyle.Bold), Name = "m_lblStatus" };
            m_pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Name = "m_pnlButtons" };
            m_cmdAccept = new SimpleButton { Name = "m_cmdAccept" };
            m_cmdTentative = new SimpleButton { Name = "m_cmdTentative" };
            m_cmdDecline = new SimpleButton { Name = "m_cmdDecline" };
            m_cmdShow = new SimpleButton { Name = "m_cmdShow" };
            m_cmdRemove = new SimpleButton { Name = "m_cmdRemove" };
            foreach (SimpleButton button in new[] { m_cmdAccept, m_cmdTentative, m_cmdDecline, m_cmdShow, m_cmdRemove })
            {
                button.AutoSize = true;
                button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                button.Padding = new Padding(6, 0, 6, 0);
                button.Height = 23;
                button.Margin = new Padding(2, 3, 2, 0);
                m_pnlButtons.Controls.Add(button);
            }
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            Controls.Add(m_lblEvent);
            Controls.Add(m_lblStatus);
            Controls.Add(m_pnlButtons);
            Name = "CtrlCalendarHeader";
            Size = new Size(531, 30);
        }
    }
}
