namespace SilverIon
{
    [System.Flags]
    public enum PtzMenuCommand
    {
        none = 0,
        open = 1,
        close = 2,
    }
}
