/*
 * Lets the user pick a database engine, location, base name and credentials, prefilled from the
 * saved CfgExtra values in the constructor. On OK the choices are saved first. Then, for every
 * engine but Excel, a Conexao is built and its connection opened, and only a successful Open fills
 * ObjCnxAux and ConnAux and ends the dialog with OK. getTipo turns the radio buttons back into the
 * CNX_TP code that both the save and the engine switch use.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Connects to an auxiliary database (another system's base to import or query): engine,
    /// server or file, base name, user and password. OK opens the connection and leaves it in
    /// ObjCnxAux/ConnAux; the choices are remembered (CfgExtra CNX_TP, CNX_CAMI, CNX_NOMBD,
    /// CNX_USUAR, CNX_SENHA). CNX_TP: 1 Firebird, 2 MySQL, 3 PostgreSQL, 4 Access, 5 Excel
    /// (no connection: the caller opens the sheet), 6 Oracle.
    /// </summary>
    public partial class frmConectAux : frmDialogo
    {
        /// <summary>
        /// Stays null until a connection opens, and also stays null after an Excel choice, so
        /// callers must check it before use.
        /// </summary>
        public Conexao ObjCnxAux = null;
        public IDbConnection ConnAux = null;

        public frmConectAux()
        {
            InitializeComponent();
            // The default "1" makes Firebird the first choice; a stored code outside 1 to 6 leaves
            // every radio button unchecked.
            string tp = utils.getCfgExtra("CNX_TP", -1, "1");
            rbBD_Firebird.Checked = tp.Equals("1");
            rbBD_Mysql.Checked = tp.Equals("2");
            rbBD_Postgre.Checked = tp.Equals("3");
            rbBD_Access.Checked = tp.Equals("4");
            rbBD_Excel.Checked = tp.Equals("5");
            rbBD_Oracle.Checked = tp.Equals("6");
            edtCamBD.Text = utils.getCfgExtra("CNX_CAMI", -1, "");
            edtNomBD.Text = utils.getCfgExtra("CNX_NOMBD", -1, "");
            edtUsuario.Text = utils.getCfgExtra("CNX_USUAR", -1, "");
            // The password is stored only in the form written by getEncript, so an empty stored
            // value is shown as empty instead of being passed to getDecript.
            string senha = utils.getCfgExtra("CNX_SENHA", -1, "");
            edtSenha.Text = senha.Equals("") ? "" : Funcao.getDecript(senha);
        }

        /// <summary>
        /// With no button checked this falls through to "1", so a stored "7" is saved back as "1"
        /// and connects as Firebird.
        /// </summary>
        private string getTipo()
        {
            if (rbBD_Mysql.Checked) return "2";
            if (rbBD_Postgre.Checked) return "3";
            if (rbBD_Access.Checked) return "4";
            if (rbBD_Excel.Checked) return "5";
            if (rbBD_Oracle.Checked) return "6";
            return "1";
        }

        private void btnLocBD_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Bases de dados|*.fdb;*.gdb;*.mdb;*.accdb;*.xls;*.xlsx|Todos os arquivos|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
                edtCamBD.Text = dlg.FileName;
            dlg.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string tp = getTipo();
            // Settings are written before the connection attempt, so they persist even when
            // opening fails.
            utils.setCfgExtra("CNX_TP", -1, tp);
            utils.setCfgExtra("CNX_CAMI", -1, edtCamBD.Text.Trim());
            utils.setCfgExtra("CNX_NOMBD", -1, edtNomBD.Text.Trim());
            utils.setCfgExtra("CNX_USUAR", -1, edtUsuario.Text.Trim());
            utils.setCfgExtra("CNX_SENHA", -1, edtSenha.Text.Equals("") ? "" : Funcao.getEncript(edtSenha.Text));
            if (tp.Equals("5"))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // Firebird is also the fallback for any code the switch does not name.
            Conexao.Banco bco = Conexao.Banco.Firebird;
            switch (tp)
            {
                case "2": bco = Conexao.Banco.MySQL; break;
                case "3": bco = Conexao.Banco.PostgreSql; break;
                case "4": bco = Conexao.Banco.Access; break;
                case "6": bco = Conexao.Banco.Oracle; break;
            }
            try
            {
                Conexao cnx = new Conexao(bco);
                cnx.Path = edtCamBD.Text.Trim();
                cnx.NomeBD = edtNomBD.Text.Trim();
                cnx.Usuario = edtUsuario.Text.Trim();
                cnx.Senha = edtSenha.Text;
                // The public fields are assigned only after Open succeeds, so a failure leaves
                // their previous values untouched.
                IDbConnection conn = cnx.getConexao();
                conn.Open();
                ObjCnxAux = cnx;
                ConnAux = conn;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The dialog stays open, so the user can correct the data and try again.
                Funcao.msgErroSimpl("Não foi possível conectar: " + ex.Message);
            }
        }
    }
}
