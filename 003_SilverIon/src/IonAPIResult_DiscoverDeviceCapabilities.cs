/*
 * Keeps the base parse and reads the trimmed text at the path
 * ionrsp/system.ion/discoverdevicecapabilities.
 */
using System;
using System.Xml;
using System.Xml.Linq;

namespace SilverIon
{
    public class IonAPIResult_DiscoverDeviceCapabilities : IonAPIResult
    {
        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            return base.ParseXML(xmlResult);
        }

        public string GetDeviceComponent()
        {
            try
            {
                // If any element on the path is missing, or ParseXML has not run yet so XmlPayload
                // is null, a NullReferenceException occurs and null is returned.
                return XmlPayload.Element("ionrsp").Element("system.ion").Element("discoverdevicecapabilities").Value.Trim();
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
