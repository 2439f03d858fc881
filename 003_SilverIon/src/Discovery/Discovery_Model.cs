/*
 * Holds the data shown and edited during data source discovery. CameraInfo describes one
 * discovered source. Its identity and address fields raise PropertyChanged for binding, while its
 * credentials and type do not. It also holds support flags and a list of CameraStreamingProfile
 * entries, with the index of the chosen one. CameraStreamingProfile stores the URIs reported for
 * one profile and derives the transports they allow on first read. It defaults the chosen
 * transport to the first of them and maps that choice back to a URI. DataSourceDiscoveryState
 * creates and fills these objects.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Windows.Controls;

using SilverIon.Helpers;
using SilverIon.Resources;

namespace SilverIon.Discovery
{
    // Data source information
    public class CameraInfo : INotifyPropertyChanged, IDataSourceDiscoveryInfo
    {
        /// <summary>
        /// DataSourceType, Username and Password are plain properties and raise no PropertyChanged,
        /// so bound controls are not told when they change.
        /// </summary>
        private IonAPIConstants.DataSourceType m_DataSourceType;

        /// <summary>
        /// Defaults used until discovery overwrites them; Port is kept as text.
        /// </summary>
        private String m_Protocol = "OnVif";
        private String m_IpAddress = String.Empty;
        private String m_Port = "80";
        private String m_Name = String.Empty;
        private String m_Model = String.Empty;
        private String m_UniqueId = String.Empty;

        // Authentication
        private String m_Username = String.Empty;
        private String m_Password = String.Empty;

        // Supported streamming mode
        private bool m_SupportMulticast = false;
        private bool m_SupportRtspTcp = false;
        private bool m_SupportRtspHttp = false;

        // Stremming profiles
        public int SelectedProfileIndex = -1;
        public ObservableCollection<CameraStreamingProfile> Profiles = new ObservableCollection<CameraStreamingProfile>();

        // Capabilities are retrieved?
        public bool CapabilitiesRetrieved = false;

        public IonAPIConstants.DataSourceType DataSourceType
        {
            get { return m_DataSourceType; }
            set { m_DataSourceType = value; }
        }
        public String Username
        {
            get { return m_Username; } 
            set { m_Username = value; }
        }
        public String Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public String UniqueId
        {
            get { return m_UniqueId; }
            set { m_UniqueId = value; NotifyPropertyChanged("UniqueId"); }
        }

        public String Protocol
        {
            get { return m_Protocol; }
            set { m_Protocol = value; NotifyPropertyChanged("Protocol") ; }
        }

        public String IpAddress
        {
            get { return m_IpAddress; }
            set { m_IpAddress = value; NotifyPropertyChanged("IpAddress"); }
        }

        public String Port
        {
            get { return m_Port; }
            set { m_Port = value; NotifyPropertyChanged("Port"); }
        }

        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; NotifyPropertyChanged("Name"); }
        }

        public String Model
        {
            get { return m_Model; }
            set { m_Model = value; NotifyPropertyChanged("Model"); }
        }

        public bool SupportMulticast
        {
            get { return m_SupportMulticast; }
            set { m_SupportMulticast = value; NotifyPropertyChanged("SupportMulticast"); }
        }

        public bool SupportRtspTcp
        {
            get { return m_SupportRtspTcp; }
            set { m_SupportRtspTcp = value; NotifyPropertyChanged("SupportRtspTcp"); }
        }

        public bool SupportRtspHttp
        {
            get { return m_SupportRtspHttp; }
            set { m_SupportRtspHttp = value; NotifyPropertyChanged("SupportRtspHttp"); }
        }

        /// <summary>
        /// Builds a multi-line text in which each label carries its own run of tabs so the values
        /// line up; for example "Port:" gets seven tabs and "Address:" six.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("Name:\t\t\t\t\t\t{0}{1}", m_Name, Environment.NewLine);
            sb.AppendFormat("Model:\t\t\t\t\t\t{0}{1}", m_Model, Environment.NewLine);
            sb.AppendLine();

            sb.AppendFormat("Address:\t\t\t\t\t\t{0}{1}", m_IpAddress, Environment.NewLine);
            sb.AppendFormat("Port:\t\t\t\t\t\t\t{0}{1}", m_Port, Environment.NewLine);
            sb.AppendLine();

            // The profile section and its URI appear only when a profile is selected; otherwise
            // the text ends after the port.
            if (SelectedProfileIndex >= 0)
            {
                sb.AppendFormat("Encoding:\t\t\t\t\t{0}{1}", Profiles[SelectedProfileIndex].Encoding, Environment.NewLine);
                sb.AppendFormat("Resolution:\t\t\t\t{0}{1}", Profiles[SelectedProfileIndex].Resolution, Environment.NewLine);
                sb.AppendLine();

                sb.AppendFormat("Bitrate (Kbps):\t\t\t{0}{1}", Profiles[SelectedProfileIndex].Bitrate, Environment.NewLine);
                sb.AppendFormat("Framerate (fps):\t\t{0}{1}", Profiles[SelectedProfileIndex].Framerate, Environment.NewLine);
                sb.AppendLine();

                sb.AppendLine();
                sb.AppendLine("Video Streaming Uri:");
                sb.AppendLine();
                sb.AppendLine(Profiles[SelectedProfileIndex].VideoStreamingUri);
            }

            return sb.ToString();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }

    /// <summary>
    /// Token and the URI fields are plain fields, set by the capabilities handler, and raise no
    /// change notifications.
    /// </summary>
    public class CameraStreamingProfile : INotifyPropertyChanged
    {
        public String Token;
        public String VideoStreamingUri;
        public String VideoHttpStreamingUri;
        public String VideoMulticastStreamingUri;
        public String VideoTcpStreamingUri;
        public String JpegUri;

        private String m_Bitrate;
        private String m_Framerate;
        private String m_Resolution;
        private String m_Encoding;
        private String m_SelectedTransport;

        public String Bitrate
        {
            get { return m_Bitrate; }
            set { m_Bitrate = value; NotifyPropertyChanged("Bitrate"); }
        }

        public String Framerate
        {
            get { return m_Framerate; }
            set { m_Framerate = value; NotifyPropertyChanged("Framerate"); }
        }

        public String Resolution
        {
            get { return m_Resolution; }
            set { m_Resolution = value; NotifyPropertyChanged("Resolution"); }
        }

        public String Encoding
        {
            get { return m_Encoding; }
            set { m_Encoding = value; NotifyPropertyChanged("Encoding"); }
        }

        public String SelectedTransport
        {
            get 
            {
                // Defaults to the first supported transport on first read; if the list is empty
                // it stays null. The default is stored without raising PropertyChanged.
                if (m_SelectedTransport == null && SupportedTransports.Count > 0)
                    m_SelectedTransport = SupportedTransports[0];
                return m_SelectedTransport;
            }
            // Any value is stored as given, including one not in SupportedTransports;
            // SelectedVideoStreamingUri falls back to the unicast URI for a name it does not know.
            set { m_SelectedTransport = value; NotifyPropertyChanged("SelectedTransport"); }
        }

        private ObservableCollection<String> m_SupportedTransports = new ObservableCollection<string>();
        public ObservableCollection<String> SupportedTransports
        {
            get 
            {
                // The list is built only while it is empty. URIs changed after the first read are
                // therefore not reflected, unless no transport was found that first time.
                if (m_SupportedTransports.Count == 0)
                {
                    // Example: if the multicast and unicast URIs are equal and non-empty and the
                    // TCP URI is empty, the list is BEST, MULTICAST, UNICAST, and
                    // SelectedTransport then defaults to BEST. The HTTP and JPEG URIs play no
                    // part.
                    if (!String.IsNullOrEmpty(VideoMulticastStreamingUri) && 
                        !String.IsNullOrEmpty(VideoStreamingUri) &&
                        String.Compare(VideoMulticastStreamingUri, VideoStreamingUri) == 0)
                        m_SupportedTransports.Add(SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_BEST);

                    if (!String.IsNullOrEmpty(VideoMulticastStreamingUri))
                        m_SupportedTransports.Add(SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_MULTICAST);

                    if (!String.IsNullOrEmpty(VideoStreamingUri))
                        m_SupportedTransports.Add(SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_UNICAST);

                    if (!String.IsNullOrEmpty(VideoTcpStreamingUri))
                        m_SupportedTransports.Add(SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_TCP);
                }
                return m_SupportedTransports; 
            }
        }

        public String SelectedVideoStreamingUri
        {
            get
            {
                // Reads the backing field, not SelectedTransport. Until something reads or sets
                // the transport, the field is null and the final branch returns the unicast URI.
                // BEST maps to the multicast URI, which the list offers under that name only when
                // it equals the unicast one.
                if (m_SelectedTransport == SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_BEST)
                    return VideoMulticastStreamingUri;
                else if (m_SelectedTransport == SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_MULTICAST)
                    return VideoMulticastStreamingUri;
                else if (m_SelectedTransport == SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_UNICAST)
                    return VideoStreamingUri;
                else if (m_SelectedTransport == SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_TCP)
                    return VideoTcpStreamingUri;
                else
                    return VideoStreamingUri;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
