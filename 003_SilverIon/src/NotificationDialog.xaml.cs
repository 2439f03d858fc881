/*
 * A small form that asks for a notification name and remembers whether OK or Cancel was clicked
 * last. The text box starts with a default name and has focus. Callers read NotificationName and
 * DialogResult once the dialog is dismissed.
 */
namespace SilverIon
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using SilverIon.Resources;

    public partial class NotificationDialog : UserControl
    {
        /// <summary>
        /// Stays false unless OK was clicked, so closing the dialog any other way reads as a
        /// cancel.
        /// </summary>
        private bool m_Ok = false;

        public NotificationDialog()
        {
            InitializeComponent();

            m_lblName.Text = Strings.CFG_SECTION_NOTIFICATION_NAME;

            m_btnOk.Content = Strings.OK;
            m_btnCancel.Content = Strings.CANCEL;

            m_txtName.Text = Strings.CFG_SECTION_NOTIFICATION_NEW;
            // Focus goes to the name box so the user can type at once, replacing the default name.
            m_txtName.Focus();
        }

        public string NotificationName
        {
            get
            {
                return m_txtName.Text;
            }
        }

        public bool DialogResult
        {
            get
            {
                return m_Ok;
            }
        }

        private void m_btnOk_Click(object sender, RoutedEventArgs e)
        {
            m_Ok = true;
        }

        private void m_btnCancel_Click(object sender, RoutedEventArgs e)
        {
            m_Ok = false;
        }
    }
}
