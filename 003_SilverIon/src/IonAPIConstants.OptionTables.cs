/*
 * Holds the class's fixed lookup tables. Most map a raw option or status code to display text from
 * the localized Strings resources; a few map to fixed literal text, and there is also one list and
 * one table keyed by integers. Every field is a static readonly collection filled by an
 * initializer when the class is first used, so resource text and String.Format results are fixed
 * under the culture current at that moment. A duplicate key makes Add throw during that
 * initialization, which surfaces as TypeInitializationException on every later use of the class.
 * Lookups compare string keys ordinally and case-sensitively, and readonly guards only the field
 * reference, so any caller's Add or Remove changes a table for all users.
 */
using System.Collections.Generic;
using System;

namespace SilverIon
{
    public partial class IonAPIConstants
    {
        /// <summary>
        /// Keys are the exact codes, so "None" needs its capital N; a lowercase "none" misses,
        /// which makes the indexer throw KeyNotFoundException, while TryGetValue just returns
        /// false.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SNMP_AUTHMETHOD = new Dictionary<string, string>() {
          { "None", SilverIon.Resources.Strings.SNMP_AUTHMETHOD_NONE },
          { "HMAC_MD5", SilverIon.Resources.Strings.SNMP_AUTHMETHOD_MD5 },
          { "HMAC_SHA1", SilverIon.Resources.Strings.SNMP_AUTHMETHOD_SHA1 }
        };
        /// <summary>
        /// Shares the capitalized "None" key form with the auth table above, so one code for no
        /// protection resolves in either table; the two other keys each name a cipher mode and
        /// cipher and carry their own label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SNMP_PRIVACYMETHOD = new Dictionary<string, string>() {
          { "None", SilverIon.Resources.Strings.SNMP_PRIVACYMETHOD_NONE },
          { "CBC_DES", SilverIon.Resources.Strings.SNMP_PRIVACYMETHOD_DES },
          { "CBC_AES128", SilverIon.Resources.Strings.SNMP_PRIVACYMETHOD_AES }
        };
        /// <summary>
        /// Holds a single entry, so any EAP code other than "eap-peap" misses, and a choice list
        /// built from this table offers exactly one option.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_EAP_METHOD = new Dictionary<string, string>() {
          { "eap-peap", SilverIon.Resources.Strings.NETIF_EAP_METHOD_PEAP}
        };
        /// <summary>
        /// A List rather than a dictionary, checked by membership only. Contains scans it linearly
        /// with ordinal, case-sensitive comparison, so "snipc5450" matches only in that exact
        /// lowercase form. Adding a type is a plain append with no duplicate check.
        /// </summary>
        public static readonly List<string> NOT_CONFIGURABLE_SENSOR_TYPES = new List<string>() { "snipc5450" };
        /// <summary>
        /// Three visibility codes, all lowercase; a value read in another case, such as "Visible",
        /// finds no entry.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DISPLAYOUT_OVERLAYVISIBILITY = new Dictionary<string, string>() {
          { "hidden", SilverIon.Resources.Strings.DISPLAYOUT_HIDDEN },
          { "autohide", SilverIon.Resources.Strings.DISPLAYOUT_AUTOHIDE },
          { "visible", SilverIon.Resources.Strings.DISPLAYOUT_VISIBLE }
        };
        /// <summary>
        /// Two ranges share one key space. Keys "1" to "5" format VIEW_X with the view number, and
        /// "1001" to "1004" format SEQUENCE_X with the key minus 1000, so "1003" shows SEQUENCE_X
        /// filled with 3. String.Format ignores unused arguments, so a template without a {0}
        /// placeholder gives the same label for every key in its range.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DISPLAYOUT_SELECTEDVIEW = new Dictionary<string, string>() {
          { "1", String.Format(SilverIon.Resources.Strings.VIEW_X, 1) },
          { "2", String.Format(SilverIon.Resources.Strings.VIEW_X, 2) },
          { "3", String.Format(SilverIon.Resources.Strings.VIEW_X, 3) },
          { "4", String.Format(SilverIon.Resources.Strings.VIEW_X, 4) },
          { "5", String.Format(SilverIon.Resources.Strings.VIEW_X, 5) },
          { "1001", String.Format(SilverIon.Resources.Strings.SEQUENCE_X, 1) },
          { "1002", String.Format(SilverIon.Resources.Strings.SEQUENCE_X, 2) },
          { "1003", String.Format(SilverIon.Resources.Strings.SEQUENCE_X, 3) },
          { "1004", String.Format(SilverIon.Resources.Strings.SEQUENCE_X, 4) }
        };

        /// <summary>
        /// Key "-1" uses DATASOURCE_NONE, which goes through String.Format with no arguments; that
        /// call still parses the text, so a {0} placeholder or a lone brace in that resource throws
        /// FormatException and stops the class from initializing. Keys "1" through "32" each format
        /// DATASOURCE_X with their number, giving 33 entries in all.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_TILE_DATASOURCE = new Dictionary<string, string>() {
          { "-1", String.Format(SilverIon.Resources.Strings.DATASOURCE_NONE) },
          { "1", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 1) },
          { "2", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 2) },
          { "3", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 3) },
          { "4", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 4) },
          { "5", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 5) },
          { "6", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 6) },
          { "7", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 7) },
          { "8", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 8) },
          { "9", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 9) },
          { "10", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 10) },
          { "11", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 11) },
          { "12", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 12) },
          { "13", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 13) },
          { "14", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 14) },
          { "15", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 15) },
          { "16", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 16) },
          { "17", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 17) },
          { "18", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 18) },
          { "19", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 19) },
          { "20", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 20) },
          { "21", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 21) },
          { "22", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 22) },
          { "23", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 23) },
          { "24", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 24) },
          { "25", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 25) },
          { "26", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 26) },
          { "27", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 27) },
          { "28", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 28) },
          { "29", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 29) },
          { "30", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 30) },
          { "31", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 31) },
          { "32", String.Format(SilverIon.Resources.Strings.DATASOURCE_X, 32) }
        };
        /// <summary>
        /// Built like the data-source table: "-1" maps to OSD_NONE formatted with no arguments,
        /// under the same brace rule, and "1" to "32" map to OSD_X filled with the number, so key
        /// "17" gives OSD_X with 17.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_TILE_OSD = new Dictionary<string, string>() {
          { "-1", String.Format(SilverIon.Resources.Strings.OSD_NONE) },
          { "1", String.Format(SilverIon.Resources.Strings.OSD_X, 1) },
          { "2", String.Format(SilverIon.Resources.Strings.OSD_X, 2) },
          { "3", String.Format(SilverIon.Resources.Strings.OSD_X, 3) },
          { "4", String.Format(SilverIon.Resources.Strings.OSD_X, 4) },
          { "5", String.Format(SilverIon.Resources.Strings.OSD_X, 5) },
          { "6", String.Format(SilverIon.Resources.Strings.OSD_X, 6) },
          { "7", String.Format(SilverIon.Resources.Strings.OSD_X, 7) },
          { "8", String.Format(SilverIon.Resources.Strings.OSD_X, 8) },
          { "9", String.Format(SilverIon.Resources.Strings.OSD_X, 9) },
          { "10", String.Format(SilverIon.Resources.Strings.OSD_X, 10) },
          { "11", String.Format(SilverIon.Resources.Strings.OSD_X, 11) },
          { "12", String.Format(SilverIon.Resources.Strings.OSD_X, 12) },
          { "13", String.Format(SilverIon.Resources.Strings.OSD_X, 13) },
          { "14", String.Format(SilverIon.Resources.Strings.OSD_X, 14) },
          { "15", String.Format(SilverIon.Resources.Strings.OSD_X, 15) },
          { "16", String.Format(SilverIon.Resources.Strings.OSD_X, 16) },
          { "17", String.Format(SilverIon.Resources.Strings.OSD_X, 17) },
          { "18", String.Format(SilverIon.Resources.Strings.OSD_X, 18) },
          { "19", String.Format(SilverIon.Resources.Strings.OSD_X, 19) },
          { "20", String.Format(SilverIon.Resources.Strings.OSD_X, 20) },
          { "21", String.Format(SilverIon.Resources.Strings.OSD_X, 21) },
          { "22", String.Format(SilverIon.Resources.Strings.OSD_X, 22) },
          { "23", String.Format(SilverIon.Resources.Strings.OSD_X, 23) },
          { "24", String.Format(SilverIon.Resources.Strings.OSD_X, 24) },
          { "25", String.Format(SilverIon.Resources.Strings.OSD_X, 25) },
          { "26", String.Format(SilverIon.Resources.Strings.OSD_X, 26) },
          { "27", String.Format(SilverIon.Resources.Strings.OSD_X, 27) },
          { "28", String.Format(SilverIon.Resources.Strings.OSD_X, 28) },
          { "29", String.Format(SilverIon.Resources.Strings.OSD_X, 29) },
          { "30", String.Format(SilverIon.Resources.Strings.OSD_X, 30) },
          { "31", String.Format(SilverIon.Resources.Strings.OSD_X, 31) },
          { "32", String.Format(SilverIon.Resources.Strings.OSD_X, 32) }
        };

        /// <summary>
        /// Five source type codes; each label comes straight from a resource with no formatting, so
        /// the resource text appears as written.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DATASOURCE_TYPE = new Dictionary<string, string>() {
          { "videofile", SilverIon.Resources.Strings.DATASOURCE_TYPE_FILE },
          { "videortsp", SilverIon.Resources.Strings.DATASOURCE_TYPE_RTSP },
          { "videortp", SilverIon.Resources.Strings.DATASOURCE_TYPE_RTP },
          { "videohttp", SilverIon.Resources.Strings.DATASOURCE_TYPE_HTTP },
          { "webcontent", SilverIon.Resources.Strings.DATASOURCE_TYPE_WEBPAGE }
        };
        /// <summary>
        /// Five RTSP stream modes; "normal" takes the label whose resource name ends in BEST. "tcp"
        /// is a key here but not in the general stream mode table below, so a "tcp" code resolves
        /// only through this table.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DATASOURCE_RTSP_STREAM_MODE = new Dictionary<string, string>() {
          { "normal", SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_BEST },
          { "multicast", SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_MULTICAST },
          { "unicast", SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_UNICAST },
          { "ssm", SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_SSM },
          { "tcp", SilverIon.Resources.Strings.DATASOURCE_RTSP_STREAM_MODE_TCP }
        };
        /// <summary>
        /// Three of the RTSP keys, in the same lowercase spelling, each with its own label;
        /// "normal" and "tcp" are not keys here and miss.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DATASOURCE_STREAM_MODE = new Dictionary<string, string>() {
          { "unicast", SilverIon.Resources.Strings.DATASOURCE_STREAM_MODE_UNICAST },
          { "multicast", SilverIon.Resources.Strings.DATASOURCE_STREAM_MODE_MULTICAST },
          { "ssm", SilverIon.Resources.Strings.DATASOURCE_STREAM_MODE_SSM }
        };
        /// <summary>
        /// Keyed by the numeric strings "1" to "3", so an integer priority must become its plain
        /// decimal string before the lookup; 2 becomes "2", while "02" or " 2" misses.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DATASOURCE_DECODING_PRIORITY = new Dictionary<string, string>() {
          { "1", SilverIon.Resources.Strings.DATASOURCE_DECODING_PRIORITY_LOWLATENCY },
          { "2", SilverIon.Resources.Strings.DATASOURCE_DECODING_PRIORITY_BALANCED },
          { "3", SilverIon.Resources.Strings.DATASOURCE_DECODING_PRIORITY_VIDEOSMOOTHNESS }
        };

        /// <summary>
        /// Several results share a label. "notconnected" and "servernotfound" both show the timeout
        /// text, while the ATTRIBUTE_NAME_INVALID constant, "ressourcesunavalable" and
        /// "unsupportedcompression" all show the generic error text, so a label cannot be mapped
        /// back to one code. The constant's value must differ from every literal key here, or Add
        /// throws while the class initializes.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_TESTDATASOURCECONNECTION_RESULT = new Dictionary<string, string>() {
          { "unknown", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_UNKNOWN },
          { "connected", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_CONNECTED },
          { "notconnected", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_TIMEOUT },
          { "servernotfound", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_TIMEOUT },
          { "unauthorized", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_UNAUTHORIZED },
          { ATTRIBUTE_NAME_INVALID, SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_ERROR },
          { "ressourcesunavalable", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_ERROR },
          { "unsupportedcompression", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_ERROR },
          { "urinotfound", SilverIon.Resources.Strings.TESTDATASOURCECONNECTION_RESULT_URINOTFOUND }
        };

        /// <summary>
        /// Four sign-in methods keyed in PascalCase; a lookup must match that casing exactly, so
        /// "TwoFactor" hits and "twofactor" misses.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_AUTH_METHOD = new Dictionary<string, string>() {
            { "Standard", SilverIon.Resources.Strings.AUTH_METHOD_STANDARD },
            { "TwoPassword", SilverIon.Resources.Strings.AUTH_METHOD_TWOPASSWORD },
            { "TwoFactor", SilverIon.Resources.Strings.AUTH_METHOD_TWOFACTOR },
            { "DualLogin", SilverIon.Resources.Strings.AUTH_METHOD_DUALLOGIN }
        };

        /// <summary>
        /// Two keys come from class constants and one is the literal "mjpeg_3". If either constant
        /// ever equals "mjpeg_3" or the other constant, initialization fails on a duplicate key.
        /// All three labels are localized.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_ENCODERS = new Dictionary<string, string>() {
          { COMPONENT_NAME_VIDEO_H264HI, SilverIon.Resources.Strings.VID_ENCODERS_H264_1 },
          { COMPONENT_NAME_VIDEO_H264LO, SilverIon.Resources.Strings.VID_ENCODERS_H264_2 },
          { "mjpeg_3", SilverIon.Resources.Strings.VID_ENCODERS_MJPEG_1 }
        };
        /// <summary>
        /// Uses the same two constant keys as the table above but with fixed, untranslated labels,
        /// and adds two H265 keys. "h265_1" therefore resolves here and misses in the localized
        /// encoder table.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_ENCODERS_H264 = new Dictionary<string, string>() {
          { COMPONENT_NAME_VIDEO_H264HI, "H264 1" },
          { COMPONENT_NAME_VIDEO_H264LO, "H264 2" },
          { "h265_1", "H265 1" },
          { "h265_2", "H265 2" }
        };
        /// <summary>
        /// Three size codes, lowercase, each with its own localized label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_VINTEXT_SIZE = new Dictionary<string, string>() {
          { "small", SilverIon.Resources.Strings.VINTEXT_SIZE_SMALL },
          { "medium", SilverIon.Resources.Strings.VINTEXT_SIZE_MEDIUM },
          { "large", SilverIon.Resources.Strings.VINTEXT_SIZE_LARGE }
        };
        /// <summary>
        /// Two color scheme codes; any other color value read back finds no entry.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_VINTEXT_COLOR = new Dictionary<string, string>() {
          { "lightongray", SilverIon.Resources.Strings.VINTEXT_COLOR_LIGHT_ON_GRAY },
          { "darkongray", SilverIon.Resources.Strings.VINTEXT_COLOR_DARK_ON_GRAY }
        };
        /// <summary>
        /// Two widescreen handling codes; the trailing comma after the last entry is allowed by the
        /// initializer syntax and adds no entry.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_VIN_WIDESCREEN = new Dictionary<string, string>() {
          { "stretch", SilverIon.Resources.Strings.VIN_WIDESCREEN_STRETCH },
          { "crop", SilverIon.Resources.Strings.VIN_WIDESCREEN_CROP },
        };
        /// <summary>
        /// Maps a format code to its shown name. Bare codes display with 60: "720p" becomes
        /// "720p60", "1080i" becomes "1080i60" and "1080p" becomes "1080p60". Three pixel sizes
        /// display as rounded megapixels: 4128 × 3096 = 12,780,288 shows "13MP", 3264 × 2448 =
        /// 7,990,272 shows "8MP" and 2592 × 1944 = 5,038,848 shows "5MP". Every other code maps to
        /// itself.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_VIN_HDFORMAT = new Dictionary<string, string>() {
          {"720p","720p60"},
          {"720p50","720p50"},
          {"720p30","720p30"},
          {"720p25","720p25"},
          {"1080p30", "1080p30"},
          {"1080p25", "1080p25"},
          {"1080i","1080i60"},
          {"1080i50","1080i50"},
          {"1080p","1080p60"},
          {"1080p50","1080p50"},
          {"1600x1200p30","1600x1200p30"},
          {"1600x1200p25","1600x1200p25"},
          {"4128x3096", "13MP"},
          {"3264x2448", "8MP"},
          {"2592x1944", "5MP"},
          {"1080p15", "1080p15"},
          {"2096x1744", "2096x1744"},
          {"640x512p60","640x512p60"},
          {"640x512p50","640x512p50"},
          {"640x512p30","640x512p30"},
          {"640x512p25","640x512p25"},
          {"640x480p60","640x480p60"},
          {"640x480p50","640x480p50"},
          {"640x480p30","640x480p30"},
          {"640x480p25","640x480p25"},
          {"3840x2160", "3840x2160"},
          {"320x256", "320x256"},
          {"640x512", "640x512"},
          {"3040x2528", "3040x2528"},
          {"960x720", "960x720"},
          {"3840x2160p29", "3840x2160p29"},
          {"3840x2160p25", "3840x2160p25"}
        };
        /// <summary>
        /// Three analog connector codes, each with its own localized label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_VIN_ANALOG_CONNECTOR = new Dictionary<string, string>() {
          { "cvbs", SilverIon.Resources.Strings.VIN_ANALOG_CONNECTOR_CVBS },
          { "svideo", SilverIon.Resources.Strings.VIN_ANALOG_CONNECTOR_SVIDEO },
          { "component", SilverIon.Resources.Strings.VIN_ANALOG_CONNECTOR_COMPONENT }
        };
        /// <summary>
        /// Noise reduction codes start with a capital or a digit, as in "None", "2D" and "Strong",
        /// and must be looked up in that exact form; the trailing comma adds no entry.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VID_VIN_NOISE_REDUCTION_FORMAT = new Dictionary<string, string>() {
          { "None", SilverIon.Resources.Strings.VIN_NOISE_REDUCTION_NONE },
          { "2D", SilverIon.Resources.Strings.VIN_NOISE_REDUCTION_2D },
          { "3D", SilverIon.Resources.Strings.VIN_NOISE_REDUCTION_3D },
          { "Strong", SilverIon.Resources.Strings.VIN_NOISE_REDUCTION_STRONG },
          { "Blend", SilverIon.Resources.Strings.VIN_NOISE_REDUCTION_BLEND },
        };
        /// <summary>
        /// Serial mode codes keep the mixed case and hyphen of "Rs485-2" and "Rs485-4"; the suffix
        /// is part of the key, so "Rs485" alone misses.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SERIAL_MODE = new Dictionary<string, string>() {
          { "Rs232", SilverIon.Resources.Strings.SERIAL_MODE_RS232 },
          { "Rs422", SilverIon.Resources.Strings.SERIAL_MODE_RS422 },
          { "Rs485-2", SilverIon.Resources.Strings.SERIAL_MODE_RS485_2 },
          { "Rs485-4", SilverIon.Resources.Strings.SERIAL_MODE_RS485_4 }
        };
        /// <summary>
        /// Five parity codes in capitalized form. Each table is its own dictionary, so "None" here
        /// never collides with "None" keys elsewhere.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SERIAL_PARITY = new Dictionary<string, string>() {
          { "None", SilverIon.Resources.Strings.SERIAL_PARITY_NONE },
          { "Even", SilverIon.Resources.Strings.SERIAL_PARITY_EVEN },
          { "Odd", SilverIon.Resources.Strings.SERIAL_PARITY_ODD },
          { "Mark", SilverIon.Resources.Strings.SERIAL_PARITY_MARK },
          { "Space", SilverIon.Resources.Strings.SERIAL_PARITY_SPACE },
        };
        /// <summary>
        /// "n-a" shows the literal "n/a", which is not translated, while the three rate control
        /// modes use localized text.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VIDENC_RATECONTROL = new Dictionary<string, string>() {
          { "n-a", "n/a" },
          { "constantbitrate", SilverIon.Resources.Strings.VIDEO_RATECONTROL_CONSTANT },
          { "variablebitrate", SilverIon.Resources.Strings.VIDEO_RATECONTROL_VARIABLE },
          { "fixedquality", SilverIon.Resources.Strings.VIDEO_RATECONTROL_FIXEDQUALITY }
        };

        /// <summary>
        /// Seven protocol codes; the last two show fixed text instead of resources, so they read
        /// the same in every UI language.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_PTZ_CONTROLPROTOCOL = new Dictionary<string, string>() {
          { "none", SilverIon.Resources.Strings.PTZ_PROTOCOL_NONE },
          { "kalatelascii", SilverIon.Resources.Strings.PTZ_PROTOCOL_KALATELASCII },
          { "pelcod", SilverIon.Resources.Strings.PTZ_PROTOCOL_PELCOD },
          { "rvision", SilverIon.Resources.Strings.PTZ_PROTOCOL_RVISION },
          { "ptl11", SilverIon.Resources.Strings.PTZ_PROTOCOL_PTL11 },
          { "ptcr1000", "PTCR1000" },
          { "qinetiqcan", "Qinetiq Can Bus" }
        };
        /// <summary>
        /// "serialport_1" and "serialport_1:0" share a label, as do "serialport_2" and
        /// "serialport_2:0", so a code shows the same text with or without the ":0" suffix. A label
        /// therefore cannot be mapped back to a single code.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_PTZ_SERIALPORTASSOC = new Dictionary<string, string>() {
          { "none", SilverIon.Resources.Strings.PTZ_SERIALPORT_NONE },
          { "serialport_1", SilverIon.Resources.Strings.PTZ_SERIALPORT_1 },
          { "serialport_2", SilverIon.Resources.Strings.PTZ_SERIALPORT_2 },
          { "serialport_1:0", SilverIon.Resources.Strings.PTZ_SERIALPORT_1 },
          { "serialport_2:0", SilverIon.Resources.Strings.PTZ_SERIALPORT_2 }
        };

        /// <summary>
        /// All three keys come from class constants, so their values must be distinct, or Add
        /// throws during type initialization.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_EDGEREC_DETECTMODE = new Dictionary<string, string>() {
          { EDGEREC_MODE_PING, SilverIon.Resources.Strings.EDGEREC_DETECTMODE_PING },
          { EDGEREC_MODE_HTTP_API, SilverIon.Resources.Strings.EDGEREC_DETECTMODE_HTTP },
          { EDGEREC_MODE_RTSP_API, SilverIon.Resources.Strings.EDGEREC_DETECTMODE_RTSP }
        };
        /// <summary>
        /// Same rule as the detect mode table: the three recording mode constants must hold
        /// distinct values.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_EDGEREC_RECORDMODE = new Dictionary<string, string>() {
          { EDGEREC_RECMODE_CONTINUOUS, SilverIon.Resources.Strings.EDGEREC_RECMODE_CONTINUOUS },
          { EDGEREC_RECMODE_ONEVENT, SilverIon.Resources.Strings.EDGEREC_RECMODE_ONEVENT },
          { EDGEREC_RECMODE_NOTRECORDED, SilverIon.Resources.Strings.EDGEREC_RECMODE_NOTRECORDED }
        };
        /// <summary>
        /// Grooming keys are PascalCase, so "RetentionTime" must be matched in that form.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_EDGEREC_GROOMINGMODE = new Dictionary<string, string>() {
          { "Manual", SilverIon.Resources.Strings.EDGEREC_GROOMINGMODE_MANUAL },
          { "Chronological", SilverIon.Resources.Strings.EDGEREC_GROOMINGMODE_CHRONOLOGICAL },
          { "RetentionTime", SilverIon.Resources.Strings.EDGEREC_GROOMINGMODE_RETENTIONTIME }
        };
        /// <summary>
        /// Same three keys as the edge recording grooming table, but labelled from the METADATAGPS
        /// resources.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_METADATAGPS_GROOMINGMODE = new Dictionary<string, string>() {
          { "Manual", SilverIon.Resources.Strings.METADATAGPS_GROOMINGMODE_MANUAL },
          { "Chronological", SilverIon.Resources.Strings.METADATAGPS_GROOMINGMODE_CHRONOLOGICAL },
          { "RetentionTime", SilverIon.Resources.Strings.METADATAGPS_GROOMINGMODE_RETENTIONTIME }
        };
        /// <summary>
        /// Holds the same keys and the same resource labels as the table above, yet it is a
        /// separate dictionary instance, so an Add or Remove on one leaves the other unchanged.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_METADATA_GROOMINGMODE = new Dictionary<string, string>() {
          { "Manual", SilverIon.Resources.Strings.METADATAGPS_GROOMINGMODE_MANUAL },
          { "Chronological", SilverIon.Resources.Strings.METADATAGPS_GROOMINGMODE_CHRONOLOGICAL },
          { "RetentionTime", SilverIon.Resources.Strings.METADATAGPS_GROOMINGMODE_RETENTIONTIME }
        };
        /// <summary>
        /// Nine recorder states keyed in PascalCase, such as "StorageNotConfigured".
        /// "RecordingArchiveChanged" is present with a label of no text, so its lookup succeeds but
        /// shows nothing.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_EDGEREC_RECORDERSTATE = new Dictionary<string, string>() {
          { "Disabled", SilverIon.Resources.Strings.EDGEREC_RECORDERSTATE_DISABLED },
          { "Initialising", SilverIon.Resources.Strings.EDGEREC_RECORDERSTATE_INITIALISING },
          { "StorageNotConfigured", SilverIon.Resources.Strings.EDGEREC_RECORDSTATE_STORAGENOTCONFIG },
          { "RebuildingIndex", SilverIon.Resources.Strings.EDGEREC_RECORDERSTATE_REBUILDING },
          { "Idle", SilverIon.Resources.Strings.EDGEREC_RECORDERSTATE_IDLE },
          { "Recording", SilverIon.Resources.Strings.EDGEREC_RECORDERSTATE_RECORDING },
          { "Full", SilverIon.Resources.Strings.EDGEREC_RECORDERSTATE_FULL },
          { "StorageNotAvailable", SilverIon.Resources.Strings.EDGEREC_RECORDSTATE_STORAGENOTACCESSIBLE },
          { "RecordingArchiveChanged", "" }
        };

        /// <summary>
        /// A code without a colon is on board 0, and a ":B" suffix names board B from 1 to 4, so
        /// "inputpin_3:2" shows IO_BOARD2_INPUT3. Four pins on five boards give 20 keys. No key
        /// carries an explicit ":0", so a code written that way misses.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_ONEVENT_IOINPUT = new Dictionary<string, string>() {
          { "inputpin_1", SilverIon.Resources.Strings.IO_BOARD0_INPUT1 },
          { "inputpin_2", SilverIon.Resources.Strings.IO_BOARD0_INPUT2 },
          { "inputpin_3", SilverIon.Resources.Strings.IO_BOARD0_INPUT3 },
          { "inputpin_4", SilverIon.Resources.Strings.IO_BOARD0_INPUT4 },
          { "inputpin_1:1", SilverIon.Resources.Strings.IO_BOARD1_INPUT1 },
          { "inputpin_2:1", SilverIon.Resources.Strings.IO_BOARD1_INPUT2 },
          { "inputpin_3:1", SilverIon.Resources.Strings.IO_BOARD1_INPUT3 },
          { "inputpin_4:1", SilverIon.Resources.Strings.IO_BOARD1_INPUT4 },
          { "inputpin_1:2", SilverIon.Resources.Strings.IO_BOARD2_INPUT1 },
          { "inputpin_2:2", SilverIon.Resources.Strings.IO_BOARD2_INPUT2 },
          { "inputpin_3:2", SilverIon.Resources.Strings.IO_BOARD2_INPUT3 },
          { "inputpin_4:2", SilverIon.Resources.Strings.IO_BOARD2_INPUT4 },
          { "inputpin_1:3", SilverIon.Resources.Strings.IO_BOARD3_INPUT1 },
          { "inputpin_2:3", SilverIon.Resources.Strings.IO_BOARD3_INPUT2 },
          { "inputpin_3:3", SilverIon.Resources.Strings.IO_BOARD3_INPUT3 },
          { "inputpin_4:3", SilverIon.Resources.Strings.IO_BOARD3_INPUT4 },
          { "inputpin_1:4", SilverIon.Resources.Strings.IO_BOARD4_INPUT1 },
          { "inputpin_2:4", SilverIon.Resources.Strings.IO_BOARD4_INPUT2 },
          { "inputpin_3:4", SilverIon.Resources.Strings.IO_BOARD4_INPUT3 },
          { "inputpin_4:4", SilverIon.Resources.Strings.IO_BOARD4_INPUT4 }
        };
        /// <summary>
        /// Two states, "On" and "Off", capitalized; the POSSIBLE_IOSTATUS table further down uses
        /// lowercase "on" and "off", so a value must be looked up in the table whose casing it
        /// matches.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_ONEVENT_IOSTATE = new Dictionary<string, string>() {
          { "On", SilverIon.Resources.Strings.IO_STATE_ON },
          { "Off", SilverIon.Resources.Strings.IO_STATE_OFF }
        };

        /// <summary>
        /// Uses the same board scheme as the input pin table: "audioinput_N" is on board 0 and ":B"
        /// names boards 1 to 4. With the extra "none" key this gives 21 entries, and
        /// "audioinput_4:4" shows AUDIO_BOARD4_INPUT4.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_AUDIO_INPUTS = new Dictionary<string, string>() {
          { "none", SilverIon.Resources.Strings.AUDIO_INPUT_NONE },
          { "audioinput_1", SilverIon.Resources.Strings.AUDIO_BOARD0_INPUT1 },
          { "audioinput_2", SilverIon.Resources.Strings.AUDIO_BOARD0_INPUT2 },
          { "audioinput_3", SilverIon.Resources.Strings.AUDIO_BOARD0_INPUT3 },
          { "audioinput_4", SilverIon.Resources.Strings.AUDIO_BOARD0_INPUT4 },
          { "audioinput_1:1", SilverIon.Resources.Strings.AUDIO_BOARD1_INPUT1 },
          { "audioinput_2:1", SilverIon.Resources.Strings.AUDIO_BOARD1_INPUT2 },
          { "audioinput_3:1", SilverIon.Resources.Strings.AUDIO_BOARD1_INPUT3 },
          { "audioinput_4:1", SilverIon.Resources.Strings.AUDIO_BOARD1_INPUT4 },
          { "audioinput_1:2", SilverIon.Resources.Strings.AUDIO_BOARD2_INPUT1 },
          { "audioinput_2:2", SilverIon.Resources.Strings.AUDIO_BOARD2_INPUT2 },
          { "audioinput_3:2", SilverIon.Resources.Strings.AUDIO_BOARD2_INPUT3 },
          { "audioinput_4:2", SilverIon.Resources.Strings.AUDIO_BOARD2_INPUT4 },
          { "audioinput_1:3", SilverIon.Resources.Strings.AUDIO_BOARD3_INPUT1 },
          { "audioinput_2:3", SilverIon.Resources.Strings.AUDIO_BOARD3_INPUT2 },
          { "audioinput_3:3", SilverIon.Resources.Strings.AUDIO_BOARD3_INPUT3 },
          { "audioinput_4:3", SilverIon.Resources.Strings.AUDIO_BOARD3_INPUT4 },
          { "audioinput_1:4", SilverIon.Resources.Strings.AUDIO_BOARD4_INPUT1 },
          { "audioinput_2:4", SilverIon.Resources.Strings.AUDIO_BOARD4_INPUT2 },
          { "audioinput_3:4", SilverIon.Resources.Strings.AUDIO_BOARD4_INPUT3 },
          { "audioinput_4:4", SilverIon.Resources.Strings.AUDIO_BOARD4_INPUT4 }
        };
        /// <summary>
        /// Three layout codes: "sequence" is a key of its own beside the two grid codes "1x1" and
        /// "2x2".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VIDEOOUT_LAYOUT = new Dictionary<string, string>() {
          { "1x1", SilverIon.Resources.Strings.VIDEOOUT_LAYOUT_1X1 },
          { "2x2", SilverIon.Resources.Strings.VIDEOOUT_LAYOUT_2X2 },
          { "sequence", SilverIon.Resources.Strings.VIDEOOUT_LAYOUT_SEQUENCE }
        };
        /// <summary>
        /// Four background color codes, lowercase, each with a localized label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VIDEOOUT_BGCOLORS = new Dictionary<string, string>() {
          { "blue", SilverIon.Resources.Strings.VIDEOOUT_BGCOLOR_BLUE },
          { "black", SilverIon.Resources.Strings.VIDEOOUT_BGCOLOR_BLACK },
          { "gray", SilverIon.Resources.Strings.VIDEOOUT_BGCOLOR_GRAY },
          { "white", SilverIon.Resources.Strings.VIDEOOUT_BGCOLOR_WHITE }
        };
        /// <summary>
        /// Two starve codes, "background" and "lastdecoded", each with its own label and looked up
        /// by exact lowercase key.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VIDDEC_STARVE = new Dictionary<string, string>() {
          { "background", SilverIon.Resources.Strings.VIDEODEC_STARVE_BACKGROUND },
          { "lastdecoded", SilverIon.Resources.Strings.VIDEODEC_STARVE_LASTIMAGE }
        };
        /// <summary>
        /// Two connection types, "passive" and "active", lowercase.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_CONN_TYPE = new Dictionary<string, string>() {
          { "passive", SilverIon.Resources.Strings.CONN_TYPE_PASSIVE },
          { "active", SilverIon.Resources.Strings.CONN_TYPE_ACTIVE }
        };
        /// <summary>
        /// Keys here are capitalized, "Normal", "Unicast", "Multicast" and "SSM", unlike the
        /// lowercase keys of the data source stream mode tables, so a value taken from one set
        /// misses in the other.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_CONN_STREAM_MODE = new Dictionary<string, string>() {
          { "Normal", SilverIon.Resources.Strings.CONN_STREAM_MODE_BEST },
          { "Unicast", SilverIon.Resources.Strings.CONN_STREAM_MODE_UNICAST },
          { "Multicast", SilverIon.Resources.Strings.CONN_STREAM_MODE_MULTICAST },
          { "SSM", SilverIon.Resources.Strings.CONN_STREAM_MODE_SSM }
        };
        /// <summary>
        /// Nine connection states. "unsupportedcompression" and "unsupporteduompression" both show
        /// the unsupported label, so either code resolves. The ATTRIBUTE_NAME_INVALID constant must
        /// not equal any literal key here, or initialization fails.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_ACTIVECONNSTATE = new Dictionary<string, string>() {
          { ATTRIBUTE_NAME_INVALID, SilverIon.Resources.Strings.ACTIVECONN_STATE_INVALID },
          { "notconnected", SilverIon.Resources.Strings.ACTIVECONN_STATE_NOTCONNECTED },
          { "connecting", SilverIon.Resources.Strings.ACTIVECONN_STATE_CONNECTING },
          { "connected", SilverIon.Resources.Strings.ACTIVECONN_STATE_CONNECTED },
          { "servernotfound", SilverIon.Resources.Strings.ACTIVECONN_STATE_SERVERNOTFOUND },
          { "unauthorized", SilverIon.Resources.Strings.ACTIVECONN_STATE_UNAUTHORIZED },
          { "urinotfound", SilverIon.Resources.Strings.ACTIVECONN_STATE_URINOTFOUND },
          { "unsupportedcompression", SilverIon.Resources.Strings.ACTIVECONN_STATE_UNSUPPORTED },
          { "unsupporteduompression", SilverIon.Resources.Strings.ACTIVECONN_STATE_UNSUPPORTED }
        };
        /// <summary>
        /// Five health states, lowercase, each with its own label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_HEALTHCHECK_STATUS = new Dictionary<string, string>() {
          { "unknown", SilverIon.Resources.Strings.HEALTHCHECK_STATUS_UNKNOWN },
          { "healthy", SilverIon.Resources.Strings.HEALTHCHECK_STATUS_HEALTHY },
          { "degraded", SilverIon.Resources.Strings.HEALTHCHECK_STATUS_DEGRADED },
          { "critical", SilverIon.Resources.Strings.HEALTHCHECK_STATUS_CRITICAL },
          { "stopped", SilverIon.Resources.Strings.HEALTHCHECK_STATUS_STOPPED }
        };
        /// <summary>
        /// Three audio source codes; the two HDMI keys give the left and right channels separate
        /// entries.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_AUDIO_SOURCE = new Dictionary<string, string>() {
          { "analog", SilverIon.Resources.Strings.AINSOURCE_ANALOG },
          { "hdmileft", SilverIon.Resources.Strings.AINSOURCE_HDMI_LEFT },
          { "hdmiright", SilverIon.Resources.Strings.AINSOURCE_HDMI_RIGHT }
        };
        /// <summary>
        /// Nineteen keys in all. The empty-string key and "unknown" both show the unknown-error
        /// label. A null code cannot be used, because Dictionary lookups with a null key throw
        /// ArgumentNullException instead of returning a miss.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_HEALTHCHECK_ERROR = new Dictionary<string, string>() {
          { "", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_UNKNOWN },
          { "unknown", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_UNKNOWN },
          { "initialization", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_INIT },
          { "internal_error", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_INTERNAL },
          { "service_not_found", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_SVCNOTFOUND },
          { "database_creation_failure", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_DBCREATEFAILED },
          { "network_port_conflict", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_PORTCONFLICT },
          { "open_failure", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_OPENFAILED },
          { "invalid_data_format", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_INVALIDDATAFORMAT },
          { "system_disk_filled", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_SYSTEMDISKFILLED },
          { "service_is_stopped", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_SERVICESTOPPED },
          { "service_is_starting", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_SERVICESTARTING },
          { "ptz_no_response", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_PTZNOTCONNECTED },
          { "high_cpu", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_HIGH_CPU },
          { "ptz_faulty", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_PTZ_FAULTY },
          { "rendered_useless", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_RENDERED_USELESS },
          { "can_patch_not_applied", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_CAN_PATCH_NOT_APPLIED },
          { "jaus_no_subsystem", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_JAUS_NO_SUBSYSTEM },
          { "update_bootloader", SilverIon.Resources.Strings.HEALTHCHECK_ERROR_UPDATE_BOOTLOADER }
        };
        /// <summary>
        /// Four role keys in capitalized form; "Poweruser" has a lowercase u, which a lookup must
        /// match exactly.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_USER_ROLES = new Dictionary<string, string>() {
          { "User", SilverIon.Resources.Strings.USER_ROLE_USER },
          { "Poweruser", SilverIon.Resources.Strings.USER_ROLE_POWERUSER },
          { "Superuser", SilverIon.Resources.Strings.USER_ROLE_SUPERUSER },
          { "Administrator", SilverIon.Resources.Strings.USER_ROLE_ADMIN }
        };
        /// <summary>
        /// Two deinterlacing codes, "none" and "deinterlaced".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DEINTERLACING_MODES = new Dictionary<string, string>() {
          { "none", SilverIon.Resources.Strings.DEINTERLACING_NONE },
          { "deinterlaced", SilverIon.Resources.Strings.DEINTERLACING_DEINTERLACED }
        };
        /// <summary>
        /// Four aggressiveness levels, from "disabled" up to "aggressive"; the trailing comma adds
        /// no entry.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VBR_AGGRESSIVENESS = new Dictionary<string, string>() {
          { "disabled", SilverIon.Resources.Strings.VBR_DISABLED },
          { "conservative", SilverIon.Resources.Strings.VBR_CONSERVATIVE },
          { "moderate", SilverIon.Resources.Strings.VBR_MODERATE },
          { "aggressive", SilverIon.Resources.Strings.VBR_AGGRESSIVE },
        };
        /// <summary>
        /// Keys must match exactly, so "Failure." with its capital and full stop and "failure" are
        /// separate entries: the first shows CHECKSTORAGE_FAILED and the second
        /// CHECKSTORAGE_RESCHEDULED. The sentence key "Scheduled to run at next boot-up." must also
        /// match word for word, including its final full stop. "success" shows the rescheduled
        /// label as well.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_CHECKSTORAGE_RESULTS = new Dictionary<string, string>() {
          { "Failure.", SilverIon.Resources.Strings.CHECKSTORAGE_FAILED },
          { "Scheduled to run at next boot-up.", SilverIon.Resources.Strings.CHECKSTORAGE_RESCHEDULED },
          { "success", SilverIon.Resources.Strings.CHECKSTORAGE_RESCHEDULED },
          { "failure", SilverIon.Resources.Strings.CHECKSTORAGE_RESCHEDULED }
        };
        /// <summary>
        /// Two results, "success" and "failure", each with its own label; this table is separate
        /// from the check-storage table, so the same key can carry different text in each.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_STORAGEOPERATION_RESULTS = new Dictionary<string, string>() {
          { "success", SilverIon.Resources.Strings.STORAGE_OPERATION_SUCCESS },
          { "failure", SilverIon.Resources.Strings.STORAGE_OPERATION_FAILURE }
        };
        /// <summary>
        /// "NotDefined" maps to a single space rather than to an empty string. This keeps the entry
        /// present while giving it a blank label. The protocol constants must not equal
        /// "NotDefined", "ALTETIX" or "SOLRONIX", or building the type fails on a duplicate key.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DEVICE_PROTOCOL = new Dictionary<string, string>() {
          { "NotDefined", " " },//Empty Indicate No Service
          { EXTERNALDEVICE_PROTO_INTERNAL, SilverIon.Resources.Strings.EXTERNALDEVICE_PROTO_INTERNAL },
          { "ALTETIX", SilverIon.Resources.Strings.EXTERNALDEVICE_PROTO_ALTETIX },
          { EXTERNALDEVICE_PROTO_ONVIF, SilverIon.Resources.Strings.EXTERNALDEVICE_PROTO_ONVIF },
          { EXTERNALDEVICE_PROTO_PSIA, SilverIon.Resources.Strings.EXTERNALDEVICE_PROTO_PSIA },
          { "SOLRONIX", SilverIon.Resources.Strings.EXTERNALDEVICE_PROTO_RP },
          { EXTERNALDEVICE_PROTO_AXIS, SilverIon.Resources.Strings.EXTERNALDEVICE_PROTO_AXIS },
          { EXTERNALDEVICE_PROTO_GENERIC, SilverIon.Resources.Strings.EXTERNALDEVICE_PROTO_GENERIC }
        };

        /// <summary>
        /// Eleven connection states in PascalCase, each mapped to its own label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DEVICE_CONNSTATUS = new Dictionary<string, string>() {
          { "Unknown", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_UNKNOWN },
          { "NotStarted", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_NOTSTARTED },
          { "Starting", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_STARTING },
          { "Connected", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_CONNECTED },
          { "ConnectionError", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_CONNECTIONERROR },
          { "ServerError", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_SVERROR },
          { "NotSupported", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_NOTSUPP },
          { "Unauthorized", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_UNAUTH },
          { "ConnectionClosed", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_CONNCLOSED },
          { "ProtocolError", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_PROTOCOLERROR },
          { "InitializationError", SilverIon.Resources.Strings.EXTERNALDEVICE_CONNSTATUS_INITIALIZATIONERROR }
        };

        /// <summary>
        /// Two discovery protocols, "http" and "https", both lowercase.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DISCOVERY_PROTO = new Dictionary<string, string>() {
          { "http", SilverIon.Resources.Strings.PROTO_HTTP },
          { "https", SilverIon.Resources.Strings.PROTO_HTTPS }
        };
        /// <summary>
        /// Keys are model names in display form, and values are what to show for them. Every entry
        /// maps to itself except "XBC-KZ10", which shows "ATC-HZ7810". A model name not listed
        /// misses, so code that reads a name from a device must handle the miss.
        /// </summary>
        public static readonly Dictionary<string, string> SENSOR_TRANSLATE = new Dictionary<string, string>()
        {
            { "FCB-EH6300", "FCB-EH6300" },
            { "FCB-EH6500", "FCB-EH6500" },
            { "FCB-EH3150", "FCB-EH3150" },
            { "FCB-EV7100", "FCB-EV7100" },
            { "FCB-EV5500", "FCB-EV5500" },
            { "FCB-EV7500", "FCB-EV7500" },
            { "FCB-EV7520", "FCB-EV7520" },
            { "FCB-EV7520A", "FCB-EV7520A" },
            { "FCB-EV5300", "FCB-EV5300" },
            { "FCB-ER8530", "FCB-ER8530" },
            { "FCB-ER8550", "FCB-ER8550" },
            { "DI-SC120R", "DI-SC120R" },
            { "DCC-750", "DCC-750" },
            { "DCC-740", "DCC-740" },
            { "FCB-MA130", "FCB-MA130" },
            { "FCB-MA132", "FCB-MA132" },
            { "FCB-MA133", "FCB-MA133" },
            { "IMX298", "IMX298" },
            { "DI-SC210", "DI-SC210" },
            { "DI-SC231", "DI-SC231" },
            { "DI-SC231T", "DI-SC231T" },
            { "DI-SC233", "DI-SC233" },
            { "XBC-KZ10", "ATC-HZ7810" },
            { "MP1010M", "MP1010M" },
            { "AutoVisca", "AutoVisca" },
            { "Custom", "Custom" },
            { "None", "None" },
            { "BOSON-320", "BOSON-320" },
            { "KT1080", "KT1080" },
            { "BOSON-640", "BOSON-640" },
            { "ATC-HZ7833", "ATC-HZ7833" },
            { "MP1110M", "MP1110M" },
            { "24Z21W-10X", "24Z21W-10X" },
            { "ATC-HZ5533", "ATC-HZ5533" },
            { "ATC-HZ5510", "ATC-HZ5510" },
            { "ATC-CUSTOM", "ATC-CUSTOM" }
        };

        /// <summary>
        /// Maps 37 lowercase sensor type ids to model names. Values repeat: "custom" and
        /// "custom_serial" both give "Custom", so a name cannot be mapped back to a single id. One
        /// id gives "ATC-HZ7810", the same name the table above shows for "XBC-KZ10".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_TYPES = new Dictionary<string, string>() {
          { "sony_fcb_eh6300", "FCB-EH6300" },
          { "sony_fcb_eh6500", "FCB-EH6500" },
          { "sony_fcb_eh3150", "FCB-EH3150" },
          { "sony_fcb_ev7100", "FCB-EV7100" },
          { "sony_fcb_ev5500", "FCB-EV5500" },
          { "sony_fcb_ev7500", "FCB-EV7500" },
          { "sony_fcb_ev7520", "FCB-EV7520" },
          { "sony_fcb_ev7520a", "FCB-EV7520A" },
          { "sony_fcb_ev5300", "FCB-EV5300" },
          { "hitachi_disc120r", "DI-SC120R" },
          { "hitachi_dcc750", "DCC-750" },
          { "hitachi_dcc740", "DCC-740" },
          { "sony_fcb_ma130", "FCB-MA130" },
          { "sony_fcb_ma132", "FCB-MA132" },
          { "sony_fcb_ma133", "FCB-MA133" },
          { "sony_imx298", "IMX298" },
          { "hitachi_disc210", "DI-SC210" },
          { "hitachi_disc231", "DI-SC231" },
          { "hitachi_disc231t", "DI-SC231T" },
          { "hitachi_disc233", "DI-SC233" },
          { "ktnc_xbckz10", "ATC-HZ7810" },
          { "tamron_mp1010m", "MP1010M" },
          { "visca_generic", "Generic VISCA"},
          { "custom", "Custom"},
          { "custom_serial", "Custom"},
          { "none", "None"},
          { "boson_320", "BOSON-320"},
          { "kt1080", "KT1080"},
          { "boson_640", "BOSON-640"},
          { "ktnc_atc_hz7833", "ATC-HZ7833"},
          { "tamron_mp1110m", "MP1110M"},
          { "videology_24z21w10x", "24Z21W-10X"},
          { "sony_fcb_er8530", "FCB-ER8530" },
          { "sony_fcb_er8550", "FCB-ER8550" },
          { "sony_fcb_es8230", "FCB-ES8230" },
          { "ktnc_atc_hz5533", "ATC-HZ5533" },
          { "ktnc_atc_hz5510", "ATC-HZ5510" }
        };

        /// <summary>
        /// Sixteen white balance codes. Several pair a fixed form with an automatic one, such as
        /// "sodiumlamp" and "sodiumlampauto", and each has its own label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_WHITE_BALANCE =
            new Dictionary<string, string>() {
          { "auto", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_AUTO },
          { "indoor", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_INDOOR },
          { "outdoor", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_OUTDOOR },
          { "outdoorauto", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_OUTDOOR_AUTO },
          { "sodiumlampauto", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_SODIUM_AUTO },
          { "sodiumlamp", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_SODIUM },
          { "lightbulb", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_LIGHT_BULB },
          { "outdoorclear", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_CLEAR_SKY },
          { "outdoorcloudy", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_CLOUDY_SKY },
          { "neutralfluo", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_NEUTRAL_FLUO },
          { "daylightfluo", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_DAYLIGHT_FLUO },
          { "bulbfluo", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_LIGHTBULB_FLUO },
          { "mercurylamp", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_MERCURY },
          { "atw", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_ATW },
          { "trigger", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_TRIGGER },
          { "manual", SilverIon.Resources.Strings.VIDEO_SENSOR_WHITE_BALANCE_MANUAL },
        };

        /// <summary>
        /// Thirteen exposure codes. The IR variants are separate keys, so "autoplusir2" and
        /// "autoir2" resolve to different labels.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_AUTO_EXPOSURE = new Dictionary<string, string>() {
          { "auto", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_AUTO },
          { "shutter", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_SHUTTER },
          { "iris", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_IRIS },
          { "manual", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_MANUAL },
          { "bright", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_BRIGHT },
          { "gain", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_GAIN },
          { "exposure", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_EXPOSURE },
          { "autoir1", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_IR1 },
          { "autoir2", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_IR2 },
          { "autoplus", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS },
          { "autoplusir1", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR1 },
          { "autoplusir2", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR2 },
          { "autoplusir3", SilverIon.Resources.Strings.VIDEO_SENSOR_AUTO_EXPOSURE_AUTO_PLUS_IR3 },
        };
        /// <summary>
        /// Mixes two scales in one table, numbered "level1" to "level3" and named "low", "mid" and
        /// "high", together with "off", "auto" and "on". "on" uses the shared ON resource instead
        /// of a defog-specific one.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_DEFOG_LEVEL = new Dictionary<string, string>() {
          { "off", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_OFF },
          { "level1", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_LEVEL1 },
          { "level2", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_LEVEL2 },
          { "level3", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_LEVEL3 },
          { "auto", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_AUTO },
          { "low", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_LOW },
          { "mid", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_MID },
          { "high", SilverIon.Resources.Strings.VIDEO_SENSOR_DEFOG_HIGH },
          { "on", SilverIon.Resources.Strings.ON },
        };

        /// <summary>
        /// Four mirror codes, from "none" to "both".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_MIRROR = new Dictionary<string, string>() {
          { "none", SilverIon.Resources.Strings.VIDEO_SENSOR_MIRROR_NONE },
          { "vertical", SilverIon.Resources.Strings.VIDEO_SENSOR_MIRROR_VERTICAL },
          { "horizontal", SilverIon.Resources.Strings.VIDEO_SENSOR_MIRROR_HORIZONTAL },
          { "both", SilverIon.Resources.Strings.VIDEO_SENSOR_MIRROR_BOTH },
        };

        /// <summary>
        /// "off" and "on" use the shared OFF and ON resources, so they read the same as other
        /// on/off labels; "veon" has its own label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_WIDE_DYNAMIC_RANGE = new Dictionary<string, string>() {
          { "off", SilverIon.Resources.Strings.OFF },
          { "on", SilverIon.Resources.Strings.ON },
          { "veon", SilverIon.Resources.Strings.VIDEO_SENSOR_WD_VE_ON }
        };

        /// <summary>
        /// Two lens codes, "manual" and "autodc".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_LENS_TYPE = new Dictionary<string, string>() {
          { "manual", SilverIon.Resources.Strings.VIDEO_SENSOR_LENS_MANUAL },
          { "autodc", SilverIon.Resources.Strings.VIDEO_SENSOR_LENS_DC_AUTO },
        };

        /// <summary>
        /// Ten palette codes. "whitehot" and "blackhot" are also keys in the PTZ custom table, but
        /// the two dictionaries are separate, so they never clash.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_COLOR_LUT = new Dictionary<string, string>() {
          { "whitehot", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_WHITE_HOT },
          { "blackhot", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_BLACK_HOT },
          { "rainbow", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_RAINBOW },
          { "rainbowhc", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_RAINBOW_HC },
          { "ironbow", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_IRONBOW },
          { "lava", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_LAVA },
          { "arctic", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_ARTIC },
          { "globow", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_GLOBOW },
          { "gradefire", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_GRADEFIRE },
          { "hottest", SilverIon.Resources.Strings.VIDEO_SENSOR_COLOR_LUT_HOTTEST }
        };

        /// <summary>
        /// Two modes, "day" and "night".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSOR_DAYNIGHT_MODE = new Dictionary<string, string>() {
          { "day", SilverIon.Resources.Strings.VIDEO_SENSOR_DAYNIGHTMODE_DAY },
          { "night", SilverIon.Resources.Strings.VIDEO_SENSOR_DAYNIGHTMODE_NIGHT }
        };

        /// <summary>
        /// Five GPS connection states in PascalCase, such as "NoSatellites".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_GPSCONNECTION_STATUS = new Dictionary<string, string>() {
          { "Searching", SilverIon.Resources.Strings.GPS_CONNECTION_STATUS_SEARCHING },
          { "Online", SilverIon.Resources.Strings.GPS_CONNECTION_STATUS_ONLINE },
          { "Offline", SilverIon.Resources.Strings.GPS_CONNECTION_STATUS_OFFLINE },
          { "NotDetected", SilverIon.Resources.Strings.GPS_CONNECTION_STATUS_NOTDETECTED },
          { "NoSatellites", SilverIon.Resources.Strings.GPS_CONNECTION_STATUS_NOSATELLITES }
        };
        /// <summary>
        /// Keys come from three class constants, which must hold distinct values for the table to
        /// build.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_WIRELESS_AUTH_MODE = new Dictionary<string, string>() {
          { NETIF_AUTH_WPA2_P_AES, SilverIon.Resources.Strings.NETIF_AUTH_MODE_WPA2_P_AES },
          { NETIF_AUTH_WPA2_E_MSCHAP, SilverIon.Resources.Strings.NETIF_AUTH_MODE_WPA2_E_MSCHAP },
          { NETIF_AUTH_OSLOCKED, SilverIon.Resources.Strings.NETIF_AUTH_MODE_OSLOCKED }
        };
        /// <summary>
        /// Two JPEG modes with PascalCase keys.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_JPEGUPLOAD_JPEGMODE = new Dictionary<string, string>()
        {
           { "JpegUploadOptimized", SilverIon.Resources.Strings.JPEGUPLOAD_OPTIMIZED },
           { "EncoderDefined", SilverIon.Resources.Strings.JPEGUPLOAD_ENCODER }
        };
        /// <summary>
        /// Nine error codes, each starting with "E_". "E_SUCCESS" is among them, so a success
        /// result is looked up here like any failure.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_JPEGUPLOAD_ERRORCODE = new Dictionary<string, string>()
        {
            { "E_EXCEPTION", SilverIon.Resources.Strings.JPEGUPLOAD_EXCEPTION },
            { "E_SUCCESS", SilverIon.Resources.Strings.JPEGUPLOAD_SUCCESS },
            { "E_NOVIDEOINPUT", SilverIon.Resources.Strings.JPEGUPLOAD_NOVIDEOINPUT },
            { "E_JPEGENCODERNOTENABLED", SilverIon.Resources.Strings.JPEGUPLOAD_JPEGENCODERNOTENABLED },
            { "E_JPEGFRAMENOTAVAIL", SilverIon.Resources.Strings.JPEGUPLOAD_JPEGFRAMENOTAVAIL },
            { "E_SERVERNOTFOUND", SilverIon.Resources.Strings.JPEGUPLOAD_SERVERNOTFOUND },
            { "E_LOGINFAILED", SilverIon.Resources.Strings.JPEGUPLOAD_LOGINFAILED },
            { "E_PATHNOTFOUND", SilverIon.Resources.Strings.JPEGUPLOAD_PATHNOTFOUND },
            { "E_FTPSTATUSCODE", SilverIon.Resources.Strings.JPEGUPLOAD_FTPSTATUSCODE }
        };
        /// <summary>
        /// One flat table labels four kinds of token: categories, command names, argument names and
        /// argument values. Because they share one key space, a token has one label in every role,
        /// and repeating a key anywhere in the table throws during initialization. Keys are
        /// case-sensitive, and "isothermthresholdLower" keeps its capital L, so an all-lowercase
        /// form misses. "payloadpresetlabels" and "payloadparameterlabels" share one label. The
        /// comment lines inside only group entries.
        /// </summary>
        public static readonly Dictionary<string, string> PTZ_CUSTOM_CONVERSION = new Dictionary<string, string>()
        {
          { "ptz", SilverIon.Resources.Strings.PTZ_CUSTOM_CATEGORY_PTZ },
          { "camera", SilverIon.Resources.Strings.PTZ_CUSTOM_CATEGORY_CAMERA },

          // PTZ
          { "gearspeed", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_GEARSPEED },
          { "reset", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_RESET },
          { "fovjog", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_FOVJOG },
          { "camsaveasinit", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_CAMSAVEASINIT },
          { "softlimitoverride", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_SOFTLIMIT_OVERRIDE },
          { "setsoftlimit", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_SET_SOFTLIMIT },
          { "inactivitytimer", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_INACTIVITYTIMER },
          { "centerposition", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_CENTERPOSITION },

          // Camera
          { "agc", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_AGC },
          { "awb", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_AWB },
          { "autoicrmode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_AUTOICRMODE },
          { "irislevel", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_IRIS_LEVEL },
          { "gainlevel", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_GAIN_LEVEL },
          { "shutterlevel", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_SHUTTERLEVEL },
          { "wbredgain", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_WBREDGAIN },
          { "wbbluegain", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_WBBLUEGAIN },
          { "picflip", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_PICFLIP },
          { "imagestabilizer", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_IMAGESTABILIZER },
          { "negative", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_NEGATIVE },
          { "icrmode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_ICRMODE },
          { "digitalzoom", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_DIGITALZOOM },
          { "dzoomlevel", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_DZOOMLEVEL },
          { "campower", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_POWER },
          { "wdr", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_WDR },
          { "aperture", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_APERTURE },
          { "exposurecomp", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_EXPOSURECOMP },
          { "exposurecomplevel", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_EXPOSURECOMPLEVEL },
          { "autoslowshutter", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_AUTOSLOWSHUTTER },
          { "backlightcompensation", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_BACKLIGHTCOMPENSATION },
          { "shutter", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_SHUTTER },
          { "brightness", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_BRIGHTNESS },
          { "contrast", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_CONTRAST },
          { "brightnessbias", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_BRIGHTNESSBIAS },
          { "maxagcgain", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_MAXAGCGAIN },
          { "agctype", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_AGCTYPE },
          { "isotherm", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_ISOTHERM },
          { "videoorientation", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_VIDEOORIENTATION },
          { "picturepolarity", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_PICTUREPOLARITY },
          { "videomode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_VIDEOMODE },
          { "ffcmode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_FCCMODE },
          { "doffc", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_DOFCC },
          { "camreset", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_RESET },
          { "testpattern", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_TESTPATTERN },
          { "ddegain", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_DDEGAIN },
          { "ddemode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_DDEMODE },
          { "ddethreshold", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_DDETHRESHOLD },
          { "ddespacialthreshold", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_DDESPACIALTHRESHOLD },
          { "ffcwarningtime", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_FFCWARNINGTIME },
          { "gainagcittfilter", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_GAINAGCITTFILTER },
          { "gainagcplateauvalue", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_GAINAGCPLATEAUVALUE },
          { "gainmode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_GAINMODE },
          { "ittmidpoint", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_ITTMIDPOINT },
          { "videolut", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_VIDEOLUT },
          { "camresetfactory", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CAM_RESET_FACTORY },
          { "isothermthresholdLower", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ISOTHERM_THRESHOLD_LOWER },
          { "selectcamera", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_SELECT_CAMERA },
          { "infraredmode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_INFRARED_MODE },
          { "agcmode", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_AGC_MODE },
          { "localareacontrast", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_LOCAL_AREA_CONTRAST },
          { "turbulancemitigation", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_TURBULANCE_MITIGATION },
          { "superresolution", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_SUPER_RESOLUTION },
          { "stabilization", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_STABILIZATION },
          { "polarity", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_POLARITY },
          { "nuc", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_NUC },
          { "sensorreset", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_SENSOR_RESET },
          { "contrastdefault", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CONTRAST_DEFAULT },
          { "contrastpreset1", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CONTRAST_PRESET_1 },
          { "contrastpreset2", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_CONTRAST_PRESET_2 },
          { "defog", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_DEFOG },
          { "hlc", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_HLC },
          { "hlcmask", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_HLCMASK },

          // Defaults.
          { "initializepresettable", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_INITIALIZE_PRESET_TABLE },
          { "initializeptzfeature", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_INIT_FEATURE },
          { "featuretype", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_INIT_FEATURE_TYPE },
          { "payloadpresetlabels", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_INIT_PAYLOAD_PRESET_LABELS },
          { "payloadparameterlabels", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_INIT_PAYLOAD_PRESET_LABELS },
          { "fwupdate", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PTZ_FIRMWARE_UPDATE },


          // Arguments name
          { "value", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_NAME_VALUE },
          { "axis", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_NAME_AXIS },
          { "timeout", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_NAME_TIMEOUT },
          { "_action", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_NAME_ACTION },
          { "rawcommand", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_NAME_RAWCOMMAND },
          { "_data", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_DATA },


          // Arguments value
          { "low", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_LOW },
          { "high", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_HIGH },
          { "on", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_ON },
          { "off", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_OFF },
          { "cw", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_CW },
          { "ccw", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_CCW },
          { "up", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_UP },
          { "down", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_DOWN },
          { "increase", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_INCREASE },
          { "decrease", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_DECREASE },
          { "manual", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_MANUAL },
          { "linear", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_LINEAR },
          { "auto", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_AUTO },
          { "autobright", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_AUTO_BRIGHT },
          { "histogram", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_HISTOGRAM },
          { "open", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_OPEN },
          { "close", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_CLOSE },
          { "normal", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_NORMAL },
          { "invert", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_INVERT },
          { "revert", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_REVERT },
          { "invertrevert", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_INVERTREVERT },
          { "blackhot", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_BLACKHOT },
          { "whitehot", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_WHITEHOT },
          { "long", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_LONG },
          { "short", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_SHORT },
          { "set", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_SET },
          { "clear", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_CLEAR },
          { "lowgain", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_LOW_GAIN },
          { "highgain", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_HIGH_GAIN },
          { "ir", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_IR },
          { "visible", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_VISIBLE },
          { "aglcon", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_ALGC_ON },
          { "laclow", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_LAC_LOW },
          { "lacmedium", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_LAC_MEDIUM },
          { "lachigh", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_LAC_HIGH },
          { "5point", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_5_POINT },
          { "save", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_SAVE },
          { "recall", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_ARG_VALUE_RECALL },
          { "readsensor", SilverIon.Resources.Strings.PTZ_CUSTOM_QUERY_READSENSOR },
          { "syncpayloadparameters", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PAYLOAD_SYNC_PARAMETERS },
          { "syncpayloadpresets", SilverIon.Resources.Strings.PTZ_CUSTOM_CMD_PAYLOAD_SYNC_PRESETS },
        };

        /// <summary>
        /// Nine profile keys, "encoder_1" to "encoder_9", each with its own section label;
        /// "encoder_10" or any higher number misses.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_ENCODER_PROFILES = new Dictionary<string, string>()
        {
          {"encoder_1", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE1},
          {"encoder_2", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE2},
          {"encoder_3", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE3},
          {"encoder_4", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE4},
          {"encoder_5", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE5},
          {"encoder_6", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE6},
          {"encoder_7", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE7},
          {"encoder_8", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE8},
          {"encoder_9", SilverIon.Resources.Strings.CFG_SECTION_ENCODER_PROFILE9}
        };

        /// <summary>
        /// Four status codes in lowercase, pairing "on" and "off" with "open" and "closed".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_IOSTATUS = new Dictionary<string, string>()
        {
          {"on", SilverIon.Resources.Strings.IOSTATUS_ON},
          {"off", SilverIon.Resources.Strings.IOSTATUS_OFF},
          {"open", SilverIon.Resources.Strings.IOSTATUS_OPEN},
          {"closed", SilverIon.Resources.Strings.IOSTATUS_CLOSED}
        };

        /// <summary>
        /// Holds the same 21 keys as the category table below: "NotDefined", shown as a single
        /// space, plus 20 trigger constants. A trigger added here needs a matching key there, or
        /// its category lookup misses. All constants must differ from each other and from
        /// "NotDefined".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_NOTIFICATION_TRIGGER = new Dictionary<string, string>()
        {
          { "NotDefined", " "},
          { NOTIFICATION_TRIGGER_SCHEDULE, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_SCHEDULE},
          { NOTIFICATION_TRIGGER_MOTION, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_MOTION},
          { NOTIFICATION_TRIGGER_MOTION_ON, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_MOTION_ON},
          { NOTIFICATION_TRIGGER_MOTION_OFF, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_MOTION_OFF},
          { NOTIFICATION_TRIGGER_INPUTPIN, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_INPUTPIN},
          { NOTIFICATION_TRIGGER_INPUTPIN_ON, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_INPUTPIN_ON},
          { NOTIFICATION_TRIGGER_INPUTPIN_OFF, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_INPUTPIN_OFF},
          { NOTIFICATION_TRIGGER_BOOT, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_BOOT},
          { NOTIFICATION_TRIGGER_VIDEO_LOSS, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_VIDEO_LOSS},
          { NOTIFICATION_TRIGGER_VIDEO_RESTORE, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_VIDEO_RESTORED},
          { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS},
          { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE},
          { NOTIFICATION_TRIGGER_DRIVE_FAULT, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_DRIVE_FAULT},
          { NOTIFICATION_TRIGGER_LOW_MEMORY, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_LOW_MEMORY},
          { NOTIFICATION_TRIGGER_TAMPERING, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_TAMPERING},
          { NOTIFICATION_TRIGGER_TEMPERATURE_ERROR, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_TEMPERATURE_ERROR},
          { NOTIFICATION_TRIGGER_DRIVE_FULL, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_DRIVE_FULL},
          { NOTIFICATION_TRIGGER_DRIVE_ADDED, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_DRIVE_ADDED},
          { NOTIFICATION_TRIGGER_DRIVE_REMOVED, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_DRIVE_REMOVED},
          { NOTIFICATION_TRIGGER_RECORDER_DISABLED, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_RECORDER_DISABLED}
        };
        /// <summary>
        /// Gives each trigger the localized name of its category, and that name is then the key
        /// into POSSIBLE_NOTIFICATION_CATEGORIES. For example, NOTIFICATION_TRIGGER_TAMPERING
        /// yields the CATEGORY_CAMERA text, which that table turns into "camera".
        /// NOTIFICATION_TRIGGER_INPUTPIN_ON yields the CATEGORY_IO text and then
        /// NOTIFICATION_CATEGORY_IO. "NotDefined" falls in the system category.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES = new Dictionary<string, string>()
        {
          { "NotDefined", SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_SCHEDULE, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_MOTION, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO},
          { NOTIFICATION_TRIGGER_MOTION_ON, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO},
          { NOTIFICATION_TRIGGER_MOTION_OFF, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO},
          { NOTIFICATION_TRIGGER_INPUTPIN, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_IO},
          { NOTIFICATION_TRIGGER_INPUTPIN_ON, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_IO},
          { NOTIFICATION_TRIGGER_INPUTPIN_OFF, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_IO},
          { NOTIFICATION_TRIGGER_BOOT, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_VIDEO_LOSS, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO},
          { NOTIFICATION_TRIGGER_VIDEO_RESTORE, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO},
          { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_CAMERA},
          { NOTIFICATION_TRIGGER_DEVICE_CONNECTION_RESTORE, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_CAMERA},
          { NOTIFICATION_TRIGGER_DRIVE_FAULT, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_LOW_MEMORY, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_TAMPERING, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_CAMERA},
          { NOTIFICATION_TRIGGER_TEMPERATURE_ERROR, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_DRIVE_FULL, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_DRIVE_ADDED, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_DRIVE_REMOVED, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM},
          { NOTIFICATION_TRIGGER_RECORDER_DISABLED, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM}
        };
        /// <summary>
        /// Maps the other way from the other tables: keys are localized category names and values
        /// are category ids. The keys depend on the UI culture when the class initializes, so a
        /// name looked up in another language misses. If two of the four translated names are the
        /// same text, Add throws and the class cannot initialize.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_NOTIFICATION_CATEGORIES = new Dictionary<string, string>()
        {
          { SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_SYSTEM, "system"},
          { SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO, NOTIFICATION_CATEGORY_VIDEO},
          { SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_IO, NOTIFICATION_CATEGORY_IO},
          { SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_CAMERA, "camera"}
        };
        /// <summary>
        /// Three mounting codes, "tabletop", "ceiling" and "wall", each with a localized label.
        /// </summary>
        public static readonly Dictionary<string, string> IVE_MARKING_DEFAULT_ORIENTATION = new Dictionary<string, string>()
        {
          { "tabletop", SilverIon.Resources.Strings.IVE_MARKING_DEFAULT_TABLE_TOP },
          { "ceiling", SilverIon.Resources.Strings.IVE_MARKING_DEFAULT_CEILING },
          { "wall", SilverIon.Resources.Strings.IVE_MARKING_DEFAULT_WALL }
        };
        /// <summary>
        /// Two encoder codes shown with fixed, untranslated names.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_VIDENC_MPEG_ENCODERTYPE = new Dictionary<string, string>()
        {
            {"h264", "H.264"},
            {"h265", "H.265"}
        };
        /// <summary>
        /// Three mode codes, lowercase, each with its own localized label.
        /// </summary>
        public static readonly Dictionary<string, string> JAUS_MODES = new Dictionary<string, string>() {
            {"iopseparate", SilverIon.Resources.Strings.JAUS_MODES_IOP_SEPARATE},
            {"iopmerge", SilverIon.Resources.Strings.JAUS_MODES_IOP_MERGE},
            {"aeodrs", SilverIon.Resources.Strings.JAUS_MODES_AEODRS}
        };

        // Features section
        public static readonly Dictionary<string, string> FEATURE_TYPE_EXPLANATION = new Dictionary<string, string>()
        {
          {"apipsia", SilverIon.Resources.Strings.FEATURE_TYPE_APIPSIA},
          {"apigenetec", SilverIon.Resources.Strings.FEATURE_TYPE_APIGENETEC},
          {"apionvif", SilverIon.Resources.Strings.FEATURE_TYPE_APIONVIF},
          {"servicesnmp", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICESNMP},
          {"servicenotification", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICENOTIFICATION},
          {"servicerecording", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICERECORDING},
          {"serviceaudioout", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICEAUDIOOUT},
          {"serviceserialport", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICESERIALPORT},
          {"serviceinputpin", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICEINPUTPIN},
          {"serviceoutputrelay", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICEOUTPUTRELAY},
          {"serviceptz", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICEPTZ},
          {"servicejpegupload", SilverIon.Resources.Strings.FEATURE_TYPE_SERVICEJPEGUPLOAD},
          {"audioinp2p", SilverIon.Resources.Strings.FEATURE_TYPE_AUDIOINP2P},
          {"videoinp2p", SilverIon.Resources.Strings.FEATURE_TYPE_VIDEOINP2P},
          {"videointext", SilverIon.Resources.Strings.FEATURE_TYPE_VIDEOINTEXT},
          {"videoinmotion", SilverIon.Resources.Strings.FEATURE_TYPE_VIDEOINMOTION},
          {"videoinprivacy", SilverIon.Resources.Strings.FEATURE_TYPE_VIDEOINPRIVACY},
          {"videoincustomcommand", SilverIon.Resources.Strings.FEATURE_TYPE_VIDEOINCUSTOMCOMMAND},
          {"webmobile", SilverIon.Resources.Strings.FEATURE_TYPE_WEBMOBILE}
        };
        /// <summary>
        /// Maps dotted feature ids to names. Only "no.dependencies" gets a localized label; every
        /// other name is fixed English text. Keys mix literals and class constants, so a constant
        /// equal to a literal key or to another constant makes initialization throw. One entry
        /// takes both its key and its name from constants instead of literals.
        /// </summary>
        public static readonly Dictionary<string, string> FEATURE_ID_CONVERTION = new Dictionary<string, string>() {
            {"no.dependencies", SilverIon.Resources.Strings.NO_DEPEDENCIES},
            { "accelerometer", "Accelerometer" },
            { PRODUCT_FEATURE_ALARM_MANAGEMENT, "Alarm Management" },
            { "analytics", "Analytics" },
            { PRODUCT_FEATURE_AUDIO_DECODER, "Audio Decoder" },
            { "audio.decoder.p2p", "Audio Decoder P2P" },
            { PRODUCT_FEATURE_AUDIO_ENCODER, "Audio Encoder" },
            { PRODUCT_FEATURE_AUDIOINP2P, "Audio Encoder P2P" },
            { "audio.encoder.slave", "Audio Encoder on Slave" },
            { "audio.ptl", "Audio Push to Listen" },
            { "audio.ptt", "Audio Push to Talk" },
            { "audio.recorder", "Audio Recoder" },
            { "audit.recorder", "Audit Recoder" },
            { "bonjour.altetix.discovery", "Bonjour Altetix Discovery" },
            { "bonjour.pelreria.discovery", "Bonjour Pelreria Discovery" },
            { "bonjour.psia.discovery", "Bonjour PSIA Discovery" },
            { "canbus", "CAN Bus" },
            { "canbus.recorder", "CAN Bus Recoder" },
            { "cloud", "Cloud" },
            { "directory", "Directory" },
            { "distributed.config.repository", "Distributed Configuration Repository" },
            { "distributed.network", "Distributed Network" },
            { "event.recorder", "Event Recorder" },
            { "genetec.protocol", "Genetec Protocol" },
            { PRODUCT_FEATURE_GLOBAL_ENCODER_PROFILE, "Global Encoder Profile" },
            { "global.recording.profile", "Global Recording Profile" },
            { LIC_OPTION_GPS, "GPS" },
            { PRODUCT_FEATURE_GPS_RECORDER, "GPS Recorder" },
            { "gyroscope", "Gyroscope" },
            { "healthcheck", "Healthcheck" },
            { "http.client", "HTTP Client" },
            { "http.media", "HTTP Media" },
            { "http.metadata", "HTTP Metadata" },
            { "http.server", "HTTP Server" },
            { PRODUCT_FEATURE_INPUT_PIN, "Input Pin" },
            { "altetix.protocol", "Altetix Protocol" },
            { PRODUCT_FEATURE_IP_CAMERA, "IP Camera" },
            { "ip.camera.audio.recorder", "IP Camera Audio Recorder" },
            { PRODUCT_FEATURE_IP_CAMERA_VIDEO_RECORDER, "IP Camera Video Recorder" },
            { PRODUCT_FEATURE_JAUS_SERVER, "JAUS Protocol Server" },
            { PRODUCT_FEATURE_JPEG_UPLOIAD, "JPEG Upload" },
            { COMPONENT_NAME_PELRERIA, PRODUCTCOMPANY_PELRERIA },
            { "magnetometer", "Magnetometer" },
            { "mobile.bootup", "Mobile Bootup" },
            { "mobile.viewer", "Mobile Viewer" },
            { "notification", "Notifications" },
            { "oem.look.encoder", "OEM Look Encoder" },
            { "onvif.discovery", "Onvif Discovery" },
            { "onvif.discovery.client", "Onvif Discovery Client" },
            { PRODUCT_FEATURE_ONVIF_PROTOCOL, "Onvif Protocol" },
            { PRODUCT_FEATURE_OUTPUT_RELAY, "Output Relay" },
            { "payload", "Payload" },
            { "provider.analyticservicesproviders", "Analytics Services Provider" },
            { "provider.applicationservicesproviders", "Application Services Provider" },
            { "provider.cloudservicesproviders", "Cloud Services Provider" },
            { "provider.deviceservicesproviders", "Devices Services Provider" },
            { "provider.distributednetworkservicesproviders", "Distributed Network Services Provider" },
            { "provider.mediaservicesproviders", "Media Services Provider" },
            { "provider.openjausservicesproviders", "Jaus Services Provider" },
            { "provider.portservicesproviders", "Port Services Provider" },
            { "provider.systemservicesprovider", "System Services Provider" },
            { "provider.webservicesproviders", "Web Services Provider" },
            { "psia.protocol", "PSIA Protocol" },
            { "ptz", "PTZ" },
            { "ptz.custom.commands", "PTZ Custom Commands" },
            { "pwmoutput.pin", "PWM Output Pin" },
            { "raid.healthcheck", "RAID Healtcheck" },
            { "raid.management", "RAID Management" },
            { PRODUCT_FEATURE_REPORTING, "Reporting" },
            { "rtsp.media", "RTSP Media" },
            { "rtsp.media.playback", "RTSP Media Playback" },
            { "rtsp.metadata", "RTSP Metadata" },
            { PRODUCT_FEATURE_SERIAL_PORT, "Serial Port" },
            { "serial.port.interpreter", "Serial Port Interpreter" },
            { "serial.port.p2p", "Serial Port P2P" },
            { PRODUCT_FEATURE_SETUP, "Setup" },
            { "smtp", "SMTP" },
            { "snmp", "SNMP" },
            { "snmp.ntcip", "SNMP NTCIP" },
            { PRODUCT_FEATURE_VIDEO_DECODER, "Video Decoder" },
            { "video.decoder.overlay", "Video Decoder Overlay" },
            { "video.decoder.slave", "Video Decoder Slave" },
            { PRODUCT_FEATURE_VIDEO_DECODER_X64, "Video Decoder x64" },
            { PRODUCT_FEATURE_VIDEO_ENCODER, "Video Encoder" },
            { PRODUCT_FEATURE_VIDEO_ENCODER_OVERLAY, "Video Encoder Overlay" },
            { PRODUCT_FEATURE_VIDEO_ENCODER_P2P, "Video Encoder P2P" },
            { "video.encoder.slave", "Video Encode Slave" },
            { "video.face", "Video Face" },
            { "video.failover.recorder", "Video Failove Recorder" },
            { "video.hwctrl", "Video Input Hardware Control" },
            { "video.marking.immervision", "Video Marking Immervision" },
            { PRODUCT_FEATURE_VIDEO_MOTION, "Video Motion" },
            { "video.object", "Video Object" },
            { PRODUCT_FEATURE_VIDEO_PRIVACI, "Video Privacy" },
            { "video.ptz", "Video PTZ" },
            { "video.ptz.custom.commands", "Video PTZ Custom Commands" },
            { PRODUCT_FEATURE_VIDEO_RECORDER, "Video Recorder" },
            { "video.sensor.hdsdi", "Video Sensor HD-SDI" },
            { "video.sensor.ldvs", "Video Sensor LVDS" },
            { "video.sensor.mipi", "Video Sensor MIPI" },
            { "video.sensor.yuv", "Video Sensor YUV" },
            { "video.sensor.motion", "Video Sensor Motion Detection" },
            { "video.tampering", "Video Temprering" },
            { "workflow", "Workflow" }
        };
        /// <summary>
        /// BOOL_TRUE and "true" both show YES, and BOOL_FALSE and "false" both show NO, so either
        /// form of a value resolves. BOOL_TRUE must not equal "true" and BOOL_FALSE must not equal
        /// "false", or Add throws on the duplicate while the class initializes. Case counts too, so
        /// "True" misses.
        /// </summary>
        public static readonly Dictionary<string, string> YESNO = new Dictionary<string, string>() {
            { BOOL_TRUE, SilverIon.Resources.Strings.YES },
            { "true", SilverIon.Resources.Strings.YES },
            { BOOL_FALSE, SilverIon.Resources.Strings.NO },
            { "false", SilverIon.Resources.Strings.NO }
        };
        /// <summary>
        /// Two recorder types in PascalCase, "Metadata" and "Media".
        /// </summary>
        public static readonly Dictionary<string, string> RECORDER_TYPES = new Dictionary<string, string>()
        {
          {"Metadata", SilverIon.Resources.Strings.RECORDER_TYPE_METADATA},
          {"Media", SilverIon.Resources.Strings.RECORDER_TYPE_MEDIA},
        };
        /// <summary>
        /// Seven mail server keys, "custom" plus six presets, each with a localized label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_MAIL_SERVER = new Dictionary<string, string>()
        {
          {"custom", SilverIon.Resources.Strings.MAIL_SERVER_CUSTOM},
          {"gmail", SilverIon.Resources.Strings.MAIL_SERVER_GMAIL},
          {"outlook", SilverIon.Resources.Strings.MAIL_SERVER_OUTLOOK},
          {"hotmail", SilverIon.Resources.Strings.MAIL_SERVER_HOTMAIL},
          {"yahoo", SilverIon.Resources.Strings.MAIL_SERVER_YAHOO},
          {"yahooplus", SilverIon.Resources.Strings.MAIL_SERVER_YAHOOPLUS},
          {"office365", SilverIon.Resources.Strings.MAIL_SERVER_OFFICE365}
        };
        /// <summary>
        /// Ten alignment codes: "absolute" plus nine grid positions from "topleft" to
        /// "bottomright", with "center" in the middle.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_OSD_ALIGNMENT = new Dictionary<string, string>()
        {
            {"absolute", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_ABSOLUTE},
            {"topleft", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_TOPLEFT},
            {"top", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_TOP},
            {"topright", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_TOPRIGHT},
            {"left", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_LEFT},
            {"center", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_CENTER},
            {"right", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_RIGHT},
            {"bottomleft", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_BOTTOMLEFT},
            {"bottom", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_BOTTOM},
            {"bottomright", SilverIon.Resources.Strings.CFG_SECTION_OSD_ALIGNMENT_BOTTOMRIGHT}
      };

        /// <summary>
        /// Two font codes, lowercase, each with its own label.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_OSD_FONT = new Dictionary<string, string>()
        {
            {"arial", SilverIon.Resources.Strings.CFG_SECTION_OSD_FONT_ARIAL},
            {"impact", SilverIon.Resources.Strings.CFG_SECTION_OSD_FONT_IMPACT}
        };

        /// <summary>
        /// Sizes "1" to "7". Each label is formatted once from CFG_SECTION_OSD_SIZE_SAMPLE with its
        /// number, so key "4" shows that template filled with 4.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_OSD_SIZE = new Dictionary<string, string>() {
            {"1", String.Format(SilverIon.Resources.Strings.CFG_SECTION_OSD_SIZE_SAMPLE, 1)},
            {"2", String.Format(SilverIon.Resources.Strings.CFG_SECTION_OSD_SIZE_SAMPLE, 2)},
            {"3", String.Format(SilverIon.Resources.Strings.CFG_SECTION_OSD_SIZE_SAMPLE, 3)},
            {"4", String.Format(SilverIon.Resources.Strings.CFG_SECTION_OSD_SIZE_SAMPLE, 4)},
            {"5", String.Format(SilverIon.Resources.Strings.CFG_SECTION_OSD_SIZE_SAMPLE, 5)},
            {"6", String.Format(SilverIon.Resources.Strings.CFG_SECTION_OSD_SIZE_SAMPLE, 6)},
            {"7", String.Format(SilverIon.Resources.Strings.CFG_SECTION_OSD_SIZE_SAMPLE, 7)}
        };
        /// <summary>
        /// Holds only "camera", so any other discovery type misses.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DISCOVERY_TYPE = new Dictionary<string, string>()
        {
          {"camera", SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_CAMERA}
        };
        /// <summary>
        /// Two device codes; "magnetometer" is shown with the COMPASS resource.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_SENSORY_DEVICE = new Dictionary<string, string>()
        {
            {"gyroscope", SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_GYROSCOPE},
            {"magnetometer", SilverIon.Resources.Strings.CFG_SECTION_SYSTEM_SENSOR_COMPASS}
        };
        /// <summary>
        /// One key comes from the DISCOVER_MODEL constant and the other is the literal "ip", so the
        /// constant must not be "ip".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_DISCOVERY_SORT = new Dictionary<string, string>()
        {
            {DISCOVER_MODEL, SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_CAMERA_DISCOVERY_SORT_MODEL},
            {"ip", SilverIon.Resources.Strings.CFG_SECTION_DATASOURCE_CAMERA_DISCOVERY_SORT_IP}
        };
        /// <summary>
        /// Two provider keys in capitalized form, "None" and one named provider.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_CLOUD_PROVIDERS = new Dictionary<string, string>() 
        {
            { "None", SilverIon.Resources.Strings.CFG_SECTION_CLOUD_PROVIDER_NONE },
            { "Vantrix", SilverIon.Resources.Strings.CFG_SECTION_CLOUD_PROVIDER_VANTRIX }
        };
        /// <summary>
        /// Five transport codes, each "Rtp" followed by a transport name in mixed case, such as
        /// "RtpUdp".
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_RTP_TRANSPORT = new Dictionary<string, string>(){
            {"RtpUdp", SilverIon.Resources.Strings.RTP_UDP_TRANSPORT},
            { "RtpTcp", SilverIon.Resources.Strings.RTP_TCP_TRANSPORT},
            { "RtpRtsp", SilverIon.Resources.Strings.RTP_RTSP_TRANSPORT},
            { "RtpHttp", SilverIon.Resources.Strings.RTP_HTTP_TRANSPORT},
            { "RtpRtmp", SilverIon.Resources.Strings.RTP_RTMP_TRANSPORT}
        };

        /// <summary>
        /// The only table keyed by int, so lookups take a number, not a string. Indexes 0, 1 and 2
        /// have their own labels, while 3 through 7 all show PTZ_AUX_MAPPING_4; index 6, for
        /// example, shows that fourth label. Any index below 0 or above 7 misses.
        /// </summary>
        public static readonly Dictionary<int, string> POSSIBLE_AUXILIARIES_MAPPING = new Dictionary<int, string>() {
            { 0, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_1 },
            { 1, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_2 },
            { 2, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_3 },
            { 3, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_4 },
            { 4, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_4 },
            { 5, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_4 },
            { 6, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_4 },
            { 7, SilverIon.Resources.Strings.PTZ_AUX_MAPPING_4 }
        };

        /// <summary>
        /// "0" shows the VIDEO_INPUT_NONE text. "1" and "2" format VIDEO_BOARD0_INPUTX with the
        /// string "1" or "2", so both labels name board 0 inputs. Keys are strings here, unlike the
        /// int-keyed table above.
        /// </summary>
        public static readonly Dictionary<string, string> POSSIBLE_ILLUMINATOR_ASSOCIATED_VIDEO_INPUT = new Dictionary<string, string>() {
            { "0", SilverIon.Resources.Strings.VIDEO_INPUT_NONE },
            { "1", String.Format(SilverIon.Resources.Strings.VIDEO_BOARD0_INPUTX, "1") },
            { "2", String.Format(SilverIon.Resources.Strings.VIDEO_BOARD0_INPUTX, "2") }
        };
    }
}
