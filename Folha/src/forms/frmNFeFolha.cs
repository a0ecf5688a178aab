/*
 * Fills two read-only grids when the dialog is shown, using rows fetched from the web base by the
 * institution's CNPJ. Bank slips are kept when they fall due on or after the start date, and
 * unpaid ones only when so asked. Invoices are kept when their period ends on or after that date.
 * Both tables are copied into typed DataTables so the grids can sort and format dates and amounts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Bank slips and invoices of the system licence for the institution, read from the vendor's
    /// web base (utils.getDSWEB, tables BOLETO and NF) from dtInic on; with soPend only the slips
    /// not yet paid. It stays usable while the system is partly blocked (frmPadrao).
    /// </summary>
    public partial class frmNFeFolha : frmDialogo
    {
        /// <summary>
        /// Both fields are set once in the constructor and are read only by the Shown handler.
        /// </summary>
        private DateTime FDtInic;
        private bool FSoPend;

        public frmNFeFolha(DateTime dtInic, bool soPend)
        {
            InitializeComponent();
            FDtInic = dtInic;
            FSoPend = soPend;
        }

        private void frmNFeFolha_Shown(object sender, EventArgs e)
        {
            // The web base takes SQL text; the CNPJ goes in as digits only.
            string cnpj = Funcao.soNumero(Empresa.CnpjPrinc);
            DataSet ds = utils.getDSWEB("select B.COMPE_BOLET, B.VENCI_BOLET, B.VALOR_BOLET, B.DTPGT_BOLET, B.VLRPG_BOLET from BOLETO B where B.CNPJ_BOLET = '" + cnpj + "'",
                                        "AGUARDE, buscando os boletos na WEB...");
            DataTable bol = new DataTable();
            bol.Columns.Add("COMPETENCIA");
            bol.Columns.Add("VENCIMENTO", typeof(DateTime));
            bol.Columns.Add("VALOR", typeof(double));
            bol.Columns.Add("PAGAMENTO", typeof(DateTime));
            bol.Columns.Add("VALOR_PAGO", typeof(double));
            if (ds != null && ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DateTime venc;
                    // If parsing fails, venc stays DateTime.MinValue, so such a slip is dropped
                    // unless the start date is MinValue too.
                    DateTime.TryParse(dr["VENCI_BOLET"].ToString(), out venc);
                    if (venc < FDtInic) continue;
                    // A slip counts as paid whenever its payment date is not blank, whatever the
                    // paid value.
                    bool pago = !dr["DTPGT_BOLET"].ToString().Equals("");
                    if (FSoPend && pago) continue;
                    // An unpaid slip gets DBNull as its payment date so the typed DateTime column
                    // stays empty; amounts that do not parse show as 0.
                    bol.Rows.Add(Funcao.getDecript(dr["COMPE_BOLET"].ToString()), venc, comum.Funcoes.StrToCurrDef(dr["VALOR_BOLET"].ToString(), 0),
                                 pago ? (object)comum.Funcoes.StrToDate(dr["DTPGT_BOLET"].ToString()) : DBNull.Value,
                                 comum.Funcoes.StrToCurrDef(dr["VLRPG_BOLET"].ToString(), 0));
                }
            // Newest due date first; the formats are set after binding because the grid creates
            // its columns from the view when DataSource is assigned.
            bol.DefaultView.Sort = "VENCIMENTO desc";
            listBolet.DataSource = bol.DefaultView;
            listBolet.Columns["VENCIMENTO"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listBolet.Columns["VALOR"].DefaultCellStyle.Format = "n";
            listBolet.Columns["PAGAMENTO"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listBolet.Columns["VALOR_PAGO"].DefaultCellStyle.Format = "n";

            // Unlike the slip query, this one compares the NF column with Funcao.getEncript of the
            // digits.
            ds = utils.getDSWEB("select N.NUMER_NOTA, N.DATA_INICI, N.DATA_FINAL, N.VALOR_NOTA from NF N where N.CNPJ_FAVOR = '" + Funcao.getEncript(cnpj) + "'",
                                "AGUARDE, buscando as notas fiscais na WEB...");
            DataTable nf = new DataTable();
            nf.Columns.Add("NOTA");
            nf.Columns.Add("INICIO", typeof(DateTime));
            nf.Columns.Add("FINAL", typeof(DateTime));
            nf.Columns.Add("VALOR", typeof(double));
            if (ds != null && ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    DateTime ini, fim;
                    DateTime.TryParse(dr["DATA_INICI"].ToString(), out ini);
                    DateTime.TryParse(dr["DATA_FINAL"].ToString(), out fim);
                    // The filter uses the end of the period, so an invoice that started before the
                    // start date but ends on or after it is still listed.
                    if (fim < FDtInic) continue;
                    nf.Rows.Add(dr["NUMER_NOTA"].ToString(), ini, fim, comum.Funcoes.StrToCurrDef(dr["VALOR_NOTA"].ToString(), 0));
                }
            nf.DefaultView.Sort = "INICIO desc";
            listNF.DataSource = nf.DefaultView;
            listNF.Columns["INICIO"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listNF.Columns["FINAL"].DefaultCellStyle.Format = "dd/MM/yyyy";
            listNF.Columns["VALOR"].DefaultCellStyle.Format = "n";
            // The caption changes to show when only pending slips are listed.
            lblBolet.Text = FSoPend ? "Boletos pendentes:" : "Boletos:";
        }
    }
}
