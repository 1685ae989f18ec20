/*
 * Response to getExportProtocolStatus. Every element, from status through url, is bound in the
 * operation's namespace and kept as raw text, so the two dates and processado are not parsed into
 * DateTime or bool.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName ="getExportProtocolStatusResponse", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
    public class GetExportProtocolStatusResponse
    {
        [XmlElement(ElementName = "status", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string Status { get; set; }

        [XmlElement(ElementName = "protocolo", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string Protocolo { get; set; }

        [XmlElement(ElementName = "metodo", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string Metodo { get; set; }

        /// <summary>
        /// The dataCriacao and dataConclusao properties keep the server's formatting unchanged;
        /// converting them requires the exact format the service sends.
        /// </summary>
        [XmlElement(ElementName = "dataCriacao", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string DataCriacao { get; set; }

        [XmlElement(ElementName = "dataConclusao", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string DataConclusao { get; set; }

        [XmlElement(ElementName = "processado", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string Processado { get; set; }

        [XmlElement(ElementName = "resultado", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string Resultado { get; set; }

        /// <summary>
        /// This property is named url in lower case and is a plain string, not the Url class.
        /// </summary>
        [XmlElement(ElementName = "url", Namespace = "WebServiceComprovei:getExportProtocolStatus")]
        public string url { get; set; }
    }
}
