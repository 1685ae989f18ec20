/*
 * Request payload for downloadDocumentsHistory. It holds the document count as text under the
 * operation's own namespace.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName ="downloadDocumentsHistory", Namespace = "WebServiceComprovei:downloadDocumentsHistory")]
    public class DownloadDocumentsHistory
    {
        [XmlElement(ElementName = "qtdDocumentos", Namespace = "WebServiceComprovei:downloadDocumentsHistory")]
        public string QtdDocumentos { get; set; }
    }
}
