/*
 * Parses every "event" element into an EventPart_Info with its timestamp, source, type and the
 * whole element, and exposes the results as EventList. IsValidEvents reports whether that
 * collection step succeeded.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;

namespace SilverIon
{
    public class EventPart_Info
    {
        public DateTime Timestamp
        {
            get;
            set;
        }
        public String Source
        {
            get;
            set;
        }
        public String Type
        {
            get;
            set;
        }
        public XElement Value
        {
            get;
            set;
        }
    }


    public class IonAPIResult_EventPart : IonAPIResult
    {
        public EventPart_Info[] EventList
        {
            get;
            set;
        }
        public bool IsValidEvents
        {
            get;
            set;
        }
        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            base.ParseXML(xmlResult);
            // Cleared so a previous parse's events never survive. IsValidEvents is not reset, so a
            // document with zero events leaves it at its earlier value.
            EventList = null;
            try
            {
                // A null document throws on this line, inside the try, and ends in the catch.
                var events = from entry in xmlResult.Descendants("event")
                             select new EventPart_Info
                             {
                                 Timestamp = DateTime.Parse((String)entry.Attribute("timestamp"), CultureInfo.InvariantCulture),
                                 Source = (String)entry.Attribute("source"),
                                 Type = (String)entry.Attribute("type"),
                                 Value = entry,
                             };

                //Since the xml has at least one event
                if (events.Count() > 0)
                {
                    EventList = events.ToArray();
                    IsValidEvents = true;
                }
            }
            catch (Exception)
            {
                // A single event with a missing or unparseable timestamp makes Count() throw.
                // EventList then stays null for the whole document even when the other events were
                // valid.
                IsValidEvents = false;
            }
            return ResultStatus;
        }
    }
}
