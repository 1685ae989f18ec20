/*
 * XmlElement on the list gathers each Ocorrencia child directly under Ocorrencias, in order; the
 * example program treats a null list as empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "Ocorrencias")]
    public class Ocorrencias
    {
        [XmlElement(ElementName = "Ocorrencia")]
        public List<Ocorrencia> Ocorrencia { get; set; }
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }
    }
}
