namespace SilverIon
{
   /// <summary>
    /// Enum of pan tilt zoom features
    /// </summary>
    [System.Flags]
    public enum PtzFeatures
    {
        Unknown = 0,
        PanTilt = 1,
        Zoom = 2,
        Presets = 4,
        Home = 8,
        EFlip = 16,
        Reverse = 32,
        Auxiliary = 64,
        PresetTours = 128,
        PositionQuerying = 256,
        AlarmAcknowledgement = 512,
        Reset = 1024,
        Shutter = 2048,

    }
}
