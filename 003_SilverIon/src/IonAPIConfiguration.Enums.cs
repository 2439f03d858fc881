// Second copy, out of the build: the BoardType, ProductId and OemId enums that IonAPIConfiguration.cs held at the
// first commit. Their numbering differs from the built copies in Enums.cs and ProductId.g.cs, which the code uses.

namespace SilverIon
{
    //! Enum that defines all the unique board ids
    public enum BoardType
    {
        /// <summary>
        /// Zero is the default value of a BoardType field or of default(BoardType), so an unset
        /// board id reads as this member.
        /// </summary>
        BOARDINFO_BOARDID_INVALID               = 0x0,
        /// <summary>
        /// The trailing decimal on each line is the same number as its hex value; for example
        /// 0x7269 is 29289.
        /// </summary>
        BOARDINFO_BOARDID_SABAHILL_CEVA1        = 0x7269,   // 29289  
        BOARDINFO_BOARDID_SABAHILL_CEVA2        = 0x726A,   // 29290
        BOARDINFO_BOARDID_SABAHILL_2CEVA2       = 0x726B,   // 29291
        BOARDINFO_BOARDID_SABAHILL_CEVA1R       = 0x726C,   // 29292
        /// <summary>
        /// Members are not listed in numeric order. Each carries an explicit value, so reordering
        /// the lines does not change any number.
        /// </summary>
        BOARDINFO_BOARDID_NAMAKALE              = 0x7272,   // 29298
        BOARDINFO_BOARDID_BITLIS_SINGLE         = 0x7270,   // 29296
        BOARDINFO_BOARDID_BITLIS_DUAL           = 0x7271,   // 29297
        BOARDINFO_BOARDID_AFYON_EVP             = 0x7282,   // 29314
        BOARDINFO_BOARDID_AFYON_EVP_R           = 0x7283,   // 29315

        /// <summary>
        /// The underlying type is int, so every hex value here fits without overflow.
        /// </summary>
        BOARDINFO_BOARDID_CR10                  = 0xC10,    // 3088
        BOARDINFO_BOARDID_CR15                  = 0x725A,   // 29274
        BOARDINFO_BOARDID_CR15L                 = 0x7259,   // 29273
        BOARDINFO_BOARDID_CR15S                 = 0x726E,   // 29294
        BOARDINFO_BOARDID_CR15Si7               = 0x76A2,   // 30370
        BOARDINFO_BOARDID_CR16T                 = 0x72AB,   // 29355
        BOARDINFO_BOARDID_CR16Tv2               = 0x7599,   // 30105
        BOARDINFO_BOARDID_CR31                  = 0x7279,   // 29305
        BOARDINFO_BOARDID_CR30                  = 0x7278,   // 29304
        BOARDINFO_BOARDID_CR35                  = 0x7286,   // 29318
        BOARDINFO_BOARDID_CR40                  = 0x72A8,   // 29352
        BOARDINFO_BOARDID_CR41                  = 0x727A,   // 29306
        BOARDINFO_BOARDID_CR41i3                = 0x767A,   // 30330 [Super lite CR41]
        BOARDINFO_BOARDID_CR5x_TW4              = 0x767B,   // 30331 [Super-lite 4 channel encoder only version of CR50]
        BOARDINFO_BOARDID_CR16LS                = 0x72AA,   // 29354
        BOARDINFO_BOARDID_CR43                  = 0x7276,   // 29302
        BOARDINFO_BOARDID_CR43v2                = 0x759A,   // 30106
        BOARDINFO_BOARDID_CR47                  = 0x727B,   // 29307
        BOARDINFO_BOARDID_CR47v2                = 0x759B,   // 30107
        BOARDINFO_BOARDID_CR5_1U4               = 0x7501,   // 29953
        BOARDINFO_BOARDID_CR5_2U12              = 0x752B,   // 30059
        BOARDINFO_BOARDID_CR5_2U8               = 0x752A,   // 30058
        BOARDINFO_BOARDID_CR50                  = 0x766B,   // 30315
        BOARDINFO_BOARDID_CR5_TWR4              = 0x7329,   // 29481
        BOARDINFO_BOARDID_CR5x_TWR2             = 0x7521,   // 30049
        BOARDINFO_BOARDID_SKYVIEW_ULTRA         = 0x72AC,   // 29356

        BOARDINFO_BOARDID_G20                   = 0x765C,   // 30300
        BOARDINFO_BOARDID_G90                   = 0x765D,   // 30301

        /// <summary>
        /// Two names share one value here. Converting that number back with ToString or
        /// Enum.GetName can return either name, and both names compare equal.
        /// </summary>
        BOARDINFO_BOARDID_E100_MINI_LOOK        = 0x7833,   // 30771
        BOARDINFO_BOARDID_E100_MINI             = 0x7833,   // 30771
        BOARDINFO_BOARDID_E100                  = 0x772A,   // 30506
        BOARDINFO_BOARDID_E100HD                = 0x772B,   // 30507
        BOARDINFO_BOARDID_MG3500_EVP            = 0x7718,   // 30488
        BOARDINFO_BOARDID_E400                  = 0x7719,   // 30489
        BOARDINFO_BOARDID_A200                  = 0x7754,   // 30548
        BOARDINFO_BOARDID_A250                  = 0x7755,   // 30549
        BOARDINFO_BOARDID_A130                  = 0x7756,   // 30550
        BOARDINFO_BOARDID_A300                  = 0x7757,   // 30551
        BOARDINFO_BOARDID_E100HD_SWITCHED       = 0x7758,   // 30552 [not yet supported]


