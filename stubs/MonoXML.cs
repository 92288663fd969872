// Replacement for MonoXML, the small XML parser that the game uses: only the members that the game
// calls, parsing with System.Xml into a System.Security.SecurityElement tree.
using System;
using System.Security;
using System.Xml;

namespace MonoXML
{
    public class SmallXmlParserException : Exception
    {
        public SmallXmlParserException(string message) : base(message)
        {
        }
    }

    public class SecurityParser
    {
        SecurityElement root;

        public void LoadXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException e)
            {
                throw new SmallXmlParserException(e.Message);
            }
            root = ToElement(doc.DocumentElement);
        }

        public SecurityElement ToXml()
        {
            return root;
        }

        // SecurityElement keeps attribute values escaped and unescapes them in Attribute().
        static SecurityElement ToElement(XmlElement xml)
        {
            SecurityElement element = new SecurityElement(xml.Name);
            foreach (XmlAttribute a in xml.Attributes)
            {
                element.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
            }
            foreach (XmlNode child in xml.ChildNodes)
            {
                if (child is XmlElement)
                {
                    element.AddChild(ToElement((XmlElement)child));
                }
            }
            return element;
        }
    }
}
