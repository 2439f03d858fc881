/*
 * Hosts the I/O configuration sections: a status panel, serial ports 1, 2 and 51, and
 * point-to-point panels for ports 1 and 2. Every section starts collapsed behind a loading text.
 * On load the page requests the serial port parameters only if they have not already been
 * retrieved. Each ConfigParamsRetrieved result then reveals the port sections whose component it
 * contains, and PreConfigParamsRetrieved hides the loading text once the ports are retrieved.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SilverIon
{
    public partial class ConfigIO : UserControl
    {
        public ConfigIO()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                Loaded += new RoutedEventHandler(ConfigIO_Loaded);
                m_ConfigIOStatus.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_IO_STATUS;
                m_ConfigSerialPort1.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL1;
                // Both point-to-point titles end in " 1" because each uses that port's
                // p2pconnection_1 component.
                m_ConfigP2P_1.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL1 + " - " + SilverIon.Resources.Strings.CFG_SECTION_MEDIA_P2P + " 1";
                m_ConfigSerialPort2.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL2;
                m_ConfigP2P_2.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL2 + " - " + SilverIon.Resources.Strings.CFG_SECTION_MEDIA_P2P + " 1";
                m_ConfigSerialPort51.SectionTitle = string.Format("{0} {1}", SilverIon.Resources.Strings.CFG_SECTION_IO_SERIAL_X, 51);
                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;
                m_ConfigIOStatus.Visibility = Visibility.Collapsed;
                m_ConfigSerialPort1.Visibility = Visibility.Collapsed;
                m_ConfigSerialPort2.Visibility = Visibility.Collapsed;
                m_ConfigSerialPort51.Visibility = Visibility.Collapsed;
                m_ConfigP2P_1.Visibility = Visibility.Collapsed;
                m_ConfigP2P_2.Visibility = Visibility.Collapsed;
                // The status section gets its content here, but no code in this class makes it
                // visible.
                m_ConfigIOStatus.Content = new ConfigIOStatus();
                m_ConfigSerialPort1.Content = new ConfigIOSerialPort("serialport_1");
                m_ConfigP2P_1.Content = new ConfigMediaInputP2P("serialport_1.p2pconnection_1");
                m_ConfigSerialPort2.Content = new ConfigIOSerialPort("serialport_2");
                m_ConfigP2P_2.Content = new ConfigMediaInputP2P("serialport_2.p2pconnection_1");
                m_ConfigSerialPort51.Content = new ConfigIOSerialPort("serialport_51");

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
            }
        }

        private void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            // Checks the same pattern that ConfigIO_Loaded requests.
            if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("serialport_*:*.*", true))
            {
                m_Loading.Visibility = Visibility.Collapsed;
            }
        }

        private void ConfigIO_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("serialport_*:*.*", true))
            {
                // Two patterns joined by a comma; the second reaches one dotted level deeper,
                // covering components such as "serialport_1.p2pconnection_1".
                UIController.GetInstance().Configuration.GetConfigForComponent(String.Format("{0},{1}", "serialport_*:*.*","serialport_*:*.*.*"));
            }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist ResultParamList = result as IonAPIResult_Paramlist;
            if (ResultParamList != null)
            {
                // Port 1 also reveals its point-to-point panel. Sections are only switched on here
                // and never collapsed again.
                if (ResultParamList.HasComponent("serialport_1"))
                {
                    m_ConfigSerialPort1.Visibility = Visibility.Visible;
                    m_ConfigP2P_1.Visibility = Visibility.Visible;
                }
                if (ResultParamList.HasComponent("serialport_2"))
                {
                    m_ConfigSerialPort2.Visibility = Visibility.Visible;
                    m_ConfigP2P_2.Visibility = Visibility.Visible;
                }
                if (ResultParamList.HasComponent("serialport_51"))
                {
                    m_ConfigSerialPort51.Visibility = Visibility.Visible;
                }
            }
        }

        private void IO_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Subtracting Delta scrolls up for a positive wheel delta; at offset 300 with Delta
            // 120 the new offset is 180.
            m_SVIO.ScrollToVerticalOffset(m_SVIO.VerticalOffset - e.Delta);
        }
    }
}
