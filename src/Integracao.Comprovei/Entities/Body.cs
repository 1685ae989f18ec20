/*
 * Request-side SOAP body. Each property maps one operation element, and each element has its own
 * XML namespace. XmlSerializer writes only the properties that are not null, so the single one
 * that is set decides which call the envelope carries.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName ="Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Body
    {
        [XmlElement(ElementName = "downloadDocumentsHistory", Namespace = "WebServiceComprovei:downloadDocumentsHistory")]
        public DownloadDocumentsHistory DownloadDocumentsHistory { get; set; }

        [XmlElement(ElementName="getExportProtocolStatus", Namespace ="WebServiceComprovei:getExportProtocolStatus")]
        public GetExportProtocolStatus GetExportProtocolStatus { get; set; }
        [XmlElement(ElementName = "getDanfeHistory", Namespace = "urn:WebServiceComprovei")]
        public GetDanfeHistory getDanfeHistory { get; set; }
    }
}
