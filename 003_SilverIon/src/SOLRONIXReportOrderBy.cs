namespace SilverIon
{
    /// <summary>
    /// Members take implicit values 0 and 1, so inserting one shifts the stored value of the next.
    /// </summary>
    public enum SOLRONIXReportOrderBy
    {
        NameTime,    // f(x) name + time string
        NameReverseTime,    // f(x) name + reverse time string
    };
}
