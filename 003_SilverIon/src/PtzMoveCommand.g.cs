namespace SilverIon
{

    [System.Flags]
    public enum PtzMoveCommand
    {
        none = 0,
        leftstart = 1,
        leftstop = 2,
        rightstart = 4,
        rightstop = 8,
        upstart = 16,
        upstop = 32,
        downstart = 64,
        downstop = 128,
    }
}
