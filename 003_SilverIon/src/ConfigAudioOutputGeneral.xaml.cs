/*
 * Binds one audio output's sampling, gain and decoder controls to that output's configuration
 * parameters, building each parameter path by appending a suffix to the component name passed in.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigAudioOutputGeneral
    {
        private string m_AudioComponent;

        /// <summary>
        /// Kept private so that code outside the class must always supply a component name.
        /// </summary>
        private ConfigAudioOutputGeneral() { }

        public ConfigAudioOutputGeneral(string componentName)
        {
            InitializeComponent();

            m_AudioComponent = componentName;

            if (!UIController.InDesignMode(this))
            {
                m_lblSampling.Text = Strings.CFG_SECTION_AUDIOIN_SAMPLING;
                m_lblGain.Text = Strings.CFG_SECTION_AUDIOIN_GAIN;
                m_lblCodec.Text = Strings.CFG_SECTION_AUDIOIN_CODEC;

                // Sampling binds to "<component>.codec.sampling" with no parameter type, while
                // gain and decoder below are bound as text parameters.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                     m_cboSampling,
                     m_AudioComponent + ".codec.sampling",
                     null);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtGain,
                    m_AudioComponent + ".gain",
                    IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtCodec,
                    m_AudioComponent + ".decoder",
                    IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }
    }
}
