/*
 * Collects the settings and running totals behind a payroll closing report printed through an
 * RPMReport. The constructor normalizes compet to mm/aaaa and sets the static FEhImpor and
 * FTblIncFol. It works out FPercPatFol and FPercPatIPMFol from one payroll key or from the whole
 * month, and reads extra configuration flags into instance fields. The static carrTblRes is called
 * once per event row: it accumulates the row into a summary table, passes it to carrTblContab for
 * a second table keyed by event and situation, and adds derived base rows under codes 999993 to
 * 999999 and "9000" plus a percentage. Because FEhImpor, FTblIncFol and FtodEvtNaoIncid are
 * static, a constructor call changes what every later carrTblRes call sees. fechFunc prints a
 * totals line and zeroes the caller's accumulators.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.forms;

namespace Folha.classes
{
    public partial class RelFecham
    {
        /// <summary>
        /// Target of every line printed by fechFunc.
        /// </summary>
        private RPMReport report;
        private string compet;
        /// <summary>
        /// Set from ASSIN_FOLHA in the constructor; when true, fechFunc drops the italic style from
        /// the totals line and prints a signature block after it.
        /// </summary>
        private bool FAssFol = false;
        /// <summary>
        /// Resolved by the constructor; stays 0 when no lookup finds a value, and a 999999 result
        /// from the month-wide lookup is turned into 0.
        /// </summary>
        private double FPercPatFol = 0;
        /// <summary>
        /// Read from PercPatron2 of the payroll, or of the month's regular payroll; the same
        /// 999999-to-0 rule applies.
        /// </summary>
        private double FPercPatIPMFol = 0;
        public Label lblAguardeWord = null;
        public bool EhCpt13 = false;
        public bool EhPerson = false;
        private string FDescSecret;
        private string FDesSecao;
        /// <summary>
        /// The true initializer never survives, because the constructor overwrites it from
        /// RESFOL_PROVIS, whose default "2" gives false.
        /// </summary>
        private bool FResComProv = true;
        /// <summary>
        /// The first character of MOD_PROG_CTCHQ. When that is '0', the constructor replaces it
        /// with '1', '2' or '3' if Empresa.CnpjPrinc matches one of the listed values.
        /// </summary>
        private char FModProg = '0';
        /// <summary>
        /// Read from DEDSFSMIPM with default "1", so it is true unless that setting holds another
        /// value.
        /// </summary>
        private bool FDedIPM = true;
        /// <summary>
        /// From MARGEM_CTCHQ, whose default "1" means true.
        /// </summary>
        private bool FExbMargCtChq = true;

        public RelFecham(RPMReport report, string compet, int chavFol)
        {
            // FEhImpor is shared by all instances and read by the static carrTblRes. It becomes
            // true only when a regular payroll (TIPO_FOLHA '1') of the month with 'IMP' in its
            // title has RESUMO_FOLHA rows and a non-blank title.
            FEhImpor = false;
            // Funcao.soNumero keeps only the digits of compet, so mm/aaaa and mmaaaa input give
            // the same digit string for MES_FOLHA.
            DataSet oFolha = infoBD.ObjConexao.getDataSet("select distinct(F.TITUL_FOLHA) from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' and F.TIPO_FOLHA = '1' and TITUL_FOLHA like '%IMP%'", ref infoBD.Conn);
            if (oFolha.Tables[0].Rows.Count > 0)
                if (oFolha.Tables[0].Rows[0][0].ToString() != "")
                    FEhImpor = true;
            oFolha.Dispose();
            oFolha = null;
            FDedIPM = utils.getCfgExtra("DEDSFSMIPM", -1, "1") == "1";
            // The slash form matters below, where "01/" + this.compet is parsed by StrToDate as a
            // first-of-month date. An empty compet is left as is.
            if (compet != "")
                if (compet.IndexOf("/") < 0) //faz com que a string compet fique completa mm/aaaa ao invés de mmaaaa
                    compet = compet.Insert(2, "/");
            this.compet = compet;
            // A positive chavFol loads that one payroll; zero or negative falls back to a lookup
            // over the whole month.
            if (chavFol > 0)
            {
                // The static FTblIncFol is set here for the given payroll, so carrTblRes does not
                // load its own default table.
                FTblIncFol = IncidFolha.getTblIncFol(chavFol);
                Folha oFol = new Folha();

                oFol.Chave.Value = chavFol;

                // If the payroll does not load, both percentages stay at 0.
                if (oFol.setVlrObjChave()) //carregando
                {
                    // A SubTipo of "3" pins FPercPatFol at 20 and skips every lookup below, so
                    // FPercPatIPMFol stays 0.
                    if (oFol.SubTipo.Value.ToString() == "3")   //eh COMP.INDIV.
                        FPercPatFol = 20;
                    else
                    {
                        // TryParse leaves 0 on a blank or non-numeric value, which sends the code
                        // into the fallbacks further down.
                        Double.TryParse(oFol.PercPatron.Value.ToString(), out FPercPatFol);

                        // When the CHAVE_MULTINST variable holds a pipe list of institution codes,
                        // the percentage is recomputed for the first code and compared with each
                        // of the others. On the first difference the variable is overwritten with
                        // "999999" and the loop stops, keeping the first value. Example: "4|5"
                        // giving 20 and 22 leaves FPercPatFol at 20 and the variable at "999999".
                        string vlrPatroMulti = infoBD.frmPrin.getVlrVar("CHAVE_MULTINST");
                        if (vlrPatroMulti != null)
                        {
                            string[] instFol = vlrPatroMulti.Split('|');
                            FPercPatFol = utils.getPercPatr(true, Funcoes.StrToDate("01/" + this.compet), Funcoes.StrToInt(instFol[0]));
                            for (int i = 1, loopTo = instFol.Length - 1; i <= loopTo; i++)
                            {
                                double newVlrPat = utils.getPercPatr(true, Funcoes.StrToDate("01/" + this.compet), Funcoes.StrToInt(instFol[i]));
                                if (newVlrPat != FPercPatFol)
                                {
                                    infoBD.frmPrin.setVlrVar("CHAVE_MULTINST", "999999");
                                    break;
                                }
                            }
                        }

                        Double.TryParse(oFol.PercPatron2.Value.ToString(), out FPercPatIPMFol);
                        // Fallbacks run only while the percentage is still 0; a nonzero value from
                        // the payroll or from CHAVE_MULTINST is kept.
                        if (FPercPatFol == 0) //buscando configurações de complementar
                        {
                            if (oFol.Tipo.Value.ToString() != "1")  // != regular
                            {
                                // oFol is replaced by the month's regular payroll, and both
                                // percentages come from it when it exists. A null key leaves them
                                // unchanged.
                                oFol = oFol.getFolha(this.compet, '1', '1');
                                if (!Funcao.chavNula(oFol))
                                {
                                    FPercPatFol = Funcoes.StrToCurr(oFol.PercPatron.Value.ToString());
                                    FPercPatIPMFol = Funcoes.StrToCurr(oFol.PercPatron2.Value.ToString());
                                }
                            }
                            // Last resort is the month-wide percentage without an institution;
                            // FPercPatIPMFol gets no such fallback.
                            if (FPercPatFol == 0)
                                FPercPatFol = utils.getPercPatr(true, Funcoes.StrToDate("01/" + this.compet));
                        }
                    }
                }
                oFol = null;
            }
            else
            {
                // The month-wide lookup fills both percentages by reference, and a returned 999999
                // in either is reported as 0.
                FTblIncFol = IncidFolha.getTblIncFol(compet, ref FPercPatFol, ref FPercPatIPMFol);
                if (FPercPatFol == 999999)
                    FPercPatFol = 0;
                if (FPercPatIPMFol == 999999)
                    FPercPatIPMFol = 0;
            }
            this.report = report;
            // Each flag compares its setting against "1" with its own default. ASSIN_FOLHA and
            // RESFOL_PROVIS default to "2", which gives false; MARGEM_CTCHQ defaults to "1", which
            // gives true.
            FAssFol = utils.getCfgExtra("ASSIN_FOLHA", -1, "2") == "1";
            FResComProv = utils.getCfgExtra("RESFOL_PROVIS", -1, "2") == "1";
            FModProg = utils.getCfgExtra("MOD_PROG_CTCHQ", -1, "0")[0];
            FExbMargCtChq = utils.getCfgExtra("MARGEM_CTCHQ", -1, "1") == "1";
            if (FModProg == '0')
            {
                // Values are matched as whole pipe-delimited entries, so only an exact CnpjPrinc
                // gives '1'. A MOD_PROG_CTCHQ value other than '0' is never replaced.
                string sCNPJ = "|22980999000115|05105127000199|";
                if (sCNPJ.Contains("|" + Empresa.CnpjPrinc + "|"))
                    FModProg = '1';
                else if (Empresa.CnpjPrinc == "01613321000124")
                    FModProg = '2';
                else if (Empresa.CnpjPrinc == "23066640000108")
                    FModProg = '3';
            }
        }

        /// <summary>
        /// Prints one totals line with the two totals and their difference, then zeroes both by
        /// reference so the caller's next group starts from 0. Example: totVant 1500 and totDesc
        /// 300 print 1500, 300 and 1200, each in the current culture's N2 format with two decimals.
        /// </summary>
        private void fechFunc(ref double totVant, ref double totDesc)
        {
            string linh;
            string formLin = "ID_LINHAAPOS ID_ITALIC";
            if (FAssFol)
                formLin = "";
            // Each value is followed by one of the report's column tokens and a pipe; linhNormal
            // receives the whole line as one string.
            linh = "TOTAIS...RPMCF37-L|" + String.Format("{0:N2}", totVant) + "RPMCF14-R|" + String.Format("{0:N2}", totDesc) + "RPMCF14-R|" + String.Format("{0:N2}", totVant - totDesc) + "RPMCF14-R|";
            report.linhNormal(linh, formLin);
            // With FAssFol the signature line and its caption come after the totals; the dashes
            // are printed in both cases.
            if (FAssFol)
            {
                report.linhBranco(1);
                report.linhNormal("          _____________________________     ____/____/_______.", "");
                report.linhNormal("          Recebi o Valor Especificado", "ID_LINHAAPOS");
            }
            report.tracos();
            totVant = 0;
            totDesc = 0;
        }

        /// <summary>
        /// Compares the decimal text of evtVinc, so it is true exactly for 7, 15 and 20.
        /// </summary>
        private static bool ehRessarc(int evtVinc)
        {
            return evtVinc.ToString() == "7" || evtVinc.ToString() == "15" || evtVinc.ToString() == "20";
        }

        //SETOR_SERVI não existe em vetbl59, por isso a compatibilidade é feita aqui:
        public static void carrTblContab(ref DataTable tbl, DataRow linhTblCItem)
        {
            // Does nothing when tbl is null or the source row's table has no SETOR_SERVI, so
            // callers can pass null to skip this table. Rows are keyed by CODIG_EVENT plus "_SIT"
            // plus a digit: "2" when SETOR_SERVI is 1, 2 or 7, otherwise "3". Example: event 150
            // with SETOR_SERVI 7 goes to key "150_SIT2", and a second such row adds its value to
            // that row.
            if (tbl == null)
                return;
            if (!Funcoes.columExist(linhTblCItem.Table, "SETOR_SERVI"))
                return;
            // Columns are created only on the first call, while the table is still empty.
            if (tbl.Columns.Count == 0)
            {
                tbl.Columns.Add("CODIG_EVENT", typeof(int));
                tbl.Columns.Add("CODIG_EVENT_STFUN");   //situação funcional (1=atv, 2=ferias/afast/licenç
                tbl.Columns.Add("TIPO_EVENT");
                tbl.Columns.Add("EVENT_VINCU");
                tbl.Columns.Add("DESCR_TIPEV");
                tbl.Columns.Add("VALOR_EVENT", typeof(double));
            }
            DataRow oLin;
            string stFunc = "3";    //por padrão será situação ignorada
            if (linhTblCItem["SETOR_SERVI"].ToString() == "1" || linhTblCItem["SETOR_SERVI"].ToString() == "2" || linhTblCItem["SETOR_SERVI"].ToString() == "7")    //essa variável é apenas para determinar situação funcional
                stFunc = "2";
            string codig_event_stFun = linhTblCItem["CODIG_EVENT"].ToString() + "_SIT" + stFunc;
            oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT_STFUN", codig_event_stFun);
            if (oLin != null)
            {
                // A blank VALOR_EVENT leaves an existing total unchanged; on a new row it is
                // stored as 0 through StrToCurrDef.
                if (linhTblCItem["VALOR_EVENT"].ToString() != "")
                    oLin["VALOR_EVENT"] = Funcoes.StrToCurrDef(oLin["VALOR_EVENT"].ToString(), 0) + Funcoes.StrToCurrDef(linhTblCItem["VALOR_EVENT"].ToString(), 0);
            }
            else
            {
                oLin = tbl.NewRow();
                oLin["CODIG_EVENT"] = linhTblCItem["CODIG_EVENT"].ToString();
                oLin["EVENT_VINCU"] = linhTblCItem["EVVIN_TIPEV"].ToString();
                oLin["CODIG_EVENT_STFUN"] = codig_event_stFun;
                oLin["TIPO_EVENT"] = linhTblCItem["TIPO_EVENT"].ToString();
                oLin["DESCR_TIPEV"] = linhTblCItem["DESCR_TIPEV"].ToString();
                oLin["VALOR_EVENT"] = Funcoes.StrToCurrDef(linhTblCItem["VALOR_EVENT"].ToString(), 0);
                tbl.Rows.Add(oLin);
            }
        }

        static private void addNaoIncid(string codEvto)
        {
            // The lookup wraps the code in pipes but the append adds only a trailing pipe, so the
            // list has to start with "|" for entries to be found. The pipes keep 15 from matching
            // inside 150.
            if (FtodEvtNaoIncid.IndexOf("|" + codEvto + "|") < 0)
                FtodEvtNaoIncid += codEvto + "|";
        }
        public static string getPercAposEspec(string grauExpos)
        {
            // Maps grade "2", "3" and "4" to "12", "09" and "06", and anything else to an empty
            // string. carrTblRes appends the result to "9000" to form a base code; for example,
            // "3" gives "900009".
            string perc = "";
            if (grauExpos == "2")
                perc = "12";
            else if (grauExpos == "3")
                perc = "09";
            else if (grauExpos == "4")
                perc = "06";
            return perc;
        }

        /// <summary>
        /// Folds one event row into the summary table tbl and, through carrTblContab, into
        /// tblContab, then derives the base rows. Callers pass the same two tables on every call,
        /// and tbl gets its columns on the first call. The source row is changed: TPPRE_RESUM may
        /// be filled in, APLIC_PREVI or APLIC_IPMA may be flipped to "2", " (C.Indiv.)" may be
        /// appended to DESCR_TIPEV, and its table gains an APLIC_IRRF column when missing.
        /// </summary>
        public static void carrTblRes(ref DataTable tbl, ref DataTable tblContab, DataRow linhTblCItem, string compet)
        {
            // When no constructor has set FTblIncFol, a default table is loaded once and kept for
            // later calls. The adjustment call comes before any APLIC_* field is read, so whatever
            // it sets on the row is what the rest of the method sees.
            if (FTblIncFol == null)
                FTblIncFol = IncidFolha.getTblIncFol(-1, true);
            if (FTblIncFol != null)
                IncidFolha.ajusIncTpEvt(FTblIncFol, Funcoes.StrToInt(linhTblCItem["CODIG_EVENT"].ToString()), linhTblCItem);
            DataRow oLin;
            double vlr, basOutPrev = 0;
            bool isCompInd = false;
            if (Funcoes.columExist(linhTblCItem, "CODIG_RPMCG"))
                isCompInd = (linhTblCItem["CODIG_RPMCG"].ToString() == "19");    //solução para não depender de campo SUBTI_FOLHA que não está disponível em versôes antigas
            if (Funcoes.columExist(linhTblCItem.Table, "TPPRE_RESUM"))
            {
                if (linhTblCItem["TPPRE_RESUM"].ToString() == "" && !Funcoes.columExist(linhTblCItem.Table, "CODIG_VINCU")) linhTblCItem["TPPRE_RESUM"] = "1";
                // A blank TPPRE_RESUM is looked up from ServiVincul when CODIG_VINCU exists, and
                // falls back to type 1 otherwise.
                if (linhTblCItem["TPPRE_RESUM"].ToString() == "" && Funcoes.columExist(linhTblCItem.Table, "CODIG_VINCU"))   //a versão nova deverá popular o campo TPPRE_RESUM. se em branco, tem que atualizar
                {
                    ServiVincul oVinc = new ServiVincul();
                    oVinc.CodVincul.Value = linhTblCItem["CODIG_VINCU"].ToString();
                    oVinc.setVlrObjChave();
                    linhTblCItem["TPPRE_RESUM"] = oVinc.TipPrevid.Value.ToString();
                    if (linhTblCItem["TPPRE_RESUM"].ToString() == "") linhTblCItem["TPPRE_RESUM"] = "1";
                    oVinc = null;
                }
                if (linhTblCItem["TPPRE_RESUM"].ToString() != "")
                {
                    // An incident V row under a TPPRE_RESUM other than "1" has APLIC_PREVI set to
                    // "2", and its value is kept in basOutPrev. Example: TPPRE_RESUM "2" and value
                    // 1000 give basOutPrev 1000, and in a regular payroll the event then lands in
                    // the non-incident list.
                    if (linhTblCItem["TPPRE_RESUM"].ToString() != "1" && linhTblCItem["APLIC_PREVI"].ToString() == "1" && linhTblCItem["TIPO_EVENT"].ToString() == "V")
                    {
                        linhTblCItem["APLIC_PREVI"] = "2";
                        double outraPrev = 0;
                        Double.TryParse(linhTblCItem["VALOR_EVENT"].ToString(), out outraPrev);
                        basOutPrev = outraPrev;
                    }
                    // APLIC_IPMA is turned off the same way when TPPRE_RESUM is not "2", but no
                    // separate base is kept for it.
                    if (linhTblCItem["TPPRE_RESUM"].ToString() != "2" && linhTblCItem["APLIC_IPMA"].ToString() == "1" && linhTblCItem["TIPO_EVENT"].ToString() == "V")
                        linhTblCItem["APLIC_IPMA"] = "2";
                }
            }
            bool temSubTipo = Funcoes.columExist(linhTblCItem, "SUBTP_FOLHA");
            if (temSubTipo && !isCompInd)
                isCompInd = (linhTblCItem["SUBTP_FOLHA"].ToString() == "3"); //solução para não depender de campo CODIG_RPMCG. Por compatibilidade, pode estar que essa replicação não esteja com esse campo disponível
            // The SUBTP_FOLHA column is added only on the call that creates the table. A
            // complementary individual row forces temSubTipo true here so that its subtype "3" can
            // be stored.
            if (tbl.Columns.Count == 0) //cria tabela de resumo
            {
                tbl.Columns.Add("CODIG_EVENT", typeof(int));
                tbl.Columns.Add("EVENT_VINCU", typeof(int));
                tbl.Columns.Add("TIPO_EVENT");
                tbl.Columns.Add("DESCR_TIPEV");
                tbl.Columns.Add("CONTA_EVENT", typeof(int));
                tbl.Columns.Add("QUANT_EVENT", typeof(double));
                tbl.Columns.Add("VALOR_EVENT", typeof(double));
                tbl.Columns.Add("RESUMOQPASS");   //q eh exbida no panel PASS com a descr
                if (temSubTipo || isCompInd)
                {
                    temSubTipo = true;
                    tbl.Columns.Add("SUBTP_FOLHA");
                }
            }
            // subtif is "3" for a complementary individual row, otherwise the row's own
            // SUBTP_FOLHA, and empty without a subtype column. With subtypes, the same event code
            // gets one summary row per subtype.
            string subtif = "";
            if (isCompInd)
                subtif = "3";
            else if (temSubTipo)
                subtif = linhTblCItem["SUBTP_FOLHA"].ToString();
            if (!temSubTipo)
                oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", linhTblCItem["CODIG_EVENT"].ToString());
            else
            {
                oLin = utils.getLinhaTBL(tbl, "SUBTP_FOLHA", "CODIG_EVENT", subtif, linhTblCItem["CODIG_EVENT"].ToString());
                // The suffix is written into the source row, so the new summary row and the
                // tblContab entry below both carry it.
                if (subtif == "3")
                    linhTblCItem["DESCR_TIPEV"] = linhTblCItem["DESCR_TIPEV"].ToString() + " (C.Indiv.)";
            }
            double qtd = 0;
            Double.TryParse(linhTblCItem["QUANT_EVENT"].ToString(), out qtd);
            // Example: two rows of event 10 worth 100 and 50, each with quantity 1, end as
            // CONTA_EVENT 2, QUANT_EVENT 2 and VALOR_EVENT 150.
            if (oLin != null)
            {
                oLin["CONTA_EVENT"] = Funcoes.StrToInt(oLin["CONTA_EVENT"].ToString()) + 1;
                oLin["QUANT_EVENT"] = Funcoes.StrToCurrDef(oLin["QUANT_EVENT"].ToString(), 0) + qtd;
                if (linhTblCItem["VALOR_EVENT"].ToString() != "")
                    oLin["VALOR_EVENT"] = Funcoes.StrToCurrDef(oLin["VALOR_EVENT"].ToString(), 0) + Funcoes.StrToCurrDef(linhTblCItem["VALOR_EVENT"].ToString(), 0);
            }
            else
            {
                oLin = tbl.NewRow();
                oLin["CODIG_EVENT"] = linhTblCItem["CODIG_EVENT"].ToString();
                // A blank EVVIN_TIPEV is stored as 999. The value 20 is also stored as 999 when
                // frmCompSefip.temIncidSM(compet) is false for the month.
                if (linhTblCItem["EVVIN_TIPEV"].ToString() != "")
                    oLin["EVENT_VINCU"] = linhTblCItem["EVVIN_TIPEV"].ToString();
                else
                    oLin["EVENT_VINCU"] = "999";
                if (oLin["EVENT_VINCU"].ToString() == "20" && !frmCompSefip.temIncidSM(compet))
                    oLin["EVENT_VINCU"] = "999";
                oLin["TIPO_EVENT"] = linhTblCItem["TIPO_EVENT"].ToString();
                oLin["DESCR_TIPEV"] = linhTblCItem["DESCR_TIPEV"].ToString();
                oLin["CONTA_EVENT"] = "1";
                oLin["QUANT_EVENT"] = qtd;
                double vlrEvent = 0;
                Double.TryParse(linhTblCItem["VALOR_EVENT"].ToString(), out vlrEvent);
                // The double is stored as text, and the typed column converts it back to double.
                oLin["VALOR_EVENT"] = vlrEvent.ToString();
                if (temSubTipo)
                    oLin["SUBTP_FOLHA"] = subtif;
                tbl.Rows.Add(oLin);
            }
            //----- preenchendo tbl contab -----
            carrTblContab(ref tblContab, linhTblCItem);
            //----- aqui começa a etapa de calc de bases -----
            double basPrevi = 0, basIPMA = 0, basDecim = 0, basFerias = 0, basIRRF = 0;
            // With both CALCU_DECIM and CALCU_FERIA present, every row enters the base block
            // below, not just V rows or rows carrying an incidence flag.
            bool temBasesExtra = Funcoes.columExist(linhTblCItem.Table, "CALCU_DECIM") && Funcoes.columExist(linhTblCItem.Table, "CALCU_FERIA");
            // Adding the column changes the caller's table once. After that, APLIC_IRRF reads as
            // empty, which matches none of the "1" or "2" tests.
            if (!Funcoes.columExist(linhTblCItem.Table, "APLIC_IRRF"))  //é que está usando ta tbl 'eventos', em que só trás descontos
                linhTblCItem.Table.Columns.Add("APLIC_IRRF");
            if (linhTblCItem["TIPO_EVENT"].ToString() == "V" || ((linhTblCItem["APLIC_PREVI"].ToString() == "2"
                || linhTblCItem["APLIC_IPMA"].ToString() == "1" || linhTblCItem["APLIC_IPMA"].ToString() == "2"
                || linhTblCItem["APLIC_IRRF"].ToString() == "2") || temBasesExtra))     // é vantagem ou desc (tira)
            {
                // This is the accumulated BASE INSS row (code 999999) for the same subtype; it is
                // updated further down only if basPrevi ends up nonzero.
                if (!temSubTipo)
                    oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "999999");
                else
                    oLin = utils.getLinhaTBL(tbl, "SUBTP_FOLHA", "CODIG_EVENT", subtif, "999999");
                vlr = 0;
                Double.TryParse(linhTblCItem["VALOR_EVENT"].ToString(), out vlr);
                if (linhTblCItem["TIPO_EVENT"].ToString() == "V")
                {
                    // In a complementary payroll, some V rows only go to the non-incident list:
                    // those whose EVVIN_TIPEV is in the listed set, and those with no incidence
                    // flag set to "1". The rest feed each base whose flag is "1" and whose
                    // TPPRE_RESUM matches.
                    if (linhTblCItem["TIPO_FOLHA"].ToString() == "5")    //É COMPLEMENTAR
                    {
                        if (!(linhTblCItem["EVVIN_TIPEV"].ToString() == "18" || linhTblCItem["EVVIN_TIPEV"].ToString() == "22"  //antigo 1/3 férias + 13 sal
                            || linhTblCItem["EVVIN_TIPEV"].ToString() == "23" || linhTblCItem["EVVIN_TIPEV"].ToString() == "31"
                            || linhTblCItem["EVVIN_TIPEV"].ToString() == "33" || linhTblCItem["EVVIN_TIPEV"].ToString() == "34") && //desc aux alim mensal
                            (linhTblCItem["APLIC_PREVI"].ToString() == "1" || linhTblCItem["APLIC_IPMA"].ToString() == "1" || linhTblCItem["APLIC_IRRF"].ToString() == "1"))
                        {
                            if (linhTblCItem["APLIC_PREVI"].ToString() == "1" && linhTblCItem["TPPRE_RESUM"].ToString() == "1")
                                basPrevi = vlr; //previ é qdo resumo = 1 (OUTRAPREVID)
                            if (linhTblCItem["APLIC_IPMA"].ToString() == "1" && linhTblCItem["TPPRE_RESUM"].ToString() == "2")
                                basIPMA = vlr;
                            if (linhTblCItem["APLIC_IRRF"].ToString() == "1")
                                basIRRF = vlr;  //base de outra previd está junto!! 
                        }
                        else
                            addNaoIncid(linhTblCItem["CODIG_EVENT"].ToString());
                    }
                    else
                    {
                        // In a regular payroll, APLIC_PREVI "2" marks the event as non-incident.
                        // Each base is set only under its matching TPPRE_RESUM: "1" for basPrevi
                        // and "2" for basIPMA. basIRRF ignores TPPRE_RESUM.
                        if (linhTblCItem["APLIC_PREVI"].ToString() == "2")
                            addNaoIncid(linhTblCItem["CODIG_EVENT"].ToString());
                        if (linhTblCItem["APLIC_PREVI"].ToString() == "1" && linhTblCItem["TPPRE_RESUM"].ToString() == "1")
                            basPrevi = vlr;
                        if (linhTblCItem["APLIC_IPMA"].ToString() == "1" && linhTblCItem["TPPRE_RESUM"].ToString() == "2")
                            basIPMA = vlr;
                        if (linhTblCItem["APLIC_IRRF"].ToString() == "1")
                            basIRRF = vlr;
                    }
                    // basDecim and basFerias come only from V rows with CALCU_DECIM or CALCU_FERIA
                    // set to "1".
                    if (temBasesExtra)
                    {
                        if (linhTblCItem["CALCU_DECIM"].ToString() == "1")
                            basDecim = vlr;
                        if (linhTblCItem["CALCU_FERIA"].ToString() == "1")
                            basFerias = vlr;
                    }
                }
                else if (linhTblCItem["APLIC_PREVI"].ToString() == "2" || linhTblCItem["APLIC_IPMA"].ToString() == "2" ||
                    linhTblCItem["APLIC_IRRF"].ToString() == "2")  //é default (reduz base)
                {
                    addNaoIncid(linhTblCItem["CODIG_EVENT"].ToString());
                    if (linhTblCItem["APLIC_PREVI"].ToString() == "2" && linhTblCItem["TPPRE_RESUM"].ToString() == "1")
                    {
                        basPrevi = vlr;
                        basPrevi *= -1;
                    }
                    if (linhTblCItem["APLIC_IPMA"].ToString() == "2" && linhTblCItem["TPPRE_RESUM"].ToString() == "2")
                    {
                        basIPMA = vlr;
                        basIPMA *= -1;
                    }
                    if (linhTblCItem["APLIC_IRRF"].ToString() == "2")
                        basIRRF = vlr * -1;
                }

                // The setting is read from configuration once and cached in a frmPrin variable, so
                // a change to BS13PARC is seen only while that variable is unset.
                string sUsarBs13Parc = infoBD.frmPrin.getVlrVar("BS13PARC");
                if (sUsarBs13Parc == null)
                {
                    sUsarBs13Parc = utils.getCfgExtra("BS13PARC", -1, "2");
                    infoBD.frmPrin.setVlrVar("BS13PARC", sUsarBs13Parc);    //'1'=PARC, '2'=INTEIRO
                }
                bool bIntegSal = (Empresa.CnpjPrinc == "04302816000120" || sUsarBs13Parc == "1"); //integralizar cust subst

                // With bIntegSal, an EVVIN_TIPEV 11 row takes its positive BASE_INSS as the base
                // instead of the event value: into basIPMA when TPPRE_RESUM is "2", otherwise into
                // basPrevi. Without TPPRE_RESUM, it replaces whichever of basPrevi and basIPMA is
                // already positive, checking basPrevi first. A zero or negative BASE_INSS changes
                // nothing.
                if (bIntegSal && linhTblCItem["EVVIN_TIPEV"].ToString() == "11")            // 13o SALARIO, int bs p/ pássive
                    if (Funcoes.columExist(linhTblCItem, "BASE_INSS")) //pode ser que no regime de passivo não exista, aí aumenta dificuldade p/ auditor
                    {
                        vlr = Funcoes.StrToCurr(linhTblCItem["BASE_INSS"].ToString());
                        if (vlr > 0)
                        {
                            if (Funcoes.columExist(linhTblCItem, "TPPRE_RESUM"))
                            {
                                if (linhTblCItem["TPPRE_RESUM"].ToString() == "2") basIPMA = vlr;
                                else basPrevi = vlr;
                            }
                            else if (basPrevi > 0) basPrevi = vlr;
                            else if (basIPMA > 0) basIPMA = vlr;
                        }
                    }

                //Evento de 'Ressarcim. Subs.Aux.Alim. na CC Pensionistal1 13'. Desconsiderado da BS1 13'
                if (frmGfip.aplicDedSM(compet) && "|20|94|".Contains("|" + linhTblCItem["EVVIN_TIPEV"].ToString() + "|"))
                {
                    //se for o PREVI ele reduz a base mensal, e caso seja cpt13 reduz da de 13
                    //caso seja o IPMa ele deve buscar essas bases e não reduzir (de acordo com a língua secreta)
                    bool smDed = false;
                    if (Funcoes.columExist(linhTblCItem.Table, "TPPRE_RESUM"))    //Esse campo é populado para ser possível aplicar 'ness oTblBasesEmpreg.Rows[index][outraprevid campo]'
                        smDed = linhTblCItem["TPPRE_RESUM"].ToString() != "1";
                    // For EVVIN_TIPEV 20 or 94, the event value is taken off basPrevi when
                    // TPPRE_RESUM is "1" or the column is absent; otherwise vlr stays 0. Example:
                    // a V row of 80 with APLIC_PREVI "1" and TPPRE_RESUM "1" first sets basPrevi
                    // to 80, then this step leaves 0, so nothing goes into BASE INSS.
                    vlr = 0;
                    if (!smDed)
                        vlr = Funcoes.StrToCurr(linhTblCItem["VALOR_EVENT"].ToString());
                    basPrevi -= vlr;
                }
                //****** se tipo != 5 *********************
                if (linhTblCItem["TIPO_FOLHA"].ToString() != "5" && !FEhImpor)
                    if (Funcoes.columExist(linhTblCItem, "BASE_INSS") && Funcoes.columExist(linhTblCItem, "CODIG_VINCU"))
                    {
                        // Outside complementary payrolls and while FEhImpor is false, a row whose
                        // own BASE_INSS is not positive can lose its basPrevi. This always happens
                        // when BASE_INSS is negative, and when it is zero without subtypes. With
                        // subtypes, it happens only if the same CPF_SERVI has a D row with
                        // APLIC_PREVI "2" in the row's table; that scan is skipped for one listed
                        // CnpjPrinc. A complementary individual row with zero keeps its base.
                        vlr = Funcoes.StrToCurr(linhTblCItem["BASE_INSS"].ToString());
                        if (!temSubTipo)    //não tem subtipo
                        {
                            if (vlr <= 0)
                                basPrevi = 0;
                        }
                        else if (!isCompInd)    //tem subtipo
                        {
                            if (vlr <= 0)
                            {
                                bool temDesc = false;
                                if (Empresa.CnpjPrinc != "22980999000115")
                                    foreach (DataRow item in linhTblCItem.Table.Rows)
                                        if (linhTblCItem["CPF_SERVI"].ToString() == item["CPF_SERVI"].ToString())
                                            if (item["TIPO_EVENT"].ToString() == "D" && item["APLIC_PREVI"].ToString() == "2")
                                            {
                                                temDesc = true;
                                                break;
                                            }
                                if (temDesc)
                                    basPrevi = 0;
                            }
                        }
                        if (vlr < 0)
                            basPrevi = 0;
                    }
                // A new 999999 row leaves CONTA_EVENT empty, and later calls only add to its
                // VALOR_EVENT.
                if (basPrevi != 0)
                {
                    if (oLin != null)
                    {
                        vlr = 0;
                        double.TryParse(oLin["VALOR_EVENT"].ToString(), out vlr);
                        oLin["VALOR_EVENT"] = (vlr + basPrevi);
                    }
                    else
                    {
                        oLin = tbl.NewRow();
                        oLin["CODIG_EVENT"] = "999999";
                        oLin["EVENT_VINCU"] = "999";
                        oLin["TIPO_EVENT"] = "";
                        oLin["DESCR_TIPEV"] = "BASE INSS";
                        oLin["QUANT_EVENT"] = 0;
                        oLin["VALOR_EVENT"] = basPrevi;
                        if (temSubTipo)
                            oLin["SUBTP_FOLHA"] = subtif;
                        tbl.Rows.Add(oLin);
                    }
                }
                // When tblContab is null no copy is made. None of the blocks that write base codes
                // into linhTblCItem run in that case, since each is guarded by tblContab != null,
                // so the caller's row never receives them.
                DataRow linhOrig = linhTblCItem;
                if (tblContab != null)
                {
                    linhTblCItem = linhOrig.Table.NewRow();
                    linhTblCItem.ItemArray = linhOrig.ItemArray;
                }
                if (basPrevi != 0 && tblContab != null)
                {
                    // From here on linhTblCItem is a detached copy overwritten with the synthetic
                    // base code, so every step below that reads CODIG_EVENT, TIPO_EVENT, DESCR_TIPEV
                    // or VALOR_EVENT from it sees the last base written; linhOrig keeps the original
                    // event. Keep the base blocks in this order or move the reads above them.
                    linhTblCItem["CODIG_EVENT"] = "999999";
                    linhTblCItem["TIPO_EVENT"] = "";
                    linhTblCItem["DESCR_TIPEV"] = "BASE INSS";
                    linhTblCItem["VALOR_EVENT"] = basPrevi;
                    carrTblContab(ref tblContab, linhTblCItem);
                }
                // A row whose APOSE_ESPEC is neither blank nor "1" also adds basPrevi to a
                // percentage row. For example, APOSE_ESPEC "2" adds to "900012", labelled "BASE
                // INSS 12%". These rows are looked up by CODIG_EVENT alone and carry no
                // SUBTP_FOLHA value.
                if (temSubTipo && !isCompInd && basPrevi != 0 && linhTblCItem["APOSE_ESPEC"].ToString() != "" && linhTblCItem["APOSE_ESPEC"].ToString() != "1")
                {
                    string perc = getPercAposEspec(linhTblCItem["APOSE_ESPEC"].ToString());
                    double vlrDedSM = 0;
                    oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "9000" + perc);
                    bool aplicDedSM = oLin == null;
                    if (oLin != null)
                        aplicDedSM = !oLin["RESUMOQPASS"].ToString().Contains("|" + linhTblCItem["CODIG_RESUM"].ToString() + "|");
                    if (aplicDedSM)
                        if (frmGfip.aplicDedSM(compet)) //aplica dedução do Subs aux alimentação dentro das próprias bases de incidencia
                        {
                            DataRow[] linhDtFol = linhTblCItem.Table.Select("CODIG_RESUM = " + linhTblCItem["CODIG_RESUM"].ToString());
                            foreach (DataRow dtFol in linhDtFol)
                                if ("|20|94|".Contains("|" + dtFol["EVVIN_TIPEV"].ToString() + "|"))
                                    vlrDedSM += Funcoes.StrToCurr(dtFol["VALOR_EVENT"].ToString());
                        }
                    // RESUMOQPASS keeps a pipe list of the CODIG_RESUM values already added, each
                    // listed once. CODIG_RESUM 7 and then 9 give "|7|9|"; another row with
                    // CODIG_RESUM 7 adds to the value without touching the list.
                    if (oLin != null)
                    {
                        vlr = 0;
                        double.TryParse(oLin["VALOR_EVENT"].ToString(), out vlr);
                        oLin["VALOR_EVENT"] = (vlr + basPrevi);
                        if (!oLin["RESUMOQPASS"].ToString().Contains("|" + linhTblCItem["CODIG_RESUM"].ToString() + "|"))
                            oLin["RESUMOQPASS"] = oLin["RESUMOQPASS"].ToString() + linhTblCItem["CODIG_RESUM"].ToString() + "|";
                    }
                    else
                    {
                        oLin = tbl.NewRow();
                        oLin["CODIG_EVENT"] = "9000" + perc;
                        oLin["EVENT_VINCU"] = "999";
                        oLin["TIPO_EVENT"] = "";
                        oLin["DESCR_TIPEV"] = "BASE INSS " + perc + "%";
                        oLin["QUANT_EVENT"] = 0;
                        oLin["VALOR_EVENT"] = basPrevi;
                        oLin["RESUMOQPASS"] = "|" + linhTblCItem["CODIG_RESUM"].ToString() + "|";
                        tbl.Rows.Add(oLin);
                    }
                }
                // basIPMA is kept in a single 999998 row found by CODIG_EVENT alone, so it is not
                // split by subtype, unlike the 999999 row. The tblContab copy now carries BASE IPM
                // in place of any BASE INSS written above.
                if (basIPMA != 0)
                {
                    oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "999998");
                    if (oLin != null)
                    {
                        vlr = 0;
                        double.TryParse(oLin["VALOR_EVENT"].ToString(), out vlr);
                        oLin["VALOR_EVENT"] = (vlr + basIPMA);
                    }
                    else
                    {
                        oLin = tbl.NewRow();
                        oLin["CODIG_EVENT"] = "999998";
                        oLin["EVENT_VINCU"] = "999";
                        oLin["TIPO_EVENT"] = "";
                        oLin["DESCR_TIPEV"] = "BASE IPM";
                        oLin["QUANT_EVENT"] = 0;
                        oLin["VALOR_EVENT"] = basIPMA;
                        tbl.Rows.Add(oLin);
                    }
                    if (tblContab != null)
                    {
                        linhTblCItem["CODIG_EVENT"] = "999998";
                        linhTblCItem["TIPO_EVENT"] = "";
                        linhTblCItem["DESCR_TIPEV"] = "BASE IPM";
                        linhTblCItem["VALOR_EVENT"] = basIPMA;
                        carrTblContab(ref tblContab, linhTblCItem);
                    }
                }
                // basDecim follows the same pattern under 999997, with its own tblContab entry.
                if (basDecim != 0)
                {
                    oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "999997");
                    if (oLin != null)
                    {
                        vlr = 0;
                        double.TryParse(oLin["VALOR_EVENT"].ToString(), out vlr);
                        oLin["VALOR_EVENT"] = (vlr + basDecim);
                    }
                    else
                    {
                        oLin = tbl.NewRow();
                        oLin["CODIG_EVENT"] = "999997";
                        oLin["EVENT_VINCU"] = "999";
                        oLin["TIPO_EVENT"] = "";
                        oLin["DESCR_TIPEV"] = "BASE 13";
                        oLin["QUANT_EVENT"] = 0;
                        oLin["VALOR_EVENT"] = basDecim;
                        tbl.Rows.Add(oLin);
                    }
                    if (tblContab != null)
                    {
                        linhTblCItem["CODIG_EVENT"] = "999997";
                        linhTblCItem["TIPO_EVENT"] = "";
                        linhTblCItem["DESCR_TIPEV"] = "BASE 13";
                        linhTblCItem["VALOR_EVENT"] = basDecim;
                        carrTblContab(ref tblContab, linhTblCItem);
                    }
                }
                // basFerias accumulates under 999996 and in tblContab under the same code.
                if (basFerias != 0)
                {
                    oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "999996");
                    if (oLin != null)
                    {
                        vlr = 0;
                        double.TryParse(oLin["VALOR_EVENT"].ToString(), out vlr);
                        oLin["VALOR_EVENT"] = (vlr + basFerias);
                    }
                    else
                    {
                        oLin = tbl.NewRow();
                        oLin["CODIG_EVENT"] = "999996";
                        oLin["EVENT_VINCU"] = "999";
                        oLin["TIPO_EVENT"] = "";
                        oLin["DESCR_TIPEV"] = "BASE FERIAS";
                        oLin["QUANT_EVENT"] = 0;
                        oLin["VALOR_EVENT"] = basFerias;
                        tbl.Rows.Add(oLin);
                    }
                    if (tblContab != null)
                    {
                        linhTblCItem["CODIG_EVENT"] = "999996";
                        linhTblCItem["TIPO_EVENT"] = "";
                        linhTblCItem["DESCR_TIPEV"] = "BASE FERIAS";
                        linhTblCItem["VALOR_EVENT"] = basFerias;
                        carrTblContab(ref tblContab, linhTblCItem);
                    }
                }
                // basOutPrev is the V value moved off APLIC_PREVI near the top when TPPRE_RESUM is
                // not "1"; it accumulates under 999995.
                if (basOutPrev != 0)
                {
                    oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "999995");
                    if (oLin != null)
                    {
                        vlr = 0;
                        double.TryParse(oLin["VALOR_EVENT"].ToString(), out vlr);
                        oLin["VALOR_EVENT"] = (vlr + basOutPrev);
                    }
                    else
                    {
                        oLin = tbl.NewRow();
                        oLin["CODIG_EVENT"] = "999995";
                        oLin["EVENT_VINCU"] = "999";
                        oLin["TIPO_EVENT"] = "";
                        oLin["DESCR_TIPEV"] = "BASE OUTRA PREVIDENCIA";
                        oLin["QUANT_EVENT"] = 0;
                        oLin["VALOR_EVENT"] = basOutPrev;
                        tbl.Rows.Add(oLin);
                    }
                    if (tblContab != null)
                    {
                        linhTblCItem["CODIG_EVENT"] = "999995";
                        linhTblCItem["TIPO_EVENT"] = "";
                        linhTblCItem["DESCR_TIPEV"] = "BASE OUTRA PREVIDENCIA";
                        linhTblCItem["VALOR_EVENT"] = basOutPrev;
                        carrTblContab(ref tblContab, linhTblCItem);
                    }
                }
                // EVVIN_TIPEV here is still the original value, since the base blocks do not
                // overwrite it. VALOR_EVENT on the copy may hold the last base written, so the
                // amount is read from linhOrig. Only a TPPRE_RESUM other than "1" counts; the
                // amount goes into 999994 and gets no tblContab entry.
                if (frmGfip.aplicDedSM(compet) && "|94|".Contains("|" + linhTblCItem["EVVIN_TIPEV"].ToString() + "|"))
                {
                    vlr = 0;
                    if (Funcoes.columExist(linhTblCItem.Table, "TPPRE_RESUM"))    //Esse campo é populado para ser possível aplicar 'ness oTblBasesEmpreg.Rows[index][outraprevid campo]'
                        if (linhTblCItem["TPPRE_RESUM"].ToString() != "1")
                            vlr = Funcoes.StrToCurr(linhOrig["VALOR_EVENT"].ToString());
                    if (vlr > 0)
                    {
                        oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "999994");
                        if (oLin != null)
                            oLin["VALOR_EVENT"] = Funcoes.StrToCurrDef(oLin["VALOR_EVENT"].ToString(), 0) + vlr;
                        else
                        {
                            oLin = tbl.NewRow();
                            oLin["CODIG_EVENT"] = "999994";
                            oLin["EVENT_VINCU"] = "999";
                            oLin["TIPO_EVENT"] = "";
                            oLin["DESCR_TIPEV"] = "SALMAT IPM 13";
                            oLin["QUANT_EVENT"] = 0;
                            oLin["VALOR_EVENT"] = vlr.ToString();
                            tbl.Rows.Add(oLin);
                        }
                    }
                }
                // basIRRF can be negative after a reducing row, and it accumulates under 999993.
                // This is the last base written into the copy.
                if (basIRRF != 0)
                {
                    oLin = utils.getLinhaTBL(tbl, "CODIG_EVENT", "999993");
                    if (oLin != null)
                    {
                        vlr = 0;
                        double.TryParse(oLin["VALOR_EVENT"].ToString(), out vlr);
                        oLin["VALOR_EVENT"] = (vlr + basIRRF);
                    }
                    else
                    {
                        oLin = tbl.NewRow();
                        oLin["CODIG_EVENT"] = "999993";
                        oLin["EVENT_VINCU"] = "999";
                        oLin["TIPO_EVENT"] = "";
                        oLin["DESCR_TIPEV"] = "BASE IRRF";
                        oLin["QUANT_EVENT"] = 0;
                        oLin["VALOR_EVENT"] = basIRRF;
                        tbl.Rows.Add(oLin);
                    }
                    if (tblContab != null)
                    {
                        linhTblCItem["CODIG_EVENT"] = "999993";
                        linhTblCItem["TIPO_EVENT"] = "";
                        linhTblCItem["DESCR_TIPEV"] = "BASE IRRF";
                        linhTblCItem["VALOR_EVENT"] = basIRRF;
                        carrTblContab(ref tblContab, linhTblCItem);
                    }
                }
            }
        }
    }
}
