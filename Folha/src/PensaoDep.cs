/*
 * Maps PENSAO_DEP, which splits an alimony event among a servidor's dependents by percentage. It
 * also provides pendPensEsoci, a static check that lists alimony problems for one competence. That
 * check first picks a competence when none is given, then runs two payroll queries over events of
 * kind '6'. The first finds events with no link to any dependent of the servidor, and the second
 * checks linked dependents for missing CPF and for percentage sums. Problems are collected in an
 * in-memory table that decides the return value and can be shown as a report.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using System.Data;

using Folha.classes;
using Folha.forms;

namespace Folha
{
    public class PensaoDep : SYRELINClassBD
    {

        private IntSYRELINField chavEvent = new IntSYRELINField("PENSAO_DEP");
        private IntSYRELINField chavDep = new IntSYRELINField("PENSAO_DEP");
        private DoubSYRELINField percent = new DoubSYRELINField("PENSAO_DEP");

        public PensaoDep()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.chavEvent.NomField = "CODIG_EVENT";
            this.chavEvent.isChavPrim = true;

            this.chavDep.NomField = "CODIG_DEPEN";
            // CODIG_EVENT and CODIG_DEPEN together form the key, so one event can be split among
            // several dependents and one dependent can share in several events, but each pair
            // appears once.
            this.chavDep.isChavPrim = true;

            this.percent.NomField = "PERCE_DEPEN";
            // The percentage is stored with precision 7 and scale 4, so 100 fits as 100.0000.
            this.percent.TamField = "(7, 4)";


            SYRELINField[] c = { chavEvent, chavDep, percent };
            this.Campos = c;
        }


        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.getConsulta();
        }


        /// <summary>
        /// Returns true when at least one problem row was built. cpf narrows only the first query,
        /// and an empty compet means the latest competence found. exibRel shows the rows in a
        /// report before the table is disposed.
        /// </summary>
        public static bool pendPensEsoci(string cpf, string compet, bool exibRel)
        {
            utils.inicParada("Aguarde, avaliando pensões alimentícias");

            bool ret = false;
            string sql;
            DataSet ds;
            // dt gets one row per problem: formatted servidor CPF, vínculo code, name, event code
            // with description, and message.
            DataTable dt = new DataTable();

            dt.Columns.Add("CPF");
            dt.Columns.Add("MATRICULA");
            dt.Columns.Add("NOME");
            dt.Columns.Add("EVENTO");
            dt.Columns.Add("ERRO");

            // An empty compet is replaced by the month and year, as MM/yyyy, of the latest
            // DATA_FOLHA among folhas of type '1' and subtype '1' that hold items of event kind
            // '6'.
            if (compet.Equals(""))
            {
                // Achar a última folha para definir a competência
                sql = "select max(DATA_FOLHA) from RESUMO_FOLHA RF " +
                      "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                      "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                      "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                      "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and TP.EVVIN_TIPEV = '6'";

                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                // max() without grouping returns a single row, null when nothing matches. The
                // blank check then leaves compet empty, both queries are skipped and the method
                // returns false.
                if (ds.Tables[0].Rows.Count > 0)
                    if (!ds.Tables[0].Rows[0][0].ToString().Trim().Equals(""))
                        compet = comum.Funcoes.StrToDate(ds.Tables[0].Rows[0][0].ToString()).ToString("MM/yyyy");


                ds.Dispose();
                ds = null;
            }

            // compet goes through Funcao.soNumero before being compared with MES_FOLHA, in this
            // query and the next.
            if (!compet.Equals(""))
            {
                // Selecionar os itens de todos os eventos de pensão alimentícia que os dependentes dos servidores não estejam vinculados
                sql = "select S.CPF_SERVI, RF.CODIG_VINCU, S.NOMES_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV " +
                      "from RESUMO_FOLHA RF " +
                      "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                      "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                      "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                      "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                      "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                      "where F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' and TP.EVVIN_TIPEV = '6' and " +
                      "IT.CODIG_EVENT not in (select PD.CODIG_EVENT from PENSAO_DEP PD " +
                      "join DEPENDENTE DP on PD.CODIG_DEPEN = DP.CODIG_DEPEN where DP.CODIG_SERVI = S.CODIG_SERVI)";

                if (!cpf.Equals(""))
                    sql += " and S.CPF_SERVI = '" + Funcao.soNumero(cpf) + "'";

                // Grouping collapses repeated items of one event for one vínculo, so each missing
                // link is reported once per vínculo and event.
                sql += " group by S.CPF_SERVI, RF.CODIG_VINCU, S.NOMES_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV";

                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                // Every row here is an error: the event has items in the competence, but no
                // PENSAO_DEP row ties it to any dependent of that servidor.
                foreach (DataRow dr in ds.Tables[0].Rows)
                    dt.Rows.Add(new object[] { Funcao.FmtCNPJ_CPF(dr["CPF_SERVI"].ToString()), dr["CODIG_VINCU"].ToString(), dr["NOMES_SERVI"].ToString(),
                                               dr["CODIG_EVENT"].ToString() + " - " + dr["DESCR_TIPEV"].ToString(), "Sem amarração com o cadastro do dependente!" });


                ds.Dispose();

                // Selecionar os itens de todos os eventos de pensão alimentícia dos servidores informados
                sql = "select S.CPF_SERVI, RF.CODIG_VINCU, S.NOMES_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV, D.NOMES_DEPEN, D.CPF_DEPEN, PD.PERCE_DEPEN " +
                      "from RESUMO_FOLHA RF " +
                      "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                      "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                      "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                      "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                      "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                      "join DEPENDENTE D on S.CODIG_SERVI = D.CODIG_SERVI " +
                      "join PENSAO_DEP PD on D.CODIG_DEPEN = PD.CODIG_DEPEN and IT.CODIG_EVENT = PD.CODIG_EVENT " +
                      "where F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' and TP.EVVIN_TIPEV = '6' " +
                      "group by S.CPF_SERVI, RF.CODIG_VINCU, S.NOMES_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV, D.NOMES_DEPEN, D.CPF_DEPEN, PD.PERCE_DEPEN";

                // The inner joins with DEPENDENTE and PENSAO_DEP keep only items whose event is
                // linked to a dependent of the same servidor, giving one row per dependent share.
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A blank dependent CPF adds an error under the servidor's CPF. That row then
                    // also makes later rows of the same servidor skip the percentage check below.
                    if (dr["CPF_DEPEN"].ToString().Equals(""))
                        dt.Rows.Add(new object[] { Funcao.FmtCNPJ_CPF(dr["CPF_SERVI"].ToString()), dr["CODIG_VINCU"].ToString(), dr["NOMES_SERVI"].ToString(),
                                                   dr["CODIG_EVENT"].ToString() + " - " + dr["DESCR_TIPEV"].ToString(), "O dependente " + dr["NOMES_DEPEN"].ToString() + " está sem o CPF cadastrado!" });
                    else
                    {
                        // drs gathers every dependent share with the same servidor CPF, vínculo
                        // and event, dr itself included.
                        DataRow[] drs = ds.Tables[0].Select("CPF_SERVI = '"+ dr["CPF_SERVI"].ToString() + "' and CODIG_VINCU = '" + dr["CODIG_VINCU"].ToString() + "' and CODIG_EVENT = '" + dr["CODIG_EVENT"].ToString() + "'");

                        // Only events split among two or more dependents are summed, and only
                        // while dt has no row yet for this servidor's CPF. After the first error
                        // for a CPF, from either query, that servidor's groups are not checked
                        // again, so a failing group is reported once instead of once per member.
                        if (drs.Length > 1)
                            if (utils.getLinhaTBL(dt, "CPF", Funcao.FmtCNPJ_CPF(dr["CPF_SERVI"].ToString())) == null)
                            {   // Verificar percentuais dos dependentes
                                // For shares of 50, 30 and 20 the sum is 100 and nothing is added.
                                // For 60 and 30 it is 90, so the message names 2 dependents.
                                double perc = 0;
                                foreach (DataRow dr2 in drs)
                                    perc += comum.Funcoes.StrToCurr(dr2["PERCE_DEPEN"].ToString());

                                // The sum is rounded to the column's four decimal places, so values such as
                                // 33.3333 three times give 99.9999 and are reported as errors.
                                if (Math.Round(perc, 4) != 100)
                                    dt.Rows.Add(new object[] { Funcao.FmtCNPJ_CPF(dr["CPF_SERVI"].ToString()), dr["CODIG_VINCU"].ToString(), dr["NOMES_SERVI"].ToString(),
                                                               dr["CODIG_EVENT"].ToString() + " - " + dr["DESCR_TIPEV"].ToString(), "O percentual dos " + drs.Length.ToString() + " dependentes informados não fecha os 100%!" });
                            }
                    }
                }

                ds.Dispose();

                // Only the default view is sorted by NOME; dt.Rows keeps insertion order.
                dt.DefaultView.Sort = "NOME";
            }

            ret = (dt.Rows.Count > 0);

            // The wait started by inicParada is closed before any report opens.
            utils.finalParada();

            if (exibRel)
                frmCargo.exbRelFunc(dt, "Erros nas Pensões Alimentícias", true);

            dt.Dispose();

            return ret;

        }


        public IntSYRELINField ChavEvent
        {
            get { return chavEvent; }
            set { chavEvent = value; }
        }

        public IntSYRELINField ChavDep
        {
            get { return chavDep; }
            set { chavDep = value; }
        }

        public DoubSYRELINField Percent
        {
            get { return percent; }
            set { percent = value; }
        }

    }   // Fim da Classe

}   // Fim do Namespace
