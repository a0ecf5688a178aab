/*
 * Lists the databases this installation can open, lets support users add, edit, remove or search
 * the entries, and restores a backup into the selected entry's database system. When the form is
 * shown, the list is built either from an XML block held by the main form or from listBD.xml
 * beside the executable, whose cells are stored encrypted and are decrypted into FDs. Any add,
 * edit or delete sets FHouvAltArq, and the close handler then encrypts the cells again and
 * rewrites that file. Entering a grid row sets the shared infoBD.Banco and, for Firebird rows, the
 * static FPathBD that the static restOracle reads, so the selected row drives every restore. A
 * restore uses either a local archive or a backup downloaded from the web service, which may come
 * in several parts that juntArqBkp joins and a hash check confirms before restOracle extracts and
 * restores it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Componentes.SYRELIN.Bases;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Folha.classes;
using Folha.cfFolWeb;
using System.Runtime.InteropServices;
using System.Web;
using System.Net;
using System.IO;
using Folha.forms;
using System.Net.Mail;
using comum;

namespace Folha.forms
{
    public partial class frmListBD : frmDialogo
    {
        /// <summary>
        /// FNomArq is the path of listBD.xml and is set only when the list is loaded from disk.
        /// FStrRdePorta holds the text of the last accessed entry before its first ':' and is the
        /// starting value passed to frmCadBD. FStrLocal keeps the last search text so the search
        /// shortcut can repeat it without asking again.
        /// </summary>
        private string FNomArq, FStrRdePorta, FpathEXE, FStrLocal;
        /// <summary>
        /// Holds a single table, MULTI_BANCO, which is the grid's data source. While the form is
        /// open its cells are plain text; they are encrypted only for the moment the file is
        /// written on close.
        /// </summary>
        private System.Data.DataSet FDs;
        /// <summary>
        /// Static because restOracle is static and reads it. It is set in listBDs_CellEnter: empty
        /// for Oracle and PostgreSQL rows, and the row's DESCR_DIRET for any other system.
        /// </summary>
        static private string FPathBD="";
        private string bdPadrao = "";
        /// <summary>
        /// Dirty flag. Once it is true, frmListBD_FormClosed encrypts and rewrites listBD.xml;
        /// while it stays false the file is left as it was.
        /// </summary>
        bool FHouvAltArq = false;

        /// <summary>
        /// pathEXE is the folder where listBD.xml and the PATH helper batch file are read and
        /// written.
        /// </summary>
        public frmListBD(string pathEXE)
        {
            InitializeComponent();
            FpathEXE = pathEXE;
        }
        /// <summary>
        /// Attached to BefCliEnt in frmListBD_Shown, so that event opens the current row just as a
        /// double-click does.
        /// </summary>
        private void clicEntDGV()
        {
            abreSelecionado();
        }
            
        private void frmListBD_Shown(object sender, EventArgs e)
        {
            // The handler is attached here rather than in the constructor. It runs every time
            // Shown fires.
            BefCliEnt += new frmPadrao.BefCliEntEventHandler(clicEntDGV);

            // Support mode is on when the SUPORTE config value is "S" in any case. It can also be
            // switched on below when old-format rows are migrated; without it, the buttons that
            // manage entries and restores are hidden at the end of this method.
            bool temSup = utils.getVlrConfig(Application.StartupPath, "SUPORTE", "N").ToUpper().Equals("S");
            String strs="",ultBdAces="";
            if (infoBD.frmPrin != null)
            {
                int i = 0;
                // Asks the main form for its "BASES" XML block. When there is no main form, or the
                // block is empty, strs stays "" and the list is read from the local file.
                strs = infoBD.frmPrin.getXMLMemor("BASES", ref i);
            }

            if (strs.Equals(""))
            {
                FNomArq = FpathEXE + @"\listBD.xml";
                FDs = new System.Data.DataSet();
                // The last accessed entry is read from config only when the upper-cased executable
                // path contains that text. Otherwise it falls back to the current connection path
                // on the next line.
                if (Application.ExecutablePath.ToUpper().IndexOf("/FOLHA.EXE") >= 0)
                    ultBdAces = utils.getVlrConfig(Application.StartupPath, "ULT_BD_ACES", "");

                if (ultBdAces.Equals(""))
                    ultBdAces = infoBD.ObjConexao.Path;
                
                string cnpjPrin="";

                // First run without a list file. Before a first entry is created, the Oracle bin
                // folder must be on the PATH.
                if (!File.Exists(FNomArq))
                {
                    string path = System.Environment.GetEnvironmentVariable("PATH");
                    string strTxtCaminhoOracle = @"C:\oraclexe\app\oracle\product\11.2.0\server\bin";
                    if (!path.Contains(strTxtCaminhoOracle))
                    {
                        // When the folder is missing, a batch file that appends it with setx is
                        // written and launched, and the method returns with the grid still empty.
                        // The user has to reopen the form once the machine has restarted.
                        Funcao.msgErroSimpl("O caminho do Oracle nao consta na variável PATH. Clique em OK que sera criada. O computador deverá ser reiniciado após o procedimento.");
                        string path2 = FpathEXE + "\\addPathOra.bat";
                        System.IO.StreamWriter file = new System.IO.StreamWriter(path2,false,Encoding.Default);
                        file.WriteLine("echo on");
                        file.WriteLine("setx PATH \"%PATH%;" + strTxtCaminhoOracle + "\"");
                        file.WriteLine("echo %PATH%");
                        file.Close();
                        file.Dispose();
                        utils.abreArqEAgu(path2,"");
                        utils.abreArquiv(path2);
                        return;
                    }
                    Funcao.msgInfoSimpl("O caminho do Oracle consta na variavel PATH do Windows. Será criada uma conexao com o Oracle para seguir com a restauração do back-up.");
                    // The main CNPJ is stored as digits only under CNPJ_MASTER. The restore button
                    // later reads that key before it works on Oracle or PostgreSQL rows.
                    cnpjPrin = utils.inputQuery("Informe o CNPJ principal dessa instalação", "", false);
                    utils.setVlrConfig(Application.StartupPath, "CNPJ_MASTER", Funcao.soNumero(cnpjPrin), false);

                    // Creates the file with a single column and one row holding the encrypted last
                    // accessed path. The column migration below then adds the other columns to the
                    // in-memory table.
                    FDs.Tables.Add("MULTI_BANCO");
                    FDs.Tables[0].Columns.Add("DESCR_DIRET");
                    DataRow dr = FDs.Tables[0].NewRow();
                    dr[0] = Funcao.getEncript(ultBdAces);
                    FDs.Tables[0].Rows.Add(dr);
                    FDs.WriteXml(FNomArq);
                    dr = null;
                }
                else
                    FDs.ReadXml(FNomArq);

                // Migrates lists written before these columns existed. DESCR_SGDB is used as the
                // marker for the three columns added together; URL_PORTAL is checked on its own.
                if (!comum.Funcoes.columExist(FDs.Tables[0], "DESCR_SGDB"))
                {
                    FDs.Tables[0].Columns.Add("DESCR_SGDB");
                    FDs.Tables[0].Columns.Add("OBSER_DIRET");
                    FDs.Tables[0].Columns.Add("CNPJ_INSTI");
                }
                if (!comum.Funcoes.columExist(FDs.Tables[0], "URL_PORTAL"))
                    FDs.Tables[0].Columns.Add("URL_PORTAL");

                // The values read from the file are still encrypted, so the defaults written here
                // are encrypted too. That way getDsDecr decrypts every cell in the same way.
                foreach (DataRow dr in FDs.Tables[0].Rows)
                {
                    if (dr["DESCR_SGDB"].ToString().Equals(""))
                    {
                        dr["DESCR_SGDB"] = Funcao.getEncript("ORACLE");
                        dr["CNPJ_INSTI"] = cnpjPrin.Equals("") ? "" : Funcao.getEncript(cnpjPrin);
                        // Rows without a database system are treated as Oracle, and support mode
                        // is forced on so the user can review the migrated entries.
                        temSup = true;
                    }
                    if (dr["OBSER_DIRET"].ToString().Equals(""))
                    {
                        // An empty description falls back to the path, and the flag makes the
                        // close handler save the migrated file. OBSER_DIRET matters because the
                        // last accessed entry is stored and located by this column.
                        dr["OBSER_DIRET"] = dr["DESCR_DIRET"].ToString();
                        if (!FHouvAltArq)
                            FHouvAltArq = true;
                    }
                }
                FDs = utils.getDsDecr(FDs, false);
            }
            else
            {
                // Branch for a list supplied by the main form. Nothing here is read from or
                // written to listBD.xml.
                DataSet ds = Funcoes.getDsXML(strs);
                string sgdb = "ORACLE";
                string pathAtu = infoBD.ObjConexao.Path;
                string diretBase = pathAtu;
                // For Firebird and PostgreSQL the database name of the open connection becomes the
                // path. For other systems the connection path is kept.
                if (infoBD.ObjConexao.BancoDados == Conexao.Banco.Firebird)
                {
                    diretBase = infoBD.Conn.Database;
                    sgdb = "FIREBIRD";
                }
                else if (infoBD.ObjConexao.BancoDados == Conexao.Banco.PostgreSql)
                {
                    diretBase = infoBD.Conn.Database;
                    sgdb = "POSTGRESQL";
                }
                FDs = new DataSet();
                FDs.Tables.Add("MULTI_BANCO");
                FDs.Tables[0].Columns.Add("DESCR_DIRET");
                FDs.Tables[0].Columns.Add("DESCR_SGDB");
                FDs.Tables[0].Columns.Add("OBSER_DIRET");
                FDs.Tables[0].Columns.Add("CNPJ_INSTI");
                FDs.Tables[0].Columns.Add("URL_PORTAL");
                // The first row always describes the connection currently in use. Its fifth
                // column, URL_PORTAL, is left empty.
                FDs.Tables[0].Rows.Add(new object[] { diretBase, sgdb, "Base atual para lançamentos", Funcao.FmtCNPJ_CPF(Empresa.CnpjPrinc) });
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // BANCO_BASE codes 0 to 3 map to ORACLE, POSTGRESQL, FIREBIRD and MYSQL. Any
                    // other code keeps the value sgdb already had, which is the previous row's
                    // value or, for the first entry, the current connection's.
                    if (dr["BANCO_BASE"].ToString().Equals("0"))
                        sgdb = "ORACLE";
                    else if (dr["BANCO_BASE"].ToString().Equals("1"))
                        sgdb = "POSTGRESQL";
                    else if (dr["BANCO_BASE"].ToString().Equals("2"))
                        sgdb = "FIREBIRD";
                    else if (dr["BANCO_BASE"].ToString().Equals("3"))
                        sgdb = "MYSQL";

                    // Each entry's CNPJ is the main CNPJ followed by its COMPL_BASE suffix. The
                    // restore button later treats digits beyond 14 as that suffix.
                    FDs.Tables[0].Rows.Add(new object[] { diretBase, sgdb, dr["TITUL_BASE"], Empresa.CnpjPrinc + dr["COMPL_BASE"].ToString() });
                }
                ds.Dispose();
            }
            // CNPJs are shown formatted. The close handler turns them back into digits only before
            // saving.
            foreach (DataRow dr in FDs.Tables[0].Rows)
                if(!dr["CNPJ_INSTI"].ToString().Trim().Equals(""))
                    dr["CNPJ_INSTI"] = Funcao.FmtCNPJ_CPF(dr["CNPJ_INSTI"].ToString());
            
            listBDs.DataSource = FDs.Tables[0];

            // Delete needs at least two rows so the list never becomes empty through this form;
            // edit needs at least one.
            btnExcluir.Enabled = FDs.Tables[0].Rows.Count > 1;            
            btnAlterar.Enabled = FDs.Tables[0].Rows.Count > 0;

            listBDs.Columns["DESCR_DIRET"].HeaderText = "Caminho da Base de Dados";
            listBDs.Columns["DESCR_DIRET"].Width = 380;
            listBDs.Columns["DESCR_SGDB"].HeaderText = "SGDB";
            listBDs.Columns["DESCR_SGDB"].Width = 70;
            listBDs.Columns["OBSER_DIRET"].HeaderText = "Observação";
            listBDs.Columns["OBSER_DIRET"].Width = 300;
            listBDs.Columns["CNPJ_INSTI"].HeaderText = "CNPJ do Cliente";
            listBDs.Columns["CNPJ_INSTI"].Width = 120;
            listBDs.Show();

            // With an entry such as "host:path", FStrRdePorta becomes "host"; an entry without ':'
            // is kept whole. The grid is then positioned on the row whose description equals that
            // entry, which matches because abreSelecionado saves OBSER_DIRET under that key.
            if (!ultBdAces.Equals(""))
            {
                if (ultBdAces.IndexOf(":") >= 0)
                    FStrRdePorta = ultBdAces.Remove(ultBdAces.IndexOf(":"));
                else
                    FStrRdePorta = ultBdAces;

                utils.posDGV(listBDs, "OBSER_DIRET", ultBdAces);
            }

            // Users outside support mode can only pick and open a base; every button that manages
            // entries, restores or searches is hidden.
            if (!temSup)
            {
                btnNovo.Visible = false;
                btnAlterar.Visible = false;
                btnExcluir.Visible = false;
                btnRestBkpOrac.Visible = false;
                btnLocalizar.Visible = false;
            }
        }

        /// <summary>
        /// The button is disabled while the dialog is open so a second click cannot open a second
        /// one.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            btnNovo.Enabled = false;
            frmCadBD frmBd = new frmCadBD(FStrRdePorta, false);
            if (frmBd.ShowDialog() == DialogResult.OK)
                if (!frmBd.edtArquivo.Text.Trim().Equals(""))
                {
                    // The new row is added in plain text like the rest of the loaded table. It is
                    // encrypted only when the file is written on close.
                    DataRow dr = FDs.Tables[0].NewRow();
                    dr["DESCR_DIRET"] = frmBd.edtArquivo.Text;
                    if (frmBd.rbSgdb_FB.Checked)
                        dr["DESCR_SGDB"] = "FIREBIRD";
                    else if (frmBd.rbSgdb_PG.Checked)
                        dr["DESCR_SGDB"] = "POSTGRESQL";
                    else
                        dr["DESCR_SGDB"] = "ORACLE";
                    dr["OBSER_DIRET"] = frmBd.edtObs.Text;
                    // A CNPJ is kept only when it has at least one digit, so a box holding only
                    // mask characters is stored as "".
                    if (!Funcao.soNumero(frmBd.edtCNPJ.Text).Equals(""))
                        dr["CNPJ_INSTI"] = frmBd.edtCNPJ.Text;
                    else
                        dr["CNPJ_INSTI"] = "";
                    FDs.Tables[0].Rows.Add(dr);
                    dr = null;

                    btnExcluir.Enabled = FDs.Tables[0].Rows.Count > 1;
                    btnAlterar.Enabled = FDs.Tables[0].Rows.Count > 0;

                    FHouvAltArq = true;

                    // Selects the new row by its description, and the CellEnter call below
                    // refreshes infoBD.Banco and the restore button's label for the current row.
                    utils.posDGV(listBDs, "OBSER_DIRET", frmBd.edtObs.Text);
                }
            frmBd.Dispose();
            btnNovo.Enabled = true;

            listBDs_CellEnter(null,null);
        }

        /// <summary>
        /// Edits the current grid row in place through frmCadBD, filling the dialog from the row
        /// and copying the values back only on OK with a non-empty path.
        /// </summary>
        private void btnAlterar_Click(object sender, EventArgs e)
        {
            btnAlterar.Enabled = false;
            frmCadBD frmBd = new frmCadBD(FStrRdePorta, false);
            frmBd.edtArquivo.Text = listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString();
            if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("FIREBIRD"))
                frmBd.rbSgdb_FB.Checked = true;
            else if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("POSTGRESQL"))
                frmBd.rbSgdb_PG.Checked = true;
            else
                frmBd.rbSgdb_ORA.Checked = true;

            // A CNPJ with a base suffix has more than 14 digits. The mask is removed first so the
            // extra digits are not cut when the text is assigned.
            if(Funcao.soNumero(listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString()).Length > 14)
                frmBd.edtCNPJ.Mask = "";
            
            frmBd.edtCNPJ.Text = listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString();
            frmBd.edtObs.Text = listBDs.CurrentRow.Cells["OBSER_DIRET"].Value.ToString();
            frmBd.edtURLWC.Text = listBDs.CurrentRow.Cells["URL_PORTAL"].Value.ToString();
            // An empty URL is shown as the default service URL. It is saved to the row only if the
            // user confirms with OK.
            if (frmBd.edtURLWC.Text.Trim().Equals(""))
                frmBd.edtURLWC.Text = auxFolWeb.getUrlServCtChq("");


            if (frmBd.ShowDialog() == DialogResult.OK)
                if (!frmBd.edtArquivo.Text.Trim().Equals(""))
                {
                    listBDs.CurrentRow.Cells["DESCR_DIRET"].Value = frmBd.edtArquivo.Text;
                    if (frmBd.rbSgdb_FB.Checked)
                        listBDs.CurrentRow.Cells["DESCR_SGDB"].Value = "FIREBIRD";
                    else if (frmBd.rbSgdb_PG.Checked)
                        listBDs.CurrentRow.Cells["DESCR_SGDB"].Value = "POSTGRESQL";
                    else
                        listBDs.CurrentRow.Cells["DESCR_SGDB"].Value = "ORACLE";
                    listBDs.CurrentRow.Cells["OBSER_DIRET"].Value = frmBd.edtObs.Text;
                    listBDs.CurrentRow.Cells["URL_PORTAL"].Value = frmBd.edtURLWC.Text; 
                    if (!Funcao.soNumero(frmBd.edtCNPJ.Text).Equals(""))
                        listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value = frmBd.edtCNPJ.Text;
                    else
                        listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value = "";

                    FHouvAltArq = true;
                }
            frmBd.Dispose();
            // Called with null arguments to refresh the shared database type and button label from
            // the row that is current now, which the edit may have changed.
            listBDs_CellEnter(null, null);

            btnAlterar.Enabled = true;
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            // Removes the table row at the grid's current row index, which assumes grid rows and
            // table rows are in the same order. Cancelling still refreshes the button states
            // below.
            if (MessageBox.Show("Deseja mesmo excluir o atalho para a base selecionada?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                FDs.Tables[0].Rows.Remove(FDs.Tables[0].Rows[listBDs.CurrentRow.Cells["DESCR_DIRET"].RowIndex]);
                FHouvAltArq = true;
            }
            btnExcluir.Enabled = FDs.Tables[0].Rows.Count > 1;
            btnAlterar.Enabled = FDs.Tables[0].Rows.Count > 0;

            listBDs_CellEnter(null, null);
        }

        /// <summary>
        /// Saves the list only when something changed. Each CNPJ is reduced to digits, every
        /// non-empty cell is encrypted, and the file is written; the table is then decrypted back
        /// before it is disposed.
        /// </summary>
        private void frmListBD_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (FHouvAltArq)
            {
                foreach (DataRow dr in FDs.Tables[0].Rows)
                {
                    dr["CNPJ_INSTI"] = Funcao.soNumero(dr["CNPJ_INSTI"].ToString());
                    for (int i = 0; i < FDs.Tables[0].Columns.Count; i++)
                        if (!dr[i].ToString().Equals(""))
                            dr[i] = Funcao.getEncript(dr[i].ToString());
                }
                FDs.WriteXml(FNomArq);

                FDs = utils.getDsDecr(FDs, false);
            }
            FDs.Dispose();
        }
        /// <summary>
        /// Confirms the dialog with the current row, whose values the caller reads through the
        /// public grid. The row's description is kept as the last accessed entry so the next
        /// opening starts on it.
        /// </summary>
        private void abreSelecionado()
        {
            this.DialogResult = DialogResult.OK;
            if (Application.ExecutablePath.ToUpper().IndexOf("/FOLHA.EXE") >= 0)
                utils.setVlrConfig(Application.StartupPath, "ULT_BD_ACES", listBDs.CurrentRow.Cells["OBSER_DIRET"].Value.ToString(), false);
            this.Close();
        }
        private void listBDs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            abreSelecionado();
        }

        /// <summary>
        /// Label for the restore button. PostgreSQL rows read "Restaurar POSTGRESQL", and other
        /// systems read "Restaurar back-up " followed by the system name.
        /// </summary>
        private void ajustExibBbnRest()
        {
            if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("POSTGRESQL"))
                btnRestBkpOrac.Text = "Restaurar " + listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString();
            else
                btnRestBkpOrac.Text = "Restaurar back-up " + listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString();
        }

        /// <summary>
        /// Runs whenever a cell is entered and is also called directly with null arguments. It
        /// keeps the global infoBD.Banco and the static FPathBD in step with the current row before
        /// any restore.
        /// </summary>
        private void listBDs_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value != null)
            {
                FPathBD = "";
                ajustExibBbnRest();
                // Only ORACLE and POSTGRESQL are matched by name. FIREBIRD, MYSQL and any other
                // value take the Firebird branch, which also supplies the database path for
                // restOracle.
                if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("ORACLE"))
                    infoBD.Banco = Conexao.Banco.Oracle;
                else if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("POSTGRESQL"))
                    infoBD.Banco = Conexao.Banco.PostgreSql;
                else
                {
                    infoBD.Banco = Conexao.Banco.Firebird;
                    FPathBD = listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString();
                }
            }
        }
        /// <summary>
        /// Restores an archive whose file name encodes the CNPJ. For example, "123456780001955.GDB"
        /// gives 15 digits; the last one is dropped, and the remaining 14 must pass the CNPJ check.
        /// Names with any other digit count are rejected with the error message at the end.
        /// </summary>
        public static void restOracle(string arquivoBkp)
        {
            Empresa.Cnpj = Funcao.soNumero(Path.GetFileNameWithoutExtension(arquivoBkp));
            bool isCNPJ = false;
            if (Empresa.Cnpj.Length == 15)
            {
                Empresa.Cnpj = Empresa.Cnpj.Remove(Empresa.Cnpj.Length - 1, 1);
                isCNPJ = Funcao.cpf_cnpjOK(Empresa.Cnpj);
            }
            if (isCNPJ)
            {

                // Files are extracted into a temp folder under the startup path. The expected
                // extracted name is the CNPJ plus "0" with .FDB, or .FBK for Firebird, or .FPG for
                // PostgreSQL.
                String tmp = Application.StartupPath + @"\temp";
                if (!Directory.Exists(tmp))
                    Directory.CreateDirectory(tmp);
                string arqGDB = tmp + "\\" + Empresa.Cnpj + "0.FDB";
                if (infoBD.Banco == Conexao.Banco.Firebird)
                {
                    // For Firebird the connection path is taken from FPathBD, which holds the
                    // value set when the grid row was last entered.
                    infoBD.ObjConexao.Path = FPathBD;
                    arqGDB = arqGDB.Replace(".FDB", ".FBK");
                }
                else if (infoBD.Banco == Conexao.Banco.PostgreSql)
                    arqGDB = arqGDB.Replace(".FDB", ".FPG");

                // Records whether an extracted file was already present. In that case it is kept
                // after the restore, while a file created by this run is deleted.
                bool houvArqTmp = false;
                String nomArqDes = "";
                if (File.Exists(arqGDB))
                {
                    houvArqTmp = true;
                    bool excArq = true;
                    // On hosts whose name contains that text the question is skipped and the file
                    // is always extracted again. Answering No reuses the existing extracted file
                    // as the result.
                    if(!Dns.GetHostName().ToUpper().Contains("ESTACAODEV"))
                        excArq = System.Windows.Forms.MessageBox.Show("Existe um arquivo na pasta temporária. Deseja sobreescrever o mesmo?", "Exemplo Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes;
                    if (excArq)
                        Backup.desCompWinRar(arquivoBkp, tmp, ref nomArqDes);
                    else
                        nomArqDes = arqGDB;
                }
                else
                    Backup.desCompWinRar(arquivoBkp, tmp, ref nomArqDes);
                
                if (infoBD.Banco == Conexao.Banco.PostgreSql)
                {
                }
                // An empty name means extraction produced nothing, and the user is told to extract
                // the archive by hand into the temp folder and restore from there.
                if (nomArqDes.Equals(""))
                    Funcao.msgErroSimpl("Não foi possível descompactar o arquivo de Backup!\nComo sugestão, renomeie a extensão do arquivo de Back-up para .rar e tente extrair o arquivo manualmente. Se conseguir extrair, copie o arquivo extraído para o diretório "+tmp+" e repita a restauração apontando para esse arquivo que foi copiado para o diretorio temporário.");
                else
                    if (Path.GetExtension(nomArqDes).ToLower().Equals(".fbk") && infoBD.Banco == Conexao.Banco.Oracle)
                        Funcao.msgErroSimpl("Esse arquivo descompactado é Firebird e o Banco Solicitado Oracle!!!");
                    else
                        if (Path.GetExtension(nomArqDes).ToUpper().Equals(".FDB") && infoBD.Banco == Conexao.Banco.Firebird)
                            Funcao.msgErroSimpl("Esse arquivo descompactado é Oracle e o Banco Solicitado Firebird!!!");
                        else
                        {
                            // The restore reads the expected name arqGDB, not the name returned by
                            // the extraction.
                            Backup.restBack(arqGDB, true);
                            infoBD.Banco = Conexao.Banco.Firebird;
                            if (!houvArqTmp)
                                File.Delete(arqGDB);
                        }
            }
            else
                MessageBox.Show("Arquivo fora do padrão estabelecido!!!", "Exemplo Sistemas", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
        /// <summary>
        /// Returns the digits of the current row's CNPJ. When the row has none, the row's path is
        /// opened as a Firebird database and the CNPJ of the first INSTITUICAO row by code is used,
        /// or else the user is asked to type it.
        /// </summary>
        private string getCNPJ()
        {
            string cnpj = Funcao.soNumero(listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString());
            if (cnpj.Equals(""))
            {
                Conexao conn = new Conexao(Conexao.Banco.Firebird, "FOLHA", listBDs.CurrentRow.Cells["DESCR_DIRET"].Value.ToString(), "SYSDBA", "masterkey");
                IDbConnection conexao = conn.getConexao();
                try
                {
                    conexao.Open();
                    DataSet ds = conn.getDataSet("select CNPJ_INSTI from INSTITUICAO order by CODIG_INSTI", ref conexao);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        cnpj = ds.Tables[0].Rows[0]["CNPJ_INSTI"].ToString();
                        // A CNPJ found in the database or typed by the user is written back into
                        // the row, and the flag makes the close handler save it.
                        listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value = cnpj;
                        FHouvAltArq = true;
                    }
                    else
                    {
                        cnpj = utils.inputQuery("Nessa base não consta o CNPJ da Instituição. Informe-o manualmente","",false);
                        if (!cnpj.Equals(""))
                        {
                            listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value = Funcao.soNumero(cnpj);
                            FHouvAltArq = true;
                        }
                    }
                    ds.Dispose();
                    ds = null;
                }
                catch
                {
                    cnpj = utils.inputQuery("Houve um erro ao tentar buscar o CNPJ. Informe-o manualmente", "", false);
                    if (cnpj.Equals(""))
                        Funcao.msgErroSimpl("Erro ao tentar buscar o CNPJ!!!");
                    else
                    {
                        listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value = Funcao.soNumero(cnpj);
                        FHouvAltArq = true;
                    }
                }
                finally
                {
                    // Runs on every path, so the connection is closed and disposed even when the
                    // query failed.
                    conexao.Close();
                    conexao.Dispose();
                    conexao = null;
                }
                conn = null;
            }
            GC.Collect();
            return Funcao.soNumero(cnpj);
        }
        /// <summary>
        /// Joins the part files in diretBkp whose names start with nomInicial into nomArqFinal, in
        /// the order of the number that follows the prefix. For example, parts "B_1", "B_10" and
        /// "B_2" are joined as 1, 2, 10, because CODIGO is an int column and the sort is numeric.
        /// </summary>
        private void juntArqBkp(string diretBkp, string nomInicial, string nomArqFinal, bool remArqTemp)
        {
            string[] arqs = Directory.GetFiles(diretBkp);
            System.Data.DataTable tbl = new System.Data.DataTable();
            tbl.Columns.Add("CODIGO", typeof(int));
            tbl.Columns.Add("NOME");
            int lote;
            FileInfo fi;
            long qte = 0;
            foreach (string arq in arqs)
            {
                fi = new FileInfo(arq);
                if (fi.Name.StartsWith(nomInicial))
                {
                    // Only the digits after the prefix form the part number. A name with no digits
                    // there gives whatever StrToInt returns for "".
                    lote = Funcoes.StrToInt(Funcao.soNumero(fi.Name.Substring(nomInicial.Length)));
                    tbl.Rows.Add(new object[] { lote.ToString(), arq });
                    qte += fi.Length;
                }
                fi = null;
            }
            tbl.DefaultView.Sort = "CODIGO";
            tbl = tbl.DefaultView.ToTable();

            // juntar no aqrquivo
            utils.inicParada("Aguarde, juntando arquivos temporarios");
            // The combined file is built in one array sized to the total length of the matching
            // parts, so all parts are held in memory at once.
            Byte[] bte = new Byte[qte];
            long passo = 0;
            foreach (DataRow dr in tbl.Rows)
            {
                // Each part is read whole, copied onto the end of the array, and deleted
                // afterwards when remArqTemp is set. Parts are deleted before the joined file is
                // written.
                utils.cancParada(tbl.Rows.Count, false);
                var fs = new FileStream(dr["NOME"].ToString(), FileMode.Open);
                var reader = new BinaryReader(fs);
                byte[] buffer = reader.ReadBytes((int)fs.Length);
                for (int i = 0; i < buffer.Length; i++)
                {
                    bte[passo] = buffer[i];
                    passo++;
                }
                fs.Close();
                fs.Dispose();
                reader.Close();
                reader = null;
                if (remArqTemp)
                    File.Delete(dr["NOME"].ToString());
            }
            tbl.Dispose();
            // FileMode.Create replaces any existing file with the same name. A write failure only
            // shows a message, and the caller's hash check then decides whether the result is
            // used.
            var fsTgt = new FileStream(nomArqFinal, FileMode.Create, FileAccess.ReadWrite);
            try
            {
                fsTgt.Write(bte, 0, bte.Length);
            }
            catch
            {
                Funcao.msgErroSimpl("Erro ao tentar juntar o arquivo localmente!!!");
            }
            finally
            {
                fsTgt.Close();
                fsTgt = null;
                bte = null;
            }
            utils.finalParada();
        }
        /// <summary>
        /// Returns true only when the name, resolved against the directory, lands strictly inside
        /// it. The trailing separator stops a sibling such as "C:\Dados2" from passing for
        /// "C:\Dados". The length check rejects the directory itself. For example, "..\x.bak" under
        /// "C:\Dados" resolves to "C:\x.bak" and gives false. Any path error from GetFullPath also
        /// gives false.
        /// </summary>
        private static bool nomeDentroDir(string diret, string nomArqui)
        {
            try
            {
                string baseDir = Path.GetFullPath(diret).TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string caminho = Path.GetFullPath(Path.Combine(baseDir, nomArqui));
                return caminho.Length > baseDir.Length && caminho.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Restores the selected entry from a local archive or from a backup kept on the web
        /// service. It disables the button during the work and re-enables it, with its label
        /// restored, on every exit shown.
        /// </summary>
        private void btnRestBkpOrac_Click(object sender, EventArgs e)
        {
            btnRestBkpOrac.Enabled = false;

            btnRestBkpOrac.Text = "Aguarde...";
            frmPrincipal.FAuxAguard = "";
            String cnpj = getCNPJ();

            bool temComp = false;
            // Digits beyond 14 are the base suffix. It is handed to the main form as COMPL_BASE,
            // and the CNPJ is cut to 14 digits. With a suffix the web service lookup is skipped
            // and only a local file can be chosen.
            if (cnpj.Length > 14)
            {
                String compBase = cnpj.Substring(14);
                infoBD.frmPrin.setVlrVar("COMPL_BASE", compBase);
                cnpj = cnpj.Remove(14);
                temComp = true;
            }

            // Oracle and PostgreSQL restores need the main CNPJ in config. It is asked for once
            // and stored as digits only.
            if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("ORACLE") || listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("POSTGRESQL"))
            {
                string cnpjPrin = utils.getVlrConfig(Application.StartupPath, "CNPJ_MASTER", "");
                if (cnpjPrin.Equals(""))
                {
                    cnpjPrin = utils.inputQuery("Informe o CNPJ Principal do Oracle:", "", false);
                    utils.setVlrConfig(Application.StartupPath, "CNPJ_MASTER", Funcao.soNumero(cnpjPrin), false);
                }
            }

            bool restDoServ = false;
            string bkpServ = "";
            string qtdeByte = "";
            string tmp1 = "";
            int dt = 0;
            auxFolWeb serv = null;

            String diretBkp = "", nomArq="", hashFileSrv="";
            
            if (!temComp)
            {
                // The service URL comes from the row, with the default service URL used when the
                // row has none.
                serv = new global::Folha.classes.auxFolWeb(true);
                serv.UrlCtChq = listBDs.CurrentRow.Cells["URL_PORTAL"].Value.ToString();
                if (serv.UrlCtChq.Equals(""))
                {
                    Funcao.msgInfoSimpl("A URL do WebService dessa base está vazia e será utilizada a padrão do Servidor web Exemplo Sistemas!");
                    serv.UrlCtChq = auxFolWeb.getUrlServCtChq("");
                }

                // The server file name is the CNPJ plus "5" and .GDB, or .FB_BKP for Firebird
                // rows. With a 14-digit CNPJ this gives the 15-digit name that restOracle expects.
                nomArq = cnpj + "5.GDB";

                if (listBDs.CurrentRow.Cells["DESCR_SGDB"].Value.ToString().Equals("FIREBIRD"))
                    nomArq = cnpj + "5.FB_BKP";

                diretBkp = @"Dados\CtChq\" + cnpj + @"\bkp";
                String dtBkp = "";
                DataSet ds = serv.getInfBkpServ(cnpj, nomArq, diretBkp, ref bkpServ);
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The service answers in one of two shapes. The DATA_MODIF shape gives a
                        // date text, a size and a part count. The other gives date, time and
                        // system, a part count, a file hash, and a yyyyMMdd integer in dt that
                        // selects the multi-part download below.
                        if (Funcoes.columExist(ds.Tables[0], "DATA_MODIF"))
                        {
                            dtBkp = ds.Tables[0].Rows[0]["DATA_MODIF"].ToString();
                            qtdeByte = ds.Tables[0].Rows[0]["QUANT_BYTE"].ToString();
                            tmp1 = ds.Tables[0].Rows[0]["QTDE_LOTE"].ToString();
                        }
                        else
                        {
                            dt = Funcoes.StrToInt(Funcoes.StrToDate(ds.Tables[0].Rows[0]["DATA"].ToString()).ToString("yyyyMMdd"));
                            dtBkp = ds.Tables[0].Rows[0]["DATA"].ToString() + " às " + ds.Tables[0].Rows[0]["HORA"].ToString() + " (" + ds.Tables[0].Rows[0]["SGDB"].ToString() + ")";
                            tmp1 = ds.Tables[0].Rows[0]["QTDE_ARQUI"].ToString();
                            hashFileSrv = ds.Tables[0].Rows[0]["HASH"].ToString();
                        }
                    }
                ds.Dispose();

                // Without backup information from the server, no choice is offered and a local
                // file is requested. Cancelling the choice returns at once with the button
                // restored.
                if (!dtBkp.Equals(""))
                {
                    frmOpcoes ops = new frmOpcoes();
                    ops.Width += ops.Width / 2;
                    ops.rbOpcao_1.Text = "Restaurar de arquivo back-up existente nesse computador";
                    ops.rbOpcao_2.Text = "Utilizar o back-up de " + dtBkp + ", disponível no Servidor WEB";

                    if (ops.ShowDialog() == DialogResult.OK)
                    {
                        if (ops.rbOpcao_2.Checked)
                            restDoServ = true;
                    }
                    else
                    {
                        btnRestBkpOrac.Enabled = true;
                        ajustExibBbnRest();
                        return;
                    }
                    ops.Dispose();
                }
            }
            // Local path: the chosen file goes straight to restOracle, which checks that its name
            // encodes a valid CNPJ.
            if (!restDoServ)
            {
                OpenFileDialog p = new OpenFileDialog();
                if (p.ShowDialog() == DialogResult.OK)
                    restOracle(p.FileName);
                p.Dispose();
                p = null;
                listBDs.Focus();
            }
            else
            {
                string nomChaveConfSalv = "ULTDIR_BKP";
                // The download folder is remembered under ULTDIR_BKP, with the Dados folder under
                // the startup path as the default. An empty answer to the prompt cancels the
                // download without a message.
                string dirSalvo = utils.getVlrConfig(Application.StartupPath, nomChaveConfSalv, Application.StartupPath + @"\Dados");
                if (dirSalvo.Equals(""))
                    dirSalvo = Application.StartupPath + @"\Dados";
                dirSalvo = utils.inputQuery("Informe o diretório para Back-UP", dirSalvo, false);

                if (!dirSalvo.Equals(""))
                {
                    utils.setVlrConfig(Application.StartupPath, nomChaveConfSalv, dirSalvo, false);
                    bool arqExists = false;
                    // A single-file backup (a part count of at most 1 in the DATA_MODIF shape) is
                    // downloaded in one call. When the DATA_MODIF shape reports more than one
                    // part, neither download runs, arqExists stays false and the failure message
                    // is shown.
                    if (Funcoes.StrToIntDef(tmp1, 0) <= 1 && dt==0)
                        arqExists = serv.buscArqByte(nomArq, diretBkp, dirSalvo, false, ref bkpServ);
                    else
                    {
                        String nomIni="";
                        int pos = 0;
                        if (dt > 0)
                        {
                            // Multi-part backups live in a server folder named "bkpnew" followed
                            // by the date number, and the service lists their file names.
                            diretBkp = diretBkp + @"new\"+ dt.ToString();
                            DataSet pegArqsServ = serv.getArqBkpnew(cnpj, dt);
                            arqExists = false;

                            int contArqs = 1;
                            bool baixNvmtBD = true;
                            bool existArqPar = false;
                            // Looks for a part already in the download folder. Names that would
                            // resolve outside that folder are skipped by nomeDentroDir. The prefix
                            // before the last '_', or before the last '.' when there is no '_', is
                            // taken from the first part found; "B_7" gives "B".
                            foreach (DataRow dr in pegArqsServ.Tables[0].Rows)
                                if (nomeDentroDir(dirSalvo, dr[0].ToString()) && File.Exists(dirSalvo + @"\" + dr[0].ToString()))
                                {
                                    pos = dr[0].ToString().LastIndexOf("_");
                                    if (pos < 0)
                                        pos = dr[0].ToString().LastIndexOf(".");
                                    if (nomIni.Equals("") && pos > 0)
                                        nomIni = dr[0].ToString().Remove(pos);
                                    existArqPar = true;
                                    break;
                                }
                            if (existArqPar)
                            {
                                // Yes deletes every listed part that is present, so all of them
                                // are downloaded again. No keeps them, and baixNvmtBD set to false
                                // lets the loop below reuse them.
                                if (MessageBox.Show("Existe arquivo parcial salvo no diretorio informado. Deseja sobrescreve-lo(s)?", "Exemplo Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    foreach (DataRow dr in pegArqsServ.Tables[0].Rows)
                                            if (nomeDentroDir(dirSalvo, dr[0].ToString()) && File.Exists(dirSalvo + @"\" + dr[0].ToString()))
                                                File.Delete(dirSalvo+@"\"+dr[0].ToString());
                                }
                                else
                                        baixNvmtBD = false;
                            }
                            foreach (DataRow dr in pegArqsServ.Tables[0].Rows)
                            {
                                // Progress text for the wait screen, shown as the current step
                                // over the part count reported by the server.
                                frmPrincipal.FAuxAguard = "Etapa: " + contArqs.ToString() + "/" + tmp1;
                                
                                bkpServ = "";
                                // Entries whose name contains "logcompleto" are neither downloaded
                                // nor checked, and the result of the previous part carries over.
                                if (!dr[0].ToString().ToLower().Contains("logcompleto"))
                                {
                                    arqExists = false;
                                    bool nomeOk = nomeDentroDir(dirSalvo, dr[0].ToString());
                                    // When parts are reused, a part counts as present only if it
                                    // exists and no file named with its dots turned into
                                    // underscores plus ".xml" sits beside it. Missing parts are
                                    // downloaded.
                                    if (!baixNvmtBD && nomeOk)
                                        arqExists = File.Exists(dirSalvo + @"\" + dr[0].ToString()) && !File.Exists(dirSalvo + @"\" + dr[0].ToString().Replace(".", "_") + ".xml");
                                    if (!arqExists && nomeOk)
                                        arqExists = serv.buscArqByte(dr[0].ToString(), diretBkp, dirSalvo, false, ref bkpServ);
                                    pos = dr[0].ToString().LastIndexOf("_");
                                    if (pos < 0)
                                        pos = dr[0].ToString().LastIndexOf(".");
                                    if (nomIni.Equals("") && pos > 0)
                                        nomIni = dr[0].ToString().Remove(pos);
                                }
                                // Stops at the first part that could not be obtained, leaving
                                // arqExists false so nothing is joined and the failure message is
                                // shown.
                                if (!arqExists)
                                {
                                    break;
                                }
                                contArqs++;
                            }
                            frmPrincipal.FAuxAguard = "";
                            pegArqsServ.Dispose();
                        }

                        frmPrincipal.FAuxAguard = "";
                        if (arqExists)
                        {
                            // Joins the downloaded parts into the expected backup name and deletes
                            // the parts. The joined file is used only if its hash equals the one
                            // the server reported.
                            juntArqBkp(dirSalvo, nomIni, dirSalvo + @"\" + nomArq, true);
                            string chMd5 = Funcoes.GetHashFromFile(dirSalvo + @"\" + nomArq);
                            if (!hashFileSrv.Equals(chMd5))
                            {
                                arqExists = false;
                                Funcao.msgErroSimpl("O arquivo restaurado (" + dirSalvo + ") não bate com o arquivo que consta no servidor");
                            }
                        }
                    }
                    
                    // Restores only a complete download. The path handed to restOracle keeps the
                    // server file name, which carries the CNPJ that restOracle checks.
                    if (arqExists)
                        restOracle(dirSalvo + @"\" + nomArq);
                    else
                        Funcao.msgErroSimpl("O back-up não foi salvo completamente. Tente novamente!!!");
                }
            }
            serv = null;
            listBDs.Focus();

            btnRestBkpOrac.Enabled = true;
            ajustExibBbnRest();
        }

        /// <summary>
        /// With consDiret true, the stored text is searched again without asking. An empty text
        /// ends the search at once.
        /// </summary>
        void localiza(bool consDiret)
        {
            if (FStrLocal == null)
                FStrLocal = "";
            if (!consDiret)
            FStrLocal = utils.inputQuery("Informe a palavra ou parte a localizar", FStrLocal, false);
            
            if (FStrLocal.Trim().Equals(""))
                return;
            
            // Tries the columns in order, system, description and CNPJ, and for CNPJ both the text
            // as typed and its formatted form. A message appears only when every attempt fails.
            if (!utils.posDGVLike(listBDs, "DESCR_SGDB", FStrLocal))
                if (!utils.posDGVLike(listBDs, "OBSER_DIRET", FStrLocal))
                    if (!utils.posDGVLike(listBDs, "CNPJ_INSTI", FStrLocal))
                        if (!utils.posDGVLike(listBDs, "CNPJ_INSTI", Funcao.FmtCNPJ_CPF(FStrLocal)))
                            System.Windows.Forms.MessageBox.Show("Nada encontrado com o argumento informado a partir da linha de baixo dos campos: Descrição, Obs ou CNPJ!!!");
        }
        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            localiza(false);
        }

        /// <summary>
        /// Ctrl+L or F7 searches, repeating the last text when there is one. Ctrl+Shift+L shows or
        /// hides the button that removes a CNPJ's temporary server files.
        /// </summary>
        private void frmListBD_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.L | Keys.Control) || e.KeyData == (Keys.F7))
            {
                bool consDiret = false;
                if (FStrLocal!=null)
                    consDiret = !FStrLocal.Trim().Equals("");

                localiza(consDiret);
            }
            else if (e.KeyData == (Keys.L | Keys.Shift | Keys.Control))
                btnDelArqTempCNPJ.Visible = !btnDelArqTempCNPJ.Visible;
        }

        /// <summary>
        /// Joins local parts whose names start with the CNPJ plus "5T.GDB" from a fixed folder into
        /// the CNPJ plus "5.GDB", then restores that file.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            listBDs.Focus();
            String cnpj = Funcao.soNumero(listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString());
            if (Funcao.soNumero(cnpj).Equals(""))
                cnpj = utils.inputQuery("Nessa base não consta o CNPJ da Instituição. Informe-o manualmente", "", false);
            if (cnpj.Equals(""))
               return;

            // The CNPJ is padded with leading zeros to 14 digits, so "123" becomes
            // "00000000000123" and the file name still encodes 15 digits for restOracle.
            cnpj = Funcao.soNumero(cnpj).PadLeft(14,'0');
            string arqGDB = cnpj + "5.GDB";
            string diretBkp = @"D:\bkp_oracle";
            juntArqBkp(diretBkp, cnpj + "5T.GDB", diretBkp + @"\" + arqGDB, true);
            restOracle(diretBkp + @"\" + arqGDB);
        }

        private void btnDelArqTempCNPJ_Click(object sender, EventArgs e)
        {
            listBDs.Focus();
            string cnpj = Funcao.soNumero(listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString());
            if (Funcao.soNumero(cnpj).Equals(""))
                cnpj = utils.inputQuery("Nessa base não consta o CNPJ da Instituição. Informe-o manualmente", "", false);
            if (Funcao.soNumero(cnpj).Equals(""))
                return;

            // The service URL comes from config, with a default when the key is missing. The
            // timeout is then multiplied by 1000.
            global::Folha.cfFolWeb.cfFolWeb servWeb = (global::Folha.cfFolWeb.cfFolWeb)utils.getServCF(true, "cfFolWeb");
            servWeb.Url = utils.getVlrConfig(Application.StartupPath, "url_folhaweb", "http://www.folhaweb.example/wc/cfFolWeb.asmx");

            servWeb.Timeout *= 1000;
            try
            {
                utils.inicParada("Aguarde, removendo arquivos temporários...");

                // The request is a one-row table with the CNPJ, serialized to XML and compressed.
                // It is sent together with a compressed hash of an ID built from the current time.
                System.Data.DataTable tbl = new System.Data.DataTable();
                tbl.Columns.Add("CNPJ_INSTI");
                tbl.Rows.Add(new object[] { cnpj });
                String xml = Funcoes.getXMLTblSemAjust(tbl);
                tbl.Dispose();
                tbl = null;
                byte[] arrData = servWeb.remArqTempor(Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now,0)))), Funcoes.StrToByteArr(Funcoes.getZIP2(xml)));
                utils.finalParada();
                if (arrData != null)
                {
                    String strRetWeb = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(arrData));
                    // A reply containing "ID001" is an error, and its text from the sixth
                    // character on is shown. Any other reply is read as a DataSet and its first
                    // table is displayed.
                    if (!strRetWeb.Contains("ID001"))
                    {
                        var mstrm = new MemoryStream(Encoding.Default.GetBytes(strRetWeb));
                        DataSet ds = new DataSet();
                        ds.ReadXml(mstrm);
                        mstrm.Dispose();
                        mstrm = null;
                        frmCargo.exbRelFunc(ds.Tables[0],"");
                        ds.Dispose();
                    }
                    else
                        Funcao.msgErroSimpl(strRetWeb.Substring(5));
                }
                arrData = null;
            }
            catch (Exception ex)
            {
                utils.finalParada();
                Funcao.msgErroSimpl("Houve excessão: " + ex.Message.ToString());
            }
            finally
            {
                servWeb.Dispose();

                servWeb = null;
            }
        }
        /// <summary>
        /// After confirmation, looks up the Oracle user named by the main CNPJ, shows the result,
        /// and renames the user with the first returned row's user# to the current row's CNPJ
        /// digits.
        /// </summary>
        private void btnAltIDUser_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja mesmo alterar o Usuário de: " + Empresa.CnpjPrinc + " para: " + Funcao.soNumero(listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString())  + "?", "Exemplo Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DataSet ds = infoBD.ObjConexao.getDataSet("select user#,NAME from SYS.user$ where NAME = '" + (Empresa.CnpjPrinc ?? "").Replace("'", "''") + "'", ref infoBD.Conn);
                frmCargo.exbRelFunc(ds.Tables[0], "");
                ExecBanco exc = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                string alt = "update SYS.user$ SET NAME='" + Funcao.soNumero(listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString()) + "' where user#=" + ds.Tables[0].Rows[0]["user#"].ToString();
                exc.alterBD(alt);
                exc = null;
                ds.Dispose();
            }
        }
        /// <summary>
        /// Sends the rows of tblOrigem to a web database as multi-row INSERT statements of up to 30
        /// rows. Every value is sent as a quoted string, with single quotes doubled. vlrEstra must
        /// have the same length as cposExtras for the values to line up with the columns. A null
        /// table returns false, and an empty table sends nothing and returns true.
        /// </summary>
        static public bool addMultRegistr(System.Data.DataTable tblOrigem, string nomTblDestin, string[] cposExtras, string[] vlrEstra, string nomBco)
        {
            if (tblOrigem == null)
                return false;

            bool retorno = true;

            string sqlIns = "insert into " + nomTblDestin + " (";

            for (int i = 0; i < tblOrigem.Columns.Count; i++)
                sqlIns = sqlIns + tblOrigem.Columns[i].ColumnName + ", ";
            if (cposExtras != null)
            {
                foreach (string str in cposExtras)
                    sqlIns = sqlIns + str + ", ";
            }
            // Cuts the last ", " from the column list. The same trimming closes each row tuple
            // and, before a send, the last tuple.
            sqlIns = sqlIns.Remove(sqlIns.Length - 2) + ") values ";
            string sqlInsTmp = "";
            int maxLinVar = 30, qtde = 0;
            int cont = tblOrigem.Rows.Count;
            foreach (DataRow dr in tblOrigem.Rows)
            {
                cont--;
                frmPrincipal.FAuxAguard = "Faltando enviar: " + cont.ToString();
                
                sqlInsTmp = sqlInsTmp + "(";
                for (int i = 0; i < tblOrigem.Columns.Count; i++)
                    sqlInsTmp = sqlInsTmp + "'" + dr[tblOrigem.Columns[i].ColumnName].ToString().Replace("'", "''") + "', ";
                if (vlrEstra != null)
                {
                    foreach (string str in vlrEstra)
                        sqlInsTmp = sqlInsTmp + "'" + (str ?? "").Replace("'", "''") + "', ";
                }
                sqlInsTmp = sqlInsTmp.Remove(sqlInsTmp.Length - 2) + "), ";
                qtde++;
                // A batch is sent when it reaches 30 rows or when the last row is added. For
                // example, 65 rows go out as 30, 30 and 5. The first failed send stops the loop,
                // returns false and leaves the remaining rows unsent.
                if (qtde == maxLinVar || cont==0)
                {
                    sqlInsTmp = sqlIns + sqlInsTmp.Remove(sqlInsTmp.Length - 2);
                    if (!utils.execSQLWEB(sqlInsTmp, "Aguarde, executando instrucao na web", nomBco))
                    {
                        retorno = false;
                        break;
                    }
                    sqlInsTmp = "";
                    qtde = 0;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Builds the CREATE TABLE text for DADOS_ENVIAR and ITENS_ENVIAR from field definitions
        /// and returns one INSTRUCAO row for each table, in that order.
        /// </summary>
        private System.Data.DataTable getScriptBaseCtChq()
        {
            System.Data.DataTable dtScript = new System.Data.DataTable();
            dtScript.Columns.Add("INSTRUCAO");

            SYRELINClassBD cbd = new Servidor();

            // The fields of each table are listed in column order. isChavPrim marks the fields
            // that form the primary key: CNPJ, link code and payroll code, plus the event code in
            // ITENS_ENVIAR.
            StrSYRELINField fStr_CNPJ_DADOS = new StrSYRELINField("DADOS_ENVIAR", "(14)");
            fStr_CNPJ_DADOS.NomField = "CNPJ_INSTI";
            fStr_CNPJ_DADOS.isChavPrim = true;
            StrSYRELINField fStr_CODIG_VINCU = new StrSYRELINField("DADOS_ENVIAR", "(30)");
            fStr_CODIG_VINCU.NomField = "CODIG_VINCU";
            fStr_CODIG_VINCU.isChavPrim = true;
            IntSYRELINField fInt_CODIG_FOLHA = new IntSYRELINField("DADOS_ENVIAR");
            fInt_CODIG_FOLHA.NomField = "CODIG_FOLHA";
            fInt_CODIG_FOLHA.isChavPrim = true;
            StrSYRELINField fStr_CPF = new StrSYRELINField("DADOS_ENVIAR", "(14)");
            fStr_CPF.NomField = "CPF";
            IntSYRELINField fInt_EXERC_FOLHA = new IntSYRELINField("DADOS_ENVIAR");
            fInt_EXERC_FOLHA.NomField = "EXERC_FOLHA";
            StrSYRELINField fStrEnvioOk = new StrSYRELINField("DADOS_ENVIAR", "(1)");
            fStrEnvioOk.NomField = "ENVIO_OK";
            StrSYRELINField fStrTIT1 = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrTIT1.NomField = "TIT1";
            StrSYRELINField fStrTIT2 = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrTIT2.NomField = "TIT2";
            StrSYRELINField fStrTIT3 = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrTIT3.NomField = "TIT3";
            StrSYRELINField fStrLINHA1FUNC = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrLINHA1FUNC.NomField = "LINHA1FUNC";
            StrSYRELINField fStrLINHA2FUNC = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrLINHA2FUNC.NomField = "LINHA2FUNC";
            StrSYRELINField fStrLINHA3FUNC = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrLINHA3FUNC.NomField = "LINHA3FUNC";
            StrSYRELINField fStrMENS1_CTCHQ = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrMENS1_CTCHQ.NomField = "MENS1_CTCHQ";
            StrSYRELINField fStrMENS2_CTCHQ = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrMENS2_CTCHQ.NomField = "MENS2_CTCHQ";
            StrSYRELINField fStrMENS_BANCO = new StrSYRELINField("DADOS_ENVIAR", "(255)");
            fStrMENS_BANCO.NomField = "MENS_BANCO";
            StrSYRELINField fStrSALARBASE = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrSALARBASE.NomField = "SALARBASE";
            StrSYRELINField fStrBASEINSS = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrBASEINSS.NomField = "BASEINSS";
            StrSYRELINField fStrBASEIRRF = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrBASEIRRF.NomField = "BASEIRRF";
            StrSYRELINField fStrAPLIC_FGTS = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrAPLIC_FGTS.NomField = "APLIC_FGTS";
            StrSYRELINField fStrVALORIRRF = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrVALORIRRF.NomField = "VALORIRRF";
            StrSYRELINField fStrALIQIRRF = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrALIQIRRF.NomField = "ALIQIRRF";
            StrSYRELINField fStrCODIG_VALID = new StrSYRELINField("DADOS_ENVIAR", "(50)");
            fStrCODIG_VALID.NomField = "CODIG_VALID";
            StrSYRELINField fStrMARGEM_TOTAL = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrMARGEM_TOTAL.NomField = "MARGEM_TOTAL";
            StrSYRELINField fStrMARGEM_UTILI = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrMARGEM_UTILI.NomField = "MARGEM_UTILI";
            StrSYRELINField fStrMARGEM_DISPO = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrMARGEM_DISPO.NomField = "MARGEM_DISPO";
            StrSYRELINField fStrEXCED_DIARI = new StrSYRELINField("DADOS_ENVIAR", "(20)");
            fStrEXCED_DIARI.NomField = "EXCED_DIARI";

            cbd.Campos = new SYRELINField[] {fStr_CNPJ_DADOS, fStr_CODIG_VINCU, fInt_CODIG_FOLHA, fStr_CPF, 
                                        fInt_EXERC_FOLHA, fStrEnvioOk, fStrTIT1, fStrTIT2, fStrTIT3, fStrLINHA1FUNC, 
                                        fStrLINHA2FUNC, fStrLINHA3FUNC, fStrMENS1_CTCHQ, fStrMENS2_CTCHQ, fStrMENS_BANCO, 
                                        fStrSALARBASE, fStrBASEINSS, fStrBASEIRRF, fStrAPLIC_FGTS, fStrVALORIRRF, fStrALIQIRRF, 
                                        fStrCODIG_VALID, fStrMARGEM_TOTAL, fStrMARGEM_UTILI, fStrMARGEM_DISPO, fStrEXCED_DIARI };
            // Metadata is created with the default value of the Banco enum, and the table name is
            // taken from the first field of the current field set.
            Metadata mtd = new Metadata(default(Componentes.SYRELIN.Bases.Conexao.Banco));
            dtScript.Rows.Add(new object[] { mtd.getSQLCriTbl(cbd, cbd.Campos[0].NomTable) });

            // The field variables are reused for the second table, and cbd.Campos is replaced
            // before the second script is generated.
            fStr_CNPJ_DADOS = new StrSYRELINField("ITENS_ENVIAR", "(14)");
            fStr_CNPJ_DADOS.NomField = "CNPJ_INSTI";
            fStr_CNPJ_DADOS.isChavPrim = true;
            fStr_CODIG_VINCU = new StrSYRELINField("ITENS_ENVIAR", "(30)");
            fStr_CODIG_VINCU.NomField = "CODIG_VINCU";
            fStr_CODIG_VINCU.isChavPrim = true;
            fInt_CODIG_FOLHA = new IntSYRELINField("ITENS_ENVIAR");
            fInt_CODIG_FOLHA.NomField = "CODIG_FOLHA";
            fInt_CODIG_FOLHA.isChavPrim = true;
            IntSYRELINField fInt_CODEVENTO = new IntSYRELINField("ITENS_ENVIAR");
            fInt_CODEVENTO.NomField = "CODEVENTO";
            fInt_CODEVENTO.isChavPrim = true;
            fInt_EXERC_FOLHA = new IntSYRELINField("ITENS_ENVIAR");
            fInt_EXERC_FOLHA.NomField = "EXERC_FOLHA";
            StrSYRELINField fStrDESCEVENTO = new StrSYRELINField("ITENS_ENVIAR", "(80)");
            fStrDESCEVENTO.NomField = "DESCEVENTO";
            StrSYRELINField fStrREFERENCIA = new StrSYRELINField("ITENS_ENVIAR", "(20)");
            fStrREFERENCIA.NomField = "REFERENCIA";
            StrSYRELINField fStrVANTAGEM = new StrSYRELINField("ITENS_ENVIAR", "(20)");
            fStrVANTAGEM.NomField = "VANTAGEM";
            StrSYRELINField fStrDESCONTO = new StrSYRELINField("ITENS_ENVIAR", "(20)");
            fStrDESCONTO.NomField = "DESCONTO";

            cbd.Campos = new SYRELINField[] { fStr_CNPJ_DADOS, fStr_CODIG_VINCU, fInt_CODIG_FOLHA, fInt_CODEVENTO, 
                                        fInt_EXERC_FOLHA, fStrDESCEVENTO, fStrREFERENCIA, fStrVANTAGEM, fStrDESCONTO };

            dtScript.Rows.Add(new object[] { mtd.getSQLCriTbl(cbd, cbd.Campos[0].NomTable) });
            mtd = null;
            return dtScript;
        }

        /// <summary>
        /// Asks for a period, suggested as the current month in MM/yyyy form, and generates the cut
        /// file for the current row's CNPJ digits, then shows the path returned.
        /// </summary>
        private void btnBaixCortWC_Click(object sender, EventArgs e)
        {
            listBDs.Focus();
            String compt = utils.inputQuery("Informe a competência:", System.DateTime.Now.ToString("MM/yyyy"), false);
            bool atuFin = false;
            String strcorte = ResWC.getArqCorte(Funcao.soNumero(listBDs.CurrentRow.Cells["CNPJ_INSTI"].Value.ToString()), compt, true, ref atuFin);
            Funcao.msgInfoSimpl("Arquivo gerado em: "+strcorte);
        }
    }
}
