using System.Collections.Generic;
using System.IO;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Email
{
    public class Email
    {
        /// <summary>The whole MIME file of the mail.</summary>
        public string BinaryFilePath { get; set; }
        /// <summary>The MIME file without its attachments, which stand in PreviewAttachments.</summary>
        public string PreviewFilePath { get; set; }
        public IList<EmailAttachment> PreviewAttachments { get; set; } = new List<EmailAttachment>();
    }

    /// <summary>An attachment kept in a file of its own.</summary>
    public class EmailAttachment : IAttachment
    {
        public EmailAttachment(string filename, string filePath)
        {
            Filename = filename;
            FilePath = filePath;
        }

        public string Filename { get; }
        public string Extension => Path.GetExtension(Filename);
        public string FilePath { get; }

        public override string ToString() => Filename;
    }
}

namespace PELDEBEX.Utils.Mail
{
    public interface IAttachment
    {
        string Filename { get; }
        /// <summary>The extension with its dot, as ".pdf".</summary>
        string Extension { get; }
        /// <summary>Where the attachment's content is stored.</summary>
        string FilePath { get; }
    }
}
