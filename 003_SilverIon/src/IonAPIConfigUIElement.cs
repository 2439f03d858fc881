/*
 * Binds one WPF input control (a radio-button panel, password box, text box, text block, check box
 * or combo box) to one named configuration attribute. It reads the attribute's original value and
 * its allowed values from the parameter-list cache, then shows that value in the control. It
 * tracks user edits against that value and checks edits when focus leaves. It takes part in the
 * config controller's event cycle: it re-reads the value when parameters are retrieved, adds edits
 * to the change list before a set, marks results after the set, and restores or re-enables the
 * control on cancel or save. An internal active flag makes the edit handlers ignore the control
 * changes the class makes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SilverIon
{
    /// <summary>
    /// Each instance holds exactly one non-null control field, chosen by the constructor used, and
    /// every per-control method branches on whichever field is set. Instances subscribe to seven
    /// controller events in Initialize, so Dispose must be called to unsubscribe them when the
    /// control is discarded.
    /// </summary>
    public class IonAPIConfigUIElement : IDisposable
    {
        /// <summary>
        /// Chooses how edits are checked on lost focus; FLOAT_NUMBER also makes range bounds parse
        /// as float instead of int.
        /// </summary>
        public enum ParameterType
        {
            UNKNOWN = 0,
            TEXT = 1,
            IPADDRESS = 2,
            POINTPOSITION = 3,
            BOXPOSITION = 4,
            FLOAT_NUMBER = 5,
        }

        /// <summary>
        /// How the attribute's allowed values were read from its PossibleVals text: NONE when
        /// absent or empty, RANGE for "min - max", LIST for separator-delimited items.
        /// </summary>
        private enum PossibleValueType
        {
            NONE = 0,
            RANGE = 1,
            LIST = 2
        }

        /// <summary>
        /// Radio-button variant: builds one RadioButton per map entry, with the key as Tag (the
        /// value sent to the device) and the map value as the visible label. The buttons are added
        /// in the map's enumeration order.
        /// </summary>
        public IonAPIConfigUIElement(UIController_Config controller, string attributeName, StackPanel uiElement, Dictionary<string, string> possibleValuesMap)
        {
            m_ConfigController = controller;
            m_AttributeName = attributeName;
            m_RadioButtonPanel = uiElement;
            m_PossibleValuesMap = possibleValuesMap;

            if (m_RadioButtonPanel != null && possibleValuesMap != null)
            {
                foreach (string key in possibleValuesMap.Keys)
                {
                    RadioButton radioButton = new RadioButton();
                    radioButton.Content = possibleValuesMap[key];
                    radioButton.Tag = key;
                    // Only Checked is handled; a radio group raises Checked on the newly selected
                    // button, which is enough to detect any selection change.
                    radioButton.Checked += m_UIElement_Changed;

                    m_RadioButtonPanel.Children.Add(radioButton);
                }
            }

            Initialize();
        }

        /// <summary>
        /// Password variant: edits are flagged on PasswordChanged, and paramType decides the check
        /// applied when focus is lost.
        /// </summary>
        public IonAPIConfigUIElement(UIController_Config controller, string attributeName, PasswordBox uiElement, ParameterType paramType)
        {
            m_ConfigController = controller;
            m_AttributeName = attributeName;
            m_PasswordBox = uiElement;
            m_ParamType = paramType;

            if (m_PasswordBox != null)
            {
                m_PasswordBox.PasswordChanged += m_UIElement_PasswordChanged;
                m_PasswordBox.LostFocus += m_UIElement_LostFocus;
            }

            Initialize();
        }

        /// <summary>
        /// Text-box variant: edits are flagged on TextChanged and checked on LostFocus against
        /// paramType and any numeric range.
        /// </summary>
        public IonAPIConfigUIElement(UIController_Config controller, string attributeName, TextBox uiElement, ParameterType paramType)
        {
            m_ConfigController = controller;
            m_AttributeName = attributeName;
            m_TextBox = uiElement;
            m_ParamType = paramType;

            if (m_TextBox != null)
            {
                m_TextBox.TextChanged += m_UIElement_TextChanged;
                m_TextBox.LostFocus += m_UIElement_LostFocus;
            }

            Initialize();
        }

        /// <summary>
        /// Read-only display variant: no edit events are wired, and the map translates the stored
        /// value into display text in ResetValue.
        /// </summary>
        public IonAPIConfigUIElement(UIController_Config controller, string attributeName, TextBlock uiElement, Dictionary<string, string> possibleValuesMap)
        {
            m_ConfigController = controller;
            m_AttributeName = attributeName;
            m_TextBlock = uiElement;
            m_PossibleValuesMap = possibleValuesMap;

            Initialize();
        }

        /// <summary>
        /// Same as the previous text-block variant, but displayPossibleValues set to false keeps
        /// the range/unit hint TextBlock collapsed.
        /// </summary>
        public IonAPIConfigUIElement(UIController_Config controller, string attributeName, TextBlock uiElement, Dictionary<string, string> possibleValuesMap, bool displayPossibleValues)
        {
            m_ConfigController = controller;
            m_AttributeName = attributeName;
            m_TextBlock = uiElement;
            m_PossibleValuesMap = possibleValuesMap;
            m_DisplayPossibleValues = displayPossibleValues;

            Initialize();
        }

        /// <summary>
        /// Check-box variant: checked sends assocValue and unchecked sends deassocValue. The box
        /// starts checked only when the original value equals assocValue exactly.
        /// </summary>
        public IonAPIConfigUIElement(UIController_Config controller, string attributeName, CheckBox uiElement, string assocValue, string deassocValue)
        {
            m_ConfigController = controller;
            m_AttributeName = attributeName;
            m_CheckBox = uiElement;
            m_AssocValue = assocValue;
            m_DeAssocValue = deassocValue;

            if (m_CheckBox != null)
            {
                // Both Checked and Unchecked are handled so that toggling in either direction
                // counts as an edit.
                m_CheckBox.Checked += m_UIElement_Changed;
                m_CheckBox.Unchecked += m_UIElement_Changed;
            }

            Initialize();
        }

        /// <summary>
        /// Combo-box variant: items are rebuilt in ResetValue from the parsed possible-value list,
        /// with the optional map giving the display text for each key.
        /// </summary>
        public IonAPIConfigUIElement(UIController_Config controller, string attributeName, ComboBox uiElement, Dictionary<string, string> possibleValuesMap)
        {
            m_ConfigController = controller;
            m_AttributeName = attributeName;
            m_ComboBox = uiElement;
            m_PossibleValuesMap = possibleValuesMap;
            // InternalInitializeValue resets this to NONE and then sets LIST again only if the
            // cached PossibleVals parse as a list, so the combo is filled only in that case.
            m_PossibleValType = PossibleValueType.LIST;

            if (m_ComboBox != null)
            {
                m_ComboBox.SelectionChanged += m_UIElement_ComboChanged;
            }

            Initialize();
        }

        private IonAPIConfigUIElement()
        {
        
        }

        /// <summary>
        /// Compares by reference against the password box, check box, combo box, text block and
        /// text box. The radio-button panel is not among them, so passing it returns false.
        /// </summary>
        public bool IsSameUIElement(UIElement uiElement)
        {
            if (m_PasswordBox != null && m_PasswordBox == uiElement)
            {
                return true;
            }

            if (m_CheckBox != null && m_CheckBox == uiElement)
            {
                return true;
            }

            if (m_ComboBox != null && m_ComboBox == uiElement)
            {
                return true;
            }

            if (m_TextBlock != null && m_TextBlock == uiElement)
            {
                return true;
            }

            if (m_TextBox != null && m_TextBox == uiElement)
            {
                return true;
            }

            return false;
        }

        public string AttributeName
        {
            get
            {
                return m_AttributeName;
            }
        }

        /// <summary>
        /// Returns the live control content rather than the original value: the checked radio's Tag
        /// (null if none is checked), the password, the text, the check box's nullable bool, or the
        /// combo's selected item object.
        /// </summary>
        public object Value
        {
            get
            {
                if (m_RadioButtonPanel != null)
                {
                    foreach (UIElement child in m_RadioButtonPanel.Children)
                    {
                        RadioButton radioButton = child as RadioButton;
                        if (radioButton.IsChecked == true)
                        {
                            return radioButton.Tag;
                        }
                    }
                    return null;
                }

                if (m_PasswordBox != null)
                {
                    return m_PasswordBox.Password;
                }

                if (m_TextBox != null)
                {
                    return m_TextBox.Text;
                }

                if (m_TextBlock != null)
                {
                    return m_TextBlock.Text;
                }

                if (m_CheckBox != null)
                {
                    return m_CheckBox.IsChecked;
                }

                if (m_ComboBox != null)
                {
                    return m_ComboBox.SelectedItem;
                }

                return null;
            }
        }

        /// <summary>
        /// Sets text box text in code and then runs the change handler directly. WPF raises no
        /// TextChanged when the text is unchanged, so this call always notifies the controller, and
        /// it marks an edit when the control is active.
        /// </summary>
        public void SetTextBoxValue(string value)
        {
            if (m_TextBox != null)
            {
                m_TextBox.Text = value;
                m_UIElement_TextChanged(this, null);
            }
        }

        /// <summary>
        /// Replaces the allowed integer bounds from code and rewrites PossibleVals as "min - max".
        /// For example, (1, 10) gives "1 - 10", shown as "(1 - 10)". The hint text is not rebuilt
        /// with a measuring unit. m_OrigValue must already be loaded, or the PossibleVals write
        /// throws.
        /// </summary>
        public void SetPossibleValue(int min, int max)
        {
            m_PossibleMin = min;
            m_PossibleMax = max;
            m_OrigValue.PossibleVals = string.Format("{0} - {1}", min, max);

            CreateTextBlockRange();
            if (m_DisplayPossibleValues)
            {
                m_TextBlockRange.Visibility = Visibility.Visible;
                m_TextBlockRange.Text = "(" + m_OrigValue.PossibleVals + ")";
            }
            else
            {
                m_TextBlockRange.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Swapping the map calls ResetValue, which rebuilds combo items or text block text from
        /// the new translations.
        /// </summary>
        public void SetPossibleValuesMap(Dictionary<string, string> valueMap)
        {
            m_PossibleValuesMap = valueMap;
            ResetValue();
        }

        /// <summary>
        /// The setter replaces the attribute object and the current value, but it does not refresh
        /// the control; call ResetValue to display the new value.
        /// </summary>
        public object OriginalValue
        {
            get
            {
                return m_OrigValue.Value;
            }
            set
            {
                m_OrigValue = (IonAPIAttribute)value;
                m_CurrentValue = m_OrigValue.Value;
            }
        }

        /// <summary>
        /// Recomputes whether the control differs from the original value on every read, which is
        /// separate from the m_HasChanged flag set by edit events. It returns false when no
        /// original value is loaded.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                // Unchanged only if the checked button's Tag equals the original; no button
                // checked counts as changed.
                if (m_RadioButtonPanel != null && m_OrigValue != null)
                {
                    foreach (UIElement child in m_RadioButtonPanel.Children)
                    {
                        RadioButton radioButton = child as RadioButton;
                        if (radioButton.IsChecked == true && radioButton.Tag as string == m_OrigValue.Value)
                        {
                            return false;
                        }
                    }
                    return true;
                }

                if (m_PasswordBox != null && m_OrigValue != null)
                {
                    if (String.Compare(m_PasswordBox.Password, m_OrigValue.Value) == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (m_TextBox != null && m_OrigValue != null)
                {
                    if (String.Compare(m_TextBox.Text, m_OrigValue.Value) == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                // The original value is first translated through the map when the map has that
                // key, because the text block shows the translated text.
                if (m_TextBlock != null && m_OrigValue != null)
                {
                    string origText = m_OrigValue.Value;
                    if (m_PossibleValuesMap != null && origText != null && m_PossibleValuesMap.ContainsKey(origText))
                    {
                        origText = m_PossibleValuesMap[origText];
                    }
                    if (String.Compare(m_TextBlock.Text, origText) == 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                if (m_CheckBox != null && m_OrigValue != null)
                {
                    // IsChecked is a nullable bool, so an indeterminate (null) state never equals
                    // either bool and counts as changed.
                    if (m_CheckBox.IsChecked == (m_OrigValue.Value == m_AssocValue))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }

                // With a map, the selected item's Tag key is compared. Without one, the selection
                // box's displayed content is compared as a string.
                if (m_ComboBox != null && m_OrigValue != null)
                {
                    if (m_PossibleValuesMap != null)
                    {
                        ComboBoxItem selectedItem = m_ComboBox.SelectedItem as ComboBoxItem;
                        if (selectedItem != null && !string.IsNullOrEmpty(selectedItem.Tag as string) && (selectedItem.Tag as string) == m_OrigValue.Value)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (m_ComboBox.SelectionBoxItem as string == m_OrigValue.Value)
                        {
                            return false;
                        }
                    }
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Setting true enables or shows the control (if an original value exists) and marks it
        /// active; setting false disables or collapses it. The active flag decides whether change
        /// events count as user edits.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return m_IsActive;
            }
            set
            {
                if (value == true)
                {
                    ActivateControl();
                }
                else
                {
                    DeactivateControl();
                }
            }
        }

        /// <summary>
        /// Only consulted by ActivateControl for the password box, text box and text block; setting
        /// it does not change visibility by itself.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return m_IsVisible;
            }
            set
            {
                m_IsVisible = value;
            }
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout only toggle m_IsSuspended, which appears in the
        /// combo-change log line.
        /// </summary>
        public void SuspendLayout()
        {
            m_IsSuspended = true;
        }
        public void ResumeLayout()
        {
            m_IsSuspended = false;
        }

        /// <summary>
        /// Order matters. Deactivating first keeps the change handlers from flagging the values
        /// loaded below, and the controller events are wired before the first load. Any exception
        /// is shown in a message box rather than thrown to the constructor's caller.
        /// </summary>
        private void Initialize()
        {
            try
            {
                DeactivateControl();

                m_ConfigController.ConfigParamsRetrieved += m_ConfigController_ConfigParamsRetrieved;

                m_ConfigController.ConfigCancel += m_ConfigController_ConfigCancel;
                m_ConfigController.BeforeConfigSet += m_ConfigController_BeforeConfigSet;
                m_ConfigController.AfterConfigSet += m_ConfigController_AfterConfigSet;
                m_ConfigController.AfterBatchConfig += m_ConfigController_AfterBatchConfig;
                m_ConfigController.AfterConfigSave += m_ConfigController_AfterConfigSave;
                m_ConfigController.BeforeConfigSave += m_ConfigController_BeforeConfigSave;

                InitializeValue();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Initialize control failed: " + ex.ToString());
            }
        }

        /// <summary>
        /// Radio buttons, the check box and the combo box are disabled but stay visible, while the
        /// password box, text box and text block are collapsed. m_IsActive is cleared before any of
        /// this, so a failure later in the method still leaves the control inactive.
        /// </summary>
        private void DeactivateControl()
        {
            try
            {
                m_IsActive = false;

                if (m_RadioButtonPanel != null)
                {
                    foreach (UIElement child in m_RadioButtonPanel.Children)
                    {
                        RadioButton radioButton = child as RadioButton;
                        radioButton.IsEnabled = false;
                    }
                }
                else if (m_PasswordBox != null)
                {
                    m_PasswordBox.Visibility = Visibility.Collapsed;
                }
                else if (m_TextBox != null)
                {
                    m_TextBox.Visibility = Visibility.Collapsed;
                }
                else if (m_TextBlock != null)
                {
                    m_TextBlock.Visibility = Visibility.Collapsed;
                }
                else if (m_CheckBox != null)
                {
                    m_CheckBox.IsEnabled = false;
                }
                else if (m_ComboBox != null)
                {
                    m_ComboBox.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Deactivate control failed: " + ex.ToString());
            }
        }

        /// <summary>
        /// The control is enabled or shown only when an original value was found. m_IsActive
        /// becomes true either way, so edits count even on a control that stayed hidden or
        /// disabled.
        /// </summary>
        private void ActivateControl()
        {
            try
            {
                if (m_OrigValue != null)
                {
                    if (m_RadioButtonPanel != null)
                    {
                        foreach (UIElement child in m_RadioButtonPanel.Children)
                        {
                            RadioButton radioButton = child as RadioButton;
                            radioButton.IsEnabled = true;
                        }
                    }
                    else if (m_PasswordBox != null)
                    {
                        if (m_IsVisible)
                        {
                            m_PasswordBox.Visibility = Visibility.Visible;
                        }
                    }
                    else if (m_TextBox != null)
                    {
                        if (m_IsVisible)
                        {
                            m_TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    else if (m_TextBlock != null)
                    {
                        if (m_IsVisible)
                        {
                            m_TextBlock.Visibility = Visibility.Visible;
                        }
                    }
                    else if (m_CheckBox != null)
                    {
                        m_CheckBox.IsEnabled = true;
                    }
                    else if (m_ComboBox != null)
                    {
                        m_ComboBox.IsEnabled = true;
                    }
                }

                m_IsActive = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Fail to activate: {0} - {1}", m_AttributeName, ex));
            }
        }

        /// <summary>
        /// state true means an error: red, bold italic. Otherwise a pending edit (m_HasChanged)
        /// gets black bold italic, and an unedited control gets normal black text. Nothing is
        /// restyled when no original value is loaded.
        /// </summary>
        internal void HighlightControl(bool state)
        {
            try
            {
                if (m_OrigValue != null)
                {
                    SolidColorBrush brush = null;
                    FontWeight weight = FontWeights.Normal;
                    FontStyle style = FontStyles.Normal;
                    if (state == true)
                    {
                        brush = new SolidColorBrush(Colors.Red);
                        weight = FontWeights.Bold;
                        style = FontStyles.Italic;
                    }
                    else if (m_HasChanged)
                    {
                        brush = new SolidColorBrush(Colors.Black);
                        weight = FontWeights.Bold;
                        style = FontStyles.Italic;
                    }
                    else
                    {
                        brush = new SolidColorBrush(Colors.Black);
                        weight = FontWeights.Normal;
                        style = FontStyles.Normal;
                    }

                    if (m_RadioButtonPanel != null)
                    {
                        foreach (UIElement child in m_RadioButtonPanel.Children)
                        {
                            RadioButton radioButton = child as RadioButton;
                            radioButton.Foreground = brush;
                            radioButton.FontWeight = weight;
                            radioButton.FontStyle = style;
                        }
                    }
                    else if (m_PasswordBox != null)
                    {
                        m_PasswordBox.Foreground = brush;
                        m_PasswordBox.FontWeight = weight;
                        m_PasswordBox.FontStyle = style;
                    }
                    else if (m_TextBox != null)
                    {
                        m_TextBox.Foreground = brush;
                        m_TextBox.FontWeight = weight;
                        m_TextBox.FontStyle = style;
                    }
                    else if (m_TextBlock != null)
                    {
                        m_TextBlock.Foreground = brush;
                        m_TextBlock.FontWeight = weight;
                        m_TextBlock.FontStyle = style;
                    }
                    else if (m_CheckBox != null)
                    {
                        m_CheckBox.Foreground = brush;
                        m_CheckBox.FontWeight = weight;
                        m_CheckBox.FontStyle = style;
                    }
                    else if (m_ComboBox != null)
                    {
                        m_ComboBox.Foreground = brush;
                        m_ComboBox.FontWeight = weight;
                        m_ComboBox.FontStyle = style;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Fail to highlight: {0} - {1}", m_AttributeName, ex));
            }
        }

        /// <summary>
        /// Restores the control to the original value. It deactivates first so the control writes
        /// below do not flag an edit, clears the edit and validity flags, writes the value, then
        /// reactivates. m_OrigValue may be null, in which case the control keeps its content and is
        /// only reactivated.
        /// </summary>
        public void ResetValue()
        {
            try
            {
                DeactivateControl();

                m_HasChanged = false;
                m_IsValidValue = true;
                HighlightControl(false);

                if (m_OrigValue != null)
                {
                    m_CurrentValue = m_OrigValue.Value;

                    if (m_RadioButtonPanel != null)
                    {
                        foreach (UIElement child in m_RadioButtonPanel.Children)
                        {
                            RadioButton radioButton = child as RadioButton;
                            // Exactly the button whose Tag matches the original is checked and all
                            // others are cleared; with no match, none ends up checked.
                            if (radioButton.Tag as string == m_OrigValue.Value)
                            {
                                radioButton.IsChecked = true;
                            }
                            else
                            {
                                radioButton.IsChecked = false;
                            }
                        }                        
                    }
                    else if (m_PasswordBox != null)
                    {
                        m_PasswordBox.Password = m_OrigValue.Value;
                    }
                    else if (m_TextBox != null)
                    {
                        m_TextBox.Text = m_OrigValue.Value;
                    }
                    else if (m_TextBlock != null)
                    {
                        // An original value missing from the map makes the indexer throw; the
                        // catch shows the raw value instead.
                        if (m_PossibleValuesMap != null)
                        {
                            try
                            {
                                m_TextBlock.Text = m_PossibleValuesMap[m_OrigValue.Value];
                            }
                            catch
                            {
                                m_TextBlock.Text = m_OrigValue.Value;
                            }
                        }
                        else
                        {
                            m_TextBlock.Text = m_OrigValue.Value;
                        }
                    }
                    else if (m_CheckBox != null)
                    {
                        if (m_OrigValue.Value == m_AssocValue)
                        {
                            m_CheckBox.IsChecked = true;
                        }
                        else
                        {
                            m_CheckBox.IsChecked = false;
                        }
                    }
                    else if (m_ComboBox != null && PossibleValueType.LIST == m_PossibleValType)
                    {
                        Dictionary<string, string> ValueMap = new Dictionary<string, string>();

                        // List entries absent from the map throw in the lookup and are skipped by
                        // the empty catch, so only translatable entries become items. Repeated
                        // list entries collapse into one dictionary key.
                        if (m_PossibleValuesMap != null)
                        {
                            for (int i = 0; i < m_PossibleList.Length; i++)
                            {
                                try
                                {
                                    if (m_PossibleValuesMap[m_PossibleList[i]] != null)
                                    {
                                        ValueMap[m_PossibleList[i]] = m_PossibleValuesMap[m_PossibleList[i]];
                                    }
                                }
                                catch (Exception)
                                {
                                
                                }
                            }
                        }
                        else
                        {
                            // Without a map, each list entry is both key and display text; for
                            // example, "low,high" gives items low/low and high/high.
                            for (int i = 0; i < m_PossibleList.Length; i++)
                            {
                                ValueMap[m_PossibleList[i]] = m_PossibleList[i];
                            }
                        }

                        try
                        {
                            // Items are rebuilt from scratch on every reset, and the item whose
                            // Tag equals the original value is also set as SelectedItem. If no key
                            // matches, nothing is selected.
                            m_ComboBox.Items.Clear();
                            m_ComboBox.UpdateLayout();
                            ComboBoxItem newItem = null;

                            foreach (KeyValuePair<string, string> valueMapEntry in ValueMap)
                            {
                                ComboBoxItem item = new ComboBoxItem();
                                item.Content = valueMapEntry.Value;
                                item.Tag = valueMapEntry.Key;
                                if (m_OrigValue.Value == valueMapEntry.Key)
                                {
                                    item.IsSelected = true;
                                    newItem = item;
                                }
                                m_ComboBox.Items.Add(item);
                            }

                            m_ComboBox.UpdateLayout();

                            if (newItem != null)
                            {
                                m_ComboBox.SelectedItem = newItem;
                            }
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.ToString());
                        }
                    }
                }

                ActivateControl();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Fail to reset: {0} - {1}", m_AttributeName, ex.ToString()));
            }
        }

        /// <summary>
        /// Public entry for reloading the attribute from the cache and redisplaying it.
        /// </summary>
        public void InitializeValue()
        {
            InternalInitializeValue();
        }

        /// <summary>
        /// Reloads only when the retrieved parameter list contains this instance's attribute, so
        /// unrelated retrievals leave its state and edits alone.
        /// </summary>
        void m_ConfigController_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlistResult = result as IonAPIResult_Paramlist;
            if (paramlistResult != null)
            {
                if (!String.IsNullOrEmpty(m_AttributeName) && paramlistResult.AttributeFromCurrentResult(m_AttributeName) != null)
                {
                    InternalInitializeValue();
                }
            }
        }

        /// <summary>
        /// Reloads the attribute from the cache and parses its allowed values, shows the optional
        /// "(range unit)" hint, and ends in ResetValue to display the value. A name containing "*"
        /// uses the wildcard cache lookup.
        /// </summary>
        void InternalInitializeValue()
        {
            DeactivateControl();

            if (m_AttributeName.Contains("*"))
            {
                m_OrigValue = IonAPIResult_Paramlist.AttributeWildcardFromCache(m_AttributeName);
            }                
            else
            {
                m_OrigValue = IonAPIResult_Paramlist.AttributeFromCache(m_AttributeName);
            }
            

            // All possible-value state is cleared before parsing, so values from an earlier load
            // never carry over.
            m_PossibleList = null;
            m_PossibleMin = 0;
            m_PossibleMax = 0;
            m_PossibleMinFloat = 0;
            m_PossibleMaxFloat = 0;
            m_PossibleValType = PossibleValueType.NONE;
            if (m_OrigValue != null)
            {
                string possibleValuesText = string.Empty;
                if (m_OrigValue.PossibleVals != null)
                {
                    // An empty or missing separator falls back to ",".
                    string possibleValueSeparator = m_OrigValue.PossibleValSeparator;

                    if (string.IsNullOrEmpty(possibleValueSeparator))
                    {
                        possibleValueSeparator = ",";
                    }

                    // A range is recognised only with the default comma separator and text
                    // containing " - ". For example, "0 - 100" splits into two bounds, 0 and 100.
                    // Text splitting into more than two parts is not treated as a range or as a
                    // list.
                    if (m_OrigValue.PossibleVals.Contains(" - ") && possibleValueSeparator == ",")
                    {
                        try
                        {
                            string[] rangeBounds = m_OrigValue.PossibleVals.Split(new string[] { " - " }, StringSplitOptions.None);
                            if (rangeBounds.Length == 2)
                            {
                                // The type is set before parsing, so a bound that fails to parse
                                // leaves RANGE with the bounds parsed so far and 0 for the rest.
                                // The failure is swallowed by the empty catch below.
                                m_PossibleValType = PossibleValueType.RANGE;

                                if (m_ParamType == ParameterType.FLOAT_NUMBER)
                                {
                                    m_PossibleMinFloat = float.Parse(rangeBounds[0]);
                                    m_PossibleMaxFloat = float.Parse(rangeBounds[1]);
                                }
                                else
                                {
                                    m_PossibleMin = int.Parse(rangeBounds[0]);
                                    m_PossibleMax = int.Parse(rangeBounds[1]);
                                }

                                // Only text boxes show the range text in their hint; other
                                // controls may still show the unit.
                                if (m_TextBox != null)
                                {
                                    possibleValuesText += m_OrigValue.PossibleVals;
                                }
                            }
                        }
                        catch
                        { 
                        
                        }
                    }
                    else if (m_OrigValue.PossibleVals.Contains(possibleValueSeparator) || m_OrigValue.PossibleVals.Length > 0)  // This condition is needed for ComboBoxes, when lists have only one item, since they do not contain separators
                    {
                        m_PossibleValType = PossibleValueType.LIST;
                        // ToCharArray makes every character of the separator a split point. For
                        // example, "a,b,c" gives three entries, a single value "a" gives one, and
                        // empty text gives no list.
                        m_PossibleList = m_OrigValue.PossibleVals.Split(possibleValueSeparator.ToCharArray());
                    }
                }

                // The unit follows the range after a space. For example, range "1 - 10" with unit
                // "s" on a text box gives "(1 - 10 s)"; a combo with unit "s" gives "(s)".
                if (m_OrigValue.MeasuringUnit != null)
                {
                    if (possibleValuesText.Length > 0)
                    {
                        possibleValuesText += " ";
                    }
                    possibleValuesText += m_OrigValue.MeasuringUnit;
                }

                if (possibleValuesText.Length > 0)
                {
                    CreateTextBlockRange();
                    if (m_DisplayPossibleValues)
                    {
                        m_TextBlockRange.Text = "(" + possibleValuesText + ")";
                        m_TextBlockRange.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        m_TextBlockRange.Visibility = Visibility.Collapsed;
                    }
                }
            }

            ResetValue();
        }

        /// <summary>
        /// Creates the hint TextBlock only once and places it 5 units right of the text box, text
        /// block or combo box, and 5 units lower. For example, a base with left margin 10 and width
        /// 120 gives left 135. It is added only when that control's parent is a Grid; other control
        /// kinds get an unattached hint.
        /// </summary>
        private void CreateTextBlockRange()
        {
            if (m_TextBlockRange == null)
            {
                m_TextBlockRange = new TextBlock();
                m_TextBlockRange.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                m_TextBlockRange.VerticalAlignment = System.Windows.VerticalAlignment.Top;

                FrameworkElement baseElement = null;
                if (m_TextBox != null)
                {
                    baseElement = m_TextBox;
                }
                else if (m_TextBlock != null)
                {
                    baseElement = m_TextBlock;
                }
                else if (m_ComboBox != null)
                {
                    baseElement = m_ComboBox;
                }

                if (baseElement != null)
                {
                    m_TextBlockRange.Margin = new Thickness(baseElement.Margin.Left + baseElement.Width + 5, baseElement.Margin.Top + 5, 0, 0);

                    Grid baseGrid = baseElement.Parent as Grid;
                    if (baseGrid != null)
                    {
                        baseGrid.Children.Add(m_TextBlockRange);
                    }
                }
            }
        }

        /// <summary>
        /// Controller asks for pending edits before setting parameters. Every instance is
        /// deactivated so no edits arrive mid-set. A changed, valid control writes its value under
        /// its attribute name into changeList and records it as the current value; an invalid one
        /// only appends to errors.
        /// </summary>
        void m_ConfigController_BeforeConfigSet(Dictionary<string, string> changeList, List<bool> errors)
        {
            DeactivateControl();
            if (m_HasChanged && m_IsValidValue)
            {                 
                if (m_RadioButtonPanel != null)
                {
                    foreach (UIElement child in m_RadioButtonPanel.Children)
                    {
                        RadioButton radioButton = child as RadioButton;
                        if (radioButton.IsChecked == true)
                        {
                            changeList[m_AttributeName] = radioButton.Tag as string;
                            m_CurrentValue = radioButton.Tag as string;
                        }
                    }
                }
                else if (m_PasswordBox != null)
                {
                    // The password is assigned back to itself before being read; the value sent is
                    // the box's password after that assignment.
                    string org = m_PasswordBox.Password;
                    m_PasswordBox.Password = org;

                    changeList[m_AttributeName] = m_PasswordBox.Password;
                    m_CurrentValue = m_PasswordBox.Password;
                }
                else if (m_TextBox != null)
                {
                    string text = m_TextBox.Text;
                    // Multi-line text replaces each line break character with two backslash
                    // characters followed by n or r. The current value keeps the unescaped box
                    // text.
                    if (m_TextBox.AcceptsReturn)
                    {
                        text = text.Replace("\n", "\\\\n");
                        text = text.Replace("\r", "\\\\r");
                    }
                    else
                    {
                        text = text.Replace("\n", "");
                        text = text.Replace("\r", "");
                        text = text.Trim();
                        m_TextBox.Text = text;
                    }
                    changeList[m_AttributeName] = text;
                    m_CurrentValue = m_TextBox.Text;
                }
                else if (m_CheckBox != null)
                {
                    if (m_CheckBox.IsChecked == true)
                    {
                        changeList[m_AttributeName] = m_AssocValue;
                        m_CurrentValue = m_AssocValue;
                    }
                    else
                    {
                        changeList[m_AttributeName] = m_DeAssocValue;
                        m_CurrentValue = m_DeAssocValue;
                    }
                }
                else if (m_ComboBox != null)
                {
                    changeList[m_AttributeName] = (m_ComboBox.SelectedItem as ComboBoxItem).Tag as string;
                    m_CurrentValue = (m_ComboBox.SelectedItem as ComboBoxItem).Tag as string;
                }
            }
            else if (!m_IsValidValue)
            {
                errors.Add(true);
            }
        }

        /// <summary>
        /// Interprets the set result for this attribute; nothing happens without a pending edit. An
        /// attribute missing from the result's ParamList counts as accepted. Any entry for it, or a
        /// result that is not a set-params result, counts as an error: errors gets true and the
        /// control turns red.
        /// </summary>
        void m_ConfigController_AfterConfigSet(IonAPIResult result, List<bool> errors)
        {
            if (m_HasChanged)
            {
                IonAPIResult_Setparams setResult = result as IonAPIResult_Setparams;
                if (setResult != null)
                {
                    string status = null;
                    try
                    {
                        if (setResult.ParamList.ContainsKey(m_AttributeName))
                        {
                            status = setResult.ParamList[m_AttributeName];
                        }
                    }
                    catch (Exception)
                    {
                        status = null;
                    }
                    
                    if (status == null)
                    {
                        // For a wildcard attribute, the accepted value is first handed to
                        // BatchConfig so matching attributes can be updated, then the current
                        // value is cleared and the control reset. That cleared value is what is
                        // stored as the original below.
                        if (m_AttributeName.Contains("*"))
                        {                            
                            m_ConfigController.BatchConfig(m_AttributeName, m_CurrentValue);
                            m_CurrentValue = string.Empty;
                            ResetValue();
                        }
                        
                        HighlightControl(false);
                        // On success, the sent value becomes the new original, so a later
                        // HasChanged or ResetValue compares against it.
                        m_OrigValue.Value = m_CurrentValue;
                    }
                    else
                    {
                        errors.Add(true);

                        HighlightControl(true);
                    }
                }
                else
                {
                    HighlightControl(true);
                    errors.Add(true);
                }
            }
        }

        /// <summary>
        /// Turns the batch name into an anchored regex in which "*" (or "*:*") matches a number or
        /// a "number:number" pair. For example, "cam*.mode" matches "cam3.mode" and "cam1:2.mode".
        /// A matching instance adopts the value as its original and resets its control to show it.
        /// </summary>
        void m_ConfigController_AfterBatchConfig(string batchParam, string value)
        {
            // "*:*" is replaced first so that the pair becomes one group instead of two separate
            // groups joined by a colon.
            string myParam = "^" + batchParam.Replace("*:*", "([0-9]+|[0-9]+[:][0-9]+)") + "$";
            myParam = myParam.Replace("*", "([0-9]+|[0-9]+[:][0-9]+)");
            if (System.Text.RegularExpressions.Regex.IsMatch(m_AttributeName, myParam))
            {
                if (m_OrigValue != null)
                {
                    HighlightControl(false);
                    m_OrigValue.Value = value;
                    ResetValue();
                }
            }
        }

        void m_ConfigController_BeforeConfigSave()
        {
        }

        /// <summary>
        /// Runs after a save and reactivates the control on every path. When network-redirect
        /// settings are to be ignored, the listed web-server and IPv4 attributes return early,
        /// keeping any pending-edit flag and highlight. Network-interface attributes always return
        /// early in the same way.
        /// </summary>
        void m_ConfigController_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            if (ignoreNetworkRedirectSettings)
            {
                if (m_AttributeName == "webserver.port" ||
                    m_AttributeName == "webserver.sslport" ||
                    m_AttributeName == "system.ipaddressv4" ||
                    m_AttributeName == "system.primarydnsv4" ||
                    m_AttributeName == "system.secondarydnsv4" ||
                    m_AttributeName == "system.subnetmaskv4" ||
                    m_AttributeName == "system.gatewayv4" ||
                    m_AttributeName == "webserver.authenticationmode" ||
                    m_AttributeName == "system.dhcpv4enabled")
                {
                    ActivateControl();
                    return;
                }
            }

            if (m_AttributeName.StartsWith("system.networkinterface_"))
            {
                ActivateControl();
                return;
            }

            // An unedited date-time text box shows the controller's saved date-time text.
            // m_HasChanged is reset afterwards in case the text change flagged an edit; this
            // branch uses m_TextBox and so expects the text box variant.
            if (m_AttributeName == "system.datetime" && !String.IsNullOrEmpty(m_ConfigController.SavedDateTime) && !m_HasChanged)
            {
                m_TextBox.Text = m_ConfigController.SavedDateTime;
                m_HasChanged = false;
            }

            // A pending edit is cleared and its highlight removed only when the save succeeded; a
            // failed save keeps it highlighted.
            if (m_HasChanged)
            {
                if (success)
                {
                    m_HasChanged = false;
                    HighlightControl(false);
                }
            }
            ActivateControl();
        }

        /// <summary>
        /// Discards edits by resetting to the original value. A missing original for a "device"
        /// attribute is reported before the reset. Exceptions go to the application log instead of
        /// a dialog.
        /// </summary>
        void m_ConfigController_ConfigCancel()
        {
            try
            {
                if (m_OrigValue == null && m_AttributeName.StartsWith("device"))
                {
                    MessageBox.Show(string.Format("Cancelling failed - No OrigValue for: {0}", m_AttributeName));
                }

                ResetValue();
            }
            catch (Exception ex)
            {
                App.Log(string.Format("Failed to cancel config: {0} - {1}", m_AttributeName, ex));
            }
        }

        /// <summary>
        /// Shared by radio buttons and the check box. Only the first edit while active sets the
        /// flag and restyles the control. The controller is notified on every change, together with
        /// whether the control is active, so it can tell code-driven changes from user edits.
        /// </summary>
        void m_UIElement_Changed(object sender, RoutedEventArgs e)
        {
            if (m_IsActive && !m_HasChanged)
            {
                m_HasChanged = true;
                HighlightControl(!m_IsValidValue);
            }
            
            m_ConfigController.NotifyConfigModified(this, m_IsActive);
        }

        void m_UIElement_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (m_IsActive && !m_HasChanged)
            {
                m_HasChanged = true;
                HighlightControl(!m_IsValidValue);
            }

            m_ConfigController.NotifyConfigModified(this, m_IsActive);
        }

        /// <summary>
        /// SetTextBoxValue calls this with a null args object; nothing here reads the arguments.
        /// </summary>
        void m_UIElement_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_IsActive && !m_HasChanged)
            {
                m_HasChanged = true;
                HighlightControl(!m_IsValidValue);
            }

            m_ConfigController.NotifyConfigModified(this, m_IsActive);
        }

        /// <summary>
        /// Checks the edit when focus leaves, only if active and changed. Validity starts true and
        /// the first matching rule applies: a numeric range, otherwise an IP address, a point or a
        /// box. The control then turns red if invalid or returns to the edited style. An invalid
        /// value is later kept out of BeforeConfigSet and reported as an error.
        /// </summary>
        void m_UIElement_LostFocus(object sender, RoutedEventArgs e)
        {
            if (m_IsActive && m_HasChanged)
            {
                m_IsValidValue = true;
                if (m_PossibleValType == PossibleValueType.RANGE)
                {
                    try
                    {
                        // Parse errors count as invalid. For example, with range 1 - 10, "12" and
                        // "abc" are invalid and "10" is valid, since both bounds are inclusive.
                        // The float branch parses with the current culture.
                        if (m_ParamType == ParameterType.FLOAT_NUMBER)
                        {
                            float newVal = float.Parse(m_TextBox.Text);
                            if (newVal < m_PossibleMinFloat || newVal > m_PossibleMaxFloat)
                            {
                                m_IsValidValue = false;
                            }
                        }
                        else
                        {
                            int newVal = Int32.Parse(m_TextBox.Text);
                            if (newVal < m_PossibleMin || newVal > m_PossibleMax)
                            {
                                m_IsValidValue = false;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        m_IsValidValue = false;
                    }
                }
                else if (m_ParamType == ParameterType.IPADDRESS)
                {
                    try
                    {
                        // Four dot-separated parts must parse as an address. Empty or whitespace
                        // text is accepted, and any other part count is invalid. For example,
                        // "192.168.1" has 3 parts and fails.
                        if (m_TextBox.Text.Split(new char[] { '.' }).Length == 4)
                        {
                            IPAddress address = IPAddress.Parse(m_TextBox.Text);
                        }
                        else if (!string.IsNullOrWhiteSpace(m_TextBox.Text))
                        {
                            m_IsValidValue = false;
                        }
                    }
                    catch (Exception)
                    {
                        m_IsValidValue = false;
                    }
                }
                else if (m_ParamType == ParameterType.POINTPOSITION)
                {
                    try
                    {
                        // Needs exactly two comma-separated invariant-culture floats, each in
                        // 0..1. For example, "0.25,0.75" passes and "1.5,0" fails.
                        string[] strVals = m_TextBox.Text.Split(',');
                        if (strVals.Length == 2)
                        {
                            float val0 = float.Parse(strVals[0], System.Globalization.CultureInfo.InvariantCulture);
                            float val1 = float.Parse(strVals[1], System.Globalization.CultureInfo.InvariantCulture);
                            if (val0 < 0 || val0 > 1 || val1 < 0 || val1 > 1)
                            {
                                m_IsValidValue = false;
                            }
                        }
                        else
                        {
                            m_IsValidValue = false;
                        }
                    }
                    catch (Exception )
                    {
                        m_IsValidValue = false;
                    }
                }
                else if (m_ParamType == ParameterType.BOXPOSITION)
                {
                    try
                    {
                        // Needs four invariant-culture floats in 0..1 with the first pair not
                        // greater than the second pair, as x1,y1,x2,y2. For example,
                        // "0.1,0.1,0.5,0.5" passes, while "0.6,0.1,0.5,0.5" fails because 0.6 >
                        // 0.5.
                        string[] strVals = m_TextBox.Text.Split(',');
                        if (strVals.Length == 4)
                        {
                            float val0 = float.Parse(strVals[0], System.Globalization.CultureInfo.InvariantCulture);
                            float val1 = float.Parse(strVals[1], System.Globalization.CultureInfo.InvariantCulture);
                            float val2 = float.Parse(strVals[2], System.Globalization.CultureInfo.InvariantCulture);
                            float val3 = float.Parse(strVals[3], System.Globalization.CultureInfo.InvariantCulture);

                            if (val0 < 0 || val0 > 1 || val1 < 0 || val1 > 1 || val2 < 0 || val2 > 1 || val3 < 0 || val3 > 1)
                            {
                                m_IsValidValue = false;
                            }
                            else if (val0 > val2 || val1 > val3)
                            {
                                m_IsValidValue = false;
                            }
                        }
                        else
                        {
                            m_IsValidValue = false;
                        }
                    }
                    catch (Exception )
                    {
                        m_IsValidValue = false;
                    }
                }
                
                HighlightControl(!m_IsValidValue);
            }
        }

        /// <summary>
        /// Same edit flagging as the other handlers, plus a log line with the suspended, active and
        /// changed state before the controller is notified.
        /// </summary>
        void m_UIElement_ComboChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_IsActive && !m_HasChanged)
            {
                m_HasChanged = true;
                HighlightControl(!m_IsValidValue);
            }
            App.Log(string.Format("ComboBox config changed: {0} - IsSuspended: {1}, IsActive: {2}, HasChanged: {3}", m_AttributeName, m_IsSuspended, m_IsActive, m_HasChanged));
            m_ConfigController.NotifyConfigModified(this, m_IsActive);
        }

        /// <summary>
        /// Supplies the config events subscribed in Initialize and removed in Dispose, and receives
        /// change notifications.
        /// </summary>
        private UIController_Config m_ConfigController;
        private string m_AttributeName = null;
        /// <summary>
        /// Cached attribute with the device value, allowed values, separator and unit. It is null
        /// until found in the cache, and most methods skip their work while it is null.
        /// </summary>
        private IonAPIAttribute m_OrigValue = null;
        /// <summary>
        /// The value last taken from the control for sending, or the original after a load or
        /// reset. It becomes the new original after a successful set.
        /// </summary>
        private string m_CurrentValue;

        private PasswordBox m_PasswordBox = null;
        private TextBox m_TextBox = null;
        private TextBlock m_TextBlock = null;
        private CheckBox m_CheckBox = null;
        private ComboBox m_ComboBox = null;
        private StackPanel m_RadioButtonPanel = null;

        /// <summary>
        /// Values sent for checked and unchecked; only the checked one is used to decide the
        /// initial check state.
        /// </summary>
        private string m_AssocValue = null;
        private string m_DeAssocValue = null;

        /// <summary>
        /// False while the class itself writes to the control, so change handlers do not treat
        /// those writes as user edits.
        /// </summary>
        private bool m_IsActive = false;
        private bool m_IsVisible = true;
        private bool m_IsSuspended = false;
        /// <summary>
        /// Set by the first user edit and cleared by reset or a successful save; it drives
        /// highlighting and decides what BeforeConfigSet sends.
        /// </summary>
        private bool m_HasChanged = false;
        /// <summary>
        /// Result of the last lost-focus check. A false value blocks sending and turns the control
        /// red.
        /// </summary>
        private bool m_IsValidValue = true;

        /// <summary>
        /// Maps stored keys to display text for radio buttons, text blocks and combo items; null
        /// means values are shown as stored.
        /// </summary>
        private Dictionary<string, string> m_PossibleValuesMap;
        private PossibleValueType m_PossibleValType = PossibleValueType.NONE;
        private int m_PossibleMin = 0;
        private int m_PossibleMax = 0;
        private float m_PossibleMinFloat = 0;
        private float m_PossibleMaxFloat = 0;
        /// <summary>
        /// Entries parsed from PossibleVals for LIST attributes; null for RANGE and NONE.
        /// </summary>
        private string[] m_PossibleList;
        private ParameterType m_ParamType = ParameterType.UNKNOWN;
        /// <summary>
        /// Hint label next to the control showing range and unit, created lazily by
        /// CreateTextBlockRange.
        /// </summary>
        private TextBlock m_TextBlockRange;
        private bool m_DisplayPossibleValues = true;

        /// <summary>
        /// Unsubscribes the same seven controller events wired in Initialize; otherwise the
        /// controller's events would keep this instance reachable and it would still react to
        /// config cycles. The controls themselves stay in the UI tree.
        /// </summary>
        public void Dispose()
        {
            m_ConfigController.ConfigParamsRetrieved -= m_ConfigController_ConfigParamsRetrieved;

            m_ConfigController.ConfigCancel -= m_ConfigController_ConfigCancel;
            m_ConfigController.BeforeConfigSet -= m_ConfigController_BeforeConfigSet;
            m_ConfigController.AfterConfigSet -= m_ConfigController_AfterConfigSet;
            m_ConfigController.AfterBatchConfig -= m_ConfigController_AfterBatchConfig;
            m_ConfigController.AfterConfigSave -= m_ConfigController_AfterConfigSave;
            m_ConfigController.BeforeConfigSave -= m_ConfigController_BeforeConfigSave;
        }
    }
}
