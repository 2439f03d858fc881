/*
 * Holds the text and integer constants that name the parts of a device configuration API: service
 * URL parts, component names, wildcard filter patterns, attribute names, allowed attribute values,
 * discovery keys, event types and a few count limits. Attribute names that start with a dot are
 * suffixes that give a full name once appended to a component instance prefix, while names that
 * begin with a component word such as "system." are already complete. Filter patterns mark
 * wildcards with '*', put ':' inside per-instance names and join several patterns into one string
 * with a bare comma. Every member is const, so its value is compiled into each caller and an edit
 * here takes effect in a caller only after that caller is rebuilt.
 */
using System.Collections.Generic;

namespace SilverIon
{
    public partial class IonAPIConstants
    {
        /// <summary>
        /// Uses an underscore between its two words rather than the dots used by feature and
        /// attribute names, so code that splits names on '.' sees this value as a single segment.
        /// </summary>
        public const string EXTERNAL_DEVICES = "external_devices";

        // license options possible
        public const string LIC_OPTION_CAMERA = "camera";
        /// <summary>
        /// Plain lowercase words; "camera" is also the text of NOTIFICATION_CATEGORY_CAMERA, so a
        /// value on its own does not show which of the two lists it came from.
        /// </summary>
        public const string LIC_OPTION_GPS = "gps";

        // product type features use only with system.productType attribute
        public const string PRODUCT_FEATURE_VIDEO_RECORDER = "video.recorder";
        /// <summary>
        /// Feature values are dotted lowercase tokens and some are prefixes of others: "ip.camera"
        /// begins "ip.camera.video.recorder", and "video.encoder" begins both
        /// "video.encoder.overlay" and "video.encoder.p2p". A StartsWith or Contains test on the
        /// shorter value also accepts the longer ones, so only whole-string equality tells these
        /// features apart.
        /// </summary>
        public const string PRODUCT_FEATURE_IP_CAMERA_VIDEO_RECORDER = "ip.camera.video.recorder";
        public const string PRODUCT_FEATURE_IP_CAMERA = "ip.camera";
        public const string PRODUCT_FEATURE_ALARM_MANAGEMENT = "alarm.management";
        public const string PRODUCT_FEATURE_VIDEO_ENCODER = "video.encoder";
        /// <summary>
        /// "audio.encoder" is the leading part of PRODUCT_FEATURE_AUDIOINP2P's value
        /// "audio.encoder.p2p", the same overlap the video encoder features have.
        /// </summary>
        public const string PRODUCT_FEATURE_AUDIO_ENCODER = "audio.encoder";
        public const string PRODUCT_FEATURE_REPORTING = "reporting";
        public const string PRODUCT_FEATURE_INPUT_PIN = "input.pin";
        public const string PRODUCT_FEATURE_OUTPUT_RELAY = "output.relay";
        public const string PRODUCT_FEATURE_GPS_RECORDER = "gps.recorder";
        public const string PRODUCT_FEATURE_NOTIFICATION = "notification";
        public const string PRODUCT_FEATURE_GLOBAL_ENCODER_PROFILE = "global.encoder.profile";
        public const string PRODUCT_FEATURE_AUDIO_DECODER = "audio.decoder";
        public const string PRODUCT_FEATURE_SERIAL_PORT = "serial.port";
        /// <summary>
        /// "video.decoder" is the leading part of PRODUCT_FEATURE_VIDEO_DECODER_X64's value, so a
        /// substring or prefix test cannot separate the two features; compare the full text.
        /// </summary>
        public const string PRODUCT_FEATURE_VIDEO_DECODER = "video.decoder";           // feature to enable live view display output
        public const string PRODUCT_FEATURE_VIDEO_DECODER_X64 = "video.decoder.x64";   // used on image platform to distinguish from 13bit platform
        /// <summary>
        /// Same text as COMPONENT_NAME_CLOUD. Likewise PRODUCT_FEATURE_PTZ and PRODUCT_FEATURE_SNMP
        /// equal the "ptz" and "snmp" component names, and PRODUCT_FEATURE_NOTIFICATION equals
        /// COMPONENT_NAME_NOTIFICATION, so a bare value may belong to either list.
        /// </summary>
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
        /// <summary>
        /// Shares its first segment with COMPONENT_NAME_ONVIF ("onvif") but has a second segment,
        /// so it is a different string from the component name and from every "onvif." attribute
        /// name.
        /// </summary>
        public const string PRODUCT_FEATURE_ONVIF_PROTOCOL = "onvif.protocol";


        //
        //  Ion API URLs & HTTP tags
        //

        public const string ION_API_URL_PART_SERVICES = "/services/";
        /// <summary>
        /// ION_API_URL_PART_SERVICES has a slash at each end and the service parts have none, so
        /// joining them directly gives one separator: "/services/" followed by "system.ion" yields
        /// "/services/system.ion". Adding another slash between them would produce a doubled slash.
        /// </summary>
        public const string ION_API_URL_PART_SERVICES_CONFIG = "configuration.ion";
        public const string ION_API_URL_PART_SERVICES_SYSTEM = "system.ion";
        public const string ION_API_URL_PART_SERVICES_MEDIA = "media.ion";
        public const string ION_API_URL_PART_SERVICES_SECURITY = "security.ion";
        public const string ION_API_URL_PART_SERVICES_IO = "io.ion";
        /// <summary>
        /// Each service part is one lowercase word followed by ".ion"; here the word is the same
        /// text as COMPONENT_NAME_UNIT_MANAGEMENT, as "device" in "device.ion" is
        /// COMPONENT_NAME_DEVICE and "system" in "system.ion" is COMPONENT_NAME_SYSTEM.
        /// </summary>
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
        /// Ends with an underscore so that instance text can follow it: with "1" appended it reads
        /// "system.networkinterface_1", and adding ATTRIBUTE_NAME_NETIF_IPADDRESS then gives
        /// "system.networkinterface_1.ipaddressv4". COMPONENT_NAME_NETINTERFACE is the same stem
        /// without the leading "system.".
        /// </summary>
        public const string COMPONENT_NAME_SYSTEM_NETINTERFACE = "system.networkinterface_";
        /// <summary>
        /// Despite its COMPONENT_NAME prefix this value is a complete two-segment name with no
        /// trailing underscore, so it is not a stem meant to take an index.
        /// </summary>
        public const string COMPONENT_NAME_SYSTEM_NETINTERFACE_NUMBER = "system.interfaces";
        public const string COMPONENT_NAME_NETINTERFACE = "networkinterface_";
        public const string COMPONENT_NAME_WEBSERVER = "webserver";
        public const string COMPONENT_NAME_RTSPSERVER = "rtspserver";
        public const string COMPONENT_NAME_RTSPCLIENTSERVICE = "rtspclientservice";
        /// <summary>
        /// Component names that end in "_" are stems for numbered instances, while names without
        /// it, such as "webserver" or "recorder", stand for a single component. The CONFIG_*_ALL
        /// patterns follow the same split and put "_*" only after stems.
        /// </summary>
        public const string COMPONENT_NAME_VIDEOIN = "videoinput_";
        public const string COMPONENT_NAME_VIDEOOUT = "videooutput_";
        public const string COMPONENT_NAME_DISPLAYOUT = "displayoutput_";
        public const string COMPONENT_NAME_IOINPUT = "inputpin_";
        public const string COMPONENT_NAME_IOOUTPUT = "outputrelay_";
        /// <summary>
        /// "h264_1" and "h264_2" are COMPONENT_NAME_VIDEO_DECODER's "h264_" with a digit appended,
        /// so a prefix test written with the decoder stem also accepts both of these names; telling
        /// them apart needs the full text.
        /// </summary>
        public const string COMPONENT_NAME_VIDEO_H264HI = "h264_1";
        public const string COMPONENT_NAME_VIDEO_H264LO = "h264_2";
        /// <summary>
        /// "mjpeg_1" is COMPONENT_NAME_VIDEO_MJPEG_ALL ("mjpeg_") plus "1". CONFIG_VIDEOIN_LIVE_ALL
        /// repeats this text literally in its "mjpeg_1.resolution", "mjpeg_1.bitrate" and
        /// "mjpeg_1.framerate" entries.
        /// </summary>
        public const string COMPONENT_NAME_VIDEO_MJPEG = "mjpeg_1";
        public const string COMPONENT_NAME_VIDEO_MJPEG_ALL = "mjpeg_";
        public const string COMPONENT_NAME_VIDEO_DECODER = "h264_";
        /// <summary>
        /// COMPONENT_NAME_VIDEO_OSD and COMPONENT_NAME_OSD further down hold the same "osd_", so
        /// either one builds identical names, and a switch that uses both as case labels does not
        /// compile because the labels duplicate.
        /// </summary>
        public const string COMPONENT_NAME_VIDEO_OSD = "osd_";
        public const string COMPONENT_NAME_AUDIO = "audioinput_";
        public const string COMPONENT_NAME_AUDIO_OUT = "audiooutput_";
        /// <summary>
        /// COMPONENT_NAME_AUDIO_ENC and COMPONENT_NAME_AUDIO_DEC are both "codec"; they cannot be
        /// told apart by value, and using both as case labels in one switch is a compile error.
        /// </summary>
        public const string COMPONENT_NAME_AUDIO_ENC = "codec";
        public const string COMPONENT_NAME_AUDIO_DEC = "codec";
        public const string COMPONENT_NAME_SERIAL = "serialport_";
        /// <summary>
        /// The four numbered constants below are this stem with 1 to 4 appended; for example
        /// "p2pconnection_" plus "3" is "p2pconnection_3". A prefix test on the stem matches all
        /// four, and no constant here names a fifth.
        /// </summary>
        public const string COMPONENT_NAME_P2P = "p2pconnection_";
        public const string COMPONENT_NAME_P2P_1 = "p2pconnection_1";
        public const string COMPONENT_NAME_P2P_2 = "p2pconnection_2";
        public const string COMPONENT_NAME_P2P_3 = "p2pconnection_3";
        public const string COMPONENT_NAME_P2P_4 = "p2pconnection_4";
        public const string COMPONENT_NAME_RECORDER = "recorder";
        public const string COMPONENT_NAME_METARECORDER = "metarecorder";
        public const string COMPONENT_NAME_UNIT_MANAGEMENT = "unitmanagement";
        public const string COMPONENT_NAME_VIDEOPLAYBACK = "videoplayback";
        /// <summary>
        /// Same text as PRODUCT_FEATURE_PTZ. CONFIG_PTZ_ALL and CONFIG_PTZ_SUB_ALL start with this
        /// word followed by a dot.
        /// </summary>
        public const string COMPONENT_NAME_PTZ = "ptz";
        public const string COMPONENT_NAME_KEYSCAN_IMPORT = "keyscanimport";
        public const string COMPONENT_NAME_TEXT_OVERLAY = "text";
        public const string COMPONENT_NAME_IVE_MARKING = "ivemarking";
        /// <summary>
        /// A stem for numbered instances; the ROI suffixes such as ".sensitivity" and
        /// ".motiononthreshold" go after the instance text, not directly after this underscore.
        /// </summary>
        public const string COMPONENT_NAME_ROI = "roi_";
        public const string COMPONENT_NAME_PRIVACY = "privacy";
        /// <summary>
        /// "sensor" followed by ATTRIBUTE_NAME_SENSOR_TYPE (".sensortype") gives
        /// "sensor.sensortype", the exact tail that CONFIG_VIDEOIN_LIVE_ALL places after its video
        /// input prefix.
        /// </summary>
        public const string COMPONENT_NAME_SENSOR = "sensor";
        public const string COMPONENT_NAME_SNMP = "snmp";
        /// <summary>
        /// "device" is a prefix of "devicemanager" on the next line, so a StartsWith test on the
        /// shorter name also accepts the manager. CONFIG_DEVICE_ALL writes a colon straight after
        /// "device", which keeps its shape distinct from "devicemanager.*".
        /// </summary>
        public const string COMPONENT_NAME_DEVICE = "device";
        public const string COMPONENT_NAME_DEVICE_MANAGER = "devicemanager";
        /// <summary>
        /// The two manager names start with the same words as the stems "videoinput_" and
        /// "videooutput_" but continue with "manager" where the stems have an underscore, so a test
        /// on the word without the underscore matches both forms.
        /// </summary>
        public const string COMPONENT_NAME_VIDEOINPUTMANAGER = "videoinputmanager";
        public const string COMPONENT_NAME_VIDEOOUTPUTMANAGER = "videooutputmanager";
        public const string COMPONENT_NAME_SECURITY = "security";
        public const string COMPONENT_NAME_SCHEDULED_DOWNLOAD = "scheduleddownload";
        /// <summary>
        /// Stem for PTZ privacy instances; the ".pan", ".tilt", ".zoom", ".width" and ".height"
        /// suffixes further down follow the instance text.
        /// </summary>
        public const string COMPONENT_NAME_PTZ_PRIVACY = "ptzprivacy_";
        public const string COMPONENT_NAME_SUPPORT = "support";
        public const string COMPONENT_NAME_DATABASE = "database";
        public const string COMPONENT_NAME_JPEGUPLOAD = "jpegupload";
        public const string COMPONENT_NAME_SENSOR_TEXT = "sensortextline_";
        public const string COMPONENT_NAME_ENCODERPROFILE = "encoderprofile_";
        public const string COMPONENT_NAME_BOARD = "board";
        /// <summary>
        /// "alarm_" with "5" appended and then ATTRIBUTE_NAME_ALARM_ALARMUNIQUEID
        /// (".alarmuniqueid") gives "alarm_5.alarmuniqueid", the exact value of
        /// ATTRIBUTE_NAME_ALARM_CUSTOMALARM_ALARMUNIQUEID.
        /// </summary>
        public const string COMPONENT_NAME_ALARM = "alarm_";
        public const string COMPONENT_NAME_NOTIFICATION = "notification";
        /// <summary>
        /// Stem for custom PTZ command instances; ".name", ".rawcommand", ".needconfirmation" and
        /// ".enabled" from the custom command group are appended after the instance text.
        /// </summary>
        public const string COMPONENT_NAME_PTZ_CUSTOMCOMMAND = "ptzrawcommand_";
        public const string COMPONENT_NAME_ONVIF = "onvif";
        public const string COMPONENT_NAME_STORAGE = "storage";
        public const string COMPONENT_NAME_OSD = "osd_";
        /// <summary>
        /// "view_" and "tile_" are stems like the other underscore-ended names;
        /// CONFIG_DISPLAYOUT_VIEW_ALL builds on "view_" with the "_*:*" instance form, and no
        /// filter here starts with "tile_".
        /// </summary>
        public const string COMPONENT_NAME_VIEW = "view_";
        public const string COMPONENT_NAME_TILE = "tile_";
        public const string COMPONENT_NAME_DISPLAYMANAGER = "displayoutputmanager";
        /// <summary>
        /// Ends with an underscore, unlike ATTRIBUTE_NAME_TILE_DATASOURCE (".datasource"), which is
        /// a tile suffix; the two differ by that underscore and the leading dot, so they are not
        /// interchangeable.
        /// </summary>
        public const string COMPONENT_NAME_DATASOURCE = "datasource_";
        public const string COMPONENT_NAME_RECORDING = "recording";
        public const string COMPONENT_NAME_CLOUD = "cloud";
        public const string COMPONENT_NAME_OPENJAUS = "openjaus";
        /// <summary>
        /// Stem for illuminator instances; CONFIG_ILLUMINATOR_ALL is this stem followed by "*:*.*",
        /// and the illuminator suffixes near the end of the attribute lists go after the instance
        /// text.
        /// </summary>
        public const string COMPONENT_NAME_ILLUMINATOR = "illuminator_";

