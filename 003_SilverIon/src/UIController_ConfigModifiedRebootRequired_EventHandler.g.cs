namespace SilverIon
{
    /// <summary>
    /// Called when a config change is recognized to require a reboot.
    /// Used specifically by UIController TabControl section
    /// </summary>
    public delegate void UIController_ConfigModifiedRebootRequired_EventHandler();
}
