/*
 * Declares the program's numeric enumerations: board and OEM identifiers, firmware install codes
 * and steps, API call and result statuses, imaging capability bit sets, HTTP, authentication and
 * ordering choices. Every member has an explicit value, so each integer stays fixed whatever the
 * member order. Several enums carry the Flags attribute and are meant to be combined with bitwise
 * OR. Some put INVALID, Unknown, None or Idle at zero, so an unset field of that type reads as
 * that neutral member.
 */
using System;

namespace SilverIon
{
    /// <summary>
    /// High is 0, so an unset AnalogDirection reads as High.
    /// </summary>
    public enum AnalogDirection
    {
        High = 0,
        Low = 1,
    }

    /// <summary>
    /// Unknown is 3 rather than 0, so an unset AnalogType reads as Zoom, not Unknown.
    /// </summary>
    public enum AnalogType
    {
        Zoom = 0,
        Iris = 1,
        Focus = 2,
        Unknown = 3,
    }

    /// <summary>
    /// Assigned board IDs run contiguously from 0 to 65; the INVALID member is -1, outside that
    /// range, so it cannot collide with a real ID.
    /// </summary>
    public enum BoardType
    {
        BOARDINFO_BOARDID_INVALID = -1,
        BOARDINFO_BOARDID_E1600_OBSOLETE = 0,
        BOARDINFO_BOARDID_E200 = 1,
        BOARDINFO_BOARDID_E100 = 2,
        BOARDINFO_BOARDID_MG3500_EVP = 3,
        BOARDINFO_BOARDID_AVENC4 = 4,
        BOARDINFO_BOARDID_E3200 = 5,
        BOARDINFO_BOARDID_R100 = 6,
        BOARDINFO_BOARDID_ARCHIVER = 7,
        BOARDINFO_BOARDID_E400 = 8,
        BOARDINFO_BOARDID_E100HD = 9,
        BOARDINFO_BOARDID_CR10 = 10,
        BOARDINFO_BOARDID_ION_SERVER = 11,
        BOARDINFO_BOARDID_CR20 = 12,
        BOARDINFO_BOARDID_CR30 = 13,
        BOARDINFO_BOARDID_E100_MINI = 14,
        BOARDINFO_BOARDID_CR25 = 15,
        BOARDINFO_BOARDID_CR35 = 16,
        BOARDINFO_BOARDID_CR21 = 17,
        BOARDINFO_BOARDID_CR31 = 18,
        BOARDINFO_BOARDID_MPCX28 = 19,
        BOARDINFO_BOARDID_CR40 = 20,
        BOARDINFO_BOARDID_CR43 = 21,
        BOARDINFO_BOARDID_CR15 = 22,
        BOARDINFO_BOARDID_TVE110SD = 23,
        BOARDINFO_BOARDID_CR15L = 24,
        BOARDINFO_BOARDID_CR47 = 25,
        BOARDINFO_BOARDID_CR41 = 26,
        BOARDINFO_BOARDID_CR16T = 27,
        BOARDINFO_BOARDID_TVM_ONBOARD = 28,
        BOARDINFO_BOARDID_CONTROLSTATION = 29,
        BOARDINFO_BOARDID_E100_MINI_LOOK = 30,
        BOARDINFO_BOARDID_CR26 = 31,
        BOARDINFO_BOARDID_CR16Tv2 = 32,
        BOARDINFO_BOARDID_CR5_TWR4 = 33,
        BOARDINFO_BOARDID_CR5_1U4 = 34,
        BOARDINFO_BOARDID_CR5_2U8 = 35,
        BOARDINFO_BOARDID_CR5_2U12 = 36,
        BOARDINFO_BOARDID_CM100 = 37,
        BOARDINFO_BOARDID_CR22 = 38,
        BOARDINFO_BOARDID_CR27 = 39,
        BOARDINFO_BOARDID_A130 = 40,
        BOARDINFO_BOARDID_CR43v2 = 41,
        BOARDINFO_BOARDID_CR47v2 = 42,
        BOARDINFO_BOARDID_CR15S = 43,
        BOARDINFO_BOARDID_CR15Si7 = 44,
        BOARDINFO_BOARDID_TRACEB304TR = 45,
        BOARDINFO_BOARDID_R200 = 46,
        BOARDINFO_BOARDID_CR5x_TWR2 = 47,
        BOARDINFO_BOARDID_SKYVIEW_ULTRA = 48,
        BOARDINFO_BOARDID_CR41i3 = 49,
        BOARDINFO_BOARDID_A200 = 50,
        BOARDINFO_BOARDID_CR5x_TW4 = 51,
        BOARDINFO_BOARDID_CR16LS = 52,
        BOARDINFO_BOARDID_CIRRUS_SERVER = 53,
        BOARDINFO_BOARDID_CIRRUS_WORKSTATION = 54,
        BOARDINFO_BOARDID_R100S = 55,
        BOARDINFO_BOARDID_A300 = 56,
        BOARDINFO_BOARDID_A250 = 57,
        BOARDINFO_BOARDID_INTEVO_ADV = 58,
        BOARDINFO_BOARDID_INTEVO_CMP = 59,
        BOARDINFO_BOARDID_INTEVO_MINI = 60,
        BOARDINFO_BOARDID_R150 = 61,
        BOARDINFO_BOARDID_A300_DEVKIT = 62,
        BOARDINFO_BOARDID_CYDEVEX_DEVKIT = 63,
        BOARDINFO_BOARDID_R102 = 64,
        BOARDINFO_BOARDID_CYDEVEX = 65,
    }

