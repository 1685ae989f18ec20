/*
 * Two enums whose members take the implicit values zero, one and two.
 */
namespace IntegracaoComprovei
{
    public enum Charset
    {
        ISO_8859_1,
        ISO_8859_8,
        UTF_8
    }
    public enum ContentType
    {
        TextXml,
        Json,
        SoapXml
    }

}
