namespace SilverIon
{
    /// <summary>
    /// Called when client must redirect to a new network address.
    /// Used specifically by UIController TabControl section
    /// ION Workstation Only.
    /// </summary>
    public delegate void UIController_NetworkConfigChanged_EventHandler(string message);
}
