/*
 * Reads pan, tilt and zoom from a PTZ position reply as raw strings, without converting them to
 * numbers.
 */
using System;
using System.Xml.Linq;


namespace SilverIon
{
    public class IonAPIResult_QueryPtzPosition : IonAPIResult
    {

        /// <summary>
        /// These fields stay empty until ParseXML finds the matching element, so a reply without
        /// zoom leaves Zoom as "".
        /// </summary>
        private string m_Pan = String.Empty;
        private string m_Tilt = String.Empty;
        private string m_Zoom = String.Empty;

        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            // Each loop keeps the last match: with two pan elements holding 10 and 20, Pan ends as
            // "20".
            foreach (XElement entry in xmlResult.Descendants("pan"))
            {
                m_Pan = entry.Value;
            }
            foreach (XElement entry in xmlResult.Descendants("tilt"))
            {
                m_Tilt = entry.Value;
            }
            foreach (XElement entry in xmlResult.Descendants("zoom"))
            {
                m_Zoom = entry.Value;
            }
            return base.ParseXML(xmlResult); //return base ParseXML
        }

        public string Pan { get { return m_Pan; } }
        public string Tilt { get { return m_Tilt; } }
        public string Zoom { get { return m_Zoom; } }

    }
}
