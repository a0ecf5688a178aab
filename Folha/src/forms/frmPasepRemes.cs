/*
 * Lists the active employees who have no PASEP number and writes them to a fixed-width remittance
 * file. Shown loads the list into FTbl and the grid. The generate button reads the agreement
 * record and writes the header, person and trailer lines from FTbl through the campo and num
 * padding helpers. It then stores the next remittance number back in the agreement. The same FTbl
 * feeds both the displayed count and the file, so the file holds exactly the rows shown.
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
    /// Remittance of the PASEP registrations to Banco do Brasil: the active employees without
    /// PASEP go to a fixed-width ASCII file with the agreement data (ConvenBB type 1, kept in
    /// frmPasepConf) and the next remittance number, in records of 150 characters (header "01", one
    /// "20" per person, trailer "99"). The person records (type "20") hold the name
    /// at positions 18-67 and the CPF at 68-78, the positions frmPasepRetorn reads back from the
    /// bank's return file.
    /// </summary>
    public partial class frmPasepRemes : frmDialogo
    {
        /// <summary>
        /// Filled in Shown; btnOk_Click writes one person line per row.
        /// </summary>
        private DataTable FTbl;

        public frmPasepRemes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text field: accents are removed (the file is written as ASCII, where other characters
        /// would become '?'), the text is upper-cased, then cut or right-padded with spaces to
        /// exactly tam. For example, campo("José", 6) gives "JOSE  ".
        /// </summary>
        private static string campo(string txt, int tam)
        {
            txt = Funcao.RemoveAcento(txt ?? "").ToUpper();
            return txt.Length > tam ? txt.Substring(0, tam) : txt.PadRight(tam);
        }

        /// <summary>
        /// Numeric field: only the digits are kept, then the rightmost tam digits are taken or the
        /// value is left-padded with zeros. For example, num("123.456.789-01", 11) gives
        /// "12345678901" and num("1234567", 6) gives "234567".
        /// </summary>
        private static string num(string txt, int tam)
        {
            txt = Funcao.soNumero(txt ?? "");
            return txt.Length > tam ? txt.Substring(txt.Length - tam) : txt.PadLeft(tam, '0');
        }

        private void frmPasepRemes_Shown(object sender, EventArgs e)
        {
            // The group by collapses an employee with several active bonds into one row, so nobody
            // is listed twice.
            DataSet ds = infoBD.ObjConexao.getDataSet("select S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.MAE_SERVI, S.SEXO_SERVI " +
                "from SERVIDOR S join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where SV.SITUA_SERVI = '1' and (S.PASEP_SERVI is null or S.PASEP_SERVI = '') " +
                "group by S.CODIG_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.MAE_SERVI, S.SEXO_SERVI order by S.NOMES_SERVI", ref infoBD.Conn);
            // When the query returns no table, an empty one is used, which leaves the count at 0
            // and the button disabled.
            FTbl = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
            listServ.DataSource = FTbl;
            if (listServ.Columns.Contains("CODIG_SERVI")) listServ.Columns["CODIG_SERVI"].Visible = false;
            lblQtde.Text = FTbl.Rows.Count.ToString() + " servidor(es) ativo(s) sem PASEP";
            // The default output path is an Arquivos folder under the program folder, with today's
            // date in the file name; btnLocArq can change it.
            edtArquivo.Text = Application.StartupPath + "\\Arquivos\\PASEP" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            btnOk.Enabled = FTbl.Rows.Count > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            ConvenBB conv = new ConvenBB();
            conv.Tipo.Value = "1";
            // Generation stops when the type 1 agreement is missing or has a blank agreement
            // number.
            if (!conv.setVlrObjChave() || conv.Convenio.Value.ToString().Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Configure o convênio do PASEP antes de gerar a remessa!!!");
                return;
            }
            // A zero, blank or non-numeric counter is sent as remittance 1.
            int remessa = Math.Max(comum.Funcoes.StrToIntDef(conv.Remessa.Value.ToString(), 0), 1);
            Directory.CreateDirectory(Path.GetDirectoryName(edtArquivo.Text));
            // seq numbers the lines and the header counts as 1, so with 3 employees the person
            // lines carry 2, 3 and 4 and the trailer carries 5.
            int seq = 1;
            using (StreamWriter arq = new StreamWriter(edtArquivo.Text, false, Encoding.ASCII))
            {
                // The header fields add up to 118 characters (2+8+20+10+6+8+50+14); the outer
                // campo pads the line to 150 and would cut anything longer.
                arq.WriteLine(campo("01" + campo("FPSFP056", 8) + num(conv.Convenio.Value.ToString(), 20) + num(conv.Agencia.Value.ToString(), 10) +
                              num(remessa.ToString(), 6) + DateTime.Now.ToString("ddMMyyyy") + campo(Empresa.Nome, 50) + num(Empresa.Cnpj, 14), 150));
                foreach (DataRow dr in FTbl.Rows)
                {
                    seq++;
                    DateTime dNasc;
                    // An unparsable birth date leaves dNasc at DateTime.MinValue, which is written
                    // as eight zeros.
                    DateTime.TryParse(dr["DTNAS_SERVI"].ToString(), out dNasc);
                    // A person line is 2+15+50+11+8+50+1 = 137 characters before padding; sex code
                    // "2" is written as F and every other value as M.
                    arq.WriteLine(campo("20" + num(seq.ToString(), 15) + campo(dr["NOMES_SERVI"].ToString(), 50) + num(dr["CPF_SERVI"].ToString(), 11) +
                                  (dNasc > DateTime.MinValue ? dNasc.ToString("ddMMyyyy") : "00000000") + campo(dr["MAE_SERVI"].ToString(), 50) +
                                  (dr["SEXO_SERVI"].ToString().Equals("2") ? "F" : "M"), 150));
                }
                seq++;
                // The trailer holds its own sequence plus the number of person lines, as 8
                // zero-padded digits.
                arq.WriteLine(campo("99" + num(seq.ToString(), 15) + num(FTbl.Rows.Count.ToString(), 8), 150));
            }
            // The counter advances only when the file was written and closed without an exception.
            conv.Remessa.Value = remessa + 1;
            conv.alterar();
            MessageBox.Show("Remessa " + remessa.ToString() + " gerada: " + edtArquivo.Text);
            // Reports OK to the caller that opened the dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnLocArq_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = Path.GetFileName(edtArquivo.Text);
            // The path changes only when the user confirms; the dialog starts with the current
            // file name.
            if (dlg.ShowDialog() == DialogResult.OK) edtArquivo.Text = dlg.FileName;
            dlg.Dispose();
        }
    }
}
