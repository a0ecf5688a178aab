// Client proxy of the vendor's web service "cf3" (cf3.asmx), written for this project from its callers
// (seguranca.cs, INSS.cs, IRRF.cs, Indicadores.cs, frmPrincipal.LiberacaoBloqueio.cs, forms/frmMigraFolli.cs).
// utils.getServCF creates it; its Url is the servico.asmx folder + "cf3.asmx". SOAP 1.1, document/literal.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Folha.cf3
{
	[WebServiceBinding(Name = "cf3Soap", Namespace = "http://tempuri.org/")]
	public class cf3 : SoapHttpClientProtocol
	{
		public cf3()
		{
			Url = "http://localhost:1889/wc/cf3.asmx";
		}

		/// <summary>Result of a select on the central base as zipped DataSet XML (id and sql zipped).</summary>
		[SoapDocumentMethod("http://tempuri.org/getDSXML3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getDSXML3([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] sql, bool comEstrutura)
		{
			object[] results = Invoke("getDSXML3", new object[] { id, sql, comEstrutura });
			return (byte[])results[0];
		}

		/// <summary>Server date and time as XML (&lt;DATA&gt;...).</summary>
		[SoapDocumentMethod("http://tempuri.org/getDatHor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string getDatHor()
		{
			object[] results = Invoke("getDatHor", new object[0]);
			return (string)results[0];
		}

		/// <summary>Checks a login (table XML with LOGIN_USER, SENHA_USER, CNPJ_FORNE, TIPO_AUTOR); "SUCESSO..." when valid.</summary>
		[SoapDocumentMethod("http://tempuri.org/getUserOk", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string getUserOk(string id, string xmlTbl)
		{
			object[] results = Invoke("getUserOk", new object[] { id, xmlTbl });
			return (string)results[0];
		}
	}
}