        BOARDINFO_BOARDID_R100_LANC             = 0x7A12,   // 31250
        BOARDINFO_BOARDID_R200                  = 0x7B26,   // 31526
        BOARDINFO_BOARDID_R100                  = 0x7BD7,   // 31703
        BOARDINFO_BOARDID_R100S                 = 0x7BD8,   // 31704
        BOARDINFO_BOARDID_R150                  = 0x7BF4,   // 31732
        BOARDINFO_BOARDID_R102                  = 0x7BF5,   // 31733

        /// <summary>
        /// The missing spaces around the equals sign do not matter; the value is the same as if
        /// they were written in.
        /// </summary>
        BOARDINFO_BOARDID_TVM_ONBOARD           =0xBEEF,    // 48879
        BOARDINFO_BOARDID_MPCX28                =0x596F,    // 22895
        BOARDINFO_BOARDID_TVE110SD              =0x771A,    // 30490

        BOARDINFO_BOARDID_INTEVO_CMP            = 0x663C,   // 26172
        BOARDINFO_BOARDID_INTEVO_ADV            = 0x663D,   // 26173
        BOARDINFO_BOARDID_INTEVO_MINI           = 0x663E,	// 26174

        BOARDINFO_BOARDID_Vision                = 0x7606,	// 30214 Vision 
        /// <summary>
        /// The final member has no trailing comma, which C# allows in an enum.
        /// </summary>
        BOARDINFO_BOARDID_CIRRUS_SERVER         = 0x767D  	// 30333 Cirrus Server with no video inputs

    };

    //! Enum that defines all the unique product ids
    public enum ProductId
    {
        /// <summary>
        /// Zero is the default of an unset ProductId, so a missing product reads as this member.
        /// </summary>
        BOARDINFO_PRODUCTID_INVALID = 0x0,
        /// <summary>
        /// As with the board ids, each product id is explicit, so the declaration order carries no
        /// meaning.
        /// </summary>
        BOARDINFO_PRODUCTID_CIRRUS = 0xA7A,
        BOARDINFO_PRODUCTID_CIRRUS_SL = 0xA7B,
        BOARDINFO_PRODUCTID_CIRRUSLITE = 0xA7E,
        BOARDINFO_PRODUCTID_CIRRUS5X = 0xA82,
        BOARDINFO_PRODUCTID_CIRRUS5XSL  = 0xA83,
        BOARDINFO_PRODUCTID_IONENC = 0xEEE,
        BOARDINFO_PRODUCTID_IONOD = 0xDDD,
        BOARDINFO_PRODUCTID_IONDEC = 0xDDE,
        BOARDINFO_PRODUCTID_TVM = 0xBBB,
        BOARDINFO_PRODUCTID_E100 = 0x1E1,
        BOARDINFO_PRODUCTID_E200 = 0x2E2,
        BOARDINFO_PRODUCTID_E400 = 0x4E4,
        BOARDINFO_PRODUCTID_A200 = 0x1A1,
        BOARDINFO_PRODUCTID_A250 = 0x2A2,
        BOARDINFO_PRODUCTID_A300 = 0x3A3,
        /// <summary>
        /// 0x0A0 is written with a leading zero but is the same number as 0xA0.
        /// </summary>
        BOARDINFO_PRODUCTID_A130 = 0x0A0,
        BOARDINFO_PRODUCTID_A201 = 0x9A9,
        BOARDINFO_PRODUCTID_A251 = 0x8A8,
        BOARDINFO_PRODUCTID_R100 = 0xBBD,
        BOARDINFO_PRODUCTID_R102 = 0xBCD,
        BOARDINFO_PRODUCTID_R200 = 0xBCE,

        /// <summary>
        /// Last product member, with no trailing comma.
        /// </summary>
        BOARDINFO_PRODUCTID_INTEVO = 0xF0F
   };

    //! Enum that defines all the unique OEM ids
    public enum OemId
    {
        /// <summary>
        /// OemId has no zero member. default(OemId) is therefore a value with no name, for which
        /// Enum.IsDefined returns false and ToString gives the bare number "0".
        /// </summary>
        BOARDINFO_OEMID_MELVOTRO = 0x4564,
        /// <summary>
        /// These values are larger than the board and product ids but still fit in the int
        /// underlying type.
        /// </summary>
        BOARDINFO_OEMID_ALTETIX = 0x49444F,
        BOARDINFO_OEMID_JALDEZA = 0x415254,
        BOARDINFO_OEMID_STRATUS = 0x535452,
        BOARDINFO_OEMID_VALLERA = 0x58504E,
        BOARDINFO_OEMID_June = 0x4A554E,
        BOARDINFO_OEMID_DALBEREX = 0x4F4354
    };

}
