/*
 * Lists active employees with no account at bank '001' or no account number, lets the user tick
 * whom to send, and writes a fixed-width remittance file for the account-opening agreement. Shown
 * loads the list into FTbl with an ENVIAR column ticked only for valid CPFs; btnOk_Click reads the
 * ConvenBB record of type "2", writes a header, one detail per ticked row and a trailer, then
 * stores the next remittance number back in that record. campo and num pad or cut every field to
 * its exact width so each record is exactly 150 characters.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Remittance of current-account openings to Banco do Brasil (on-line account agreement,
    /// ConvenBB type 2 kept in frmCtaConf: process, branch, account, MCI, SETEX and the next
    /// remittance number). The checked active employees without a BB account go to a
    /// fixed-width ASCII file of 150-character records: the details carry the CPF at positions
    /// 9-19, the name at 28-87 and the branch at 105-109, where frmCtaRetorn reads them back
    /// from the bank's return file (MCIF470), which then fills in the account and a status code
    /// at 125-127.
    /// </summary>
    public partial class frmCtaBBRemes : frmDialogo
    {
        /// <summary>
        /// The grid is bound to this table, so ticks made in the grid are read back from it.
        /// </summary>
        private DataTable FTbl;

        public frmCtaBBRemes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text field: accents removed, upper case, then cut or right-padded with spaces to tam;
        /// null counts as empty, e.g. campo("ab", 4) gives "AB  ".
        /// </summary>
        private static string campo(string txt, int tam)
        {
            txt = Funcao.RemoveAcento(txt ?? "").ToUpper();
            return txt.Length > tam ? txt.Substring(0, tam) : txt.PadRight(tam);
        }

        /// <summary>
        /// Numeric field: digits kept by soNumero, right-aligned with zeros; longer values keep
        /// their last tam digits, e.g. num("12345678", 5) gives "45678" and num("7", 3) gives
        /// "007".
        /// </summary>
        private static string num(string txt, int tam)
        {
            txt = Funcao.soNumero(txt ?? "");
            return txt.Length > tam ? txt.Substring(txt.Length - tam) : txt.PadLeft(tam, '0');
        }

        private void frmCtaBBRemes_Shown(object sender, EventArgs e)
        {
            // Employees with a link in situation '1' lacking a '001' account; the group by
            // collapses employees that have several such links into one row.
            DataSet ds = infoBD.ObjConexao.getDataSet("select S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.SEXO_SERVI " +
                "from SERVIDOR S join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where SV.SITUA_SERVI = '1' and " +
                "(S.BANCO_SERVI is null or S.BANCO_SERVI <> '001' or S.CONTA_SERVI is null or S.CONTA_SERVI = '') " +
                "group by S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.SEXO_SERVI order by S.NOMES_SERVI", ref infoBD.Conn);
            FTbl = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
            // Placed first so the checkbox shows at the left; the default true is overwritten for
            // each loaded row by the CPF check, so invalid CPFs start unticked.
            DataColumn colEnv = new DataColumn("ENVIAR", typeof(bool));
            colEnv.DefaultValue = true;
            FTbl.Columns.Add(colEnv);
            colEnv.SetOrdinal(0);
            foreach (DataRow dr in FTbl.Rows)
                dr["ENVIAR"] = Funcao.cpf_cnpjOK(Funcao.soNumero(dr["CPF_SERVI"].ToString()));
            listServ.DataSource = FTbl;
            // Only the ENVIAR checkbox is editable.
            foreach (DataGridViewColumn col in listServ.Columns)
                col.ReadOnly = !col.Name.Equals("ENVIAR");
            if (listServ.Columns.Contains("CODIG_SERVI")) listServ.Columns["CODIG_SERVI"].Visible = false;
            if (listServ.Columns.Contains("SEXO_SERVI")) listServ.Columns["SEXO_SERVI"].Visible = false;
            listServ.Columns["ENVIAR"].HeaderText = "Enviar";
            listServ.Columns["ENVIAR"].Width = 50;
            listServ.Columns["NOMES_SERVI"].HeaderText = "Nome";
            listServ.Columns["NOMES_SERVI"].Width = 260;
            listServ.Columns["CPF_SERVI"].HeaderText = "CPF";
            listServ.Columns["DTNAS_SERVI"].HeaderText = "Nascimento";
            listServ.Columns["DTNAS_SERVI"].DefaultCellStyle.Format = "dd/MM/yyyy";
            lblQtde.Text = FTbl.Rows.Count.ToString() + " servidor(es) ativo(s) sem conta no Banco do Brasil";
            // Default path under the program folder, named CTABB plus today's date as yyyyMMdd.
            edtArquivo.Text = Application.StartupPath + "\\Arquivos\\CTABB" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            btnOk.Enabled = FTbl.Rows.Count > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits a checkbox edit still in progress so the Select below sees it.
            listServ.EndEdit();
            DataRow[] linhas = FTbl.Select("ENVIAR = true");
            if (linhas.Length == 0)
            {
                Funcao.msgErroSimpl("Marque os servidores a enviar!");
                return;
            }
            ConvenBB conv = new ConvenBB();
            conv.Tipo.Value = "2";
            // No agreement record of type "2" or a blank branch aborts before any file is written.
            if (!conv.setVlrObjChave() || conv.Agencia.Value.ToString().Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Configure o convênio de conta corrente (agência, MCI...) antes de gerar a remessa!!!");
                return;
            }
            // A missing, non-numeric or non-positive stored number starts at 1.
            int remessa = comum.Funcoes.StrToIntDef(conv.Remessa.Value.ToString(), 0);
            if (remessa <= 0)
                remessa = 1;
            // The folder of the chosen path may not exist yet.
            Directory.CreateDirectory(Path.GetDirectoryName(edtArquivo.Text));
            int seq = 0;
            using (StreamWriter arq = new StreamWriter(edtArquivo.Text, false, Encoding.ASCII))
            {
                // Header fields add to 142 characters (sequence 0, tag, today's date, MCI,
                // agreement, branch, account, SETEX, remittance, company name, CNPJ) and are
                // space-filled to 150.
                arq.WriteLine(campo(num(seq.ToString(), 8) + "00000MCIF460" + DateTime.Now.ToString("ddMMyyyy") + num(conv.Mci.Value.ToString(), 9) +
                    num(conv.Convenio.Value.ToString(), 5) + num(conv.Agencia.Value.ToString(), 5) + num(conv.Conta.Value.ToString(), 11) +
                    num(conv.Setex.Value.ToString(), 5) + num(remessa.ToString(), 5) + campo(Empresa.Nome, 60) + num(Empresa.Cnpj, 14), 150));
                foreach (DataRow dr in linhas)
                {
                    seq++;
                    DateTime dNasc;
                    DateTime.TryParse(dr["DTNAS_SERVI"].ToString(), out dNasc);
                    // Widths sum to 150: seq 8, CPF 11, birth date 8 (zeros when unparsable, as
                    // dNasc stays MinValue), name 60, sex 1 ("F" only for code "2"), 16 blanks,
                    // branch 5, 3 blanks, 12 zeros, "000", 23 blanks; the zero account at 113-124
                    // and status at 125-127 are the slots the return file fills.
                    arq.WriteLine(num(seq.ToString(), 8) + num(dr["CPF_SERVI"].ToString(), 11) +
                                  (dNasc > DateTime.MinValue ? dNasc.ToString("ddMMyyyy") : "00000000") +
                                  campo(dr["NOMES_SERVI"].ToString(), 60) + (dr["SEXO_SERVI"].ToString().Equals("2") ? "F" : "M") +
                                  campo("", 16) + num(conv.Agencia.Value.ToString(), 5) + campo("", 3) + num("", 12) + "000" + campo("", 23));
                }
                seq++;
                // Trailer: eight 9s, the detail count and the remittance number, space-filled to
                // 150.
                arq.WriteLine(campo("99999999" + num(linhas.Length.ToString(), 8) + num(remessa.ToString(), 5), 150));
            }
            // Runs only after the file is closed, so an exception while writing leaves the stored
            // number unchanged.
            conv.Remessa.Value = remessa + 1;
            conv.alterar();
            MessageBox.Show("Remessa " + remessa.ToString() + " gerada com " + linhas.Length.ToString() + " servidor(es): " + edtArquivo.Text,
                "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
        }

        private void btnLocArq_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = Path.GetFileName(edtArquivo.Text);
            if (dlg.ShowDialog() == DialogResult.OK) edtArquivo.Text = dlg.FileName;
            dlg.Dispose();
        }
    }
}
