namespace SilverIon
{
    [System.Flags]
    public enum PtzIrisCommand
    {
        none = 0,
        openstart = 1,
        openstop = 2,
        closestart = 4,
        closestop = 8,
    }
}
