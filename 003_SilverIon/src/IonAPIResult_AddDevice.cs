/*
 * Keeps the parsed add-device reply so that callers can read the text the service returned for the
 * added device.
 */
using System;
using System.Xml.Linq;

namespace SilverIon
{
    public class IonAPIResult_AddDevice : IonAPIResult
    {
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // Stored before base parsing so that GetAddedDeviceComponent can read it later.
            this.XmlPayload = xmlResult;
            return base.ParseXML(xmlResult);
         }

        public string GetAddedDeviceComponent()
        {
            try
            {
                return this.XmlPayload.Element("ionrsp")
                    .Element("device.ion")
                    .Element("adddevice").Value.Trim();
            }
            catch (System.Exception)
            {
                // A missing ionrsp, device.ion or adddevice element makes .Value throw, which ends
                // up here.
                return null;
            }
        }
    }
}
