using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Edits a notice of the payslip portal (table WEB_MENSA of the institution's MENSAGEM.mdb
    /// kept by the portal server): title, text and whether every employee sees it. Built with an
    /// exercise (exerAux &gt; 0) it records the fixed vacation notice of that exercise at once.
    /// Also gives the helpers that read and run SQL on the portal's Access bases.
    /// </summary>
    public partial class frmCadWebMsg : frmDialogo
    {
        private int FChavMsg;
        private string FData;

        public frmCadWebMsg(int chavMsg, string data, int exerAux)
        {
            InitializeComponent();
            FChavMsg = chavMsg;
            FData = data;
            rbTod_Sim.Checked = true;
            if (exerAux > 0 && chavMsg == 0)
            {
                edtTitMsg.Text = getTitAvFer(exerAux);
                edtWebMsg.Text = "Aviso de férias referente ao exercício " + exerAux.ToString() +
                    ". Consulte o período de gozo programado para você junto ao setor de Recursos Humanos.";
                gravMsg("3");
            }
        }

        /// <summary>
        /// Title of the fixed vacation notice of an exercise; it ends with the year, which the
        /// notice list reads back.
        /// </summary>
        public static string getTitAvFer(int exercicio)
        {
            return "AVISO DE FERIAS - EXERCICIO " + exercicio.ToString();
        }

        /// <summary>
        /// Select on an Access base of the payslip portal; an empty DataSet when it fails.
        /// </summary>
        public static DataSet getDSWEBCtChq(string sql, string nomBD, string msgAguarde)
        {
            DataSet ds = auxFolWeb.getDSAcess(msgAguarde, nomBD, sql, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            if (ds == null)
                ds = new DataSet();
            return ds;
        }

        /// <summary>
        /// Runs an instruction on an Access base of the payslip portal; true when done.
        /// </summary>
        public static bool execSQLCtChq(string sql, string nomBD)
        {
            return auxFolWeb.execSQL(nomBD, sql, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
        }

        private static string txtSql(string valor)
        {
            return "'" + (valor ?? "").Replace("'", "''") + "'";
        }

        private string getNomBD()
        {
            return Empresa.Cnpj + "\\mensagem\\MENSAGEM.mdb";
        }

        /// <summary>
        /// Inserts (new notice, next key) or updates the notice on the portal.
        /// </summary>
        private bool gravMsg(string todos)
        {
            string sql;
            if (FChavMsg == 0)
            {
                DataSet ds = getDSWEBCtChq("select max(CODIG_MENSA) as ULTIMA from WEB_MENSA", getNomBD(), "Aguarde, buscando na Web...");
                int ult = 0;
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    ult = Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0);
                ds.Dispose();
                FChavMsg = ult + 1;
                FData = DateTime.Now.ToString("dd/MM/yyyy");
                sql = "insert into WEB_MENSA (CODIG_MENSA, TITUL_MENSA, DATA_MENSA, TODOS_MENSA, TEXTO_MENSA) values (" +
                      FChavMsg.ToString() + ", " + txtSql(edtTitMsg.Text.Trim()) + ", " + txtSql(FData) + ", " + txtSql(todos) + ", " +
                      txtSql(edtWebMsg.Text) + ")";
            }
            else
                sql = "update WEB_MENSA set TITUL_MENSA = " + txtSql(edtTitMsg.Text.Trim()) + ", TODOS_MENSA = " + txtSql(todos) +
                      ", TEXTO_MENSA = " + txtSql(edtWebMsg.Text) + " where CODIG_MENSA = " + FChavMsg.ToString();
            utils.inicParada("Aguarde a resposta do Servidor Web...");
            bool ok = execSQLCtChq(sql, getNomBD());
            utils.finalParada();
            return ok;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (edtTitMsg.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe o título da mensagem!");
                edtTitMsg.Focus();
                return;
            }
            if (edtWebMsg.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe o texto da mensagem!");
                edtWebMsg.Focus();
                return;
            }
            if (gravMsg(rbTod_Sim.Checked ? "1" : "2"))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
