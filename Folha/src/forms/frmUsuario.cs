/*
 * Loads all users into a grid sorted by name, with names and levels decrypted, and shows the
 * selected user in the editing fields. At Shown, the menu checklist is filled from the main form's
 * menu tree. Saving checks the fields, inserts or updates the user, then rewrites its menu rows
 * and reloads the grid at that user. To rewrite them, it deletes every cached USUAR_MENU row for
 * the user's encrypted code and inserts one row per checked item. FCodAtual holds the code being
 * edited (0 for a new user), and FNivMax, computed once at Shown, caps both the level choices and
 * which users may be edited.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the system users (table USUARIO) and of the menus each one may use
    /// (USUAR_MENU, read by frmPrincipal.confPess for users below level 5). Name and level are
    /// stored with Funcao.getEncript, the password with Funcao.encripSenha, as frmLogin reads them.
    /// With codUsuarLog = -1 (empty base) it registers the first user, the administrator.
    /// </summary>
    public partial class frmUsuario : frmDialogo
    {
        /// <summary>
        /// Name is the menu control's name, which is what gets stored; Texto is its path, which
        /// ToString hands to the checked list for display.
        /// </summary>
        private class ItemMenu
        {
            public string Nome;
            public string Texto;
            public override string ToString() { return Texto; }
        }

        /// <summary>
        /// Highest level offered; cbNivel lists levels 1..FNivMax, so combo index i stands for
        /// level i+1.
        /// </summary>
        private const byte NIVEL_MAX = 6;
        /// <summary>
        /// -1 means first-user mode on an empty base; otherwise the logged user's code, used to
        /// position the grid at start and to refuse deleting oneself.
        /// </summary>
        private int FCodUsuarLog;
        /// <summary>
        /// Replaced by getNivMax in Shown; carrUsuar disables editing for users whose level is
        /// above it.
        /// </summary>
        private byte FNivMax = NIVEL_MAX;
        /// <summary>
        /// 0 marks a new record: btnOk inserts, a blank password is refused, and Excluir stays
        /// disabled.
        /// </summary>
        private int FCodAtual = 0;
        /// <summary>
        /// Copy of USUAR_MENU taken on each carrListUser; null when the query returns no table, in
        /// which case no menu is marked and excMenus deletes nothing.
        /// </summary>
        private DataTable FTblMenus = null;

        public frmUsuario(int codUsuarLog)
        {
            InitializeComponent();
            FCodUsuarLog = codUsuarLog;
        }

        /// <summary>
        /// A user may register users of his own level or lower; when a supervisor authorised the
        /// opening (frmLogin.Autoriza sets AdmLog), the supervisor's level counts.
        /// </summary>
        private byte getNivMax()
        {
            // First-user mode has no logged user, so the top level is allowed.
            if (FCodUsuarLog == -1) return NIVEL_MAX;
            byte niv = infoBD.ObjConexao.NivUsuar;
            // Only a supervisor other than the logged user counts, and only if his record loads;
            // otherwise the logged user's own level stands.
            if (infoBD.ObjConexao.AdmLog > 0 && infoBD.ObjConexao.AdmLog != infoBD.ObjConexao.UsuarLog)
            {
                Usuario aut = new Usuario();
                aut.Chave.Value = infoBD.ObjConexao.AdmLog;
                if (aut.setVlrObjChave())
                {
                    byte nivAut = frmLogin.getNivel(aut);
                    if (nivAut > niv) niv = nivAut;
                }
            }
            // For example, a level of 9 read from the base becomes 6, so the combo never offers
            // more than NIVEL_MAX entries.
            if (niv > NIVEL_MAX) niv = NIVEL_MAX;
            return niv;
        }

        /// <summary>
        /// Walks the menu tree recursively, extending the path at each submenu. A leaf is added
        /// only below some parent, so top-level items without a dropdown are skipped. Non-menu
        /// items such as separators are ignored. For example, "&amp;Cadastros" then "&amp;Usuários"
        /// becomes "Cadastros &gt; Usuários".
        /// </summary>
        private void addItensMenu(ToolStripItemCollection itens, string caminho)
        {
            foreach (ToolStripItem item in itens)
            {
                if (!(item is ToolStripMenuItem)) continue;
                string texto = (caminho.Equals("") ? "" : caminho + " > ") + item.Text.Replace("&", "");
                if (((ToolStripMenuItem)item).HasDropDownItems)
                    addItensMenu(((ToolStripMenuItem)item).DropDownItems, texto);
                else if (!caminho.Equals(""))
                {
                    ItemMenu im = new ItemMenu();
                    im.Nome = item.Name;
                    im.Texto = texto;
                    clbMenus.Items.Add(im);
                }
            }
        }

        /// <summary>
        /// A blank code becomes 0, and any ATIVO value other than "N" shows as "S". codPos 0 skips
        /// positioning. If the code isn't found, the first row by name is loaded, and with no rows
        /// a blank new record is prepared.
        /// </summary>
        private void carrListUser(int codPos)
        {
            DataSet ds = infoBD.ObjConexao.getDataSet("select CODIG_USUAR, NOMES_USUAR, NIVEL_USUAR, ATIVO_USUAR from USUARIO", ref infoBD.Conn);
            DataTable tbl = new DataTable();
            tbl.Columns.Add("CODIG_USUAR", typeof(int));
            tbl.Columns.Add("NOME", typeof(string));
            tbl.Columns.Add("NIVEL", typeof(string));
            tbl.Columns.Add("ATIVO", typeof(string));
            if (ds.Tables.Count > 0)
                foreach (DataRow rw in ds.Tables[0].Rows)
                    tbl.Rows.Add(comum.Funcoes.StrToIntDef(rw["CODIG_USUAR"].ToString(), 0),
                                 Funcao.getDecript(rw["NOMES_USUAR"].ToString()),
                                 Funcao.getDecript(rw["NIVEL_USUAR"].ToString()),
                                 rw["ATIVO_USUAR"].ToString().Equals("N") ? "N" : "S");
            ds.Dispose();
            tbl.DefaultView.Sort = "NOME";
            // Detached while rebinding so the binding's own selection changes don't load users
            // before the columns are set up.
            listUsers.SelectionChanged -= listUsers_SelectionChanged;
            listUsers.DataSource = tbl.DefaultView;
            listUsers.Columns["CODIG_USUAR"].Visible = false;
            listUsers.Columns["NOME"].HeaderText = "Usuário";
            listUsers.Columns["NOME"].Width = 150;
            listUsers.Columns["NIVEL"].HeaderText = "Nível";
            listUsers.Columns["NIVEL"].Width = 45;
            listUsers.Columns["ATIVO"].HeaderText = "Ativo";
            listUsers.Columns["ATIVO"].Width = 45;
            listUsers.SelectionChanged += listUsers_SelectionChanged;

            ds = infoBD.ObjConexao.getDataSet("select * from USUAR_MENU", ref infoBD.Conn);
            FTblMenus = ds.Tables.Count > 0 ? ds.Tables[0] : null;

            if (codPos > 0 && utils.posDGV(listUsers, "CODIG_USUAR", codPos.ToString()))
                carrUsuar(codPos);
            else if (listUsers.Rows.Count > 0)
            {
                listUsers.CurrentCell = listUsers.Rows[0].Cells["NOME"];
                carrUsuar(comum.Funcoes.StrToIntDef(listUsers.Rows[0].Cells["CODIG_USUAR"].Value.ToString(), 0));
            }
            else novoUsuar();
        }

        private void novoUsuar()
        {
            FCodAtual = 0;
            lblCodigo.Text = "(novo)";
            edtNome.Text = "";
            edtSenha1.Text = "";
            edtSenha2.Text = "";
            // New users default to the highest level this operator may grant.
            cbNivel.SelectedIndex = cbNivel.Items.Count - 1;
            chkAtivo.Checked = true;
            chkBloqAlter.Checked = false;
            for (int i = 0; i < clbMenus.Items.Count; i++)
                clbMenus.SetItemChecked(i, false);
            habEdicao(true);
            edtNome.Focus();
        }

        private void habEdicao(bool hab)
        {
            edtNome.Enabled = hab;
            edtSenha1.Enabled = hab;
            edtSenha2.Enabled = hab;
            cbNivel.Enabled = hab;
            chkAtivo.Enabled = hab;
            chkBloqAlter.Enabled = hab;
            clbMenus.Enabled = hab;
            btnOk.Enabled = hab;
            // Delete needs both edit rights and an existing record.
            btnExcluir.Enabled = hab && FCodAtual > 0;
        }

        private void carrUsuar(int cod)
        {
            Usuario usu = new Usuario();
            usu.Chave.Value = cod;
            // A code that can't be read, such as 0 from an empty grid cell, falls back to a blank
            // new record.
            if (!usu.setVlrObjChave())
            {
                novoUsuar();
                return;
            }
            FCodAtual = cod;
            lblCodigo.Text = cod.ToString();
            edtNome.Text = Funcao.getDecript(usu.Nome.Value.ToString());
            edtSenha1.Text = "";
            edtSenha2.Text = "";
            byte niv = frmLogin.getNivel(usu);
            // Level 3 selects index 2; a level outside 1..Items.Count leaves no selection, which
            // btnOk refuses until one is chosen.
            cbNivel.SelectedIndex = niv >= 1 && niv <= cbNivel.Items.Count ? niv - 1 : -1;
            chkAtivo.Checked = !usu.Ativo.Value.ToString().Equals("N");
            chkBloqAlter.Checked = usu.BloqAlter.Value.ToString().Equals("S");
            // Menu rows are keyed by the encrypted code and the encrypted, accent-free menu name,
            // built here exactly as btnOk writes them.
            string codEncr = Funcao.getEncript(cod.ToString());
            for (int i = 0; i < clbMenus.Items.Count; i++)
            {
                bool marc = false;
                if (FTblMenus != null)
                    marc = utils.getLinhaTBL(FTblMenus, "CODIG_USUAR", "MENU_USUAR", codEncr,
                        Funcao.getEncript(Funcao.RemoveAcento(((ItemMenu)clbMenus.Items[i]).Nome))) != null;
                clbMenus.SetItemChecked(i, marc);
            }
            // Users above the level of who is registering are shown but not changed.
            habEdicao(niv <= FNivMax);
        }

        /// <summary>
        /// Works from the cached table, so it removes the rows present at the last carrListUser for
        /// that encrypted code.
        /// </summary>
        private void excMenus(string codEncr)
        {
            if (FTblMenus == null) return;
            foreach (DataRow rw in FTblMenus.Select())
                if (rw["CODIG_USUAR"].ToString().Equals(codEncr))
                {
                    UsuarMenu um = new UsuarMenu();
                    um.Chave.Value = rw["CODIG_USUAR"].ToString();
                    um.Menu.Value = rw["MENU_USUAR"].ToString();
                    um.excluir();
                }
        }

        private void frmUsuario_Shown(object sender, EventArgs e)
        {
            // Levels must be known before the combo is filled, and the menus listed before any
            // user is loaded so carrUsuar can mark them.
            FNivMax = getNivMax();
            cbNivel.Items.Clear();
            for (int i = 1; i <= FNivMax; i++)
                cbNivel.Items.Add(i.ToString());
            clbMenus.Items.Clear();
            if (infoBD.frmPrin != null)
                addItensMenu(infoBD.frmPrin.menuStrip1.Items, "");
            if (FCodUsuarLog == -1)
            {
                lblMens.Text = "Nenhum usuário cadastrado: cadastre o administrador do sistema.";
                listUsers.Enabled = false;
                btnNovo.Enabled = false;
                novoUsuar();
                // getNivMax returned NIVEL_MAX here, so the locked combo gives the first user the
                // top level.
                cbNivel.SelectedIndex = cbNivel.Items.Count - 1;
                cbNivel.Enabled = false;
            }
            else
            {
                lblMens.Text = "Usuários com nível abaixo de 5 acessam somente os menus marcados.";
                carrListUser(FCodUsuarLog);
            }
        }

        private void listUsers_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty.
            if (listUsers.CurrentRow == null) return;
            carrUsuar(comum.Funcoes.StrToIntDef(listUsers.CurrentRow.Cells["CODIG_USUAR"].Value.ToString(), 0));
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            novoUsuar();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string nome = edtNome.Text.Trim();
            if (nome.Equals(""))
            {
                MessageBox.Show("Informe o nome do usuário!!!");
                edtNome.Focus();
                return;
            }
            Usuario outro = new Usuario();
            // Duplicate check on the encrypted trimmed name; matching the record being edited is
            // allowed.
            outro = outro.getUsuar(Funcao.getEncript(nome));
            if (outro != null && comum.Funcoes.StrToIntDef(outro.Chave.Value.ToString(), 0) != FCodAtual)
            {
                MessageBox.Show("Usuário já cadastrado!!!");
                edtNome.Focus();
                return;
            }
            // Only new users need a password; for an existing user an empty field keeps the stored
            // one (see the check before Senha is set).
            if (FCodAtual == 0 && edtSenha1.Text.Trim().Equals(""))
            {
                MessageBox.Show("Senha em branco!!!");
                edtSenha1.Focus();
                return;
            }
            // Compared without trimming, so a trailing space in only one field counts as a
            // mismatch.
            if (!edtSenha1.Text.Equals(edtSenha2.Text))
            {
                MessageBox.Show("Senhas diferentes!!!");
                edtSenha1.Focus();
                return;
            }
            if (cbNivel.SelectedIndex < 0)
            {
                MessageBox.Show("Informe o nível do usuário!!!");
                cbNivel.Focus();
                return;
            }

            Usuario usu = new Usuario();
            bool ok;
            // An existing user is loaded first so fields not set below, like an unchanged
            // password, keep their stored values; a new user gets the next sequential code.
            if (FCodAtual > 0)
            {
                usu.Chave.Value = FCodAtual;
                usu.setVlrObjChave();
            }
            else
                usu.Chave.Value = infoBD.getSequencial(usu.Chave, new int[] { 999999 });
            usu.Nome.Value = Funcao.getEncript(nome);
            if (!edtSenha1.Text.Equals(""))
                usu.Senha.Value = Funcao.encripSenha(edtSenha1.Text);
            usu.Nivel.Value = Funcao.getEncript(cbNivel.SelectedItem.ToString());
            usu.Ativo.Value = chkAtivo.Checked ? "S" : "N";
            usu.BloqAlter.Value = chkBloqAlter.Checked ? "S" : "N";
            if (FCodAtual > 0) ok = usu.alterar();
            else ok = usu.inserir();
            // On a failed save the menu rows are left untouched.
            if (!ok) return;

            // Read back from Chave so a new user's menus use the code just assigned.
            int cod = comum.Funcoes.StrToIntDef(usu.Chave.Value.ToString(), 0);
            string codEncr = Funcao.getEncript(cod.ToString());
            // Menus are replaced as a whole: all cached rows are deleted, then one row is inserted
            // per checked item.
            excMenus(codEncr);
            foreach (object im in clbMenus.CheckedItems)
            {
                UsuarMenu um = new UsuarMenu();
                um.Chave.Value = codEncr;
                um.Menu.Value = Funcao.getEncript(Funcao.RemoveAcento(((ItemMenu)im).Nome));
                um.inserir();
            }

            // In first-user mode the dialog closes with OK right after saving.
            if (FCodUsuarLog == -1)
            {
                MessageBox.Show("Usuário cadastrado!!!");
                this.DialogResult = DialogResult.OK;
                return;
            }
            carrListUser(cod);
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (FCodAtual <= 0) return;
            // Guards against deleting the account in use.
            if (FCodAtual == FCodUsuarLog)
            {
                MessageBox.Show("O usuário logado não pode ser excluído!!!");
                return;
            }
            if (MessageBox.Show("Confirma a Exclusão?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            Usuario usu = new Usuario();
            usu.Chave.Value = FCodAtual;
            if (usu.setVlrObjChave())
            {
                // The user's menu rows are removed before the user row itself; the grid reloads
                // only if the user deletion succeeds.
                excMenus(Funcao.getEncript(FCodAtual.ToString()));
                if (usu.excluir())
                    carrListUser(0);
            }
        }
    }
}
