using System;

namespace SilverIon
{
    public static class StringUtility
    {
        public static string ToXml(string s)
        {
            string xml = s;
            if (!String.IsNullOrEmpty(xml))
            {
                // replace literal values with entities
                xml = xml.Replace("&", "&amp;");
                xml = xml.Replace("<", "&lt;");
                xml = xml.Replace(">", "&gt;");
                xml = xml.Replace("\"", "&quot;");
                xml = xml.Replace("'", "&apos;");
            }
            return xml;
        }

        public static string FromXml(string s)
        {
            string xml = s;
            if (!String.IsNullOrEmpty(xml))
            {
                // replace entities with literal values
                xml = xml.Replace("&apos;", "'");
                xml = xml.Replace("&quot;", "\"");
                xml = xml.Replace("&gt;", ">");
                xml = xml.Replace("&lt;", "<");
                // "&amp;" must be decoded last so text like "&amp;lt;" comes back as "&lt;" rather
                // than "<".
                xml = xml.Replace("&amp;", "&");
            }
            return xml;
        }
    }
}
