/*
 * Parses an XML response document into this result object by keeping the document and its string
 * form, turning each "ionrsp" element into an IonRsp record, and deriving ResultStatus and
 * Timestamp from the first record. The subclasses override ParseXML, call this base version, and
 * then read further elements from the same document. ParseXML returns ResultStatus. With null
 * input nothing is assigned and the current ResultStatus is returned unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;


namespace SilverIon
{
    /// <summary>
    /// One "ionrsp" element: its timestamp and stat attributes, plus the code of an optional "err"
    /// child (0 when there is no "err").
    /// </summary>
    public class IonRsp
    {
        public string Stat
        {
            get;
            set;
        }

        public DateTime Timestamp
        {
            get;
            set;
        }

        public int ErrorCode
        {
            get;
            set;
        }
    }
    public class IonAPIResult
    {
        public ION_API_CALL_STATUS CallStatus
        {
            get;
            set;
        }
        public ION_API_RESULT_STATUS ResultStatus
        {
            get;
            set;
        }
        public DateTime Timestamp
        {
            get;
            set;
        }
        public string RawResponse
        {
            get;
            set;
        }
        public XDocument XmlPayload
        {
            get;
            set;
        }

        public object PrivateToken
        {
            get;
            set;
        }

        public IonRsp[] IonResponses
        {
            get;
            set;
        }

        public virtual ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
        {
            if (xmlResult != null)
            {
                XmlPayload = xmlResult;
                RawResponse = xmlResult.ToString();

                // The query is deferred and runs again at each Count() and ToArray(). An element
                // without a parseable timestamp makes DateTime.Parse throw (a missing attribute
                // casts to null), and an "err" without a code attribute throws
                // NullReferenceException. Neither is caught here, so the exception leaves
                // ParseXML.
                var rspXmlDescendants = from entry in xmlResult.Descendants("ionrsp")
                                        select new IonRsp
                                        {
                                            Timestamp = DateTime.Parse((string)entry.Attribute("timestamp"), CultureInfo.InvariantCulture),
                                            Stat = (string)entry.Attribute("stat"),
                                            ErrorCode = entry.Element("err") != null ? Convert.ToInt32(entry.Element("err").Attribute("code").Value) : 0,
                                        };
                if (rspXmlDescendants.Count() > 0)
                {
                    IonResponses = rspXmlDescendants.ToArray();
                    // Only the first ionrsp decides the status. The match is exact and
                    // case-sensitive, so "OK" gives FAIL.
                    if (IonResponses[0].Stat == "ok")
                    {
                        ResultStatus = ION_API_RESULT_STATUS.OK;
                    }
                    else
                    {
                        ResultStatus = ION_API_RESULT_STATUS.FAIL;
                    }
                    Timestamp = IonResponses[0].Timestamp;
                }
                else
                {
                    // With no ionrsp at all, IonResponses and Timestamp keep whatever values they
                    // held before.
                    ResultStatus = ION_API_RESULT_STATUS.FAIL;
                }
            }
            return ResultStatus;
        }
    }
}
