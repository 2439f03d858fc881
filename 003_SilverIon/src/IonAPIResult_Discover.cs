/*
 * Extends the base parse by collecting the name attribute and text of every "param" element into
 * the DiscoveryInfo dictionary. DiscoveryInfo is rebuilt on each call.
 */
using System.Linq;
using System.Xml.Linq;
using System;
using System.Collections.Generic;

namespace SilverIon
{

    public class IonAPIResult_Discover : IonAPIResult
    {
        public IonAPIResult_Discover()
        {
            DiscoveryInfo = new Dictionary<string, string>();
        }
        
        public Dictionary<string, string> DiscoveryInfo { get; private set; }

        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            base.ParseXML(xmlResult);
            DiscoveryInfo = new Dictionary<string, string>();
            try
            {
                var parms = from param in xmlResult.Descendants("param")
                                select new DiscoveryParam
                                {
                                   Name = param.Attribute("name").Value,
                                   Value = param.Value
                                };


                // A param without a name attribute throws here. The empty catch swallows it, so
                // DiscoveryInfo keeps the entries added before that param.
                foreach(var parameter in parms)
                {
                    // Assigning through the indexer means a repeated name keeps its last value
                    // instead of throwing, as Add would.
                    DiscoveryInfo[parameter.Name] = parameter.Value;
                }

            }
            catch
            {
            }

            return ResultStatus;
        }
        private class DiscoveryParam
        {
            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
