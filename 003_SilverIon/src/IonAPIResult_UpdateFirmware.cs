/*
 * Result type that adds an unsigned Percentage to the base result fields.
 */
namespace SilverIon
{
    public class IonAPIResult_UpdateFirmware : IonAPIResult
    {
        public uint Percentage
        {
            get;
            set;
        }

    }


}
