namespace SilverIon
{
    /// <summary>
    /// Delegate for networkCamera.requestParameters() response.
    /// </summary>
    public delegate void PtzParameterUpdatedHandler(ParametersCollection parametersCollection);
}
