namespace SilverIon.Resources {
    using System;
    
    
    /// <summary>
    ///   Strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Strings {
        
        /// <summary>
        ///   Looks up a localized string similar to Select an encoder to use for a connection based on camera configuration..
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SECOND_ENCODER_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SECOND_ENCODER_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select all.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SELECT_ALL {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SELECT_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video-In Selection.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SELECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sensor.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SENSOR {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SENSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motion detection indicator.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SENSOR_MOTION_DETECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SENSOR_MOTION_DETECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Sensor Input.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SENSOR_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SENSOR_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Horizontal Offset..
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SENSOR_TEXT_HORIZONTAL_OFFSET {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SENSOR_TEXT_HORIZONTAL_OFFSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Text.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SENSOR_TEXT_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SENSOR_TEXT_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frame Skip Rate.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_SKIPRATE {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_SKIPRATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_STANDARD {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_STANDARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable text.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_ENABLE {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_ENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Overlay Position.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_POSITION {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_POSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select upper, center, and/or lower to position the text. Select left, center, or right to align the text..
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_POSITION_HELP {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_POSITION_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Text.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Color.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_SELECT_COLOR {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_SELECT_COLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a color for the text..
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_SELECT_LABEL {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_SELECT_LABEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Size.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_SIZE {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text String.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_STRING {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the text string that will be displayed. You may use the strings %a% for date, %d% for date &amp; time, %t% for time, %c% for camera name and %m% for module name..
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_TEXT_STRING_HELP {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_TEXT_STRING_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thumb.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_THUMB {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_THUMB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Offset..
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_VERTICAL_OFFSET {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_VERTICAL_OFFSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Widescreen Conversion.
        /// </summary>
        public static string CFG_SECTION_VIDEOIN_WIDESCREEN_CONV {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOIN_WIDESCREEN_CONV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Backround Color.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_BGCOLOR {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_BGCOLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connector.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_CONNECTOR {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_CONNECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contrast Divider.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_CONTRASTDIV {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_CONTRASTDIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decoding Codec.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_DEC_CODEC {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_DEC_CODEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Framerate Limiter.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_DEC_FRAMERATE_LIMIT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_DEC_FRAMERATE_LIMIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear Starve Flag.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_DEC_STARVE {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_DEC_STARVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decoder.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_DECODER_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_DECODER_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decoder Selection.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_DECODER_SELECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_DECODER_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Digital Format.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_DIGITAL_FORMAT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_DIGITAL_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable Direct Memory Access.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_ENABLEDMA {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_ENABLEDMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hint.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_HINT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Geometric Layout.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_LAYOUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_LAYOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On Screen Display.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_OSD {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_OSD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection Lost.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_OSD_CONNLOST {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_OSD_CONNLOST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video-Out Selection.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_SELECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sequence Interval.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_SEQUENCE_INTERVAL {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_SEQUENCE_INTERVAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sequence Order.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_SEQUENCE_ORDER {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_SEQUENCE_ORDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard.
        /// </summary>
        public static string CFG_SECTION_VIDEOOUT_STANDARD {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIDEOOUT_STANDARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View.
        /// </summary>
        public static string CFG_SECTION_VIEW {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a view to configure..
        /// </summary>
        public static string CFG_SECTION_VIEW_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIEW_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Selection.
        /// </summary>
        public static string CFG_SECTION_VIEW_SELECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIEW_SELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viewer.
        /// </summary>
        public static string CFG_SECTION_VIEWER {
            get {
                return ResourceManager.GetString("CFG_SECTION_VIEWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Genetec API.
        /// </summary>
        public static string CFG_SECTION_WEB_API_GENETEC {
            get {
                return ResourceManager.GetString("CFG_SECTION_WEB_API_GENETEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PSIA API.
        /// </summary>
        public static string CFG_SECTION_WEB_API_PSIA {
            get {
                return ResourceManager.GetString("CFG_SECTION_WEB_API_PSIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation failed!.
        /// </summary>
        public static string CFG_SET_OP_ERROR {
            get {
                return ResourceManager.GetString("CFG_SET_OP_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation failed: Invalid Parameter!.
        /// </summary>
        public static string CFG_SET_OP_ERROR_INVALID {
            get {
                return ResourceManager.GetString("CFG_SET_OP_ERROR_INVALID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation Successful!.
        /// </summary>
        public static string CFG_SET_OP_SUCCESS {
            get {
                return ResourceManager.GetString("CFG_SET_OP_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected. Loading...
        /// </summary>
        public static string CFG_STATUS_CONNECTED {
            get {
                return ResourceManager.GetString("CFG_STATUS_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnected. Please check connection and send request again..
        /// </summary>
        public static string CFG_STATUS_DISCONNECTED {
            get {
                return ResourceManager.GetString("CFG_STATUS_DISCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logged Out..
        /// </summary>
        public static string CFG_STATUS_LOGGEDOUT {
            get {
                return ResourceManager.GetString("CFG_STATUS_LOGGEDOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration Updating Please Wait.
        /// </summary>
        public static string CFG_STATUS_PROCESSING {
            get {
                return ResourceManager.GetString("CFG_STATUS_PROCESSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rebooting.
        /// </summary>
        public static string CFG_STATUS_REBOOTING {
            get {
                return ResourceManager.GetString("CFG_STATUS_REBOOTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please change the IP address back to its original address, restart the device, and then try accessing a web interface again.
        /// </summary>
        public static string CFG_WARNING_NETWORK {
            get {
                return ResourceManager.GetString("CFG_WARNING_NETWORK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP Warning! Have you changed any of the IP parameters such as DHCP Configuration, IP Address, Subnet Mask, Gateway or Port number?.
        /// </summary>
        public static string CFG_WARNING_NETWORK_DHCP {
            get {
                return ResourceManager.GetString("CFG_WARNING_NETWORK_DHCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Welcome.
        /// </summary>
        public static string CFG_WELCOME {
            get {
                return ResourceManager.GetString("CFG_WELCOME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check storage operation details.
        /// </summary>
        public static string CHECKSTORAGE_DETAILS {
            get {
                return ResourceManager.GetString("CHECKSTORAGE_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check storage operation failed.
        /// </summary>
        public static string CHECKSTORAGE_FAILED {
            get {
                return ResourceManager.GetString("CHECKSTORAGE_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check storage operation already running. Operation rescheduled..
        /// </summary>
        public static string CHECKSTORAGE_RESCHEDULED {
            get {
                return ResourceManager.GetString("CHECKSTORAGE_RESCHEDULED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cleanstorage operation  will clean the device video container(s) and remove system logs. Please confirm this operation..
        /// </summary>
        public static string CLEANSTORAGE_CONFIRMATION {
            get {
                return ResourceManager.GetString("CLEANSTORAGE_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clean storage operation details.
        /// </summary>
        public static string CLEANSTORAGE_DETAILS {
            get {
                return ResourceManager.GetString("CLEANSTORAGE_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the value in minutes to logout from the device after an operation or time out. Enter 0 to disable..
        /// </summary>
        public static string CONFIG_LOGOUT_HELP {
            get {
                return ResourceManager.GetString("CONFIG_LOGOUT_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logout Wait Time:.
        /// </summary>
        public static string CONFIG_LOGOUT_WAIT_TIME {
            get {
                return ResourceManager.GetString("CONFIG_LOGOUT_WAIT_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this device?  
        ///Device Name:. 
        ///Manufacturer:. 
        ///Model:&gt;. 
        ///MAC:.
        /// </summary>
        public static string CONFIRM_DELETE {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Delete.
        /// </summary>
        public static string CONFIRM_DELETE_CAPTION {
            get {
                return ResourceManager.GetString("CONFIRM_DELETE_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to download this package. It might take several minutes to process..
        /// </summary>
        public static string CONFIRM_OPERATION {
            get {
                return ResourceManager.GetString("CONFIRM_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Upgrade and Reset to Factory Default?.
        /// </summary>
        public static string CONFIRM_RESET_CONFIG {
            get {
                return ResourceManager.GetString("CONFIRM_RESET_CONFIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} operation will back up {1} log, program(s) and configuration(s).  This may take a few minutes..
        /// </summary>
        public static string CONFIRM_SELECTED_OPERATION {
            get {
                return ResourceManager.GetString("CONFIRM_SELECTED_OPERATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect SSM Range or SSM Range not configured..
        /// </summary>
        public static string CONN_MODE_SSM_HINT {
            get {
                return ResourceManager.GetString("CONN_MODE_SSM_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Best.
        /// </summary>
        public static string CONN_STREAM_MODE_BEST {
            get {
                return ResourceManager.GetString("CONN_STREAM_MODE_BEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multicast.
        /// </summary>
        public static string CONN_STREAM_MODE_MULTICAST {
            get {
                return ResourceManager.GetString("CONN_STREAM_MODE_MULTICAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string CONN_STREAM_MODE_NORMAL {
            get {
                return ResourceManager.GetString("CONN_STREAM_MODE_NORMAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SSM.
        /// </summary>
        public static string CONN_STREAM_MODE_SSM {
            get {
                return ResourceManager.GetString("CONN_STREAM_MODE_SSM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unicast.
        /// </summary>
        public static string CONN_STREAM_MODE_UNICAST {
            get {
                return ResourceManager.GetString("CONN_STREAM_MODE_UNICAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        public static string CONN_TYPE_ACTIVE {
            get {
                return ResourceManager.GetString("CONN_TYPE_ACTIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal if using unicast.
        /// </summary>
        public static string CONN_TYPE_ACTIVE_HINT {
            get {
                return ResourceManager.GetString("CONN_TYPE_ACTIVE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passive.
        /// </summary>
        public static string CONN_TYPE_PASSIVE {
            get {
                return ResourceManager.GetString("CONN_TYPE_PASSIVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multicast or SSM.
        /// </summary>
        public static string CONN_TYPE_PASSIVE_HINT {
            get {
                return ResourceManager.GetString("CONN_TYPE_PASSIVE_HINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Balanced.
        /// </summary>
        public static string DATASOURCE_DECODING_PRIORITY_BALANCED {
            get {
                return ResourceManager.GetString("DATASOURCE_DECODING_PRIORITY_BALANCED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low Latency.
        /// </summary>
        public static string DATASOURCE_DECODING_PRIORITY_LOWLATENCY {
            get {
                return ResourceManager.GetString("DATASOURCE_DECODING_PRIORITY_LOWLATENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Smoothness.
        /// </summary>
        public static string DATASOURCE_DECODING_PRIORITY_VIDEOSMOOTHNESS {
            get {
                return ResourceManager.GetString("DATASOURCE_DECODING_PRIORITY_VIDEOSMOOTHNESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Source X.
        /// </summary>
        public static string DATASOURCE_NAME_X {
            get {
                return ResourceManager.GetString("DATASOURCE_NAME_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string DATASOURCE_NONE {
            get {
                return ResourceManager.GetString("DATASOURCE_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Best.
        /// </summary>
        public static string DATASOURCE_RTSP_STREAM_MODE_BEST {
            get {
                return ResourceManager.GetString("DATASOURCE_RTSP_STREAM_MODE_BEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multicast.
        /// </summary>
        public static string DATASOURCE_RTSP_STREAM_MODE_MULTICAST {
            get {
                return ResourceManager.GetString("DATASOURCE_RTSP_STREAM_MODE_MULTICAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SSM.
        /// </summary>
        public static string DATASOURCE_RTSP_STREAM_MODE_SSM {
            get {
                return ResourceManager.GetString("DATASOURCE_RTSP_STREAM_MODE_SSM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TCP.
        /// </summary>
        public static string DATASOURCE_RTSP_STREAM_MODE_TCP {
            get {
                return ResourceManager.GetString("DATASOURCE_RTSP_STREAM_MODE_TCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unicast.
        /// </summary>
        public static string DATASOURCE_RTSP_STREAM_MODE_UNICAST {
            get {
                return ResourceManager.GetString("DATASOURCE_RTSP_STREAM_MODE_UNICAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multicast.
        /// </summary>
        public static string DATASOURCE_STREAM_MODE_MULTICAST {
            get {
                return ResourceManager.GetString("DATASOURCE_STREAM_MODE_MULTICAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SSM.
        /// </summary>
        public static string DATASOURCE_STREAM_MODE_SSM {
            get {
                return ResourceManager.GetString("DATASOURCE_STREAM_MODE_SSM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unicast.
        /// </summary>
        public static string DATASOURCE_STREAM_MODE_UNICAST {
            get {
                return ResourceManager.GetString("DATASOURCE_STREAM_MODE_UNICAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string DATASOURCE_TYPE_FILE {
            get {
                return ResourceManager.GetString("DATASOURCE_TYPE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTP.
        /// </summary>
        public static string DATASOURCE_TYPE_HTTP {
            get {
                return ResourceManager.GetString("DATASOURCE_TYPE_HTTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RTP.
        /// </summary>
        public static string DATASOURCE_TYPE_RTP {
            get {
                return ResourceManager.GetString("DATASOURCE_TYPE_RTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RTSP.
        /// </summary>
        public static string DATASOURCE_TYPE_RTSP {
            get {
                return ResourceManager.GetString("DATASOURCE_TYPE_RTSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Webpage.
        /// </summary>
        public static string DATASOURCE_TYPE_WEBPAGE {
            get {
                return ResourceManager.GetString("DATASOURCE_TYPE_WEBPAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datasource.
        /// </summary>
        public static string DATASOURCE_X {
            get {
                return ResourceManager.GetString("DATASOURCE_X", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Working.
        /// </summary>
        public static string DEINTERLACING_DEINTERLACED {
            get {
                return ResourceManager.GetString("DEINTERLACING_DEINTERLACED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not working.
        /// </summary>
        public static string DEINTERLACING_NONE {
            get {
                return ResourceManager.GetString("DEINTERLACING_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Discovery State:.
        /// </summary>
        public static string DEVICE_CFG_CURRENTDISCOVERYSTATE {
            get {
                return ResourceManager.GetString("DEVICE_CFG_CURRENTDISCOVERYSTATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discovery State:.
        /// </summary>
        public static string DEVICE_CFG_DISCOVERYSTATE {
            get {
                return ResourceManager.GetString("DEVICE_CFG_DISCOVERYSTATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device ID:.
        /// </summary>
        public static string DEVICE_CFG_ID {
            get {
                return ResourceManager.GetString("DEVICE_CFG_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the IP address..
        /// </summary>
        public static string DEVICE_CFG_IP_ADDR {
            get {
                return ResourceManager.GetString("DEVICE_CFG_IP_ADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the MAC address..
        /// </summary>
        public static string DEVICE_CFG_MAC_ADDR {
            get {
                return ResourceManager.GetString("DEVICE_CFG_MAC_ADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a name for this IP device..
        /// </summary>
        public static string DEVICE_CFG_NAME {
            get {
                return ResourceManager.GetString("DEVICE_CFG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the device login passphrase. If too many camera streams, a passphrase is required..
        /// </summary>
        public static string DEVICE_CFG_PASSPHRASE {
            get {
                return ResourceManager.GetString("DEVICE_CFG_PASSPHRASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the password..
        /// </summary>
        public static string DEVICE_CFG_PASSWORD {
            get {
                return ResourceManager.GetString("DEVICE_CFG_PASSWORD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the unsecure port number..
        /// </summary>
        public static string DEVICE_CFG_PORT {
            get {
                return ResourceManager.GetString("DEVICE_CFG_PORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the device product model..
        /// </summary>
        public static string DEVICE_CFG_PRODUCT {
            get {
                return ResourceManager.GetString("DEVICE_CFG_PRODUCT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the secure port number..
        /// </summary>
        public static string DEVICE_CFG_SECUREPORT {
            get {
                return ResourceManager.GetString("DEVICE_CFG_SECUREPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the serial number..
        /// </summary>
        public static string DEVICE_CFG_SERIAL_NUMBER {
            get {
                return ResourceManager.GetString("DEVICE_CFG_SERIAL_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the login user name..
        /// </summary>
        public static string DEVICE_CFG_USERNAME {
            get {
                return ResourceManager.GetString("DEVICE_CFG_USERNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the device password or passphrase..
        /// </summary>
        public static string DEVICE_ENTER_PASSWORD_PASSPHRASE {
            get {
                return ResourceManager.GetString("DEVICE_ENTER_PASSWORD_PASSPHRASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please close and reopen the device list window to see the updated devices..
        /// </summary>
        public static string DEVICE_LIST_REFRESH_REQUIRED {
            get {
                return ResourceManager.GetString("DEVICE_LIST_REFRESH_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Details.
        /// </summary>
        public static string DEVICES_DEVICEDETAILS {
            get {
                return ResourceManager.GetString("DEVICES_DEVICEDETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Status.
        /// </summary>
        public static string DEVICES_DEVICESTATUS {
            get {
                return ResourceManager.GetString("DEVICES_DEVICESTATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Devices.
        /// </summary>
        public static string DEVICES_HEADER {
            get {
                return ResourceManager.GetString("DEVICES_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance Status.
        /// </summary>
        public static string DEVICES_MAINTENANCE {
            get {
                return ResourceManager.GetString("DEVICES_MAINTENANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance History.
        /// </summary>
        public static string DEVICES_MAINTENANCE_HISTORY {
            get {
                return ResourceManager.GetString("DEVICES_MAINTENANCE_HISTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maintenance Reason.
        /// </summary>
        public static string DEVICES_MAINTENANCE_REASON {
            get {
                return ResourceManager.GetString("DEVICES_MAINTENANCE_REASON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Maintenance.
        /// </summary>
        public static string DEVICES_NEWMAINTENANCE {
            get {
                return ResourceManager.GetString("DEVICES_NEWMAINTENANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Faulty.
        /// </summary>
        public static string DEVICES_OPERATIONALSTATE_FAULTY {
            get {
                return ResourceManager.GetString("DEVICES_OPERATIONALSTATE_FAULTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Normal.
        /// </summary>
        public static string DEVICES_OPERATIONALSTATE_NORMAL {
            get {
                return ResourceManager.GetString("DEVICES_OPERATIONALSTATE_NORMAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UNKNOWN.
        /// </summary>
        public static string DEVICES_OPERATIONALSTATE_UNKNOWN {
            get {
                return ResourceManager.GetString("DEVICES_OPERATIONALSTATE_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scan.
        /// </summary>
        public static string DEVICES_SCAN {
            get {
                return ResourceManager.GetString("DEVICES_SCAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera Fault.
        /// </summary>
        public static string DEVICES_STATUS_CAMERAFAULT {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_CAMERAFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera Name.
        /// </summary>
        public static string DEVICES_STATUS_CAMERANAME {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_CAMERANAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Fault.
        /// </summary>
        public static string DEVICES_STATUS_FAULT {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_FAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GPS Fault.
        /// </summary>
        public static string DEVICES_STATUS_GPSFAULT {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_GPSFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position.
        /// </summary>
        public static string DEVICES_STATUS_POSITION {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_POSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording Fault.
        /// </summary>
        public static string DEVICES_STATUS_RECORDINGFAULT {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_RECORDINGFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Storage Fault.
        /// </summary>
        public static string DEVICES_STATUS_STORAGEFAULT {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_STORAGEFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System Fault.
        /// </summary>
        public static string DEVICES_STATUS_SYSTEMFAULT {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_SYSTEMFAULT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timestamp.
        /// </summary>
        public static string DEVICES_STATUS_TIMESTAMP {
            get {
                return ResourceManager.GetString("DEVICES_STATUS_TIMESTAMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - {1} Audio Inputs.
        /// </summary>
        public static string DIAG_IO_INPUT_TITLE {
            get {
                return ResourceManager.GetString("DIAG_IO_INPUT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - {1} Audio Outputs.
        /// </summary>
        public static string DIAG_IO_OUTPUT_TITLE {
            get {
                return ResourceManager.GetString("DIAG_IO_OUTPUT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select an input to modify its parameters..
        /// </summary>
        public static string DIAG_OPERATION_SELECT {
            get {
                return ResourceManager.GetString("DIAG_OPERATION_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recording Storage Status.
        /// </summary>
        public static string DIAG_RECORDING_STORAGE_STATUS {
            get {
                return ResourceManager.GetString("DIAG_RECORDING_STORAGE_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - I/O {1} Input.
        /// </summary>
        public static string DIGITAL_BOARD0_INPUTX {
            get {
                return ResourceManager.GetString("DIGITAL_BOARD0_INPUTX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} - I/O {1} Input.
        /// </summary>
        public static string DIGITAL_BOARDY_INPUTX {
            get {
                return ResourceManager.GetString("DIGITAL_BOARDY_INPUTX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to retrieve video profile(s) for selected camera(s).\nPlease try again.
        /// </summary>
        public static string DISCOVERY_RETRIEVE_VIDEO_PROFILE_ERROR {
            get {
                return ResourceManager.GetString("DISCOVERY_RETRIEVE_VIDEO_PROFILE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving Video profile(s)....
        /// </summary>
        public static string DISCOVERY_RETRIEVING_VIDEO_PROFILE {
            get {
                return ResourceManager.GetString("DISCOVERY_RETRIEVING_VIDEO_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select a camera.
        /// </summary>
        public static string DISCOVERY_SELECT_CAMERA_ERROR {
            get {
                return ResourceManager.GetString("DISCOVERY_SELECT_CAMERA_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot proceed add - selected camera(s) is not retrieved.
        /// </summary>
        public static string DISCOVERY_SELECT_VIDEO_PROFILE_ERROR {
            get {
                return ResourceManager.GetString("DISCOVERY_SELECT_VIDEO_PROFILE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discovery Disabled.
        /// </summary>
        public static string DISCOVERY_STATE_DISABLED {
            get {
                return ResourceManager.GetString("DISCOVERY_STATE_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline.
        /// </summary>
        public static string DISCOVERY_STATE_OFFLINE {
            get {
                return ResourceManager.GetString("DISCOVERY_STATE_OFFLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online.
        /// </summary>
        public static string DISCOVERY_STATE_ONLINE {
            get {
                return ResourceManager.GetString("DISCOVERY_STATE_ONLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter username and password before continuing.
        /// </summary>
        public static string DISCOVERY_USERNAME_PASSWORD_REQUIRED {
            get {
                return ResourceManager.GetString("DISCOVERY_USERNAME_PASSWORD_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retrieving Video profile(s)... Please wait.
        /// </summary>
        public static string DISCOVERY_VIDEO_PROFILE_RETRIEVAL_ERROR {
            get {
                return ResourceManager.GetString("DISCOVERY_VIDEO_PROFILE_RETRIEVAL_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Hide.
        /// </summary>
        public static string DISPLAYOUT_AUTOHIDE {
            get {
                return ResourceManager.GetString("DISPLAYOUT_AUTOHIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hidden.
        /// </summary>
        public static string DISPLAYOUT_HIDDEN {
            get {
                return ResourceManager.GetString("DISPLAYOUT_HIDDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visible.
        /// </summary>
        public static string DISPLAYOUT_VISIBLE {
            get {
                return ResourceManager.GetString("DISPLAYOUT_VISIBLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download package.
        /// </summary>
        public static string DOWNLOAD_PACKAGE {
            get {
                return ResourceManager.GetString("DOWNLOAD_PACKAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading....
        /// </summary>
        public static string DOWNLOADING {
            get {
                return ResourceManager.GetString("DOWNLOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTTP.
        /// </summary>
        public static string EDGEREC_DETECTMODE_HTTP {
            get {
                return ResourceManager.GetString("EDGEREC_DETECTMODE_HTTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ping.
        /// </summary>
        public static string EDGEREC_DETECTMODE_PING {
            get {
                return ResourceManager.GetString("EDGEREC_DETECTMODE_PING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RTSP.
        /// </summary>
        public static string EDGEREC_DETECTMODE_RTSP {
            get {
                return ResourceManager.GetString("EDGEREC_DETECTMODE_RTSP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chronological.
        /// </summary>
        public static string EDGEREC_GROOMINGMODE_CHRONOLOGICAL {
            get {
                return ResourceManager.GetString("EDGEREC_GROOMINGMODE_CHRONOLOGICAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual.
        /// </summary>
        public static string EDGEREC_GROOMINGMODE_MANUAL {
            get {
                return ResourceManager.GetString("EDGEREC_GROOMINGMODE_MANUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RetentionTime.
        /// </summary>
        public static string EDGEREC_GROOMINGMODE_RETENTIONTIME {
            get {
                return ResourceManager.GetString("EDGEREC_GROOMINGMODE_RETENTIONTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continuous.
        /// </summary>
        public static string EDGEREC_RECMODE_CONTINUOUS {
            get {
                return ResourceManager.GetString("EDGEREC_RECMODE_CONTINUOUS", resourceCulture);
            }
        }
    }
}
