namespace SilverIon.Resources {
    public partial class Strings {

        public static string CFG_SECTION_NET_RTSP_SENDRTCPREPORTS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_RTSP_SENDRTCPREPORTS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_RTSP_SESSIONTIMEOUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_RTSP_SESSIONTIMEOUT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SECURE_WEBSOCKET__ENABLE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SECURE_WEBSOCKET__ENABLE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SECURE_WEBSOCKET_PORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SECURE_WEBSOCKET_PORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_ALLOWADMINUSERS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_ALLOWADMINUSERS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_AUTH_METHOD {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_AUTH_METHOD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_PASSWORDS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_PASSWORDS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_PORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_PORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_PRIVACY_METHOD {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_PRIVACY_METHOD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_PRIVACY_PASSPHRASE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_PRIVACY_PASSPHRASE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_READ_COMMUNITY {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_READ_COMMUNITY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_USERS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_USERS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_V1ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_V1ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_V2ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_V2ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_V3ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_V3ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_V3SECURITY {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_V3SECURITY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SNMP_WRITE_COMMUNITY {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SNMP_WRITE_COMMUNITY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_SSID {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_SSID", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_STREAMING {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_STREAMING", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_STREAMING_JOIN_MULTICAST_ENABLE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_STREAMING_JOIN_MULTICAST_ENABLE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_STREAMING_JOIN_MULTICAST_IGMP_VER {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_STREAMING_JOIN_MULTICAST_IGMP_VER", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_STREAMING_MTU {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_STREAMING_MTU", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_USE_8021X {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_USE_8021X", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_USERNAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_USERNAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_WEBSOCKET {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_WEBSOCKET", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_WEBSOCKET__ENABLE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_WEBSOCKET__ENABLE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_WEBSOCKET_PORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_WEBSOCKET_PORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NET_WIRELESS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NET_WIRELESS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_ACTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_ACTION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_ACTION_COMMENTS {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_ACTION_COMMENTS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_ACTION_INCLUDE_THUMBNAIL {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_ACTION_INCLUDE_THUMBNAIL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_ACTION_SENDMAIL {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_ACTION_SENDMAIL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_ACTION_SUBJECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_ACTION_SUBJECT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_ACTION_TO {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_ACTION_TO", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_ADD {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_ADD", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_CANCEL {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_CANCEL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_DELETE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_DELETE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_GENERAL {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_GENERAL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_NAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_NAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_NEW {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_NEW", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_REFRESH {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_REFRESH", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_RETRY_QUEUE_LENGTH {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_RETRY_QUEUE_LENGTH", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_RETRY_TIMEOUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_RETRY_TIMEOUT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_SAVE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_SAVE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_SCHEDULE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_SCHEDULE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_SCHEDULE_END_TIME {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_SCHEDULE_END_TIME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_SCHEDULE_START_TIME {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_SCHEDULE_START_TIME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_SOURCE {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_SOURCE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NOTIFICATION_TRIGGER {
            get {
                return ResourceManager.GetString("CFG_SECTION_NOTIFICATION_TRIGGER", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_NVR {
            get {
                return ResourceManager.GetString("CFG_SECTION_NVR", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_ABSOLUTE {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_ABSOLUTE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_BOTTOM {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_BOTTOM", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_BOTTOMLEFT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_BOTTOMLEFT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_BOTTOMRIGHT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_BOTTOMRIGHT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_CENTER {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_CENTER", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_LEFT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_LEFT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_RIGHT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_RIGHT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_TOP {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_TOP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_TOPLEFT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_TOPLEFT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ALIGNMENT_TOPRIGHT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ALIGNMENT_TOPRIGHT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_BACKGROUND {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_BACKGROUND", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_COLORS {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_COLORS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_FONT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_FONT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_FONT_ARIAL {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_FONT_ARIAL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_FONT_IMPACT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_FONT_IMPACT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_FORMATS {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_FORMATS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_NAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_NAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_OFFSET {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_OFFSET", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_PREVIEW {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_PREVIEW", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SCREEN {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SCREEN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SELECT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SELECT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SELECT_STRING {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SELECT_STRING", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SELECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SELECTION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SIZE {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SIZE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SIZE_LARGE {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SIZE_LARGE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SIZE_MEDIUM {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SIZE_MEDIUM", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SIZE_SAMPLE {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SIZE_SAMPLE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_SIZE_SMALL {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_SIZE_SMALL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_STRING_NOT_SHOWN {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_STRING_NOT_SHOWN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_TEXT {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_TEXT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_OSD_TEXT_STRING {
            get {
                return ResourceManager.GetString("CFG_SECTION_OSD_TEXT_STRING", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_DESCRIPTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_DSTIP {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_DSTIP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_DSTPORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_DSTPORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_ENCODER {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_ENCODER", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_MCASTENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_MCASTENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_MCASTIP {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_MCASTIP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_OUT_CONN_CON_MODE {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_OUT_CONN_CON_MODE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_OUT_CONN_STATUS {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_OUT_CONN_STATUS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_OUT_CONN_TYPE {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_OUT_CONN_TYPE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_OUT_CONN_URI {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_OUT_CONN_URI", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_OUT_CONN_URI_HELPER {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_OUT_CONN_URI_HELPER", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_OVERRIDE {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_OVERRIDE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_SELECTION {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_SELECTION", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_SERIALNOTICE {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_SERIALNOTICE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_SRCIP {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_SRCIP", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_P2P_SRCPORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_P2P_SRCPORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_POE_NET_INTF {
            get {
                return ResourceManager.GetString("CFG_SECTION_POE_NET_INTF", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_2_WIRE_CMD_DELAY {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_2_WIRE_CMD_DELAY", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_BUILTIN {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_BUILTIN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_CONTROLPROTOCOL {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_CONTROLPROTOCOL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_CUSTOMCOMMAND_CONFIRM {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_CUSTOMCOMMAND_CONFIRM", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_CUSTOMCOMMAND_ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_CUSTOMCOMMAND_ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_CUSTOMCOMMAND_INCLUDE_BUILTIN_CUSTOM_COMMANDS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_CUSTOMCOMMAND_INCLUDE_BUILTIN_CUSTOM_COMMANDS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_CUSTOMCOMMAND_NAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_CUSTOMCOMMAND_NAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_CUSTOMCOMMAND_RAWCOMMAND {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_CUSTOMCOMMAND_RAWCOMMAND", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_CUSTOMCOMMANDS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_CUSTOMCOMMANDS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_ENABLE_MOVE_TIMEOUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_ENABLE_MOVE_TIMEOUT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_ENABLED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_ENABLED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_KEEP_ALIVE_INTERVAL {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_KEEP_ALIVE_INTERVAL", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MAX_PROG_PRESETS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MAX_PROG_PRESETS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MAXFOCUSSPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MAXFOCUSSPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MAXPANSPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MAXPANSPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MAXTILTSPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MAXTILTSPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MAXZOOMSPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MAXZOOMSPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MINPANSPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MINPANSPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MINTILTSPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MINTILTSPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_MOVE_TIMEOUT {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_MOVE_TIMEOUT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_ID {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_ID", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_OVERRIDE_PRESET {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_OVERRIDE_PRESET", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_PRESETNAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_PRESETNAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_PRESETS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_PRESETS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_PRESETTYPE {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_PRESETTYPE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_PROG_PRESETS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_PROG_PRESETS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_SPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_SPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_OVERRIDE_TEST_OVERRIDE {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_OVERRIDE_TEST_OVERRIDE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_PARAMETER_NAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_PARAMETER_NAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_PARAMETER_VALUE {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_PARAMETER_VALUE", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_PARAMETERS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_PARAMETERS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_PRESET {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_PRESET", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_PRESET_BYPASS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_PRESET_BYPASS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_PRESET_INDEX {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_PRESET_INDEX", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_PRESET_NAME {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_PRESET_NAME", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_SAVE_PARAMETERS {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_SAVE_PARAMETERS", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PAYLOAD_SAVE_PRESET {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PAYLOAD_SAVE_PRESET", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PRESET_TOUR {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PRESET_TOUR", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PROP_SPEED {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PROP_SPEED", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PROP_SPEED_RATIO {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PROP_SPEED_RATIO", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PROP_SPEED_RATIO_EXPLAIN {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PROP_SPEED_RATIO_EXPLAIN", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PTZID {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PTZID", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_PTZSUBID {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_PTZSUBID", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_PTZ_SERIALPORT {
            get {
                return ResourceManager.GetString("CFG_SECTION_PTZ_SERIALPORT", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_RECORDING {
            get {
                return ResourceManager.GetString("CFG_SECTION_RECORDING", resourceCulture);
            }
        }
        
        public static string CFG_SECTION_REFRESH {
            get {
                return ResourceManager.GetString("CFG_SECTION_REFRESH", resourceCulture);
            }
        }
    }
}
