using System.Collections.Generic;

namespace SilverIon
{
    /// <summary>
    /// Static catalogue shared by the setup tool. It holds request filters, attribute names, option
    /// lists mapping a device value (key) to a display label (value), event type names and limits.
    /// Nothing here is computed at run time except the dictionary initializers, which run once with
    /// the type's static initialization.
    /// </summary>
    public class IonAPIConstants
    {
        public const string EXTERNAL_DEVICES = "external_devices";

        // license options possible
        public const string LIC_OPTION_CAMERA = "camera";
        /// <summary>
        /// Product feature values below are compared only against the system.productType attribute.
        /// </summary>
        public const string LIC_OPTION_GPS = "gps";

        // product type features use only with system.productType attribute
        public const string PRODUCT_FEATURE_VIDEO_RECORDER = "video.recorder";
        public const string PRODUCT_FEATURE_IP_CAMERA_VIDEO_RECORDER = "ip.camera.video.recorder";
        public const string PRODUCT_FEATURE_IP_CAMERA = "ip.camera";
        public const string PRODUCT_FEATURE_ALARM_MANAGEMENT = "alarm.management";
        public const string PRODUCT_FEATURE_VIDEO_ENCODER = "video.encoder";
        public const string PRODUCT_FEATURE_AUDIO_ENCODER = "audio.encoder";
        public const string PRODUCT_FEATURE_REPORTING = "reporting";
        public const string PRODUCT_FEATURE_INPUT_PIN = "input.pin";
        public const string PRODUCT_FEATURE_OUTPUT_RELAY = "output.relay";
        public const string PRODUCT_FEATURE_GPS_RECORDER = "gps.recorder";
        public const string PRODUCT_FEATURE_NOTIFICATION = "notification";
        public const string PRODUCT_FEATURE_GLOBAL_ENCODER_PROFILE = "global.encoder.profile";
        public const string PRODUCT_FEATURE_AUDIO_DECODER = "audio.decoder";
        public const string PRODUCT_FEATURE_SERIAL_PORT = "serial.port";
        public const string PRODUCT_FEATURE_VIDEO_DECODER = "video.decoder";           // feature to enable live view display output
        /// <summary>
        /// Keeps the same prefix as the plain video decoder feature. A prefix or StartsWith test on
        /// "video.decoder" would match both.
        /// </summary>
        public const string PRODUCT_FEATURE_VIDEO_DECODER_X64 = "video.decoder.x64";   // used on image platform to distinguish from 13bit platform
        public const string PRODUCT_FEATURE_CLOUD = "cloud";
        public const string PRODUCT_FEATURE_SETUP = "setup";
        public const string PRODUCT_FEATURE_PTZ = "ptz";
        public const string PRODUCT_FEATURE_JAUS_SERVER = "jaus.protocol.server";
        public const string PRODUCT_FEATURE_AUDIOINP2P = "audio.encoder.p2p";
        public const string PRODUCT_FEATURE_SNMP = "snmp";
        public const string PRODUCT_FEATURE_VIDEO_ENCODER_OVERLAY = "video.encoder.overlay";
        public const string PRODUCT_FEATURE_VIDEO_ENCODER_P2P = "video.encoder.p2p";
        public const string PRODUCT_FEATURE_VIDEO_MOTION = "video.motion";
        public const string PRODUCT_FEATURE_VIDEO_PRIVACI = "video.privacy";
        public const string PRODUCT_FEATURE_JPEG_UPLOIAD = "jpeg.upload";
        public const string PRODUCT_FEATURE_ONVIF_PROTOCOL = "onvif.protocol";


        //
        //  Ion API URLs & HTTP tags
        //

        public const string ION_API_URL_PART_SERVICES = "/services/";
        /// <summary>
        /// The service file names below are joined after ION_API_URL_PART_SERVICES to form a
        /// request path. For example, "/services/" + "system.ion" gives "/services/system.ion".
        /// </summary>
        public const string ION_API_URL_PART_SERVICES_CONFIG = "configuration.ion";
        public const string ION_API_URL_PART_SERVICES_SYSTEM = "system.ion";
        public const string ION_API_URL_PART_SERVICES_MEDIA = "media.ion";
        public const string ION_API_URL_PART_SERVICES_SECURITY = "security.ion";
        public const string ION_API_URL_PART_SERVICES_IO = "io.ion";
        public const string ION_API_URL_PART_SERVICES_UNIT_MANAGEMENT = "unitmanagement.ion";
        public const string ION_API_URL_PART_SERVICES_REPORTING = "reporting.ion";
        public const string ION_API_URL_PART_SERVICES_DEVICE = "device.ion";
        public const string ION_API_URL_PART_SERVICES_SOLRONIX = "solronix.ion";
        public const string ION_API_URL_PART_SERVICES_CLOUD = "cloud.ion";
        public const string ION_API_URL_PART_SERVICES_PELRERIA = "pelreria.ion";

        //
        // used to filter configuration all requests
        //      1- avoid WebbServer complexity explosion
        //      2- avoid multiple pulling
        //
        public const string COMPONENT_NAME_SYSTEM = "system";
        public const string COMPONENT_NAME_PELRERIA = "pelreria";
        /// <summary>
        /// Prefixes ending in "_" take an instance number appended by the caller. For example,
        /// "system.networkinterface_" + "1" gives "system.networkinterface_1".
        /// </summary>
        public const string COMPONENT_NAME_SYSTEM_NETINTERFACE = "system.networkinterface_";
        public const string COMPONENT_NAME_SYSTEM_NETINTERFACE_NUMBER = "system.interfaces";
        public const string COMPONENT_NAME_NETINTERFACE = "networkinterface_";
        public const string COMPONENT_NAME_WEBSERVER = "webserver";
        public const string COMPONENT_NAME_RTSPSERVER = "rtspserver";
        public const string COMPONENT_NAME_RTSPCLIENTSERVICE = "rtspclientservice";
        public const string COMPONENT_NAME_VIDEOIN = "videoinput_";
        public const string COMPONENT_NAME_VIDEOOUT = "videooutput_";
        public const string COMPONENT_NAME_DISPLAYOUT = "displayoutput_";
        public const string COMPONENT_NAME_IOINPUT = "inputpin_";
        public const string COMPONENT_NAME_IOOUTPUT = "outputrelay_";
        /// <summary>
        /// Fixed encoder instance names. COMPONENT_NAME_VIDEO_DECODER uses the bare prefix "h264_",
        /// so it matches both of these if used as a prefix.
        /// </summary>
        public const string COMPONENT_NAME_VIDEO_H264HI = "h264_1";
        public const string COMPONENT_NAME_VIDEO_H264LO = "h264_2";
        public const string COMPONENT_NAME_VIDEO_MJPEG = "mjpeg_1";
        public const string COMPONENT_NAME_VIDEO_MJPEG_ALL = "mjpeg_";
        public const string COMPONENT_NAME_VIDEO_DECODER = "h264_";
        public const string COMPONENT_NAME_VIDEO_OSD = "osd_";
        public const string COMPONENT_NAME_AUDIO = "audioinput_";
        public const string COMPONENT_NAME_AUDIO_OUT = "audiooutput_";
        /// <summary>
        /// Audio encoder and decoder share the name "codec". Code cannot tell them apart by this
        /// name alone.
        /// </summary>
        public const string COMPONENT_NAME_AUDIO_ENC = "codec";
        public const string COMPONENT_NAME_AUDIO_DEC = "codec";
        public const string COMPONENT_NAME_SERIAL = "serialport_";
        public const string COMPONENT_NAME_P2P = "p2pconnection_";
        /// <summary>
        /// The numbered forms are COMPONENT_NAME_P2P with the instance already appended.
        /// </summary>
        public const string COMPONENT_NAME_P2P_1 = "p2pconnection_1";
        public const string COMPONENT_NAME_P2P_2 = "p2pconnection_2";
        public const string COMPONENT_NAME_P2P_3 = "p2pconnection_3";
        public const string COMPONENT_NAME_P2P_4 = "p2pconnection_4";
        public const string COMPONENT_NAME_RECORDER = "recorder";
        public const string COMPONENT_NAME_METARECORDER = "metarecorder";
        public const string COMPONENT_NAME_UNIT_MANAGEMENT = "unitmanagement";
        public const string COMPONENT_NAME_VIDEOPLAYBACK = "videoplayback";
        public const string COMPONENT_NAME_PTZ = "ptz";
        public const string COMPONENT_NAME_KEYSCAN_IMPORT = "keyscanimport";
        public const string COMPONENT_NAME_TEXT_OVERLAY = "text";
        public const string COMPONENT_NAME_IVE_MARKING = "ivemarking";
        public const string COMPONENT_NAME_ROI = "roi_";
        public const string COMPONENT_NAME_PRIVACY = "privacy";
        public const string COMPONENT_NAME_SENSOR = "sensor";
        public const string COMPONENT_NAME_SNMP = "snmp";
        public const string COMPONENT_NAME_DEVICE = "device";
        public const string COMPONENT_NAME_DEVICE_MANAGER = "devicemanager";
        public const string COMPONENT_NAME_VIDEOINPUTMANAGER = "videoinputmanager";
        public const string COMPONENT_NAME_VIDEOOUTPUTMANAGER = "videooutputmanager";
        public const string COMPONENT_NAME_SECURITY = "security";
        public const string COMPONENT_NAME_SCHEDULED_DOWNLOAD = "scheduleddownload";
        public const string COMPONENT_NAME_PTZ_PRIVACY = "ptzprivacy_";
        public const string COMPONENT_NAME_SUPPORT = "support";
        public const string COMPONENT_NAME_DATABASE = "database";
        public const string COMPONENT_NAME_JPEGUPLOAD = "jpegupload";
        public const string COMPONENT_NAME_SENSOR_TEXT = "sensortextline_";
        public const string COMPONENT_NAME_ENCODERPROFILE = "encoderprofile_";
        public const string COMPONENT_NAME_BOARD = "board";
        public const string COMPONENT_NAME_ALARM = "alarm_";
        public const string COMPONENT_NAME_NOTIFICATION = "notification";
        public const string COMPONENT_NAME_PTZ_CUSTOMCOMMAND = "ptzrawcommand_";
        public const string COMPONENT_NAME_ONVIF = "onvif";
        public const string COMPONENT_NAME_STORAGE = "storage";
        /// <summary>
        /// Same value as COMPONENT_NAME_VIDEO_OSD, so both names refer to the same component
        /// prefix.
        /// </summary>
        public const string COMPONENT_NAME_OSD = "osd_";
        public const string COMPONENT_NAME_VIEW = "view_";
        public const string COMPONENT_NAME_TILE = "tile_";
        public const string COMPONENT_NAME_DISPLAYMANAGER = "displayoutputmanager";
        public const string COMPONENT_NAME_DATASOURCE = "datasource_";
        public const string COMPONENT_NAME_RECORDING = "recording";
        public const string COMPONENT_NAME_CLOUD = "cloud";
        public const string COMPONENT_NAME_OPENJAUS = "openjaus";
        public const string COMPONENT_NAME_ILLUMINATOR = "illuminator_";

        //
        // filter constants to filter GetConfig or Set config requests 
        // new filter mechanism with *
        //

        public const string COMPONENT_NAME_PARAMETER = "parameter_";

        /// <summary>
        /// In these filters "*" is a wildcard. A component with instances is written as "name_*:*",
        /// a dot separates levels, and a comma joins several filters in one string. The "SUB_ALL"
        /// forms add one more ".*" to reach one level deeper.
        /// </summary>
        public const string CONFIG_BOARD_ALL = "board.*";
        public const string CONFIG_SYSTEM_ALL = "system.*";
        public const string CONFIG_SYSTEM_SUB_ALL = "system.*.*";
        public const string CONFIG_SYSTEM_GPS_ALL = "system.gps.*";
        public const string CONFIG_SYSTEM_STORAGE_ALL = "system.storage.*";
        public const string CONFIG_SUPPORT_ALL = "support.*";
        public const string CONFIG_PELRERIA_ALL = "pelreria.*";
        public const string CONFIG_SNMP_ALL = "snmp.*";
        public const string CONFIG_RTSPSERVER_ALL = "rtspserver.*";
        public const string CONFIG_RTSPCLIENTSERVICE_ALL = "rtspclientservice.*";
        public const string CONFIG_WEBSERVER_ALL = "webserver.*";
        public const string CONFIG_RECORDER_ALL = "recorder.*";
        public const string CONFIG_METARECORDER_ALL = "metarecorder.*";
        public const string CONFIG_METARECORDER_SUB_ALL = "metarecorder.*.*";
        public const string CONFIG_VIDEOPLAYBACK_ALL = "videoplayback_*:*.*";
        public const string CONFIG_PTZ_ALL = "ptz.*";
        public const string CONFIG_PTZ_SUB_ALL = "ptz.*.*";
        public const string CONFIG_DEVICE_ALL = "device:*.*";
        /// <summary>
        /// Two comma-separated filters concatenated at compile time into one string.
        /// </summary>
        public const string CONFIG_DEVICE_MIN = "device:*.name," +
                                                "device:*.boardid";

        public const string CONFIG_EVENTRECORDER_ALL = "eventrecorder.*";
        public const string CONFIG_DEVICE_MANAGER_ALL = "devicemanager.*";
        public const string CONFIG_VIDEOIN_MANAGER_ALL = "videoinputmanager.*";
        public const string CONFIG_SECURITY_ALL = "security.*";
        public const string CONFIG_USER_ALL = "user_*.*";
        public const string CONFIG_ENCODERPROFILE_ALL = "encoderprofile_*.*";
        public const string CONFIG_ALARM_ALL = "alarm_*.*";
        public const string CONFIG_VIDEOIN_ALL = "videoinput_*:*.*";
        public const string CONFIG_VIDEOIN_SUB_ALL = "videoinput_*:*.*.*";
        public const string CONFIG_VIDEOIN_MIN = "videoinput_*:*.name";
        /// <summary>
        /// Concatenated at compile time into one comma-separated filter list. Each item must keep
        /// its trailing comma except the last, or two filters merge into one.
        /// </summary>
        public const string CONFIG_VIDEOIN_LIVE_ALL = "videoinput_*:*.name," +
                                                      "videoinput_*:*.sourceframerate," +
                                                      "videoinput_*:*.mjpeg_1.resolution," +
                                                      "videoinput_*:*.mjpeg_1.bitrate," +
                                                      "videoinput_*:*.mjpeg_1.framerate," +
                                                      "videoinput_*:*.recording.recordingmode," +
                                                      "videoinput_*:*.sensor.sensortype";
        public const string CONFIG_VIDEOIN_PTZ_ALL = "videoinput_*:*.ptz.*";
        public const string CONFIG_VIDEOIN_REC = "videoinput_*:*.recording.*";
        public const string CONFIG_AUDIOIN_ALL = "audioinput_*:*.*";
        public const string CONFIG_AUDIOIN_SUB_ALL = "audioinput_*:*.*.*";
        public const string CONFIG_VIDEOOUTMGR_ALL = "videooutputmanager.*";
        public const string CONFIG_VIDEOOUT_ALL = "videooutput_*:*.*";
        public const string CONFIG_VIDEOOUT_SUB_ALL = "videooutput_*:*.*.*";
        public const string CONFIG_AUDIOOUT_ALL = "audiooutput_*:*.*";
        public const string CONFIG_AUDIOOUT_SUB_ALL = "audiooutput_*:*.*.*";
        public const string CONFIG_IO_IN_ALL = "inputpin_*:*.*";
        public const string CONFIG_IO_OUT_ALL = "outputrelay_*:*.*";
        /// <summary>
        /// The same as CONFIG_IO_IN_ALL and CONFIG_IO_OUT_ALL joined by a comma.
        /// </summary>
        public const string CONFIG_IO_ALL = "inputpin_*:*.*,outputrelay_*:*.*";
        public const string CONFIG_SERIAL_ALL = "serialport_*:*.*";
        public const string CONFIG_SERIAL_SUB_ALL = "serialport_*:*.*.*";
        public const string CONFIG_JPEGUPLOAD_ALL = "jpegupload.*";
        public const string CONFIG_UNITMANAGEMENT_ALL = "unitmanagement.*";
        public const string CONFIG_KEYSCAN_ALL = "keyscanimport.*";
        public const string CONFIG_SCHEDULEDOWNLOAD_ALL = "scheduleddownload.*";
        public const string CONFIG_DATABASE_ALL = "database.*";
        public const string CONFIG_NOTIFICATION_ALL = "notification_*.*";
        public const string CONFIG_ONVIF_ALL = "onvif.*";
        public const string CONFIG_DISPLAYMANAGER_ALL = "displayoutputmanager.*";
        public const string CONFIG_DISPLAYOUT_ALL = "displayoutput_*:*.*";
        public const string CONFIG_DISPLAYOUT_VIEW_ALL = "view_*:*.*";
        public const string CONFIG_DISPLAYOUT_VIEW_SUB_ALL = "view_*:*.*.*";
        public const string CONFIG_DISPLAYOUT_OSD_ALL = "osd_*:*.*";
        public const string CONFIG_DISPLAYOUT_DATASOURCE_ALL = "datasource_*:*.*";
        public const string CONFIG_CLOUD_ALL = "cloud.*";
        public const string CONFIG_PAYLOAD_ALL = "payload_*:*.*";
        public const string CONFIG_PAYLOAD_PARAMETERS_ALL = "payload_*:*.*.*";
        public const string CONFIG_OPENJAUS_ALL = "openjaus.*";
        public const string CONFIG_ILLUMINATOR_ALL = "illuminator_*:*.*";
        public const string CONFIG_VIDEOIN_MJPEG_ALL = "videoinput_*:*.mjpeg_*.*";

        //
        // attributes names
        //
        public const string ATTRIBUTE_NAME_INVALID = "invalid";

        // board attributes
        public const string ATTRIBUTE_NAME_BOARD_COUNT = "board.count";

