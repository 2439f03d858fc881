namespace SilverIon
{
    /// <summary>
    /// Event handler for receiving healthcheck responses.
    /// </summary>
    /// <param name="normal">true if healthcheck response was normal. false for error</param>
    public delegate void UIController_Healthcheck_EventHandler(bool normal);
}
