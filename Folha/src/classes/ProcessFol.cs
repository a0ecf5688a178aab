/*
 * Builds and saves the payroll summary items of one employment contract (a SERVI_VINCU row) for
 * the payroll held in a Folha object. The constructor runs every query up front and keeps the
 * results in DataTable fields: the contract rows, extra contract data, leaves overlapping the
 * month, the working item set FTblItem, the servant's items from all payrolls of the month in
 * FTblItemMes, per-person formulas and dependents. Processar then walks the contract rows. For
 * each one, attEvts adds, recomputes and prunes items through DataRow[] selections taken from
 * FTblItem, and Processar writes RESUMO_FOLHA and ITENS_RESUMO rows. Helpers such as remEvtDR and
 * addUpdEvtDR change FTblItem and hand back a fresh selection by ref, so callers keep using the
 * array they receive. Processar ends by disposing the tables the constructor loaded.
 */
using Componentes.SYRELIN.Bases;
using Folha.forms;
using comum;
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;

namespace Folha.classes
{
    public class ProcessFol
    {
        /// <summary>
        /// Payroll being processed. Its Chave, Compet, Tipo and SubTipo values steer every query
        /// and branch below, and its ExecBco runs the direct SQL deletes and updates.
        /// </summary>
        private Folha FObjFolha;
        /// <summary>
        /// Contract rows for the requested CODIG_VINCU, joined to servant, cargo and sector, plus
        /// RF.CODIG_RESUM. An added TEMOUTRO column is set to "S" when the servant appears in the
        /// in-memory DUPLO_VINCU table.
        /// </summary>
        private DataTable FTblMatric;
        /// <summary>
        /// Rows of SERVI_VINCU_EX for the contract; Processar matches them to a contract row
        /// through CODIG_VINEX.
        /// </summary>
        private DataTable FTblSvExt;
        /// <summary>
        /// Leave rows that overlap the payroll month, ordered by FINAL_MATER descending so row 0 is
        /// the leave ending last. Stays null in update-only mode until carregAfast loads it.
        /// </summary>
        private DataTable FTblAfast;
        /// <summary>
        /// Full copy of the leave-type table, searched by CHAVE_AFAST. It is loaded every time
        /// FTblAfast is loaded, so Processar disposes the two together.
        /// </summary>
        private DataTable FTblTipAfast;
        /// <summary>
        /// Working item set of the contract. attEvts adds, edits and deletes rows here, and
        /// Processar saves whatever rows remain for the contract.
        /// </summary>
        private DataTable FTblItem;
        /// <summary>
        /// Items of every contract of the same servant in the payrolls matched by strCompetMes.
        /// Used to find existing summaries, to sum amounts already taken by other payrolls and to
        /// locate rows to delete in ITENS_RESUMO.
        /// </summary>
        private DataTable FTblItemMes;
        /// <summary>
        /// EVENT_PERSON rows; aplicCalcAutom takes FORMU_SERVI from the row matching event and
        /// contract when an item has no FORMU_TEMPO.
        /// </summary>
        private DataTable FTblEvPerson;
        /// <summary>
        /// Dependents of the servant, passed to every Evento created during the calculation.
        /// </summary>
        private DataSet FDSDepen;
        /// <summary>
        /// Message returned through Processar's msgErr. attEvts fills it when the contract ended
        /// before the month, and Processar's catch block fills it with the exception text.
        /// </summary>
        private string FMsgErro;
        /// <summary>
        /// Pipe-delimited list of event codes seen among the fixed events. It starts as "|" so a
        /// code is tested with "|" + code + "|"; for example, codes 12 and 40 give "|12|40|".
        /// </summary>
        private string FEvtnoFixos;

        /// <summary>
        /// Reloads FTblTipAfast from the whole table. Called after leaves are loaded and after
        /// attEvts inserts a missing leave-type configuration, so the new row can be found.
        /// </summary>
        private void attTipAfast()
        {
            DataSet TblTemp = infoBD.ObjConexao.getDataSet("select * from TIPO_AFASTAM", ref infoBD.Conn);
            // DefaultView.ToTable makes a standalone copy, which is why the DataSet can be
            // disposed right after; the same pattern recurs below.
            FTblTipAfast = TblTemp.Tables[0].DefaultView.ToTable();
            TblTemp.Dispose();
            TblTemp = null;
        }

