/*
 * Builds the edge-recording settings panel. Outside design mode it fills labels from string
 * resources, pairs each input control with a configuration key on the shared UIController
 * configuration, and subscribes to that configuration's retrieval, pre-save and cancel events.
 * When parameters arrive, the encryption-key rows are shown only if "recorder.encryptionkey" is
 * present, and the confirmation box is seeded with the same value so both boxes start out equal.
 * Before a save, a mismatch between key and confirmation is reported as an error; a cancel copies
 * the key back into the confirmation. Picking a detect mode shows only the address and timeout
 * sections that belong to that mode.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public partial class ConfigEdgeRecordingGeneral : UserControl
    {
        public ConfigEdgeRecordingGeneral()
        {
            InitializeComponent();

            // In design mode, you cannot just initializes some section
            if (!UIController.InDesignMode(this))
            {
                m_lblDetectMode.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_MODE;
                m_lblTimeout.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_TIMEOUT;
                // The HTTP and RTSP timeout labels reuse the generic timeout text; which one
                // applies is shown by section visibility, not by the label.
                m_lblHttpTimeout.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_TIMEOUT;
                m_lblRtspTimeout.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_TIMEOUT;
                m_lblNVRAddress.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_NVRADDRESS;
                m_lblEncryptionKey.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_ENCRYPTIONKEY;
                m_lblEncryptionKeyConfirm.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_CONFIRMENCRYPTIONKEY;
                m_lblMaxFileDuration.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_MAXFILEDURATION;
                m_lblMaxFileSize.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_MAXFILESIZE;

                // The confirmation box is not registered here, so it never maps to a configuration
                // key and is kept in step only by the handlers below.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(
                    m_cboDetectMode, "recorder.serverdetectmethod", IonAPIConstants.POSSIBLE_EDGEREC_DETECTMODE);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtTimeout, "recorder.serverdetecttimeout", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtNvrHttpTimeout, "system.nvrwatchdogtimeout", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtNvrRtspTimeout, "system.nvrrtspwatchdogtimeout", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtNVRAddress, "recorder.serveraddress", IonAPIConfigUIElement.ParameterType.IPADDRESS);
                UIController.GetInstance().Configuration.RegisterUIElement_PasswordBox(
                    m_pswEncryptionKey, "recorder.encryptionkey", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtMaxFileDuration, "recorder.maximumfileduration", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                    m_txtMaxFileSize, "recorder.maximumfilesize", IonAPIConfigUIElement.ParameterType.TEXT);
                // These handlers are attached to the shared singleton's events, so they run for
                // every retrieval, save and cancel, not only while this panel is visible.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().Configuration.BeforeConfigSet += new UIController_BeforeConfigSet_EventHandler(Configuration_BeforeConfigSet);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);

                m_cboDetectMode.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(m_cboDetectMode_SelectionChanged);
            }
        }

        #region EventHandler
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // Results that are not parameter lists are ignored and leave the key rows as they
            // were.
            IonAPIResult_Paramlist _result = result as IonAPIResult_Paramlist;
            if (_result != null)
            {
                IonAPIAttribute _encryptionkey = _result.Attribute("recorder.encryptionkey");
                if (_encryptionkey != null)
                {
                    // Copying the retrieved key into the confirmation lets an unchanged key pass
                    // the match check in Configuration_BeforeConfigSet.
                    m_pswEncryptionKeyConfirm.Password = _encryptionkey.Value;

                    m_grdEncryptionKey.Visibility = System.Windows.Visibility.Visible;
                    m_grdEncryptionKeyConfirm.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // With no key in the list, both rows are hidden and the confirmation is
                    // emptied.
                    m_pswEncryptionKeyConfirm.Password = string.Empty;

                    m_grdEncryptionKey.Visibility = System.Windows.Visibility.Collapsed;
                    m_grdEncryptionKeyConfirm.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        private void Configuration_BeforeConfigSet(System.Collections.Generic.Dictionary<string, string> changeList, System.Collections.Generic.List<bool> errors)
        {
            // Both boxes empty counts as a match, so no error is added in that case.
            if (m_pswEncryptionKey.Password != m_pswEncryptionKeyConfirm.Password)
            {
                // One true entry is appended per mismatch; the caller owns the list and decides
                // what an entry means.
                errors.Add(true);
            }
        }

        private void Configuration_ConfigCancel()
        {
            // Copying the key into the confirmation makes the two boxes match again after a
            // cancel.
            m_pswEncryptionKeyConfirm.Password = m_pswEncryptionKey.Password;
        }

        private void m_cboDetectMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // ComboBoxItem derives from ListBoxItem, so combo box entries pass this cast; a null
            // selection changes nothing.
            ListBoxItem item = m_cboDetectMode.SelectedItem as ListBoxItem;
            if (item != null)
            {
                // Exactly one timeout section ends up visible. "PingServer" also shows the NVR
                // address; "ServerApiHeartbeat" shows the HTTP timeout; any other tag, including a
                // missing one, falls through to the RTSP timeout.
                if (item.Tag as string == "PingServer")
                {
                    m_SectionNVRAddress.Visibility = System.Windows.Visibility.Visible;
                    m_SectionPingTimeout.Visibility = System.Windows.Visibility.Visible;
                    m_SectionHttpPingTimeout.Visibility = System.Windows.Visibility.Collapsed;
                    m_SectionRtspPingTimeout.Visibility = System.Windows.Visibility.Collapsed;
                }
                else if (item.Tag as string == "ServerApiHeartbeat")
                {
                    m_SectionNVRAddress.Visibility = System.Windows.Visibility.Collapsed;
                    m_SectionPingTimeout.Visibility = System.Windows.Visibility.Collapsed;
                    m_SectionHttpPingTimeout.Visibility = System.Windows.Visibility.Visible;
                    m_SectionRtspPingTimeout.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    m_SectionNVRAddress.Visibility = System.Windows.Visibility.Collapsed;
                    m_SectionPingTimeout.Visibility = System.Windows.Visibility.Collapsed;
                    m_SectionHttpPingTimeout.Visibility = System.Windows.Visibility.Collapsed;
                    m_SectionRtspPingTimeout.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void OnEncryptionKeyPasswordChanged(object sender, RoutedEventArgs e)
        {
            // Any edit to the key empties the confirmation, so a new key must be typed twice
            // before Configuration_BeforeConfigSet stops adding an error.
            m_pswEncryptionKeyConfirm.Password = string.Empty;
        }
        #endregion // EventHandler
    }
}
