/*
 * Computes bonus totals for a card holder identified by encrypted CPF and CNPJ values, and stores
 * them, by building SQL text and running it through Conexao. getBonMes adds an individual sum to a
 * group sum gathered over up to three levels of linked people. setAcumMesInd stores one month of
 * these totals in cf_resfid, sums all stored months, deducts type '3' sales and writes the
 * balances to cf_dadcomp. setAcumCred totals type '2' sales since the date from getDtLibCred and
 * writes that total to CF_CARTAO. Each public method creates its own Conexao from pathXML, then
 * closes and disposes its connection in finally.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;
using comum;

namespace Util
{
    public class Funcao_F
    {
        /// <summary>
        /// Configuration path handed to every Conexao this class creates; it is set only by the
        /// constructor.
        /// </summary>
        private string pathXML;

        public Funcao_F(string pathXML)
        {
            this.pathXML = pathXML;
        }

        /// <summary>
        /// Doubles backslashes and single quotes so a value can sit inside a quoted SQL literal,
        /// e.g. a'b becomes a''b and a\b becomes a\\b; null is returned as is.
        /// </summary>
        private static string getSQLStr(string valor)
        {
            if (valor == null) return valor;
            return valor.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Lists CPF_FUNCI of employees of the given institution whose CF_DADCOMP row points to
        /// cpfEnc through CPFID_COMPL; getBonMes uses it to step down one level of linked people.
        /// </summary>
        private string getSQLAuxGrp(string cpfEnc, string cnpjEnc)
        {
            return "select FC.CPF_FUNCI from CF_FUNCIONARIO FC join CF_DADCOMP DC on FC.CPF_FUNCI = DC.CPF_COMPL and FC.CNPJ_INSTI = DC.CNPJ_COMPL where DC.CPFID_COMPL = '" + getSQLStr(cpfEnc) + "' and FC.CNPJ_INSTI = '" + getSQLStr(cnpjEnc) + "'";
        }

        /// <summary>
        /// Sums VALOR2_FIDEL over the period's sales made with cards of everyone whose CPFID_COMPL
        /// is cpfEnc, skipping sales whose SITUA_VENDA equals the encrypted "C".
        /// </summary>
        private decimal getBonGrpMes(Conexao objConn, ref IDbConnection conn, DateTime dat1, DateTime dat2, string cpfEnc, string cnpjEnc)
        {
            decimal retorno = 0;

            try
            {
                // Opens only when needed, so callers may pass an open or closed connection; the
                // finally always closes it, so the connection is closed when this returns.
                if (conn.State != ConnectionState.Open) conn.Open();

                string SQL = "select sum(BN.VALOR2_FIDEL) from CF_BNFD BN join CF_VENDA V on BN.AUTOR_FIDEL = V.AUTOR_VENDA and BN.FORNE_FIDEL = V.FORNE_VENDA join CF_CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA join CF_DADCOMP DC on C.CPF_FUNCI = DC.CPF_COMPL and C.CNPJ_INSTI = DC.CNPJ_COMPL where V.DATA_VENDA in (" + Funcao.getBetwCript(dat1, dat2) + ") and V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and DC.CPFID_COMPL = '" + getSQLStr(cpfEnc) + "' and DC.CNPJ_COMPL = '" + getSQLStr(cnpjEnc) + "'";

                IDataReader dr = objConn.getDataReader(SQL, ref conn);
                // With no matching sales, sum returns NULL, ToString gives an empty string and
                // TryParse fails, leaving retorno at 0.
                if (dr.Read()) decimal.TryParse(dr[0].ToString(), out retorno);
                dr.Close();
                dr.Dispose();
                dr = null;
            }
            finally
            {
                conn.Close();
            }

            return retorno;
        }

        /// <summary>
        /// Returns individual plus group bonus for the month in compet and also hands both parts
        /// back through bonInd and bonGrup, which are reset to 0 first.
        /// </summary>
        public decimal getBonMes(string compet, string cpfTitEnc, string cnpjInstEnc, ref decimal bonInd, ref decimal bonGrup)
        {
            bonInd = 0;
            bonGrup = 0;
            // compet is parsed after "01/" is put in front of it, and again after the month's last
            // day is put in front, e.g. "30/" for a 30-day month; parsing follows the current
            // culture.
            DateTime dat = DateTime.Parse("01/" + compet);
            DateTime dat2 = DateTime.Parse(DateTime.DaysInMonth(dat.Year, dat.Month).ToString() + "/" + compet);
            Conexao objConn = new Conexao(pathXML);
            IDbConnection conn = objConn.getConexao();

            try
            {
                conn.Open();
                string SQL = "select sum(BN.VALOR1_FIDEL) from CF_BNFD BN join CF_VENDA V on BN.AUTOR_FIDEL = V.AUTOR_VENDA and BN.FORNE_FIDEL = V.FORNE_VENDA join CF_CARTAO C on V.CARTA_VENDA = C.NUMER_CARTA where V.DATA_VENDA in (" + Funcao.getBetwCript(dat, dat2) + ") and V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and C.CPF_FUNCI = '" + getSQLStr(cpfTitEnc) + "' and C.CNPJ_INSTI = '" + getSQLStr(cnpjInstEnc) + "'";

                IDataReader dr = objConn.getDataReader(SQL, ref conn);
                if (dr.Read()) decimal.TryParse(dr[0].ToString(), out bonInd);
                dr.Close();
                dr.Dispose();
                dr = null;

                // Level one: the group sum for people linked directly to the holder.
                decimal bonGrupAux = getBonGrpMes(objConn, ref conn, dat, dat2, cpfTitEnc, cnpjInstEnc);
                bonGrup += bonGrupAux;

                SQL = getSQLAuxGrp(cpfTitEnc, cnpjInstEnc);
                IDbDataAdapter da = objConn.getDataAdapter(SQL, ref conn);
                DataSet ds = new DataSet();
                da.Fill(ds);
                conn.Close();

                // Level two: each directly linked person adds their own group sum and is then
                // expanded once more; getBonGrpMes has already closed conn when the next Fill
                // runs.
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    bonGrupAux = getBonGrpMes(objConn, ref conn, dat, dat2, r[0].ToString(), cnpjInstEnc);
                    bonGrup += bonGrupAux;

                    SQL = getSQLAuxGrp(r[0].ToString(), cnpjInstEnc);
                    da = objConn.getDataAdapter(SQL, ref conn);
                    DataSet ds2 = new DataSet();
                    da.Fill(ds2);
                    conn.Close();

                    // Level three: the group sums of people linked to a level-two person; the walk
                    // goes no deeper.
                    foreach (DataRow r2 in ds2.Tables[0].Rows)
                    {
                        bonGrupAux = getBonGrpMes(objConn, ref conn, dat, dat2, r2[0].ToString(), cnpjInstEnc);
                        bonGrup += bonGrupAux;
                    }
                    ds2.Dispose();
                    ds2 = null;
                    da = null;
                }
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
                objConn = null;
            }

            return bonInd + bonGrup;
        }

        /// <summary>
        /// Lists the cards of people linked to the holder, with decrypted card number, decrypted
        /// name and QTDE, the number of people linked to each of them. Returns the zipped XML
        /// followed by "MENSA_RETOR_DESCR=" and nomDec.
        /// </summary>
        public byte[] getIndicDiret(string cpfTitEnc, string cnpjInstEnc, string nomDec)
        {
            string retorno = "";
            Conexao objConn = new Conexao(pathXML);
            IDbConnection conn = objConn.getConexao();

            try
            {
                string SQL;
                IDataAdapter da;
                DataSet ds, dsAux;
                conn.Open();
                SQL = "select C.NUMER_CARTA, C.CPF_FUNCI, F.DESCR_FUNCI from CF_CARTAO C join CF_FUNCIONARIO F on C.CPF_FUNCI = F.CPF_FUNCI and C.CNPJ_INSTI = F.CNPJ_INSTI join CF_DADCOMP DC on C.CPF_FUNCI = DC.CPF_COMPL and C.CNPJ_INSTI = DC.CNPJ_COMPL where DC.CPFID_COMPL = '" + getSQLStr(cpfTitEnc) + "' and DC.CNPJ_COMPL = '" + getSQLStr(cnpjInstEnc) + "'";
                da = objConn.getDataAdapter(SQL, ref conn);
                ds = new DataSet();
                da.Fill(ds);
                conn.Close();

                // Added after Fill as an untyped column, so it holds the count as text.
                ds.Tables[0].Columns.Add("QTDE");

                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    r["NUMER_CARTA"] = Funcao.getDecript(r["NUMER_CARTA"].ToString());
                    r["DESCR_FUNCI"] = Funcao.getDecript(r["DESCR_FUNCI"].ToString());
                    // Counts CF_DADCOMP rows whose CPFID_COMPL is this person's CPF_FUNCI, i.e.
                    // who is linked under them.
                    SQL = "select count(DC.CPFID_COMPL) from CF_DADCOMP DC where DC.CPFID_COMPL = '" + getSQLStr(r["CPF_FUNCI"].ToString()) + "' and DC.CNPJ_COMPL = '" + getSQLStr(cnpjInstEnc) + "'";
                    da = objConn.getDataAdapter(SQL, ref conn);
                    dsAux = new DataSet();
                    da.Fill(dsAux);
                    r["QTDE"] = dsAux.Tables[0].Rows[0][0].ToString();
                    dsAux.Dispose();
                    dsAux = null;
                }

                // With no rows only the MENSA_RETOR_DESCR suffix is returned.
                if (ds.Tables[0].Rows.Count > 0) retorno = Funcoes.getXMLTbl(ds.Tables[0], new string[] { "NUMER_CARTA", "DESCR_FUNCI", "QTDE" });
                retorno += "MENSA_RETOR_DESCR=" + nomDec;
                ds.Dispose();
                ds = null;
            }
            catch (Exception ex)
            {
                // Any failure is reported as text, and that text is zipped and returned like a
                // normal result.
                retorno = "ERRO RETORNADO: " + ex.Message;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
                objConn = null;
            }

            return Funcoes.getZIP(retorno);
        }

        /// <summary>
        /// Builds two filters and leaves the query itself to Conexao.getAutoriz. The first matches
        /// sales by encrypted FUNCI_VENDA type and DTCON_VENDA in the range; the second matches on
        /// P.DTCON_PARCE. Both restrict to the holder's cards.
        /// </summary>
        public DataTable getTblVendUser(char tipAut, DateTime dat1, DateTime dat2, string cpfEnc, string cnpjEnc)
        {
            DataTable tbl = null;
            Conexao objConn = new Conexao(pathXML);
            IDbConnection conn = objConn.getConexao();

            try
            {
                string tipAutEnc = Funcao.getEncript(tipAut.ToString());
                string SQLWherePrim = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + tipAutEnc + "' and V.DTCON_VENDA between '" + dat1.ToString("yyyy-MM-dd") + "' and '" + dat2.ToString("yyyy-MM-dd") + "' and C.CNPJ_INSTI = '" + getSQLStr(cnpjEnc) + "' and C.CPF_FUNCI = '" + getSQLStr(cpfEnc) + "'";
                // Dates are formatted yyyy-MM-dd and compared with between, so both ends are
                // included.
                string SQLWhereAux = "V.FUNCI_VENDA = '" + tipAutEnc + "' and C.CNPJ_INSTI = '" + getSQLStr(cnpjEnc) + "' and C.CPF_FUNCI = '" + getSQLStr(cpfEnc) + "' and P.DTCON_PARCE between '" + dat1.ToString("yyyy-MM-dd") + "' and '" + dat2.ToString("yyyy-MM-dd") + "'";
                tbl = objConn.getAutoriz("", SQLWherePrim, SQLWhereAux, dat1, dat2, "", true, ref conn);
                conn.Close();
            }
            finally
            {
                objConn = null;
                conn.Close();
                conn.Dispose();
                conn = null;
            }

            return tbl;
        }

        /// <summary>
        /// Totals decrypted VALOR_VENDA over the rows of getTblVendUser; a value that does not
        /// parse adds 0.
        /// </summary>
        public decimal getTotVendUser(char tipAut, DateTime dat1, DateTime dat2, string cpfEnc, string cnpjEnc)
        {
            decimal valor = 0;
            Conexao objConn = new Conexao(pathXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                DataTable tbl = getTblVendUser(tipAut, dat1, dat2, cpfEnc, cnpjEnc);
                conn.Close();
                foreach (DataRow r in tbl.Rows)
                {
                    decimal avl = 0;
                    decimal.TryParse(Funcao.getDecript(r["VALOR_VENDA"].ToString()), out avl);
                    valor += avl;
                }

                tbl.Dispose();
                tbl = null;
            }
            finally
            {
                objConn = null;
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return valor;
        }

        /// <summary>
        /// Writes the month's totals to cf_resfid, then sums every stored month and deducts type
        /// '3' sales. Stores the remaining individual and group balances, with compet, in the
        /// holder's cf_dadcomp row. Returns a status or error message.
        /// </summary>
        public string setAcumMesInd(string compet, string cpfTitEnc, string cnpjInstEnc)
        {
            string mensa = "";
            Conexao objConn = new Conexao(pathXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                decimal bonInd = 0;
                decimal bonGrup = 0;

                DateTime datIni = DateTime.Parse("01/" + compet);
                DateTime datFim = DateTime.Parse(DateTime.DaysInMonth(datIni.Year, datIni.Month).ToString() + "/" + compet);
                decimal reservado = getTotVendUser('3', datIni, datFim, cpfTitEnc, cnpjInstEnc);

                getBonMes(compet, cpfTitEnc, cnpjInstEnc, ref bonInd, ref bonGrup);

                string SQL;
                // Deleting before inserting makes a rerun for the same month replace its row
                // instead of adding another.
                SQL = "delete from cf_resfid where COMPE_RSFID = '" + getSQLStr(Funcao.getEncript(compet)) + "' and CPF_RSFID = '" + getSQLStr(cpfTitEnc) + "' and CNPJ_RSFID = '" + getSQLStr(cnpjInstEnc) + "'";
                objConn.alterBD(comum.Funcoes.getIDWeb(), SQL, ref conn);
                // Commas are turned into dots, so under a culture with a comma decimal separator
                // 12,5 is stored as 12.5.
                SQL = "insert into cf_resfid (COMPE_RSFID, CPF_RSFID, CNPJ_RSFID, VALOR1_RSFID, VALOR2_RSFID, VALOR3_RSFID) values ('" + getSQLStr(Funcao.getEncript(compet)) + "', '" + getSQLStr(cpfTitEnc) + "', '" + getSQLStr(cnpjInstEnc) + "', '" + bonInd.ToString().Replace(",", ".") + "', '" + bonGrup.ToString().Replace(",", ".") + "', '" + reservado.ToString().Replace(",", ".") + "')";
                objConn.alterBD(comum.Funcoes.getIDWeb(), SQL, ref conn);

                // Sums all months of the holder; with no rows stored the sums come back empty and
                // the three values stay 0.
                SQL = "select sum(VALOR1_RSFID) as BONIND, sum(VALOR2_RSFID) as BONGRP, sum(VALOR3_RSFID) as RESG from cf_resfid where CPF_RSFID = '" + getSQLStr(cpfTitEnc) + "' and CNPJ_RSFID = '" + getSQLStr(cnpjInstEnc) + "'";
                bonInd = 0;
                bonGrup = 0;
                reservado = 0;
                DataSet ds = new DataSet();
                IDbDataAdapter da = objConn.getDataAdapter(SQL, ref conn);
                da.Fill(ds);
                conn.Close();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    decimal.TryParse(ds.Tables[0].Rows[0]["BONIND"].ToString(), out bonInd);
                    decimal.TryParse(ds.Tables[0].Rows[0]["BONGRP"].ToString(), out bonGrup);
                    decimal.TryParse(ds.Tables[0].Rows[0]["RESG"].ToString(), out reservado);
                }
                ds.Dispose();
                ds = null;
                da = null;

                // Adds type '3' sales from the first day of the current month up to now to the
                // stored reserved total.
                datIni = DateTime.Parse("01/" + DateTime.Now.ToString("MM/yyyy"));
                datFim = DateTime.Now;
                reservado += getTotVendUser('3', datIni, datFim, cpfTitEnc, cnpjInstEnc);

                // The reserved amount comes out of the individual bonus first and any shortfall
                // out of the group bonus, e.g. bonInd 100, bonGrup 50, reservado 130 gives bonInd
                // 0 and bonGrup 20.
                bonInd -= reservado;
                if (bonInd < 0)
                {
                    bonGrup += bonInd;
                    bonInd = 0;
                }

                // Balances are formatted with "n", which uses the current culture's grouping and
                // decimal separators, before encryption.
                SQL = "update cf_dadcomp set CNPJ1_REFER = '" + Funcao.getEncript(bonInd.ToString("n")) + "', CNPJ2_REFER = '" + Funcao.getEncript(bonGrup.ToString("n")) + "', CNPJ3_REFER = '" + getSQLStr(Funcao.getEncript(compet)) + "' where CPF_COMPL = '" + getSQLStr(cpfTitEnc) + "' and CNPJ_COMPL = '" + getSQLStr(cnpjInstEnc) + "'";
                if (objConn.alterBD(comum.Funcoes.getIDWeb(), SQL, ref conn)) mensa = "BONIFICACAO ATUALIZADA COM SUCESSO"; else mensa += "HOUVE ERRO NA ATUALIZACAO: alterBD retornou false";
            }
            catch (Exception ex)
            {
                mensa = "ERRO RETORNADO: " + ex.Message;
            }
            finally
            {
                objConn = null;
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return mensa;
        }

        /// <summary>
        /// Returns the decrypted DTPGT_COMPL of the holder, or a fixed default date when there is
        /// no row or the value is blank.
        /// </summary>
        public DateTime getDtLibCred(string cpfTitEnc, string cnpjInstEnc)
        {
            DateTime dat = DateTime.Parse("01/06/2009");
            Conexao objConn = new Conexao(pathXML);
            IDbConnection conn = objConn.getConexao();

            try
            {
                conn.Open();

                string SQL;
                SQL = "select DC.DTPGT_COMPL from CF_DADCOMP DC where DC.CPF_COMPL = '" + getSQLStr(cpfTitEnc) + "' and DC.CNPJ_COMPL = '" + getSQLStr(cnpjInstEnc) + "'";
                DataSet ds = new DataSet();
                IDbDataAdapter da = objConn.getDataAdapter(SQL, ref conn);
                da.Fill(ds);
                conn.Close();

                // A non-blank value that does not parse makes TryParse set dat to
                // DateTime.MinValue, not the default.
                if (ds.Tables[0].Rows.Count > 0) if (!Funcao.getDecript(ds.Tables[0].Rows[0]["DTPGT_COMPL"].ToString()).Trim().Equals("")) DateTime.TryParse(Funcao.getDecript(ds.Tables[0].Rows[0]["DTPGT_COMPL"].ToString()), out dat);
                ds.Dispose();
                ds = null;
                da = null;
            }
            finally
            {
                objConn = null;
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return dat;
        }

        /// <summary>
        /// Totals type '2' sales from the date given by getDtLibCred up to the date given by
        /// Funcoes.getDatHor and stores the result on every card of the holder.
        /// </summary>
        public string setAcumCred(string cpfTitEnc, string cnpjInstEnc)
        {
            string mensa = "";
            Conexao objConn = new Conexao(pathXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                DateTime dat1 = getDtLibCred(cpfTitEnc, cnpjInstEnc);
                DateTime dat2 = Funcoes.getDatHor("");
                decimal acumulado = getTotVendUser('2', dat1, dat2, cpfTitEnc, cnpjInstEnc);

                string SQL;
                // The decimal is written with its culture-dependent ToString before encryption,
                // unlike the dot conversion used in setAcumMesInd.
                SQL = "update CF_CARTAO set ACUMU_CARTA = '" + Funcao.getEncript(acumulado.ToString()) + "' where CPF_FUNCI = '" + getSQLStr(cpfTitEnc) + "' and CNPJ_INSTI = '" + getSQLStr(cnpjInstEnc) + "'";
                if (objConn.alterBD(comum.Funcoes.getIDWeb(), SQL, ref conn)) mensa = "ACUMULADO ATUALIZADO COM SUCESSO"; else mensa = "HOUVE ERRO NA ATUALIZACAO DO ACUMULADO: alterBD retornou false";
            }
            catch (Exception ex)
            {
                mensa = "ERRO RETORNADO: " + ex.Message;
            }
            finally
            {
                objConn = null;
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return mensa;
        }
    }
}
