/*
 * Latitude and Longitude arrive as text and stay strings, so no numeric or culture parsing
 * happens.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Posicao")]
    public class Posicao
    {
        [XmlElement(ElementName = "Latitude")]
        public string Latitude { get; set; }

        [XmlElement(ElementName = "Longitude")]
        public string Longitude { get; set; }
    }
}
