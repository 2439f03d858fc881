/*
 * Connects the UI to the security dispatcher of an IonAPIController. Request methods forward to
 * the API, and the user-management requests also raise the busy state. Private result handlers
 * clear that state and republish the results as this class's own events. Start attaches those
 * handlers and Stop detaches them, so results are relayed only between the two calls. Every login
 * path ends with a current-user query, and its result fills the static CurrentUser and
 * AccessLevel. IonIdentity and IonPrincipal are minimal IIdentity and IPrincipal holders for one
 * name and one role.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
	public class UIController_Security
	{
		private IonAPIController m_IonApi;
        /// <summary>
        /// Static, so the last successful current-user result is shared by every instance and all
        /// callers. It stays null until the first such result.
        /// </summary>
        public static IPrincipal CurrentUser { get; private set; }

        /// <summary>
        /// Parsed case-insensitively from the role name of the same result; until then it holds the
        /// enum's default value.
        /// </summary>
        public static IonAPIConstants.SECURITY_ROLE AccessLevel { get; private set; }

		public UIController_Security(IonAPIController apiController)
		{
            m_IonApi = apiController;
		}
		
		/// <summary>
		/// Must run before any login for the current-user result to reach
		/// Security_CurrentUserResult. Calling it twice attaches each handler twice, and every
		/// result is then relayed twice.
		/// </summary>
		public void Start()
		{
            m_IonApi.Security.CurrentUserResult += new IonAPIDispatcher_ResultHandler(Security_CurrentUserResult);
            m_IonApi.Security.RolesResult += new IonAPIDispatcher_ResultHandler(Security_RolesResult);
            m_IonApi.Security.UsersResult += new IonAPIDispatcher_ResultHandler(Security_UsersResult);
            m_IonApi.Security.AddUserResult += new IonAPIDispatcher_ResultHandler(Security_AddUserResult);
            m_IonApi.Security.RemoveUserResult += new IonAPIDispatcher_ResultHandler(Security_RemoveUserResult);
            m_IonApi.Security.ChangePasswordResult += new IonAPIDispatcher_ResultHandler(Security_ChangePasswordResult);
            m_IonApi.Security.ChangeSystemPassphraseResult += new IonAPIDispatcher_ResultHandler(Security_ChangeSystemPassphraseResult);
            m_IonApi.Security.UserCredentialsExpired += new IonAPIDispatcherSecurity.IonAPIDispatcher_UserCredentialsExpiredHandler(Security_CredentialsExpired);
		}

		/// <summary>
		/// Removing with new delegate instances works because delegates to the same method on the
		/// same object compare equal.
		/// </summary>
		public void Stop()
		{
            m_IonApi.Security.CurrentUserResult -= new IonAPIDispatcher_ResultHandler(Security_CurrentUserResult);
            m_IonApi.Security.RolesResult -= new IonAPIDispatcher_ResultHandler(Security_RolesResult);
            m_IonApi.Security.UsersResult -= new IonAPIDispatcher_ResultHandler(Security_UsersResult);
            m_IonApi.Security.AddUserResult -= new IonAPIDispatcher_ResultHandler(Security_AddUserResult);
            m_IonApi.Security.RemoveUserResult -= new IonAPIDispatcher_ResultHandler(Security_RemoveUserResult);
            m_IonApi.Security.ChangePasswordResult -= new IonAPIDispatcher_ResultHandler(Security_ChangePasswordResult);
            m_IonApi.Security.ChangeSystemPassphraseResult -= new IonAPIDispatcher_ResultHandler(Security_ChangeSystemPassphraseResult);
            m_IonApi.Security.UserCredentialsExpired -= new IonAPIDispatcherSecurity.IonAPIDispatcher_UserCredentialsExpiredHandler(Security_CredentialsExpired);
		}

        /// <summary>
        /// Sends no credentials; only the current-user query is made, and its outcome is reported
        /// through UserLoggedIn or UserLogInFailed.
        /// </summary>
        public void Login()
        {
            m_IonApi.Security.CurrentUser();
        }

        /// <summary>
        /// The current-user query is issued right after the login call; the role, and with it
        /// AccessLevel, comes only from that query's result.
        /// </summary>
        public void Login(string username, string password)
        {
            m_IonApi.Security.Login(username, password);
            m_IonApi.Security.CurrentUser(); // obtain current role
        }

        public void Login(string username, string password, string systemPassphrase)
        {
            m_IonApi.Security.Login(username, password, systemPassphrase);
            m_IonApi.Security.CurrentUser(); // obtain current role
        }
        
        /// <summary>
        /// Sends two user credential pairs in one login, then queries the current user as the other
        /// overloads do.
        /// </summary>
        public void Login(string username, string password, string username2, string password2)
        {
            m_IonApi.Security.Login(username, password, username2, password2);
            m_IonApi.Security.CurrentUser(); // obtain current role
        }

        /// <summary>
        /// UserLoggedOut is posted to the UI thread, so subscribers run later on that thread and
        /// may touch controls. CurrentUser and AccessLevel are not cleared here.
        /// </summary>
        public void Logout()
        {
            m_IonApi.Security.Logout();
            // Fire OnLogout event from the UI thread
            UIController.GetInstance().UIThread.Post(Security_OnLogout, null);
        }

        // In case the credentials were changed, update the existing ones that we have so
        // that they may auto-log back in without prompting the user
        public void UpdateLoginCredentials(string username, string password)
        {
            // Both credential slots are checked separately, so a user stored in both slots gets
            // the new password in both. A name that matches neither slot changes nothing.
            if (string.Equals(m_IonApi.Security.Credentials.Username, username))
            {
                m_IonApi.Security.Credentials.Password = password;
            }
            if (string.Equals(m_IonApi.Security.Credentials.Username2, username))
            {
                m_IonApi.Security.Credentials.Password2 = password;
            }
        }

        /// <summary>
        /// Busy is set before the request and cleared in Security_RolesResult whatever the outcome;
        /// the other management requests follow the same pairing.
        /// </summary>
        public void GetRoles()
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Security.Roles();
        }

        public void GetUsers()
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Security.Users();
        }
        
        public void AddUser(string username, string password, string role)
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Security.AddUser(username, password, role);
        }
        
        public void RemoveUser(string username)
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Security.RemoveUser(username);
        }

        public void ChangePassword(string username, string oldPassword, string newPassword)
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Security.ChangePassword(username, oldPassword, newPassword);
        }

        public void ChangeSystemPassphrase(string oldPassphrase, string newPassphrase)
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Security.ChangeSystemPassphrase(oldPassphrase, newPassphrase);
        }

        /// <summary>
        /// Each event is raised from a result handler below only after a null check, so having no
        /// subscriber is allowed.
        /// </summary>
        public event UIController_RolesReceived_EventHandler RolesReceived;
        public event UIController_UsersReceived_EventHandler UsersReceived;
        public event UIController_UserLoggedIn_EventHandler UserLoggedIn;
        public event UIController_UserLogInFailed_EventHandler UserLogInFailed;
        public event UIController_UserLoggedOut_EventHandler UserLoggedOut;
        public event UIController_UserCredentialsExpired_EventHandler UserCredentialsExpired;

        public event IonAPIDispatcher_ResultHandler AddUserResult;
        public event IonAPIDispatcher_ResultHandler RemoveUserResult;
        public event IonAPIDispatcher_ResultHandler ChangePasswordResult;
        public event IonAPIDispatcher_ResultHandler ChangeSystemPassphraseResult;

        private void Security_CredentialsExpired()
        {
            if (UserCredentialsExpired != null)
            {
                UserCredentialsExpired();
            }
        }

        /// <summary>
        /// Only the first entry of UsersList is used. On a completed OK result the cast is not
        /// null-checked, so that result must be an IonAPIResult_Users with at least one user.
        /// Enum.Parse throws if the role name matches no SECURITY_ROLE member. No busy state is
        /// cleared here, and the login methods never set it.
        /// </summary>
        private void Security_CurrentUserResult(IonAPIResult result)
        {
            IonAPIResult_Users curUser = result as IonAPIResult_Users;

            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // Whether User or Admin, create IPrincipal object with current role
                CurrentUser = new IonPrincipal(curUser.UsersList[0].Role, new IonIdentity(string.Empty, true, curUser.UsersList[0].Name));
                AccessLevel = (IonAPIConstants.SECURITY_ROLE)Enum.Parse(typeof(IonAPIConstants.SECURITY_ROLE), curUser.UsersList[0].Role, true);
                // The API's UserLoggedIn flag is set only when UserLoggedIn has a subscriber,
                // while CurrentUser and AccessLevel are updated either way.
                if (UserLoggedIn != null)
                {
                    m_IonApi.Security.UserLoggedIn = true;
                    UserLoggedIn(CurrentUser);
                }
            }
            else
            {
                // Any other call or result status counts as a failed login.
                if (UserLogInFailed != null)
                {
                    UserLogInFailed();
                }
            }
        }

        private void Security_OnLogout(object unused)
        {
            if (UserLoggedOut != null)
            {
                UserLoggedOut();
            }
        }

        /// <summary>
        /// Only a completed OK result is republished. On failure RolesReceived is not raised, and
        /// callers see only the busy state ending.
        /// </summary>
        private void Security_RolesResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            IonAPIResult_Roles resultObj = result as IonAPIResult_Roles;
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                if (RolesReceived != null)
                {
                    RolesReceived(resultObj.RolesList);
                }
            }
        }

        private void Security_UsersResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            IonAPIResult_Users resultObj = result as IonAPIResult_Users;
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                if (UsersReceived != null)
                {
                    UsersReceived(resultObj.UsersList);
                }
            }
        }

        /// <summary>
        /// Forwarded whatever its status, so subscribers must check CallStatus and ResultStatus
        /// themselves; the remove and change handlers below behave the same way.
        /// </summary>
        private void Security_AddUserResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (AddUserResult != null)
            {
                AddUserResult(result);
            }
        }

        private void Security_RemoveUserResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (RemoveUserResult != null)
            {
                RemoveUserResult(result);
            }
        }

        private void Security_ChangePasswordResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (ChangePasswordResult != null)
            {
                ChangePasswordResult(result);
            }
        }

        private void Security_ChangeSystemPassphraseResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (ChangeSystemPassphraseResult != null)
            {
                ChangeSystemPassphraseResult(result);
            }
        }
    }

    public class IonIdentity : System.Security.Principal.IIdentity
    {
        /// <summary>
        /// Leaves all three properties at their defaults: null, false and null.
        /// </summary>
        public IonIdentity()
        {
        }

        public IonIdentity(string authenticationType, bool isAuthenticated, string name)
        {
            AuthenticationType = authenticationType;
            IsAuthenticated = isAuthenticated;
            Name = name;
        }

        public string AuthenticationType
        {
            get;
            private set;
        }

        public bool IsAuthenticated
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }
    }

    public class IonPrincipal : System.Security.Principal.IPrincipal
    {
        public IonPrincipal(string role, System.Security.Principal.IIdentity identity)
        {
            Role = role;
            Identity = identity;
        }

        public System.Security.Principal.IIdentity Identity
        {
            get;
            private set;
        }

        /// <summary>
        /// An exact, case-sensitive comparison against the single stored role; a null argument
        /// matches only when Role is null as well.
        /// </summary>
        public bool IsInRole(string role)
        {
            if (role == Role)
            {
                return true;
            }
            return false;
        }

        public string Role
        {
            get;
            private set;
        }
    }
}