        //
        // filter constants to filter GetConfig or Set config requests 
        // new filter mechanism with *
        //

        public const string COMPONENT_NAME_PARAMETER = "parameter_";

        /// <summary>
        /// Filters are written as wildcard patterns with '*'. "board.*" has the same shape as
        /// ATTRIBUTE_NAME_BOARD_COUNT ("board.count"): one word, a dot, then a wildcard where the
        /// attribute word sits.
        /// </summary>
        public const string CONFIG_BOARD_ALL = "board.*";
        public const string CONFIG_SYSTEM_ALL = "system.*";
        /// <summary>
        /// "system.*.*" has one more dot-separated segment than "system.*", the shape of
        /// three-segment names such as "system.gps.enabled"; the GPS and storage filters below fix
        /// that middle segment to a single word.
        /// </summary>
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
        /// <summary>
        /// "metarecorder.*.*" has the three-segment shape of names such as
        /// "metarecorder.gps.enabled", while "metarecorder.*" above has the shape of
        /// "metarecorder.groomingmethod".
        /// </summary>
        public const string CONFIG_METARECORDER_SUB_ALL = "metarecorder.*.*";
        /// <summary>
        /// Instance patterns put "_*:*" after the stem: a wildcard, a colon and another wildcard,
        /// then the attribute part. Stems such as "user_", "encoderprofile_" and "alarm_" are
        /// written "_*.*" with the dot right after one wildcard, so copying one style onto another
        /// stem changes the shape the pattern describes.
        /// </summary>
        public const string CONFIG_VIDEOPLAYBACK_ALL = "videoplayback_*:*.*";
        public const string CONFIG_PTZ_ALL = "ptz.*";
        public const string CONFIG_PTZ_SUB_ALL = "ptz.*.*";
        /// <summary>
        /// Here the colon follows "device" directly, with no underscore and no wildcard before it,
        /// unlike the "videoinput_*:*.*" form.
        /// </summary>
        public const string CONFIG_DEVICE_ALL = "device:*.*";
        /// <summary>
        /// The two literals are joined at compile time into "device:*.name,device:*.boardid".
        /// Entries are separated by a bare comma with no spaces, and every literal but the last
        /// ends with that comma, so an added entry needs the comma moved onto the literal before
        /// it.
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
        /// <summary>
        /// Asks only for the name of each video input instance; it is the same text as the first
        /// entry of CONFIG_VIDEOIN_LIVE_ALL.
        /// </summary>
        public const string CONFIG_VIDEOIN_MIN = "videoinput_*:*.name";
        /// <summary>
        /// Seven comma-joined entries under "videoinput_*:*": the name, the source frame rate,
        /// three mjpeg_1 encoder settings, the recording mode and the sensor type. Each tail spells
        /// out constants from this class, e.g. COMPONENT_NAME_VIDEO_MJPEG "mjpeg_1" plus
        /// ATTRIBUTE_NAME_VENC_BITRATE ".bitrate" gives "mjpeg_1.bitrate", but the text is a plain
        /// literal, so renaming one of those constants leaves this filter unchanged.
        /// </summary>
        public const string CONFIG_VIDEOIN_LIVE_ALL = "videoinput_*:*.name," +
                                                      "videoinput_*:*.sourceframerate," +
                                                      "videoinput_*:*.mjpeg_1.resolution," +
                                                      "videoinput_*:*.mjpeg_1.bitrate," +
                                                      "videoinput_*:*.mjpeg_1.framerate," +
                                                      "videoinput_*:*.recording.recordingmode," +
                                                      "videoinput_*:*.sensor.sensortype";
        /// <summary>
        /// The same shape as CONFIG_VIDEOIN_SUB_ALL with its middle segment fixed to "ptz", which
        /// narrows it to the PTZ settings under a video input.
        /// </summary>
        public const string CONFIG_VIDEOIN_PTZ_ALL = "videoinput_*:*.ptz.*";
        /// <summary>
        /// The middle segment is fixed to "recording"; the edge recording suffixes that begin
        /// ".recording.", such as ".recording.recordmode", have this shape once they follow a video
        /// input prefix.
        /// </summary>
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
        /// Textually CONFIG_IO_IN_ALL, a comma and CONFIG_IO_OUT_ALL written as one literal rather
        /// than built from those constants, so editing either of them does not change this value.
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
        /// <summary>
        /// The view, OSD and datasource patterns start from their own stems with no
        /// "displayoutput_" in front, so they are not nested inside CONFIG_DISPLAYOUT_ALL's text.
        /// </summary>
        public const string CONFIG_DISPLAYOUT_VIEW_ALL = "view_*:*.*";
        public const string CONFIG_DISPLAYOUT_VIEW_SUB_ALL = "view_*:*.*.*";
        public const string CONFIG_DISPLAYOUT_OSD_ALL = "osd_*:*.*";
        public const string CONFIG_DISPLAYOUT_DATASOURCE_ALL = "datasource_*:*.*";
        public const string CONFIG_CLOUD_ALL = "cloud.*";
        public const string CONFIG_PAYLOAD_ALL = "payload_*:*.*";
        /// <summary>
        /// Adds one more ".*" segment to CONFIG_PAYLOAD_ALL, the same step from one to two
        /// attribute levels as the other *_SUB_ALL patterns.
        /// </summary>
        public const string CONFIG_PAYLOAD_PARAMETERS_ALL = "payload_*:*.*.*";
        public const string CONFIG_OPENJAUS_ALL = "openjaus.*";
        public const string CONFIG_ILLUMINATOR_ALL = "illuminator_*:*.*";
        /// <summary>
        /// "mjpeg_*" inside the video input pattern covers any mjpeg stem instance, whereas
        /// CONFIG_VIDEOIN_LIVE_ALL names only "mjpeg_1".
        /// </summary>
        public const string CONFIG_VIDEOIN_MJPEG_ALL = "videoinput_*:*.mjpeg_*.*";

        //
        // attributes names
        //
        public const string ATTRIBUTE_NAME_INVALID = "invalid";

        // board attributes
        public const string ATTRIBUTE_NAME_BOARD_COUNT = "board.count";

        // system attributes
        public const string ATTRIBUTE_NAME_SYSTEM_DEVICENAME = "system.devicename";
        /// <summary>
        /// The names from here to the GPS group are complete "system."-prefixed names that can be
        /// used as they are, unlike the dot-leading suffixes further down that need a prefix.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_COMPANY = "system.company";
        /// <summary>
        /// "system.producttype" is the full form of the discovery key DISCOVER_PRODTYPE
        /// ("producttype"); the discovery keys leave out the component part.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_PRODTYPE = "system.producttype";
        public const string ATTRIBUTE_NAME_SYSTEM_OPTIONTYPE = "system.productoptiontype";
        /// <summary>
        /// Same final word as DISCOVER_SERIAL ("serialnum"), which has no "system." in front.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_SERIAL = "system.serialnum";
        public const string ATTRIBUTE_NAME_SYSTEM_FIRMWARE = "system.firmwareversion";
        /// <summary>
        /// "system.firmwareversion" is a prefix of this value, so only exact comparison separates
        /// the version from its build attribute.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_FIRMWAREBUILD = "system.firmwareversionbuild";
        public const string ATTRIBUTE_NAME_SYSTEM_DATETIME = "system.datetime";
        public const string ATTRIBUTE_NAME_SYSTEM_GMTOFFSET = "system.gmtoffset";
        public const string ATTRIBUTE_NAME_SYSTEM_TIMEZONE = "system.timezone";
        public const string ATTRIBUTE_NAME_SYSTEM_UPTIME = "system.uptime";
        public const string ATTRIBUTE_NAME_SYSTEM_MCASTSTART = "system.multicaststartipaddress";
        /// <summary>
        /// The multicast start address and start port are separate attributes; the port name is not
        /// the address name with a suffix, so neither matches the other by prefix.
        /// </summary>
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
        /// <summary>
        /// Boot and shutdown delays are two separate names that share the "system.delayed" start
        /// and the "time" ending.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_DELAYEDBOOTTIME = "system.delayedboottime";
        public const string ATTRIBUTE_NAME_SYSTEM_DELAYEDSHUTDOWNTIME = "system.delayedshutdowntime";
        public const string ATTRIBUTE_NAME_SYSTEM_IMAGE_VERSION = "system.imageversion";
        public const string ATTRIBUTE_NAME_SYSTEM_BOOTLOADER_VERSION = "system.bootloaderversion";
        /// <summary>
        /// Same "system." prefix as the rest, so it has the shape of CONFIG_SYSTEM_ALL rather than
        /// of a separate discovery component.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_DISCOENABLED = "system.discoveryenabled";
        public const string ATTRIBUTE_NAME_SYSTEM_TEMPERATURE = "system.temperature";
        public const string ATTRIBUTE_NAME_SYSTEM_USERECORDERMODULE = "system.userecordermodule";

        // gps attributes
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTENABLE = "system.gps.broadcastenabled";
        /// <summary>
        /// The GPS names all have three segments under "system.gps.", the shape of
        /// CONFIG_SYSTEM_GPS_ALL ("system.gps.*") and of CONFIG_SYSTEM_SUB_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTINTERVAL = "system.gps.broadcastinterval";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTINTERFACE = "system.gps.broadcastinterface";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSBROADCASTPORT = "system.gps.broadcastport";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSSTATUS = "system.gps.status";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSPOSITION = "system.gps.position";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSENABLED = "system.gps.enabled";
        public const string ATTRIBUTE_NAME_SYSTEM_GPSSAMPLING = "system.gps.sampling";
        public const string ATTRIBUTE_NAME_SYSTEM_GPS_DEFAULT_LATITUDE_POSITION = "system.gps.defaultlatitudeposition";
        /// <summary>
        /// Latitude and longitude defaults are two separate attributes; each is a distinct string
        /// from "system.gps.position".
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_GPS_DEFAULT_LONGITUDE_POSITION = "system.gps.defaultlongitudeposition";

