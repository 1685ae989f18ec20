/*
 * Integration tests that run IntegraComprovei over HTTP against the in-process ComproveiService
 * listener. Each test starts the listener with the URL and user read through ParametrosConfig and
 * a password it passes in, and its using declaration closes the listener when the test ends, which
 * also ends the listener's accept loop. xUnit runs the tests of one class one after another, so
 * each can bind the same prefix in turn. They cover a found key, an unknown key, refused
 * credentials, and the raw Util POST helpers.
 */
using System.Net;
using IntegracaoComprovei.DanfeResponse;
using JALLENIX.DATAENTITIES;
using Xunit;

namespace IntegracaoComprovei.Tests
{
    // Each test starts the Comprovei stand-in on the address of the example's ParametrosConfig.xml.
    public class IntegraComproveiTests
    {
        /// <summary>
        /// A 44-digit key the tests expect Danfes.xml to hold; UtilTests uses the same value.
        /// </summary>
        const string Chave = "35201112345678000190550010000012341000012347";

        static string Parametro(string key)
        {
            // Takes the first matching row; a key missing from ParametrosConfig.xml leaves the
            // table empty and Rows[0] throws, failing the test.
            return new ParametrosConfig { parametroKey = key }.ListarFiltro().Rows[0]["parametroValue"].ToString();
        }

        static HttpListener StartService(string senha)
        {
            // The password is a parameter so the refused-credentials test can start the service
            // with one other than the configured SenhaComprovei.
            return ComproveiService.Program.Start(Parametro("UrlComprovei"), Parametro("UsuarioComprovei"), senha);
        }

        static string Request(string chave)
        {
            // Builds a getDanfeHistory envelope with no Header, so no Credenciais element is
            // written.
            return Util.ReturnXMLSoap(new Envelope { Body = new Body { getDanfeHistory = new GetDanfeHistory { ChaveDanfe = new ChaveDanfe { Text = chave } } } }, true);
        }

        [Fact]
        public void GetDanfeHistory_ReturnsTheHistoryOfAKnownKey()
        {
            using HttpListener service = StartService(Parametro("SenhaComprovei"));

            GetDanfeHistoryResponse response = new IntegraComprovei().getDanfeHistory(Chave);

            // CodigoRetorno compares as the string "0", matching what the service writes for a
            // found key.
            Assert.Equal("0", response.CodigoRetorno);
            Assert.Equal("1234", response.Danfe.Numero.Text);
            Assert.Equal("1", response.Danfe.Serie.Text);
            Assert.Equal("12345678000190", response.Danfe.Documento.Text);
            Assert.Equal(2, response.Danfe.Ocorrencias.Ocorrencia.Count);
            // Index 1 is the second Ocorrencia in Danfes.xml; the service copies elements in
            // order, so reordering that file breaks this test.
            Ocorrencia entrega = response.Danfe.Ocorrencias.Ocorrencia[1];
            Assert.Equal("2020-11-16 14:37:05", entrega.Data.Text);
            Assert.Equal("Entrega realizada", entrega.Descricao.Text);
            Assert.Equal(2, entrega.Fotos.Foto.Count);
            Assert.Equal("ABC1D23", entrega.Rota.Placa.Text);
            // The ampersand has to survive XML escaping on the service side and unescaping on the
            // client side.
            Assert.Equal("Silva & Filhos Transportes", entrega.Rota.Transportadora.Nome.Text);
            Assert.Equal("Joao Pereira", entrega.Rota.Motorista.Nome.Text);
        }

        [Fact]
        public void GetDanfeHistory_OfAnUnknownKey_SaysNotFound()
        {
            using HttpListener service = StartService(Parametro("SenhaComprovei"));

            // A well-formed key absent from Danfes.xml, so the service answers code 1 with no
            // Danfe element.
            GetDanfeHistoryResponse response = new IntegraComprovei().getDanfeHistory("35000000000000000000550010000000001000000000");

            Assert.NotEqual("0", response.CodigoRetorno);
            Assert.Contains("nao encontrada", response.MensagemRetorno);
            Assert.Null(response.Danfe);
        }

        [Fact]
        public void GetDanfeHistory_WithAWrongPassword_ReturnsNull()
        {
            using HttpListener service = StartService("outra-senha");

            // The Authorization header does not match, so the service sends a plain-text 401,
            // which the client is expected to turn into null.
            Assert.Null(new IntegraComprovei().getDanfeHistory(Chave));
        }

        [Fact]
        public void ExecutePostSoap_ReturnsTheAnswerWithCredentialsAndThe401TextWithout()
        {
            using HttpListener service = StartService(Parametro("SenhaComprovei"));
            string url = Parametro("UrlComprovei");

            // This call adds Basic credentials and gets the SOAP answer; the next sends none and
            // is expected to return the 401 text rather than throw.
            string answer = Util.ExecutePostSoapBasicAutentication(url, Request(Chave), "getDanfeHistory", ContentType.TextXml, Charset.UTF_8, Parametro("UsuarioComprovei"), Parametro("SenhaComprovei"));
            string refused = Util.ExecutePostSoap(url, Request(Chave), "getDanfeHistory", ContentType.TextXml, Charset.UTF_8);

            // Matching raw text pins the encoding: leaf values carry xsi:type="xsd:string", with
            // the xsi prefix declared on the Envelope.
            Assert.Contains("<Placa xsi:type=\"xsd:string\">ABC1D23</Placa>", answer);
            Assert.StartsWith("401 Unauthorized", refused);
        }
    }
}
