/*
 * Calculates the value and reference quantity of one payroll event for a servant link in a given
 * competence month. Calcular is the entry point. When AtBasImpFed is set, it first rebuilds the
 * INSS, IPM and IRRF bases with setBasImpFed and addBASE, using the current item table and other
 * summaries of the same person that month. It then either evaluates a formula through calEvtAutom
 * or dispatches on the linked-event code to calSalar, calcPensao, calcINSS, calcIPM or calcIRRF.
 * Formula evaluation picks and preprocesses the text in getFormu, resolves each token with
 * getVlrVar, collapses parentheses and folds flat expressions in calcParent. Fields and
 * evtPadrao.FormTemp carry state between these steps, and lookups cached on the link via
 * getVlrVar/setVlrVar persist for later events sharing that link object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.forms;

namespace Folha.classes
{
    /// <summary>
    /// One instance works on one event of one link. Chave must be set before Calcular, because it
    /// locates the event's own row in the item table and its personalised formula.
    /// </summary>
    public class Evento
    {
        /// <summary>
        /// Set to true by getFormu when the formula uses the SBP token. The SB branch of getVlrVar
        /// then prorates the salary by the salary reference. Nothing here resets it, so it stays
        /// true for later calculations on this instance.
        /// </summary>
        public bool EhSbParcial = false;

        /// <summary>
        /// Taken from evtPadrao.Vincul. Also serves as a string-keyed cache through getVlrVar,
        /// setVlrVar and remVlrVar.
        /// </summary>
        private ServiVincul vincul;
        /// <summary>
        /// Event code matched against the CODIG_EVENT column of the item table and against
        /// EVENT_PERSON. Callers set it through the Chave property.
        /// </summary>
        private int chave;              //Chave do evento traduzida
        /// <summary>
        /// Linked-type code that selects the calculation branch in Calcular, getFormu and
        /// getVlrVar. It is compared with the EVVIN_TIPEV column.
        /// </summary>
        private int chavEvtVin;         //Evento vinculado
        /// <summary>
        /// Item table of the current summary. Rows carry CODIG_EVENT, EVVIN_TIPEV, VALOR_EVENT,
        /// QUANT_EVENT, TIPO_TIPEV and the APLIC_* flags read by the base builders.
        /// </summary>
        private DataTable tblCEvtos;
        /// <summary>
        /// Kept in MM/yyyy form by the constructor, so it can be prefixed with "01/" to make the
        /// first day of the month.
        /// </summary>
        private string compet;
        /// <summary>
        /// Shared event object. Its FormTemp acts as a pending-formula slot, and addBASE and
        /// setBasImpFed may overwrite its fields from table rows.
        /// </summary>
        private EventPadrao evtPadrao;

        /// <summary>
        /// Reference quantity. A value of 999 makes calSalar, calcIRRF and Calcular use the stored
        /// event value as is. The tax and pension calculators overwrite it with the applied
        /// percentage.
        /// </summary>
        private double qtde = 0;
        /// <summary>
        /// Filled by getFormu from an MXREF suffix. calEvtAutom caps qtde to it when it is
        /// positive.
        /// </summary>
        private double qtdMax = 0;
        /// <summary>
        /// Filled by getFormu from a MINREF suffix. calEvtAutom returns 0 when qtde is below it.
        /// </summary>
        private double qtdMin = 0;

        /// <summary>
        /// Result of the last calculation, rounded to cents at the end of Calcular except on its
        /// early-return paths.
        /// </summary>
        private double valor = 0;       //Valor calculado

        /// <summary>
        /// Formula candidates consulted by getFormu after FormTemp, personalised and configured
        /// formulas. calcINSS and calcIPM overwrite formEvto with a synthesised "(base)*QTDrate%"
        /// expression.
        /// </summary>
        private string formEvto = "";
        private string formEvtVinc = "";
        /// <summary>
        /// Base accumulators. addBASE and setBasRecis only add to them and nothing in this class
        /// resets them, so the bases reflect every addBASE pass made on this instance.
        /// </summary>
        private double baseInss = 0;
        private double baseInssDec = 0;
        private double baseIrrf = 0;
        private double baseIrrfDec = 0;
        private double baseIpm = 0;

        /// <summary>
        /// Gross earnings from rows of this link; rows of other links go to vlrBrutoOuVc. VLBT,
        /// VLLQ and pensAlimeLiq read them.
        /// </summary>
        private double vlrBruto = 0;            //Base para IRRF sobre vencimento
        private double vlrBrutoOuVc = 0;        //Base para IRRF sobre vínculos secundários
        /// <summary>
        /// Amounts already discounted in other summaries of the same month, collected by addBASE
        /// when addImpFedJaDesc is true. The tax calculators subtract them so the same charge is
        /// not taken twice.
        /// </summary>
        private double inssJaDesc = 0;
        private double ipmJaDesc = 0;
        private double inssDecJaDesc = 0;
        private double irrfJaDesc = 0;
        private double irrfDecJaDesc = 0;
        /// <summary>
        /// Pension (linked type 6) already discounted elsewhere this month. It is added to the IRRF
        /// deduction in Calcular case 10.
        /// </summary>
        private double pensAlNoMes = 0;

        /// <summary>
        /// When false, Calcular skips setBasImpFed and uses whatever bases are already accumulated.
        /// </summary>
        private bool atBasImpFed = true;
        /// <summary>
        /// When true, the base builders do not copy table rows into evtPadrao.
        /// </summary>
        private bool ehAttTempor = false;
        /// <summary>
        /// Dependents dataset. The constructor loads it when none is passed, and getDepIRRF and
        /// getDepSalFam count from its first table.
        /// </summary>
        DataSet FDSComDep = null;

        /// <summary>
        /// Records the first formula calEvtAutom sees on this instance. calcPensao overwrites it
        /// with the pension formula.
        /// </summary>
        public string FormUtil = "";
        /// <summary>
        /// Dependent count last passed to calcIRRF.
        /// </summary>
        public int QtdDepIRRF = 0;
        /// <summary>
        /// The competence may arrive as MMyyyy; a slash is inserted after the month so the rest of
        /// the class can build "01/MM/yyyy" dates.
        /// </summary>
        public Evento(string compet, int chavEvtVin, EventPadrao evtPadrao, DataSet dsDepend = null)
        {
            this.evtPadrao = evtPadrao;
            this.vincul = evtPadrao.Vincul;
            this.tblCEvtos = evtPadrao.TblComEvt;
            if (compet.IndexOf("/") < 0) compet = compet.Insert(2, "/");
            this.compet = compet;
            this.chavEvtVin = chavEvtVin;

            this.FDSComDep = dsDepend;
            // Without a supplied dataset, dependents are fetched through utils.getDsBdOuMemor,
            // keyed by link and servant, with the servant key quote-doubled inside the query text.
            if (this.FDSComDep == null) this.FDSComDep = utils.getDsBdOuMemor(vincul.CodVincul.Value.ToString(), vincul.ChavServi.Value.ToString(), "DEPENDENTE", "select * from DEPENDENTE where CODIG_SERVI = '" + vincul.ChavServi.Value.ToString().Replace("'", "''") + "'", vincul.ExecBco);
        }

        /// <summary>
        /// Dependent count for IRRF, cached on the link as DEPEN_IRRF. The first call counts
        /// through Dependente.getQtDep for the competence and stores the result as text. Later
        /// calls, from any event sharing the link, parse that text.
        /// </summary>
        private int getDepIRRF()
        {
            int iRet = 0;
            string sUE = vincul.getVlrVar("DEPEN_IRRF");

            if (sUE == null)
            {
                Dependente objDep = new Dependente();
                iRet = objDep.getQtDep(FDSComDep.Tables[0], compet, Funcoes.StrToInt(vincul.ChavServi.Value.ToString())).DepIRRF;
                objDep = null;

                vincul.setVlrVar("DEPEN_IRRF", iRet.ToString());
            }
            else iRet = Funcoes.StrToInt(sUE);
            return iRet;
        }

        /// <summary>
        /// Same caching pattern as getDepIRRF, under DEPEN_SALFA, returning the family-allowance
        /// dependent count.
        /// </summary>
        private int getDepSalFam()
        {
            int iRet = 0;
            string sUE = vincul.getVlrVar("DEPEN_SALFA");

            if (sUE == null)
            {
                Dependente objDep = new Dependente();
                iRet = objDep.getQtDep(FDSComDep.Tables[0], compet, Funcoes.StrToInt(vincul.ChavServi.Value.ToString())).DepSalFam;
                objDep = null;

                vincul.setVlrVar("DEPEN_SALFA", iRet.ToString());
            }
            else iRet = Funcoes.StrToInt(sUE);
            return iRet;
        }

        /// <summary>
        /// Calcula o valor do evento de acordo com fórmula correspondente
        /// </summary>
        /*CLASSIFICAÇÃO DOS EVENTOS
         *  FOLHAS NORMAIS
         *  1 - SALARIO BASE
         *  6 - PENSÃO ALIMENTÍCIA
         *  8 - INSS
         *  9 - IPM
         * 10 - IR FOLHA
         * 11 - 13° SALÁRIO
         * 12 - HORAS EXTRAS 50%
         * 13 - HORAS EXTRAS 100%
         * 16 - FÉRIAS INTEGRAIS          
         * 17 - FÉRIAS PROPORCIONAIS
         * 18 - ABONO PECUNIÁRIO
         * 19 - ABONO PECUNIÁRIO MEIO PERÍODO
         * 25 - SALARIO FAMILIA
         * 26 - INDENIZAÇÃO APOSENTADORIA
         * 27 - INSS 13°
         * 50 - IR 13°
         * 
         * 
         *  FOLHAS REC / RES      
         *  1 - SALARIO BASE
         *  2 - FÉRIAS PROPORCIONAIS
         *  3 - ABONO PECUNIARIO
         *  4 - 1/3 F. PROPORCIONAL
         *  5 - 1/3 F.PROP SOBRE A.PECUNIARIO 
         *  6 - INDENIZAÇÃO AVISO
         *  7 - SALARIO MATERNIDADE
         *  8 - INSS
         *  9 - IPM
         * 10 - IR FOLHA
         * 11 - 13° SALÁRIO PROPORCIONAL
         * 25 - SALARIO FAMILIA
         * 27 - INSS 13°
         * 50 - IR 13°
         */
        public void Calcular()
        {
            // A quantity of 999 turns the stored value into the pending formula. The formula
            // branch below then evaluates a plain number instead of calculating.
            if (qtde == 999 && this.evtPadrao != null)
                this.evtPadrao.FormTemp = this.evtPadrao.Valor.Value.ToString();

            // Payroll type 5 loads the Rescisao record tied to the item's summary. Its last
            // remuneration and base salary override the values the event would otherwise compute.
            if (evtPadrao.TpFolha.ToString().Equals("5"))
            {
                double ud = 0;
                Rescisao objRes = new Rescisao();
                objRes = objRes.getRescisao(((ItemFolha)evtPadrao).ChavResumo.Value.ToString(), true);

                // A positive last remuneration becomes UltRemBase and is cached as BASE_DECIMO and
                // BASE_FERIAS, so 13th and holiday bases reuse it.
                double.TryParse(objRes.UltRemun.Value.ToString(), out ud);
                if (ud > 0)
                {
                    evtPadrao.UltRemBase = ud;
                    vincul.setVlrVar("BASE_DECIMO", ud.ToString());
                    vincul.setVlrVar("BASE_FERIAS", ud.ToString());
                }

                // A positive base salary becomes UltSalBase, which calSalar and the SB token
                // prefer over the cargo salary.
                double.TryParse(objRes.SalBase.Value.ToString(), out ud);
                if (ud > 0) evtPadrao.UltSalBase = ud;

                // Complementary rescission (Compl "1") whose formula contains DFULRJ, restricted
                // to linked codes 11, 22, 31, 33 and 34. The value is derived from the same event
                // in the original rescission.
                if (!objRes.FormResci.Value.ToString().Equals(""))
                    if (objRes.FormResci.Value.ToString().IndexOf("DFULRJ") >= 0 && objRes.Compl.Value.ToString().Equals("1"))
                        if (chavEvtVin == 11 || chavEvtVin == 22 || chavEvtVin == 31 || chavEvtVin == 33 || chavEvtVin == 34)
                        {
                            // Numeric part of the rescission formula, extracted by fmtNum, used as
                            // a percentage factor.
                            double fatorDiLR = comum.Funcoes.StrToCurr(Funcao.fmtNum(objRes.FormResci.Value.ToString()));

                            double vlrCondRem = 0, qtdCondRem = 0;
                            // Finds this event's quantity and value in the non-complementary
                            // rescission of the same link on the same rescission date. Zeros
                            // remain when no row exists.
                            string sqlCondRem = "select IT.QUANT_EVENT, IT.VALOR_EVENT from RESCISAO RS join RESUMO_FOLHA RF on RS.CODIG_RESUM = RF.CODIG_RESUM join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM where RS.CODIG_VINCU = '" + vincul.CodVincul.Value.ToString().Replace("'", "''") + "' and RS.DATA_RESCI = '" + Funcoes.StrToDate(objRes.Data.Value.ToString()).ToString("dd.MM.yyyy") + "' and RS.COMPL_RESCI <> '1' and IT.CODIG_EVENT = " + chave.ToString();
                            DataSet dsCondRem = infoBD.ObjConexao.getDataSet(sqlCondRem, ref infoBD.Conn);

                            if (dsCondRem.Tables[0].Rows.Count > 0)
                            {
                                double.TryParse(dsCondRem.Tables[0].Rows[0]["VALOR_EVENT"].ToString(), out vlrCondRem);
                                double.TryParse(dsCondRem.Tables[0].Rows[0]["QUANT_EVENT"].ToString(), out qtdCondRem);
                            }
                            dsCondRem.Dispose();
                            dsCondRem = null;

                            // Codes 11, 22 and 31 get the original value times the factor as a
                            // fixed FormTemp. For example, an original 1000 with factor 5 gives
                            // 50.00. Codes 33 and 34 are forced to "0".
                            this.qtde = qtdCondRem;
                            if (chavEvtVin == 11 || chavEvtVin == 22 || chavEvtVin == 31)
                            {
                                vlrCondRem = (vlrCondRem * fatorDiLR / 100);
                                vlrCondRem = Math.Round(vlrCondRem, 2);

                                evtPadrao.FormTemp = vlrCondRem.ToString();
                            }
                            else evtPadrao.FormTemp = "0";
                        }
                objRes = null;
            }

            // Bases must be accumulated before the switch below, since calcINSS, calcIPM and
            // calcIRRF read the base fields.
            if (atBasImpFed) if (tblCEvtos != null) setBasImpFed();

            // For linked code 30 when Horista is "1", the FALTA_DIA setting is cached on the link
            // after the first read, with a default of "2" from utils.getCfgExtra.
            if (chavEvtVin == 30 && vincul.Horista.Value.ToString().Equals("1"))
            {
                string sFaltRef = vincul.getVlrVar("FALTA_DIA");
                if (sFaltRef == null) 
                {
                    sFaltRef = utils.getCfgExtra("FALTA_DIA", -1, "2");
                    vincul.setVlrVar("FALTA_DIA", sFaltRef);
                }

                string sFormFalt = getFormu();

                // With setting "2", a "/30" divisor becomes the salary event's reference when the
                // formula uses VLBT, otherwise "/100". For example, "VLBT/30*QTD" with reference
                // 220 becomes "VLBT/220*QTD". The result is stored as FormTemp for the formula
                // branch.
                if (sFaltRef.Equals("2"))
                {
                    if (sFormFalt.Contains("VLBT")) sFormFalt = sFormFalt.Replace("/30", "/" + getRefEvt(1, true).ToString());
                    else sFormFalt = sFormFalt.Replace("/30", "/100");
                }
                evtPadrao.FormTemp = sFormFalt;
            }

            // Linked code 48 takes its quantity from Cargo.getQtdProg and compares against the
            // full salary computed with progression forced (calSalar with forcSalCProg true).
            if(chavEvtVin == 48)
            {
                double qtdProg = 0;
                Cargo objCargo = new Cargo();
                objCargo.getQtdProg(vincul, compet, out qtdProg);
                this.qtde = qtdProg;

                double vlrFCheio = calSalar(true, true, true);
                string sForm = getFormu();

                objCargo = null;
                // For the SISTEMA formula, the value is the full salary divided by 30 (100 when
                // Horista is "1"), times the summed references of linked types 1, 74 and 61, minus
                // their summed values. For example, 3000/30*30−2800 = 200.
                if (sForm.Equals("SISTEMA"))
                {
                    double refs = getRefEvt(1, true) + getRefEvt(74, true) + getRefEvt(61, true);
                    double vlrs = getVlrEvtTbl(tblCEvtos, 1, true) + getVlrEvtTbl(tblCEvtos, 74, true) + getVlrEvtTbl(tblCEvtos, 61, true);

                    double qtdBase = 30;
                    if (vincul.Horista.Value.ToString().Equals("1")) qtdBase = 100;

                    this.valor = vlrFCheio / qtdBase * refs - vlrs;
                    // No progression quantity, or a leave type 50 cached for the month, zeroes the
                    // result. The value is then written as FormTemp so the formula branch returns
                    // it.
                    if (qtdProg == 0) this.valor = 0;

                    string sTpAFMes = vincul.getVlrVar("TP_AFAST_MES");
                    if (sTpAFMes != null)
                        if (sTpAFMes.Equals("50"))
                        {
                            qtde = 0;
                            this.valor = 0;
                        }
                    evtPadrao.FormTemp = this.valor.ToString();
                }
                else if(!sForm.Equals("") && (qtde != 999)) 
                {
                    // Other formulas get SB replaced by the full salary number. With QTDF,
                    // everything after QTDF is cut and the progression quantity plus "%" is
                    // appended. For example, "SB*QTDF10" with quantity 5 becomes "3000*QTDF5%".
                    if (sForm.Contains("SB")) sForm = sForm.Replace("SB", vlrFCheio.ToString());
                    if (sForm.Contains("QTDF"))
                    {
                        sForm = sForm.Remove(sForm.IndexOf("QTDF") + 4);
                        evtPadrao.FormTemp = sForm + qtdProg.ToString() + "%";
                    }
                    else if (evtPadrao != null) evtPadrao.FormTemp = sForm;
                }
            }

            // The SF marker in any formula source means no formula. Linked type 1 returns the
            // stored value at once. Any other event has all three sources blanked so it falls to
            // the switch.
            if (this.formEvto.Trim().Equals("SF") || this.formEvtVinc.Trim().Equals("SF") || this.evtPadrao.FormTemp.Trim().Equals("SF"))
            {
                if (this.chavEvtVin == 1)
                {
                    this.valor = Funcoes.StrToCurrDef(this.evtPadrao.Valor.Value.ToString(), 0);
                    return;
                }
                else
                {
                    this.formEvto = "";
                    this.formEvtVinc = "";
                    this.evtPadrao.FormTemp = "";
                }
            }

            // Any pending FormTemp, whether set by a caller or by the branches above, takes
            // precedence over the switch. calEvtAutom rounds its own result before this early
            // return.
            string frm = "";
            if (this.evtPadrao != null)
                frm = this.evtPadrao.FormTemp.Trim();

            if (!frm.Equals(""))
            {
                this.valor = calEvtAutom(true);
                return;
            }

            switch (this.chavEvtVin)
            {
                case 1:
                    // When OpcEvtProg is "1", the cached SALAR_BASE_<digits> keys for this
                    // competence are removed so the salary lookup recomputes. Receipt payrolls
                    // (FolRecibo) keep the stored value.
                    if (frmPrincipal.OpcEvtProg.ToString().Equals("1"))
                    {
                        vincul.remVlrVar("SALAR_BASE_" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet));
                        vincul.remVlrVar("SALAR_BASE_" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + "_F");
                    }
                    if (!evtPadrao.FolRecibo) this.valor = this.calSalar(false, true, false); else double.TryParse(evtPadrao.Valor.Value.ToString(), out this.valor);
                    break;
                case 6:
                    this.valor = this.calcPensao();
                    break;
                // INSS applies only when TipPrevid is "1" and IPM only when it is "2". The other
                // case yields 0, so a link is charged one scheme.
                case 8:
                    if (this.vincul.TipPrevid.Value.ToString().Equals("1")) this.valor = this.calcINSS(this.baseInss);
                    else this.valor = 0;
                    break;
                case 9:
                    if (this.vincul.TipPrevid.Value.ToString().Equals("2")) this.valor = this.calcIPM(this.baseIpm);
                    else this.valor = 0;
                    break;
                // A custom IRRF formula is cached as IRRF_PERSO. It is looked up in EVENT_PERSON
                // only when Empresa.Cnpj matches one fixed value. Otherwise an empty string is
                // cached so the check is not repeated.
                case 10:
                    string formIrrf = vincul.getVlrVar("IRRF_PERSO");
                    if (formIrrf == null)
                    {
                        formIrrf = "";
                        if (Empresa.Cnpj.Equals("05105283000150"))
                        {
                            EventPerson objEvPe = new EventPerson();
                            objEvPe.ChavEvto.Value = this.chave;
                            objEvPe.CodVincul.Value = this.vincul.CodVincul.Value;
                            objEvPe.setVlrObjChave();
                            formIrrf = objEvPe.Formul.Value.ToString();
                            vincul.setVlrVar("IRRF_PERSO", formIrrf);
                            objEvPe = null;
                        }
                        else vincul.setVlrVar("IRRF_PERSO", "");
                    }

                    // A non-empty custom formula replaces the table-based IRRF calculation and is
                    // evaluated like any other formula.
                    if (!formIrrf.Equals(""))
                    {
                        this.evtPadrao.FormTemp = formIrrf;
                        valor = calEvtAutom(true);
                        break;
                    }

                    // The deduction passed to calcIRRF sums INSS (8) and IPM (9) items in the
                    // table, INSS and IPM already discounted elsewhere, pension items (6) and
                    // pension discounted elsewhere. calcIRRF returns the applied rate into qtde.
                    int qtdDep = this.getDepIRRF();
                    this.valor = this.calcIRRF(this.baseIrrf, (getVlrEvtTbl(this.tblCEvtos, 8, true) + getVlrEvtTbl(this.tblCEvtos, 9, true) + this.inssJaDesc + this.ipmJaDesc + getPensTbl(this.tblCEvtos) + pensAlNoMes), qtdDep, out this.qtde);
                    break;
                case 27:
                    if (this.vincul.TipPrevid.Value.ToString().Equals("1")) this.valor = this.calcINSS(this.baseInssDec);
                    else this.valor = 0;
                    break;
                // IRRF on the 13th uses the 13th base and deducts only INSS type 27 items
                // (getINSSTbl with soSobDec true), IPM items, 13th INSS already discounted and
                // pension items.
                case 50:
                    int qtdDepD = this.getDepIRRF();
                    this.valor = this.calcIRRF(this.baseIrrfDec, (this.getINSSTbl(this.tblCEvtos, true) + getVlrEvtTbl(this.tblCEvtos, 9, true) + this.inssDecJaDesc + this.getPensTbl(this.tblCEvtos)), qtdDepD, out this.qtde);
                    break;
                // With no formula source and no event configurations, the stored event value is
                // used; otherwise the formula is evaluated.
                default:
                    if ((this.formEvto.Trim().Equals("") && this.formEvtVinc.Trim().Equals("") && this.evtPadrao.FormTemp.Trim().Equals("")) && this.evtPadrao.EventConfigs == null)
                    {
                        double.TryParse(evtPadrao.Valor.Value.ToString(), out this.valor);
                        break;
                    }
                    valor = this.calEvtAutom(true);
                    break;
            }

            // A negative result is clamped to 0 only for linked code 79.
            if (valor < 0 && chavEvtVin == 79) valor = 0;
            // Clearing FormTemp keeps a formula from leaking into the next event that shares this
            // event object.
            if (this.evtPadrao != null)
            this.evtPadrao.FormTemp = "";

            this.valor = Math.Round(this.valor, 2);
        }

        /// <summary>
        /// Retorna a qtd de dias de do referencia de um evento
        /// Ex.: EXTRA DIURNA = 40% * QTD30, a qtd = 12
        /// </summary>
        /// <param name="chavEvtFinc"></param>
        /// <returns></returns>
        private int getQtdDiaEVTVC(int chavEvtFinc)
        {
            // Days derived from the reference quantity of the first row with the given linked
            // code, cached on the link under QTDEVTVC_<code>. Returns 0 when no row exists.
            string sChaveVar = "QTDEVTVC_" + chavEvtFinc.ToString();
            string sQtdDia = null;
            vincul.getVlrVar(sChaveVar);

            if (sQtdDia != null) return Funcoes.StrToInt(sQtdDia);
            else
            {
                double qtdRef = 0;
                int iRet = 0;

                DataRow dRow = utils.getLinhaTBL(this.tblCEvtos, "EVVIN_TIPEV", chavEvtFinc.ToString());

                if (dRow != null)
                {
                    double.TryParse(dRow["QUANT_EVENT"].ToString(), out qtdRef);

                    // When Horista is "1", the reference (capped at 100) is rescaled to a 30-day
                    // month and rounded to cents. For example, 50 becomes 15.
                    if (vincul.Horista.Value.ToString().Equals("1"))
                    {
                        if (qtdRef > 100) qtdRef = 100;
                        qtdRef = (30 * qtdRef) / 100;
                        qtdRef = Math.Round(qtdRef * 100, 0) / 100;
                    }

                    // Convert.ToInt32 rounds half to even, so a reference of 55 becomes 16.5 days
                    // and then 16.
                    iRet = Convert.ToInt32(qtdRef);
                }
                dRow = null;

                vincul.setVlrVar(sChaveVar, iRet.ToString());
                return iRet;
            }
        }

        /// <summary>
        /// Salary days, defaulting to 30 when no salary row (linked type 1) or a zero reference is
        /// found.
        /// </summary>
        private int getQtdDiaSB()
        {
            int iDiasSal = getQtdDiaEVTVC(1);
            if (iDiasSal == 0) iDiasSal = 30;

            return iDiasSal;
        }

        /// <summary>
        /// Absence days taken from the row of linked code 30.
        /// </summary>
        private int getQtdDiaFalta()
        {
            return getQtdDiaEVTVC(30);
        }

        private static bool auxTaAtiv(DataRow linhLocal)
        {
            return true;
        }

        /// <summary>
        /// Pega a quantidade de referencia do evento indicado
        /// </summary>
        /// <param name="codEvt"></param>
        /// <returns></returns>
        private double getRefEvt(int codEvt, bool vinculado)
        {
            double qtd = 0;
            string nomeChave = "CODIG_EVENT";

            if (vinculado) nomeChave = "EVVIN_TIPEV";

            DataRow drLocal = utils.getLinhaTBL(this.tblCEvtos, nomeChave, codEvt.ToString());
            if (drLocal != null) if(auxTaAtiv(drLocal)) double.TryParse(drLocal["QUANT_EVENT"].ToString(), out qtd);

            drLocal = null;
            return qtd;
        }

        /// <summary>
        /// Reference quantity of the salary event, either from the link's fixed events in EVEN_FIXO
        /// or from the current item table.
        /// </summary>
        private double getRefSB(bool doEvFixo)
        {
            double qtd = 0;

            if (doEvFixo)
            {
                string sql = "select EV.QUANT_EVENT from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV where EV.CODIG_VINCU = '" + vincul.CodVincul.Value.ToString().Replace("'", "''") + "' and TP.EVVIN_TIPEV = '1'";
                DataSet dsRef = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                
                if (dsRef.Tables[0].Rows.Count > 0)
                    double.TryParse(dsRef.Tables[0].Rows[0]["QUANT_EVENT"].ToString(), out qtd);

                dsRef.Dispose();
                dsRef = null;
            }
            else
            {
                DataRow drLocal = utils.getLinhaTBL(this.tblCEvtos, "EVVIN_TIPEV", "1");
                if (drLocal != null) double.TryParse(drLocal["QUANT_EVENT"].ToString(), out qtd);
                else
                {
                    // With no salary row in the table, each leave type from
                    // frmAfastamento.getArrTipAfast that has an event is tried, and the first one
                    // present in the table supplies the reference.
                    TipoAfastam2[] arrAfast = frmAfastamento.getArrTipAfast();
                    foreach (TipoAfastam2 aux in arrAfast)
                        if (aux.CodEvto > 0)
                        {
                            drLocal = utils.getLinhaTBL(this.tblCEvtos, "CODIG_EVENT", aux.CodEvto.ToString());
                            if (drLocal != null)
                            {
                                double.TryParse(drLocal["QUANT_EVENT"].ToString(), out qtd);
                                break;
                            }
                        }

                        arrAfast = null;
                }

                drLocal = null;
            }
            
            return qtd;
        }

        /// <summary>
        /// Sum of values of the link's active earning fixed events (TIPO_TIPEV 'V', ATIVO_EVENT
        /// '1'). Unparsable values count as 0.
        /// </summary>
        private double getVantEvFixo()
        {
            double iRet = 0;
            string sql = "select EV.VALOR_EVENT from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV where EV.CODIG_VINCU = '" + vincul.CodVincul.Value.ToString().Replace("'", "''") + "' and TP.TIPO_TIPEV = 'V' and EV.ATIVO_EVENT = '1'";
            DataSet dsEvFix = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            double vlrAu;

            foreach (DataRow drAu in dsEvFix.Tables[0].Rows)
            {
                vlrAu = 0;
                double.TryParse(drAu["VALOR_EVENT"].ToString(), out vlrAu);
                iRet += vlrAu;
            }
            dsEvFix.Dispose();
            dsEvFix = null;

            return iRet;
        }

        /// <summary>
        /// Same sum as getVantEvFixo, except rows of linked type 4 are counted only when some row
        /// of linked type 25 exists.
        /// </summary>
        private double getVlrMesEvFixo()
        {
            double iRet = 0;
            string sql = "select TP.EVVIN_TIPEV, EV.VALOR_EVENT from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV where EV.CODIG_VINCU = '" + vincul.CodVincul.Value.ToString().Replace("'", "''") + "' and TP.TIPO_TIPEV = 'V' and EV.ATIVO_EVENT = '1'";
            DataSet dsEvFix = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            double vlrAu;

            bool temPensAl = false;
            // Pipe-delimited list, so the IndexOf test matches whole codes only. For example,
            // "|14|" is not found in "|4|".
            string chavIgPA = "|4|";
            foreach (DataRow drAu in dsEvFix.Tables[0].Rows)
                if (drAu["EVVIN_TIPEV"].ToString().Equals("25"))
                {
                    temPensAl = true;
                    break;
                }

            foreach (DataRow drAu in dsEvFix.Tables[0].Rows)
            {
                vlrAu = 0;
                double.TryParse(drAu["VALOR_EVENT"].ToString(), out vlrAu);
                if (!temPensAl) 
                    if (chavIgPA.IndexOf("|" + drAu["EVVIN_TIPEV"].ToString() + "|") >= 0) vlrAu = 0;
                iRet += vlrAu;
            }
            dsEvFix.Dispose();
            dsEvFix = null;

            return iRet;
        }

        /// <summary>
        /// Value of the first EVEN_FIXO row of the link for this event code. soAtivo restricts to
        /// ATIVO_EVENT '1'; otherwise only ATIVO_EVENT '3' is excluded. Returns 0 when there is no
        /// row.
        /// </summary>
        private double getVlrEvFixo(int chavEvto, bool soAtivo)
        {
            double iRet = 0;
            string sql = "select EV.VALOR_EVENT from EVEN_FIXO EV where EV.CODIG_VINCU = '" + vincul.CodVincul.Value.ToString().Replace("'", "''") + "' and EV.CODIG_EVENT = " + chavEvto.ToString();
            if (soAtivo) sql += " and EV.ATIVO_EVENT = '1'";
            else sql += " and EV.ATIVO_EVENT <> '3'";

            DataSet dsEvFix = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (dsEvFix.Tables[0].Rows.Count > 0) double.TryParse(dsEvFix.Tables[0].Rows[0]["VALOR_EVENT"].ToString(), out iRet);
            dsEvFix.Dispose();
            dsEvFix = null;

            return iRet;
        }

        /// <summary>
        /// Walks the rows of tbl and adds each active row's value to the gross and base
        /// accumulators. With addImpFedJaDesc it also collects amounts already discounted per tax.
        /// setBasImpFed calls it first on the current table and then on other summaries.
        /// </summary>
        public void addBASE(DataTable tbl, EventPadrao evtPadr, bool addImpFedJaDesc)
        {
            string muldiv = "1";
            SYRELINClassBD objEv;
            bool bt;
            bool temColunaTipoF = comum.Funcoes.columExist(tbl, "TIPO_FOLHA");
            bool ehAtivo = false;

            foreach (DataRow drEvto in tbl.Rows)
            {
                double vlrEvto = 0;

                // Earnings of summaries with TPPRE_RESUM "3" get APLIC_PREVI and APLIC_IPMA set to
                // "2" in the row itself. Since earnings only count where the flag is "1", they
                // then stay out of the INSS and IPM bases.
                if (comum.Funcoes.columExist(drEvto, "TPPRE_RESUM"))
                    if (drEvto["TPPRE_RESUM"].ToString().Equals("3") && drEvto["TIPO_TIPEV"].ToString().Equals("V"))
                    {
                        drEvto["APLIC_PREVI"] = "2";
                        drEvto["APLIC_IPMA"] = "2";
                    }

                // For the current table, each row is copied into evtPadr unless the event is
                // inactive or a temporary update is running. The cast back is needed because
                // setValueClassBD takes the base type by ref.
                if (!addImpFedJaDesc)
                {
                    if (!this.evtPadrao.State.Equals(Componentes.SYRELIN.Bases.Tipos.State.dsInactive))
                        if (!ehAttTempor)
                        {
                            objEv = evtPadr;
                            Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objEv, drEvto);
                            evtPadr = (EventPadrao)objEv;
                        }
                }
                
                // Activity test, in order: all rows are active while the memory dataset DSMemor2
                // exists; otherwise ATIVO_EVENT values "2" and "3" are inactive; otherwise the
                // event object decides.
                if (infoBD.frmPrin.DSMemor2 != null) ehAtivo = true;
                else if (comum.Funcoes.columExist(tbl, "ATIVO_EVENT"))
                    ehAtivo = (!drEvto["ATIVO_EVENT"].ToString().Equals("2") && !drEvto["ATIVO_EVENT"].ToString().Equals("3"));
                else ehAtivo = evtPadr.estaAtivo();

                if (ehAtivo)
                {
                    // Negative row values are treated as 0 before the sign is applied.
                    double.TryParse(drEvto["VALOR_EVENT"].ToString(), out vlrEvto);
                    if (vlrEvto < 0) vlrEvto = 0;

                    // Earnings are split by link: rows of this link feed vlrBruto and rows of
                    // other links feed vlrBrutoOuVc.
                    if (drEvto["TIPO_TIPEV"].ToString().Equals("V"))
                    {
                        if (vincul.CodVincul.Value.ToString().Equals(drEvto["CODIG_VINCU"].ToString())) vlrBruto += vlrEvto;
                        else vlrBrutoOuVc += vlrEvto;

                        muldiv = "1";
                    }
                    else
                    {
                        // Only when reading other summaries, discounts are sorted by linked type
                        // into the already-discounted totals: 6 pension, 8 INSS, 9 IPM, 27 13th
                        // INSS, 10 IRRF, 50 13th IRRF.
                        if (addImpFedJaDesc)
                        {
                            if (drEvto["EVVIN_TIPEV"].ToString().Equals("6")) pensAlNoMes += vlrEvto;
                            if (drEvto["EVVIN_TIPEV"].ToString().Equals("8")) inssJaDesc += vlrEvto;
                            if (drEvto["EVVIN_TIPEV"].ToString().Equals("9")) ipmJaDesc += vlrEvto;
                            if (drEvto["EVVIN_TIPEV"].ToString().Equals("27")) inssDecJaDesc += vlrEvto;
                            if (drEvto["EVVIN_TIPEV"].ToString().Equals("10")) irrfJaDesc += vlrEvto;
                            if (drEvto["EVVIN_TIPEV"].ToString().Equals("50")) irrfDecJaDesc += vlrEvto;
                        }
                        // Discounts are negated and matched against flag value "2", so a discount
                        // marked for a tax lowers that base. For example, a 100 discount with
                        // APLIC_IRRF "2" subtracts 100 from baseIrrf.
                        vlrEvto *= -1;

                        muldiv = "2";
                    }

                    string vlrPrev = null, vlrIRRF = null;

                    // A row is treated as rescission from its own TIPO_FOLHA column when present,
                    // otherwise from the event's payroll type.
                    bt = evtPadr.TpFolha.ToString().Equals("5");
                    if (temColunaTipoF)
                        bt = drEvto["TIPO_FOLHA"].ToString().Equals("5");                    

                    if (!bt)  //Se não for folha recisória
                    {
                        // For a 13th item (linked type 11) outside rescission, nonzero cached
                        // BSPREVI_DECIMO and BSIRRF_DECIMO replace the item value. The previdence
                        // figure goes to the IPM base when TipPrevid is "2" and otherwise to INSS.
                        // The non-null vlrPrev and vlrIRRF then block the normal additions below.
                        if (drEvto["EVVIN_TIPEV"].ToString().Equals("11"))   //Se for 13° não joga no cálculo vinda como referência
                        {
                            vlrPrev = vincul.getVlrVar("BSPREVI_DECIMO");
                            if (vlrPrev != null) if (Funcoes.StrToCurr(vlrPrev) == 0) vlrPrev = null;

                            vlrIRRF = vincul.getVlrVar("BSIRRF_DECIMO");
                            if (vlrIRRF != null) if (Funcoes.StrToCurr(vlrIRRF) == 0) vlrIRRF = null;

                            if (vlrPrev != null)
                            {
                                if (vincul.TipPrevid.Value.ToString().Equals("2")) baseIpm += Funcoes.StrToCurr(vlrPrev);
                                else baseInss += Funcoes.StrToCurr(vlrPrev);
                            }

                            if (vlrIRRF != null) baseIrrf += Funcoes.StrToCurr(vlrIRRF);
                        }

                        // Normal path: the row counts toward a base when its APLIC flag equals the
                        // expected value for its kind. This is "1" for earnings and "2" for
                        // discounts.
                        if (drEvto["APLIC_PREVI"].ToString().Equals(muldiv) && vlrPrev == null) baseInss += vlrEvto;
                        if (drEvto["APLIC_IRRF"].ToString().Equals(muldiv) && vlrIRRF == null) baseIrrf += vlrEvto;
                    }
                    else setBasRecis(drEvto, "TIPO_TIPEV", ref baseIrrf, ref baseIrrfDec, ref baseInss, ref baseInssDec);

                    // The IPM base is fed for both normal and rescission rows, since setBasRecis
                    // does not handle IPM.
                    if (drEvto["APLIC_IPMA"].ToString().Equals(muldiv) && vlrPrev == null) baseIpm += vlrEvto;
                }
            }

            objEv = null;
        }

        /// <summary>
        /// Adds one row's signed value to the rescission bases. Linked types 18, 22, 23, 31, 33 and
        /// 34 are left out of both bases. Linked type 11 goes to the 13th bases and every other
        /// type to the regular ones, each subject to its APLIC flag matching "1" for earnings or
        /// "2" for discounts.
        /// </summary>
        public static void setBasRecis(DataRow reg, string nomCpoTp, ref double basIRRF, ref double basIRRFDec, ref double basINSS, ref double basINSSDec)
        {
            double vlrEvto = 0;
            string muldiv = "1";
            
            double.TryParse(reg["VALOR_EVENT"].ToString(), out vlrEvto);

            if (reg[nomCpoTp].ToString().Equals("V")) muldiv = "1";
            else
            {
                vlrEvto *= -1;
                muldiv = "2";
            }

            // For example, a 13th earning of 500 with APLIC_PREVI "1" adds 500 to basINSSDec. A
            // discount of 80 with APLIC_PREVI "2" subtracts 80 from basINSS.
            if (!reg["EVVIN_TIPEV"].ToString().Equals("18") && !reg["EVVIN_TIPEV"].ToString().Equals("22") && !reg["EVVIN_TIPEV"].ToString().Equals("23") && !reg["EVVIN_TIPEV"].ToString().Equals("31") && !reg["EVVIN_TIPEV"].ToString().Equals("33") && !reg["EVVIN_TIPEV"].ToString().Equals("34") && reg["APLIC_PREVI"].ToString().Equals(muldiv))
                if (reg["EVVIN_TIPEV"].ToString().Equals("11")) basINSSDec = basINSSDec + vlrEvto;
                else basINSS = basINSS + vlrEvto;

            if (!reg["EVVIN_TIPEV"].ToString().Equals("18") && !reg["EVVIN_TIPEV"].ToString().Equals("22") && !reg["EVVIN_TIPEV"].ToString().Equals("23") && !reg["EVVIN_TIPEV"].ToString().Equals("31") && !reg["EVVIN_TIPEV"].ToString().Equals("33") && !reg["EVVIN_TIPEV"].ToString().Equals("34") && reg["APLIC_IRRF"].ToString().Equals(muldiv))
                if (reg["EVVIN_TIPEV"].ToString().Equals("11")) basIRRFDec = basIRRFDec + vlrEvto;
                else basIRRF = basIRRF + vlrEvto;
        }

        /// <summary>
        /// Builds the tax bases for this event: first from the current item table, then from other
        /// summaries of the same person in the same month, and finally reloads the event object
        /// from its own row.
        /// </summary>
        private void setBasImpFed()
        {
            // AcceptChanges drops rows marked deleted, whose fields would throw when addBASE reads
            // them, and marks the rest unchanged.
            this.tblCEvtos.AcceptChanges();
            addBASE(this.tblCEvtos, this.evtPadrao, false);

            SYRELINClassBD objEv;

            // Other summaries are only consulted when the event belongs to a summary and the
            // payroll is not a receipt.
            if (this.evtPadrao.ResFolha != null && !this.evtPadrao.FolRecibo)
            {
                // The servant's CPF is cached as CPF_TEMP so the query can match every link of the
                // same person.
                string cpfTemp = this.vincul.getVlrVar("CPF_TEMP");
                if (cpfTemp == null)
                {
                    Servidor servTemp = new Servidor();
                    servTemp = servTemp.getServidor(Funcoes.StrToInt(this.vincul.ChavServi.Value.ToString()));
                    cpfTemp = servTemp.Cpf.Value.ToString();
                    this.vincul.setVlrVar("CPF_TEMP", cpfTemp);
                    servTemp = null;

                    // A freshly loaded CPF containing "999999" or "000000" is blanked, so the
                    // query filters by servant key instead.
                    if (cpfTemp.IndexOf("999999") >= 0 || cpfTemp.IndexOf("000000") >= 0) cpfTemp = "";
                }

                // With the multi-CNPJ option, only summaries whose management unit has the link's
                // cached CNPJ_VINCU are included.
                string multCNPJ = evtPadrao.getVarMultCNPJ();
                string cnpjTemp = "";
                if (multCNPJ.Equals("1")) cnpjTemp = vincul.getVlrVar("CNPJ_VINCU");
                if (cnpjTemp == null) cnpjTemp = "";

                string selCpo = "IT.VALOR_EVENT, TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IRRF, TP.APLIC_IPMA, TP.TIPO_TIPEV, F.TIPO_FOLHA, SEC.GESTO_SECRE, RF.CODIG_VINCU, RF.VINCU_PRINC, RF.TPPRE_RESUM, S.CODIG_SERVI, S.CPF_SERVI";
                // Selects the items of every summary of the month other than the current one,
                // joined with event flags, payroll type and link data.
                string sql = "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where F.MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + "' and IT.CODIG_RESUM <> '" + this.evtPadrao.ResFolha.Chave.Value.ToString().Replace("'", "''") + "'";
                if (!cpfTemp.Equals("")) sql += " and S.CPF_SERVI = '" + cpfTemp.Replace("'", "''") + "'";
                else sql += " and S.CODIG_SERVI = '" + this.vincul.ChavServi.Value.ToString().Replace("'", "''") + "'";

                // Payroll type 3 looks only at types 2 and 3. Type 1 excludes types 2, 3 and 5 and
                // subtype 3. Any other type excludes 2 and 3.
                if (this.evtPadrao.TpFolha.ToString().Equals("3")) sql += "and F.TIPO_FOLHA in ('2', '3')";
                else if (this.evtPadrao.TpFolha.ToString().Equals("1")) sql += "and F.TIPO_FOLHA not in ('2', '3', '5') and F.SUBTP_FOLHA <> '3'";
                else sql += "and F.TIPO_FOLHA not in ('2', '3')";

                if (multCNPJ.Equals("1"))
                    if (!cnpjTemp.Equals("")) sql += " and UG.CNPJ_UNGES = '" + cnpjTemp.Replace("'", "''") + "'";

                sql = "select " + selCpo + " " + sql;

                DataSet dsEvVincFed;
                // With FOL_GERAL_MEM set, the result comes from the memory cache keyed by
                // registration and summary key plus CNPJ; otherwise it is queried directly.
                if (infoBD.frmPrin.getVlrVar("FOL_GERAL_MEM") != null)
                    dsEvVincFed = utils.getDsBdOuMemor(evtPadrao.ResFolha.Matricula.Value.ToString(), evtPadrao.ResFolha.Chave.Value.ToString() + cnpjTemp, "BASE", sql, this.vincul.ExecBco);
                else dsEvVincFed = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                // ToTable copies the rows, so the VINCU_PRINC default written below does not touch
                // the fetched dataset.
                DataTable tblJaProc = dsEvVincFed.Tables[0].DefaultView.ToTable();

                bool exibExtem = false;
                bool tipFolRecOk = evtPadrao.TpFolha.ToString().Equals("5");
                // A rescission row marks the set for inclusion. exibExtem turns true at another
                // link's row flagged principal (empty counts as "1"). The loop stops with false at
                // the first other-link row that is not principal.
                foreach (DataRow drV in tblJaProc.Rows)
                {
                    if (drV["VINCU_PRINC"].ToString().Equals("")) drV["VINCU_PRINC"] = "1";

                    if (drV["TIPO_FOLHA"].ToString().Equals("5")) tipFolRecOk = true;

                    if (!drV["CODIG_VINCU"].ToString().Equals(vincul.CodVincul.Value.ToString()))
                    {
                        if (drV["VINCU_PRINC"].ToString().Equals("1")) exibExtem = true;
                        else
                        {
                            exibExtem = false;
                            break;
                        }
                    }
                }

                // Other summaries are added, with their discounts collected, when exibExtem ends
                // false or a rescission row was seen. They are never added for the pension event
                // (linked type 6).
                if (!exibExtem || tipFolRecOk) if (!(chavEvtVin == 6)) addBASE(tblJaProc, evtPadrao, true);

                dsEvVincFed.Dispose();
                dsEvVincFed = null;
                tblJaProc.Dispose();
            }

            // The event object is refreshed from its own row, so later reads see the table's
            // current flags and values.
            DataRow drEv = utils.getLinhaTBL(this.tblCEvtos, "CODIG_EVENT", chave.ToString());

            if (drEv != null)
            {
                if (!this.evtPadrao.State.Equals(Componentes.SYRELIN.Bases.Tipos.State.dsInactive))
                    if (!ehAttTempor)
                    {
                        objEv = evtPadrao;
                        Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objEv, drEv);
                        evtPadrao = (EventPadrao)objEv;
                    }
            }
            
            objEv = null;
        }

        /// <summary>
        /// Calcula o valor do salário.
        /// </summary>
        private double calSalar(bool salCheio, bool appDesc, bool forcSalCProg)
        {
            // Returns the salary amount. salCheio gives the full monthly salary, otherwise it is
            // prorated by qtde. appDesc applies the link's DescSalBas percentage, and forcSalCProg
            // is passed to Cargo to force progression. A quantity of 999 returns the stored value.
            if (qtde == 999)
                return Funcoes.StrToCurrDef(this.evtPadrao.Valor.Value.ToString(), 0);
            else
            {
                double salBase, val;
                string comp = compet;
                if (comp.IndexOf("/") < 0) comp = comp.Insert(2, "/");

                // A rescission base salary wins. Otherwise the cargo salary comes from the first
                // day of the competence, or of the previous month for linked code 35.
                if (evtPadrao.UltSalBase > 0) salBase = evtPadrao.UltSalBase;
                else
                {
                    Cargo objCr = new Cargo();
                    if (chavEvtVin == 35)
                        salBase = objCr.getSalBasMens(vincul, Funcoes.StrToDate("01/" + comp).AddMonths(-1), false, forcSalCProg, chavEvtVin);
                    else salBase = objCr.getSalBasMens(vincul, Funcoes.StrToDate("01/" + comp), false, forcSalCProg, chavEvtVin);
                    objCr = null;
                }

                if (!salCheio)
                {
                    // When Horista is "1", salary per hour unit is base divided by 100 times qtde.
                    // For example, 2200/100*50 = 1100.
                    if (vincul.Horista.Value.ToString() == "1")
                    {
                        double qtdTotal = 100;
                        string sPapSB = vincul.getVlrVar("TP_AFAST_MES");
                        bool ehExcecSB = false;

                        if (Empresa.Cnpj.Equals("22980999000115")) ehExcecSB = true;
                        string aas = infoBD.frmPrin.getVlrVar("CFG_AF_EXIBE");
                        if (aas != null) if (aas.Equals("3")) ehExcecSB = true;

                        // With a leave type cached and SB_PARCIAL "1", the divisor becomes the
                        // link's monthly hours (100 if zero). This is skipped for one fixed CNPJ
                        // and when CFG_AF_EXIBE is "3".
                        if (sPapSB != null && !ehExcecSB)
                        {
                            sPapSB = vincul.getVlrVar("SB_PARCIAL");
                            if(sPapSB != null) if (sPapSB.Equals("1")) qtdTotal = Funcoes.StrToCurrDef(vincul.HoraMes.Value.ToString(), 0);
                            if (qtdTotal == 0) qtdTotal = 100;
                        }
                        val = salBase / qtdTotal * qtde;
                    }
                    else
                    {
                        // For a monthly link dismissed within the competence, qtde becomes the
                        // dismissal day. It is skipped for one fixed CNPJ.
                        if (vincul.Demissao.Value != null)
                            if(!Empresa.Cnpj.Equals("22980999000115")) 
                                if (!vincul.Demissao.Value.ToString().Equals(""))
                                {
                                    DateTime dtEd = Funcoes.StrToDate(vincul.Demissao.Value.ToString());
                                    if (dtEd.ToString("MM/yyyy").Equals(comp)) qtde = dtEd.Day;
                                    // A dismissal on the last day of February counts as 30 days.
                                    // Any quantity above 30 is capped at 30.
                                    if (dtEd.Month == 2)
                                    {
                                        DateTime dtAu = Funcoes.StrToDate("01/" + dtEd.ToString("MM/yyyy"));
                                        dtAu = dtAu.AddMonths(1);
                                        dtAu = dtAu.AddDays(-1);

                                        if (dtEd.Day == dtAu.Day) qtde = 30;
                                    }

                                    if (qtde > 30) qtde = 30;
                                }
                        // Monthly proration uses 30 days. For example, base 3000 with qtde 15
                        // gives 1500.
                        val = salBase / 30 * qtde;
                    }
                }
                else val = Math.Round(salBase * 100) / 100;

                double descBasSal = 0;
                double.TryParse(vincul.DescSalBas.Value.ToString(), out descBasSal);

                val = Math.Round(val * 100) / 100;
                // The discount percentage applies only with appDesc. For example, 1500 with 10%
                // gives 1350. Rounding happens before and after.
                if (descBasSal > 0 & appDesc) val -= (val * descBasSal / 100);
                val = Math.Round(val * 100) / 100;

                return val;
            }
        }

        /// <summary>
        /// Pega o valor do salário mínimo na data atual
        /// </summary>
        /// <returns></returns>
        private double getSalMin()
        {
            SalMinimo objSalMin = new SalMinimo();
            // Also normalises the competence field in place before asking SalMinimo for the first
            // day of the month.
            if (this.compet.IndexOf("/") < 0) this.compet = this.compet.Insert(2, "/");

            double retorno = objSalMin.getSalMinino(Funcoes.StrToDate("01/" + this.compet));
            objSalMin = null;
            return retorno;
        }

        // Indica se c é um operador de soma, substração, multiplicação ou divisão
        private bool eOperador(char c)
        {
            // Besides + - * /, "d" is integer division, applied by aplicOperador through
            // Math.DivRem.
            string operadores = "+-*/d";

            return (operadores.IndexOf(c) >= 0);
        }

        /// <summary>
        /// Captura o valor das variáveis disponíveis
        /// </summary>
        /// <param name="variavel"></param>
        /// <returns></returns>
        private double getVlrVar(string variavel)
        {
            // A purely numeric token parses to itself. Any nonzero number skips the switch, while
            // zero or a non-number falls through to the named variables.
            double iRetorno = 0;
            string sDados = "";
            int chave = 0;

            try { double.TryParse(variavel, out iRetorno); }
            catch { iRetorno = 0; }

            try
            {
                // Prefixed tokens carry a numeric payload. For example, "EVTVC1" becomes variable
                // EVTVC with key 1, and "REFEVT12" becomes REFEVT with key 12. The Remove calls
                // expect the prefix at the start of the token.
                if (variavel.IndexOf("EVTVC") >= 0)      //Evento Vinculado
                {
                    sDados = variavel.Substring(variavel.IndexOf("EVTVC") + 5);
                    variavel = variavel.Remove(5);
                }
                else if (variavel.IndexOf("EVTFX") >= 0)    //Evento fixo
                {
                    sDados = variavel.Substring(variavel.IndexOf("EVTFX") + 5);
                    variavel = variavel.Remove(5);
                }
                else if (variavel.IndexOf("EVT") >= 0)  //Qualquer evento
                {
                    sDados = variavel.Substring(variavel.IndexOf("EVT") + 3);
                    if (variavel.IndexOf("REFEVT") >= 0) variavel = variavel.Remove(6);
                    else variavel = variavel.Remove(3);
                }
                else if (variavel.IndexOf("DFULRJ_") >= 0)  //Difer. Resc. Dt. Base e Dt. Exam.
                {
                    // DFULRJ_ is followed by MMyyyy, which becomes MM/yyyy for
                    // PerdaSalar.getDifReaj.
                    sDados = variavel.Substring(variavel.IndexOf("DFULRJ_") + 7);
                    sDados = sDados.Insert(2, "/");
                    variavel = variavel.Remove(6);
                }
                else if (variavel.IndexOf("QTANSV_DTINI") >= 0)  //Qtd. de anos de servico pela data de admissão
                {
                    // QTANSV_DTINI is followed by eight ddMMyyyy digits, which become dd/MM/yyyy
                    // for getQtdAnServ.
                    sDados = variavel.Substring(variavel.IndexOf("QTANSV_DTINI") + 12, 8);
                    sDados = sDados.Insert(2, "/");
                    sDados = sDados.Insert(5, "/");
                    variavel = variavel.Remove(6);
                }

                if (variavel.IndexOf("VLCG") >= 0)      //Vencimento por cargo
                {
                    // A bare VLCG yields the cargo salary directly. The variable is renamed to SF,
                    // which no case handles, so a zero result stays 0.
                    if (variavel.Equals("VLCG"))
                    {
                        variavel = "SF";
                        Cargo objCargo = new Cargo();
                        iRetorno = objCargo.getSalBasMens(this.vincul, Funcoes.StrToDate("01/" + compet), false, true, 0);
                        objCargo = null;
                    }
                    else
                    {
                        // VLCG<n> selects cargo n. VLCG? uses the link's own function.
                        sDados = variavel.Substring(variavel.IndexOf("VLCG") + 4);
                        if (sDados.Equals("?")) sDados = this.vincul.Funcao.Value.ToString();
                        variavel = variavel.Remove(4);
                    }
                }

                // PDCG skips one separator character and then reads two ddMMyyyy dates joined by
                // "_". The slash inserts turn them into "dd/MM/yyyy_dd/MM/yyyy", which the case
                // splits at the underscore.
                if (variavel.IndexOf("PDCG") >= 0)  //Perda salarial por cargo
                {
                    sDados = variavel.Substring(variavel.IndexOf("PDCG") + 5);
                    sDados = sDados.Insert(2, "/");
                    sDados = sDados.Insert(5, "/");
                    sDados = sDados.Insert(13, "/");
                    sDados = sDados.Insert(16, "/");
                    variavel = variavel.Remove(4);
                }

                // PDSBI uses the same date-pair layout without a separator and forces qtde to 999,
                // so later quantity handling treats the result as fixed.
                if (variavel.IndexOf("PDSBI") >= 0)  //Perda salarial por cargo - indenizatório ou compensatório
                {
                    sDados = variavel.Substring(variavel.IndexOf("PDSBI") + 5);
                    sDados = sDados.Insert(2, "/");
                    sDados = sDados.Insert(5, "/");
                    sDados = sDados.Insert(13, "/");
                    sDados = sDados.Insert(16, "/");
                    variavel = variavel.Remove(5);
                    this.qtde = 999;
                }
                
                // Date payloads do not parse as integers, so the key stays 0 for those tokens.
                if (!sDados.Equals("")) int.TryParse(sDados, out chave);

                if (iRetorno == 0)
                {
                    switch (variavel)
                    {
                        case "REFEVT":
                            iRetorno = this.getRefEvt(chave, false);
                            break;
                        case "EVT":
                            iRetorno = getVlrEvtTbl(this.tblCEvtos, chave, false);
                            break;
                        case "EVTFX":
                            iRetorno = this.getVlrEvFixo(chave, false);
                            break;
                        case "EVTVC":
                            if (chave == 1 && evtPadrao.UltSalBase > 0) iRetorno = evtPadrao.UltSalBase;
                            else iRetorno = getVlrEvtTbl(this.tblCEvtos, chave, true);
                            break;
                        case "VLCG":
                            Cargo objCargo = new Cargo();
                            iRetorno = objCargo.getVlrCarg(chave, Funcoes.StrToDate("01/" + compet), true, true);

                            // For linked code 25 with a quantity between 0 and 30 exclusive, the
                            // cargo value is prorated by days. For example, 60 with qtde 15 gives
                            // 30.
                            if (this.qtde < 30 && this.qtde > 0)
                                if (chavEvtVin == 25) 
                                    iRetorno = (iRetorno / 30) * (this.qtde);
                            objCargo = null;
                            break;
                        case "PDCG":
                            PerdaSalar objPeSa = new PerdaSalar();
                            objPeSa.evtVinc = chavEvtVin;
                            iRetorno = objPeSa.getPerda(this.vincul, Funcoes.StrToDate(sDados.Remove(sDados.IndexOf("_"))), Funcoes.StrToDate(sDados.Substring(sDados.IndexOf("_") + 1)), this.tblCEvtos);
                            objPeSa = null;
                            break;
                        case "PDSBI":
                            PerdaSalar objPeSaI = new PerdaSalar();
                            objPeSaI.evtVinc = chavEvtVin;
                            iRetorno = objPeSaI.getPerdaInd(this.vincul, compet, Funcoes.StrToDate(sDados.Remove(sDados.IndexOf("_"))), Funcoes.StrToDate(sDados.Substring(sDados.IndexOf("_") + 1)), this.tblCEvtos, this.evtPadrao);
                            objPeSaI = null;
                            break;
                        // SB flags EHSBCOMPL on the link. A rescission base salary wins. Otherwise
                        // the full salary is used, with the link discount applied only for linked
                        // code 30.
                        case "SB":
                            vincul.setVlrVar("EHSBCOMPL", "1");
                            if (evtPadrao.UltSalBase > 0) iRetorno = evtPadrao.UltSalBase;
                            else
                            {
                                if (this.chavEvtVin == 30) iRetorno = calSalar(true, true, false);
                                else iRetorno = calSalar(true, false, false);

                                // With SBP, the salary is prorated by the salary reference from
                                // getRefSB: by 30 days for monthly links, or by 100 (or monthly
                                // hours under leave type 50) when Horista is "1". For example,
                                // 3000 with reference 20 gives 2000.
                                if (EhSbParcial)
                                {
                                    double refsb = getRefSB(false);

                                    if (vincul.Horista.Value.ToString().Equals("1"))
                                    {
                                        double qtdBas = 0;
                                        double.TryParse(vincul.HoraMes.Value.ToString(), out qtdBas);
                                        
                                        string tpAFMes = vincul.getVlrVar("TP_AFAST_MES");
                                        if (tpAFMes == null)
                                        {
                                            tpAFMes = "";
                                            // When no leave type is cached and the reference is
                                            // below the monthly hours, Afastamento.getSitVinc runs
                                            // and TP_AFAST_MES is read again. If still absent, it
                                            // is cached as empty so the lookup does not repeat.
                                            if (refsb < qtdBas)
                                            {
                                                Afastamento afVinc = new Afastamento(vincul);
                                                afVinc.CodVincul.Value = vincul.CodVincul.Value.ToString();
                                                SitFuncional sitFu = afVinc.getSitVinc(compet, null, 0);
                                                tpAFMes = vincul.getVlrVar("TP_AFAST_MES");

                                                afVinc = null;
                                                sitFu = null;

                                                if (tpAFMes == null)
                                                {
                                                    tpAFMes = "";
                                                    vincul.setVlrVar("TP_AFAST_MES", "");
                                                }
                                            }
                                        }

                                        if (tpAFMes.Equals("50"))
                                        {
                                            if (qtdBas == 0) qtdBas = 100;
                                            iRetorno = iRetorno / qtdBas * refsb;
                                        }
                                        else if (refsb < 100) iRetorno = iRetorno / 100 * refsb;
                                    }
                                    else
                                    {
                                        if (refsb < 30) iRetorno = iRetorno / 30 * refsb;
                                    }

                                    iRetorno = Math.Round(iRetorno, 2);
                                }
                            }
                            break;
                        case "SBPROG":
                            iRetorno = calSalar(true, false, true);
                            break;
                        case "SM":
                            iRetorno = this.getSalMin();
                            break;
                        case "HM":
                            // HM is 100 when Horista is "1" for overtime codes 12 and 13;
                            // otherwise it is the link's monthly hours.
                            if (vincul.Horista.Value.ToString().Equals("1") && (chavEvtVin == 12 || chavEvtVin == 13)) iRetorno = 100;
                            else double.TryParse(vincul.HoraMes.Value.ToString(), out iRetorno);
                            break;
                        case "HMC":
                            // HMC prefers the concurrent-hours figure from SvExtra and falls back
                            // to the monthly hours.
                            if (this.vincul.SvExtra != null) iRetorno = Funcoes.StrToCurrDef(this.vincul.SvExtra.HoraConcur.Value.ToString(), Funcoes.StrToCurr(this.vincul.HoraMes.Value.ToString()));
                            else iRetorno = Funcoes.StrToCurr(this.vincul.HoraMes.Value.ToString());
                            break;
                        case "BSINSS":
                            iRetorno = this.baseInss;
                            break;
                        case "BSIRRF":
                            iRetorno = this.baseIrrf;
                            break;
                        case "BSIPM":
                            iRetorno = this.baseIpm;
                            break;
                        case "BSFER":
                            iRetorno = vincul.getBaseFeria(compet, false, chavEvtVin);
                            break;
                        case "BSFERMEAN":
                            iRetorno = vincul.getBaseFeria(compet, true, chavEvtVin);
                            break;
                        case "BSDEC":
                            iRetorno = vincul.getBaseDecim(compet, false, chavEvtVin);
                            break;
                        case "BSDEC2":
                            // BSDEC2 is the 13th base divided by 12 and multiplied by months of
                            // service up to December 31 of the competence year. For example,
                            // 2400/12*6 = 1200. A rescission last remuneration replaces the base.
                            if (evtPadrao.UltRemBase > 0) iRetorno = evtPadrao.UltRemBase;
                            else iRetorno = vincul.getBaseDecim(compet, true, chavEvtVin);
                            if (iRetorno > 0)
                            {
                                iRetorno = (iRetorno / 12) * vincul.getQtdMesServ(Funcoes.StrToDate("31/12/" + Funcoes.StrToDate("01/" + compet).Year), true, true, false);
                                iRetorno = Math.Round(iRetorno, 2);
                            }
                            break;
                        case "VLBT":
                            // For an earning, VLBT excludes the event's own stored value from the
                            // gross. For example, 5000 including its own 500 gives 4500.
                            if (this.evtPadrao.Tipo.Value.ToString().Equals("V"))
                            {
                                double vlrImpDi = 0;
                                double.TryParse(this.evtPadrao.Valor.Value.ToString(), out vlrImpDi);
                                iRetorno = this.vlrBruto - vlrImpDi;
                            }
                            else iRetorno = this.vlrBruto;
                            break;
                        case "VLLQ":
                            string temVlLQ = vincul.getVlrVar("TEM_VLLQ");
                            if (temVlLQ == null) vincul.setVlrVar("TEM_VLLQ", "1");

                            // VLLQ sets the TEM_VLLQ flag. A link with EhVincPrinc "2" uses the
                            // gross. Otherwise it subtracts INSS (8, 27), IPM, IRRF (10, 50),
                            // linked types 24 and 66 from the gross.
                            if (this.vincul.EhVincPrinc.Value.ToString().Equals("2")) iRetorno = this.vlrBruto;
                            else iRetorno = this.vlrBruto - this.getINSSTbl(this.tblCEvtos, false) - this.getIpmTbl(this.tblCEvtos) - this.getIRRFTbl(this.tblCEvtos, false) - this.getValTspCred(this.tblCEvtos) - this.getAuxAlim(this.tblCEvtos);
                            break;
                        case "VLSF":
                            iRetorno = this.getSalFam();
                            break;
                        // The dependent tokens also set qtde to the count, so it becomes the
                        // event's quantity.
                        case "DPSF":
                            iRetorno = this.getDepSalFam();
                            this.qtde = iRetorno;
                            break;
                        case "DPIRRF":
                            iRetorno = this.getDepIRRF();
                            this.qtde = iRetorno;
                            break;
                        case "QTANSV":
                            iRetorno = this.vincul.getQtdAnServ(compet, this.chavEvtVin, sDados, (this.getFormu().IndexOf("QTANSVd") >= 0));
                            break;
                        case "SLMT":
                            iRetorno = vincul.getRemAfast(null, compet);
                            break;
                        case "DIASB":
                            iRetorno = this.getQtdDiaSB();
                            break;
                        case "DIAFLT":
                            iRetorno = this.getQtdDiaFalta();
                            break;
                        case "REFSB":
                            iRetorno = this.getRefSB(false);
                            break;
                        case "REFSBEF":
                            iRetorno = this.getRefSB(true);
                            break;
                        case "VTEF":
                            iRetorno = getVantEvFixo();
                            break;
                        case "VLMESEF":
                            iRetorno = getVlrMesEvFixo();
                            break;
                        case "DFULRJ":
                            PerdaSalar objPeFUlRJ = new PerdaSalar();
                            objPeFUlRJ.evtVinc = chavEvtVin;
                            string auxUlRJ = "";
                            iRetorno = objPeFUlRJ.getDifReaj(vincul, sDados, evtPadrao, false, ref auxUlRJ);
                            objPeFUlRJ = null;
                            // DFULRJ resets the quantity, so the difference is taken as a plain
                            // amount.
                            this.qtde = 0;
                            break;
                        case "PROGSALDIF":
                            // PROGSALDIF compares the progression salary with the cached SB_ORIG.
                            // Without an original salary it returns 0 at once, so getVlrVar's
                            // outer error handling is not reached.
                            double salProg = calSalar(true, true, true);
                            double salAtual = 0;

                            string sbOrig = vincul.getVlrVar("SB_ORIG");
                            if (sbOrig != null) salAtual = Funcoes.StrToCurr(sbOrig);

                            iRetorno = salProg - salAtual;
                            iRetorno = Math.Round(iRetorno, 2);

                            if (salAtual == 0) return 0;
                            break;
                        case "PROGSAL":
                            // PROGSAL reuses PROGSALDIF and, when Horista is "1", scales a
                            // positive difference by monthly hours over 100.
                            iRetorno = getVlrVar("PROGSALDIF");
                            if (iRetorno > 0)
                            {
                                if (vincul.Horista.Value.ToString().Equals("1")) iRetorno = (iRetorno / 100) * Funcoes.StrToCurr(vincul.HoraMes.Value.ToString());
                                iRetorno = Math.Round(iRetorno, 2);
                            }
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors in any lookup show a message and make the token worth 0, so the formula
                // still produces a number.
                Funcao.msgErroSimpl("Erro ao tentar calcular o Evento: " + this.evtPadrao.CodEvent.Value + "!!!\n" + exc.ToString());
                iRetorno = 0;
            }
            return iRetorno;
        }

        /// <summary>
        /// Aplica o operador ao valor acumulado.
        /// Se % for true, divide o resultado por 100
        /// </summary>
        /// <param name="operador"></param>
        /// <param name="vlrAcumul"></param>
        /// <param name="vlrADD"></param>
        /// <param name="percent"></param>
        private void aplicOperador(char operador, ref double vlrAcumul, double vlrADD, bool percent)
        {
            // The percentage flag has no effect when the accumulator is 0.
            if (vlrAcumul == 0) percent = false;

            switch (operador.ToString())
            {
                case "+":
                    vlrAcumul = vlrAcumul + vlrADD;
                    break;
                case "-":
                    vlrAcumul = vlrAcumul - vlrADD;
                    break;
                case "*":
                    vlrAcumul *= vlrADD;
                    // In percent mode a product is divided by 100. For example, 3000*11 gives 330.
                    if (percent) vlrAcumul = vlrAcumul / 100;
                    break;
                case "/":
                    // Division and integer division run only on a positive accumulator. Zero or
                    // negative accumulators are left unchanged.
                    if (vlrAcumul > 0)
                        vlrAcumul = vlrAcumul / vlrADD;
                    break;
                case "d":
                    if (vlrAcumul > 0)
                    {
                        int iResto;
                        vlrAcumul = Math.DivRem(Funcoes.StrToIntDef(vlrAcumul.ToString(), 0), Funcoes.StrToIntDef(vlrADD.ToString(), 0), out iResto);
                    }
                    break;
            }
        }

        /// <summary>
        /// Calcula o valor das expressões sem pareteses!!!
        /// </summary>
        /// <param name="formComVlr"></param>
        /// <returns></returns>
        private double calcParent(string formComVlr, bool percent)
        {
            // Evaluates an expression without parentheses strictly left to right, with no operator
            // precedence.
            double vlrAcumul = 0;
            string sValor = "";
            string sOperadores = "";
            bool itErr = false;

            // A string that is already a number is returned as is.
            try { vlrAcumul = Convert.ToDouble(formComVlr); }
            catch { itErr = true; }
            
            // An operator at the start, with no digits read yet, is appended to the number, so a
            // leading minus gives a negative value.
            if (itErr)
            {
                while (!formComVlr.Equals(""))
                {
                    // Se o caractere em questão é um operador e sValor não está vazio
                    if (eOperador(formComVlr[0]) && !sValor.Trim().Equals(""))
                    {
                        // Each operator is held until the next number is read. For example,
                        // "10+5*2" gives 10, then 15 at the "*", then 30 at the end.
                        sOperadores += formComVlr[0];
                        
                        if (sOperadores.Length > 1)
                        {
                            aplicOperador(sOperadores[0], ref vlrAcumul, Funcoes.StrToCurrDef(sValor, 0), percent);
                            sOperadores = sOperadores.Remove(0, 1);
                        }
                        else vlrAcumul = Funcoes.StrToCurrDef(sValor, 0);

                        sValor = "";
                    }
                    else sValor += formComVlr[0];

                    formComVlr = formComVlr.Remove(0, 1);
                }

                // With no operator at all, the text is treated as a variable after dropping as
                // many trailing characters as qtde's text has. This strips a quantity appended by
                // calEvtAutom, so "SM30" with qtde 30 resolves SM.
                if (sOperadores.Equals(""))
                {
                    sValor = sValor.Remove(sValor.Length - this.qtde.ToString().Length);
                    vlrAcumul = getVlrVar(sValor);
                }
                else if (!sValor.Trim().Equals(""))
                    aplicOperador(sOperadores[0], ref vlrAcumul, Convert.ToDouble(sValor), percent);
            }
            return vlrAcumul;
        }

        /// <summary>
        /// Chooses the formula text and strips control suffixes. Precedence is FormTemp, then an
        /// EVENT_PERSON formula for this event and link, then a matching event configuration, then
        /// formEvto, then formEvtVinc.
        /// </summary>
        public string getFormu()
        {
            string form = "";
            string formAF = "";

            // The link's monthly hours, with 0 replaced by 100. This is used to rescale "/30"
            // divisors when Horista is "1".
            double jornada = Convert.ToDouble(vincul.HoraMes.Value);
            if (jornada == 0) jornada = 100;

            string exibAF;

            if (this.evtPadrao.EventConfigs != null)
            {
                foreach (auxEventConf aec in this.evtPadrao.EventConfigs)
                    if (aec.ChavEvto == this.chave)
                    {
                        formAF = aec.FormEvConf;
                        break;
                    }
            }


            if (this.evtPadrao.FormTemp.Equals(""))
            {
                // The whole EVENT_PERSON table comes through the memory cache. The row is matched
                // on both event code and link.
                DataSet dsPerso = utils.getDsBdOuMemor("", "1", "EVENT_PERSON", "select * from EVENT_PERSON", vincul.ExecBco);
                DataRow drPers = utils.getLinhaTBL(dsPerso.Tables[0], "CODIG_EVENT", "CODIG_VINCU", chave.ToString(), vincul.CodVincul.Value.ToString());
                if (drPers == null)
                {
                    if (!formAF.Equals("")) form = formAF;
                    else if (this.formEvto.Trim().Equals("")) form = this.formEvtVinc;
                    else form = this.formEvto;
                }
                else form = drPers["FORMU_SERVI"].ToString();

                dsPerso.Dispose();
            }
            else form = this.evtPadrao.FormTemp;

            // SBP, but not SBPROG, sets partial-salary mode and is rewritten to SB.
            if (form.IndexOf("SBP") >= 0 && form.IndexOf("SBPROG") < 0)
            {
                EhSbParcial = true;
                form = form.Replace("SBP", "SB");
            }

            // Each suffix is cut from its marker to the end of the text. For example,
            // "EVT5*QTD30MXREF20" sets qtdMax to 20 and leaves "EVT5*QTD30". The MXREF, MINREF,
            // MXCPT and SUBTRI suffixes are removed in that order.
            if (form.IndexOf("MXREF") >= 0)
            {
                string sForm = form.Substring(form.IndexOf("MXREF"));
                double.TryParse(Funcao.fmtNum(sForm), out this.qtdMax);
                form = form.Remove(form.IndexOf("MXREF"));
            }

            if (form.IndexOf("MINREF") >= 0)
            {
                this.qtdMin = Funcoes.StrToCurrDef(form.Substring(form.IndexOf("MINREF")), 0);
                form = form.Remove(form.IndexOf("MINREF"));
            }

            // MXCPT's tail is stored on the link rather than used here.
            if (form.IndexOf("MXCPT") >= 0)
            {
                vincul.setVlrVar("MXCPT", form.Substring(form.IndexOf("MXCPT") + 5));
                form = form.Remove(form.IndexOf("MXCPT"));
            }

            // SUBTRI carries two ddMMyyyy dates separated by one character. The slash inserts
            // format them like PDCG before the pair is cached as SUBTRI.
            if (form.IndexOf("SUBTRI") >= 0)
            {
                string sSubTri = form.Substring(form.IndexOf("SUBTRI") + 6);
                sSubTri = sSubTri.Insert(2, "/");
                sSubTri = sSubTri.Insert(5, "/");
                sSubTri = sSubTri.Insert(13, "/");
                sSubTri = sSubTri.Insert(16, "/");

                vincul.setVlrVar("SUBTRI", sSubTri);
                form = form.Remove(form.IndexOf("SUBTRI"));
            }


            exibAF = infoBD.frmPrin.getVlrVar("CFG_AF_EXIBE");
            if (exibAF == null) exibAF = "1";

            // With CFG_AF_EXIBE "2" and a positive leave type cached, references to the salary
            // event (its EVT code or EVTVC1) are redirected to the leave type's event, unless the
            // formula already uses it.
            if (exibAF.Equals("2"))
            {
                string sTpAF = vincul.getVlrVar("TP_AFAST_MES");

                if (sTpAF != null)
                    if (Funcoes.StrToIntDef(sTpAF, 0) > 0)
                    {
                        TipoAfastam2 tafMes = new TipoAfastam2();
                        tafMes.Chave = Funcoes.StrToIntDef(sTpAF, 0);
                        tafMes.setDesObj();

                        string aux1 = "EVT" + TipoEvento.getEvByEvVinc(1).ToString();
                        string aux2 = "EVT" + tafMes.CodEvto.ToString();
                        if (form.IndexOf(aux2) < 0)
                        {
                            form = form.Replace(aux1, aux2);
                            form = form.Replace("EVTVC1", aux2);
                        }

                        tafMes = null;
                    }
            }
            
            switch (this.chavEvtVin)
            {
                case 20:            //GRATIF. DE FUNÇÃO
                    if (this.vincul.Horista.Value.ToString().Equals("1"))
                        form = form.Replace("(SLMT/30)", "(SLMT/" + jornada.ToString() + ")");
                    break;
                case 61:            
                    if (vincul.Horista.Value.ToString().Equals("1"))
                    {
                        // For linked code 61 when Horista is "1", a 30-unit quantity becomes 100.
                        form = form.Replace("*QTD30", "*QTD100");
                    }
                    break;
                case 62:            //AD. INSALUBRIDADE
                    if (vincul.Horista.Value.ToString().Equals("1"))
                        form = form.Replace("(SLMT/30)", "(SLMT/" + jornada.ToString() + ")");
                    break;
                case 25:            //SAL. FAMILIA
                    // For family allowance, a QTDF formula takes the salary reference as its
                    // quantity. A quantity between 0 and 30 exclusive then replaces "/30". For
                    // example, 15 gives "/15".
                    double refsbf = getRefSB(false);
                    if (form.IndexOf("QTDF") >= 0) if(refsbf > 0) qtde = refsbf;
                    if (qtde < 30 && qtde > 0) form = form.Replace("/30", "/" + qtde.ToString());
                    break;
                case 53:            //ADICIONAL PERIC.
                    if (this.vincul.Horista.Value.ToString().Equals("1"))
                        form = form.Replace("(SLMT/30)", "(SLMT/" + jornada.ToString() + ")");
                    break;
                default:
                    // Only the parenthesised "(SLMT/30)" is rewritten to the monthly hours.
                    if (form.Contains("SLMT/30") && this.vincul.Horista.Value.ToString().Equals("1"))
                        form = form.Replace("(SLMT/30)", "(SLMT/" + jornada.ToString() + ")");                    
                    break;
            }

            return form;
        }

        private bool temOperadMeio(string Restante)
        {
            bool bRet = false;
            // The last character is not examined, so a trailing operator does not count while a
            // leading one does.
            for (int i = 0; i < (Restante.Length - 1); i++) if (eOperador(Restante[i]))
                {
                    bRet = true; break;
                }

            return bRet;
        }

        /// <summary>
        /// Calcula os eventos cuja configuração é automática (Eventos CLT) e S.Comissionados
        /// </summary>
        /// <param name="arredondar"></param>
        /// <returns></returns>
        private double calEvtAutom(bool arredondar)
        {
            // A quantity below the configured minimum makes the event worth 0 before any formula
            // work.
            if (qtdMin > 0)
                if (qtde < qtdMin) return 0;

            string form;
            string Adicao, Restante, Termo, vaux;
            int indNum;
            int indBegAuxParent;

            bool arrdond = false;
              
            Restante = "";
            double vAdicao, vAdicao2;

            //Pega a fómula e testa
            bool bOk;
            vAdicao = 0;

            form = getFormu();
            if (this.FormUtil.Equals("")) FormUtil = form;

            try 
            {
                // For linked code 16 without BSDEC2, when admission is after January 1 of the
                // competence year, BSDEC becomes (BSDEC/12) times months of service. The cached
                // QTD_MES_DEC is then cleared.
                if (chavEvtVin == 16)
                {
                    if (!form.Contains("BSDEC2"))
                    {
                        DateTime dt = Funcoes.StrToDate("01/01/" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet).Substring(2));
                        if (Funcoes.StrToDate(vincul.Admissao.Value.ToString()) > dt)
                        {
                            form = form.Replace("BSDEC", "(BSDEC/12)*" + vincul.getQtdMesServ(Funcoes.StrToDate("31/12/" + dt.Year), true, true, false).ToString());
                            vincul.remVlrVar("QTD_MES_DEC");
                        }
                    }
                }

                // An SF formula returns the current value unchanged.
                if (form.Equals("SF")) return this.valor;

                int difAtestado = 0;
                // DIASB takes the salary days as the quantity; QTDF forces that. DIAFLT subtracts
                // absence days. For example, 30 days with 3 absences give qtde 27, with "30" and
                // "3" substituted.
                if (form.IndexOf("DIASB") >= 0)
                {
                    if (form.IndexOf("QTDF") >= 0) qtde = 0; 

                    if (qtde <= 0) qtde = getQtdDiaSB();
                    form = form.Replace("DIASB", qtde.ToString());
                    
                    if (form.IndexOf("DIAFLT") >= 0)
                    {
                        difAtestado = getQtdDiaFalta();
                        qtde -= difAtestado;
                        form = form.Replace("DIAFLT", difAtestado.ToString());
                    }
                }
                else if (form.IndexOf("DIAFLT") >= 0)
                {
                    // DIAFLT alone keeps a positive manual quantity when there is no QTDF.
                    // Otherwise the absence days become the quantity.
                    difAtestado = getQtdDiaFalta();

                    if (form.IndexOf("QTDF") < 0)
                        if (qtde >  0) difAtestado = Funcoes.StrToInt(qtde.ToString());
                    
                    if (form.IndexOf("QTDF") >= 0 || qtde <= 0) qtde = difAtestado;
                    else
                        difAtestado = Funcoes.StrToInt(qtde.ToString());

                    form = form.Replace("DIAFLT", difAtestado.ToString());
                    
                }

                // The quantity text is kept as a fallback; the QTD handling below may replace it
                // with an expression.
                string qtdEvtOri = qtde.ToString();

                // An empty formula falls back to the stored event value.
                if (form.Trim().Equals(""))
                {
                    double.TryParse(this.evtPadrao.Valor.Value.ToString(), out valor);
                    return this.valor;
                }

                // Each pass evaluates the innermost parenthesised group. Terms between operators
                // are resolved by getVlrVar, folded by calcParent, and the number replaces the
                // group. For example, "(SB/30)*QTD" with SB 3000 becomes "100*QTD".
                while (form.IndexOf(")") >= 0) //Capta os parenteses mais internos
                {
                    indNum = 0;
                    indBegAuxParent = -1;
                    Adicao = "";
                    bOk = false;
                    Restante = "";
                    vAdicao = 0;

                    for (int i = 0; i < form.Length; i++)
                    {
                        switch (form[i].ToString())
                        {
                            case "(":
                                indBegAuxParent = i;
                                indNum = 0;
                                Restante = "";
                                break;
                            case ")":
                                Adicao = "";
                                Termo = "";

                                for (int j = 0; j < Restante.Length; j++)
                                    if (eOperador(Restante[j]))
                                    {
                                        vaux = Restante[j].ToString();
                                        vAdicao2 = getVlrVar(Termo);

                                        Adicao = Adicao + vAdicao2.ToString() + vaux;
                                        Termo = "";
                                    }
                                    else Termo += Restante[j];

                                vAdicao2 = getVlrVar(Termo);

                                Adicao += vAdicao2.ToString();

                                vAdicao = vAdicao + calcParent(Adicao, false);
                                bOk = true;
                                break;
                            default:
                                Restante += form[i];
                                break;
                        }

                        // indNum restarts at every "(", so at the matching ")" it equals the
                        // group's length including both parentheses, which is what Remove cuts.
                        indNum++;
                        if (bOk) break;
                    }

                    form = form.Remove(indBegAuxParent, indNum);
                    form = form.Insert(indBegAuxParent, vAdicao.ToString());
                }

                // A "%" anywhere switches the final fold to percent mode. Only the first "%" is
                // removed.
                arrdond = form.IndexOf("%") >= 0;
                if (arrdond) form = form.Remove(form.IndexOf("%"), 1);

                if (form.IndexOf("QTD") >= 0)
                {
                    // QTDF<n> forces the quantity to n and truncates the formula at QTDF.
                    if (form.IndexOf("QTDF") >= 0)
                    {
                        qtdEvtOri = form.Substring(form.IndexOf("QTDF") + 4);
                        double.TryParse(qtdEvtOri, out qtde);
                        form = form.Remove(form.IndexOf("QTDF"));
                    }
                    else
                    {
                        // Plain QTD keeps a positive quantity unless REFSB appears. Otherwise the
                        // text after QTD becomes the quantity expression, and linked code 11
                        // returns 0 instead. The formula is always cut at QTD.
                        if (qtde <= 0 || form.Contains("REFSB"))
                        {
                            qtde = 0;
                            if (chavEvtVin == 11) return 0;

                            qtdEvtOri = form.Substring(form.IndexOf("QTD") + 3);
                        }
                        form = form.Remove(form.IndexOf("QTD"));
                    }
                }

                // A quantity expression with operators has its leading term resolved, REFSBEF or
                // REFSB substituted, and is then folded. For example, "REFSB/2" with reference 20
                // gives 10.
                if (temOperadMeio(qtdEvtOri))
                {
                    string sAux1 = "";
                    for (int i = 0; i < qtdEvtOri.Length; i++)
                        if (!eOperador(qtdEvtOri[i]))
                            sAux1 += qtdEvtOri[i];
                        else break;

                    qtdEvtOri = qtdEvtOri.Replace(sAux1, getVlrVar(sAux1).ToString());
                    if (qtdEvtOri.IndexOf("REFSBEF") >= 0)
                        qtdEvtOri = qtdEvtOri.Replace("REFSBEF", getRefSB(true).ToString());
                    else if (qtdEvtOri.IndexOf("REFSB") >= 0)
                        qtdEvtOri = qtdEvtOri.Replace("REFSB", getRefSB(false).ToString());
                    qtdEvtOri = calcParent(qtdEvtOri, (qtdEvtOri.IndexOf("%") >= 0)).ToString();
                }
                else qtdEvtOri = getVlrVar(qtdEvtOri).ToString();

                // The quantity is capped at qtdMax when a positive maximum is set.
                if (qtdMax > 0)
                    if (qtde > qtdMax)
                    {
                        qtde = qtdMax;
                        qtdEvtOri = qtde.ToString();
                    }

                // A formula that is already a number is the result, and the quantity is not
                // applied.
                try
                { 
                    vAdicao = double.Parse(form);
                }
                catch
                {
                    // The quantity is appended only when no operator appears before the last
                    // character. For example, "3000*" with quantity 11 becomes "3000*11", which in
                    // percent mode gives 330.
                    if (!temOperadMeio(form)) form += qtdEvtOri;
                    vAdicao = calcParent(form, arrdond);

                }

                // A quantity still at 0 takes the resolved quantity text.
                if (qtde == 0)
                    double.TryParse(qtdEvtOri, out qtde);
                
                // FormTemp is cleared only on success; after an error it remains set.
                this.evtPadrao.FormTemp = "";

            }
            catch (Exception exc)
            {
                // On any failure a message names the event and registration, and the partial
                // result is kept.
                Funcao.msgErroSimpl("Erro no cálculo do evento: " + this.chave.ToString() + " da matrícula: " + this.vincul.CodVincul.Value.ToString() + ". Verifique a fórmula!!!\n" + exc.ToString());
            }

            // For linked code 11, the cached 13_SM amount is subtracted.
            if (chavEvtVin == 11)
            {
                string sM13SalMin = vincul.getVlrVar("13_SM");
                if (sM13SalMin != null) vAdicao -= Funcoes.StrToCurr(sM13SalMin);
            }
                
            
            // Rounds to cents with Math.Round's default half-to-even rule when arredondar is set.
            if(arredondar) 
                return (Math.Round(vAdicao * 100) / 100);
            else return vAdicao;
        }

         /// <summary>
        /// Calcula o valor unificado dos encargos de INSS de todos os vínculos do servidor na competência
        /// </summary>
        /// <param name="basCalc"></param>
        /// <returns></returns>
        public double calcINSS(double basCalc)
        {
            // Negative bases count as 0. The summary's ExcedDiar amount is added before the band
            // table for the competence is applied.
            if (basCalc < 0) basCalc = 0;

            if (evtPadrao.ResFolha != null)
                basCalc += Funcoes.StrToCurrDef(evtPadrao.ResFolha.ExcedDiar.Value.ToString(), 0);

            double retorno = 0;
            Inss objInss = new Inss();
            // The base is capped at the limit of the last band, so the charge cannot exceed the
            // top bracket.
            Inss[] arrInss = objInss.getFxsINSS(Convert.ToDateTime("01/" + compet));

            if (qtde != 999) qtde = 0;
            //Se a base ultrapassar o teto máximo, nelimita ao máximo
            if (basCalc > Funcoes.StrToCurr(arrInss[arrInss.Length - 1].Limite.Value.ToString()))
                basCalc = Convert.ToDouble(arrInss[arrInss.Length - 1].Limite.Value);

            if (basCalc > 0)
            {                    
                // Receipt payrolls and CarVinc "19" use a flat 11% on the whole base.
                if (evtPadrao.FolRecibo || vincul.CarVinc.Value.ToString().Equals("19"))
                {
                    qtde = 11;
                    formEvto = "(" + basCalc.ToString() + ")*QTD" + qtde.ToString() + "%";

                    retorno = calEvtAutom(false);
                }
                else if (Funcoes.StrToDate("01/" + compet) >= Funcoes.StrToDate("01/03/2020") && qtde != 999)
                {
                    // From a fixed competence onward, unless the quantity is fixed, the charge is
                    // progressive. Each band taxes the slice between its limit and the previous
                    // limit. For example, with limits 1000 at 7.5% and 2000 at 9%, a base of 1500
                    // gives 75 + 45 = 120.
                    double totalBC = basCalc;
                    double limBC, vlrEvto, vlrNaLim, limitePerce = 0;

                    int iLim = 0;
                    retorno = 0;

                    qtde = 0;

                    int contFaix = arrInss.Length;
                    int numFaixa = 0;
                    vlrNaLim = 0;
                    limitePerce = 0;
                    
                    while (totalBC > 0)
                    {
                        limBC = Math.Round(Funcoes.StrToCurr(arrInss[iLim].Limite.Value.ToString()) - vlrNaLim, 2);

                        vlrNaLim = Funcoes.StrToCurr(arrInss[iLim].Limite.Value.ToString());

                        if (totalBC > limBC) totalBC = totalBC - limBC;
                        else
                        {
                            limBC = totalBC;
                            totalBC = 0;
                        }

                        qtde = Funcoes.StrToCurr(arrInss[iLim].Percent.Value.ToString());
                        limitePerce += qtde;

                        formEvto = "(" + limBC.ToString() + ")*QTD" + qtde.ToString() + "%";
                        vlrEvto = calEvtAutom(false);
                        // Each slice result goes through utils.getVlrTruncad before summing.
                        vlrEvto = Funcoes.StrToCurr(utils.getVlrTruncad(calEvtAutom(false).ToString()));

                        retorno = retorno + vlrEvto;
                        iLim += 1;
                        numFaixa += 1;
                        if (iLim >= arrInss.Length)
                            break;
                    }
                    
                    // The quantity becomes the effective rate. For example, 120 on 1500 gives 8.
                    qtde = (retorno / basCalc) * 100;
                }
                else
                {
                    //Define o percentual de INSS
                    if (basCalc >= Convert.ToDouble(arrInss[arrInss.Length - 1].Limite.Value.ToString()))
                    {
                        if (qtde != 999) qtde = Convert.ToDouble(arrInss[arrInss.Length - 1].Percent.Value);
                        basCalc = Convert.ToDouble(arrInss[arrInss.Length - 1].Limite.Value);
                    }
                    else
                    {
                        // Before that competence, the whole base takes the rate of the first band
                        // whose limit covers it; a preset fixed quantity is kept.
                        for (int i = 0; i < arrInss.Length; i++)
                            if (basCalc <= Convert.ToDouble(arrInss[i].Limite.Value.ToString()))
                            {
                                if (qtde != 999) qtde = Convert.ToDouble(arrInss[i].Percent.Value);
                                break;
                            }
                    }

                    formEvto = "(" + basCalc.ToString() + ")*QTD" + qtde.ToString() + "%";
                    retorno = calEvtAutom(false);
                }
            }

            // INSS already discounted elsewhere (the 13th amount for code 27) is subtracted.
            // Anything below one cent becomes 0.
            if (chavEvtVin == 27) retorno -= inssDecJaDesc;
            else retorno -= inssJaDesc;
            
            if (retorno < 0.01) retorno = 0;

            // With INSS from other links (TotOutVc), the total is held to the ceiling from
            // frmInss.getTetoINSS. For example, ceiling 800, others 600 and computed 300 gives
            // 200.
            double vlrOtPS = 0;
            double.TryParse(vincul.TotOutVc.Value.ToString(), out vlrOtPS);
            if (vlrOtPS > 0)
            {
                double tetoINSS = frmInss.getTetoINSS(DateTime.MinValue);

                if (chavEvtVin == 27) vlrOtPS += inssDecJaDesc;
                else vlrOtPS += inssJaDesc;

                if (retorno + vlrOtPS > tetoINSS) retorno = tetoINSS - vlrOtPS;
                if (retorno < 0) retorno = 0;
            }

            // The summary's INSS base is updated when it differs at cent precision.
            if (evtPadrao.ResFolha != null)
            {
                double rB = 0;
                double.TryParse(evtPadrao.ResFolha.BaseINSS.Value.ToString(), out rB);
                if(Math.Round(rB, 2) != Math.Round(basCalc, 2)) evtPadrao.ResFolha.BaseINSS.Value = basCalc;
            }

            return Funcoes.StrToCurr(utils.getVlrTruncad(retorno.ToString()));
        }

        /// <summary>
        /// Calcula o valor dos encargos de IPM do vínculo na competência
        /// </summary>
        /// <param name="basCalc"></param>
        /// <returns></returns>
        public double calcIPM(double basCalc)
        {
            // Single-rate table: the rate comes from the first band covering the base. At or above
            // the last limit the base is capped and the top rate used. A fixed quantity of 999
            // keeps its rate.
            if (basCalc < 0) basCalc = 0;

            Ipm objIpm = new Ipm();
            Ipm[] arrIpm = objIpm.getFxsIPM(Convert.ToDateTime("01/" + compet));
            if (qtde != 999) qtde = 0;

            if (basCalc > 0)
            {
                double dRet;
                //Define o percentual
                if (basCalc >= Convert.ToDouble(arrIpm[arrIpm.Length - 1].Limite.Value.ToString()))
                {
                    if (qtde != 999) qtde = Convert.ToDouble(arrIpm[arrIpm.Length - 1].Percent.Value);
                    basCalc = Convert.ToDouble(arrIpm[arrIpm.Length - 1].Limite.Value);
                }
                else if (qtde != 999)
                {
                    for (int i = 0; i < arrIpm.Length; i++)
                        if (basCalc <= Convert.ToDouble(arrIpm[i].Limite.Value.ToString()))
                        {
                            qtde = Convert.ToDouble(arrIpm[i].Percent.Value);
                            break;
                        }
                }
                formEvto = "(" + basCalc.ToString() + ")*QTD" + qtde.ToString() + "%";

                // The result is rounded by calEvtAutom and reduced by IPM already discounted
                // elsewhere. A zero base returns 0 without touching the summary.
                dRet = calEvtAutom(true);
                dRet -= ipmJaDesc;

                // The IPM base is written into the summary's BaseINSS field when it differs at
                // cent precision.
                if (evtPadrao.ResFolha != null)
                {
                    double rB = 0;
                    double.TryParse(evtPadrao.ResFolha.BaseINSS.Value.ToString(), out rB);
                    if(Math.Round(rB, 2) != Math.Round(basCalc, 2)) evtPadrao.ResFolha.BaseINSS.Value = basCalc;
                }

                return dRet;
            }
            else return 0;
        }


        /// <summary>
        /// Calcula o valor unificado dos encargos de IRRF de todos os vínculos do servidor na competência.
        /// O resultado é em percentual (PercApl)
        /// </summary>
        /// <param name="basCalc"></param>
        /// <returns></returns>
        public double calcIRRF(double basCalc, double deducao, int qtdDep, out double PercApl)
        {
            // Returns the IRRF amount and, in PercApl, the rate applied. A fixed quantity of 999
            // returns the stored value with PercApl 999.
            if (basCalc < 0) basCalc = 0;

            if (qtde == 999 && this.evtPadrao != null)
            {
                PercApl = qtde;
                return Funcoes.StrToCurrDef(Funcao.fmtNum(this.evtPadrao.Valor.Value.ToString()), 0);
            }
            else
            {
                double retorno = 0;
                QtdDepIRRF = qtdDep;

                // With MULTI_CNPJ "1" and a positive deduction, INSS and IPM already discounted
                // elsewhere are removed from the deduction.
                if (deducao > 0)
                {
                    //Feb-1183 - Reembolsar INSS e Ipm nas bases de irrf
                    string multCNPJ = vincul.getVlrVar("MULTI_CNPJ");
                    if (multCNPJ != null)
                        if (multCNPJ.Equals("1")) deducao -= inssJaDesc + ipmJaDesc;
                }



                Irrf objIrrf = new Irrf();
                Irrf[] arrIrrf = objIrrf.getFxsIRRF(Convert.ToDateTime("01/" + compet));
                // An empty band table yields 0 and rate 0.
                if (arrIrrf.Length == 0)
                {
                    PercApl = 0;
                    return 0;
                }
                else 
                {
                    // For SetVinc "5" or "6", aged 65 or more at the competence adds the first
                    // band's Ded65Anos. An invalid birth date leaves the competence as birth date,
                    // so age is 0.
                    if (this.vincul.SetVinc.Value.ToString().Equals("5") || this.vincul.SetVinc.Value.ToString().Equals("6"))
                    {
                        Servidor objServ = new Servidor();
                        objServ = objServ.getServidor(Funcoes.StrToInt(this.vincul.ChavServi.Value.ToString()));

                        DateTime dtCompAtual = Funcoes.StrToDate("01/" + compet);
                        if (Funcao.valData(objServ.Nasc_data.Value.ToString())) dtCompAtual = Funcoes.StrToDate(objServ.Nasc_data.Value.ToString());
                        if (Componentes.SYRELIN.Bases.Funcao.calcIdade(dtCompAtual, Funcoes.StrToDate("01/" + compet)) >= 65)
                            deducao += Funcoes.StrToCurr(arrIrrf[0].Ded65Anos.Value.ToString());

                        objServ = null;
                    }

                    // Dependents and the simplified deduction come from the second band, which the
                    // table must have. The simplified deduction replaces the computed one whenever
                    // it is larger.
                    deducao += qtdDep * Funcoes.StrToCurr(arrIrrf[1].Depend.Value.ToString());

                    if (Funcoes.StrToCurr(arrIrrf[1].DedSimpl.Value.ToString()) > deducao)
                        deducao = Funcoes.StrToCurr(arrIrrf[1].DedSimpl.Value.ToString());

                    basCalc -= deducao;
                }

                decimal iAux = 0;
                PercApl = 0;
                qtde = 0;
                if (basCalc > 0)
                {
                    // The taxable base picks the first band whose limit covers it, or the last
                    // band above all limits. That band supplies the rate and the parcel deduction.
                    if (basCalc >= Convert.ToDouble(arrIrrf[arrIrrf.Length - 1].Limite.Value.ToString()))
                    {
                        qtde = Convert.ToDouble(arrIrrf[arrIrrf.Length - 1].Percent.Value);
                        iAux = Convert.ToDecimal(arrIrrf[arrIrrf.Length - 1].Deducao.Value);
                    }
                    else
                    {
                        for (int i = 0; i < arrIrrf.Length; i++)
                            if (basCalc <= Convert.ToDouble(arrIrrf[i].Limite.Value.ToString()))
                            {
                                qtde = Convert.ToDouble(arrIrrf[i].Percent.Value);
                                iAux = Convert.ToDecimal(arrIrrf[i].Deducao.Value);
                                break;
                            }
                    }

                    PercApl = qtde;

                    // The base times the rate is evaluated through FormTemp. The band's parcel
                    // deduction and IRRF already discounted are then subtracted. For example, 4000
                    // at 22.5% minus 650 gives 250.
                    if (qtde > 0)
                    {
                        this.evtPadrao.FormTemp = "(" + basCalc.ToString() + ")*QTD" + qtde.ToString() + "%";
                        retorno = (Double)calEvtAutom(true);

                        if (chavEvtVin == 50)
                            retorno = retorno - ((double)iAux) - irrfDecJaDesc;
                        else
                        {
                            retorno = retorno - ((double)iAux) - irrfJaDesc;
                            // A regular IRRF below 10 becomes 0; the 13th IRRF (code 50) has no
                            // such floor.
                            if (retorno < 10) retorno = 0;
                        }
                    }
                    else retorno = 0;
                }
                else retorno = 0;


                // The summary's IRRF base (after deductions) and dependent count are updated when
                // they differ.
                if (evtPadrao.ResFolha != null)
                {
                    double rB = 0;
                    double.TryParse(evtPadrao.ResFolha.BaseIRRF.Value.ToString(), out rB);
                    if(Math.Round(rB, 2) != Math.Round(basCalc, 2)) evtPadrao.ResFolha.BaseIRRF.Value = basCalc;
                    if (Funcoes.StrToInt(evtPadrao.ResFolha.QtdDepIRRF.Value.ToString()) != qtdDep)
                        evtPadrao.ResFolha.QtdDepIRRF.Value = qtdDep.ToString();
                }

                return retorno;
            }
        }

        /// <summary>
        /// Pension on net pay where the pension itself reduces IRRF. The closed form is P = r(B − W
        /// − D − T + d) / (1 − t·r), with r the pension rate, t the IRRF rate, d the band deduction
        /// and T the IRRF before pension.
        /// </summary>
        private double pensAlimeLiq(int qtdDep, double PercPens, double percIRRF)
        {
            double val2;
            double percIRRFf;
            double percPensF;
            double outDespsIR;
            double descPrev;
            double vDesPensAlIRRF = 0;
            double vlrPensLocal, deduc;
            string cvvAux, cvvChave;

            // Pension items of other events or links are summed, excluding this link-and-event
            // pair, so they lower the IRRF estimate.
            foreach (DataRow drAU in tblCEvtos.Rows)
            {
                cvvAux = drAU["CODIG_VINCU"].ToString() + "_" + drAU["CODIG_EVENT"].ToString();
                cvvChave = vincul.CodVincul.Value.ToString() + "_" + chave.ToString();

                if (drAU["EVVIN_TIPEV"].ToString().Equals("6") && !cvvAux.Equals(cvvChave)) 
                    vDesPensAlIRRF += Funcoes.StrToCurrDef(drAU["VALOR_EVENT"].ToString(), 0);
            }

            Irrf objIrrf = new Irrf();
            Irrf[] arrIrrf = objIrrf.getFxsIRRF(Convert.ToDateTime("01/" + compet));
            deduc = 0;
            // The parcel deduction is taken from the band whose percent equals the given IRRF
            // rate; it is 0 if none matches.
            for (int i = 0; i < arrIrrf.Length; i++)
                if (percIRRF == Funcoes.StrToCurr(arrIrrf[i].Percent.Value.ToString()))
                {
                    deduc = Funcoes.StrToCurr(arrIrrf[i].Deducao.Value.ToString());
                    break;
                }

            // Dependent deduction here reads the third band's Depend value.
            outDespsIR = qtdDep * Funcoes.StrToCurr(arrIrrf[2].Depend.Value.ToString());
            percIRRFf = (double)percIRRF / (double)100;
            percPensF = PercPens / (double)100;
            descPrev = getINSSTbl(tblCEvtos, false) + getIpmTbl(tblCEvtos);
            // IRRF without this pension. For example, base 5000, previdence 500, no dependents or
            // other pensions at 27.5% gives 1237.5.
            outDespsIR = ((baseIrrf - descPrev - outDespsIR - vDesPensAlIRRF) * percIRRFf);

            val2 = (baseIrrf - vlrBrutoOuVc - descPrev);

            val2 = val2 - outDespsIR + deduc;
            val2 = val2 * percPensF;

            vlrPensLocal = percIRRFf * percPensF;
            vlrPensLocal = 1 - vlrPensLocal;

            // Continuing the example with deduction 900 and pension 30%: (4500 − 1237.5 + 900) ×
            // 0.3 = 1248.75, and divided by 1 − 0.0825 this gives 1361.04.
            val2 = val2 / vlrPensLocal;

            val2 = Math.Round(val2 * 100) / 100;
            this.qtde = percPensF * 100;

            return val2;
        }

        /// <summary>
        /// Calcula o percentual para a pensao indicada pelo vínculo
        /// </summary>
        /// <returns></returns>
        private double calcPensao()
        {
            // The pension formula is kept in FormUtil and first evaluated normally; its quantity
            // is the pension percentage.
            string strFormu = getFormu();
            this.FormUtil = strFormu;

            this.valor = calEvtAutom(true);

            // Only for formulas using VLLQ on a principal link (EhVincPrinc "1") is the pension
            // recomputed against IRRF.
            if (strFormu.IndexOf("VLLQ") >= 0 && vincul.EhVincPrinc.Value.ToString().Equals("1"))
            {
                int qtdDep = this.getDepIRRF();

                double percIRRF;
                // calcIRRF overwrites qtde, so the pension percentage is saved here and restored
                // at the end.
                double percPens = this.qtde;
                double vIRRF = this.calcIRRF(this.baseIrrf, this.getINSSTbl(this.tblCEvtos, false) + getVlrEvtTbl(this.tblCEvtos, 9, true), qtdDep, out percIRRF);

                if (vIRRF > 0)
                {
                    this.valor = pensAlimeLiq(qtdDep, percPens, percIRRF);

                    double percIRRF2;
                    // IRRF is recomputed with the pension deducted. If the bracket changes, the
                    // closed form is redone with the new rate, or the plain formula is used when
                    // no IRRF remains.
                    this.calcIRRF(this.baseIrrf, this.getINSSTbl(this.tblCEvtos, false) + getVlrEvtTbl(this.tblCEvtos, 9, true) + this.valor, qtdDep, out percIRRF2);

                    if (percIRRF2 != percIRRF)
                    {
                        if (percIRRF2 > 0) this.valor = pensAlimeLiq(qtdDep, percPens, percIRRF2);
                        else
                        {
                            this.qtde = percPens;
                            this.valor = calEvtAutom(true);
                        }
                    }
                }
                this.qtde = percPens;
            }

            return this.valor;
        }

        /// <summary>
        /// Calcula o valor do salar família.
        /// </summary>
        /// <returns></returns>
        public double getSalFam()
        {
            // Receipt payrolls and CarVinc "19" get no family allowance.
            if (evtPadrao.FolRecibo || vincul.CarVinc.Value.ToString().Equals("19"))
                return 0;
            else
            {
                SalFamilia objSalFam = new SalFamilia();
                SalFamilia[] arrSalFam = null;

                // The INSS base is used, less a linked type 18 item that counted toward it. Links
                // with TipPrevid "2" use the IPM base and the second table instead.
                double iAux = baseInss;
                DataRow dr18 = utils.getLinhaTBL(this.tblCEvtos, "EVVIN_TIPEV", "18");

                if (dr18 != null)
                    if (dr18["APLIC_PREVI"].ToString().Equals("1")) iAux -= getVlrEvtTbl(this.tblCEvtos, 18, true);

                if (vincul.TipPrevid.Value.ToString().Equals("1"))
                    arrSalFam = objSalFam.getFxsSalFam(Convert.ToDateTime("01/" + compet), '1');
                else if (vincul.TipPrevid.Value.ToString().Equals("2"))
                {
                    arrSalFam = objSalFam.getFxsSalFam(Convert.ToDateTime("01/" + compet), '2');
                    iAux = baseIpm;
                }

                double iRet = 0;

                if (arrSalFam != null)
                    if (iAux > 0)
                        if (arrSalFam.Length > 0)
                        {
                            // A base above the last limit gives 0. Otherwise the first band whose
                            // limit covers the base supplies the amount. A zero base or missing
                            // table also gives 0.
                            if (iAux > Funcoes.StrToCurr(arrSalFam[arrSalFam.Length - 1].Limite.Value.ToString())) iRet = 0;
                            else for (int i = 0; i < arrSalFam.Length; i++)
                                    if (iAux <= Funcoes.StrToCurr(arrSalFam[i].Limite.Value.ToString()))
                                    {
                                        iRet = Funcoes.StrToCurr(arrSalFam[i].Valor.Value.ToString());
                                        break;
                                    }
                        }

                return iRet;
            }
        }

        /// <summary>
        /// Retorno o valor totalizado da chave indicada na tabela de itens de resumo
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="codEvto"></param>
        /// <returns></returns>
        public static double getVlrEvtTbl(DataTable tbl, int codEvto, bool vinculado)
        {
            // Compares codes as text and sums VALOR_EVENT over every matching row. It returns 0
            // when no row matches.
            double iRet = 0;
            string nomeChave = "CODIG_EVENT";
            if (vinculado) nomeChave = "EVVIN_TIPEV";

            foreach (DataRow drAux in tbl.Rows)
                if (drAux[nomeChave].ToString().Equals(codEvto.ToString()))
                   if(auxTaAtiv(drAux)) iRet = iRet + Funcoes.StrToCurr(drAux["VALOR_EVENT"].ToString());

            return iRet;
        }

        /// <summary>
        /// Retorna o valor total da pensão alimentícia lançada em tbl
        /// PS: Deve ser chamado depois de lançar outros descontos para que quando 0 lança o percentual
        /// </summary>
        /// <param name="tbl"></param>
        /// <returns></returns>
        public double getPensTbl(DataTable tbl)
        {
            return getVlrEvtTbl(tbl, 6, true);
        }

        /// <summary>
        /// Retorna o valor total do INSS lançada em tbl
        /// </summary>
        /// <param name="tbl"></param>
        /// <returns></returns>
        public double getINSSTbl(DataTable tbl, bool soSobDec)
        {
            // soSobDec limits the total to 13th INSS (linked type 27); otherwise regular INSS (8)
            // is added.
            double iRet = 0;
            if (!soSobDec) iRet += getVlrEvtTbl(tbl, 8, true);

            iRet += getVlrEvtTbl(tbl, 27, true); 
            return iRet;
        }

        /// <summary>
        /// Retorna o valor total do IRRF lançada em tbl
        /// </summary>
        /// <param name="tbl"></param>
        /// <returns></returns>
        public double getIRRFTbl(DataTable tbl, bool soSobDec)
        {
            // soSobDec limits the total to 13th IRRF (linked type 50); otherwise regular IRRF (10)
            // is added.
            double iRet = 0;
            if (!soSobDec) iRet += getVlrEvtTbl(tbl, 10, true);
            
            iRet += getVlrEvtTbl(tbl, 50, true);
            return iRet;
        }

        /// <summary>
        /// Retorna o valor total do IPM lançada em tbl
        /// </summary>
        /// <param name="tbl"></param>
        /// <returns></returns>
        public double getIpmTbl(DataTable tbl)
        {
            // Total of linked type 9 items.
            double iRet = 0;
            iRet += getVlrEvtTbl(tbl, 9, true);
            return iRet;
        }

        /// <summary>
        /// Retorna o valor total do evento Valor do TSP Credenciado na tabela indicada
        /// </summary>
        /// <param name="tbl"></param>
        /// <returns></returns>
        public double getValTspCred(DataTable tbl)
        {
            // Total of linked type 24 items, subtracted by VLLQ.
            return getVlrEvtTbl(tbl, 24, true);
        }

        /// <summary>
        /// Retorna o valor total de AUX. ALIMENTAÇÃO lançada em tbl
        /// </summary>
        /// <param name="tbl"></param>
        /// <returns></returns>
        public double getAuxAlim(DataTable tbl)
        {
            // Total of linked type 66 items, subtracted by VLLQ.
            return getVlrEvtTbl(tbl, 66, true);
        }

        #region Propriedades

        /// <summary>
        /// Indica se as bases devem ser atualizatas automaticamente a cada execução do cálculo
        /// </summary>
        public bool AtBasImpFed
        {
            // Read by Calcular before it rebuilds the bases.
            get { return atBasImpFed; }
            set { atBasImpFed = value; }
        }

        /// <summary>
        /// Retorna o evento atual,
        /// Pode ser útil para caso seja necessario usar as informações do evento
        /// </summary>
        public EventPadrao EvtPadrao
        {
            // Replacing the event also changes which pending formula and stored value the next
            // calculation reads.
            get { return evtPadrao; }
            set { evtPadrao = value; }
        }

        public string FormEvto
        {
            get { return formEvto; }
            set { formEvto = value; }
        }

        public string FormEvtVinc
        {
            get { return formEvtVinc; }
            set { formEvtVinc = value; }
        }

        /// <summary>
        /// Obtém ou informa a chavre do evto
        /// </summary>
        public int Chave
        {
            // Must be set before Calcular to locate the event's own row and personalised formula.
            get { return chave; }
            set { chave = value; }
        }

        /// <summary>
        /// Obtém ou informa a quantidade referência do evento
        /// </summary>
        public double Qtde
        {
            // Set before Calcular as the reference quantity. After a tax or pension calculation it
            // holds the applied rate.
            get { return qtde; }
            set { qtde = value; }
        }

        /// <summary>
        /// Obtém ou informa a quantidade máxima do evento
        /// </summary>
        public double QtdMax
        {
            get { return qtdMax; }
            set { qtdMax = value; }
        }

        /// <summary>
        /// Obtém ou informa a quantidade mínima do evento
        /// </summary>
        public double QtdMin
        {
            get { return qtdMin; }
            set { qtdMin = value; }
        }

        /// <summary>
        /// Obtém o valor do evento calculado
        /// </summary>
        public double Valor
        {
            // Read after Calcular; holds the last computed value.
            get { return valor; }
            set { valor = value; }
        }

        /// <summary>
        /// Indica se está atualizando os totais de forma temporária
        /// </summary>
        public bool EhAttTempor
        {
            // When true, the base builders do not copy row values into the event object.
            get { return ehAttTempor; }
            set { ehAttTempor = value; }
        }
        #endregion
    }
}
