// Stand-in for the mail server that sends the client's mails: it keeps each mail it is handed as an .eml file in its
// outbox folder.
using System;
using System.IO;
using MimeKit;

namespace MailServer
{
    public class OutboxMailServer
    {
        public OutboxMailServer(string outboxFolder) => OutboxFolder = outboxFolder;

        public string OutboxFolder { get; }

        /// <summary>Writes the mail to the outbox and answers the path of its file.</summary>
        public string Send(MimeMessage message)
        {
            Directory.CreateDirectory(OutboxFolder);
            string path = Path.Combine(OutboxFolder, Guid.NewGuid().ToString("N") + ".eml");
            message.WriteTo(path);
            return path;
        }
    }
}
