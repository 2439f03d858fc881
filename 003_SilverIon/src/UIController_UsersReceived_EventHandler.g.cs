namespace SilverIon
{
    /// <summary>
    /// Event handler to handle the list of users returned
    /// </summary>
    /// <param name="userList">user_info instance</param>
    public delegate void UIController_UsersReceived_EventHandler(User_Info[] userList);
}
