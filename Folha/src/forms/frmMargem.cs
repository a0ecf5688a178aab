/*
 * Computes each vínculo's consignable margin for one payroll month, shows it in a grid, and
 * exports it in several layouts. btnEfetCalc_Click, run by the button or by frmMargem_Shown when a
 * month is given, may ask for a filter and then calls getTblMargem. That method sums each
 * vínculo's payroll or fixed events into bases, taxes and margins, and may rerun itself once over
 * a subset. btnOk_Click and the exporters behind clicF6 read the grid back through utils.getTblDGV
 * and reparse its formatted strings, so a calculation must come first. Queries take the month from
 * FCompet; file names and dates take it from the field text.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmMargem : frmDialogo
    {
        /// <summary>
        /// "1" shows the upload button, "2" allows the second pass in getTblMargem, and "3" asks
        /// for an advanced filter before each calculation.
        /// </summary>
        private string FTpAbert = "";
        /// <summary>
        /// SQL condition appended with "and" to the margin queries; empty means no condition.
        /// </summary>
        private string FWhereComp = "";
        /// <summary>
        /// Extra condition for the item filter in getTblMargem, added with "and" to the where
        /// clause of the last margin query built there. Empty skips the filter query entirely. It
        /// is set only from the dialog's WherItem in mode "3".
        /// </summary>
        private string FWhereItem = "";
        /// <summary>
        /// Competence month in "MM/yyyy"; the queries use only its digits. It is set by the
        /// constructor or by the first calculation, and later edits of the field do not replace it.
        /// </summary>
        private string FCompet = "";
        /// <summary>
        /// Filter state passed to frmFilAvancado, whose SqlWher is read after OK. Kept between
        /// calculations so the dialog starts from the previous choice, and released when the form
        /// closes.
        /// </summary>
        private auxFiltAvanc FAuxFiltAvanc;
        /// <summary>
        /// Set once in the constructor from HRCONCMARG. getTblMargem reads HORA_CONCUR, and so
        /// applies the proportion by hours, only while this is true.
        /// </summary>
        private bool FUtilHrConc = false;
        /// <summary>
        /// True when the grid may hold only part of the register: after a mode "3" calculation with
        /// a non-empty filter, or after a calculation started on Shown with a given month.
        /// gerMargemConsignet refuses to run while it is set.
        /// </summary>
        private bool FTaFiltrado = false;
        private GroupBox gbOpc;
        private RadioButton rb_folha;
        /// <summary>
        /// Competence field with the mask "99/9999". Besides feeding FCompet once, its text is read
        /// directly by the exporters for file names, dates and layout fields.
        /// </summary>
        public MaskedTextBox edtCompet;
        private Button btnEfetCalc;
        private DataGridView listDetalhes;
        private Button btnExpExcel;
        private Button btnSetConfMarg;
        private Button btnEvtConfMarg;
        private RadioButton rb_evtFixo;
        /// <summary>
        /// Checked by default in the designer. Each exporter copies its state once before writing;
        /// when checked, zero and negative margins are written too.
        /// </summary>
        private CheckBox chBxEnvZerad;

        /// <summary>
        /// Only HRCONCMARG "1" turns on the proportion by contest hours; any other value, including
        /// the default "2", leaves it off.
        /// </summary>
        public frmMargem(string tpAbert, string wherComp, string compet)
        {
            // Controls are created before the fields are stored; the stored values are acted on
            // only later, in frmMargem_Shown and in the click handlers.
            InitializeComponent();
            FTpAbert = tpAbert;
            FWhereComp = wherComp;
            FCompet = compet;
            FUtilHrConc = utils.getCfgExtra("HRCONCMARG", -1, "2").Equals("1");
        }

        public static void forcAtEvtFixSemAf(ServiVincul sv, string compet)
        {
            EventFixo ua;
        }

        /// <summary>
        /// Builds one row per vínculo for FCompet with gross base, social security, IRRF, alimony,
        /// net base, margin, used and available margin. All result columns are strings. Amounts are
        /// stored formatted with "n" and parsed back wherever a later step needs them. A non-null
        /// prmtblFixo (column MATRICULA) marks the second pass described at the end of the method.
        /// </summary>
        public DataTable getTblMargem(bool comAguarde, double percMargem, bool forcaMargem, DataTable prmtblFixo, bool forcEvFxInat)
        {
            // Opens the wait indicator. When comAguarde is set it is closed after the loop, before
            // any second pass opens its own, so indicators never nest.
            if (comAguarde)
                utils.inicParada("Aguarde, analisando evento por evento");
            // Result table built per vínculo. Its first three columns take their names from the
            // query; the rest are added below as plain columns.
            var tblRetorn = new DataTable();
            // Collects the MATRICULA of vínculos queued for the second pass. It stays null when
            // none is queued, and that null is what skips the recursive call at the end.
            DataTable tblTemp = null;

            // A fixed-event table or forcEvFxInat switches the form to fixed-event mode. The radio
            // button is what the queries below test, so the visible option on the form changes as
            // a side effect.
            if ((prmtblFixo != null) | forcEvFxInat) rb_evtFixo.Checked = true;

            string SQLString;
            // camposSQL is both the select list and the group by list, so the joins collapse to
            // one row per distinct combination. The first three columns must stay CODIG_VINCU,
            // NOMES_SERVI, CPF_SERVI, because the result table copies columns 0 to 2 by position.
            string camposSQL = "SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.CODIG_SERVI, TP.APLIC_PREVI, TP.APLIC_IPMA, TP.APLIC_IRRF, TP.EVVIN_TIPEV, TP.TIPO_TIPEV, CODIG_EVENT, QUANT_EVENT, VALOR_EVENT, ST.MARGE_SETOR, SVEX.HORA_CONCUR, TP.MARGE_EVENT, SV.HORIS_SERVI";
            // RF.CODIG_RESUM is needed only for the recalculation of linked type 47 below, which
            // is done for this one CNPJ.
            if (Empresa.CnpjPrinc.Equals("22980999000115"))
                camposSQL += ", RF.CODIG_RESUM";

            // Fixed-event mode still joins RESUMO_FOLHA and FOLHA. A vínculo therefore appears
            // only when it has a row in the month's regular payroll, even though its events come
            // from EVEN_FIXO.
            if (rb_evtFixo.Checked)
                SQLString = "select " + camposSQL + " from SERVI_VINCU SV left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join EVEN_FIXO EF on SV.CODIG_VINCU = EF.CODIG_VINCU join TIPO_EVENTO TP on EF.CODIG_EVENT = TP.CODIG_TIPEV join RESUMO_FOLHA RF on EF.CODIG_VINCU = RF.CODIG_VINCU join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";
            else
                SQLString = "select " + camposSQL + " from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";

            // Regular payroll of the month only (TIPO_FOLHA and SUBTP_FOLHA '1'). Events marked
            // MARGE_EVENT '2' are excluded, except linked types 6 and 26, which are read anyway.
            // "MM/yyyy" becomes digits here: "03/2024" gives "032024".
            string wherSQLSel = "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + FCompet.soNumero() + "' and (TP.MARGE_EVENT <> '2' or TP.EVVIN_TIPEV = 6 or TP.EVVIN_TIPEV = 26)";
            SQLString += wherSQLSel;
            if (!FWhereComp.Equals(""))
                SQLString += " and " + FWhereComp;
            // Ordering by name keeps the result rows in alphabetical order in the grid.
            SQLString += " group by " + camposSQL + " order by S.NOMES_SERVI, TP.EVVIN_TIPEV";
            // The rows come back ordered by name and linked type. Each vínculo's rows are later
            // read again through Select, so only the type 1 quantity, where the last row read
            // wins, depends on that order.
            DataSet objDS = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);

            // Vínculo+event keys appended from the payroll, each followed by '|' and starting
            // after a leading '|', so Contains with '|' on both sides matches whole keys only.
            var strMatrDup = "|";
            // Set at the first counted row of linked type 26 and never reset during the run. It
            // only feeds the queueing test for the second pass, so vínculos processed after it are
            // no longer queued.
            bool verific26 = false;

            #region Verifica/insere eventos fixos faltantes na própria tabela
            // Second pass only. Payroll discount items (TIPO_EVENT 'D') of the same month are
            // appended to the fixed-event result when their event code is not already in it. Each
            // appended vínculo+event key is recorded in strMatrDup so the loop below can tell
            // imported payroll rows from fixed rows.
            if (prmtblFixo != null)
            {
                // Same joins and month filter as the payroll query, restricted to discount items
                // through IT.TIPO_EVENT 'D' and to FWhereComp when one is set.
                SQLString = "select " + camposSQL + " from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";
                SQLString += wherSQLSel;
                SQLString += " and IT.TIPO_EVENT = 'D'";
                if (!FWhereComp.Equals(""))
                    SQLString += " and " + FWhereComp;
                SQLString += " group by " + camposSQL + " order by S.NOMES_SERVI";
                var objDBFolh = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);
                foreach (DataRow nRow in objDBFolh.Tables[0].Rows)
                {
                    // getLinhaTBL matches on CODIG_EVENT alone over the whole fixed-event result,
                    // so the test is by event code across all vínculos, not by vínculo plus event.
                    if (utils.getLinhaTBL(objDS.Tables[0], "CODIG_EVENT", nRow["CODIG_EVENT"].ToString()) == null)
                    {
                        // Both queries select camposSQL, so the imported row fits the fixed-event
                        // table's columns without any mapping.
                        objDS.Tables[0].ImportRow(nRow);
                        strMatrDup += nRow["CODIG_VINCU"].ToString() + nRow["CODIG_EVENT"].ToString() + "|";
                    }
                }
                objDBFolh.Dispose();
            }
            #endregion

            DataSet tblFiltros = null;
            // Item filter: the vínculos matching the current where clause plus FWhereItem are
            // read. ajustTblTempor is applied to objDS only when at least one vínculo matches; an
            // empty match leaves objDS as it is. The where clause is taken from the last query
            // built above, which on the second pass is the payroll import query.
            if (!FWhereItem.Equals(""))
            {
                var nWhere = Funcao.getWhere(SQLString) + " and " + FWhereItem;
                // Returns only vínculo codes, grouped so each appears once; these are the vínculos
                // that pass the current where clause plus the item condition.
                SQLString = "select RF.CODIG_VINCU from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + nWhere + " group by RF.CODIG_VINCU";
                tblFiltros = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);

                if (tblFiltros.Tables[0].Rows.Count > 0)
                    frmExibFuncFil.ajustTblTempor(objDS.Tables[0], tblFiltros);
                tblFiltros.Dispose();
            }

            // Columns 0 to 2 of the query (vínculo, name, CPF) are copied by position. The other
            // columns are filled per vínculo below.
            for (var X = 0; X < 3; X++)
                tblRetorn.Columns.Add(objDS.Tables[0].Columns[X].ColumnName);
            // These names are what the grid headers, the upload and every exporter look up by
            // name; renaming one here needs the same change in each of those places.
            tblRetorn.Columns.Add("BASE_BRUTA");
            tblRetorn.Columns.Add("INSS_BASE");
            tblRetorn.Columns.Add("IRRF_BASE");
            tblRetorn.Columns.Add("PENSAO_BASE");
            tblRetorn.Columns.Add("BASE_LIQUI");
            tblRetorn.Columns.Add("PERCE_MARGEM");
            tblRetorn.Columns.Add("VALOR_MARGEM");
            tblRetorn.Columns.Add("MARGEM_CT");
            tblRetorn.Columns.Add("VALOR_UTILIZ");
            tblRetorn.Columns.Add("MARGEM_DISPON");
            tblRetorn.Columns.Add("OBSERVACAO");

            // Set when the user cancels during the loop. The rows built so far are then cleared
            // after the loop, so a cancel returns an empty table, not a partial one.
            bool cancParada = false;
            // Side marker of the current event, compared with APLIC_PREVI, APLIC_IPMA and
            // APLIC_IRRF to decide which bases the amount joins.
            string SKY;
            // Scratch value: the current event's amount inside the row loop, and later the out
            // value of calcIRRF, which is not read.
            double valor;
            // Per-vínculo accumulators, all reset to zero when a new vínculo starts, before its
            // rows are read.
            double totRendimentos, bas_prev, bas_ipma, bas_irrf, totDescontos, margEmpre, margTrabs;
            // Base switches set by a vínculo's discount events of linked types 8, 9 and 10 marked
            // MARGE_EVENT '1'; without them the matching base is zeroed.
            bool temVt, temEnf, temPln;
            DataRow tblLinha;
            ServiVincul servVinc;
            EventPadrao evtFixo;
            Evento evto;
            Dependente depend;

            // '|'-delimited list of vínculo codes already turned into result rows. It starts with
            // '|' so every stored code is enclosed on both sides and the IndexOf test can't match
            // a partial code.
            var strVincProc = "|";

            temVt = false;
            temEnf = false;
            temPln = false;
            // Zero means use the configured PERCE_MARGCS percentage. PERCE_MARGCS2 feeds
            // MARGEM_CT; when it is zero, the card margin is marked "Indisponível".
            if (percMargem == 0)
                percMargem = utils.getCfgExtra("PERCE_MARGCS", -1, "0").StrToCurrDef(0);
            double vlrPercMrgLiqCfg2 = utils.getCfgExtra("PERCE_MARGCS2", -1, "0").StrToCurrDef(0);
            // Contest hours and contracted hours of the current vínculo. Both are reset when a
            // vínculo starts, and the proportion below needs both positive.
            double horasConc = 0;
            double horasCarg = 0;
            // Walks every event row of the query. Only the first row of each vínculo does any
            // work, reading all of that vínculo's rows at once.
            foreach (DataRow nLinha in objDS.Tables[0].Rows)
            {
                // Cancellation is checked once per row, whether or not the row starts a vínculo; a
                // cancel leaves all later vínculos unprocessed.
                if (comAguarde)
                    if (utils.cancParada(objDS.Tables[0].Rows.Count, true))
                    {
                        cancParada = true;
                        break;
                    }

                // These flags and margemSetor are reset on every row, but only rows that start a
                // new vínculo use them, so in effect they hold per-vínculo state.
                temVt = false;
                temEnf = false;
                temPln = false;
                // Starts as the caller's forcaMargem and becomes true when a fixed net margin is
                // found, which keeps the margin columns visible regardless of MARGE_SETOR.
                bool margemSetor = forcaMargem;
                // objDS has one row per event. A vínculo is processed once, at its first row,
                // using all of its rows from the Select below. Later rows of the same vínculo are
                // skipped through the '|'-delimited strVincProc list.
                if (strVincProc.IndexOf("|" + nLinha["CODIG_VINCU"].ToString() + "|") < 0)
                {
                    // The row is filled throughout this block and added to tblRetorn only after
                    // all its columns are set.
                    tblLinha = tblRetorn.NewRow();
                    // Copies vínculo, name and CPF as strings, using the names of query columns 0
                    // to 2, which the result table took from the same query.
                    for (var X = 0; X < 3; X++)
                        tblLinha[objDS.Tables[0].Columns[X].ColumnName] = nLinha[objDS.Tables[0].Columns[X].ColumnName].ToString();

                    // The key is set before setVlrObjChave, the order used for every record object
                    // in this file. servVinc then feeds EventFixo, the type 47 item and the
                    // fixed-margin check.
                    servVinc = new ServiVincul();
                    servVinc.CodVincul.Value = nLinha["CODIG_VINCU"].ToString();
                    servVinc.setVlrObjChave();

                    // One EventFixo per vínculo. For each counted fixed-event row its Matricula
                    // and CodEvent are set and setVlrObjChave is called again, and at the end it
                    // is the context of the code 999 Evento.
                    evtFixo = new EventFixo(servVinc, FCompet);

                    totRendimentos = 0;
                    margTrabs = 0;
                    bas_prev = 0;
                    bas_ipma = 0;
                    bas_irrf = 0;
                    totDescontos = 0;
                    margEmpre = 0;

                    // Quotes are doubled because the value goes into a DataTable filter
                    // expression.
                    var linhasArr = objDS.Tables[0].Select("CODIG_VINCU = '" + nLinha["CODIG_VINCU"].ToString().Replace("'", "''") + "'");

                    horasConc = 0;
                    horasCarg = 0;
                    // HORA_CONCUR comes from SERVI_VINCU_EX, joined per vínculo, so the first row
                    // carries the vínculo's value. It is read only when HRCONCMARG is "1".
                    if (linhasArr.Length > 0)
                        if (FUtilHrConc)
                            horasConc = linhasArr[0]["HORA_CONCUR"].ToString().StrToCurr();

                    // Every row of this vínculo, including payroll rows imported in the second
                    // pass, goes through the inactive-event check and then, if counted, into the
                    // totals.
                    foreach (DataRow linha in linhasArr)
                    {
                        #region Verifica/inativa eventos fixos sem afastamento
                        // ehEvFxInat true means the row is left out of every total. On the second
                        // pass a vínculo absent from prmtblFixo has all its rows left out, so its
                        // totals stay zero.
                        var ehEvFxInat = false;
                        // MATRICULA lookup in the queued list; not found means the vínculo is left
                        // out of this pass entirely.
                        if (prmtblFixo != null)
                            ehEvFxInat = utils.getLinhaTBL(prmtblFixo, "MATRICULA", linha["CODIG_VINCU"].ToString()) == null;
                        // In payroll mode this block is skipped and every row is counted. Payroll
                        // mode also implies prmtblFixo is null, since a non-null table forces
                        // fixed-event mode.
                        if (rb_evtFixo.Checked && !ehEvFxInat)
                        {
                            // evtFixo is repointed at this row's event and reloaded before
                            // estaAtivo is asked, so each answer belongs to the current event.
                            evtFixo.Matricula.Value = linha["CODIG_VINCU"].ToString();
                            evtFixo.CodEvent.Value = linha["CODIG_EVENT"].ToString();
                            evtFixo.setVlrObjChave();
                            // Second pass, listed vínculo: an active fixed event is left out
                            // unless it came from the payroll import. Inactive fixed events and
                            // imported payroll discounts are counted.
                            if (prmtblFixo != null)
                            {
                                // ehEvFxInat first holds "active", then is narrowed to "active and
                                // not imported from the payroll", which is what leaves the row
                                // out.
                                ehEvFxInat = evtFixo.estaAtivo();
                                if (ehEvFxInat)
                                    ehEvFxInat = !strMatrDup.Contains("|" + linha["CODIG_VINCU"].ToString() + linha["CODIG_EVENT"].ToString() + "|");
                            }
                            else
                            {
                                // First pass in fixed-event mode: normally only active fixed
                                // events count. forcEvFxInat inverts this so that only inactive
                                // ones count.
                                if (!forcEvFxInat)
                                    ehEvFxInat = !evtFixo.estaAtivo();
                                else
                                    ehEvFxInat = evtFixo.estaAtivo();

                                if (!ehEvFxInat)
                                {
                                    // For each counted fixed event, all of the vínculo's fixed
                                    // events are loaded with their formulas and handed to
                                    // Atualiza.
                                    var auxDataSet = infoBD.ObjConexao.getDataSet("select TP.*, EV.*, RPM.FORMU_RPMEV from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where EV.CODIG_VINCU = '" + evtFixo.Matricula.Value.ToString().Replace("'", "''") + "' order by EV.CODIG_EVENT", ref infoBD.Conn);

                                    // TblComEvt is assigned just before Atualiza, so the call sees
                                    // all fixed events of the vínculo with their formulas.
                                    evtFixo.TblComEvt = auxDataSet.Tables[0];
                                    evtFixo.Atualiza(true, true);

                                    auxDataSet.Dispose();
                                    auxDataSet = null;
                                }
                            }
                        }
                        #endregion
                        // Counted rows only: everything from here to the end of this block adds to
                        // the vínculo's totals, bases or switches.
                        if (!ehEvFxInat)
                        {
                            valor = 0;
                            // A value that doesn't parse counts as zero, since TryParse sets valor
                            // to 0 on failure.
                            double.TryParse(linha["VALOR_EVENT"].ToString(), out valor);
                            // Checked before the type 47 recalculation, so any counted type 26 row
                            // sets it whatever its amount.
                            if (linha["EVVIN_TIPEV"].ToString().Equals("26"))
                                verific26 = true;

                            // QUANT_EVENT of the linked type 1 event is taken as the contracted
                            // hours for the proportion below. If there are several such rows, the
                            // last one read wins.
                            if (linha["EVVIN_TIPEV"].ToString().Equals("1"))  // base salarial
                            {
                                // StrToCurr parses the quantity text; for example "40,00" gives 40
                                // contracted hours.
                                horasCarg = linha["QUANT_EVENT"].ToString().StrToCurr();
                            }
                            // For this CNPJ, linked type 47 is recalculated with Evento.Calcular,
                            // using every row of the vínculo as context. The calculated value
                            // replaces VALOR_EVENT.
                            if (Empresa.CnpjPrinc.Equals("22980999000115"))
                                if (linha["EVVIN_TIPEV"].ToString().Equals("47"))
                                {
                                    // CODIG_RESUM is in the row only because camposSQL added it
                                    // for this same CNPJ; elsewhere the column does not exist.
                                    var nItemFolha = new ItemFolha();
                                    nItemFolha.ChavResumo.Value = linha["CODIG_RESUM"].ToString();
                                    nItemFolha.CodEvent.Value = linha["CODIG_EVENT"].ToString();
                                    nItemFolha.setVlrObjChave();
                                    nItemFolha.TblComEvt = new DataTable();
                                    // Clone copies only the columns; the vínculo's rows are
                                    // imported next, so the calculation sees every event of that
                                    // vínculo as context.
                                    nItemFolha.TblComEvt = linha.Table.Clone();
                                    foreach (var nRow in linhasArr)
                                        nItemFolha.TblComEvt.ImportRow(nRow);
                                    nItemFolha.Vincul = servVinc;

                                    // The linked type, 47 in this branch, is passed as the Evento
                                    // code together with the competence and the item.
                                    evto = new classes.Evento(FCompet, linha["EVVIN_TIPEV"].ToString().StrToInt(), nItemFolha);

                                    // The event type record supplies the event's own formula and
                                    // its linked RPM formula, which are copied into the Evento
                                    // before Calcular runs.
                                    var nTipoEvt = new TipoEvento();
                                    nTipoEvt.Chave.Value = linha["CODIG_EVENT"].ToString();
                                    nTipoEvt.setVlrObjChave();
                                    evto.FormEvto = nTipoEvt.FormEvt.Value.ToString();
                                    evto.FormEvtVinc = nTipoEvt.FormRPM.Value.ToString();

                                    // evto.Valor replaces the row amount, so the totals and bases
                                    // below use the calculated figure, not VALOR_EVENT.
                                    evto.Calcular();
                                    valor = evto.Valor;

                                    nItemFolha.TblComEvt.Dispose();
                                    nItemFolha = null;
                                    evto = null;
                                    nTipoEvt = null;
                                }

                            // SKY marks the side of the event: "1" for earnings (TIPO_TIPEV 'V'),
                            // "2" for discounts. When an APLIC_PREVI, APLIC_IPMA or APLIC_IRRF
                            // flag equals that side, the value is added to the matching base.
                            if (linha["TIPO_TIPEV"].ToString().Equals("V"))
                            {
                                // Earnings add to the gross total only; they never reach
                                // totDescontos, margTrabs or margEmpre.
                                SKY = "1";
                                totRendimentos += valor;
                            }
                            else
                            {
                                // Besides margTrabs, each discount lands in at most one of
                                // margEmpre, totDescontos or a base switch. Linked types 6, 8, 9
                                // and 10 never reach totDescontos.
                                SKY = "2";
                                // Linked type 6 not marked '2' feeds margTrabs. It is shown as
                                // PENSAO_BASE and deducted from both the net base and the IRRF
                                // base.
                                if (linha["EVVIN_TIPEV"].ToString().Equals("6") && !linha["MARGE_EVENT"].ToString().Equals("2"))
                                    margTrabs += valor;
                                // MARGE_EVENT '3' feeds margEmpre, which is subtracted from
                                // VALOR_MARGEM. A type 6 event marked '3' lands in both margTrabs
                                // and margEmpre.
                                if (linha["MARGE_EVENT"].ToString().Equals("3"))
                                    margEmpre += valor;
                                else if (!linha["EVVIN_TIPEV"].ToString().Equals("6") && !linha["EVVIN_TIPEV"].ToString().Equals("8")
                                         && !linha["EVVIN_TIPEV"].ToString().Equals("9") && !linha["EVVIN_TIPEV"].ToString().Equals("10"))
                                    totDescontos += valor;
                                else if ((linha["EVVIN_TIPEV"].ToString().Equals("8") || linha["EVVIN_TIPEV"].ToString().Equals("9") || linha["EVVIN_TIPEV"].ToString().Equals("10"))
                                         && linha["MARGE_EVENT"].ToString().Equals("1"))
                                {
                                    if (linha["EVVIN_TIPEV"].ToString().Equals("8"))
                                        temVt = true;
                                    else if (linha["EVVIN_TIPEV"].ToString().Equals("9"))
                                        temEnf = true;
                                    else if (linha["EVVIN_TIPEV"].ToString().Equals("10"))
                                        temPln = true;
                                }
                            }
                            // Both sides add to a base: an earning flagged '1' and a discount
                            // flagged '2' each increase it. Example: 3000,00 earned with
                            // APLIC_PREVI '1' and 100,00 deducted with APLIC_PREVI '2' give
                            // bas_prev 3100,00.
                            if (linha["APLIC_PREVI"].ToString().Equals(SKY))
                                bas_prev += valor;
                            if (linha["APLIC_IPMA"].ToString().Equals(SKY))
                                bas_ipma += valor;
                            if (linha["APLIC_IRRF"].ToString().Equals(SKY))
                                bas_irrf += valor;
                        }
                    }
                    // A base is kept only when its switch event was found: type 8 keeps bas_prev,
                    // 9 keeps bas_ipma and 10 keeps bas_irrf. Without it, the deduction is
                    // computed on zero.
                    if (!temVt)
                        bas_prev = 0;
                    if (!temEnf)
                        bas_ipma = 0;
                    if (!temPln)
                        bas_irrf = 0;

                    // The proportion by hours applies only when HRCONCMARG is "1" and HORA_CONCUR
                    // is positive and differs from the contracted hours. Example: earnings of
                    // 3000,00 over 40 hours with 20 contest hours become 3000 / 40 * 20 = 1500,00.
                    if (horasConc > 0 && horasCarg > 0)
                        if (!(horasCarg == horasConc))
                        {
                            // The note is written before scaling, so it shows the original
                            // figures. Only the earnings are rounded to 2 decimals; the bases keep
                            // full precision.
                            tblLinha["OBSERVACAO"] = "Margem total (" + totRendimentos.ToString() + ")/Qtde de Horas(" + horasCarg.ToString() + ")*Horas Concurso(" + horasConc.ToString() + ")";
                            totRendimentos = totRendimentos / horasCarg * horasConc;
                            totRendimentos = Math.Round(totRendimentos, 2);
                            // Zero bases stay zero; a positive base is scaled by the same factor
                            // as the earnings, horasConc / horasCarg, but is not rounded.
                            if (bas_prev > 0)
                                bas_prev = bas_prev / horasCarg * horasConc;
                            if (bas_ipma > 0)
                                bas_ipma = bas_ipma / horasCarg * horasConc;
                            if (bas_irrf > 0)
                                bas_irrf = bas_irrf / horasCarg * horasConc;
                        }

                    // From here on values live in the row as "n" strings, and later steps parse
                    // them back with StrToCurrDef, so IRRF and the net base work from the
                    // 2-decimal figures.
                    tblLinha["BASE_BRUTA"] = totRendimentos.ToString("n");

                    // Code 999 builds an Evento only to reach the tax helpers with the vínculo's
                    // fixed-event context.
                    evto = new classes.Evento(FCompet, 999, evtFixo);

                    // IPM on bas_ipma takes precedence when type 9 was found; otherwise INSS is
                    // computed on bas_prev. Both results go to INSS_BASE.
                    if (temEnf)
                        tblLinha["INSS_BASE"] = evto.calcIPM(bas_ipma).ToString("n");
                    else
                        tblLinha["INSS_BASE"] = evto.calcINSS(bas_prev).ToString("n");

                    // Dependente is used only to count the servant's IRRF dependants for FCompet,
                    // looked up by the servant code of this vínculo's first row.
                    depend = new Dependente();
                    valor = 0;
                    // IRRF is computed on bas_irrf, deducting the just-formatted INSS plus
                    // margTrabs and using the servant's IRRF dependants for the month. The out
                    // value is not used.
                    tblLinha["IRRF_BASE"] = evto.calcIRRF(bas_irrf, tblLinha["INSS_BASE"].ToString().StrToCurrDef(0) + margTrabs, depend.getQtDep(null, this.FCompet, nLinha["CODIG_SERVI"].ToString().StrToInt()).DepIRRF, out valor).ToString("n");
                    tblLinha["PENSAO_BASE"] = margTrabs.ToString("n");
                    // Net base = gross - social security - IRRF - margTrabs. Example: 3000,00 -
                    // 300,00 - 150,00 - 0 = 2550,00. At 35% this gives 892,50; minus margEmpre
                    // 100,00, VALOR_MARGEM is 792,50. With 200,00 of other discounts,
                    // MARGEM_DISPON is 592,50.
                    tblLinha["BASE_LIQUI"] = (tblLinha["BASE_BRUTA"].ToString().StrToCurrDef(0) - tblLinha["INSS_BASE"].ToString().StrToCurrDef(0)
                                                 - tblLinha["IRRF_BASE"].ToString().StrToCurrDef(0) - margTrabs).ToString("n");
                    // Percentage as text, for example 35 gives "35%". It is written even when the
                    // net base is not positive and the margin is left empty.
                    tblLinha["PERCE_MARGEM"] = percMargem.ToString() + "%";
                    // When the net base is zero or negative, VALOR_MARGEM and MARGEM_CT are not
                    // filled in this step.
                    if (tblLinha["BASE_LIQUI"].ToString().StrToCurrDef(0) > 0)
                    {
                        // Can go negative when margEmpre exceeds the percentage share: a net base
                        // of 1000,00 at 30% gives 300,00, and with margEmpre 350,00 the margin is
                        // -50,00.
                        tblLinha["VALOR_MARGEM"] = (tblLinha["BASE_LIQUI"].ToString().StrToCurrDef(0) * percMargem / 100 - margEmpre).ToString("n");
                        // Card margin on the same net base, without the margEmpre deduction:
                        // 2550,00 at 5% gives 127,50.
                        if (vlrPercMrgLiqCfg2 > 0)
                            tblLinha["MARGEM_CT"] = (tblLinha["BASE_LIQUI"].ToString().StrToCurrDef(0) * vlrPercMrgLiqCfg2 / 100).ToString("n");
                        else
                            tblLinha["MARGEM_CT"] = "Indisponível";
                    }

                    // A fixed net margin configured for the vínculo (MargLiq > 0) replaces the
                    // computed VALOR_MARGEM and hides the computed bases as "...". It also sets
                    // margemSetor, so the row shows even when its sector is not enabled.
                    if (servVinc.SvExtra != null)
                        if (servVinc.SvExtra.MargLiq.Value.ToString().StrToCurrDef(0) > 0)
                        {
                            margemSetor = true;
                            tblLinha["BASE_BRUTA"] = "...";
                            tblLinha["INSS_BASE"] = "...";
                            tblLinha["IRRF_BASE"] = "...";
                            tblLinha["PENSAO_BASE"] = "...";
                            tblLinha["BASE_LIQUI"] = "...";
                            tblLinha["PERCE_MARGEM"] = "...";
                            // The configured value is parsed and reformatted with "n", so it
                            // displays like the computed margins and parses back the same way.
                            tblLinha["VALOR_MARGEM"] = servVinc.SvExtra.MargLiq.Value.ToString().StrToCurrDef(0).ToString("n");
                        }

                    // An empty CPF stays empty; others are formatted for display, and exporters
                    // strip them back to digits with soNumero.
                    if (!tblLinha["CPF_SERVI"].ToString().Equals(""))
                        tblLinha["CPF_SERVI"] = Funcao.FmtCNPJ_CPF(tblLinha["CPF_SERVI"].ToString());

                    // Written for every vínculo, even when the net base was not positive and
                    // VALOR_MARGEM stayed empty.
                    tblLinha["VALOR_UTILIZ"] = totDescontos.ToString("n");
                    evto = null;
                    depend = null;
                    evtFixo = null;
                    // MARGEM_DISPON is computed after the fixed-margin override, so it is the
                    // configured or computed margin minus the discounts summed as used.
                    tblLinha["MARGEM_DISPON"] = (tblLinha["VALOR_MARGEM"].ToString().StrToCurr() - totDescontos).ToString("n");
                    // Margins stay visible only when the sector has MARGE_SETOR '1', forcaMargem
                    // was passed, or a fixed margin was applied. Otherwise the margin columns
                    // become "Indisponível" and PERCE_MARGEM becomes "0%".
                    if (!nLinha["MARGE_SETOR"].ToString().Equals("1") && !margemSetor)
                    {
                        tblLinha["PERCE_MARGEM"] = "0%";
                        tblLinha["MARGEM_CT"] = "Indisponível";
                        tblLinha["VALOR_MARGEM"] = "Indisponível";
                        tblLinha["VALOR_UTILIZ"] = "Indisponível";
                        tblLinha["MARGEM_DISPON"] = "Indisponível";
                    }

                    // Added before the queueing test, which reads this row's VALOR_MARGEM after
                    // any fixed-margin override or "Indisponível" mark.
                    tblRetorn.Rows.Add(tblLinha);

                    // A vínculo is queued for the second pass only when all of these hold: mode
                    // "2", first pass (prmtblFixo null), not the one principal CNPJ tested here,
                    // no row of linked type 26 met so far, and VALOR_MARGEM parses to zero.
                    if (FTpAbert.Equals("2") && !verific26)
                        if (!Empresa.CnpjPrinc.Equals("22980999000115"))
                            if (tblLinha["VALOR_MARGEM"].ToString().StrToCurr() == 0 && prmtblFixo == null)
                            {
                                // Created on the first queued vínculo; MATRICULA is the column the
                                // second pass looks up in prmtblFixo.
                                if (tblTemp == null)
                                {
                                    tblTemp = new DataTable();
                                    tblTemp.Columns.Add("MATRICULA");
                                }
                                tblTemp.Rows.Add(new Object[] { nLinha["CODIG_VINCU"].ToString() });
                            }

                    // Marking happens after the row is complete, so the remaining rows of this
                    // vínculo fail the IndexOf test above and are skipped.
                    strVincProc += nLinha["CODIG_VINCU"].ToString() + "|";
                }
            }
            // Released before the possible recursive call, which runs its own queries and builds
            // its own data set.
            objDS.Dispose();
            objDS = null;
            // A cancelled run returns an empty table.
            if (cancParada)
                tblRetorn.Rows.Clear();
            // Closed before the possible second pass, which opens and closes its own indicator
            // when comAguarde is set.
            if (comAguarde)
                utils.finalParada();
            // When any vínculo was queued, the whole first result is discarded and replaced by a
            // second pass over the fixed events restricted by tblTemp. That call receives the
            // percentage already resolved from configuration. It also passes a non-null
            // prmtblFixo, so the queueing test fails inside it and the recursion stops at one
            // level.
            if (tblTemp != null)
            {
                tblRetorn.Dispose();
                // forcEvFxInat false makes no difference here: a non-null tblTemp already selects
                // fixed-event mode, and the second-pass branch does not read that flag.
                tblRetorn = getTblMargem(comAguarde, percMargem, forcaMargem, tblTemp, false);
            }
            // Either the first result or, when vínculos were queued, the second-pass table in its
            // place.
            return tblRetorn;
        }

        /// <summary>
        /// FCompet is taken from the field only while it is empty. Once set, later calculations
        /// keep using that month.
        /// </summary>
        private void btnEfetCalc_Click(object sender, EventArgs e)
        {
            // Because FCompet is fixed here, edits to the field after the first calculation reach
            // file names and export fields but not the queries.
            if (FCompet.Equals(""))
                FCompet = edtCompet.Text;
            // Mode "3" asks for a filter before each calculation. FTaFiltrado is set when the
            // filter returns a where clause, and that blocks the export that lists employees
            // missing from the grid.
            if (FTpAbert.Equals("3"))
            {
                // Cleared first, so a filter that returns an empty where clause leaves the result
                // treated as complete.
                FTaFiltrado = false;
                // Created once and reused, so the dialog starts from the previous filter on each
                // calculation.
                if (FAuxFiltAvanc == null)
                    FAuxFiltAvanc = new auxFiltAvanc();
                var frmAva = new frmFilAvancado(FAuxFiltAvanc, "2", null, false);
                frmAva.ChBxApenAtiv.Visible = false;
                frmAva.tabControl1.TabPages.Remove(frmAva.tabAfast);
                // The absence tab is removed and WherItem is preset before the dialog is shown.
                // Whatever WherItem holds after OK becomes the item filter.
                frmAva.WherItem = "SEM_ITEM_WHERE";

                if (frmAva.ShowDialog() == DialogResult.OK)
                {
                    // A blank SqlWher, after trimming spaces, counts as no filter for the export
                    // restriction.
                    FTaFiltrado = !FAuxFiltAvanc.SqlWher.Trim().Equals("");
                    FWhereComp = FAuxFiltAvanc.SqlWher.Trim();
                    FWhereItem = frmAva.WherItem;
                }
                frmAva.Dispose();
            }
            // First pass: configured percentage, sector rule applied, no fixed-event table.
            DataTable objDS = getTblMargem(true, 0, false, null, false);

            // The header and alignment settings below rely on the column names created in
            // getTblMargem.
            btnExpExcel.Enabled = objDS.Rows.Count > 0;
            // Binding first creates the grid columns from the table; the header and width settings
            // below need them to exist.
            listDetalhes.DataSource = objDS;
            listDetalhes.Columns["CODIG_VINCU"].HeaderText = "Matrícula";
            listDetalhes.Columns["NOMES_SERVI"].HeaderText = "Nome do colaborador";
            listDetalhes.Columns["NOMES_SERVI"].Width = 360;
            listDetalhes.Columns["CPF_SERVI"].HeaderText = "CPF";
            listDetalhes.Columns["BASE_BRUTA"].HeaderText = "Base bruta";
            listDetalhes.Columns["BASE_BRUTA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listDetalhes.Columns["INSS_BASE"].HeaderText = "Previdência";
            listDetalhes.Columns["INSS_BASE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listDetalhes.Columns["IRRF_BASE"].HeaderText = "IRRF";
            listDetalhes.Columns["IRRF_BASE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listDetalhes.Columns["PENSAO_BASE"].HeaderText = "P.Alimentícia";
            listDetalhes.Columns["PENSAO_BASE"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listDetalhes.Columns["BASE_LIQUI"].HeaderText = "Base líquida";
            listDetalhes.Columns["BASE_LIQUI"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Narrow and centred, since the cell holds only a short text such as "35%" or "0%".
            listDetalhes.Columns["PERCE_MARGEM"].Width = 45;
            listDetalhes.Columns["PERCE_MARGEM"].HeaderText = "Perc.";
            listDetalhes.Columns["PERCE_MARGEM"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            listDetalhes.Columns["VALOR_MARGEM"].HeaderText = "Margem calculada";
            listDetalhes.Columns["VALOR_MARGEM"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listDetalhes.Columns["VALOR_UTILIZ"].HeaderText = "Margem utilizada";
            listDetalhes.Columns["VALOR_UTILIZ"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listDetalhes.Columns["MARGEM_DISPON"].HeaderText = "Margem disponível";
            listDetalhes.Columns["MARGEM_DISPON"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // DataTable.Dispose doesn't clear the rows, so the bound grid keeps showing them, and
            // the exporters read them back from the grid.
            objDS.Dispose();
        }

        private void frmMargem_Shown(object sender, EventArgs e)
        {
            // The upload button exists only in mode "1".
            btnOk.Visible = FTpAbert.Equals("1");
            // When opened with a month, the result is treated as filtered and calculated at once.
            if (!FCompet.Equals(""))
            {
                // With a given month the result counts as restricted, which blocks
                // gerMargemConsignet. In mode "3" btnEfetCalc_Click resets this before asking for
                // its filter.
                FTaFiltrado = true;
                // The field shows the given month; the handler keeps FCompet because it is already
                // set.
                edtCompet.Text = FCompet;
                // Called directly with nulls; the handler reads neither sender nor e.
                btnEfetCalc_Click(null, null);
            }
            else
            {
                // Without a given month the filter state is created here, so a mode "3"
                // calculation starts from an empty filter.
                FAuxFiltAvanc = new auxFiltAvanc();
                string SQLString;
                // Without a month, the field is prefilled with the latest regular payroll date in
                // "MM/yyyy", matching the "99/9999" mask.
                SQLString = "select max(DATA_FOLHA) from FOLHA where TIPO_FOLHA = '1' and SUBTP_FOLHA = '1'";
                // max over all regular payrolls. With none, the single row holds a null, which
                // reads as an empty string and is skipped below, leaving the field blank.
                DataSet objDS = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);
                if (objDS.Tables[0].Rows.Count > 0)
                    if (!objDS.Tables[0].Rows[0][0].ToString().Trim().Equals(""))
                        edtCompet.Text = objDS.Tables[0].Rows[0][0].ToString().StrToDate().ToString("MM/yyyy");
                objDS.Dispose();
                objDS = null;
            }
        }

        /// <summary>
        /// Uploads the grid as shown. Margin and used values are the grid's strings, including
        /// "Indisponível" or "..."; only the CPF is passed through soNumero.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Wait indicator while the grid is copied; it is closed before the file is prepared
            // and sent.
            utils.inicParada("Aguarde, montando a tabela...");
            // Reads the grid's current contents, not a fresh calculation, so the upload matches
            // what was last calculated.
            var tblMargOrig = utils.getTblDGV(listDetalhes);
            // Five text columns. MARGEM and UTILIZ receive the grid strings unchanged, for example
            // "1.234,56", "Indisponível" or "...".
            var tblMargPreen = new DataTable();
            tblMargPreen.Columns.Add("MATRICULA");
            tblMargPreen.Columns.Add("CPF");
            tblMargPreen.Columns.Add("NOME");
            tblMargPreen.Columns.Add("MARGEM");
            tblMargPreen.Columns.Add("UTILIZ");
            foreach (DataRow nRow in tblMargOrig.Rows)
            {
                // The result of cancParada is not checked here, so the copy runs through every
                // grid row.
                utils.cancParada(tblMargOrig.Rows.Count, false);
                tblMargPreen.Rows.Add(new object[] { nRow["CODIG_VINCU"].ToString(), nRow["CPF_SERVI"].ToString().soNumero(), nRow["NOMES_SERVI"].ToString(), nRow["VALOR_MARGEM"].ToString(), 
                                                   nRow["VALOR_UTILIZ"].ToString() });
            }
            utils.finalParada();

            // Month digits, "MMyyyy", from the field text; used both for the local temp folder and
            // for the remote folder.
            var nCompet = edtCompet.Text.soNumero();
            // Local folder for this month, created when missing before margem.mdb is placed in it.
            var AcPath = frmFolha.getPathTemp(nCompet);
            if (!Directory.Exists(AcPath))
                Directory.CreateDirectory(AcPath);
            AcPath += "\\margem.mdb";
            // When getAccessVazio returns false, nothing is written or sent.
            if (!DadFixoCedC.getAccessVazio(AcPath, true))
                return;
            // Writes tblMargPreen into the prepared file under the table name "MENSAL".
            utils.setTblAcess(AcPath, tblMargPreen, "MENSAL");
            tblMargPreen.Dispose();
            tblMargOrig.Dispose();

            var envOk = false;
            var folwRet = "";
            // Remote folder "yyyy\MM" from the "MMyyyy" digits: "03/2024" gives "032024", then
            // "2024\03".
            var PasNuv = nCompet.Substring(2, 4) + "\\" + nCompet.Substring(0, 2);
            var folWeb = new auxFolWeb();
            folWeb.FComMsg = true;
            var seekSCP = 0;
            // Sends the local margem.mdb, under the same name, into the PasNuv folder.
            envOk = folWeb.envArqByte(AcPath, "margem.mdb", PasNuv, true, ref folwRet, ref seekSCP);
            if (envOk)
            {
                // Cleared so the removal's message is not mixed with anything left by the upload.
                folwRet = "";
                // After a successful upload, the remote margem_mdb.xml in the same folder is
                // removed. A failure there is shown to the user.
                if (!folWeb.remArqWeb(new string[] { PasNuv + "\\margem_mdb.xml" }, ref folwRet, false))
                {
                    envOk = false;
                    Funcao.msgErroSimpl(folwRet);
                }
            }

            folWeb = null;
        }

        /// <summary>
        /// Mirrors the principal institution and the conveniados of TIPO_CONVE '1' into the remote
        /// RPMConsig.mdb under the CNPJ folder. A missing record is inserted, a different
        /// description is updated, and an equal one is left alone. A remote result with no tables
        /// counts as empty and leads to inserts.
        /// </summary>
        public static void sincrConven()
        {
            // Path of the remote file under the principal CNPJ's folder; every remote read and
            // write below uses it with the server URL for that CNPJ.
            var consPath = Empresa.CnpjPrinc + "\\RPMConsig.mdb";
            var SQLString = "select * from INSTITUICOES";
            // Remote institutions. A null result writes nothing below; a result with no tables
            // leads to the insert.
            var tblRemota = auxFolWeb.getDSAcess("Aguarde, sincronizando  a instituição", consPath, SQLString, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            var objDS = infoBD.ObjConexao.getDataSet("select CNPJ_INSTI, NOMES_INSTI from INSTITUICAO where CODIG_INSTI = 1", ref infoBD.Conn);
            // Quotes are doubled because names go into SQL literals. The comparison below uses the
            // raw name.
            var nomeEmpr = (Empresa.Nome ?? "").Replace("'", "''");

            SQLString = "";
            if (tblRemota != null)
                if (tblRemota.Tables.Count > 0)
                {
                    // Matched by CNPJ_INSTI against the principal CNPJ; the description is then
                    // compared with the raw company name.
                    var findInsti = utils.getLinhaTBL(tblRemota.Tables[0], "CNPJ_INSTI", Empresa.CnpjPrinc);
                    if (findInsti == null)
                        SQLString = "insert into INSTITUICOES (CNPJ_INSTI, DESCR_INSTI) values ('" + Empresa.CnpjPrinc + "', '" + nomeEmpr + "')";
                    else if (!findInsti["DESCR_INSTI"].ToString().Equals(Empresa.Nome))
                        SQLString = "update INSTITUICOES set DESCR_INSTI = '" + nomeEmpr + "' where CNPJ_INSTI = '" + Empresa.CnpjPrinc + "'";
                }
                else
                    SQLString = "insert into INSTITUICOES (CNPJ_INSTI, DESCR_INSTI) values ('" + Empresa.CnpjPrinc + "', '" + nomeEmpr + "')";
            // At most one statement per record; an empty SQLString means the remote record already
            // matches.
            if (!SQLString.Equals(""))
                auxFolWeb.execSQL(consPath, SQLString, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));

            if (tblRemota != null)
                tblRemota.Dispose();
            objDS.Dispose();

            // Second stage, with the same insert, update or leave pattern, for the conveniados.
            SQLString = "select * from CONVENIADO";
            tblRemota = auxFolWeb.getDSAcess("Aguarde, sincronizando  os conveniados", consPath, SQLString, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            // Local conveniados of TIPO_CONVE '1' only. Other types are neither inserted nor
            // updated remotely, and remote records absent locally are not deleted.
            objDS = infoBD.ObjConexao.getDataSet("select CODIG_CONVE, DESCR_CONVE from CONVENIADO where TIPO_CONVE = '1'", ref infoBD.Conn);
            foreach (DataRow nRow in objDS.Tables[0].Rows)
            {
                // Escaped copies go into the SQL literals; the lookup and the comparison use the
                // raw values.
                var codConve = nRow["CODIG_CONVE"].ToString().Replace("'", "''");
                var descConve = nRow["DESCR_CONVE"].ToString().Replace("'", "''");
                // Reset for each conveniado, so a statement built for one is never executed for
                // the next.
                SQLString = "";
                if (tblRemota != null)
                    if (tblRemota.Tables.Count > 0)
                    {
                        var findInsti = utils.getLinhaTBL(tblRemota.Tables[0], "CODIG_CONVE", nRow["CODIG_CONVE"].ToString());
                        if (findInsti == null)
                            SQLString = "insert into CONVENIADO (CODIG_CONVE, DESCR_CONVE) values ('" + codConve + "', '" + descConve + "')";
                        else if (!findInsti["DESCR_CONVE"].ToString().Equals(nRow["DESCR_CONVE"].ToString()))
                            SQLString = "update CONVENIADO set DESCR_CONVE = '" + descConve + "' where CODIG_CONVE = '" + codConve + "'";
                    }
                    else
                        SQLString = "insert into CONVENIADO (CODIG_CONVE, DESCR_CONVE) values ('" + codConve + "', '" + descConve + "')";
                if (!SQLString.Equals(""))
                    auxFolWeb.execSQL(consPath, SQLString, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
            }
            if (tblRemota != null)
                tblRemota.Dispose();
            objDS.Dispose();
        }

        private void frmMargem_KeyDown(object sender, KeyEventArgs e)
        {
            // F6 opens the financial view for the vínculo in the selected grid row, for the month
            // in the field.
            if (e.KeyData == Keys.F6)
            {
                // Nothing happens on an empty grid.
                if (listDetalhes.Rows.Count > 0)
                {
                    var Serv = new Servidor();
                    // The Servidor found by the row's vínculo code supplies the Matricula used as
                    // the ServiVincul key and the name shown in the financial view.
                    Serv = Serv.getServidor(listDetalhes.CurrentRow.Cells["CODIG_VINCU"].Value.ToString());
                    // chavNula guards against a code with no record, in which case nothing opens.
                    if (!Funcao.chavNula(Serv))
                    {
                        var Servi = new ServiVincul();
                        Servi.CodVincul.Value = Serv.Matricula.Value;
                        Servi.setVlrObjChave();
                        // The 2 and false are passed as given; the month comes from the field
                        // text, not from FCompet.
                        utils.exibFinanc(Servi, Serv.Nome.Value.ToString(), 2, edtCompet.Text, false);
                        Servi = null;
                    }
                    Serv = null;
                }
            }
        }

        private void frmMargem_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the filter state kept for the dialog between calculations.
            FAuxFiltAvanc = null;
        }

        /// <summary>
        /// Fixed-width remittance file: 0 header, 1 batch header, 2 details, 3 batch trailer, 9
        /// file trailer. In every record the field sizes add up to 150 characters; keep that sum
        /// when editing a record.
        /// </summary>
        private void gerMargemCEF(auxUnidGest auxUG, DataTable tblComDados)
        {
            // The dialog proposes a name made from the month digits; nothing is written when it is
            // cancelled.
            var saveCSV = new SaveFileDialog();
            saveCSV.FileName = "MargemConsigCEF_" + edtCompet.Text.soNumero() + ".rem";

            if (saveCSV.ShowDialog() == DialogResult.OK)
            {
                // Read once, before any line is written, so toggling the box during generation has
                // no effect.
                bool envZerad = chBxEnvZerad.Checked;

                utils.inicParada("Aguarde, gerando o arquivo...");

                // Encoding.ASCII writes each character outside ASCII, such as an accented letter
                // in a name, as '?'.
                var outFile = new StreamWriter(saveCSV.FileName, false, Encoding.ASCII);

                // One timestamp for the whole file, used only in the header record.
                var datHora = Funcoes.getDataHora();

                var instiMargem = new Instituicao();
                // Institution of the managing unit's CNPJ; it gives the name and CNPJ written in
                // the header, the batch header and the batch trailer.
                instiMargem = instiMargem.getInstit(auxUG.CNPJ);

                // The last character of the configured convenio is written separately as its check
                // digit: "123456" gives convenio "12345" and digit "6".
                var convenio = auxUG.CtaUG.Convenio.Value.ToString().Remove(auxUG.CtaUG.Convenio.Value.ToString().Length - 1);
                var digitConv = auxUG.CtaUG.Convenio.Value.ToString().Substring(auxUG.CtaUG.Convenio.Value.ToString().Length - 1);

                #region Header Cabeçalho de Convênio
                // Header record "0": 1 + 5 + 1 + 35 + 14 + 12 + 3 + 79 = 150 positions.
                var cpoLayout = new CposLayout[8];
                for (var k = 0; k < cpoLayout.Length; k++)
                    cpoLayout[k] = new CposLayout();
                cpoLayout[0].Descricao = "Código do Registro";
                cpoLayout[0].Tipo = 'N';
                cpoLayout[0].Tamanho = 1;
                cpoLayout[0].Valor = "0";
                cpoLayout[1].Descricao = "Código do Convenio";
                cpoLayout[1].Tipo = 'N';
                cpoLayout[1].Tamanho = 5;
                cpoLayout[1].Valor = convenio;
                cpoLayout[2].Descricao = "Digito do Convenio";
                cpoLayout[2].Tipo = 'N';
                cpoLayout[2].Tamanho = 1;
                cpoLayout[2].Valor = digitConv;
                cpoLayout[3].Descricao = "Nome do Convenente";
                cpoLayout[3].Tipo = 'A';
                cpoLayout[3].Tamanho = 35;
                cpoLayout[3].Valor = instiMargem.Nome.Value.ToString();
                cpoLayout[4].Descricao = "CNPJ do Convenente";
                cpoLayout[4].Tipo = 'N';
                cpoLayout[4].Tamanho = 14;
                cpoLayout[4].Valor = instiMargem.Cnpj.Value.ToString();
                cpoLayout[5].Descricao = "Data/Hora da Geração";
                cpoLayout[5].Tipo = 'N';
                cpoLayout[5].Tamanho = 12;
                // 12 digits: yyyyMMdd followed by HHmm.
                cpoLayout[5].Valor = datHora.ToString("yyyyMMdd") + datHora.ToString("HHmm");
                cpoLayout[6].Descricao = "Versão";
                cpoLayout[6].Tipo = 'N';
                cpoLayout[6].Tamanho = 3;
                cpoLayout[6].Valor = "080";
                cpoLayout[7].Descricao = "Reservado";
                cpoLayout[7].Tipo = 'A';
                cpoLayout[7].Tamanho = 79;
                cpoLayout[7].Valor = "";

                // getLinhLayout turns the field array into one line from each field's type, size
                // and value.
                outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                #endregion Header

                #region HeaderLote Cabeçalho de lote
                // Batch header "1": 1 + 5 + 1 + 14 + 129 = 150 positions.
                cpoLayout = new CposLayout[5];
                for (var k = 0; k < cpoLayout.Length; k++)
                    cpoLayout[k] = new CposLayout();
                cpoLayout[0].Descricao = "Código do Registro";
                cpoLayout[0].Tipo = 'N';
                cpoLayout[0].Tamanho = 1;
                cpoLayout[0].Valor = "1";
                cpoLayout[1].Descricao = "Código do Convenio";
                cpoLayout[1].Tipo = 'N';
                cpoLayout[1].Tamanho = 5;
                cpoLayout[1].Valor = convenio;
                cpoLayout[2].Descricao = "Digito do Convenio";
                cpoLayout[2].Tipo = 'N';
                cpoLayout[2].Tamanho = 1;
                cpoLayout[2].Valor = digitConv;
                cpoLayout[3].Descricao = "CNPJ do Convenente";
                cpoLayout[3].Tipo = 'N';
                cpoLayout[3].Tamanho = 14;
                cpoLayout[3].Valor = instiMargem.Cnpj.Value.ToString();
                cpoLayout[4].Descricao = "Reservado";
                cpoLayout[4].Tipo = 'A';
                cpoLayout[4].Tamanho = 129;
                cpoLayout[4].Valor = "";
                outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                #endregion

                // Counts written detail records; rows skipped by the zero test are not counted.
                int SeekReals = 0;
                double vlrMargem;
                // Rows are taken in grid order, one detail per written vínculo.
                foreach (DataRow nRow in tblComDados.Rows)
                {
                    utils.cancParada(tblComDados.Rows.Count, false);
                    // Grid amounts use '.' for thousands and ',' for decimals. Removing '.' before
                    // parsing turns "1.234,56" into "1234,56".
                    vlrMargem = nRow["MARGEM_DISPON"].ToString().Replace(".", "").StrToCurrDef(0);
                    // With chBxEnvZerad checked, which is the default, zero and negative margins
                    // are written too.
                    if (vlrMargem > 0 || envZerad)
                    {
                        #region Registro detalhe
                        // Detail record "2": 1 + 5 + 1 + 12 + 35 + 15 + 11 + 70 = 150 positions.
                        cpoLayout = new CposLayout[8];
                        for (var k = 0; k < cpoLayout.Length; k++)
                            cpoLayout[k] = new CposLayout();
                        cpoLayout[0].Descricao = "Código do Registro";
                        cpoLayout[0].Tipo = 'N';
                        cpoLayout[0].Tamanho = 1;
                        cpoLayout[0].Valor = "2";
                        cpoLayout[1].Descricao = "Código do Convenio";
                        cpoLayout[1].Tipo = 'N';
                        cpoLayout[1].Tamanho = 5;
                        cpoLayout[1].Valor = convenio;
                        cpoLayout[2].Descricao = "Digito do Convenio";
                        cpoLayout[2].Tipo = 'N';
                        cpoLayout[2].Tamanho = 1;
                        cpoLayout[2].Valor = digitConv;
                        cpoLayout[3].Descricao = "Matricula";
                        cpoLayout[3].Tipo = 'A';
                        cpoLayout[3].Tamanho = 12;
                        // Only the digits of the vínculo code, placed in an alphanumeric field of
                        // 12.
                        cpoLayout[3].Valor = nRow["CODIG_VINCU"].ToString().soNumero();
                        cpoLayout[4].Descricao = "Nome Empregado";
                        cpoLayout[4].Tipo = 'A';
                        cpoLayout[4].Tamanho = 35;
                        cpoLayout[4].Valor = nRow["NOMES_SERVI"].ToString();
                        cpoLayout[5].Descricao = "Valor Margem Consignável";
                        cpoLayout[5].Tipo = 'N';
                        cpoLayout[5].Tamanho = 15;
                        // "n" always gives two decimals, so they become the last two digits of the
                        // field.
                        cpoLayout[5].Valor = vlrMargem.ToString("n").soNumero();
                        cpoLayout[6].Descricao = "CPF do Empregado";
                        cpoLayout[6].Tipo = 'N';
                        cpoLayout[6].Tamanho = 11;
                        // CPF digits only; the grid holds it formatted with punctuation.
                        cpoLayout[6].Valor = nRow["CPF_SERVI"].ToString().soNumero();
                        cpoLayout[7].Descricao = "Reservado";
                        cpoLayout[7].Tipo = 'A';
                        cpoLayout[7].Tamanho = 70;
                        cpoLayout[7].Valor = "";

                        outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                        #endregion

                        // Counts only the detail records written, for the file trailer.
                        SeekReals = SeekReals + 1;
                    }
                }

                #region Trailler do Lote
                // Batch trailer "3": 1 + 5 + 1 + 14 + 7 + 122 = 150 positions.
                cpoLayout = new CposLayout[6];
                for (var k = 0; k < cpoLayout.Length; k++)
                    cpoLayout[k] = new CposLayout();
                cpoLayout[0].Descricao = "Código do Registro";
                cpoLayout[0].Tipo = 'N';
                cpoLayout[0].Tamanho = 1;
                cpoLayout[0].Valor = "3";
                cpoLayout[1].Descricao = "Código do Convenio";
                cpoLayout[1].Tipo = 'N';
                cpoLayout[1].Tamanho = 5;
                cpoLayout[1].Valor = convenio;
                cpoLayout[2].Descricao = "Digito do Convenio";
                cpoLayout[2].Tipo = 'N';
                cpoLayout[2].Tamanho = 1;
                cpoLayout[2].Valor = digitConv;
                cpoLayout[3].Descricao = "CNPJ do Estabelecimento";
                cpoLayout[3].Tipo = 'N';
                cpoLayout[3].Tamanho = 14;
                cpoLayout[3].Valor = instiMargem.Cnpj.Value.ToString();
                cpoLayout[4].Descricao = "Quantidade de Registros Gerados";
                cpoLayout[4].Tipo = 'N';
                cpoLayout[4].Tamanho = 7;
                cpoLayout[4].Valor = "1";
                cpoLayout[5].Descricao = "Reservado";
                cpoLayout[5].Tipo = 'A';
                cpoLayout[5].Tamanho = 122;
                cpoLayout[5].Valor = "";
                outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                #endregion

                #region Trailler de Arquivo
                // File trailer "9": 1 + 5 + 1 + 7 + 136 = 150 positions.
                cpoLayout = new CposLayout[5];
                for (var k = 0; k < cpoLayout.Length; k++)
                    cpoLayout[k] = new CposLayout();
                cpoLayout[0].Descricao = "Código do Registro";
                cpoLayout[0].Tipo = 'N';
                cpoLayout[0].Tamanho = 1;
                cpoLayout[0].Valor = "9";
                cpoLayout[1].Descricao = "Código do Convenio";
                cpoLayout[1].Tipo = 'N';
                cpoLayout[1].Tamanho = 5;
                cpoLayout[1].Valor = convenio;
                cpoLayout[2].Descricao = "Digito do Convenio";
                cpoLayout[2].Tipo = 'N';
                cpoLayout[2].Tamanho = 1;
                cpoLayout[2].Valor = digitConv;
                cpoLayout[3].Descricao = "Quantidade de Registros Gerados";
                cpoLayout[3].Tipo = 'N';
                cpoLayout[3].Tamanho = 7;
                // Count of detail lines written: for example 120 grid rows with 5 skipped give
                // "115".
                cpoLayout[3].Valor = SeekReals.ToString();
                cpoLayout[4].Descricao = "Reservado";
                cpoLayout[4].Tipo = 'A';
                cpoLayout[4].Tamanho = 136;
                cpoLayout[4].Valor = "";

                outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                #endregion

                // Closing flushes the writer; the file is complete only after this call.
                outFile.Close();
                outFile.Dispose();
                outFile = null;
                instiMargem = null;

                utils.finalParada();
            }
            saveCSV.Dispose();
        }

        /// <summary>
        /// Appends CSV rows in one of two passes. The normal pass takes margin rows whose vínculo
        /// exists in the register, with a positive margin unless igZerad. The ehOsdeFora pass takes
        /// register rows absent from the margins and writes them with zero margin and earnings,
        /// plus a situation taken from the absence record.
        /// </summary>
        private void gerLinhConsignet(ref DataTable tblCSV, DataTable tblComDados, DataTable tblCompar, bool igZerad, bool ehOsdeFora)
        {
            if (ehOsdeFora)
                utils.inicParada("Avaliando os servidores folha da folha...");
            else
                utils.inicParada("Aguarde, servidores na competência...");

            // Zeroed for each row; in the absence pass they stay zero and are written as "0.00".
            double vlrMargem, nDescont;
            DataRow compRow;
            bool montaLinha;

            // tblComDados is the grid in the normal pass and the register in the absence pass;
            // tblCompar is always the other one.
            foreach (DataRow nRowFolh in tblComDados.Rows)
            {
                utils.cancParada(tblComDados.Rows.Count, false);
                // The lookup by CODIG_VINCU in the other table decides both passes: found is
                // required in the normal pass, missing in the absence pass.
                compRow = utils.getLinhaTBL(tblCompar, "CODIG_VINCU", nRowFolh["CODIG_VINCU"].ToString());
                vlrMargem = 0;
                nDescont = 0;
                if (ehOsdeFora)
                    montaLinha = compRow == null;
                else
                {
                    // '.' is removed before parsing, as in the other exporters: "1.234,56" becomes
                    // 1234,56.
                    vlrMargem = nRowFolh["MARGEM_DISPON"].ToString().Replace(".", "").StrToCurrDef(0);
                    // With igZerad, zero and negative margins pass too, but a grid vínculo missing
                    // from the register is still dropped.
                    montaLinha = ((vlrMargem > 0) | igZerad) && compRow != null;
                }
                if (montaLinha)
                {
                    // In the absence pass the register row is both sources, so the register query
                    // must carry CODIG_VINCU, CPF_SERVI and NOMES_SERVI.
                    if (ehOsdeFora)
                        compRow = nRowFolh;
                    else
                    {
                        // Total discounts = gross - net base, plus used margin when positive:
                        // 3000,00 - 2550,00 + 200,00 = 650,00.
                        nDescont = nRowFolh["BASE_BRUTA"].ToString().StrToCurr() - nRowFolh["BASE_LIQUI"].ToString().StrToCurr();
                        if (nRowFolh["VALOR_UTILIZ"].ToString().StrToCurr() > 0)
                            nDescont += nRowFolh["VALOR_UTILIZ"].ToString().StrToCurr();
                    }

                    // Columns are filled by name, so the output order comes from tblCSV's column
                    // list, not from this sequence.
                    var nlMargem = tblCSV.NewRow();
                    // Every row carries the principal CNPJ, whichever managing unit the vínculo
                    // belongs to.
                    nlMargem["CNPJ_UG"] = Empresa.CnpjPrinc;
                    // "01/" + "03/2024" gives 1 March 2024, written as "202403".
                    nlMargem["Competencia"] = ("01/" + edtCompet.Text).StrToDate().ToString("yyyyMM");
                    // Vínculo, CPF and name come from the row being walked: the grid row in the
                    // normal pass, the register row in the absence pass.
                    nlMargem["Matricula"] = nRowFolh["CODIG_VINCU"].ToString();
                    nlMargem["CPF"] = nRowFolh["CPF_SERVI"].ToString().soNumero();

                    nlMargem["Nome"] = nRowFolh["NOMES_SERVI"].ToString();
                    // Birth and admission dates are parsed from the register value and written as
                    // "ddMMyyyy".
                    nlMargem["DataNascimento"] = compRow["DTNAS_SERVI"].ToString().StrToDate().ToString("ddMMyyyy");
                    nlMargem["DataAdmissao"] = compRow["DTADM_SERVI"].ToString().StrToDate().ToString("ddMMyyyy");
                    // The sector description fills FormaIngresso.
                    nlMargem["FormaIngresso"] = compRow["DESCR_SETOR"].ToString();
                    // Default situation, replaced below by "Demitido", or in the absence pass by
                    // an absence situation.
                    nlMargem["SitucaoFuncional"] = "Ativo";
                    // A dismissal date takes precedence over any absence situation.
                    if (!compRow["DTDEM_SERVI"].ToString().soNumero().Equals(""))
                    {
                        // soNumero turns an empty date into "", so only a dismissal date with
                        // digits switches the situation to "Demitido".
                        nlMargem["DataDesligamento"] = compRow["DTDEM_SERVI"].ToString().StrToDate().ToString("ddMMyyyy");
                        nlMargem["SitucaoFuncional"] = "Demitido";
                    }
                    else
                        if (ehOsdeFora)
                    {
                        // Every register vínculo missing from the grid starts as "Afastado";
                        // getSitVinc may refine it to a named absence.
                        nlMargem["SitucaoFuncional"] = "Afastado";
                        var tmpVinc = new ServiVincul();
                        tmpVinc.CodVincul.Value = nRowFolh["CODIG_VINCU"].ToString();
                        tmpVinc.setVlrObjChave();
                        var tmpAfst = new Afastamento(tmpVinc);
                        tmpAfst.CodVincul.Value = tmpVinc.CodVincul.Value.ToString();
                        // Situation of the vínculo for the month in the field; a value outside the
                        // list below keeps "Afastado".
                        var tmpSitVnc = tmpAfst.getSitVinc(this.edtCompet.Text, null);
                        if (tmpSitVnc.NoExerc == Tipos.SitFunc.stAposInval)
                            nlMargem["SitucaoFuncional"] = "Apos. Invalidez";
                        else if (tmpSitVnc.NoExerc == Tipos.SitFunc.stAtestMed)
                            nlMargem["SitucaoFuncional"] = "Afast. Atestado";
                        else if (tmpSitVnc.NoExerc == Tipos.SitFunc.stBenInss)
                            nlMargem["SitucaoFuncional"] = "Afast. INSS";
                        else if (tmpSitVnc.NoExerc == Tipos.SitFunc.stLicMat)
                            nlMargem["SitucaoFuncional"] = "Afast. Maternidade";
                        else if (tmpSitVnc.NoExerc == Tipos.SitFunc.stLicPat)
                            nlMargem["SitucaoFuncional"] = "Afast. Paternidade";
                        else if (tmpSitVnc.NoExerc == Tipos.SitFunc.stLicSemVenc)
                            nlMargem["SitucaoFuncional"] = "Licenca sem vencimento";
                        else if (tmpSitVnc.NoExerc == Tipos.SitFunc.stSuspPgto)
                            nlMargem["SitucaoFuncional"] = "Afast. Susp. pagamento";
                        tmpVinc = null;
                        tmpAfst = null;
                        tmpSitVnc = null;
                    }
                    // Position comes from CARGO through CODIG_CARGO, the function from the second
                    // CARGO join through FUNCA_SERVI.
                    nlMargem["CargoAdmissao"] = compRow["DESCR_CARGO"].ToString();

                    nlMargem["FuncaoEmExercicio"] = compRow["DESCR_FUNCAO"].ToString();
                    // Secretaria and section descriptions joined with " - ".
                    nlMargem["LotacaoTrabalho"] = compRow["DESCR_SECRE"].ToString() + " - " + compRow["DESCR_SECAO"].ToString();
                    nlMargem["BancoRecebimento"] = compRow["BANCO_SERVI"].ToString();
                    nlMargem["AgenciaRecebimento"] = compRow["AGENC_SERVI"].ToString();
                    nlMargem["ContaRecebimento"] = compRow["CONTA_SERVI"].ToString();
                    // Base salary is looked up only for vínculos without a dismissal date;
                    // dismissed ones get "0".
                    if (compRow["DTDEM_SERVI"].ToString().soNumero().Equals(""))
                    {
                        var nCargo = new Cargo();
                        var nSerVinc = new ServiVincul();
                        nSerVinc.CodVincul.Value = nRowFolh["CODIG_VINCU"].ToString();
                        nSerVinc.setVlrObjChave();
                        // Base salary for the first day of the month in the field, with '.' as the
                        // decimal mark: 2.500,00 becomes "2500.00".
                        nlMargem["SalarioBase"] = nCargo.getSalBasMens(nSerVinc, ("01/" + edtCompet.Text).StrToDate(), false, true).ToString("n").Replace(".", "").Replace(",", ".");
                        nCargo = null;
                        nSerVinc = null;
                    }
                    else
                        nlMargem["SalarioBase"] = "0";
                    // '.' is the decimal mark with no thousands separator: "1.234,56" becomes
                    // "1234,56" and then "1234.56".
                    nlMargem["MargemConsigado"] = vlrMargem.ToString("n").Replace(".", "").Replace(",", ".");
                    if (!ehOsdeFora)
                    {
                        // Both earnings columns take the same gross base.
                        nlMargem["TotalProventos"] = nRowFolh["BASE_BRUTA"].ToString().StrToCurr().ToString("n").Replace(".", "").Replace(",", ".");
                        nlMargem["TotalProventosBase"] = nRowFolh["BASE_BRUTA"].ToString().StrToCurr().ToString("n").Replace(".", "").Replace(",", ".");
                    }
                    else
                    {
                        nlMargem["TotalProventos"] = "0";
                        nlMargem["TotalProventosBase"] = "0";
                    }
                    // Both discount columns take the same nDescont.
                    nlMargem["TotalDescontos"] = nDescont.ToString("n").Replace(".", "").Replace(",", ".");
                    nlMargem["TotalDescontosBase"] = nDescont.ToString("n").Replace(".", "").Replace(",", ".");

                    // Rows accumulate in the caller's table across both passes.
                    tblCSV.Rows.Add(nlMargem);
                }
            }
            utils.finalParada();
        }

        private void gerMargemConsignet(DataTable tblComDados)
        {
            // Refused for filtered results. The absence pass lists every register vínculo missing
            // from the grid, so vínculos left out by the filter would be reported as absent.
            if (FTaFiltrado)
            {
                Funcao.msgErroSimpl("O arquivo consignet não pode ser gerado na consulta com filtro!");
                return;
            }
            // The proposed name carries the month digits with a .csv extension.
            var saveCSV = new SaveFileDialog();
            saveCSV.FileName = "Margem_" + this.edtCompet.Text.soNumero() + ".csv";

            if (saveCSV.ShowDialog() == DialogResult.OK)
            {
                // Passed as igZerad to the normal pass; the absence pass ignores it.
                bool envZerad = chBxEnvZerad.Checked;

                // Column names are the CSV header and must match the names gerLinhConsignet fills.
                var tblCSV = new DataTable();

                tblCSV.Columns.Add("CNPJ_UG");
                tblCSV.Columns.Add("Competencia");
                tblCSV.Columns.Add("Matricula");
                tblCSV.Columns.Add("CPF");
                tblCSV.Columns.Add("Nome");
                tblCSV.Columns.Add("DataNascimento");
                tblCSV.Columns.Add("DataAdmissao");
                tblCSV.Columns.Add("FormaIngresso");
                tblCSV.Columns.Add("SitucaoFuncional");
                tblCSV.Columns.Add("DataDesligamento");
                tblCSV.Columns.Add("CargoAdmissao");
                tblCSV.Columns.Add("FuncaoEmExercicio");
                tblCSV.Columns.Add("LotacaoTrabalho");
                tblCSV.Columns.Add("BancoRecebimento");
                tblCSV.Columns.Add("AgenciaRecebimento");
                tblCSV.Columns.Add("ContaRecebimento");
                tblCSV.Columns.Add("SalarioBase");
                tblCSV.Columns.Add("MargemConsigado");
                tblCSV.Columns.Add("TotalProventos");
                tblCSV.Columns.Add("TotalProventosBase");
                tblCSV.Columns.Add("TotalDescontos");
                tblCSV.Columns.Add("TotalDescontosBase");

                // Register read straight from SERVI_VINCU, not from the payroll, so it includes
                // vínculos with no payroll row in the month.
                var SQLString = "select SV.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, S.DTNAS_SERVI, ST.DESCR_SETOR, SV.DTADM_SERVI, SV.DTDEM_SERVI, CG.DESCR_CARGO, FC.DESCR_CARGO as DESCR_FUNCAO, SEC.DESCR_SECRE, SC.DESCR_SECAO, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI " +
                                "from SERVI_VINCU SV join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO ";
                // The register excludes vínculos starting with "REC" and keeps situation '2' only
                // when dismissed within the six months before the competence. For "03/2024" that
                // means dismissed on or after 01/09/2023.
                var wherSQLSel = "where SV.CODIG_VINCU not like 'REC%' and (SV.SITUA_SERVI <> '2' or SV.DTDEM_SERVI >= '" + (new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)).getFormDatSQL(("01/" + edtCompet.Text).StrToDate().AddMonths(-6)) + "')";
                SQLString = SQLString + wherSQLSel;
                // Grouped on every selected column, so each distinct combination appears once.
                SQLString = SQLString + " group by SV.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, S.DTNAS_SERVI, ST.DESCR_SETOR, SV.DTADM_SERVI, SV.DTDEM_SERVI, CG.DESCR_CARGO, FC.DESCR_CARGO, SEC.DESCR_SECRE, SC.DESCR_SECAO, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI";
                // The same table serves as the lookup in the normal pass and as the row source in
                // the absence pass.
                var objDSComp = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);

                // Margin rows are written first, then the absentees.
                gerLinhConsignet(ref tblCSV, tblComDados, objDSComp.Tables[0], envZerad, false);
                // Swapped arguments: the register is walked and each vínculo is looked up in the
                // grid.
                gerLinhConsignet(ref tblCSV, objDSComp.Tables[0], tblComDados, envZerad, true);
                // Written once, with ';' as separator, after both passes.
                Funcoes.setCsvTbl(tblCSV, saveCSV.FileName, ';' );

                tblCSV.Dispose();
            }
            saveCSV.Dispose();
        }

        /// <summary>
        /// tpArquiv "1" writes an eight-sheet workbook, "3" a fixed-width register text and "2" a
        /// fixed-width margin text. Any other value opens the save dialog with no preset name.
        /// </summary>
        private void gerMargemSCCConsig(DataTable tblComDados, string tpArquiv)
        {
            // One dialog for all three outputs; its proposed name and filter depend on tpArquiv.
            var saveXLS = new SaveFileDialog();
            // Read before the dialog opens, so the zero rule is fixed for the whole run.
            bool envZerad = chBxEnvZerad.Checked;
            if (tpArquiv.Equals("1"))
            {
                saveXLS.FileName = "Cadastro_" + edtCompet.Text.soNumero() + ".xls";
                saveXLS.Filter = "Arquivos XLS|*.xls";
            }
            else if (tpArquiv.Equals("2"))
            {
                saveXLS.FileName = "Margem_" + edtCompet.Text.soNumero() + ".txt";
                saveXLS.Filter = "Arquivos texto|*.txt";
            }
            else if (tpArquiv.Equals("3"))
            {
                saveXLS.FileName = "Cadastro_" + edtCompet.Text.soNumero() + ".txt";
                saveXLS.Filter = "Arquivos texto|*.txt";
            }
            // A cancelled dialog ends the method before any wait indicator or query.
            if (saveXLS.ShowDialog() != DialogResult.OK)
            {
                saveXLS.Dispose();
                return;
            }
            // Opened for every output. The table branch closes it after filling the tables, and
            // the margin branch closes it after writing.
            utils.inicParada("Aguarde, gerando o arquivo...");
            if (tpArquiv.Equals("1") || tpArquiv.Equals("3"))
            {
                // Register sheet: one row per grid vínculo found in the month's payroll. It also
                // feeds the register text.
                var tblServid = new DataTable();
                tblServid.Columns.Add("Código Secretaria");
                tblServid.Columns.Add("Matricula");
                tblServid.Columns.Add("CPF");
                tblServid.Columns.Add("Nome");
                tblServid.Columns.Add("Email");
                tblServid.Columns.Add("Endereço");
                tblServid.Columns.Add("Numero");
                tblServid.Columns.Add("Complemento");
                tblServid.Columns.Add("Bairro");
                tblServid.Columns.Add("Município");
                tblServid.Columns.Add("UF");
                tblServid.Columns.Add("CEP");
                tblServid.Columns.Add("Código Situação");
                tblServid.Columns.Add("Código Categoria");
                tblServid.Columns.Add("Código Lotação");
                tblServid.Columns.Add("Admissão");
                tblServid.Columns.Add("Afastamento");
                tblServid.Columns.Add("Código Banco");
                tblServid.Columns.Add("Código Agencia");
                tblServid.Columns.Add("Conta");
                tblServid.Columns.Add("Data Nascimento");
                tblServid.Columns.Add("Telefone");
                tblServid.Columns.Add("Celular");

                // Lookup sheets; COD_AUX repeats the code so each one can be found again and added
                // only once.
                var tblSecret = new DataTable();
                tblSecret.Columns.Add("COD_AUX");
                tblSecret.Columns.Add("Código Secretaria");
                tblSecret.Columns.Add("Sigla (Se houver)");
                tblSecret.Columns.Add("Nome da Secretaria");

                var tblLotaca = new DataTable();
                tblLotaca.Columns.Add("COD_AUX");
                tblLotaca.Columns.Add("Código Lotação");
                tblLotaca.Columns.Add("Nome da lotação");

                var tblCatego = new DataTable();
                tblCatego.Columns.Add("COD_AUX");
                tblCatego.Columns.Add("Código Categoria");
                tblCatego.Columns.Add("Nome da categoria");

                var tblSitFunc = new DataTable();
                tblSitFunc.Columns.Add("COD_AUX");
                tblSitFunc.Columns.Add("Código Situação");
                tblSitFunc.Columns.Add("Nome da Situação");

                // tblConsigs and tblConsTeles only carry headers and go out as empty sheets.
                var tblConsigs = new DataTable();

                // Headers of the consigned-contracts sheet, written as given.
                var carac = new string[] { "Data do contrato", "Rubrica ou nome do Banco", "Matricula do Servidor", "CPF", "Valor da Parcela",
                                            "Total de parcelas do contrrato", "Parcela Atual a ser debitada", "Contrato está ativo, quitado ou suspenso?",
                                            "Tipo Operação", "Data parcela atual" };

                foreach (string c in carac) tblConsigs.Columns.Add(c);

                // Financial sheet: one row per vínculo whose margin passes the zero test.
                var tblFiananc = new DataTable();
                tblFiananc.Columns.Add("CPF");
                tblFiananc.Columns.Add("MATRICULA");
                tblFiananc.Columns.Add("PRODUTO");
                tblFiananc.Columns.Add("VALOR DA MARGEM BRUTA");

                carac = new string[] { "Nome do contato", "Telefone", "E-mail", "Banco", "Rubrica/verba cadastrada na folha" };

                var tblConsTeles = new DataTable();
                foreach (string c in carac) tblConsTeles.Columns.Add(c);

                // Register of the month's regular payroll; unlike getTblMargem, FWhereComp is not
                // applied here.
                var SQLString = "select RF.CODIG_VINCU, S.DTNAS_SERVI, ST.CODIG_SETOR, ST.DESCR_SETOR, SV.DTADM_SERVI, " +
                                "SEC.CODIG_SECRE, SEC.DESCR_SECRE, SEC.SIGLA_SECRE, SC.CODIG_SECAO, SC.DESCR_SECAO, S.BANCO_SERVI, " +
                                "S.AGENC_SERVI, S.CONTA_SERVI, SV.SITUA_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, S.BAIRR_SERVI, S.CIDAD_SERVI, " +
                                "S.ESTAD_SERVI, S.CEP_SERVI, S.FONE_SERVI, S.EMAIL_SERVI " +
                                "from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join " +
                                "SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join " +
                                "CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join " +
                                "SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join " +
                                "SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join " +
                                "SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join " +
                                "FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";
                var wherSQLSel = "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + FCompet.soNumero() + "'";

                SQLString = SQLString + wherSQLSel;
                SQLString = SQLString + " group by RF.CODIG_VINCU, S.DTNAS_SERVI, ST.CODIG_SETOR, ST.DESCR_SETOR, SV.DTADM_SERVI, " +
                                "SEC.CODIG_SECRE, SEC.DESCR_SECRE, SEC.SIGLA_SECRE, SC.CODIG_SECAO, SC.DESCR_SECAO, S.BANCO_SERVI, " +
                                "S.AGENC_SERVI, S.CONTA_SERVI, SV.SITUA_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, S.BAIRR_SERVI, S.CIDAD_SERVI, " +
                                "S.ESTAD_SERVI, S.CEP_SERVI, S.FONE_SERVI, S.EMAIL_SERVI";
                var objDataset = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);
                DataRow servi;
                string nroEnd;
                double valor;
                // Walks the grid rows; each one is looked up by CODIG_VINCU in the register.
                foreach (DataRow l in tblComDados.Rows)
                {
                    utils.cancParada(tblComDados.Rows.Count, false);
                    servi = utils.getLinhaTBL(objDataset.Tables[0], "CODIG_VINCU", l["CODIG_VINCU"].ToString());
                    // This layout uses VALOR_MARGEM, the computed margin, not MARGEM_DISPON.
                    valor = l["VALOR_MARGEM"].ToString().Replace(".", "").StrToCurrDef(0);
                    // Grid vínculos with no row in the month's payroll register are left out of
                    // every sheet.
                    if (servi != null)
                    {
                        // "12" stays as it is; "0", "" or "12A" become "S/N".
                        nroEnd = servi["NRRES_SERVI"].ToString();
                        // A house number that is not a positive integer is written as "S/N".
                        if (nroEnd.StrToIntDef(0) <= 0)
                            nroEnd = "S/N";

                        var ndrow = tblServid.NewRow();
                        // Name, CPF and vínculo come from the grid; the other fields come from the
                        // register row.
                        ndrow["Código Secretaria"] = servi["CODIG_SECRE"].ToString();
                        ndrow["Matricula"] = l["CODIG_VINCU"].ToString();
                        ndrow["CPF"] = l["CPF_SERVI"].ToString();
                        ndrow["Nome"] = l["NOMES_SERVI"].ToString();
                        ndrow["Email"] = servi["EMAIL_SERVI"].ToString();
                        ndrow["Endereço"] = servi["LOGRA_SERVI"].ToString();
                        ndrow["Numero"] = nroEnd;
                        ndrow["Complemento"] = "";
                        ndrow["Bairro"] = servi["BAIRR_SERVI"].ToString();
                        ndrow["Município"] = servi["CIDAD_SERVI"].ToString();
                        ndrow["UF"] = servi["ESTAD_SERVI"].ToString();
                        ndrow["CEP"] = servi["CEP_SERVI"].ToString();
                        ndrow["Código Situação"] = servi["SITUA_SERVI"].ToString();
                        ndrow["Código Categoria"] = servi["CODIG_SETOR"].ToString();
                        ndrow["Código Lotação"] = servi["CODIG_SECAO"].ToString();
                        // Dates are parsed and stored as "dd/MM/yyyy"; the register text parses
                        // them again.
                        ndrow["Admissão"] = servi["DTADM_SERVI"].ToString().StrToDate().ToString("dd/MM/yyyy");
                        // Absence and mobile stay empty in the sheet; the register text writes "0"
                        // for absence.
                        ndrow["Afastamento"] = "";
                        ndrow["Código Banco"] = servi["BANCO_SERVI"].ToString();
                        ndrow["Código Agencia"] = servi["AGENC_SERVI"].ToString();
                        ndrow["Conta"] = servi["CONTA_SERVI"].ToString();
                        ndrow["Data Nascimento"] = servi["DTNAS_SERVI"].ToString().StrToDate().ToString("dd/MM/yyyy");
                        ndrow["Telefone"] = servi["FONE_SERVI"].ToString().fmtFone();
                        ndrow["Celular"] = "";
                        tblServid.Rows.Add(ndrow);

                        // COD_AUX keeps one row per code in the lookup sheets. It is removed
                        // before the workbook is written.
                        ndrow = utils.getLinhaTBL(tblSecret, "COD_AUX", servi["CODIG_SECRE"].ToString());
                        // The first vínculo with a given code adds its row; later ones find it and
                        // add nothing.
                        if (ndrow == null)
                        {
                            ndrow = tblSecret.NewRow();
                            ndrow["COD_AUX"] = servi["CODIG_SECRE"].ToString();
                            ndrow["Código Secretaria"] = servi["CODIG_SECRE"].ToString();
                            ndrow["Sigla (Se houver)"] = servi["SIGLA_SECRE"].ToString();
                            ndrow["Nome da Secretaria"] = servi["DESCR_SECRE"].ToString();
                            tblSecret.Rows.Add(ndrow);
                        }

                        ndrow = utils.getLinhaTBL(tblLotaca, "COD_AUX", servi["CODIG_SECAO"].ToString());
                        if (ndrow == null)
                        {
                            ndrow = tblLotaca.NewRow();
                            ndrow["COD_AUX"] = servi["CODIG_SECAO"].ToString();
                            ndrow["Código Lotação"] = servi["CODIG_SECAO"].ToString();
                            ndrow["Nome da lotação"] = servi["DESCR_SECAO"].ToString();
                            tblLotaca.Rows.Add(ndrow);
                        }

                        ndrow = utils.getLinhaTBL(tblCatego, "COD_AUX", servi["CODIG_SETOR"].ToString());
                        if (ndrow == null)
                        {
                            ndrow = tblCatego.NewRow();
                            ndrow["COD_AUX"] = servi["CODIG_SETOR"].ToString();
                            ndrow["Código Categoria"] = servi["CODIG_SETOR"].ToString();
                            ndrow["Nome da categoria"] = servi["DESCR_SETOR"].ToString();
                            tblCatego.Rows.Add(ndrow);
                        }

                        ndrow = utils.getLinhaTBL(tblSitFunc, "COD_AUX", servi["SITUA_SERVI"].ToString());
                        if (ndrow == null)
                        {
                            ndrow = tblSitFunc.NewRow();
                            ndrow["COD_AUX"] = servi["SITUA_SERVI"].ToString();
                            ndrow["Código Situação"] = servi["SITUA_SERVI"].ToString();
                            // Situation codes 1, 2 and 3 get names; any other code is "OUTROS".
                            if (servi["SITUA_SERVI"].ToString().Equals("1"))
                                ndrow["Nome da Situação"] = "ATIVO";
                            else if (servi["SITUA_SERVI"].ToString().Equals("2"))
                                ndrow["Nome da Situação"] = "EXONERADO";
                            else if (servi["SITUA_SERVI"].ToString().Equals("3"))
                                ndrow["Nome da Situação"] = "PENDENTE";
                            else
                                ndrow["Nome da Situação"] = "OUTROS";
                            tblSitFunc.Rows.Add(ndrow);
                        }

                        // A financial sheet row is written only for a positive margin, or for any
                        // margin when chBxEnvZerad is checked.
                        if ((valor > 0 || envZerad))
                        {
                            ndrow = tblFiananc.NewRow();
                            ndrow["CPF"] = l["CPF_SERVI"].ToString();
                            ndrow["MATRICULA"] = l["CODIG_VINCU"].ToString();
                            ndrow["PRODUTO"] = "Margem Empréstimo";
                            ndrow["VALOR DA MARGEM BRUTA"] = valor.ToString("n");
                            tblFiananc.Rows.Add(ndrow);
                        }
                    }
                }

                // Closes the indicator opened before the branch; the register text opens its own
                // next.
                utils.finalParada();

                // Only the workbook path opens the file afterwards.
                if (tpArquiv.Equals("1"))
                {
                    // COD_AUX is dropped only for the workbook; the register text doesn't use
                    // these tables.
                    tblSecret.Columns.Remove("COD_AUX");
                    tblLotaca.Columns.Remove("COD_AUX");
                    tblCatego.Columns.Remove("COD_AUX");
                    tblSitFunc.Columns.Remove("COD_AUX");

                    // Sheets are written in array order, each paired with the name at the same
                    // position.
                    ModelPers.getExcelTbl(new DataTable[] { tblServid, tblSecret, tblLotaca, tblCatego, tblSitFunc, tblConsigs, tblFiananc, tblConsTeles },
                                            new string[] { "1 - Servidores", "2 - Secretaria", "3 - Lotação", "4 - Categorias", "5 - Situação", "6 - Consignados", "7 - Financeiro", "8 - consignatárias" },
                                            saveXLS.FileName);
                    // The workbook is opened right after saving.
                    utils.abreArquiv(saveXLS.FileName);
                }
                else if (tpArquiv.Equals("3"))
                {
                    utils.inicParada("Aguarde, ajustando o arquivo TXT...");
                    // ASCII again, so characters outside ASCII are written as '?'.
                    var outFile = new StreamWriter(saveXLS.FileName, false, Encoding.ASCII);

                    DateTime datHora = Funcoes.getDataHora();

                    CposLayout[] cpoLayout;
                    // The sequence starts at 1 for the first detail and grows by one per detail
                    // line.
                    long SeekReals = 1;
                    // kTamLin is passed by ref and advanced by addLinhLayout as it fills the
                    // array.
                    int kTamLin = 0;
                    // Header: 1 + 8 + 20 = 29 positions.
                    cpoLayout = new CposLayout[3];
                    for (int k = 0; k < cpoLayout.Length; k++)
                        cpoLayout[k] = new CposLayout();
                    Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Tipo de Registro", 'N', 1, "1");
                    Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Data de Geração", 'N', 8, datHora.ToString("ddMMyyyy"));
                    Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Nome do Arquivo", 'A', 20, "CADSERVIDOR");

                    outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));

                    // One detail line per register sheet row, in the same order.
                    foreach (DataRow drv in tblServid.Rows)
                    {
                        utils.cancParada(tblServid.Rows.Count, false);
                        kTamLin = 0;
                        // Sized to the exact number of fields added below (25). kTamLin is reset
                        // so each line fills the array from the start.
                        cpoLayout = new CposLayout[25];
                        for (int k = 0; k < cpoLayout.Length; k++)
                            cpoLayout[k] = new CposLayout();
                        // Detail field sizes add up to 447, or 467 for the CNPJ tested below.
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Inicial", 'N', 1, "2");
                        // The sequence goes out in 9 positions; the first detail is "1".
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Sequencial", 'N', 9, SeekReals.ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Secretaria", 'N', 10, drv["Código Secretaria"].ToString());
                        // For this CNPJ the matrícula is alphanumeric in 15 positions and category
                        // and lotação take 10 positions each. Elsewhere the matrícula is 8 digits
                        // and they take 3 and 4.
                        if (Empresa.CnpjPrinc.Equals("05421300000168"))
                        {
                            Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Matrícula", 'A', 15, drv["Matricula"].ToString());
                        }
                        else
                        {
                            // Only digits go into the 8-digit field.
                            Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Matrícula", 'N', 8, drv["Matricula"].ToString().soNumero().Replace("-", ""));
                        }
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "CPF", 'N', 11, drv["CPF"].ToString().soNumero());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Nome", 'A', 60, drv["Nome"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Email", 'A', 50, drv["Email"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Logradouro", 'A', 50, drv["Endereço"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Numero", 'N', 10, drv["Numero"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Complemento", 'A', 20, drv["Complemento"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Bairro", 'A', 50, drv["Bairro"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Município", 'A', 50, drv["Município"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "UF", 'A', 2, drv["UF"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "CEP", 'N', 8, drv["CEP"].ToString().soNumero());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Situação", 'N', 3, drv["Código Situação"].ToString());
                        if (Empresa.CnpjPrinc.Equals("05421300000168"))
                        {
                            Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Categoria", 'N', 10, drv["Código Categoria"].ToString());
                            Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Lotação", 'N', 10, drv["Código Lotação"].ToString());
                        }
                        else
                        {
                            Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Categoria", 'N', 3, drv["Código Categoria"].ToString());
                            Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Lotação", 'N', 4, drv["Código Lotação"].ToString());
                        }
                        // Admission is read back from the sheet's "dd/MM/yyyy" text and rewritten
                        // as "ddMMyyyy".
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Admissão", 'N', 8, drv["Admissão"].ToString().StrToDate().ToString("ddMMyyyy"));
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Afastamento", 'N', 8, "0");
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Banco", 'N', 3, drv["Código Banco"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Código Agencia", 'N', 6, drv["Código Agencia"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Conta", 'N', 25, drv["Conta"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Data Nascimento", 'N', 8, drv["Data Nascimento"].ToString().StrToDate().ToString("ddMMyyyy"));
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Telefone", 'A', 20, drv["Telefone"].ToString());
                        Funcoes.addLinhLayout(ref cpoLayout, ref kTamLin, "Celular", 'A', 20, drv["Celular"].ToString());
                        outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                        SeekReals++;
                    }
                    outFile.Close();
                    outFile.Dispose();
                    utils.finalParada();
                }

                // Disposed for both table outputs.
                tblServid.Dispose();
                tblSecret.Dispose();
                tblLotaca.Dispose();
                tblCatego.Dispose();
                tblSitFunc.Dispose();
                tblConsigs.Dispose();
                tblFiananc.Dispose();
                tblConsTeles.Dispose();
            }
            else if (tpArquiv.Equals("2"))
            {
                // Margin text: a header plus one detail per written vínculo, with no trailer.
                var outFile = new StreamWriter(saveXLS.FileName, false, Encoding.ASCII);

                DateTime datHora = Funcoes.getDataHora();

                CposLayout[] cpoLayout;
                // Same sequence rule as the register text: the first detail is 1.
                long SeekReals = 1;
                cpoLayout = new CposLayout[3];
                for (int k = 0; k < cpoLayout.Length; k++)
                    cpoLayout[k] = new CposLayout();
                // Header: 1 + 8 + 20 = 29 positions, file name "FINANCEIRO".
                cpoLayout[0].Descricao = "Tipo de Registro";
                cpoLayout[0].Tipo = 'N';
                cpoLayout[0].Tamanho = 1;
                cpoLayout[0].Valor = "1";
                cpoLayout[1].Descricao = "Data de Geração";
                cpoLayout[1].Tipo = 'N';
                cpoLayout[1].Tamanho = 8;
                cpoLayout[1].Valor = datHora.ToString("ddMMyyyy");
                cpoLayout[2].Descricao = "Nome do Arquivo";
                cpoLayout[2].Tipo = 'A';
                cpoLayout[2].Tamanho = 20;
                cpoLayout[2].Valor = "FINANCEIRO";
                outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));

                double vlrMargem;
                foreach (DataRow drv in tblComDados.Rows)
                {
                    utils.cancParada(tblComDados.Rows.Count, false);
                    // The margin text also uses VALOR_MARGEM.
                    vlrMargem = drv["VALOR_MARGEM"].ToString().Replace(".", "").StrToCurrDef(0);
                    if (vlrMargem > 0 || envZerad)
                    {
                        // Detail: 1 + 9 + 6 + 11 + 8 + 1 + 4 + 15 = 55 positions, or 62 with the
                        // 15-position matrícula.
                        cpoLayout = new CposLayout[8];
                        for (int k = 0; k < cpoLayout.Length; k++)
                            cpoLayout[k] = new CposLayout();
                        cpoLayout[0].Descricao = "Inicial";
                        cpoLayout[0].Tipo = 'N';
                        cpoLayout[0].Tamanho = 1;
                        cpoLayout[0].Valor = "2";
                        cpoLayout[1].Descricao = "Sequencial";
                        cpoLayout[1].Tipo = 'N';
                        cpoLayout[1].Tamanho = 9;
                        cpoLayout[1].Valor = SeekReals.ToString();
                        cpoLayout[2].Descricao = "Competência";
                        cpoLayout[2].Tipo = 'N';
                        cpoLayout[2].Tamanho = 6;
                        // Competence as 6 digits, "MMyyyy".
                        cpoLayout[2].Valor = edtCompet.Text.soNumero();
                        cpoLayout[3].Descricao = "CPF";
                        cpoLayout[3].Tipo = 'N';
                        cpoLayout[3].Tamanho = 11;
                        cpoLayout[3].Valor = drv["CPF_SERVI"].ToString().soNumero();
                        if (Empresa.CnpjPrinc.Equals("05421300000168"))
                        {
                            cpoLayout[4].Descricao = "Matrícula";
                            cpoLayout[4].Tipo = 'A';
                            cpoLayout[4].Tamanho = 15;
                            cpoLayout[4].Valor = drv["CODIG_VINCU"].ToString();
                        }
                        else
                        {
                            cpoLayout[4].Descricao = "Matrícula";
                            cpoLayout[4].Tipo = 'N';
                            cpoLayout[4].Tamanho = 8;
                            cpoLayout[4].Valor = drv["CODIG_VINCU"].ToString().soNumero().Replace("-", "");
                        }
                        cpoLayout[5].Descricao = "Tipo Lançamento";
                        cpoLayout[5].Tipo = 'A';
                        cpoLayout[5].Tamanho = 1;
                        // Entry type "V" and code "1111" are the same on every line.
                        cpoLayout[5].Valor = "V";
                        cpoLayout[6].Descricao = "Código";
                        cpoLayout[6].Tipo = 'N';
                        cpoLayout[6].Tamanho = 4;
                        cpoLayout[6].Valor = "1111";
                        cpoLayout[7].Descricao = "Valor Margem";
                        cpoLayout[7].Tipo = 'N';
                        cpoLayout[7].Tamanho = 15;
                        // The two decimals become the last two digits: 892,50 gives "89250".
                        cpoLayout[7].Valor = vlrMargem.ToString("n").soNumero();

                        outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                        // Only written lines advance the sequence, so numbers have no gaps.
                        SeekReals++;
                    }
                }

                outFile.Close();
                outFile.Dispose();

                utils.finalParada();
            }

            saveXLS.Dispose();
        }

        /// <summary>
        /// Lets the user pick discount events of the month's regular payroll; linked types 6, 8, 9
        /// and 10 are not offered. Returns one row per payroll item of those events, with CNPJ and
        /// CPF formatted, or null when nothing is picked or the query returns nothing.
        /// </summary>
        private DataTable getTblCargInic(string selecExtras)
        {
            // Stays null unless the item query returns a data set.
            DataTable objDS = null;
            // Where clause shared by the event list and the item query: regular payroll of
            // FCompet, discount items only.
            var SQLString = "" + "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + FCompet.soNumero() + "' and IT.TIPO_EVENT = 'D'";
            var SQLSelec = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV ";
            // Event picker over the distinct discount events of the month, sorted by description.
            var frmFun = new global::Folha.forms.frmListEvent(SQLSelec + SQLString + " and TP.EVVIN_TIPEV <> '6' and TP.EVVIN_TIPEV <> '8' and TP.EVVIN_TIPEV <> '9' and TP.EVVIN_TIPEV <> '10' group by TP.CODIG_TIPEV, TP.DESCR_TIPEV order by TP.DESCR_TIPEV", "", false);
            // Comma-separated event codes, or empty when nothing is picked.
            var strEvts = frmFun.getEvtos();
            frmFun.Dispose();
            if (strEvts.Equals(""))
                return null;
            // Each code is trimmed and quote-escaped before it goes into the OR list.
            var rubrs = strEvts.Split(new Char[] { ',' });

            // Opens the group that the loop fills with one equality per code.
            SQLString = SQLString + " and (";
            foreach (string l in rubrs)
                SQLString = SQLString + " IT.CODIG_EVENT = '" + l.Trim().Replace("'", "''") + "' or";
            // Drops the trailing " or" (3 characters) and closes the parenthesis: "IT.CODIG_EVENT
            // = 'A' or" becomes "IT.CODIG_EVENT = 'A')".
            SQLString = SQLString.Remove(SQLString.Length - 3) + ")";

            // Opened after the picker, so a cancelled pick never shows the indicator.
            utils.inicParada("Aguarde, montando a planilha...");

            // Aliases set the sheet headers and the names gerPlaniCargaInic reads.
            SQLSelec = "select UG.CNPJ_UNGES as CNPJ_ORGAO, RF.CODIG_VINCU as MATRICULA, S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME, IT.CODIG_EVENT as VERBA_COD, " +
                    "TP.DESCR_TIPEV as VERBA_NOME, REFRF.REFER_EVENT as REFERENCIA, IT.VALOR_EVENT as VALOR";
            // selecExtras adds the columns the txt layout needs (EMPRE_SERVI, SECAO_SERVI).
            if (!selecExtras.Equals(""))
                SQLSelec = SQLSelec + ", " + selecExtras;

            // REFER_RESUMO is left-joined, so items without a reference still appear, with an
            // empty REFERENCIA.
            SQLSelec += " from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM left join REFER_RESUMO REFRF on RF.CODIG_RESUM = REFRF.CODIG_RESUM and IT.CODIG_EVENT = REFRF.CODIG_EVENT join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";
            // Sorted by managing-unit CNPJ, then by name.
            SQLString = SQLSelec + SQLString + " order by UG.CNPJ_UNGES, S.NOMES_SERVI";
            var objDS2 = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);
            if (objDS2 != null)
            {
                // CNPJ and CPF are rewritten in place with display formatting.
                foreach (DataRow l in objDS2.Tables[0].Rows)
                {
                    utils.cancParada(objDS2.Tables[0].Rows.Count, false);
                    l["CNPJ_ORGAO"] = Funcao.FmtCNPJ_CPF(l["CNPJ_ORGAO"].ToString());
                    l["CPF"] = Funcao.FmtCNPJ_CPF(l["CPF"].ToString());
                }
                // ToTable copies the rows, so the data set can be disposed right after.
                objDS = objDS2.Tables[0].DefaultView.ToTable();
                objDS2.Dispose();
                objDS2 = null;
            }

            utils.finalParada();

            return objDS;
        }

        /// <summary>
        /// txtConf is "start-end", 1-based and inclusive: "5-14" gives Inicio 4 and Tamanho 10.
        /// Without '-', the field gets size 0 and no value.
        /// </summary>
        private void montCpoLayout(ref CposLayout cpoLayout, string txtConf, string titulo, string texto, char tipo)
        {
            int t = txtConf.IndexOf("-");
            cpoLayout.Descricao = titulo;
            cpoLayout.Tipo = tipo;
            if (t >= 0)
            {
                cpoLayout.Inicio = Funcoes.StrToInt(txtConf.Substring(0, t)) - 1;
                cpoLayout.Tamanho = Funcoes.StrToInt(txtConf.Substring(t + 1)) - cpoLayout.Inicio;
                cpoLayout.Valor = texto;
            }
            else
            {
                // A field left at size 0 carries no value, so an unconfigured range adds nothing
                // to the line.
                cpoLayout.Tamanho = 0;
                cpoLayout.Valor = "";
            }
        }

        /// <summary>
        /// ehTxt writes a text file whose field positions come from the *_CARGA fields of the
        /// chosen Conveniado; otherwise the same rows go to an Excel sheet.
        /// </summary>
        private void gerPlaniCargaInic(bool ehTxt)
        {
            // The name ends in .txt or .xls depending on ehTxt.
            var saveXLS = new SaveFileDialog();
            saveXLS.FileName = "CargaInicial_" + this.edtCompet.Text.soNumero();
            if (ehTxt)
                saveXLS.FileName += ".txt";
            else
                saveXLS.FileName += ".xls";

            // Stays null in the Excel path; only the text path reads it.
            Conveniado conve = null;
            if (ehTxt)
            {
                conve = new Conveniado();
                // After Consultar, a null key ends the method without opening the save dialog.
                conve.Consultar("");
                if (!Funcao.chavNula(conve))
                {
                    string estruCarg = "";
                    // Concatenates the values of every field whose name ends in _CARGA, to test
                    // whether any range is configured.
                    foreach (SYRELINField itField in conve.Campos)
                        if (itField.NomField.EndsWith("_CARGA"))
                            estruCarg += itField.Value.ToString();
                    // All *_CARGA fields empty means no layout is configured, and the export
                    // stops.
                    if (estruCarg.Equals(""))
                    {
                        Funcao.msgErroSimpl("A configuração da carga txt desse conveniado é inválida!");
                        conve = null;
                        return;
                    }
                }
                else
                    return;
            }

            if (saveXLS.ShowDialog() == DialogResult.OK)
            {
                // The text output needs organ and section codes, so two extra columns are
                // requested.
                string SelecExtras = "";
                if (ehTxt)
                    SelecExtras = "RF.EMPRE_SERVI, RF.SECAO_SERVI";

                // Shows the event picker and runs the item query.
                DataTable objDS = getTblCargInic(SelecExtras);

                // With no events picked or no data, nothing is written.
                if (objDS == null)
                    return;
                // Reused below as the position of the reference separator.
                int SeekReals = 0;
                if (ehTxt)
                {
                    var tblEvtConsig = new DataTable();
                    // ConsignatariaDePara.csv in the application folder keeps the
                    // event-to-consignee codes between runs. New events are added with code "0",
                    // and the file is rewritten only when the user chooses to edit the codes.
                    var csvNomDePar = Application.StartupPath + "\\ConsignatariaDePara.csv";
                    // The saved mapping is loaded with ';' as separator; otherwise an empty
                    // three-column table starts it.
                    if (File.Exists(csvNomDePar))
                        tblEvtConsig = Funcoes.getTblCsv(csvNomDePar, ';');
                    else
                    {
                        tblEvtConsig.Columns.Add("COD_VERBA");
                        tblEvtConsig.Columns.Add("NOME_VERBA");
                        tblEvtConsig.Columns.Add("COD_CONSIG");
                    }

                    // Each event code in the data not yet mapped is added once, with consignee
                    // code "0".
                    foreach (DataRow nRow in objDS.Rows)
                        if (utils.getLinhaTBL(tblEvtConsig, "COD_VERBA", nRow["VERBA_COD"].ToString()) == null)
                            tblEvtConsig.Rows.Add(new object[] { nRow["VERBA_COD"].ToString(), nRow["VERBA_NOME"].ToString(), "0" });
                    // Shows the current mapping before asking whether to edit it.
                    frmCargo.exbRelFunc(tblEvtConsig, "Codigos da consignatarias");

                    var inPut = "";

                    if (MessageBox.Show("Deseja ajustar os codigos/exibição das consignatarias?", "Orion Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        foreach (DataRow nRow in tblEvtConsig.Rows)
                        {
                            // Asks one code per mapped event, with the current code as the default
                            // answer.
                            inPut = utils.inputQuery("Código da consignataria para o evento: " + nRow["NOME_VERBA"].ToString(), nRow["COD_CONSIG"].ToString());
                            // An empty answer keeps the current code.
                            if (!inPut.Equals(""))
                                nRow["COD_CONSIG"] = inPut;
                        }
                        // Saved only after editing, so events added with "0" are kept in the file
                        // only when the user edits.
                        Funcoes.setCsvTbl(tblEvtConsig, csvNomDePar, ';');
                    }

                    // Opened after the questions, so the prompts never run under the indicator.
                    utils.inicParada("Aguarde, gerando o txt...");
                    // ASCII, as in the other fixed-width files.
                    var outFile = new StreamWriter(saveXLS.FileName, false, Encoding.ASCII);

                    CposLayout[] cpoLayout;
                    string sqC;
                    string mes = "";
                    string ano = "";

                    // One line per payroll item, not per vínculo.
                    foreach (DataRow nRow in objDS.Rows)
                    {
                        utils.cancParada(objDS.Rows.Count, false);
                        mes = "";
                        ano = "";
                        // SeekReals holds the separator position in REFERENCIA, trying '/' first
                        // and then '-'. Only a separator after position 0 splits it: "3/12" sends
                        // "3" to PARCI_CARGA and "12" to PARCF_CARGA; otherwise both stay empty.
                        SeekReals = nRow["REFERENCIA"].ToString().IndexOf("/");
                        if (SeekReals < 0)
                            SeekReals = nRow["REFERENCIA"].ToString().IndexOf("-");
                        if (SeekReals > 0)
                        {
                            mes = nRow["REFERENCIA"].ToString().Substring(0, SeekReals);
                            ano = nRow["REFERENCIA"].ToString().Substring(SeekReals + 1);
                        }
                        // Consignee code from the mapping; an unmapped event writes "0".
                        var nItEv = utils.getLinhaTBL(tblEvtConsig, "COD_VERBA", nRow["VERBA_COD"].ToString());
                        if (nItEv != null)
                            sqC = nItEv["COD_CONSIG"].ToString();
                        else
                            sqC = "0";
                        // Eleven fields, each placed by its configured start-end range.
                        cpoLayout = new CposLayout[11];
                        for (int k = 0; k < cpoLayout.Length; k++)
                            cpoLayout[k] = new CposLayout();

                        // fieldByName reads each *_CARGA setting of the chosen conveniado as its
                        // "start-end" text.
                        montCpoLayout(ref cpoLayout[0], conve.fieldByName("MATRI_CARGA", false).Value.ToString(), "Matricula", nRow["MATRICULA"].ToString(), 'A');
                        montCpoLayout(ref cpoLayout[1], conve.fieldByName("CPF_CARGA", false).Value.ToString(), "CPF", nRow["CPF"].ToString().soNumero(), 'N');
                        montCpoLayout(ref cpoLayout[2], conve.fieldByName("NOME_CARGA", false).Value.ToString(), "Nome", nRow["NOME"].ToString(), 'A');
                        montCpoLayout(ref cpoLayout[3], conve.fieldByName("CDEVT_CARGA", false).Value.ToString(), "Cod Evento", nRow["VERBA_COD"].ToString(), 'N');
                        montCpoLayout(ref cpoLayout[4], conve.fieldByName("NMEVT_CARGA", false).Value.ToString(), "Cod da Consignataria", sqC, 'N');
                        // Amount as digits with two implied decimals: 1234,5 becomes "1.234,50"
                        // and then "123450".
                        montCpoLayout(ref cpoLayout[5], conve.fieldByName("VALOR_CARGA", false).Value.ToString(), "Valor Evento", nRow["VALOR"].ToString().StrToCurr().ToString("n").soNumero(), 'N');
                        montCpoLayout(ref cpoLayout[6], conve.fieldByName("UO_CARGA", false).Value.ToString(), "Un.Orcament", nRow["EMPRE_SERVI"].ToString(), 'N');
                        montCpoLayout(ref cpoLayout[7], conve.fieldByName("SECAO_CARGA", false).Value.ToString(), "Departamento", nRow["SECAO_SERVI"].ToString(), 'N');
                        montCpoLayout(ref cpoLayout[8], conve.fieldByName("PARCI_CARGA", false).Value.ToString(), "Parcela atual", mes, 'N');
                        montCpoLayout(ref cpoLayout[9], conve.fieldByName("PARCF_CARGA", false).Value.ToString(), "Parcela atual", ano, 'N');
                        montCpoLayout(ref cpoLayout[10], conve.fieldByName("FINAL_CARGA", false).Value.ToString(), "Final do arquivo", "", 'A');
                        outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                    }
                    outFile.Close();
                    outFile.Dispose();
                    outFile = null;
                    tblEvtConsig.Dispose();

                    utils.finalParada();
                    conve = null;
                }
                else
                {
                    // "|VALOR|" marks the amount column for getExcelTbl, as col1exc does in
                    // clicF6.
                    ModelPers.getExcelTbl(objDS, saveXLS.FileName, true, "|VALOR|", true);
                    utils.abreArquiv(saveXLS.FileName);
                }

                if (objDS != null)
                    objDS.Dispose();
            }
            saveXLS.Dispose();
        }

        /// <summary>
        /// One fixed-width line per written vínculo, with no header or trailer; the field sizes add
        /// up to 204 characters. The margin is MARGEM_DISPON, the second amount is INSS_BASE plus
        /// IRRF_BASE, and the last is MARGEM_CT.
        /// </summary>
        private void gerMargemSGConsig(DataTable tblComDados)
        {
            var saveXLS = new SaveFileDialog();
            saveXLS.FileName = "MargemSGConsig_" + this.edtCompet.Text.soNumero() + ".rem";

            if (saveXLS.ShowDialog() == DialogResult.OK)
            {
                bool envZerad = chBxEnvZerad.Checked;

                utils.inicParada("Aguarde, gerando o arquivo...");
                var outFile = new StreamWriter(saveXLS.FileName, false, Encoding.ASCII);

                // Institution of the principal CNPJ; its key fills the establishment field of each
                // line.
                var instiMargem = new Instituicao();
                instiMargem = instiMargem.getInstit(Empresa.CnpjPrinc);

                CposLayout[] cpoLayout;
                double vlrMargem;
                int SeekReals = 0;
                // Register of the month's regular payroll, one row per vínculo, for the fields not
                // held in the grid.
                var SQLString = "select RF.CODIG_VINCU, SV.DTADM_SERVI, RF.EMPRE_SERVI, RF.SETOR_SERVI, S.DTNAS_SERVI, S.IDENT_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI " +
                                "from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join " +
                                "SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join " +
                                "SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join " +
                                "SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join " +
                                "SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join " +
                                "FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                                "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + FCompet.soNumero() + "' " +
                    "group by RF.CODIG_VINCU, SV.DTADM_SERVI, RF.EMPRE_SERVI, RF.SETOR_SERVI, S.DTNAS_SERVI, S.IDENT_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI";
                var objDSFolha = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);

                // Here nRow is the register table, searched per grid row by CODIG_VINCU.
                var nRow = objDSFolha.Tables[0];
                DataRow nRowFOlh;
                double inssIRRF;
                // Birth and admission dates go out as "ddMMyyyy".
                var mascData = "ddMMyyyy";
                foreach (DataRow nRowi in tblComDados.Rows)
                {
                    utils.cancParada(tblComDados.Rows.Count, false);
                    // Same zero test as the other layouts, applied to MARGEM_DISPON.
                    vlrMargem = nRowi["MARGEM_DISPON"].ToString().Replace(".", "").StrToCurrDef(0);
                    if (vlrMargem > 0 || envZerad)
                    {
                        // Social security plus IRRF as parsed from the grid: 300,00 + 150,00 =
                        // 450,00, written as "45000".
                        inssIRRF = nRowi["INSS_BASE"].ToString().Replace(".", "").StrToCurrDef(0) + nRowi["IRRF_BASE"].ToString().Replace(".", "").StrToCurrDef(0);
                        nRowFOlh = utils.getLinhaTBL(nRow, "CODIG_VINCU", nRowi["CODIG_VINCU"].ToString());
                        cpoLayout = new CposLayout[17];
                        for (int k = 0; k < cpoLayout.Length; k++)
                            cpoLayout[k] = new CposLayout();
                        cpoLayout[0].Descricao = "Matricula";
                        cpoLayout[0].Tipo = 'N';
                        cpoLayout[0].Tamanho = 10;
                        // Vínculo digits only, in 10 positions.
                        cpoLayout[0].Valor = nRowi["CODIG_VINCU"].ToString().soNumero();
                        cpoLayout[1].Descricao = "CPF";
                        cpoLayout[1].Tipo = 'N';
                        cpoLayout[1].Tamanho = 11;
                        cpoLayout[1].Valor = nRowi["CPF_SERVI"].ToString().soNumero();
                        cpoLayout[2].Descricao = "Nome";
                        cpoLayout[2].Tipo = 'A';
                        cpoLayout[2].Tamanho = 50;
                        cpoLayout[2].Valor = nRowi["NOMES_SERVI"].ToString();
                        cpoLayout[3].Descricao = "Codigo Estabelecimento";
                        cpoLayout[3].Tipo = 'N';
                        cpoLayout[3].Tamanho = 3;
                        // Key of the principal CNPJ's institution, in 3 positions.
                        cpoLayout[3].Valor = instiMargem.Chave.Value.ToString();
                        cpoLayout[4].Descricao = "Codigo Secretaria";
                        cpoLayout[4].Tipo = 'N';
                        cpoLayout[4].Tamanho = 4;
                        // Secretaria code from the payroll register row.
                        cpoLayout[4].Valor = nRowFOlh["EMPRE_SERVI"].ToString();
                        cpoLayout[5].Descricao = "Valor Margem Consignável";
                        cpoLayout[5].Tipo = 'N';
                        cpoLayout[5].Tamanho = 10;
                        // Amounts carry two implied decimals: 592,50 gives "59250".
                        cpoLayout[5].Valor = vlrMargem.ToString("n").soNumero();
                        cpoLayout[6].Descricao = "Valor Margem Consignável";
                        cpoLayout[6].Tipo = 'N';
                        cpoLayout[6].Tamanho = 10;
                        cpoLayout[6].Valor = inssIRRF.ToString("n").soNumero();
                        cpoLayout[7].Descricao = "Nascimento";
                        cpoLayout[7].Tipo = 'N';
                        cpoLayout[7].Tamanho = 8;
                        cpoLayout[7].Valor = nRowFOlh["DTNAS_SERVI"].ToString().StrToDate().ToString(mascData);
                        cpoLayout[8].Descricao = "Nascimento";
                        cpoLayout[8].Tipo = 'N';
                        cpoLayout[8].Tamanho = 8;
                        cpoLayout[8].Valor = nRowFOlh["DTADM_SERVI"].ToString().StrToDate().ToString(mascData);
                        cpoLayout[9].Descricao = "Afastamento";
                        cpoLayout[9].Tipo = 'N';
                        cpoLayout[9].Tamanho = 8;
                        // Absence date written as "0".
                        cpoLayout[9].Valor = "0";
                        cpoLayout[10].Descricao = "Vinculo Empregaticio";
                        cpoLayout[10].Tipo = 'N';
                        cpoLayout[10].Tamanho = 4;
                        // Sector code of the payroll row.
                        cpoLayout[10].Valor = nRowFOlh["SETOR_SERVI"].ToString();
                        cpoLayout[11].Descricao = "Identidade";
                        cpoLayout[11].Tipo = 'N';
                        cpoLayout[11].Tamanho = 25;
                        cpoLayout[11].Valor = nRowFOlh["IDENT_SERVI"].ToString().soNumero();

                        cpoLayout[12].Descricao = "Banco";
                        cpoLayout[12].Tipo = 'N';
                        cpoLayout[12].Tamanho = 3;
                        cpoLayout[12].Valor = nRowFOlh["BANCO_SERVI"].ToString().soNumero();
                        cpoLayout[13].Descricao = "Agencia";
                        cpoLayout[13].Tipo = 'N';
                        cpoLayout[13].Tamanho = 8;
                        cpoLayout[13].Valor = nRowFOlh["AGENC_SERVI"].ToString().soNumero();
                        cpoLayout[14].Descricao = "Conta";
                        cpoLayout[14].Tipo = 'N';
                        cpoLayout[14].Tamanho = 10;
                        cpoLayout[14].Valor = nRowFOlh["CONTA_SERVI"].ToString().soNumero();
                        cpoLayout[15].Descricao = "Senha contra cheque";
                        cpoLayout[15].Tipo = 'A';
                        cpoLayout[15].Tamanho = 22;
                        // Password field left blank.
                        cpoLayout[15].Valor = "";
                        cpoLayout[16].Descricao = "Margem Cartao";
                        cpoLayout[16].Tipo = 'N';
                        cpoLayout[16].Tamanho = 10;
                        // Card margin from the grid, reduced to digits with two implied decimals.
                        cpoLayout[16].Valor = nRowi["MARGEM_CT"].ToString().StrToCurr().ToString("n").soNumero();
                        outFile.WriteLine(Funcoes.getLinhLayout(cpoLayout));
                        SeekReals = SeekReals + 1;
                    }
                }
                objDSFolha.Dispose();
                objDSFolha = null;
                outFile.Close();
                outFile.Dispose();
                outFile = null;
                instiMargem = null;

                utils.finalParada();
            }
            saveXLS.Dispose();
        }

        /// <summary>
        /// Semicolon CSV with one row per grid vínculo that has a row in the month's payroll
        /// register. The available plus card margin must be positive, or any value is accepted when
        /// chBxEnvZerad is checked.
        /// </summary>
        private void gerMargemConsigFacil(DataTable tblComDados)
        {
            var saveCSV = new SaveFileDialog();
            saveCSV.FileName = "Margem_" + this.edtCompet.Text.soNumero() + ".csv";

            if (saveCSV.ShowDialog() == DialogResult.OK)
            {
                bool envZerad = chBxEnvZerad.Checked;

                // Opened after the save dialog; closed before the CSV is written.
                utils.inicParada("Aguarde, gerando o arquivo...");
                // Column names are the CSV header, in output order.
                var tblCSV = new DataTable();
                tblCSV.Columns.Add("CNPJ_GESTORA");
                tblCSV.Columns.Add("Matricula");
                tblCSV.Columns.Add("CPF");
                tblCSV.Columns.Add("Nome Do Servidor");
                tblCSV.Columns.Add("Código Do Regime");
                tblCSV.Columns.Add("Regime");
                tblCSV.Columns.Add("Cargo Estável");
                tblCSV.Columns.Add("Data De Admissão");
                tblCSV.Columns.Add("Código Do Órgão");
                tblCSV.Columns.Add("Descrição Do Órgão");
                tblCSV.Columns.Add("Código Do Cargo");
                tblCSV.Columns.Add("Descrição Do Cargo");
                tblCSV.Columns.Add("Carteira De Trabalho");
                tblCSV.Columns.Add("PIS");
                tblCSV.Columns.Add("Estado Civil");
                tblCSV.Columns.Add("Nome Do Cônjuge");
                tblCSV.Columns.Add("Sexo");
                tblCSV.Columns.Add("Nome Do Pai");
                tblCSV.Columns.Add("Nome Da Mãe");
                tblCSV.Columns.Add("Nacionalidade");
                tblCSV.Columns.Add("Data De Nascimento");
                tblCSV.Columns.Add("(RG) Numero");
                tblCSV.Columns.Add("(RG) Órgão Expedidor");
                tblCSV.Columns.Add("(RG) UF");
                tblCSV.Columns.Add("Escolaridade");
                tblCSV.Columns.Add("E-mail");
                tblCSV.Columns.Add("Celular");
                tblCSV.Columns.Add("Telefone");
                tblCSV.Columns.Add("(ENDEREÇO) Rua/Avenida");
                tblCSV.Columns.Add("(ENDEREÇO) Número");
                tblCSV.Columns.Add("(ENDEREÇO) Complemento");
                tblCSV.Columns.Add("(ENDEREÇO) Bairro");
                tblCSV.Columns.Add("(ENDEREÇO) Cidade");
                tblCSV.Columns.Add("UF");
                tblCSV.Columns.Add("CEP");
                tblCSV.Columns.Add("Código Do Banco");
                tblCSV.Columns.Add("Número Da Agência");
                tblCSV.Columns.Add("Número Da Conta");
                // These headings are fixed text. The values come from MARGEM_DISPON and MARGEM_CT,
                // whatever percentages were configured.
                tblCSV.Columns.Add("Margem 30%");
                tblCSV.Columns.Add("Margem 10%");
                tblCSV.Columns.Add("Salário Base");
                tblCSV.Columns.Add("Salário Mínimo");
                tblCSV.Columns.Add("Salário Bruto");
                tblCSV.Columns.Add("Salário Líquido");
                tblCSV.Columns.Add("Total Desconto Obrigatório");

                // Register of the month's regular payroll with the managing unit's CNPJ, one row
                // per distinct combination.
                var SQLString = "select UG.CNPJ_UNGES, RF.CODIG_VINCU, S.DTNAS_SERVI, RF.SETOR_SERVI, ST.DESCR_SETOR, ST.CODIG_RPMST, SV.DTADM_SERVI, SV.DTDEM_SERVI, RF.FUNCA_SERVI, FC.DESCR_CARGO, " +
                                "S.NUMER_CTPS, S.PASEP_SERVI, S.SEXO_SERVI, S.CIVIL_SERVI, S.MAE_SERVI, S.PAI_SERVI, S.NACIO_SERVI, " +
                                "RF.EMPRE_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, " +
                                "S.IDENT_SERVI, S.ORGAO_IDENT, S.GRINS_SERVI, S.EMAIL_SERVI, S.FONE_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, " +
                                "S.BAIRR_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI, S.CEP_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI " +
                                "from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join " +
                                "SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join " +
                                "SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join " +
                                "SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join " +
                                "SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join " +
                                "FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA ";

                var wherSQLSel = "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + FCompet.soNumero() + "'";
                SQLString = SQLString + wherSQLSel;
                SQLString = SQLString + " group by UG.CNPJ_UNGES, RF.CODIG_VINCU, S.DTNAS_SERVI, RF.SETOR_SERVI, ST.DESCR_SETOR, ST.CODIG_RPMST, SV.DTADM_SERVI, SV.DTDEM_SERVI, RF.FUNCA_SERVI, FC.DESCR_CARGO, " +
                                "S.NUMER_CTPS, S.PASEP_SERVI, S.SEXO_SERVI, S.CIVIL_SERVI, S.MAE_SERVI, S.PAI_SERVI, S.NACIO_SERVI, " +
                                "RF.EMPRE_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO, " +
                                "S.IDENT_SERVI, S.ORGAO_IDENT, S.GRINS_SERVI, S.EMAIL_SERVI, S.FONE_SERVI, S.LOGRA_SERVI, S.NRRES_SERVI, " +
                                "S.BAIRR_SERVI, S.CIDAD_SERVI, S.ESTAD_SERVI, S.CEP_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI";
                var objDSFolha = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);

                var salBsMin = new SalMinimo();
                // Minimum wage in force on the last day of the competence: for "03/2024",
                // 01/04/2024 minus one day gives 31/03/2024.
                DateTime noAno = ("01/" + edtCompet.Text).StrToDate();
                noAno = noAno.AddMonths(1);
                // Read once for the whole file and written on every line.
                double valSalMini = salBsMin.getSalMinino(noAno.AddDays(-1));
                salBsMin = null;

                foreach (DataRow nRow in tblComDados.Rows)
                {
                    utils.cancParada(tblComDados.Rows.Count, false);
                    // A grid vínculo with no payroll register row is skipped.
                    var nRowFU = utils.getLinhaTBL(objDSFolha.Tables[0], "CODIG_VINCU", nRow["CODIG_VINCU"].ToString());
                    var vlrMargem = nRow["MARGEM_DISPON"].ToString().Replace(".", "").StrToCurrDef(0);
                    // An "Indisponível" card margin parses to 0 through StrToCurrDef.
                    var vlrMargCT = nRow["MARGEM_CT"].ToString().Replace(".", "").StrToCurrDef(0);
                    // Example: available -50,00 with card 80,00 sums to 30,00 and is written; both
                    // at zero need chBxEnvZerad.
                    if (vlrMargem + vlrMargCT > 0 || envZerad)
                        if (nRowFU != null)
                        {
                            // Gross minus net base, plus the used margin when positive, as in the
                            // other CSV layout.
                            var vlrDesTot = nRow["BASE_BRUTA"].ToString().StrToCurr() - nRow["BASE_LIQUI"].ToString().StrToCurr();
                            if (nRow["VALOR_UTILIZ"].ToString().StrToCurr() > 0)
                                vlrDesTot += nRow["VALOR_UTILIZ"].ToString().StrToCurr();
                            DataRow ndrow = tblCSV.NewRow();
                            // An empty managing-unit CNPJ falls back to the principal CNPJ.
                            if (!nRowFU["CNPJ_UNGES"].ToString().Equals(""))
                                ndrow["CNPJ_GESTORA"] = Funcao.FmtCNPJ_CPF(nRowFU["CNPJ_UNGES"].ToString());
                            else
                                ndrow["CNPJ_GESTORA"] = Funcao.FmtCNPJ_CPF(Empresa.CnpjPrinc);
                            ndrow["Matricula"] = nRowFU["CODIG_VINCU"].ToString();
                            ndrow["CPF"] = nRow["CPF_SERVI"].ToString().soNumero();
                            ndrow["Nome Do Servidor"] = nRow["NOMES_SERVI"].ToString();
                            ndrow["Código Do Regime"] = nRowFU["SETOR_SERVI"].ToString();
                            ndrow["Regime"] = nRowFU["DESCR_SETOR"].ToString();
                            // CODIG_RPMST "2" marks a stable position, written "1"; any other
                            // value writes "0".
                            if (nRowFU["CODIG_RPMST"].ToString().Equals("2"))
                                ndrow["Cargo Estável"] = "1";
                            else
                                ndrow["Cargo Estável"] = "0";
                            ndrow["Data De Admissão"] = nRowFU["DTADM_SERVI"].ToString().StrToDate().ToString("ddMMyyyy");
                            ndrow["Código Do Órgão"] = nRowFU["EMPRE_SERVI"].ToString();
                            ndrow["Descrição Do Órgão"] = nRowFU["DESCR_SECRE"].ToString();
                            ndrow["Código Do Cargo"] = nRowFU["FUNCA_SERVI"].ToString();
                            ndrow["Descrição Do Cargo"] = nRowFU["DESCR_CARGO"].ToString();
                            ndrow["Carteira De Trabalho"] = nRowFU["NUMER_CTPS"].ToString();
                            ndrow["PIS"] = nRowFU["PASEP_SERVI"].ToString();
                            // Marital status name comes from the code; an unreadable code becomes
                            // key 0.
                            var civilRow = new EstadCivil();
                            civilRow.Chave = nRowFU["CIVIL_SERVI"].ToString().StrToIntDef(0);
                            civilRow.setDesObj();
                            ndrow["Estado Civil"] = civilRow.Nome;
                            civilRow = null;
                            ndrow["Nome Do Cônjuge"] = "";
                            // SEXO_SERVI "2" is "Feminino"; anything else, including empty, is
                            // "Masculino".
                            if (nRowFU["SEXO_SERVI"].ToString().Equals("2"))
                                ndrow["Sexo"] = "Feminino";
                            else
                                ndrow["Sexo"] = "Masculino";
                            ndrow["Nome Do Pai"] = nRowFU["PAI_SERVI"].ToString();
                            ndrow["Nome Da Mãe"] = nRowFU["MAE_SERVI"].ToString();
                            // Empty, "10" or "105" count as Brazilian; any other code is written
                            // as foreign.
                            if (nRowFU["NACIO_SERVI"].ToString().Equals("") || nRowFU["NACIO_SERVI"].ToString().Equals("10") ||
                                nRowFU["NACIO_SERVI"].ToString().Equals("105"))
                                ndrow["Nacionalidade"] = "Brasileira";
                            else
                                ndrow["Nacionalidade"] = "Estrangeiro";
                            ndrow["Data De Nascimento"] = nRowFU["DTNAS_SERVI"].ToString().StrToDate().ToString("ddMMyyyy");
                            ndrow["(RG) Numero"] = nRowFU["IDENT_SERVI"].ToString();
                            ndrow["(RG) Órgão Expedidor"] = nRowFU["ORGAO_IDENT"].ToString();
                            ndrow["(RG) UF"] = "";

                            var dirIns = new InstrucaoDir();
                            // Education level name comes from GRINS_SERVI.
                            dirIns.Chave = nRowFU["GRINS_SERVI"].ToString().StrToInt();
                            dirIns.setDesObj();
                            ndrow["Escolaridade"] = dirIns.Nome;
                            dirIns = null;
                            ndrow["E-mail"] = nRowFU["EMAIL_SERVI"].ToString();
                            // The same phone digits fill both Celular and Telefone.
                            ndrow["Celular"] = nRowFU["FONE_SERVI"].ToString().soNumero();
                            ndrow["Telefone"] = nRowFU["FONE_SERVI"].ToString().soNumero();
                            // Street passed through fmtTextArq as an alphanumeric field of 100.
                            ndrow["(ENDEREÇO) Rua/Avenida"] = utils.fmtTextArq('A', nRowFU["LOGRA_SERVI"].ToString(), 100);
                            // House number as an integer; anything that doesn't parse becomes 0.
                            ndrow["(ENDEREÇO) Número"] = nRowFU["NRRES_SERVI"].ToString().StrToIntDef(0);
                            ndrow["(ENDEREÇO) Complemento"] = "";
                            ndrow["(ENDEREÇO) Bairro"] = nRowFU["BAIRR_SERVI"].ToString();
                            ndrow["(ENDEREÇO) Cidade"] = nRowFU["CIDAD_SERVI"].ToString();
                            ndrow["UF"] = nRowFU["ESTAD_SERVI"].ToString();
                            ndrow["CEP"] = nRowFU["CEP_SERVI"].ToString();
                            ndrow["Código Do Banco"] = nRowFU["BANCO_SERVI"].ToString();
                            ndrow["Número Da Agência"] = nRowFU["AGENC_SERVI"].ToString();
                            ndrow["Número Da Conta"] = nRowFU["CONTA_SERVI"].ToString();
                            // Amounts keep ',' as the decimal mark and drop the thousands
                            // separator: "1.234,56" becomes "1234,56". The other CSV layout in
                            // this form writes "1234.56" instead.
                            ndrow["Margem 30%"] = vlrMargem.ToString("n").Replace(".", "");
                            ndrow["Margem 10%"] = vlrMargCT.ToString("n").Replace(".", "");

                            var nCargo = new Cargo();

                            var nSerVinc = new ServiVincul();
                            nSerVinc.CodVincul.Value = nRow["CODIG_VINCU"].ToString();
                            nSerVinc.setVlrObjChave();

                            // Base salary for the first day of the month, with ',' kept as the
                            // decimal mark.
                            ndrow["Salário Base"] = nCargo.getSalBasMens(nSerVinc, ("01/" + edtCompet.Text).StrToDate(), false, true).ToString("n").Replace(".", "");
                            nCargo = null;
                            nSerVinc = null;

                            ndrow["Salário Mínimo"] = valSalMini.ToString("n").Replace(".", "");
                            ndrow["Salário Bruto"] = nRow["BASE_BRUTA"].ToString().StrToCurr().ToString("n").Replace(".", "");
                            ndrow["Salário Líquido"] = nRow["BASE_LIQUI"].ToString().StrToCurr().ToString("n").Replace(".", "");
                            ndrow["Total Desconto Obrigatório"] = vlrDesTot.ToString("n").Replace(".", "");

                            tblCSV.Rows.Add(ndrow);
                        }
                }
                // The indicator closes before the file is written.
                utils.finalParada();
                Funcoes.setCsvTbl(tblCSV, saveCSV.FileName, ';');
                tblCSV.Dispose();
            }
            saveCSV.Dispose();
        }

        /// <summary>
        /// Menu positions are 1-based in the order listed; 0 means nothing was chosen. Options 9
        /// and 10 rebuild their data from the payroll and don't use the grid table.
        /// </summary>
        private void clicF6(int ultPosSelec)
        {
            // Returns the chosen 1-based position; ultPosSelec preselects one, and 350 is passed
            // as given.
            var posFunc = frmFuncoes.getPosConsult("Opções para exportação das Margens", ultPosSelec,
                                                new String[] { "Exportar para uma planilha no formato Excel", 
                                                    "Gerar arquivo de Margem da Caixa Econômica Federal", 
                                                    "Gerar arquivo CSV padrão CONSIGNET", 
                                                    "Planilha Excel no layout da Santander", 
                                                    "Planilhas Excel no layout da SCC - Consig",
                                                    "Arquivo txt com o Cadastro p/ SCC - Consig",
                                                    "Arquivo txt com Margens p/ SCC - Consig",
                                                    "Gerar arquivo CSV padrão ConsigFacil",
                                                    "Gerar planilha com referencia das parcelas",
                                                    "Arquivo txt com carga configurada",
                                                    "Gerar arquivo SGConsig"}
                                                , 350);
            if (posFunc > 0)
            {
                // Copy of the grid contents handed to the chosen exporter and disposed at the end.
                var tblMargem = utils.getTblDGV(listDetalhes);
                // Options 1 and 4 share the Excel path. Option 4 always adds admission date and
                // CNPJ, because its layout maps those columns; option 1 asks first.
                if (posFunc == 1 || posFunc == 4)
                {
                    var saveXls = new SaveFileDialog();
                    saveXls.FileName = "MargemConsig.xls";
                    saveXls.Filter = "Arquivos XLS|*.xls";

                    if (saveXls.ShowDialog() == DialogResult.OK)
                    {
                        // Option 4 skips the question and always adds the two columns.
                        bool msgADM = true;
                        if (posFunc == 1)
                            msgADM = MessageBox.Show("Deseja incluir colunas de Data de Admissão e CNPJ da Unidade Gestora?", "Orion Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

                        if (msgADM)
                        {
                            // Asked once for all rows.
                            bool fixCnpjEmp = MessageBox.Show("Deseja fixar o CNPJ: " + Funcao.FmtCNPJ_CPF(Empresa.CnpjPrinc) + " para todos os servidores?", "Orion Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                            // Added to the copy only, not to the grid.
                            tblMargem.Columns.Add("ADMISSAO");
                            tblMargem.Columns.Add("CNPJ_GESTORA");
                            utils.inicParada("Aguarde, inserindo ADM e CNPJ da UG...");
                            DataSet objDS = null;
                            foreach (DataRow nRow in tblMargem.Rows)
                            {
                                utils.cancParada(tblMargem.Rows.Count, false);
                                // One query per grid row; quotes in the code are doubled for the
                                // SQL literal.
                                objDS = infoBD.ObjConexao.getDataSet("select SV.DTADM_SERVI, UG.CNPJ_UNGES from SERVI_VINCU SV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES where SV.CODIG_VINCU = '" + nRow["CODIG_VINCU"].ToString().Replace("'", "''") + "'", ref infoBD.Conn);
                                // No match leaves ADMISSAO and CNPJ_GESTORA empty for that row.
                                if (objDS.Tables[0].Rows.Count > 0)
                                {
                                    nRow["ADMISSAO"] = objDS.Tables[0].Rows[0]["DTADM_SERVI"].ToString().StrToDate().ToString("dd/MM/yyyy");
                                    // An empty managing-unit CNPJ, or the user's choice to fix it,
                                    // gives the principal CNPJ.
                                    if (objDS.Tables[0].Rows[0]["CNPJ_UNGES"].ToString().Equals("") | fixCnpjEmp)
                                        nRow["CNPJ_GESTORA"] = Empresa.CnpjPrinc;
                                    else
                                        nRow["CNPJ_GESTORA"] = objDS.Tables[0].Rows[0]["CNPJ_UNGES"].ToString();
                                    // Both branches end formatted, so the sheet shows the CNPJ
                                    // with its punctuation.
                                    nRow["CNPJ_GESTORA"] = Funcao.FmtCNPJ_CPF(nRow["CNPJ_GESTORA"].ToString());
                                }
                                objDS.Dispose();
                            }
                            utils.finalParada();
                        }

                        // col1exc lists the amount columns between '|' and is passed to
                        // getExcelTbl. Option 4 renames its entries to the new column names.
                        var col1exc = "|BASE_BRUTA|INSS_BASE|IRRF_BASE|PENSAO_BASE|BASE_LIQUI|VALOR_MARGEM|VALOR_UTILIZ|MARGEM_DISPON|";

                        if (posFunc == 4)
                        {
                            utils.inicParada("Aguarde, adaptando Santander...");
                            // DE → PARA maps grid columns to the option 4 layout, in column order.
                            // An empty DE leaves that column blank.
                            var tblTrans = new DataTable();
                            // Row order of tblTrans is the column order of the new sheet.
                            tblTrans.Columns.Add("DE");
                            tblTrans.Columns.Add("PARA");

                            tblTrans.Rows.Add(new object[] { "CNPJ_GESTORA", "CNPJ" });
                            tblTrans.Rows.Add(new object[] { "CPF_SERVI", "CPF" });
                            tblTrans.Rows.Add(new object[] { "CODIG_VINCU", "Matrícula" });
                            tblTrans.Rows.Add(new object[] { "ADMISSAO", "Data_de_Admissão" });
                            tblTrans.Rows.Add(new object[] { "", "Cargo" });
                            tblTrans.Rows.Add(new object[] { "BASE_BRUTA", "Renda_Bruta_Fixa" });
                            tblTrans.Rows.Add(new object[] { "", "Renda_Bruta_Variável" });
                            tblTrans.Rows.Add(new object[] { "", "Descontos_Compulsórios" });
                            tblTrans.Rows.Add(new object[] { "", "Descontos_Facultativos" });
                            tblTrans.Rows.Add(new object[] { "", "Parcelas_Ativas" });
                            tblTrans.Rows.Add(new object[] { "MARGEM_DISPON", "Margem_Salário_Base" });
                            tblTrans.Rows.Add(new object[] { "", "Margem_Salário_Variável" });
                            tblTrans.Rows.Add(new object[] { "", "Data_Vigencia" });

                            // Built with one column per PARA name, in tblTrans order.
                            var tblTrans2 = new DataTable();
                            foreach (DataRow nRow in tblTrans.Rows)
                                tblTrans2.Columns.Add(nRow["PARA"].ToString());

                            DataRow nRow2;
                            DataRow nRow3;
                            foreach (DataRow nRow in tblMargem.Rows)
                            {
                                utils.cancParada(tblMargem.Rows.Count, false);
                                // One output row per grid row, filled column by column.
                                nRow2 = tblTrans2.NewRow();
                                for (var c = 0; c < tblTrans2.Columns.Count; c++)
                                {
                                    // The mapping row is found again by PARA for each column.
                                    nRow3 = utils.getLinhaTBL(tblTrans, "PARA", tblTrans2.Columns[c].ColumnName);
                                    if (!nRow3["DE"].ToString().Equals(""))
                                    {
                                        // Copies the grid value for mapped columns; unmapped
                                        // columns stay empty.
                                        nRow2[nRow3["PARA"].ToString()] = nRow[nRow3["DE"].ToString()].ToString();
                                        // The non-numeric markers "Indisponível" and "..." become
                                        // "0,00" in this layout.
                                        if (nRow2[nRow3["PARA"].ToString()].ToString().StartsWith("Indispon") || nRow2[nRow3["PARA"].ToString()].ToString().Equals("..."))
                                            nRow2[nRow3["PARA"].ToString()] = "0,00";
                                    }
                                    // This runs for every row, but only the first row's
                                    // replacements change the list.
                                    col1exc = col1exc.Replace("|" + nRow3["DE"].ToString() + "|", "|" + nRow3["PARA"].ToString() + "|");
                                }
                                tblTrans2.Rows.Add(nRow2);
                            }
                            tblTrans.Dispose();
                            // The mapped table replaces the grid copy; it is the one exported and
                            // disposed.
                            tblMargem = tblTrans2;

                            utils.finalParada();
                        }

                        // Both options end here with the same writer and amount list.
                        ModelPers.getExcelTbl(tblMargem, saveXls.FileName, true, col1exc, true);

                        if (MessageBox.Show("Deseja abrir o arquivo?", "Orion Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            utils.abreArquiv(saveXls.FileName);
                    }
                    saveXls.Dispose();
                }
                else if (posFunc == 2)
                {
                    var convCEF = new auxUnidGest();
                    // Option 2 needs the account configuration found by bank code "104". A missing
                    // or empty one is reported and nothing is written.
                    convCEF = ContasUG.getCtaUG("104", "CT.CODIG_BANCO = '104'");
                    // Null means no account was found for the bank code.
                    if (convCEF == null)
                        Funcao.msgErroSimpl("Convenio com a CEF inexistente!!!");
                    else
                    {
                        // An account with an empty key counts as invalid.
                        if (Funcao.chavNula(convCEF.CtaUG))
                            Funcao.msgErroSimpl("Convenio da CEF invalido!");
                        else
                            gerMargemCEF(convCEF, tblMargem);
                        convCEF = null;
                    }
                }
                else if (posFunc == 3)
                    gerMargemConsignet(tblMargem);
                else if (posFunc == 5)
                    gerMargemSCCConsig(tblMargem, "1");
                else if (posFunc == 6)
                    gerMargemSCCConsig(tblMargem, "3");
                else if (posFunc == 7)
                    gerMargemSCCConsig(tblMargem, "2");
                else if (posFunc == 8)
                    gerMargemConsigFacil(tblMargem);
                else if (posFunc == 9)
                    gerPlaniCargaInic(false);
                else if (posFunc == 10)
                    gerPlaniCargaInic(true);
                else if (posFunc == 11)
                    gerMargemSGConsig(tblMargem);
                // Disposes the table actually exported: the grid copy or, for option 4, its mapped
                // replacement.
                tblMargem.Dispose();
            }
        }

        private void btnExpExcel_Click(object sender, EventArgs e)
        {
            // Zero preselects no menu entry.
            clicF6(0);
        }

        private void btnEvtConfMarg_Click(object sender, EventArgs e)
        {
            // Lists events marked MARGE_EVENT '1'. In getTblMargem this marking is what lets
            // linked types 8, 9 and 10 switch on their bases.
            var SQLString = "select CODIG_TIPEV as CODIGO, TIPO_TIPEV as TIPO, DESCR_TIPEV as DESCRICAO from TIPO_EVENTO where MARGE_EVENT = '1' order by TIPO_TIPEV desc, CODIG_TIPEV";
            var objDS = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);
            // Shown as a list window with the title below.
            frmCargo.exbRelFunc(objDS.Tables[0], "Eventos configurados como Margem Consignada");
            objDS.Dispose();
            objDS = null;
        }

        private void btnSetConfMarg_Click(object sender, EventArgs e)
        {
            // Sectors with MARGE_SETOR '1' are the ones whose margins getTblMargem shows.
            var SQLString = "select CODIG_SETOR as CODIGO, DESCR_SETOR as DESCRICAO from SETOR where MARGE_SETOR = '1' order by CODIG_SETOR";
            var objDS = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);
            frmCargo.exbRelFunc(objDS.Tables[0], "Vínculos Empregatícios configurados para exibir Margem Consignada");
            objDS.Dispose();
            objDS = null;

            // Vínculos not in situation '2' that have a fixed margin configured in SERVI_VINCU_EX.
            SQLString = "select SV.CODIG_VINCU as MATRICULA, S.NOMES_SERVI as NOME, SVEX.MARGE_SERVI as VALOR_CONFIGURADO from SERVI_VINCU SV join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where SV.SITUA_SERVI <> '2' and SVEX.MARGE_SERVI > 0 order by S.NOMES_SERVI";
            // Situation '2' vínculos are left out of this list.
            objDS = infoBD.ObjConexao.getDataSet(SQLString, ref infoBD.Conn);
            if (objDS.Tables[0].Rows.Count > 0)
            {
                // Amounts are reformatted with "n" for display.
                foreach (DataRow nRow in objDS.Tables[0].Rows)
                    nRow["VALOR_CONFIGURADO"] = nRow["VALOR_CONFIGURADO"].ToString().StrToCurr().ToString("n");
                // Informs first, then shows the list; both happen only when at least one vínculo
                // has a fixed margin.
                Funcao.msgInfoSimpl("Existe servidor configurado com margem de exibição obrigatória e fixa. Clique em Ok para exibir a relação.");
                frmCargo.exbRelFunc(objDS.Tables[0], "Servidores com margem fixa");
            }
            objDS.Dispose();
            objDS = null;
        }
    }
}
