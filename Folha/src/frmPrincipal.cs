/*
 * Handles startup configuration and the database connection for the payroll forms, then loads the
 * current institution into the static Empresa fields. conecBD builds infoBD.ObjConexao and
 * infoBD.Conn from configura.xml, or, when an earlier connection left a BASES list on
 * infoBD.frmPrin, lets the user pick a base and switches the open connection to it. After opening,
 * it reads the BASES table from the log database into a new frmPrincipal's memory, which is how
 * the next conecBD call finds the list. carrDadInsti reads through infoBD.Conn, so it depends on a
 * successful conecBD.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Folha.classes;
using Folha.forms;
using comum;
using conrel = Componentes.SYRELIN.Bases;

namespace Folha
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// True only when the codSistema setting under the startup path is "2"; a missing setting
        /// falls back to "1" and gives false.
        /// </summary>
        public static bool ehSofDiar()
        {
            return (utils.getVlrConfig(Application.StartupPath, "codSistema", "1") == "2");
        }

        /// <summary>
        /// Returns "1", "2", "3" or "999" for the checked radio button, or "" when the dialog is
        /// not confirmed with OK or nothing is checked. The third option is disabled, so the user
        /// cannot pick it in the dialog.
        /// </summary>
        public static string getSoftImport()
        {
            string ret = "";
            frmOpcoes4 m = new frmOpcoes4();
            m.rbOpcao_1.Text = "Gerasys Remuneratos";
            m.rbOpcao_2.Text = "Folha Aspec";
            m.rbOpcao_3.Text = "Fiorili (ainda não implementado)"; m.rbOpcao_3.Enabled = false;
            m.rbOpcao_4.Text = "Outros softwares não relacionados";
            if (m.ShowDialog() == DialogResult.OK)
            {
                if (m.rbOpcao_1.Checked) ret = "1";
                else if (m.rbOpcao_2.Checked) ret = "2";
                else if (m.rbOpcao_3.Checked) ret = "3";
                else if (m.rbOpcao_4.Checked) ret = "999";
            }
            // Disposed only after the checked states were read into ret, since the dialog's
            // controls are used up to that point.
            m.Dispose();
            return ret;
        }

        /// <summary>
        /// Returns false only when a Firebird server install is missing or its port differs from
        /// the configured one. Non-Firebird banks, machines that are not the server (ehOServidor
        /// false) and a configured port of 3050 pass without any check.
        /// </summary>
        private static bool ajusPortaFB()
        {
            bool ehOK = true;

            // Essa Verificação/Alteração se torna necessária quando o Sistema Cliente atualiza
            // a porta do Servidor do banco de dados (firebird.conf), mas não atualiza no Configura.XML.
            if (infoBD.Banco != conrel.Conexao.Banco.Firebird) return ehOK;

            string portCfg = "";
            string porta = "";
            if (!infoBD.ehOServidor(ref portCfg)) return ehOK;
            // 3050 is taken as needing no check and returns early, so firebird.conf is only read
            // for a non-default configured port.
            if (portCfg.Equals("3050")) return ehOK;

            //Busca o diretorio do Firebird e verifica o seu Arquivo de Configuração
            string[] mCaminho = { "C:\\Arquivos de Programas (x86)", "C:\\Program Files", "C:\\Program Files (x86)" };
            string firebird = "\\Firebird\\Firebird_1_5";
            string file = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + firebird;
            // The Program Files folder is tried first, then each fixed root in mCaminho in order;
            // the first root whose Firebird_1_5\bin holds isql.exe becomes the install folder.
            bool blFileExist = File.Exists(file + "\\bin\\isql.exe");
            if (!blFileExist)
            {
                for (int I = 0; I < mCaminho.Length; I++)
                {
                    if (File.Exists(mCaminho[I] + firebird + "\\bin\\isql.exe"))
                    {
                        file = mCaminho[I] + firebird;
                        blFileExist = true;
                        break;
                    }
                }
            }

            string str64bit = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (!File.Exists(file + "\\bin\\isql.exe"))
            {
                ehOK = false;
                MessageBox.Show("Não foi encontrado o Firebird 1.5.4 instalado!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                StreamReader sr = new StreamReader(file + "\\firebird.conf");
                String line = sr.ReadLine();
                while (line != null)
                {
                    // Both spellings, with and without a space before "=", are matched, and only
                    // the first matching line is used.
                    if (line.IndexOf("RemoteServicePort=") >= 0 || line.IndexOf("RemoteServicePort =") >= 0)
                    {
                        porta = line;
                        // A line starting with "#" is commented out, so the port is taken as 3050;
                        // otherwise the line goes through soNumero. If no such line exists, porta
                        // stays "" and the comparison below fails. Example: configured "3051" with
                        // "#RemoteServicePort = 3051" gives "3050", which differs, so the method
                        // shows the error and returns false.
                        if (porta.ToUpper().Substring(0, 1).Equals("#")) porta = "3050";
                        else porta = conrel.Funcao.soNumero(porta);
                        break;
                    }
                    line = sr.ReadLine();
                }
                sr.Close();
                sr.Dispose();
                sr = null;

                if (!portCfg.Equals(porta))
                {
                    ehOK = false;
                    MessageBox.Show("A Porta de conexão do Firebird(" + porta + ") está diferente da configuração da folha(" + portCfg + ").", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return ehOK;
        }

        /// <summary>
        /// ehInicio marks the first connection rather than a reconnect, comMsg turns the wait
        /// screen and error messages on, and forcMultBcoN skips the base choice. Returns false when
        /// the user cancels the base list or any step throws.
        /// </summary>
        private static bool conecBD(bool ehInicio, bool comMsg, bool forcMultBcoN)
        {
            bool ehOK = true;
            try
            {
                bool ehMulti = false;
                string cLista = "";

                // The BASES XML is stored on infoBD.frmPrin by an earlier successful call, so
                // cLista is "" on the first connection and non-empty once a BASES table with rows
                // was loaded.
                if (infoBD.frmPrin != null)
                {
                    int codLista = 0;
                    cLista = infoBD.frmPrin.getXMLMemor("BASES", ref codLista);
                }

                Usuario logado = null;
                // On a reconnect (not the start), the logged user is read from the current base
                // before the connection is closed and rebuilt from configura.xml, so the same user
                // can be found or recreated in the base chosen next.
                if (!ehInicio)
                {
                    logado = new Usuario();
                    logado.Chave.Value = infoBD.ObjConexao.UsuarLog;
                    if (!logado.setVlrObjChave())
                        MessageBox.Show("Usuário logado não localizado!!!");
                    // When the connection came from the in-memory BASES list (cLista not empty),
                    // ObjConexao is kept, because the multi-base branch below reuses it to switch
                    // paths; otherwise it is dropped and rebuilt from configura.xml just below.
                    if (cLista.Equals("")) infoBD.ObjConexao = null;
                    infoBD.Conn.Close();
                    if (cLista.Equals("")) infoBD.Conn = null;
                }

                if (cLista.Equals(""))
                {
                    infoBD.setOpcBanco(Application.StartupPath);
                    ehMulti = utils.getVlrConfig(Application.StartupPath, "MULTI_BANCO", "N").ToUpper().Equals("S");
                    // The embedded Firebird zip is extracted only while fbembed.dll is missing, so
                    // this runs once. It also sets TpServidor to "1", which makes the branch below
                    // use the embedded server type.
                    string arqZip = Application.StartupPath + "\\Firebird-2.1.4.18393-0_Win32_embed_pdb.zip";
                    string retErro = "";
                    if (File.Exists(arqZip))
                    {
                        if (!File.Exists(Application.StartupPath + "\\fbembed.dll"))
                        {
                            Backup.desCompWinRar(arqZip, Application.StartupPath, ref retErro);
                            utils.setVlrConfig(Application.StartupPath, "TpServidor", "1", false);
                            MessageBox.Show("Sistema configurado com o Firebird 2.1 Embarcado.\nCom essa configuração o mesmo só funcionará localmente.\nClique em Ok para continuar...", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    // Only for a single-base Oracle setup: when userBanco holds the fixed value
                    // tested here, a CNPJ is asked for and, if cpf_cnpjOK accepts it, its soNumero
                    // form is stored in userBanco through getEncript. An invalid CNPJ only shows
                    // an error, and the connection still goes on.
                    if (infoBD.Banco == conrel.Conexao.Banco.Oracle && !ehMulti)
                    {
                        if (utils.getVlrConfig(Application.StartupPath, "userBanco", "").Equals("HCquxzoja3c="))
                        {
                            string cnpjX = utils.inputQuery("Informe o CNPJ principal para configuração da Estação de Trabalho:", "", false);
                            if (conrel.Funcao.cpf_cnpjOK(cnpjX))
                                utils.setVlrConfig(Application.StartupPath, "userBanco", conrel.Funcao.getEncript(conrel.Funcao.soNumero(cnpjX)), false);
                            else
                                conrel.Funcao.msgErroSimpl("CNPJ informado inválido!!!");
                        }
                    }

                    infoBD.ObjConexao = new conrel.Conexao(infoBD.Banco, Application.StartupPath + "\\configura.xml");
                    if (infoBD.Banco == conrel.Conexao.Banco.Firebird)
                    {
                        infoBD.ObjConexao.Usuario = "SYSDBA";
                        // With TpServidor "1", the connection string gets ServerType=1, and
                        // pathBanco is set to Dados\FOLHA.GDB under the startup path.
                        if (utils.getVlrConfig(Application.StartupPath, "TpServidor", "") == "1")
                        {
                            infoBD.ObjConexao.StrConnAux = "ServerType=1;";
                            utils.setVlrConfig(Application.StartupPath, "pathBanco", Application.StartupPath + "\\Dados\\FOLHA.GDB", false);
                        }
                    }
                    infoBD.Conn = infoBD.ObjConexao.getConexao();
                }
                else
                    ehMulti = true;

                // forcMultBcoN wins over both MULTI_BANCO and a loaded BASES list, so no base list
                // is shown.
                if (forcMultBcoN) ehMulti = false;
                if (ehMulti)
                {
                    frmListBD frm = new frmListBD(Application.StartupPath);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The selected row's DESCR_SGDB picks the provider: "ORACLE" and
                        // "POSTGRESQL" set Path from DESCR_DIRET, pass the CNPJ_INSTI value
                        // through soNumero and getEncript to altCamBD, and then rebuild Conn. Any
                        // other value is treated as Firebird.
                        if (frm.listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("ORACLE"))
                        {
                            infoBD.Banco = conrel.Conexao.Banco.Oracle;
                            infoBD.ObjConexao.BancoDados = infoBD.Banco;
                            infoBD.ObjConexao.Path = frm.listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString();
                            infoBD.ObjConexao.altCamBD(conrel.Funcao.getEncript(conrel.Funcao.soNumero(frm.listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString())), ref infoBD.Conn);
                            infoBD.Conn = null;
                            infoBD.Conn = infoBD.ObjConexao.getConexao();
                        }
                        else
                            if (frm.listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("POSTGRESQL"))
                            {
                                infoBD.Banco = conrel.Conexao.Banco.PostgreSql;
                                infoBD.ObjConexao.BancoDados = infoBD.Banco;
                                infoBD.ObjConexao.Path = frm.listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString();
                                // Only PostgreSQL also sets NomeBD, to the soNumero form of the
                                // row's CNPJ_INSTI.
                                infoBD.ObjConexao.NomeBD = conrel.Funcao.soNumero(frm.listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString());
                                infoBD.ObjConexao.altCamBD(conrel.Funcao.getEncript(conrel.Funcao.soNumero(frm.listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString())), ref infoBD.Conn);
                                infoBD.Conn = null;
                                infoBD.Conn = infoBD.ObjConexao.getConexao();
                            }
                            else
                            {
                                // For Firebird, the getDecript result of DESCR_DIRET is handed to
                                // altCamBD, and Conn is not rebuilt afterwards.
                                infoBD.Banco = conrel.Conexao.Banco.Firebird;
                                infoBD.ObjConexao.altCamBD(conrel.Funcao.getDecript(frm.listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString()), ref infoBD.Conn);
                            }

                        // On a reconnect, the logged user is looked up by name in the newly chosen
                        // base, so the session keeps the same user across bases.
                        if (!ehInicio)
                        {
                            Usuario novo = new Usuario();
                            novo = novo.getUsuar(logado.Nome.Value.ToString());
                            // When no user with that name exists, one is inserted with the next
                            // sequential key and copies of the old user's name, password, level,
                            // active flag and BloqAlter.
                            if (conrel.Funcao.chavNula(novo))
                            {
                                novo = new Usuario();
                                novo.Chave.Value = infoBD.getSequencial(novo.Chave, new int[] { 999999 });
                                novo.Nome.Value = logado.Nome.Value;
                                novo.Senha.Value = logado.Senha.Value;
                                novo.Nivel.Value = logado.Nivel.Value;
                                novo.Ativo.Value = logado.Ativo.Value;
                                novo.BloqAlter.Value = logado.BloqAlter.Value;
                                novo.inserir();
                            }
                            int codUs = comum.Funcoes.StrToInt(novo.Chave.Value.ToString());
                            // The level goes through getDecript and byte.Parse; a result outside
                            // 0–255 or one that is not numeric throws, and the catch below turns
                            // that into a false return.
                            byte NvlU = byte.Parse(conrel.Funcao.getDecript(novo.Nivel.Value.ToString()));
                            infoBD.ObjConexao.UsuarLog = codUs;
                            infoBD.ObjConexao.NivUsuar = NvlU;
                            infoBD.ObjConexao.NomUsLog = conrel.Funcao.getDecript(novo.Nome.Value.ToString());
                            infoBD.ObjConexao.AdmLog = codUs;
                            novo = null;
                        }
                    }
                    else ehOK = false;
                    frm.Dispose();
                }

                if (ehOK)
                {
                    if (comMsg) utils.inicParada("Aguarde, conectando ao Banco de Dados...");
                    infoBD.Conn.Open();
                    // The log database path is derived from the photos path by replacing FOTOS.GDB
                    // with LOG.GDB, so "C:\Dados\FOTOS.GDB" becomes "C:\Dados\LOG.GDB". An empty
                    // photos path gives an empty log path.
                    utils.setCfgExtra("PATH_LOG_GDB", -1, utils.getCfgExtra("PATH_FOTOS_GDB", -1, "").Replace("FOTOS.GDB", "LOG.GDB"));

                    string msgLog = "";
                    // The BASES table in the log database is created if it is absent and then
                    // checked for its columns: COMPL_BASE as primary key with size 5, BANCO_BASE,
                    // and TITUL_BASE with size 40.
                    if (forms.frmLog.conecBDLog(ref msgLog))
                    {
                        utils.finalParada();
                        conrel.SYRELINClassBD fbBas = new LogExtra();
                        conrel.StrSYRELINField cpChav = new conrel.StrSYRELINField("BASES", "(5)");
                        cpChav.NomField = "COMPL_BASE"; cpChav.isChavPrim = true;

                        conrel.CharSYRELINField cpBcoB = new conrel.CharSYRELINField("BASES");
                        cpBcoB.NomField = "BANCO_BASE";

                        conrel.StrSYRELINField cpTits = new conrel.StrSYRELINField("BASES", "(40)");
                        cpTits.NomField = "TITUL_BASE";

                        fbBas.Campos = new conrel.SYRELINField[] { cpChav, cpBcoB, cpTits };
                        infoBD.criTblAutom(new conrel.SYRELINClassBD[] { fbBas });
                        infoBD.verCposAutom(new conrel.SYRELINClassBD[] { fbBas });
                        fbBas = null;
                        cpChav = null; cpTits = null;

                        DataSet dsBas = infoBD.ObjConeLog.getDataSet("select * from BASES", ref infoBD.ConnLog);
                        if (dsBas.Tables[0].Rows.Count > 0)
                        {
                            // infoBD.frmPrin is replaced only when BASES has rows; the next
                            // conecBD call reads this list and goes to the base choice.
                            infoBD.frmPrin = new frmPrincipal();
                            infoBD.frmPrin.addXMLMemor("BASES", comum.Funcoes.getXMLTblSemAjust(dsBas.Tables[0]));
                        }
                        dsBas.Dispose();
                    }

                    if (comMsg)
                    {
                        utils.finalParada();
                        if (!msgLog.Equals("")) conrel.Funcao.msgErroSimpl(msgLog);
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception gives false; the wait screen is closed and the error details are
                // shown only when comMsg is set.
                if (ehOK)
                {
                    ehOK = false;
                    if (comMsg) utils.finalParada();
                    if (comMsg) conrel.Funcao.mensErro("Erro ao tentar conectar ao Banco de Dados!!!", e.ToString());
                }
            }
            return ehOK;
        }

        /// <summary>
        /// Fills the static Empresa fields from the first INSTITUICAO row. That row comes either
        /// from a query, filtered by cnpj when it is not "" and ordered by CODIG_INSTI so the
        /// lowest code comes first, or from a copy of reg when one is given.
        /// </summary>
        public static void carrDadInsti(string cnpj, DataRow reg = null)
        {
            DataSet dsInst;
            if (reg == null)
            {
                string sqlInst = "select * from INSTITUICAO";
                // Single quotes in cnpj are doubled so that the value stays inside the SQL string
                // literal.
                if (!cnpj.Equals("")) sqlInst += " where CNPJ_INSTI = '" + cnpj.Replace("'", "''") + "'";
                sqlInst += " order by CODIG_INSTI";
                dsInst = infoBD.ObjConexao.getDataSet(sqlInst, ref infoBD.Conn);
            }
            else
            {
                // The copy keeps only column names, so every value becomes its ToString text, and
                // a DBNull becomes "".
                dsInst = new DataSet();
                dsInst.Tables.Add("");
                for (int i = 0; i < reg.Table.Columns.Count; i++)
                    dsInst.Tables[0].Columns.Add(reg.Table.Columns[i].ColumnName);
                DataRow novoReg = dsInst.Tables[0].NewRow();
                for (int i = 0; i < reg.Table.Columns.Count; i++)
                    novoReg[reg.Table.Columns[i].ColumnName] = reg[reg.Table.Columns[i].ColumnName].ToString();
                dsInst.Tables[0].Rows.Add(novoReg);
                novoReg = null;
            }

            // With no rows at all, Empresa is left as it was. When the first column of the first
            // row is "", placeholder values are used instead, with Cnpj "NEW" also becoming
            // CnpjPrinc.
            if (dsInst.Tables[0].Rows.Count > 0)
                if (!dsInst.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    Empresa.Nome = dsInst.Tables[0].Rows[0]["NOMES_INSTI"].ToString();
                    Empresa.Cnpj = dsInst.Tables[0].Rows[0]["CNPJ_INSTI"].ToString();
                    if (Empresa.CnpjPrinc == null) Empresa.CnpjPrinc = "";
                    // CnpjPrinc and NatJurid are set only while CnpjPrinc is empty, so later calls
                    // for other CNPJs keep the first principal institution.
                    if (Empresa.CnpjPrinc.Equals(""))
                    {
                        Empresa.CnpjPrinc = dsInst.Tables[0].Rows[0]["CNPJ_INSTI"].ToString();
                        Empresa.NatJurid = dsInst.Tables[0].Rows[0]["NTJUR_INSTI"].ToString().Trim() + "";
                    }

                    Empresa.Fone = dsInst.Tables[0].Rows[0]["FONE_INSTI"].ToString();
                    if (!Empresa.Fone.Equals("")) Empresa.Fone = conrel.Funcao.fmtFone(Empresa.Fone);

                    Empresa.Lograd = dsInst.Tables[0].Rows[0]["LOGRA_INSTI"].ToString();
                    Empresa.Cep = dsInst.Tables[0].Rows[0]["CEP_INSTI"].ToString();
                    int nr = 0;
                    // A number that parses to zero, or one that does not parse, is shown as "S/N".
                    int.TryParse(conrel.Funcao.soNumero(dsInst.Tables[0].Rows[0]["NUMER_INSTI"].ToString()), out nr);
                    if (nr > 0) Empresa.Nr = nr.ToString(); else Empresa.Nr = "S/N";
                    Empresa.Bairro = dsInst.Tables[0].Rows[0]["BAIRR_INSTI"].ToString();
                    // The city name comes from a Municipio looked up by the CDMUN_INSTI key.
                    Municipio objMun = new Municipio();
                    objMun.Chave.Value = dsInst.Tables[0].Rows[0]["CDMUN_INSTI"].ToString()+"";
                    objMun.setVlrObjChave();
                    if (objMun != null) Empresa.Cidade = objMun.Nome.Value.ToString() + "";
                    objMun = null;
                }
                else
                {
                    Empresa.Nome = "NOME DA INSTITUICAO";
                    Empresa.Cnpj = "NEW";
                    Empresa.CnpjPrinc = Empresa.Cnpj;
                }
            dsInst.Dispose();
            dsInst = null;

            if (Empresa.CnpjPrinc != null)
            {
                Empresa.EhMultESoc = false;
                // Pipes on both sides make the Contains test match whole CNPJs only, so one CNPJ
                // that is a prefix of another does not match.
                string cnpjsWC = "|22980999000115|22938658000181|14031756000102|";
                Empresa.TemConvWC = cnpjsWC.Contains("|" + Empresa.CnpjPrinc + "|") || frmRescisao.WCComConta();
                // For the first CNPJ in the list, the flag is forced off unless the bank is Oracle
                // or PostgreSQL, which overrides both the list and WCComConta.
                if(Empresa.CnpjPrinc.Equals("22980999000115") && (infoBD.Banco != conrel.Conexao.Banco.Oracle && 
                    infoBD.Banco != conrel.Conexao.Banco.PostgreSql)) Empresa.TemConvWC = false;    

                // EhMultESoc becomes true only when UN_GESTORA has more than one distinct
                // CODIG_INSTI; one or none leaves it false.
                dsInst = infoBD.ObjConexao.getDataSet("select CODIG_INSTI from UN_GESTORA group by CODIG_INSTI", ref infoBD.Conn);
                if (dsInst.Tables.Count > 0)
                    if (dsInst.Tables[0].Rows.Count > 1) Empresa.EhMultESoc = true;
                dsInst.Dispose();
                dsInst = null;
            }
        }
    }
}
