using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq; 

namespace SilverIon
{
    public partial class ConfigSensoryDevice : IonControlTabItemSection, INotifyPropertyChanged
    {
        /// <summary>
        /// Name is the sensor identifier sent with the calibrate command and compared against the
        /// sensor attribute of the result; CalibrationHint is the text shown under the button.
        /// </summary>
        public struct SensorDetails
        {
            public string Name;
            public string CalibrationHint;
        }

        /// <summary>
        /// Keyed by the DataContext string. A context missing here can still bind its data fields,
        /// but the calibrate click reports failure and the hint shows the placeholder.
        /// </summary>
        public static readonly Dictionary<string, SensorDetails> SENSORY_DEVICES_NAMES = new Dictionary<string,SensorDetails>()
        {
            { "gyroscope", new SensorDetails() { Name = "GYROSCOPE", CalibrationHint = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_HINT_GYROSCOPE }},
            { "magnetometer", new SensorDetails() { Name = "MAGNETOMETER", CalibrationHint = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_HINT_COMPASS }}  
        };

        /// <summary>
        /// Nom du capteur sous lequel les données sont accessibles sous API
        /// </summary>
        private string m_CurrentSensor = string.Empty;

        /// <summary>
        /// Texte du résultat de la calibration si la fenêtre de résultat est demandé
        ///  uniquement renseigné dans le cadre d'une calibration soit manuelle soit par event API
        /// </summary>
        private string m_CalibrationResultText = string.Empty;

        /// <summary>
        /// Indique si on demande l'affichage du bloc résultat
        /// </summary>
        private bool m_DisplayCalibrationResult = false;

        /// <summary>
        /// Indique si une calibration est en cours
        /// </summary>
        private bool m_CalibrationInProgress; 

        /// <summary>
        /// Indique si la calibration est possible ou non
        /// </summary>        
        private bool m_CanCalibrate = false;

        
        /// <summary>
        /// Indique si la calibration est possible ou pas
        /// </summary>
        /// <remarks>si affecté génére un nottifyPropertyChange sur le CalibrateVisibility</remarks>
        private bool CanCalibrate
        {
            // Write-only; the stored flag is read only through CalibrateVisibility, so setting it
            // must raise that property's change, not its own.
            set
            {
                m_CanCalibrate = value;
                OnPropertyChanged("CalibrateVisibility");
            }
        }

        /// <summary>
        /// Visibilité du bouton de calibration
        /// </summary>
        public Visibility CalibrateVisibility
        {
            get
            { 
                if (!m_CanCalibrate)
                    return Visibility.Collapsed;

                return Visibility.Visible; 
            }
        }

        /// <summary>
        /// Texte du Hint relatif au capteur 
        /// </summary>
        /// <remarks>le texte sera définir dans la fonction de définition du current capteur</remarks>
        public string CalibrationHit
        {
            get
            {
                // Placeholder shown whenever the current sensor is empty, null or absent from
                // SENSORY_DEVICES_NAMES.
                string strToRet = "*-*-*-*";

                SensorDetails Sensor = new SensorDetails();
                // After logout m_CurrentSensor is null, and TryGetValue with a null key throws
                // ArgumentNullException, so any read of this property after logout throws.
                if (SENSORY_DEVICES_NAMES.TryGetValue(m_CurrentSensor, out Sensor))
                {
                    strToRet = Sensor.CalibrationHint;                
                }

                return strToRet;                 
 
            }
        }

        /// <summary>
        /// Texte du résultat de la calibration si la fenêtre de résultat est demandé
        ///  uniquement renseigné dans le cadre d'une calibration soit manuelle soit par event API
        /// </summary>
        /// <remarks>=> notification de la reconstruction du binding sur le Path</remarks>
        public string CalibrationResultText
        {
            get
            {
                return m_CalibrationResultText;
            }

            private set
            {
                m_CalibrationResultText = value;
                OnPropertyChanged("CalibrationResultText");
            }
        }

        /// <summary>
        /// Autorise l'affichahe du bloc résultat si la fenêtre de résultat est demandée
        ///  uniquement renseigné dans le cadre d'une calibration soit manuelle soit par event API
        /// </summary>
        /// <remarks>=> notification de la reconstruction du binding sur le CalibrationResultVisibility</remarks>
        private bool DisplayCalibrationResult
        {
            // Write-only like CanCalibrate; it notifies CalibrationResultVisibility, which the
            // result grid binds to.
            set
            {
                m_DisplayCalibrationResult = value;
                 OnPropertyChanged("CalibrationResultVisibility");
            }
        }

