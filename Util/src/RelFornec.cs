/*
 * Builds report tables for one credentialed supplier whose CNPJ and XML configuration path are
 * fixed at construction. Each public method opens its own Conexao from the XML path and builds
 * WHERE fragments in which stored columns are compared against Funcao.getEncript output. It
 * fetches rows through con.getAutoriz or raw readers and copies them into a new DataTable, passing
 * each value through Funcao.getDecript. getAutFech and getAutPer add each kept row's parsed VALOR
 * to the caller's totVend and never reset it, so callers must zero it first. getExtResum works out
 * a period, passes it to Fechamento.calcular and lays the resulting totals out as summary rows.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Util {
    /// <summary>
    /// Classe para acesso ao banco de dados e geração de relatórios para AD
    /// </summary>
    public class RelFornec {
        /// <summary>
        /// Passed unchanged to every Conexao and to Fechamento, so each query reads the same
        /// configuration.
        /// </summary>
        private String FcamXML;
        /// <summary>
        /// Vendor filters use this value after Funcao.soNumero and Funcao.getEncript, while the
        /// CF_QUINZENA lookup uses it as given, only escaped.
        /// </summary>
        private String FCnpj;

        /// <summary>
        /// Carrega os parâmetros iniciais para conexão com o banco e determina o credenciado que será utilizado nas consultas
        /// </summary>
        /// <param name="camXML">Caminho para o arquivo XML de configuração</param>
        /// <param name="cnpj">CNPJ do credenciado</param>
        /// <seealso cref="getAutFech"/>
        /// <seealso cref="getAutPer"/>
        /// <seealso cref="getExtResum"/>
        public RelFornec(String camXML, String cnpj) {
            FcamXML = camXML;
            FCnpj = cnpj;
        }

        /// <summary>
        /// Escapa um valor texto para uso entre aspas simples em um comando SQL
        /// </summary>
        private static String sqlTexto(String valor) {
            // Null becomes an empty string so the surrounding quotes still form a valid literal;
            // otherwise backslashes and single quotes are doubled, e.g. a'b\c becomes a''b\\c.
            if (valor == null)
                return "";
            return valor.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Lista de autorizações para um determinado fechamento
        /// </summary>
        /// <param name="tipAut">Tipo da autorização: 1 à Vista, 2 à Fatura</param>
        /// <param name="compet">Competência (mês/ano) para consulta</param>
        /// <param name="cnpjInst">CNPJ da empresa para realizar o filtro</param>
        /// <param name="totVend">Retorna para uma variável reference o total das vendas</param>
        /// <param name="Quinzen">Determina como deve ser a consulta, se é a primeira quinzena, a segunda, ou se toda a competência ('3')</param>
        /// <returns>DataTable com as vendas para o período determinado</returns>
        public DataTable getAutFech(char tipAut, String compet, String cnpjInst, ref double totVend, char Quinzen) {
            DataTable dat = new DataTable();
            Conexao con = new Conexao(FcamXML);
            System.Data.IDbConnection aux = con.getConexao();
            try {
                DateTime per1 = DateTime.MinValue, per2 = DateTime.MinValue;
                // Funcao.setPerQuinz fills per1 and per2 by reference from compet and Quinzen, and
                // both bounds feed the date filter and getAutoriz.
                Funcao.setPerQuinz(compet, Quinzen, ref per1, ref per2);
                // The authorization type itself is encrypted and matched against V.FUNCI_VENDA, so
                // tipAut selects rows through that column.
                String funci = Funcao.getEncript(tipAut.ToString());
                dat = new DataTable();
                dat.Columns.Add("DATA", typeof(DateTime));
                dat.Columns.Add("EMPRESA");
                dat.Columns.Add("FUNCIONARIO");
                dat.Columns.Add("CARTAO");
                dat.Columns.Add("AUTORIZ");
                dat.Columns.Add("VALOR");
                dat.Columns.Add("PARCELA");
                String sql1, sql2;
                // Excludes sales whose status equals the encrypted "C". Because DATA_VENDA is
                // compared against the encrypted values that Funcao.getBetwCript returns, the
                // period is written as an IN list rather than a range.
                sql1 = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + funci + "' and V.DATA_VENDA in (" + Funcao.getBetwCript(per1, per2) + ") and V.FORNE_VENDA = '" + Funcao.getEncript(Funcao.soNumero(FCnpj)) + "'";
                // Blank or whitespace-only cnpjInst leaves the company filter out; cnpjInst must
                // not be null because Trim is called on it.
                if (!cnpjInst.Trim().Equals(""))
                    sql1 += " and I.CNPJ_INSTI = '" + sqlTexto(Funcao.getEncript(cnpjInst)) + "'";
                
                // Carries only the type, vendor and optional company conditions, with no status or
                // date restriction.
                sql2 = "V.FUNCI_VENDA = '" + funci + "'  and V.FORNE_VENDA = '" + Funcao.getEncript(Funcao.soNumero(FCnpj)) + "'";
                if (!cnpjInst.Trim().Equals(""))
                    sql2 += " and I.CNPJ_INSTI = '" + sqlTexto(Funcao.getEncript(cnpjInst)) + "'";

                // The result is also read for DATA_VENDA, VALOR_VENDA, AUTOR_VENDA and NUMER_PARCE
                // below, in SEQUE_VENDA order.
                DataTable autTemp = con.getAutoriz("V.CARTA_VENDA, F.DESCR_FUNCI, PI.FANTA_PESSO as DESCR_INSTI", sql1, sql2, per1, per2, "order by V.SEQUE_VENDA", false, ref aux);
                // The rows are already in memory, so the connection is released before the copy
                // loop; the finally block closes it again.
                aux.Close();
                foreach (DataRow row in autTemp.Rows) {
                    DataRow r = dat.NewRow();
                    // DATA is a DateTime column, so assigning the decrypted string throws if it
                    // does not convert to a date.
                    r["DATA"] = Funcao.getDecript(row["DATA_VENDA"].ToString());
                    r["EMPRESA"] = Funcao.getDecript(row["DESCR_INSTI"].ToString());
                    r["VALOR"] = Funcao.getDecript(row["VALOR_VENDA"].ToString());
                    r["AUTORIZ"] = Funcao.getDecript(row["AUTOR_VENDA"].ToString());
                    r["FUNCIONARIO"] = Funcao.getDecript(row["DESCR_FUNCI"].ToString());
                    r["CARTAO"] = Funcao.getDecript(row["CARTA_VENDA"].ToString());
                    r["PARCELA"] = Funcao.getDecript(row["NUMER_PARCE"].ToString());
                    dat.Rows.Add(r);
                    double num;
                    // An unparsable VALOR adds zero; e.g. rows "10.5" and "4" add 14.5 to whatever
                    // totVend already held, parsed under the current culture.
                    Double.TryParse(r["VALOR"].ToString(), out num);
                    totVend += num;
                }
                autTemp.Dispose();
                autTemp = null;
                con = null;
            }
            finally {
                // Runs even when a query throws, so the connection is always closed and disposed.
                aux.Close();
                aux.Dispose();
                aux = null;
            }
            return dat;
        }

        /// <summary>
        /// Gera um extrato resumido para um determinado fechamento
        /// </summary>
        /// <param name="tipAut">Tipo da autorização: 1 à Vista, 2 à Fatura</param>
        /// <param name="compet">Competência (mês/ano) para consulta</param>
        /// <param name="Quinzen">Determina como deve ser a consulta, se é a primeira quinzena, a segunda, ou se toda a competência ('3')</param>
        /// <returns>DataTable com os valores e históricos do fechamento solicitado</returns>
        public DataTable getExtResum(char tipAut, ref String compet, char Quinzen) {
            // Payment dates formatted dd/MM/yyyy; an empty Lquit1 at the end means no payment
            // block is added to the report.
            String Lquit1 = "";
            String Lquit2 = "";
            DateTime per1 = DateTime.MinValue;
            DateTime per2 = DateTime.MinValue;
            Conexao con = new Conexao(FcamXML);
            System.Data.IDbConnection aux = con.getConexao();
            System.Data.IDataReader read = null;
            String sql;
            try {
                // Opened here because the raw readers below run directly on aux.
                aux.Open();
                // Looks up the fortnight payment dates recorded for this supplier and competence.
                sql = "select DTQZ1_QUINZ, DTQZ2_QUINZ from CF_QUINZENA where CNPJ_QUINZ = '" + sqlTexto(FCnpj) + "' and MES_QUINZ = '" + sqlTexto(compet) + "'";
                read = con.getDataReader(sql, ref aux);
                if (read.Read()) {
                    // An empty first date means no payment has been recorded, so both payment
                    // strings stay empty.
                    if (!read[0].ToString().Equals(""))
                    {
                        // Equal dates mean the whole month was paid at once. Quinzen is then
                        // forced to '3' locally, which skips the fortnight narrowing below and
                        // makes the calcular flag true.
                        if (read["DTQZ1_QUINZ"].ToString().Equals(read["DTQZ2_QUINZ"].ToString()))
                            Quinzen = '3';
                        DateTime dat = read.GetDateTime(0);
                        Lquit1 = dat.ToString("dd/MM/yyyy");
                        if (!read[1].ToString().Equals("")) {
                            dat = read.GetDateTime(1);
                            Lquit2 = dat.ToString("dd/MM/yyyy");
                        }
                    }
                }
                read.Close();
                // Any type other than '2' uses a calendar window. For competence month M it runs
                // from the 21st of M-1 to the 20th of M. Quinzen '1' ends it on the 5th of M, and
                // '2' starts it on the 6th of M.
                if (!tipAut.ToString().Equals("2")) {
                    per1 = DateTime.Parse("21/" + DateTime.Parse("01/" + compet).AddMonths(-1).ToString("MM/yyyy"));
                    per2 = DateTime.Parse("20/" + compet);
                    if (Quinzen.ToString().Equals("1"))
                        per2 = DateTime.Parse("05/" + compet);
                    else if (Quinzen.ToString().Equals("2"))
                        per1 = DateTime.Parse("06/" + compet);
                }
                else {
                    // For type '2' the payment block is suppressed. The period runs from the first
                    // to the last sale of the sequence interval stored for compet in CF_SEQUEMES.
                    Lquit1 = "";
                    Lquit2 = "";
                    sql = "select V1.DATA_VENDA as DAT1, V2.DATA_VENDA as DAT2 from CF_SEQUEMES S join CF_VENDA V1 on S.SQINI_INTER = V1.SEQUE_VENDA join CF_VENDA V2 on S.SQFIM_INTER = V2.SEQUE_VENDA where S.MES_SEQUE = '" + sqlTexto(compet) + "'";
                    sql += " and S.TIPO_SEQUE = '2'";
                    read = con.getDataReader(sql, ref aux);
                    if (read.Read()) {
                        // With no matching row, or a decrypted value that does not parse, the
                        // bound is DateTime.MinValue.
                        DateTime.TryParse(Funcao.getDecript(read["DAT1"].ToString()), out per1);
                        DateTime.TryParse(Funcao.getDecript(read["DAT2"].ToString()), out per2);
                    }
                    read.Close();
                    aux.Close();
                }
            }
            finally {
                // Releases the reader and connection whether or not the queries succeeded.
                read.Close();
                read.Dispose();
                read = null;
                con = null;
                aux.Close();
                aux.Dispose();
                aux = null;
            }
            // calcular gets the period, the type as text, and a flag that is true for every
            // Quinzen except '2'. The totals below are read back from fec's properties.
            Fechamento fec = new Fechamento("codid", Funcao.getEncript(Funcao.soNumero(FCnpj)), FcamXML);
            fec.calcular("", per1, per2, tipAut.ToString(), (Quinzen.ToString().Equals("2") == false));
            DataTable dat1 = new DataTable();
            // COMPETENC is filled only on the first row; the other rows leave it empty.
            dat1.Columns.Add("ESPECIF");
            dat1.Columns.Add("VALOR");
            dat1.Columns.Add("HISTORICO");
            dat1.Columns.Add("COMPETENC");
            DataRow row;
            row = dat1.NewRow();
            row[0] = "TOTAL BRUTO";
            // The "n" format uses the current culture's group separator and two decimals.
            row[1] = fec.Bruto.ToString("n");
            row[2] = "AUTORIZAÇÕES DO PERÍODO: " + fec.Periodo;
            row["COMPETENC"] = compet;
            dat1.Rows.Add(row);
            row = dat1.NewRow();
            row[0] = "TOTAL S/ TAXA(+)";
            row[1] = (fec.Bruto - fec.Taxa).ToString("n");
            row[2] = "VALOR APÓS DESCONTAR A TAXA DE ADMINISTRAÇÃO";
            dat1.Rows.Add(row);
            // Sums the advances so they can be subtracted from the net total as well as listed one
            // per row.
            double totAnt = 0;
            if (fec.Antecip != null) {
                foreach (Antecipacao ant in fec.Antecip) {
                    row = dat1.NewRow();
                    row[0] = "ANTECIPADO EM: " + ant.Data.ToString("dd/MM/yyyy") + "(-)";
                    row[1] = ant.Valor.ToString("n");
                    row[2] = ant.Observ;
                    dat1.Rows.Add(row);
                    totAnt += ant.Valor;
                }
            }
            row = dat1.NewRow();
            row[0] = "DÉB. DOS FUNCIONÁRIOS(-)";
            row[1] = fec.DebFunc.ToString("n");
            row[2] = "TOTAL UTILIZADO PELOS FUNCIONÁRIOS DO CREDENCIADO";
            dat1.Rows.Add(row);
            // The fee-refund row appears only when the refund is positive; zero or negative values
            // add no row.
            if (fec.DevTxLocal > 0) {
                row = dat1.NewRow();
                row[0] = "DEVOLUÇÃO DE TAXA(+)";
                row[1] = fec.DevTxLocal.ToString("n");
                row[2] = "DEVOLUÇÃO DA TAXA APLICADA NAS COMPRAS DOS FUNCIONÁRIOS NO PRÓPRIO ESTABELECIMENTO, QUE NESSE FECHAMENTO FOI DE: " + fec.VendLocal.ToString("n");
                dat1.Rows.Add(row);
            }
            // Example: Bruto 1000, Taxa 50, advances 200, DebFunc 100 and DevTxLocal 5 give 1000 -
            // 50 - 200 - 100 + 5 = 655.
            double totLiq = fec.Bruto - fec.Taxa - totAnt - fec.DebFunc + fec.DevTxLocal;
            row = dat1.NewRow();
            row[0] = "TOTAL LÍQUIDO";
            row[1] = totLiq.ToString("n");
            row[2] = "VALOR LÍQUIDO DO FECHAMENTO";
            dat1.Rows.Add(row);
            // Reached only when CF_QUINZENA had a first date and the type is not '2'. It appends a
            // separator row and a heading, then one row per fortnight.
            if (!Lquit1.Equals("")) {
                row = dat1.NewRow();
                row[0] = "-";
                row[1] = "-";
                row[2] = "-";
                dat1.Rows.Add(row);
                row = dat1.NewRow();
                row = dat1.NewRow();
                row[0] = "DADOS DO PAGAMENTO:";
                row[1] = "-";
                row[2] = "-";
                dat1.Rows.Add(row);
                row = dat1.NewRow();
                row[0] = "----->";
                row[1] = "1ª Quinz.";
                row[2] = "QUITADO EM: " + Lquit1;
                dat1.Rows.Add(row);
                // The second fortnight shows its payment date or is marked open when no second
                // date was recorded.
                if (Lquit2.Equals(""))
                    Lquit2 = "EM ABERTO";
                else
                    Lquit2 = "QUITADO EM: " + Lquit2;
                row = dat1.NewRow();
                row[0] = "----->";
                row[1] = "2ª Quinz.";
                row[2] = Lquit2;
                dat1.Rows.Add(row);
            }
            fec = null;
            return dat1;
        }
        /// <summary>
        /// Executa a consulta de autorizações em um determinado período
        /// </summary>
        /// <param name="tipAut">Tipo de autorizações: 1 à Vista, 2 à Fatura</param>
        /// <param name="vendAtiv">Determina se as consultas devem ser só de autorizações vigentes ou canceladas</param>
        /// <param name="aposFech">Se true as autorizações listadas serão apenas as que ainda não foram incluídas em nenhum fechamento</param>
        /// <param name="dat1">Data inicial para consulta</param>
        /// <param name="dat2">Data final para consulta</param>
        /// <param name="sqlComp">String sql adicional para filtrar a consulta</param>
        /// <param name="totVend">Retorna para uma variável reference o total das vendas</param>
        /// <returns>DataTable com as autorizações do período solicitado</returns>
        public DataTable getAutPer(char tipAut, bool vendAtiv, bool aposFech, DateTime dat1, DateTime dat2, String sqlComp, ref double totVend) {
            DataTable dat = new DataTable();
            Conexao con = new Conexao(FcamXML);
            System.Data.IDbConnection aux = con.getConexao();
            try {
                aux.Open();
                // When aposFech is set but CF_SEQUEMES has no row for the type, sq stays 0 and the
                // sequence filter becomes V.SEQUE_VENDA > 0.
                int sq = 0;
                String sql = "select max(SEQUE_FINAL) from CF_SEQUEMES where";
                sql += " TIPO_SEQUE = '" + tipAut.ToString() + "'";
                System.Data.IDataReader read = null;

                // The highest SEQUE_FINAL for the type marks the last sale already included in a
                // closing. Only later sequence numbers are listed when aposFech is true.
                if (aposFech) {
                    read = con.getDataReader(sql, ref aux);
                    if (read.Read())
                        Int32.TryParse(read[0].ToString(), out sq);
                    read.Close();
                }
                String funci = Funcao.getEncript(tipAut.ToString());
                String compet = "";
                if (vendAtiv) {
                    sql = "select MES_SEQUE, max(SEQUE_FINAL) from CF_SEQUEMES where";
                    sql += " TIPO_SEQUE = '" + tipAut.ToString() + "'";
                    sql += " group by MES_SEQUE order by SEQUE_FINAL desc LIMIT 0 , 1";
                    read = con.getDataReader(sql, ref aux);
                    if (read.Read())
                        if (!read[0].ToString().Equals("")) {
                            DateTime auxDat;
                            DateTime.TryParse("01/" + read[0].ToString(), out auxDat);
                            auxDat = auxDat.AddMonths(1);
                            compet = auxDat.ToString("MM/yyyy");
                        }
                    read.Close();
                    aux.Close();
                }
                // Closing an already closed reader again keeps the state consistent before read is
                // reused in the loop.
                if (read != null)
                    read.Close();
                // Active listing excludes status "C" and may add the after-closing cutoff;
                // cancelled listing keeps only status "C".
                if (vendAtiv) {
                    sql = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "'";
                    if (aposFech) sql = sql + " and V.SEQUE_VENDA > " + sq + " ";
                }
                else
                    sql = "V.SITUA_VENDA = '" + Funcao.getEncript("C") + "' ";
                // The leading "and" joins either branch. sqlComp is appended verbatim, so it must
                // be a valid SQL condition and not null, since Equals is called on it.
                sql = sql + "and V.FUNCI_VENDA = '" + funci + "' and V.DATA_VENDA in (" + Funcao.getBetwCript(dat1, dat2) + ") and V.FORNE_VENDA = '" + Funcao.getEncript(Funcao.soNumero(FCnpj)) + "'";
                if (!sqlComp.Equals(""))
                    sql = sql + " and " + sqlComp;
                String sql1;
                // This second fragment always excludes status "C", even when cancelled sales are
                // being listed.
                sql1 = "V.FUNCI_VENDA = '" + funci + "' and V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FORNE_VENDA = '" + Funcao.getEncript(Funcao.soNumero(FCnpj)) + "'";
                if (!sqlComp.Equals(""))
                    sql1 = sql1 + " and " + sqlComp;
                DataTable autTemp = con.getAutoriz("V.CARTA_VENDA, F.DESCR_FUNCI, I.CNPJ_INSTI, PI.FANTA_PESSO as DESCR_INSTI", sql, sql1, dat1, dat2, "order by V.SEQUE_VENDA", false, ref aux);
                aux.Close();
                dat = new DataTable();
                dat.Columns.Add("DATA", typeof(DateTime));
                dat.Columns.Add("EMPRESA");
                dat.Columns.Add("FUNCIONARIO");
                dat.Columns.Add("CARTAO");
                dat.Columns.Add("AUTORIZ");
                dat.Columns.Add("VALOR");
                dat.Columns.Add("CNPJ_EMPRE");
                dat.Columns.Add("PARCELA");
                // Cancellation columns exist only in the cancelled listing, matching the fields
                // filled in the loop.
                if (!vendAtiv) {
                    dat.Columns.Add("DATA_CANC");
                    dat.Columns.Add("USUARIO");
                }
                foreach (DataRow row in autTemp.Rows) {
                    Boolean BRAVEVEL = false;
                    DataRow r = null;
                    // Each cancelled authorization triggers one CF_CANCEL query, matched on the
                    // stored AUTOR_VENDA value as read from the result.
                    if (!vendAtiv) {
                        r = dat.NewRow();
                        r["USUARIO"] = "";
                        sql = "select * from CF_CANCEL where AUTOR_CANCE = '" + sqlTexto(row["AUTOR_VENDA"].ToString()) + "'";
                        read = con.getDataReader(sql, ref aux);
                        if (read.Read())
                            if (!read[0].ToString().Equals("")) {
                                r["USUARIO"] = Funcao.getDecript(read["USUAR_CANCE"].ToString());
                                r["DATA_CANC"] = Funcao.getDecript(read["DTHOR_CANCE"].ToString());
                            }
                        read.Close();
                        aux.Close();
                        // A row whose cancelling user decrypts to BRAVEVEL is left out of both the
                        // table and totVend.
                        if (r["USUARIO"].ToString().Equals("BRAVEVEL"))
                            BRAVEVEL = true;
                    }
                    if (!BRAVEVEL) {
                        // In the active listing no row was created above, so it is created here.
                        if (r == null)
                            r = dat.NewRow();
                        r["DATA"] = Funcao.getDecript(row["DATA_VENDA"].ToString());
                        r["EMPRESA"] = Funcao.getDecript(row["DESCR_INSTI"].ToString());
                        r["VALOR"] = Funcao.getDecript(row["VALOR_VENDA"].ToString());
                        r["AUTORIZ"] = Funcao.getDecript(row["AUTOR_VENDA"].ToString());
                        r["FUNCIONARIO"] = Funcao.getDecript(row["DESCR_FUNCI"].ToString());
                        r["CARTAO"] = Funcao.getDecript(row["CARTA_VENDA"].ToString());
                        r["CNPJ_EMPRE"] = Funcao.getDecript(row["CNPJ_INSTI"].ToString());
                        r["PARCELA"] = Funcao.getDecript(row["NUMER_PARCE"].ToString());
                        dat.Rows.Add(r);
                        double num;
                        // Only rows actually added to the table contribute to totVend.
                        Double.TryParse(r["VALOR"].ToString(), out num);
                        totVend += num;
                    } //VERIFICA SE O USUÁRIO DE CANCELAMENTO FOI O RPM SYSTEM
                }
                autTemp.Dispose();
                autTemp = null;
                con = null;
                // Closes the reader left from the last CF_CANCEL query, if any.
                if (read != null) {
                    read.Close();
                    read = null;
                }
            }
            finally {
                aux.Close();
                aux.Dispose();
                aux = null;
            }
            return dat;
        }
    }

}
