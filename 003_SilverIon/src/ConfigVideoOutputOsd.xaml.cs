/*
 * Edits the on-screen-display settings of one video output component and shows a live preview of
 * them on a 1920 by 1080 screen. The settings are up to four text strings, each with text,
 * alignment, position or offset, font and size, plus a shared text color and background color. The
 * constructor binds each editor control to a configuration key built from the component name, and
 * the shared UIController configuration fills those controls. When parameters arrive,
 * OnConfigParamsRetrieved decodes the stored colors, styles the size lists and starts a one-second
 * timer, and RefreshOsdScreen then redraws the four preview labels through RefreshOsdString.
 * Nothing is drawn or selected until the Loaded event sets m_Loaded, and the arrow buttons move
 * the selected string through MoveOsdString, which clamps the stored fractions.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverIon.Resources;
using System.Windows.Automation.Peers;
using System.ComponentModel;
using System.Windows.Browser;
using System.Windows.Controls.Navigation;
using System.Windows.Threading;

namespace SilverIon
{
    public partial class ConfigVideoOutputOsd : UserControl
    {
        /// <summary>
        /// Point sizes for the size tags "1" to "7". Both the drop-down items and the preview
        /// labels use this table, so each list entry is drawn at the size it selects.
        /// </summary>
        private const int c_FontSize1 = 12;
        private const int c_FontSize2 = 16;
        private const int c_FontSize3 = 24;
        private const int c_FontSize4 = 32;
        private const int c_FontSize5 = 48;
        private const int c_FontSize6 = 64;
        private const int c_FontSize7 = 80;

        private string m_ComponentName;
        /// <summary>
        /// Reference screen size in preview pixels. Position and offset fractions are multiplied by
        /// these values, so "0.5,0.25" lands at 960, 270.
        /// </summary>
        private Double m_ScreenWidth = 1920.0;
        private Double m_ScreenHeight = 1080.0;
        /// <summary>
        /// Brushes applied to every preview label on each refresh. The color change handlers
        /// replace them with brushes built from the pickers.
        /// </summary>
        private SolidColorBrush m_ForegroundColor = new SolidColorBrush(System.Windows.Media.Colors.White);
        private SolidColorBrush m_BackgroundColor = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
        /// <summary>
        /// Step for one arrow click, as a fraction of the screen. On the 1920 by 1080 preview it is
        /// 7.68 pixels across or 4.32 pixels down.
        /// </summary>
        private Double m_OffsetIncrement = 0.004;
        /// <summary>
        /// The preview label whose editors are visible and which the arrow buttons move. It stays
        /// null until SelectOsdString runs after loading.
        /// </summary>
        private Label m_SelectedString;
        /// <summary>
        /// Gate for all drawing and selection. It is false until the control's Loaded event, so
        /// earlier calls to SelectOsdString or RefreshOsdString do nothing.
        /// </summary>
        private Boolean m_Loaded;
        private DispatcherTimer m_RefreshTimer;
        /// <summary>
        /// Offset in minutes taken from "system.gmtoffset" and subtracted from UTC for the
        /// local-time placeholders. A value of 300 gives UTC minus five hours, and -60 gives UTC
        /// plus one hour.
        /// </summary>
        private Int32 m_GmtOffset;

        /// <summary>
        /// Callers outside the class can only use the constructor that takes a component name.
        /// </summary>
        private ConfigVideoOutputOsd()
        {
        }

        public ConfigVideoOutputOsd(String componentName)
        {
            // Must run first, because every line below uses the named controls it creates.
            InitializeComponent();

            m_ComponentName = componentName;

            m_lblName.Text = Strings.CFG_SECTION_OSD_NAME;
            m_lblEnabled.Text = Strings.CFG_SECTION_OSD_ENABLED;
            m_lblColors.Text = Strings.CFG_SECTION_OSD_COLORS;
            m_lblForeground.Text = Strings.CFG_SECTION_OSD_TEXT;
            m_lblBackground.Text = Strings.CFG_SECTION_OSD_BACKGROUND;
            m_lblScreen.Text = Strings.CFG_SECTION_OSD_PREVIEW;
            m_lblPreview.Text = Strings.CFG_SECTION_OSD_PREVIEW;
            m_lblSelectString.Text = Strings.CFG_SECTION_OSD_SELECT_STRING;
            m_lblText.Text = Strings.CFG_SECTION_OSD_TEXT_STRING;
            m_lblAlignment.Text = Strings.CFG_SECTION_OSD_ALIGNMENT;
            m_lblOffset.Text = Strings.CFG_SECTION_OSD_OFFSET;
            m_lblTextFont.Text = Strings.CFG_SECTION_OSD_FONT;
            m_lblTextSize.Text = Strings.CFG_SECTION_OSD_SIZE;
            m_lblFormats.Text = Strings.CFG_SECTION_OSD_FORMATS;
            
            // Each registration links a control to the key componentName + suffix, for example
            // "osd1.string2font" when the name is "osd1". The configuration object then fills and
            // reads the control through that key.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtName, componentName + ".name", IonAPIConfigUIElement.ParameterType.TEXT);
            // The check box stores the strings "True" and "False" rather than a boolean.
            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, componentName + ".enabled", "True", "False");

            // Colors are kept as decimal text of a packed unsigned integer. The color pickers are
            // converted to and from this text in OnConfigParamsRetrieved and in the color change
            // handlers.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtForeground, componentName + ".foregroundcolor", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBackground, componentName + ".backgroundcolor", IonAPIConfigUIElement.ParameterType.TEXT);

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString1Text, componentName + ".string1", IonAPIConfigUIElement.ParameterType.TEXT);
            // Each of the four strings gets the same six settings: text, alignment, absolute
            // position, relative offset, font and size. The lists of choices come from
            // IonAPIConstants.
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString1Alignment, componentName + ".string1alignment", IonAPIConstants.POSSIBLE_OSD_ALIGNMENT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString1Position, componentName + ".string1position", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString1Offset, componentName + ".string1offset", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString1Font, componentName + ".string1font", IonAPIConstants.POSSIBLE_OSD_FONT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString1Size, componentName + ".string1size", IonAPIConstants.POSSIBLE_OSD_SIZE);

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString2Text, componentName + ".string2", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString2Alignment, componentName + ".string2alignment", IonAPIConstants.POSSIBLE_OSD_ALIGNMENT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString2Position, componentName + ".string2position", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString2Offset, componentName + ".string2offset", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString2Font, componentName + ".string2font", IonAPIConstants.POSSIBLE_OSD_FONT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString2Size, componentName + ".string2size", IonAPIConstants.POSSIBLE_OSD_SIZE);

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString3Text, componentName + ".string3", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString3Alignment, componentName + ".string3alignment", IonAPIConstants.POSSIBLE_OSD_ALIGNMENT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString3Position, componentName + ".string3position", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString3Offset, componentName + ".string3offset", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString3Font, componentName + ".string3font", IonAPIConstants.POSSIBLE_OSD_FONT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString3Size, componentName + ".string3size", IonAPIConstants.POSSIBLE_OSD_SIZE);

            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString4Text, componentName + ".string4", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString4Alignment, componentName + ".string4alignment", IonAPIConstants.POSSIBLE_OSD_ALIGNMENT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString4Position, componentName + ".string4position", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtString4Offset, componentName + ".string4offset", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString4Font, componentName + ".string4font", IonAPIConstants.POSSIBLE_OSD_FONT);
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboString4Size, componentName + ".string4size", IonAPIConstants.POSSIBLE_OSD_SIZE);

            // The handler for retrieved parameters does the setup that needs loaded values, such
            // as decoding colors and starting the timer. The cancel handler redraws the preview
            // after edits are dropped.
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(OnConfigParamsRetrieved);
            UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(OnConfigCancel);
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        private void OnConfigParamsRetrieved(IonAPIResult result)
        {
            // The offset is read from the global configuration, not from this component's keys. If
            // the attribute is missing, m_GmtOffset keeps its earlier value, which starts at 0.
            IonAPIAttribute a = IonAPIConfiguration.Attribute("system.gmtoffset");

            if (a != null)
            {
                m_GmtOffset = Convert.ToInt32(a.Value);
            }

            if (!String.IsNullOrWhiteSpace(m_txtForeground.Text))
            {
                // Convert.ToUInt32 throws on text that is not a plain non-negative number in
                // range, and nothing in this method catches that.
                UInt32 u = Convert.ToUInt32(m_txtForeground.Text);
                // Colors are stored as one unsigned integer packed as RRGGBBAA. The shifts of 24, 16,
                // 8 and 0 put red in the top byte and alpha in the bottom byte. For example, opaque
                // white is 0xFFFFFFFF, which is 4294967295.
                Byte r = (Byte)((u & 0xff000000) >> 24);
                Byte g = (Byte)((u & 0x00ff0000) >> 16);
                Byte b = (Byte)((u & 0x0000ff00) >> 8);
                Byte t = (Byte)((u & 0x000000ff) >> 0);

                // FromArgb takes alpha first, so the bottom byte t is passed as the alpha value.
                m_colorForeground.Color = System.Windows.Media.Color.FromArgb(t, r, g, b);
            }

            if (!String.IsNullOrWhiteSpace(m_txtBackground.Text))
            {
                // Same RRGGBBAA unpacking as for the foreground color, applied to the background
                // picker.
                UInt32 u = Convert.ToUInt32(m_txtBackground.Text);
                Byte r = (Byte)((u & 0xff000000) >> 24);
                Byte g = (Byte)((u & 0x00ff0000) >> 16);
                Byte b = (Byte)((u & 0x0000ff00) >> 8);
                Byte t = (Byte)((u & 0x000000ff) >> 0);

                m_colorBackground.Color = System.Windows.Media.Color.FromArgb(t, r, g, b);
            }

            // If no preview background is selected yet, the fifth item is chosen. Changing the
            // selection also raises OnScreenSelectionChanged.
            if (m_cboScreen.SelectedIndex == -1)
            {
                m_cboScreen.SelectedIndex = 4;
            }

            // Each item of the four size lists is styled in its own font size, using the same
            // tag-to-size mapping as RefreshOsdString. Items with other tags keep their size.
            foreach (ComboBox cbo in new ComboBox[] { m_cboString1Size, m_cboString2Size, m_cboString3Size, m_cboString4Size })
            {
                foreach (ComboBoxItem cboi in cbo.Items)
                {
                    cboi.Width = 400;

                    switch (cboi.Tag as String)
                    {
                        case "1":
                            cboi.FontSize = c_FontSize1;
                            break;
                        case "2":
                            cboi.FontSize = c_FontSize2;
                            break;
                        case "3":
                            cboi.FontSize = c_FontSize3;
                            break;
                        case "4":
                            cboi.FontSize = c_FontSize4;
                            break;
                        case "5":
                            cboi.FontSize = c_FontSize5;
                            break;
                        case "6":
                            cboi.FontSize = c_FontSize6;
                            break;
                        case "7":
                            cboi.FontSize = c_FontSize7;
                            break;
                    }
                }
            }

            // A new timer is created and started here on each retrieval. Its one-second tick
            // redraws the preview so that clock placeholders such as "%t" keep counting.
            m_RefreshTimer = new DispatcherTimer();
            m_RefreshTimer.Interval = new TimeSpan(0, 0, 0, 1);
            m_RefreshTimer.Tick += new EventHandler(OnRefreshTimerTick);
            m_RefreshTimer.Start();

            // This keeps the current selection. Before the first load m_SelectedString is null and
            // SelectOsdString does nothing.
            SelectOsdString(m_SelectedString);
        }

        private void OnConfigCancel()
        {
            // After a cancel the configuration controls may hold older values again. Re-selecting
            // shows the right editors, and refreshing redraws the preview from those values.
            SelectOsdString(m_SelectedString);
            RefreshOsdScreen();
        }

        private void OnLoaded(Object sender, RoutedEventArgs e)
        {
            // This must be set before the next two calls, because both return without doing
            // anything while m_Loaded is false.
            m_Loaded = true;

            // Initialize
            SelectOsdString(m_lblString1);
            RefreshOsdScreen();
        }

        private void OnRefreshTimerTick(Object sender, EventArgs e)
        {
            // The timer may already be running before the control has loaded, so ticks are ignored
            // until then.
            if (m_Loaded)
            {
                RefreshOsdScreen();
            }
        }

        private void OnForegroundColorChanged(object sender, PropertyChangedEventArgs e)
        {
            // This packs the picker color back into RRGGBBAA order, the inverse of the unpacking
            // in OnConfigParamsRetrieved. For example, opaque red (R 255, G 0, B 0, A 255) becomes
            // 0xFF0000FF, stored as the text "4278190335".
            UInt32 u = (UInt32)((m_colorForeground.Color.R << 24) + (m_colorForeground.Color.G << 16) + (m_colorForeground.Color.B << 8) + (m_colorForeground.Color.A << 0));

            m_txtForeground.Text = u.ToString();
            // The preview brush is replaced as well as the stored text, so the next refresh paints
            // with the new color.
            m_ForegroundColor = new SolidColorBrush(m_colorForeground.Color);

            RefreshOsdScreen();
        }

        private void OnBackgroundColorChanged(object sender, PropertyChangedEventArgs e)
        {
            UInt32 u = (UInt32)((m_colorBackground.Color.R << 24) + (m_colorBackground.Color.G << 16) + (m_colorBackground.Color.B << 8) + (m_colorBackground.Color.A << 0));

            m_txtBackground.Text = u.ToString();
            m_BackgroundColor = new SolidColorBrush(m_colorBackground.Color);

            RefreshOsdScreen();
        }

        private void OnScreenSelectionChanged(Object sender, SelectionChangedEventArgs e)
        {
            RefreshOsdScreen();
        }

        private void OnSelectString1Click(Object sender, RoutedEventArgs e)
        {
            SelectOsdString(m_lblString1);
        }

        private void OnSelectString2Click(Object sender, RoutedEventArgs e)
        {
            SelectOsdString(m_lblString2);
        }

        private void OnSelectString3Click(Object sender, RoutedEventArgs e)
        {
            SelectOsdString(m_lblString3);
        }

        private void OnSelectString4Click(Object sender, RoutedEventArgs e)
        {
            SelectOsdString(m_lblString4);
        }

        /// <summary>
        /// Opens a modal popup with help on custom formats. The popup is passed to the help
        /// content, so the content can refer to its host popup.
        /// </summary>
        private void OnFormatMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ModalPopup popup = new ModalPopup();
            OsdCustomFormatHelp custom = new OsdCustomFormatHelp(popup);

            popup.ShowModal(custom);
        }

        private void OnStringMouseLeftButtonDown(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The sender is cast with "as", so a sender that is not a Label gives null, and
            // SelectOsdString then does nothing.
            SelectOsdString(sender as Label);
        }

        private void OnStringTextChanged(Object sender, TextChangedEventArgs e)
        {
            RefreshOsdScreen();
        }

        private void OnStringAlignment1Changed(Object sender, SelectionChangedEventArgs e)
        {
            // The position and offset numbers only make sense for the alignment they were set
            // with, so changing the alignment resets both to "0,0". The string then sits at the
            // new anchor point.
            m_txtString1Position.Text = "0,0";
            m_txtString1Offset.Text = "0,0";
            RefreshOsdScreen();
        }

        private void OnStringAlignment2Changed(Object sender, SelectionChangedEventArgs e)
        {
            m_txtString2Position.Text = "0,0";
            m_txtString2Offset.Text = "0,0";
            RefreshOsdScreen();
        }

        private void OnStringAlignment3Changed(Object sender, SelectionChangedEventArgs e)
        {
            m_txtString3Position.Text = "0,0";
            m_txtString3Offset.Text = "0,0";
            RefreshOsdScreen();
        }

        private void OnStringAlignment4Changed(Object sender, SelectionChangedEventArgs e)
        {
            m_txtString4Position.Text = "0,0";
            m_txtString4Offset.Text = "0,0";
            RefreshOsdScreen();
        }

        private void OnStringPositionChanged(Object sender, TextChangedEventArgs e)
        {
            RefreshOsdScreen();
        }

        private void OnStringOffsetChanged(Object sender, TextChangedEventArgs e)
        {
            RefreshOsdScreen();
        }

        /// <summary>
        /// Up is a negative vertical step, because preview coordinates grow downward. Only the
        /// string that is currently selected moves, and if none is selected, nothing happens.
        /// </summary>
        private void OnStringOffsetUpClick(Object sender, RoutedEventArgs e)
        {
            if (m_SelectedString == m_lblString1)
            {
                MoveOsdString(m_cboString1Alignment, m_txtString1Position, m_txtString1Offset, 0, -m_OffsetIncrement);
            }
            else if (m_SelectedString == m_lblString2)
            {
                MoveOsdString(m_cboString2Alignment, m_txtString2Position, m_txtString2Offset, 0, -m_OffsetIncrement);
            }
            else if (m_SelectedString == m_lblString3)
            {
                MoveOsdString(m_cboString3Alignment, m_txtString3Position, m_txtString3Offset, 0, -m_OffsetIncrement);
            }
            else if (m_SelectedString == m_lblString4)
            {
                MoveOsdString(m_cboString4Alignment, m_txtString4Position, m_txtString4Offset, 0, -m_OffsetIncrement);
            }
        }

        /// <summary>
        /// Down is a positive vertical step of m_OffsetIncrement for the selected string.
        /// </summary>
        private void OnStringOffsetDownClick(Object sender, RoutedEventArgs e)
        {
            if (m_SelectedString == m_lblString1)
            {
                MoveOsdString(m_cboString1Alignment, m_txtString1Position, m_txtString1Offset, 0, +m_OffsetIncrement);
            }
            else if (m_SelectedString == m_lblString2)
            {
                MoveOsdString(m_cboString2Alignment, m_txtString2Position, m_txtString2Offset, 0, +m_OffsetIncrement);
            }
            else if (m_SelectedString == m_lblString3)
            {
                MoveOsdString(m_cboString3Alignment, m_txtString3Position, m_txtString3Offset, 0, +m_OffsetIncrement);
            }
            else if (m_SelectedString == m_lblString4)
            {
                MoveOsdString(m_cboString4Alignment, m_txtString4Position, m_txtString4Offset, 0, +m_OffsetIncrement);
            }
        }

        /// <summary>
        /// Left is a negative horizontal step of m_OffsetIncrement for the selected string.
        /// </summary>
        private void OnStringOffsetLeftClick(Object sender, RoutedEventArgs e)
        {
            if (m_SelectedString == m_lblString1)
            {
                MoveOsdString(m_cboString1Alignment, m_txtString1Position, m_txtString1Offset, -m_OffsetIncrement, 0);
            }
            else if (m_SelectedString == m_lblString2)
            {
                MoveOsdString(m_cboString2Alignment, m_txtString2Position, m_txtString2Offset, -m_OffsetIncrement, 0);
            }
            else if (m_SelectedString == m_lblString3)
            {
                MoveOsdString(m_cboString3Alignment, m_txtString3Position, m_txtString3Offset, -m_OffsetIncrement, 0);
            }
            else if (m_SelectedString == m_lblString4)
            {
                MoveOsdString(m_cboString4Alignment, m_txtString4Position, m_txtString4Offset, -m_OffsetIncrement, 0);
            }
        }

        /// <summary>
        /// Right is a positive horizontal step of m_OffsetIncrement for the selected string.
        /// </summary>
        private void OnStringOffsetRightClick(Object sender, RoutedEventArgs e)
        {
            if (m_SelectedString == m_lblString1)
            {
                MoveOsdString(m_cboString1Alignment, m_txtString1Position, m_txtString1Offset, +m_OffsetIncrement, 0);
            }
            else if (m_SelectedString == m_lblString2)
            {
                MoveOsdString(m_cboString2Alignment, m_txtString2Position, m_txtString2Offset, +m_OffsetIncrement, 0);
            }
            else if (m_SelectedString == m_lblString3)
            {
                MoveOsdString(m_cboString3Alignment, m_txtString3Position, m_txtString3Offset, +m_OffsetIncrement, 0);
            }
            else if (m_SelectedString == m_lblString4)
            {
                MoveOsdString(m_cboString4Alignment, m_txtString4Position, m_txtString4Offset, +m_OffsetIncrement, 0);
            }
        }

        private void OnStringSizeChanged(Object sender, SelectionChangedEventArgs e)
        {
            RefreshOsdScreen();
        }

        /// <summary>
        /// Makes one of the four strings the active one. It shows only that string's text,
        /// alignment, font and size editors and marks its toggle as checked with a red background,
        /// while the other toggles turn black.
        /// </summary>
        private void SelectOsdString(Label label)
        {
            // A null label, for example from a sender that is not a Label, leaves the selection
            // unchanged.
            if (m_Loaded && label != null)
            {
                try
                {
                    // The label is stored before the visibility changes, so the arrow buttons act
                    // on this string even if a later line throws.
                    m_SelectedString = label;

                    m_txtString1Text.Visibility = label == m_lblString1 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString1Alignment.Visibility = label == m_lblString1 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString1Font.Visibility = label == m_lblString1 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString1Size.Visibility = label == m_lblString1 ? Visibility.Visible : Visibility.Collapsed;

                    m_txtString2Text.Visibility = label == m_lblString2 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString2Alignment.Visibility = label == m_lblString2 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString2Font.Visibility = label == m_lblString2 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString2Size.Visibility = label == m_lblString2 ? Visibility.Visible : Visibility.Collapsed;

                    m_txtString3Text.Visibility = label == m_lblString3 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString3Alignment.Visibility = label == m_lblString3 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString3Font.Visibility = label == m_lblString3 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString3Size.Visibility = label == m_lblString3 ? Visibility.Visible : Visibility.Collapsed;

                    m_txtString4Text.Visibility = label == m_lblString4 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString4Alignment.Visibility = label == m_lblString4 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString4Font.Visibility = label == m_lblString4 ? Visibility.Visible : Visibility.Collapsed;
                    m_cboString4Size.Visibility = label == m_lblString4 ? Visibility.Visible : Visibility.Collapsed;

                    m_lblShadowString1.IsChecked = (label == m_lblString1);
                    m_lblShadowString2.IsChecked = (label == m_lblString2);
                    m_lblShadowString3.IsChecked = (label == m_lblString3);
                    m_lblShadowString4.IsChecked = (label == m_lblString4);

                    m_lblShadowString1.Background = new SolidColorBrush(label == m_lblString1 ? System.Windows.Media.Colors.Red : System.Windows.Media.Colors.Black);
                    m_lblShadowString2.Background = new SolidColorBrush(label == m_lblString2 ? System.Windows.Media.Colors.Red : System.Windows.Media.Colors.Black);
                    m_lblShadowString3.Background = new SolidColorBrush(label == m_lblString3 ? System.Windows.Media.Colors.Red : System.Windows.Media.Colors.Black);
                    m_lblShadowString4.Background = new SolidColorBrush(label == m_lblString4 ? System.Windows.Media.Colors.Red : System.Windows.Media.Colors.Black);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// This redraws the background and all four strings. Position or offset text that is not
        /// yet two numbers is skipped quietly while it is being typed. Any other error is shown in
        /// a message box instead of being thrown back to the event source.
        /// </summary>
        private void RefreshOsdScreen()
        {
            // All four strings are drawn in one try block. A parse error in one string's position
            // or offset therefore skips the strings after it for this pass, until the next
            // refresh.
            if (m_Loaded)
            {
                try
                {
                    m_rectScreen.Width = m_ScreenWidth;
                    m_rectScreen.Height = m_ScreenHeight;

                    // The preview background is the Background of the Border held inside the
                    // selected screen item. Items whose content is not a Border leave the fill
                    // unchanged.
                    ComboBoxItem cboi = m_cboScreen.SelectedItem as ComboBoxItem;

                    if (cboi != null)
                    {
                        Border appearanceBorder = cboi.Content as Border;

                        if (appearanceBorder != null)
                        {
                            m_rectScreen.Fill = appearanceBorder.Background;
                        }
                    }

                    ComboBoxItem a = m_cboString1Alignment.SelectedItem as ComboBoxItem;
                    ComboBoxItem f = m_cboString1Font.SelectedItem as ComboBoxItem;
                    ComboBoxItem s = m_cboString1Size.SelectedItem as ComboBoxItem;
                    // The combo box selections are passed as their Tag strings, or null when
                    // nothing is selected. Null alignment falls to the default top-left case with
                    // no margin.
                    RefreshOsdString(m_lblString1, m_txtString1Text.Text, a != null ? a.Tag as String : null, m_txtString1Position.Text, m_txtString1Offset.Text, f != null ? f.Tag as String : null, s != null ? s.Tag as String : null);

                    a = m_cboString2Alignment.SelectedItem as ComboBoxItem;
                    f = m_cboString2Font.SelectedItem as ComboBoxItem;
                    s = m_cboString2Size.SelectedItem as ComboBoxItem;
                    RefreshOsdString(m_lblString2, m_txtString2Text.Text, a != null ? a.Tag as String : null, m_txtString2Position.Text, m_txtString2Offset.Text, f != null ? f.Tag as String : null, s != null ? s.Tag as String : null);

                    a = m_cboString3Alignment.SelectedItem as ComboBoxItem;
                    f = m_cboString3Font.SelectedItem as ComboBoxItem;
                    s = m_cboString3Size.SelectedItem as ComboBoxItem;
                    RefreshOsdString(m_lblString3, m_txtString3Text.Text, a != null ? a.Tag as String : null, m_txtString3Position.Text, m_txtString3Offset.Text, f != null ? f.Tag as String : null, s != null ? s.Tag as String : null);

                    a = m_cboString4Alignment.SelectedItem as ComboBoxItem;
                    f = m_cboString4Font.SelectedItem as ComboBoxItem;
                    s = m_cboString4Size.SelectedItem as ComboBoxItem;
                    RefreshOsdString(m_lblString4, m_txtString4Text.Text, a != null ? a.Tag as String : null, m_txtString4Position.Text, m_txtString4Offset.Text, f != null ? f.Tag as String : null, s != null ? s.Tag as String : null);
                }
                catch (FormatException)
                {
                }
                catch (IndexOutOfRangeException)
                {
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Draws one preview label. It sets the colors, expands any placeholder text, turns the
        /// fractional position or offset into a margin for the chosen alignment, and then applies
        /// font and size.
        /// </summary>
        private void RefreshOsdString(Label osdString, String text, String alignment, String position, String offset, String font, String size)
        {
            if (m_Loaded)
            {
                // A fixed en-US culture gives '.' as the decimal point. The comma is then free to
                // separate X from Y, and month and day names come out in English.
                System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
                osdString.Foreground = m_ForegroundColor;
                osdString.Background = m_BackgroundColor;

                // Placeholders are recognized only when they make up the whole text. Text such as
                // "Time %t" is shown literally.
                if (text == "%n")
                {
                    text = "(Data Source Name)";
                }
                else if (text == "%d")
                {
                    DateTime dt = DateTime.UtcNow;

                    // Local time is UTC minus m_GmtOffset minutes, the same rule as for "%t" and
                    // "%c[...]". The "z" variants show UTC without the offset.
                    dt = dt.AddMinutes(0 - m_GmtOffset);
                    text = dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (text == "%dz")
                {
                    DateTime dt = DateTime.UtcNow;

                    text = dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else if (text == "%s")
                {
                    text = Strings.CFG_SECTION_VIDEOOUT_OSD_CONNLOST;
                }
                else if (text == "%t")
                {
                    DateTime dt = DateTime.UtcNow;

                    dt = dt.AddMinutes(0 - m_GmtOffset);
                    text = dt.ToString("HH:mm:ss");
                }
                else if (text == "%tz")
                {
                    DateTime dt = DateTime.UtcNow;

                    text = dt.ToString("HH:mm:ss");
                }
                else if (text.StartsWith("%c[") && text.EndsWith("]"))
                {
                    // The slice removes the leading "%c[" and the closing "]". For example,
                    // "%c[%H:%M]" has length 9, so Substring(3, 5) gives "%H:%M", which converts
                    // to "HH:mm".
                    String fmt = text.Substring(3, text.Length - 4);

                    fmt = ConvertFormatString(fmt); // Convert from SilverIon to .NET format string

                    try
                    {
                        DateTime dt = DateTime.UtcNow;

                        dt = dt.AddMinutes(0 - m_GmtOffset);
                        // If the converted format is rejected, the empty catch leaves the text as
                        // typed, so the raw "%c[...]" is shown.
                        text = dt.ToString(fmt, cultureInfo);
                    }
                    catch
                    {
                    }
                }
                else if (text.StartsWith("%cz[") && text.EndsWith("]"))
                {
                    // Same as above with a four-character prefix: "%cz[%H]" gives Substring(4, 2),
                    // which is "%H", shown in UTC.
                    String fmt = text.Substring(4, text.Length - 5);

                    fmt = ConvertFormatString(fmt); // Convert from SilverIon to .NET format string

                    try
                    {
                        DateTime dt = DateTime.UtcNow;

                        text = dt.ToString(fmt, cultureInfo);
                    }
                    catch
                    {
                    }
                }

                osdString.Content = text;

                Double offsetX;
                Double offsetY;

                if (alignment == "absolute")
                {
                    // Both the absolute and the relative branch need two comma-separated numbers.
                    // A missing part or non-numeric text throws, and the exception is handled
                    // by the catch in RefreshOsdScreen.
                    String[] substrings = position.Split(new Char[] { ',' });

                    offsetX = Double.Parse(substrings[0], cultureInfo) * m_ScreenWidth;
                    offsetY = Double.Parse(substrings[1], cultureInfo) * m_ScreenHeight;
                }
                else
                {
                    String[] substrings = offset.Split(new Char[] { ',' });

                    offsetX = Double.Parse(substrings[0], cultureInfo) * m_ScreenWidth;
                    offsetY = Double.Parse(substrings[1], cultureInfo) * m_ScreenHeight;
                }

                switch (alignment)
                {
                    // Absolute positions use the top-left anchor, so the same margin rule gives
                    // them screen coordinates.
                    case "absolute":
                    case "topleft":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        osdString.Margin = new System.Windows.Thickness(offsetX, offsetY, 0.0, 0.0);
                        break;
                    case "top":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        // With centered alignment the layout moves the element by half of its
                        // margin, so the offset is doubled to move the string by the full amount.
                        // For example, an offset X of 0.1 gives a margin of 384 and a shift of 192
                        // pixels.
                        osdString.Margin = new System.Windows.Thickness(offsetX * 2, offsetY, 0.0, 0.0);
                        break;
                    case "topright":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        // For right anchors the X offset is at most 0, after clamping in
                        // MoveOsdString. Negating it gives a right margin that moves the string in
                        // from the edge, so -0.1 becomes a right margin of 192.
                        osdString.Margin = new System.Windows.Thickness(0.0, offsetY, 0.0 - offsetX, 0.0);
                        break;
                    case "left":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        osdString.Margin = new System.Windows.Thickness(offsetX, offsetY * 2, 0.0, 0.0);
                        break;
                    case "center":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        osdString.Margin = new System.Windows.Thickness(offsetX * 2, offsetY * 2, 0.0, 0.0);
                        break;
                    case "right":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        osdString.Margin = new System.Windows.Thickness(0.0, offsetY * 2, 0.0 - offsetX, 0.0);
                        break;
                    case "bottomleft":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                        // Bottom anchors use the same rule on Y: an offset of -0.05 becomes a
                        // bottom margin of 54 pixels.
                        osdString.Margin = new System.Windows.Thickness(offsetX, 0.0, 0.0, 0.0 - offsetY);
                        break;
                    case "bottom":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                        osdString.Margin = new System.Windows.Thickness(offsetX * 2, 0.0, 0.0, 0.0 - offsetY);
                        break;
                    case "bottomright":
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                        osdString.Margin = new System.Windows.Thickness(0.0, 0.0, 0.0 - offsetX, 0.0 - offsetY);
                        break;
                    // An unknown or null alignment draws the string at the top left with no
                    // margin. The offset is still parsed above, so bad offset text still stops the
                    // refresh.
                    default:
                        osdString.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        osdString.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        osdString.Margin = new System.Windows.Thickness(0.0, 0.0, 0.0, 0.0);
                        break;
                }

                // Only "arial" and "impact" are recognized. Any other tag, including null, keeps
                // the label's current font.
                switch (font)
                {
                    case "arial":
                        osdString.FontFamily = new System.Windows.Media.FontFamily("Arial Narrow");
                        break;
                    case "impact":
                        osdString.FontFamily = new System.Windows.Media.FontFamily("Impact");
                        break;
                    default:
                        break;
                }

                // Size tags outside "1" to "7", including null, keep the label's current font
                // size.
                switch (size)
                {
                    case "1":
                        osdString.FontSize = c_FontSize1;
                        break;
                    case "2":
                        osdString.FontSize = c_FontSize2;
                        break;
                    case "3":
                        osdString.FontSize = c_FontSize3;
                        break;
                    case "4":
                        osdString.FontSize = c_FontSize4;
                        break;
                    case "5":
                        osdString.FontSize = c_FontSize5;
                        break;
                    case "6":
                        osdString.FontSize = c_FontSize6;
                        break;
                    case "7":
                        osdString.FontSize = c_FontSize7;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Turns the custom %-codes into .NET date format patterns by plain case-sensitive
        /// replacement. Text outside the codes is passed to DateTime.ToString as it is, so letters
        /// such as y or d written there are read as .NET format characters.
        /// </summary>
        private String ConvertFormatString(String format)
        {
            format = format.Replace("%Y", "yyyy"); // Year - 4 digit
            format = format.Replace("%y", "yy"); // Year - 2 digit
            // Lower-case %m means month and upper-case %M means minute. Replace is case-sensitive,
            // so the two map separately to "MM" and "mm".
            format = format.Replace("%m", "MM"); // Month - 2 digit
            format = format.Replace("%b", "MMM"); // Month name - abbreviated
            format = format.Replace("%B", "MMMM"); // Month name
            format = format.Replace("%d", "dd"); // Day of month - 2 digit
            format = format.Replace("%a", "ddd"); // Abbreviated day of week name
            format = format.Replace("%A", "dddd"); // Day of week name
            format = format.Replace("%H", "HH"); // Hour (24) - 2 digit
            format = format.Replace("%I", "hh"); // Hour (12) - 2 digit
            format = format.Replace("%M", "mm"); // Minute - 2 digit
            format = format.Replace("%S", "ss"); // Second - 2 digit
            format = format.Replace("%p", "tt"); // AM/PM designator

            return format;
        }

        /// <summary>
        /// Adds one arrow step to the selected string's stored fractions and writes the clamped
        /// result back as "x,y" text. It does not redraw anything itself; the new text is picked up
        /// by a later RefreshOsdScreen, such as on the timer tick.
        /// </summary>
        private void MoveOsdString(ComboBox align, TextBox pos, TextBox offset, Double deltaX, Double deltaY)
        {
            System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
            ComboBoxItem item = align.SelectedItem as ComboBoxItem;
            // With no alignment selected, there is no way to know which field to change, so
            // nothing moves.
            if (item == null) return;
            String a = item.Tag as String;

            if (a == "absolute")
            {
                String[] subWords = pos.Text.Split(new Char[] { ',' });
                Double x;
                Double y;
                // Text that is not two numbers, such as a value half typed, makes the click do
                // nothing instead of throwing.
                if (subWords.Length < 2
                    || !Double.TryParse(subWords[0], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, cultureInfo, out x)
                    || !Double.TryParse(subWords[1], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, cultureInfo, out y)) return;

                x += deltaX;
                // Absolute coordinates stay within the screen, from 0 to 1 on both axes.
                x = Math.Max(0.0, x);
                x = Math.Min(1.0, x);

                y += deltaY;
                y = Math.Max(0.0, y);
                y = Math.Min(1.0, y);

                pos.Text = String.Format("{0},{1}", x.ToString(cultureInfo), y.ToString(cultureInfo));
            }
            else
            {
                String[] subWords = offset.Text.Split(new Char[] { ',' });
                Double x;
                Double y;
                if (subWords.Length < 2
                    || !Double.TryParse(subWords[0], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, cultureInfo, out x)
                    || !Double.TryParse(subWords[1], System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, cultureInfo, out y)) return;

                x += deltaX;
                y += deltaY;

                // Relative offsets may move at most 0.4 of the screen away from the anchor, and
                // only inward. Top and left anchors allow 0 to 0.4, right and bottom anchors allow
                // -0.4 to 0, and centered axes allow -0.4 to 0.4. For example, a "topright" string
                // at x = 0 stays at 0 when the right arrow is clicked.
                switch (a)
                {
                    case "topleft":
                        x = Math.Max(0.0, x);
                        x = Math.Min(0.4, x);
                        y = Math.Max(0.0, y);
                        y = Math.Min(0.4, y);
                        break;
                    case "top":
                        x = Math.Max(-0.4, x);
                        x = Math.Min(0.4, x);
                        y = Math.Max(0.0, y);
                        y = Math.Min(0.4, y);
                        break;
                    case "topright":
                        x = Math.Max(-0.4, x);
                        x = Math.Min(0.0, x);
                        y = Math.Max(0.0, y);
                        y = Math.Min(0.4, y);
                        break;
                    case "left":
                        x = Math.Max(0.0, x);
                        x = Math.Min(0.4, x);
                        y = Math.Max(-0.4, y);
                        y = Math.Min(0.4, y);
                        break;
                    case "center":
                        x = Math.Max(-0.4, x);
                        x = Math.Min(0.4, x);
                        y = Math.Max(-0.4, y);
                        y = Math.Min(0.4, y);
                        break;
                    case "right":
                        x = Math.Max(-0.4, x);
                        x = Math.Min(0.0, x);
                        y = Math.Max(-0.4, y);
                        y = Math.Min(0.4, y);
                        break;
                    case "bottomleft":
                        x = Math.Max(0.0, x);
                        x = Math.Min(0.4, x);
                        y = Math.Max(-0.4, y);
                        y = Math.Min(0.0, y);
                        break;
                    case "bottom":
                        x = Math.Max(-0.4, x);
                        x = Math.Min(0.4, x);
                        y = Math.Max(-0.4, y);
                        y = Math.Min(0.0, y);
                        break;
                    case "bottomright":
                        x = Math.Max(-0.4, x);
                        x = Math.Min(0.0, x);
                        y = Math.Max(-0.4, y);
                        y = Math.Min(0.0, y);
                        break;
                }

                // An alignment not listed above is stored without clamping. The en-US culture
                // keeps '.' as the decimal point so the comma still splits X from Y.
                offset.Text = String.Format("{0},{1}", x.ToString(cultureInfo), y.ToString(cultureInfo));
            }
        }
    }
}
