namespace SilverIon
{
    /// <summary>
    /// Called before saving configuration script on the unit( SavePreset ).
    /// Used specifically by UIController TabControl section
    /// </summary>
    public delegate void UIController_BeforeConfigSave_EventHandler();
}
