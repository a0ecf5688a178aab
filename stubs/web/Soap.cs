// Stand-in of the vendor's web services (see Principal.cs): the SOAP 1.1 document/literal exchange of the
// client proxies (SoapHttpClientProtocol, namespace http://tempuri.org/). The body element names the method;
// its children are the parameters by name; the answer is <method>Response with <method>Result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ServWeb
{
    public static class Soap
    {
        public const string Ns = "http://tempuri.org/";
        private const string NsSoap = "http://schemas.xmlsoap.org/soap/envelope/";

        private static readonly Dictionary<string, object> servicos = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "servico", new Servico() },
            { "cf2", new Cf2() },
            { "cf3", new Cf3() },
            { "cfFolWeb", new CfFolWeb() },
            { "wsInterfaceAtendimento", new Atendimento() },
        };

        private static readonly Dictionary<string, XmlSerializer> serializadores = new Dictionary<string, XmlSerializer>();

        private static XmlSerializer serializador(Type tipo, string elemento)
        {
            lock (serializadores)
            {
                XmlSerializer s;
                if (!serializadores.TryGetValue(tipo.FullName + "|" + elemento, out s))
                {
                    s = new XmlSerializer(tipo, new XmlRootAttribute(elemento) { Namespace = Ns, IsNullable = !tipo.IsValueType });
                    serializadores[tipo.FullName + "|" + elemento] = s;
                }
                return s;
            }
        }

        public static void Atende(string nomServico, HttpListenerContext ctx)
        {
            object servico;
            string metodo = "";
            try
            {
                if (!servicos.TryGetValue(nomServico, out servico))
                    throw new Exception("Serviço desconhecido: " + nomServico);
                XmlDocument doc = new XmlDocument();
                doc.Load(ctx.Request.InputStream);
                XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
                nsm.AddNamespace("soap", NsSoap);
                XmlElement chamada = null;
                foreach (XmlNode n in doc.SelectSingleNode("/soap:Envelope/soap:Body", nsm).ChildNodes)
                    if (n is XmlElement) { chamada = (XmlElement)n; break; }
                metodo = chamada.LocalName;
                // Unlike an ASP.NET web service, which by default routes by the SOAPAction header
                // that SoapHttpClientProtocol proxies send, this stub never reads that header. It
                // takes the method from the local name of the first element in the Body and
                // matches it case-sensitively against the service's public instance methods.
                MethodInfo mi = servico.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance);
                if (mi == null)
                    throw new Exception("Método desconhecido: " + nomServico + "." + metodo);

                ParameterInfo[] pars = mi.GetParameters();
                object[] valores = new object[pars.Length];
                for (int i = 0; i < pars.Length; i++)
                {
                    XmlElement el = null;
                    foreach (XmlNode n in chamada.ChildNodes)
                        if (n is XmlElement && n.LocalName == pars[i].Name) { el = (XmlElement)n; break; }
                    if (el != null)
                        valores[i] = serializador(pars[i].ParameterType, pars[i].Name).Deserialize(new XmlNodeReader(el));
                    else if (pars[i].ParameterType.IsValueType)
                        valores[i] = Activator.CreateInstance(pars[i].ParameterType);
                }

                object ret;
                try
                {
                    ret = mi.Invoke(servico, valores);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }

                StringBuilder sb = new StringBuilder();
                using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    w.WriteStartElement("soap", "Envelope", NsSoap);
                    w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                    w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                    w.WriteStartElement("Body", NsSoap);
                    w.WriteStartElement(metodo + "Response", Ns);
                    if (mi.ReturnType != typeof(void) && ret != null)
                        serializador(mi.ReturnType, metodo + "Result").Serialize(w, ret);
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                Principal.responde(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + sb));
            }
            catch (Exception ex)
            {
                Console.WriteLine(nomServico + "." + metodo + ": " + ex);
                string falha = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + NsSoap + "\"><soap:Body><soap:Fault>" +
                    "<faultcode>soap:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(ex.Message) +
                    "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                Principal.responde(ctx, 500, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(falha));
            }
        }
    }
}
