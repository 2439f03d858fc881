/*
 * Collects the name and friendly name of every videoinput element in a reply into VideoInputList,
 * after the base class has parsed the status.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SilverIon
{
	public class IonAPIResult_QueryUnitVideoInput : IonAPIResult
	{
        public Dictionary<string, string> VideoInputList { get; private set; }

		public override ION_API_RESULT_STATUS ParseXML(XDocument xmlResult)
		{
			var status = base.ParseXML(xmlResult);

            // Created before the try, so after a failed parse the dictionary still holds the pairs
            // read before the error; a repeated name makes Add throw and sets FAIL.
            VideoInputList = new Dictionary<string, string>();
			try
			{
				foreach (XElement videoinputElement in xmlResult.Descendants("videoinput"))
				{
					VideoInputList.Add(
						videoinputElement.Attribute("name").Value,
						videoinputElement.Attribute("friendlyname").Value);
				}
			}
			catch
			{
				status = ION_API_RESULT_STATUS.FAIL;
			}

			return status;
		}
	}
}
