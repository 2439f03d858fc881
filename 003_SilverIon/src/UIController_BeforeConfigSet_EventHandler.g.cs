namespace SilverIon
{
    /// <summary>
    /// Called just before setting individual configuration params at the start of the batch.
    /// Used specifically by UIController TabControl section
    /// </summary>
    /// <param name="changeList">the servercall keyvalue pairs containing the commands
    /// contains the config set commands and parameters with 'set_' appended
    /// </param><param name="errors">
    /// Will be filled in with booleans whose index is the order of the set_ param they received error status.
    /// Events fire during these specific commands and the value is the index of the internal error attribute
    /// </param>
    public delegate void UIController_BeforeConfigSet_EventHandler(System.Collections.Generic.Dictionary<string, string> changeList, System.Collections.Generic.List<bool> errors);
}
