/*
 * Lets the user link the events of a data migration to payroll event types, taking the list from
 * one of two sources chosen by the display mode. In mode "1" the list is read from an XML file,
 * and each association or newly created event type is written back to that file before the list is
 * reloaded. In any other mode the list comes from a query over RPM_EVENTO joined to TIPO_EVENTO,
 * and changes go to the database through TipoEvento. carrLista fills the DataSet FDs that the grid
 * is bound to, so edits to grid cells land in FDs before WriteXml saves them. carrTpEvto and
 * auxNewEvtDirect build and insert the new event types used by the button handlers.
 */
using System;
using System.Web;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using comum;
using Folha.classes;
using System.Net.Mail;
using Folha.forms;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Folha.forms
{
	/// <summary>
	/// Descrição resumida de frmAjustEvtoMigr.
	/// </summary>
	public class frmAjustEvtoMigr : frmDialogo
	{
		private string FDiretPrinc;
		/// <summary>
		/// Codes returned by infoBD.getEvVcCrit, each wrapped in pipes, such as "|5|12|", so that a
		/// search for "|1|" cannot match inside "|12|". The string is built only when the mode is
		/// not "1".
		/// </summary>
		private string FEvtVcCrit;
		/// <summary>
		/// True when the loaded XML table has a TIPO_EVENT column. It is set only in mode "1", so
		/// in other modes it stays false.
		/// </summary>
		private bool FTemTpEvtTbl;
		/// <summary>
		/// Table source of the grid, replaced on every carrLista call.
		/// </summary>
		private DataSet FDs;
		private string FPathXML = "";
        /// <summary>
        /// Display mode: "1" reads the XML file, "3" keeps only some database rows, and any other
        /// value shows every database row.
        /// </summary>
        private string FTpExib = "1";
		public DataGridView listEvt;
		private Button btnAlterar;
		/// <summary>
		/// When set, getNewEvtDirect copies the new event's values from this table instead of
		/// deriving them in carrTpEvto.
		/// </summary>
		public DataTable FTblEvtFolRPM = null;
		/// <summary> 
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmAjustEvtoMigr(string PathXML, string diretPrinc, string tpExib)
		{
			//
			// Necessário para suporte ao Designer do Windows Forms
			//
			InitializeComponent();
			FPathXML = PathXML;
			FDiretPrinc = diretPrinc;
            FTpExib = tpExib;
            // Outside mode "1" the direct-inclusion button is hidden and the code list is built,
            // so codes {5, 12} give "|5|12|".
            if (!tpExib.Equals("1"))
            {
                btnIncDirec.Visible = false;
                int[] vlec = global::Folha.classes.infoBD.getEvVcCrit();
                FEvtVcCrit = "|";
                for (int i = 0; i < vlec.Length; i++)
                    FEvtVcCrit = FEvtVcCrit + vlec[i].ToString() + "|";
            }
        }

		//Monta a lista de DGV_Js
		private void carrLista()
		{
			// carrLista runs again after every save, so the previous set is released before a new
			// one is built.
			if (FDs != null )
				FDs.Dispose();
			FDs = new DataSet();
            if (FTpExib.Equals("1"))
            {
                FDs.ReadXml(FPathXML);
                // Whether this column exists later decides if the event type comes from the file
                // or from the code-range rule.
                FTemTpEvtTbl = Funcoes.columExist(FDs.Tables[0], "TIPO_EVENT");
            }
            else
            {
                int[] vlec = global::Folha.classes.infoBD.getEvVcObr();
                string vls = "";
                for (int i = 0; i < vlec.Length; i++)
                    vls += vlec[i].ToString() + ",";
                // Drops the trailing comma, so codes {5, 12} give "5,12" for the IN list.
                vls = vls.Remove(vls.Length - 1);
                string sSQL = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV, RPMEVT.CODIG_RPMEV, RPMEVT.DESCR_RPMEV, RPMEVT.TIPO_RPMEV from RPM_EVENTO RPMEVT left join TIPO_EVENTO TP on RPMEVT.CODIG_RPMEV = TP.EVVIN_TIPEV where RPMEVT.CODIG_RPMEV in (" + vls + ")";
                DataSet tmpStatusDS = global::Folha.classes.infoBD.ObjConexao.getDataSet(sSQL, ref global::Folha.classes.infoBD.Conn);
                // The table uses the same column names as the XML file, so the grid code below
                // serves both sources.
                FDs.Tables.Add("ITENS");
                FDs.Tables[0].Columns.Add("CODIGO");
                FDs.Tables[0].Columns.Add("DESCRICAO");
                FDs.Tables[0].Columns.Add("TIPO_EVENT");
                FDs.Tables[0].Columns.Add("EVENTO_RPM");
                FDs.Tables[0].Columns.Add("DESCR_RPM");
                bool encont = false;
                foreach (DataRow rowEvt in tmpStatusDS.Tables[0].Rows)
                {
                    encont = false;
                    DataRow rowD = FDs.Tables[0].NewRow();
                    rowD["CODIGO"] = rowEvt["CODIG_TIPEV"].ToString();
                    rowD["DESCRICAO"] = rowEvt["DESCR_TIPEV"].ToString();
                    rowD["TIPO_EVENT"] = rowEvt["TIPO_RPMEV"].ToString();
                    rowD["EVENTO_RPM"] = rowEvt["CODIG_RPMEV"].ToString();
                    rowD["DESCR_RPM"] = rowEvt["DESCR_RPMEV"].ToString();
                    // A row with no linked TIPO_EVENTO (empty CODIGO) whose RPM code is in
                    // FEvtVcCrit is kept with a placeholder description. Any other row is dropped
                    // in mode "3" and kept in other modes, so mode "3" lists only unlinked rows
                    // from that code list.
                    if (((rowD["CODIGO"].ToString().Equals(""))) && (FEvtVcCrit.IndexOf("|" + rowEvt["CODIG_RPMEV"].ToString() + "|") >= 0))
                        rowD["DESCRICAO"] = "???????????????????????????";
                    else
                        if (FTpExib.Equals("3"))
                        encont = true;
                    if (!encont)
                        FDs.Tables[0].Rows.Add(rowD);
                }
                tmpStatusDS.Dispose();
                tmpStatusDS = null;
            }

            // The grid is bound straight to the table, so values written to its cells change FDs
            // rows that WriteXml later saves.
            listEvt.DataSource = FDs.Tables[0];
			listEvt.Columns["DESCRICAO"].Width = 300;
			listEvt.Columns["DESCR_RPM"].Width = 300;
            if (!FTpExib.Equals("1"))
            {
                // Outside mode "1", EVENTO_RPM holds the RPM code from the query rather than a
                // linked event type.
                listEvt.Columns["EVENTO_RPM"].HeaderText = "COD.INTERNO";
                listEvt.Columns["DESCR_RPM"].HeaderText = "DESCRICAO DO CODIGO INTERNO";
            }
			listEvt.Show();
			// The change handler reads CurrentRow, so it is only enabled when the list has rows.
			btnAlterar.Enabled = listEvt.Rows.Count > 0;
			if (listEvt.Rows.Count > 0)
			{
				listEvt.Focus();
				// Asks utils.posDGV to move to a row whose EVENTO_RPM is "0", the value the mass
				// inclusion looks for.
				utils.posDGV(listEvt, "EVENTO_RPM", "0");
			}
		}
		private void frmAjustEvtoMigr_Shown(object sender, System.EventArgs e)
		{
            // Mode "1" needs the XML file to exist; other modes always load from the database.
            if ((File.Exists(FPathXML)) || (!FTpExib.Equals("1")))
                carrLista();
            else
                MessageBox.Show("Arquivo: " + FPathXML + " não encontrado!!!");
        }

		private void listEvt_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
            if (FTpExib.Equals("1"))
            {
                // In mode "1" the whole row turns red when its EVENTO_RPM cell is "0" or empty.
                if (listEvt.Columns[e.ColumnIndex].Name.ToUpper() == "EVENTO_RPM")
                    if (e.Value != null)
                        if ((e.Value.ToString() == "0") || (e.Value.ToString() == ""))
                            listEvt.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }
            else
            {
                // In other modes the row turns blue when its RPM code is in the pipe-delimited
                // FEvtVcCrit list.
                if (listEvt.Columns[e.ColumnIndex].Name.ToUpper() == "EVENTO_RPM")
                    if (e.Value != null)
                        if (FEvtVcCrit.IndexOf("|" + e.Value.ToString() + "|") >= 0)
                            listEvt.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Blue;
            }

        }

		/// <summary>
		/// Fills tpEvto for a new event type, reading from linComItem when it is given and from the
		/// grid row otherwise.
		/// </summary>
		private void carrTpEvto(ref TipoEvento tpEvto, System.Windows.Forms.DataGridViewRow linDGVEvtCfg, DataRow linComItem, bool temTpEvt)
		{
			string vltpEvt;
			int vlCod = 0;
            // Without a DataRow outside mode "1", vlCod stays 0, and the range rule below turns
            // that into "V".
            if (linComItem == null)
            {
                if (FTpExib.Equals("1"))
                    vlCod = Funcoes.StrToInt(linDGVEvtCfg.Cells["CODIGO"].Value.ToString());
            }
            else
                vlCod = Funcoes.StrToInt(linComItem["CODIGO"].ToString());
            if (!temTpEvt)
			{
				// Codes up to 269 become "V" and higher ones "D"; for example, 150 gives "V" and
				// 300 gives "D".
				if (vlCod <= 269)
					vltpEvt = "V";
				else
					vltpEvt = "D";
			}
			else
			{
				if (linComItem == null)
				vltpEvt = linDGVEvtCfg.Cells["TIPO_EVENT"].Value.ToString(); else
					vltpEvt = linComItem["TIPO_EVENT"].ToString();
			}
			tpEvto.Tipo.Value = vltpEvt;
			if (linComItem == null)
            {
                if (FTpExib.Equals("1"))
                    tpEvto.Nome.Value = linDGVEvtCfg.Cells["DESCRICAO"].Value.ToString().ToUpper();
                else
                    tpEvto.Nome.Value = linDGVEvtCfg.Cells["DESCR_RPM"].Value.ToString().ToUpper();
            }
			else
				tpEvto.Nome.Value = linComItem["DESCRICAO"].ToString().ToUpper();
			tpEvto.AplicINSS.Value = "1";
			tpEvto.AplicIPM.Value = "1";
			tpEvto.AplicIRRF.Value = "1";
			tpEvto.AplicDecim.Value = "1";
			tpEvto.AplicFeria.Value = "1";
            // EvtVinc is the fixed 999 in mode "1"; otherwise it is the grid row's RPM code, even
            // when linComItem is given.
            if (FTpExib.Equals("1"))
                tpEvto.EvtVinc.Value = "999";
            else
                tpEvto.EvtVinc.Value = linDGVEvtCfg.Cells["EVENTO_RPM"].Value.ToString();
			tpEvto.ExbRefer.Value = "1";
			// Every "V" event gets "2" in AplicDecim and AplicFeria. With a main directory, the
			// getDRFolli row for vlCod can also set INSS and IPM together, and IRRF, to "2" when
			// InInss or InIrrf reads "False". "D" events keep every flag at "1".
			if (!FDiretPrinc.Trim().Equals(""))
			{
				if (vltpEvt.Equals("V"))
				{
					tpEvto.AplicDecim.Value = "2";
					tpEvto.AplicFeria.Value = "2";

					DataRow filla = frmImporTXT.getDRFolli(FDiretPrinc,vlCod);
					if (filla != null)
					{
						if (filla["InInss"].ToString().Equals("False"))
						{
							tpEvto.AplicINSS.Value = "2";
							tpEvto.AplicIPM.Value = "2";
						}
						if (filla["InIrrf"].ToString().Equals("False"))
							tpEvto.AplicIRRF.Value = "2";
					}
				}
			}
			else
				if (vltpEvt.Equals("V"))
				{
					tpEvto.AplicDecim.Value = "2";
					tpEvto.AplicFeria.Value = "2";
				}

		}

		/// <summary>
		/// Lets the user pick an existing event type through Consultar and stores the link for the
		/// current row. If nothing is picked, it offers to create a compatible type.
		/// </summary>
		private void btnAlterar_Click(object sender, System.EventArgs e)
		{
			TipoEvento vlMpEvt = new TipoEvento();
			string vltpEvt;
			int vlCodTpO = 0;
            if (FTpExib.Equals("1"))
                vlCodTpO = Funcoes.StrToInt(listEvt.CurrentRow.Cells["CODIGO"].Value.ToString());
			// Outside mode "1", vlCodTpO stays 0 and FTemTpEvtTbl is false, so the type resolves
			// to "V".
			if (!FTemTpEvtTbl)
			{
				if (vlCodTpO <= 269)
					vltpEvt = "V";
				else
					vltpEvt = "D";
			}
			else
				vltpEvt = listEvt.CurrentRow.Cells["TIPO_EVENT"].Value.ToString();
			// The query is unfiltered only when there is neither a main directory nor a type
			// column; otherwise it is filtered by the type found above.
			if (FDiretPrinc.Equals("") && !FTemTpEvtTbl)
				vlMpEvt.Consultar("");
			else
				vlMpEvt.Consultar("TIPO_TIPEV = '" + vltpEvt + "'");
			// A key above zero means Consultar left an event type selected.
			int vlcodC = Funcoes.StrToInt(vlMpEvt.Chave.Value.ToString());
			if (vlcodC > 0)
			{
                if (FTpExib.Equals("1"))
                {
                    listEvt.CurrentRow.Cells["EVENTO_RPM"].Value = vlcodC.ToString();
                    listEvt.CurrentRow.Cells["DESCR_RPM"].Value = vlMpEvt.Nome.Value.ToString();
                    // The edited cells are FDs rows, so writing the file and reloading saves the
                    // change. The row is then found again by its CODIGO.
                    FDs.WriteXml(FPathXML);
                    carrLista();
                    utils.posDGV(listEvt, "CODIGO", vlCodTpO.ToString());
                }
                else
                {
                    // Links the chosen type to this RPM code in the database; the grid is updated
                    // only when alterar succeeds.
                    vlMpEvt.EvtVinc.Value = listEvt.CurrentRow.Cells["EVENTO_RPM"].Value;
                    if (vlMpEvt.alterar())
                    {
                        listEvt.CurrentRow.Cells["CODIGO"].Value = vlcodC.ToString();
                        listEvt.CurrentRow.Cells["DESCRICAO"].Value = vlMpEvt.Nome.Value.ToString();
                    }
                }
            }
            else if (MessageBox.Show("Deseja cadastrar um evento compatível agora?", "Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (!FTpExib.Equals("1"))
                {
                    vlMpEvt = new global::Folha.TipoEvento();
                    // Passing true makes the type come from the TIPO_EVENT cell, which the query
                    // fills from TIPO_RPMEV.
                    carrTpEvto(ref vlMpEvt, listEvt.CurrentRow, null, true);
                    frmTipoEvento frmAtE = new frmTipoEvento(vlMpEvt);
                    frmAtE.Objeto = vlMpEvt;
                    frmAtE.TpAbert = ShowFormCad.tpInserir;
                    frmAtE.ShowDialog();
                    // The key is read back from the form's Objeto after the dialog closes; zero
                    // leaves the row unchanged.
                    vlcodC = Funcoes.StrToInt(((TipoEvento)frmAtE.Objeto).Chave.Value.ToString());
                    if (vlcodC > 0)
                    {
                        listEvt.CurrentRow.Cells["CODIGO"].Value = vlcodC.ToString();
                        listEvt.CurrentRow.Cells["DESCRICAO"].Value = ((TipoEvento)frmAtE.Objeto).Nome.Value.ToString();
                    }
                    frmAtE.Dispose();
                }
                else
                    btnIncDirec_Click(null, null);
            }
			vlMpEvt = null;
			if (listEvt.Rows.Count > 0)
				listEvt.Focus();
		}
		
		private void listEvt_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
		}
		//Metodo que pode ser usado onde auxiliar na inclusao de eventos direta
		private static void auxNewEvtDirect(ref TipoEvento tp)
		{
			// A zero or non-numeric key gets a new one from a sequence. With the SEPCREDDEB
			// setting at "1", "V" events draw from EVENTOCRED and the rest from EVENTODEB;
			// otherwise the key field's own sequence is used. inserir runs in every case,
			// including when a key was already set.
			if (Funcoes.StrToIntDef(tp.Chave.Value.ToString(), 0) == 0)
			{
				bool vlEvtSepar = global::Folha.classes.utils.getCfgExtra("SEPCREDDEB", -1, "2").Equals("1");
                if (!vlEvtSepar)
					tp.Chave.Value = global::Folha.classes.infoBD.getSequencial(tp.Chave);
				else
				{
					if (tp.Tipo.Value.ToString().Equals("V"))
						tp.Chave.Value = global::Folha.classes.infoBD.getSequencial("EVENTOCRED");
					else
						tp.Chave.Value = global::Folha.classes.infoBD.getSequencial("EVENTODEB");
				}
			}
            tp.inserir();
        }
		//Metodo que pega uma nova instancia de um TipoEvento e cria o mesmo no BD direto
		public TipoEvento getNewEvtDirect(DataGridViewRow linDGVEvtCfg, DataRow linComItem, bool TemTpEvtTbl)
		{
			TipoEvento vlNewTpEvt = new global::Folha.TipoEvento();
			// Copies the row whose CODIG_TIPEV equals the grid's CODIGO, then puts back the key
			// the fresh instance had, so the copied row's key is not reused.
			if ((FTblEvtFolRPM != null))
			{
				string vlChav = vlNewTpEvt.Chave.Value.ToString();
				DataRow lin = utils.getLinhaTBL(FTblEvtFolRPM, "CODIG_TIPEV", linDGVEvtCfg.Cells["CODIGO"].Value.ToString());
				SYRELINClassBD cBD = new global::Folha.TipoEvento();
				Funcao.setValueClassBD(ref cBD, lin);
				vlNewTpEvt = (global::Folha.TipoEvento)cBD;
				vlNewTpEvt.Chave.Value = vlChav;
				lin = null;
			}
			else //vai carregar uma instancia do evento de acordo com as necessidades do evento
				carrTpEvto(ref vlNewTpEvt, linDGVEvtCfg, linComItem, TemTpEvtTbl);
			auxNewEvtDirect(ref vlNewTpEvt);
			return vlNewTpEvt;
		}
		//Metodo que cria o evento diritamente na base de dados
		public static TipoEvento getNewEvtDirect(TipoEvento tp)
		{
			auxNewEvtDirect(ref tp);
			return tp;
		}
		private void clicIncEvto()
		{
			// CODIGO is saved first because carrLista rebinds the grid and the current row is
			// lost.
			string vlCodEvtRPM = listEvt.CurrentRow.Cells["CODIGO"].Value.ToString();
			TipoEvento vlNewTpEvt = getNewEvtDirect(listEvt.CurrentRow, null, FTemTpEvtTbl);
			// The grid and file change only when the insert produced a non-null key.
			if (!Funcao.chavNula(vlNewTpEvt))
			{
				listEvt.CurrentRow.Cells["EVENTO_RPM"].Value = vlNewTpEvt.Chave.Value.ToString();
				listEvt.CurrentRow.Cells["DESCR_RPM"].Value = vlNewTpEvt.Nome.Value.ToString();
				FDs.WriteXml(FPathXML);
				carrLista();
				utils.posDGV(listEvt, "CODIGO", vlCodEvtRPM);
			}
			vlNewTpEvt = null;
		}

		/// <summary>
		/// Option 1 creates an event type for the current row only; option 2 walks the list asking
		/// about each row in turn.
		/// </summary>
		private void btnIncDirec_Click(object sender, System.EventArgs e)
		{
			frmOpcoes vlfrm = new frmOpcoes();
			vlfrm.rbOpcao_1.Text = "apenas o evento selecionado"; 
			vlfrm.rbOpcao_2.Text = "Em massa perguntando, todos que estiver em vermelho";
			if (vlfrm.ShowDialog() == DialogResult.OK)
			{
                Relatorio vlfr = new Relatorio();
				if (vlfrm.rbOpcao_1.Checked)
                    this.clicIncEvto();
                else
				{
					// Matches only EVENTO_RPM equal to "0", not the empty cells that the red
					// highlighting also covers. Each match must be positioned and confirmed.
					// clicIncEvto reloads the grid between steps while i keeps counting.
					for (int i = 0; (i < listEvt.Rows.Count); i++)
                        if (listEvt.Rows[i].Cells["EVENTO_RPM"].Value.ToString().Equals("0"))
                        {
                            if (!utils.posDGV(listEvt, "CODIGO", listEvt.Rows[i].Cells["CODIGO"].Value.ToString()))
                                MessageBox.Show("Não posicionou");
                            else
                                if (MessageBox.Show("Confirma a inclusão/associação do evento?", "Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                this.clicIncEvto();
                        }
				}
                vlfr = null;
			}
			vlfrm.Dispose();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Hidden in every mode except "1", where it opens the options dialog for direct inclusion.
		/// </summary>
		private Button btnIncDirec;

		#region Designer generated code
		
		/// <summary>
		/// Método necessário para suporte ao Designer - não serquer altere 
		/// o conteúdo desse método com o editor de códigos.
		/// </summary>
		private void InitializeComponent()
		{
            this.listEvt = new System.Windows.Forms.DataGridView();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnIncDirec = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listEvt)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(569, 4);
            this.btnOk.Size = new System.Drawing.Size(95, 23);
            this.btnOk.TabStop = false;
            this.btnOk.Text = "&Avançar";
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(665, 4);
            this.btnFechar.Size = new System.Drawing.Size(74, 23);
            this.btnFechar.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnIncDirec);
            this.panel2.Controls.Add(this.btnAlterar);
            this.panel2.Location = new System.Drawing.Point(4, 419);
            this.panel2.Size = new System.Drawing.Size(746, 32);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnAlterar, 0);
            this.panel2.Controls.SetChildIndex(this.btnIncDirec, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listEvt);
            this.panel1.Size = new System.Drawing.Size(746, 409);
            // 
            // listEvt
            // 
            this.listEvt.AllowUserToAddRows = false;
            this.listEvt.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listEvt.Location = new System.Drawing.Point(5, 5);
            this.listEvt.MultiSelect = false;
            this.listEvt.Name = "listEvt";
            this.listEvt.ReadOnly = true;
            this.listEvt.RowHeadersWidth = 25;
            this.listEvt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listEvt.Size = new System.Drawing.Size(735, 397);
            this.listEvt.TabIndex = 10;
            this.listEvt.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.listEvt_CellFormatting);
            this.listEvt.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listEvt_CellEnter);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Enabled = false;
            this.btnAlterar.Location = new System.Drawing.Point(5, 4);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(195, 23);
            this.btnAlterar.TabIndex = 21;
            this.btnAlterar.Text = "Alterar Associação do Evento";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnIncDirec
            // 
            this.btnIncDirec.Location = new System.Drawing.Point(206, 4);
            this.btnIncDirec.Name = "btnIncDirec";
            this.btnIncDirec.Size = new System.Drawing.Size(214, 23);
            this.btnIncDirec.TabIndex = 22;
            this.btnIncDirec.Text = "Incluir evento compatível";
            this.btnIncDirec.UseVisualStyleBackColor = true;
            this.btnIncDirec.Click += new System.EventHandler(this.btnIncDirec_Click);
            // 
            // frmAjustEvtoMigr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 455);
            this.Name = "frmAjustEvtoMigr";
            this.Text = "Ajuste de Eventos para Migração de Base de Dados";
            this.Shown += new System.EventHandler(this.frmAjustEvtoMigr_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listEvt)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
