// Second copy, out of the build: the option tables that IonAPIConstants.cs held at the first commit.
// IonAPIConstants.OptionTables.cs holds the copy that is built (its keys are the ones the code looks up).
using System.Collections.Generic;

namespace SilverIon
{
    public partial class IonAPIConstants
    {
        /// <summary>
        /// Maps each SNMP authentication method key to the text shown for it, so "SHA256" yields
        /// "SHA-256". The keys drop the hyphen that the shown text carries, so code that holds only
        /// the shown text cannot use it as a key and has to search the values instead. The field is
        /// public, static and not readonly. Any code can replace the whole table or add and remove
        /// entries, and every later reader sees that change. Indexing with a key that is not
        /// listed, such as "SHA224", throws KeyNotFoundException, while TryGetValue returns false
        /// and leaves the output null.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SNMP_AUTHMETHOD = new Dictionary<string, string>{
             { "MD5",       "MD5"      },
             { "SHA1",      "SHA-1"    },
             { "SHA256",    "SHA-256"  },
             { "SHA512",    "SHA-512"  }
            };

        /// <summary>
        /// Privacy method keys for SNMP, four in all, from "DES" to "AES256". As in the
        /// authentication table above, the keys drop the hyphen that the shown text has, so
        /// "AES192" displays as "AES-192" and the string "AES-192" is not a key. Lookups use the
        /// default string comparer of Dictionary, which is ordinal and case-sensitive, so "aes128"
        /// finds nothing. Reverse lookup from text to key is unambiguous here because the four
        /// shown strings are all different.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SNMP_PRIVACYMETHOD = new Dictionary<string, string>{
             { "DES", "DES"                     },
             { "AES128", "AES-128"              },
             { "AES192", "AES-192"              },
             { "AES256", "AES-256"              }
            };

        /// <summary>
        /// Holds a single EAP method, "PEAP", shown under the same text, so a caller that
        /// enumerates this table to list the choices gets exactly one option. Entries in these
        /// initializers are added with Dictionary.Add. A key repeated by mistake therefore throws
        /// ArgumentException while the type is being initialized, and the first use of the type's
        /// static fields then fails with TypeInitializationException. That holds for every table in
        /// this class.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_EAP_METHOD = new Dictionary<string, string>{
                    { "PEAP",       "PEAP"      }
        };

        /// <summary>
        /// A list, not a map, of sensor type names. Its single entry is also a key of
        /// SENSOR_TRANSLATE but not of POSSIBLE_SENSOR_TYPES. readonly fixes only the field's
        /// reference, so the list itself can still gain or lose items at run time. Contains on a
        /// List&lt;string&gt; uses ordinal, case-sensitive equality, so a name that differs from
        /// the entry only in letter case is not matched. The search is linear, which costs nothing
        /// noticeable at one item.
        /// </summary>
        public static readonly List<string> NOT_CONFIGURABLE_SENSOR_TYPES = new List<string>{
            "3Seetech"
        };

        /// <summary>
        /// Overlay visibility choices keyed "True" and "False" with an upper-case first letter.
        /// That is exactly the text bool.ToString() returns, so a bool b can be looked up directly
        /// as POSSIBLE_DISPLAYOUT_OVERLAYVISIBILITY[b.ToString()]. The lower-case forms "true" and
        /// "false" are not keys here. YESNO and POSSIBLE_DISCOVERY_SORT further down use the
        /// lower-case forms instead, so a string that works for one of these tables fails for the
        /// others.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DISPLAYOUT_OVERLAYVISIBILITY = new Dictionary<string, string> {
            { "True",       "True"      },
            { "False",      "False"     }
            };

        /// <summary>
        /// Starts with no entries at all. Enumerating it yields nothing, Count is 0, and any
        /// indexer lookup throws KeyNotFoundException unless code adds entries first. Because the
        /// field is public and mutable, any such filling can happen from anywhere. What a reader
        /// sees at a given moment then depends on whether that has already run. Concurrent reads
        /// are supported by Dictionary only while nothing writes to it.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DISPLAYOUT_SELECTEDVIEW = new Dictionary<string, string>();

        /// <summary>
        /// Tile data source choices hold only "NotConfigured", whose key equals its text, so either
        /// string finds the entry. A caller that builds a choice list by enumerating this table
        /// sees one option. Any other source name throws through the indexer until an entry is
        /// added.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_TILE_DATASOURCE = new Dictionary<string, string>() { { "NotConfigured", "NotConfigured" } };
        /// <summary>
        /// Tile on-screen display choices hold "NotConfigured" and "None" as two separate keys, and
        /// the table does not treat them as the same. Code that tests for "no display" against one
        /// of them does not match the other. Both keys equal their shown text.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_TILE_OSD = new Dictionary<string, string>() { { "NotConfigured", "NotConfigured" }, { "None", "None" } };

        /// <summary>
        /// Data source types, three entries. The key "Null" is an ordinary five-letter string, not
        /// a null reference. Indexing a Dictionary with null throws ArgumentNullException, so an
        /// absent type has to become the text "Null" before this table can resolve it. Matching is
        /// case-sensitive, so "network" does not find "Network" and "vga" does not find "VGA".
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DATASOURCE_TYPE = new Dictionary<string, string>() {
                                                                                {"Null", "Null"},
                                                                                {"Network", "Network"},
                                                                                {"VGA", "VGA"}};

        /// <summary>
        /// Transport choices for an RTSP stream: "TCP", "UDP" and "Multicast", each key equal to
        /// its text. POSSIBLE_DATASOURCE_STREAM_MODE below uses different keys with an "Ion"
        /// prefix, so a value taken from one of these two tables is not a key of the other. The
        /// keys here do match the "TCP" and "UDP" keys of POSSIBLE_RTP_TRANSPORT.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DATASOURCE_RTSP_STREAM_MODE = new Dictionary<string, string>() {
                                                                                {"TCP", "TCP"},
                                                                                {"UDP", "UDP"},
                                                                                {"Multicast", "Multicast"}};
        /// <summary>
        /// Stream mode keys carry the "Ion" prefix ("IonUdp", "IonTcp", "IonUdpMulticast"). They
        /// therefore never match the plain "UDP" or "TCP" of the RTSP table above or of
        /// POSSIBLE_RTP_TRANSPORT. Each key is shown unchanged. The multicast key here is
        /// "IonUdpMulticast", whereas the RTSP table uses a bare "Multicast", so a caller that maps
        /// between the two tables has to handle that pair explicitly.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DATASOURCE_STREAM_MODE = new Dictionary<string, string>() {
                                                                                {"IonUdp", "IonUdp"},
                                                                                {"IonTcp", "IonTcp"},
                                                                                {"IonUdpMulticast", "IonUdpMulticast"}};
        /// <summary>
        /// Decoding priority levels, four entries from "RealTime" to "BestEffort". Dictionary does
        /// not promise to return entries in the order they were written. Code that needs these
        /// levels in a fixed sequence, for a list or a comparison, has to impose that order itself
        /// rather than rely on enumerating the table.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DATASOURCE_DECODING_PRIORITY = new Dictionary<string, string>() {
                                                                                {"RealTime", "RealTime"},
                                                                                {"HighPriority", "HighPriority"},
                                                                                {"Normal", "Normal"},
                                                                                {"BestEffort", "BestEffort"}};

        /// <summary>
        /// Results that a data source connection test can be reported as: "Open", "MediaNotFound"
        /// and "Generic", each shown unchanged. A result string outside these three throws
        /// KeyNotFoundException through the indexer. With TryGetValue, a caller can fall back to
        /// showing the raw string, for example when a new result appears that has no entry yet.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_TESTDATASOURCECONNECTION_RESULT = new Dictionary<string, string>() {
                                                                                {"Open", "Open"},
                                                                                {"MediaNotFound", "MediaNotFound"},
                                                                                {"Generic", "Generic"}};
        /// <summary>
        /// Authentication method keys differ from their text in four of the seven entries. "None"
        /// shows "Disabled", the two keys beginning with "Altea" show digest labels, and
        /// "WindowsSC" shows "WindowsSmartcard". Code that reads the chosen text back from a
        /// control must map it to a key by searching the values, for example with First(p =&gt;
        /// p.Value == text).Key. That search gives one answer because no two values here are equal.
        /// Keys are case-sensitive, so "basic" is not "Basic".
        /// </summary>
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
        /// Video encoder modes. The key and text differ for three of the four entries: "Auto" shows
        /// "Automatic", "standard" with a lower-case s shows "Standard (D1, 720p)", and
        /// "HighDefOnly" shows "High Definition". Only "NotConfigured" is shown as written. Because
        /// that one key starts in lower case, a lookup with "Standard" throws KeyNotFoundException
        /// while "standard" succeeds.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_ENCODERS = new Dictionary<string, string>{
                                                                                { "NotConfigured",  "NotConfigured"         },
                                                                                { "Auto",           "Automatic"             },
                                                                                { "standard",       "Standard (D1, 720p)"   },
                                                                                { "HighDefOnly",    "High Definition"       }

                                                                            };
        /// <summary>
        /// H.264 encoder video formats, four entries, each key shown unchanged. Keys such as
        /// "HD1080i" here are not keys of POSSIBLE_VID_VIN_HDFORMAT, which adds a rate suffix to
        /// each format, as in "HD1080i50". A value therefore has to be translated, not copied, when
        /// it moves between the two tables.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_ENCODERS_H264 = new Dictionary<string, string>{
                                                                                { "NTSC",           "NTSC"          },
                                                                                { "PAL",            "PAL"           },
                                                                                { "HD1080i",        "HD1080i"       },
                                                                                { "HD720p",         "HD720p"        }
                                                                            };
        /// <summary>
        /// Text sizes for video input captions: "Small", "Medium" and "Large", keys equal to text.
        /// POSSIBLE_OSD_SIZE holds the same three keys, but it is a separate Dictionary instance.
        /// Adding or removing an entry in one leaves the other unchanged, and the two can drift
        /// apart at run time.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_VINTEXT_SIZE = new Dictionary<string, string>{
                                                                                { "Small",          "Small"         },
                                                                                { "Medium",         "Medium"        },
                                                                                { "Large",          "Large"         }
                                                                            };
        /// <summary>
        /// Three caption colours: "White", "Black" and "Red". POSSIBLE_VIDEOOUT_BGCOLORS shares
        /// "White" and "Black" but has "Gray" where this table has "Red". A colour that is valid in
        /// one of the two tables can therefore throw KeyNotFoundException in the other.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_VINTEXT_COLOR = new Dictionary<string, string>{
                                                                                { "White",          "White"         },
                                                                                { "Black",          "Black"         },
                                                                                { "Red",            "Red"           }
                                                                            };
        /// <summary>
        /// Widescreen handling for a video input, three entries. Two keys start with digits and
        /// contain a hyphen, "16-9Crop" and "16-9Zoom". They are plain strings and work as keys,
        /// but a string built with another separator, such as "16:9Crop", does not match.
        /// "Disabled" is the third choice and is shown unchanged.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_VIN_WIDESCREEN = new Dictionary<string, string>{
                                                                                { "Disabled",       "Disabled"      },
                                                                                { "16-9Crop",       "16-9Crop"      },
                                                                                { "16-9Zoom",       "16-9Zoom"      }
                                                                            };
        /// <summary>
        /// High-definition input formats, seven entries, each key differing from its text.
        /// "NotDefined" shows "Not Defined", and each format key shows a resolution label followed
        /// by a frame rate. A label taken from the screen is not a key and has to be mapped back
        /// through the values. No two values here are equal, so that reverse search finds exactly
        /// one key for any listed label.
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
        /// <summary>
        /// Analog connector choices hold one entry: key "00_BNC", shown as "BNC". The "00_" prefix
        /// is part of the key, so a lookup must use "00_BNC"; the bare shown text "BNC" throws
        /// KeyNotFoundException. Enumerating the table offers exactly one connector.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_VIN_ANALOG_CONNECTOR = new Dictionary<string, string>{
                                                                                { "00_BNC",         "BNC"               }
        };

        /// <summary>
        /// Noise reduction has two settings. The key "None" is shown as "Off", while "Temporal" is
        /// shown unchanged. The text "Off" read back from a control is not a key; it has to be
        /// mapped to "None" before lookup.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VID_VIN_NOISE_REDUCTION_FORMAT = new Dictionary<string, string>{
                                                                                { "None",          "Off"               },
                                                                                { "Temporal",      "Temporal"               }
        };

        /// <summary>
        /// Serial port operating modes, four entries, keys equal to text. "Nothing selected" is
        /// represented by the string "None", which is a real key. An empty string is not a key, and
        /// passing null to the indexer throws ArgumentNullException. The two transparent modes are
        /// separate keys for the server and client sides.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SERIAL_MODE = new Dictionary<string, string>{
                                                                                { "None",           "None"              },
                                                                                { "Normal",         "Normal"            },
                                                                                { "TransparentServer","TransparentServer"       },
                                                                                { "TransparentClient","TransparentClient"       }
                                                                            };
        /// <summary>
        /// Serial parity settings keyed by short names, "None", "Mark", "Even" and "Odd". The text
        /// adds "Parity": "Even" shows "EvenParity", and "None" shows "NoParity" rather than
        /// "NoneParity". A value read back as "OddParity" therefore has to be mapped through the
        /// values to recover "Odd".
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SERIAL_PARITY = new Dictionary<string, string>{
                                                                                { "None",           "NoParity"      },
                                                                                { "Mark",           "MarkParity"    },
                                                                                { "Even",           "EvenParity"    },
                                                                                { "Odd",            "OddParity"     }
                                                                            };
        /// <summary>
        /// Rate control modes for the video encoder, three entries: "CBR", "VBR" and
        /// "MaxBitrateComp", each shown unchanged. The keys are case-sensitive, so "cbr" is not
        /// found. POSSIBLE_VBR_AGGRESSIVENESS is a separate table, and this one holds no reference
        /// to it.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VIDENC_RATECONTROL = new Dictionary<string, string>{
                                                                                { "CBR",            "CBR"          },
                                                                                { "VBR",            "VBR"          },
                                                                                { "MaxBitrateComp", "MaxBitrateComp"}
                                                                            };
        /// <summary>
        /// PTZ control protocols, six entries, starting with "NotSpecified". Keys match their text
        /// exactly, including the hyphen in the two entries that have one. A lookup with that
        /// hyphen removed or replaced by a space finds nothing, and the indexer then throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_PTZ_CONTROLPROTOCOL = new Dictionary<string, string>{
                                                                                { "NotSpecified",   "NotSpecified"  },
                                                                                { "Pelco-D",        "Pelco-D"       },
                                                                                { "Pelco-P",        "Pelco-P"       },
                                                                                { "Vicon",          "Vicon"         },
                                                                                { "AD",             "AD"            },
                                                                                { "Sony",           "Sony"          }
                                                                            };
        /// <summary>
        /// Serial port choices for PTZ are keyed by the strings "1" to "4", not by integers. An int
        /// port number n has to become n.ToString() first, so port 3 gives "3", which shows "Serial
        /// #3". Port 0 or 5 is not present and throws KeyNotFoundException through the indexer. A
        /// number with leading zeros, such as "03", also fails, because keys are compared as text.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_PTZ_SERIALPORTASSOC = new Dictionary<string, string>{
                                                                                { "1",              "Serial #1"     },
                                                                                { "2",              "Serial #2"     },
                                                                                { "3",              "Serial #3"     },
                                                                                { "4",              "Serial #4"     }
                                                                            };
        /// <summary>
        /// Edge recorder detection modes. The keys come from the EDGEREC_MODE_* constants, so the
        /// lookup strings are whatever those constants hold; only the shown text is written here.
        /// If two of those constants held the same string, Add would throw during type
        /// initialization. A null value in any of them would make Add throw ArgumentNullException.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_EDGEREC_DETECTMODE = new Dictionary<string, string>{
                                                                                { EDGEREC_MODE_PING,            "Ping Server"             },
                                                                                { EDGEREC_MODE_HTTP_API,        "Http Server Api Heartbeat"  },
                                                                                { EDGEREC_MODE_RTSP_API,        "Rtsp Server Api Heartbeat"  }
                                                                            };
        /// <summary>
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
        /// <summary>
        /// Grooming modes for edge recording: "FileDate", "DatabaseClip" and "Immediate". The next
        /// two tables keep subsets of these keys with the same text. The GPS metadata table drops
        /// "Immediate", and the metadata table keeps only "DatabaseClip". A mode chosen here can
        /// therefore fail to resolve in those tables.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_EDGEREC_GROOMINGMODE = new Dictionary<string, string>{
                                                                                { "FileDate",           "File Date"             },
                                                                                { "DatabaseClip",       "Database"              },
                                                                                { "Immediate",          "Immediate"             }
                                                                            };
        /// <summary>
        /// GPS metadata grooming offers two of the three edge recording modes, "FileDate" and
        /// "DatabaseClip", with the same text as the edge recording table. "Immediate" is not a key
        /// here, so the indexer throws for it.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_METADATAGPS_GROOMINGMODE = new Dictionary<string, string>{
                                                                                { "FileDate",           "File Date"             },
                                                                                { "DatabaseClip",       "Database"              }
                                                                            };
        /// <summary>
        /// Metadata grooming holds a single mode, "DatabaseClip", shown as "Database". Enumerating
        /// the table gives exactly one choice. The text "Database" is not a key.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_METADATA_GROOMINGMODE = new Dictionary<string, string>{
                                                                                { "DatabaseClip",       "Database"              }
                                                                            };
        /// <summary>
        /// Recorder states, five in all. The keys have no spaces while the text does, as in
        /// "WaitForFirstRecord" shown as "Wait For First Record". A state read from the screen
        /// therefore has to be matched against the values rather than used as a key. "NotAllowed"
        /// also appears in POSSIBLE_ACTIVECONNSTATE, whose text keeps the key without a space.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_EDGEREC_RECORDERSTATE = new Dictionary<string, string>{
                                                                                { "PoweredOff",         "Powered Off"           },
                                                                                { "NotAllowed",         "Not Allowed"           },
                                                                                { "Idle",               "Idle"                  },
                                                                                { "WaitForFirstRecord", "Wait For First Record" },
                                                                                { "Recording",          "Recording"             }
                                                                            };
        /// <summary>
        /// I/O inputs that an event can watch, keyed "IOInput 1" to "IOInput 6" with a space before
        /// the digit. Building a key as "IOInput" + n with no space gives "IOInput2" for n = 2,
        /// which is not a key; "IOInput " + n gives "IOInput 2", which is. There are six entries,
        /// so input 7 and above, and input 0, throw through the indexer.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_ONEVENT_IOINPUT = new Dictionary<string, string>{
                                                                                { "IOInput 1",          "IOInput 1"           },
                                                                                { "IOInput 2",          "IOInput 2"           },
                                                                                { "IOInput 3",          "IOInput 3"           },
                                                                                { "IOInput 4",          "IOInput 4"           },
                                                                                { "IOInput 5",          "IOInput 5"           },
                                                                                { "IOInput 6",          "IOInput 6"           }
                                                                            };
        /// <summary>
        /// I/O states for events, "Open" and "Close", each with an upper-case first letter.
        /// POSSIBLE_IOSTATUS uses lower-case "open" and "close". Under the case-sensitive default
        /// comparer, a state taken from one of these tables is not a key of the other unless its
        /// case is converted.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_ONEVENT_IOSTATE = new Dictionary<string, string>{
                                                                                { "Open",               "Open"              },
                                                                                { "Close",              "Close"             }
                                                                            };
        /// <summary>
        /// Audio inputs: "None", and "Hdmi1" shown as "Hdmi 1 Audio In". The key "Hdmi1" differs
        /// from the "Hdmi" key of POSSIBLE_AUDIO_SOURCE, so a value moved between the two tables
        /// does not resolve without translation.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_AUDIO_INPUTS = new Dictionary<string, string>{
                                                                                { "None",               "None"             },
                                                                                { "Hdmi1",              "Hdmi 1 Audio In"   }
                                                                            };
        /// <summary>
        /// Video output layouts, keyed by text that contains spaces and a slash, such as "Dual O/P
        /// Active". Keys equal their text, so the shown string works directly as a key. Trimming,
        /// collapsing or escaping those spaces or the slash breaks the match.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VIDEOOUT_LAYOUT = new Dictionary<string, string>{
                                                                                { "Single Video",       "Single Video"      },
                                                                                { "Dual O/P Active",    "Dual O/P Active"   },
                                                                                { "Quad O/P Active",    "Quad O/P Active"   }
                                                                            };
        /// <summary>
        /// Background colours for video output: "Black", "Gray" and "White", keys equal to text.
        /// The key uses the spelling "Gray", so "Grey" finds nothing. "Red", which captions may
        /// use, is not a background choice.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VIDEOOUT_BGCOLORS = new Dictionary<string, string>{
                                                                                { "Black",              "Black"             },
                                                                                { "Gray",               "Gray"              },
                                                                                { "White",              "White"             }
                                                                            };
        /// <summary>
        /// Starve setting for the video decoder, keyed by lower-case "on" and "off" and shown
        /// capitalised. Text such as "On" taken from a control is not a key. It has to be
        /// lower-cased, for example with ToLowerInvariant, or matched against the values before
        /// lookup.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VIDDEC_STARVE = new Dictionary<string, string>{
                                                                                { "on",                 "On"                },
                                                                                { "off",                "Off"               }
                                                                            };
        /// <summary>
        /// Connection types, five entries. The keys join transport and format with no separator, as
        /// in "RTPH264", while the text puts a slash between them, "RTP/H264". "HTTPMJPEG" shows
        /// "HTTP/Multipart MJPEG". None of the slashed texts is a key, so a chosen label has to be
        /// mapped back through the values.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_CONN_TYPE = new Dictionary<string, string>{
                                                                                { "RTPH264",             "RTP/H264"             },
                                                                                { "RTPMPEG4",            "RTP/MPEG4"            },
                                                                                { "RTPMJPEG",            "RTP/MJPEG"            },
                                                                                { "HTTPMJPEG",           "HTTP/Multipart MJPEG" },
                                                                                { "HTTPJPEG",            "HTTP/JPEG"            }
                                                                            };
        /// <summary>
        /// Stream modes for a connection, four entries. The two unicast keys have parentheses with
        /// no space before them ("Unicast(UDP)"), while their text adds the space ("Unicast
        /// (UDP)"). The shown string is therefore not usable as a key. "NotApplicable" likewise
        /// differs from "Not Applicable"; only "Multicast" matches its text.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_CONN_STREAM_MODE = new Dictionary<string, string>{
                                                                                { "Unicast(UDP)",        "Unicast (UDP)"        },
                                                                                { "Unicast(TCP)",        "Unicast (TCP)"        },
                                                                                { "Multicast",           "Multicast"            },
                                                                                { "NotApplicable",       "Not Applicable"       }
                                                                            };
        /// <summary>
        /// States of an active connection, seven entries. "NotDefined" and "NoSignal" show spaced
        /// text with a lower-case second word, "Not defined" and "No signal". "NotAllowed" keeps
        /// its key as text, unlike the spaced "Not Allowed" used by POSSIBLE_EDGEREC_RECORDERSTATE
        /// and POSSIBLE_DEVICE_CONNSTATUS.
        /// </summary>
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
        /// Health check statuses, fifteen entries keyed as a number, an underscore and a name, from
        /// "0_Ok" to "14_Dropping". The number is part of the string, so "Ok" alone is not a key
        /// and "0_ok" is not either. If these keys are ever sorted as strings, the order does not
        /// follow the numbers. Ordinal comparison puts "10_Linked" before "2_Error" because the
        /// character '1' sorts before '2'. Getting the numeric part back means splitting on the
        /// first underscore and parsing what precedes it.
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

        /// <summary>
        /// Audio sources: "Mic", "Line" and "Hdmi", keys equal to text. "Hdmi" here is not the
        /// "Hdmi1" key of POSSIBLE_AUDIO_INPUTS, so the two tables cannot exchange values
        /// unchanged.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_AUDIO_SOURCE = new Dictionary<string, string>{
                                                                                { "Mic",                    "Mic"                  },
                                                                                { "Line",                   "Line"                },
                                                                                { "Hdmi",                   "Hdmi"              }
                                                                        };
        /// <summary>
        /// Health check error codes, 29 entries, each key a hexadecimal code joined by an
        /// underscore to a name, each shown as a readable phrase. Some values are built with + from
        /// string literals. The compiler joins constant strings, so the key "0x001a8014_NotFound"
        /// yields "NotFound(ion_edgerecording) not configured". The hex part is written in lower
        /// case in some keys and upper case in others, for example "0x001f0001" against
        /// "0x001F0007". Lookup is case-sensitive, so callers must use the exact case written here.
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

        /// <summary>
        /// User roles, four entries: "Admin", "Operator", "Service" and "Guest". Keys equal their
        /// text, so either form of a role name finds the entry, but "admin" in lower case does not.
        /// Enumeration order is not promised by Dictionary, so a caller that ranks roles has to
        /// order them itself.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_USER_ROLES = new Dictionary<string, string>{
                                                                                { "Admin",                    "Admin"                },
                                                                                { "Operator",                 "Operator"             },
                                                                                { "Service",                 "Service"             },
                                                                                { "Guest",                "Guest"             }
                                                                        };
        /// <summary>
        /// Deinterlacing modes "Off", "Blend" and "Weave", keys equal to text. "Off" is a mode with
        /// its own key, so turning deinterlacing off is expressed with that string rather than with
        /// a missing or null value.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DEINTERLACING_MODES = new Dictionary<string, string>{
                                                                                { "Off",                    "Off"                  },
                                                                                { "Blend",                 "Blend"             },
                                                                                { "Weave",                 "Weave"             }
                                                                        };
        /// <summary>
        /// VBR aggressiveness levels, three entries from "Conservative" to "Aggressive", keys equal
        /// to text. Only these exact capitalised strings resolve; anything else throws through the
        /// indexer.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VBR_AGGRESSIVENESS = new Dictionary<string, string>{
                                                                                { "Conservative",           "Conservative"            },
                                                                                { "Moderate",               "Moderate"                },
                                                                                { "Aggressive",             "Aggressive"              }
                                                                        };
        /// <summary>
        /// Outcomes of a storage check, four entries. Only "Pass" is shown as written. The other
        /// three show longer phrases, for example "AssociationNotDefined" shown as "Not
        /// associated". The key "Pass" is shared with POSSIBLE_STORAGEOPERATION_RESULTS, so one
        /// string comparison against "Pass" identifies success in either table.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_CHECKSTORAGE_RESULTS = new Dictionary<string, string>{
                                                                                { "Pass",                    "Pass"                  },
                                                                                { "AssociationNotDefined",   "Not associated"             },
                                                                                { "StorageProfileNotDefined","Storage profile not defined"             },
                                                                                { "StorageNotFound",         "Storage not found"             }
                                                                        };
        /// <summary>
        /// Results of a storage operation, six entries with "Pass" first. Every other key differs
        /// from its text; "ExternalDeviceProtocolNotDefined" shows "External Device Protocol is not
        /// defined". A result string that is not listed throws KeyNotFoundException through the
        /// indexer, so TryGetValue is the way to tolerate codes added later.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_STORAGEOPERATION_RESULTS = new Dictionary<string, string>{
                                                                                { "Pass",                    "Pass"                  },
                                                                                { "MountFailed",             "Mount Failed"             },
                                                                                { "UnmountFailed",           "Unmount Failed"             },
                                                                                { "MkFsFailed",              "MkFs Failed"             },
                                                                                { "ExternalDeviceProtocolNotDefined",              "External Device Protocol is not defined"             },
                                                                                { "DeviceConnectionError",                         "Device connection error"             }
        };
        /// <summary>
        /// External device protocols, eight entries keyed by the EXTERNALDEVICE_PROTO_* constants,
        /// with their text written here. Several texts, such as "Internal" and "Generic", are the
        /// same as texts in POSSIBLE_DISCOVERY_TYPE. That table is keyed by literals, though, and
        /// whether those literals equal these constants depends on the constants' values.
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

        /// <summary>
        /// Device connection statuses, seven entries. Four show text with a space, for example
        /// "IncompatibleDevice" shown as "Incompatible Device". The keys "Connected",
        /// "Disconnected", "NotAllowed" and "Error" also appear in POSSIBLE_ACTIVECONNSTATE, but
        /// the two tables give different text for "NotAllowed", so the label depends on which table
        /// is used.
        /// </summary>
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
        /// Translates a sensor type key into display text, fifteen entries. Most keys are shown
        /// unchanged, but "Digital" shows "Digital/HDMI", one all-capitals key shows a capitalised
        /// word, and two others gain a space or a lower-case first letter. Lookup is
        /// case-sensitive: SENSOR_TRANSLATE["Analog"] yields "Analog", while
        /// SENSOR_TRANSLATE["analog"] throws KeyNotFoundException. Every key of
        /// POSSIBLE_SENSOR_TYPES is also a key here, with the same text.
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
        /// Sensor types offered as choices, eight entries, each also present in SENSOR_TRANSLATE
        /// with the same text. Seven translated types, among them "Digital", "Analog", "MPEG2" and
        /// "IPCamera", are not listed here. So is the single entry of
        /// NOT_CONFIGURABLE_SENSOR_TYPES, so a membership test against this table rejects all of
        /// them.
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
        /// <summary>
        /// White balance modes, seven entries, keys equal to text. "None" and "Manual" are also the
        /// first two keys of POSSIBLE_SENSOR_AUTO_EXPOSURE, so those two strings resolve in both
        /// tables. "Indoor" also appears in both, while the other four modes belong only here.
        /// </summary>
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
        /// Auto exposure modes, 29 entries, in two naming styles. Capitalised keys such as
        /// "BeachAndSnow" and lower-camel keys such as "beachAndSnowMode" are distinct entries
        /// under the case-sensitive comparer. Several keys show different text: "FullAuto" shows
        /// "Full Auto", "SceLight" shows "ExComp", and the entry shown as "Low Power" is keyed
        /// "HowPower". That exact key is the one that finds it, and the text does not.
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
        /// <summary>
        /// Defog levels "Low", "Medium" and "High", keys equal to text. "Low" is valid here but not
        /// in POSSIBLE_SENSOR_WIDE_DYNAMIC_RANGE, which starts at "Normal", so a level cannot be
        /// carried between the two tables unchecked.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SENSOR_DEFOG_LEVEL = new Dictionary<string, string>{
                                                                                { "Low",            "Low" }  ,
                                                                                { "Medium",         "Medium"}  ,
                                                                                { "High",           "High" }
                                                                            };
        /// <summary>
        /// Mirror modes. The keys are bare names while the text adds a description after " - ", so
        /// "Tunnel" shows "Tunnel - flip image". Taking the part before " - " recovers the key for
        /// the two described entries. "None" has no such part and is shown unchanged, so the same
        /// split returns it whole.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SENSOR_MIRROR = new Dictionary<string, string>{
                                                                                { "None",           "None" }  ,
                                                                                { "Tunnel",         "Tunnel - flip image" }  ,
                                                                                { "SelfieMirror",   "SelfieMirror - mirror image" }
                                                                            };

        /// <summary>
        /// Wide dynamic range levels "Normal", "Medium" and "High". The lowest level is "Normal",
        /// not "Low", so "Low" from the defog table throws KeyNotFoundException here.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SENSOR_WIDE_DYNAMIC_RANGE = new Dictionary<string, string>{
                                                                                { "Normal",         "Normal"}  ,
                                                                                { "Medium",         "Medium"}  ,
                                                                                { "High",           "High"}
                                                                            };

        /// <summary>
        /// Lens types, eight entries. Each key packs a class name and a range, with a dot in each
        /// number and an underscore between the two ends. The text adds spaces and uses " - ", so
        /// "Basic2.5_16.2" shows "Basic 2.5 - 16.2". The dots and the underscore are part of the
        /// key. A key built from numbers formatted under a culture that uses a comma as the decimal
        /// separator would not match.
        /// </summary>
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

        /// <summary>
        /// Colour lookup choices, eight entries. "Color" and "Monochrome" are also keys of
        /// POSSIBLE_SENSOR_DAYNIGHT_MODE. "MicroWave" and "MilliMeter" show spaced text, for
        /// example "Milli Meter". "RayX", "Ultraviolet", "Infrared" and "InfraredWithMask" are
        /// shown exactly as keyed.
        /// </summary>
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

        /// <summary>
        /// Day/night modes: "Auto", "Color" and "Monochrome", keys equal to text. "Auto" is a key
        /// here but not in POSSIBLE_SENSOR_COLOR_LUT, so a mode taken from this table can throw
        /// there even though the other two resolve.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_SENSOR_DAYNIGHT_MODE = new Dictionary<string, string>{
                                                                                { "Auto",           "Auto"                },
                                                                                { "Color",          "Color"               },
                                                                                { "Monochrome",     "Monochrome"          }
                                                                            };

        /// <summary>
        /// GPS connection statuses, six entries. Four keys differ from their text: "NotConnected"
        /// shows "Device disconnected", "Connected" shows "Device connected", "GPRMCNoData" shows
        /// "No GPS data" and "BufferOverflow" shows "Buffer overflow". "Assigned" and "Error" are
        /// shown unchanged. "Error" is a separate entry from the "Error" keys of the other status
        /// tables.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_GPSCONNECTION_STATUS = new Dictionary<string, string>{
                                                                                { "NotConnected",   "Device disconnected" },
                                                                                { "Connected",      "Device connected"    },
                                                                                { "Assigned",       "Assigned"            },
                                                                                { "GPRMCNoData",    "No GPS data"         },
                                                                                { "BufferOverflow", "Buffer overflow"     },
                                                                                { "Error",          "Error"               }
                                                                            };
        /// <summary>
        /// Wireless authentication modes, six entries from "None" to "WPA2". The two PSK keys show
        /// their cipher in parentheses and a hyphen the keys lack, as in "WPA2PSK" shown as
        /// "WPA2-PSK (AES/TKIP)". Their shown text is therefore not a key. The other four modes are
        /// shown unchanged.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_WIRELESS_AUTH_MODE = new Dictionary<string, string>{
                                                                                { "None",      "None"                  },
                                                                                { "WEP",       "WEP"                   },
                                                                                { "WPAPSK",    "WPA-PSK (TKIP)"        },
                                                                                { "WPA2PSK",   "WPA2-PSK (AES/TKIP)"   },
                                                                                { "WPA",       "WPA"                   },
                                                                                { "WPA2",      "WPA2"                  }
                                                                            };
        /// <summary>
        /// JPEG upload modes, two entries, each shown with a space inserted before "Upload". The
        /// first key is spelled "ContinousUpload" as it stands. A lookup has to use that exact
        /// spelling and case, or the indexer throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_JPEGUPLOAD_JPEGMODE = new Dictionary<string, string>{
                                                                                { "ContinousUpload",   "Continous Upload"}  ,
                                                                                { "SnapshotUpload",    "Snapshot Upload"}
                                                                            };
        /// <summary>
        /// JPEG upload error codes, six entries. "Successful" and "Disabled" are shown unchanged.
        /// The other four show spaced text, for example "TransferFailed" shown as "Transfer
        /// Failed", so a code read back from the screen must be mapped through the values.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_JPEGUPLOAD_ERRORCODE = new Dictionary<string, string>{
                                                                                { "Successful",         "Successful"}  ,
                                                                                { "TransferFailed",     "Transfer Failed"}  ,
                                                                                { "ConnectionFailed",   "Connection Failed"},
                                                                                { "Disabled",           "Disabled"},
                                                                                { "VideoError",         "Video Error"},
                                                                                { "VideoDisabled",      "Video Disabled"}
                                                                            };
        /// <summary>
        /// PTZ custom command conversions, keyed by paths whose parts are joined by '&gt;', as in
        /// "View&gt;PTZCC&gt;Store", each mapped to a phrase. A key matches only as a whole string.
        /// Looking up a single part, or a path with spaces around the '&gt;' characters, finds
        /// nothing.
        /// </summary>
        public static Dictionary<string, string> PTZ_CUSTOM_CONVERSION = new Dictionary<string, string>{
                                                                                { "View>PTZCC>PTZ",     "PTZ Custom Command" },
                                                                                { "View>PTZCC>Store",   "Store preset custom command" },
                                                                                { "View>PTZCC>Recall",  "Recall preset custom command" },
                                                                                { "View>PTZCC>Del",     "Delete preset custom command" }
        };
        /// <summary>
        /// Encoder profiles, keyed with a numeric prefix. "0_NotConfigured" shows "None",
        /// "1_Optimal" shows "Optimal", and "2_AlwaysOn" shows "OptimalAlwaysOn". With only
        /// single-digit prefixes, sorting these keys as strings follows the numbers, unlike the
        /// health check status keys. The text "None" is not a key.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_ENCODER_PROFILES = new Dictionary<string, string>{
                                                                                { "0_NotConfigured",   "None"   },
                                                                                { "1_Optimal",        "Optimal"   },
                                                                                { "2_AlwaysOn", "OptimalAlwaysOn"   }
                                                                            };

        /// <summary>
        /// I/O status, keyed by lower-case "open" and "close" and shown capitalised. A state read
        /// as "Open" has to be lower-cased before lookup here. The capitalised form is instead the
        /// key in POSSIBLE_ONEVENT_IOSTATE.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_IOSTATUS = new Dictionary<string, string>{
                                                                                { "open",   "Open"   },
                                                                                { "close",  "Close"  }
                                                                            };
        /// <summary>
        /// Notification triggers, twenty entries keyed by NOTIFICATION_TRIGGER_* constants, each
        /// mapped to a name such as "MemoryLow" for NOTIFICATION_TRIGGER_LOW_MEMORY. The same
        /// twenty constants key POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES, so a trigger found here
        /// also has a category there. A trigger added to only one of the two tables breaks that
        /// pairing, and the indexer on the other table then throws.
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
        /// Category of each notification trigger, given as a lower-case literal ("camera", "video",
        /// "system") or as "IO". For example, NOTIFICATION_TRIGGER_LOW_MEMORY maps to "system", and
        /// NOTIFICATION_TRIGGER_DEVICE_CONNECTION_LOSS maps to "camera", not "video". These are
        /// literals, not the NOTIFICATION_CATEGORY_* constants that key
        /// POSSIBLE_NOTIFICATION_CATEGORIES. A category from here works as a key there only if
        /// those constants hold exactly these strings, case included.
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
        /// Notification categories, four entries keyed by NOTIFICATION_CATEGORY_* constants and
        /// shown capitalised: "System", "Camera", "Video" and "IO". The text is fixed here, while
        /// the keys are whatever those constants hold when the type is initialized.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_NOTIFICATION_CATEGORIES = new Dictionary<string, string>{
                                                                                { NOTIFICATION_CATEGORY_SYSTEM,     "System"     },
                                                                                { NOTIFICATION_CATEGORY_CAMERA,     "Camera"     },
                                                                                { NOTIFICATION_CATEGORY_VIDEO,      "Video"      },
                                                                                { NOTIFICATION_CATEGORY_IO,         "IO"      }
                                                                            };

        /// <summary>
        /// Orientation choices: the key "DefaultValue", sixteen compass points from "N" to "NNW",
        /// then one entry for each whole degree from "1" to "359", 376 entries in all. Degree keys
        /// are strings, so a heading h needs h.ToString(); 45 gives "45". There is no "0" or "360"
        /// key. "90", "180" and "270" show a compass letter with the number, as in "E (90)". No
        /// compass key can collide with a degree key, because the compass keys contain no digits.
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

        /// <summary>
        /// MPEG encoder types: "MPEG1" and "MPEG2", keys equal to text. "MPEG2" is also a key of
        /// SENSOR_TRANSLATE, but the two tables are separate instances, and changing one leaves the
        /// other as it is.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_VIDENC_MPEG_ENCODERTYPE = new Dictionary<string, string>{
                                                                                { "MPEG1",              "MPEG1"},
                                                                                { "MPEG2",              "MPEG2"}
        };

        /// <summary>
        /// JAUS modes, five entries. "Disabled" and "Heartbeat" are shown unchanged. The three keys
        /// beginning with "Address" are shown with spaces, for example "AddressNotControl" as
        /// "Address Not Control", so their text is not a key.
        /// </summary>
        public static Dictionary<string, string> JAUS_MODES = new Dictionary<string, string>{
                                                            { "Disabled",          "Disabled"   },
                                                            { "AddressControl",   "Address Control"      },
                                                            { "AddressReporting",   "Address Reporting" },
                                                            { "AddressNotControl","Address Not Control"  },
                                                            { "Heartbeat", "Heartbeat"  }
                                                          };

        /// <summary>
        /// Describes each product feature, 28 entries keyed by PRODUCT_FEATURE_* constants.
        /// FEATURE_ID_CONVERTION below is keyed by the same 28 constants, so every feature
        /// described here also has an identifier string there. If a new feature is added to only
        /// one of the two tables, the indexer on the other throws for it.
        /// </summary>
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
        /// Maps each product feature constant to an identifier written as hexadecimal text, 28
        /// entries. The values are strings, not numbers, so a comparison needs exactly the same
        /// form: "0x00000040" does not equal "0x40" or "0X00000040". Turning one into a number
        /// takes a parse such as Convert.ToUInt32(s, 16), which accepts the "0x" prefix. The
        /// entries are written out of numeric order, and Dictionary does not sort them.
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
        /// Turns "true" and "false" into "Yes" and "No". The keys are lower case, while
        /// bool.ToString() returns "True" and "False", so YESNO[flag.ToString()] throws
        /// KeyNotFoundException. The text has to be lower-cased first, for example with
        /// flag.ToString().ToLowerInvariant(). This is the opposite of
        /// POSSIBLE_DISPLAYOUT_OVERLAYVISIBILITY.
        /// </summary>
        public static Dictionary<string, string> YESNO = new Dictionary<string, string> { 
            { "true", "Yes" },
            { "false", "No" }
        };
        /// <summary>
        /// Recorder types, three entries, keyed by dotted lower-case names such as
        /// "ip.camera.video.recorder" and each shown as a phrase. The dots and the case are part of
        /// the key, so "IP.Camera.Video.Recorder" finds nothing.
        /// </summary>
        public static Dictionary<string, string> RECORDER_TYPES = new Dictionary<string, string> { 
            { "video.recorder", "Video recorder" },
            { "ip.camera.video.recorder", "IP camera video recorder" },
            { "gps.recorder", "GPS event recorder" }
        };
        /// <summary>
        /// Mail server roles keyed "primary" and "secondary", shown as "Preferred" and "Alternate".
        /// The shown words are not keys, so a selection read back as "Preferred" must be mapped to
        /// "primary" through the values before it is used.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_MAIL_SERVER = new Dictionary<string, string>{
                                                                                { "primary",              "Preferred"           },
                                                                                { "secondary",            "Alternate"           }                                                                   
                                                                            };
        /// <summary>
        /// OSD text alignment: "Left", "Center" and "Right", keys equal to text. The key uses the
        /// spelling "Center", so "Centre" finds nothing.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_OSD_ALIGNMENT = new Dictionary<string, string>{
                                                                                { "Left",            "Left"     },
                                                                                { "Center",          "Center"   },
                                                                                { "Right",           "Right"    }
                                                                            };
        /// <summary>
        /// OSD fonts, four names, keys equal to text. Only these exact capitalised names resolve; a
        /// font name in another case or with a suffix throws through the indexer.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_OSD_FONT = new Dictionary<string, string>{
                                                                                { "Courier",            "Courier"     },
                                                                                { "Arial",              "Arial"       },
                                                                                { "Helvetica",          "Helvetica"   },
                                                                                { "Calibri",            "Calibri"     }
                                                                            };
        /// <summary>
        /// OSD text sizes: "Small", "Medium" and "Large". These are the same keys as
        /// POSSIBLE_VID_VINTEXT_SIZE, but this is a separate Dictionary, so changes to one do not
        /// reach the other.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_OSD_SIZE = new Dictionary<string, string>{
                                                                                { "Small",           "Small"     },
                                                                                { "Medium",          "Medium"    },
                                                                                { "Large",           "Large"     }
                                                                            };
        /// <summary>
        /// Cloud providers, four entries. Three keys show different text: "NotDefined" shows "Not
        /// Defined", "IonArcRelay" shows "IonArc Relay", and "SV4000" gains a prefix. Only "IonArc"
        /// is shown unchanged. The case of "IonArc" differs from the "IONArc" key of
        /// POSSIBLE_DISCOVERY_TYPE, so the two keys do not match.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_CLOUD_PROVIDERS = new Dictionary<string, string> {
                                                                                { "NotDefined",        "Not Defined" },
                                                                                { "SV4000",            "Lantedor SV4000" },
                                                                                { "IonArc",            "IonArc" },
                                                                                { "IonArcRelay",       "IonArc Relay" }
                                                                            };

        /// <summary>
        /// RTP transports: "NotDefined" shown as "Not Defined", then "GSM", "TCP" and "UDP". "TCP"
        /// and "UDP" match the keys of POSSIBLE_DATASOURCE_RTSP_STREAM_MODE, but not the "IonTcp"
        /// and "IonUdp" keys of POSSIBLE_DATASOURCE_STREAM_MODE.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_RTP_TRANSPORT = new Dictionary<string, string> {
            { "NotDefined",        "Not Defined" },
            { "GSM",               "GSM" },
            { "TCP",               "TCP" },
            { "UDP",               "UDP" }
        };
        /// <summary>
        /// Maps integer codes to auxiliary device names, seven entries; it is the only table here
        /// keyed by int. 0 maps to "NotSupported", and the other six codes are listed as they
        /// stand. A code that is not listed throws KeyNotFoundException through the indexer. A code
        /// held as text, such as "34", has to be parsed to an int first. No two names repeat, so a
        /// reverse search by name finds one code.
        /// </summary>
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
        /// Discovery types, nine entries keyed by literals. Seven of their texts equal the text of
        /// POSSIBLE_DEVICE_PROTOCOL entries. The last two keys have no text counterpart there, and
        /// "IONArc" differs in case from the "IonArc" key of POSSIBLE_CLOUD_PROVIDERS. Because keys
        /// are case-sensitive, a key taken from those other tables resolves here only if its
        /// spelling and case are identical.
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

        /// <summary>
        /// Sensory devices, seven entries. Three keys end in "Data". In one pair, a key with that
        /// suffix and the key without it show the same text, so a reverse lookup from that text to
        /// a key is ambiguous. Which key a search of the values returns first depends on
        /// enumeration order, and Dictionary does not promise that order.
        /// </summary>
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
        /// Sort direction for discovery: lower-case "true" is shown as "Ascending" and "false" as
        /// "Descending". As with YESNO, bool.ToString() gives capitalised text that is not a key,
        /// so the value has to be lower-cased before lookup.
        /// </summary>
        public static Dictionary<string, string> POSSIBLE_DISCOVERY_SORT = new Dictionary<string, string> {
                                                                                { "true",         "Ascending" },
                                                                                { "false",        "Descending" }
                                                                                                                };
    }
}
