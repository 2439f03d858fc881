/*
 * Result type that adds an unsigned Percentage to the base result fields.
 */
namespace SilverIon
{
    public class IonAPIResult_UpdateLicensePackage : IonAPIResult
    {
        public uint Percentage
        {
            get;
            set;
        }
    }
}
