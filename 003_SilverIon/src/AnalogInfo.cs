namespace SilverIon
{
    /// <summary>
    /// Helper class to identify each analog
    /// </summary>
    internal class AnalogInfo
    {
        /// <summary>
        /// Type and Index together identify one analog; the index alone is not unique across types.
        /// </summary>
        public AnalogType AnalogType;
        public int Index;
    }
}
