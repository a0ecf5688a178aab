/*
 * Lists the dependents whose CODIG_SERVI equals codServi and lets the user add, edit or delete
 * them through frmCadDepend, reloading the grid after each action. When btnOk carries an OK
 * caption the form instead acts as a picker: the button, double-click and Delete key just close
 * with DialogResult.OK. carrListDep runs the query, derives a readable kinship column, hides
 * internal columns and optionally positions on a given name.
 */
using System;
using System.Windows.Forms;
using Folha.classes;
using static Folha.classes.infoBD;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using System.Data;

namespace Folha.forms
{
	public partial class frmListDepend : frmDialogo {
        DataSet dsDep = new DataSet();
        bool altDepen = false;
        /// <summary>
        /// Set once in the Shown handler from btnOk's caption.
        /// </summary>
        bool FEhConsult = false;
        int codServi;
        /// <summary>
        /// Name to preselect after each load; empty skips positioning.
        /// </summary>
        string FNomDepPadr = "";

        /// <summary>
        /// Overwritten by every add, edit or delete, so it reflects only the last action.
        /// </summary>
        public bool AltDepen {
            get { return altDepen; }
            set { altDepen = value; }
        }

        public frmListDepend(int codServi, string nomDepPadr) {
            InitializeComponent();
            this.codServi = codServi;
            FNomDepPadr = nomDepPadr;
        }
        /*------------------------------------------
         *		carregar a grelha de Dependentes
         *-----------------------------------------*/
        private void carrListDep() {
            string strQuery = "select * from DEPENDENTE where CODIG_SERVI = '" +
                    (codServi).ToString() + "'";

            // Cleared before the DataSet is replaced by the new query result.
            dsDep.Tables.Clear();
            dsDep = ObjConexao.getDataSet(strQuery, ref Conn);
            // Derived column: PAREN_DEPEN "1" gives FILHO(A), "2" gives ESPOSO(A), any other
            // value, including empty, gives OUTROS.
            dsDep.Tables[0].Columns.Add("DESCR_PAREN");

            foreach (DataRow dr in dsDep.Tables[0].Rows) {
                if (dr["PAREN_DEPEN"].ToString().Equals("1"))
                    dr["DESCR_PAREN"] = "FILHO(A)";
                else if (dr["PAREN_DEPEN"].ToString().Equals("2"))
                    dr["DESCR_PAREN"] = "ESPOSO(A)";
                else
                    dr["DESCR_PAREN"] = "OUTROS";
            }

            listDepent.DataSource = dsDep.Tables[0];
            // Each column named here must exist in the DEPENDENTE result, or the lookup fails.
            listDepent.Columns["CODIG_DEPEN"].Visible = false;
            listDepent.Columns["CODIG_SERVI"].Visible = false;
            listDepent.Columns["PAREN_DEPEN"].Visible = false;
            listDepent.Columns["DEFIC_DEPEN"].Visible = false;
            listDepent.Columns["UNIVE_DEPEN"].Visible = false;
            listDepent.Columns["DEPEN_IRRF"].Visible = false;
            listDepent.Columns["DEPEN_SALFA"].Visible = false;
            listDepent.Columns["CPF_DEPEN"].Visible = false;
            listDepent.Columns["SEXO_DEPEN"].Visible = false;
            listDepent.Columns["CHAVE_ANTER"].Visible = false;
            listDepent.Columns["TIPO_ESOCI"].Visible = false;

            listDepent.Columns["NOMES_DEPEN"].HeaderText = "NOME";
            listDepent.Columns["NOMES_DEPEN"].Width = 248;
            listDepent.Columns["NASCI_DEPEN"].HeaderText = "DT.NASC.";
            listDepent.Columns["NASCI_DEPEN"].Width = 80;
            listDepent.Columns["NASCI_DEPEN"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listDepent.Columns["DESCR_PAREN"].HeaderText = "PARENTESCO";
            listDepent.Columns["DESCR_PAREN"].Width = 100;

            // Edit and delete stay disabled on an empty list, so their handlers never run without
            // a current row.
            btnAltDep.Enabled = listDepent.Rows.Count > 0;
            btnOk.Enabled = listDepent.Rows.Count > 0;

            if (!FNomDepPadr.Equals(""))
                utils.posDGV(listDepent, "NOMES_DEPEN", FNomDepPadr);
        }
        /*------------------------------------------
         *		Eventos
         *-----------------------------------------*/
        void FrmListDependShown(object sender, System.EventArgs e) {
			carrListDep();
            // Computed after loading; OK or &OK in any case selects picker mode, while the
            // designed caption &Excluir Atual keeps delete mode.
            FEhConsult = (btnOk.Text.ToUpper().Equals("OK") || btnOk.Text.ToUpper().Equals("&OK"));
        }

        void BtnNovDepentClick(object sender, System.EventArgs e) {
            // A new record tied to this codServi, opened in insert mode.
            Dependente dep = new Dependente();
            dep.ChavServi.Value = codServi;

            frmCadDepend frmDep = new frmCadDepend(codServi);

            frmDep.Objeto = dep;
            frmDep.TpAbert = ShowFormCad.tpInserir;
            frmDep.ShowDialog();

            altDepen = (frmDep.HouvAlter);
            frmDep.Dispose();

            dep = null;
			carrListDep();
        }

        void BtnAltDepClick(object sender, System.EventArgs e) {
			listDepent.Focus();
			
			// The key is read before the reload so the edited row can be reselected after
			// carrListDep rebuilds the grid.
			string cod = listDepent.CurrentRow.Cells["CODIG_DEPEN"].Value.ToString();
            SYRELINClassBD dep = new Dependente();
			// Copies the current row's values into dep before it is handed to the edit form.
			utils.setVlrObj_DataGridView(listDepent, ref dep);
			
			frmCadDepend frmDep = new frmCadDepend(codServi);
            frmDep.Objeto = dep;
            frmDep.TpAbert = ShowFormCad.tpAlterar;
            frmDep.ShowDialog();

            altDepen = (frmDep.HouvAlter);
            frmDep.Dispose();

            dep = null;
			carrListDep();
			utils.posDGV(listDepent, "CODIG_DEPEN", cod);
        }

        void BtnOkClick(object sender, System.EventArgs e) {
			listDepent.Focus();
            // In picker mode the chosen row stays current in the public listDepent for the caller
            // to read.
            if (FEhConsult) {
                DialogResult = DialogResult.OK;
                Close();
            } else {
                SYRELINClassBD dep = new Dependente();

                // Requires frmLogin.Autoriza to pass before asking for confirmation; the question
                // defaults to No.
                if (frmLogin.Autoriza(dep, 4))

                    if (MessageBox.Show("Deseja mesmo excluir o Dependente?", "SYRELIN Soluções",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {

                        // A non-empty CODIG_DEPEN in PENSAO_DEP blocks the deletion, and the
                        // message explains that the link must be removed first.
                        string w = "select CODIG_DEPEN from PENSAO_DEP where CODIG_DEPEN = " +
                                listDepent.CurrentRow.Cells["CODIG_DEPEN"].Value;
                        DataSet ds = ObjConexao.getDataSet(w, ref Conn);

                        bool ehPensao = false;

                        if (ds.Tables[0].Rows.Count > 0)
                            if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                                ehPensao = true;

                        ds.Dispose();

                        if (ehPensao)
                            Funcao.msgErroSimpl("Esse dependente está vinculado a uma Pensão Alimentícia para ser utilizado na cédula C ou ESocial." +
                                " Dessa forma, para efetuação a exclusão, será necessário remover essa associação nos Eventos Fixos/Destinar evento.");
                        else {
                            // Loads the current row into dep so excluir acts on that dependent.
                            utils.setVlrObj_DataGridView(listDepent, ref dep);
                            altDepen = dep.excluir();
                            carrListDep();
                        }
                    }

                dep = null;
            }
        }

        /// <summary>
        /// Double-click confirms the choice in picker mode, otherwise it opens the current row for
        /// editing.
        /// </summary>
        private void listDepent_DoubleClick(object sender, EventArgs e) {
            if (FEhConsult)
                BtnOkClick(null, null);
            else if (listDepent.Rows.Count > 0)
                BtnAltDepClick(null, null);
        }

        /// <summary>
        /// Insert adds, Enter edits and Delete deletes (or confirms in picker mode). The row-count
        /// checks keep Enter and Delete from running on an empty list.
        /// </summary>
        private void frmListDepend_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Insert:
                    BtnNovDepentClick(null, null);
                    break;
                case Keys.Return:
                    if (listDepent.Rows.Count > 0)
                        BtnAltDepClick(null, null);
                    break;
                case Keys.Delete:
                    if (listDepent.Rows.Count > 0)
                        BtnOkClick(null, null);
                    break;
                default:
                    break;
            }
        }
    }
}
