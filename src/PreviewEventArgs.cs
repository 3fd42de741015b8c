using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Client.Framework.Email.Preview.EventArgs
{
    public class LoadEmailEventArgs : System.EventArgs
    {
        public ServerCluster.Email.Email Email { get; set; }
        /// <summary>The search terms to mark in the body.</summary>
        public IList<string> Terms { get; set; } = new List<string>();
    }

    public class LoadingEmailEventArgs : System.EventArgs
    {
        public string Subject { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public DateTime Timestamp { get; set; }
        public long TotalSize { get; set; }
        public long CurrentSize { get; set; }
    }

    /// <summary>A mail written out for the preview by PreviewCache.</summary>
    public class PreviewCacheArgs : System.EventArgs
    {
        public string Subject { get; set; }
        public string From { get; set; }
        public string ToName { get; set; }
        /// <summary>
        /// In UTC, from the mail's Date header.
        /// </summary>
        public DateTime SentOn { get; set; }
        public IList<IAttachment> Attachments { get; set; } = new List<IAttachment>();
        public string HtmlPath { get; set; }
        /// <summary>
        /// Null when the mail has no calendar part.
        /// </summary>
        public string ICSPath { get; set; }
        /// <summary>
        /// The To and Cc addresses that a calendar reply is sent to.
        /// </summary>
        public IList<string> AttendeeEmails { get; set; } = new List<string>();
    }
}
