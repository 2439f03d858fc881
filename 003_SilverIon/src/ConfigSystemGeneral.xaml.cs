/*
 * Shows a device's general system information and settings in a WPF user control. Outside design
 * mode, the constructor fills the labels from localized strings and binds display and edit
 * elements to dotted configuration keys through the shared UIController. It also collapses the
 * optional rows and subscribes to configuration, PTZ and logout events. When a parameter list
 * arrives, Configuration_ParamlistResult shows each optional row whose key is present, derives the
 * board flavor from the flash page size and composes the product type text. For some boards it
 * also starts a PTZ version query, and the PTZ handler fills in the pan and tilt values.
 * BoardFlavor and BoardFlavorVisible are published through INotifyPropertyChanged, and logout
 * clears the flavor.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;

using SilverIon.Resources;

#endregion //using

namespace SilverIon
{
    public partial class ConfigSystemGeneral : UserControl, INotifyPropertyChanged
    {
        #region vars

        string m_LoadUserRecorderModule = string.Empty;
        /// <summary>
        /// Holds the last reported hdmispecialmode value; while it is empty, toggling the HDMI
        /// checkbox does not request a reboot notice.
        /// </summary>
        string m_LoadHdmiSepcialMode = string.Empty;
        /// <summary>
        /// Backing field for BoardFlavor; an empty value means the flavor is unknown, and
        /// BoardFlavorVisible then reports Collapsed.
        /// </summary>
        string m_BoardFlavor = string.Empty;

        #endregion //vars

        #region constructor

        public ConfigSystemGeneral()
        {
            // Must run before anything else here, because the named elements used below only exist
            // after the XAML is loaded.
            InitializeComponent();
            // In design mode none of the localization, bindings or event subscriptions happen, so
            // the designer shows plain XAML defaults.
            if (false == UIController.InDesignMode(this))
            {
                // init labels and headers
                m_lblType.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_PRODUCT;
                m_lblSerial.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_SERIAL;
                m_lblVersion.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_FIRMWARE;
                m_lblImageVersion.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_IMAGE_VERSION;
                m_lblBootloaderVersion.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_BOOTLOADER_VERSION;
                m_lblDeviceName.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_NAME;
                m_lblAutomaticBoot.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_AUTOMATICBOOT;
                m_lblDelayedBootTime.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_DELAYEDBOOTTIME;
                m_lblDelayedBootTimeHint.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_DELAYEDBOOTTIMEHINT;
                m_lblDelayedShutdownTime.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_DELAYEDSHUTDOWNTIME;
                m_lblPtzVersion.Text = Strings.CFG_SECTION_VIDEOIN_PTZ_VERSION;
                m_lblPtzVersionPan.Text = Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_PAN;
                m_lblPtzVersionTilt.Text = Strings.CFG_SECTION_VIDEOIN_PTZ_PRIVACY_TILT;
                m_lblHdmiSpecialMode.Text = Strings.CFG_SECTION_VIDEOIN_HDMI_SPECIAL_MODE;
                m_lblBoardFlavor.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_BOARD_FLAVOR;

                // hide watchdog widget - will only show once paramlist reports a supported board type
                m_grdWatchdog.Visibility = Visibility.Collapsed;
                // This deactivate text is the default; for CR21, CR22, CR25, CR26 and CR27 boards
                // the paramlist handler replaces it with the intrusion activation text when the
                // row is shown.
                m_lblActivateWatchdog.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_DEACTIVATE_HWD_WATCHDOG;

                // register datasource
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtSerial, "system.serialnum");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtType, "system.producttype");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtVersion, "system.firmwareversionbuild");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtImageVersion,"system.imageversion");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBlock(m_txtBootloaderVersion, "system.bootloaderversion");
                // Device name is bound as an editable TextBox of TEXT type, unlike the read-only
                // TextBlock fields above.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDeviceName, "system.devicename", IonAPIConfigUIElement.ParameterType.TEXT);
                // Checkbox bindings map the checked and unchecked states to the parameter strings
                // "True" and "False".
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkAutomaticBoot, "system.automaticboot", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDelayedBootTime, "system.delayedboottime", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDelayedShutdownTime, "system.delayedshutdowntime", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkActivateWatchdog, "system.hardwarewatchdog", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkHdmiSpecialMode, "videoinputmanager.hdmispecialmode", "True", "False");


                // hide unsupported items
                // hide them until the paramlist reports them
                m_grdAutomaticBoot.Visibility = Visibility.Collapsed;
                // Nothing in this class collapses these rows again, so once a parameter list
                // reports a key, its row stays visible for the life of the control.
                m_grdDelayedBootTime.Visibility = Visibility.Collapsed;
                m_grdDelayedShutdownTime.Visibility = Visibility.Collapsed;
                m_grdPtzVersion.Visibility = Visibility.Collapsed;

                m_grdHdmiSpecialMode.Visibility = Visibility.Collapsed;

                m_grdImageVersion.Visibility = Visibility.Collapsed;
                m_grdBootloaderVersion.Visibility = Visibility.Collapsed;

                // only show on applicable platforms
                if (false == IonAPIConfiguration.IsEncoderFamily)
                {
                    // On non-encoder platforms the checkbox is hidden and never registered, so
                    // system.cputhrottling is not bound at all.
                    x_ActivateCpuThrottlingGrid.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // for encoder, show and register cpu throttling checkbox
                    x_ActivateCpuThrottlingTextBlock.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_CPU_THROTTLING;
                    UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_ActivateCpuThrottlingCheckBox, "system.cputhrottling", "True", "False");
                }

                //Query PTZ version
                UIController.GetInstance().IO.QueryPtzVersionResult += new IonAPIDispatcher_ResultHandler(IO_QueryPtzVersionResult);
                // Checked and Unchecked share one handler, so any change of state, in either
                // direction, goes through the same reboot-notice check.
                m_chkHdmiSpecialMode.Checked += new RoutedEventHandler(m_chkHdmiSpecialMode_CheckChanged);
                m_chkHdmiSpecialMode.Unchecked += new RoutedEventHandler(m_chkHdmiSpecialMode_CheckChanged);
                // The parameter list event drives which optional rows appear; until it fires they
                // stay collapsed.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
            }
        }

        /// <summary>
        /// Clearing the flavor through the property raises both change notifications, so a bound
        /// flavor row collapses on logout.
        /// </summary>
        void Security_UserLoggedOut()
        {
            BoardFlavor = string.Empty;
        }
        /// <summary>
        /// Has no backing field of its own; it is recomputed from m_BoardFlavor and refreshed
        /// because the BoardFlavor setter also notifies this name.
        /// </summary>
        public Visibility BoardFlavorVisible
        {
            get
            {
                if(false == string.IsNullOrEmpty(m_BoardFlavor))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public string BoardFlavor
        {
            get
            {
                return m_BoardFlavor;
            }
            set
            {
                // Notifications are raised on every set, even when the value is unchanged.
                m_BoardFlavor = value;
                OnPropertyChanged("BoardFlavor");
                OnPropertyChanged("BoardFlavorVisible");
            }
        }

        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Results that are not parameter lists are ignored.
            IonAPIResult_Paramlist ParamlistResult = result as IonAPIResult_Paramlist;
            if (null != ParamlistResult)
            {
                // For the rows below, only the presence of the attribute decides visibility; its
                // value is not inspected.
                IonAPIAttribute PardVal =  ParamlistResult.Attribute("system.automaticboot");
                if (PardVal != null)
                {
                    m_grdAutomaticBoot.Visibility = Visibility.Visible;
                }

                PardVal = ParamlistResult.Attribute("system.delayedboottime");
                if (PardVal != null)
                {
                    m_grdDelayedBootTime.Visibility = Visibility.Visible;
                }

                PardVal = ParamlistResult.Attribute("system.delayedshutdowntime");
                if (PardVal != null)
                {
                    m_grdDelayedShutdownTime.Visibility = Visibility.Visible;
                }
                PardVal = ParamlistResult.Attribute("system.imageversion");
                if (PardVal != null)
                {
                    m_grdImageVersion.Visibility = Visibility.Visible; 
                }

                PardVal = ParamlistResult.Attribute("system.bootloaderversion");
                if (PardVal !=null)
                {
                    m_grdBootloaderVersion.Visibility = Visibility.Visible; 
                }

                PardVal = ParamlistResult.Attribute("videoinputmanager.hdmispecialmode");
                if (PardVal != null)
                {
                    m_grdHdmiSpecialMode.Visibility = Visibility.Visible;
                    // Stored so later checkbox changes can request a reboot; note that even
                    // "False" is non-empty, so any reported value arms the notice.
                    m_LoadHdmiSepcialMode = PardVal.Value;
                }
                PardVal = ParamlistResult.Attribute("system.flashpagesize");
                int FlashPageValue;
                // Example: a reported value of 4096 gives "4k", while 2048 or any other integer
                // gives "2k"; a missing or non-numeric value leaves BoardFlavor unchanged.
                if(null != PardVal && int.TryParse(PardVal.Value, out FlashPageValue))
                {
                    if(4096 == FlashPageValue)
                    {
                        BoardFlavor = "4k";
                    }
                    else
                    {
                        BoardFlavor = "2k";
                    }
                }
                PardVal = ParamlistResult.Attribute("system.producttype");
                IonAPIAttribute OptionTypeAttrib = ParamlistResult.Attribute("system.productoptiontype");
                if (null != PardVal)
                {
                    // Overwrites the text set through the binding. For example, product type "A"
                    // with option type "B" shows "A-B", and an empty or missing option shows just
                    // "A".
                    m_txtType.Text = PardVal.Value;
                    if (null != OptionTypeAttrib && false == string.IsNullOrEmpty(OptionTypeAttrib.Value))
                    {
                        m_txtType.Text += "-" + OptionTypeAttrib.Value;
                    }
                }

                PardVal = ParamlistResult.Attribute("system.boardtype");
                // Stays INVALID when boardtype is missing, which also keeps the PTZ query below
                // from running.
                BoardType ProductBoardType = BoardType.BOARDINFO_BOARDID_INVALID;
                if (null != PardVal)
                {
                    // Convert.ToInt32 throws a FormatException for a non-numeric string, which
                    // would end this handler before the later steps run.
                    ProductBoardType = (BoardType)System.Convert.ToInt32(PardVal.Value);
                    if ((ProductBoardType == BoardType.BOARDINFO_BOARDID_CR21) ||
                        (ProductBoardType == BoardType.BOARDINFO_BOARDID_CR25) ||
                        (ProductBoardType == BoardType.BOARDINFO_BOARDID_CR26) ||
                        (ProductBoardType == BoardType.BOARDINFO_BOARDID_CR22) ||
                        (ProductBoardType == BoardType.BOARDINFO_BOARDID_CR27))
                    {
                        m_grdWatchdog.Visibility = Visibility.Visible;
                        // The hardware watchdog checkbox stays bound to system.hardwarewatchdog;
                        // only its label changes for these boards.
                        m_lblActivateWatchdog.Text = Strings.CFG_SECTION_SYSTEM_GENERAL_PELRERIA_ACTIVATE_INTRUSION;
                    }
                }

                PardVal = ParamlistResult.Attribute("system.productid");
                // Defaults to INVALID when productid is absent, so no PTZ query is made in that
                // case.
                ProductId ProductProductId = ProductId.BOARDINFO_PRODUCTID_INVALID;
                if (null != PardVal)
                {
                    ProductProductId = (ProductId)System.Convert.ToInt32(PardVal.Value);
                }

                if(ProductBoardType == BoardType.BOARDINFO_BOARDID_E100_MINI)
                {
                    // P102 and C102 cameras have issue reporting PTZ version
                    // so we query the PTZ version for them explicitly
                    if (ProductProductId == ProductId.BOARDINFO_PRODUCTID_P102 ||
                        ProductProductId == ProductId.BOARDINFO_PRODUCTID_C102)
                    {
                        // The answer comes back through the QueryPtzVersionResult event, which
                        // IO_QueryPtzVersionResult handles.
                        UIController.GetInstance().IO.QueryPtzVersion();
                    }
                }

            }
        }

        void IO_QueryPtzVersionResult(IonAPIResult result)
        {
            // Other result types are skipped; only a PTZ version result fills the pan and tilt
            // fields and reveals their row.
            IonAPIDispatcherIO.IonAPIResult_QueryPtzVersion PtzResult = result as IonAPIDispatcherIO.IonAPIResult_QueryPtzVersion;
            if (null != PtzResult)
            {
                m_txtPtzVersionPan.Text = PtzResult.Pan;
                m_txtPtzVersionTilt.Text = PtzResult.Tilt;

                m_grdPtzVersion.Visibility = Visibility.Visible;
            }
        }

        public void m_chkUseRecorderModule_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The reboot notice depends only on this field being non-empty, not on the sender's
            // checked state.
            if (m_LoadUserRecorderModule != string.Empty)
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
        }

        public void m_chkHdmiSpecialMode_CheckChanged(object sender, RoutedEventArgs e)
        {
            // The notice is suppressed only while no hdmispecialmode value has been reported;
            // after that, every toggle requests a reboot notice.
            if (m_LoadHdmiSepcialMode != string.Empty)
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
        }
        #endregion //constructor
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when there are no subscribers; otherwise it passes the property name, as
        /// given, to the listeners.
        /// </summary>
        void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
            }
        }
        #endregion
    }
}
