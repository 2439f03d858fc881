using System;
using System.Xml;

namespace SilverIon
{
    /// <summary>
    /// Class to represent device maintenance
    /// </summary>
    public class DeviceMaintenance
    {
        /// <summary>
        /// Get or set unique ID of maintenance
        /// </summary>
        public Int64 UniqueId
        {
            // UniqueId identifies the record for removal. It is read from the server's "uniqueid"
            // attribute.
            set;
            get;
        }

        /// <summary>
        /// Get or set device ID of maintenance
        /// </summary>
        public Int64 DeviceId
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set start of maintenance
        /// </summary>
        public DateTime Start
        {
            // Start and End are built from server ticks and marked as UTC.
            set;
            get;
        }

        /// <summary>
        /// Get or set end of maintenance
        /// </summary>
        public DateTime End
        {
            set;
            get;
        }

        /// <summary>
        /// Get or set maintenance details
        /// </summary>
        public String Details
        {
            // Details is unescaped with StringUtility.FromXml when parsed.
            set;
            get;
        }
    }
}
