/*
 * Holds one payroll run mapped onto table FOLHA and calculates the stored items of each employee
 * contract in it. Processar skips contracts outside the run, caches lookup tables in the main
 * form's memory, finds or creates the contract's summary and dispatches on tipo to FolhaNormal,
 * FolhaRecibo, FolDescim, FolFerias or FolRescis. These build ItemFolha objects from event-type
 * rows and save them through gravFolha, which inserts or updates each item and keeps a working
 * DataTable in step. Most then recalculate through Atualiza. The fields resFolha, servVinc,
 * attTblCEvto and FjaTinhaRF carry state between these calls, so Processar or FolPerson must set
 * them first.
 */
namespace Folha
{
    using comum;
    using Componentes.SYRELIN.Bases;
    using global::Folha.classes;
    using global::Folha.forms;
    using System;
    using System.Collections;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Each field object names table FOLHA here. atualCampos later gives each one its column, and
    /// the base class works on the Campos array built there. Code values such as tipo, ehCompl and
    /// folVazia are single characters compared as strings.
    /// </summary>
    public class Folha : SYRELINClassBD
    {

        // Fields

        private ResumoFolha resFolha;
        /// <summary>
        /// resFolha (above) and servVinc are the summary and contract being calculated. Processar
        /// and FolPerson set both. gravFolha replaces them when the event it receives carries its
        /// own summary, and exclResFolha loads servVinc from the summary it deletes.
        /// </summary>
        private ServiVincul servVinc;
        /// <summary>
        /// gravFolha sets this when the item it loaded already had a type, and Processar clears it
        /// for each contract. After writing, every calculation method checks it and, when it is
        /// set, reloads the item table with getTblITem so that Atualiza sees the stored rows.
        /// </summary>
        private bool attTblCEvto;

        /// <summary>
        /// Primary key, column CODIG_FOLHA. Most queries below use it as the payroll filter, and
        /// setVlrObjChave uses it to name the memory cache entry.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("FOLHA");
        /// <summary>
        /// Period as six characters, month then year. Insert(2, "/") gives the month/year form,
        /// Substring(0, 2) gives the month, and the last four characters give the year.
        /// </summary>
        private StrSYRELINField compet = new StrSYRELINField("FOLHA", "(6)");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("FOLHA");
        /// <summary>
        /// Payroll type that Processar dispatches on: "1" regular or receipt, "2" and "3" go to
        /// FolDescim, "4" to FolFerias and "5" to FolRescis. FolDescim and FolRescis also branch on
        /// it internally.
        /// </summary>
        private CharSYRELINField tipo = new CharSYRELINField("FOLHA");
        private StrSYRELINField titulo = new StrSYRELINField("FOLHA", "(60)");
        /// <summary>
        /// Read only for regular payrolls, where "3" sends the run to FolhaRecibo in place of
        /// FolhaNormal.
        /// </summary>
        private CharSYRELINField subTipo = new CharSYRELINField("FOLHA");
        private CharSYRELINField status = new CharSYRELINField("FOLHA");
        private IntSYRELINField diaUtMsAt = new IntSYRELINField("FOLHA");
        /// <summary>
        /// FolhaNormal multiplies this by the contract's QtdVale to set the quantity of linked
        /// event 24.
        /// </summary>
        private IntSYRELINField diaUtMsSg = new IntSYRELINField("FOLHA");
        /// <summary>
        /// For type 2, FolDescim uses this value as the item quantity in place of months of
        /// service. A value that does not parse becomes 0.
        /// </summary>
        private DoubSYRELINField percAntDec = new DoubSYRELINField("FOLHA");
        private CharSYRELINField averbFol = new CharSYRELINField("FOLHA");
        private StrSYRELINField compGFIP = new StrSYRELINField("FOLHA", "(6)");
        private StrSYRELINField compContab = new StrSYRELINField("FOLHA", "(6)");
        /// <summary>
        /// "1" marks a complementary payroll. gravFolha copies it to ItemFolha.EhCompl, it makes
        /// FolRescis build a complementary termination, and it stops Processar from blocking the
        /// web card.
        /// </summary>
        private CharSYRELINField ehCompl = new CharSYRELINField("FOLHA");
        /// <summary>
        /// FolRescis uses this in two ways: as the formula of a new termination record and, for a
        /// complementary termination, parsed as the percentage added to the last pay.
        /// </summary>
        private StrSYRELINField formPadr = new StrSYRELINField("FOLHA", "(50)");
        /// <summary>
        /// Vacation table passed to Ferias.tevFerAdd in FolhaNormal. It is only set from outside,
        /// through TblFerMes.
        /// </summary>
        private DataTable tblFerMes = null;
        private IntSYRELINField folVinc = new IntSYRELINField("FOLHA");
        private DoubSYRELINField percPatron = new DoubSYRELINField("FOLHA");
        private DoubSYRELINField percPatron2 = new DoubSYRELINField("FOLHA");
        /// <summary>
        /// "1" marks an empty payroll. FolhaNormal then drops the fixed events and skips the
        /// vacation fallback item, and FolRescis saves the termination record but writes no items.
        /// </summary>
        private CharSYRELINField folVazia = new CharSYRELINField("FOLHA");
        private DateTimeSYRELINField dtPgto = new DateTimeSYRELINField("FOLHA");
        /// <summary>
        /// Single-employee run flag, copied from Processar's ehIndiv. It forces recalculation of
        /// summaries that are not pending, enables the inactive-events warning and narrows
        /// reproc2Vincul to one employee.
        /// </summary>
        private bool FEhIndiv = false;
        /// <summary>
        /// Per-payroll variable table, used through setVlrVar and getVlrVar. It caches
        /// configuration read once per payroll object, such as the loss-event lists, CS_AUTOM and
        /// IPM_VINCU. FolRescis also reads DTPADR_RESC from it.
        /// </summary>
        private RpmSimpTbl tblComVar = null;
        /// <summary>
        /// setTblVincDest sets this when it loads at least one destination transfer for this
        /// payroll. Processar then calls procVincDest.
        /// </summary>
        private bool FTemVincDest = false;
        /// <summary>
        /// True when Processar found an existing summary instead of creating one. FolhaNormal then
        /// merges the stored items into its working table.
        /// </summary>
        private bool FjaTinhaRF = false;
        /// <summary>
        /// atualCampos reads this from PERM13AGPOL. With the external-application constructor it
        /// stays false, so FolDescim's exclusion for that contract type applies.
        /// </summary>
        private bool FAdd13AgPol = false;
        /// <summary>
        /// Constructor for use inside the application. It opens an ExecBanco on the shared infoBD
        /// connection, sets the alias and title, and lets atualCampos read the configuration flags.
        /// </summary>
        public Folha()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            StrApelid = "F";
            StrTitul = "Folhas de pagamentos";

