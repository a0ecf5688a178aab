/*
 * Maps a person record in the SERVIDOR table, joined with its SERVI_VINCU rows, onto SYRELIN field
 * objects, and loads one such record at a time into this instance. The constructor sets the
 * connection and the default SELECT, then atualCampos binds every field to a column and publishes
 * the list through Campos. Each lookup (by matrícula, CPF, primary key, name, previous key, Pasep
 * or a free where clause) runs a SELECT with the same joined column list through ExecBco and
 * copies the first row into the fields with Funcao.setValueClassBD, returning null when nothing
 * matches. setVlrObjChave chooses one of those lookups from whichever identifying field is filled.
 * getFichCadast and bloqueado read matricula and chave from the field values, so they act on
 * whatever record a previous lookup loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Folha.classes;

using comum;

using Componentes.SYRELIN.Bases;

namespace Folha
{
    /// <summary>
    /// Classe da Tabela SERVIDOR
    /// </summary>
	public class Servidor : SYRELINClassBD
	{
		/// <summary>
		/// Each field object wraps one column: the constructor takes the owning table and, for
		/// strings, a size text such as "(80)", while the column name and display label are
		/// assigned later in atualCampos. Most fields belong to SERVIDOR.
		/// </summary>
		private IntSYRELINField chave = new IntSYRELINField("SERVIDOR");
		private StrSYRELINField nome = new StrSYRELINField("SERVIDOR","(80)");
		/// <summary>
		/// One of the four fields owned by SERVI_VINCU (with codSetor, sitServ and secret). Their
		/// columns CODIG_VINCU, CODIG_SETOR, SITUA_SERVI and CODIG_EMPRE are exactly the four SV
		/// columns every SELECT in this class lists, so a new SERVI_VINCU field must also be added
		/// to each of those column lists.
		/// </summary>
		private StrSYRELINField matricula = new StrSYRELINField("SERVI_VINCU","(15)");
		private IntSYRELINField codSetor = new IntSYRELINField("SERVI_VINCU");
		private StrSYRELINField cpf = new StrSYRELINField("SERVIDOR","(14)");
		private DateTimeSYRELINField nasc_data = new DateTimeSYRELINField("SERVIDOR");
		private CharSYRELINField sexo = new CharSYRELINField("SERVIDOR");
		private StrSYRELINField rg_nr = new StrSYRELINField("SERVIDOR","(15)");
		private StrSYRELINField rg_orgao = new StrSYRELINField("SERVIDOR","(15)");
		private DateTimeSYRELINField rg_data = new DateTimeSYRELINField("SERVIDOR");
		private StrSYRELINField end_rua = new StrSYRELINField("SERVIDOR","(40)");
		private IntSYRELINField end_numer = new IntSYRELINField("SERVIDOR");
		private StrSYRELINField end_bairro = new StrSYRELINField("SERVIDOR","(40)");
		private StrSYRELINField end_cidade = new StrSYRELINField("SERVIDOR","(40)");
		private StrSYRELINField end_estado = new StrSYRELINField("SERVIDOR","(2)");
		private StrSYRELINField end_cep = new StrSYRELINField("SERVIDOR","(8)");
		private StrSYRELINField mae = new StrSYRELINField("SERVIDOR","(60)");
		private StrSYRELINField pai = new StrSYRELINField("SERVIDOR","(60)");
		private StrSYRELINField codNacion = new StrSYRELINField("SERVIDOR","(5)");
		private DateTimeSYRELINField anoCheg = new DateTimeSYRELINField("SERVIDOR");
		private StrSYRELINField tit_numer = new StrSYRELINField("SERVIDOR","(20)");
		private StrSYRELINField tit_secao = new StrSYRELINField("SERVIDOR","(5)");
		private StrSYRELINField tit_zona = new StrSYRELINField("SERVIDOR","(5)");
		private IntSYRELINField ctps_numer = new IntSYRELINField("SERVIDOR");
		private StrSYRELINField ctps_serie = new StrSYRELINField("SERVIDOR","(10)");
		private StrSYRELINField ctps_drt = new StrSYRELINField("SERVIDOR","(2)");
		private DateTimeSYRELINField ctps_data = new DateTimeSYRELINField("SERVIDOR");
		private StrSYRELINField nasc_cidade = new StrSYRELINField("SERVIDOR","(40)");
		private StrSYRELINField nasc_uf = new StrSYRELINField("SERVIDOR","(2)");
		private StrSYRELINField telefone = new StrSYRELINField("SERVIDOR","(11)");
		private StrSYRELINField hab_numer = new StrSYRELINField("SERVIDOR","(20)");
		private StrSYRELINField hab_cat = new StrSYRELINField("SERVIDOR","(10)");
		private DateTimeSYRELINField hab_valid = new DateTimeSYRELINField("SERVIDOR");
		private IntSYRELINField regNasc_numer = new IntSYRELINField("SERVIDOR");
		private StrSYRELINField regNasc_folha = new StrSYRELINField("SERVIDOR","(15)");
		private StrSYRELINField regNasc_livro = new StrSYRELINField("SERVIDOR","(15)");
		private StrSYRELINField regCons_numer = new StrSYRELINField("SERVIDOR","(20)");
		private StrSYRELINField regCons_orgao = new StrSYRELINField("SERVIDOR","(15)");
		private StrSYRELINField reservista = new StrSYRELINField("SERVIDOR","(30)");
		private StrSYRELINField pasep = new StrSYRELINField("SERVIDOR","(11)");
		private StrSYRELINField estCivil = new StrSYRELINField("SERVIDOR","(2)");
		private CharSYRELINField tipoDefic = new CharSYRELINField("SERVIDOR");
		private CharSYRELINField raca = new CharSYRELINField("SERVIDOR");
		private CharSYRELINField instrucao = new CharSYRELINField("SERVIDOR","(2)");
		private IntSYRELINField vincRais = new IntSYRELINField("SERVIDOR");
		private StrSYRELINField observacao = new StrSYRELINField("SERVIDOR","(1000)");
		private StrSYRELINField banco = new StrSYRELINField("SERVIDOR","(3)");
		private StrSYRELINField agencia = new StrSYRELINField("SERVIDOR","(6)");
		private StrSYRELINField conta = new StrSYRELINField("SERVIDOR","(20)");
		private CharSYRELINField tipConta = new CharSYRELINField("SERVIDOR");
		private CharSYRELINField sitServ = new CharSYRELINField("SERVI_VINCU");
		private StrSYRELINField indicacao = new StrSYRELINField("SERVIDOR","(15)");
		private StrSYRELINField apelido = new StrSYRELINField("SERVIDOR","(40)");
		private IntSYRELINField secret = new IntSYRELINField("SERVI_VINCU");
		private StrSYRELINField email = new StrSYRELINField("SERVIDOR","(100)");
		private StrSYRELINField tit_uf = new StrSYRELINField("SERVIDOR","(2)");
		private CharSYRELINField bloqGeral = new CharSYRELINField("SERVIDOR");
		private StrSYRELINField tip_Sangue = new StrSYRELINField("SERVIDOR","(10)");
		private StrSYRELINField chavAnter = new StrSYRELINField("SERVIDOR","(20)");
		private CharSYRELINField envEmail = new CharSYRELINField("SERVIDOR");
		private IntSYRELINField chavMunNasc = new IntSYRELINField("SERVIDOR");
		private IntSYRELINField chavMunEnder = new IntSYRELINField("SERVIDOR");
		private CharSYRELINField cqcOK = new CharSYRELINField("SERVIDOR");
		private IntSYRELINField chavEsocial = new IntSYRELINField("SERVIDOR");

		/// <summary>
		/// Construtor da Classe.
		/// Chama o construtor da classe base passando o objeto de conexão e a string de instrução
		/// sql padrão para a tabela.
		/// Chama o método para atualizar os campos com seus valores atuais.
		/// </summary>
		public Servidor()
        {
			// ExecBco is built first because every lookup method runs its query through
			// ExecBco.ObjConexao and ExecBco.Conn.
			ExecBco = new ExecBanco(infoBD.ObjConexao,ref infoBD.Conn);
			// The left join keeps a SERVIDOR row even when it has no SERVI_VINCU row, in which
			// case the four SV columns come back empty. A person with several vínculos yields one
			// row per vínculo.
			SqlPadrao = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI";
			
			// "S" matches the alias given to SERVIDOR in SqlPadrao.
			StrApelid = "S";
			StrTitul = "Servidores";
			
			// Runs last so that the field list is complete before any consult or lookup is made on
			// the new instance.
			atualCampos();
		}
		
		/// <summary>
		/// Binds each field to its column (NomField) and display label (ApelidField), then gathers
		/// them all into the array assigned to Campos.
		/// </summary>
		private void atualCampos()
		{
			// The primary-key flag marks CODIG_SERVI as the key of the mapped table. Its value
			// also feeds getServidor(int) and the penalty query in bloqueado.
			chave.NomField = "CODIG_SERVI";
			chave.isChavPrim = true;
			chave.ApelidField = "Código";
			
			nome.NomField = "NOMES_SERVI";
			nome.ApelidField = "Nome";
			
			cpf.NomField = "CPF_SERVI";
			cpf.ApelidField = "CPF";
			
			nasc_data.NomField = "DTNAS_SERVI";
			nasc_data.ApelidField = "Dt.Nascimento";
			
			// The matrícula is the vínculo code from SERVI_VINCU, not a SERVIDOR column. It is the
			// value getServidor(string) and getFichCadast filter on.
			matricula.NomField = "CODIG_VINCU";
			matricula.ApelidField = "Matrícula";
			
			codSetor.NomField = "CODIG_SETOR";
			codSetor.ApelidField = "Sit. Funcional";
			
			sexo.NomField = "SEXO_SERVI";
			sexo.ApelidField = "Sexo";
			
			rg_nr.NomField = "IDENT_SERVI";
			rg_nr.ApelidField = "Nº RG";
			
			rg_orgao.NomField = "ORGAO_IDENT";
			rg_orgao.ApelidField = "Órgão RG";
			
			rg_data.NomField = "EXPED_IDENT";
			rg_data.ApelidField = "Dt.Emissão RG";
			
			end_rua.NomField = "LOGRA_SERVI";
			end_rua.ApelidField = "Logradouro";
			
			end_numer.NomField = "NRRES_SERVI";
			end_numer.ApelidField = "Nº Residência";
			
			end_bairro.NomField = "BAIRR_SERVI";
			end_bairro.ApelidField = "Bairro";
			
			// Unlike most fields, this one gets no display label here. The same holds for
			// nasc_cidade, chavAnter, envEmail, cqcOK and chavEsocial.
			end_cidade.NomField = "CIDAD_SERVI";
			
			end_estado.NomField = "ESTAD_SERVI";
			end_estado.ApelidField = "UF Endereço";
			
			end_cep.NomField = "CEP_SERVI";
			end_cep.ApelidField = "CEP";
			
			mae.NomField = "MAE_SERVI";
			mae.ApelidField = "Mãe";
			
			pai.NomField = "PAI_SERVI";
			pai.ApelidField = "Pai";
			
			codNacion.NomField = "NACIO_SERVI";
			codNacion.ApelidField = "Nacionalidade";
			
			tit_numer.NomField = "NUMER_TITUL";
			tit_numer.ApelidField = "Nº Título";
			
			tit_secao.NomField = "SECAO_TITUL";
			tit_secao.ApelidField = "Seção Título";
			
			tit_zona.NomField = "ZONA_TITUL";
			tit_zona.ApelidField = "Zona Título";
			
			ctps_numer.NomField = "NUMER_CTPS";
			ctps_numer.ApelidField = "Nº CTPS";
			
			ctps_serie.NomField = "SERIE_CTPS";
			ctps_serie.ApelidField = "Série CTPS";
			
			ctps_data.NomField = "EMISS_CTPS";
			ctps_data.ApelidField = "Dt.Emissão CTPS";
			
			ctps_drt.NomField = "DRT_CTPS";
			ctps_drt.ApelidField = "UF Emissão CTPS";
			
			nasc_cidade.NomField = "CIDAD_NASCI";
			
			nasc_uf.NomField = "ESTAD_NASCI";
			nasc_uf.ApelidField = "UF Nascimento";
			
			telefone.NomField = "FONE_SERVI";
			telefone.ApelidField = "Telefone";
			
			hab_numer.NomField = "NUMER_CNH";
			hab_numer.ApelidField = "Nº CNH";
			
			hab_cat.NomField = "CATEG_CNH";
			hab_cat.ApelidField = "Categoria CNH";
			
			hab_valid.NomField = "VENCI_CNH";
			hab_valid.ApelidField = "Validade CNH";
			
			regNasc_numer.NomField = "NUMER_REGIS";
			regNasc_numer.ApelidField = "Nº Reg.Nascimento";
			
			regNasc_folha.NomField = "FOLHA_REGIS";
			regNasc_folha.ApelidField = "Folha Reg.Nascimento";
			
			regNasc_livro.NomField = "LIVRO_REGIS";
			regNasc_livro.ApelidField = "Livro Reg.Nascimento";
			
			regCons_numer.NomField = "NUMER_CONSE";
			regCons_numer.ApelidField = "Reg.Conselho";
			
			regCons_orgao.NomField = "ORGAO_CONSE";
			regCons_orgao.ApelidField = "Órgão Conselho";
			
			reservista.NomField = "RESER_SERVI";
			reservista.ApelidField = "Reservista";
			
			pasep.NomField = "PASEP_SERVI";
			pasep.ApelidField = "Pasep";
			
			estCivil.NomField = "CIVIL_SERVI";
			estCivil.ApelidField = "Est. Civil";
			
			tipoDefic.NomField = "DEFIC_SERVI";
			tipoDefic.ApelidField = "Tipo de Deficiência";

			raca.NomField = "RACOR_SERVI";
			raca.ApelidField = "Raça/Cor";
			
			instrucao.NomField = "GRINS_SERVI";
			instrucao.ApelidField = "Grau de Instrução";
			
			vincRais.NomField = "VINCU_SERVI";
			vincRais.ApelidField = "Vínculo RAIS";
			
			observacao.NomField = "OBSER_SERVI";
			observacao.ApelidField = "Observação";

			banco.NomField = "BANCO_SERVI";
			banco.ApelidField = "Banco";
			
			agencia.NomField = "AGENC_SERVI";
			agencia.ApelidField = "Agência";
			
			conta.NomField = "CONTA_SERVI";
			conta.ApelidField = "Conta";
			
			tipConta.NomField = "TPCTA_SERVI";
			tipConta.ApelidField = "Tipo de Conta";
			
			sitServ.NomField = "SITUA_SERVI";
			sitServ.ApelidField = "Situação";
			
			anoCheg.NomField = "ANOCH_SERVI";
			anoCheg.ApelidField = "Ano de Chegada";

			indicacao.NomField = "INDIC_SERVI";
			indicacao.ApelidField = "Indicação";
			
			apelido.NomField = "APELI_SERVI";
			apelido.ApelidField = "Apelido";
			
			secret.NomField = "CODIG_EMPRE";
			secret.ApelidField = "Un.Orçamentária";
			
			email.NomField = "EMAIL_SERVI";
			email.ApelidField = "E-mail";
			
			tit_uf.NomField = "ESTAD_TITUL";
			tit_uf.ApelidField = "UF Título";

			bloqGeral.NomField = "BLOQU_SERVI";
			bloqGeral.ApelidField = "Bloqueio Geral?";
			
			tip_Sangue.NomField = "SANGU_SERVI";
			tip_Sangue.ApelidField = "Tipo de Sangue";
			
			// Column searched by getServByChavAnt.
			chavAnter.NomField = "CHAVE_ANTER";
			
			envEmail.NomField = "ENVIO_EMAIL";
			
			chavMunNasc.NomField = "MUNIC_NATUR";
			chavMunNasc.ApelidField = "Cidade do Nascimento";
			
			chavMunEnder.NomField = "MUNIC_ENDER";
			chavMunEnder.ApelidField = "Cidade do Endereço";
			
			cqcOK.NomField = "CQC_ESOCIAL";
			
			chavEsocial.NomField = "CODIG_ESOCI";
			
			// Every field declared above appears once in this array. A field left out of it would
			// not be part of Campos.
			SYRELINField[] camposAux = new SYRELINField[]
			{chave,matricula,codSetor,nome,cpf,nasc_data,sexo,rg_nr,rg_orgao,rg_data,end_rua,end_numer,end_bairro,end_cidade,end_estado,end_cep,
				mae,pai,codNacion,tit_numer,tit_secao,tit_zona,ctps_numer,ctps_serie,ctps_data,ctps_drt,nasc_cidade,nasc_uf,telefone,hab_numer,
				hab_cat,hab_valid,regNasc_numer,regNasc_folha,regNasc_livro,regCons_numer,regCons_orgao,reservista,pasep,estCivil,tipoDefic,raca,instrucao,
				vincRais,observacao,banco,agencia,conta,tipConta,sitServ,anoCheg,indicacao,apelido,secret,email,tit_uf,bloqGeral,tip_Sangue,chavAnter,
				envEmail,chavMunNasc,chavMunEnder,cqcOK,chavEsocial};
			
			// The array is passed by reference, so addCpoExtras may replace it with another array
			// before it is published.
			CposExtras.addCpoExtras(ref camposAux);
			
			// Campos receives the final array. The local reference is then dropped.
			Campos = camposAux;
			camposAux = null;

		}
		
		/// <summary>
		/// Duplica os apóstrofos de um valor a ser usado entre aspas simples no SQL.
		/// </summary>
		private static string escSql(string valor)
		{
			// Doubles each apostrophe so the value can sit inside a quoted SQL literal; for
			// example a'b becomes a''b. A null input returns null, which concatenates into the SQL
			// as an empty string.
			return valor == null ? null : valor.Replace("'", "''");
		}
		
		/// <summary>
		/// Atualiza os valores dos campos da tabela.
		/// Preenche o DataSet e atualiza os campos.
		/// </summary>
		/// <param name="wherAux">Opcional. SQL AND para ser incluído ao filtro existente</param>
		public override void Consultar(string wherAux)
		{
			// The logged user code is recovered before the query runs. Consulta then fills this
			// instance, with wherAux appended as an extra condition to the existing filter.
			infoBD.recupCodUsuarLog();

			Consulta ocons = new Consulta(this);
			ocons.WherAux = wherAux;
			ocons.getConsulta();
			ocons = null;
		}
		
		/// <summary>
		/// Preenche o DataSet se tiver chave primária, matricula ou ainda cpf preenchidos
		/// </summary>
		/// <returns>Se encontrou ou não o registro informado.</returns>
		public override bool setVlrObjChave()
		{
			// Chooses the lookup from the identifying fields in priority order: a non-blank
			// matrícula wins, then a positive primary key, then the CPF. Each lookup loads the
			// found record into the fields.
			SYRELINClassBD vret = this;
			int vchave;
			// A key that does not parse leaves vchave at 0. For example, an empty chave yields 0
			// and sends the search to the CPF branch.
			int.TryParse(chave.Value.ToString(), out vchave);
			
			// A matrícula made only of spaces counts as empty after Trim.
			if (matricula.Value.ToString().Trim().Equals(""))
			{
				// In the CPF branch below, the cast to object selects the CPF overload of
				// getServidor. Without it, the string overload would run and search by matrícula
				// instead.
				if (vchave>0) vret = getServidor(vchave);
				else vret = getServidor((object)cpf.Value.ToString());
			}
			else vret = getServidor(matricula.Value.ToString());

			// True only when the chosen lookup found a row with a non-empty CODIG_SERVI.
			return (vret!=null);
		}
		
		/// <summary>
		/// Retorna Objeto Servidor a partir da matrícula (servidor reincidente).
		/// </summary>
		/// <param name="matricula">String contendo a matrícula do Servidor.</param>
		/// <returns>Objeto do tipo Servidor preenchido</returns>
		public Servidor getServidor(string matricula)
		{
			// Finds the record whose SERVI_VINCU.CODIG_VINCU equals the given matrícula. A
			// matrícula belongs to one vínculo, so the SV columns loaded are those of that
			// vínculo.
			Servidor vret = null;
			
			SYRELINClassBD obj = this;
			
			// The matrícula is compared as a quoted text literal, with apostrophes doubled by
			// escSql.
			string sqlAux = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where SV.CODIG_VINCU = '"+escSql(matricula)+"'";
			// SqlAuxCons, when not blank, is appended with AND as an extra restriction. The CPF
			// and primary-key lookups do the same, but the name, previous-key, Pasep and where
			// lookups do not.
			if (!SqlAuxCons.Trim().Equals("")) sqlAux = sqlAux + " and "+SqlAuxCons;
			
			DataSet dstemp = ExecBco.ObjConexao.getDataSet(sqlAux,ref ExecBco.Conn);
			
			// Only the first row is used. An empty CODIG_SERVI in that row is treated the same as
			// no row at all.
			if (dstemp.Tables[0].Rows.Count>0)
				if (!dstemp.Tables[0].Rows[0]["CODIG_SERVI"].ToString().Equals(""))
				{
					// obj starts as this instance and is passed by reference. The cast below
					// returns whatever obj refers to after the row has been copied into its
					// fields.
					Funcao.setValueClassBD(ref obj,dstemp.Tables[0].Rows[0]);					
					vret = obj as Servidor;
				}
				
			// The DataSet is disposed once its first row has been copied into the fields, whether
			// or not a match was found.
			dstemp.Dispose();
			dstemp = null;
			
			return vret;
		}
		
		/// <summary>
		/// Retorna Objeto Servidor a partir do cpf.
		/// </summary>
		/// <param name="cpf">String/objeto contendo o cpf do Servidor.</param>
		/// <returns>Objeto do tipo Servidor preenchido</returns>
		private Servidor auxServCPF(object cpf, bool priorAtivo)
		{
			// The CPF is reduced with Funcao.soNumero and parsed as a long only to reject it
			// early: an unparseable or zero result returns null without querying.
			long auxcpf = 0;
			long.TryParse(Funcao.soNumero(cpf.ToString()),out auxcpf);
			
			// The query below compares the original cpf.ToString(), not the reduced digits, so the
			// text must match the stored format of CPF_SERVI.
			if (auxcpf<=0) return null;
			
			Servidor vret = null;
			
			SYRELINClassBD obj = this;
			
			// The CPF text is matched exactly after escSql doubles any apostrophes.
			string sqlAux = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where S.CPF_SERVI = '"+escSql(cpf.ToString())+"'";
			if (!SqlAuxCons.Trim().Equals("")) sqlAux = sqlAux + " and "+SqlAuxCons;
			// With priorAtivo set, only vínculos whose SITUA_SERVI is '1' and whose FINAL_CONTR is
			// null are accepted.
			if (priorAtivo) sqlAux += " and SV.SITUA_SERVI = '1' and SV.FINAL_CONTR is null";
			// The first row, which is the one loaded, has the lowest SITUA_SERVI. Among rows with
			// the same situation, the one with the latest DTADM_SERVI comes first.
			sqlAux += " order by SV.SITUA_SERVI, DTADM_SERVI desc";
			DataSet dstemp = ExecBco.ObjConexao.getDataSet(sqlAux,ref ExecBco.Conn);
			
			if (dstemp.Tables[0].Rows.Count>0)
				if (!dstemp.Tables[0].Rows[0]["CODIG_SERVI"].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref obj,dstemp.Tables[0].Rows[0]);					
					vret = obj as Servidor;
				}
				
			dstemp.Dispose();
			dstemp = null;
			
			return vret;
		}
		/// <summary>
		/// CPF lookup in two passes: first restricted to active, open vínculos, then with no
		/// situation filter. For example, a person whose only vínculo has a FINAL_CONTR set is
		/// missed by the first pass and found by the second.
		/// </summary>
		public Servidor getServidor(object cpf)
		{
			Servidor vret = auxServCPF(cpf, true);
            // The second pass runs when Funcao.chavNula reports the first result as empty.
            if (Funcao.chavNula(vret)) vret = auxServCPF(cpf, false);

            return vret;
		}
		
		/// <summary>
		/// Retorna Objeto Servidor com chave primária informada.
		/// </summary>
		/// <param name="chave">int contendo o valor da chave primária do Servidor a recuperar do banco de dados.</param>
		/// <returns>Objeto do tipo Servidor preenchido</returns>
		public Servidor getServidor(int chave)
		{
			Servidor vret = null;
			
			SYRELINClassBD obj = this;
			
			// The integer key is quoted as text in the comparison; for example, 57 becomes '57'.
			string sqlAux = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where S.CODIG_SERVI = '"+chave.ToString()+"'";
			if (!SqlAuxCons.Trim().Equals("")) sqlAux = sqlAux + " and "+SqlAuxCons;
			// When the person has several vínculos, the row with the lowest SITUA_SERVI is the one
			// loaded.
			sqlAux += " order by SV.SITUA_SERVI";
			
			DataSet dstemp = ExecBco.ObjConexao.getDataSet(sqlAux,ref ExecBco.Conn);
			
			if (dstemp.Tables[0].Rows.Count>0)
				if (!dstemp.Tables[0].Rows[0]["CODIG_SERVI"].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref obj,dstemp.Tables[0].Rows[0]);					
					vret = obj as Servidor;
				}
				
			dstemp.Dispose();
			dstemp = null;
			
			return vret;
		}
		
		/// <summary>
		/// Retorna Objeto Servidor a partir do nome.
		/// Utilizado em processos de migração.
		/// </summary>
		/// <param name="nome">String contendo o nome do Servidor.</param>
		/// <returns>Objeto do tipo Servidor preenchido</returns>
		public Servidor getServByNom(string nome)
		{
			Servidor vret = null;
			
			SYRELINClassBD obj = this;
			
			// The given name goes through Funcoes.RemoveAcento before an exact equality test, so
			// the stored NOMES_SERVI must be in that same form to match. No ordering is applied,
			// so with several matching rows the first one returned is loaded.
			string sqlAux = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where S.NOMES_SERVI = '" + escSql(Funcoes.RemoveAcento(nome, true)) + "'";
			
			DataSet dstemp = ExecBco.ObjConexao.getDataSet(sqlAux,ref ExecBco.Conn);
			
			if (dstemp.Tables[0].Rows.Count>0)
				if (!dstemp.Tables[0].Rows[0]["CODIG_SERVI"].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref obj,dstemp.Tables[0].Rows[0]);					
					vret = obj as Servidor;
				}
				
			dstemp.Dispose();
			dstemp = null;
			
			return vret;
		}
		
		/// <summary>
		/// Retorna Objeto Servidor a partir da chave anterior.
		/// Utilizado em processos de migração.
		/// </summary>
		/// <param name="chavAnter">String contendo a chave anterior do Servidor.</param>
		/// <returns>Objeto do tipo Servidor preenchido</returns>
		public Servidor getServByChavAnt(string chavAnter)
		{
			Servidor vret = null;
			
			SYRELINClassBD obj = this;
			
			// Exact match on CHAVE_ANTER with apostrophes doubled. SqlAuxCons is not applied here.
			string sqlAux = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where S.CHAVE_ANTER = '"+escSql(chavAnter)+"'";
			
			DataSet dstemp = ExecBco.ObjConexao.getDataSet(sqlAux,ref ExecBco.Conn);
			
			if (dstemp.Tables[0].Rows.Count>0)
				if (!dstemp.Tables[0].Rows[0]["CODIG_SERVI"].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref obj,dstemp.Tables[0].Rows[0]);					
					vret = obj as Servidor;
				}
				
			dstemp.Dispose();
			dstemp = null;
			
			return vret;
		}
		
		/// <summary>
		/// Retorna Objeto Servidor a partir do pasep.
		/// </summary>
		/// <param name="pasep">String contendo o pasep do Servidor.</param>
		/// <returns>Objeto do tipo Servidor preenchido</returns>
		public Servidor getServByPsp(string pasep)
		{
			Servidor vret = null;
			
			// The Pasep is reduced by Funcao.soNumero before use. An empty result returns null
			// without querying.
			pasep = Funcao.soNumero(pasep);
			if (pasep.Equals("")) return null;
			
			SYRELINClassBD obj = this;
			
			// The reduced Pasep value is placed directly into the quoted literal.
			string sqlAux = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where S.PASEP_SERVI = '"+pasep+"'";
			
			DataSet dstemp = ExecBco.ObjConexao.getDataSet(sqlAux,ref ExecBco.Conn);
			
			if (dstemp.Tables[0].Rows.Count>0)
				if (!dstemp.Tables[0].Rows[0]["CODIG_SERVI"].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref obj,dstemp.Tables[0].Rows[0]);					
					vret = obj as Servidor;
				}
				
			dstemp.Dispose();
			dstemp = null;
			
			return vret;
		}
		
		/// <summary>
		/// Recuperar servidor a partir de um where fornecido.
		/// </summary>
		/// <param name="where">String com o where</param>
		/// <returns></returns>
		public Servidor getServByWher(string where)
		{
			Servidor vret = null;
			
			SYRELINClassBD obj = this;
			
			// SERVI_VINCU_EX is joined as SVEX, so the caller's clause can refer to columns of S,
			// SV and SVEX. The where text is appended as given, without escaping or SqlAuxCons.
			string sqlAux = "select S.*, SV.CODIG_VINCU, SV.SITUA_SERVI, SV.CODIG_EMPRE, SV.CODIG_SETOR from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX where "+where;
			
			DataSet dstemp = ExecBco.ObjConexao.getDataSet(sqlAux,ref ExecBco.Conn);
			
			if (dstemp.Tables[0].Rows.Count>0)
				if (!dstemp.Tables[0].Rows[0]["CODIG_SERVI"].ToString().Equals(""))
				{
					Funcao.setValueClassBD(ref obj,dstemp.Tables[0].Rows[0]);					
					vret = obj as Servidor;
				}
				
			dstemp.Dispose();
			dstemp = null;
			
			return vret;
		}

		/// <summary>
		/// Generate file with personal information
		/// </summary>
		public void getFichCadast()
		{
			// Writes a two-line CSV (header and one data row) for the vínculo in the matrícula
			// field, bracketed by utils.inicParada and utils.finalParada.
			utils.inicParada("AGUARDE! Preparando a Mala Direta");

			// The consult fields supply both halves of the export: Nome goes into the SELECT list
			// and Display goes into the CSV header, so the header order matches the column order.
			campConsulta[] opcCampos = infoBD.getAllCpoCons(false);
			
			// Extra header entries for values that are not selected from the database. NIVEL is
			// filled after the row loop with the level text built below.
			string[] camposAdicionais = { "NIVEL" };
			
			string sqlAux = "select ";
            string cabCampos = "";

            foreach (campConsulta planCp in opcCampos)
            {
                sqlAux = sqlAux + planCp.Nome + ", ";
                cabCampos = cabCampos + planCp.Display + ",";
            }
			foreach (string camp in camposAdicionais) cabCampos = cabCampos + camp +",";

			// Trailing separators are trimmed: one character from the header and two from the
			// SELECT. For example, "select A, B, " becomes "select A, B".
			cabCampos = cabCampos.Remove(cabCampos.Length - 1);
            sqlAux = sqlAux.Remove(sqlAux.Length - 2);
            // Inner joins require the vínculo to have a matching cargo, function, secretaria,
            // seção and setor. If any of them is missing, no row is returned and no file is
            // written.
            sqlAux = sqlAux + " from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO"+
				" join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO"+
				" join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
			
            // Reads the matrícula currently loaded in this instance, so a lookup must have filled
            // it first.
            sqlAux += " where SV.CODIG_VINCU = '" + escSql(matricula.Value.ToString()) + "'";
			
			DataSet dstemp = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);
			
			string sArq = "";
			Cargo ocarg = new Cargo();
			ServiVincul vinc = null;
			// The competence passed to getQtdProg is the date from Funcao.getData formatted as
			// month/year; for example, a date in March 2024 gives "03/2024".
			string comp = Funcao.getData(ocarg.ExecBco).ToString("MM/yyyy");

			// The file is created only when the vínculo was found. Otherwise the method just
			// closes the wait indicator.
			if (dstemp.Tables[0].Rows.Count>0)
			{
				// auxFicha.csv in the application folder is overwritten on each call, using the
				// system default encoding.
				StreamWriter rw = new StreamWriter(Application.StartupPath+"\\auxFicha.csv",false,System.Text.Encoding.Default);
				rw.WriteLine(cabCampos);
				cabCampos = "";
				
                for (int i = 0; i < dstemp.Tables[0].Columns.Count; i++)
                {
                    sArq = dstemp.Tables[0].Rows[0][dstemp.Tables[0].Columns[i].ColumnName].ToString();
                    // Non-empty date columns are written as dd/MM/yyyy. An empty date stays empty,
                    // because the numeric branch does not apply to date columns.
                    if (!sArq.Equals("") && dstemp.Tables[0].Columns[i].DataType.ToString().Equals("System.DateTime")) sArq = Funcoes.StrToDate(sArq).ToString("dd/MM/yyyy");
                    else if (dstemp.Tables[0].Columns[i].DataType.ToString().Equals("System.Double") || dstemp.Tables[0].Columns[i].DataType.ToString().Equals("System.Decimal"))
                    {
						// Double and decimal columns are reformatted with "n", which gives group
						// separators and two decimals. An empty or unparseable value becomes 0 and
						// is written as zero formatted.
						double auxdob = 0;
						double.TryParse(sArq, out auxdob);
                        sArq = auxdob.ToString("n");
                    }
					// The CPF column is written through Funcao.FmtCNPJ_CPF instead of as stored.
					if (dstemp.Tables[0].Columns[i].ColumnName.Equals("CPF_SERVI")) sArq = Funcao.FmtCNPJ_CPF(sArq);
                    // Standard CSV quoting: a value containing a comma or a quote is wrapped in
                    // quotes, with inner quotes doubled. For example, 1.234,56 under a
                    // comma-decimal culture is written as "1.234,56".
                    if (sArq.IndexOf(',') >= 0 || sArq.IndexOf('"') >= 0) sArq = "\"" + sArq.Replace("\"", "\"\"") + "\"";
                    cabCampos = cabCampos + sArq + ",";
                }
				
				//Carregando programação
				vinc = new ServiVincul();
				// A ServiVincul is loaded by the matrícula from the row, because the level lookup
				// below needs the vínculo object.
				vinc.CodVincul.Value = dstemp.Tables[0].Rows[0]["CODIG_VINCU"].ToString();
				vinc.setVlrObjChave();
				double totProg = 0;
				// getQtdProg prepares ocarg for this vínculo and competence. Its total output is
				// not used here, but ocarg.ProgExib is read right after.
				ocarg.getQtdProg(vinc,comp,out totProg);
				// The last CSV value, under the NIVEL header, is the level text, a slash, then
				// ProgExib.
				cabCampos = cabCampos + ocarg.getNivServ(vinc.CodVincul.Value.ToString(), false, "")+"/"+ocarg.ProgExib;
				
				// The data row ends up with one more value than the result has columns, matching
				// the extra NIVEL header entry.
				rw.WriteLine(cabCampos);
				rw.Close();
			}
			
			ocarg = null;
			vinc = null;

			dstemp = null;
			opcCampos = null;

			// Closes the wait indicator opened at the start of the method.
			utils.finalParada();
		}
		
		/// <summary>
		/// Returns true when the loaded person is blocked, either by the general block flag or by a
		/// penalty on any vínculo still running after datBase. With comMsg set, an error box
		/// explains which of the two applies.
		/// </summary>
		public bool bloqueado(bool comMsg, DateTime datBase)
		{
			bool ret = false;
			
			// A general block flag of "1" decides the result at once, and penalties are not
			// queried.
			if (bloqGeral.Value.ToString().Equals("1"))
			{
				ret = true;
				if (comMsg) MessageBox.Show("Esse funcionário está bloqueado temporariamente.\nVerifique no Cadastro em Informações Extras.","Alfa Sistemas",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// Penalties of every vínculo of this person are read through the primary key in
				// chave.
				string sql = "select FP.BLOQU_FINAL from FUNC_PENAL FP join SERVI_VINCU SV on FP.CODIG_VINCU = SV.CODIG_VINCU where SV.CODIG_SERVI = '"+chave.Value.ToString()+"'";
				DataSet dstemp = infoBD.ObjConexao.getDataSet(sql,ref infoBD.Conn);
				
				foreach (DataRow dtrow in dstemp.Tables[0].Rows)
				{
					if (!dtrow["BLOQU_FINAL"].ToString().Equals(""))
					{
						// A penalty blocks only when its final date is strictly after datBase. For
						// example, a block ending on the base date itself does not count, and rows
						// with an empty BLOQU_FINAL are skipped.
						if (Funcoes.StrToDate(dtrow["BLOQU_FINAL"].ToString())>datBase)
						{
							ret = true;
							break;
						}
					}
				}
				dstemp.Dispose();
				dstemp = null;
				
				// The non-short-circuit & gives the same result as && for these two booleans. The
				// message appears only when a penalty was found.
				if (ret & comMsg) MessageBox.Show("Esse funcionário possui penalidade e está bloqueado temporariamente.\nVerifique no Cadastro de penalidades na opção F6-Funções do Cadastro dos dados pessoais.","Alfa Sistemas",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return ret;
		}

		#region Custom Code
		
		/// <summary>
		/// Each property returns the field object itself, so callers read and write column values
		/// through its Value. A setter only swaps this private field and does not touch the array
		/// built in atualCampos.
		/// </summary>
		public StrSYRELINField Tit_uf
		{
			get { return tit_uf; }
			set { tit_uf = value; }
		}
		
		public StrSYRELINField Email
		{
			get { return email; }
			set { email = value; }
		}
		
		public IntSYRELINField Secret
		{
			get { return secret; }
			set { secret = value; }
		}
		
		public StrSYRELINField Apelido
		{
			get { return apelido; }
			set { apelido = value; }
		}
		
		public StrSYRELINField Indicacao
		{
			get { return indicacao; }
			set { indicacao = value; }
		}
		
		public DateTimeSYRELINField AnoCheg
		{
			get { return anoCheg; }
			set { anoCheg = value; }
		}
		
		public CharSYRELINField SitServ
		{
			get { return sitServ; }
			set { sitServ = value; }
		}
		
		public StrSYRELINField Banco
		{
			get { return banco; }
			set { banco = value; }
		}
		
		public StrSYRELINField Agencia
		{
			get { return agencia; }
			set { agencia = value; }
		}
		
		public StrSYRELINField Conta
		{
			get { return conta; }
			set { conta = value; }
		}
		
		public CharSYRELINField TipConta
		{
			get { return tipConta; }
			set { tipConta = value; }
		}
		
		public StrSYRELINField Observacao
		{
			get { return observacao; }
			set { observacao = value; }
		}
		
		public IntSYRELINField VincRais
		{
			get { return vincRais; }
			set { vincRais = value; }
		}
		
		public CharSYRELINField Raca
		{
			get { return raca; }
			set { raca = value; }
		}
		
		public CharSYRELINField Instrucao
		{
			get { return instrucao; }
			set { instrucao = value; }
		}
		
		public CharSYRELINField TipoDefic
		{
			get { return tipoDefic; }
			set { tipoDefic = value; }
		}
		
		public StrSYRELINField EstCivil
		{
			get { return estCivil; }
			set { estCivil = value; }
		}
		
		public StrSYRELINField Pasep
		{
			get { return pasep; }
			set { pasep = value; }
		}
		
		public StrSYRELINField Reservista
		{
			get { return reservista; }
			set { reservista = value; }
		}
		
		public StrSYRELINField RegCons_numer
		{
			get { return regCons_numer; }
			set { regCons_numer = value; }
		}
		
		public StrSYRELINField RegCons_orgao
		{
			get { return regCons_orgao; }
			set { regCons_orgao = value; }
		}
		
		public StrSYRELINField Ctps_drt
		{
			get { return ctps_drt; }
			set { ctps_drt = value; }
		}
		
		public IntSYRELINField RegNasc_numer
		{
			get { return regNasc_numer; }
			set { regNasc_numer = value; }
		}
		
		public StrSYRELINField RegNasc_folha
		{
			get { return regNasc_folha; }
			set { regNasc_folha = value; }
		}
		
		public StrSYRELINField RegNasc_livro
		{
			get { return regNasc_livro; }
			set { regNasc_livro = value; }
		}
		
		public StrSYRELINField Hab_numer
		{
			get { return hab_numer; }
			set { hab_numer = value; }
		}
		
		public StrSYRELINField Hab_cat
		{
			get { return hab_cat; }
			set { hab_cat = value; }
		}
		
		public DateTimeSYRELINField Hab_valid
		{
			get { return hab_valid; }
			set { hab_valid = value; }
		}
		
		public StrSYRELINField Telefone
		{
			get { return telefone; }
			set { telefone = value; }
		}
		
		public StrSYRELINField Tit_secao
		{
			get { return tit_secao; }
			set { tit_secao = value; }
		}
		
		public StrSYRELINField Tit_zona
		{
			get { return tit_zona; }
			set { tit_zona = value; }
		}
		
		public StrSYRELINField Nasc_cidade
		{
			get { return nasc_cidade; }
			set { nasc_cidade = value; }
		}
		
		public StrSYRELINField Nasc_uf
		{
			get { return nasc_uf; }
			set { nasc_uf = value; }
		}

		#region CAMPOS ANTIGOS

		/// <summary>
		/// These properties follow the same pattern. Matricula and CodSetor expose fields that come
		/// from SERVI_VINCU through the join.
		/// </summary>
		public StrSYRELINField Matricula
		{
			get { return matricula; }
			set { matricula = value; }
		}
		
		public IntSYRELINField CodSetor
		{
			get { return codSetor; }
			set { codSetor = value; }
		}
		
		public DateTimeSYRELINField Nasc_data
		{
			get { return nasc_data; }
			set { nasc_data = value; }
		}
		
		public CharSYRELINField Sexo
		{
			get { return sexo; }
			set { sexo = value; }
		}
		
		public StrSYRELINField Rg_nr
		{
			get { return rg_nr; }
			set { rg_nr = value; }
		}
		
		public StrSYRELINField Rg_orgao
		{
			get { return rg_orgao; }
			set { rg_orgao = value; }
		}
		
		public DateTimeSYRELINField Rg_data
		{
			get { return rg_data; }
			set { rg_data = value; }
		}
		
		public StrSYRELINField End_rua
		{
			get { return end_rua; }
			set { end_rua = value; }
		}
		
		public IntSYRELINField End_numer
		{
			get { return end_numer; }
			set { end_numer = value; }
		}
		
		public StrSYRELINField End_bairro
		{
			get { return end_bairro; }
			set { end_bairro = value; }
		}
		
		public StrSYRELINField End_cidade
		{
			get { return end_cidade; }
			set { end_cidade = value; }
		}
		
		public StrSYRELINField End_estado
		{
			get { return end_estado; }
			set { end_estado = value; }
		}
		
		public StrSYRELINField End_cep
		{
			get { return end_cep; }
			set { end_cep = value; }
		}
		
		public StrSYRELINField Mae
		{
			get { return mae; }
			set { mae = value; }
		}
		
		public StrSYRELINField Pai
		{
			get { return pai; }
			set { pai = value; }
		}
		
		public StrSYRELINField CodNacion
		{
			get { return codNacion; }
			set { codNacion = value; }
		}

		public StrSYRELINField Tit_numer
		{
			get { return tit_numer; }
			set { tit_numer = value; }
		}
		
		public IntSYRELINField Ctps_numer
		{
			get { return ctps_numer; }
			set { ctps_numer = value; }
		}
		
		public StrSYRELINField Ctps_serie
		{
			get { return ctps_serie; }
			set { ctps_serie = value; }
		}
		
		public DateTimeSYRELINField Ctps_data
		{
			get { return ctps_data; }
			set { ctps_data = value; }
		}
		
		#endregion
		
		/// <summary>
		/// Chave holds the CODIG_SERVI primary key. setVlrObjChave and bloqueado both read it.
		/// </summary>
		public IntSYRELINField Chave {
			get { return chave; }
			set { chave = value; }
		}
		
		public StrSYRELINField Nome {
			get { return nome; }
			set { nome = value; }
		}

		public StrSYRELINField Cpf {
			get { return cpf; }
			set { cpf = value; }
		}
		
		public CharSYRELINField BloqGeral {
			get { return bloqGeral; }
			set { bloqGeral = value; }
		}
		
		public StrSYRELINField Tip_Sangue
		{
			get { return tip_Sangue; }
			set { tip_Sangue = value; }
		}
		
		public StrSYRELINField ChavAnter
		{
			get { return chavAnter; }
			set { chavAnter = value; }
		}
		
		public CharSYRELINField EnvEmail
		{
			get { return envEmail; }
			set { envEmail = value; }
		}
		
		public IntSYRELINField ChavMunNasc
		{
			get { return chavMunNasc; }
			set { chavMunNasc = value; }
		}
		
		public IntSYRELINField ChavMunEnder
		{
			get { return chavMunEnder; }
			set { chavMunEnder = value; }
		}
		
		/// <summary>
		/// Exposes the field bound to CODIG_ESOCI, which atualCampos maps without a display label.
		/// </summary>
		public IntSYRELINField ChavEsocial
		{
			get { return chavEsocial; }
			set { chavEsocial = value; }
		}
		
		#endregion
	}
}
