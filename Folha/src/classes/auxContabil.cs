/*
 * Totals a budget unit's payroll event rows into in-memory tables for the accounting export. One
 * table holds totals per unit and project/activity, split by element and by fixed categories. Two
 * detail tables hold each event under its element and under its unit plus element. A fourth lists
 * the distinct elements with their descriptions. montTblContab sorts each row into a category and
 * sends its value through carrTblAnElem, which also feeds carrTblAnUOEl, and through carrTblSint.
 * The tables live as long as the instance, so calls for several units add into the same tables
 * until fechTbls releases them.
 */
using System;
using System.Data;
using System.Collections;
using comum;
using Componentes.SYRELIN.Bases;
using Folha;

namespace Folha.classes
{
    /// <summary>
    /// Classe auxiliar para o processo de exportação da folha para o sistema contábil
    /// </summary>
    public class auxContabil
    {
        /// <summary>
        /// Distinct element codes with their type and short description. Created on the first
        /// montTblContab call and replaced by a copy sorted by TIPO, descending, at the end of each
        /// call.
        /// </summary>
        public DataTable TblElement;
        /// <summary>
        /// One row per UO and PROJATIV pair. Besides the fixed columns, montTblContab adds a column
        /// at run time for each element code that gets a total, and a DEMAIS_RESSARC column.
        /// </summary>
        public DataTable TblSintec;
        public DataTable TblAnalitElem;
        public DataTable TblAnalitUO;

        public auxContabil()
        {
            // Columns are added without a type, so they hold text. Running sums are parsed back
            // with Funcoes.StrToCurr before each addition.
            TblSintec = new DataTable();
            TblSintec.Columns.Add("UO");
            TblSintec.Columns.Add("SAL_FAMILIA");
            TblSintec.Columns.Add("SAL_MATERNIDADE");
            TblSintec.Columns.Add("DEDUCAO_V");
            TblSintec.Columns.Add("DESCONTO_FOLHA");
            TblSintec.Columns.Add("DEDUCAO_D");
            TblSintec.Columns.Add("FUNCAO");
            TblSintec.Columns.Add("SUB_FUNCAO");
            TblSintec.Columns.Add("PROGRAMA");
            TblSintec.Columns.Add("PROJATIV");

            TblAnalitElem = new DataTable();
            TblAnalitElem.Columns.Add("ELEMENTO");
            TblAnalitElem.Columns.Add("TIPO");
            TblAnalitElem.Columns.Add("EVENTO");
            TblAnalitElem.Columns.Add("DESCRICAO");
            TblAnalitElem.Columns.Add("VALOR");

            TblAnalitUO = new DataTable();
            TblAnalitUO.Columns.Add("UO_ELEMENTO");
            TblAnalitUO.Columns.Add("TIPO");
            TblAnalitUO.Columns.Add("EVENTO");
            TblAnalitUO.Columns.Add("DESCRICAO");
            TblAnalitUO.Columns.Add("VALOR");

            // Stays null until montTblContab first builds it.
            TblElement = null;
        }

        /// <summary>
        /// Adds vlrLcto to column element of the row for codUO and pjtAtv, creating that row if
        /// needed. Column element must already exist in TblSintec, and the callers add it first.
        /// </summary>
        private void carrTblSint(string element, string pjtAtv, string codUO, Double vlrLcto)
        {
            //propósito: carregar a tblSintetica para gerar os registros na contabdocto
            //e no planocontsistema
            if (vlrLcto <= 0)
                return;

            DataRow l = utils.getLinhaTBL(TblSintec, "UO", "PROJATIV", codUO, pjtAtv);
            if (l != null)
            {
                // An empty cell takes the value as it is. Otherwise the text is parsed and summed,
                // so 10 followed by 5 gives 15.
                if (!l[element].ToString().Equals(""))
                    l[element] = Funcoes.StrToCurr(l[element].ToString()) + vlrLcto;
                else
                    l[element] = vlrLcto;
            }
            else
            {
                l = TblSintec.NewRow();
                l["PROJATIV"] = pjtAtv;
                l["UO"] = codUO.ToString();
                l[element] = vlrLcto;

                // Only a new row loads the unit by its key to copy its classification codes,
                // padded with zeros: Funcao 8 becomes "08" and Programa 12 becomes "0012".
                UnidOrcam u = new UnidOrcam();
                u.Chave.Value = codUO;
                u.setVlrObjChave();
                l["FUNCAO"] = u.Funcao.Value.ToString().PadLeft(2, '0');
                l["SUB_FUNCAO"] = u.SubFuncao.Value.ToString().PadLeft(3, '0');
                l["PROGRAMA"] = u.Programa.Value.ToString().PadLeft(4, '0');
                u = null;

                TblSintec.Rows.Add(l);
            }
        }

