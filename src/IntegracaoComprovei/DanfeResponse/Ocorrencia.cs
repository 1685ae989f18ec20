/*
 * Describes one Ocorrencia element for XmlSerializer: its Data, Codigo, Descricao and Fotos
 * children and a nested Rota. Deserializing an occurrence therefore also builds the Rota,
 * Transportadora and Motorista objects beneath it.
 */
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "Ocorrencia")]
    public class Ocorrencia
    {
        [XmlElement(ElementName = "Data")]
        public Data Data { get; set; }
        [XmlElement(ElementName = "Codigo")]
        public Codigo Codigo { get; set; }
        [XmlElement(ElementName = "Descricao")]
        public Descricao Descricao { get; set; }
        [XmlElement(ElementName = "Fotos")]
        public Fotos Fotos { get; set; }
        [XmlElement(ElementName = "Rota")]
        public Rota Rota { get; set; }
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }
    }
}
