namespace SilverIon
{
    /// <summary>
    /// UIController_SectionChanged_EventHandler
    /// </summary>
    public delegate void UIController_SectionChanged_EventHandler(UIController_Navigation.SECTIONS section);
}
