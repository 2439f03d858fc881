/*
 * Abstract base for custom PTZ command panels: it stores the source it is given, builds the XAML
 * layout and labels the execute button, and leaves click and command selection handling to
 * subclasses.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public abstract partial class PtzControlCustom : UserControl
    {
        protected string m_Source;

        public PtzControlCustom(string Source)
        {
            m_Source = Source;
            this.InitializeComponent();
            m_btnExecute.Content = Strings.PTZ_CUSTOM_EXECUTE;
        }

        protected abstract void m_btnExecute_Click(object sender, RoutedEventArgs e);
        
        protected abstract void m_cboCommand_SelectionChanged(object sender, SelectionChangedEventArgs e);
    }
}
