namespace SilverIon
{
    /// <summary> 
    /// Event handler for receiving system info.
    /// </summary>
    public delegate void UIController_SysInfo_EventHandler(SysInfoPart_Info sysInfo);
}
