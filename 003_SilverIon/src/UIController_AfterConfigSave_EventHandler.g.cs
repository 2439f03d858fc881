namespace SilverIon
{
    /// <summary>
    /// Called after saving configuration script on the unit( SavePreset ).
    /// Used specifically by UIController TabControl section
    /// </summary>
    /// <param name="success">true if config param was successfully set </param><param name="message">status message</param>
    public delegate void UIController_AfterConfigSave_EventHandler(bool success, string message, bool ignoreNetworkRedirectSettings);
}
