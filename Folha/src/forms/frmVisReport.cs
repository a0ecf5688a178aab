using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Preview of an RPMReport: the lines of the report (COLUNA1 of tblDados; rows holding
    /// "PAGINA ATUAL:" mark the start of each page), printed on the report's printer, saved as
    /// PDF, or, when the report brings a table for export, saved as a spreadsheet. nomArqPDF is a
    /// PDF the caller has already made: it is opened instead of the text and can be saved
    /// elsewhere. With DirSalvAutom set (a folder) the PDF is also saved there automatically,
    /// under the report's Nome.
    /// </summary>
    public partial class frmVisReport : frmDialogo
    {
        public static string DirSalvAutom = "";

        private DataTable FTblDados, FTblExport;
        private RPMReport FReport;
        private string FNomArqPDF;

        public frmVisReport(DataTable tblDados, RPMReport report, string nomArqPDF, DataTable tblExport)
        {
            InitializeComponent();
            FTblDados = tblDados;
            FReport = report;
            FNomArqPDF = nomArqPDF ?? "";
            FTblExport = tblExport;
        }

        private static bool ehMarcaPag(DataRow dr)
        {
            return dr[0].ToString().IndexOf("PAGINA ATUAL:") >= 0;
        }

        /// <summary>
        /// The report's lines split into pages at the page markers (the markers themselves are
        /// not printed).
        /// </summary>
        private List<List<DataRow>> getPaginas()
        {
            List<List<DataRow>> pags = new List<List<DataRow>>();
            List<DataRow> atual = new List<DataRow>();
            foreach (DataRow dr in FTblDados.Rows)
            {
                if (ehMarcaPag(dr))
                {
                    if (atual.Count > 0) pags.Add(atual);
                    atual = new List<DataRow>();
                }
                else atual.Add(dr);
            }
            if (atual.Count > 0) pags.Add(atual);
            return pags;
        }

        /// <summary>
        /// Writes the report as a PDF (A4, Courier, one report page per PDF page).
        /// </summary>
        public void gerPDF(string nomArq)
        {
            Root.Reports.Report pdf = new Root.Reports.Report(new Root.Reports.PdfFormatter());
            Root.Reports.FontDef fd = new Root.Reports.FontDef(pdf, Root.Reports.FontDef.StandardFont.Courier);
            Root.Reports.FontProp fp = new Root.Reports.FontProp(fd, 8);
            foreach (List<DataRow> pag in getPaginas())
            {
                Root.Reports.Page page = new Root.Reports.Page(pdf);
                double y = 12;
                foreach (DataRow dr in pag)
                {
                    if (y > page.rHeightMM - 10)
                    {
                        page = new Root.Reports.Page(pdf);
                        y = 12;
                    }
                    page.AddMM(12, y, new Root.Reports.RepString(fp, dr[0].ToString()));
                    y += fp.rLineFeedMM;
                }
            }
            if (pdf.iPageCount == 0) new Root.Reports.Page(pdf);
            pdf.Save(nomArq);
        }

        private bool temPDFPronto()
        {
            return !FNomArqPDF.Trim().Equals("") && File.Exists(FNomArqPDF.Trim());
        }

        private void frmVisReport_Shown(object sender, EventArgs e)
        {
            btnExcel.Visible = FTblExport != null;
            if (temPDFPronto())
            {
                edtTexto.Text = "Relatório gerado em PDF: " + FNomArqPDF.Trim();
                btnOk.Text = "&Abrir PDF";
                try
                {
                    if (!DirSalvAutom.Trim().Equals(""))
                        File.Copy(FNomArqPDF.Trim(), DirSalvAutom.Trim() + "\\" + Path.GetFileName(FNomArqPDF.Trim()), true);
                }
                catch (Exception ex)
                {
                    Funcao.msgErroSimpl("Erro ao copiar o PDF do relatório: " + ex.Message);
                }
                utils.abreArquiv(FNomArqPDF.Trim());
                return;
            }
            StringBuilder sb = new StringBuilder();
            int nPag = 0;
            foreach (List<DataRow> pag in getPaginas())
            {
                nPag++;
                if (nPag > 1) sb.AppendLine(new string('=', 79));
                foreach (DataRow dr in pag) sb.AppendLine(dr[0].ToString());
            }
            edtTexto.Text = sb.ToString();
            edtTexto.SelectionStart = 0;

            try
            {
                if (!DirSalvAutom.Trim().Equals(""))
                    gerPDF(DirSalvAutom.Trim() + "\\" + FReport.Nome + ".pdf");
            }
            catch (Exception ex)
            {
                Funcao.msgErroSimpl("Erro ao gravar o PDF do relatório: " + ex.Message);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (temPDFPronto())
            {
                utils.abreArquiv(FNomArqPDF.Trim());
                return;
            }
            if (FReport.TipImpr.ToString().Equals("1"))
            {
                // Dot-matrix printer: each page goes straight to the report's port.
                foreach (List<DataRow> pag in getPaginas())
                {
                    int vLin = 0, vCol = 0;
                    FReport.impPagina(pag.ToArray(), ref vLin, ref vCol);
                    if (FReport.Ejeta) FReport.ejetar();
                }
            }
            else
                FReport.impRelGraf();
        }

        private void btnPDF_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Arquivo PDF (*.pdf)|*.pdf";
            dlg.FileName = FReport.Nome + ".pdf";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (temPDFPronto())
                    File.Copy(FNomArqPDF.Trim(), dlg.FileName, true);
                else
                    gerPDF(dlg.FileName);
                MessageBox.Show("Arquivo gerado: " + dlg.FileName);
            }
            dlg.Dispose();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (FTblExport == null) return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Planilha (*.xls)|*.xls";
            dlg.FileName = FReport.Nome + ".xls";
            if (dlg.ShowDialog() == DialogResult.OK)
                ModelPers.getExcelTbl(FTblExport, dlg.FileName, true, FReport.StrCpoVlr, true, null);
            dlg.Dispose();
        }
    }
}
