/*
 * Moves the data of an old Firebird payroll base into XML files, one per table of the new base,
 * and then loads those files into the new base. Most buttons read a table or a join of the old
 * base, open the matching file found by xmlByName to get its columns, drop its rows, fill new rows
 * from the old ones and write the file back when at least one row was added; copiaTabela is the
 * shared form of that loop. Servant keys are mapped by CPF against the new base (infoBD), and
 * links already there are skipped. Summaries, items and terminations find their payroll through
 * Folha.getFolha, using the month and the title BtnFolhaClick builds, so payrolls have to be in
 * place before summaries, and summaries before items and terminations. Each migration loop runs
 * between utils.inicParada and utils.finalParada.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Folha.classes;
using System.Data;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.forms
{
	public partial class frmMigraDelphi : frmPadrao
	{
		/// <summary>
		/// Old Delphi base (Firebird), opened by BtnAltConexClick from the path in edtCamBDAntigo;
		/// execBco formats its dates. Each button copies one table of it into its XML file.
		/// </summary>
		private Conexao objConexaoAntigo;
		/// <summary>
		/// Connection to the old base, set by BtnAltConexClick and passed by ref to every query on
		/// objConexaoAntigo.
		/// </summary>
		private System.Data.IDbConnection ConnAntigo;
		/// <summary>
		/// Bound to the old connection; used only to turn the dates of edtData1, edtData2 and the
		/// current month into SQL date literals for the old base.
		/// </summary>
		private ExecBanco execBco;
		/// <summary>
		/// Year offered by the yearly reports (btnFentazaAngelica_Click, button6_Click); each
		/// finished report moves it to the next year.
		/// </summary>
		private int FExerc = DateTime.Now.Year;
		/// <summary>
		/// Folder of the XML files, one per table, that infoBD.monXMLVazio writes ("Gerar XML
		/// Vazio") with a two-letter order prefix and that infoBD.carrBDComXML loads ("Inserir
		/// registro dos Arq. XMLs"); configura.xml's dir_bdVazio.
		/// </summary>
		private string FDirXML = utils.getVlrConfig(Application.StartupPath, "dir_bdVazio", "D:\\C#\\Folha\\bd vazio\\");

		public frmMigraDelphi()
		{
			// The old base is not opened here; FrmMigraDelphiShown does it once the form is shown.
			InitializeComponent();
		}

		/// <summary>
		/// XML file of the table whose class is named nomXml (without namespace, any case): the
		/// file of FDirXML whose name, after the two-letter order prefix, is nomXml (or ends with
		/// "." + nomXml, for classes whose name keeps part of their namespace). "" when there is
		/// none.
		/// </summary>
		private string xmlByName(string nomXml)
		{
			// With no folder there is no file to match, so every caller gets "".
			if (!Directory.Exists(FDirXML))
				return "";
			string[] arquivos = Directory.GetFiles(FDirXML, "*.xml");
			// Sorting by name puts the files in prefix order, so when two files match the same
			// class name the one with the lower prefix is returned.
			Array.Sort(arquivos);
			foreach (string arq in arquivos)
			{
				string nomArq = Path.GetFileNameWithoutExtension(arq);
				// The first two characters are the order prefix; a name of two characters or less
				// is compared whole. For example "05secao" becomes "secao".
				if (nomArq.Length > 2)
					nomArq = nomArq.Substring(2);
				// The EndsWith test lets a name that still carries part of a namespace match, such
				// as a hypothetical "07classes.folha" for nomXml "folha".
				if (nomArq.Equals(nomXml, StringComparison.OrdinalIgnoreCase) ||
					nomArq.EndsWith("." + nomXml, StringComparison.OrdinalIgnoreCase))
					return arq;
			}
			// No match: callers then read and write the path "".
			return "";
		}

		/// <summary>
		/// Payroll type of the new base (TipoFolha: 1 competence, 2 13th advance, 3 13th final,
		/// 4 vacation, 5 termination) for an old TIPOS_FOLHA: 1 normal and 2 complementary are
		/// competence payrolls (the title marks the complementary one), 3 is the 13th salary,
		/// 4 its advance, 5 the termination and 6 the vacation payroll, dated in the month before
		/// the one it pays (the "B" payrolls the summaries move one month forward).
		/// </summary>
		private int getTpFolha(int tpFolhaAntiga)
		{
			// Example: an old 6 (vacation) gives 4 and an old 4 (advance) gives 2; 1, 2, a failed
			// parse (0) and any other value all give 1.
			switch (tpFolhaAntiga)
			{
				case 3: return 3;
				case 4: return 2;
				case 5: return 5;
				case 6: return 4;
				default: return 1;
			}
		}

		/// <summary>
		/// Copies the rows of sqlAntigo (old base) into the XML file of nomXml column by column of
		/// the same name, replacing what the file held, as the other buttons do; ajusta, when
		/// given, sets the columns that change name or meaning and returns false for a row to be
		/// left out.
		/// </summary>
		private void copiaTabela(string msgAguarde, string sqlAntigo, string nomXml, Func<DataRow, DataRow, bool> ajusta)
		{
			// Shows the wait window; utils.finalParada at the end closes it, including after a
			// cancel.
			utils.inicParada(msgAguarde);
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(sqlAntigo, ref ConnAntigo);
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName(nomXml);
			// The file is read for its table layout: the destination rows get the columns the file
			// declares.
			objDSDestino.ReadXml(xml);
			// Empties the table while keeping its columns, so only the rows of this run are
			// written back.
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				// A true from utils.cancParada ends the loop early; the rows gathered so far are
				// still written below.
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				// Copies every old column as text into the destination column of the same name.
				for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
					try {
						// A column the file does not have, or a value it rejects, throws and is
						// skipped by the empty catch, so only shared columns are copied.
						objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
					}
					catch {}
				}
				// ajusta runs after the plain copy, so what it sets overrides the copied values; a
				// false from it drops the row.
				if(ajusta==null || ajusta(objLinhaAntiga, objLinhaDestino))
					objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			// With zero rows (empty source, or a cancel before the first row) the file is not
			// rewritten and keeps its old rows.
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			// Drops the dataset and forces a collection before the next button loads another
			// table.
			GC.Collect();
			utils.finalParada();
		}

		/// <summary>
		/// Servant key in the new base for a row of the old base that carries CPF_SERVI and the old
		/// CODIG_SERVI: the servant of that CPF in the new base or, when there is none, the old
		/// key (the rule of BtnVincul2Click).
		/// </summary>
		private static string getChavServNova(DataTable tblServNovos, DataRow linhaAntiga)
		{
			// The old row must carry CPF_SERVI, which is why the callers join SERVIDOR or select
			// S.*.
			DataRow rowServidor=utils.getLinhaTBL(tblServNovos,"CPF_SERVI",linhaAntiga["CPF_SERVI"].ToString());
			int serv=0;
			if(rowServidor!=null)
				int.TryParse(rowServidor["CODIG_SERVI"].ToString(), out serv);
			// Fallback to the old key also when the CPF was found with key 0. Example: CPF found
			// with key 57 gives "57"; CPF not found and old CODIG_SERVI "12" gives "12".
			if(serv==0)
				serv=Funcoes.StrToInt(linhaAntiga["CODIG_SERVI"].ToString());
			return serv.ToString();
		}

		/// <summary>
		/// Opens the old base given in edtCamBDAntigo (the connection is only opened by the first
		/// query).
		/// </summary>
		void FrmMigraDelphiShown(object sender, EventArgs e)
		{
			// Every migration button queries objConexaoAntigo, so the old base is set up here
			// before any of them runs.
			BtnAltConexClick(sender, e);
		}

		void Button1Click(object sender, EventArgs e)
		{
			// Plain copy: every SECAO column goes to the column of the same name in the "secao"
			// file, with no adjustment.
			copiaTabela("AGUARDE, migrando as Seções...", "select * from SECAO", "secao", null);
		}

		void Button2Click(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando os Setores...", "select * from SETOR", "setor", null);
		}

		void Button3Click(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando os Cargos...", "select * from CARGO", "cargo", null);
		}

		void Button4Click(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando as Progressões...", "select * from PROGRESSAO", "progressao", null);
		}

		void Button5Click(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando os Ítens de Progressão...", "select * from ITENS_PROGR", "itemprogress", null);
		}

		void Button6Click(object sender, EventArgs e)
		{
			// TIPO_TIPEV of this table is also read by BtnItemFolClick to set TIPO_EVENT of each
			// payroll item.
			copiaTabela("AGUARDE, migrando os Tipos de Eventos...", "select * from TIPO_EVENTO", "tipoevento", null);
		}

		void Button8Click(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando a Instituição...", "select * from INSTITUICAO", "instituicao", null);
		}

		void Button9Click(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando as Unidades de Controle...", "select * from UNID_CONTROLE", "unidcontrol", null);
		}

		void Button10Click(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando as Unidades Gestoras...", "select * from UN_GESTORA", "unidgestor", null);
		}

		/// <summary>
		/// The old base keeps the secretariats as EMPRESA (CODIG_EMPRE, DESCR_EMPRE), the code its
		/// links and payrolls call EMPRE_SERVI; the new table is SECRETARIA.
		/// </summary>
		void Button11Click(object sender, EventArgs e)
		{
			// The plain copy has already filled any columns with the same name; the lambda adds
			// the renamed ones.
			copiaTabela("AGUARDE, migrando as Secretarias...", "select * from EMPRESA", "unidorcam", (orig, dest) => {
				// Checked before use because the old EMPRESA may lack these columns, and reading a
				// missing column would throw.
				if(orig.Table.Columns.Contains("CODIG_EMPRE"))
					dest["CODIG_SECRE"]=orig["CODIG_EMPRE"].ToString();
				if(orig.Table.Columns.Contains("DESCR_EMPRE"))
					dest["DESCR_SECRE"]=orig["DESCR_EMPRE"].ToString();
				// A blank situation becomes "1"; a copied one is kept.
				if(dest["SITUA_SECRE"].ToString().Equals(""))
					dest["SITUA_SECRE"]="1";
				return true;
			});
		}

		void BtnNivelClick(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando os Níveis...", "select * from NIVEL", "nivel", null);
		}

		/// <summary>
		/// Fixed events of each link: the old key of the servant gives way to its matricula, the
		/// event columns take their new names. Run before BtnEvPeriodClick, which adds the
		/// scheduled events to the same file.
		/// </summary>
		void BtnEvFixoClick(object sender, EventArgs e)
		{
			// The join adds MATRI_SERVI, which becomes the link key CODIG_VINCU.
			copiaTabela("AGUARDE, migrando os Eventos Fixos...",
				"select EV.*, S.MATRI_SERVI from EVEN_FIXO EV join SERVIDOR S on EV.CODIG_SERVI = S.CODIG_SERVI", "eventfixo", (orig, dest) => {
				// Old event columns end in _EVENTO or QTDE_; the new file names them _EVENT and
				// QUANT_, so the plain copy leaves them empty and they are set here.
				dest["CODIG_EVENT"]=orig["CODIG_EVENTO"].ToString();
				dest["QUANT_EVENT"]=orig["QTDE_EVENTO"].ToString();
				dest["VALOR_EVENT"]=orig["VALOR_EVENTO"].ToString();
				// Every migrated fixed event is marked active.
				dest["ATIVO_EVENT"]="1";
				dest["CODIG_VINCU"]=orig["MATRI_SERVI"].ToString();
				return true;
			});
		}

		/// <summary>
		/// Servants of the old base not yet in the new one (by CPF); on a new base that is every
		/// servant, as "Servidor de Outra Bs" does.
		/// </summary>
		void BtnServidorClick(object sender, EventArgs e)
		{
			// Same handler as btnServOutBase_Click, so both buttons do the same work.
			btnServOutBase_Click(sender, e);
		}

		/// <summary>
		/// Links of an old base without SERVI_VINCU: each old SERVIDOR row is one link (MATRI_SERVI),
		/// mapped as BtnVincul2Click maps it; links already in the new base are left out.
		/// </summary>
		void BtnVinculoClick(object sender, EventArgs e)
		{
			// Keys of the links already in the new base, read once and checked for each old row.
			DataSet dsVinculosNovo=infoBD.ObjConexao.getDataSet("select CODIG_VINCU from SERVI_VINCU",ref infoBD.Conn);
			// Servants of the new base, used by getChavServNova to find a servant by CPF.
			DataSet dsServidores=infoBD.ObjConexao.getDataSet("select S.CODIG_SERVI, S.CPF_SERVI from servidor S",ref infoBD.Conn);
			// Ordered by PARTI_SERVI, so the rows of the file follow that order.
			copiaTabela("AGUARDE, migrando os Vínculos...", "select S.* from servidor S order by PARTI_SERVI", "servivincul", (orig, dest) => {
				// A MATRI_SERVI already present as CODIG_VINCU leaves the row out.
				if(utils.getLinhaTBL(dsVinculosNovo.Tables[0],"CODIG_VINCU",orig["MATRI_SERVI"].ToString())!=null)
					return false;
				double hrtrab;
				dest["CODIG_SERVI"]=getChavServNova(dsServidores.Tables[0], orig);
				dest["CODIG_VINCU"]=orig["MATRI_SERVI"].ToString();
				dest["CODIG_EMPRE"]=orig["EMPRE_SERVI"].ToString();
				dest["CODIG_SETOR"]=orig["SETOR_SERVI"].ToString();
				dest["SECAO_SERVI"]=orig["SECAO_SERVI"].ToString();
				dest["CODIG_CARGO"]=orig["CARGO_SERVI"].ToString();
				dest["FUNCA_SERVI"]=orig["FUNCAO_SERVI"].ToString();
				dest["HORIS_SERVI"]=orig["SABAS_HORAS"].ToString();
				dest["TPPRE_VINCU"]=orig["TPPRV_SERVI"].ToString();
				dest["VALE_DIARI"]=orig["QTDE_PASSE"].ToString();
				dest["DESCO_SABAS"]=orig["DESC_SABAS"].ToString();
				dest["FERIA_MANUA"]=orig["PERIO_AQUIS_MANUA"].ToString();
				dest["QTPRO_SERVI"]=orig["PROGR_SERVI"].ToString();
				double.TryParse(orig["HRTRA_SERVI"].ToString(),out hrtrab);
				// Monthly hours are HRTRA_SERVI times four: 40 gives 160; text that does not parse
				// gives 0.
				dest["QTHOR_MES"]=(hrtrab*4);
				return true;
			});
			// Disposed only after copiaTabela returns, since the lambda reads both tables for each
			// row.
			dsVinculosNovo.Dispose();
			dsServidores.Dispose();
		}

		void BtnDepentClick(object sender, EventArgs e)
		{
			DataSet dsServidores=infoBD.ObjConexao.getDataSet("select S.CODIG_SERVI, S.CPF_SERVI from servidor S",ref infoBD.Conn);
			// The join brings the servant's CPF so getChavServNova can give the dependent the new
			// servant key.
			copiaTabela("AGUARDE, migrando os Dependentes...",
				"select D.*, S.CPF_SERVI from DEPENDENTE D join SERVIDOR S on D.CODIG_SERVI = S.CODIG_SERVI", "dependente", (orig, dest) => {
				dest["CODIG_SERVI"]=getChavServNova(dsServidores.Tables[0], orig);
				return true;
			});
			dsServidores.Dispose();
		}

		void BtnAfastClick(object sender, EventArgs e)
		{
			DataSet dsServidores=infoBD.ObjConexao.getDataSet("select S.CODIG_SERVI, S.CPF_SERVI from servidor S",ref infoBD.Conn);
			// Maternity leaves of the old base are written to the "afastamento" file, with the
			// link from MATRI_SERVI and the servant key mapped by CPF.
			copiaTabela("AGUARDE, migrando os Afastamentos...",
				"select A.*, S.MATRI_SERVI, S.CPF_SERVI from AFAST_MATERNIDADE A join SERVIDOR S on A.CODIG_SERVI = S.CODIG_SERVI", "afastamento", (orig, dest) => {
				dest["CODIG_VINCU"]=orig["MATRI_SERVI"].ToString();
				dest["CODIG_SERVI"]=getChavServNova(dsServidores.Tables[0], orig);
				return true;
			});
			dsServidores.Dispose();
		}

		/// <summary>
		/// Vacations of each link; the summary key is set afterwards by "At. Cod.Resumo Ferias"
		/// (BtnResFolFerClick), once the payrolls are migrated.
		/// </summary>
		void BtnFeriasClick(object sender, EventArgs e)
		{
			copiaTabela("AGUARDE, migrando as Férias...",
				"select F.*, S.MATRI_SERVI from FERIAS F join SERVIDOR S on F.CODIG_SERVI = S.CODIG_SERVI", "ferias", (orig, dest) => {
				dest["CODIG_VINCU"]=orig["MATRI_SERVI"].ToString();
				// Left blank on purpose; BtnResFolFerClick fills it later.
				dest["CODIG_RESUM"]="";
				return true;
			});
		}

		void BtnGerXMLClick(object sender, EventArgs e)
		{
			// The migration buttons read each file's columns from FDirXML, so the files written
			// here have to exist before they run.
			infoBD.monXMLVazio(false);
		}

		/// <summary>
		/// Runs a SQL script file (statements ended by ";") on the new base.
		/// </summary>
		void BtnInsScriptClick(object sender, EventArgs e)
		{
			OpenFileDialog openDialog=new OpenFileDialog();
			openDialog.Title="Selecione o Script";
			openDialog.Filter="Scripts SQL (*.sql)|*.sql|Todos os arquivos (*.*)|*.*";
			if(openDialog.ShowDialog()==DialogResult.OK)
				infoBD.aplicScript(openDialog.FileName);
			openDialog.Dispose();
		}

		/// <summary>
		/// Loads every XML file of FDirXML into the new base, in the order of their prefixes.
		/// </summary>
		void BtnGravRegXMLClick(object sender, EventArgs e)
		{
			// Loads all the files the migration buttons wrote; a file left unwritten keeps
			// whatever rows it already held.
			infoBD.carrBDComXML(FDirXML);
			MessageBox.Show("Finalmente!!!");
		}

		/// <summary>
		/// Loads one XML file, chosen by the user, into the new base.
		/// </summary>
		void BtnXMLIndivClick(object sender, EventArgs e)
		{
			OpenFileDialog openDialog=new OpenFileDialog();
			openDialog.Title="Selecione o arquivo XML";
			openDialog.Filter="Arquivos XML (*.xml)|*.xml";
			// Starts in the XML folder when it exists, else in the dialog's default folder.
			if(Directory.Exists(FDirXML))
				openDialog.InitialDirectory=FDirXML;
			if(openDialog.ShowDialog()==DialogResult.OK)
				infoBD.carrBDXmlInd(openDialog.FileName, "");
			openDialog.Dispose();
		}

		/// <summary>
		/// Rebuilds the progression count of the summaries (ajustProgInd) for every link whose
		/// QTPRO_SERVI was changed, as logged in ALTER_DIVER.
		/// </summary>
		private void btnAjustProgr_Click(object sender, EventArgs e)
		{
			// distinct gives each changed link once, even if it was altered several times;
			// CHVS_ALTER holds the key of that link.
			DataSet vDS=infoBD.ObjConexao.getDataSet("select distinct CHVS_ALTER from ALTER_DIVER where TABEL_ALTER = 'SERVI_VINCU' and CAMPO_ALTER = 'QTPRO_SERVI'", ref infoBD.Conn);
			utils.inicParada("AGUARDE, ajustando as progressões...");
			foreach(DataRow linha in vDS.Tables[0].Rows) {
				if(utils.cancParada(vDS.Tables[0].Rows.Count,true))
					break;
				// Each link's summaries are rebuilt by ajustProgInd, one link per row.
				ajustProgInd(linha["CHVS_ALTER"].ToString());
			}
			vDS.Dispose();
			utils.finalParada();
		}

		void BtnFolhaClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando as Folhas...");
			// FOLHA can hold several rows per payroll (summaries read EMPRE_FOLHA and SETOR_FOLHA
			// from it); the group by keeps one row per distinct date, month, type, sequence and
			// observation, so each payroll gets one new key.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(
				"select F.data_folha, F.mes_folha, F.tipos_folha, F.seque_folha, F.obser_folha from FOLHA F "+
				"group by F.data_folha, F.mes_folha, F.tipos_folha, F.seque_folha, F.obser_folha", ref ConnAntigo);
			Folha objFolha=new Folha();
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("folha");
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true)) {
					break;
				}
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				// New key from infoBD.getSequencial for the Folha key.
				objLinhaDestino["CODIG_FOLHA"]=infoBD.getSequencial(objFolha.Chave);
				objLinhaDestino["SUBTP_FOLHA"]="1";
				// A month starting with "13" marks a 13th-salary payroll; it is given the month
				// and year of its DATA_FOLHA instead.
				if(!objLinhaAntiga["MES_FOLHA"].ToString().Substring(0,2).Equals("13"))
					objLinhaDestino["MES_FOLHA"]=objLinhaAntiga["MES_FOLHA"].ToString();
				else
					objLinhaDestino["MES_FOLHA"]=Funcoes.StrToDate(objLinhaAntiga["DATA_FOLHA"].ToString()).ToString("MMyyyy");
				objLinhaDestino["DATA_FOLHA"]=objLinhaAntiga["DATA_FOLHA"].ToString();
				// Vacation payrolls (old 6) take the month after DATA_FOLHA, overriding the month
				// set above: a payroll dated in June gets July, in MMyyyy form.
				if(objLinhaAntiga["TIPOS_FOLHA"].ToString().Equals("6"))
					objLinhaDestino["MES_FOLHA"]=Funcoes.StrToDate(objLinhaAntiga["DATA_FOLHA"].ToString()).AddMonths(1).ToString("MMyyyy");
				int sequencial;
				int tpfolha;
				int.TryParse(objLinhaAntiga["TIPOS_FOLHA"].ToString(),out tpfolha);
				// Terminations get subtype 2; all others keep 1.
				if(tpfolha==5)
					objLinhaDestino["SUBTP_FOLHA"]="2";
				objLinhaDestino["TITUL_FOLHA"]=objLinhaAntiga["OBSER_FOLHA"].ToString();
				objLinhaDestino["TIPO_FOLHA"]=getTpFolha(tpfolha);
				// The title carries the complementary mark and the sequence, which is what the
				// summary, item and termination buttons later search for with like.
				if(tpfolha==2)
					objLinhaDestino["TITUL_FOLHA"]+="-COMPLEMENTAR";
				int.TryParse(objLinhaAntiga["SEQUE_FOLHA"].ToString(),out sequencial);
				// A blank or zero sequence counts as 1. Example: observation "X", old type 2,
				// sequence 0 gives title "X-COMPLEMENTAR-SEQUENCIAL1".
				if(sequencial==0) sequencial=1;
				objLinhaDestino["TITUL_FOLHA"]+="-SEQUENCIAL"+sequencial.ToString();
				// Every migrated payroll gets status "2".
				objLinhaDestino["STATU_FOLHA"]="2";
				
				objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		void BtnResumFolClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando os Resumos das Folhas...");
			// One row per link, month, type, company, sector and sequence among the items of
			// payrolls dated between edtData1 and edtData2; the aliases EMPRE_SERVI and
			// SETOR_SERVI let the plain copy fill those columns.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(
				"select S.MATRI_SERVI, S.funcao_servi, S.secao_servi, F.MES_FOLHA, F.TIPOS_FOLHA, F.EMPRE_FOLHA as EMPRE_SERVI, "+
				"F.SETOR_FOLHA as SETOR_SERVI, F.SEQUE_FOLHA "+ 
				"from ITENS_FOLHA IT join FOLHA F "+ 
				"on IT.CODIG_FOLHA = F.CODIG_FOLHA join SERVIDOR S "+ 
				"on IT.CODIG_SERVI = S.CODIG_SERVI "+ 
				"where F.DATA_FOLHA between '"+execBco.getFormDatSQL(Funcoes.StrToDate(edtData1.Text))+
				                  "' and '"+execBco.getFormDatSQL(Funcoes.StrToDate(edtData2.Text))+
				"' "+
				"group by S.MATRI_SERVI, S.funcao_servi, S.secao_servi, F.MES_FOLHA, F.TIPOS_FOLHA, F.EMPRE_FOLHA, F.SETOR_FOLHA, F.SEQUE_FOLHA", ref ConnAntigo);
			ResumoFolha objRFolha=new ResumoFolha();
			Folha objFolha=new Folha();
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("resumofolha");
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true)) {
					break;
				}
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
					try {
						objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
					}
					catch {}
				}
				// A blank section becomes "1".
				if(objLinhaDestino["SECAO_SERVI"].ToString().Trim().Equals(""))
					objLinhaDestino["SECAO_SERVI"]="1";
				// Each summary gets a new key from infoBD.getSequencial; BtnItemFolClick and
				// BtnRescisaoClick later find it through getResumos.
				objLinhaDestino["CODIG_RESUM"]=infoBD.getSequencial(objRFolha.Chave);
				objLinhaDestino["CODIG_VINCU"]=objLinhaAntiga["MATRI_SERVI"].ToString();
				objLinhaDestino["FUNCA_SERVI"]=objLinhaAntiga["FUNCAO_SERVI"].ToString();
				// Every migrated summary gets PENDE_SERVI "2".
				objLinhaDestino["PENDE_SERVI"]="2";
				int tpfolha;
				int.TryParse(objLinhaAntiga["TIPOS_FOLHA"].ToString(),out tpfolha);
				int sequencial;
				int.TryParse(objLinhaAntiga["SEQUE_FOLHA"].ToString(),out sequencial);
				if(sequencial==0) sequencial=1;
				// Matches the title suffixes BtnFolhaClick writes, so the summary lands on the
				// payroll with the same sequence and complementary mark.
				string folcompl="and TITUL_FOLHA like '%SEQUENCIAL"+sequencial.ToString()+"'";
				if(tpfolha==2)
					folcompl+=" and TITUL_FOLHA like '%COMPLEMENTAR%'";
				else
					folcompl+=" and TITUL_FOLHA not like '%COMPLEMENTAR%'";
				int subtpfolha;
				// Same subtype rule as BtnFolhaClick: terminations 2, the rest 1.
				if(tpfolha==5)
					subtpfolha=2;
				else
					subtpfolha=1;
				// From here tpfolha holds the new type, so the vacation test below compares with
				// 4.
				tpfolha=getTpFolha(tpfolha);
				string mes_folha;
				// Builds the first day of the MMyyyy month; a vacation payroll moves one month
				// forward to match the month BtnFolhaClick gave it. Example: "062021" of an old
				// type 6 gives "072021".
				if(!objLinhaAntiga["MES_FOLHA"].ToString().Substring(0,2).Equals("13")) {
					//Adequo-a para as B folha que estão guardado como mes+1
					DateTime dt= Funcoes.StrToDate("01/"+objLinhaAntiga["MES_FOLHA"].ToString().Substring(0,2)+"/"+objLinhaAntiga["MES_FOLHA"].ToString().Substring(2));
					if(tpfolha==4) //Só para as B folhas
						dt=dt.AddMonths(1);
					// Shows the month being processed.
					textBox1.Text=dt.ToString("MMyyyy");
					mes_folha=dt.ToString("MMyyyy");
				}
				else
					mes_folha=objLinhaAntiga["MES_FOLHA"].ToString();
				// The type and subtype go as their first digit, which is the whole value since
				// both lie between 1 and 5.
				objFolha=objFolha.getFolha(mes_folha,tpfolha.ToString()[0],subtpfolha.ToString()[0],folcompl);
				// Without a payroll the row is left out and a message is shown for each such row.
				if(objFolha!=null) {
					objLinhaDestino["CODIG_FOLHA"]=objFolha.Chave.Value;
					// Sectors 999997 and 999998 are written as sector 4.
					if(objLinhaDestino["SETOR_SERVI"].ToString().Equals("999997") || objLinhaDestino["SETOR_SERVI"].ToString().Equals("999998"))
						objLinhaDestino["SETOR_SERVI"]="4";
					objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
				}
				else {
					MessageBox.Show("FOLHA NULA");
					// getFolha returned null into objFolha, so a fresh instance is needed before
					// the next row calls getFolha on it.
					objFolha= new Folha();
				}
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
			MessageBox.Show("Finalmente!!!");
		}
		void BtnItemFolClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando os Ítens de Folhas...");
			// Quantities and values are summed per event, event type, month, payroll type,
			// sequence and link, so each link gets one item per event and payroll.
			string cmd=
				"select IT.CODIG_EVENTO, TP.TIPO_TIPEV, F.MES_FOLHA, F.TIPOS_FOLHA, F.SEQUE_FOLHA, S.MATRI_SERVI, "+
					"sum(IT.QTDE_EVENTO) as QTDE_EVENTO, sum(IT.VALOR_EVENTO) as VALOR_EVENTO "+
				"from ITENS_FOLHA IT join SERVIDOR S on IT.CODIG_SERVI = S.CODIG_SERVI "+
				"join FOLHA F on IT.CODIG_FOLHA = F.CODIG_FOLHA "+
				"join TIPO_EVENTO TP on IT.CODIG_EVENTO = TP.CODIG_TIPEV "+
				"left join RESUMO_FOLHA RF on IT.CODIG_FOLHA = RF.CODIG_FOLHA and IT.CODIG_SERVI = RF.CODIG_SERVI "+
				"where F.DATA_FOLHA between '"+execBco.getFormDatSQL(Funcoes.StrToDate(edtData1.Text))+
				                  "' and '"+execBco.getFormDatSQL(Funcoes.StrToDate(edtData2.Text))+
				"' "+
				"group by IT.CODIG_EVENTO, TP.TIPO_TIPEV, F.MES_FOLHA, F.TIPOS_FOLHA, F.SEQUE_FOLHA, S.MATRI_SERVI";
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(cmd, ref ConnAntigo);
			ResumoFolha objRFolha=new ResumoFolha();
			Folha objFolha=new Folha();
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("itemfolha");
			int tpfolha;
			int subtpfolha;
			string folcompl;
			string mes;
			DateTime dt;
			ItemFolha objIFolha=new ItemFolha();
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true)) {
					break;
				}
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				int.TryParse(objLinhaAntiga["TIPOS_FOLHA"].ToString(),out tpfolha);
				int sequencial;
				int.TryParse(objLinhaAntiga["SEQUE_FOLHA"].ToString(),out sequencial);
				if(sequencial==0) sequencial=1;
				folcompl="and TITUL_FOLHA like '%SEQUENCIAL"+sequencial.ToString()+"'";
				if(tpfolha==2)
					folcompl+=" and TITUL_FOLHA like '%COMPLEMENTAR%'";
				else
					folcompl+=" and TITUL_FOLHA not like '%COMPLEMENTAR%'";
				if(tpfolha==5)
					subtpfolha=2;
				else
					subtpfolha=1;
				// Same payroll lookup as BtnResumFolClick: sequence and complementary filter,
				// subtype, new type and the one-month shift of vacation payrolls.
				tpfolha=getTpFolha(tpfolha);
				if(!objLinhaAntiga["MES_FOLHA"].ToString().Substring(0,2).Equals("13")) {
					//Adequo-a para as B folha que estão guardado como mes+1
					dt = Funcoes.StrToDate("01/"+objLinhaAntiga["MES_FOLHA"].ToString().Substring(0,2)+"/"+objLinhaAntiga["MES_FOLHA"].ToString().Substring(2));
					if(tpfolha==4) //Só para as B folhas
						dt=dt.AddMonths(1);
					mes=dt.ToString("MMyyyy");
				}
				else
					mes=objLinhaAntiga["MES_FOLHA"].ToString();
				objFolha=objFolha.getFolha(mes,tpfolha.ToString()[0],subtpfolha.ToString()[0],folcompl);
				if(objFolha!=null) {
					// objRFolha is kept only when getResumos finds at least one summary for that
					// payroll and matricula; its Chave is then used as the summary key.
					objRFolha=objRFolha.getResumos(Funcoes.StrToInt(objFolha.Chave.Value.ToString()),objLinhaAntiga["MATRI_SERVI"].ToString()).Length>0 ? objRFolha : null;
					if(objRFolha!=null) {
						objLinhaDestino["CODIG_RESUM"]=objRFolha.Chave.Value;
						objLinhaDestino["CODIG_EVENT"]=objLinhaAntiga["CODIG_EVENTO"].ToString();
						objLinhaDestino["QUANT_EVENT"]=objLinhaAntiga["QTDE_EVENTO"].ToString();
						objLinhaDestino["VALOR_EVENT"]=objLinhaAntiga["VALOR_EVENTO"].ToString();
						objLinhaDestino["TIPO_EVENT"]=objLinhaAntiga["TIPO_TIPEV"].ToString();
						// Rows whose payroll or summary was not found are left out, each with a
						// message.
						objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
					}
					else {
						MessageBox.Show("RESUMO NULO");
						// Replaced because the null above would break the next row's getResumos
						// call.
						objRFolha= new ResumoFolha();
					}
				} else {
					MessageBox.Show("FOLHA NULA");
					objFolha= new Folha();
				}
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
			MessageBox.Show("Finalmente!!!");
		}
		void BtnAltConexClick(object sender, EventArgs e)
		{
			// Firebird base named "FOLHA" at the path typed in edtCamBDAntigo; pressing the button
			// again points every later migration at the new path.
			objConexaoAntigo=new Conexao(Conexao.Banco.Firebird,"FOLHA",edtCamBDAntigo.Text,"SYSDBA","masterkey");
			ConnAntigo=objConexaoAntigo.getConexao();
			// Bound to the same connection, so the date literals follow the old base.
			execBco=new ExecBanco(objConexaoAntigo, ref ConnAntigo);
		}
		void BtnVincul2Click(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando os Vínculos...");
			// The left join keeps servants with no SERVI_VINCU row; for them FINAL_VINCU is empty
			// and no dismissal date is set.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(
				"select S.*, SV.FINAL_VINCU "+
				"from servidor S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI "+
				"order by PARTI_SERVI",ref ConnAntigo);
			double hrtrab;
			int serv;
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			DataSet dsVinculosNovo=infoBD.ObjConexao.getDataSet("select CODIG_VINCU from SERVI_VINCU",ref infoBD.Conn);
			DataSet dsServidores=infoBD.ObjConexao.getDataSet("select S.CODIG_SERVI, S.CPF_SERVI from servidor S",ref infoBD.Conn);            
			DataRow rowServidor;
			string xml=xmlByName("servivincul");
			objDSDestino.ReadXml(xml);
			bool inclui=false;
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				// A MATRI_SERVI already in the new base as CODIG_VINCU leaves the row out.
				rowServidor=utils.getLinhaTBL(dsVinculosNovo.Tables[0],"CODIG_VINCU",objLinhaAntiga["MATRI_SERVI"].ToString());
				inclui=rowServidor==null;
				if(inclui) {
					rowServidor=utils.getLinhaTBL(dsServidores.Tables[0],"CPF_SERVI",objLinhaAntiga["CPF_SERVI"].ToString());
					serv=0;
					if(rowServidor!=null)
						int.TryParse(rowServidor["CODIG_SERVI"].ToString(), out serv);
					else
						MessageBox.Show("Não encontrei na tabela servidor o vinculo: "+objLinhaAntiga["MATRI_SERVI"].ToString());
					if(serv==0)
						serv=Funcoes.StrToInt(objLinhaAntiga["CODIG_SERVI"].ToString());						
					objLinhaDestino=objDSDestino.Tables[0].NewRow();
					// Plain copy first; the lines below override the renamed columns.
					for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
						try {
							objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
						}
						catch {}
					}
					objLinhaDestino["CODIG_SERVI"]=serv;
					objLinhaDestino["CODIG_VINCU"]=objLinhaAntiga["MATRI_SERVI"].ToString();
					objLinhaDestino["CODIG_EMPRE"]=objLinhaAntiga["EMPRE_SERVI"].ToString();
					objLinhaDestino["CODIG_SETOR"]=objLinhaAntiga["SETOR_SERVI"].ToString();
					objLinhaDestino["SECAO_SERVI"]=objLinhaAntiga["SECAO_SERVI"].ToString();
					objLinhaDestino["CODIG_CARGO"]=objLinhaAntiga["CARGO_SERVI"].ToString();
					objLinhaDestino["FUNCA_SERVI"]=objLinhaAntiga["FUNCAO_SERVI"].ToString();
					objLinhaDestino["HORIS_SERVI"]=objLinhaAntiga["SABAS_HORAS"].ToString();
					// Every migrated link gets situation "2".
					objLinhaDestino["SITUA_SERVI"]="2";
					// The dismissal date is set only when the old link has an end date.
					if(!objLinhaAntiga["FINAL_VINCU"].ToString().Equals(""))
						objLinhaDestino["DTDEM_SERVI"]=objLinhaAntiga["FINAL_VINCU"].ToString();
					objLinhaDestino["TPPRE_VINCU"]=objLinhaAntiga["TPPRV_SERVI"].ToString();
					objLinhaDestino["VALE_DIARI"]=objLinhaAntiga["QTDE_PASSE"].ToString();
					objLinhaDestino["DESCO_SABAS"]=objLinhaAntiga["DESC_SABAS"].ToString();
					objLinhaDestino["FERIA_MANUA"]=objLinhaAntiga["PERIO_AQUIS_MANUA"].ToString();
					objLinhaDestino["QTPRO_SERVI"]=objLinhaAntiga["PROGR_SERVI"].ToString();
					double.TryParse(objLinhaAntiga["HRTRA_SERVI"].ToString(),out hrtrab);
					// Monthly hours are four times HRTRA_SERVI, as in BtnVinculoClick.
					objLinhaDestino["QTHOR_MES"]=(hrtrab*4);

					objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
				}
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		
		void BtnRescisaoClick(object sender, EventArgs e) {
			utils.inicParada("AGUARDE, migrando as Rescisões...");
			// Only active terminations (ATIVO_RESCI '1') dated between edtData1 and edtData2.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(
				"select * "+
				"from RESCISAO "+
				"where DATA_RESCI between '"+execBco.getFormDatSQL(Funcoes.StrToDate(edtData1.Text))+
				                  "' and '"+execBco.getFormDatSQL(Funcoes.StrToDate(edtData2.Text))+
				"' and ATIVO_RESCI = '1'",ref ConnAntigo);
				
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("rescisao");
			ResumoFolha objRFolha = new ResumoFolha();
			Folha objFolha=new Folha();
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				DateTime dt=Funcoes.StrToDate(objLinhaAntiga["DATA_RESCI"].ToString());
				// Termination payroll (type 5, subtype 2) of the month of DATA_RESCI, with no
				// title filter: a termination in March gets the March termination payroll.
				objFolha=objFolha.getFolha(dt.ToString("MMyyyy"), '5', '2', "");
				if (objFolha!=null)
				{
					// The summary is looked up by the termination's own matricula, MATRI_RESCI.
					objRFolha=objRFolha.getResumos(Funcoes.StrToInt(objFolha.Chave.Value.ToString()),objLinhaAntiga["MATRI_RESCI"].ToString()).Length>0 ? objRFolha : null;
					if(objRFolha!=null) {
						// The copy is done only once payroll and summary are found; rows without
						// them are left out.
						for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
							try {
								objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
							}
							catch {}
						}						
						objLinhaDestino["CODIG_RESUM"]=objRFolha.Chave.Value;
						objLinhaDestino["CODIG_VINCU"]=objLinhaAntiga["MATRI_RESCI"].ToString();
						// Every migrated termination gets COMPL_RESCI "2".
						objLinhaDestino["COMPL_RESCI"]="2";
						objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
					}
					else {
						MessageBox.Show("RESUMO NULO");
						objRFolha=new ResumoFolha();
					}
				} else {
					MessageBox.Show("FOLHA NULA");
					objFolha=new Folha();
				}
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		void FrmMigraDelphiFormClosed(object sender, FormClosedEventArgs e)
		{
		}
		void BtnContUGClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando as Contas...");
			// Accounts of the old base go to the "contasug" file.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet("select * from CONTA_UG",ref ConnAntigo);
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("contasug");
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
					try {
						objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
					}
					catch {}
				}
				// Bank codes are zero-padded to three digits: "1" becomes "001", an empty code
				// becomes "000".
				objLinhaDestino["CODIG_BANCO"] = objLinhaDestino["CODIG_BANCO"].ToString().PadLeft(3,'0');
				objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		void BtnConvenClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando os Conveniados...");
			// Plain copy into the "conveniado" file, column by column of the same name.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet("select * from CONVENIADO",ref ConnAntigo);
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("conveniado");
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
					try {
						objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
					}
					catch {}
				}
				objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		void BtnConfClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando as Configurações...");
			DataSet objDSAntigo=objConexaoAntigo.getDataSet("select * from CONFIGURACAO",ref ConnAntigo);
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("configuracao");
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
					try {
						objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
					}
					catch {}
				}                    
				// Both version columns are set to the value infoBD.getVersao returns, whatever the
				// old base held.
				objLinhaDestino["VERSA_BANCO"] = infoBD.getVersao();
				objLinhaDestino["VERSA_EXECU"] = infoBD.getVersao();
				objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		void BtnUsuarClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando os Usuários...");
			DataSet objDSAntigo=objConexaoAntigo.getDataSet("select * from USUARIO",ref ConnAntigo);
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("usuario");
			objDSDestino.ReadXml(xml);
			FolAuxDLL objDLL = new FolAuxDLL();
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				// Only these four columns are written; other columns of the old USUARIO are not
				// copied.
				objLinhaDestino["CODIG_USUAR"]=objLinhaAntiga["CODIG_USUAR"].ToString();
				// Name and level are decrypted with FolAuxDLL.getDecript and encrypted again with
				// Funcao.getEncript.
				objLinhaDestino["NOMES_USUAR"]=Funcao.getEncript(objDLL.getDecript(objLinhaAntiga["NOMES_USUAR"].ToString()));
				// The password goes through Funcao.encripSenha instead of getEncript.
				objLinhaDestino["SENHA_USUAR"]=Funcao.encripSenha(objDLL.getDecript(objLinhaAntiga["SENHA_USUAR"].ToString()));
				objLinhaDestino["NIVEL_USUAR"]=Funcao.getEncript(objDLL.getDecript(objLinhaAntiga["NIVEL_USUAR"].ToString()));
				objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			objDLL=null;
			GC.Collect();
			utils.finalParada();
		}
		void BtnUsuarSecretClick(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando as Secretarias_Usuários...");
			// USUAR_EMPRE links users to secretariats; it is copied as it stands into the
			// "usuarsecre" file.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet("select * from USUAR_EMPRE",ref ConnAntigo);
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("usuarsecre");
			objDSDestino.ReadXml(xml);
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
					try {
						objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
					}
					catch {}
				}
				objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		void BtnVinc3Click(object sender, EventArgs e)
		{
			utils.inicParada("AGUARDE, migrando os Vínculos...");
			// For old bases that have SERVI_VINCU: one row per old link, with the servant's CPF
			// and hours added from SERVIDOR.
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(
				"select SV.*, S.CPF_SERVI, S.HRTRA_SERVI "+
				"from servidor S join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI",ref ConnAntigo);
			double hrtrab;
			int serv;
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			DataSet dsVinculosNovo=infoBD.ObjConexao.getDataSet("select CODIG_VINCU from SERVI_VINCU",ref infoBD.Conn);
			DataSet dsServidores=infoBD.ObjConexao.getDataSet("select S.CODIG_SERVI, S.CPF_SERVI from servidor S",ref infoBD.Conn);            
			DataRow rowServidor;
			string xml=xmlByName("servivincul");
			objDSDestino.ReadXml(xml);
			bool inclui=false;
			while(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.Tables[0].Rows[0].Delete();
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				// Here the link is matched by its own CODIG_VINCU instead of MATRI_SERVI.
				rowServidor=utils.getLinhaTBL(dsVinculosNovo.Tables[0],"CODIG_VINCU",objLinhaAntiga["CODIG_VINCU"].ToString());
				inclui=rowServidor==null;
				if(inclui) {
					rowServidor=utils.getLinhaTBL(dsServidores.Tables[0],"CPF_SERVI",objLinhaAntiga["CPF_SERVI"].ToString());
					serv=0;
					if(rowServidor!=null)
						int.TryParse(rowServidor["CODIG_SERVI"].ToString(), out serv);
					else
						MessageBox.Show("Não encontrei na tabela servidor o vinculo: "+objLinhaAntiga["MATRI_SERVI"].ToString());
					// Same key rule as getChavServNova: servant of that CPF in the new base, else
					// the old key.
					if(serv==0)
						serv=Funcoes.StrToInt(objLinhaAntiga["CODIG_SERVI"].ToString());						
					objLinhaDestino=objDSDestino.Tables[0].NewRow();
					for(int i=0;i<objDSAntigo.Tables[0].Columns.Count;i++) {
						try {
							objLinhaDestino[objDSAntigo.Tables[0].Columns[i].ToString()]=objLinhaAntiga[i].ToString();
						}
						catch {}
					}
					objLinhaDestino["CODIG_SERVI"]=serv;
					// Admission and possession dates both come from the link's start date.
					objLinhaDestino["DTADM_SERVI"]=objLinhaAntiga["INICI_VINCU"].ToString();
					objLinhaDestino["POSSE_SERVI"]=objLinhaAntiga["INICI_VINCU"].ToString();
					objLinhaDestino["DTDEM_SERVI"]=objLinhaAntiga["FINAL_VINCU"].ToString();
					// The function column takes the link's cargo code.
					objLinhaDestino["FUNCA_SERVI"]=objLinhaAntiga["CODIG_CARGO"].ToString();
					objLinhaDestino["SITUA_SERVI"]="2";
					double.TryParse(objLinhaAntiga["HRTRA_SERVI"].ToString(),out hrtrab);
					// Monthly hours are four times the servant's HRTRA_SERVI, as in the other link
					// buttons.
					objLinhaDestino["QTHOR_MES"]=hrtrab*4;

					objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
				}
			}
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
		
		void BtnEvPeriodClick(object sender, EventArgs e)
		{
			// Current date as Funcao.getData gives it for the new base.
			DateTime dt=Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
			// Moves to the last day of that month, so the 14th of a 31-day month becomes the 31st.
			dt=Funcoes.StrToDate(DateTime.DaysInMonth(dt.Date.Year,dt.Date.Month).ToString()+"/"+dt.ToString("MM/yyyy"));
			utils.inicParada("AGUARDE, migrando os Eventos Programados...");
			DataSet objDSAntigo=objConexaoAntigo.getDataSet(
				"select EV.*, S.MATRI_SERVI from EVEN_PROGRA EV join SERVIDOR S on EV.CODIG_SERVI = S.CODIG_SERVI where EV.LIMIT_EVENTO > '"+execBco.getFormDatSQL(dt)+"'",ref ConnAntigo);
			DataRow objLinhaDestino;
			DataSet objDSDestino=new DataSet();
			string xml=xmlByName("eventfixo");
			// The rows of the file are kept: scheduled events are added after the fixed events
			// BtnEvFixoClick wrote, so that button has to run first.
			objDSDestino.ReadXml(xml);
			// First competence is the next month; AddMonths clamps the day, so the 31st of a month
			// followed by a 30-day month becomes the 30th.
			dt=dt.AddMonths(1);
			foreach(DataRow objLinhaAntiga in objDSAntigo.Tables[0].Rows) {
				if(utils.cancParada(objDSAntigo.Tables[0].Rows.Count,true))
					break;
				objLinhaDestino=objDSDestino.Tables[0].NewRow();
				objLinhaDestino["CODIG_EVENT"]=objLinhaAntiga["CODIG_EVENTO"].ToString();
				objLinhaDestino["QUANT_EVENT"]=objLinhaAntiga["QTDE_EVENTO"].ToString();
				objLinhaDestino["VALOR_EVENT"]=objLinhaAntiga["VALOR_EVENTO"].ToString();
				objLinhaDestino["ATIVO_EVENT"]="1";
				objLinhaDestino["CODIG_VINCU"]=objLinhaAntiga["MATRI_SERVI"].ToString();
				objLinhaDestino["COMP1_EVENT"]=dt.ToString("MMyyyy");
				// Last competence is the month of the old limit date.
				objLinhaDestino["COMP2_EVENT"]=Funcoes.StrToDate(objLinhaAntiga["LIMIT_EVENTO"].ToString()).ToString("MMyyyy");
				objDSDestino.Tables[0].Rows.Add(objLinhaDestino);
			}
			// With no scheduled event the file is left as BtnEvFixoClick wrote it.
			if(objDSDestino.Tables[0].Rows.Count>0)
				objDSDestino.WriteXml(xml);
			objDSDestino=null;
			GC.Collect();
			utils.finalParada();
		}
	}
}
