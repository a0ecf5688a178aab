// Stand-in for the eSocial web services AssinadorXML calls (WsEnviarLoteEventos and WsConsultarLoteEventos),
// which cannot be reached from here. A small SOAP 1.1 host (HttpListener) that does the work of the two
// services on what it is sent:
// - send: checks the batch envelope (envioLoteEventos with 1 to 50 events), keeps the batch as
//   <folder>/<protocol>.xml and answers cdResposta 201 with protocoloEnvio (401 for a malformed batch);
// - query: answers from the batch kept under the protocol: 101 while it waits (the optional delay), then 201
//   with one retornoEventos/evento per event, echoing its Id, with recibo/nrRecibo when the event's Id is
//   well formed and unique in the batch and its XML signature (enveloped, RSA-SHA256, certificate in KeyInfo)
//   checks, or ocorrencias otherwise; an unknown protocol gets 501.
// The certificate's chain is not checked (a test certificate has none). Start:
//   mono ESocialServidor.exe [prefix, default http://localhost:8095/] [folder, default ./eSocialLotes] [delay in seconds, default 0]
using System;
using System.Deployment.Internal.CodeSigning;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace ESocialServidor
{
    static class Program
    {
        const string NsEnvio = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/v1_1_0";
        const string NsConsulta = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/consulta/retornoProcessamento/v1_1_0";
        static string pasta;
        static int atraso;

        static void Main(string[] args)
        {
            string prefixo = args.Length > 0 ? args[0] : "http://localhost:8095/";
            pasta = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eSocialLotes");
            atraso = args.Length > 2 ? int.Parse(args[2]) : 0;
            Directory.CreateDirectory(pasta);
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256");
            // Listens on the prefix as given, plain HTTP by default, and accepts any caller. The
            // real eSocial endpoints accept only HTTPS with a client certificate, which this stub
            // never asks for.
            HttpListener http = new HttpListener();
            http.Prefixes.Add(prefixo);
            http.Start();
            Console.WriteLine("eSocial (stand-in) at " + prefixo + ", batches in " + pasta);
            while (true)
            {
                HttpListenerContext ctx = http.GetContext();
                string resposta;
                try
                {
                    XmlDocument req = new XmlDocument { PreserveWhitespace = true };
                    req.Load(ctx.Request.InputStream);
                    // One listener serves both operations and tells them apart only by the body,
                    // so any request without EnviarLoteEventos is treated as a query. The real
                    // services sit at two separate endpoints.
                    if (req.GetElementsByTagName("EnviarLoteEventos", NsEnvio).Count > 0)
                        resposta = envelope("EnviarLoteEventos", NsEnvio, recebeLote(req));
                    else
                        resposta = envelope("ConsultarLoteEventos", NsConsulta, consultaLote(texto(req, "protocoloEnvio")));
                }
                catch (Exception e)
                {
                    resposta = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>" +
                               "<faultcode>soap:Client</faultcode><faultstring>" + SecurityElement(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                    ctx.Response.StatusCode = 500;
                }
                byte[] corpo = Encoding.UTF8.GetBytes(resposta);
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = corpo.Length;
                ctx.Response.OutputStream.Write(corpo, 0, corpo.Length);
                ctx.Response.Close();
            }
        }

        static string SecurityElement(string s) { return System.Security.SecurityElement.Escape(s); }

        static string texto(XmlDocument doc, string tag)
        {
            XmlNodeList nos = doc.GetElementsByTagName(tag);
            return nos.Count > 0 ? nos[0].InnerText.Trim() : "";
        }

        static string envelope(string metodo, string ns, string conteudo)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                   "<" + metodo + "Response xmlns=\"" + ns + "\"><" + metodo + "Result>" + conteudo + "</" + metodo + "Result></" + metodo + "Response>" +
                   "</soap:Body></soap:Envelope>";
        }

        static string status(string cd, string desc)
        {
            return "<status><cdResposta>" + cd + "</cdResposta><descResposta>" + desc + "</descResposta></status>";
        }

        /// <summary>Keeps a well-formed batch under a new protocol number and answers the send.</summary>
        static string recebeLote(XmlDocument req)
        {
            const string ns = "http://www.esocial.gov.br/schema/lote/eventos/envio/retornoEnvio/v1_1_0";
            XmlNodeList lotes = req.GetElementsByTagName("envioLoteEventos");
            XmlElement lote = lotes.Count > 0 ? (XmlElement)lotes[0].ParentNode : null;
            int qtd = lote == null ? 0 : lote.GetElementsByTagName("evento").Count;
            if (qtd < 1 || qtd > 50)
                return "<eSocial xmlns=\"" + ns + "\"><retornoEnvioLoteEventos>" + status("401", "Lote Incorreto - Erro preenchimento.") +
                       "<ocorrencias><ocorrencia><tipo>1</tipo><codigo>401</codigo><descricao>O lote deve ter de 1 a 50 eventos (recebidos: " + qtd +
                       ").</descricao></ocorrencia></ocorrencias></retornoEnvioLoteEventos></eSocial>";
            string tpAmb = texto(req, "tpAmb");
            string protocolo = "1." + (tpAmb.Equals("") ? "1" : tpAmb) + "." + DateTime.Now.ToString("yyyyMM") + "." +
                               (Directory.GetFiles(pasta, "*.xml").Length + 1).ToString().PadLeft(19, '0');
            XmlDocument guarda = new XmlDocument { PreserveWhitespace = true };
            guarda.AppendChild(guarda.ImportNode(lote, true));
            guarda.Save(Path.Combine(pasta, protocolo + ".xml"));
            return "<eSocial xmlns=\"" + ns + "\"><retornoEnvioLoteEventos>" +
                   "<ideEmpregador><tpInsc>1</tpInsc><nrInsc>" + texto(req, "nrInsc") + "</nrInsc></ideEmpregador>" +
                   status("201", "Lote Recebido com Sucesso.") +
                   "<dadosRecepcaoLote><dhRecepcao>" + DateTime.Now.ToString("s") + "</dhRecepcao><versaoAplicativoRecepcao>stand-in</versaoAplicativoRecepcao>" +
                   "<protocoloEnvio>" + protocolo + "</protocoloEnvio></dadosRecepcaoLote></retornoEnvioLoteEventos></eSocial>";
        }

        /// <summary>Processes the batch kept under the protocol: one result per event, a receipt when it is valid.</summary>
        static string consultaLote(string protocolo)
        {
            const string ns = "http://www.esocial.gov.br/schema/lote/eventos/envio/retornoProcessamento/v1_3_0";
            string arq = Path.Combine(pasta, protocolo + ".xml");
            if (protocolo.Equals("") || protocolo.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(arq))
                return "<eSocial xmlns=\"" + ns + "\"><retornoProcessamentoLoteEventos>" +
                       status("501", "Solicitação de consulta incorreta - Protocolo não encontrado.") + "</retornoProcessamentoLoteEventos></eSocial>";
            if (File.GetLastWriteTime(arq).AddSeconds(atraso) > DateTime.Now)
                return "<eSocial xmlns=\"" + ns + "\"><retornoProcessamentoLoteEventos>" + status("101", "Lote Aguardando Processamento.") +
                       "<dadosRecepcaoLote><protocoloEnvio>" + protocolo + "</protocoloEnvio></dadosRecepcaoLote></retornoProcessamentoLoteEventos></eSocial>";
            XmlDocument lote = new XmlDocument { PreserveWhitespace = true };
            lote.Load(arq);
            StringBuilder eventos = new StringBuilder();
            string idsVistos = "|";
            int seq = 0;
            foreach (XmlElement evento in lote.GetElementsByTagName("evento"))
            {
                seq++;
                string id = evento.GetAttribute("Id");
                XmlElement esocial = null;
                foreach (XmlNode no in evento.ChildNodes)
                    if (no is XmlElement) { esocial = (XmlElement)no; break; }
                string erro = "";
                XmlElement evt = null;
                if (esocial != null)
                    foreach (XmlNode no in esocial.ChildNodes)
                        if (no is XmlElement && no.LocalName != "Signature") { evt = (XmlElement)no; break; }
                // Only event content, the Id pattern, Id uniqueness and the signature are checked
                // before a receipt is given. The event body is not validated against the eSocial
                // XSD schemas, which the real service applies and reports as occurrences.
                if (evt == null)
                    erro = ocorrencia("143", "Evento sem conteúdo.", "/eSocial");
                else if (!Regex.IsMatch(id, "^ID[12][0-9]{33}$") || evt.GetAttribute("Id") != id)
                    erro = ocorrencia("142", "O identificador do evento é inválido ou difere do informado no lote.", "/eSocial/" + evt.LocalName + "/@Id");
                else if (idsVistos.Contains("|" + id + "|"))
                    erro = ocorrencia("142", "Identificador de evento repetido no lote.", "/eSocial/" + evt.LocalName + "/@Id");
                else
                    erro = confereAssinatura(esocial);
                idsVistos += id + "|";
                eventos.Append("<evento Id=\"" + id + "\"><retornoEvento><eSocial xmlns=\"http://www.esocial.gov.br/schema/evt/retornoEvento/v1_2_1\">" +
                               "<retornoEvento Id=\"" + id + "\"><recepcao><tpAmb>" + protocolo.Split('.')[1] + "</tpAmb><dhRecepcao>" +
                               File.GetLastWriteTime(arq).ToString("s") + "</dhRecepcao><versaoAppRecepcao>stand-in</versaoAppRecepcao><protocoloEnvioLote>" +
                               protocolo + "</protocoloEnvioLote></recepcao><processamento>");
                if (erro.Equals(""))
                {
                    byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(esocial.OuterXml));
                    eventos.Append("<cdResposta>201</cdResposta><descResposta>Sucesso.</descResposta></processamento><recibo><nrRecibo>1." +
                                   protocolo.Split('.')[1] + "." + protocolo.Split('.')[3].Substring(7) + seq.ToString().PadLeft(7, '0') +
                                   "</nrRecibo><hash>" + Convert.ToBase64String(hash) + "</hash></recibo>");
                }
                else
                    eventos.Append("<cdResposta>401</cdResposta><descResposta>Evento com erro.</descResposta><ocorrencias>" + erro + "</ocorrencias></processamento>");
                eventos.Append("</retornoEvento></eSocial></retornoEvento></evento>");
            }
            return "<eSocial xmlns=\"" + ns + "\"><retornoProcessamentoLoteEventos>" + status("201", "Lote processado com sucesso.") +
                   "<dadosRecepcaoLote><dhRecepcao>" + File.GetLastWriteTime(arq).ToString("s") + "</dhRecepcao><protocoloEnvio>" + protocolo +
                   "</protocoloEnvio></dadosRecepcaoLote><dadosProcessamentoLote><versaoAplicativoProcessamentoLote>stand-in</versaoAplicativoProcessamentoLote></dadosProcessamentoLote>" +
                   "<retornoEventos>" + eventos + "</retornoEventos></retornoProcessamentoLoteEventos></eSocial>";
        }

        static string ocorrencia(string codigo, string descricao, string local)
        {
            return "<ocorrencia><tipo>1</tipo><codigo>" + codigo + "</codigo><descricao>" + descricao + "</descricao><localizacao>" + local + "</localizacao></ocorrencia>";
        }

        /// <summary>The event's enveloped signature, checked with the certificate it carries; "" when it checks.</summary>
        static string confereAssinatura(XmlElement esocial)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(esocial.OuterXml);
            XmlNodeList assin = doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
            if (assin.Count != 1)
                return ocorrencia("140", "O evento não está assinado.", "/eSocial/Signature");
            try
            {
                SignedXml signed = new SignedXml(doc);
                signed.LoadXml((XmlElement)assin[0]);
                X509Certificate2 cert = null;
                foreach (KeyInfoClause k in signed.KeyInfo)
                    if (k is KeyInfoX509Data && ((KeyInfoX509Data)k).Certificates.Count > 0)
                        cert = (X509Certificate2)((KeyInfoX509Data)k).Certificates[0];
                if (cert == null)
                    return ocorrencia("141", "A assinatura não traz o certificado.", "/eSocial/Signature/KeyInfo");
                if (signed.SignatureMethod != "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256" || !signed.CheckSignature(cert, true))
                    return ocorrencia("141", "Assinatura digital do evento inválida.", "/eSocial/Signature");
                if (cert.NotAfter < DateTime.Now || cert.NotBefore > DateTime.Now)
                    return ocorrencia("141", "Certificado fora da validade.", "/eSocial/Signature/KeyInfo");
            }
            catch (CryptographicException e)
            {
                return ocorrencia("141", "Assinatura digital do evento inválida: " + SecurityElement(e.Message), "/eSocial/Signature");
            }
            return "";
        }
    }
}
