/*
 * Binds browser UI controls to named device configuration attributes and drives configuration
 * reads, writes, saves and resets through the Configuration object of an IonAPIController, passing
 * results on to subscribers through events. Each registration wraps a control in an
 * IonAPIConfigUIElement kept in one list that name-based helpers search. Start must run first,
 * because results arrive only through the handlers it subscribes. A save runs in two phases:
 * ordinary parameters are set and saved first, and the network-affecting ones are held back and
 * sent only after that succeeds, after which the user is shown a redirect to the device's new
 * address. m_HasConfigModified records whether unsaved edits exist and gates both cancel and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using SilverIon.Resources;

using System.Text;
using System.Windows.Browser;
namespace SilverIon
{
	public class UIController_Config
	{
		#region Declaration
		/// <summary>
		/// Supplies the Configuration object whose calls and result events this class uses, and the
		/// base URL behind Uri.
		/// </summary>
		private IonAPIController			m_IonApi;
		/// <summary>
		/// Registry searched linearly; name lookups return the first match, so a second
		/// registration for the same attribute is reached only by methods that also match the
		/// control or scan every entry.
		/// </summary>
		private List<IonAPIConfigUIElement>	m_ConfigUIElements;
		/// <summary>
		/// Set by NotifyConfigModified for active elements and cleared by CancelConfig, by a
		/// successful save with no pending network phase, or once the network phase completes.
		/// </summary>
		private Boolean						m_HasConfigModified;
		/// <summary>
		/// True while the second-phase Setparams call is in flight; Configuration_SetparamsResult
		/// then redirects instead of calling Saveparams.
		/// </summary>
		private Boolean						m_SavingNetworkingConfig;
		/// <summary>
		/// Last system.datetime value reported by an active element.
		/// </summary>
		private String						m_SavedDateTime;


		/// <summary>
		/// Network-affecting changes split off by SaveConfig; they are cleared on cancel, on a
		/// failed save, or after the network phase has been sent.
		/// </summary>
		private Dictionary<String, String>	m_SecondPhaseChangeList = new Dictionary<String, String>();

		#endregion

		/// <summary>
		/// Only stores the controller; no result handler is subscribed until Start runs.
		/// </summary>
		public UIController_Config(IonAPIController apiController)
		{
			m_IonApi = apiController;
			m_ConfigUIElements = new List<IonAPIConfigUIElement>();
		}
		
		#region Events
		
		public event UIController_ConfigModified_EventHandler ConfigModified;
		public event IonAPIDispatcher_ResultHandler PreConfigParamsRetrieved;
		public event IonAPIDispatcher_ResultHandler PostConfigParamsRetrieved;
		public event IonAPIDispatcher_ResultHandler ConfigSchemaRetrieved;
		public event IonAPIDispatcher_ResultHandler ConfigParamsRetrieved;
		public event UIController_BeforeConfigSet_EventHandler BeforeConfigSet;
		public event UIController_AfterConfigSet_EventHandler AfterConfigSet;
		public event UIController_AfterBatchConfig_EventHandler AfterBatchConfig;
		public event UIController_AfterConfigSave_EventHandler AfterConfigSave;
		public event UIController_BeforeConfigSave_EventHandler BeforeConfigSave;
		public event UIController_ConfigCancel_EventHandler ConfigCancel;
		public event UIController_NetworkConfigChanged_EventHandler NetworkConfigChanged;
		public event UIController_ConfigModifiedRebootRequired_EventHandler ConfigModifiedRebootRequired;
		public event UIController_ConfigModifiedLogoutRequired_EventHandler ConfigModifiedLogoutRequired;

		#endregion
		
		#region UIElements registration for configuration
		/// <summary>
		/// Each registration method returns the new wrapper, or null without registering anything
		/// when the control or attribute name is null.
		/// </summary>
		public IonAPIConfigUIElement RegisterUIElement_PasswordBox(PasswordBox uiElement, String attributeName, IonAPIConfigUIElement.ParameterType paramType)
		{
			if (uiElement != null && attributeName != null)
			{

				// Create new UI element object
				IonAPIConfigUIElement newUIElement = new IonAPIConfigUIElement(this, attributeName, uiElement, paramType);

				// Add new UI element in list
				m_ConfigUIElements.Add(newUIElement);

				return newUIElement;
			}			
			return null;
		}

		
		/// <summary>
		/// A radio group is passed as the StackPanel that holds it, together with its map of
		/// possible values.
		/// </summary>
		public IonAPIConfigUIElement RegisterUIElement_RadioButton(StackPanel uiElement, String attributeName, Dictionary<String, String> possibleValuesMap)
		{
			if (uiElement != null && attributeName != null)
			{
				

				// Create new UI element object
				IonAPIConfigUIElement newUIElement = new IonAPIConfigUIElement(this,attributeName, uiElement, possibleValuesMap);

				// Add new UI element in list
				m_ConfigUIElements.Add(newUIElement);

				return newUIElement;
			}			
			return null;
		}

		public IonAPIConfigUIElement RegisterUIElement_TextBox(TextBox uiElement, String attributeName, IonAPIConfigUIElement.ParameterType paramType)
		{
			
			if (uiElement != null && attributeName != null)
			{

				// Create new UI element object
				IonAPIConfigUIElement newUIElement = new IonAPIConfigUIElement(this, attributeName, uiElement, paramType);

				// Add new UI element in list
				m_ConfigUIElements.Add(newUIElement);

				return newUIElement;
			}			
			return null;
		}
		
		/// <summary>
		/// The shorter overloads default the value map to null and displaying possible values to
		/// true.
		/// </summary>
		public IonAPIConfigUIElement RegisterUIElement_TextBlock(TextBlock uiElement, String attributeName)
		{
			return RegisterUIElement_TextBlock(uiElement, attributeName, null ,true);
		}			
		
		public IonAPIConfigUIElement RegisterUIElement_TextBlock(TextBlock uiElement, String attributeName, bool dsplayPossibleValues)
		{
			return RegisterUIElement_TextBlock(uiElement, attributeName, null ,dsplayPossibleValues);
		}			

		public IonAPIConfigUIElement RegisterUIElement_TextBlock(TextBlock uiElement, String attributeName, Dictionary<String, String> possibleValuesMap)
		{
			return RegisterUIElement_TextBlock(uiElement, attributeName, possibleValuesMap ,true);
		}			
	
		public IonAPIConfigUIElement RegisterUIElement_TextBlock(TextBlock uiElement, String attributeName, Dictionary<String, String> possibleValuesMap, bool dsplayPossibleValues)
		{

			if (uiElement != null && attributeName != null)
			{
				// Create new UI element object
				IonAPIConfigUIElement newUIElement = new IonAPIConfigUIElement(this, attributeName, uiElement, possibleValuesMap, dsplayPossibleValues);

				// Add new UI element in list
				m_ConfigUIElements.Add(newUIElement);

				return newUIElement;
			} 
			return null;
		}
		
		/// <summary>
		/// All four arguments must be non-null; the two strings are the values the checkbox writes
		/// when checked and unchecked.
		/// </summary>
		public IonAPIConfigUIElement RegisterUIElement_CheckBox(CheckBox uiElement, String attributeName, String assocValue, String deassocValue)
		{
			if (uiElement != null && attributeName != null && assocValue != null && deassocValue != null)
			{
				// Create new UI element object
				IonAPIConfigUIElement newUIElement = new IonAPIConfigUIElement(this, attributeName, uiElement, assocValue, deassocValue);

				// Add new UI element in list
				m_ConfigUIElements.Add(newUIElement);

				return newUIElement;
			}			
			return null;
		}

		public IonAPIConfigUIElement RegisterUIElement_ComboBox(ComboBox uiElement, String attributeName, Dictionary<String, String> possibleValuesMap)
		{
			if (uiElement != null && attributeName != null)
			{

				// Create new UI element object
				IonAPIConfigUIElement newUIElement = new IonAPIConfigUIElement(this,attributeName, uiElement, possibleValuesMap);

				// Add new UI element in list
				m_ConfigUIElements.Add(newUIElement);

				return newUIElement;
			}			
			return null;
		}

	
		/// <summary>
		/// Returning right after Remove matters, because changing a List while foreach enumerates
		/// it throws on the next iteration.
		/// </summary>
		public void UnRegisterUIElement(UIElement uiElement, String attributeName)
		{
			foreach (IonAPIConfigUIElement element in m_ConfigUIElements)
			{
				if ((element.AttributeName == attributeName) && (element.IsSameUIElement(uiElement)))
				{
					m_ConfigUIElements.Remove(element);
					return;
				}
			}
		}
		
		/// <summary>
		/// An unregistered attribute yields false here, and the name-based setters below silently
		/// do nothing for it.
		/// </summary>
		public Boolean HasChanged(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			return (uiElement != null) && (uiElement.HasChanged);
		}

		public Boolean IsActive(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			return (uiElement != null) && (uiElement.IsActive);
		}
		
		public void ActivateUIElement(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.IsActive = true;
		}
		
		public void DeactivateUIElement(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.IsActive = false;
		}

		/// <summary>
		/// The lookup uses attribute.Name, so attribute must not be null.
		/// </summary>
		public void SetOriginalValue(IonAPIAttribute attribute)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attribute.Name);
			if (uiElement != null)
				uiElement.OriginalValue = attribute;
		}
		
		public void SetTextBoxValue(String attributeName, String value)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.SetTextBoxValue(value);
		}
		
		public void SetPossibleValue(String attributeName, int min, int max)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.SetPossibleValue(min, max);
		}
		
		public void SuspendLayout(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.SuspendLayout();
		}
		
		public void ResumeLayout(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.ResumeLayout();
		}
		
		public void ShowUIElement(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.IsVisible = true;
		}
		
		public void HideUIElement(String attributeName)
		{
			IonAPIConfigUIElement uiElement = GetUIElement(attributeName);
			if (uiElement != null)
				uiElement.IsVisible = false;
		}
		
		/// <summary>
		/// Matches both name and control, so only that exact registration is initialized.
		/// </summary>
		public void InitializeValue(UIElement uiElement, String attributeName)
		{
			foreach (IonAPIConfigUIElement element in m_ConfigUIElements)
			{
				if ((element.AttributeName == attributeName) && (element.IsSameUIElement(uiElement)))
				{
					element.InitializeValue();
					return;
				}
			}
		}

		public String Uri
		{
			// GetRedirectUri builds its candidate addresses from this string.
			get { return m_IonApi.Configuration.BaseUrl.ToString(); }
		}

		public String SavedDateTime
		{
			get { return m_SavedDateTime; }
			set { m_SavedDateTime = value; }
		}
	

		#endregion

		#region High-level operation on configuration
		
		/// <summary>
		/// Calling Start twice subscribes each handler twice, so every result would be handled
		/// twice; Stop removes one subscription of each.
		/// </summary>
		public void Start()
		{
			// Subscribe results handlers
			m_IonApi.Configuration.ParamlistResult += Configuration_ParamlistResult;
			m_IonApi.Configuration.SetparamsResult += Configuration_SetparamsResult;
			m_IonApi.Configuration.SaveparamsResult += Configuration_SaveparamsResult;
			m_IonApi.Configuration.ResetResult += Configuration_ResetResult;
			m_IonApi.Configuration.SchemaResult += Configuration_SchemaResult;
			
		}
		
		public void Stop()
		{
			// Unsubscribe results handlers
			m_IonApi.Configuration.ParamlistResult -= Configuration_ParamlistResult;
			m_IonApi.Configuration.SetparamsResult -= Configuration_SetparamsResult;
			m_IonApi.Configuration.SaveparamsResult -= Configuration_SaveparamsResult;
			m_IonApi.Configuration.ResetResult -= Configuration_ResetResult;
			m_IonApi.Configuration.SchemaResult -= Configuration_SchemaResult;
		}
		
		public void ResetStatusMessage()
		{
			// Raises AfterConfigSave as a success with an empty message and the pending-network
			// flag set, leaving all state as it is.
			AfterConfigSave(true, String.Empty,true);
		}
		
		public void NotifyConfigModified(IonAPIConfigUIElement element, bool isActive)
		{
			// Calls for inactive elements are ignored entirely. For a network-affecting attribute,
			// subscribers get a warning text, which may be empty.
			if (isActive && IsSpecialNetworkConfig(element.AttributeName))
			{
				// Turning DHCP on clears the static address, mask, gateway, DNS and domain fields;
				// all six attributes must be registered, since GetUIElement returns null
				// otherwise.
				if (element.AttributeName == "system.dhcpv4enabled" && Convert.ToBoolean(element.Value))
				{
					GetUIElement("system.ipaddressv4").ResetValue();
					GetUIElement("system.subnetmaskv4").ResetValue();
					GetUIElement("system.gatewayv4").ResetValue();
					GetUIElement("system.primarydnsv4").ResetValue();
					GetUIElement("system.secondarydnsv4").ResetValue();
					GetUIElement("system.defaultdomainname").ResetValue();
				}
				NetworkConfigChange(GetSpecialNetworkConfigWarningMessage());
			}

			if (isActive && element.AttributeName == "system.datetime")
			{
				SavedDateTime = Convert.ToString(element.Value);
			}

			// Keeps accepthttpsonly active exactly when usehttps is true; that attribute must be
			// registered.
			if (isActive && element.AttributeName == "webserver.usehttps")
			{
				if (!Convert.ToBoolean(element.Value))
				{ 
					GetUIElement("webserver.accepthttpsonly").IsActive = false;
				}
				else
				{
					GetUIElement("webserver.accepthttpsonly").IsActive = true;
				}
			}


			if (isActive)
			{
				App.Log(String.Format("NotifyConfigModified: {0} - isActive: {1}, m_HasConfigModified: {2}", element.AttributeName, isActive, m_HasConfigModified));
				m_HasConfigModified = true;
				// Subscriber exceptions are swallowed so a faulty listener cannot undo the
				// modified flag just set.
				if (ConfigModified != null)
				{
					try 
					{
						ConfigModified(element.AttributeName);
					}
					catch (Exception) { }
				}
			}
		}

		#region High-Level operation - Get

		public void GetConfigurationSchema()
		{
			// Each get sets the busy state; the matching result handler clears it.
			UIController.GetInstance().NotifyBusyState(true);

			m_IonApi.Configuration.ConfigurationSchema();
		}

		public void GetAllConfig()
		{
			UIController.GetInstance().NotifyBusyState(true);
			// "*" asks for every component; the null token sends the result to the public events.
			m_IonApi.Configuration.Paramlist("*", null);			
		}
		
		/// <summary>
		/// A string token is not an IonAPIDispatcher_ResultHandler, so
		/// Configuration_ParamlistResult treats the result like a public one.
		/// </summary>
		public void GetConfigForComponent(String component, String privateToken)
		{
			UIController.GetInstance().NotifyBusyState(true);
			m_IonApi.Configuration.Paramlist(component, privateToken);			
		}

		public void GetConfigForComponent(String component)
		{
			UIController.GetInstance().NotifyBusyState(true);
			m_IonApi.Configuration.Paramlist(component, null);
		}
		
		/// <summary>
		/// The delegate travels as the private token and alone receives the result; the public
		/// retrieval events are not raised.
		/// </summary>
		public void GetPrivateConfig(String component, IonAPIDispatcher_ResultHandler privateDelegate)
		{
			UIController.GetInstance().NotifyBusyState(true);
			m_IonApi.Configuration.Paramlist(component, privateDelegate);
		}
	
		#endregion

		#region Conig Set
		/// <summary>
		/// Runs the validation subscribers only when edits exist. An exception marks the
		/// configuration invalid: failure is reported and the exception text returned. An empty
		/// string means nothing was rejected.
		/// </summary>
		public String BeforeSavingConfig()
		{
			if (m_HasConfigModified)
			{

				try
				{
					BeforeConfigSave();
				} 
				catch (Exception invalidConfig)
				{
					SaveParamsResult(false, SilverIon.Resources.Strings.CFG_SET_OP_ERROR_INVALID);
					return invalidConfig.ToString();
				}
			}
			return String.Empty;
		}

		public void SetVolatileConfig(Dictionary<String, String> changeList)
		{
			// Sets values without saving; Configuration_SetparamsResult checks the token and takes
			// no save step for it. An empty list does nothing.
			SetParams(changeList, false);
		}

		#endregion
		#region High-Level operation - Save

		public void SaveConfig()
		{
			SaveConfig(false);
		}
		
		public void SaveConfig(Boolean forceSave)
		{
			UIController.GetInstance().NotifyBusyState(true);
				
			// With nothing modified and no force flag, success is reported at once without calling
			// the device.
			if (m_HasConfigModified | forceSave)
			{
				Dictionary<String, String> firstPhaseChangeList = new Dictionary<String, string>();
				List<bool> errors = new List<bool>();

				if (BeforeConfigSet != null)
				{
					try
					{
						// Subscribers fill the change list and add to errors to veto the save; an
						// exception counts as one error.
						BeforeConfigSet(firstPhaseChangeList, errors);
					}
					catch (Exception)
					{
						errors.Add(true);
					}
				}
				
				if (errors.Count == 0)
				{
					// Iterating over a copy of the keys allows removing entries inside the loop.
					// Example: {webserver.port=8080, system.name=x} sends system.name now and
					// holds webserver.port for the second phase.
					foreach (String key in new List<String>(firstPhaseChangeList.Keys))
					{
						if (IsSpecialNetworkConfig(key))
						{
							m_SecondPhaseChangeList.Add(key, firstPhaseChangeList[key]);
							firstPhaseChangeList.Remove(key);
						}
					}
					// Cleared so the first phase's Setparams result leads to Saveparams rather
					// than a redirect.
					m_SavingNetworkingConfig = false;
					// If every change was network-affecting, the list is empty and SetParams
					// reports success directly, which starts the second phase.
					SetParams(firstPhaseChangeList, true);
				} 
				else 
				{
					SaveParamsResult(false, SilverIon.Resources.Strings.CFG_SET_OP_ERROR_INVALID);
				}			
			} 
			else 
			{
				SaveParamsResult(true, "");
			}
		}
		#endregion
		
		#region Batch Config
		public void BatchConfig(String batchParam, String value)
		{
			try
			{
				// Any exception from subscribers is swallowed, including the one raised when there
				// are none.
				AfterBatchConfig(batchParam, value);
			}
			catch{}		
		}

		#endregion

		#region High-Level operation - Cancel

		public void CancelConfig()
		{
			// Only acts when edits exist: drops pending network changes and lets subscribers
			// restore their controls.
			if (m_HasConfigModified)
			{
				m_HasConfigModified = false;
				m_SecondPhaseChangeList.Clear();
				if (ConfigCancel != null)
				{
					try	{ ConfigCancel(); } catch (Exception){}
				}
			}
		}

		#endregion

		#region Network Config
		/// <summary>
		/// This and the two notifiers below only relay to subscribers and swallow their exceptions.
		/// </summary>
		public void NetworkConfigChange(String message)
		{
			if (NetworkConfigChanged != null)
			{
				try { NetworkConfigChanged(message); } 
				catch (Exception){}
			}
		}


		#endregion

		#region Reboot/Logout Event Nitification
		public void NotifyConfigModifiedRebootRequired()
		{
			if (ConfigModifiedRebootRequired != null)
			{
					try {	ConfigModifiedRebootRequired();	}
					catch (Exception) {}
			}
		}

		public void NotifyConfigModifiedLogOutRequired(int LogoutTime)
		{
			if (ConfigModifiedLogoutRequired != null)
			{
				try { ConfigModifiedLogoutRequired(LogoutTime); }
				catch (Exception) { }
			}
		}

		#endregion

		#endregion
		
		#region Low-Level operation

		public void Reset(bool toFactory)
		{
			UIController.GetInstance().NotifyBusyState(true);
			// The outcome is handled by Configuration_ResetResult, which navigates the page.
			m_IonApi.Configuration.Reset(toFactory);
		}
		
		public void HighlightUIElement(List<String>Elements, bool state)
		{
			// Scans every registration, so all controls bound to a listed attribute are
			// highlighted, unlike the first-match name helpers.
			for (int i = 0; i < m_ConfigUIElements.Count; i++)
			{
				if (Elements.Contains(m_ConfigUIElements[i].AttributeName))
				{
					m_ConfigUIElements[i].HighlightControl(state);
				}
			}
		}
		#endregion
		
		#region Private Event Handlers


		/// <summary>
		/// Clears busy first. A delegate token receives the result alone; otherwise the Pre, main
		/// and Post events fire in that order. Each subscriber exception is shown and rethrown, so
		/// a failing Pre subscriber stops the later events.
		/// </summary>
		private void Configuration_ParamlistResult(IonAPIResult result)
		{
			// Notify UIController that data retrieving has been completed
			UIController.GetInstance().NotifyBusyState(false);

			IonAPIDispatcher_ResultHandler privateToken = result.PrivateToken as IonAPIDispatcher_ResultHandler;
			if (privateToken != null)
			{
				try
				{
					privateToken(result);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.ToString());
					throw;
				}
			}
			else
			{
                if (PreConfigParamsRetrieved != null)
                {
                    try
                    {
                        PreConfigParamsRetrieved(result);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.ToString());
                        throw;
                    }
                }

				// Notify all registered UIModules
				if (ConfigParamsRetrieved != null)
				{
					try
					{
						ConfigParamsRetrieved(result);
					}
					catch (Exception e)
					{
						MessageBox.Show(e.ToString());
						throw;
					}
				}

                if (PostConfigParamsRetrieved != null)
                {
                    try
                    {
                        PostConfigParamsRetrieved(result);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.ToString());
                        throw;
                    }
                }
			}
		}
		
		private void Configuration_SetparamsResult(IonAPIResult result)
		{
			//If triggered by Config Save
			if ((Boolean)result.PrivateToken)
			{
				// A failed set ends the save; SaveParamsResult also drops any pending network
				// phase.
				if (result.CallStatus != ION_API_CALL_STATUS.COMPLETED || result.ResultStatus != ION_API_RESULT_STATUS.OK)
				{
					SaveParamsResult(false, SilverIon.Resources.Strings.CFG_SET_OP_ERROR);			
					return;
				}

				// AfterConfigSet subscribers may add to errors to report a partial failure.
				List<bool> errors = new List<bool>();

				// Notify all registered UIModules
				if (AfterConfigSet != null)
				{
					try
					{
						AfterConfigSet(result, errors);

					}
					catch (Exception)
					{
						errors.Add(true);
					}
				}


				if (errors.Count == 0)
				{
					// In the first phase the settings are committed with Saveparams, whose result
					// arrives in Configuration_SaveparamsResult. In the network phase no
					// Saveparams call is made; state is cleared and the user is redirected.
					if (!m_SavingNetworkingConfig)
						m_IonApi.Configuration.Saveparams();
					else
					{
						m_HasConfigModified = false;
						m_SecondPhaseChangeList.Clear();
						String host = HtmlPage.Document.DocumentUri.Host;
						// A page opened through localhost or 127.0.0.x gets a redirect with no
						// addresses and a 5 countdown; otherwise candidate addresses for
						// interfaces 1 to 4 are offered.
						if (host == "localhost" || host.StartsWith("127.0.0."))
						{
							Redirect redirect = new Redirect(null, null, null, null, true);
							redirect.RedirectCountdown = 5;
							redirect.Show();
						}
						else
						{
							Redirect redirect = new Redirect(GetRedirectUri(1), GetRedirectUri(2), GetRedirectUri(3), GetRedirectUri(4),false);
							redirect.Show();
						}
						UIController.GetInstance().NotifyBusyState(false);
						// The UI controller is stopped once the redirect dialog is up.
						UIController.GetInstance().Stop();
					} 
				} 
				else 
				{
					SaveParamsResult(false, SilverIon.Resources.Strings.CFG_SAVE_OP_ERROR_PARTIAL);
				}
			}
		}
		
		/// <summary>
		/// Success goes through SaveParamsResult, which also starts the network phase if changes
		/// are pending.
		/// </summary>
		private void Configuration_SaveparamsResult(IonAPIResult result)
		{
			if (result.CallStatus != ION_API_CALL_STATUS.COMPLETED || result.ResultStatus != ION_API_RESULT_STATUS.OK)
			{
				SaveParamsResult(false, SilverIon.Resources.Strings.CFG_SAVE_OP_ERROR);			
				return;
			}
			// Notify all registered UIModules
			SaveParamsResult(true, SilverIon.Resources.Strings.CFG_SET_OP_SUCCESS);
		}
		

		private void Configuration_ResetResult(IonAPIResult result)
		{
			UIController.GetInstance().NotifyBusyState(false);
			bool portChange = false;
			
			UriBuilder uriBuilder = new UriBuilder(HtmlPage.Document.DocumentUri);
			if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				if (uriBuilder.Scheme == "https")
				{
					if (uriBuilder.Port != 443)
					{
						portChange = true;
						uriBuilder.Port = 443;
					}
				}
				else
				{
					if (uriBuilder.Port != 80)
					{
						portChange = true;
						uriBuilder.Port = 80;
					}
				}
			}


			if (portChange)
			{
				String host = HtmlPage.Document.DocumentUri.Host;
				if (host == "localhost" || host.StartsWith("127.0.0."))
				{
					Redirect redirect = new Redirect(null, null, null, null, true);
					redirect.RedirectCountdown = 5;
					redirect.Show();
				}
				else
				{
					Redirect redirect = new Redirect(GetRedirectUri(1), GetRedirectUri(2), GetRedirectUri(3), GetRedirectUri(4), false);
					redirect.Show();
				}
			} else {
				HtmlPage.Window.Navigate(uriBuilder.Uri);
			}
		}

		/// <summary>
		/// Clears busy, then raises ConfigSchemaRetrieved; a subscriber exception is shown and
		/// rethrown.
		/// </summary>
		private void Configuration_SchemaResult(IonAPIResult result)
		{
			// Notify UIController that data retrieving has been completed
			UIController.GetInstance().NotifyBusyState(false);

            if (ConfigSchemaRetrieved != null)
            {
                try
                {
                    ConfigSchemaRetrieved(result);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                    throw;
                }
            }
		}
		
		#endregion

		#region Private Method

		/// <summary>
		/// Each pair becomes one "key=value" line, both passed through StringUtility.ToXml.
		/// Example: {a=1, b=2} gives "a=1" and "b=2" on separate lines. The save flag travels with
		/// the call and comes back as the result's token.
		/// </summary>
		private void SetParams(Dictionary<String, String> changeList, bool save)
		{
			if (changeList.Count > 0)
			{
				StringBuilder paramList = new StringBuilder();
				foreach (KeyValuePair<String, String> pair in changeList)
				{
					paramList.AppendLine(StringUtility.ToXml(pair.Key) + "=" + StringUtility.ToXml(pair.Value));
				}
				m_IonApi.Configuration.Setparams(paramList.ToString(), save);
			} 
			else if (save)
			{
				SaveParamsResult(true, "");
			}
		}
		
		/// <summary>
		/// Common end point of every save attempt: clears busy, reports to AfterConfigSave, and
		/// when network changes are pending either sends them as the second phase on success or
		/// drops them on failure.
		/// </summary>
		private void SaveParamsResult(Boolean success, String message)
		{
			UIController.GetInstance().NotifyBusyState(false);

			//In case of success, only if all networking changes are done need to notify main page we no longer has changes.
			if (success && (m_SecondPhaseChangeList.Count == 0) )
				m_HasConfigModified = false; 

			if (AfterConfigSave !=null)
			{
				try
				{
					if (m_SecondPhaseChangeList.Count > 0)
					{
						AfterConfigSave(success, message,true); 
						if (success)
						{
							m_SavingNetworkingConfig = true;
							SetParams(m_SecondPhaseChangeList, true); 
						} else {
							m_SecondPhaseChangeList.Clear();
						}
					} else
					{
					   AfterConfigSave(success, message,false); 
					}
				}
				catch (Exception){}
			}
			
		}

		#endregion

		#region Private Helper Methods
		/// <summary>
		/// Network-affecting names are a fixed list plus anything starting with
		/// "system.networkinterface_". Example: "system.networkinterface_2.gatewayv4" is true,
		/// "system.datetime" false.
		/// </summary>
		private Boolean IsSpecialNetworkConfig(String name)
		{

			if (name == "webserver.port"
				|| name == "webserver.sslport"
				|| name == "system.ipaddressv4"
				|| name == "system.gatewayv4"
				|| name == "system.subnetmaskv4"
				|| name == "webserver.authenticationmode"
                || name == "system.dhcpv4enabled"
                || name == "system.primarydnsv4"
				|| name == "system.secondarydnsv4")
			{
				return true;
			}

            if (name.StartsWith("system.networkinterface_"))
            {
                return true;
            }

			return false;
		}

		/// <summary>
		/// A DHCP change takes precedence and picks the DHCP wording when DHCP is on; otherwise the
		/// first changed attribute in the order below gives the general warning, and none gives an
		/// empty string.
		/// </summary>
		private String GetSpecialNetworkConfigWarningMessage()
		{

			IonAPIConfigUIElement element = GetUIElement("system.dhcpv4enabled");
			if (element != null && element.HasChanged)
			{
				if (Convert.ToBoolean(element.Value))
				{
					return SilverIon.Resources.Strings.CFG_WARNING_NETWORK_DHCP;
				}
				else
				{
					return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
				}
			}
	

			element = GetUIElement("system.networkinterface_1.ipaddressv4");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			element = GetUIElement("system.networkinterface_1.subnetmaskv4");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			element = GetUIElement("system.networkinterface_1.gatewayv4");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			element = GetUIElement("system.networkinterface_2.ipaddressv4");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			element = GetUIElement("system.networkinterface_2.subnetmaskv4");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			element = GetUIElement("system.networkinterface_2.gatewayv4");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			element = GetUIElement("webserver.port");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			element = GetUIElement("webserver.sslport");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}
			
			element = GetUIElement("webserver.authenticationmode");
			if (element != null && element.HasChanged)
			{
				return SilverIon.Resources.Strings.CFG_WARNING_NETWORK;
			}

			return String.Empty;
		}


		/// <summary>
		/// Linear search returning the first registration with that name, or null.
		/// </summary>
		private IonAPIConfigUIElement GetUIElement(String name)
		{
			foreach (IonAPIConfigUIElement uiElement in m_ConfigUIElements)
			{
				if (uiElement.AttributeName == name)
					return uiElement;
			}
			return null;			
		}
		
		private String GetRedirectUri(int interfaceId)
		{
			UriBuilder uriBuilder = new UriBuilder(Uri);
			String interfaceEx = interfaceId.ToString();

			IonAPIConfigUIElement element = GetUIElement("system.networkinterface_" + interfaceEx + ".enabled");
			if (element != null)
			{
				if (!Convert.ToBoolean(element.Value))
					return null;
			}

			element = GetUIElement("system.networkinterface_" + interfaceEx + ".dhcpv4enabled");
			if (element != null)
			{
				if (Convert.ToBoolean(element.Value))
					return String.Empty;
			}

			element = GetUIElement("system.networkinterface_" + interfaceEx + ".ipaddressv4");
			if (element != null)
			{
				String str = Convert.ToString(element.Value);
				uriBuilder.Host = str;
			}
			else {
				return String.Empty;
			}

			if (uriBuilder.Scheme == System.Uri.UriSchemeHttp)
			{


				element = GetUIElement("webserver.port");				
				if (element != null)
				{
					String str = Convert.ToString(element.Value);					
					// The stored port must be numeric text, or Convert.ToInt32 throws.
					uriBuilder.Port = Convert.ToInt32(str);
				}
			}

			if (uriBuilder.Scheme == System.Uri.UriSchemeHttps)
			{


				element = GetUIElement("webserver.sslport");
				if (element != null)
				{
					String str = Convert.ToString(element.Value);
					uriBuilder.Port = Convert.ToInt32(str);
				}
			}
			return uriBuilder.ToString();
		}

		#endregion
	}
}
