/*
 * Unit tests of Util that need no network. Two serialize an Envelope with ReturnXMLSoap and
 * inspect the result through LINQ to XML by namespace-qualified names; the third feeds a literal
 * rpc/encoded answer to Deserializar and walks the typed response. That literal has the shape the
 * ComproveiService listener produces, including xsi:type on every element, an xsi:nil Regiao and
 * repeated Foto elements, so it exercises the response classes without starting a listener.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace IntegracaoComprovei.Tests
{
    public class UtilTests
    {
        /// <summary>
        /// SOAP 1.1 envelope namespace; Header and Body must be looked up under it, since bare
        /// local names would not match.
        /// </summary>
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        [Fact]
        public void ReturnXMLSoap_PutsTheKeyUnderGetDanfeHistory()
        {
            Envelope envelope = new Envelope { Body = new Body { getDanfeHistory = new GetDanfeHistory { ChaveDanfe = new ChaveDanfe { Text = "35201112345678000190550010000012341000012347" } } } };

            // Single() fails the test if Body holds anything besides the one operation element.
            XElement operation = XElement.Parse(Util.ReturnXMLSoap(envelope, true)).Element(Soap + "Body").Elements().Single();

            // Compares the full name, so a change to the operation's namespace fails here.
            Assert.Equal(XName.Get("getDanfeHistory", "urn:WebServiceComprovei"), operation.Name);
            // ChaveDanfe is found by local name only, so this check holds whatever namespace the
            // child is written in.
            Assert.Equal("35201112345678000190550010000012341000012347", operation.Elements().Single(e => e.Name.LocalName == "ChaveDanfe").Value);
        }

        [Fact]
        public void ReturnXMLSoap_PutsTheCredenciaisInTheHeader()
        {
            // Header credentials and a DownloadDocumentsHistory body together show that
            // ReturnXMLSoap writes both parts of the envelope.
            Envelope envelope = new Envelope
            {
                Header = new Header { Credenciais = new Credenciais { Usuario = "comprovei", Senha = "senha123" } },
                Body = new Body { DownloadDocumentsHistory = new DownloadDocumentsHistory { QtdDocumentos = "10" } }
            };

            XElement soap = XElement.Parse(Util.ReturnXMLSoap(envelope, true));
            // Credenciais uses the bare WebServiceComprovei namespace from Header, not the urn:
            // form of the operations.
            XNamespace ws = "WebServiceComprovei";
            XElement credenciais = soap.Element(Soap + "Header").Element(ws + "Credenciais");

            Assert.Equal("comprovei", credenciais.Element(ws + "Usuario").Value);
            Assert.Equal("senha123", credenciais.Element(ws + "Senha").Value);
            // The QtdDocumentos property is expected to come out as a qtdDocumentos element, and
            // Single requires exactly one anywhere under Body.
            Assert.Equal("10", soap.Element(Soap + "Body").Descendants().Single(e => e.Name.LocalName == "qtdDocumentos").Value);
        }

        [Fact]
        public void Deserializar_ReadsTheServiceAnswer()
        {
            // Verbatim string: each doubled quote stands for one quote in the XML.
            string answer = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<SOAP-ENV:Envelope xmlns:SOAP-ENV=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:ns1=""urn:WebServiceComprovei"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" SOAP-ENV:encodingStyle=""http://schemas.xmlsoap.org/soap/encoding/"">
<SOAP-ENV:Body><ns1:getDanfeHistoryResponse>
<CodigoRetorno xsi:type=""xsd:int"">0</CodigoRetorno><MensagemRetorno xsi:type=""xsd:string"">Sucesso</MensagemRetorno>
<Danfe xsi:type=""ns1:Danfe""><Numero xsi:type=""xsd:string"">1234</Numero><Serie xsi:type=""xsd:string"">1</Serie><Documento xsi:type=""xsd:string"">12345678000190</Documento>
<Ocorrencias xsi:type=""ns1:Ocorrencias""><Ocorrencia xsi:type=""ns1:Ocorrencia""><Data xsi:type=""xsd:string"">2020-11-16 14:37:05</Data><Codigo xsi:type=""xsd:string"">1</Codigo><Descricao xsi:type=""xsd:string"">Entrega realizada</Descricao>
<Fotos xsi:type=""ns1:Fotos""><Foto xsi:type=""xsd:string"">https://fotos.comprovei.example/1.jpg</Foto><Foto xsi:type=""xsd:string"">https://fotos.comprovei.example/2.jpg</Foto></Fotos>
<Rota xsi:type=""ns1:Rota""><Placa xsi:type=""xsd:string"">ABC1D23</Placa><Regiao xsi:nil=""true""/>
<Transportadora xsi:type=""ns1:Transportadora""><CNPJ xsi:type=""xsd:string"">45987654000121</CNPJ><Nome xsi:type=""xsd:string"">Rapido Sul</Nome></Transportadora>
<Motorista xsi:type=""ns1:Motorista""><Codigo xsi:type=""xsd:string"">731</Codigo><Nome xsi:type=""xsd:string"">Joao Pereira</Nome></Motorista></Rota>
</Ocorrencia></Ocorrencias></Danfe>
</ns1:getDanfeHistoryResponse></SOAP-ENV:Body></SOAP-ENV:Envelope>";

            // Deserializar's result is cast to EnvelopeResponse before the getDanfeHistoryResponse
            // is taken from its Body.
            GetDanfeHistoryResponse response = ((EnvelopeResponse)Util.Deserializar(answer, typeof(EnvelopeResponse))).Body.getDanfeHistoryResponse;

            Assert.Equal("0", response.CodigoRetorno);
            Assert.Equal("Sucesso", response.MensagemRetorno);
            Assert.Equal("1234", response.Danfe.Numero.Text);
            // Assert.Single both checks that the list holds exactly one Ocorrencia and returns it.
            DanfeResponse.Ocorrencia ocorrencia = Assert.Single(response.Danfe.Ocorrencias.Ocorrencia);
            Assert.Equal("Entrega realizada", ocorrencia.Descricao.Text);
            // The photo list keeps the order of the Foto elements in the answer.
            Assert.Equal(new[] { "https://fotos.comprovei.example/1.jpg", "https://fotos.comprovei.example/2.jpg" }, ocorrencia.Fotos.Foto);
            Assert.Equal("ABC1D23", ocorrencia.Rota.Placa.Text);
            // The carrier's CNPJ and Nome and the driver's Nome come from same-named elements
            // under different parents.
            Assert.Equal("45987654000121", ocorrencia.Rota.Transportadora.CNPJ.Text);
            Assert.Equal("Joao Pereira", ocorrencia.Rota.Motorista.Nome.Text);
        }
    }
}
