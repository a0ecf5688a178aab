/*
 * Migration and maintenance routines for the payroll form: each button handler reads rows from the
 * old database (objConexaoAntigo/ConnAntigo) or the current one (infoBD), then either rewrites an
 * XML data file or writes records through the SYRELINClassBD classes. The XML handlers share one
 * pattern: load the file to get its table layout, empty the table, copy source columns into it by
 * matching column name, and write the file back only when at least one row was produced. Long
 * loops are wrapped in utils.inicParada/finalParada, and utils.cancParada is checked on every row
 * so the user can stop early. getPerda is the shared salary-loss calculation that
 * BtnADDDifRemClick calls per vincu.
 */
namespace Folha.forms {
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Componentes.SYRELIN.Bases;
    using comum;
    using global::Folha.classes;
    using System.IO;

    public partial class frmMigraDelphi : frmPadrao {

        /// <summary>
        /// Rebuilds the "atestado" XML file from the old ATESTADO table, joined to SERVIDOR so each
        /// row also carries the matricula.
        /// </summary>
        private void BtnAtestadoClick(System.Object sender, System.EventArgs e) {
            utils.inicParada("AGUARDE, migrando os Atestados...");
            DataSet dsAtes = objConexaoAntigo.getDataSet("select A.*, S.MATRI_SERVI from ATESTADO A " + "join SERVIDOR S on A.CODIG_SERVI = S.CODIG_SERVI", ref ConnAntigo);
            DataRow dr;
            DataSet dsXML = new DataSet();
            String xmlAtestado = xmlByName("atestado");
            // Reading the existing file supplies the table and its columns; the rows it loads are
            // removed next, so only the layout is kept.
            dsXML.ReadXml(xmlAtestado);
            // The loop ends only because Delete takes each row out of the collection, which
            // DataRow.Delete does for rows still in Added state; a row in another state would stay
            // at index 0.
            while (dsXML.Tables[0].Rows.Count > 0)
                dsXML.Tables[0].Rows[0].Delete();
            foreach (DataRow dt in dsAtes.Tables[0].Rows) {
                // On cancel the loop stops, but the rows copied so far are still written to the
                // file below.
                if (utils.cancParada(dsAtes.Tables[0].Rows.Count, true))
                    break;
                dr = dsXML.Tables[0].NewRow();
                // Copies by column name, as text; a source column with no matching XML column
                // makes the indexer throw, and the empty catch skips that column.
                for (int i = 0; i < dsAtes.Tables[0].Columns.Count; i++) {
                    try {
                        dr[dsAtes.Tables[0].Columns[i].ToString()] = dt[i].ToString();
                    }
                    catch { }
                }
                // Set after the generic copy so the matricula from SERVIDOR overrides any
                // CODIG_VINCU value copied from the source row.
                dr["CODIG_VINCU"] = dt["MATRI_SERVI"].ToString();
                dsXML.Tables[0].Rows.Add(dr);
            }
            // With no source rows the file is left as it was on disk, since the deletions above
            // only happened in memory.
            if (dsXML.Tables[0].Rows.Count > 0)
                dsXML.WriteXml(xmlAtestado);
            dsXML = null;
            GC.Collect();
            utils.finalParada();
        }

