/*
 * Parses "option" elements into LicOption name and text pairs stored in the static
 * IonAPIConfiguration.LicOptions. That collection is shared by all instances, and LicOptions reads
 * it.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace SilverIon
{
    public class IonAPIResult_LicenseOptions : IonAPIResult
    {
        public IonAPIResult_LicenseOptions()
        {
            // Constructing any instance replaces the shared collection, which discards options
            // from earlier parses.
            IonAPIConfiguration.LicOptions = new ObservableCollection<LicOption>();
        }

        public IEnumerable<LicOption> LicOptions
        {
            get
            {
                // Returns whatever shared collection is current at the time of reading, not one
                // bound to this instance.
                return IonAPIConfiguration.LicOptions.AsEnumerable();
            }
        }

        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            base.ParseXML(xmlResult);
            // The collection is replaced again before parsing. An option without a name attribute
            // throws into the empty catch, which leaves the options added before it.
            IonAPIConfiguration.LicOptions = new ObservableCollection<LicOption>();
            try
            {
                var licOptions = from param in xmlResult.Descendants("option")
                                select new LicOption
                                {
                                   OptionName = param.Attribute("name").Value,
                                   OptionValue = param.Value
                                };


                foreach(var lp in licOptions)
                {
                    IonAPIConfiguration.LicOptions.Add(lp);
                }

            }
            catch
            {
            }
            return ResultStatus;
        }
    }
}
