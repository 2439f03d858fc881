/*
 * Edits one serial port's settings through parameters named from the component prefix, for example
 * "serialport_2.baudrate". The constructor registers each control with the configuration
 * controller and collapses the mode, baud rate, data bits, stop bits and parity rows. Each
 * ConfigParamsRetrieved result sets a presence flag for every one of those settings whose
 * attribute has a non-empty value, then calls UpdateVisibility. The flags are only ever set to
 * true, so a row that has appeared stays visible for the life of the control. The enabled check
 * box and the TCP port row are never collapsed here.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using System.Windows.Ink;

namespace SilverIon
{
    public partial class ConfigIOSerialPort : UserControl
    {
        /// <summary>
        /// Prefix such as "serialport_1", combined with a suffix to form every parameter name.
        /// </summary>
        private string m_SerialPortComponent;
        /// <summary>
        /// Presence flags latch to true on the first result carrying a non-empty value and are
        /// never reset.
        /// </summary>
        private bool m_ModePresent;
        private bool m_BaudRatePresent;
        private bool m_DataBitsPresent;
        private bool m_StopBitsPresent;
        private bool m_ParityPresent;

        public ConfigIOSerialPort(string componentName)
            : base()
        {
            InitializeComponent();

            m_SerialPortComponent = componentName;
            if (!UIController.InDesignMode(this))
            {
                m_lblMode.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL_MODE;
                m_lblBaudRate.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL_SPEED;
                m_lblDataBits.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL_DATABITS;
                m_lblStopBits.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL_STOPBITS;
                m_lblParity.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL_PARITY;
                m_lblTCPPort.Text = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL_TCPPORT;

                x_EnabledCheckBox.Content = SilverIon.Resources.Strings.ENABLED;

                // Checked maps to "True" and unchecked to "False".
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(x_EnabledCheckBox, m_SerialPortComponent + ".enabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboMode, m_SerialPortComponent + ".mode", IonAPIConstants.POSSIBLE_SERIAL_MODE);
                // Mode and parity pass a constant list; baud rate, data bits and stop bits pass
                // null.
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboBaudRate, m_SerialPortComponent + ".baudrate", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDataBits, m_SerialPortComponent + ".databits", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboStopBits, m_SerialPortComponent + ".stopbits", null);
                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboParity, m_SerialPortComponent + ".parity", IonAPIConstants.POSSIBLE_SERIAL_PARITY);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtTCPPort, m_SerialPortComponent + ".tcpport", IonAPIConfigUIElement.ParameterType.TEXT);
                m_grdMode.Visibility = Visibility.Collapsed;
                m_grdBaudRate.Visibility = Visibility.Collapsed;
                m_grdDataBits.Visibility = Visibility.Collapsed;
                m_grdStopBits.Visibility = Visibility.Collapsed;
                m_grdParity.Visibility = Visibility.Collapsed;

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Does nothing, not even InitializeComponent; only the constructor taking a component name
        /// sets up the control.
        /// </summary>
        private ConfigIOSerialPort()
        {
        }
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist ResultParamList = result as IonAPIResult_Paramlist;
            if (ResultParamList != null)
            {
                // Example: prefix "serialport_1" gives "serialport_1.mode".
                IonAPIAttribute attrib = ResultParamList.Attribute(string.Format("{0}{1}", m_SerialPortComponent, ".mode"));
                // A null attribute and an empty value are both treated as absent.
                if ((attrib != null) && (!string.IsNullOrEmpty(attrib.Value)))
                {
                    m_ModePresent = true;
                }
                attrib = ResultParamList.Attribute(string.Format("{0}{1}", m_SerialPortComponent, ".baudrate"));
                if ((attrib != null) && (!string.IsNullOrEmpty(attrib.Value)))
                {
                    m_BaudRatePresent = true;
                }
                attrib = ResultParamList.Attribute(string.Format("{0}{1}", m_SerialPortComponent, ".databits"));
                if ((attrib != null) && (!string.IsNullOrEmpty(attrib.Value)))
                {
                    m_DataBitsPresent = true;
                }
                attrib = ResultParamList.Attribute(string.Format("{0}{1}", m_SerialPortComponent, ".stopbits"));
                if ((attrib != null) && (!string.IsNullOrEmpty(attrib.Value)))
                {
                    m_StopBitsPresent = true;
                }
                attrib = ResultParamList.Attribute(string.Format("{0}{1}", m_SerialPortComponent, ".parity"));
                if ((attrib != null) && (!string.IsNullOrEmpty(attrib.Value)))
                {
                    m_ParityPresent = true;
                }
                // Runs on every paramlist result, even when no flag changed.
                UpdateVisibility();
            }
        }

        private void UpdateVisibility()
        {
            // For this OEM id all five rows stay collapsed whatever the flags say; the enabled box
            // and TCP port are unaffected.
            if (IonAPIConfiguration.OEMId == OemId.BOARDINFO_OEMID_VALROLOR_NORTHBROOK)
            {
                m_grdMode.Visibility = Visibility.Collapsed;
                m_grdBaudRate.Visibility = Visibility.Collapsed;
                m_grdDataBits.Visibility = Visibility.Collapsed;
                m_grdStopBits.Visibility = Visibility.Collapsed;
                m_grdParity.Visibility = Visibility.Collapsed;
                return;
            }
            if (m_ModePresent)
            {
                m_grdMode.Visibility = Visibility.Visible;
            }
            else
            {
                m_grdMode.Visibility = Visibility.Collapsed;
            }
            if (m_BaudRatePresent)
            {
                m_grdBaudRate.Visibility = Visibility.Visible;
            }
            else
            {
                m_grdBaudRate.Visibility = Visibility.Collapsed;
            }
            if (m_DataBitsPresent)
            {
                m_grdDataBits.Visibility = Visibility.Visible;
            }
            else
            {
                m_grdDataBits.Visibility = Visibility.Collapsed;
            }
            if (m_StopBitsPresent)
            {
                m_grdStopBits.Visibility = Visibility.Visible;
            }
            else
            {
                m_grdStopBits.Visibility = Visibility.Collapsed;
            }
            if (m_ParityPresent)
            {
                m_grdParity.Visibility = Visibility.Visible;
            }
            else
            {
                m_grdParity.Visibility = Visibility.Collapsed;
            }
        }

    }
}