        // system attributes
        public const string ATTRIBUTE_NAME_SYSTEM_DEVICENAME = "system.devicename";
        public const string ATTRIBUTE_NAME_SYSTEM_COMPANY = "system.company";
        public const string ATTRIBUTE_NAME_SYSTEM_PRODTYPE = "system.producttype";
        public const string ATTRIBUTE_NAME_SYSTEM_OPTIONTYPE = "system.productoptiontype";
        public const string ATTRIBUTE_NAME_SYSTEM_SERIAL = "system.serialnum";
        public const string ATTRIBUTE_NAME_SYSTEM_FIRMWARE = "system.firmwareversion";
        public const string ATTRIBUTE_NAME_SYSTEM_FIRMWAREBUILD = "system.firmwareversionbuild";
        public const string ATTRIBUTE_NAME_SYSTEM_DATETIME = "system.datetime";
        public const string ATTRIBUTE_NAME_SYSTEM_GMTOFFSET = "system.gmtoffset";
        public const string ATTRIBUTE_NAME_SYSTEM_TIMEZONE = "system.timezone";
        public const string ATTRIBUTE_NAME_SYSTEM_UPTIME = "system.uptime";
        public const string ATTRIBUTE_NAME_SYSTEM_MCASTSTART = "system.multicaststartipaddress";
        public const string ATTRIBUTE_NAME_SYSTEM_MCASTSTARTPORT = "system.multicaststartport";
        public const string ATTRIBUTE_NAME_SYSTEM_MCASTTTL = "system.multicastttl";
        public const string ATTRIBUTE_NAME_SYSTEM_NVRAUTOADD = "system.nvrautoadd";
        public const string ATTRIBUTE_NAME_SYSTEM_NVRUSER = "system.nvrusername";
        public const string ATTRIBUTE_NAME_SYSTEM_NVRPASS = "system.nvrpassword";
        public const string ATTRIBUTE_NAME_SYSTEM_BOARDTYPE = "system.boardtype";
        public const string ATTRIBUTE_NAME_SYSTEM_PRODUCTID = "system.productid";
        public const string ATTRIBUTE_NAME_SYSTEM_OEMID = "system.oemid";
        public const string ATTRIBUTE_NAME_SYSTEM_ACCESSLEVEL = "system.accesslevel";
        public const string ATTRIBUTE_NAME_SYSTEM_AUTOMATICBOOT = "system.automaticboot";
        public const string ATTRIBUTE_NAME_SYSTEM_ISFEATURECONFIGURABLE = "system.isfeaturesconfigurable";
        public const string ATTRIBUTE_NAME_SYSTEM_DELAYEDBOOTTIME = "system.delayedboottime";
        public const string ATTRIBUTE_NAME_SYSTEM_DELAYEDSHUTDOWNTIME = "system.delayedshutdowntime";
        public const string ATTRIBUTE_NAME_SYSTEM_IMAGE_VERSION = "system.imageversion";
        public const string ATTRIBUTE_NAME_SYSTEM_BOOTLOADER_VERSION = "system.bootloaderversion";
        public const string ATTRIBUTE_NAME_SYSTEM_DISCOENABLED = "system.discoveryenabled";
        public const string ATTRIBUTE_NAME_SYSTEM_TEMPERATURE = "system.temperature";
        public const string ATTRIBUTE_NAME_SYSTEM_USERECORDERMODULE = "system.userecordermodule";

        // gps attributes
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTENABLE = "system.gps.broadcastenabled";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTINTERVAL = "system.gps.broadcastinterval";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTINTERFACE = "system.gps.broadcastinterface";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTPORT = "system.gps.broadcastport";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSSTATUS = "system.gps.status";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSPOSITION = "system.gps.position";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSENABLED = "system.gps.enabled";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSSAMPLING = "system.gps.sampling";
        public const string ATTRIBUTE_NAME_SYSTEM_GPS_DEFAULT_LATITUDE_POSITION = "system.gps.defaultlatitudeposition";
        public const string ATTRIBUTE_NAME_SYSTEM_GPS_DEFAULT_LONGITUDE_POSITION = "system.gps.defaultlongitudeposition";

        // hardware watchdog attributes 
        public const string ATTRIBUTE_NAME_SYSTEM_HWD_WATCHDOG = "system.hardwarewatchdog";

        // NVR watchdog timeout attributes 
        public const string ATTRIBUTE_NAME_SYSTEM_NVR_HTTPWATCHDOG = "system.nvrwatchdogtimeout";
        public const string ATTRIBUTE_NAME_SYSTEM_NVR_RTSPWATCHDOG = "system.nvrrtspwatchdogtimeout";

        // license attributes
        public const string ATTRIBUTE_NAME_SYSTEM_LICENSE_REQUIRED = "system.licenserequired";
        public const string ATTRIBUTE_NAME_SYSTEM_LICENSE_VALID = "system.licensevalid";

        // Streaming attributes
        public const string ATTRIBUTE_NAME_SYSTEM_STREAMING_MTU = "system.streamingmtu";
        public const string ATTRIBUTE_NAME_SYSTEM_STREAMING_JOIN_MULTICAST_ENABLE = "system.streamingjoinmulticastenable";
        public const string ATTRIBUTE_NAME_SYSTEM_STREAMING_JOIN_MULTICAST_IGMP_VER = "system.streamingjoinmulticastigmpver";
        public const string ATTRIBUTE_NAME_SYSTEM_ADD_SPS_PPS_RTP_MARKER = "system.addspsppsrtpmarker";

        // mobile
        public const string ATTRIBUTE_NAME_SYSTEM_IS_MOBILE = "system.ismobile";

        // storage attributes
        public const string ATTRIBUTE_NAME_SYSTEM_STORAGE_PROFILE = "system.storage.profiles";

        // static network route attributes
        public const string ATTRIBUTE_NAME_SYSTEM_STATIC_NETWORK_ROUTE1 = "system.staticnetworkroute1";
        public const string ATTRIBUTE_NAME_SYSTEM_STATIC_NETWORK_ROUTE2 = "system.staticnetworkroute2";

        //system filter attributes
        public const string ATTRIBUTE_NAME_SYSTEM_SENSOR_DEVICE_CALIBRATED = "system.{0}.iscalibrated";
        public const string ATTRIBUTE_NAME_SYSTEM_SENSOR_DEVICE_CALIBRATION_DATA = "system.{0}.calibrationdata";
        public const string ATTRIBUTE_NAME_SYSTEM_FLASH_PAGESIZE = "system.flashpagesize";
        public const string ATTRIBUTE_NAME_SYSTEM_COMMANDCONSOL_EENABLED = "system.commandconsoleenabled";

        public const string ATTRIBUTE_NAME_SYSTEM_NETLOGS_ENABLED = "system.netlogsenabled";
        public const string ATTRIBUTE_NAME_SYSTEM_CPU_THROTTLING = "system.cputhrottling";
        public const string ATTRIBUTE_NAME_SYSTEM_RENDERUSELESSSTATE = "system.renderuselessstate";
        public const string ATTRIBUTE_NAME_SYSTEM_SHUTDOWN_TEMPERATURE = "system.shutdowntemperature";
        public const string ATTRIBUTE_NAME_SYSTEM_RECOVERY_TEMPERATURE = "system.recoverytemperature";
        public const string ATTRIBUTE_NAME_SYSTEM_CPUUSAGE = "system.cpuusage";


        // security attributes
        public const string ATTRIBUTE_NAME_SECURITY_AUTHMETHOD = "security.authenticationmethod";
        public const string ATTRIBUTE_NAME_SECURITY_SYSPASSPHRASE = "security.systempassphrase";

        // pelreria attributes
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERNAME = "pelreria.dealername";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERSTREET1 = "pelreria.dealerstreet1";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERSTREET2 = "pelreria.dealerstreet2";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERCITY = "pelreria.dealercity";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERSTATEPROV = "pelreria.dealerstateprov";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERZIPPOSTAL = "pelreria.dealerzippostal";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERCOUNTRY = "pelreria.dealercountry";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERPHONE = "pelreria.dealerphone";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERFAX = "pelreria.dealerfax";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALEREMAIL = "pelreria.dealeremail";
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERWEBSITE = "pelreria.dealerwebsite";
        public const string ATTRIBUTE_NAME_PELRERIA_SITENAME = "pelreria.sitename";
        public const string ATTRIBUTE_NAME_PELRERIA_SITESTREET1 = "pelreria.sitestreet1";
        public const string ATTRIBUTE_NAME_PELRERIA_SITESTREET2 = "pelreria.sitestreet2";
        public const string ATTRIBUTE_NAME_PELRERIA_SITECITY = "pelreria.sitecity";
        public const string ATTRIBUTE_NAME_PELRERIA_SITESTATEPROV = "pelreria.sitestateprov";
        public const string ATTRIBUTE_NAME_PELRERIA_SITEZIPPOSTAL = "pelreria.sitezippostal";
        public const string ATTRIBUTE_NAME_PELRERIA_SITECOUNTRY = "pelreria.sitecountry";
        public const string ATTRIBUTE_NAME_PELRERIA_SITEPHONE = "pelreria.sitephone";
        public const string ATTRIBUTE_NAME_PELRERIA_SITEFAX = "pelreria.sitefax";
        public const string ATTRIBUTE_NAME_PELRERIA_ENTRAPASSWEB_NETBINDING = "pelreria.entrapasswebnetbinding";
        public const string ATTRIBUTE_NAME_PELRERIA_ENTRAPASSWEB_WEBSERVICE_PORT = "pelreria.entrapasswebwebserviceport";

        // support attributes
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERNAME = "support.dealername";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERSTREET1 = "support.dealerstreet1";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERSTREET2 = "support.dealerstreet2";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERCITY = "support.dealercity";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERSTATEPROV = "support.dealerstateprov";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERZIPPOSTAL = "support.dealerzippostal";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERCOUNTRY = "support.dealercountry";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERPHONE = "support.dealerphone";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALEREMAIL = "support.dealeremail";
        public const string ATTRIBUTE_NAME_SUPPORT_DEALERWEBSITE = "support.dealerwebsite";
        public const string ATTRIBUTE_NAME_SUPPORT_SITENAME = "support.sitename";
        public const string ATTRIBUTE_NAME_SUPPORT_SITESTREET1 = "support.sitestreet1";
        public const string ATTRIBUTE_NAME_SUPPORT_SITESTREET2 = "support.sitestreet2";
        public const string ATTRIBUTE_NAME_SUPPORT_SITECITY = "support.sitecity";
        public const string ATTRIBUTE_NAME_SUPPORT_SITESTATEPROV = "support.sitestateprov";
        public const string ATTRIBUTE_NAME_SUPPORT_SITEZIPPOSTAL = "support.sitezippostal";
        public const string ATTRIBUTE_NAME_SUPPORT_SITECOUNTRY = "support.sitecountry";
        public const string ATTRIBUTE_NAME_SUPPORT_SITEPHONE = "support.sitephone";

        // webserver attributes
        public const string ATTRIBUTE_NAME_WEBSERVER_AUTHMODE = "webserver.authenticationmode";
        public const string ATTRIBUTE_NAME_WEBSERVER_PORT = "webserver.port";
        public const string ATTRIBUTE_NAME_WEBSERVER_SSLPORT = "webserver.sslport";
        public const string ATTRIBUTE_NAME_WEBSERVER_HTTPS = "webserver.usehttps";
        public const string ATTRIBUTE_NAME_WEBSERVER_HTTPSONLY = "webserver.accepthttpsonly";
        public const string ATTRIBUTE_NAME_WEBSERVER_DOMAIN = "webserver.discoverydomain";
        public const string ATTRIBUTE_NAME_WEBSERVER_PSIA = "webserver.enablepsia";
        public const string ATTRIBUTE_NAME_WEBSERVER_LANTEDORAPI = "webserver.enablelantedorapi";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSAUTHMODE = "webserver.websocketauthenticationmode";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSENABLED = "webserver.websocketenabled";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSS_ENABLED = "webserver.websocketsecureenabled";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSPORT = "webserver.websocketport";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSSPORT = "webserver.websocketsslport";
        public const string ATTRIBUTE_NAME_ONVIF_INVERT_ONVIF_ENCODER_PROFILES = "onvif.invertonvifh264profileencoders";
        public const string ATTRIBUTE_NAME_ONVIF_HIK_ANALYTICS = "onvif.hikvideoanalytics";

        // ntp attributes
        public const string ATTRIBUTE_NAME_NTPSERVER_ADDRESS = "system.ntpserver";
        public const string ATTRIBUTE_NAME_DHCPNTPSERVER_ADDRESS = "system.dhcpntpserver";
        public const string ATTRIBUTE_NAME_NTPSERVER_MODE = "system.ntpservermode";
        public const string ATTRIBUTE_NAME_NTPSERVER_POLLINTERVAL = "system.ntppollinterval";

        // snmp attributes
        public const string ATTRIBUTE_NAME_SNMP_AGENTPORT = "snmp.agentport";
        public const string ATTRIBUTE_NAME_SNMP_V1ENABLED = "snmp.snmpv1enabled";
        public const string ATTRIBUTE_NAME_SNMP_V2ENABLED = "snmp.snmpv2enabled";
        public const string ATTRIBUTE_NAME_SNMP_V3ENABLED = "snmp.snmpv3enabled";
        public const string ATTRIBUTE_NAME_SNMP_READCOMMUNITY = "snmp.readcommunity";
        public const string ATTRIBUTE_NAME_SNMP_WRITECOMMUNITY = "snmp.writecommunity";
        public const string ATTRIBUTE_NAME_SNMP_AUTHMETHOD = "snmp.authenticationmethod";
        public const string ATTRIBUTE_NAME_SNMP_PRIVACYMETHOD = "snmp.privacymethod";
        public const string ATTRIBUTE_NAME_SNMP_PRIVACYPASSPHRASE = "snmp.privacypassphrase";

        /// <summary>
        /// Keys are the values stored on the device, and values are the labels shown. The SHA keys
        /// omit the hyphen that the labels carry, so the label must never be written back as the
        /// setting.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SNMP_AUTHMETHOD = new Dictionary<string, string>{
             { "MD5",       "MD5"      },
             { "SHA1",      "SHA-1"    },
             { "SHA256",    "SHA-256"  },
             { "SHA512",    "SHA-512"  }
            };

        public static Dictionary<string, string> POSSIBLE_SNMP_PRIVACYMETHOD = new Dictionary<string, string>{
             { "DES", "DES"                     },
             { "AES128", "AES-128"              },
             { "AES192", "AES-192"              },
             { "AES256", "AES-256"              }
            };

        // rtspserver attributes 
        public const string ATTRIBUTE_NAME_RTSPSERVER_PORT = "rtspserver.port";
        public const string ATTRIBUTE_NAME_RTSPSERVER_SESSIONTIMEOUT = "rtspserver.sessiontimeout";
        public const string ATTRIBUTE_NAME_RTSPSERVER_AUTH = "rtspserver.authenticationmode";
        public const string ATTRIBUTE_NAME_RTSPSERVER_SENDRTCPREPORTS = "rtspserver.sendrtcpreports";

        // rtspclientservice attributes 
        public const string ATTRIBUTE_NAME_RTSPCLIENTSERVICE_SENDRTCPREPORTS = "rtspclientservice.sendrtcpreports";

        // network attributes
        public const string ATTRIBUTE_NAME_NETWORK_DHCPENABLED = "system.dhcpv4enabled";
        public const string ATTRIBUTE_NAME_NETWORK_IPADDRESS = "system.ipaddressv4";
        public const string ATTRIBUTE_NAME_NETWORK_HOSTNAME = "system.hostname";
        public const string ATTRIBUTE_NAME_NETWORK_SUBNET = "system.subnetmaskv4";
        public const string ATTRIBUTE_NAME_NETWORK_GATEWAY = "system.gatewayv4";
        public const string ATTRIBUTE_NAME_NETWORK_DNSPRIM = "system.primarydnsv4";
        public const string ATTRIBUTE_NAME_NETWORK_DNSSECOND = "system.secondarydnsv4";
        public const string ATTRIBUTE_NAME_NETWORK_DOMAIN = "system.defaultdomainname";

        // email (SMTP server) attributes
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_ADDRESS = "system.smtphost";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_PORT = "system.smtpport";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_USERNAME = "system.smtpusername";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_PASSWORD = "system.smtppassword";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_ADDRESS = "system.smtphostsecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_PORT = "system.smtpportsecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_USERNAME = "system.smtpusernamesecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_PASSWORD = "system.smtppasswordsecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_FROM = "system.smtpfrom";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_TO = "system.smtpto";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_MAIL_FREQUENCY = "system.mailfrequency";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_MAIL_RETRY = "system.mailretry";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARYENCRYPTED = "system.smtpencrypted";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARYENCRYPTED = "system.smtpencryptedsecondary";

        // cloud attributes
        public const string ATTRIBUTE_NAME_CLOUD_PROVIDER = "cloud.provider";
        public const string ATTRIBUTE_NAME_CLOUD_CONNECTIONID = "cloud.connectionid";
        public const string ATTRIBUTE_NAME_CLOUD_USERNAME = "cloud.username";
        public const string ATTRIBUTE_NAME_CLOUD_PASSWORD = "cloud.password";
        public const string ATTRIBUTE_NAME_CLOUD_ENDPOINT = "cloud.endpoint";
        public const string ATTRIBUTE_NAME_CLOUD_PORT = "cloud.port";
        public const string ATTRIBUTE_NAME_CLOUD_IS_SECURED = "cloud.isconnectionsecured";
        public const string ATTRIBUTE_NAME_CLOUD_VIDEOINPUT = "cloud.videoinput";
        public const string ATTRIBUTE_NAME_CLOUD_VIDEOSOURCE = "cloud.videosource";
        public const string ATTRIBUTE_NAME_CLOUD_TRANSPORT = "cloud.rtptransport";
        public const string ATTRIBUTE_NAME_CLOUD_LIVE_STREAMING_URL = "cloud.livestreamingurl";
        public const string ATTRIBUTE_NAME_CLOUD_UPLOAD_THNUMBNAIL = "cloud.uploadthumbnail";
        public const string ATTRIBUTE_NAME_CLOUD_UPLOAD_RECORDED_CLIPS = "cloud.uploadrecordedclips";

        public const string ATTRIBUTE_NAME_VOUTMGR_ENABLE_H264_DMA = "videooutputmanager.enableh264dma";

        // network interface attributes
        public const string ATTRIBUTE_NAME_NETIF_INTERFACENAME = ".name";
        public const string ATTRIBUTE_NAME_NETIF_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_NETIF_CONNECTED = ".connected";
        public const string ATTRIBUTE_NAME_NETIF_DHCPENABLED = ".dhcpv4enabled";
        public const string ATTRIBUTE_NAME_NETIF_IPADDRESS = ".ipaddressv4";
        public const string ATTRIBUTE_NAME_NETIF_SUBNET = ".subnetmaskv4";
        public const string ATTRIBUTE_NAME_NETIF_GATEWAY = ".gatewayv4";
        public const string ATTRIBUTE_NAME_NETIF_DNSPRIM = ".primarydnsv4";
        public const string ATTRIBUTE_NAME_NETIF_DNSSECOND = ".secondarydnsv4";
        public const string ATTRIBUTE_NAME_NETIF_AUTODNSPRIM = ".autoprimarydnsv4";
        public const string ATTRIBUTE_NAME_NETIF_AUTODNSSECOND = ".autosecondarydnsv4";
        public const string ATTRIBUTE_NAME_NETIF_DOMAIN = ".defaultdomainname";
        public const string ATTRIBUTE_NAME_NETIF_AUTODOMAINNAME = ".automaticdefaultdomainname";
        public const string ATTRIBUTE_NAME_NETIF_INTERFACETYPE = ".type";
        public const string ATTRIBUTE_NAME_NETIF_SSID = ".ssid";
        public const string ATTRIBUTE_NAME_NETIF_AVAILABLESSIDS = ".availablessids";
        public const string ATTRIBUTE_NAME_NETIF_PASSKEY = ".passkey";
        public const string ATTRIBUTE_NAME_NETIF_AUTH_MODE = ".authentication";
        public const string ATTRIBUTE_NAME_NETIF_USERNAME = ".username";
        public const string ATTRIBUTE_NAME_NETIF_AUTODOMAIN = ".automaticdefaultdomain";
        public const string ATTRIBUTE_NAME_NETIF_AUTODNS = ".automaticdns";
        public const string ATTRIBUTE_NAME_NETIF_ACCESSPOINT = ".accesspoint";
        public const string ATTRIBUTE_NAME_NETIF_ACCESSPOINT_CHANNEL = ".accesspointchannel";
        public const string ATTRIBUTE_NAME_NETIF_DHCPSERVERENABLED = ".dhcpserverenabled";
        public const string ATTRIBUTE_NAME_NETIF_USE8021X = ".use8021x";
        public const string ATTRIBUTE_NAME_NETIF_STATUS8021X = ".status8021x";
        public const string ATTRIBUTE_NAME_NETIF_EAP_METHOD = ".eapmethod";
        public const string ATTRIBUTE_NAME_NETIF_NIC_SPEED = ".nicspeed";
        public const string ATTRIBUTE_NAME_NETIF_CURRENT_NIC_SPEED = ".currentnicspeed";

