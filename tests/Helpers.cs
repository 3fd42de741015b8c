/*
 * Shared setup for the preview tests. Ui's static constructor runs on Ui's first use; it points
 * Global.TempPath at a fresh folder under the system temp path and logs in as tester. The assembly
 * attribute runs tests one at a time, because they share these globals and the open forms. Ui
 * reaches private controls by reflection, pumps the message loop and closes boxes from a timer.
 * PreviewWindow hosts a CtrlEmailPreview in a shown form registered as Global.FrmMain and drives
 * it through ExecuteAction. Mails holds the raw mails that tests write to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Web.WebView2.WinForms;
using PELDEBEX.Client.Email.Preview;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.ServerCluster.Email;
using Global = PELDEBEX.Client.Global.Global;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    internal static class Ui
    {
        static Ui()
        {
            // Each run gets its own folder named by a GUID, so outbox files and caches from
            // earlier runs are never seen.
            Global.TempPath = Path.Combine(Path.GetTempPath(), "preview-tests", Guid.NewGuid().ToString("N"));
            Global.LoginUserId = "tester";
            Directory.CreateDirectory(Global.TempPath);
        }

        public static string TempPath => Global.TempPath;

        public static T Field<T>(object owner, string name)
        {
            // Walks up the base types, because GetField with these flags does not return private
            // fields declared on a base class; the first type that declares the name wins.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                // The value is cast to T, so a field of another type throws InvalidCastException.
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a protected event raiser of a control, as a user's act would.</summary>
        public static void Raise(object control, string method, EventArgs args)
        {
            try
            {
                // Looks up the non-public instance method whose single parameter is exactly the
                // runtime type of args.
                control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception so callers see it instead of the reflection
                // wrapper.
                throw e.InnerException;
            }
        }

        public static void Pump(int milliseconds = 200)
        {
            // Runs the message loop for a fixed wall time rather than until idle, sleeping 10 ms
            // between passes so that timers and posted work get to fire.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs the act while a timer answers each message box it opens; gives "caption|text" of each.</summary>
        public static List<string> MessageBoxes(Action act) => WithForms(act, form =>
            form.GetType().Name == "MessageBoxForm" ? form.Text + "|" + Field<string>(form, "msgbox_text") : null);

        /// <summary>Runs the act while a timer hands each form that opens to the answer, which closes what it names.</summary>
        public static List<string> WithForms(Action act, Func<Form, string> answer)
        {
            var seen = new List<string>();
            // handled records every form already offered. Where(handled.Add) passes a form to
            // answer only the first time it is seen, even if it stays open.
            var handled = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, including inside the loop a modal box runs,
            // so it can close the box while act is still blocked showing it.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the list before any form is closed, because closing changes
                    // Application.OpenForms during the enumeration.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(handled.Add).ToList())
                    {
                        string said = answer(form);
                        // A null answer leaves the form open and unrecorded, but it stays in
                        // handled and is not offered again.
                        if (said == null) continue;
                        seen.Add(said);
                        form.Close();
                    }
                };
                timer.Start();
                act();
                // Keeps pumping for 300 ms after act returns, so boxes opened by posted work are
                // caught as well.
                Pump(300);
            }
            return seen;
        }

        public static string WriteFile(string name, string text)
        {
            // A fresh subfolder per call lets tests reuse a name such as invite.eml without
            // clashes.
            string folder = Path.Combine(TempPath, "in", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Normalises every line end to CRLF. Collapsing CRLF to LF first keeps lines that
            // already end in CRLF from getting a doubled CR, as MIME and iCalendar text expect.
            File.WriteAllText(path, text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
            return path;
        }
    }

    /// <summary>A window holding the preview pane, as the host shows it.</summary>
    internal sealed class PreviewWindow : IDisposable
    {
        public PreviewWindow()
        {
            Preview = new CtrlEmailPreview { Dock = DockStyle.Fill };
            Form = new XtraForm { Width = 800, Height = 600 };
            Form.Controls.Add(Preview);
            // Registers the host form as Global.FrmMain, the same global the startup test finds
            // the preview through.
            Global.FrmMain = Form;
            Form.Show();
            // Shows the form and pumps the message loop before any action runs, so the controls
            // are created.
            Ui.Pump();
        }

        public Form Form { get; }
        public CtrlEmailPreview Preview { get; }
        public CtrlEmailHeader Header => Ui.Field<CtrlEmailHeader>(Preview, "m_ctrlEmailHeader");
        public WebView2 WebView => Ui.Field<WebView2>(Preview.CtrlWebBrowser, "WeCtrlWebView");
        /// <summary>
        /// The web view's first grandchild is taken as a LinkLabel carrying the page text and its
        /// links; tests read Page.Text as the shown HTML.
        /// </summary>
        public LinkLabel Page => (LinkLabel)WebView.Controls[0].Controls[0];
        public bool CalendarRowShown => Ui.Field<PanelControl>(Preview, "m_pnlCalendarHeader").Visible;
        public bool AttachmentIconShown => Ui.Field<PictureBox>(Header, "picAttachment").Visible;

        public string HeaderField(string name) => Ui.Field<TextEdit>(Header, name).Text;

        /// <summary>The "caption|text" of each message box that the last action opened; the watcher closed them.</summary>
        public List<string> Boxes { get; private set; }

        public EventArgs Run(string action, EventArgs data)
        {
            EventArgs result = null;
            // Every action runs under the box watcher, so a warning box it opens is closed and
            // recorded in Boxes instead of blocking the test.
            Boxes = Ui.MessageBoxes(() => result = Preview.ExecuteAction(action, Form, data));
            return result;
        }

        /// <summary>
        /// Wraps the file as the Email's BinaryFilePath; any extra arguments become the search
        /// terms to mark.
        /// </summary>
        public EventArgs Load(string path, params string[] terms) =>
            Run("PREVIEW_LOAD", new LoadEmailEventArgs { Email = new Email { BinaryFilePath = path }, Terms = terms.ToList() });

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }

    /// <summary>
    /// Raw mails with LF line ends that WriteFile turns into CRLF. Invite takes its UID through the
    /// string.Format placeholder {0}, so it holds no other braces.
    /// </summary>
    internal static class Mails
    {
        /// <summary>
        /// Has an HTML body, a PDF attachment, a second attachment with the same file name, and a
        /// Cc line, for the header, attachment and attendee checks.
        /// </summary>
        public const string Html = @"From: Alice Example <alice@example.com>
To: Bob <bob@example.com>, carol@example.com
Cc: Dan <dan@example.com>
Subject: March budget review
Date: Fri, 11 Dec 2026 14:30:00 +0000
MIME-Version: 1.0
Content-Type: multipart/mixed; boundary=""XX""

--XX
Content-Type: text/html; charset=utf-8

<html><body><p class=""budget"">The budget for March.</p><a href=""https://example.com/budget"">sheet</a> <a href=""ftp://example.com/budget"">old</a></body></html>
--XX
Content-Type: application/pdf; name=""budget.pdf""
Content-Disposition: attachment; filename=""budget.pdf""
Content-Transfer-Encoding: base64

JVBERi0xLjQK
--XX
Content-Type: text/plain
Content-Disposition: attachment; filename=""budget.pdf""

second
--XX--
";

        /// <summary>
        /// A plain-text body whose "&lt;" must come out escaped in the HTML page.
        /// </summary>
        public const string Text = @"From: carol@example.com
To: Bob <bob@example.com>
Subject: Plain
Date: Fri, 11 Dec 2026 08:00:00 -0500
Content-Type: text/plain

a < b
";

        public const string Invite = @"From: Alice Example <alice@example.com>
To: Bob <bob@example.com>, carol@example.com
Subject: Planning
Date: Fri, 11 Dec 2026 14:30:00 +0000
MIME-Version: 1.0
Content-Type: multipart/alternative; boundary=""YY""

--YY
Content-Type: text/html

<p>Planning meeting</p>
--YY
Content-Type: text/calendar; method=REQUEST

BEGIN:VCALENDAR
METHOD:REQUEST
BEGIN:VEVENT
UID:{0}
SUMMARY:Planning
DTSTART:20261214T100000Z
DTEND:20261214T110000Z
LOCATION:Room 4
ORGANIZER;CN=Alice:mailto:alice@example.com
END:VEVENT
END:VCALENDAR
--YY--
";
    }
}
