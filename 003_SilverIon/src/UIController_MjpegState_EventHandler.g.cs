namespace SilverIon
{
    /// <summary>
    /// Event handler for MJPEG streaming state.
    /// </summary>
    /// <param name="isStreaming">For true , MJPEG streaming has started. For false, mjpeg streaming has stopped.</param>
    public delegate void UIController_MjpegState_EventHandler(bool isStreaming);
}
