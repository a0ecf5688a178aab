/*
 * Works out salary-loss amounts for one employment link by applying a percentage to the sum of
 * that link's variable payroll items. The class also maps PERDA_SALAR rows, which are keyed by job
 * code and two dates and carry a stored percentage. getPerda uses that stored percentage.
 * getPerdaInd and getDifReaj instead derive it in getPercPerdMes from salaries and payroll totals.
 * All of them finish by summing payroll items that are not on an exclusion list built by
 * getEvtFora. Intermediate values are cached as named variables on the ServiVincul and on the main
 * form, so repeated calls for the same link reuse earlier queries and user choices. Some paths
 * open dialogs and wait for the user.
 */
using System;
using Folha.classes;
using Folha.forms;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using comum;
using Componentes.SYRELIN.Bases;

namespace Folha
{
    /// <summary>
    /// Record over PERDA_SALAR plus the loss calculations; database reads go through the shared
    /// connection held in infoBD.
    /// </summary>
    public class PerdaSalar : SYRELINClassBD
    {
        /// <summary>
        /// Each field is created against PERDA_SALAR but only gets its column name and key flag in
        /// atualCampos, so the constructor must call that before the record is used.
        /// </summary>
        private IntSYRELINField chavCarg = new IntSYRELINField("PERDA_SALAR");
        private DateTimeSYRELINField data1 = new DateTimeSYRELINField("PERDA_SALAR");
        private DateTimeSYRELINField data2 = new DateTimeSYRELINField("PERDA_SALAR");
        private DoubSYRELINField percent = new DoubSYRELINField("PERDA_SALAR");
        /// <summary>
        /// Extra link code that getEvtFora appends to the exclusion list; 999 means nothing is
        /// appended, and 56 also takes codes 47 and 11 out of the exclusions.
        /// </summary>
        public int evtVinc = 999;
        public PerdaSalar()
        {
            // The executor is built on the shared connection before the fields are set up; later
            // calls use it to format dates for SQL literals.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; a null value gives an empty string through Convert.ToString.
        /// </summary>
        private static string sqlTxt(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }

        private void atualCampos()
        {
            chavCarg.NomField = "CODIG_CARGO"; 
            chavCarg.isChavPrim = true;
            data1.NomField = "DATA1_PERDA";
            data1.isChavPrim = true;
            data2.NomField = "DATA2_PERDA";
            data2.isChavPrim = true;
            // Only the percentage is a non-key column, so a row is identified by job code and both
            // dates together.
            percent.NomField = "PERCE_PERDA";
            SYRELINField[] aux = { chavCarg, data1, data2, percent};
            Campos = aux;
        }
        /// <summary>
        /// Hands this record to a Consulta and runs its getConsulta, then drops the reference.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }
        /// <summary>
        /// Builds the list of event-type codes to leave out of loss sums. Starting from link codes,
        /// e.g. config "7,47,20" with evtVinc 56, it gives "7,20,56". It queries the event types
        /// with those link codes (say 101 and 102) and gets "101,102,". It then appends the
        /// EVLOC_PERDA codes ("300" gives "101,102,300") or trims the trailing comma ("101,102").
        /// The link-code list is returned through evtsVincFora.
        /// </summary>
        private string getEvtFora(ServiVincul servVinc, ref string evtsVincFora)
        {

            // The configured link codes are read once per ServiVincul and stored on it, so the
            // config lookup happens only while the variable is still unset.
            string evtVincFora = servVinc.getVlrVar(Folha.getNomVarPerd1());
            if (evtVincFora == null)
            {
                evtVincFora = utils.getCfgExtra("EVVIN_PERDA", -1, "7,15,24,25,42,45,46,47,49,52,11,22,31,33,34,58,20,29,53,54,66");
                servVinc.setVlrVar(Folha.getNomVarPerd1(), evtVincFora);
            }
            // Only an occurrence with a comma on both sides is removed, so a 47 at the start or
            // end of the list stays.
            if (evtVinc == 56)
                evtVincFora = evtVincFora.Replace(",47,", ",");
            if (evtVinc != 999)
                evtVincFora += "," + evtVinc;
            // Spaces are stripped so the list can be placed straight into the SQL IN clause and
            // matched later by comma-delimited search.
            while (evtVincFora.IndexOf(" ") >= 0)
                evtVincFora = evtVincFora.Replace(" ", "");
            string sql = "select TP.CODIG_TIPEV from TIPO_EVENTO TP where TP.EVVIN_TIPEV in (" + evtVincFora + ")";
            string chavTipoEventPerd = "TPEV_PERDA";
            evtsVincFora = evtVincFora;
            // The query result is kept in the main form's in-memory store under TPEV_PERDA when
            // that store exists; while it holds the table, later calls read it from there instead
            // of querying.
            DataSet dsTpEvtPerda = infoBD.frmPrin.getDSMemor2(chavTipoEventPerd, "");
            if (dsTpEvtPerda == null)
            {
                dsTpEvtPerda = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (infoBD.frmPrin.DSMemor2 != null)
                    ProcessFol.addTblDsMemor(dsTpEvtPerda.Tables[0].DefaultView.ToTable(), chavTipoEventPerd);
            }
            // Each code is followed by a comma, so the string ends with one trailing comma that
            // the branch below either reuses or removes.
            evtVincFora = "";
            foreach (DataRow reg in dsTpEvtPerda.Tables[0].Rows)
            {
                evtVincFora += reg["CODIG_TIPEV"].ToString() + ",";
            }
            dsTpEvtPerda.Dispose(); dsTpEvtPerda = null;
            // Locally configured event-type codes are cached on the ServiVincul the same way as
            // the link codes above.
            string evtLocFora = servVinc.getVlrVar(Folha.getNomVarPerd2());
            if (evtLocFora == null)
            {
                evtLocFora = utils.getCfgExtra("EVLOC_PERDA", -1, "");
                servVinc.setVlrVar(Folha.getNomVarPerd2(), evtLocFora);
            }
            // A non-empty local list is joined after the existing trailing comma; with no local
            // codes that trailing comma is removed instead.
            if (!evtLocFora.Equals(""))
            {
                while (evtLocFora.IndexOf(" ") >= 0)
                    evtLocFora = evtLocFora.Replace(" ", "");
                evtVincFora += evtLocFora;
            }
            else
                evtVincFora = evtVincFora.Remove(evtVincFora.Length - 1);
            return evtVincFora;
        }
        /// <summary>
        /// Returns perc percent of the variable payroll items of the link between dat1 and dat2,
        /// skipping excluded event types, rounded to cents. Items come from the database when
        /// tblComEvtos is null and from that table otherwise. EvtForExcessao lists codes to take
        /// back out of the exclusions. A perc of zero or less gives 0.
        /// </summary>
        private double getPerdMont(ServiVincul servVinc, DateTime dat1, DateTime dat2, DataTable tblComEvtos, double perc, String[] EvtForExcessao)
        {
            double perdaMont = 0;
            String evtsVincFora = "";
            String evtVincFora = getEvtFora(servVinc, ref evtsVincFora);
            // An exception code is removed only where commas surround it; the first and last codes
            // of the unwrapped list have none on one side.
            if (EvtForExcessao != null)
            {
                foreach (String evtForExcessao in EvtForExcessao)
                    evtVincFora = evtVincFora.Replace("," + evtForExcessao + ",", ",");
            }
            String competDatas = frmRelFolPer.getCompByDatas(dat1, dat2);
            // Wrapping in commas lets any code be matched as ",code," without hitting a longer
            // code that contains it, e.g. 1 inside 12.
            evtVincFora = "," + evtVincFora + ",";
            // Reads value items ('V') of subtype '1' payrolls dated within the range, plus type
            // '4' payrolls whose month is one of the competencies covering the range.
            string sql = "select IT.CODIG_EVENT, IT.VALOR_EVENT from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.SUBTP_FOLHA = '1' and ((F.DATA_FOLHA between '" + ExecBco.getFormDatSQL(dat1) + "' and '" + ExecBco.getFormDatSQL(dat2) + "')or(F.MES_FOLHA in (" + competDatas + ") and F.TIPO_FOLHA = '4')) and IT.TIPO_EVENT = 'V' and RF.CODIG_VINCU = '" + sqlTxt(servVinc.CodVincul.Value) + "'";
            // The query only runs when there is a positive percentage; otherwise perdaMont stays
            // 0.
            if (perc > 0)
            {
                if (tblComEvtos == null)
                {
                    DataSet dsEventos = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    // For link code 56 event type 11 is no longer excluded, so its items count
                    // toward the base.
                    if (evtVinc == 56)
                        evtVincFora = evtVincFora.Replace(",11,", ",");
                    perdaMont = 0;
                    foreach (DataRow reg in dsEventos.Tables[0].Rows)
                    {
                        if (evtVincFora.IndexOf("," + reg["CODIG_EVENT"].ToString() + ",") < 0)
                        {
                            perdaMont += Funcoes.StrToCurr(reg["VALOR_EVENT"].ToString());
                        }
                    }
                    dsEventos.Dispose(); dsEventos = null;
                }
                else
                {
                    perdaMont = 0;
                    // Wrapping a second time leaves doubled commas at both ends, which still lets
                    // the ",code," search match.
                    evtVincFora = "," + evtVincFora + ",";
                    String campEvtVin = "CODIG_TIPEV";
                    // The caller's table may carry the event code under either column name;
                    // CODIG_TIPEV is used when present.
                    if (!Funcoes.columExist(tblComEvtos, campEvtVin))
                        campEvtVin = "CODIG_EVENT";
                    foreach (DataRow reg in tblComEvtos.Rows)
                    {
                        // Only rows whose event type is 'V' add to the base, matching the
                        // IT.TIPO_EVENT filter of the database path.
                        if (reg["TIPO_TIPEV"].ToString().Equals("V"))
                            if (evtVincFora.IndexOf("," + reg[campEvtVin].ToString() + ",") < 0)
                                perdaMont += Funcoes.StrToCurr(reg["VALOR_EVENT"].ToString());
                    }
                }
                if (perdaMont > 0)
                    //70 * 9,43 / 100 = 6,601 
                    perdaMont = perdaMont * perc / 100;
            }
            // Math.Round here rounds halves to even, e.g. 6.601 gives 660.1, then 660, then 6.60;
            // 0.125 gives 12.5, then 12, then 0.12.
            return Math.Round(perdaMont * 100) / 100; //Para ficar com duas casas decimais;
        }
        /// <summary>
        /// Looks up the stored percentage for the link's job and the exact period dat1 to dat2 and
        /// applies it through getPerdMont. When no row matches, perc stays 0 and the dates stay at
        /// DateTime.MinValue, so the result is 0.
        /// </summary>
        public double getPerda(ServiVincul servVinc, DateTime dat1, DateTime dat2, DataTable tblComEvtos)
        {
            double perc = 0;
            DateTime dataInicioPerda, dataFimPerda;
            dataInicioPerda = dataFimPerda = DateTime.MinValue;
            // Both dates must equal the stored ones exactly; a period that merely overlaps a
            // stored row does not match.
            string sqlPer = "select DATA1_PERDA, DATA2_PERDA, PERCE_PERDA from PERDA_SALAR where CODIG_CARGO = '" + sqlTxt(servVinc.Cargo.Value) + "' and DATA1_PERDA = '" + servVinc.ExecBco.getFormDatSQL(dat1) + "' and DATA2_PERDA = '" + servVinc.ExecBco.getFormDatSQL(dat2) + "' order by DATA2_PERDA desc";
            DataSet dsPerda = infoBD.ObjConexao.getDataSet(sqlPer, ref infoBD.Conn);
            if (dsPerda.Tables[0].Rows.Count > 0)
                if (!dsPerda.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    dataInicioPerda = Funcoes.StrToDate(dsPerda.Tables[0].Rows[0]["DATA1_PERDA"].ToString());
                    dataFimPerda = Funcoes.StrToDate(dsPerda.Tables[0].Rows[0]["DATA2_PERDA"].ToString());
                    double.TryParse(dsPerda.Tables[0].Rows[0]["PERCE_PERDA"].ToString(), out perc);
                    // A link whose Nivel is "21" gets 8.82 in place of the stored percentage.
                    if (servVinc.Nivel.Value.ToString().Equals("21"))
                        perc = 8.82;
                }
            dsPerda.Dispose(); dsPerda = null;
            return getPerdMont(servVinc, dataInicioPerda, dataFimPerda, tblComEvtos, perc, null);
        }
        /// <summary>
        /// Loss for one link with the percentage derived from salaries for competBase, in MM/yyyy
        /// or MMyyyy form. With an ItemFolha whose InfCompl is empty, the period is asked from the
        /// user. Afterwards the period is written back into InfCompl as "PDSBI" followed by
        /// ddMMyyyy_ddMMyyyy, so a later call with that item skips the prompt.
        /// </summary>
        public double getPerdaInd(ServiVincul servVinc, string competBase, DateTime dat1, DateTime dat2, DataTable tblComEvtos, EventPadrao evtPadrao)
        { 
            // "032024" becomes "03/2024", so the "01/" and "20/" prefixes below form valid dates.
            if (competBase.IndexOf("/") < 0)
            competBase = competBase.Insert(2, "/");
            bool ehHoraAula = false;
            // Only when function and job differ is the link checked for an item with link code 25;
            // that sets ehHoraAula, which getPercPerdMes uses to pick the salary source.
            if (!servVinc.Funcao.Value.ToString().Equals(servVinc.Cargo.Value.ToString()))
            {
                DataTable tblEvsCarg = new DataTable();
                // With a payroll item the fixed events are rebuilt into a new table; otherwise the
                // caller's tblComEvtos is used directly and is disposed below.
                if (evtPadrao != null && evtPadrao.GetType().ToString().Equals("Folha.ItemFolha"))
                    frmFolha.atuaEvtFixo(servVinc, competBase, ref tblEvsCarg, true);
                else
                    tblEvsCarg = tblComEvtos;
                    
                foreach (DataRow item in tblEvsCarg.Rows)
                {
                        if (item["EVVIN_TIPEV"].ToString().Equals("25"))
                        {
                            ehHoraAula = true;
                            break;
                        }
                }
                tblEvsCarg.Dispose();tblEvsCarg = null;
            }
            if (evtPadrao != null)
            if (evtPadrao.GetType().ToString().Equals("Folha.ItemFolha"))
            {
                // With no stored period, the default is the whole month before competBase:
                // "03/2024" gives 01/02/2024 to 29/02/2024, which the user can change in the
                // prompt.
                if (((ItemFolha)evtPadrao).InfCompl.Value.ToString().Equals(""))
                {
                    dat1 = Funcoes.StrToDate("01/" + competBase).AddMonths(-1);
                    dat2 = dat1.AddMonths(1).AddDays(-1);
                    Periodo per = utils.getPeriod("Informe o periodo da Perda Salarial", dat1, dat2);
                    dat1 = per.Data1;
                    dat2 = per.Data2;
                    per = null;
                        string sqlR = "";
                        // Looks for the link's payroll summary in the month of dat1 to find which
                        // level or function it was paid under then.
                        sqlR = "select RF.CODIG_RESUM from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Funcao.soNumero(dat1.ToString("MMyyyy")) + "' and RF.CODIG_VINCU = '" + sqlTxt(servVinc.CodVincul.Value) + "'";
                        DataSet dsRes = infoBD.ObjConexao.getDataSet(sqlR, ref infoBD.Conn);
                        if (dsRes.Tables[0].Rows.Count > 0)
                        {
                            ResumoFolha resum = new ResumoFolha();
                            resum.Chave.Value = dsRes.Tables[0].Rows[0]["CODIG_RESUM"].ToString();
                            resum.setVlrObjChave();
                            // A positive level reads the level salary history; otherwise the
                            // history of the summary's function is read.
                            if (Funcoes.StrToIntDef(resum.Nivel.Value.ToString(), 0) > 0)
                                sqlR = "select INICI_SALAR as DATA_INICIAL, VALOR_SALAR as VALOR from NIVEL_SALARIO where CODIG_NIVEL = '" + sqlTxt(resum.Nivel.Value) + "' order by INICI_SALAR desc";
                            else
                                sqlR = "select INICI_SALAR as DATA_INICIAL, VALOR_SALAR as VALOR from CARGO_SALARIO where CODIG_CARGO = '" + sqlTxt(resum.Funcao.Value) + "' order by INICI_SALAR desc";
                            dsRes = infoBD.ObjConexao.getDataSet(sqlR, ref infoBD.Conn);
                            resum = null;
                        }
                        else
                            dsRes = null;
                        // Without a summary for that month the link's current level or function
                        // picks the salary history instead.
                        if (dsRes == null)
                        {
                            if (Funcoes.StrToIntDef(servVinc.Nivel.Value.ToString(), 0) > 0)
                                sqlR = "select INICI_SALAR as DATA_INICIAL, VALOR_SALAR as VALOR from NIVEL_SALARIO where CODIG_NIVEL = '" + sqlTxt(servVinc.Nivel.Value) + "' order by INICI_SALAR desc";
                            else
                                sqlR = "select INICI_SALAR as DATA_INICIAL, VALOR_SALAR as VALOR from CARGO_SALARIO where CODIG_CARGO = '" + sqlTxt(servVinc.Funcao.Value) + "' order by INICI_SALAR desc";
                            dsRes = infoBD.ObjConexao.getDataSet(sqlR, ref infoBD.Conn);
                        }
                        // Only for one specific main registration number does the user pick a
                        // salary-history row; its start month replaces competBase, and cancelling
                        // keeps competBase and shows a message.
                        if (Empresa.CnpjPrinc.Equals("22980999000115"))
                        {
                            frmConsSimples frmCons = new frmConsSimples(null, "PerdaSalar", "");
                            frmCons.Text = "Selecione a Tabela para Base de Cálculo:";
                            frmCons.listaCons.DataSource = dsRes.Tables[0];
                            frmCons.listaCons.Columns["VALOR"].Width = 80;
                            frmCons.listaCons.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            frmCons.listaCons.Columns["VALOR"].DefaultCellStyle.Format = "n";
                            if (frmCons.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                competBase = Funcoes.StrToDate(frmCons.listaCons.CurrentRow.Cells["DATA_INICIAL"].Value.ToString()).ToString("MM/yyyy");
                            else
                                MessageBox.Show("Já que não foi selecionada a tabela será: " + competBase, "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            frmCons.Dispose();
                        }
                        dsRes.Dispose(); dsRes = null;
                }
                ((ItemFolha)evtPadrao).InfCompl.Value = "PDSBI" + dat1.ToString("ddMMyyyy") + "_" + dat2.ToString("ddMMyyyy");
            }
            // That same registration number takes the loss competency from dat2; every other case
            // uses dat1. The date passed as dtAtualCarg is the 20th of competBase.
            double perc = 0;
            if (Empresa.CnpjPrinc.Equals("22980999000115"))
                perc = getPercPerdMes(servVinc, competBase, dat2.ToString("MM/yyyy"), Funcoes.StrToDate("20/"+competBase), true, ehHoraAula, false);
            else
                perc = getPercPerdMes(servVinc, competBase, dat1.ToString("MM/yyyy"), Funcoes.StrToDate("20/" + competBase), true, ehHoraAula, false);
            // The percentage is applied to variable items between dat1 and dat2, with no caller
            // table and no exception codes.
            double perdaMont = getPerdMont(servVinc, dat1, dat2, null, perc, null);
            return perdaMont;
        }
        /// <summary>
        /// Percentage by which a reference salary exceeds a base salary for compet. The base starts
        /// from the month's link-code 51 totals. It then adds either the salary at dataPadr
        /// (UltSBFol false) or the last base salary of the payroll for compPerd (UltSBFol true).
        /// The reference is the salary at the start of compet, or at today's date when
        /// ehCalcProgress is set.
        /// </summary>
        private double getPercPerdMes(ServiVincul sv, string compet, string compPerd, DateTime dtAtualCarg, bool UltSBFol, bool getSalFuncao, bool ehCalcProgress)
        {
            if (compet.IndexOf("/") < 0)
                compet = compet.Insert(2, "/");
            DateTime dataPadr;
            // First day of the competency month; the reference salary and the minimum wage are
            // both taken at this date.
            DateTime dataBase = Funcoes.StrToDate("01/" + compet);
            double perc = 0;
            double perdP = 0;
            double perdS = 0;
            double sbFunc = 0;
            // Totals the month's items by link code, but only codes 25 and 51, grouped so each
            // code gives at most one row.
            string sqlEv = "select TP.EVVIN_TIPEV, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' and TP.EVVIN_TIPEV in (25, 51) and RF.CODIG_VINCU = '" + sqlTxt(sv.CodVincul.Value) + "' group by TP.EVVIN_TIPEV";
            DataSet dsEvsAtual = infoBD.ObjConexao.getDataSet(sqlEv, ref infoBD.Conn);
            foreach (DataRow reg in dsEvsAtual.Tables[0].Rows)
            {
                double totVal = 0;
                double.TryParse(reg["TOTAL"].ToString(), out totVal);
                if (reg["EVVIN_TIPEV"].ToString().Equals("25"))
                    sbFunc = totVal;
                if (reg["EVVIN_TIPEV"].ToString().Equals("51"))
                {
                    perdS = totVal;
                    perdP += perdS;
                }
            }
            // A positive code-25 total forces the function salary even when the caller passed
            // false.
            if (sbFunc > 0)
                getSalFuncao = true;
            Cargo cg = new Cargo();
            double ultSBRef = 0;
            // For progressive calculation the reference salary is today's, and the base month
            // becomes the competency itself.
            if (ehCalcProgress)
            {
                dataPadr = Funcao.getData(ExecBco);
                ultSBRef = cg.getSalBasMens(sv, dataPadr, getSalFuncao, false, 56);
                dataPadr = Funcoes.StrToDate("01/" + compet);
            }
            else
            {
                ultSBRef = cg.getSalBasMens(sv, dataBase, getSalFuncao, false, 56);
                // Base month is the month before dtAtualCarg, e.g. 20/03/2024 gives 01/02/2024.
                dataPadr = Funcoes.StrToDate("01/" + dtAtualCarg.ToString("MM/yyyy")).AddMonths(-1);
            }
            if (!UltSBFol)
            {
                perdP += cg.getSalBasMens(sv, dataPadr, getSalFuncao, false, 56);
                // When MantSalMi is on, the base is raised to the minimum wage in force at the
                // competency start.
                if (frmPrincipal.MantSalMi)
                {
                    SalMinimo sm = new SalMinimo();
                    double vMin = sm.getSalMinino(dataBase);
                    sm = null;
                    if (perdP < vMin)
                        perdP = vMin;
                }
            }
            else
            {
                // A fresh ServiVincul copy is loaded so its function and level can be set to the
                // month's payroll values without changing sv.
                ServiVincul servVinc2 = new ServiVincul();
                servVinc2.CodVincul.Value = sv.CodVincul.Value.ToString();
                servVinc2.setVlrObjChave();
                double dias = 0;
                string cmp = compPerd;
                // An empty compPerd falls back to the base month computed above.
                if (cmp.Equals(""))
                    cmp = dataPadr.ToString("MM/yyyy");
                // Reads the function and level recorded on the link's type '1' payroll for that
                // month; only the first row is used.
                sqlEv = "select RF.FUNCA_SERVI, RF.NIVEL_SERVI from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where F.MES_FOLHA = '" + Funcao.soNumero(cmp) + "' and F.TIPO_FOLHA = '1' and RF.CODIG_VINCU = '" + sqlTxt(sv.CodVincul.Value) + "'";
                DataSet dsNivel = infoBD.ObjConexao.getDataSet(sqlEv, ref infoBD.Conn);
                if (dsNivel.Tables[0].Rows.Count > 0)
                {
                    servVinc2.Funcao.Value = dsNivel.Tables[0].Rows[0]["FUNCA_SERVI"].ToString();
                    servVinc2.Nivel.Value = Funcoes.StrToIntDef(dsNivel.Tables[0].Rows[0]["NIVEL_SERVI"].ToString(), 0);
                }
                dsNivel.Dispose(); dsNivel = null;
                // getUltSBFolh returns the base salary and fills dias through the ref argument.
                perdP += servVinc2.getUltSBFolh(cmp, ref dias, false);
                if (servVinc2.Horista.Value.ToString().Equals("1"))
                {
                    // For hourly links with more than 100 in dias, the base is scaled to 100
                    // units, e.g. 2000 over 200 gives 1000.00.
                    if (dias > 100)
                        perdP = Math.Round(perdP / dias * 100, 2);
                }
                servVinc2 = null;
            }
            // The percentage is the gain of the reference salary over the base. For example, 1100
            // against 1000 gives 10.00. When the reference salary is not greater than the base,
            // or the base is zero, the result is 0.
            double perdaRef = Math.Round(ultSBRef - perdP, 2);
            if (ultSBRef > perdP && perdP > 0)
                perc = Math.Round(perdaRef * 100 / perdP, 2);
            return perc;
        }
        /// <summary>
        /// Reports whether any open form's type name contains nomForm; it is a substring test, so
        /// "frmA" also matches a form named frmAB.
        /// </summary>
        public static bool formTaAberto(string nomForm)
        {
            bool ehAberto = false;
            foreach (Form frmAberto in Application.OpenForms)
            {
                if (frmAberto.GetType().ToString().Contains(nomForm))
                {
                    ehAberto = true;
                    break;
                }
            }
            return ehAberto;
        }
        /// <summary>
        /// Difference owed from the last salary adjustment. It finds the adjustment date and the
        /// link's current and previous salary, then walks month by month from the effective date to
        /// the month before the configured base competency. Each month's variable items, minus
        /// code-30 deductions, are multiplied by that month's percentage and summed. histCalc
        /// receives a readable trace of the calculation or the reason for returning 0.
        /// </summary>
        public double getDifReaj(ServiVincul servVinc, string cptPadrao, EventPadrao evtPadrao, bool ehCalcProgress, ref string histCalc)
        {
            DataSet dsCargos = null;
            string sqlCar = "";
            // The chosen adjustment date is kept on the main form, so the dialog below only
            // appears while DTULTREAJ is unset.
            string sReaj = infoBD.frmPrin.getVlrVar("DTULTREAJ");
            double vlrPadr = 0;
            if (evtPadrao != null)
                vlrPadr = Funcoes.StrToCurr(evtPadrao.Valor.Value.ToString());
            //Se não estiver setado a data de reajuste na variável, obriga a informar uma data de reajuste
            if (sReaj == null)
            {
                // A cancelled dialog leaves this empty, which makes the method return the event's
                // current value below.
                sReaj = "";
                // Distinct salary start dates over all jobs, newest first, offered as adjustment
                // dates.
                sqlCar = "select CS.INICI_SALAR as REAJUSTE from CARGO_SALARIO CS group by CS.INICI_SALAR order by CS.INICI_SALAR desc";
                dsCargos = infoBD.ObjConexao.getDataSet(sqlCar, ref infoBD.Conn);
                frmConsSimples frmCons = new frmConsSimples(null, "PerdaSalar", "");
                if (evtPadrao != null)
                    frmCons.Text = "Selecione o reajuste para Cálculo do Evento: " + evtPadrao.CodEvent.Value + ".";
                else
                    frmCons.Text = "Selecione o reajuste para Cálculo:";
                frmCons.listaCons.DataSource = dsCargos.Tables[0];
                frmCons.listaCons.Columns["REAJUSTE"].Width = 80;
                if (frmCons.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DateTime dtReaj = Funcoes.StrToDate(frmCons.listaCons.CurrentRow.Cells["REAJUSTE"].Value.ToString());
                    sReaj = dtReaj.ToString("dd/MM/yyyy");
                }
                frmCons.Dispose();
                // The date is stored only when one was picked, so cancelling asks again on the
                // next call.
                if (!sReaj.Equals(""))
                    infoBD.frmPrin.setVlrVar("DTULTREAJ", sReaj);
                dsCargos.Dispose(); dsCargos = null;
            }
            // Without an adjustment date nothing is computed and the event keeps its current
            // value, or 0 with no event.
            if (sReaj.Equals(""))
                return vlrPadr;
            double perc = 0;
            double perdaMont = 0;
            DateTime dataIniPerda = DateTime.MinValue;
            double salarioAtu = 0;
            double salarioAnt =  0;
            int nivelServi = 0;
            int.TryParse(servVinc.Nivel.Value.ToString(), out nivelServi);
            DateTime dataEfetivo = DateTime.MinValue;
            DateTime dataAux;
            // With a competency in progressive mode the cut-off is that month's last day, e.g.
            // "03/2024" gives 31/03/2024. Otherwise it is the day before the adjustment, which
            // also becomes the effective date.
            if (!cptPadrao.Equals("") & ehCalcProgress)
            {
                dataAux = Funcoes.StrToDate("01/" + cptPadrao);
                dataAux = dataAux.AddMonths(1);
                dataIniPerda = dataAux.AddDays(-1);
            }
            else
            {
                if (!sReaj.Equals(""))
                {
                    dataAux = Funcoes.StrToDate(sReaj);
                    dataIniPerda = dataAux.AddDays(-1);
                    dataEfetivo = Funcoes.StrToDate(sReaj);
                }
                else
                    dataIniPerda = DateTime.MaxValue;
            }
            // The link's salary history, newest first, comes from its level table when it has a
            // positive level and from its function's job table otherwise.
            if (nivelServi > 0)
                sqlCar = "select NS.INICI_SALAR, NS.VALOR_SALAR from SERVI_VINCU SV join NIVEL_SALARIO NS on SV.NIVEL_SERVI = NS.CODIG_NIVEL where SV.CODIG_VINCU = '" + sqlTxt(servVinc.CodVincul.Value) + "' order by NS.INICI_SALAR desc";
            else
                sqlCar = "select CS.INICI_SALAR, CS.VALOR_SALAR from SERVI_VINCU SV join CARGO_SALARIO CS on SV.FUNCA_SERVI = CS.CODIG_CARGO where SV.CODIG_VINCU = '" + sqlTxt(servVinc.CodVincul.Value) + "' order by CS.INICI_SALAR desc";
            string valObtidPrt = null;
            // Salaries and effective date are cached on the link; with a current value but no
            // previous one, the previous equals the current.
            valObtidPrt = servVinc.getVlrVar("vVlrAtual");
            if (valObtidPrt != null)
            {
                salarioAtu = Funcoes.StrToCurr(valObtidPrt);
                dataEfetivo = Funcoes.StrToDate(servVinc.getVlrVar("vDtAtual"));
                valObtidPrt = servVinc.getVlrVar("vVlrAnt");
                if (valObtidPrt != null)
                    salarioAnt = Funcoes.StrToCurr(valObtidPrt);
                else
                {
                    salarioAnt = salarioAtu;
                }
            }
            else
            {
                dsCargos = infoBD.ObjConexao.getDataSet(sqlCar, ref infoBD.Conn);
                // The newest row gives the current salary; the first later row starting on or
                // before the cut-off gives the previous one. For rows 01/05/2024 at 1200 and
                // 01/05/2023 at 1000, with cut-off 30/04/2024, the result is 1200 and 1000.
                foreach (DataRow reg in dsCargos.Tables[0].Rows)
                {
                    if (salarioAtu == 0)
                    {
                        salarioAtu = Funcoes.StrToCurr(reg["VALOR_SALAR"].ToString());
                        servVinc.setVlrVar("vVlrAtual", salarioAtu.ToString());
                        if (dataEfetivo == DateTime.MinValue)
                            dataEfetivo = Funcoes.StrToDate(reg["INICI_SALAR"].ToString());
                        servVinc.setVlrVar("vDtAtual", dataEfetivo.ToString("dd/MM/yyyy"));
                    }
                    else
                        if (Funcoes.StrToDate(reg["INICI_SALAR"].ToString()) <= dataIniPerda)
                        {
                            salarioAnt = Funcoes.StrToCurr(reg["VALOR_SALAR"].ToString());
                            servVinc.setVlrVar("vVlrAnt", salarioAnt.ToString());
                            break;
                        }
                }
                dsCargos.Dispose(); dsCargos = null;
            }
            // An effective date before the adjustment date, or a zero current or previous salary,
            // ends the calculation with 0 and the reason in histCalc.
            if (dataEfetivo < Funcoes.StrToDateDef(sReaj, DateTime.MinValue))
            {
                histCalc = "Data do reajuste informada: " + sReaj + "\nData do reajuste do cargo do servidor: " + dataEfetivo.ToString("dd/MM/yyyy") + "\nObservação: A data do cargo não pode ser menor que a data do reajuste.";
                return 0;
            }
            else
            if (salarioAtu == 0 || salarioAnt == 0)
            {
                histCalc = "Valor atualizado do cargo: " + salarioAtu.ToString("n") + "\nValor anterior do cargo: " + salarioAnt.ToString("n") + "\nObservação: O valor anterior e atual do cargo deverão ser maior que zero.";
                return 0;
            }
         
            // Months are counted from the effective date of the current salary.
            DateTime dataIniPadr = dataEfetivo;
            // The base competency comes from config with default "01/2004"; only an empty value
            // falls back to the event's competency.
            string cptBase = utils.getCfgExtra("COMPBSREAJ", -1, "01/2004");
            if (cptBase.Equals("") && evtPadrao != null)
                cptBase = evtPadrao.Compet;
            if (cptBase.IndexOf("/") < 0)
            cptBase = cptBase.Insert(2, "/");
            // The walk stops before the day preceding the base month, e.g. "01/2004" gives
            // 31/12/2003.
            DateTime.TryParse("01/" + cptBase, out dataIniPerda);
            dataIniPerda = dataIniPerda.AddDays(-1); 
            // A base month before the effective date is useless, so the user is asked for the
            // payment month, starting from the current month.
            if (dataIniPerda < dataIniPadr)
            {
                dataAux = Funcao.getData(ExecBco);
                cptBase = dataAux.ToString("MM/yyyy");
                cptBase = utils.inputQuery("Informe o mês que será paga a diferença!!!", cptBase, false);
                DateTime.TryParse("01/" + cptBase, out dataIniPerda);
                // A failed parse leaves DateTime.MinValue, whose AddDays(-1) throws; catching
                // keeps MinValue, which then fails the check below.
                try
                {
                    dataIniPerda = dataIniPerda.AddDays(-1);
                }
                catch
                { }
                // A valid month is saved back to COMPBSREAJ, so later calls skip this prompt.
                if (dataIniPerda < dataIniPadr)
                {
                    MessageBox.Show("Competência inválida!!!");
                    return 0;
                }
                else
                    utils.setCfgExtra("COMPBSREAJ", -1, cptBase);
            }
            // Only the link-code list returned through the ref argument is used here, because the
            // monthly query filters on TP.EVVIN_TIPEV.
            string evtsVincFora = "";
            getEvtFora(servVinc, ref evtsVincFora);

            // Codes 25, 65 and 47 are taken out of the exclusions, so their items count toward
            // each month's base.
            evtsVincFora = evtsVincFora.Replace(",25,", ",");
            evtsVincFora = evtsVincFora.Replace(",65,", ",");
            evtsVincFora = evtsVincFora.Replace(",47,", ",");
            string evtVincPadr = "";
            string cptComp = "";
            string cptPerd = "";
            DateTime dataIniCal = dataIniPadr;
            double sbFolhMes;
            double SBRefTot = 0;
            bool ehHoraAula = false;

            // Whether the link has a code-25 item is cached as "1" (yes) or "2" (no). Without a
            // payroll item the table stays empty, so the answer is "2".
            if (!servVinc.Funcao.Value.ToString().Equals(servVinc.Cargo.Value.ToString()))
            {
                valObtidPrt = servVinc.getVlrVar("vPegSalFuncao");
                if (valObtidPrt == null)
                {
                    DataTable tblEvsCarg = new DataTable();
                    if (evtPadrao != null && evtPadrao.GetType().ToString().Equals("Folha.ItemFolha"))
                        frmFolha.atuaEvtFixo(servVinc, cptBase, ref tblEvsCarg, true);
                    foreach (DataRow item in tblEvsCarg.Rows)
                    {
                        if (item["EVVIN_TIPEV"].ToString().Equals("25"))
                        {
                            ehHoraAula = true;
                            break;
                        }
                    }
                    tblEvsCarg.Dispose();tblEvsCarg = null;
                    if (ehHoraAula)
                        servVinc.setVlrVar("vPegSalFuncao", "1"  );
                    else
                        servVinc.setVlrVar("vPegSalFuncao", "2"  );
                }
                else
                    if (valObtidPrt.Equals("1"))
                        ehHoraAula = true;
            }
            // The trace starts with the period being walked, from effective date to cut-off.
            histCalc = "Período da perda salarial: " + dataIniCal.ToString("dd/MM/yyyy") + "-" + dataIniPerda.ToString("dd/MM/yyyy") + "\n";
            // One pass per month; dataIniCal advances by a month at the end of each pass.
            while (dataIniCal < dataIniPerda)
            {
                evtVincPadr = evtsVincFora;
                // With cptPadrao set, every pass uses that competency, and the loop ends after the
                // first pass.
                if (!cptPadrao.Trim().Equals(""))
                    cptComp = cptPadrao;
                else
                    cptComp = dataIniCal.ToString("MM/yyyy");
                // In the month of the effective date, link codes 35 and 71 are also excluded.
                if (cptComp.Equals(dataIniPadr.ToString("MM/yyyy")))
                    evtVincPadr += ",35,71";
                // In the cut-off month, type '4' payrolls of the following month also count, e.g.
                // 12/2003 uses 012004; other months use their own competency.
                if (cptComp.Equals(dataIniPerda.ToString("MM/yyyy")))
                {
                    dataAux = Funcoes.StrToDate("01/" + cptComp);
                    dataAux = dataAux.AddMonths(1);
                    cptPerd = dataAux.ToString("MMyyyy");
                }
                else
                    cptPerd = Funcao.soNumero(cptComp);
                // Each month's percentage is cached on the link under vPercent plus the digits of
                // the competency.
                valObtidPrt = servVinc.getVlrVar("vPercent" + Funcao.soNumero(cptComp));
                if (valObtidPrt == null)
                {
                    perc = getPercPerdMes(servVinc, cptComp, "", dataEfetivo, false, ehHoraAula, ehCalcProgress);
                    servVinc.setVlrVar("vPercent" + Funcao.soNumero(cptComp), perc.ToString());
                }
                else
                    perc = Funcoes.StrToCurr(valObtidPrt);
                // Sums the month's value items from subtype '1' payrolls, skipping excluded link
                // codes, plus type '4' payrolls of the month in cptPerd.
                sqlCar = "select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.SUBTP_FOLHA = '1' and ((F.MES_FOLHA = '" + Funcao.soNumero(cptComp) + "')or(F.MES_FOLHA = '" + cptPerd + "' and F.TIPO_FOLHA = '4')) and IT.TIPO_EVENT = 'V' and TP.EVVIN_TIPEV not in (" + evtVincPadr + ") and RF.CODIG_VINCU = '" + sqlTxt(servVinc.CodVincul.Value) + "'";
                sbFolhMes = 0;
                if (perc > 0)
                {
                    // Monthly sums and deductions are cached too, so recalculating the same link
                    // skips these queries.
                    valObtidPrt = servVinc.getVlrVar("vPerdMes_" + cptComp);
                    if (valObtidPrt == null)
                    {
                        dsCargos = infoBD.ObjConexao.getDataSet(sqlCar, ref infoBD.Conn);
                        if (dsCargos.Tables[0].Rows.Count > 0)
                            if (!dsCargos.Tables[0].Rows[0][0].ToString().Equals(""))
                                double.TryParse(dsCargos.Tables[0].Rows[0][0].ToString(), out sbFolhMes);
                        dsCargos.Dispose(); dsCargos = null;
                        servVinc.setVlrVar("vPerdMes_" + cptComp, sbFolhMes.ToString());
                    }
                    else
                        sbFolhMes = Funcoes.StrToCurr(valObtidPrt);
                    double descIndenPerda = 0;
                    // Deduction items with link code 30 for the same month, subtracted from the
                    // month's base.
                    sqlCar = "select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(cptComp) + "' and IT.TIPO_EVENT = 'D' and TP.EVVIN_TIPEV = 30 and RF.CODIG_VINCU = '" + sqlTxt(servVinc.CodVincul.Value) + "'";
                    valObtidPrt = servVinc.getVlrVar("vDescInd_"+cptComp);
                    if (valObtidPrt == null)
                    {
                        dsCargos = infoBD.ObjConexao.getDataSet(sqlCar, ref infoBD.Conn);
                        if (dsCargos.Tables[0].Rows.Count > 0)
                            if (!dsCargos.Tables[0].Rows[0][0].ToString().Equals(""))
                                double.TryParse(dsCargos.Tables[0].Rows[0][0].ToString(), out descIndenPerda);
                        dsCargos.Dispose(); dsCargos = null;
                        servVinc.setVlrVar("vDescInd_" + cptComp, descIndenPerda.ToString());
                    }
                    else
                        descIndenPerda = Funcoes.StrToCurr(valObtidPrt);
                    sbFolhMes -= descIndenPerda;
                    // The trace reports the base before the percentage is applied, summed over all
                    // months.
                    SBRefTot += sbFolhMes;
                    if (sbFolhMes > 0)
                        //70 * 9,43 / 100 = 6,601 
                        sbFolhMes = Math.Round(sbFolhMes * perc / 100, 2);
                }
                else
                    histCalc = histCalc + "Percentual perda=zero";
                // The month's amount adds to the total even when the percentage was zero, in which
                // case sbFolhMes is still 0.
                dataIniCal = dataIniCal.AddMonths(1);
                perdaMont += sbFolhMes;
                // With a positive amount, for a payroll item whose event type has link code 49, a
                // reference record "REAJUSTE - " plus the competency is inserted or updated once
                // per event.
                if (!cptPadrao.Trim().Equals(""))
                {
                    if (perdaMont > 0)
                        if (evtPadrao != null)
                            if (evtPadrao.GetType().ToString().Equals("Folha.ItemFolha"))
                                if (!((ItemFolha)evtPadrao).CodEvent.Value.ToString().Equals("0"))
                                {
                                    // The Refer_ flag is set only after a successful insert or
                                    // when the record already exists; otherwise the next call
                                    // tries again.
                                    valObtidPrt = servVinc.getVlrVar("Refer_" + ((ItemFolha)evtPadrao).CodEvent.Value.ToString());
                                    if (valObtidPrt == null)
                                    {
                                        TipoEvento evto = new TipoEvento();
                                        evto.Chave.Value = ((ItemFolha)evtPadrao).CodEvent.Value.ToString();
                                        evto.setVlrObjChave();
                                        if (!Funcao.chavNula(evto))
                                            if (evto.EvtVinc.Value.ToString().Equals("49"))
                                            {
                                                Referencia refE = new Referencia();
                                                refE.ChavResum.Value = ((ItemFolha)evtPadrao).ChavResumo.Value.ToString();
                                                refE.ChavEvto.Value = ((ItemFolha)evtPadrao).CodEvent.Value.ToString();
                                                String valo = "REAJUSTE - " + cptPadrao;
                                                // setVlrObjChave returning false means no record
                                                // exists yet for this summary and event, so one is
                                                // inserted; an existing one is updated only when its
                                                // competency or text differs.
                                                if (!refE.setVlrObjChave())
                                                {
                                                    refE.ChavResum.Value = ((ItemFolha)evtPadrao).ChavResumo.Value.ToString();
                                                    refE.ChavEvto.Value = ((ItemFolha)evtPadrao).CodEvent.Value.ToString();
                                                    refE.Compet.Value = Funcao.soNumero(cptPadrao);
                                                    refE.CplDesEvt.Value = valo;
                                                    if (refE.inserir())
                                                        servVinc.setVlrVar("Refer_" + ((ItemFolha)evtPadrao).CodEvent.Value.ToString(), "1");
                                                }
                                                else
                                                {
                                                    servVinc.setVlrVar("Refer_" + ((ItemFolha)evtPadrao).CodEvent.Value.ToString(), "1");
                                                    if (!refE.Compet.Value.ToString().Equals(Funcao.soNumero(cptPadrao)) || !refE.CplDesEvt.Value.ToString().Equals(valo))
                                                    {
                                                        refE.Compet.Value = Funcao.soNumero(cptPadrao);
                                                        refE.CplDesEvt.Value = valo;
                                                        refE.alterar();
                                                    }
                                                }
                                                refE = null;
                                            }
                                        evto = null;
                                    }
                                }
                    break;
                }
            }
            // The percentage shown is the one from the last month processed, not an average.
            histCalc = histCalc + "Base de Cálculo: " + SBRefTot.ToString("n") + "\nPercentual da perda: " + perc + "%\nValor do lançamento: " + perdaMont.ToString("n");
            // Releases any dataset still held here; each query above already disposes its own.
            if (dsCargos != null)
            {
                dsCargos.Dispose();
                dsCargos = null;
            }
            return perdaMont;
        }
  
        /// <summary>
        /// Expose the column fields so callers can read or replace them; replacing one does not
        /// rebuild Campos.
        /// </summary>
        public IntSYRELINField ChavCarg { get => chavCarg; set => chavCarg = value; }
        public DateTimeSYRELINField Data1 { get => data1; set => data1 = value; }
        public DateTimeSYRELINField Data2 { get => data2; set => data2 = value; }
        public DoubSYRELINField Percent { get => percent; set => percent = value; }
    }
}
