/*
 * Maps a Rota element. Its scalar children, Data included, stay raw strings with no date parsing,
 * while Transportadora and Motorista become nested objects. Any absent child leaves its property
 * null.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Rota")]
    public class Rota
    {
        [XmlElement(ElementName = "Data")]
        public string Data { get; set; }

        [XmlElement(ElementName = "Nome")]
        public string Nome { get; set; }

        [XmlElement(ElementName = "Numero")]
        public string Numero { get; set; }

        [XmlElement(ElementName = "Placa")]
        public string Placa { get; set; }

        [XmlElement(ElementName = "Regiao")]
        public string Regiao { get; set; }

        [XmlElement(ElementName = "Transportadora")]
        public Transportadora Transportadora { get; set; }

        [XmlElement(ElementName = "Motorista")]
        public Motorista Motorista { get; set; }
    }
}