        /// <summary>
        /// The key is built by carrTblAnElem as unit, semicolon, element. The same event under the
        /// same key sums into one row.
        /// </summary>
        private void carrTblAnUOEl(string UoElement, string tpElem, string chavEvto, string descEvto, Double vlrLcto)
        {
            //Analítico por UO + Elemento
            if (vlrLcto <= 0)
                return;

            DataRow l = utils.getLinhaTBL(TblAnalitUO, "UO_ELEMENTO", "EVENTO", UoElement, chavEvto);
            if (l != null)
                l["VALOR"] = Funcoes.StrToCurr(l["VALOR"].ToString()) + vlrLcto;
            else
            {
                l = TblAnalitUO.NewRow();
                l["UO_ELEMENTO"] = UoElement;
                l["TIPO"] = tpElem;
                l["EVENTO"] = chavEvto;
                l["DESCRICAO"] = descEvto;
                l["VALOR"] = vlrLcto;
                TblAnalitUO.Rows.Add(l);
            }
        }

        /// <summary>
        /// Sums the value per element and event, then repeats the entry in the per-unit table.
        /// chavUO is used only for that second key.
        /// </summary>
        private void carrTblAnElem(string chavUO, string element, string tpElem, string chavEvto, string descEvto, Double vlrLcto)
        {
            //Analítico por UO + Elemento
            if (vlrLcto <= 0)
                return;

            DataRow l = utils.getLinhaTBL(TblAnalitElem, "ELEMENTO", "EVENTO", element, chavEvto);
            if (l != null)
                l["VALOR"] = Funcoes.StrToCurr(l["VALOR"].ToString()) + vlrLcto;
            else
            {
                l = TblAnalitElem.NewRow();
                l["ELEMENTO"] = element;
                l["TIPO"] = tpElem;
                l["EVENTO"] = chavEvto;
                l["DESCRICAO"] = descEvto;
                l["VALOR"] = vlrLcto;
                TblAnalitElem.Rows.Add(l);
            }

            // For example, chavUO "0102" and element "DEDUCAO_V" give the key "0102;DEDUCAO_V".
            carrTblAnUOEl(chavUO.ToString() + ";" + element, tpElem, chavEvto, descEvto, vlrLcto);
        }

