/*
 * Collects repeated Item elements directly under Itens into one list, with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    [XmlRoot(ElementName = "Itens")]
    public class Itens
    {
        [XmlElement(ElementName = "Item")]
        public List<Item> Item { get; set; }
    }
}
