/*
 * Request payload asking for an export protocol's status. It sends the protocol value as text in
 * the operation namespace.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName ="getExportProtocolStatus", Namespace ="WebServiceComprovei:getExportProtocolStatus")]
    public class GetExportProtocolStatus
    {
        [XmlElement(ElementName = "protocolo", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string Protocolo { get; set; }
    }
}
