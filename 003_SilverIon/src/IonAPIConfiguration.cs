//! \brief IonAPI Configuration object that encapsulates IonConfig.xdc configuration attributes
//! \file IonAPIConfiguration.cs

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SilverIon
{
    //! \brief This class contains all systme configuration as specified by the IonConfig.xdc. 
    //! Data contained in this class is updated once the GetConfig or SetConfigDirect methods are invoked. 
    //! The configuration data contains all of the attributes and components available for request. 
    public class IonAPIConfiguration
    {
        /// <summary>
        /// Holds every known attribute, keyed by its full dotted name such as "component.attribute"
        /// or "outer.inner.attribute". UpdateConfiguration, AddAttribute and the system property
        /// setters fill it, and Attribute and AttributeWildcard read it. Every write in this class
        /// takes s_LockObject.
        /// </summary>
        private static Dictionary<string, IonAPIAttribute> s_Attributes = new Dictionary<string, IonAPIAttribute>();

        /// <summary>
        /// Used as a set: key and value are always the same string. Holds "component" for top-level
        /// components and "outer.inner" for nested ones, as built by UpdateConfiguration, so
        /// HasComponent and IsComponentExist can test either form.
        /// </summary>
        private static Dictionary<string, string> s_ComponentNames = new Dictionary<string, string>();
        
        //! Local object for thread protection of configuration data
        private static object s_LockObject = new object();

        //! Raw discovery information
        private static XElement s_DiscoveryData = null;

        /*!
         * \brief Persist the product capability map, which is used for ptz/imaging/encoder to indicate if a specific feature is supported
         */
        public static void SetDiscoveryData(XElement data)
        {
            // The discovery element is stored before anything is derived, because GetDiscoveryInfo
            // below reads s_DiscoveryData. The element must contain product.info with numeric
            // board.id, product.id and oem.id attributes. If the element is missing, a
            // NullReferenceException escapes this method; if a value is not numeric,
            // Convert.ToInt32 throws a FormatException.
            s_DiscoveryData = data;

            // handle product info
            IonAPIConfiguration.BoardType = (BoardType)Convert.ToInt32(s_DiscoveryData.Element("product.info").Attribute("board.id").Value);
            // Going through the property setter writes "system.productid" into s_Attributes. A
            // later UpdateConfiguration that carries the same key replaces it.
            IonAPIConfiguration.ProductId = (ProductId)Convert.ToInt32(s_DiscoveryData.Element("product.info").Attribute("product.id").Value);
            // The OEMId setter stores the enum name, or the digits when the number has no named
            // member. The getter's Enum.Parse accepts both forms.
            IonAPIConfiguration.OEMId = (OemId)Convert.ToInt32(s_DiscoveryData.Element("product.info").Attribute("oem.id").Value);
            // When additional.infos has no param named company, GetDiscoveryInfo returns null, and
            // null is stored as the company value.
            IonAPIConfiguration.OEM = IonAPIConfiguration.GetDiscoveryInfo("company");

            // handle ptz features available
            var ptzfeatures = s_DiscoveryData.Element("ptz.features");
            // ptz.features is optional. When it is absent, entries left in the ptz maps by an
            // earlier call stay in place, because nothing here or in Clear empties them.
            if (ptzfeatures != null)
            {
                // Descendants finds features elements at any depth, and each one must carry a
                // source attribute. Enum.Parse with ignoreCase accepts a comma-separated list of
                // flag names and combines them. It throws on any unknown name, which stops the
                // whole method, unlike the imaging branch below.
                foreach (var port in ptzfeatures.Descendants("features"))
                {
                    s_PtzFeatures[port.Attribute("source").Value] = (PtzFeatures)Enum.Parse(typeof(PtzFeatures), port.Value, true);
                }
                foreach (var port in ptzfeatures.Descendants("moveoptions"))
                {
                    // Same parsing as for features, but into s_PtzMoveOptions; an unknown option
                    // name also throws.
                    s_PtzMoveOptions[port.Attribute("source").Value] = (PtzMoveOptions)Enum.Parse(typeof(PtzMoveOptions), port.Value, true);
                }
            }

            // handle imaging features available
            var imagingfeatures = s_DiscoveryData.Element("imaging.features");
            // imaging.features is optional as well. Imaging entries are built token by token, so
            // unknown names are tolerated here.
            if (imagingfeatures != null)
            {
                foreach (var port in imagingfeatures.Descendants("features"))
                {
                    // Splitting on both comma and space with RemoveEmptyEntries turns text like
                    // "a, b" into two tokens, "a" and "b".
                    string[] tokens = port.Value.Split(", ".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
                    // The entry for this source is reset to Unknown first, so a source repeated in
                    // the data gets only its last element's flags, not a mix with the earlier
                    // ones.
                    s_ImagingFeatures[port.Attribute("source").Value] = ImagingFeatures.Unknown;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        ImagingFeatures t;
                        // TryParse skips tokens that are not names (or numbers) of ImagingFeatures
                        // instead of throwing, so one unrecognised token drops only itself.
                        if (Enum.TryParse<ImagingFeatures>(tokens[i], true, out t))
                        {
                            // Each parsed flag is ORed into the running value. For the tokens "a"
                            // and "b", the entry becomes Unknown | a | b.
                            s_ImagingFeatures[port.Attribute("source").Value] = s_ImagingFeatures[port.Attribute("source").Value] | t;
                        }
                    }
                }
                foreach (var port in imagingfeatures.Descendants("moveoptions"))
                {
                    string[] tokens = port.Value.Split(", ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Same reset-then-accumulate scheme as the imaging features, applied to move
                    // options.
                    s_ImagingMoveOptions[port.Attribute("source").Value] = ImagingMoveOptions.Unknown;
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        ImagingMoveOptions t;
                        if (Enum.TryParse<ImagingMoveOptions>(tokens[i], true, out t))
                        {
                            // Unparsable tokens were skipped by TryParse above, so only the
                            // recognised options are ORed in.
                            s_ImagingMoveOptions[port.Attribute("source").Value] = s_ImagingMoveOptions[port.Attribute("source").Value] | t;
                        }
                    }
                }
            }

        }
        /*!
         * \brief Get the value of discovery info
         * \return null for the requested field is not found, otherwise the value of the requested attribute.
         */
        public static string GetDiscoveryInfo(string name)
        {
            // Every failure ends in a null result: discovery data not set yet, no additional.infos
            // element, a param without a name attribute, or no match at all.
            try
            {
                // Returns the text of the first param whose name attribute equals the requested
                // name, ignoring case. First throws when nothing matches, and the catch below
                // turns that into null.
                var param = s_DiscoveryData.Element("additional.infos").Elements("param").First(x =>
                    string.Compare(x.Attribute("name").Value, name, StringComparison.OrdinalIgnoreCase) == 0
                    );
                if (param != null)
                {
                    return param.Value;
                }
            }
            catch { }
            // Reached when nothing matched or any exception was swallowed above.
            return null;
        }

        /*!
         * Persist license information, access with IsLicOptionValid()
         */
        public static ObservableCollection<LicOption> LicOptions
        {
            // Null until a caller assigns it. IsLicOptionValid treats null the same as an empty
            // collection.
            get;set;
        }

        // pre-check of license info to protect appliances that don't support it.
        public static bool IsLicOptionValid(string licOptionName)
        {
            // With no license collection assigned, every option counts as not valid.
            if (LicOptions != null)
            {
                foreach (LicOption o in LicOptions)
                {
                    // Only the option name is compared, ignoring case; the presence of a matching
                    // entry alone makes the option valid.
                    if (string.Compare(o.OptionName, licOptionName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // check if product feature (via connect.0) is available/defined

        public static bool IsProductFeatureDefined
        {
            get
            {
                // Only the supported.features element is tested for null. This throws a
                // NullReferenceException if discovery data has not been set or lacks a product
                // element.
                var features = s_DiscoveryData.Element("product").Element("supported.features");
                if (features == null)
                {
                    return false;
                }
                return true;
            }
        }

        public static bool IsProductFeatureEnabled(string name)
        {
            // The Where query is lazy and runs when Count and First enumerate it. A missing
            // product or supported.features element throws, and every feature element must have an
            // id attribute.
            var features = s_DiscoveryData.Element("product").Element("supported.features").Elements("feature").Where(x => 
                string.Compare(x.Attribute("id").Value, name, StringComparison.OrdinalIgnoreCase) == 0);

            // Only the first matching feature decides. Its enabled text goes through
            // Convert.ToBoolean, which accepts "true" or "false" in any case and throws on other
            // text.
            if ((features != null) && (features.Count()>0))
            {
                // return the value of the first feature found
                return Convert.ToBoolean(features.First().Attribute("enabled").Value);
            }

            // No feature with that id means disabled.
            return false;
        }

        /*!
         * \brief Check if ptz feature is supported from the product capability map
         * \return true if the feature is defined in the product capability map, otherwise false.
         */
        public static bool IsPtzFeatureDefined(string source, PtzFeatures feature)
        {
            PtzFeatures features;
            // The source is looked up exactly as it appeared in the discovery data; there is no
            // ":0" subport default here, unlike the imaging checks.
            if (s_PtzFeatures.TryGetValue(source, out features))
            {
                // The result is true when any bit of the requested value is set, so passing
                // several ORed flags returns true if just one of them is supported.
                return (features & feature) > 0;
            }
            return false;
        }
        /*!
         * \brief Check if ptz move option is supported from the product capability map
         * \return true if the ptz move option is defined in the product capability map, otherwise false.
         */
        public static bool IsPtzMoveOptionsDefined(string source, PtzMoveOptions moveOption)
        {
            PtzMoveOptions moveoptions;
            // Same exact-source lookup and any-bit test as IsPtzFeatureDefined, against
            // s_PtzMoveOptions.
            if (s_PtzMoveOptions.TryGetValue(source, out moveoptions))
            {
                return (moveoptions & moveOption) > 0;
            }
            return false;
        }
        /*!
         * \brief Check if imaging feature is supported from the product capability map
         * \return true if the feature is defined in the product capability map, otherwise false.
         */
        public static bool IsImagingFeatureDefined(string source, ImagingFeatures feature)
        {
            // Imaging sources are stored with a subport. For example, "2" becomes "2:0", while
            // "2:1" is used as given.
            if (!source.Contains(':'))
            {  // when no subport is specified, use subport 0 by default
                source = string.Format("{0}:0",source);
            }
            ImagingFeatures features;
            // An unknown source means the feature is not supported. Otherwise it is true when any
            // requested flag bit is present.
            if (s_ImagingFeatures.TryGetValue(source, out features))
            {
                return (features & feature) > 0;
            }
            return false;
        }
        /*!
        * \brief Check if imaging move option is supported from the product capability map
        * \return true if the imaging move option is defined in the product capability map, otherwise false.
        */
        public static bool IsImagingMoveOptionsDefined(string source, ImagingMoveOptions moveOption)
        {
            if (!source.Contains(':'))
            {  // when no subport is specified, use subport 0 by default
                // Same subport default as IsImagingFeatureDefined: a bare "3" is looked up as
                // "3:0".
                source = string.Format("{0}:0", source);
            }
            ImagingMoveOptions moveoptions;
            if (s_ImagingMoveOptions.TryGetValue(source, out moveoptions))
            {
                return (moveoptions & moveOption) > 0;
            }
            return false;
        }

        //! Set the board type
        public static BoardType BoardType
        {
            get
            {
                // The getter reads without taking the lock. Enum.Parse accepts either the decimal
                // text written by the setter or a member name sent by the server, and throws on
                // any other text.
                if (s_Attributes.ContainsKey("system.boardtype"))
                {
                    return (BoardType)Enum.Parse(typeof(BoardType), s_Attributes["system.boardtype"].Value, true);
                }
                else
                {
                    // With no board type known yet, every family check below returns false.
                    return BoardType.BOARDINFO_BOARDID_INVALID;
                }
            }
            set
            {
                // An existing attribute object is updated in place, so anyone holding it sees the
                // new value. Otherwise a new entry is created under component "system".
                lock(s_LockObject)
                {
                    if (s_Attributes.ContainsKey("system.boardtype"))
                    {
                        // Stored as the decimal form of the id. For example,
                        // BOARDINFO_BOARDID_CR10 (10) is kept as "10".
                        s_Attributes["system.boardtype"].Value = Convert.ToString(Convert.ToInt32(value));
                    }
                    else
                    {
                        s_Attributes["system.boardtype"] = new IonAPIAttribute()
                        {
                            Value = Convert.ToString(Convert.ToInt32(value)),
                            ComponentName = "system",
                            Name = "system.boardtype"
                        };
                    }
                }
            }
        }

        //! Set the product id
        public static ProductId ProductId
        {
            get
            {
                // Parsed the same way as BoardType. An unparsable stored value throws from this
                // getter.
                if (s_Attributes.ContainsKey("system.productid"))
                {
                    return (ProductId)Enum.Parse(typeof(ProductId), s_Attributes["system.productid"].Value, true);
                }
                else
                {
                    // This invalid marker is returned until SetDiscoveryData or
                    // UpdateConfiguration provides a product id.
                    return ProductId.BOARDINFO_PRODUCTID_INVALID;
                }
            }
            set
            {
                lock (s_LockObject)
                {
                    if (s_Attributes.ContainsKey("system.productid"))
                    {
                        // Stored as decimal text, in the same way as the board type.
                        s_Attributes["system.productid"].Value = Convert.ToString(Convert.ToInt32(value));
                    }
                    else
                    {
                        s_Attributes["system.productid"] = new IonAPIAttribute()
                        {
                            Value = Convert.ToString(Convert.ToInt32(value)),
                            ComponentName = "system",
                            Name = "system.productid"
                        };
                    }
                }
            }
        }

        // OEM name property
        public static string OEM
        {
            get
            {
                // May hold null when discovery data had no company entry. The empty string below
                // is used only when the key is absent.
                if (s_Attributes.ContainsKey("system.company"))
                {
                    return s_Attributes["system.company"].Value;
                }

                return string.Empty;
            }
            set
            {
                lock (s_LockObject)
                {
                    if (s_Attributes.ContainsKey("system.company"))
                    {
                        // Updates the existing attribute object in place; a new entry is created
                        // only when the key is missing.
                        s_Attributes["system.company"].Value = value;
                    }
                    else
                    {
                        s_Attributes["system.company"] = new IonAPIAttribute()
                        {
                            Value = value,
                            ComponentName = "system",
                            Name = "system.company"
                        };
                    }
                }
            }
        }


        // Set the OEM id
        public static OemId OEMId
        {
            get
            {
                if (s_Attributes.ContainsKey("system.oemid"))
                {
                    // The stored text may be an enum name written by the setter or a number from
                    // the server; Enum.Parse with ignoreCase accepts both.
                    return (OemId)Enum.Parse(typeof(OemId), s_Attributes["system.oemid"].Value, true);
                }

                // When no OEM id has been stored, this returns BOARDINFO_OEMID_ALTETIX rather
                // than an invalid marker.
                return OemId.BOARDINFO_OEMID_ALTETIX;
            }
            set
            {
                lock (s_LockObject)
                {
                    if (s_Attributes.ContainsKey("system.oemid"))
                    {
                        // Unlike BoardType and ProductId, this stores value.ToString(), which is
                        // the member name for defined values and digits otherwise.
                        s_Attributes["system.oemid"].Value = value.ToString();
                    }
                    else
                    {
                        s_Attributes["system.oemid"] = new IonAPIAttribute()
                        {
                            Value = value.ToString(),
                            ComponentName = "system",
                            Name = "system.oemid"
                        };
                    }
                }
            }
        }


        // Check to see if the client is connected to a mobile device
        public static bool IsMobile
        {
            get
            {
                // The key check short-circuits, so an absent key gives false instead of a
                // KeyNotFoundException. A present value that is not "true" or "false" makes
                // Convert.ToBoolean throw.
                return s_Attributes.ContainsKey("system.ismobile") && Convert.ToBoolean(s_Attributes["system.ismobile"].Value);
            }
        }

        // Check to see if the client is connected to a cirrus device
        public static bool IsCirrusFamily
        {
            get
            {
                // && binds tighter than ||, so the condition reads "invalid, or not any of the
                // listed boards". The property is true only for a listed board type, and reading
                // BoardType can throw if the stored value does not parse.
                BoardType bt = BoardType;
                /* if not cirrus device, return false */
                if (
                    (bt == BoardType.BOARDINFO_BOARDID_INVALID) ||
                    (bt != BoardType.BOARDINFO_BOARDID_CR10) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR15) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR15L) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR15S) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR15Si7) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR10) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR16T) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR16Tv2) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR30) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR31) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR35) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR40) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR41) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR41i3) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR43) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR43v2) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR47) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR47v2) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR5_1U4) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR5_2U12) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR5_2U8) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR5_TWR4) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR5x_TWR2) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR41i3) &&
                    (bt != BoardType.BOARDINFO_BOARDID_SKYVIEW_ULTRA) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR5x_TW4) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CR16LS) &&
                    (bt != BoardType.BOARDINFO_BOARDID_CIRRUS_SERVER)
                    )
                {
                    // Reached for the invalid marker and for every board not in the list.
                    return false;
                }
                // Reached only when bt equals one of the listed board ids.
                return true;

            }
        }

        // Check to see if device is encoder family
        public static bool IsEncoderFamily
        {
            get
            {
                // Same invalid-or-not-listed test as IsCirrusFamily, over the encoder board ids.
                BoardType bt = BoardType;
                /* if not encoder device, return false */
                if (
                    (bt == BoardType.BOARDINFO_BOARDID_INVALID) ||
                    (bt != BoardType.BOARDINFO_BOARDID_E100) &&
                    (bt != BoardType.BOARDINFO_BOARDID_E100_MINI) &&
                    (bt != BoardType.BOARDINFO_BOARDID_E100_MINI_LOOK) &&
                    (bt != BoardType.BOARDINFO_BOARDID_E100HD) &&
                    (bt != BoardType.BOARDINFO_BOARDID_E400) &&
                    (bt != BoardType.BOARDINFO_BOARDID_MG3500_EVP) &&
                    (bt != BoardType.BOARDINFO_BOARDID_A200) &&
                    (bt != BoardType.BOARDINFO_BOARDID_A250) &&
                    (bt != BoardType.BOARDINFO_BOARDID_A130) &&
                    (bt != BoardType.BOARDINFO_BOARDID_A300) &&
                    (bt != BoardType.BOARDINFO_BOARDID_TVE110SD)
                    )
                {
                    return false;
                }
                return true;

            }
        }

        // Check to see if device is decoder family
        public static bool IsDecoderFamily
        {
            get
            {
                // Same negative test, over the decoder board ids.
                BoardType bt = BoardType;
                /* if not decoder device, return false */
                if (
                    (bt == BoardType.BOARDINFO_BOARDID_INVALID) ||
                    (bt != BoardType.BOARDINFO_BOARDID_R100) &&
                    (bt != BoardType.BOARDINFO_BOARDID_R200) &&
                    (bt != BoardType.BOARDINFO_BOARDID_R100S) &&
                    (bt != BoardType.BOARDINFO_BOARDID_R150) &&
                    (bt != BoardType.BOARDINFO_BOARDID_R102)
                    )
                {
                    return false;
                }
                return true;
            }
        }

        // Check to see if device is TVM/MPCX family
        public static bool IsTVMFamily
        {
            get
            {
                // Same negative test, with only two accepted board ids.
                BoardType bt = BoardType;
                /* if not TVE/MPCX device, return false */
                if (
                    (bt == BoardType.BOARDINFO_BOARDID_INVALID) ||
                    (bt != BoardType.BOARDINFO_BOARDID_TVM_ONBOARD) &&
                    (bt != BoardType.BOARDINFO_BOARDID_MPCX28)
                    )
                {
                    return false;
                }
                return true;
            }
        }

        public static bool IsIntevoFamily
        {
            get
            {
                // Written as a positive test, so only the three listed ids return true.
                BoardType bt = BoardType;
                if (bt != BoardType.BOARDINFO_BOARDID_INVALID)
                {
                    // Any of these three ids makes the device part of the family.
                    if ((bt == BoardType.BOARDINFO_BOARDID_INTEVO_ADV) ||
                        (bt == BoardType.BOARDINFO_BOARDID_INTEVO_CMP) ||
                        (bt == BoardType.BOARDINFO_BOARDID_INTEVO_MINI))
                        return true;
                }
                return false;
            }
        }

        /*!
         * \brief Update the attribute configuration from the server
         * \param data The XML of the XDC file returned from the servier
         */
        public static Dictionary<string, IonAPIAttribute> UpdateConfiguration(XDocument data)
        {
            // ------ FROM SERVER ------
            Dictionary<string, IonAPIAttribute> altered = new Dictionary<string, IonAPIAttribute>();

            // Both passes run under one lock, so readers never see a half-applied update. The data
            // is merged: keys not present in this document keep their old entries. The returned
            // dictionary holds only the entries parsed in this call.
            lock (s_LockObject)
            {
                // system level attributes
                foreach (IonAPIAttribute attribute in data.Descendants("attribute")
                                    .Where(attribute => attribute.Parent.Parent.Name == "component" && attribute.Parent.Parent.Parent.Name != "component" && 
                                                        (((attribute.Attribute("stat") != null) && (attribute.Attribute("stat").Value != "unknown")) || ((attribute.Attribute("stat") == null))))
                                    .Select(attribute => new IonAPIAttribute()
                {
                    ComponentName = attribute.Parent.Parent.Attribute("name").Value,
                    Name = attribute.Parent.Parent.Attribute("name").Value + "." + attribute.Attribute("name").Value,
                    Value = attribute.Value,
                    PossibleVals = (string)attribute.Attribute("possiblevalues"),
                    PossibleValSeparator = (string)attribute.Attribute("possiblevalueseparator"),
                    MeasuringUnit  = (string)attribute.Attribute("measuringunit")
                }
                                  )) 
                {
                    // The same new object goes into both dictionaries. An existing entry is
                    // replaced by a new object rather than updated, so a reference obtained
                    // earlier from Attribute keeps the old value.
                    altered[attribute.Name] = attribute;
                    s_Attributes[attribute.Name] = attribute;
                    // Records the top-level component name so HasComponent and ComponentNames can
                    // find it.
                    s_ComponentNames[attribute.ComponentName] = attribute.ComponentName;
                }

                // component level attributes
                foreach (IonAPIAttribute attribute in data.Descendants("attribute").Where(attribute => attribute.Parent.Parent.Name == "component" && attribute.Parent.Parent.Parent.Name == "component" &&
                                        (((attribute.Attribute("stat") != null) && (attribute.Attribute("stat").Value != "unknown")) || ((attribute.Attribute("stat") == null)))).Select(attribute =>
                {
                    // Nested layout: attribute inside a wrapper inside an inner component inside
                    // an outer component. For outer "cam", inner "port" and attribute "x", this
                    // yields ComponentName "cam.port" and Name "cam.port.x".
                    var a = new IonAPIAttribute();
                    a.ComponentName = attribute.Parent.Parent.Parent.Attribute("name").Value + "." + attribute.Parent.Parent.Attribute("name").Value;
                    a.Name = attribute.Parent.Parent.Parent.Attribute("name").Value + "." + attribute.Parent.Parent.Attribute("name").Value + "." + attribute.Attribute("name").Value;
                    a.Value = attribute.Value;
                    a.PossibleVals = (string)attribute.Attribute("possiblevalues");
                    a.PossibleValSeparator = (string)attribute.Attribute("possiblevalueseparator");
                    a.MeasuringUnit = (string)attribute.Attribute("measuringunit");
                    return a;
                })) 
                {
                    // Later entries with the same full name overwrite earlier ones, so the last
                    // occurrence in document order wins.
                    s_Attributes[attribute.Name] = attribute;
                    altered[attribute.Name] = attribute;
                    // Stores the composite "outer.inner" name, which is the form
                    // HasComponent(component, sub) and SubComponentNames look up.
                    s_ComponentNames[attribute.ComponentName] = attribute.ComponentName;
                }
            }

            // The caller gets a private dictionary and can enumerate it without holding
            // s_LockObject.
            return altered;
        }

        //! \brief Clears the current configuration
        public static void Clear()
        {
            // Only attributes and component names are cleared. Discovery data, the ptz and imaging
            // maps and LicOptions are kept.
            lock (s_LockObject)
            {
                s_Attributes.Clear();
                s_ComponentNames.Clear();
            }
        }
        
        //! \brief Check to see is a component has been retrieved
        public static bool IsComponentRetreived(string componentName, bool isWildcard)
        {
            // An empty name or one made only of dots leaves the split empty, and subcomponent[0]
            // then throws an IndexOutOfRangeException.
            string[] subcomponent = componentName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            string[] arraycomponent = subcomponent[0].Split(new char[] { '_' });

            String retrievedPrefix = arraycomponent[0];
            String subComponentname = null;

            // For example, "stream_2" is looked up in the schema as "stream_[index]", while
            // "cam:*" is looked up as "cam".
            if (arraycomponent.Length > 1)
            {
                //Made for subscription cases
                retrievedPrefix = arraycomponent[0] + "_[index]";
            }
            else if(retrievedPrefix.EndsWith(":*",StringComparison.OrdinalIgnoreCase))
            {
                retrievedPrefix = retrievedPrefix.Substring(0, retrievedPrefix.Length - 2);
            }

            // A sub-component is taken only from names with three or more parts. "a.b.c" gives
            // sub-component "b", while the second part of "a.b" is ignored.
            if (subcomponent.Length > 2)
            {
                subComponentname = subcomponent[1];
            }

            List<string> attributes = null;            

            if (String.IsNullOrEmpty(subComponentname)) 
            {
                attributes = IonAPISchemaConfiguration.GetAttributesFromComponent(retrievedPrefix);
            }
            else
            {
                attributes = IonAPISchemaConfiguration.GetAttributesFromComponent(retrievedPrefix, subComponentname);
            }

            // A component the schema lists no attributes for is never reported as retrieved.
            if (attributes.Count == 0) return false;

            string completeName;
            if (String.IsNullOrEmpty(subComponentname))
            {
                // The original first part is kept, including any "*" or index, so
                // AttributeWildcard can still expand a wildcard such as "cam:*".
                completeName = string.Format("{0}", subcomponent[0]);
            }
            else
            {
                completeName = string.Format("{0}.{1}", subcomponent[0], subComponentname);
            }

            // Counts the schema attributes that have no matching key in the current configuration.
            Int32 errors = 0;
            foreach (string attribute in attributes)
            {
                if (IonAPIConfiguration.AttributeWildcard(string.Format("{0}.{1}", completeName, attribute)) == null)
                {
                    errors++;
                }
            }
            // Up to half may be missing, using integer division. For 5 attributes, 5 / 2 = 2, so 2
            // misses still return true and 3 return false; for a single attribute, any miss
            // returns false.
            if (errors > (attributes.Count / 2))
            {
                return false;
            }

            return true;
        }

        //! \brief Check to see is a component has been retrieved
        public static bool IsComponentRetreived(string componentName, bool isWildcard, IonAPIConstants.SECURITY_ROLE accessLevel)
        {
            // Parses the name exactly like the overload above, but the schema list is filtered by
            // accessLevel and the check is strict.
            string[] subcomponent = componentName.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            string[] arraycomponent = subcomponent[0].Split(new char[] { '_' });

            String retrievedPrefix = arraycomponent[0];
            String subComponentname = null;

            if (arraycomponent.Length > 1)
            {
                //Made for subscription cases
                retrievedPrefix = arraycomponent[0] + "_[index]";
            }
            else if(retrievedPrefix.EndsWith(":*",StringComparison.OrdinalIgnoreCase))
            {
                retrievedPrefix = retrievedPrefix.Substring(0, retrievedPrefix.Length - 2);
            }

            if (subcomponent.Length > 2)
            {
                subComponentname = subcomponent[1];
            }

            List<string> attributes = null;            

            if (String.IsNullOrEmpty(subComponentname))
            {
                // Only attributes visible at the given access level are required.
                attributes = IonAPISchemaConfiguration.GetAttributesFromComponent(retrievedPrefix, accessLevel);
            }
            else
            {
                attributes = IonAPISchemaConfiguration.GetAttributesFromComponent(retrievedPrefix, subComponentname, accessLevel);
            }

            // An empty filtered list counts as not retrieved, the same as in the overload above.
            if (attributes.Count == 0) return false;

            // Strict check: the first attribute with no match ends the loop with false.
            foreach (string attribute in attributes)
            {
                if (String.IsNullOrEmpty(subComponentname))
                {
                    if (IonAPIConfiguration.AttributeWildcard(string.Format("{0}.{1}", subcomponent[0], attribute)) == null)
                    {
                        return false;
                    }
                }
                else
                {
                    if (IonAPIConfiguration.AttributeWildcard(string.Format("{0}.{1}.{2}", subcomponent[0], subComponentname, attribute)) == null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        //! \brief Check to see if an attribute has been retrieved
        public static bool IsComponentAttributeRetreived(string componentAttributeName, bool isWildcard)
        {
            // In wildcard mode, '*' in the name can match numeric indexes through a regular
            // expression. Otherwise the name must equal a stored key exactly.
            if (isWildcard)
            {
                return IonAPIConfiguration.AttributeWildcard(componentAttributeName) != null;
            }
            else
            {
                return IonAPIConfiguration.Attribute(componentAttributeName) != null;
            }
        }

        //! \brief Checks to see if a component is present
        public static bool HasComponent(string componentName)
        {
            // Exact match on a top-level name, or on an "outer.inner" name if the caller passes
            // one.
            lock (s_LockObject)
            {
                return s_ComponentNames.ContainsKey(componentName);
            }
        }

        //! \brief Checks to see if a component is present
        public static bool HasComponent(string componentName, string subcomponentName)
        {
            lock (s_LockObject)
            {
                // Builds the composite key in the same form that the nested pass of
                // UpdateConfiguration stores.
                return s_ComponentNames.ContainsKey(componentName + "." + subcomponentName);
            }
        }

        //! \brief Returns the component names matching the given name
        public static string[] ComponentNames(string componentName, bool isWildcard)
        {
            lock (s_LockObject)
            {
                if (isWildcard)
                {
                    // Wildcard mode is a prefix match restricted to names with no '.', so it
                    // returns only top-level components. For example, "cam" matches "cam:0" and
                    // "camera" but not "cam.port".
                    return s_ComponentNames.Keys.Where(component => (component.StartsWith(componentName) && component.IndexOf('.') == -1)).Distinct().ToArray();
                }
                else
                {
                    // Exact mode returns either a one-element array or an empty one.
                    return s_ComponentNames.Keys.Where(component => component == componentName).Distinct().ToArray();
                }
            }
        }

        //! \brief Returns the sub component names matching the given names
        public static string[] SubComponentNames(string componentName, string subComponentName, bool isWildcard)
        {
            // Either name being null returns null rather than an empty array, so callers must
            // check for null.
            if (componentName != null && subComponentName != null)
            {
                string keyName = componentName + "." + subComponentName;

                //Added for snapshot of dictionary while itterating.
                lock (s_LockObject)
                {
                    if (isWildcard)
                    {
                        // Prefix match on "outer.inner". For example, "cam.port" also matches
                        // "cam.port1".
                        return s_ComponentNames.Keys.Where(component => component.StartsWith(keyName)).Select(component => component).ToArray();
                    }
                    else
                    {
                        return s_ComponentNames.Keys.Where(component => component == keyName).Select(component => component).ToArray();
                    }
                }
            }

            return null;
        }

        //! \brief Returns an attribute if it exists in the current configuration or null if it does not exists
        public static IonAPIAttribute AttributeWildcard(string attributeName)
        {
            // Any exception, including one from a malformed pattern or a name without '.', is
            // caught below and turned into null.
            try
            {
                IonAPIAttribute returnValue = null;

                // check for wildcards
                String expr = "^" + attributeName.Replace("*:*", "([0-9]+|[0-9]+[:][0-9]+)") + "$";
                // The inserted pattern contains no '*', so this second Replace touches only
                // asterisks left over from the name. For example, "cam:*.x" becomes
                // "^cam:([0-9]+|[0-9]+[:][0-9]+).x$".
                expr = expr.Replace("*", "([0-9]+|[0-9]+[:][0-9]+)"); // recognizes 1:0 or 0:0 format as well

                lock (s_LockObject)
                {
                    foreach (string key in s_Attributes.Keys)
                    {
                        if (Regex.IsMatch(key, expr))
                        {
                            // The first key that matches, in dictionary enumeration order,
                            // supplies the metadata. The result is a new object that carries the
                            // requested name, possibly with wildcards, and an empty Value, not the
                            // stored value.
                            returnValue = new IonAPIAttribute();
                            // A name without '.' gives IndexOf of -1, so Substring throws and the
                            // catch returns null.
                            returnValue.ComponentName = attributeName.Substring(0, attributeName.IndexOf('.'));
                            returnValue.Name = attributeName;
                            returnValue.Value = string.Empty;
                            returnValue.MeasuringUnit = s_Attributes[key].MeasuringUnit;
                            returnValue.PossibleVals = s_Attributes[key].PossibleVals;
                            returnValue.PossibleValSeparator = s_Attributes[key].PossibleValSeparator;
                            break;
                        }
                    }
                }

                // Null means no stored key matched the pattern.
                return returnValue;
            }
            catch (Exception e) { return null; }
        }
        
        //! \brief Returns an attribute if it exists in the current configuration or null if it does not exists
        public static IonAPIAttribute Attribute(string attributeName)
        {
            IonAPIAttribute returnValue = null;

            try
            {
                lock (s_LockObject)
                {
                    // Returns the stored object itself, so changing it changes the configuration.
                    // A null name makes ContainsKey throw, and the catch returns null.
                    returnValue = s_Attributes.ContainsKey(attributeName) ? s_Attributes[attributeName] : null;
                }
                return returnValue;
            }
            catch (Exception e) { return returnValue; }
        }

        //! \brief Adds or updates an attribute to the static configuration
        public static void AddAttribute(string attributeName, string value)
        {
            // An existing entry keeps its metadata and FromServer flag; only Value changes.
            lock (s_LockObject)
            {
                if (s_Attributes.ContainsKey(attributeName))
                {
                    s_Attributes[attributeName].Value = value;
                }
                else
                {
                    // New local entries are marked FromServer = false. They are not added to
                    // s_ComponentNames, so HasComponent stays false for a component known only
                    // through this method. A name without '.' makes Substring throw.
                    s_Attributes[attributeName] = new IonAPIAttribute()
                           {
                               ComponentName = attributeName.Substring(0, attributeName.IndexOf('.')),
                               Name = attributeName,
                               FromServer = false,
                               Value = value
                           };
                }
            }
        }

        //! \brief Checks to see if a component exists
        public static bool IsComponentExist(string component)
        {
            lock (s_LockObject)
            {
                // Exact lookup, the same test as HasComponent.
                if (s_ComponentNames.ContainsKey(component))
                {
                    return true;
                }
            }
            return false;
        }

        //! \brief Checks to see if a sub component exists
        public static bool IsComponentExist(string component, string subcomponentName)
        {
            lock (s_LockObject)
            {
                // Composite "component.sub" lookup, matching the nested names stored by
                // UpdateConfiguration.
                return s_ComponentNames.ContainsKey(component + "." + subcomponentName);
            }
        }

        /// <summary>
        /// The argument is a full attribute key in s_Attributes. An unknown key is ignored rather
        /// than added, unlike AddAttribute.
        /// </summary>
        public static void UpdateComponentValue(string component, string value)
        {
            lock (s_LockObject)
            {
                if (s_Attributes.ContainsKey(component))
                {
                    s_Attributes[component].Value = value;
                }
            }
        }

        //! \brief This will romove components which matches a board id on UnSubscribe
        public static void RemoveComponentsForBoard(int boardId)
        {
            // The filter must not be followed by another digit. For example, board 5 builds the
            // filter ":5", which does not match keys containing ":50".
            string filter = ":" + boardId.ToString();
            // The filter can appear anywhere in a key, so for board 5, "x:5" and "x:5:1" are
            // removed while "x:15" and "x:50" are kept.
            string pattern = Regex.Escape(filter) + "(?![0-9])";
            try
            {
                lock (s_LockObject)
                {
                    // The matching keys are copied with ToArray before removing, because removing
                    // from a Dictionary while enumerating its Keys throws an
                    // InvalidOperationException.
                    foreach (string key in s_Attributes.Keys.Where(i => Regex.IsMatch(i, pattern)).ToArray()) s_Attributes.Remove(key);

                    foreach (string key in s_ComponentNames.Keys.Where(i => Regex.IsMatch(i, pattern)).ToArray()) s_ComponentNames.Remove(key);
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user in a message box instead of being passed to the
                // caller.
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Plain substring match anywhere in the key. For example, "cam" also removes "camera.x"
        /// and "webcam.y".
        /// </summary>
        public static void RemoveComponents(string component)
        {
            try
            {
                lock (s_LockObject)
                {
                    // Keys are copied with ToArray before removal, for the same reason as in
                    // RemoveComponentsForBoard.
                    foreach (string key in s_Attributes.Keys.Where(i => i.Contains(component)).ToArray()) s_Attributes.Remove(key);

                    foreach (string key in s_ComponentNames.Keys.Where(i => i.Contains(component)).ToArray()) s_ComponentNames.Remove(key);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }

        /// <summary>
        /// Writes every known component name, comma-separated, as one log line.
        /// </summary>
        public static void DumpComponents()
        {
            lock (s_LockObject)
            {
                // The lock is held while the names are joined, so no update can change the set
                // during the snapshot.
                App.Log(string.Join(", ",(s_ComponentNames.Keys.Select(l => l).ToArray())));
            }
        }
        /// <summary>
        /// Keyed by the source attribute from the discovery data. Only SetDiscoveryData writes
        /// these four maps, and Clear does not empty them.
        /// </summary>
        private static Dictionary<string, PtzFeatures> s_PtzFeatures = new Dictionary<string, PtzFeatures>();
        /// <summary>
        /// Ptz move options per source, read by IsPtzMoveOptionsDefined with an exact source match.
        /// </summary>
        private static Dictionary<string, PtzMoveOptions> s_PtzMoveOptions = new Dictionary<string, PtzMoveOptions>();
        /// <summary>
        /// Imaging features per "port:subport" source, read by IsImagingFeatureDefined after the
        /// ":0" default is applied.
        /// </summary>
        private static Dictionary<string, ImagingFeatures> s_ImagingFeatures = new Dictionary<string, ImagingFeatures>();
        /// <summary>
        /// Imaging move options per source, built from the same token scheme as the imaging
        /// features.
        /// </summary>
        private static Dictionary<string, ImagingMoveOptions> s_ImagingMoveOptions = new Dictionary<string, ImagingMoveOptions>(); 

    }
}
