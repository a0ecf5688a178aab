/*
 * Runs the payroll update assistant. When the form is first shown it finds the payroll install
 * folder through a pathFol.xml file, connects to the configured database and shows the paths, the
 * stored version and the current database type. When the user confirms, it closes any running
 * payroll process. Then it either copies the program files into the install folder, or copies a
 * few libraries, migrates the schema, stores binaries, images and mail-merge templates in the
 * database and seeds empty salary tables. Connection state lives in static fields of
 * Folha.classes.infoBD; conectar, called from FrmPrincipalShown or salvArqPC, must run before any
 * database call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AtFolha
{
	public partial class frmPrincipal : Form
	{
		/// <summary>
		/// Entry point: Windows Forms needs the single-threaded apartment, and visual styles must
		/// be enabled before the first form is created.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmPrincipal());
		}

		public frmPrincipal()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Builds the shared connection in Folha.classes.infoBD from the settings in the install
		/// folder. It uses embedded-server mode when TpServidor is "1" and lets the user pick a
		/// database when MULTI_BANCO is on. It ends by opening the log database.
		/// </summary>
		private void conectar()
		{
			string strCamEXE = getCamEXE();
			Folha.classes.infoBD.setOpcBanco(strCamEXE);

			// Compared after ToUpper, so "s" also counts; the default "N" means a missing key
			// gives a single database.
			bool ehMultiBD = Folha.classes.utils.getVlrConfig(strCamEXE, "MULTI_BANCO", "N").ToUpper() == "S";

			// Only the exact text "1" selects the embedded server type; there is no case folding
			// or trimming here.
			bool btTpServ = Folha.classes.utils.getVlrConfig(strCamEXE, "TpServidor", "").Equals("1");

			Folha.classes.infoBD.ObjConexao = new Componentes.SYRELIN.Bases.Conexao(Folha.classes.infoBD.Banco, strCamEXE + "\\configura.xml");

			// Firebird connections get a fixed user and password here, overriding whatever
			// configura.xml supplied.
			if (Folha.classes.infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird)
			{
				Folha.classes.infoBD.ObjConexao.Usuario = "SYSDBA";
				Folha.classes.infoBD.ObjConexao.Senha = "masterkey";
			}
			if (btTpServ)
			{
				string strOutMsgErro = "";
				Folha.classes.infoBD.ObjConexao.StrConnAux = "ServerType=1;";
				string strArqZip = strCamEXE + "\\Firebird-2.1.4.18393-0_Win32_embed_pdb.zip";
				// Extraction runs only when the archive exists in the install folder and
				// fbembed.dll is not yet in the startup folder, so once unpacked it is not
				// repeated; any error text lands in strOutMsgErro.
				if (System.IO.File.Exists(strArqZip))
					if (!System.IO.File.Exists(Application.StartupPath + "\\fbembed.dll"))
					{
						Folha.classes.Backup.desCompWinRar(strArqZip, Application.StartupPath, ref strOutMsgErro);
					}
			}
			// The connection must exist before the multi-database branch, because altCamBD
			// receives Conn by reference and changes it.
			Folha.classes.infoBD.Conn = Folha.classes.infoBD.ObjConexao.getConexao();

			if (ehMultiBD)
			{
				if (Folha.classes.infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird)
				{
					// Takes the text from DATABASE= up to the next semicolon; the connection
					// string must contain both, or Substring or Remove throws.
					string strCaminhoBD = Folha.classes.infoBD.Conn.ConnectionString;
					strCaminhoBD = strCaminhoBD.Substring(strCaminhoBD.ToUpper().IndexOf("DATABASE="));
					strCaminhoBD = strCaminhoBD.Remove(strCaminhoBD.IndexOf(";"));

					Folha.forms.frmListBD frm = new Folha.forms.frmListBD(strCamEXE);
					// A choice is applied only on OK; on cancel the connection opened above stays
					// in use.
					if (frm.ShowDialog() == DialogResult.OK)
					{
						// For an ORACLE row the database type and path are switched and the
						// CNPJ_INSTI value is passed to altCamBD; any other row only changes the
						// database path, taken from the decrypted DESCR_DIRET.
						if (frm.listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("ORACLE"))
						{
							Folha.classes.infoBD.Banco = Componentes.SYRELIN.Bases.Conexao.Banco.Oracle;

							Folha.classes.infoBD.ObjConexao.BancoDados = Componentes.SYRELIN.Bases.Conexao.Banco.Oracle;
							Folha.classes.infoBD.ObjConexao.Path = Componentes.SYRELIN.Bases.Funcao.getDecript(frm.listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString());
							Folha.classes.infoBD.ObjConexao.altCamBD(Componentes.SYRELIN.Bases.Funcao.getEncript(Componentes.SYRELIN.Bases.Funcao.soNumero(frm.listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString())), ref Folha.classes.infoBD.Conn);
							// The old connection is dropped and a new one opened, so the Oracle
							// type and path set just above take effect.
							Folha.classes.infoBD.Conn = null;
							Folha.classes.infoBD.Conn = Folha.classes.infoBD.ObjConexao.getConexao();
						}
						else
							Folha.classes.infoBD.ObjConexao.altCamBD(Componentes.SYRELIN.Bases.Funcao.getDecript(frm.listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString()), ref Folha.classes.infoBD.Conn);
					}
					// Reached whether or not the dialog returned OK, so the dialog is always
					// released.
					frm.Dispose();
				}
			}

			// A failure to connect the log database is only shown as a message; the main
			// connection stays usable.
			string sErroBdLog = "";
			Folha.forms.frmLog.conecBDLog(ref sErroBdLog);
			if (!sErroBdLog.Equals(""))
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl(sErroBdLog);
		}

		/// <summary>
		/// Connects, loads the Atualiza record whose Nome is FOLHA and writes its stored binary to
		/// a fixed file; FileMode.Create replaces any existing file there.
		/// </summary>
		void salvArqPC()
		{
			conectar();
			Folha.Atualiza obj = new Folha.Atualiza();
			obj.Nome.Value = "FOLHA";
			if (obj.setVlrObjChave())
			{
				string sComplArq = "C:\\Folha.exe";
				System.IO.FileStream fsNovo = new System.IO.FileStream(sComplArq, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
				fsNovo.Write(obj.ArqBinar.CodBinario, 0, obj.ArqBinar.CodBinario.Length);
				fsNovo.Close();
				MessageBox.Show("Arquivo gravado!!!");
			}
			else
				MessageBox.Show("Arquivo Folha nao encontrado no BD");
		}

		/// <summary>
		/// Returns the second column of the row whose EXE column is FOLHA in the first table of
		/// diretorio + "pathFol.xml", or "" when the file or the row is absent. diretorio must end
		/// with a backslash because the name is appended directly.
		/// </summary>
		private string getArqConfRais(string diretorio)
		{
			string strOutHTML = "";

			string arqConfica = diretorio + "pathFol.xml";
			System.Data.DataSet dts = new System.Data.DataSet();
			if (System.IO.File.Exists(arqConfica))
			{
				System.Xml.XmlReaderSettings xmlConf = new System.Xml.XmlReaderSettings();
				// Forbidding DTDs and clearing the resolver keeps the reader from loading any
				// external content referenced by the XML.
				xmlConf.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
				xmlConf.XmlResolver = null;
				using (System.Xml.XmlReader xmlLeitor = System.Xml.XmlReader.Create(arqConfica, xmlConf))
					dts.ReadXml(xmlLeitor);

				System.Data.DataRow drwItem = Folha.classes.utils.getLinhaTBL(dts.Tables[0], "EXE", "FOLHA");

				if (drwItem != null)
					strOutHTML = drwItem[1].ToString();
			}
			dts.Dispose();
			dts = null;

			return strOutHTML;
		}

		/// <summary>
		/// Looks first in the root of the current drive, then in the user's Personal folder; a
		/// blank result still returns "" after the warning. Every call rereads the file, so callers
		/// that call it twice may see the warning twice.
		/// </summary>
		private string getCamEXE()
		{
			string strOut = getArqConfRais("\\");
			if (strOut.Equals(""))
				strOut = getArqConfRais(Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"\\");

			if (strOut.Equals(""))
			{
				MessageBox.Show("Caminho do local da folha inválido!!!");
			}
			return strOut;
		}

		/// <summary>
		/// One mail-merge template: its key, type code, file name under modelosMalaDireta and
		/// description; SubsCpo is "2" unless set.
		/// </summary>
		private class AuxModelDoc
		{
			public string Cod = "";
			public string Tipo = "";
			public string SubsCpo = "2";
			public string NomArq = "";
			public string Descricao = "";
		}
		/// <summary>
		/// Fixed list of 11 templates with keys "1" to "11"; the array size must grow with any
		/// added entry. SubsCpo is "1" only for keys 4, 6 and 8.
		/// </summary>
		private AuxModelDoc[] getModDocs()
		{
			AuxModelDoc[] arrModels = new AuxModelDoc[11];
			arrModels[0] = new AuxModelDoc();
			arrModels[0].Cod = "1";
			arrModels[0].Tipo = "2";
			arrModels[0].NomArq = "Ponto.rtf";
			arrModels[0].Descricao = "MALA DIRETA PONTO MENSAL";

			arrModels[1] = new AuxModelDoc();
			arrModels[1].Cod = "2";
			arrModels[1].Tipo = "4";
			arrModels[1].NomArq = "ContraChequeA4.rtf";
			arrModels[1].Descricao = "MODELO CONTRA-CHEQUE A4";

			arrModels[2] = new AuxModelDoc();
			arrModels[2].Cod = "3";
			arrModels[2].Tipo = "3";
			arrModels[2].NomArq = "CedulaC.rtf";
			arrModels[2].Descricao = "MALA DIRETA CEDULA C";

			arrModels[3] = new AuxModelDoc();
			arrModels[3].Cod = "4";
			arrModels[3].Tipo = "5";
			arrModels[3].NomArq = "portviag.doc";
			arrModels[3].Descricao = "PORTARIA DE VIAGEM (DIARIAS)";
			arrModels[3].SubsCpo = "1";

			arrModels[4] = new AuxModelDoc();
			arrModels[4].Cod = "5";
			arrModels[4].Tipo = "7";
			arrModels[4].NomArq = "GuiaIPM.rtf";
			arrModels[4].Descricao = "GUIA DE PREVIDENCIA MUNICIPAL";

			arrModels[5] = new AuxModelDoc();
			arrModels[5].Cod = "6";
			arrModels[5].Tipo = "8";
			arrModels[5].NomArq = "TempoContribuicao.doc";
			arrModels[5].Descricao = "CTC-INSS";
			arrModels[5].SubsCpo = "1";

			arrModels[6] = new AuxModelDoc();
			arrModels[6].Cod = "7";
			arrModels[6].Tipo = "9";
			arrModels[6].NomArq = "ReqFerias.doc";
			arrModels[6].Descricao = "REQUERIMENTO DE FERIAS";
			arrModels[6].SubsCpo = "2";

			arrModels[7] = new AuxModelDoc();
			arrModels[7].Cod = "8";
			arrModels[7].Tipo = "10";
			arrModels[7].NomArq = "RecFerias.rtf";
			arrModels[7].Descricao = "RECIBO DE FERIAS";
			arrModels[7].SubsCpo = "1";

			arrModels[8] = new AuxModelDoc();
			arrModels[8].Cod = "9";
			arrModels[8].Tipo = "11";
			arrModels[8].NomArq = "FichaCad.rtf";
			arrModels[8].Descricao = "FICHA CADASTRAL C/ DEP.";
			arrModels[8].SubsCpo = "2";

			arrModels[9] = new AuxModelDoc();
			arrModels[9].Cod = "10";
			arrModels[9].Tipo = "1";
			arrModels[9].NomArq = "ContratoTemporario.rtf";
			arrModels[9].Descricao = "CONTRATO TEMPORARIO - MODELO PADRAO";
			arrModels[9].SubsCpo = "2";

			arrModels[10] = new AuxModelDoc();
			arrModels[10].Cod = "11";
			arrModels[10].Tipo = "1";
			arrModels[10].NomArq = "Distrato.rtf";
			arrModels[10].Descricao = "DISTRATO - MODELO PADRAO";
			arrModels[10].SubsCpo = "2";

			return arrModels;
		}

		
		/// <summary>
		/// Handles the confirm button. It relies on the connection opened in FrmPrincipalShown and
		/// on lblVersLoc, which that handler fills in.
		/// </summary>
		private void Button1Click(object sender, EventArgs e)
		{
			string sCodSistema = Folha.classes.utils.getVlrConfig(getCamEXE(), "codSistema", "1");

			// codSistema defaults to "1"; only "3" marks this mode, which does the file copy and
			// then also the full update.
			bool ehEstagio = sCodSistema.Equals("3");
			// Up to 10 rounds, each forcing the payroll process to close and waiting one second,
			// so the wait lasts about 10 seconds; the loop ends early when cancParada reports a
			// cancel or the process is gone.
			if (Folha.forms.frmListModelPers.applAbert("FOLHA"))
			{
				Folha.classes.utils.inicParada("Fechando aplicativo para a atualização!!!");
				for (int i = 0; i < 10; i++)
				{
					if (Folha.classes.utils.cancParada(10, true))
						break;
					Folha.forms.frmListModelPers.fecharAppNaMarra("FOLHA");
					System.Threading.Thread.Sleep(1000);
					if (!Folha.forms.frmListModelPers.applAbert("FOLHA"))
						break;
				}
				Folha.classes.utils.finalParada();
			}

			// Checked again because the loop can end with the process still running; the update is
			// then abandoned.
			if (Folha.forms.frmListModelPers.applAbert("FOLHA"))
			{
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("O aplicativo da folha está aberto nesse computador. É necessário que finalize o mesmo para uma correta atualização!");
				return;
			}

			string sCamEXE = getCamEXE();
			
			// Either the simplified option or ehEstagio copies all five files over the install
			// folder, replacing existing ones.
			if (rb_AttSimpl.Checked | ehEstagio)
			{
				btnAtualiz.Enabled = false;
				
				string[] arrModulo = {	"FirebirdSql.Data.FirebirdClient.dll"
									, "Folha.exe"
									, "MySql.Data.dll"
									, "Npgsql.dll"
									, "AssinadorXML.exe"};
				string strArqCop;
				string strArqDest;
				for (int j = 0; j < arrModulo.Length; j++)
				{
					strArqCop = Application.StartupPath + "\\" + arrModulo[j];
					strArqDest = sCamEXE + "\\" + arrModulo[j];
					System.IO.File.Copy(strArqCop, strArqDest, true);
				}
				// In the ehEstagio mode control goes on into the full update below instead of
				// closing the form.
				if (!ehEstagio)
				{
					MessageBox.Show("Arquivos copiados!!!","SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					Close();
					return;
				}
			}
			
			
			if (!sCamEXE.Equals(""))
			{

				btnAtualiz.Enabled = false;

				// Only three files are copied in a full update; Folha.exe and Npgsql.dll are
				// stored in the database further down. A failed copy is skipped and the next file
				// is tried.
				string[] arrModulo = {	"FirebirdSql.Data.FirebirdClient.dll"
									, "MySql.Data.dll"
									, "AssinadorXML.exe"};
				string strArqCop;
				string strArqDest;
				for (int j = 0; j < arrModulo.Length; j++)
				{
					strArqCop = Application.StartupPath + "\\" + arrModulo[j];
					strArqDest = sCamEXE + "\\" + arrModulo[j];
					try { System.IO.File.Copy(strArqCop, strArqDest, true); }
					catch { }
				}

				try
				{
					// Loads configuration row 1 and sets its executable version to the version of
					// this update.
					Folha.Configuracao objSelConf = new Folha.Configuracao();
					objSelConf.Chave.Value = 1;
					objSelConf.setVlrObjChave();
					objSelConf.VersEXE.Value = Folha.classes.infoBD.getVersao();
					int intConfMVersao;
					// The migration starts from the number taken from lblVersLoc; when parsing
					// fails intConfMVersao is 0.
					int.TryParse(Componentes.SYRELIN.Bases.Funcao.soNumero(lblVersLoc.Text), out intConfMVersao);
					Folha.frmPrincipal.EhBDNew = false;
					Folha.classes.infoBD.atuaBD(intConfMVersao, objSelConf.ExecBco);
					// After the migration the stored database version is set equal to the new
					// executable version and the row is saved.
					objSelConf.VersBD.Value = objSelConf.VersEXE.Value;
					objSelConf.ExecBco.UsuarLog = 0;
					objSelConf.alterar();
					objSelConf = null;



					// Every file below is read whole into memory; the cast of fs.Length to int
					// limits each to under 2 GB.
					Folha.classes.utils.inicParada("Aguarde, concluindo a atualização...");
					string strCam = Application.StartupPath + "\\Folha.exe";
					System.IO.FileStream fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
					byte[] imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();
					System.IO.FileInfo fiArq = new System.IO.FileInfo(strCam);
					// Folha.exe is stored under a name with NEW before the extension (start.exe
					// renames it), the rest under their own name. The third and fifth arguments are
					// "" and true for binaries, and "Imagens" and false for the two signature
					// images.
					Folha.classes.infoBD.gravAtual(imageBytes, "FolhaNEW.exe", "", fiArq.Length.ToString(), true);
					fiArq = null;


					strCam = Application.StartupPath + "\\Npgsql.dll";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();
					fiArq = new System.IO.FileInfo(strCam);
					Folha.classes.infoBD.gravAtual(imageBytes, "Npgsql.dll", "", fiArq.Length.ToString(), true);
					fiArq = null;
			
					strCam = Application.StartupPath + "\\Assinatura1.jpg";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();
					fiArq = new System.IO.FileInfo(strCam);
					Folha.classes.infoBD.gravAtual(imageBytes, "Assinatura1.jpg", "Imagens", fiArq.Length.ToString(), false);
					fiArq = null;
					
					strCam = Application.StartupPath + "\\Assinatura2.jpg";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();
					fiArq = new System.IO.FileInfo(strCam);
					Folha.classes.infoBD.gravAtual(imageBytes, "Assinatura2.jpg", "Imagens", fiArq.Length.ToString(), false);
					fiArq = null;
					
					strCam = Application.StartupPath + "\\VAZIO_2_5.GDB";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();
					fiArq = new System.IO.FileInfo(strCam);
					Folha.classes.infoBD.gravAtual(imageBytes, "VAZIO_2_5.GDB", "", fiArq.Length.ToString(), true);
					fiArq = null;
					
					strCam = Application.StartupPath + "\\AssinadorXML.exe";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();
					fiArq = new System.IO.FileInfo(strCam);
					Folha.classes.infoBD.gravAtual(imageBytes, "AssinadorXML.exe", "", fiArq.Length.ToString(), true);
					fiArq = null;

					strCam = Application.StartupPath + "\\AssinaturaSYRELIN.JPG";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();

					// This image goes through gravFoto under the key ASSIN_SYRELIN instead of
					// gravAtual, so no size is passed.
					Folha.classes.infoBD.gravFoto(imageBytes, "ASSIN_SYRELIN");
					br = null;
					fs = null;

					strCam = Application.StartupPath + "\\ModeloGPS.JPG";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();
					// Stored as a model under the key GPS.
					Folha.classes.infoBD.gravModel(imageBytes, "GPS", true);

					//-impor Brasão do Brasil-//
					strCam = Application.StartupPath + "\\brasaoBrasil.JPG";
					fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					br = new System.IO.BinaryReader(fs);
					imageBytes = br.ReadBytes((int)fs.Length);
					br.Close();
					fs.Close();

					Folha.classes.infoBD.gravModel(imageBytes, "BRASAO_BRASIL", true);
					//Brasão do Brasil//

					AuxModelDoc[] arrModels = getModDocs();
					
					Folha.ModelPers objModelPers;
					// Each template is stored with its key, description, type and SubsCpo flag,
					// and with the bytes of its file from the modelosMalaDireta subfolder.
					foreach (AuxModelDoc mod in arrModels)
					{
						objModelPers = new Folha.ModelPers();
						objModelPers.ChavMod.Value = mod.Cod;
						objModelPers.Descr.Value = mod.Descricao;
						objModelPers.TpModel.Value = mod.Tipo;
						objModelPers.EhSubsDirec.Value = mod.SubsCpo;
						
						strCam = Application.StartupPath + "\\modelosMalaDireta\\" + mod.NomArq;
						fs = new System.IO.FileStream(strCam, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						br = new System.IO.BinaryReader(fs);
						objModelPers.ModelDc.CodBinario = br.ReadBytes((int)fs.Length);
						Folha.classes.infoBD.gravModPers(objModelPers, false, false);
						
						br.Close();
						fs.Dispose();
						fs = null;
					}
					arrModels = null;

					//verifica se já existe algumas informações; Se não então montar
					string sCmdSql = "select count(CODIG_CARGO) from CARGO_SALARIO";
					// Counts existing salary rows; when the query returns no row, intQtdREgs stays
					// 0 and the table is seeded.
					System.Data.IDbDataAdapter dtaAdapter = Folha.classes.infoBD.ObjConexao.getDataAdapter(sCmdSql, ref Folha.classes.infoBD.Conn);
					System.Data.DataSet dts = new System.Data.DataSet();
					dtaAdapter.Fill(dts);
					int intQtdREgs = 0;
					if (dts.Tables[0].Rows.Count > 0)
						int.TryParse(dts.Tables[0].Rows[0][0].ToString(), out intQtdREgs);
					dts.Dispose();
					// When CARGO_SALARIO is empty, each CARGO row gets one salary entry with its
					// own VALOR_CARGO and the fixed start 01/04/2007.
					if (intQtdREgs < 1)
					{
						sCmdSql = "select * from CARGO";
						dtaAdapter = Folha.classes.infoBD.ObjConexao.getDataAdapter(sCmdSql, ref Folha.classes.infoBD.Conn);
						dts = new System.Data.DataSet();
						dtaAdapter.Fill(dts);
						Folha.CargoSalario objCargoNovo;
						foreach (System.Data.DataRow drw in dts.Tables[0].Rows)
						{
							objCargoNovo = new Folha.CargoSalario();
							objCargoNovo.ChavCarg.Value = drw["CODIG_CARGO"].ToString();
							objCargoNovo.Inicio.Value = "01/04/2007";
							objCargoNovo.Valor.Value = drw["VALOR_CARGO"].ToString();
							objCargoNovo.inserir();
							objCargoNovo = null;
						}
					}


					//verifica se já existe algumas informações; Se não então montar
					sCmdSql = "select count(CODIG_NIVEL) from NIVEL_SALARIO";
					dtaAdapter = Folha.classes.infoBD.ObjConexao.getDataAdapter(sCmdSql, ref Folha.classes.infoBD.Conn);
					dts = new System.Data.DataSet();
					dtaAdapter.Fill(dts);
					intQtdREgs = 0;
					if (dts.Tables[0].Rows.Count > 0)
						int.TryParse(dts.Tables[0].Rows[0][0].ToString(), out intQtdREgs);
					dts.Dispose();
					// Same seeding for NIVEL_SALARIO from NIVEL, using VALOR_NIVEL and the same
					// start date.
					if (intQtdREgs < 1)
					{
						sCmdSql = "select * from NIVEL";
						dtaAdapter = Folha.classes.infoBD.ObjConexao.getDataAdapter(sCmdSql, ref Folha.classes.infoBD.Conn);
						dts = new System.Data.DataSet();
						dtaAdapter.Fill(dts);
						Folha.NivelSalario objNivelNovo;
						foreach (System.Data.DataRow drw in dts.Tables[0].Rows)
						{
							objNivelNovo = new Folha.NivelSalario();
							objNivelNovo.ChavNivel.Value = drw["CODIG_NIVEL"].ToString();
							objNivelNovo.Inicio.Value = "01/04/2007";
							objNivelNovo.Valor.Value = drw["VALOR_NIVEL"].ToString();
							objNivelNovo.inserir();
							objNivelNovo = null;
						}
						dts.Dispose();
						dts = null;
						dtaAdapter = null;
					}
					


					Folha.classes.utils.finalParada();
					MessageBox.Show("Dados atualizados com sucesso!!!","SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The form closes only after every step above succeeded; on an exception the
					// message is shown and the form stays open.
					Close();
				}
				catch (Exception ex) { MessageBox.Show("Mensagem de erro: " + ex.Message); }
				finally { btnAtualiz.Enabled = true; }
			}
			else
				MessageBox.Show("Caminho local da folha vazio. Verifique...");
		}

		
		/// <summary>
		/// Handler of the hidden button; it writes the stored Folha binary to disk.
		/// </summary>
		void Button2Click(object sender, EventArgs e)
		{
			salvArqPC();
		}
		
		/// <summary>
		/// Fills the form once it is first shown; its connection is used later by Button1Click.
		/// </summary>
		void FrmPrincipalShown(object sender, EventArgs e)
		{
			lblCamLoc.Text = getCamEXE() + "\\Folha.exe";
			
			// A multi-database install preselects the simplified update.
			if (Folha.classes.utils.getVlrConfig(getCamEXE(), "MULTI_BANCO", "N").ToUpper() == "S")
				rb_AttSimpl.Checked = true;

			lblVersNova.Text = "Versão: " + Folha.classes.infoBD.getVersao();

			try
			{
				conectar();
				Folha.Configuracao objSelConf = new Folha.Configuracao();
				objSelConf.Chave.Value = 1;
				// Reads configuration row 1 so the version stored before this update can be shown.
				objSelConf.setVlrObjChave();

				lblVersLoc.Text = objSelConf.VersEXE.Value.ToString();
				objSelConf = null;

				lblCamBDLoc.Text = Folha.classes.infoBD.ObjConexao.Path;

				//seleciona Banco;
				RadioButton rbSel = null;
				// Only Oracle, Firebird and MySQL are mapped; for any other type no radio button
				// is selected. The matched button is also the only one enabled, since all four
				// start disabled.
				switch (Folha.classes.infoBD.Banco)
				{
					case Componentes.SYRELIN.Bases.Conexao.Banco.Oracle: rbSel = rbBD_Oracle; break;
					case Componentes.SYRELIN.Bases.Conexao.Banco.Firebird: rbSel = rbBD_Firebird; break;
					case Componentes.SYRELIN.Bases.Conexao.Banco.MySQL: rbSel = rbBD_Mysql; break;
				}
				if (rbSel != null)
				{
					rbSel.Checked = true;
					rbSel.Enabled = true;
				}
				rbSel = null;
			}
			catch (Exception ex) { MessageBox.Show("Erro ao tentar conectar. Mensagem: " + ex.Message); }

		}
	}
}
