/*
 * Runs the program's first start against an empty Firebird base: it writes a configuration
 * pointing at a fresh base, connects, creates the tables and seed rows, creates the first user
 * through the user form and then logs in with the right and the wrong password. Every step works
 * on the static connection in infoBD, so the whole test holds BaseFirebird.Trava. The order is
 * required: connect, then seed, then create the user, then log in. The finally block deletes the
 * two written files and closes the connection, so later tests don't start on this base.
 */
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;

namespace Folha.Tests
{
    public class InicioTests
    {
        /// <summary>
        /// Returns the first column of the first row as an int through StrToInt. Meant for count(*)
        /// queries, which always return one row.
        /// </summary>
        private static int conta(string sql)
        {
            return comum.Funcoes.StrToInt(infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn).Tables[0].Rows[0][0].ToString());
        }

        [Fact]
        public void BaseNova_CriaTabelasESementes_PrimeiroUsuarioEntraComASenhaCerta()
        {
            lock (BaseFirebird.Trava)
            {
                string path = BaseFirebird.NovaBase();
                // the program's folder, as the code sees it, gets the files Folha ships beside its exe
                string cfg = Path.Combine(Application.StartupPath, "configura.xml");
                string tblInic = Path.Combine(Application.StartupPath, "TblIniciais.xml");
                // The seed definitions sit beside the test assembly but are read from the startup
                // path. Overwriting replaces any copy left by an earlier run.
                File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TblIniciais.xml"), tblInic, true);
                // Only the user and password go through Funcao.getEncript. The path of the new
                // base and the other settings are written plain.
                File.WriteAllText(cfg, "<configura><config><Banco>FIREBIRD</Banco><MULTI_BANCO>N</MULTI_BANCO><TpServidor>0</TpServidor>" +
                    "<namBanco>FOLHA</namBanco><pathBanco>" + path + "</pathBanco><userBanco>" + Funcao.getEncript("SYSDBA") +
                    "</userBanco><passBanco>" + Funcao.getEncript("masterkey") + "</passBanco></config></configura>");
                try
                {
                    // a new base, as the program holds it at its start (another test's start-up path may have cleared it)
                    frmPrincipal.EhBDNew = true;
                    // Chama invokes conecBD by name with the three flags. Its result is cast to
                    // bool and must be true for the connection to have been made.
                    Assert.True((bool)Dialogos.Chama(typeof(frmPrincipal), "conecBD", true, false, true));
                    // With no SERVIDOR table, the base is proved empty before seeding.
                    Assert.False(infoBD.tblExisteBD("SERVIDOR"));

                    // the new-database branch of Main
                    using (var dlg = new Dialogos())
                    {
                        string opc = "";
                        // atuaBD builds the structure and execTblInic loads the seed rows,
                        // reporting through opc. The test expects "1" there.
                        infoBD.atuaBD(0, new Configuracao().ExecBco);
                        infoBD.execTblInic(ref opc);
                        Assert.Equal("1", opc);
                    }
                    Assert.True(infoBD.tblExisteBD("SERVIDOR"));
                    Assert.True(infoBD.tblExisteBD("USUARIO"));
                    // The seed must fill the event and bank tables and leave exactly one
                    // CONFIGURACAO row with key 1.
                    Assert.True(conta("select count(*) from RPM_EVENTO") > 0);
                    Assert.True(conta("select count(*) from BANCO") > 0);
                    Assert.Equal(1, conta("select count(*) from CONFIGURACAO where CHAVE_CONFIG = 1"));

                    // no user yet: the code's path lets the administrator in to create the first one
                    Assert.True(frmLogin.Acessa(Tipos.TpLogin.tpAcess));
                    // With no user, Acessa lets the administrator in, and the logged user stays
                    // -1.
                    Assert.Equal(-1, infoBD.ObjConexao.UsuarLog);
                    using (var dlg = new Dialogos())
                    using (frmUsuario frm = new frmUsuario(-1))
                    {
                        // Show and DoEvents create the controls and run the load handlers before
                        // the fields are filled.
                        frm.Show();
                        Application.DoEvents();
                        frm.Controls.Find("edtNome", true)[0].Text = "admin";
                        frm.Controls.Find("edtSenha1", true)[0].Text = "segredo1";
                        frm.Controls.Find("edtSenha2", true)[0].Text = "segredo1";
                        Dialogos.Chama(frm, "btnOk_Click", null, System.EventArgs.Empty);
                        Assert.Contains("Usuário cadastrado", dlg.Mensagens);
                    }

                    Assert.Equal(DialogResult.OK, entra("admin", "segredo1"));
                    using (var dlg = new Dialogos())
                    {
                        Assert.NotEqual(DialogResult.OK, entra("admin", "errada"));
                        Assert.Contains("Senha inválida", dlg.Mensagens);
                    }
                }
                finally
                {
                    File.Delete(cfg);
                    File.Delete(tblInic);
                    infoBD.Conn.Close();
                }
            }
        }

        /// <summary>
        /// Fills the login form, clicks OK through Chama and returns the DialogResult the click
        /// left. The form is disposed on return.
        /// </summary>
        private static DialogResult entra(string usuario, string senha)
        {
            using (frmLogin frm = new frmLogin(Tipos.TpLogin.tpAcess, 0))
            {
                frm.edtUsuario.Text = usuario;
                frm.edtSenha.Text = senha;
                Dialogos.Chama(frm, "btnOk_Click", null, System.EventArgs.Empty);
                return frm.DialogResult;
            }
        }
    }
}
