using Ion.Services.Analytics.Common;

namespace Ion.Services.Analytics.Rules
{
    /// <summary>
    /// Cell motion detector module of one video input.
    /// </summary>
    public class VideoCellMotionDetectorModule : IAnalyticModule
    {
        private string m_VideoInputId;

        public VideoCellMotionDetectorModule(string videoInputId)
        {
            m_VideoInputId = videoInputId;
        }
    }
}
