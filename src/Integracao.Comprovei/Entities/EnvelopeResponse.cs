/*
 * Root type that Util.Deserializar reads after response namespaces have been removed.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Envelope")]
    public class EnvelopeResponse
    {
        [XmlElement(ElementName = "Body")]
        public BodyResponse Body { get; set; }
    }
}
