/*
 * Turns a server XML reply into an array of ScheduledDownload objects, one per scheduleddownload
 * element, each with its video inputs. The base class parses the status first. A missing attribute
 * or an unparsable value in any element sets the status to FAIL. ScheduledDownloads then stays
 * null, because the array is assigned only after every element has been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace SilverIon
{
    public class IonAPIResult_QueryScheduledDownload : IonAPIResult
    {
        public ScheduledDownload[] ScheduledDownloads
        {
            get;
            set;
        }

        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            ION_API_RESULT_STATUS result = base.ParseXML(xmlResult);
            // Cleared before parsing so a reused result object does not keep the downloads of an
            // earlier reply when this one fails or is empty.
            this.ScheduledDownloads = null;
            try
            {
                List<ScheduledDownload> list = new List<ScheduledDownload>();
                foreach (XElement xelement in xmlResult.Descendants("scheduleddownload"))
                {
                    // Times arrive as tick counts and are read as UTC, so a value of 0 gives
                    // DateTime.MinValue with UTC kind. The state name is matched to the enum
                    // ignoring case, so "running" and "Running" parse alike, and an unknown name
                    // throws.
                    ScheduledDownload scheduledDownload = new ScheduledDownload
                    {
                        UniqueId = Convert.ToInt64(xelement.Attribute("uniqueid").Value),
                        Description = StringUtility.FromXml(xelement.Attribute("description").Value),
                        DeviceId = Convert.ToInt64(xelement.Attribute("deviceid").Value),
                        Start = new DateTime(Convert.ToInt64(xelement.Attribute("start").Value), DateTimeKind.Utc),
                        End = new DateTime(Convert.ToInt64(xelement.Attribute("end").Value), DateTimeKind.Utc),
                        HighPriority = Convert.ToBoolean(xelement.Attribute("highpriority").Value),
                        State = (ScheduledDownloadState)Enum.Parse(typeof(ScheduledDownloadState), xelement.Attribute("state").Value, true),
                        PercentComplete = Convert.ToInt32(xelement.Attribute("percent").Value),
                        Created = new DateTime(Convert.ToInt64(xelement.Attribute("created").Value), DateTimeKind.Utc),
                        Started = new DateTime(Convert.ToInt64(xelement.Attribute("started").Value), DateTimeKind.Utc),
                        Completed = new DateTime(Convert.ToInt64(xelement.Attribute("completed").Value), DateTimeKind.Utc)
                    };
                    // Descendants searches the whole subtree of this download element, so nested
                    // videoinput elements at any depth are collected, with names and friendly
                    // names unescaped by StringUtility.FromXml.
                    foreach (XElement xelement2 in xelement.Descendants("videoinput"))
                    {
                        string name = StringUtility.FromXml(xelement2.Attribute("name").Value);
                        string value = StringUtility.FromXml(xelement2.Attribute("friendlyname").Value);
                        scheduledDownload.VideoInputList.Add(name, value);
                    }
                    list.Add(scheduledDownload);
                }
                // An empty reply leaves ScheduledDownloads null rather than an empty array.
                if (list.Count<ScheduledDownload>() > 0)
                {
                    this.ScheduledDownloads = list.ToArray();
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
