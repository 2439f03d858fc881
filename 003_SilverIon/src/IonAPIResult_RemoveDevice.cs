/*
 * Keeps the parsed remove-device reply so that callers can read the text the service returned for
 * the removed device.
 */
using System;
using System.Xml.Linq;

namespace SilverIon
{
    public class IonAPIResult_RemoveDevice : IonAPIResult
    {
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // Stored before base parsing so that GetRemovedDeviceComponent can read it later.
            this.XmlPayload = xmlResult;
            return base.ParseXML(xmlResult);
         }

        public string GetRemovedDeviceComponent()
        {
            try
            {
                return this.XmlPayload.Element("ionrsp")
                    .Element("device.ion")
                    .Element("removedevice").Value.Trim();
            }
            catch (System.Exception)
            {
                // Reached when any of ionrsp, device.ion or removedevice is absent, or when
                // nothing was parsed yet.
                return null;
            }
        }
    }
}
