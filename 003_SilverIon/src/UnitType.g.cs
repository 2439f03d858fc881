namespace SilverIon
{
    /// <summary>
    /// Enum of possible unit types
    /// </summary>
    public enum UnitType
    {
        Group,
        Unit,
    } ;
}