        // hardware watchdog attributes 
        public const string ATTRIBUTE_NAME_SYSTEM_HWD_WATCHDOG = "system.hardwarewatchdog";

        // NVR watchdog timeout attributes 
        public const string ATTRIBUTE_NAME_SYSTEM_NVR_HTTPWATCHDOG = "system.nvrwatchdogtimeout";
        /// <summary>
        /// The two timeouts differ by "rtsp" inserted after "nvr"
        /// ("system.nvrrtspwatchdogtimeout"), not by a suffix, so neither name is a prefix of the
        /// other.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_NVR_RTSPWATCHDOG = "system.nvrrtspwatchdogtimeout";

        // license attributes
        public const string ATTRIBUTE_NAME_SYSTEM_LICENSE_REQUIRED = "system.licenserequired";
        /// <summary>
        /// "system.licenserequired" and "system.licensevalid" are separate attributes with a shared
        /// "system.license" start; a prefix test on that start matches both.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_LICENSE_VALID = "system.licensevalid";

        // Streaming attributes
        public const string ATTRIBUTE_NAME_SYSTEM_STREAMING_MTU = "system.streamingmtu";
        public const string ATTRIBUTE_NAME_SYSTEM_STREAMING_JOIN_MULTICAST_ENABLE = "system.streamingjoinmulticastenable";
        /// <summary>
        /// This name and the one above share "system.streamingjoinmulticast" and differ only in the
        /// ending, "enable" versus "igmpver".
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_STREAMING_JOIN_MULTICAST_IGMP_VER = "system.streamingjoinmulticastigmpver";
        public const string ATTRIBUTE_NAME_SYSTEM_ADD_SPS_PPS_RTP_MARKER = "system.addspsppsrtpmarker";

        // mobile
        public const string ATTRIBUTE_NAME_SYSTEM_IS_MOBILE = "system.ismobile";

        // storage attributes
        public const string ATTRIBUTE_NAME_SYSTEM_STORAGE_PROFILE = "system.storage.profiles";

        // static network route attributes
        public const string ATTRIBUTE_NAME_SYSTEM_STATIC_NETWORK_ROUTE1 = "system.staticnetworkroute1";
        /// <summary>
        /// The route number is written into the name with no underscore, so these two are fixed
        /// names rather than a stem plus an instance index.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_STATIC_NETWORK_ROUTE2 = "system.staticnetworkroute2";

        //system filter attributes
        public const string ATTRIBUTE_NAME_SYSTEM_SENSOR_DEVICE_CALIBRATED = "system.{0}.iscalibrated";
        /// <summary>
        /// This constant and the one above hold a {0} composite-format placeholder and form a name
        /// only after formatting: string.Format(ATTRIBUTE_NAME_SYSTEM_SENSOR_DEVICE_CALIBRATED,
        /// "gps") gives "system.gps.iscalibrated". The unformatted text still contains the braces,
        /// and string.Format with no argument for {0} throws FormatException.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_SENSOR_DEVICE_CALIBRATION_DATA = "system.{0}.calibrationdata";
        public const string ATTRIBUTE_NAME_SYSTEM_FLASH_PAGESIZE = "system.flashpagesize";
        public const string ATTRIBUTE_NAME_SYSTEM_COMMANDCONSOL_EENABLED = "system.commandconsoleenabled";

        public const string ATTRIBUTE_NAME_SYSTEM_NETLOGS_ENABLED = "system.netlogsenabled";
        public const string ATTRIBUTE_NAME_SYSTEM_CPU_THROTTLING = "system.cputhrottling";
        public const string ATTRIBUTE_NAME_SYSTEM_RENDERUSELESSSTATE = "system.renderuselessstate";
        /// <summary>
        /// Shutdown and recovery temperatures are separate names from "system.temperature"; neither
        /// starts with it, so a prefix test on the plain temperature name matches neither.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_SHUTDOWN_TEMPERATURE = "system.shutdowntemperature";
        public const string ATTRIBUTE_NAME_SYSTEM_RECOVERY_TEMPERATURE = "system.recoverytemperature";
        /// <summary>
        /// Same "system." prefix and single attribute word as the other system names, so it has the
        /// two-segment shape of CONFIG_SYSTEM_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_SYSTEM_CPUUSAGE = "system.cpuusage";


        // security attributes
        public const string ATTRIBUTE_NAME_SECURITY_AUTHMETHOD = "security.authenticationmethod";
        /// <summary>
        /// Both security names have the two-segment shape of CONFIG_SECURITY_ALL ("security.*");
        /// "authenticationmethod" is also the text of DISCOVER_AUTHMETHOD without the component
        /// prefix.
        /// </summary>
        public const string ATTRIBUTE_NAME_SECURITY_SYSPASSPHRASE = "security.systempassphrase";

        // pelreria attributes
        public const string ATTRIBUTE_NAME_PELRERIA_DEALERNAME = "pelreria.dealername";
        /// <summary>
        /// Dealer and site entries come as street1 and street2 pairs plus city, state or province,
        /// zip or postal and country. The support group below repeats these words under "support."
        /// but has no fax entries and none of the two entries at the end of this group, so mapping
        /// one group onto the other needs those handled apart.
        /// </summary>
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
        /// <summary>
        /// Each support key is the component word "support", a dot and one attribute word, the
        /// two-segment shape of CONFIG_SUPPORT_ALL ("support.*").
        /// </summary>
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
        /// <summary>
        /// Four separate port names exist: "webserver.port" and "webserver.sslport" here,
        /// "webserver.websocketport" and "webserver.websocketsslport" below; the ssl names insert
        /// "ssl" before "port" rather than adding a suffix.
        /// </summary>
        public const string ATTRIBUTE_NAME_WEBSERVER_PORT = "webserver.port";
        public const string ATTRIBUTE_NAME_WEBSERVER_SSLPORT = "webserver.sslport";
        public const string ATTRIBUTE_NAME_WEBSERVER_HTTPS = "webserver.usehttps";
        /// <summary>
        /// "webserver.usehttps" and "webserver.accepthttpsonly" are separate attributes; neither is
        /// a prefix of the other.
        /// </summary>
        public const string ATTRIBUTE_NAME_WEBSERVER_HTTPSONLY = "webserver.accepthttpsonly";
        public const string ATTRIBUTE_NAME_WEBSERVER_DOMAIN = "webserver.discoverydomain";
        public const string ATTRIBUTE_NAME_WEBSERVER_PSIA = "webserver.enablepsia";
        public const string ATTRIBUTE_NAME_WEBSERVER_LANTEDORAPI = "webserver.enablelantedorapi";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSAUTHMODE = "webserver.websocketauthenticationmode";
        /// <summary>
        /// "webserver.websocketenabled" and "webserver.websocketsecureenabled" share the start
        /// "webserver.websocket", so a prefix test on that start matches both and the
        /// authentication mode as well.
        /// </summary>
        public const string ATTRIBUTE_NAME_WEBSERVER_WSENABLED = "webserver.websocketenabled";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSS_ENABLED = "webserver.websocketsecureenabled";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSPORT = "webserver.websocketport";
        public const string ATTRIBUTE_NAME_WEBSERVER_WSSPORT = "webserver.websocketsslport";
        /// <summary>
        /// These two values begin with "onvif.", COMPONENT_NAME_ONVIF plus a dot, so they have the
        /// shape of CONFIG_ONVIF_ALL and not of CONFIG_WEBSERVER_ALL even though they sit in this
        /// group.
        /// </summary>
        public const string ATTRIBUTE_NAME_ONVIF_INVERT_ONVIF_ENCODER_PROFILES = "onvif.invertonvifh264profileencoders";
        public const string ATTRIBUTE_NAME_ONVIF_HIK_ANALYTICS = "onvif.hikvideoanalytics";

        // ntp attributes
        public const string ATTRIBUTE_NAME_NTPSERVER_ADDRESS = "system.ntpserver";
        /// <summary>
        /// NTP names live under "system." rather than a component of their own;
        /// "system.dhcpntpserver" and "system.ntpserver" are distinct, and neither is a prefix of
        /// the other.
        /// </summary>
        public const string ATTRIBUTE_NAME_DHCPNTPSERVER_ADDRESS = "system.dhcpntpserver";
        public const string ATTRIBUTE_NAME_NTPSERVER_MODE = "system.ntpservermode";
        /// <summary>
        /// Poll interval and mode also use the "system." prefix, so all four NTP names have the
        /// same two-segment shape as the other system names.
        /// </summary>
        public const string ATTRIBUTE_NAME_NTPSERVER_POLLINTERVAL = "system.ntppollinterval";

        // snmp attributes
        public const string ATTRIBUTE_NAME_SNMP_AGENTPORT = "snmp.agentport";
        /// <summary>
        /// SNMP versions 1, 2 and 3 each have their own "snmp.snmpvNenabled" name, differing only
        /// in the digit.
        /// </summary>
        public const string ATTRIBUTE_NAME_SNMP_V1ENABLED = "snmp.snmpv1enabled";
        public const string ATTRIBUTE_NAME_SNMP_V2ENABLED = "snmp.snmpv2enabled";
        public const string ATTRIBUTE_NAME_SNMP_V3ENABLED = "snmp.snmpv3enabled";
        public const string ATTRIBUTE_NAME_SNMP_READCOMMUNITY = "snmp.readcommunity";
        /// <summary>
        /// Read and write community are separate names; both have the two-segment shape of
        /// CONFIG_SNMP_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_SNMP_WRITECOMMUNITY = "snmp.writecommunity";
        public const string ATTRIBUTE_NAME_SNMP_AUTHMETHOD = "snmp.authenticationmethod";
        public const string ATTRIBUTE_NAME_SNMP_PRIVACYMETHOD = "snmp.privacymethod";
        public const string ATTRIBUTE_NAME_SNMP_PRIVACYPASSPHRASE = "snmp.privacypassphrase";

        // rtspserver attributes 
        public const string ATTRIBUTE_NAME_RTSPSERVER_PORT = "rtspserver.port";
        /// <summary>
        /// All RTSP server names have the shape "rtspserver.&lt;word&gt;", the shape of
        /// CONFIG_RTSPSERVER_ALL; "rtspserver.sendrtcpreports" has the same final word as the
        /// rtspclientservice name below.
        /// </summary>
        public const string ATTRIBUTE_NAME_RTSPSERVER_SESSIONTIMEOUT = "rtspserver.sessiontimeout";
        public const string ATTRIBUTE_NAME_RTSPSERVER_AUTH = "rtspserver.authenticationmode";
        public const string ATTRIBUTE_NAME_RTSPSERVER_SENDRTCPREPORTS = "rtspserver.sendrtcpreports";

        // rtspclientservice attributes 
        public const string ATTRIBUTE_NAME_RTSPCLIENTSERVICE_SENDRTCPREPORTS = "rtspclientservice.sendrtcpreports";

        // network attributes
        public const string ATTRIBUTE_NAME_NETWORK_DHCPENABLED = "system.dhcpv4enabled";
        /// <summary>
        /// These full "system." names end with the same words as the per-interface suffixes below,
        /// e.g. "system.ipaddressv4" and ATTRIBUTE_NAME_NETIF_IPADDRESS ".ipaddressv4"; the first
        /// is complete, the second needs an interface prefix before it.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETWORK_IPADDRESS = "system.ipaddressv4";
        public const string ATTRIBUTE_NAME_NETWORK_HOSTNAME = "system.hostname";
        public const string ATTRIBUTE_NAME_NETWORK_SUBNET = "system.subnetmaskv4";
        public const string ATTRIBUTE_NAME_NETWORK_GATEWAY = "system.gatewayv4";
        public const string ATTRIBUTE_NAME_NETWORK_DNSPRIM = "system.primarydnsv4";
        public const string ATTRIBUTE_NAME_NETWORK_DNSSECOND = "system.secondarydnsv4";
        public const string ATTRIBUTE_NAME_NETWORK_DOMAIN = "system.defaultdomainname";

        // email (SMTP server) attributes
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_ADDRESS = "system.smtphost";
        /// <summary>
        /// Each secondary SMTP name is the primary one with "secondary" appended, e.g.
        /// "system.smtphost" and "system.smtphostsecondary", so every primary value is a prefix of
        /// its partner and only exact comparison separates the pair.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_PORT = "system.smtpport";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_USERNAME = "system.smtpusername";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARY_PASSWORD = "system.smtppassword";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_ADDRESS = "system.smtphostsecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_PORT = "system.smtpportsecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_USERNAME = "system.smtpusernamesecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARY_PASSWORD = "system.smtppasswordsecondary";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_FROM = "system.smtpfrom";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_TO = "system.smtpto";
        /// <summary>
        /// "system.mailfrequency" and "system.mailretry" carry no "smtp" in the value, so a search
        /// on "smtp" does not find them.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_MAIL_FREQUENCY = "system.mailfrequency";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_MAIL_RETRY = "system.mailretry";
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_PRIMARYENCRYPTED = "system.smtpencrypted";
        /// <summary>
        /// "system.smtpencrypted" is a prefix of this value, the same primary and secondary pairing
        /// as the host, port, user name and password.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETWORK_SMTP_SECONDARYENCRYPTED = "system.smtpencryptedsecondary";

