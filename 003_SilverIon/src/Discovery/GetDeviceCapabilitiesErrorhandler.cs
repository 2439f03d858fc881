namespace SilverIon.Discovery
{
    /// <summary>
    /// Delegates for various ION biscoversdk Discovery Management events.
    /// This error delegate was kept in discoveryMangager interface
    /// implementing class. i.e MasterDiscoveryManager in ION WorkStation
    /// </summary>
    /// <param name="dataSource">The device capabilities to query, or null for any capable device.</param>
    public delegate void GetDeviceCapabilitiesErrorHandler(IDataSourceDiscoveryInfo dataSource);
}
