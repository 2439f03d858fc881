/*
 * Reads the device status reply into one OperationalStatus. Identity and timestamp come from the
 * first devicestatus element. Only when a timestamp is present are position, four fault flags and
 * one CameraStatus per camerastatus element read. Any conversion failure marks the result FAIL.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace SilverIon
{
    /// <summary>
    /// Encapsulate a QueryDeviceStatus operation result
    /// </summary>
    public class IonAPIResult_QueryDeviceStatus : IonAPIResult
    {
        /// <summary>
        /// Get or set operation status
        /// </summary>
        public OperationalStatus OperationalStatus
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
            ION_API_RESULT_STATUS retVal = base.ParseXML(xmlResult);
            // Reset so a reply without devicestatus leaves null.
            OperationalStatus = null;
            try
            {
                var entries = xmlResult.Descendants("devicestatus");
                if (entries.Count() > 0)
                {
                    // Only the first devicestatus element is read; any others are ignored.
                    var entry = entries.First();
                    // Assigned before any attribute is read, so a later exception leaves a partly
                    // filled object alongside FAIL.
                    OperationalStatus = new OperationalStatus();
                    OperationalStatus.DeviceId = Convert.ToInt64(entry.Attribute("deviceid").Value);
                    // Ticks are taken as local time here, unlike the UTC maintenance times.
                    OperationalStatus.Timestamp = new DateTime(Convert.ToInt64(entry.Attribute("timestamp").Value), DateTimeKind.Local);
                    // A timestamp of 0 ticks equals DateTime.MinValue, so the remaining fields are
                    // skipped and need not be in the reply.
                    if (OperationalStatus.Timestamp > DateTime.MinValue)
                    {
                        OperationalStatus.Position = StringUtility.FromXml(entry.Attribute("position").Value);
                        // Convert.ToBoolean accepts only "True" or "False", ignoring case; a value
                        // such as "1" throws and sets FAIL.
                        OperationalStatus.SystemFault = Convert.ToBoolean(entry.Attribute("systemfault").Value);
                        OperationalStatus.GpsFault = Convert.ToBoolean(entry.Attribute("gpsfault").Value);
                        OperationalStatus.StorageFault = Convert.ToBoolean(entry.Attribute("storagefault").Value);
                        OperationalStatus.RecordingFault = Convert.ToBoolean(entry.Attribute("recordingfault").Value);
                        // Searched across the whole document, not only beneath the first
                        // devicestatus element.
                        var entries2 = xmlResult.Descendants("camerastatus");
                        if (entries2.Count() > 0)
                        {
                            foreach (var entry2 in entries2)
                            {
                                CameraStatus cameraStatus = new CameraStatus();
                                cameraStatus.Name = StringUtility.FromXml(entry2.Attribute("name").Value);
                                cameraStatus.Fault = Convert.ToBoolean(entry2.Attribute("fault").Value);
                                OperationalStatus.CameraFault.Add(cameraStatus);
                            }
                        }
                    }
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
