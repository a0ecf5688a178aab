/*
 * Base class for payroll event records tied to one servant link (vincul): it recalculates each
 * event row in the shared table tblComEvt through Evento objects built from TIPO_EVENTO/RPM_EVENTO
 * formulas, writes value and quantity to the database and mirrors them back into the table.
 * Atualiza is the entry point and runs AtualVers2, which sets the principal-link flag, loads
 * EVENT_CONFIG rules, runs attTempor passes, then the INSS/IRRF-related events in atImpFeder, the
 * type-6 percentage, the family-allowance reconciliation, and finally rewrites resFolha when its
 * bases changed. The fields codEvent, tipo, qtde and valor act as one shared cursor: each write
 * loads them from the current event before calling base-class persistence. Vincul and TblComEvt
 * must be assigned before any recalculation, and values computed once are cached on the link, the
 * form or the payroll through getVlrVar/setVlrVar.
 */
using System;
using System.Data;
using System.Collections;
using Componentes.SYRELIN.Bases;
using Folha.forms;
using Folha.classes;
using comum;

///<summary>
/// Classe pai de todos os eventos que compõe a folha !(! é necessária esta classe para herdar)!
/// </summary>

namespace Folha
{
    /// <summary>
    /// Subclasses supply atualCampos, Cadastrar and estaAtivo; several methods below compare the
    /// runtime type name with "Folha.EventFixo" or "Folha.ItemFolha" to set subclass-only fields or
    /// skip deletions.
    /// </summary>
    public abstract class EventPadrao : SYRELINClassBD
    {
        /// <summary>
        /// Servant link whose events are processed; getEvtCalculado(int) creates and loads it from
        /// matricula when it is still null, and it also serves as a per-link cache of computed
        /// variables.
        /// </summary>
        private ServiVincul vincul;
        private string compet;
        /// <summary>
        /// Payroll type as a single char; atImpFeder compares its text with "1" and "5" to decide
        /// which events apply.
        /// </summary>
        private char tpFolha = '1';
           private bool folRecibo = false;
        // armazena o formulo do evento com a quantidade contida no objeto (A quantidade contida em FormEvto pode ser modificada para corrigir os Eventos Correção 1 e '2' quando aplicavel)
        private string formTemp = "";
        private StrSYRELINField matricula;
        private IntSYRELINField codEvent;
        private CharSYRELINField tipo;
        private Componentes.SYRELIN.Bases.DoubSYRELINField qtde;
        private Componentes.SYRELIN.Bases.DoubSYRELINField valor;
     
        /// <summary>
        /// When false, AtualVers1 and AtualVers2 return at once and nothing is recalculated.
        /// </summary>
        private bool atAut = true;
        /// <summary>
        /// In-memory event rows of the link; each row carries EVVIN_TIPEV (linked RPM type),
        /// CODIG_TIPEV, formulas and current and previous values, and the class adds helper columns
        /// to it on demand.
        /// </summary>
        private DataTable tblComEvt;
        private bool ehCompl = false;
        private double ultRemBase;
        private double ultSalBase;
        /// <summary>
        /// Incremented once at the start of each AtualVers1 call and compared there with
        /// Empresa.QtdRecEvt.
        /// </summary>
        private int FContAtt = 0; //Usado para controlar max de atualizações do resultado da folha
        private ResumoFolha resFolha;
        /// <summary>
        /// Per-event formula overrides captured by setAuxEventConf; left null when no configuration
        /// produced a non-blank formula.
        /// </summary>
        public auxEventConf[] EventConfigs;
        /// <summary>
        /// Kept as a pipe-delimited list that starts with "|", e.g. "|12|40|", so membership can be
        /// tested with "|code|".
        /// </summary>
        private string evtCfgBloq = ""; // Guarda os eventos que na EVENT_CONFIG deve ser excluido de acordo com o Conf. da Instituição.
        public bool SemRecalc = false;

        public EventPadrao()
        {
            
        }

        public abstract void atualCampos();

        ///<summary>
        ///  Retorna objeto evento converntidos de acordo com as entradas
        ///</summary>
        ///<param name="tbl">Recebe DataTable que contém regra da tabela TIPO_EVENTO.</param>
        ///<param name="linTabel">Recebe linha de do DataTable (o DataTable pode ser tipo_evento).</param>
        ///<param name="qtde">recebe qantide - variavel pode ser tbm irrelevante. pois a campo qtde pode estar nulo</param> 
        ///<param name="atBsImpFed">Pode atualiza as bases do IRRF e INSS ou não para calcular.(ao deixar false os eventos que são base dos impostos federais não serão afetado)</param>
        public Evento getEvtCalculado(DataTable tbl, DataRow linTabel, double qtde, bool atBsImpFed)
        {
            // A blank or non-numeric EVVIN_TIPEV parses to 0, which is mapped to 999 so the Evento
            // is built with no linked type.
            int chEvtVinc;
            int.TryParse(linTabel["EVVIN_TIPEV"].ToString(), out chEvtVinc);
            if (chEvtVinc == 0)
                chEvtVinc = 999; //quer dizer que não tem nenhum evento vinculado.
            // subtituido argumento this por null
            Evento  vEvt = new Evento(Compet, chEvtVinc, this, null);
            vEvt.Chave = Funcoes.StrToInt(linTabel["CODIG_TIPEV"].ToString()); 
                
            // Linked type 79 is handled apart: it never updates the federal bases, loads its bases
            // from tbl directly and is forced to type "D".
            if (!linTabel["EVVIN_TIPEV"].ToString().Equals("79"))
                vEvt.AtBasImpFed = atBsImpFed;
            else
            {
                vEvt.AtBasImpFed = false;
                vEvt.addBASE(tbl, this, false);
                vEvt.EvtPadrao.Tipo.Value = "D"; // esse evento abate do IRRF.
            }
            // FORMU_TIPEV is the event's own formula and FORMU_RPMEV the linked RPM formula
            // brought in by the left join used when the row was loaded.
            vEvt.FormEvto = linTabel["FORMU_TIPEV"].ToString();
            vEvt.FormEvtVinc = linTabel["FORMU_RPMEV"].ToString();
            vEvt.Qtde = qtde;
            // A stored quantity of 999 overrides the quantity passed in, so rows marked with 999
            // keep that marker through recalculation.
            if (Funcoes.columExist(linTabel, "QUANT_EVENT"))
                if (linTabel["QUANT_EVENT"].ToString().Equals("999"))
                    vEvt.Qtde = 999; 
            //atualizar a quantidade de dependentes da fórmula.
            if (chEvtVinc == 11 || chEvtVinc == 16 || chEvtVinc == 17)
            {
                // For linked types 11, 16 and 17 the number after "QTDF" (or "QTD" when "QTDF" is
                // absent) in the formula is replaced by the event quantity; a formula of "SF"
                // falls back to the linked formula first.
                string formu = vEvt.getFormu();
                if (formu.Equals("SF"))
                    formu = vEvt.FormEvtVinc;
                // cpx is the length of the matched prefix, so digits are counted starting right
                // after it; with neither prefix present the formula is left unchanged.
                int jj = formu.IndexOf("QTDF");
                int cpx = 4;
                if (jj < 0)
                {
                    jj = formu.IndexOf("QTD");
                    cpx = 3;
                }
                if (jj >= 0)
                {
                    string formuAux2= formu.Substring(jj);
                    int ccnumb=0;
                    // Counts only the contiguous digits after the prefix; e.g. "BASE*QTDF2/100"
                    // with Qtde 3 gives jj 5, cpx 4, ccnumb 1, and Remove/Insert at index 9 yield
                    // "BASE*QTDF3/100".
                    for(int ii=cpx; ii < formuAux2.Length; ii++)
                        if(char.IsNumber(formuAux2[ii]))
                            ccnumb++;
                        else
                            break;
                    formu = formu.Remove(jj + cpx, ccnumb);
                    // The inserted text is the double's ToString result, so it follows the current
                    // culture's number format.
                    formu = formu.Insert(jj + cpx, vEvt.Qtde.ToString());
                }
                // The rewritten formula is kept in formTemp, where getEvtCalculado(int) picks it
                // up; for other linked types formTemp keeps whatever it held before.
                formTemp = formu;
            }
            // Calcular fills Valor and Qtde of the returned Evento from its formula, quantity and
            // this object.
            vEvt.Calcular();
            return vEvt;
        }

        /// <summary>
        /// Recalculates linked type codEvtVinc for the event currently in codEvent, using formTemp
        /// as both the own and the linked formula, so formTemp must already hold the intended
        /// formula.
        /// </summary>
        public Evento getEvtCalculado(int codEvtVinc)
        {
            // Lazily builds the link from matricula so the Evento has a loaded vincul to work
            // with.
            if(vincul == null)
            {
                vincul = new ServiVincul();
               vincul.CodVincul.Value = matricula.Value;
               vincul.setVlrObjChave();
            }
            Evento vEvt = new Evento(Compet, codEvtVinc, this,null);
            vEvt.Chave = Funcoes.StrToInt(codEvent.Value.ToString());
            // Federal bases are not touched by this recalculation.
            vEvt.AtBasImpFed = false;
            vEvt.FormEvto = this.formTemp;
            vEvt.FormEvtVinc = this.formTemp;
            vEvt.Calcular();
            return vEvt;
        }
        
