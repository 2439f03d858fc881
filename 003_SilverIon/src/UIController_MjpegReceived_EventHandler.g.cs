namespace SilverIon
{
    /// <summary>
    /// Event handler for receiving MJPEG parts.
    /// </summary>
    public delegate void UIController_MjpegReceived_EventHandler(MjpegPart_Info mjpegImg);
}
