/*
 * Maintains, for one group code typed or picked at the top, two lists of events stored in
 * EVENT_RPMCARGO: type "1" events added to employees' fixed events and type "2" events not
 * allowed, each shown in its own grid. Leaving the code field looks up the RPMCargo record, keeps
 * the parsed code in FUltRPMCarg and reloads both grids through lisEvtos and getDsEvtos. Each
 * Incluir and Remover button passes its tipo to addEvto or remEvto, which change rows through
 * manutEvto and then reload only that grid. The static addRemEvto applies a group's two lists to
 * one employee's EVEN_FIXO rows. All queries are built as text, with values quoted through sqlTxt.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// frmCadEvent_RPMCg
    /// </summary>
    public class frmCadEvent_RPMCg : frmDialogo
    {
        //COMPONENTES
        private System.Windows.Forms.TextBox edtCodRPMCg;
        private System.Windows.Forms.TextBox edtDescRPMCg;
        /// <summary>
        /// Opens the RPMCargo lookup. A chosen code is loaded just as if it had been typed into
        /// edtCodRPMCg.
        /// </summary>
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnRPMCg;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Bound to the type "1" rows of EVENT_RPMCARGO for the current code.
        /// </summary>
        private System.Windows.Forms.DataGridView listEvtADD;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Bound to the type "2" rows of EVENT_RPMCARGO for the current code.
        /// </summary>
        private System.Windows.Forms.DataGridView listEvtNaoADD;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnNovEvNaoADD;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnNovEvADD;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnDelEvNaoADD;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnDelEvADD;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnListCarg;
        private System.ComponentModel.IContainer components = null;

        //VARIÁVEIS
        private int FUltRPMCarg = 0;

        /// <summary>
        /// frmCadEvent_RPMCg
        /// </summary>
        public frmCadEvent_RPMCg()
        {
            // Creates the controls and wires the Shown, Leave and Click handlers, so it must run
            // before any control field is used.
            InitializeComponent();
        }

        /// <summary>
        /// frmCadEvent_RPMCg_Shown
        /// </summary>
        private void frmCadEvent_RPMCg_Shown(object sender, EventArgs e)
        {
            // Starting in the code field means its Leave handler runs as soon as the user moves
            // elsewhere, and that handler loads the group.
            edtCodRPMCg.Focus();
            // The event buttons stay disabled until a valid code is loaded on leaving the code
            // field.
            habDesBtn(false);
        }

        /// <summary>
        /// sqlTxt
        /// </summary>
        private static String sqlTxt(String valor)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil. Null becomes an empty string.
            return (valor == null) ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// getDsEvtos
        /// </summary>
        private static DataSet getDsEvtos(String tipo, String cargVinc)
        {
            // Tipo "1" is the list of events added to the fixed events automatically, and "2" is
            // the list of events not allowed for the group. The join to TIPO_EVENTO supplies the
            // description shown in the grids.
            String strSql = "select EVRPMCG.CODIG_EVENT, TP.DESCR_TIPEV from EVENT_RPMCARGO EVRPMCG " +
                            "join TIPO_EVENTO TP on EVRPMCG.CODIG_EVENT = TP.CODIG_TIPEV where " +
                            "EVRPMCG.TIPO_CONFI = '" + sqlTxt(tipo) + "' and EVRPMCG.CODIG_RPMCG = '" + sqlTxt(cargVinc) + "'";
            // The caller reads Tables[0] and disposes the DataSet when it is done.
            return global::Folha.classes.infoBD.ObjConexao.getDataSet(strSql, ref global::Folha.classes.infoBD.Conn);
        }

        /// <summary>
        /// lisEvtos
        /// </summary>
        private void lisEvtos(String tipoPadrao)
        {
            // One variable serves both reloads, since each branch disposes its DataSet before the
            // next query.
            DataSet ds = null;

            // An empty tipoPadrao reloads both grids. "1" or "2" reloads only the matching grid.
            if (tipoPadrao.Equals("") || tipoPadrao.Equals("1"))
            { 
                ds = getDsEvtos("1", edtCodRPMCg.Text);
                listEvtADD.DataSource = ds.Tables[0];
                // Binding to the table creates columns named after the query's fields, so headers
                // and widths can only be set by those names after DataSource is assigned.
                listEvtADD.Columns["CODIG_EVENT"].HeaderText = "Cod.";
                listEvtADD.Columns["CODIG_EVENT"].Width = 50;
                listEvtADD.Columns["DESCR_TIPEV"].HeaderText = "Descrição";
                listEvtADD.Columns["DESCR_TIPEV"].Width = 225;

                // Remove is enabled only while the grid has rows.
                btnDelEvADD.Enabled = (listEvtADD.Rows.Count > 0);
                ds.Dispose();
            }

            if (tipoPadrao.Equals("") || tipoPadrao.Equals("2"))
            { 
                ds = getDsEvtos("2", edtCodRPMCg.Text);
                listEvtNaoADD.DataSource = ds.Tables[0];
                listEvtNaoADD.Columns["CODIG_EVENT"].HeaderText = "Cod.";
                listEvtNaoADD.Columns["CODIG_EVENT"].Width = 50;
                listEvtNaoADD.Columns["DESCR_TIPEV"].HeaderText = "Descrição";
                listEvtNaoADD.Columns["DESCR_TIPEV"].Width = 220;
                
                // Same rule as the first grid: Remover stays enabled only while this grid has
                // rows.
                btnDelEvNaoADD.Enabled = (listEvtNaoADD.Rows.Count > 0);
                ds.Dispose();
            }
        }

        /// <summary>
        /// addRemEvto
        /// </summary>
        public static void addRemEvto(int codRPMCarg, String matric)
        {
            // For the group given, inserts each type "1" event the employee does not yet have
            // among the fixed events. It then deletes each type "2" event the employee has.
            DataSet dsAdEvFixo = getDsEvtos("1", codRPMCarg.ToString());
            // This first instance only supplies ExecBco to getDsBdOuMemor on the memory path. Each
            // insert and delete below builds its own instance.
            EventFixo eventFixo = new EventFixo();
            DataSet dsEvFixoMat;

            // When the FOL_GERAL_MEM variable is set, the employee's fixed events are read through
            // getDsBdOuMemor. Otherwise they are read straight from the database.
            if (global::Folha.classes.infoBD.frmPrin.getVlrVar("FOL_GERAL_MEM") != null)
                dsEvFixoMat = global::Folha.classes.utils.getDsBdOuMemor(matric, matric, "EVEN_FIXO", "select CODIG_EVENT from EVEN_FIXO where CODIG_VINCU = '" + sqlTxt(matric) + "'", eventFixo.ExecBco);
            else
                dsEvFixoMat = global::Folha.classes.infoBD.ObjConexao.getDataSet("select CODIG_EVENT from EVEN_FIXO where CODIG_VINCU = '" + sqlTxt(matric) + "'", ref global::Folha.classes.infoBD.Conn);

            foreach (DataRow dtRw in dsAdEvFixo.Tables[0].Rows)
            {
                // getLinhaTBL finds the employee's row with the same CODIG_EVENT text. A null
                // result counts as the event being absent.
                DataRow dtRwLoc = global::Folha.classes.utils.getLinhaTBL(dsEvFixoMat.Tables[0], "CODIG_EVENT", dtRw["CODIG_EVENT"].ToString());

                // Inserts only events missing from the employee's list, so running this twice adds
                // no duplicates.
                if (dtRwLoc == null)
                {
                    // A new EventFixo per event means each insert carries only this row's
                    // Matricula and CodEvent.
                    eventFixo = new EventFixo();
                    eventFixo.Matricula.Value = matric;
                    eventFixo.CodEvent.Value = dtRw["CODIG_EVENT"].ToString();
                    eventFixo.inserir();
                    eventFixo = null;
                }
            }
            dsAdEvFixo.Dispose();
            dsEvFixoMat.Dispose();

            // The second pass checks against the fixed events read before the first pass, so an
            // event inserted above is not seen here.
            dsAdEvFixo = getDsEvtos("2", codRPMCarg.ToString());

            foreach (DataRow dtRw in dsAdEvFixo.Tables[0].Rows)
            {
                DataRow dtRwLoc = global::Folha.classes.utils.getLinhaTBL(dsEvFixoMat.Tables[0], "CODIG_EVENT", dtRw["CODIG_EVENT"].ToString());

                // Deletes only events the employee already has. For example, if the employee has
                // events 10 and 20 and the group lists 20 as type "2", only 20 is removed.
                if (dtRwLoc != null)
                {
                    eventFixo = new EventFixo();
                    eventFixo.Matricula.Value = matric;
                    eventFixo.CodEvent.Value = dtRw["CODIG_EVENT"].ToString();
                    eventFixo.excluir();
                    eventFixo = null;
                }
            }

            dsAdEvFixo.Dispose();
        }

        /// <summary>
        /// habDesBtn
        /// </summary>
        private void habDesBtn(bool habilita)
        {
            // All four buttons are set together. When enabling, lisEvtos runs afterwards and turns
            // each Remover back off if its grid is empty.
            btnNovEvADD.Enabled = habilita;
            btnNovEvNaoADD.Enabled = habilita;
            btnDelEvADD.Enabled = habilita;
            btnDelEvNaoADD.Enabled = habilita;
        }

        /// <summary>
        /// edtCodRPMCg_Leave
        /// </summary>
        private void edtCodRPMCg_Leave(object sender, EventArgs e)
        {
            // Codes are compared as integers against the last code loaded, so leaving the field
            // unchanged does not reload the grids.
            if (comum.Funcoes.StrToInt(edtCodRPMCg.Text) == FUltRPMCarg) return;

            // The code is stored before the lookup. An unknown code is therefore not looked up
            // again until the text changes to another number.
            FUltRPMCarg = comum.Funcoes.StrToInt(edtCodRPMCg.Text);
            edtDescRPMCg.Text = "";
            btnListCarg.Enabled = false;

            // A code of zero or less clears the description, empties both grids and disables the
            // list and event buttons.
            if (FUltRPMCarg > 0)
            { 
                // The cargo list button is enabled for any positive code, whether or not the
                // lookup below finds it.
                btnListCarg.Enabled = true;
                RPMCargo rpm = new RPMCargo();
                // The key is given the raw text, while FUltRPMCarg holds its integer form.
                rpm.Chave.Value = edtCodRPMCg.Text;

                // A true result is taken as a match, and Nome is read from the filled object.
                if (rpm.setVlrObjChave())
                {
                    edtDescRPMCg.Text = rpm.Nome.Value.ToString();
                    // The buttons are enabled before the grids load, so lisEvtos can disable an
                    // empty grid's Remover.
                    habDesBtn(true);
                    lisEvtos("");
                }
                else
                {
                    // An unknown code empties both grids and disables the event buttons before the
                    // message is shown.
                    listEvtADD.Columns.Clear();
                    listEvtNaoADD.Columns.Clear();
                    habDesBtn(false);
                    Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Código não encontrado!");
                }

                rpm = null;
            }
            else
            {
                listEvtADD.Columns.Clear();
                listEvtNaoADD.Columns.Clear();
                habDesBtn(false);
            }
        }

        /// <summary>
        /// btnRPMCg_Click
        /// </summary>
        private void btnRPMCg_Click(object sender, EventArgs e)
        {            
            RPMCargo rpm = new RPMCargo();
            // Consultar runs with an empty filter. The chavNula check below decides whether a
            // record came back.
            rpm.Consultar("");

            if (!Componentes.SYRELIN.Bases.Funcao.chavNula(rpm))
            {
                // Resetting the last code makes the Leave handler reload even if the same code is
                // picked again.
                FUltRPMCarg = 0;
                edtCodRPMCg.Focus();
                edtCodRPMCg.Text = rpm.Chave.Value.ToString();
                // Setting Text does not raise Leave, so the handler is called directly to load the
                // chosen code.
                edtCodRPMCg_Leave(null, null);
            }

            rpm = null;
        }

        /// <summary>
        /// manutEvto
        /// </summary>
        private void manutEvto(int codEvto, String tipo, bool ehAdd)
        {
            // Tipo is not set before the lookup, so an add is skipped whenever a row for this
            // event and group is found. The found row keeps its own tipo.
            Event_RPMCg ev_CG = new Event_RPMCg();
            ev_CG.CodEvt.Value = codEvto.ToString();
            ev_CG.CodRPMCarg.Value = edtCodRPMCg.Text;
            // Looks up the row for this event and group. A true result means the pair already
            // exists.
            bool setou = ev_CG.setVlrObjChave();

            // Inserts only when adding and the row is absent. Deletes only when removing and the
            // row exists. Any other case does nothing.
            if ((!setou) && ehAdd)
            {
                ev_CG.CodEvt.Value = codEvto.ToString();
                ev_CG.CodRPMCarg.Value = edtCodRPMCg.Text;
                ev_CG.Tipo.Value = tipo;
                ev_CG.inserir();
            }
            else if ((setou) && (!ehAdd))
                ev_CG.excluir();

            ev_CG = null;
        }

        /// <summary>
        /// addEvto
        /// </summary>
        private void addEvto(String tipo)
        {
            // Option 1 picks one event type. Option 2 picks an internal event code and adds every
            // TIPO_EVENTO whose EVVIN_TIPEV matches it.
            frmOpcoes frmOp = new frmOpcoes();
            frmOp.rbOpcao_1.Text = "Incluir individualmente (Por código)";
            frmOp.rbOpcao_2.Text = "Em massa (Código de configuração interna do RPM)";
            
            // Cancel changes nothing and leaves the grid as it was.
            if (frmOp.ShowDialog() == DialogResult.OK)
            {
                // Becomes true only when a lookup returns a record, so the grid reloads only after
                // a possible change.
                bool atuaLst = false;

                if (frmOp.rbOpcao_1.Checked)
                { 
                    TipoEvento tpEvento = new TipoEvento();
                    tpEvento.Consultar("");

                    if (!Componentes.SYRELIN.Bases.Funcao.chavNula(tpEvento))
                    {
                        // The chosen key is parsed to int here, and manutEvto turns it back into
                        // text for the row key.
                        manutEvto(comum.Funcoes.StrToInt(tpEvento.Chave.Value.ToString()), tipo, true);
                        atuaLst = true;
                    }

                    tpEvento = null;
                }
                else
                {
                    RPMEvento rpmEv = new RPMEvento();
                    rpmEv.Consultar("");

                    if (!Componentes.SYRELIN.Bases.Funcao.chavNula(rpmEv))
                    {
                        // Set before the query, so the grid is refreshed even when no event type
                        // matches.
                        atuaLst = true;
                        // Each matching event type is added in turn. For example, internal code 7
                        // with three TIPO_EVENTO rows whose EVVIN_TIPEV is '7' calls manutEvto
                        // three times, and any pair that already exists for the group is skipped.
                        DataSet ds = global::Folha.classes.infoBD.ObjConexao.getDataSet("select CODIG_TIPEV from TIPO_EVENTO where EVVIN_TIPEV = '" + sqlTxt(rpmEv.Chave.Value.ToString()) + "'", ref global::Folha.classes.infoBD.Conn);
                        foreach (DataRow dtRw in ds.Tables[0].Rows)
                            manutEvto(comum.Funcoes.StrToInt(dtRw["CODIG_TIPEV"].ToString()), tipo, true);
                        ds.Dispose();
                    }

                    rpmEv = null;
                }

                if (atuaLst)
                    lisEvtos(tipo);
            }
            
            // The dialog is disposed only after its radio buttons have been read.
            frmOp.Dispose();
        }

        /// <summary>
        /// remEvto
        /// </summary>
        private void remEvto(String tipo)
        {
            DataGridView lstEvto = null;

            // Any tipo other than "1" maps to the second grid.
            if (tipo.Equals("1"))
                lstEvto = listEvtADD;
            else
                lstEvto = listEvtNaoADD;

            // Does nothing on an empty grid. The row removed is the current row, and MultiSelect
            // is off, so it is one at a time.
            if (lstEvto.Rows.Count > 0)
            {
                lstEvto.Focus();
                // The code is read before the question, so the row that is deleted is the one that
                // was current when the user chose Remover.
                String codEvtRem = lstEvto.CurrentRow.Cells["CODIG_EVENT"].Value.ToString();

                // Button2 makes No the default, so pressing Enter does not delete.
                if (MessageBox.Show("Deseja mesmo excluir o Evento: " +  lstEvto.CurrentRow.Cells["DESCR_TIPEV"].Value.ToString() + " da relação?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Passing false makes manutEvto delete the row if it exists. The reload that
                    // follows disables Remover if the grid is now empty.
                    manutEvto(comum.Funcoes.StrToInt(codEvtRem), tipo, false);
                    lisEvtos(tipo);
                }
            }
            
            lstEvto = null;
        }

        /// <summary>
        /// btnNovEvADD_Click
        /// </summary>
        private void btnNovEvADD_Click(object sender, EventArgs e)
        {
            // Tipo "1" targets the upper grid, the events added automatically.
            addEvto("1");
        }

        /// <summary>
        /// btnDelEvADD_Click
        /// </summary>
        private void btnDelEvADD_Click(object sender, EventArgs e)
        {
            // Removes the current row of the upper grid.
            remEvto("1");
        }

        /// <summary>
        /// btnNovEvNaoADD_Click
        /// </summary>
        private void btnNovEvNaoADD_Click(object sender, EventArgs e)
        {
            // Tipo "2" targets the lower grid, the events not allowed.
            addEvto("2");
        }

        /// <summary>
        /// btnDelEvNaoADD_Click
        /// </summary>
        private void btnDelEvNaoADD_Click(object sender, EventArgs e)
        {
            // Removes the current row of the lower grid.
            remEvto("2");
        }

        /// <summary>
        /// btnListCarg_Click
        /// </summary>
        private void btnListCarg_Click(object sender, EventArgs e)
        {
            // The code is converted to int and back so the query holds a number rather than the
            // typed text.
            DataSet dsCargos = global::Folha.classes.infoBD.ObjConexao.getDataSet("select CODIG_CARGO as CODIGO, DESCR_CARGO as DESCRICAO from CARGO where CODIG_RPMCG = '" + comum.Funcoes.StrToInt(edtCodRPMCg.Text).ToString() + "' order by DESCR_CARGO", ref global::Folha.classes.infoBD.Conn);
            // Shows the positions linked to the group, titled with the description loaded for the
            // current code.
            frmCargo.exbRelFunc(dsCargos.Tables[0], "Cargos vinculado a " + edtDescRPMCg.Text);
            dsCargos.Dispose();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form then releases its own controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadEvent_RPMCg));
            this.edtDescRPMCg = new System.Windows.Forms.TextBox();
            this.btnRPMCg = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCodRPMCg = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listEvtADD = new System.Windows.Forms.DataGridView();
            this.listEvtNaoADD = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.btnNovEvADD = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.btnNovEvNaoADD = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.btnDelEvADD = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.btnDelEvNaoADD = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.btnListCarg = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listEvtADD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listEvtNaoADD)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnListCarg);
            this.panel2.Location = new System.Drawing.Point(5, 511);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnListCarg, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDelEvNaoADD);
            this.panel1.Controls.Add(this.btnDelEvADD);
            this.panel1.Controls.Add(this.btnNovEvNaoADD);
            this.panel1.Controls.Add(this.btnNovEvADD);
            this.panel1.Controls.Add(this.listEvtNaoADD);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.listEvtADD);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCodRPMCg);
            this.panel1.Controls.Add(this.edtDescRPMCg);
            this.panel1.Controls.Add(this.btnRPMCg);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Size = new System.Drawing.Size(533, 499);
            // 
            // edtDescRPMCg
            // 
            this.edtDescRPMCg.Location = new System.Drawing.Point(95, 38);
            this.edtDescRPMCg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtDescRPMCg.Name = "edtDescRPMCg";
            this.edtDescRPMCg.ReadOnly = true;
            this.edtDescRPMCg.Size = new System.Drawing.Size(425, 27);
            this.edtDescRPMCg.TabIndex = 4;
            this.edtDescRPMCg.TabStop = false;
            // 
            // btnRPMCg
            // 
            this.btnRPMCg.CpoCodigo = null;
            this.btnRPMCg.CpoDescricao = null;
            this.btnRPMCg.Image = ((System.Drawing.Image)(resources.GetObject("btnRPMCg.Image")));
            this.btnRPMCg.IndxCpoCodRet = 0;
            this.btnRPMCg.IndxCpoDescRet = 0;
            this.btnRPMCg.Location = new System.Drawing.Point(274, 7);
            this.btnRPMCg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnRPMCg.Name = "btnRPMCg";
            this.btnRPMCg.ObjConsSimples = null;
            this.btnRPMCg.ObjConsulta = null;
            this.btnRPMCg.Objetos = null;
            this.btnRPMCg.Size = new System.Drawing.Size(29, 27);
            this.btnRPMCg.TabIndex = 117;
            this.btnRPMCg.TabStop = false;
            this.btnRPMCg.UseVisualStyleBackColor = true;
            this.btnRPMCg.WherCons = "";
            this.btnRPMCg.Click += new System.EventHandler(this.btnRPMCg_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(16, 14);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(264, 21);
            this.label9.TabIndex = 116;
            this.label9.Text = "Código interno/Grupo operacional:";
            // 
            // edtCodRPMCg
            // 
            this.edtCodRPMCg.Location = new System.Drawing.Point(20, 38);
            this.edtCodRPMCg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtCodRPMCg.Name = "edtCodRPMCg";
            this.edtCodRPMCg.Size = new System.Drawing.Size(76, 27);
            this.edtCodRPMCg.TabIndex = 3;
            this.edtCodRPMCg.TabStop = false;
            this.edtCodRPMCg.Leave += new System.EventHandler(this.edtCodRPMCg_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 71);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(411, 21);
            this.label1.TabIndex = 118;
            this.label1.Text = "Eventos que serão incluidos no fixo automaticamente:";
            // 
            // listEvtADD
            // 
            this.listEvtADD.AllowUserToAddRows = false;
            this.listEvtADD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listEvtADD.Location = new System.Drawing.Point(20, 96);
            this.listEvtADD.Margin = new System.Windows.Forms.Padding(4);
            this.listEvtADD.MultiSelect = false;
            this.listEvtADD.Name = "listEvtADD";
            this.listEvtADD.ReadOnly = true;
            this.listEvtADD.RowHeadersWidth = 25;
            this.listEvtADD.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listEvtADD.Size = new System.Drawing.Size(407, 181);
            this.listEvtADD.TabIndex = 119;
            // 
            // listEvtNaoADD
            // 
            this.listEvtNaoADD.AllowUserToAddRows = false;
            this.listEvtNaoADD.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listEvtNaoADD.Location = new System.Drawing.Point(20, 307);
            this.listEvtNaoADD.Margin = new System.Windows.Forms.Padding(4);
            this.listEvtNaoADD.MultiSelect = false;
            this.listEvtNaoADD.Name = "listEvtNaoADD";
            this.listEvtNaoADD.ReadOnly = true;
            this.listEvtNaoADD.RowHeadersWidth = 25;
            this.listEvtNaoADD.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listEvtNaoADD.Size = new System.Drawing.Size(407, 181);
            this.listEvtNaoADD.TabIndex = 121;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 282);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(423, 21);
            this.label2.TabIndex = 120;
            this.label2.Text = "Eventos que não serão permitidos aos cargos do grupo:";
            // 
            // btnNovEvADD
            // 
            this.btnNovEvADD.CpoCodigo = null;
            this.btnNovEvADD.CpoDescricao = null;
            this.btnNovEvADD.Image = ((System.Drawing.Image)(resources.GetObject("btnNovEvADD.Image")));
            this.btnNovEvADD.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNovEvADD.IndxCpoCodRet = 0;
            this.btnNovEvADD.IndxCpoDescRet = 0;
            this.btnNovEvADD.Location = new System.Drawing.Point(435, 220);
            this.btnNovEvADD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNovEvADD.Name = "btnNovEvADD";
            this.btnNovEvADD.ObjConsSimples = null;
            this.btnNovEvADD.ObjConsulta = null;
            this.btnNovEvADD.Objetos = null;
            this.btnNovEvADD.Size = new System.Drawing.Size(85, 27);
            this.btnNovEvADD.TabIndex = 122;
            this.btnNovEvADD.TabStop = false;
            this.btnNovEvADD.Text = "Incluir";
            this.btnNovEvADD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNovEvADD.UseVisualStyleBackColor = true;
            this.btnNovEvADD.WherCons = "";
            this.btnNovEvADD.Click += new System.EventHandler(this.btnNovEvADD_Click);
            // 
            // btnNovEvNaoADD
            // 
            this.btnNovEvNaoADD.CpoCodigo = null;
            this.btnNovEvNaoADD.CpoDescricao = null;
            this.btnNovEvNaoADD.Image = ((System.Drawing.Image)(resources.GetObject("btnNovEvNaoADD.Image")));
            this.btnNovEvNaoADD.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNovEvNaoADD.IndxCpoCodRet = 0;
            this.btnNovEvNaoADD.IndxCpoDescRet = 0;
            this.btnNovEvNaoADD.Location = new System.Drawing.Point(435, 430);
            this.btnNovEvNaoADD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNovEvNaoADD.Name = "btnNovEvNaoADD";
            this.btnNovEvNaoADD.ObjConsSimples = null;
            this.btnNovEvNaoADD.ObjConsulta = null;
            this.btnNovEvNaoADD.Objetos = null;
            this.btnNovEvNaoADD.Size = new System.Drawing.Size(85, 27);
            this.btnNovEvNaoADD.TabIndex = 123;
            this.btnNovEvNaoADD.TabStop = false;
            this.btnNovEvNaoADD.Text = "Incluir";
            this.btnNovEvNaoADD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNovEvNaoADD.UseVisualStyleBackColor = true;
            this.btnNovEvNaoADD.WherCons = "";
            this.btnNovEvNaoADD.Click += new System.EventHandler(this.btnNovEvNaoADD_Click);
            // 
            // btnDelEvADD
            // 
            this.btnDelEvADD.CpoCodigo = null;
            this.btnDelEvADD.CpoDescricao = null;
            this.btnDelEvADD.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelEvADD.IndxCpoCodRet = 0;
            this.btnDelEvADD.IndxCpoDescRet = 0;
            this.btnDelEvADD.Location = new System.Drawing.Point(435, 251);
            this.btnDelEvADD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDelEvADD.Name = "btnDelEvADD";
            this.btnDelEvADD.ObjConsSimples = null;
            this.btnDelEvADD.ObjConsulta = null;
            this.btnDelEvADD.Objetos = null;
            this.btnDelEvADD.Size = new System.Drawing.Size(85, 27);
            this.btnDelEvADD.TabIndex = 124;
            this.btnDelEvADD.TabStop = false;
            this.btnDelEvADD.Text = "Remover";
            this.btnDelEvADD.UseVisualStyleBackColor = true;
            this.btnDelEvADD.WherCons = "";
            this.btnDelEvADD.Click += new System.EventHandler(this.btnDelEvADD_Click);
            // 
            // btnDelEvNaoADD
            // 
            this.btnDelEvNaoADD.CpoCodigo = null;
            this.btnDelEvNaoADD.CpoDescricao = null;
            this.btnDelEvNaoADD.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelEvNaoADD.IndxCpoCodRet = 0;
            this.btnDelEvNaoADD.IndxCpoDescRet = 0;
            this.btnDelEvNaoADD.Location = new System.Drawing.Point(435, 462);
            this.btnDelEvNaoADD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDelEvNaoADD.Name = "btnDelEvNaoADD";
            this.btnDelEvNaoADD.ObjConsSimples = null;
            this.btnDelEvNaoADD.ObjConsulta = null;
            this.btnDelEvNaoADD.Objetos = null;
            this.btnDelEvNaoADD.Size = new System.Drawing.Size(85, 27);
            this.btnDelEvNaoADD.TabIndex = 125;
            this.btnDelEvNaoADD.TabStop = false;
            this.btnDelEvNaoADD.Text = "Remover";
            this.btnDelEvNaoADD.UseVisualStyleBackColor = true;
            this.btnDelEvNaoADD.WherCons = "";
            this.btnDelEvNaoADD.Click += new System.EventHandler(this.btnDelEvNaoADD_Click);
            // 
            // btnListCarg
            // 
            this.btnListCarg.CpoCodigo = null;
            this.btnListCarg.CpoDescricao = null;
            this.btnListCarg.Enabled = false;
            this.btnListCarg.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnListCarg.IndxCpoCodRet = 0;
            this.btnListCarg.IndxCpoDescRet = 0;
            this.btnListCarg.Location = new System.Drawing.Point(20, 4);
            this.btnListCarg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnListCarg.Name = "btnListCarg";
            this.btnListCarg.ObjConsSimples = null;
            this.btnListCarg.ObjConsulta = null;
            this.btnListCarg.Objetos = null;
            this.btnListCarg.Size = new System.Drawing.Size(170, 27);
            this.btnListCarg.TabIndex = 126;
            this.btnListCarg.TabStop = false;
            this.btnListCarg.Text = "Listar os cargos";
            this.btnListCarg.UseVisualStyleBackColor = true;
            this.btnListCarg.WherCons = "";
            this.btnListCarg.Click += new System.EventHandler(this.btnListCarg_Click);
            // 
            // frmCadEvent_RPMCg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 554);
            this.Name = "frmCadEvent_RPMCg";
            this.Text = "Configuração de Cod. Internos Cargos X Eventos";
            this.Shown += new System.EventHandler(this.frmCadEvent_RPMCg_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listEvtADD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listEvtNaoADD)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
