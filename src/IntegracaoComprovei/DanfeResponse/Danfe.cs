/*
 * Maps a Danfe XML element for XmlSerializer, holding its Numero, Serie, Documento and Ocorrencias
 * child elements. Any child missing from the XML leaves its property null after deserialization.
 */
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "Danfe")]
    public class Danfe
    {
        [XmlElement(ElementName = "Numero")]
        public Numero Numero { get; set; }
        [XmlElement(ElementName = "Serie")]
        public Serie Serie { get; set; }
        [XmlElement(ElementName = "Documento")]
        public Documento Documento { get; set; }
        [XmlElement(ElementName = "Ocorrencias")]
        public Ocorrencias Ocorrencias { get; set; }
        /// <summary>
        /// Keeps the xsi:type attribute from the XML Schema instance namespace as plain text.
        /// </summary>
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }
    }
}
