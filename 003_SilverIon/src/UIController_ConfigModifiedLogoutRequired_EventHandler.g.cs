using System;

namespace SilverIon
{
    /// <summary>
    /// Used specifically by UIController TabControl section
    /// </summary>
    public delegate void UIController_ConfigModifiedLogoutRequired_EventHandler(Int32 LogoutTime);
}
