/*
 * Top-level object XmlSerializer builds from a getDanfeHistoryResponse element in the
 * urn:WebServiceComprovei namespace, exposing its CodigoRetorno, MensagemRetorno and a single
 * Danfe element.
 */
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "getDanfeHistoryResponse", Namespace = "urn:WebServiceComprovei")]
    public class GetDanfeHistoryResponse
    {
        [XmlElement(ElementName = "CodigoRetorno")]
        public CodigoRetorno CodigoRetorno { get; set; }
        [XmlElement(ElementName = "MensagemRetorno")]
        public MensagemRetorno MensagemRetorno { get; set; }
        [XmlElement(ElementName = "Danfe")]
        public Danfe Danfe { get; set; }
    }
}
