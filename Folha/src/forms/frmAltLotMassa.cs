/*
 * Lets the user pick up to three replacement codes through lookups and writes them to a batch of
 * records at once. The constructor takes the caller's filter and appends a clause that excludes
 * the records in one in-memory list. The Shown handler fills the grid with open regular payrolls.
 * Each code box's Leave handler resolves its description and rechecks OK. On confirm, btnOk_Click
 * builds one UPDATE for SERVI_VINCU and one for RESUMO_FOLHA from the filled fields and runs them
 * for each record in a second in-memory list, limiting the summary update to the payrolls in the
 * grid, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Folha.classes;
using static Folha.classes.infoBD;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.forms {
	/// <summary>
	/// Derives from frmDialogo, whose btnOk, btnFechar, panel1 and panel2 are laid out and wired in
	/// InitializeComponent.
	/// </summary>
	public class frmAltLotMassa : frmDialogo {
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons BtnUO;
        private TextBox edtDescUO;
        private TextBox edtCodUO;
        private Label label6;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSecao;
        private TextBox edtDescSecao;
        private TextBox edtCodSecao;
        private Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSetor;
        private TextBox edtDescSetor;
        private TextBox edtCodSetor;
        private Label label2;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Read-only grid of open payrolls; its rows also supply the CODIG_FOLHA values that limit
        /// the RESUMO_FOLHA update.
        /// </summary>
        private DataGridView listFolhas;
        /// <summary>
        /// Holds the filter passed to the constructor, which may extend it with a NOT IN clause.
        /// </summary>
        private String FsqlWhere = "";
        private IContainer components = null;

        /// <summary>
        /// Stores the caller's filter. If the list read under getTitMatrFora's title is non-empty,
        /// it also appends a clause that leaves out every CODIG_VINCU in that list.
        /// </summary>
        public frmAltLotMassa(String sqlWhere): base() {
			InitializeComponent();
            FsqlWhere = sqlWhere;

            int lin = 0;
            String xml = frmPrin.getXMLMemor(global::Folha.forms.frmFolha.getTitMatrFora(), ref lin);
            // On an empty string the filter is kept exactly as passed.
            if (!xml.Equals("")) {
                System.Data.DataSet ds = comum.Funcoes.getDsXML(xml);
                // Builds a quoted list: rows A and B give 'A','B',' and dropping the last two
                // characters leaves 'A','B'. With no rows the value stays a single quote and no
                // clause is added.
                String codVinculs = "'";
                foreach (System.Data.DataRow r in ds.Tables[0].Rows) {
                    // Doubling quotes keeps a code such as a'b from ending the literal early.
                    codVinculs += r["CODIG_VINCU"].ToString().Replace("'", "''") + "','";
                }
                ds.Dispose(); ds = null;

                if (!codVinculs.Equals("'")) {
                    codVinculs = codVinculs.Remove(codVinculs.Length - 2);
                    // Appended with a leading "and", so sqlWhere must already hold a condition.
                    FsqlWhere += " and SV.CODIG_VINCU not in (" + codVinculs + ")";
                }
            }
        }

        /// <summary>
        /// Wraps a value as an Oracle string literal, doubling each quote: a'b becomes 'a''b', and
        /// null becomes ''.
        /// </summary>
        private static String literalSql(String valor) {
            return "'" + (valor ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Runs once the dialog is displayed and binds the grid to the payroll rows, with two
        /// computed display columns added.
        /// </summary>
        private void frmAltLotMassa_Shown(Object sender, EventArgs e) {
            // Only open regular payrolls (subtype 1, status 1) are listed, and the same rows
            // decide which summaries get updated on confirm.
            String sql = "select F.* from FOLHA F where F.SUBTP_FOLHA = '1' and F.STATU_FOLHA = '1' order by F.DATA_FOLHA desc";
            // Uses the shared connection infoBD.Conn.
            System.Data.DataSet ds = ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // A single TipoFolha is reused for every row by resetting Chave and calling setDesObj;
            // Nome is read right after each call.
            TipoFolha objTipoFolha = new TipoFolha();
            // The display columns must exist before the loop writes into them.
            ds.Tables[0].Columns.Add("DESCR_TIPO");
            ds.Tables[0].Columns.Add("COMPE_FORMAT");
            int codTipo;
            foreach (System.Data.DataRow r in ds.Tables[0].Rows) {
                codTipo = 0;
                // A non-numeric type code is looked up as 0.
                Int32.TryParse(r["TIPO_FOLHA"].ToString(), out codTipo);
                objTipoFolha.Chave = codTipo;
                objTipoFolha.setDesObj();
                // A row with type 3 shows as "3 - " followed by that type's name.
                r["DESCR_TIPO"] = r["TIPO_FOLHA"].ToString() + " - " + objTipoFolha.Nome;
                // Shows the first two characters, a slash, then the rest. A value shorter than two
                // characters throws.
                r["COMPE_FORMAT"] = r["MES_FOLHA"].ToString().Substring(0, 2) + "/" + r["MES_FOLHA"].ToString().Substring(2);
            }
            // Binding generates one grid column per table column, so the names used below come
            // from the query and the two added columns.
            listFolhas.DataSource = ds.Tables[0];
            listFolhas.Columns["DESCR_TIPO"].DisplayIndex = 3;
            // Columns are addressed by name, so the query's F.* must keep returning all of them or
            // this throws.
            listFolhas.Columns["CODIG_FOLHA"].Visible = false;
            listFolhas.Columns["TIPO_FOLHA"].Visible = false;
            listFolhas.Columns["PERCE_PATRO"].Visible = false;
            listFolhas.Columns["MES_FOLHA"].Visible = false;
            listFolhas.Columns["SUBTP_FOLHA"].Visible = false;
            listFolhas.Columns["DIAUT_MESSG"].Visible = false;
            listFolhas.Columns["DIAUT_MESAT"].Visible = false;
            listFolhas.Columns["PERCE_ANTEC"].Visible = false;
            listFolhas.Columns["AVERB_FOLHA"].Visible = false;
            listFolhas.Columns["COMPE_GFIP"].Visible = false;
            listFolhas.Columns["COMPL_FOLHA"].Visible = false;
            listFolhas.Columns["FORMU_PADRA"].Visible = false;
            listFolhas.Columns["FOLHA_VINCU"].Visible = false;
            listFolhas.Columns["DESCR_TIPO"].HeaderText = "TIPO";
            listFolhas.Columns["DESCR_TIPO"].Width = 210;
            listFolhas.Columns["DATA_FOLHA"].HeaderText = "DATA";
            listFolhas.Columns["DATA_FOLHA"].Width = 80;
            listFolhas.Columns["DATA_FOLHA"].DefaultCellStyle.Format = "dd/MM/yyyy";
            // Set after DESCR_TIPO also took index 3, so COMPE_FORMAT ends at position 3 and
            // DESCR_TIPO shifts one place to its right.
            listFolhas.Columns["COMPE_FORMAT"].DisplayIndex = 3;
            listFolhas.Columns["COMPE_FORMAT"].HeaderText = "COMP.";
            listFolhas.Columns["COMPE_FORMAT"].Width = 60;
            listFolhas.Columns["TITUL_FOLHA"].HeaderText = "TÍTULO";
            listFolhas.Columns["TITUL_FOLHA"].Width = 700;
            listFolhas.Show();

            // The grid still holds the table through DataSource; only the local reference is
            // dropped.
            ds = null;
            GC.Collect();
        }

        /// <summary>
        /// Called from each Leave handler to decide whether OK can be clicked.
        /// </summary>
        private void habDesBtnOk() {
            // Only the read-only description boxes are checked, not the typed codes, so OK stays
            // enabled only after a lookup has filled at least one description.
            String  desc = this.edtDescUO.Text + this.edtDescSecao.Text + this.edtDescSetor.Text;
            this.btnOk.Enabled = !desc.Trim().Equals("");
        }

        /// <summary>
        /// Fills the code and description boxes through Funcao.clicBtnCons. Unlike the Leave
        /// handlers, it does not call habDesBtnOk, so OK is rechecked only when a code box loses
        /// focus.
        /// </summary>
        private void BtnUO_Click(object sender, EventArgs e) {
            Funcao.clicBtnCons(new UnidOrcam(), this.edtCodUO, this.edtDescUO, 0, 1);
        }

        private void edtCodUO_Leave(object sender, EventArgs e) {
            // Looks up the typed code and writes its description, then rechecks OK.
            Funcao.saiCpoCod(new UnidOrcam(), this.edtCodUO, this.edtDescUO, 0, 1);
            habDesBtnOk();
        }

        private void btnSecao_Click(object sender, EventArgs e) {
            Funcao.clicBtnCons(new Secao(), this.edtCodSecao, this.edtDescSecao, 0, 1);
        }

        private void edtCodSecao_Leave(object sender, EventArgs e) {
            // Same lookup-then-recheck pattern as the UO box, using Secao.
            Funcao.saiCpoCod(new Secao(), this.edtCodSecao, this.edtDescSecao, 0, 1);
            habDesBtnOk();
        }

        private void btnSetor_Click(object sender, EventArgs e) {
            Funcao.clicBtnCons(new Setor(), this.edtCodSetor, this.edtDescSetor, 0, 1);
        }

        private void edtCodSetor_Leave(object sender, EventArgs e) {
            // Same pattern again, using Setor.
            Funcao.saiCpoCod(new Setor(), this.edtCodSetor, this.edtDescSetor, 0, 1);
            habDesBtnOk();
        }

        /// <summary>
        /// Turns the filled fields into two SET lists, one per table with that table's column
        /// names, and runs them once per checked record. The summary update is further limited to
        /// the payrolls shown in the grid.
        /// </summary>
        private void btnOk_Click(Object sender, EventArgs e) {
            // Answering No leaves the data untouched and the dialog open.
            if (MessageBox.Show("Confirma as alterações?", "Acme Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                return;
            }

            // Disabled before any update so a second click cannot run the batch again.
            this.btnOk.Enabled = false;

            // Shows a wait message that finalParada clears just before the form closes.
            utils.inicParada("Aguarde, efetuando as alterações...");

            String condUO_SV = "";
            String condSecao_SV = "";
            String condSetor_SV = "";

            String condUO_RF = "";
            String condSecao_RF = "";
            String condSetor_RF = "";

            String alterSV = "";
            String alterRF = "";

            // A field changes only when its description is filled; blank fields add no SET clause
            // and keep their current value.
            if (!this.edtDescUO.Text.Equals("")) {
                // The same value goes to different column names in each table: CODIG_EMPRE in
                // SERVI_VINCU and EMPRE_SERVI in RESUMO_FOLHA.
                condUO_SV = "SV.CODIG_EMPRE = " + literalSql(this.edtCodUO.Text);
                condUO_RF = "RF.EMPRE_SERVI = " + literalSql(this.edtCodUO.Text);
            }

            if (!this.edtDescSecao.Text.Equals("")) {
                condSecao_SV = "SV.SECAO_SERVI = " + literalSql(this.edtCodSecao.Text);
                condSecao_RF = "RF.SECAO_SERVI = " + literalSql(this.edtCodSecao.Text);
            }

            if (!this.edtDescSetor.Text.Equals("")) {
                condSetor_SV = "SV.CODIG_SETOR = " + literalSql(this.edtCodSetor.Text);
                condSetor_RF = "RF.SETOR_SERVI = " + literalSql(this.edtCodSetor.Text);
            }

            // The first filled field starts each UPDATE and later ones append ", col = value". OK
            // needs at least one description, so the statements are not empty here.
            if (!condUO_SV.Equals("")) {
                alterSV = "update SERVI_VINCU SV set " + condUO_SV;
                alterRF = "update RESUMO_FOLHA RF set " + condUO_RF;
            }

            if (!condSecao_SV.Equals("")) {
                if (alterSV.Equals("")) {
                    alterSV = "update SERVI_VINCU SV set " + condSecao_SV;
                    alterRF = "update RESUMO_FOLHA RF set " + condSecao_RF;
                } else {
                    alterSV += ", " + condSecao_SV;
                    alterRF += ", " + condSecao_RF;
                }
            }

            if (!condSetor_SV.Equals("")) {
                if (alterSV.Equals("")) {
                    alterSV = "update SERVI_VINCU SV set " + condSetor_SV; 
                    alterRF = "update RESUMO_FOLHA RF set " + condSetor_RF;
                } else {
                    alterSV += ", " + condSetor_SV;
                    alterRF += ", " + condSetor_RF;
                }
            }
            
            int lin = 0;
            // The list read under getTitMatrChec's title gives the records to change, one
            // CODIG_VINCU per row.
            System.Data.DataSet ds = comum.Funcoes.getDsXML(frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref lin));
            ServiVincul objServiVinc = new ServiVincul();

            // One UPDATE per checked record, each run as its own statement.
            foreach (System.Data.DataRow r in ds.Tables[0].Rows) {
                // With UO 10 and Setor 3 filled, record 77 gets: update SERVI_VINCU SV set
                // SV.CODIG_EMPRE = '10', SV.CODIG_SETOR = '3' where SV.CODIG_VINCU = '77'.
                objServiVinc.ExecBco.alterBD(alterSV + " where SV.CODIG_VINCU = " + literalSql(r["CODIG_VINCU"].ToString()));
            }
           
            // With no open payroll listed, only SERVI_VINCU is changed and the summaries stay as
            // they are.
            if (listFolhas.Rows.Count > 0) {
                String condFolhas;
                // One payroll gives "RF.CODIG_FOLHA = 12"; codes 12 and 15 give "RF.CODIG_FOLHA in
                // (12,15)" after the trailing comma is removed.
                if (listFolhas.Rows.Count == 1) {
                    // CODIG_FOLHA is inserted without quotes, as the number read from the grid.
                    condFolhas = "RF.CODIG_FOLHA = " + listFolhas.Rows[0].Cells["CODIG_FOLHA"].Value.ToString();
                } else {
                    condFolhas = "RF.CODIG_FOLHA in (";
                    // AllowUserToAddRows is off, so every grid row is a bound payroll and no blank
                    // new-row cell is read.
                    for (int i = 0; i < listFolhas.Rows.Count; i++) {
                        condFolhas += listFolhas.Rows[i].Cells["CODIG_FOLHA"].Value.ToString() + ",";
                    }
                    condFolhas = condFolhas.Remove(condFolhas.Length - 1) + ")";
                }

                FsqlWhere = FsqlWhere.Insert(6, condFolhas + " and ");
                foreach (System.Data.DataRow r in ds.Tables[0].Rows) {
                    // Each summary row changes only if it belongs to both a listed payroll and the
                    // current record, e.g. where RF.CODIG_FOLHA in (12,15) and RF.CODIG_VINCU =
                    // '77'.
                    objServiVinc.ExecBco.alterBD(alterRF + " where " + condFolhas + " and RF.CODIG_VINCU = " + literalSql(r["CODIG_VINCU"].ToString()));
                }
                ds.Dispose(); ds = null;
            }

            // Here ds is still set only when no payroll was listed.
            if (ds != null) {
                ds.Dispose(); ds = null;
            }

            objServiVinc = null;
            utils.finalParada();
            // The form closes once the batch ends, and btnOk stays disabled until then.
            this.Close();
		}

        /// <summary>
        /// Disposes the designer container when present, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three rows, each with a code box, a read-only description box and a lookup
        /// button, plus the warning labels and the read-only grid. It also wires the Click, Leave
        /// and Shown handlers. btnOk starts disabled, so only habDesBtnOk can enable it.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAltLotMassa));
            this.BtnUO = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescUO = new TextBox();
            this.edtCodUO = new TextBox();
            this.label6 = new Label();
            this.btnSecao = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescSecao = new TextBox();
            this.edtCodSecao = new TextBox();
            this.label1 = new Label();
            this.btnSetor = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescSetor = new TextBox();
            this.edtCodSetor = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.listFolhas = new DataGridView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.listFolhas)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(629, 4);
            this.btnOk.Text = "&Concluir";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFechar.Location = new Point(705, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new Point(4, 526);
            this.panel2.Size = new Size(786, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listFolhas);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnSetor);
            this.panel1.Controls.Add(this.edtDescSetor);
            this.panel1.Controls.Add(this.edtCodSetor);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnSecao);
            this.panel1.Controls.Add(this.edtDescSecao);
            this.panel1.Controls.Add(this.edtCodSecao);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.BtnUO);
            this.panel1.Controls.Add(this.edtDescUO);
            this.panel1.Controls.Add(this.edtCodUO);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Size = new Size(786, 516);
            // 
            // BtnUO
            // 
            this.BtnUO.CpoCodigo = null;
            this.BtnUO.CpoDescricao = null;
            this.BtnUO.Image = (Image)(resources.GetObject("BtnUO.Image"));
            this.BtnUO.IndxCpoCodRet = 0;
            this.BtnUO.IndxCpoDescRet = 0;
            this.BtnUO.Location = new Point(185, 12);
            this.BtnUO.Name = "BtnUO";
            this.BtnUO.ObjConsSimples = null;
            this.BtnUO.ObjConsulta = null;
            this.BtnUO.Objetos = null;
            this.BtnUO.Size = new Size(23, 23);
            this.BtnUO.TabIndex = 90;
            this.BtnUO.TabStop = false;
            this.BtnUO.UseVisualStyleBackColor = true;
            this.BtnUO.WherCons = "";
            this.BtnUO.Click += new EventHandler(this.BtnUO_Click);
            // 
            // edtDescUO
            // 
            this.edtDescUO.Location = new Point(98, 37);
            this.edtDescUO.Name = "edtDescUO";
            this.edtDescUO.ReadOnly = true;
            this.edtDescUO.Size = new Size(669, 23);
            this.edtDescUO.TabIndex = 89;
            this.edtDescUO.TabStop = false;
            // 
            // edtCodUO
            // 
            this.edtCodUO.Location = new Point(18, 37);
            this.edtCodUO.Name = "edtCodUO";
            this.edtCodUO.Size = new Size(81, 23);
            this.edtCodUO.TabIndex = 88;
            this.edtCodUO.Leave += new EventHandler(this.edtCodUO_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(16, 17);
            this.label6.Name = "label6";
            this.label6.Size = new Size(173, 16);
            this.label6.TabIndex = 87;
            this.label6.Text = "Nova Unidade Orçamentária:";
            // 
            // btnSecao
            // 
            this.btnSecao.CpoCodigo = null;
            this.btnSecao.CpoDescricao = null;
            this.btnSecao.Image = (Image)(resources.GetObject("btnSecao.Image"));
            this.btnSecao.IndxCpoCodRet = 0;
            this.btnSecao.IndxCpoDescRet = 0;
            this.btnSecao.Location = new Point(175, 67);
            this.btnSecao.Name = "btnSecao";
            this.btnSecao.ObjConsSimples = null;
            this.btnSecao.ObjConsulta = null;
            this.btnSecao.Objetos = null;
            this.btnSecao.Size = new Size(23, 23);
            this.btnSecao.TabIndex = 94;
            this.btnSecao.TabStop = false;
            this.btnSecao.UseVisualStyleBackColor = true;
            this.btnSecao.WherCons = "";
            this.btnSecao.Click += new EventHandler(this.btnSecao_Click);
            // 
            // edtDescSecao
            // 
            this.edtDescSecao.Location = new Point(98, 92);
            this.edtDescSecao.Name = "edtDescSecao";
            this.edtDescSecao.ReadOnly = true;
            this.edtDescSecao.Size = new Size(669, 23);
            this.edtDescSecao.TabIndex = 93;
            this.edtDescSecao.TabStop = false;
            // 
            // edtCodSecao
            // 
            this.edtCodSecao.Location = new Point(18, 92);
            this.edtCodSecao.Name = "edtCodSecao";
            this.edtCodSecao.Size = new Size(81, 23);
            this.edtCodSecao.TabIndex = 92;
            this.edtCodSecao.Leave += new EventHandler(this.edtCodSecao_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 72);
            this.label1.Name = "label1";
            this.label1.Size = new Size(162, 16);
            this.label1.TabIndex = 91;
            this.label1.Text = "Novo Setor/Departamento:";
            // 
            // btnSetor
            // 
            this.btnSetor.CpoCodigo = null;
            this.btnSetor.CpoDescricao = null;
            this.btnSetor.Image = (Image)(resources.GetObject("btnSetor.Image"));
            this.btnSetor.IndxCpoCodRet = 0;
            this.btnSetor.IndxCpoDescRet = 0;
            this.btnSetor.Location = new Point(166, 125);
            this.btnSetor.Name = "btnSetor";
            this.btnSetor.ObjConsSimples = null;
            this.btnSetor.ObjConsulta = null;
            this.btnSetor.Objetos = null;
            this.btnSetor.Size = new Size(23, 23);
            this.btnSetor.TabIndex = 98;
            this.btnSetor.TabStop = false;
            this.btnSetor.UseVisualStyleBackColor = true;
            this.btnSetor.WherCons = "";
            this.btnSetor.Click += new EventHandler(this.btnSetor_Click);
            // 
            // edtDescSetor
            // 
            this.edtDescSetor.Location = new Point(98, 150);
            this.edtDescSetor.Name = "edtDescSetor";
            this.edtDescSetor.ReadOnly = true;
            this.edtDescSetor.Size = new Size(669, 23);
            this.edtDescSetor.TabIndex = 97;
            this.edtDescSetor.TabStop = false;
            // 
            // edtCodSetor
            // 
            this.edtCodSetor.Location = new Point(18, 150);
            this.edtCodSetor.Name = "edtCodSetor";
            this.edtCodSetor.Size = new Size(81, 23);
            this.edtCodSetor.TabIndex = 96;
            this.edtCodSetor.Leave += new EventHandler(this.edtCodSetor_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(16, 130);
            this.label2.Name = "label2";
            this.label2.Size = new Size(152, 16);
            this.label2.TabIndex = 95;
            this.label2.Text = "Nova Situação Funcional:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(18, 193);
            this.label3.Name = "label3";
            this.label3.Size = new Size(468, 16);
            this.label3.TabIndex = 99;
            this.label3.Text = "Obs.: Os campos que permanecerem em branco não serão modificados.";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(18, 231);
            this.label4.Name = "label4";
            this.label4.Size = new Size(443, 16);
            this.label4.TabIndex = 100;
            this.label4.Text = "Relação de Folhas \"EM ABERTO\" que serão modificadas ao clicar e concluir:";
            // 
            // listFolhas
            // 
            this.listFolhas.AllowUserToAddRows = false;
            this.listFolhas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFolhas.Location = new Point(18, 254);
            this.listFolhas.MultiSelect = false;
            this.listFolhas.Name = "listFolhas";
            this.listFolhas.ReadOnly = true;
            this.listFolhas.RowHeadersWidth = 25;
            this.listFolhas.ScrollBars = ScrollBars.Vertical;
            this.listFolhas.Size = new Size(749, 242);
            this.listFolhas.TabIndex = 101;
            this.listFolhas.TabStop = false;
            // 
            // frmAltLotMassa
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(794, 562);
            this.Name = "frmAltLotMassa";
            this.Text = "Mudança de Lotação em Massa";
            this.Shown += new EventHandler(this.frmAltLotMassa_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.listFolhas)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
