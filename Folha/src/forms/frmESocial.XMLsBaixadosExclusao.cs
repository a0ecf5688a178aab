/*
 * Reads downloaded eSocial XML files from a folder into an in-memory table of event Id, CPF,
 * registration, periods and receipt number. That table is then used either to add exclusion events
 * through addEvtExclusao or to write receipts and eSocial registrations back to employment-link
 * records. sincrOuExcXMLDownl drives this: it fills the table by calling addRegtblRecibDownl once
 * per file, then calls addEvtExclusao per chosen CPF or salvAltXMLDownl per link of each CPF.
 * auxExclusao is a separate path that finds the stored identifier and receipt of one server's
 * record and adds a single exclusion. Row filtering depends on the competence fields edtMes1200
 * and edtMes1210, and the chosen folder persists in FDirDownl between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

/* classes syrelin*/
using Componentes.SYRELIN.Bases;
using static comum.Funcoes;

/* classes folha/forms */
using Folha.classes;
using static Folha.classes.infoBD;
using Servidors = Folha.Servidor;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        /* 1200 == MENSAIS, 13 == FOLHA 13*/


        private void addRegtblRecibDownl(ref DataTable tbl, string nomNodPrinc, string nomArquiv)
        {
            // Appends to tbl the rows for the events in file nomArquiv whose main element is
            // nomNodPrinc, then fills RECIBO from the file's receipt section by matching event
            // Ids. An empty nomNodPrinc adds nothing. A file whose text lacks the closing tag of
            // that element also adds nothing, so unrelated files in the folder are skipped before
            // any XML parsing.
            if (!nomNodPrinc.Equals(""))
            {
                // The whole file is read as text with the system default encoding so the tag test
                // below runs without parsing; the reader is closed before parsing starts.
                StreamReader lArq = new StreamReader(nomArquiv, Encoding.Default);
                string txt = lArq.ReadToEnd();
                lArq.Close();
                lArq.Dispose();
                lArq = null;
                if (txt.Contains("</" + nomNodPrinc + ">"))
                {
                    XmlDocument docXml = new XmlDocument();
                    StringReader stringReader = new StringReader(txt);
                    docXml.Load(stringReader);
                    stringReader.Dispose();
                    stringReader = null;

                    XmlDocument xmlDoc_sub = new XmlDocument();
                    // Only the first evento element is re-parsed as its own document, so every
                    // later lookup by tag name searches inside that one event.
                    stringReader = new StringReader(docXml.GetElementsByTagName("evento")[0].InnerXml);
                    xmlDoc_sub.Load(stringReader);
                    stringReader.Dispose();
                    stringReader = null;
                    XmlNodeList xTbl, xListBasePrinc = xmlDoc_sub.GetElementsByTagName(nomNodPrinc);

                    // Default element names, used when the event code matches none of the branches
                    // below: CPF from trabalhador/cpfTrab and one row per vinculo element.
                    string idEnvio, cpf, perApur, indApur;
                    string nomNo2 = "trabalhador";
                    string nomNoMatric = "vinculo";
                    string nomNoCpf = "cpfTrab";
                    // The code from getCodTblBySch picks, per event type, which element holds the
                    // CPF (nomNo2 with child nomNoCpf) and which repeated element yields one row
                    // each (nomNoMatric); an empty nomNoMatric means one row per event with no
                    // registration.
                    string cod_tbl = getCodTblBySch(nomNodPrinc);
                    if (cod_tbl.StartsWith("S-1200") || cod_tbl.Equals("S-1202") || cod_tbl.Equals("S-2205"))
                    {
                        nomNo2 = "ideTrabalhador";
                        nomNoMatric = nomNo2;
                        // Codes starting with S-120 take their rows from ideEvento, which carries
                        // the perApur and indApuracao read below; S-2205 keeps one row per
                        // ideTrabalhador.
                        if (cod_tbl.StartsWith("S-120"))
                            nomNoMatric = "ideEvento";
                    }
                    else if (cod_tbl.Equals("S-1207") || cod_tbl.Equals("S-1210"))
                    {
                        nomNo2 = "ideBenef";
                        nomNoCpf = "cpfBenef";
                        // S-1210 rows come from ideEvento, S-1207 rows from ideBenef; both read
                        // the CPF from cpfBenef.
                        if (cod_tbl.Equals("S-1210"))
                            nomNoMatric = "ideEvento";
                        else
                            nomNoMatric = nomNo2;
                    }
                    else if (cod_tbl.Equals("S-2206") || cod_tbl.Equals("S-2299"))
                    {
                        nomNo2 = "ideVinculo";
                        // S-2299 has no per-row element, so each event yields a single row; S-2206
                        // keeps the default vinculo rows.
                        if (cod_tbl.Equals("S-2299"))
                            nomNoMatric = "";
                    }
                    else if (cod_tbl.StartsWith("S-223"))
                    {
                        nomNo2 = "ideVinculo";
                        nomNoMatric = "iniAfastamento";
                    }
                    else if (cod_tbl.Equals("S-2300"))
                        nomNoMatric = "infoTSVInicio";
                    else if (cod_tbl.Equals("S-2306"))
                        nomNo2 = "ideTrabSemVinculo";
                    else if (cod_tbl.Equals("S-2400"))
                    {
                        nomNo2 = "beneficiario";
                        nomNoMatric = "";
                        nomNoCpf = "cpfBenef";
                    }

                    DataRow dr;
                    bool ok = false;
                    // Only elements carrying an Id attribute produce rows; ok is reset for each
                    // such element and later decides whether a built row is dropped.
                    for (int i = 0; i < xListBasePrinc.Count; i++)
                        if (xListBasePrinc[i].Attributes["Id"] != null)
                        {
                            ok = false;
                            idEnvio = xListBasePrinc[i].Attributes["Id"].InnerText;
                            // The CPF is read from the first nomNo2 element of the whole event
                            // document, not from inside element i, so all rows from one file share
                            // the same CPF.
                            cpf = xmlDoc_sub.GetElementsByTagName(nomNo2)[0][nomNoCpf].InnerText;
                            perApur = "";
                            // For S-1210, perApur ends as the perRef of the last infoPgto element,
                            // since each pass of the loop overwrites it.
                            if (cod_tbl.Equals("S-1210"))
                            {
                                xTbl = xmlDoc_sub.GetElementsByTagName("infoPgto");
                                foreach (XmlNode nodeCampo in xTbl)
                                    perApur = nodeCampo["perRef"].InnerText;
                            }
                            if (!nomNoMatric.Equals(""))
                            {
                                xTbl = xmlDoc_sub.GetElementsByTagName(nomNoMatric);
                                foreach (XmlNode nodeCampo in xTbl)
                                {
                                    // Each nomNoMatric element becomes a candidate row; MATRICULA
                                    // is written only when columExist reports the column, which
                                    // sincrOuExcXMLDownl creates just for S-2200, S-2300 and
                                    // S-2400.
                                    dr = tbl.NewRow();
                                    dr["ID"] = idEnvio;
                                    dr["CPF"] = cpf;
                                    if (columExist(dr, "MATRICULA"))
                                        dr["MATRICULA"] = nodeCampo["matricula"].InnerText;
                                    // Rows are filtered by the competence typed on the form; ok
                                    // set to true means the row is discarded.
                                    if (cod_tbl.StartsWith("S-120"))
                                    {
                                        dr["MES_REFER"] = nodeCampo["perApur"].InnerText;
                                        indApur = nodeCampo["indApuracao"].InnerText;
                                        // indApuracao 1 keeps the row only when getCptNumeric of
                                        // edtMes1200 equals Funcao.soNumero of perApur; any other
                                        // value takes the annual branch.
                                        if (indApur.Equals("1"))
                                            ok = !getCptNumeric(edtMes1200.Text).ToString().Equals(Funcao.soNumero(nodeCampo["perApur"].InnerText));
                                        else
                                        {
                                            // Characters 3 to 6 of the form text are taken as the
                                            // year, so a text of 13/2023 gives MES_REFER 2023-13.
                                            // Such a row is kept only when the text starts with 13
                                            // and that year equals Funcao.soNumero of perApur; any
                                            // other text drops it.
                                            dr["MES_REFER"] = edtMes1200.Text.Substring(3, 4) + "-13";
                                            ok = true;
                                            if (edtMes1200.Text.StartsWith("13") &&
                                                edtMes1200.Text.Substring(3, 4).Equals(Funcao.soNumero(nodeCampo["perApur"].InnerText)))
                                                ok = false;
                                        }
                                    }
                                    else if (cod_tbl.Equals("S-1210"))
                                    {
                                        // MES_REFER holds the infoPgto period and MES_PGTO holds
                                        // ideEvento's perApur; the row is kept only when the
                                        // latter matches getCptNumeric of edtMes1210.
                                        dr["MES_REFER"] = perApur;
                                        dr["MES_PGTO"] = nodeCampo["perApur"].InnerText;
                                        ok = !getCptNumeric(edtMes1210.Text).ToString().Equals(Funcao.soNumero(nodeCampo["perApur"].InnerText));
                                    }
                                    // For codes outside S-120x and S-1210, ok keeps the false
                                    // value from the reset above, so every candidate row is added.
                                    if (!ok)
                                        tbl.Rows.Add(dr);
                                }
                            }
                            else
                            {
                                // Without a registration element, one row holds just ID and CPF;
                                // ok is still false here, so this row is always added.
                                dr = tbl.NewRow();
                                dr["ID"] = idEnvio;
                                dr["CPF"] = cpf;
                                if (!ok)
                                    tbl.Rows.Add(dr);
                            }
                        }

                    xmlDoc_sub = null;
                    xmlDoc_sub = new XmlDocument();
                    // Second pass: the first recibo element of the file is parsed and each
                    // retornoEvento is linked, by its Id, to a row added above.
                    stringReader = new StringReader(docXml.GetElementsByTagName("recibo")[0].InnerXml);
                    xmlDoc_sub.Load(stringReader);
                    stringReader.Dispose();
                    stringReader = null;
                    xListBasePrinc = xmlDoc_sub.GetElementsByTagName("retornoEvento");
                    DataRow lin;
                    string recibo_local = "";
                    for (int i = 0; i < xListBasePrinc.Count; i++)
                    {
                        idEnvio = xListBasePrinc[i].Attributes["Id"].InnerText;
                        // nrRecibo comes from the first recibo element inside this parsed section,
                        // so every retornoEvento of the file receives the same number. When there
                        // is none, recibo_local keeps its previous value, starting from empty.
                        xTbl = xmlDoc_sub.GetElementsByTagName("recibo");
                        if (xTbl.Count > 0)
                            recibo_local = xTbl[0]["nrRecibo"].InnerText;
                        // Only the row that utils.getLinhaTBL returns for this ID is updated; rows
                        // whose ID has no retornoEvento keep RECIBO unset.
                        lin = utils.getLinhaTBL(tbl, "ID", idEnvio);
                        if (lin != null)
                            lin["RECIBO"] = recibo_local;
                    }
                    docXml = null;
                    xmlDoc_sub = null;
                }
            }
        }
        /// <summary>
        /// Saves a receipt into SERVI_VINCU for link matricAtual. When the registration reported in
        /// the XML differs from that link code, it also records the registration in SERVI_VINCU_EX.
        /// </summary>
        private void salvAltXMLDownl(string matricAtual, string recibo, string matricEsocial)
        {
            // An empty receipt returns before any write; the sync path relies on this to pass over
            // links that were not matched to any XML row.
            if (recibo.Equals(""))
                return;
            // Single quotes are doubled in both values so they stay inside the SQL literals.
            FInsti.ExecBco.alterBD("update SERVI_VINCU set RECIB_ESOCI = '" + recibo.Replace("'", "''") + "' where CODIG_VINCU = '" + matricAtual.Replace("'", "''") + "'");
            if (!matricAtual.Equals(matricEsocial))
            {
                bool nov_vinc = false;
                bool ok = false;
                ServiVinculExtra vinc = new ServiVinculExtra();
                vinc.CodVincul.Value = matricAtual;
                /* /risco: se já tiver sido alterado, ele não deveria está vazio */
                if (!vinc.setVlrObjChave()) nov_vinc = true ;
                // Assigned after the load, so the XML registration replaces any stored value
                // before the insert SQL is built.
                vinc.CodVinculESoc.Value = matricEsocial;

                if (nov_vinc) FInsti.ExecBco.alterBD(vinc.montSQLInsercObj(vinc, ref ok));
                else FInsti.ExecBco.alterBD("update SERVI_VINCU_EX set MATRI_ESOCI = '" + matricEsocial.Replace("'", "''") + "' where CODIG_VINEX = '" + matricAtual.Replace("'", "''") + "'");
                vinc = null;
            }                    
        }
        /// <summary>
        /// Drives the folder import. It asks for the download directory and collects rows from
        /// every *.xml file through addRegtblRecibDownl, optionally showing them. Then, when
        /// ehExclus is true, it adds exclusion events for chosen CPFs; otherwise it writes receipts
        /// and registrations to the links of each CPF.
        /// </summary>
        private void sincrOuExcXMLDownl(string codTbl, bool ehExclus)
        {
            // FDirDownl is a form field, so the folder chosen last time is offered again; the
            // application's Dados subfolder is the first default.
            if (FDirDownl.Equals(""))
                FDirDownl = Application.StartupPath + @"\Dados";
            FDirDownl = utils.inputQuery("Informe o diretório que constam os XMLs baixados:", FDirDownl);
            if (FDirDownl.Equals(""))
                return;
            if (!Directory.Exists(FDirDownl))
            {
                Funcao.msgErroSimpl("Diretório inexistente!");
                return;
            }

            // The main element name used to match files is the DESCRICAO of the getTblInfCab row
            // whose CODIGO is codTbl; without it no file could match, so the method stops with a
            // message.
            string nodPrinc = "";
            DataTable tblAux = getTblInfCab();
            DataRow lin = utils.getLinhaTBL(tblAux, "CODIGO", codTbl);
            if (lin != null)
                nodPrinc = lin["DESCRICAO"].ToString();
            tblAux.Dispose();
            tblAux = null;

            if (nodPrinc.Equals(""))
            {
                Funcao.msgErroSimpl("A descricao para a tabela: " + codTbl + " não foi encontrado!");
                return;
            }
            utils.inicParada("Aguarde, lendo os XMLs...");
            DataTable tbl = new DataTable();
            // Columns are created per code and addRegtblRecibDownl writes into them. MATRICULA
            // exists only for S-2200, S-2300 and S-2400, MES_REFER for S-1210 and S-120x codes,
            // and MES_PGTO only for S-1210. The pipe-delimited strings test whole codes, so S-220
            // would not match |S-2200|.
            tbl.Columns.Add("ID");
            tbl.Columns.Add("CPF");
            if ("|S-2200|S-2300|S-2400|".Contains("|" + codTbl + "|"))
                tbl.Columns.Add("MATRICULA");
            if ("|S-1210|".Contains("|" + codTbl + "|") || codTbl.StartsWith("S-120"))
            {
                tbl.Columns.Add("MES_REFER");
                if (codTbl.Equals("S-1210"))
                    tbl.Columns.Add("MES_PGTO");
            }
            tbl.Columns.Add("RECIBO");                        

            DirectoryInfo dirInfo = new DirectoryInfo(FDirDownl);
            FileInfo[] files = dirInfo.GetFiles("*.xml");
            // Each file name is published in frmPrincipal.FAuxAguard for the wait display; the
            // result of utils.cancParada is not checked here, so the scan covers all files.
            foreach (FileInfo fle in files)
            {
                frmPrincipal.FAuxAguard = fle.Name;
                utils.cancParada(files.Length, false);
                addRegtblRecibDownl(ref tbl, nodPrinc, fle.FullName);
            }
            frmPrincipal.FAuxAguard = "";
            utils.finalParada();

            if (MessageBox.Show("Gostaria de exibir os recibos que foram localizados nos XMLs?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                frmCargo.exbRelFunc(tbl, "Dados dos arquivos XML " + codTbl);

            // An empty table skips both paths; tbl is still disposed at the end.
            if (tbl.Rows.Count > 0)
            {
                if (ehExclus)
                {
                    // Answering yes looks up a name for every CPF and shows a selection list;
                    // answering no sends all CPFs found straight to the confirmation.
                    bool addServ = MessageBox.Show("Será necessário opção para selecionar os recibos?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                    utils.inicParada("Aguarde, montando a exibição...");
                    DataTable tabServ = new DataTable();
                    tabServ.Columns.Add("CPF");
                    tabServ.Columns.Add("NOME");
                    // atCPF holds one entry per table row, so a CPF found in several rows appears
                    // more than once.
                    string[] atCPF = new string[tbl.Rows.Count];
                    Servidors tabSrv;
                    object arg;
                    string nom;
                    for (int i = 0; i < tbl.Rows.Count; i++)
                    {
                        utils.cancParada(tbl.Rows.Count, false);
                        atCPF[i] = tbl.Rows[i]["CPF"].ToString();
                        if (addServ)
                        {
                            arg = new object();
                            arg = tbl.Rows[i]["CPF"].ToString();
                            tabSrv = new Servidors();
                            tabSrv = tabSrv.getServidor(arg);
                            // CPFs without a registered server are listed as NAO CADASTRADO so
                            // they can still be chosen.
                            if (!Funcao.chavNula(tabSrv))
                                nom = tabSrv.Nome.Value.ToString();
                            else
                                nom = "NAO CADASTRADO";
                            tabServ.Rows.Add(tbl.Rows[i]["CPF"].ToString(), nom);
                            arg = null;
                            tabSrv = null;
                        }
                    }
                    utils.finalParada();
                    if (addServ)
                    {
                        string msgErro = "";
                        tabServ.DefaultView.Sort = "NOME";
                        // The list is sorted by name and its result replaces atCPF; a null result
                        // skips the confirmation and nothing is written.
                        atCPF = utils.getChavesByCh("Selecione os servidores:", atCPF, tabServ.DefaultView.ToTable(), 0, ref msgErro, false);
                        tabServ.Dispose();
                        tabServ = null;
                    }
                    if (atCPF != null)
                        if (MessageBox.Show("Deseja mesmo adicionar para exclusão os recibos listados?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            utils.inicParada("Aguarde, gravando o S-3000...");
                            RemunerMes tabRemun = null;
                            // Each selected CPF is resolved to the row utils.getLinhaTBL returns
                            // for it, so only that row's receipt and periods are used. Cancelling
                            // through utils.cancParada ends the loop after the CPFs already
                            // processed.
                            foreach (string cpf in atCPF)
                            {
                                lin = utils.getLinhaTBL(tbl, "CPF", cpf);
                                if (utils.cancParada(atCPF.Length, true))
                                {
                                    break;
                                }
                                // Remuneration codes pass a RemunerMes keyed by institution,
                                // reference competence, payment competence and CPF. For S-120x the
                                // payment competence repeats MES_REFER, because those rows have no
                                // MES_PGTO.
                                if ("|S-1210|".Contains("|" + codTbl + "|") || codTbl.StartsWith("S-120"))
                                {
                                    tabRemun = new RemunerMes();
                                    tabRemun.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
                                    tabRemun.fieldByName("COMPE_REMUN", false).Value = Funcao.soNumero(lin["MES_REFER"].ToString());
                                    if (codTbl.Equals("S-1210"))
                                        tabRemun.fieldByName("COMPE_PGTO", false).Value = Funcao.soNumero(lin["MES_PGTO"].ToString());
                                    else
                                        tabRemun.fieldByName("COMPE_PGTO", false).Value = Funcao.soNumero(lin["MES_REFER"].ToString());
                                    tabRemun.fieldByName("CPF_REMUN", false).Value = Funcao.soNumero(lin["CPF"].ToString());
                                }
                                // The send identifier is passed empty here; for non-remuneration
                                // codes tabRemun stays null.
                                addEvtExclusao(codTbl, Funcao.soNumero(lin["CPF"].ToString()), lin["RECIBO"].ToString(), "",
                                    tabRemun);
                                tabRemun = null;
                            }
                            tabRemun = null;
                            utils.finalParada();
                        }
                }
                else if (MessageBox.Show("Deseja mesmo sincronizar os dados listados?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    utils.inicParada("Aguarde, gravando as informações no cadastro...");
                    DataRow[] adrLine;
                    // Here atCPF is a pipe-delimited string of CPFs already handled, so each CPF
                    // is processed once with all of its XML rows, when its first row is reached.
                    // This path reads MATRICULA, so it depends on the column created for S-2200,
                    // S-2300 and S-2400.
                    string atCPF = "|";
                    DataSet tabBD;
                    foreach (DataRow drNew in tbl.Rows)
                    {
                        utils.cancParada(tbl.Rows.Count, false);
                        if (!atCPF.Contains("|" + drNew["CPF"].ToString() + "|"))
                        {
                            // adrLine gathers every XML row of this CPF and tabBD every link code
                            // of the server with that CPF; the two added columns hold the receipt
                            // and registration matched to each link.
                            adrLine = tbl.Select("CPF = '" + drNew["CPF"].ToString() + "'");

                            tabBD = ObjConexao.getDataSet("select SV.CODIG_VINCU from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" + drNew["CPF"].ToString().Replace("'", "''") + "'", ref Conn);
                            tabBD.Tables[0].Columns.Add("MATRICULA");
                            tabBD.Tables[0].Columns.Add("RECIBO");
                            // With one XML row or one link, no matching is needed: each link gets
                            // the receipt and MATRICULA of drNew, the first XML row of this CPF.
                            // One XML row against three links gives all three the same receipt;
                            // three XML rows against one link give it drNew's values.
                            if ((adrLine.Length == 1) || (tabBD.Tables[0].Rows.Count == 1))
                            {
                                foreach (DataRow drBD in tabBD.Tables[0].Rows)
                                    salvAltXMLDownl(drBD["CODIG_VINCU"].ToString(), drNew["RECIBO"].ToString(), drNew["MATRICULA"].ToString());
                            }
                            else 
                            {
                                // Every XML row is compared with every link. Because a match does
                                // not stop the loops, a later XML row that also matches overwrites
                                // the earlier receipt on the same link.
                                foreach (DataRow lnXMLCurr in adrLine)
                                {
                                    /* primeiro se considera matriculas iguais */
                                    foreach (DataRow lnBDCurr in tabBD.Tables[0].Rows)
                                    {
                                        // A database link takes MATRICULA from the XML row whose
                                        // registration matches it, together with its receipt.
                                        // The receipt is assigned on the first rule that matches,
                                        // tried in order: exact registration, then without leading
                                        // zeros, then by letters and special characters, then by
                                        // digits only.
                                        if (lnXMLCurr["MATRICULA"].ToString().Equals(lnBDCurr["CODIG_VINCU"].ToString()))
                                        {
                                            lnBDCurr["RECIBO"] = lnXMLCurr["RECIBO"].ToString();
                                            lnBDCurr["MATRICULA"] = lnXMLCurr["MATRICULA"].ToString();
                                        }
                                        /* ou com zeros a esquerda iguais */
                                        else if (remZerEsq(lnXMLCurr["MATRICULA"].ToString()).Equals(remZerEsq(lnBDCurr["CODIG_VINCU"].ToString())))
                                        {
                                            lnBDCurr["RECIBO"] = lnXMLCurr["RECIBO"].ToString();
                                            lnBDCurr["MATRICULA"] = lnXMLCurr["MATRICULA"].ToString();
                                        }
                                        /* ou com strings especiais iguais */
                                        else if (soNumLetEsp(lnXMLCurr["MATRICULA"].ToString()).Equals(soNumLetEsp(lnBDCurr["CODIG_VINCU"].ToString())))
                                        {
                                            lnBDCurr["RECIBO"] = lnXMLCurr["RECIBO"].ToString();
                                            lnBDCurr["MATRICULA"] = lnXMLCurr["MATRICULA"].ToString();
                                        }
                                        /* ou com numéricos iguais */
                                        else if (Funcao.soNumero(lnXMLCurr["MATRICULA"].ToString()).Equals(Funcao.soNumero(lnBDCurr["CODIG_VINCU"].ToString())))
                                        {
                                            lnBDCurr["RECIBO"] = lnXMLCurr["RECIBO"].ToString();
                                            lnBDCurr["MATRICULA"] = lnXMLCurr["MATRICULA"].ToString();
                                        }
                                    }
                                }
                                // Links still without a receipt take the first XML row whose
                                // MATRICULA equals their code. Links with no match at all keep an
                                // empty RECIBO, and salvAltXMLDownl returns on them without
                                // writing.
                                foreach (DataRow drBD in tabBD.Tables[0].Rows)
                                    if (drBD["RECIBO"].ToString().Equals(""))
                                    {
                                        lin = adrLine.FirstOrDefault(r => r["MATRICULA"].ToString().Equals(drBD["CODIG_VINCU"].ToString()));
                                        if (lin != null)
                                        {
                                            drBD["RECIBO"] = lin["RECIBO"].ToString();
                                            drBD["MATRICULA"] = lin["MATRICULA"].ToString();
                                        }
                                    }
                                foreach (DataRow drBD in tabBD.Tables[0].Rows)
                                    salvAltXMLDownl(drBD["CODIG_VINCU"].ToString(), drBD["RECIBO"].ToString(), drBD["MATRICULA"].ToString());
                            }
                            // The CPF is recorded only after all of its links are saved, so its
                            // remaining rows in tbl are passed over.
                            atCPF += drNew["CPF"].ToString() + "|";
                        }
                    }
                    utils.finalParada();
                }
            }
            tbl.Dispose();
        }

        /// <summary>
        /// Prompts with the current value of field cpoRecibo. When the answer is not blank it is
        /// stored as typed, untrimmed, and the record is saved through classe.alterar; a blank
        /// answer changes nothing.
        /// </summary>
        private void altNrRecibMan(SYRELINClassBD classe, string cpoRecibo)
        {
            string msgErro = utils.inputQuery("Informe o número do recibo para alteração cadastral:", classe.fieldByName(cpoRecibo, false).Value.ToString());
            if (!msgErro.Trim().Equals(""))
            {
                classe.fieldByName(cpoRecibo, false).Value = msgErro;
                classe.alterar();
            }
        }

        /// <summary>
        /// Finds the eSocial send identifier and receipt of the record to exclude for one server
        /// and codTbl, checks both, and adds the exclusion through addEvtExclusao. msgErro ends
        /// with the last error set. comMsg controls whether errors are also shown, though the
        /// S-2220 and S-2240 receipt errors are always shown.
        /// </summary>
        private void auxExclusao(string codTbl, Servidors serv, bool comMsg, ref string msgErro)
        {
            msgErro = "";
            if (serv == null)
            {
                msgErro = "Servidor nao localizado nessa base de dados";
                return;
            }

            // Remuneration covers S-120x and S-1210; leave covers every S-223x code, including
            // codes ending in -R.
            bool ehRemun = codTbl.StartsWith("S-120") || codTbl.Equals("S-1210");
            bool ehAfast = codTbl.StartsWith("S-223");

            /* utilizado para o S-1200 e S-1210 */
            RemunerMes remApag = null;

            string idEnvio, recESaoc;
            if (ehRemun)
            {
                // For S-1210 the record is found by payment competence from edtMes1210. When none
                // is found, an empty RemunerMes takes its place so the TIPO_REMUN check reports it
                // missing. Other remuneration codes load by full key, using both competence
                // fields.
                remApag = new RemunerMes();
                if (codTbl.Equals("S-1210"))
                {
                    remApag = remApag.getByCptPgto(FInsti.Chave.Value.ToString(), Funcao.soNumero(serv.Cpf.Value.ToString()), getCptNumeric(edtMes1210.Text));
                    if (remApag == null)
                        remApag = new RemunerMes();
                }
                else
                {
                    remApag.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
                    remApag.fieldByName("COMPE_REMUN", false).Value = getCptNumeric(edtMes1200.Text);
                    remApag.fieldByName("COMPE_PGTO", false).Value = getCptNumeric(edtMes1210.Text);
                    remApag.fieldByName("CPF_REMUN", false).Value = Funcao.soNumero(serv.Cpf.Value.ToString());
                    remApag.setVlrObjChave();
                }

                // S-1210 keeps its identifier and receipt in the second set of fields; S-120x uses
                // the first set.
                string cpoEnvio, cpoESocial;
                if (codTbl.Equals("S-1210"))
                {
                    cpoEnvio = "IDENT_ENVI2";
                    cpoESocial = "RECIB_ESOCI_1210";
                }
                else
                {
                    cpoEnvio = "IDENT_ENVI1";
                    cpoESocial = "RECIB_ESOCI";
                }

                // An empty TIPO_REMUN means no remuneration was loaded, which ends the method with
                // remApag cleared and no event added.
                if (!remApag.fieldByName("TIPO_REMUN", false).Value.ToString().Equals(""))
                {
                    // The identifier must have an underscore after its first character, and the
                    // part before it is kept: ID77_2 gives ID77. Without one, both values are
                    // emptied and execution continues, so the empty-key check at the end replaces
                    // msgErro.
                    if (remApag.fieldByName(cpoEnvio, false).Value.ToString().IndexOf("_") > 0)
                    {
                        idEnvio = remApag.fieldByName(cpoEnvio, false).Value.ToString().Remove(remApag.fieldByName(cpoEnvio, false).Value.ToString().IndexOf("_"));
                        recESaoc = remApag.fieldByName(cpoESocial, false).Value.ToString();
                    }
                    else
                    {
                        msgErro = "O CPF " + Funcao.FmtCNPJ_CPF(serv.Cpf.Value.ToString()) + " está com o identificador inválido e precisa ser sincronizado!";
                        if (comMsg)
                            Funcao.msgErroSimpl(msgErro);
                        recESaoc = "";
                        idEnvio = "";
                    }
                }
                else
                {
                    remApag = null;
                    msgErro = "Não existe o CPF na Competência: " + edtMes1200.Text + " com pagamento em: " + edtMes1210.Text + "!";
                    if (comMsg)
                        Funcao.msgErroSimpl(msgErro);
                    return;
                }
            }
            else if (ehAfast)
            {
                idEnvio = "";
                recESaoc = "";

                string inic = "";
                // Leave periods of the server's link are read with the latest end first. S-2230
                // codes exclude types 83 and 84, while every other S-223x code selects only those
                // two types.
                string sql = "select AF.INICI_ATEST as INICIO, AF.FINAL_MATER as FIM from SERVI_VINCU SV join AFAST_MATERNIDADE AF on SV.CODIG_VINCU = AF.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where SV.CODIG_VINCU = '" + serv.Matricula.Value.ToString().Replace("'", "''") + "'";
                if (codTbl.StartsWith("S-2230")) sql += " and AF.TIPOS_AFAST <> '83' and AF.TIPOS_AFAST <> '84'";
                else sql += " and (AF.TIPOS_AFAST = '83' or AF.TIPOS_AFAST = '84')";
                sql += " order by AF.FINAL_MATER desc";
                DataSet tbl;
                tbl = ObjConexao.getDataSet(sql, ref Conn);
                /* apenas uma exclusão será enviada, pegar o ultimo xml movimento e excluir */
                if (tbl.Tables[0].Rows.Count > 0)
                {
                    // A single period is used directly and several are offered for selection by
                    // start. None leaves inic empty, so no identifier is found and the empty-key
                    // error follows.
                    if (tbl.Tables[0].Rows.Count == 1)
                        inic = tbl.Tables[0].Rows[0]["INICIO"].ToString();
                    else
                    {
                        string msgErro2 = "";
                        inic = utils.getChaveConsSimples("Selecione um período para o afastamento", "INICIO", "FIM", tbl.Tables[0], ref msgErro2);
                    }
                }
                tbl.Dispose();

                if (!inic.Equals(""))
                {
                    Afastamento afast = new Afastamento();
                    afast.CodVincul.Value = serv.Matricula.Value.ToString();
                    afast.Inicio.Value = inic;
                    if (afast.setVlrObjChave())
                    {
                        // Codes ending in -R read IdEnvio2 and RecESocialTerm, the rest IdEnvio1
                        // and RecESocial; an identifier is accepted only when it contains an
                        // underscore, and it is cut there further down.
                        if (codTbl.EndsWith("-R"))
                        {
                            if (afast.IdEnvio2.Value.ToString().Contains("_"))
                                idEnvio = afast.IdEnvio2.Value.ToString();
                            recESaoc = afast.RecESocialTerm.Value.ToString();
                        }
                        else
                        {
                            if (afast.IdEnvio1.Value.ToString().Contains("_"))
                                idEnvio = afast.IdEnvio1.Value.ToString();
                            recESaoc = afast.RecESocial.Value.ToString();
                        }
                    }
                    afast = null;
                }
            }
            else if (codTbl.StartsWith("S-2299") || codTbl.Equals("S-2399"))
            {
                idEnvio = "";
                recESaoc = "";

                DataSet tbl;
                // Only the first RESCISAO row of the link is read. When none exists, msgErro is
                // set, but idEnvio stays empty, so the final check replaces it with the invalid
                // key message.
                string sql = "select RC.IDENT_ENVIO, RC.RECIB_ESOCI from RESCISAO RC where RC.CODIG_VINCU = '" + serv.Matricula.Value.ToString().Replace("'", "''") + "'";
                tbl = ObjConexao.getDataSet(sql, ref Conn);
                if (tbl.Tables[0].Rows.Count > 0)
                {
                    if (tbl.Tables[0].Rows[0]["IDENT_ENVIO"].ToString().Contains("_"))
                        idEnvio = tbl.Tables[0].Rows[0]["IDENT_ENVIO"].ToString();
                    recESaoc = tbl.Tables[0].Rows[0]["RECIB_ESOCI"].ToString();
                }
                else
                {
                    msgErro = "Não foi encontrado rescisão para a matrícula: " + serv.Matricula.Value.ToString() + "!";
                    if (comMsg)
                        Funcao.msgErroSimpl(msgErro);
                }
                tbl.Dispose();
            }
            else if (codTbl.StartsWith("S-2220"))
            {
                idEnvio = "";
                recESaoc = "";
                // The user picks the monitoring record in a list whose retify button is relabelled
                // for exclusion. A cancelled dialog leaves both values empty and leads to the
                // invalid key message.
                frmListMonitSaude list = new frmListMonitSaude("2", serv.Matricula.Value.ToString());
                list.btnRetificar.Text = "Marcar selecionado para exclusão";
                if (list.ShowDialog() == DialogResult.OK)
                {
                    MonSaudeTrab mon = new MonSaudeTrab();
                    mon.fieldByName("CODIG_MONSA", false).Value = list.lista.CurrentRow.Cells["CODIG_MONSA"].Value.ToString();
                    mon.setVlrObjChave();
                    if (recibPodeRetif(mon.fieldByName("RECIB_ESOCI", false).Value.ToString()))
                    {
                        recESaoc = mon.fieldByName("RECIB_ESOCI", false).Value.ToString();
                        idEnvio = mon.fieldByName("IDENT_ENVIO", false).Value.ToString();
                    }
                    else
                        Funcao.msgErroSimpl("O número do recibo é inválido!");
                    mon = null;
                }
                list.Dispose();
            }
            else if (codTbl.StartsWith("S-2240"))
            {
                idEnvio = "";
                recESaoc = "";
                // Same flow as S-2220, using the harmful-agent list with its category button
                // hidden.
                frmListCatAgNociv list = new frmListCatAgNociv(serv.Matricula.Value.ToString(), "2");
                list.btnRetificar.Text = "Marcar selecionado para exclusão";
                list.btnAltCat.Visible = false;
                if (list.ShowDialog() == DialogResult.OK)
                {
                    CatAgentNociv nociv = new CatAgentNociv();
                    nociv.fieldByName("CODIG_AGNOC", false).Value = list.lista.CurrentRow.Cells["CODIG_AGNOC"].Value.ToString();
                    nociv.setVlrObjChave();
                    if (recibPodeRetif(nociv.fieldByName("RECIB_ESOCI", false).Value.ToString()))
                    {
                        recESaoc = nociv.fieldByName("RECIB_ESOCI", false).Value.ToString();
                        idEnvio = nociv.fieldByName("IDENT_ENVIO", false).Value.ToString();
                    }
                    else
                        Funcao.msgErroSimpl("O número do recibo é inválido!");
                    nociv = null;
                }
                list.Dispose();
            }
            else
            {
                // Any other code excludes the link itself. The receipt comes from the ServiVincul
                // of the server's matricula and the identifier from serv.ChavEsocial, which is
                // kept whole unless it contains an underscore.
                ServiVincul vinc;
                vinc = new ServiVincul();
                vinc.CodVincul.Value = serv.Matricula.Value.ToString();
                vinc.setVlrObjChave();
                recESaoc = vinc.RecESocial.Value.ToString();
                idEnvio = serv.ChavEsocial.Value.ToString();
                vinc = null;
            }

            /* elimina a sequencia do S-1210 e do S-2206 */
            if (idEnvio.Contains("_"))
                idEnvio = idEnvio.Remove(idEnvio.IndexOf("_"));

            // An empty identifier reports an invalid key, and a receipt rejected by recibPodeRetif
            // asks for a new sync. Only when both pass is the exclusion added, with remApag
            // non-null just for remuneration codes.
            if (idEnvio.Length <= 0)
            {
                msgErro = "Chave do esocial inválida!";
                if (comMsg)
                    Funcao.msgErroSimpl(msgErro);
            }
            else if (!recibPodeRetif(recESaoc))
            {
                msgErro = "Número do recibo de envio inválido! Favor sincronizar os Xmls e fazer novamente";
                if (comMsg)
                    Funcao.msgErroSimpl(msgErro);
            }
            else
                addEvtExclusao(codTbl, serv.Cpf.Value.ToString(), recESaoc, idEnvio, remApag);
            remApag = null;
        }

    }
}
