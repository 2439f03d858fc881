namespace SilverIon
{
    /// <summary>
    /// Callback for UIController batch configuration handling 
    /// </summary>
    public delegate void UIController_AfterBatchConfig_EventHandler(string batchParam, string value);
}
