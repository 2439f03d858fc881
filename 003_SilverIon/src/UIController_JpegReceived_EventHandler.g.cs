namespace SilverIon
{
    /// <summary>
    /// Event handler to receive new JPEG images.
    /// NOTE: The byte array containing image data is valid ONLY for the scope of this delegate,
    /// as the next JPEG will overwrite the contents.
    /// </summary>
    /// <param name="data">the image data of size uint32_t imageBytes </param>
    public delegate void UIController_JpegReceived_EventHandler(byte[] data);
}
