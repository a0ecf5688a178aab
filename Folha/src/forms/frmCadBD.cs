/*
 * Lets the user choose a database system (Firebird, Oracle or PostgreSQL), a path or server and a
 * CNPJ, and writes those choices to the configuration under Application.StartupPath. The
 * radio-button handlers switch the path label, the browse button and GBConfOracle. The Shown
 * handler sets the starting state. When the form is built for a new Oracle install, that handler
 * locks the choice to Oracle on localhost and exposes the backup buttons. btnOk_Click validates
 * and saves the settings. The numbered buttons run Oracle setup steps through Backup and infoBD,
 * each reading the CNPJ after Funcao.soNumero.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmCadBD : frmDialogo
    {
        #region Propriedades Internas
        private string FStrRdePorta;
        /// <summary>
        /// CNPJ text captured when the form is shown; btnOk_Click compares it with the current CNPJ
        /// to decide whether to offer the internal Oracle adjustment.
        /// </summary>
        private string FCNPJOld = "";
        /// <summary>
        /// When true, Shown forces Oracle on localhost and hides the observation field, and
        /// btnOk_Click asks for an application restart before closing.
        /// </summary>
        private bool FEhOraclNew = false;
        private bool FFechFolha = false;

        #endregion

        #region Métodos Internos
        public frmCadBD(String strRdePorta, Boolean EhOraclNew)
        {
            // Controls must exist before any handler or the Shown event touches them.
            InitializeComponent();
            FStrRdePorta = strRdePorta;
            FEhOraclNew = EhOraclNew;
        }

        private void btnLocArq_Click(object sender, System.EventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = "Arquivos GDB|*.gdb";
            // The file name gets a "localhost:" prefix, so picking C:\Dados\FOLHA.GDB stores
            // "localhost:C:\Dados\FOLHA.GDB".
            if (ofd.ShowDialog() == DialogResult.OK) edtArquivo.Text = "localhost:" + ofd.FileName;
            ofd.Dispose();
            ofd = null;
        }

        private void rbSgdb_FB_Click(object sender, System.EventArgs e)
        {
            lblCaminho.Text = "Caminho do Arquivo GDB:";
            btnLocArq.Visible = true;
            GBConfOracle.Enabled = false;
        }

        /// <summary>
        /// Both the Oracle and PostgreSQL radio buttons are wired here, so both ask for a server
        /// name, hide the browse button and enable GBConfOracle.
        /// </summary>
        private void rbSgdb_ORA_Click(object sender, System.EventArgs e)
        {
            lblCaminho.Text = "Informe o Nome ou IP do Servidor:";
            btnLocArq.Visible = false;
            edtArquivo.Focus();
            GBConfOracle.Enabled = rbSgdb_ORA.Checked || rbSgdb_PG.Checked;
        }

        private void frmCadBD_Shown(object sender, System.EventArgs e)
        {
            // The helper button appears only when the uppercased host name contains a fixed text.
            btnInsti.Visible = Dns.GetHostName().ToUpper().Contains("FULANO");
            FCNPJOld = edtCNPJ.Text;
            // On a new Oracle install the observation field is hidden and the two backup buttons
            // are shown; otherwise the reverse.
            lblObs.Visible = !FEhOraclNew;
            edtObs.Visible = !FEhOraclNew;
            btnRestBkpOrac.Visible = FEhOraclNew;
            btnEfetBack.Visible = FEhOraclNew;
            if (FEhOraclNew)
            {
                edtArquivo.Text = "localhost";
                RGSgdb.Enabled = false;
                rbSgdb_ORA.Checked = true;
                btnRestBkpOrac.Enabled = true;
                btnEfetBack.Enabled = true;
                // Prefills the CNPJ from CNPJ_MASTER so the install keeps the CNPJ already
                // recorded on this machine.
                edtCNPJ.Text = utils.getVlrConfig(Application.StartupPath, "CNPJ_MASTER");
                edtCNPJ.Focus();
            }

            GBConfOracle.Enabled = rbSgdb_ORA.Checked || rbSgdb_PG.Checked;

            // Called with null arguments so a preselected server database gets the same label and
            // hidden browse button as a user click.
            if ((rbSgdb_ORA.Checked) || (rbSgdb_PG.Checked)) rbSgdb_ORA_Click(null, null);
        }

        /// <summary>
        /// When ehEstac is true, userBanco receives the encrypted CNPJ. Banco is always written as
        /// ORACLE. CNPJ_MASTER is written only while it is empty, so the first CNPJ saved is kept.
        /// </summary>
        private void ajustConfig(bool ehEstac)
        {
            utils.setVlrConfig(Application.StartupPath, "pathBanco", edtArquivo.Text.Trim());
            if (ehEstac) utils.setVlrConfig(Application.StartupPath, "userBanco",
                Funcao.getEncript(Funcao.soNumero(edtCNPJ.Text)));
            utils.setVlrConfig(Application.StartupPath, "Banco", "ORACLE");
            if (utils.getVlrConfig(Application.StartupPath, "CNPJ_MASTER").Equals(""))
                utils.setVlrConfig(Application.StartupPath, "CNPJ_MASTER", Funcao.soNumero(edtCNPJ.Text));
        }

        /// <summary>
        /// Adiciona as configurações extras do Oracle
        /// </summary>
        private static void addConfOracNovo()
        {
            // Tablespaces are adjusted before the system parameters are sent.
            infoBD.ajusTablesSpace();
            utils.inicParada("Aguarde, ajustando variáveis Oracle...");
            // With scope=spfile these settings are stored in the server parameter file and apply
            // at the next instance start.
            Backup.cmdExtSQLPlus(new[] { "alter system set processes=300 scope=spfile;",
                                        "alter system set sessions=300 scope=spfile;",
                                        "alter system set log_buffer=4194304 scope=spfile;"});

            utils.finalParada();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The CNPJ is required only for Oracle; the other systems pass with an empty CNPJ.
                if (rbSgdb_ORA.Checked && Funcao.soNumero(edtCNPJ.Text).Equals(""))
                {
                    MessageBox.Show("O CNPJ deverá ser preenchido!!!", "Contoso Sistemas", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // Disabled to block a second click; each early return and the catch block
                // re-enable it.
                btnOk.Enabled = false;
                edtObs.Text = Funcao.RemoveAcento(edtObs.Text);
                if (rbSgdb_ORA.Checked)
                {
                    #region Processo de Múltiplos Bancos

                    // Only the exact value S, in any case, counts as multi-database mode and skips
                    // the block below.
                    var ehMultiBanco = utils.getVlrConfig(Application.StartupPath, "MULTI_BANCO").ToUpper()
                        .Equals("S");
                    if (!ehMultiBanco)
                    {
                        // A server other than localhost is saved with userBanco and leaves the
                        // form open after the success message.
                        if (!edtArquivo.Text.ToUpper().Equals("LOCALHOST"))
                        {
                            ajustConfig(true);
                            MessageBox.Show("Estação configurada com sucesso!!!", "Contoso Sistemas", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            btnOk.Enabled = true;
                            return;
                        }
                        var codUserOld = utils.getVlrConfig(Application.StartupPath, "userBanco");
                        var cnpjNew = Funcao.soNumero(edtCNPJ.Text);
                        var senhaOldBanco = "";
                        senhaOldBanco = utils.inputQuery("Informe a senha cadastrada na instalação:", "", true);
                        // An empty password cancels and leaves the configuration untouched.
                        if (senhaOldBanco.Equals(""))
                        {
                            btnOk.Enabled = true;
                            return;
                        }

                        // The System password is updated with the new CNPJ before Empresa.Cnpj and
                        // the configuration change; ajustConfig(false) leaves userBanco as it was.
                        Backup.updSenhSystem(senhaOldBanco, cnpjNew);

                        Empresa.Cnpj = cnpjNew;
                        ajustConfig(false);
                    }

                    #endregion                    

                    // Offered only when the CNPJ changed since the form was shown; the default
                    // button is No.
                    if (!Funcao.soNumero(edtCNPJ.Text).Equals(Funcao.soNumero(FCNPJOld)))
                        if (MessageBox.Show("Deseja ajustar configurações internas do Oracle?", "Contoso Sistemas",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            Backup.NewInstOracPG(edtCNPJ.Text);
                }

                // DialogResult is set before the restart notice so the caller sees OK once Close
                // runs; any exception is shown instead and re-enables the OK button.
                DialogResult = DialogResult.OK;
                if (FEhOraclNew) MessageBox.Show("Reinicie o aplicativo!!!", "Contoso Sistemas", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnOk.Enabled = true;
            }
        }

        private void btnRestBkpOrac_Click(object sender, System.EventArgs e)
        {
            // infoBD.Banco is set before the chosen file is passed to frmListBD.restOracle.
            if (rbSgdb_FB.Checked)
                infoBD.Banco = Conexao.Banco.Firebird;
            else
                infoBD.Banco = Conexao.Banco.PostgreSql;
            var ofd = new OpenFileDialog();
            if (ofd.ShowDialog() == DialogResult.OK) frmListBD.restOracle(ofd.FileName);
            ofd.Dispose();
            ofd = null;
        }

        private void btnAltSenha_Click(object sender, EventArgs e)
        {
            var cnpjAtual = Funcao.soNumero(edtCNPJ.Text);
            // The prompt is prefilled with the current CNPJ, and its answer is reduced again by
            // soNumero, so an answer that soNumero reduces to an empty string is rejected.
            cnpjAtual = utils.inputQuery("Confirme o CNPJ principal desse computador:", cnpjAtual);
            cnpjAtual = Funcao.soNumero(cnpjAtual);
            if (cnpjAtual.Equals(""))
            {
                Funcao.msgErroSimpl("CNPJ inválido!!!");
            }
            else
            {
                var fOpcao = new frmOpcoes();
                fOpcao.rbOpcao_1.Text = "Alteração de senha no ato da instalação do Oracle";
                fOpcao.rbOpcao_2.Text = "Ajuste manual de senha pelo prompt de comando";
                if (fOpcao.ShowDialog() == DialogResult.OK)
                {
                    // Option 1 needs the System password from installation. It records CNPJ_MASTER
                    // first, then updates the password and closes. An empty password does nothing.
                    // Option 2 runs the command-line route without a password.
                    if (fOpcao.rbOpcao_1.Checked)
                    {
                        var senha = "";
                        senha = utils.inputQuery("Informe a senha do Usuário System cadastrada na instalação:", "", true);
                        if (!senha.Equals(""))
                        {
                            utils.setVlrConfig(Application.StartupPath, "CNPJ_MASTER", Funcao.soNumero(cnpjAtual));
                            Backup.updSenhSystem(senha, cnpjAtual);
                            Close();
                        }
                    }
                    else
                        Backup.updSenhSystemCmd(cnpjAtual);
                }
            }
        }

        private void btnForcAjust_Click(object sender, EventArgs e)
        {
            string cnpjNew = Funcao.soNumero(edtCNPJ.Text);

            if (cnpjNew.Equals(""))
            {
                Funcao.msgErroSimpl("CNPJ inválido!!!");
            }
            else
            {
                // Points infoBD at PostgreSQL on localhost. The connection is then switched with
                // the encrypted CNPJ and rebuilt, the user is set to the CNPJ, and only then are
                // the tablespaces adjusted.
                infoBD.Banco = Conexao.Banco.PostgreSql;
                infoBD.ObjConexao.BancoDados = Conexao.Banco.PostgreSql;
                infoBD.ObjConexao.Path = "localhost";

                infoBD.ObjConexao.altCamBD(Funcao.getEncript(Funcao.soNumero(cnpjNew)), ref infoBD.Conn);
                infoBD.Conn = null;
                infoBD.Conn = infoBD.ObjConexao.getConexao();

                infoBD.ObjConexao.Usuario = cnpjNew;

                infoBD.ajusTablesSpace();
                MessageBox.Show("Processo Finalizado!!!");
            }
        }

        private void btnAddConfExt_Click(object sender, EventArgs e)
        {
            // Sends the same three parameter changes as addConfOracNovo, without the tablespace
            // step.
            utils.inicParada("Aguarde, ajustando variáveis Oracle...");
            Backup.cmdExtSQLPlus(new[] { "alter system set processes=300 scope=spfile;",
                                        "alter system set sessions=300 scope=spfile;",
                                        "alter system set log_buffer=4194304 scope=spfile;"});

            utils.finalParada();
        }

        private void btnNewUser_Click(object sender, EventArgs e)
        {
            var cnpj = Funcao.soNumero(edtCNPJ.Text);
            if (cnpj.Equals(""))
            {
                Funcao.msgErroSimpl("CNPJ inválido!!!");
            }
            else
            {

                // Default button is No, so pressing Enter does not create the empty database.
                if (MessageBox.Show(
                        "Essa opção gera um Banco de Dados do CNPJ informado vazio. Caso possua informação dessa instituição no computador, efetue um back-up antes de prosseguir. Deseja continuar e criar o Banco de Dados Vazio?",
                        "Contoso Sistemas", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                var cnpjOld = "";
                // Swaps the CNPJ in temporarily. For example, if Empresa.Cnpj is "111" and the
                // field is "222", creation runs with "222" and "111" is restored afterwards. If
                // Empresa.Cnpj was null, cnpjOld stays "" and the new CNPJ remains.
                if (Empresa.Cnpj != null)
                {
                    cnpjOld = Empresa.Cnpj;
                    Empresa.Cnpj = cnpj;
                }

                Backup.NewInstOracPG(cnpj);
                Empresa.Cnpj = Funcao.soNumero(edtCNPJ.Text);
                // The empty-database setup runs only for Oracle, not PostgreSQL.
                if (rbSgdb_ORA.Checked) Backup.confInicOraclVazio();

                if (!cnpjOld.Equals("")) Empresa.Cnpj = cnpjOld;

                FFechFolha = true;
            }
        }

        
        private void btnEfetBack_Click(object sender, EventArgs e)
        {
            Empresa.Cnpj = Funcao.soNumero(edtCNPJ.Text);

            const string nomFmtExp = "ULTDIR_BKP";
            // Starts from the last folder stored under ULTDIR_BKP, or StartupPath\Dados when none
            // is stored, and lets the user edit it before the backup runs.
            var dirBackupOld = utils.getCfgExtra(nomFmtExp, -1, Application.StartupPath + @"\Dados");
            dirBackupOld = utils.inputQuery("Informe o diretório para Back-UP", dirBackupOld);
            var nomeBanco = false;
            Backup.gerBack(true, nomeBanco, dirBackupOld);
        }

        private void frmCadBD_FormClosing(object sender, FormClosingEventArgs e)
        {
        }


        #endregion

        private void btnInsti_Click(object sender, EventArgs e)
        {
            // Starts an external executable with the argument PESSOA; its button is shown only
            // under the host-name check in the Shown handler.
            var start = new ProcessStartInfo();
            start.Arguments = "PESSOA";
            start.FileName = @"D:\C#\WebSites\cf\admWebCard\admWebCard\bin\Debug\admWebCard.exe";
            start.WindowStyle = ProcessWindowStyle.Normal;

            Process.Start(start);
        }
    }
}
