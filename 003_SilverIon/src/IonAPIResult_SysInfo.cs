/*
 * Builds a health-check list from the response. It takes windowservice, internalservice and
 * thirdpartyservice elements whose grandparent is "altetix.healthcheck", sorts each group by its
 * subcat attribute, and appends the groups in that order. Each entry records name, state, a fixed
 * category string, subcat and the optional "error.code" child. The list ends up in
 * SysInfoParts.HealthCheckList.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SilverIon
{
    public class SysInfoPart_HealthCheck_Info
    {
        public String Name
        {
            get;
            set;
        }
        public String State
        {
            get;
            set;
        }
        public String Category
        {
            get;
            set;
        }
        public String SubCategory
        {
            get;
            set;
        }
        /// <summary>
        /// The raw "error.code" child element, or null when the service has none.
        /// </summary>
        public XElement Error
        {
            get;
            set;
        }
    }
    public class SysInfoPart_Info
    {
        /// <summary>
        /// Stays null when no matching service was found or when parsing failed.
        /// </summary>
        public SysInfoPart_HealthCheck_Info[] HealthCheckList
        {
            get;
            set;
        }
    }


    public class IonAPIResult_SysInfo : IonAPIResult
    {
        public SysInfoPart_Info SysInfoParts
        {
            get;
            set;
        }

        public override ION_API_RESULT_STATUS ParseXML(System.Xml.Linq.XDocument xmlResult)
        {
            XmlPayload = xmlResult;
            base.ParseXML(xmlResult);
            // A new instance is made on every call, so an earlier list is never exposed.
            // SysInfoParts is non-null even when parsing fails.
            SysInfoParts = new SysInfoPart_Info();
            var healthItems = new List<SysInfoPart_HealthCheck_Info>();
            try
            {
                //WindowServices
                var windowsServices = from service in XmlPayload.Descendants("windowservice")
                                where service.Parent.Parent.Name == "altetix.healthcheck" // remove extras under api
                                orderby service.Attribute("subcat").Value
                                   select new SysInfoPart_HealthCheck_Info
                                   {
                                       Name = service.Attribute("name").Value,
                                       State = service.Attribute("state").Value,
                                       Category = "windowservice",
                                       SubCategory = service.Attribute("subcat").Value,
                                       Error = service.Element("error.code")
                                   };
                // Only elements shaped like altetix.healthcheck/any/windowservice pass the filter.
                // An element whose parent is the root has no grandparent and throws
                // NullReferenceException. A missing subcat, name or state attribute throws too.
                // The grandparent name must have no XML namespace to match.
                if (windowsServices.Count() > 0)
                {
                    healthItems.AddRange(windowsServices);
                }

                // Same rules as the window services. Adding this group second keeps the final
                // order by category first and subcat second.
                var internalServices = from service in XmlPayload.Descendants("internalservice") 
                                       where service.Parent.Parent.Name == "altetix.healthcheck"
                                       orderby service.Attribute("subcat").Value
                                           select new SysInfoPart_HealthCheck_Info
                                           {
                                               Name = service.Attribute("name").Value,
                                               State = service.Attribute("state").Value,
                                               Category = "internalservice",
                                               SubCategory = service.Attribute("subcat").Value,
                                               Error = service.Element("error.code")
                                           };
                if (internalServices.Count() > 0)
                {
                    healthItems.AddRange(internalServices);
                }

                var thirdPartyServices = from service in XmlPayload.Descendants("thirdpartyservice") 
                                      where service.Parent.Parent.Name == "altetix.healthcheck"
                                      orderby service.Attribute("subcat").Value
                                       select new SysInfoPart_HealthCheck_Info
                                       {
                                           Name = service.Attribute("name").Value,
                                           State = service.Attribute("state").Value,
                                           Category = "thirdpartyservice",
                                           SubCategory = service.Attribute("subcat").Value,
                                           Error = service.Element("error.code")
                                       };
                if (thirdPartyServices.Count() > 0)
                {
                    healthItems.AddRange(thirdPartyServices);
                }


                // The list is published only here, so an exception in any group drops every group,
                // including those already gathered. The empty catch then returns the base status.
                if (healthItems.Count() > 0)
                {
                    SysInfoParts.HealthCheckList = healthItems.ToArray();
                }
            }
            catch
            {
            }
            return ResultStatus;
        }
    }
}
