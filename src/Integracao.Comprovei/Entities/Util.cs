/*
 * Shared SOAP helpers. ReturnXMLSoap turns a request object into XML text, the two ExecutePost
 * methods send that text by HTTP POST and return the response body as a string, and Deserializar
 * normalizes response XML and builds a typed object from it. Deserializar relies on
 * RemoveNamespacePrefix and RemoveAllXmlNamespace to strip namespaces, so its target types must
 * declare namespace-free names. Failures other than HTTP error statuses are rethrown as a plain
 * Exception whose text joins the message and stack trace, so the original exception type is lost.
 * Credenciais, declared here too, maps a user and password pair in its own XML namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace IntegracaoComprovei
{
    public static class Util
    {
        /// <summary>
        /// Serializes with an XmlSerializer built for the runtime type of Envelope, so that type's
        /// XmlRoot and XmlElement attributes decide the element names. A null argument fails at
        /// GetType and surfaces through the rethrow below.
        /// </summary>
        public static string ReturnXMLSoap(object Envelope, bool OmitXmlDeclaration)
        {
            string xml = "";
            try
            {
                Type t = Envelope.GetType();
                XmlSerializer ser = new XmlSerializer(t);
                using (StringWriter textWriter = new StringWriter())
                {
                    XmlWriterSettings settings = new XmlWriterSettings();
                    // Passing true drops the XML declaration line, which is how getDanfeHistory
                    // builds its request text.
                    settings.OmitXmlDeclaration = OmitXmlDeclaration;
                    using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                    {
                        ser.Serialize(xmlWriter, Envelope);                        
                        xml = textWriter.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The new Exception's message is the original message followed directly by its
                // stack trace; no inner exception is attached.
                throw new Exception(ex.Message + ex.StackTrace);
            }
            return xml;
        }


        /// <summary>
        /// Posts XmlEnvio to Url and returns the response body as text. On an HTTP error status it
        /// returns the server's error body instead of throwing, so callers get a string in both
        /// cases and must inspect its content.
        /// </summary>
        public static string ExecutePostSoap(string Url, string XmlEnvio, string SoapAction, ContentType ContentType, Charset Charset)
        {
            string _return = string.Empty;

            try
            {
                // This sets TLS 1.2 on the process-wide ServicePointManager, so it affects every
                // later request in the process, not only this one.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);

                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] data = encoding.GetBytes(XmlEnvio);

                req.Method = "POST";

                // ContentLength is the byte count of the ASCII-encoded XmlEnvio, which is the
                // exact buffer written below.
                req.ContentLength = data.Length;
                // The SOAPAction header is Url and SoapAction joined with no separator, so
                // SoapAction must carry any delimiter it needs.
                req.Headers.Add("SOAPAction", Url + SoapAction);
                // Gzip or deflate replies are decompressed before ReadToEnd sees them.
                req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                string contentTypeExtract = string.Empty;
                string charsetTypeExtract = string.Empty;

                switch (ContentType)
                {
                    case ContentType.TextXml:
                        contentTypeExtract = "text/xml";
                        break;
                    case ContentType.Json:
                        contentTypeExtract = "application/json";
                        break;
                    case ContentType.SoapXml:
                        contentTypeExtract = "application/soap+xml";
                        break;
                    default:
                        break;
                }

                switch (Charset)
                {
                    case Charset.ISO_8859_1:
                        charsetTypeExtract = "charset=ISO-8859-1";
                        break;
                    case Charset.ISO_8859_8:
                        charsetTypeExtract = "charset=ISO-8859-8";
                        break;
                    case Charset.UTF_8:
                        charsetTypeExtract = "charset=UTF-8";
                        break;
                    default:
                        break;
                }

                // Example: TextXml with UTF_8 gives "text/xml;charset=UTF-8". An enum value with
                // no case leaves its side empty around the semicolon, as in ";charset=UTF-8".
                req.ContentType = contentTypeExtract + ";" + charsetTypeExtract;

                // The body must be fully written and closed before GetResponse, which sends the
                // request and waits for the reply.
                Stream stream = req.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                Stream ReceiveStream = res.GetResponseStream();
                // The reply is decoded as UTF-8 unless a byte order mark indicates another
                // encoding; the declared response charset is not consulted.
                StreamReader sr = new StreamReader(ReceiveStream, Encoding.UTF8);

                _return = sr.ReadToEnd();

            }
            catch (Exception ex)
            {
                // ProtocolError means the server answered with an error status. Its body is read
                // and returned as if it were a normal result.
                if (ex is WebException && (ex as WebException).Status == WebExceptionStatus.ProtocolError)
                {
                    WebResponse errorResponse = (ex as WebException).Response;
                    using (Stream responseStream = errorResponse.GetResponseStream())
                    {
                        StreamReader reader = new StreamReader(responseStream);
                        string errorText = reader.ReadToEnd();
                        return errorText;                        
                    } 
                }
                else
                {
                    throw new Exception(ex.Message + ex.StackTrace);
                }
            }

            return _return;

            
        }

        /// <summary>
        /// Same flow as ExecutePostSoap with an added Basic Authorization header. Unlike that
        /// method, it sets neither ContentLength nor automatic decompression.
        /// </summary>
        public static string ExecutePostSoapBasicAutentication(string Url, string XmlEnvio, string SoapAction, ContentType ContentType, Charset Charset, string user, string senha)
        {
            string _return = string.Empty;

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);

                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] data = encoding.GetBytes(XmlEnvio);

                req.Method = "POST";

                // The header value is "Basic " plus the Base64 of user:senha encoded with
                // Encoding.Default; for example, user "a" and senha "b" give "Basic YTpi".
                string authInfo = "Basic " + System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(user + ":" + senha));
                req.Headers.Add("Authorization", authInfo);

               
                req.Headers.Add("SOAPAction", Url + SoapAction);


                string contentTypeExtract = string.Empty;
                string charsetTypeExtract = string.Empty;

                switch (ContentType)
                {
                    case ContentType.TextXml:
                        contentTypeExtract = "text/xml";
                        break;
                    case ContentType.Json:
                        contentTypeExtract = "application/json";
                        break;
                    case ContentType.SoapXml:
                        contentTypeExtract = "application/soap+xml";
                        break;
                    default:
                        break;
                }

                switch (Charset)
                {
                    case Charset.ISO_8859_1:
                        charsetTypeExtract = "charset=ISO-8859-1";
                        break;
                    case Charset.ISO_8859_8:
                        charsetTypeExtract = "charset=ISO-8859-8";
                        break;
                    case Charset.UTF_8:
                        charsetTypeExtract = "charset=UTF-8";
                        break;
                    default:
                        break;
                }

                req.ContentType = contentTypeExtract + ";" + charsetTypeExtract;

                Stream stream = req.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                Stream ReceiveStream = res.GetResponseStream();
                StreamReader sr = new StreamReader(ReceiveStream, Encoding.UTF8);

                _return = sr.ReadToEnd();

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
                        return errorText;
                    }
                }
                else
                {
                    throw new Exception(ex.Message + ex.StackTrace);
                }
            }

            return _return;


        }

        /// <summary>
        /// Makes response XML readable by a namespace-free type, then deserializes it into tipo. It
        /// drops namespace declarations, strips prefixes, removes leftover xmlns text and the nil
        /// and xsd type markers. The resulting root element must match tipo's root mapping, or
        /// Deserialize throws InvalidOperationException.
        /// </summary>
        public static Object Deserializar(string xml, Type tipo)
        {
            XDocument xdoc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
            // Removing every namespace declaration first leaves only the prefixed names, which the
            // next call renames.
            xdoc.Descendants().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            RemoveNamespacePrefix(xdoc.Root);
            // xdoc.ToString() writes no XML declaration; the regex then removes any xmlns text
            // still present.
            xml = RemoveAllXmlNamespace(xdoc.ToString());
            
            // Once prefixes are gone, xsi:nil="true" reads as nil="true" and xsi:type="xsd:string"
            // reads as type="xsd:string". These plain-text replacements delete those markers and
            // leave extra spaces inside the tags. There is no xsd:integer case here;
            // getDanfeHistory removes that one before calling in.
            xml = xml.Replace("nil=\"true\"", "").Replace("type=\"xsd:string\"", "").Replace("type=\"xsd:int\"", "");

            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
            {
                reader.MoveToContent();

                // Loading the text as an element makes malformed XML throw here, before the
                // declaration is added. The loaded element itself is not kept.
                XElement.Load(reader);
            }

            // Prepends a UTF-8 declaration and deletes every literal &#13; sequence from the text.
            xml = "<?xml version='1.0' encoding='UTF-8'?>" + xml.Replace("&#13;", "");

            StringReader xmlStream = new StringReader(xml);
            XmlSerializer serializer = new XmlSerializer(tipo);
            
            // The return type is object, so callers cast to the type they passed as tipo.
            return serializer.Deserialize(xmlStream);

        }

        /// <summary>
        /// Deletes each whitespace-led xmlns attribute that the pattern matches, by plain string
        /// replacement. For example, ` xmlns="u"` and ` xmlns:a="u"` are removed, but `
        /// xmlns:ab="u"` is not, because the optional prefix group takes exactly one word
        /// character.
        /// </summary>
        public static string RemoveAllXmlNamespace(string xmlData)
        {
            string pattern = @"\s+xmlns\s*(:\w)?\s*=\s*\""(?<url>[^\""]*)\""";
            MatchCollection matchCol = Regex.Matches(xmlData, pattern);
            foreach (Match match in matchCol)
            {
                // Replace removes every occurrence of the matched text, so a repeated identical
                // declaration disappears in one pass.
                xmlData = xmlData.Replace(match.ToString(), "");
            }

            return xmlData;
        }


        /// <summary>
        /// Renames the element and each of its attributes to their local names, in place, then
        /// repeats this for its descendants. XName.Namespace is XNamespace.None, not null, for
        /// unqualified names, so every element passes the check and is renamed.
        /// </summary>
        public static void RemoveNamespacePrefix(XElement element)
        {
            if (element.Name.Namespace != null)
                element.Name = element.Name.LocalName;

            //take a copy & removed from original;  
            XAttribute[] atts = element.Attributes().ToArray();
            // An XAttribute's name is read-only, so attributes are copied out and removed first.
            // Each one is then re-added, rebuilt under its local name.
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
    }

    /// <summary>
    /// Maps Usuario and Senha as plain strings in one shared XML namespace.
    /// </summary>
    [XmlRoot(ElementName = "Credenciais", Namespace = "WebServiceComprovei")]
    public class Credenciais
    {
        [XmlElement(ElementName = "Usuario", Namespace = "WebServiceComprovei")]
        public string Usuario { get; set; }
        [XmlElement(ElementName = "Senha", Namespace = "WebServiceComprovei")]
        public string Senha { get; set; }
    }
}
