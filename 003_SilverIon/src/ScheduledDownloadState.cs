namespace SilverIon
{
    /// <summary>
    /// directly maps to server's scheduled_download_states
    /// </summary>
    public enum ScheduledDownloadState
    {
        /// <summary>
        /// Values are implicit from 0 in this order; reordering breaks the mapping to the server's
        /// states.
        /// </summary>
        New,
        Pending,
        InProgress,
        Complete,
        Blocked_Offline,
        Blocked_StorageFull,
        Cancelled,
        Unknown
    };
}
