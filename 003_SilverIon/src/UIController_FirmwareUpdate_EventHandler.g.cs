namespace SilverIon
{
    /// <summary>
    /// Called during a firmware update state change( default interval is every 2 seconds)
    /// </summary>
    /// <param name="isError">firmware update responded with an error </param>
    /// <param name="isCompleted">firmware update process is complete and unit is rebooting </param>
    /// <param name="message">the message to display in the progress bar </param>
    /// <param name="progressPercent">unsigned percent value for progress bar </param>
    public delegate void UIController_FirmwareUpdate_EventHandler(bool isError, bool isCompleted, string message, uint progressPercent);
}
