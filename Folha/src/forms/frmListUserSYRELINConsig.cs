/*
 * Manages users held in a remote Access file and the conventions linked to each of them. The form
 * reads USUARIO and USUAR_CONVENIO through auxFolWeb, and reads the local CONVENIADO list through
 * infoBD. It binds users to one grid and conventions to a checkbox grid. FDsUsuarConv is the
 * baseline: assocUserConv turns it into ticks for the selected user, and btnSincConv_Click
 * compares the ticks against it to build insert and delete statements. The Shown handler must run
 * first, since it sets FNomFinalAcess, loads the baseline and fills the conventions grid that
 * later calls read.
 */
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmListUserSYRELINConsig : frmDialogo
    {
        /// <summary>
        /// Last result of the USUARIO query, replaced on every carrListUser call; null when the
        /// fetch returned nothing, which disables the edit buttons' data path.
        /// </summary>
        private DataSet FDsUsuar = null;
        /// <summary>
        /// Snapshot of USUAR_CONVENIO used to decide ticks and sync statements; it is reloaded only
        /// after a sync in which at least one statement succeeded.
        /// </summary>
        private DataSet FDsUsuarConv = null;
        /// <summary>
        /// Access file name built in the Shown handler from the company's main CNPJ; every remote
        /// query and command in this form passes it.
        /// </summary>
        private string FNomFinalAcess = "";

        public frmListUserSYRELINConsig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets each convention row's OPC cell to true when the snapshot holds the pair (chavUsuar,
        /// that row's CODIG_CONVE), else false. Example: snapshot rows (7,12) and (8,15), chavUsuar
        /// "7" → only the row with code 12 is ticked. Any ticks not yet synchronized are
        /// overwritten.
        /// </summary>
        private void assocUserConv(string chavUsuar)
        {
            // Without a snapshot the grid's ticks are left as they are.
            if (FDsUsuarConv == null) return;
            if (FDsUsuarConv.Tables.Count == 0) return;
            DataRow linhaLoc;
            for (int i = 0; i < this.listConvUser.Rows.Count; i++)
            {
                linhaLoc = utils.getLinhaTBL(FDsUsuarConv.Tables[0], "CODIG_USUAR", "CODIG_CONVE", chavUsuar, this.listConvUser.Rows[i].Cells["CODIG_CONVE"].Value.ToString());
                if (linhaLoc == null)
                    this.listConvUser.Rows[i].Cells["OPC"].Value = false;
                else
                    this.listConvUser.Rows[i].Cells["OPC"].Value = true;

            }
        }
        /// <summary>
        /// Reloads the user grid from the server; userAtual is a CODIG_USUAR to reselect, or "" to
        /// tick conventions for the first row.
        /// </summary>
        private void carrListUser(string userAtual)
        {
            this.FDsUsuar = auxFolWeb.getDSAcess("Aguarde, buscando os usuarios", this.FNomFinalAcess,
                                                 "select * from USUARIO", auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            if (this.FDsUsuar == null)
                Funcao.msgErroSimpl("Base de usuários Web Inválida!");
            else
            {
                if (this.FDsUsuar.Tables.Count > 0)
                {
                    // The grid binds to the table returned by utils.getDsDecr rather than to
                    // FDsUsuar itself.
                    this.listUsers.DataSource = utils.getDsDecr(this.FDsUsuar, false).Tables[0];
                    // All columns are hidden first so only the three below show; hidden columns
                    // such as SENHA_USUAR stay readable from the cells, which btnAltUsuar_Click
                    // relies on.
                    for (int k = 0; k < this.listUsers.Columns.Count; k++)
                        this.listUsers.Columns[k].Visible = false;
                    this.listUsers.Columns["DESCR_USUAR"].Visible = true;
                    this.listUsers.Columns["DESCR_USUAR"].HeaderText = "Nome do usuário";
                    this.listUsers.Columns["DESCR_USUAR"].Width = 200;
                    this.listUsers.Columns["DESCR_INSTI"].Visible = true;
                    this.listUsers.Columns["DESCR_INSTI"].HeaderText = "Instituição financeira";
                    this.listUsers.Columns["DESCR_INSTI"].Width = 200;
                    this.listUsers.Columns["LOGIN_USUAR"].Visible = true;
                    this.listUsers.Columns["LOGIN_USUAR"].HeaderText = "Login";
                    this.listUsers.Columns["LOGIN_USUAR"].Width = 100;
                    // Places the login column just before the name column.
                    this.listUsers.Columns["LOGIN_USUAR"].DisplayIndex = this.listUsers.Columns["DESCR_USUAR"].DisplayIndex-1;
                                       
                    if (userAtual != "")
                    {
                        // Reselects the row whose CODIG_USUAR matches, then refreshes the ticks
                        // for that user.
                        utils.posDGV(this.listUsers, "CODIG_USUAR", userAtual);                        
                        assocUserConv(userAtual);
                    }
                    else
                    {
                        this.listUsers.Focus();
                        // With no rows there is no user to tick conventions for, so the grid keeps
                        // its previous ticks.
                        if (this.listUsers.Rows.Count > 0)
                            assocUserConv(this.listUsers.Rows[0].Cells["CODIG_USUAR"].Value.ToString());
                    }

                }
                // These depend on a table being returned with at least one row.
                this.btnAltUsuar.Enabled = this.FDsUsuar.Tables.Count > 0 && this.FDsUsuar.Tables[0].Rows.Count > 0;
                this.btnExcUsuar.Enabled = this.FDsUsuar.Tables.Count > 0 && this.FDsUsuar.Tables[0].Rows.Count > 0;
                this.listConvUser.Enabled = this.FDsUsuar.Tables.Count > 0 && this.FDsUsuar.Tables[0].Rows.Count > 0;
            }
        }

        /// <summary>
        /// Order matters here: the file name must exist before any remote call, and both the
        /// snapshot and the conventions grid must be ready before carrListUser calls assocUserConv.
        /// </summary>
        private void frmListUserSYRELINConsig_Shown(object sender, EventArgs e)
        {
            this.FNomFinalAcess = Empresa.CnpjPrinc +@"\"+ "SYRELINConsig.mdb";
            FDsUsuarConv = auxFolWeb.getDSAcess("Aguarde, buscando os usuarios", this.FNomFinalAcess,
                                                 "select * from USUAR_CONVENIO", auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            // Only conventions with TIPO_CONVE '1' are offered; the added OPC column starts as
            // DBNull in every row, which is why the handlers compare its text with "".
            DataSet DSConv = infoBD.ObjConexao.getDataSet("select CODIG_CONVE, DESCR_CONVE from CONVENIADO where TIPO_CONVE = '1' order by DESCR_CONVE, CODIG_CONVE", ref infoBD.Conn);
            DSConv.Tables[0].Columns.Add("OPC", typeof(System.Boolean));
            this.listConvUser.DataSource = DSConv.Tables[0];
            this.listConvUser.Columns[0].HeaderText = "COD";
            this.listConvUser.Columns[0].Width = 40;
            this.listConvUser.Columns[1].HeaderText = "DESCRIÇÃO";
            this.listConvUser.Columns[1].Width = 300;
            // Columns are addressed by index: 0 code, 1 description, 2 the OPC checkbox, shown
            // first as a narrow unlabeled column.
            this.listConvUser.Columns[2].DisplayIndex = 0;
            this.listConvUser.Columns[2].Width = 30;
            this.listConvUser.Columns[2].HeaderText = "";
            // Only the local reference is dropped; the grid keeps the bound table.
            DSConv = null;

            this.carrListUser("");
            // carrListUser may already have shown its own message when the user fetch failed, so
            // two messages can appear.
            if (this.FDsUsuar == null || this.FDsUsuarConv == null)
            {
                Funcao.msgErroSimpl("Erro ao tentar buscar os dados na WEB!!!");
            }
        }

        private void listConvUser_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (sender == null) return;
            // The last column in the collection is OPC (added last), even though it is displayed
            // first, so only checkbox clicks toggle.
            if (e.ColumnIndex == this.listConvUser.ColumnCount - 1)
            {
                this.btnSincConv.Enabled = true;
                bool val = false;
                // DBNull converts to "", so a cell never set counts as unticked.
                if (this.listConvUser.CurrentRow.Cells["OPC"].Value.ToString() != "")
                    val = (bool)this.listConvUser.CurrentRow.Cells["OPC"].Value;
                if (val)
                {
                    this.listConvUser.CurrentRow.Cells["OPC"].Value = false;
                    // After unticking, the selection moves to the first row still ticked whose
                    // code parses above 0. Example: codes 3 and 5 ticked, 5 unticked → current row
                    // becomes code 3.
                    int ccCod = 0;
                    for (int i = 0; i < this.listConvUser.RowCount; i++)
                        if (this.listConvUser.Rows[i].Cells["OPC"].Value.ToString() != "")
                            if ((bool)this.listConvUser.Rows[i].Cells["OPC"].Value)
                            {
                                ccCod = Funcoes.StrToIntDef(this.listConvUser.Rows[i].Cells[0].Value.ToString(), 0);
                                break;
                            }
                    if (ccCod>0)
                        utils.posDGV(this.listConvUser, 0, ccCod.ToString());
                }
                else
                {
                    this.listConvUser.CurrentRow.Cells["OPC"].Value = true;
                    this.listConvUser.Focus();
                }
            }
        }

        private void btnNovUsuar_Click(object sender, EventArgs e)
        {
            // Code 0 opens the registration form for a new user; the list reloads only if that
            // form reports a change.
            frmCadUserSYRELINConsig frmUserCons = new frmCadUserSYRELINConsig(0);
            frmUserCons.ShowDialog();
            if (frmUserCons.HouvAlter)
                carrListUser("");            
            frmUserCons.Dispose();
        }

        private void btnAltUsuar_Click(object sender, EventArgs e)
        {
            this.listUsers.Focus();
            string codU = this.listUsers.CurrentRow.Cells["CODIG_USUAR"].Value.ToString();
            // Existing values, including the password from the hidden SENHA_USUAR column in both
            // password boxes, are copied into the edit form before it opens.
            frmCadUserSYRELINConsig frmCadUser = new frmCadUserSYRELINConsig(Funcoes.StrToIntDef(codU, 0));
            frmCadUser.edtDescInstFinan.Text = this.listUsers.CurrentRow.Cells["DESCR_INSTI"].Value.ToString();
            frmCadUser.edtDescUsuar.Text = this.listUsers.CurrentRow.Cells["DESCR_USUAR"].Value.ToString();
            frmCadUser.edtLogin.Text = this.listUsers.CurrentRow.Cells["LOGIN_USUAR"].Value.ToString();
            frmCadUser.edtSenha1.Text = this.listUsers.CurrentRow.Cells["SENHA_USUAR"].Value.ToString();
            frmCadUser.edtSenha2.Text = this.listUsers.CurrentRow.Cells["SENHA_USUAR"].Value.ToString();
            frmCadUser.ShowDialog();
            if (frmCadUser.HouvAlter)
            {
                // Reloading with codU keeps the edited user selected and its ticks shown.
                carrListUser(codU);
                utils.posDGV(this.listUsers, "CODIG_USUAR", codU);
            }
            frmCadUser.Dispose();
        }

        private void btnExcUsuar_Click(object sender, EventArgs e)
        {
            this.listUsers.Focus();
            string codU = this.listUsers.CurrentRow.Cells["CODIG_USUAR"].Value.ToString();
            //montando o comando SQL de validacao do usuario
            string comSQL = "select count(CHAVE_CONTRA) as QTDE from CONTRATOS where CODIG_USUAR = " + Funcoes.StrToIntDef(codU, 0).ToString();
            // A user is deletable only when this count query returns a row with QTDE at or below
            // 0.
            DataSet dsTemp = auxFolWeb.getDSAcess("Aguarde, validando usuário...", this.FNomFinalAcess, comSQL, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            bool excOK = false;
            if (dsTemp != null && dsTemp.Tables.Count > 0)
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    if (Funcoes.StrToIntDef(dsTemp.Tables[0].Rows[0]["QTDE"].ToString(), 0) <= 0)
                        excOK = true;
                    else
                        Funcao.msgErroSimpl("Esse usuário não pode ser excluido pois tem " + dsTemp.Tables[0].Rows[0]["QTDE"].ToString() + 
                                            " contrato(s) efetuado(s)!!!");
                }
            if (dsTemp != null)
                dsTemp.Dispose();
            // A failed or empty count query ends here without any message.
            if (!excOK) return;

            // The default button is No, so pressing Enter does not delete.
            if (System.Windows.Forms.MessageBox.Show("Deseja mesmo excluir o usuário selecionado?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Associations are removed before the user, and the user row is deleted only if
                // this first statement succeeds.
                comSQL = "delete from USUAR_CONVENIO where CODIG_USUAR = " + Funcoes.StrToIntDef(codU, 0).ToString();
                bool excOK1 = auxFolWeb.execSQL(this.FNomFinalAcess, comSQL, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
                if (excOK1)
                {
                    comSQL = "delete from USUARIO where CODIG_USUAR = " + Funcoes.StrToIntDef(codU, 0).ToString();
                    excOK1 = auxFolWeb.execSQL(this.FNomFinalAcess, comSQL, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
                }
                if (excOK1)
                    carrListUser("");
                else
                    Funcao.msgErroSimpl("A exclusão não ocorreu!!!");

            }
        }

        /// <summary>
        /// For each convention row, a tick with no matching snapshot pair yields an insert, and no
        /// tick with a matching pair yields a delete; otherwise nothing is sent. Example: snapshot
        /// (7,12), user 7 ticks 15 and unticks 12 → insert (7,15) and delete (7,12). Statements run
        /// one by one and stop at nothing.
        /// </summary>
        private void btnSincConv_Click(object sender, EventArgs e)
        {
            this.listUsers.Focus();
            if (FDsUsuarConv == null)
            {
                Funcao.msgErroSimpl("Erro ao tentar buscar os dados na WEB!!!");
                return;
            }
            // The button stays disabled after a run in which any statement succeeded, and is
            // re-enabled only when none did.
            this.btnSincConv.Enabled = false;
            string codU = this.listUsers.CurrentRow.Cells["CODIG_USUAR"].Value.ToString();
            DataRow linhaLoc;
            bool wPL = false;
            bool excOK = false;
            string comSQL = "";
            for (int i = 0; i < this.listConvUser.Rows.Count; i++)
            {
                wPL = false;
                comSQL = "";
                if (this.listConvUser.Rows[i].Cells["OPC"].Value.ToString() != "")
                    wPL = (bool)this.listConvUser.Rows[i].Cells["OPC"].Value;
                if (wPL)
                {
                    if (FDsUsuarConv.Tables.Count == 0)
                        linhaLoc = null;
                    else
                        linhaLoc = utils.getLinhaTBL(FDsUsuarConv.Tables[0], "CODIG_USUAR", "CODIG_CONVE", codU, this.listConvUser.Rows[i].Cells["CODIG_CONVE"].Value.ToString());
                    if (linhaLoc == null)
                        comSQL = "insert into USUAR_CONVENIO (CODIG_USUAR, CODIG_CONVE) values (" + Funcoes.StrToIntDef(codU, 0).ToString() + ", " + Funcoes.StrToIntDef(this.listConvUser.Rows[i].Cells["CODIG_CONVE"].Value.ToString(), 0).ToString() + ")";
                }
                else
                {
                    if (FDsUsuarConv.Tables.Count == 0)
                        linhaLoc = null;
                    else
                        linhaLoc = utils.getLinhaTBL(FDsUsuarConv.Tables[0], "CODIG_USUAR", "CODIG_CONVE", codU, this.listConvUser.Rows[i].Cells["CODIG_CONVE"].Value.ToString());
                    if (linhaLoc != null)
                        comSQL = "delete from USUAR_CONVENIO where CODIG_USUAR = " + Funcoes.StrToIntDef(codU, 0).ToString() + " and CODIG_CONVE = " + Funcoes.StrToIntDef(this.listConvUser.Rows[i].Cells["CODIG_CONVE"].Value.ToString(), 0).ToString();
                }
                if (!comSQL.Equals(""))
                    if (auxFolWeb.execSQL(this.FNomFinalAcess, comSQL, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc)))
                        excOK = true;
            }
            if (excOK)
            {
                // The snapshot is reloaded so later ticks and sync comparisons reflect what the
                // server now holds.
                this.FDsUsuarConv.Dispose();
                FDsUsuarConv = auxFolWeb.getDSAcess("Aguarde, buscando os usuarios", this.FNomFinalAcess,
                                                 "select * from USUAR_CONVENIO", auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
                assocUserConv(codU);

            }
            else
                this.btnSincConv.Enabled = true;
        }

        private void listUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking any user cell retakes the ticks from the snapshot, which discards
            // unsynchronized changes for the previous user.
            assocUserConv(this.listUsers.CurrentRow.Cells["CODIG_USUAR"].Value.ToString());
        }
    }
}
