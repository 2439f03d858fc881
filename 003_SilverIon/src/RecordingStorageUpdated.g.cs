namespace SilverIon
{
    /// <summary>
    /// C# equivalent of Ion Javascript recordingStorageUpdated delegate
    /// </summary>
    public delegate void RecordingStorageUpdated();
}
