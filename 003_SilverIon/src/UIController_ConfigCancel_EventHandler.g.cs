namespace SilverIon
{   
    /// <summary>
    /// Called when the client cancels an attempt to change the configuration and discards any changes.
    /// UIController unsubscribes params when exiting the config section whether there are changes or not.
    /// On reenter it must sync with the config params.
    /// Used specifically by UIController TabControl section
    /// </summary>
    public delegate void UIController_ConfigCancel_EventHandler();
}
