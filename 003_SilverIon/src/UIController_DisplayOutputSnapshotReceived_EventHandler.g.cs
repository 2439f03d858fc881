namespace SilverIon
{
    /// <summary>
    /// Event handler for receiving display output image snapshots.
    /// </summary>
    /// <param name="displayOutput">the display output type of the responding image</param>
    /// <param name="data">the image data to convert into an image, typically jpeg</param>
    public delegate void UIController_DisplayOutputSnapshotReceived_EventHandler(string displayOutput, byte[] data);
}
