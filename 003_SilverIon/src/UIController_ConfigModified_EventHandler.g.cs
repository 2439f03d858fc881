namespace SilverIon
{
    /// <summary>
    /// Called when a config change is recognized.
    /// Used specifically by UIController TabControl section
    /// </summary>
    /// <param name="attributeName">The config param that changed unless the param is one we don't invalidate the config for, whereas it will not fire the event.</param>
    public delegate void UIController_ConfigModified_EventHandler(string attributeName);
}
