using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register import from text files: a folder with one file per table (SERVIDOR.txt,
    /// SERVI_VINCU.txt, SECRETARIA.txt ...), fields separated by ";" and the first line holding
    /// the column names of the table, is loaded through Migracao.migrCadastro. Also gives the
    /// basic rows of a new database (addRegBasic) and reads the events of the Folli software
    /// (getDRFolli).
    /// </summary>
    public partial class frmImporTXT : frmDialogo
    {
        // Text file -> table of Migracao, in the order migrCadastro uses them.
        private static readonly string[] FArqs = { "TIPO_EVENTO", "SERVIDOR", "UNID_CONTROLE", "UN_GESTORA", "SECRETARIA", "SECAO",
                                                   "SETOR", "CARGO", "SERVI_VINCU", "SERVI_VINCU_EX", "EVEN_FIXO", "DEPENDENTE", "AFAST_MATERNIDADE" };

        public frmImporTXT()
        {
            InitializeComponent();
        }

        #region Estáticos
        /// <summary>
        /// Basic rows a new database needs besides the initial tables: the situation (SETOR) and
        /// the position (CARGO) 999999 given to the payees paid by receipt (category 13 of the
        /// SEFIP), which the links "REC..." and the filters "FUNCA_SERVI &lt;&gt; 999999" expect.
        /// </summary>
        public static void addRegBasic()
        {
            Setor setor = new Setor();
            setor.Chave.Value = "999999";
            if (!setor.setVlrObjChave())
            {
                setor = new Setor();
                setor.Chave.Value = "999999";
                setor.Nome.Value = "RECIBO/FAVORECIDO";
                setor.SetVinc.Value = "999";
                setor.CatSfp.Value = "13";
                setor.inserir();
            }
            setor = null;
            Cargo cargo;
            // Cargo.setVlrObjChave reads through the main window's memory, which does not exist yet
            // on the new-database path, so the row is looked up directly.
            if (utils.getTblParam("select CODIG_CARGO from CARGO where CODIG_CARGO = @p0", 999999).Rows.Count == 0)
            {
                cargo = new Cargo();
                cargo.Chave.Value = "999999";
                cargo.Nome.Value = "RECIBO/FAVORECIDO";
                cargo.CarVinc.Value = "999";
                cargo.SetVinc.Value = "999";
                cargo.inserir();
            }
            cargo = null;
        }

        /// <summary>
        /// Row of the table Eventos of the Folli software (Folha\Basico\FolhaDBE.Mdb under the
        /// installation folder) for the event code, or null.
        /// </summary>
        public static DataRow getDRFolli(string diretPrinc, int codEvto)
        {
            string arq = Path.Combine(Path.Combine(Path.Combine(diretPrinc, "Folha"), "Basico"), "FolhaDBE.Mdb");
            if (!File.Exists(arq))
                return null;
            DataRow ret = null;
            OleDbConnection cnx = comum.Funcoes.getConAcess(arq);
            try
            {
                OleDbCommand cmd = new OleDbCommand("select * from Eventos where Código = ?", cnx);
                cmd.Parameters.AddWithValue("@cod", codEvto);
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataTable tbl = new DataTable();
                da.Fill(tbl);
                if (tbl.Rows.Count > 0)
                    ret = tbl.Rows[0];
                da.Dispose();
                cmd.Dispose();
            }
            finally
            {
                cnx.Close();
                cnx.Dispose();
            }
            return ret;
        }
        #endregion

        #region Importação
        private void listArquivos()
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("IMPORTAR", typeof(bool));
            tbl.Columns.Add("TABELA");
            tbl.Columns.Add("ARQUIVO");
            tbl.Columns.Add("REGISTROS", typeof(int));
            string dir = edtDiretorio.Text.Trim();
            if (Directory.Exists(dir))
                foreach (string tab in FArqs)
                {
                    string arq = Path.Combine(dir, tab + ".txt");
                    if (!File.Exists(arq))
                        arq = Path.Combine(dir, tab + ".csv");
                    if (!File.Exists(arq))
                        continue;
                    int qtd = Math.Max(0, File.ReadAllLines(arq, System.Text.Encoding.Default).Length - 1);
                    tbl.Rows.Add(true, tab, arq, qtd);
                }
            listArqs.DataSource = tbl;
            listArqs.Columns["IMPORTAR"].HeaderText = "";
            listArqs.Columns["IMPORTAR"].Width = 30;
            listArqs.Columns["TABELA"].ReadOnly = true;
            listArqs.Columns["TABELA"].Width = 160;
            listArqs.Columns["ARQUIVO"].ReadOnly = true;
            listArqs.Columns["ARQUIVO"].Width = 330;
            listArqs.Columns["REGISTROS"].ReadOnly = true;
            listArqs.Columns["REGISTROS"].Width = 80;
            btnOk.Enabled = tbl.Rows.Count > 0;
            if (tbl.Rows.Count == 0 && !dir.Equals(""))
                Funcao.msgErroSimpl("Nenhum arquivo de importação (" + string.Join(", ", FArqs) + " com .txt) foi encontrado na pasta!");
        }

        private DataTable getTbl(string tabela)
        {
            foreach (DataGridViewRow lin in listArqs.Rows)
                if (lin.Cells["TABELA"].Value.ToString().Equals(tabela) && (bool)lin.Cells["IMPORTAR"].Value)
                    return comum.Funcoes.getTblCsv(lin.Cells["ARQUIVO"].Value.ToString(), ';');
            return null;
        }

        private void importar()
        {
            Migracao mig = new Migracao();
            mig.TblTpEvto = getTbl("TIPO_EVENTO");
            mig.TblServidor = getTbl("SERVIDOR");
            mig.TblUnContr = getTbl("UNID_CONTROLE");
            mig.TblUnGest = getTbl("UN_GESTORA");
            mig.TblUnOrc = getTbl("SECRETARIA");
            mig.TblSecao = getTbl("SECAO");
            mig.TblSitFunc = getTbl("SETOR");
            mig.TblCargo = getTbl("CARGO");
            mig.TblServVinc = getTbl("SERVI_VINCU");
            mig.TblServVincEx = getTbl("SERVI_VINCU_EX");
            mig.TblEvFixos = getTbl("EVEN_FIXO");
            mig.TblDepend = getTbl("DEPENDENTE");
            mig.TblAfast = getTbl("AFAST_MATERNIDADE");
            mig.migrCadastro(chBxCPFUnico.Checked);
            mig = null;
            Funcao.msgInfoSimpl("Importação concluída!");
        }

        private void btnDiretorio_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Pasta com os arquivos texto da importação";
            if (!edtDiretorio.Text.Trim().Equals(""))
                dlg.SelectedPath = edtDiretorio.Text.Trim();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                edtDiretorio.Text = dlg.SelectedPath;
                listArquivos();
            }
            dlg.Dispose();
        }

        private void edtDiretorio_Leave(object sender, EventArgs e)
        {
            listArquivos();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!btnOk.Enabled)
                return;
            if (MessageBox.Show("Confirma a importação dos arquivos marcados?", "Folha de Pagamento", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            btnOk.Enabled = false;
            try
            {
                importar();
            }
            finally
            {
                utils.finalParada();
                btnOk.Enabled = true;
            }
        }
        #endregion
    }
}
