namespace SilverIon
{
    /// <summary>
    /// Event handler for the user login failed event.
    /// </summary>
    public delegate void UIController_UserLogInFailed_EventHandler(); 
}
