/*
 * Configuration panel for how long recordings are kept for each trigger: connection loss, on
 * demand, motion, custom alarm, I/O and continuous recording. Outside the designer it sets
 * localized labels and binds each text box to a parameter key on the shared UIController
 * configuration object. Reading and writing those values happens in that object, not in this
 * class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigEdgeRecordingRetentionTime : UserControl
    {
        public ConfigEdgeRecordingRetentionTime()
        {
            InitializeComponent();

            // The designer skips this block, so it shows the control without localized text or any
            // parameter registration.
            if (!UIController.InDesignMode(this))
            {
                m_lblRecordOnConnLost.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_ONCONNLOST;
                m_lblRecordOnDemand.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_ONDEMAND;
                m_lblRecordOnMotion.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_ONMOTIONEVENT;
                m_lblRecordOnCustomAlarm.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_ONCUSTOMALARM;
                m_lblRecordOnIO.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_ONIOEVENT;
                m_lblAlarmUniqueId.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_ALARMUNIQUEID;
                m_lblRecordContinuous.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_CONTINUOUS;
                
                // The text box given each key fixes the pairing: alarm_3 is connection loss,
                // alarm_5 the custom alarm, alarm_4 on demand, alarm_1 I/O and alarm_2 motion.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRecordOnConnLost, "alarm_3.recordingretentiontime", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRecordOnCustomAlarm, "alarm_5.recordingretentiontime", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRecordOnDemand, "alarm_4.recordingretentiontime", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRecordOnIO, "alarm_1.recordingretentiontime", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRecordOnMotion, "alarm_2.recordingretentiontime", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtAlarmUniqueId, "alarm_5.alarmuniqueid", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRecordContinuous, "recorder.continuousrecordingretentiontime", IonAPIConfigUIElement.ParameterType.TEXT);
                
                // The unique id is registered like the others, so it still shows its value, but
                // the user cannot edit it.
                m_txtAlarmUniqueId.IsEnabled = false;
            }
        }
    }
}
