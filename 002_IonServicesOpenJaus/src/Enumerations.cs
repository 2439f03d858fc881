/*
 * Declares the shared value types for the service. These cover camera, exposure, zoom, focus,
 * audio and illuminator settings, the JAUS operating modes, and the command and target identifiers
 * used over the bridge. Several [Flags] enums pair with a single-value enum: the mask lists what
 * hardware supports, and the plain enum holds one selection.
 */
namespace Ion.Services.OpenJaus
{
	using System;

	public enum CameraMode
	{
		Color = 0,
		GrayScale = 1,
		Infrared = 2,
		LowLight = 3,
	}

	/// <summary>
	/// Each bit is 1 shifted left by the matching CameraMode value; for example, LowLight 3 gives
	/// 0x08.
	/// </summary>
	[Flags]
	public enum SupportedCameraModes
	{
		None = 0,
		Color = 0x01,
		GrayScale = 0x02,
		Infrared = 0x04,
		LowLight = 0x08,
	}

	public enum ExposureMode
	{
		Auto = 0,
		ShutterPriority = 1,
		IrisPriority = 2,
	}

	/// <summary>
	/// Values are explicit codes rather than a sequence, so integer casts depend on these exact
	/// numbers.
	/// </summary>
	public enum IonResolution
	{
		CIF = 0x02,	// 352x288
		CIF4 = 0x03,	// 704x576
		VGA = 0x07,	// 640x480
		HD720 = 0x1B,	// 1280x720
		HD1080 = 0x1C,	// 1920x1080
	}

	/// <summary>
	/// The numbering has gaps (0, 2, 4), so a value cast from an integer such as 1 matches no named
	/// member.
	/// </summary>
	public enum IonEncodingProfile
	{
		BASELINE = 0,
		MAIN = 2,
		HIGH = 4,
	}

	public struct IonCriticalLog
	{
		public uint LogTime;
		public string Message;
	}

	public enum IonAudioFormat
	{
		PCM = 0,	// Uncomressed
	}

	public enum IlluminatorMode
	{
		Manual = 0,
		Auto = 1
	}

	public enum IlluminatorType
	{
		FloodLed = 0,
		FloodLaser = 1,
		Spot = 2,
	}

	/// <summary>
	/// Bits can be combined to name several illuminator fields at once.
	/// </summary>
	[Flags]
	public enum IlluminatorCfgFlag : uint
	{
		None                    = 0,
		Type                    = 0x00000001,
		Mode                    = 0x00000002,
		Brightness              = 0x00000004,
		BeamWidthEnabled        = 0x00000008,
		BeamWidth               = 0x00000010,
		MaxBeamWidth            = 0x00000020,
		AssociatedVideoInputId  = 0x00000040,    // which camera this illuminator is lighting up
		/// <summary>
		/// All sets every bit of the uint, including bits above the named ones, so it tests true
		/// against any named flag.
		/// </summary>
		All                     = 0xFFFFFFFF,
	}

	/// <summary>
	/// The configuration stores these names as strings, so member names matter as well as values.
	/// </summary>
	public enum JausMode
	{
		iopseparate = 0,
		iopmerge = 1,
		aeodrs = 2,
	}

	/// <summary>
	/// Only DebugLog is numbered; each later member is one more than the previous one, so inserting
	/// a member shifts every command after it.
	/// </summary>
	public enum BridgeCmd
	{
		DebugLog = 1,			// GUI->Hal->IOP
		DetectHardwarePresence,	// IOP->Hal OR IOP->GUI
		DetectHardwarePresenceComplete,	// GUI->IOP
		GetConfig,				// GUI->Hal, IOP->Hal
		SetConfig,				// GUI->Hal, IOP->Hal
		ConfigUpdated,			// Hal->GUI, Hal->IOP
		CriticalLog,            // Hal->IOP
		ResourceUsage,          // Hal->IOP
		RenderUselessRequest,		// IOP->Hal
		RenderUselessResult,		// Hal->IOP
		RunBuiltInTest,
		BuiltInTestResult,
		LogsActive,				// GUI->IOP, IOP->HAL
		InitializationComplete,	// ALL (except HAL)
		SystemReboot,			// IOP,GUI->HAL
		PtzMoveTimeout,			// Hal->IOP
		SubsystemStatus,		// IOP->Hal, Hal->GUI
	}

