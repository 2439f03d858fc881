/*
 * Shows the I/O status panel, setting its labels for two inputs and one output from localized
 * strings when not in design mode.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using System.Windows.Ink;

namespace SilverIon
{
    public partial class ConfigIOStatus : UserControl
    {
        public ConfigIOStatus()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                m_lblInput1Status.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_STATUS_IN1;
                m_lblInput2Status.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_STATUS_IN2;
                m_lblOutput1Status.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_STATUS_OUT1;
            }
        }

    }
}