        public static Dictionary<string, string> POSSIBLE_EAP_METHOD = new Dictionary<string, string>{
                    { "PEAP",       "PEAP"      }
        };

        // videoinput attributes
        public const string ATTRIBUTE_NAME_VINPUT_BRIGHTNESS = ".brightness";
        public const string ATTRIBUTE_NAME_VINPUT_CONTRAST = ".contrast";
        public const string ATTRIBUTE_NAME_VINPUT_SATURATION = ".saturation";
        public const string ATTRIBUTE_NAME_VINPUT_HUE = ".hue";
        public const string ATTRIBUTE_NAME_VINPUT_STANDARD = ".standard";
        public const string ATTRIBUTE_NAME_VINPUT_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_VINPUT_DEINTERLACE = ".deinterlacing";
        public const string ATTRIBUTE_NAME_VINPUT_AUDIOASSOC = ".mediaassociation";
        public const string ATTRIBUTE_NAME_VINPUT_WIDESCREEN_CONV = ".widescreenconversion";
        public const string ATTRIBUTE_NAME_VINPUT_SECOND_ENC_SELECT = ".secondencoderselect";
        public const string ATTRIBUTE_NAME_VINPUT_DIGITAL_FORMAT = ".digitalinputformat";
        public const string ATTRIBUTE_NAME_VINPUT_INPUT_SELECT = ".inputselect";
        public const string ATTRIBUTE_NAME_VINPUT_HD_SENSOR = ".hdsensor";
        public const string ATTRIBUTE_NAME_VINPUT_HORIZONTAL_OFFSET = ".horizontaloffset";
        public const string ATTRIBUTE_NAME_VINPUT_VERTICAL_OFFSET = ".verticaloffset";
        public const string ATTRIBUTE_NAME_VINPUT_SOURCE_FRAME_RATE = ".sourceframerate";
        public const string ATTRIBUTE_NAME_VINPUT_NOISE_REDUCTION_MODE = ".noisereduction";
        public const string ATTRIBUTE_NAME_VINPUT_NOISE_REDUCTION_STRENGTH = ".noisereductionstrength";
        public const string ATTRIBUTE_NAME_VINPUT_EDGE_ENHANCE = ".edgeenhance";
        public const string ATTRIBUTE_NAME_VINPUT_EDGE_ENHANCE_STRENGTH = ".edgeenhancestrength";
        public const string ATTRIBUTE_NAME_VINPUT_FORMAT_AUTO_DETECT = ".formatautodetect";
        public const string ATTRIBUTE_NAME_VINPUT_USE_SENSOR_MOTION_DETECTION = ".usesensormotiondetection";
        public const string ATTRIBUTE_NAME_VINPUT_LOOPBACK_ENABLE = ".loopbackenable";
        public const string ATTRIBUTE_NAME_VINPUT_ANALOG_CONNECTOR = ".analogconnector";
        public const string ATTRIBUTE_NAME_VINPUT_TARGET_LUMINANCE = ".targetluminance";
        public const string ATTRIBUTE_NAME_VINPUT_WHITE_BALANCE = ".whitebalanceatomas4k";
        public const string ATTRIBUTE_NAME_VINPUT_IS_CALIBRATED = ".iscalibrated";
        public const string ATTRIBUTE_NAME_VINPUT_CALIBRATION_SUPPORTED = ".calibrationsupported";
        
        // sensor attributes
        public const string ATTRIBUTE_NAME_SENSOR_TYPE = ".sensortype";
        public const string ATTRIBUTE_NAME_SENSOR_TEMPERATURE = ".temperature";
        public const string ATTRIBUTE_NAME_SENSOR_MIRROR = ".mirror";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_ZOOM_LEVEL = ".initialzoomlevel";
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_ZOOM_LEVEL = ".currentzoomlevel";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_FOCUS_LEVEL = ".initialfocuslevel";
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_FOCUS_LEVEL = ".currentfocuslevel";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_IRIS_LEVEL = ".initialirislevel";
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_IRIS_LEVEL = ".currentirislevel";
        public const string ATTRIBUTE_NAME_SENSOR_GAIN_LEVEL = ".gainlevel";
        public const string ATTRIBUTE_NAME_SENSOR_BRIGHT_LEVEL = ".brightlevel";
        public const string ATTRIBUTE_NAME_SENSOR_SHUTTER_SPEED = ".shutterspeed";
        public const string ATTRIBUTE_NAME_SENSOR_AUTOMATIC_EXPOSURE = ".automaticexposure";
        public const string ATTRIBUTE_NAME_SENSOR_WHITE_BALANCE = ".whitebalance";
        public const string ATTRIBUTE_NAME_SENSOR_AUTOFOCUS = ".autofocus";
        public const string ATTRIBUTE_NAME_SENSOR_USE_FOR_PTZ = ".useforptzcommands";
        public const string ATTRIBUTE_NAME_SENSOR_AUTO_ICR_THRESHOLD = ".autoicrthreshold";
        public const string ATTRIBUTE_NAME_SENSOR_ICR = ".icr";
        public const string ATTRIBUTE_NAME_SENSOR_AUTO_ICR = ".autoicr";
        public const string ATTRIBUTE_NAME_SENSOR_WIDE_DYNAMIC_RANGE = ".widedynamicrange";
        public const string ATTRIBUTE_NAME_SENSOR_TRANSPARENT_SERIAL_PORT = ".usetransparentserialport";
        public const string ATTRIBUTE_NAME_SENSOR_TRANSPARENT_SERIAL_PORT_INSTANCE = ".transparentserialportinstance";
        public const string ATTRIBUTE_NAME_SENSOR_DIGITAL_ZOOM_ENABLE = ".digitalzoomenable";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_DIGITAL_ZOOM_LEVEL = ".initialdigitalzoomlevel";
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_DIGITAL_ZOOM_LEVEL = ".currentdigitalzoomlevel";
        public const string ATTRIBUTE_NAME_SENSOR_IMAGE_STABILIZATION = ".imagestabilization";
        public const string ATTRIBUTE_NAME_SENSOR_DEFOG = ".defog";
        public const string ATTRIBUTE_NAME_SENSOR_WD_BRIGHT = ".wdbrightlevel";
        public const string ATTRIBUTE_NAME_SENSOR_WD_BRIGTH_COMP = ".wdbrightcompensation";
        public const string ATTRIBUTE_NAME_SENSOR_WD_BRIGTH_COMP_LEVEL = ".wdbrightcompensationlevel";
        public const string ATTRIBUTE_NAME_SENSOR_NOISE_REDUCTION = ".noisereduction";
        public const string ATTRIBUTE_NAME_SENSOR_EXPOSURE = ".exposure";
        public const string ATTRIBUTE_NAME_SENSOR_DETECTED = ".sensordetected";
        public const string ATTRIBUTE_NAME_SENSOR_HIGH_SENSITIVITY = ".highsensitivity";
        public const string ATTRIBUTE_NAME_SENSOR_WB_R_GAIN = ".wbrgain";
        public const string ATTRIBUTE_NAME_SENSOR_WB_B_GAIN = ".wbbgain";
        public const string ATTRIBUTE_NAME_SENSOR_BRIGHTNESS = ".brightness";
        public const string ATTRIBUTE_NAME_SENSOR_SHARPNESS = ".sharpness";
        public const string ATTRIBUTE_NAME_SENSOR_SATURATION = ".saturation";
        public const string ATTRIBUTE_NAME_SENSOR_CONTRAST = ".contrast";
        public const string ATTRIBUTE_NAME_SENSOR_AGC_LIMIT = ".agclimit";
        public const string ATTRIBUTE_NAME_SENSOR_GAIN_LIMIT = ".gainlimit";
        public const string ATTRIBUTE_NAME_SENSOR_LENS_TYPE = ".lenstype";
        public const string ATTRIBUTE_NAME_SENSOR_COARSE_INTEG_TIME = ".coarseintegtime";
        public const string ATTRIBUTE_NAME_SENSOR_ANALOG_GAIN = ".analoggain";
        public const string ATTRIBUTE_NAME_SENSOR_DIGITAL_GAIN = ".digitalgain";
        public const string ATTRIBUTE_NAME_SENSOR_COLOR_GAIN = ".colorgain";
        public const string ATTRIBUTE_NAME_SENSOR_COLOR_LUT = ".colorlut";
        public const string ATTRIBUTE_NAME_SENSOR_DAY_NIGHT_MODE = ".daynightmode";
        public const string ATTRIBUTE_NAME_SENSOR_BACKLIGHT_COMPENSATION = ".backlightcompensation";
        public const string ATTRIBUTE_NAME_SENSOR_MAX_ANALOG_GAIN = ".maxanaloggain";
        public const string ATTRIBUTE_NAME_SENSOR_BLACK_LEVEL = ".blacklevel";
        public const string ATTRIBUTE_NAME_SENSOR_BOOT_LAST_ZOOM_LEVEL = ".bootlastzoomlevel";

        /// <summary>
        /// Sensor types matched by exact string against the sensor type value. "3Seetech" also
        /// appears as a key in SENSOR_TRANSLATE, so the two lists must keep the same spelling.
        /// </summary>
        public static readonly List<string> NOT_CONFIGURABLE_SENSOR_TYPES = new List<string>{
            "3Seetech"
        };

        // video text attributes
        public const string ATTRIBUTE_NAME_VINTEXT_ENABLE = ".enabled";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_COLOR = ".stringcolor";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_1_SIZE = ".string1size";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_1_POSITION = ".string1position";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_1_TEXT = ".string1";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_2_SIZE = ".string2size";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_2_POSITION = ".string2position";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_2_TEXT = ".string2";

        // Image snapshot ive marking attributes
        public const string ATTRIBUTE_NAME_VINPUT_IVE_ENABLED = "ivemarking.enabled";
        public const string ATTRIBUTE_NAME_VINPUT_IVE_DEFAULT_ORIENTATION = "ivemarking.defaultorientation";
        public const string ATTRIBUTE_NAME_VINPUT_IVE_LENS_RPL = "ivemarking.lensrpl";
        public const string ATTRIBUTE_NAME_VINPUT_IVE_ACS = "ivemarking.acs";

        // videoencoder attributes
        public const string ATTRIBUTE_NAME_VENC_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_VENC_RESOLUTION = ".resolution";
        public const string ATTRIBUTE_NAME_VENC_SKIPRATE = ".skiprate";
        public const string ATTRIBUTE_NAME_VENC_FRAMERATE = ".framerate";
        public const string ATTRIBUTE_NAME_VENC_BITRATE = ".bitrate";
        public const string ATTRIBUTE_NAME_VENC_RATECONTROL = ".ratecontrol";
        public const string ATTRIBUTE_NAME_VENC_MCASTAUTO = ".multicastauto";
        public const string ATTRIBUTE_NAME_VENC_MCASTIP = ".multicastipaddress";
        public const string ATTRIBUTE_NAME_VENC_MCASTPORT = ".multicastport";
        public const string ATTRIBUTE_NAME_VENC_ALWAYSON = ".alwayson";
        public const string ATTRIBUTE_NAME_VENC_CUSTOMNAME = ".customname";
        public const string ATTRIBUTE_NAME_VENC_ENCODER_TYPE = ".videosourcetype";
        public const string ATTRIBUTE_NAME_VENC_RTSP_ABSOLUTE_PATH = ".rtspabsolutepath";
        public const string ATTRIBUTE_NAME_VENC_H264_MINQP = ".minqp";
        public const string ATTRIBUTE_NAME_VENC_H264_MAXQP = ".maxqp";
        public const string ATTRIBUTE_NAME_VENC_H264_INTRAINTERVAL = ".intrainterval";
        public const string ATTRIBUTE_NAME_VENC_H264_GOP = ".gopstructure";
        public const string ATTRIBUTE_NAME_VENC_H264_FRAMEFORMAT = ".frameformat";
        public const string ATTRIBUTE_NAME_VENC_H264_VBRAGGR = ".vbraggressiveness";
        public const string ATTRIBUTE_NAME_VENC_H264_PROFILE = ".profile";
        public const string ATTRIBUTE_NAME_VENC_H264_LOW_LATENCY = ".lowlatency";
        public const string ATTRIBUTE_NAME_VENC_MJPEG_QUALITY = ".quality";

        public const string ATTRIBUTE_NAME_VENC_MJPEG_MULTIPART_COMPLIANT = ".multipartcompliant";
        public const string ATTRIBUTE_NAME_VENC_MJPEG_MULTIPART_HEADER_BOUNDRY = ".multipartheaderboundry";
        public const string ATTRIBUTE_NAME_VENC_MJPEG_MULTIPART_BODY_BOUNDRY = ".multipartbodyboundry";

        // videooutput attributes
        public const string ATTRIBUTE_NAME_VOUTPUT_BGCOLOR = ".bgcolor";
        public const string ATTRIBUTE_NAME_VOUTPUT_STANDARD = ".outputformat";
        public const string ATTRIBUTE_NAME_VOUTPUT_CONTRASTDIV = ".enablecontrastdivider";
        public const string ATTRIBUTE_NAME_VOUTPUT_CONNECTOR = ".outputconnector";
        public const string ATTRIBUTE_NAME_VOUTPUT_HD_FORMAT = ".outputhdformat";
        public const string ATTRIBUTE_NAME_VOUTPUT_LAYOUT = ".layout";
        public const string ATTRIBUTE_NAME_VOUTPUT_SEQUENCE = ".decodersequence";
        public const string ATTRIBUTE_NAME_VOUTPUT_SEQUENCE_INTERVAL = ".decodersequenceduration";

        // videodecoder attributes
        public const string ATTRIBUTE_NAME_VDEC_STARVE = ".starve";
        public const string ATTRIBUTE_NAME_VDEC_CODEC = ".codec";

        // audioencoder attributes
        public const string ATTRIBUTE_NAME_AENC_SAMPLING = ".sampling";
        public const string ATTRIBUTE_NAME_AENC_GAIN = ".gain";
        public const string ATTRIBUTE_NAME_AENC_CODEC = ".compression";
        public const string ATTRIBUTE_NAME_AENC_LAW = ".law";
        public const string ATTRIBUTE_NAME_AENC_BITRATE = ".bitrate";
        public const string ATTRIBUTE_NAME_AENC_AAC = ".aactype";
        public const string ATTRIBUTE_NAME_AENC_SOURCE = ".source";
        public const string ATTRIBUTE_NAME_AENC_HDMISTATUS = ".hdmistatus";
        public const string ATTRIBUTE_NAME_AENC_ENABLED = ".enabled";

        // audiodecoder attributes
        public const string ATTRIBUTE_NAME_ADEC_GAIN = ".gain";
        public const string ATTRIBUTE_NAME_ADEC_CODEC = ".decoder";
        public const string ATTRIBUTE_NAME_ADEC_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_ADEC_SAMPLING = ".sampling";

        // serial port attributes
        public const string ATTRIBUTE_NAME_SERIAL_NAME = ".portname";
        public const string ATTRIBUTE_NAME_SERIAL_TCPPORT = ".tcpport";
        public const string ATTRIBUTE_NAME_SERIAL_MODE = ".mode";
        public const string ATTRIBUTE_NAME_SERIAL_BAUDRATE = ".baudrate";
        public const string ATTRIBUTE_NAME_SERIAL_DATABITS = ".databits";
        public const string ATTRIBUTE_NAME_SERIAL_STOPBITS = ".stopbits";
        public const string ATTRIBUTE_NAME_SERIAL_PARITY = ".parity";
        public const string ATTRIBUTE_NAME_SERIAL_ENABLED = ".enabled";

        // P2P attributes
        public const string ATTRIBUTE_NAME_P2P_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_P2P_INSTANCE = ".instance";
        public const string ATTRIBUTE_NAME_P2P_DESCRIPTION = ".description";
        public const string ATTRIBUTE_NAME_P2P_SRCVIDEOSOURCEINDEX = ".srcvideosourceindex";
        public const string ATTRIBUTE_NAME_P2P_DSTADDRESS = ".dstaddress";
        public const string ATTRIBUTE_NAME_P2P_DSTPORT = ".dstport";
        public const string ATTRIBUTE_NAME_P2P_SRCADDRESS = ".srcaddress";
        public const string ATTRIBUTE_NAME_P2P_SRCPORT = ".srcport";
        public const string ATTRIBUTE_NAME_P2P_CONTYPE = ".connectiontype";
        public const string ATTRIBUTE_NAME_P2P_URI = ".activeconnectionuri";
        public const string ATTRIBUTE_NAME_P2P_STATUS = ".activeconnectionstatus";
        public const string ATTRIBUTE_NAME_P2P_FRAMERATE_LIMIT = ".maximumframerate";
        public const string ATTRIBUTE_NAME_P2P_STREAM_MODE = ".streammode";

        // edge recording attributes
        public const string ATTRIBUTE_NAME_EDGEREC_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_EDGEREC_STATE = ".recordingstate";
        public const string ATTRIBUTE_NAME_EDGEREC_DETECTMODE = ".serverdetectmethod";
        public const string ATTRIBUTE_NAME_EDGEREC_PINGTIMEOUT = ".serverdetecttimeout";
        public const string ATTRIBUTE_NAME_EDGEREC_PINGADDRESS = ".serveraddress";
        public const string ATTRIBUTE_NAME_EDGEREC_GROOMMODE = ".groomingmethod";
        public const string ATTRIBUTE_NAME_EDGEREC_MAXFILEDURATION = ".maximumfileduration";
        public const string ATTRIBUTE_NAME_EDGEREC_MAXFILESIZE = ".maximumfilesize";
        public const string ATTRIBUTE_NAME_EDGEREC_USELOCALTIME = ".uselocaltime";
        public const string ATTRIBUTE_NAME_EDGEREC_STORAGEPROFILE = ".storageprofile";
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDERSTATE = ".recorderstate";
        public const string ATTRIBUTE_NAME_EDGEREC_ENCRYPTIONKEY = ".encryptionkey";
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDINGPROFILE = ".recordingprofile";
        public const string ATTRIBUTE_NAME_EDGEREC_POSTEVENTRECORDINGPROFILE = ".posteventrecordingprofile";
        public const string ATTRIBUTE_NAME_EDGEREC_CONTINUOUSRECORDINGRETENTIONTIME = ".continuousrecordingretentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_ARCHIVEPROFILE = ".archiveprofile";

