/*
 * Fetches one Danfe history through a SOAP call. getDanfeHistory reads the endpoint and
 * credentials from stored parameters, then builds and serializes the request envelope and posts it
 * with Basic authentication. It then strips namespaces and type markers from the reply and
 * deserializes it with Util.Deserializar. GetParametroValue supplies the configuration, looked up
 * by key on each call.
 */
using IntegracaoComprovei.DanfeResponse;
using JALLENIX.DATAENTITIES;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace IntegracaoComprovei
{
    public class IntegraComprovei
    {
        /// <summary>
        /// Returns the getDanfeHistoryResponse part of the reply. On an HTTP error status it writes
        /// the error body to the console and returns null; any other failure is rethrown as a plain
        /// Exception.
        /// </summary>
        public GetDanfeHistoryResponse getDanfeHistory(string ChaveDanfe)
        {

            try
            {
                // Only the URL is trimmed. A missing parameter yields an empty string, which makes
                // WebRequest.Create throw and reaches the generic rethrow.
                string UrlWebservice = GetParametroValue("UrlComprovei").Trim();

                string Usuario = GetParametroValue("UsuarioComprovei");
                string Senha = GetParametroValue("SenhaComprovei");

                Envelope envelope = new Envelope();
                envelope.Body = new Body();

                // Only getDanfeHistory is set on the body, so it is the single operation element
                // the serializer writes.
                envelope.Body.getDanfeHistory = new GetDanfeHistory {
                ChaveDanfe = new IntegracaoComprovei.ChaveDanfe
                 {
                     Text= ChaveDanfe }
                };

                string XmlEnvio = Util.ReturnXMLSoap(envelope, true);

                string authInfo = "Basic " + System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(Usuario + ":" + Senha));

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(UrlWebservice);



                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] data = encoding.GetBytes(XmlEnvio);

                req.Method = "POST";

                req.Headers.Add("Authorization", authInfo);

                req.ContentLength = data.Length;
                // Plain text/xml with no charset is sent, and no SOAPAction header, unlike the
                // Util helpers.
                req.ContentType = "text/xml";

                Stream stream = req.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                Stream ReceiveStream = res.GetResponseStream();
                StreamReader sr = new StreamReader(ReceiveStream);

                string xml = sr.ReadToEnd();

                XDocument xdoc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
                xdoc.Descendants().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
                // Stripping runs in two passes. RemoveNamespacePrefix renames in place, then
                // RemoveAllNamespaces rebuilds the tree from local names.
                RemoveNamespacePrefix(xdoc.Root);
                xml = RemoveAllNamespaces(xdoc.ToString());

                

                // Example: <CodigoRetorno xsi:type="xsd:string"> first became <CodigoRetorno
                // type="xsd:string">. Removing the marker leaves <CodigoRetorno >, and the " >"
                // replacement gives <CodigoRetorno>.
                xml = xml.Replace("nil=\"true\"", "").Replace("type=\"xsd:string\"", "").Replace("type=\"xsd:int\"", "").Replace("type=\"xsd:integer\"", "").Replace(" >",">").Trim();
                xml = "<?xml version='1.0' encoding='UTF-8'?>" + xml.Replace("&#13;", "");
               
                // Deserializar repeats the namespace and marker removal on this already-cleaned
                // text.
                EnvelopeResponse envelopeResponse = (IntegracaoComprovei.EnvelopeResponse)Util.Deserializar(xml, typeof(IntegracaoComprovei.EnvelopeResponse));




                // A Body without that child returns null; a reply with no Body throws
                // NullReferenceException, which the catch rethrows.
                return envelopeResponse.Body.getDanfeHistoryResponse;
            }
            catch (Exception ex)
            {
                if (ex is WebException && (ex as WebException).Status == WebExceptionStatus.ProtocolError)
                {
                    WebResponse errorResponse = (ex as WebException).Response;
                    using (Stream responseStream = errorResponse.GetResponseStream())
                    {
                        StreamReader reader = new StreamReader(responseStream);
                        string errorText = reader.ReadToEnd();
                        Console.WriteLine(errorText);
                    }
                }
                else
                {
                    throw new Exception(ex.Message + ex.StackTrace);
                }

                return null;
            }
        }

        public static string RemoveAllNamespaces(string xmlDocument)
        {
            XElement xmlDocumentWithoutNs = RemoveAllNamespaces(XElement.Parse(xmlDocument));
            return xmlDocumentWithoutNs.ToString();
        }
        /// <summary>
        /// Recursively copies the tree using local names only. A leaf keeps its text and
        /// attributes, while an element with children keeps only its child elements, dropping its
        /// attributes and any text between children.
        /// </summary>
        private static XElement RemoveAllNamespaces(XElement xmlDocument)
        {
            if (!xmlDocument.HasElements)
            {
                XElement xElement = new XElement(xmlDocument.Name.LocalName);
                xElement.Value = xmlDocument.Value;

                foreach (XAttribute attribute in xmlDocument.Attributes())
                    xElement.Add(attribute);

                return xElement;
            }
            return new XElement(xmlDocument.Name.LocalName, xmlDocument.Elements().Select(el => RemoveAllNamespaces(el)));
        }

        public static string RemoveAllXmlNamespace(string xmlData)
        {
            string pattern = @"\s+xmlns\s*(:\w)?\s*=\s*\""(?<url>[^\""]*)\""";
            MatchCollection matchCol = Regex.Matches(xmlData, pattern);
            foreach (Match match in matchCol)
            {
                xmlData = xmlData.Replace(match.ToString(), "");
            }

            return xmlData;
        }


        public static void RemoveNamespacePrefix(XElement element)
        {
            if (element.Name.Namespace != null)
                element.Name = element.Name.LocalName;

            //take a copy & removed from original;  
            XAttribute[] atts = element.Attributes().ToArray();
            element.RemoveAttributes();

            foreach (XAttribute att in atts)
            {
                XAttribute newAtt = att;
                if (att.Name.Namespace != null)
                    newAtt = new XAttribute(att.Name.LocalName, att.Value);
                element.Add(newAtt);
            }
            foreach (XElement el in element.Descendants())
                RemoveNamespacePrefix(el);

        }

        /// <summary>
        /// Looks up a parameter through ParametrosConfig.ListarFiltro and returns the
        /// parametroValue column of the first row as text. A null table or no rows gives an empty
        /// string, and rows after the first are ignored.
        /// </summary>
        protected string GetParametroValue(string Key)
        {
            string ParametroValue = string.Empty;
            try
            {
                ParametrosConfig parametrosConfig = new ParametrosConfig();
                parametrosConfig.parametroKey = Key;

                System.Data.DataTable dataTable = parametrosConfig.ListarFiltro();
                if (dataTable != null)
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        ParametroValue = dataTable.Rows[0]["parametroValue"].ToString();
                    }
                }
            }
            catch (Exception)
            {

                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }

            return ParametroValue;
        }
    }
}
