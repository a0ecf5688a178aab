using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Root.Reports;

namespace Folha.classes
{
    /// <summary>
    /// Payroll of one month for the transparency portal: one row per link with name, masked CPF,
    /// position, unit, earnings, deductions and net pay, built in the constructor from the
    /// payrolls of the month (FOLHA.MES_FOLHA).
    /// tpExec '1' and '3' lay it out as a PDF (Save); '3' also writes the rows into the portal's
    /// MySQL table CONTRACHEQUE; '4' sends porttransp.pdf and porttransp.csv to the web server
    /// folder yyyy\MM (the files popRemPorTrans removes); '5' makes Save write a ';' separated
    /// .csv file instead of the PDF.
    /// Events: cfgEvDent "TUDO" takes every event, otherwise only the event codes listed
    /// (comma separated); the codes in cfgEvFora are left out. With ehOld the portal settings
    /// (PorTrans_*) come from configura.xml, otherwise from CONF_EXTRAS, as relPortTransp keeps
    /// its own settings.
    /// </summary>
    public class portTranspPDF : Report
    {
        private FontDef fontDef_Helvetica = null;
        private double rPosLeft = 5.0, rPosRight = 205, rPosTop = 12, rPosBottom = 285;
        private string FCompet;
        private bool FEhOld;
        private char FTpExec;
        private DataTable FTbl;

        public portTranspPDF(string compet, string cfgEvFora, string cfgEvDent, bool ehOld, char tpExec)
        {
            FCompet = compet;
            FEhOld = ehOld;
            FTpExec = tpExec;
            FTbl = getTblPortal(compet, cfgEvFora, cfgEvDent);
            if (tpExec != '5')
                geraPDF();
            if (tpExec == '3')
                gravPortalMySQL();
        }

        /// <summary>
        /// One row per link (CODIG_VINCU) of the month, with the totals of the events taken.
        /// </summary>
        private static DataTable getTblPortal(string compet, string cfgEvFora, string cfgEvDent)
        {
            string listDent = "," + cfgEvDent.Replace(" ", "") + ",";
            string listFora = "," + cfgEvFora.Replace(" ", "") + ",";
            bool todos = cfgEvDent.Trim().ToUpper().Equals("TUDO") || cfgEvDent.Trim().Equals("");

            DataTable tbl = new DataTable();
            tbl.Columns.Add("CODIG_VINCU");
            tbl.Columns.Add("NOME");
            tbl.Columns.Add("CPF");
            tbl.Columns.Add("CARGO");
            tbl.Columns.Add("LOTACAO");
            tbl.Columns.Add("VANTAGENS", typeof(double));
            tbl.Columns.Add("DESCONTOS", typeof(double));
            tbl.Columns.Add("LIQUIDO", typeof(double));

            string sql = "select RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, C.DESCR_CARGO, SEC.DESCR_SECRE, " +
                         "IT.CODIG_EVENT, IT.TIPO_EVENT, sum(IT.VALOR_EVENT) as TOTAL " +
                         "from ITENS_RESUMO IT " +
                         "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                         "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                         "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                         "join CARGO C on RF.FUNCA_SERVI = C.CODIG_CARGO " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                         "where F.MES_FOLHA = @p0 " +
                         "group by RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, C.DESCR_CARGO, SEC.DESCR_SECRE, IT.CODIG_EVENT, IT.TIPO_EVENT " +
                         "order by S.NOMES_SERVI, RF.CODIG_VINCU";
            DataTable tblIt = utils.getTblParam(sql, Funcao.soNumero(compet));

            utils.inicParada("Aguarde, montando a relação do Portal...");
            DataRow lin = null;
            foreach (DataRow r in tblIt.Rows)
            {
                utils.cancParada(tblIt.Rows.Count, false);
                string codEvt = r["CODIG_EVENT"].ToString();
                if (listFora.Contains("," + codEvt + ",")) continue;
                if (!todos && !listDent.Contains("," + codEvt + ",")) continue;
                if (lin == null || !lin["CODIG_VINCU"].ToString().Equals(r["CODIG_VINCU"].ToString()))
                {
                    lin = tbl.NewRow();
                    lin["CODIG_VINCU"] = r["CODIG_VINCU"].ToString();
                    lin["NOME"] = r["NOMES_SERVI"].ToString();
                    lin["CPF"] = getCpfMasc(r["CPF_SERVI"].ToString());
                    lin["CARGO"] = r["DESCR_CARGO"].ToString();
                    lin["LOTACAO"] = r["DESCR_SECRE"].ToString();
                    lin["VANTAGENS"] = 0.0;
                    lin["DESCONTOS"] = 0.0;
                    tbl.Rows.Add(lin);
                }
                double vlr = Funcoes.StrToCurr(r["TOTAL"].ToString());
                if (r["TIPO_EVENT"].ToString().Equals("V"))
                    lin["VANTAGENS"] = (double)lin["VANTAGENS"] + vlr;
                else
                    lin["DESCONTOS"] = (double)lin["DESCONTOS"] + vlr;
            }
            foreach (DataRow r in tbl.Rows)
                r["LIQUIDO"] = (double)r["VANTAGENS"] - (double)r["DESCONTOS"];
            utils.finalParada();
            tblIt.Dispose();
            return tbl;
        }

