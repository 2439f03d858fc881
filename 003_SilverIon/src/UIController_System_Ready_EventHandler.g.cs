namespace SilverIon
{
    /// <summary>
    /// UIController_System_Ready_EventHandler
    /// </summary>
    public delegate void UIController_System_Ready_EventHandler();
}
