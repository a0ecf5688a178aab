using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// A user of the consignment portal (table USUARIO of &lt;cnpj&gt;\SYRELINConsig.mdb on the
    /// portal server): financial institution, name, login and password typed twice. Key 0 makes
    /// a new user (next key). HouvAlter tells the list that something was saved.
    /// </summary>
    public partial class frmCadUserSYRELINConsig : frmDialogo
    {
        private int FCodUsuar;
        private bool FHouvAlter = false;

        public frmCadUserSYRELINConsig(int codUsuar)
        {
            InitializeComponent();
            FCodUsuar = codUsuar;
            Text = codUsuar == 0 ? "Novo usuário do portal de consignações" : "Usuário " + codUsuar.ToString() + " do portal de consignações";
        }

        public bool HouvAlter
        {
            get { return FHouvAlter; }
        }

        private static string txtSql(string valor)
        {
            return "'" + (valor ?? "").Replace("'", "''") + "'";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (edtDescUsuar.Text.Trim().Equals("") || edtLogin.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe o nome e o login do usuário!");
                return;
            }
            if (edtSenha1.Text.Equals("") || !edtSenha1.Text.Equals(edtSenha2.Text))
            {
                Funcao.msgErroSimpl("As senhas não conferem!");
                edtSenha1.Focus();
                return;
            }
            string nomBD = Empresa.CnpjPrinc + @"\SYRELINConsig.mdb";
            string url = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
            string sql;
            if (FCodUsuar == 0)
            {
                DataSet ds = auxFolWeb.getDSAcess("Aguarde, buscando os usuários...", nomBD, "select max(CODIG_USUAR) as ULTIMO from USUARIO", url);
                int ult = 0;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    ult = Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0);
                FCodUsuar = ult + 1;
                sql = "insert into USUARIO (CODIG_USUAR, DESCR_INSTI, DESCR_USUAR, LOGIN_USUAR, SENHA_USUAR) values (" + FCodUsuar.ToString() + ", " +
                      txtSql(edtDescInstFinan.Text.Trim()) + ", " + txtSql(edtDescUsuar.Text.Trim()) + ", " + txtSql(edtLogin.Text.Trim()) + ", " + txtSql(edtSenha1.Text) + ")";
            }
            else
                sql = "update USUARIO set DESCR_INSTI = " + txtSql(edtDescInstFinan.Text.Trim()) + ", DESCR_USUAR = " + txtSql(edtDescUsuar.Text.Trim()) +
                      ", LOGIN_USUAR = " + txtSql(edtLogin.Text.Trim()) + ", SENHA_USUAR = " + txtSql(edtSenha1.Text) + " where CODIG_USUAR = " + FCodUsuar.ToString();
            if (auxFolWeb.execSQL(nomBD, sql, url))
            {
                FHouvAlter = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
