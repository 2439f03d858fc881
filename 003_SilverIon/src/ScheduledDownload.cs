using System;
using System.Collections.Generic;
using System.Xml;

namespace SilverIon
{
    /// <summary>
    /// Class to represent scheduled downlaod
    /// </summary>
    public class ScheduledDownload
    {
        /// <summary>
        /// Initialise scheduled download
        /// </summary>
        public ScheduledDownload()
        {
            // -1 marks a download the server has not yet given an ID; deviceId -1 means no device
            // has been set.
            UniqueId = -1;
            Description = String.Empty;
            DeviceId = -1;
            // MinValue stands for "not set" in every time field of this class.
            Start = DateTime.MinValue;
            End = DateTime.MinValue;
            // The setter is private, so this is the only place the dictionary is created. Callers
            // add entries to this one instance and never replace it.
            VideoInputList = new Dictionary<string, string>();
            State = ScheduledDownloadState.New;
            PercentComplete = 0;
            Created = DateTime.MinValue;
            Started = DateTime.MinValue;
            Completed = DateTime.MinValue;
        }

        /// <summary>
        /// Get or set unique ID of scheduled download
        /// </summary>
        public Int64 UniqueId
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set description of scheduled download
        /// </summary>
        public String Description
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set a device ID of scheduled download
        /// </summary>
        public Int64 DeviceId
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set start of download
        /// </summary>
        public DateTime Start
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set end of download
        /// </summary>
        public DateTime End
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set high priority flag of scheduled download
        /// </summary>
        public Boolean HighPriority
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set video input list of device to download. Key is video input name, Value is friendly name of video input
        /// </summary>
        public Dictionary<String, String> VideoInputList
        {
            // Only the constructor can assign the dictionary, so it is never null for any
            // instance.
            private set;
            get;
        }

        /// <summary>
        /// Get or set state of request
        /// </summary>
        public ScheduledDownloadState State
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set percent complete of request
        /// </summary>
        public Int32 PercentComplete
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set created time of request
        /// </summary>
        public DateTime Created
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set started time of request
        /// </summary>
        public DateTime Started
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set completed time of request
        /// </summary>
        public DateTime Completed
        {
            set;
            get;
        }
    }
}
