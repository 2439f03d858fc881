namespace SilverIon.Discovery
{
    /// <summary>
    /// Delegates for various ION biscoversdk Discovery Management events.
    /// </summary>
    /// <param name="dataSource">The device capabilities to query, or null for any capable device.</param>
    public delegate void GetDeviceCapabilitiesDoneHandler(IDataSourceDiscoveryInfo dataSource);
}