        // cloud attributes
        public const string ATTRIBUTE_NAME_CLOUD_PROVIDER = "cloud.provider";
        /// <summary>
        /// Cloud names are the component word "cloud", a dot and one word, the two-segment shape of
        /// CONFIG_CLOUD_ALL ("cloud.*").
        /// </summary>
        public const string ATTRIBUTE_NAME_CLOUD_CONNECTIONID = "cloud.connectionid";
        public const string ATTRIBUTE_NAME_CLOUD_USERNAME = "cloud.username";
        public const string ATTRIBUTE_NAME_CLOUD_PASSWORD = "cloud.password";
        public const string ATTRIBUTE_NAME_CLOUD_ENDPOINT = "cloud.endpoint";
        public const string ATTRIBUTE_NAME_CLOUD_PORT = "cloud.port";
        public const string ATTRIBUTE_NAME_CLOUD_IS_SECURED = "cloud.isconnectionsecured";
        /// <summary>
        /// "cloud.videoinput" and "cloud.videosource" are separate names with different final
        /// words.
        /// </summary>
        public const string ATTRIBUTE_NAME_CLOUD_VIDEOINPUT = "cloud.videoinput";
        public const string ATTRIBUTE_NAME_CLOUD_VIDEOSOURCE = "cloud.videosource";
        public const string ATTRIBUTE_NAME_CLOUD_TRANSPORT = "cloud.rtptransport";
        public const string ATTRIBUTE_NAME_CLOUD_LIVE_STREAMING_URL = "cloud.livestreamingurl";
        public const string ATTRIBUTE_NAME_CLOUD_UPLOAD_THNUMBNAIL = "cloud.uploadthumbnail";
        public const string ATTRIBUTE_NAME_CLOUD_UPLOAD_RECORDED_CLIPS = "cloud.uploadrecordedclips";

        /// <summary>
        /// A full name under "videooutputmanager.", the two-segment shape of
        /// CONFIG_VIDEOOUTMGR_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_VOUTMGR_ENABLE_H264_DMA = "videooutputmanager.enableh264dma";

        // network interface attributes
        public const string ATTRIBUTE_NAME_NETIF_INTERFACENAME = ".name";
        /// <summary>
        /// Per-interface suffixes start with a dot and become names only after an interface prefix.
        /// ".enabled" is also the value of the video input, encoder, serial, P2P, PTZ and other
        /// *_ENABLED suffixes, so a lookup keyed by value alone cannot tell them apart.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_NETIF_CONNECTED = ".connected";
        /// <summary>
        /// ".dhcpv4enabled" matches the end of the full name "system.dhcpv4enabled" and the
        /// discovery key "dhcpv4enabled".
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_DHCPENABLED = ".dhcpv4enabled";
        public const string ATTRIBUTE_NAME_NETIF_IPADDRESS = ".ipaddressv4";
        public const string ATTRIBUTE_NAME_NETIF_SUBNET = ".subnetmaskv4";
        public const string ATTRIBUTE_NAME_NETIF_GATEWAY = ".gatewayv4";
        public const string ATTRIBUTE_NAME_NETIF_DNSPRIM = ".primarydnsv4";
        public const string ATTRIBUTE_NAME_NETIF_DNSSECOND = ".secondarydnsv4";
        /// <summary>
        /// The automatic DNS values are the manual ones with "auto" in front, e.g.
        /// ".autoprimarydnsv4" beside ".primarydnsv4", so an EndsWith test on the manual name
        /// accepts both.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_AUTODNSPRIM = ".autoprimarydnsv4";
        public const string ATTRIBUTE_NAME_NETIF_AUTODNSSECOND = ".autosecondarydnsv4";
        public const string ATTRIBUTE_NAME_NETIF_DOMAIN = ".defaultdomainname";
        public const string ATTRIBUTE_NAME_NETIF_AUTODOMAINNAME = ".automaticdefaultdomainname";
        /// <summary>
        /// ".type" is also the value of ATTRIBUTE_NAME_VIEW_TYPE and
        /// ATTRIBUTE_NAME_ILLUMINATOR_TYPE; only the prefix in front tells them apart.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_INTERFACETYPE = ".type";
        public const string ATTRIBUTE_NAME_NETIF_SSID = ".ssid";
        /// <summary>
        /// ".availablessids" contains the text "ssid" of the suffix above, so a Contains test on
        /// "ssid" matches both.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_AVAILABLESSIDS = ".availablessids";
        public const string ATTRIBUTE_NAME_NETIF_PASSKEY = ".passkey";
        public const string ATTRIBUTE_NAME_NETIF_AUTH_MODE = ".authentication";
        public const string ATTRIBUTE_NAME_NETIF_USERNAME = ".username";
        /// <summary>
        /// ".automaticdefaultdomain" is a prefix of ".automaticdefaultdomainname" above; the two
        /// are separate attributes, and only whole-string equality tells them apart.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_AUTODOMAIN = ".automaticdefaultdomain";
        public const string ATTRIBUTE_NAME_NETIF_AUTODNS = ".automaticdns";
        public const string ATTRIBUTE_NAME_NETIF_ACCESSPOINT = ".accesspoint";
        public const string ATTRIBUTE_NAME_NETIF_ACCESSPOINT_CHANNEL = ".accesspointchannel";
        public const string ATTRIBUTE_NAME_NETIF_DHCPSERVERENABLED = ".dhcpserverenabled";
        public const string ATTRIBUTE_NAME_NETIF_USE8021X = ".use8021x";
        /// <summary>
        /// ".use8021x" and ".status8021x" share the "8021x" ending and differ in the first word.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_STATUS8021X = ".status8021x";
        public const string ATTRIBUTE_NAME_NETIF_EAP_METHOD = ".eapmethod";
        public const string ATTRIBUTE_NAME_NETIF_NIC_SPEED = ".nicspeed";
        /// <summary>
        /// ".currentnicspeed" ends with the text "nicspeed" of ".nicspeed", so an EndsWith test on
        /// "nicspeed" accepts both names.
        /// </summary>
        public const string ATTRIBUTE_NAME_NETIF_CURRENT_NIC_SPEED = ".currentnicspeed";

        // videoinput attributes
        public const string ATTRIBUTE_NAME_VINPUT_BRIGHTNESS = ".brightness";
        /// <summary>
        /// ".brightness", ".contrast" and ".saturation" have the same values as the sensor suffixes
        /// of the same names below; the prefix they follow decides which component they address.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_CONTRAST = ".contrast";
        public const string ATTRIBUTE_NAME_VINPUT_SATURATION = ".saturation";
        public const string ATTRIBUTE_NAME_VINPUT_HUE = ".hue";
        public const string ATTRIBUTE_NAME_VINPUT_STANDARD = ".standard";
        public const string ATTRIBUTE_NAME_VINPUT_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_VINPUT_DEINTERLACE = ".deinterlacing";
        /// <summary>
        /// The value is ".mediaassociation" although the constant name says AUDIOASSOC; searches
        /// through names sent to or received from the device need the value text.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_AUDIOASSOC = ".mediaassociation";
        public const string ATTRIBUTE_NAME_VINPUT_WIDESCREEN_CONV = ".widescreenconversion";
        public const string ATTRIBUTE_NAME_VINPUT_SECOND_ENC_SELECT = ".secondencoderselect";
        public const string ATTRIBUTE_NAME_VINPUT_DIGITAL_FORMAT = ".digitalinputformat";
        public const string ATTRIBUTE_NAME_VINPUT_INPUT_SELECT = ".inputselect";
        public const string ATTRIBUTE_NAME_VINPUT_HD_SENSOR = ".hdsensor";
        public const string ATTRIBUTE_NAME_VINPUT_HORIZONTAL_OFFSET = ".horizontaloffset";
        public const string ATTRIBUTE_NAME_VINPUT_VERTICAL_OFFSET = ".verticaloffset";
        /// <summary>
        /// ".sourceframerate" is the text CONFIG_VIDEOIN_LIVE_ALL places after "videoinput_*:*".
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_SOURCE_FRAME_RATE = ".sourceframerate";
        public const string ATTRIBUTE_NAME_VINPUT_NOISE_REDUCTION_MODE = ".noisereduction";
        /// <summary>
        /// ".noisereduction" is a prefix of ".noisereductionstrength", and
        /// ATTRIBUTE_NAME_SENSOR_NOISE_REDUCTION holds the same ".noisereduction" text as the mode
        /// constant above.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_NOISE_REDUCTION_STRENGTH = ".noisereductionstrength";
        public const string ATTRIBUTE_NAME_VINPUT_EDGE_ENHANCE = ".edgeenhance";
        /// <summary>
        /// ".edgeenhance" is a prefix of ".edgeenhancestrength", the same mode and strength pairing
        /// as noise reduction.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_EDGE_ENHANCE_STRENGTH = ".edgeenhancestrength";
        public const string ATTRIBUTE_NAME_VINPUT_FORMAT_AUTO_DETECT = ".formatautodetect";
        public const string ATTRIBUTE_NAME_VINPUT_USE_SENSOR_MOTION_DETECTION = ".usesensormotiondetection";
        public const string ATTRIBUTE_NAME_VINPUT_LOOPBACK_ENABLE = ".loopbackenable";
        public const string ATTRIBUTE_NAME_VINPUT_ANALOG_CONNECTOR = ".analogconnector";
        public const string ATTRIBUTE_NAME_VINPUT_TARGET_LUMINANCE = ".targetluminance";
        public const string ATTRIBUTE_NAME_VINPUT_WHITE_BALANCE = ".whitebalanceatomas4k";
        /// <summary>
        /// ".iscalibrated" is also the ending of the "system.{0}.iscalibrated" template above.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_IS_CALIBRATED = ".iscalibrated";
        /// <summary>
        /// ".calibrationsupported" and ".iscalibrated" share no prefix, so a test for one never
        /// matches the other.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_CALIBRATION_SUPPORTED = ".calibrationsupported";
        
