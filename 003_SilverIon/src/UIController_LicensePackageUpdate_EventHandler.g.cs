namespace SilverIon
{
    /// <summary>
    /// Called during a license package update state change( default interval is every 2 seconds)
    /// </summary>
    /// <param name="isError">license update responded with an error </param>
    /// <param name="isCompleted">license update process is complete and unit is rebooting </param>
    /// <param name="message">the message to display in the progress bar </param>
    /// <param name="progressPercent">unsigned percent value for progress bar </param>
    public delegate void UIController_LicensePackageUpdate_EventHandler(bool isError, bool isCompleted, string message, uint progressPercent);
}
