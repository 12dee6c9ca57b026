/*
 * Holds a name/value pair carried as a single XML command element. It is built either from fields
 * or from a parsed XmlDocument, and it is written back out as escaped XML text.
 */
using System;
using System.Xml;


namespace DalvoDex.overlay.NicoLiveAPI.XMLSocket
{
    public class Command
    {
        public String name;
        public String value;
        public String from;
        public String to;

        public Command(String name, String value)
        {
            this.name = name;
            this.value = value;
        }

        public Command(XmlDocument xml)
        {
            parseXML(xml);
        }

        public Command()
        {

        }

        public override string ToString()
        {
            return "name:" + name + ", value:" + value + ", from:" + from + ", to:" + to;
        }

        public String toXMLString()
        {

            // Escape replaces XML special characters such as quotes and ampersands, so a value
            // like a"b still yields a well-formed attribute.
            String commandXml = "<command name=\"" + System.Security.SecurityElement.Escape(name) + "\" value=\"" + System.Security.SecurityElement.Escape(value) + "\" />";

            return commandXml;
        }

        public XmlDocument toXML()
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(toXMLString());
            return xml;
        }

        public void parseXML(XmlDocument xml)
        {
            try
            {
                // The indexer yields null for a missing name or value attribute, so .Value throws;
                // from and to use GetAttribute, which gives an empty string when absent.
                name = xml.DocumentElement.Attributes["name"].Value;
                value = xml.DocumentElement.Attributes["value"].Value;
                from = xml.DocumentElement.GetAttribute("from");
                to = xml.DocumentElement.GetAttribute("to");
            }
            catch (Exception)
            {
                throw;
            }
        }



    }
}
