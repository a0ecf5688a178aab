/*
 * Handles the main form's keyboard shortcuts, per-user startup settings and the checks that decide
 * up to which competence the system is released and whether it is blocked. carrConfigShow runs the
 * startup checks in order. carrCpt loads the last released competence into UltCpt from an
 * encrypted FOTO record. carrBloqGer checks the registered CNPJ and sets FBloqDir and FBloqFech
 * from a web query whose result is cached in extra config. CptAutoriz then tests the database
 * month against UltCpt, and on failure validCodCompet asks the web service for a new competence.
 * exibMsgBolVcdo shows the flags and the overdue count saved by verifBolPend on the warning label.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using comum;
using Folha.classes;
using Folha.forms;
using Componentes.SYRELIN.Bases;

namespace Folha
{
	public partial class frmPrincipal : Form
	{
		#region CONF. TECLAS
		
		private void FrmPrincipalKeyDown(object sender, KeyEventArgs e)
		{
      // Any key press resets FOcioso to zero, even keys that match no shortcut below.
      FOcioso = 0;
			// Backspace removes the last character of the FTeclas buffer, and the length check
			// avoids calling Remove on an empty string.
			if ((e.KeyData == Keys.Back) && (FTeclas.Length > 0))
				FTeclas = FTeclas.Remove(FTeclas.Length - 1);
			if (e.KeyCode.ToString() == "Escape")
				if (MessageBox.Show("Deseja mesmo fechar a Folha?", "Exemplo Sistemas", MessageBoxButtons.YesNo,
				                    MessageBoxIcon.Question) == DialogResult.Yes) Close();
			if (e.KeyData == Keys.F5) bloqueia();
			if (e.KeyData == (Keys.Shift | Keys.Control | Keys.L) )
				button2.Visible = !button2.Visible;
			// Ctrl+Shift+G creates a server with key 999999 from the company's name and CNPJ. It
			// adds the matching link record only when the server did not exist, so an existing
			// server keeps its link untouched.
			if (e.KeyData == (Keys.Shift | Keys.Control | Keys.G))
			{
				Servidor servi = new Servidor();
				servi.Chave.Value = "999999";
				if (!servi.setVlrObjChave())
				{
					servi.Chave.Value = "999999";
					servi.Nome.Value = Empresa.Nome;
					servi.Cpf.Value = Empresa.Cnpj;
					servi.inserir();
					
					ServiVincul vinculo = new ServiVincul();
					vinculo.CodVincul.Value = "999999";
					if (!vinculo.setVlrObjChave())
					{
						vinculo.CodVincul.Value = "999999";
						vinculo.ChavServi.Value = servi.Chave.Value;
						vinculo.Admissao.Value = DateTime.Now.ToString("dd/MM/yyyy");
						vinculo.Posse.Value = vinculo.Admissao.Value;
						vinculo.Situacao.Value = "3";
						vinculo.Secretaria.Value = "1";
						vinculo.Setor.Value = "999999";
						vinculo.Cargo.Value = "999999";
						vinculo.Funcao.Value = "999999";
						vinculo.Secao.Value = "1";
						vinculo.Horista.Value = "2";
						vinculo.inserir();
						
					}
					vinculo = null;
				}
				servi = null;
				// The upload runs whether or not the records above were just created. Text fields
				// go through utils.auxEncrit, while the card fields use Funcao.getEncript.
				if (MessageBox.Show("Deseja enviar para a Web Agora?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					utils.inicParada("AGUARDE, Enviando para a web...");
					global::Folha.cf.Funcionario func = new global::Folha.cf.Funcionario();
					func.CnpjInsti = utils.auxEncrit(Empresa.Cnpj);
					func.Matric = utils.auxEncrit("999999");
					func.Nome = utils.auxEncrit(Empresa.Nome);
					func.Depen = utils.auxEncrit("");
					func.Celular = utils.auxEncrit("");
					func.Cpf = utils.auxEncrit(Empresa.Cnpj.PadLeft(14, '0'));
					global::Folha.cf.Cartao cartAtivo = new global::Folha.cf.Cartao();
					cartAtivo.CnpjInsti = func.CnpjInsti;
					cartAtivo.Matric = func.Matric;
					cartAtivo.Limite = Funcao.getEncript("10.000,00");
					cartAtivo.Acumul = Funcao.getEncript("0,00");
					cartAtivo.Situacao = Funcao.getEncript("1");
					func.CartAtivo = cartAtivo;
					global::Folha.cf.Funcionario[] retorno;
					global::Folha.cf.servico servClubNew = (global::Folha.cf.servico)utils.getServCF(true, "servico");
					// Any exception from the web call is turned into a null result, so the user
					// sees the communication error message instead of an unhandled exception.
					try
					{
						retorno = servClubNew.inserFunc(new global::Folha.cf.Funcionario[] {func}, true);
					}
					catch
					{
						retorno = null;
					}
					utils.finalParada();
					if (retorno != null) MessageBox.Show("Envio efetuado com sucesso!!!");
					else MessageBox.Show("Erro com a Comunicação com o Servidor Web!!!");
					func = null;
					retorno = null;
				}
			}
		}

		
		#endregion

		private void mnSair(object sender, EventArgs e)
		{
			// The menu item hands Escape to the key handler so that closing goes through the same
			// confirmation as the key (Mono's SendKeys has no {ESCAPE}).
			FrmPrincipalKeyDown(this, new KeyEventArgs(Keys.Escape));
		}
		
		private void carrStatus()
		{
			this.stPanel1.Text = "Usuário: " + infoBD.ObjConexao.NomUsLog + " (Nível: " +
				infoBD.ObjConexao.NivUsuar + ")";
			this.stPainel2.Text = "";
		}

		/// <summary>
		/// Keeps an XML file in the given folder with one row per executable, and makes sure the
		/// FOLHA row points to the current startup path. The file is rewritten only when it is
		/// missing, the row is missing or the path has changed. Any exception, such as a denied
		/// write, ends in the administrator hint message.
		/// </summary>
		private void criArqConfRais(String diretorio)
		{
			try
			{
				String arqPath = diretorio + "pathFol.xml";
				String pathEXE = Application.StartupPath;
				DataSet dspath = new DataSet();
				DataRow row;
				if (!File.Exists(arqPath))
				{
					dspath.DataSetName = "BrareBex";
					dspath.Tables.Add("RPM");
					dspath.Tables[0].Columns.Add("EXE");
					dspath.Tables[0].Columns.Add("PATH");
					row = dspath.Tables[0].NewRow();
					row["EXE"] = "FOLHA";
					row["PATH"] = pathEXE;
					dspath.Tables[0].Rows.Add(row);
					dspath.WriteXml(arqPath);
				}
				else
				{
					dspath.ReadXml(arqPath);
					// utils.getLinhaTBL returns null when no FOLHA row exists, and that case goes
					// to the else branch, which appends a row and keeps the rows of other
					// executables.
					row = utils.getLinhaTBL(dspath.Tables[0], "EXE", "FOLHA");
					if (row != null)
					{
						if (!row["PATH"].ToString().Equals(pathEXE))
						{
							row["PATH"] = pathEXE;
							dspath.WriteXml(arqPath);
						}
					}
					else
					{
						row = dspath.Tables[0].NewRow();
						row["EXE"] = "FOLHA";
						row["PATH"] = pathEXE;
						dspath.Tables[0].Rows.Add(row);
						dspath.WriteXml(arqPath);
					}
				}
				row = null;
				dspath = null;
			}
			catch
			{
				MessageBox.Show("Erro ao tentar escrever o local da instação do software. Tente executar o sistema como administrador.", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		private void setPathAt()
		{
			// Both locations are written. A failure in either one shows its own message and does
			// not stop the other.
			// the root of the drive (C:\ where the system was installed; / under Mono)
			criArqConfRais(@"\");
			criArqConfRais(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\");
		}
		
		/// <summary>
		/// Applies the settings of the logged-in user: background color, menu state, status bar and
		/// menus. The user is first recorded in ChavUsuarInic.
		/// </summary>
		private void confPess()
		{
			ChavUsuarInic = infoBD.ObjConexao.UsuarLog;
			Int32 cor;
			// If TryParse fails, cor is left at 0, so the next line treats a bad value and a
			// stored zero the same way and uses the default color.
			Int32.TryParse(utils.getCfgExtra("CORPRINC", infoBD.ObjConexao.UsuarLog, @"-16776961"), out cor);
			if (cor == 0) cor = -16776961;
			this.panPrinc.BackColor = Color.FromArgb(cor);
			ajusCorModDisp();
			Boolean carrMenLiqu = utils.getCfgExtra("MENPRESS", infoBD.ObjConexao.UsuarLog, "2").Equals("1");
			for (int t = 0; t < infoBD.frmPrin.menuStrip1.Items.Count; t++)
				carrCLiqPadr((ToolStripMenuItem)infoBD.frmPrin.menuStrip1.Items[t], carrMenLiqu);
			carrStatus();
			carrMenus();
			Application.DoEvents();
			// When MENPRESS is "1", the Cadastro menu is opened and menFuncionar selected.
			// DoEvents lets the menu draw before the form is brought to the front.
			if (carrMenLiqu)
			{
				this.menCadastro.ShowDropDown();
				menFuncionar.Select();
				Application.DoEvents();
			}
			this.BringToFront();            
		}

		/// <summary>
		/// Saves the encoded competence under the fixed FOTO key that carrCpt reads back.
		/// New-format saves (EhFolOld false) are encrypted with Funcao.getEncript first.
		/// </summary>
		public static void gravCpt(String compet, Boolean EhFolOld)
		{
			Byte[] ArrByteCpt;
			if (EhFolOld) ArrByteCpt = Encoding.Default.GetBytes(comum.Funcoes.getCptCalc(compet));
			else ArrByteCpt = Encoding.Default.GetBytes(Funcao.getEncript(comum.Funcoes.getCptCalc(compet)));
			infoBD.gravFoto(ArrByteCpt, "27856689101112");
		}

		/// <summary>
		/// Returns true when the month in CptInf is not later than UltCpt. A missing or empty CNPJ
		/// always passes. The CNPJ value NEW seeds a fixed competence and the control value "2"
		/// before passing.
		/// </summary>
		public static bool CptAutoriz(String CptInf, Boolean comMsg)
		{
			if (Empresa.Cnpj == null) return true;
			if (Empresa.Cnpj.Equals("")) return true;
			if (Empresa.Cnpj != null)
				if (Empresa.Cnpj.Equals("NEW"))
				{
					UltCpt = "06/2013";
					gravCpt(UltCpt, false);
					utils.setCfgExtra("27856689012345", -1, Funcao.getEncript("2"));
					return true;
				}
			// Month 13 is compared as December of the same year, because 13 is not a valid date
			// month.
			if (CptInf.Substring(0, 2).Equals("13")) CptInf = "12" + CptInf.Substring(2);
          // Both sides are made first-of-month dates, so only month and year matter. For example,
          // with UltCpt 05/yyyy, a CptInf of 05/yyyy passes and 06/yyyy fails.
          Boolean ret = comum.Funcoes.StrToDate("01/" + UltCpt) >= comum.Funcoes.StrToDate("01/" + CptInf);
          string c1 = "", c2 = "", ts = "";
          frmSobre.setDadSupor(ref c1, ref c2, ref ts);
          String msg = "O sistema está liberado apenas até a competência: " + UltCpt + "!!!\n" +
              "Ligue para: ";
          // Support phones come from frmSobre.setDadSupor. If only the second number exists it is
          // used alone, and if both are empty the message ends with an empty formatted number.
          if (!c1.Equals(""))
          {
              msg += Funcao.fmtFone(c1);
              if (!c2.Equals("")) msg += " ou " + Funcao.fmtFone(c2);
          }
          else msg += Funcao.fmtFone(c2);
          msg += " e solicite a liberação.";
          if (!ret && comMsg) MessageBox.Show(msg, "Exemplo Sistemas",
					                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return ret;
		}

		/// <summary>
		/// Reverses the numeric encoding. It accepts only a 10-character input, divides the value
		/// by 8 and then by 4 with a string round trip between the steps, drops the first two
		/// characters and inserts a slash after the month. Any result that is not 7 characters
		/// (MM/yyyy) comes back as empty.
		/// </summary>
		public static String getDecodCpt(String cptEncod)
		{
			if (cptEncod.Length != 10) return "";
			String ret = (comum.Funcoes.StrToCurr(cptEncod) / 8).ToString();
			ret = (comum.Funcoes.StrToCurr(ret) / 4).ToString();
			ret = ret.Substring(2).Insert(2, @"/");
			if (ret.Length != 7) ret = "";
			return ret;
		}

		/// <summary>
		/// Sets UltCpt from the stored record. A missing record or one that does not decode to a
		/// valid competence is replaced by a fixed fallback competence, which is also saved. With
		/// an empty CNPJ, UltCpt is left unchanged.
		/// </summary>
		public static void carrCpt()
		{
			String cptFol = "";
			if (Empresa.Cnpj == null) return;
			if (Empresa.Cnpj.Equals("")) return;
			Foto foto = new Foto();
			foto.Cpf.Value = "27856689101112";
			if (foto.setVlrObjChave())
			{
				String ret = Encoding.Default.GetString(foto.ImagFoto.CodBinario);
				cptFol = Funcao.getDecript(ret);
				if (getDecodCpt(cptFol).Equals(""))
				{
					cptFol = comum.Funcoes.getCptCalc("04/2014");
					gravCpt("04/2014", false);
				}
			}
			else
			{
				cptFol = comum.Funcoes.getCptCalc("04/2014");
				gravCpt("04/2014", false);
			}
			foto = null;
			UltCpt = getDecodCpt(cptFol);
		}

		private void verifBolPend()
		{
			String sql = @"select count(B.NOSNR_BOLET) as QTDE from boleto B where B.GRUPO_BOLET = '1' and B.CNPJ_BOLET = '" + Funcao.soNumero(Empresa.CnpjPrinc) + @"' and " +
			             @"((B.DTPGT_BOLET is null)or(B.VLRPG_BOLET is null)) and B.VENCI_BOLET _MENOR_ '" + 
			             		Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)).ToString("yyyy-MM-dd") + @"'";
			Boolean erro = false;
			DataSet ret = utils.getDSWEB(sql, "", ref erro);
			if (ret.Tables.Count > 0) utils.setCfgExtra("BOLRPM_PEND", -1, ret.Tables[0].Rows[0][0].ToString());
			ret.Dispose();
			ret = null;
		}

		/// <summary>
		/// Checks that the base belongs to Empresa.CnpjPrinc and refreshes the block state. The
		/// control value "3" sets bloqInteg, "1" sets FBloqDir and "0" sets FBloqFech, while any
		/// other value, "2" by default, clears all three.
		/// </summary>
		private void carrBloqGer(Boolean forcAtt, ref Boolean bloqInteg)
		{
			if (Empresa.CnpjPrinc.Equals("")) return;
			Foto foto = new Foto();
			foto.Cpf.Value = "278566898665";
			// On the first run the current main CNPJ is saved in zipped form. The record is then
			// read again so that foto holds the saved bytes.
			if (!foto.setVlrObjChave())
			{
				infoBD.gravFoto(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(Empresa.CnpjPrinc)), "278566898665");
				foto = new Foto();
				foto.Cpf.Value = "278566898665";
				foto.setVlrObjChave();
			}
			string cpr = "";
			try
			{
				cpr = comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(foto.ImagFoto.CodBinario));
			}
			catch
			{
				foto.ExecBco.alterBD("delete from FOTO where CPF_FOTO = '278566898665'");
				cpr = Empresa.CnpjPrinc;
			}
			foto = null;
			DataSet ds;
			// A mismatch may only mean that CnpjPrinc is stale. It is reloaded from the
			// lowest-coded INSTITUICAO row, and the direct block is set only if it still differs.
			if (!cpr.Equals(Empresa.CnpjPrinc))
			{
				ds = infoBD.ObjConexao.getDataSet("select * from INSTITUICAO order by CODIG_INSTI", ref infoBD.Conn);
				if (ds.Tables[0].Rows.Count > 0) Empresa.CnpjPrinc = ds.Tables[0].Rows[0]["CNPJ_INSTI"].ToString();
				ds.Dispose();
				if (!cpr.Equals(Empresa.CnpjPrinc))
				{
					Funcao.msgErroSimpl("Erro ao tentar validar o registro com o CNPJ: " + Funcao.FmtCNPJ_CPF(Empresa.CnpjPrinc) + "! Essa base está registrada para: " + Funcao.FmtCNPJ_CPF(cpr) + ".");
					FBloqDir = true;
					return;
				}
			}
			const String bco = "27856689012345";
			String Aux;
			Aux = Funcao.getDecript(utils.getCfgExtra(bco, -1, Funcao.getEncript("2")));
			bloqInteg = Aux.Equals("3");
			FBloqDir = Aux.Equals("1");
			FBloqFech = Aux.Equals("0");
			Boolean EhIgual = false;
			String strData = utils.getCfgExtra("ULTCONSBG", -1, "");
			DateTime datBD = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
			// The web query is skipped only if it already ran on today's database date, no block
			// is active and forcAtt is false. While a block is active, every call queries again.
			if (!FBloqDir && !FBloqFech)
				if (!strData.Equals(""))
					EhIgual = datBD.Date.ToString("dd/MM/yyyy").Equals(comum.Funcoes.StrToDate(strData).ToString("dd/MM/yyyy"));
			if ((EhIgual) && (!forcAtt)) return;
			Aux = "";
			String sql = @"select M.BLOQU_MENSA, M.TEM_PS, M.BLOQU_BACK, M.VSMIN_FOLHA from CF_MENSALIDADE M where M.CNPJ_MENSA = '" +
				Funcao.getEncript(Funcao.soNumero(Empresa.CnpjPrinc)) + @"'";
			ds = utils.getDSWEB(sql, "");
			Boolean temPS = false, bloqMotiv = false;
			Int32 versMin = 0;
			String bloqBacup = "2";
			// An empty TEM_PS column is treated as no usable row. Aux then stays empty and becomes
			// "2", the unblocked value.
			if (ds.Tables.Count > 0)
				if (ds.Tables[0].Rows.Count > 0)
					if (!ds.Tables[0].Rows[0]["TEM_PS"].ToString().Equals(""))
					{
						Aux = Funcao.getDecript(ds.Tables[0].Rows[0]["BLOQU_MENSA"].ToString());
						if (Aux.Trim().Equals("")) Aux = "2";
						temPS = Funcao.getDecript(ds.Tables[0].Rows[0]["TEM_PS"].ToString()).Equals("1");
						bloqBacup = Funcao.getDecript(ds.Tables[0].Rows[0]["BLOQU_BACK"].ToString());
						Int32.TryParse(ds.Tables[0].Rows[0]["VSMIN_FOLHA"].ToString(), out versMin);
						Int32 versaoAtu = comum.Funcoes.StrToInt(Funcao.soNumero(infoBD.getVersao()));
						// A version below the minimum forces the closing block ("0") and marks
						// bloqMotiv, so the download prompt runs at the end.
						if (versaoAtu < versMin)
						{
							Aux = "0";
							bloqMotiv = true;
						}
					}
			if (Aux.Equals("")) Aux = "2";
			if (!Aux.Equals(""))
			{
				// The check date is saved before the flags are updated, so the cached value above
				// is what a later same-day call will reuse. The setting is rewritten only when its
				// value changed.
				utils.setCfgExtra("ULTCONSBG", -1, datBD.ToString("dd/MM/yyyy"));
				String ctrlBloq = Funcao.getDecript(utils.getCfgExtra(bco, -1, Funcao.getEncript("2")));
				if (!ctrlBloq.Equals(Aux)) utils.setCfgExtra(bco, -1, Funcao.getEncript(Aux));
				bloqInteg = Aux.Equals("3");
				FBloqDir = Aux.Equals("1");
				FBloqFech = Aux.Equals("0");
			}
			ds.Dispose();
			ds = null;
			if (temPS) utils.setCfgExtra("TEM_PS", -1, "1");
			else utils.setCfgExtra("TEM_PS", -1, "2");
			utils.setCfgExtra("BLOQU_BKEXP", -1, bloqBacup);
			verifBolPend();
			// The outdated-version case sets both bloqInteg and FBloqFech, overriding whatever the
			// web values set above, before starting the download.
			if (bloqMotiv)
			{
				bloqInteg = true;
				FBloqFech = true;
				Funcao.msgInfoSimpl("Sistema com versão menor que a mínima permitida. Clique no OK para baixar a nova versã0");
				menBxVersaoNova_Click(null, null);
			}
		}
		
		/// <summary>
		/// Asks the web service for its date and time. It returns DateTime.MinValue when the reply
		/// has no DATA tag, the XML has no rows, parsing fails or any exception occurs. The finally
		/// block disposes the service even on the early return.
		/// </summary>
		private DateTime getDatWEB()
		{
			DateTime ret = DateTime.MinValue;
			global::Folha.cf3.cf3 servi = (global::Folha.cf3.cf3)utils.getServCF(true, "cf3");
			try
			{
				String retDH = servi.getDatHor();
				if (retDH.IndexOf("<DATA>") < 0) return ret;
				MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(retDH));
				retDH = "";
				DataSet ds = new DataSet();
				ds.ReadXml(ms);
				if (ds.Tables[0].Rows.Count > 0)
					retDH = ds.Tables[0].Rows[0]["DATA"].ToString() + " " + ds.Tables[0].Rows[0]["HORA"].ToString();
				ds.Dispose();
				ds = null;
				ms.Dispose();
				ms = null;
				if (!retDH.Trim().Equals(""))
					DateTime.TryParse(retDH, out ret);
			}
			catch (Exception)
			{
			}
			finally
			{
				servi.Dispose();
				servi = null;
			}
			return ret;
		}

		/// <summary>
		/// Runs attTblAux once the last recorded run is more than qtdDiasVerif days old. A missing
		/// date, or one in the future, is replaced by a date one year back, which forces a run.
		/// </summary>
		private static void attTblAuxAut(Int32 qtdDiasVerif)
		{
			DateTime datNow = DateTime.Now;
			String ultAtt = utils.getCfgExtra("ULTTBLAUXAUT", -1, "");
			if (ultAtt.Equals("")) ultAtt = datNow.AddYears(-1).ToString("dd/MM/yyyy");
			else if (comum.Funcoes.StrToDateDef(ultAtt, DateTime.MinValue) > datNow)
				ultAtt = datNow.AddYears(-1).ToString("dd/MM/yyyy");
			Boolean PassouDatAut = comum.Funcoes.StrToDate(ultAtt).AddDays(qtdDiasVerif) >= datNow;
			if (!PassouDatAut)
			{
				Boolean erro = false;
				attTblAux("", true, ref erro);
				if (erro)
					utils.setCfgExtra("ULTTBLAUXAUT", -1, datNow.ToString("dd/MM/yyyy"));
			}
		}
		
		/// <summary>
		/// Decides whether the desired competence can be released from the web record. When it can,
		/// it saves the web month as the new UltCpt. Otherwise it opens the code dialog, or, for a
		/// record in situation "2", blocks user changes and exits the application.
		/// </summary>
		private void validCodCompet(String cptDesej)
		{
			Boolean retCodComp = false, bloqIns = false;
			Double valorMensa = 0;
			String sql = @"select M.LIBER_MENSA, M.SITUA_MENSA, P.EMAIL_PESSO, P.TELEF_PESSO, CELUL_PESSO, M.VALOR_MENSA from CF_MENSALIDADE M join CF_PESSOA P on M.CNPJ_ATEND = P.CNPJ_PESSO where M.CNPJ_MENSA = '" +
				Funcao.getEncript(Funcao.soNumero(Empresa.Cnpj)) + @"'";
			global::Folha.cf3.cf3 servi = (global::Folha.cf3.cf3)utils.getServCF(true, "cf3");
			if (!retCodComp)
			{
				Boolean erro = false;
				DataSet ret = utils.getDSWEB(sql, "", ref erro);
				if (!erro)
					if (ret.Tables.Count > 0 && ret.Tables[0].Rows.Count > 0)
					{
						if (!ret.Tables[0].Rows[0]["LIBER_MENSA"].ToString().Equals(""))
						{
							if (Funcao.getDecript(ret.Tables[0].Rows[0]["SITUA_MENSA"].ToString()).Equals("2"))
								bloqIns = true;
							if (!bloqIns)
								if (Funcao.getDecript(ret.Tables[0].Rows[0]["LIBER_MENSA"].ToString()).Equals("1")) retCodComp = true;
							valorMensa = comum.Funcoes.StrToCurrDef(Funcao.getDecript(ret.Tables[0].Rows[0]["VALOR_MENSA"].ToString()), 0);
							utils.setCfgExtra("FONE_SUPORT", -1, Funcao.getDecript(ret.Tables[0].Rows[0]["TELEF_PESSO"].ToString()));
							utils.setCfgExtra("CELU_SUPORT", -1, Funcao.getDecript(ret.Tables[0].Rows[0]["CELUL_PESSO"].ToString()));
							utils.setCfgExtra("EMAI_SUPORT", -1, Funcao.getDecript(ret.Tables[0].Rows[0]["EMAIL_PESSO"].ToString()));

						}
						ret.Dispose(); ret = null;
					}
			}
			DateTime datWeb = DateTime.MinValue;
			Boolean avancMesPrin = false;
			// Release is allowed up to one month past the web month. With the web month as M, a
			// desired M or M+1 passes, while M+2 turns on the early-release text in the dialog.
			if (retCodComp && !cptDesej.Equals(""))
			{
				datWeb = getDatWEB();
				if (datWeb != DateTime.MinValue)
				{
					DateTime cptDesDate = comum.Funcoes.StrToDate("01/" + cptDesej);
					datWeb = comum.Funcoes.StrToDate("01/" + datWeb.ToString("MM/yyyy"));
					if (cptDesDate > datWeb)
					{
						datWeb = datWeb.AddMonths(1);
						if (cptDesDate > datWeb)
						{
							retCodComp = false;
							avancMesPrin = true;
						}
					}
				}
			}
			if (retCodComp)
			{
				// The competence saved is the web service's month, not cptDesej. If the web date
				// cannot be read, nothing is saved and UltCpt keeps its value.
				if (datWeb == DateTime.MinValue) datWeb = getDatWEB();
				if (!datWeb.Equals(DateTime.MinValue))
				{
					gravCpt(datWeb.ToString("MM/yyyy"), false);
					UltCpt = datWeb.ToString("MM/yyyy");
				}
			}
			else
			{
				if (!bloqIns)
				{
					frmAddCpt compet = new frmAddCpt(false);
					if (avancMesPrin)
					{
						compet.lblMensAtt.Text = "Para a liberação antecipada, será necessário entrar em contato com a Exemplo Sistemas e justificar" +
							" a necessidade de utilização da mesma. A Exemplo Sistemas informará o código da competência que deverá ser digitado nos 3 campos abaixo e em " + 
								"seguida, clicar em aplicar código.";
						compet.btnImpBolet.Visible = false;
					}
					compet.ShowDialog();
					compet.Dispose();
				}
				else
				{
					// Fixed fallback numbers are used when the support phones were never saved by
					// a successful query above.
					BloqAltUs = true;
					String fone = utils.getCfgExtra("FONE_SUPORT", -1, "");
					if (fone.Equals("")) fone = "1130000000";
					String celu = utils.getCfgExtra("CELU_SUPORT", -1, "");
					if (celu.Equals("")) celu = "11900000000";
					Funcao.msgErroSimpl("Instituição com a licença vencida!!! Entre em contato com o suporte " + Funcao.fmtFone(fone) + " ou " + Funcao.fmtFone(celu) + ".");
					Application.Exit();
				}
			}
		}

		/// <summary>
		/// Sets the warning label from the overdue count and the block flags. The tolerance is 2 on
		/// days 1–20 and 1 afterwards. For example, on day 15 a count of 1 keeps the label hidden
		/// unless FBloqFech is set, while on day 25 the same count shows it.
		/// </summary>
		private void exibMsgBolVcdo(Boolean ehInicio)
		{
			Int32 tmp = comum.Funcoes.StrToInt(utils.getCfgExtra("BOLRPM_PEND", -1, "0"));
			Int32 tolera = 1;
			if (DateTime.Now.Day <= 20) tolera++;
			this.lblRiscDeBloq.Visible = (!((tmp < tolera) && (!FBloqDir))) || FBloqFech;
			if (FBloqDir || FBloqFech)
			{
				if (FBloqFech) lblRiscDeBloq.Text = "SISTEMA COM BLOQUEIO DE FECHAMENTO DA FOLHA. Bloqueio apenas do fechamento da competência " + 
					"e/ou arquivo remessa para o banco.";
				else lblRiscDeBloq.Text = "SISTEMA BLOQUEADO PARCIALMENTE";
				lblRiscDeBloq.Height = 46;
				lblRiscDeBloq.BackColor = Color.Red;
				lblRiscDeBloq.ForeColor = Color.White;
			}
			else
			{
				lblRiscDeBloq.BackColor = Color.Yellow;
				lblRiscDeBloq.ForeColor = Color.Black;
				lblRiscDeBloq.Text = "RISCO DE BLOQUEIO PARCIAL AUTOMÁTICO! Caso tenha efetuado o pagamento, favor enviar o comprovante no email suporte@exemplosistemas.example";
				lblRiscDeBloq.Height = 23;
			}
			// The detailed dialog opens only at startup (ehInicio) and only when four or more
			// overdue items are counted.
			if ((tmp >= 4) & ehInicio)
			{
				frmExibMsgBolVc form = new frmExibMsgBolVc(tmp);
				form.ShowDialog();
				form.Dispose();
			}
		}

		/// <summary>
		/// The order matters. UltCpt and the block flags must be loaded before CptAutoriz tests the
		/// database month, and validCodCompet runs only when that test fails. The tables check then
		/// runs once a day at most.
		/// </summary>
		private void carrConfigShow()
		{
			carrCpt();
			Boolean erroSrv = false;
			carrBloqGer(false, ref erroSrv);
			DateTime datBD = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
			if (!CptAutoriz(datBD.ToString("MM/yyyy"), false))
			{
				validCodCompet(datBD.ToString("MM/yyyy"));
			}
			attTblAuxAut(1);
		}   
	}
}