        /// <summary>
        /// For each old FERIAS row with a positive received value, finds the matching payroll and
        /// its summary for that vincu, then links the stored Ferias record to that summary.
        /// </summary>
        private void BtnResFolFerClick(System.Object sender, System.EventArgs e) {
            utils.inicParada("AGUARDE, atualizando as Ferias...");
            DataSet ds = objConexaoAntigo.getDataSet("select F.*, S.MATRI_SERVI from FERIAS F join SERVIDOR S on F.CODIG_SERVI = S.CODIG_SERVI", ref ConnAntigo);
            double vlr = 0;
            Folha folha = new Folha();
            ResumoFolha resumo = new ResumoFolha();
            Ferias f = new Ferias();
            // UsuarLog is set to 0 for the duration of the loop and the saved value is put back
            // after it.
            int usuarLog = infoBD.ObjConexao.UsuarLog;
            infoBD.ObjConexao.UsuarLog = 0;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                    break;
                vlr = 0;
                // A value that does not parse leaves vlr at 0, so that row is skipped like a zero
                // value.
                double.TryParse(dr["VALOR_RECEB"].ToString(), out vlr);
                if (vlr > 0) {
                    // The payroll is looked up by the month and year of GOZO_INICI, formatted
                    // MMyyyy, with the fixed arguments '4' and '1'.
                    folha = new Folha().getFolha(Funcoes.StrToDate(dr["GOZO_INICI"].ToString()).ToString("MMyyyy"), '4', '1');
                    if (folha != null) {
                        resumo = resumo.getResumo(Funcoes.StrToInt(folha.Chave.Value.ToString()), dr["MATRI_SERVI"].ToString());
                        // getResumo signals "not found" by an empty Matricula, not by null.
                        if (!resumo.Matricula.Value.ToString().Equals("")) {
                            f = new Ferias();
                            f.CodVincu.Value = dr["MATRI_SERVI"].ToString();
                            f.AquiInic.Value = dr["AQUIS_INICI"].ToString();
                            // Ferias is keyed by vincu and AQUIS_INICI; setVlrObjChave returns
                            // false when no stored record matches, and then the user is told and
                            // nothing is saved.
                            if (f.setVlrObjChave()) {
                                f.ChavResum.Value = resumo.Chave.Value;
                                f.alterar();
                            }
                            else
                                MessageBox.Show("Não encontrei ferias para " + dr["MATRI_SERVI"].ToString());
                        }
                        else
                            MessageBox.Show("Resumo não encontrado!!!");
                    }
                    else
                        MessageBox.Show("Folha nula!!!");
                }
            }
            f = null;
            folha = null;
            resumo = null;
            GC.Collect();
            infoBD.ObjConexao.UsuarLog = usuarLog;
            utils.finalParada();
        }

        /// <summary>
        /// Returns the loss amount for one vincu: the cargo's PERDA percentage applied to a sum of
        /// payroll events, scaled by 24/30 and rounded to two decimals. Example: PERDA 10 and a sum
        /// of 3000 give 300, then 300 / 30 * 24 = 240.00. It returns 0 when the cargo has no
        /// positive PERDA or both sums are empty or zero.
        /// </summary>
        public static double getPerda(ServiVincul servVinc, String forcSQL) {
            double perda = 0;
            double vlr = 0;
            // The cargo code comes from servVinc.Funcao, so the caller must have loaded the
            // ServiVincul first; quotes are doubled to keep the literal valid.
            String sql = "select PERDA from CARGO where CODIG_CARGO = '" + servVinc.Funcao.Value.ToString().Replace("'", "''") + "'";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // A missing cargo row or a null or blank PERDA leaves vlr at 0, and then no event sum
            // is queried at all.
            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                    double.TryParse(ds.Tables[0].Rows[0][0].ToString(), out vlr);
            // An empty forcSQL selects the built-in sum; otherwise forcSQL must end inside a where
            // clause over alias RF, because " and RF.CODIG_VINCU = ..." is appended to it.
            if (forcSQL == "")
                sql = "select sum(IT.VALOR_EVENT) " +
                    "from ITENS_RESUMO IT " +
                    "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                    "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "where F.MES_FOLHA = '042008' and IT.TIPO_EVENT = 'V' and TP.EVVIN_TIPEV in (1, 4, 23, 18) and RF.CODIG_VINCU = '" + servVinc.CodVincul.Value.ToString().Replace("'", "''") + "'";
            else
                sql = forcSQL + " and RF.CODIG_VINCU = '" + servVinc.CodVincul.Value.ToString().Replace("'", "''") + "'";
            if (vlr > 0) {
                ds.Dispose();
                ds = null;
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (ds.Tables[0].Rows.Count > 0)
                    if (!ds.Tables[0].Rows[0][0].ToString().Equals("")) {
                        double.TryParse(ds.Tables[0].Rows[0][0].ToString(), out perda);
                        // vlr is a percentage, so the sum is multiplied by it and divided by 100.
                        perda = (perda * vlr) / 100;
                    }
                // When the first sum gives nothing, a second query over a different payroll month
                // and type is tried; it sums every 'V' event without the EVVIN_TIPEV filter.
                if (perda == 0) {
                    ds.Dispose();
                    ds = null;
                    sql = "select sum(IT.VALOR_EVENT) " +
                        "from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                        "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                        "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                        "where F.MES_FOLHA = '052007' and F.TIPO_FOLHA = '4' and IT.TIPO_EVENT = 'V' and " +
                        "RF.CODIG_VINCU = '" + servVinc.CodVincul.Value.ToString().Replace("'", "''") + "'";
                    ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    if (ds.Tables[0].Rows.Count > 0)
                        if (!ds.Tables[0].Rows[0][0].ToString().Equals("")) {
                            double.TryParse(ds.Tables[0].Rows[0][0].ToString(), out perda);
                            perda = (perda * vlr) / 100;
                        }
                    ds.Dispose();
                    ds = null;
                }
            }
            // The 24/30 factor is applied only to a positive amount; a zero result is returned
            // unchanged.
            if (perda > 0)
                perda = ((perda / 30) * 24);
            // Math.Round with no mode rounds halves to even, so 12.345 becomes 12.34 rather than
            // 12.35.
            return Math.Round(perda * 100) / 100;
        }