        // sensor attributes
        public const string ATTRIBUTE_NAME_SENSOR_TYPE = ".sensortype";
        /// <summary>
        /// ".temperature" is also the ending of "system.temperature"; used as a suffix it needs a
        /// sensor prefix before it.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_TEMPERATURE = ".temperature";
        public const string ATTRIBUTE_NAME_SENSOR_MIRROR = ".mirror";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_ZOOM_LEVEL = ".initialzoomlevel";
        /// <summary>
        /// Zoom, focus and iris each have an initial and a current name, ".initial&lt;x&gt;level"
        /// and ".current&lt;x&gt;level", differing only in the first word.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_ZOOM_LEVEL = ".currentzoomlevel";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_FOCUS_LEVEL = ".initialfocuslevel";
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_FOCUS_LEVEL = ".currentfocuslevel";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_IRIS_LEVEL = ".initialirislevel";
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_IRIS_LEVEL = ".currentirislevel";
        public const string ATTRIBUTE_NAME_SENSOR_GAIN_LEVEL = ".gainlevel";
        public const string ATTRIBUTE_NAME_SENSOR_BRIGHT_LEVEL = ".brightlevel";
        /// <summary>
        /// ".shutterspeed" and ".automaticexposure" are distinct from ".exposure" further down,
        /// which is a separate sensor attribute.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_SHUTTER_SPEED = ".shutterspeed";
        public const string ATTRIBUTE_NAME_SENSOR_AUTOMATIC_EXPOSURE = ".automaticexposure";
        public const string ATTRIBUTE_NAME_SENSOR_WHITE_BALANCE = ".whitebalance";
        public const string ATTRIBUTE_NAME_SENSOR_AUTOFOCUS = ".autofocus";
        public const string ATTRIBUTE_NAME_SENSOR_USE_FOR_PTZ = ".useforptzcommands";
        public const string ATTRIBUTE_NAME_SENSOR_AUTO_ICR_THRESHOLD = ".autoicrthreshold";
        public const string ATTRIBUTE_NAME_SENSOR_ICR = ".icr";
        /// <summary>
        /// ".autoicr" is a prefix of ".autoicrthreshold", and both contain ".icr"'s text, so only
        /// whole-string equality separates the three.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_AUTO_ICR = ".autoicr";
        public const string ATTRIBUTE_NAME_SENSOR_WIDE_DYNAMIC_RANGE = ".widedynamicrange";
        public const string ATTRIBUTE_NAME_SENSOR_TRANSPARENT_SERIAL_PORT = ".usetransparentserialport";
        /// <summary>
        /// ".usetransparentserialport" and ".transparentserialportinstance" both contain
        /// "transparentserialport"; a Contains test on that text matches both.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_TRANSPARENT_SERIAL_PORT_INSTANCE = ".transparentserialportinstance";
        public const string ATTRIBUTE_NAME_SENSOR_DIGITAL_ZOOM_ENABLE = ".digitalzoomenable";
        public const string ATTRIBUTE_NAME_SENSOR_INITIAL_DIGITAL_ZOOM_LEVEL = ".initialdigitalzoomlevel";
        /// <summary>
        /// The digital zoom levels repeat the initial and current pattern of the optical zoom with
        /// "digital" inserted, e.g. ".currentdigitalzoomlevel" beside ".currentzoomlevel".
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_CURRENT_DIGITAL_ZOOM_LEVEL = ".currentdigitalzoomlevel";
        public const string ATTRIBUTE_NAME_SENSOR_IMAGE_STABILIZATION = ".imagestabilization";
        public const string ATTRIBUTE_NAME_SENSOR_DEFOG = ".defog";
        public const string ATTRIBUTE_NAME_SENSOR_WD_BRIGHT = ".wdbrightlevel";
        public const string ATTRIBUTE_NAME_SENSOR_WD_BRIGTH_COMP = ".wdbrightcompensation";
        /// <summary>
        /// ".wdbrightcompensation" is a prefix of ".wdbrightcompensationlevel"; the constant names
        /// use BRIGTH as written.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_WD_BRIGTH_COMP_LEVEL = ".wdbrightcompensationlevel";
        public const string ATTRIBUTE_NAME_SENSOR_NOISE_REDUCTION = ".noisereduction";
        public const string ATTRIBUTE_NAME_SENSOR_EXPOSURE = ".exposure";
        public const string ATTRIBUTE_NAME_SENSOR_DETECTED = ".sensordetected";
        public const string ATTRIBUTE_NAME_SENSOR_HIGH_SENSITIVITY = ".highsensitivity";
        public const string ATTRIBUTE_NAME_SENSOR_WB_R_GAIN = ".wbrgain";
        /// <summary>
        /// The red and blue white-balance gains differ by one letter, ".wbrgain" and ".wbbgain".
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_WB_B_GAIN = ".wbbgain";
        public const string ATTRIBUTE_NAME_SENSOR_BRIGHTNESS = ".brightness";
        public const string ATTRIBUTE_NAME_SENSOR_SHARPNESS = ".sharpness";
        public const string ATTRIBUTE_NAME_SENSOR_SATURATION = ".saturation";
        public const string ATTRIBUTE_NAME_SENSOR_CONTRAST = ".contrast";
        public const string ATTRIBUTE_NAME_SENSOR_AGC_LIMIT = ".agclimit";
        /// <summary>
        /// ".agclimit" and ".gainlimit" are separate suffixes with different first words.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_GAIN_LIMIT = ".gainlimit";
        public const string ATTRIBUTE_NAME_SENSOR_LENS_TYPE = ".lenstype";
        public const string ATTRIBUTE_NAME_SENSOR_COARSE_INTEG_TIME = ".coarseintegtime";
        public const string ATTRIBUTE_NAME_SENSOR_ANALOG_GAIN = ".analoggain";
        public const string ATTRIBUTE_NAME_SENSOR_DIGITAL_GAIN = ".digitalgain";
        public const string ATTRIBUTE_NAME_SENSOR_COLOR_GAIN = ".colorgain";
        public const string ATTRIBUTE_NAME_SENSOR_COLOR_LUT = ".colorlut";
        public const string ATTRIBUTE_NAME_SENSOR_DAY_NIGHT_MODE = ".daynightmode";
        public const string ATTRIBUTE_NAME_SENSOR_BACKLIGHT_COMPENSATION = ".backlightcompensation";
        /// <summary>
        /// ".maxanaloggain" ends with the same "analoggain" text as ".analoggain", so an EndsWith
        /// test on that text accepts both.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_MAX_ANALOG_GAIN = ".maxanaloggain";
        public const string ATTRIBUTE_NAME_SENSOR_BLACK_LEVEL = ".blacklevel";
        public const string ATTRIBUTE_NAME_SENSOR_BOOT_LAST_ZOOM_LEVEL = ".bootlastzoomlevel";

        // video text attributes
        public const string ATTRIBUTE_NAME_VINTEXT_ENABLE = ".enabled";
        /// <summary>
        /// Overlay text suffixes; ".string1" is also ATTRIBUTE_NAME_OSD_STRING1's value and is a
        /// prefix of ".string1size" and ".string1position", so only exact comparison picks out the
        /// text entry.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_COLOR = ".stringcolor";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_1_SIZE = ".string1size";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_1_POSITION = ".string1position";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_1_TEXT = ".string1";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_2_SIZE = ".string2size";
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_2_POSITION = ".string2position";
        /// <summary>
        /// The second string mirrors the first with "2" in place of "1", e.g. ".string2size" beside
        /// ".string1size".
        /// </summary>
        public const string ATTRIBUTE_NAME_VINTEXT_STRING_2_TEXT = ".string2";

        // Image snapshot ive marking attributes
        public const string ATTRIBUTE_NAME_VINPUT_IVE_ENABLED = "ivemarking.enabled";
        /// <summary>
        /// These values start with "ivemarking.", COMPONENT_NAME_IVE_MARKING plus a dot, so they
        /// already include the component word that the dot-leading suffixes leave out.
        /// </summary>
        public const string ATTRIBUTE_NAME_VINPUT_IVE_DEFAULT_ORIENTATION = "ivemarking.defaultorientation";
        public const string ATTRIBUTE_NAME_VINPUT_IVE_LENS_RPL = "ivemarking.lensrpl";
        public const string ATTRIBUTE_NAME_VINPUT_IVE_ACS = "ivemarking.acs";

        // videoencoder attributes
        public const string ATTRIBUTE_NAME_VENC_ENABLED = ".enabled";
        /// <summary>
        /// Encoder suffixes; CONFIG_VIDEOIN_LIVE_ALL uses ".resolution", ".bitrate" and
        /// ".framerate" after "mjpeg_1", and ".resolution" is also the display output and encoder
        /// profile value.
        /// </summary>
        public const string ATTRIBUTE_NAME_VENC_RESOLUTION = ".resolution";
        public const string ATTRIBUTE_NAME_VENC_SKIPRATE = ".skiprate";
        /// <summary>
        /// ".framerate" and ".skiprate" are separate names; neither is a prefix of the other.
        /// </summary>
        public const string ATTRIBUTE_NAME_VENC_FRAMERATE = ".framerate";
        public const string ATTRIBUTE_NAME_VENC_BITRATE = ".bitrate";
        public const string ATTRIBUTE_NAME_VENC_RATECONTROL = ".ratecontrol";
        public const string ATTRIBUTE_NAME_VENC_MCASTAUTO = ".multicastauto";
        public const string ATTRIBUTE_NAME_VENC_MCASTIP = ".multicastipaddress";
        /// <summary>
        /// The three multicast suffixes share ".multicast" and differ in the ending: "auto",
        /// "ipaddress" and "port".
        /// </summary>
        public const string ATTRIBUTE_NAME_VENC_MCASTPORT = ".multicastport";
        public const string ATTRIBUTE_NAME_VENC_ALWAYSON = ".alwayson";
        public const string ATTRIBUTE_NAME_VENC_CUSTOMNAME = ".customname";
        public const string ATTRIBUTE_NAME_VENC_ENCODER_TYPE = ".videosourcetype";
        public const string ATTRIBUTE_NAME_VENC_RTSP_ABSOLUTE_PATH = ".rtspabsolutepath";
        public const string ATTRIBUTE_NAME_VENC_H264_MINQP = ".minqp";
        /// <summary>
        /// ".minqp" and ".maxqp" differ only in the first three letters.
        /// </summary>
        public const string ATTRIBUTE_NAME_VENC_H264_MAXQP = ".maxqp";
        public const string ATTRIBUTE_NAME_VENC_H264_INTRAINTERVAL = ".intrainterval";
        public const string ATTRIBUTE_NAME_VENC_H264_GOP = ".gopstructure";
        public const string ATTRIBUTE_NAME_VENC_H264_FRAMEFORMAT = ".frameformat";
        public const string ATTRIBUTE_NAME_VENC_H264_VBRAGGR = ".vbraggressiveness";
        public const string ATTRIBUTE_NAME_VENC_H264_PROFILE = ".profile";
        public const string ATTRIBUTE_NAME_VENC_H264_LOW_LATENCY = ".lowlatency";
        /// <summary>
        /// ".quality" is also ATTRIBUTE_NAME_ENCODERPROFILE_QUALITY's value.
        /// </summary>
        public const string ATTRIBUTE_NAME_VENC_MJPEG_QUALITY = ".quality";

        public const string ATTRIBUTE_NAME_VENC_MJPEG_MULTIPART_COMPLIANT = ".multipartcompliant";
        public const string ATTRIBUTE_NAME_VENC_MJPEG_MULTIPART_HEADER_BOUNDRY = ".multipartheaderboundry";
        /// <summary>
        /// Header and body boundary names share ".multipart" and differ in "header" and "body"; the
        /// value spelling "boundry" must be matched as written.
        /// </summary>
        public const string ATTRIBUTE_NAME_VENC_MJPEG_MULTIPART_BODY_BOUNDRY = ".multipartbodyboundry";

        // videooutput attributes
        public const string ATTRIBUTE_NAME_VOUTPUT_BGCOLOR = ".bgcolor";
        /// <summary>
        /// The constant named STANDARD carries ".outputformat", and ".outputhdformat" below shares
        /// the "output" start and "format" ending.
        /// </summary>
        public const string ATTRIBUTE_NAME_VOUTPUT_STANDARD = ".outputformat";
        public const string ATTRIBUTE_NAME_VOUTPUT_CONTRASTDIV = ".enablecontrastdivider";
        /// <summary>
        /// ".outputconnector" is also ATTRIBUTE_NAME_DISPLAYOUT_OUTPUTCONNECTOR's value, as
        /// ".bgcolor" is also ATTRIBUTE_NAME_DISPLAYOUT_BGCOLOR's.
        /// </summary>
        public const string ATTRIBUTE_NAME_VOUTPUT_CONNECTOR = ".outputconnector";
        public const string ATTRIBUTE_NAME_VOUTPUT_HD_FORMAT = ".outputhdformat";
        public const string ATTRIBUTE_NAME_VOUTPUT_LAYOUT = ".layout";
        public const string ATTRIBUTE_NAME_VOUTPUT_SEQUENCE = ".decodersequence";
        /// <summary>
        /// ".decodersequence" is a prefix of ".decodersequenceduration", so only exact comparison
        /// separates them.
        /// </summary>
        public const string ATTRIBUTE_NAME_VOUTPUT_SEQUENCE_INTERVAL = ".decodersequenceduration";

        // videodecoder attributes
        public const string ATTRIBUTE_NAME_VDEC_STARVE = ".starve";
        /// <summary>
        /// ".codec" is also ATTRIBUTE_NAME_ENCODERPROFILE_CODEC's value.
        /// </summary>
        public const string ATTRIBUTE_NAME_VDEC_CODEC = ".codec";

        // audioencoder attributes
        public const string ATTRIBUTE_NAME_AENC_SAMPLING = ".sampling";
        public const string ATTRIBUTE_NAME_AENC_GAIN = ".gain";
        /// <summary>
        /// The audio encoder codec lives under ".compression", not ".codec", and the AENC_CODEC_*
        /// strings further down are upper-case words such as "PCM" and "G711".
        /// </summary>
        public const string ATTRIBUTE_NAME_AENC_CODEC = ".compression";
        public const string ATTRIBUTE_NAME_AENC_LAW = ".law";
        public const string ATTRIBUTE_NAME_AENC_BITRATE = ".bitrate";
        public const string ATTRIBUTE_NAME_AENC_AAC = ".aactype";
        public const string ATTRIBUTE_NAME_AENC_SOURCE = ".source";
        public const string ATTRIBUTE_NAME_AENC_HDMISTATUS = ".hdmistatus";
        public const string ATTRIBUTE_NAME_AENC_ENABLED = ".enabled";

        // audiodecoder attributes
        public const string ATTRIBUTE_NAME_ADEC_GAIN = ".gain";
        /// <summary>
        /// The audio decoder codec lives under ".decoder", a different suffix from the encoder's
        /// ".compression".
        /// </summary>
        public const string ATTRIBUTE_NAME_ADEC_CODEC = ".decoder";
        public const string ATTRIBUTE_NAME_ADEC_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_ADEC_SAMPLING = ".sampling";

