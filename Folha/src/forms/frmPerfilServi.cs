using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Profile of an employee: the moves of lotação (budget unit/department) and of function
    /// taken from the monthly payrolls (RESUMO_FOLHA of the normal payrolls), and the history
    /// report (Relatorio.impHistor), which prints the same tables.
    /// </summary>
    public partial class frmPerfilServi : frmDialogo
    {
        private Servidor FServ = null;

        public frmPerfilServi()
        {
            InitializeComponent();
        }

        private static string fmtCpt(string mesFolha)
        {
            string c = Funcao.soNumero(mesFolha);
            return c.Length >= 6 ? c.Substring(0, 2) + "/" + c.Substring(2, 4) : c;
        }

        private static string ordCpt(string mesFolha)
        {
            string c = Funcao.soNumero(mesFolha);
            return c.Length >= 6 ? c.Substring(2, 4) + c.Substring(0, 2) : c;
        }

        /// <summary>
        /// Groups the competences of the normal payrolls (TIPO_FOLHA '1') of the employee, in
        /// order, into periods with the same value of the columns in chaves; one row per period
        /// with SEQUENCIA, CPT_INICIAL, CPT_FINAL and the columns in exib.
        /// </summary>
        private static DataTable agrupPeriodos(DataTable tblResum, string[] chaves, string[] exib, string[] nomExib)
        {
            DataTable ret = new DataTable();
            ret.Columns.Add("SEQUENCIA", typeof(int));
            ret.Columns.Add("CPT_INICIAL");
            ret.Columns.Add("CPT_FINAL");
            foreach (string n in nomExib) ret.Columns.Add(n);

            DataRow atual = null;
            string chavAtual = null;
            foreach (DataRow dr in tblResum.Rows)
            {
                string ch = "";
                foreach (string c in chaves) ch += dr[c].ToString() + "|";
                if (atual == null || !ch.Equals(chavAtual))
                {
                    atual = ret.NewRow();
                    atual["SEQUENCIA"] = ret.Rows.Count + 1;
                    atual["CPT_INICIAL"] = fmtCpt(dr["MES_FOLHA"].ToString());
                    for (int i = 0; i < exib.Length; i++) atual[nomExib[i]] = dr[exib[i]].ToString();
                    ret.Rows.Add(atual);
                    chavAtual = ch;
                }
                atual["CPT_FINAL"] = fmtCpt(dr["MES_FOLHA"].ToString());
            }
            return ret;
        }

        private static DataTable getTblResum(string codServi, string cposExtra, string joinExtra)
        {
            DataTable tbl = utils.getTblParam("select F.MES_FOLHA, RF.CODIG_VINCU" + cposExtra + " from RESUMO_FOLHA RF" +
                " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" + joinExtra +
                " where SV.CODIG_SERVI = @p0 and F.TIPO_FOLHA = '1'", comum.Funcoes.StrToIntDef(codServi, 0));
            tbl.Columns.Add("ORDEM");
            foreach (DataRow dr in tbl.Rows) dr["ORDEM"] = ordCpt(dr["MES_FOLHA"].ToString()) + dr["CODIG_VINCU"].ToString();
            tbl.DefaultView.Sort = "ORDEM";
            return tbl.DefaultView.ToTable();
        }

        /// <summary>
        /// Moves of lotação of the employee (key CODIG_SERVI): SEQUENCIA, CPT_INICIAL, CPT_FINAL,
        /// UN_ORCAMENTARIA, DEPARTAMENTO.
        /// </summary>
        public static DataTable getTblMovim(string codServi)
        {
            DataTable tbl = getTblResum(codServi, ", RF.EMPRE_SERVI, RF.SECAO_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO",
                " left join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE left join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO");
            return agrupPeriodos(tbl, new string[] { "EMPRE_SERVI", "SECAO_SERVI" },
                new string[] { "DESCR_SECRE", "DESCR_SECAO" }, new string[] { "UN_ORCAMENTARIA", "DEPARTAMENTO" });
        }

        /// <summary>
        /// Moves of function of the employee (key CODIG_SERVI): SEQUENCIA, MATRICULA,
        /// CPT_INICIAL, CPT_FINAL, FUNCAO.
        /// </summary>
        public static DataTable getTblMovimFunc(string codServi)
        {
            DataTable tbl = getTblResum(codServi, ", RF.FUNCA_SERVI, FC.DESCR_CARGO",
                " left join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO");
            return agrupPeriodos(tbl, new string[] { "CODIG_VINCU", "FUNCA_SERVI" },
                new string[] { "CODIG_VINCU", "DESCR_CARGO" }, new string[] { "MATRICULA", "FUNCAO" });
        }

        private void btnLocalizar_Click(object sender, EventArgs e)
        {
            Servidor serv = new Servidor();
            serv.Consultar("");
            if (serv.Matricula.Value.ToString().Equals("")) return;
            FServ = serv;
            lblServidor.Text = serv.Matricula.Value.ToString() + " - " + serv.Nome.Value.ToString();
            string cod = serv.Chave.Value.ToString();
            listLotac.DataSource = getTblMovim(cod);
            listLotac.Columns["SEQUENCIA"].Visible = false;
            listLotac.Columns["UN_ORCAMENTARIA"].Width = 220;
            listLotac.Columns["DEPARTAMENTO"].Width = 220;
            listFunc.DataSource = getTblMovimFunc(cod);
            listFunc.Columns["SEQUENCIA"].Visible = false;
            listFunc.Columns["FUNCAO"].Width = 280;
            btnOk.Enabled = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (FServ == null) return;
            Relatorio rel = new Relatorio();
            rel.impHistor(FServ);
        }
    }
}
