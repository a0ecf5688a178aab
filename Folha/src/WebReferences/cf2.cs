// Client proxy of the vendor's web service "cf2" (cf2.asmx), written for this project from its caller
// (forms/frmAddCpt.cs). utils.getServCF creates it; its Url is the servico.asmx folder + "cf2.asmx".
// Arguments and results are zipped text as bytes (comum.Funcoes.getZIP2/StrToByteArr). SOAP 1.1, document/literal.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Folha.cf2
{
	[WebServiceBinding(Name = "cf2Soap", Namespace = "http://tempuri.org/")]
	public class cf2 : SoapHttpClientProtocol
	{
		public cf2()
		{
			Url = "http://localhost:1889/wc/cf2.asmx";
		}

		/// <summary>Competence codes for the payroll described by the zipped parameters.</summary>
		[SoapDocumentMethod("http://tempuri.org/getCodCPTFol", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getCodCPTFol([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] param)
		{
			object[] results = Invoke("getCodCPTFol", new object[] { id, param });
			return (byte[])results[0];
		}
	}
}
