/*
 * Turns the reply to a submitted batch, kept as RetornoProtocolo.xml in the batch folder, into
 * DataTables for display. getTblRetProtoc parses that reply into one row per returned event with
 * protocol, receipt and, on request, summed contribution and tax totals, and collects error
 * occurrences into an optional second table. getTblEnvRetorn is the public entry: it locates the
 * batch folder, calls getTblRetProtoc, asks getTblEnvioLote for the rows that were sent, and joins
 * the two by event ID so each sent item shows its receipt, totals and errors. getTblEnvioLote only
 * chooses, per event code, which XML element and field names getTblEnvio reads from the sent
 * files.
 */
using System;
using System.Data;
using System.Windows.Forms;
using comum;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using System.Xml;
using System.Text;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        #region === METODOS PRIVADOS ===

        //=============================
        private DataTable getTblRetProtoc(string pathXML, ref DataTable tblOcorr, bool comMsg, 
                                          ref string status, bool addBases)
        {
            // Parses the reply file in pathXML and returns one row per evento element; status
            // receives the cdResposta of the reply's status block, or stays empty. When the file
            // is missing the result is an empty table with no columns, which callers detect
            // through Rows.Count being zero. A non-null tblOcorr must arrive without ID, COD_ERRO,
            // MENSAGEM or CAMPO columns, since adding a column name that already exists throws
            // DuplicateNameException.
            status = "";
            DataTable tblRetorno = new DataTable();
            string pathArq = pathXML + @"\RetornoProtocolo.xml";
            // A missing file or an empty folder path both end here; comMsg decides whether the
            // user sees a message, and getTblEnvRetorn passes false.
            if (!System.IO.File.Exists(pathArq) || (pathXML.Equals("")))
            {
                if (comMsg)
                    Funcao.msgErroSimpl("Não foi encontrado o retorno nesse computador!");
                return tblRetorno;
            }
            System.IO.StreamReader sr1 = new System.IO.StreamReader(pathArq, Encoding.Default);
            string xml = sr1.ReadToEnd();
            // The reply kind is decided once from the raw text: an S5011 total selects the
            // employer-contribution layout, an S5002 total the deduction and IRRF layout, and
            // neither leaves the INSS layout. The match is literal, so different attribute spacing
            // or quoting would not be detected.
            bool isS1011 = xml.Contains("<tot tipo=\"S5011\">");
            bool isS1299 = xml.Contains("<tot tipo=\"S5002\">");
            sr1.Close();
            sr1.Dispose();
            sr1 = null;
            // The status block is read before xml is narrowed to retornoEventos, because the
            // narrowing drops it.
            string aux = getXmlParcial(xml, "status");
            if (!aux.Equals(""))
                status = Funcoes.getVlrTag("cdResposta", aux);
            // Without a retornoEventos block the method returns an empty table with no columns,
            // although status may already be set.
            xml = getXmlParcial(xml, "retornoEventos");
            if (!xml.Equals(""))
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                System.IO.StringReader sr2 = new System.IO.StringReader(xml);
                xmlDoc.Load(sr2);
                sr2.Dispose();
                sr2 = null;
                // Each evento element becomes exactly one row of the result, in document order.
                XmlNodeList xnl = xmlDoc.GetElementsByTagName("evento");
                tblRetorno.Columns.Add("ID");
                tblRetorno.Columns.Add("PROTOCOLO");
                tblRetorno.Columns.Add("RECIBO");
                // The column layout mirrors the branches that fill rows later; a column written
                // below must exist here, or the DataRow indexer throws ArgumentException.
                if (addBases)
                {
                    if (isS1011)
                    {
                        tblRetorno.Columns.Add("COMPETENCIA");
                        //*** FOLHAS INDIVID E PRLABORE ***
                        tblRetorno.Columns.Add("RAT_ESOC");
                        tblRetorno.Columns.Add("FAP_ESOC");
                        tblRetorno.Columns.Add("RAT_ESOC_AJUST");
                        tblRetorno.Columns.Add("BASE_ESOC");
                        tblRetorno.Columns.Add("BASE_ESOC_INDIV");
                        tblRetorno.Columns.Add("BASE_APOS_ESP");                        
                        tblRetorno.Columns.Add("CP_RAT_AJUST");
                        tblRetorno.Columns.Add("CP_EMPREGADOR");
                        tblRetorno.Columns.Add("INSS_EMPREGADOS");
                    }
                    else
                    {
                        // Both non-S5011 layouts share the split of the base with and without 13th
                        // salary; the S5002 layout fills it from infoIR codes 11 and 12, the INSS
                        // layout from infoBaseCS.
                        tblRetorno.Columns.Add("BASE_ESOC_SEM13");
                        tblRetorno.Columns.Add("BASE_ESOC_13");
                        //*** FOLHAS DE PAGTO NORMAIS ***
                        if (isS1299)
                        {
                            //DEDUCOES
                            tblRetorno.Columns.Add("DED_INSS");
                            tblRetorno.Columns.Add("DED_INSS_13");
                            tblRetorno.Columns.Add("DED_PENSAO");
                            tblRetorno.Columns.Add("DED_PENSAO_13");
                            //IRRF
                            tblRetorno.Columns.Add("IRRF_DEVIDO");
                            tblRetorno.Columns.Add("IRRF_DEVIDO_13");
                        }
                        else
                        {
                            //INSS
                            tblRetorno.Columns.Add("INSS_DEVIDO");
                            tblRetorno.Columns.Add("TEM_APOS_ESP");
                        }
                    }
                    //SALARIO-FAMILIA
                    if (!isS1299)
                    {
                        tblRetorno.Columns.Add("SAL_MATER");
                        tblRetorno.Columns.Add("SAL_FAMIL");
                    }
                }//fim if (addBases)
                // Occurrence rows carry the ID of their event row, which getTblEnvRetorn later
                // uses to find the occurrences of each sent item.
                if (tblOcorr != null)
                {
                    tblOcorr.Columns.Add("ID");
                    tblOcorr.Columns.Add("COD_ERRO");
                    tblOcorr.Columns.Add("MENSAGEM");
                    tblOcorr.Columns.Add("CAMPO");
                }
                DataRow _row, _rowAux;
                DataSet ds;
                Double vlrNow;
                // Per event: identifiers first, then either summed totals when addBases is set or
                // occurrences otherwise, and the row is added at the end in every case.
                for (int i = 0; i < xnl.Count; i++)
                {
                    _row = tblRetorno.NewRow();
                    // The Id attribute links this reply row to the sent row with the same ID in
                    // getTblEnvRetorn.
                    _row["ID"] = xnl[i].Attributes["Id"].InnerText;
                    // When the recepcao or recibo block is absent the cell stays unset; an event
                    // left without a receipt is what later triggers the occurrence lookup.
                    aux = getXmlParcial(xnl[i].InnerXml, "recepcao");
                    if (!aux.Equals(""))
                        _row["PROTOCOLO"] = Funcoes.getVlrTag("protocoloEnvioLote", aux);
                    aux = getXmlParcial(xnl[i].InnerXml, "recibo");
                    if (!aux.Equals(""))
                        _row["RECIBO"] = Funcoes.getVlrTag("nrRecibo", aux);
                    if (addBases)
                    {                        
                        // xmlAux2 holds the first tot element of this event as a document of its
                        // own; it is loaded only for non-S5011 replies.
                        System.Xml.XmlDocument xmlAux2 = new System.Xml.XmlDocument();                        
                        if (isS1011)
                        {
                            // The digits returned by Funcao.soNumero for perApur get "01" appended
                            // as a day before conversion, so a value producing 202305 becomes
                            // 20230501 and is shown as 05/2023.
                            _row["COMPETENCIA"] = Funcoes.getDatByNumer(Funcoes.StrToInt(Funcao.soNumero(BuscaXml(xnl[i], "perApur").InnerText) + "01")).ToString("MM/yyyy");
                            // Rates are stored as text with the decimal dot turned into a comma,
                            // e.g. 1.5 becomes 1,5.
                            _row["RAT_ESOC"] = BuscaXml(xnl[i], "aliqRat").InnerText.Replace(".", ",");
                            _row["FAP_ESOC"] = BuscaXml(xnl[i], "fap").InnerText.Replace(".", ",");
                            _row["RAT_ESOC_AJUST"] = BuscaXml(xnl[i], "aliqRatAjust").InnerText.Replace(".", ",");
                        }
                        // For non-S5011 replies only the tot children of the current event are
                        // taken; for S5011 the infoCRContrib search covers the whole reply
                        // document, so every event row sums the same contribution entries.
                        XmlNodeList xnlFS;
                        if (!isS1011)
                            xnlFS = xnl[i].SelectNodes("tot");
                        else
                            xnlFS = xmlDoc.GetElementsByTagName("infoCRContrib");
                        if (xnlFS.Count > 0)
                        {
                            if (!isS1011)
                            {
                                // Loading the tot element's InnerXml as a document requires it to
                                // hold a single root element; several top-level children make Load
                                // throw XmlException.
                                sr2 = new System.IO.StringReader(xnlFS[0].InnerXml);
                                xmlAux2.Load(sr2);
                                sr2.Dispose();
                                sr2 = null;
                            }
                            if (isS1011)
                            {
                                foreach (System.Xml.XmlNode _node in xnlFS)
                                {
                                    // Each infoCRContrib entry adds vrCR to one bucket chosen by
                                    // its tpCR code, and codes outside the three lists are
                                    // ignored. CP_RAT_AJUST is overwritten, not summed, so the
                                    // last matching entry wins, while the other two accumulate and
                                    // are rounded to two places, e.g. 1200.456 plus 300.10 gives
                                    // 1500.56.
                                    vlrNow = Funcoes.StrToCurr(_node["vrCR"].InnerText.Replace(".", ","));
                                    if (_node["tpCR"].InnerText.Equals("164601") || _node["tpCR"].InnerText.Equals("164621"))
                                        _row["CP_RAT_AJUST"] = vlrNow.ToString();
                                    else if (_node["tpCR"].InnerText.Equals("113801") || _node["tpCR"].InnerText.Equals("113804") ||
                                             _node["tpCR"].InnerText.Equals("113821") || _node["tpCR"].InnerText.Equals("114101") ||
                                             _node["tpCR"].InnerText.Equals("113824"))
                                        _row["CP_EMPREGADOR"] = Math.Round(Funcoes.StrToCurr(_row["CP_EMPREGADOR"].ToString()) + vlrNow, 2).ToString();
                                    else if (_node["tpCR"].InnerText.Equals("108201") || _node["tpCR"].InnerText.Equals("108221") ||
                                             _node["tpCR"].InnerText.Equals("109901") || _node["tpCR"].InnerText.Equals("109921"))
                                        _row["INSS_EMPREGADOS"] = Math.Round(Funcoes.StrToCurr(_row["INSS_EMPREGADOS"].ToString()) + vlrNow, 2).ToString();
                                }
                            }
                            else
                            {
                                //Somando as deducoes por ID
                                if (isS1299)
                                {
                                    // In S5002 replies every dmDev of the event's first tot is
                                    // visited, and its infoIR and totApurMen children are summed
                                    // by element name.
                                    xnlFS = xmlAux2.GetElementsByTagName("dmDev");
                                    foreach (System.Xml.XmlNode _node in xnlFS)
                                    {
                                        foreach (System.Xml.XmlNode _node2 in _node.ChildNodes)
                                        {
                                            if (_node2.Name.Equals("infoIR"))
                                            {
                                                // tpInfoIR selects the column: 11 and 12 feed the
                                                // base without and with 13th salary, 41 and 42 the
                                                // DED_INSS pair, 51 and 52 the DED_PENSAO pair, and
                                                // other codes are skipped. Repeated codes add up,
                                                // e.g. two code 41 entries of 200.00 and 50.00 give
                                                // DED_INSS 250.
                                                vlrNow = Funcoes.StrToCurr(_node2["valor"].InnerText.Replace(".", ","));
                                                if (_node2["tpInfoIR"].InnerText.Equals("11"))
                                                    _row["BASE_ESOC_SEM13"] = (Funcoes.StrToCurr(_row["BASE_ESOC_SEM13"].ToString()) + vlrNow).ToString();
                                                else if (_node2["tpInfoIR"].InnerText.Equals("12"))
                                                    _row["BASE_ESOC_13"] = (Funcoes.StrToCurr(_row["BASE_ESOC_13"].ToString()) + vlrNow).ToString();
                                                else if (_node2["tpInfoIR"].InnerText.Equals("41"))
                                                    _row["DED_INSS"] = (Funcoes.StrToCurr(_row["DED_INSS"].ToString()) + vlrNow).ToString();
                                                else if (_node2["tpInfoIR"].InnerText.Equals("42"))
                                                    _row["DED_INSS_13"] = (Funcoes.StrToCurr(_row["DED_INSS_13"].ToString()) + vlrNow).ToString();
                                                else if (_node2["tpInfoIR"].InnerText.Equals("51"))
                                                    _row["DED_PENSAO"] = (Funcoes.StrToCurr(_row["DED_PENSAO"].ToString()) + vlrNow).ToString();
                                                else if (_node2["tpInfoIR"].InnerText.Equals("52"))
                                                    _row["DED_PENSAO_13"] = (Funcoes.StrToCurr(_row["DED_PENSAO_13"].ToString()) + vlrNow).ToString();
                                            }
                                            else if (_node2.Name.Equals("totApurMen"))
                                            {
                                                // A four-character perRef, such as 2023, routes
                                                // vlrCRMen to IRRF_DEVIDO_13, and any other length,
                                                // such as 2023-05, to IRRF_DEVIDO. These sums, like
                                                // the infoIR ones, are not rounded.
                                                if (_node["perRef"].InnerText.Length == 4)
                                                    _row["IRRF_DEVIDO_13"] = (Funcoes.StrToCurr(_row["IRRF_DEVIDO_13"].ToString()) + Funcoes.StrToCurr(_node2["vlrCRMen"].InnerText.Replace(".", ","))).ToString();
                                                else
                                                    _row["IRRF_DEVIDO"] = (Funcoes.StrToCurr(_row["IRRF_DEVIDO"].ToString()) + Funcoes.StrToCurr(_node2["vlrCRMen"].InnerText.Replace(".", ","))).ToString();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // INSS_DEVIDO starts at "0,00" so the row shows zero when no
                                    // infoCpCalc exists; each vrCpSeg is then added and the total
                                    // rounded to two places.
                                    _row["INSS_DEVIDO"] = "0,00";
                                    xnlFS = xmlAux2.GetElementsByTagName("infoCpCalc");
                                    if (xnlFS.Count > 0)
                                    {
                                        for (int y = 0; y < xnlFS.Count; y++)
                                        {
                                            vlrNow = Funcoes.StrToCurr(xnlFS[y]["vrCpSeg"].InnerText.Replace(".", ","));
                                            _row["INSS_DEVIDO"] = Math.Round(Funcoes.StrToCurr(_row["INSS_DEVIDO"].ToString()) + vlrNow, 2).ToString();
                                        }
                                    }
                                }
                            }//fim if (isS1011)
                            //Somando as bases de INSS
                            if (isS1011)
                                xnlFS = xmlDoc.GetElementsByTagName("basesRemun");
                            else
                                xnlFS = xmlAux2.GetElementsByTagName("infoBaseCS");
                            foreach (System.Xml.XmlNode _node in xnlFS)
                            {
                                if (isS1011)
                                {
                                    // Each basesRemun adds vrBcCp00 to BASE_ESOC_INDIV for
                                    // categories 701 and 771 and to BASE_ESOC otherwise; the pipe
                                    // delimiters make the test match whole codes only, so 70 or
                                    // 7011 do not hit. vrSalFam, vrSalMat and vrBcCp25 are summed
                                    // for every category.
                                    vlrNow = Funcoes.StrToCurr(BuscaXml(_node, "vrBcCp00").InnerText.Replace(".", ","));
                                    String codCateg = BuscaXml(_node, "codCateg").InnerText;
                                    if ("|701|771|".Contains("|" + _node["codCateg"].InnerText + "|"))
                                        _row["BASE_ESOC_INDIV"] = (Funcoes.StrToCurr(_row["BASE_ESOC_INDIV"].ToString()) + vlrNow).ToString();
                                    else
                                        _row["BASE_ESOC"] = (Funcoes.StrToCurr(_row["BASE_ESOC"].ToString()) + vlrNow).ToString();
                                    vlrNow = Funcoes.StrToCurr(BuscaXml(_node, "vrSalFam").InnerText.Replace(".", ","));
                                    _row["SAL_FAMIL"] = (Funcoes.StrToCurr(_row["SAL_FAMIL"].ToString()) + vlrNow).ToString();
                                    vlrNow = Funcoes.StrToCurr(BuscaXml(_node, "vrSalMat").InnerText.Replace(".", ","));
                                    _row["SAL_MATER"] = (Funcoes.StrToCurr(_row["SAL_MATER"].ToString()) + vlrNow).ToString();
                                    vlrNow = Funcoes.StrToCurr(BuscaXml(_node, "vrBcCp25").InnerText.Replace(".", ","));
                                    // vrBcCp25 is summed into BASE_APOS_ESP and, when positive,
                                    // also into BASE_ESOC; e.g. for a category other than 701 or
                                    // 771, vrBcCp00 1000 and vrBcCp25 300 give BASE_ESOC 1300 and
                                    // BASE_APOS_ESP 300.
                                    _row["BASE_APOS_ESP"] =
                                        (Funcoes.StrToCurr(_row["BASE_APOS_ESP"].ToString()) + vlrNow).ToString();
                                    if (vlrNow > 0)
                                    {
                                        _row["BASE_ESOC"] =
                                         (Funcoes.StrToCurr(_row["BASE_ESOC"].ToString()) + vlrNow).ToString();
                                    }
                                }
                                //*** FOLHAS DE PAGTO NORMAIS ***
                                else
                                {
                                    // infoBaseCS entries are split by tpValor: 11 and 14 go to the
                                    // base, into BASE_ESOC_13 when ind13 is 1 and BASE_ESOC_SEM13
                                    // otherwise, 19 goes to SAL_MATER and 31 to SAL_FAMIL; any
                                    // other tpValor is ignored.
                                    vlrNow = Funcoes.StrToCurr(_node["valor"].InnerText.Replace(".", ","));
                                    if (_node["tpValor"].InnerText.Equals("11") || _node["tpValor"].InnerText.Equals("14"))
                                    {
                                        if (_node["ind13"].InnerText.Equals("1"))
                                            _row["BASE_ESOC_13"] =
                                             (Funcoes.StrToCurr(_row["BASE_ESOC_13"].ToString()) + vlrNow).ToString();
                                        else
                                            _row["BASE_ESOC_SEM13"] =
                                             (Funcoes.StrToCurr(_row["BASE_ESOC_SEM13"].ToString()) + vlrNow).ToString();
                                        // Only a positive tpValor 14 sets TEM_APOS_ESP to S, and
                                        // nothing clears it again within the event.
                                        if (_node["tpValor"].InnerText.Equals("14") && vlrNow > 0)
                                            _row["TEM_APOS_ESP"] = "S";
                                    }
                                    else if (_node["tpValor"].InnerText.Equals("19"))
                                        _row["SAL_MATER"] = (Funcoes.StrToCurr(_row["SAL_MATER"].ToString()) + vlrNow).ToString();
                                    else if (_node["tpValor"].InnerText.Equals("31"))
                                        _row["SAL_FAMIL"] = (Funcoes.StrToCurr(_row["SAL_FAMIL"].ToString()) + vlrNow).ToString();
                                }//fim if (isS1011)
                            }//fim foreach
                        }//fim if (xnlFS.Count > 0)
                        xnlFS = null;
                    }
                    else if ((tblOcorr != null) || (_row["RECIBO"].ToString().Equals("")))
                    {
                        // Occurrences are read only when addBases is false, and then either for
                        // the caller's occurrence table or, without one, just for events that came
                        // back without a receipt.
                        aux = getXmlParcial(xnl[i].InnerXml, "ocorrencias");
                        if (!aux.Equals(""))
                        {
                            sr2 = new System.IO.StringReader(aux);
                            ds = new DataSet();
                            // DataSet.ReadXml infers the schema from the ocorrencias fragment; its
                            // first table is expected to hold codigo and descricao, with
                            // localizacao present only when some occurrence carries it.
                            ds.ReadXml(sr2);
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                if (tblOcorr != null)
                                {
                                    _rowAux = tblOcorr.NewRow();
                                    _rowAux["ID"] = _row["ID"].ToString();
                                    _rowAux["COD_ERRO"] = row["codigo"].ToString();
                                    _rowAux["MENSAGEM"] = row["descricao"].ToString();
                                    // localizacao may be missing from the inferred schema, so it
                                    // is checked before reading, and CAMPO stays unset otherwise.
                                    if (Funcoes.columExist(row, "localizacao"))
                                        _rowAux["CAMPO"] = row["localizacao"].ToString();
                                    tblOcorr.Rows.Add(_rowAux);
                                }
                                else if (_row["RECIBO"].ToString().Equals(""))
                                    _row["RECIBO"] = getRecibDuplOuIndevid(row["codigo"].ToString());
                            }
                            ds.Dispose();
                            sr2.Dispose();
                            sr2 = null;
                        }
                    }
                    // The row is added even when no identifiers or totals were found, so the row
                    // count matches the number of evento elements.
                    tblRetorno.Rows.Add(_row);
                }
                xmlDoc = null;
            }//fim if (!xml.Equals(""))
            return tblRetorno;
        }//fim getTblRetProtoc

        //==============================================================
        public DataTable getTblEnvRetorn(string chavEsocial, string codTbl, bool comOcorrenc,
                                         ref string statProcess, bool addBaseInss = false)
        {
            // Builds the table shown for a batch: one row per sent item with its receipt and,
            // optionally, totals and occurrences. statProcess receives the reply status from
            // getTblRetProtoc. If the reply yields no event rows, an empty table with no columns
            // is returned.
            DataTable tblRetorno = new DataTable();
            string dirGravad = getDirEnvESocial(chavEsocial, false);
            DataTable tblOcorr = null;
            // The occurrence table is created only on request, and being fresh it has none of the
            // columns getTblRetProtoc adds to it.
            if (comOcorrenc)
                tblOcorr = new DataTable();
            // comMsg is false here, so a missing reply gives an empty result without a message
            // box.
            DataTable tblProtoc = getTblRetProtoc(dirGravad, ref tblOcorr, false, ref statProcess, addBaseInss);
            if (tblProtoc.Rows.Count > 0)
            {
                DataRow _row, _row2;
                // tblEnvio is null for event codes getTblEnvioLote does not handle, which leads to
                // the occurrence-only layout in the else branch below.
                DataTable tblEnvio = getTblEnvioLote(codTbl, dirGravad, chavEsocial);
                if (tblEnvio != null)
                {
                    Boolean temDadosFunc = false;
                    // With a MATRICULA column only four identifying columns are kept; otherwise
                    // every sent column except ID is copied, such as the column names
                    // getTblEnvioLote passes for S-1010 or the S-120x events.
                    if (Funcoes.columExist(tblEnvio, "MATRICULA"))
                    {
                        temDadosFunc = true;
                        tblRetorno.Columns.Add("IDRPM");
                        tblRetorno.Columns.Add("MATRICULA");
                        tblRetorno.Columns.Add("CPF");
                        tblRetorno.Columns.Add("NOME");
                    }
                    else
                    {
                        for (int i = 0; i < tblEnvio.Columns.Count; i++)
                            if (!tblEnvio.Columns[i].ColumnName.Equals("ID"))
                                tblRetorno.Columns.Add(tblEnvio.Columns[i].ColumnName);
                    }
                    // These columns follow codTbl, while getTblRetProtoc chose its layout from the
                    // reply content; values are later read from the reply row by name, so both
                    // layouts must agree or the read throws ArgumentException.
                    if (addBaseInss)
                    {
                        tblRetorno.Columns.Add("BASE_ESOC_SEM13");
                        tblRetorno.Columns.Add("BASE_ESOC_13");
                        // "S-120" matches "S-1200", "S-1200R", "S-1202" and "S-1207"; S-1210 takes
                        // the branch below.
                        if (codTbl.StartsWith("S-120"))
                        {
                            //SALARIO-FAMILIA
                            tblRetorno.Columns.Add("SAL_MATER");
                            tblRetorno.Columns.Add("SAL_FAMIL");
                            //INSS
                            tblRetorno.Columns.Add("INSS_DEVIDO");
                            tblRetorno.Columns.Add("TEM_APOS_ESP");
                        }
                        else if (codTbl.StartsWith("S-1210"))
                        {
                            //DEDUCOES
                            tblRetorno.Columns.Add("DED_INSS");
                            tblRetorno.Columns.Add("DED_INSS_13");
                            tblRetorno.Columns.Add("DED_PENSAO");
                            tblRetorno.Columns.Add("DED_PENSAO_13");
                            //IRRF
                            tblRetorno.Columns.Add("IRRF_DEVIDO");
                            tblRetorno.Columns.Add("IRRF_DEVIDO_13");
                        }
                    }
                    //Recibo
                    tblRetorno.Columns.Add("RECIBO");
                    if (tblOcorr != null)
                    {
                        tblRetorno.Columns.Add("CAMPO_OCORR");
                        tblRetorno.Columns.Add("COD_RET");
                        // OBSERVACAO may already have been copied from the sent table, hence the
                        // check before adding it.
                        if (!Funcoes.columExist(tblRetorno, "OBSERVACAO"))
                            tblRetorno.Columns.Add("OBSERVACAO");
                    }
                    // Absence dates are carried over only for event groups whose sent table
                    // contains them.
                    if (Funcoes.columExist(tblEnvio, "INICI_AFAST") && !(Funcoes.columExist(tblRetorno, "INICI_AFAST")))        
                        tblRetorno.Columns.Add("INICI_AFAST");
                    if (Funcoes.columExist(tblEnvio, "FINAL_AFAST") && !(Funcoes.columExist(tblRetorno, "INICI_AFAST")))
                        tblRetorno.Columns.Add("FINAL_AFAST");
                    // Result rows follow the order of the sent table, which getTblEnvioLote sorts
                    // by NOME for the worker events.
                    foreach (DataRow rowEnv in tblEnvio.Rows)
                    {
                        _row = tblRetorno.NewRow();
                        if (temDadosFunc)
                        {
                            _row["IDRPM"] = rowEnv["IDRPM"].ToString();
                            _row["MATRICULA"] = rowEnv["MATRICULA"].ToString();
                            _row["CPF"] = rowEnv["CPF"].ToString();
                            _row["NOME"] = rowEnv["NOME"].ToString();
                        }
                        else
                        {
                            for (int i = 0; i < tblEnvio.Columns.Count; i++)
                                if (!tblEnvio.Columns[i].ColumnName.Equals("ID"))
                                    _row[tblEnvio.Columns[i].ColumnName] = rowEnv[tblEnvio.Columns[i].ColumnName].ToString();
                        }
                        // The join uses the event ID: getTblRetProtoc stores the reply's evento Id
                        // attribute, and the sent row's ID must carry the same text.
                        _row2 = utils.getLinhaTBL(tblProtoc, "ID", rowEnv["ID"].ToString());
                        if (_row2 != null)
                        {
                            // Receipt and totals are copied only when a reply row matches; sent
                            // items without one keep these cells unset.
                            _row["RECIBO"] = _row2["RECIBO"].ToString();
                            if (addBaseInss)
                            {
                                if (codTbl.Equals("S-1299"))
                                {
                                    for (int i = 0; i < _row2.Table.Columns.Count; i++)
                                        if (!_row2.Table.Columns[i].ColumnName.Equals("ID"))
                                            _row[_row2.Table.Columns[i].ColumnName] = _row2[_row2.Table.Columns[i].ColumnName].ToString();
                                }
                                else
                                {
                                    _row["BASE_ESOC_SEM13"] = _row2["BASE_ESOC_SEM13"].ToString();
                                    _row["BASE_ESOC_13"] = _row2["BASE_ESOC_13"].ToString();
                                    if (codTbl.StartsWith("S-120"))
                                    {
                                        _row["SAL_MATER"] = _row2["SAL_MATER"].ToString();
                                        _row["SAL_FAMIL"] = _row2["SAL_FAMIL"].ToString();
                                        _row["INSS_DEVIDO"] = _row2["INSS_DEVIDO"].ToString();
                                        _row["TEM_APOS_ESP"] = _row2["TEM_APOS_ESP"].ToString();
                                    }
                                    // The reply has the deduction columns only when it carries an
                                    // S5002 total, which a batch with every event refused lacks.
                                    else if (codTbl.StartsWith("S-1210") && Funcoes.columExist(_row2, "DED_INSS"))
                                    {
                                        _row["DED_INSS"] = _row2["DED_INSS"].ToString();
                                        _row["DED_INSS_13"] = _row2["DED_INSS_13"].ToString();
                                        _row["DED_PENSAO"] = _row2["DED_PENSAO"].ToString();
                                        _row["DED_PENSAO_13"] = _row2["DED_PENSAO_13"].ToString();
                                        _row["IRRF_DEVIDO"] = _row2["IRRF_DEVIDO"].ToString();
                                        _row["IRRF_DEVIDO_13"] = _row2["IRRF_DEVIDO_13"].ToString();
                                    }
                                    
                                }//fim if (codTbl.Equals("S-1299"))
                            }//fim if (addBaseInss)
                        }
                        if (Funcoes.columExist(tblEnvio,"INICI_AFAST"))
                            _row["INICI_AFAST"] = rowEnv["INICI_AFAST"].ToString();
                        if (Funcoes.columExist(tblEnvio, "FINAL_AFAST"))
                            _row["FINAL_AFAST"] = rowEnv["FINAL_AFAST"].ToString();
                        // With occurrences, an item's first occurrence fills its own row and each
                        // further one adds a row holding only the occurrence columns; e.g. three
                        // errors for one worker give one full row followed by two partial rows.
                        if (tblOcorr != null)
                        {
                            // The occurrences of this item are found by ID through a filter
                            // expression over tblOcorr.
                            DataRow[] irowAux = tblOcorr.Select("ID = '" + rowEnv["ID"].ToString() + "'");
                            if (irowAux.Length > 0)
                            {
                                _row["CAMPO_OCORR"] = irowAux[0]["CAMPO"].ToString();
                                _row["COD_RET"] = irowAux[0]["COD_ERRO"].ToString();
                                _row["OBSERVACAO"] = irowAux[0]["MENSAGEM"].ToString();
                            }
                            tblRetorno.Rows.Add(_row);
                            if (irowAux.Length > 1)
                            {
                                //Para os erros a mais, aproveita a linha e só adiciona os outros campos
                                for (int i = 1; i < irowAux.Length; i++)
                                {
                                    _row = tblRetorno.NewRow();
                                    _row["CAMPO_OCORR"] = irowAux[i]["CAMPO"].ToString();
                                    _row["COD_RET"] = irowAux[i]["COD_ERRO"].ToString();
                                    _row["OBSERVACAO"] = irowAux[i]["MENSAGEM"].ToString();
                                    tblRetorno.Rows.Add(_row);
                                }
                            }
                        }//fim if (tblOcorr != null)
                        else
                            tblRetorno.Rows.Add(_row);
                    }//fim foreach
                    tblEnvio.Dispose();
                }
                else
                {
                    // Without a sent table the result lists the raw occurrences; Rows.Add with an
                    // object array fills columns by position, so the order CODIGO_OCORR, CAMPO,
                    // OBSERVACAO must match the array.
                    tblRetorno.Columns.Add("CODIGO_OCORR");
                    tblRetorno.Columns.Add("CAMPO");
                    tblRetorno.Columns.Add("OBSERVACAO");
                    if (tblOcorr != null)
                    {
                        foreach (DataRow rowOcorr in tblOcorr.Rows)
                            tblRetorno.Rows.Add(new object[] { rowOcorr["COD_ERRO"].ToString(), rowOcorr["CAMPO"].ToString(), 
                                                               rowOcorr["MENSAGEM"].ToString() });
                    }
                    // Without any occurrences the reply table is returned through
                    // DefaultView.ToTable, which builds a new table, so disposing tblProtoc
                    // afterwards leaves the result intact.
                    if (tblRetorno.Rows.Count == 0)
                        tblRetorno = tblProtoc.DefaultView.ToTable();
                }
                if (tblEnvio != null)
                    tblEnvio.Dispose();
                if (tblOcorr != null)
                    tblOcorr.Dispose();
            }//fim if (tblProtoc.Rows.Count > 0)
            tblProtoc.Dispose();
            return tblRetorno;
        }//fim getTblEnvRetorn

        //==================================================================================
        private DataTable getTblEnvioLote(string nomTbl, string DirGravad, string chavEsoc)
        {
            // Chooses, for the event code nomTbl, the parent and child element names and the field
            // names that getTblEnvio reads from the sent files in DirGravad, plus the column names
            // they map to. Codes outside the three lists return null. Membership uses
            // pipe-delimited lists so only whole codes match, e.g. S-120 on its own is not
            // accepted.
            DataTable tblEnvio = null;
            if ("|S-1200|S-1200R|S-1202|S-1207|S-1210|S-2200|S-2205|S-2206|S-2300|S-2306|S-2400|S-2405|S-2410|S-3000|".Contains("|" + nomTbl + "|"))
            {
                // These defaults serve the worker events, and each branch below overrides only the
                // names that differ for its code.
                String ctrab = "trabalhador";
                String vinculo = "vinculo";
                String cpf = "cpfTrab";
                String nome = "nmTrab";
                String[] _segCampo = new string[] { "matricula" };
                String[] _desCampo = new string[] { "MATRICULA" };
                // S-1200, S-1200R, S-1202 and S-1207 start with no extra fields; S-1200, S-1200R
                // and S-1202 then get perApur below, while S-1207 keeps none.
                if (nomTbl.StartsWith("S-1200") || nomTbl.Equals("S-1202") || nomTbl.Equals("S-1207"))
                {
                    _segCampo = null;
                    _desCampo = null;
                }
                // StartsWith catches S-1200R as well, so it shares the S-1200 names.
                if (nomTbl.Equals("S-2300"))
                    vinculo = "infoTSVInicio";
                else if (nomTbl.StartsWith("S-1200") || nomTbl.Equals("S-1202") || nomTbl.Equals("S-2205"))
                {
                    ctrab = "ideTrabalhador";
                    vinculo = ctrab;
                    // The S-120 prefix here matches S-1200, S-1200R and S-1202 but not S-2205;
                    // these read perApur from ideEvento into PERIO_APURA.
                    if (nomTbl.StartsWith("S-120"))
                    {
                        vinculo = "ideEvento";
                        _segCampo = new string[] { "perApur" };
                        _desCampo = new string[] { "PERIO_APURA" };
                    }
                }
                else if (nomTbl.Equals("S-1207") || nomTbl.Equals("S-1210"))
                {
                    // S-1207 and S-1210 identify the person by cpfBenef under ideBenef; S-1210
                    // also reads perApur from ideEvento, while S-1207 uses ideBenef as both parent
                    // and child.
                    ctrab = "ideBenef";
                    cpf = "cpfBenef";
                    if (nomTbl.Equals("S-1210"))
                    {
                        vinculo = "ideEvento";
                        _segCampo = new String[] { "perApur" };
                        _desCampo = new String[] { "PERIO_APURA" };
                    }
                    else
                        vinculo = ctrab;                    
                }
                else if (nomTbl.Equals("S-2206"))
                {
                    ctrab = "ideVinculo";
                    vinculo = ctrab;
                }
                else if (nomTbl.Equals("S-2306"))
                {
                    ctrab = "ideTrabSemVinculo";
                    vinculo = ctrab;
                }
                else if (nomTbl.StartsWith("S-2400"))
                {
                    ctrab = "beneficiario";
                    cpf = "cpfBenef";
                    nome = "nmBenefic";
                }
                else if (nomTbl.StartsWith("S-2405"))
                {
                    ctrab = "ideBenef";
                    cpf = "cpfBenef";
                    nome = "nmBenefic";
                }
                else if (nomTbl.Equals("S-2410"))
                {
                    ctrab = "beneficiario";
                    vinculo = ctrab;
                    cpf = "cpfBenef";
                }
                else if (nomTbl.Equals("S-3000"))
                {
                    ctrab = "ideTrabalhador";
                    vinculo = "infoExclusao";
                    cpf = "cpfTrab";                    
                    // S-3000 takes two extra fields, tpEvento and nrRecEvt, into EVENT_EXCLU and
                    // RECIB_EXCLU.
                    _segCampo = new string[] { "tpEvento", "nrRecEvt" };
                    _desCampo = new string[] { "EVENT_EXCLU", "RECIB_EXCLU" };
                }
                // Every code in this group maps its CPF and name fields to CPF and NOME and passes
                // false as the last argument.
                tblEnvio = getTblEnvio(DirGravad, ctrab, vinculo,
                                        new string[] { cpf, nome },
                                        new string[] { "CPF", "NOME" },
                                        _segCampo, _desCampo, chavEsoc, false);
                // The table is sorted by NOME only when it has columns, since a sort on a missing
                // column throws; ToTable then returns a new table in that order.
                if (tblEnvio.Columns.Count > 0)
                {
                    tblEnvio.DefaultView.Sort = "NOME";
                    tblEnvio = tblEnvio.DefaultView.ToTable();
                }                    
            }
            //================================================================
            else if ("|S-2210|S-2220|S-2230|S-2230-R|S-2231|S-2231-R|S-2240|S-2298|S-2299|S-2299-S|S-2399|".Contains("|" + nomTbl + "|"))
            {
                // The defaults describe the iniAfastamento case, used by S-2230 and, since it
                // matches no test below, by S-2298; the chosen date field goes to INICI_AFAST
                // unless an -R code changes it.
                String ctrab = "ideVinculo";
                String vinculo = "iniAfastamento";
                String cpf = "cpfTrab";
                String mat = "matricula";
                String nomDtAfast = "dtIniAfast";
                String nomDesDt = "INICI_AFAST";
                if (nomTbl.Equals("S-2210"))
                {
                    vinculo = "cat";
                    nomDtAfast = "dtAcid";
                }
                else if (nomTbl.Equals("S-2220"))
                {
                    vinculo = "aso";
                    nomDtAfast = "dtAso";
                }
                else if (nomTbl.Equals("S-2230-R") || nomTbl.Equals("S-2231-R"))
                {
                    if (nomTbl.Equals("S-2230-R"))
                    {
                        vinculo = "fimAfastamento";
                        nomDtAfast = "dtTermAfast";
                    }
                    else
                    {
                        vinculo = "fimCessao";
                        nomDtAfast = "dtTermCessao";
                    }
                    nomDesDt = "FINAL_AFAST";
                }
                // This second chain is separate from the first, and none of its codes appear in
                // the first, so no code has its names set twice.
                if (nomTbl.Equals("S-2231"))
                {
                    vinculo = "iniCessao";
                    nomDtAfast = "dtIniCessao";
                }
                else if (nomTbl.Equals("S-2240"))
                {
                    vinculo = "infoExpRisco";
                    nomDtAfast = "dtIniCondicao";
                }
                else if (nomTbl.StartsWith("S-2299"))
                {
                    vinculo = "infoDeslig";
                    nomDtAfast = "dtDeslig";
                }
                else if (nomTbl.Equals("S-2399"))
                {
                    ctrab = "ideTrabSemVinculo";
                    vinculo = "infoTSVTermino";
                    nomDtAfast = "dtTerm";
                }                
                // This group maps cpf, mat and gbHonesta to CPF, MATRICULA and NOME, adds the
                // chosen date field, and passes true as the last argument; its rows are not
                // sorted.
                tblEnvio = getTblEnvio(DirGravad, ctrab, vinculo,
                                        new string[] { cpf, mat, "gbHonesta" },
                                        new string[] { "CPF", "MATRICULA", "NOME" }, new string[] { nomDtAfast },
                                        new string[] { nomDesDt }, chavEsoc, true);
            }
            //===========================================================
            else if ("|S-1010|".Contains("|" + nomTbl + "|"))
            {
                // S-1010 reads no worker fields: codRubr and dscRubr under ideRubrica and
                // dadosRubrica become CODIG_EVENT and DESCR_EVENT, which getTblEnvRetorn copies
                // because no MATRICULA column exists.
                String ctrab = "ideRubrica";
                String vinculo = "dadosRubrica";
                String codRubr = "codRubr";
                String dscRubr = "dscRubr";
                tblEnvio = getTblEnvio(DirGravad, ctrab, vinculo,
                                        new string[] { codRubr },
                                        new string[] { "CODIG_EVENT" }, 
                                        new string[] { dscRubr }, 
                                        new string[] { "DESCR_EVENT" }, chavEsoc, true);
            }
            // A null result makes getTblEnvRetorn fall back to listing occurrences or the reply
            // table.
            return tblEnvio;
        }//fim getTblEnvioLote

        #endregion
    }//fim frmESocial
}
