namespace SilverIon
{
    [System.Flags]
    public enum PtzZoomCommand
    {
        none = 0,
        instart = 1,
        instop = 2,
        outstart = 4,
        outstop = 8,
    }
}