        /// <summary>
        /// Loads the contract's leaves for the month on demand, then refreshes the leave types.
        /// attEvts uses it when the constructor skipped leaves in update-only mode.
        /// </summary>
        private void carregAfast(ServiVincul sv, string Compet)
        {
            // A leave overlaps the month when the month's first day or last day falls inside it,
            // or when it starts within the month; these three tests cover every overlap. For
            // competence month 02 of a non-leap year, AddMonths(1).AddDays(-1) from day 1 gives
            // day 28.
            string strSQL = "select AF.*, TPAF.CODIG_TIPEV from AFAST_MATERNIDADE AF " +
                "join TIPOAFASTAM TPAF on AF.TIPOS_AFAST = TPAF.CODIG_TIPAF " +
                " where AF.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'" +
                " and ('" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet)) + "' between INICI_MATER and FINAL_MATER" +
                " or '" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet).AddMonths(1).AddDays(-1)) + "' between INICI_MATER and FINAL_MATER" +
                " or INICI_MATER between '" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet)) + "' and '" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet).AddMonths(1).AddDays(-1)) + "')" +
                " order by FINAL_MATER desc, AF.TIPOS_AFAST";
            DataSet TblTemp = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            FTblAfast = TblTemp.Tables[0].DefaultView.ToTable();
            TblTemp.Dispose();
            attTipAfast();
        }

        /// <summary>
        /// Gives a default to rows whose four ADD_ flags are all empty: the flag matching the
        /// payroll type (1 NORMA, 3 DECIM, 4 FERIA, 5 RESCI) becomes "1". For most link codes,
        /// addEvtDel lists an item for removal when its flags miss the payroll type, so without
        /// this default such rows would be dropped. Other payroll types leave the row unchanged.
        /// </summary>
        private void ajusCfgTpFolVaz(DataTable tbl)
        {
            foreach (DataRow reg in tbl.Rows)
                if ((reg["ADD_NORMA"].ToString() + reg["ADD_DECIM"].ToString() + reg["ADD_FERIA"].ToString() + reg["ADD_RESCI"].ToString()).Equals(""))
                {
                    if (FObjFolha.Tipo.Value.ToString().Equals("1") && reg["ADD_NORMA"].ToString().Equals(""))
                        reg["ADD_NORMA"] = "1";
                    else if (FObjFolha.Tipo.Value.ToString().Equals("3") && reg["ADD_DECIM"].ToString().Equals(""))
                        reg["ADD_DECIM"] = "1";
                    else if (FObjFolha.Tipo.Value.ToString().Equals("4") && reg["ADD_FERIA"].ToString().Equals(""))
                        reg["ADD_FERIA"] = "1";
                    else if (FObjFolha.Tipo.Value.ToString().Equals("5") && reg["ADD_RESCI"].ToString().Equals(""))
                        reg["ADD_RESCI"] = "1";
                }
        }

        /// <summary>
        /// Loads everything attEvts and Processar need for one contract. A positive codResum
        /// selects update-only mode tied to that existing summary; otherwise a summary of this
        /// payroll is looked up among the month items. tblDuplVinc is always replaced by a new
        /// table listing other contracts of the servant with their summary codes. A null argument
        /// also switches on importing items of other contracts.
        /// </summary>
        public ProcessFol(Folha objFolha, ServiVincul sv, ref DataTable tblDuplVinc, int codResum, bool ehReproc)
        {
            FSoAtualiz = false;
            FTemAbatTet = false;
            PrecisReproc = false;
            FEhReproc = false;
            FEhAttBase = false;
            // Overrides the false set just above; FEhReproc later decides whether PrecisReproc may
            // be raised.
            FEhReproc = ehReproc;
            FObjFolha = objFolha;
            // Taken from the argument before codResum can be reassigned from the month items
            // below, so update-only mode depends only on what the caller passed.
            FSoAtualiz = codResum > 0;
            FEvtnoFixos = "|";
            // Competence is held without separators. Inserting "/" after the two month characters
            // gives the MM/yyyy text, which is prefixed with "01/" throughout to form the month's
            // first day.
            string Compet = FObjFolha.Compet.Value.ToString().Insert(2, "/");

            string strSQL;
            // Inner joins: a contract without matching SERVIDOR, CARGO or SETOR rows yields no
            // rows in any query that uses strFrom.
            string strFrom = "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
            // Left joins to this payroll and its summary for the contract, so the contract row
            // comes back even before a summary exists, with RF.CODIG_RESUM null.
            string strLeft = "left join FOLHA F on F.CODIG_FOLHA = '" + FObjFolha.Chave.Value.ToString() + "' left join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA and SV.CODIG_VINCU = RF.CODIG_VINCU";

            strSQL = "select SV.*, RF.CODIG_RESUM, FC.CODIG_RPMCG, ST.CODIG_RPMST";
            strSQL += " from SERVI_VINCU SV " + strFrom + " " + strLeft + " where SV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'";

            // In update-only mode the left joins become inner joins and the summary is filtered by
            // code. FTblMatric is then empty unless that summary belongs to this payroll and
            // contract, and Processar has no row to process.
            if (codResum > 0)
                strSQL = strSQL.Replace("left join", "join") + " and RF.CODIG_RESUM = '" + codResum.ToString() + "'";

            DataSet TblTemp = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            FTblMatric = TblTemp.Tables[0].DefaultView.ToTable();
            // Filled at the end of the constructor from DUPLO_VINCU; Processar reads it to decide
            // whether a non-main contract is promoted.
            FTblMatric.Columns.Add("TEMOUTRO");
            TblTemp.Dispose();

            // Extra rows join on SVEX.CODIG_VINEX equal to the contract code and reuse the same
            // inner and left joins as the contract query.
            strSQL = "select SVEX.* from SERVI_VINCU SV join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " + strFrom + " " + strLeft + " where SV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'";
            TblTemp = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            FTblSvExt = TblTemp.Tables[0].DefaultView.ToTable();
            TblTemp.Dispose();

            // Leaves are skipped in update-only mode, and attEvts may load them later through
            // carregAfast. This is the same overlap test as carregAfast, with extra joins that
            // drop contracts failing strFrom.
            if (!FSoAtualiz)
            {
                strSQL = "select AF.*, TPAF.CODIG_TIPEV from AFAST_MATERNIDADE AF " +
                    "join TIPOAFASTAM TPAF on AF.TIPOS_AFAST = TPAF.CODIG_TIPAF " +
                    "join SERVI_VINCU SV on AF.CODIG_VINCU = SV.CODIG_VINCU " + strFrom +
                    " where SV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'" +
                    " and ('" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet)) + "' between INICI_MATER and FINAL_MATER" +
                    " or '" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet).AddMonths(1).AddDays(-1)) + "' between INICI_MATER and FINAL_MATER" +
                    " or INICI_MATER between '" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet)) + "' and '" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + Compet).AddMonths(1).AddDays(-1)) + "')" +
                    " order by FINAL_MATER desc, AF.TIPOS_AFAST";
                TblTemp = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
                FTblAfast = TblTemp.Tables[0].DefaultView.ToTable();
                attTipAfast();
            }


            // Chooses which payrolls of the servant count as the same competence. For payroll
            // types other than 3, every non-type-3 payroll whose MES_FOLHA equals the
            // Funcao.soNumero text of Compet. For type 3, type-3 payrolls whose MES_FOLHA ends
            // with that text minus its first two characters.
            string strCompetMes = "F.TIPO_FOLHA <> '3' and F.MES_FOLHA = '" + Funcao.soNumero(Compet) + "'";
            if (FObjFolha.Tipo.Value.ToString().Equals("3"))
                strCompetMes = "F.TIPO_FOLHA = '3' and F.MES_FOLHA like '%" + Funcao.soNumero(Compet).Substring(2) + "'";
            // Column list shared with the duplicate-contract query further down, so rows of both
            // result sets have the same shape and can be imported into FTblItemMes.
            string strSelf = "SV.CODIG_SERVI, SV.VINCU_PRINC, RF.CODIG_RESUM, RF.CODIG_VINCU, RF.CODIG_FOLHA, TP.*, IT.CODIG_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT, F.TIPO_FOLHA, EF.ATIVO_EVENT, EF.COMP1_EVENT, EF.COMP2_EVENT, EF.ADD_NORMA, EF.ADD_FERIA, EF.ADD_RESCI, EF.ADD_DECIM";
            // Month items of all contracts of the servant (filtered by CODIG_SERVI, not by
            // contract), with this contract's fixed-event flags left-joined by event.
            strSQL = "select " + strSelf +
                " from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " + strFrom +
                " join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM" +
                " left join EVEN_FIXO EF on IT.CODIG_EVENT = EF.CODIG_EVENT" +
                " and EF.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'" +
                " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                " where SV.CODIG_SERVI = '" + sv.ChavServi.Value.ToString() + "' and " + strCompetMes;
            TblTemp = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            FTblItemMes = TblTemp.Tables[0].DefaultView.ToTable();
            // A caller passing null asks for items of other contracts to be merged; the
            // main-contract check below can also turn this on.
            bool ehVincAux = tblDuplVinc == null;
            // Only when the caller gave no summary and month items exist: the first month item of
            // this contract in this payroll supplies the summary code to reuse.
            if (FTblItemMes.Rows.Count > 0 && codResum == 0)
            {
                foreach (DataRow reg in FTblItemMes.Rows)
                    if (reg["CODIG_VINCU"].ToString().Equals(sv.CodVincul.Value.ToString()) && reg["CODIG_FOLHA"].ToString().Equals(objFolha.Chave.Value.ToString()))
                    {
                        codResum = Funcoes.StrToInt(reg["CODIG_RESUM"].ToString());
                        break;
                    }
                // For a main contract ("1"), a different summary code of the servant in this
                // payroll switches to auxiliary mode. codResum is reset to 0 so items come from
                // fixed events, and the servant's items in this payroll are imported below.
                if (codResum > 0 && sv.EhVincPrinc.Value.ToString().Equals("1"))
                {
                    foreach (DataRow reg in FTblItemMes.Rows)
                        if (reg["CODIG_FOLHA"].ToString().Equals(objFolha.Chave.Value.ToString()))
                            if (!codResum.ToString().Equals(reg["CODIG_RESUM"].ToString()))
                            {
                                ehVincAux = true;
                                codResum = 0;
                                break;
                            }
                }
            }

            // Fixed events of the contract with their type and linked formula, excluding link
            // codes 8 and 10, which attEvts computes through addCalcINSS and addCalcIRRF.
            strSQL = "select TP.*, EF.*, RPM.FORMU_RPMEV from EVEN_FIXO EF join SERVI_VINCU SV on EF.CODIG_VINCU = SV.CODIG_VINCU " +
                strFrom + " " + strLeft + " join TIPO_EVENTO TP on EF.CODIG_EVENT = TP.CODIG_TIPEV" +
                " left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV" +
                " where SV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "' and TP.EVVIN_TIPEV <> '8' and TP.EVVIN_TIPEV <> '10'";

            DataSet TblTempFix = null;
            // Fixed events are read separately only when an existing summary is reused outside
            // update-only mode, so they can be merged into its items below.
            if (!FSoAtualiz && codResum > 0)
                TblTempFix = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);


            // With a summary, the working set comes from its stored items instead of the fixed
            // events; without one, strSQL still holds the fixed-event query. The inner join to
            // RPM_EVENTO drops items whose type has no RPM row.
            if (codResum > 0)
                strSQL = "select TP.*, IT.*, RPM.FORMU_RPMEV, RF.CODIG_VINCU, EF.ATIVO_EVENT, EF.COMP1_EVENT, EF.COMP2_EVENT, EF.ADD_NORMA, EF.ADD_FERIA, EF.ADD_RESCI, EF.ADD_DECIM" +
                    " from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM" +
                    " left join EVEN_FIXO EF on IT.CODIG_EVENT = EF.CODIG_EVENT and EF.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'" +
                    " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                    " join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                    " where RF.CODIG_RESUM = '" + codResum.ToString() + "' and TP.EVVIN_TIPEV <> '8' and TP.EVVIN_TIPEV <> '10'";

            TblTemp = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            // The same query runs again after AddRemFixos so the rows it creates are read; this
            // happens only without a summary and with an empty first result.
            if (codResum == 0 && TblTemp.Tables[0].Rows.Count == 0)
            {
                // Adiciona os eventos fixos por vinculo caso eles nao existam
                EventFixo ef = new EventFixo(sv, Compet);
                ef.AddRemFixos(false, false, false);
                ef = null;
                TblTemp.Dispose();
                TblTemp = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            }

            // Merge step: every fixed event code goes into FEvtnoFixos. A fixed event missing from
            // the summary items is imported only when addEvtDel, starting from a fresh "|" list,
            // leaves it unlisted, meaning it applies to this payroll type and month. A fixed event
            // already present copies its VALOR_EVENT into the item unless the item's quantity is
            // 999.
            if (TblTempFix != null)
            {
                foreach (DataRow regTemp in TblTempFix.Tables[0].Rows)
                {
                    FEvtnoFixos += regTemp["CODIG_EVENT"].ToString() + "|";
                    DataRow Linha = utils.getLinhaTBL(TblTemp.Tables[0], "CODIG_EVENT", regTemp["CODIG_EVENT"].ToString());
                    if (Linha == null)
                    {
                        string vEvtDel = "|";
                        addEvtDel(regTemp, ref vEvtDel, Compet);
                        if (vEvtDel.Equals("|"))
                            TblTemp.Tables[0].ImportRow(regTemp);
                    }
                    else if (!Linha["QUANT_EVENT"].ToString().Equals("999"))
                        Linha["VALOR_EVENT"] = regTemp["VALOR_EVENT"].ToString();
                }
                TblTempFix.Dispose();
            }
            else
            {
                // Without a separate fixed-event read, every row of the working set is recorded as
                // fixed, including stored summary items in update-only mode.
                foreach (DataRow regTemp in TblTemp.Tables[0].Rows)
                    FEvtnoFixos += regTemp["CODIG_EVENT"].ToString() + "|";
            }


            // The fixed-event query has no CODIG_RESUM column. Later code reads it from every item
            // (the pruning loop in attEvts, for example), so it is added empty here.
            if (!Funcoes.columExist(TblTemp.Tables[0], "CODIG_RESUM"))
                TblTemp.Tables[0].Columns.Add("CODIG_RESUM");


            // Auxiliary mode: each month item of this payroll whose event and contract pair is
            // missing gets imported. ImportRow returns nothing, so the row is looked up again to
            // set CODIG_TIPEV to the event code and mark it active with ATIVO_EVENT "1".
            if (ehVincAux)
            {
                foreach (DataRow reg in FTblItemMes.Rows)
                    if (reg["CODIG_FOLHA"].ToString().Equals(FObjFolha.Chave.Value.ToString()))
                    {
                        DataRow Linha = utils.getLinhaTBL(TblTemp.Tables[0], "CODIG_EVENT", "CODIG_VINCU", reg["CODIG_EVENT"].ToString(), reg["CODIG_VINCU"].ToString());
                        if (Linha == null)
                        {
                            TblTemp.Tables[0].ImportRow(reg);
                            Linha = utils.getLinhaTBL(TblTemp.Tables[0], "CODIG_EVENT", "CODIG_VINCU", reg["CODIG_EVENT"].ToString(), reg["CODIG_VINCU"].ToString());
                            Linha["CODIG_TIPEV"] = reg["CODIG_EVENT"].ToString();
                            if (Funcoes.columExist(TblTemp.Tables[0], "ATIVO_EVENT"))
                                Linha["ATIVO_EVENT"] = "1";
                        }
                    }
            }

            FTblItem = TblTemp.Tables[0].DefaultView.ToTable();

            // Dependents are reached through the servant, so every contract of the same servant
            // gets the same set.
            strSQL = "select DP.* from DEPENDENTE DP join SERVIDOR S on DP.CODIG_SERVI = S.CODIG_SERVI join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where SV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'";
            FDSDepen = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);

            TblTemp.Dispose();

            TblTemp = infoBD.ObjConexao.getDataSet("select * from EVENT_PERSON", ref infoBD.Conn);
            FTblEvPerson = TblTemp.Tables[0].DefaultView.ToTable();
            TblTemp.Dispose();

            // FORMU_TEMPO holds per-run formula overrides written by addUpdEvtDR and
            // aplicCalcAutom; it starts empty for every row.
            FTblItem.Columns.Add("FORMU_TEMPO");


            // Replaced even when the caller passed a table, so the caller's previous contents are
            // not kept.
            tblDuplVinc = new DataTable();
            tblDuplVinc.Columns.Add("CODIG_VINCU");
            tblDuplVinc.Columns.Add("CODIG_RESUM");

            DataSet TblTempDuplItemMes = null;

            // For each contract row whose servant is in DUPLO_VINCU, TEMOUTRO becomes "S" and each
            // other contract of that servant is examined. When the other contract is main ("1")
            // and this one secondary ("2"), the other contract is listed once in tblDuplVinc with
            // the summary code of one of its month items, or an empty code. Any other pairing
            // merges that servant's month items from the duplicate query.
            foreach (DataRow regFTM in FTblMatric.Rows)
            {
                DataRow regLinha = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["DUPLO_VINCU"], "CODIG_SERVI", regFTM["CODIG_SERVI"].ToString());
                if (regLinha != null)
                {
                    regFTM["TEMOUTRO"] = "S";
                    DataRow[] ItemDuplaCurr = infoBD.frmPrin.DSMemor2.Tables["DUPLO_VINCU"].Select("CODIG_SERVI = '" + regFTM["CODIG_SERVI"].ToString() + "'");
                    foreach (DataRow regItemDup in ItemDuplaCurr)
                        if (!regFTM["CODIG_VINCU"].ToString().Equals(regItemDup["CODIG_VINCU"].ToString()))
                            if (regItemDup["VINCU_PRINC"].ToString().Equals("1") && regFTM["VINCU_PRINC"].ToString().Equals("2"))
                            {
                                regLinha = utils.getLinhaTBL(tblDuplVinc, "CODIG_VINCU", regItemDup["CODIG_VINCU"].ToString());
                                if (regLinha == null)
                                {
                                    string strRsArcr = "";
                                    regLinha = utils.getLinhaTBL(FTblItemMes, "CODIG_VINCU", regItemDup["CODIG_VINCU"].ToString());
                                    if (regLinha != null)
                                        strRsArcr = regLinha["CODIG_RESUM"].ToString();
                                    tblDuplVinc.Rows.Add(new object[] { regItemDup["CODIG_VINCU"].ToString(), strRsArcr });
                                }
                            }
                            else
                            {
                                // Runs at most once per constructor call. It reads month items of
                                // every servant with more than one contract having SITUA_SERVI "1"
                                // and FUNCA_SERVI other than 999999, and each servant's rows are
                                // then picked with Select.
                                if (TblTempDuplItemMes == null)
                                {
                                    strSQL = "select " + strSelf + " from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                    " join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM" +
                                    " left join EVEN_FIXO EF on IT.CODIG_EVENT = EF.CODIG_EVENT" +
                                    " and EF.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'" +
                                    " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                                    " where " + strCompetMes + " and SV.SITUA_SERVI = '1' and SV.FUNCA_SERVI <> 999999 and SV.CODIG_SERVI " +
                                    "in (select SV2.CODIG_SERVI from SERVI_VINCU SV2 where SV2.SITUA_SERVI = '1' and SV2.FUNCA_SERVI <> 999999 group by SV2.CODIG_SERVI" +
                                    " having count(SV2.CODIG_VINCU) > 1)";
                                    TblTempDuplItemMes = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
                                }

                                DataRow[] regTempDuplItemMesCurr = TblTempDuplItemMes.Tables[0].Select("CODIG_SERVI = '" + regFTM["CODIG_SERVI"].ToString() + "'");
                                foreach (DataRow regTmpDplImsCur in regTempDuplItemMesCurr)
                                {
                                    // Rows already present for the same payroll, contract and
                                    // event are skipped, so several contracts of one servant do
                                    // not import duplicates.
                                    regLinha = utils.getLinhaTBL(FTblItemMes, new string[] { "CODIG_FOLHA", "CODIG_VINCU", "CODIG_EVENT" }, new string[] { regTmpDplImsCur["CODIG_FOLHA"].ToString(), regTmpDplImsCur["CODIG_VINCU"].ToString(), regTmpDplImsCur["CODIG_EVENT"].ToString() });
                                    if (regLinha == null)
                                        FTblItemMes.ImportRow(regTmpDplImsCur);
                                }
                            }
                }
            }

            // AcceptChanges makes the loaded and edited rows the unchanged baseline; remEvtDR
            // relies on FTblItem.AcceptChanges to drop the rows it marks deleted.
            FTblMatric.AcceptChanges();
            FTblItem.AcceptChanges();

            if (TblTempDuplItemMes != null)
            {
                // FTblItemMes is accepted only when duplicate rows may have been imported into it.
                FTblItemMes.AcceptChanges();
                TblTempDuplItemMes.Dispose();
            }

            // Decides whether attEvts runs addCalcAbTet, based only on
            // TipoEvento.getEvByEvVinc(79) returning a positive value.
            FTemAbatTet = TipoEvento.getEvByEvVinc(79) > 0;
            // Runs after all imports, so rows from fixed events, summaries and other contracts all
            // get the default flag before attEvts calls addEvtDel on them.
            ajusCfgTpFolVaz(FTblItem);
            ajusCfgTpFolVaz(FTblItemMes);
        }

        /// <summary>
        /// Update-only mode, true when the constructor received a summary code. It skips leave
        /// loading and the leave and automatic-event block of attEvts. attEvts turns it off when
        /// the link-23 month item comes from a type "1" payroll with a quantity other than 999.
        /// </summary>
        private bool FSoAtualiz;
        /// <summary>
        /// True when an event type with link code 79 exists; attEvts then runs addCalcAbTet before
        /// the other totals.
        /// </summary>
        private bool FTemAbatTet;
        /// <summary>
        /// Raised by attEvts when a formula uses VLBT or VLLQ outside a reprocess run; it is public
        /// so the code holding this object can read it.
        /// </summary>
        public  bool PrecisReproc;
        /// <summary>
        /// Reprocess flag from the constructor; when true, PrecisReproc is not raised.
        /// </summary>
        private bool FEhReproc;
        /// <summary>
        /// Set by Processar from ehAttBase. When true, addUpdEvtDR and the addCalc methods return
        /// at once and aplicCalcAutom skips calculation, so only the bases are accumulated while
        /// item values are left uncalculated.
        /// </summary>
        private bool FEhAttBase; 

        /// <summary>
        /// Copies each column of linhItem into reg when reg has a column of the same name and the
        /// source value is not empty, always as text, so empty source values never clear the
        /// target. Used both to refresh rows and to fill new rows from a TIPO_EVENTO row.
        /// </summary>
        private void atualDR(DataRow reg, DataRow linhItem)
        {
            for (int i = 0; i < linhItem.Table.Columns.Count; i++)
                if (Funcoes.columExist(reg, linhItem.Table.Columns[i].ColumnName))
                    if (!linhItem[linhItem.Table.Columns[i].ColumnName].ToString().Equals(""))
                        reg[linhItem.Table.Columns[i].ColumnName] = linhItem[linhItem.Table.Columns[i].ColumnName].ToString();
        }

        /// <summary>
        /// Mirrors an item into the calculation table TblComEvt. The first row with the same event
        /// and contract in the same payroll receives linhItem's non-empty values, and any later
        /// match is zeroed so the event counts once. With no match the row is imported. Returns
        /// false only for a null row. Example: with two rows of event 12 for one contract in this
        /// payroll, the first is updated and the second gets VALOR_EVENT "0".
        /// </summary>
        private bool attTblEvto(DataTable TblComEvt, DataRow linhItem)
        {
            if (linhItem != null)
            {
                bool ehDuplicado = false;
                bool eMesmaComp = true;
                foreach (DataRow reg in TblComEvt.Rows)
                {
                    // Without a CODIG_FOLHA column eMesmaComp stays true, so every row counts as
                    // this payroll; with the column it is recomputed for each row.
                    if (Funcoes.columExist(reg, "CODIG_FOLHA"))
                        eMesmaComp = reg["CODIG_FOLHA"].ToString().Equals(FObjFolha.Chave.Value.ToString());
                    if (reg["CODIG_EVENT"].ToString().Equals(linhItem["CODIG_EVENT"].ToString()) && reg["CODIG_VINCU"].ToString().Equals(linhItem["CODIG_VINCU"].ToString()) && eMesmaComp)
                    {
                        if (!ehDuplicado)
                            atualDR(reg, linhItem);
                        else
                            reg["VALOR_EVENT"] = "0";
                        ehDuplicado = true;
                    }
                }

                if (!ehDuplicado)
                    TblComEvt.ImportRow(linhItem);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the first item of ItemCurr with this event code and contract and passes it to the
        /// overload above, or passes null when none matches.
        /// </summary>
        private bool attTblEvto(DataTable TblComEvt, int chavEvt, DataRow[] ItemCurr, string matric)
        {
            DataRow linhItem = null;
            foreach (DataRow regItemCur in ItemCurr)
                if (regItemCur["CODIG_EVENT"].ToString().Equals(chavEvt.ToString()) && regItemCur["CODIG_VINCU"].ToString().Equals(matric))
                {
                    linhItem = regItemCur;
                    break;
                }

            return attTblEvto(TblComEvt, linhItem);
        }

        /// <summary>
        /// Deletes every item whose code appears in the pipe list evtDelim: the event code, or the
        /// link code EVVIN_TIPEV when ehVinc is true. Items already stored under a summary are also
        /// deleted from ITENS_RESUMO at once. Example: "|24|28|" with ehVinc true removes the items
        /// linked 24 or 28.
        /// </summary>
        private void remEvtDR(ref DataRow[] ItemCurr, string evtDelim, ServiVincul sv, bool ehVinc)
        {
            string colCheckEvto = "CODIG_EVENT";

            if (ehVinc)
                colCheckEvto = "EVVIN_TIPEV";

            // Deleting while iterating is allowed because ItemCurr is an array snapshot, not the
            // table's row collection.
            foreach (DataRow regItemCur in ItemCurr)
                if (evtDelim.Contains("|" + regItemCur[colCheckEvto].ToString() + "|"))
                {
                    if (Funcoes.columExist(regItemCur, "CODIG_RESUM"))
                        if (!regItemCur["CODIG_RESUM"].ToString().Equals(""))
                            FObjFolha.ExecBco.alterBD("delete from ITENS_RESUMO where CODIG_RESUM = '" + regItemCur["CODIG_RESUM"].ToString() + "' and CODIG_EVENT = '" + regItemCur["CODIG_EVENT"].ToString() + "'");

                    regItemCur.Delete();
                }

            // AcceptChanges removes the deleted rows for good. The contract's rows are selected
            // again because the old array still holds the removed rows.
            FTblItem.AcceptChanges();
            ItemCurr = FTblItem.Select("CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'");
        }

        /// <summary>
        /// Inserts or updates the item for one calculated event in FTblItem. The event key comes
        /// from linhTipev's CODIG_TIPEV, and a negative quantity becomes 0. The first item whose
        /// CODIG_EVENT or CODIG_TIPEV equals the key is updated. Otherwise a new row is built on
        /// ItemCurr[0]'s table with its contract code, so ItemCurr must hold at least one row.
        /// forcTodFolh sets all four ADD_ flags to "1", which keeps the item for every payroll type
        /// in addEvtDel.
        /// </summary>
        private void addUpdEvtDR(ref DataRow[] ItemCurr, Evento evt, DataRow linhTipev, string formTemp, bool forcTodFolh)
        {
            // A null type row or a base-only run leaves the items untouched.
            if (linhTipev == null || FEhAttBase)
                return;

            evt.Chave = Funcoes.StrToInt(linhTipev["CODIG_TIPEV"].ToString());
            if (evt.Qtde < 0) evt.Qtde = 0;

            bool ehUpdate = false;
            foreach (DataRow regItemCur in ItemCurr)
                if (regItemCur["CODIG_EVENT"].ToString().Equals(evt.Chave.ToString()) || regItemCur["CODIG_TIPEV"].ToString().Equals(evt.Chave.ToString()))
                {
                    // atualDR copies the type row first; the value, quantity and FORMU_TEMPO set
                    // afterwards win over any same-named columns it brought.
                    atualDR(regItemCur, linhTipev);
                    regItemCur["VALOR_EVENT"] = evt.Valor.ToString();
                    regItemCur["QUANT_EVENT"] = evt.Qtde.ToString();
                    regItemCur["FORMU_TEMPO"] = formTemp;
                    if (forcTodFolh)
                    {
                        regItemCur["ADD_NORMA"] = "1";
                        regItemCur["ADD_FERIA"] = "1";
                        regItemCur["ADD_RESCI"] = "1";
                        regItemCur["ADD_DECIM"] = "1";
                    }
                    ehUpdate = true;
                    break;
                }

            if (!ehUpdate)
            {
                DataRow regNew = ItemCurr[0].Table.NewRow();
                atualDR(regNew, linhTipev);
                regNew["CODIG_VINCU"] = ItemCurr[0]["CODIG_VINCU"].ToString();
                regNew["EVVIN_TIPEV"] = linhTipev["EVVIN_TIPEV"].ToString();
                regNew["CODIG_TIPEV"] = evt.Chave.ToString();
                regNew["CODIG_EVENT"] = evt.Chave.ToString();
                regNew["TIPO_TIPEV"] = linhTipev["TIPO_TIPEV"].ToString();
                regNew["VALOR_EVENT"] = evt.Valor.ToString();
                regNew["QUANT_EVENT"] = evt.Qtde.ToString();
                regNew["FORMU_TEMPO"] = formTemp;
                if (forcTodFolh)
                {
                    regNew["ADD_NORMA"] = "1";
                    regNew["ADD_FERIA"] = "1";
                    regNew["ADD_RESCI"] = "1";
                    regNew["ADD_DECIM"] = "1";
                }
                ItemCurr[0].Table.Rows.Add(regNew);
                // The selection is refreshed only after an insert so the caller's array includes
                // the new row; an update changes a row the array already holds.
                ItemCurr = FTblItem.Select("CODIG_VINCU = '" + ItemCurr[0]["CODIG_VINCU"].ToString() + "'");
            }
        }

        /// <summary>
        /// Calculates one item and reports its base contributions. Item data is loaded into
        /// evFixAux and evt, and an empty FORMU_TEMPO is filled from EVENT_PERSON unless the link
        /// code is 6, 7, 8, 9, 10 or 15. Unless FEhAttBase is set, evt is calculated against
        /// evFixAux.TblComEvt. Any changed value or quantity is written back to regItem, and the
        /// row is mirrored into TblComEvt so later calculations see it.
        /// </summary>
        private void aplicCalcAutom(DataRow regItem, EventPadrao evFixAux, ref Evento evt, ref double baseINSS, ref double baseIPM, ref double baseIRRF, ref int qtdDepIRRF)
        {
            evFixAux.Tipo.Value = regItem["TIPO_TIPEV"].ToString();
            // valIni keeps the stored value from before calculation; the base outputs use this
            // value, not the recalculated one.
            double valIni = Funcoes.StrToCurr(regItem["VALOR_EVENT"].ToString());
            evt.Chave = Funcoes.StrToInt(regItem["CODIG_TIPEV"].ToString());
            evt.FormEvto = regItem["FORMU_TIPEV"].ToString();
            evt.FormEvtVinc = regItem["FORMU_RPMEV"].ToString();
            evFixAux.Qtde.Value = regItem["QUANT_EVENT"].ToString();
            evFixAux.Valor.Value = regItem["VALOR_EVENT"].ToString();
            evFixAux.FormTemp = regItem["FORMU_TEMPO"].ToString();
            if (evFixAux.FormTemp.Equals("") && !"|6|7|8|9|10|15|".Contains("|" + regItem["EVVIN_TIPEV"].ToString() + "|"))
            {
                DataRow regAux = utils.getLinhaTBL(FTblEvPerson, "CODIG_EVENT", "CODIG_VINCU", regItem["CODIG_TIPEV"].ToString(), evFixAux.Matricula.Value.ToString());
                if (regAux != null)
                {
                    evFixAux.FormTemp = regAux["FORMU_SERVI"].ToString();
                    regItem["FORMU_TEMPO"] = evFixAux.FormTemp;
                }
            }
            evt.Qtde = Funcoes.StrToCurr(regItem["QUANT_EVENT"].ToString());
            evt.Valor = Funcoes.StrToCurr(regItem["VALOR_EVENT"].ToString());
            // For event code 25 the stored value is discarded before calculation.
            if (evt.Chave == 25)
                evt.Valor = 0;

            if (!FEhAttBase)
            {
                evt.AtBasImpFed = false;
                evt.addBASE(evFixAux.TblComEvt, evFixAux, false);
                evt.Calcular();
            }

            if (valIni != evt.Valor)
                regItem["VALOR_EVENT"] = evt.Valor.ToString();

            if (Funcoes.StrToCurr(regItem["QUANT_EVENT"].ToString()) != evt.Qtde)
                regItem["QUANT_EVENT"] = evt.Qtde.ToString();

            string strFParBase;

            // "V" rows count with a positive sign when the APLIC_ column equals "1"; any other
            // type counts negative when the column equals "2". Example: a "D" row with stored
            // value 100 and APLIC_IRRF "2" sets baseIRRF to -100. The outputs are assigned, not
            // added, so callers pass fresh zeros and sum the results themselves.
            if (regItem["TIPO_TIPEV"].ToString().Equals("V"))
                strFParBase = "1";
            else
            {
                strFParBase = "2";
                valIni *= -1;
            }

            if (regItem["APLIC_PREVI"].ToString().Equals(strFParBase))
                baseINSS = valIni;
            if (regItem["APLIC_IPMA"].ToString().Equals(strFParBase))
                baseIPM = valIni;
            if (regItem["APLIC_IRRF"].ToString().Equals(strFParBase))
                baseIRRF = valIni;

            attTblEvto(evFixAux.TblComEvt, regItem);
        }

        /// <summary>
        /// Computes the total event whose link code is evtVc from everything in evFixAux.TblComEvt
        /// and subtracts inssJaDesc, the amount attEvts summed from other payrolls of the month. It
        /// then stores the total with addUpdEvtDR and mirrors it into TblComEvt. Expects
        /// TIPO_EVENTO in DSMemor2 to have a row for evtVc. Example: a calculated 300 with 120
        /// already taken gives 180.
        /// </summary>
        private void addCalcINSS(ref DataRow[] ItemCurr, EventPadrao evFixAux, double inssJaDesc, string evtVc)
        {
            DataRow regTotalInss;
            string Compet = FObjFolha.Compet.Value.ToString().Insert(2, "/");

            if (FEhAttBase)
                return;

            regTotalInss = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", evtVc);
            evFixAux.Tipo.Value = regTotalInss["TIPO_TIPEV"].ToString();
            Evento vTemEvTotaInss = new Evento(Compet, Funcoes.StrToInt(regTotalInss["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
            vTemEvTotaInss.AtBasImpFed = false;
            vTemEvTotaInss.Chave = Funcoes.StrToInt(regTotalInss["CODIG_TIPEV"].ToString());
            vTemEvTotaInss.addBASE(evFixAux.TblComEvt, evFixAux, false);
            vTemEvTotaInss.Calcular();
            vTemEvTotaInss.Valor -= inssJaDesc;

            addUpdEvtDR(ref ItemCurr, vTemEvTotaInss, regTotalInss, "", true);

            if (attTblEvto(evFixAux.TblComEvt, vTemEvTotaInss.Chave, ItemCurr, evFixAux.Vincul.CodVincul.Value.ToString()))
            {
            }
        }

        /// <summary>
        /// Same flow as addCalcINSS for the total linked evtVc. It also hands back through qtdDep
        /// the dependant count the calculation used, read before irrfJaDesc is subtracted, and
        /// Processar saves that count with the summary.
        /// </summary>
        private void addCalcIRRF(ref DataRow[] ItemCurr, EventPadrao evFixAux, double irrfJaDesc, string evtVc, ref int qtdDep)
        {
            DataRow regTotalIrrf;
            string Compet = FObjFolha.Compet.Value.ToString().Insert(2, "/");

            if (FEhAttBase)
                return;

            regTotalIrrf = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", evtVc);
            evFixAux.Tipo.Value = regTotalIrrf["TIPO_TIPEV"].ToString();
            Evento vTemEvTotaInss = new Evento(Compet, Funcoes.StrToInt(regTotalIrrf["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
            vTemEvTotaInss.AtBasImpFed = false;
            vTemEvTotaInss.Chave = Funcoes.StrToInt(regTotalIrrf["CODIG_TIPEV"].ToString());
            vTemEvTotaInss.addBASE(evFixAux.TblComEvt, evFixAux, false);
            vTemEvTotaInss.Calcular();
            qtdDep = vTemEvTotaInss.QtdDepIRRF;
            vTemEvTotaInss.Valor -= irrfJaDesc;

            addUpdEvtDR(ref ItemCurr, vTemEvTotaInss, regTotalIrrf, "", true);

            if (attTblEvto(evFixAux.TblComEvt, vTemEvTotaInss.Chave, ItemCurr, evFixAux.Vincul.CodVincul.Value.ToString()))
            {
            }
            vTemEvTotaInss = null;
        }

        /// <summary>
        /// Computes the link-79 total against a reduced calculation table holding only rows of this
        /// contract (CODIG_VINCU equal to Matricula) from payrolls other than type 4. A link-79 row
        /// there with quantity 999 fixes the value, which is passed on with quantity 999; otherwise
        /// the value starts at 0. abatJaDesc is subtracted before storing.
        /// </summary>
        private void addCalcAbTet(ref DataRow[] ItemCurr, EventPadrao evFixAux, double abatJaDesc)
        {
            DataRow regAbTet;
            string Compet = FObjFolha.Compet.Value.ToString().Insert(2, "/");

            if (FEhAttBase)
                return;

            regAbTet = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", "79");
            evFixAux.Tipo.Value = regAbTet["TIPO_TIPEV"].ToString();
            // Clone copies the columns only; the loop below fills the rows.
            DataTable tblOri = evFixAux.TblComEvt.Clone();
            double ValOri = 0;
            foreach (DataRow regTEC in evFixAux.TblComEvt.Rows)
                if (!regTEC["TIPO_FOLHA"].ToString().Equals("4"))
                    if (regTEC["CODIG_VINCU"].ToString().Equals(evFixAux.Matricula.Value.ToString()))
                    {
                        tblOri.ImportRow(regTEC);
                        if (regTEC["EVVIN_TIPEV"].ToString().Equals("79"))
                            if (Funcoes.StrToCurr(regTEC["QUANT_EVENT"].ToString()) == 999)
                                ValOri = Funcoes.StrToCurr(regTEC["VALOR_EVENT"].ToString());
                    }
            // Copy of the full table taken before the swap. Restoring from it after Calcular drops
            // anything the calculation wrote into the reduced table.
            DataTable tblTemAuxAbo = evFixAux.TblComEvt.DefaultView.ToTable();
            evFixAux.TblComEvt = tblOri;
            Evento vTemAbatHrFalt = new Evento(Compet, Funcoes.StrToInt(regAbTet["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
            vTemAbatHrFalt.FormEvto = regAbTet["FORMU_TIPEV"].ToString();
            vTemAbatHrFalt.FormEvtVinc = regAbTet["FORMU_RPMEV"].ToString();
            if (ValOri > 0)
            {
                evFixAux.Valor.Value = ValOri;
                evFixAux.Qtde.Value = "999";
                vTemAbatHrFalt.Qtde = 999;
                vTemAbatHrFalt.Valor = ValOri;
            }
            else
                evFixAux.Valor.Value = "0";
            vTemAbatHrFalt.AtBasImpFed = false;
            vTemAbatHrFalt.Chave = Funcoes.StrToInt(regAbTet["CODIG_TIPEV"].ToString());
            vTemAbatHrFalt.addBASE(evFixAux.TblComEvt, evFixAux, false);
            vTemAbatHrFalt.Calcular();
            tblOri.Dispose();
            evFixAux.TblComEvt = tblTemAuxAbo.DefaultView.ToTable();
            tblTemAuxAbo.Dispose();
            vTemAbatHrFalt.Valor -= abatJaDesc;

            addUpdEvtDR(ref ItemCurr, vTemAbatHrFalt, regAbTet, "", true);

            if (attTblEvto(evFixAux.TblComEvt, vTemAbatHrFalt.Chave, ItemCurr, evFixAux.Vincul.CodVincul.Value.ToString()))
            {
            }
            vTemAbatHrFalt = null;
        }

        /// <summary>
        /// Appends reg's event code to vEvtDel when the item does not belong on this payroll. Three
        /// tests apply in order: a link code outside 7, 8, 9, 10, 15, 28 and 79 whose ADD_ flags do
        /// not include the payroll type; ATIVO_EVENT "3"; or, when COMP1_EVENT exists, a validity
        /// window COMP1..COMP2 that excludes the payroll month. Callers check whether the list grew
        /// to learn the outcome.
        /// </summary>
        private void addEvtDel(DataRow reg, ref string vEvtDel, string compet)
        {
            // Payroll types allowed by the flags; for example, ADD_NORMA and ADD_FERIA set give
            // "|1|4|".
            string vEvtDelTip = "|";
            bool isHora75 = "|7|8|9|10|15|28|79|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|");
            if (reg["ADD_NORMA"].ToString().Equals("1")) vEvtDelTip += "1|";
            if (reg["ADD_DECIM"].ToString().Equals("1")) vEvtDelTip += "3|";
            if (reg["ADD_FERIA"].ToString().Equals("1")) vEvtDelTip += "4|";
            if (reg["ADD_RESCI"].ToString().Equals("1")) vEvtDelTip += "5|";
            int comp1, comp2;
            // Payroll month as the integer yyyyMM, compared with the window bounds below.
            int comparEvt = Funcoes.StrToInt(Funcoes.StrToDate("01/" + compet).ToString("yyyyMM"));

            // When this first test does not list the item, the ATIVO_EVENT and window tests still
            // apply, both for link codes in the isHora75 list and for items whose flags allow the
            // type.
            if (!isHora75 && !vEvtDelTip.Contains("|" + FObjFolha.Tipo.Value.ToString() + "|"))
                vEvtDel = vEvtDel + reg["CODIG_EVENT"].ToString() + "|";
            else if (reg["ATIVO_EVENT"].ToString().Equals("3"))
                vEvtDel = vEvtDel + reg["CODIG_EVENT"].ToString() + "|";
            else if (Funcoes.columExist(reg, "COMP1_EVENT"))
            {
                // A four-character bound is a month plus a two-digit year and gets "/20" inserted
                // after the month; six or more characters get "/" there. Any other length leaves
                // the lower bound open at 0.
                if (reg["COMP1_EVENT"].ToString().Length == 4)
                    comp1 = Funcoes.StrToInt(Funcoes.StrToDate("01/" + Funcao.soNumero(reg["COMP1_EVENT"].ToString()).Insert(2, "/20")).ToString("yyyyMM"));
                else if (reg["COMP1_EVENT"].ToString().Length >= 6)
                    comp1 = Funcoes.StrToInt(Funcoes.StrToDate("01/" + Funcao.soNumero(reg["COMP1_EVENT"].ToString()).Insert(2, "/")).ToString("yyyyMM"));
                else
                    comp1 = 0;

                // The upper bound is parsed the same way; other lengths leave it open at 999999.
                if (reg["COMP2_EVENT"].ToString().Length == 4)
                    comp2 = Funcoes.StrToInt(Funcoes.StrToDate("01/" + Funcao.soNumero(reg["COMP2_EVENT"].ToString()).Insert(2, "/20")).ToString("yyyyMM"));
                else if (reg["COMP2_EVENT"].ToString().Length >= 6)
                    comp2 = Funcoes.StrToInt(Funcoes.StrToDate("01/" + Funcao.soNumero(reg["COMP2_EVENT"].ToString()).Insert(2, "/")).ToString("yyyyMM"));
                else
                    comp2 = 999999;
                // Example: a window ending at month 04 of a year, on a payroll of month 05 of that
                // year, gives a comp2 below comparEvt, so the item is listed. A start month after
                // the payroll month lists it too.
                if (comp2 < comparEvt)
                    vEvtDel = vEvtDel + reg["CODIG_EVENT"].ToString() + "|";
                else if (comp1 > comparEvt)
                    vEvtDel = vEvtDel + reg["CODIG_EVENT"].ToString() + "|";
            }
        }

        /// <summary>
        /// Rebuilds the contract's items for this payroll, stopping with ItemCurr null when the
        /// contract ended before the month. For payroll type 1 subtype 1 outside update-only mode,
        /// it first splits the month among leave periods, adds or removes automatic events and
        /// prunes items. It then calculates every item, repeats formula-dependent ones, adds other
        /// payrolls' items to the calculation table and computes the totals. Finally it removes
        /// items left at zero or inactive. basePrevi and baseIRRF return the bases of this
        /// payroll's own items.
        /// </summary>
        private void attEvts(ref DataRow[] ItemCurr, ServiVincul sv, DataRow[] ItemMesCurr, ref double basePrevi, ref double baseIRRF, ref int qtdDepIRRF)
        {
            string Compet = FObjFolha.Compet.Value.ToString().Insert(2, "/");

            // An end date before the month's first day makes Processar skip the contract, since
            // Processar writes nothing when ItemCurr is null.
            if (!sv.FimContr.Value.ToString().Equals(""))
                if (Funcoes.StrToDate(sv.FimContr.Value.ToString()) < Funcoes.StrToDate("01/" + Compet))
                {
                    ItemCurr = null;
                    FMsgErro = "Encerramento automatico em: " + sv.FimContr.Value.ToString();
                    return;
                }

            // Gates the link-23 lookup and the whole leave and automatic-event block below.
            bool EhProlabora13 = FObjFolha.Tipo.Value.ToString().Equals("1") && FObjFolha.SubTipo.Value.ToString().Equals("1");

            // Shared calculation context: every Evento below receives evFixAux, and its TblComEvt
            // becomes the table the totals are calculated from.
            EventPadrao evFixAux = new EventFixo(sv, Compet);
            evFixAux.setAuxEventConf(false);
            evFixAux.State = Componentes.SYRELIN.Bases.Tipos.State.dsBrowse;

            string FormTroca = "";
            string vEvtDelTip = "";
            string strExpuluir = "";
            string vEvtDelTipFol = "|";
            bool FApliInsal = false;
            double diasFaltaEsc = 0;
            DataRow regXObter;

            // Month item linked 23 for this contract, searched only when the gate holds.
            if (EhProlabora13)
                regXObter = regXObter = utils.getLinhaTBL(ItemMesCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { "23", sv.CodVincul.Value.ToString() });
            else
                regXObter = null;

            // Atualiza qtd de dias se for aplicar insalubrisdade 
            if (regXObter != null)
            {
                // ErroTrabalhado is true when the link-23 item comes from a type "1" payroll.
                bool ErroTrabalhado = regXObter["TIPO_FOLHA"].ToString().Equals("1");

                diasFaltaEsc = Funcoes.StrToCurr(regXObter["QUANT_EVENT"].ToString());

                // Quantity 999 clears ErroTrabalhado and, after the cap, counts as 30, so
                // FApliInsal becomes true. Quantity 10 from a type "1" payroll keeps
                // ErroTrabalhado true and FApliInsal false, and those 10 days are later subtracted
                // from the base event's quantity when it is upserted.
                if (diasFaltaEsc == 999)
                    ErroTrabalhado = false;

                if (diasFaltaEsc > 30)
                    diasFaltaEsc = 30;

                if (ErroTrabalhado)
                    FApliInsal = false;
                else if (diasFaltaEsc == 30)
                    FApliInsal = true;

                // With 30 days from a type "1" payroll, every "V" item except links 16, 18 and 23
                // is marked ATIVO_EVENT "3", which the final sweep of this method removes.
                if (ErroTrabalhado && diasFaltaEsc == 30)
                    if (Funcoes.columExist(ItemCurr[0], "ATIVO_EVENT"))
                        foreach (DataRow regICur in ItemCurr)
                            if (regICur["TIPO_TIPEV"].ToString().Equals("V"))
                                if (!"|16|18|23|".Contains("|" + regICur["EVVIN_TIPEV"].ToString() + "|"))
                                    regICur["ATIVO_EVENT"] = "3";
                // Leaving update-only mode here lets the leave block below run, so leaves are
                // loaded now if the constructor skipped them.
                if (ErroTrabalhado)
                {
                    FSoAtualiz = false;
                    if (FTblAfast == null)
                        carregAfast(sv, Compet);
                }
            }

            // EvtnCodAfst is the link code of the base event (1, or 2 in the cases chosen below).
            // EvtnCodAfMat is the link code for the second leave part (53, or 64 when TipPrevid is
            // "2"). EvtnCodMatr takes the event code of a second leave row.
            var EvtnCodAfst = 1;
            var EvtnCodAfMat = 53;
            var EvtnCodMatr = 0;
            bool ehOutroPatron = sv.TipPrevid.Value.ToString().Equals("2");
            // The day counters split the month into the employer part (diaEmpresa), the part of a
            // type 50 or 52 leave after its 120th day (diaManifMater), a second leave (diaInss)
            // and uncovered days (diaFalta). For hourly contracts they are converted to hours.
            double diaManifMater = 0;
            double diaEmpresa = 0;
            double diaInss = 0;
            double diaFalta = 0;
            double valDiaInss = 0;
            double valDiaEmpresa = 0;
            double FHrsMes = 0;
            bool tipoEvtAfst = false;
            bool isAfastMater = false;

            // Runs only for payroll type 1 subtype 1 outside update-only mode; everything up to
            // the QtdVale adjustment lives in this block.
            if (EhProlabora13 && !FSoAtualiz)
            {
                // Rows come ordered by end date descending, so this is the leave ending last; the
                // second row, if any, is taken as the earlier leave.
                DataRow regAfastMater = utils.getLinhaTBL(FTblAfast, "CODIG_VINCU", sv.CodVincul.Value.ToString());
                DataRow regAfastMater2 = null;
                if (regAfastMater != null)
                {
                    if (FTblAfast.Rows.Count > 1)
                        regAfastMater2 = FTblAfast.Rows[1];
                }

                bool outraAfast = false;
                // The month is treated as 30 days; diaEmpresa starts at the full month and is
                // reduced by the leave split.
                diaEmpresa = 30;
                DataRow regTAfas = null;
                DateTime datIni = Funcoes.StrToDate("01/" + Compet);
                DateTime datFin = datIni.AddMonths(1).AddDays(-1);

                if (regAfastMater != null)
                {
                    // tipoEvtAfst marks leave types 10, 20, 30 and 40; on a full month, the
                    // TIPO_EXIBE 1 branch then queues the other items for exclusion.
                    tipoEvtAfst = "|10|20|30|40|".Contains("|" + regAfastMater["TIPOS_AFAST"].ToString() + "|");

                    regTAfas = utils.getLinhaTBL(FTblTipAfast, "CHAVE_AFAST", Funcoes.StrToInt(regAfastMater["TIPOS_AFAST"].ToString()).ToString());
                    // A leave type without configuration gets one created with default values from
                    // frmEvrAfast and inserted. Types are then reloaded and the leave is read
                    // again by its start date so both rows can be found. This reread replaces
                    // FTblAfast with leaves of that start date only, while regAfastMater2 keeps
                    // the row taken earlier.
                    if (regTAfas == null)
                    {
                        TipoAfastam2 objTA = new TipoAfastam2();
                        objTA.Chave = Funcoes.StrToInt(regAfastMater["TIPOS_AFAST"].ToString());

                        ConfTipAfast objCTA = new ConfTipAfast();
                        objCTA.fieldByName("CHAVE_AFAST", false).Value = regAfastMater["TIPOS_AFAST"].ToString();
                        frmEvrAfast.addVlrPadrConfTpAfast(Funcoes.StrToInt(regAfastMater["CODIG_TIPEV"].ToString()), ref objCTA, sv, true);
                        objCTA.inserir();
                        objCTA = null;

                        objTA = null;
                        attTipAfast();

                        string temSQL = "select AF.*, TPAF.CODIG_TIPEV from AFAST_MATERNIDADE AF " +
                            "join TIPOAFASTAM TPAF on AF.TIPOS_AFAST = TPAF.CODIG_TIPAF " +
                            " where AF.CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'" +
                            " and AF.INICI_MATER = '" + FObjFolha.ExecBco.getFormDatSQL(Funcoes.StrToDate(regAfastMater["INICI_MATER"].ToString())) + "'" +
                            " order by AF.FINAL_MATER desc, AF.TIPOS_AFAST";
                        DataSet TblTemAux = infoBD.ObjConexao.getDataSet(temSQL, ref infoBD.Conn);
                        FTblAfast = TblTemAux.Tables[0].DefaultView.ToTable();
                        TblTemAux.Dispose();

                        regAfastMater = utils.getLinhaTBL(FTblAfast, "CODIG_VINCU", sv.CodVincul.Value.ToString());
                        regTAfas = utils.getLinhaTBL(FTblTipAfast, "CHAVE_AFAST", Funcoes.StrToInt(regAfastMater["TIPOS_AFAST"].ToString()).ToString());
                    }

                    // An empty IGNOR_PARCI is treated as "1" from here on; only the in-memory row
                    // changes.
                    if (regTAfas["IGNOR_PARCI"].ToString().Equals(""))
                        regTAfas["IGNOR_PARCI"] = "1";

                    DateTime datAux;
                    DateTime dIniAux = Funcoes.StrToDate(regAfastMater["INICI_MATER"].ToString());
                    DateTime dFimAux = Funcoes.StrToDate(regAfastMater["FINAL_MATER"].ToString());
                    DateTime dFimAux2 = dFimAux;
                    // REMBS_AFAST supplies the daily value for both the employer part and the
                    // second part; a second leave row may replace valDiaInss later.
                    valDiaEmpresa = Funcoes.StrToCurr(regAfastMater["REMBS_AFAST"].ToString());
                    valDiaInss = valDiaEmpresa;

                    // TIPO_EXIBE "3" skips all day counting and only sets isAfastMater, which
                    // later triggers removal of leave events and the base-event upsert.
                    if (!regTAfas["TIPO_EXIBE"].ToString().Equals("3"))
                    {
                        // Leave types 50 and 52 are split after 120 days, with dFimAux2 as the
                        // 120th day (start plus 119). datAux is the following day when the leave
                        // lasts longer, and DateTime.MaxValue otherwise, so the second part exists
                        // only when it starts inside the leave.
                        if ("|50|52|".Contains("|" + regAfastMater["TIPOS_AFAST"].ToString() + "|"))
                        {
                            datAux = DateTime.MaxValue;
                            dFimAux2 = dIniAux.AddDays(119);
                            if (dFimAux2 > dFimAux)
                                dFimAux2 = dFimAux;
                            else
                                datAux = dFimAux2.AddDays(1);
                            if (datAux > dFimAux)
                                datAux = DateTime.MaxValue;
                            // The second part is counted only when it starts by the month's last
                            // day.
                            if (datAux <= datFin)
                            {
                                if (datAux > datIni)
                                {
                                    // Example: a second part starting on day 11 gives 31 - 11 =
                                    // 20. If the leave ends on day 25 of a 30-day month, 30 - 25 -
                                    // 1 = 4 is subtracted, leaving 16, and diaEmpresa becomes 30 -
                                    // 16 = 14.
                                    diaManifMater = 31 - datAux.Date.Day;
                                    // Quando os dois periodos de afast
                                    // estao em um no mes so ai paga todos
                                    // os periodos compativeis com o mes
                                    if (dFimAux < datFin)
                                        diaManifMater -= (datFin.Day - dFimAux.Day - 1);
                                }
                                else if (dFimAux < datFin && dFimAux.Date.Day < 30)
                                    diaManifMater = dFimAux.Date.Day;
                                else
                                    diaManifMater = 30;

                                diaEmpresa -= diaManifMater;
                                if (diaManifMater + diaEmpresa < 30)
                                    outraAfast = true;
                            }
                        }

                        // A leave starting after the first day sets outraAfast and counts 31 minus
                        // the start day. If the first part also ends before day 30 and before the
                        // month's end, the count becomes end minus start, plus 1 when both days
                        // fall in the same month. Example: start day 10 and end day 20 of this
                        // month give 21 first, then 11.
                        if (dIniAux > datIni)
                        {
                            outraAfast = true;
                            diaEmpresa = 31 - dIniAux.Date.Day;
                            if (dFimAux2 < datFin && dFimAux2.Date.Day < 30)
                            {
                                if (dFimAux2.ToString("MMyyyy").Equals(dIniAux.ToString("MMyyyy")))
                                    diaEmpresa = dFimAux2.Date.Day - dIniAux.Date.Day + 1;
                                else
                                    diaEmpresa = dFimAux2.Date.Day - dIniAux.Date.Day;
                            }
                        }
                        else if (dFimAux2 < datFin && dFimAux2 >= datIni && dFimAux2.Date.Day < 30)
                        {
                            // A first part ending inside the month before day 30 counts up to its
                            // end day, and outraAfast shows whether the parts fill 30 days.
                            diaEmpresa = dFimAux2.Date.Day;
                            outraAfast = diaEmpresa + diaManifMater < 30;
                        }

                        // A first part lying entirely before this month contributes no employer
                        // days.
                        if (dFimAux2 < datIni)
                            diaEmpresa = 0;

                        // A contract ending in this month caps the month at its end day; day 31 is
                        // cut back to 30 below.
                        int diaMesMax = 30;
                        if (!sv.FimContr.Value.ToString().Equals(""))
                        {
                            if (Funcoes.StrToDate(sv.FimContr.Value.ToString()).ToString("MMyyyy").Equals(Compet.Replace("/", "")))
                                diaMesMax = Funcoes.StrToDate(sv.FimContr.Value.ToString()).Day;
                        }

                        // Second leave row: its event code goes to EvtnCodMatr. diaInss counts
                        // from the later of its start and day 1 to the earlier of its end and the
                        // first leave's start, both ends included. Example: a leave running from a
                        // prior month past a first leave starting on day 12 gives 12 - 1 + 1 = 12.
                        if (regAfastMater2 != null)
                        {
                            EvtnCodMatr = Funcoes.StrToInt(regAfastMater2["CODIG_TIPEV"].ToString());
                            dIniAux = Funcoes.StrToDate(regAfastMater2["INICI_MATER"].ToString());
                            dFimAux = Funcoes.StrToDate(regAfastMater2["FINAL_MATER"].ToString());
                            if (dIniAux < datIni)
                                dIniAux = datIni;
                            if (dFimAux > Funcoes.StrToDate(regAfastMater["INICI_MATER"].ToString()))
                                dFimAux = Funcoes.StrToDate(regAfastMater["INICI_MATER"].ToString());
                            diaInss = dFimAux.Date.Day - dIniAux.Date.Day + 1;
                        }

                        if (diaMesMax > 30)
                            diaMesMax = 30;

                        // Days not covered become diaFalta. Example: diaEmpresa 11, no other part
                        // and diaMesMax 30 give 19.
                        if ((diaEmpresa + diaManifMater + diaInss) < 30)
                            diaFalta = diaMesMax - diaEmpresa - diaManifMater - diaInss;


                        // This recomputation overrides every earlier outraAfast value: the month
                        // is partial when days are missing or when the contract end caps the month
                        // below 30.
                        outraAfast = diaFalta > 0 || diaMesMax != 30;
                    }
                    else
                        isAfastMater = true;

                    // Hourly contracts convert day counts to hours at FHrsMes / 30 per day, with 0
                    // hours read as 100; multiplying and dividing by FHrsMes leaves the value
                    // unchanged before rounding. Example: 160 hours and 15 days give 80 hours, and
                    // a partial month leaves 160 - 80 = 80 hours in diaFalta.
                    FHrsMes = Convert.ToDouble(sv.HoraMes.Value);
                    if (FHrsMes == 0)
                        FHrsMes = 100;

                    if (sv.Horista.Value.ToString().Equals("1"))
                    {
                        FHrsMes = Math.Round(FHrsMes, 2);
                        diaEmpresa = (FHrsMes / 30) * diaEmpresa;
                        diaEmpresa = Math.Round(diaEmpresa * FHrsMes / FHrsMes, 2);
                        if (diaManifMater > 0)
                        {
                            diaManifMater = (FHrsMes / 30) * diaManifMater;
                            diaManifMater = Math.Round(diaManifMater * FHrsMes / FHrsMes, 2);
                        }
                        if (diaInss > 0)
                        {
                            diaInss = (FHrsMes / 30) * diaInss;
                            diaInss = Math.Round(diaInss * FHrsMes / FHrsMes, 2);
                        }
                        if (outraAfast)
                            diaFalta = Math.Round(FHrsMes - diaEmpresa - diaManifMater - diaInss, 2);
                    }
                }
                else
                {
                    // Without a leave no employer or second-part days remain, so the check below
                    // removes the leave events.
                    diaEmpresa = 0;
                    diaManifMater = 0;
                }

                if (ehOutroPatron)
                    EvtnCodAfMat = 64;

                // The second-part event is removed by link code when no such days exist.
                if (diaManifMater == 0)
                    remEvtDR(ref ItemCurr, "|" + EvtnCodAfMat + "|", sv, true);

                // The && binds looser than |, so this reads (no leave days | TIPO_EXIBE "3") &&
                // not update-only. Events of every leave type are then removed: codes from
                // frmAfastamento.getArrTipAfast and every CODIG_TIPEV of TIPOAFASTAM, the latter
                // cached in DSMemor2 as TPAFEVT.
                if (diaEmpresa + diaManifMater + diaInss == 0 | isAfastMater && FSoAtualiz == false)
                {
                    remEvtDR(ref ItemCurr, "|" + EvtnCodAfMat + "|", sv, true);

                    vEvtDelTip = "|";
                    TipoAfastam2[] arrTAAux = frmAfastamento.getArrTipAfast();

                    for (int i = 0; i < arrTAAux.Length; i++)
                        if (arrTAAux[i].CodEvto > 0)
                            vEvtDelTip = vEvtDelTip + arrTAAux[i].CodEvto.ToString() + "|";

                    arrTAAux = null;
                    remEvtDR(ref ItemCurr, vEvtDelTip, sv, false);

                    DataSet TblTAEvt = infoBD.frmPrin.getDSMemor2("TPAFEVT", "");
                    if (TblTAEvt == null)
                    {
                        TblTAEvt = infoBD.ObjConexao.getDataSet("select TPAF.CODIG_TIPEV from TIPOAFASTAM TPAF", ref infoBD.Conn);
                        addTblDsMemor(TblTAEvt.Tables[0].DefaultView.ToTable(), "TPAFEVT");
                    }

                    vEvtDelTip = "|";
                    foreach (DataRow reg in TblTAEvt.Tables[0].Rows)
                        if (!reg["CODIG_TIPEV"].ToString().Equals(""))
                            vEvtDelTip = vEvtDelTip + reg["CODIG_TIPEV"].ToString() + "|";

                    TblTAEvt.Dispose();
                    remEvtDR(ref ItemCurr, vEvtDelTip, sv, false);
                }

                // EvtnCodAfst becomes 2 when EventFixo.EhAgPolit says so, or when CarVinc is 11 or
                // 12 and Empresa.CnpjPrinc differs from a fixed value; the other base link code is
                // then removed.
                if (EventFixo.EhAgPolit(sv.CarVinc.Value.ToString(), sv, true))
                    EvtnCodAfst = 2;
                else if ((sv.CarVinc.Value.ToString().Equals("11") || sv.CarVinc.Value.ToString().Equals("12")) &&
                    !"22980999000115".Equals(Empresa.CnpjPrinc))
                    EvtnCodAfst = 2;

                if (EvtnCodAfst == 1)
                    remEvtDR(ref ItemCurr, "|2|", sv, true);
                else
                    remEvtDR(ref ItemCurr, "|1|", sv, true);

                // If every item was removed, a zero-valued base event is added so later code that
                // reads ItemCurr[0] and builds rows on its table has a row.
                if (ItemCurr.Length == 0)
                {
                    regXObter = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", EvtnCodAfst.ToString());
                    DataRow NovaLinha = FTblItem.NewRow();
                    NovaLinha["CODIG_VINCU"] = sv.CodVincul.Value.ToString();
                    NovaLinha["CODIG_EVENT"] = regXObter["CODIG_TIPEV"].ToString();
                    NovaLinha["EVVIN_TIPEV"] = regXObter["EVVIN_TIPEV"].ToString();
                    NovaLinha["VALOR_EVENT"] = "0";
                    FTblItem.Rows.Add(NovaLinha);
                    ItemCurr = FTblItem.Select("CODIG_VINCU = '" + sv.CodVincul.Value.ToString() + "'");
                }

                // Adiciona o tempo que o empregador vai pagar caso seja a primeira
                // exibição do afastamento de maternidade
                if (regAfastMater == null || outraAfast || isAfastMater)
                {
                    // Base event upsert for no leave, a partial month or TIPO_EXIBE "3": the
                    // stored value and quantity of the existing item are the starting point.
                    regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { EvtnCodAfst.ToString(), sv.CodVincul.Value.ToString() });
                    Evento vtemAbatHrFalt = new Evento(Compet, EvtnCodAfst, evFixAux, FDSDepen);

                    if (regXObter != null)
                    {
                        // Ajusta o valor e qtd que ja esta no banco que prevalece
                        vtemAbatHrFalt.Valor = Funcoes.StrToCurr(regXObter["VALOR_EVENT"].ToString());
                        vtemAbatHrFalt.Qtde = Funcoes.StrToCurr(regXObter["QUANT_EVENT"].ToString());
                    }

                    // The template row prefers an active (ATIVO_EVENT "1") base item and falls
                    // back to the TIPO_EVENTO row for the link code.
                    regXObter = utils.getLinhaTBL(ItemCurr[0].Table, "EVVIN_TIPEV", "CODIG_VINCU", EvtnCodAfst.ToString(), sv.CodVincul.Value.ToString());
                    if (regXObter != null)
                        if (!regXObter["ATIVO_EVENT"].ToString().Equals("1"))
                            regXObter = utils.getLinhaTBL(ItemCurr[0].Table, new string[] { "EVVIN_TIPEV", "CODIG_VINCU", "ATIVO_EVENT" }, new string[] { EvtnCodAfst.ToString(), sv.CodVincul.Value.ToString(), "1" });
                    if (regXObter == null)
                        regXObter = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", EvtnCodAfst.ToString());

                    // The quantity is the missing days for a partial month. Otherwise it comes
                    // from getQtdHrDia, unless the stored quantity is 999. Link-23 days found
                    // earlier are then subtracted.
                    if (outraAfast)
                        vtemAbatHrFalt.Qtde = diaFalta;
                    else if (!vtemAbatHrFalt.Qtde.ToString().Equals("999"))
                        vtemAbatHrFalt.Qtde = ((EventFixo)evFixAux).getQtdHrDia();

                    if (diasFaltaEsc > 0)
                        vtemAbatHrFalt.Qtde -= diasFaltaEsc;

                    // A partial month with a daily value gets a formula text such as
                    // "(3000/30)*QTDF19" for value 3000 and 19 days, with hours in place of 30 for
                    // hourly contracts. The text is kept only when IGNOR_PARCI is "2".
                    FormTroca = "";
                    if (outraAfast && valDiaEmpresa > 0)
                    {
                        if (sv.Horista.Value.ToString().Equals("1"))
                            FormTroca = "(" + valDiaEmpresa.ToString() + "/" + FHrsMes.ToString() + ")*QTDF" + diaFalta.ToString();
                        else
                            FormTroca = "(" + valDiaEmpresa.ToString() + "/30)*QTDF" + diaFalta.ToString();
                    }

                    if (outraAfast)
                        if (!regTAfas["IGNOR_PARCI"].ToString().Equals("2"))
                            FormTroca = "";

                    // FApliInsal with base link 2 replaces the formula with SB/30 times the
                    // computed quantity.
                    if (FApliInsal && regXObter["EVVIN_TIPEV"].ToString().Equals("2"))
                        FormTroca = "(SB/30)*QTDF" + vtemAbatHrFalt.Qtde.ToString();

                    addUpdEvtDR(ref ItemCurr, vtemAbatHrFalt, regXObter, FormTroca, true);

                    vtemAbatHrFalt = null;

                    // After the upsert, a positive diaFalta is written again as the quantity,
                    // overriding the link-23 subtraction made above.
                    if (diaFalta > 0)
                    {
                        regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { EvtnCodAfst.ToString(), sv.CodVincul.Value.ToString() });
                        regXObter["QUANT_EVENT"] = diaFalta.ToString();
                    }
                }

                // Automatic events: FormTroca collects comma-separated link codes to add, and
                // vEvtDelTip collects pipe-separated link codes to remove. Example: SalFamAut "1"
                // with TipPrevid other than "2", TrienAut "1", QuinqAut off, OpcEvtProg not "1"
                // and no CPC condition give "7,4" to add and "|48|25|" to remove.
                FormTroca = "";
                vEvtDelTip = "|";
                if (sv.SalFamAut.Value.ToString().Equals("1"))
                {
                    if (ehOutroPatron)
                        FormTroca = FormTroca + "15,";
                    else
                        FormTroca = FormTroca + "7,";
                }
                else
                    vEvtDelTip = vEvtDelTip + "7|15|";


                if (sv.TrienAut.Value.ToString().Equals("1"))
                    FormTroca = FormTroca + "4,";

                if (sv.QuinqAut.Value.ToString().Equals("1"))
                    FormTroca = FormTroca + "5,";

                var evtProgOpc = frmPrincipal.OpcEvtProg;
                if (evtProgOpc.ToString().Equals("1"))
                    FormTroca = FormTroca + "48,";
                else
                    vEvtDelTip = vEvtDelTip + "48|";

                // Link 25 is added only when Cargo differs from Funcao and frmPrincipal.AddCPC is
                // set.
                if (!sv.Cargo.Value.ToString().Equals(sv.Funcao.Value.ToString()) && frmPrincipal.AddCPC)
                    FormTroca = FormTroca + "25,";
                else
                    vEvtDelTip = vEvtDelTip + "25|";


                // The trailing comma is dropped before splitting. Each link code is upserted with
                // a fresh Evento, and its value is calculated later with the other items.
                if (!FormTroca.Equals(""))
                {
                    FormTroca = FormTroca.Remove(FormTroca.Length - 1);
                    string[] arrFT = FormTroca.Split(',');
                    foreach (string strEvt in arrFT)
                    {
                        regXObter = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", strEvt);
                        Evento vtemAbatHrFalt = new Evento(Compet, Funcoes.StrToInt(strEvt), evFixAux, FDSDepen);
                        addUpdEvtDR(ref ItemCurr, vtemAbatHrFalt, regXObter, "", true);
                        vtemAbatHrFalt = null;
                    }
                }
                // Link 24 is removed for a full-month leave unless the leave type is 84.
                if (!outraAfast)
                    if (regAfastMater != null)
                        if (!"|84|".Contains("|" + regAfastMater["TIPOS_AFAST"].ToString() + "|"))
                            vEvtDelTip = vEvtDelTip + "24|";
                if (vEvtDelTip.Length > 1)
                    remEvtDR(ref ItemCurr, vEvtDelTip, sv, true);


                // Leave with its own event, shown with TIPO_EXIBE 1 or 2. On a full month, the
                // first base item is turned into the leave event with the employer days when no
                // leave item exists yet; otherwise the base item's code is queued in strExpuluir.
                if (regAfastMater != null)
                    if (Funcoes.StrToInt(regAfastMater["CODIG_TIPEV"].ToString()) > 0)
                    {
                        if ("|1|2|".Contains("|" + regTAfas["TIPO_EXIBE"].ToString() + "|"))
                        {
                            regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "CODIG_EVENT", "CODIG_VINCU" }, new string[] { regAfastMater["CODIG_TIPEV"].ToString(), sv.CodVincul.Value.ToString() });
                            strExpuluir = "|";

                            if (!outraAfast)
                            {
                                foreach (DataRow reg in ItemCurr)
                                    if ("|1|2|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                                    {
                                        if (regXObter == null)
                                        {
                                            reg["CODIG_EVENT"] = regAfastMater["CODIG_TIPEV"].ToString();
                                            reg["QUANT_EVENT"] = diaEmpresa.ToString();
                                        }
                                        else
                                            strExpuluir += reg["CODIG_EVENT"].ToString() + "|";

                                        break;
                                    }
                            }

                            // Employer days become a leave item with a daily-value formula:
                            // TIPO_EXIBE "2" takes the monthly base salary from
                            // Cargo.getSalBasMens, and a formula starting "(0)" zeroes the value.
                            // Without employer days, the leave event is queued for exclusion
                            // instead.
                            if (diaEmpresa > 0)
                            {
                                regXObter = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "CODIG_TIPEV", regAfastMater["CODIG_TIPEV"].ToString());
                                Evento vtemAfast = new Evento(Compet, Funcoes.StrToInt(regXObter["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
                                vtemAfast.Chave = Funcoes.StrToInt(regXObter["CODIG_TIPEV"].ToString());
                                vtemAfast.FormEvto = regXObter["FORMU_TIPEV"].ToString();
                                vtemAfast.FormEvtVinc = regXObter["FORMU_RPMEV"].ToString();
                                if (regTAfas["TIPO_EXIBE"].ToString().Equals("2"))
                                {
                                    Cargo objCarg = new Cargo();
                                    valDiaEmpresa = objCarg.getSalBasMens(sv, Funcoes.StrToDate("01/" + Compet), false, true, 1);
                                    objCarg = null;
                                }
                                else if (vtemAfast.getFormu().StartsWith("(0)"))
                                    valDiaEmpresa = 0;

                                // A base-link Evento is reused with the leave type row, so
                                // addUpdEvtDR keys the item by the leave event's CODIG_TIPEV.
                                vtemAfast = new Evento(Compet, EvtnCodAfst, evFixAux, FDSDepen);
                                vtemAfast.Qtde = diaEmpresa;
                                if (sv.Horista.Value.ToString().Equals("1"))
                                    FormTroca = "(" + valDiaEmpresa.ToString() + "/" + FHrsMes.ToString() + ")*QTDF" + diaEmpresa.ToString();
                                else
                                    FormTroca = "(" + valDiaEmpresa.ToString() + "/30)*QTDF" + diaEmpresa.ToString();
                                addUpdEvtDR(ref ItemCurr, vtemAfast, regXObter, FormTroca, true);
                                vtemAfast = null;
                            }
                            else
                                strExpuluir += regAfastMater["CODIG_TIPEV"].ToString() + "|";

                            // TIPO_EXIBE "1": every item other than the leave event is considered
                            // unless it is a base item while days are missing or has NATUR_ESOCI
                            // 4010. With tipoEvtAfst on a full month all of these are queued;
                            // otherwise only "V" fixed events whose link is not in EVVIN_AJCUS,
                            // whose commas are turned into pipes.
                            if (regTAfas["TIPO_EXIBE"].ToString().Equals("1"))
                            {
                                string usaEvVncAfM = "|" + regTAfas["EVVIN_AJCUS"].ToString().Replace(",", "|") + "|";
                                bool ehAfastValor;

                                foreach (DataRow reg in ItemCurr)
                                {
                                    ehAfastValor = false;
                                    if (diaFalta > 0)
                                        ehAfastValor = "|1|2|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|");
                                    if (!ehAfastValor)
                                        ehAfastValor = "|4010|".Contains("|" + reg["NATUR_ESOCI"].ToString() + "|");
                                    
                                    if (!ehAfastValor)
                                        if (!reg["CODIG_EVENT"].ToString().Equals(regAfastMater["CODIG_TIPEV"].ToString()))
                                        {
                                            if (tipoEvtAfst && !outraAfast)
                                                strExpuluir = strExpuluir + reg["CODIG_EVENT"].ToString() + "|";
                                            else if (reg["TIPO_TIPEV"].ToString().Equals("V") && !usaEvVncAfM.Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|") && FEvtnoFixos.Contains("|" + reg["CODIG_EVENT"].ToString() + "|"))
                                                strExpuluir = strExpuluir + reg["CODIG_EVENT"].ToString() + "|";
                                        }
                                }

                                // Partial month: with IGNOR_PARCI other than "1", the entry equal
                                // to EvtnCodAfst is taken off the list. With "1", the list is
                                // reset and keeps only the leave event, and only when it has no
                                // employer days.
                                if (outraAfast)
                                {
                                    if (!regTAfas["IGNOR_PARCI"].ToString().Equals("1"))
                                        strExpuluir = strExpuluir.Replace("|" + EvtnCodAfst.ToString() + "|", "|");
                                    else
                                    {
                                        strExpuluir = "|";
                                        if (diaEmpresa == 0)
                                            strExpuluir = strExpuluir + regAfastMater["CODIG_TIPEV"].ToString() + "|";
                                    }
                                }
                            }

                            // Second-part days: the event is taken off the exclusion list and
                            // upserted with a formula built on valDiaInss.
                            if (diaManifMater > 0)
                            {
                                regXObter = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", EvtnCodAfMat.ToString());
                                strExpuluir = strExpuluir.Replace("|" + regXObter["CODIG_TIPEV"].ToString() + "|", "|");
                                Evento vtemAfMater = new Evento(Compet, EvtnCodAfMat, evFixAux, FDSDepen);
                                vtemAfMater.Qtde = diaManifMater;

                                if (sv.Horista.Value.ToString().Equals("1"))
                                    FormTroca = "(" + valDiaInss.ToString() + "/" + FHrsMes.ToString() + ")*QTDF" + diaManifMater.ToString();
                                else
                                    FormTroca = "(" + valDiaInss.ToString() + "/30)*QTDF" + diaManifMater.ToString();
                                addUpdEvtDR(ref ItemCurr, vtemAfMater, regXObter, FormTroca, true);
                                vtemAfMater = null;
                            }

                            // Second leave: the daily value comes from its REMBS_AFAST and is
                            // zeroed when either formula starts "(0)", then the item is upserted
                            // with diaInss days the same way.
                            if (diaInss > 0 && EvtnCodMatr > 0)
                            {
                                valDiaInss = Funcoes.StrToCurr(regAfastMater2["REMBS_AFAST"].ToString());

                                regXObter = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "CODIG_TIPEV", EvtnCodMatr.ToString());
                                if (regXObter["FORMU_TIPEV"].ToString().StartsWith("(0)"))
                                    valDiaInss = 0;
                                else if (regXObter["FORMU_RPMEV"].ToString().StartsWith("(0)"))
                                    valDiaInss = 0;

                                strExpuluir = strExpuluir.Replace("|" + regXObter["CODIG_TIPEV"].ToString() + "|", "|");
                                Evento vtemAfMater = new Evento(Compet, EvtnCodMatr, evFixAux, FDSDepen);
                                vtemAfMater.Qtde = diaInss;

                                if (sv.Horista.Value.ToString().Equals("1"))
                                    FormTroca = "(" + valDiaInss.ToString() + "/" + FHrsMes.ToString() + ")*QTDF" + diaInss.ToString();
                                else
                                    FormTroca = "(" + valDiaInss.ToString() + "/30)*QTDF" + diaInss.ToString();
                                addUpdEvtDR(ref ItemCurr, vtemAfMater, regXObter, FormTroca, true);
                                vtemAfMater = null;
                            }

                            // Exclusions are applied now and again after the calculations; the
                            // base link item is removed when no days are missing.
                            remEvtDR(ref ItemCurr, strExpuluir, sv, false);

                            if (diaFalta <= 0)
                                remEvtDR(ref ItemCurr, "|" + EvtnCodAfst.ToString() + "|", sv, true);
                        }
                    }

                // Pruning: with FApliInsal, every item without a summary code outside links 1, 2,
                // 24, 28, 66 and 78 is listed; otherwise addEvtDel decides for each item.
                FormTroca = "";
                vEvtDelTip = "|";
                foreach (DataRow reg in ItemCurr)
                {
                    if (FApliInsal)
                    {
                        if (!"|1|2|24|28|66|78|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                            if (reg["CODIG_RESUM"].ToString().Equals(""))
                                vEvtDelTip = vEvtDelTip + reg["CODIG_EVENT"].ToString() + "|";
                    }
                    else
                        addEvtDel(reg, ref vEvtDelTip, Compet);
                }


                // A link-24 item with quantity 0 is listed and the search moves on to link 66.
                // Whichever item is found with a positive quantity adds the codes 1 and 2 to the
                // list. A link-66 item without quantity is listed instead, and the base item gets
                // quantity and value 0.
                if (FApliInsal)
                {
                    regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { "24", sv.CodVincul.Value.ToString() });
                    if (regXObter != null)
                        if (Funcoes.StrToCurr(regXObter["QUANT_EVENT"].ToString()) == 0)
                        {
                            vEvtDelTip = vEvtDelTip + regXObter["CODIG_EVENT"].ToString() + "|";
                            regXObter = null;
                        }

                    if (regXObter == null)
                        regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { "66", sv.CodVincul.Value.ToString() });

                    if (regXObter != null)
                        if (Funcoes.StrToCurr(regXObter["QUANT_EVENT"].ToString()) > 0)
                            vEvtDelTip = vEvtDelTip + "1|2|";
                        else
                        {
                            vEvtDelTip = vEvtDelTip + regXObter["CODIG_EVENT"].ToString() + "|";
                            regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { EvtnCodAfst.ToString(), sv.CodVincul.Value.ToString() });
                            if (regXObter != null)
                            {
                                regXObter["QUANT_EVENT"] = "0";
                                regXObter["VALOR_EVENT"] = "0";
                            }
                        }
                }

                if (vEvtDelTip.Length > 1)
                    remEvtDR(ref ItemCurr, vEvtDelTip, sv, false);

                // Ajusta a quantidade do evento de vale
                if (Funcoes.StrToInt(sv.QtdVale.Value.ToString()) > 0)
                {
                    // The link-24 quantity becomes DiaUtMsSg times QtdVale; for example, 22 and 2
                    // give 44.
                    regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { "24", sv.CodVincul.Value.ToString() });
                    if (regXObter != null)
                        regXObter["QUANT_EVENT"] = Funcoes.StrToInt(FObjFolha.DiaUtMsSg.Value.ToString()) * Funcoes.StrToInt(sv.QtdVale.Value.ToString());
                }
            }

            // Calculation phase, reached for every payroll type; these sums collect base
            // contributions for the APLIC_PREVI, APLIC_IPMA and APLIC_IRRF columns.
            double BaseBruINSS = 0;
            double BaseBruIPMA = 0;
            double BaseBruIRRF = 0;
            evFixAux.TblComEvt = new DataTable();
            // The calculation table starts as a copy of this contract's items, so ItemCurr must
            // hold at least one row here.
            evFixAux.TblComEvt = ItemCurr[0].Table.Clone();
            foreach (DataRow reg in ItemCurr)
                evFixAux.TblComEvt.ImportRow(reg);

            // TIPO_FOLHA and CODIG_FOLHA are filled with the current payroll when the items lack
            // them, so attTblEvto's same-payroll test and addCalcAbTet's type filter work on these
            // rows.
            if (!Funcoes.columExist(evFixAux.TblComEvt, "TIPO_FOLHA"))
            {
                evFixAux.TblComEvt.Columns.Add("TIPO_FOLHA");
                foreach (DataRow reg in evFixAux.TblComEvt.Rows)
                    reg["TIPO_FOLHA"] = FObjFolha.Tipo.Value.ToString();
            }

            if (!Funcoes.columExist(evFixAux.TblComEvt, "CODIG_FOLHA"))
            {
                evFixAux.TblComEvt.Columns.Add("CODIG_FOLHA");
                foreach (DataRow reg in evFixAux.TblComEvt.Rows)
                    reg["CODIG_FOLHA"] = FObjFolha.Chave.Value.ToString();
            }

            // tblDosDesc gathers items whose formulas depend on other results; TEMVLLQ marks those
            // using VLLQ, which the three-pass loop skips.
            DataTable tblDosDesc = ItemCurr[0].Table.Clone();
            tblDosDesc.Columns.Add("TEMVLLQ");
            bool ehCalcInss = false;
            // Codes of event types linked 8, 9, 10 and 79, used to spot formulas that reference
            // them through "EVT" plus the code.
            DataTable tblEvConsPLR = new DataTable();
            tblEvConsPLR.Columns.Add("CODIGO");
            foreach (DataRow reg in infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"].Rows)
                if ("|8|9|10|79|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                    tblEvConsPLR.Rows.Add(new object[] { reg["CODIG_TIPEV"].ToString() });

            // First pass over every item except links 8, 9 and 10. Each is calculated once;
            // dependent items are set aside, and the rest add their base contributions.
            foreach (DataRow reg in ItemCurr)
            {
                if (!"|8|9|10|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                {
                    Evento vtemInss = new Evento(Compet, Funcoes.StrToInt(reg["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
                    double bBruInss = 0;
                    double bBruIpma = 0;
                    double bBruIrrf = 0;
                    int qtdDepIrrf = 0;
                    aplicCalcAutom(reg, evFixAux, ref vtemInss, ref bBruInss, ref bBruIpma, ref bBruIrrf, ref qtdDepIrrf);
                    // The first formula using VTEF, EVTFX or REFSBEF triggers
                    // EventFixo.AddRemFixos, at most once per attEvts call.
                    if (!ehCalcInss)
                        if (vtemInss.FormUtil.Contains("VTEF") || vtemInss.FormUtil.Contains("EVTFX") || vtemInss.FormUtil.Contains("REFSBEF"))
                        {
                            // Gambi para recalcular os descontos mudando a base
                            EventFixo evFx = new EventFixo(sv, Compet);
                            evFx.AddRemFixos(false, false, false);
                            evFx = null;
                            ehCalcInss = true;
                        }

                    if (vtemInss.FormUtil.Contains("VLBT") || vtemInss.FormUtil.Contains("VLLQ") || vtemInss.FormUtil.Contains("EVT") ||
                        vtemInss.FormUtil.Contains("EVTVC") || vtemInss.FormUtil.Contains("PDCG") || vtemInss.FormUtil.Contains("EVTFX") ||
                        vtemInss.FormUtil.Contains("REFSBEF") || vtemInss.FormUtil.Contains("VTEF") || "|7|15|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                    {
                        // Except on type 2 payrolls, dependent items that reference VLLQ,
                        // EVTVC8/9/10/79 or EVT with a code from tblEvConsPLR are recorded in
                        // vEvtDelTipFol for recalculation after the totals. EVTVC text also
                        // contains "EVT", which is why it is tested before the generic branch.
                        if (!FObjFolha.Tipo.Value.ToString().Equals("2"))
                        {
                            if (vtemInss.FormUtil.Contains("VLLQ"))
                                vEvtDelTipFol = vEvtDelTipFol + reg["CODIG_EVENT"].ToString() + "|";
                            else if (vtemInss.FormUtil.Contains("EVTVC"))
                            {
                                if (vtemInss.FormUtil.Contains("EVTVC8") || vtemInss.FormUtil.Contains("EVTVC9") ||
                                    vtemInss.FormUtil.Contains("EVTVC10") || vtemInss.FormUtil.Contains("EVTVC79"))
                                    vEvtDelTipFol = vEvtDelTipFol + reg["CODIG_EVENT"].ToString() + "|";
                            }
                            else if (vtemInss.FormUtil.Contains("EVT"))
                            {
                                foreach (DataRow regIt in tblEvConsPLR.Rows)
                                    if (vtemInss.FormUtil.Contains("EVT" + regIt[0].ToString()))
                                    {
                                        vEvtDelTipFol = vEvtDelTipFol + reg["CODIG_EVENT"].ToString() + "|";
                                        break;
                                    }
                            }
                        }

                        // VLBT or VLLQ outside a reprocess run sets PrecisReproc.
                        if (vtemInss.FormUtil.Contains("VLBT") || vtemInss.FormUtil.Contains("VLLQ"))
                            if (!FEhReproc)
                                PrecisReproc = true;
                        tblDosDesc.ImportRow(reg);
                        if (vtemInss.FormUtil.Contains("VLLQ"))
                        {
                            regXObter = utils.getLinhaTBL(tblDosDesc, "CODIG_EVENT", reg["CODIG_EVENT"].ToString());
                            regXObter["TEMVLLQ"] = "1";
                        }
                    }
                    else
                    {
                        BaseBruINSS += bBruInss;
                        BaseBruIPMA += bBruIpma;
                        BaseBruIRRF += bBruIrrf;
                    }
                    vtemInss = null;
                }
            }

            // Dependent items without VLLQ are recalculated three times, each pass seeing the
            // previous results through TblComEvt. Only the last pass copies quantity and value
            // back into ItemCurr and adds base contributions.
            int Loops = 3;
            for (int i = 1; i <= Loops; i++)
            {
                foreach (DataRow regDD in tblDosDesc.Rows)
                    if (!regDD["TEMVLLQ"].ToString().Equals("1"))
                    {
                        Evento vtemTmpLiq = new Evento(Compet, Funcoes.StrToInt(regDD["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
                        double bBruInss = 0;
                        double bBruIpma = 0;
                        double bBruIrrf = 0;
                        int qtdDepIrrf = 0;
                        aplicCalcAutom(regDD, evFixAux, ref vtemTmpLiq, ref bBruInss, ref bBruIpma, ref bBruIrrf, ref qtdDepIrrf);
                        // Substitui os valores dos liquidos no ultimo for
                        if (i == Loops)
                        {
                            regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "CODIG_EVENT", "CODIG_VINCU" }, new string[] { regDD["CODIG_EVENT"].ToString(), sv.CodVincul.Value.ToString() });
                            regXObter["QUANT_EVENT"] = regDD["QUANT_EVENT"].ToString();
                            regXObter["VALOR_EVENT"] = regDD["VALOR_EVENT"].ToString();
                            BaseBruINSS += bBruInss;
                            BaseBruIPMA += bBruIpma;
                            BaseBruIRRF += bBruIrrf;
                        }
                        vtemTmpLiq = null;
                    }
            }
            tblEvConsPLR.Dispose();

            // The returned bases are taken before other payrolls' items are added below, so they
            // cover this payroll's items only: the APLIC_PREVI sum for TipPrevid "1", the
            // APLIC_IPMA sum for "2", and 0 otherwise.
            basePrevi = 0;
            if (sv.TipPrevid.Value.ToString().Equals("1"))
                basePrevi = BaseBruINSS;
            else if (sv.TipPrevid.Value.ToString().Equals("2"))
                basePrevi = BaseBruIPMA;
            baseIRRF = BaseBruIRRF;



            // Amounts already taken by other payrolls of the month, by link code 8, 27, 9, 10 and
            // 50; each is subtracted from the total of the same link code below.
            double ValRciInssAntec = 0;
            double ValRciSalMatInssAntec = 0;
            double ValRciIrrfAntec = 0;
            double ValRciSalMatIrrfAntec = 0;
            double totCrRescAntecAbTet = 0;
            double totAbatJaDesc = 0;

            foreach (DataRow reg in ItemMesCurr)
            {
                // Items of other payrolls, or of other contracts in this payroll, join the
                // calculation table so the totals cover the whole month. Their code is copied to
                // CODIG_TIPEV, and an empty quantity becomes "0".
                if (!reg["CODIG_FOLHA"].ToString().Equals(FObjFolha.Chave.Value.ToString()) || !reg["CODIG_VINCU"].ToString().Equals(sv.CodVincul.Value.ToString()))
                {
                    if (reg["QUANT_EVENT"].ToString().Equals(""))
                        reg["QUANT_EVENT"] = "0";

                    DataRow regNovo = evFixAux.TblComEvt.NewRow();

                    for (int i = 0; i < ItemMesCurr[0].Table.Columns.Count; i++)
                        if (Funcoes.columExist(regNovo, ItemMesCurr[0].Table.Columns[i].ColumnName))
                            if (!reg[ItemMesCurr[0].Table.Columns[i].ColumnName].ToString().Equals(""))
                                regNovo[ItemMesCurr[0].Table.Columns[i].ColumnName] = reg[ItemMesCurr[0].Table.Columns[i].ColumnName].ToString();

                    regNovo["CODIG_TIPEV"] = regNovo["CODIG_EVENT"].ToString();
                    evFixAux.TblComEvt.Rows.Add(regNovo);

                    double valIni = Funcoes.StrToCurr(reg["VALOR_EVENT"].ToString());
                    string strFParBase;

                    if (reg["TIPO_TIPEV"].ToString().Equals("V"))
                        strFParBase = "1";
                    else
                    {
                        strFParBase = "2";
                        // Only non-"V" items feed the already-taken sums.
                        if (reg["EVVIN_TIPEV"].ToString().Equals("8"))
                            ValRciInssAntec += valIni;
                        else if (reg["EVVIN_TIPEV"].ToString().Equals("27"))
                            ValRciSalMatInssAntec += valIni;
                        else if (reg["EVVIN_TIPEV"].ToString().Equals("9"))
                            ValRciIrrfAntec += valIni;
                        else if (reg["EVVIN_TIPEV"].ToString().Equals("10"))
                            ValRciSalMatIrrfAntec += valIni;
                        else if (reg["EVVIN_TIPEV"].ToString().Equals("50"))
                            totCrRescAntecAbTet += valIni;
                    }

                    if (reg["APLIC_PREVI"].ToString().Equals(strFParBase))
                        BaseBruINSS += valIni;

                    if (reg["APLIC_IPMA"].ToString().Equals(strFParBase))
                        BaseBruIPMA += valIni;

                    if (reg["APLIC_IRRF"].ToString().Equals(strFParBase))
                        BaseBruIRRF += valIni;
                }
            }

            // On a type 5 payroll every calculation row is relabelled type 5, so addCalcAbTet's
            // exclusion of type 4 rows no longer applies to them.
            if (FObjFolha.Tipo.Value.ToString().Equals("5"))
            {
                if (!Funcoes.columExist(evFixAux.TblComEvt, "TIPO_FOLHA"))
                    evFixAux.TblComEvt.Columns.Add("TIPO_FOLHA");

                foreach (DataRow reg in evFixAux.TblComEvt.Rows)
                {
                    reg["TIPO_FOLHA"] = "5";
                }
            }

            // Totals run in order, each mirrored into TblComEvt before the next: link 79, then 8
            // (and 27 on type 5) or 9, then 10 (and 50 on type 5). Secondary contracts ("2") get
            // only the link-79 total.
            if (FTemAbatTet)
                addCalcAbTet(ref ItemCurr, evFixAux, totAbatJaDesc);

            if (!sv.EhVincPrinc.Value.ToString().Equals("2"))
            {
                if (sv.TipPrevid.Value.ToString().Equals("1"))
                {
                    addCalcINSS(ref ItemCurr, evFixAux, ValRciInssAntec, "8");
                    if (FObjFolha.Tipo.Value.ToString().Equals("5"))
                        addCalcINSS(ref ItemCurr, evFixAux, ValRciSalMatInssAntec, "27");
                }
                else if (sv.TipPrevid.Value.ToString().Equals("2") && !FEhAttBase)
                {
                    // With TipPrevid "2", the link-9 total is computed inline, minus the link-9
                    // amounts of other payrolls.
                    DataRow regTotalIpma = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", "9");
                    evFixAux.Tipo.Value = regTotalIpma["TIPO_TIPEV"].ToString();
                    Evento vTemEvTotaInss = new Evento(Compet, Funcoes.StrToInt(regTotalIpma["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
                    vTemEvTotaInss.AtBasImpFed = false;
                    vTemEvTotaInss.Chave = Funcoes.StrToInt(regTotalIpma["CODIG_TIPEV"].ToString());
                    vTemEvTotaInss.addBASE(evFixAux.TblComEvt, evFixAux, false);
                    vTemEvTotaInss.Calcular();
                    vTemEvTotaInss.Valor -= ValRciIrrfAntec;

                    addUpdEvtDR(ref ItemCurr, vTemEvTotaInss, regTotalIpma, "", true);

                    if (attTblEvto(evFixAux.TblComEvt, vTemEvTotaInss.Chave, ItemCurr, evFixAux.Vincul.CodVincul.Value.ToString()))
                    {
                    }
                }

                addCalcIRRF(ref ItemCurr, evFixAux, ValRciSalMatIrrfAntec, "10", ref qtdDepIRRF);
                if (FObjFolha.Tipo.Value.ToString().Equals("5"))
                    addCalcIRRF(ref ItemCurr, evFixAux, totCrRescAntecAbTet, "50", ref qtdDepIRRF);
            }

            // From here on, calculations use the live item table instead of the month-wide copy.
            evFixAux.TblComEvt = ItemCurr[0].Table;

            // Calculo de quem nao entra na base
            foreach (DataRow reg in tblDosDesc.Rows)
            {
                // Deferred items linked 8, 9 or 10 are recalculated against the live table, and
                // their results are copied into ItemCurr.
                if ("|8|9|10|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                {
                    Evento vtemTmpLiq = new Evento(Compet, Funcoes.StrToInt(reg["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
                    vtemTmpLiq.AtBasImpFed = false;
                    vtemTmpLiq.addBASE(ItemCurr[0].Table, evFixAux, false);
                    double bBruInss = 0;
                    double bBruIpma = 0;
                    double bBruIrrf = 0;
                    aplicCalcAutom(reg, evFixAux, ref vtemTmpLiq, ref bBruInss, ref bBruIpma, ref bBruIrrf, ref qtdDepIRRF);
                    regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "CODIG_EVENT", "CODIG_VINCU" }, new string[] { reg["CODIG_EVENT"].ToString(), sv.CodVincul.Value.ToString() });
                    regXObter["QUANT_EVENT"] = reg["QUANT_EVENT"].ToString();
                    regXObter["VALOR_EVENT"] = reg["VALOR_EVENT"].ToString();
                    vtemTmpLiq = null;
                }
            }

            // Tira quem entra na base do desconto
            if (vEvtDelTipFol.Length > 1)
                for (int i = 1; i <= Loops; i++)
                {
                    // Items recorded in vEvtDelTipFol are recalculated three times now that the
                    // totals exist, copying results on every pass; a link-6 item also triggers a
                    // fresh link-10 total.
                    foreach (DataRow regDD in tblDosDesc.Rows)
                    {
                        if (vEvtDelTipFol.Contains("|" + regDD["CODIG_EVENT"].ToString() + "|"))
                        {
                            double bBruInss = 0;
                            double bBruIpma = 0;
                            double bBruIrrf = 0;
                            Evento vtemTmpLiq = new Evento(Compet, Funcoes.StrToInt(regDD["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
                            aplicCalcAutom(regDD, evFixAux, ref vtemTmpLiq, ref bBruInss, ref bBruIpma, ref bBruIrrf, ref qtdDepIRRF);
                            regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "CODIG_EVENT", "CODIG_VINCU" }, new string[] { regDD["CODIG_EVENT"].ToString(), sv.CodVincul.Value.ToString() });
                            regXObter["QUANT_EVENT"] = regDD["QUANT_EVENT"].ToString();
                            regXObter["VALOR_EVENT"] = regDD["VALOR_EVENT"].ToString();
                            vtemTmpLiq = null;

                            if (regDD["EVVIN_TIPEV"].ToString().Equals("6"))
                                addCalcIRRF(ref ItemCurr, evFixAux, ValRciSalMatIrrfAntec, "10", ref qtdDepIRRF);
                        }
                    }
                }


            tblDosDesc.Dispose();
            bool manterEvt = false;

            // Leave exclusions gathered in the block above are applied again after the
            // calculations.
            if (strExpuluir.Length > 1)
                remEvtDR(ref ItemCurr, strExpuluir, sv, false);

            // Soma os proventos ativos ate encontrar algum valor
            double totProvent = 0;
            // Stops at the first positive running total, since totProvent only serves as a zero or
            // non-zero test. Example: active "V" values 0, 0 and 150 stop at 150.
            foreach (DataRow reg in ItemCurr)
            {
                if (!reg["ATIVO_EVENT"].ToString().Equals("3"))
                    if (reg["TIPO_TIPEV"].ToString().Equals("V"))
                        totProvent += Funcoes.StrToCurr(reg["VALOR_EVENT"].ToString());
                if (totProvent > 0)
                    break;
            }

            vEvtDelTip = "|";
            // No positive "V" item with FApliInsal: a zero base item is ensured and every other
            // item is removed.
            if (totProvent == 0 && FApliInsal)
            {
                regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { EvtnCodAfst.ToString(), sv.CodVincul.Value.ToString() });
                if (regXObter == null)
                {
                    regXObter = utils.getLinhaTBL(infoBD.frmPrin.DSMemor2.Tables["TIPO_EVENTO"], "EVVIN_TIPEV", EvtnCodAfst.ToString());
                    Evento vtemSemProv = new Evento(Compet, Funcoes.StrToInt(regXObter["EVVIN_TIPEV"].ToString()), evFixAux, FDSDepen);
                    vtemSemProv.Qtde = 0;
                    vtemSemProv.Valor = 0;
                    addUpdEvtDR(ref ItemCurr, vtemSemProv, regXObter, "", true);
                }

                foreach (DataRow reg in ItemCurr)
                {
                    if (!reg["EVVIN_TIPEV"].ToString().Equals(EvtnCodAfst.ToString()))
                        vEvtDelTip = vEvtDelTip + reg["CODIG_EVENT"].ToString() + "|";
                }

                if (vEvtDelTip.Length > 1)
                    remEvtDR(ref ItemCurr, vEvtDelTip, sv, false);
            }

            vEvtDelTip = "|";
            foreach (DataRow reg in ItemCurr)
            {
                bool remEvt = false;
                if (Funcoes.columExist(reg, "ATIVO_EVENT"))
                    if (reg["ATIVO_EVENT"].ToString().Equals("3"))
                        remEvt = true;

                // Without positive "V" items, every "D" item is zeroed and removed.
                if (totProvent == 0 && reg["TIPO_TIPEV"].ToString().Equals("D"))
                {
                    remEvt = true;
                    reg["VALOR_EVENT"] = "0";
                }

                // Link 24 without QtdVale is zeroed and then falls under the zero-value rule
                // below.
                if (reg["EVVIN_TIPEV"].ToString().Equals("24") && Funcoes.StrToInt(sv.QtdVale.Value.ToString()) == 0)
                    reg["VALOR_EVENT"] = "0";

                // Link 28 is capped at the active link-24 value and zeroed when that item is
                // missing, inactive or zero. Example: 80 against 50 becomes 50.
                if (reg["EVVIN_TIPEV"].ToString().Equals("28"))
                {
                    regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { "24", sv.CodVincul.Value.ToString() });
                    if (regXObter != null)
                        if (regXObter["ATIVO_EVENT"].ToString().Equals("3"))
                            regXObter = null;

                    if (regXObter == null)
                        reg["VALOR_EVENT"] = "0";
                    else if (Funcoes.StrToCurr(regXObter["VALOR_EVENT"].ToString()) == 0)
                        reg["VALOR_EVENT"] = "0";
                    else if (Funcoes.StrToCurr(reg["VALOR_EVENT"].ToString()) > Funcoes.StrToCurr(regXObter["VALOR_EVENT"].ToString()))
                        reg["VALOR_EVENT"] = regXObter["VALOR_EVENT"].ToString();
                }

                // With FApliInsal, base items linked 1 or 2 are removed when an active link-24 or
                // link-66 item exists.
                if (FApliInsal)
                    if ("|1|2|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                    {
                        regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { "24", sv.CodVincul.Value.ToString() });
                        if (regXObter != null)
                            if (regXObter["ATIVO_EVENT"].ToString().Equals("3"))
                                regXObter = null;

                        if (regXObter != null)
                            remEvt = true;
                        else
                        {
                            regXObter = utils.getLinhaTBL(ItemCurr, new string[] { "EVVIN_TIPEV", "CODIG_VINCU" }, new string[] { "66", sv.CodVincul.Value.ToString() });
                            if (regXObter != null)
                                if (regXObter["ATIVO_EVENT"].ToString().Equals("3"))
                                    regXObter = null;

                            if (regXObter != null)
                                remEvt = true;
                        }
                    }

                // Zero or negative values are removed unless the link is 1, 2 or 27 or a formula
                // starts "(0)"; items flagged remEvt lose that protection. A removed item also
                // loses its ITENS_RESUMO row in this payroll when one exists.
                if (Funcoes.StrToCurr(reg["VALOR_EVENT"].ToString()) <= 0 || remEvt)
                {
                    manterEvt = false;
                    if (!remEvt)
                        if ("|1|2|27|".Contains("|" + reg["EVVIN_TIPEV"].ToString() + "|"))
                            manterEvt = true;
                        else if (reg["FORMU_TIPEV"].ToString().StartsWith("(0)"))
                            manterEvt = true;
                        else if (reg["FORMU_RPMEV"].ToString().StartsWith("(0)"))
                            manterEvt = true;

                    if (!manterEvt)
                    {
                        foreach (DataRow regMes in ItemMesCurr)
                        {
                            if (regMes["CODIG_VINCU"].ToString().Equals(sv.CodVincul.Value.ToString()) && regMes["CODIG_EVENT"].ToString().Equals(reg["CODIG_EVENT"].ToString()) && regMes["CODIG_FOLHA"].ToString().Equals(FObjFolha.Chave.Value.ToString()))
                            {
                                FObjFolha.ExecBco.alterBD("delete from ITENS_RESUMO where CODIG_RESUM = '" + regMes["CODIG_RESUM"].ToString() + "' and CODIG_EVENT = '" + regMes["CODIG_EVENT"].ToString() + "'");
                                break;
                            }
                        }
                        vEvtDelTip = vEvtDelTip + reg["CODIG_EVENT"].ToString() + "|";
                    }
                }
            }

            if (vEvtDelTip.Length > 1)
                remEvtDR(ref ItemCurr, vEvtDelTip, sv, false);

            evFixAux = null;
        }

        /// <summary>
        /// Registers tbl in the shared DSMemor2 under apelido, creating the DataSet when missing.
        /// An existing table under that name stays and tbl is not added, though tbl is renamed
        /// either way.
        /// </summary>
        public static void addTblDsMemor(DataTable tbl, string apelido)
        {
            tbl.TableName = apelido;
            if (infoBD.frmPrin.DSMemor2 == null)
                infoBD.frmPrin.DSMemor2 = new DataSet();

            if (infoBD.frmPrin.DSMemor2.Tables[apelido] == null)
                infoBD.frmPrin.DSMemor2.Tables.Add(tbl);
        }

        /// <summary>
        /// Runs the payroll for each contract row loaded by the constructor. It returns true when
        /// at least one item was written, or when an error message was set. Errors are caught here
        /// and not rethrown, so the caller has to check the returned flag together with msgErr. The
        /// message is copied into msgErr on both the success and the error path.
        /// </summary>
        public bool Processar(ref string msgErr, bool ehAttBase)
        {
            // Becomes true once any item is inserted or found already saved in this payroll.
            bool alguemResum = false;

            // Set before the loop so every helper reads the base-only mode for all contracts.
            FEhAttBase = ehAttBase;

            FMsgErro = "";
            try
            {
                SYRELINClassBD sv;
                SYRELINClassBD ex;
                ResumoFolha rf;
                ItemFolha itf;
                DataRow[] ItemFoCurr;
                DataRow[] ItemFoMesCurr;
                bool jaInResum;
                double basePrevi = 0;
                double baseIRRF = 0;
                int qtdDepIRRF = 0;
                DataRow regTbAux;
                int codResum;

                foreach (DataRow regFTM in FTblMatric.Rows)
                {
                    // Extra data is matched by CODIG_VINEX; ServiVincul is built with it, or with
                    // null when none exists.
                    regTbAux = utils.getLinhaTBL(FTblSvExt, "CODIG_VINEX", regFTM["CODIG_VINCU"].ToString());
                    ex = null;
                    if (regTbAux != null)
                    {
                        ex = new ServiVinculExtra();
                        Funcao.setValueClassBD(ref ex, regTbAux);
                    }

                    sv = new ServiVincul((ServiVinculExtra)ex);
                    Funcao.setValueClassBD(ref sv, regFTM);
                    // Items of this contract, and month items of every contract of the servant.
                    ItemFoCurr = FTblItem.Select("CODIG_VINCU = '" + regFTM["CODIG_VINCU"].ToString() + "'");
                    ItemFoMesCurr = FTblItemMes.Select("CODIG_SERVI = '" + regFTM["CODIG_SERVI"].ToString() + "'");

                    // A non-main contract whose servant has no other contract (TEMOUTRO not "S")
                    // is handled as main for this run.
                    if (!((ServiVincul)sv).EhVincPrinc.Value.ToString().Equals("1"))
                        if (!regFTM["TEMOUTRO"].ToString().Equals("S"))
                            ((ServiVincul)sv).EhVincPrinc.Value = "1";

                    jaInResum = false;

                    // A contract that is still not main has its stored link 8, 9 and 10 items in
                    // this payroll deleted from ITENS_RESUMO before recalculation, since
                    // addCalcINSS and addCalcIRRF run only for contracts other than "2".
                    if (ItemFoCurr.Length > 0 && !((ServiVincul)sv).EhVincPrinc.Value.ToString().Equals("1"))
                    {
                        foreach (DataRow regFMesCur in ItemFoMesCurr)
                            if (regFMesCur["CODIG_VINCU"].ToString().Equals(((ServiVincul)sv).CodVincul.Value.ToString()))
                                if ("|8|9|10|".Contains("|" + regFMesCur["EVVIN_TIPEV"].ToString() + "|"))
                                    if (regFMesCur["CODIG_FOLHA"].ToString().Equals(FObjFolha.Chave.Value.ToString()))
                                        FObjFolha.ExecBco.alterBD("delete from ITENS_RESUMO where CODIG_RESUM = '" + regFMesCur["CODIG_RESUM"].ToString() + "' and CODIG_EVENT = '" + regFMesCur["CODIG_EVENT"].ToString() + "'");
                    }

                    // attEvts may replace ItemFoCurr with a new selection, or with null when the
                    // contract ended before the month.
                    attEvts(ref ItemFoCurr, (ServiVincul)sv, ItemFoMesCurr, ref basePrevi, ref baseIRRF, ref qtdDepIRRF);

                    // Negative bases are raised to 0 only in base-only runs.
                    if (ehAttBase)
                    {
                        if (basePrevi < 0)
                            basePrevi = 0;

                        if (baseIRRF < 0)
                            baseIRRF = 0;
                    }

                    if (ItemFoCurr != null)
                    {
                        // With no summary yet, getNewResFol is retried every 500 ms while it
                        // returns 0, up to 1001 calls. The code obtained, possibly 0, goes into
                        // the contract row so the items reference it. An existing summary instead
                        // gets its bases and dependant count updated.
                        codResum = Funcoes.StrToInt(regFTM["CODIG_RESUM"].ToString());
                        if (codResum == 0)
                        {
                            rf = new ResumoFolha();
                            int numTent = 0;
                            while (codResum == 0)
                            {
                                numTent += 1;
                                codResum = rf.getNewResFol(FObjFolha.Chave.Value.ToString(), 0, (ServiVincul)sv, false, basePrevi, baseIRRF, qtdDepIRRF);
                                if (codResum == 0)
                                    Thread.Sleep(500);
                                if (numTent > 1000)
                                {
                                    break;
                                }
                            }
                            regFTM["CODIG_RESUM"] = codResum.ToString();
                        }
                        else
                            FObjFolha.ExecBco.alterBD("update RESUMO_FOLHA set BASE_INSS = '" + FObjFolha.ExecBco.getFormNumSQL(basePrevi.ToString()) + "', BASE_IRRF = '" + FObjFolha.ExecBco.getFormNumSQL(baseIRRF.ToString()) + "', QTDDP_IRRF = '" + qtdDepIRRF.ToString() + "' where CODIG_RESUM = '" + regFTM["CODIG_RESUM"].ToString() + "'");

                        // Each item is saved with quantity and value rounded to 2 places; for
                        // example, 10.456 becomes 10.46. Items already among this payroll's month
                        // items for the contract and event are updated. Others are inserted, and a
                        // failing insert falls back to an update.
                        foreach (DataRow regIFoCurr in ItemFoCurr)
                        {
                            jaInResum = false;
                            foreach (DataRow regFMesCur in ItemFoMesCurr)
                                if (regFMesCur["CODIG_VINCU"].ToString().Equals(((ServiVincul)sv).CodVincul.Value.ToString()))
                                    if (regFMesCur["CODIG_EVENT"].ToString().Equals(regIFoCurr["CODIG_EVENT"].ToString()))
                                        if (regFMesCur["CODIG_FOLHA"].ToString().Equals(FObjFolha.Chave.Value.ToString()))
                                        {
                                            alguemResum = true;
                                            jaInResum = true;
                                            break;
                                        }

                            itf = new ItemFolha();
                            itf.ChavResumo.Value = regFTM["CODIG_RESUM"].ToString();
                            itf.CodEvent.Value = regIFoCurr["CODIG_EVENT"].ToString();
                            itf.Tipo.Value = regIFoCurr["TIPO_TIPEV"].ToString();
                            itf.Qtde.Value = Math.Round(Funcoes.StrToCurr(regIFoCurr["QUANT_EVENT"].ToString()), 2).ToString();
                            itf.Valor.Value = Math.Round(Funcoes.StrToCurr(regIFoCurr["VALOR_EVENT"].ToString()), 2).ToString();

                            if (!jaInResum)
                            {
                                try
                                {
                                    if (itf.inserir())
                                        alguemResum = true;
                                }
                                catch {
                                    itf.alterar();
                                }
                            }
                            else
                                itf.alterar();
                        }

                        rf = null;
                        itf = null;
                    }
                }

                // Leave tables are disposed only when they were loaded outside update-only mode,
                // and attEvts may have cleared FSoAtualiz. FTblTipAfast is loaded whenever
                // FTblAfast is, so both exist here.
                if (!FSoAtualiz && FTblAfast != null)
                {
                    FTblAfast.Dispose();
                    FTblTipAfast.Dispose();
                }

                FTblMatric.Dispose();
                FTblSvExt.Dispose();
                FTblItem.Dispose();
                FTblItemMes.Dispose();
                FTblEvPerson.Dispose();
                FDSDepen.Dispose();
                // msgErr can hold the message attEvts set for the last contract that ended before
                // the month.
                msgErr = FMsgErro;
            }
            catch (Exception er)
            {
                // Exception.ToString carries the type, message and stack trace into msgErr.
                FMsgErro = er.ToString();
                msgErr = FMsgErro;
            }

            // Any message, including the early-end note, makes the method return true.
            if (!FMsgErro.Equals(""))
                alguemResum = true;

            return alguemResum;
        }

    }
}
