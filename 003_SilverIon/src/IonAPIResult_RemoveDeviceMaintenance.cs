namespace SilverIon
{
    /// <summary>
    /// Encapsulate a RemoveDeviceMaintenance operation result
    /// </summary>
    public class IonAPIResult_RemoveDeviceMaintenance : IonAPIResult_AddDeviceMaintenance
    {
    }
}
