/*
 * Occurrence timestamp, e.g. 2020-11-16 14:37:05 in the tests, kept as text rather than parsed
 * into a date.
 */
using System.Xml.Serialization;
namespace IntegracaoComprovei.DanfeResponse
{
    [XmlRoot(ElementName = "Data")]
    public class Data
    {
        [XmlAttribute(AttributeName = "type", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string Type { get; set; }
        [XmlText]
        public string Text { get; set; }
    }
}