        /// <summary>
        /// These suffixes carry their own "recording." level and are appended to a video input
        /// name, matching the "videoinput_*:*.recording.*" filter.
        /// </summary>
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDMODE = ".recording.recordmode";
        public const string ATTRIBUTE_NAME_EDGEREC_ENCODERRECORDED = ".recording.encoderrecorded";
        public const string ATTRIBUTE_NAME_EDGEREC_RETENTIONTIME = ".recording.retentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_STRICTRETENTIONTIME = ".recording.strictretentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_IOEVENTINPUT = ".recording.ioinputsource";
        public const string ATTRIBUTE_NAME_EDGEREC_IOEVENTINPUTSTATE = ".recording.ioinputstate";
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDINGMODE = ".recording.recordingmode";
        public const string ATTRIBUTE_NAME_EDGEREC_MUTEAUDIO = ".recording.muteaudio";
        public const string ATTRIBUTE_NAME_EDGEREC_EVENTRECORDINGPOSTDURATION = ".recording.eventrecordingpostduration";
        public const string ATTRIBUTE_NAME_EDGEREC_ALARMID = ".recording.alarmid";
        
        public const string ATTRIBUTE_NAME_EDGEREC_USEGLOBALRETENTIONTIME = ".recording.useglobalretentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDALARMMODEONCONTINUOUSRECORDING = ".recording.recordalarmmodeoncontinuousrecording";

        // unit discovery attributes
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_USE_MULTICAST = "unitmanagement.multicastdiscoveryenabled";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_DOMAIN = "unitmanagement.multicastdiscoverydomain";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_IF = "unitmanagement.multicastdiscoveryinterface";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_USE_UNICAST = "unitmanagement.unicastdiscoveryenabled";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_UNICAST_LIST = "unitmanagement.unicastdiscoverylist";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_PORT = "unitmanagement.discoveryport";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_PROTO = "unitmanagement.discoveryprotocol";

        public const string ATTRIBUTE_NAME_UNIT_MANAGEMENT_SYNCUNITTIME = "unitmanagement.syncunittime";
        public const string ATTRIBUTE_NAME_UNIT_MANAGEMENT_DEVRETENTION = "unitmanagement.deviceeventretention";
       
        // PTZ attributes
        public const string ATTRIBUTE_NAME_PTZ_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_PTZ_CONTROL_PROTOCOL = ".controlprotocol";
        public const string ATTRIBUTE_NAME_PTZ_ID = ".ptzid";
        public const string ATTRIBUTE_NAME_PTZ_SUB_ID = ".ptzsubid";
        public const string ATTRIBUTE_NAME_PTZ_SERIALPORT_ID = ".serialportid";
        public const string ATTRIBUTE_NAME_PTZ_MAX_PAN_SPEED = ".maxpanspeed";
        public const string ATTRIBUTE_NAME_PTZ_MAX_TILT_SPEED = ".maxtiltspeed";
        public const string ATTRIBUTE_NAME_PTZ_MAX_ZOOM_SPEED = ".maxzoomspeed";
        public const string ATTRIBUTE_NAME_PTZ_MAX_FOCUS_SPEED = ".maxfocusspeed";
        public const string ATTRIBUTE_NAME_PTZ_MAX_NUMBER_OF_PRESETS = ".maxnumberofpresets";
        public const string ATTRIBUTE_NAME_PTZ_PRESET_TOUR = ".tour";
        public const string ATTRIBUTE_NAME_PTZ_BUILTIN = ".builtin";
        public const string ATTRIBUTE_NAME_PTZ_OVERRIDE_SPEED = ".overridespeed";
        public const string ATTRIBUTE_NAME_PTZ_INCLUDE_BUILTIN_CC = ".includebuiltincustomcommands";
        public const string ATTRIBUTE_NAME_PTZ_2_WIRE_DELAY = ".twowirecommanddelay";
        public const string ATTRIBUTE_NAME_PTZ_KEEP_ALIVE_INTERVAL = ".keepaliveinterval";
        public const string ATTRIBUTE_NAME_PTZ_AUXILIARYCOUNT = ".auxiliarycount";
        public const string ATTRIBUTE_NAME_PTZ_HIGHEST_PROG_PRESET_ID = ".highestprogrammablepresetid";
        public const string ATTRIBUTE_NAME_PTZ_ANALOG_TYPES = ".analogtypes";
        public const string ATTRIBUTE_NAME_PTZ_ENABLE_MOVE_CMD_TIMOUT = ".enablemovecommandtimeout";
        public const string ATTRIBUTE_NAME_PTZ_MOVE_CMD_TIMOUT = ".movecommandtimeout";
        public const string ATTRIBUTE_NAME_PTZ_BYPASS_PRESET_CREATION = ".bypasspresetcreation";
        public const string ATTRIBUTE_NAME_PTZ_OVERRIDE_MAXIMUM_NUMBER_OF_PROG_PRESETS = ".overridemaxnumberofprogpresets";
        public const string ATTRIBUTE_NAME_PTZ_OVERRIDED_MAXIMUM_NUMBER_OF_PROG_PRESETS = ".overridedmaxnumberofprogpresets";
        public const string ATTRIBUTE_NAME_PTZ_ENABLE_PROPORTIONAL_SPEED = ".enableproportionalspeed";
        public const string ATTRIBUTE_NAME_PTZ_PROPORTIONAL_SPEED_RATIO = ".proportionalspeedratio";
        public const string ATTRIBUTE_NAME_PTZ_MIN_PAN_SPEED = ".minpanspeed";
        public const string ATTRIBUTE_NAME_PTZ_MIN_TILT_SPEED = ".mintiltspeed";

        // ROI attributes
        public const string ATTRIBUTE_NAME_ROI_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_ROI_POSITION = ".position";
        public const string ATTRIBUTE_NAME_ROI_FRAME_COUNT = ".framecount";
        public const string ATTRIBUTE_NAME_ROI_SENSITIVITY = ".sensitivity";
        public const string ATTRIBUTE_NAME_ROI_ON_THRESHOLD = ".motiononthreshold";
        public const string ATTRIBUTE_NAME_ROI_OFF_THRESHOLD = ".motionoffthreshold";
        public const string ATTRIBUTE_NAME_ROI_ALARM_ON_DELAY = ".alarmondelay";
        public const string ATTRIBUTE_NAME_ROI_ALARM_OFF_DELAY = ".alarmoffdelay";

        // privacy attributes
        public const string ATTRIBUTE_NAME_PRIVACY_ENABLE = ".enabled";
        public const string ATTRIBUTE_NAME_PRIVACY_ZONE = ".zone";

        // PTZ privacy attributes
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_ENABLE = ".enabled";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_PAN = ".pan";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_TILT = ".tilt";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_ZOOM = ".zoom";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_WIDTH = ".width";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_HEIGHT = ".height";

        // sensor text attributes
        public const string ATTRIBUTE_NAME_SENSOR_TEXT_ENABLE = ".enabled";
        public const string ATTRIBUTE_NAME_SENSOR_TEXT_HORIZONTAL_OFFSET = ".horizontaloffset";
        public const string ATTRIBUTE_NAME_SENSOR_TEXT_STRING = ".string";

        // keyscan attributes
        public const string ATTRIBUTE_NAME_KEYSCAN_IMPORT_OUTPUT_FILE = ".keyscanoutputfile";
        public const string ATTRIBUTE_NAME_KEYSCAN_IMPORT_DATE_TIME_FORMAT = ".keyscandatetimeformat";

        // videoinput manager attributes
        public const string ATTRIBUTE_NAME_VIDEOINPUT_ONLY_USE_ONE_INPUT = "videoinputmanager.useonlyoneinput";
        public const string ATTRIBUTE_NAME_VIDEOINPUT_HDMI_SPECIAL_MODE = "videoinputmanager.hdmispecialmode";
        
        // scheduled download attributes
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_BASE_PATH = ".basepath";
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_RESERVED_STORAGE_SIZE = ".reservedstoragesize";
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_CURRENT_STORAGE_SIZE = ".currentstoragesize";
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_MAX_CONCURRENT_DOWNLOADS = ".maxconcurrentdownloads";

        // database attributes
        public const string ATTRIBUTE_NAME_DATABASE_RETENTION_TIME = ".groomingdelay";

        // IO pin state
        public const string ATTRIBUTE_NAME_IOPIN_STATE = ".state";

        // notification attributes
        public const string ATTRIBUTE_NAME_NOTIFICATION_ENABLED = "notification.enabled";
        public const string ATTRIBUTE_NAME_NOTIFICATION_TRIGGERS = ".triggers";

        // PTZ custom command attributes
        public const string ATTRIBUTE_NAME_PTZ_CC_ENABLE = ".enabled";
        public const string ATTRIBUTE_NAME_PTZ_CC_NAME = ".name";
        public const string ATTRIBUTE_NAME_PTZ_CC_RAWCOMMAND = ".rawcommand";
        public const string ATTRIBUTE_NAME_PTZ_CC_NEEDCONFIRMATION = ".needconfirmation";
               
        // displaymanager attributes
        public const string ATTRIBUTE_NAME_DISPLAYMANAGER_DATASOURCE_ENTITYCOUNT = ".datasourceentitycount";

        // display output attributes
        public const string ATTRIBUTE_NAME_DISPLAYOUT_OUTPUTCONNECTOR = ".outputconnector";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_CONNECTED = ".connected";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_BGCOLOR = ".bgcolor";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_RESOLUTION = ".resolution";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_OVERLAYVISIBILITY = ".overlayvisibility";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_SELECTEDVIEW = ".selectedview";

        public static Dictionary<string, string> POSSIBLE_DISPLAYOUT_OVERLAYVISIBILITY = new Dictionary<string, string> {
            { "True",       "True"      },
            { "False",      "False"     }
            };

        /// <summary>
        /// Created empty. Entries have to be added at run time before the list is shown. Because
        /// the field is static and mutable, entries added once stay for the rest of the
        /// application's life unless cleared.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DISPLAYOUT_SELECTEDVIEW = new Dictionary<string, string>();

        // display view attributes
        public const string ATTRIBUTE_NAME_VIEW_TYPE = ".type";
        public const string ATTRIBUTE_NAME_VIEW_NAME = ".name";
        public const string ATTRIBUTE_NAME_VIEW_TILELAYOUT = ".tilelayout";
        public const string ATTRIBUTE_NAME_VIEW_TILEBORDERS = ".tileborders";
        public const string ATTRIBUTE_NAME_VIEW_STRETCHTILECONTENT = ".stretchtilecontent";
        public const string ATTRIBUTE_NAME_VIEW_VIEWSEQUENCE = ".viewsequence";
        public const string ATTRIBUTE_NAME_VIEW_VIEWSEQUENCEINTERVAL = ".viewsequenceinterval";

        //display tile attributes
        public const string ATTRIBUTE_NAME_TILE_DATASOURCE = ".datasource";
        public const string ATTRIBUTE_NAME_TILE_OSD = ".osd";

        /// <summary>
        /// Seeded with a "NotConfigured" entry only; other data sources are added at run time.
        /// Adding a key that already exists throws, so callers that refill it must clear it or
        /// check first.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_TILE_DATASOURCE = new Dictionary<string, string>() { { "NotConfigured", "NotConfigured" } };
        /// <summary>
        /// Seeded with "NotConfigured" and "None"; run-time additions must not reuse either key.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_TILE_OSD = new Dictionary<string, string>() { { "NotConfigured", "NotConfigured" }, { "None", "None" } };


        // display datasource attributes
        public const string ATTRIBUTE_NAME_DATASOURCE_NAME = ".name";
        public const string ATTRIBUTE_NAME_DATASOURCE_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_DATASOURCE_DATATYPE = ".datatype";
        public const string ATTRIBUTE_NAME_DATASOURCE_URI = ".sourceuri";
        public const string ATTRIBUTE_NAME_DATASOURCE_STATUS = ".sourceconnectionstatus";
        public const string ATTRIBUTE_NAME_DATASOURCE_USERNAME = ".username";
        public const string ATTRIBUTE_NAME_DATASOURCE_PASSWORD = ".password";
        public const string ATTRIBUTE_NAME_DATASOURCE_RTSP_STREAM_MODE = ".rtspstreammode";
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_MODE = ".streammode";
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_MULTICAST_GROUP = ".streammulticastgroup";
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_MULTICAST_SOURCE = ".streammulticastsource";
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_PORT = ".streamport";
        public const string ATTRIBUTE_NAME_DATASOURCE_DECODING_PRIORITY = ".decodingpriority";

        public static Dictionary<string, string> POSSIBLE_DATASOURCE_TYPE = new Dictionary<string, string>() {
                                                                                {"Null", "Null"},
                                                                                {"Network", "Network"},
                                                                                {"VGA", "VGA"}};

        // display datasource attributes
        public static Dictionary<string, string> POSSIBLE_DATASOURCE_RTSP_STREAM_MODE = new Dictionary<string, string>() {
                                                                                {"TCP", "TCP"},
                                                                                {"UDP", "UDP"},
                                                                                {"Multicast", "Multicast"}};
        public static Dictionary<string, string> POSSIBLE_DATASOURCE_STREAM_MODE = new Dictionary<string, string>() {
                                                                                {"IonUdp", "IonUdp"},
                                                                                {"IonTcp", "IonTcp"},
                                                                                {"IonUdpMulticast", "IonUdpMulticast"}};
        public static Dictionary<string, string> POSSIBLE_DATASOURCE_DECODING_PRIORITY = new Dictionary<string, string>() {
                                                                                {"RealTime", "RealTime"},
                                                                                {"HighPriority", "HighPriority"},
                                                                                {"Normal", "Normal"},
                                                                                {"BestEffort", "BestEffort"}};

        public static Dictionary<string, string> POSSIBLE_TESTDATASOURCECONNECTION_RESULT = new Dictionary<string, string>() {
                                                                                {"Open", "Open"},
                                                                                {"MediaNotFound", "MediaNotFound"},
                                                                                {"Generic", "Generic"}};

       

        // openjaus attributes
        public const string ATTRIBUTE_NAME_OPENJAUS_CONFIG = "openjaus.openjausconfig";
        public const string ATTRIBUTE_NAME_OPENJAUS_FILTER_CONFIG = "openjaus.openjausfilters";
        public const string ATTRIBUTE_NAME_OPENJAUS_MASSLIST_CONFIG = "openjaus.openjausmasslist";
        public const string ATTRIBUTE_NAME_OPENJAUS_SHAPELISTR_CONFIG = "openjaus.openjausshapelist";
        public const string ATTRIBUTE_NAME_OPENJAUS_CONFIG_DEACTIVE_INPUT_ENABLE = "openjaus.deactivateinputenable";
        public const string ATTRIBUTE_NAME_OPENJAUS_CONFIG_SENSOR_ON_INPUT_DISABLE = "openjaus.resetsensoroninputdisable";
        public const string ATTRIBUTE_NAME_OPENJAUS_MODE = "openjaus.jausmode";

        /// <summary>
        /// Illuminator attributes
        /// </summary>
        public const string ATTRIBUTE_NAME_ILLUMINATOR_TYPE = ".type";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_MODE = ".mode";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_BRIGHTNESS = ".brightness";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_BEAMWIDTHENABLED = ".beamwidthenabled";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_BEAMWIDTH = ".beamwidth";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_ASSOCIATEDVIDEOINPUTID = ".associatedvideoinputid";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_LINKTOSENSOR = ".linktosensor";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_FREQUENCY = ".frequency";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_LED1_INTENSITY = ".led1brightness";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_LED2_INTENSITY = ".led2brightness";


        // device discovery action
        public const string DataSourceDiscoveryTypeAttribute = "internal.datasourcediscoverytype";


        // 
        // system Information type
        //

        public const string SYSINFO_ALL_ALL = "0:0";
        public const string SYSINFO_LOGS_ALL = "1:0";
        public const string SYSINFO_DEVICEINFO_ALL = "2:0";
        public const string SYSINFO_STATS_ALL = "4:0";
        public const string SYSINFO_CONFIG_ALL = "8:0";
        public const string SYSINFO_AUDIT_ALL = "16:0";
        public const string SYSINFO_NVR_ALL = "32:0";
        public const string SYSINFO_HEALTHCHECK_ALL = "64:0";

        //
        // discovery attributes
        //

        public const string DISCOVER_PRODUCT = "product";
        public const string DISCOVER_PRODUCTINFO = "product.info";
        public const string DISCOVER_SUPPORTED_FEATURES = "supported.features";
        public const string DISCOVER_FEATURE = "feature";
        public const string DISCOVER_ADDITIONAL_INFOS = "additional.infos";
        public const string DISCOVER_BOARDID = "board.id";
        public const string DISCOVER_PRODUCTID = "product.id";
        public const string DISCOVER_COMPANY = "company";
        public const string DISCOVER_OEMID = "oem.id";
        public const string DISCOVER_PRODCAT = "productcategory";
        public const string DISCOVER_PRODTYPE = "producttype";
        public const string DISCOVER_MODEL = "model";
        public const string DISCOVER_FWVER = "firmwareversion";
        public const string DISCOVER_SERIAL = "serialnum";
        public const string DISCOVER_MAC = "macaddress";
        public const string DISCOVER_IPV4 = "ipaddressv4";
        public const string DISCOVER_DHCPV4ENABLED = "dhcpv4enabled";
        public const string DISCOVER_IONAPIPORT = "ionapiport";
        public const string DISCOVER_IONAPIPORTSECURE = "ionapisecureport";

        public const string DISCOVER_VICOUNT = "videoinput.count";
        public const string DISCOVER_VOCOUNT = "videooutput.count";
        public const string DISCOVER_AICOUNT = "audioinput.count";
        public const string DISCOVER_AOCOUNT = "audiooutput.count";
        public const string DISCOVER_SERPORTCOUNT = "serialport.count";
        public const string DISCOVER_INPUTCOUNT = "inputpin.count";
        public const string DISCOVER_OUTPUTCOUNT = "outputrelay.count";

        public const string DISCOVER_AUTHMETHOD = "authenticationmethod";

        public const string DISCOVEROEM_WEBLOGO1 = "weblogo1";
        public const string DISCOVEROEM_WEBLOGO2 = "weblogo2";
        public const string DISCOVEROEM_HEADERBAR_COLOR = "headerbarcolor";

        public const string DISCOVER_PTZ_FEATURES = "ptz.features";
        public const string DISCOVER_IMAGING_FEATURES = "imaging.features";

        // Network interface (wireless) authentication mode attr values

        public const string NETIF_AUTH_WPA2_P_AES = "WPA2-Personal/AES";
        public const string NETIF_AUTH_WPA2_E_MSCHAP = "WPA2-Enterprise/MSCHAPv2";
        public const string NETIF_AUTH_OSLOCKED = "Windows/Locked";

        // JPEG upload attributes
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPSERVERADDRESS = ".ftpserveraddress";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPSERVERPORT = ".ftpserverport";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPSERVERFOLDER = ".ftpserverfolder";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPUSERNAME = ".ftpusername";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPPASSWORD = ".ftppassword";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_UPLOADINTERVAL = ".uploadinterval";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_PREVIOUSIMAGESTOKEEP = ".previousimagestokeep";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_JPEGMODE = ".jpegmode";

        // Encoder Profile attributes
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_NAME = ".name";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_DESCRIPTION = ".description";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_CODEC = ".codec";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_RESOLUTION = ".resolution";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_SKIPRATE = ".skiprate";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_BITRATE = ".bitrate";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_QUALITY = ".quality";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_INTRAINTERVAL = ".intrainterval";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_PROFILE = ".profile";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_FIXEDCODEC = ".fixedcodec";

        // device attributes
        public const string ATTRIBUTE_NAME_DEVICE_PRIMARYH264_PROFILE = ".primaryh264profile";
        public const string ATTRIBUTE_NAME_DEVICE_SECONDARYH264_PROFILE = ".secondaryh264profile";
        public const string ATTRIBUTE_NAME_DEVICE_PRIMARYMJPEG_PROFILE = ".primarymjpegprofile";

