using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;


namespace SilverIon
{
    //    <security.ion>
    //  <users>
    //    <user name="guest" role="user">
    //      <layouts>
    //        <layout name="multiview" templatelayout="multiview" />
    //        <layout name="profiles" templatelayout="profiles" />
    //        <layout name="quadview" templatelayout="quadview" />
    //        <layout name="singleview" templatelayout="singleview" />
    //      </layouts>
    //    </user>
    //    <user name="root" role="admin">
    //      <layouts>
    //        <layout name="multiview" templatelayout="multiview" />
    //        <layout name="profiles" templatelayout="profiles" />
    //        <layout name="quadview" templatelayout="quadview" />
    //        <layout name="singleview" templatelayout="singleview" />
    //      </layouts>
    //    </user>
    //  </users>
    //</security.ion>
    public class User_Info
    {
        public string Name { get; set; }

        public string Role { get; set; }

    }

    public class IonAPIResult_Users : IonAPIResult
    {
        public User_Info[] UsersList { get; set; }

        public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            // ResultStatus comes from the base parse and is returned as is. Role extraction errors
            // are swallowed.
            base.ParseXML(xmlResult); //return base ParseXML
            UsersList = null;
            try
            {
                // Descendants finds user elements at any depth. Layouts are ignored, and a missing
                // name or role gives null.
                IEnumerable<User_Info> users = (from entry in xmlResult.Descendants("user")
                                                select new User_Info
                                                {
                                                    Name = (string)entry.Attribute("name"),
                                                    Role = (string)entry.Attribute("role")
                                                });
                // UsersList is null rather than empty when no user elements exist. Count and
                // ToArray each run the query, so the array holds fresh objects.
                if (users.Count() > 0) UsersList = users.ToArray();
            }
            catch (Exception)
            {
            }
            return ResultStatus;
        }
    }
}
