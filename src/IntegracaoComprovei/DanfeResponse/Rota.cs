/*
 * Binds a Rota element to its Data, Nome, Numero, Placa, Regiao, Transportadora and Motorista
 * children for XmlSerializer. It sits inside Ocorrencia and is the deepest branch of the response
 * tree.
 */
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "Rota")]
    public class Rota
    {
        /// <summary>
        /// Data and Nome use the same types as Ocorrencia, Transportadora and Motorista, so those
        /// elements share one shape.
        /// </summary>
        [XmlElement(ElementName = "Data")]
        public Data Data { get; set; }
        [XmlElement(ElementName = "Nome")]
        public Nome Nome { get; set; }
        [XmlElement(ElementName = "Numero")]
        public Numero Numero { get; set; }
        [XmlElement(ElementName = "Placa")]
        public Placa Placa { get; set; }
        [XmlElement(ElementName = "Regiao")]
        public Regiao Regiao { get; set; }
        [XmlElement(ElementName = "Transportadora")]
        public Transportadora Transportadora { get; set; }
        [XmlElement(ElementName = "Motorista")]
        public Motorista Motorista { get; set; }
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }
    }
}
