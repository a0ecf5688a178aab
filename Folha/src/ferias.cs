/*
 * Maps the FERIAS table, one row per acquisition period of an employment link, and answers payroll
 * questions about those periods. Each lookup builds SQL text from the link code and dates, copies
 * the chosen row into a fresh Ferias through Funcao.setValueClassBD, and returns it. Most getters
 * return an empty Ferias rather than null when nothing matches. getFerias and getUltFerDisp first
 * derive an anchor date from the link's acquisition start, and when no stored period fits they
 * call addFerNaMarra to compute and insert one. The tevFerAdd overloads and tevFerVincRes read the
 * payroll result tables that refer to these periods.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using comum;
using Folha.classes;
using Folha.forms;

namespace Folha
{
    public class Ferias : SYRELINClassBD
    {
        /// <summary>
        /// Together with aquiInic this is the primary key, as set in atualCampos; the link code is
        /// limited to 15 characters.
        /// </summary>
        StrSYRELINField codVincu = new StrSYRELINField("FERIAS", "(15)");
        DateTimeSYRELINField aquiInic = new DateTimeSYRELINField("FERIAS");
        DateTimeSYRELINField aquiFinal = new DateTimeSYRELINField("FERIAS");
        DateTimeSYRELINField gozoInic = new DateTimeSYRELINField("FERIAS");
        DateTimeSYRELINField gozoFinal = new DateTimeSYRELINField("FERIAS");
        /// <summary>
        /// A period counts as open while this column is null, as getWherEmAbert and getPrimFerDisp
        /// use it.
        /// </summary>
        IntSYRELINField chavResum = new IntSYRELINField("FERIAS");
        /// <summary>
        /// Compared as text against the codes '1' and '2' in getPrimFerDisp and getFerias.
        /// </summary>
        CharSYRELINField ativo = new CharSYRELINField("FERIAS");
        StrSYRELINField observ = new StrSYRELINField("FERIAS", "(500)");
        StrSYRELINField recESocial = new StrSYRELINField("FERIAS", "(30)");

        public Ferias()
        {
            // Each new Ferias opens its own ExecBanco over the shared infoBD connection; the query
            // methods also use it to format dates for SQL.
            base.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.StrApelid = "FER";
            this.StrTitul = "Férias";
            // Must run before any load or insert, because it fills base.Campos.
            atualCampos();
        }

        /// <summary>
        /// Binds each field to its column and screen label; only codVincu and aquiInic are marked
        /// as primary key.
        /// </summary>
        private void atualCampos()
        {
            this.codVincu.NomField = "CODIG_VINCU";
            this.codVincu.isChavPrim = true;
            this.codVincu.ApelidField = "Matrícula";

            this.aquiInic.NomField = "AQUIS_INICI";
            this.aquiInic.isChavPrim = true;
            this.aquiInic.ApelidField = "Início do período aquisitivo";

            this.aquiFinal.NomField = "AQUIS_FINAL";
            this.aquiFinal.ApelidField = "Fim do período aquisitivo";

            this.gozoInic.NomField = "GOZO_INICI";
            this.gozoInic.ApelidField = "Início do período de gozo";

            this.gozoFinal.NomField = "GOZO_FINAL";
            this.gozoFinal.ApelidField = "Fim do período de gozo";

            this.chavResum.NomField = "CODIG_RESUM";

            this.ativo.NomField = "PERIO_ATIVO";
            this.ativo.ApelidField = "Baixado manualmente?";

            this.observ.NomField = "OBSER_FERIA";
            this.observ.ApelidField = "Observação";

            this.recESocial.NomField = "RECIB_ESOCI";

            base.Campos = new SYRELINField[] { codVincu, aquiInic, aquiFinal, gozoInic, gozoFinal, chavResum, ativo, observ, recESocial };
        }

        public override void Consultar(string wherAux)
        {
        }

        /// <summary>
        /// Shared filter for the soEmAbert option: only periods with no CODIG_RESUM recorded.
        /// </summary>
        private string getWherEmAbert()
        {
            return "CODIG_RESUM is null";
        }

        /// <summary>
        /// Among periods whose acquisition ended before the first day of dtBase's month, returns
        /// the one whose gozo range contains that day, else the latest such period, else an empty
        /// Ferias. Example: dtBase 15/03/2024 gives the cut-off 01/03/2024, and a row with gozo
        /// 10/02/2024 to 10/03/2024 wins over a later-ending row.
        /// </summary>
        public Ferias getUltFerias(ServiVincul sv, DateTime dtBase, bool soEmAbert)
        {
            string sql = "select * from FERIAS where CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                         " and AQUIS_FINAL < '" + base.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + dtBase.ToString("MM/yyyy"))) + "'";

            if (soEmAbert)
                sql = sql + " and " + getWherEmAbert();
            
            // Newest first, so the fallback below takes the most recent period.
            sql += " order by AQUIS_FINAL desc";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            SYRELINClassBD obj = new Ferias();
            DateTime dtInicComp = Funcoes.StrToDate("01/" + dtBase.ToString("MM/yyyy"));

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (Funcoes.StrToDate(dr["GOZO_INICI"].ToString()) <= dtInicComp &&
                    Funcoes.StrToDate(dr["GOZO_FINAL"].ToString()) >= dtInicComp)
                {
                    Funcao.setValueClassBD(ref obj, dr);
                    break;
                }
            }

            // chavNula on the object shows whether the loop assigned a row.
            if (Funcao.chavNula(obj) && ds.Tables[0].Rows.Count > 0)
                Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);

            ds.Dispose();
            ds = null;

            return (Ferias)obj;
        }

        /// <summary>
        /// Picks the period whose acquisition ended within calendar year Exerc, latest end first;
        /// returns an empty Ferias when there is none.
        /// </summary>
        public Ferias getFerExercAqsFinal(ServiVincul sv, int Exerc, bool soEmAbert)
        {
            DateTime dtIn, dtFim;
            dtIn = Funcoes.StrToDate("01/01/" + Exerc.ToString());
            dtFim = Funcoes.StrToDate("31/12/" + Exerc.ToString());

            string sql = "select * from FERIAS where CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "' " +
                         "and AQUIS_FINAL between '" + base.ExecBco.getFormDatSQL(dtIn) + "' and '" + base.ExecBco.getFormDatSQL(dtFim) + "'";
            if (soEmAbert)
                sql = sql + " and " + getWherEmAbert();
            sql += " order by AQUIS_FINAL desc";
            
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            
            SYRELINClassBD obj = new Ferias();

            if (ds.Tables[0].Rows.Count > 0)
                Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);

            ds.Dispose();
            ds = null;

            return (Ferias)obj;
        }

        /// <summary>
        /// Same as getFerExercAqsFinal, but the year filter is on AQUIS_INICI while the order stays
        /// AQUIS_FINAL descending.
        /// </summary>
        public Ferias getFerExercAqsInicial(ServiVincul sv, int Exerc, bool soEmAbert)
        {
            DateTime dtIn, dtFim;
            dtIn = Funcoes.StrToDate("01/01/" + Exerc.ToString());
            dtFim = Funcoes.StrToDate("31/12/" + Exerc.ToString());

            string sql = "select * from FERIAS where CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "' " +
                         "and AQUIS_INICI between '" + base.ExecBco.getFormDatSQL(dtIn) + "' and '" + base.ExecBco.getFormDatSQL(dtFim) + "'";
            if (soEmAbert)
                sql = sql + " and " + getWherEmAbert();
            sql += " order by AQUIS_FINAL desc";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            SYRELINClassBD obj = new Ferias();

            if (ds.Tables[0].Rows.Count > 0)
                Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);

            ds.Dispose();
            ds = null;

            return (Ferias)obj;
        }

        /// <summary>
        /// Earliest-ending period with no CODIG_RESUM and PERIO_ATIVO other than '2'; under SQL
        /// comparison rules a null PERIO_ATIVO also fails the &lt;&gt; test and is left out.
        /// </summary>
        public Ferias getPrimFerDisp(ServiVincul sv)
        {
            string sql = "select * from FERIAS where CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "' " +
                         "and CODIG_RESUM is null and PERIO_ATIVO <> '2' " +
                         "order by AQUIS_FINAL";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            SYRELINClassBD obj = new Ferias();

            if (ds.Tables[0].Rows.Count > 0)
                Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);

            ds.Dispose();
            ds = null;

            return (Ferias)obj;
        }

        /// <summary>
        /// When several periods share one CODIG_RESUM, the one with the earliest AQUIS_FINAL is
        /// returned; getFerByResum instead takes the latest AQUIS_INICI.
        /// </summary>
        public Ferias getByChavRF(int chaveRF)
        {
            string sql = "select * from FERIAS where CODIG_RESUM = '" + chaveRF.ToString() + "' order by AQUIS_FINAL";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            SYRELINClassBD obj = new Ferias();

            if (ds.Tables[0].Rows.Count > 0)
                Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);

            ds.Dispose();
            ds = null;

            return (Ferias)obj;
        }

        /// <summary>
        /// Builds and stores the period starting at AquInic and appends each built period to
        /// listObj when the list is not null. It returns null when the link was dismissed before a
        /// full year from AquInic. If the link's Cargo.CarVinc is '6', it creates two six-month
        /// periods, each with 20 days of gozo. Otherwise it creates one yearly period, but only
        /// when AquInic is not before Adm or PerAquisMan is '1'.
        /// </summary>
        private Ferias addFerNaMarra(ServiVincul vinc, DateTime Adm, DateTime AquInic, ref System.Collections.ArrayList listObj)
        {
            // Example: with AquInic 01/03/2023 and Demissao 15/02/2024, dismissal falls before
            // 01/03/2024, so nothing is created.
            if (!vinc.Demissao.Value.ToString().Equals(""))
                if (Funcoes.StrToDate(vinc.Demissao.Value.ToString()) < AquInic.AddYears(1))
                    return null;

            Cargo cg = new Cargo();
            cg.Chave.Value = vinc.Funcao.Value;
            cg.setVlrObjChave();
            bool isVend = cg.CarVinc.Value.ToString().Equals("6");
            cg = null;
            
            SYRELINClassBD obj = new Ferias();
            ((Ferias)obj).CodVincu.Value = vinc.CodVincul.Value;
            
            if (isVend)
            {
                ((Ferias)obj).AquiInic.Value = AquInic;
                // When setVlrObjChave returns true for AquInic, the pair of blocks starts six
                // months later.
                if (((Ferias)obj).setVlrObjChave())
                    AquInic = AquInic.AddMonths(6);

                ((Ferias)obj).chavResum.Value = "";
                ((Ferias)obj).CodVincu.Value = vinc.CodVincul.Value;
                ((Ferias)obj).AquiInic.Value = AquInic;
                ((Ferias)obj).AquiFinal.Value = AquInic.AddMonths(6).AddDays(-1);
                ((Ferias)obj).GozoInic.Value = Funcoes.StrToDate(((Ferias)obj).AquiFinal.Value.ToString()).AddDays(1);
                // Example: AquInic 01/01/2024 gives acquisition up to 30/06/2024 and gozo from
                // 01/07/2024 to 20/07/2024, the start plus 19 days.
                DateTime dt1 = Funcoes.StrToDate(((Ferias)obj).GozoInic.Value.ToString());
                ((Ferias)obj).GozoFinal.Value = dt1.AddDays(19);
                // Insert errors are swallowed, so the block is still added to listObj even if it
                // was not stored.
                try
                {
                    if (!((Ferias)obj).setVlrObjChave())
                        obj.inserir();
                }
                catch
                {
                }

                if (listObj != null)
                    listObj.Add((Ferias)obj);

                // A new object is used for the second block, so listObj keeps both blocks.
                obj = new Ferias();
                ((Ferias)obj).chavResum.Value = "";
                // The second block starts the day after the first block's acquisition ends;
                // continuing the example, it runs from 01/07/2024 to 31/12/2024.
                AquInic = AquInic.AddMonths(6);
                ((Ferias)obj).CodVincu.Value = vinc.CodVincul.Value;
                ((Ferias)obj).AquiInic.Value = AquInic;
                ((Ferias)obj).AquiFinal.Value = AquInic.AddMonths(6).AddDays(-1);
                ((Ferias)obj).GozoInic.Value = Funcoes.StrToDate(((Ferias)obj).AquiFinal.Value.ToString()).AddDays(1);
                dt1 = Funcoes.StrToDate(((Ferias)obj).GozoInic.Value.ToString());
                ((Ferias)obj).GozoFinal.Value = dt1.AddDays(19);
                try
                {
                    if (!((Ferias)obj).setVlrObjChave())
                        obj.inserir();
                }
                catch
                {
                }

                if (listObj != null)
                    listObj.Add((Ferias)obj);
            }
            else
            {
                // A non-negative Days value means AquInic is on or after admission; a
                // manual-period flag of '1' also accepts earlier starts.
                if (AquInic.Subtract(Adm).Days >= 0 || vinc.PerAquisMan.Value.ToString().Equals("1"))
                {
                    ((Ferias)obj).AquiInic.Value = AquInic;
                    ((Ferias)obj).AquiFinal.Value = AquInic.AddYears(1).AddDays(-1);
                    ((Ferias)obj).GozoInic.Value = Funcoes.StrToDate(((Ferias)obj).AquiFinal.Value.ToString()).AddDays(1);
                    DateTime dt1 = Funcoes.StrToDate(((Ferias)obj).GozoInic.Value.ToString());
                    // Gozo normally ends 29 days after it starts, 30 days counted inclusively; a
                    // February start ends on that month's last day instead, e.g. 01/02/2025 to
                    // 28/02/2025.
                    if (dt1.Month != 2)
                        ((Ferias)obj).GozoFinal.Value = dt1.AddDays(29);
                    else
                        ((Ferias)obj).GozoFinal.Value = Funcoes.StrToDate(DateTime.DaysInMonth(dt1.Year, dt1.Month) + "/" + dt1.ToString("MM/yyyy"));

                    // Unlike the two-block path, an insert failure here is not caught and reaches
                    // the caller.
                    if (!obj.setVlrObjChave())
                        obj.inserir();

                    if (listObj != null)
                        listObj.Add((Ferias)obj);
                }
            }

            // When the yearly condition is false, the returned object carries only CodVincu and is
            // neither stored nor listed.
            return (Ferias)obj;
        }

        /// <summary>
        /// Collects the periods relevant to the month of dataBasCalc, anchored on the acquisition
        /// anniversary. It queries one of three sets: periods whose gozo covers the next month
        /// (noMesGozo), all open periods (ADDFERANTIG set to '1'), or periods starting in the
        /// anchor's year. With forcFerias it creates a period through addFerNaMarra when nothing
        /// was found or when the single row belongs to a CarVinc '6' role.
        /// </summary>
        public Ferias[] getFerias(ServiVincul vinc, DateTime dataBasCalc, bool forcFerias, bool noMesGozo)
        {
            SYRELINClassBD obj = this;

            System.Collections.ArrayList lista = new System.Collections.ArrayList();

            // Writes back into vinc: an empty PerAquis becomes the admission date for this call
            // and for later ones.
            if (vinc.PerAquis.Value.ToString().Equals(""))
                vinc.PerAquis.Value = vinc.Admissao.Value.ToString();

            DateTime perAquis = Funcoes.StrToDate(vinc.PerAquis.Value.ToString());

            int anoBas = dataBasCalc.Year;
            // Goes back a year when the anniversary month is more than one month after the base
            // month, e.g. an anniversary in June and a base in February.
            if (perAquis.Month > (dataBasCalc.Month + 1))
                anoBas--;
            int diaP = perAquis.Day;
            // A 29 February anniversary is clamped to the base year's February length so that the
            // date parses.
            if (perAquis.Month == 2 && perAquis.Day == 29)
                diaP = DateTime.DaysInMonth(anoBas, 2);
            DateTime dtBase = Funcoes.StrToDate(diaP.ToString() + "/" + perAquis.Month.ToString() + "/" + anoBas.ToString());
            // Brings a past-year anchor into the base year. Example: PerAquis 10/06/2020 and base
            // 15/02/2024 give anoBas 2023, and then dtBase 10/06/2024.
            if (dtBase.Year < dataBasCalc.Year)
                dtBase = Funcoes.StrToDate(dtBase.ToString("dd/MM") + "/" + dataBasCalc.Year.ToString());

            // Returns null, not an empty array, when the anchor is earlier than the acquisition
            // start.
            if (dtBase < perAquis)
                return null;
            else
            {
                string sql = "";

                // Reads the extra setting ADDFERANTIG with default "2"; only "1" turns on
                // open-period mode.
                bool addFeriaForcada = utils.getCfgExtra("ADDFERANTIG", -1, "2").Equals("1");

                // Looks one month ahead: a base of 15/03/2024 finds periods whose gozo range
                // contains 15/04/2024.
                if (noMesGozo && !addFeriaForcada)
                    sql = sql = "select * from FERIAS where CODIG_VINCU = '" + vinc.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                                " and '" + base.ExecBco.getFormDatSQL(dataBasCalc.AddMonths(1)) + "' between GOZO_INICI and GOZO_FINAL" +
                                " order by AQUIS_INICI";
                else
                {
                    if (addFeriaForcada)
                        sql = "select * from FERIAS where CODIG_VINCU = '" + vinc.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                              " and CODIG_RESUM is null and PERIO_ATIVO <> '2' order by AQUIS_INICI";
                    else
                        sql = "select * from FERIAS where CODIG_VINCU = '" + vinc.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                              " and AQUIS_INICI between '" + base.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/01/" + dtBase.Year.ToString())) + "' and " +
                                                        "'" + base.ExecBco.getFormDatSQL(Funcoes.StrToDate("31/12/" + dtBase.Year.ToString())) + "'" +
                              " order by AQUIS_INICI";
                }

                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    obj = new Ferias();
                    Funcao.setValueClassBD(ref obj, dr);
                    lista.Add((Ferias)obj);
                }

                // The single & evaluates both bool operands and gives the same result as && here;
                // this runs only when the gozo query found nothing.
                if (lista.Count == 0 & noMesGozo)
                {
                    ds.Dispose();
                    ds = null;

                    // Steps the anchor back until its period ends on or before the first day of
                    // the base month. Example: with 10/06/2024 and a base of 15/02/2024, it stops
                    // at 10/06/2022, whose period ends 09/06/2023.
                    while (dtBase.AddYears(1).AddDays(-1d) > Funcoes.StrToDate("01/" + dataBasCalc.ToString("MM/yyyy")))
                        dtBase = dtBase.AddYears(-1);

                    // In open-period mode this second query also admits rows with PERIO_ATIVO '1'
                    // even when a CODIG_RESUM is set.
                    if (addFeriaForcada)
                        sql = "select * from FERIAS where CODIG_VINCU = '" + vinc.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                              " and (CODIG_RESUM is null or PERIO_ATIVO = '1') order by AQUIS_INICI";
                    else
                        sql = "select * from FERIAS where CODIG_VINCU = '" + vinc.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                              " and AQUIS_INICI between '" + base.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/01/" + dtBase.Year.ToString())) + "' and " +
                                                        "'" + base.ExecBco.getFormDatSQL(Funcoes.StrToDate("31/12/" + dtBase.Year.ToString())) + "'" +
                              " order by AQUIS_INICI";

                    ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        obj = new Ferias();
                        Funcao.setValueClassBD(ref obj, dr);
                        lista.Add((Ferias)obj);
                    }
                }

                ds.Dispose();
                ds = null;

                bool isVend = false;
                // The role lookup runs only for exactly one row, so isVend stays false for zero or
                // several rows.
                if (lista.Count == 1)
                {
                    Cargo cg = new Cargo();
                    cg.Chave.Value = vinc.Funcao.Value;
                    cg.setVlrObjChave();
                    isVend = cg.CarVinc.Value.ToString().Equals("6");
                    cg = null;
                }

                // addFerNaMarra appends to lista, so the periods it creates appear in the result;
                // perAquis serves as the admission date and the possibly stepped-back dtBase as
                // the start.
                if ((lista.Count == 0 || isVend) && forcFerias)
                    addFerNaMarra(vinc, perAquis, dtBase, ref lista);

                Ferias[] objs = new Ferias[lista.Count];
                lista.CopyTo(objs);

                return objs;
            }
        }

        /// <summary>
        /// Computes the same anchor as getFerias. Among periods starting no earlier than two years
        /// before dataBasCalc, it returns the latest-starting one whose acquisition has ended by
        /// dataBasCalc. Otherwise it returns the period built by addFerNaMarra, which can be null.
        /// </summary>
        public Ferias getUltFerDisp(ServiVincul vinc, DateTime dataBasCalc)
        {
            SYRELINClassBD obj = null;

            if (vinc.PerAquis.Value.ToString().Equals(""))
                vinc.PerAquis.Value = vinc.Admissao.Value.ToString();

            DateTime perAquis = Funcoes.StrToDate(vinc.PerAquis.Value.ToString());


            int anoBas = dataBasCalc.Year;
            if (perAquis.Month > (dataBasCalc.Month + 1))
                anoBas--;
            int diaP = perAquis.Day;
            if (perAquis.Month == 2 && perAquis.Day == 29)
                diaP = DateTime.DaysInMonth(anoBas, 2);
            DateTime dtBase = Funcoes.StrToDate(diaP.ToString() + "/" + perAquis.Month.ToString() + "/" + anoBas.ToString());
            if (dtBase.Year < dataBasCalc.Year)
                dtBase = Funcoes.StrToDate(dtBase.ToString("dd/MM") + "/" + dataBasCalc.Year.ToString());

            if (dtBase < perAquis)
                return null;
            else
            {
                string sql = "";
                // sql is reassigned on the next statement, so any text this call leaves in it does
                // not reach the query.
                frmListFerInd.addFerIndiv(vinc, ref sql);

                sql = "select * from FERIAS where CODIG_VINCU = '" + vinc.CodVincul.Value.ToString().Replace("'", "''") + "'" +
                      " and AQUIS_INICI >= '" + base.ExecBco.getFormDatSQL(dataBasCalc.AddYears(-2)) + "'" +
                      " order by AQUIS_INICI desc";
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows arrive newest start first, so the first with AQUIS_FINAL on or before
                    // dataBasCalc is the latest completed period.
                    if (Funcoes.StrToDate(dr["AQUIS_FINAL"].ToString()) <= dataBasCalc)
                    {
                        obj = new Ferias();
                        Funcao.setValueClassBD(ref obj, dr);
                        break;
                    }
                }

                ds.Dispose();
                ds = null;

                if (obj == null)
                {
                    System.Collections.ArrayList listObj = null;
                    // A null list tells addFerNaMarra not to collect anything; its result is still
                    // null for a link dismissed too early.
                    obj = addFerNaMarra(vinc, perAquis, dtBase, ref listObj);
                }

                return (Ferias)obj;
            }
        }

        /// <summary>
        /// True when this object's link has a result item whose event type has EVVIN_TIPEV '23', on
        /// a payroll of type '4' whose MES_FOLHA ends with the digits of exerc. codVincu must be
        /// set before the call.
        /// </summary>
        public bool tevFerAdd(int exerc)
        {
            bool isTev = false;
            string sql = "select IT.VALOR_EVENT from ITENS_RESUMO IT " +
                         "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                         "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                         "where F.TIPO_FOLHA = '4' and F.MES_FOLHA like '%" + exerc.ToString() + "' and TP.EVVIN_TIPEV = '23'" +
                         " and RF.CODIG_VINCU = '" + codVincu.Value.ToString().Replace("'", "''") + "'";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            isTev = ds.Tables[0].Rows.Count > 0;
            ds = null;
            return isTev;
        }

        /// <summary>
        /// Finds this link's row in tblCFeria, loading the table first when it is null. The row's
        /// QUANT_EVENT is returned through QtdEvto and, when the column exists, its CODIG_RESUM
        /// through chaveRF. Both outputs are reset to 0 first, so a miss leaves them at 0. comp is
        /// reduced to digits before it is compared with MES_FOLHA.
        /// </summary>
        public bool tevFerAdd(string comp, DataTable tblCFeria, ref double QtdEvto, ref int chaveRF)
        {
            bool isTev = false;
            QtdEvto = 0d;
            chaveRF = 0;
            comp = Funcao.soNumero(comp);

            if (tblCFeria == null)
            {
                DataSet ds;
                string sql = "select RF.CODIG_VINCU, IT.QUANT_EVENT, IT.CODIG_RESUM from ITENS_RESUMO IT " +
                             "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                             "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                             "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";

                // For one specific company CNPJ, payrolls of type '1' are excluded; every other
                // company searches all payroll types.
                if (classes.Empresa.Cnpj.Equals("22980999000115"))
                    sql = sql + " where F.TIPO_FOLHA <> '1' and F.MES_FOLHA = '" + comp + "'";
                else
                    sql = sql + " where F.MES_FOLHA = '" + comp + "'";

                sql = sql + " and TP.EVVIN_TIPEV = '23'";

                // Without the FOL_GERAL_MEM variable the query is limited to this link; otherwise
                // it stays unfiltered by link here and utils.getDsBdOuMemor supplies the DataSet.
                if (infoBD.frmPrin.getVlrVar("FOL_GERAL_MEM") == null)
                {
                    sql = sql + " and RF.CODIG_VINCU = '" + codVincu.Value.ToString().Replace("'", "''") + "'";
                    ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                }
                else
                    ds = utils.getDsBdOuMemor("", "1", "FERIAS", sql, base.ExecBco);
                
                // ToTable makes a standalone DataTable, so it stays usable after the DataSet is
                // disposed.
                tblCFeria = ds.Tables[0].DefaultView.ToTable();

                ds.Dispose();
                ds = null;
            }

            if (tblCFeria != null)
            {
                // Rows are matched by CODIG_VINCU alone, so if several rows exist for the link,
                // the row getLinhaTBL returns decides the outputs.
                DataRow dr = utils.getLinhaTBL(tblCFeria, "CODIG_VINCU", this.codVincu.Value.ToString());
                isTev = dr != null;
                if (isTev)
                {
                    // A non-numeric QUANT_EVENT leaves QtdEvto at 0, because TryParse sets its out
                    // value to 0 on failure.
                    double.TryParse(dr["QUANT_EVENT"].ToString(), out QtdEvto);
                    // A table passed in without a CODIG_RESUM column leaves chaveRF at 0.
                    if (Funcoes.columExist(dr, "CODIG_RESUM"))
                        chaveRF = Funcoes.StrToIntDef(dr["CODIG_RESUM"].ToString(), 0);
                }

                dr = null;
            }

            return isTev;
        }

        /// <summary>
        /// Static, so it needs no instance: true when any period refers to result codRes.
        /// </summary>
        public static bool tevFerVincRes(int codRes)
        {
            bool isFer = false;
            string sql = "select FER.CODIG_VINCU from FERIAS FER " +
                         " where FER.CODIG_RESUM = '" + codRes.ToString() + "'";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            isFer = ds.Tables[0].Rows.Count > 0;
            ds.Dispose();
            ds = null;
            return isFer;
        }

        /// <summary>
        /// Unlike most getters here, it returns null when no row matches; with several rows it
        /// takes the one with the latest AQUIS_INICI.
        /// </summary>
        public Ferias getFerByResum(int codRes)
        {
            SYRELINClassBD obj = null;
            string sql = "select * from FERIAS FER " +
                         " where FER.CODIG_RESUM = '" + codRes.ToString() + "' order by FER.AQUIS_INICI desc";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            if (ds.Tables[0].Rows.Count > 0)
            {
                obj = new Ferias();
                Funcao.setValueClassBD(ref obj, ds.Tables[0].Rows[0]);
            }

            ds.Dispose();
            ds = null;

            return (Ferias)obj;
        }

        /// <summary>
        /// Properties expose the field objects themselves, and callers set Value on them. Replacing
        /// a field through a setter leaves base.Campos holding the original object.
        /// </summary>
        public StrSYRELINField CodVincu
        {
            get { return codVincu; }
            set { codVincu = value; }
        }

        public DateTimeSYRELINField AquiInic
        {
            get { return aquiInic; }
            set { aquiInic = value; }
        }

        public DateTimeSYRELINField AquiFinal
        {
            get { return aquiFinal; }
            set { aquiFinal = value; }
        }

        public DateTimeSYRELINField GozoInic
        {
            get { return gozoInic; }
            set { gozoInic = value; }
        }

        public DateTimeSYRELINField GozoFinal
        {
            get { return gozoFinal; }
            set { gozoFinal = value; }
        }

        public IntSYRELINField ChavResum
        {
            get { return chavResum; }
            set { chavResum = value; }
        }

        public CharSYRELINField Ativo
        {
            get { return ativo; }
            set { ativo = value; }
        }

        public StrSYRELINField Observ
        {
            get { return observ; }
            set { observ = value; }
        }

        public StrSYRELINField RecESocial
        {
            get { return recESocial; }
            set { recESocial = value; }
        }
    }
}
