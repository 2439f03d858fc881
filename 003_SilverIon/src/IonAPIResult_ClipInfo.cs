/*
 * Parses clip lookup replies into IonAPIClip objects. ParseXML stores the reply, and ClipList
 * later walks every clip element in it. IonAPIResult_ClipInfo reads full clip details including
 * nested alarms, while IonAPIResult_Clips reads only source and text. Both ClipList methods return
 * null instead of throwing when anything in the walk fails, so they must be called after ParseXML.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;


namespace SilverIon
{
    //<clipinfo success="true">
    //<clip source="rec/List08/2011-08-30-12-10-29.pcp" locked="False" start="2011-08-30T12:10:29.833Z" end="2011-08-30T12:11:33.483Z" size="53098080">This is the content of the clip
    //    <alarms>
    //        <alarm name="nm0" date="2011-08-30T12:10:33.490Z" state="on"/>
    //    </alarms>
    //</clip>
    //</clipinfo>

    public class IonAPIResult_ClipInfo : IonAPIResult
    {
        /// <summary>
        /// Holds the parsed reply for ClipList and stays null until ParseXML runs.
        /// </summary>
        public XDocument XmlPayload { get; set; }
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            return base.ParseXML(xmlResult);
        }
        public IonAPIClip[] ClipList()
        {
            try
            {
                // ToArray and the inner ToList run the whole query inside the try. A bad value in
                // any clip therefore makes the call return null rather than a partial list.
                IonAPIClip[] clips = (from clip in XmlPayload.Descendants("clip")
                                     select new IonAPIClip
                                     {
                                         // Name is clip.Value, which joins all text under the clip
                                         // including its alarm elements; in the sample the alarms
                                         // have no text, so Name is the clip's own text with its
                                         // surrounding whitespace. IsLocked is true only for
                                         // exactly "True". The dates need exactly three fraction
                                         // digits, so "2011-08-30T12:10:29.833Z" parses to
                                         // 12:10:29.833. A missing size gives 0, because
                                         // Convert.ToInt64 returns 0 for a null string.
                                         Source = (string)clip.Attribute("source"),
                                         Name = clip.Value,
                                         IsLocked = ((string) clip.Attribute("locked") == "True"),
                                         Start = System.DateTime.ParseExact((string) clip.Attribute("start"), "yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture),
                                         End = System.DateTime.ParseExact((string) clip.Attribute("end"), "yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture),
                                         Size = System.Convert.ToInt64((string) clip.Attribute("size")),
                                         ClipAlarms = (from clipAlarm in clip.Descendants("alarms").Descendants("alarm")
                                                      select new IonAPIClipAlarm
                                                      {
                                                      // State is true for "on" in any letter case and
                                                      // false when the attribute is missing. A missing
                                                      // date makes ParseExact throw, which empties the
                                                      // whole result.
                                                      Name = (string) clipAlarm.Attribute("name"), 
                                                      Date = System.DateTime.ParseExact((string) clipAlarm.Attribute("date"), "yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture), 
                                                          State = string.Compare((string)clipAlarm.Attribute("state"), "on", StringComparison.OrdinalIgnoreCase) == 0 ? true : false
                                                      }).ToList()
                                     }).ToArray();
                return clips;

            }
            catch (Exception)
            {
                // Also returned when ClipList is called before ParseXML, since XmlPayload is then
                // null.
                return null;            	
            }
        }
    }


    public class IonAPIResult_Clips : IonAPIResult
    {
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            return base.ParseXML(xmlResult); //return base ParseXML
        }

        /// <summary>
        /// Only Source and Name are filled. IsLocked stays false, Start and End stay
        /// DateTime.MinValue, Size stays 0 and ClipAlarms stays null.
        /// </summary>
        public IonAPIClip[] ClipList()
        {
            try
            {
                IonAPIClip[] clips = (from clip in XmlPayload.Descendants("clip")
                                      select new IonAPIClip
                                     {
                                         Source = (string) clip.Attribute("source"),
                                         Name = clip.Value
                                     }).ToArray();
                return clips;

            }
            catch (Exception)
            {
                return null;            	
            }

        }
    }
    
    public class IonAPIClip
    {
        public string Source { get; set; }
        public string Name { get; set; }
        public bool IsLocked { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public long Size { get; set; }
        public List<IonAPIClipAlarm> ClipAlarms { get; set; }
    }

    /// <summary>
    /// One alarm inside a clip. State is true when the alarm's state attribute was "on".
    /// </summary>
    public class IonAPIClipAlarm
    {
        public string Name { get; set; }
        public bool State { get; set; }
        public DateTime Date { get; set; }
    }
}