        /// <summary>
        /// Visibilité du bloc résultat si la fenêtre de résultat est demandée
        ///  uniquement renseigné dans le cadre d'une calibration soit manuelle soit par event API
        /// </summary>
        public Visibility CalibrationResultVisibility
        {
            get 
            {
                if (!m_DisplayCalibrationResult)
                    return Visibility.Collapsed;

                return Visibility.Visible;                 
            
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ConfigSensoryDevice()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                // les initialisation fixe
                m_lblCalibrated.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_NOT_CALIBRATED;
                // Starts in the not-calibrated state; the checkbox handler only updates the label
                // once the bound value actually changes.
                m_lblCalibrated.Foreground = new SolidColorBrush(Colors.Red);
                
                // on renseigne les libellés
                m_lblCalibrationData.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_DATA;
                m_lblCalibrationDataHint.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_DATA_HINT;
                m_btnCalibrate.Content = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_LAUNCH;

                // event de gestion de l'utilisateur               
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);

                // event listener de la calibration de sensor
                UIController.GetInstance().System.CalibrateSensorResult += new IonAPIDispatcher_ResultHandler(System_CalibrateSensorResult);
            }
        }

        /// <summary>
        /// Event de notification d'évolution de propriété    
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notification de changement de proprétés
        /// </summary>
        /// <param name="Name">nom de la propriété</param>
        private void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
            }
        }
      
        /// <summary>
        /// Event de notification de changement de datacontext
        /// </summary>
        /// <param name="sender">l'objet sender</param>
        /// <param name="e">les arguments de l'event</param>
        /// <remarks>sert pour adapter le titrage sur le type de capteur</remarks>
        private void IonControlTabItemSection_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Convert.ToString turns a null DataContext into an empty string, which then skips
            // both registration blocks and leaves no sensor registered.
            string NewContext = Convert.ToString(e.NewValue);

            string Title = string.Empty;

            // Falls back to the raw context string as the title when no display name is known for
            // it.
            if (!IonAPIConstants.POSSIBLE_SENSORY_DEVICE.TryGetValue(NewContext, out Title))
            {
                Title = NewContext;
            }

            // Notification du changement du titre
            SectionTitle = Title;

            // On détermine le capteur courant à partir du DataContext
            // s'il y a un changement de capteur on refait la registration sur les bons modules du QUICKGui
            // -------------
            if (!string.IsNullOrEmpty(m_CurrentSensor))
            {                
                // Bindings for the previous sensor are removed first, so the same text box and
                // checkbox are never bound to two sensors' keys at once.
                UIController.GetInstance().Configuration.UnRegisterUIElement(m_txtCalibrationData, string.Format("system.{0}.calibrationdata", m_CurrentSensor));
                UIController.GetInstance().Configuration.UnRegisterUIElement(m_chkSensoryDeviceCalibrated, string.Format("system.{0}.iscalibrated", m_CurrentSensor));
            }

            // on determine le capteur courant
            m_CurrentSensor = NewContext;

            if (!string.IsNullOrEmpty(m_CurrentSensor))
            {
                // Keys follow "system.<sensor>.<attribute>"; for example, context "gyroscope"
                // binds "system.gyroscope.calibrationdata" and "system.gyroscope.iscalibrated".
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtCalibrationData, string.Format("system.{0}.calibrationdata", m_CurrentSensor), IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkSensoryDeviceCalibrated, string.Format("system.{0}.iscalibrated", m_CurrentSensor), "True", "False");

                // Changement visibilité suivant si la commande calibrate est présente
                // on vérifie si la paire api attribue est présente
                if (IonAPIConfiguration.IsComponentAttributeRetreived(string.Format("system.{0}.calibrationdata", m_CurrentSensor),false))
                {
                    // The button is shown only when the calibrationdata attribute has already been
                    // retrieved for this sensor; when the context becomes empty, CanCalibrate
                    // keeps its earlier value.
                    CanCalibrate = true;
                }
                else
                {
                    CanCalibrate = false;
                }
            }

            // notification afin de mette à jour l'affichage du bloc titre
            OnPropertyChanged("CalibrationHit");
        }
       
        /// <summary>
        /// Event de notification de chage d'affichage sur checkbox de calibration nor  mal que l'utisateur reste informé en 
        /// live sans avoir utilisé l'API 
        /// </summary>
        /// <param name="sender">objet sender</param>
        /// <param name="e">argument de l'event</param>
        private void m_chkSensoryDeviceCalibrated_Checked(object sender, RoutedEventArgs e)
        {
            // on rempli le nouveau texte et la couleur
            if (m_chkSensoryDeviceCalibrated.IsChecked == true)
            {
                // Runs for both Checked and Unchecked, so configuration refreshes of the read-only
                // checkbox update the label without any user action.
                m_lblCalibrated.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATED;
                m_lblCalibrated.Foreground = new SolidColorBrush(Colors.Green);
                    
            }
            else
            {
                m_lblCalibrated.Text = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_NOT_CALIBRATED;
                m_lblCalibrated.Foreground = new SolidColorBrush(Colors.Red);
            }
        }

        /// <summary>
        /// Event manuel de click sur le boutton de calibration
        /// </summary>
        /// <param name="sender">l'objet sender</param>
        /// <param name="e">l'argument de l''event</param>
        private void m_btnCalibrate_Click(object sender, RoutedEventArgs e)
        {
            bool CalibrateIT = false;

            SensorDetails Sensor;
            // The sensor must be known in SENSORY_DEVICES_NAMES, because the command needs its
            // Name rather than the context key.
            if (!string.IsNullOrEmpty(m_CurrentSensor) && SENSORY_DEVICES_NAMES.TryGetValue(m_CurrentSensor, out Sensor))
            {
                // The "calibrating" text is shown before the request is sent, and the final result
                // later replaces it.
                CalibrationResultText = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATING;
                DisplayCalibrationResult = true;

                UIController.GetInstance().System.CalibrateSensor(Sensor.Name);

                CalibrateIT = true;
                // This flag lets a later non-OK result be reported as a failure only when this
                // panel started the calibration.
                m_CalibrationInProgress = CalibrateIT;
            }

            if (!CalibrateIT)
            {
                // A click with no known sensor shows failure at once and sends nothing.
                CalibrationResultText = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_FAILED;
                DisplayCalibrationResult = true;
            }           
        }
      
        /// <summary>
        /// Event de notification de deconnexion de l'utilisateur
        /// </summary>
        private void Security_UserLoggedOut()
        {
            // desinscription de l'event
            UIController.GetInstance().Security.UserLoggedOut -= new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);

            // l'utilisateur a été deconnecté on retire les boites qui afficheront system.x car on a plus la visibilité dessus
            if (!string.IsNullOrEmpty(m_CurrentSensor))
            {
                // After logout the system.* keys are unbound, since their values are no longer
                // visible to the session.
                UIController.GetInstance().Configuration.UnRegisterUIElement(m_txtCalibrationData, string.Format("system.{0}.calibrationdata", m_CurrentSensor));
                UIController.GetInstance().Configuration.UnRegisterUIElement(m_chkSensoryDeviceCalibrated, string.Format("system.{0}.iscalibrated", m_CurrentSensor));
            }         

            // A null sensor makes the click handler and the result handler treat every later event
            // as having no sensor.
            m_CurrentSensor = null;

            // on affiche le bloc résultat
            DisplayCalibrationResult = true;
        }

        /// <summary>
        /// Event sur résultat de calibration
        /// </summary>
        /// <param name="result">résultat renvoyé par l'API</param>
        private void System_CalibrateSensorResult(IonAPIResult result)
        {
            // on affiche le résultat sauf si c'est un résulat intermédiare en cours
            if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                // First throws InvalidOperationException when the OK payload contains no
                // calibrationresult element.
                var Values = result.XmlPayload.Descendants("calibrationresult");

                XElement xeComp = Values.First();

                var sensorattribute = xeComp.Attribute("sensor");
                SensorDetails Sensor;

                // le capteur calibré correspond bien à ce qu'on l'utilisateur a calibré
                if ((sensorattribute != null) 
                    &&(!string.IsNullOrEmpty(m_CurrentSensor)) 
                    && SENSORY_DEVICES_NAMES.TryGetValue(m_CurrentSensor, out Sensor)
                    &&(Sensor.Name == sensorattribute.Value)
                    )
                {
                    // A missing result attribute counts as failure; only the exact string
                    // "success" counts as success.
                    var BoolStatus = xeComp.Attribute("result");

                    if (BoolStatus != null)
                    {
                        if (BoolStatus.Value == "success")
                        {
                            CalibrationResultText = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_SUCCED;

                            // on refresh les infos de calibration car COrrect et passage de IS_CALIBRATED < 1
                            UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0}.{1}.*", "system", m_CurrentSensor));
                        }
                        else
                        {
                            CalibrationResultText = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_FAILED;
                        }
                    }
                    else
                    {
                        CalibrationResultText = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_FAILED;
                            
                    }

                    // on indique qu'on affiche la fenêtre légére de calibration
                    DisplayCalibrationResult = true;
                    // Results for another sensor are ignored and leave the in-progress flag
                    // unchanged.
                    m_CalibrationInProgress = false;
                }
            }
            else
            {
                // Non-OK results are reported only while this panel is waiting on its own
                // calibration; otherwise they are dropped.
                if (m_CalibrationInProgress == true)
                {
                    CalibrationResultText = SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_DEVICE_CALIBRATION_FAILED;
                    DisplayCalibrationResult = true;
                    m_CalibrationInProgress = false;
                }
            }
            
        }
    }
}
