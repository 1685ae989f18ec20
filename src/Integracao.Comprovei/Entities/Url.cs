/*
 * Plain holder for a single string, with no XML mapping attributes.
 */
namespace IntegracaoComprovei
{
    public class Url
    {
        public string cdatasection { get; set; }
    }
}
