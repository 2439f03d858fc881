#pragma warning disable 1591

namespace SilverIon.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        public static string CFG_SECTION_EDGEREC_USESTORAGE {
            get {
                return ResourceManager.GetString("CFG_SECTION_EDGEREC_USESTORAGE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE_SELECT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE_VIDEO {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE_VIDEO", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE1 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE1", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE2 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE2", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE3 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE3", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE4 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE4", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE5 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE5", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE6 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE6", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE7 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE7", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE8 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE8", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODER_PROFILE9 {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODER_PROFILE9", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODERPROFILE_CODEC {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODERPROFILE_CODEC", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ENCODERPROFILE_DESCRIPTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_ENCODERPROFILE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EVENT_DATABASE {
            get {
                return ResourceManager.GetString("CFG_SECTION_EVENT_DATABASE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EVENTDB_RETENTION_TIME {
            get {
                return ResourceManager.GetString("CFG_SECTION_EVENTDB_RETENTION_TIME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_INFO {
            get {
                return ResourceManager.GetString("CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_INFO", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_H264 {
            get {
                return ResourceManager.GetString("CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_H264", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_MJPEG {
            get {
                return ResourceManager.GetString("CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PRIMARY_MJPEG", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PROFILE_SELECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_PROFILE_SELECTION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_SECONDARY_H264 {
            get {
                return ResourceManager.GetString("CFG_SECTION_EXTERNAL_DEVICE_GLOBAL_SECONDARY_H264", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_EXTERNALDEVICES {
            get {
                return ResourceManager.GetString("CFG_SECTION_EXTERNALDEVICES", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_FEATURES {
            get {
                return ResourceManager.GetString("CFG_SECTION_FEATURES", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_ASSOCIATEDVIDEOINPUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_ASSOCIATEDVIDEOINPUT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_BEAMWIDTH {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_BEAMWIDTH", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_BEAMWIDTHENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_BEAMWIDTHENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_FREQUENCY {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_FREQUENCY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_INTENSITY {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_INTENSITY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_LED1_INTENSITY {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_LED1_INTENSITY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_LED2_INTENSITY {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_LED2_INTENSITY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_LINKTOSENSOR {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_LINKTOSENSOR", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_ILLUMINATOR_MODE {
            get {
                return ResourceManager.GetString("CFG_SECTION_ILLUMINATOR_MODE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_INTEGRATION_GENETEC {
            get {
                return ResourceManager.GetString("CFG_SECTION_INTEGRATION_GENETEC", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_INTEGRATION_NBOUTPUTS {
            get {
                return ResourceManager.GetString("CFG_SECTION_INTEGRATION_NBOUTPUTS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_INTEGRATION_OPENJAUS {
            get {
                return ResourceManager.GetString("CFG_SECTION_INTEGRATION_OPENJAUS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_IN_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_IN_SELECT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_IN_SELECT_ALL {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_IN_SELECT_ALL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL_DATABITS {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL_DATABITS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL_MODE {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL_MODE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL_PARITY {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL_PARITY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL_SPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL_SPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL_STOPBITS {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL_STOPBITS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL_TCPPORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL_TCPPORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL_X {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL_X", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL1 {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL1", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_SERIAL2 {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_SERIAL2", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_STATUS {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_STATUS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_STATUS_IN1 {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_STATUS_IN1", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_STATUS_IN2 {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_STATUS_IN2", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_IO_STATUS_OUT1 {
            get {
                return ResourceManager.GetString("CFG_SECTION_IO_STATUS_OUT1", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEG_UPLOAD {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEG_UPLOAD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_FTPSERVERADDRESS {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_FTPSERVERADDRESS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_FTPSERVERFOLDER {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_FTPSERVERFOLDER", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_FTPSERVERPORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_FTPSERVERPORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_IMAGESTOKEEP {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_IMAGESTOKEEP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_JPEGMODE {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_JPEGMODE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_PASSWORD {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_PASSWORD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_TRIGGERUPLOAD {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_TRIGGERUPLOAD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_UPLOADINTERVAL {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_UPLOADINTERVAL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_JPEGUPLOAD_USERNAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_JPEGUPLOAD_USERNAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PELRERIA_ENTRAPASSWEB_NAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_PELRERIA_ENTRAPASSWEB_NAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_KEYSCAN_IMPORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_KEYSCAN_IMPORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_KEYSCAN_IMPORT_DATETIMEFORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_KEYSCAN_IMPORT_DATETIMEFORMAT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_KEYSCAN_IMPORT_FILE {
            get {
                return ResourceManager.GetString("CFG_SECTION_KEYSCAN_IMPORT_FILE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_LOGIN {
            get {
                return ResourceManager.GetString("CFG_SECTION_LOGIN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_LOGIN_FAILED {
            get {
                return ResourceManager.GetString("CFG_SECTION_LOGIN_FAILED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_LOGIN_IDLETIMEOUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_LOGIN_IDLETIMEOUT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_LOGIN_LOG_IN {
            get {
                return ResourceManager.GetString("CFG_SECTION_LOGIN_LOG_IN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_LOGIN_PROCESSING {
            get {
                return ResourceManager.GetString("CFG_SECTION_LOGIN_PROCESSING", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_LOGOUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_LOGOUT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_MAINT {
            get {
                return ResourceManager.GetString("CFG_SECTION_MAINT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_MEDIA_P2P {
            get {
                return ResourceManager.GetString("CFG_SECTION_MEDIA_P2P", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_METAREC {
            get {
                return ResourceManager.GetString("CFG_SECTION_METAREC", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_METARECORDER_GPS {
            get {
                return ResourceManager.GetString("CFG_SECTION_METARECORDER_GPS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_METARECORDER_GPS_ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_METARECORDER_GPS_ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_METARECORDER_GPS_GROOMINGMETHOD {
            get {
                return ResourceManager.GetString("CFG_SECTION_METARECORDER_GPS_GROOMINGMETHOD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_METARECORDER_GPS_RETENTIONTIME {
            get {
                return ResourceManager.GetString("CFG_SECTION_METARECORDER_GPS_RETENTIONTIME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_METARECORDER_STRICTRETENTIONTIME {
            get {
                return ResourceManager.GetString("CFG_SECTION_METARECORDER_STRICTRETENTIONTIME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_8021X_EAPMETHOD {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_8021X_EAPMETHOD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_8021X_ID {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_8021X_ID", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_8021X_PASSWORD {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_8021X_PASSWORD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_ACCESSPOINT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_ACCESSPOINT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_ACCESSPOINT_CHANNEL {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_ACCESSPOINT_CHANNEL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_ADD_SPS_PPS_RTP_MARKER {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_ADD_SPS_PPS_RTP_MARKER", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_API {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_API", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_AUTHENTICATION {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_AUTO_SEARCH_DOMAIN {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_AUTO_SEARCH_DOMAIN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_BONJOUR {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_BONJOUR", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_BONJOUR_DISCOENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_BONJOUR_DISCOENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_BONJOUR_DOMAIN {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_BONJOUR_DOMAIN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_CURRENT_NIC_SPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_CURRENT_NIC_SPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DESTINATION {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DESTINATION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_DNSDOMAIN_FORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_DNSDOMAIN_FORMAT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_DUALDNS_FORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_DUALDNS_FORMAT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_INFO {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_INFO", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_INFO_FORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_INFO_FORMAT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_NODNS_FORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_NODNS_FORMAT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_NODNSDOMAIN_FORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_NODNSDOMAIN_FORMAT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_SERVER_ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_SERVER_ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_DHCP_SINGLEDNS_FORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_DHCP_SINGLEDNS_FORMAT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_GATEWAY {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_GATEWAY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HOSTNAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HOSTNAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HOSTNAME_NAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HOSTNAME_NAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HTTP {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HTTP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HTTP_AUTHMODE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HTTP_AUTHMODE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HTTP_ENCRYPTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HTTP_ENCRYPTION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HTTP_HTTPS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HTTP_HTTPS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HTTP_HTTPSONLY {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HTTP_HTTPSONLY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HTTP_PORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HTTP_PORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_HTTPS_PORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_HTTPS_PORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_1 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_1", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_10 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_10", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_2 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_2", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_3 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_3", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_4 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_4", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_5 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_5", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_6 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_6", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_7 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_7", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_8 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_8", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IF_9 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IF_9", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_AUTO_DNS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_AUTO_DNS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_DHCP {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_DHCP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_DNS1 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_DNS1", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_DNS2 {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_DNS2", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_DNSDOMAIN {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_DNSDOMAIN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_GATEWAY {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_GATEWAY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_GATEWAY_WARN {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_GATEWAY_WARN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_IPADDR {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_IPADDR", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_NIC_CONNECTED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_NIC_CONNECTED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_NIC_DISABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_NIC_DISABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_NIC_DISCONNECTED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_NIC_DISCONNECTED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_SUBNET {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_SUBNET", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_IPV4_WIRELESS_DISCONNECTED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_IPV4_WIRELESS_DISCONNECTED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_MCAST_STARTIP {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_MCAST_STARTIP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_MCAST_STARTPORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_MCAST_STARTPORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_MCAST_TTL {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_MCAST_TTL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_MISC_PORTS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_MISC_PORTS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_MULTICAST {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_MULTICAST", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_NETMASK {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_NETMASK", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_NIC_SPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_NIC_SPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_NTP {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_NTP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_NTP_ADDR {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_NTP_ADDR", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_NTP_MODE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_NTP_MODE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_NTP_POLL_INTERVAL {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_NTP_POLL_INTERVAL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_PASSKEY {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_PASSKEY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_ROUTES {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_ROUTES", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_ROUTEX {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_ROUTEX", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_RTSP {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_RTSP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_RTSP_AUTHMODE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_RTSP_AUTHMODE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_RTSP_PORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_RTSP_PORT", resourceCulture);
            }
        }
    }
}
