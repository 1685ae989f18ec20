/*
 * Result of the getDanfeHistory call. The return code and message stay raw strings, and the Danfe
 * element maps to the Danfe type from DanfeResponse.
 */
using IntegracaoComprovei.DanfeResponse;
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "getDanfeHistoryResponse")]
    public class GetDanfeHistoryResponse
    {
        [XmlElement(ElementName = "CodigoRetorno")]
        public string CodigoRetorno { get; set; }
        [XmlElement(ElementName = "MensagemRetorno")]
        public string MensagemRetorno { get; set; }
        [XmlElement(ElementName = "Danfe")]
        public  Danfe Danfe { get; set; }
    }
}
