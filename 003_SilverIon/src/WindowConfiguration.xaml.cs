/*
 * Shows the configuration window's section headers and its Save/Cancel buttons and status line,
 * driven by events from the shared UIController configuration and security objects. The
 * constructor collapses every header, disables the buttons and subscribes handlers; SystemReady
 * then reveals headers by schema component, product feature, access role and board type, and a
 * user logout collapses them again. A ConfigModified event enables Save and Cancel, and
 * BeforeConfigSave or ConfigCancel disables them. ChangeStatusMessage stacks warnings,
 * AfterConfigSave shows the save result in green or red, and a pending logout request forces a
 * logout after a successful save.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class WindowConfiguration : UserControl
    {
        /// <summary>
        /// Text of the last successful save; ChangeStatusMessage looks for it in the status line
        /// and removes it before writing a warning, then clears this field.
        /// </summary>
        private String m_SaveSuccessMessage = String.Empty;
        /// <summary>
        /// True only while the Cancel handler runs, so that warnings arriving during CancelConfig
        /// are dropped instead of shown.
        /// </summary>
        private bool m_CancelInProgress = false;
		/// <summary>
		/// Set by a logout-required modification and consumed by the next successful save.
		/// </summary>
		private bool m_LogoutRequired = false;
		/// <summary>
		/// Seconds passed to LogoutPopup; it starts at 10 and only grows, e.g. requests of 5 and
		/// then 30 leave 30.
		/// </summary>
		private Int32 m_LogoutTime = 10;

        public WindowConfiguration()
        {
            InitializeComponent();

            // The designer has no running UIController, so it gets neither localized text nor
            // event subscriptions.
            if (!UIController.InDesignMode(this)) {
                m_lblWindowTitle.WindowTitle = Strings.CFG_SECTION_CONFIG;
                m_lblWelcome.Text = Strings.CFG_WELCOME;
                m_lblHdrSystem.Header = Strings.CFG_SECTION_SYSTEM;
                m_lblHdrNet.Header = Strings.CFG_SECTION_NET;
                m_lblHdrDate.Header = Strings.CFG_SECTION_DATE;
				m_lblHdrDealerSiteInf.Header = Strings.CFG_SECTION_DEALERSITEINFO;
				m_lblHdrCamRegistrate.Header = Strings.CFG_SECTION_CAMERAREGISTRATE;
				m_lblHdrVideoIn.Header = Strings.CFG_SECTION_VIDEO_IN;
				m_lblHdrEncoderProfile.Header = Strings.CFG_SECTION_ENCODER_PROFILE;
				m_lblHdrVideoOut.Header = Strings.CFG_SECTION_VIDEO_OUT;
                m_lblHdrDisplayOut.Header = Strings.CFG_SECTION_VIDEO_OUT;
                m_lblHdrAudioIn.Header = Strings.CFG_SECTION_AUDIO;
                m_lblHdrAudioOut.Header = Strings.CFG_SECTION_AUDIO_OUT;
                m_lblHdrIO.Header = Strings.CFG_SECTION_IO;
                m_lblHdrUsers.Header = Strings.CFG_SECTION_USERS;
                m_lblHdrNVR.Header = Strings.CFG_SECTION_NVR;
                m_lblHdrEdgeRecording.Header = Strings.CFG_SECTION_EDGEREC;
				m_lblHdrUnitDiscovery.Header = Strings.CFG_SECTION_DISCOVERY;
				m_lblHdrKeyscanImport.Header = Strings.CFG_SECTION_KEYSCAN_IMPORT;
				m_lblHdrDataManagement.Header = Strings.CFG_SECTION_DATA_MANAGEMENT;
                m_btnSaveConfig.Content = Strings.BTN_SAVE;
                m_btnCancelConfig.Content = Strings.BTN_CANCEL;
				m_lblHdrCloud.Header = Strings.CFG_SECTION_CLOUD;
				m_lblHdrIntegration.Header = Strings.CFG_SECTION_DISPLAYOUTPUT_INTEGRATION;

                // All headers start collapsed; SetItemsVisibility only ever makes headers visible,
                // so this is the starting state it builds on.
                m_lblHdrSystem.Visibility = Visibility.Collapsed;
                m_lblHdrNet.Visibility = Visibility.Collapsed;
                m_lblHdrDate.Visibility = Visibility.Collapsed;
                m_lblHdrIO.Visibility = Visibility.Collapsed;
                m_lblHdrVideoIn.Visibility = Visibility.Collapsed;
				m_lblHdrEncoderProfile.Visibility = Visibility.Collapsed;
                m_lblHdrVideoOut.Visibility = Visibility.Collapsed;
                m_lblHdrDisplayOut.Visibility = Visibility.Collapsed;
				m_lblHdrAudioIn.Visibility = Visibility.Collapsed;
                m_lblHdrAudioOut.Visibility = Visibility.Collapsed;
                m_lblHdrUsers.Visibility = Visibility.Collapsed;
                m_lblHdrNVR.Visibility = Visibility.Collapsed;
                m_lblHdrEdgeRecording.Visibility = Visibility.Collapsed;
				m_lblHdrUnitDiscovery.Visibility = Visibility.Collapsed;
				m_lblHdrKeyscanImport.Visibility = Visibility.Collapsed;
				m_lblHdrCamRegistrate.Visibility = Visibility.Collapsed;
				m_lblHdrDealerSiteInf.Visibility = Visibility.Collapsed;
				m_lblHdrDataManagement.Visibility = Visibility.Collapsed;
				m_lblHdrCloud.Visibility = Visibility.Collapsed;
				m_lblHdrIntegration.Visibility = Visibility.Collapsed;

                // Save and Cancel stay disabled until the configuration reports a modification.
                this.Deactivate();
                UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(WindowConfiguration_SystemReady);
                UIController.GetInstance().Configuration.ConfigModified += new UIController_ConfigModified_EventHandler(Configuration_ConfigModified);
                UIController.GetInstance().Configuration.NetworkConfigChanged += new UIController_NetworkConfigChanged_EventHandler(Configuration_NetworkConfigChanged);
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);
                UIController.GetInstance().Configuration.BeforeConfigSave += new UIController_BeforeConfigSave_EventHandler(Configuration_BeforeConfigSave);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancelled);
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
                UIController.GetInstance().Configuration.ConfigModifiedRebootRequired += new UIController_ConfigModifiedRebootRequired_EventHandler(Configuration_ConfigModifiedRebootRequired);
				UIController.GetInstance().Configuration.ConfigModifiedLogoutRequired += new UIController_ConfigModifiedLogoutRequired_EventHandler(Configuration_ConfigModifiedLogoutRequired);
            }
        }

        private void Deactivate()
        {
            // Clears the status text as well, so a deactivation also drops any pending warnings.
            m_btnSaveConfig.IsEnabled = false;
            m_btnCancelConfig.IsEnabled = false;
            m_txtStatusMsg.Text = String.Empty;
        }

        private void Activate()
        {
            // Leaves the status text alone, so warnings gathered before the edit remain visible.
            m_btnSaveConfig.IsEnabled = true;
            m_btnCancelConfig.IsEnabled = true;
        }

		private void Configuration_ConfigModifiedLogoutRequired(int time)
		{
			m_LogoutRequired = true;
			// Keeps the largest delay that any modification asks for, never less than the initial
			// 10.
			if (m_LogoutTime < time)
			{
				m_LogoutTime = time;
			}
		}

        private void Configuration_ConfigModifiedRebootRequired()
        {
            // Written through ChangeStatusMessage, so it is skipped during a cancel and appended
            // to any other warnings already shown.
            this.ChangeStatusMessage(Strings.WARNING_DEVICE_REBOOT, new SolidColorBrush(Colors.Brown));
        }

        private void Configuration_ConfigModified(String attributeName)
        {
            // Any change to any attribute enables both buttons; the attribute name is not used.
            this.Activate();
        }

        private void Configuration_NetworkConfigChanged(String message)
        {
            this.ChangeStatusMessage(message, new SolidColorBrush(Colors.Brown));
        }

        private void ChangeStatusMessage(String message, Brush color)
        {
            /// Don't display messages when cancelling config
            if (m_CancelInProgress) {
                return;
            }

            /// Remove previous success messages
            if (!String.IsNullOrEmpty(m_SaveSuccessMessage) && m_txtStatusMsg.Text.Contains(m_SaveSuccessMessage)) {
                m_txtStatusMsg.Inlines.RemoveAt(0);
                m_SaveSuccessMessage = String.Empty;
            }

            // The color applies to the whole status block, so earlier warnings take the color of
            // the newest one.
            m_txtStatusMsg.Foreground = color;

            /// Write cumulative messages
            if (!m_txtStatusMsg.Text.Contains(message))
            {
                /// Cumulative messages
                if (m_txtStatusMsg.Inlines.Count > 0)
                {
                    // With two or more messages the whole block shrinks to size 10 and each new
                    // one goes on its own line, e.g. a reboot warning at size 12 followed by a
                    // network message becomes two lines at size 10.
                    m_txtStatusMsg.FontSize = 10;
                    m_txtStatusMsg.Inlines.Add("\r\n");
                }
                /// New message
                else
                {
                    // A disabled Save button means no edit is pending, so any leftover content is
                    // dropped before the first message is written.
                    if (!m_btnSaveConfig.IsEnabled) {
                        m_txtStatusMsg.Inlines.Clear();
                    }
                    m_txtStatusMsg.FontSize = 12;
                }

                m_txtStatusMsg.Inlines.Add(message);
            }

            /// Refresh status control
            m_txtStatusMsg.UpdateLayout();
        }

        void Configuration_BeforeConfigSave()
        {
            // Disables the buttons and clears the status line while the save is running.
            this.Deactivate();
        }

        void Configuration_ConfigCancelled()
        {
            this.Deactivate();
        }

        void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            // On success the buttons stay disabled from BeforeConfigSave until the next
            // modification enables them.
            if (success)
            {
                // Remembered so that the next warning from ChangeStatusMessage replaces this text
                // instead of stacking below it.
                m_SaveSuccessMessage = message;
                m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Green);
                m_txtStatusMsg.Text = message;

				/// Logout if required
				if (m_LogoutRequired)
				{
					// The flag is cleared right after the logout, so only the first successful
					// save after a logout-required change triggers it; the popup receives the
					// largest delay requested.
					UIController.GetInstance().Security.Logout();
					m_LogoutRequired = false;
					LogoutPopup popup = new LogoutPopup(m_LogoutTime);
					popup.Show();
				}
            }
            else
            {
                m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Red);
                m_txtStatusMsg.Text = message;
                // After a failure the buttons are enabled again so the user can retry or cancel.
                this.Activate();
            }
        }

        void Configuration_ParamlistResult(IonAPIResult result)
        {
        }
        
        void WindowConfiguration_SystemReady()
        {
            // Headers can only be chosen once the schema, product features and access level are
            // known.
            this.SetItemsVisibility();
        }

        private void SetItemsVisibility()
        {
            // System, date and users headers depend only on the schema having a system component,
            // with no role check.
            if(IonAPISchemaConfiguration.HasComponent("system")) {
                m_lblHdrSystem.Visibility = Visibility.Visible;
                m_lblHdrDate.Visibility = Visibility.Visible;
                m_lblHdrUsers.Visibility = Visibility.Visible;
            }
            // The network header appears for non-User roles when the schema has either an IPv4
            // address attribute or a webserver component; both tests set the same header.
            if(IonAPISchemaConfiguration.HasAttribute("system", "ipaddressv4", true) && UIController_Security.AccessLevel != IonAPIConstants.SECURITY_ROLE.User) {
                m_lblHdrNet.Visibility = Visibility.Visible;
            }
            if(IonAPISchemaConfiguration.HasComponent("webserver") && UIController_Security.AccessLevel != IonAPIConstants.SECURITY_ROLE.User) {
                m_lblHdrNet.Visibility = Visibility.Visible;
            }
            // Every media, recording, I/O, cloud and integration header is hidden from the User
            // role whatever features the product has.
            if(UIController_Security.AccessLevel != IonAPIConstants.SECURITY_ROLE.User) {
				if (IonAPIConfiguration.IsProductFeatureEnabled("video.encoder"))
				{
					m_lblHdrVideoIn.Visibility = Visibility.Visible;
				}
				if (IonAPIConfiguration.IsProductFeatureEnabled("global.encoder.profile"))
				{
					m_lblHdrEncoderProfile.Visibility = Visibility.Visible;
				}
                if(IonAPIConfiguration.IsProductFeatureEnabled("audio.encoder")) {
                    m_lblHdrAudioIn.Visibility = Visibility.Visible;
                }
                if(IonAPIConfiguration.IsProductFeatureEnabled("audio.decoder")) {
                    m_lblHdrAudioOut.Visibility = Visibility.Visible;
                }
                // Edge recording needs one of the three recorder features and also a recorder or
                // metarecorder component in the schema.
                if(IonAPIConfiguration.IsProductFeatureEnabled("ip.camera.video.recorder") || IonAPIConfiguration.IsProductFeatureEnabled("video.recorder") || IonAPIConfiguration.IsProductFeatureEnabled("gps.recorder")) {
                    if(IonAPISchemaConfiguration.HasComponent("recorder") || IonAPISchemaConfiguration.HasComponent("metarecorder")) {
                        m_lblHdrEdgeRecording.Visibility = Visibility.Visible;
                    }
                }
                if(IonAPIConfiguration.IsProductFeatureEnabled("video.decoder")) {
                    m_lblHdrVideoOut.Visibility = Visibility.Visible;
                }
                if(IonAPIConfiguration.IsProductFeatureEnabled("video.decoder.x64")) {
                    m_lblHdrDisplayOut.Visibility = Visibility.Visible;
                }
                if(IonAPIConfiguration.IsProductFeatureEnabled("serial.port")) {
                    m_lblHdrIO.Visibility = Visibility.Visible;
                }
				if (IonAPIConfiguration.IsProductFeatureEnabled("cloud"))
				{
					m_lblHdrCloud.Visibility = Visibility.Visible;
				}
				if (IonAPIConfiguration.IsProductFeatureEnabled("jaus.protocol.server") || IonAPIConfiguration.IsProductFeatureEnabled("onvif.protocol"))
				{
					m_lblHdrIntegration.Visibility = Visibility.Visible;
				}
            }
            // Dealer site info and camera registration have no role check; camera registration
            // depends only on the board being one of the three listed types.
            if(IonAPIConfiguration.IsProductFeatureEnabled("setup")) {
                m_lblHdrDealerSiteInf.Visibility = Visibility.Visible;
            }
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_ADV || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_CMP || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_MINI)
            {
                m_lblHdrCamRegistrate.Visibility = Visibility.Visible;
            }
        }

        void Security_UserLoggedOut()
        {
            // Collapses the same headers the constructor did, so the next SystemReady starts over
            // from a hidden state.
            m_lblHdrSystem.Visibility = Visibility.Collapsed;
            m_lblHdrNet.Visibility = Visibility.Collapsed;
            m_lblHdrDate.Visibility = Visibility.Collapsed;
            m_lblHdrIO.Visibility = Visibility.Collapsed;
            m_lblHdrVideoIn.Visibility = Visibility.Collapsed;
            m_lblHdrEncoderProfile.Visibility = Visibility.Collapsed;
            m_lblHdrVideoOut.Visibility = Visibility.Collapsed;
            m_lblHdrDisplayOut.Visibility = Visibility.Collapsed;
            m_lblHdrAudioIn.Visibility = Visibility.Collapsed;
            m_lblHdrAudioOut.Visibility = Visibility.Collapsed;
            m_lblHdrUsers.Visibility = Visibility.Collapsed;
            m_lblHdrNVR.Visibility = Visibility.Collapsed;
            m_lblHdrEdgeRecording.Visibility = Visibility.Collapsed;
            m_lblHdrUnitDiscovery.Visibility = Visibility.Collapsed;
            m_lblHdrKeyscanImport.Visibility = Visibility.Collapsed;
			m_lblHdrCamRegistrate.Visibility = Visibility.Collapsed;
			m_lblHdrDealerSiteInf.Visibility = Visibility.Collapsed;
			m_lblHdrCloud.Visibility = Visibility.Collapsed;
			m_lblHdrIntegration.Visibility = Visibility.Collapsed;

            // Returns to the first tab so the next user does not open on a section that may be
            // hidden for their role.
            m_tabControl.SelectedIndex = 0;
            // Reuses the Cancel handler to discard unsaved edits and clear the status line; sender
            // and event arguments are not read by it, so null is passed.
            this.m_btnCancelConfig_Click(null, null);
        }

        public delegate void Configuration_InformationResultHandler(Boolean informationIsFine);

        private void m_btnSaveConfig_Click(object sender, RoutedEventArgs e)
        {
            // Saving starts only when BeforeSavingConfig returns an empty string; any other result
            // leaves the status line and edits as they are.
            if (UIController.GetInstance().Configuration.BeforeSavingConfig() == String.Empty)
            {
                // Old warnings are cleared before the save, so the status line then shows only the
                // save result.
                m_txtStatusMsg.Inlines.Clear();
                m_txtStatusMsg.UpdateLayout();
                UIController.GetInstance().Configuration.SaveConfig();
            }
        }

        private void m_btnCancelConfig_Click(object sender, RoutedEventArgs e)
        {
            /// Disable change messages while cancelling config
            m_CancelInProgress = true;
            this.Deactivate();
            UIController.GetInstance().Configuration.CancelConfig();
            // Cleared after CancelConfig, so any text that reached the status line during the
            // rollback is removed too.
            m_txtStatusMsg.Inlines.Clear();
            m_txtStatusMsg.UpdateLayout();
            m_CancelInProgress = false;
        }
    }
}
