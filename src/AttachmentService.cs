using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Client.Email.Editor
{
    public class AttachmentService
    {
        public string GetAttachmentPath(IAttachment attachment) => attachment.FilePath;

        /// <summary>Opens the stored file with the system's program for it; Win32Exception where there is none.</summary>
        public void Open(IAttachment attachment) => Process.Start(GetAttachmentPath(attachment));

        public void Copy(IAttachment attachment) => Clipboard.SetFileDropList(new StringCollection { GetAttachmentPath(attachment) });
    }
}