        /// <summary>
        /// Exclui um evento da folha de acordo com a chave do servidor e código do evento
        /// </summary>
        public void excluiEvt(DataTable tbl, int chavEvto)
        {
            // The event key is loaded into the shared cursor first, because getSqlwhere builds the
            // WHERE clause from the object's current field values.
            codEvent.Value = chavEvto.ToString();
            // The in-memory row is removed only when the database delete reports success and a
            // table was given; passing null deletes from the database alone.
            if (this.ExecBco.alterBD("delete from " + codEvent.NomTable + " where " + getSqlwhere(false)))
                if (tbl != null)
                {
                    // Takes the first row matching link and event, so a matching row must exist or
                    // indexing the empty Select result throws.
                    tbl.Select("CODIG_VINCU = '" + Vincul.CodVincul.Value.ToString() + "' and CODIG_EVENT = '" + chavEvto + "'")[0].Delete();
                    // AcceptChanges turns the Deleted row into a real removal so later loops over
                    // Rows no longer see it.
                    tbl.AcceptChanges();
                }
        }

        ///<summary>
        /// Alterar um evento da folha.
        ///</summary>
        private void altVlr_Simpl(DataRow linTabel, Evento evto, bool excZerado)
        {
            // Fixed events are never deleted for a zero value, whatever the caller passes.
            if (this.GetType().ToString().Equals("Folha.EventFixo"))
                excZerado = false;
            tblComEvt.AcceptChanges();
            double vlrOld;
            // VALOR_ANTER and QUANT_ANTER hold the last persisted pair (first set in attTempor,
            // refreshed below), so the update is skipped when nothing changed.
            double.TryParse(linTabel["VALOR_ANTER"].ToString(), out vlrOld);
            double QtdOld;
            double.TryParse(linTabel["QUANT_ANTER"].ToString(), out QtdOld);
            codEvent.Value = evto.Chave.ToString();
            codEvent.OldValue = codEvent.Value;
            // For linked type 6 a recalculated zero does not replace an earlier positive value;
            // e.g. old 45.00 and new 0 keep 45.00 and the old quantity.
            if (linTabel["EVVIN_TIPEV"].ToString().Equals("6"))
                if (evto.Valor == 0 && vlrOld > 0)
                {
                    evto.Valor = vlrOld;
                    evto.Qtde = QtdOld;
                }
            // Negative results are clamped to zero, so with excZerado a negative result also
            // deletes the event.
            if (evto.Valor < 0)
                evto.Valor = 0;
            if (evto.Valor == 0 & excZerado)
                excluiEvt(null, evto.Chave);
            else
            {
                // Old and new values are compared as text, so 10 and 10.0 count as equal and no
                // UPDATE is issued.
                if (!evto.Valor.ToString().Equals(vlrOld.ToString()) || !evto.Qtde.ToString().Equals(QtdOld.ToString()))
                       this.ExecBco.alterBD("update " + codEvent.NomTable + " set VALOR_EVENT = '" + ExecBco.getFormNumSQL(evto.Valor.ToString()) + "', QUANT_EVENT = '" + ExecBco.getFormNumSQL(evto.Qtde.ToString()) + "' where " + getSqlwhere(false));
                    // These two assignments are outside the if, so the previous-value snapshot is
                    // refreshed even when no UPDATE ran.
                    linTabel["VALOR_ANTER"] = evto.Valor.ToString();
                    linTabel["QUANT_ANTER"] = evto.Qtde.ToString();
            }
            tblComEvt.AcceptChanges();
        }

        /// <summary>
        /// Alterar um evento da folha.
        /// Os argumentos qtde e excZerado são por conta da formula do evento. Pode haver uma referência dentro de outro evento
        /// ela contém a quantidade definida em qtde.
        /// dentro da formula do evento pode conter a sigla QTDEV sendo EV um númerico referente qtde do evento em questão.
        /// </summary>
        public void altVlr_Ref(DataTable tbl, DataRow linTabel, double qtde, bool excZerado)
        {
            // Unlike altVlr_Simpl, this variant recalculates the row itself through
            // getEvtCalculado with federal bases enabled and compares with the row's current
            // VALOR_EVENT/QUANT_EVENT.
            if (this.GetType().ToString().Equals("Folha.EventFixo"))
                excZerado = false;
            tblComEvt.AcceptChanges();
            // Accepting the row's own table first makes the values read next the committed ones.
            linTabel.Table.AcceptChanges();
            double vlrOld;
            double.TryParse(linTabel["VALOR_EVENT"].ToString(), out vlrOld);
            double QtdOld;
            double.TryParse(linTabel["QUANT_EVENT"].ToString(), out QtdOld);
            // Callers pass qtde 0 for linked type 6, so the stored quantity is reused in that
            // case.
            if (linTabel["EVVIN_TIPEV"].ToString().Equals("6")) // o percentual da sindicancia chama o metodo com qtde = 0;
                if (qtde == 0)
                    qtde = QtdOld;
            Evento vEvt = this.getEvtCalculado(tbl, linTabel, qtde, true);
            codEvent.Value = vEvt.Chave.ToString();
            codEvent.OldValue = codEvent.Value;
            if (linTabel["EVVIN_TIPEV"].ToString().Equals("6"))
                if (vEvt.Valor == 0 && vlrOld > 0)
                {
                    vEvt.Valor = vlrOld;
                    vEvt.Qtde = QtdOld;
                }
            if (vEvt.Valor < 0)
                vEvt.Valor = 0;
            if (vEvt.Valor == 0 & excZerado)
                excluiEvt(tbl, vEvt.Chave);
            else
            {
                // A database write is attempted only when the value or quantity text changed, and
                // the table row is touched only when that write succeeds.
                if (!vEvt.Valor.ToString().Equals(vlrOld.ToString()) || !vEvt.Qtde.ToString().Equals(QtdOld.ToString()))
                    if (ExecBco.alterBD("update " + codEvent.NomTable + " set VALOR_EVENT = '" + ExecBco.getFormNumSQL(vEvt.Valor.ToString()) + "', QUANT_EVENT = '" + ExecBco.getFormNumSQL(vEvt.Qtde.ToString()) + "' where " + getSqlwhere(false)))
                    {
                        // The first row of tbl matching link and event receives the new quantity
                        // and value, so tbl must contain that row.
                        DataRow eventFol = tbl.Select("CODIG_VINCU = '" + Vincul.CodVincul.Value.ToString() + "' and CODIG_EVENT = '" + vEvt.Chave.ToString() + "'")[0];
                        eventFol["QUANT_EVENT"] = vEvt.Qtde;
                        eventFol["VALOR_EVENT"] = vEvt.Valor;
                    }
            }
            tblComEvt.AcceptChanges();
        }
        /// <summary>
        /// Inclui um evento com as regras do evento pai..o campo formu_tipev da tabela tipo_evento será desconsiderado 
        /// e entrará a formFormVinc da tabela RPM_EVENTO
        /// </summary>
        private void auxIncEvt(DataTable tbl, double qtde, int evtChave, bool ehVinc)
        {
            // A zero or negative key means nothing to include.
            if (evtChave <= 0)
                return;
            // codChavBusca is the linked type when ehVinc is true and 999 for direct inclusion; it
            // is used only in the check below and in the error message.
            int codChavBusca = evtChave;
            if (!ehVinc)
                codChavBusca = 999;
            // For one specific principal CNPJ, linked type 25 is never included.
            if (codChavBusca == 25 && Empresa.Cnpj.Equals("04144168000121")) // empresta por caixa escolar nunca tem vez maternidade.
                    return;

            bool inserEvt = false;
            Evento evto;
            // Loads all event types joined with their RPM formulas, from memory or the database
            // through utils.getDsBdOuMemor, ordered by type code.
            DataSet dsRes = utils.getDsBdOuMemor("","1","TIPO_EVENTO","select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV  order by TP.CODIG_TIPEV",ExecBco);
            DataRow linEvtObj=null;
            // With ehVinc the key is matched against EVVIN_TIPEV, otherwise against CODIG_TIPEV;
            // the first matching row is used.
            if (ehVinc) // se evtChave representa a chave do @
                linEvtObj = utils.getLinhaTBL(dsRes.Tables[0], "EVVIN_TIPEV", evtChave.ToString());
            else
                linEvtObj = utils.getLinhaTBL(dsRes.Tables[0], "CODIG_TIPEV", evtChave.ToString());
            if (linEvtObj != null)
            {
                this.Tipo.Value = linEvtObj["TIPO_TIPEV"].ToString();
                evto = getEvtCalculado(tbl, linEvtObj, qtde, true);

                // Zero-valued results are not inserted unless the type is a leave event according
                // to frmAfastamento.ehEvtAfast.
                if (evto.Valor > 0 || frmAfastamento.ehEvtAfast(Funcoes.StrToInt(linEvtObj["CODIG_TIPEV"].ToString()), Funcoes.StrToInt(linEvtObj["EVVIN_TIPEV"].ToString())))
                {
                    // The shared cursor is loaded with the new event so inserir or gravFolha
                    // persists these values.
                    this.CodEvent.Value = evto.Chave;
                    this.Tipo.Value = linEvtObj["TIPO_TIPEV"].ToString();
                    this.Qtde.Value = evto.Qtde;
                    this.Valor.Value = evto.Valor;
                    ExecBco.ComMsgErro = false;
                    // Fixed events get active, normal-payroll flags and empty complements before
                    // insertion.
                    if (this.GetType().ToString().Equals("Folha.EventFixo"))
                    {
                        ((EventFixo)this).AddNorm.Value = "1";
                        ((EventFixo)this).Ativo.Value = "1";
                        ((EventFixo)this).Comp1.Value = "";
                        ((EventFixo)this).Comp2.Value = "";
                        ((EventFixo)this).AddFer.Value = "2";
                        ((EventFixo)this).AddDec.Value = "2";
                        ((EventFixo)this).AddResc.Value = "2";
                    }
             
                    // When the summary has a payroll object, gravFolha performs the insert and
                    // receives tblComEvt and inserEvt by reference; otherwise the object's own
                    // inserir is used.
                    bool primVezRes = false;
                    if (resFolha != null)
                        if ( resFolha.ObjFolha != null)
                            primVezRes = true;
                    if (primVezRes)
                        resFolha.ObjFolha.gravFolha(this, ref tblComEvt, ref inserEvt);
                    else
                        inserEvt = inserir();
                    if (inserEvt && (tblComEvt != null))
                    {
                        DataRow eventFol = tblComEvt.NewRow();
                        // para correção de base de dados antigas
                        if (linEvtObj["EXTRA_TIPEV"].ToString().Equals(""))
                            linEvtObj["EXTRA_TIPEV"]="0"; 
                        if (linEvtObj["NATUR_ESOCI"].ToString().Equals(""))
                            linEvtObj["NATUR_ESOCI"]="0";
                        // Copies every type column except CHAVE as text into the new row, so
                        // tblComEvt must already have columns with those names.
                        for (int ii = 0; ii < dsRes.Tables[0].Columns.Count; ii++)
                            if (!dsRes.Tables[0].Columns[ii].ToString().Equals("CHAVE"))
                                eventFol[dsRes.Tables[0].Columns[ii].ToString()] = linEvtObj[dsRes.Tables[0].Columns[ii].ToString()].ToString();
                        eventFol["CODIG_VINCU"] = vincul.CodVincul.Value.ToString();
                        eventFol["CODIG_EVENT"] = evto.Chave;
                        eventFol["QUANT_EVENT"] = evto.Qtde;
                        eventFol["VALOR_EVENT"] = evto.Valor;
                        // Summary items also record the summary key, type and complementary info;
                        // fixed events are marked active.
                        if (this.GetType().ToString().Equals("Folha.ItemFolha"))
                        {
                            eventFol["CODIG_RESUM"] = ((ItemFolha)this).ChavResumo.Value.ToString();
                            eventFol["TIPO_EVENT"] = this.Tipo.Value.ToString();
                            eventFol["INFOR_EVENT"] = ((ItemFolha)this).InfCompl.Value.ToString();
                        }
                        else if (this.GetType().ToString().Equals("Folha.EventFixo"))
                            eventFol["ATIVO_EVENT"] = "1";
                        tblComEvt.Rows.Add(eventFol);
                    }
                }
            }
            else // Mensagem somente se for o Banco de Dados
            {
                // When no type row matched, the RPM event name for codChavBusca is looked up to
                // build an error message; for direct inclusion that key is 999.
                RPMEvento rpmCons = new RPMEvento();
                rpmCons.Chave.Value = codChavBusca.ToString();
                rpmCons.setVlrObjChave();
                string msgErro = "Erro envolvendo a matrícula: ";
                if (vincul != null)    
                    msgErro += vincul.CodVincul.Value.ToString();
                msgErro +=  ". Evento Vinculado: (" + codChavBusca + " - " + rpmCons.Nome.Value.ToString() + "), não cadastrado. Verifique...";
                Funcao.msgErroSimpl(msgErro);
                rpmCons = null;
            }
            dsRes.Dispose();
            dsRes = null;
        }
        /// <summary>
        /// Inclui um evento com as regras do evento pai..o campo formu_tipev da tabela tipo_evento será desconsiderado 
        /// e entrará a formFormVinc da tabela RPM_EVENTO
        /// </summary>
        public void incEvento(DataTable tbl, double qtde, int evtVinc)
        {
            // Linked-type inclusion: evtVinc is matched against EVVIN_TIPEV.
            auxIncEvt(tbl, qtde, evtVinc, true);
       }
        /// <summary>
        /// Inclui um evento com as regras de outro evento (não usa tabela RPM_EVENTO)
        /// Usado nos Eventos Direfentes
        /// </summary>
        public void incEventoDir(DataTable tbl, double qtde, int codEvto)
        {
            // Direct inclusion: codEvto is matched against CODIG_TIPEV.
            auxIncEvt(tbl, qtde, codEvto, false);
        }

