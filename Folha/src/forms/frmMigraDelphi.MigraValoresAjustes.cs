/*
 * Migration and correction routines run from buttons on the migration form. Each loop runs inside
 * a utils.inicParada / utils.cancParada / utils.finalParada progress cycle. Some routines read the
 * current database or the older connection in objConexaoAntigo, and others read
 * semicolon-separated CSV files the user picks. migraValores finds or creates a Servidor and its
 * ServiVincul for each CSV row, using getCarg for the cargo, then calls incFolha for each value
 * column to find or create a complementary Folha, its ResumoFolha and one ItemFolha. button5_Click
 * later moves such summaries, and carrTblRes sums selected event values per registration and
 * function into a caller's table.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
	public partial class frmMigraDelphi : frmPadrao
	{
		/// <summary>
		/// Handles active vínculos (SITUA_SERVI '1') in setor '2'. For each one whose function has
		/// a positive PerdaSalar percentage in the hard-coded reference period, it adds fixed event
		/// 365 unless that registration already has it.
		/// </summary>
		private void btnEvFixRem_Click(object sender, EventArgs e)
		{
			utils.inicParada("Atualizando a Diferença de Remuneração...");
			string comando = "select SV.CODIG_VINCU, S.CPF_SERVI, SV.FUNCA_SERVI, S.NOMES_SERVI from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where SV.SITUA_SERVI = '1'";
			string str = " and SV.CODIG_SETOR = '2'";
			comando = comando + str + " order by S.NOMES_SERVI";
			DateTime dataIniPerRef = Funcoes.StrToDate("01/11/2008");
			DateTime dataFinPerRef = Funcoes.StrToDate("30/11/2008");
			DataSet dsVinculos = infoBD.ObjConexao.getDataSet(comando, ref infoBD.Conn);
			foreach (DataRow linDadFunc in dsVinculos.Tables[0].Rows)
			{
				// A true result from cancParada means the user cancelled, and the remaining rows
				// are left untouched.
				if (utils.cancParada(dsVinculos.Tables[0].Rows.Count, true))
				{
					break;
				}
				PerdaSalar perdaSalar = new PerdaSalar();
				perdaSalar.ChavCarg.Value = linDadFunc["FUNCA_SERVI"].ToString();
				perdaSalar.Data1.Value = dataIniPerRef.ToString();
				perdaSalar.Data2.Value = dataFinPerRef.ToString();
				// Throughout this file, a false result from setVlrObjChave is treated as "no
				// record for this key". Here that skips functions with no salary-loss entry for
				// the period.
				if (!perdaSalar.setVlrObjChave())
				{
					continue;
				}
				double perReal = 0.0;
				// If parsing fails, perReal stays 0, so a blank or unparsable percentage is
				// handled like zero and no event is added.
				double.TryParse(perdaSalar.Percent.Value.ToString(), out perReal);
				if (perReal > 0.0)
				{
					EventFixo eventFixo = new EventFixo();
					eventFixo.Matricula.Value = linDadFunc["CODIG_VINCU"].ToString();
					int codEvent = 365;
					eventFixo.CodEvent.Value = codEvent.ToString();
					// The event is inserted only when it is missing, with quantity 0 and active.
					// Running the button again therefore adds no duplicates. The key is set again
					// after the failed lookup so the inserted row carries this registration and
					// code whatever the lookup left in the fields.
					if (!eventFixo.setVlrObjChave())
					{
						eventFixo.Matricula.Value = linDadFunc["CODIG_VINCU"].ToString();
						eventFixo.CodEvent.Value = codEvent.ToString();
						eventFixo.Ativo.Value = "1";
						eventFixo.Qtde.Value = "0";
						eventFixo.inserir();
					}
				}
			}
			dsVinculos.Dispose();
			dsVinculos = null;
			utils.finalParada();
		}

		/// <summary>
		/// Copies servers from the old database into the XML file named by xmlByName("servidor").
		/// The XML is read only to get its table layout, and its old rows are dropped. Servers
		/// whose CPF is already in the output or in the new SERVIDOR table are left out.
		/// </summary>
		private void btnServOutBase_Click(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando os Servidores...");
			DataSet bdAnt = objConexaoAntigo.getDataSet("select * from SERVIDOR order by PARTI_SERVI", ref ConnAntigo);
			DataSet novServid = infoBD.ObjConexao.getDataSet("select CPF_SERVI from SERVIDOR", ref infoBD.Conn);
			string xmlNome = xmlByName("servidor");
			DataSet outSrv = new DataSet();
			outSrv.ReadXml(xmlNome);
			while (outSrv.Tables[0].Rows.Count > 0)
			{
				outSrv.Tables[0].Rows[0].Delete();
			}
			foreach (DataRow linhaReg in bdAnt.Tables[0].Rows)
			{
				if (utils.cancParada(bdAnt.Tables[0].Rows.Count, true))
				{
					break;
				}
				bool bInsServ = false;
				// A blank CPF always qualifies, so blank-CPF servers are never filtered as
				// duplicates.
				if (!linhaReg["CPF_SERVI"].ToString().Equals(""))
				{
					// The CPF is checked first against rows added earlier in this run, then
					// against the new database. A CPF repeated in the old data is therefore
					// written once.
					if (utils.getLinhaTBL(outSrv.Tables[0], "CPF_SERVI", linhaReg["CPF_SERVI"].ToString()) == null)
					{
						bInsServ = utils.getLinhaTBL(novServid.Tables[0], "CPF_SERVI", linhaReg["CPF_SERVI"].ToString()) == null;
					}
				}
				else
				{
					bInsServ = true;
				}
				if (!bInsServ)
				{
					continue;
				}
				DataRow novLinhSrv = outSrv.Tables[0].NewRow();
				for (int i = 0; i < bdAnt.Tables[0].Columns.Count; i++)
				{
					try
					{
						// Values are copied by column name. A column the XML table lacks, or a
						// value it rejects, throws and is skipped, so the row is still added with
						// what fit.
						novLinhSrv[bdAnt.Tables[0].Columns[i].ToString()] = linhaReg[i].ToString();
					}
					catch
					{
					}
				}
				// DEFIC_SERVI is inverted: 2 becomes 1, and anything else becomes 2. That includes
				// 1, blank and unparsable values, because TryParse sets irrf to 0 on failure.
				// Example: "2" gives "1", and "" gives 0 and then "2".
				int irrf = 2;
				int.TryParse(novLinhSrv["DEFIC_SERVI"].ToString(), out irrf);
				irrf = ((irrf == 2) ? 1 : 2);
				novLinhSrv["DEFIC_SERVI"] = irrf.ToString();
				if (novLinhSrv["APELI_SERVI"].ToString().Equals(""))
				{
					novLinhSrv["APELI_SERVI"] = linhaReg["NOMES_SERVI"].ToString();
				}
				novLinhSrv["BLOQU_SERVI"] = "2";
				Servidor servidor = new Servidor();
				int[] num = new int[1] { 999999 };
				novLinhSrv["CODIG_SERVI"] = infoBD.getSequencial(servidor.Chave, num);
				outSrv.Tables[0].Rows.Add(novLinhSrv);
			}
			// The file is rewritten only when at least one server was added. With none, it keeps
			// its earlier content.
			if (outSrv.Tables[0].Rows.Count > 0)
			{
				outSrv.WriteXml(xmlNome);
			}
			outSrv = null;
			GC.Collect();
			utils.finalParada();
		}

		/// <summary>
		/// Returns the cargo code for the row's CBO, matching by the exact description "CARGO CBO:
		/// " plus the CBO. For example, CBO 411005 gives "CARGO CBO: 411005". When no cargo
		/// matches, or the stored code is not positive, it creates one with a new sequential key
		/// and a CargoSalario of value 0, so later rows with the same CBO reuse it.
		/// </summary>
		private int getCarg(DataRow linhaReg)
		{
			string nomCarg = "CARGO CBO: " + linhaReg["CBO"].ToString();
			int codCarg = 0;
			string comando = "select CODIG_CARGO from CARGO where DESCR_CARGO = '" + nomCarg.Replace("'", "''") + "'";
			DataSet ds = infoBD.ObjConexao.getDataSet(comando, ref infoBD.Conn);
			if (ds.Tables[0].Rows.Count > 0 && !ds.Tables[0].Rows[0][0].ToString().Equals(""))
			{
				codCarg = Funcoes.StrToInt(ds.Tables[0].Rows[0][0].ToString());
			}
			ds.Dispose();
			ds = null;
			if (codCarg <= 0)
			{
				Cargo cargo = new Cargo();
				int[] num = new int[1] { 999999 };
				codCarg = infoBD.getSequencial(cargo.Chave, num);
				cargo.Chave.Value = codCarg;
				cargo.Nome.Value = nomCarg;
				cargo.Cbo.Value = linhaReg["CBO"].ToString();
				cargo.CarVinc.Value = "999";
				cargo.Ativo.Value = "1";
				cargo.inserir();
				cargo = null;
				CargoSalario salario = new CargoSalario();
				salario.ChavCarg.Value = codCarg;
				salario.Inicio.Value = "01/01/2007";
				salario.Valor.Value = "0";
				salario.inserir();
				salario = null;
			}
			return codCarg;
		}

		/// <summary>
		/// Records one CSV value column for one row. Zero, negative or unparsable values are
		/// ignored. The column name is the competence in "MM/yy" form, and "13/yy" marks a
		/// 13th-salary value. The folha title picks the Folha, the registration or CPF picks the
		/// ResumoFolha, and an ItemFolha holds the value.
		/// </summary>
		private void incFolha(DataRow LinComReg, DataColumn coluna, ServiVincul vinc, bool ehIRRF)
		{
			double valFol = 0.0;
			double.TryParse(Funcao.fmtNum(LinComReg[coluna].ToString()), out valFol);
			if (valFol <= 0.0)
			{
				return;
			}
			string compet = coluna.ToString();
			// The 13th month is filed under month 12, and the year is widened by inserting "20"
			// before its last two digits. For example, "13/yy" becomes "12/20yy" with b13 true,
			// and "05/yy" becomes "05/20yy".
			bool b13 = compet.IndexOf("13/") >= 0;
			compet = compet.Replace("13/", "12/");
			compet = compet.Insert(compet.Length - 2, "20");
			string titFol = "FOLHA COMPLEMENTAR ";
			string tipFol = "1";
			int codEvIrrf = 1;
			bool bRescis = false;
			DateTime dtDem = DateTime.MinValue;
			if (!LinComReg["PES_DEMISSAO"].ToString().Trim().Equals(""))
			{
				dtDem = Funcoes.StrToDate(LinComReg["PES_DEMISSAO"].ToString());
			}
			// This is true only when the row has a dismissal date in the same month as the
			// competence. The MinValue check keeps rows without a dismissal out.
			bool DemMesFol = dtDem.ToString("MM/yyyy").Equals(Funcoes.StrToDate("01/" + compet).ToString("MM/yyyy")) && dtDem != DateTime.MinValue;
			if (b13 || DemMesFol)
			{
				if (b13)
				{
					codEvIrrf = 11;
				}
				// A 13th-salary value in the dismissal year, or any value in the dismissal month,
				// is filed under the dismissal month with the RESCISORIA title.
				if ((dtDem.ToString("yyyy").Equals(Funcoes.StrToDate("01/" + compet).ToString("yyyy")) && b13) || DemMesFol)
				{
					bRescis = true;
					compet = dtDem.ToString("MM/yyyy");
					tipFol = "5";
					titFol += " (RESCISORIA)";
					string comando2 = "select RS.CODIG_RESUM from RESCISAO RS where RS.CODIG_VINCU = '" + vinc.CodVincul.Value.ToString().Replace("'", "''") + "'";
					DataSet SQL2 = infoBD.ObjConexao.getDataSet(comando2, ref infoBD.Conn);
					if (SQL2.Tables[0].Rows.Count > 0 && !SQL2.Tables[0].Rows[0][0].ToString().Equals("") && !SQL2.Tables[0].Rows[0]["CODIG_RESUM"].ToString().Equals(""))
					{
						bRescis = false;
					}
					SQL2.Dispose();
					SQL2 = null;
				}
				else
				{
					tipFol = "3";
					titFol += " (13 SALARIO)";
				}
			}
			else
			{
				titFol += " (NORMAL)";
			}
			// Appending to "FOLHA COMPLEMENTAR " a text that begins with a space gives a double
			// space, as in "FOLHA COMPLEMENTAR  (NORMAL) MES: 05/20yy". button5_Click matches
			// these titles with exactly that spacing.
			titFol = titFol + " MES: " + compet;
			Folha objFolha = new Folha();
			objFolha.getFolha(titFol);
			tipFol = "1";
			// The folha is found by title, and it is created only in value mode, dated day 10 of
			// the competence. In IRRF mode a missing folha ends the call further down.
			if (Funcao.chavNula(objFolha) && !ehIRRF)
			{
				objFolha.Chave.Value = infoBD.getSequencial(objFolha.Chave, null);
				objFolha.Tipo.Value = tipFol;
				objFolha.Data.Value = "10/" + compet;
				objFolha.Compet.Value = Funcao.soNumero(compet);
				objFolha.CompGFIP.Value = objFolha.Compet.Value;
				objFolha.SubTipo.Value = "1";
				objFolha.Status.Value = "2";
				objFolha.Titulo.Value = titFol;
				objFolha.EhCompl.Value = "1";
				objFolha.inserir();
			}
			ResumoFolha objResum = new ResumoFolha();
			// In value mode the summary is found by registration. In IRRF mode it is found by the
			// CPF zero-padded to 11 digits, because IRRF files carry no registration of their own.
			objResum = ((!ehIRRF) ? objResum.getResumo(Funcoes.StrToInt(objFolha.Chave.Value.ToString()), LinComReg["MATRICULA"].ToString()) : objResum.getResumoCPF(Funcoes.StrToInt(objFolha.Chave.Value.ToString()), LinComReg["CPF_TEXTO"].ToString().PadLeft(11, '0')));
			if (Funcao.chavNula(objResum) && !ehIRRF)
			{
				objResum = new ResumoFolha();
				objResum.Chave.Value = infoBD.getSequencial(objResum.Chave, null);
				objResum.ChavFol.Value = objFolha.Chave.Value;
				objResum.Funcao.Value = vinc.Funcao.Value;
				objResum.Pendente.Value = "2";
				objResum.Matricula.Value = vinc.CodVincul.Value;
				objResum.Secao.Value = vinc.Secao.Value;
				objResum.Secretaria.Value = vinc.Secretaria.Value;
				objResum.Setor.Value = vinc.Setor.Value;
				objResum.TipPrev.Value = vinc.TipPrevid.Value;
				objResum.inserir();
			}
			if (ehIRRF)
			{
				// IRRF mode never creates folhas or summaries. It only adds to those that value
				// mode already created, so the value import must run first.
				if (Funcao.chavNula(objFolha) || Funcao.chavNula(objResum))
				{
					return;
				}
				codEvIrrf = 10;
				vinc = new ServiVincul();
				vinc.CodVincul.Value = objResum.Matricula.Value.ToString();
				vinc.setVlrObjChave();
			}
			ItemFolha itemFolha = new ItemFolha();
			itemFolha.CodEvent.Value = codEvIrrf;
			itemFolha.ChavResumo.Value = objResum.Chave.Value;
			// An existing item for this event and summary is left unchanged, so re-importing a
			// file neither duplicates nor updates values. Values are typed "V", and IRRF entries
			// are typed "D".
			if (!itemFolha.setVlrObjChave())
			{
				itemFolha.CodEvent.Value = codEvIrrf;
				itemFolha.ChavResumo.Value = objResum.Chave.Value;
				itemFolha.Tipo.Value = ((!ehIRRF) ? "V" : "D");
				itemFolha.Qtde.Value = "0";
				itemFolha.Valor.Value = valFol;
				itemFolha.inserir();
			}
			objFolha = null;
			objResum = null;
			itemFolha = null;
		}

		/// <summary>
		/// Reads a CSV whose first eight columns are identity fields such as NOME, CPF_TEXTO, NIT,
		/// MATRICULA, CBO, PES_ADMISSAO and PES_DEMISSAO. Each later column is a competence passed
		/// to incFolha. In IRRF mode no server or vínculo is created.
		/// </summary>
		private void migraValores(bool ehIRRF)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.InitialDirectory = "D:\\bkpCliente\\Planilhas Marcos - Consultoria";
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				utils.inicParada("AGUARDE, migrando os Servidores...");
				DataTable tblVinc = Funcoes.getTblCsv(ofd.FileName, ';');
				int CodCarg = 0;
				// codServ is kept across rows. A row with an empty NOME therefore links any new
				// vínculo to the server of the last named row.
				int codServ = 0;
				foreach (DataRow linhaReg in tblVinc.Rows)
				{
					if (utils.cancParada(tblVinc.Rows.Count, true))
					{
						break;
					}
					string CodEvent = "";
					ServiVincul vinc;
					if (!ehIRRF)
					{
						if (!linhaReg["NOME"].ToString().Equals(""))
						{
							Servidor servidor = new Servidor();
							object CPF = new object();
							// The CPF is zero-padded to 11 digits so values that lost leading
							// zeros in the spreadsheet still match.
							CPF = linhaReg["CPF_TEXTO"].ToString().PadLeft(11, '0').PadLeft(11, '0');
							servidor = servidor.getServidor(CPF);
							if (servidor == null)
							{
								servidor = new Servidor();
								int[] num = new int[1] { 999999 };
								servidor.Chave.Value = infoBD.getSequencial(servidor.Chave, num);
								servidor.Cpf.Value = linhaReg["CPF_TEXTO"].ToString().PadLeft(11, '0');
								servidor.Nome.Value = linhaReg["NOME"].ToString();
								servidor.Pasep.Value = linhaReg["NIT"].ToString();
								servidor.inserir();
							}
							codServ = Funcoes.StrToInt(servidor.Chave.Value.ToString());
							CodEvent = servidor.Matricula.Value.ToString();
						}
						vinc = new ServiVincul();
						vinc.CodVincul.Value = linhaReg["MATRICULA"].ToString();
						// A vínculo is created only when the registration is new, with fixed
						// secretaria, setor and seção codes and with the cargo also used as the
						// function. Situação is "2" when a dismissal date is present and "1"
						// otherwise.
						if (!vinc.setVlrObjChave())
						{
							CodCarg = getCarg(linhaReg);
							vinc.CodVincul.Value = linhaReg["MATRICULA"].ToString();
							vinc.ChavServi.Value = codServ.ToString();
							vinc.Secretaria.Value = 2;
							vinc.Setor.Value = 3;
							vinc.Cargo.Value = CodCarg;
							vinc.Secao.Value = 999999;
							vinc.Funcao.Value = CodCarg;
							vinc.Admissao.Value = linhaReg["PES_ADMISSAO"].ToString();
							vinc.Posse.Value = linhaReg["PES_ADMISSAO"].ToString();
							if (!linhaReg["PES_DEMISSAO"].ToString().Trim().Equals(""))
							{
								vinc.Demissao.Value = linhaReg["PES_DEMISSAO"].ToString();
								vinc.Situacao.Value = "2";
							}
							else
							{
								vinc.Situacao.Value = "1";
							}
							vinc.Horista.Value = "2";
							vinc.HoraMes.Value = 200;
							vinc.TipPrevid.Value = "1";
							vinc.inserir();
						}
					}
					else
					{
						vinc = new ServiVincul();
					}
					// Index 8 is the first value column, and every column after it is treated as a
					// competence.
					for (int i = 8; i <= tblVinc.Columns.Count - 1; i++)
					{
						DataColumn coluna = tblVinc.Columns[i];
						incFolha(linhaReg, coluna, vinc, ehIRRF);
					}
				}
				tblVinc.Dispose();
				utils.finalParada();
			}
			ofd.Dispose();
		}

		private void btnMigraJulio_Click(object sender, EventArgs e)
		{
			migraValores(ehIRRF: false);
		}

		/// <summary>
		/// Updates birth date and sex of existing servers from a CSV with CPF, DATANASC and SEXO
		/// columns. Rows without a birth date are skipped. Unlike the other imports, the CPF is
		/// used unpadded. "F" is stored as "2", and any other sex value as "1".
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.InitialDirectory = "D:\\bkpCliente\\Planilhas Marcos - Consultoria";
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				utils.inicParada("AGUARDE, migrando os Servidores...");
				DataTable tblVinc = Funcoes.getTblCsv(ofd.FileName, ';');
				foreach (DataRow linhaReg in tblVinc.Rows)
				{
					if (utils.cancParada(tblVinc.Rows.Count, true))
					{
						break;
					}
					if (linhaReg["DATANASC"].ToString().Trim().Equals(""))
					{
						continue;
					}
					Servidor servidor = new Servidor();
					object CPF = new object();
					CPF = linhaReg["CPF"].ToString();
					servidor = servidor.getServidor(CPF);
					if (!Funcao.chavNula(servidor))
					{
						servidor.Nasc_data.Value = linhaReg["DATANASC"].ToString();
						if (linhaReg["SEXO"].ToString().Trim().Equals("F"))
						{
							servidor.Sexo.Value = "2";
						}
						else
						{
							servidor.Sexo.Value = "1";
						}
						servidor.alterar();
					}
				}
				tblVinc.Dispose();
				utils.finalParada();
			}
			ofd.Dispose();
		}

		/// <summary>
		/// Updates the Pasep of existing servers from the NIT column, matching by the zero-padded
		/// CPF. Rows with a blank NIT are skipped.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.InitialDirectory = "D:\\bkpCliente\\Planilhas Marcos - Consultoria";
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				utils.inicParada("AGUARDE, migrando os Servidores...");
				DataTable tblVinc = Funcoes.getTblCsv(ofd.FileName, ';');
				foreach (DataRow linhaReg in tblVinc.Rows)
				{
					if (utils.cancParada(tblVinc.Rows.Count, true))
					{
						break;
					}
					if (linhaReg["NIT"].ToString().Trim().Equals(""))
					{
						continue;
					}
					Servidor servidor = new Servidor();
					object CPF = new object();
					CPF = linhaReg["CPF_TEXTO"].ToString().PadLeft(11, '0');
					servidor = servidor.getServidor(CPF);
					if (!Funcao.chavNula(servidor))
					{
						servidor.Pasep.Value = linhaReg["NIT"].ToString();
						servidor.alterar();
					}
				}
				tblVinc.Dispose();
				utils.finalParada();
			}
			ofd.Dispose();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			migraValores(ehIRRF: true);
		}

		/// <summary>
		/// For every summary in seção 999999, which is the seção migraValores gives new vínculos,
		/// it adds event 8 as a deduction of 0,01 when the summary lacks it.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, Inserindo o INSS...");
			string comando = "select RF.codig_resum from resumo_folha RF where RF.secao_servi = 999999";
			DataSet ds = infoBD.ObjConexao.getDataSet(comando, ref infoBD.Conn);
			foreach (DataRow linhaReg in ds.Tables[0].Rows)
			{
				// The cancellation result is ignored here, so the loop always runs through every
				// row.
				utils.cancParada(ds.Tables[0].Rows.Count, false);
				ItemFolha itemFolha = new ItemFolha();
				itemFolha.CodEvent.Value = 8;
				itemFolha.ChavResumo.Value = linhaReg["CODIG_RESUM"].ToString();
				if (!itemFolha.setVlrObjChave())
				{
					itemFolha.CodEvent.Value = 8;
					itemFolha.ChavResumo.Value = linhaReg["CODIG_RESUM"].ToString();
					itemFolha.Tipo.Value = "D";
					itemFolha.Qtde.Value = "0";
					itemFolha.Valor.Value = "0,01";
					itemFolha.inserir();
				}
			}
			ds.Dispose();
			utils.finalParada();
		}

		/// <summary>
		/// Returns true when the CPF has a summary in a subtype '1' folha for the given month. The
		/// month is reduced to digits to match MES_FOLHA.
		/// </summary>
		private bool tevFolhNoMes(string mes, string cpf)
		{
			bool It = false;
			string comando = "select RF.codig_folha from resumo_folha RF join FOLHA F on RF.codig_folha = F.codig_folha join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(mes) + "' and S.CPF_SERVI = '" + (cpf ?? "").Replace("'", "''") + "'";
			DataSet ds = infoBD.ObjConexao.getDataSet(comando, ref infoBD.Conn);
			if (ds.Tables[0].Rows.Count > 0 && !ds.Tables[0].Rows[0][0].ToString().Trim().Equals(""))
			{
				It = true;
			}
			ds.Dispose();
			ds = null;
			return It;
		}

		/// <summary>
		/// Summaries in complementary folhas created by incFolha sit in folhas with a subtype other
		/// than '1'. When the same CPF has a subtype '1' folha that month, each summary is moved to
		/// a subtype '1' complementary folha with the same month and title, and that folha is
		/// created if missing.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, Atualizando...");
			string comando = "select F.MES_FOLHA, F.DATA_FOLHA, RF.CODIG_RESUM, S.cpf_servi, F.TITUL_FOLHA from resumo_folha RF join FOLHA F on RF.codig_folha = F.codig_folha join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.SUBTP_FOLHA <> '1' and (F.titul_folha like '%FOLHA COMPLEMENTAR  (NORMAL) MES:%' or F.titul_folha like '%FOLHA COMPLEMENTAR  (13 SALARIO) MES:%' or F.titul_folha like '%FOLHA COMPLEMENTAR  (RESCISORIA) MES:%')";
			DataSet ds = infoBD.ObjConexao.getDataSet(comando, ref infoBD.Conn);
			ExecBanco objExeComando = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			foreach (DataRow linhaReg in ds.Tables[0].Rows)
			{
				utils.cancParada(ds.Tables[0].Rows.Count, false);
				if (tevFolhNoMes(linhaReg["MES_FOLHA"].ToString(), linhaReg["CPF_SERVI"].ToString()))
				{
					Folha folha = new Folha();
					folha.getFolha(linhaReg["MES_FOLHA"].ToString(), '1', '1', "and COMPL_FOLHA = '1' and TITUL_FOLHA = '" + linhaReg["TITUL_FOLHA"].ToString().Replace("'", "''") + "'");
					if (Funcao.chavNula(folha))
					{
						folha.Chave.Value = infoBD.getSequencial(folha.Chave, null);
						folha.Tipo.Value = "1";
						folha.Data.Value = linhaReg["DATA_FOLHA"].ToString();
						folha.Compet.Value = linhaReg["MES_FOLHA"].ToString();
						folha.CompGFIP.Value = folha.Compet.Value;
						folha.SubTipo.Value = "1";
						folha.Status.Value = "2";
						folha.Titulo.Value = linhaReg["TITUL_FOLHA"].ToString();
						folha.EhCompl.Value = "1";
						folha.inserir();
					}
					comando = "update RESUMO_FOLHA RF set RF.CODIG_FOLHA = " + folha.Chave.Value.ToString() + " where RF.CODIG_RESUM = " + linhaReg["CODIG_RESUM"].ToString();
					// A failed update shows the statement and the loop continues with the next
					// summary.
					if (!objExeComando.alterBD(comando))
					{
						MessageBox.Show("Não foi executada a instrução: " + comando);
					}
					folha = null;
				}
			}
			ds.Dispose();
			utils.finalParada();
			objExeComando = null;
		}

		/// <summary>
		/// Adds an item's VALOR_EVENT to the summary row for its registration and function in tbl.
		/// The row is created if absent and given name, admission and dismissal dates. tbl must
		/// already have the MATRICULA, NOME, ADMISSAO, DEMISSAO, FUNCAO and TOTAL columns.
		/// </summary>
		public static void carrTblRes(ref DataTable tbl, DataRow linhTblCItem)
		{
			string BuscCodEvent = "|1|345|231|96|384|63|94|123|326|210|397|29|129|20|350|381|47|18|23|22|79|";
			// Event codes are matched with their pipe delimiters so one code never matches inside
			// another. For example, code 1 finds "|1|", while code 2 looks for "|2|" and is
			// skipped even though "|20|" is in the list.
			if (BuscCodEvent.IndexOf("|" + linhTblCItem["CODIG_EVENT"].ToString() + "|") < 0)
			{
				return;
			}
			DataRow linhaResumo = null;
			DataRow[] selction = tbl.Select("MATRICULA = '" + linhTblCItem["CODIG_VINCU"].ToString() + "' and FUNCAO = '" + linhTblCItem["FUNCA_SERVI"].ToString() + "'");
			if (selction.Length != 0)
			{
				linhaResumo = selction[0];
			}
			if (linhaResumo != null)
			{
				linhaResumo["TOTAL"] = Funcoes.StrToCurr(linhaResumo["TOTAL"].ToString()) + Funcoes.StrToCurr(linhTblCItem["VALOR_EVENT"].ToString());
				return;
			}
			linhaResumo = tbl.NewRow();
			linhaResumo["MATRICULA"] = linhTblCItem["CODIG_VINCU"].ToString();
			linhaResumo["NOME"] = linhTblCItem["NOMES_SERVI"].ToString();
			linhaResumo["ADMISSAO"] = linhTblCItem["DTADM_SERVI"].ToString();
			linhaResumo["DEMISSAO"] = linhTblCItem["DTDEM_SERVI"].ToString();
			linhaResumo["FUNCAO"] = linhTblCItem["FUNCA_SERVI"].ToString();
			linhaResumo["TOTAL"] = Funcoes.StrToCurr(linhTblCItem["VALOR_EVENT"].ToString());
			tbl.Rows.Add(linhaResumo);
		}
	}
}
