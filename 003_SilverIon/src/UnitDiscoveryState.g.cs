namespace SilverIon
{
    /// <summary>
    /// Enum of possible unit discovery states as reported by NetworkCamera.
    /// </summary>
    public enum UnitDiscoveryState
    {
        Online,
        Unresponsive,
        Offline,
        Disabled,
    };
}
