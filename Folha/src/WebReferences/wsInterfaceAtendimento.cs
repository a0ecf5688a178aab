// Client proxy of the card provider's web service wsInterfaceAtendimento.asmx, written for this project from its
// caller (CartaoWeb.cs, which sets Url to https://sistema.algorix.com/webcard/wsInterfaceAtendimento.asmx).
// Each method takes the request XML (<atend>...) and returns the answer XML (<cod>, <msg>...). SOAP 1.1, document/literal.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Folha.algorixAtend
{
	/// <summary>
	/// SoapHttpClientProtocol builds every envelope from these attributes, so the binding name and
	/// namespace here and on each method have to match what the service declares.
	/// </summary>
	[WebServiceBinding(Name = "wsInterfaceAtendimentoSoap", Namespace = "http://tempuri.org/")]
	public class wsInterfaceAtendimento : SoapHttpClientProtocol
	{
		public wsInterfaceAtendimento()
		{
			// A new instance always starts on this endpoint. A caller can assign Url afterwards,
			// because it is read on each call.
			Url = "https://sistema.algorix.com/webcard/wsInterfaceAtendimento.asmx";
		}

		/// <summary>
		/// The action, wrapped style and literal use tell Invoke to serialize the single xml
		/// argument inside the operation's request element under the same namespace.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/Atend_BloquearContaCartao", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string Atend_BloquearContaCartao(string xml)
		{
			// Invoke returns the reply parts as an object array, and slot 0 holds the service's
			// string result. A SOAP fault is raised by Invoke as a SoapException before this cast
			// is reached.
			return (string)Invoke("Atend_BloquearContaCartao", new object[] { xml })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/Atend_DesbloquearContaCartao", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string Atend_DesbloquearContaCartao(string xml)
		{
			return (string)Invoke("Atend_DesbloquearContaCartao", new object[] { xml })[0];
		}

		/// <summary>
		/// This operation takes the card itself, not the card account that the two methods above
		/// act on. Otherwise it follows the same wrapped pattern.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/Atend_DesbloquearCartao", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string Atend_DesbloquearCartao(string xml)
		{
			return (string)Invoke("Atend_DesbloquearCartao", new object[] { xml })[0];
		}

		/// <summary>
		/// The last operation works like the others, and only the action name and the called method
		/// change.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/Atend_CancelarContaCartao", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string Atend_CancelarContaCartao(string xml)
		{
			return (string)Invoke("Atend_CancelarContaCartao", new object[] { xml })[0];
		}
	}
}
