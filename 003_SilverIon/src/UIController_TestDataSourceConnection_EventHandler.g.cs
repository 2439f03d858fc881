namespace SilverIon
{
    /// <summary>
    /// Event handler for receiving the result of a test data source connection update requests.
    /// </summary>
    /// <param name="datasource">The video display we are configuring.</param>
    /// <param name="connectionState">The test connection state that results were received (success, failure, unsupported, unknown)</param>
    public delegate void UIController_TestDataSourceConnection_EventHandler(string datasource, string connectionState);
}
