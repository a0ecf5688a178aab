/*
 * Lists employees with their summed fixed earnings for the competence month in edtCompet, then
 * writes two fixed-width ASCII text files from that list. btnListar_Click shows an advanced filter
 * dialog, adds its WHERE text to a query limited to payroll type '1' of that month, and binds the
 * result to listFunc; btnOk is enabled only when rows come back. btnOk_Click walks those rows,
 * looks up each bond's registration and organ code, and computes a 30% margin from the fixed total
 * minus deduction sums queried per bond. It writes a header, one detail line per row and a trailer
 * to each file. F6 opens a financial view for the selected row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using System.Data;
using System.IO;

namespace Folha.forms
{
    public partial class frmMargemTxt : global::Folha.forms.frmCompet
    {
        public frmMargemTxt()
            : base()
        {
            InitializeComponent();
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled while the filter dialog is open. Whatever the dialog
            // result, btnListar comes back and btnOk follows whether the grid has rows, so
            // cancelling keeps an earlier list usable.
            btnListar.Enabled = false;
            btnOk.Enabled = false;
            frmFilAvancado frm= new frmFilAvancado(classes.infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
            // The active-only checkbox and the absence tab are removed from the shared filter
            // dialog before it is shown.
            frm.ChBxApenAtiv.Visible = false;
            frm.tabControl1.TabPages.Remove(frm.tabAfast);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DataSet Dset;
                // Sums earnings items ('V') of the month's type '1' payroll. The EVEN_FIXO join
                // keeps only events that have an active fixed-event row for the same bond, so
                // TOTAL is the gross of fixed earnings.
                string lsSql = "select S.CPF_SERVI, S.CODIG_SERVI, SV.CODIG_VINCU" +
                    ", S.NOMES_SERVI, S.DTNAS_SERVI, ST.DESCR_SETOR, SEC.UNCON_SECRE" +
                    ", sum(IT.VALOR_EVENT) as TOTAL " +
                    "from ITENS_RESUMO IT " +
                    "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                    "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                    "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR " +
                    "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
                    "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
                    "join EVEN_FIXO EF on IT.CODIG_EVENT = EF.CODIG_EVENT AND RF.CODIG_VINCU = EF.CODIG_VINCU " +
                    "where F.TIPO_FOLHA = '" + "1" + "' and F.MES_FOLHA = '" + Funcao.soNumero(edtCompet.Text) +
                    "' and EF.ATIVO_EVENT = '1' and IT.TIPO_EVENT = 'V'";
                // The filter's WHERE fragment is appended with "and" only when it is not blank.
                if (!classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
                    lsSql = lsSql + " and " + classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
                // CODIG_VINCU is in the grouping, so a person with two bonds gets two rows; rows
                // come back ordered by name, not by unit.
                lsSql = lsSql + " group by S.CPF_SERVI, S.CODIG_SERVI" +
                    ", S.NOMES_SERVI, SV.CODIG_VINCU, S.DTNAS_SERVI, ST.DESCR_SETOR, SEC.UNCON_SECRE " +
                    "order by S.NOMES_SERVI";
                Dset = classes.infoBD.ObjConexao.getDataSet(lsSql, ref classes.infoBD.Conn);
                listFunc.DataSource = Dset.Tables[0];
                // All columns are hidden first and three are shown again. CODIG_VINCU,
                // DTNAS_SERVI, DESCR_SETOR and UNCON_SECRE stay in the data source because
                // btnOk_Click and the F6 handler read them from the rows.
                for (int a = 0; a < listFunc.ColumnCount; a++)
                    listFunc.Columns[a].Visible = false;

                listFunc.Columns["CPF_SERVI"].Visible = true;
                listFunc.Columns["CPF_SERVI"].HeaderText = "CPF";
                listFunc.Columns["NOMES_SERVI"].Visible = true;
                listFunc.Columns["NOMES_SERVI"].HeaderText = "NOME";
                listFunc.Columns["NOMES_SERVI"].Width = 300;
                listFunc.Columns["TOTAL"].Visible = true;
                listFunc.Columns["TOTAL"].HeaderText = "VLR.BRUTO(FIXOS)";
                listFunc.Columns["TOTAL"].Width = 120;
                listFunc.Columns["TOTAL"].DefaultCellStyle.Format = "n";
                listFunc.Columns["TOTAL"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                listFunc.Show();
                Dset.Dispose();
                Dset = null;
                btnListar.Enabled = true;
                btnOk.Enabled = listFunc.Rows.Count > 0;
            }
            else
            {
                btnListar.Enabled = true;
                btnOk.Enabled = listFunc.Rows.Count > 0;
            }
            frm.Dispose();
        }

        /// <summary>
        /// F6 acts only when the grid has rows, and a null CurrentRow gets an error message
        /// instead.
        /// </summary>
        private void frmMargemTxt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6 && listFunc.Rows.Count > 0)
            {
                if (listFunc.CurrentRow != null)
                {
                    ServiVincul EstrVinc = new ServiVincul();
                    // A ServiVincul key is built from the hidden CODIG_VINCU cell and passed, with
                    // the name and the competence text, to exibFinanc.
                    EstrVinc.CodVincul.Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
                    EstrVinc.setVlrObjChave();
                    classes.utils.exibFinanc(EstrVinc, listFunc.CurrentRow.Cells["NOMES_SERVI"].Value.ToString(), 2, edtCompet.Text, false, 0);
                    EstrVinc = null;
                }
                else
                    MessageBox.Show("Selecione um funcionário!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The user picks the first file's path. The second file always gets the name
            // MargemConsig.txt in the same directory, and both writers open with append false, so
            // existing files are overwritten.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = "CadastroMargem.txt";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                classes.utils.inicParada("AGUARDE, montando os 2 arquivos...");
                btnOk.Enabled = false;
                string arqFolh = dialog.FileName;
                string arqResu = Funcao.getDirArq(dialog.FileName) + "\\MargemConsig.txt";
                StreamWriter arqSaida = new System.IO.StreamWriter(arqFolh, false, System.Text.Encoding.ASCII);
                StreamWriter arqSaida1 = new System.IO.StreamWriter(arqResu, false, System.Text.Encoding.ASCII);
                //grava o cabecalho e trailler
                string lsCabec, lsCabec1, lsTrail;
                // The competence text, prefixed with day 01, is parsed as a date; only its yyyyMM
                // part is used, in both headers.
                DateTime dRefer = Funcoes.StrToDate("01/" + edtCompet.Text);
                DataTable dtServidores = classes.utils.getTblDGV(listFunc);
                lsCabec = "01SERV" + dRefer.ToString("yyyyMM") + "01";
                lsCabec1 = "01MC" + dRefer.ToString("yyyyMM") + "01";
                arqSaida.WriteLine(lsCabec);
                arqSaida1.WriteLine(lsCabec1);
                string lsOrgao = "";
                double VlTotlIncid, ldVlrMargm, ldVlMargRest;
                // The margin percentage is fixed at 30 for every row and is also written into each
                // line of the second file.
                double ldtFctPorc = 30;
                double ldVlConsd, ldVlNaoConcd;
                double ldTotlMargRest = 0;
                DataSet dEvents = null;
                string lsSqlComm;
                string lrMatrBanpar;
                int liUG = 0;
                classes.auxUnidGest aUnGe;
                ServiVincul EstrVinc;
                Servidor objServi;
                // lsNumMatrBB and the Dtb table are loaded once and reused for every row's
                // registration lookup. Dtb is passed by ref and disposed at the end.
                string lsNumMatrBB = classes.utils.getCfgExtra("MATR_037", -1,"2");
                DataTable Dtb;
                Dtb = frmFolha.getTblSeq037();
                foreach (DataRow dr in dtServidores.Rows)
                {
                    classes.utils.cancParada(dtServidores.Rows.Count, false);
                    // The organ code is looked up again only when the unit differs from the
                    // previous row's unit. Because rows are ordered by name, lookups can repeat.
                    // If getCtaUG returns null, lsOrgao keeps the previous row's value, or "" on
                    // the first row.
                    if (liUG.ToString().Equals(dr["UNCON_SECRE"].ToString()) == false)
                    {
                        aUnGe = new classes.auxUnidGest();
                        aUnGe = ContasUG.getCtaUG("037", dr["UNCON_SECRE"].ToString(),"");
                        if (aUnGe != null)
                            lsOrgao = aUnGe.CtaUG.NrOrgao.Value.ToString();
                        aUnGe = null;
                        liUG = Funcoes.StrToInt(dr["UNCON_SECRE"].ToString());
                    }
                    // Organ codes longer than six characters are cut to six, and shorter ones are
                    // zero-padded on the left when the line is built.
                    if (lsOrgao.Length > 6)
                        lsOrgao = lsOrgao.Substring(0, 6);
                    EstrVinc = new ServiVincul();
                    EstrVinc.CodVincul.Value = dr["CODIG_VINCU"].ToString();
                    EstrVinc.setVlrObjChave();
                    objServi = new Servidor();
                    objServi = objServi.getServidor(dr["CODIG_VINCU"].ToString());
                    lrMatrBanpar = frmFolha.getMatrBanpar(objServi, ref Dtb,
                                                                lsNumMatrBB, EstrVinc);
                    EstrVinc = null;
                    objServi = null;
                    // An empty birth date is replaced in the DataTable row with the current time,
                    // so the file gets today's date in that field.
                    if (dr["DTNAS_SERVI"].ToString().Equals(""))
                        dr["DTNAS_SERVI"] = DateTime.Now.ToString();
                    // First-file detail line: "02", registration zero-padded to 9, "00", name
                    // padded or cut to 50, organ to 6, CPF zero-padded to 11, birth date yyyyMMdd,
                    // a fixed 25-character text, and the sector padded or cut to 25. A
                    // registration longer than 9 is not cut.
                    lsCabec = "02" + lrMatrBanpar.PadLeft(9, '0') + "00" +
                            dr["NOMES_SERVI"].ToString().PadRight(50, ' ').Substring(0, 50) + 
                            lsOrgao.PadLeft(6, '0') + dr["CPF_SERVI"].ToString().PadLeft(11, '0') +
                            Funcoes.StrToDate(dr["DTNAS_SERVI"].ToString()).ToString("yyyyMMdd") + 
                            "ESTATUTARIO".PadRight(25, ' ') +
                            dr["DESCR_SETOR"].ToString().PadRight(25, ' ').Substring(0, 25);
                    // The margin is 30% of the fixed total; a total of 2500 gives 750, and a zero
                    // or negative total gives a margin of 0.
                    VlTotlIncid = Funcoes.StrToCurr(dr["TOTAL"].ToString());
                    ldVlrMargm = 0;
                    if (VlTotlIncid > 0)
                        ldVlrMargm = VlTotlIncid * ldtFctPorc / 100;
                    //resgatar soma dos descontos incluindo os emprestimos
                    lsSqlComm = "select TP.EVVIN_TIPEV" +
                        ", sum(IT.VALOR_EVENT) as TOTAL " +
                    "from ITENS_RESUMO IT " +
                    "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(edtCompet.Text) +
                    "' and IT.TIPO_EVENT = 'D' and RF.CODIG_VINCU = '" + dr["CODIG_VINCU"].ToString() + 
                    "' group by TP.EVVIN_TIPEV";
                    // Sums the bond's deduction items ('D') for the same month and payroll type,
                    // grouped by EVVIN_TIPEV, so each code appears once.
                    dEvents = classes.infoBD.ObjConexao.getDataSet(lsSqlComm, ref classes.infoBD.Conn);
                    ldVlConsd = 0;
                    ldVlNaoConcd = 0;
                    // Deductions with any code other than 8, 9 or 10 go to ldVlNaoConcd. Both sums
                    // are subtracted from the margin.
                    foreach (DataRow drEven in dEvents.Tables[0].Rows)
                    {
                        //códigos = 8 (emprestimo), 9 (bloq.folha), 10 (Consignado outrs inst)
                        //pq eles deduzem do salário
                        if (drEven["EVVIN_TIPEV"].ToString().Equals("8") || 
                            drEven["EVVIN_TIPEV"].ToString().Equals("9") || 
                                drEven["EVVIN_TIPEV"].ToString().Equals("10"))
                            ldVlConsd = ldVlConsd + Funcoes.StrToCurr(drEven["TOTAL"].ToString());
                        else
                            ldVlNaoConcd = ldVlNaoConcd + Funcoes.StrToCurr(drEven["TOTAL"].ToString());
                    }
                    dEvents.Dispose();
                    dEvents = null;
                    // Example: margin 750, consigned 200, other deductions 600 gives -50, which is
                    // clamped to 0. Only the clamped value is added to the file total.
                    ldVlMargRest = ldVlrMargm - ldVlConsd - ldVlNaoConcd;
                    if (ldVlMargRest < 0)
                        ldVlMargRest = 0;
                    ldTotlMargRest = ldTotlMargRest + ldVlMargRest;
                    // Second-file detail line: each amount is formatted with "n" (two decimals),
                    // passed through Funcao.soNumero, and zero-padded to 11 (the percentage to 4).
                    // A fixed field of eleven zeros sits between the consigned and non-consigned
                    // amounts. Unlike the first file, the name is padded but never cut to 50.
                    lsCabec1 = "02" + lrMatrBanpar.PadLeft(9, '0') + "00" + 
                            dr["CPF_SERVI"].ToString().PadLeft(11, '0') +
                            dr["NOMES_SERVI"].ToString().PadRight(50, ' ') + 
                            lsOrgao.PadLeft(6, '0') +
                            Funcao.soNumero(VlTotlIncid.ToString("n")).PadLeft(11, '0') +
                            Funcao.soNumero(ldtFctPorc.ToString("n")).PadLeft(4, '0') +
                            Funcao.soNumero(ldVlrMargm.ToString("n")).PadLeft(11, '0') +
                            Funcao.soNumero(ldVlMargRest.ToString("n")).PadLeft(11, '0') +
                            Funcao.soNumero(ldVlConsd.ToString("n")).PadLeft(11, '0') +
                            "0".PadLeft(11, '0') +
                            Funcao.soNumero(ldVlNaoConcd.ToString("n")).PadLeft(11, '0');
                    arqSaida.WriteLine(lsCabec);
                    arqSaida1.WriteLine(lsCabec1);
                }

                // Both trailers count every grid row. The second file's trailer also carries the
                // sum of the remaining margins.
                lsTrail = "03" + dtServidores.Rows.Count.ToString().PadLeft(6, '0');
                lsCabec1 = "03" + dtServidores.Rows.Count.ToString().PadLeft(6, '0') + 
                    Funcao.soNumero(ldTotlMargRest.ToString("n")).PadLeft(11, '0');
                arqSaida.WriteLine(lsTrail);
                arqSaida1.WriteLine(lsCabec1);
                //fecha arq.saida 
                arqSaida.Close();
                arqSaida.Dispose();
                arqSaida = null;
                // Both writers are closed here, after the trailers are written, which flushes
                // their buffers to disk.
                arqSaida1.Close();
                arqSaida1.Dispose();
                arqSaida1 = null;
                dtServidores.Dispose();
                dtServidores = null;
                Dtb.Dispose();
                // btnOk and the wait state are restored only when the loop runs through without an
                // exception.
                btnOk.Enabled = true;
                classes.utils.finalParada();
            }
            // The save dialog is disposed whether or not the user confirmed it.
            dialog.Dispose();
        }
    }
}
