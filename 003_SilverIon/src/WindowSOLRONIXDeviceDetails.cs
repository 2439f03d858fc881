/*
 * Shows and edits the network settings of the IonAPIUnit bound as the DataContext. On each context
 * change it snapshots name, ports, username and password into m_OriginalValues and shows or
 * collapses the editors. Key releases and the password dialog enable Save and Revert only after a
 * login by a superuser or administrator. Save sends the fields through UnitManagement.UpdateUnits
 * and then queries the unit again, while Revert copies the snapshot back onto the unit. A login
 * collapses every editor until the next context change with a unit shows them again.
 */
using System;
using System.Security.Principal;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class WindowSOLRONIXDeviceDetails : UserControl
    {
        /// <summary>
        /// Only Security_UserLoggedIn sets this flag. It starts false, so until a login event
        /// arrives, edits never enable Save or Revert.
        /// </summary>
        private bool m_CanSave = false;
        /// <summary>
        /// Serves only as a holder for the five values copied in OnDeviceDataContextChanged, which
        /// OnCancelClick writes back. Its other properties are not used here.
        /// </summary>
        private IonAPIUnit m_OriginalValues = new IonAPIUnit();

        public WindowSOLRONIXDeviceDetails()
        {
            InitializeComponent();

            m_lblName.Text = SilverIon.Resources.Strings.DEVICE_CFG_NAME;
            m_lblSerial.Text = SilverIon.Resources.Strings.DEVICE_CFG_SERIAL_NUMBER;
            m_lblProduct.Text = SilverIon.Resources.Strings.DEVICE_CFG_PRODUCT;
            m_lblMacAddr.Text = SilverIon.Resources.Strings.DEVICE_CFG_MAC_ADDR;
            m_lblIpAddr.Text = SilverIon.Resources.Strings.DEVICE_CFG_IP_ADDR;

            m_lblPort.Text = SilverIon.Resources.Strings.DEVICE_CFG_PORT;
            m_lblSecurePort.Text = SilverIon.Resources.Strings.DEVICE_CFG_SECUREPORT;
            m_lblUsername.Text = SilverIon.Resources.Strings.DEVICE_CFG_USERNAME;
            m_lblPassword.Text = SilverIon.Resources.Strings.DEVICE_CFG_PASSWORD;
            m_lblDiscoveryState.Text = SilverIon.Resources.Strings.DEVICE_CFG_DISCOVERYSTATE;

            m_btnChangePassword.Content = SilverIon.Resources.Strings.BTN_CHANGE_PASSWORD_PASSPHRASE;
            m_btnSave.Content = SilverIon.Resources.Strings.BTN_SAVE;
            m_btnRevert.Content = SilverIon.Resources.Strings.BTN_CANCEL;

            // These limits cap how many characters the text boxes accept: 50 for the name and 32
            // for the username.
            m_txtName.MaxLength = 50;
            m_txtUsername.MaxLength = 32;

            this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDeviceDataContextChanged);
            // The role check runs on every login, so m_CanSave always reflects the user who logged
            // in last.
            UIController.GetInstance().Security.UserLoggedIn += new UIController_UserLoggedIn_EventHandler(Security_UserLoggedIn);
        }

        private void Security_UserLoggedIn(IPrincipal user)
        {
            // Roles are matched by the enum member names, produced with ToString, so the
            // principal's role strings must equal those names.
            if ( user.IsInRole(IonAPIConstants.SECURITY_ROLE.Superuser.ToString())
                || user.IsInRole(IonAPIConstants.SECURITY_ROLE.Administrator.ToString()) )
            {
                m_CanSave = true;
            }
            else
            {
                m_CanSave = false;
            }

            // These editors are collapsed after any login, whatever the role. Only a later
            // OnDeviceDataContextChanged with a non-null unit makes them visible again.
            m_txtName.Visibility = Visibility.Collapsed;
            m_txtPort.Visibility = Visibility.Collapsed;
            m_txtSecurePort.Visibility = Visibility.Collapsed;
            m_txtUsername.Visibility = Visibility.Collapsed;
            m_btnChangePassword.Visibility = Visibility.Collapsed;
            m_btnSave.Visibility = Visibility.Collapsed;
            m_btnRevert.Visibility = Visibility.Collapsed;
        }

        private void OnDeviceDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast yields null both for a cleared context and for a context of another
            // type, and both cases take the collapse branch.
            IonAPIUnit unit = e.NewValue as IonAPIUnit;
            if (unit != null)
            {
                // The values are stored property by property instead of keeping a reference to
                // unit. Assigning new values to unit's properties through bindings therefore
                // leaves the snapshot unchanged.
                m_OriginalValues.Name = unit.Name;
                m_OriginalValues.IonAPIPort = unit.IonAPIPort;
                m_OriginalValues.IonAPIPortSecure = unit.IonAPIPortSecure;
                m_OriginalValues.IonAPIUsername = unit.IonAPIUsername;
                m_OriginalValues.IonAPIPassword = unit.IonAPIPassword;

                m_txtName.Visibility = Visibility.Visible;
                m_txtPort.Visibility = Visibility.Visible;
                m_txtSecurePort.Visibility = Visibility.Visible;
                m_txtUsername.Visibility = Visibility.Visible;
                m_btnChangePassword.Visibility = Visibility.Visible;
                // Revert is shown here as well, since OnDeviceFieldKeyUp can enable it.
                m_btnSave.Visibility = Visibility.Visible;
                m_btnRevert.Visibility = Visibility.Visible;
            }
            else
            {
                m_txtName.Visibility = Visibility.Collapsed;
                m_txtPort.Visibility = Visibility.Collapsed;
                m_txtSecurePort.Visibility = Visibility.Collapsed;
                m_txtUsername.Visibility = Visibility.Collapsed;
                m_btnChangePassword.Visibility = Visibility.Collapsed;
                m_btnSave.Visibility = Visibility.Collapsed;
                m_btnRevert.Visibility = Visibility.Collapsed;
            }

            // Both buttons start disabled after every context change. A newly selected unit has
            // nothing to save until a key is released or the password dialog runs.
            m_btnSave.IsEnabled = false;
            m_btnRevert.IsEnabled = false;
        }

        /// <summary>
        /// Any key release, including a navigation key, enables both buttons. No comparison with
        /// the snapshot is made.
        /// </summary>
        private void OnDeviceFieldKeyUp(object sender, KeyEventArgs e)
        {
            if ( m_CanSave && this.DataContext != null )
            {
                m_btnSave.IsEnabled = true;
                m_btnRevert.IsEnabled = true;
            }
        }

        private void OnChangePasswordClick(object sender, RoutedEventArgs e)
        {
            IonAPIUnit unit = this.DataContext as IonAPIUnit;
            if (unit == null)
            {
                return;
            }

            // Save and Revert are enabled after ShowModal returns, whatever the dialog did with
            // unit.
            ModalPopup popup = new ModalPopup();
            popup.ShowModal(new ChangePasswordPassphrase(popup, unit));

            if (m_CanSave && this.DataContext != null)
            {
                m_btnSave.IsEnabled = true;
                m_btnRevert.IsEnabled = true;
            }
        }

        private void OnSaveClick(object sender, RoutedEventArgs e)
        {
            // The buttons are disabled before the request is built. They stay disabled until a key
            // release, a password change or a context change.
            m_btnSave.IsEnabled = false;
            m_btnRevert.IsEnabled = false;

            IonAPIUnit unit = this.DataContext as IonAPIUnit;

            // parameters maps the wire field names to string values. unitDataDict keys that map by
            // the unit id as a string, so UpdateUnits receives one entry here.
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            Dictionary<string, Dictionary<string, string>> unitDataDict = new Dictionary<string, Dictionary<string, string>>();
            parameters.Add("displayname", unit.Name);
            parameters.Add("ionapiport", unit.IonAPIPort.ToString());
            parameters.Add("ionapiportsecure", unit.IonAPIPortSecure.ToString());
            parameters.Add("ionapiusername", unit.IonAPIUsername);
            if (String.Compare(unit.IonAPIPassword, "********") != 0)   // Skip this field if password had been scrambled
            {
                parameters.Add("ionapipassword", unit.IonAPIPassword);
            }
            unitDataDict.Add(unit.Id.ToString(), parameters);

            UIController.GetInstance().UnitManagement.UpdateUnits(unitDataDict);
            UIController.GetInstance().UnitManagement.QueryUnit(unit.Id);
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Revert restores only the five snapshot fields, through the unit's setters, so bound
            // text boxes show the old values again.
            IonAPIUnit unit = this.DataContext as IonAPIUnit;
            if ( unit != null )
            {
                unit.Name = m_OriginalValues.Name;
                unit.IonAPIPort = m_OriginalValues.IonAPIPort;
                unit.IonAPIPortSecure = m_OriginalValues.IonAPIPortSecure;
                unit.IonAPIUsername = m_OriginalValues.IonAPIUsername;
                unit.IonAPIPassword = m_OriginalValues.IonAPIPassword;
            }

            m_btnSave.IsEnabled = false;
            m_btnRevert.IsEnabled = false;
        }
    }
}
