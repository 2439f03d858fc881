using Ion.Services.Analytics.Common;

namespace Ion.Services.Analytics.Rules
{
    /// <summary>
    /// Cell motion detector rule of one video input.
    /// </summary>
    public class VideoCellMotionDetectorRule : IAnalyticRule
    {
        private string m_VideoInputId;

        public VideoCellMotionDetectorRule(string videoInputId)
        {
            m_VideoInputId = videoInputId;
        }
    }
}