        /// <summary>
        /// Only the middle digits of the CPF are shown: ***.456.789-**.
        /// </summary>
        private static string getCpfMasc(string cpf)
        {
            cpf = Funcao.soNumero(cpf).PadLeft(11, '0');
            return "***." + cpf.Substring(3, 3) + "." + cpf.Substring(6, 3) + "-**";
        }

        private void geraPDF()
        {
            utils.inicParada("Aguarde, montando o PDF...");
            fontDef_Helvetica = new FontDef(this, FontDef.StandardFont.Helvetica);
            FontProp FontDetail = new FontPropMM(fontDef_Helvetica, 1.6);
            FontProp FontHeader = new FontPropMM(fontDef_Helvetica, 1.6);
            FontHeader.bBold = true;
            double totV = 0, totD = 0;

            TableLayoutManager tlmDetail;
            using (tlmDetail = new TableLayoutManager(FontHeader))
            {
                tlmDetail.rContainerHeightMM = rPosBottom - rPosTop - 18;
                tlmDetail.tlmCellDef_Header.rAlignV = 0.5;
                tlmDetail.tlmCellDef_Default.penProp_LineBottom = new PenProp(this, 0.05, Color.LightGray);
                tlmDetail.eNewContainer += new TlmBase.NewContainerEventHandler(Tlm_NewContainer);
                TlmColumn col;
                col = new TlmColumnMM(tlmDetail, "NOME", 48);
                col.tlmCellDef_Default.tlmTextMode = TlmTextMode.OneLineCutted;
                col = new TlmColumnMM(tlmDetail, "CPF", 20);
                col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 0.5;
                col = new TlmColumnMM(tlmDetail, "CARGO", 40);
                col.tlmCellDef_Default.tlmTextMode = TlmTextMode.OneLineCutted;
                col = new TlmColumnMM(tlmDetail, "LOTAÇÃO", 40);
                col.tlmCellDef_Default.tlmTextMode = TlmTextMode.OneLineCutted;
                col = new TlmColumnMM(tlmDetail, "VANTAGENS", 17);
                col.tlmCellDef_Header.rAlignH = 1; col.tlmCellDef_Default.rAlignH = 1;
                col = new TlmColumnMM(tlmDetail, "DESCONTOS", 17);
                col.tlmCellDef_Header.rAlignH = 1; col.tlmCellDef_Default.rAlignH = 1;
                col = new TlmColumnMM(tlmDetail, "LÍQUIDO", 17);
                col.tlmCellDef_Header.rAlignH = 1; col.tlmCellDef_Default.rAlignH = 1;

                foreach (DataRow r in FTbl.Rows)
                {
                    utils.cancParada(FTbl.Rows.Count, false);
                    tlmDetail.NewRow();
                    tlmDetail.Add(0, new RepString(FontDetail, r["NOME"].ToString()));
                    tlmDetail.Add(1, new RepString(FontDetail, r["CPF"].ToString()));
                    tlmDetail.Add(2, new RepString(FontDetail, r["CARGO"].ToString()));
                    tlmDetail.Add(3, new RepString(FontDetail, r["LOTACAO"].ToString()));
                    tlmDetail.Add(4, new RepString(FontDetail, ((double)r["VANTAGENS"]).ToString("n")));
                    tlmDetail.Add(5, new RepString(FontDetail, ((double)r["DESCONTOS"]).ToString("n")));
                    tlmDetail.Add(6, new RepString(FontDetail, ((double)r["LIQUIDO"]).ToString("n")));
                    totV += (double)r["VANTAGENS"];
                    totD += (double)r["DESCONTOS"];
                }
                tlmDetail.NewRow();
                tlmDetail.Add(0, new RepString(FontHeader, "TOTAL (" + FTbl.Rows.Count.ToString() + ")"));
                tlmDetail.Add(1, new RepString(FontDetail, ""));
                tlmDetail.Add(2, new RepString(FontDetail, ""));
                tlmDetail.Add(3, new RepString(FontDetail, ""));
                tlmDetail.Add(4, new RepString(FontHeader, totV.ToString("n")));
                tlmDetail.Add(5, new RepString(FontHeader, totD.ToString("n")));
                tlmDetail.Add(6, new RepString(FontHeader, (totV - totD).ToString("n")));
            }
            utils.finalParada();

            FontDetail.rSizeMM = 1.5;
            foreach (Page p in enum_Page)
                p.AddRT_MM(rPosRight, rPosBottom + 5, new RepString(FontDetail, p.iPageNo + " / " + iPageCount));
        }

