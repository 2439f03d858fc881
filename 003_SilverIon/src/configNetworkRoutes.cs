/*
 * Each static route is stored as one attribute holding "dest;mask;gateway", kept in the registered
 * text boxes m_txtRoute1 and m_txtRoute2. When parameters are retrieved the combined strings are
 * split into three boxes per route, and every edit in those boxes writes the combined string back.
 * Edits with characters other than digits and dots are colored red but still written.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Text.RegularExpressions;

namespace SilverIon
{
    public partial class ConfigNetworkRoutes : UserControl
    {
        public ConfigNetworkRoutes()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_lblDest.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_DESTINATION;
                m_lblNetMask.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_NETMASK;
                m_lblGateway.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_GATEWAY;
                m_lblRoute1.Text = string.Format(SilverIon.Resources.Strings.CFG_SECTION_NET_ROUTEX, 1);
                m_lblRoute2.Text = string.Format(SilverIon.Resources.Strings.CFG_SECTION_NET_ROUTEX, 2);

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRoute1, "system.staticnetworkroute1", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRoute2, "system.staticnetworkroute2", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            string[] tokens = m_txtRoute1.Text.Split(';');
            if (tokens.Length == 3)
            {
                m_txtRoute1Dest.Text = tokens[0];
                m_txtRoute1Mask.Text = tokens[1];
                m_txtRoute1Gateway.Text = tokens[2];
            }
            tokens = m_txtRoute2.Text.Split(';');
            if (tokens.Length == 3)
            {
                m_txtRoute2Dest.Text = tokens[0];
                m_txtRoute2Mask.Text = tokens[1];
                m_txtRoute2Gateway.Text = tokens[2];
            }
        }

        void OnRoute1Changed(object sender, TextChangedEventArgs e)
        {
            TextBox txtbox = sender as TextBox;
            // Matches when the trimmed text has at least one character other than a digit or dot,
            // so "10.0.0.x" turns red and an empty box stays black.
            Regex regex = new Regex(@".*[^0-9\.]+.*");

            if (regex.IsMatch(txtbox.Text.Trim()))
            {
                txtbox.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {
                txtbox.Foreground = new SolidColorBrush(Colors.Black);
            }

            // Rebuilds the combined string from all three parts on every edit, so the registered
            // attribute sees the change.
            m_txtRoute1.Text = string.Format("{0};{1};{2}", m_txtRoute1Dest.Text, m_txtRoute1Mask.Text, m_txtRoute1Gateway.Text);
        }

        /// <summary>
        /// Same check and recombination as route 1, applied to the route 2 fields.
        /// </summary>
        void OnRoute2Changed(object sender, TextChangedEventArgs e)
        {
            TextBox txtbox = sender as TextBox;
            Regex regex = new Regex(@".*[^0-9\.]+.*");

            if (regex.IsMatch(txtbox.Text.Trim()))
            {
                txtbox.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {
                txtbox.Foreground = new SolidColorBrush(Colors.Black);
            }

            m_txtRoute2.Text = string.Format("{0};{1};{2}", m_txtRoute2Dest.Text, m_txtRoute2Mask.Text, m_txtRoute2Gateway.Text);
        }
    }

}
