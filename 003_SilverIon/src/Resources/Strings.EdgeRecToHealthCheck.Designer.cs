namespace SilverIon.Resources {
    public partial class Strings {
        
        public static string EDGEREC_RECMODE_NOTRECORDED {
            get {
                return ResourceManager.GetString("EDGEREC_RECMODE_NOTRECORDED", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECMODE_ONEVENT {
            get {
                return ResourceManager.GetString("EDGEREC_RECMODE_ONEVENT", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDERSTATE_DISABLED {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDERSTATE_DISABLED", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDERSTATE_FULL {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDERSTATE_FULL", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDERSTATE_IDLE {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDERSTATE_IDLE", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDERSTATE_INITIALISING {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDERSTATE_INITIALISING", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDERSTATE_REBUILDING {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDERSTATE_REBUILDING", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDERSTATE_RECORDING {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDERSTATE_RECORDING", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDSTATE_STORAGEERROR {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDSTATE_STORAGEERROR", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDSTATE_STORAGENOTACCESSIBLE {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDSTATE_STORAGENOTACCESSIBLE", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDSTATE_STORAGENOTAVAILABLE {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDSTATE_STORAGENOTAVAILABLE", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDSTATE_STORAGENOTCONFIG {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDSTATE_STORAGENOTCONFIG", resourceCulture);
            }
        }
        
        public static string EDGEREC_RECORDSTATE_STORAGEREADY {
            get {
                return ResourceManager.GetString("EDGEREC_RECORDSTATE_STORAGEREADY", resourceCulture);
            }
        }
        
        public static string ENABLED {
            get {
                return ResourceManager.GetString("ENABLED", resourceCulture);
            }
        }
        
        public static string ERROR {
            get {
                return ResourceManager.GetString("ERROR", resourceCulture);
            }
        }
        
        public static string ERROR_MSG_NO_MORE_LICENSE {
            get {
                return ResourceManager.GetString("ERROR_MSG_NO_MORE_LICENSE", resourceCulture);
            }
        }
        
        public static string ERROR_SILVERLIGHTVERSION {
            get {
                return ResourceManager.GetString("ERROR_SILVERLIGHTVERSION", resourceCulture);
            }
        }
        
        public static string ERROR_SILVERLIGHTVERSION_TITLE {
            get {
                return ResourceManager.GetString("ERROR_SILVERLIGHTVERSION_TITLE", resourceCulture);
            }
        }
        
        public static string ESTIMATED_INSTALL_TIME {
            get {
                return ResourceManager.GetString("ESTIMATED_INSTALL_TIME", resourceCulture);
            }
        }
        
        public static string EXPORT_DATA {
            get {
                return ResourceManager.GetString("EXPORT_DATA", resourceCulture);
            }
        }
        
        public static string EXPORT_GPS_DATA {
            get {
                return ResourceManager.GetString("EXPORT_GPS_DATA", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_ADD {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_ADD", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_BOARD {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_BOARD", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_CONNCLOSED {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_CONNCLOSED", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_CONNECTED {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_CONNECTED", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_CONNECTIONERROR {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_CONNECTIONERROR", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_INITIALIZATIONERROR {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_INITIALIZATIONERROR", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_NOTSTARTED {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_NOTSTARTED", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_NOTSUPP {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_NOTSUPP", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_PROTOCOLERROR {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_PROTOCOLERROR", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_STARTING {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_STARTING", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_SVERROR {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_SVERROR", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_TIMEOUT {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_TIMEOUT", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_UNAUTH {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_UNAUTH", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_CONNSTATUS_UNKNOWN {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_CONNSTATUS_UNKNOWN", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_DELETE {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_DELETE", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_DEVICESTATE {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_DEVICESTATE", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_HEADER {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_HEADER", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_HTTPPORT {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_HTTPPORT", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_IPADDRESS {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_IPADDRESS", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_LISTHEADER {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_LISTHEADER", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_MODEL {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_MODEL", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_NAME {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_NAME", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_NEWDEVICE {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_NEWDEVICE", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PASSWORD {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PASSWORD", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_AXIS {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_AXIS", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_GENERIC {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_GENERIC", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_INTERNAL {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_INTERNAL", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_IONODES {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_IONODES", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_ONVIF {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_ONVIF", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_PSIA {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_PSIA", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTO_RP {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTO_RP", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_PROTOCOL {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_PROTOCOL", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_REFRESH {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_REFRESH", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_RTSPPORT {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_RTSPPORT", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_SAVE {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_SAVE", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_SELECTEDCONFIG {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_SELECTEDCONFIG", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_URI {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_URI", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_USERNAME {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_USERNAME", resourceCulture);
            }
        }
        
        public static string EXTERNALDEVICE_WEB {
            get {
                return ResourceManager.GetString("EXTERNALDEVICE_WEB", resourceCulture);
            }
        }
        
        public static string FEATURE_BOOTIMPACT_TITLE {
            get {
                return ResourceManager.GetString("FEATURE_BOOTIMPACT_TITLE", resourceCulture);
            }
        }
        
        public static string FEATURE_EXPLANATION {
            get {
                return ResourceManager.GetString("FEATURE_EXPLANATION", resourceCulture);
            }
        }
        
        public static string FEATURE_HAS_DEPENDENCY_TITLE {
            get {
                return ResourceManager.GetString("FEATURE_HAS_DEPENDENCY_TITLE", resourceCulture);
            }
        }
        
        public static string FEATURE_REBOOT_TITLE {
            get {
                return ResourceManager.GetString("FEATURE_REBOOT_TITLE", resourceCulture);
            }
        }
        
        public static string FEATURE_REBOOTNOW {
            get {
                return ResourceManager.GetString("FEATURE_REBOOTNOW", resourceCulture);
            }
        }
        
        public static string FEATURE_SAVE {
            get {
                return ResourceManager.GetString("FEATURE_SAVE", resourceCulture);
            }
        }
        
        public static string FEATURE_SUPPORT_TITLE {
            get {
                return ResourceManager.GetString("FEATURE_SUPPORT_TITLE", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_APIGENETEC {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_APIGENETEC", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_APIONVIF {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_APIONVIF", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_APIPSIA {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_APIPSIA", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_AUDIOINP2P {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_AUDIOINP2P", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_IMPACTHIGH {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_IMPACTHIGH", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_IMPACTLOW {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_IMPACTLOW", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_IMPACTMEDIUM {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_IMPACTMEDIUM", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICEAUDIOOUT {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICEAUDIOOUT", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICEINPUTPIN {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICEINPUTPIN", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICEJPEGUPLOAD {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICEJPEGUPLOAD", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICENOTIFICATION {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICENOTIFICATION", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICEOUTPUTRELAY {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICEOUTPUTRELAY", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICEPTZ {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICEPTZ", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICERECORDING {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICERECORDING", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICESERIALPORT {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICESERIALPORT", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_SERVICESNMP {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_SERVICESNMP", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_VIDEOINCUSTOMCOMMAND {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_VIDEOINCUSTOMCOMMAND", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_VIDEOINMOTION {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_VIDEOINMOTION", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_VIDEOINP2P {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_VIDEOINP2P", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_VIDEOINPRIVACY {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_VIDEOINPRIVACY", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_VIDEOINTEXT {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_VIDEOINTEXT", resourceCulture);
            }
        }
        
        public static string FEATURE_TYPE_WEBMOBILE {
            get {
                return ResourceManager.GetString("FEATURE_TYPE_WEBMOBILE", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_ALREADYINPROGRESS {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_ALREADYINPROGRESS", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_FILECOPYCOMPLETE {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_FILECOPYCOMPLETE", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_FILECOPYFAILED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_FILECOPYFAILED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_FILECOPYSTARTED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_FILECOPYSTARTED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_LOGGEDUSERSFAILED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_LOGGEDUSERSFAILED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_MISSINGFIRMWARE {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_MISSINGFIRMWARE", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_RESUMEUPDATE {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_RESUMEUPDATE", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_SERVICENOTREADY {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_SERVICENOTREADY", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_SLAVEINSTALLCOMPLETE {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_SLAVEINSTALLCOMPLETE", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_SLAVEINSTALLFAILED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_SLAVEINSTALLFAILED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_SLAVEINSTALLSTARTED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_SLAVEINSTALLSTARTED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_STABILITYTESTCOMPLETE {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_STABILITYTESTCOMPLETE", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_STABILITYTESTFAILED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_STABILITYTESTFAILED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_STABILITYTESTSTARTED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_STABILITYTESTSTARTED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_UPDATESUCCESS {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_UPDATESUCCESS", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_UPLOADCOMPLETED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_UPLOADCOMPLETED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEADDFILEERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEADDFILEERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEALREADYOPEN {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEALREADYOPEN", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVECREATIONERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVECREATIONERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVENOTOPEN {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVENOTOPEN", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEOPENERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEOPENERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEPATHERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEPATHERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEWRITEHEADERERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEWRITEHEADERERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMECURRENT {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMECURRENT", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMEERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMEERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMESUPPORT {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMESUPPORT", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONCURRENT {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONCURRENT", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONMAX {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONMAX", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONMIN {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONMIN", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPATIBILITYFAILED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPATIBILITYFAILED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPATIBILITYPASSED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPATIBILITYPASSED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPLETE {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPLETE", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFAILED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFAILED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFILEDAMAGED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFILEDAMAGED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFILELENGTHINVALID {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFILELENGTHINVALID", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWDESCREADERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWDESCREADERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWEXTRACTERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWEXTRACTERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWSIGNATUREERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWSIGNATUREERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWVALIDATIONERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWVALIDATIONERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONMAX {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONMAX", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONMIN {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONMIN", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONNEW {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONNEW", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONSIGNATUREERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONSIGNATUREERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONSTARTED {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONSTARTED", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONXMLERROR {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONXMLERROR", resourceCulture);
            }
        }
        
        public static string FIRMWARE_UPDATE_STATUS_VALIDATIONXMLWARNING {
            get {
                return ResourceManager.GetString("FIRMWARE_UPDATE_STATUS_VALIDATIONXMLWARNING", resourceCulture);
            }
        }
        
        public static string FROM {
            get {
                return ResourceManager.GetString("FROM", resourceCulture);
            }
        }
        
        public static string GPS_CONNECTION_STATUS_NOSATELLITES {
            get {
                return ResourceManager.GetString("GPS_CONNECTION_STATUS_NOSATELLITES", resourceCulture);
            }
        }
        
        public static string GPS_CONNECTION_STATUS_NOTDETECTED {
            get {
                return ResourceManager.GetString("GPS_CONNECTION_STATUS_NOTDETECTED", resourceCulture);
            }
        }
        
        public static string GPS_CONNECTION_STATUS_OFFLINE {
            get {
                return ResourceManager.GetString("GPS_CONNECTION_STATUS_OFFLINE", resourceCulture);
            }
        }
        
        public static string GPS_CONNECTION_STATUS_ONLINE {
            get {
                return ResourceManager.GetString("GPS_CONNECTION_STATUS_ONLINE", resourceCulture);
            }
        }
        
        public static string GPS_CONNECTION_STATUS_SEARCHING {
            get {
                return ResourceManager.GetString("GPS_CONNECTION_STATUS_SEARCHING", resourceCulture);
            }
        }
        
        public static string GPS_CONNECTION_STATUS_UNKNOWN {
            get {
                return ResourceManager.GetString("GPS_CONNECTION_STATUS_UNKNOWN", resourceCulture);
            }
        }
        
        public static string GPS_DATA {
            get {
                return ResourceManager.GetString("GPS_DATA", resourceCulture);
            }
        }
        
        public static string GPS_STATUS_TITLE {
            get {
                return ResourceManager.GetString("GPS_STATUS_TITLE", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_CAN_PATCH_NOT_APPLIED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_CAN_PATCH_NOT_APPLIED", resourceCulture);
            }
        }
        
        public static string HEALTHCHECK_ERROR_DBCREATEFAILED {
            get {
                return ResourceManager.GetString("HEALTHCHECK_ERROR_DBCREATEFAILED", resourceCulture);
            }
        }
    }
}
