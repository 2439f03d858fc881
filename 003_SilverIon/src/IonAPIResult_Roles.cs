/*
 * Turns a roles reply into an array of role names.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;


namespace SilverIon
{
    // <security.ion><roles><role name="admin"/><role name="operator"/><role name="user"/></roles></security.ion>

    public class IonAPIResult_Roles : IonAPIResult
    {
        public string[] RolesList { get; set; }

        /// <summary>
        /// RolesList is null, not an empty array, when no role elements exist or the query throws.
        /// The sample reply yields {"admin","operator","user"}, and a role without a name adds a
        /// null entry.
        /// </summary>
        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            base.ParseXML(xmlResult); //return base ParseXML
            RolesList = null;
            try
            {
                IEnumerable<string> roles = (from entry in xmlResult.Descendants("role")
                                             select (string)entry.Attribute("name"));
                if (roles.Count() > 0) RolesList = roles.ToArray();
            }
            catch (Exception)
            {
            }

            return ResultStatus;
        }
    }
}
