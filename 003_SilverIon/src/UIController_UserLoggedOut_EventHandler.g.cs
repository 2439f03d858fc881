namespace SilverIon
{
    /// <summary>
    /// Event handler for the user-logged-out event.
    /// </summary>
    public delegate void UIController_UserLoggedOut_EventHandler();
}
