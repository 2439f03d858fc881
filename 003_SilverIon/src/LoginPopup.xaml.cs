/*
 * Login dialog shown inside a ModalPopup. On construction it hides its field grid and starts
 * client discovery. When discovery completes, the reported authentication method replaces the one
 * passed in, and UpdateUI shows the fields that method uses before revealing the grid. Text and
 * password change handlers enable the first login button once the required fields are filled.
 * Clicking a login button or pressing Enter sends the credentials through the security controller
 * and closes the popup. Button enablement and the login call are handled for the Standard and
 * TwoPassword methods.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// The login popup window
    /// </summary>
    public partial class LoginPopup : UserControl
    {
        /// <summary>
        /// Popup hosting this control; OnLoginClicked hides it after every click.
        /// </summary>
        private ModalPopup m_Popup;
        /// <summary>
        /// Starts as the constructor argument and is replaced by the discovered method in
        /// OnDiscovered. Every switch in this class reads it.
        /// </summary>
        private IonAuthenticationMethod m_AuthMethod;

        /// <summary>
        /// Constructor
        /// </summary>
        public LoginPopup(ModalPopup popup, IonAuthenticationMethod method)
        {
            m_Popup = popup;
            m_AuthMethod = method;

            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_lblLogin.Text = Strings.LOGIN_HEADER;
                m_lblUsername1.Text = Strings.CFG_SECTION_USERS_USERNAME;
                m_lblPassword1.Text = Strings.CFG_SECTION_USERS_PASSWORD;
                m_lblSystemPassphrase.Text = Strings.CFG_SECTION_AUTH_SYSPASSPHRASE;
                m_lblUsername2.Text = Strings.CFG_SECTION_USERS_USERNAME;
                m_lblPassword2.Text = Strings.CFG_SECTION_USERS_PASSWORD;
                m_btnLoginUser1.Content = Strings.CFG_SECTION_LOGIN_LOG_IN;
                m_btnLoginUser2.Content = Strings.CFG_SECTION_LOGIN_LOG_IN;

                // Both buttons share one handler, so the credentials sent depend on m_AuthMethod,
                // not on which button was pressed.
                this.m_btnLoginUser1.Click += new RoutedEventHandler(OnLoginClicked);
                this.m_btnLoginUser2.Click += new RoutedEventHandler(OnLoginClicked);

                // Subscribing before calling Discover puts the handler in place even if discovery
                // completes during the call.
                UIController.GetInstance().System.OnDiscovered += new DiscoverHandler(OnDiscovered);
                UIController.GetInstance().System.Discover();

                // The grid stays hidden until the method is known, so fields for the wrong method
                // are never shown.
                m_grdFields.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Called on completion of client discovery.
        /// </summary>
        private void OnDiscovered()
        {
            // The parse ignores case, so a value such as twopassword maps to TwoPassword.
            // Enum.Parse throws on a null or unrecognised name.
            string strMethod = IonAPIConfiguration.GetDiscoveryInfo("authenticationmethod");
            m_AuthMethod = (IonAuthenticationMethod)Enum.Parse(typeof(IonAuthenticationMethod), strMethod, true);

            this.UpdateUI();
        }

        /// <summary>
        /// Update the user interface based upon the requirements of each individual secure login type.
        /// </summary>
        private void UpdateUI()
        {
            // Standard and TwoFactor show a single username and password. TwoPassword adds the
            // system passphrase. DualLogin adds a second username, password and button. Any other
            // value leaves visibility as declared in the markup.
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
                    break;
            }

            // Revealed only after the per-method visibility is set, so the user never sees an
            // intermediate layout.
            m_grdFields.Visibility = System.Windows.Visibility.Visible;
            // Passing nulls reruns the enablement check for the newly chosen method; the handler
            // ignores its arguments.
            this.OnFieldTextChanged(null, null);
        }

        /// <summary>
        /// Handle the keypress event to allow the user to detect when they press Enter.
        /// </summary>
        /// <param name="sender">Originated by</param>
        /// <param name="e">Event args.</param>
        private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter goes straight to OnLoginClicked, the same path as a button click; the button's
            // enabled state is not consulted.
            if(e.Key == Key.Enter)
            {
                this.OnLoginClicked(null, null);
            }
        }

        /// <summary>
        /// Handle the got focus event to allow the user to select all text in the control.
        /// </summary>
        /// <param name="sender">Originated by</param>
        /// <param name="e">Event args.</param>
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Handles both text and password boxes; focus from any other sender is ignored.
            if (sender is TextBox)
            {
                ((TextBox)sender).SelectAll();
            }
            else if (sender is PasswordBox)
            {
                ((PasswordBox)sender).SelectAll();
            }
        }

        /// <summary>
        /// Handle the event triggered when the text in one of the fields is changed.
        /// </summary>
        /// <param name="sender">Originated by</param>
        /// <param name="e">Event args.</param>
        private void OnFieldTextChanged(object sender, TextChangedEventArgs e)
        {
            // Standard needs a non-empty username and password; with a username but an empty
            // password the button is disabled. TwoPassword also needs the passphrase. For
            // TwoFactor and DualLogin the button keeps its current state.
            switch (m_AuthMethod)
            {
                case IonAuthenticationMethod.Standard:
                    if ((m_txtUsername1.Text.Length > 0) && (m_txtPassword1.Password.Length > 0))
                    {
                        m_btnLoginUser1.IsEnabled = true;
                    }
                    else
                    {
                        m_btnLoginUser1.IsEnabled = false;
                    }
                    break;
                case IonAuthenticationMethod.TwoPassword:
                    if ((m_txtUsername1.Text.Length > 0) && (m_txtPassword1.Password.Length > 0) && (m_txtSystemPassphrase.Password.Length > 0))
                    {
                        m_btnLoginUser1.IsEnabled = true;
                    }
                    else
                    {
                        m_btnLoginUser1.IsEnabled = false;
                    }
                    break;
                case IonAuthenticationMethod.TwoFactor:
                case IonAuthenticationMethod.DualLogin:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handle the event triggered when the text in one of the password fields is changed.
        /// </summary>
        /// <param name="sender">Originated by</param>
        /// <param name="e">Event args.</param>
        private void OnFieldPasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox reports changes through PasswordChanged with RoutedEventArgs rather than
            // TextChanged, so this forwards to the shared check.
            OnFieldTextChanged(null, null);
        }

        /// <summary>
        /// Event handler for the login button click.
        /// </summary>
        /// <param name="sender">Event originated by</param>
        /// <param name="e">Event arguments</param>
        private void OnLoginClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Credentials are read from the first username and password fields, with the
            // passphrase added for TwoPassword. For TwoFactor and DualLogin no login call is made.
            switch (m_AuthMethod)
            {
                case IonAuthenticationMethod.Standard:
                    UIController.GetInstance().Security.Login(m_txtUsername1.Text, m_txtPassword1.Password);
                    break;
                case IonAuthenticationMethod.TwoPassword:
                    UIController.GetInstance().Security.Login(m_txtUsername1.Text, m_txtPassword1.Password, m_txtSystemPassphrase.Password);
                    break;
                case IonAuthenticationMethod.TwoFactor:
                    break;
                case IonAuthenticationMethod.DualLogin:
                    break;
            }

            // Hidden once the switch completes, whatever the method and whether or not a login
            // call was made.
            m_Popup.HideModal();
        }
    }
}
