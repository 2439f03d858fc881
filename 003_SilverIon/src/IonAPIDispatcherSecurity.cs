/*
 * Sends the service's security.ion requests and turns each reply into a result raised as an event:
 * credential setup, logout, current user, user and role lists, adding and removing users, and
 * password and system passphrase changes. Each request method builds a URL under m_BaseUrl, may
 * add an XML body with escaped attribute values, and passes both to SendIonAPICommand with a
 * private completion callback. Each callback reads the whole response as XML and lets a result
 * class parse it, turning any exception into FAIL. It then logs and posts the result through
 * UIThread.Post to a Post* method that raises the matching event. The Login overloads only fill
 * the shared Credentials, and the bye callback clears them again.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Net;

namespace SilverIon
{
    public class IonAPIDispatcherSecurity : IonAPIDispatcherBase
    {
        /// <summary>
        /// Standard login sends no request itself. The credentials are stored before
        /// DequeueAllBlockedIonAPICommands is called, so whatever that call does with waiting
        /// commands happens after the new values are in place.
        /// </summary>
        public void Login(string username, string password)
        {
            Credentials.AuthenticationMethod = IonAuthenticationMethod.Standard;
            Credentials.Username = username;
            Credentials.Password = password;
            DequeueAllBlockedIonAPICommands();
        }

        /// <summary>
        /// Two-password login also sets SystemPassphrase. Credential fields not assigned here keep
        /// their previous values.
        /// </summary>
        public void Login(string username, string password, string systemPassphrase)
        {
            Credentials.AuthenticationMethod = IonAuthenticationMethod.TwoPassword;
            Credentials.Username = username;
            Credentials.Password = password;
            Credentials.SystemPassphrase = systemPassphrase;
            DequeueAllBlockedIonAPICommands();
        }

        /// <summary>
        /// Dual login stores two user/password pairs. SystemPassphrase is not touched.
        /// </summary>
        public void Login(string username, string password, string username2, string password2)
        {
            Credentials.AuthenticationMethod = IonAuthenticationMethod.DualLogin;
            Credentials.Username = username;
            Credentials.Password = password;
            Credentials.Username2 = username2;
            Credentials.Password2 = password2;
            DequeueAllBlockedIonAPICommands();
        }

        /// <summary>
        /// Logout is asynchronous: it only sends the bye request, and local login state is cleared
        /// later in client_ByeCompleted.
        /// </summary>
        public void Logout()
        {
            Bye();
        }

        /// <summary>
        /// Escapes the five XML special characters for the single-quoted attributes in the request
        /// bodies below, and turns null into an empty string. The ampersand must be replaced first
        /// so entities added by later replacements are not escaped twice: "a&lt;b" becomes
        /// "a&amp;lt;b", whereas replacing &amp; last would give "a&amp;amp;lt;b".
        /// </summary>
        private static string EscapeXmlAttribute(string value)
        {
            if (value == null) return String.Empty;
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
        }

        #region UserCredentialsExpired
        public delegate void IonAPIDispatcher_UserCredentialsExpiredHandler();
        /// <summary>
        /// Raised with no arguments whenever PostCredentialsRefused runs.
        /// </summary>
        public event IonAPIDispatcher_UserCredentialsExpiredHandler UserCredentialsExpired;
        /// <summary>
        /// Takes an object it ignores, giving it the same shape as the Post* methods handed to
        /// UIThread.Post. It does nothing when no handler is attached.
        /// </summary>
        public void PostCredentialsRefused(Object unused)
        {
            if (UserCredentialsExpired != null) UserCredentialsExpired();
        }
        #endregion

        #region CurrentUserResult
        /// <summary>
        /// Raised on the UI thread with an IonAPIResult_Users describing the current user.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler CurrentUserResult;

        /// <summary>
        /// The unused query value is DateTime.Now.Ticks, so each call gets a URL different from
        /// earlier ones. The request has no body, no content type and no private token.
        /// </summary>
        public void CurrentUser()
        {
            // http://<target.ip.address>/services/security.ion?sel=currentuser&unused=25
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?sel=currentuser&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_CurrentUserCompleted, null);
        }

        /// <summary>
        /// The current-user reply is parsed with IonAPIResult_Users, the same class that handles
        /// Users(). callStatus and privateToken are copied before parsing, so they reach handlers
        /// even when parsing fails.
        /// </summary>
        private void client_CurrentUserCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_Users result = new IonAPIResult_Users();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            // Any exception while reading or parsing marks the result FAIL instead of leaving the
            // callback, and the result is still posted. Examples are an empty body, which
            // XDocument.Parse rejects, or malformed XML.
            try
            {
                using (Stream resData = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resData))
                    {
                        string xmlString = reader.ReadToEnd();
                        XDocument parsedResponse = XDocument.Parse(xmlString);
                        result.ResultStatus = result.ParseXML(parsedResponse);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request CurrentUser - Result received and ready to dispatch");
            // Posting through UIThread.Post makes CurrentUserResult handlers run on the UI thread,
            // not on the thread that completed the request.
            UIThread.Post(PostCurrentUserResult, result);
        }

        private void PostCurrentUserResult(Object obj)
        {
            // Handlers get the result typed as IonAPIResult and must cast it to IonAPIResult_Users
            // to read UsersList.
            if (CurrentUserResult != null) CurrentUserResult(obj as IonAPIResult);
        }
        #endregion

        #region RolesResult
        public event IonAPIDispatcher_ResultHandler RolesResult;

        /// <summary>
        /// Same request pattern as CurrentUser, with sel=roles. The reply is parsed by
        /// IonAPIResult_Roles.
        /// </summary>
        public void Roles()
        {
            // http://<target.ip.address>/services/security.ion?sel=roles&unused=25
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?sel=roles&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_RolesCompleted, null);
        }

        /// <summary>
        /// If reading or XDocument.Parse throws, ParseXML never runs and RolesList stays null while
        /// the status is FAIL.
        /// </summary>
        private void client_RolesCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_Roles result = new IonAPIResult_Roles();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream resData = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resData))
                    {
                        string xmlString = reader.ReadToEnd();
                        XDocument parsedResponse = XDocument.Parse(xmlString);
                        result.ResultStatus = result.ParseXML(parsedResponse);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request Roles - Result received and ready to dispatch");
            UIThread.Post(PostRolesResult, result);
        }

        private void PostRolesResult(Object obj)
        {
            // Handlers cast to IonAPIResult_Roles to read RolesList.
            if (RolesResult != null) RolesResult(obj as IonAPIResult);
        }
        #endregion

        #region UsersResult
        public event IonAPIDispatcher_ResultHandler UsersResult;

        /// <summary>
        /// Requests the full user list with sel=users.
        /// </summary>
        public void Users()
        {
            // http://<target.ip.address>/services/security.ion?sel=users&unused=25
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?sel=users&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, uri, null, null, true, client_UsersCompleted, null);
        }

        /// <summary>
        /// UsersList is null both when the reply lists no user elements and when reading fails
        /// before ParseXML runs, so handlers should check the status as well as the list.
        /// </summary>
        private void client_UsersCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult_Users result = new IonAPIResult_Users();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream resData = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resData))
                    {
                        string xmlString = reader.ReadToEnd();
                        XDocument parsedResponse = XDocument.Parse(xmlString);
                        result.ResultStatus = result.ParseXML(parsedResponse);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request Users - Result received and ready to dispatch");
            UIThread.Post(PostUsersResult, result);
        }

        private void PostUsersResult(Object obj)
        {
            if (UsersResult != null) UsersResult(obj as IonAPIResult);
        }
        #endregion

        #region AddUserResult
        public event IonAPIDispatcher_ResultHandler AddUserResult;

        /// <summary>
        /// Sends a text/xml body with a single user element. All three values pass through
        /// EscapeXmlAttribute, so a quote cannot end an attribute early: the password ab'c is sent
        /// as password='ab&amp;apos;c'.
        /// </summary>
        public void AddUser(string username, string password, string role)
        {
            // http://<target.ip.address>/services/security.ion?action=adduser
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?action=adduser&unused=" + DateTime.Now.Ticks.ToString());
            string body = String.Format("<security.ion><users><user name='{0}' password='{1}' role='{2}'/></users></security.ion>", EscapeXmlAttribute(username), EscapeXmlAttribute(password), EscapeXmlAttribute(role));
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, body, "text/xml", true, client_AddUserCompleted, null);
        }

        /// <summary>
        /// Uses a plain IonAPIResult, so handlers get only call and result status plus the private
        /// token, not user data.
        /// </summary>
        private void client_AddUserCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream resData = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resData))
                    {
                        string xmlString = reader.ReadToEnd();
                        XDocument parsedResponse = XDocument.Parse(xmlString);
                        result.ResultStatus = result.ParseXML(parsedResponse);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request AddUser - Result received and ready to dispatch");
            UIThread.Post(PostAddUserResult, result);
        }

        private void PostAddUserResult(Object obj)
        {
            if (AddUserResult != null) AddUserResult(obj as IonAPIResult);
        }
        #endregion

        #region RemoveUserResult
        public event IonAPIDispatcher_ResultHandler RemoveUserResult;

        /// <summary>
        /// The body carries only the user name, escaped the same way as in AddUser.
        /// </summary>
        public void RemoveUser(string username)
        {
            // http://<target.ip.address>/services/security.ion?action=removeuser
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?action=removeuser&unused=" + DateTime.Now.Ticks.ToString());
            string body = String.Format("<security.ion><users><user name='{0}'/></users></security.ion>", EscapeXmlAttribute(username));
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, body, "text/xml", true, client_RemoveUserCompleted, null);
        }

        /// <summary>
        /// Same flow as the other callbacks, posting a plain IonAPIResult to RemoveUserResult.
        /// </summary>
        private void client_RemoveUserCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream resData = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resData))
                    {
                        string xmlString = reader.ReadToEnd();
                        XDocument parsedResponse = XDocument.Parse(xmlString);
                        result.ResultStatus = result.ParseXML(parsedResponse);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request RemoveUser - Result received and ready to dispatch");
            UIThread.Post(PostRemoveUserResult, result);
        }

        private void PostRemoveUserResult(Object obj)
        {
            if (RemoveUserResult != null) RemoveUserResult(obj as IonAPIResult);
        }
        #endregion

        #region ChangePasswordResult
        public event IonAPIDispatcher_ResultHandler ChangePasswordResult;

        /// <summary>
        /// The body's password attribute carries newpassword and oldpassword carries the old one.
        /// Format slots {1} and {2} therefore take the parameters in reverse of their order in the
        /// signature.
        /// </summary>
        public void ChangePassword(string username, string oldpassword, string newpassword)
        {
            // http://<target.ip.address>/services/security.ion?action=changepassword
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?action=changepassword&unused=" + DateTime.Now.Ticks.ToString());
            string body = String.Format("<security.ion><users><user name='{0}' password='{1}' oldpassword='{2}'/></users></security.ion>", EscapeXmlAttribute(username), EscapeXmlAttribute(newpassword), EscapeXmlAttribute(oldpassword));
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, body, "text/xml", true, client_ChangePasswordCompleted, null);
        }

        /// <summary>
        /// Credentials.Password is not updated here after a successful change.
        /// </summary>
        private void client_ChangePasswordCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream resData = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resData))
                    {
                        string xmlString = reader.ReadToEnd();
                        XDocument parsedResponse = XDocument.Parse(xmlString);
                        result.ResultStatus = result.ParseXML(parsedResponse);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request ChangePassword - Result received and ready to dispatch");
            UIThread.Post(PostChangePasswordResult, result);
        }

        private void PostChangePasswordResult(Object obj)
        {
            if (ChangePasswordResult != null) ChangePasswordResult(obj as IonAPIResult);
        }
        #endregion

        #region ChangeSystemPassphraseResult
        public event IonAPIDispatcher_ResultHandler ChangeSystemPassphraseResult;

        /// <summary>
        /// The system element carries both passphrases, escaped. Credentials.SystemPassphrase is
        /// not changed by this method or its callback.
        /// </summary>
        public void ChangeSystemPassphrase(string oldPassphrase, string newPassphrase)
        {
            // http://<target.ip.address>/services/security.ion?action=changesystempassphrase
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?action=changesystempassphrase&unused=" + DateTime.Now.Ticks.ToString());
            string body = String.Format("<security.ion><system oldpassphrase='{0}' newpassphrase='{1}'/></security.ion>", EscapeXmlAttribute(oldPassphrase), EscapeXmlAttribute(newPassphrase));
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, body, "text/xml", true, client_ChangeSystemPassphraseCompleted, null);
        }

        private void client_ChangeSystemPassphraseCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            IonAPIResult result = new IonAPIResult();
            result.CallStatus = callStatus;
            result.PrivateToken = privateToken;

            try
            {
                using (Stream resData = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resData))
                    {
                        string xmlString = reader.ReadToEnd();
                        XDocument parsedResponse = XDocument.Parse(xmlString);
                        result.ResultStatus = result.ParseXML(parsedResponse);
                    }
                }
            }
            catch (Exception)
            {
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }
            App.Log("Request ChangeSystemPassphrase - Result received and ready to dispatch");
            UIThread.Post(PostChangeSystemPassphraseResult, result);
        }

        private void PostChangeSystemPassphraseResult(Object obj)
        {
            if (ChangeSystemPassphraseResult != null) ChangeSystemPassphraseResult(obj as IonAPIResult);
        }
        #endregion

        /// <summary>
        /// Bye is a POST with no body or content type. It is also the only work Logout does.
        /// </summary>
        public void Bye()
        {
            // http://<target.ip.address>/services/security.ion?action=bye
            Uri uri = new Uri(m_BaseUrl, "/services/security.ion?action=bye&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Post, uri, null, null, true, client_ByeCompleted, null);
        }

        /// <summary>
        /// Runs for every callStatus and never reads webResponse, so local logout happens even when
        /// the request failed. It marks the user logged out, resets Credentials and drops blocked
        /// commands, unlike Login, which dequeues them.
        /// </summary>
        private void client_ByeCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, Object privateToken)
        {
            UserLoggedIn = false;
            Credentials.Reset();
            DropAllBlockedIonAPICommands();
        }


    }
}
