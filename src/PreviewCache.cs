using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using MimeKit;
using PELDEBEX.Client.Framework.Email.Preview.EventArgs;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Client.Email.Preview
{
    /// <summary>Writes a mail out for the preview, in a folder of its own under Global.TempPath.</summary>
    public class PreviewCache
    {
        public static PreviewCache Instance { get; } = new PreviewCache();

        /// <summary>
        /// Writes the HTML body (else the text body as HTML) to body.htm, the calendar part to invite.ics and, when no
        /// attachments are given, each attachment to a file of its own. Null when the file is no mail.
        /// </summary>
        public PreviewCacheArgs GetCache(string path, IList<EmailAttachment> attachments)
        {
            MimeMessage message;
            try
            {
                message = MimeMessage.Load(path);
            }
            catch (FormatException)
            {
                return null;
            }
            if (message.Headers.Count == 0) return null;

            string folder = Path.Combine(Global.Global.TempPath, "preview", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var args = new PreviewCacheArgs
            {
                Subject = message.Subject,
                From = Names(message.From),
                ToName = Names(message.To),
                SentOn = message.Date.UtcDateTime,
                HtmlPath = Path.Combine(folder, "body.htm"),
                AttendeeEmails = message.To.Mailboxes.Concat(message.Cc.Mailboxes).Select(mailbox => mailbox.Address).ToList(),
            };
            File.WriteAllText(args.HtmlPath, message.HtmlBody ?? "<html><body><pre>" + WebUtility.HtmlEncode(message.TextBody ?? "") + "</pre></body></html>");

            MimePart calendar = message.BodyParts.OfType<MimePart>().FirstOrDefault(part =>
                part.ContentType.IsMimeType("text", "calendar") || ".ics".Equals(Path.GetExtension(part.FileName ?? ""), StringComparison.OrdinalIgnoreCase));
            if (calendar != null)
            {
                args.ICSPath = Path.Combine(folder, "invite.ics");
                using (FileStream stream = File.Create(args.ICSPath)) calendar.Content.DecodeTo(stream);
            }
            args.Attachments = attachments?.Cast<IAttachment>().ToList() ?? SaveAttachments(message, Path.Combine(folder, "attachments"));
            return args;
        }

        private static string Names(InternetAddressList addresses)
        {
            return string.Join("; ", addresses.Mailboxes.Select(mailbox => string.IsNullOrEmpty(mailbox.Name) ? mailbox.Address : mailbox.Name));
        }

        /// <summary>Each attachment goes to a numbered folder of its own, so that two of one name both stay.</summary>
        private static IList<IAttachment> SaveAttachments(MimeMessage message, string folder)
        {
            var saved = new List<IAttachment>();
            foreach (MimeEntity entity in message.Attachments)
            {
                string name = Path.GetFileName(entity.ContentDisposition?.FileName ?? entity.ContentType.Name ?? "attachment");
                string file = Path.Combine(folder, (saved.Count + 1).ToString(), name);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (FileStream stream = File.Create(file))
                {
                    if (entity is MessagePart attached) attached.Message.WriteTo(stream);
                    else ((MimePart)entity).Content.DecodeTo(stream);
                }
                saved.Add(new EmailAttachment(name, file));
            }
            return saved;
        }
    }
}
