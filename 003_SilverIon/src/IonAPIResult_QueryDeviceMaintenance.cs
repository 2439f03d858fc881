/*
 * Turns the XML reply to a maintenance query into an array of DeviceMaintenance records, one per
 * maintenance element, keeping the base status unless a record fails to convert.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml;

namespace SilverIon
{
    /// <summary>
    /// Encapsulate a QueryDeviceMaintenance operation result
    /// </summary>
    public class IonAPIResult_QueryDeviceMaintenance : IonAPIResult
    {
        /// <summary>
        /// Get or set device maintenance history
        /// </summary>
        public DeviceMaintenance[] MaintenanceHistory
        {
            set;
            get;
        }

        /// <summary>
        /// Parse response of Http call
        /// </summary>
        /// <param name="xmlResult">XML document from Http call</param>
        /// <returns>Result status containing FAIL or SUCCESS</returns>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // The base status is taken first; the code below can only change it to FAIL.
            ION_API_RESULT_STATUS retVal = base.ParseXML(xmlResult);
            // Cleared first, so a reply with no maintenance elements or a failed parse leaves null
            // rather than an empty array.
            MaintenanceHistory = null;
            try
            {
                // The query is deferred, so a missing attribute (null, then .Value) or a
                // non-numeric value throws at Count below, inside the try.
                var entries = from entry in xmlResult.Descendants("maintenance")
                              select new DeviceMaintenance
                              {
                                  UniqueId = Convert.ToInt64(entry.Attribute("uniqueid").Value),
                                  DeviceId = Convert.ToInt64(entry.Attribute("deviceid").Value),
                                  Start = new DateTime(Convert.ToInt64(entry.Attribute("start").Value), DateTimeKind.Utc),
                                  End = new DateTime(Convert.ToInt64(entry.Attribute("end").Value), DateTimeKind.Utc),
                                  Details = StringUtility.FromXml(entry.Attribute("details").Value)
                              };
                if (entries.Count() > 0)
                {
                    MaintenanceHistory = entries.ToArray();
                }
            }
            catch
            {
                retVal = ION_API_RESULT_STATUS.FAIL;
            }
            return retVal;
        }
    }
}
