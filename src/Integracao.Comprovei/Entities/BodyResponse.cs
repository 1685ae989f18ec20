/*
 * Maps a namespace-free response Body and binds only its getDanfeHistoryResponse child.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName ="Body")]
    public class BodyResponse
    {
        [XmlElement(ElementName = "getDanfeHistoryResponse")]
        public GetDanfeHistoryResponse getDanfeHistoryResponse { get; set; }
    }
}
