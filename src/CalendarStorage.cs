using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MailServer;
using MimeKit;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Calendar.Main
{
    public static class CalendarUtils
    {
        /// <summary>
        /// The first VEVENT of an iCalendar file: its lines unfolded, parameters such as TZID read, components
        /// nested in it (VALARM) passed over. A file with no VEVENT throws FormatException.
        /// </summary>
        public static Event LoadFromICSFile(string path)
        {
            string[] lines = Regex.Replace(File.ReadAllText(path), @"\r?\n[ \t]", "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            Event item = null;
            int nested = 0;
            foreach (string line in lines)
            {
                if (item == null)
                {
                    if (line.Trim().Equals("BEGIN:VEVENT", StringComparison.OrdinalIgnoreCase)) item = new Event();
                    continue;
                }
                if (line.StartsWith("BEGIN:", StringComparison.OrdinalIgnoreCase)) nested++;
                else if (line.StartsWith("END:", StringComparison.OrdinalIgnoreCase) && nested-- == 0) return item;
                else if (nested == 0) ReadProperty(item, line);
            }
            throw new FormatException("No VEVENT in " + path);
        }

        private static void ReadProperty(Event item, string line)
        {
            int colon = ValueStart(line);
            if (colon < 0) return;
            string[] head = line.Substring(0, colon).Split(';');
            string value = line.Substring(colon + 1);
            Dictionary<string, string> parameters = head.Skip(1).Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                .ToDictionary(p => p[0].ToUpperInvariant(), p => p[1].Trim('"'));
            switch (head[0].ToUpperInvariant())
            {
                case "UID": item.UID = value; break;
                case "SUMMARY": item.Summary = Unescape(value); break;
                case "LOCATION": item.Location = Unescape(value); break;
                case "ORGANIZER": item.Organizer = Regex.Replace(value, "^mailto:", "", RegexOptions.IgnoreCase); break;
                case "DTSTART": item.Start = ParseTime(value, parameters); break;
                case "DTEND": item.End = ParseTime(value, parameters); break;
            }
        }

        /// <summary>The colon that ends the name and parameters: one inside a quoted parameter value does not.</summary>
        private static int ValueStart(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"') quoted = !quoted;
                else if (line[i] == ':' && !quoted) return i;
            }
            return -1;
        }

        private static string Unescape(string text) =>
            Regex.Replace(text, @"\\([\\;,nN])", m => m.Groups[1].Value == "n" || m.Groups[1].Value == "N" ? "\n" : m.Groups[1].Value);

        /// <summary>A date alone is a local day; a time ending in Z, or with a known TZID, comes back in UTC; any other is local.</summary>
        private static DateTime ParseTime(string value, Dictionary<string, string> parameters)
        {
            if (value.Length == 8) return DateTime.SpecifyKind(DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture), DateTimeKind.Local);
            DateTime time = DateTime.ParseExact(value.TrimEnd('Z', 'z'), "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
            if (value.EndsWith("Z", StringComparison.OrdinalIgnoreCase)) return DateTime.SpecifyKind(time, DateTimeKind.Utc);
            if (parameters.TryGetValue("TZID", out string zone))
            {
                try
                {
                    return TimeZoneInfo.ConvertTimeToUtc(time, TimeZoneInfo.FindSystemTimeZoneById(zone));
                }
                catch (TimeZoneNotFoundException)
                {
                }
            }
            return DateTime.SpecifyKind(time, DateTimeKind.Local);
        }

        /// <summary>The event's summary, its start and end in local time, and its place.</summary>
        public static string Describe(Event item)
        {
            DateTime start = item.Start.ToLocalTime(), end = item.End.ToLocalTime();
            string when = start.ToShortDateString() + " " + start.ToShortTimeString() + " - " + (end.Date == start.Date ? "" : end.ToShortDateString() + " ") + end.ToShortTimeString();
            return string.Join(", ", new[] { item.Summary, when, item.Location }.Where(part => !string.IsNullOrEmpty(part)));
        }

        /// <summary>The user's answer so far, as the calendar row shows it.</summary>
        public static string StatusText(ServerCluster.Calendar.Calendar entry) =>
            LanguageService.GetString(entry == null ? "Calendar_Status_None" : "Calendar_Status_" + entry.Status);
    }

    /// <summary>The login user's answers to invitations, kept for the run, and the replies that tell the organiser.</summary>
    public class CalendarStorage
    {
        private static readonly CalendarStorage Storage = new CalendarStorage();
        private readonly Dictionary<(string UserId, string UID), ServerCluster.Calendar.Calendar> mEntries = new Dictionary<(string, string), ServerCluster.Calendar.Calendar>();

        public static CalendarStorage InstanceOf() => Storage;

        public ServerCluster.Calendar.Calendar GetCalendar(string userId, string uid)
        {
            return mEntries.TryGetValue((userId, uid), out var entry) ? entry : null;
        }

        /// <summary>
        /// Records the login user's answer and hands the mail server an iCalendar REPLY to the attendees, with the
        /// preview's HTML as its body. False, and nothing sent, when no event is loaded.
        /// </summary>
        public bool ReplyCalendar(Event item, ParticipantStatus status, string htmlPath, IList<string> attendeeEmails)
        {
            if (item == null) return false;
            string userId = Global.Global.LoginUserId;
            mEntries[(userId, item.UID)] = new ServerCluster.Calendar.Calendar { UID = item.UID, Status = status };

            var reply = new MimeMessage { Subject = LanguageService.GetString("Calendar_Status_" + status) + ": " + item.Summary };
            reply.To.AddRange((attendeeEmails ?? new List<string>()).Select(address => new MailboxAddress("", address)));
            var invitation = new TextPart("calendar") { Text = Reply(item, status, userId) };
            invitation.ContentType.Parameters.Add("method", "REPLY");
            string html = string.IsNullOrEmpty(htmlPath) || !File.Exists(htmlPath) ? "" : File.ReadAllText(htmlPath);
            reply.Body = new MultipartAlternative { new TextPart("html") { Text = html }, invitation };
            new OutboxMailServer(Path.Combine(Global.Global.TempPath, "outbox")).Send(reply);
            return true;
        }

        private static string Reply(Event item, ParticipantStatus status, string userId)
        {
            string answer = status == ParticipantStatus.Accept ? "ACCEPTED" : status == ParticipantStatus.Decline ? "DECLINED" : "TENTATIVE";
            var text = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Email Preview//EN\r\nMETHOD:REPLY\r\nBEGIN:VEVENT\r\n");
            text.Append("UID:").Append(item.UID).Append("\r\n");
            text.Append("DTSTAMP:").Append(DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture)).Append("\r\n");
            if (!string.IsNullOrEmpty(item.Organizer)) text.Append("ORGANIZER:mailto:").Append(item.Organizer).Append("\r\n");
            text.Append("ATTENDEE;PARTSTAT=").Append(answer).Append(":mailto:").Append(userId).Append("\r\n");
            text.Append("SUMMARY:").Append(item.Summary).Append("\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n");
            return text.ToString();
        }

        /// <summary>Removes the login user's entry for the event; false where there was none.</summary>
        public bool RemoveFromCalendar(Event item)
        {
            return item != null && mEntries.Remove((Global.Global.LoginUserId, item.UID));
        }

        /// <summary>Shows the login user's entry for the event in a message box.</summary>
        public void ShowCalendar(Event item)
        {
            ServerCluster.Calendar.Calendar entry = item == null ? null : GetCalendar(Global.Global.LoginUserId, item.UID);
            string text = item == null ? CalendarUtils.StatusText(null) : CalendarUtils.Describe(item) + "\n" + CalendarUtils.StatusText(entry);
            PELDEBEXMessageBox.Show(text, LanguageService.GetString("Calendar_Show"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