	/// <summary>
	/// ALL is 0 and the rest count up implicitly, so LAST's value equals the number of members
	/// declared before it.
	/// </summary>
	public enum BridgeTarget
	{
		ALL = 0,

		// System Information 
		System_SerialNumber,
		System_ConfigurationFile,
		System_JausMode,
		System_IdCode,
		// Illuminator Test Parameters  
		Illuminator_HardwarePresent,
		Illuminator_IsAlive,
		Illuminator_Type,
		Illuminator_Mode,
		Illuminator_Brightness,
		Illuminator_BeamWidthEnabled,
		Illuminator_BeamWidth,
		Illuminator_MaxBeamWidth,
		Illuminator_AssociatedVideoInputId,

		// Pan Tilt Test Parameters
		PanTilt_HardwarePresent,
		PanTilt_PanIsAlive,
		PanTilt_TiltIsAlive,
		PanTilt_PanStatus,
		PanTilt_TiltStatus,
		PanTilt_PanPosition,
		PanTilt_TiltPosition,
		PanTilt_PanVelocity,
		PanTilt_TiltVelocity,
		PanTilt_MaxMotionProfile,
		PanTilt_MotionProfile,
		PanTilt_PanVersion,
        PanTilt_TiltVersion,
		
			
		// Video Test Parameters
		Video_HardwarePresent,
		Video_IsAlive,
		Video_LiveVideo,
		Video_InputEnabled,
		Video_EncoderEnabled,
		Video_Resolution,
		Video_Bitrate,
		Video_Framerate,
		Video_EncodingProfile,
		Video_ZoomLevel,
		Video_AutoFocusEnabled,
		Video_FocusLevel,
		Video_AutoIrisEnabled,
		Video_IrisLevel,
		Video_SupportedExposureMode,
		Video_ExposureMode,
		Video_ShutterSpeed,
		Video_P2PEnabled,
		Video_P2PDestAddr,
		Video_P2PDestPort,

		Video_CameraModeSupport,
		Video_CameraMode,
		Video_SupportedZoomMode,
		Video_ZoomMode,
		Video_SupportedFocusMode,

		// Microphone Test Parameters
		Microphone_HardwarePresent,
		Microphone_AudioFormat,
		
		// Speaker Test Parameters
		Speaker_HardwarePresent,
		Speaker_AudioFormat,

		// Built-in Test
		BuiltIntest_Illuminator,
		BuiltIntest_IlluminatorResult,

		BuiltIntest_PanTilt,
		BuiltIntest_PanTiltResult,

		BuiltIntest_Video,
		BuiltIntest_VideoResult,

		BuiltIntest_Microphone,
		BuiltIntest_MicrophoneResult,

		BuiltIntest_Speaker,
		BuiltIntest_SpeakerResult,

		LAST,
	}

	/// <summary>
	/// AnalogOnly, Mixed and DigitalOnly are 1 shifted left by the ZoomMode value minus one; for
	/// example, Digital 3 gives 0x04.
	/// </summary>
	[Flags]
	public enum AvailableZoomModes
	{
		None = 0x00,
		AnalogOnly = 0x01,	// Analog zoom only
		Mixed = 0x02,	// Analog and Digital zoom levels
		DigitalOnly = 0x04,	// Digital zoom only
	}

	public enum ZoomMode
	{
		Analog = 1,	// Analog zoom only
		Mixed = 2,	// Analog and Digital zoom levels
		Digital = 3,	// Digital zoom only
	}

	[Flags]
	public enum AvailableFocusModes
	{
		None = 0,
		Auto = 1,
		Manual = 2,
	}

	[Flags]
	public enum SupportedManualExposureModes
	{
		None								= 0x00,
		ShutterPrioritySupport				= 0x01,
		IrisPrioritySupport					= 0x02,
	}
}
