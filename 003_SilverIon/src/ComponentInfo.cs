/*
 * Plain value type pairing board and instance numbers with two names.
 */
namespace SilverIon
{
    public struct ComponentInfo
    {
        public int Board;
        public int Instance;
        public string UIName;
        public string Component;
    }
}