            atualCampos(false);
        }
        /// <summary>
        /// Constructor for a caller that supplies its own ExecBanco. atualCampos skips every
        /// configuration read, so FAdd13AgPol stays false and IPM_VINCU is not set. The alias and
        /// title are left unset.
        /// </summary>
        public Folha(Componentes.SYRELIN.Bases.ExecBanco exBco)
        {
            ExecBco = exBco;
            atualCampos(true);
        }
        /// <summary>
        /// Stores the contract and summary in servVinc and resFolha before any calculation method
        /// runs. Otherwise it opens the connection like the default constructor, but the alias and
        /// title are not set.
        /// </summary>
        public Folha(ServiVincul vinc, ResumoFolha resFolha)
        {
            this.resFolha = resFolha;
            servVinc = vinc;
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos(false);
        }
        /// <summary>
        /// Binds every field to its FOLHA column and builds the Campos array that the base class
        /// reads and writes. When ehAppExtern is true, all configuration reads are skipped.
        /// </summary>
        private void atualCampos(bool ehAppExtern)
        {
            chave.NomField = "CODIG_FOLHA"; chave.isChavPrim = true;
            compet.NomField = "MES_FOLHA";
            data.NomField = "DATA_FOLHA";
            tipo.NomField = "TIPO_FOLHA";
            titulo.NomField = "TITUL_FOLHA";
            subTipo.NomField = "SUBTP_FOLHA";
            status.NomField = "STATU_FOLHA";
            diaUtMsAt.NomField = "DIAUT_MESAT";
            diaUtMsSg.NomField = "DIAUT_MESSG";
            percAntDec.NomField = "PERCE_ANTEC";
            averbFol.NomField = "AVERB_FOLHA";
            compGFIP.NomField = "COMPE_GFIP";
            compContab.NomField = "COMPE_CONTA";
            ehCompl.NomField = "COMPL_FOLHA";
            formPadr.NomField = "FORMU_PADRA";
            folVinc.NomField = "FOLHA_VINCU";
            // Both employer percentages use a (13, 4) column size and show four decimals. The
            // other fields keep their defaults.
            percPatron.NomField = "PERCE_PATRO"; percPatron.TamField = "(13, 4)"; percPatron.TamDispl = 4;
            percPatron2.NomField = "PATRO_IPM"; percPatron2.TamField = "(13, 4)"; percPatron2.TamDispl = 4;
            folVazia.NomField = "VAZIA_FOLHA";
            dtPgto.NomField = "PGTO_FOLHA";


            // The order of this array matters. setVlrObjChave copies values between two Folha
            // objects by index, and this works because both arrays are built here in the same
            // order.
            SYRELINField[] campos = {
                                    chave,
                                    compet,
                                    data,
                                    tipo,
                                    titulo,
                                    subTipo,
                                    status,
                                    diaUtMsAt,
                                    diaUtMsSg,
                                    percAntDec,
                                    averbFol,
                                    compGFIP,
                                    compContab,
                                    ehCompl,
                                    formPadr,
                                    folVinc,
                                    percPatron,
                                    percPatron2,
                                    folVazia,
                                    dtPgto
                                };
            Campos = campos;

            if (!ehAppExtern)
            {
                FAdd13AgPol = utils.getCfgExtra("PERM13AGPOL", -1, "2").Equals("1");
                // IPM_VINCU goes into this payroll's own variable table, not into a contract. It
                // is set only when a main CNPJ is known and SEPIPM is "1".
                if (Empresa.CnpjPrinc != null)
                    if (utils.getCfgExtra("SEPIPM", -1, "2").Equals("1"))
                        setVlrVar("IPM_VINCU", "1");
            }
        }
        public override void Consultar(string wherAux)
        {
        }
        /// <summary>
        /// Loads the first payroll whose title matches into this object and returns it. When
        /// nothing matches, the fields stay unchanged and this is still returned. When the first
        /// column reads as empty, the method returns null.
        /// </summary>
        public Folha getFolha(string titulo)
        {
            SYRELINClassBD obj = this;
            // Single quotes are doubled so that a title containing an apostrophe still forms a
            // valid literal. A null title is treated as empty.
            string sql = "select * from FOLHA where TITUL_FOLHA = '" + (titulo ?? "").Replace("'", "''") + "'";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql.Trim(), ref infoBD.Conn);

            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                    Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);
                else
                    obj = null;

            ds.Dispose();
            ds = null;

            return (Folha)obj;
        }
        /// <summary>
        /// Same lookup by period, type and subtype, but this overload returns null when no row
        /// matches. The period is passed through Funcao.soNumero before it is compared with
        /// MES_FOLHA.
        /// </summary>
        public Folha getFolha(string mes, char tipo, char subTipo)
        {
            SYRELINClassBD obj = this;

            mes = Funcao.soNumero(mes);
            string sql = "select * from FOLHA where MES_FOLHA = '" + mes + "' and TIPO_FOLHA = '" + tipo + "' and SUBTP_FOLHA = '" + subTipo + "'";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);
                    return (Folha)obj;
                }
                else
                    return null;
            }
            else
                return null;
        }
        /// <summary>
        /// compSQL is appended as is after the filters, so it must begin with a connector such as
        /// "and ..." or "order by ...". Trim removes the trailing space when it is empty. When no
        /// row matches, this object comes back unchanged, not null.
        /// </summary>
        public Folha getFolha(string mes, char tipo, char subTipo, string compSQL)
        {
            SYRELINClassBD obj = this;

            mes = Funcao.soNumero(mes);
            string sql = "select * from FOLHA where MES_FOLHA = '" + mes + "' and TIPO_FOLHA = '" + tipo + "' and SUBTP_FOLHA = '" + subTipo + "' " + compSQL;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql.Trim(), ref infoBD.Conn);

            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                    Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);
            ds.Dispose();
            ds = null;

            return (Folha)obj;
        }
        /// <summary>
        /// Loads the payroll that owns summary chaveResum by joining FOLHA to RESUMO_FOLHA on the
        /// payroll key. The key is an int, so only digits appear between the quotes.
        /// </summary>
        public Folha getFolhaByRF(int chaveResum)
        {
            SYRELINClassBD obj = this;
            string sql = "select F.* from FOLHA F join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA where RF.CODIG_RESUM = '" + chaveResum + "'";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql.Trim(), ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                    Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);
            ds.Dispose();
            ds = null;
            return (Folha)obj;
        }

        /// <summary>
        /// Reloads every field from the row with the current key. When the main form has
        /// FOL_GERAL_MEM set, the query goes through utils.getDsBdOuMemor under the name
        /// FOLHA_&lt;key&gt;. Otherwise it runs on this object's ExecBanco.
        /// </summary>
        public override bool setVlrObjChave()
        {
            string sql = "select * from FOLHA where CODIG_FOLHA = '" + chave.Value + "'";
            DataSet ds;

            if (global::Folha.classes.infoBD.frmPrin.getVlrVar("FOL_GERAL_MEM") != null)
            {
                string nomMem = "FOLHA_" + chave.Value;
                ds = utils.getDsBdOuMemor("", "1", nomMem, sql, ExecBco);
            }
            else
                ds = ExecBco.ObjConexao.getDataSet(sql, ref ExecBco.Conn);

            // A new Folha receives the row, and its field values are then copied across by
            // position. This expects row 0 to exist for the current key.
            SYRELINClassBD objFol = new Folha();
            Funcao.setValueClassBD(ref objFol, ds.Tables[0].Rows[0]);
            for (int i = 0; i < objFol.Campos.Length; i++)
                Campos[i].Value = objFol.Campos[i].Value;

            objFol = null;
            ds.Dispose();
            // The result comes from chavNula, so the method reports success when the key is still
            // set after the copy.
            return !Funcao.chavNula(this);
        }
        /// <summary>
        /// Saves one event for the current summary and returns the ItemFolha that was written. It
        /// looks up a stored item by summary and event, copies quantity and value from evtoPadr,
        /// mirrors them into the matching row of tbl, then inserts or updates. inseriu comes back
        /// true only when an insert ran and inserir reported success.
        /// </summary>
        public ItemFolha gravFolha(EventPadrao evtoPadr, ref DataTable tbl, ref bool inseriu)
        {
            DataRow linha;
            bool temIte = false;

            // An event that carries its own summary replaces resFolha and servVinc, and the change
            // stays for later calls. Otherwise the current summary is used, and it must already be
            // set.
            if (evtoPadr.ResFolha != null)
            {
                resFolha = evtoPadr.ResFolha;
                servVinc = evtoPadr.Vincul;
            }

            bool temTpEvt = false;
            // Reset first, so the caller's flag never reflects an earlier call.
            inseriu = false;

            // A new item is always built, so the returned object is not evtoPadr. That is why
            // callers reassign their variable to the result.
            ItemFolha itFin = new ItemFolha();

            itFin.CodEvent.Value = evtoPadr.CodEvent.Value;
            itFin.ChavResumo.Value = resFolha.Chave.Value;
            itFin.ResFolha = resFolha;
            // Every item written for a complementary payroll is marked as complementary.
            itFin.EhCompl = ehCompl.Value.ToString().Equals("1");
            // Load an existing item for this summary and event. If there is none, the item is
            // inserted instead of updated.
            temIte = itFin.setVlrObjChave();

            if (!temIte)
            {
                itFin.CodEvent.Value = evtoPadr.CodEvent.Value;
                itFin.ChavResumo.Value = resFolha.Chave.Value;
                temTpEvt = true;
            }

            // A stored type is kept, and the flag asks the caller to reload the item table from
            // the database.
            if (itFin.Tipo.Value.ToString().Trim().Equals(""))
                itFin.Tipo.Value = evtoPadr.Tipo.Value;
            else
                attTblCEvto = true;

            // The period and the contract come from the payroll and servVinc, not from evtoPadr.
            itFin.Compet = compet.Value.ToString();
            itFin.Vincul = servVinc;
            // A null quantity is stored as "0". The value is copied as it is.
            if (evtoPadr.Qtde.Value != null)
                itFin.Qtde.Value = evtoPadr.Qtde.Value;
            else
                itFin.Qtde.Value = "0";
            itFin.Valor.Value = evtoPadr.Valor.Value;

            // Keep the in-memory row matching this contract and event in step with the stored
            // item. A quantity that the row rejects is saved as 0.
            linha = utils.getLinhaTBL(tbl, "CODIG_VINCU", "CODIG_EVENT", resFolha.Matricula.Value.ToString(), itFin.CodEvent.Value.ToString());
            if (linha != null)
            {
                try
                {
                    linha["QUANT_EVENT"] = itFin.Qtde.Value;
                }
                catch
                {
                    linha["QUANT_EVENT"] = 0;
                }

                linha["VALOR_EVENT"] = itFin.Valor.Value;
            }

            // The item keeps this table, so a later Atualiza on the returned item works with the
            // same rows.
            itFin.TblComEvt = tbl;

            // temTpEvt is true only when setVlrObjChave found no stored item.
            if (temTpEvt)
                inseriu = itFin.inserir();
            else
                itFin.alterar();

            return itFin;
        }
        /// <summary>
        /// Loads every item of summary chavResum with its contract, event type and RPM formula.
        /// Earnings come first because TIPO_EVENT is sorted descending and "V" sorts after "D".
        /// Within each type, items follow by event code.
        /// </summary>
        public DataTable getTblITem(int chavResum, string evtVincFora)
        {
            string sql = "select IT.*, RF.CODIG_VINCU, TP.*, RPM.FORMU_RPMEV from ITENS_RESUMO IT join RESUMO_FOLHA RF " +
                                     "on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                                     "left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where IT.CODIG_RESUM = '" + chavResum + "'";
            // evtVincFora is a ready SQL list such as (1,2). An empty string applies no filter.
            if (!evtVincFora.Equals(""))
                sql += " and TP.EVVIN_TIPEV not in " + evtVincFora;
            sql += " order by IT.TIPO_EVENT desc, IT.CODIG_EVENT";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            return ds.Tables[0];
        }
        public DataTable getTblITem(string cpf, string evtVincFora)
        {
            // Returns the items of the latest regular-payroll summary for that CPF with a positive
            // base salary. Returns an empty set when there is none.
            string sql = "select max(RF.CODIG_RESUM) from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                         "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.TIPO_FOLHA = '1' and S.CPF_SERVI = '" + (cpf ?? "").Replace("'", "''") + "' and TP.EVVIN_TIPEV = 1 and IT.VALOR_EVENT > 0";

            // chavRe stays 0 when max() finds nothing: the query still returns one row, but its
            // NULL reads as an empty string and TryParse fails.
            int chavRe = 0;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out chavRe);

            ds.Dispose();
            ds = null;

            return getTblITem(chavRe, evtVincFora);
        }
        /// <summary>
        /// Same search, limited to payroll codFolha and without the regular-type, base-salary and
        /// positive-value filters. Any item of that CPF's highest summary key in that payroll
        /// qualifies.
        /// </summary>
        public DataTable getTblITem(int codFolha, string cpf, string evtVincFora)
        {
            string sql = "select max(RF.CODIG_RESUM) from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                         "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                         "where F.CODIG_FOLHA = '" + codFolha + "' and S.CPF_SERVI = '" + (cpf ?? "").Replace("'", "''") + "'";

            int chavRe = 0;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out chavRe);

            ds.Dispose();
            ds = null;

            return getTblITem(chavRe, evtVincFora);
        }
        /// <summary>
        /// Loads the receipt from chavResum when none is given, then resets its gross. When a table
        /// is given, it adds up the earnings and copies the receipt's INSS, IPM and IRRF flags onto
        /// them. Because recibo is passed by value, a receipt loaded here is not handed back to the
        /// caller.
        /// </summary>
        public void AjuTblEvtRec(Recibo recibo, DataTable tblComEvt, string chavResum)
        {
            if (recibo == null)
            {
                recibo = new Recibo();
                recibo = recibo.getRecibo(chavResum);
            }
            // The gross is rebuilt from the earning items, which also take the receipt's tax
            // flags.
            if (recibo != null)
                recibo.VlrBruto = 0;

            // With no table the gross simply stays at 0. The first call in FolhaRecibo uses this
            // to clear it.
            if (recibo != null && tblComEvt != null)
            {
                foreach (DataRow dtrItem in tblComEvt.Rows)
                    if (dtrItem["TIPO_EVENT"].ToString().Equals("V"))
                    {
                        dtrItem["APLIC_PREVI"] = recibo.AplicINSS.Value.ToString();
                        dtrItem["APLIC_IPMA"] = recibo.AplicIPM.Value.ToString();
                        dtrItem["APLIC_IRRF"] = recibo.AplicIRRF.Value.ToString();
                        // StrToCurr turns each stored value into a number before it is added.
                        // Example: earning rows of 1500 and 300 give a gross of 1800.
                        recibo.VlrBruto += Funcoes.StrToCurr(dtrItem["VALOR_EVENT"].ToString());
                    }
            }
        }

        /// <summary>
        /// Builds a receipt-based payroll: one base earning that holds the receipt's gross, then
        /// ISS, INSS and IRRF deductions taken from the receipt's own amounts. When no receipt is
        /// passed, it is loaded from the current summary and its gross is rebuilt from the stored
        /// items.
        /// </summary>
        private void FolhaRecibo(ServiVincul vinc, Recibo recibo)
        {
            DataSet ds;
            string sql = "";
            // True when the receipt was loaded here. Only then is the gross rebuilt from stored
            // items.
            bool ehCalcRec = false;
            bool temIte = false;
            SYRELINClassBD objClass = null;
            ItemFolha oItFolha = new ItemFolha();
            ItemFolha itISS = new ItemFolha();
            ItemFolha itINSS = new ItemFolha();
            ItemFolha itIRRF = new ItemFolha();
            // Linked-event number for the base item. The three c_e values receive the event codes
            // found for ISS, INSS and IRRF, and each stays 0 when its event is not found.
            int c_eSalBas = 1;
            int c_eISS = 0;
            int c_eINSS = 0;
            int c_eIRRF = 0;

            if (recibo == null)
            {
                ehCalcRec = true;
                recibo = new Recibo();
                recibo = recibo.getRecibo(resFolha.Chave.Value.ToString());
                // Called with no table, this only resets the gross of the loaded receipt to 0.
                AjuTblEvtRec(recibo, null, resFolha.Chave.Value.ToString());
                if (recibo == null)
                    return;
            }
            // A rental receipt uses linked event 57 in place of base salary (1).
            if (recibo.EhLocac)
                c_eSalBas = 57;
            // One query fetches the base event and the three tax events. Sorting TIPO_TIPEV
            // descending puts earnings before deductions, which is what lets row 0 be the base
            // event after the loop.
            sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.EVVIN_TIPEV in (" + c_eSalBas + ", 8, 10, 36) order by TP.TIPO_TIPEV desc, TP.CODIG_TIPEV";
            ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            DataTable tblAgrup = new DataTable();
            // The rows are copied so they can be deleted without touching the query result.
            utils.addLoadRowTbl(ds.Tables[0], ref tblAgrup);
            // Rows are taken from the end until one remains. Rows for 8, 10 and 36 load the INSS,
            // IRRF and ISS templates. The ordering puts earnings first, so row 0 is expected to be
            // the base event.
            while (tblAgrup.Rows.Count > 1)
            {
                if (tblAgrup.Rows[tblAgrup.Rows.Count - 1]["EVVIN_TIPEV"].ToString().Equals("8"))
                {
                    int.TryParse(tblAgrup.Rows[tblAgrup.Rows.Count - 1]["CODIG_TIPEV"].ToString(), out c_eINSS);
                    objClass = itINSS;
                    Funcao.setValueClassBD(ref objClass, tblAgrup.Rows[tblAgrup.Rows.Count - 1]);
                    itINSS = (ItemFolha)objClass;
                }
                else if (tblAgrup.Rows[tblAgrup.Rows.Count - 1]["EVVIN_TIPEV"].ToString().Equals("10"))
                {
                    int.TryParse(tblAgrup.Rows[tblAgrup.Rows.Count - 1]["CODIG_TIPEV"].ToString(), out c_eIRRF);
                    objClass = itIRRF;
                    Funcao.setValueClassBD(ref objClass, tblAgrup.Rows[tblAgrup.Rows.Count - 1]);
                    itIRRF = (ItemFolha)objClass;
                }
                else if (tblAgrup.Rows[tblAgrup.Rows.Count - 1]["EVVIN_TIPEV"].ToString().Equals("36"))
                {
                    int.TryParse(tblAgrup.Rows[tblAgrup.Rows.Count - 1]["CODIG_TIPEV"].ToString(), out c_eISS);
                    objClass = itISS;
                    Funcao.setValueClassBD(ref objClass, tblAgrup.Rows[tblAgrup.Rows.Count - 1]);
                    itISS = (ItemFolha)objClass;
                }

                // Delete followed by AcceptChanges removes the row at once, so Rows.Count shrinks
                // and the loop ends.
                tblAgrup.Rows[tblAgrup.Rows.Count - 1].Delete();
                tblAgrup.AcceptChanges();
            }
            // A missing base event only shows a message. The code then goes on with whatever row 0
            // holds.
            DataRow dtrRow = utils.getLinhaTBL(tblAgrup, "EVVIN_TIPEV", c_eSalBas.ToString());
            if (dtrRow == null)
                MessageBox.Show("Não encontrado o evento cadastrado para Salário Base ou Locação.");

            objClass = oItFolha;
            Funcao.setValueClassBD(ref objClass, tblAgrup.Rows[0]);
            oItFolha = (ItemFolha)objClass;
            // The base item is forced to be an earning on this contract, whatever the row held.
            oItFolha.Matricula.Value = vinc.CodVincul.Value;
            oItFolha.CodEvent.Value = tblAgrup.Rows[0]["CODIG_TIPEV"].ToString();
            oItFolha.Tipo.Value = "V";
            utils.updUltRowObj(ref tblAgrup, oItFolha);
            oItFolha.Compet = compet.Value.ToString();
            oItFolha.Vincul = vinc;

            // Rebuild the receipt gross from the stored earning items before the base item is
            // written.
            if (ehCalcRec)
                AjuTblEvtRec(recibo, getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), ""), resFolha.Chave.Value.ToString());

            // The receipt gross is stored as the base item with a quantity of 30.
            oItFolha.Valor.Value = recibo.VlrBruto.ToString();
            oItFolha.Qtde.Value = "30";
            // gravFolha returns a new item object, so oItFolha is reassigned and the table row is
            // then refreshed from it.
            oItFolha = gravFolha(oItFolha, ref tblAgrup, ref temIte);
            utils.updUltRowObj(ref tblAgrup, oItFolha);
            // The receipt now points at this summary, and the deduction items below take their
            // summary key from it.
            recibo.ChavResum.Value = resFolha.Chave.Value;

            // When gravFolha found a stored item with a type, the item table is reloaded from the
            // database.
            if (attTblCEvto)
                oItFolha.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");

            // Marks the item as a receipt item before Atualiza can run on it.
            oItFolha.FolRecibo = true;
            // Second rebuild, this time on the item's current table, so the gross and the tax
            // flags follow the base item just written.
            if (ehCalcRec)
                AjuTblEvtRec(recibo, oItFolha.TblComEvt, resFolha.Chave.Value.ToString());

            // With automatic federal taxes and no INSS or IRRF on the receipt, Atualiza calculates
            // them. Otherwise the receipt's own amounts are inserted below.
            if (recibo.ImpFedAut)
                if ((recibo.VlrINSS + recibo.VlrIRRF) == 0)
                    oItFolha.Atualiza(true, true);

            // Each deduction is inserted directly with inserir. This skips gravFolha's lookup, and
            // the deduction is not added to the item table. Every one gets type "D" and quantity
            // 0.
            if (recibo.VlrISS > 0)
            {
                itISS.ChavResumo.Value = recibo.ChavResum.Value;
                itISS.CodEvent.Value = c_eISS.ToString();
                itISS.Matricula.Value = vinc.CodVincul.Value;
                itISS.Tipo.Value = "D";
                itISS.Compet = compet.Value.ToString();
                itISS.Vincul = vinc;
                itISS.Valor.Value = recibo.VlrISS;
                itISS.Qtde.Value = "0";
                itISS.inserir();
            }
            // When Atualiza ran above, INSS and IRRF summed to 0, so with non-negative amounts
            // neither this block nor the IRRF block runs.
            if (recibo.VlrINSS > 0)
            {
                itINSS.ChavResumo.Value = recibo.ChavResum.Value;
                itINSS.CodEvent.Value = c_eINSS.ToString();
                itINSS.Matricula.Value = vinc.CodVincul.Value;
                itINSS.Tipo.Value = "D";
                itINSS.Compet = compet.Value.ToString();
                itINSS.Vincul = vinc;
                itINSS.Valor.Value = recibo.VlrINSS;
                itINSS.Qtde.Value = "0";
                itINSS.inserir();
            }
            if (recibo.VlrIRRF > 0)
            {
                itIRRF.ChavResumo.Value = recibo.ChavResum.Value;
                itIRRF.CodEvent.Value = c_eIRRF.ToString();
                itIRRF.Matricula.Value = vinc.CodVincul.Value;
                itIRRF.Tipo.Value = "D";
                itIRRF.Compet = compet.Value.ToString();
                itIRRF.Vincul = vinc;
                itIRRF.Valor.Value = recibo.VlrIRRF;
                itIRRF.Qtde.Value = "0";
                itIRRF.inserir();
            }
        }
        /// <summary>
        /// Calculates a regular payroll from the contract's fixed events. Quantities and active
        /// flags are adjusted for vacation, leave and configuration. The surviving events are
        /// written through gravFolha and the rest are removed from the working table. On a
        /// recalculation the stored items are merged in, then Atualiza runs. Contract variables can
        /// then drop linked event 1 or 2, delete the summary or raise a warning.
        /// </summary>
        private void FolhaNormal(ServiVincul vinc)
        {
            DataTable tblFolNor;
            Ferias objFerias = new Ferias();

            ItemFolha itFolha = null;
            string competAux = compet.Value.ToString();
            // EventFixo expects the period with a slash after the month.
            competAux = competAux.Insert(2, "/");
            EventFixo eventFixo = new EventFixo(vinc, competAux);
            // eVCL aliases eventFixo so that each row can be loaded into it through
            // setValueClassBD's ref parameter.
            SYRELINClassBD eVCL = eventFixo;

            tblFolNor = eventFixo.AddRemFixos(true, false, false);

            // An empty payroll (FolVazia = 1) drops every fixed event, so only existing items and
            // the vacation fallback item can be written.
            while (FolVazia.Value.ToString().Equals("1") && tblFolNor.Rows.Count > 0)
                tblFolNor.Rows.RemoveAt(0);

            // For linked event 24, the quantity is the next month's working days times the
            // contract's daily quantity. Example: 22 days × 2 = 44.
            DataRow dtrDesp = utils.getLinhaTBL(tblFolNor, "EVVIN_TIPEV", "24");
            // valQtd stays 0 when QtdVale is not a number. The row then keeps its own quantity.
            int valQtd;
            if (dtrDesp != null)
            {
                int.TryParse(vinc.QtdVale.Value.ToString(), out valQtd);
                if (valQtd > 0)
                    dtrDesp["QUANT_EVENT"] = Funcoes.StrToInt(diaUtMsSg.Value.ToString()) * valQtd;
            }

            objFerias.CodVincu.Value = vinc.CodVincul.Value;
            double qtdeFerFal = 0;
            int qtdeFalta = 0;
            // tevFerAdd reports whether vacation applies in this period and fills qtdeFerFal and
            // qtdeFalta through the ref arguments.
            bool temFer = objFerias.tevFerAdd(compet.Value.ToString(), tblFerMes, ref qtdeFerFal, ref qtdeFalta);
            bool ehAfaOutrConv = false;
            // Leave type for this month. Null means no leave, and most rules below test it first.
            string tpAfastMes = vinc.getVlrVar("TP_AFAST_MES");
            string varSvSomBasParci = vinc.getVlrVar("SB_PARCIAL");
            // Puts the configuration for this leave type on the contract. Processar removes it
            // again with remVarCfgAEvtfast after the calculation.
            ServiVincul.setVarCfgAEvtfast(vinc, tpAfastMes);
            // Display mode for events during leave, "1" when not configured. Modes 3 and 4 bypass
            // the leave deactivation rule, mode 2 reactivates everything except linked events 1
            // and 2, and mode 3 enables the extra and cancel lists.
            string mostEvt = global::Folha.classes.infoBD.frmPrin.getVlrVar("CFG_AF_EXIBE");
            if (mostEvt == null)
                mostEvt = "1";
            if (varSvSomBasParci == null)
                varSvSomBasParci = "2";
            // Vacation of less than 30 days this month is handled as a partial absence. Base
            // salary (linked event 1) is cut to 30 minus the vacation days, and fixed events are
            // no longer suppressed by the vacation.
            if (temFer && qtdeFerFal < 30)
            {
                ehAfaOutrConv = true;
                temFer = false;
            }
            objFerias = null;

            // Codes of events that are not written. They are deleted from tblFolNor after the
            // loop.
            ArrayList arrExclVinc = new ArrayList();
            // Counts earnings that reached the writing step, whether or not they were written. A
            // count of 0 later triggers the warning in single-employee runs.
            int qtdVncBas = 0;
            bool ehCalcFer = false;
            // Here inseriu means this event should be written. gravFolha's own insert flag goes to
            // ehCalcFer instead.
            bool inseriu = false;
            bool remEvtAfast = false;
            // True when the main CNPJ is one of two fixed values. Only then are linked events 66
            // and 78 reactivated for leave types 82, 50 and 83.
            bool ehCliAfast = "22938658000181".Equals(Empresa.CnpjPrinc) || "22980999000115".Equals(Empresa.CnpjPrinc);
            // Deactivating earnings during leave is the default. Setting IGREM_AFAST to "1" turns
            // it off.
            if (!utils.getCfgExtra("IGREM_AFAST", -1, "2").Equals("1"))
                remEvtAfast = true;
            // In all three lists, "0" stands for an empty list. Any other text is searched for
            // quoted codes.
            string varEvtsExtraAfast = "0";
            string varEvtsCancelaAfast = "0";
            string varEvtsDebCusto = "0";
            // The custom list is read only when there is leave, and a missing value falls back to
            // "0".
            if (tpAfastMes != null)
                varEvtsDebCusto = vinc.getVlrVar("RPMEVTAJCUS");
            if (varEvtsDebCusto == null)
                varEvtsDebCusto = "0";
            if (tpAfastMes != null && mostEvt.Equals("3"))
            {
                varEvtsExtraAfast = vinc.getVlrVar("EVTAFA");
                if (varEvtsExtraAfast == null)
                    varEvtsExtraAfast = "0";
                varEvtsCancelaAfast = vinc.getVlrVar("RPMEVTAFA");
                if (varEvtsCancelaAfast == null)
                    varEvtsCancelaAfast = "0";
            }
            // Sum of active earnings taken before any rule below runs, so an earning that a rule
            // later deactivates still counts.
            double valorNormal = 0;

            // The first pass totals the active earnings ("V"). The second pass uses this total to
            // drop all deductions when there are no earnings.
            foreach (DataRow dtrItem in tblFolNor.Rows)
            {
                Funcao.setValueClassBD(ref eVCL, dtrItem);
                eventFixo = (EventFixo)eVCL;
                // Ativo is compared as raw text here. estaAtivo is not used in this first pass.
                if (eventFixo.Ativo.Value.ToString().Equals("1"))
                    if (eventFixo.Tipo.Value.ToString().Equals("V"))
                        valorNormal += Funcoes.StrToCurr(dtrItem["VALOR_EVENT"].ToString());
            }
            foreach (DataRow dtrItem in tblFolNor.Rows)
            {
                Funcao.setValueClassBD(ref eVCL, dtrItem);
                eventFixo = (EventFixo)eVCL;
                // Ativo 3 always excludes the event. Active/inactive is decided later by
                // estaAtivo, after the rules below may have changed Ativo.
                if (!eventFixo.Ativo.Value.ToString().Equals("3"))
                {
                    try
                    {
                        // Example: 10 vacation days gives base salary a quantity of 20.
                        if (ehAfaOutrConv)   // Evento de ajuste registro dias faltantes
                            if (dtrItem["EVVIN_TIPEV"].ToString().Equals("1"))
                            {
                                eventFixo.Qtde.Value = (30 - qtdeFerFal).ToString();
                                dtrItem["QUANT_EVENT"] = eventFixo.Qtde.Value.ToString();
                            }
                        #region Parte específica cliente
                        // For one company CNPJ, leave type 82 deactivates earnings other than
                        // linked events 1, 65, 7 and 15.
                        if (Empresa.Cnpj.Equals("04144168000121"))
                            if (tpAfastMes != null)
                                if (tpAfastMes.Equals("82") && eventFixo.Tipo.Value.ToString().Equals("V"))
                                    if (!dtrItem["EVVIN_TIPEV"].ToString().Equals("1") &&
                                        !dtrItem["EVVIN_TIPEV"].ToString().Equals("65") &&
                                        !dtrItem["EVVIN_TIPEV"].ToString().Equals("7") &&
                                        !dtrItem["EVVIN_TIPEV"].ToString().Equals("15"))
                                        eventFixo.Ativo.Value = "2";
                        // When a leave is in effect and display mode is not 3 or 4, earnings other
                        // than linked events 1, 2, 74 and leave events are deactivated. Events
                        // named in RPMEVTAJCUS are kept.
                        if (!mostEvt.Equals("3") && !mostEvt.Equals("4"))
                            if (remEvtAfast)
                                if (tpAfastMes != null)
                                    if (eventFixo.Tipo.Value.ToString().Equals("V"))
                                        if (!dtrItem["EVVIN_TIPEV"].ToString().Equals("1") && !dtrItem["EVVIN_TIPEV"].ToString().Equals("2") &&
                                            !dtrItem["EVVIN_TIPEV"].ToString().Equals("74") && !frmAfastamento.ehEvtAfast(Funcoes.StrToInt(dtrItem["CODIG_EVENT"].ToString()), Funcoes.StrToInt(dtrItem["EVVIN_TIPEV"].ToString())))
                                        {
                                            // This check runs only when the custom list is set or
                                            // the display mode is "1". In mode 2 with no list, no
                                            // earning is deactivated here. Example: a list
                                            // containing '7' keeps linked event 7 active.
                                            if (!varEvtsDebCusto.Equals("0") || mostEvt.Equals("1"))
                                            if (!varEvtsDebCusto.Contains("'" + dtrItem["EVVIN_TIPEV"].ToString() + "'"))
                                                eventFixo.Ativo.Value = "2";
                                        }
                        // Reactivates linked events 66 and 78 for leave types 82, 50 and 83, but
                        // only under the two CNPJs tested in ehCliAfast.
                        if (tpAfastMes != null)
                            if (dtrItem["EVVIN_TIPEV"].ToString().Equals("66") || dtrItem["EVVIN_TIPEV"].ToString().Equals("78"))
                                if (((tpAfastMes.Equals("82") || tpAfastMes.Equals("50")) || tpAfastMes.Equals("83")) && ehCliAfast)
                                    eventFixo.Ativo.Value = "1";
                        // Mode 2 makes every event except linked 1 and 2 active again, overriding
                        // the rules above. The zero-earnings rule below can still switch
                        // deductions off.
                        if (mostEvt.Equals("2"))
                            if (!dtrItem["EVVIN_TIPEV"].ToString().Equals("1") && !dtrItem["EVVIN_TIPEV"].ToString().Equals("2"))
                                eventFixo.Ativo.Value = "1";
                        #endregion
                        // With extra or cancel lists configured, earnings are turned back on
                        // unless the leave type is 1, 80 or 83. Entries in either list are then
                        // turned off. Lists hold quoted codes, such as '7'.
                        if (!varEvtsExtraAfast.Equals("0") || !varEvtsCancelaAfast.Equals("0"))
                            if (eventFixo.Tipo.Value.ToString().Equals("V"))
                            {
                                if (tpAfastMes == null)
                                    eventFixo.Ativo.Value = "1";
                                else
                                    if (!"|1|80|83|".Contains("|" + tpAfastMes + "|"))
                                    eventFixo.Ativo.Value = "1";
                                // The cancel list is matched on the linked-event number. The extra
                                // list below is matched on the event's own code.
                                if (!varEvtsCancelaAfast.Equals("0"))
                                    if (varEvtsCancelaAfast.Contains("'" + dtrItem["EVVIN_TIPEV"].ToString() + "'"))
                                        eventFixo.Ativo.Value = "2";

                                if (!varEvtsExtraAfast.Equals("0"))
                                    if (varEvtsExtraAfast.Contains("'" + eventFixo.CodEvent.Value.ToString() + "'"))
                                        eventFixo.Ativo.Value = "2";
                            }

                        // Example: if the active earnings summed to 0 in the first pass, every
                        // deduction is switched off, even in mode 2.
                        if (valorNormal == 0 && eventFixo.Tipo.Value.ToString().Equals("D"))
                            eventFixo.Ativo.Value = "2";
                        // INSS (8), base 9 and IRRF (10) are never written from fixed events;
                        // Atualiza recalculates them.
                        if (eventFixo.estaAtivo())
                            if (!dtrItem["EVVIN_TIPEV"].ToString().Equals("8") && !dtrItem["EVVIN_TIPEV"].ToString().Equals("9") && !dtrItem["EVVIN_TIPEV"].ToString().Equals("10"))
                            {
                                // During vacation only events 24, 28, 66 and 78 with a positive
                                // value are still written. For this CNPJ nothing is written during
                                // vacation.
                                if (Empresa.Cnpj.Equals("01613321000124"))
                                    inseriu = !temFer;
                                else
                                    inseriu = !temFer || ((dtrItem["EVVIN_TIPEV"].ToString().Equals("24") || dtrItem["EVVIN_TIPEV"].ToString().Equals("28")
                                                           || dtrItem["EVVIN_TIPEV"].ToString().Equals("66") || dtrItem["EVVIN_TIPEV"].ToString().Equals("78"))
                                                           && Funcoes.StrToCurr(dtrItem["VALOR_EVENT"].ToString()) > 0);
                                // Leave type 1 writes everything when SB_PARCIAL is 1; otherwise
                                // it writes only linked event 68.
                                if (tpAfastMes != null)
                                    if (tpAfastMes.Equals("1"))
                                    {
                                        if (varSvSomBasParci.Equals("1"))
                                        inseriu = true;
                                        else
                                            inseriu = dtrItem["EVVIN_TIPEV"].ToString().Equals("68");
                                    }

                                // Counted before the write decision, so an earning held back by
                                // vacation or by leave type 1 still prevents the warning.
                                if (eventFixo.Tipo.Value.ToString().Equals("V"))
                                    qtdVncBas++;
                                // itFolha holds the last written item. ehCalcFer only receives
                                // gravFolha's insert flag.
                                if (inseriu)
                                    itFolha = gravFolha(eventFixo, ref tblFolNor, ref ehCalcFer);
                                else
                                    arrExclVinc.Add(dtrItem["CODIG_EVENT"].ToString());
                            }
                            else
                                arrExclVinc.Add(dtrItem["CODIG_EVENT"].ToString());
                        else
                            arrExclVinc.Add(dtrItem["CODIG_EVENT"].ToString());
                    }
                    catch
                    {
                        // When one event fails, the loop moves on to the next event. That event is
                        // neither written nor removed.
                        continue;
                    }
                }
                else
                    arrExclVinc.Add(dtrItem["CODIG_EVENT"].ToString());
            }
            eVCL = null;
            // During vacation with no item written, a zero item is stored so the summary still has
            // an item to recalculate from. Its event code is taken from the first row with linked
            // event 1 or 2.
            if (temFer)
                if (itFolha == null)
                    if (!FolVazia.Value.ToString().Equals("1"))
                    {
                        itFolha = new ItemFolha();
                        foreach (DataRow dtr in tblFolNor.Rows)
                            if (dtr["EVVIN_TIPEV"].ToString().Equals("1") || dtr["EVVIN_TIPEV"].ToString().Equals("2"))
                            {
                                itFolha.CodEvent.Value = dtr["CODIG_EVENT"].ToString();
                                break;
                            }
                        itFolha.Tipo.Value = "V";
                        itFolha.ChavResumo.Value = resFolha.Chave.Value;
                        itFolha.Compet = compet.Value.ToString();
                        itFolha.Vincul = vinc;
                        itFolha.Qtde.Value = 0;
                        itFolha.Valor.Value = 0;
                        // The return value is discarded, so itFolha stays the unsaved template.
                        // Further down, getTblITem fills its table when it has none.
                        gravFolha(itFolha, ref tblFolNor, ref ehCalcFer);
                    }
            int atu = 0;
            while (atu < arrExclVinc.Count)
            {
                // Remove the excluded events from the working table so Atualiza does not see them.
                // This assumes each code has a matching row; otherwise indexing [0] throws.
                tblFolNor.Select("CODIG_VINCU = '" + vinc.CodVincul.Value.ToString() + "' and CODIG_EVENT = '" + (string)arrExclVinc[atu] + "'")[0].Delete();
                atu++;
            }
            // AcceptChanges drops the deleted rows for good before the merge below.
            tblFolNor.AcceptChanges();

            // On a recalculation, items already stored are merged into the table. Blank extra
            // flags become 0 and blank active flags become 1.
            if (FjaTinhaRF)
            {
                DataTable tblAux = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");
                // When nothing was written in this run, the first stored item becomes the object
                // Atualiza runs on, with the working table attached.
                if (tblAux.Rows.Count > 0 && itFolha == null)
                {
                    SYRELINClassBD refAux = new ItemFolha();
                    Funcao.setValueClassBD(ref refAux, tblAux.Rows[0]);
                    itFolha = (ItemFolha)refAux;
                    itFolha.Compet = compet.Value.ToString();
                    itFolha.Vincul = vinc;
                    itFolha.TblComEvt = tblFolNor;
                    itFolha.EhCompl = ehCompl.Value.ToString().Equals("1");
                    itFolha.ResFolha = resFolha;
                }
                foreach (DataRow dtrItem in tblAux.Rows)
                    if (dtrItem["EXTRA_TIPEV"].ToString().Equals(""))
                        dtrItem["EXTRA_TIPEV"] = "0";

                utils.addLoadRowTbl(tblAux, ref tblFolNor, "CODIG_TIPEV", "CODIG_EVENT");
                if (Funcoes.columExist(tblFolNor, "ATIVO_EVENT"))
                    foreach (DataRow dtrItem in tblFolNor.Rows)
                        if (dtrItem["ATIVO_EVENT"].ToString().Equals(""))
                            dtrItem["ATIVO_EVENT"] = "1";

                tblAux.Dispose();
            }
            // Rows built from fixed events may lack the summary key and item type columns. The
            // columns are added and filled on every row, so the table carries the same columns as
            // getTblITem's result.
            if (!Funcoes.columExist(tblFolNor, "CODIG_RESUM"))
                tblFolNor.Columns.Add("CODIG_RESUM");
            if (!Funcoes.columExist(tblFolNor, "TIPO_EVENT"))
                tblFolNor.Columns.Add("TIPO_EVENT");
            for (int atu1 = 0; atu1 < tblFolNor.Rows.Count; atu1++)
            {
                tblFolNor.Rows[atu1]["CODIG_RESUM"] = resFolha.Chave.Value.ToString();
                tblFolNor.Rows[atu1]["TIPO_EVENT"] = tblFolNor.Rows[atu1]["TIPO_TIPEV"];
            }

            // attTblCEvto is only set inside gravFolha, and each gravFolha call in this method
            // leaves itFolha set, so itFolha is not null here.
            if (attTblCEvto)
                itFolha.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");
            // Taxes and totals are recalculated only when at least one item exists. Without items,
            // leave types 80 and 83 delete the summary.
            if (itFolha != null)
            {
                if (itFolha.TblComEvt == null)
                    itFolha.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");

                // An empty stored table skips Atualiza, and the summary is left as it is.
                if (itFolha.TblComEvt.Rows.Count > 0)
                    itFolha.Atualiza(true, true);
            }
            else
            {
                if (tpAfastMes != null)
                    if (tpAfastMes.Equals("80") || tpAfastMes.Equals("83"))
                        resFolha.excluir();
            }

            // EVT_VCTO 1 removes linked event 2 and EVT_VCTO 2 removes linked event 1.
            string varAuxFolha = vinc.getVlrVar("EVT_VCTO");
            if (varAuxFolha != null && itFolha != null)
            {
                if (varAuxFolha.Equals("1"))
                {
                    dtrDesp = utils.getLinhaTBL(itFolha.TblComEvt, "EVVIN_TIPEV", "2");
                    if (dtrDesp != null)
                        itFolha.excluiEvt(itFolha.TblComEvt, 2);
                }
                else
                    if (varAuxFolha.Equals("2"))
                {
                    dtrDesp = utils.getLinhaTBL(itFolha.TblComEvt, "EVVIN_TIPEV", "1");
                    if (dtrDesp != null)
                        itFolha.excluiEvt(itFolha.TblComEvt, 1);
                }
            }
            // A contract marked FORA_FOLHA loses its summary, and the inactive-events warning is
            // skipped.
            varAuxFolha = vinc.getVlrVar("FORA_FOLHA");
            if (varAuxFolha != null)
                if (varAuxFolha.Equals("1"))
            {
                qtdVncBas = 0;
                resFolha.excluir();
            }

            // The warning appears only in single-employee runs, when no active earning remained.
            if (qtdVncBas == 0)
                if (FEhIndiv)
                {
                    // Leave types 1, 80 and 83 get the unpaid-leave message. Any other leave type
                    // gets the inactive-events message. With no leave, nothing is shown.
                    if (tpAfastMes != null)
                        if (!"|1|80|83|".Contains("|" + tpAfastMes + "|"))
                            MessageBox.Show("A matrícula: " + resFolha.Matricula.Value
                                        + " está com os eventos fixos inativos.\nPara corrigir, acesse Cadastros/Funcionários, localize os eventos\nfixos do mesmo, altere cada evento informando na opção ativo? SIM"
                                        , "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("A matrícula: " + resFolha.Matricula.Value + " está de licença sem vencimento, suspensão de pagamento ou com ônus para o destino"
                                        , "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
        }
        /// <summary>
        /// Calculates a 13th-salary payroll (types 2 and 3), or the 13th share inside a
        /// termination. It writes the advance or 13th item. For type 3 it also subtracts the
        /// maternity share and adds the advance and maternity items. It then adds fixed deductions
        /// and runs Atualiza. data is the date up to which months of service are counted. Returns
        /// null when the contract is excluded or the event type is missing.
        /// </summary>
        private ItemFolha FolDescim(ServiVincul vinc, DateTime data)
        {
            #region Parte específica cliente
            // Without PERM13AGPOL, this type of contract gets no 13th salary, and an existing
            // summary is deleted.
            if (!FAdd13AgPol)
                if (EventFixo.EhAgPolit(vinc.CarVinc.Value.ToString(), vinc, false))
                {
                    // The summary is deleted only when it has a key.
                    if (!Funcao.chavNula(resFolha))
                        resFolha.excluir();
                    return null;
                }
            // Admission on or before day 15 counts from the first of the month, so that month
            // counts for the 13th.
            if (Funcoes.StrToDate(vinc.Admissao.Value.ToString()).Day <= 15)
                vinc.Admissao.Value = "01/" + Funcoes.StrToDate(vinc.Admissao.Value.ToString()).ToString("MM/yyyy");
            #endregion

            // The rewritten admission stays in memory on vinc. A regular termination in FolRescis
            // restores the loaded value before saving the contract.
            ItemFolha itFolDes = new ItemFolha();

            bool ehCalcDeci = false;

            // For this main CNPJ, position 888 is handled as 999 and gets a calculated 13th.
            // Position 888 itself only reloads its stored items.
            if ("22980999000115".Equals(Empresa.CnpjPrinc) && vinc.CarVinc.Value.Equals("888"))
                vinc.CarVinc.Value = "999";
            // Position 888 skips the calculation and only loads the stored items, so the
            // deductions and Atualiza below run on those.
            if (!vinc.CarVinc.Value.Equals("888"))
            {
                string auxCompet = compet.Value.ToString();
                auxCompet = auxCompet.Insert(2, "/");

                string sql;
                // Type 2 uses the advance event (16) and other types use the 13th event (11). Only
                // the first row, by code, is kept.
                if (tipo.Value.ToString().Equals("2"))
                    sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.EVVIN_TIPEV = '16'";
                else
                    sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.EVVIN_TIPEV = '11'";
                sql += " order by TP.CODIG_TIPEV";
                DataSet dsDecim = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                DataTable tblDecim = new DataTable();
                utils.addLoadRowTbl(dsDecim.Tables[0], ref tblDecim);
                while (tblDecim.Rows.Count > 1)
                {
                    tblDecim.Rows[tblDecim.Rows.Count - 1].Delete();
                    tblDecim.AcceptChanges();
                }
                // Without the event type, an error is shown and null is returned, so nothing is
                // written and no deductions are added.
                if (tblDecim.Rows.Count == 0)
                {
                    if (tipo.Value.ToString().Equals("2"))
                        Funcao.msgErroSimpl("O evento vinculado 16 (ANTEC. 13 SALARIO) não foi encontrado!!!");
                    else
                        Funcao.msgErroSimpl("O evento vinculado 11 (13 SALARIO) não foi encontrado!!!");
                    return null;
                }

                SYRELINClassBD refAux = itFolDes;
                Funcao.setValueClassBD(ref refAux, tblDecim.Rows[0]);
                itFolDes = (ItemFolha)refAux;

                itFolDes.Matricula.Value = vinc.CodVincul.Value;

                #region Parte específica cliente
                itFolDes.CodEvent.Value = tblDecim.Rows[0]["CODIG_TIPEV"].ToString();
                #endregion

                itFolDes.Tipo.Value = "V";
                utils.updUltRowObj(ref tblDecim, itFolDes);
                itFolDes.Compet = compet.Value.ToString();
                itFolDes.Vincul = vinc;
                // For an advance, the quantity is the advance percentage. Otherwise it is the
                // months of service up to the given date. Recorded absences are subtracted in both
                // cases.
                double numMesesTrab = 40;

                if (!tipo.Value.ToString().Equals("2"))
                {
                    numMesesTrab = vinc.getQtdMesServ(data, true, true, false);
                }
                else
                    double.TryParse(percAntDec.Value.ToString(), out numMesesTrab);

                // Example: 12 months of service with QTD_DESC_FALT at 2 give a quantity of 10.
                numMesesTrab -= Funcoes.StrToInt(vinc.getVlrVar("QTD_DESC_FALT"));

                double vlrDecAus = 0;
                Evento eventPadr;
                // getEvtCalculado applies the event's formula with numMesesTrab as the quantity
                // and returns both value and quantity.
                eventPadr = itFolDes.getEvtCalculado(tblDecim, tblDecim.Rows[0], numMesesTrab, false);
                // For a 13th balance, the maternity share is taken from the 13th and posted
                // separately as event 94.
                if (tipo.Value.ToString().Equals("3"))
                {
                    double tmpMesTrab = numMesesTrab;
                    double vlrEvtDecim = eventPadr.Valor;
                    int qtdMeses=0;
                    // The maternity share uses the contract held in the servVinc field and the
                    // year from the last four characters of compet. When called from Processar,
                    // servVinc is the same object as vinc.
                    vlrDecAus = frmGfip.getTotMaterCpt13(true, Funcoes.StrToInt(compet.Value.ToString().Substring(compet.Value.ToString().Length - 4)), "AF.CODIG_VINCU = '" + servVinc.CodVincul.Value.ToString() + "'", null, numMesesTrab, vlrEvtDecim, ref qtdMeses);
                }

                // 13_SM is written on every call. It is 0 except for type 3, so later formulas
                // always see the current share.
                vinc.setVlrVar("13_SM", vlrDecAus.ToString());
                // No months gives a zero item. A negative result after the maternity share is
                // clamped to 0.
                if (numMesesTrab == 0)
                {
                    // With no months, the item is still written, with value and quantity 0.
                    eventPadr.Valor = 0;
                    eventPadr.Qtde = 0;
                }
                else
                    eventPadr.Valor -= vlrDecAus;
                if (eventPadr.Valor < 0)
                    eventPadr.Valor = 0;
                // Example: a 13th of 2400 with a maternity share of 600 is written as 1800.
                itFolDes.Valor.Value = eventPadr.Valor.ToString();
                itFolDes.Qtde.Value = eventPadr.Qtde.ToString();

                itFolDes = gravFolha(itFolDes, ref tblDecim, ref ehCalcDeci);
                utils.updUltRowObj(ref tblDecim, itFolDes);
                // Advances already paid this year are deducted through event 21. The table is
                // trimmed so the new row sits after the 13th row.
                if (tipo.Value.ToString().Equals("3"))
                {
                    // getAntDecim receives the year and this payroll's key. A positive amount adds
                    // the advance deduction.
                    double auxVlr = vinc.getAntDecim(compet.Value.ToString().Substring(compet.Value.ToString().Length - 4), Funcoes.StrToInt(chave.Value.ToString()));
                    if (auxVlr > 0)
                    {
                        sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.EVVIN_TIPEV = '21' order by TP.CODIG_TIPEV";
                        dsDecim.Dispose();
                        dsDecim = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        utils.addLoadRowTbl(dsDecim.Tables[0], ref tblDecim, 1);
                        while (tblDecim.Rows.Count > 2)
                        {
                            tblDecim.Rows[0].Delete();
                            tblDecim.AcceptChanges();
                        }
                        DataRow dtrDesc = utils.getLinhaTBL(tblDecim, "EVVIN_TIPEV", "21");
                        if (dtrDesc == null)
                            MessageBox.Show("Não encontrado o evento cadastrado para Antecipacao de Decimo");

                        refAux = itFolDes;
                        // The item is filled from the query row, not from tblDecim, and is then
                        // made a deduction on this contract.
                        Funcao.setValueClassBD(ref refAux, dsDecim.Tables[0].Rows[0]);
                        itFolDes = (ItemFolha)refAux;
                        itFolDes.CodEvent.Value = dsDecim.Tables[0].Rows[0]["CODIG_TIPEV"].ToString();
                        itFolDes.Matricula.Value = vinc.CodVincul.Value;
                        itFolDes.Tipo.Value = "D";
                        utils.updUltRowObj(ref tblDecim, itFolDes);
                        itFolDes.Compet = compet.Value.ToString();
                        itFolDes.Vincul = vinc;
                        // The item value is the whole advance amount, with quantity 0.
                        itFolDes.Valor.Value = auxVlr;
                        itFolDes.Qtde.Value = 0;
                        itFolDes = gravFolha(itFolDes, ref tblDecim, ref ehCalcDeci);
                        utils.updUltRowObj(ref tblDecim, itFolDes);
                        dsDecim.Dispose();
                    }
                    if (vlrDecAus > 0)
                    {
                        sql = "select TP.*, RPM.FORMU_RPMEV from TIPO_EVENTO TP left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.EVVIN_TIPEV = '94' order by TP.CODIG_TIPEV";
                        dsDecim.Dispose();
                        dsDecim = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        utils.addLoadRowTbl(dsDecim.Tables[0], ref tblDecim, 1);
                        // For maternity event 94, up to three rows are kept, so the 13th, advance
                        // and maternity rows can sit together.
                        while (tblDecim.Rows.Count > 3)
                        {
                            tblDecim.Rows[0].Delete();
                            tblDecim.AcceptChanges();
                        }
                        DataRow dtrDesc = utils.getLinhaTBL(tblDecim, "EVVIN_TIPEV", "94");
                        if (dtrDesc == null)
                            MessageBox.Show("Não encontrado o evento cadastrado para 13 Salario Maternidade");

                        refAux = itFolDes;
                        Funcao.setValueClassBD(ref refAux, dsDecim.Tables[0].Rows[0]);
                        itFolDes = (ItemFolha)refAux;
                        itFolDes.CodEvent.Value = dsDecim.Tables[0].Rows[0]["CODIG_TIPEV"].ToString();
                        itFolDes.Matricula.Value = vinc.CodVincul.Value;
                        itFolDes.Tipo.Value = "V";
                        utils.updUltRowObj(ref tblDecim, itFolDes);
                        itFolDes.Compet = compet.Value.ToString();
                        itFolDes.Vincul = vinc;
                        // The maternity share that was subtracted from the 13th above is posted
                        // here as an earning.
                        itFolDes.Valor.Value = vlrDecAus;
                        itFolDes.Qtde.Value = 0;
                        itFolDes = gravFolha(itFolDes, ref tblDecim, ref ehCalcDeci);
                        utils.updUltRowObj(ref tblDecim, itFolDes);
                        dsDecim.Dispose();
                    }
                }
            }
            else
            {
                itFolDes.Vincul = vinc;
                itFolDes.Compet = compet.Value.ToString();
                itFolDes.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");
            }
            // Fixed deductions marked for the 13th are added, and the summary is recalculated as
            // type 3. Termination skips this here and recalculates at the end.
            if (!tipo.Value.ToString().Equals("5"))
            {
                if (attTblCEvto)
                    itFolDes.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");

                // addEvFxConf adds the active fixed deductions marked ADD_DECIM that are not yet
                // in the item's table. itFolDes becomes the last one written.
                addEvFxConf(ref itFolDes, "EV.ADD_DECIM = '1' and TP.TIPO_TIPEV = 'D'", null);
                // TpFolha is set to '3' for both 13th types.
                itFolDes.TpFolha = '3';
                itFolDes.Atualiza(true, true);
            }

            return itFolDes;
        }
        /// <summary>
        /// Writes the contract's fixed events that match wherComp, are not yet in itFin's table and
        /// are active for the payroll period. itFin is passed by ref and ends as the last item
        /// written. A caller can pass tblTpEvtFilt in place of the query. It is disposed at the end
        /// either way.
        /// </summary>
        private void addEvFxConf(ref ItemFolha itFin, string wherComp, DataTable tblTpEvtFilt)
        {
            DataRow dtrView;
            SYRELINClassBD itFixo;
            SYRELINClassBD refAux = null;
            DataSet ds = null;

            bool temIte = false;
            DataTable tblFin = itFin.TblComEvt;
            if (tblTpEvtFilt == null)
            {
                string sql = "select EV.*, TP.*, RPM.FORMU_RPMEV from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV " +
                             "left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where EV.CODIG_VINCU = '" + itFin.Vincul.CodVincul.Value + "' and " + wherComp;
                sql += " order by EV.CODIG_EVENT";
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                tblTpEvtFilt = ds.Tables[0];
            }
            foreach (DataRow dtrTpEvt in tblTpEvtFilt.Rows)
            {
                // Events already present in the table, matched on CODIG_EVENT, are skipped.
                dtrView = utils.getLinhaTBL(tblFin, "CODIG_EVENT", dtrTpEvt["CODIG_EVENT"].ToString());
                if (dtrView == null)
                {
                    itFixo = new EventFixo();
                    Funcao.setValueClassBD(ref itFixo, dtrTpEvt);
                    ((EventFixo)itFixo).Compet = Compet.Value.ToString();
                    // Compet is set on the fixed event before estaAtivo decides whether it is
                    // written.
                    if (((EventFixo)itFixo).estaAtivo())
                    {
                        // The row is appended to tblFin and the item is reloaded from it, so each
                        // written event starts from its own row.
                        utils.addEvVincTbl(ref tblFin, dtrTpEvt);
                        refAux = itFin;
                        Funcao.setValueClassBD(ref refAux, tblFin.Rows[tblFin.Rows.Count - 1]);
                        itFin = (ItemFolha)refAux;

                        itFin.CodEvent.Value = tblFin.Rows[tblFin.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                        itFin.Tipo.Value = tblFin.Rows[tblFin.Rows.Count - 1]["TIPO_TIPEV"].ToString();
                        itFin.Compet = compet.Value.ToString();

                        // A summary key already on the item is kept. An empty one takes the
                        // current summary.
                        if (itFin.ChavResumo.Value.ToString().Trim().Equals(""))
                            itFin.ChavResumo.Value = resFolha.Chave.Value;
                        utils.updUltRowObj(ref tblFin, itFin);

                        // The quantity comes from the fixed event. The value stays as loaded from
                        // the row.
                        itFin.Qtde.Value = dtrTpEvt["QUANT_EVENT"].ToString();
                        itFin = gravFolha(itFin, ref tblFin, ref temIte);
                        utils.updUltRowObj(ref tblFin, itFin);
                    }
                    itFixo = null;
                }
            }

            refAux = null;

            if (ds != null)
            {
                ds.Dispose();
                ds = null;
            }
            tblTpEvtFilt.Dispose();
            tblTpEvtFilt = null;
            tblFin = null;
        }

        /// <summary>
        /// Calculates a vacation payroll. It finds the vacation period when none is given, moves
        /// the period into the month after the payroll date and writes the vacation and one-third
        /// items. It then adds fixed events marked ADD_FERIA, links the vacation record to the
        /// summary and runs Atualiza.
        /// </summary>
        private void FolFerias(ServiVincul vinc, Ferias objFerias)
        {
            // When jaTemFol is false, everything stops after a message. c only receives
            // gravFolha's insert flag.
            bool c = false, jaTemFol = true;
            int c_Qtde = 0;
            DateTime dtProc = Funcoes.StrToDate(data.Value.ToString());
            if (Funcao.chavNula(objFerias))
            {
                objFerias = new Ferias();
                string mesAno = compet.Value.ToString().Insert(2, "/");
                // The first period returned for the payroll month is used.
                Ferias[] ferAux = objFerias.getFerias(vinc, Funcoes.StrToDate("01/" + mesAno), true, true);
                if (ferAux.Length == 0)
                {
                    MessageBox.Show("A Matrícula: " + vinc.CodVincul.Value + " não tem direito a Férias. Verifique...");
                    jaTemFol = false;
                }
                else
                {
                    objFerias = ferAux[0];
                    DateTime dtFim;
                    dtFim = Funcoes.StrToDate(objFerias.GozoFinal.Value.ToString());
                    // Days between gozo start and end, not counting the end day. Example: 01 to 30
                    // gives 29, which becomes 30 in the quantity.
                    c_Qtde = dtFim.Subtract(Funcoes.StrToDate(objFerias.GozoInic.Value.ToString())).Days;
                    if (!(c_Qtde > 0))
                    {
                        MessageBox.Show("O período de gozo da Matrícula: " + vinc.CodVincul.Value + " está com a qtde inferior a 1 dia. Verifique...");
                        jaTemFol = false;
                    }
                }
            }
            else
            {
                DateTime dtFim;
                dtFim = Funcoes.StrToDate(objFerias.GozoFinal.Value.ToString());
                // A vacation record passed in is used without the one-day check.
                c_Qtde = dtFim.Subtract(Funcoes.StrToDate(objFerias.GozoInic.Value.ToString())).Days;
            }

            if (jaTemFol)
            {
                // Vacation is moved to the month after the processing date. Periods of 28 days or
                // more run 30 days, or to the end of February.
                objFerias.GozoInic.Value = Funcoes.StrToDate("01/" + dtProc.AddMonths(1).ToString("MM/yyyy"));
                DateTime diaGozo = Funcoes.StrToDate(objFerias.GozoInic.Value.ToString());
                if (c_Qtde >= 28)
                {
                    // Example: a 30-day period starting in April runs from day 01 to day 30, and
                    // in February it ends on day 28 or 29. Shorter periods end at the start plus
                    // c_Qtde, so 14 days end on day 15.
                    if (!(diaGozo.Month == 2))
                        objFerias.GozoFinal.Value = diaGozo.AddDays(29);
                    else
                        objFerias.GozoFinal.Value = Funcoes.StrToDate(System.DateTime.DaysInMonth(diaGozo.Year, diaGozo.Month).ToString() + "/" + diaGozo.ToString("MM/yyyy"));
                }
                else if (c_Qtde > 0)
                    objFerias.GozoFinal.Value = diaGozo.AddDays(c_Qtde);

                DateTime data1 = Funcoes.StrToDate(objFerias.GozoInic.Value.ToString());
                // A full February period is counted as 30 days.
                if (data1.Month == 2)
                {
                    data1 = Funcoes.StrToDate(objFerias.GozoInic.Value.ToString());
                    if (data1.Day == 1)
                    {
                        data1 = Funcoes.StrToDate(objFerias.GozoInic.Value.ToString());
                        data1 = data1.AddMonths(1);
                        DateTime dtdfev = data1.AddDays(-1);
                        // A period from the first to the last day of February gets quantity 30,
                        // replacing the day count taken from the original period.
                        if (Funcoes.StrToDate(objFerias.GozoFinal.Value.ToString()) == dtdfev)
                            c_Qtde = 30;
                    }
                }

                DataTable tab13EvtsFor = new DataTable();
                ItemFolha it13Feri = new ItemFolha();
                SYRELINClassBD cAux;
                Evento eventPadr;

                if (utils.addEvVincTbl(ref tab13EvtsFor, "23"))     // Férias
                {
                    cAux = it13Feri;
                    Funcao.setValueClassBD(ref cAux, tab13EvtsFor.Rows[tab13EvtsFor.Rows.Count - 1]);
                    it13Feri = (ItemFolha)cAux;
                    it13Feri.Matricula.Value = vinc.CodVincul.Value;
                    it13Feri.CodEvent.Value = tab13EvtsFor.Rows[tab13EvtsFor.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                    it13Feri.Tipo.Value = "V";
                    utils.updUltRowObj(ref tab13EvtsFor, it13Feri);

                    it13Feri.Compet = compet.Value.ToString();
                    it13Feri.Vincul = vinc;
                    // Row 0 is the vacation event, the only row in the new table at this point.
                    eventPadr = it13Feri.getEvtCalculado(tab13EvtsFor, tab13EvtsFor.Rows[0], 0, false);
                    it13Feri.Valor.Value = eventPadr.Valor.ToString();
                    // Periods under 28 days use the day count plus one.
                    if (c_Qtde >= 28)
                        it13Feri.Qtde.Value = eventPadr.Qtde.ToString();
                    else
                        it13Feri.Qtde.Value = (c_Qtde + 1).ToString();

                    it13Feri = gravFolha(it13Feri, ref tab13EvtsFor, ref c);
                    utils.updUltRowObj(ref tab13EvtsFor, it13Feri);
                }
                else
                    MessageBox.Show("Não encontrado o evento cadastrado para Férias");

                if (utils.addEvVincTbl(ref tab13EvtsFor, "18"))     // 1/3 férias
                {
                    cAux = it13Feri;
                    Funcao.setValueClassBD(ref cAux, tab13EvtsFor.Rows[tab13EvtsFor.Rows.Count - 1]);
                    it13Feri = (ItemFolha)cAux;
                    it13Feri.CodEvent.Value = tab13EvtsFor.Rows[tab13EvtsFor.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                    it13Feri.Matricula.Value = vinc.CodVincul.Value;
                    it13Feri.Tipo.Value = "V";
                    utils.updUltRowObj(ref tab13EvtsFor, it13Feri);

                    it13Feri.Compet = compet.Value.ToString();
                    it13Feri.Vincul = vinc;
                    // The one-third row is now the last row, after the vacation row.
                    eventPadr = it13Feri.getEvtCalculado(tab13EvtsFor, tab13EvtsFor.Rows[tab13EvtsFor.Rows.Count - 1], 0, false);
                    it13Feri.Valor.Value = eventPadr.Valor.ToString();
                    it13Feri.Qtde.Value = eventPadr.Qtde.ToString();
                    it13Feri = gravFolha(it13Feri, ref tab13EvtsFor, ref c);
                    utils.updUltRowObj(ref tab13EvtsFor, it13Feri);

                }
                else
                    MessageBox.Show("Não encontrado o evento cadastrado para 1/3 Férias");

                // Fixed events marked ADD_FERIA are added to the table of the last item written.
                addEvFxConf(ref it13Feri, "EV.ADD_FERIA = '1'", null);

                // The vacation record is linked to this summary, so deleting the summary can
                // release it.
                objFerias.ChavResum.Value = resFolha.Chave.Value;

                // alterar saves the moved gozo dates and the link to the summary together.
                objFerias.alterar();

                if (attTblCEvto)
                    it13Feri.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");

                it13Feri.Atualiza(true, true);
            }
        }
        /// <summary>
        /// Calculates a termination. It loads or creates the termination record, computes the 13th
        /// share when needed, and sets the last pay and base salary. It then adds proportional and
        /// due vacation with their thirds, fixed deductions and an advance deduction. On a regular
        /// termination it updates the contract. It ends by running Atualiza on the full item table.
        /// </summary>
        private void FolRescis(ServiVincul vinc, Rescisao objResc)
        {
            bool criouResc = false;
            bool inseriu = false;
            string sql;
            // The default termination date comes from DTPADR_RESC, else from the termination
            // record, else from the payroll date.
            string varDTpaRes = getVlrVar("DTPADR_RESC");
            if (varDTpaRes == null)
            {
                if (objResc == null)
                    varDTpaRes = Funcoes.StrToDate(data.Value.ToString()).ToString("dd/MM/yyyy");
                else
                    varDTpaRes = Funcoes.StrToDate(objResc.Data.Value.ToString()).ToString("dd/MM/yyyy");
            }
            if (objResc == null)
            {
                objResc = new Rescisao();
                // getRescisao looks the record up by summary. A null key means none exists yet,
                // and a new record is built below.
                objResc = objResc.getRescisao(resFolha.Chave.Value.ToString(), true);

                if (Funcao.chavNula(objResc))
                {
                    // A new record takes its key from infoBD.getSequencial.
                    objResc.Chave.Value = infoBD.getSequencial(objResc.Chave, null);
                    objResc.CodVincul.Value = vinc.CodVincul.Value;

                    objResc.FormResci.Value = formPadr.Value;
                    objResc.DtCriac.Value = Funcao.getData(objResc.ExecBco).ToString("dd/MM/yyyy");

                    // A complementary termination copies the date and reason of the latest regular
                    // termination. It raises the last pay by the percentage in formPadr. Example:
                    // 2000 with 10 gives 2200.00.
                    if (ehCompl.Value.ToString().Equals("1"))
                    {
                        double percAgrRescCompl = 0;
                        double.TryParse(Funcao.fmtNum(formPadr.Value.ToString()), out percAgrRescCompl);
                        objResc.Compl.Value = "1";
                        // The latest non-complementary termination of the contract comes first.
                        sql = "select RS.DATA_RESCI, DESLI_RESCI, RS.ULTRM_RESCI from RESCISAO RS where RS.CODIG_VINCU = '" + vinc.CodVincul.Value + "' and RS.COMPL_RESCI <> '1' order by RS.DATA_RESCI desc";
                        DataSet dsRes = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        if (dsRes.Tables[0].Rows.Count > 0)
                        {
                            objResc.Data.Value = dsRes.Tables[0].Rows[0]["DATA_RESCI"].ToString();
                            objResc.Deslig.Value = dsRes.Tables[0].Rows[0]["DESLI_RESCI"].ToString();
                            double ultRemun = 0;
                            // Without a positive percentage, the last pay is left empty and filled
                            // further down from getBaseDecim.
                            if (percAgrRescCompl > 0)
                            {
                                double.TryParse(dsRes.Tables[0].Rows[0]["ULTRM_RESCI"].ToString(), out ultRemun);
                                ultRemun += ultRemun * percAgrRescCompl / 100;
                                ultRemun = Math.Round(ultRemun, 2);
                                objResc.UltRemun.Value = ultRemun.ToString();
                            }
                        }
                        else
                            MessageBox.Show("Não foi encontrada uma rescisão normal para a mat.: " + vinc.CodVincul.Value + "!!!");
                        dsRes.Dispose();
                        dsRes = null;
                    }
                    else
                    {
                        // A regular termination takes the default date and reason code 12, and is
                        // flagged as not complementary.
                        objResc.Data.Value = varDTpaRes;
                        objResc.Deslig.Value = "12";
                        objResc.Compl.Value = "2";
                    }
                    // The accounting period follows the termination date, as MMyyyy.
                    objResc.CompContab.Value = Funcoes.StrToDate(objResc.Data.Value.ToString()).ToString("MMyyyy");
                    criouResc = true;
                }
            }

            DateTime dataRes = Funcoes.StrToDate(objResc.Data.Value.ToString());
            ItemFolha itFolDec = new ItemFolha();

            double tDecAnt = 0;
            if (!folVazia.Value.ToString().Equals("1"))
            {
                // The 13th is computed inside the termination only when none has been settled this
                // year. A complementary termination skips that check.
                if (!tipo.Value.ToString().Equals("5") || !ehCompl.Value.ToString().Equals("1"))
                    tDecAnt = vinc.getQuitDecim(compet.Value.ToString().Substring(compet.Value.ToString().Length - 4), Funcoes.StrToInt(Chave.Value.ToString()));
                // FolDescim can return null. In that case the empty item created above is kept.
                if (tDecAnt == 0)
                    itFolDec = FolDescim(vinc, dataRes) ?? itFolDec;
            }
            objResc.ChavResum.Value = resFolha.Chave.Value;
            double ultSalario = 0;
            double.TryParse(objResc.UltRemun.Value.ToString(), out ultSalario);
            // An empty or zero last pay is taken from getBaseDecim for the payroll period.
            if (ultSalario == 0)
                objResc.UltRemun.Value = vinc.getBaseDecim(compet.Value.ToString(), false, 11);
            ultSalario = 0;
            double.TryParse(objResc.UltRemun.Value.ToString(), out ultSalario);
            // With no base for this year, the last pay uses December of the previous year, and the
            // 13th item is deleted.
            if (ultSalario == 0)
            {
                // QTD_MES_DEC is removed before and after the previous-year lookup, and
                // BASE_DECIMO after it.
                vinc.remVlrVar("QTD_MES_DEC");
                objResc.UltRemun.Value = vinc.getBaseDecim("12/" + (dataRes.Year - 1).ToString(), false, 11);
                vinc.remVlrVar("QTD_MES_DEC");
                vinc.remVlrVar("BASE_DECIMO");

                // excluir runs on whatever itFolDec holds, which is the empty item when no 13th
                // was written.
                itFolDec.excluir();
            }

            double tAux = 0;
            double.TryParse(objResc.SalBase.Value.ToString(), out tAux);
            // A missing base salary is taken from the position's monthly base on day 01 of the
            // payroll month.
            if (tAux == 0)
            {
                string compet1 = compet.Value.ToString();
                // compet may already contain a slash, so one is added only when missing.
                if (compet1.IndexOf("/") < 0)
                    compet1 = compet1.Insert(2, "/");
                Cargo carObj = new Cargo();
                objResc.SalBase.Value = carObj.getSalBasMens(vinc, Funcoes.StrToDate("01/" + compet1), false, false, 1);
            }

            // Only a record created here is inserted. A record that was passed in or loaded is not
            // saved in this method.
            if (criouResc)
                objResc.inserir();

            if (folVazia.Value.ToString().Equals("1"))
            {
                return;
            }

            // Items are added to the 13th item's table when there is one, so the final
            // recalculation sees the whole termination.
            DataTable tblUmItem = new DataTable();
            if (tDecAnt == 0 && itFolDec.TblComEvt != null)
                tblUmItem = itFolDec.TblComEvt;

            vinc.remVlrVar("QTD_MES_DEC");
            int mes_qtd = vinc.getQtdMesServ(dataRes, false, !tipo.Value.ToString().Equals("5"), true);
            int mes_qtdReal = 0;
            // Whole years go to due vacation and the remainder to proportional vacation. Example:
            // 27 months gives 24 and 3.
            while (mes_qtd >= 12)
            {
                mes_qtdReal += 12;
                mes_qtd -= 12;
            }

            SYRELINClassBD iFolClass = itFolDec;
            // Only the leftover months below 12 produce proportional vacation and its third.
            if (mes_qtd > 0)
            {
                if (utils.addEvVincTbl(ref tblUmItem, "22"))     // Férias proporcionais
                {
                    Funcao.setValueClassBD(ref iFolClass, tblUmItem.Rows[tblUmItem.Rows.Count - 1]);
                    itFolDec = (ItemFolha)iFolClass;
                    itFolDec.CodEvent.Value = tblUmItem.Rows[tblUmItem.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                    itFolDec.Matricula.Value = vinc.CodVincul.Value;
                    itFolDec.Tipo.Value = "V";
                    itFolDec.Compet = compet.Value.ToString();
                    itFolDec.Vincul = vinc;
                    utils.updUltRowObj(ref tblUmItem, itFolDec);

                    // The leftover months are passed as the formula's quantity.
                    Evento eventPadr = itFolDec.getEvtCalculado(tblUmItem, tblUmItem.Rows[tblUmItem.Rows.Count - 1], mes_qtd, false);
                    itFolDec.Valor.Value = eventPadr.Valor.ToString();
                    itFolDec.Qtde.Value = eventPadr.Qtde.ToString();

                    itFolDec = gravFolha(itFolDec, ref tblUmItem, ref inseriu);
                    utils.updUltRowObj(ref tblUmItem, itFolDec);

                    if (utils.addEvVincTbl(ref tblUmItem, "31"))     // 1/3 férias
                    {
                        iFolClass = itFolDec;
                        Funcao.setValueClassBD(ref iFolClass, tblUmItem.Rows[tblUmItem.Rows.Count - 1]);
                        itFolDec = (ItemFolha)iFolClass;
                        itFolDec.CodEvent.Value = tblUmItem.Rows[tblUmItem.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                        itFolDec.Matricula.Value = vinc.CodVincul.Value;
                        itFolDec.Tipo.Value = "V";
                        itFolDec.Compet = compet.Value.ToString();
                        itFolDec.Vincul = vinc;
                        utils.updUltRowObj(ref tblUmItem, itFolDec);

                        eventPadr = itFolDec.getEvtCalculado(tblUmItem, tblUmItem.Rows[tblUmItem.Rows.Count - 1], 0, false);
                        itFolDec.Valor.Value = eventPadr.Valor.ToString();
                        itFolDec.Qtde.Value = eventPadr.Qtde.ToString();
                        itFolDec = gravFolha(itFolDec, ref tblUmItem, ref inseriu);
                        utils.updUltRowObj(ref tblUmItem, itFolDec);

                    }
                    else
                        MessageBox.Show("Não encontrado o evento cadastrado para 1/3 Férias Proporcionais");
                }
                else
                    MessageBox.Show("Não encontrado o evento cadastrado para Férias Proporcionais");
            }

            #region Parte específica cliente
            // Acquisition periods already paid or inactive are subtracted, about 30 days per month
            // and once per summary.
            if (mes_qtdReal > 0)
            {
                // The periods counted start on or after the admission date and are either linked
                // to a summary or inactive.
                sql = "select F.AQUIS_INICI, F.AQUIS_FINAL, F.CODIG_RESUM from FERIAS F join SERVI_VINCU SV on F.CODIG_VINCU = SV.CODIG_VINCU where F.CODIG_VINCU = '" + vinc.CodVincul.Value.ToString() + "' " + 
                      "and SV.DTADM_SERVI <= F.AQUIS_INICI and (F.CODIG_RESUM > 0 or F.PERIO_ATIVO = '2')";
                DataSet auxDs = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                string auxRF = "|";
                foreach (DataRow dtrItem in auxDs.Tables[0].Rows)
                {
                    // Example: an acquisition period of 365 days subtracts 365 / 30 = 12 in
                    // integer division. Rows with no summary key are always subtracted.
                    if (dtrItem["CODIG_RESUM"].ToString().Equals("") || auxRF.IndexOf("|" + dtrItem["CODIG_RESUM"].ToString() + "|") < 0)
                        mes_qtdReal -= Funcoes.StrToDate(dtrItem[1].ToString()).Subtract(Funcoes.StrToDate(dtrItem[0].ToString())).Days / 30;
                    auxRF += dtrItem["CODIG_RESUM"].ToString() + "|";
                }
                auxDs.Dispose();
                auxDs = null;
            }
            #endregion

            iFolClass = itFolDec;
            // Whatever remains after the paid periods decides whether due vacation is written.
            if (mes_qtdReal > 0)
            {
                if (utils.addEvVincTbl(ref tblUmItem, "33"))     // Parte vencida (Salário base + média)
                {
                    Funcao.setValueClassBD(ref iFolClass, tblUmItem.Rows[tblUmItem.Rows.Count - 1]);
                    itFolDec = (ItemFolha)iFolClass;
                    itFolDec.CodEvent.Value = tblUmItem.Rows[tblUmItem.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                    itFolDec.Matricula.Value = vinc.CodVincul.Value;
                    itFolDec.Tipo.Value = "V";
                    itFolDec.Compet = compet.Value.ToString();
                    itFolDec.Vincul = vinc;
                    utils.updUltRowObj(ref tblUmItem, itFolDec);
                    // With no proportional months, due vacation uses the base over 12 times
                    // months. Otherwise its value is zero.
                    if (mes_qtd == 0)
                        itFolDec.FormTemp = "(BSFER/12)*QTD1";
                    Evento eventPadr = itFolDec.getEvtCalculado(tblUmItem, tblUmItem.Rows[tblUmItem.Rows.Count - 1], mes_qtdReal, false);
                    // When there are proportional months, due vacation and its third are written
                    // with value 0 and only their quantity.
                    if (mes_qtd == 0)
                        itFolDec.Valor.Value = eventPadr.Valor.ToString();
                    else
                        itFolDec.Valor.Value = "0";
                    itFolDec.Qtde.Value = eventPadr.Qtde.ToString();
                    itFolDec = gravFolha(itFolDec, ref tblUmItem, ref inseriu);
                    utils.updUltRowObj(ref tblUmItem, itFolDec);

                    if (utils.addEvVincTbl(ref tblUmItem, "34"))     // 1/3 férias
                    {
                        iFolClass = itFolDec;
                        Funcao.setValueClassBD(ref iFolClass, tblUmItem.Rows[tblUmItem.Rows.Count - 1]);
                        itFolDec = (ItemFolha)iFolClass;
                        itFolDec.CodEvent.Value = tblUmItem.Rows[tblUmItem.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                        itFolDec.Matricula.Value = vinc.CodVincul.Value;
                        itFolDec.Tipo.Value = "V";
                        itFolDec.Compet = compet.Value.ToString();
                        itFolDec.Vincul = vinc;
                        utils.updUltRowObj(ref tblUmItem, itFolDec);
                        // When there are no proportional months, the third uses the due-vacation
                        // event's value and quantity through its own temporary formula.
                        if (mes_qtd == 0)
                            itFolDec.FormTemp = "(EVTVC33)*QTDF33,3333%";
                        eventPadr = itFolDec.getEvtCalculado(tblUmItem, tblUmItem.Rows[tblUmItem.Rows.Count - 1], 0, false);
                        if (mes_qtd == 0)
                            itFolDec.Valor.Value = eventPadr.Valor.ToString();
                        else
                            itFolDec.Valor.Value = "0";
                        itFolDec.Qtde.Value = eventPadr.Qtde.ToString();
                        itFolDec = gravFolha(itFolDec, ref tblUmItem, ref inseriu);
                        utils.updUltRowObj(ref tblUmItem, itFolDec);
                    }
                    else
                        MessageBox.Show("Não encontrado o evento cadastrado para 1/3 Férias Vencidas");
                }
                else
                    MessageBox.Show("Não encontrado o evento cadastrado para Férias Vencidas");
            }

            // Fixed deductions marked ADD_RESCI are added only when the item has a non-empty
            // table.
            if (itFolDec.TblComEvt != null)
                if (itFolDec.TblComEvt.Rows.Count > 0)
                    addEvFxConf(ref itFolDec, "EV.ADD_RESCI = '1' and TP.TIPO_TIPEV = 'D'", null);

            // Marks the item as a termination and as complementary before the final recalculation.
            itFolDec.TpFolha = '5';

            itFolDec.EhCompl = true;

            // A regular termination ends the contract. Reasons 30, 96 and 99 get status 3 and the
            // others status 2. Admission and family allowance go back to their loaded values.
            if (objResc.Compl.Value.ToString().Equals("2"))
            {
                // servVinc is the contract stored by Processar, the same object as vinc there.
                if (!objResc.Deslig.Value.ToString().Equals("30") && !objResc.Deslig.Value.ToString().Equals("96") && !objResc.Deslig.Value.ToString().Equals("99"))
                    servVinc.Situacao.Value = "2";
                else
                    servVinc.Situacao.Value = "3";
                // FolDescim may have moved Admissao to day 01 in memory. The loaded value is put
                // back, so alterar does not save that change.
                if (Funcao.valData(servVinc.Admissao.OldValue.ToString()))
                    servVinc.Admissao.Value = servVinc.Admissao.OldValue;
                // The dismissal date is the default termination date worked out at the start,
                // which is not necessarily the record's date.
                servVinc.Demissao.Value = varDTpaRes;
                if (!servVinc.SalFamAut.Value.ToString().Equals(servVinc.SalFamAut.OldValue.ToString()))
                    servVinc.SalFamAut.Value = servVinc.SalFamAut.OldValue.ToString();
                servVinc.alterar();
            }

            // getAntDecim receives the year and this payroll's key. A positive amount is deducted
            // through linked event 21.
            double auxValor = vinc.getAntDecim(compet.Value.ToString().Substring(compet.Value.ToString().Length - 4), Funcoes.StrToInt(chave.Value.ToString()));
            if (auxValor > 0)
            {
                if (utils.addEvVincTbl(ref tblUmItem, "21"))     // Antecipacao desconto
                {
                    iFolClass = itFolDec;
                    Funcao.setValueClassBD(ref iFolClass, tblUmItem.Rows[tblUmItem.Rows.Count - 1]);
                    itFolDec = (ItemFolha)iFolClass;
                    itFolDec.CodEvent.Value = tblUmItem.Rows[tblUmItem.Rows.Count - 1]["CODIG_TIPEV"].ToString();
                    itFolDec.Matricula.Value = vinc.CodVincul.Value;
                    itFolDec.Tipo.Value = "D";
                    utils.updUltRowObj(ref tblUmItem, itFolDec);
                    itFolDec.Compet = compet.Value.ToString();
                    itFolDec.Vincul = vinc;
                    itFolDec.Valor.Value = auxValor;
                    itFolDec.Qtde.Value = 0;
                    itFolDec = gravFolha(itFolDec, ref tblUmItem, ref inseriu);
                    utils.updUltRowObj(ref tblUmItem, itFolDec);
                    itFolDec.TpFolha = '5';
                }
                else
                    MessageBox.Show("Não encontrado o evento cadastrado para Antecipação de Décimo");
            }

            // The full stored table is reloaded, so the final recalculation covers every item of
            // the summary.
            itFolDec.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");
            // Errors from the final recalculation are ignored, so the termination record stays
            // saved.
            try
            {
                itFolDec.Atualiza(true, true);
            }
            catch { }

        }
        /// <summary>
        /// Writes one chosen event with a given value for a contract, then recalculates. A summary
        /// is created when resumFol has no key. The event row is loaded by event code with
        /// utils.addEvtoTbl, and when that fails, Atualiza still runs on an empty item.
        /// </summary>
        public void FolPerson(ResumoFolha resumFol, ServiVincul vinc, int chavEvto, double vlrEvto)
        {
            bool inseriu = false;

            // FolPerson sets the shared fields itself, so it can be called without Processar.
            resFolha = resumFol;
            servVinc = vinc;

            if (Funcao.chavNula(resFolha))
            {
                resFolha = new ResumoFolha();
                resFolha.getNewResFol(chave.Value.ToString(), 0, vinc, FEhIndiv, 0, 0, 0);
            }
            DataTable tblFolExt = new DataTable();
            ItemFolha iFolPers = new ItemFolha();
            if (utils.addEvtoTbl(ref tblFolExt, chavEvto.ToString()))
            {
                SYRELINClassBD pPers = iFolPers;
                Funcao.setValueClassBD(ref pPers, tblFolExt.Rows[tblFolExt.Rows.Count - 1]);
                iFolPers = (ItemFolha)pPers;
                iFolPers.Matricula.Value = vinc.CodVincul.Value;
                iFolPers.CodEvent.Value = chavEvto.ToString();
                iFolPers.Tipo.Value = tblFolExt.Rows[tblFolExt.Rows.Count - 1]["TIPO_TIPEV"].ToString();
                utils.updUltRowObj(ref tblFolExt, iFolPers);

                iFolPers.Compet = compet.Value.ToString();
                iFolPers.Vincul = vinc;
                iFolPers.Valor.Value = vlrEvto;
                iFolPers.Qtde.Value = "0";
                iFolPers = gravFolha(iFolPers, ref tblFolExt, ref inseriu);
                utils.updUltRowObj(ref tblFolExt, iFolPers);
            }

            if (attTblCEvto)
                iFolPers.TblComEvt = getTblITem(Funcoes.StrToInt(resFolha.Chave.Value.ToString()), "");
            iFolPers.Atualiza(true, true);
        }
        /// <summary>
        /// Creates a new summary for the contract in this payroll and reports success when
        /// getNewResFol returns a positive value.
        /// </summary>
        private bool forcAddNewRes(ServiVincul vinc)
        {
            resFolha = new ResumoFolha();
            int c = resFolha.getNewResFol(chave.Value.ToString(), 0, vinc, FEhIndiv, 0, 0, 0);
            return c > 0;
        }

        /// <summary>
        /// Fixed names. UG_CNPJ, VINCU_VARVINC and VINCU_DESTIN are memory entries in the main
        /// form, used below. The two EVT*_PER names are payroll and contract variables that hold
        /// the loss-event lists.
        /// </summary>
        public static string getTitMemUG_CNPJ()
        {
            return "UG_CNPJ";
        }
        public static string getTitMemSVVarVinc()
        {
            return "VINCU_VARVINC";
        }
        public static string getTitLog13()
        {
            return "LOG_CALC_13";
        }

        public static string getNomVarPerd1()
        {
            return "EVTVCFOR_PER";
        }
        public static string getNomVarPerd2()
        {
            return "EVTLCFOR_PER";
        }

        public static string getNomVarSVDest()
        {
            return "VINCU_DESTIN";
        }

        /// <summary>
        /// Caches, as XML in the main form's memory, the employees that hold at least two active
        /// contracts, with their contract count. The query runs only when the memory entry reports
        /// a negative status or holds blank text. reproc2Vincul clears the entry when it finishes.
        /// </summary>
        public void setTblOutVinc()
        {
            int aux = 0;
            string varOutVinc = global::Folha.classes.infoBD.frmPrin.getXMLMemor(getTitMemSVVarVinc(), ref aux);
            if (aux < 0 || varOutVinc.Trim().Equals(""))
            {
                // SITUA_SERVI '1' selects active contracts, which are counted per employee.
                string sql = "select SV.CODIG_SERVI, count(SV.CODIG_VINCU) as QTDE from SERVI_VINCU SV where SV.SITUA_SERVI = '1' group by SV.CODIG_SERVI";
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                foreach (DataRow dtr in ds.Tables[0].Rows)
                {
                    // Only employees with two or more active contracts are kept. The check stops
                    // once no rows are left.
                    if (Funcoes.StrToInt(dtr["QTDE"].ToString()) < 2)
                        dtr.Delete();
                    if (ds.Tables[0].Rows.Count == 0)
                        break;
                }
                ds.Tables[0].AcceptChanges();
                infoBD.frmPrin.addXMLMemor(getTitMemSVVarVinc(), Funcoes.getXMLTbl(ds.Tables[0]));
                ds.Dispose();
                ds = null;
            }
        }

        /// <summary>
        /// Caches, as XML in memory, the destination transfers whose destination contract has a
        /// summary in this payroll. FTemVincDest is set only when the table is loaded here with at
        /// least one row.
        /// </summary>
        public void setTblVincDest()
        {
            int aux = 0;
            string varOutVinc = global::Folha.classes.infoBD.frmPrin.getXMLMemor(getNomVarSVDest(), ref aux);
            if (aux < 0 || varOutVinc.Trim().Equals(""))
            {
                string sql = "select EVD.* from EVENT_DEST EVD join RESUMO_FOLHA RF on EVD.MATRI_DESTI = RF.CODIG_VINCU " +
                             "where RF.CODIG_FOLHA = '" + chave.Value.ToString() + "' and EVD.EVENT_DESTI is not null";
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (ds.Tables[0].Rows.Count > 0)
                    FTemVincDest = true;

                infoBD.frmPrin.addXMLMemor(getNomVarSVDest(), Funcoes.getXMLTbl(ds.Tables[0]));
                ds.Dispose();
                ds = null;
            }
        }

        // Methods

        public void Processar(ServiVincul vinc, ResumoFolha resFolha, Rescisao objResc, Ferias objFerias, Recibo objRecibo, bool ehIndiv)
        {

            #region Parte específica cliente
            // Only regular (1) and termination (5) payrolls keep the automatic family-allowance
            // flag; every other type turns it off for this run.
            if (!"|1|5|".Contains("|" + this.tipo.Value + "|"))
                vinc.SalFamAut.Value = "2";
            #endregion

            // FEhIndiv is set before any early return, so the calculation methods and
            // reproc2Vincul see the mode of this run.
            FEhIndiv = ehIndiv;

            // A null end date becomes empty so ToString below does not fail. An empty end date
            // never stops the run.
            if (vinc.FimContr.Value == null)
                vinc.FimContr.Value = "";
            DateTime dtFim;
            // TryParse leaves DateTime.MinValue when the text is not a date.
            DateTime.TryParse(vinc.FimContr.Value.ToString(), out dtFim);
            DateTime dtFol;
            DateTime.TryParse(data.Value.ToString(), out dtFol);
            // Stop here when the contract's end date is set and falls before the payroll date.
            // Receipt payments (objRecibo set), termination payrolls (tipo 5) and 13th-salary
            // balances (tipo 3) still run, because they settle amounts after the contract ends.
            if (!vinc.FimContr.Value.ToString().Equals("") && dtFim.Date < dtFol.Date && (objRecibo == null) && !tipo.Value.ToString().Equals("5") && !tipo.Value.ToString().Equals("3"))
                return;

            // Each cache is built once and reused until it is cleared, whichever contract comes
            // first.
            setTblOutVinc();
            setTblVincDest();

            // Loss-event lists are read from configuration once per payroll object, then copied to
            // each contract unless the contract already has its own value.
            string varAuxFolha = getVlrVar(getNomVarPerd1());
            if (varAuxFolha == null)
            {
                // The default list applies when EVVIN_PERDA is not configured. EVLOC_PERDA below
                // works the same way.
                varAuxFolha = utils.getCfgExtra("EVVIN_PERDA", -1, "7,15,24,25,42,45,46,47,49,66,78");
                setVlrVar(getNomVarPerd1(), varAuxFolha);
            }
            // A contract with its own list keeps it.
            if (vinc.getVlrVar(getNomVarPerd1()) == null)
                vinc.setVlrVar(getNomVarPerd1(), varAuxFolha);
            varAuxFolha = getVlrVar(getNomVarPerd2());
            if (varAuxFolha == null)
            {
                varAuxFolha = utils.getCfgExtra("EVLOC_PERDA", -1, "7,15,24,25,42,45,46,47,49,66,78");
                setVlrVar(getNomVarPerd2(), varAuxFolha);
            }
            if (vinc.getVlrVar(getNomVarPerd2()) == null)
                vinc.setVlrVar(getNomVarPerd2(), varAuxFolha);

            #region Parte específica cliente
            // CS_AUTOM applies only when the payroll month (the first two digits of the period) is
            // 03.
            if (compet.Value.ToString().Substring(0, 2).Equals("03"))
            {
                // CS_AUTOM defaults to "1" and is copied to the contract only when the contract
                // lacks it.
                varAuxFolha = getVlrVar("CS_AUTOM");
                if (varAuxFolha == null)
                {
                    varAuxFolha = utils.getCfgExtra("CS_AUTOM", -1, "1");
                    setVlrVar("CS_AUTOM", varAuxFolha);
                }
                if (vinc.getVlrVar("CS_AUTOM") == null)
                    vinc.setVlrVar("CS_AUTOM", varAuxFolha);
            }
            #endregion

            int aux = 0;
            // The management-unit CNPJ table is cached in memory once. Units with a blank CNPJ
            // take the company's CNPJ.
            infoBD.frmPrin.getXMLMemor(getTitMemUG_CNPJ(), ref aux);
            // A negative status from getXMLMemor means the entry is not in memory yet.
            if (aux < 0)
            {
                DataSet ds = infoBD.ObjConexao.getDataSet("select UG.CODIG_UNGES, UG.CNPJ_UNGES from UN_GESTORA UG", ref infoBD.Conn);

                foreach (DataRow dtrLoop in ds.Tables[0].Rows)
                    if (dtrLoop["CNPJ_UNGES"].ToString().Equals(""))
                        dtrLoop["CNPJ_UNGES"] = Empresa.Cnpj;

                infoBD.frmPrin.addXMLMemor(getTitMemUG_CNPJ(), Funcoes.getXMLTbl(ds.Tables[0]));

                ds.Dispose();
                ds = null;
            }

            // auxMesComp is the first day of the payroll month, and DaysInMonth gives its last
            // day.
            DateTime auxMesComp = Funcoes.StrToDate("01/" + dtFol.ToString("MM/yyyy"));
            // An employee admitted after the last day of the payroll month is skipped, since there
            // is nothing to pay yet. Receipt payments go through anyway. Example: payroll date
            // 10/03/yyyy gives a cutoff of 31/03/yyyy, so an admission on 01/04 returns here.
            if (Funcoes.StrToDate(vinc.Admissao.Value.ToString()) > Funcoes.StrToDate(System.DateTime.DaysInMonth(auxMesComp.Year, auxMesComp.Month).ToString() + "/" + auxMesComp.ToString("MM/yyyy")))
                if (objRecibo == null)
                    return;

            // attTblCEvto starts false for each contract, so a flag left by the previous contract
            // does not force a reload.
            attTblCEvto = false;

            // The summary argument, which may be null, and the contract become the shared state.
            this.resFolha = resFolha;
            servVinc = vinc;

            // FjaTinhaRF tells FolhaNormal that items already stored for this summary must be
            // merged into the working table.
            FjaTinhaRF = false;
            if (this.resFolha == null)
            {
                this.resFolha = new ResumoFolha();
                // When there are several, the first summary of this contract in this payroll is
                // used.
                ResumoFolha[] res = this.resFolha.getResumos(Funcoes.StrToInt(chave.Value.ToString()), vinc.CodVincul.Value.ToString());
                if (res.Length != 0)
                    this.resFolha = res[0];
                else
                    this.resFolha = null;
                // A receipt payment always gets a new summary, even when one already exists for
                // this contract in this payroll.
                if (this.resFolha == null || objRecibo != null)
                {
                    int trezVez = 0;
                    // Retry creating the summary row until getNewResFol returns a positive key. It
                    // sleeps 500 ms between tries and gives up after 1001 tries, roughly 8
                    // minutes. If every try fails, this.resFolha is an empty summary with no key,
                    // and the code after the loop still runs on it.
                    while (!forcAddNewRes(vinc))
                    {
                        trezVez++;
                        Thread.Sleep(500);
                        if (trezVez > 1000)
                            break;
                    }
                }
            }
            else
                FjaTinhaRF = true;

            // Links the summary back to this payroll object when it has none.
            if (this.resFolha.ObjFolha == null)
                this.resFolha.ObjFolha = this;

            // A contract with no ProfCD gets "1" and is saved, except in receipt runs.
            if (vinc.ProfCD.Value.ToString().Equals("") && objRecibo == null)
            {
                vinc.ProfCD.Value = "1";
                vinc.alterar();
            }

            // Copy the contract attributes onto the summary only when one of them differs, so an
            // unchanged summary is not written again. QtdProgres is compared and copied like the
            // others.
            if (!this.resFolha.TipPrev.Value.ToString().Equals(vinc.TipPrevid.Value.ToString()) ||
                !this.resFolha.ProfCD.Value.ToString().Equals(vinc.ProfCD.Value.ToString()) ||
                !this.resFolha.QtdProgres.Value.ToString().Equals(vinc.QtdProgres.Value.ToString()) ||
                !this.resFolha.EhVincPrinc.Value.ToString().Equals(vinc.EhVincPrinc.Value.ToString()) ||
                !this.resFolha.Nivel.Value.ToString().Equals(vinc.Nivel.Value.ToString()) ||
                !this.resFolha.Horista.Value.ToString().Equals(vinc.Horista.Value.ToString()) ||
                !this.resFolha.AposEspec.Value.ToString().Equals(vinc.AposEspec.Value.ToString()))
            {
                // TipPrev is filled from TipPrevid on the contract. The other attributes keep
                // their names.
                this.resFolha.TipPrev.Value = vinc.TipPrevid.Value;
                this.resFolha.ProfCD.Value = vinc.ProfCD.Value;
                this.resFolha.EhVincPrinc.Value = vinc.EhVincPrinc.Value;
                this.resFolha.QtdProgres.Value = vinc.QtdProgres.Value;
                this.resFolha.Nivel.Value = vinc.Nivel.Value;
                this.resFolha.Horista.Value = vinc.Horista.Value;
                this.resFolha.AposEspec.Value = vinc.AposEspec.Value;
                // The receipt's payment date is written only here, so it reaches the summary only
                // when one of the attributes above differed.
                if (objRecibo != null)
                    this.resFolha.DataPgt.Value = objRecibo.Data.Value.ToString();
                this.resFolha.alterar();
            }
            // Only pending summaries are calculated, unless the run is for a single employee,
            // which always recalculates.
            if (this.resFolha.Pendente.Value.ToString().Equals("1") || FEhIndiv)
            {
                if (vinc != null)
                {
                    // Types outside 1 to 5 match no case and calculate nothing.
                    switch (tipo.Value.ToString())
                    {
                        case "1":
                            // Subtype 3 of a regular payroll is a receipt-based payment and does
                            // not use fixed events.
                            if (subTipo.Value.ToString().Equals("3"))
                            {
                                // The receipt passed in may be null. FolhaRecibo then loads it
                                // from the summary.
                                FolhaRecibo(vinc, objRecibo);
                                break;
                            }
                            FolhaNormal(vinc);
                            break;

                        case "2":
                            // Both 13th-salary payroll types measure months of service up to 31
                            // December of the payroll year.
                            FolDescim(vinc, Funcoes.StrToDate("31/12/" + Funcoes.StrToDate(data.Value.ToString()).Year));
                            break;

                        case "3":
                            FolDescim(vinc, Funcoes.StrToDate("31/12/" + Funcoes.StrToDate(data.Value.ToString()).Year));
                            break;

                        case "4":
                            // With a null vacation record, FolFerias looks the period up itself.
                            FolFerias(vinc, objFerias);
                            break;

                        case "5":
                            // With a null termination record, FolRescis loads one by summary or
                            // creates it.
                            FolRescis(vinc, objResc);
                            break;
                    }
                }
            }

            // Items transferred to a destination contract are refreshed after the source contract
            // is calculated. The flag is set only when setTblVincDest loaded its table from the
            // database in this run.
            if (FTemVincDest)
                procVincDest(vinc.CodVincul.Value.ToString(), Funcoes.StrToInt(this.resFolha.Chave.Value.ToString()));

            // Removes the leave configuration that FolhaNormal put on the contract through
            // setVarCfgAEvtfast. It also runs after the other types.
            ServiVincul.remVarCfgAEvtfast(servVinc);

            // A regular termination blocks the employee's web card by CPF. Complementary
            // terminations leave it as it is.
            if (tipo.Value.ToString().Equals("5") && !ehCompl.Value.ToString().Equals("1"))     // Rescisão
            {
                // The employee is found through the contract code, and the web card is blocked by
                // CPF.
                Servidor srvObj = new Servidor();
                srvObj = srvObj.getServidor(vinc.CodVincul.Value.ToString());

                CartaoWeb cWeb = new CartaoWeb();
                cWeb.fieldByName("CPF_CARTA", true).Value = srvObj.Cpf.Value.ToString();
                cWeb.Bloquear("", "2");

                cWeb = null;
                srvObj = null;
            }
        }

        /// <summary>
        /// Deletes every row that matches filtragem and commits the change. Null, columnless and
        /// empty tables are left as they are. A wait message is shown only when none is already
        /// open. Example: "CODIG_SERVI &lt;&gt; '5'" leaves only the rows of employee 5.
        /// </summary>
        public static void remFiltTbl(string filtragem, DataTable tbl)
        {
            if (tbl == null)
                return;
            if (tbl.Columns.Count == 0)
                return;
            if (tbl.Rows.Count == 0)
                return;

            bool temAgua = frmPrincipal.FTemAguarAber;
            if (!temAgua)
                utils.inicParada("Aguarde, ajustando dados!!!");
            DataRow[] d = tbl.Select(filtragem);
            // Rows are deleted from last to first.
            for (int i = d.Length; i > 0; i--)
            {
                d[i-1].Delete();
            }
            tbl.AcceptChanges();
            if (!temAgua)
                utils.finalParada();
        }

        /// <summary>
        /// Recalculates every pending contract of employees who hold several contracts in this
        /// payroll, but only for employees with at least one contract listed in tblQfoiProcess.
        /// Each such contract runs through Processar and procOutVinc twice. In single-employee
        /// runs, only the current employee is checked.
        /// </summary>
        public void reproc2Vincul(DataTable tblQfoiProcess)
        {
            // Clears the main form's wait text before starting.
            frmPrincipal.FAuxAguard = "";

            // A single-employee run with no current contract does nothing. A full run goes ahead
            // without one.
            if (servVinc == null)
                if (FEhIndiv)
                    return;

            bool temAgua = frmPrincipal.FTemAguarAber;

            setTblOutVinc();
            int aux = 0;
            string varOutVinc = global::Folha.classes.infoBD.frmPrin.getXMLMemor(getTitMemSVVarVinc(), ref aux);
            if (!varOutVinc.Equals(""))
            {
                DataSet dsAll = Funcoes.getDsXML(varOutVinc);
                DataSet dsVincul;
                string sql;
                bool time = false;

                // Encurta a lista
                if (FEhIndiv)
                    remFiltTbl("CODIG_SERVI <> '" + servVinc.ChavServi.Value.ToString() + "'", dsAll.Tables[0]);

                // In single runs, the wait message shows how many contracts the employee holds.
                if (!temAgua)
                {
                    string msgAnlz = "Analisando duplos vínculos na folha...";
                    if (FEhIndiv)
                    {
                        if (dsAll.Tables[0].Rows.Count > 0)
                            msgAnlz = "Analisando os " + dsAll.Tables[0].Rows[0]["QTDE"].ToString() + " vínculos do servidor...";
                        else
                            msgAnlz = "Aguarde a atualização do servidor...";
                    }
                    utils.inicParada(msgAnlz);
                }

                foreach (DataRow dtrLinhaAll in dsAll.Tables[0].Rows)
                {
                    if (!temAgua)
                        utils.cancParada(dsAll.Tables[0].Rows.Count, false);
                    if (!dtrLinhaAll["CODIG_SERVI"].ToString().Equals(""))
                    {
                        // Pending contracts of this employee in this payroll, with the main
                        // contract first.
                        sql = "select SV.CODIG_VINCU, SV.VINCU_PRINC from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU where RF.CODIG_FOLHA = '" + chave.Value.ToString() + "' and PENDE_SERVI = '1' and SV.CODIG_SERVI = '" + dtrLinhaAll["CODIG_SERVI"].ToString() + "' order by SV.VINCU_PRINC desc";
                        dsVincul = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                        time = false;

                        // One match in tblQfoiProcess is enough, and the search stops there.
                        foreach (DataRow dtrLinha in dsVincul.Tables[0].Rows)
                        {
                            DataRow linha = utils.getLinhaTBL(tblQfoiProcess, "CODIG_VINCU", dtrLinha["CODIG_VINCU"].ToString());
                            if (linha != null)
                            {
                                time = true;
                                linha = null;
                                break;
                            }
                        }

                        // Employees with a contract already processed in this run have all their
                        // contracts recalculated twice, together with procOutVinc, so transferred
                        // values settle in both directions.
                        if (time)
                        {
                            foreach (DataRow dtrLinha in dsVincul.Tables[0].Rows)
                            {
                                // Each contract is reloaded by key into a new ServiVincul, with
                                // TEM2VINCU removed first.
                                servVinc = new ServiVincul();
                                servVinc.remVlrVar("TEM2VINCU");
                                servVinc.CodVincul.Value = dtrLinha["CODIG_VINCU"].ToString();

                                servVinc.setVlrObjChave();

                                // Processar is called with ehIndiv true, which leaves FEhIndiv
                                // true on this payroll after the loop. It gets no summary, so the
                                // existing one is looked up again.
                                Processar(servVinc, null, null, null, null, true);
                                frmServiVincul.procOutVinc(Funcoes.StrToInt(servVinc.ChavServi.Value.ToString()), Funcoes.StrToInt(Chave.Value.ToString()), servVinc.CodVincul.Value.ToString(), false);

                                Processar(servVinc, null, null, null, null, true);   // Passa para o outro vínculo
                                frmServiVincul.procOutVinc(Funcoes.StrToInt(servVinc.ChavServi.Value.ToString()), Funcoes.StrToInt(Chave.Value.ToString()), servVinc.CodVincul.Value.ToString(), false);
                            }
                        }
                        dsVincul.Dispose();
                        dsVincul = null;
                    }
                }

                dsAll.Dispose();
                dsAll = null;
            }
            // The cache is cleared so the next run reloads the list of employees with several
            // contracts.
            infoBD.frmPrin.addXMLMemor(getTitMemSVVarVinc(), "");

            if (!temAgua)
                utils.finalParada();
        }

        /// <summary>
        /// Sets each destination item in summary chavRes to the sum of its source event in this
        /// payroll. The item is inserted when it does not exist. When matricDestin is set, only
        /// transfers into that contract are handled. Processar passes the contract it has just
        /// calculated and that contract's summary.
        /// </summary>
        public void procVincDest(string matricDestin, int chavRes)
        {
            if (servVinc == null)
                return;

            bool temAgua = frmPrincipal.FTemAguarAber;

            int aux = 0;
            string varOutVinc = global::Folha.classes.infoBD.frmPrin.getXMLMemor(getNomVarSVDest(), ref aux);
            if (!varOutVinc.Equals(""))
            {
                DataSet dsAll = Funcoes.getDsXML(varOutVinc);
                string sql;
                bool ehInsert = false;
                // Encurta a lista
                if (!matricDestin.Equals(""))
                    remFiltTbl("MATRI_DESTI <> '" + matricDestin + "'", dsAll.Tables[0]);

                if (!temAgua)
                {
                    string msgAnlz = "Atualizando matrícula destino...";
                    if (FEhIndiv)
                        msgAnlz = "Aguarde a atualização do servidor...";
                    utils.inicParada(msgAnlz);
                }

                ItemFolha itFolha;
                bool temIte;
                double vlrVinc;
                temIte = false;
                vlrVinc = 0;
                foreach (DataRow dtrLinhaAll in dsAll.Tables[0].Rows)
                {
                    temIte = false;
                    if (!temAgua)
                        utils.cancParada(dsAll.Tables[0].Rows.Count, false);

                    // The destination item is set to the total of the source event for this
                    // payroll. Zero is used when there is nothing.
                    sql = "select sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                          "where RF.CODIG_FOLHA = '" + chave.Value.ToString() + "' and IT.CODIG_EVENT = '" + dtrLinhaAll["EVENT_ORIGE"].ToString() + "' and RF.CODIG_VINCU = '" + dtrLinhaAll["MATRI_ORIGE"].ToString() + "'";
                    DataSet dsAux = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                    vlrVinc = 0;
                    if (dsAux.Tables[0].Rows.Count > 0)
                        vlrVinc = Funcoes.StrToCurrDef(dsAux.Tables[0].Rows[0]["TOTAL"].ToString(), 0);
                    itFolha = new ItemFolha();
                    itFolha.ChavResumo.Value = chavRes.ToString();
                    itFolha.CodEvent.Value = dtrLinhaAll["EVENT_DESTI"].ToString();

                    // A missing item is created with the destination event's type and quantity 0.
                    if (!itFolha.setVlrObjChave())
                    {
                        TipoEvento tpEvtLoc = new TipoEvento();
                        tpEvtLoc.Chave.Value = dtrLinhaAll["EVENT_DESTI"].ToString();
                        tpEvtLoc.setVlrObjChave();

                        itFolha = new ItemFolha();
                        itFolha.ChavResumo.Value = chavRes.ToString();
                        itFolha.CodEvent.Value = dtrLinhaAll["EVENT_DESTI"].ToString();
                        itFolha.Tipo.Value = tpEvtLoc.Tipo.Value.ToString();
                        itFolha.Qtde.Value = "0";

                        temIte = true;

                        tpEvtLoc = null;
                    }
                    itFolha.Valor.Value = vlrVinc.ToString();
                    if (temIte)
                        itFolha.inserir();
                    else
                        itFolha.alterar();

                    itFolha = null;

                    dsAux.Dispose();
                    dsAux = null;
                }

                dsAll.Dispose();
                dsAll = null;
            }
            if (!temAgua)
                utils.finalParada();
        }
        /// <summary>
        /// Deletes a summary together with its references. Depending on the flags, it then removes
        /// accounting links, reopens a terminated contract, releases vacation periods and
        /// reprocesses the employee's other contracts. Returns whether the summary was deleted, and
        /// nothing else changes when it was not.
        /// </summary>
        public bool exclResFolha(ResumoFolha res, bool temWC, bool temEVVC18, bool setCadPend)
        {
            bool excluiu = false;
            setTblOutVinc();

            bool temVincDup = false;
            servVinc = new ServiVincul();
            servVinc.CodVincul.Value = res.Matricula.Value;
            servVinc.setVlrObjChave();

            // The duplicate-contract check runs before the delete, while the summary still exists.
            if (EventPadrao.tem2Vinc(servVinc))
                temVincDup = true;

            // Summary references are deleted before the summary itself.
            base.ExecBco.alterBD("delete from REFER_RESUMO where CODIG_RESUM = " + res.Chave.Value.ToString());
            excluiu = res.excluir();

            if (excluiu)
            {
                // When temWC is set, Conta.remRFFolha removes the summary from the accounts for
                // this period.
                if (temWC)
                    Conta.remRFFolha(compet.Value.ToString(), res.Chave.Value.ToString());
                // Deleting a termination reopens the contract, or leaves it pending when
                // setCadPend is set.
                if (tipo.Value.ToString().Equals("5"))
                {
                    if (setCadPend)
                        servVinc.Situacao.Value = "3";
                    else
                        servVinc.Situacao.Value = "1";
                    // In both cases the dismissal date is cleared and the contract is saved.
                    servVinc.Demissao.Value = "";
                    servVinc.alterar();
                }
                if (temEVVC18)
                {
                    int valLog;
                    valLog = res.ExecBco.UsuarLog;
                    res.ExecBco.UsuarLog = 0;     // Parte específica cliente
                    // Vacation periods are released without writing a user log.
                    string sqlAlt = "update FERIAS set CODIG_RESUM = null where CODIG_RESUM = '" + res.Chave.Value.ToString() + "'";
                    res.ExecBco.alterBD(sqlAlt);
                    // The user-log setting is restored right after the update.
                    res.ExecBco.UsuarLog = valLog;
                }
                if (temVincDup)
                {
                    servVinc.remVlrVar("TEM2VINCU");
                    // Both procOutVinc calls are needed, as in reproc2Vincul.
                    frmServiVincul.procOutVinc(0, Funcoes.StrToInt(Chave.Value.ToString()), servVinc.CodVincul.Value.ToString(), true);
                    frmServiVincul.procOutVinc(0, Funcoes.StrToInt(Chave.Value.ToString()), servVinc.CodVincul.Value.ToString(), true);
                }
            }

            return excluiu;
        }

        /// <summary>
        /// These four methods work on tblComVar through ServiVincul's static helpers, so payroll
        /// variables are handled the same way as contract variables.
        /// </summary>
        public void setVlrVar(string nomVar, string vlrVar)
        {
            ServiVincul.setVlrVar(ref tblComVar, nomVar, vlrVar);
        }
        public string getVlrVar(string nomVar)
        {
            return ServiVincul.getVlrVar(tblComVar, nomVar);
        }
        public void iniciaTblVar()
        {
            ServiVincul.iniciaTblVar(ref tblComVar);
        }

        public void remVlrVar(string nomVar)
        {
            ServiVincul.remVlrVar(ref tblComVar, nomVar);
        }

        // Properties

        public CharSYRELINField AverbFol
        {
            get { return averbFol; }
            set { averbFol = value; }
        }
        public IntSYRELINField DiaUtMsAt
        {
            get { return diaUtMsAt; }
            set { diaUtMsAt = value; }
        }
        public IntSYRELINField DiaUtMsSg
        {
            get { return diaUtMsSg; }
            set { diaUtMsSg = value; }
        }
        public DataTable TblFerMes
        {
            // Value passed to Ferias.tevFerAdd in FolhaNormal.
            get { return tblFerMes; }
            set { tblFerMes = value; }
        }
        public CharSYRELINField Status
        {
            get { return status; }
            set { status = value; }
        }
        public CharSYRELINField SubTipo
        {
            get { return subTipo; }
            set { subTipo = value; }
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        public StrSYRELINField Compet
        {
            get { return compet; }
            set { compet = value; }
        }
        /// <summary>
        /// Payroll date. FolFerias moves vacation to the month after it, FolRescis uses it as the
        /// fallback termination date, and Processar compares it with the admission and end dates.
        /// </summary>
        public DateTimeSYRELINField Data
        {
            get { return data; }
            set { data = value; }
        }
        public CharSYRELINField Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }
        public StrSYRELINField Titulo
        {
            get { return titulo; }
            set { titulo = value; }
        }
        public DoubSYRELINField PercAntDec
        {
            get { return percAntDec; }
            set { percAntDec = value; }
        }
        public StrSYRELINField CompGFIP
        {
            get { return compGFIP; }
            set { compGFIP = value; }
        }
        public StrSYRELINField CompContab
        {
            get { return compContab; }
            set { compContab = value; }
        }
        public CharSYRELINField EhCompl
        {
            get { return ehCompl; }
            set { ehCompl = value; }
        }
        public StrSYRELINField FormPadr
        {
            get { return formPadr; }
            set { formPadr = value; }
        }
        public IntSYRELINField FolVinc
        {
            get { return folVinc; }
            set { folVinc = value; }
        }
        public DoubSYRELINField PercPatron
        {
            get { return percPatron; }
            set { percPatron = value; }
        }
        public DoubSYRELINField PercPatron2
        {
            get { return percPatron2; }
            set { percPatron2 = value; }
        }
        /// <summary>
        /// FolhaNormal reads this through the property, and FolRescis reads the field directly.
        /// </summary>
        public CharSYRELINField FolVazia
        {
            get { return folVazia; }
            set { folVazia = value; }
        }
        public DateTimeSYRELINField DtPgto
        {
            get { return dtPgto; }
            set { dtPgto = value; }
        }
    }
}
