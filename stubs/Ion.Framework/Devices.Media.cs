// Stand-in for the Ion server's video and audio inputs and point-to-point connections (Ion.Services.Media,
// Ion.Services.Media.Common, Ion.Framework.Point_to_Point): plain devices that keep the values set on them,
// count the sensor resets they are asked for, and answer from them.
using System;
using System.Collections.Generic;
using Ion.Framework;
using Ion.Framework.Point_to_Point;
using Ion.Framework.Service;
using Ion.Services.Media.Common;

namespace Ion.Services.Media.Common
{
    public enum ExposureMode
    {
        None,
        ShutterSpeedPriority,
        IrisPriority,
    }

    [Flags]
    public enum VideoSensorAvailableZoomModes
    {
        None = 0,
        Analog = 0x01,
        Mixed = 0x02,
        Digital = 0x04,
    }

    [Flags]
    public enum VideoSensorAvailableFocusModes
    {
        None = 0,
        Auto = 0x01,
        Manual = 0x02,
    }

    public enum VideoSensorZoomMode
    {
        Analog = 1,
        Mixed = 2,
        Digital = 3,
    }

    public enum CameraImageType
    {
        Visible,
        Infrared,
    }

    public enum VideoSensorCommand
    {
        VSC_FOCUS_POSITION,
    }

    public enum VideoSensorDayNightMode
    {
        Day,
        Night,
    }

    [Flags]
    public enum ImagingFeatures
    {
        None = 0,
        FEATURE_MANUAL_SHUTTER = 0x01,
        FEATURE_MANUAL_IRIS = 0x02,
    }

    [Flags]
    public enum ImagingMoveOptions
    {
        None = 0,
        OPTION_DISCRETE_MOVE = 0x01,
        OPTION_CONTINUOUS_MOVE = 0x02,
    }

    public enum AudioCodecType
    {
        PCM,
        MP3,
        AAC,
    }
}

namespace Ion.Framework.Point_to_Point
{
    public enum P2PUpdateReason
    {
        P2P_CFG_UPDATED,
    }

    public interface IP2PMediaInputConnection
    {
        bool Enabled { get; set; }
        string DstAddress { get; set; }
        ushort DstPort { get; set; }
        string ComponentName { get; }
    }

    public class P2PConnection : IP2PMediaInputConnection
    {
        public P2PConnection(string componentName)
        {
            ComponentName = componentName;
        }

        public bool Enabled { get; set; }
        public string DstAddress { get; set; }
        public ushort DstPort { get; set; }
        public string ComponentName { get; private set; }
    }
}

namespace Ion.Services.Media
{
    public interface IVideoSource
    {
        string Resolution { get; set; }
        string Profile { get; set; }
        int BitRate { get; set; }
        double FrameRate { get; set; }
        bool Enabled { get; set; }
        string ComponentName { get; }
        void SetConfigToDestination(PropertyNameList properties);
    }

    public interface IVideoSensor
    {
        VideoSensorAvailableZoomModes AvailableZoomModes { get; }
        bool DigitalZoomEnable { get; set; }
        int ZoomLevel { get; }
        int PreciseZoom { get; set; }
        bool IsAlive { get; }
        string ComponentName { get; }
        VideoSensorAvailableFocusModes AvailableFocusModes { get; }
        bool CurrentAutoFocus { get; }
        int PreciseFocus { get; }
        CameraImageType CameraImageType { get; }
        ExposureMode AutomaticExposure { get; set; }
        int PreciseIris { get; set; }
        string ShutterSpeed { get; set; }
        string ShutterSpeedPossibleValues { get; }
        void Reset();
        void SetAutoFocus(bool enable);
        void GotoPosition(bool relative, Dictionary<VideoSensorCommand, int> settings);
        void SetConfigToDestination(PropertyNameList properties);
    }

    public interface IImagingFeatures
    {
        ImagingFeatures SupportedImagingFeatures { get; }
        ImagingMoveOptions SupportedImagingMoveOptions { get; }
    }

    public interface IVideoSensorDayNight
    {
        VideoSensorDayNightMode GetDayNightMode();
        void SetDayNightMode(VideoSensorDayNightMode mode);
    }

    /// <summary>What a video input is built of.</summary>
    public interface IVideoInputBase
    {
        IVideoSensor GetVideoSensor();
        IVideoSource GetVideoSource(int index);
        IP2PMediaInputConnection GetP2PConnection(string name);
    }

    public interface IVideoInput
    {
        IVideoInputBase Base { get; }
        uint CaptureCount { get; }
        bool Enabled { get; set; }
        string ComponentName { get; }
        void SetConfigToDestination(PropertyNameList properties);
    }

    public interface IVideoInputManager
    {
        IVideoInput GetVideoInput(string name);
        void UpdateP2PConnections(BoardInfoBoard board, P2PUpdateReason reason);
    }

    public interface IAudioInput
    {
        AudioCodecType Codec { get; set; }
    }

