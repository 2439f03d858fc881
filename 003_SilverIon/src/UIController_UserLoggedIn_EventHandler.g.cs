using System.Security.Principal;

namespace SilverIon
{
    /// <summary>
    /// Event handler for the user-logged-in event.
    /// </summary>
    public delegate void UIController_UserLoggedIn_EventHandler(IPrincipal user);
}