        // alarm attributes
        public const string ATTRIBUTE_NAME_ALARM_ONIO_RECORDINGRETENTIONTIME = "alarm_1.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_ONMOTION_RECORDINGRETENTIONTIME = "alarm_2.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_ONCONNECTION_RECORDINGRETENTIONTIME = "alarm_3.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_ONDEMAND_RECORDINGRETENTIONTIME = "alarm_4.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_CUSTOMALARM_RECORDINGRETENTIONTIME = "alarm_5.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_CUSTOMALARM_ALARMUNIQUEID = "alarm_5.alarmuniqueid";
        public const string ATTRIBUTE_NAME_ALARM_ALARMUNIQUEID = ".alarmuniqueid";

        // metarecorder
        public const string ATTRIBUTE_NAME_METARECORDER_GROOMMODE = "metarecorder.groomingmethod";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSENABLED = "metarecorder.gps.enabled";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSGROOMMODE = "metarecorder.gps.groomingmethod";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSRETENTION = "metarecorder.gps.retention";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSRETENTIONTYPE = "metarecorder.gps.retentiontype";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSRETENTIONSTRICT = "metarecorder.gps.strictretentiontime";

        // OSD attributes 
        public const string ATTRIBUTE_NAME_OSD_NAME = ".name";
        public const string ATTRIBUTE_NAME_OSD_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_OSD_FOREGROUND_COLOR = ".foregroundcolor";
        public const string ATTRIBUTE_NAME_OSD_BACKGROUND_COLOR = ".backgroundcolor";
        public const string ATTRIBUTE_NAME_OSD_STRING1 = ".string1";
        public const string ATTRIBUTE_NAME_OSD_STRING1_ALIGNMENT = ".string1alignment";
        public const string ATTRIBUTE_NAME_OSD_STRING1_OFFSET = ".string1offset";
        public const string ATTRIBUTE_NAME_OSD_STRING1_POSITION = ".string1position";
        public const string ATTRIBUTE_NAME_OSD_STRING1_FONT = ".string1font";
        public const string ATTRIBUTE_NAME_OSD_STRING1_SIZE = ".string1size";
        public const string ATTRIBUTE_NAME_OSD_STRING2 = ".string2";
        public const string ATTRIBUTE_NAME_OSD_STRING2_ALIGNMENT = ".string2alignment";
        public const string ATTRIBUTE_NAME_OSD_STRING2_OFFSET = ".string2offset";
        public const string ATTRIBUTE_NAME_OSD_STRING2_POSITION = ".string2position";
        public const string ATTRIBUTE_NAME_OSD_STRING2_FONT = ".string2font";
        public const string ATTRIBUTE_NAME_OSD_STRING2_SIZE = ".string2size";
        public const string ATTRIBUTE_NAME_OSD_STRING3 = ".string3";
        public const string ATTRIBUTE_NAME_OSD_STRING3_ALIGNMENT = ".string3alignment";
        public const string ATTRIBUTE_NAME_OSD_STRING3_OFFSET = ".string3offset";
        public const string ATTRIBUTE_NAME_OSD_STRING3_POSITION = ".string3position";
        public const string ATTRIBUTE_NAME_OSD_STRING3_FONT = ".string3font";
        public const string ATTRIBUTE_NAME_OSD_STRING3_SIZE = ".string3size";
        public const string ATTRIBUTE_NAME_OSD_STRING4 = ".string4";
        public const string ATTRIBUTE_NAME_OSD_STRING4_ALIGNMENT = ".string4alignment";
        public const string ATTRIBUTE_NAME_OSD_STRING4_OFFSET = ".string4offset";
        public const string ATTRIBUTE_NAME_OSD_STRING4_POSITION = ".string4position";
        public const string ATTRIBUTE_NAME_OSD_STRING4_FONT = ".string4font";
        public const string ATTRIBUTE_NAME_OSD_STRING4_SIZE = ".string4size";

