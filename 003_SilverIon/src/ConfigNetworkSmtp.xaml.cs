/*
 * A settings control for a primary and a secondary SMTP server, plus sender address, mail
 * frequency and retry fields. In normal runtime it sets localized labels, fills both server combo
 * boxes from one preset list, and registers each field with the shared configuration under a key.
 * When configuration parameters arrive, each combo box is set to the preset whose address matches
 * the stored host. Picking a preset writes its host and port into the fields. The test button
 * sends both servers' settings to a mail test call and shows the outcome when the result event
 * comes back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
	public partial class ConfigNetworkSmtp : UserControl
	{
		/// <summary>
		/// A preset server entry: the combo item's label, and the host and port it writes into the
		/// text boxes when chosen.
		/// </summary>
		class MailInfo
		{
			public String ServerName;
			public String ServerAddress;
			public Int32 ServerPort;

			public MailInfo()
			{
			}
		}

		/// <summary>
		/// The list order matters: Configuration_ParamlistResult uses a list index directly as the
		/// combo box SelectedIndex. That only works because both combo boxes receive their items
		/// from this list, in this order, and nothing else.
		/// </summary>
		List<MailInfo>	m_PredefinedMailInfo = new List<MailInfo>();

		public ConfigNetworkSmtp()
		{
			InitializeComponent();
			// Everything below needs runtime resources and the configuration singleton, so the
			// designer gets only the bare layout.
			if ( !UIController.InDesignMode ( this ) )
			{
				this.m_lblPrimaryIPAddr.Text = Strings.CFG_SECTION_SYSTEM_PRIMARY_MAIL_ADDRESS;
				this.m_lblSecondaryIPAddr.Text = Strings.CFG_SECTION_SYSTEM_SECONDARY_MAIL_ADDRESS;
				this.m_lblPrimaryMailPort.Text = Strings.CFG_SECTION_SYSTEM_PRIMARY_MAIL_PORT;
				this.m_lblSecondaryMailPort.Text = Strings.CFG_SECTION_SYSTEM_SECONDARY_MAIL_PORT;
				this.m_lblPrimaryUsername.Text =Strings.CFG_SECTION_SYSTEM_PRIMARY_MAIL_USERNAME;
				this.m_lblSecondaryUsername.Text = Strings.CFG_SECTION_SYSTEM_SECONDARY_MAIL_USERNAME;
				this.m_lblPrimaryPassword.Text = Strings.CFG_SECTION_SYSTEM_PRIMARY_MAIL_PASSWORD;
				this.m_lblSecondaryPassword.Text = Strings.CFG_SECTION_SYSTEM_SECONDARY_MAIL_PASSWORD;
				this.m_lblFrom.Text = Strings.CFG_SECTION_SYSTEM_FROM;
				this.m_btnTest.Content = Strings.CFG_SECTION_SYSTEM_TEST_CONFIGURATION;
				this.m_lblToTest.Text = Strings.CFG_SECTION_SYSTEM_TEST_CONFIG_TO;
				this.m_lblMailFreq.Text = Strings.CFG_SECTION_SYSTEM_MAIL_FREQUENCY;
				this.m_lblMailRetry.Text = Strings.CFG_SECTION_SYSTEM_MAIL_RETRY;
				this.m_lbPrimaryServer.Text = Strings.PRIMARY_MAIL_SERVER;
				this.m_lbSecondaryServer.Text = Strings.SECONDARY_MAIL_SERVER;
				this.m_cbPrimaryEncrypted.Content = Strings.PRIMARY_MAIL_SERVER_ENCRYPTED;
				this.m_cbSecondaryEncrypted.Content = Strings.SECONDARY_MAIL_SERVER_ENCRYPTED;
				this.m_lbTestInfo.Text = Strings.CFG_SECTION_SYSTEM_ERROR_NOT_FILLED;

				// The first preset has an empty address. A stored empty host therefore selects it,
				// while a stored host matching no preset leaves the combo selection unchanged.
				this.m_PredefinedMailInfo.Add(new MailInfo() { ServerAddress = String.Empty, ServerPort = 25, ServerName = IonAPIConstants.POSSIBLE_MAIL_SERVER["custom"] });
				this.m_PredefinedMailInfo.Add(new MailInfo() { ServerAddress = "smtp.live.com", ServerPort = 587, ServerName = IonAPIConstants.POSSIBLE_MAIL_SERVER["outlook"] });
				this.m_PredefinedMailInfo.Add(new MailInfo() { ServerAddress = "smtp.gmail.com", ServerPort = 587, ServerName = IonAPIConstants.POSSIBLE_MAIL_SERVER["gmail"] });
				// Each combo box gets its own ComboBoxItem, because an element can belong to only
				// one items collection. Both items' Tags point to the same MailInfo object.
				this.m_PredefinedMailInfo.ForEach(x =>
					{
						var item = new ComboBoxItem() { Content = x.ServerName, Tag = x };
						this.m_comboPrimaryServer.Items.Add(item);

						var item2 = new ComboBoxItem() { Content = x.ServerName, Tag = x };
						this.m_comboSecondaryServer.Items.Add(item2);
					});

				// Registration links each control to a configuration key, so its value is loaded
				// from and saved under that key by the shared configuration.
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPrimaryIPAddr, "system.smtphost", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPrimaryMailPort, "system.smtpport", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPrimaryUsername, "system.smtpusername", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_PasswordBox(m_pswPrimaryPassword, "system.smtppassword", IonAPIConfigUIElement.ParameterType.UNKNOWN);

				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSecondaryIPAddr, "system.smtphostsecondary", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSecondaryMailPort, "system.smtpportsecondary", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSecondaryUsername, "system.smtpusernamesecondary", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_PasswordBox(m_pswSecondaryPassword, "system.smtppasswordsecondary", IonAPIConfigUIElement.ParameterType.UNKNOWN);

				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtFrom, "system.smtpfrom", IonAPIConfigUIElement.ParameterType.TEXT);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMailFreq, "system.mailfrequency", IonAPIConfigUIElement.ParameterType.UNKNOWN);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMailRetry, "system.mailretry", IonAPIConfigUIElement.ParameterType.UNKNOWN);

				// The encryption check boxes are stored as the strings "True" and "False" rather
				// than as booleans.
				UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_cbPrimaryEncrypted, "system.smtpencrypted", "True", "False");
				UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_cbSecondaryEncrypted, "system.smtpencryptedsecondary", "True", "False");

				UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
				UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPrimaryMailPort, "system.smtpport", IonAPIConfigUIElement.ParameterType.TEXT);
			}
		}

		/// <summary>
		/// Handles the configuration result by matching each stored host, case-insensitively,
		/// against the preset addresses. For example, a stored "SMTP.GMAIL.COM" selects index 2.
		/// Setting SelectedIndex raises the SelectionChanged handlers. Those overwrite host, port
		/// and encryption only when the host text differs from the preset's address.
		/// </summary>
		void Configuration_ParamlistResult(IonAPIResult result)
		{
			IonAPIResult_Paramlist paramResult = result as IonAPIResult_Paramlist;

			// Results of other types are ignored.
			if ( null != paramResult )
			{
				IonAPIAttribute attribute = paramResult.Attribute( "system.smtphost" );
				if (null != attribute)
				{
					for (Int32 i = 0; i < this.m_PredefinedMailInfo.Count; i++)
					{
						if(String.Compare(this.m_PredefinedMailInfo[i].ServerAddress, attribute.Value, StringComparison.OrdinalIgnoreCase) == 0)
						{
							this.m_comboPrimaryServer.SelectedIndex = i;
							break;
						}
					}
				}

				attribute = paramResult.Attribute( "system.smtphostsecondary" );
				if (null != attribute)
				{
					for (Int32 i = 0; i < this.m_PredefinedMailInfo.Count; i++)
					{
						if(String.Compare(this.m_PredefinedMailInfo[i].ServerAddress, attribute.Value, StringComparison.OrdinalIgnoreCase) == 0)
						{
							this.m_comboSecondaryServer.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks that primary host, primary port, sender and test recipient are filled in before
		/// any request is made. A primary password beginning with six asterisks is refused with a
		/// re-enter message instead of being sent.
		/// </summary>
		private void m_btnTest_Click(object sender, RoutedEventArgs e)
		{
			if ( String.IsNullOrEmpty ( this.m_txtPrimaryIPAddr.Text )
				|| String.IsNullOrEmpty ( this.m_txtPrimaryMailPort.Text )
				|| String.IsNullOrEmpty ( this.m_txtFrom.Text )
				|| String.IsNullOrEmpty ( this.m_txtToTest.Text ) )
			{
				this.m_lbTestInfo.Text = Strings.CFG_SECTION_SYSTEM_ERROR_NOT_FILLED;
			}
			else
			{
				if (this.m_pswPrimaryPassword.Password.StartsWith("******"))
				{
					this.m_lbTestInfo.Text = Strings.CFG_SECTION_SYSTEM_ERROR_REENTER_PASSWORD;
					return;
				}

				// The handler is subscribed just before the call and removed in
				// System_TestMailServerResult, so each click listens for exactly one result. An
				// empty secondary port is sent as 0.
				IonAPIController.GetInstance().System.TestMailServerResult += new IonAPIDispatcher_ResultHandler(System_TestMailServerResult);
				IonAPIController.GetInstance().System.TestMailServer(m_txtPrimaryIPAddr.Text, 
					Convert.ToInt32(this.m_txtPrimaryMailPort.Text),
					this.m_txtPrimaryUsername.Text,
					this.m_pswPrimaryPassword.Password,
					this.m_cbPrimaryEncrypted.IsChecked.Value,
					m_txtSecondaryIPAddr.Text,
					String.IsNullOrEmpty(this.m_txtSecondaryMailPort.Text) ? 0 : Convert.ToInt32(this.m_txtSecondaryMailPort.Text),
					this.m_txtSecondaryUsername.Text,
					this.m_pswSecondaryPassword.Password,
					this.m_cbSecondaryEncrypted.IsChecked.Value,
					this.m_txtFrom.Text, 
					this.m_txtToTest.Text);

				// Busy state is set here and cleared only when the result handler runs.
				UIController.GetInstance().NotifyBusyState(true);
			}
		}

		/// <summary>
		/// FAIL and INVALID show the error text and OK shows the success text. Any other status
		/// leaves the message as it was, but still unsubscribes and ends the busy state.
		/// </summary>
		void System_TestMailServerResult(IonAPIResult result)
		{
			if (result.ResultStatus == ION_API_RESULT_STATUS.FAIL || result.ResultStatus == ION_API_RESULT_STATUS.INVALID)
			{
				this.m_lbTestInfo.Text = Strings.CFG_SECTION_SYSTEM_ERROR_MAIL_SERVER;
			}
			else if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				this.m_lbTestInfo.Text = Strings.CFG_SECTION_SYSTEM_SUCCESS_MAIL_SERVER;
			}

			// Removing a freshly created delegate works because delegate equality compares the
			// target object and method, not the instance.
			IonAPIController.GetInstance().System.TestMailServerResult -= new IonAPIDispatcher_ResultHandler(System_TestMailServerResult);
			UIController.GetInstance().NotifyBusyState(false);
		}

		/// <summary>
		/// Runs on user picks and on programmatic selection. Fields are rewritten only when the
		/// host differs from the preset address, so a matching host keeps its port and encryption
		/// setting. For example, choosing the gmail preset over an empty host sets
		/// "smtp.gmail.com", port "587" and unchecks encryption.
		/// </summary>
		private void m_comboPrimaryServer_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var item = this.m_comboPrimaryServer.SelectedItem as ComboBoxItem;
			var data = item.Tag as MailInfo;
			if (String.Compare(this.m_txtPrimaryIPAddr.Text, data.ServerAddress, StringComparison.OrdinalIgnoreCase) != 0)
			{
				this.m_txtPrimaryIPAddr.Text = data.ServerAddress;
				this.m_txtPrimaryMailPort.Text = data.ServerPort.ToString();
				this.m_cbPrimaryEncrypted.IsChecked = false;
			}
		}

		/// <summary>
		/// Same logic as the primary handler, applied to the secondary server's fields.
		/// </summary>
		private void m_comboSecondaryServer_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ComboBoxItem item = this.m_comboSecondaryServer.SelectedItem as ComboBoxItem;
			MailInfo data = item.Tag as MailInfo;
			if (String.Compare(this.m_txtSecondaryIPAddr.Text, data.ServerAddress, StringComparison.OrdinalIgnoreCase) != 0)
			{
				this.m_txtSecondaryIPAddr.Text = data.ServerAddress;
				this.m_txtSecondaryMailPort.Text = data.ServerPort.ToString();
				this.m_cbSecondaryEncrypted.IsChecked = false;
			}
		}
	}
}
