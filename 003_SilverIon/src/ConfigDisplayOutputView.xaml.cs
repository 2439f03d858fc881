using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigDisplayOutputView : UserControl
    {
        // our display view identifier and the data retrieved from the unit
        private String m_DisplayViewComponent = null;

        /// <summary>
        /// componentName is the view component, such as "view_1", and prefixes every registered
        /// parameter path.
        /// </summary>
        public ConfigDisplayOutputView(String componentName)
        {
            InitializeComponent();

            // set our display view component name
            m_DisplayViewComponent = componentName;

            // don't populate UI elements if in designer window
            if (!UIController.InDesignMode(this))
            {
                // Configure UI Elements
            	m_lblName.Text = Strings.CFG_SECTION_DISPLAYOUT_NAME;
            	m_lblTileLayout.Text = Strings.CFG_SECTION_DISPLAYOUT_TILELAYOUT;
                m_lblTileBorders.Text = Strings.CFG_SECTION_DISPLAYOUT_BORDERWIDTH;
                m_lblStretchTileContent.Text = Strings.CFG_SECTION_DISPLAYOUT_STRETCHTILECONTENT;
				m_lblViewSequence.Text = Strings.CFG_SECTION_DISPLAYOUT_VIEWSEQUENCE;
				m_lblViewSequenceHint.Text = Strings.CFG_SECTION_DISPLAYOUT_VIEWSEQUENCE_HINT;
				m_lblViewSequenceInterval.Text = Strings.CFG_SECTION_DISPLAYOUT_VIEWSEQUENCEINTERVAL;
                // Each control is bound to one parameter of this view by name; the checkbox maps
                // to the literal strings "True" and "False".
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtName, m_DisplayViewComponent + ".name", IonAPIConfigUIElement.ParameterType.TEXT );
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtTileLayout, m_DisplayViewComponent + ".tilelayout", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtTileBorders, m_DisplayViewComponent + ".tileborders", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkStretchTileContent, m_DisplayViewComponent + ".stretchtilecontent", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtViewSequence, m_DisplayViewComponent + ".viewsequence", IonAPIConfigUIElement.ParameterType.TEXT );
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtViewSequenceInterval, m_DisplayViewComponent + ".viewsequenceinterval", IonAPIConfigUIElement.ParameterType.TEXT);
            
                // register to receive events when we're queryed to poplute our UI elements such as combo boxes
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new SilverIon.IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().Configuration.ConfigCancel += new SilverIon.UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
            }
        }

        public ComboBox TileLayoutComboBox
        {
            get { return m_cboTileLayout;}
        }
        /// <summary>
        /// Runs on every retrieval but only acts while no layout is selected, so user edits aren't
        /// overwritten by later refreshes.
        /// </summary>
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // if the tile layout is null thats a sign that we haven't gotten the configuration downloaded from the unit yet
            if (m_cboTileLayout.SelectedItem == null)
            {
                // find the type for this view and hide or show elements
                IonAPIAttribute typeAttribute = IonAPIResult_Paramlist.AttributeFromCache(m_DisplayViewComponent + ".type");
                IonAPIAttribute tileLayoutAttribute = IonAPIResult_Paramlist.AttributeFromCache(m_DisplayViewComponent + ".tilelayout");

                // "static" views show layout, border and stretch settings; any other type is
                // treated as a sequence and shows only sequence settings.
                if (typeAttribute != null && typeAttribute.Value != null)
                {
                    if (typeAttribute.Value == "static")
                    {
						m_grdTileLayout.Visibility = Visibility.Visible;
						m_grdTileBorders.Visibility = Visibility.Visible;
						m_grdStretchTileContent.Visibility = Visibility.Visible;
						m_grdViewSequence.Visibility = Visibility.Collapsed;
						m_grdViewSequenceInterval.Visibility = Visibility.Collapsed;
                    }
					else
					{
						m_grdTileLayout.Visibility = Visibility.Collapsed;
						m_grdTileBorders.Visibility = Visibility.Collapsed;
						m_grdStretchTileContent.Visibility = Visibility.Collapsed;
						m_grdViewSequence.Visibility = Visibility.Visible;
						m_grdViewSequenceInterval.Visibility = Visibility.Visible;
					}
                }

                // find the tile layout for this view and select the matching item
                if (tileLayoutAttribute != null && tileLayoutAttribute.Value != null)
                {
                    // Layout items are matched by their Tag string against the cached value; if
                    // nothing matches, the selection stays null and this block retries on the next
                    // retrieval.
                    foreach (ComboBoxItem item in m_cboTileLayout.Items)
                    {
                        if (String.Compare(item.Tag as string, tileLayoutAttribute.Value) == 0)
                        {
                            m_cboTileLayout.SelectedItem = item;
                            break;
                        }
                    }       
                }
            }
        }

        /// <summary>
        /// On cancel, only the combo needs resetting because its selection drives the tile layout
        /// text box through the selection handler.
        /// </summary>
        private void Configuration_ConfigCancel()
        {
            // if the tile layout doesn't match atleast try and return the tile layout back to wehere we got it
            // we dont need to reset any other ui elements because we are bound directly to this combo box
            IonAPIAttribute tileLayoutAttribute = IonAPIResult_Paramlist.AttributeFromCache(m_DisplayViewComponent + ".tilelayout");

            // find the tile layout for this view and select the matching item
            if (tileLayoutAttribute != null && tileLayoutAttribute.Value != null)
            {
                foreach (ComboBoxItem item in m_cboTileLayout.Items)
                {
                    if (String.Compare(item.Tag as string, tileLayoutAttribute.Value) == 0)
                    {
                        m_cboTileLayout.SelectedItem = item;
                        break;
                    }
                }
            }
        }

		private void OnTileLayoutSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// The Tag holds the raw layout value written to the registered text box; the
			// comparison avoids a redundant text change.
			String tag = ( m_cboTileLayout.SelectedItem as ComboBoxItem ).Tag as string;
			if(m_txtTileLayout.Text != tag)
				m_txtTileLayout.Text = tag;
		}

		/// <summary>
		/// Only digits, commas and spaces are accepted; any other character turns the text red
		/// without rejecting it.
		/// </summary>
		private void OnViewSequenceTextChanged(object sender, TextChangedEventArgs e)
		{
			// if a character is entered that isn't allowed, set color to red
			Regex rgx = new Regex("[^0-9^,^ ]");
			if(rgx.Matches(m_txtViewSequence.Text).Count > 0)
			{
				m_txtViewSequence.Foreground = new SolidColorBrush(Colors.Red);
			}
			else
			{
				m_txtViewSequence.Foreground = new SolidColorBrush(Colors.Black);
			}
		}

		/// <summary>
		/// Normalizes the sequence on focus loss: "1, 2  3" becomes "1,2,3", and an empty or
		/// separator-only entry falls back to "1".
		/// </summary>
		private void OnViewSequenceLostFocus(object sender, RoutedEventArgs e)
		{
			String[] subs = m_txtViewSequence.Text.Split(" ,".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			String valid = "";
			foreach(String sub in subs)
			{
				if(valid.Length > 0)
				{
					valid = valid + "," + sub;
				}
				else
				{
					valid = valid + sub;
				}
			}
			if(valid.Length == 0)
			{
				valid = "1";
			}
			m_txtViewSequence.Text = valid;
		}
    }
}
