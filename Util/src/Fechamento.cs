/*
 * Works out a supplier's closing figures. The supplier is the one whose identifier was given to
 * the constructor. Both calcular overloads add up sale values into bruto and derive taxa from the
 * supplier percentage. For type "1" they also collect advances into antecip, and they total
 * vendLocal and debFunc from a second sales query, which then gives devTxLocal. The first overload
 * finds its sales by the sequence numbers stored in CF_SEQUEMES for a month, and the second finds
 * them by a date range. geraSeqInst writes those sequence boundaries for a closing date, which the
 * first overload later reads back. Each method opens its own connection from FPathConf and closes
 * it in finally.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Util
{
    /// <summary>
    /// Holds the figures from the latest calculation. Any field a call does not reassign keeps its
    /// value from earlier calls on the same instance.
    /// </summary>
    public class Fechamento
    {
        /// <summary>
        /// FCnpj is compared as it stands to FORNE_VENDA, CNPJ_INSTI and CNPJ_ANTEC, but it goes
        /// through Funcao.getDecript before it is compared to CNPJ_SEQUE or written there.
        /// </summary>
        private string FCnpj, FCodId, FPathConf;
        private double bruto = 0.0, taxa = 0.0;
        /// <summary>
        /// Stays null until a type "1" calculation finds at least one advance row. An empty result
        /// never replaces an array that is already here.
        /// </summary>
        private Antecipacao[] antecip = null;
        /// <summary>
        /// Both calcular overloads recompute vendLocal and debFunc only when tpFecham is "1".
        /// </summary>
        private double vendLocal = 0.0, debFunc = 0.0, devTxLocal = 0.0;
        /// <summary>
        /// Text of the covered dates, built by calcular.
        /// </summary>
        private string periodo = "";

        /// <summary>
        /// Only stores the arguments; the database is not touched until a calculation or
        /// geraSeqInst runs.
        /// </summary>
        public Fechamento(string codId, string cnpj, string pathConf)
        {
            FCodId = codId;
            FCnpj = cnpj;
            FPathConf = pathConf;
        }

        public double Bruto
        {
            set { bruto = value; }
            get { return bruto; }
        }
        public double Taxa
        {
            set { taxa = value; }
            get { return taxa; }
        }
        public Antecipacao[] Antecip
        {
            set { antecip = value; }
            get { return antecip; }
        }
        public double VendLocal
        {
            set { vendLocal = value; }
            get { return vendLocal; }
        }
        public double DebFunc
        {
            set { debFunc = value; }
            get { return debFunc; }
        }
        public double DevTxLocal
        {
            set { devTxLocal = value; }
            get { return devTxLocal; }
        }
        public string Periodo
        {
            set { periodo = value; }
            get { return periodo; }
        }

        /// <summary>
        /// compet is passed by ref because the fallback path below can replace it with a later
        /// month. Callers should read it back after the call.
        /// </summary>
        public void calcular(string cnpjInsti, ref string compet, string tpFecham)
        {
            Conexao cone = new Conexao(FPathConf);
            IDbConnection conBD = cone.getConexao();
            try
            {
                conBD.Open();
                //pega as sequencias
                int seqIni = 0, seqIniAtu = 0;
                IDbDataAdapter daAntec = null;
                // Only the first matching row is read. The institution filter is added only when
                // cnpjInsti is not blank.
                string SQL = "select S.SEQUE_INICI, S.SEQUE_FINAL from CF_SEQUEMES S where S.MES_SEQUE = '" + compet + "' and S.TIPO_SEQUE = '" + tpFecham + "'";
                if (!cnpjInsti.Trim().Equals(""))
                    SQL = SQL + " and S.CNPJ_SEQUE = '" + Funcao.getDecript(cnpjInsti) + "'";
                IDataReader dr = cone.getDataReader(SQL, ref conBD);
                if (dr.Read())
                {
                    Int32.TryParse(dr["SEQUE_INICI"].ToString(), out seqIni);
                    Int32.TryParse(dr["SEQUE_FINAL"].ToString(), out seqIniAtu);
                }
                dr.Close();
                // This block runs when the final sequence came back as zero, which also happens
                // when no row matched or the value did not parse.
                if (seqIniAtu + seqIniAtu == 0)
                {
                    // Takes the month whose largest SEQUE_FINAL is the highest. The new range
                    // starts one past that value, and compet moves to the following month, so
                    // December rolls over into January of the next year. "01/" plus the stored
                    // month is parsed with the current culture.
                    SQL = "select MES_SEQUE, max(SEQUE_FINAL) from CF_SEQUEMES where TIPO_SEQUE = '" + tpFecham + "' group by MES_SEQUE order by SEQUE_FINAL desc LIMIT 0 , 1";
                    dr = cone.getDataReader(SQL, ref conBD);
                    if (dr.Read())
                    {
                        Int32.TryParse(dr[1].ToString(), out seqIni);
                        DateTime dtAux;
                        DateTime.TryParse("01/" + dr[0].ToString(), out dtAux);
                        dtAux = dtAux.AddMonths(1);
                        compet = dtAux.ToString("MM/yyyy");
                    }
                    dr.Close();
                    conBD.Close();
                    // The range then runs from one past the last closed sequence up to the newest
                    // sale in CF_VENDA.
                    seqIni = seqIni + 1;
                    SQL = "select max(SEQUE_VENDA) from CF_VENDA";
                    dr = cone.getDataReader(SQL, ref conBD);
                    if (dr.Read())
                        Int32.TryParse(dr[0].ToString(), out seqIniAtu);
                    dr.Close();
                    conBD.Close();
                }

                // IN reads only the two boundary sales, not the range between them. If both
                // sequences are equal or one is missing, periodo holds a single date; otherwise it
                // holds the first and last dates joined by " - ".
                SQL = "select DATA_VENDA from CF_VENDA where SEQUE_VENDA in (" + seqIni.ToString() + ", " + seqIniAtu.ToString() + ") order by SEQUE_VENDA";
                dr = cone.getDataReader(SQL, ref conBD);
                periodo = "";
                while (dr.Read())
                {
                    if (periodo.Equals(""))
                        periodo = Funcao.getDecript(dr["DATA_VENDA"].ToString());
                    else
                        periodo = periodo + " - " + Funcao.getDecript(dr["DATA_VENDA"].ToString());
                }

                // percent stays 0 until a row yields a nonzero PERCE_FORNE. That first nonzero
                // value is used for the whole total.
                double percent = 0.0;
                string perfil = Funcao.getEncript("1"); //VENDEDOR
                if (tpFecham.Equals("2")) perfil = Funcao.getEncript("2");   //AGENTE
                SQL = "select FN.PERCE_FORNE, V.VALOR_VENDA" +
                    " from CF_VENDA V" +
                    " join CF_FORNECEDOR FN on V.FORNE_VENDA = FN.CNPJ_FORNE" +
                    " where V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + perfil + "'" +
                     " and V.SEQUE_VENDA between " + seqIni.ToString() + " and " + seqIniAtu.ToString() +
                    " and V.FORNE_VENDA = '" + FCnpj + "'";
                dr.Close();
                conBD.Close();
                // The loop below reads VALOR_VENDA and PERCE_FORNE by name, so the table returned
                // here must contain both columns.
                DataTable dtVenda = cone.getAutoriz("FN.PERCE_FORNE", "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + perfil + "'" +
                     " and V.SEQUE_VENDA between " + seqIni.ToString() + " and " + seqIniAtu.ToString() +
                    " and V.FORNE_VENDA = '" + FCnpj + "'", "V.FUNCI_VENDA = '" + perfil + "'  and V.FORNE_VENDA = '" + FCnpj + "'", compet, "order by V.SEQUE_VENDA", ref conBD);
                DataSet dsAux = new DataSet();
                conBD.Close();
                double vlr;
                bruto = 0.0;
                foreach (DataRow dtrow in dtVenda.Rows)
                {
                    // Each value goes through Funcao.getDecript and Funcao.fmtNum before parsing.
                    // A value that fails to parse becomes 0 and adds nothing to bruto.
                    Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["VALOR_VENDA"].ToString())), out vlr);
                    bruto = bruto + vlr;
                    if (percent == 0)
                    {
                        Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["PERCE_FORNE"].ToString())), out vlr);
                        percent = vlr;
                    }
                }

                // Only type "1" gathers advances and the second sales total. Any other type skips
                // both and forces percent to 2.0, whatever the supplier percentage was.
                if (tpFecham.Equals("1"))
                {  // caso venha do SEMANAL
                    System.Collections.ArrayList arAntec = new System.Collections.ArrayList();
                    //busca as antecipaçoes
                    SQL = "select A.DTHOR_ANTEC, A.VALOR_ANTEC, A.OBSER_ANTEC from CF_ANTECIP A where A.COMPET_ANTEC = '" + Funcao.getEncript(compet) + "'" +
                        "  and A.CNPJ_ANTEC = '" + FCnpj + "'";
                    daAntec = cone.getDataAdapter(SQL, ref conBD);
                    dsAux = new DataSet();
                    daAntec.Fill(dsAux);
                    conBD.Close();
                    foreach (DataRow dtrow in dsAux.Tables[0].Rows)
                    {
                        Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["VALOR_ANTEC"].ToString())), out vlr);
                        Antecipacao antec = new Antecipacao();
                        DateTime dtAux;
                        DateTime.TryParse(Funcao.getDecript(dtrow["DTHOR_ANTEC"].ToString()), out dtAux);
                        antec.Data = dtAux;
                        antec.Valor = vlr;
                        antec.Observ = Funcao.getDecript(dtrow["OBSER_ANTEC"].ToString());
                        arAntec.Add(antec);
                        antec = null;
                    }
                    if (arAntec.Count > 0)
                    {
                        // The list is copied into a new array only when rows exist.
                        antecip = new Antecipacao[arAntec.Count];
                        arAntec.CopyTo(antecip);
                    }
                    arAntec = null;

                    //pega as sequencias
                    seqIni = 0;
                    seqIniAtu = 0;
                    SQL = "select SQINI_INTER, S.SQFIM_INTER from CF_SEQUEMES S where S.MES_SEQUE = '" + compet + "' and S.TIPO_SEQUE = '" + tpFecham + "'" +
                        " and S.CNPJ_SEQUE = '" + Funcao.getDecript(FCnpj) + "'";
                    dr = cone.getDataReader(SQL, ref conBD);
                    if (dr.Read())
                    {
                        Int32.TryParse(dr["SQINI_INTER"].ToString(), out seqIni);
                        Int32.TryParse(dr["SQFIM_INTER"].ToString(), out seqIniAtu);
                    }
                    dr.Close();
                    conBD.Close();

                    dtVenda.Dispose();
                    // This filter always uses the encrypted "1" profile and matches the
                    // institution column against FCnpj.
                    SQL = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + Funcao.getEncript("1") + "'" +
                        " and V.SEQUE_VENDA between " + seqIni.ToString() + " and " + seqIniAtu.ToString() +
                        " and C.CNPJ_INSTI = '" + FCnpj + "'";
                    dtVenda = cone.getAutoriz("V.FORNE_VENDA, I.TXPRO_INSTI", SQL, "V.FUNCI_VENDA = '" + perfil + "'  and C.CNPJ_INSTI = '" + FCnpj + "'", compet, "order by V.SEQUE_VENDA", ref conBD);
                    conBD.Close();

                    vendLocal = 0.0;
                    debFunc = 0.0;
                    // debFunc adds up every row. vendLocal adds only rows whose decrypted
                    // TXPRO_INSTI is "2" and whose FORNE_VENDA equals FCnpj. For example, rows of
                    // 100 (TXPRO "2", same supplier) and 50 (TXPRO "1") give vendLocal 100 and
                    // debFunc 150.
                    foreach (DataRow dtrow in dtVenda.Rows)
                    {
                        Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["VALOR_VENDA"].ToString())), out vlr);
                        if (Funcao.getDecript(dtrow["TXPRO_INSTI"].ToString()).Equals("2"))
                            if (dtrow["FORNE_VENDA"].ToString().Equals(FCnpj)) vendLocal = vendLocal + vlr;
                        debFunc = debFunc + vlr;
                    }
                }
                else
                    percent = 2.0; //taxa do post dos clientes que não são agentes
                // For example, bruto 1000 with percent 5 gives taxa 50, and vendLocal 100 gives
                // devTxLocal 5. With a type other than "1", percent is 2, so the same bruto gives
                // taxa 20. A zero input leaves the earlier value in place.
                if (bruto > 0 && percent > 0) taxa = bruto * percent / 100;
                if (vendLocal > 0 && percent > 0) devTxLocal = vendLocal * percent / 100;

                dr.Close();
                dr = null;
                cone = null;
                daAntec = null;
                dsAux.Dispose();
                dsAux = null;
                dtVenda.Dispose();
                dtVenda = null;
            }
            finally
            {
                // Runs on success and on exceptions alike. Readers are closed only on the success
                // path above.
                conBD.Close();
                conBD.Dispose();
                conBD = null;
            }
        }

        /// <summary>
        /// Same calculation as the sequence overload, but bounded by dat1 and dat2. Advances are
        /// fetched only when trazAntec is true, and exceptions reach the caller.
        /// </summary>
        public void calcular(string cnpjInsti, DateTime dat1, DateTime dat2, string tpFecham, bool trazAntec)
        {
            Conexao cone = new Conexao(FPathConf);
            IDbConnection conBD = cone.getConexao();
            try
            {
                string SQL = "";
                IDataReader dr = null;
                IDbDataAdapter daAntec = null;
                periodo = dat1.ToString("dd/MM/yyyy") + "-" + dat2.ToString("dd/MM/yyyy");
                conBD.Open();
                double percent = 0.0;
                string perfil = Funcao.getEncript("1"); //VENDEDOR
                if (tpFecham.Equals("2")) perfil = Funcao.getEncript("2");   //AGENTE

                // DATA_VENDA is matched with IN against the text built by Funcao.getBetwCript, not
                // with BETWEEN.
                DataTable dtVenda = cone.getAutoriz("FN.PERCE_FORNE", "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + perfil + "'" +
                     " and V.DATA_VENDA in (" + Funcao.getBetwCript(dat1, dat2) + ")" +
                    "  and V.FORNE_VENDA = '" + FCnpj + "'", "V.FUNCI_VENDA = '" + perfil + "'  and V.FORNE_VENDA = '" + FCnpj + "'", dat1, dat2, "order by V.SEQUE_VENDA", false, ref conBD);
                DataSet dsAux = new DataSet();
                conBD.Close();
                double vlr;
                bruto = 0.0;
                foreach (DataRow dtrow in dtVenda.Rows)
                {
                    Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["VALOR_VENDA"].ToString())), out vlr);
                    bruto = bruto + vlr;
                    // As in the other overload, the first nonzero PERCE_FORNE sets percent for the
                    // whole total.
                    if (percent == 0)
                    {
                        Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["PERCE_FORNE"].ToString())), out vlr);
                        percent = vlr;
                    }
                }

                //caso seja semanal
                if (tpFecham.Equals("1"))
                {
                    //busca as antecipaçoes no fim da ultima semana
                    if (trazAntec)
                    {
                        System.Collections.ArrayList arAntec = new System.Collections.ArrayList();
                        // Advances are looked up for the month of dat2, however many months the
                        // range covers.
                        SQL = "select A.DTHOR_ANTEC, A.VALOR_ANTEC, A.OBSER_ANTEC from CF_ANTECIP A where A.COMPET_ANTEC = '" + Funcao.getEncript(dat2.ToString("MM/yyyy")) + "'" +
                            "  and A.CNPJ_ANTEC = '" + FCnpj + "'";
                        daAntec = cone.getDataAdapter(SQL, ref conBD);
                        dsAux = new DataSet();
                        daAntec.Fill(dsAux);
                        conBD.Close();
                        foreach (DataRow dtrow in dsAux.Tables[0].Rows)
                        {
                            Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["VALOR_ANTEC"].ToString())), out vlr);
                            Antecipacao antec = new Antecipacao();
                            DateTime dtAux;
                            DateTime.TryParse(Funcao.getDecript(dtrow["DTHOR_ANTEC"].ToString()), out dtAux);
                            antec.Data = dtAux;
                            antec.Valor = vlr;
                            antec.Observ = Funcao.getDecript(dtrow["OBSER_ANTEC"].ToString());
                            arAntec.Add(antec);
                            antec = null;
                        }
                        if (arAntec.Count > 0)
                        {
                            antecip = new Antecipacao[arAntec.Count];
                            arAntec.CopyTo(antecip);
                        }
                        arAntec = null;
                    }

                    //pega as sequencias
                    SQL = "select S.SQINI_INTER, S.SQFIM_INTER, V1.DATA_VENDA as DAT1, V2.DATA_VENDA as DAT2 from CF_SEQUEMES S" +
                        " join CF_VENDA V1 on S.SQINI_INTER = V1.SEQUE_VENDA join CF_VENDA V2 on S.SQFIM_INTER = V2.SEQUE_VENDA" +
                        " where S.MES_SEQUE = '" + dat2.ToString("MM/yyyy") +
                        "' and S.TIPO_SEQUE = '" + tpFecham + "' and S.CNPJ_SEQUE = '" + Funcao.getDecript(FCnpj) + "'";

                    // Both dates stay at DateTime.MinValue when no row is read.
                    DateTime dat1Ant = DateTime.MinValue, dat2Ant = DateTime.MinValue;
                    dr = cone.getDataReader(SQL, ref conBD);
                    Int32 aux1 = 0, aux2 = 0;
                    if (dr.Read())
                    {
                        Int32.TryParse(dr["SQINI_INTER"].ToString(), out aux1);
                        Int32.TryParse(dr["SQFIM_INTER"].ToString(), out aux2);
                        DateTime.TryParse(Funcao.getDecript(dr["DAT1"].ToString()), out dat1Ant);
                        DateTime.TryParse(Funcao.getDecript(dr["DAT2"].ToString()), out dat2Ant);
                    }
                    // Keeps the stored interval inside the requested range. For example, a stored
                    // interval starting before dat1 is moved up to dat1. With no row, dat1Ant
                    // becomes dat1 while dat2Ant stays at MinValue.
                    if (dat1Ant < dat1)
                        dat1Ant = dat1;
                    if (dat2Ant > dat2)
                        dat2Ant = dat2;
                    dr.Close();
                    conBD.Close();

                    dtVenda.Dispose();
                    vendLocal = 0.0;
                    debFunc = 0.0;
                    // Skipped when no interval end was read. vendLocal and debFunc then stay at
                    // the zeros set just above.
                    if (aux2 > 0)
                    {
                        //calcula o devolução referente aos dias da ultima semana
                        dtVenda = cone.getAutoriz("V.FORNE_VENDA, I.TXPRO_INSTI", "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + Funcao.getEncript("1") + "'" +
                        "  and V.DATA_VENDA in (" + Funcao.getBetwCript(dat1Ant, dat2Ant) + ") and C.CNPJ_INSTI = '" + FCnpj + "'", "V.FUNCI_VENDA = '" + perfil + "'  and C.CNPJ_INSTI = '" + FCnpj + "'", dat1Ant, dat2Ant, "order by V.SEQUE_VENDA", true, ref conBD);
                        conBD.Close();
                        foreach (DataRow dtrow in dtVenda.Rows)
                        {
                            Double.TryParse(Funcao.fmtNum(Funcao.getDecript(dtrow["VALOR_VENDA"].ToString())), out vlr);
                            if (Funcao.getDecript(dtrow["TXPRO_INSTI"].ToString()).Equals("2"))
                                if (dtrow["FORNE_VENDA"].ToString().Equals(FCnpj)) vendLocal = vendLocal + vlr;
                            debFunc = debFunc + vlr;
                        }
                    }
                    // The second range is added to periodo only when it produced a positive total.
                    if (debFunc > 0)
                        periodo = periodo + " FUNC.: " + dat1Ant.ToString("dd/MM/yyyy") + "-" + dat2Ant.ToString("dd/MM/yyyy");
                }
                else
                    percent = 2.0; //taxa do post dos clientes que não são agentes
                if (bruto > 0 && percent > 0) taxa = bruto * percent / 100;
                if (vendLocal > 0 && percent > 0) devTxLocal = vendLocal * percent / 100;

                // dr is still null here when tpFecham is not "1", because no reader was opened in
                // that case.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }
                cone = null;
                daAntec = null;
                dsAux.Dispose();
                dsAux = null;
                dtVenda.Dispose();
                dtVenda = null;
            }
            finally
            {
                conBD.Close();
                conBD.Dispose();
                conBD = null;
            }
        }

        /// <summary>
        /// Looks up the last sale sequence on or before datFech and stores it, together with starts
        /// taken from the previous month, as a new type "1" CF_SEQUEMES row. Returns a status text
        /// instead of throwing.
        /// </summary>
        public string geraSeqInst(DateTime datFech)
        {
            string retSql = "";
            Conexao cone = new Conexao(FPathConf);
            IDbConnection conBD = cone.getConexao();
            try
            {
                conBD.Open();
                string SQL = "select max(SEQUE_VENDA) from CF_VENDA where DATA_VENDA = '" + Funcao.getEncript(datFech.ToString("dd/MM/yyyy")) + "'";
                Int32 seqIni = 0;
                IDataReader dr = cone.getDataReader(SQL, ref conBD);
                if (dr.Read())
                    Int32.TryParse(dr[0].ToString(), out seqIni);
                dr.Close();
                conBD.Close();
                DateTime dtAux = datFech;
                // Steps back one day at a time while the day has no sales. It stops once the day
                // is more than two months before datFech, in which case seqIni stays 0.
                while (seqIni == 0)
                {
                    dtAux = dtAux.AddDays(-1);
                    SQL = "select max(SEQUE_VENDA) from CF_VENDA where DATA_VENDA = '" + Funcao.getEncript(dtAux.ToString("dd/MM/yyyy")) + "'";
                    dr = cone.getDataReader(SQL, ref conBD);
                    if (dr.Read())
                        Int32.TryParse(dr[0].ToString(), out seqIni);
                    dr.Close();
                    conBD.Close();
                    if (dtAux.AddMonths(2) < datFech)
                        break;
                }
                Int32 seqIniAtu = seqIni;

                //pega as sequencias anteriores
                Int32 seqIni2, seqIniAtu2;
                // Reads the previous month's row for this institution. Each boundary plus 1
                // becomes the next start: SEQUE_FINAL 500 and SQFIM_INTER 480 give 501 and 481.
                SQL = "select SEQUE_FINAL, SQFIM_INTER from CF_SEQUEMES where MES_SEQUE = '" + datFech.AddMonths(-1).ToString("MM/yyyy") +
                    "' and TIPO_SEQUE = '1' and CNPJ_SEQUE = '" + Funcao.getDecript(FCnpj) + "'";
                dr = cone.getDataReader(SQL, ref conBD);
                seqIni2 = 0;
                seqIniAtu2 = 0;
                if (dr.Read())
                {
                    Int32.TryParse(dr[0].ToString(), out seqIni2);
                    seqIni2++;

                    Int32.TryParse(dr[1].ToString(), out seqIniAtu2);
                    seqIniAtu2++;
                }
                dr.Close();
                conBD.Close();
                // A value that fails to parse still becomes 1 after the increment, so this block
                // effectively runs only when no row matched. It then falls back to the largest
                // values any institution recorded that month.
                if (seqIni2 == 0 || seqIniAtu2 == 0)
                {  //nao ha sequencias desta instituicao no mes anterior, então pega as maiores seq do mes anterior
                    SQL = "select max(SEQUE_FINAL), max(SQFIM_INTER) from CF_SEQUEMES where MES_SEQUE = '" + datFech.AddMonths(-1).ToString("MM/yyyy") + "' and TIPO_SEQUE = '1'";
                    dr = cone.getDataReader(SQL, ref conBD);
                    if (dr.Read())
                    {
                        if (seqIni2 == 0)
                        {
                            Int32.TryParse(dr[0].ToString(), out seqIni2);
                            seqIni2++;
                        }
                        if (seqIniAtu2 == 0)
                        {
                            Int32.TryParse(dr[1].ToString(), out seqIniAtu2);
                            seqIniAtu2++;
                        }
                    }
                    dr.Close();
                    conBD.Close();
                }
                // Before the 20th of the month, SEQUE_INICI and SEQUE_FINAL are written as 0,
                // while the interval columns keep their values. A zero SEQUE_FINAL is what sends
                // the sequence overload of calcular down its fallback path.
                if (datFech.Day < 20)
                {
                    seqIni2 = 0;
                    seqIniAtu = 0;
                }

                //gravas as sequencias atuais
                SQL = "insert into CF_SEQUEMES (MES_SEQUE, CNPJ_SEQUE, TIPO_SEQUE, SEQUE_INICI, SEQUE_FINAL, SQINI_INTER, SQFIM_INTER) values('" + datFech.ToString("MM/yyyy") +
                    "', '" + Funcao.getDecript(FCnpj) + "', '1', '" + seqIni2.ToString() + "', '" + seqIniAtu.ToString() + "', '" + seqIniAtu2.ToString() + "', '" + seqIni.ToString() + "')";
                cone.alterBD(comum.Funcoes.getIDWeb(), SQL, ref conBD);
                conBD.Close();
                retSql = "(GEROU SEQ=SIM)";
            }
            catch (System.Exception e)
            {
                retSql = "ERRO ENCONTRADO: Erro ao utilizar a conexão com o BD: " + e.Message;
            }
            finally
            {
                conBD.Dispose();
                conBD.Close();
                conBD = null;
                cone = null;
            }

            return retSql;
        }
    }
}
