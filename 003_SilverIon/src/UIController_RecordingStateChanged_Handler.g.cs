namespace SilverIon
{
    /// <summary>
    /// Event handler for receiving video recording state change notifications.
    /// </summary>
    /// <param name="source">The source of the state change.</param>
    /// <param name="recordingState">The recording state.</param>
    public delegate void UIController_RecordingStateChanged_Handler(string source, string recordingState);
}
