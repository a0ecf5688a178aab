/*
 * Builds report tables and a fixed-width text export of card sales for one institution, identified
 * by the CNPJ given to the constructor. It reads MySQL through Conexao and decrypts stored columns
 * with Funcao.getDecript. Most methods open their own connection from the XML path and build SQL
 * filter strings that Conexao.getAutoriz turns into the sales query. They copy the rows into a new
 * DataTable of text columns and close the connection in a finally block. carrTblFunc folds sales
 * into one row per employee, and getArqFunc writes a view with those columns to a file laid out by
 * the institution's CF_LEIAUTE row. Several methods add to a ref total that the caller must set to
 * zero first.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using System.IO;

namespace Util
{
    /// <summary>
    /// Holds the settings of one institution report session; every query below is scoped to FCnpj,
    /// and an instance keeps no connection or cache between calls.
    /// </summary>
    public class RelInsti
    {
        /// <summary>
        /// Path handed to every new Conexao; each method creates its own Conexao from it rather
        /// than sharing one.
        /// </summary>
        private String FcamXML;
        /// <summary>
        /// Digits-only CNPJ. It goes raw into CF_SEQUEMES and CF_LEIAUTE filters, and through
        /// Funcao.getEncript wherever it is compared with CNPJ_INSTI columns.
        /// </summary>
        private String FCnpj;
        /// <summary>
        /// When true, getAutDet takes the period straight from the competence text instead of
        /// setPerioInst, filters by FUNCI_VENDA and skips the percentage deduction on totals.
        /// </summary>
        private Boolean FEhFid = false;
        #region Constr
        public RelInsti(String camXML, String cnpj, Boolean ehFid)
        {
            FcamXML = camXML;
            // Stripping to digits here lets callers pass a formatted CNPJ; later code concatenates
            // FCnpj into SQL as it stands.
            FCnpj = Funcao.soNumero(cnpj);
            FEhFid = ehFid;
        }
        #endregion
        
        /// <summary>
        /// Adds one source row to the per-employee summary tbl, creating the row for a new CPF or
        /// updating the existing one. The source row must carry CPF_FUNCI, MATRI_FUNCI and
        /// DESCR_FUNCI, plus VALOR_VENDA unless soDebAnt is true. With soDebAnt the sale value is
        /// taken as 0, so the call only registers the employee and the previous debt. The previous
        /// debt is read from getDebAntFC only when the row is first created, so repeated calls for
        /// one CPF count it once.
        /// </summary>
        private void carrTblFunc(ref DataTable tbl, DataTable tblAjCust, DataRow linhTblCItem, DataSet dsDebAnt, Conexao objConex, 
                                 ref IDbConnection conn, bool soDebAnt)
        {
            // The columns are added on the first call, so a table that never reaches this method
            // stays without columns.
            if (tbl.Columns.Count == 0)
	        {
                tbl.Columns.Add("CPF");
                tbl.Columns.Add("DESCRICAO");
                tbl.Columns.Add("VALOR");
                tbl.Columns.Add("AJUDA_CUSTO");
                tbl.Columns.Add("LIQUIDO");
                tbl.Columns.Add("MATRICULA");
                tbl.Columns.Add("DEBIT_ANTER");
    	    }
            DataRow rowAjCust;
            double valCust=0, valDebAnt=0;
            // The allowance row is matched on the still-encrypted CPF_FUNCI text, so CPF_AJUDA and
            // CPF_FUNCI must hold the same encrypted form; with no match the allowance is 0.
            rowAjCust = Funcao.getLinhaTBL(tblAjCust, "CPF_AJUDA", linhTblCItem["CPF_FUNCI"].ToString());
            if (rowAjCust != null)
                valCust = Double.Parse(Funcao.fmtNum(Funcao.getDecript(rowAjCust["VALOR_AJUDA"].ToString())));
            // Summary rows are keyed by the decrypted, formatted CPF, so two source rows for the
            // same person land on one row.
            DataRow linhaAtt = Funcao.getLinhaTBL(tbl, "CPF", Funcao.FmtCNPJ_CPF(Funcao.getDecript(linhTblCItem["CPF_FUNCI"].ToString())));
            double val2 = 0;
            // An unparseable sale value leaves val2 at 0 rather than throwing.
            if (!soDebAnt)
                Double.TryParse(Funcao.getDecript(linhTblCItem["VALOR_VENDA"].ToString()), out val2);
            if (linhaAtt != null)
            {
                // Stored numbers are text formatted with "n" and go back through Funcao.fmtNum
                // before Double.Parse. A row created with VALOR 100 and then given a sale of 20
                // ends with VALOR 120.
                linhaAtt["VALOR"] = (Double.Parse(Funcao.fmtNum(linhaAtt["VALOR"].ToString())) + val2).ToString("n");
                // Net recomputed from the updated total: with VALOR 120, DEBIT_ANTER 30 and
                // allowance 50 the result is 120 + 30 − 50 = 100. The allowance is taken again
                // from tblAjCust, not from the AJUDA_CUSTO cell.
                double val3 = (Double.Parse(Funcao.fmtNum(linhaAtt["VALOR"].ToString())) + Double.Parse(Funcao.fmtNum(linhaAtt["DEBIT_ANTER"].ToString())) - valCust);
                // A net of zero or below is shown as the fixed text "0,00", so LIQUIDO never holds
                // a negative value.
                if (val3 > 0)
                    linhaAtt["LIQUIDO"] = val3.ToString("n");
                else
                    linhaAtt["LIQUIDO"] = "0,00";
            }
            else
            {
                // The previous debt is asked for only for a new CPF, using the decrypted CPF, the
                // institution and the caller's connection.
                valDebAnt = objConex.getDebAntFC(dsDebAnt, Funcao.getDecript(linhTblCItem["CPF_FUNCI"].ToString()), FCnpj, "", ref conn);
                linhaAtt = tbl.NewRow();
                linhaAtt["CPF"] = Funcao.FmtCNPJ_CPF(Funcao.getDecript(linhTblCItem["CPF_FUNCI"].ToString()));
                linhaAtt["MATRICULA"] = Funcao.getDecript(linhTblCItem["MATRI_FUNCI"].ToString());
                linhaAtt["DESCRICAO"] = Funcao.getDecript(linhTblCItem["DESCR_FUNCI"].ToString());
                linhaAtt["VALOR"] = val2.ToString("n");
                linhaAtt["AJUDA_CUSTO"] = valCust.ToString("n");
                // VALOR keeps only the sale, while the net adds the previous debt. With a sale of
                // 100, debt of 30 and allowance of 50, VALOR is 100.00 and LIQUIDO is 80.00.
                val2 = val2 + valDebAnt;
                if ((val2 - valCust) > 0)
                    linhaAtt["LIQUIDO"] = (val2 - valCust).ToString("n");
                else
                    linhaAtt["LIQUIDO"] = "0,00";
                linhaAtt["DEBIT_ANTER"] = valDebAnt.ToString("n");
                tbl.Rows.Add(linhaAtt);
            }
            linhaAtt = null;
        }

        /// <summary>
        /// Builds the per-employee summary for one authorizer type and date range. It loads the
        /// allowances, then the employees with open pending debt, then the sales of the period, and
        /// feeds every row through carrTblFunc. The pending pass runs first so employees with debt
        /// but no sales still get a row. The sales pass then adds VALOR onto rows that already
        /// exist. If both queries return nothing, the result is a table with no columns.
        /// </summary>
        private DataTable montFuncSint(char tipAut, DateTime dtInic, DateTime dtFim)
        {
            DataTable tbl = null;
            
            Conexao objConn = new Conexao(FcamXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                conn.Open();
                // Allowances are loaded once and handed to every carrTblFunc call as a lookup
                // table.
                string sql = "select CPF_AJUDA, VALOR_AJUDA "+
                             "from CF_AJUDACUSTO where CNPJ_INSTI = '"+Funcao.getEncript(FCnpj)+"'";
                IDbDataAdapter adapter = objConn.getDataAdapter(sql, ref conn);                
                DataSet dsCustos = new DataSet();
                adapter.Fill(dsCustos);
                conn.Close();
                // Groups the open debt per employee, counting only entries where PAGO_DEBIT is
                // below VALOR_DEBIT. The DEBITO sum is loaded, while carrTblFunc reads the debt
                // through getDebAntFC with this DataSet.
                sql = "select P.CPF_FUNCI, F.MATRI_FUNCI, F.DESCR_FUNCI, sum(P.VALOR_DEBIT-P.PAGO_DEBIT) as DEBITO from CF_PENDPGT P " +
                            "join CF_FUNCIONARIO F on P.CPF_FUNCI = F.CPF_FUNCI and P.CNPJ_INSTI = F.CNPJ_INSTI " +
                            "where P.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "' and P.PAGO_DEBIT < P.VALOR_DEBIT" +
                            " group by P.CPF_FUNCI, F.MATRI_FUNCI, F.DESCR_FUNCI"; 

                adapter = objConn.getDataAdapter(sql, ref conn); 
                DataSet dsPend = new DataSet();
                adapter.Fill(dsPend);
                conn.Close();
                tbl = new DataTable();
                DataRow linhTblCItem;
                // First pass with soDebAnt true: each pending employee gets a row with VALOR 0,00
                // and its previous debt.
                foreach (DataRow linha in dsPend.Tables[0].Rows)
                {
                    linhTblCItem = linha;
                    carrTblFunc(ref tbl, dsCustos.Tables[0], linhTblCItem, dsPend, objConn, ref conn, true);
                }

                // The type code is compared encrypted, like the other encrypted filters.
                string tpAutCript = Funcao.getEncript(tipAut.ToString());
                // The dates go into SQL as yyyy-MM-dd text, so the range does not depend on the
                // current culture; BETWEEN includes both ends.
                sql = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + tpAutCript + "' and V.DTCON_VENDA between '" +
                             dtInic.ToString("yyyy-MM-dd") + "' and '" + dtFim.ToString("yyyy-MM-dd") + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                // sqlAdic is the second filter handed to getAutoriz. It is the same type and
                // institution condition, but bounded on P.DTCON_PARCE instead of the sale's
                // DTCON_VENDA.
                string sqlAdic = "V.FUNCI_VENDA = '" + tpAutCript + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                string ccontrole = sqlAdic;
                sqlAdic = ccontrole + " and P.DTCON_PARCE between '" + dtInic.ToString("yyyy-MM-dd") + "' and '" + dtFim.ToString("yyyy-MM-dd") + "'";
                DataTable dtAutoriz = objConn.getAutoriz("F.CPF_FUNCI, F.DESCR_FUNCI, F.MATRI_FUNCI", sql, sqlAdic, dtInic, dtFim, "", true, ref conn);
                conn.Close();
                // Second pass adds the period's sales; rows whose CPF already exists from the
                // pending pass are updated, not duplicated.
                foreach (DataRow linha in dtAutoriz.Rows)
                {
                    linhTblCItem = linha;
                    carrTblFunc(ref tbl, dsCustos.Tables[0], linhTblCItem, dsPend, objConn, ref conn, false);
                }

                //desprenho Memoria
                dsCustos.Dispose();
                dsCustos = null;
                dsPend = null;
                adapter = null;
                dtAutoriz.Dispose();
                dtAutoriz = null;
                objConn = null;
            }
            finally
            {
                // The connection is closed and released even when a query or a parse throws; the
                // exception still reaches the caller.
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return tbl;
        }

        /// <summary>
        /// Resolves the period of the competence through setPerioInst on a first connection, then
        /// builds the summary with montFuncSint, which opens a second connection of its own.
        /// </summary>
        public DataTable getFuncSint(char tipAut, string compet)
        {
            DataTable tbl = new DataTable();
            Conexao objConn = new Conexao(FcamXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                DateTime dtInic = DateTime.MinValue;
                DateTime dtFim = DateTime.MinValue;
                // dtInic and dtFim start at DateTime.MinValue and are filled by reference;
                // montFuncSint uses whatever values come back.
                objConn.setPerioInst(tipAut, FCnpj, compet, ref dtInic, ref dtFim, ref conn);
                objConn = null;
                tbl = montFuncSint(tipAut, dtInic, dtFim);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return tbl;
        }

        /// <summary>
        /// Same summary for an explicit date range, skipping the period lookup.
        /// </summary>
        public DataTable getFuncSint(char tipAut, DateTime dtInic, DateTime dtFim)
        {
            return montFuncSint(tipAut, dtInic, dtFim);
        }

        /// <summary>
        /// Lists every sale of the competence, one row per returned row, ordered by card and then
        /// by sale sequence. Each row's value is added to totVend, which is not reset here.
        /// </summary>
        public DataTable getFuncAnalit(char tipAut, string compet, ref double totVend)
        {
            DataTable tbl = new DataTable();
            Conexao objConn = new Conexao(FcamXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                conn.Open();
                DateTime dtInic = DateTime.MinValue;
                DateTime dtFim = DateTime.MinValue;
                objConn.setPerioInst(tipAut, FCnpj, compet, ref dtInic, ref dtFim, ref conn);

                string tpAutCript = Funcao.getEncript(tipAut.ToString());
                // Same sales filter as montFuncSint: the status differs from the encrypted "C",
                // the type, the confirmation date and the institution match.
                string sql = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and V.FUNCI_VENDA = '" + tpAutCript + "' and V.DTCON_VENDA between '" +
                             dtInic.ToString("yyyy-MM-dd") + "' and '" + dtFim.ToString("yyyy-MM-dd") + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                string sqlAdic = "V.FUNCI_VENDA = '" + tpAutCript + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                DataTable dtAutoriz = objConn.getAutoriz("V.CARTA_VENDA, F.DESCR_FUNCI, F.MATRI_FUNCI, V.DATA2_VENDA", sql, sqlAdic, dtInic, dtFim, 
                                                         "order by V.CARTA_VENDA, V.SEQUE_VENDA", true, ref conn);
                conn.Close();
                tbl.Columns.Add("DATA");
                tbl.Columns.Add("HORA");
                tbl.Columns.Add("FUNCIONARIO");
                tbl.Columns.Add("CARTAO");
                tbl.Columns.Add("AUTORIZ");
                tbl.Columns.Add("ESTABELECIMENTO");
                tbl.Columns.Add("VALOR");
                tbl.Columns.Add("PARCELA");
                tbl.Columns.Add("MATRICULA");
                DataRow lin;
                double valTmp;
                // All columns are untyped text, so values keep the decrypted form, for example
                // VALOR as stored.
                foreach (DataRow dr in dtAutoriz.Rows)
                {
                    lin = tbl.NewRow();
                    // DATA2_VENDA is read without decryption and must parse as a date in the
                    // current culture, or DateTime.Parse throws and the whole call fails.
                    lin["DATA"] = DateTime.Parse(dr["DATA2_VENDA"].ToString()).ToString("dd/MM/yyyy");
                    lin["HORA"] = Funcao.getDecript(dr["HORA_VENDA"].ToString());
                    lin["VALOR"] = Funcao.getDecript(dr["VALOR_VENDA"].ToString());
                    lin["AUTORIZ"] = Funcao.getDecript(dr["AUTOR_VENDA"].ToString());
                    lin["FUNCIONARIO"] = Funcao.getDecript(dr["DESCR_FUNCI"].ToString());
                    lin["CARTAO"] = Funcao.getDecript(dr["CARTA_VENDA"].ToString());
                    lin["ESTABELECIMENTO"] = Funcao.getDecript(dr["FANTA_FORNE"].ToString());
                    lin["PARCELA"] = Funcao.getDecript(dr["NUMER_PARCE"].ToString());
                    lin["MATRICULA"] = Funcao.getDecript(dr["MATRI_FUNCI"].ToString());
                    tbl.Rows.Add(lin);
                    // A value that does not parse adds 0 to totVend instead of stopping the loop.
                    Double.TryParse(lin["VALOR"].ToString(), out valTmp);
                    totVend += valTmp;
                }

                //liberar memoria
                dtAutoriz.Dispose();
                dtAutoriz = null;
                objConn = null;
                lin = null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return tbl;
        }

        /// <summary>
        /// Shared detail query behind getAutDtCart and getAutDtCPF. It filters sales by one column
        /// given by name (nomCpoID) equal to an already-encrypted value, optionally by supplier,
        /// within the competence period. It fills totVend with the listed values, less a deduction
        /// in one case. cnpjForn must not be null; an empty string lists all suppliers.
        /// </summary>
        private DataTable getAutDet(string compet, char tpAutor, string cnpjForn, string nomCpoID, string vlrCpoId, ref double totVend)
        {
            DataTable tbl = new DataTable();
            Conexao objConn = new Conexao(FcamXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                conn.Open();
                DateTime dtInic = DateTime.MinValue;
                DateTime dtFim = DateTime.MinValue;
                // Without FEhFid the period comes from setPerioInst; with it the period is the
                // whole calendar month named by compet.
                if (!FEhFid)
                    objConn.setPerioInst(tpAutor, FCnpj, compet, ref dtInic, ref dtFim, ref conn);
                else
                {
                    // compet is expected as month/year; "01/" is prefixed and parsed with the
                    // current culture. With a day-first culture, "02/2024" becomes 1 February
                    // 2024.
                    dtInic = DateTime.Parse("01/"+compet);
                    // The last day is prefixed to the same text, so "02/2024" ends on 29/02/2024
                    // and "04/2024" on 30/04/2024.
                    dtFim = DateTime.Parse(DateTime.DaysInMonth(dtInic.Year, dtInic.Month).ToString()+"/" + compet);
                }
                // nomCpoID is placed into the SQL as a column name, while the value is escaped
                // with MySqlHelper.EscapeString.
                string sql = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and " + nomCpoID + " = '" + MySqlHelper.EscapeString(vlrCpoId) + "' and V.DTCON_VENDA between '" +
                             dtInic.ToString("yyyy-MM-dd") + "' and '" + dtFim.ToString("yyyy-MM-dd") + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                if (FEhFid)
                    sql += " and V.FUNCI_VENDA = '" + Funcao.getEncript(tpAutor.ToString()) + "'";
                // A supplier filter is added only for non-blank text; it is encrypted and escaped
                // to match FORNE_VENDA.
                if (!cnpjForn.Trim().Equals(""))
                    sql += " and V.FORNE_VENDA = '" + MySqlHelper.EscapeString(Funcao.getEncript(cnpjForn)) + "'"; 
                // The second filter repeats the id, supplier and type conditions without the date
                // range, since getAutoriz also receives dtInic and dtFim.
                string sqlAdic = nomCpoID + " = '" + MySqlHelper.EscapeString(vlrCpoId) + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                if (!cnpjForn.Trim().Equals(""))
                    sqlAdic += " and V.FORNE_VENDA = '" + MySqlHelper.EscapeString(Funcao.getEncript(cnpjForn)) + "'"; 
                if (FEhFid)
                    sqlAdic += " and V.FUNCI_VENDA = '" + Funcao.getEncript(tpAutor.ToString()) + "'";
                DataTable dtAutoriz = objConn.getAutoriz("V.CARTA_VENDA, F.DESCR_FUNCI", sql, sqlAdic, dtInic, dtFim,
                                                         "order by V.SEQUE_VENDA", true, ref conn);
                conn.Close();
                tbl.Columns.Add("DATA");
                tbl.Columns.Add("HORA");
                tbl.Columns.Add("FUNCIONARIO");
                tbl.Columns.Add("CARTAO");
                tbl.Columns.Add("AUTORIZ");
                tbl.Columns.Add("ESTABELECIMENTO");
                tbl.Columns.Add("VALOR");
                tbl.Columns.Add("PARCELA");
                DataRow lin;
                // per is the percentage removed from totals; the rows themselves keep the full
                // value.
                double valTmp, per = 2;
                foreach (DataRow dr in dtAutoriz.Rows)
                {
                    lin = tbl.NewRow();
                    lin["DATA"] = Funcao.getDecript(dr["DATA_VENDA"].ToString());
                    lin["HORA"] = Funcao.getDecript(dr["HORA_VENDA"].ToString());
                    lin["VALOR"] = Funcao.getDecript(dr["VALOR_VENDA"].ToString());
                    lin["AUTORIZ"] = Funcao.getDecript(dr["AUTOR_VENDA"].ToString());
                    lin["FUNCIONARIO"] = Funcao.getDecript(dr["DESCR_FUNCI"].ToString());
                    lin["CARTAO"] = Funcao.getDecript(dr["CARTA_VENDA"].ToString());
                    lin["ESTABELECIMENTO"] = Funcao.getDecript(dr["FANTA_FORNE"].ToString());
                    lin["PARCELA"] = Funcao.getDecript(dr["NUMER_PARCE"].ToString());
                    tbl.Rows.Add(lin);
                    Double.TryParse(lin["VALOR"].ToString(), out valTmp);
                    // With per = 2, a sale of 100,00 adds 98,00 to totVend. This applies only when
                    // FEhFid is false, the type is '2' and a supplier was given.
                    if (!FEhFid)
                        if (tpAutor.ToString().Equals("2") && !cnpjForn.Equals(""))//para alimentacao e se não esta listando todas as alimentacoes
                            valTmp = valTmp - ((valTmp * per) / 100);
                    totVend += valTmp;
                }
                
                //liberar memoria
                dtAutoriz.Dispose();
                dtAutoriz = null;
                objConn = null;
                lin = null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return tbl;
        }

        /// <summary>
        /// Card lookup: the authorizer type is derived from the card, and the card number is
        /// encrypted to match V.CARTA_VENDA.
        /// </summary>
        public DataTable getAutDtCart(string compet, string cnpjForn, string numCart, ref double totVend)
        {
            char tpAut = '1';
            // Type '2' is chosen when Funcao.valCartEmpr accepts the card or the text is exactly
            // "2"; every other card uses '1'.
            if (Funcao.valCartEmpr(numCart) || numCart.Equals("2"))
                tpAut = '2';
            return getAutDet(compet, tpAut, cnpjForn, "V.CARTA_VENDA", Funcao.getEncript(numCart), ref totVend);
        }

        /// <summary>
        /// CPF lookup: the caller supplies the type, and the decrypted CPF is encrypted to match
        /// C.CPF_FUNCI.
        /// </summary>
        public DataTable getAutDtCPF(char tpAutor, string compet, string cnpjForn, string cpfDecr, ref double totVend)
        {
            return getAutDet(compet, tpAutor, cnpjForn, "C.CPF_FUNCI", Funcao.getEncript(cpfDecr), ref totVend);
        }

        /// <summary>
        /// Lists the sales made after the last closing of this type. When vendAtiv is true it shows
        /// sales whose status is not the encrypted "C"; otherwise it shows only those whose status
        /// is. listTodos widens the filter from one card or CPF to every sale of the type. The date
        /// range sent to getAutoriz comes from the last closing, and totVend accumulates the VALOR
        /// of each row.
        /// </summary>
        private DataTable getAutPend(char tpAutor, bool vendAtiv, bool listTodos, bool exbParcFut, string nomCpoID, 
                                     string vlrCpoId, ref double totVend)
        {
            DataTable tbl = new DataTable();
            Conexao objConn = new Conexao(FcamXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                conn.Open();
                #region Busca ultima seq enviada
                // sqFim stays 0 when no closing exists or the max is NULL, so then every sequence
                // qualifies.
                int sqFim = 0;
                string sql = "select max(SQFIM_INTER) from CF_SEQUEMES where TIPO_SEQUE = '" + tpAutor.ToString() + "'";
                sql = sql + " and CNPJ_SEQUE = '" + FCnpj + "'";
                IDataReader dr = objConn.getDataReader(sql, ref conn);
                if (dr.Read())
                    Int32.TryParse(dr[0].ToString(), out sqFim);
                dr.Close();
                conn.Close();
                #endregion
                #region Busca Periodo a ser trazido
                string dbMesAtu = "";
                DateTime fimMesAnt = DateTime.MinValue;
                // The closing period is looked up only for active sales; otherwise fimMesAnt stays
                // DateTime.MinValue.
                if (vendAtiv)
                {
                    DateTime dtTmp;
                    sql = "select S.MES_SEQUE, V.DATA_VENDA, max(S.SQFIM_INTER) from CF_SEQUEMES S join CF_VENDA V on S.SQFIM_INTER = V.SEQUE_VENDA" +
                                 " where S.TIPO_SEQUE = '" + tpAutor.ToString() + "' and S.CNPJ_SEQUE = '" + FCnpj + "' group by S.MES_SEQUE, V.DATA_VENDA" +
                                 " order by S.SQFIM_INTER desc LIMIT 0 , 1";
                    dr = objConn.getDataReader(sql, ref conn);
                    if (dr.Read())
                        if (!dr[0].ToString().Equals(""))
                        {
                            // The start date is the decrypted date of the sale at the latest
                            // closing's final sequence, plus one day. A closing that ended with a
                            // sale on 25/03 gives 26/03.
                            DateTime.TryParse(Funcao.getDecript(dr["DATA_VENDA"].ToString()), out fimMesAnt);
                            fimMesAnt = fimMesAnt.AddDays(1);
                            DateTime.TryParse("01/" + dr[0].ToString(), out dtTmp);
                            dtTmp = dtTmp.AddMonths(1);
                            dbMesAtu = dtTmp.ToString("MM/yyyy");
                        }
                    dr.Close();
                    conn.Close();
                }
                // With exbParcFut false, the range ends one month later less a day, so 26/03 gives
                // 25/04. With exbParcFut true, dtFim stays DateTime.MinValue.
                DateTime dtFim = DateTime.MinValue;
                if (!exbParcFut)
                    dtFim = fimMesAnt.AddMonths(1).AddDays(-1);
                // Closes whichever reader was opened last; when vendAtiv is false that is the
                // already closed sequence reader.
                dr.Close();
                dr = null;
                conn.Close();
                #endregion
                #region Monta SQL
                if (vendAtiv)
                    sql = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' ";
                else
                    sql = "V.SITUA_VENDA = '" + Funcao.getEncript("C") + "' ";
                // Only sales with a sequence above the last closing's final sequence are listed.
                sql = sql + "and V.SEQUE_VENDA > " + sqFim + " ";
                // For one card or CPF the filter uses the named column; for listTodos it uses the
                // authorizer type instead.
                if (!listTodos)
                    sql = sql + "and " + nomCpoID + " = '" + MySqlHelper.EscapeString(vlrCpoId) + "' ";
                else
                    sql = sql + "and V.FUNCI_VENDA = '" + Funcao.getEncript(tpAutor.ToString()) + "' ";
                sql = sql + "and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                string sqlAdic;
                if (!listTodos)
                    sqlAdic = nomCpoID + " = '" + MySqlHelper.EscapeString(vlrCpoId) + "' ";
                else
                    sqlAdic = "V.FUNCI_VENDA = '" + Funcao.getEncript(tpAutor.ToString()) + "' ";
                sqlAdic = sqlAdic + "and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                #endregion                
                DataTable dtAutoriz = objConn.getAutoriz("V.CARTA_VENDA, F.DESCR_FUNCI, V.DATA2_VENDA", sql, sqlAdic, fimMesAnt, dtFim, 
                                                         "order by V.SEQUE_VENDA", true, ref conn);
                conn.Close();
                tbl.Columns.Add("DATA");
                tbl.Columns.Add("HORA");
                tbl.Columns.Add("FUNCIONARIO");
                tbl.Columns.Add("CARTAO");
                tbl.Columns.Add("AUTORIZ");
                tbl.Columns.Add("ESTABELECIMENTO");
                // VALOR is typed Double here, unlike the other reports, so the decrypted text
                // assigned to it is converted when the cell is set.
                tbl.Columns.Add("VALOR", typeof(Double));
                tbl.Columns.Add("PARCELA");
                string numPar;
                foreach (DataRow dr1 in dtAutoriz.Rows)
                {
                    numPar = Funcao.getDecript(dr1["NUMER_PARCE"].ToString());
                    DataRow lin = tbl.NewRow();
                    // Single-payment sales ("1/1") keep DATA2_VENDA as dd/MM/yyyy; installment
                    // sales replace it with the decrypted DATA_VENDA text.
                    lin["DATA"] = DateTime.Parse(dr1["DATA2_VENDA"].ToString()).ToString("dd/MM/yyyy");
                    if (!numPar.Equals("1/1"))
                    {
                        lin["DATA"] = Funcao.getDecript(dr1["DATA_VENDA"].ToString());
                        lin["AUTORIZ"] = Funcao.getDecript(dr1["AUTOR_VENDA"].ToString());
                    }
                    else
                        lin["AUTORIZ"] = Funcao.getDecript(dr1["AUTOR_VENDA"].ToString());
                    DateTime dtTmp;
                    // A time that does not parse is stored as DateTime.MinValue.
                    DateTime.TryParse(Funcao.getDecript(dr1["HORA_VENDA"].ToString()), out dtTmp);
                    lin["HORA"] = dtTmp as object;
                    lin["VALOR"] = Funcao.getDecript(dr1["VALOR_VENDA"].ToString());
                    lin["FUNCIONARIO"] = Funcao.getDecript(dr1["DESCR_FUNCI"].ToString());
                    lin["CARTAO"] = Funcao.getDecript(dr1["CARTA_VENDA"].ToString());
                    lin["ESTABELECIMENTO"] = Funcao.getDecript(dr1["FANTA_FORNE"].ToString());
                    lin["PARCELA"] = numPar;
                    tbl.Rows.Add(lin);
                    Double valTmp;
                    // The value is read back from the typed column, so it adds the converted
                    // Double to totVend.
                    Double.TryParse(lin["VALOR"].ToString(), out valTmp);
                    totVend += valTmp;
                }
                

                //liberar memoria
                objConn = null;
                dtAutoriz.Dispose();
                dtAutoriz = null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return tbl;
        }

        /// <summary>
        /// Seleciona autorizações pendentes do cartão.
        /// </summary>
        /// <param name="numCart">Cartão do qual deseja as autorizações pendentes</param>
        /// <param name="vendAtiv">Verdadeiro - Pendentes: São vendas que não possuem fechamento ou,
        /// se tem saldo (parcelas futuras). 
        /// Falso - Em aberto: São autorizações engavetadas pelo autorizador ou foram reabertas 
        /// para um mês futuro ao fechamento automatico (deve-se migrar as privilegios da inst e dos autorizador).</param>
        /// <param name="exbParcFut">Exibir somente parcelas futuras</param>
        /// <param name="totVend">Total da vendas na grid</param>
        /// <returns></returns>
        public DataTable getAutPendCt(string numCart, bool vendAtiv, bool exbParcFut, ref double totVend)
        {
            // A card text of "1" or "2", ignoring spaces, lists every pending sale of that type
            // instead of one card.
            bool listTodos = numCart.Trim().ToUpper().Equals("1") || numCart.Trim().ToUpper().Equals("2");
            char tipAutor = '1';
            // Same rule as getAutDtCart: type '2' for cards accepted by Funcao.valCartEmpr or the
            // exact text "2".
            if (Funcao.valCartEmpr(numCart) || numCart.Equals("2"))
                tipAutor = '2';
            return getAutPend(tipAutor, vendAtiv, listTodos, exbParcFut, "V.CARTA_VENDA", Funcao.getEncript(numCart), ref totVend);
        }


        /// <summary>
        /// Seleciona autorizações pendentes do funcionario.
        /// </summary>
        /// <param name="numCPFDec">CPF do funcionario que deseja as autorizações pendentes</param>
        /// <param name="vendAtiv">Verdadeiro - Pendentes: São vendas que não possuem fechamento ou,
        /// se tem saldo (parcelas futuras). 
        /// Falso - Em aberto: São autorizações engavetadas pelo autorizador ou foram reabertas 
        /// para um mês futuro ao fechamento automatico (deve-se migrar as privilegios da inst e dos autorizador).</param>
        /// <param name="exbParcFut">Exibir somente parcelas futuras</param>
        /// <param name="totVend">Total da vendas na grid</param>
        /// <returns></returns>
        public DataTable getAutPendCpf(string numCPFDec, bool vendAtiv, bool exbParcFut, ref double totVend)
        {
            // CPF lookups always use type '1' and never list all employees.
            return getAutPend('1', vendAtiv, false, exbParcFut, "C.CPF_FUNCI", Funcao.getEncript(numCPFDec), ref totVend);
        }

        /// <summary>
        /// Computes an employee's open debt after the closing sequence MaxSeq, using the caller's
        /// Conexao and connection. Every sale found in dtIni..dtFim is added to debMesAt, which is
        /// accumulated, not reset. The return value is the sum of the installments that follow the
        /// current one for each installment sale. For example, a sale marked "2/5" adds its own
        /// value to debMesAt and adds parcels 3 to 5 to the result.
        /// </summary>
        public double getDebPend(char tipAut, int MaxSeq, string cpf, 
                                 DateTime dtIni, DateTime dtFim, 
                                 Conexao objConn, ref IDbConnection conn, ref Double debMesAt)
        {
            string str = "select max(SQFIM_INTER) from CF_SEQUEMES where TIPO_SEQUE = '" + tipAut.ToString() + "'";
                   str = str + " and CNPJ_SEQUE = '" + FCnpj + "'";
            IDataReader dr=null;
            // A MaxSeq of zero or below is replaced by the last closing's final sequence for this
            // type and institution.
            if (!(MaxSeq > 0))
            {
                dr = objConn.getDataReader(str, ref conn);
                if (dr.Read())
                    Int32.TryParse(dr[0].ToString(), out MaxSeq);
                dr.Close();
                conn.Close();
            }
            // Filters the employee's sales by encrypted CPF and institution, excluding status "C"
            // in encrypted form.
            str = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' ";
            str = str + "and V.SEQUE_VENDA > " + MaxSeq + " ";
            str = str + "and C.CPF_FUNCI = '" + MySqlHelper.EscapeString(Funcao.getEncript(cpf)) + "' ";
            str = str + "and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj)+"'";
            string sqlAdic = "C.CPF_FUNCI = '" + MySqlHelper.EscapeString(Funcao.getEncript(cpf)) + "' ";
            sqlAdic = sqlAdic + "and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
            // An empty field list is passed, so the returned columns are whatever getAutoriz
            // selects by default; the loop reads NUMER_PARCE, VALOR_VENDA, AUTOR_VENDA and
            // DATA_VENDA from it.
            DataTable dt = objConn.getAutoriz("", str, sqlAdic, dtIni, dtFim, "", true, ref conn);
            conn.Close();
            Double valTmp, retorno=0;
            foreach (DataRow dr1 in dt.Rows)
            {
                string numPar = Funcao.getDecript(dr1["NUMER_PARCE"].ToString());
                Double.TryParse(Funcao.getDecript(dr1["VALOR_VENDA"].ToString()), out valTmp);
                // Every sale's value, single or installment, counts toward the current debt.
                debMesAt = debMesAt + valTmp;
                if (!numPar.Equals("1/1"))
                {
                    // Keeps the text before "/", so "2/5" becomes "2"; an installment text without
                    // "/" makes Remove throw.
                    numPar = numPar.Remove(numPar.IndexOf("/"));
                    // AUTOR_VENDA is compared as stored, without decryption, and the remaining
                    // parcels come in order of ORDEM_PARCE.
                    str = "select MES_PARCE, VALOR_PARCE, ORDEM_PARCE from CF_PARCELA where AUTOR_PARCE = '"
                              + MySqlHelper.EscapeString(dr1["AUTOR_VENDA"].ToString()) + "' and ORDEM_PARCE > " + numPar + " order by ORDEM_PARCE";
                    try
                    {
                        dr = objConn.getDataReader(str, ref conn);
                        DateTime dtTrab = DateTime.Parse(Funcao.getDecript(dr1["DATA_VENDA"].ToString()));
                        // Each later parcel's decrypted value is summed; one that does not parse
                        // adds 0.
                        while (dr.Read())
                        {
                            dtTrab = dtTrab.AddMonths(1);
                            Double.TryParse(Funcao.getDecript(dr["VALOR_PARCE"].ToString()), out valTmp);
                            retorno += valTmp;
                        }
                    }
                    finally
                    {
                        if (dr != null)
                        {
                            dr.Close();
                            dr.Dispose();
                        }
                        conn.Close();
                    }
                }
            }
            objConn = null;
            dt.Dispose();
            dt = null;
            // Only the future-installment sum is returned; the current debt travels back through
            // debMesAt.
            return retorno;
        }

        /// <summary>
        /// Busca o debito do ultimo fechamento, mais o debito do mes atual (aberto) e caso tenha debito com parcelas para os meses seguintes 
        /// deste, ira retornar tb.
        /// </summary>
        /// <param name="tipAut"></param>
        /// <param name="cpf"></param>
        /// <returns></returns>
        public DataTable getUltDeb(char tipAut, string cpf, ref Double totVend, out DateTime dtPrimVend, bool trazMesAnt)
        {
            // Builds a statement table for one employee with rows for the last closing (optional),
            // the current month, future installments and a total. The last closing row marks the
            // period. Its sales make up the closing row, and getDebPend finds the sales after its
            // final sequence. dtPrimVend returns the closing's first sale date, or
            // DateTime.MinValue when there is no closing.
            DataTable tbl = new DataTable();
            Conexao objConn = new Conexao(FcamXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                // The CPF is reduced to digits before encryption, so formatted input matches the
                // stored value.
                cpf = Funcao.soNumero(cpf);
                conn.Open();
                #region Busca debito do fechamento anterior mais as vendas posteriores, pegando apartir do ultimo sequenc. do fechamen.

                //busca ultima seq enviada
                int sqFim = 0;
                string sql = "select max(SQFIM_INTER) from CF_SEQUEMES where TIPO_SEQUE = '" + tipAut.ToString() + "'"; 
                sql = sql + " and CNPJ_SEQUE = '" + FCnpj + "'";
                IDataReader dr = objConn.getDataReader(sql, ref conn);
                if (dr.Read())
                    Int32.TryParse(dr[0].ToString(), out sqFim);
                dr.Close();
                conn.Close();

                //busca ultimo mes de fechamento, assim tendo data inicial para busca de vendas
                sql = "select S.MES_SEQUE, V1.DATA_VENDA as DAT1, V2.DATA_VENDA as DAT2, max(S.SQINI_INTER) as INICIO, max(S.SQFIM_INTER) as FIM" +
                       " from CF_SEQUEMES S join CF_VENDA V1 on S.SQINI_INTER = V1.SEQUE_VENDA join CF_VENDA V2 on S.SQFIM_INTER = V2.SEQUE_VENDA" +
                       " where S.TIPO_SEQUE = '" + tipAut.ToString() + "' and S.CNPJ_SEQUE = '" + FCnpj + "'" + 
                       " group by S.MES_SEQUE, V1.DATA_VENDA, V2.DATA_VENDA" +
                       " order by S.SQFIM_INTER  desc LIMIT 0 , 1";
                // mesAtu is the month after the last closing; ultimoFech is the closing month
                // itself. Both stay empty without a closing.
                string mesAtu = "", ultimoFech = "";
                DateTime dtIni = DateTime.MinValue, dtFim = DateTime.MinValue;
                dr = objConn.getDataReader(sql, ref conn);
                if (dr.Read())
                    if (!dr[0].ToString().Equals(""))
                    {
                        DateTime dtTmp;
                        // The closing month, such as "03/2024", is read as day 1 and advanced one
                        // month, giving mesAtu "04/2024".
                        DateTime.TryParse("01/" + dr[0].ToString(), out dtTmp);
                        dtTmp = dtTmp.AddMonths(1);
                        mesAtu = dtTmp.ToString("MM/yyyy");
                        ultimoFech = dr[0].ToString();
                        // The closing period runs from the decrypted date of its first sale
                        // (SQINI_INTER) to that of its last sale (SQFIM_INTER).
                        DateTime.TryParse(Funcao.getDecript(dr["DAT1"].ToString()), out dtIni);
                        DateTime.TryParse(Funcao.getDecript(dr["DAT2"].ToString()), out dtFim);
                    }
                dr.Close();
                dr.Close();
                dr.Dispose();
                dr = null;
                conn.Close();
                dtPrimVend = dtIni;

                string primMesAtiv = "";
                //Busca de vendas
                sql = "V.SITUA_VENDA <> '" + Funcao.getEncript("C") + "' and C.CPF_FUNCI = '" + MySqlHelper.EscapeString(Funcao.getEncript(cpf)) + "' and V.DTCON_VENDA between '" + 
                            dtIni.ToString("yyyy-MM-dd") + "' and '" + dtFim.ToString("yyyy-MM-dd") + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                // Same employee and institution condition without dates; getAutoriz also receives
                // dtIni and dtFim.
                string sqlAdic = "C.CPF_FUNCI = '" + MySqlHelper.EscapeString(Funcao.getEncript(cpf)) + "' and C.CNPJ_INSTI = '" + Funcao.getEncript(FCnpj) + "'";
                DataTable dtAutoriz = objConn.getAutoriz("F.DESCR_FUNCI", sql, sqlAdic, dtIni, dtFim, "", true, ref conn);
                conn.Close();

            #endregion

                tbl.Columns.Add("ESPECIFICACAO");
                tbl.Columns.Add("VALOR");
                tbl.Columns.Add("HISTORICO");
                tbl.Columns.Add("DESCR_FUNCI");
                double valTmp, valDebUltMesFech = 0;
                foreach (DataRow dr1 in dtAutoriz.Rows)
                {
                    // primMesAtiv holds the decrypted DESCR_FUNCI of the first sale row and is
                    // later shown on the total row.
                    if (primMesAtiv.Equals(""))
                         primMesAtiv = Funcao.getDecript(dr1["DESCR_FUNCI"].ToString());
                    // The closing period's sales are added to totVend only when trazMesAnt is
                    // true; otherwise this loop only picks up DESCR_FUNCI.
                    if (trazMesAnt)
                    {
                        Double.TryParse(Funcao.getDecript(dr1["VALOR_VENDA"].ToString()), out valTmp);
                        totVend = totVend + valTmp;
                        valDebUltMesFech += valTmp;
                    }
                }
                if (trazMesAnt)
                {
                    DataRow lin1 = tbl.NewRow();
                    lin1["ESPECIFICACAO"] = "DEBITO DO ULTIMO FECHAMENTO";
                    lin1["VALOR"] = valDebUltMesFech.ToString("n");
                    lin1["HISTORICO"] = "MES DO FECHAMENTO: " + ultimoFech;
                    tbl.Rows.Add(lin1);
                }

                double valDebAtual = 0;
                // The current period runs from the day after the closing's last sale to one month
                // later less a day. A last sale on 25/03 gives 26/03 to 24/04. sqFim limits the
                // query to later sequences.
                Double valParcFutura = getDebPend(tipAut, sqFim, cpf, dtFim.AddDays(1), dtFim.AddMonths(1).AddDays(-1), objConn, ref conn, ref valDebAtual);
                // totVend now holds the caller's starting value, plus the closing sales when
                // requested, plus current debt and future installments.
                totVend = totVend + (valDebAtual + valParcFutura);

                // With no sales in the closing period, the name is read from CF_FUNCIONARIO by CPF
                // alone.
                if (primMesAtiv.Trim().Equals(""))
                {
                    sql = "select DESCR_FUNCI from CF_FUNCIONARIO where CPF_FUNCI = '" + MySqlHelper.EscapeString(Funcao.getEncript(cpf)) + "'";
                    dr = objConn.getDataReader(sql, ref conn);
                    if (dr.Read())
                        primMesAtiv = Funcao.getDecript(dr[0].ToString());
                    dr.Close();
                    dr.Dispose();
                    conn.Close();
                }

                DataRow lin;
                objConn = null;
                dtAutoriz.Dispose();
                dtAutoriz = null;
                lin = tbl.NewRow();
                lin["ESPECIFICACAO"] = "DEBITO MES ATUAL";
                lin["VALOR"] = valDebAtual.ToString("n");
                lin["HISTORICO"] = "MES ATUAL: "+mesAtu;
                tbl.Rows.Add(lin);
                lin = tbl.NewRow();
                lin["ESPECIFICACAO"] = "DEBITO DE PARCELAS FUTURAS";
                lin["VALOR"] = valParcFutura.ToString("n");
                // The month after mesAtu is parsed only when a closing exists; with none, mesAtu
                // is empty and the fixed text is used instead.
                if (!ultimoFech.Trim().Equals(""))
                    lin["HISTORICO"] = "A PARTIR DO MES: " + DateTime.Parse("01/" + mesAtu).AddMonths(1).ToString("MM/yyyy");
                else
                    lin["HISTORICO"] = "NAO POSSUI";
                tbl.Rows.Add(lin);
                lin = tbl.NewRow();
                // DESCR_FUNCI is set only on this final row.
                lin["ESPECIFICACAO"] = "TOTAL DO PERIODO";
                lin["VALOR"] = totVend.ToString("n");
                if (trazMesAnt)
                    lin["HISTORICO"] = "MES ANTERIOR + ATUAL + PROXIMO(S)";
                else
                    lin["HISTORICO"] = "TOTAL DO DEBITO";
                lin["DESCR_FUNCI"] = primMesAtiv;
                tbl.Rows.Add(lin);
                lin = null;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            return tbl;
        }

        /// <summary>
        /// Turns a layout text "start-end" with 1-based inclusive positions into a zero-based Pos
        /// and a width Qde. "20-70" gives Pos 19 and Qde 51; "1-11" gives Pos 0 and Qde 11. Text
        /// without "-", including an empty string, gives -1 for both. Non-numeric parts make
        /// Int32.Parse throw.
        /// </summary>
        private ConfConven getVlrCampo(string descricao)
        {
            ConfConven conf = new ConfConven();
            int indexTotCaract = descricao.IndexOf("-");
            if (indexTotCaract >= 0)
            {
                conf.Pos = Int32.Parse(descricao.Substring(0, indexTotCaract))-1;
                conf.Qde = Int32.Parse(descricao.Substring(indexTotCaract + 1)) - conf.Pos;
            }
            else
            {
                conf.Pos = -1;
                conf.Qde = -1;
            }
            return conf;
        }

        /// <summary>
        /// Gera arquivo texto dos valores dos funcionarios (Sintetico),
        /// caso ja tenha fechamento, trará o do fechamento, senão, gerar o arquvo texto para o funcoinario analisar e tb serve como demonstrativo do mes.
        /// </summary>
        /// <param name="dvSint">Tabela sintetica de funcionarios com valores (esse é sempre gerado)</param>
        /// <param name="compet"></param>
        /// <param name="totArq">Retorna o total que foi colocado no arquivo, útil para a tela da instituição</param>
        /// <returns></returns>
        public string getArqFunc(DataView dvSint, string compet, ref Double totArq, bool arqTemp)
        {
            // The default path is computed from the competence before it is normalized below.
            string retorno = Funcao.getNomTxtDeb(compet, FCnpj);

            // A competence without a slash gets one after the month, so "032024" becomes
            // "03/2024", matching MES_SEQUE.
            if (!compet.Trim().Equals(""))
                if (compet.IndexOf("/") < 0)
                    compet = compet.Insert(2, "/");
            // A final (non-temporary) file that already exists is returned as is, without being
            // rebuilt. A temporary file goes to a fixed name per institution and is always
            // overwritten.
            if (!arqTemp)
            {
                if (System.IO.File.Exists(retorno))
                    return retorno;
            }
            else
                retorno = Funcao.getDirLivre() + "txtWebCard\\tmp" + FCnpj + ".txt";
            Conexao objConn = new Conexao(FcamXML);
            IDbConnection conn = objConn.getConexao();
            try
            {
                conn.Open();
                bool ehFech = false;
                // The competence counts as closed when a type '1' CF_SEQUEMES row for it has a
                // non-empty SQINI_INTER.
                string sql = "select S.SQINI_INTER from CF_SEQUEMES S where S.MES_SEQUE = '" + MySqlHelper.EscapeString(compet) + "'";
                sql = sql + " and S.TIPO_SEQUE = '1' and S.CNPJ_SEQUE = '" + FCnpj + "'";
                IDataReader dr = objConn.getDataReader(sql, ref conn);
                if (dr.Read())
                    if (!dr["SQINI_INTER"].ToString().Equals(""))
                        ehFech=true;
                dr.Close();
                conn.Close();
                // Without a closing, only a temporary file is written; otherwise the message "SEM
                // FECHAMENTO!!!" is returned in place of a path.
                if (ehFech || arqTemp)//Se ja tem fechamento ou é arquivo temporario
                {
                    List<ConfConven> lisLayout = new List<ConfConven>();
                    // Defaults used when the institution has no CF_LEIAUTE row: CPF at 1-11, name
                    // at 20-70 and net at 71-82.
                    ConfConven cpfLay = getVlrCampo("1-11");
                    ConfConven nomLay = getVlrCampo("20-70");
                    ConfConven totLay = getVlrCampo("71-82");
                    ConfConven matriLay = new ConfConven();
                    ConfConven eventLay = new ConfConven();
                    ConfConven val1Lay = new ConfConven();
                    ConfConven val2Lay = new ConfConven();
                    Int32 eventChave = 0;
                    string finalArq = "";
                    string simbDecim = ",";
                    // A found layout row replaces CPF, name and net positions. The optional fields
                    // are replaced only when their text is non-empty. CHAVE_EVENT, the line
                    // terminator text and the decimal symbol are read from the same row.
                    sql = "select * from CF_LEIAUTE where CNPJ_LEIAU = '" + Funcao.soNumero(FCnpj) + "'";
                    dr = objConn.getDataReader(sql, ref conn);
                    if (dr.Read())
                        if (!dr[0].ToString().Equals(""))
                        {
                            cpfLay = getVlrCampo(dr["CAMPO_CPF"].ToString());
                            nomLay = getVlrCampo(dr["CAMPO_NOME"].ToString());
                            if (!dr["CAMPO_VALO1"].ToString().Equals(""))
                                val1Lay = getVlrCampo(dr["CAMPO_VALO1"].ToString());
                            if (!dr["CAMPO_VALO2"].ToString().Equals(""))
                                val2Lay = getVlrCampo(dr["CAMPO_VALO2"].ToString());
                            totLay = getVlrCampo(dr["CAMPO_VALOR"].ToString());
                            if (!dr["CAMPO_MATRI"].ToString().Equals(""))
                                matriLay = getVlrCampo(dr["CAMPO_MATRI"].ToString());
                            if (!dr["CAMPO_EVENT"].ToString().Equals(""))
                                eventLay = getVlrCampo(dr["CAMPO_EVENT"].ToString());
                            Int32.TryParse(dr["CHAVE_EVENT"].ToString(), out eventChave);
                            finalArq= dr["FINAL_ARQUI"].ToString().Trim();
                            simbDecim = dr["SIMBO_DECIM"].ToString().Trim();
                        }
                    // The seven fields are gathered so they can be ordered by position.
                    ConfConven[] arrFixLayout = new ConfConven[7];
                    arrFixLayout[0] = cpfLay;
                    arrFixLayout[1] = nomLay;
                    arrFixLayout[2] = val1Lay;
                    arrFixLayout[3] = val2Lay;
                    arrFixLayout[4] = totLay;
                    arrFixLayout[5] = matriLay;
                    arrFixLayout[6] = eventLay;
                    ConfConven tmpConf;
                    // Selection sort by Pos. Each pass picks the not-yet-listed field with the
                    // smallest Pos below 10000. If none is left, it adds a placeholder with Pos -3
                    // that the writer skips. Fields with Pos -1 sort first and are likewise
                    // skipped.
                    for (int i = 0; i < arrFixLayout.Length; i++)
                    {
                        tmpConf = new ConfConven();
                        tmpConf.Pos = -3;
                        int posTmp = 10000;
                        foreach (ConfConven conf in arrFixLayout)
                        {
                            bool ehAdic = false;
                            for (int j = 0; j < lisLayout.Count; j++)
                            {
                                if (conf.Equals(lisLayout[j]))
                                {
                                    ehAdic = true;
                                    break;
                                }
                            }
                            if (!ehAdic && conf != null)
                                if (conf.Pos < posTmp)
                                {
                                    posTmp = conf.Pos;
                                    tmpConf = conf;
                                }
                        }
                        // After seven passes lisLayout has seven entries in ascending Pos, so each
                        // line is built left to right.
                        lisLayout.Add(tmpConf);
                    }
                    arrFixLayout = new ConfConven[lisLayout.Count];
                    lisLayout.CopyTo(arrFixLayout);
                    // The file is overwritten with the system default encoding.
                    StreamWriter stw = new StreamWriter(retorno, false, System.Text.Encoding.Default);
                    double ajCustTot = 0, totVal = 0, totDebAnt = 0;
                    try
                    {
                        for (int i = 0; i < dvSint.Count; i++)
                        {
                            string cpfTmp, nomTmp, matriTmp, eventTmp, totLayTmp, ajCust, debAnt;
                            // The CPF is stripped to digits and zero-filled on the left to its
                            // width; a field with no width is left empty.
                            if (cpfLay.Qde > 0)
                                cpfTmp = Funcao.soNumero(dvSint[i]["CPF"].ToString()).PadLeft(cpfLay.Qde, '0');
                            else
                                cpfTmp = "";
                            // Names, registrations and event keys are space-filled on the right
                            // but not cut. A longer value pushes the line past the next field's
                            // Pos, and PadLeft below then gets a negative width and throws. The
                            // catch below turns that into an error result.
                            if (nomLay.Qde > 0)
                                nomTmp = dvSint[i]["DESCRICAO"].ToString().PadRight(nomLay.Qde, ' ');
                            else
                                nomTmp = "";
                            if (matriLay.Qde > 0)
                                matriTmp = dvSint[i]["MATRICULA"].ToString().PadRight(matriLay.Qde, ' ');
                            else
                                matriTmp = "";
                            if (eventLay.Qde > 0)
                                eventTmp = eventChave.ToString().PadRight(eventLay.Qde, ' ');
                            else
                                eventTmp = "";
                            // Summary cells are "n" formatted text and are parsed with the current
                            // culture; text that does not parse counts as 0.
                            double valTmp = 0;
                            Double.TryParse(dvSint[i]["AJUDA_CUSTO"].ToString(), out valTmp);
                            ajCustTot += valTmp;
                            if (val1Lay.Qde > 0)
                            {
                                // The allowance column is padded to its own field's width,
                                // val1Lay.Qde. Example: with a width of 12, 150 becomes
                                // "      150,00" (for a culture using a comma as the decimal
                                // mark).
                                ajCust = valTmp.ToString("F2").PadLeft(val1Lay.Qde, ' ');
                                // The decimal separator, whichever the culture, becomes
                                // simbDecim; no group separator is written.
                                ajCust = ajCust.Replace(".", simbDecim);
                                ajCust = ajCust.Replace(",", simbDecim);
                            }
                            else
                                ajCust = "";
                            valTmp = 0;
                            Double.TryParse(dvSint[i]["DEBIT_ANTER"].ToString(), out valTmp);
                            totDebAnt += valTmp;
                            valTmp = 0;
                            Double.TryParse(dvSint[i]["VALOR"].ToString(), out valTmp);
                            totVal += valTmp;
                            // debAnt carries the row's VALOR in the val2Lay field, formatted like
                            // the allowance.
                            if (val2Lay.Qde > 0)
                            {
                                debAnt = valTmp.ToString("F2").PadLeft(val2Lay.Qde, ' ');
                                debAnt = debAnt.Replace(".", simbDecim);
                                debAnt = debAnt.Replace(",", simbDecim);
                            }
                            else
                                debAnt = "";
                            valTmp = 0;
                            Double.TryParse(dvSint[i]["LIQUIDO"].ToString(), out valTmp);
                            // A row is written when its net is positive or when either value field
                            // is configured. A configured field is padded to a non-empty string,
                            // so then every row is written, even with a net of 0.
                            if (valTmp > 0 || !(ajCust + debAnt).Equals(""))
                            {
                                if (totLay.Qde > 0)
                                {
                                    totLayTmp = valTmp.ToString("F2").PadLeft(totLay.Qde, ' ');
                                    totLayTmp = totLayTmp.Replace(".", simbDecim);
                                    totLayTmp = totLayTmp.Replace(",", simbDecim);
                                }
                                else
                                    totLayTmp = "";
                                // totArq receives the net of written rows only and is added to the
                                // caller's value.
                                totArq += valTmp;
                                string ccontrole = "";
                                // Fields are matched by reference to the layout variables, and
                                // each one is preceded by spaces up to its zero-based Pos.
                                foreach (ConfConven conf in arrFixLayout)
                                {
                                    if (conf != null)
                                        if(!(conf.Pos < 0))
                                        {
                                            if (!(conf.Pos < 0))
                                                ccontrole = ccontrole + "".PadLeft(conf.Pos - ccontrole.Length, ' ');
                                            if (conf == totLay)
                                                ccontrole = ccontrole + totLayTmp;
                                            else if (conf == cpfLay)
                                                ccontrole = ccontrole + cpfTmp;
                                            else if (conf == nomLay)
                                                ccontrole = ccontrole + nomTmp;
                                            else if (conf == matriLay)
                                                ccontrole = ccontrole + matriTmp;
                                            else if (conf == eventLay)
                                                ccontrole = ccontrole + eventTmp;
                                            else if (conf == val1Lay)
                                                ccontrole = ccontrole + ajCust;
                                            else if (conf == val2Lay)
                                                ccontrole = ccontrole + debAnt;
                                        }
                                }
                                // The layout's line terminator text, when given, is appended to
                                // every data line.
                                if (!finalArq.Equals(""))
                                    ccontrole = ccontrole + finalArq;
                                stw.WriteLine(ccontrole);
                            }
                        }
                        // The last line sums the whole view: BRUTO adds VALOR and DEBIT_ANTER over
                        // all rows, while LIQUIDO repeats totArq, which includes the caller's
                        // starting value.
                        stw.WriteLine("RESUMO: PEND.ANT.(+): "+ totDebAnt.ToString("n") + " NA COMPET.(+): " + totVal.ToString("n") + " AJ.CUSTO(-): " + ajCustTot.ToString("n") + " BRUTO(=): " + (totVal+totDebAnt).ToString("n") + " LIQUIDO: " + totArq.ToString("n"));
                        stw.Close();
                        stw.Dispose();
                        stw = null;
                    }
                    catch (Exception e)
                    {
                        stw.Close();
                        stw.Dispose();
                        stw = null;
                        // A failed write removes the partial file and returns a message starting
                        // with "ERRO AO GERAR O ARQUIVO!!!" instead of a path, so callers must
                        // tell a path from a message.
                        File.Delete(retorno);
                        retorno = "ERRO AO GERAR O ARQUIVO!!! " + e.Message;
                    }
                }
                else
                    retorno = "SEM FECHAMENTO!!!";
            }
            catch (Exception e)
            {
                // Database and layout errors are also returned as text, not thrown.
                retorno = "ERRO AO GERAR O ARQUIVO Prim TRY!!! " + e.Message;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
                conn = null;
                objConn = null;
            }
            return retorno;
        }
    }
}
