/*
 * Checks the calendar row of the mail preview. An invitation loaded through PreviewWindow shows
 * its event and its answer state. Each answer button stores the answer, relabels the row and drops
 * a reply mail as a file into the outbox under the temp folder. The row stays hidden for plain
 * mail and when a default sync account is set. Replies are found by comparing the outbox listing
 * taken before a click with the one after it, so each invitation gets a fresh UID through
 * Mails.Invite. Two tests call CalendarUtils and CalendarStorage directly to check ICS parsing and
 * that a reply without an event sends nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MimeKit;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Calendar;
using Xunit;
using Global = PELDEBEX.Client.Global.Global;

namespace Tests
{
    public class CalendarTests
    {
        /// <summary>
        /// Sent replies land here as files. It sits under Global.TempPath, which Ui's static
        /// constructor points at a fresh folder, so callers check that it exists before listing it.
        /// </summary>
        private static string Outbox => Path.Combine(Global.TempPath, "outbox");

        /// <summary>
        /// Reads a calendar header label by its field name through reflection, for example
        /// m_lblEvent or m_lblStatus.
        /// </summary>
        private static string Row(PreviewWindow window, string label) => Ui.Field<Label>(window.Preview.CtrlCalendarHeader, label).Text;

        private static void Click(PreviewWindow window, string button)
        {
            Ui.Field<SimpleButton>(window.Preview.CtrlCalendarHeader, button).PerformClick();
            // Pumping lets work the click posted to the message loop run before the caller reads
            // the labels.
            Ui.Pump();
        }

        [Fact]
        public void InvitationShowsTheCalendarRowWithTheEventAndNoAnswer()
        {
            using (var window = new PreviewWindow())
            {
                window.Load(Ui.WriteFile("invite.eml", string.Format(Mails.Invite, Guid.NewGuid())));

                // The invite runs from 10:00 to 11:00 UTC. The row shows it in local time as
                // "summary, date start - end, location", so the expected text applies the same
                // local conversion and takes start plus one hour as the end.
                DateTime start = new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc).ToLocalTime();
                Assert.True(window.CalendarRowShown);
                Assert.Equal("Planning, " + start.ToShortDateString() + " " + start.ToShortTimeString() + " - " + start.AddHours(1).ToShortTimeString() + ", Room 4", Row(window, "m_lblEvent"));
                // Nothing is stored yet for a fresh UID, so the status label shows the none text.
                Assert.Equal(LanguageService.GetString("Calendar_Status_None"), Row(window, "m_lblStatus"));
            }
        }

        [Theory]
        [InlineData("m_cmdAccept", ParticipantStatus.Accept, "ACCEPTED")]
        [InlineData("m_cmdTentative", ParticipantStatus.Tentative, "TENTATIVE")]
        [InlineData("m_cmdDecline", ParticipantStatus.Decline, "DECLINED")]
        public void AnswerIsStoredShownAndMailedToTheAttendees(string button, ParticipantStatus status, string partstat)
        {
            // A fresh UID for each case keeps one theory case's stored answer from being seen by
            // the next.
            string uid = Guid.NewGuid().ToString();
            string invite = Ui.WriteFile("invite.eml", string.Format(Mails.Invite, uid));
            // Snapshot of the outbox before the click; the reply must be the single file added
            // after it.
            string[] sent = Directory.Exists(Outbox) ? Directory.GetFiles(Outbox) : new string[0];
            using (var window = new PreviewWindow())
            {
                window.Load(invite);
                Click(window, button);

                // Answers are stored by user and UID; "tester" is the login that Ui's static
                // constructor sets.
                Assert.Equal(status, CalendarStorage.InstanceOf().GetCalendar("tester", uid).Status);
                // The status key is the enum name appended to a prefix, for example
                // Calendar_Status_Tentative.
                Assert.Equal(LanguageService.GetString("Calendar_Status_" + status), Row(window, "m_lblStatus"));
                MimeMessage reply = MimeMessage.Load(Directory.GetFiles(Outbox).Except(sent).Single());
                // The reply goes to the invitation's To list in order, both the named mailbox and
                // the bare address. The exact match shows that the organizer is not added.
                Assert.Equal(new[] { "bob@example.com", "carol@example.com" }, reply.To.Mailboxes.Select(m => m.Address));
                Assert.Contains("<p>Planning meeting</p>", reply.HtmlBody);
                // The iCalendar part is picked by its text/calendar type; Single fails if there is
                // none or more than one.
                string ics = reply.BodyParts.OfType<TextPart>().Single(part => part.ContentType.IsMimeType("text", "calendar")).Text;
                Assert.Contains("METHOD:REPLY", ics);
                Assert.Contains("UID:" + uid, ics);
                // PARTSTAT carries the iCalendar spelling of the answer, for example Decline
                // becomes DECLINED.
                Assert.Contains("PARTSTAT=" + partstat, ics);
            }
            // A second window that loads the same mail reads the stored answer back, so the answer
            // outlives the first preview.
            using (var window = new PreviewWindow())
            {
                window.Load(invite);
                Assert.Equal(LanguageService.GetString("Calendar_Status_" + status), Row(window, "m_lblStatus"));
            }
        }

        [Fact]
        public void ShowTellsTheEntryAndRemoveDropsIt()
        {
            using (var window = new PreviewWindow())
            {
                string uid = Guid.NewGuid().ToString();
                window.Load(Ui.WriteFile("invite.eml", string.Format(Mails.Invite, uid)));
                Click(window, "m_cmdAccept");

                // MessageBoxes closes the box that the Show button opens and returns it as
                // "caption|text".
                var boxes = Ui.MessageBoxes(() => Click(window, "m_cmdShow"));
                // Show's text is the event line, a newline, then the status text of the stored
                // answer.
                Assert.Equal(new[] { LanguageService.GetString("Calendar_Show") + "|" + Row(window, "m_lblEvent") + "\n" + LanguageService.GetString("Calendar_Status_Accept") }, boxes);

                Click(window, "m_cmdRemove");
                // Remove deletes the stored entry, so the lookup gives null and the label falls
                // back to the none text.
                Assert.Null(CalendarStorage.InstanceOf().GetCalendar("tester", uid));
                Assert.Equal(LanguageService.GetString("Calendar_Status_None"), Row(window, "m_lblStatus"));
                // Once the entry is removed, CalendarRemove on the browser control reports false.
                Assert.False(window.Preview.CtrlWebBrowser.CalendarRemove());
            }
        }

        [Fact]
        public void RowIsHiddenWithoutInvitationAndForTheOutlookSyncAccount()
        {
            using (var window = new PreviewWindow())
            {
                window.Load(Ui.WriteFile("plain.eml", Mails.Text));
                Assert.False(window.CalendarRowShown);

                // A default sync account hides the row even for an invitation. The finally clears
                // it again so later tests see no account.
                Global.OutlookSyncAccount = new PELDEBEX.Client.Global.OutlookSyncAccount { IsDefault = true };
                try
                {
                    window.Load(Ui.WriteFile("invite.eml", string.Format(Mails.Invite, Guid.NewGuid())));
                }
                finally
                {
                    Global.OutlookSyncAccount = null;
                }
                Assert.False(window.CalendarRowShown);
                // The mail itself still loads; only the calendar row is suppressed.
                Assert.Equal("Planning", window.HeaderField("medtSubject"));
            }
        }

        [Fact]
        public void CalendarWithoutEventEndsInTheLoadFailureWarning()
        {
            using (var window = new PreviewWindow())
            {
                // Swapping VEVENT for VTODO leaves a calendar part with no event. The load then
                // fails and ends in the generic load-failure warning box instead of showing a row.
                string mail = string.Format(Mails.Invite, "x").Replace("BEGIN:VEVENT", "BEGIN:VTODO").Replace("END:VEVENT", "END:VTODO");
                window.Load(Ui.WriteFile("todo.eml", mail));

                // The warning embeds a lowercased reason string, so the expected text is built the
                // same way.
                string reason = LanguageService.GetString("RESEND_FAILED_PERMISSION_ERROR").ToLower();
                Assert.Equal(new[] { LanguageService.GetString("WARNING_TEXT") + "|" + LanguageService.GetString("ALERT_CANNOT_LOAD_EMAIL_FAIL", reason) }, window.Boxes);
            }
        }

        [Fact]
        public void LoadFromICSFileReadsTheFirstEventUnfoldedWithItsParameters()
        {
            // The input has two events, a folded SUMMARY line (a line that starts with a space
            // continues the one before it), an escaped comma, parameters before the value colon, a
            // quoted parameter holding a colon, and an alarm with its own SUMMARY nested in the
            // first event.
            string path = Ui.WriteFile("two.ics", @"BEGIN:VCALENDAR
BEGIN:VEVENT
UID:first
SUMMARY:Quarterly plan
 ning\, room
DTSTART;TZID=Europe/Berlin:20260714T100000
DTEND;VALUE=DATE:20260715
LOCATION;ALTREP=""http://example.com/a:b"":Hall
BEGIN:VALARM
SUMMARY:Reminder
END:VALARM
END:VEVENT
BEGIN:VEVENT
UID:second
END:VEVENT
END:VCALENDAR
");
            Event item = CalendarUtils.LoadFromICSFile(path);

            // Only the first event is read; the second event's UID is ignored.
            Assert.Equal("first", item.UID);
            // Unfolding joins "plan" and "ning" by dropping the CRLF and one leading space, and
            // the backslash-escaped comma becomes a plain comma. The alarm's SUMMARY does not
            // override the event's.
            Assert.Equal("Quarterly planning, room", item.Summary);
            // The colon inside the quoted ALTREP value is not taken as the value separator, so the
            // value is Hall.
            Assert.Equal("Hall", item.Location);
            // TZID is honoured: 10:00 in Berlin on a summer day is 08:00 UTC, because of the
            // two-hour summer offset.
            Assert.Equal(new DateTime(2026, 7, 14, 8, 0, 0, DateTimeKind.Utc), item.Start.ToUniversalTime());
            // A VALUE=DATE end becomes midnight of that date with Local kind, with no zone
            // conversion.
            Assert.Equal(new DateTime(2026, 7, 15), item.End);
            Assert.Equal(DateTimeKind.Local, item.End.Kind);
        }

        [Fact]
        public void ReplyWithNoEventSendsNothing()
        {
            // Counts the outbox files first, treating a missing folder as zero, so the check holds
            // whatever earlier tests sent.
            int sent = Directory.Exists(Outbox) ? Directory.GetFiles(Outbox).Length : 0;

            // A null event makes ReplyCalendar return false.
            Assert.False(CalendarStorage.InstanceOf().ReplyCalendar(null, ParticipantStatus.Accept, "", new[] { "bob@example.com" }));
            Assert.Equal(sent, Directory.Exists(Outbox) ? Directory.GetFiles(Outbox).Length : 0);
        }
    }
}
