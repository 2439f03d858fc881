namespace SilverIon.Resources {
    public partial class Strings {
        
        public static string HEALTHCHECK_ERROR_HIGH_CPU {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_HIGH_CPU", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_INIT {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_INIT", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_INTERNAL {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_INTERNAL", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_INVALIDDATAFORMAT {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_INVALIDDATAFORMAT", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_JAUS_NO_SUBSYSTEM {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_JAUS_NO_SUBSYSTEM", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_OPENFAILED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_OPENFAILED", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_PORTCONFLICT {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_PORTCONFLICT", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_PTZ_FAULTY {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_PTZ_FAULTY", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_PTZNOTCONNECTED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_PTZNOTCONNECTED", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_RENDERED_USELESS {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_RENDERED_USELESS", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_SERVICESTARTING {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_SERVICESTARTING", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_SERVICESTOPPED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_SERVICESTOPPED", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_SVCNOTFOUND {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_SVCNOTFOUND", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_SYSTEMDISKFILLED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_SYSTEMDISKFILLED", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_UNKNOWN {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_UNKNOWN", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_UPDATE_BOOTLOADER {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_UPDATE_BOOTLOADER", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_QUERYING {
            get {
                return ResourceManager.GetString("HEALTHCHECK_QUERYING", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_STATUS_ALLOK {
            get {
                return ResourceManager.GetString("HEALTHCHECK_STATUS_ALLOK", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_STATUS_CRITICAL {
            get {
                return ResourceManager.GetString("HEALTHCHECK_STATUS_CRITICAL", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_STATUS_DEGRADED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_STATUS_DEGRADED", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_STATUS_HEALTHY {
            get {
                return ResourceManager.GetString("HEALTHCHECK_STATUS_HEALTHY", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_STATUS_STOPPED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_STATUS_STOPPED", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_STATUS_UNKNOWN {
            get {
                return ResourceManager.GetString("HEALTHCHECK_STATUS_UNKNOWN", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_TITLE {
            get {
                return ResourceManager.GetString("HEALTHCHECK_TITLE", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_VIEWALL {
            get {
                return ResourceManager.GetString("HEALTHCHECK_VIEWALL", resourceCulture);
            }
        }
        
        public static string HIDE_DETAILS {
            get {
                return ResourceManager.GetString("HIDE_DETAILS", resourceCulture);
            }
        }
        
        public static string HIK_ONVIF_ANALYTICS {
            get {
                return ResourceManager.GetString("HIK_ONVIF_ANALYTICS", resourceCulture);
            }
        }
        
        public static string HINT_HIDE {
            get {
                return ResourceManager.GetString("HINT_HIDE", resourceCulture);
            }
        }
        
        public static string HINT_SHOW {
            get {
                return ResourceManager.GetString("HINT_SHOW", resourceCulture);
            }
        }
        
        public static string HW_STATUS_TITLE {
            get {
                return ResourceManager.GetString("HW_STATUS_TITLE", resourceCulture);
            }
        }
        
        public static string INFO_BOX_CPU {
            get {
                return ResourceManager.GetString("INFO_BOX_CPU", resourceCulture);
            }
        }
        
        public static string INFO_BOX_PRODTYPE {
            get {
                return ResourceManager.GetString("INFO_BOX_PRODTYPE", resourceCulture);
            }
        }
        
        public static string INFO_BOX_TITLE {
            get {
                return ResourceManager.GetString("INFO_BOX_TITLE", resourceCulture);
            }
        }
        
        public static string INFO_BOX_UPTIME {
            get {
                return ResourceManager.GetString("INFO_BOX_UPTIME", resourceCulture);
            }
        }
        
        public static string INFO_BOX_USER {
            get {
                return ResourceManager.GetString("INFO_BOX_USER", resourceCulture);
            }
        }
        
        public static string INFO_BOX_VERSION {
            get {
                return ResourceManager.GetString("INFO_BOX_VERSION", resourceCulture);
            }
        }
        
        public static string INSTALLER_LOCATION {
            get {
                return ResourceManager.GetString("INSTALLER_LOCATION", resourceCulture);
            }
        }
        
        public static string IO_BOARD0_INPUT1 {
            get {
                return ResourceManager.GetString("IO_BOARD0_INPUT1", resourceCulture);
            }
        }
        
        public static string IO_BOARD0_INPUT2 {
            get {
                return ResourceManager.GetString("IO_BOARD0_INPUT2", resourceCulture);
            }
        }
        
        public static string IO_BOARD0_INPUT3 {
            get {
                return ResourceManager.GetString("IO_BOARD0_INPUT3", resourceCulture);
            }
        }
        
        public static string IO_BOARD0_INPUT4 {
            get {
                return ResourceManager.GetString("IO_BOARD0_INPUT4", resourceCulture);
            }
        }
        
        public static string IO_BOARD1_INPUT1 {
            get {
                return ResourceManager.GetString("IO_BOARD1_INPUT1", resourceCulture);
            }
        }
        
        public static string IO_BOARD1_INPUT2 {
            get {
                return ResourceManager.GetString("IO_BOARD1_INPUT2", resourceCulture);
            }
        }
        
        public static string IO_BOARD1_INPUT3 {
            get {
                return ResourceManager.GetString("IO_BOARD1_INPUT3", resourceCulture);
            }
        }
        
        public static string IO_BOARD1_INPUT4 {
            get {
                return ResourceManager.GetString("IO_BOARD1_INPUT4", resourceCulture);
            }
        }
        
        public static string IO_BOARD2_INPUT1 {
            get {
                return ResourceManager.GetString("IO_BOARD2_INPUT1", resourceCulture);
            }
        }
        
        public static string IO_BOARD2_INPUT2 {
            get {
                return ResourceManager.GetString("IO_BOARD2_INPUT2", resourceCulture);
            }
        }
        
        public static string IO_BOARD2_INPUT3 {
            get {
                return ResourceManager.GetString("IO_BOARD2_INPUT3", resourceCulture);
            }
        }
        
        public static string IO_BOARD2_INPUT4 {
            get {
                return ResourceManager.GetString("IO_BOARD2_INPUT4", resourceCulture);
            }
        }
        
        public static string IO_BOARD3_INPUT1 {
            get {
                return ResourceManager.GetString("IO_BOARD3_INPUT1", resourceCulture);
            }
        }
        
        public static string IO_BOARD3_INPUT2 {
            get {
                return ResourceManager.GetString("IO_BOARD3_INPUT2", resourceCulture);
            }
        }
        
        public static string IO_BOARD3_INPUT3 {
            get {
                return ResourceManager.GetString("IO_BOARD3_INPUT3", resourceCulture);
            }
        }
        
        public static string IO_BOARD3_INPUT4 {
            get {
                return ResourceManager.GetString("IO_BOARD3_INPUT4", resourceCulture);
            }
        }
        
        public static string IO_BOARD4_INPUT1 {
            get {
                return ResourceManager.GetString("IO_BOARD4_INPUT1", resourceCulture);
            }
        }
        
        public static string IO_BOARD4_INPUT2 {
            get {
                return ResourceManager.GetString("IO_BOARD4_INPUT2", resourceCulture);
            }
        }
        
        public static string IO_BOARD4_INPUT3 {
            get {
                return ResourceManager.GetString("IO_BOARD4_INPUT3", resourceCulture);
            }
        }
        
        public static string IO_BOARD4_INPUT4 {
            get {
                return ResourceManager.GetString("IO_BOARD4_INPUT4", resourceCulture);
            }
        }
        
        public static string IO_BOARDX_INPUTX {
            get {
                return ResourceManager.GetString("IO_BOARDX_INPUTX", resourceCulture);
            }
        }
        
        public static string IO_HEADER {
            get {
                return ResourceManager.GetString("IO_HEADER", resourceCulture);
            }
        }
        
        public static string IO_IN {
            get {
                return ResourceManager.GetString("IO_IN", resourceCulture);
            }
        }
        
        public static string IO_OUT {
            get {
                return ResourceManager.GetString("IO_OUT", resourceCulture);
            }
        }
        
        public static string IO_STATE_OFF {
            get {
                return ResourceManager.GetString("IO_STATE_OFF", resourceCulture);
            }
        }
        
        public static string IO_STATE_ON {
            get {
                return ResourceManager.GetString("IO_STATE_ON", resourceCulture);
            }
        }
        
        public static string IOSTATE_CLICK_HINT {
            get {
                return ResourceManager.GetString("IOSTATE_CLICK_HINT", resourceCulture);
            }
        }
        
        public static string IOSTATUS_CLOSED {
            get {
                return ResourceManager.GetString("IOSTATUS_CLOSED", resourceCulture);
            }
        }
        
        public static string IOSTATUS_OFF {
            get {
                return ResourceManager.GetString("IOSTATUS_OFF", resourceCulture);
            }
        }
        
        public static string IOSTATUS_ON {
            get {
                return ResourceManager.GetString("IOSTATUS_ON", resourceCulture);
            }
        }
        
        public static string IOSTATUS_OPEN {
            get {
                return ResourceManager.GetString("IOSTATUS_OPEN", resourceCulture);
            }
        }
        
        public static string IVE_MARKING_DEFAULT_CEILING {
            get {
                return ResourceManager.GetString("IVE_MARKING_DEFAULT_CEILING", resourceCulture);
            }
        }
        
        public static string IVE_MARKING_DEFAULT_TABLE_TOP {
            get {
                return ResourceManager.GetString("IVE_MARKING_DEFAULT_TABLE_TOP", resourceCulture);
            }
        }
        
        public static string IVE_MARKING_DEFAULT_WALL {
            get {
                return ResourceManager.GetString("IVE_MARKING_DEFAULT_WALL", resourceCulture);
            }
        }
        
        public static string JAUS_MODES_AEODRS {
            get {
                return ResourceManager.GetString("JAUS_MODES_AEODRS", resourceCulture);
            }
        }
        
        public static string JAUS_MODES_IOP_MERGE {
            get {
                return ResourceManager.GetString("JAUS_MODES_IOP_MERGE", resourceCulture);
            }
        }
        
        public static string JAUS_MODES_IOP_SEPARATE {
            get {
                return ResourceManager.GetString("JAUS_MODES_IOP_SEPARATE", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_ENCODER {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_ENCODER", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_EXCEPTION {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_EXCEPTION", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_FTPSTATUSCODE {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_FTPSTATUSCODE", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_JPEGENCODERNOTENABLED {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_JPEGENCODERNOTENABLED", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_JPEGFRAMENOTAVAIL {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_JPEGFRAMENOTAVAIL", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_LOGINFAILED {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_LOGINFAILED", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_NOVIDEOINPUT {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_NOVIDEOINPUT", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_OPTIMIZED {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_OPTIMIZED", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_PATHNOTFOUND {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_PATHNOTFOUND", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_SERVERNOTFOUND {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_SERVERNOTFOUND", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_SUCCESS {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_SUCCESS", resourceCulture);
            }
        }
        
        public static string JPEGUPLOAD_TRIGGERED {
            get {
                return ResourceManager.GetString("JPEGUPLOAD_TRIGGERED", resourceCulture);
            }
        }
        
        public static string KEYSCAN_IMPORT_FORMATHINT {
            get {
                return ResourceManager.GetString("KEYSCAN_IMPORT_FORMATHINT", resourceCulture);
            }
        }
        
        public static string KEYSCAN_IMPORT_HINT {
            get {
                return ResourceManager.GetString("KEYSCAN_IMPORT_HINT", resourceCulture);
            }
        }
        
        public static string KEYSCAN_IMPORT_VIEWFORMAT {
            get {
                return ResourceManager.GetString("KEYSCAN_IMPORT_VIEWFORMAT", resourceCulture);
            }
        }
        
        public static string LANG_EN {
            get {
                return ResourceManager.GetString("LANG_EN", resourceCulture);
            }
        }
        
        public static string LANG_FR {
            get {
                return ResourceManager.GetString("LANG_FR", resourceCulture);
            }
        }
        
        public static string LICENSE {
            get {
                return ResourceManager.GetString("LICENSE", resourceCulture);
            }
        }
        
        public static string LICENSE_GET_ACTIVATION_PACKAGE {
            get {
                return ResourceManager.GetString("LICENSE_GET_ACTIVATION_PACKAGE", resourceCulture);
            }
        }
        
        public static string LICENSE_OPTION_CAMERA {
            get {
                return ResourceManager.GetString("LICENSE_OPTION_CAMERA", resourceCulture);
            }
        }
        
        public static string LICENSE_OPTION_GPS {
            get {
                return ResourceManager.GetString("LICENSE_OPTION_GPS", resourceCulture);
            }
        }
        
        public static string LICENSE_SEND_PACKAGE {
            get {
                return ResourceManager.GetString("LICENSE_SEND_PACKAGE", resourceCulture);
            }
        }
        
        public static string LICENSE_STATUS {
            get {
                return ResourceManager.GetString("LICENSE_STATUS", resourceCulture);
            }
        }
        
        public static string LICENSE_STATUS_INVALID {
            get {
                return ResourceManager.GetString("LICENSE_STATUS_INVALID", resourceCulture);
            }
        }
        
        public static string LICENSE_STATUS_NO_LICENSE {
            get {
                return ResourceManager.GetString("LICENSE_STATUS_NO_LICENSE", resourceCulture);
            }
        }
        
        public static string LICENSE_STATUS_VALID {
            get {
                return ResourceManager.GetString("LICENSE_STATUS_VALID", resourceCulture);
            }
        }
        
        public static string LICENSING_OPTION_DETAILS {
            get {
                return ResourceManager.GetString("LICENSING_OPTION_DETAILS", resourceCulture);
            }
        }
        
        public static string LIVE_VIDEO_DETAILS {
            get {
                return ResourceManager.GetString("LIVE_VIDEO_DETAILS", resourceCulture);
            }
        }
        
        public static string LIVE_VIEW_H264_PLAYER {
            get {
                return ResourceManager.GetString("LIVE_VIEW_H264_PLAYER", resourceCulture);
            }
        }
        
        public static string LIVE_VIEW_NAVIGATE_TO {
            get {
                return ResourceManager.GetString("LIVE_VIEW_NAVIGATE_TO", resourceCulture);
            }
        }
        
        public static string LIVE_VIEW_SMALLER {
            get {
                return ResourceManager.GetString("LIVE_VIEW_SMALLER", resourceCulture);
            }
        }
        
        public static string LOGIN_HEADER {
            get {
                return ResourceManager.GetString("LOGIN_HEADER", resourceCulture);
            }
        }
        
        public static string MAIL_SERVER_CUSTOM {
            get {
                return ResourceManager.GetString("MAIL_SERVER_CUSTOM", resourceCulture);
            }
        }
        
        public static string MAIL_SERVER_GMAIL {
            get {
                return ResourceManager.GetString("MAIL_SERVER_GMAIL", resourceCulture);
            }
        }
        
        public static string MAIL_SERVER_HOTMAIL {
            get {
                return ResourceManager.GetString("MAIL_SERVER_HOTMAIL", resourceCulture);
            }
        }
        
        public static string MAIL_SERVER_OFFICE365 {
            get {
                return ResourceManager.GetString("MAIL_SERVER_OFFICE365", resourceCulture);
            }
        }
        
        public static string MAIL_SERVER_OUTLOOK {
            get {
                return ResourceManager.GetString("MAIL_SERVER_OUTLOOK", resourceCulture);
            }
        }
        
        public static string MAIL_SERVER_YAHOO {
            get {
                return ResourceManager.GetString("MAIL_SERVER_YAHOO", resourceCulture);
            }
        }
        
        public static string MAIL_SERVER_YAHOOPLUS {
            get {
                return ResourceManager.GetString("MAIL_SERVER_YAHOOPLUS", resourceCulture);
            }
        }
        
        public static string MAINT_CLICK_HERE {
            get {
                return ResourceManager.GetString("MAINT_CLICK_HERE", resourceCulture);
            }
        }
        
        public static string MAINT_HIDE_ERROR_LOG {
            get {
                return ResourceManager.GetString("MAINT_HIDE_ERROR_LOG", resourceCulture);
            }
        }
        
        public static string MAINT_IDENTIFY {
            get {
                return ResourceManager.GetString("MAINT_IDENTIFY", resourceCulture);
            }
        }
        
        public static string MAINT_IDENTIFY_OP {
            get {
                return ResourceManager.GetString("MAINT_IDENTIFY_OP", resourceCulture);
            }
        }
        
        public static string MAINT_OPERATION_SELECT {
            get {
                return ResourceManager.GetString("MAINT_OPERATION_SELECT", resourceCulture);
            }
        }
        
        public static string MAINT_REBOOT {
            get {
                return ResourceManager.GetString("MAINT_REBOOT", resourceCulture);
            }
        }
        
        public static string MAINT_REBOOT_DEVICE {
            get {
                return ResourceManager.GetString("MAINT_REBOOT_DEVICE", resourceCulture);
            }
        }
        
        public static string MAINT_REBOOT_OP {
            get {
                return ResourceManager.GetString("MAINT_REBOOT_OP", resourceCulture);
            }
        }
        
        public static string MAINT_RESET {
            get {
                return ResourceManager.GetString("MAINT_RESET", resourceCulture);
            }
        }
        
        public static string MAINT_RESET_NETWORK {
            get {
                return ResourceManager.GetString("MAINT_RESET_NETWORK", resourceCulture);
            }
        }
        
        public static string MAINT_RESET_OP {
            get {
                return ResourceManager.GetString("MAINT_RESET_OP", resourceCulture);
            }
        }
        
        public static string MAINT_SHOW_ERROR_LOG {
            get {
                return ResourceManager.GetString("MAINT_SHOW_ERROR_LOG", resourceCulture);
            }
        }
        
        public static string MAINT_SYSINFO {
            get {
                return ResourceManager.GetString("MAINT_SYSINFO", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE {
            get {
                return ResourceManager.GetString("MAINT_UPDATE", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE_OP {
            get {
                return ResourceManager.GetString("MAINT_UPDATE_OP", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE_OP_ERROR {
            get {
                return ResourceManager.GetString("MAINT_UPDATE_OP_ERROR", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE_OP_PROGESS {
            get {
                return ResourceManager.GetString("MAINT_UPDATE_OP_PROGESS", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE_OP_START {
            get {
                return ResourceManager.GetString("MAINT_UPDATE_OP_START", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE_OP_SUCCESS {
            get {
                return ResourceManager.GetString("MAINT_UPDATE_OP_SUCCESS", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE_RESULT_ERROR {
            get {
                return ResourceManager.GetString("MAINT_UPDATE_RESULT_ERROR", resourceCulture);
            }
        }
        
        public static string MAINT_UPDATE_RESULT_OK {
            get {
                return ResourceManager.GetString("MAINT_UPDATE_RESULT_OK", resourceCulture);
            }
        }
        
        public static string METADATAGPS_GROOMINGMODE_CHRONOLOGICAL {
            get {
                return ResourceManager.GetString("METADATAGPS_GROOMINGMODE_CHRONOLOGICAL", resourceCulture);
            }
        }
        
        public static string METADATAGPS_GROOMINGMODE_MANUAL {
            get {
                return ResourceManager.GetString("METADATAGPS_GROOMINGMODE_MANUAL", resourceCulture);
            }
        }
        
        public static string METADATAGPS_GROOMINGMODE_RETENTIONTIME {
            get {
                return ResourceManager.GetString("METADATAGPS_GROOMINGMODE_RETENTIONTIME", resourceCulture);
            }
        }
        
        public static string NETIF_AUTH_MODE_OSLOCKED {
            get {
                return ResourceManager.GetString("NETIF_AUTH_MODE_OSLOCKED", resourceCulture);
            }
        }
        
        public static string NETIF_AUTH_MODE_WPA2_E_MSCHAP {
            get {
                return ResourceManager.GetString("NETIF_AUTH_MODE_WPA2_E_MSCHAP", resourceCulture);
            }
        }
        
        public static string NETIF_AUTH_MODE_WPA2_P_AES {
            get {
                return ResourceManager.GetString("NETIF_AUTH_MODE_WPA2_P_AES", resourceCulture);
            }
        }
        
        public static string NETIF_EAP_METHOD_PEAP {
            get {
                return ResourceManager.GetString("NETIF_EAP_METHOD_PEAP", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_DEPEDENCIES {
            get {
                return ResourceManager.GetString("NO_DEPEDENCIES", resourceCulture);
            }
        }
        
        public static string NONE {
            get {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_BOOT {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_BOOT", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_CATEGORY_CAMERA {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_CATEGORY_CAMERA", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_CATEGORY_IO {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_CATEGORY_IO", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_CATEGORY_SYSTEM {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_CATEGORY_SYSTEM", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_CATEGORY_VIDEO {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_CATEGORY_VIDEO", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_DRIVE_ADDED {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_DRIVE_ADDED", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_DRIVE_FAULT {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_DRIVE_FAULT", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_DRIVE_FULL {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_DRIVE_FULL", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_DRIVE_REMOVED {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_DRIVE_REMOVED", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_HIGH_TEMPERATURE {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_HIGH_TEMPERATURE", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_INPUTPIN {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_INPUTPIN", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_INPUTPIN_OFF {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_INPUTPIN_OFF", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_INPUTPIN_ON {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_INPUTPIN_ON", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_LOW_MEMORY {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_LOW_MEMORY", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_LOW_TEMPERATURE {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_LOW_TEMPERATURE", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_MOTION {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_MOTION", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_MOTION_OFF {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_MOTION_OFF", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_MOTION_ON {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_MOTION_ON", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_RECORDER_DISABLED {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_RECORDER_DISABLED", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_SCHEDULE {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_SCHEDULE", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_TAMPERING {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_TAMPERING", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_TEMPERATURE_ERROR {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_TEMPERATURE_ERROR", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_VIDEO_LOSS {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_VIDEO_LOSS", resourceCulture);
            }
        }
        
        public static string NOTIFICATION_TRIGGER_VIDEO_RESTORED {
            get {
                return ResourceManager.GetString("NOTIFICATION_TRIGGER_VIDEO_RESTORED", resourceCulture);
            }
        }
        
        public static string OFF {
            get {
                return ResourceManager.GetString("OFF", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string ON {
            get {
                return ResourceManager.GetString("ON", resourceCulture);
            }
        }
        
        public static string OPERATION_RESULT {
            get {
                return ResourceManager.GetString("OPERATION_RESULT", resourceCulture);
            }
        }
        
        public static string OSD_NAME_X {
            get {
                return ResourceManager.GetString("OSD_NAME_X", resourceCulture);
            }
        }
        
        public static string OSD_NONE {
            get {
                return ResourceManager.GetString("OSD_NONE", resourceCulture);
            }
        }
        
        public static string OSD_X {
            get {
                return ResourceManager.GetString("OSD_X", resourceCulture);
            }
        }
        
        public static string OSD_X_NAME {
            get {
                return ResourceManager.GetString("OSD_X_NAME", resourceCulture);
            }
        }
        
        public static string PACKAGE_LOCATION {
            get {
                return ResourceManager.GetString("PACKAGE_LOCATION", resourceCulture);
            }
        }
        
        public static string PACKAGE_VERSION {
            get {
                return ResourceManager.GetString("PACKAGE_VERSION", resourceCulture);
            }
        }
    }
}
