/*
 * Drives the system configuration page. The constructor localizes labels, collapses every section,
 * binds text boxes to configuration keys and subscribes to controller events. On load it asks for
 * GPS and licensing parameters. Each parameter-list reply then reveals the sections whose
 * attributes or components exist, colours the license status and adds newly seen sensory device
 * names to a shared collection. The licensing buttons download an activation package or upload a
 * zip, and each upload status triggers a fresh license request that returns through the same
 * parameter-list handler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using SilverIon.Helpers;
using System.Collections.ObjectModel;
using SilverIon.Resources;
using System.Windows.Media;

namespace SilverIon
{
    public partial class ConfigSystem : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the second dot segment of "system" sub-component names, such as "camera" from
        /// "system.camera", and only names that are keys of
        /// ConfigSensoryDevice.SENSORY_DEVICES_NAMES. Entries are never duplicated, and the list is
        /// emptied on logout so the next login fills it again.
        /// </summary>
        ObservableCollection<string> m_SensoryDevices = new ObservableCollection<string>();

        public ConfigSystem()
        {
            InitializeComponent();

            // In design mode only the XAML is built, and no controller singleton is touched.
            if (!UIController.InDesignMode(this))
            {
                Loaded += ConfigSystem_Loaded;

                UIController.GetInstance().Security.UserLoggedOut += Security_UserLoggedOut;

                // translations
                m_ConfigGeneral.SectionTitle        = Strings.CFG_SECTION_SYSTEM_GENERAL;
                m_ConfigGpsSampling.SectionTitle    = Strings.CFG_SECTION_SYSTEM_GPS;
                m_Licensing.SectionTitle            = Strings.LICENSE;
                m_LicensingOptionsSection.SectionTitle = Strings.LICENSING_OPTION_DETAILS;
                m_ConfigIlluminator.SectionTitle    = Strings.CFG_SECTION_ILLUMINATOR;
                m_ConfigThermalShutdown.SectionTitle = Strings.CFG_SECTION_THERMAL_SHUTDOWN;
                m_lblInterval.Text                  = Strings.CFG_SECTION_SYSTEM_GPS_SAMPLING_RATE;
                m_LicenseStatusTitle.Text           = Strings.LICENSE_STATUS;
                m_GetLicensingInfoPackage.Content   = Strings.LICENSE_GET_ACTIVATION_PACKAGE;
                m_SetLicensingPackage.Content       = Strings.LICENSE_SEND_PACKAGE;
                m_lblShutdownTemperature.Text       = Strings.CFG_SECTION_THERMAL_SHUTDOWN_SHUTDOWNTEMPERATURE;
                m_lblRecoveryTemperature.Text       = Strings.CFG_SECTION_THERMAL_SHUTDOWN_RECOVERYTEMPERATURE;

                // All sections start hidden. Configuration_ParamlistResult shows each one only
                // when its attribute or component turns up, so features a device lacks stay out of
                // view.
                m_ConfigGeneral.Visibility = Visibility.Collapsed;
                m_Licensing.Visibility = Visibility.Collapsed;
                m_ConfigGpsSampling.Visibility = Visibility.Collapsed;
                m_ConfigIlluminator.Visibility = Visibility.Collapsed;
                m_ConfigThermalShutdown.Visibility = Visibility.Collapsed;

                // Each registration links a text box to a configuration key and its value type.
                // The coordinates are parsed as floats, and the other fields are handled as text.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDefaultLatitude, "system.gps.defaultlatitudeposition", IonAPIConfigUIElement.ParameterType.FLOAT_NUMBER);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDefaultLongitude, "system.gps.defaultlongitudeposition", IonAPIConfigUIElement.ParameterType.FLOAT_NUMBER);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtInterval, "system.gps.sampling", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtShutdownTemperature, "system.shutdowntemperature", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtRecoveryTemperature, "system.recoverytemperature", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ParamlistResult;
                UIController.GetInstance().System.LicensePackageUpdateStatus += System_LicensePackageUpdateStatus;
                UIController.GetInstance().System.LicenseOptionsResult += System_LicenseOptionsResult;
            }
        }

        private void Security_UserLoggedOut()
        {
            m_SensoryDevices.Clear();
        }

        private void ConfigSystem_Loaded(object sender, RoutedEventArgs e)
        {
            // Built once the device is known: ConfigSystemGeneral reads the board family when created.
            if (m_ConfigGeneral.Content == null) m_ConfigGeneral.Content = new ConfigSystemGeneral();
            // The GPS group is fetched only when it is not already retrieved. The license and
            // GPS-enabled keys are requested on every load so the status shown is current.
            if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("system.gps.*", true))
            {
                UIController.GetInstance().Configuration.GetConfigForComponent("system.gps.*");
            }
            // Produces the single comma-separated request
            // "system.licenserequired,system.licensevalid,system.gps.enabled".
            UIController.GetInstance().Configuration.GetConfigForComponent(String.Format("{0},{1},{2}", "system.licenserequired", "system.licensevalid", "system.gps.enabled"));
        }

        // get Paramlist.
        void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Any parameter-list reply shows the general section.
            IonAPIResult_Paramlist res = result as IonAPIResult_Paramlist;
            if (res != null)
            {
                m_ConfigGeneral.Visibility = Visibility.Visible;
            }

            // The sampling attribute is looked up in this reply itself. The license keys below
            // come from the cache, so they may stem from an earlier reply.
            IonAPIAttribute att = res.Attribute("system.gps.sampling");
            if (att != null)
            {
                m_ConfigGpsSampling.Visibility = Visibility.Visible;
            }

            att = IonAPIResult_Paramlist.AttributeFromCache("system.licenserequired");
            // The licensing section appears only when licenserequired converts to true. The status
            // text changes only when licensevalid is also cached, so otherwise the previous text
            // stays.
            if (att != null && Convert.ToBoolean(att.Value))
            {
                m_Licensing.Visibility = Visibility.Visible;
                att = IonAPIResult_Paramlist.AttributeFromCache("system.licensevalid");
                if (att != null)
                {
                    if (Convert.ToBoolean(att.Value))
                    {
                        m_LicenseStatus.Text = Strings.LICENSE_STATUS_VALID;
                        m_LicenseStatus.Foreground = new SolidColorBrush(Colors.Green);
                    }
                    else
                    {
                        m_LicenseStatus.Text = Strings.LICENSE_STATUS_INVALID;
                        m_LicenseStatus.Foreground = new SolidColorBrush(Colors.Red);
                    }
                }
            }

            // Takes each name's second segment, for example "system.camera" becomes "camera", and
            // skips names already in the collection. This lets repeated replies add only new
            // devices.
            var sensoryDevs = IonAPIResult_Paramlist.SubComponentNames("system", String.Empty, true)
                .Where((sensoryDev) => ConfigSensoryDevice.SENSORY_DEVICES_NAMES.ContainsKey(sensoryDev.Split('.')[1]) && !m_SensoryDevices.Contains(sensoryDev.Split('.')[1]))
                .Select((sensoryDev) => sensoryDev.Split('.')[1]);
            foreach (var sensDevice in sensoryDevs)
            {
                m_SensoryDevices.Add(sensDevice);
            }

            // The illuminator section depends on the component existing, not on a single
            // attribute.
            if (IonAPIConfiguration.HasComponent("illuminator_1"))
            {
                m_ConfigIlluminator.Visibility = Visibility.Visible;
            }
            att = res.Attribute("system.shutdowntemperature");
            if (att != null)
            {
                 m_ConfigThermalShutdown.Visibility = Visibility.Visible;
            }
        }

        public ObservableCollection<string> SensoryDevices
        {
            get { return m_SensoryDevices; }
        }

        private void System_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive Delta, from rolling the wheel up, lowers the offset. For example, an
            // offset of 300 with a Delta of 120 becomes 180, moving the view toward the top.
            m_SVSystem.ScrollToVerticalOffset(m_SVSystem.VerticalOffset - e.Delta);
        }

        private void System_LicenseOptionsResult(IonAPIResult result)
        {
            IonAPIResult_LicenseOptions _result =  result as IonAPIResult_LicenseOptions;
            // The list is rebuilt only when at least one option arrives. An empty reply keeps the
            // earlier entries and the section's visibility.
            if ( _result != null && _result.LicOptions.Count() > 0)
            {
                m_ListBoxLicenceOptions.Items.Clear();
                foreach (var item in _result.LicOptions)
                {
                    LicenseOptionEntry license = new LicenseOptionEntry();
                    license.OptionName = item.OptionName;
                    license.Value = item.OptionValue;
                    m_ListBoxLicenceOptions.Items.Add(license);
                }
                m_LicensingOptionsSection.Visibility = Visibility.Visible;
            }
        }

        private void GetLicensingInfoPackage_Click(object sender, RoutedEventArgs e)
        {
            // Builds the download address on the page's own host. A hostname of "unit7" gives the
            // relative path "/unit7.license.activation".
            var uri = HtmlPage.Document.DocumentUri;
            var _hostname = IonAPIResult_Paramlist.AttributeFromCache("system.hostname");
            FileHelper.SaveAs(new Uri(uri, String.Format("/{0}.license.activation", _hostname.Value)), "All Files|*", -1);
        }

        private void SetLicensingPackage_Click(object sender, RoutedEventArgs e)
        {
            // The user picks a single zip file, which is handed to UpdateLicensePackage.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Filter = "License Files (*.zip)|*.zip";
            if (dlg.ShowDialog() == true)
            {
                UIController.GetInstance().System.UpdateLicensePackage(dlg.File);
            }
        }

        /// <summary>
        /// Every status callback re-requests the license keys, whatever the error, completion or
        /// progress values say. The reply reaches Configuration_ParamlistResult, which refreshes
        /// the license status text.
        /// </summary>
        private void System_LicensePackageUpdateStatus(bool isError, bool isCompleted, string message, uint progressPercent)
        {
            // get new status
            UIController.GetInstance().Configuration.GetConfigForComponent(String.Format("{0},{1}", "system.licenserequired", "system.licensevalid"));
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name, but only when a handler is
        /// attached.
        /// </summary>
        private void OnPropertyChanged(String Property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Property));
            }
        }

        #endregion
    }
}
