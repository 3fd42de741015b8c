using System;

namespace PELDEBEX.ServerCluster.Calendar
{
    /// <summary>A meeting as an invitation describes it.</summary>
    public class Event
    {
        public string UID { get; set; }
        public string Summary { get; set; }
        public string Location { get; set; }
        public string Organizer { get; set; }
        /// <summary>UTC where the invitation gives a time zone, else local.</summary>
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }

    /// <summary>A user's entry for an event: its UID and the user's answer.</summary>
    public class Calendar
    {
        public string UID { get; set; }
        public ParticipantStatus Status { get; set; }
    }

    public enum ParticipantStatus
    {
        Accept,
        Decline,
        Tentative,
    }
}
