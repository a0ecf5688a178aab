/*
 * Builds the eSocial pending-events list: each event code gets one or more rows in a DataTable,
 * and each row's PENDENTE value comes from a count query, a sent or not-sent check, or a helper
 * method. Most queries are written once with a _CAMPOS_ placeholder. A count replaces the
 * placeholder for the number shown, while the template itself is stored in the hidden SQL_UTIL
 * column. The helpers addTblCadFunc, addTblMonSaud, addTblCadAvuls, addTblAfast and
 * addTblRescisoes add rows to the same table, which is passed by ref. The table is then bound to
 * listTbl, sorted by ORDEM, the earlier selection is restored and the PENDENTE total is shown. Any
 * exception copies the last SQL template to the clipboard.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services;
using Folha.classes;
using static Folha.classes.infoBD;
using comum;
using Application = System.Windows.Forms.Application;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using System.Linq;
using System.Data.OleDb;
using Componentes.SYRELIN.Bases;
using Funcao = Componentes.SYRELIN.Bases.Funcao;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {

        /// <summary>
        /// Rebuilds the whole list from scratch on each call. Rows are added in whatever order is
        /// convenient, and only the final sort on ORDEM decides where each one is displayed.
        /// </summary>
        private void carrList(string tblPosic = "")
        {
            // Holds the SQL template of the step that is running. The catch block copies this
            // text, so after a failure the clipboard holds the template of the step that failed,
            // still containing the _CAMPOS_ placeholder.
            string cSqlErro = "";
            FNecesAtt = false;
            try
            {
                lblTotQFalt.Text = "";
                // The tab control is switched back on only after the grid has been bound and
                // sorted. btnGerarXML is not re-enabled anywhere in this method.
                tabControl1.Enabled = false;
                btnGerarXML.Enabled = false;
                // Defaults to "S-1000", so that on the first load, when the grid is still empty,
                // the cursor ends up on the employer row.
                string tblAnterior = "S-1000";
                #region *** Mantendo na mesma posição ***
                // Remembers the code under the cursor so it can be selected again after the
                // rebuild.
                if (listTbl.Rows.Count > 0)
                {
                    listTbl.Focus();
                    if (listTbl.CurrentRow != null )
                        if ( listTbl.CurrentRow.Cells["CODIGO"] != null)
                        {
                            tblAnterior = listTbl.CurrentRow.Cells["CODIGO"].Value.ToString();
                            // Section header rows have an empty CODIGO. When the cursor sits on a
                            // header, the code of the row just below it is used instead, so the
                            // restored position lands on that section's first event.
                            if (tblAnterior.Equals(""))
                                tblAnterior = listTbl.Rows[listTbl.CurrentRow.Index + 1].Cells["CODIGO"].Value.ToString();
                        }
                }
                #endregion *** Mantendo na mesma posição

                // Clearing the columns lets the new binding generate them again from dtListT. The
                // width and header settings applied below depend on those generated columns.
                listTbl.Columns.Clear();
                DataTable dtListT = new DataTable();
                // ORDEM is the hidden sort key. CODIGO holds the event code, or is empty on header
                // rows. PENDENTE is the count shown under "ENVIAR".
                dtListT.Columns.Add("ORDEM");
                dtListT.Columns.Add("CODIGO");
                dtListT.Columns.Add("DESCRICAO");
                dtListT.Columns.Add("PENDENTE");
                // Every event row stores "2" in AVULSO. Header rows leave it empty.
                dtListT.Columns.Add("AVULSO");
                dtListT.Columns.Add("SQL_UTIL");
                // WHERE_EXTRA holds a filter for a single group, with _A_ markers around each
                // value. RETIFICAR holds "1" for retification rows, "3" for rubrics to be excluded
                // and "01/2024" for the forced S-1000 row. In the rest of the rows built in this
                // method it is empty.
                dtListT.Columns.Add("WHERE_EXTRA");
                dtListT.Columns.Add("RETIFICAR");
                Servidor lServ = new Servidor();
                lServ.Matricula.Value = FInsti.MatChefRH.Value;
                string tabEnvio = "S-1000";
                bool vJaEnviouEvento = false;
                // Checks whether S-1000 was sent before 01/02/2024. The result comes back through
                // the ref flag, and the extra condition is added to the lookup.
                getChavJaEnviad(tabEnvio, "DATA_ESOCI < '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/02/2024")) + "'", ref vJaEnviouEvento);
                int NecesGerar = 0;
                if (!vJaEnviouEvento)
                {
                    // This branch runs only when no such sending was found. A config value of "1"
                    // stops S-1000 from being counted as pending.
                    bool vObrigaS1000 = utils.getCfgExtra("TEM_ENVIOESOC", -1, "2").Equals("1");
                    if (!vObrigaS1000)
                    {
                        DataSet vRegExisteInsti;
                        // If the config flag is not set, any ESOCIAL record matching these fixed
                        // codes has the same effect. The flag is then saved as "1", so later loads
                        // skip this count query.
                        vRegExisteInsti = ObjConexao.getDataSet("select count(CODIG_ESOCI) as QTDE from ESOCIAL where CODIG_INSTI = '1' and AMBIE_ESOCI = '1' and SITUA_ESOCI = '2'", ref Conn);
                        if (vRegExisteInsti.Tables[0].Rows.Count > 0)
                            if (Funcoes.StrToIntDef(vRegExisteInsti.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                            {
                                vObrigaS1000 = true;
                                utils.setCfgExtra("TEM_ENVIOESOC", -1, "1");
                            }
                        vRegExisteInsti.Dispose();
                    }
                    // PENDENTE for S-1000 is therefore a 0 or 1 flag, not a record count.
                    if (!vObrigaS1000)
                        NecesGerar = 1;
                }
                // Header rows carry only ORDEM and a padded description. "AA" sorts this header
                // ahead of every "AB".."AD" row in its block.
                dtListT.Rows.Add("AA", "", "                             CADASTRO DA INSTITUIÇÃO E COLABORADORES", "", "", "", "", "");
                dtListT.Rows.Add("AB", tabEnvio, "Informações do Empregador/Contribuinte/Órgão Público", NecesGerar.ToString(), "2", "", "", "");
                // When S-1000 is not pending and Municipio.EnquadDesFol("01/2024") is true, the
                // code looks for a sending on or after 01/02/2024. If there is none, it adds a
                // second S-1000 row, also with ORDEM "AB", pending 1, and "01/2024" in RETIFICAR.
                if (NecesGerar == 0 && Municipio.EnquadDesFol("01/2024"))
                {
                    vJaEnviouEvento = false;
                    getChavJaEnviad(tabEnvio, "DATA_ESOCI >= '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/02/2024")) + "'", ref vJaEnviouEvento);
                    if (!vJaEnviouEvento)
                        dtListT.Rows.Add("AB", tabEnvio, "Informações do Empregador/Contribuinte/Órgão Público (Forçar Alteração)", "1", "2", "", "", "01/2024");
                }

                vJaEnviouEvento = false;
                tabEnvio = "S-1005";
                // As with S-1000, the S-1005 row shows 1 only when the code was never sent, and 0
                // otherwise.
                getChavJaEnviad(tabEnvio, "", ref vJaEnviouEvento);
                NecesGerar = 0;
                if (!vJaEnviouEvento)
                    NecesGerar = 1;
                // "AC" places this row right after the S-1000 rows inside the institution block.
                dtListT.Rows.Add("AC",tabEnvio, "Tabela de Estabelecimentos, Obras ou Unidades de Órgãos Públicos", NecesGerar.ToString(), "2", "", "", "");

                tabEnvio = "S-1010";
                dtListT.Rows.Add("BG", "", "                                             FOLHA DE PAGAMENTO", "", "", "", "", "");
                // Adds up the rubrics to exclude and the rubrics to retify. The plain "Tabela de
                // Rubricas" row is added only when this total is 0. For example, 3 to exclude and
                // 0 to retify give 3, so only the exclusion row appears.
                int NecessDesenv = 0;
                #region *** #1010 - Rubricas a excluir ***
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                // Selects rubrics whose TIPO_EVENTO.IDENT_ENVIO matches the code returned by
                // getCodExclusao().
                cSqlErro = "select _CAMPOS_ from TIPO_EVENTO TP join TIPO_EVENT_ESOCI TPE on TP.CODIG_TIPEV = TPE.CODIG_EVENT where TP.IDENT_ENVIO = '"+getCodExclusao()+"'";
                string ldescTab = "Tabela de Rubricas (a excluir)";
                DataSet vRegRub;
                // The count query is run from a copy with the placeholder replaced. cSqlErro keeps
                // _CAMPOS_ so it can be stored in SQL_UTIL.
                vRegRub = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(TP.CODIG_TIPEV) as QTDE"), ref Conn);
                int qtdReg = 0;
                // StrToIntDef defaults to 0, so an empty result or a QTDE that is not numeric
                // leaves qtdReg at 0 and no exclusion row is added.
                if (vRegRub.Tables[0].Rows.Count > 0)
                    if (Funcoes.StrToIntDef(vRegRub.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                        qtdReg = Funcoes.StrToIntDef(vRegRub.Tables[0].Rows[0]["QTDE"].ToString(), 0);
                vRegRub.Dispose();
                NecessDesenv = NecessDesenv + qtdReg;
                utils.finalParada();
                if (qtdReg > 0)
                    dtListT.Rows.Add("BH", tabEnvio, ldescTab, qtdReg.ToString(), "2", cSqlErro, "", "3"); 
                #endregion

                #region *** #1010 - Rubricas a retificar ***
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                // Selects rubrics that already have an eSocial receipt and whose
                // TIPO_EVENT_ESOCI.IDENT_ENVIO matches getCodRetif(). These get a row marked "1".
                cSqlErro = "select _CAMPOS_ from TIPO_EVENTO TP join TIPO_EVENT_ESOCI TPE on TP.CODIG_TIPEV = TPE.CODIG_EVENT where TPE.RECIB_ESOCI is not null and TPE.IDENT_ENVIO = '" + getCodRetif() + "'";
                ldescTab = "Tabela de Rubricas (a retificar)";
                vRegRub = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(TP.CODIG_TIPEV) as QTDE"), ref Conn);
                qtdReg = 0;
                if (vRegRub.Tables[0].Rows.Count > 0)
                    if (Funcoes.StrToIntDef(vRegRub.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                        qtdReg = Funcoes.StrToIntDef(vRegRub.Tables[0].Rows[0]["QTDE"].ToString(), 0);
                vRegRub.Dispose();
                NecessDesenv = NecessDesenv + qtdReg;
                utils.finalParada();
                if (qtdReg > 0)
                    dtListT.Rows.Add("BH", tabEnvio, ldescTab, qtdReg.ToString(), "2", cSqlErro, "", "1"); 
                #endregion

                #region *** #1010 - Rubricas ***
                if (NecessDesenv == 0)
                {
                    utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                    // Counts rubrics that lack a receipt on either table and are either not marked
                    // '2' in ATIVO_TIPEV or have EVVIN_TIPEV between 901 and 998.
                    cSqlErro = "select _CAMPOS_ from TIPO_EVENTO TP join TIPO_EVENT_ESOCI TPE on TP.CODIG_TIPEV = TPE.CODIG_EVENT where (TPE.RECIB_ESOCI is null or TP.RECIB_ESOCI is null) and (TP.ATIVO_TIPEV <> '2' or EVVIN_TIPEV between 901 and 998)";
                    ldescTab = "Tabela de Rubricas";
                    vRegRub = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(TP.CODIG_TIPEV) as QTDE"), ref Conn);
                    qtdReg = 0;
                    if (vRegRub.Tables[0].Rows.Count > 0)
                        if (Funcoes.StrToIntDef(vRegRub.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                            qtdReg = Funcoes.StrToIntDef(vRegRub.Tables[0].Rows[0]["QTDE"].ToString(), 0);
                    vRegRub.Dispose();
                    utils.finalParada();
                    // Unlike the two rows above, this row is added even when the count is 0.
                    dtListT.Rows.Add("BH", tabEnvio, ldescTab, qtdReg.ToString(), "2", cSqlErro, "", "");
                } 
                #endregion

                tabEnvio = "S-1020";
                vJaEnviouEvento = false;
                getChavJaEnviad(tabEnvio, "", ref vJaEnviouEvento);
                NecesGerar = 0;
                if (!vJaEnviouEvento)
                    NecesGerar = 1;
                // "AD" sorts S-1020 into the institution block above the "BG" header, even though
                // the row is added after the payroll rows.
                dtListT.Rows.Add("AD",tabEnvio, "Tabela de Lotações Tributárias", NecesGerar.ToString(), "2", "", "", "");



                // Periodic event rows get ORDEM "BI" plus a three-digit counter, starting at 8.
                // For example, the first one is "BI008" and the next is "BI009". This keeps them
                // unique and in the order they were added, after the "BH" rubric rows, for any
                // number of reopening rows up to 992 periodic rows in all.
                int vCharEsocial = 8;
                string descList;
                string descTab;
                string remReten = "";
                DataSet vRegSer;
                #region *** Remunerações *** 
                // Runs the same pair of queries (to send, then to retify) for S-1200, S-1202 and
                // S-1207 in turn. The numbering of vCharEsocial carries on across all three.
                for (int cRemUnPS = 0; cRemUnPS <= 2; cRemUnPS++)
                {
                    if (cRemUnPS == 0)
                    {
                        tabEnvio = "S-1200";
                        descList = "Remuneração de Trabalhador vinculado ao Regime Geral de Previd. Social";
                    }
                    else if (cRemUnPS == 1)
                    {
                        tabEnvio = "S-1202";
                        descList = "Remuneração de Servidor vinculado ao Regime Próprio de Previd. Social";
                    }
                    else
                    {
                        tabEnvio = "S-1207";
                        descList = "Benefícios - Entes Públicos";
                    }
                    #region *** Qtde a enviar ***
                    utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                    // The filter comes from getWereRemuner for the current code. RECIBO and
                    // SERVI_VINCU_EX are left joins, so payroll summaries without a receipt or an
                    // extension row are still counted.
                    cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM";
                    cSqlErro += " left join RECIBO REC on RF.CODIG_RESUM = REC.CODIG_RESUM";
                    cSqlErro += " left join SERVI_VINCU_EX SVEX on RF.CODIG_VINCU = SVEX.CODIG_VINEX";
                    // In multi-employer mode, the SEC and UG aliases are joined in so that the
                    // filter text can refer to them.
                    if (Empresa.EhMultESoc)
                        cSqlErro += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                    cSqlErro += " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + getWereRemuner(tabEnvio);

                    // Counting distinct CPFs means a person with several links or summaries counts
                    // once. For example, two links under one CPF give QTDE 1.
                    vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(distinct(S.CPF_SERVI)) as QTDE"), ref Conn);
                    // If the count query returns no row, a single "0" row is added, so each code
                    // still gets a send row showing 0.
                    if (vRegSer.Tables[0].Rows.Count == 0)
                        vRegSer.Tables[0].Rows.Add("0");
                    // Reset for each code. Otherwise a "1" left by the previous code's
                    // retification row would mark this code's send row as a retification.
                    remReten = "";
                    foreach (DataRow linha in vRegSer.Tables[0].Rows)
                    {
                        descTab = descList;
                        dtListT.Rows.Add("BI" + vCharEsocial.ToString("000"), tabEnvio, descTab, linha["QTDE"].ToString(), "2", cSqlErro, "", remReten);
                        vCharEsocial++;
                    }
                    vRegSer.Dispose();
                    #endregion *** Qtde a enviar

                    #region *** Qtde a retificar ***
                    // The retification query also joins REMUNERA by CPF. In multi-employer mode
                    // the match is limited further to the management unit's institution. The third
                    // argument, true, passed to getWereRemuner picks the filter used for
                    // retification.
                    cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on RF.CODIG_VINCU = SVEX.CODIG_VINEX";
                    if (Empresa.EhMultESoc)
                        cSqlErro += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join REMUNERA RM on UG.CODIG_INSTI = RM.CODIG_INSTI and S.CPF_SERVI = RM.CPF_REMUN";
                    else
                        cSqlErro += " join REMUNERA RM on S.CPF_SERVI = RM.CPF_REMUN";
                    cSqlErro += " join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM";
                    cSqlErro += " left join RECIBO REC on RF.CODIG_RESUM = REC.CODIG_RESUM";
                    cSqlErro += " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + getWereRemuner(tabEnvio, false, true);

                    vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(distinct(S.CPF_SERVI)) as QTDE"), ref Conn);
                    // The retification row is added only when its count is above 0, and it takes
                    // the next BI number after the send row.
                    if (vRegSer.Tables[0].Rows.Count > 0)
                        if (Funcoes.StrToInt(vRegSer.Tables[0].Rows[0]["QTDE"].ToString()) > 0)
                        {
                            remReten = "1";
                            dtListT.Rows.Add("BI" + vCharEsocial.ToString("000"), tabEnvio, descList + " (Retificadora)", vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), "2", cSqlErro, "", remReten);
                            vCharEsocial++;
                        }
                    // One waiting indicator covers both queries of the code: it is opened before
                    // the send count and closed here.
                    utils.finalParada(); 
                    #endregion
                }
                #endregion
                #region *** Pagamentos ***
                // When the competence text in edtMes1200 begins with "13", no S-1210 rows are
                // added at all.
                if (!edtMes1200.Text.StartsWith("13"))
                {
                    tabEnvio = "S-1210";
                    descList = "Pagamentos de Rendimentos do Trabalho";
                    #region *** Qtde a enviar ***
                    utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                    cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on RF.CODIG_VINCU = SVEX.CODIG_VINEX";
                    if (Empresa.EhMultESoc)
                        cSqlErro += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join REMUNERA RM on UG.CODIG_INSTI = RM.CODIG_INSTI and S.CPF_SERVI = RM.CPF_REMUN";
                    else
                        cSqlErro += " join REMUNERA RM on S.CPF_SERVI = RM.CPF_REMUN";
                    // Unlike the remuneration query, this one always joins REMUNERA and passes
                    // true as the second argument to getWereRemuner.
                    cSqlErro += " join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + getWereRemuner(tabEnvio, true);

                    vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(distinct(S.CPF_SERVI)) as QTDE"), ref Conn);
                    if (vRegSer.Tables[0].Rows.Count == 0)
                        vRegSer.Tables[0].Rows.Add("0");
                    foreach (DataRow linha in vRegSer.Tables[0].Rows)
                    {
                        descTab = descList;
                        // RETIFICAR is written as an empty literal here rather than taken from
                        // remReten.
                        dtListT.Rows.Add("BI" + vCharEsocial.ToString("000"), tabEnvio, descTab, linha["QTDE"].ToString(), "2", cSqlErro, "", "");
                        vCharEsocial++;
                    }
                    vRegSer.Dispose();
                    #endregion *** Qtde a enviar

                    #region *** Qtde a retificar ***
                    cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on RF.CODIG_VINCU = SVEX.CODIG_VINEX join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM";
                    if (Empresa.EhMultESoc)
                        cSqlErro += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join REMUNERA RM on UG.CODIG_INSTI = RM.CODIG_INSTI and S.CPF_SERVI = RM.CPF_REMUN";
                    else
                        cSqlErro += " join REMUNERA RM on S.CPF_SERVI = RM.CPF_REMUN";
                    // Passing true as both arguments selects the payment retification filter.
                    cSqlErro += " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + getWereRemuner(tabEnvio, true, true);

                    vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(distinct(S.CPF_SERVI)) as QTDE"), ref Conn);
                    if (vRegSer.Tables[0].Rows.Count > 0)
                        if (Funcoes.StrToInt(vRegSer.Tables[0].Rows[0]["QTDE"].ToString()) > 0)
                        {
                            remReten = "1";
                            dtListT.Rows.Add("BI" + vCharEsocial.ToString("000"), tabEnvio, descList + " (Retificadora)", vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), "2", cSqlErro, "", remReten);
                            vCharEsocial++;
                        }
                    utils.finalParada();
                    #endregion
                }
                #endregion
                #region *** Retificação ***
                tabEnvio = "S-1298";
                descList = "Reabertura dos Eventos Periódicos";
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                // getWereSoRecNull() has to return text that opens a where clause, because " and
                // ..." is appended straight after it.
                cSqlErro = "select _CAMPOS_ from REABRE_FOLHA RMES " + getWereSoRecNull() + " and RMES.CODIG_INSTI = '" + FInsti.Chave.Value + "'";
                // Groups the reopenings by month, type and order, giving one grid row per group,
                // listed by month and then type.
                vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "RMES.MES_REABR, RMES.TIPO_REABR, RMES.ORDEM_REABR, count(RMES.MES_REABR) as QTDE") + " group by RMES.MES_REABR, RMES.TIPO_REABR, RMES.ORDEM_REABR order by RMES.MES_REABR, RMES.TIPO_REABR", ref Conn);
                // With no reopenings, a placeholder row (month "0", type "1", order "1", count
                // "0") is added. The S-1298 row still appears, with 0 pending.
                if (vRegSer.Tables[0].Rows.Count == 0)
                    vRegSer.Tables[0].Rows.Add("0", "1", "1", "0");
                foreach (DataRow linha in vRegSer.Tables[0].Rows)
                {
                    descTab = descList;
                    // A month of "0" means the placeholder row, which gets no competence suffix.
                    // Real months are converted by ESocial.getCptByCptInt and appended to the
                    // description.
                    if (!linha["MES_REABR"].ToString().Equals("0"))
                        descTab += " - " + ESocial.getCptByCptInt(Funcoes.StrToInt(linha["MES_REABR"].ToString()));
                    // WHERE_EXTRA records the institution, month, type and order of this group, so
                    // the row identifies exactly one reopening group.
                    dtListT.Rows.Add("BI" + vCharEsocial.ToString("000"), tabEnvio, descTab, linha["QTDE"].ToString(), "2", cSqlErro,
                        "RMES.CODIG_INSTI = _A_" + FInsti.Chave.Value + "_A_ and RMES.MES_REABR = _A_" + linha["MES_REABR"].ToString() + "_A_ and RMES.TIPO_REABR = _A_" + linha["TIPO_REABR"].ToString() + "_A_ and RMES.ORDEM_REABR = _A_" + linha["ORDEM_REABR"].ToString() + "_A_", "");
                    vCharEsocial++;
                }
                vRegSer.Dispose();
                utils.finalParada();
                #endregion

                #region *** Fechamento ***
                tabEnvio = "S-1299";
                descList = "Fechamento dos Eventos Periódicos";
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                // Unlike S-1298, which looks at every reopened month, S-1299 is limited to the
                // competence typed in edtMes1200, converted by getCptNumeric.
                cSqlErro = "select _CAMPOS_ from FECHA_FOLHA FF " + getWereSoRecNull() + " and FF.CODIG_INSTI = '" + FInsti.Chave.Value + "' and FF.MES_FECHA = '"+ getCptNumeric(edtMes1200.Text)+ "'";
                vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "FF.MES_FECHA, FF.TIPO_FECHA, FF.ORDEM_FECHA, count(FF.MES_FECHA) as QTDE") + " group by FF.MES_FECHA, FF.TIPO_FECHA, FF.ORDEM_FECHA order by FF.MES_FECHA, FF.TIPO_FECHA", ref Conn);
                // The same placeholder row is used, so S-1299 always shows at least one row.
                if (vRegSer.Tables[0].Rows.Count == 0)
                    vRegSer.Tables[0].Rows.Add("0", "1", "1", "0");
                foreach (DataRow linha in vRegSer.Tables[0].Rows)
                {
                    descTab = descList;
                    if (!linha["MES_FECHA"].ToString().Equals("0"))
                        descTab += " - " + ESocial.getCptByCptInt(Funcoes.StrToInt(linha["MES_FECHA"].ToString()));
                    dtListT.Rows.Add("BI" + vCharEsocial.ToString("000"), tabEnvio, descTab, linha["QTDE"].ToString(), "2", cSqlErro,
                        "FF.CODIG_INSTI = _A_" + FInsti.Chave.Value + "_A_ and FF.MES_FECHA = _A_" + linha["MES_FECHA"].ToString() + "_A_ and FF.TIPO_FECHA = _A_" + linha["TIPO_FECHA"].ToString() + "_A_ and FF.ORDEM_FECHA = _A_" + linha["ORDEM_FECHA"].ToString() + "_A_", "");
                    vCharEsocial++;
                }
                vRegSer.Dispose();
                utils.finalParada();
                #endregion

                // Called twice, with false and then true as the last argument, and each call adds
                // its own rows. "BC" sorts these S-2200 rows into the first block, before the "BG"
                // payroll header.
                addTblCadFunc(ref dtListT, "BC", "S-2200", false);
                addTblCadFunc(ref dtListT, "BC", "S-2200", true);
                // "CA" sorts after every B-prefixed row, so this header opens the third block.
                dtListT.Rows.Add("CA", "", "                             ALTERAÇÕES CADASTRAIS E DEMAIS ENVIOS", "", "", "", "", "");
                #region *** #2210 - CAT ***
                tabEnvio = "S-2210";
                ldescTab = "Comunicação de Acidente de Trabalho";
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                // Counts CAT records through the link table. The filter comes from getWhereCat().
                cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join CAT CAT on SV.CODIG_VINCU = CAT.CODIG_VINCU";
                if (Empresa.EhMultESoc)
                    cSqlErro += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                cSqlErro += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + getWhereCat();

                vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(CAT.CODIG_VINCU) as QTDE"), ref Conn);
                int vReg = 0;
                if (vRegSer.Tables[0].Rows.Count > 0)
                    if (Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                        vReg = Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0);
                // The CAT row is added even when its count is 0.
                dtListT.Rows.Add("EB", tabEnvio, ldescTab, vReg.ToString(), "2", cSqlErro, "", "");
                vRegSer.Dispose();
                utils.finalParada();
                #endregion

                #region *** #2220 - Monitoramento Saúde ***
                // Monitoring rows under "EC", added once with false and once with true.
                addTblMonSaud(ref dtListT, "EC", false);
                addTblMonSaud(ref dtListT, "EC", true);
                #endregion

                #region *** #2240 - Agentes Nocivos ***
                #region *** Inclusão ***
                tabEnvio = "S-2240";
                ldescTab = "Condições Ambientais do Trabalho - Agentes Nocivos";
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                // Agent rows come in two kinds. The inclusion row is always added, but the
                // retification row, filtered with getWhereAgNociv(true), is added only when it has
                // a positive count, and is marked "1".
                cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join CAT_AGNOCIV AGNOC on SV.CODIG_VINCU = AGNOC.CODIG_VINCU";
                if (Empresa.EhMultESoc)
                    cSqlErro += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                cSqlErro += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + getWhereAgNociv();

                vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(AGNOC.CODIG_VINCU) as QTDE"), ref Conn);
                vReg = 0;
                if (vRegSer.Tables[0].Rows.Count > 0)
                    if (Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                        vReg = Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0);
                dtListT.Rows.Add("ED", tabEnvio, ldescTab, vReg.ToString(), "2", cSqlErro, "", "");
                vRegSer.Dispose();
                utils.finalParada(); 
                #endregion
                #region *** Retificação ***
                ldescTab = "Condições Ambientais do Trabalho - Agentes Nocivos (Retificadora)";
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join CAT_AGNOCIV AGNOC on SV.CODIG_VINCU = AGNOC.CODIG_VINCU";
                if (Empresa.EhMultESoc)
                    cSqlErro += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                cSqlErro += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + getWhereAgNociv(true);

                vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(AGNOC.CODIG_VINCU) as QTDE"), ref Conn);
                vReg = 0;
                if (vRegSer.Tables[0].Rows.Count > 0)
                    if (Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                    {
                        vReg = Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0);
                        dtListT.Rows.Add("ED", tabEnvio, ldescTab, vReg.ToString(), "2", cSqlErro, "", "1");
                    }
                vRegSer.Dispose();
                utils.finalParada(); 
                #endregion
                #endregion

                // S-2300 and S-2400 follow the same two-call pattern. "BD" and "BE" also sort them
                // into the first block.
                addTblCadFunc(ref dtListT, "BD", "S-2300", false);
                addTblCadFunc(ref dtListT, "BD", "S-2300", true);
                addTblCadFunc(ref dtListT, "BE", "S-2400", false);
                addTblCadFunc(ref dtListT, "BE", "S-2400", true);

                // Each call passes its own ORDEM, code and description. "BF" places S-2410 in the
                // first block, and "ZZ" puts S-3000 last in the grid.
                addTblCadAvuls(ref dtListT, "CE", "S-2205","Alteração de Dados Cadastrais do Trabalhador");
                addTblCadAvuls(ref dtListT, "CF", "S-2206", "Alteração de Contrato de Trabalho/Relação Estatutária");
                addTblCadAvuls(ref dtListT, "CG", "S-2306", "Trabalhador Sem Vínculo de Emprego/Estatutário - Alteração Contratual");
                addTblCadAvuls(ref dtListT, "CH", "S-2405", "Cadastro de Beneficiário - Entes Públicos - Alteração");
                addTblCadAvuls(ref dtListT, "BF", "S-2410", "Cadastro de Benefício - Entes Públicos - Início");
                addTblCadAvuls(ref dtListT, "ZZ", "S-3000", "Exclusão de Eventos");

                #region *** #2230 - #2231 - Afastamento ***
                // The codes ending in "-R" are added with a single call (false). The others are
                // called twice, with false and then true.
                addTblAfast(ref dtListT, "DB", "S-2230", false);
                addTblAfast(ref dtListT, "DB", "S-2230", true);
                addTblAfast(ref dtListT, "DC", "S-2230-R", false);
                addTblAfast(ref dtListT, "DD", "S-2231", false);
                addTblAfast(ref dtListT, "DD", "S-2231", true);
                addTblAfast(ref dtListT, "DE", "S-2231-R", false);
                #endregion

                #region *** #S-2298 - Reintegração/Outros Provimentos ***
                tabEnvio = "S-2298";
                ldescTab = "Reintegração/Outros Provimentos";
                utils.inicParada("Aguarde, verificando a tabela " + tabEnvio);
                cSqlErro = "select _CAMPOS_ from SERVI_VINCU SV join REINTEGRA RI on SV.CODIG_VINCU = RI.CODIG_VINCU";
                if (Empresa.EhMultESoc)
                    cSqlErro += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                cSqlErro += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + getWhereReInt();

                vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(RI.CODIG_VINCU) as QTDE"), ref Conn);
                vReg = 0;
                if (vRegSer.Tables[0].Rows.Count > 0)
                    if (Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                        vReg = Funcoes.StrToIntDef(vRegSer.Tables[0].Rows[0]["QTDE"].ToString(), 0);
                // The S-2298 row shares ORDEM "DF" with the S-2299 rows added next, so their
                // relative order is left to the sort.
                dtListT.Rows.Add("DF", tabEnvio, ldescTab, vReg.ToString(), "2", cSqlErro, "", "");
                vRegSer.Dispose();
                utils.finalParada(); 
                #endregion

                #region *** #S-2299 - Desligamento/Afastamento sem Remuneração ***
                addTblRescisoes(ref dtListT, "DF", "S-2299", false);
                addTblRescisoes(ref dtListT, "DF", "S-2299", true);
                #endregion

                #region *** #S-2399 - Término da Exigência de Eventos Periódicos ***
                addTblRescisoes(ref dtListT, "DG", "S-2399", false);
                addTblRescisoes(ref dtListT, "DG", "S-2399", true);
                #endregion

                #region *** #S-2299-S - Reintegração/Outros Provimentos por Decisão Judicial ***
                // S-2299-S uses "DH" and comes after the S-2399 rows ("DG").
                addTblRescisoes(ref dtListT, "DH", "S-2299-S", false);
                addTblRescisoes(ref dtListT, "DH", "S-2299-S", true);
                #endregion

                #region *** Somatórios desta aba ***
                int sumPend = 0;
                // Binding generates the grid columns from dtListT. The settings that follow only
                // work after this line, because before binding those columns do not exist.
                listTbl.DataSource = dtListT;
                listTbl.Columns["CODIGO"].Width = 70;
                listTbl.Columns["CODIGO"].HeaderText = "CÓDIGO";
                listTbl.Columns["DESCRICAO"].Width = 540;
                listTbl.Columns["DESCRICAO"].HeaderText = "DESCRIÇÃO";
                listTbl.Columns["ORDEM"].Visible = false;
                listTbl.Columns["AVULSO"].Visible = false;
                listTbl.Columns["SQL_UTIL"].Visible = false;
                listTbl.Columns["WHERE_EXTRA"].Visible = false;
                listTbl.Columns["RETIFICAR"].Visible = false;
                listTbl.Columns["PENDENTE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listTbl.Columns["PENDENTE"].Width = 60;
                listTbl.Columns["PENDENTE"].HeaderText = "ENVIAR";
                // Adds up PENDENTE over every grid row. For example, 1 for S-1000, 5 rubrics and
                // 12 remunerations give 18, shown in red. A total of 0 shows "Nenhum ítem
                // pendente" in green.
                for (int i = 0; i < listTbl.Rows.Count; i++)
                    sumPend += Funcoes.StrToInt(listTbl.Rows[i].Cells["PENDENTE"].Value.ToString());
                if (sumPend > 0)
                {
                    lblTotQFalt.Text = "Total pendente de envio: " + sumPend.ToString();
                    lblTotQFalt.ForeColor = Color.Red;
                }
                else
                {
                    lblTotQFalt.Text = "Nenhum ítem pendente";
                    lblTotQFalt.ForeColor = Color.Green;
                }
                utils.finalParada();
                #endregion
                // The sort is on the ORDEM text, so for example "AB" < "BC" < "BI008" < "BI009" <
                // "CA" < "ZZ". This turns the insertion order into the block layout.
                listTbl.Sort(listTbl.Columns["ORDEM"], ListSortDirection.Ascending);
                tabControl1.Enabled = true;
                if (!tblAnterior.Equals(""))
                {
                    // Selects again the row whose value in column 1 (CODIGO) matches the code
                    // remembered before the rebuild.
                    utils.posDGV(listTbl, 1, tblAnterior);
                }

                // This check runs only when Empresa.CnpjPrinc equals this fixed value.
                if (Empresa.CnpjPrinc.Equals("22980999000115"))
                {
                    // Lists the pairs of reference and payment competence in REMUNERA that have
                    // the fixed IDENT_ENVI1 value and come before the competence in edtMes1200.
                    cSqlErro = "select RM.COMPE_REMUN, RM.COMPE_PGTO from REMUNERA RM where RM.IDENT_ENVI1 = '99999999' and RM.COMPE_REMUN < " + getCptNumeric(edtMes1200.Text) + " group by RM.COMPE_REMUN, RM.COMPE_PGTO";
                    vRegSer = ObjConexao.getDataSet(cSqlErro.Replace("_CAMPOS_", "count(RI.CODIG_VINCU) as QTDE"), ref Conn);
                    if (vRegSer.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtRet = new DataTable();
                        dtRet.Columns.Add("REFERENCIA");
                        dtRet.Columns.Add("PAGAMENTO");
                        foreach (DataRow linha in vRegSer.Tables[0].Rows)
                            dtRet.Rows.Add(Funcoes.getDatByNumer( Funcoes.StrToInt(  linha["COMPE_REMUN"].ToString() + "01")).ToString("MM/yyyy" ), Funcoes.getDatByNumer(Funcoes.StrToInt(linha["COMPE_PGTO"].ToString() + "01")).ToString("MM/yyyy"));
                        // The user first sees a warning, then a report listing the months. dtRet
                        // is disposed after the report call returns.
                        Funcao.msgErroSimpl("Existe retificação de pagamento pendente de envio em competência anterior. Clique no Ok para a exibição!");
                        frmCargo.exbRelFunc(dtRet, "Meses com retificações pendentes.");
                        dtRet.Dispose();
                    }
                    vRegSer.Dispose();
                }

            }
            catch
            {
                // Closes any open waiting indicator before the error message. The text copied to
                // the clipboard is the template stored in cSqlErro, not the count query that was
                // actually run.
                utils.finalParada();
                Clipboard.SetDataObject(cSqlErro);
                Funcao.msgErroSimpl("Houve um erro na abertura das consultas. A instrução que provocou o erro foi copiada para a memória.");
            }
        }
    }
}