        /// <summary>
        /// indica para um evento se o contrato do vinculo EhVincPrinc é 2.
        /// Quando EhVincPrinc é 2 o 2 vinculo especial sendo professor ou ACS 
        /// </summary>
        /// <returns></returns>
        public static bool tem2Vinc(ServiVincul sv)
        {
             // Returns true when the servant's key is listed in the form's memory block for link
             // variables; the answer is cached on sv as "TEM2VINCU" ("1" true, "2" false) so later
             // calls skip the lookup.
             bool primVezSV = false;
             string vlSV = sv.getVlrVar("TEM2VINCU");
             if (vlSV == null)
             {
                int tamMem = 0;
                String strMemVetEvt = infoBD.frmPrin.getXMLMemor(Folha.getTitMemSVVarVinc(), ref tamMem);
 	            // A negative size or an empty memory string leaves the result false, and "2" is
 	            // cached.
 	            if ((tamMem >= 0) && !strMemVetEvt.Equals(""))
                {
                    DataSet dsConsMemor = Funcoes.getDsXML(strMemVetEvt);
                    DataRow linRef = utils.getLinhaTBL(dsConsMemor.Tables[0], "CODIG_SERVI", sv.ChavServi.Value.ToString());
                    if (linRef != null)
                    {
                        primVezSV = true;
                        linRef = null;
                    }
                    dsConsMemor.Dispose();
                }
                if (primVezSV)
                    sv.setVlrVar("TEM2VINCU", "1");
                else
                    sv.setVlrVar("TEM2VINCU", "2");
            }
            else
                if (vlSV.Equals("1"))
                    primVezSV = true;

            return primVezSV;
        }

        public string getVarMultCNPJ()
        {
            // Returns "1" when the servant's active links belong to management units with
            // different CNPJs, otherwise "2"; the result and the reference CNPJ are cached on the
            // link.
            string multiCNPJ = vincul.getVlrVar("MULTI_CNPJ"); 
            // Atualiza as variaveis de multiCNPJ e CNPJ do principal de de acordo com:
            // Configuração (separa multiplos CNPJ) e cnpj da UG dos vinculos ativos
            if (multiCNPJ == null)
            {
                String CNPJPrinc = "";
                multiCNPJ = "2";
                // With the SEPINSS_CNPJ setting other than "1" nothing is cached and "2" is
                // returned on every call.
                if (utils.getCfgExtra("SEPINSS_CNPJ", -1, "1").Equals("1")) //Configuração
                {
                    // For one specific principal CNPJ the query is skipped and "2" with an empty
                    // CNPJ is cached.
                    if (!"22980999000115".Equals(Empresa.CnpjPrinc))// para o cnpj do CNPJ não importa
                    {
                        // Lists each active link (SITUA_SERVI '1') of the same servant with the
                        // CNPJ of its unit's management unit.
                        string sqlCNPJUG = "select CODIG_VINCU, UG.CNPJ_UNGES from SERVI_VINCU SV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES where SV.CODIG_SERVI = " + Funcoes.StrToInt(vincul.ChavServi.Value.ToString()).ToString() + " and SV.SITUA_SERVI = '1'";
                        DataSet dsSecr = infoBD.ObjConexao.getDataSet(sqlCNPJUG, ref infoBD.Conn);
                        // se tiver mais de 1 então somente será feito anlise se cnpj do todos mVvinc ativos.
                        // se tem apenas um então nenhum cnpj é setado.
                        if (dsSecr.Tables[0].Rows.Count > 1)
                        {
                            // The reference CNPJ is the digits of this link's unit CNPJ, or the
                            // company's principal CNPJ when blank; with one or no active link it
                            // stays empty and the result stays "2".
                            DataRow linRef = utils.getLinhaTBL(dsSecr.Tables[0], "CODIG_VINCU", vincul.CodVincul.Value.ToString());
                            if (linRef != null)
                                CNPJPrinc = Funcao.soNumero(linRef["CNPJ_UNGES"].ToString());
                            if (CNPJPrinc.Equals(""))
                                CNPJPrinc = Empresa.CnpjPrinc;
                            // Each row is normalised the same way and compared; e.g. this link at
                            // unit CNPJ A and another with a blank CNPJ, read as principal P, give
                            // "1" when A differs from P, stopping at the first difference.
                            foreach (DataRow lin in dsSecr.Tables[0].Rows)
                            {
                                if (Funcao.soNumero(lin["CNPJ_UNGES"].ToString()).Equals(""))
                                    lin["CNPJ_UNGES"] = Empresa.CnpjPrinc;
                                else
                                    lin["CNPJ_UNGES"] = Funcao.soNumero(lin["CNPJ_UNGES"].ToString());                            
                                if (!CNPJPrinc.Equals(lin["CNPJ_UNGES"].ToString()))
                                {
                                    multiCNPJ = "1";
                                    break;
                                }
                            }
                            linRef = null;
                        }
                        dsSecr.Dispose();
                        dsSecr = null;
                    }
                    // Both variables are stored even for the skipped-CNPJ case, so later calls
                    // return the cached value.
                    vincul.setVlrVar("MULTI_CNPJ", multiCNPJ);
                    vincul.setVlrVar("CNPJ_VINCU", CNPJPrinc);
                }
            }
            return multiCNPJ;
        }

