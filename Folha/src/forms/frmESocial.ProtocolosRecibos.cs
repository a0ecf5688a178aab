/*
 * Reconciles pending eSocial submissions with the protocol and receipt data found for them, and
 * writes the receipts back into the tables of each event type. ajustNrProtVazio loads the
 * institution's events in situation '1' that lack a protocol or a receipt. For each one it reads
 * the protocol from the submission directory and the response rows from getTblEnvRetorn, then
 * updates either the ESOCIAL_AVUL rows (standalone events) or the event's own source table, and
 * saves the ESOCIAL record through alterar. getTblEnvio turns an Envio.xml file into one DataTable
 * row per evento, using getXmlParcial to cut out sections, and fills a missing registration or
 * name from the employee records. txtSQL prepares every text that is pasted into the built SQL
 * strings.
 */
#pragma warning disable 108

namespace Folha.forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;

    using comum;
    using classes;
    using Componentes.SYRELIN.Bases;
    using System.Xml;

    public partial class frmESocial : global::Folha.forms.frmDialogo
    {
        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, for example a'b
        /// becomes a''b; null becomes an empty string, so the literal is '' rather than the word
        /// null.
        /// </summary>
        private static string txtSQL(string vlr) {
            return vlr == null ? "" : vlr.Replace("'", "''");
        }

        /// <summary>
        /// Calls utils.inicParada before the loop, cancParada once per event with the total row
        /// count, and finalParada after the loop. Every event row ends in esoc.alterar, whether or
        /// not anything was found for it.
        /// </summary>
        private void ajustNrProtVazio() {
            utils.inicParada("Aguarde, ajustando eventos vinculados...");
            // Only events of the current institution in situation '1' with a null protocol or a
            // null receipt are reconciled; events already marked '2' or '3' are not read again.
            string selESoc = @"select CODIG_ESOCI, PROTO_ESOCI, RECIB_ESOCI, TABEL_ESOCI 
                               from ESOCIAL where CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + @"'
                                              and (PROTO_ESOCI is null or RECIB_ESOCI is null)
                                              and SITUA_ESOCI = '1' ";
            DataSet tblESoc = infoBD.ObjConexao.getDataSet(selESoc, ref infoBD.Conn);
            ESocial esoc;
            string protoc, recibRetorn, descrRetorn;
            string tipResp = "";
            DataSet myDs, da;
            DataRow resp;
            int nrGrav = 0;
            bool excCPFExc;
            string[] txts = null;
            string recList, tagSvxNr;
            bool campoRet = false;
            foreach (DataRow row in tblESoc.Tables[0].Rows) {
                // descrRetorn and tipResp are reset for each event so that text from the previous
                // row cannot be stored as this event's receipt.
                descrRetorn = "";
                tipResp = "";
                // getProtocDiret reads the protocol from the event's submission directory and
                // fills descrRetorn and campoRet by reference; an empty protoc means no protocol
                // was found there.
                protoc = getProtocDiret(getDirEnvESocial(row["CODIG_ESOCI"].ToString(), false), ref descrRetorn, ref campoRet);
                utils.cancParada(tblESoc.Tables[0].Rows.Count);
                // A fresh ESocial is loaded from its key for each row, so the field checks below
                // use the stored record rather than the values in the query row.
                esoc = new ESocial(null);
                esoc.fieldByName("CODIG_ESOCI").Value = row["CODIG_ESOCI"].ToString();
                esoc.setVlrObjChave();
                // The protocol is only filled in when the record has none and the directory gave
                // one; an existing protocol is never overwritten.
                if (esoc.fieldByName("PROTO_ESOCI").Value.ToString().Equals("") && !protoc.Equals("")) {
                    esoc.fieldByName("PROTO_ESOCI").Value = protoc;
                }
                // Receipt work runs only while the stored receipt is empty; otherwise only the
                // protocol can change before alterar.
                if (esoc.fieldByName("RECIB_ESOCI").Value.ToString().Equals("")) {
                    // nrGrav counts the response rows whose receipt was written for this event,
                    // and it feeds the "OK em" text below.
                    nrGrav = 0;
                    // tipResp is returned by reference: "101" skips all item processing, and "201"
                    // triggers the cleanup after the item loop.
                    DataTable tblResp = getTblEnvRetorn(row["CODIG_ESOCI"].ToString(), row["TABEL_ESOCI"].ToString(), false, ref tipResp, false);
                    if (!tipResp.Equals("101")) {
                        // Eventos avulsos não mantém a informação de acordo com o instabelecimento. Sendo assim, deve ser analisado apenas pelo avuls_esoci.
                        if (esoc.fieldByName("AVULS_ESOCI").Value.ToString().Equals("1")) { 
                            // Standalone items are found through the processing text derived from
                            // the event code by getTxtProcessand, which ESOCIAL_AVUL keeps in
                            // RECIB_ESOCI until the real receipt arrives.
                            selESoc = "select * from ESOCIAL_AVUL where RECIB_ESOCI = '" + ESocial.getTxtProcessand(row["CODIG_ESOCI"].ToString()) +
                                   "'";
                            // In multi-eSocial companies the ESOCIAL_AVUL rows are also filtered
                            // by the current institution.
                            if (Empresa.EhMultESoc) {
                                selESoc += " and CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "'";
                            }
                            myDs = infoBD.ObjConexao.getDataSet(selESoc, ref infoBD.Conn);
                            foreach (DataRow dw in myDs.Tables[0].Rows) {
                                // CHAVE_AVULS is cut after its first '|' and its last character is
                                // dropped, for example K|A|B| becomes A|B and then the array {A,
                                // B}; txts[0] is the CPF or registration, and txts[1] the
                                // competence used by the payroll exclusions.
                                recList = dw["CHAVE_AVULS"].ToString().Substring(dw["CHAVE_AVULS"].ToString().IndexOf("|") + 1);
                                recList = recList.Remove(recList.Length - 1);
                                if (recList.Contains("|")) txts = recList.Split('|');
                                else txts = new string[] { recList };
                                resp = null;
                                tagSvxNr = "CPF";
                                // When the response table has an IDENT_ENVIO column and this row
                                // has a submission id, the match is on IDRPM; otherwise txts[0] is
                                // matched against the CPF column, or against MATRICULA when
                                // CAMPO_RETOR is |MATRICULA|.
                                if (Funcoes.columExist(tblResp, "IDENT_ENVIO") && !dw["IDENT_ENVIO"].ToString().Equals("")) {
                                    resp = utils.getLinhaTBL(tblResp, "IDRPM", dw["IDENT_ENVIO"].ToString());
                                } else {
                                    if (dw["CAMPO_RETOR"].ToString().Equals("|MATRICULA|")) tagSvxNr = "MATRICULA";
                                    resp = utils.getLinhaTBL(tblResp, tagSvxNr, txts[0]);
                                }
                                if (resp != null) {
                                    // A RECIBO of the form OCORRENCIA_code carries an occurrence
                                    // code after the underscore, so OCORRENCIA_106 gives 106; a
                                    // plain receipt gives an empty recibRetorn.
                                    if (resp["RECIBO"].ToString().StartsWith("OCORRENCIA_")) recibRetorn = resp["RECIBO"].ToString().Substring(resp["RECIBO"].ToString().IndexOf("_") + 1);
                                    else recibRetorn = "";
                                    if (recibRetorn.Equals("106")) {
                                    // Processar uma requisição que retorno em validação já existente.
                                        remEsocAvuls(FInsti.ExecBco, txts[0], tagSvxNr, FInsti.Chave.Value.ToString());
                                    } else {
                                        // excCPFExc is set only for the EXC_CPF_FOL case, so the
                                        // RESUMO_FOLHA cleanup further down applies to payroll
                                        // exclusions alone.
                                        excCPFExc = false;
                                        // The CAMPO_RETOR marker picks which receipt to clear for
                                        // the CPF. EXC_CPF_CAD clears the bonds of every servant
                                        // with that CPF, EXC_CPF_FOL clears REMUNERA.RECIB_ESOCI
                                        // for the CPF and competence, and EXC_CPF_FOL_PGT clears
                                        // RECIB_ESOCI_1210. These updates run before the receipt
                                        // check, so they run even when RECIBO is empty.
                                        if (dw["CAMPO_RETOR"].ToString().Contains("EXC_CPF_")) {
                                            if (dw["CAMPO_RETOR"].ToString().Equals("|EXC_CPF_CAD|")) {
                                                esoc.ExecBco.alterBD(@"update SERVI_VINCU set RECIB_ESOCI = null 
                                                                         where CODIG_SERVI in (select CODIG_SERVI from SERVIDOR where CPF_SERVI = '" + txtSQL(txts[0]) + @"')");
                                            } else if (dw["CAMPO_RETOR"].ToString().Equals("|EXC_CPF_FOL|")) {
                                                excCPFExc = true;
                                                esoc.ExecBco.alterBD("update REMUNERA set RECIB_ESOCI = null where CPF_REMUN = '" + txtSQL(txts[0]) +
                                                              "' and COMPE_REMUN = '" + txtSQL(txts[1]) + "'");
                                            } else if (dw["CAMPO_RETOR"].ToString().Equals("|EXC_CPF_FOL_PGT|")) {
                                                esoc.ExecBco.alterBD("update REMUNERA set RECIB_ESOCI_1210 = null where CPF_REMUN = '" + txtSQL(txts[0]) +
                                                              "' and COMPE_REMUN = '" + txtSQL(txts[1]) + "'");
                                            }
                                        }
                                        if (resp != null) {
                                            // Any non-empty RECIBO is written and counted,
                                            // including an OCORRENCIA_ text other than 106.
                                            if (!resp["RECIBO"].ToString().Equals("")) {
                                                // With an IDRPM column the ESOCIAL_AVUL row is found
                                                // by submission id, also restricted to the
                                                // institution in multi-eSocial companies; otherwise
                                                // it is found by its full CHAVE_AVULS.
                                                if (Funcoes.columExist(resp, "IDRPM")) {
                                                    selESoc = @"update ESOCIAL_AVUL set RECIB_ESOCI = '" + txtSQL(resp["RECIBO"].ToString()) +
                                                                                          @"' where IDENT_ENVIO = '" + txtSQL(resp["IDRPM"].ToString()) + "'";
                                                    if (Empresa.EhMultESoc) {
                                                        selESoc += " and CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "'";
                                                    }
                                                    esoc.ExecBco.alterBD(selESoc);
                                                } else esoc.ExecBco.alterBD(@"update ESOCIAL_AVUL set RECIB_ESOCI = '" + txtSQL(resp["RECIBO"].ToString()) +
                                                                                    @"' where CHAVE_AVULS = '" + txtSQL(dw["CHAVE_AVULS"].ToString()) + "'");
                                                if (excCPFExc) {
                                                    // Finds the payroll summaries of the same CPF and
                                                    // competence whose IDENT_ENVIO equals the
                                                    // remuneration's IDENT_ENVI1, and clears that link
                                                    // with one update per CODIG_RESUM.
                                                    da = infoBD.ObjConexao.getDataSet("select RF.CODIG_RESUM from SERVI_VINCU SV " +
                                                                                      " join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU " +
                                                                                      " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                                                                      " join REMUNERA RM on S.CPF_SERVI = RM.CPF_REMUN and RF.IDENT_ENVIO = RM.IDENT_ENVI1" +
                                                                                      " where RM.CPF_REMUN = '" + txtSQL(txts[0]) +
                                                                                      "' and RM.COMPE_REMUN = '" + txtSQL(txts[1]) + "'", ref infoBD.Conn);
                                                    foreach (DataRow dow in da.Tables[0].Rows) esoc.ExecBco.alterBD("update RESUMO_FOLHA set IDENT_ENVIO = null where CODIG_RESUM = '" + dow["CODIG_RESUM"].ToString() + "'");
                                                    da.Dispose();
                                                }
                                                nrGrav++;
                                            }
                                        }
                                    }
                                }
                            }
                            myDs.Dispose();
                        } else {
                            // Only the event types listed here count their items' receipts;
                            // the employer's tables (S-1000, S-1005, S-1020) have no record of
                            // their own, so their receipt is counted here and read from the
                            // event's situation '2'. For any other type no item is counted and the
                            // event keeps its empty receipt.
                            if ("|S-1000|S-1005|S-1020|S-1010|S-1200|S-1200R|S-1202|S-1207|S-1210|S-1298|S-1299|S-2200|S-2210|S-2220|S-2230|S-2230-R|S-2231|S-2231-R|S-2240|S-2298|S-2299|S-2299-S|S-2399|S-2300|S-2400|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                // Each response row is one item of the batch. A non-empty RECIBO
                                // is written to the table of this event type; an empty one, when a
                                // protocol exists, only unlinks S-120x payroll summaries.
                                foreach (DataRow rsp in tblResp.Rows) {
                                    if (!rsp["RECIBO"].ToString().Equals("")) {
                                        if (row["TABEL_ESOCI"].ToString().Equals("S-1010")) {
                                            // For S-1010, RETIF_ESOCI '3' clears the TIPO_EVENTO
                                            // receipt. Any other value writes the receipt to both
                                            // TIPO_EVENTO and TIPO_EVENT_ESOCI, matched by
                                            // IDENT_ENVIO = IDRPM.
                                            if (esoc.fieldByName("RETIF_ESOCI").Value.ToString().Equals("3")) {                                              
                                                esoc.ExecBco.alterBD(@"update TIPO_EVENTO set RECIB_ESOCI = null
                                                                          where IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + "'");
                                            } else {
                                                esoc.ExecBco.alterBD(@"update TIPO_EVENTO set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) +
                                                                    @"' where IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + "'");
                                                esoc.ExecBco.alterBD(@"update TIPO_EVENT_ESOCI set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) +
                                                                    @"' where IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + "'");
                                            }
                                        } else if ("|S-1200|S-1200R|S-1202|S-1207|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            // S-1200, S-1200R, S-1202 and S-1207 share REMUNERA
                                            // with S-1210, and each keeps its own pair of columns:
                                            // RECIB_ESOCI keyed by IDENT_ENVI1 here, and
                                            // RECIB_ESOCI_1210 keyed by IDENT_ENVI2 in the next
                                            // branch.
                                            selESoc = @"update REMUNERA RM set RM.RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where RM.IDENT_ENVI1 = '" + txtSQL(rsp["IDRPM"].ToString()) + @"'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        } else if ("|S-1210|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            selESoc = @"update REMUNERA RM set RM.RECIB_ESOCI_1210 = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where RM.IDENT_ENVI2 = '" + txtSQL(rsp["IDRPM"].ToString()) + @"'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        } else if ("|S-1298|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            // For S-1298 and S-1299 the where clause comes from
                                            // getSQLConsAjust applied to the event's WHERE_EXTRA;
                                            // the frmGerInstPerson instance is created only to
                                            // build that text and is disposed right after.
                                            frmGerInstPerson dal = new frmGerInstPerson();
                                            selESoc = "update REABRE_FOLHA RMES set RMES.RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"' 
                                                   where " + dal.getSQLConsAjust(esoc.fieldByName("WHERE_EXTRA").Value.ToString());
                                            esoc.ExecBco.alterBD(selESoc);
                                            dal.Dispose();
                                        } else if ("|S-1299|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            frmGerInstPerson dbl = new frmGerInstPerson();
                                            selESoc = "update FECHA_FOLHA FF set FF.RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"' 
                                                   where " + dbl.getSQLConsAjust(esoc.fieldByName("WHERE_EXTRA").Value.ToString());
                                            esoc.ExecBco.alterBD(selESoc);
                                            dbl.Dispose();
                                        } else if ("|S-2210|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            selESoc = @"update CAT set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + @"'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        } else if ("|S-2220|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            selESoc = @"update MONIT_SAUDE set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + @"'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        } else if ("|S-2230|S-2230-R|S-2231|S-2231-R|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            // A trailing R selects the termination columns:
                                            // S-2230-R writes RECIB_ESOCI_TERM keyed by
                                            // IDENT_ENVI2, while S-2230 writes RECIB_ESOCI keyed
                                            // by IDENT_ENVI1.
                                            string nomeCampo = "RECIB_ESOCI", tagSrvRet = "IDENT_ENVI1";
                                            if (row["TABEL_ESOCI"].ToString().EndsWith("R")) {
                                                nomeCampo = "RECIB_ESOCI_TERM";
                                                tagSrvRet = "IDENT_ENVI2";
                                            }
                                            selESoc = @"update AFAST_MATERNIDADE set " + nomeCampo + @" = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where " + tagSrvRet + @" = '" + txtSQL(rsp["IDRPM"].ToString()) + @"'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        } else if ("|S-2240|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            selESoc = @"update CAT_AGNOCIV set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + @"'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        } else if ("|S-2298|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            selESoc = @"update REINTEGRA set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + @"'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        } else if (row["TABEL_ESOCI"].ToString().StartsWith("S-2299") || row["TABEL_ESOCI"].ToString().Equals("S-2399")) {
                                            esoc.ExecBco.alterBD(@"update RESCISAO set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                         where CODIG_VINCU = '" + txtSQL(rsp["MATRICULA"].ToString()) + @"' and DATA_RESCI = '" + 
                                                                    esoc.ExecBco.getFormDatSQL(Funcoes.StrToDate(rsp["INICI_AFAST"].ToString())) + "'");
                                        } else if (row["TABEL_ESOCI"].ToString().Equals("S-3000")) {
                                            ESocialEvtAvulso evtSusp = new ESocialEvtAvulso();
                                            evtSusp = evtSusp.getByIdentEnv(rsp["IDRPM"].ToString());
                                            if (!Funcao.chavNula(evtSusp)) {
                                                if (evtSusp.fieldByName("CAMPO_RETOR").Value.ToString().Equals("EXC_RET_AF")) {
                                                    selESoc = "update AFAST_MATERNIDADE set RECIB_ESOCI_TERM = null where IDENT_ENVI2 = '" + txtSQL(rsp["IDRPM"].ToString()) + "'";
                                                    esoc.ExecBco.alterBD(selESoc);
                                                }
                                            }
                                            evtSusp = null;
                                        }
                                        // This check is separate from the else-if chain above, so
                                        // for S-2200, S-2300 and S-2400 the bond's receipt is
                                        // written in addition to any branch already taken; with
                                        // response type 201, servants tied to this event whose
                                        // bonds still have no receipt lose their CODIG_ESOCI link.
                                        if ("|S-2200|S-2300|S-2400|".Contains("|" + row["TABEL_ESOCI"].ToString() + "|")) {
                                            esoc.ExecBco.alterBD(@"update SERVI_VINCU set RECIB_ESOCI = '" + txtSQL(rsp["RECIBO"].ToString()) + @"'
                                                     where CODIG_VINCU = '" + txtSQL(rsp["MATRICULA"].ToString()) + @"'");
                                            if (tipResp.Equals("201")) {
                                                esoc.ExecBco.alterBD(@"update SERVIDOR set CODIG_ESOCI = null
                                                          where CODIG_ESOCI = '" + row["CODIG_ESOCI"].ToString() + @"'
                                                            and CODIG_SERVI in (select SV.CODIG_SERVI from SERVI_VINCU SV where SV.RECIB_ESOCI is null)");
                                            }
                                        }
                                        // Every row with a receipt is counted, even for types with
                                        // no branch above such as S-1000, S-1005 and S-1020.
                                        nrGrav++;
                                    } else if (!protoc.Equals("")) { 
                                        // StartsWith("S-120") covers S-1200, S-1200R, S-1202 and
                                        // S-1207 but not S-1210; a protocol without a receipt
                                        // releases the payroll summary tied to that IDRPM.
                                        if (row["TABEL_ESOCI"].ToString().StartsWith("S-120")) {
                                            selESoc = "update RESUMO_FOLHA RF set RF.IDENT_ENVIO = null where RF.IDENT_ENVIO = '" + txtSQL(rsp["IDRPM"].ToString()) + "'";
                                            esoc.ExecBco.alterBD(selESoc);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (nrGrav > 0) {
                        // For example, 3 receipts written out of 12 response rows gives "OK em
                        // 03/12"; PadLeft only pads, so counts above 99 keep all their digits. The
                        // event moves to situation '2'.
                        esoc.fieldByName("RECIB_ESOCI").Value = "OK em " + nrGrav.ToString().PadLeft(2, '0') + "/" + tblResp.Rows.Count.ToString().PadLeft(2, '0');
                        esoc.fieldByName("SITUA_ESOCI").Value = "2";
                    } else if (!descrRetorn.Equals("")) {
                        esoc.fieldByName("RECIB_ESOCI").Value = descrRetorn;
                        esoc.fieldByName("SITUA_ESOCI").Value = "2";
                    }
                    if (tipResp.Equals("201")) {
                        // The one-second pause happens only after receipts were written. An event
                        // still in situation '1' moves to '3', and limpNrRecibo is then called for
                        // it.
                        if (nrGrav > 0) System.Threading.Thread.Sleep(1000);
                        if (esoc.fieldByName("SITUA_ESOCI").Value.ToString().Equals("1")) esoc.fieldByName("SITUA_ESOCI").Value = "3";
                        limpNrRecibo(esoc, false, "");
                    }
                    tblResp.Dispose();
                }
                // alterar runs for every event, so a protocol filled in above is saved even when
                // the receipt part was skipped.
                esoc.alterar();
                esoc = null;
            }
            tblESoc.Dispose();
            utils.finalParada();
        }

        /// <summary>
        /// Returns the first &lt;tag&gt;…&lt;/tag&gt; block, tags included, passed through
        /// utils.getXMLIdent, or an empty string when the opening tag is absent. Only the bare
        /// opening tag without attributes is matched, and the closing tag must follow it. For tag
        /// "eventos" the cut ends ten characters after the closing tag's index, the length of
        /// "&lt;/eventos&gt;", so the result is tagInicial.Length + 3 characters past that index.
        /// </summary>
        public static string getXmlParcial(string xml, string tagInicial) {
            string retorStr = "";
            int ini = xml.IndexOf("<" + tagInicial + ">");
            if (ini >= 0) {
                retorStr = xml.Substring(ini);
                ini = retorStr.IndexOf("</" + tagInicial + ">");
                retorStr = utils.getXMLIdent(retorStr.Remove(ini + tagInicial.Length+3), "");
            }
            return retorStr;
        }

        /// <summary>
        /// campOrig1[k] is the XML tag read inside the tag1 section and stored in column
        /// txtExibCamp1[k]; campOrig2 and txtExibCamp2 pair up the same way for the tag2 section.
        /// When the file is missing the table is returned with no columns, and a message is shown
        /// only if comMsg is true.
        /// </summary>
        private DataTable getTblEnvio(string pathXML, string tag1, string tag2, string[] campOrig1, string[] txtExibCamp1, string[] campOrig2, string[] txtExibCamp2, string chavEsoc, bool comMsg) {
            DataTable tblRetorn = new DataTable();

            // An empty pathXML is treated as missing, just like a folder without an Envio.xml.
            string pathXmlTot = @pathXML + "\\Envio.xml";
            if (!System.IO.File.Exists(pathXmlTot) || pathXML.Equals("")) {
                if (comMsg) Funcao.msgErroSimpl("Não foi encontrado o envio nesse computador!");
            } else {
                // The file is read with the system's default ANSI code page, not as UTF-8.
                System.IO.StreamReader myFile = new System.IO.StreamReader(pathXmlTot, System.Text.Encoding.Default);
                string myString = myFile.ReadToEnd();
                myFile.Close(); myFile.Dispose(); myFile = null;
                // Only the eventos block is loaded into the XmlDocument, so every evento element
                // searched below comes from inside it.
                myString = getXmlParcial(myString, "eventos");
                XmlDocument doc = new XmlDocument();
                System.IO.StringReader myStrRead = new System.IO.StringReader(myString);
                doc.Load(myStrRead);
                myStrRead.Dispose(); myStrRead = null;

                XmlNodeList elemList = doc.GetElementsByTagName("evento");

                // ID and IDRPM are always the first two columns; the caller's display columns
                // follow, and PERIO_REFER is added whenever PERIO_APURA was asked for.
                tblRetorn.Columns.Add("ID");
                tblRetorn.Columns.Add("IDRPM");
                string xmlAfast;
                foreach (string nomCol in txtExibCamp1) tblRetorn.Columns.Add(nomCol);
                if (txtExibCamp2 != null) {
                    foreach (string nomCol in txtExibCamp2) tblRetorn.Columns.Add(nomCol);
                }
                if (Funcoes.columExist(tblRetorn, "PERIO_APURA")) tblRetorn.Columns.Add("PERIO_REFER");
                xmlAfast = getXmlParcial(myString, "afastamento");
                bool convIncFim = false;
                // convIncFim marks that the caller asked for INICI_AFAST or FINAL_AFAST itself, so
                // those columns are converted from their numeric form. Otherwise INICI_AFAST is
                // added only if the file has an afastamento or cessao block, and it is filled
                // below from dtIniAfast or dtIniCessao.
                if (Funcoes.columExist(tblRetorn, "INICI_AFAST") || Funcoes.columExist(tblRetorn, "FINAL_AFAST")) convIncFim = true;
                else {
                    if (!xmlAfast.Equals("")) tblRetorn.Columns.Add("INICI_AFAST");
                    else {
                        xmlAfast = getXmlParcial(myString, "cessao");
                        if (!xmlAfast.Equals("")) tblRetorn.Columns.Add("INICI_AFAST");
                    }
                }

                for (int i = 0; i < elemList.Count; i++) {
                    DataRow rowIni = tblRetorn.NewRow();
                    // The evento's Id attribute is required, and IDRPM is derived from it together
                    // with chavEsoc through getIdRPMEsoc.
                    rowIni["ID"] = elemList[i].Attributes["Id"].InnerText;
                    rowIni["IDRPM"] = ESocial.getIdRPMEsoc(chavEsoc, rowIni["ID"].ToString());
                    // myString is reused: from here on it holds only this event's tag1 block.
                    myString = getXmlParcial(elemList[i].InnerXml, tag1);
                    for (int k = 0; k < campOrig1.Length; k++) rowIni[txtExibCamp1[k]] = Funcoes.getVlrTag(campOrig1[k], myString);
                    if (Funcoes.columExist(rowIni, "PERIO_REFER")) { 
                        if (myString.Contains("perRef")) rowIni["PERIO_REFER"] = Funcoes.getVlrTag("perRef", myString);
                    }
                    // With an empty tag2 the second field set is read from the tag1 block still
                    // held in myString.
                    if (!tag2.Equals("")) myString = getXmlParcial(elemList[i].InnerXml, tag2);
                    if (campOrig2 != null) {
                        for (int k = 0; k < campOrig2.Length; k++) {
                            // Dates are rebuilt by keeping the digits with soNumero, parsing them
                            // with default 0, converting them with getDatByNumer and formatting
                            // the result as dd/MM/yyyy.
                            if (txtExibCamp2[k].Equals("INICI_AFAST") & convIncFim) rowIni[txtExibCamp2[k]] = Funcoes.getDatByNumer(Funcoes.StrToIntDef(Funcao.soNumero(Funcoes.getVlrTag(campOrig2[k], myString)), 0)).ToString("dd/MM/yyyy");
                            else if (txtExibCamp2[k].Equals("FINAL_AFAST") & convIncFim) rowIni[txtExibCamp2[k]] = Funcoes.getDatByNumer(Funcoes.StrToIntDef(Funcao.soNumero(Funcoes.getVlrTag(campOrig2[k], myString)), 0)).ToString("dd/MM/yyyy");
                            else rowIni[txtExibCamp2[k]] = Funcoes.getVlrTag(campOrig2[k], myString);
                        }
                    }
                    // Without convIncFim the start date comes from the afastamento block
                    // (dtIniAfast), or failing that from the cessao block (dtIniCessao), searched
                    // in the current myString.
                    if (Funcoes.columExist(rowIni, "INICI_AFAST") && !convIncFim) {
                        xmlAfast = getXmlParcial(myString, "afastamento");
                        if (!xmlAfast.Equals("")) rowIni["INICI_AFAST"] = Funcoes.getDatByNumer(Funcoes.StrToIntDef(Funcao.soNumero(Funcoes.getVlrTag("dtIniAfast", myString)), 0)).ToString("dd/MM/yyyy");
                        else {
                            xmlAfast = getXmlParcial(myString, "cessao");
                            if (!xmlAfast.Equals("")) rowIni["INICI_AFAST"] = Funcoes.getDatByNumer(Funcoes.StrToIntDef(Funcao.soNumero(Funcoes.getVlrTag("dtIniCessao", myString)), 0)).ToString("dd/MM/yyyy");
                        }
                    }
                    // A missing registration is filled from the servant with this CPF. For
                    // beneficiario events the lookup is first limited to inactive-benefit records,
                    // falling back to a plain CPF lookup when that yields a null key; the name is
                    // filled at the same time when that column exists.
                    if (Funcoes.columExist(rowIni, "MATRICULA")) 
                        if (rowIni["MATRICULA"].ToString().Equals(""))
                            if (Funcoes.columExist(rowIni, "CPF")) {
                                Servidor serv2 = new Servidor();
                                if (tag1.Equals("beneficiario")) serv2 = serv2.getServByWher("CPF_SERVI = '" + txtSQL(rowIni["CPF"].ToString()) + "' and SVEX.TPBEN_INATI is not null");
                                if (Funcao.chavNula(serv2)) {
                                    serv2 = new Servidor();
                                    object cpf = rowIni["CPF"].ToString();
                                    serv2 = serv2.getServidor(cpf);
                                }
                                if (serv2 != null) { 
                                    rowIni["MATRICULA"] = serv2.Matricula.Value.ToString();
                                    if (Funcoes.columExist(rowIni, "NOME")) rowIni["NOME"] = serv2.Nome.Value.ToString();
                                }
                                serv2 = null;                        
                            }
                    // A name still empty after the registration step is filled by a plain CPF
                    // lookup.
                    if (Funcoes.columExist(rowIni, "NOME")) 
                        if (rowIni["NOME"].ToString().Equals(""))
                            if (Funcoes.columExist(rowIni, "CPF")) {
                                Servidor serv2 = new Servidor();
                                object cpf = rowIni["CPF"].ToString();
                                serv2 = serv2.getServidor(cpf);
                                if (serv2 != null) rowIni["NOME"] = serv2.Nome.Value.ToString();
                                serv2 = null;
                            }
                    tblRetorn.Rows.Add(rowIni);
                }
            }
            return tblRetorn;
        }

        /// <summary>
        /// Depth-first, pre-order search comparing XmlNode.Name, which is the qualified name with
        /// any prefix. It returns the first match, the node itself included, or null when no node
        /// in the subtree matches.
        /// </summary>
        private System.Xml.XmlNode BuscaXml(System.Xml.XmlNode node, string NodeName) {
            if (node.Name == NodeName) {
                return node;
            } else {
                if (node.ChildNodes.Count == 0) {
                    return null;
                } else {
                    foreach (System.Xml.XmlNode nd in node.ChildNodes) {
                        System.Xml.XmlNode resultado = this.BuscaXml(nd, NodeName);
                        if (resultado == null) {
                            continue;
                        }
                        return resultado;
                    }
                    return null;
                }
            }
        }

    }
}
