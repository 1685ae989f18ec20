/*
 * One Item entry of a namespace-free response. Every field, Quantidade included, keeps the raw
 * element text with no number parsing, and a missing element leaves its property null.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Item")]
    public class Item
    {
        [XmlElement(ElementName = "Numero")]
        public string Numero { get; set; }

        [XmlElement(ElementName = "Descricao")]
        public string Descricao { get; set; }

        [XmlElement(ElementName = "Barcode")]
        public string Barcode { get; set; }

        [XmlElement(ElementName = "Quantidade")]
        public string Quantidade { get; set; }

        [XmlElement(ElementName = "Foto")]
        public string Foto { get; set; }

        [XmlElement(ElementName = "Motivo")]
        public string Motivo { get; set; }
    }
}