        /// <summary>
        /// Keeps the INSS/IRRF-related events in step with the link: for each linked type it
        /// recalculates an existing row, deletes it when it no longer applies, or includes it when
        /// required.
        /// </summary>
        private void atImpFeder()
        {  // Atualizar INSS Patronal para todos vinculos que não for o principal
            string multiCNPJ = getVarMultCNPJ(); 
            DataRow[] linRefEvt;
            // vinc77PrvEh1 starts as the link's principal flag and is forced to "1" when the
            // payroll's IPM_VINCU variable is "1"; only the type-9 rule reads it.
            string vinc77PrvEh1 = vincul.EhVincPrinc.Value.ToString();
            string reduzInss = "2";
            if (resFolha != null)
                if (resFolha.ObjFolha != null)
                    if (!resFolha.ObjFolha.Tipo.Value.ToString().Equals("5"))
                    {
                        // The reducer flag is cached on the main form as TEM_REDUTOR and is "1"
                        // when some event type links to 79; without a payroll object, or for
                        // payroll type "5", it stays "2".
                        reduzInss = infoBD.frmPrin.getVlrVar("TEM_REDUTOR");
                        if (reduzInss == null)
                        {
                            if (TipoEvento.getEvByEvVinc(79) > 0)
                                reduzInss = "1";
                            else
                                reduzInss = "2";
                            infoBD.frmPrin.setVlrVar("TEM_REDUTOR", reduzInss);
                        }
                        String ipmVinc = resFolha.ObjFolha.getVlrVar("IPM_VINCU");
                        if (ipmVinc != null)
                            if (ipmVinc.Equals("1"))
                                vinc77PrvEh1 = "1";
                    }
            if (reduzInss.Equals("1"))
            {
                // Type 79 is always calculated with quantity 1.
                linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '79'");
                if (linRefEvt.Length != 0)
                    this.altVlr_Ref(tblComEvt, linRefEvt[0], 1, true);
                else
                    this.incEvento(tblComEvt, 1, 79);
            }
            // Type 8 is required across multiple CNPJs; with a single CNPJ an existing row is
            // removed for a secondary link ("2") and a new one is added only for TipPrevid "1" on
            // a non-secondary link.
            linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '8'");
            if (multiCNPJ.Equals("1"))
            {
                if (linRefEvt.Length != 0)
                    this.altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
                else
                    this.incEvento(tblComEvt, 0, 8);
            }
            else
            {
                if (linRefEvt.Length != 0)
                {
                    if (this.vincul.EhVincPrinc.Value.ToString().Equals("2"))
                        this.excluiEvt(tblComEvt, Funcoes.StrToInt(linRefEvt[0]["CODIG_EVENT"].ToString()));
                    else
                        this.altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
                }
                else
                    if (this.vincul.TipPrevid.Value.ToString().Equals("1") && !this.vincul.EhVincPrinc.Value.ToString().Equals("2"))
                        this.incEvento(tblComEvt, 0, 8);
            }
            // TpFolha is a char, so its text is compared with "5"; types 27 and 50 are handled
            // only for that payroll type.
            if (this.TpFolha.ToString().Equals("5"))
            {
                //---- desconta a guia de servidor e não PIS.
                linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '27'");
                // Type 27 is recalculated when present but included only for TipPrevid "1"; type
                // 50 is included unconditionally.
                if (linRefEvt.Length != 0)
                    altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
                else if (vincul.TipPrevid.Value.ToString().Equals("1"))
                    incEvento(tblComEvt, 0, 27);
                // INSS DEMAIS SEM BENEFICIO.
                linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '50'");
                if (linRefEvt.Length != 0)
                    altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
                else
                    incEvento(tblComEvt, 0, 50);
                //----
            }

            //------
            // DECIMO TERCEIRO PERMITIDO SE EhVincPrinc for <> de '2'
            linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '9'");
            // Type 9 is dropped when vinc77PrvEh1 is "2" and added only for TipPrevid "2" on a
            // non-secondary link.
            if (linRefEvt.Length != 0)
            {
                if (vinc77PrvEh1.Equals("2"))
                    excluiEvt(tblComEvt, Funcoes.StrToInt(linRefEvt[0]["CODIG_EVENT"].ToString()));
                else
                    altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
            }
            else
                if (vincul.TipPrevid.Value.ToString().Equals("2") && !vinc77PrvEh1.Equals("2"))
                    incEvento(tblComEvt, 0, 9);
            //--- INSS DO DECIMO Vinculo com prev e INSS o calculo é a parte; vinculo c/ prev =1 e INSS = 2 desconto da grora partilha 
            double qtdINSS = 0;
            // A stored quantity of 999 on type 10 is passed back so the marker survives
            // recalculation; otherwise quantity 0 is used.
            linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '10'");
            if (linRefEvt.Length != 0)
                if ( Funcoes.StrToCurrDef(linRefEvt[0]["QUANT_EVENT"].ToString(),0) == 999)
                  qtdINSS = 999;
            // Type 10 follows the same multiple-CNPJ rule as type 8, without the TipPrevid
            // condition on inclusion.
            if (multiCNPJ.Equals("1"))
            {
                if (linRefEvt.Length != 0)
                    altVlr_Ref(tblComEvt, linRefEvt[0], qtdINSS, true);
                else
                    incEvento(tblComEvt, qtdINSS, 10);
            }
            else
            {
                if (linRefEvt.Length != 0)
                {
                    if (vincul.EhVincPrinc.Value.ToString().Equals("2"))
                        excluiEvt(tblComEvt, Funcoes.StrToInt(linRefEvt[0]["CODIG_EVENT"].ToString()));
                    else
                        altVlr_Ref(tblComEvt, linRefEvt[0], qtdINSS, true);
                }
                else
                    if (!vincul.EhVincPrinc.Value.ToString().Equals("2"))
                        incEvento(tblComEvt, qtdINSS, 10);
            }

            //------
            linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '7'");
            // Permitido somente com prev = 1 e EhVincPrinc <> 2, nos tipos de folha aceitos
            String aceitFolha = "|1|";
            // Para este CNPJ a folha tipo 5 não é aceita.
            if (!"22980999000115".Equals(Empresa.CnpjPrinc))
                aceitFolha += "5|";
            // Type 7 is required for TipPrevid "1", non-secondary link, SalFamAut "1" and an
            // accepted payroll type; accepted types are "|1|5|", or "|1|" for one specific
            // principal CNPJ, and the pipes keep codes from matching inside others.
            bool eventoRequerido = (vincul.TipPrevid.Value.ToString().Equals("1") && !this.vincul.EhVincPrinc.Value.ToString().Equals("2") && vincul.SalFamAut.Value.ToString().Equals("1") && aceitFolha.Contains("|" + this.tpFolha.ToString() + "|"));
            if (linRefEvt.Length != 0)
            {
                if (eventoRequerido)
                    altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
                else
                    excluiEvt(tblComEvt, Funcoes.StrToInt(linRefEvt[0]["CODIG_EVENT"].ToString()));
            }
            else
                if (eventoRequerido)
                    incEvento(tblComEvt, 0, 7);
            //------
            // INSS SOBRE DECIMO OU FOLHA SUPLEMENTAR APENAS SE Vincul.prev.= 2 e EhVincPrinc <>2
             eventoRequerido = (vincul.TipPrevid.Value.ToString().Equals("2") && !this.vincul.EhVincPrinc.Value.ToString().Equals("2") && vincul.SalFamAut.Value.ToString().Equals("1") && this.tpFolha.ToString().Equals("1"));
             // Type 15 uses the same pattern but requires TipPrevid "2" and payroll type '1'.
             linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '15'");
            if (linRefEvt.Length != 0)
            {
                if (eventoRequerido)
                    altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
                else
                    excluiEvt(tblComEvt, Funcoes.StrToInt(linRefEvt[0]["CODIG_EVENT"].ToString()));
            }
            else
                if (eventoRequerido)
                    incEvento(tblComEvt, 0, 15);
            //------
        }

