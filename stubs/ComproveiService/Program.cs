// Stand-in for the Comprovei SOAP web service, which cannot be had here. It listens on the address given on its
// command line, accepts the Basic user and password given there too, and answers getDanfeHistory from the DANFEs
// in Danfes.xml beside it, in the rpc/encoded style the real service writes.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace ComproveiService
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Ns1 = "urn:WebServiceComprovei";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        // dotnet run --project stubs/ComproveiService -- http://127.0.0.1:8931/ usuario senha
        public static void Main(string[] args)
        {
            Start(args[0], args[1], args[2]);
            Console.WriteLine("Comprovei stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(string prefix, string usuario, string senha)
        {
            XElement danfes = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Danfes.xml"));
            string authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + senha));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    Answer(context, danfes, authorization);
                }
            });
            return listener;
        }

        static void Answer(HttpListenerContext context, XElement danfes, string authorization)
        {
            int status = 200;
            string text;
            try
            {
                if (context.Request.Headers["Authorization"] != authorization)
                {
                    status = 401;
                    text = "401 Unauthorized: missing or wrong user and password";
                }
                else
                {
                    XElement operation = XElement.Load(context.Request.InputStream).Elements()
                        .First(e => e.Name.LocalName == "Body").Elements().First();
                    if (operation.Name.LocalName != "getDanfeHistory")
                        throw new NotSupportedException("Operation " + operation.Name.LocalName + " is not supported");
                    string chave = operation.Elements().FirstOrDefault(e => e.Name.LocalName == "ChaveDanfe")?.Value;
                    text = Envelope(GetDanfeHistoryResponse(danfes, chave));
                }
            }
            catch (Exception ex)
            {
                status = 500;
                text = Envelope(new XElement(Soap + "Fault",
                    new XElement("faultcode", "SOAP-ENV:Client"), new XElement("faultstring", ex.Message)));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = (status == 401 ? "text/plain" : "text/xml") + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static XElement GetDanfeHistoryResponse(XElement danfes, string chave)
        {
            XElement danfe = danfes.Elements("Danfe").FirstOrDefault(d => !string.IsNullOrEmpty(chave) && (string)d.Attribute("Chave") == chave);
            return new XElement(Ns1 + "getDanfeHistoryResponse",
                new XElement("CodigoRetorno", new XAttribute(Xsi + "type", "xsd:int"), danfe == null ? 1 : 0),
                new XElement("MensagemRetorno", new XAttribute(Xsi + "type", "xsd:string"),
                    danfe == null ? "DANFE " + chave + " nao encontrada" : "Historico da DANFE " + chave),
                danfe == null ? null : Encode(danfe));
        }

        // Copies an element of Danfes.xml with the xsi:type (or xsi:nil) attributes of the rpc/encoded style.
        static XElement Encode(XElement element)
        {
            if (element.HasElements)
                return new XElement(element.Name.LocalName, new XAttribute(Xsi + "type", "ns1:" + element.Name.LocalName),
                    element.Elements().Select(Encode));
            return new XElement(element.Name.LocalName,
                element.Value == "" ? new XAttribute(Xsi + "nil", "true") : new XAttribute(Xsi + "type", "xsd:string"), element.Value);
        }

        static string Envelope(XElement content)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "SOAP-ENV", Soap), new XAttribute(XNamespace.Xmlns + "ns1", Ns1),
                new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XAttribute(Soap + "encodingStyle", "http://schemas.xmlsoap.org/soap/encoding/"),
                new XElement(Soap + "Body", content));
        }
    }
}
