namespace SilverIon
{
    /// <summary>
    /// Callback for UIController SourceStandard Format/Standard control.
    /// </summary>
    /// <param name="component">The name of the input source</param>
    /// <param name="standard">The name of the standard </param>
    public delegate void VideoInputStandardChangedHandler(string component, string standard);
}
