namespace SilverIon
{
    /// <summary>
    /// Event handler for UIController 'Busy state change' notifications.
    /// </summary>
    /// <param name="busyState">True for busy state, False for inactive state.</param>
    public delegate void UIController_Busy_EventHandler(bool busyState);
}
