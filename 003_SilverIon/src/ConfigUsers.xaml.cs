/*
 * Drives a user and authentication settings page: it shows a loading text until the security
 * configuration is present, then reveals the sections that fit the signed-in user's role. Each
 * action follows one pattern: a click handler validates the form, disables the buttons, shows a
 * processing message and sends a request through the security controller, and the matching result
 * event handler shows success or failure and re-enables the buttons. For administrators, readiness
 * starts a chain that loads roles, then users, and only then enables the buttons. The fields
 * m_IsEnabled, m_CurrentUserName and m_NewPassword carry state between a click and its later
 * result event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigUsers : UserControl
    {
        #region Class members
        /// <summary>
        /// True only between EnableControls and the next DisableControls; the clear-message helpers
        /// check it so a processing message is not wiped by typing while a request is pending.
        /// </summary>
        private bool m_IsEnabled;
        /// <summary>
        /// Name of the signed-in user, set when the system becomes ready; null before that, which
        /// keeps the own-password branch of the change-password click from running.
        /// </summary>
        private string m_CurrentUserName;
        /// <summary>
        /// New password kept between a change-password click and its result, set only when the
        /// account being changed is the signed-in user's; the result handler passes it on and then
        /// resets it to null.
        /// </summary>
        private string m_NewPassword;
        #endregion

        #region Constructors
        /// <summary>
        /// Buttons start disabled and the section panel hidden; they are turned on later by the
        /// system-ready, users-received and config-retrieved events wired here.
        /// </summary>
        public ConfigUsers()
        {
            InitializeComponent();

            // Runtime wiring to the controller singletons happens only outside design mode.
            if (UIController.InDesignMode(this) == false)
            {
                this.Loaded += new RoutedEventHandler(ConfigUsers_Loaded);
                // Keeps every action button off until the data it depends on has arrived.
                DisableControls();

                // Language initialization
                m_ConfigAuthentication.SectionTitle = Strings.CFG_SECTION_AUTHENTICATION;
                m_ConfigMyUser.SectionTitle = Strings.CFG_SECTION_USERS_MYACCOUNT;
                m_ConfigUsers.SectionTitle = Strings.CFG_SECTION_USERLIST;
                m_ConfigNewUser.SectionTitle = Strings.CFG_SECTION_USERS_NEW;
                m_Loading.Text = Strings.CFG_LOADING;

                m_lblAuthMethod.Text = Strings.CFG_SECTION_AUTH_METHOD;
                m_lblOldSystemPassphrase.Text = Strings.CFG_SECTION_AUTH_OLDSYSPASSPHRASE;
                m_lblSystemPassphrase1.Text = Strings.CFG_SECTION_AUTH_NEWSYSPASSPHRASE;
                m_lblSystemPassphrase2.Text = Strings.CFG_SECTION_AUTH_NEWSYSPASSPHRASE;
                m_btnChangeSystemPassphrase.Content = Strings.CFG_SECTION_AUTH_CHANGESYSPASSPHRASE;
                m_lblEditSystemPassphrase.Text = "";

                m_lblMyOldPass.Text = Strings.CFG_SECTION_USERS_OLDPASSWORD;
                m_lblMyNewPass1.Text = Strings.CFG_SECTION_USERS_NEWPASSWORD;
                m_lblMyNewPass2.Text = Strings.CFG_SECTION_USERS_NEWPASSWORD;
                m_btnChangeMyPassword.Content = Strings.CFG_SECTION_USERS_CHANGEPASSWORD;
                m_lblEditMyUserMsg.Text = "";

                m_lblOldPass.Text = Strings.CFG_SECTION_USERS_OLDPASSWORD;
                m_lblNewPass1.Text = Strings.CFG_SECTION_USERS_NEWPASSWORD;
                m_lblNewPass2.Text = Strings.CFG_SECTION_USERS_NEWPASSWORD;
                m_btnChangePassword.Content = Strings.CFG_SECTION_USERS_CHANGEPASSWORD;
                m_btnRemoveUser.Content = Strings.CFG_SECTION_USERS_REMOVEUSER;
                m_lblEditUserMsg.Text = "";

                m_lblUsername.Text = Strings.CFG_SECTION_USERS_USERNAME;
                m_lblPassword.Text = Strings.CFG_SECTION_USERS_PASSWORD;
                m_lblPassword2.Text = Strings.CFG_SECTION_USERS_PASSWORD;
                m_lblRoles.Text = Strings.CFG_SECTION_USERS_ROLES;
                m_btnAddUser.Content = Strings.CFG_SECTION_USERS_ADDUSER;
                m_lblAddUserMsg.Text = "";
                // The scroll viewer holding all sections stays hidden, leaving only the loading
                // text, until the security configuration is retrieved.
                m_SVUsers.Visibility = Visibility.Collapsed;
                // End of language


                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboAuthMethod, "security.authenticationmethod", IonAPIConstants.POSSIBLE_AUTH_METHOD);

                // Server replies arrive as these events, so each request started by a click
                // handler finishes in the handler subscribed here.
                UIController.GetInstance().Security.RolesReceived += new UIController_RolesReceived_EventHandler(Security_RolesReceived);
                UIController.GetInstance().Security.UsersReceived += new UIController_UsersReceived_EventHandler(Security_UsersReceived);
                UIController.GetInstance().Security.AddUserResult += new IonAPIDispatcher_ResultHandler(Security_AddUserResult);
                UIController.GetInstance().Security.RemoveUserResult += new IonAPIDispatcher_ResultHandler(Security_RemoveUserResult);
                UIController.GetInstance().Security.ChangePasswordResult += new IonAPIDispatcher_ResultHandler(Security_ChangePasswordResult);
                UIController.GetInstance().Security.ChangeSystemPassphraseResult += new IonAPIDispatcher_ResultHandler(Security_ChangeSystemPassphraseResult);

                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
                UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(ConfigUsers_SystemReady);

                m_cboAuthMethod.SelectionChanged += new SelectionChangedEventHandler(OnAuthMethodSelectionChanged);
            }
        }

        /// <summary>
        /// Runs on every retrieval of pre-configuration parameters; the page is revealed only once
        /// the security component is reported as retrieved, so earlier retrievals of other
        /// components leave the loading text up.
        /// </summary>
        void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            // Check if the Security component has been paramed, if already paramed, display the whole page.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("security.*", true))
            {
                this.m_Loading.Visibility = Visibility.Collapsed;
                this.m_SVUsers.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region UI Event Handlers
        /// <summary>
        /// On load, fetches both the security settings and the per-user settings in one request,
        /// formatted as "security.*,user_*.*", unless the security settings are already present;
        /// the reply reaches Configuration_PreConfigParamsRetrieved.
        /// </summary>
        void ConfigUsers_Loaded(object sender, RoutedEventArgs e)
        {
            // Request the security configuration if it has not been retrieved yet.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("security.*", true) == false)
            {
                UIController.GetInstance().Configuration.GetConfigForComponent(
                    string.Format("{0},{1}", "security.*", "user_*.*"));
            }
        }

        /// <summary>
        /// Chooses the visible sections by access level: administrators get authentication, user
        /// list and new-user sections, everyone else only their own account section.
        /// </summary>
        void ConfigUsers_SystemReady()
        {
            // Initialize the current user controls first.
            this.m_CurrentUserName = UIController_Security.CurrentUser.Identity.Name;

            if (UIController_Security.AccessLevel == IonAPIConstants.SECURITY_ROLE.Administrator)
            {
                this.m_ConfigAuthentication.Visibility = Visibility.Visible;
                this.m_ConfigMyUser.Visibility = Visibility.Collapsed;
                this.m_ConfigUsers.Visibility = Visibility.Visible;
                this.m_ConfigNewUser.Visibility = Visibility.Visible;
                // Starts the administrator load chain: roles, then users (requested from
                // Security_RolesReceived), then EnableControls in Security_UsersReceived.
                UIController.GetInstance().Security.GetRoles();
            }
            else
            {
                this.m_ConfigAuthentication.Visibility = Visibility.Collapsed;
                this.m_ConfigMyUser.Visibility = Visibility.Visible;
                this.m_ConfigUsers.Visibility = Visibility.Collapsed;
                this.m_ConfigNewUser.Visibility = Visibility.Collapsed;
                // Non-administrators need no list data, so their buttons are enabled at once.
                EnableControls();
            }
        }
        /// <summary>
        /// Rebuilds the role list from scratch, so a repeated reply does not duplicate entries;
        /// each item shows the display text looked up for the role key and keeps the raw key in
        /// Tag, which is what AddUser is later sent.
        /// </summary>
        private void Security_RolesReceived(string[] rolesList)
        {
            m_lstRoles.Items.Clear();
            foreach (string role in rolesList)
            {
                TextBlock lblRole = new TextBlock();
                lblRole.Text = IonAPIConstants.POSSIBLE_USER_ROLES[role];
                ListBoxItem lstRole = new ListBoxItem();
                lstRole.Content = lblRole;
                lstRole.Tag = role;
                m_lstRoles.Items.Add(lstRole);
            }

            // Users are requested only after roles are in place, because AddUserToList looks up
            // each user's role display text.
            UIController.GetInstance().Security.GetUsers();
        }
        /// <summary>
        /// Replaces the whole user list and enables the buttons as the last step of the
        /// administrator load chain.
        /// </summary>
        private void Security_UsersReceived(User_Info[] userList)
        {
            m_lstUsers.Items.Clear();
            foreach(User_Info user in userList)
            {
                AddUserToList(user);
            }
            EnableControls();
        }
        /// <summary>
        /// The server reply carries no user data, so the new list entry is built from the name box
        /// and the role selection as they stand when the reply arrives.
        /// </summary>
        void Security_AddUserResult(IonAPIResult result)
        {
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // Add the user to the user list
                User_Info newUser = new User_Info();
                newUser.Name = m_txtUsername.Text;
                newUser.Role = (m_lstRoles.SelectedItem as ListBoxItem).Tag as string;
                AddUserToList(newUser);

                // Clear the window
                m_lblAddUserMsg.Foreground = new SolidColorBrush(Colors.Green);
                m_lblAddUserMsg.Text = Strings.CFG_SECTION_USERS_ADDUSER_SUCCESS;
                m_txtUsername.Text = "";
                m_txtPassword.Password = "";
                m_txtPassword2.Password = "";
                // Buttons are re-enabled in both branches so the form is usable again after any
                // outcome.
                EnableControls();
            }
            else
            {
                m_lblAddUserMsg.Foreground = new SolidColorBrush(Colors.Red);
                m_lblAddUserMsg.Text = Strings.CFG_SECTION_USERS_ADDUSER_FAILED;
                EnableControls();
            }
        }
        /// <summary>
        /// Removes whichever list item is selected when the reply arrives, which is the one the
        /// request named while the selection is unchanged.
        /// </summary>
        void Security_RemoveUserResult(IonAPIResult result)
        {
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // Remove the user from the user list
                m_lstUsers.Items.Remove(m_lstUsers.SelectedItem);

                // Clear the window
                SetEditUsers(Colors.Green, Strings.CFG_SECTION_USERS_REMOVEUSER_SUCCESS);
                m_txtNewPass1.Password = "";
                m_txtNewPass2.Password = "";
                m_txtOldPass.Password = "";
                EnableControls();
            }
            else
            {
                SetEditUsers(Colors.Red, Strings.CFG_SECTION_USERS_REMOVEUSER_FAILED);
                EnableControls();
            }
        }
        /// <summary>
        /// One handler serves both the administrator and the own-account password forms, so both
        /// sets of password boxes are cleared on success.
        /// </summary>
        void Security_ChangePasswordResult(IonAPIResult result)
        {
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // Clear the window
                SetEditUsers(Colors.Green, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_SUCCESS);
                m_txtMyNewPass1.Password = "";
                m_txtMyNewPass2.Password = "";
                m_txtMyOldPass.Password = "";
                m_txtNewPass1.Password = "";
                m_txtNewPass2.Password = "";
                m_txtOldPass.Password = "";
                EnableControls();
                // Set only when the signed-in user's own password was changed; the stored login
                // credentials are then updated with the new password so later calls keep working,
                // and the field is reset so an unrelated later change does not reuse it.
                if (m_NewPassword != null)
                {
                    UIController.GetInstance().Security.UpdateLoginCredentials(this.m_CurrentUserName, this.m_NewPassword);
                    this.m_NewPassword = null;
                }
            }
            else
            {
                SetEditUsers(Colors.Red, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_FAILED);
                EnableControls();
            }
        }
        /// <summary>
        /// Unlike the other result handlers, EnableControls is called once after the branch,
        /// covering success and failure alike.
        /// </summary>
        void Security_ChangeSystemPassphraseResult(IonAPIResult result)
        {
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // Clear the window
                SetEditSystemPassphrase(Colors.Green, Strings.CFG_SECTION_AUTH_CHANGESYSPASSPHRASE_SUCCESS);
                m_txtOldSystemPassphrase.Password = "";
                m_txtSystemPassphrase1.Password = "";
                m_txtSystemPassphrase2.Password = "";
            }
            else
            {
                SetEditSystemPassphrase(Colors.Red, Strings.CFG_SECTION_AUTH_CHANGESYSPASSPHRASE_FAILED);
            }

            EnableControls();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Disables only the four user buttons; the system passphrase button is not touched here.
        /// </summary>
        private void DisableControls()
        {
            m_IsEnabled = false;
            m_btnAddUser.IsEnabled = false;
            m_btnRemoveUser.IsEnabled = false;
            m_btnChangeMyPassword.IsEnabled = false;
            m_btnChangePassword.IsEnabled = false; ;
        }

        private void EnableControls()
        {
            m_btnAddUser.IsEnabled = true;
            m_btnRemoveUser.IsEnabled = true;
            m_btnChangeMyPassword.IsEnabled = true;
            m_btnChangePassword.IsEnabled = true;
            m_IsEnabled = true;
        }

        /// <summary>
        /// Builds a list entry whose text is the name plus the role's display text in parentheses,
        /// for example a user bob whose role key maps to X shows as "bob (X)"; Tag holds the whole
        /// User_Info so remove and change-password can read the name back.
        /// </summary>
        private void AddUserToList(User_Info usr)
        {
            // Add the user to the user list
            TextBlock lblStatus = new TextBlock();
            lblStatus.Text = usr.Name + " (" + IonAPIConstants.POSSIBLE_USER_ROLES[usr.Role]+ ")";
            ListBoxItem lstUsr = new ListBoxItem();
            lstUsr.Tag = usr;
            lstUsr.Content = lblStatus;
            m_lstUsers.Items.Add(lstUsr);
        }

        /// <summary>
        /// Clears the add-user message only while controls are enabled, leaving a processing
        /// message in place during a pending request.
        /// </summary>
        private void ClearAddUser()
        {
            if (m_IsEnabled)
                m_lblAddUserMsg.Text = "";
        }

        private void ClearEditUser()
        {
            if (m_IsEnabled)
            {
                m_lblEditMyUserMsg.Text = "";
                m_lblEditUserMsg.Text = "";
            }
        }

        /// <summary>
        /// Writes the same text and colour to both the own-account and the administrator edit
        /// labels, since the password and remove handlers do not know which section is visible.
        /// </summary>
        private void SetEditUsers(Color color, String text)
        {
            m_lblEditMyUserMsg.Foreground = new SolidColorBrush(color);
            m_lblEditMyUserMsg.Text = text;
            m_lblEditUserMsg.Foreground = new SolidColorBrush(color);
            m_lblEditUserMsg.Text = text;
        }

        private void ClearEditSystemPassphrase()
        {
            m_lblEditSystemPassphrase.Text = "";
        }

        /// <summary>
        /// Status text for the passphrase section only; the user edit labels are left as they are.
        /// </summary>
        private void SetEditSystemPassphrase(Color color, String text)
        {
            m_lblEditSystemPassphrase.Foreground = new SolidColorBrush(color);
            m_lblEditSystemPassphrase.Text = text;
        }

        /// <summary>
        /// Parses the selected item's Tag into the authentication method, ignoring case, and shows
        /// the passphrase grid only for TwoPassword; Standard hides it, while TwoFactor and
        /// DualLogin leave its visibility as it was.
        /// </summary>
        private void OnAuthMethodSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem selectedItem = m_cboAuthMethod.SelectedItem as ComboBoxItem;
            // No selection, such as while the combo box is being refilled, leaves the passphrase
            // grid unchanged.
            if (selectedItem != null)
            {
                string authMethod = selectedItem.Tag as string;
                switch ((IonAuthenticationMethod)Enum.Parse(typeof(IonAuthenticationMethod), authMethod, true))
                {
                    case IonAuthenticationMethod.TwoFactor:
                    case IonAuthenticationMethod.DualLogin:
                        {
                            break;
                        }
                    case IonAuthenticationMethod.Standard:
                        {
                            m_grdPassphrase.Visibility = Visibility.Collapsed;
                            break;
                        }
                    case IonAuthenticationMethod.TwoPassword:
                        {
                            m_grdPassphrase.Visibility = Visibility.Visible;
                            break;
                        }
                }
            }
        }
        #endregion
        #region UI Event Handlers
        /// <summary>
        /// All four inputs must be filled and a role selected before the passwords are compared; a
        /// mismatch is shown in black and empty input in red, and neither disables the buttons.
        /// </summary>
        private void m_btnAddUser_Click(object sender, RoutedEventArgs e)
        {
            if (m_txtUsername.Text != string.Empty && m_txtPassword.Password != string.Empty
                && m_txtPassword2.Password != string.Empty && m_lstRoles.SelectedItem != null)
            {
                if (m_txtPassword.Password == m_txtPassword2.Password)
                {
                    DisableControls();
                    UIController.GetInstance().Configuration.ResetStatusMessage();
                    m_lblAddUserMsg.Foreground = new SolidColorBrush(Colors.Black);
                    m_lblAddUserMsg.Text = Strings.CFG_SECTION_USERS_ADDUSER_PROCESSING;
                    // The role is sent as the raw key stored in the list item's Tag, not its
                    // display text.
                    UIController.GetInstance().Security.AddUser(m_txtUsername.Text, m_txtPassword.Password, (m_lstRoles.SelectedItem as ListBoxItem).Tag as string);
                }
                else
                {
                    m_lblAddUserMsg.Foreground = new SolidColorBrush(Colors.Black);
                    m_lblAddUserMsg.Text = Strings.CFG_SECTION_USERS_CHANGEPASSWORD_NOMATCH;
                }
            }
            else
            {
                m_lblAddUserMsg.Foreground = new SolidColorBrush(Colors.Red);
                m_lblAddUserMsg.Text = Strings.CFG_SECTION_USERS_ADDUSER_INVALID;
            }
        }
        /// <summary>
        /// Needs a selected user; the name sent comes from the User_Info kept in the item's Tag.
        /// </summary>
        private void m_btnRemoveUser_Click(object sender, RoutedEventArgs e)
        {
            if (m_lstUsers.SelectedItem != null)
            {
                DisableControls();
                UIController.GetInstance().Configuration.ResetStatusMessage();
                SetEditUsers(Colors.Black, Strings.CFG_SECTION_USERS_REMOVEUSER_PROCESSING);
                UIController.GetInstance().Security.RemoveUser(((m_lstUsers.SelectedItem as ListBoxItem).Tag as User_Info).Name);
            }
            else
            {
                SetEditUsers(Colors.Red, Strings.CFG_SECTION_USERS_REMOVEUSER_INVALID);
            }
        }
        /// <summary>
        /// Tries the administrator form first: a selected user with all three password boxes filled
        /// wins, and only otherwise are the own-account boxes tried, which also needs the current
        /// user name to be known.
        /// </summary>
        private void m_btnChangePassword_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Configuration.ResetStatusMessage();
            if (m_lstUsers.SelectedItem != null
                && m_txtNewPass1.Password != string.Empty && m_txtNewPass2.Password != string.Empty
                && m_txtOldPass.Password != string.Empty)
            {
                if (m_txtNewPass1.Password == m_txtNewPass2.Password)
                {
                    DisableControls();
                    SetEditUsers(Colors.Black, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_PROCESSING);

                    // In the case where the administrator changes his own password.
                    String username = ((m_lstUsers.SelectedItem as ListBoxItem).Tag as User_Info).Name;
                    if (string.Equals(this.m_CurrentUserName, username))
                    {
                        this.m_NewPassword = m_txtNewPass1.Password;
                    }
                    else
                    {
                        this.m_NewPassword = null;
                    }

                    UIController.GetInstance().Security.ChangePassword(username, m_txtOldPass.Password, m_txtNewPass1.Password);
                }
                else
                {
                    SetEditUsers(Colors.Black, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_NOMATCH);
                }
            }
            else if (m_CurrentUserName != null && m_txtMyNewPass1.Password != string.Empty && m_txtMyNewPass2.Password != string.Empty && m_txtMyOldPass.Password != string.Empty)
            {
                if (m_txtMyNewPass1.Password == m_txtMyNewPass2.Password)
                {
                    DisableControls();
                    SetEditUsers(Colors.Black, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_PROCESSING);
                    this.m_NewPassword = m_txtMyNewPass1.Password;
                    UIController.GetInstance().Security.ChangePassword(m_CurrentUserName, m_txtMyOldPass.Password, m_txtMyNewPass1.Password);
                }
                else
                {
                    SetEditUsers(Colors.Black, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_NOMATCH);
                }
            }
            else
            {
                SetEditUsers(Colors.Red, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_INVALID);
            }
        }
        /// <summary>
        /// All three passphrase boxes must be non-empty and the two new entries must match; any
        /// failure, including a mismatch, gives the same invalid message.
        /// </summary>
        private void m_btnChangeSystemPassphrase_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Configuration.ResetStatusMessage();
            if (!string.IsNullOrEmpty(m_txtOldSystemPassphrase.Password) &&
                !string.IsNullOrEmpty(m_txtSystemPassphrase1.Password) &&
                !string.IsNullOrEmpty(m_txtSystemPassphrase2.Password) &&
                string.Equals(m_txtSystemPassphrase1.Password, m_txtSystemPassphrase2.Password))
            {
                DisableControls();
                SetEditSystemPassphrase(Colors.Black, Strings.CFG_SECTION_USERS_CHANGEPASSWORD_PROCESSING);
                UIController.GetInstance().Security.ChangeSystemPassphrase(m_txtOldSystemPassphrase.Password, m_txtSystemPassphrase1.Password);
            }
            else
            {
                SetEditSystemPassphrase(Colors.Red, Strings.CFG_SECTION_AUTH_CHANGESYSPASSPHRASE_INVALID);
            }
        }
        /// <summary>
        /// Any edit to the add-user or edit-user inputs clears an old result message, subject to
        /// the m_IsEnabled check in the clear helpers.
        /// </summary>
        private void m_lstRoles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ClearAddUser();
        }
        private void m_txtNewUsr_KeyDown(object sender, KeyEventArgs e)
        {
            ClearAddUser();
        }
        private void m_lstUsers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ClearEditUser();
        }
        private void m_txtChgPass_KeyDown(object sender, KeyEventArgs e)
        {
            ClearEditUser();
        }
        #endregion


        /// <summary>
        /// Subtracting Delta scrolls up when the wheel turns forward: at offset 300 a forward notch
        /// of 120 gives 180, and a backward notch gives 420.
        /// </summary>
        private void Users_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            m_SVUsers.ScrollToVerticalOffset(m_SVUsers.VerticalOffset - e.Delta);
        }

    }
}
