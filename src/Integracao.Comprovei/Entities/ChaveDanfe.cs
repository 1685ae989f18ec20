/*
 * Holds the DANFE key as the text of a ChaveDanfe element.
 */
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "ChaveDanfe")]
    public class ChaveDanfe
    {
        [XmlText]
        public string Text { get; set; }
    }
}
