namespace SilverIon
{
    [System.Flags]
    public enum PtzKeyPadCommand
    {
        sequence = 0,
        clear = 0x00000001,
        set = 0x00000002,
        first = 0x00000004,
        alarm = 0x00000008,
        zero = 0x00000010,
        one = 0x00000020,
        two = 0x00000040,
        three = 0x00000080,
        four = 0x00000100,
        five = 0x00000200,
        six = 0x00000400,
        seven = 0x00000800,
        eight = 0x00001000,
        nine = 0x00002000,
        up = 0x00004000,
        down = 0x00008000,
        right = 0x00010000,
        left = 0x00020000,
        open = 0x00040000,
        close = 0x00080000,
    }
}
