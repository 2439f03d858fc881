/*
 * GpsPart_Info holds one position fix; its Timestamp is DateTime.MinValue and its Status is
 * "Offline" until it is filled. IonAPIResult_GpsPart reads a single XElement's attributes into
 * GpsPosition and records the outcome in IsValidGps and ResultStatus.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace SilverIon
{
    public class GpsPart_Info
    {
        public double Latitude;
        public double Longitude;

        public double Speed;

        public double Acceleration;

        public DateTime Timestamp = DateTime.MinValue;
        public String Status = "Offline";
    }


    public class IonAPIResult_GpsPart : IonAPIResult
    {
        public GpsPart_Info GpsPosition
        {
            get;
            set;
        }
        public bool IsValidGps
        {
            get;
            set;
        }

        /// <summary>
        /// This overload takes an XElement and does not override the XDocument version. The base
        /// parse never runs through it, so XmlPayload, RawResponse and IonResponses are left
        /// untouched.
        /// </summary>
        public ION_API_RESULT_STATUS ParseXML(XElement xmlPart)
        {
            GpsPosition = null;

            // GpsPosition is assigned only after every initializer succeeds. A missing attribute
            // or bad number leaves it null (from the reset above), sets IsValidGps false and keeps
            // the previous ResultStatus.
            try
            {
                GpsPosition = new GpsPart_Info
                {
                    Acceleration = Convert.ToDouble(xmlPart.Attribute("acc").Value, CultureInfo.InvariantCulture),                //in m/s2
                    Latitude = Convert.ToDouble(xmlPart.Attribute("lat").Value, CultureInfo.InvariantCulture),                    //in EPSG:4326
                    Longitude = Convert.ToDouble(xmlPart.Attribute("long").Value, CultureInfo.InvariantCulture),                  //in EPSG:4326
                    Speed = Convert.ToDouble(xmlPart.Attribute("speed").Value, CultureInfo.InvariantCulture),                     //in m/s
                    Status = xmlPart.Attribute("status").Value,
                    Timestamp = new DateTime(Convert.ToInt64(xmlPart.Attribute("ticks").Value)).ToLocalTime()
                };

                // The "ticks" value is parsed with the current culture. new DateTime(ticks) has
                // Kind Unspecified, which ToLocalTime treats as UTC when converting to local time.
                IsValidGps = true;

                ResultStatus = ION_API_RESULT_STATUS.OK;
            }
            catch (Exception)
            {
                IsValidGps = false;
            }

            return ResultStatus;
        }
    }

}
