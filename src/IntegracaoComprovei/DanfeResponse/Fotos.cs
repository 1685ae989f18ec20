/*
 * XmlElement on the list makes the repeated Foto children, with no wrapper element, fill Foto in
 * document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "Fotos")]
    public class Fotos
    {
        [XmlElement(ElementName = "Foto")]
        public List<string> Foto { get; set; }
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }
    }
}
