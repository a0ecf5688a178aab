using System;
using System.Data;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using comum;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        private System.Windows.Forms.DataGridView listTbl;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCorrecao;
        private System.Windows.Forms.TabPage tabMonitor;
        private System.Windows.Forms.Button btnGerarXML;
        private System.Windows.Forms.DataGridView listEnviados;
        private System.Windows.Forms.Button btnLerRetorn;
        private System.Windows.Forms.MaskedTextBox edtCNPJEFR;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabCQC;
        private System.Windows.Forms.GroupBox gbOpcCQC;
        private System.Windows.Forms.RadioButton rbCQC7;
        private System.Windows.Forms.RadioButton rbCQC4;
        private System.Windows.Forms.Button btnTxtCQC;
        private System.Windows.Forms.Button btnLetRetCQC;
        private System.Windows.Forms.Button btnLocArqRetCQC;
        private System.Windows.Forms.TextBox edtArqRetCQC;
        private System.Windows.Forms.Label lblArqTXT;
        private System.Windows.Forms.DataGridView listCampCQCErr;
        private System.Windows.Forms.DataGridView listServCQCErr;
        private System.Windows.Forms.Button btnCorrCQC;
        private System.Windows.Forms.Label lblQtdCQCErr;
        private System.Windows.Forms.DataGridView listFiltErrCQC;
        private System.Windows.Forms.Button btnFiltErro;
        private System.Windows.Forms.Button btnExpCQC;
        private System.Windows.Forms.Button btnImpProtoc;
        private System.Windows.Forms.Button btnExpImpProt;
        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnInsti;
        private System.Windows.Forms.TextBox edtDescInsti;
        private System.Windows.Forms.Button btnExclProtoco;
        private System.Windows.Forms.Button btnExibCont;
        private System.Windows.Forms.Button btnOpcoesExrras;
        private System.Windows.Forms.Label lblTotQFalt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Payment month for S-1210. getWereRemuner reads it as "mm/yyyy" by prefixing "01/" and
        /// turns it into a date range and a competence value.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox edtMes1210;
        private System.Windows.Forms.Button btnAtualList;
        private System.Windows.Forms.Button btnCompFolha;
        private System.Windows.Forms.MaskedTextBox edtCNPJInsti;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Remuneration month read by getWereRemuner and forcEnvFerGozo. Text starting with "13"
        /// selects the 13th-month sheets; any other text is read as "mm/yyyy".
        /// </summary>
        public System.Windows.Forms.MaskedTextBox edtMes1200;

        /// <summary>
        /// Institution whose key goes into the institution filters and the ESOCIAL batch query, and
        /// whose ExecBco formats dates for SQL and runs some of the updates.
        /// </summary>
        Instituicao FInsti = null;

        DataTable FTblRetCQC = null;
        DataTable FTblListServCQC = null;
        DataTable FTblListPend = null;
        DataTable FTblErros = null;
        /// <summary>
        /// Environment code given to the constructor; it is written into the table for AssinadorXML
        /// and into every ESocial built for an S-3000.
        /// </summary>
        string FTpAmbien = "";
        string FChaveForc = "";
        bool FPermSelec = false;
        string FDctTransmissor = "";
        string FDirDownl = "";
        bool FNecesAtt = false;
        bool FEhSuporte= false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The environment code and the institution must be supplied here because the filter
        /// builders read FInsti.Chave without a null check.
        /// </summary>
        public frmESocial(string tpAmbient, Instituicao insti)
        {
            this.InitializeComponent();            
            FTpAmbien = tpAmbient;
            FInsti = insti;
            lblTotQFalt.Text = "";
        }

        private void ajustAutMunic(string cpoMunic, string cpoEstad, string cpoCodMunic)
        {
            // The column names are spliced into the SQL, so the caller picks which municipality,
            // state and code columns of SERVIDOR are read. Grouping yields each municipality/state
            // pair once, taken only from workers whose link status is not '2' and whose code
            // column is still empty.
            string sql = "select " + cpoMunic + ", " + cpoEstad + " from SERVIDOR S join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI " +
                         "where SV.SITUA_SERVI <> '2' and " + cpoCodMunic + " is null and " + cpoMunic + " is not null and " + cpoEstad + " is not null " +
                         "group by " + cpoMunic + ", " + cpoEstad;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ExecBanco exec = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            string codIbge = "";                        
            utils.inicParada("Aguarde, ajustando cidades compatíveis...");
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                // The lookup uses the trimmed, upper-cased names. An empty result means no code
                // was found, and the pair is left untouched.
                codIbge = ESocial.getCodIBGEMunic(r[cpoMunic].ToString().Trim().ToUpper(), r[cpoEstad].ToString().Trim().ToUpper());
                if (!codIbge.Equals(""))
                {
                    // The update matches the raw stored text rather than the trimmed text used for
                    // the lookup. It is not restricted by link status, so every SERVIDOR row with
                    // that pair gets the code.
                    sql = "update SERVIDOR set " + cpoCodMunic + " = '" + codIbge.Replace("'", "''") + "' where " +
                        cpoMunic + " = '" + r[cpoMunic].ToString().Replace("'", "''") + "' and " +
                        cpoEstad + " = '" + r[cpoEstad].ToString().Replace("'", "''") + "'";
                    exec.alterBD(sql);
                }
            }
            exec = null;
            ds.Dispose();
            utils.finalParada();
        }

        private void addTblMonSaud(ref DataTable tblList, string ordemExib, bool ehRetif)
        {
            int qtd = 0;
            string tabEsoc = "S-2220";
            string descTabEsoc = "Monitoramento da Saúde do Trabalhador";
            if (ehRetif) descTabEsoc += " (Retificadora)";
            utils.inicParada("Aguarde, verificando a tabela " + tabEsoc);
            // The _CAMPOS_ placeholder lets the same FROM/WHERE text serve for the count here and,
            // because it is stored in the row, for whatever column list later code puts in.
            string sql = "select _CAMPOS_ from SERVI_VINCU SV";
            if (Empresa.EhMultESoc)
                sql += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
            // These are inner joins, so a link is counted only if it has a health-monitoring
            // record with at least one exam. count(distinct) keeps a link with several exams at 1.
            sql += " join MONIT_SAUDE MONSA on SV.CODIG_VINCU = MONSA.CODIG_VINCU join EXAME_MONSA EXMONSA on MONSA.CODIG_MONSA = EXMONSA.CODIG_MONSA" +
                   " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + getWhereMonitSaud(ehRetif);
            DataSet ds = infoBD.ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "count(distinct(MONSA.CODIG_VINCU)) as QTDE"), ref infoBD.Conn);
            // An empty result or a non-numeric QTDE leaves qtd at 0, because StrToIntDef falls
            // back to its default.
            if (ds.Tables[0].Rows.Count > 0)
                if (Funcoes.StrToIntDef(ds.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                    qtd = Funcoes.StrToIntDef(ds.Tables[0].Rows[0]["QTDE"].ToString(), 0);
            string st = "2";
            if (ehRetif) st = "1";
            // A retification row is listed only when something is pending. A normal row is always
            // listed, even with a count of 0.
            if ((qtd > 0) || (!ehRetif))
                tblList.Rows.Add(ordemExib, tabEsoc, descTabEsoc, qtd.ToString(), "2", sql, "", st);
            ds.Dispose();
            utils.finalParada();
        }

        private void addTblCadFunc(ref DataTable tblList, string ordemExib, string codTbl, bool ehRetif)
        {
            int qtd = 0;
            string tpReg = "1";
            string descRegra = "Cadastramento Inicial do Vínculo e Admissão/Ingresso de Trabalhador";
            // codTbl selects the record type passed to getWhereS2200: "S-2300" gives "2", "S-2400"
            // gives "3", and any other code, such as S-2200, gives "1".
            if (codTbl.Equals("S-2300"))
            {
                tpReg = "2";
                descRegra = "Trabalhador Sem Vínculo de Emprego/Estatutário - Início";
            }
            else
                if (codTbl.Equals("S-2400"))
                {
                    tpReg = "3";
                    descRegra = "Cadastro de Beneficiário - Entes Públicos - Início";
                }
            if (ehRetif) descRegra += " (Retificadora)";
            // CARGO and SETOR are inner joins, so a link without a position or sector is never
            // counted. The count is per link row, not distinct.
            string sql = "select _CAMPOS_ from SERVI_VINCU SV "+
                         "left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                         "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
                         "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
            if (Empresa.EhMultESoc)
                sql += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
            sql += " where " + getWhereS2200(codTbl, tpReg, ehRetif);
            DataSet ds = infoBD.ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "count(SV.CODIG_VINCU) as QTDE"), ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                if (Funcoes.StrToIntDef(ds.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                    qtd = Funcoes.StrToIntDef(ds.Tables[0].Rows[0]["QTDE"].ToString(), 0);
            ds.Dispose();
            string st = "2";
            if (ehRetif) st = "1";
            if ((qtd > 0) || (!ehRetif))
                tblList.Rows.Add(ordemExib, codTbl, descRegra, qtd.ToString(), "2", sql, "", st);
        }

        private string getWereAfast(string codTbl, bool ehRetif)
        {
            // Several cases are checked in order. A retification filters by the send identifier. A
            // forced key selects one link and leave start date. A code ending in "R" selects
            // returns that are due. Any other code selects new leaves from the obligation date on.
            string[] chaveForc = getChaveForc(codTbl);
            string wereAfast = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "'";
            if (ehRetif)
                wereAfast += " and AF.IDENT_ENVI1 = '" + getCodRetif() + "'";
            else
            {
                if (chaveForc != null)
                    wereAfast += " and SV.CODIG_VINCU = '" + chaveForc[0].Replace("'", "''") + "' and INICI_ATEST = '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(chaveForc[1])) + "'";
                else
                {
                    if (codTbl.EndsWith("R"))
                    {
                        string consDiasLidVaca = "";
                        if (codTbl.StartsWith("S-2230"))
                            consDiasLidVaca = "AF.TIPOS_AFAST = '50' and AF.INICI_ATEST+120 >= '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "'";

                        DateTime dataServid = Funcao.getData(FInsti.ExecBco);
                        // A return needs a receipt on the leave or on the link, an end date
                        // between the obligation date and the date returned by Funcao.getData, and
                        // no termination receipt yet. The inner parentheses keep the OR with
                        // consDiasLidVaca inside that group.
                        wereAfast += " and (AF.RECIB_ESOCI is not null or SV.RECIB_ESOCI is not null) and " +
                                     "((FINAL_MATER >= '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "' and FINAL_MATER <= '" + FInsti.ExecBco.getFormDatSQL(dataServid) + "')";
                        if (!consDiasLidVaca.Equals(""))
                            wereAfast += " or (" + consDiasLidVaca + ")";
                        wereAfast += ") and AF.RECIB_ESOCI_TERM is null";
                    }
                    else
                        wereAfast += " and AF.RECIB_ESOCI is null and INICI_ATEST >= '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "'";
                }
            }
            // S-2230 takes every leave type except '83', '84' and the types for which
            // ESocial.getCodAfastEsoc returns "". S-2231 and any other code take only '83' and
            // '84'.
            if (codTbl.StartsWith("S-2230"))
            {
                TipoAfastam2[] arrTipAfast = frmAfastamento.getArrTipAfast();
                wereAfast += " and AF.TIPOS_AFAST <> '83'";
                wereAfast += " and AF.TIPOS_AFAST <> '84'";
                foreach (TipoAfastam2 tp in arrTipAfast)
                    if ((tp.Chave != 83) && (tp.Chave != 84)) //Cessão com ônus e Cessão sem ônus trato em S-2231
                        if (ESocial.getCodAfastEsoc(tp.Chave).Equals(""))
                            wereAfast += " and AF.TIPOS_AFAST <> '" + tp.Chave.ToString() + "'"; //Não inclui tipos afastamento sem código eSocial
            }
            else
                wereAfast += " and (AF.TIPOS_AFAST = '83' or AF.TIPOS_AFAST = '84')"; //Cessão com ônus e Cessão sem ônus na tabela S-2231
            // The UG alias exists only in multi mode. For example, "where UG.CODIG_INSTI = '7' and
            // AF.IDENT_ENVI1 = 'X'" becomes "where AF.IDENT_ENVI1 = 'X'". This works because every
            // branch above appends at least one " and ..." after the institution test.
            if (!Empresa.EhMultESoc)
                wereAfast = wereAfast.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and ", "");
            return wereAfast;
        }

        private string getWereRescisao(bool ehRetif, string codTbl)
        {
            string wereRescisao = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "'";
            // The default filter excludes assignment types other than '0'/null, inactive-benefit
            // records and position class '19'. "S-2399" matches exactly and takes assignments or
            // class '19' instead.
            string cons1 = " and ((SVEX.TIPO_SESSA = '0' or SVEX.TIPO_SESSA is null) and (SVEX.TPBEN_INATI is null) and (FC.CODIG_RPMCG <> '19'))";
            if (codTbl.Equals("S-2399"))
                cons1 = " and (((SVEX.TIPO_SESSA <> '0' and SVEX.TIPO_SESSA is not null) and (SVEX.TPBEN_INATI is null)) or (FC.CODIG_RPMCG = '19'))";
            wereRescisao += cons1;
            if (ehRetif)
                wereRescisao += " and RC.IDENT_ENVIO = '" + getCodRetif() + "'";
            else
            {
                string[] chaveForc = getChaveForc(codTbl);
                // A forced link returns at once with only the institution and class filters. It
                // skips the receipt and termination-code checks, so an already sent termination
                // can be selected again.
                if (chaveForc != null)
                {
                    wereRescisao += " and SV.CODIG_VINCU = '" + chaveForc[0].Replace("'", "''") + "'";
                    if (!Empresa.EhMultESoc)
                        wereRescisao = wereRescisao.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and ", "");
                    return wereRescisao;
                }

                if (codTbl.Equals("S-2299-S"))
                    wereRescisao += " and RC.RECIB_ESOCI is null and RC.CODIG_RESUM is null";
                else
                {
                    // Terminations with a nonempty receipt are left out. A termination is pending
                    // when it is blocked, or when its payroll sheet has subtype '1' and status
                    // '2'. Each DESLIGAMENTO code for which ESocial.getCodDeslig returns "" adds
                    // its own "<>" clause.
                    wereRescisao += " and RC.RECIB_ESOCI is null and ((RC.BLOQU_RESCI = '1') or ((F.SUBTP_FOLHA = '1' and F.STATU_FOLHA = '2')))";
                    DataSet ds = infoBD.ObjConexao.getDataSet("select CODIG_DESLIG from DESLIGAMENTO", ref infoBD.Conn);
                    foreach (DataRow r in ds.Tables[0].Rows)
                        if (ESocial.getCodDeslig(Funcoes.StrToInt(r["CODIG_DESLIG"].ToString())).Equals(""))
                            wereRescisao += " and RC.DESLI_RESCI <> '" + r["CODIG_DESLIG"].ToString() + "'";
                    ds.Dispose();
                }
            }
            if (!Empresa.EhMultESoc)
                wereRescisao = wereRescisao.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and ", "");
            return wereRescisao;
        }

        private void forcEnvFerGozo(ref string sql)
        {
            // This works only on the exact text produced by getWereRemuner. The S-1200 filter gets
            // a widened IDENT_ENVIO test that also takes the month's type '4' sheets already sent.
            // Any other text is treated as S-1210 and gets its receipt test widened the same way.
            // If the searched text is absent, Replace leaves sql unchanged.
            if (sql.Contains("and RF.IDENT_ENVIO is null"))
                sql = sql.Replace("and RF.IDENT_ENVIO is null", "and (RF.IDENT_ENVIO is null or (F.MES_FOLHA = '" + Funcao.soNumero(edtMes1200.Text) + "' and F.TIPO_FOLHA = '4'))");
            else //S-1210
                sql = sql.Replace("(RM.RECIB_ESOCI_1210 is null", "((RM.RECIB_ESOCI_1210 is null or (F.MES_FOLHA = '" + Funcao.soNumero(edtMes1200.Text) + "' and F.TIPO_FOLHA = '4'))");
        }

        public string getWereRemuner(string tabela, bool ehPgto = false, bool ehRetif = false)
        {
            string wereRemuner = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "'";
            bool ehDecimo = edtMes1200.Text.StartsWith("13");
            string cons1 = " and SVEX.TPBEN_INATI is null";
            // For "mm/yyyy" the first part matches the month itself. The second part also takes
            // the next month's type '4' sheet when its issue and payment dates share a month.
            string consMes1 = "(F.MES_FOLHA = '" + Funcao.soNumero(edtMes1200.Text) + "' or (F.MES_FOLHA = '" + Funcoes.StrToDate("01/" + edtMes1200.Text).AddMonths(1).ToString("MMyyyy") +
                                     "' and extract(month from F.DATA_FOLHA) = extract(month from F.PGTO_FOLHA) and F.TIPO_FOLHA = '4'))";
            string consPer1 = consMes1;
            if (tabela.Equals("COMPARA"))
            {
                if (ehPgto)
                    consPer1 = "(F.MES_FOLHA = '" + Funcao.soNumero(edtMes1200.Text) + "' and F.TIPO_FOLHA <> '4')";
                else
                    consPer1 = "(F.MES_FOLHA = '" + Funcao.soNumero(edtMes1200.Text) + "')";
            }
            if (ehPgto)
            {
                // data1 is the first day of the payment month and data2 its last day. For a 30-day
                // month, data1 is day 1 and data2 is day 30.
                DateTime data1 = Funcoes.StrToDate("01/" + edtMes1210.Text);
                DateTime data2 = data1.AddMonths(1).AddDays(-1);
                string perPesq = "between '" + FInsti.ExecBco.getFormDatSQL(data1) + "' and '" + FInsti.ExecBco.getFormDatSQL(data2) + "'";
                consPer1 = "RM.COMPE_PGTO = '" + getCptNumeric(edtMes1210.Text) + "' and " +
                           "((F.PGTO_FOLHA " + perPesq + " or (RF.DATA_PGTO " + perPesq + " and (F.TIPO_FOLHA = '5' or F.SUBTP_FOLHA = '3'))) or (F.MES_FOLHA = '" + Funcao.soNumero(edtMes1200.Text) + "' and extract(month from F.DATA_FOLHA) = extract(month from F.PGTO_FOLHA) and F.TIPO_FOLHA = '4'))";
                if (tabela.Equals("COMPARA"))
                    consPer1 = consPer1.Remove(0, 29); //Remove o filtro especial para compativeis
            }
            if (tabela.Equals("S-1207"))
                cons1 = " and SVEX.TPBEN_INATI is not null";
            if (!ehPgto)
            {
                wereRemuner += cons1;
                wereRemuner += " and (REC.CDREC_DIRF <> '3208' or REC.CDREC_DIRF is null)"; //S-1200 e S-1202
            }
            else
                wereRemuner += " and " + consPer1;
            if (!ehPgto)
            {
                // For a 13th-month period only type '3' sheets of that year are taken. "13/yyyy"
                // becomes "13yyyy", and Substring(2) leaves "yyyy" for the LIKE suffix.
                if (ehDecimo)
                    wereRemuner += " and F.TIPO_FOLHA = '3' and F.MES_FOLHA like '%" + Funcao.soNumero(edtMes1200.Text).Substring(2) + "'";
                else
                    wereRemuner += " and F.TIPO_FOLHA <> '3' and " + consPer1;
            }
            wereRemuner += " and (F.STATU_FOLHA = '2' or F.SUBTP_FOLHA = '2' or F.SUBTP_FOLHA = '4') and IT.VALOR_EVENT > 0";
            // Outside a retification, the S-1200 family takes unsent sheets and COMPARA takes sent
            // ones. The payment filter takes sheets whose remuneration is sent and has a receipt
            // but still lacks the S-1210 receipt; COMPARA payment adds no send test.
            if (!ehRetif)
            {
                if (!ehPgto)
                {
                    if (tabela.Equals("COMPARA"))
                        wereRemuner += " and RF.IDENT_ENVIO is not null";
                    else
                        wereRemuner += " and RF.IDENT_ENVIO is null";
                }
                else
                {
                    if (!tabela.Equals("COMPARA"))
                        wereRemuner += " and RF.IDENT_ENVIO is not null and (RM.RECIB_ESOCI_1210 is null and RM.RECIB_ESOCI is not null)";
                }
            }
            if ((tabela.Equals("S-1200") || (tabela.Equals("COMPARA"))) && (!ehPgto))
                wereRemuner += " and (RF.TPPRE_RESUM = '1' and (SVEX.TPPRE_SESSA <> '2' or SVEX.TPPRE_SESSA is null) or RF.FUNCA_SERVI = '999999')";
            else if (tabela.Equals("S-1202"))
                wereRemuner += " and (RF.TPPRE_RESUM = '2' or SVEX.TPPRE_SESSA = '2' )";
            if (ehRetif)
            {
                if (ehPgto)
                    wereRemuner += " and RM.IDENT_ENVI2 = '" + getCodRetif() + "' and RM.COMPE_PGTO = '" + getCptNumeric(edtMes1210.Text) + "'";
                else
                    wereRemuner += " and RM.IDENT_ENVI1 = '" + getCodRetif() + "' and RM.COMPE_REMUN = '" + getCptNumeric(edtMes1200.Text) + "'";
            }
            if (!Empresa.EhMultESoc)
                wereRemuner = wereRemuner.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and ", "");
            return wereRemuner;
        }

        private string getWereSoRecNull()
        {
            return "where RECIB_ESOCI is null";
        }

        private string getWhereCat()
        {
            DateTime vDat = Funcoes.StrToDate("01/01/2023");
            // Accident records are taken from a fixed cutoff date on, and only while they have no
            // eSocial receipt.
            string wereCat = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and CAT.DATA_CAT >= '" + FInsti.ExecBco.getFormDatSQL(vDat) + "' and CAT.RECIB_ESOCI is null";
            if (!Empresa.EhMultESoc)
                wereCat = wereCat.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and ", "");
            return wereCat;
        }

        private string getWhereMonitSaud(bool ehRetif)
        {
            DateTime dataLimi = Funcoes.StrToDate("01/01/2023");
            string sql = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "'";
            if (ehRetif)
                sql += " and IDENT_ENVIO = '" + getCodRetif() + "'";
            else
                sql += " and UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and MONSA.DATA_ASO >= '" + FInsti.ExecBco.getFormDatSQL(dataLimi) + 
                       "' and MONSA.RECIB_ESOCI is null";
            if (!Empresa.EhMultESoc)
                sql = sql.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and ", "");
            return sql;
        }

        private string getWhereAgNociv(bool ehRetif = false)
        {
            string sql = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "'";
            if (ehRetif)
                sql += " and AGNOC.IDENT_ENVIO = '" + getCodRetif() + "'";
            else
                sql += " and (SV.SITUA_SERVI = '1' or AGNOC.DATA_AGNOC >= '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/01/2023")) + "') and AGNOC.RECIB_ESOCI is null";
            if (!Empresa.EhMultESoc)
                sql = sql.Replace("UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and ", "");
            return sql;
        }

        private string getWhereReInt()
        {
            string wereReInt = "";
            // Unlike the other builders, this one assembles each mode directly instead of removing
            // the UG test afterwards.
            if (Empresa.EhMultESoc) wereReInt = "where UG.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and RI.RECIB_ESOCI is null";
            else wereReInt = "where RI.RECIB_ESOCI is null";

            return wereReInt;
        }

        private DataRow getUltRegRecibMatr(string matricula, string codTbl, string CpoExtra, string VlrExtra)
        {
            DataRow row = null;
            // Only batches of this institution with status '2' are read. With no table code, every
            // table not ending in "S-10" is searched. Ordering by date and then batch code, both
            // descending, makes the first hit the newest receipt.
            string sql = "select ES.DATA_ESOCI, ES.TABEL_ESOCI, ES.PROTO_ESOCI, ES.CODIG_ESOCI, ES.RECIB_ESOCI, ES.AMBIE_ESOCI, ES.SITUA_ESOCI, ES.AVULS_ESOCI from ESOCIAL ES where " +
                         "ES.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and " +                            
                         "ES.SITUA_ESOCI = '2' ";
            if (!codTbl.Equals(""))
                sql += " and ES.TABEL_ESOCI = '" + codTbl + "'";
            else
                sql += " and ES.TABEL_ESOCI not like '%S-10'";
            sql += " order by DATA_ESOCI desc, CODIG_ESOCI desc";
            DataSet dadESocial = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable tblRowMatr;
            string msgProc = "";
            DataTable tblLinha = new DataTable();
            tblLinha.Columns.Add("DATA");
            tblLinha.Columns.Add("LOTE");
            tblLinha.Columns.Add("PROTOCOLO");
            tblLinha.Columns.Add("RECIBO");
            DataRow[] rowsFin;
            //Varre os lotes eSocial em ordem decrescente de data/código, para buscar o último recibo da matrícula
            bool ehEncont = false;
            foreach (DataRow r in dadESocial.Tables[0].Rows)
            {
                // Each batch is expanded through getTblEnvRetorn. Batches whose table has no
                // MATRICULA column are skipped.
                tblRowMatr = getTblEnvRetorn(r["CODIG_ESOCI"].ToString(), r["TABEL_ESOCI"].ToString(), true, ref msgProc, false);
                if (Funcoes.columExist(tblRowMatr, "MATRICULA"))
                {
                    if (CpoExtra.Equals(""))
                        rowsFin = tblRowMatr.Select("MATRICULA = '" + matricula + "'");
                    else
                        rowsFin = tblRowMatr.Select("MATRICULA = '" + matricula + "' and " + CpoExtra + " = '" + VlrExtra + "'");
                    foreach (DataRow r1 in rowsFin)
                    {
                        if (!r1["RECIBO"].ToString().Equals(""))
                        {
                            // The row found is built from the batch date, batch code and protocol
                            // plus the receipt of the matching row. Null is returned when no batch
                            // has a nonempty receipt for the link.
                            row = tblLinha.NewRow();
                            row["DATA"] = Funcoes.StrToDate(r["DATA_ESOCI"].ToString()).ToString("dd/MM/yyyy");
                            row["LOTE"] = r["CODIG_ESOCI"].ToString();
                            row["PROTOCOLO"] = r["PROTO_ESOCI"].ToString();
                            row["RECIBO"] = r1["RECIBO"].ToString();
                            ehEncont = true;
                            tblLinha.Dispose();
                            break;
                        }
                    }
                    if (ehEncont) break;
                }
                tblRowMatr.Dispose();
            }
            dadESocial.Dispose();

            return row;
        }

        private void ajustRetLicMater()
        {            
            utils.inicParada("Aguarde, ajustando retorno af. maternidade...");
            string sql = "select AF.CODIG_VINCU, AF.INICI_ATEST from SERVI_VINCU SV";
            if (Empresa.EhMultESoc)
                sql += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
            // The same filter as the S-2230 return listing is used, narrowed to type '50', so only
            // leaves that would appear there are adjusted.
            sql += " join AFAST_MATERNIDADE AF on SV.CODIG_VINCU = AF.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                    getWereAfast("S-2230-R", false) + " and AF.TIPOS_AFAST = '50'";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                // A leave whose start plus 120 days falls before the obligation date gets the
                // marker 'ANTES_OBRIGACAO' as its termination receipt. This makes the return
                // filter, which requires RECIB_ESOCI_TERM to be null, drop it. For example, a
                // start 200 days before the obligation date ends 80 days before it.
                if (Funcoes.StrToDate(r["INICI_ATEST"].ToString()).AddDays(120) < Funcoes.StrToDate(ESocial.getDatObrgSocial()))
                    FInsti.ExecBco.alterBD("update AFAST_MATERNIDADE set RECIB_ESOCI_TERM = 'ANTES_OBRIGACAO' " +                                        
                                            "where CODIG_VINCU = '" + r["CODIG_VINCU"].ToString() + "'  and INICI_ATEST = '" +
                                            FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(r["INICI_ATEST"].ToString())) + "'");
                else
                {
                    // Otherwise the receipt of the newest sent S-2230-R batch row for that link is
                    // reused when that row's FINAL_AFAST equals start plus 120 days. With no such
                    // row, the leave stays pending.
                    DataRow rowUltReg = getUltRegRecibMatr(r["CODIG_VINCU"].ToString(), "S-2230-R", "FINAL_AFAST", Funcoes.StrToDate(r["INICI_ATEST"].ToString()).AddDays(120).ToString("dd/MM/yyyy"));
                    if (rowUltReg != null)
                        FInsti.ExecBco.alterBD("update AFAST_MATERNIDADE set RECIB_ESOCI_TERM = '" + rowUltReg["RECIBO"].ToString().Replace("'", "''") + "' " +
                                           "where CODIG_VINCU = '" + r["CODIG_VINCU"].ToString() + "'  and INICI_ATEST = '" +
                                           FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(r["INICI_ATEST"].ToString())) + "'");
                }
            }
            ds.Dispose();
            utils.finalParada();
        }

        private void addTblAfast(ref DataTable tblList, string ordemExib, string codTbl, bool ehREtif)
        {
            utils.inicParada("Aguarde, verificando a tabela " + codTbl);
            string descRegra = "Afastamento Temporário";
            // An S-2231 prefix gives the assignment description, and an "R" suffix marks a return.
            // Retification and return can both be appended.
            if (codTbl.StartsWith("S-2231"))
                descRegra = "Cessão/Exercício em Outro Órgão";
            if (ehREtif) descRegra += " (A Retificar)";
            if (codTbl.EndsWith("R")) descRegra += " (Retorno)";
            string sql = "select _CAMPOS_ from SERVI_VINCU SV join AFAST_MATERNIDADE AF on SV.CODIG_VINCU = AF.CODIG_VINCU";
            if (Empresa.EhMultESoc)
                sql += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
            sql += " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + getWereAfast(codTbl, ehREtif);
            // The count is per leave row (AF.CODIG_VINCU, not distinct), so a link with two
            // pending leaves counts 2.
            DataSet ds = infoBD.ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "count(AF.CODIG_VINCU) as QTDE"), ref infoBD.Conn);
            string st = "2";
            if (ehREtif) st = "1";
            int qtd = 0;
            if (ds.Tables[0].Rows.Count > 0)
                if (Funcoes.StrToIntDef(ds.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                    qtd = Funcoes.StrToIntDef(ds.Tables[0].Rows[0]["QTDE"].ToString(), 0);
            ds.Dispose();
            if ((qtd > 0) || (!ehREtif))
                tblList.Rows.Add(ordemExib, codTbl, descRegra, qtd.ToString(), "2", sql, "", st);            
            utils.finalParada();
        }
            /// <summary>
        /// Reads RetornoEnvio.xml in a batch folder. Returns the send protocol, or "" when the
        /// folder has no reply or the batch was refused; for a refusal descrRetorno gets
        /// "code - text". temRetProcess tells whether the processing reply (RetornoProtocolo.xml)
        /// is already in the folder.
        /// </summary>
        public static string getProtocDiret(string dirEnvio, ref string descrRetorno, ref bool temRetProcess)
        {
            string protoc = "";
            temRetProcess = false;
            // A null or empty folder returns "" with temRetProcess false and descrRetorno
            // untouched.
            if (dirEnvio == null || dirEnvio.Equals(""))
                return protoc;
            if (System.IO.File.Exists(dirEnvio + "\\RetornoEnvio.xml"))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(dirEnvio + "\\RetornoEnvio.xml", System.Text.Encoding.Default);
                string xml = sr.ReadToEnd();
                sr.Close();
                sr.Dispose();
                string cdResp = Funcoes.getVlrTag("cdResposta", xml);
                // Only code "201" yields a protocol. Any other nonempty code fills descrRetorno. A
                // file without cdResposta returns "" and leaves descrRetorno as it was.
                if (cdResp.Equals("201"))
                    protoc = Funcoes.getVlrTag("protocoloEnvio", xml);
                else if (!cdResp.Equals(""))
                    descrRetorno = cdResp + " - " + Funcoes.getVlrTag("descResposta", xml);
            }
            // This is checked whether or not RetornoEnvio.xml exists.
            temRetProcess = System.IO.File.Exists(dirEnvio + "\\RetornoProtocolo.xml");
            return protoc;
        }

        /// <summary>
        /// Adds one batch to the table handed to AssinadorXML (the columns it reads: file, batch
        /// code, send protocol and environment).
        /// </summary>
        private void addRegEnvAssinad(ref DataTable tbl, string nomArquivo, string codEsocial, string protocolo)
        {
            // Columns are created on the first call, so callers can pass a new empty DataTable.
            // Rows.Add fills them by position in this order.
            if (tbl.Columns.Count == 0)
            {
                tbl.Columns.Add("NOME_ARQUI");
                tbl.Columns.Add("CODIG_ESOCI");
                tbl.Columns.Add("PROTO_ENVIO");
                tbl.Columns.Add("TIPO_AMBIE");
            }
            tbl.Rows.Add(nomArquivo, codEsocial, protocolo, FTpAmbien);
        }

        /// <summary>
        /// Queues an S-3000 (exclusion) of the receipt nrRecibo of event codTbl for the CPF; remun
        /// gives the payroll period for S-1200/S-1210 receipts. chavEsocial, when given, is the
        /// batch the excluded event came from.
        /// </summary>
        private void addEvtExclusao(string codTbl, string cpf, string nrRecibo, string chavEsocial, RemunerMes remun)
        {
            // A new ESocial is built for each exclusion and given this form's environment. The
            // batch key is set only when one is supplied.
            ESocial esoc = new ESocial(FInsti);
            esoc.fieldByName("AMBIE_ESOCI").Value = FTpAmbien;
            if (!chavEsocial.Equals(""))
                esoc.fieldByName("CODIG_ESOCI").Value = chavEsocial;
            string idEvto = "";
            // The CPF is reduced to digits first. The table returned and idEvto are discarded, so
            // only the effects of getS3000 itself remain.
            DataTable tbl = esoc.getS3000(ref idEvto, "", Funcao.soNumero(cpf), nrRecibo, codTbl, remun);
            if (tbl != null)
                tbl.Dispose();
            esoc = null;
        }

        /// <summary>
        /// For an occurrence that means the event already exists in eSocial (code 106) the
        /// "receipt" becomes OCORRENCIA_&lt;code&gt;, which the return processing treats apart;
        /// any other occurrence leaves the receipt empty.
        /// </summary>
        private static string getRecibDuplOuIndevid(string codOcorr)
        {
            // The pipes require a whole-code match. "106" gives "OCORRENCIA_106", while "10" or
            // "06" give "" because "|10|" and "|06|" are not in "|106|".
            if ("|106|".Contains("|" + codOcorr.Trim() + "|"))
                return "OCORRENCIA_" + codOcorr.Trim();
            return "";
        }

        /// <summary>
        /// Shows the pending messages (column MENSAGEM) in a list window.
        /// </summary>
        private void exibRelPend(DataTable tbl, string titulo)
        {
            // tbl must have a MENSAGEM column; it is the only column shown.
            frmCargo.exbRelFunc(tbl, titulo, true, new ColReport[] { new ColReport() { FieldName = "MENSAGEM", Display = "Pendência", Tamanho = 900 } });
        }
    }
}
