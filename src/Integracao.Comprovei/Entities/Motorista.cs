/*
 * Maps the Codigo and Nome children of a Motorista element as plain strings; Rota nests this type.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Motorista")]
    public class Motorista
    {
        [XmlElement(ElementName = "Codigo")]
        public string Codigo { get; set; }

        [XmlElement(ElementName = "Nome")]
        public string Nome { get; set; }
    }
}