    public enum DiaIoType
    {
        Input = 0,
        Output = 1,
    }

    /// <summary>
    /// unknown is 0 and therefore the default status.
    /// </summary>
    public enum DownloadStatus
    {
        unknown = 0,
        inprogress = 1,
        done = 2,
        failed = 3,
        cancelled = 4,
    }

    /// <summary>
    /// The sign of a code separates problems from progress. Negative values name errors or
    /// warnings, while zero and positive values name resumption, success or a reached milestone.
    /// Codes are banded by hundreds per stage: the 200s cover validation, the 300s file copy, the
    /// 400s the stability test and the 600s the slave install. Each stage has a negative band for
    /// its failures, and -700 has no positive counterpart. For example, -213 falls in the
    /// validation failure band, while 201 and 202 are passed validation checks before 203 marks it
    /// complete. The codes -1 to -3 stand outside the bands.
    /// </summary>
    internal enum FirmwareInstallCode
    {
        AlreadyInProgress = -1,
        MissingFirmware = -2,
        ServiceNotReady = -3,
        ValidationFailed = -200,
        ValidationXmlWarning = -201,
        ValidationXmlError = -202,
        ValidationFileLengthInvalid = -203,
        ValidationFileDamaged = -204,
        ValidationSignatureError = -205,
        ValidationArchivePathError = -206,
        ValidationArchiveAlreadyOpen = -207,
        ValidationArchiveWriteHeaderError = -208,
        ValidationArchiveAddFileError = -209,
        ValidationArchiveCreationError = -210,
        ValidationArchiveOpenError = -211,
        ValidationArchiveNotOpen = -212,
        ValidationFwExtractError = -213,
        ValidationFwDescReadError = -214,
        ValidationFwSignatureError = -215,
        ValidationBoardNameError = -216,
        ValidationBoardNameSupport = -217,
        ValidationBoardNameCurrent = -218,
        ValidationBoardVersionError = -219,
        ValidationBoardVersionMin = -220,
        ValidationBoardVersionMax = -221,
        ValidationBoardVersionCurrent = -222,
        ValidationFwVersionError = -223,
        ValidationFwVersionMin = -224,
        ValidationFwVersionMax = -225,
        ValidationFwVersionNew = -226,
        ValidationFwValidationError = -227,
        FileCopyFailed = -300,
        StabilityTestFailed = -400,
        SlaveInstallFailed = -600,
        LoggedUsersFailed = -700,
        ResumeUpdate = 0,
        UpdateSuccess = 1,
        UploadComplete = 100,
        ValidationStarted = 200,
        ValidationCompatibilityPassed = 201,
        ValidationRequirementPassed = 202,
        ValidationComplete = 203,
        FileCopyStarted = 300,
        FileCopyComplete = 301,
        StabilityTestStarted = 400,
        StabilityTestComplete = 401,
        SlaveInstallStarted = 600,
        SlaveInstallComplete = 601,
    }

    /// <summary>
    /// Idle is 0, so an unset step reads as Idle.
    /// </summary>
    public enum FirmwareInstallStep
    {
        Idle = 0,
        ValidateFirmware = 1,
        InstallFirmware = 2,
        TestStability = 3,
        Unavailable = 4,
    }

    /// <summary>
    /// Both status enums keep INVALID at 0, so a status that was never assigned is distinguishable
    /// from a real outcome.
    /// </summary>
    public enum ION_API_CALL_STATUS
    {
        INVALID = 0,
        COMPLETED = 1,
        CANCELLED = 2,
        ERROR = 3,
        IN_PROGRESS = 4,
    }

    public enum ION_API_RESULT_STATUS
    {
        INVALID = 0,
        OK = 1,
        FAIL = 2,
        DELAYED = 3,
    }

