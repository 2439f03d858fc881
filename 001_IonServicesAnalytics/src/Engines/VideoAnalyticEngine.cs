using System;
using System.Collections.Generic;
using System.Linq;
using Ion.Framework;
using Ion.Framework.Core;
using Ion.Framework.CoreEx;
using Ion.Framework.Logging;
using Ion.Services.Analytics.Common;
using Ion.Services.Analytics.Rules;

namespace Ion.Services.Analytics.Engines
{
    /// <summary>
    /// One engine per video input; its rules and modules are fixed at construction.
    /// </summary>
    public class VideoAnalyticEngine : IAnalyticEngine
    {
        private string m_VideoInputId;
        private List<IAnalyticRule> m_Rules = new List<IAnalyticRule>();
        private List<IAnalyticModule> m_Modules = new List<IAnalyticModule>();
       
        public VideoAnalyticEngine(string videoInputId)
        {
            m_VideoInputId = videoInputId;

            // Motion rule and module are added together only when the "video.motion" feature is
            // supported; otherwise the engine has no rules and no modules.
            if (Ion.Framework.Core.ProductManager.GetInstance().IsFeatureSupported("video.motion") == true)
            {
                // Add a video cell motion detector rule
                m_Rules.Add(new VideoCellMotionDetectorRule(m_VideoInputId));
                m_Modules.Add(new VideoCellMotionDetectorModule(m_VideoInputId));
            }
        }

        /// <summary>
        /// Retrieves the name of the analytic engine.
        /// </summary>
        public string Name
        {
            get { return "Video.Analytics.Engine"; }
        }

        /// <summary>
        /// Retrieves the unique identifier of the analytic engine.
        /// </summary>
        public string UniqueId
        {
            // For input "3" this yields "vae_3"; the manager relies on this prefix-and-underscore
            // form to find engines by input.
            get { return String.Format("vae_{0}", m_VideoInputId); }
        }

        public string SourceId
        {
            get { return m_VideoInputId; }
        }
        /// <summary>
        /// Retrieves the type of the analytical engine.
        /// </summary>
        public AnalyticEngineType AnalyticEngineType
        {
            get { return AnalyticEngineType.VideoAnalytic; }
        }

        /// <summary>
        /// Retrieves the analytic modules.
        /// </summary>
        public IEnumerable<IAnalyticModule> AnalyticModules
        {
            // AsEnumerable exposes the list as an IEnumerable, and callers of the manager count
            // its items to decide whether modules are supported.
            get { return m_Modules.AsEnumerable(); }
        }

        /// <summary>
        /// Retrieves the analytic rules also known as event rules or alarms.
        /// </summary>
        public IEnumerable<IAnalyticRule> AnalyticRules
        {
            get { return m_Rules.AsEnumerable(); }
        }
    }
}
