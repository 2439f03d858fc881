namespace SilverIon
{
    /// <summary>
    /// Called after setting configuration params.
    /// Used specifically by UIController TabControl section
    /// </summary>
    /// <param name="result">the IonConfig set's result </param>
    /// <param name="errors">
    /// a list of booleans whose index is the order of the set_ param they responded with error status
    /// it can be null and no index corresponds to any expected config param information
    /// so this should be used with caution where you rely on other event data
    /// best use case is to know if a param set attempt failed
    /// </param>
    public delegate void UIController_AfterConfigSet_EventHandler(IonAPIResult result, System.Collections.Generic.List<bool> errors);
}