        /// <summary>
        /// Reads EVENT_CONFIG and, per event code, decides whether the link's function, position,
        /// department, section or sector enable a formula override (EventConfigs) or block the
        /// event (evtCfgBloq); with ajustEvFixo it also inserts missing fixed events.
        /// </summary>
        public void setAuxEventConf(bool ajustEvFixo)
        {
            // Both outputs are reset on every call, so stale overrides or blocks never survive.
            this.EventConfigs = null;
            this.evtCfgBloq = "|";
            string sql = "select * from EVENT_CONFIG";
            DataSet dsBlq = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // busca os eventos fixos do vinculo.
            sql = "select CODIG_EVENT from EVEN_FIXO where CODIG_VINCU = '" + vincul.CodVincul.Value.ToString().Replace("'", "''") + "'";
            DataSet dsBdEvtF;
            // The link's fixed events come from memory when the FOL_GERAL_MEM form variable is
            // set, otherwise from the database.
            if (infoBD.frmPrin.getVlrVar("FOL_GERAL_MEM") != null)
                dsBdEvtF = utils.getDsBdOuMemor(this.vincul.CodVincul.Value.ToString(), this.vincul.CodVincul.Value.ToString(), "EVEN_FIXO", sql, this.ExecBco);
            else
                dsBdEvtF = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            //---------------
            DataRow linLocal;
            string col, campTabel;
            int posItem = 0;
            ArrayList eventsAux = new ArrayList();
            ArrayList eventsAux1 = new ArrayList();
            auxEventConf msgEvtConfs;
            EventFixo evFixo = null;
            bool ehAdForVinc = false;
            bool addFix = false, bloqDemais = false, bloqEvt = false, atinstAdic = false;
            string strTemp = "|";
            DataRow[] filtro;
            // Distinct event codes in order of first appearance, de-duplicated with a
            // pipe-delimited string.
            foreach (DataRow lin in dsBlq.Tables[0].Rows)
                if (strTemp.IndexOf("|" + lin["CODIG_EVENT"].ToString() + "|") < 0)
                {
                    strTemp += lin["CODIG_EVENT"].ToString() + "|";
                    eventsAux1.Add(lin["CODIG_EVENT"].ToString());
                }
            for (int ii = 0; ii < eventsAux1.Count; ii++)
            {
                int chEv = Funcoes.StrToInt(eventsAux1[ii].ToString());
                filtro = dsBlq.Tables[0].Select("CODIG_EVENT = " + chEv);
                strTemp = "|";
                int qtEvSobr = 0;
                bloqEvt = false;
                atinstAdic = false;
                foreach (DataRow lin in filtro)
                {
                    // BLOQU_DEMAI "2" means no blocking: the count is set to 1 and scanning stops;
                    // "1" blocks non-matching links, "3" blocks matching links and captures no
                    // formula.
                    bloqDemais = (!lin["BLOQU_DEMAI"].ToString().Equals("2"));
                    if (bloqDemais)
                    {
                        bloqEvt = (lin["BLOQU_DEMAI"].ToString().Equals("1"));
                        atinstAdic= (lin["BLOQU_DEMAI"].ToString().Equals("3"));
                    }
                    addFix = (!lin["ADICI_FIXO"].ToString().Equals("2"));
                    if (!bloqDemais)
                    {
                        qtEvSobr = 1;
                        break;
                    }
                    // Otherwise qtEvSobr counts the distinct CAMPO_TABEL columns of the code, i.e.
                    // how many criteria must all match.
                    if (strTemp.IndexOf("|" + lin["CAMPO_TABEL"].ToString() + "|") < 0)
                    {
                        strTemp += lin["CAMPO_TABEL"] + "|";
                        qtEvSobr++;
                    }
                }
                // ehAdForVinc tells whether the code is already a fixed event of this link.
                if(ajustEvFixo && addFix)
                {
                    linLocal = utils.getLinhaTBL(dsBdEvtF.Tables[0], "CODIG_EVENT", chEv.ToString());
                    ehAdForVinc = (linLocal != null);
                }
                // In mode "3" a single matching criterion is enough.
                if (atinstAdic)
                    qtEvSobr = 1; // garante que fórmula ajustada seja sempre detectada
                // REGIS_CPTBL is a byte field decoded with the default encoding into entries
                // "|value<F>formula</F>"; the link's value for the row's CAMPO_TABEL is searched
                // and each hit lowers the count.
                foreach (DataRow lin in filtro)
                {
                    col = System.Text.Encoding.Default.GetString((byte[])lin["REGIS_CPTBL"]);
                    if (lin["CAMPO_TABEL"].ToString().Equals("FUNCA_SERVI"))
                        posItem = col.IndexOf("|" + vincul.Funcao.Value.ToString() + "<F>");
                    else if (lin["CAMPO_TABEL"].ToString().Equals("CODIG_CARGO"))
                        posItem = col.IndexOf("|" + vincul.Cargo.Value.ToString() + "<F>");
                    else if (lin["CAMPO_TABEL"].ToString().Equals("CODIG_EMPRE"))
                        posItem = col.IndexOf("|" + vincul.Secretaria.Value.ToString() + "<F>");
                    else if (lin["CAMPO_TABEL"].ToString().Equals("SECAO_SERVI"))
                        posItem = col.IndexOf("|" + vincul.Secao.Value.ToString() + "<F>");
                    else if (lin["CAMPO_TABEL"].ToString().Equals("CODIG_SETOR"))
                        posItem = col.IndexOf("|" + vincul.Setor.Value.ToString() + "<F>");

                    if ( posItem >= 0)
                        qtEvSobr--;

                    // When every criterion matched, the formula after the matched entry is
                    // extracted; e.g. "|12<F>BASE*2</F>|15<F></F>" with function 12 yields
                    // "BASE*2", while a blank formula adds nothing.
                    if (qtEvSobr == 0)
                    {
                        if (!atinstAdic)
                        {
                            campTabel = col.Substring(posItem);
                            campTabel = campTabel.Remove(campTabel.IndexOf("</F>"));
                            campTabel = campTabel.Substring(campTabel.IndexOf("<F>") + 3);
                            if (!campTabel.Trim().Equals(""))
                            {
                                msgEvtConfs = new auxEventConf();
                                msgEvtConfs.ChavEvto = Funcoes.StrToInt(lin["CODIG_EVENT"].ToString());
                                msgEvtConfs.FormEvConf = campTabel;
                                eventsAux.Add(msgEvtConfs);
                            }
                         }
                        break;
                    }
                }
                // Blocked when mode "1" did not match all criteria or mode "3" did match; the code
                // is appended to evtCfgBloq.
                if (((qtEvSobr > 0 && bloqEvt) || (qtEvSobr == 0 && atinstAdic )) && bloqDemais)
                {
                    if (!Funcao.chavNula(evFixo))
                        if (ehAdForVinc && ajustEvFixo)
                            evFixo.excluir();
                    this.evtCfgBloq += chEv.ToString() + "|";
                }
                else
                    if (!ehAdForVinc && ajustEvFixo && addFix)
                    {
                        // Otherwise, when adjusting and the row allows fixed addition, a missing
                        // fixed event is inserted active with normal-payroll addition.
                        evFixo = new EventFixo();
                        evFixo.Matricula.Value = vincul.CodVincul.Value.ToString();
                        evFixo.CodEvent.Value = chEv.ToString();
                        evFixo.AddNorm.Value = "1";
                        evFixo.Ativo.Value = "1";
                        evFixo.inserir();
                    }
                evFixo = null;
            }
            // EventConfigs is only allocated when at least one formula was captured.
            if (eventsAux.Count > 0)
            {
                this.EventConfigs = new auxEventConf[eventsAux.Count];
                eventsAux.CopyTo(this.EventConfigs);
            }
            dsBlq.Dispose();
            dsBlq = null;
            eventsAux1.Clear();
            eventsAux1 = null;
            eventsAux.Clear();
            msgEvtConfs = null;
            filtro = null;
            dsBdEvtF.Dispose();

        }
        /// <summary>
        /// Recalculation path that reruns altVlr_Ref over every row; Atualiza routes to AtualVers2
        /// instead.
        /// </summary>
        private void AtualVers1(bool atImpFed, bool primVez)
        {
            if (!this.atAut)
                return;
            this.FContAtt++;
            setAuxEventConf(false);
            double baseINSSRef = 0, baseIRRFRef = 0;
            int qtdDepRef = 0;
            if (resFolha != null)
            {
                double.TryParse(resFolha.BaseINSS.Value.ToString(), out baseINSSRef);
                double.TryParse(resFolha.BaseIRRF.Value.ToString(), out baseIRRFRef);
                qtdDepRef = Funcoes.StrToInt(resFolha.QtdDepIRRF.Value.ToString());
            }

            tblComEvt.AcceptChanges();
            double qtdEvAtual; // variavel auxiliar
            bool atualizou = false;
            // Audit user is set to 0 during recalculation and restored in finally, whatever
            // happens inside.
            int bkp = infoBD.ObjConexao.UsuarLog;
            infoBD.ObjConexao.UsuarLog = 0;
            try
            {
                foreach(DataRow linTabel in tblComEvt.Rows)
                {
                    // Types 6, 8, 9 and 10 are skipped here because atImpFeder and the type-6
                    // block handle them; zero results are kept, and a type-47 row marks atualizou.
                    if (!linTabel["EVVIN_TIPEV"].ToString().Equals("6") && !linTabel["EVVIN_TIPEV"].ToString().Equals("8") && !linTabel["EVVIN_TIPEV"].ToString().Equals("9") && !linTabel["EVVIN_TIPEV"].ToString().Equals("10"))
                    {
                        double.TryParse(linTabel["QUANT_EVENT"].ToString(), out qtdEvAtual);
                            this.altVlr_Ref(tblComEvt, linTabel, qtdEvAtual, false);
                        if (linTabel["EVVIN_TIPEV"].ToString().Equals("47"))
                            atualizou = true;
                    }
                }
                tblComEvt.AcceptChanges();
                if (atImpFed)
                    atImpFeder();
                //Percentual Sindicancia deve ser o último a ser calculado para que a quantidade referenciada seja atualizada em folhas complementares.
                DataRow[] linArqEvt = tblComEvt.Select("EVVIN_TIPEV = '6'");
                if (linArqEvt.Length != 0)
                {
                    foreach (DataRow lin in linArqEvt)
                        this.altVlr_Ref(tblComEvt, lin, 0, false);
                    atImpFeder();
                }
                // impede a criação do evento o salario base parcial em folhas que só remanecente são incluidos os eventos familia ou 6 horas
                //Excluir o eventos familia  7 e 15.
                double vlrFamilia = 0, vlrSalFam = 0;
                int codTipFamil = 0, codTipSalFam = 0;
                tblComEvt.AcceptChanges();
                // Collects the type-28 and type-24 values and the last zero-valued type 7 or 15
                // row.
                foreach(DataRow linVal in tblComEvt.Rows)
                {
                    double.TryParse(linVal["VALOR_EVENT"].ToString(), out qtdEvAtual);
                    if (linVal["EVVIN_TIPEV"].ToString().Equals("24") || linVal["EVVIN_TIPEV"].ToString().Equals("28"))
                    {
                        if (linVal["EVVIN_TIPEV"].ToString().Equals("28"))
                        {
                            vlrSalFam = qtdEvAtual;
                            codTipSalFam = Funcoes.StrToInt(linVal["CODIG_TIPEV"].ToString());
                        }
                        else
                            vlrFamilia = qtdEvAtual;
                    }
                    else if (linVal["EVVIN_TIPEV"].ToString().Equals("7") || linVal["EVVIN_TIPEV"].ToString().Equals("15"))
                        if (qtdEvAtual == 0)
                            codTipFamil = Funcoes.StrToInt(linVal["CODIG_TIPEV"].ToString());
                }
                // When type 28 exceeds type 24, the type-28 record is rewritten with the type-24
                // value and type "D" through the shared cursor, whose event key is restored
                // afterwards; e.g. 120 versus 80 stores 80.
                if (vlrSalFam > vlrFamilia && codTipSalFam > 0)
                {
                    int chavBkp = Funcoes.StrToInt(codEvent.Value.ToString());
                    qtdEvAtual = Funcoes.StrToCurr(valor.Value.ToString());
                    codEvent.Value = codTipSalFam;
                    codEvent.OldValue = codTipSalFam;
                    tipo.Value = "D"; // Antinuidade e Familia abaixo do legal abate IRRF
                    tipo.OldValue = "D";
                    valor.Value = vlrFamilia;
                    int bkp10 = infoBD.ObjConexao.UsuarLog;
                    base.ExecBco.UsuarLog = 0;
                    base.alterar();
                    base.ExecBco.UsuarLog = bkp10;
                    if (this.GetType().ToString().Equals("Folha.ItemFolha"))
                    {
                        DataRow linRef = tblComEvt.Select("CODIG_RESUM = '" + ((ItemFolha)this).ChavResumo.Value.ToString() + "' and CODIG_EVENT = '" + codTipSalFam.ToString() + "'")[0];
                        linRef["VALOR_EVENT"] = vlrFamilia;
                    }
                    codEvent.Value = chavBkp;
                    codEvent.OldValue = chavBkp;
                }
                // A zero-valued type 7 or 15 row found above is deleted.
                if (codTipFamil > 0)
                    this.excluiEvt(tblComEvt, codTipFamil);
                tblComEvt.AcceptChanges();
                if (atualizou && primVez)
                    this.Atualiza(atImpFed, false);
                // Further passes run while FContAtt has not passed Empresa.QtdRecEvt.
                while (FContAtt <= Empresa.QtdRecEvt)
                    this.Atualiza(false, false);
                
             }
            finally
             {
                // alterar base INSS e BaseIRRF se for preciso
                if (this.resFolha != null)
                {
                    // The summary is rewritten only when the INSS or IRRF base, rounded to 2
                    // decimals, or the dependent count changed; e.g. 1234.564 against 1234.56
                    // counts as equal.
                    bool atRes = false;
                    double auxIrrfInss = 0;
                    double.TryParse(resFolha.BaseINSS.Value.ToString(), out auxIrrfInss);
                    if (!Math.Round(auxIrrfInss, 2).Equals(Math.Round(baseINSSRef, 2)))
                        atRes = true;
                    auxIrrfInss = 0;
                    double.TryParse(resFolha.BaseIRRF.Value.ToString(), out auxIrrfInss);
                    if (!Math.Round(auxIrrfInss, 2).Equals(Math.Round(baseIRRFRef, 2)))
                        atRes = true;
                    if (!(Funcoes.StrToInt(resFolha.QtdDepIRRF.Value.ToString()) == qtdDepRef))
                        atRes = true;

                    if (atRes)
                        resFolha.alterar();
                }
                infoBD.ObjConexao.UsuarLog = bkp;
            }
        }

