namespace SilverIon
{
    /// <summary>
    /// C# equivalent of Ion Javascript recordingDriveRecorderUpdated delegate
    /// </summary>
    /// <param name="rtsi">the event information</param>
    public delegate void RecordingDriveRecorderUpdated(RecorderTypeStorageInfo rtsi);
}
