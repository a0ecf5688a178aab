/*
 * Lists the entries for one CPF from the account base of the exercise typed in edtExerc, and shows
 * their count and total. The exercise field sets which base carrLista reads and which statement
 * btnOk prints, so changing it takes effect only on Atualizar or Extrato.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Entries (LANCAMENTO of the WEBCard accounts base of the exercise, class Conta) of one CPF:
    /// kind, date, competence, value and history, with the total, and the detailed statement
    /// (Conta.impLctoDetCPF).
    /// </summary>
    public partial class frmListLctos : frmDialogo
    {
        private string FCpf;

        public frmListLctos(string cpf)
        {
            InitializeComponent();
            FCpf = cpf ?? "";
        }

        private void carrLista()
        {
            // A non-numeric exercise falls back to the current year.
            int exerc = comum.Funcoes.StrToIntDef(edtExerc.Text, DateTime.Now.Year);
            DataTable tbl = new DataTable();
            Conta conta = new Conta(exerc);
            // When the base cannot be opened, the grid is bound to an empty table and the total
            // shows zero.
            if (conta.ExecBco != null)
            {
                IDbConnection conn = conta.ExecBco.Conn;
                IDbDataAdapter adap = conta.ExecBco.ObjConexao.getDataAdapter("select TIPO_LANCA, DATA_LANCA, COMPE_LANCA, VALOR_LANCA, HISTO_LANCA " +
                    "from LANCAMENTO where CPF_LANCA = @p0 order by COMPE_LANCA, DATA_LANCA", ref conn);
                if (adap != null)
                {
                    // The CPF is passed as @p0, not joined into the SQL text.
                    IDbDataParameter par = adap.SelectCommand.CreateParameter();
                    par.ParameterName = "@p0";
                    par.Value = FCpf;
                    adap.SelectCommand.Parameters.Add(par);
                    DataSet ds = new DataSet();
                    adap.Fill(ds);
                    if (ds.Tables.Count > 0) tbl = ds.Tables[0];
                }
            }
            conta.Dispose();
            listLctos.DataSource = tbl;
            double tot = 0;
            foreach (DataRow dr in tbl.Rows) tot += comum.Funcoes.StrToCurr(dr["VALOR_LANCA"].ToString());
            // An empty DataTable has no columns, so the captions are set only after a successful
            // fill.
            if (listLctos.Columns.Count > 0)
            {
                listLctos.Columns["TIPO_LANCA"].HeaderText = "Tipo";
                listLctos.Columns["TIPO_LANCA"].Width = 40;
                listLctos.Columns["DATA_LANCA"].HeaderText = "Data";
                listLctos.Columns["DATA_LANCA"].DefaultCellStyle.Format = "dd/MM/yyyy";
                listLctos.Columns["COMPE_LANCA"].HeaderText = "Competência";
                listLctos.Columns["VALOR_LANCA"].HeaderText = "Valor";
                listLctos.Columns["VALOR_LANCA"].DefaultCellStyle.Format = "n";
                listLctos.Columns["HISTO_LANCA"].HeaderText = "Histórico";
                listLctos.Columns["HISTO_LANCA"].Width = 320;
            }
            lblTotal.Text = tbl.Rows.Count.ToString() + " lançamento(s) - total: " + tot.ToString("n");
        }

        private void frmListLctos_Shown(object sender, EventArgs e)
        {
            this.Text = "Lançamentos do CPF " + Funcao.FmtCNPJ_CPF(FCpf);
            edtExerc.Text = DateTime.Now.Year.ToString();
            carrLista();
        }

        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            carrLista();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Conta conta = new Conta(comum.Funcoes.StrToIntDef(edtExerc.Text, DateTime.Now.Year));
            // The second argument is the number of years back from now; for example, exercise 2022
            // in 2024 gives 2.
            conta.impLctoDetCPF(FCpf, DateTime.Now.Year - comum.Funcoes.StrToIntDef(edtExerc.Text, DateTime.Now.Year), false);
            conta.Dispose();
        }
    }
}
