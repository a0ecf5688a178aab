// Client proxy of the vendor's web service "cfFolWeb" (cfFolWeb.asmx: files and portal bases of each institution),
// written for this project. The first methods are the ones the forms call directly (frmListCertidoes, frmCadCertidao,
// frmFolha.ExclusaoEnvioWeb, frmMigraFolli, frmListBD, frmListWebMsg, frmListWebMsgFunc, utils.execInstrBase); the others are the
// calls of the wrapper classes.auxFolWeb (file transfer in parts, portal bases). utils.getServCF creates it with Url
// http://www.brarebex.example/wc/cfFolWeb.asmx; callers change it (auxFolWeb.getUrlServCtChq). The id argument is the
// zipped MD5 of utils.getIDWeb, as every caller builds it. SOAP 1.1, document/literal.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Folha.cfFolWeb
{
	[WebServiceBinding(Name = "cfFolWebSoap", Namespace = "http://tempuri.org/")]
	public class cfFolWeb : SoapHttpClientProtocol
	{
		public cfFolWeb()
		{
			Url = "http://www.brarebex.example/wc/cfFolWeb.asmx";
		}

		/// <summary>Select on an Access base of the server (nomBD, relative to its data folder); zipped DataSet XML, or zipped "ID001..." text on error.</summary>
		[SoapDocumentMethod("http://tempuri.org/getDSAcess", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getDSAcess([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] sql, string nomBD)
		{
			return (byte[])Invoke("getDSAcess", new object[] { id, sql, nomBD })[0];
		}

		/// <summary>Runs an instruction on an Access base of the server; zipped "ID000..." when done, "ID001..." on error (auxFolWeb.execSQL).</summary>
		[SoapDocumentMethod("http://tempuri.org/execSQLAcess", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] execSQLAcess([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] sql, string nomBD)
		{
			return (byte[])Invoke("execSQLAcess", new object[] { id, sql, nomBD })[0];
		}

		/// <summary>Runs the SQL of the table XML (NOME_BANCO, SQL) on the central base; zipped "ID000" + DataSet XML, or "ID001...".</summary>
		[SoapDocumentMethod("http://tempuri.org/execInstrBase", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] execInstrBase([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] xmlTbl)
		{
			return (byte[])Invoke("execInstrBase", new object[] { id, xmlTbl })[0];
		}

		/// <summary>Registers a new institution (zipped table XML); zipped answer, "ID001..." on error.</summary>
		[SoapDocumentMethod("http://tempuri.org/addNewInsti", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] addNewInsti([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] xmlTbl)
		{
			return (byte[])Invoke("addNewInsti", new object[] { id, xmlTbl })[0];
		}

		/// <summary>Adds (ehAdd) or removes the employees (zipped CPF table XML) of a portal message.</summary>
		[SoapDocumentMethod("http://tempuri.org/addOrDelMsgFc", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] addOrDelMsgFc([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] xmlCpfs, int chavMsg, bool ehAdd, string cnpj)
		{
			return (byte[])Invoke("addOrDelMsgFc", new object[] { id, xmlCpfs, chavMsg, ehAdd, cnpj })[0];
		}

		/// <summary>Updates the auxiliary cadastre of the payslip portal from the zipped table XML; zipped answer.</summary>
		[SoapDocumentMethod("http://tempuri.org/ajusAuxCadast", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] ajusAuxCadast([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] dados, string cnpj)
		{
			return (byte[])Invoke("ajusAuxCadast", new object[] { id, dados, cnpj })[0];
		}

		/// <summary>Text of a portal message; zipped.</summary>
		[SoapDocumentMethod("http://tempuri.org/getStrMsg", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getStrMsg([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, int chavMsg)
		{
			return (byte[])Invoke("getStrMsg", new object[] { id, cnpj, chavMsg })[0];
		}

		/// <summary>Removes a portal message; zipped answer.</summary>
		[SoapDocumentMethod("http://tempuri.org/removMsg", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] removMsg([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, int chavMsg)
		{
			return (byte[])Invoke("removMsg", new object[] { id, cnpj, chavMsg })[0];
		}

		/// <summary>Removes temporary files of the server listed in the zipped XML; zipped answer.</summary>
		[SoapDocumentMethod("http://tempuri.org/remArqTempor", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] remArqTempor([XmlElement(DataType = "base64Binary")] byte[] id, [XmlElement(DataType = "base64Binary")] byte[] xml)
		{
			return (byte[])Invoke("remArqTempor", new object[] { id, xml })[0];
		}

		/// <summary>Stores a part of a file being sent: parte goes at byte posic of diret\nomArq (posic -1 only asks how many bytes the server already has). "ID000" + bytes stored, or "ID001...".</summary>
		[SoapDocumentMethod("http://tempuri.org/envArqByte", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string envArqByte([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string diret, string nomArq, [XmlElement(DataType = "base64Binary")] byte[] parte, long posic, long tamTotal, bool sobEscrever, bool ehBkpAutom)
		{
			return (string)Invoke("envArqByte", new object[] { id, cnpj, diret, nomArq, parte, posic, tamTotal, sobEscrever, ehBkpAutom })[0];
		}

		/// <summary>Up to tamParte bytes of diret\nomArq from byte posic (fewer at the end); null when the file does not exist.</summary>
		[SoapDocumentMethod("http://tempuri.org/buscArqByte", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] buscArqByte([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string diret, string nomArq, long posic, int tamParte)
		{
			return (byte[])Invoke("buscArqByte", new object[] { id, cnpj, diret, nomArq, posic, tamParte })[0];
		}

		/// <summary>Removes files of the server; "ID000..." or "ID001...".</summary>
		[SoapDocumentMethod("http://tempuri.org/remArqWeb", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string remArqWeb([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string[] arquivos)
		{
			return (string)Invoke("remArqWeb", new object[] { id, cnpj, arquivos })[0];
		}

		/// <summary>Files of a server folder matching filtro (NOME_ARQUIVO, ...); zipped DataSet XML or "ID001...".</summary>
		[SoapDocumentMethod("http://tempuri.org/getInfArqServ", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getInfArqServ([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string filtro, string diret)
		{
			return (byte[])Invoke("getInfArqServ", new object[] { id, cnpj, filtro, diret })[0];
		}

		/// <summary>Information on the backup kept for the institution; zipped DataSet XML or "ID001...".</summary>
		[SoapDocumentMethod("http://tempuri.org/getInfBkpServ", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getInfBkpServ([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string nomArq, string diret)
		{
			return (byte[])Invoke("getInfBkpServ", new object[] { id, cnpj, nomArq, diret })[0];
		}

		/// <summary>Files (first column: name) of the dated backup (yyyyMMdd); zipped DataSet XML.</summary>
		[SoapDocumentMethod("http://tempuri.org/getArqBkpnew", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement(DataType = "base64Binary")]
		public byte[] getArqBkpnew([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, int data)
		{
			return (byte[])Invoke("getArqBkpnew", new object[] { id, cnpj, data })[0];
		}

		/// <summary>Removes the dated backups older than the last one; "ID000..." or "ID001...".</summary>
		[SoapDocumentMethod("http://tempuri.org/remBkpnewAnt", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string remBkpnewAnt([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj)
		{
			return (string)Invoke("remBkpnewAnt", new object[] { id, cnpj })[0];
		}

		/// <summary>Loads the payslip files sent for the competence (MMyyyy) into the portal base; answer text.</summary>
		[SoapDocumentMethod("http://tempuri.org/bkpToAcess", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string bkpToAcess([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string compet)
		{
			return (string)Invoke("bkpToAcess", new object[] { id, cnpj, compet })[0];
		}

		/// <summary>Removes a competence from the payslip portal; "ID000..." or "ID001...".</summary>
		[SoapDocumentMethod("http://tempuri.org/remMesCtChq", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string remMesCtChq([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string compet)
		{
			return (string)Invoke("remMesCtChq", new object[] { id, cnpj, compet })[0];
		}

		/// <summary>Checks whether a competence may be sent: "ID000" free, "ID001 n" already there with n employees, other text on error.</summary>
		[SoapDocumentMethod("http://tempuri.org/validEnvCtChq", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string validEnvCtChq([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, string compet)
		{
			return (string)Invoke("validEnvCtChq", new object[] { id, cnpj, compet })[0];
		}

		/// <summary>Sets the portal password of the employees (zipped table XML: CPF_SERVI, NOMES_SERVI, EMAIL_SERVI) and e-mails it; an empty senha lets the server make one per employee. Answer text.</summary>
		[SoapDocumentMethod("http://tempuri.org/envSenhEmail", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string envSenhEmail([XmlElement(DataType = "base64Binary")] byte[] id, string cnpj, [XmlElement(DataType = "base64Binary")] byte[] xmlFuncs, string senha)
		{
			return (string)Invoke("envSenhEmail", new object[] { id, cnpj, xmlFuncs, senha })[0];
		}
	}
}
