namespace SilverIon
{
    /// <summary>
    /// Enum of possible ptz move options
    /// </summary>
    [System.Flags]
    public enum PtzMoveOptions
    {
        Unknown = 0,
        ContinuousPanTilt = 1,
        AbsolutePanTilt = 2,
        RelativePanTilt = 4,
        ContinuousZoom = 8,
        AbsoluteZoom = 16,
        RelativeZoom = 32,
    }
}