        /// <summary>
        /// Writes event 326 into the summaries of payroll 143 for every vincu that also has a
        /// summary in payroll 128, using getPerda with its default query as the amount.
        /// </summary>
        private void BtnADDDifRemClick(object sender, System.EventArgs e) {
            String sqlPerda = "";
            String sql = "";
            // The join with ITENS_RESUMO returns one row per item, so a vincu appears once per
            // item line and is processed that many times.
            sql = "select RF.*, F.*, SV.FUNCA_SERVI from " +
            "ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
            "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
            "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
            "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where " +
            "RF.codig_vincu in " +
            "(select RF2.codig_vincu from resumo_folha RF2 " +
            "where RF2.codig_folha = 128) and RF.codig_folha = 143";
            utils.inicParada("AGUARDE, atualizando a Diferença de Remuneração...");
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable dt = new DataTable();
            // Declared as SYRELINClassBD so they can be passed by ref to Funcao.setValueClassBD,
            // and cast back to Folha and ResumoFolha when used.
            SYRELINClassBD m = new Folha();
            SYRELINClassBD rf = new ResumoFolha();
            // A single ItemFolha is reused for every row; each field used below is set again
            // before it is saved.
            ItemFolha item = new ItemFolha();
            ServiVincul sv = new ServiVincul();
            double vlrPerda = 0;
            bool vazio = false;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                    break;
                sv = new ServiVincul();
                sv.CodVincul.Value = dr["CODIG_VINCU"].ToString();
                sv.setVlrObjChave();
                vlrPerda = getPerda(sv, sqlPerda);
                if (vlrPerda > 0) {
                    //Resgata os dados da folha orginal
                    Funcao.setValueClassBD(ref rf, dr);
                    m = new Folha(sv, (ResumoFolha)rf);
                    Funcao.setValueClassBD(ref m, dr);
                    //Insere a Diferença de Remuneração
                    item.CodEvent.Value = 326;
                    item.ChavResumo.Value = ((ResumoFolha)rf).Chave.Value;
                    // The item is keyed by event and summary key; when no stored item matches, the
                    // key fields are set again and the item is marked as new, so the save below
                    // inserts instead of updating.
                    if (!item.setVlrObjChave()) {
                        item.CodEvent.Value = 326;
                        item.ChavResumo.Value = ((ResumoFolha)rf).Chave.Value;
                        vazio = true;
                    }
                    else
                        vazio = false;
                    item.Tipo.Value = "V";
                    item.Compet = ((Folha)m).Compet.Value.ToString();
                    item.Vincul = sv;
                    item.Qtde.Value = 0;
                    item.Valor.Value = vlrPerda;
                    // The item gets the summary's current items table before it is saved.
                    dt = ((Folha)m).getTblITem(Funcoes.StrToInt(((ResumoFolha)rf).Chave.Value.ToString()), "");
                    item.TblComEvt = dt;
                    if (vazio)
                        item.inserir();
                    else
                        item.alterar();
                    // Atualiza runs after both the insert and the update path.
                    item.Atualiza(true, true);
                }
            }
            m = null;
            rf = null;
            item = null;
            ds = null;
            utils.finalParada();
        }

        /// <summary>
        /// Creates empty XML files through infoBD.monXMLVazio.
        /// </summary>
        private void BtnGerTdXMLClick(Object sender, EventArgs e) {
            infoBD.monXMLVazio(true);
        }

        /// <summary>
        /// Dumps every table known to infoBD.getAllClassBD into its XML file, using the same
        /// empty-and-copy pattern as the atestado migration.
        /// </summary>
        private void BtnGravTdXMLClick(Object sender, EventArgs e) {
            SYRELINClassBD[] rpms = infoBD.getAllClassBD();
            String xmlArq = ""; String sql = "";
            DataSet ds;
            bool cancel = false;
            DataSet dsXML;
            DataRow dr;
            foreach (SYRELINClassBD rpm in rpms) {
                if (cancel)
                    break;
                // The XML name is the text after the first dot of the object's ToString(), so
                // "A.B" gives "B"; an empty result from xmlByName skips that class.
                xmlArq = xmlByName(((Object)rpm).ToString().Substring(((Object)rpm).ToString().IndexOf(".") + 1));
                if (!xmlArq.Trim().Equals("")) {
                    utils.inicParada("Gerando XML(" + rpm.Campos[0].NomTable + ")...");
                    // The table name is taken from the first field's NomTable.
                    sql = "select * from " + rpm.Campos[0].NomTable;
                    ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    dsXML = new DataSet();
                    dsXML.ReadXml(xmlArq);
                    while (dsXML.Tables[0].Rows.Count > 0)
                        dsXML.Tables[0].Rows[0].Delete();
                    foreach (DataRow dt in ds.Tables[0].Rows) {
                        dr = dsXML.Tables[0].NewRow();
                        // A cancel sets the flag that also stops the outer loop; the rows gathered
                        // so far for the current table are still written below.
                        if (utils.cancParada(ds.Tables[0].Rows.Count, true)) {
                            cancel = true;
                            break;
                        }
                        for (int i = 0; i < ds.Tables[0].Columns.Count; i++) {
                            try {
                                dr[ds.Tables[0].Columns[i].ToString()] = dt[i].ToString();
                            }
                            catch { }
                        }
                        dsXML.Tables[0].Rows.Add(dr);
                    }
                    if (dsXML.Tables[0].Rows.Count > 0)
                        dsXML.WriteXml(xmlArq);
                    dsXML = null;
                    ds = null;
                    GC.Collect();
                    utils.finalParada();
                }
            }
            rpms = null;
        }

        /// <summary>
        /// Lists vincus whose recomputed calcINSS amount differs from the amount already discounted
        /// on payroll type '1' of one fixed month, and shows the result as an HTML table.
        /// </summary>
        private void BtnAuxClick(Object sender, EventArgs e) {
            String sql = "";
            sql = "select SV.CODIG_VINCU, S.NOMES_SERVI from itens_resumo IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "where F.mes_folha = '072007' and F.tipo_folha = '1' " +
                "group by SV.CODIG_VINCU, S.NOMES_SERVI order by S.NOMES_SERVI";
            // The first query gives one row per vincu, ordered by name; the second loads every
            // item of that payroll, and the inner loop filters it in memory per vincu.
            DataSet dsMatr = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            sql = "select SV.CODIG_VINCU, IT.*, TP.* from itens_resumo IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "where F.mes_folha = '072007' and F.tipo_folha = '1' order by RF.codig_vincu";
            DataSet dsItem = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable dt = new DataTable();
            dt.Columns.Add("MATRICULA");
            dt.Columns.Add("NOME");
            dt.Columns.Add("DESCONTADO");
            dt.Columns.Add("DEVIDO");
            utils.inicParada("Aguarde!!!");
            DataRow dr;
            double vlrBase = 0, vlrDevido = 0;
            double vlrJaDesc = 0;
            DataRow[] drs;
            Evento ev;
            ItemFolha it;
            ServiVincul sv;
            foreach (DataRow dtM in dsMatr.Tables[0].Rows) {
                if (utils.cancParada(dsMatr.Tables[0].Rows.Count, true))
                    break;
                drs = dsItem.Tables[0].Select("CODIG_VINCU = '" + dtM["CODIG_VINCU"].ToString().Replace("'", "''") + "'");
                vlrBase = 0;
                vlrJaDesc = 0;
                foreach (DataRow dtI in drs) {
                    // The base is the sum of 'V' items whose event has APLIC_PREVI = 1.
                    if (dtI["APLIC_PREVI"].ToString().Equals("1") && dtI["TIPO_EVENT"].ToString().Equals("V"))
                        vlrBase += Funcoes.StrToCurr(dtI["VALOR_EVENT"].ToString());
                    // This is an assignment, not a sum, so when several items have EVVIN_TIPEV 8
                    // the last one read is the value compared.
                    if (dtI["EVVIN_TIPEV"].ToString().Equals("8"))
                        vlrJaDesc = Funcoes.StrToCurr(dtI["VALOR_EVENT"].ToString());
                }
                // Vincus with no qualifying base are not recalculated and never appear in the
                // report.
                if (vlrBase > 0) {
                    sv = new ServiVincul();
                    sv.CodVincul.Value = dtM["CODIG_VINCU"].ToString();
                    it = new ItemFolha();
                    it.Vincul = sv;
                    // The Evento only needs the competence and an item that carries the vincu to
                    // run calcINSS.
                    ev = new Evento("072007", 0, it, null);
                    vlrDevido = ev.calcINSS(vlrBase);
                    // Exact double comparison, so any difference, however small, adds the vincu to
                    // the report.
                    if (vlrDevido != vlrJaDesc) {
                        dr = dt.NewRow();
                        dr["MATRICULA"] = dtM["CODIG_VINCU"].ToString();
                        dr["NOME"] = dtM["NOMES_SERVI"].ToString();
                        dr["DESCONTADO"] = vlrJaDesc.ToString();
                        dr["DEVIDO"] = vlrDevido.ToString();
                        dt.Rows.Add(dr);
                    }
                }
            }
            dsMatr = null;
            // The table is written to Consulta.html in the application folder, and whatever
            // getHTMLTbl returns is shown in the message box.
            MessageBox.Show(utils.getHTMLTbl(dt, Application.StartupPath + @"\Consulta.html"));
            utils.finalParada();
        }

        /// <summary>
        /// Turns each ALTER TABLE ... ADD CONSTRAINT ... FOREIGN KEY text in listVoid into C#
        /// source lines that fill a ForeignK array, and puts that source in edtVoid. Example:
        /// "ALTER TABLE A ADD CONSTRAINT FK1 FOREIGN KEY (X) REFERENCES B (Y) ON DELETE CASCADE"
        /// gives Nome FK1, TblOrig A, CpoOrig X, TblRef B, CpoRef Y and that OnDelete.
        /// </summary>
        private void BtnMonVoidClick(object sender, EventArgs e) {
            edtVoid.Text = "";
            string nomConstr, stgTest;
            int inii, stgInt;
            StringWriter strWr = new StringWriter();
            strWr.WriteLine("ForeignK[] result = new ForeignK[" + listVoid.Items.Count.ToString() + "];");
            for (int i = 0; i < listVoid.Items.Count; i++) {
                nomConstr = listVoid.Items[i].ToString();
                strWr.WriteLine("result[" + i.ToString() + "] = new ForeignK();");
                // The offsets add each keyword's length plus one separating space (15 for "ADD
                // CONSTRAINT "), and the lengths subtract one for the space before the next
                // keyword, so the text must use single spaces exactly as matched.
                inii = nomConstr.IndexOf("ADD CONSTRAINT") + 15;
                stgInt = nomConstr.IndexOf("FOREIGN KEY") - inii - 1;
                strWr.WriteLine("result[" + i.ToString() + "].Nome = \"" + nomConstr.Substring(inii, stgInt) + "\";");
                inii = nomConstr.IndexOf("ALTER TABLE") + 12;
                stgInt = nomConstr.IndexOf("ADD CONSTRAINT") - inii - 1;
                strWr.WriteLine("result[" + i.ToString() + "].TblOrig = \"" + nomConstr.Substring(inii, stgInt) + "\";");
                inii = nomConstr.IndexOf("FOREIGN KEY (") + 13;
                // Everything between the parentheses becomes one array element, so a key with
                // several columns stays a single comma-separated string.
                stgInt = nomConstr.IndexOf(") REFERENCES") - inii;
                strWr.WriteLine("result[" + i.ToString() + "].CpoOrig = new string[]{\"" + nomConstr.Substring(inii, stgInt) + "\"};");
                // Cuts the text at REFERENCES so the parenthesis searches below find the
                // referenced column list, not the foreign key's own.
                nomConstr = nomConstr.Substring(nomConstr.IndexOf("REFERENCES"));
                inii = nomConstr.IndexOf("REFERENCES") + 11;
                stgInt = nomConstr.IndexOf("(") - inii - 1;
                stgTest = nomConstr.Substring(inii, stgInt);
                strWr.WriteLine("result[" + i.ToString() + "].TblRef = \"" + stgTest + "\";");
                inii = nomConstr.IndexOf(stgTest + " (") + stgTest.Length + 2;
                stgInt = nomConstr.IndexOf(")") - inii;
                strWr.WriteLine("result[" + i.ToString() + "].CpoRef = new string[]{\"" + nomConstr.Substring(inii, stgInt) + "\"};");
                // Each clause is tested on its own, so text with both ON DELETE forms emits two
                // OnDelete lines and the later one wins when the generated code runs.
                if (nomConstr.IndexOf("ON DELETE SET NULL") >= 0)
                    strWr.WriteLine("result[" + i.ToString() + "].OnDelete = \"ON DELETE SET NULL\";");
                if (nomConstr.IndexOf("ON DELETE CASCADE") >= 0)
                    strWr.WriteLine("result[" + i.ToString() + "].OnDelete = \"ON DELETE CASCADE\";");
                if (nomConstr.IndexOf("ON UPDATE CASCADE") >= 0)
                    strWr.WriteLine("result[" + i.ToString() + "].OnUpdate = \"ON UPDATE CASCADE\";");
            }
            strWr.WriteLine("return result;");
            edtVoid.Text = strWr.ToString();
        }

        /// <summary>
        /// Rebuilds the "portaria" XML file from the old PORTARIA table and resolves each row's
        /// vincu from the CPF in DOCUM_FAVOR.
        /// </summary>
        private void BtnPortariaClick(Object sender, EventArgs e) {
            utils.inicParada("AGUARDE, migrando os Portarias...");
            DataSet dsAtes = objConexaoAntigo.getDataSet("select P.* from PORTARIA P", ref ConnAntigo);
            DataRow dr;
            DataSet dsXML = new DataSet();
            String xmlAtestado = xmlByName("portaria");
            dsXML.ReadXml(xmlAtestado);
            while (dsXML.Tables[0].Rows.Count > 0)
                dsXML.Tables[0].Rows[0].Delete();
            Servidor s;
            foreach (DataRow dt in dsAtes.Tables[0].Rows) {
                if (utils.cancParada(dsAtes.Tables[0].Rows.Count, true))
                    break;
                dr = dsXML.Tables[0].NewRow();
                for (int i = 0; i < dsAtes.Tables[0].Columns.Count; i++) {
                    try {
                        dr[dsAtes.Tables[0].Columns[i].ToString()] = dt[i].ToString();
                    }
                    catch { }
                }
                s = new Servidor();
                s.Cpf.Value = dt["DOCUM_FAVOR"].ToString();
                // When no Servidor has that CPF the user is warned and CODIG_VINCU keeps whatever
                // the column copy put there, if anything.
                if (!s.setVlrObjChave())
                    MessageBox.Show("CPF da Portaria não encontrada!!!");
                else
                    dr["CODIG_VINCU"] = s.Matricula.Value.ToString();
                // The value "FAVORE" is stored as an empty vincu.
                if (dr["CODIG_VINCU"].ToString().Equals("FAVORE"))
                    dr["CODIG_VINCU"] = "";
                dsXML.Tables[0].Rows.Add(dr);
            }
            if (dsXML.Tables[0].Rows.Count > 0)
                dsXML.WriteXml(xmlAtestado);
            dsXML = null;
            GC.Collect();
            utils.finalParada();
        }

        /// <summary>
        /// Inserts one Sequencial per PORTARIA exercise, named "PORTARIA" followed by the exercise
        /// (exercise "10" gives "PORTARIA10") and holding that exercise's highest code.
        /// </summary>
        private void BtnAjuSeqPortClick(object sender, System.EventArgs e) {
            DataSet ds = objConexaoAntigo.getDataSet("select P.exerc_porta, max(P.CODIG_PORTA) as MAXIMO " +
                "from PORTARIA P group by P.exerc_porta", ref ConnAntigo);
            Sequencial seq;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                seq = new Sequencial();
                seq.Tabela.Value = "PORTARIA" + dr[0].ToString();
                seq.UltSequen.Value = dr[1].ToString();
                // Always inserts; no existing Sequencial is looked up first.
                seq.inserir();
            }
            seq = null;
            ds = null;
            MessageBox.Show("Sequenciais atualizados com sucesso!!!");
        }

        /// <summary>
        /// Refreshes the fixed events of every vincu whose SITUA_SERVI is not '2' for the current
        /// month.
        /// </summary>
        private void BtnAtEvFixoClick(object sender, EventArgs e) {
            // Read once, so every vincu uses the same MM/yyyy competence even if the run crosses
            // into a new month.
            DateTime d = DateTime.Now;
            String sql = "select CODIG_VINCU from SERVI_VINCU where SITUA_SERVI <> '2'";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            utils.inicParada("AGUARDE, atualizando Eventos Fixos");
            EventFixo ef;
            ServiVincul v;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                    break;
                v = new ServiVincul();
                v.CodVincul.Value = dr["CODIG_VINCU"].ToString();
                v.setVlrObjChave();
                ef = new EventFixo(v, d.Date.ToString("MM/yyyy"));
                // Recomputes the fixed events before Atualiza saves them.
                ef.AddRemFixos(false, false, false);
                ef.Atualiza(true, true);
                ef = null;
                v = null;
            }
            ds = null;
            utils.finalParada();
        }

        /// <summary>
        /// Inserts new salary values for every cargo and every level whose cargo has a positive
        /// PERDA, raising the value by that percentage; for example 1000 with PERDA 8 becomes 1080.
        /// </summary>
        private void btnAppReaj_Click(object sender, System.EventArgs e) {
            String sql = "select CODIG_CARGO, VALOR_CARGO, PERDA from CARGO";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            CargoSalario cs;
            // decimal keeps the percentage step free of binary rounding; a value that does not
            // parse stays 0.
            decimal perda, vlr;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                perda = 0;
                vlr = 0;
                decimal.TryParse(dr["PERDA"].ToString(), out perda);
                decimal.TryParse(dr["VALOR_CARGO"].ToString(), out vlr);
                // Cargos with zero, missing or unparsable PERDA get no new entry.
                if (perda > 0) {
                    vlr = vlr + ((vlr * perda) / 100);
                    cs = new CargoSalario();
                    cs.ChavCarg.Value = dr["CODIG_CARGO"].ToString();
                    cs.Inicio.Value = "07/04/2008";
                    cs.Valor.Value = vlr.ToString();
                    // Always inserts a new CargoSalario with the fixed start date; an existing
                    // entry is not updated.
                    cs.inserir();
                    cs = null;
                }
            }
            // Levels use the PERDA of their own cargo through the join, not a value of their own.
            sql = "select N.CODIG_NIVEL, N.VALOR_NIVEL, C.PERDA from NIVEL N join CARGO C on N.CARGO_NIVEL = C.CODIG_CARGO";
            ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            NivelSalario ns;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                perda = 0;
                vlr = 0;
                decimal.TryParse(dr["PERDA"].ToString(), out perda);
                decimal.TryParse(dr["VALOR_NIVEL"].ToString(), out vlr);
                if (perda > 0) {
                    vlr = vlr + ((vlr * perda) / 100);
                    ns = new NivelSalario();
                    ns.ChavNivel.Value = dr["CODIG_NIVEL"].ToString();
                    ns.Inicio.Value = "07/04/2008";
                    ns.Valor.Value = vlr.ToString();
                    ns.inserir();
                    ns = null;
                }
            }
            MessageBox.Show("Finalmente!!!");
        }

        /// <summary>
        /// Writes a fixed-width text file with vincu, CPF, name and loss amount for active vincus
        /// of setor '2', followed by a total line.
        /// </summary>
        private void btnDifRemun2_Click(object sender, System.EventArgs e) {
            SaveFileDialog SaveFile = new SaveFileDialog();
            SaveFile.FileName = "Diferenca.txt";
            DateTime d1 = Funcoes.StrToDate("01/11/2008"), d2 = Funcoes.StrToDate("30/11/2008");
            if (SaveFile.ShowDialog() == DialogResult.OK) {
                utils.inicParada("Atualizando a Diferença de Remuneração...");
                StreamWriter arq = new StreamWriter(SaveFile.FileName, false);
                string sql = "select SV.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI from SERVI_VINCU SV " +
                        "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                        "where SV.SITUA_SERVI = '1'";
                string sSetor2 = " and SV.CODIG_SETOR = '2'";
                // The setor filter is appended to the base query before the ordering clause.
                sql = sql + sSetor2 + " order by S.NOMES_SERVI";
                double totVlrPerd = 0;
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                PerdaSalar ps = new PerdaSalar();
                ServiVincul sv;
                double vlrPerd = 0;
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                        break;
                    sv = new ServiVincul();
                    sv.CodVincul.Value = dr["CODIG_VINCU"].ToString();
                    sv.setVlrObjChave();
                    // No events table is passed, so PerdaSalar works from the date range alone.
                    vlrPerd = ps.getPerda(sv, d1, d2, (DataTable)null);
                    // Only positive losses are written and added to the total.
                    if (vlrPerd > 0) {
                        // Columns are padded to widths 15, 15 and 50, then the amount in 13
                        // characters; "n" formats with group separators and two decimals in the
                        // current culture.
                        arq.WriteLine(utils.fmtTextArq('A', dr["CODIG_VINCU"].ToString(), 15) +
                            utils.fmtTextArq('A', dr["CPF_SERVI"].ToString(), 15) +
                            utils.fmtTextArq('A', dr["NOMES_SERVI"].ToString(), 50) +
                            Funcao.inserCarac(Tipos.Align.left, vlrPerd.ToString("n"), 13, Convert.ToChar(" ")));
                        totVlrPerd += vlrPerd;
                    }
                }
                sv = null;
                ps = null;
                // The total line is written even after a cancel, so it matches only the lines
                // written before the stop.
                arq.WriteLine("TOTAL DO ARQUIVO: " + totVlrPerd.ToString("n"));
                arq.Close();
                arq.Dispose();
                arq = null;
                utils.finalParada();
            }
            SaveFile.Dispose();
            SaveFile = null;
        }

        /// <summary>
        /// Stores a loss percentage for each cargo over a fixed date range, chosen by the cargo's
        /// TABEL_PROGR, updating the PerdaSalar record when it exists and inserting it otherwise.
        /// </summary>
        private void btnGravPerd_Click(object sender, System.EventArgs e) {
            utils.inicParada("AGUARDE, gravando na Tabela Perda...");
            DateTime d1 = Funcoes.StrToDate("01/11/2008"), d2 = Funcoes.StrToDate("30/11/2008");
            string sql = "select * from CARGO";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            PerdaSalar ps;
            double perd;
            foreach (DataRow dr in ds.Tables[0].Rows) {
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                    break;
                perd = 0;
                // TABEL_PROGR values not listed here, such as "4" or "6", leave the percentage at
                // 0.
                switch (dr["TABEL_PROGR"].ToString()) {
                    case "1":
                        perd = 8.82;
                        break;
                    case "2":
                        perd = 8.82;
                        break;
                    case "3":
                        perd = 8.82;
                        break;
                    case "5":
                        perd = 18.83;
                        break;
                    case "7":
                        perd = 8.82;
                        break;
                    case "8":
                        perd = 8.82;
                        break;
                }
                // Cargos "3" and "360" get 0 whatever their table is.
                if (dr["CODIG_CARGO"].ToString().Equals("3") || dr["CODIG_CARGO"].ToString().Equals("360"))
                    perd = 0;
                ps = new PerdaSalar();
                ps.ChavCarg.Value = dr["CODIG_CARGO"].ToString();
                // The dates are stored with DateTime.ToString(), so their text depends on the
                // current culture and must match the format used in the lookup.
                ps.Data1.Value = d1.ToString();
                ps.Data2.Value = d2.ToString();
                // The record is keyed by cargo and both dates; when the lookup fails the key
                // fields are set again before inserting, so they are set for the insert.
                if (!ps.setVlrObjChave()) {
                    ps.ChavCarg.Value = dr["CODIG_CARGO"].ToString();
                    ps.Data1.Value = d1.ToString();
                    ps.Data2.Value = d2.ToString();
                    ps.Percent.Value = perd.ToString();
                    ps.inserir();
                }
                else {
                    ps.Percent.Value = perd.ToString();
                    ps.alterar();
                }
            }
            ps = null;
            ds.Dispose();
            ds = null;
            utils.finalParada();
        }
    }
}
