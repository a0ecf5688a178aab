// Client proxy of the vendor's web service "servico" (servico.asmx), written for this project from its callers
// (classes/utils.cs getDebWebCard, frmFolha.FiltrosLancamentos.cs, frmPrincipal.LiberacaoBloqueio.cs). utils.getServCF creates it and sets Url
// (http://www.brarebex.example/wc/servico.asmx, or the config key url_web). SOAP 1.1, document/literal.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Folha.cf
{
	[WebServiceBinding(Name = "servicoSoap", Namespace = "http://tempuri.org/")]
	public class servico : SoapHttpClientProtocol
	{
		public servico()
		{
			Url = "http://localhost:1889/wc/servico.asmx";
		}

		/// <summary>Deduction file (text) of the card agreement for an institution/employee from maxSeq on.</summary>
		[SoapDocumentMethod("http://tempuri.org/getArqDeb", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getArqDeb(string chave, string cnpj, string matric, int maxSeq, string compet)
		{
			object[] results = Invoke("getArqDeb", new object[] { chave, cnpj, matric, maxSeq, compet });
			return (byte[])results[0];
		}

		/// <summary>Runs an SQL instruction on the web base; true when it was executed.</summary>
		[SoapDocumentMethod("http://tempuri.org/execSQL", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool execSQL(string id, string sql)
		{
			object[] results = Invoke("execSQL", new object[] { id, sql });
			return (bool)results[0];
		}

		/// <summary>Registers employees (with their active card) on the web base; returns the ones stored.</summary>
		[SoapDocumentMethod("http://tempuri.org/inserFunc", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Funcionario[] inserFunc(Funcionario[] funcs, bool sobrescrever)
		{
			object[] results = Invoke("inserFunc", new object[] { funcs, sobrescrever });
			return (Funcionario[])results[0];
		}
	}

	/// <summary>Employee of the card agreement (values encrypted by the caller).</summary>
	[XmlType(Namespace = "http://tempuri.org/")]
	public class Funcionario
	{
		public string CnpjInsti { get; set; }
		public string Matric { get; set; }
		public string Nome { get; set; }
		public string Cpf { get; set; }
		public string Depen { get; set; }
		public string Celular { get; set; }
		public Cartao CartAtivo { get; set; }
	}

	/// <summary>Card of an employee (values encrypted by the caller).</summary>
	[XmlType(Namespace = "http://tempuri.org/")]
	public class Cartao
	{
		public string CnpjInsti { get; set; }
		public string Matric { get; set; }
		public string Limite { get; set; }
		public string Acumul { get; set; }
		public string Situacao { get; set; }
	}
}