        /// <summary>
        /// Entry point, called once per unit. Before anything else, chavUO is cut at its first
        /// underscore, so "0102_3" becomes "0102".
        /// </summary>
        public void montTblContab(DataTable tblContab, string chavUO, int qtdFinalRem)
        {
            //a tblContab tem que ser a tabela que vem correlacionada
            //propósito: Montar os elementos para a tbl que será calculada no docto. Contábil.
            //           Montar a tblSintetica dos elementos para a tela de conferência
            if (chavUO.Contains("_"))
                chavUO = chavUO.Remove(chavUO.IndexOf("_"));

            if (tblContab.Rows.Count > 0)
                tblContab.DefaultView.Sort = "CODIG_EVENT";

            // Rows are worked from this copy, in CODIG_EVENT order. The Select calls below query
            // the copy.
            tblContab = tblContab.DefaultView.ToTable();

            //Elemento
            ArrayList al = new ArrayList();
            // Pipe-delimited list of elements already seen, so each ELEME_PRINCI enters the list
            // once: "|A|B|" rejects a second "A".
            string eleExist = "|";
            foreach (DataRow l in tblContab.Rows)
                if (eleExist.IndexOf("|" + l["ELEME_PRINCI"].ToString() + "|") < 0)
                {
                    eleExist += l["ELEME_PRINCI"].ToString() + "|";
                    al.Add(l["ELEME_PRINCI"].ToString());
                }
            al.Sort();

            if (TblElement == null)
            {
                TblElement = new DataTable();
                TblElement.Columns.Add("ELEMENTO");
                TblElement.Columns.Add("TIPO");
                TblElement.Columns.Add("DESCR_RESUM");
            }

            // These totals gather over every element in the call and are posted to TblSintec only
            // after the loop.
            Double salFamilia = 0;
            Double salMaternidade = 0;
            Double deducao_v = 0;
            Double deducao_d = 0;
            Double deduc_folha = 0;
            Double vlrPatProp = 0;
            Double vlrDemaisRessarc = 0;
            // Keeps the last four-character prefix it was given. Codes of five characters or fewer
            // reuse the prefix of an earlier element.
            string elemeOld = "";
            string tpElemTbo = "O";
            for (int i = 0; i < al.Count; i++)
            {
                string eleExamin = al[i].ToString();
                if (eleExamin.Length > 5)
                    elemeOld = eleExamin.Substring(0, 4);
                // The filter must use the full code, so this Select has to run before the prefix
                // is stripped below.
                DataRow[] r = tblContab.Select("ELEME_PRINCI = '" + eleExamin + "'");
                Double vlrSintec = 0;
                if (eleExamin.Length > 5)
                {
                    // A longer code is split into a project/activity prefix and the element.
                    // "20013190110000" gives "2001" and "3190110000".
                    elemeOld = eleExamin.Substring(0, 4);
                    eleExamin = eleExamin.Substring(4);
                }

                // Replaces the last qtdFinalRem digits of a 10-digit element with zeros.
                // "3190110012" with 2 becomes "3190110000", so related elements merge.
                if ((qtdFinalRem > 0) && (eleExamin.Length == 10))
                    eleExamin = eleExamin.Remove(eleExamin.Length - qtdFinalRem) + "0".PadLeft(qtdFinalRem, '0');

                // Starting value handed by ref to PlanoFolha.getDescrResum for this element.
                tpElemTbo = "O";
                foreach (DataRow rw in r)
                {
                    // Keeps the event key before the first underscore. CODIG_EVENT_STFUN must
                    // contain an underscore, or Remove gets -1 and throws.
                    string chavEvtoStFun = rw["CODIG_EVENT_STFUN"].ToString().Remove(rw["CODIG_EVENT_STFUN"].ToString().IndexOf("_"));
                    string chavEvtoDesc = "";
                    // Description shown in the detail tables. "5" with description X becomes "005
                    // - X", and 999999 is always labelled INSS PATRONAL.
                    if (!chavEvtoStFun.Equals("999999"))
                        chavEvtoDesc = chavEvtoStFun.PadLeft(3, '0') + " - " + rw["DESCR_TIPEV"].ToString();
                    else
                        chavEvtoDesc = "INSS PATRONAL";

                    //Deducao
                    if (rw["EHDEDUCAO"].ToString().Equals("1"))
                    {
                        // A deduction is also checked by the EHRESSARC test below, so one row can
                        // feed both a deduction total and another category.
                        if (rw["TIPO_EVENT"].ToString().Equals("V"))
                        {
                            carrTblAnElem(chavUO, "DEDUCAO_V", "N", chavEvtoStFun, chavEvtoDesc, Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString()));
                            deducao_v += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());
                        }
                        else
                        {
                            carrTblAnElem(chavUO, "DEDUCAO_D", "N", chavEvtoStFun, chavEvtoDesc, Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString()));
                            deducao_d += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());
                        }
                    }

                    //Reducao
                    if (rw["EHRESSARC"].ToString().Equals("2"))
                    {
                        // Earnings, and event 999999, are charged to the element itself as type O
                        // and added to the element total.
                        if (rw["TIPO_EVENT"].ToString().Equals("V") || chavEvtoStFun.Equals("999999"))
                        {
                            carrTblAnElem(chavUO, eleExamin, "O", chavEvtoStFun, chavEvtoDesc, Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString()));
                            vlrSintec += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());

