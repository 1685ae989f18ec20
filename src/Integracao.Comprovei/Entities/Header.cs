/*
 * SOAP header holding Credenciais, whose namespace is WebServiceComprovei, without the urn: prefix
 * the operations use.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Header", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class Header
    {
        [XmlElement(ElementName = "Credenciais", Namespace = "WebServiceComprovei")]
        public Credenciais Credenciais { get; set; }
    }
}
