namespace SilverIon.Resources {
    public partial class Strings {
        
        public static string PTZ_CUSTOM_CMD_PTZ_INIT_PAYLOAD_PRESET_LABELS {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_PTZ_INIT_PAYLOAD_PRESET_LABELS", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_PTZ_INITIALIZE_PRESET_TABLE {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_PTZ_INITIALIZE_PRESET_TABLE", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_PTZ_RESET {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_PTZ_RESET", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_PTZ_SET_SOFTLIMIT {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_PTZ_SET_SOFTLIMIT", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_PTZ_SOFTLIMIT_OVERRIDE {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_PTZ_SOFTLIMIT_OVERRIDE", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_SELECT_CAMERA {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_SELECT_CAMERA", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_SENSOR_RESET {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_SENSOR_RESET", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_STABILIZATION {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_STABILIZATION", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_SUPER_RESOLUTION {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_SUPER_RESOLUTION", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_CMD_TURBULANCE_MITIGATION {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_CMD_TURBULANCE_MITIGATION", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_COMMAND_FAILED {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_COMMAND_FAILED", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_COMMAND_TITLE {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_COMMAND_TITLE", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_EXECUTE {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_EXECUTE", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_QUERY_FAILED {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_QUERY_FAILED", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_QUERY_READSENSOR {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_QUERY_READSENSOR", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_QUERY_RESULT {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_QUERY_RESULT", resourceCulture);
            }
        }
        
        public static string PTZ_CUSTOM_QUERY_TITLE {
            get {
                return ResourceManager.GetString("PTZ_CUSTOM_QUERY_TITLE", resourceCulture);
            }
        }
        
        public static string PTZ_ERASE_CUSTOM_COMMAND_CONFIRMATION {
            get {
                return ResourceManager.GetString("PTZ_ERASE_CUSTOM_COMMAND_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string PTZ_FOCUS {
            get {
                return ResourceManager.GetString("PTZ_FOCUS", resourceCulture);
            }
        }
        
        public static string PTZ_FOCUSMAXSPEED {
            get {
                return ResourceManager.GetString("PTZ_FOCUSMAXSPEED", resourceCulture);
            }
        }
        
        public static string PTZ_GOTO_0_0 {
            get {
                return ResourceManager.GetString("PTZ_GOTO_0_0", resourceCulture);
            }
        }
        
        public static string PTZ_GOTOHOMEPOSITION {
            get {
                return ResourceManager.GetString("PTZ_GOTOHOMEPOSITION", resourceCulture);
            }
        }
        
        public static string PTZ_GOTOPRESET {
            get {
                return ResourceManager.GetString("PTZ_GOTOPRESET", resourceCulture);
            }
        }
        
        public static string PTZ_IRIS {
            get {
                return ResourceManager.GetString("PTZ_IRIS", resourceCulture);
            }
        }
        
        public static string PTZ_KEYPAD_CLEAR {
            get {
                return ResourceManager.GetString("PTZ_KEYPAD_CLEAR", resourceCulture);
            }
        }
        
        public static string PTZ_KEYPAD_SEQ {
            get {
                return ResourceManager.GetString("PTZ_KEYPAD_SEQ", resourceCulture);
            }
        }
        
        public static string PTZ_KEYPAD_SET {
            get {
                return ResourceManager.GetString("PTZ_KEYPAD_SET", resourceCulture);
            }
        }
        
        public static string PTZ_LENSECTION {
            get {
                return ResourceManager.GetString("PTZ_LENSECTION", resourceCulture);
            }
        }
        
        public static string PTZ_NOT_CONNECTED {
            get {
                return ResourceManager.GetString("PTZ_NOT_CONNECTED", resourceCulture);
            }
        }
        
        public static string PTZ_OPEN_MENU {
            get {
                return ResourceManager.GetString("PTZ_OPEN_MENU", resourceCulture);
            }
        }
        
        public static string PTZ_OTHER_COMMANDS {
            get {
                return ResourceManager.GetString("PTZ_OTHER_COMMANDS", resourceCulture);
            }
        }
        
        public static string PTZ_PANMAXSPEED {
            get {
                return ResourceManager.GetString("PTZ_PANMAXSPEED", resourceCulture);
            }
        }
        
        public static string PTZ_PANTILTCURRENT {
            get {
                return ResourceManager.GetString("PTZ_PANTILTCURRENT", resourceCulture);
            }
        }
        
        public static string PTZ_PANTILTSPEED {
            get {
                return ResourceManager.GetString("PTZ_PANTILTSPEED", resourceCulture);
            }
        }
        
        public static string PTZ_PRESETS_TAB_CONFIGURE {
            get {
                return ResourceManager.GetString("PTZ_PRESETS_TAB_CONFIGURE", resourceCulture);
            }
        }
        
        public static string PTZ_PRESETS_TAB_CUSTOM_COMMANDS {
            get {
                return ResourceManager.GetString("PTZ_PRESETS_TAB_CUSTOM_COMMANDS", resourceCulture);
            }
        }
        
        public static string PTZ_PRESETS_TAB_OVERRIDE {
            get {
                return ResourceManager.GetString("PTZ_PRESETS_TAB_OVERRIDE", resourceCulture);
            }
        }
        
        public static string PTZ_PRESETS_TAB_TOUR {
            get {
                return ResourceManager.GetString("PTZ_PRESETS_TAB_TOUR", resourceCulture);
            }
        }
        
        public static string PTZ_PRESETSSECTION {
            get {
                return ResourceManager.GetString("PTZ_PRESETSSECTION", resourceCulture);
            }
        }
        
        public static string PTZ_PRESETTOUR {
            get {
                return ResourceManager.GetString("PTZ_PRESETTOUR", resourceCulture);
            }
        }
        
        public static string PTZ_PROTOCOL_KALATELASCII {
            get {
                return ResourceManager.GetString("PTZ_PROTOCOL_KALATELASCII", resourceCulture);
            }
        }
        
        public static string PTZ_PROTOCOL_NONE {
            get {
                return ResourceManager.GetString("PTZ_PROTOCOL_NONE", resourceCulture);
            }
        }
        
        public static string PTZ_PROTOCOL_PELCOD {
            get {
                return ResourceManager.GetString("PTZ_PROTOCOL_PELCOD", resourceCulture);
            }
        }
        
        public static string PTZ_PROTOCOL_PTL11 {
            get {
                return ResourceManager.GetString("PTZ_PROTOCOL_PTL11", resourceCulture);
            }
        }
        
        public static string PTZ_PROTOCOL_RVISION {
            get {
                return ResourceManager.GetString("PTZ_PROTOCOL_RVISION", resourceCulture);
            }
        }
        
        public static string PTZ_SERIALPORT_1 {
            get {
                return ResourceManager.GetString("PTZ_SERIALPORT_1", resourceCulture);
            }
        }
        
        public static string PTZ_SERIALPORT_2 {
            get {
                return ResourceManager.GetString("PTZ_SERIALPORT_2", resourceCulture);
            }
        }
        
        public static string PTZ_SERIALPORT_NONE {
            get {
                return ResourceManager.GetString("PTZ_SERIALPORT_NONE", resourceCulture);
            }
        }
        
        public static string PTZ_SETHOMEPOSITION {
            get {
                return ResourceManager.GetString("PTZ_SETHOMEPOSITION", resourceCulture);
            }
        }
        
        public static string PTZ_SETPRESET {
            get {
                return ResourceManager.GetString("PTZ_SETPRESET", resourceCulture);
            }
        }
        
        public static string PTZ_SETTRUENORTH {
            get {
                return ResourceManager.GetString("PTZ_SETTRUENORTH", resourceCulture);
            }
        }
        
        public static string PTZ_STARTTOUR {
            get {
                return ResourceManager.GetString("PTZ_STARTTOUR", resourceCulture);
            }
        }
        
        public static string PTZ_STOPTOUR {
            get {
                return ResourceManager.GetString("PTZ_STOPTOUR", resourceCulture);
            }
        }
        
        public static string PTZ_TAB_PAYLOAD_PARAMETERS {
            get {
                return ResourceManager.GetString("PTZ_TAB_PAYLOAD_PARAMETERS", resourceCulture);
            }
        }
        
        public static string PTZ_TAB_PAYLOAD_PRESETS {
            get {
                return ResourceManager.GetString("PTZ_TAB_PAYLOAD_PRESETS", resourceCulture);
            }
        }
        
        public static string PTZ_TILTMAXSPEED {
            get {
                return ResourceManager.GetString("PTZ_TILTMAXSPEED", resourceCulture);
            }
        }
        
        public static string PTZ_TOURITEM {
            get {
                return ResourceManager.GetString("PTZ_TOURITEM", resourceCulture);
            }
        }
        
        public static string PTZ_ZOOM {
            get {
                return ResourceManager.GetString("PTZ_ZOOM", resourceCulture);
            }
        }
        
        public static string PTZ_ZOOMCURRENT {
            get {
                return ResourceManager.GetString("PTZ_ZOOMCURRENT", resourceCulture);
            }
        }
        
        public static string PTZ_ZOOMMAXSPEED {
            get {
                return ResourceManager.GetString("PTZ_ZOOMMAXSPEED", resourceCulture);
            }
        }
        
        public static string PTZ_ZOOMSPEEDSECTION {
            get {
                return ResourceManager.GetString("PTZ_ZOOMSPEEDSECTION", resourceCulture);
            }
        }
        
        public static string RECORDED_CLIPS {
            get {
                return ResourceManager.GetString("RECORDED_CLIPS", resourceCulture);
            }
        }
        
        public static string RECORDED_INPUT_CLIPS {
            get {
                return ResourceManager.GetString("RECORDED_INPUT_CLIPS", resourceCulture);
            }
        }
        
        public static string RECORDER_TYPE_MEDIA {
            get {
                return ResourceManager.GetString("RECORDER_TYPE_MEDIA", resourceCulture);
            }
        }
        
        public static string RECORDER_TYPE_METADATA {
            get {
                return ResourceManager.GetString("RECORDER_TYPE_METADATA", resourceCulture);
            }
        }
        
        public static string RECORDING_BOARD {
            get {
                return ResourceManager.GetString("RECORDING_BOARD", resourceCulture);
            }
        }
        
        public static string RECORDING_CLIPENTRY {
            get {
                return ResourceManager.GetString("RECORDING_CLIPENTRY", resourceCulture);
            }
        }
        
        public static string RECORDING_CURRENT_STATUS {
            get {
                return ResourceManager.GetString("RECORDING_CURRENT_STATUS", resourceCulture);
            }
        }
        
        public static string RECORDING_DELETE {
            get {
                return ResourceManager.GetString("RECORDING_DELETE", resourceCulture);
            }
        }
        
        public static string RECORDING_DRIVES {
            get {
                return ResourceManager.GetString("RECORDING_DRIVES", resourceCulture);
            }
        }
        
        public static string RECORDING_INPROGRESS {
            get {
                return ResourceManager.GetString("RECORDING_INPROGRESS", resourceCulture);
            }
        }
        
        public static string RECORDING_LOCK {
            get {
                return ResourceManager.GetString("RECORDING_LOCK", resourceCulture);
            }
        }
        
        public static string RECORDING_NOCLIPFOUND {
            get {
                return ResourceManager.GetString("RECORDING_NOCLIPFOUND", resourceCulture);
            }
        }
        
        public static string RECORDING_PROGRESS_DELETE {
            get {
                return ResourceManager.GetString("RECORDING_PROGRESS_DELETE", resourceCulture);
            }
        }
        
        public static string RECORDING_PROGRESS_LOCK {
            get {
                return ResourceManager.GetString("RECORDING_PROGRESS_LOCK", resourceCulture);
            }
        }
        
        public static string RECORDING_PROGRESS_UNLOCK {
            get {
                return ResourceManager.GetString("RECORDING_PROGRESS_UNLOCK", resourceCulture);
            }
        }
        
        public static string RECORDING_REFRESH {
            get {
                return ResourceManager.GetString("RECORDING_REFRESH", resourceCulture);
            }
        }
        
        public static string RECORDING_REFRESHALL {
            get {
                return ResourceManager.GetString("RECORDING_REFRESHALL", resourceCulture);
            }
        }
        
        public static string RECORDING_REFRESHINPUTS {
            get {
                return ResourceManager.GetString("RECORDING_REFRESHINPUTS", resourceCulture);
            }
        }
        
        public static string RECORDING_SECTION_USEDARCHIVEPERCENT {
            get {
                return ResourceManager.GetString("RECORDING_SECTION_USEDARCHIVEPERCENT", resourceCulture);
            }
        }
        
        public static string RECORDING_SELECTALL {
            get {
                return ResourceManager.GetString("RECORDING_SELECTALL", resourceCulture);
            }
        }
        
        public static string RECORDING_STATUS {
            get {
                return ResourceManager.GetString("RECORDING_STATUS", resourceCulture);
            }
        }
        
        public static string RECORDING_STORAGE_STATUS {
            get {
                return ResourceManager.GetString("RECORDING_STORAGE_STATUS", resourceCulture);
            }
        }
        
        public static string RECORDING_TIMEFORMAT {
            get {
                return ResourceManager.GetString("RECORDING_TIMEFORMAT", resourceCulture);
            }
        }
        
        public static string RECORDING_UNIT {
            get {
                return ResourceManager.GetString("RECORDING_UNIT", resourceCulture);
            }
        }
        
        public static string RECORDING_UNLOCK {
            get {
                return ResourceManager.GetString("RECORDING_UNLOCK", resourceCulture);
            }
        }
        
        public static string RECORDING_UNSELECTALL {
            get {
                return ResourceManager.GetString("RECORDING_UNSELECTALL", resourceCulture);
            }
        }
        
        public static string RECORDING_USELOCAL {
            get {
                return ResourceManager.GetString("RECORDING_USELOCAL", resourceCulture);
            }
        }
        
        public static string RECORDING_USEUTC {
            get {
                return ResourceManager.GetString("RECORDING_USEUTC", resourceCulture);
            }
        }
        
        public static string RECORDING_VIDEOINPUT {
            get {
                return ResourceManager.GetString("RECORDING_VIDEOINPUT", resourceCulture);
            }
        }
        
        public static string REPAIRSTORAGE_DETAILS {
            get {
                return ResourceManager.GetString("REPAIRSTORAGE_DETAILS", resourceCulture);
            }
        }
        
        public static string REPORTDETAILLEVEL_FLEETAGGREGATE {
            get {
                return ResourceManager.GetString("REPORTDETAILLEVEL_FLEETAGGREGATE", resourceCulture);
            }
        }
        
        public static string REPORTDETAILLEVEL_SYSTEM {
            get {
                return ResourceManager.GetString("REPORTDETAILLEVEL_SYSTEM", resourceCulture);
            }
        }
        
        public static string REPORTDETAILLEVEL_SYSTEMDETAILED {
            get {
                return ResourceManager.GetString("REPORTDETAILLEVEL_SYSTEMDETAILED", resourceCulture);
            }
        }
        
        public static string REPORTFORMAT_CSV {
            get {
                return ResourceManager.GetString("REPORTFORMAT_CSV", resourceCulture);
            }
        }
        
        public static string REPORTFORMAT_PDF {
            get {
                return ResourceManager.GetString("REPORTFORMAT_PDF", resourceCulture);
            }
        }
        
        public static string REPORTING_AUDITS_SELECTION {
            get {
                return ResourceManager.GetString("REPORTING_AUDITS_SELECTION", resourceCulture);
            }
        }
        
        public static string REPORTING_BUSFILTER {
            get {
                return ResourceManager.GetString("REPORTING_BUSFILTER", resourceCulture);
            }
        }
        
        public static string REPORTING_DETAILLEVEL {
            get {
                return ResourceManager.GetString("REPORTING_DETAILLEVEL", resourceCulture);
            }
        }
        
        public static string REPORTING_ENDDATE {
            get {
                return ResourceManager.GetString("REPORTING_ENDDATE", resourceCulture);
            }
        }
        
        public static string REPORTING_ENDTIME {
            get {
                return ResourceManager.GetString("REPORTING_ENDTIME", resourceCulture);
            }
        }
        
        public static string REPORTING_EVENTS_SELECTION {
            get {
                return ResourceManager.GetString("REPORTING_EVENTS_SELECTION", resourceCulture);
            }
        }
        
        public static string REPORTING_GENERATINGREPORT {
            get {
                return ResourceManager.GetString("REPORTING_GENERATINGREPORT", resourceCulture);
            }
        }
        
        public static string REPORTING_GENERATINGREPORTFAILED {
            get {
                return ResourceManager.GetString("REPORTING_GENERATINGREPORTFAILED", resourceCulture);
            }
        }
        
        public static string REPORTING_HEADER {
            get {
                return ResourceManager.GetString("REPORTING_HEADER", resourceCulture);
            }
        }
        
        public static string REPORTING_INCLUDESYNCEVENTS {
            get {
                return ResourceManager.GetString("REPORTING_INCLUDESYNCEVENTS", resourceCulture);
            }
        }
        
        public static string REPORTING_ORDERBY {
            get {
                return ResourceManager.GetString("REPORTING_ORDERBY", resourceCulture);
            }
        }
        
        public static string REPORTING_REPORTFORMAT {
            get {
                return ResourceManager.GetString("REPORTING_REPORTFORMAT", resourceCulture);
            }
        }
        
        public static string REPORTING_REPORTPARAMS {
            get {
                return ResourceManager.GetString("REPORTING_REPORTPARAMS", resourceCulture);
            }
        }
        
        public static string REPORTING_REPORTTYPE {
            get {
                return ResourceManager.GetString("REPORTING_REPORTTYPE", resourceCulture);
            }
        }
        
        public static string REPORTING_SELECT {
            get {
                return ResourceManager.GetString("REPORTING_SELECT", resourceCulture);
            }
        }
        
        public static string REPORTING_SELECTION {
            get {
                return ResourceManager.GetString("REPORTING_SELECTION", resourceCulture);
            }
        }
        
        public static string REPORTING_STARTDATE {
            get {
                return ResourceManager.GetString("REPORTING_STARTDATE", resourceCulture);
            }
        }
        
        public static string REPORTING_STARTTIME {
            get {
                return ResourceManager.GetString("REPORTING_STARTTIME", resourceCulture);
            }
        }
        
        public static string REPORTORDERBY_BUSNAME_REVERSETIME {
            get {
                return ResourceManager.GetString("REPORTORDERBY_BUSNAME_REVERSETIME", resourceCulture);
            }
        }
        
        public static string REPORTORDERBY_BUSNAME_TIME {
            get {
                return ResourceManager.GetString("REPORTORDERBY_BUSNAME_TIME", resourceCulture);
            }
        }
        
        public static string REPORTORDERBY_ONBOARDNAME_REVERSETIME {
            get {
                return ResourceManager.GetString("REPORTORDERBY_ONBOARDNAME_REVERSETIME", resourceCulture);
            }
        }
        
        public static string REPORTORDERBY_ONBOARDNAME_TIME {
            get {
                return ResourceManager.GetString("REPORTORDERBY_ONBOARDNAME_TIME", resourceCulture);
            }
        }
        
        public static string REPORTTYPE_AUDITS {
            get {
                return ResourceManager.GetString("REPORTTYPE_AUDITS", resourceCulture);
            }
        }
        
        public static string REPORTTYPE_BUSACCESSCONTROL {
            get {
                return ResourceManager.GetString("REPORTTYPE_BUSACCESSCONTROL", resourceCulture);
            }
        }
        
        public static string REPORTTYPE_OPERATIONALEFFICIENCY {
            get {
                return ResourceManager.GetString("REPORTTYPE_OPERATIONALEFFICIENCY", resourceCulture);
            }
        }
        
        public static string REPORTTYPE_OPERATIONALSTATUS {
            get {
                return ResourceManager.GetString("REPORTTYPE_OPERATIONALSTATUS", resourceCulture);
            }
        }
        
        public static string REPORTTYPE_SYSTEMEVENTS {
            get {
                return ResourceManager.GetString("REPORTTYPE_SYSTEMEVENTS", resourceCulture);
            }
        }
        
        public static string RTP_HTTP_TRANSPORT {
            get {
                return ResourceManager.GetString("RTP_HTTP_TRANSPORT", resourceCulture);
            }
        }
        
        public static string RTP_RTMP_TRANSPORT {
            get {
                return ResourceManager.GetString("RTP_RTMP_TRANSPORT", resourceCulture);
            }
        }
        
        public static string RTP_RTSP_TRANSPORT {
            get {
                return ResourceManager.GetString("RTP_RTSP_TRANSPORT", resourceCulture);
            }
        }
        
        public static string RTP_TCP_TRANSPORT {
            get {
                return ResourceManager.GetString("RTP_TCP_TRANSPORT", resourceCulture);
            }
        }
        
        public static string RTP_UDP_TRANSPORT {
            get {
                return ResourceManager.GetString("RTP_UDP_TRANSPORT", resourceCulture);
            }
        }
        
        public static string SECONDARY_MAIL_SERVER {
            get {
                return ResourceManager.GetString("SECONDARY_MAIL_SERVER", resourceCulture);
            }
        }
        
        public static string SECONDARY_MAIL_SERVER_ENCRYPTED {
            get {
                return ResourceManager.GetString("SECONDARY_MAIL_SERVER_ENCRYPTED", resourceCulture);
            }
        }
        
        public static string SEQUENCE_NAME_X {
            get {
                return ResourceManager.GetString("SEQUENCE_NAME_X", resourceCulture);
            }
        }
        
        public static string SEQUENCE_X {
            get {
                return ResourceManager.GetString("SEQUENCE_X", resourceCulture);
            }
        }
        
        public static string SEQUENCE_X_NAME {
            get {
                return ResourceManager.GetString("SEQUENCE_X_NAME", resourceCulture);
            }
        }
        
        public static string SERIAL_MODE_RS232 {
            get {
                return ResourceManager.GetString("SERIAL_MODE_RS232", resourceCulture);
            }
        }
        
        public static string SERIAL_MODE_RS422 {
            get {
                return ResourceManager.GetString("SERIAL_MODE_RS422", resourceCulture);
            }
        }
        
        public static string SERIAL_MODE_RS485_2 {
            get {
                return ResourceManager.GetString("SERIAL_MODE_RS485_2", resourceCulture);
            }
        }
        
        public static string SERIAL_MODE_RS485_4 {
            get {
                return ResourceManager.GetString("SERIAL_MODE_RS485_4", resourceCulture);
            }
        }
        
        public static string SERIAL_PARITY_EVEN {
            get {
                return ResourceManager.GetString("SERIAL_PARITY_EVEN", resourceCulture);
            }
        }
        
        public static string SERIAL_PARITY_MARK {
            get {
                return ResourceManager.GetString("SERIAL_PARITY_MARK", resourceCulture);
            }
        }
        
        public static string SERIAL_PARITY_NONE {
            get {
                return ResourceManager.GetString("SERIAL_PARITY_NONE", resourceCulture);
            }
        }
        
        public static string SERIAL_PARITY_ODD {
            get {
                return ResourceManager.GetString("SERIAL_PARITY_ODD", resourceCulture);
            }
        }
        
        public static string SERIAL_PARITY_SPACE {
            get {
                return ResourceManager.GetString("SERIAL_PARITY_SPACE", resourceCulture);
            }
        }
        
        public static string SHOW_DETAILS {
            get {
                return ResourceManager.GetString("SHOW_DETAILS", resourceCulture);
            }
        }
        
        public static string SNMP_AUTHMETHOD_MD5 {
            get {
                return ResourceManager.GetString("SNMP_AUTHMETHOD_MD5", resourceCulture);
            }
        }
        
        public static string SNMP_AUTHMETHOD_NONE {
            get {
                return ResourceManager.GetString("SNMP_AUTHMETHOD_NONE", resourceCulture);
            }
        }
        
        public static string SNMP_AUTHMETHOD_SHA1 {
            get {
                return ResourceManager.GetString("SNMP_AUTHMETHOD_SHA1", resourceCulture);
            }
        }
        
        public static string SNMP_PRIVACYMETHOD_AES {
            get {
                return ResourceManager.GetString("SNMP_PRIVACYMETHOD_AES", resourceCulture);
            }
        }
        
        public static string SNMP_PRIVACYMETHOD_DES {
            get {
                return ResourceManager.GetString("SNMP_PRIVACYMETHOD_DES", resourceCulture);
            }
        }
        
        public static string SNMP_PRIVACYMETHOD_NONE {
            get {
                return ResourceManager.GetString("SNMP_PRIVACYMETHOD_NONE", resourceCulture);
            }
        }
        
        public static string STATUS_HEADER {
            get {
                return ResourceManager.GetString("STATUS_HEADER", resourceCulture);
            }
        }
        
        public static string STATUS_NOT_COMPLETED {
            get {
                return ResourceManager.GetString("STATUS_NOT_COMPLETED", resourceCulture);
            }
        }
        
        public static string STATUS_READY {
            get {
                return ResourceManager.GetString("STATUS_READY", resourceCulture);
            }
        }
        
        public static string STATUS_TITLE {
            get {
                return ResourceManager.GetString("STATUS_TITLE", resourceCulture);
            }
        }
        
        public static string STORAGE_OPERATION_FAILURE {
            get {
                return ResourceManager.GetString("STORAGE_OPERATION_FAILURE", resourceCulture);
            }
        }
        
        public static string STORAGE_OPERATION_SUCCESS {
            get {
                return ResourceManager.GetString("STORAGE_OPERATION_SUCCESS", resourceCulture);
            }
        }
        
        public static string STORAGE_TYPE_CDROM {
            get {
                return ResourceManager.GetString("STORAGE_TYPE_CDROM", resourceCulture);
            }
        }
        
        public static string STORAGE_TYPE_FIXED {
            get {
                return ResourceManager.GetString("STORAGE_TYPE_FIXED", resourceCulture);
            }
        }
        
        public static string STORAGE_TYPE_NETWORK {
            get {
                return ResourceManager.GetString("STORAGE_TYPE_NETWORK", resourceCulture);
            }
        }
        
        public static string STORAGE_TYPE_REMOVABLE {
            get {
                return ResourceManager.GetString("STORAGE_TYPE_REMOVABLE", resourceCulture);
            }
        }
        
        public static string STORAGE_TYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("STORAGE_TYPE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_ARM {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_ARM", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_ARM_HELPER {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_ARM_HELPER", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_CONFIRM_PASSWORD {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_CONFIRM_PASSWORD", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_DEARM {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_DEARM", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_LABEL {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_LABEL", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_PASSWORD {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_PASSWORD", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_PASSWORD_ERROR {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_PASSWORD_ERROR", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_PASSWORD_MISSMATCH {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_PASSWORD_MISSMATCH", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_RECOVER {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_RECOVER", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_STATE {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_STATE", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_STATE_ARMED {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_STATE_ARMED", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_STATE_NORMAL {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_STATE_NORMAL", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_STATE_TRIGGERED {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_STATE_TRIGGERED", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_STATE_UNKNOWN {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_STATE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_TRIGGER {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_TRIGGER", resourceCulture);
            }
        }
        
        public static string SYSTEM_RENDERUSELESS_TRIGGER_CONFIRM {
            get {
                return ResourceManager.GetString("SYSTEM_RENDERUSELESS_TRIGGER_CONFIRM", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_CONNECTED {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_CONNECTED", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_ERROR {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_ERROR", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_NOTSAVED {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_NOTSAVED", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_ALTETIX {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_ALTETIX", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_TESTING {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_TESTING", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_TIMEOUT {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_TIMEOUT", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_UNAUTHORIZED", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_UNKNOWN {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_UNKNOWN", resourceCulture);
            }
        }
        
        public static string TESTDATASOURCECONNECTION_RESULT_URINOTFOUND {
            get {
                return ResourceManager.GetString("TESTDATASOURCECONNECTION_RESULT_URINOTFOUND", resourceCulture);
            }
        }
        
        public static string TILE_X {
            get {
                return ResourceManager.GetString("TILE_X", resourceCulture);
            }
        }
        
        public static string TO {
            get {
                return ResourceManager.GetString("TO", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_CLOSE {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_CLOSE", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_CONNECTING {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_CONNECTING", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_DEFAULT_CREDENTIALS {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_DEFAULT_CREDENTIALS", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_IN_PROGRESS {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_MULTICAST {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_MULTICAST", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_PASSWORD {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_PASSWORD", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_SHOWCREDENTIALS {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_SHOWCREDENTIALS", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_START {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_START", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_STATE_ADDED {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_STATE_ADDED", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_STATE_NEW {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_STATE_NEW", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_TYPE {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_TYPE", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_UNICAST {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_UNICAST", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_USERNAME {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_USERNAME", resourceCulture);
            }
        }
        
        public static string UNIT_DISCOVERY_VIEW_ALL {
            get {
                return ResourceManager.GetString("UNIT_DISCOVERY_VIEW_ALL", resourceCulture);
            }
        }
        
        public static string USER_ROLE_ADMIN {
            get {
                return ResourceManager.GetString("USER_ROLE_ADMIN", resourceCulture);
            }
        }
        
        public static string USER_ROLE_POWERUSER {
            get {
                return ResourceManager.GetString("USER_ROLE_POWERUSER", resourceCulture);
            }
        }
        
        public static string USER_ROLE_SUPERUSER {
            get {
                return ResourceManager.GetString("USER_ROLE_SUPERUSER", resourceCulture);
            }
        }
        
        public static string USER_ROLE_USER {
            get {
                return ResourceManager.GetString("USER_ROLE_USER", resourceCulture);
            }
        }
        
        public static string VBR_AGGRESSIVE {
            get {
                return ResourceManager.GetString("VBR_AGGRESSIVE", resourceCulture);
            }
        }
        
        public static string VBR_CONSERVATIVE {
            get {
                return ResourceManager.GetString("VBR_CONSERVATIVE", resourceCulture);
            }
        }
        
        public static string VBR_DISABLED {
            get {
                return ResourceManager.GetString("VBR_DISABLED", resourceCulture);
            }
        }
        
        public static string VBR_MODERATE {
            get {
                return ResourceManager.GetString("VBR_MODERATE", resourceCulture);
            }
        }
        
        public static string VIDEODEC_STARVE_BACKGROUND {
            get {
                return ResourceManager.GetString("VIDEODEC_STARVE_BACKGROUND", resourceCulture);
            }
        }
        
        public static string VIDEODEC_STARVE_LASTIMAGE {
            get {
                return ResourceManager.GetString("VIDEODEC_STARVE_LASTIMAGE", resourceCulture);
            }
        }
        
        public static string VIDEOOUT_BGCOLOR_BLACK {
            get {
                return ResourceManager.GetString("VIDEOOUT_BGCOLOR_BLACK", resourceCulture);
            }
        }
        
        public static string VIDEOOUT_BGCOLOR_BLUE {
            get {
                return ResourceManager.GetString("VIDEOOUT_BGCOLOR_BLUE", resourceCulture);
            }
        }
        
        public static string VIDEOOUT_BGCOLOR_GRAY {
            get {
                return ResourceManager.GetString("VIDEOOUT_BGCOLOR_GRAY", resourceCulture);
            }
        }
        
        public static string VIDEOOUT_BGCOLOR_WHITE {
            get {
                return ResourceManager.GetString("VIDEOOUT_BGCOLOR_WHITE", resourceCulture);
            }
        }
        
        public static string VIDEOOUT_LAYOUT_1X1 {
            get {
                return ResourceManager.GetString("VIDEOOUT_LAYOUT_1X1", resourceCulture);
            }
        }
        
        public static string VIDEOOUT_LAYOUT_2X2 {
            get {
                return ResourceManager.GetString("VIDEOOUT_LAYOUT_2X2", resourceCulture);
            }
        }
        
        public static string VIDEOOUT_LAYOUT_SEQUENCE {
            get {
                return ResourceManager.GetString("VIDEOOUT_LAYOUT_SEQUENCE", resourceCulture);
            }
        }
        
        public static string VIDEO_BOARD0_INPUTX {
            get {
                return ResourceManager.GetString("VIDEO_BOARD0_INPUTX", resourceCulture);
            }
        }
        
        public static string VIDEO_BOARD0_OUTPUTX {
            get {
                return ResourceManager.GetString("VIDEO_BOARD0_OUTPUTX", resourceCulture);
            }
        }
        
        public static string VIDEO_BOARDY_INPUTX {
            get {
                return ResourceManager.GetString("VIDEO_BOARDY_INPUTX", resourceCulture);
            }
        }
        
        public static string VIDEO_BOARDY_OUTPUTX {
            get {
                return ResourceManager.GetString("VIDEO_BOARDY_OUTPUTX", resourceCulture);
            }
        }
        
        public static string VIDEO_INPUT_NONE {
            get {
                return ResourceManager.GetString("VIDEO_INPUT_NONE", resourceCulture);
            }
        }
        
        public static string VIDEO_OUTPUT_NONE {
            get {
                return ResourceManager.GetString("VIDEO_OUTPUT_NONE", resourceCulture);
            }
        }
        
        public static string VIDEO_RATECONTROL_CONSTANT {
            get {
                return ResourceManager.GetString("VIDEO_RATECONTROL_CONSTANT", resourceCulture);
            }
        }
        
        public static string VIDEO_RATECONTROL_FIXEDQUALITY {
            get {
                return ResourceManager.GetString("VIDEO_RATECONTROL_FIXEDQUALITY", resourceCulture);
            }
        }
        
        public static string VIDEO_RATECONTROL_VARIABLE {
            get {
                return ResourceManager.GetString("VIDEO_RATECONTROL_VARIABLE", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_AUTO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_AUTO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_IR1 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_IR1", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_IR2 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_IR2", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR1 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR1", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR2 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR2", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR3 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR3", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_BRIGHT {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_BRIGHT", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_EXPOSURE {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_EXPOSURE", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_GAIN {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_GAIN", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_IRIS {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_IRIS", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_MANUAL {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_MANUAL", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_AUTO_EXPOSURE_SHUTTER {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_AUTO_EXPOSURE_SHUTTER", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_ARTIC {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_ARTIC", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_BLACK_HOT {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_BLACK_HOT", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_GLOBOW {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_GLOBOW", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_GRADEFIRE {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_GRADEFIRE", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_HOTTEST {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_HOTTEST", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_IRONBOW {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_IRONBOW", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_LAVA {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_LAVA", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_RAINBOW {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_RAINBOW", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_RAINBOW_HC {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_RAINBOW_HC", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_COLOR_LUT_WHITE_HOT {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_COLOR_LUT_WHITE_HOT", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DAYNIGHTMODE_DAY {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DAYNIGHTMODE_DAY", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DAYNIGHTMODE_NIGHT {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DAYNIGHTMODE_NIGHT", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_AUTO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_AUTO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_HIGH {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_HIGH", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_LEVEL1 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_LEVEL1", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_LEVEL2 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_LEVEL2", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_LEVEL3 {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_LEVEL3", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_LOW {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_LOW", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_MID {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_MID", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_DEFOG_OFF {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_DEFOG_OFF", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_LENS_DC_AUTO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_LENS_DC_AUTO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_LENS_MANUAL {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_LENS_MANUAL", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_MIRROR_BOTH {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_MIRROR_BOTH", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_MIRROR_HORIZONTAL {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_MIRROR_HORIZONTAL", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_MIRROR_NONE {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_MIRROR_NONE", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_MIRROR_VERTICAL {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_MIRROR_VERTICAL", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WD_VE_ON {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WD_VE_ON", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_ATW {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_ATW", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_AUTO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_AUTO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_CLEAR_SKY {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_CLEAR_SKY", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_CLOUDY_SKY {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_CLOUDY_SKY", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_DAYLIGHT_FLUO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_DAYLIGHT_FLUO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_INDOOR {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_INDOOR", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_LIGHTBULB_FLUO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_LIGHTBULB_FLUO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_LIGHT_BULB {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_LIGHT_BULB", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_MANUAL {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_MANUAL", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_MERCURY {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_MERCURY", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_NEUTRAL_FLUO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_NEUTRAL_FLUO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_OUTDOOR {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_OUTDOOR", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_OUTDOOR_AUTO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_OUTDOOR_AUTO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_SODIUM {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_SODIUM", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_SODIUM_AUTO {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_SODIUM_AUTO", resourceCulture);
            }
        }
        
        public static string VIDEO_SENSOR_WHITE_BALANCE_TRIGGER {
            get {
                return ResourceManager.GetString("VIDEO_SENSOR_WHITE_BALANCE_TRIGGER", resourceCulture);
            }
        }
        
        public static string VID_ENCODERS_H264_1 {
            get {
                return ResourceManager.GetString("VID_ENCODERS_H264_1", resourceCulture);
            }
        }
        
        public static string VID_ENCODERS_H264_2 {
            get {
                return ResourceManager.GetString("VID_ENCODERS_H264_2", resourceCulture);
            }
        }
        
        public static string VID_ENCODERS_MJPEG_1 {
            get {
                return ResourceManager.GetString("VID_ENCODERS_MJPEG_1", resourceCulture);
            }
        }
        
        public static string VIEW_NAME_X {
            get {
                return ResourceManager.GetString("VIEW_NAME_X", resourceCulture);
            }
        }
        
        public static string VIEW_X {
            get {
                return ResourceManager.GetString("VIEW_X", resourceCulture);
            }
        }
        
        public static string VINTEXT_COLOR_DARK_ON_GRAY {
            get {
                return ResourceManager.GetString("VINTEXT_COLOR_DARK_ON_GRAY", resourceCulture);
            }
        }
        
        public static string VINTEXT_COLOR_LIGHT_ON_GRAY {
            get {
                return ResourceManager.GetString("VINTEXT_COLOR_LIGHT_ON_GRAY", resourceCulture);
            }
        }
        
        public static string VINTEXT_SIZE_LARGE {
            get {
                return ResourceManager.GetString("VINTEXT_SIZE_LARGE", resourceCulture);
            }
        }
        
        public static string VINTEXT_SIZE_MEDIUM {
            get {
                return ResourceManager.GetString("VINTEXT_SIZE_MEDIUM", resourceCulture);
            }
        }
        
        public static string VINTEXT_SIZE_SMALL {
            get {
                return ResourceManager.GetString("VINTEXT_SIZE_SMALL", resourceCulture);
            }
        }
        
        public static string VIN_ANALOG_CONNECTOR_COMPONENT {
            get {
                return ResourceManager.GetString("VIN_ANALOG_CONNECTOR_COMPONENT", resourceCulture);
            }
        }
        
        public static string VIN_ANALOG_CONNECTOR_CVBS {
            get {
                return ResourceManager.GetString("VIN_ANALOG_CONNECTOR_CVBS", resourceCulture);
            }
        }
        
        public static string VIN_ANALOG_CONNECTOR_SVIDEO {
            get {
                return ResourceManager.GetString("VIN_ANALOG_CONNECTOR_SVIDEO", resourceCulture);
            }
        }
        
        public static string VIN_NOISE_REDUCTION_2D {
            get {
                return ResourceManager.GetString("VIN_NOISE_REDUCTION_2D", resourceCulture);
            }
        }
        
        public static string VIN_NOISE_REDUCTION_3D {
            get {
                return ResourceManager.GetString("VIN_NOISE_REDUCTION_3D", resourceCulture);
            }
        }
        
        public static string VIN_NOISE_REDUCTION_BLEND {
            get {
                return ResourceManager.GetString("VIN_NOISE_REDUCTION_BLEND", resourceCulture);
            }
        }
        
        public static string VIN_NOISE_REDUCTION_NONE {
            get {
                return ResourceManager.GetString("VIN_NOISE_REDUCTION_NONE", resourceCulture);
            }
        }
        
        public static string VIN_NOISE_REDUCTION_STRONG {
            get {
                return ResourceManager.GetString("VIN_NOISE_REDUCTION_STRONG", resourceCulture);
            }
        }
        
        public static string VIN_WIDESCREEN_CROP {
            get {
                return ResourceManager.GetString("VIN_WIDESCREEN_CROP", resourceCulture);
            }
        }
        
        public static string VIN_WIDESCREEN_STRETCH {
            get {
                return ResourceManager.GetString("VIN_WIDESCREEN_STRETCH", resourceCulture);
            }
        }
        
        public static string VMS {
            get {
                return ResourceManager.GetString("VMS", resourceCulture);
            }
        }
        
        public static string VMSCLIENT {
            get {
                return ResourceManager.GetString("VMSCLIENT", resourceCulture);
            }
        }
        
        public static string WARNING_DEVICE_REBOOT {
            get {
                return ResourceManager.GetString("WARNING_DEVICE_REBOOT", resourceCulture);
            }
        }
        
        public static string WIZARD_CANCEL {
            get {
                return ResourceManager.GetString("WIZARD_CANCEL", resourceCulture);
            }
        }
        
        public static string WIZARD_FINISH {
            get {
                return ResourceManager.GetString("WIZARD_FINISH", resourceCulture);
            }
        }
        
        public static string WIZARD_NEXT {
            get {
                return ResourceManager.GetString("WIZARD_NEXT", resourceCulture);
            }
        }
        
        public static string WIZARD_PREVIOUS {
            get {
                return ResourceManager.GetString("WIZARD_PREVIOUS", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
