/*
 * Binds one display output's settings (connected flag, background color, resolution, overlay
 * visibility and selected view) to configuration keys formed from the component name passed to the
 * constructor. Outside design mode the constructor registers each control and subscribes to two
 * events. A retrieved parameter list rebuilds the resolution and view/sequence choice lists. A
 * configuration-change event naming this component re-requests its parameters. On a local host,
 * changing the resolution opens a modal DisplayOutputResolutionDialog with the previous and new
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigDisplayOutputCfg : UserControl
    {
        /// <summary>
        /// IDs below this value are views and IDs at or above it are sequences, numbered from zero;
        /// for example ID 1003 is shown as sequence 3.
        /// </summary>
        private const int MIN_VIEWSEQUENCE_ID = 1000;
        private string m_DisplayOutputComponent;
        /// <summary>
        /// Kept so the resolution choices, unknown at registration, can be replaced once a
        /// parameter list reports them.
        /// </summary>
        private IonAPIConfigUIElement m_DisplayResolutionUIElem;
		private IonAPIConfigUIElement m_SelectedViewUIElem;
		
        public ConfigDisplayOutputCfg(string componentName)
        {
            InitializeComponent();
            m_DisplayOutputComponent = componentName;
            
            if(!UIController.InDesignMode(this))
            {
                m_lblConnected.Text = Strings.CFG_SECTION_DISPLAYOUT_CONNECTED;
                m_lblBgColor.Text = Strings.CFG_SECTION_VIDEOOUT_BGCOLOR;
                m_lblResolution.Text = Strings.CFG_SECTION_DISPLAYOUT_RESOLUTION;
                m_lblOverlayVisibility.Text = Strings.CFG_SECTION_DISPLAYOUT_OVERLAYVISIBILITY;
                m_lblSelectedView.Text = Strings.CFG_SECTION_DISPLAYOUT_SELECTEDVIEW;
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkConnected, m_DisplayOutputComponent + ".connected", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboBgColor, m_DisplayOutputComponent + ".bgcolor", IonAPIConstants.POSSIBLE_VIDEOOUT_BGCOLORS);
                // Registered with no possible values; the list is filled in
                // Configuration_ConfigParamsRetrieved.
                m_DisplayResolutionUIElem = UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboResolution, m_DisplayOutputComponent + ".resolution", null);
				UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboOverlayVisibility, m_DisplayOutputComponent + ".overlayvisibility", IonAPIConstants.POSSIBLE_DISPLAYOUT_OVERLAYVISIBILITY);
				m_SelectedViewUIElem = UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboSelectedView, m_DisplayOutputComponent + ".selectedview", IonAPIConstants.POSSIBLE_DISPLAYOUT_SELECTEDVIEW);
				
				UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ConfigParamsRetrieved;
				UIController.GetInstance().System.EventsReceived += System_EventsReceived;
            }
        }
        
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramListResult = result as IonAPIResult_Paramlist;
            
            if (paramListResult != null)
            {
                IonAPIAttribute connected = paramListResult.Attribute(m_DisplayOutputComponent + ".connected");
                if (connected != null)
                {
                    // Convert.ToBoolean accepts "True" or "False" in any letter case and throws on
                    // any other non-null string.
                    m_chkConnected.IsChecked = Convert.ToBoolean(connected.Value);
                }

                IonAPIAttribute resolution = paramListResult.Attribute(m_DisplayOutputComponent + ".resolution");
                if (resolution != null && resolution.PossibleVals != null)
                {
                    Dictionary<string, string> resAndDescData = new Dictionary<string, string>();
                    // PossibleVals is comma-separated; "auto" is labelled "(Best Available)" and
                    // other entries show as themselves, so "auto,1920x1080" maps auto to "(Best
                    // Available)" and 1920x1080 to "1920x1080". A repeated entry overwrites its
                    // earlier map entry.
                    string[] resData = resolution.PossibleVals.Split(new char[] { ',' });
                    if (resData.Length > 0)
                    {
                        foreach (string res in resData)
                        {
                            if (res == "auto")
                            {
                                resAndDescData[res] = "(Best Available)";
                            }
                            else
                            {
                                resAndDescData[res] = res;
                            }
                        }

                        m_DisplayResolutionUIElem.SetPossibleValuesMap(resAndDescData);
                    }
                    else
                    {
                        m_DisplayResolutionUIElem.SetPossibleValuesMap(null);
                    }
                    
                }
				
				// Splitting each name on '_' and ':' puts the numeric ID in the second token,
				// which also becomes the map key; for example "view_1002" gives ID 1002, which is
				// at or above the threshold and is labelled as sequence 2.
				string[] viewAndSequenceComponents = paramListResult.ComponentNames("view_", true);
				if(viewAndSequenceComponents != null)
				{
					Dictionary<string, string> viewAndSequenceDescData = new Dictionary<string, string>();
					for(int i=0; i<viewAndSequenceComponents.Length; ++i)
					{
						string[] compNameTokens = viewAndSequenceComponents[i].Split(new char[] { '_', ':' });
						int viewOrSeqID = Convert.ToInt32(compNameTokens[1]);
						// A blank or whitespace name falls back to the number-only VIEW_X or
						// SEQUENCE_X formats.
						string viewOrSeqName = paramListResult.Attribute(viewAndSequenceComponents[i] + ".name").Value;
						if(String.IsNullOrWhiteSpace(viewOrSeqName))
						{
							if(viewOrSeqID < ConfigDisplayOutputCfg.MIN_VIEWSEQUENCE_ID)
								viewAndSequenceDescData[compNameTokens[1]] = String.Format(Strings.VIEW_X, viewOrSeqID);
							else viewAndSequenceDescData[compNameTokens[1]] = String.Format(Strings.SEQUENCE_X, viewOrSeqID - ConfigDisplayOutputCfg.MIN_VIEWSEQUENCE_ID);
						}
							
						else if(viewOrSeqID < ConfigDisplayOutputCfg.MIN_VIEWSEQUENCE_ID)
							viewAndSequenceDescData[compNameTokens[1]] = String.Format(Strings.VIEW_NAME_X, viewOrSeqID, viewOrSeqName);
						else viewAndSequenceDescData[compNameTokens[1]] = String.Format(Strings.SEQUENCE_NAME_X, viewOrSeqID - ConfigDisplayOutputCfg.MIN_VIEWSEQUENCE_ID, viewOrSeqName);
					}
					// Replaces the selectable views only when the parameter list contained view
					// components.
					m_SelectedViewUIElem.SetPossibleValuesMap(viewAndSequenceDescData);
				}
            }
        }

        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            // Only the first "configurationchange" event in the batch is examined, because the
            // loop breaks after it whether or not it matched.
            foreach (EventPart_Info ei in eventList)
            {
                if (ei.Type == "configurationchange")
                {
                    // Contains is a substring test on the event value, not an exact comparison
                    // with the component name.
                    if (ei.Value.Value.Contains(m_DisplayOutputComponent) == true)
                    {
                        // The ".*" suffix requests every parameter of this component, so all of
                        // its controls can be refreshed.
                        UIController.GetInstance().Configuration.GetConfigForComponent(m_DisplayOutputComponent + ".*");
                    }
                    break;
                }
            }
        }

        private void OnConnectedIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Whenever the checkbox becomes enabled it is disabled again, so the user can never
            // toggle it.
            if ((bool)e.NewValue)
            {
                m_chkConnected.IsEnabled = false;
            }
        }

        private void OnResolutionIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The resolution box is usable only while the connected box is checked; an unchecked
            // or indeterminate state disables it.
            m_cboResolution.IsEnabled = m_chkConnected.IsChecked == true;
        }

        private void OnResolutionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Requiring both a removed and an added item keeps the first selection, which replaces
            // nothing, from opening the dialog.
            if (e.RemovedItems.Count > 0 && e.AddedItems.Count > 0)
            {
                if (UIController.GetInstance().IsLocalHost)
                {
                    // Tag holds the resolution value rather than its display text, so "auto" is
                    // passed through unchanged.
                    string prevResolution = (e.RemovedItems[0] as ComboBoxItem).Tag as string;
                    string newResolution = (e.AddedItems[0] as ComboBoxItem).Tag as string;

                    ModalPopup modalPopup = new ModalPopup();
                    DisplayOutputResolutionDialog dodrd = new DisplayOutputResolutionDialog(modalPopup, m_DisplayOutputComponent, prevResolution, newResolution);
                    modalPopup.ShowModal(dodrd);
                }
            }
        }
    }
}
