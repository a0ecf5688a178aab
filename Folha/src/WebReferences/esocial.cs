// Client proxies of the eSocial web services (batch send and batch query), written for this project from their
// callers (classes/utils.cs getServCF, AssinadorXML frmPrincipal.cs). The caller sets Url (production or
// restricted production) and adds the signing certificate to ClientCertificates. SOAP 1.1, document/literal;
// the body element holds the batch XML as it is.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace Folha.esocialEnviar
{
	[WebServiceBinding(Name = "WsEnviarLoteEventos", Namespace = NS)]
	public class ServicoEnviarLoteEventos : SoapHttpClientProtocol
	{
		private const string NS = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/v1_1_0";

		public ServicoEnviarLoteEventos()
		{
			Url = "https://webservices.envio.esocial.gov.br/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc";
		}

		/// <summary>Sends a signed batch (&lt;eSocial&gt;&lt;envioLoteEventos&gt;...); returns the answer with the protocol number.</summary>
		[SoapDocumentMethod(NS + "/ServicoEnviarLoteEventos/EnviarLoteEventos", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("EnviarLoteEventosResult")]
		public XmlNode EnviarLoteEventos(XmlNode loteEventos)
		{
			object[] results = Invoke("EnviarLoteEventos", new object[] { loteEventos });
			return (XmlNode)results[0];
		}
	}
}

namespace Folha.esocialCons
{
	[WebServiceBinding(Name = "WsConsultarLoteEventos", Namespace = NS)]
	public class ServicoConsultarLoteEventos : SoapHttpClientProtocol
	{
		private const string NS = "http://www.esocial.gov.br/servicos/empregador/lote/eventos/envio/consulta/retornoProcessamento/v1_1_0";

		public ServicoConsultarLoteEventos()
		{
			Url = "https://webservices.consulta.esocial.gov.br/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc";
		}

		/// <summary>Queries the processing result of a batch (&lt;eSocial&gt;&lt;consultaLoteEventos&gt;&lt;protocoloEnvio&gt;...).</summary>
		[SoapDocumentMethod(NS + "/ServicoConsultarLoteEventos/ConsultarLoteEventos", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("ConsultarLoteEventosResult")]
		public XmlNode ConsultarLoteEventos(XmlNode consulta)
		{
			object[] results = Invoke("ConsultarLoteEventos", new object[] { consulta });
			return (XmlNode)results[0];
		}
	}
}