        // serial port attributes
        public const string ATTRIBUTE_NAME_SERIAL_NAME = ".portname";
        /// <summary>
        /// Serial suffixes; ".tcpport" and ".portname" both contain "port", so a Contains test on
        /// it matches both.
        /// </summary>
        public const string ATTRIBUTE_NAME_SERIAL_TCPPORT = ".tcpport";
        public const string ATTRIBUTE_NAME_SERIAL_MODE = ".mode";
        public const string ATTRIBUTE_NAME_SERIAL_BAUDRATE = ".baudrate";
        public const string ATTRIBUTE_NAME_SERIAL_DATABITS = ".databits";
        public const string ATTRIBUTE_NAME_SERIAL_STOPBITS = ".stopbits";
        public const string ATTRIBUTE_NAME_SERIAL_PARITY = ".parity";
        public const string ATTRIBUTE_NAME_SERIAL_ENABLED = ".enabled";

        // P2P attributes
        public const string ATTRIBUTE_NAME_P2P_ENABLED = ".enabled";
        /// <summary>
        /// P2P suffixes follow a "p2pconnection_" instance; ".srcaddress" and ".dstaddress" differ
        /// only in the first three letters, as do ".srcport" and ".dstport".
        /// </summary>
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
        /// <summary>
        /// The constant names FRAMERATE_LIMIT and STREAM_MODE map to ".maximumframerate" and
        /// ".streammode"; ".streammode" is also ATTRIBUTE_NAME_DATASOURCE_STREAM_MODE's value.
        /// </summary>
        public const string ATTRIBUTE_NAME_P2P_FRAMERATE_LIMIT = ".maximumframerate";
        public const string ATTRIBUTE_NAME_P2P_STREAM_MODE = ".streammode";

        // edge recording attributes
        public const string ATTRIBUTE_NAME_EDGEREC_ENABLED = ".enabled";
        /// <summary>
        /// These edge recording suffixes are single words after the dot; the group after the blank
        /// line begins with ".recording." and so already carries the recording component word.
        /// </summary>
        public const string ATTRIBUTE_NAME_EDGEREC_STATE = ".recordingstate";
        public const string ATTRIBUTE_NAME_EDGEREC_DETECTMODE = ".serverdetectmethod";
        public const string ATTRIBUTE_NAME_EDGEREC_PINGTIMEOUT = ".serverdetecttimeout";
        public const string ATTRIBUTE_NAME_EDGEREC_PINGADDRESS = ".serveraddress";
        public const string ATTRIBUTE_NAME_EDGEREC_GROOMMODE = ".groomingmethod";
        public const string ATTRIBUTE_NAME_EDGEREC_MAXFILEDURATION = ".maximumfileduration";
        /// <summary>
        /// ".maximumfileduration" and ".maximumfilesize" share ".maximumfile" and differ in the
        /// ending.
        /// </summary>
        public const string ATTRIBUTE_NAME_EDGEREC_MAXFILESIZE = ".maximumfilesize";
        public const string ATTRIBUTE_NAME_EDGEREC_USELOCALTIME = ".uselocaltime";
        public const string ATTRIBUTE_NAME_EDGEREC_STORAGEPROFILE = ".storageprofile";
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDERSTATE = ".recorderstate";
        public const string ATTRIBUTE_NAME_EDGEREC_ENCRYPTIONKEY = ".encryptionkey";
        /// <summary>
        /// ".recordingprofile" is the ending of ".posteventrecordingprofile", so an EndsWith test
        /// on it accepts both.
        /// </summary>
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDINGPROFILE = ".recordingprofile";
        public const string ATTRIBUTE_NAME_EDGEREC_POSTEVENTRECORDINGPROFILE = ".posteventrecordingprofile";
        public const string ATTRIBUTE_NAME_EDGEREC_CONTINUOUSRECORDINGRETENTIONTIME = ".continuousrecordingretentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_ARCHIVEPROFILE = ".archiveprofile";

        /// <summary>
        /// ".recording.recordmode" and ".recording.recordingmode" below are separate attributes
        /// differing by "ing"; the second is the one CONFIG_VIDEOIN_LIVE_ALL names.
        /// </summary>
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDMODE = ".recording.recordmode";
        public const string ATTRIBUTE_NAME_EDGEREC_ENCODERRECORDED = ".recording.encoderrecorded";
        public const string ATTRIBUTE_NAME_EDGEREC_RETENTIONTIME = ".recording.retentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_STRICTRETENTIONTIME = ".recording.strictretentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_IOEVENTINPUT = ".recording.ioinputsource";
        /// <summary>
        /// ".recording.ioinputsource" is not a prefix of ".recording.ioinputstate"; they share
        /// ".recording.ioinput" only.
        /// </summary>
        public const string ATTRIBUTE_NAME_EDGEREC_IOEVENTINPUTSTATE = ".recording.ioinputstate";
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDINGMODE = ".recording.recordingmode";
        public const string ATTRIBUTE_NAME_EDGEREC_MUTEAUDIO = ".recording.muteaudio";
        public const string ATTRIBUTE_NAME_EDGEREC_EVENTRECORDINGPOSTDURATION = ".recording.eventrecordingpostduration";
        public const string ATTRIBUTE_NAME_EDGEREC_ALARMID = ".recording.alarmid";
        
        /// <summary>
        /// These two also begin ".recording.", so they have the shape of CONFIG_VIDEOIN_REC after a
        /// video input prefix.
        /// </summary>
        public const string ATTRIBUTE_NAME_EDGEREC_USEGLOBALRETENTIONTIME = ".recording.useglobalretentiontime";
        public const string ATTRIBUTE_NAME_EDGEREC_RECORDALARMMODEONCONTINUOUSRECORDING = ".recording.recordalarmmodeoncontinuousrecording";

        // unit discovery attributes
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_USE_MULTICAST = "unitmanagement.multicastdiscoveryenabled";
        /// <summary>
        /// Full names starting "unitmanagement.", COMPONENT_NAME_UNIT_MANAGEMENT plus a dot, with
        /// the shape of CONFIG_UNITMANAGEMENT_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_DOMAIN = "unitmanagement.multicastdiscoverydomain";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_IF = "unitmanagement.multicastdiscoveryinterface";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_USE_UNICAST = "unitmanagement.unicastdiscoveryenabled";
        /// <summary>
        /// ".unicastdiscoveryenabled" and ".unicastdiscoverylist" share "unicastdiscovery", so a
        /// prefix test on "unitmanagement.unicastdiscovery" matches both.
        /// </summary>
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_UNICAST_LIST = "unitmanagement.unicastdiscoverylist";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_PORT = "unitmanagement.discoveryport";
        public const string ATTRIBUTE_NAME_UNIT_DISCOVERY_PROTO = "unitmanagement.discoveryprotocol";

        public const string ATTRIBUTE_NAME_UNIT_MANAGEMENT_SYNCUNITTIME = "unitmanagement.syncunittime";
        /// <summary>
        /// These also use the "unitmanagement." prefix, so they sit in the same two-segment shape
        /// as the discovery names above.
        /// </summary>
        public const string ATTRIBUTE_NAME_UNIT_MANAGEMENT_DEVRETENTION = "unitmanagement.deviceeventretention";
       
        // PTZ attributes
        public const string ATTRIBUTE_NAME_PTZ_ENABLED = ".enabled";
        /// <summary>
        /// PTZ suffixes; ".ptzid" is a prefix of neither ".ptzsubid" nor ".serialportid", but all
        /// three end with "id".
        /// </summary>
        public const string ATTRIBUTE_NAME_PTZ_CONTROL_PROTOCOL = ".controlprotocol";
        public const string ATTRIBUTE_NAME_PTZ_ID = ".ptzid";
        public const string ATTRIBUTE_NAME_PTZ_SUB_ID = ".ptzsubid";
        public const string ATTRIBUTE_NAME_PTZ_SERIALPORT_ID = ".serialportid";
        public const string ATTRIBUTE_NAME_PTZ_MAX_PAN_SPEED = ".maxpanspeed";
        public const string ATTRIBUTE_NAME_PTZ_MAX_TILT_SPEED = ".maxtiltspeed";
        public const string ATTRIBUTE_NAME_PTZ_MAX_ZOOM_SPEED = ".maxzoomspeed";
        /// <summary>
        /// Pan, tilt, zoom and focus each have their own ".max&lt;x&gt;speed" name; ".minpanspeed"
        /// and ".mintiltspeed" near the end of the group cover only pan and tilt.
        /// </summary>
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
        /// <summary>
        /// This value and the one above differ by one letter, ".overridemaxnumberofprogpresets" and
        /// ".overridedmaxnumberofprogpresets"; they are two separate attributes and easy to swap by
        /// mistake.
        /// </summary>
        public const string ATTRIBUTE_NAME_PTZ_OVERRIDED_MAXIMUM_NUMBER_OF_PROG_PRESETS = ".overridedmaxnumberofprogpresets";
        public const string ATTRIBUTE_NAME_PTZ_ENABLE_PROPORTIONAL_SPEED = ".enableproportionalspeed";
        /// <summary>
        /// ".enableproportionalspeed" and ".proportionalspeedratio" share "proportionalspeed";
        /// neither is a prefix of the other.
        /// </summary>
        public const string ATTRIBUTE_NAME_PTZ_PROPORTIONAL_SPEED_RATIO = ".proportionalspeedratio";
        public const string ATTRIBUTE_NAME_PTZ_MIN_PAN_SPEED = ".minpanspeed";
        public const string ATTRIBUTE_NAME_PTZ_MIN_TILT_SPEED = ".mintiltspeed";

        // ROI attributes
        public const string ATTRIBUTE_NAME_ROI_ENABLED = ".enabled";
        /// <summary>
        /// ROI suffixes follow a "roi_" instance; ".motiononthreshold" and ".motionoffthreshold"
        /// differ only in "on" and "off", as do the alarm delays below.
        /// </summary>
        public const string ATTRIBUTE_NAME_ROI_POSITION = ".position";
        public const string ATTRIBUTE_NAME_ROI_FRAME_COUNT = ".framecount";
        public const string ATTRIBUTE_NAME_ROI_SENSITIVITY = ".sensitivity";
        public const string ATTRIBUTE_NAME_ROI_ON_THRESHOLD = ".motiononthreshold";
        public const string ATTRIBUTE_NAME_ROI_OFF_THRESHOLD = ".motionoffthreshold";
        public const string ATTRIBUTE_NAME_ROI_ALARM_ON_DELAY = ".alarmondelay";
        public const string ATTRIBUTE_NAME_ROI_ALARM_OFF_DELAY = ".alarmoffdelay";

        // privacy attributes
        public const string ATTRIBUTE_NAME_PRIVACY_ENABLE = ".enabled";
        /// <summary>
        /// ".zone" is the only privacy suffix besides ".enabled", whose value is shared with many
        /// other groups.
        /// </summary>
        public const string ATTRIBUTE_NAME_PRIVACY_ZONE = ".zone";

        // PTZ privacy attributes
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_ENABLE = ".enabled";
        /// <summary>
        /// PTZ privacy suffixes follow a "ptzprivacy_" instance; ".pan", ".tilt", ".zoom", ".width"
        /// and ".height" are single words.
        /// </summary>
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_PAN = ".pan";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_TILT = ".tilt";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_ZOOM = ".zoom";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_WIDTH = ".width";
        public const string ATTRIBUTE_NAME_PTZ_PRIVACY_HEIGHT = ".height";

        // sensor text attributes
        public const string ATTRIBUTE_NAME_SENSOR_TEXT_ENABLE = ".enabled";
        public const string ATTRIBUTE_NAME_SENSOR_TEXT_HORIZONTAL_OFFSET = ".horizontaloffset";
        /// <summary>
        /// ".string" is a prefix of ".string1", ".string2" and the other overlay string suffixes,
        /// so only exact comparison picks out this one.
        /// </summary>
        public const string ATTRIBUTE_NAME_SENSOR_TEXT_STRING = ".string";

        // keyscan attributes
        public const string ATTRIBUTE_NAME_KEYSCAN_IMPORT_OUTPUT_FILE = ".keyscanoutputfile";
        /// <summary>
        /// Both keyscan suffixes repeat the word "keyscan" inside the value, so "keyscanimport"
        /// followed by the first gives "keyscanimport.keyscanoutputfile".
        /// </summary>
        public const string ATTRIBUTE_NAME_KEYSCAN_IMPORT_DATE_TIME_FORMAT = ".keyscandatetimeformat";

