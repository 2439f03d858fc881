/*
 * Binds the enabled flag, name, raw command and confirmation flag of one PTZ custom command to
 * configuration keys prefixed by the component name. Unlike the IVE marking control, it registers
 * even at design time. IsConfigured reads the parameter cache rather than the controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigVideoInputPtzCustomCommand : UserControl
    {
        private string m_Component;

        private ConfigVideoInputPtzCustomCommand()
        {
        } // default ctor

        public ConfigVideoInputPtzCustomCommand(string component)
        {
            m_Component = component;
            InitializeComponent();

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_CCEnabledCheckBox, m_Component + ".enabled", true.ToString(), false.ToString());
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_CCNameTextBox, m_Component + ".name", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_CCRawCommandTextBox, m_Component + ".rawcommand", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_CCConfirmCheckBox, m_Component + ".needconfirmation", true.ToString(), false.ToString());
        }

        /**
         * Determine if this particular PTZ has been configured.
         *
         * Returns true if enabled and raw command has data, false otherwise.
         */
        public bool IsConfigured
        {
            get 
            {
                bool enabled = false;
                string rawcommand = null;

                // A missing attribute leaves enabled false, so the command counts as not
                // configured.
                IonAPIAttribute ia = IonAPIResult_Paramlist.AttributeFromCache(m_Component + ".enabled");
                if (ia != null)
                    enabled = Convert.ToBoolean(ia.Value);

                ia = IonAPIResult_Paramlist.AttributeFromCache(m_Component + ".rawcommand");
                if (ia != null)
                    rawcommand = Convert.ToString(ia.Value);

                // For example, enabled "True" with an empty raw command gives false, while a raw
                // command of a single space gives true.
                if (enabled && !String.IsNullOrEmpty(rawcommand))
                    return true;
                else
                    return false;
            }
        }
    }
}
