using System.Windows.Forms;

namespace PELDEBEX.Client.Global
{
    /// <summary>What the whole client shares; the start sets it.</summary>
    public static class Global
    {
        public static Form FrmMain { get; set; }
        public static string TempPath { get; set; }
        public static string LoginUserId { get; set; }
        /// <summary>The Outlook account the client syncs with; null where there is none.</summary>
        public static OutlookSyncAccount OutlookSyncAccount { get; set; }
    }

    public class OutlookSyncAccount
    {
        public bool IsDefault { get; set; }
    }
}
