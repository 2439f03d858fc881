namespace SilverIon
{
    [System.Flags]
    public enum PtzFocusCommand
    {
        none = 0,
        nearstart = 1,
        nearstop = 2,
        farstart = 4,
        farstop = 8,
    }
}
