/*
 * The getDanfeHistory operation element, in namespace urn:WebServiceComprovei, carrying the
 * requested key.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "getDanfeHistory", Namespace = "urn:WebServiceComprovei")]
    public class GetDanfeHistory
    {
        [XmlElement(ElementName = "ChaveDanfe")]
        public ChaveDanfe ChaveDanfe { get; set; }
    }
}