        /// <summary>
        /// One recalculation pass over tblComEvt; with alteraBD false results only go into the
        /// table, so repeated passes converge before the final pass persists them; codBenINSSAux
        /// returns the key of a type-26 event when relevant.
        /// </summary>
        private void attTempor(bool alteraBD, bool primVez, ref int codBenINSSAux)
        {
            Evento vEvt;
            bool temSobrepos = false;
            codBenINSSAux = 0;
            string conf;
            // SB_PARCIAL is cached on the link: "1" when any row has linked type 1 or 2, otherwise
            // "2".
            string parSbCache = vincul.getVlrVar("SB_PARCIAL");
            if (parSbCache == null)
            {
                // verificar se exite evento de remanesente.
               parSbCache = "2";
               foreach (DataRow linTab in this.tblComEvt.Rows)
                   if (linTab["EVVIN_TIPEV"].ToString().Equals("1") || linTab["EVVIN_TIPEV"].ToString().Equals("2"))
                   {
                       parSbCache = "1";
                       break;
                   }
               vincul.setVlrVar("SB_PARCIAL", parSbCache);
            }
            // Summary items need INFOR_EVENT for formula overrides, so the column is added when
            // missing.
            bool ehItemFol = this.GetType().ToString().Equals("Folha.ItemFolha");
            if (ehItemFol)
                if (!Funcoes.columExist(this.tblComEvt, "INFOR_EVENT"))
                    this.tblComEvt.Columns.Add("INFOR_EVENT");
            foreach (DataRow linTabel in tblComEvt.Rows)
            {
                // A quantity of 999 rewrites the row's linked type to 999 in memory, so it matches
                // none of the type-specific rules below.
                if (Funcoes.StrToCurr(linTabel["QUANT_EVENT"].ToString()) == 999) // Eventos Qtdde zerado são remunerados pela qtdd salario (considera 1) Se Qtdd = 0 indica proporcional revisado
                    linTabel["EVVIN_TIPEV"] = "999"; // para ser ignorado no swith case 
                // Types 6, 7, 8, 9, 10 and 15 are left to atImpFeder and the type-6 block.
                if (!linTabel["EVVIN_TIPEV"].ToString().Equals("6") &&
                     !linTabel["EVVIN_TIPEV"].ToString().Equals("7") &&
                     !linTabel["EVVIN_TIPEV"].ToString().Equals("8") &&
                     !linTabel["EVVIN_TIPEV"].ToString().Equals("9") &&
                     !linTabel["EVVIN_TIPEV"].ToString().Equals("10") &&
                     !linTabel["EVVIN_TIPEV"].ToString().Equals("15"))
                {
                    temSobrepos = false;
                    // temSobrepos becomes the delete-on-zero flag: true unless the type is 1, 33,
                    // 34 or a leave event; type 1 is still deletable when SetVinc is not "9" and
                    // the principal CNPJ is not one of two specific ones.
                    if (alteraBD)
                        if (!(linTabel["EVVIN_TIPEV"].ToString().ToString().Equals("1") || linTabel["EVVIN_TIPEV"].ToString().ToString().Equals("33") || 
                              linTabel["EVVIN_TIPEV"].ToString().ToString().Equals("34") || 
                              frmAfastamento.ehEvtAfast(Funcoes.StrToInt(linTabel["CODIG_TIPEV"].ToString()), Funcoes.StrToInt(linTabel["EVVIN_TIPEV"].ToString()))   ) ||
                            (linTabel["EVVIN_TIPEV"].ToString().ToString().Equals("1") && !vincul.SetVinc.Value.ToString().Equals("9") && !"22980999000115".Equals(Empresa.CnpjPrinc) && !"01613321000124".Equals(Empresa.CnpjPrinc)))
                            temSobrepos = true;
                    // The shared cursor is loaded from the row before the Evento is built with
                    // this object.
                    this.CodEvent.Value = linTabel["CODIG_TIPEV"].ToString();
                    this.Tipo.Value = linTabel["TIPO_TIPEV"].ToString();
                    this.Valor.Value = linTabel["VALOR_EVENT"].ToString();
                    this.Qtde.Value = linTabel["QUANT_EVENT"].ToString();
                    if (ehItemFol)
                        ((ItemFolha)this).InfCompl.Value = linTabel["INFOR_EVENT"].ToString(); 
                    // An empty VALOR_ANTER means the row was never snapshotted, so the current
                    // pair becomes the baseline altVlr_Simpl compares with.
                    if (linTabel["VALOR_ANTER"].ToString().Trim().Equals(""))
                    {
                        linTabel["QUANT_ANTER"] = linTabel["QUANT_EVENT"].ToString();
                        linTabel["VALOR_ANTER"] = linTabel["VALOR_EVENT"].ToString();
                    }
                    vEvt = new Evento(this.Compet, Funcoes.StrToInt(linTabel["EVVIN_TIPEV"].ToString()), this, null);
                    vEvt.EhAttTempor = true;
                    vEvt.Chave = Funcoes.StrToInt(linTabel["CODIG_TIPEV"].ToString());
                    vEvt.AtBasImpFed = false;
                    vEvt.FormEvto = linTabel["FORMU_TIPEV"].ToString();
                    vEvt.FormEvtVinc = linTabel["FORMU_RPMEV"].ToString();
                    double vTemp = 0;
                    double.TryParse(linTabel["QUANT_EVENT"].ToString(), out vTemp);
                    vEvt.Qtde = vTemp;
                    // Only the first pass stores the computed formula and the partial-base flag;
                    // later passes restore EhSbParcial from SABAS_PARCI.
                    if (primVez) // cálculo da proporcionalidade temporária, que não é a definitiva
                    {
                        linTabel["FORMU_TEMPO"] = vEvt.getFormu();
                        if (vEvt.EhSbParcial)
                            linTabel["SABAS_PARCI"] = "1";
                        else
                            linTabel["SABAS_PARCI"] = "2";
                    }
                    else 
                        if (linTabel["SABAS_PARCI"].ToString().Equals("1"))//em cálculos repetidos.
                            vEvt.EhSbParcial = true;
                    // Max and min quantities are cached per event type on the link as text on
                    // first sight and reused on later passes.
                    conf= vincul.getVlrVar("QTDMX_EVT_" + linTabel["CODIG_TIPEV"].ToString());
                    if (conf ==  null)
                        vincul.setVlrVar("QTDMX_EVT_" + linTabel["CODIG_TIPEV"].ToString(), vEvt.QtdMax.ToString());
                    else
                        vEvt.QtdMax= Funcoes.StrToCurr(conf);
                    conf = vincul.getVlrVar("QTDMIN_EVT_" + linTabel["CODIG_TIPEV"].ToString());
                    if (conf == null)
                        vincul.setVlrVar("QTDMIN_EVT_" + linTabel["CODIG_TIPEV"].ToString(), vEvt.QtdMin.ToString());
                    else
                        vEvt.QtdMin = Funcoes.StrToCurr(conf);
                    
                    // The working formula comes from FORMU_TEMPO; type 61 with no stored formula
                    // and a partial base falls back to a fixed formula.
                    formTemp = linTabel["FORMU_TEMPO"].ToString();
                    if (linTabel["EVVIN_TIPEV"].ToString().Equals("61") && formTemp.Equals("") && vEvt.EhSbParcial)
                            formTemp = "(EVT1/REFEVT1)*QTD30-REFSB";
                    // A non-blank complementary text on a summary item overrides the formula and
                    // is saved back into FORMU_TEMPO.
                    if (ehItemFol)
                        if (!((ItemFolha)this).InfCompl.Value.ToString().Equals("")) //sobreposição de formula para complementares
                        {
                            formTemp = ((ItemFolha)this).InfCompl.Value.ToString();
                            linTabel["FORMU_TEMPO"] = formTemp;
                        }
                    // Bases are loaded from the whole table before calculating, so each pass sees
                    // values written by the previous one.
                    vEvt.addBASE(this.tblComEvt, this, false);
                    vEvt.Calcular();
                    // Results go into the row so the next pass and later code read them, while
                    // persistence happens only with alteraBD.
                    linTabel["QUANT_EVENT"] = vEvt.Qtde.ToString();
                    linTabel["VALOR_EVENT"] = vEvt.Valor.ToString();                
                    if (alteraBD)
                       altVlr_Simpl(linTabel, vEvt, temSobrepos);
                    // A type-26 event reports its key only when the link has no type 1 or 2 rows;
                    // if several exist, the last one wins.
                    if (linTabel["EVVIN_TIPEV"].ToString().ToString().Equals("26") && parSbCache.Equals("2"))
                        if (parSbCache.Equals("2"))
                            codBenINSSAux =  vEvt.Chave;
                    vEvt = null;
                }
            }
            this.tblComEvt.AcceptChanges();
        }

