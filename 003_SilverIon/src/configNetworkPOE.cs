/*
 * Editor for one network interface named by componentName, binding a DHCP server check box and
 * IPv4 address and mask boxes to attributes under that name. When parameters are retrieved it
 * shows the interface's name attribute. Before a configuration set it checks the entered address
 * and mask against the other interfaces and reports a conflict through the errors list and field
 * highlighting.
 */
using SilverIon.Helpers;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public partial class ConfigNetworkPOE : UserControl
    {
        /// <summary>
        /// Attribute prefix for this interface; the validation loop also compares it against
        /// "system.networkinterface_N" to skip itself.
        /// </summary>
        string m_ComponentName;

        public ConfigNetworkPOE(string componentName)
        {
            InitializeComponent();

            m_ComponentName = componentName;

            x_IPAddrTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_IPV4_IPADDR;
            x_SubnetTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_IPV4_SUBNET;
            x_DHCPServerEnabledCheckBox.Content = SilverIon.Resources.Strings.CFG_SECTION_NET_DHCP_SERVER_ENABLED;

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_DHCPServerEnabledCheckBox, m_ComponentName + ".dhcpserverenabled", "True", "False");
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(x_IPAddrTextBox, m_ComponentName + ".ipaddressv4", IonAPIConfigUIElement.ParameterType.IPADDRESS);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(x_SubnetTextBox, m_ComponentName + ".subnetmaskv4", IonAPIConfigUIElement.ParameterType.IPADDRESS);

            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);

            UIController.GetInstance().Configuration.BeforeConfigSet += new UIController_BeforeConfigSet_EventHandler(Configuration_BeforeConfigSet);
        }

        /// <summary>
        /// Only a paramlist result updates the label, and only when it contains this interface's
        /// name attribute; other results are ignored.
        /// </summary>
        void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlistResult = result as IonAPIResult_Paramlist;

            if (paramlistResult != null)
            {
                IonAPIAttribute value = null;
                value = paramlistResult.Attribute(m_ComponentName + ".name");
                if (value != null)
                {
                    x_InterfaceNameTextBlock.Text = value.Value;
                }
            }
        }

        private void x_DHCPServerEnabledCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (x_DHCPServerEnabledCheckBox.IsChecked == true)
            {
                x_SubnetTextBox.IsEnabled = false;
                x_SubnetTextBox.Text = "255.255.255.0";
            }
            else
            {
                x_SubnetTextBox.IsEnabled = true;
            }
        }

        /// <summary>
        /// Marks the entry invalid if either text fails to parse or if another interface shares the
        /// same address or the same network address as derived by
        /// IPAddressExtensions.GetNetworkAddress.
        /// </summary>
        void Configuration_BeforeConfigSet(Dictionary<string, string> changeList, List<bool> errors)
        {
            bool invalid = false;

            // Is the IPAddress valid?
            try
            {
                IPAddress addr = IPAddress.Parse(x_IPAddrTextBox.Text);
                IPAddress mask = IPAddress.Parse(x_SubnetTextBox.Text);
                IPAddress networkaddr = IPAddressExtensions.GetNetworkAddress(addr, mask);
                
                // Indices 1 to 10 are checked, skipping this one; for "system.networkinterface_2"
                // that means interfaces 1 and 3 to 10.
                for (int i = 1; i <= 10; i++)
                {
                    if (m_ComponentName != ("system.networkinterface_" + i))
                    {
                        IonAPIAttribute ipaddress = IonAPIConfiguration.Attribute(("system.networkinterface_" + i) + ".ipaddressv4");
                        IonAPIAttribute subnetmask = IonAPIConfiguration.Attribute(("system.networkinterface_" + i) + ".subnetmaskv4");
                        if (ipaddress != null && ipaddress.Value != "0.0.0.0")
                        {
                            // Any exception in this block, including a failure to parse another
                            // interface's stored address or mask, lands in the catch and marks the
                            // entry invalid.
                            IPAddress addratindex = IPAddress.Parse(ipaddress.Value);
                            IPAddress maskatindex = IPAddress.Parse(subnetmask.Value);
                            IPAddress networkaddratindex = IPAddressExtensions.GetNetworkAddress(addratindex, maskatindex);
                            if (addr.Equals(addratindex))
                            {
                                invalid = true;
                            }
                            if (networkaddr.Equals(networkaddratindex))
                            {
                                invalid = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                invalid = true;
            }

            // A single true in errors signals the failure; only fields that appear in changeList
            // are highlighted, so the highlight list can be empty while the error still counts.
            if (invalid)
            {
                List<string> elementsToHighlight = new List<string>();
                errors.Add(true);
                if (changeList.ContainsKey(m_ComponentName + ".ipaddressv4"))
                {
                    elementsToHighlight.Add(m_ComponentName + ".ipaddressv4");
                }
                if (changeList.ContainsKey(m_ComponentName + ".subnetmaskv4"))
                {
                    elementsToHighlight.Add(m_ComponentName + ".subnetmaskv4");
                }
                UIController.GetInstance().Configuration.HighlightUIElement(elementsToHighlight, true);
            }

        }
    }
}
