namespace SilverIon
{
    /// <summary>
    /// Event handler to handle the list of RolesUserPermissions returned
    /// </summary>
    /// <param name="rolesList">ie. [ "role1;minor;0:0", "role2;moderate;0:0" ]</param>
    public delegate void UIController_RolesReceived_EventHandler(string[] rolesList);
}