                            // Compares digits only, so any punctuation in the element code does
                            // not hide these two element codes.
                            if (Funcao.soNumero(eleExamin).IndexOf("31901100") >= 0 || Funcao.soNumero(eleExamin).IndexOf("31900400") >= 0)
                                vlrPatProp += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());
                        }
                        else if (!chavEvtoStFun.Equals("999993") && !chavEvtoStFun.Equals("999996") && !chavEvtoStFun.Equals("999997") && !chavEvtoStFun.Equals("999998"))
                        if (!rw["EHDEDUCAO"].ToString().Equals("1"))  //As deducoes não pode entrar em desconto de folha
                        {
                            // The nested if is the body of the preceding else-if. A discount is
                            // booked only if its event is not one of the four excluded keys and
                            // the row is not a deduction.
                            carrTblAnElem(chavUO, eleExamin, "E", chavEvtoStFun, chavEvtoDesc, Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString()));
                            deduc_folha += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());
                        }
                    }
                    else
                    {
                        //Salário Família e Salário Maternidade
                        if (rw["EVENT_VINCU"].ToString().Equals("7")
                        || rw["EVENT_VINCU"].ToString().Equals("15"))
                        {
                            carrTblAnElem(chavUO, "SAL_FAMILIA", "N", chavEvtoStFun, chavEvtoDesc, Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString()));
                            salFamilia += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());
                        }
                        else if (rw["EVENT_VINCU"].ToString().Equals("20"))
                        {
                            carrTblAnElem(chavUO, "SAL_MATERNIDADE", "N", chavEvtoStFun, chavEvtoDesc, Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString()));
                            salMaternidade += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());
                        }
                        else
                        {
                            // The column is created only when such a row appears. The matching
                            // carrTblSint call after the loop runs only if the total is positive,
                            // and by then the column exists.
                            if (!Funcoes.columExist(TblSintec, "DEMAIS_RESSARC"))
                                TblSintec.Columns.Add("DEMAIS_RESSARC");

                            carrTblAnElem(chavUO, "DEMAIS_RESSARC", "N", chavEvtoStFun, chavEvtoDesc, Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString()));
                            vlrDemaisRessarc += Funcoes.StrToCurr(rw["VALOR_EVENT"].ToString());
                        }

                    }

                }

                // Values of zero or less are skipped by carrTblAnElem but still added to
                // vlrSintec, so the total can fall below zero. It is clamped here.
                if (vlrSintec < 0)
                    vlrSintec = 0;
                if (vlrSintec > 0)
                {
                    // Each element with a positive total gets its own TblSintec column and is
                    // filed under the prefix elemeOld.
                    if (!Funcoes.columExist(TblSintec, eleExamin))
                        TblSintec.Columns.Add(eleExamin);
                    carrTblSint(eleExamin, elemeOld, chavUO, vlrSintec);
                }

                // TblElement lives across calls, so an element met under an earlier unit is not
                // added again.
                DataRow la = utils.getLinhaTBL(TblElement, "ELEMENTO", eleExamin);
                if (la == null)
                {
                    la = TblElement.NewRow();
                    // The description lookup may change tpElemTbo through ref. Whatever it leaves
                    // there is stored as TIPO.
                    la["DESCR_RESUM"] = PlanoFolha.getDescrResum(eleExamin, ref tpElemTbo);
                    la["TIPO"] = tpElemTbo;
                    la["ELEMENTO"] = eleExamin;
                    TblElement.Rows.Add(la);
                }
            }

            // All category totals are filed under the last prefix that elemeOld holds, not under
            // each element's own prefix.
            if (deducao_v > 0)
                carrTblSint("DEDUCAO_V", elemeOld, chavUO, deducao_v);
            if (deducao_d > 0)
                carrTblSint("DEDUCAO_D", elemeOld, chavUO, deducao_d);
            if (deduc_folha > 0)
                carrTblSint("DESCONTO_FOLHA", elemeOld, chavUO, deduc_folha);
            if (salFamilia > 0)
                carrTblSint("SAL_FAMILIA", elemeOld, chavUO, salFamilia);
            if (salMaternidade > 0)
                carrTblSint("SAL_MATERNIDADE", elemeOld, chavUO, salMaternidade);
            if (vlrDemaisRessarc > 0)
                carrTblSint("DEMAIS_RESSARC", elemeOld, chavUO, vlrDemaisRessarc);


            al.Clear();
            al = null;

            // Descending order on TIPO. The sorted copy replaces the table.
            TblElement.DefaultView.Sort = "TIPO desc";
            TblElement = TblElement.DefaultView.ToTable();
        }

        /// <summary>
        /// Disposes of all four tables and sets them to null. Only the constructor rebuilds
        /// TblSintec and the detail tables, so montTblContab can't run again on this instance.
        /// </summary>
        public void fechTbls()
        {
            if (TblSintec != null)
            {
                TblSintec.Dispose();
                TblSintec = null;
            }

            if (TblAnalitElem != null)
            {
                TblAnalitElem.Dispose();
                TblAnalitElem = null;
            }
            if (TblAnalitUO != null)
            {
                TblAnalitUO.Dispose();
                TblAnalitUO = null;
            }
            if (TblElement != null)
            {
                TblElement.Dispose();
                TblElement = null;
            }
        }
    }
}