        /// <summary>
        /// Current recalculation path used by Atualiza.
        /// </summary>
        private void AtualVers2(bool atImpFed, bool primVez)
        {
            if (!this.atAut)
                return;
            // Without a second special link, the link is forced to principal "1", and the summary
            // is rewritten only if its flag differs.
            if (resFolha != null)
                if (!EventPadrao.tem2Vinc(this.vincul))
                {
                    vincul.EhVincPrinc.Value = "1";
                    if (!resFolha.EhVincPrinc.Value.ToString().Equals("1"))
                    {
                        resFolha.EhVincPrinc.Value = "1";
                        resFolha.alterar();
                    }
                }

            // Refreshes EventConfigs and evtCfgBloq without touching fixed events.
            setAuxEventConf(false);

            // Helper columns used by attTempor and altVlr_Simpl are added when the table lacks
            // them.
            if (!Funcoes.columExist(tblComEvt, "FORMU_TEMPO"))
                tblComEvt.Columns.Add("FORMU_TEMPO");
            if (!Funcoes.columExist(tblComEvt, "QUANT_ANTER"))
                tblComEvt.Columns.Add("QUANT_ANTER");
            if (!Funcoes.columExist(tblComEvt, "VALOR_ANTER"))
                tblComEvt.Columns.Add("VALOR_ANTER");
            if (!Funcoes.columExist(tblComEvt, "SABAS_PARCI"))
                tblComEvt.Columns.Add("SABAS_PARCI");

            //---------------------------------------------

            DataRow[] linRefEvt = null;
            int codBenINSS = 0;
            // so calcula o evento harmoniza de qdd no primeiro calculo.
            //----------------------
            attTempor(false, true, ref codBenINSS);
            bool ehItemFol = this.GetType().ToString().Equals("Folha.ItemFolha");

            if (ehItemFol)
            {
                for (int c = 1; c <= 4; c++)
                    attTempor(false, false, ref codBenINSS);
            }
            attTempor(true, false, ref codBenINSS);
            // se é item e contem a sobreposição deve-se excluir os evento que não é sobreposto
            if ((this.GetType().ToString().Equals("Folha.ItemFolha")) && (codBenINSS > 0) && (tblComEvt.Rows.Count > 1))
            {
                // For a summary item where a type-26 event was flagged and other rows exist, every
                // other item of the summary is deleted and the remaining steps are skipped.
                string sqlTemp = "delete from ITENS_RESUMO where CODIG_RESUM = " + Funcoes.StrToInt(((ItemFolha)this).ChavResumo.Value.ToString()).ToString() + " and CODIG_EVENT <> " + codBenINSS.ToString();
                this.ExecBco.alterBD(sqlTemp);
            }
            else
            {
                double baseINSSRef = 0, baseIRRFRef = 0;
                int qtdDepRef = 0;
                double vlrEvAtual;
                if (resFolha != null)
                {
                    double.TryParse(resFolha.BaseINSS.Value.ToString(), out baseINSSRef);
                    double.TryParse(resFolha.BaseIRRF.Value.ToString(), out baseIRRFRef);
                    qtdDepRef = Funcoes.StrToInt(resFolha.QtdDepIRRF.Value.ToString());
                    // Type 32 is handled only when the link is not a political agent, the
                    // competence starts with "03", and payroll type and subtype are "1" for a
                    // non-complementary payroll.
                    if (resFolha.ObjFolha != null)
                        if (!EventFixo.EhAgPolit(this.vincul.CarVinc.Value.ToString(), this.vincul, false) &&  resFolha.ObjFolha.Compet.Value.ToString().Substring(0, 2).Equals("03") && resFolha.ObjFolha.Tipo.Value.Equals("1") && resFolha.ObjFolha.SubTipo.Value.Equals("1") && resFolha.ObjFolha.EhCompl.Value.ToString().Equals("2"))
                        {
                            // CS_AUTOM is cached on the payroll object from the extra setting
                            // (default "1"); a link whose SvExtra TeveCS is "3" never gets it.
                            string incluiCsAut = resFolha.ObjFolha.getVlrVar("CS_AUTOM");
                            if (incluiCsAut == null)
                            {
                                incluiCsAut = classes.utils.getCfgExtra("CS_AUTOM", -1, "1");// verificar se inclui automáticamente contribuição sindical
                                resFolha.ObjFolha.setVlrVar("CS_AUTOM", incluiCsAut);
                            }
                            if (this.vincul.SvExtra != null)
                                if (this.vincul.SvExtra.TeveCS.Value.ToString().Equals("3"))
                                    incluiCsAut = "2";
                            if (incluiCsAut.Equals("1"))
                            {
                                linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '32'");
                                if (linRefEvt.Length != 0)
                                    this.altVlr_Ref(tblComEvt, linRefEvt[0], 0, true);
                                else
                                    incEvento(tblComEvt, 0, 32);
                                linRefEvt = null;
                            }
                        }
                }
                

                tblComEvt.AcceptChanges();
                // From here the steps match AtualVers1's tail, with the audit user zeroed and
                // restored in finally.
                int bkp = infoBD.ObjConexao.UsuarLog;
                infoBD.ObjConexao.UsuarLog = 0;
                try
                {
                tblComEvt.AcceptChanges();
                if (atImpFed)
                    atImpFeder();
                //Percentual Sindicancia deve ser o último a ser calculado para que a quantidade referenciada seja atualizada em folhas complementares.
                linRefEvt = tblComEvt.Select("EVVIN_TIPEV = '6'");
                // Type-6 rows are recalculated after the federal events and atImpFeder runs again
                // when any exist.
                if (linRefEvt.Length != 0)
                {
                    foreach (DataRow lin in linRefEvt)
                        this.altVlr_Ref(tblComEvt, lin, 0, false);
                    atImpFeder();
                }
                double vlrFamilia = 0, vlrSalFam = 0;
                int codTipFamil = 0, codTipSalFam = 0;
                tblComEvt.AcceptChanges();
                foreach(DataRow linVal in tblComEvt.Rows)
                {
                        double.TryParse(linVal["VALOR_EVENT"].ToString(), out vlrEvAtual);
                    if (linVal["EVVIN_TIPEV"].ToString().Equals("24") || linVal["EVVIN_TIPEV"].ToString().Equals("28"))
                    {
                        if (linVal["EVVIN_TIPEV"].ToString().Equals("28"))
                        {
                            vlrSalFam = vlrEvAtual;
                            codTipSalFam = Funcoes.StrToInt(linVal["CODIG_TIPEV"].ToString());
                        }
                        else
                            vlrFamilia = vlrEvAtual;
                    }
                    else if (linVal["EVVIN_TIPEV"].ToString().Equals("7") || linVal["EVVIN_TIPEV"].ToString().Equals("15"))
                        if (vlrEvAtual == 0)
                            codTipFamil = Funcoes.StrToInt(linVal["CODIG_TIPEV"].ToString());
                }
                // Same type-28 versus type-24 reconciliation as in AtualVers1, with the cursor's
                // event key restored afterwards.
                if (vlrSalFam > vlrFamilia && codTipSalFam > 0)
                {
                    int chavBkp = Funcoes.StrToInt(codEvent.Value.ToString());
                    vlrEvAtual = Funcoes.StrToCurr(valor.Value.ToString());
                    codEvent.Value = codTipSalFam;
                    codEvent.OldValue = codTipSalFam;
                    tipo.Value = "D"; // Antinuidade e Familia abaixo do legal abate IRRF
                    tipo.OldValue = "D";
                    valor.Value = vlrFamilia;
                    int bkp10 = infoBD.ObjConexao.UsuarLog;
                    base.ExecBco.UsuarLog = 0;
                    base.alterar();
                    base.ExecBco.UsuarLog = bkp10;
                    if (this.GetType().ToString().Equals("Folha.ItemFolha"))
                    {
                        DataRow linRef = tblComEvt.Select("CODIG_RESUM = '" + ((ItemFolha)this).ChavResumo.Value.ToString() + "' and CODIG_EVENT = '" + codTipSalFam.ToString() + "'")[0];
                        linRef["VALOR_EVENT"] = vlrFamilia;
                    }
                    codEvent.Value = chavBkp;
                    codEvent.OldValue = chavBkp;
                }
                // A zero-valued type 7 or 15 row is removed.
                if (codTipFamil > 0)
                    this.excluiEvt(tblComEvt, codTipFamil);
                tblComEvt.AcceptChanges();
                }
                finally
                {
                    // Compares rounded bases and dependent count with the values read before
                    // recalculation.
                    if (resFolha != null)
                    {
                        bool atRes2 = false;
                        double auxIrrfInss = 0;
                        double.TryParse(resFolha.BaseINSS.Value.ToString(), out auxIrrfInss);
                        if (!Math.Round(auxIrrfInss, 2).Equals(Math.Round(baseINSSRef, 2)))
                            atRes2 = true;
                        auxIrrfInss = 0;
                        double.TryParse(resFolha.BaseIRRF.Value.ToString(), out auxIrrfInss);
                        if (!Math.Round(auxIrrfInss, 2).Equals(Math.Round(baseIRRFRef, 2)))
                            atRes2 = true;
                        if (!(Funcoes.StrToInt(resFolha.QtdDepIRRF.Value.ToString()) == qtdDepRef))
                            atRes2 = true;
                        // The link's TABEL_PROGR variable, when set and different, is copied into
                        // the summary and also forces the summary write.
                        string chTabEmp = vincul.getVlrVar("TABEL_PROGR");
                        if (chTabEmp != null)
                            if (!chTabEmp.Equals(resFolha.TblProgress.Value.ToString()))
                            {
                                resFolha.TblProgress.Value = chTabEmp;
                                atRes2 = true;
                            }

                        if (atRes2)
                            resFolha.alterar();
                    }
                    infoBD.ObjConexao.UsuarLog = bkp;
                }
            }

        }

