/*
 * Reads the ids of scheduled downloads from a server XML reply after the base class has set the
 * reply status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SilverIon
{
    public class IonAPIResult_AddScheduledDownload : IonAPIResult
    {
        public long[] UniqueIds
        {
            get;
            set;
        }

        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            ION_API_RESULT_STATUS result = base.ParseXML(xmlResult);
            this.UniqueIds = null;
            try
            {
                // The query is deferred and runs in both Count and ToArray, so a missing uniqueid
                // attribute or a non-numeric value throws inside the try and turns the status into
                // FAIL.
                IEnumerable<long> source = 
                    from entry in xmlResult.Descendants("scheduleddownload")
                    select Convert.ToInt64(entry.Attribute("uniqueid").Value);
                // UniqueIds stays null, not an empty array, when the reply has no
                // scheduleddownload element.
                if (source.Count<long>() > 0)
                {
                    this.UniqueIds = source.ToArray<long>();
                }
            }
            catch
            {
                result = ION_API_RESULT_STATUS.FAIL;
            }
            return result;
        }
    }
}
