/*
 * Handles competence checks and list refresh on the eSocial dialog, compares payroll against sent
 * eSocial events, and reads the event folders kept on disk. Each sent event or lot has a folder
 * under StartupPath\Dados\ESocial\<CNPJ> holding Envio.xml and, once answered, RetornoEnvio.xml
 * and RetornoProtocolo.xml. The methods read these files, pull tag values out of them, and either
 * write to the ESOCIAL table or build DataTables for display. btnCompFolha_Click calls
 * ajustCompEsocial before it opens the comparison form, so the competence columns are filled
 * first. getDiretSemRet uses getCodTblBySch, which looks up codes in the fixed table from
 * getTblInfCab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using System.IO;
using comum;
using System.Xml;
using Folha.classes;
using System.Security.Cryptography.X509Certificates;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        private void frmESocial_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Validates the reference (S-1200) and payment (S-1210) competences, saves them as extra
        /// config, and reloads the list. Each value is checked as a date by putting "01/" in front
        /// of it. The checks stop at the first failure and focus the field that failed, except for
        /// the ordering check, which focuses nothing.
        /// </summary>
        private void btnAtualList_Click(object sender, EventArgs e)
        {
            string lCpt1 = this.edtMes1200.Text;
            // A value starting with "13" is checked as month 12 of the same year, so "13/2023" is
            // validated as "12/2023". Only the local copy changes; the raw field text is what gets
            // saved further down.
            if (lCpt1.StartsWith("13")) lCpt1 = lCpt1.Remove(0, 2).Insert(0, "12");
            FChaveForc = "";
            string lCpt2 = this.edtMes1210.Text;
            if (!Funcao.valData("01/" + lCpt1))
            {
                Funcao.msgErroSimpl("Competência inválida!");
                edtMes1200.Focus();
            }
            else if (!Funcao.valData("01/" + lCpt2))
            {
                Funcao.msgErroSimpl("Competência inválida!");
                edtMes1210.Focus();
            }
            else if (Funcoes.StrToDate("01/" + lCpt1) < Funcoes.StrToDate("01/08/2022"))
            {
                Funcao.msgErroSimpl("A menor competência para envio é 08/2022!");
                edtMes1200.Focus();
            }
            else if ((Funcoes.StrToDate("01/" + lCpt1) > Funcoes.StrToDate("01/" + lCpt2)) && !this.edtMes1200.Text.StartsWith("13"))
            {
                Funcao.msgErroSimpl("A competência de referência deverá ser menor ou igual à do pagamento!");
            }
            else
            {
                // Both competences are saved as the user typed them, including any leading "13",
                // before the list is rebuilt.
                utils.setCfgExtra("CPT1_ESOC", -1, this.edtMes1200.Text);
                utils.setCfgExtra("CPT2_ESOC", -1, this.edtMes1210.Text);

                // addRegFechaMes runs before carrList, so the reload happens after the month-close
                // registration step.
                addRegFechaMes(true);
                this.carrList("");
            }
        }
      
        /// <summary>
        /// Returns the return table for one event code only when getDirEnvESocial gives a directory
        /// and that directory holds RetornoProtocolo.xml. Otherwise the result is an empty
        /// DataTable with no columns. The error message is shown only while edtDescInsti has text,
        /// so callers can run it quietly. With comAguard set, the load runs inside the wait
        /// indicator.
        /// </summary>
        public DataTable getTblINSSEsoc(string codEsoc, string codTbl, bool comAguard)
        {
            DataTable lRes = new DataTable();
            string lDir1 = getDirEnvESocial(codEsoc, false);
            string lDir2 = lDir1 + "\\RetornoProtocolo.xml";
            if ((lDir1.Equals("")))
            {
                if (!this.edtDescInsti.Text.Equals("")) Funcao.msgErroSimpl("Diretório de retorno não encontrado!");
            }
            else if ((!File.Exists(lDir2)))
            {
                if (!this.edtDescInsti.Text.Equals("")) Funcao.msgErroSimpl("Arquivo de retorno não encontrado!");
            }
            else
            {
                if (comAguard) utils.inicParada("Aguarde, carregando a consulta...");
                string res = "";
                lRes = getTblEnvRetorn(codEsoc, codTbl, false, ref res, true);
                if (comAguard) utils.finalParada();
            }
            return lRes;
        }
        /// <summary>
        /// Fills the empty competence column of ESOCIAL rows for a table-code prefix, taking the
        /// perApur tag from each event's Envio.xml. "S-1210" writes COMPE_PGTO and any other prefix
        /// writes COMPE_REMUN. The prefix is matched with like, so "S-120" also matches S-1200,
        /// S-1202, S-1207 and S-1200R rows. Only rows whose target column is null are selected, so
        /// a later run touches only rows that are still empty.
        /// </summary>
        private void ajustCompEsocial(string codTabela)
        {
            string lSQL = "select ES.CODIG_ESOCI, I.CNPJ_INSTI from ESOCIAL ES join INSTITUICAO I on ES.CODIG_INSTI = I.CODIG_INSTI where ES.TABEL_ESOCI like '" + codTabela + "%' and ES.DATA_ESOCI >= '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/09/2022")) + "'";
            if (codTabela.Equals("S-1210")) lSQL += " and ES.COMPE_PGTO is null";
            else lSQL += " and ES.COMPE_REMUN is null";
            DataSet lDS = infoBD.ObjConexao.getDataSet(lSQL, ref infoBD.Conn);
            utils.inicParada("Aguarde, ajustando as competencias...");
            string lDir1 = "";
            StreamReader lArq;
            string lTxt;
            foreach (DataRow lLin in lDS.Tables[0].Rows)
            {
                utils.cancParada(lDS.Tables[0].Rows.Count, false);

                // The folder path uses the CNPJ joined from INSTITUICAO for each row. A row whose
                // Envio.xml is missing is skipped, and its column stays null.
                lDir1 = Application.StartupPath + "\\Dados\\ESocial\\" + lLin["CNPJ_INSTI"].ToString() + "\\Cod_" + lLin["CODIG_ESOCI"].ToString() + "\\Envio.xml";
                if (File.Exists(lDir1))
                {
                    lArq = new StreamReader(lDir1, Encoding.Default);
                    lTxt = lArq.ReadToEnd();
                    lArq.Close();
                    lArq.Dispose(); lArq = null;

                    string compRet = Funcoes.getVlrTag("perApur", lTxt);

                    lSQL = "update ESOCIAL ES set";
                    if (codTabela.Equals("S-1210")) lSQL += " ES.COMPE_PGTO = '";
                    else lSQL += " ES.COMPE_REMUN = '";
                    // The stored value is the perApur text passed through Funcao.soNumero, keyed
                    // by the row's CODIG_ESOCI.
                    lSQL += Funcao.soNumero(Funcoes.getVlrTag("perApur", lTxt)) + "' where ES.CODIG_ESOCI = '" + lLin["CODIG_ESOCI"].ToString() + "'";
                    FInsti.ExecBco.alterBD(lSQL);
                }
            }
            utils.finalParada();
            lDS.Dispose();
        }
        /// <summary>
        /// Lets the user pick an INSS comparison (option "2", S-1200 competence) or an IRRF
        /// comparison (option "3", S-1210 competence), then opens frmCompSefip with that option.
        /// IRRF is preselected when the current list row's CODIGO contains "1210".
        /// </summary>
        private void btnCompFolha_Click(object sender, EventArgs e)
        {
            string lOpc = "2";
            frmOpcoes frm = new frmOpcoes();
            frm.rbOpcao_1.Text = "Comparativo INSS Folha x ESocial (S-1200 mês " + edtMes1200.Text + ")";
            frm.rbOpcao_2.Text = "Comparativo IRRF Folha x ESocial (S-1210 mês " + edtMes1210.Text + ")";
            if (listTbl.CurrentRow != null && listTbl.CurrentRow.Cells["CODIGO"].Value != null && listTbl.CurrentRow.Cells["CODIGO"].Value.ToString().Contains("1210"))
                frm.rbOpcao_2.Checked = true;

            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (frm.rbOpcao_2.Checked) lOpc = "3";

                // An IRRF comparison is refused when the payment competence falls before a fixed
                // start month. INSS has no such limit here.
                bool IRRFAntigo = (lOpc.Equals("3") && (Funcoes.StrToDate("01/" + edtMes1210.Text) < Funcoes.StrToDate("01/10/2022")));
                if (IRRFAntigo)
                    Funcao.msgErroSimpl("Competência indisponível para comparação!");
                else
                {
                    // The competence columns are filled before the comparison form opens.
                    if (lOpc.Equals("3")) ajustCompEsocial("S-1210");
                    else ajustCompEsocial("S-120");
                    frmCompSefip lFCompINSS = new frmCompSefip(lOpc, FInsti, this);
                    lFCompINSS.Text = "Comparação da Folha com o eSocial";
                    if (lOpc.Equals("3")) lFCompINSS.edtCompet.Text = this.edtMes1210.Text;
                    else lFCompINSS.edtCompet.Text = this.edtMes1200.Text;
                    // The comparison form gets the chosen competence locked, so it cannot compare
                    // another month.
                    lFCompINSS.edtCompet.ReadOnly = true;
                    lFCompINSS.ShowDialog();
                    lFCompINSS.Dispose();

                    // After the comparison, the INSTI_COD and INSTI_SELEC variables are removed
                    // from the main form.
                    infoBD.frmPrin.remVlrVar("INSTI_COD");
                    infoBD.frmPrin.remVlrVar("INSTI_SELEC");
                }
            }
            frm.Dispose();
        }

        /// <summary>
        /// Builds a report of S-120* events whose COMPE_REMUN passes the query filter. The report
        /// lists each evtRemun in the event's Envio.xml that carries a grauExp value, with CPF,
        /// competence and ideDmDev, and shows it through frmCargo.exbRelFunc. Folders are found
        /// with the digits of edtCNPJInsti, not with a CNPJ read from the database.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            utils.inicParada("Aguarde, verificando grau exposição");
            DataSet lDS = infoBD.ObjConexao.getDataSet("select ES.CODIG_ESOCI, ES.COMPE_REMUN from ESOCIAL ES where ES.TABEL_ESOCI like 'S-120%' and COMPE_REMUN < 202301 and COMPE_REMUN <> 2022", ref infoBD.Conn);
            string lDir1 = "";
            StreamReader lArq;
            string lTxt;
            DataTable lTbl2 = new DataTable("");
            lTbl2.Columns.Add("CPF");
            lTbl2.Columns.Add("COMPETENCIA");
            lTbl2.Columns.Add("FOLHA");
            lTbl2.Columns.Add("GRAU_EXPO");
            foreach (DataRow lLin in lDS.Tables[0].Rows)
            {
                utils.cancParada(lDS.Tables[0].Rows.Count, false);
                lDir1 = Application.StartupPath + "\\Dados\\ESocial\\" + Funcao.soNumero(edtCNPJInsti.Text) + "\\Cod_" + lLin["CODIG_ESOCI"].ToString() + "\\Envio.xml";
                if (File.Exists(lDir1))
                {
                    lArq = new StreamReader(lDir1, Encoding.Default);
                    lTxt = lArq.ReadToEnd();
                    lArq.Close();
                    lArq.Dispose(); lArq = null;

                    // Only the "eventos" fragment returned by getXmlParcial is parsed. XmlResolver
                    // is null, so no external resources are resolved during Load.
                    lTxt = getXmlParcial(lTxt, "eventos");

                    XmlDocument lXmlDoc = new XmlDocument();
                    lXmlDoc.XmlResolver = null;
                    StringReader lStrRead = new StringReader(lTxt);
                    lXmlDoc.Load(lStrRead);
                    lStrRead.Dispose(); lStrRead = null;

                    XmlNodeList lXmlLis = lXmlDoc.GetElementsByTagName("evtRemun");
                    foreach (XmlNode lXmlNo in lXmlLis)
                    {
                        DataRow lLin2 = lTbl2.NewRow();
                        // The competence comes from the database row, not from the XML. For
                        // example, 202305 becomes the number 20230501, which getDatByNumer turns
                        // into a date shown as month/year.
                        lLin2["COMPETENCIA"] = Funcoes.getDatByNumer(Funcoes.StrToInt(lLin["COMPE_REMUN"].ToString() + "01")).ToString("MM/yyyy");
                        foreach (XmlNode lXmlNo2 in lXmlNo.ChildNodes)
                        {
                            // When a worker has more than one dmDev, each overwrites FOLHA and
                            // GRAU_EXPO, so the row keeps the last one.
                            if (lXmlNo2.Name.Equals("ideTrabalhador")) lLin2["CPF"] = lXmlNo2["cpfTrab"].InnerText;
                            else if (lXmlNo2.Name.Equals("dmDev"))
                            {
                                lLin2["FOLHA"] = lXmlNo2["ideDmDev"].InnerText;
                                lLin2["GRAU_EXPO"] = Funcoes.getVlrTag("grauExp", lXmlNo2.InnerXml);
                            }
                        }

                        // Remuneration entries with no grauExp value are left out of the report.
                        if (!lLin2["GRAU_EXPO"].ToString().Equals(""))
                            lTbl2.Rows.Add(lLin2);
                    }
                    lXmlLis = null;
                }
            }
            lDS.Dispose();

            utils.finalParada();
            frmCargo.exbRelFunc(lTbl2, "");
            lTbl2.Dispose();

        }
        /// <summary>
        /// Fixed map from eSocial event code to the root element name used in its schema. Some
        /// names appear under more than one code (evtRemun, evtAfastTemp, evtCessao), so a lookup
        /// by DESCRICAO cannot tell those codes apart.
        /// </summary>
        private DataTable getTblInfCab()
        {
            DataTable lRes = new DataTable();
            lRes.Columns.Add("CODIGO");
            lRes.Columns.Add("DESCRICAO");
            lRes.Rows.Add("S-1000", "evtInfoEmpregador");
            lRes.Rows.Add("S-1005", "evtTabEstab");
            lRes.Rows.Add("S-1010", "evtTabRubrica");
            lRes.Rows.Add("S-1020", "evtTabLotacao");
            lRes.Rows.Add("S-1030", "evtTabCargo");
            lRes.Rows.Add("S-1200", "evtRemun");
            lRes.Rows.Add("S-1200R", "evtRemun");
            lRes.Rows.Add("S-1202", "evtRmnRPPS");
            lRes.Rows.Add("S-1207", "evtBenPrRP");
            lRes.Rows.Add("S-1210", "evtPgtos");
            lRes.Rows.Add("S-1270", "evtContratAvNP");
            lRes.Rows.Add("S-1298", "evtReabreEvPer");
            lRes.Rows.Add("S-1299", "evtFechaEvPer");
            lRes.Rows.Add("S-2200", "evtAdmissao");
            lRes.Rows.Add("S-2205", "evtAltCadastral");
            lRes.Rows.Add("S-2206", "evtAltContratual");
            lRes.Rows.Add("S-2300", "evtTSVInicio");
            lRes.Rows.Add("S-2306", "evtTSVAltContr");
            lRes.Rows.Add("S-2400", "evtCdBenefIn");
            lRes.Rows.Add("S-2410", "evtCdBenIn");
            lRes.Rows.Add("S-2405", "evtCdBenefAlt");
            lRes.Rows.Add("S-2210", "evtCAT");
            lRes.Rows.Add("S-2220", "evtMonit");
            lRes.Rows.Add("S-2230", "evtAfastTemp");
            lRes.Rows.Add("S-2230-R", "evtAfastTemp");
            lRes.Rows.Add("S-2231", "evtCessao");
            lRes.Rows.Add("S-2231-R", "evtCessao");
            lRes.Rows.Add("S-2240", "evtExpRisco");
            lRes.Rows.Add("S-2299", "evtDeslig");
            lRes.Rows.Add("S-2399", "evtTSVTermino");
            lRes.Rows.Add("S-3000", "evtExclusao");


            return lRes;
        }
        /// <summary>
        /// Returns the event code for a schema text, or "NAO ENCONT" when getLinhaTBL finds no
        /// matching row. The whole line read from Envio.xml is passed as the search value, and the
        /// map table is rebuilt and disposed on each call.
        /// </summary>
        private string getCodTblBySch(string txtComSch)
        {
            string lRes = "NAO ENCONT";
            DataTable lTblInfCab = getTblInfCab();
            DataRow lLinInfCab = utils.getLinhaTBL(lTblInfCab, "DESCRICAO", txtComSch);
            if (lLinInfCab != null)
                lRes = lLinInfCab["CODIGO"].ToString();

            lTblInfCab.Dispose();
            lTblInfCab = null;
            return lRes;
        }
        /// <summary>
        /// Lists the lot folders that have RetornoEnvio.xml but no RetornoProtocolo.xml, with lot
        /// number, date, event code and path, newest lot number first. Lots whose schema maps to a
        /// different code than codTbl are dropped. A lot with no Envio.xml, or with no schema line,
        /// is still listed with an empty type.
        /// </summary>
        private DataTable getDiretSemRet(string codTbl)
        {
            utils.inicParada("Aguarde, buscando lotes sem retorno...");
            DataTable lRes = new DataTable();
            lRes.Columns.Add("LOTE", typeof(int));
            lRes.Columns.Add("DATA");
            lRes.Columns.Add("TIPO");
            lRes.Columns.Add("DIRETORIO");
            DirectoryInfo lPastaDos = new DirectoryInfo(Application.StartupPath + "\\Dados\\ESocial\\" + FInsti.Cnpj.Value.ToString());
            // A missing institution directory yields no folders and an empty table.
            DirectoryInfo[] lPastas = lPastaDos.Exists ? lPastaDos.GetDirectories() : new DirectoryInfo[0];
            string lDataLot = "";
            string lCodTbl = "";
            foreach (DirectoryInfo lPast in lPastas)
            {
                lDataLot = "";
                lCodTbl = "";
                utils.cancParada(lPastas.Length, false);
                if (File.Exists(lPast.FullName + "\\RetornoEnvio.xml"))
                    if (!File.Exists(lPast.FullName + "\\RetornoProtocolo.xml"))
                    {
                        if (File.Exists(lPast.FullName + "\\Envio.xml"))
                        {
                            StreamReader lStrRea = new StreamReader(lPast.FullName + "\\Envio.xml", System.Text.Encoding.Default);
                            string lLin = lStrRea.ReadLine();
                            // Reading stops at end of file or at the first blank line, so only the
                            // header lines before a blank line are examined.
                            while (lLin != null && !lLin.Trim().Equals(""))
                            {
                                if (lLin.Contains("evento Id="))
                                {
                                    // The trimmed line is cut to eight characters at a fixed
                                    // offset, and getDatByNumer reads them as a numeric date.
                                    lLin = lLin.Trim().Substring(29, 8);
                                    lDataLot = Funcoes.getDatByNumer(Funcoes.StrToInt(lLin)).ToString("dd/MM/yyyy");
                                }
                                else if (lLin.Contains("schema/evt"))
                                {
                                    lCodTbl = getCodTblBySch(lLin);
                                    // An unknown schema returns "NAO ENCONT", which also differs
                                    // from codTbl, so such lots are marked "DESVIA" and dropped as
                                    // well.
                                    if (!lCodTbl.Equals(codTbl))
                                        lCodTbl = "DESVIA";
                                }
                                lLin = lStrRea.ReadLine();
                                // The loop ends once both the date and the code are found, after
                                // the next line has already been read.
                                if (!lDataLot.Equals("") && !lCodTbl.Equals("")) break;
                            }
                            lStrRea.Close();
                            lStrRea.Dispose(); lStrRea = null;
                        }
                        if (!lCodTbl.Equals("DESVIA"))
                            lRes.Rows.Add(Funcoes.StrToIntDef(Funcao.soNumero(lPast.Name), 0), lDataLot, lCodTbl, lPast.FullName);
                    }
            }
            lRes.DefaultView.Sort = "LOTE desc";
            // ToTable copies the sorted view into a new table, so callers get rows in descending
            // lot order.
            lRes = lRes.DefaultView.ToTable();

            lPastas = null;
            lPastaDos = null;

            utils.finalParada();
            return lRes;
        }
        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
