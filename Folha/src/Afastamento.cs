/*
 * Maps rows of the AFAST_MATERNIDADE leave table onto typed fields and works out, from a link's
 * leave rows, its functional situation for one month. Both constructors run inicClasse, which sets
 * the base query and alias and then binds every field to its column, so all other members rely on
 * it having run. getSitVinc chooses one leave row, either by a forced type or by getPriorid's
 * preference for type 50. It copies that row into this instance's fields and fills a SitFuncional.
 * addARemfastAtest keeps the matching ATESTADO record in step with a leave's dates and note.
 */
using System;
using System.Data;

using comum;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha
{
    public class Afastamento : SYRELINClassBD
    {
        private void inicClasse()
        {
            // The executor wraps the shared infoBD connection; addARemfastAtest and
            // utils.getDsBdOuMemor both use it, the first for SQL date formatting.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // The join brings in CODIG_SERVI, so the chavServ field has a column to map even
            // though its field is declared against SERVIDOR.
            SqlPadrao = "select AF.*, SV.CODIG_SERVI from AFAST_MATERNIDADE AF join SERVI_VINCU SV on AF.CODIG_VINCU = SV.CODIG_VINCU";
            StrApelid = "AF";
            StrTitul = "Afastamentos";
            // Column names are assigned only here, so a field read before this call has no
            // NomField.
            atualCampos();
        }

        //esocial
        private StrSYRELINField codVincul = new StrSYRELINField("AFAST_MATERNIDADE", "(15)");
        private DateTimeSYRELINField inicio = new DateTimeSYRELINField("AFAST_MATERNIDADE");
        private DateTimeSYRELINField fim = new DateTimeSYRELINField("AFAST_MATERNIDADE");
        private IntSYRELINField tipo = new IntSYRELINField("AFAST_MATERNIDADE");
        private StrSYRELINField observacao = new StrSYRELINField("AFAST_MATERNIDADE", "(500)");
        private DoubSYRELINField remBase = new DoubSYRELINField("AFAST_MATERNIDADE");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("AFAST_MATERNIDADE");
        private CharSYRELINField mesmAfast60 = new CharSYRELINField("AFAST_MATERNIDADE");
        private CharSYRELINField tipAcidTrans = new CharSYRELINField("AFAST_MATERNIDADE");
        private StrSYRELINField cnpjSessao = new StrSYRELINField("AFAST_MATERNIDADE", "(14)");
        private CharSYRELINField onusSessao = new CharSYRELINField("AFAST_MATERNIDADE");
        private StrSYRELINField idEnvio1 = new StrSYRELINField("AFAST_MATERNIDADE", "(15)");
        private StrSYRELINField recESocial = new StrSYRELINField("AFAST_MATERNIDADE", "(30)");
        private StrSYRELINField idEnvio2 = new StrSYRELINField("AFAST_MATERNIDADE", "(15)");
        private StrSYRELINField recESocialTerm = new StrSYRELINField("AFAST_MATERNIDADE", "(30)");
        private DateTimeSYRELINField inicAtest = new DateTimeSYRELINField("AFAST_MATERNIDADE");

        /// <summary>
        /// Filled from the joined CODIG_SERVI column; it is not a column of AFAST_MATERNIDADE.
        /// </summary>
        private IntSYRELINField chavServ = new IntSYRELINField("SERVIDOR");
        /// <summary>
        /// Optional; when present, auxgetSitVinc records the first in-month leave type in it under
        /// TP_AFAST_MES.
        /// </summary>
        private ServiVincul FSv = null;

        ////////////////////////////////////////////////////////////////////////////

        private void atualCampos()
        {
            // CODIG_VINCU and INICI_MATER together form the primary key, so one link can have
            // several leaves as long as their start dates differ.
            codVincul.NomField = "CODIG_VINCU";
            codVincul.isChavPrim = true;
            codVincul.ApelidField = "Matrícula";
            inicio.NomField = "INICI_MATER";
            inicio.isChavPrim = true;
            inicio.ApelidField = "Data inicial";
            fim.NomField = "FINAL_MATER";
            fim.ApelidField = "Data final";
            tipo.NomField = "TIPOS_AFAST";
            tipo.ApelidField = "Tipo de Afastamento";
            observacao.NomField = "OBSER_AFAST";
            observacao.ApelidField = "Observação";
            remBase.NomField = "REMBS_AFAST";
            remBase.ApelidField = "Remuneração Base";
            data.NomField = "DATA_APEND";
            data.ApelidField = "Data da inclusão";
            chavServ.NomField = "CODIG_SERVI";
            chavServ.ApelidField = "Chave do servidor";

            //esocial
            mesmAfast60.NomField = "MES60_AFAST";
            tipAcidTrans.NomField = "TPACI_AFAST";
            cnpjSessao.NomField = "CNPJ_SESSA";
            onusSessao.NomField = "ONUS_SESSA";
            idEnvio1.NomField = "IDENT_ENVI1";
            recESocial.NomField = "RECIB_ESOCI";
            idEnvio2.NomField = "IDENT_ENVI2";
            recESocialTerm.NomField = "RECIB_ESOCI_TERM";
            inicAtest.NomField = "INICI_ATEST";

            // The order of this array is the order in which the base class sees the fields;
            // chavServ is last because it comes from the join.
            SYRELINField[] c = { codVincul, inicio, fim, tipo, observacao, remBase, data, mesmAfast60, tipAcidTrans,
                             cnpjSessao, onusSessao, idEnvio1, recESocial, idEnvio2, recESocialTerm, inicAtest, chavServ };
            this.Campos = c;
        }

        public override void Consultar(string wherAux)
        {

        }


        public DateTimeSYRELINField Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
        public DoubSYRELINField RemBase
        {
            get { return this.remBase; }
            set { this.remBase = value; }
        }
        public StrSYRELINField CodVincul
        {
            get { return this.codVincul; }
            set { this.codVincul = value; }
        }
        public DateTimeSYRELINField Inicio
        {
            get { return this.inicio; }
            set { this.inicio = value; }
        }
        public DateTimeSYRELINField Fim
        {
            get { return this.fim; }
            set { this.fim = value; }
        }
        public IntSYRELINField Tipo
        {
            get { return this.tipo; }
            set { this.tipo = value; }
        }
        public StrSYRELINField Observacao
        {
            get { return this.observacao; }
            set { this.observacao = value; }
        }
        //esocial
        public CharSYRELINField MesmAfast60
        {
            get { return this.mesmAfast60; }
            set { this.mesmAfast60 = value; }
        }
        public CharSYRELINField TipAcidTrans
        {
            get { return this.tipAcidTrans; }
            set { this.tipAcidTrans = value; }
        }
        public StrSYRELINField CnpjSessao
        {
            get { return this.cnpjSessao; }
            set { this.cnpjSessao = value; }
        }
        public CharSYRELINField OnusSessao
        {
            get { return this.onusSessao; }
            set { this.onusSessao = value; }
        }
        public IntSYRELINField ChavServ
        {
            get { return this.chavServ; }
            set { this.chavServ = value; }
        }
        public StrSYRELINField IdEnvio1
        {
            get { return this.idEnvio1; }
            set { this.idEnvio1 = value; }
        }
        public StrSYRELINField RecESocial
        {
            get { return this.recESocial; }
            set { this.recESocial = value; }
        }
        public StrSYRELINField IdEnvio2
        {
            get { return this.idEnvio2; }
            set { this.idEnvio2 = value; }
        }
        public StrSYRELINField RecESocialTerm
        {
            get { return this.recESocialTerm; }
            set { this.recESocialTerm = value; }
        }
        public DateTimeSYRELINField InicAtest
        {
            get { return this.inicAtest; }
            set { this.inicAtest = value; }
        }
        ////////////////////////////////////////////////////////////////////////////

        public Afastamento()
        {
            inicClasse();
        }
        /// <summary>
        /// Same as the default constructor, but also keeps the link object so getSitVinc can store
        /// TP_AFAST_MES on it.
        /// </summary>
        public Afastamento(ServiVincul sv)
        {
            inicClasse();
            FSv = sv;
        }

        /// <summary>
        /// Finds the certificate whose link and start date equal the leave's and then inserts,
        /// updates or deletes it so it mirrors the leave.
        /// </summary>
        public static void addARemfastAtest(Afastamento afast, bool ehExclusao)
        {
            // Quotes in the link code are doubled for the literal, and the start date is reparsed
            // and formatted by the leave's own ExecBco, so afast must have been constructed
            // normally.
            string sql = "select CODIG_ATEST from ATESTADO where CODIG_VINCU = '" + afast.CodVincul.Value.ToString().Replace("'", "''") +
                        "' and INICI_ATEST = '" + afast.ExecBco.getFormDatSQL(comum.Funcoes.StrToDate(afast.Inicio.Value.ToString())) + "'";
            bool deuCert = false;
            DataSet dtst = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            Atestado atst = new Atestado();
            // Only the first matching row is read, and an empty CODIG_ATEST counts as not found.
            if (dtst.Tables[0].Rows.Count > 0)
                if (!dtst.Tables[0].Rows[0]["CODIG_ATEST"].ToString().Equals(""))
                {
                    atst.Chave.Value = dtst.Tables[0].Rows[0]["CODIG_ATEST"].ToString();
                    atst.setVlrObjChave();
                    deuCert = true;
                }
            dtst.Dispose();
            dtst = null;
            if (deuCert) atst.setVlrObjChave();

            // Dates and note are copied before branching, so both insert and update carry the
            // leave's current values.
            atst.Inicio.Value = afast.Inicio.Value.ToString();
            atst.Fim.Value = afast.Fim.Value.ToString();
            atst.Observacao.Value = afast.Observacao.Value.ToString();
            // Cases: not found and not deleting inserts with a new sequential key and the leave's
            // link; found and deleting removes it; found otherwise updates it; not found while
            // deleting does nothing.
            if ((!deuCert) && (!ehExclusao))
            {
                atst.CodVincul.Value = afast.CodVincul.Value.ToString();
                atst.Chave.Value = infoBD.getSequencial(atst.Chave, null);
                atst.inserir();
            }
            else
                if (deuCert)
            {
                if (ehExclusao) atst.excluir();
                else atst.alterar();
            }
            atst = null;
        }
        //--------------------------------------------------------
        private int getPriorid(DataRow[] regs, string matricula,
                               DateTime primDia, DateTime ultDia, out int outAfastMes)
        {
            // Scans the rows twice over the month window: first for a preferred type, then for any
            // other type of the same link in that window, returned through outAfastMes.
            int auxTpAfast = 0;
            outAfastMes = 0;
            // Pipe-delimited list of preferred types; the surrounding pipes stop a type such as 5
            // from matching inside 50.
            string outros = "|50|";
            // Overlap test: end on or after the first day and start on or before the last. An
            // unparsable end becomes MinValue and fails; an unparsable start becomes MinValue and
            // passes.
            foreach (DataRow dr in regs)
                if ((comum.Funcoes.StrToDateDef(dr["FINAL_MATER"].ToString(), DateTime.MinValue) >= primDia) &&
                    (comum.Funcoes.StrToDateDef(dr["INICI_MATER"].ToString(), DateTime.MinValue) <= ultDia))
                    if (dr["CODIG_VINCU"].ToString().Equals(matricula))
                        if (outros.IndexOf("|" + dr["TIPOS_AFAST"].ToString() + "|") >= 0)
                        {
                            auxTpAfast = comum.Funcoes.StrToIntDef(dr["TIPOS_AFAST"].ToString(), 0);
                            break;
                        }

            // The second pass runs only when a preferred type was found. Example: rows of type 50
            // and 12 both touching March return 50 with outAfastMes 12, while a lone type 12
            // returns 0 with outAfastMes 0.
            if (auxTpAfast > 0)
            {
                foreach (DataRow dr in regs)
                    if ((comum.Funcoes.StrToDateDef(dr["FINAL_MATER"].ToString(), DateTime.MinValue) >= primDia) &&
                        (comum.Funcoes.StrToDateDef(dr["INICI_MATER"].ToString(), DateTime.MinValue) <= ultDia))
                        if (dr["CODIG_VINCU"].ToString().Equals(matricula))
                            if (auxTpAfast != comum.Funcoes.StrToIntDef(dr["TIPOS_AFAST"].ToString(), 0))
                            {
                                outAfastMes = comum.Funcoes.StrToIntDef(dr["TIPOS_AFAST"].ToString(), 0);
                                break;
                            }
            }
            return auxTpAfast;
        }
        //--------------------------------------------------------
        private SitFuncional auxgetSitVinc(string compet, DataTable tblCAfast, int chaveServi, int chavAfast)
        {
            // Accepts the competence as MMyyyy or MM/yyyy; for example 032024 becomes 03/2024.
            if (compet.IndexOf("/") < 0)
                compet = compet.Insert(2, "/");

            SitFuncional retSitFunc = new SitFuncional();
            Componentes.SYRELIN.Bases.Tipos.SitFunc situac = Componentes.SYRELIN.Bases.Tipos.SitFunc.stAtivo;
            DateTime primDia = comum.Funcoes.StrToDate("01/" + compet);
            // The last day comes from DaysInMonth(year, month). For 02/2024 that gives 29, so
            // ultDia is 29/02/2024.
            DateTime ultDia = comum.Funcoes.StrToDate(DateTime.DaysInMonth(comum.Funcoes.StrToInt(compet.Substring(3)), comum.Funcoes.StrToInt(compet.Substring(0, 2))).ToString() +
                                                     "/" + compet);
            // Both situations start as active and stay so when no leave row is chosen.
            retSitFunc.NoExerc = situac;
            retSitFunc.NoMes = situac;
            string auxInic = "";
            string auxFim = "";
            // The value -1 marks that no row was chosen; it is turned into TipoAfast = -1 at the
            // end.
            string auxTipo = "-1";
            string auxObs = "";
            TipoAfastam2 taMens = null;
            bool seqFa = false;

            //esocial
            int chavAfastMesTodo = 0;
            int aux = 0;

            // Without a supplied table the rows are read for this instance's codVincul, which must
            // already be set; a positive chaveServi widens the query to every link of that server.
            if (tblCAfast == null)
            {
                string sql = "select AF.* from AFAST_MATERNIDADE AF join SERVI_VINCU SV on AF.CODIG_VINCU = SV.CODIG_VINCU ";
                if (!(chaveServi > 0))
                    sql += "where AF.CODIG_VINCU = '" + codVincul.Value.ToString().Replace("'", "''") + "'";
                else
                    sql += "where SV.CODIG_SERVI = '" + chaveServi.ToString() + "'";

                // Type 84 is left out, and sorting by end date descending makes the first eligible
                // row the one that ends latest.
                sql += " and AF.TIPOS_AFAST <> '84'";
                sql += " order by AF.FINAL_MATER desc";

                DataSet dtst = utils.getDsBdOuMemor(codVincul.Value.ToString(), codVincul.Value.ToString(), "AFAST_MATERNIDADE", sql, ExecBco);
                // The preferred-type rule applies only when no type is forced by chavAfast.
                if ((chavAfast == 0) && (dtst.Tables[0].Rows.Count > 0))
                    aux = getPriorid(dtst.Tables[0].Select("CODIG_VINCU = '" + codVincul.Value.ToString() + "'"),
                                     codVincul.Value.ToString(), primDia, ultDia, out chavAfastMesTodo);
                foreach (DataRow dr in dtst.Tables[0].Rows)
                {
                    // seqFa marks rows to skip because their type differs from the preferred or
                    // forced one; a forced type is tested second and so decides. With neither,
                    // seqFa stays false and the first row is taken.
                    if (aux > 0)
                        seqFa = !dr["TIPOS_AFAST"].ToString().Equals(aux.ToString());
                    if (chavAfast > 0)
                        seqFa = !dr["TIPOS_AFAST"].ToString().Equals(chavAfast.ToString());
                    // Only the first row that is not skipped is copied; later rows leave the
                    // choice alone.
                    if ((auxInic.Equals("") && (!seqFa)))
                    {
                        auxInic = dr["INICI_MATER"].ToString();
                        auxFim = dr["FINAL_MATER"].ToString();
                        auxTipo = dr["TIPOS_AFAST"].ToString();
                        auxObs = dr["OBSER_AFAST"].ToString();
                    }
                    // The test reads auxTipo, the chosen row's type, not the current row's. When
                    // that type has no event code it sets JaTeveSusp and ends the scan.
                    if ((!auxTipo.Trim().Equals("")) && (!auxTipo.Equals("-1")))
                    {
                        taMens = new TipoAfastam2();
                        taMens.Chave = comum.Funcoes.StrToInt(auxTipo.Trim());
                        taMens.setDesObj();
                        if (taMens.CodEvto == 0)
                        {
                            retSitFunc.JaTeveSusp = true;
                            break;
                        }
                    }
                }
                dtst.Dispose();
                dtst = null;
            }
            else
            {
                // The supplied table is filtered only by link; no sort or type-84 filter is
                // applied, so the table's own row order decides which row is first.
                DataRow[] drs = tblCAfast.Select("CODIG_VINCU = '" + codVincul.Value.ToString() + "'");
                if (chavAfast == 0)
                    aux = getPriorid(drs, codVincul.Value.ToString(), primDia, ultDia, out chavAfastMesTodo);

                foreach (DataRow dr in drs)
                {
                    if (aux > 0)
                        seqFa = !dr["TIPOS_AFAST"].ToString().Equals(aux.ToString());
                    if (chavAfast > 0)
                        seqFa = !dr["TIPOS_AFAST"].ToString().Equals(chavAfast.ToString());
                    if ((auxInic.Equals("") && (!seqFa)))
                    {
                        auxInic = dr["INICI_MATER"].ToString();
                        auxFim = dr["FINAL_MATER"].ToString();
                        auxTipo = dr["TIPOS_AFAST"].ToString();
                        auxObs = dr["OBSER_AFAST"].ToString();
                    }
                    if ((!auxTipo.Equals("")) && (!auxTipo.Equals("-1")))
                    {
                        taMens = new TipoAfastam2();
                        taMens.Chave = comum.Funcoes.StrToInt(auxTipo);
                        taMens.setDesObj();
                        if (taMens.CodEvto == 0)
                        {
                            retSitFunc.JaTeveSusp = true;
                            break;
                        }
                    }
                }
            }
            taMens = null;
            // The chosen row is applied only when its end year is the competence year or later. A
            // leave ending 15/01/2024 still counts for 03/2024, but one ending in 2023 does not.
            if ((!auxInic.Equals("")) && (!auxFim.Equals("")))
            {
                if ((comum.Funcoes.StrToDate(auxFim).Year >= primDia.Year) && (!auxTipo.Equals("")))
                {
                    // Side effect: the chosen row is written into this instance's fields, where
                    // the properties expose it after the call.
                    inicio.Value = auxInic;
                    fim.Value = auxFim;
                    tipo.Value = auxTipo;
                    observacao.Value = auxObs;
                    retSitFunc.InicAfast = comum.Funcoes.StrToDate(auxInic);
                    taMens = new TipoAfastam2();
                    taMens.Chave = comum.Funcoes.StrToInt(auxTipo);
                    taMens.setDesObj();
                    situac = taMens.Situacao;
                    // An active type that suspends pay is reported as stSuspPgto.
                    if ((situac == Componentes.SYRELIN.Bases.Tipos.SitFunc.stAtivo) && (taMens.SuspPgto))
                        situac = Componentes.SYRELIN.Bases.Tipos.SitFunc.stSuspPgto;
                    // NoExerc reflects the leave even when it lies outside the month. A disability
                    // retirement takes its event through getEvByEvVinc(85); other cases use the
                    // type's own event code.
                    retSitFunc.NoExerc = situac;
                    //esocial
                    if (situac == Componentes.SYRELIN.Bases.Tipos.SitFunc.stAposInval)
                        retSitFunc.ChavEvtoAf = TipoEvento.getEvByEvVinc(85);
                    else
                        retSitFunc.ChavEvtoAf = taMens.CodEvto;
                    // A vacancy situation whose type has no event code never reaches the monthly
                    // fields.
                    if (taMens.CodEvto > 0 || (situac != Componentes.SYRELIN.Bases.Tipos.SitFunc.stVacancia && situac != Componentes.SYRELIN.Bases.Tipos.SitFunc.stVacancia2))
                        if ((comum.Funcoes.StrToDate(auxFim) >= primDia) && (comum.Funcoes.StrToDate(auxInic) <= ultDia))
                        {
                            // NoMes changes only when the leave overlaps the month.
                            retSitFunc.NoMes = situac;
                            // AfastMesTodo needs the end on or after the last day. For March 2024,
                            // an end of 31/03/2024 qualifies and an end of 30/03/2024 does not.
                            if (comum.Funcoes.StrToDate(auxFim) >= ultDia)
                                retSitFunc.AfastMesTodo = true;

                            if (FSv != null)
                            {
                                // The first call that finds an in-month leave stores its type;
                                // later calls keep that value.
                                string tpAfastMemMes = FSv.getVlrVar("TP_AFAST_MES");
                                if (tpAfastMemMes == null)
                                    FSv.setVlrVar("TP_AFAST_MES", tipo.Value.ToString());
                            }
                        }

                    taMens = null;
                }
            }
            // This is the other in-month type found by getPriorid, and 0 when a type was forced or
            // none was found.
            retSitFunc.ChavOutAfast = chavAfastMesTodo;
            if (!auxTipo.Equals("-1"))
                retSitFunc.TipoAfast = comum.Funcoes.StrToIntDef(auxTipo.Trim(), 0);
            else
                retSitFunc.TipoAfast = -1;

            return retSitFunc;
        }
        //--------------------------------------------------------
        public SitFuncional getSitVinc(string compet, DataTable tblCAfast, int chaveServi = 0)
        {
            // Passing 0 as the forced type lets getPriorid choose the row.
            return auxgetSitVinc(compet, tblCAfast, chaveServi, 0);
        }
        //--------------------------------------------------------
        public SitFuncional getSitVinc(string compet, DataTable tblCAfast, int chaveServi, int chavAfast)
        {
            // A positive chavAfast skips rows of any other type, so only a leave of that type can
            // be chosen.
            return auxgetSitVinc(compet, tblCAfast, chaveServi, chavAfast);
        }
    }
}
