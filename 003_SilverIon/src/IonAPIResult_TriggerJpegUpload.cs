/*
 * Reads the upload outcome of a JPEG upload trigger from its uploadresult element, separately from
 * the overall result status.
 */
using System;
using System.Xml.Linq;
using System.Linq;


namespace SilverIon
{
    // <jpegupload success="true"><task status="ok"><uploadresult success="true" errorcode="" errorparam=""/></task></jpegupload>

    public class IonAPIResult_TriggerJpegUpload : IonAPIResult
    {
        /// <summary>
        /// This function will parse a HTTP response for success=true or success=false
        /// </summary>
        /// <param name="xmlResult">raw result</param>
        /// <returns>ION_API_RESULT_STATUS.SUCCESS or ION_API_RESULT_STATUS.FAIL</returns>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            // The returned status comes from base.ParseXML alone; the uploadresult details never
            // change it.
            ION_API_RESULT_STATUS status = base.ParseXML(xmlResult); //return base ParseXML
            try
            {
                // Only the first uploadresult element counts. A missing element makes First throw.
                // A missing attribute, or a success value Convert.ToBoolean rejects such as "1",
                // also ends in the catch, leaving Success false and both strings empty.
                XElement uploadresult = XmlPayload.Descendants("uploadresult").First();
                Success = System.Convert.ToBoolean(uploadresult.Attribute("success").Value);
                ErrorCode = StringUtility.FromXml(uploadresult.Attribute("errorcode").Value);
                ErrorParam = StringUtility.FromXml(uploadresult.Attribute("errorparam").Value);
            }
            catch (Exception)
            {
                Success = false;
                ErrorCode = String.Empty;
                ErrorParam = String.Empty;
            }
            return status;
        }

        public bool Success { get; private set; }
        public string ErrorCode { get; private set; }
        public string ErrorParam { get; private set; }

	}
}