        /// <summary>
        /// Each container of the table goes on a new page under the title lines.
        /// </summary>
        public void Tlm_NewContainer(object oSender, TlmBase.NewContainerEventArgs ea)
        {
            new Page(this);
            FontProp fontTit = new FontPropMM(fontDef_Helvetica, 2.6);
            fontTit.bBold = true;
            double meio = rPosLeft + ((rPosRight - rPosLeft) / 2);
            page_Cur.AddCT_MM(meio, rPosTop, new RepString(fontTit, getNomPortal(FEhOld)));
            fontTit.rSizeMM = 2.0;
            page_Cur.AddCT_MM(meio, rPosTop + 6, new RepString(fontTit, "PORTAL DA TRANSPARÊNCIA - FOLHA DE PAGAMENTO - COMPETÊNCIA: " + FCompet));
            page_Cur.AddMM(rPosLeft, rPosTop + 14, ea.container);
        }

        /// <summary>
        /// tpExec '5' writes the ';' separated list (a .pdf name becomes .csv); '4' saves the PDF
        /// and the list in the temp folder and sends both to the web server folder yyyy\MM; every
        /// other mode saves the PDF.
        /// </summary>
        public new void Save(string sFileName)
        {
            if (FTpExec == '5')
            {
                if (sFileName.ToLower().EndsWith(".pdf"))
                    sFileName = sFileName.Remove(sFileName.Length - 4) + ".csv";
                gravCsv(sFileName);
            }
            else if (FTpExec == '4')
            {
                string dirTemp = Application.StartupPath + @"\temp";
                if (!Directory.Exists(dirTemp)) Directory.CreateDirectory(dirTemp);
                base.Save(dirTemp + @"\porttransp.pdf");
                gravCsv(dirTemp + @"\porttransp.csv");
                string cpt = Funcao.soNumero(FCompet);
                string dirWeb = cpt.Substring(2, 4) + "\\" + cpt.Substring(0, 2) + "\\";
                auxFolWeb dadosW = new auxFolWeb();
                dadosW.UrlCtChq = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
                string msgRet = "";
                int idRet = 0;
                bool ok = dadosW.envArqByte(dirTemp + @"\porttransp.pdf", dirWeb + "porttransp.pdf", "", true, ref msgRet, ref idRet)
                          && dadosW.envArqByte(dirTemp + @"\porttransp.csv", dirWeb + "porttransp.csv", "", true, ref msgRet, ref idRet);
                dadosW = null;
                if (ok)
                    Funcao.msgInfoSimpl("Arquivos do Portal da Transparência (" + FCompet + ") enviados ao servidor!");
                else
                    Funcao.msgErroSimpl("Os arquivos do Portal não foram enviados. " + msgRet);
            }
            else
                base.Save(sFileName);
        }

