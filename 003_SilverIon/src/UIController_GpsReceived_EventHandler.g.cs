namespace SilverIon
{
    /// <summary>
    /// Event handler for receiving GPS parts.
    /// </summary>
    public delegate void UIController_GpsReceived_EventHandler(GpsPart_Info gps);
}
