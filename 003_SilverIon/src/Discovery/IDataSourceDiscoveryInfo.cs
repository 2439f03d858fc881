namespace SilverIon.Discovery
{
    /// <summary>
    /// This interface represents the required params to connect to the discovered devices.
    /// discoveryClient passed the interface instance "this" when a discovered device is
    /// chosen to be added to workstation.
    /// </summary>
    public interface IDataSourceDiscoveryInfo
    {
        /// <summary>
        /// This will be the "stream_uri" param from Announce
        /// </summary>
        string UniqueId
        {
            // Settable so the discovery client can fill each field in after parsing an announce.
            get;
            set;
        }

        /// <summary>
        /// DataSourceType.RECORDER will be returned if ctrl_protocols has "domain=recorder"
        /// </summary>
        IonAPIConstants.DataSourceType DataSourceType
        {
            // Derived from ctrl_protocols, so it changes only if the device reannounces.
            get;
            set;
        }

        /// <summary>
        /// Server's 'default' user name
        /// </summary>
        string Username
        {
            // Holds the server's default account, not the logged-in user.
            get;
            set;
        }

        /// <summary>
        /// Password associated to the server's 'default' user
        /// </summary>
        string Password
        {
            // Kept alongside Username so a connection can be opened without prompting.
            get;
            set;
        }

        /// <summary>
        /// SupportsMulticast
        /// </summary>
        /// <returns> true if "domain=m" is found in ctrl_protocols</returns>
        bool SupportMulticast
        {
            // Each Support flag is independent and false when its domain is absent.
            get;
            set;
        }

        /// <summary>
        /// SupportsRTSP_TCP
        /// </summary>
        /// <returns>true if "domain=rtsp_tcp" is found in ctrl_protocols</returns>
        bool SupportRtspTcp
        {
            // Checked separately from multicast, since ctrl_protocols may list both or neither.
            get;
            set;
        }

        /// <summary>
        /// SupportsRTSP_HTTP
        /// </summary>
        /// <returns>true if an "http" protocol is listed in the ctrl_protocols</returns>
        bool SupportRtspHttp
        {
            get;
            set;
        }
    }
}
