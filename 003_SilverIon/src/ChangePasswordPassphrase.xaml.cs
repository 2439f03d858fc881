/*
 * Modal form that collects a password and an optional passphrase and writes them into the given
 * unit's IonAPIPassword as one combined string. The constructor receives the popup hosting it and
 * the unit to update. OK and Cancel both close that popup, but only OK changes the unit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ChangePasswordPassphrase : UserControl
    {
        private ModalPopup m_Container;
        private IonAPIUnit m_Unit;

        public ChangePasswordPassphrase(ModalPopup container, IonAPIUnit unit)
        {
            InitializeComponent();

            m_Container = container;
            m_Unit = unit;

            m_lblHint.Text = Strings.DEVICE_ENTER_PASSWORD_PASSPHRASE;
            m_lblPassword.Text = Strings.DEVICE_CFG_PASSWORD;
            m_lblPassphrase.Text = Strings.DEVICE_CFG_PASSPHRASE;
            m_btnOk.Content = Strings.BTN_OK;
            m_btnCancel.Content = Strings.BTN_CANCEL;

            m_pswPassword.MaxLength = 32;
            m_pswPassphrase.MaxLength = 32;
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            string password = m_pswPassword.Password;
            string passphrase = m_pswPassphrase.Password;

            // Cleared first so that a blank password field leaves no earlier value behind.
            // Example: password "abc" with passphrase "xyz" gives "abc:xyz"; a blank password with
            // "xyz" gives ":xyz"; whitespace-only fields count as blank.
            m_Unit.IonAPIPassword = string.Empty;
            if (!string.IsNullOrWhiteSpace(password))
            {
                m_Unit.IonAPIPassword = password;
            }
            if (!string.IsNullOrWhiteSpace(passphrase))
            {
                m_Unit.IonAPIPassword = m_Unit.IonAPIPassword + ":" + passphrase;
            }

            m_Container.HideModal();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            m_Container.HideModal();
        }
    }
}
