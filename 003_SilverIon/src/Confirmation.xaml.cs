/*
 * A yes/no prompt control whose question text comes from either a default resource string or the
 * caller. The Yes and No buttons only record the answer, which the host reads back through
 * DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class Confirmation : UserControl
    {
        /// <summary>
        /// False by default, so DialogResult reads false unless Yes was the last button pressed.
        /// </summary>
        bool m_Ok = false;

        public Confirmation()
        {
            InitializeComponent();
            m_tbQuestion.Text = Strings.CONFIRM_SELECTED_OPERATION;
            m_btnOk.Content = Strings.YES;
            m_btnCancel.Content = Strings.NO;
        }

        public Confirmation(string question)
        {
            InitializeComponent();
            m_tbQuestion.Text = question;
            m_btnOk.Content = Strings.YES;
            m_btnCancel.Content = Strings.NO;
        }

        public bool DialogResult
        {
            get
            {
                return m_Ok;
            }
        }

        /// <summary>
        /// Only sets the answer; the control does not close or hide itself.
        /// </summary>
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