        /// <summary>
        /// Public entry point; AtualVers2 does all the work.
        /// </summary>
        public void Atualiza(bool atImpFed, bool primVez)
        {
            this.AtualVers2(atImpFed, primVez);
        }

        public ResumoFolha ResFolha
        {
            get { return this.resFolha; }
            set { this.resFolha = value; }
        }

        public bool EhCompl
        {
            get { return ehCompl; }
            set
            {
                ehCompl = value;
            }
        }
        public bool AtAut
        {
            get { return atAut; }
            set { atAut = value; }
        }

        public bool FolRecibo
        {
            get { return this.folRecibo; }
            set { this.folRecibo = value; }
        }

        public double UltRemBase
        {
            get { return ultRemBase; }
            set
            {
                ultRemBase = value;
            }
        }
        public double UltSalBase
        {
            get { return ultSalBase; }
            set
            {
                ultSalBase = value;
            }
        }
  
        public char TpFolha
        {
            get { return this.tpFolha; }
            set
            {
                this.tpFolha = value;
            }
        }
        public string FormTemp
        {
            get { return formTemp; }
            set { formTemp = value; }
        }

        public DataTable TblComEvt
        {
            get { return this.tblComEvt; }
            // Assigning a table also adds an ATIVO column when missing, so the table is changed in
            // place.
            set { 
                tblComEvt = value;
                if (this.tblComEvt.Columns.IndexOf("ATIVO") == -1)
                    this.tblComEvt.Columns.Add("ATIVO");
            
            }
        }
        public ServiVincul Vincul
        {
            get { return this.vincul; }
            // Copies the link code into matricula, so matricula must already be assigned before
            // this setter runs.
            set { vincul = value; 
                this.matricula.Value = vincul.CodVincul.Value;
            }
        }
        public string Compet
        {
            get { return this.compet; }
            set { this.compet = value; }
        }
        public StrSYRELINField Matricula
        {
            get { return this.matricula; }
            set { this.matricula = value; }
        }
        public IntSYRELINField CodEvent
        {
            get { return this.codEvent; }
            set { this.codEvent = value; }
        }
        public CharSYRELINField Tipo
        {
            get { return this.tipo; }
            set { this.tipo = value; }
        }
        public DoubSYRELINField Qtde
        {
            get { return this.qtde; }
            set { this.qtde = value; }
        }
        public DoubSYRELINField Valor
        {
            get { return this.valor; }
            set { this.valor = value; }
        }

        public string EvtCfgBloq
        {
            get { return this.evtCfgBloq; }
            set { this.evtCfgBloq = value; }
        }

        public abstract bool Cadastrar();
        public abstract bool estaAtivo();
    }
}
