namespace SilverIon
{
    /// <summary>
    /// Event handler for the user credentials expired event.
    /// </summary>
    public delegate void UIController_UserCredentialsExpired_EventHandler();
}