    public interface IAudioOutput
    {
        string Codec { get; set; }
    }

    public interface IAudioInputManager
    {
        IAudioInput GetAudioInput(string name);
    }

    public class VideoSource : IVideoSource
    {
        public VideoSource(string componentName)
        {
            ComponentName = componentName;
        }

        public string Resolution { get; set; }
        public string Profile { get; set; }
        public int BitRate { get; set; }
        public double FrameRate { get; set; }
        public bool Enabled { get; set; }
        public string ComponentName { get; private set; }

        public void SetConfigToDestination(PropertyNameList properties)
        {
        }
    }

    /// <summary>A video sensor; its zoom level and digital zoom are published as "&lt;sensor&gt;.currentzoomlevel"
    /// and "&lt;sensor&gt;.digitalzoomenable".</summary>
    public class VideoSensor : IVideoSensor, IImagingFeatures, IVideoSensorDayNight
    {
        public VideoSensor(string componentName)
        {
            ComponentName = componentName;
            ServiceManager.GetInstance().AddProperties(componentName, this);
        }

        public VideoSensorAvailableZoomModes AvailableZoomModes { get; set; }
        [Property(ComponentAttributeName = "#.digitalzoomenable")]
        public bool DigitalZoomEnable { get; set; }
        [Property(ComponentAttributeName = "#.currentzoomlevel")]
        public int ZoomLevel { get; set; }
        public int PreciseZoom { get; set; }
        public bool IsAlive { get; set; }
        public string ComponentName { get; private set; }
        public VideoSensorAvailableFocusModes AvailableFocusModes { get; set; }
        public bool CurrentAutoFocus { get; set; }
        public int PreciseFocus { get; set; }
        public CameraImageType CameraImageType { get; set; }
        public ExposureMode AutomaticExposure { get; set; }
        public int PreciseIris { get; set; }
        public string ShutterSpeed { get; set; }
        public string ShutterSpeedPossibleValues { get; set; }
        public ImagingFeatures SupportedImagingFeatures { get; set; }
        public ImagingMoveOptions SupportedImagingMoveOptions { get; set; }
        public VideoSensorDayNightMode DayNightMode { get; set; }
        public int Resets { get; private set; }

        public void Reset()
        {
            Resets++;
        }

        public void SetAutoFocus(bool enable)
        {
            CurrentAutoFocus = enable;
        }

        public void GotoPosition(bool relative, Dictionary<VideoSensorCommand, int> settings)
        {
            int focus;
            if (settings.TryGetValue(VideoSensorCommand.VSC_FOCUS_POSITION, out focus))
            {
                PreciseFocus = focus;
            }
        }

        public VideoSensorDayNightMode GetDayNightMode()
        {
            return DayNightMode;
        }

        public void SetDayNightMode(VideoSensorDayNightMode mode)
        {
            DayNightMode = mode;
        }

        public void SetConfigToDestination(PropertyNameList properties)
        {
        }
    }

    public class VideoInput : IVideoInput, IVideoInputBase
    {
        public VideoInput(string componentName)
        {
            ComponentName = componentName;
        }

        public VideoSensor Sensor { get; set; }
        public VideoSource Source { get; set; }
        public P2PConnection P2P { get; set; }
        public uint CaptureCount { get; set; }
        public bool Enabled { get; set; }
        public string ComponentName { get; private set; }

        public IVideoInputBase Base
        {
            get { return this; }
        }

        public IVideoSensor GetVideoSensor()
        {
            return Sensor;
        }

        public IVideoSource GetVideoSource(int index)
        {
            return index == 1 ? Source : null;
        }

        public IP2PMediaInputConnection GetP2PConnection(string name)
        {
            return P2P != null && P2P.ComponentName == name ? P2P : null;
        }

        public void SetConfigToDestination(PropertyNameList properties)
        {
        }
    }

    /// <summary>The video input manager, registered as "VideoInputManagerService".</summary>
    public class VideoInputManager : IVideoInputManager
    {
        public readonly Dictionary<string, VideoInput> Inputs = new Dictionary<string, VideoInput>();
        public int P2PUpdates { get; private set; }

        public IVideoInput GetVideoInput(string name)
        {
            VideoInput input;
            return Inputs.TryGetValue(name, out input) ? input : null;
        }

        public void UpdateP2PConnections(BoardInfoBoard board, P2PUpdateReason reason)
        {
            P2PUpdates++;
        }
    }

    public class AudioInput : IAudioInput
    {
        public AudioCodecType Codec { get; set; }
    }

    /// <summary>The audio input manager, registered as "AudioInputManagerService".</summary>
    public class AudioInputManager : IAudioInputManager
    {
        public readonly Dictionary<string, AudioInput> Inputs = new Dictionary<string, AudioInput>();

        public IAudioInput GetAudioInput(string name)
        {
            AudioInput input;
            return Inputs.TryGetValue(name, out input) ? input : null;
        }
    }
}
