/*
 * Imports receipts from a ";"-separated text file in two passes over the same table. The first
 * pass resolves each line's link, from CODIG_VINCU or from the server found by CPF_SERVI, and
 * checks its date and value. Each valid line becomes a base-salary event row, and the rows are
 * handed to Migracao.migrFinanc. The second pass finds, for each kept line, the summary that
 * migrFinanc left in the month's receipts payroll and inserts one Recibo for it. The CODIG_VINCU
 * column of the file table is the state shared by both passes: a blank value marks a line as
 * skipped.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Imports payment receipts (RECIBO) from a text file separated by ";" whose first line names
    /// the columns: CODIG_VINCU (or CPF_SERVI), DATAS_RECIB and VALOR are required; NRREC_RECIB,
    /// EXERC_RECIB, HIST1_RECIB, HIST2_RECIB, APLIC_INSS, APLIC_IPM, APLIC_IRRF, APLIC_ISS,
    /// CATEG_SEFIP, CBO_RECIB and CDREC_DIRF are optional. Each value goes, as the base-salary
    /// event (EVVIN_TIPEV 1), into the payroll "RECIBOS GERAIS MES: MM/yyyy (TXT)" (subtype 3,
    /// written by Migracao.migrFinanc), and the receipt is linked to the link's summary there.
    /// Values of one link in one month share that summary and its one receipt.
    /// </summary>
    public partial class frmMigrRecTXT : frmDialogo
    {
        public frmMigrRecTXT()
        {
            InitializeComponent();
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Selecione o arquivo texto dos recibos";
            openDialog.Filter = "Arquivos texto (*.txt;*.csv)|*.txt;*.csv|Todos os arquivos (*.*)|*.*";
            if (openDialog.ShowDialog() == DialogResult.OK)
                edtArquivo.Text = openDialog.FileName;
            openDialog.Dispose();
        }

        /// <summary>
        /// Returns the default both when the file has no such column and when the cell is blank
        /// after trimming, so an empty EXERC_RECIB still falls back to the receipt's year.
        /// </summary>
        private static string getCol(DataRow row, string coluna, string vlrPadrao)
        {
            if (!row.Table.Columns.Contains(coluna))
                return vlrPadrao;
            string vlr = row[coluna].ToString().Trim();
            return vlr.Equals("") ? vlrPadrao : vlr;
        }

        /// <summary>
        /// Both passes build this title from the line's date, and the second pass finds the payroll
        /// by exact match on it, so any change here must keep the two in step.
        /// </summary>
        private static string getTitFolha(DateTime data)
        {
            return "RECIBOS GERAIS MES: " + data.ToString("MM/yyyy") + " (TXT)";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!File.Exists(edtArquivo.Text))
            {
                Funcao.msgErroSimpl("Arquivo não encontrado!");
                return;
            }

            // This is checked before the file is read, so a missing base-salary event writes
            // nothing at all.
            int codEvtBase = TipoEvento.getEvByEvVinc(1);
            if (codEvtBase <= 0)
            {
                Funcao.msgErroSimpl("Não há evento vinculado ao salário base (vínculo interno 1)!");
                return;
            }

            DataTable tblTxt = Funcoes.getTblCsv(edtArquivo.Text, ';');
            DataTable tblRM = new DataTable();
            Migracao.addColTblResumao(ref tblRM);
            DataRow rowRM;
            DateTime data;
            string vinc;
            int ignoradas = 0;
            Servidor objServ;

            // Each line is resolved to its link and date first; lines without them are skipped
            // and no receipt is written for them.
            if (!tblTxt.Columns.Contains("CODIG_VINCU"))
                tblTxt.Columns.Add("CODIG_VINCU");
            // A CODIG_VINCU column was just added if the file lacked one, so that every row can
            // hold the resolved link even when the file only gives CPF_SERVI.
            utils.inicParada("Aguarde, lendo o arquivo...");
            foreach (DataRow rowTxt in tblTxt.Rows)
            {
                utils.cancParada(tblTxt.Rows.Count, false);
                vinc = getCol(rowTxt, "CODIG_VINCU", "");
                // The CPF is used only when no link is given; if no server is found or its key is
                // null, vinc stays blank and the line is skipped below.
                if (vinc.Equals("") && !getCol(rowTxt, "CPF_SERVI", "").Equals(""))
                {
                    objServ = new Servidor();
                    objServ = objServ.getServidor((object)getCol(rowTxt, "CPF_SERVI", ""));
                    if (objServ != null && !Funcao.chavNula(objServ))
                        vinc = objServ.Matricula.Value.ToString();
                    objServ = null;
                }
                // The resolved link is written back so the second pass reuses it without looking
                // up the CPF again.
                rowTxt["CODIG_VINCU"] = vinc;
                data = Funcoes.StrToDateDef(getCol(rowTxt, "DATAS_RECIB", ""), DateTime.MinValue);
                // A line is skipped when it has no link, when its date does not parse (the default
                // MinValue is returned), or when its value is zero, negative or unparsable (the
                // default is 0); the blanked link tells the second pass to skip it too.
                if (vinc.Equals("") || data == DateTime.MinValue || Funcoes.StrToCurrDef(getCol(rowTxt, "VALOR", "0"), 0) <= 0)
                {
                    rowTxt["CODIG_VINCU"] = "";
                    ignoradas++;
                    continue;
                }

                rowRM = tblRM.NewRow();
                rowRM["TITUL_FOLHA"] = getTitFolha(data);
                rowRM["TIPO_FOLHA"] = "1";
                rowRM["SUBTP_FOLHA"] = "3";
                rowRM["COMPL_FOLHA"] = "2";
                // MES_FOLHA holds only month and year, while DATA_PGTO keeps the line's own day.
                rowRM["MES_FOLHA"] = data.ToString("MMyyyy");
                rowRM["DATA_PGTO"] = data.ToString("dd/MM/yyyy");
                rowRM["CODIG_VINCU"] = vinc;
                rowRM["CODIG_EVENT"] = codEvtBase.ToString();
                rowRM["TIPO_EVENT"] = "V";
                rowRM["QUANT_EVENT"] = "0";
                rowRM["VALOR_EVENT"] = Funcao.fmtNum(getCol(rowTxt, "VALOR", "0"));
                tblRM.Rows.Add(rowRM);
            }
            utils.finalParada();

            // This must finish before the second pass, which only finds summaries that migrFinanc
            // has written.
            Migracao objMigrac = new Migracao();
            objMigrac.TblFinanc = tblRM;
            objMigrac.migrFinanc();
            objMigrac = null;

            // The receipts: one per summary found in the receipts payroll of the month.
            int gravados = 0;
            DataTable tblRes;
            Recibo objRec;
            string exerc;
            utils.inicParada("Aguarde, gravando os recibos...");
            foreach (DataRow rowTxt in tblTxt.Rows)
            {
                utils.cancParada(tblTxt.Rows.Count, false);
                vinc = rowTxt["CODIG_VINCU"].ToString();
                if (vinc.Equals(""))
                    continue;
                // The plain StrToDate is used here because the first pass already proved that this
                // date parses.
                data = Funcoes.StrToDate(getCol(rowTxt, "DATAS_RECIB", ""));
                tblRes = utils.getTblParam("select RF.CODIG_RESUM from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "where F.TITUL_FOLHA = @p0 and RF.CODIG_VINCU = @p1", getTitFolha(data), vinc);
                // A kept line whose summary is not found is added to ignoradas, so that count can
                // include lines that passed the first check.
                if (tblRes.Rows.Count == 0)
                {
                    ignoradas++;
                    tblRes.Dispose();
                    continue;
                }
                string codResum = tblRes.Rows[0][0].ToString();
                tblRes.Dispose();

                // Only one receipt is written per summary: a later line for the same link and
                // month, or a summary that already has a receipt, is skipped without being
                // counted, and its optional columns are not used.
                tblRes = utils.getTblParam("select NRREC_RECIB from RECIBO where CODIG_RESUM = @p0", Funcoes.StrToInt(codResum));
                bool jaTem = tblRes.Rows.Count > 0;
                tblRes.Dispose();
                if (jaTem)
                    continue;

                exerc = getCol(rowTxt, "EXERC_RECIB", data.Year.ToString());
                objRec = new Recibo();
                objRec.Exerc.Value = exerc;
                // The default number is computed before getCol runs, so getSequencial is called
                // for every receipt, even when the file gives NRREC_RECIB.
                objRec.Numer.Value = getCol(rowTxt, "NRREC_RECIB", infoBD.getSequencial("RECIBO" + exerc).ToString());
                objRec.Data.Value = data.ToString("dd/MM/yyyy");
                objRec.Hist1.Value = getCol(rowTxt, "HIST1_RECIB", "");
                objRec.Hist2.Value = getCol(rowTxt, "HIST2_RECIB", "");
                objRec.CodVincul.Value = vinc;
                objRec.ChavResum.Value = codResum;
                // When the column is missing or blank, the defaults are "1", "2", "1" and "1" for
                // INSS, IPM, IRRF and ISS.
                objRec.AplicINSS.Value = getCol(rowTxt, "APLIC_INSS", "1");
                objRec.AplicIPM.Value = getCol(rowTxt, "APLIC_IPM", "2");
                objRec.AplicIRRF.Value = getCol(rowTxt, "APLIC_IRRF", "1");
                objRec.AplicISS.Value = getCol(rowTxt, "APLIC_ISS", "1");
                objRec.CatSfp.Value = getCol(rowTxt, "CATEG_SEFIP", "");
                objRec.Cbo.Value = getCol(rowTxt, "CBO_RECIB", "");
                objRec.CodRecDirf.Value = getCol(rowTxt, "CDREC_DIRF", "");
                // A failed insert is counted neither as written nor as ignored.
                if (objRec.inserir())
                    gravados++;
                objRec = null;
            }
            utils.finalParada();

            string msg = gravados.ToString() + " recibo(s) importado(s).";
            if (ignoradas > 0)
                msg += " " + ignoradas.ToString() + " linha(s) sem servidor, data ou valor válidos foram ignoradas.";
            Funcao.msgInfoSimpl(msg);
            tblRM.Dispose();
            tblTxt.Dispose();
            // Setting DialogResult closes the dialog when it is shown modally, after the summary
            // message.
            DialogResult = DialogResult.OK;
        }
    }
}
