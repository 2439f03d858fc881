/*
 * Runs a login panel whose input fields stay hidden until system discovery reports an
 * authentication method; the panel then shows the fields for that method and, for the standard
 * method, fills in saved credentials. A login click or the Enter key sends the typed credentials
 * to the shared UIController security service. The results come back as events that update a
 * status label, and a successful login starts requests for feature, schema and license options.
 * Expired credentials open a modal login popup, and a one-shot SystemReady handler requests a set
 * of configuration components; logging out re-arms that handler. With "remember me" checked, the
 * username is stored base64-encoded and the password is stored protected by the Windows data
 * protection API in per-user isolated storage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.IO.IsolatedStorage;
using System.IO;
using System.Text;

namespace SilverIon
{
    public partial class WindowLogin : UserControl
    {
        /// <summary>
        /// Set only in OnDiscovered from the discovery info. Every handler below switches on it, so
        /// field visibility, login button enablement and the choice of Login overload all follow
        /// this value.
        /// </summary>
        private IonAuthenticationMethod m_AuthMethod;

        public WindowLogin()
        {
            InitializeComponent();

            // In the designer this skips resource lookups and all UIController subscriptions, so
            // the XAML renders alone.
            if (UIController.InDesignMode(this) == false)
            {
                // Localize strings
                m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_LOGIN;
                m_lblLogin.Text = SilverIon.Resources.Strings.LOGIN_HEADER;
                m_lblUsername1.Text = SilverIon.Resources.Strings.CFG_SECTION_USERS_USERNAME;
                m_lblPassword1.Text = SilverIon.Resources.Strings.CFG_SECTION_USERS_PASSWORD;
                m_lblSystemPassphrase.Text = SilverIon.Resources.Strings.CFG_SECTION_AUTH_SYSPASSPHRASE;
                m_chkRememberMe.Content = SilverIon.Resources.Strings.CFG_SECTION_AUTH_REMEMBERME;
                m_lblUsername2.Text = SilverIon.Resources.Strings.CFG_SECTION_USERS_USERNAME;
                m_lblPassword2.Text = SilverIon.Resources.Strings.CFG_SECTION_USERS_PASSWORD;
                m_btnLoginUser1.Content = SilverIon.Resources.Strings.CFG_SECTION_LOGIN_LOG_IN;
                m_btnLoginUser2.Content = SilverIon.Resources.Strings.CFG_SECTION_LOGIN_LOG_IN;

                // Bind event handlers
                m_btnLoginUser1.Click += new RoutedEventHandler(OnLoginClicked);
                // Both buttons share one handler, which picks its action from m_AuthMethod and not
                // from the sender.
                m_btnLoginUser2.Click += new RoutedEventHandler(OnLoginClicked);

                // Discovery is the trigger that sets the authentication method and reveals the
                // field grid.
                UIController.GetInstance().System.OnDiscovered += new DiscoverHandler(OnDiscovered);
                UIController.GetInstance().Security.UserLoggedIn += new UIController_UserLoggedIn_EventHandler(Security_UserLoggedIn);
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
                UIController.GetInstance().Security.UserLogInFailed += new UIController_UserLogInFailed_EventHandler(Security_UserLogInFailed);
                UIController.GetInstance().Security.UserCredentialsExpired += new UIController_UserCredentialsExpired_EventHandler(Security_UserCredentialsExpired);
                // This subscription removes itself the first time SystemReady fires;
                // Security_UserLoggedOut adds it again for the next session.
                UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(WindowLogin_SystemReady);
                
                // Kept collapsed until OnDiscovered knows which fields to show, so nothing can be
                // typed before the method is known.
                m_grdFields.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // The sender and event args are null, and OnLoginClicked reads neither.
                OnLoginClicked(null, null);
            }
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all content on focus makes typing replace the old value. PasswordBox does
            // not derive from TextBox, so it needs its own branch.
            if (sender is System.Windows.Controls.TextBox)
            {
                (sender as System.Windows.Controls.TextBox).SelectAll();
            }
            else
            {
                if (sender is System.Windows.Controls.PasswordBox)
                {
                    (sender as System.Windows.Controls.PasswordBox).SelectAll();
                }
            }
        }

        private void OnFieldTextChanged(object sender, TextChangedEventArgs e)
        {
            // Enables the login button only when every field the current method submits is
            // non-empty. For example, TwoPassword with username "a", password "b" and an empty
            // passphrase leaves the button disabled.
            switch (m_AuthMethod)
            {
                case IonAuthenticationMethod.Standard:
                    if (m_txtUsername1.Text.Length > 0 &&
                        m_txtPassword1.Password.Length > 0)
                    {
                        m_btnLoginUser1.IsEnabled = true;
                    }
                    else
                    {
                        m_btnLoginUser1.IsEnabled = false;
                    }
                    break;
                case IonAuthenticationMethod.TwoPassword:
                    if (m_txtUsername1.Text.Length > 0 &&
                        m_txtPassword1.Password.Length > 0 &&
                        m_txtSystemPassphrase.Password.Length > 0)
                    {
                        m_btnLoginUser1.IsEnabled = true;
                    }
                    else
                    {
                        m_btnLoginUser1.IsEnabled = false;
                    }
                    break;
                // These methods leave the button's enabled state as it already was.
                case IonAuthenticationMethod.TwoFactor:
                case IonAuthenticationMethod.DualLogin:
                    break;
            }
        }

        private void OnFieldPasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox raises PasswordChanged with plain RoutedEventArgs rather than
            // TextChanged, so this adapter forwards to the shared check with null arguments.
            OnFieldTextChanged(null, null);
        }

        private void OnLoginClicked(object sender, RoutedEventArgs e)
        {
            // Shows a neutral "processing" status first. One of the login result handlers later
            // replaces it.
            m_lblLoginResult.Text = SilverIon.Resources.Strings.CFG_SECTION_LOGIN_PROCESSING;
            m_lblLoginResult.Foreground = new SolidColorBrush(Colors.Black);
            
            switch (m_AuthMethod)
            {
                case IonAuthenticationMethod.Standard:
                    UIController.GetInstance().Security.Login(m_txtUsername1.Text, m_txtPassword1.Password);
                    // Runs right after the login request is sent, whatever the outcome. With the
                    // box unchecked, the call still truncates the stored file, which erases any
                    // saved credentials.
                    PersistCredentials(
                        m_chkRememberMe.IsChecked == true, 
                        m_txtUsername1.Text, 
                        m_txtPassword1.Password);
                    break;
                // This path never saves credentials, which matches the hidden "remember me" box
                // for this method.
                case IonAuthenticationMethod.TwoPassword:
                    UIController.GetInstance().Security.Login(
                        m_txtUsername1.Text,
                        m_txtPassword1.Password,
                        m_txtSystemPassphrase.Password);
                    break;
                // No request is sent for these methods from this panel.
                case IonAuthenticationMethod.TwoFactor:
                case IonAuthenticationMethod.DualLogin:
                    break;
            }
        }

        /// <summary>
        /// Public so other code can report an idle timeout on this panel. The gray color sets it
        /// apart from the red used for failures.
        /// </summary>
        public void OnUserIdle()
        {
            m_lblLoginResult.Text = SilverIon.Resources.Strings.CFG_SECTION_LOGIN_IDLETIMEOUT;
            m_lblLoginResult.Foreground = new SolidColorBrush(Colors.Gray);
        }

        private void OnDiscovered()
        {            
            // Determine authentication method and display the proper fields
            string strAuthentication = IonAPIConfiguration.GetDiscoveryInfo("authenticationmethod");
            // Matching ignores case, so "standard" gives Standard. A string that matches no member
            // name makes Enum.Parse throw.
            m_AuthMethod = (IonAuthenticationMethod)Enum.Parse(typeof(IonAuthenticationMethod), strAuthentication, true);

            switch (m_AuthMethod)
            {
                case IonAuthenticationMethod.Standard:
                    m_lblUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_lblPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_lblSystemPassphrase.Visibility = System.Windows.Visibility.Collapsed;
                    m_lblUsername2.Visibility = System.Windows.Visibility.Collapsed;
                    m_lblPassword2.Visibility = System.Windows.Visibility.Collapsed;

                    m_txtUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_txtPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_txtSystemPassphrase.Visibility = System.Windows.Visibility.Collapsed;
                    m_btnLoginUser1.Visibility = System.Windows.Visibility.Visible;
                    m_txtUsername2.Visibility = System.Windows.Visibility.Collapsed;
                    m_txtPassword2.Visibility = System.Windows.Visibility.Collapsed;
                    m_btnLoginUser2.Visibility = System.Windows.Visibility.Collapsed;

                    // Only the standard method offers "remember me" and fills the fields from
                    // storage.
                    m_chkRememberMe.Visibility = System.Windows.Visibility.Visible;
                    string username;
                    string password;
                    // Prefills only when both stored lines were read. A partial load leaves the
                    // fields and checkbox untouched.
                    if (LoadPersistedCredentials(out username, out password) == true)
                    {
                        m_chkRememberMe.IsChecked = true;
                        m_txtUsername1.Text = username;
                        m_txtPassword1.Password = password;
                    }
                    break;

                case IonAuthenticationMethod.TwoPassword:
                    m_lblUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_lblPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_lblSystemPassphrase.Visibility = System.Windows.Visibility.Visible;
                    m_lblUsername2.Visibility = System.Windows.Visibility.Collapsed;
                    m_lblPassword2.Visibility = System.Windows.Visibility.Collapsed;

                    m_txtUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_txtPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_txtSystemPassphrase.Visibility = System.Windows.Visibility.Visible;
                    m_btnLoginUser1.Visibility = System.Windows.Visibility.Visible;
                    m_txtUsername2.Visibility = System.Windows.Visibility.Collapsed;
                    m_txtPassword2.Visibility = System.Windows.Visibility.Collapsed;
                    m_btnLoginUser2.Visibility = System.Windows.Visibility.Collapsed;

                    m_chkRememberMe.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case IonAuthenticationMethod.TwoFactor:
                    m_lblUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_lblPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_lblSystemPassphrase.Visibility = System.Windows.Visibility.Collapsed;
                    m_lblUsername2.Visibility = System.Windows.Visibility.Collapsed;
                    m_lblPassword2.Visibility = System.Windows.Visibility.Collapsed;

                    m_txtUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_txtPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_txtSystemPassphrase.Visibility = System.Windows.Visibility.Collapsed;
                    m_btnLoginUser1.Visibility = System.Windows.Visibility.Visible;
                    m_txtUsername2.Visibility = System.Windows.Visibility.Collapsed;
                    m_txtPassword2.Visibility = System.Windows.Visibility.Collapsed;
                    m_btnLoginUser2.Visibility = System.Windows.Visibility.Collapsed;

                    m_chkRememberMe.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case IonAuthenticationMethod.DualLogin:
                    m_lblUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_lblPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_lblSystemPassphrase.Visibility = System.Windows.Visibility.Collapsed;
                    m_lblUsername2.Visibility = System.Windows.Visibility.Visible;
                    m_lblPassword2.Visibility = System.Windows.Visibility.Visible;

                    m_txtUsername1.Visibility = System.Windows.Visibility.Visible;
                    m_txtPassword1.Visibility = System.Windows.Visibility.Visible;
                    m_txtSystemPassphrase.Visibility = System.Windows.Visibility.Collapsed;
                    m_btnLoginUser1.Visibility = System.Windows.Visibility.Visible;
                    m_txtUsername2.Visibility = System.Windows.Visibility.Visible;
                    m_txtPassword2.Visibility = System.Windows.Visibility.Visible;
                    m_btnLoginUser2.Visibility = System.Windows.Visibility.Visible;

                    m_chkRememberMe.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }

            // Fields appear only after visibility has been set for the chosen method.
            m_grdFields.Visibility = System.Windows.Visibility.Visible;
            // Recomputes the login button state, because prefilled credentials or an earlier
            // method may have left it stale.
            OnFieldTextChanged(null, null);
        }

        /// <summary>
        /// The principal is not used. A successful login just clears the status and starts the
        /// three follow-up requests through UIController.
        /// </summary>
        private void Security_UserLoggedIn(IPrincipal user)
        {
            m_lblLoginResult.Text = "";
            m_lblLoginResult.Foreground = new SolidColorBrush(Colors.Black);
            UIController.GetInstance().System.GetFeatureOptions();
            UIController.GetInstance().Configuration.GetConfigurationSchema();
            UIController.GetInstance().System.GetLicenseOptions();
        }

        private void Security_UserLoggedOut()
        {
            IonAPIConfiguration.Clear();	// clear the config dictionary so calls wont reuse the authentication token

            // Re-arms the one-shot handler so the component configuration is requested again once
            // the system is ready after the next login.
            UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(WindowLogin_SystemReady);
        }

        /// <summary>
        /// Requests a fixed list of configuration component patterns once per session. The handler
        /// then unsubscribes itself.
        /// </summary>
        private void WindowLogin_SystemReady()
        {
            // Removing a new delegate instance works because delegate equality compares the target
            // and method. The format builds eight comma-separated patterns,
            // "board.count,system.*,system.*.*,videoinputmanager.*,inputpin_*:*.*,outputrelay_*:*.*,recorder.*,illuminator_*.*",
            // because argument {4} already holds a comma and the last pattern is literal.
            UIController.GetInstance().SystemReady -= new UIController_System_Ready_EventHandler(WindowLogin_SystemReady);

            // Now that we know we're connected, let's start getting some info to display
            UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0},{1},{2},{3},{4},{5},illuminator_*.*",
                "board.count",
                "system.*",
                "system.*.*",
                "videoinputmanager.*",
                "inputpin_*:*.*,outputrelay_*:*.*",
                "recorder.*"
                ));
        }

        private void Security_UserLogInFailed()
        {
            // Red marks a failure, in contrast to black for processing and gray for idle timeout.
            m_lblLoginResult.Text = SilverIon.Resources.Strings.CFG_SECTION_LOGIN_FAILED;
            m_lblLoginResult.Foreground = new SolidColorBrush(Colors.Red);
        }

        private void Security_UserCredentialsExpired()
        {
            ModalPopup modalPopupWindow = new ModalPopup();
            // The popup gets the current method so it can ask for the same kind of credentials
            // again.
            LoginPopup loginPopup = new LoginPopup(modalPopupWindow, m_AuthMethod);
            try
            {
                modalPopupWindow.ShowModal(loginPopup);
            }
            catch (Exception ex)
            {
                // Any exception from showing the popup is shown to the user as text instead of
                // escaping the event handler.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only when both lines exist and decode. On false, username may still hold a
        /// decoded value when only the password line was missing or failed, so callers must check
        /// the result before using either out value.
        /// </summary>
        private bool LoadPersistedCredentials(out string username, out string password)
        {
            bool loadResult = true;
            username = string.Empty;
            password = string.Empty;
            try
            {
                using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    // OpenOrCreate means the first run creates an empty file. ReadLine then
                    // returns null and the method returns false.
                    using (IsolatedStorageFileStream isfs = new IsolatedStorageFileStream("remember.me", FileMode.OpenOrCreate, FileAccess.Read, FileShare.None, isf))
                    {
                        using (StreamReader reader = new StreamReader(isfs))
                        {
                            UnicodeEncoding uniEncoding = new UnicodeEncoding();
                            // The first line holds the base64 form of the username's UTF-16 bytes,
                            // matching what PersistCredentials writes.
                            string item = reader.ReadLine();
                            byte[] bytesToDecode;
                            if (string.IsNullOrEmpty(item) == false)
                            {
                                bytesToDecode = Convert.FromBase64String(item);
                                username = uniEncoding.GetString(bytesToDecode, 0, bytesToDecode.Length);
                            }
                            else
                            {
                                loadResult = false;
                            }
                            // The second line holds the base64 form of the DPAPI-protected UTF-16
                            // password bytes.
                            item = reader.ReadLine();
                            if (string.IsNullOrEmpty(item) == false)
                            {
                                // Unprotect needs the same null entropy and CurrentUser scope used
                                // by Protect. Data protected for another Windows user fails here
                                // with CryptographicException.
                                bytesToDecode = ProtectedData.Unprotect(Convert.FromBase64String(item), null, DataProtectionScope.CurrentUser);
                                password = uniEncoding.GetString(bytesToDecode, 0, bytesToDecode.Length);
                            }
                            else
                            {
                                loadResult = false;
                            }
                        }
                    }
                }
            }
            catch (IsolatedStorageException)
            {
                // Again, failing to load credentials should not kill the app
                loadResult = false;
            }
            catch (CryptographicException)
            {
                // A password stored unprotected, or for another user, is asked for again.
                loadResult = false;
            }
            return loadResult;
        }

        /// <summary>
        /// FileMode.Create truncates or creates the file before the remember flag is checked. When
        /// remember is false, the file is left empty, and the next load returns false.
        /// </summary>
        private void PersistCredentials(bool remember, string username, string password)
        {
            try
            {
                using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    using (IsolatedStorageFileStream isfs = new IsolatedStorageFileStream("remember.me", FileMode.Create, FileAccess.Write, FileShare.None, isf))
                    {
                        if (remember == true)
                        {
                            using (StreamWriter writer = new StreamWriter(isfs))
                            {
                                UnicodeEncoding uniEncoding = new UnicodeEncoding();
                                // UnicodeEncoding writes UTF-16 little-endian, so "ab" becomes
                                // bytes 61 00 62 00, stored as "YQBiAA==".
                                string item = Convert.ToBase64String(uniEncoding.GetBytes(username));
                                writer.WriteLine(item);
                                // The password is protected with CurrentUser scope before base64
                                // encoding, so only the same Windows user can recover it through
                                // LoadPersistedCredentials.
                                item = Convert.ToBase64String(ProtectedData.Protect(uniEncoding.GetBytes(password), null, DataProtectionScope.CurrentUser));
                                writer.WriteLine(item);
                            }
                        }
                    }
                }
            }
            catch (IsolatedStorageException)
            {
                // This should not cause any resulting problems
            }

        }
    }
}
