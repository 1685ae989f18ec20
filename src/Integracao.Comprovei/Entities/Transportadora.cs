/*
 * Maps a Transportadora element; CNPJ keeps the exact text received, with no formatting or
 * validation.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Transportadora")]
    public class Transportadora
    {
        [XmlElement(ElementName = "CNPJ")]
        public string CNPJ { get; set; }

        [XmlElement(ElementName = "Nome")]
        public string Nome { get; set; }
    }
}