        //
        // possible value -- POSSIBLE_attribute_name_attribute-value
        //
        public static Dictionary<string, string> POSSIBLE_AUTH_METHOD = new Dictionary<string, string>{
                                                                                { "None",       "Disabled"          },
                                                                                { "Basic",      "Basic"             },                                                                
                                                                                { "BasicSha",   "BasicSha"          },
                                                                                { "Windows",    "Windows"           },
                                                                                { "Altea",      "Digest(digest262)" },
                                                                                { "AlteaSha",   "Digest(digest256)" },
                                                                                { "WindowsSC",  "WindowsSmartcard"  }
                                                                            };
        /// <summary>
        /// Keys are sent to the device and labels shown to the user. The key "standard" is
        /// lower-case while the others are Pascal case; lookups are case-sensitive, so the key must
        /// be matched exactly.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_ENCODERS = new Dictionary<string, string>{
                                                                                { "NotConfigured",  "NotConfigured"         },
                                                                                { "Auto",           "Automatic"             },
                                                                                { "standard",       "Standard (D1, 720p)"   },
                                                                                { "HighDefOnly",    "High Definition"       }

                                                                            };
        public static Dictionary<string, string> POSSIBLE_VID_ENCODERS_H264 = new Dictionary<string, string>{
                                                                                { "NTSC",           "NTSC"          },
                                                                                { "PAL",            "PAL"           },
                                                                                { "HD1080i",        "HD1080i"       },
                                                                                { "HD720p",         "HD720p"        }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VID_VINTEXT_SIZE = new Dictionary<string, string>{
                                                                                { "Small",          "Small"         },
                                                                                { "Medium",         "Medium"        },
                                                                                { "Large",          "Large"         }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VID_VINTEXT_COLOR = new Dictionary<string, string>{
                                                                                { "White",          "White"         },
                                                                                { "Black",          "Black"         },
                                                                                { "Red",            "Red"           }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VID_VIN_WIDESCREEN = new Dictionary<string, string>{
                                                                                { "Disabled",       "Disabled"      },
                                                                                { "16-9Crop",       "16-9Crop"      },
                                                                                { "16-9Zoom",       "16-9Zoom"      }
                                                                            };
        /// <summary>
        /// The key names and the display labels do not follow the same frame-rate figures. For
        /// example, the key "HD720p60" shows "720p 30fps". The label is display text only; the key
        /// is what gets stored.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_VIN_HDFORMAT = new Dictionary<string, string>{
                                                                                { "NotDefined",     "Not Defined"       },
                                                                                { "HD720p30",       "720p 25fps"        },
                                                                                { "HD720p60",       "720p 30fps"        },
                                                                                { "HD1080i50",      "1080i 25fps"       },
                                                                                { "HD1080i60",      "1080i 30fps"       },
                                                                                { "HD1080p25",      "1080p 25fps"       },
                                                                                { "HD1080p30",      "1080p 30fps"       }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VID_VIN_ANALOG_CONNECTOR = new Dictionary<string, string>{
                                                                                { "00_BNC",         "BNC"               }
        };

        public static Dictionary<string, string> POSSIBLE_VID_VIN_NOISE_REDUCTION_FORMAT = new Dictionary<string, string>{
                                                                                { "None",          "Off"               },
                                                                                { "Temporal",      "Temporal"               }
        };

        public static Dictionary<string, string> POSSIBLE_SERIAL_MODE = new Dictionary<string, string>{
                                                                                { "None",           "None"              },
                                                                                { "Normal",         "Normal"            },
                                                                                { "TransparentServer","TransparentServer"       },
                                                                                { "TransparentClient","TransparentClient"       }
                                                                            };
        /// <summary>
        /// The key is what the device stores ("None", "Even"). The label is what is shown
        /// ("NoParity", "EvenParity").
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SERIAL_PARITY = new Dictionary<string, string>{
                                                                                { "None",           "NoParity"      },
                                                                                { "Mark",           "MarkParity"    },
                                                                                { "Even",           "EvenParity"    },
                                                                                { "Odd",            "OddParity"     }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VIDENC_RATECONTROL = new Dictionary<string, string>{
                                                                                { "CBR",            "CBR"          },
                                                                                { "VBR",            "VBR"          },
                                                                                { "MaxBitrateComp", "MaxBitrateComp"}
                                                                            };
        public static Dictionary<string, string> POSSIBLE_PTZ_CONTROLPROTOCOL = new Dictionary<string, string>{
                                                                                { "NotSpecified",   "NotSpecified"  },
                                                                                { "Pelco-D",        "Pelco-D"       },
                                                                                { "Pelco-P",        "Pelco-P"       },
                                                                                { "Vicon",          "Vicon"         },
                                                                                { "AD",             "AD"            },
                                                                                { "Sony",           "Sony"          }
                                                                            };
        /// <summary>
        /// Keys are serial port numbers as strings, from "1" to "4".
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_PTZ_SERIALPORTASSOC = new Dictionary<string, string>{
                                                                                { "1",              "Serial #1"     },
                                                                                { "2",              "Serial #2"     },
                                                                                { "3",              "Serial #3"     },
                                                                                { "4",              "Serial #4"     }
                                                                            };
               /// <summary>
               /// These three mode strings serve both as values written to the device and as the
               /// keys of POSSIBLE_EDGEREC_DETECTMODE below. Renaming one changes both.
               /// </summary>
               public const string EDGEREC_MODE_PING = "PingServer";
        public const string EDGEREC_MODE_HTTP_API = "ServerApiHeartbeat";
        public const string EDGEREC_MODE_RTSP_API = "RtspServerApiHeartbeat";
        /// <summary>
        /// Keys are the constants above. Each must stay unique or the static initializer throws.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_EDGEREC_DETECTMODE = new Dictionary<string, string>{
                                                                                { EDGEREC_MODE_PING,            "Ping Server"             },
                                                                                { EDGEREC_MODE_HTTP_API,        "Http Server Api Heartbeat"  },
                                                                                { EDGEREC_MODE_RTSP_API,        "Rtsp Server Api Heartbeat"  }
                                                                            };
        /// <summary>
        /// Recording mode values sent to the device. They are also the keys of
        /// POSSIBLE_EDGEREC_RECORDMODE, so the table follows any change here.
        /// </summary>
        public const string EDGEREC_RECMODE_CONTINUOUS = "RecordContinuous";
        public const string EDGEREC_RECMODE_ONEVENT = "RecordOnEvent";
        public const string EDGEREC_RECMODE_NOTRECORDED = "NotRecorded";
        public const string EDGEREC_RECMODE_ONCONNLOST = "RecordOnConnLost";
        public const string EDGEREC_RECMODE_ONDEMAND = "RecordOnDemand";
        public const string EDGEREC_RECMODE_ONIOEVENT = "RecordOnIOEvent";
        public const string EDGEREC_RECMODE_ONMOTIONEVENT = "RecordOnMotion";
        public const string EDGEREC_RECMODE_ONCUSTOMALARM = "RecordOnCustomAlarm";

        public static Dictionary<string, string> POSSIBLE_EDGEREC_RECORDMODE = new Dictionary<string, string>{
                                                                                { EDGEREC_RECMODE_CONTINUOUS,             "Continuous"              },
                                                                                { EDGEREC_RECMODE_ONEVENT,                "On Event"                },
                                                                                { EDGEREC_RECMODE_NOTRECORDED,            "Not Recorded"            },
                                                                                { EDGEREC_RECMODE_ONCONNLOST,             "On Connection Lost"      },
                                                                                { EDGEREC_RECMODE_ONDEMAND,               "On Demand"               },
                                                                                { EDGEREC_RECMODE_ONIOEVENT,              "On IO Event"             },
                                                                                { EDGEREC_RECMODE_ONMOTIONEVENT,          "On Motion Event"         },
                                                                                { EDGEREC_RECMODE_ONCUSTOMALARM,          "On Custom Alarm Event"   }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_EDGEREC_GROOMINGMODE = new Dictionary<string, string>{
                                                                                { "FileDate",           "File Date"             },
                                                                                { "DatabaseClip",       "Database"              },
                                                                                { "Immediate",          "Immediate"             }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_METADATAGPS_GROOMINGMODE = new Dictionary<string, string>{
                                                                                { "FileDate",           "File Date"             },
                                                                                { "DatabaseClip",       "Database"              }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_METADATA_GROOMINGMODE = new Dictionary<string, string>{
                                                                                { "DatabaseClip",       "Database"              }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_EDGEREC_RECORDERSTATE = new Dictionary<string, string>{
                                                                                { "PoweredOff",         "Powered Off"           },
                                                                                { "NotAllowed",         "Not Allowed"           },
                                                                                { "Idle",               "Idle"                  },
                                                                                { "WaitForFirstRecord", "Wait For First Record" },
                                                                                { "Recording",          "Recording"             }
                                                                            };
        /// <summary>
        /// Key and label are identical and include a space. This is a fixed set of six, matching
        /// MAX_IO_INPUT_COUNT.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_ONEVENT_IOINPUT = new Dictionary<string, string>{
                                                                                { "IOInput 1",          "IOInput 1"           },
                                                                                { "IOInput 2",          "IOInput 2"           },
                                                                                { "IOInput 3",          "IOInput 3"           },
                                                                                { "IOInput 4",          "IOInput 4"           },
                                                                                { "IOInput 5",          "IOInput 5"           },
                                                                                { "IOInput 6",          "IOInput 6"           }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_ONEVENT_IOSTATE = new Dictionary<string, string>{
                                                                                { "Open",               "Open"              },
                                                                                { "Close",              "Close"             }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_AUDIO_INPUTS = new Dictionary<string, string>{
                                                                                { "None",               "None"             },
                                                                                { "Hdmi1",              "Hdmi 1 Audio In"   }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VIDEOOUT_LAYOUT = new Dictionary<string, string>{
                                                                                { "Single Video",       "Single Video"      },
                                                                                { "Dual O/P Active",    "Dual O/P Active"   },
                                                                                { "Quad O/P Active",    "Quad O/P Active"   }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VIDEOOUT_BGCOLORS = new Dictionary<string, string>{
                                                                                { "Black",              "Black"             },
                                                                                { "Gray",               "Gray"              },
                                                                                { "White",              "White"             }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_VIDDEC_STARVE = new Dictionary<string, string>{
                                                                                { "on",                 "On"                },
                                                                                { "off",                "Off"               }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_CONN_TYPE = new Dictionary<string, string>{
                                                                                { "RTPH264",             "RTP/H264"             },
                                                                                { "RTPMPEG4",            "RTP/MPEG4"            },
                                                                                { "RTPMJPEG",            "RTP/MJPEG"            },
                                                                                { "HTTPMJPEG",           "HTTP/Multipart MJPEG" },
                                                                                { "HTTPJPEG",            "HTTP/JPEG"            }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_CONN_STREAM_MODE = new Dictionary<string, string>{
                                                                                { "Unicast(UDP)",        "Unicast (UDP)"        },
                                                                                { "Unicast(TCP)",        "Unicast (TCP)"        },
                                                                                { "Multicast",           "Multicast"            },
                                                                                { "NotApplicable",       "Not Applicable"       }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_ACTIVECONNSTATE = new Dictionary<string, string>{
                                                                                { "Ready",              "Ready"                 },
                                                                                { "NotDefined",         "Not defined"           },
                                                                                { "Error",              "Error"                 },
                                                                                { "Disconnected",       "Disconnected"          },
                                                                                { "Connected",          "Connected"             },
                                                                                { "NoSignal",           "No signal"             },
                                                                                { "NotAllowed",         "NotAllowed"             }
                                                                                                                                                            };
        /// <summary>
        /// The numeric prefix on each key ("0_", "1_", up to "14_") is part of the value exchanged
        /// with the device. Sorting these keys as strings puts "10_Linked" before "2_Error", so
        /// code that needs the numeric order has to parse the prefix first.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_HEALTHCHECK_STATUS = new Dictionary<string, string>{
                                                                                { "0_Ok",              "Ok"                 },
                                                                                { "1_Warning",         "Warning"           },
                                                                                { "2_Error",           "Error"              },
                                                                                { "3_Low",             "Low"              },
                                                                                { "4_High",            "High"              },
                                                                                { "5_NotAssigned",     "Not Assigned"              },
                                                                                { "6_NotInstalled",    "Not Installed"              },
                                                                                { "7_NotAvailable",    "Not Available"              },
                                                                                { "8_NoSignal",        "No Signal"              },
                                                                                { "9_Clear",           "Clear"              },
                                                                                { "10_Linked",         "linked"              },
                                                                                { "11_NoPower",        "No Power"              },
                                                                                { "12_PowerOff",       "PowerOff"              },
                                                                                { "13_LinkFailure",    "Link Failure"              },
                                                                                { "14_Dropping",       "Dropping"              }
                                                                        };

        public static Dictionary<string, string> POSSIBLE_AUDIO_SOURCE = new Dictionary<string, string>{
                                                                                { "Mic",                    "Mic"                  },
                                                                                { "Line",                   "Line"                },
                                                                                { "Hdmi",                   "Hdmi"              }
                                                                        };
        /// <summary>
        /// Keys carry a hexadecimal prefix joined to a symbolic name with an underscore. A lookup
        /// needs the whole key exactly as received, including the letter case of the hex digits,
        /// because Dictionary&lt;string, string&gt; compares ordinally.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_HEALTHCHECK_ERROR = new Dictionary<string, string>{
                                                                                { "0x000C8001_AudioInputNotFound",              "Audio Input not found"                 },
                                                                                { "0x000D8002_VideoInputNotFound",              "Video Input not found"                 },
                                                                                { "0x000F8003_VideoOutputNotFound",             "Video Output not found"                 },
                                                                                { "0x00118005_StorageNotFound",                 "Storage not found"                 },
                                                                                { "0x00128007_NetworkInterfaceNotFound",        "Network Interface not found"                 },
                                                                                { "0x00138008_DatabaseNotFound",                "Database not found"                 },
                                                                                { "0x00168010_PTZControllerNotFound",           "PTZController not found"                 },
                                                                                { "0x0017a011_VideoPlaybackNotFound",           "VideoPlayback not found"                 },
                                                                                { "0x00189012_DatabaseNotFound",                "DatabaseNotFound not found"                 },
                                                                                { "0x00198013_NotFound",                        "NotFound("+"ion_metarecording"+"/"+"GPS"+") not configured"},
                                                                                { "0x001a8014_NotFound",                        "NotFound("+"ion_edgerecording"+") not configured"	     },
                                                                                { "0x001b8015_NotFound",                        "NotFound("+"ion_archive"+") not configured"	         },
                                                                                { "0x001c8016_NotFound",                        "NotFound("+"ion_scheduleddownload"+") not configured"  },
                                                                                { "0x001d8017_NotFound",                        "NotFound("+"ion_retention"+") not configured"	         },
                                                                                { "0x001f0001_AudioInputConfigNotFound",        "Audio Input configuration not found"     },
                                                                                { "0x001f0002_VideoInputConfigNotFound",        "Video Input configuration not found"   },
                                                                                { "0x001f0003_VideoOutputConfigNotFound",       "Video Output configuration not found"  },
                                                                                { "0x001f0004_DiskManagerConfigNotFound",       "Disk Manager configuration not found"  },
                                                                                { "0x001f0005_StorageConfigNotFound",           "Storage configuration not found"         },
                                                                                { "0x001F0007_NetworkMangerConfigNotFound",     "Network Manager configuration not found" },
                                                                                { "0x001F0008_DataBaseConfigNotFound",          "DataBase configuration not found" },
                                                                                { "0x001F0010_PtzConfigNotFound",               "Ptz configuration not found" },
                                                                                { "0x001F0011_videoPlaybackConfigNotFound",     "videoPlayback configuration not found" },
                                                                                { "0x001F0012_databaseManagerConfigNotFound",   "databaseManager configuration not found" },
                                                                                { "0x001F0013_MetaDataRecorderConfigNotFound",  "MetaDataRecorder configuration not found"  },
                                                                                { "0x001F0014_EdgeRecorderConfigNotFound",	    "EdgeRecorder configuration not found"      },
                                                                                { "0x001F0015_ArchiveRsConfigNotFound",	        "ArchiveRs configuration not found"         },
                                                                                { "0x001F0016_ScheduledDownloadConfigNotFound", "ScheduledDownload configuration not found"},
                                                                                { "0x001F0017_ConfigRetentionNotFound",	        "Retention configuration not found"         }
                                                                            };

        public static Dictionary<string, string> POSSIBLE_USER_ROLES = new Dictionary<string, string>{
                                                                                { "Admin",                    "Admin"                },
                                                                                { "Operator",                 "Operator"             },
                                                                                { "Service",                 "Service"             },
                                                                                { "Guest",                "Guest"             }
                                                                        };
        public static Dictionary<string, string> POSSIBLE_DEINTERLACING_MODES = new Dictionary<string, string>{
                                                                                { "Off",                    "Off"                  },
                                                                                { "Blend",                 "Blend"             },
                                                                                { "Weave",                 "Weave"             }
                                                                        };
        public static Dictionary<string, string> POSSIBLE_VBR_AGGRESSIVENESS = new Dictionary<string, string>{
                                                                                { "Conservative",           "Conservative"            },
                                                                                { "Moderate",               "Moderate"                },
                                                                                { "Aggressive",             "Aggressive"              }
                                                                        };
        public static Dictionary<string, string> POSSIBLE_CHECKSTORAGE_RESULTS = new Dictionary<string, string>{
                                                                                { "Pass",                    "Pass"                  },
                                                                                { "AssociationNotDefined",   "Not associated"             },
                                                                                { "StorageProfileNotDefined","Storage profile not defined"             },
                                                                                { "StorageNotFound",         "Storage not found"             }
                                                                        };
        public static Dictionary<string, string> POSSIBLE_STORAGEOPERATION_RESULTS = new Dictionary<string, string>{
                                                                                { "Pass",                    "Pass"                  },
                                                                                { "MountFailed",             "Mount Failed"             },
                                                                                { "UnmountFailed",           "Unmount Failed"             },
                                                                                { "MkFsFailed",              "MkFs Failed"             },
                                                                                { "ExternalDeviceProtocolNotDefined",              "External Device Protocol is not defined"             },
                                                                                { "DeviceConnectionError",                         "Device connection error"             }
        };
        /// <summary>
        /// External device protocol values. Each is a key of POSSIBLE_DEVICE_PROTOCOL.
        /// POSSIBLE_DISCOVERY_TYPE repeats several of the same strings as literals, so changing a
        /// value here does not update that table.
        /// </summary>
        public const string EXTERNALDEVICE_PROTO_NOTDEFINED = "NotDefined";
        public const string EXTERNALDEVICE_PROTO_INTERNAL = "Internal";
        public const string EXTERNALDEVICE_PROTO_ALTETIX = "ALTETIX";
        public const string EXTERNALDEVICE_PROTO_ONVIF = "OnVif";
        public const string EXTERNALDEVICE_PROTO_PSIA = "PSIA";
        public const string EXTERNALDEVICE_PROTO_RP = "SOLRONIX";
        public const string EXTERNALDEVICE_PROTO_AXIS = "AXIS";
        public const string EXTERNALDEVICE_PROTO_GENERIC = "Generic";
        /// <summary>
        /// Built from the constants above, one entry per protocol, in the order a list built from
        /// it would show them.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DEVICE_PROTOCOL = new Dictionary<string, string>{
                                                                                { EXTERNALDEVICE_PROTO_NOTDEFINED,      "Not Defined" },
                                                                                { EXTERNALDEVICE_PROTO_INTERNAL,        "Internal"},
                                                                                { EXTERNALDEVICE_PROTO_ALTETIX,         "ION API"       },
                                                                                { EXTERNALDEVICE_PROTO_ONVIF,           "ONVIF"         },
                                                                                { EXTERNALDEVICE_PROTO_PSIA,            "PSIA"          },
                                                                                { EXTERNALDEVICE_PROTO_RP,              "SOLRONIX Service"   },
                                                                                { EXTERNALDEVICE_PROTO_AXIS,            "AXIS"          },
                                                                                { EXTERNALDEVICE_PROTO_GENERIC,         "Generic"       }
                                                                            };

        public static Dictionary<string, string> POSSIBLE_DEVICE_CONNSTATUS = new Dictionary<string, string>  {
                                                                                { "Disconnected",       "Disconnected" },
                                                                                { "Connected",          "Connected" },
                                                                                { "NotAllowed",         "Not Allowed" },
                                                                                { "IncompatibleDevice", "Incompatible Device" },
                                                                                { "AccessError",        "Access Error" },
                                                                                { "NetworkError",       "Network Error" },
                                                                                { "Error",              "Error" }
                                                                            };

        /// <summary>
        /// Discovery protocol keys differ in case from the protocol constants ("Altetix" against
        /// "ALTETIX", "Onvif" against "OnVif"). The two are not interchangeable in case-sensitive
        /// lookups.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DISCOVERY_PROTO = new Dictionary<string, string>{
                                                                                { "Altetix",     "ION Video"     },
                                                                                { "Onvif",     "Onvif"     },
                                                                                { "All",       "All"       }
                                                                            };

        /// <summary>
        /// Translates a sensor type value from the device into a display name. Only sensor types
        /// listed here get a label. Callers reading an unlisted type must use TryGetValue or
        /// ContainsKey to avoid KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> SENSOR_TRANSLATE = new Dictionary<string, string>{
                                                                                { "Digital" ,"Digital/HDMI" },
                                                                                { "Analog" ,"Analog" },
                                                                                { "MPEG2" ,"MPEG2" },
                                                                                { "IWave" ,"iWave" },
                                                                                { "Pixim" ,"Pixim" },
                                                                                { "Genie" ,"Genie" },
                                                                                { "PiximDigital" ,"Pixim Digital" },
                                                                                { "3Seetech" ,"3Seetech" },
                                                                                { "IPCamera" ,"IPCamera" },
                                                                                { "SonyBlockZoom" ,"SonyBlockZoom" },
                                                                                { "Genie4K" ,"Genie4K" },
                                                                                { "Lidar" ,"Lidar" },
                                                                                { "Thermal" ,"Thermal" },
                                                                                { "RIODOS" ,"Riodos" },
                                                                                { "Egis" ,"Egis" }
                                                                             };
        /// <summary>
        /// A subset of the SENSOR_TRANSLATE keys, with the same labels for each shared key. Adding
        /// a type here without adding it there leaves it without a translation elsewhere.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SENSOR_TYPES = new Dictionary<string, string>{   
                                                                                
                                                                                { "IWave" ,"iWave" },
                                                                                { "Pixim" ,"Pixim" },
                                                                                { "Genie" ,"Genie" },
                                                                                { "Genie4K" ,"Genie4K" },
                                                                                { "Lidar" ,"Lidar" },
                                                                                { "Thermal" ,"Thermal" },
                                                                                { "RIODOS" ,"Riodos" },
                                                                                { "Egis" ,"Egis" }
                                                                             };
        public static Dictionary<string, string> POSSIBLE_SENSOR_WHITE_BALANCE = new Dictionary<string, string>{
                                                                                { "None",           "None"       },
                                                                                { "Manual",         "Manual"     },
                                                                                { "Auto",           "Auto"       },
                                                                                { "Indoor",         "Indoor"     },
                                                                                { "Outdoor",        "Outdoor"    },
                                                                                { "Fluorescent",    "Fluorescent"},
                                                                                { "Incandescent",   "Incandescent"}
                                                                            };
        /// <summary>
        /// Every key here must be distinct. Keys differing only in case, such as "BeachAndSnow" and
        /// "beachAndSnowMode", coexist because the dictionary uses ordinal, case-sensitive
        /// comparison. The label for key "SceLight" differs from its key, so reverse lookup by
        /// label does not return the key text.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SENSOR_AUTO_EXPOSURE = new Dictionary<string, string>{
                                                                                { "None",           "None"       },
                                                                                { "Manual",         "Manual"     },
                                                                                { "FullAuto",       "Full Auto"  },
                                                                                { "ShutterPriority","Shutter priority"},
                                                                                { "IrisPriority",   "Iris Priority"},
                                                                                { "GainPriority",   "Gain Priority"},
                                                                                { "BrightPriority", "Bright Priority"},
                                                                                { "SceLight", "ExComp"},
                                                                                { "Backlight", "Backlight"},
                                                                                { "Indoor", "Indoor"},
                                                                                { "Spotlight", "Spotlight"},
                                                                                { "Sepia", "Sepia"},
                                                                                { "Sport", "Sport"},
                                                                                { "Flower", "Flower"},
                                                                                { "Show", "Show"},
                                                                                { "Party", "Party"},
                                                                                { "BeachAndSnow", "BeachAndSnow"},
                                                                                { "Autumn", "Autumn"},
                                                                                { "HighLight", "HighLight"},
                                                                                { "HowPower", "Low Power"},

                                                                                { "animalMode","animalMode"},
                                                                                { "candleMode","candleMode"},
                                                                                { "beachAndSnowMode","beachAndSnowMode"},
                                                                                { "smartAutoMode","smartAutoMode"},
                                                                                { "fireworksMode","fireworksMode"},

                                                                                { "lowLuminance","lowLuminance"},
                                                                                { "mixedLight","mixedLight"},
                                                                                { "animationMode","animationMode"},
                                                                                { "filmRollMode","filmRollMode"}
                                                                            };
        public static Dictionary<string, string> POSSIBLE_SENSOR_DEFOG_LEVEL = new Dictionary<string, string>{
                                                                                { "Low",            "Low" }  ,
                                                                                { "Medium",         "Medium"}  ,
                                                                                { "High",           "High" }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_SENSOR_MIRROR = new Dictionary<string, string>{
                                                                                { "None",           "None" }  ,
                                                                                { "Tunnel",         "Tunnel - flip image" }  ,
                                                                                { "SelfieMirror",   "SelfieMirror - mirror image" }
                                                                            };

        public static Dictionary<string, string> POSSIBLE_SENSOR_WIDE_DYNAMIC_RANGE = new Dictionary<string, string>{
                                                                                { "Normal",         "Normal"}  ,
                                                                                { "Medium",         "Medium"}  ,
                                                                                { "High",           "High"}
                                                                            };

        public static Dictionary<string, string> POSSIBLE_SENSOR_LENS_TYPE = new Dictionary<string, string>{
                                                                                { "Basic1.4_2.8",   "Basic 1.4 - 2.8"}  ,
                                                                                { "Basic1.8_6.1",   "Basic 1.8 - 6.1"}  ,
                                                                                { "Basic2.5_4.0",   "Basic 2.5 - 4.0"}  ,
                                                                                { "Basic1.4_2.3",   "Basic 1.4 - 2.3"}  ,
                                                                                { "Basic2.5_16.2",  "Basic 2.5 - 16.2"} ,
                                                                                { "Advanced1.8_6.1","Advanced 1.8 - 6.1"} ,
                                                                                { "Advanced2.8_22",  "Advanced 2.8 - 22"} ,
                                                                                { "Advanced2.8_23",  "Advanced 2.8 - 23"}
                                                                            };

        public static Dictionary<string, string> POSSIBLE_SENSOR_COLOR_LUT = new Dictionary<string, string>{
                                                                                { "Color",           "Color"}  ,
                                                                                { "Monochrome",      "Monochrome"},
                                                                                { "MicroWave",          "Micro Wave"},
                                                                                { "RayX",          "RayX"},
                                                                                { "MilliMeter",          "Milli Meter"},
                                                                                { "Ultraviolet",          "Ultraviolet"},
                                                                                { "Infrared",          "Infrared"},
                                                                                { "InfraredWithMask",          "InfraredWithMask"}
                                                                            };

        public static Dictionary<string, string> POSSIBLE_SENSOR_DAYNIGHT_MODE = new Dictionary<string, string>{
                                                                                { "Auto",           "Auto"                },
                                                                                { "Color",          "Color"               },
                                                                                { "Monochrome",     "Monochrome"          }
                                                                            };

        public static Dictionary<string, string> POSSIBLE_GPSCONNECTION_STATUS = new Dictionary<string, string>{
                                                                                { "NotConnected",   "Device disconnected" },
                                                                                { "Connected",      "Device connected"    },
                                                                                { "Assigned",       "Assigned"            },
                                                                                { "GPRMCNoData",    "No GPS data"         },
                                                                                { "BufferOverflow", "Buffer overflow"     },
                                                                                { "Error",          "Error"               }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_WIRELESS_AUTH_MODE = new Dictionary<string, string>{
                                                                                { "None",      "None"                  },
                                                                                { "WEP",       "WEP"                   },
                                                                                { "WPAPSK",    "WPA-PSK (TKIP)"        },
                                                                                { "WPA2PSK",   "WPA2-PSK (AES/TKIP)"   },
                                                                                { "WPA",       "WPA"                   },
                                                                                { "WPA2",      "WPA2"                  }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_JPEGUPLOAD_JPEGMODE = new Dictionary<string, string>{
                                                                                { "ContinousUpload",   "Continous Upload"}  ,
                                                                                { "SnapshotUpload",    "Snapshot Upload"}
                                                                            };
        public static Dictionary<string, string> POSSIBLE_JPEGUPLOAD_ERRORCODE = new Dictionary<string, string>{
                                                                                { "Successful",         "Successful"}  ,
                                                                                { "TransferFailed",     "Transfer Failed"}  ,
                                                                                { "ConnectionFailed",   "Connection Failed"},
                                                                                { "Disabled",           "Disabled"},
                                                                                { "VideoError",         "Video Error"},
                                                                                { "VideoDisabled",      "Video Disabled"}
                                                                            };
        public static Dictionary<string, string> PTZ_CUSTOM_CONVERSION = new Dictionary<string, string>{
                                                                                { "View>PTZCC>PTZ",     "PTZ Custom Command" },
                                                                                { "View>PTZCC>Store",   "Store preset custom command" },
                                                                                { "View>PTZCC>Recall",  "Recall preset custom command" },
                                                                                { "View>PTZCC>Del",     "Delete preset custom command" }
        };
        /// <summary>
        /// The digit prefixes "0_", "1_" and "2_" are part of the key, so code looking up a profile
        /// must pass the full prefixed string, not the bare name.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_ENCODER_PROFILES = new Dictionary<string, string>{
                                                                                { "0_NotConfigured",   "None"   },
                                                                                { "1_Optimal",        "Optimal"   },
                                                                                { "2_AlwaysOn", "OptimalAlwaysOn"   }
                                                                            };

        /// <summary>
        /// Lower-case keys, unlike POSSIBLE_ONEVENT_IOSTATE, which uses "Open" and "Close". The two
        /// are not interchangeable in ordinal lookups.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_IOSTATUS = new Dictionary<string, string>{
                                                                                { "open",   "Open"   },
                                                                                { "close",  "Close"  }
                                                                            };



        /// <summary>
        /// Trigger values written to notification settings. All but NotDefined are keys of both
        /// trigger tables below.
        /// </summary>
        public const string NOTIFICATION_TRIGGER_NOTDEFINED = "NotDefined";
        public const string NOTIFICATION_TRIGGER_SCHEDULE = "Schedule";
        public const string NOTIFICATION_TRIGGER_MOTION = "Motion";
        public const string NOTIFICATION_TRIGGER_MOTION_ON = "MotionOn";
        public const string NOTIFICATION_TRIGGER_MOTION_OFF = "MotionOff";
        public const string NOTIFICATION_TRIGGER_INPUTPIN = "InputPin";
        public const string NOTIFICATION_TRIGGER_INPUTPIN_ON = "InputPinOn";
        public const string NOTIFICATION_TRIGGER_INPUTPIN_OFF = "InputPinOff";
        public const string NOTIFICATION_TRIGGER_BOOT = "Boot";
        public const string NOTIFICATION_TRIGGER_VIDEO_LOSS = "VideoLoss";
        public const string NOTIFICATION_TRIGGER_VIDEO_RESTORE = "VideoRestore";
        public const string NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS = "DeviceConnectionLoss";
        public const string NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE = "DeviceConnectionRestore";

        public const string NOTIFICATION_TRIGGER_DRIVE_FAULT = "DriveFault";
        public const string NOTIFICATION_TRIGGER_LOW_MEMORY = "MemoryLow";
        public const string NOTIFICATION_TRIGGER_TAMPERING = "DeviceTampering";
        public const string NOTIFICATION_TRIGGER_TEMPERATURE_ERROR = "TemperatureError";
        public const string NOTIFICATION_TRIGGER_DRIVE_FULL = "DriveFull";
        public const string NOTIFICATION_TRIGGER_DRIVE_ADDED = "DriveAdded";
        public const string NOTIFICATION_TRIGGER_DRIVE_REMOVED = "DriveRemoved";

        public const string NOTIFICATION_TRIGGER_RECORDER_DISABLED = "RecorderDisabled";

        /// <summary>
        /// The Schedule trigger is shown as "TimeOfDay" and Boot as "SystemBoot"; the rest show
        /// their own value.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_NOTIFICATION_TRIGGER = new Dictionary<string, string>{
                                                                                { NOTIFICATION_TRIGGER_SCHEDULE,       "TimeOfDay"     },
                                                                                { NOTIFICATION_TRIGGER_MOTION,         "Motion"        },
                                                                                { NOTIFICATION_TRIGGER_MOTION_ON,      "MotionOn"      },
                                                                                { NOTIFICATION_TRIGGER_MOTION_OFF,     "MotionOff"     },
                                                                                { NOTIFICATION_TRIGGER_INPUTPIN,       "InputPin"      },
                                                                                { NOTIFICATION_TRIGGER_INPUTPIN_ON,    "InputPinOn"    },
                                                                                { NOTIFICATION_TRIGGER_INPUTPIN_OFF,   "InputPinOff"   },
                                                                                { NOTIFICATION_TRIGGER_BOOT,           "SystemBoot"    },
                                                                                { NOTIFICATION_TRIGGER_VIDEO_LOSS,     "VideoLoss"    },
                                                                                { NOTIFICATION_TRIGGER_VIDEO_RESTORE,  "VideoRestore"    },
                                                                                { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS,  "DeviceConnectionLoss"    },
                                                                                { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE,"DeviceConnectionRestore"    },

                                                                                { NOTIFICATION_TRIGGER_DRIVE_ADDED,    "DriveAdded"    },
                                                                                { NOTIFICATION_TRIGGER_DRIVE_REMOVED,  "DriveRemoved"    },
                                                                                { NOTIFICATION_TRIGGER_DRIVE_FAULT,    "DriveFault"    },
                                                                                { NOTIFICATION_TRIGGER_LOW_MEMORY,     "MemoryLow"    },
                                                                                { NOTIFICATION_TRIGGER_TAMPERING,      "DeviceTampering"    },
                                                                                { NOTIFICATION_TRIGGER_TEMPERATURE_ERROR,"TemperatureError"    },
                                                                                { NOTIFICATION_TRIGGER_DRIVE_FULL,     "DriveFull"    },
                                                                                { NOTIFICATION_TRIGGER_RECORDER_DISABLED, "RecorderDisabled"    }
                                                                            };

        /// <summary>
        /// Category per trigger. The input pin triggers use "IO" while NOTIFICATION_CATEGORY_IO is
        /// "io". An ordinal comparison against that constant therefore does not match them.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES = new Dictionary<string, string>{
                                                                              { NOTIFICATION_TRIGGER_SCHEDULE,      "camera"     },
                                                                              { NOTIFICATION_TRIGGER_MOTION,        "camera"        },
                                                                              { NOTIFICATION_TRIGGER_MOTION_ON,     "camera"      },
                                                                              { NOTIFICATION_TRIGGER_MOTION_OFF,    "camera"     },

                                                                              { NOTIFICATION_TRIGGER_INPUTPIN,      "IO"      },
                                                                              { NOTIFICATION_TRIGGER_INPUTPIN_ON,   "IO"    },
                                                                              { NOTIFICATION_TRIGGER_INPUTPIN_OFF,  "IO"   },

                                                                              { NOTIFICATION_TRIGGER_BOOT,          "system"    },
                                                                              { NOTIFICATION_TRIGGER_VIDEO_LOSS,    "video"   },
                                                                              { NOTIFICATION_TRIGGER_VIDEO_RESTORE, "video"   },
                                                                              { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS,  "camera"    },
                                                                              { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE, "camera"    },
                                                                              { NOTIFICATION_TRIGGER_DRIVE_ADDED,     "system" },
                                                                              { NOTIFICATION_TRIGGER_DRIVE_REMOVED,   "system"    },
                                                                              { NOTIFICATION_TRIGGER_DRIVE_FAULT,     "system"    },
                                                                              { NOTIFICATION_TRIGGER_LOW_MEMORY,      "system"    },
                                                                              { NOTIFICATION_TRIGGER_TAMPERING,       "system"    },
                                                                              { NOTIFICATION_TRIGGER_TEMPERATURE_ERROR, "system"    },
                                                                              { NOTIFICATION_TRIGGER_DRIVE_FULL,      "system"   },
                                                                              { NOTIFICATION_TRIGGER_RECORDER_DISABLED, "system"    }
                                                                            };

        /// <summary>
        /// Category keys for POSSIBLE_NOTIFICATION_CATEGORIES. "system", "video" and "camera" equal
        /// the strings used in the trigger category table; "io" does not.
        /// </summary>
        public const string NOTIFICATION_CATEGORY_SYSTEM = "system";
        public const string NOTIFICATION_CATEGORY_VIDEO = "video";
        public const string NOTIFICATION_CATEGORY_IO = "io";
        public const string NOTIFICATION_CATEGORY_CAMERA = "camera";

        /// <summary>
        /// Insertion order (System, Camera, Video, IO) is the order an enumeration of this
        /// dictionary yields in practice, which sets the order of any list built from it.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_NOTIFICATION_CATEGORIES = new Dictionary<string, string>{
                                                                                { NOTIFICATION_CATEGORY_SYSTEM,     "System"     },
                                                                                { NOTIFICATION_CATEGORY_CAMERA,     "Camera"     },
                                                                                { NOTIFICATION_CATEGORY_VIDEO,      "Video"      },
                                                                                { NOTIFICATION_CATEGORY_IO,         "IO"      }
                                                                            };

        /// <summary>
        /// Besides the compass point names and "DefaultValue", holds one key per whole degree from
        /// "1" to "359". The labels for "90", "180" and "270" are replaced by compass letters.
        /// There is no "0" key; north is only reachable as "N". That makes 377 entries in all: 1 +
        /// 16 + 359 + 1 less for the absent "0", counted as 1 + 16 + 359 = 376 plus none, so code
        /// must not assume a fixed count beyond what the initializer holds.
        /// </summary>
        public static Dictionary<string, string> IVE_MARKING_DEFAULT_ORIENTATION = new Dictionary<string, string>{
                                                                                { "DefaultValue",      "DefaultValue"},

                                                                                { "N",              "N"},
                                                                                { "NNE",            "NNE"},
                                                                                { "NE",             "NE"},
                                                                                { "ENE",            "ENE"},
                                                                                { "E",              "E"},
                                                                                { "ESE",            "ESE"},
                                                                                { "SE",             "SE"},
                                                                                { "SSE",            "SSE"},
                                                                                { "S",              "S"},
                                                                                { "SSW",            "SSW"},
                                                                                { "SW",             "SW"},
                                                                                { "WSW",            "WSW"},
                                                                                { "W",              "W"},
                                                                                { "WNW",            "WNW"},
                                                                                { "NW",             "NW"},
                                                                                { "NNW",            "NNW"},

                                                                                { "1",              "1 degree"},
                                                                                { "2",              "2 degrees"},
                                                                                { "3",              "3 degreess"},
                                                                                { "4",              "4 degrees"},
                                                                                { "5",              "5 degrees"},
                                                                                { "6",              "6 degrees"},
                                                                                { "7",              "7 degreess"},
                                                                                { "8",              "8 degrees"},
                                                                                { "9",              "9 degrees"},
                                                                                { "10",              "10 degrees"},
                                                                                { "11",              "11 degreess"},
                                                                                { "12",              "12 degrees"},
                                                                                { "13",              "13 degrees"},
                                                                                { "14",              "14 degrees"},
                                                                                { "15",              "15 degreess"},
                                                                                { "16",              "16 degrees"},
                                                                                { "17",              "17 degrees"},
                                                                                { "18",              "18 degrees"},
                                                                                { "19",              "19 degreess"},
                                                                                { "20",              "20 degrees"},
                                                                                { "21",              "21 degrees"},
                                                                                { "22",              "22 degrees"},
                                                                                { "23",              "23 degreess"},
                                                                                { "24",              "24 degrees"},
                                                                                { "25",              "25 degrees"},
                                                                                { "26",              "26 degrees"},
                                                                                { "27",              "27 degreess"},
                                                                                { "28",              "28 degrees"},
                                                                                { "29",              "29 degrees"},
                                                                                { "30",              "30 degrees"},
                                                                                { "31",              "31 degreess"},
                                                                                { "32",              "32 degrees"},
                                                                                { "33",              "33 degrees"},
                                                                                { "34",              "34 degrees"},
                                                                                { "35",              "35 degreess"},
                                                                                { "36",              "36 degrees"},
                                                                                { "37",              "37 degrees"},
                                                                                { "38",              "38 degrees"},
                                                                                { "39",              "39 degreess"},
                                                                                { "40",              "40 degrees"},
                                                                                { "41",              "41 degrees"},
                                                                                { "42",              "42 degrees"},
                                                                                { "43",              "43 degreess"},
                                                                                { "44",              "44 degrees"},
                                                                                { "45",              "45 degrees"},
                                                                                { "46",              "46 degrees"},
                                                                                { "47",              "47 degreess"},
                                                                                { "48",              "48 degrees"},
                                                                                { "49",              "49 degrees"},
                                                                                { "50",              "50 degrees"},
                                                                                { "51",              "51 degreess"},
                                                                                { "52",              "52 degrees"},
                                                                                { "53",              "53 degrees"},
                                                                                { "54",              "54 degrees"},
                                                                                { "55",              "55 degreess"},
                                                                                { "56",              "56 degrees"},
                                                                                { "57",              "57 degrees"},
                                                                                { "58",              "58 degrees"},
                                                                                { "59",              "59 degreess"},
                                                                                { "60",              "60 degrees"},
                                                                                { "61",              "61 degrees"},
                                                                                { "62",              "62 degrees"},
                                                                                { "63",              "63 degreess"},
                                                                                { "64",              "64 degrees"},
                                                                                { "65",              "65 degrees"},
                                                                                { "66",              "66 degrees"},
                                                                                { "67",              "67 degreess"},
                                                                                { "68",              "68 degrees"},
                                                                                { "69",              "69 degrees"},
                                                                                { "70",              "70 degrees"},
                                                                                { "71",              "71 degreess"},
                                                                                { "72",              "72 degrees"},
                                                                                { "73",              "73 degrees"},
                                                                                { "74",              "74 degrees"},
                                                                                { "75",              "75 degreess"},
                                                                                { "76",              "76 degrees"},
                                                                                { "77",              "77 degrees"},
                                                                                { "78",              "78 degrees"},
                                                                                { "79",              "79 degreess"},
                                                                                { "80",              "80 degrees"},
                                                                                { "81",              "81 degrees"},
                                                                                { "82",              "82 degrees"},
                                                                                { "83",              "83 degreess"},
                                                                                { "84",              "84 degrees"},
                                                                                { "85",              "85 degrees"},
                                                                                { "86",              "86 degrees"},
                                                                                { "87",              "87 degreess"},
                                                                                { "88",              "88 degrees"},
                                                                                { "89",              "89 degrees"},

                                                                                { "90",              "E (90)"},
                                                                                { "91",              "91 degrees"},
                                                                                { "92",              "92 degrees"},
                                                                                { "93",              "93 degreess"},
                                                                                { "94",              "94 degrees"},
                                                                                { "95",              "95 degrees"},
                                                                                { "96",              "96 degrees"},
                                                                                { "97",              "97 degreess"},
                                                                                { "98",              "98 degrees"},
                                                                                { "99",              "99 degrees"},
                                                                                { "100",              "100 degrees"},
                                                                                { "101",              "101 degreess"},
                                                                                { "102",              "102 degrees"},
                                                                                { "103",              "103 degrees"},
                                                                                { "104",              "104 degrees"},
                                                                                { "105",              "105 degreess"},
                                                                                { "106",              "106 degrees"},
                                                                                { "107",              "107 degrees"},
                                                                                { "108",              "108 degrees"},
                                                                                { "109",              "109 degreess"},
                                                                                { "110",              "110 degrees"},
                                                                                { "111",              "111 degrees"},
                                                                                { "112",              "112 degrees"},
                                                                                { "113",              "113 degreess"},
                                                                                { "114",              "114 degrees"},
                                                                                { "115",              "115 degrees"},
                                                                                { "116",              "116 degrees"},
                                                                                { "117",              "117 degreess"},
                                                                                { "118",              "118 degrees"},
                                                                                { "119",              "119 degrees"},
                                                                                { "120",              "120 degrees"},
                                                                                { "121",              "121 degreess"},
                                                                                { "122",              "122 degrees"},
                                                                                { "123",              "123 degrees"},
                                                                                { "124",              "124 degrees"},
                                                                                { "125",              "125 degreess"},
                                                                                { "126",              "126 degrees"},
                                                                                { "127",              "127 degrees"},
                                                                                { "128",              "128 degrees"},
                                                                                { "129",              "129 degreess"},
                                                                                { "130",              "130 degrees"},
                                                                                { "131",              "131 degrees"},
                                                                                { "132",              "132 degrees"},
                                                                                { "133",              "133 degreess"},
                                                                                { "134",              "134 degrees"},
                                                                                { "135",              "135 degrees"},
                                                                                { "136",              "136 degrees"},
                                                                                { "137",              "137 degreess"},
                                                                                { "138",              "138 degrees"},
                                                                                { "139",              "139 degrees"},
                                                                                { "140",              "140 degrees"},
                                                                                { "141",              "141 degreess"},
                                                                                { "142",              "142 degrees"},
                                                                                { "143",              "143 degrees"},
                                                                                { "144",              "144 degrees"},
                                                                                { "145",              "145 degreess"},
                                                                                { "146",              "146 degrees"},
                                                                                { "147",              "147 degrees"},
                                                                                { "148",              "148 degrees"},
                                                                                { "149",              "149 degreess"},
                                                                                { "150",              "150 degrees"},
                                                                                { "151",              "151 degrees"},
                                                                                { "152",              "152 degrees"},
                                                                                { "153",              "153 degreess"},
                                                                                { "154",              "154 degrees"},
                                                                                { "155",              "155 degrees"},
                                                                                { "156",              "156 degrees"},
                                                                                { "157",              "157 degreess"},
                                                                                { "158",              "158 degrees"},
                                                                                { "159",              "159 degrees"},
                                                                                { "160",              "160 degrees"},
                                                                                { "161",              "161 degreess"},
                                                                                { "162",              "162 degrees"},
                                                                                { "163",              "163 degrees"},
                                                                                { "164",              "164 degrees"},
                                                                                { "165",              "165 degreess"},
                                                                                { "166",              "166 degrees"},
                                                                                { "167",              "167 degrees"},
                                                                                { "168",              "168 degrees"},
                                                                                { "169",              "169 degreess"},
                                                                                { "170",              "170 degrees"},
                                                                                { "171",              "171 degrees"},
                                                                                { "172",              "172 degrees"},
                                                                                { "173",              "173 degreess"},
                                                                                { "174",              "174 degrees"},
                                                                                { "175",              "175 degrees"},
                                                                                { "176",              "176 degrees"},
                                                                                { "177",              "177 degreess"},
                                                                                { "178",              "178 degrees"},
                                                                                { "179",              "179 degrees"},

                                                                                { "180",             "S (180)"},
                                                                                { "181",             "181 degreess"},
                                                                                { "182",             "182 degrees"},
                                                                                { "183",             "183 degrees"},
                                                                                { "184",             "184 degrees"},
                                                                                { "185",             "185 degreess"},
                                                                                { "186",             "186 degrees"},
                                                                                { "187",             "187 degrees"},
                                                                                { "188",             "188 degrees"},
                                                                                { "189",             "189 degreess"},
                                                                                { "190",             "190 degrees"},
                                                                                { "191",             "191 degrees"},
                                                                                { "192",             "192 degrees"},
                                                                                { "193",             "193 degreess"},
                                                                                { "194",             "194 degrees"},
                                                                                { "195",             "195 degrees"},
                                                                                { "196",             "196 degrees"},
                                                                                { "197",             "197 degreess"},
                                                                                { "198",             "198 degrees"},
                                                                                { "199",             "199 degrees"},
                                                                                { "200",              "200 degrees"},
                                                                                { "201",              "201 degreess"},
                                                                                { "202",              "202 degrees"},
                                                                                { "203",              "203 degrees"},
                                                                                { "204",              "204 degrees"},
                                                                                { "205",              "205 degreess"},
                                                                                { "206",              "206 degrees"},
                                                                                { "207",              "207 degrees"},
                                                                                { "208",              "208 degrees"},
                                                                                { "209",              "209 degreess"},
                                                                                { "210",              "210 degrees"},
                                                                                { "211",              "211 degrees"},
                                                                                { "212",              "212 degrees"},
                                                                                { "213",              "213 degreess"},
                                                                                { "214",              "214 degrees"},
                                                                                { "215",              "215 degrees"},
                                                                                { "216",              "216 degrees"},
                                                                                { "217",              "217 degreess"},
                                                                                { "218",              "218 degrees"},
                                                                                { "219",              "219 degrees"},
                                                                                { "220",              "220 degrees"},
                                                                                { "221",              "221 degreess"},
                                                                                { "222",              "222 degrees"},
                                                                                { "223",              "223 degrees"},
                                                                                { "224",              "224 degrees"},
                                                                                { "225",              "225 degreess"},
                                                                                { "226",              "226 degrees"},
                                                                                { "227",              "227 degrees"},
                                                                                { "228",              "228 degrees"},
                                                                                { "229",              "229 degreess"},
                                                                                { "230",              "230 degrees"},
                                                                                { "231",              "231 degrees"},
                                                                                { "232",              "232 degrees"},
                                                                                { "233",              "233 degreess"},
                                                                                { "234",              "234 degrees"},
                                                                                { "235",              "235 degrees"},
                                                                                { "236",              "236 degrees"},
                                                                                { "237",              "237 degreess"},
                                                                                { "238",              "238 degrees"},
                                                                                { "239",              "239 degrees"},
                                                                                { "240",              "240 degrees"},
                                                                                { "241",              "241 degreess"},
                                                                                { "242",              "242 degrees"},
                                                                                { "243",              "243 degrees"},
                                                                                { "244",              "244 degrees"},
                                                                                { "245",              "245 degreess"},
                                                                                { "246",              "246 degrees"},
                                                                                { "247",              "247 degrees"},
                                                                                { "248",              "248 degrees"},
                                                                                { "249",              "249 degreess"},
                                                                                { "250",              "250 degrees"},
                                                                                { "251",              "251 degrees"},
                                                                                { "252",              "252 degrees"},
                                                                                { "253",              "253 degreess"},
                                                                                { "254",              "254 degrees"},
                                                                                { "255",              "255 degrees"},
                                                                                { "256",              "256 degrees"},
                                                                                { "257",              "257 degreess"},
                                                                                { "258",              "258 degrees"},
                                                                                { "259",              "259 degrees"},
                                                                                { "260",              "260 degrees"},
                                                                                { "261",              "261 degreess"},
                                                                                { "262",              "262 degrees"},
                                                                                { "263",              "263 degrees"},
                                                                                { "264",              "264 degrees"},
                                                                                { "265",              "265 degreess"},
                                                                                { "266",              "266 degrees"},
                                                                                { "267",              "267 degrees"},
                                                                                { "268",              "268 degrees"},
                                                                                { "269",              "269 degreess"},

                                                                                { "270",              "W (270)"},

                                                                                { "271",              "271 degrees"},
                                                                                { "272",              "272 degreess"},
                                                                                { "273",              "273 degrees"},
                                                                                { "274",              "274 degrees"},
                                                                                { "275",              "275 degrees"},
                                                                                { "276",              "276 degreess"},
                                                                                { "277",              "277 degrees"},
                                                                                { "278",              "278 degrees"},
                                                                                { "279",              "279 degrees"},
                                                                                { "280",              "280 degreess"},
                                                                                { "281",              "281 degrees"},
                                                                                { "282",              "282 degrees"},
                                                                                { "283",              "283 degrees"},
                                                                                { "284",              "284 degreess"},
                                                                                { "285",              "285 degrees"},
                                                                                { "286",              "286 degrees"},
                                                                                { "287",              "287 degrees"},
                                                                                { "288",              "288 degreess"},
                                                                                { "289",              "289 degrees"},
                                                                                { "290",              "290 degrees"},
                                                                                { "291",              "291 degrees"},
                                                                                { "292",              "292 degreess"},
                                                                                { "293",              "293 degrees"},
                                                                                { "294",              "294 degrees"},
                                                                                { "295",              "295 degrees"},
                                                                                { "296",              "296 degreess"},
                                                                                { "297",              "297 degrees"},
                                                                                { "298",              "298 degrees"},
                                                                                { "299",              "299 degrees"},
                                                                                { "300",              "300 degrees"},
                                                                                { "301",              "301 degreess"},
                                                                                { "302",              "302 degrees"},
                                                                                { "303",              "303 degrees"},
                                                                                { "304",              "304 degrees"},
                                                                                { "305",              "305 degreess"},
                                                                                { "306",              "306 degrees"},
                                                                                { "307",              "307 degrees"},
                                                                                { "308",              "308 degrees"},
                                                                                { "309",              "309 degreess"},
                                                                                { "310",              "310 degrees"},
                                                                                { "311",              "311 degrees"},
                                                                                { "312",              "312 degrees"},
                                                                                { "313",              "313 degreess"},
                                                                                { "314",              "314 degrees"},
                                                                                { "315",              "315 degrees"},
                                                                                { "316",              "316 degrees"},
                                                                                { "317",              "317 degreess"},
                                                                                { "318",              "318 degrees"},
                                                                                { "319",              "319 degrees"},
                                                                                { "320",              "320 degrees"},
                                                                                { "321",              "321 degreess"},
                                                                                { "322",              "322 degrees"},
                                                                                { "323",              "323 degrees"},
                                                                                { "324",              "324 degrees"},
                                                                                { "325",              "325 degreess"},
                                                                                { "326",              "326 degrees"},
                                                                                { "327",              "327 degrees"},
                                                                                { "328",              "328 degrees"},
                                                                                { "329",              "329 degreess"},
                                                                                { "330",              "330 degrees"},
                                                                                { "331",              "331 degrees"},
                                                                                { "332",              "332 degrees"},
                                                                                { "333",              "333 degreess"},
                                                                                { "334",              "334 degrees"},
                                                                                { "335",              "335 degrees"},
                                                                                { "336",              "336 degrees"},
                                                                                { "337",              "337 degreess"},
                                                                                { "338",              "338 degrees"},
                                                                                { "339",              "339 degrees"},
                                                                                { "340",              "340 degrees"},
                                                                                { "341",              "341 degreess"},
                                                                                { "342",              "342 degrees"},
                                                                                { "343",              "343 degrees"},
                                                                                { "344",              "344 degrees"},
                                                                                { "345",              "345 degreess"},
                                                                                { "346",              "346 degrees"},
                                                                                { "347",              "347 degrees"},
                                                                                { "348",              "348 degrees"},
                                                                                { "349",              "349 degreess"},
                                                                                { "350",              "350 degrees"},
                                                                                { "351",              "351 degrees"},
                                                                                { "352",              "352 degrees"},
                                                                                { "353",              "353 degreess"},
                                                                                { "354",              "354 degrees"},
                                                                                { "355",              "355 degrees"},
                                                                                { "356",              "356 degrees"},
                                                                                { "357",              "357 degreess"},
                                                                                { "358",              "358 degrees"},
                                                                                { "359",              "359 degrees"}
          };

        public static Dictionary<string, string> POSSIBLE_VIDENC_MPEG_ENCODERTYPE = new Dictionary<string, string>{
                                                                                { "MPEG1",              "MPEG1"},
                                                                                { "MPEG2",              "MPEG2"}
        };

        public static Dictionary<string, string> JAUS_MODES = new Dictionary<string, string>{
                                                            { "Disabled",          "Disabled"   },
                                                            { "AddressControl",   "Address Control"      },
                                                            { "AddressReporting",   "Address Reporting" },
                                                            { "AddressNotControl","Address Not Control"  },
                                                            { "Heartbeat", "Heartbeat"  }
                                                          };



        //
        // boolean attribute values
        //
        public const string BOOL_TRUE = "True";
        public const string BOOL_FALSE = "False";

        //
        // AENC_CODEC values
        public const string AENC_CODEC_PCM = "PCM";
        public const string AENC_CODEC_AAC = "AAC";
        public const string AENC_CODEC_G711 = "G711";

        // 
        // video encoder codec constants
        //
        public const string VENC_CODEC_H264 = "H264";
        /// <summary>
        /// The MJPEG codec constant holds "MPEG", not "MJPEG". Comparisons must use this constant
        /// rather than a literal.
        /// </summary>
        public const string VENC_CODEC_MJPEG = "MPEG";

        //
        // limits
        // 
        public const int MAX_AUDIO_INPUT_COUNT = 1;
        public const int MAX_AUDIO_OUTPUT_COUNT = 1;
        public const int MAX_VIDEO_INPUT_COUNT = 4;
        public const int MAX_VIDEO_OUTPUT_COUNT = 1;
        public const int MAX_VIDEO_DECODER_COUNT = 4;
        public const int MAX_BOARD_COUNT = 5;
        public const int MAX_IO_INPUT_COUNT = 6;
        public const int MAX_IO_OUTPUT_COUNT = 6;

        // 
        // event types
        //

        public const string EVENT_TYPE_FIRMWAREUPD = "firmwareupgradeprogress";
        public const string EVENT_TYPE_INPUTSTATECHNG = "statechange";
        public const string EVENT_TYPE_OUTPUTSTATECHNG = "outputrelaystatechange";
        public const string EVENT_TYPE_RECSTATECHANGE = "edgerecordingstatechange";
        public const string EVENT_TYPE_ACTIVECONNSTATECHANGE = "activeconnectionstatechange";
        public const string EVENT_TYPE_UNIT_ADDED = "unitadded";
        public const string EVENT_TYPE_UNIT_UPDATED = "unitupdated";
        public const string EVENT_TYPE_UNIT_REMOVED = "unitremoved";
        public const string EVENT_TYPE_UNIT_FOUND = "unitfound";
        public const string EVENT_TYPE_UNIT_UNRESPONSIVE = "unitunresponsive";
        public const string EVENT_TYPE_UNIT_LOST = "unitlost";
        public const string EVENT_TYPE_UNIT_DISCOVERY = "unitdiscovery";
        public const string EVENT_TYPE_AUDIO_HDMI = "audiohdmistatechange";
        public const string EVENT_TYPE_DEVICECONNSTATECHANGE = "deviceconnectionstatechange";
        public const string EVENT_TYPE_DEVICESTATECHANGE = "devicesstatechange";
        public const string EVENT_TYPE_R2PDEVICEOPERATIONALSTATUSUPDATED = "deviceoperationalstatusupdated";
        public const string EVENT_TYPE_R2PDEVICESCHEDULEDDOWNLOADUPDATED = "devicescheduleddownloadupdated";
        public const string EVENT_TYPE_GLOBALSYSTEMSTATECHANGE = "globalsystemstatechange";
        public const string EVENT_TYPE_RESOURCESTATECHANGE = "resourcestatechange";
        public const string EVENT_TYPE_EDGERECORDINGCLIPUPDATED = "edgerecordingclipupdated";
        public const string EVENT_TYPE_MOTION = "motionevent";
        public const string EVENT_TYPE_STATUSPARAM_UPDATED = "statusparamupdated";
        public const string EVENT_TYPE_RECORDERSTATUSCHANGE = "recorderstatuschange";
        public const string EVENT_TYPE_DEVICEDISCOVERED = "devicediscovered";
        public const string EVENT_TYPE_CONFIGURATIONCHANGE = "configurationchange";
        public const string EVENT_TYPE_RECORDERARCHIVECHANGE = "recorderarchivechange";
        public const string EVENT_TYPE_COMPONENTSCHANGE = "componentschange";
        public const string EVENT_TYPE_PTZDATACHANGED = "ptzdatachanged";
        public const string EVENT_TYPE_PTZCMDPROGRESS = "ptzcommandprogress";

        // 
        // company names
        //
        public const string PRODUCTTYPE_SV3200 = "SV-3200";
        public const string PRODUCTCOMPANY_ALTETIX = "ALTETIX";
        public const string PRODUCTCOMPANY_PELVERO = "PelveRo";
        public const string PRODUCTCOMPANY_QUAVANO_CORP = "QUAVANO CORP";
        public const string PRODUCTCOMPANY_SOLRONIX = "SOLRONIX";
        public const string PRODUCTCOMPANY_SOLRONIX_LONGNAME = "rail and road protec gmbh";
        public const string PRODUCTCOMPANY_DIGITAL_ELECTRIC = "VIS";
        public const string PRODUCTCOMPANY_PELRERIA = "Pelreria";
        public const string PRODUCTCOMPANY_AWARE_DIGITAL = "Aware Digital";
        public const string PRODUCTCOMPANY_VALROLOR = "VALROLOR";
        public const string PRODUCTCOMPANY_CALVONIX = "Calvonix";
        public const string PRODUCTCOMPANY_FENLANIA = "FenlaNia";
        public const string PRODUCTCOMPANY_SILENT_SENTINEL = "Silent Sentinel";
        public const string PRODUCTCOMPANY_TORTEREX = "TORTEREX Digital Imaging";
        public const string PRODUCTCOMPANY_BRATETRA = "Bratetra";
        public const string PRODUCTCOMPANY_GALVOTIX = "GALVOTIX System AB";
        public const string PRODUCTCOMPANY_TELRIREX = "Telrirex";

        // license option docstring
        public static Dictionary<string, string> FEATURE_TYPE_EXPLANATION = new Dictionary<string, string>{

                                                                        { PRODUCT_FEATURE_VIDEO_RECORDER, "SV appliance video encoding and recording" },
                                                                        { PRODUCT_FEATURE_IP_CAMERA_VIDEO_RECORDER, "IP camera video encoding and recording" },
                                                                        { PRODUCT_FEATURE_IP_CAMERA, "IP camera control" },
                                                                        { PRODUCT_FEATURE_ALARM_MANAGEMENT, "Alarm management" },
                                                                        { PRODUCT_FEATURE_VIDEO_ENCODER, "Video streaming decoding/encoding" },
                                                                        { PRODUCT_FEATURE_VIDEO_ENCODER_P2P, "Video encoder point to point " },
                                                                        { PRODUCT_FEATURE_AUDIO_ENCODER, "Audio streaming encoding/decoding" },
                                                                        { PRODUCT_FEATURE_AUDIOINP2P, "Audio in iP2P " },
                                                                        { PRODUCT_FEATURE_REPORTING, "Statistics reporting" },
                                                                        { PRODUCT_FEATURE_INPUT_PIN, "Configurable I/O digital input pins" },
                                                                        { PRODUCT_FEATURE_OUTPUT_RELAY, "Configurable I/O digital output relays" },
                                                                        { PRODUCT_FEATURE_GPS_RECORDER, "GPS metadata recording" },
                                                                        { PRODUCT_FEATURE_SERIAL_PORT, "Multi-Protocol serial ports" },
                                                                        { PRODUCT_FEATURE_NOTIFICATION, "Automated actions on triggers" },
                                                                        { PRODUCT_FEATURE_GLOBAL_ENCODER_PROFILE, "Common encoder parameters" },
                                                                        { PRODUCT_FEATURE_VIDEO_DECODER, "Live stream decoders" },
                                                                        { PRODUCT_FEATURE_VIDEO_DECODER_X64, "Live stream decoders X64" },
                                                                        { PRODUCT_FEATURE_CLOUD, "Cloud certified" },
                                                                        { PRODUCT_FEATURE_SETUP, "AOEM unit" },
                                                                        { PRODUCT_FEATURE_PTZ, "Pan Tilt Zoom sensors and I/O protocols" },
                                                                        { PRODUCT_FEATURE_JAUS_SERVER, "JAUS protocol" },
                                                                        { PRODUCT_FEATURE_AUDIO_DECODER, "Audio streaming decoders" },
                                                                        { PRODUCT_FEATURE_SNMP, "SNMP protocol" },
                                                                        { PRODUCT_FEATURE_VIDEO_ENCODER_OVERLAY, "Text overlay on video" },
                                                                        { PRODUCT_FEATURE_VIDEO_MOTION, "Motion control" },
                                                                        { PRODUCT_FEATURE_VIDEO_PRIVACI, "Video Privacy" },
                                                                        { PRODUCT_FEATURE_JPEG_UPLOIAD, "Periodic upload of JPEG Snapshot by video input." },
                                                                        { PRODUCT_FEATURE_ONVIF_PROTOCOL, "Onvif protocol" }
        };

        /// <summary>
        /// Maps a feature string to a hexadecimal identifier kept as text. Several features share
        /// the same identifier string, so a reverse lookup from identifier to feature is not
        /// one-to-one. Building one with Dictionary.Add would throw on the first repeated value.
        /// Keys must stay unique, or the initializer throws ArgumentException when the type is
        /// first used.
        /// </summary>
        public static Dictionary<string, string> FEATURE_ID_CONVERTION = new Dictionary<string, string>{
                                                                        { PRODUCT_FEATURE_ONVIF_PROTOCOL, "0x00018000" },
                                                                        { PRODUCT_FEATURE_JPEG_UPLOIAD, "0x00014000" },
                                                                        { PRODUCT_FEATURE_VIDEO_MOTION, "0x00008000" },
                                                                        { PRODUCT_FEATURE_VIDEO_PRIVACI, "0x00010000" },
                                                                        { PRODUCT_FEATURE_VIDEO_ENCODER_OVERLAY, "0x00020000" },
                                                                        { PRODUCT_FEATURE_VIDEO_ENCODER_P2P, "0x00040000" },
                                                                        { PRODUCT_FEATURE_SNMP, "0x00080000" },
                                                                        { PRODUCT_FEATURE_AUDIOINP2P, "0x00100000" },
                                                                        { PRODUCT_FEATURE_VIDEO_RECORDER, "0x00000001" },
                                                                        { PRODUCT_FEATURE_IP_CAMERA_VIDEO_RECORDER, "0x00000002" },
                                                                        { PRODUCT_FEATURE_IP_CAMERA, "0x00000004" },
                                                                        { PRODUCT_FEATURE_ALARM_MANAGEMENT, "0x00000008" }, 
            { PRODUCT_FEATURE_VIDEO_ENCODER, "0x00000010" },
                                                                        { PRODUCT_FEATURE_AUDIO_ENCODER, "0x00000020" },
                                                                        { PRODUCT_FEATURE_REPORTING, "0x00000040" },
                                                                        { PRODUCT_FEATURE_INPUT_PIN, "0x00000080" },
                                                                        { PRODUCT_FEATURE_OUTPUT_RELAY, "0x00000100" },
                                                                        { PRODUCT_FEATURE_GPS_RECORDER, "0x00000200" },
                                                                        { PRODUCT_FEATURE_AUDIO_DECODER, "0x00000400" },
                                                                        { PRODUCT_FEATURE_SERIAL_PORT, "0x00000800" },
                                                                        { PRODUCT_FEATURE_NOTIFICATION, "0x00001000" },
                                                                        { PRODUCT_FEATURE_GLOBAL_ENCODER_PROFILE, "0x00002000" },
            { PRODUCT_FEATURE_VIDEO_DECODER, "0x00000040" },
                                                                        { PRODUCT_FEATURE_VIDEO_DECODER_X64, "0x00000040" },
                                                                        { PRODUCT_FEATURE_CLOUD, "0x00004000" },
                                                                        { PRODUCT_FEATURE_SETUP, "0x00000080" },
                                                                        { PRODUCT_FEATURE_PTZ, "0x00000100" },
                                                                        { PRODUCT_FEATURE_JAUS_SERVER, "0x00000200" }
                                                                        };

        /// <summary>
        /// Keys are lower-case "true" and "false". A capitalised BOOL_TRUE value needs ToLower
        /// before lookup.
        /// </summary>
        public static Dictionary<string, string> YESNO = new Dictionary<string, string> { 
            { "true", "Yes" },
            { "false", "No" }
        };
        /// <summary>
        /// Keys equal the recorder product feature values, written as literals rather than through
        /// the constants.
        /// </summary>
        public static Dictionary<string, string> RECORDER_TYPES = new Dictionary<string, string> { 
            { "video.recorder", "Video recorder" },
            { "ip.camera.video.recorder", "IP camera video recorder" },
            { "gps.recorder", "GPS event recorder" }
        };

        //
        // Email (SMTP)
        //
        public static Dictionary<string, string> POSSIBLE_MAIL_SERVER = new Dictionary<string, string>{
                                                                                { "primary",              "Preferred"           },
                                                                                { "secondary",            "Alternate"           }                                                                   
                                                                            };

        // 
        // OSD
        //
        public static Dictionary<string, string> POSSIBLE_OSD_ALIGNMENT = new Dictionary<string, string>{
                                                                                { "Left",            "Left"     },
                                                                                { "Center",          "Center"   },
                                                                                { "Right",           "Right"    }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_OSD_FONT = new Dictionary<string, string>{
                                                                                { "Courier",            "Courier"     },
                                                                                { "Arial",              "Arial"       },
                                                                                { "Helvetica",          "Helvetica"   },
                                                                                { "Calibri",            "Calibri"     }
                                                                            };
        public static Dictionary<string, string> POSSIBLE_OSD_SIZE = new Dictionary<string, string>{
                                                                                { "Small",           "Small"     },
                                                                                { "Medium",          "Medium"    },
                                                                                { "Large",           "Large"     }
                                                                            };

        // cloud attributes
        public static Dictionary<string, string> POSSIBLE_CLOUD_PROVIDERS = new Dictionary<string, string> {
                                                                                { "NotDefined",        "Not Defined" },
                                                                                { "SV4000",            "Lantedor SV4000" },
                                                                                { "IonArc",            "IonArc" },
                                                                                { "IonArcRelay",       "IonArc Relay" }
                                                                            };

        public static Dictionary<string, string> POSSIBLE_RTP_TRANSPORT = new Dictionary<string, string> {
            { "NotDefined",        "Not Defined" },
            { "GSM",               "GSM" },
            { "TCP",               "TCP" },
            { "UDP",               "UDP" }
        };


        //
        // discovery key
        //
        public static Dictionary<int, string> POSSIBLE_AUXILIARIES_MAPPING = new Dictionary<int, string> {
                  { 0, "NotSupported"},
                  { 170, "Camera"},
                  { 91, "Washer"},
                  { 85, "Wiper"},
                  { 68, "Defroster"},
                  { 217, "Heater"},
                  { 34, "Fan"}
        };                                                                        
        /// <summary>
        /// Illuminator possible values
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_ILLUMINATOR_ASSOCIATED_VIDEO_INPUT = new Dictionary<string, string> {
                                                                                { "VideoInput1",        "Video Input 1" },
                                                                                { "VideoInput2",        "Video Input 2" },
                                                                                { "VideoInput3",        "Video Input 3" },
                                                                                { "VideoInput4",        "Video Input 4" }
                                                                            };

        /// <summary>
        /// Repeats most of POSSIBLE_DEVICE_PROTOCOL's keys as literals and adds two more. There is
        /// no "NotDefined" entry here.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DISCOVERY_TYPE = new Dictionary<string, string> {
                                                                                { "Internal",         "Internal" },
                                                                                { "ALTETIX",          "ION API" },
                                                                                { "OnVif",            "ONVIF" },
                                                                                { "PSIA",             "PSIA" },
                                                                                { "SOLRONIX",              "SOLRONIX Service" },
                                                                                { "AXIS",             "AXIS" },
                                                                                { "Generic",          "Generic" },
                                                                                { "AmpCloud",         "Amp-Cloud" },
                                                                                { "IONArc",         "IONArc" }
                                                                            };

        public static Dictionary<string, string> POSSIBLE_SENSORY_DEVICE = new Dictionary<string, string> {
                                                                                { "Bolex",                  "Bolex" },
                                                                                { "ScottyData",             "ScottyData" },
                                                                                { "Scotty",                 "Scotty" },
                                                                                { "KyoceraData",            "Kyocera" },
                                                                                { "XICOData",               "XICO" },
                                                                                { "XICO",                   "XICO"},
                                                                                { "Navstar",                "Navstar" }
                                                                            };

        /// <summary>
        /// Keys are lower-case boolean text; "true" means ascending order.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DISCOVERY_SORT = new Dictionary<string, string> {
                                                                                { "true",         "Ascending" },
                                                                                { "false",        "Descending" }
                                                                                                                };
    }
}
