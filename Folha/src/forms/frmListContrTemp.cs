/*
 * Shows a caller-built table of temporary contracts in which only the SIAP act columns can be
 * edited. The save writes just the rows changed since the form was shown into ServiVincuSIAP,
 * keyed by CODIG_VINCU, and the export writes the whole table to a spreadsheet. fmtCposExibSIAP is
 * static so rows can be formatted for display before the table reaches this form. datBanco
 * converts the edited date text back into the saved form.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Temporary contracts for the SIAP export (Relatorio.ContratadosTCM): the rows as shown in the
    /// spreadsheet, where the data of the act (SERVI_VINCU_SIAP: reason, extra description, kind,
    /// year, dates and publication of the act) can be completed and saved, and the list exported.
    /// </summary>
    public partial class frmListContrTemp : frmDialogo
    {
        /// <summary>
        /// These are the only columns left editable in the grid, and the only values copied into
        /// ServiVincuSIAP on save.
        /// </summary>
        private static readonly string[] CposSIAP = { "MOTIV_CONTR", "DESCR_ADICI_CONTR", "TIPO_ATO_CONTR", "ANO_ATO", "DATA_ATO", "DATA_PUBLI_ATO", "VEICU_PUBLI_ATO" };
        private static readonly string[] CposData = { "DTADM_SERVI", "FINAL_CONTR", "DATA_ATO", "DATA_PUBLI_ATO" };
        /// <summary>
        /// This is the caller's table itself, so edits and AcceptChanges made here are visible to
        /// the caller.
        /// </summary>
        private DataTable FTbl;

        public frmListContrTemp(DataTable tbl)
        {
            InitializeComponent();
            FTbl = tbl;
        }

        /// <summary>
        /// Formats a row for display: the dates with fmtDt (SIAP_FMTDT) and the CPF with its mask
        /// when fmtCPF is "1" (SIAP_FMTCPF), else digits only.
        /// </summary>
        public static void fmtCposExibSIAP(DataRow row, string fmtDt, string fmtCPF)
        {
            foreach (string c in CposData)
            {
                // Columns absent from the table are skipped, so partial tables can be formatted
                // too.
                if (!row.Table.Columns.Contains(c)) continue;
                DateTime d;
                // Text that does not parse, and DateTime.MinValue, both become "". The column must
                // accept strings, because the formatted text replaces the value.
                if (DateTime.TryParse(row[c].ToString(), out d) && d != DateTime.MinValue)
                    row[c] = d.ToString(fmtDt);
                else
                    row[c] = "";
            }
            if (row.Table.Columns.Contains("CPF_SERVI"))
            {
                // The CPF is reduced to digits first. The mask is applied only when fmtCPF is "1"
                // and some digits remain, so an empty CPF stays empty.
                string cpf = Funcao.soNumero(row["CPF_SERVI"].ToString());
                row["CPF_SERVI"] = fmtCPF.Equals("1") && !cpf.Equals("") ? Funcao.FmtCNPJ_CPF(cpf) : cpf;
            }
        }

        /// <summary>
        /// Parsing uses the invariant culture and only these four layouts. Text typed as ddMMyyyy
        /// or yyyy-MM-dd comes back as dd/MM/yyyy, and anything else, including blank text, gives
        /// "".
        /// </summary>
        private static string datBanco(string txt)
        {
            DateTime d;
            if (DateTime.TryParseExact(txt.Trim(), new string[] { "dd/MM/yyyy", "dd/MM/yy", "ddMMyyyy", "yyyy-MM-dd" },
                                       CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return d.ToString("dd/MM/yyyy");
            return "";
        }

        private void frmListContrTemp_Shown(object sender, EventArgs e)
        {
            // Marks the current contents, including any display formatting applied earlier, as the
            // baseline, so only later user edits count as modified on save.
            FTbl.AcceptChanges();
            listContr.DataSource = FTbl;
            foreach (DataGridViewColumn col in listContr.Columns)
                col.ReadOnly = Array.IndexOf(CposSIAP, col.Name) < 0;
            lblQtde.Text = FTbl.Rows.Count.ToString() + " contrato(s)";
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Commits the cell and the row still being edited, so the last typed value is already
            // in FTbl when the modified rows are selected.
            listContr.EndEdit();
            this.BindingContext[FTbl].EndCurrentEdit();
            int qt = 0;
            // The empty filter and sort, together with ModifiedCurrent, return only the rows
            // changed since the last AcceptChanges.
            foreach (DataRow row in FTbl.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                ServiVincuSIAP siap = new ServiVincuSIAP();
                siap.CodVincul.Value = row["CODIG_VINCU"].ToString();
                // The result of loading by bond decides below between alterar and inserir.
                bool existe = siap.setVlrObjChave();
                siap.CodVincul.Value = row["CODIG_VINCU"].ToString();
                siap.MotivContr.Value = row["MOTIV_CONTR"].ToString();
                siap.DescAdicContr.Value = row["DESCR_ADICI_CONTR"].ToString();
                siap.TipoAto.Value = row["TIPO_ATO_CONTR"].ToString();
                siap.AnoAto.Value = row["ANO_ATO"].ToString();
                // Dates are normalised by datBanco, so unrecognised text is saved as "".
                siap.DataAto.Value = datBanco(row["DATA_ATO"].ToString());
                siap.DataPublAto.Value = datBanco(row["DATA_PUBLI_ATO"].ToString());
                siap.VeiPublAto.Value = row["VEICU_PUBLI_ATO"].ToString();
                // qt counts only the writes that succeeded.
                if (existe ? siap.alterar() : siap.inserir()) qt++;
            }
            // Every row is marked unchanged, so the next save sends only rows edited after this
            // one.
            FTbl.AcceptChanges();
            MessageBox.Show(qt.ToString() + " contrato(s) atualizado(s).");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Planilha (*.xls)|*.xls";
            dlg.FileName = "ContratosTemporarios.xls";
            if (dlg.ShowDialog() == DialogResult.OK)
                ModelPers.getExcelTbl(FTbl, dlg.FileName, true, "", true, null);
            dlg.Dispose();
        }
    }
}