        // videoinput manager attributes
        public const string ATTRIBUTE_NAME_VIDEOINPUT_ONLY_USE_ONE_INPUT = "videoinputmanager.useonlyoneinput";
        /// <summary>
        /// Full names under "videoinputmanager.", the two-segment shape of
        /// CONFIG_VIDEOIN_MANAGER_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_VIDEOINPUT_HDMI_SPECIAL_MODE = "videoinputmanager.hdmispecialmode";
        
        // scheduled download attributes
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_BASE_PATH = ".basepath";
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_RESERVED_STORAGE_SIZE = ".reservedstoragesize";
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_CURRENT_STORAGE_SIZE = ".currentstoragesize";
        /// <summary>
        /// The storage sizes share ".", a word and "storagesize": ".reservedstoragesize" and
        /// ".currentstoragesize" differ only in the first word.
        /// </summary>
        public const string ATTRIBUTE_NAME_SCHEDULED_DOWNLOAD_MAX_CONCURRENT_DOWNLOADS = ".maxconcurrentdownloads";

        // database attributes
        public const string ATTRIBUTE_NAME_DATABASE_RETENTION_TIME = ".groomingdelay";

        // IO pin state
        public const string ATTRIBUTE_NAME_IOPIN_STATE = ".state";

        // notification attributes
        public const string ATTRIBUTE_NAME_NOTIFICATION_ENABLED = "notification.enabled";
        /// <summary>
        /// Unlike "notification.enabled" above, ".triggers" is a suffix that needs a prefix; the
        /// NOTIFICATION_TRIGGER_* values further down are PascalCase words.
        /// </summary>
        public const string ATTRIBUTE_NAME_NOTIFICATION_TRIGGERS = ".triggers";

        // PTZ custom command attributes
        public const string ATTRIBUTE_NAME_PTZ_CC_ENABLE = ".enabled";
        public const string ATTRIBUTE_NAME_PTZ_CC_NAME = ".name";
        public const string ATTRIBUTE_NAME_PTZ_CC_RAWCOMMAND = ".rawcommand";
        /// <summary>
        /// ".name" and ".enabled" here are also used by other groups; only the "ptzrawcommand_"
        /// prefix in front makes them PTZ command names.
        /// </summary>
        public const string ATTRIBUTE_NAME_PTZ_CC_NEEDCONFIRMATION = ".needconfirmation";
               
        // displaymanager attributes
        public const string ATTRIBUTE_NAME_DISPLAYMANAGER_DATASOURCE_ENTITYCOUNT = ".datasourceentitycount";

        // display output attributes
        public const string ATTRIBUTE_NAME_DISPLAYOUT_OUTPUTCONNECTOR = ".outputconnector";
        /// <summary>
        /// Display output suffixes; ".connected" is also ATTRIBUTE_NAME_NETIF_CONNECTED's value and
        /// ".resolution" also the encoder one.
        /// </summary>
        public const string ATTRIBUTE_NAME_DISPLAYOUT_CONNECTED = ".connected";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_BGCOLOR = ".bgcolor";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_RESOLUTION = ".resolution";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_OVERLAYVISIBILITY = ".overlayvisibility";
        public const string ATTRIBUTE_NAME_DISPLAYOUT_SELECTEDVIEW = ".selectedview";

        // display view attributes
        public const string ATTRIBUTE_NAME_VIEW_TYPE = ".type";
        /// <summary>
        /// ".type" and ".name" repeat values from other groups; ".tilelayout" and ".tileborders"
        /// share ".tile".
        /// </summary>
        public const string ATTRIBUTE_NAME_VIEW_NAME = ".name";
        public const string ATTRIBUTE_NAME_VIEW_TILELAYOUT = ".tilelayout";
        public const string ATTRIBUTE_NAME_VIEW_TILEBORDERS = ".tileborders";
        public const string ATTRIBUTE_NAME_VIEW_STRETCHTILECONTENT = ".stretchtilecontent";
        public const string ATTRIBUTE_NAME_VIEW_VIEWSEQUENCE = ".viewsequence";
        /// <summary>
        /// ".viewsequence" is a prefix of ".viewsequenceinterval", so only exact comparison
        /// separates them.
        /// </summary>
        public const string ATTRIBUTE_NAME_VIEW_VIEWSEQUENCEINTERVAL = ".viewsequenceinterval";

        //display tile attributes
        public const string ATTRIBUTE_NAME_TILE_DATASOURCE = ".datasource";
        /// <summary>
        /// Tile suffixes; ".datasource" differs from COMPONENT_NAME_DATASOURCE ("datasource_") by
        /// the leading dot and the trailing underscore.
        /// </summary>
        public const string ATTRIBUTE_NAME_TILE_OSD = ".osd";


        // display datasource attributes
        public const string ATTRIBUTE_NAME_DATASOURCE_NAME = ".name";
        /// <summary>
        /// Datasource suffixes; ".name", ".enabled", ".username" and ".password" repeat values from
        /// other groups and depend on a "datasource_" prefix.
        /// </summary>
        public const string ATTRIBUTE_NAME_DATASOURCE_ENABLED = ".enabled";
        public const string ATTRIBUTE_NAME_DATASOURCE_DATATYPE = ".datatype";
        public const string ATTRIBUTE_NAME_DATASOURCE_URI = ".sourceuri";
        public const string ATTRIBUTE_NAME_DATASOURCE_STATUS = ".sourceconnectionstatus";
        public const string ATTRIBUTE_NAME_DATASOURCE_USERNAME = ".username";
        public const string ATTRIBUTE_NAME_DATASOURCE_PASSWORD = ".password";
        public const string ATTRIBUTE_NAME_DATASOURCE_RTSP_STREAM_MODE = ".rtspstreammode";
        /// <summary>
        /// ".streammode" is the ending of ".rtspstreammode" minus the "rtsp" start, so an EndsWith
        /// test on "streammode" accepts both.
        /// </summary>
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_MODE = ".streammode";
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_MULTICAST_GROUP = ".streammulticastgroup";
        /// <summary>
        /// The multicast group and source names share ".streammulticast", and ".streamport" shares
        /// ".stream"; only exact comparison separates the three.
        /// </summary>
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_MULTICAST_SOURCE = ".streammulticastsource";
        public const string ATTRIBUTE_NAME_DATASOURCE_STREAM_PORT = ".streamport";
        public const string ATTRIBUTE_NAME_DATASOURCE_DECODING_PRIORITY = ".decodingpriority";

        // display datasource attributes

       

        // openjaus attributes
        public const string ATTRIBUTE_NAME_OPENJAUS_CONFIG = "openjaus.openjausconfig";
        /// <summary>
        /// Full names under "openjaus.", COMPONENT_NAME_OPENJAUS plus a dot, with the shape of
        /// CONFIG_OPENJAUS_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_OPENJAUS_FILTER_CONFIG = "openjaus.openjausfilters";
        public const string ATTRIBUTE_NAME_OPENJAUS_MASSLIST_CONFIG = "openjaus.openjausmasslist";
        public const string ATTRIBUTE_NAME_OPENJAUS_SHAPELISTR_CONFIG = "openjaus.openjausshapelist";
        public const string ATTRIBUTE_NAME_OPENJAUS_CONFIG_DEACTIVE_INPUT_ENABLE = "openjaus.deactivateinputenable";
        public const string ATTRIBUTE_NAME_OPENJAUS_CONFIG_SENSOR_ON_INPUT_DISABLE = "openjaus.resetsensoroninputdisable";
        /// <summary>
        /// "openjaus.jausmode" is a single-word attribute like the others here, unlike the
        /// dot-leading suffixes.
        /// </summary>
        public const string ATTRIBUTE_NAME_OPENJAUS_MODE = "openjaus.jausmode";

        /// <summary>
        /// Illuminator attributes
        /// </summary>
        public const string ATTRIBUTE_NAME_ILLUMINATOR_TYPE = ".type";
        /// <summary>
        /// Illuminator suffixes; ".type", ".mode" and ".brightness" share values with other groups
        /// and are told apart only by the "illuminator_" prefix.
        /// </summary>
        public const string ATTRIBUTE_NAME_ILLUMINATOR_MODE = ".mode";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_BRIGHTNESS = ".brightness";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_BEAMWIDTHENABLED = ".beamwidthenabled";
        /// <summary>
        /// ".beamwidthenabled" starts with ".beamwidth" on the next line, so a prefix test for the
        /// width also matches the switch.
        /// </summary>
        public const string ATTRIBUTE_NAME_ILLUMINATOR_BEAMWIDTH = ".beamwidth";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_ASSOCIATEDVIDEOINPUTID = ".associatedvideoinputid";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_LINKTOSENSOR = ".linktosensor";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_FREQUENCY = ".frequency";
        public const string ATTRIBUTE_NAME_ILLUMINATOR_LED1_INTENSITY = ".led1brightness";
        /// <summary>
        /// The constant names say INTENSITY but the values end in "brightness", e.g.
        /// ".led1brightness" and ".led2brightness".
        /// </summary>
        public const string ATTRIBUTE_NAME_ILLUMINATOR_LED2_INTENSITY = ".led2brightness";


        // device discovery action
        public const string DataSourceDiscoveryTypeAttribute = "internal.datasourcediscoverytype";


        // 
        // system Information type
        //

        public const string SYSINFO_ALL_ALL = "0:0";
        /// <summary>
        /// Each value is text in the form number, colon, 0; building one from an integer means
        /// appending ":0", e.g. 8 with ":0" gives "8:0", the value of SYSINFO_CONFIG_ALL.
        /// </summary>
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
        /// <summary>
        /// Discovery keys carry no component prefix; "product" is a prefix of "product.info" and
        /// "product.id", so only exact comparison separates them.
        /// </summary>
        public const string DISCOVER_PRODUCTINFO = "product.info";
        public const string DISCOVER_SUPPORTED_FEATURES = "supported.features";
        public const string DISCOVER_FEATURE = "feature";
        public const string DISCOVER_ADDITIONAL_INFOS = "additional.infos";
        public const string DISCOVER_BOARDID = "board.id";
        /// <summary>
        /// "board.id" and "product.id" share the ending ".id", as "oem.id" does below.
        /// </summary>
        public const string DISCOVER_PRODUCTID = "product.id";
        public const string DISCOVER_COMPANY = "company";
        public const string DISCOVER_OEMID = "oem.id";
        public const string DISCOVER_PRODCAT = "productcategory";
        public const string DISCOVER_PRODTYPE = "producttype";
        public const string DISCOVER_MODEL = "model";
        public const string DISCOVER_FWVER = "firmwareversion";
        public const string DISCOVER_SERIAL = "serialnum";
        public const string DISCOVER_MAC = "macaddress";
        /// <summary>
        /// "ipaddressv4" is ATTRIBUTE_NAME_NETIF_IPADDRESS without its dot, and "dhcpv4enabled"
        /// matches ATTRIBUTE_NAME_NETIF_DHCPENABLED the same way.
        /// </summary>
        public const string DISCOVER_IPV4 = "ipaddressv4";
        public const string DISCOVER_DHCPV4ENABLED = "dhcpv4enabled";
        public const string DISCOVER_IONAPIPORT = "ionapiport";
        /// <summary>
        /// "ionapiport" and "ionapisecureport" share "ionapi" and "port", with "secure" inserted in
        /// the second.
        /// </summary>
        public const string DISCOVER_IONAPIPORTSECURE = "ionapisecureport";

        /// <summary>
        /// The count keys are an instance stem without its underscore plus ".count": "inputpin_"
        /// gives "inputpin.count"; the same shape as ATTRIBUTE_NAME_BOARD_COUNT "board.count".
        /// </summary>
        public const string DISCOVER_VICOUNT = "videoinput.count";
        public const string DISCOVER_VOCOUNT = "videooutput.count";
        public const string DISCOVER_AICOUNT = "audioinput.count";
        public const string DISCOVER_AOCOUNT = "audiooutput.count";
        public const string DISCOVER_SERPORTCOUNT = "serialport.count";
        public const string DISCOVER_INPUTCOUNT = "inputpin.count";
        public const string DISCOVER_OUTPUTCOUNT = "outputrelay.count";

        /// <summary>
        /// Same word as the ending of "security.authenticationmethod" and
        /// "snmp.authenticationmethod", but with no component prefix.
        /// </summary>
        public const string DISCOVER_AUTHMETHOD = "authenticationmethod";

        public const string DISCOVEROEM_WEBLOGO1 = "weblogo1";
        public const string DISCOVEROEM_WEBLOGO2 = "weblogo2";
        /// <summary>
        /// "weblogo1" and "weblogo2" differ only in the digit; "headerbarcolor" shares no start
        /// with them.
        /// </summary>
        public const string DISCOVEROEM_HEADERBAR_COLOR = "headerbarcolor";