    /// <summary>
    /// Each feature is its own power of two, so a capability set is the OR of its members. For
    /// example, Zoom | Focus is 16 + 128 = 144. The long backing type is needed because
    /// OneshotWhiteBalance is 2^31 = 2147483648, one above int.MaxValue. Unknown is 0, so it means
    /// no bits set, and Enum.HasFlag(Unknown) returns true for any value.
    /// </summary>
    [Flags]
    public enum ImagingFeatures : long
    {
        Unknown = 0L,
        BacklightCompensation = 1L,
        Brightness = 2L,
        ColorSaturation = 4L,
        Contrast = 8L,
        Zoom = 16L,
        DigitalZoom = 32L,
        Exposure_Iris = 64L,
        Focus = 128L,
        ImageStabilization = 256L,
        IrCutFilter = 512L,
        Sharpness = 1024L,
        WideDynamicRange = 2048L,
        WhiteBalance = 4096L,
        Mirror = 8192L,
        Presets = 16384L,
        PrivacyZone = 32768L,
        Exposure_Shutter = 65536L,
        Text = 131072L,
        Reset = 262144L,
        ColorLut = 524288L,
        Defog = 1048576L,
        Gain = 2097152L,
        NoiseReduction = 4194304L,
        HighSensitivity = 8388608L,
        DigitalGain = 16777216L,
        Exposure_Bright = 33554432L,
        GainLimit = 67108864L,
        AutomaticGainLimit = 134217728L,
        AnalogGain = 268435456L,
        CoarseIntegTime = 536870912L,
        OneshotAutofocus = 1073741824L,
        OneshotWhiteBalance = 2147483648L,
    }

    /// <summary>
    /// Both is defined as 3, exactly Vertical | Horizontal.
    /// </summary>
    [Flags]
    public enum ImagingMirrorMode
    {
        None = 0,
        Vertical = 1,
        Horizontal = 2,
        Both = 3,
    }

    /// <summary>
    /// Each move option is a separate bit, from 1 to 512, so a supported set combines them. For
    /// example, ContinuousZoom | AbsoluteFocus is 1 + 16 = 17.
    /// </summary>
    [Flags]
    public enum ImagingMoveOptions
    {
        Unknown = 0,
        ContinuousZoom = 1,
        AbsoluteZoom = 2,
        RelativeZoom = 4,
        ContinuousFocus = 8,
        AbsoluteFocus = 16,
        RelativeFocus = 32,
        OneShotAutoFocus = 64,
        ContinuousIris = 128,
        AbsoluteIris = 256,
        AbsoluteShutter = 512,
    }

    /// <summary>
    /// The modes are bits rather than plain values, so one value can hold several modes at once.
    /// For example, Auto | Manual is 4 + 8 = 12.
    /// </summary>
    [Flags]
    public enum ImagingSettingMode
    {
        Unknown = 0,
        On = 1,
        Off = 2,
        Auto = 4,
        Manual = 8,
    }

    /// <summary>
    /// Get is 0, so it is the default method.
    /// </summary>
    public enum IonAPIHttpMethod
    {
        Get = 0,
        Post = 1,
    }

    /// <summary>
    /// ClientHttp is 0, so it is the default stack.
    /// </summary>
    public enum IonAPIHttpStack
    {
        ClientHttp = 0,
        BrowserHttp = 1,
    }

    /// <summary>
    /// Standard is 0, so it is the default method.
    /// </summary>
    public enum IonAuthenticationMethod
    {
        Standard = 0,
        TwoPassword = 1,
        TwoFactor = 2,
        DualLogin = 3,
    }

    /// <summary>
    /// Like BoardType, the INVALID member is -1, and assigned IDs run from 0 to 21.
    /// </summary>
    public enum OemId
    {
        BOARDINFO_OEMID_INVALID = -1,
        BOARDINFO_OEMID_ALTETIX = 0,
        BOARDINFO_OEMID_PELVERO = 1,
        BOARDINFO_MELTANEX = 2,
        BOARDINFO_OEMID_SOLRONIX = 3,
        BOARDINFO_OEMID_ALNOVEX = 4,
        BOARDINFO_OEMID_PELRERIA = 5,
        BOARDINFO_OEMID_RENTETOR = 6,
        BOARDINFO_OEMID_VALROLOR = 7,
        BOARDINFO_OEMID_VALROLOR_NORTHBROOK = 8,
        BOARDINFO_OEMID_CALVONIX = 9,
        BOARDINFO_OEMID_FENLANIA = 10,
        BOARDINFO_OEMID_VALNOLIA = 11,
        BOARDINFO_OEMID_TORTEREX = 12,
        BOARDINFO_OEMID_PELTEBEX = 13,
        BOARDINFO_OEMID_BRATETRA = 14,
        BOARDINFO_CALLEREX = 15,
        BOARDINFO_OEMID_ALTEVIO = 16,
        BOARDINFO_OEMID_VALLADEX = 17,
        BOARDINFO_OEMID_TELRIREX = 18,
        BOARDINFO_OEMID_ZALVITIX = 19,
        BOARDINFO_OEMID_CYTALIN = 20,
        BOARDINFO_OEMID_DIGITAL_ELECTRIC = 21,
    }

    /// <summary>
    /// NameTime is 0, so it is the default order.
    /// </summary>
    public enum OrderBy
    {
        NameTime = 0,
        NameReverseTime = 1,
    }
}
