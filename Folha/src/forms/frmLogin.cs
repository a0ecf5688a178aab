using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Login of the system. USUARIO keeps the name and the level encrypted with Funcao.getEncript
    /// and the password as Funcao.encripSenha (see frmAltSenha and frmMigraDelphi); the login
    /// compares the typed values the same way.
    /// </summary>
    public partial class frmLogin : frmDialogo
    {
        private Tipos.TpLogin FTpLogin;
        private int FNivMin = 0;
        private int FCodUsuar = 0;
        private byte FNivUsuar = 0;
        private string FNomUsuar = "";
        private bool FBloqAlter = false;

        public frmLogin(Tipos.TpLogin tpLogin, int nivMin)
        {
            InitializeComponent();
            FTpLogin = tpLogin;
            FNivMin = nivMin;
            switch (tpLogin)
            {
                case Tipos.TpLogin.tpBloqu:
                    this.Text = "Sistema bloqueado por inatividade";
                    lblMens.Text = "Informe o usuário e a senha para continuar.";
                    break;
                case Tipos.TpLogin.tpNivel:
                    this.Text = "Autorização";
                    lblMens.Text = "Operação permitida a partir do nível " + nivMin.ToString() +
                        ". Informe um usuário autorizado.";
                    break;
                default:
                    this.Text = "Acesso ao sistema";
                    lblMens.Text = "Informe o usuário e a senha.";
                    break;
            }
        }

        public int CodUsuar { get { return FCodUsuar; } }
        public byte NivUsuar { get { return FNivUsuar; } }
        public string NomUsuar { get { return FNomUsuar; } }
        public bool BloqAlter { get { return FBloqAlter; } }

        /// <summary>
        /// Level stored encrypted in NIVEL_USUAR; a value that does not decrypt to a number
        /// counts as level 0.
        /// </summary>
        public static byte getNivel(Usuario usu)
        {
            byte niv = 0;
            try
            {
                byte.TryParse(Funcao.getDecript(usu.Nivel.Value.ToString()), out niv);
            }
            catch { niv = 0; }
            return niv;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (edtUsuario.Text.Trim().Equals(""))
            {
                MessageBox.Show("Informe o usuário!!!");
                edtUsuario.Focus();
                return;
            }
            Usuario usu = new Usuario();
            usu = usu.getUsuar(Funcao.getEncript(edtUsuario.Text.Trim()));
            if (usu == null)
            {
                MessageBox.Show("Usuário não cadastrado!!!");
                edtUsuario.Focus();
                return;
            }
            if (!usu.Senha.Value.ToString().Equals(Funcao.encripSenha(edtSenha.Text)))
            {
                MessageBox.Show("Senha inválida!!!");
                edtSenha.Text = "";
                edtSenha.Focus();
                return;
            }
            if (usu.Ativo.Value.ToString().Equals("N"))
            {
                MessageBox.Show("Usuário inativo!!!");
                edtUsuario.Focus();
                return;
            }
            byte niv = getNivel(usu);
            if (FTpLogin == Tipos.TpLogin.tpNivel && niv < FNivMin)
            {
                MessageBox.Show("Usuário sem permissão para essa operação (nível mínimo " + FNivMin.ToString() + ")!!!");
                edtUsuario.Focus();
                return;
            }
            FCodUsuar = comum.Funcoes.StrToIntDef(usu.Chave.Value.ToString(), 0);
            FNivUsuar = niv;
            FNomUsuar = Funcao.getDecript(usu.Nome.Value.ToString());
            FBloqAlter = usu.BloqAlter.Value.ToString().Equals("S");
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Asks for a user and password and sets the logged user on infoBD.ObjConexao. With no
        /// user in USUARIO the administrator enters without a prompt (UsuarLog = -1), so that
        /// frmPrincipal asks for the first user (frmUsuario(-1)).
        /// </summary>
        public static bool Acessa(Tipos.TpLogin tpLogin)
        {
            DataSet ds = infoBD.ObjConexao.getDataSet("select CODIG_USUAR from USUARIO", ref infoBD.Conn);
            if (ds.Tables.Count == 0) return false;
            bool semUsuar = ds.Tables[0].Rows.Count == 0;
            ds.Dispose();
            if (semUsuar)
            {
                infoBD.ObjConexao.UsuarLog = -1;
                infoBD.ObjConexao.AdmLog = -1;
                infoBD.ObjConexao.NivUsuar = 6;
                infoBD.ObjConexao.NomUsLog = "ADMINISTRADOR";
                frmPrincipal.BloqAltUs = false;
                return true;
            }

            bool ret = false;
            frmLogin frm = new frmLogin(tpLogin, 0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                infoBD.ObjConexao.UsuarLog = frm.CodUsuar;
                infoBD.ObjConexao.AdmLog = frm.CodUsuar;
                infoBD.ObjConexao.NivUsuar = frm.NivUsuar;
                infoBD.ObjConexao.NomUsLog = frm.NomUsuar;
                frmPrincipal.BloqAltUs = frm.BloqAlter;
                ret = true;
            }
            frm.Dispose();
            return ret;
        }

        /// <summary>
        /// True when the logged user has at least the given level; otherwise a user of that
        /// level must log in to authorise. The authoriser is recorded as AdmLog of the object's
        /// ExecBanco (and of the connection), which the audit of SYRELINClassBD writes.
        /// </summary>
        public static bool Autoriza(SYRELINClassBD obj, int nivel)
        {
            int codAut = 0;
            if (infoBD.ObjConexao.NivUsuar >= nivel)
                codAut = infoBD.ObjConexao.UsuarLog;
            else
            {
                frmLogin frm = new frmLogin(Tipos.TpLogin.tpNivel, nivel);
                bool ok = frm.ShowDialog() == DialogResult.OK;
                if (ok) codAut = frm.CodUsuar;
                frm.Dispose();
                if (!ok) return false;
            }
            if (obj != null && obj.ExecBco != null)
                obj.ExecBco.AdmLog = codAut;
            else
                infoBD.ObjConexao.AdmLog = codAut;
            return true;
        }
    }
}
