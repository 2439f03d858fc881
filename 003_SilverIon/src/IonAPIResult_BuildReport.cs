/*
 * Keeps the parsed build-report reply and exposes the report location from it as ReportUrl.
 */
using System;
using System.Xml.Linq;

namespace SilverIon
{
    public class IonAPIResult_BuildReport : IonAPIResult
    {
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // Stored before base parsing, because ReportUrl reads this document later.
            this.XmlPayload = xmlResult;
            return base.ParseXML(xmlResult);
         }

        public string ReportUrl
        {
            get
            {
                try
                {
                    return this.XmlPayload.Element("ionrsp")
                        .Element("reporting.ion")
                        .Element("buildreport").Value.Trim();
                }
                catch (System.Exception)
                {
                    // A missing element or an unparsed payload yields an empty string here, not
                    // null as the device results return.
                    return string.Empty;
                }
            }
        }
    }
}
