using System;
using System.Linq;
using System.Xml.Linq;

namespace SilverIon
{
    /// <summary>
    /// Encapsulate a AddDeviceMaintenance operation result
    /// </summary>
    public class IonAPIResult_AddDeviceMaintenance : IonAPIResult
    {
        /// <summary>
        /// Get or set unique IDs of the new maintenance
        /// </summary>
        public Int64[] UniqueIds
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
            // The base status is kept unless reading the IDs below throws.
            ION_API_RESULT_STATUS retVal = base.ParseXML(xmlResult);
            // The IDs stay null when the answer has no maintenance elements.
            UniqueIds = null;
            try
            {
                // Every maintenance element in the answer adds one ID, in document order. A
                // missing uniqueid attribute throws and gives FAIL.
                var entries = from entry in xmlResult.Descendants("maintenance")
                              select Convert.ToInt64(entry.Attribute("uniqueid").Value);
                if (entries.Count() > 0)
                {
                    UniqueIds = entries.ToArray();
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