        public const string DISCOVER_PTZ_FEATURES = "ptz.features";
        /// <summary>
        /// "ptz.features" and "imaging.features" share the ending ".features", and
        /// "supported.features" above has the same ending.
        /// </summary>
        public const string DISCOVER_IMAGING_FEATURES = "imaging.features";

        // Network interface (wireless) authentication mode attr values

        public const string NETIF_AUTH_WPA2_P_AES = "WPA2-Personal/AES";
        /// <summary>
        /// These values contain '/' and '-' and mixed case, so they must be compared as whole text;
        /// == on strings is ordinal and case-sensitive, so "wpa2-personal/aes" does not equal
        /// NETIF_AUTH_WPA2_P_AES.
        /// </summary>
        public const string NETIF_AUTH_WPA2_E_MSCHAP = "WPA2-Enterprise/MSCHAPv2";
        public const string NETIF_AUTH_OSLOCKED = "Windows/Locked";

        // JPEG upload attributes
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_ENABLED = ".enabled";
        /// <summary>
        /// JPEG upload suffixes; "jpegupload" followed by ".enabled" gives "jpegupload.enabled",
        /// the two-segment shape of CONFIG_JPEGUPLOAD_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPSERVERADDRESS = ".ftpserveraddress";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPSERVERPORT = ".ftpserverport";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPSERVERFOLDER = ".ftpserverfolder";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPUSERNAME = ".ftpusername";
        /// <summary>
        /// ".ftpusername" and ".ftppassword" share ".ftp"; ".ftpserveraddress", ".ftpserverport"
        /// and ".ftpserverfolder" share ".ftpserver".
        /// </summary>
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_FTPPASSWORD = ".ftppassword";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_UPLOADINTERVAL = ".uploadinterval";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_PREVIOUSIMAGESTOKEEP = ".previousimagestokeep";
        public const string ATTRIBUTE_NAME_JPEGUPLOAD_JPEGMODE = ".jpegmode";

        // Encoder Profile attributes
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_NAME = ".name";
        /// <summary>
        /// Encoder profile suffixes follow an "encoderprofile_" instance; ".codec", ".resolution",
        /// ".bitrate", ".quality" and others repeat encoder values.
        /// </summary>
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_DESCRIPTION = ".description";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_CODEC = ".codec";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_RESOLUTION = ".resolution";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_SKIPRATE = ".skiprate";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_BITRATE = ".bitrate";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_QUALITY = ".quality";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_INTRAINTERVAL = ".intrainterval";
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_PROFILE = ".profile";
        /// <summary>
        /// ".fixedcodec" ends with ".codec"'s text minus the dot, so an EndsWith test on "codec"
        /// accepts both.
        /// </summary>
        public const string ATTRIBUTE_NAME_ENCODERPROFILE_FIXEDCODEC = ".fixedcodec";

        // device attributes
        public const string ATTRIBUTE_NAME_DEVICE_PRIMARYH264_PROFILE = ".primaryh264profile";
        /// <summary>
        /// Device suffixes; ".primaryh264profile" and ".secondaryh264profile" differ only in the
        /// first word.
        /// </summary>
        public const string ATTRIBUTE_NAME_DEVICE_SECONDARYH264_PROFILE = ".secondaryh264profile";
        public const string ATTRIBUTE_NAME_DEVICE_PRIMARYMJPEG_PROFILE = ".primarymjpegprofile";

        // alarm attributes
        public const string ATTRIBUTE_NAME_ALARM_ONIO_RECORDINGRETENTIONTIME = "alarm_1.recordingretentiontime";
        /// <summary>
        /// The alarm instance numbers 1 to 5 are written into these values, each followed by
        /// ".recordingretentiontime"; "alarm_5" appears both here and in
        /// ATTRIBUTE_NAME_ALARM_CUSTOMALARM_ALARMUNIQUEID.
        /// </summary>
        public const string ATTRIBUTE_NAME_ALARM_ONMOTION_RECORDINGRETENTIONTIME = "alarm_2.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_ONCONNECTION_RECORDINGRETENTIONTIME = "alarm_3.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_ONDEMAND_RECORDINGRETENTIONTIME = "alarm_4.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_CUSTOMALARM_RECORDINGRETENTIONTIME = "alarm_5.recordingretentiontime";
        public const string ATTRIBUTE_NAME_ALARM_CUSTOMALARM_ALARMUNIQUEID = "alarm_5.alarmuniqueid";
        /// <summary>
        /// ".alarmuniqueid" is the suffix that the custom alarm constant above has already joined
        /// to "alarm_5".
        /// </summary>
        public const string ATTRIBUTE_NAME_ALARM_ALARMUNIQUEID = ".alarmuniqueid";

        // metarecorder
        public const string ATTRIBUTE_NAME_METARECORDER_GROOMMODE = "metarecorder.groomingmethod";
        /// <summary>
        /// "metarecorder.gps.*" names have three segments and fit CONFIG_METARECORDER_SUB_ALL,
        /// while "metarecorder.groomingmethod" has two and fits CONFIG_METARECORDER_ALL.
        /// </summary>
        public const string ATTRIBUTE_NAME_METARECORDER_GPSENABLED = "metarecorder.gps.enabled";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSGROOMMODE = "metarecorder.gps.groomingmethod";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSRETENTION = "metarecorder.gps.retention";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSRETENTIONTYPE = "metarecorder.gps.retentiontype";
        public const string ATTRIBUTE_NAME_METARECORDER_GPSRETENTIONSTRICT = "metarecorder.gps.strictretentiontime";

        // OSD attributes 
        public const string ATTRIBUTE_NAME_OSD_NAME = ".name";
        /// <summary>
        /// OSD suffixes come in four groups of six, one per string number, each ".stringN" followed
        /// by alignment, offset, position, font and size; ".string1" is also
        /// ATTRIBUTE_NAME_VINTEXT_STRING_1_TEXT's value.
        /// </summary>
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

               public const string EDGEREC_MODE_PING = "PingServer";
        /// <summary>
        /// Values from here down are PascalCase words compared as whole strings; "PingServer",
        /// "ServerApiHeartbeat" and "RtspServerApiHeartbeat" share no common prefix.
        /// </summary>
        public const string EDGEREC_MODE_HTTP_API = "ServerApiHeartbeat";
        public const string EDGEREC_MODE_RTSP_API = "RtspServerApiHeartbeat";
        /// <summary>
        /// The record modes all start with "Record" except "NotRecorded", so a prefix test on
        /// "Record" leaves that one out.
        /// </summary>
        public const string EDGEREC_RECMODE_CONTINUOUS = "RecordContinuous";
        public const string EDGEREC_RECMODE_ONEVENT = "RecordOnEvent";
        public const string EDGEREC_RECMODE_NOTRECORDED = "NotRecorded";
        public const string EDGEREC_RECMODE_ONCONNLOST = "RecordOnConnLost";
        public const string EDGEREC_RECMODE_ONDEMAND = "RecordOnDemand";
        public const string EDGEREC_RECMODE_ONIOEVENT = "RecordOnIOEvent";
        public const string EDGEREC_RECMODE_ONMOTIONEVENT = "RecordOnMotion";
        public const string EDGEREC_RECMODE_ONCUSTOMALARM = "RecordOnCustomAlarm";

        /// <summary>
        /// Protocol values mix upper, lower and mixed case ("OnVif", "PSIA", "Generic"); ==
        /// compares case-sensitively, so "ONVIF" does not equal EXTERNALDEVICE_PROTO_ONVIF.
        /// "NotDefined" is also NOTIFICATION_TRIGGER_NOTDEFINED's value.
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
        /// "Motion" is a prefix of "MotionOn" and "MotionOff", and "InputPin" of "InputPinOn" and
        /// "InputPinOff", so only exact comparison separates the general trigger from its on and
        /// off forms.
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
        /// <summary>
        /// "VideoLoss" and "VideoRestore", like the device connection pair below, come as loss and
        /// restore values that share their first word.
        /// </summary>
        public const string NOTIFICATION_TRIGGER_VIDEO_LOSS = "VideoLoss";
        public const string NOTIFICATION_TRIGGER_VIDEO_RESTORE = "VideoRestore";
        public const string NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS = "DeviceConnectionLoss";
        public const string NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE = "DeviceConnectionRestore";

        public const string NOTIFICATION_TRIGGER_DRIVE_FAULT = "DriveFault";
        /// <summary>
        /// The value is "MemoryLow" while the constant name reads LOW_MEMORY; compare against the
        /// value text.
        /// </summary>
        public const string NOTIFICATION_TRIGGER_LOW_MEMORY = "MemoryLow";
        public const string NOTIFICATION_TRIGGER_TAMPERING = "DeviceTampering";
        public const string NOTIFICATION_TRIGGER_TEMPERATURE_ERROR = "TemperatureError";
        /// <summary>
        /// The drive triggers all start with "Drive": "DriveFault", "DriveFull", "DriveAdded" and
        /// "DriveRemoved".
        /// </summary>
        public const string NOTIFICATION_TRIGGER_DRIVE_FULL = "DriveFull";
        public const string NOTIFICATION_TRIGGER_DRIVE_ADDED = "DriveAdded";
        public const string NOTIFICATION_TRIGGER_DRIVE_REMOVED = "DriveRemoved";

        public const string NOTIFICATION_TRIGGER_RECORDER_DISABLED = "RecorderDisabled";

        /// <summary>
        /// Category values are lowercase single words; "camera" is also LIC_OPTION_CAMERA's value.
        /// </summary>
        public const string NOTIFICATION_CATEGORY_SYSTEM = "system";
        public const string NOTIFICATION_CATEGORY_VIDEO = "video";
        public const string NOTIFICATION_CATEGORY_IO = "io";
        public const string NOTIFICATION_CATEGORY_CAMERA = "camera";



        //
        // boolean attribute values
        //
        public const string BOOL_TRUE = "True";
        /// <summary>
        /// bool.ToString() returns "True" and "False", the same text as these constants. bool.Parse
        /// accepts any casing, but == with these constants is case-sensitive, so "true" does not
        /// equal BOOL_TRUE.
        /// </summary>
        public const string BOOL_FALSE = "False";

        //
        // AENC_CODEC values
        public const string AENC_CODEC_PCM = "PCM";
        /// <summary>
        /// Upper-case codec names; compare with ==, which is case-sensitive, so "aac" does not
        /// equal AENC_CODEC_AAC.
        /// </summary>
        public const string AENC_CODEC_AAC = "AAC";
        public const string AENC_CODEC_G711 = "G711";

        // 
        // video encoder codec constants
        //
        public const string VENC_CODEC_H264 = "H264";
        public const string VENC_CODEC_MJPEG = "MPEG";

        //
        // limits
        // 
        public const int MAX_AUDIO_INPUT_COUNT = 1;
        /// <summary>
        /// Unlike the rest these are int constants: one audio input, one audio output and one video
        /// output, four video inputs and decoders, five boards and six IO inputs and outputs. Being
        /// const, a loop bound or array size taken from them is fixed in each caller when it is
        /// compiled.
        /// </summary>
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
        /// <summary>
        /// "statechange" is the ending of eight other event values here, such as
        /// "outputrelaystatechange" and "audiohdmistatechange", so a Contains or EndsWith test on
        /// it matches all of them; only exact comparison picks out this event.
        /// </summary>
        public const string EVENT_TYPE_INPUTSTATECHNG = "statechange";
        public const string EVENT_TYPE_OUTPUTSTATECHNG = "outputrelaystatechange";
        public const string EVENT_TYPE_RECSTATECHANGE = "edgerecordingstatechange";
        public const string EVENT_TYPE_ACTIVECONNSTATECHANGE = "activeconnectionstatechange";
        /// <summary>
        /// The seven unit events all start with "unit": added, updated, removed, found,
        /// unresponsive, lost and discovery.
        /// </summary>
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
        /// <summary>
        /// The constant names carry R2P but the values do not; "deviceoperationalstatusupdated" and
        /// "devicescheduleddownloadupdated" share "device" and "updated".
        /// </summary>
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
        /// <summary>
        /// "ptzdatachanged" and "ptzcommandprogress" share only "ptz", so a prefix test on it
        /// matches both.
        /// </summary>
        public const string EVENT_TYPE_PTZCMDPROGRESS = "ptzcommandprogress";

        // 
        // company names
        //
        public const string PRODUCTTYPE_SV3200 = "SV-3200";
        /// <summary>
        /// Company values are display strings with spaces and mixed case, compared as whole text;
        /// two of them repeat the exact text of EXTERNALDEVICE_PROTO constants above, so a value
        /// alone does not show which list it came from.
        /// </summary>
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

        //
        // Email (SMTP)
        //

        // 
        // OSD
        //

        // cloud attributes


        //
        // discovery key
        //

    }
}
