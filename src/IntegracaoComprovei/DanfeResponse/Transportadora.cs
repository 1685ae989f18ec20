/*
 * Binds a Transportadora element inside Rota, reading its CNPJ and Nome children and its xsi:type
 * attribute. Nome here uses the same type as Motorista and Rota.
 */
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "Transportadora")]
    public class Transportadora
    {
        [XmlElement(ElementName = "CNPJ")]
        public CNPJ CNPJ { get; set; }
        [XmlElement(ElementName = "Nome")]
        public Nome Nome { get; set; }
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }
    }
}
