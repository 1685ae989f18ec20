/*
 * Response to downloadDocumentsHistory, carrying status and protocolo as text. Every name is bound
 * to the operation namespace, so the source XML must keep that namespace to deserialize.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName ="downloadDocumentsHistoryResponse", Namespace = "WebServiceComprovei:downloadDocumentsHistory")]
    public class DownloadDocumentsHistoryResponse
    {
        [XmlElement(ElementName ="status", Namespace = "WebServiceComprovei:downloadDocumentsHistory")]
        public string Status { get; set; }
        [XmlElement(ElementName = "protocolo", Namespace = "WebServiceComprovei:downloadDocumentsHistory")]
        public string Protocolo { get; set; }
    }
}