        private void gravCsv(string nomArq)
        {
            StreamWriter sw = new StreamWriter(nomArq, false, Encoding.Default);
            sw.WriteLine("NOME;CPF;CARGO;LOTACAO;VANTAGENS;DESCONTOS;LIQUIDO");
            foreach (DataRow r in FTbl.Rows)
                sw.WriteLine(r["NOME"] + ";" + r["CPF"] + ";" + r["CARGO"] + ";" + r["LOTACAO"] + ";" +
                    ((double)r["VANTAGENS"]).ToString("n") + ";" + ((double)r["DESCONTOS"]).ToString("n") + ";" + ((double)r["LIQUIDO"]).ToString("n"));
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Portal settings: from configura.xml with ehOld, otherwise from CONF_EXTRAS (install-wide).
        /// </summary>
        private static string getCfgPortal(string chave, bool ehOld, string vlrPadrao)
        {
            if (ehOld)
                return utils.getVlrConfig(Application.StartupPath, chave, vlrPadrao);
            return utils.getCfgExtra(chave, -1, vlrPadrao);
        }

        /// <summary>
        /// Name of the institution shown on the portal (set by ajustFantInsti), else the
        /// institution's own name.
        /// </summary>
        private static string getNomPortal(bool ehOld)
        {
            string nome = getCfgPortal("PorTrans_Fant", ehOld, "");
            return nome.Trim().Equals("") ? Empresa.Nome : nome;
        }

        /// <summary>
        /// Connection to the portal's MySQL database, with the settings the removal screen
        /// (popRemPorTrans) shows: server PorTrans_Serv, database and user PorTrans_NomBD,
        /// password PorTrans_Pass. Returns null, with a message, when no server is set.
        /// </summary>
        private static Conexao getCnxPortal(bool ehOld, ref IDbConnection conn)
        {
            string serv = getCfgPortal("PorTrans_Serv", ehOld, "");
            if (serv.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Servidor do Portal da Transparência não configurado (PorTrans_Serv)!");
                return null;
            }
            string nomBD = getCfgPortal("PorTrans_NomBD", ehOld, "");
            Conexao cnx = new Conexao(Conexao.Banco.MySQL, nomBD, serv, nomBD, getCfgPortal("PorTrans_Pass", ehOld, ""));
            conn = cnx.getConexao();
            conn.Open();
            return cnx;
        }

        /// <summary>
        /// Executes one statement on the portal connection with the values as parameters @p0, @p1...
        /// </summary>
        private static void execPortal(Conexao cnx, IDbConnection conn, string sql, object[] vlrs)
        {
            IDbCommand cmd = cnx.getCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            for (int i = 0; i < vlrs.Length; i++)
            {
                IDbDataParameter prm = cnx.getParam();
                prm.ParameterName = "@p" + i.ToString();
                prm.Value = vlrs[i];
                cmd.Parameters.Add(prm);
            }
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// Replaces the month's rows of the portal table CONTRACHEQUE (competencia MM/yyyy) with
        /// this list.
        /// </summary>
        private void gravPortalMySQL()
        {
            IDbConnection conn = null;
            Conexao cnx = getCnxPortal(FEhOld, ref conn);
            if (cnx == null) return;
            string cpt = getCptPortal(FCompet);
            utils.inicParada("Aguarde, gravando no Portal da Transparência...");
            try
            {
                execPortal(cnx, conn, "delete from contracheque where competencia = @p0", new object[] { cpt });
                foreach (DataRow r in FTbl.Rows)
                {
                    utils.cancParada(FTbl.Rows.Count, false);
                    execPortal(cnx, conn, "insert into contracheque (competencia, nome, cpf, cargo, lotacao, vantagens, descontos, liquido) " +
                        "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                        new object[] { cpt, r["NOME"], r["CPF"], r["CARGO"], r["LOTACAO"], r["VANTAGENS"], r["DESCONTOS"], r["LIQUIDO"] });
                }
            }
            finally
            {
                utils.finalParada();
                conn.Close();
            }
            Funcao.msgInfoSimpl("Portal da Transparência atualizado: " + FTbl.Rows.Count.ToString() + " registro(s) da competência " + cpt + ".");
        }

        /// <summary>
        /// "MMyyyy" or "MM/yyyy" gives "MM/yyyy", the form the portal table keeps.
        /// </summary>
        private static string getCptPortal(string comp)
        {
            comp = Funcao.soNumero(comp);
            return comp.Length == 6 ? comp.Insert(2, "/") : comp;
        }

        /// <summary>
        /// Removes the rows of the month comp ("MMyyyy") from the portal's MySQL table.
        /// </summary>
        public static void remPortalMySQL(string comp)
        {
            IDbConnection conn = null;
            Conexao cnx = getCnxPortal(false, ref conn);
            if (cnx == null) return;
            try
            {
                execPortal(cnx, conn, "delete from contracheque where competencia = @p0", new object[] { getCptPortal(comp) });
                Funcao.msgInfoSimpl("Competência excluída do Portal com sucesso!");
            }
            catch (Exception e)
            {
                Funcao.msgErroSimpl("A competência não foi excluída!!! " + e.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Asks for the name of the institution the portal list shows in its title and keeps it
        /// in CONF_EXTRAS (PorTrans_Fant); the institution's own name clears it, an empty answer
        /// changes nothing.
        /// </summary>
        public static void ajustFantInsti()
        {
            string nome = utils.inputQuery("Informe o nome da Instituição que será exibido no Portal da Transparência:", getNomPortal(false), false);
            if (nome.Trim().Equals("")) return;
            if (nome.Trim().Equals(Empresa.Nome.Trim())) nome = "";
            utils.setCfgExtra("PorTrans_Fant", -1, nome.Trim());
            Funcao.msgInfoSimpl("Nome do Portal: " + getNomPortal(false));
        }
    }
}
