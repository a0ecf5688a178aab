/*
 * Imports records from spreadsheets, DBF or Access files, or another database into the local
 * payroll base, and also offers one-off repair tools for codes, situations, accounts and dates.
 * btnOk_Click drives the import. It loads the CSV config files found beside the source and maps
 * each source row to the target layout through the column map and the substitution, lookup,
 * condition and concatenation rules. It then hands the prepared table to one Migracao instance.
 * getVlrSubs, taNoFiltro and getNovNomCpo apply the per-field rules, addEvtoResum builds payroll
 * lines, and geraNovoReg with ajustFkAddNewBase rewrite keys through CHAVE_ANTER when merging into
 * an existing base. In automatic mode the Shown handler must run first, because it checks the
 * radio button and loads the date format before it calls btnOk_Click. The other buttons each run
 * their own set of updates, mostly renumbering codes and repointing every foreign key, or
 * exporting and splitting data.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using auxVB;
using comum;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Dialog that groups data migration into the payroll base with a set of one-off database
    /// adjustments; the record type is chosen by radio button. A non-empty NomContCheck names the
    /// radio button to use. The form then runs the migration on Shown without questions and closes.
    /// FCodUcAddNewBase above 0 merges records into an existing base: the column map is identity,
    /// config files are not written, and keys are remapped through CHAVE_ANTER.
    /// </summary>
    public class frmMigraPlanilha : frmDialogo
    {
        #region Campos

        /// <summary>
        /// Keeps the last searched folder as the default for the next search.
        /// </summary>
        private string FDirPlan = "";
        /// <summary>
        /// Besides selecting the radio button, an empty value is what makes btnOk_Click show the
        /// mapping dialog, the confirmation question, the preview offer and the closing report. It
        /// is public so the caller can read it after the form closes.
        /// </summary>
        public string NomContCheck = "";
        /// <summary>
        /// Query run against ObjCnx when a source connection is used. It may start with
        /// _AJUSTA_CONTAS_ or _AJUSTA_DEMISS_ and may end with a "_|" list of fixed column values;
        /// btnOk_Click strips both parts before the query runs.
        /// </summary>
        public string Sql = "";
        /// <summary>
        /// ObjCnx and Conn describe the source base, if any; a null Conn means btnOk asks for a
        /// file. objCnxResumao and ConnResumao are only passed on to migrFinanc.
        /// </summary>
        public Componentes.SYRELIN.Bases.Conexao ObjCnx = null;
        public System.Data.IDbConnection Conn = null;
        public Componentes.SYRELIN.Bases.Conexao objCnxResumao = null;
        public System.Data.IDbConnection ConnResumao = null;
        /// <summary>
        /// Shown and FormClosing find the record-type radios by scanning this box's direct child
        /// controls, so a new type radio has to be placed inside this group box to be selectable by
        /// name.
        /// </summary>
        private GroupBox grBxtipoEvto;
        private SYRELINRadioButton rbTp_Servidor;
        private SYRELINRadioButton rbTp_TipEvent;
        private SYRELINRadioButton rbTp_Secao;
        private SYRELINRadioButton rbTp_UnOrc;
        private SYRELINRadioButton rbTp_ServVinc;
        private SYRELINRadioButton rbTp_Cargo;
        /// <summary>
        /// Checking this changes most of btnOk_Click: no objPasta is built, config rows are
        /// selected under the name RESUMAO, substitutions are skipped for spreadsheet sources, and
        /// rows go through addEvtoResum instead of being added one to one.
        /// </summary>
        private SYRELINRadioButton rbTp_Resumao;
        private Button btnAbrirOutBD;
        private SYRELINRadioButton rbTp_Depend;
        private SYRELINRadioButton rbTp_Insti;
        private SYRELINRadioButton rbTp_Afast;
        private SYRELINRadioButton rbTp_Ferias;
        private SYRELINRadioButton rbTp_Diarias;
        private Button btnAjustFer;
        private Button btnAjustComFol;
        private Button btnSubsModel;
        /// <summary>
        /// Builds a RESUMAO spreadsheet from a RAIS text file; see button1_Click.
        /// </summary>
        private Button button1;
        private Button btnAjusCargGraudo;
        private Button btnAjustObsAlvato;
        private Button btnDtAdmMenorFolha;
        private Button btnAjusUOGrauda;
        private Button btnAjustSitFunc;
        private Button btnLocPlanilha;
        private Label label1;
        /// <summary>
        /// Only the exact text yyyyMMdd changes behaviour in btnOk_Click, where it turns on date
        /// conversion for date fields. The value is loaded from and saved back to the FMTDTMIGRA
        /// extra setting.
        /// </summary>
        private TextBox edtFormatData;
        private Button btnResumBase;
        private SYRELINRadioButton rbTp_UnGestor;
        /// <summary>
        /// Public so a caller can tick it before the run. When checked, Migracao gets ComMsgErro
        /// false, and btnOk_Click skips creating the placeholder job and budget unit for each
        /// vinculo.
        /// </summary>
        public CheckBox chBxSemMsg;
        /// <summary>
        /// Set on Shown when the source is a complete RESUMAO base; it suppresses the origin tag in
        /// payroll titles.
        /// </summary>
        bool FEhResumCompl = false;
        private SYRELINRadioButton rbTp_SitFunc;
        private Button btnFatiarPlanilha;
        private Button btnAjusSecaoGrauda;
        private Button btnAjustCta;
        private Button btnAjustApel;
        private Button btnAjustDtDemiss;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public; a caller makes it visible to switch the form into the web-configured layout that
        /// the Shown handler sets up, with this label covering the radio group.
        /// </summary>
        public Label lblMigrDirect;
        /// <summary>
        /// Code of the control unit that records are merged under; 0 means a normal import.
        /// </summary>
        private int FCodUcAddNewBase = 0;
        /// <summary>
        /// Suffix for progress captions on the financial path and for Migracao.MsgAguarde; an empty
        /// value keeps the generic captions.
        /// </summary>
        private string FMsgAguarde = "";
        /// <summary>
        /// Used only to extend lblMigrDirect's text with the competence in the Shown handler.
        /// </summary>
        private string FCompet = "";
        private Button btnMigraLog;
        private Button btnAjusSitFuncGrauda;
        /// <summary>
        /// The value "1" turns on the extra rules in btnOk_Click: downloading afastamento
        /// substitutions, reading situations from the source, the EFETIVO adjustment and the
        /// afastamento date shift. No other value is tested in this form.
        /// </summary>
        private String FTpSistImport = "";
        private SYRELINRadioButton rbTp_UnContr;
        private Button btnAlterMatric;
        #endregion

        /// <summary>
        /// An empty tpSistImport falls back to the program-wide setting from frmPrincipal.
        /// </summary>
        public frmMigraPlanilha(string nomContCheck, int codUCAddNew, string msgAguarde, string compet, string tpSistImport)
        {
            // InitializeComponent must run first so the controls exist; the fields assigned after
            // it are read only later, in the Shown handler and in btnOk_Click.
            InitializeComponent();
            NomContCheck = nomContCheck;
            FCodUcAddNewBase = codUCAddNew;
            FMsgAguarde = msgAguarde;
            FCompet = compet;
            FTpSistImport = tpSistImport;
            if(FTpSistImport.Equals(""))
                FTpSistImport = frmPrincipal.getSoftImport();
        }
        #region Metodos

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null becomes
        /// empty. Example: AB'C becomes AB''C.
        /// </summary>
        static string sqlTxt(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only ASCII letters, digits and "_". Null or empty is rejected, and so is any
        /// accented letter such as "Ç".
        /// </summary>
        static bool ehIdentificador(string nome)
        {
            if (string.IsNullOrEmpty(nome))
                return false;
            // The c < 128 test limits letters and digits to ASCII, because char.IsLetterOrDigit
            // alone would also accept accented and other Unicode letters.
            foreach (char c in nome)
                if (!(c == '_' || (c < 128 && char.IsLetterOrDigit(c))))
                    return false;
            return true;
        }

        /// <summary>
        /// Applies the VALORES_SUBST.csv rows for one field. Rows are tried in file order, and the
        /// first one that applies wins. An exact VALOR_ERRADO match applies, compared
        /// case-insensitively. "_MAIOR_&lt;n&gt;" applies when the value is numerically above n.
        /// "_CHAVE_ANTER_" treats VALOR_CORRETO as "TABLE|FIELD" and returns FIELD of the local row
        /// whose CHAVE_ANTER equals the value. "_DEMAIS_" applies only when nothing else did, and
        /// with no rule at all the value comes back unchanged.
        /// </summary>
        string getVlrSubs(DataRow[] linhasSubs, string nomCpo, string vlrCpo)
        {
            // Starting from the input means a field with no applicable rule passes through
            // unchanged, including when linhasSubs is empty.
            string vlrRetorn = vlrCpo;
            bool achouMatch = false;
            double vlrMaior = 0;
            // First pass: only exact-value, _MAIOR_ and _CHAVE_ANTER_ rows of the same CAMPO are
            // considered; rows for other fields are ignored, and _DEMAIS_ rows are left for the
            // second pass.
            foreach (DataRow reg in linhasSubs)
            {
                // VALOR_CORRETO is read before the test because every branch below either returns
                // it or parses it as the TABLE|FIELD pair.
                string vlrAtual = reg["VALOR_CORRETO"].ToString();
                // CAMPO must match exactly, with case. Example: a row for SITUA_SERVI with
                // VALOR_ERRADO "ativo" matches the value "ATIVO", and its VALOR_CORRETO is
                // returned at once.
                if (reg["CAMPO"].ToString().Equals(nomCpo) && (
                    reg["VALOR_ERRADO"].ToString().ToUpper().Equals(vlrCpo.ToUpper()) ||
                    reg["VALOR_ERRADO"].ToString().ToUpper().Contains("_MAIOR_") ||
                    reg["VALOR_ERRADO"].ToString().ToUpper().Contains("_CHAVE_ANTER_")
                    ))
                {
                    if (reg["VALOR_ERRADO"].ToString().Equals("_CHAVE_ANTER_"))
                    {
                        string[] tblCampo = vlrAtual.Split('|');
                        // Both names are checked because they are joined into the SQL text
                        // unquoted. When the lookup finds nothing, the value is kept but still
                        // counts as a match, so "_DEMAIS_" is not applied.
                        if (tblCampo.Length > 1 && ehIdentificador(tblCampo[0].Trim()) && ehIdentificador(tblCampo[1].Trim()))
                        {
                            // The lookup runs on the local base through infoBD, not on the source
                            // connection, and only the first column of the first row found is used
                            // as the new value.
                            DataSet dsProcuraNovoVlr = infoBD.ObjConexao.getDataSet("select " + tblCampo[1].Trim() + " from " + tblCampo[0].Trim() + " where CHAVE_ANTER = '" + sqlTxt(vlrCpo) + "'", ref infoBD.Conn);
                            if (dsProcuraNovoVlr.Tables[0].Rows.Count > 0)
                                vlrRetorn = dsProcuraNovoVlr.Tables[0].Rows[0][0].ToString();
                            dsProcuraNovoVlr.Dispose();
                        }
                        achouMatch = true;
                        break;
                    }
                    else
                        if (reg["VALOR_ERRADO"].ToString().ToUpper().Contains("_MAIOR_"))
                        {
                            // The limit is the text after the last "_". Example: "_MAIOR_1000"
                            // with the value "1500" returns VALOR_CORRETO; with "800" the scan
                            // goes on.
                            vlrMaior = Funcoes.StrToCurrDef(reg["VALOR_ERRADO"].ToString().Substring(reg["VALOR_ERRADO"].ToString().LastIndexOf("_") + 1), 0);
                            // A value that does not parse counts as 0, so with a non-negative
                            // limit it never passes and the scan goes on to the next rule.
                            if (Funcoes.StrToCurrDef(vlrCpo, 0) > vlrMaior)
                            {
                                vlrRetorn = vlrAtual;
                                achouMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            vlrRetorn = vlrAtual;
                            achouMatch = true;
                            break;
                        }
                }
            }
            if (!achouMatch)
            {
                // Second pass, reached only when nothing matched above: the first _DEMAIS_ row for
                // the field gives the value. A field without one keeps its original value.
                foreach (DataRow reg in linhasSubs)
                {
                    if (reg["CAMPO"].ToString().Equals(nomCpo) && reg["VALOR_ERRADO"].ToString().ToUpper().Equals("_DEMAIS_"))
                    {
                        vlrRetorn = reg["VALOR_CORRETO"].ToString();
                        break;
                    }
                }
            }
            return vlrRetorn;
        }

        /// <summary>
        /// Adds one payroll item to tblResumao, or adds its value to an existing line. MES_FOLHA
        /// arrives as MMYYYY digits, with other characters stripped, and a five-digit value is read
        /// as a one-digit month. Months above 12 are stored as month 12: 13 yields a 13th-salary
        /// payroll, and 14 or above a complementary one. Example: "52012" becomes "052012", handled
        /// as "05/2012".
        /// </summary>
        void addEvtoResum(ref DataTable tblResumao, DataRow reg)
        {
            // The padding is written into reg itself, so the caller's row carries the six-digit
            // MES_FOLHA afterwards. Example: "52012" has 5 digits, so it becomes "052012".
            if (Funcao.soNumero(reg["MES_FOLHA"].ToString()).Length == 5)
                reg["MES_FOLHA"] = "0" + reg["MES_FOLHA"].ToString();
            string mesAno = Funcao.soNumero(reg["MES_FOLHA"].ToString());
            // The slash after two digits gives MM/YYYY. Example: "052012" becomes "05/2012", which
            // the merge filters and titles below read back.
            mesAno = mesAno.Insert(2, "/");
            string mesAnoAux = mesAno; //guardar o mes folha digitado pela migração
            // A non-numeric month part parses as 0, which the month tests below treat as a normal
            // month.
            int mesDigitado = Funcoes.StrToIntDef(mesAno.Substring(0, 2), 0);
            // Example: 13/2012 is stored with MES_FOLHA "122012" and, when TIPO_FOLHA is empty,
            // type "3". 14/2012 is also stored as "122012" but gets TIPO_FOLHA "1", COMPL_FOLHA
            // "1" and the title "FOLHA COMPLEMENTAR (MES 14/2012)".
            if (mesDigitado > 12)
                mesAno = "12" + mesAno.Substring(2);
            DataRow[] linhEvt;
            // Month-based merge. Spreadsheet rows are matched by month, event and vinculo, or by
            // CPF when the vinculo is empty. For another base the filter asks for MES_FOLHA
            // 999999. Rows added here never carry that value because the month is capped at 12, so
            // only the title-based merge below applies.
            if (ObjCnx == null)
            {
                if (!reg["CODIG_VINCU"].ToString().Equals(""))
                    linhEvt = tblResumao.Select("MES_FOLHA = '" + Funcao.soNumero(mesAno) + "' and CODIG_VINCU = '" + reg["CODIG_VINCU"].ToString() + "' and CODIG_EVENT = '" + reg["CODIG_EVENT"].ToString() + "'");
                else
                    linhEvt = tblResumao.Select("MES_FOLHA = '" + Funcao.soNumero(mesAno) + "' and CPF_SERVI = '" + reg["CPF_SERVI"].ToString() + "' and CODIG_EVENT = '" + reg["CODIG_EVENT"].ToString() + "'");
            }
            else
                linhEvt = tblResumao.Select("MES_FOLHA = '999999'");

            // The first matching line absorbs the value. Both sides are parsed as currency with 0
            // for unparsable text, so a blank VALOR_EVENT adds nothing.
            if (linhEvt.Length != 0)
                linhEvt[0]["VALOR_EVENT"] = Funcoes.StrToCurrDef(linhEvt[0]["VALOR_EVENT"].ToString(), 0) + Funcoes.StrToCurrDef(reg["VALOR_EVENT"].ToString(), 0);
            else
            {
                // The title as received is kept so it can be appended after the generated one.
                string auxTitulo = reg["TITUL_FOLHA"].ToString();
                // C# binds this else to the inner month test, so an existing TIPO_FOLHA is never
                // overwritten here; only an empty one gets 1 or 3.
                if (reg["TIPO_FOLHA"].ToString().Equals(""))
                    if (!(mesDigitado > 12))
                        reg["TIPO_FOLHA"] = "1";
                    else
                        reg["TIPO_FOLHA"] = "3";
                // Subtype and complement default to 1 and 2 only when empty; values coming from
                // the source are kept.
                if (reg["SUBTP_FOLHA"].ToString().Equals(""))
                    reg["SUBTP_FOLHA"] = "1";
                if (reg["COMPL_FOLHA"].ToString().Equals(""))
                    reg["COMPL_FOLHA"] = "2";
                // Titles of five characters or less are replaced by a generated one, and the
                // original text is appended after "_" below. Example: title "A" for 05/2012 from a
                // spreadsheet becomes "FOLHA NORMAL MES: 05/2012_A (DE PLANILHA EXCEL)".
                if (reg["TITUL_FOLHA"].ToString().Length <= 5)
                {
                    // For another base the title comes from frmCadFolha.getTitFolha, using the
                    // first day of the month-year as typed and the payroll type set above.
                    if (ObjCnx != null)
                        reg["TITUL_FOLHA"] = frmCadFolha.getTitFolha(Funcoes.StrToDate("01/" + mesAnoAux), reg["TIPO_FOLHA"].ToString());
                    else
                    {
                        // The negated test means month 13 or above, so 13 and 14 both start with
                        // the 13th-salary title before month 14 is replaced below.
                        if (!(mesDigitado < 13))
                            reg["TITUL_FOLHA"] = "FOLHA 13 SALARIO MES: ";
                        else
                            reg["TITUL_FOLHA"] = "FOLHA NORMAL MES: ";
                        reg["TITUL_FOLHA"] = reg["TITUL_FOLHA"].ToString() + mesAnoAux;
                    }
                    if (mesDigitado > 13)
                    {
                        reg["TIPO_FOLHA"] = "1";
                        reg["COMPL_FOLHA"] = "1";
                        // The year is the last four characters of mesAno, which still holds the
                        // year after the month is capped. Example: 14/2012 gives "FOLHA
                        // COMPLEMENTAR (MES 14/2012)".
                        reg["TITUL_FOLHA"] = "FOLHA COMPLEMENTAR (MES " + mesDigitado.ToString() + "/" + mesAno.Substring(mesAno.Length - 4) + ")";
                    }
                    // A complement within months 1 to 12 gets the title "COMP", plus the original
                    // text if there was one.
                    if (reg["COMPL_FOLHA"].ToString().Equals("1") && (!(mesDigitado > 12)))
                        reg["TITUL_FOLHA"] = "COMP";
                }
                if (!auxTitulo.Equals(""))
                    reg["TITUL_FOLHA"] = reg["TITUL_FOLHA"].ToString() + "_" + auxTitulo;

                // The origin tag is added only once. Titles that already carry one are left alone,
                // and a complete RESUMAO base (FEhResumCompl) gets no tag.
                if (!FEhResumCompl && !reg["TITUL_FOLHA"].ToString().ToUpper().Contains("(DE PLANILHA") && 
                    !reg["TITUL_FOLHA"].ToString().ToUpper().Contains("(IMP. DE"))
                {
                    if (ObjCnx == null)
                        reg["TITUL_FOLHA"] = reg["TITUL_FOLHA"].ToString() + " (DE PLANILHA EXCEL)";
                    else
                        reg["TITUL_FOLHA"] = reg["TITUL_FOLHA"].ToString() + " (IMP. DE OUTRA BASE)";
                }

                DataRow r;
                // Second merge level: the same final title, vinculo and event add up VALOR_EVENT
                // instead of adding a new line.
                r = utils.getLinhaTBL(tblResumao, reg, new string[] { "TITUL_FOLHA", "CODIG_VINCU", "CODIG_EVENT" });
                if (r != null)
                    r["VALOR_EVENT"] = (Funcoes.StrToCurr(r["VALOR_EVENT"].ToString()) + Funcoes.StrToCurr(reg["VALOR_EVENT"].ToString())).ToString();
                else
                {
                    // A new line copies every layout column from reg. MES_FOLHA gets the capped,
                    // digits-only month, and QUANT_EVENT goes through Funcao.fmtNum.
                    r = tblResumao.NewRow();
                    r["SEQUE_RESUM"] = reg["SEQUE_RESUM"].ToString();
                    r["TITUL_FOLHA"] = reg["TITUL_FOLHA"].ToString();
                    r["TIPO_FOLHA"] = reg["TIPO_FOLHA"].ToString();
                    r["SUBTP_FOLHA"] = reg["SUBTP_FOLHA"].ToString();
                    r["COMPL_FOLHA"] = reg["COMPL_FOLHA"].ToString();
                    r["MES_FOLHA"] = Funcao.soNumero(mesAno);
                    r["DATA_PGTO"] = reg["DATA_PGTO"].ToString();
                    r["CODIG_VINCU"] = reg["CODIG_VINCU"].ToString();
                    r["FUNCA_SERVI"] = reg["FUNCA_SERVI"].ToString();
                    r["SECAO_SERVI"] = reg["SECAO_SERVI"].ToString();
                    r["EMPRE_SERVI"] = reg["EMPRE_SERVI"].ToString();
                    r["SETOR_SERVI"] = reg["SETOR_SERVI"].ToString();
                    r["CODIG_EVENT"] = reg["CODIG_EVENT"].ToString();
                    r["TIPO_EVENT"] = reg["TIPO_EVENT"].ToString();
                    r["QUANT_EVENT"] = Funcao.fmtNum(reg["QUANT_EVENT"].ToString());
                    r["VALOR_EVENT"] = reg["VALOR_EVENT"].ToString();
                    r["TPPRE_RESUM"] = reg["TPPRE_RESUM"].ToString();
                    // CPF_SERVI is copied only when the incoming row has that column, which
                    // btnOk_Click adds to tblComDados only when the source has one.
                    if (Funcoes.columExist(reg, "CPF_SERVI"))
                        r["CPF_SERVI"] = reg["CPF_SERVI"].ToString();
                    // In merge mode the new line's FK columns are mapped to local codes before the
                    // line is added.
                    if (FCodUcAddNewBase > 0)
                        this.ajustFkAddNewBase(r, "RESUMO_FOLHA");
                    tblResumao.Rows.Add(r);
                }
            }
        }

        /// <summary>
        /// Reverse lookup in the column map. Returns "De" of the row whose "Para" is nomeCpoRPM, or
        /// "" when there is no such row or its "De" is empty.
        /// </summary>
        public static string getCpoOrigem(DataTable tblComAssCol, string nomeCpoRPM)
        {
            string ret = "";
            DataRow regAux = utils.getLinhaTBL(tblComAssCol, "Para", nomeCpoRPM);
            if (regAux != null)
                if (!regAux["De"].ToString().Equals(""))
                    ret = regAux["De"].ToString();
            regAux = null;
            return ret;
        }

        /// <summary>
        /// Returns "Para" of the row whose "De" is de. With no usable entry it returns de itself
        /// when mantOrigPadr is true, else "". In btnOk the map holds the target column in "De" and
        /// the source column in "Para".
        /// </summary>
        public static string getNovNomCpo(DataTable tblComAssCol, string de, bool mantOrigPadr)
        {
            string ret = "";
            if (mantOrigPadr)
                ret = de;
            DataRow regAux = utils.getLinhaTBL(tblComAssCol, "De", de);
            if (regAux != null)
                if (!regAux["Para"].ToString().Equals(""))
                    ret = regAux["Para"].ToString();
            regAux = null;
            return ret;
        }

        /// <summary>
        /// True when any filter row's field holds its VALOR_CORRETO, compared case-insensitively.
        /// An empty filter list gives false, and each filter's CAMPO must be a column of reg.
        /// </summary>
        bool taNoFiltro(DataRow[] linhsSubsFilt, DataRow reg)
        {
            bool achou = false;
            foreach (DataRow linFltr in linhsSubsFilt)
            {
                // The reg indexer throws when CAMPO names a column reg lacks. The comparison
                // upper-cases both sides but does not trim, so " A" does not equal "A".
                if (reg[linFltr["CAMPO"].ToString()].ToString().ToUpper().Equals(linFltr["VALOR_CORRETO"].ToString().ToUpper()))
                {
                    achou = true;
                    break;
                }
            }
            return achou;
        }

        /// <summary>
        /// A vacation period counts as taken without being closed when both enjoyment dates contain
        /// digits and PERIO_ATIVO is not "2".
        /// </summary>
        bool FeriGozSemBx(DataRow reg)
        {
            bool retBool = false;
            // soNumero strips non-digits, so a date made only of separators counts as empty and
            // the period is not flagged.
            if (!Funcao.soNumero(reg["GOZO_INICI"].ToString()).Equals("") &&
                        !Funcao.soNumero(reg["GOZO_FINAL"].ToString()).Equals("") && !reg["PERIO_ATIVO"].ToString().Equals("2"))
                retBool = true;
            return retBool;
        }

        /// <summary>
        /// Rewrites each FK column of reg that still holds a source code into the local code. This
        /// covers every FK from nomTabela to a table that has CHAVE_ANTER, and only the first
        /// column of each FK is handled. It resolves parents already imported with CHAVE_ANTER set;
        /// otherwise the fallbacks below apply.
        /// </summary>
        private void ajustFkAddNewBase(DataRow reg, string nomTabela)
        {
            // Every call fetches all foreign keys of the local schema, and btnOk_Click calls this
            // once per imported row in merge mode.
            ForeignK[] fks = infoBD.getAllFK();
            ForeignK f;
            SYRELINClassBD objClPar;
            SYRELINField campo;
            string sql;
            DataSet ds;
            // The table is resolved through the local class registry; FKs are matched against the
            // table name of its first field.
            SYRELINClassBD tblOrigem = infoBD.classByName(nomTabela);

            // Only FKs whose source table is nomTabela are handled; FKs pointing into nomTabela
            // from elsewhere are not touched here.
            for (int i = 0; i < fks.Length; i++)
                if (fks[i].TblOrig.Equals(tblOrigem.Campos[0].NomTable))
                {
                    f = fks[i];
                    objClPar = infoBD.classByName(f.TblRef);
                    // A parent without a CHAVE_ANTER field cannot be traced back to source codes,
                    // so its FK value is left as it came.
                    campo = objClPar.fieldByName("CHAVE_ANTER", false);
                    if (campo != null)
                    {
                        // The first choice is the local parent whose CHAVE_ANTER equals the source
                        // code.
                        sql = "select " + f.CpoRef[0] + " from " + f.TblRef + " where CHAVE_ANTER = '" + sqlTxt(reg[f.CpoOrig[0]].ToString()) + "'";
                        ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        // Found: the FK column takes the local key of the parent that was imported
                        // from that source code.
                        if (ds.Tables[0].Rows.Count > 0)
                            reg[tblOrigem.fieldByName(f.CpoOrig[0], true).NomField] = ds.Tables[0].Rows[0][0].ToString();
                        else
                        {
                            ds.Dispose();
                            if (f.TblRef.Equals("SERVIDOR")) //outra forma busca de matricula (o CPF é unico, mas sempre tem repetição)
                            {
                                // Reads CPF and name from the source base and matches the staff
                                // record locally by them.
                                sql = "select CPF_SERVI, NOMES_SERVI from SERVIDOR where CODIG_SERVI = '" + sqlTxt(reg[f.CpoOrig[0]].ToString()) + "'";
                                // This lookup reads the source base, so ObjCnx and Conn must be
                                // set whenever a SERVIDOR reference misses locally.
                                ds = ObjCnx.getDataSet(sql, ref Conn);
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // Only CPF and name are passed to Migracao.getServNaMarr; the
                                    // other search arguments are left empty.
                                    Servidor s = Migracao.getServNaMarr(ds.Tables[0].Rows[0]["CPF_SERVI"].ToString(), "", "", ds.Tables[0].Rows[0]["NOMES_SERVI"].ToString(), "");
                                    // When no local staff member matches, the FK keeps the source
                                    // code.
                                    if (!Funcao.chavNula(s))
                                        reg[tblOrigem.fieldByName(f.CpoOrig[0], true).NomField] = s.Chave.Value.ToString();
                                    s = null;
                                }
                            }
                            else   //pela sequencia da partimarr que já ta setado. mais eficiente, o outro tmb funciona
                            {
                                // For units, sections and jobs, the description is read from the
                                // source base and the local code is looked up by that description.
                                // When the source has the code but no local description matches,
                                // the FK is left empty.
                                string cpoAux = "";
                                // Only these four parents have a description fallback; for any
                                // other parent a local miss leaves the source code in place.
                                if (f.TblRef.Equals("CARGO"))
                                    cpoAux = "DESCR_CARGO";
                                else
                                    if (f.TblRef.Equals("SETOR"))
                                        cpoAux = "DESCR_SETOR";
                                    else
                                        if (f.TblRef.Equals("SECAO"))
                                            cpoAux = "DESCR_SECAO";
                                        else
                                            if (f.TblRef.Equals("SECRETARIA"))
                                                cpoAux = "DESCR_SECRE";
                                if (!cpoAux.Equals(""))
                                {
                                    // The source parent is queried with the FK column name, so the
                                    // parent's key column must share that name, as CODIG_CARGO
                                    // does in both tables.
                                    sql = "select " + cpoAux + " from " + f.TblRef + " where " + f.CpoOrig[0] + " = '" + sqlTxt(reg[f.CpoOrig[0]].ToString()) + "'";
                                    ds = ObjCnx.getDataSet(sql, ref Conn);
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        ds.Dispose();
                                        sql = "select " + f.CpoOrig[0] + " from " + f.TblRef + " where " + cpoAux + " = '" + sqlTxt(ds.Tables[0].Rows[0][cpoAux].ToString()) + "'";
                                        ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                                        reg[tblOrigem.fieldByName(f.CpoOrig[0], true).NomField] = "";
                                        if (ds.Tables[0].Rows.Count > 0)
                                            reg[tblOrigem.fieldByName(f.CpoOrig[0], true).NomField] = ds.Tables[0].Rows[0][0].ToString();
                                        ds.Dispose();
                                    }
                                }
                            }
                        }
                        // Disposes the result of the first local query on the path where it
                        // matched; the other paths reach here having already disposed it.
                        ds.Dispose();
                        ds = null;
                    }
                }
        }

        /// <summary>
        /// Used only when records are merged into an existing base (FCodUcAddNewBase &gt; 0). It
        /// finds or creates the local record for one source row and rewrites the row's key to the
        /// local code. It returns true only when an insert was needed and inserir() did not report
        /// success; the caller then keeps the row for the bulk migration. A false return means the
        /// record was matched or inserted here, and the caller drops the row.
        /// </summary>
        private bool geraNovoReg(SYRELINClassBD classParCol, bool sepTipTipev, DataRow reg, string nomColChave, string nomColDescr)
        {
            bool inserirReg = false;
            // Executor on the local connection, used only for the in-place CHAVE_ANTER and
            // UNCON_SECRE updates of records that already exist.
            ExecBanco ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            string codDest = "";
            if (classParCol.Campos[0].NomTable.Equals("SERVIDOR"))
            {
                // Staff are matched by CPF and name rather than by description.
                Servidor sv = Migracao.getServNaMarr(reg["CPF_SERVI"].ToString(), "", "", reg["NOMES_SERVI"].ToString(), "");
                // A staff member found by CPF and name supplies codDest. Otherwise codDest stays
                // empty and the row goes on to the free-code check.
                if (!Funcao.chavNula(sv))
                    codDest = sv.Chave.Value.ToString();
                sv = null;
            }
            else
            {
                // Vinculos pass an empty description column, and rows with a blank description are
                // not matched either; both go straight to the free-code check.
                if (!nomColDescr.ToString().Equals(""))
                    if (!reg[nomColDescr].ToString().Trim().Equals(""))
                    {
                        // Other tables match an existing local record by description. Event types
                        // also match on TIPO_TIPEV, so a credit and a debit with the same text
                        // stay apart.
                        string sql = "select " + nomColChave + " from " + classParCol.Campos[0].NomTable + " where " + nomColDescr + " = '" + sqlTxt(reg[nomColDescr].ToString()) + "'";
                        if (classParCol.Campos[0].NomTable.Equals("TIPO_EVENTO"))
                            sql += " and TIPO_TIPEV = '" + sqlTxt(reg["TIPO_TIPEV"].ToString()) + "'";
                        // btnOk_Click clears CHAVE_ANTER on the whole table before the loop, so
                        // this condition excludes only records already tied to a source row
                        // earlier in this run. The same local record is therefore not matched by
                        // two source rows.
                        sql += " and CHAVE_ANTER is null"; //caso contrario, vai achar os que ja tenho na base local
                        DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                        if (ds.Tables[0].Rows.Count > 0)
                            if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                                codDest = ds.Tables[0].Rows[0][0].ToString();
                        ds.Dispose();
                        ds = null;
                    }
            }

            // Vinculo keys are prefixed with the control-unit code so matriculas from different
            // bases do not collide. Example: unit 3 and source matricula 1020 give "3_1020".
            string auxCod = FCodUcAddNewBase.ToString() + "_" + reg[nomColChave].ToString();
            // inserirReg is fixed here from the match result. Finding the source code free below
            // does not clear it, so an unmatched row is inserted under its own source code.
            inserirReg = codDest.Equals("");
            bool temChave = false;
            if (codDest.Equals(""))
            {
                // Checks whether the source code is already taken locally. If it is free, the
                // source code is kept as the local code.
                string sql = "select " + nomColChave + " from " + classParCol.Campos[0].NomTable + " where ";
                // For vinculos the unit-prefixed code is checked, because that is the form stored
                // locally; other tables check the bare source code.
                if (classParCol.Campos[0].NomTable.Equals("SERVI_VINCU"))
                    sql += nomColChave + " = '" + sqlTxt(auxCod) + "'";
                else
                    sql += nomColChave + " = '" + sqlTxt(reg[nomColChave].ToString()) + "'";
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (ds.Tables[0].Rows.Count > 0)
                    if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                        temChave = true;
                ds.Dispose();
                ds = null;
                if (!temChave)
                    codDest = reg[nomColChave].ToString();
            }
            // Still empty here means the source code is taken or empty, so a fresh code comes from
            // each table's own sequence.
            if (codDest.Equals(""))
            {
                // Each table has its own sequence helper. TIPO_EVENTO also receives whether
                // credits and debits are numbered apart and whether this row is a credit,
                // TIPO_TIPEV "V".
                if (classParCol.Campos[0].NomTable.Equals("TIPO_EVENTO"))
                    codDest = frmTipoEvento.getSequenc((TipoEvento)classParCol, sepTipTipev, reg["TIPO_TIPEV"].ToString().Equals("V")).ToString();
                else
                    if (classParCol.Campos[0].NomTable.Equals("SERVIDOR"))
                        codDest = frmServi.getSequenc((Servidor)classParCol).ToString();
                    else
                        if (classParCol.Campos[0].NomTable.Equals("UN_GESTORA"))
                            codDest = infoBD.getSequencial(((UnidGestor)classParCol).Chave, null).ToString();
                        else
                            if (classParCol.Campos[0].NomTable.Equals("SECRETARIA"))
                                codDest = frmUnidOrcam.getSeqUO().ToString();
                            else
                                if (classParCol.Campos[0].NomTable.Equals("SETOR"))
                                    codDest = frmSetor.getSequenc((Setor)classParCol).ToString();
                                else
                                    if (classParCol.Campos[0].NomTable.Equals("SECAO"))
                                        codDest = frmSecao.getSeqSecao().ToString();
                                    else
                                        if (classParCol.Campos[0].NomTable.Equals("CARGO"))
                                            codDest = frmCargo.getSequenc((Cargo)classParCol).ToString();
                                        else
                                            if (classParCol.Campos[0].NomTable.Equals("SERVI_VINCU"))
                                            {
                                                // temChave is false here only when the source key is
                                                // empty. A vinculo whose key is already taken is not
                                                // inserted again; it is only relinked through
                                                // CHAVE_ANTER below.
                                                if (!temChave)
                                                {
                                                    // A new matricula is drawn from the vinculo sequence
                                                    // and prefixed with the unit code, like any other
                                                    // vinculo key.
                                                    codDest = frmServiVincul.getMatrSeq("", null);
                                                    auxCod = FCodUcAddNewBase.ToString() + "_" + codDest;
                                                }
                                                else
                                                    inserirReg = false;
                                            }
                                            else
                                                if (classParCol.Campos[0].NomTable.Equals("DEPENDENTE"))
                                                    codDest = infoBD.getSequencial(((Dependente)classParCol).Chave, null).ToString();
                                                else
                                                    if (classParCol.Campos[0].NomTable.Equals("INSTITUICAO"))
                                                        codDest = frmInsti.getSequenc((Instituicao)classParCol).ToString();
            }

            if (inserirReg)
                if (classParCol.Campos[0].NomTable.Equals("CARGO"))
                {
                    // This reads the source base (ObjCnx), so the key is still the source code at
                    // this point. The newest salary by start date becomes VALOR_CARGO.
                    string sql = "select CS.INICI_SALAR, CS.VALOR_SALAR from CARGO_SALARIO CS where CS.CODIG_CARGO = '" + sqlTxt(reg["CODIG_CARGO"].ToString()) + "' order by CS.INICI_SALAR desc";
                    DataSet dsCargoSal = ObjCnx.getDataSet(sql, ref Conn);
                    // With no salary rows, VALOR_CARGO keeps whatever the column mapping gave it.
                    if (dsCargoSal.Tables[0].Rows.Count > 0)
                        reg["VALOR_CARGO"] = dsCargoSal.Tables[0].Rows[0]["VALOR_SALAR"].ToString();
                    dsCargoSal.Dispose();
                    dsCargoSal = null;
                }

            // CHAVE_ANTER must receive the source key before the key is replaced further down,
            // because ajustFkAddNewBase on child tables finds this record by it. A matched record
            // that already exists gets its CHAVE_ANTER updated in place.
            if (Funcoes.columExist(reg, "CHAVE_ANTER"))
            {
                reg["CHAVE_ANTER"] = reg[nomColChave].ToString();
                if (!inserirReg)
                    ob.alterBD("update " + classParCol.Campos[0].NomTable + " set CHAVE_ANTER = '" + sqlTxt(reg[nomColChave].ToString()) + "' where " + nomColChave + " = '" + sqlTxt(codDest) + "'");
            }
            // This runs while the row's FK columns still hold source codes and before the row's
            // own key is rewritten.
            this.ajustFkAddNewBase(reg, classParCol.Campos[0].NomTable);
            // Vinculos take the unit-prefixed key, such as "3_1020"; every other table takes
            // codDest.
            if (classParCol.Campos[0].NomTable.Equals("SERVI_VINCU"))
                reg[nomColChave] = auxCod;
            else
            {
                reg[nomColChave] = codDest;
                if (classParCol.Campos[0].NomTable.Equals("SECRETARIA"))
                {
                    // Every budget unit imported in this mode is tied to the control unit of the
                    // new base. Records that were matched get the same link.
                    reg["UNCON_SECRE"] = FCodUcAddNewBase.ToString();
                    if (!inserirReg)
                        ob.alterBD("update " + classParCol.Campos[0].NomTable + " set UNCON_SECRE = '" + FCodUcAddNewBase.ToString() + "' where " + nomColChave + " = '" + sqlTxt(codDest) + "'");
                }
            }
            ob = null;
            // setValueClassBD copies the whole prepared row into the class before the insert, so
            // what gets stored is the rewritten key and the remapped FKs.
            if (inserirReg)
            {
                Funcao.setValueClassBD(ref classParCol, reg);
                if (classParCol.inserir())
                    inserirReg = false;
            }
            return inserirReg;
        }
        #endregion

        #region Eventos de controle

        /// <summary>
        /// Main migration. Reads a spreadsheet, DBF, Access file or another database and turns each
        /// source row into the target layout of the chosen record type. It can show a preview, then
        /// hands the table to Migracao. With NomContCheck set, the confirmations, the preview and
        /// the final messages are skipped.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // For this import type the afastamento substitutions must exist before the run. When
            // the file is missing it is downloaded, and the run stops if that fails.
            // Empresa.CnpjPrinc is cleared for the download call and restored right after it.
            if (rbTp_Afast.Checked && FTpSistImport.Equals("1"))
            {
                // The substitution file is expected in the folder of the event-type config path,
                // the same folder later used for a file source's config files.
                string dirEatos = Componentes.SYRELIN.Bases.Funcao.getDirArq(frmMigraAssPub.getPathConfTpEvt(""));
                if (!File.Exists(dirEatos + "\\VALORES_SUBST.csv"))
                {
                    // Remote folder name passed to buscArqByte; dirEatos is the local target
                    // folder.
                    string dirData = "Dados/arqEnviar/Import/Gerasys";
                    string erroImport = "";
                    string cnpjAux = global::Folha.classes.Empresa.CnpjPrinc;
                    global::Folha.classes.Empresa.CnpjPrinc = null;
                    auxFolWeb webuti = new auxFolWeb();
                    bool resultImport = webuti.buscArqByte("VALORES_SUBST.csv", dirData, dirEatos, false, ref erroImport);
                    webuti = null;
                    global::Folha.classes.Empresa.CnpjPrinc = cnpjAux;
                    if (!resultImport)
                    {
                        Funcao.msgErroSimpl("Houve um erro ao tentar buscar configurações dos afastamentos na web!");
                        return;
                    }
                }
            }

            // The dialog exists even when a connection is used. Its FileName then stays empty, so
            // the .mdb test further down is false for connection sources.
            OpenFileDialog fileDialog = new OpenFileDialog();

            // escolheuBD starts true so runs with a source connection continue without a file. It
            // is reused later for the confirmation answer.
            bool escolheuBD = true, gerarAjusCta = false, gerarAjusDemiss = false;
            fileDialog.Title = "Informe o arquivo com os Dados";
            string diretorio = Componentes.SYRELIN.Bases.Funcao.getDirArq(frmMigraAssPub.getPathConfTpEvt(""));
            // An Access connection is read through its Path, by frmMigraEvneVel.getDSDbase, rather
            // than through Conn.
            bool ehDBF = false;
            if (ObjCnx != null)
                ehDBF = (ObjCnx.BancoDados == Componentes.SYRELIN.Bases.Conexao.Banco.Access);
            // A file is requested only when there is no source connection. With Conn set, or with
            // an Access connection, ObjCnx must be set. The config files are then looked up next
            // to its path when that file exists.
            if (Conn == null && !ehDBF)
                escolheuBD = fileDialog.ShowDialog() == DialogResult.OK;
            else
                if (File.Exists(ObjCnx.Path))
                    diretorio = Componentes.SYRELIN.Bases.Funcao.getDirArq(ObjCnx.Path);
            if (escolheuBD)
            {
                // Each config CSV is read when present. When one is missing, an empty table with
                // the expected headers is used instead. The header-only file is written to disk
                // only outside merge mode, when FCodUcAddNewBase is 0.
                string valReplaceTabArq = diretorio + "\\" + "VALORES_SUBST.csv";
                DataTable tblValReplaceTab = null;
                if (!File.Exists(valReplaceTabArq))
                {
                    tblValReplaceTab = new DataTable();
                    tblValReplaceTab.Columns.Add("TABELA");
                    tblValReplaceTab.Columns.Add("CAMPO");
                    tblValReplaceTab.Columns.Add("VALOR_ERRADO");
                    tblValReplaceTab.Columns.Add("VALOR_CORRETO");
                    if (FCodUcAddNewBase == 0)
                        Funcoes.setCsvTbl(tblValReplaceTab, valReplaceTabArq, ';');
                }
                else
                    tblValReplaceTab = Funcoes.getTblCsv(valReplaceTabArq, ';');

                valReplaceTabArq = diretorio + "\\" + "TABEL_REORDE.csv";
                if (!File.Exists(valReplaceTabArq))
                {
                    DataTable x = new DataTable();
                    x.Columns.Add("TABELA");
                    x.Columns.Add("CAMPO_CHAVE");
                    x.Columns.Add("CAMPOS_RPM");
                    if (FCodUcAddNewBase == 0)
                        Funcoes.setCsvTbl(x, valReplaceTabArq, ';');
                    x.Dispose();
                }

                DataTable tblConcatTabArq;
                valReplaceTabArq = diretorio + "\\" + "VALORES_CONCAT.csv";
                tblConcatTabArq = null;
                if (!File.Exists(valReplaceTabArq))
                {
                    tblConcatTabArq = new DataTable();
                    tblConcatTabArq.Columns.Add("TABELA");
                    tblConcatTabArq.Columns.Add("CAMPO_RPM");
                    tblConcatTabArq.Columns.Add("TEXTO_ANTES");
                    tblConcatTabArq.Columns.Add("CAMPO_CONCAT");
                    tblConcatTabArq.Columns.Add("TEXTO_APOS");
                    if (FCodUcAddNewBase == 0)
                        Funcoes.setCsvTbl(tblConcatTabArq, valReplaceTabArq, ';');
                }
                else
                    tblConcatTabArq = Funcoes.getTblCsv(valReplaceTabArq, ';');


                DataTable dadosTblOrigFk;
                valReplaceTabArq = diretorio + "\\" + "FK_CONFIGURADAS.csv";
                dadosTblOrigFk = null;
                if (!File.Exists(valReplaceTabArq))
                {
                    dadosTblOrigFk = new DataTable();
                    dadosTblOrigFk.Columns.Add("ARQUIVO_PLAN");
                    dadosTblOrigFk.Columns.Add("TABELA");
                    dadosTblOrigFk.Columns.Add("CAMPO");
                    dadosTblOrigFk.Columns.Add("COL_ORIG_PLAN");
                    dadosTblOrigFk.Columns.Add("COL_DEST_PLAN");
                    dadosTblOrigFk.Columns.Add("COL_RETORN_PLAN");
                    dadosTblOrigFk.Columns.Add("COL_RETORN_POSINIC");
                    dadosTblOrigFk.Columns.Add("COL_RETORN_QTDPOS");
                    if (FCodUcAddNewBase == 0)
                        Funcoes.setCsvTbl(dadosTblOrigFk, valReplaceTabArq, ';');
                }
                else
                    dadosTblOrigFk = Funcoes.getTblCsv(valReplaceTabArq, ';');

                DataTable tblConfigCheck;
                valReplaceTabArq = diretorio + "\\" + "COND_TBLMIGRA.csv";
                tblConfigCheck = null;
                if (!File.Exists(valReplaceTabArq))
                {
                    tblConfigCheck = new DataTable();
                    tblConfigCheck.Columns.Add("TABELA_RPM");
                    tblConfigCheck.Columns.Add("CAMPO_COND_MIGRA");
                    tblConfigCheck.Columns.Add("CAMPO_RESULT_MIGRA");
                    tblConfigCheck.Columns.Add("CONDICAO");
                    tblConfigCheck.Columns.Add("VALOR_COND");
                    tblConfigCheck.Columns.Add("VALOR_RESULT");
                    tblConfigCheck.Columns.Add("OBS");
                    if (FCodUcAddNewBase == 0)
                        Funcoes.setCsvTbl(tblConfigCheck, valReplaceTabArq, ';');
                }
                else
                    tblConfigCheck = Funcoes.getTblCsv(valReplaceTabArq, ';');


                DataTable tblMigra = null, tblComDados = null;
                DataSet ds;

                // An Access file is taken as a RESUMAO table that is already shaped. Its rows go
                // straight into tblComDados, and tblMigra gets only the column names, so the
                // per-row mapping loop below has nothing to process.
                if (fileDialog.FileName.ToLower().Contains(".mdb"))
                {
                    string sqlBuscRESUMAO = "select * from RESUMAO";
                    // frmManad is used only to build the OleDb connection to the chosen .mdb; only
                    // its RESUMAO table is read.
                    frmManad fAux = new frmManad();
                    OleDbConnection conn = fAux.getConAcess(fileDialog.FileName);
                    OleDbDataAdapter cmd = new OleDbDataAdapter(sqlBuscRESUMAO, conn);
                    ds = new DataSet();
                    cmd.Fill(ds);
                    conn.Close();
                    fAux.Dispose();
                    tblComDados = ds.Tables[0].DefaultView.ToTable();
                    tblMigra = new DataTable();
                    for (int a = 0; a < tblComDados.Columns.Count; a++)
                        tblMigra.Columns.Add(tblComDados.Columns[a].ColumnName);
                    ds.Dispose();
                    ds = null;
                }
                else
                {
                    tblComDados = new DataTable();
                    // Same test as for the file dialog: no connection and not Access means the
                    // source is the chosen file.
                    if ((Conn == null && !ehDBF))
                    {
                        #region TAB de DADOS DBASE OU EXCEL
                        // Each file is tried as DBF first. On a null result, names containing .xls
                        // go through the OleDb Excel reader and any other name through
                        // ModelPers.getTblExcel.
                        tblMigra = ModelPers.getTblDBF(fileDialog.FileName);
                        if (tblMigra == null)
                        {
                            if (fileDialog.FileName.ToLower().Contains(".xls"))
                            {
                                string erroX = "";
                                tblMigra = ModelPers.getTblExcelByOleDB(fileDialog.FileName, ref erroX);
                            }
                            else
                                tblMigra = ModelPers.getTblExcel(fileDialog.FileName);
                        }
                        #endregion
                    }
                    else
                    {
                        DataTable CamposExtras = null;
                        string sSql = this.Sql;
                        // Both prefixes are 15 characters long, which the Remove below relies on.
                        if (sSql.StartsWith("_AJUSTA_CONTAS_") || sSql.StartsWith("_AJUSTA_DEMISS_"))
                        {
                            if (sSql.StartsWith("_AJUSTA_CONTAS_"))
                                gerarAjusCta = true;
                            else if (sSql.StartsWith("_AJUSTA_DEMISS_"))
                                gerarAjusDemiss = true;
                            // Remove _AJUSTA_CONTAS_ ou _AJUSTA_DEMISS_
                            sSql = sSql.Remove(0, 15);
                        }

                        // Fixed values after "_|" are written as NAME=value pairs, each closed by
                        // "|". Example: "select * from X_|ORIGEM=A|ANO=2012|" runs "select * from
                        // X" and sets ORIGEM to "A" and ANO to "2012" on every row. The marker
                        // must not be at position 0, and each pair needs an "=" and a closing "|".
                        if (sSql.IndexOf("_|") > 0)
                        {
                            string sBuscCposExtra = sSql.Substring(sSql.IndexOf("_|") + 2);
                            sSql = sSql.Remove(sSql.IndexOf("_|"));
                            CamposExtras = new DataTable();

                            while (sBuscCposExtra.Length > 0)
                            {
                                string cpoAdd = string.Empty;
                                string cpoAddv = string.Empty;
                                int iSeparador = sBuscCposExtra.IndexOf("=");
                                cpoAdd = sBuscCposExtra.Substring(0, iSeparador);
                                cpoAddv = sBuscCposExtra.Substring(iSeparador + 1, sBuscCposExtra.IndexOf("|") - (iSeparador + 1));
                                // CamposExtras keeps a single row. The first pair creates the
                                // column and that row, and each later pair adds a column and fills
                                // the same row.
                                if (CamposExtras.Columns.Count == 0)
                                {
                                    CamposExtras.Columns.Add(cpoAdd);
                                    CamposExtras.Rows.Add(new object[] { cpoAddv });
                                }
                                else
                                {
                                    CamposExtras.Columns.Add(cpoAdd);
                                    CamposExtras.Rows[0][cpoAdd] = cpoAddv;
                                }
                                iSeparador = sBuscCposExtra.IndexOf("|");
                                // Drops the pair just read up to its closing "|", so the loop ends
                                // when nothing follows the last "|".
                                sBuscCposExtra = sBuscCposExtra.Substring(iSeparador + 1);
                            }
                        }

                        DataSet dsFiltro;
                        // DoEvents lets the wait caption paint before a possibly long query blocks
                        // the UI thread.
                        utils.inicParada("Aguarde, abrindo a tabela...");
                        Application.DoEvents();
                        // Access sources are queried by file path; any other database uses the
                        // open connection Conn.
                        if (ObjCnx.BancoDados == Componentes.SYRELIN.Bases.Conexao.Banco.Access)
                            dsFiltro = frmMigraEvneVel.getDSDbase(sSql, ObjCnx.Path);
                        else
                            dsFiltro = ObjCnx.getDataSet(sSql, ref Conn);
                        utils.finalParada();

                        // ToTable gives a detached copy, so the DataSet can be disposed below.
                        tblMigra = dsFiltro.Tables[0].DefaultView.ToTable();

                        if (CamposExtras != null)
                        {
                            utils.inicParada("Ajustando campos fixos...");
                            // Missing columns are added first so every row can take the fixed
                            // values. A source column with the same name is overwritten on every
                            // row.
                            for (int a = 0; a < CamposExtras.Columns.Count; a++)
                                if (!Funcoes.columExist(tblMigra, CamposExtras.Columns[a].ColumnName))
                                    tblMigra.Columns.Add(CamposExtras.Columns[a].ColumnName);
                            foreach (DataRow reg in tblMigra.Rows)
                            {
                                for (int a = 0; a < CamposExtras.Columns.Count; a++)
                                    reg[CamposExtras.Columns[a].ColumnName] = CamposExtras.Rows[0][CamposExtras.Columns[a].ColumnName].ToString();
                            }
                            CamposExtras.Dispose();
                            CamposExtras = null;
                            utils.finalParada();
                        }
                        dsFiltro.Dispose();
                        dsFiltro = null;
                    }
                }

                // From here valReplaceTabArq is the config folder; the branch for the chosen type
                // appends its column-map file name.
                valReplaceTabArq = diretorio + "\\";
                DataTable tblAssocColRpm = null;
                SYRELINClassBD objPasta = null;
                // One Migracao instance carries the prepared table to the final write and
                // afterwards exposes TblRetSVRept and TblRFNaoGrav for the report.
                Migracao cadMarr = new Migracao();
                cadMarr.ComMsgErro = !this.chBxSemMsg.Checked;
                // Staff are kept unique by CPF unless the staff branch below turns it off; no
                // other type changes it.
                bool manterServUnico = true;
                DataSet dsTipEvtMigr = null;
                bool buscarEvento = false;
                bool temFeriGozSemBx = false;
                // Credit/debit separation comes from the extra setting SEPCREDDEB; only "1" turns
                // it on, and the default passed here is "2".
                bool separaTipTipev = utils.getCfgExtra("SEPCREDDEB", -1, "2").Equals("1");
                // Highest job and budget-unit codes found in the source, computed on first need
                // and then shared by every vinculo row without a code.
                int maiorCodVerba = 0, maiorCodigEmpre = 0;
                if (gerarAjusCta)
                {
                    // The adjustment modes use a Servidor object whose fields are relabelled to
                    // the table AJUSTA_CONTAS or AJUSTA_DEMISS, so the config lookups below select
                    // those rows. rbTp_TipEvent is cleared so the dispatch after the preview
                    // reaches ajustCta or ajusDemiss through its final branch rather than
                    // migrTipEvto.
                    rbTp_TipEvent.Checked = false;
                    valReplaceTabArq += "confAjustContas.csv";
                    objPasta = new Servidor();
                    // Seven fields: staff code, the bank data with check digits, and the vinculo
                    // code that ajustCta needs.
                    objPasta.Campos = new SYRELINField[7];
                    for (int i = 0; i <= 6; i++)
                    {
                        objPasta.Campos[i] = new SYRELINField();
                        objPasta.Campos[i].NomTable = "AJUSTA_CONTAS";
                    }
                    objPasta.Campos[0].NomField = "CODIG_SERVI";
                    objPasta.Campos[1].NomField = "BANCO_SERVI";
                    objPasta.Campos[2].NomField = "AGENC_SERVI";
                    objPasta.Campos[3].NomField = "DVAGENCIA";
                    objPasta.Campos[4].NomField = "CONTA_SERVI";
                    objPasta.Campos[5].NomField = "DVCONTA";
                    objPasta.Campos[6].NomField = "CODIG_VINCU";
                }
                else
                    if (gerarAjusDemiss)
                    {
                        rbTp_TipEvent.Checked = false;
                        valReplaceTabArq += "confAjustDemiss.csv";
                        objPasta = new Servidor();
                        // Two fields: the vinculo and the dismissal date that ajusDemiss writes.
                        objPasta.Campos = new SYRELINField[2];
                        for (int i = 0; i <= 1; i++)
                        {
                            objPasta.Campos[i] = new SYRELINField();
                            objPasta.Campos[i].NomTable = "AJUSTA_DEMISS";
                        }
                        objPasta.Campos[0].NomField = "CODIG_VINCU";
                        objPasta.Campos[1].NomField = "DTDEM_SERVI";
                    }
                else
                    if (rbTp_TipEvent.Checked)
                    {
                        valReplaceTabArq += "confTipoEvento.csv";
                        // objPasta is a blank instance of the target class. Its field list sets
                        // tblComDados' columns, and its table name selects the config rows below.
                        objPasta = new TipoEvento();
                    }
                    else
                        if (rbTp_Servidor.Checked)
                        {
                            valReplaceTabArq += "confServidor.csv";
                            objPasta = new Servidor();
                            // With a source database, staff are never kept unique by CPF. Only
                            // spreadsheet imports ask, and No is the default answer.
                            if (Conn != null)
                                manterServUnico = false;
                            else
                                if (MessageBox.Show("Deseja manter cadastro único(sem repetir os CPF)?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                                    manterServUnico = false;
                        }
                        else
                            if (rbTp_UnContr.Checked)
                            {
                                valReplaceTabArq += "confUnControle.csv";
                                objPasta = new UnidControl();
                            }
                            else
                                if (rbTp_UnGestor.Checked)
                                {
                                    valReplaceTabArq += "confUnGestora.csv";
                                    objPasta = new UnidGestor();
                                }
                                else
                                    if (rbTp_UnOrc.Checked)
                                    {
                                        valReplaceTabArq += "confSecretaria.csv";
                                        objPasta = new UnidOrcam();
                                    }
                                    else
                                        if (rbTp_SitFunc.Checked)
                                        {
                                            valReplaceTabArq += "confSitFuncional.csv";
                                            objPasta = new Setor();
                                        }
                                        else
                                            if (rbTp_Secao.Checked)
                                            {
                                                valReplaceTabArq += "confSecao.csv";
                                                objPasta = new Secao();
                                            }
                                            else
                                                if (rbTp_Cargo.Checked)
                                                {
                                                    valReplaceTabArq += "confCargo.csv";
                                                    objPasta = new Cargo();
                                                }
                                                else
                                                    if (rbTp_ServVinc.Checked)
                                                    {
                                                        valReplaceTabArq += "confServiVinc.csv";
                                                        objPasta = new ServiVincul();
                                                        // Vinculos need situações funcionais. When SETOR is
                                                        // empty it is seeded from RPM_SETOR first.
                                                        ds = infoBD.ObjConexao.getDataSet("select * from SETOR", ref infoBD.Conn);
                                                        if (ds.Tables[0].Rows.Count == 0)
                                                        {
                                                            ds.Dispose();
                                                            ds = infoBD.ObjConexao.getDataSet("select * from RPM_SETOR", ref infoBD.Conn);
                                                            cadMarr.TblSitFunc = new DataTable();
                                                            // addCposObjTbl gives TblSitFunc the Setor columns.
                                                            // Each RPM_SETOR row fills only the first two
                                                            // columns, code and description.
                                                            cadMarr.addCposObjTbl(new Setor(), ref cadMarr.TblSitFunc);
                                                            foreach (DataRow x in ds.Tables[0].Rows)
                                                                cadMarr.TblSitFunc.Rows.Add(new object[] { x["CODIG_SETOR"].ToString(), x["DESCR_SETOR"].ToString() });
                                                            // The seeded situations are written before the
                                                            // vinculo import goes on.
                                                            cadMarr.migraSitFunc();
                                                            cadMarr.TblSitFunc.Dispose();
                                                            cadMarr.TblSitFunc = null;
                                                        }
                                                        ds.Dispose();
                                                    }
                                                    else
                                                        if (rbTp_Depend.Checked)
                                                        {
                                                            valReplaceTabArq += "confDependente.csv";
                                                            objPasta = new Dependente();
                                                        }
                                                        else
                                                            if (rbTp_Resumao.Checked)
                                                            {
                                                                valReplaceTabArq += "confFinanceiro.csv";
                                                                // tblComDados gets the RESUMAO layout only if the
                                                                // Access path above did not fill it already.
                                                                // CPF_SERVI is added when the source has it, for
                                                                // rows without a vinculo.
                                                                if (tblComDados.Columns.Count == 0)
                                                                    Migracao.addColTblResumao(ref tblComDados);
                                                                if (Funcoes.columExist(tblMigra, "CPF_SERVI"))
                                                                    tblComDados.Columns.Add("CPF_SERVI");
                                                            }
                                                            else
                                                                if (rbTp_Insti.Checked)
                                                                {
                                                                    valReplaceTabArq += "confInstituicao.csv";
                                                                    objPasta = new Instituicao();
                                                                }
                                                                else
                                                                    if (rbTp_Afast.Checked)
                                                                    {
                                                                        valReplaceTabArq += "confAfast.csv";
                                                                        objPasta = new Afastamento();
                                                                    }
                                                                    else
                                                                        if (rbTp_Ferias.Checked)
                                                                        {
                                                                            valReplaceTabArq += "confFerias.csv";
                                                                            objPasta = new Ferias();
                                                                        }
                                                                        else
                                                                            if (rbTp_Diarias.Checked)
                                                                            {
                                                                                valReplaceTabArq += "confDiarias.csv";
                                                                                objPasta = new Portaria();
                                                                            }

                // In merge mode CHAVE_ANTER is cleared on the whole target table first. Source
                // codes from an earlier merged base then cannot match this base's codes, and all
                // existing rows become candidates for the description match in geraNovoReg.
                if (FCodUcAddNewBase > 0 && (!rbTp_Resumao.Checked))
                {
                    // Only target tables that have a CHAVE_ANTER field are cleared.
                    SYRELINField obFld0 = objPasta.fieldByName("CHAVE_ANTER", false);
                    if (obFld0 != null)
                        objPasta.ExecBco.alterBD("update " + objPasta.Campos[0].NomTable + " set CHAVE_ANTER = null");
                    obFld0 = null;
                }

                // Financial imports already have the RESUMAO layout in tblComDados, so only the
                // other types build it from objPasta.
                if (!rbTp_Resumao.Checked)
                    cadMarr.addCposObjTbl(objPasta, ref tblComDados);
                // cols holds the target columns and colsComDados the source columns. Both lists
                // feed the mapping dialog, and cols also drives the per-row mapping loop.
                string[] cols = new string[tblComDados.Columns.Count];
                for (int a = 0; a < tblComDados.Columns.Count; a++)
                    cols[a] = tblComDados.Columns[a].ColumnName;
                string[] colsComDados = new string[tblMigra.Columns.Count];
                for (int a = 0; a < tblMigra.Columns.Count; a++)
                    colsComDados[a] = tblMigra.Columns[a].ColumnName;

                // The mapping dialog opens in interactive runs, and in the adjustment modes when
                // their config file is missing.
                if (NomContCheck.Equals("") || (!File.Exists(valReplaceTabArq) && gerarAjusCta) || (!File.Exists(valReplaceTabArq) && gerarAjusDemiss))
                {
                    // frmAssocColuna receives the map file path, and the map is read back from
                    // that file after the confirmation.
                    frmAssocColuna f = new frmAssocColuna(cols, colsComDados, valReplaceTabArq);
                    f.ShowDialog();
                    f.Dispose();
                    f = null;
                }
                bool cancFiltrExtra = false, continuarMigr = false;
                // Starts empty so the per-field lookup finds no sheet when FK_CONFIGURADAS.csv has
                // no rows.
                DataTable[] tblNomConfigFK = new DataTable[0];
                // Loads each lookup sheet named in FK_CONFIGURADAS.csv once. The first pass counts
                // distinct names to size the array, counting only existing files for a file
                // source, and the second pass fills it. A sheet that fails to open does not
                // advance posFk, so trailing slots can stay null.
                if (dadosTblOrigFk.Rows.Count > 0)
                {
                    // arqsFkAdicion is a "|"-delimited list of names already seen, such as
                    // "|A.xls|B.xls|". The delimiters stop "A.xls" from matching inside "XA.xls".
                    string nArqAux, arqsFkAdicion = "|";
                    int qtdeFK = 0;
                    foreach (DataRow reg in dadosTblOrigFk.Rows)
                    {
                        if (arqsFkAdicion.IndexOf("|" + reg["ARQUIVO_PLAN"].ToString() + "|") < 0)
                        {
                            if (ObjCnx == null)
                            {
                                // Lookup sheets must sit in the same folder as the main file;
                                // missing ones are not counted and not loaded.
                                nArqAux = Funcao.getDirArq(fileDialog.FileName) + "\\" + reg["ARQUIVO_PLAN"].ToString();
                                if (File.Exists(nArqAux))
                                    qtdeFK += 1;
                            }
                            else
                                qtdeFK += 1;
                            arqsFkAdicion += reg["ARQUIVO_PLAN"].ToString() + "|";
                        }
                    }

                    tblNomConfigFK = new DataTable[qtdeFK];
                    arqsFkAdicion = "|";
                    int posFk = 0;
                    for (int a = 0; a < dadosTblOrigFk.Rows.Count; a++)
                    {
                        if (arqsFkAdicion.IndexOf("|" + dadosTblOrigFk.Rows[a]["ARQUIVO_PLAN"].ToString() + "|") < 0)
                        {
                            if (ObjCnx == null)
                            {
                                nArqAux = Funcao.getDirArq(fileDialog.FileName) + "\\" + dadosTblOrigFk.Rows[a]["ARQUIVO_PLAN"].ToString();
                                if (File.Exists(nArqAux))
                                {
                                    tblNomConfigFK[posFk] = ModelPers.getTblDBF(nArqAux);
                                    if (tblNomConfigFK[posFk] == null)
                                        tblNomConfigFK[posFk] = ModelPers.getTblExcel(nArqAux);
                                }
                            }
                            else
                            {
                                // With a source connection, ARQUIVO_PLAN is a table name in that
                                // database, and the whole table is loaded.
                                ds = ObjCnx.getDataSet("select * from " + dadosTblOrigFk.Rows[a]["ARQUIVO_PLAN"].ToString(), ref Conn);
                                tblNomConfigFK[posFk] = ds.Tables[0].DefaultView.ToTable();
                                ds.Dispose();
                                ds = null;
                            }
                            if (tblNomConfigFK[posFk] != null)
                            {
                                // The table takes the config name so the per-field loop can find
                                // it by ARQUIVO_PLAN.
                                tblNomConfigFK[posFk].TableName = dadosTblOrigFk.Rows[a]["ARQUIVO_PLAN"].ToString();
                                posFk += 1;
                            }
                            arqsFkAdicion += dadosTblOrigFk.Rows[a]["ARQUIVO_PLAN"].ToString() + "|";
                        }
                    }
                }

                // Automatic runs skip the question and go straight to the conversion.
                if (NomContCheck.Equals(""))
                    escolheuBD = MessageBox.Show("Confirma a migração dos dados?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                else
                    escolheuBD = true;
                if (escolheuBD)
                {
                    // A non-empty FMsgAguarde changes the caption only for financial runs; every
                    // other case uses the generic caption.
                    if (!FMsgAguarde.Equals(""))
                    {
                        if (rbTp_Resumao.Checked)
                            utils.inicParada("Ajustando Financeiro " + FMsgAguarde);
                        else
                            utils.inicParada("Aguarde, ajustando a tabela...");
                    }
                    else
                        utils.inicParada("Aguarde, ajustando a tabela...");
                    // The saved map is read even in merge mode, where it is then replaced by the
                    // identity map.
                    tblAssocColRpm = Funcoes.getTblCsv(valReplaceTabArq, ';');
                    DataRow linAssoc, regAux;
                    // In merge mode the saved map is replaced by an identity map, where target and
                    // source columns share names.
                    if (FCodUcAddNewBase > 0)
                    {
                        tblAssocColRpm = new DataTable();
                        tblAssocColRpm.Columns.Add("Para");
                        tblAssocColRpm.Columns.Add("De");
                        // Financial identity maps use the source column names; other types use the
                        // target column names.
                        if (rbTp_Resumao.Checked)
                            for (int a = 0; a < colsComDados.Length; a++)
                                tblAssocColRpm.Rows.Add(new object[] { colsComDados[a], colsComDados[a] });
                        else
                            for (int a = 0; a < cols.Length; a++)
                                tblAssocColRpm.Rows.Add(new object[] { cols[a], cols[a] });
                    }
                    if (rbTp_TipEvent.Checked)
                    {
                        // A "_SEPARA_DESC_" row for TIPO_EVENTO turns on credit/debit separation
                        // and stores that in the extra config, so later runs keep it.
                        linAssoc = utils.getLinhaTBL(tblValReplaceTab, "TABELA", "VALOR_ERRADO", "TIPO_EVENTO", "_SEPARA_DESC_");
                        if (linAssoc != null)
                        {
                            separaTipTipev = true;
                            utils.setCfgExtra("SEPCREDDEB", -1, "1");
                        }
                    }
                    DataRow[] nomColsBase, linhsSubs, linhsSubsFkPlan, linhsSubsConcat, linhsConfigCheck;
                    nomColsBase = null;
                    linhsSubs = null;
                    linhsSubsFkPlan = null;
                    linhsSubsConcat = null;
                    linhsConfigCheck = null;
                    if (rbTp_Resumao.Checked)
                    {
                        // Financial rows use the "RESUMAO" entries of every config file; other
                        // types use the target table name of objPasta.
                        nomColsBase = tblValReplaceTab.Select("TABELA = 'RESUMAO'");
                        // linhsSubs holds the _FILTRAR_ rows: a mapped row survives only when one
                        // of its fields equals one of these values.
                        linhsSubs = tblValReplaceTab.Select("TABELA = 'RESUMAO' and VALOR_ERRADO = '_FILTRAR_'");
                        linhsSubsFkPlan = dadosTblOrigFk.Select("TABELA = 'RESUMAO'");
                        linhsSubsConcat = tblConcatTabArq.Select("TABELA = 'RESUMAO'");
                        linhsConfigCheck = tblConfigCheck.Select("TABELA_RPM = 'RESUMAO'");
                    }
                    else
                    {
                        nomColsBase = tblValReplaceTab.Select("TABELA = '" + objPasta.Campos[0].NomTable + "'");
                        linhsSubs = tblValReplaceTab.Select("TABELA = '" + objPasta.Campos[0].NomTable + "' and VALOR_ERRADO = '_FILTRAR_'");
                        linhsSubsFkPlan = dadosTblOrigFk.Select("TABELA = '" + objPasta.Campos[0].NomTable + "'");
                        linhsSubsConcat = tblConcatTabArq.Select("TABELA = '" + objPasta.Campos[0].NomTable + "'");
                        linhsConfigCheck = tblConfigCheck.Select("TABELA_RPM = '" + objPasta.Campos[0].NomTable + "'");
                    }

                    bool achouColResult = false;
                    // Both stay null unless the import type is "1" and a source connection exists,
                    // which is the condition the vinculo override tests through dsSituacFunc.
                    DataSet dsSituacFunc = null, dsDemitidos = null;
                    // For this import type with a source database, situations come from the
                    // source. The first list holds matriculas whose state starts a staff member.
                    // The second holds the others with their movement dates, newest first per
                    // matricula.
                    if (FTpSistImport.Equals("1") && Conn != null)
                    {
                        dsSituacFunc = ObjCnx.getDataSet("select S.ID as MATRICULA, S.ID_EST_FUNCIONAL as SITUCAO_FOLHA from SERVIDOR S join ESTADO_FUNCIONAL STSV on S.ID_EST_FUNCIONAL = STSV.ID where STSV.INICIA_SERVIDOR = 'S'", ref Conn);
                        dsDemitidos = ObjCnx.getDataSet("select S.ID as MATRICULA, S.ID_EST_FUNCIONAL as SITUCAO_FOLHA, H.DT_MOVIM as DEMISSAO from SERVIDOR S join ESTADO_FUNCIONAL STSV on S.ID_EST_FUNCIONAL = STSV.ID join HIST_MOVIM_EST_FUNC H on S.ID = H.ID_SERVIDOR where STSV.INICIA_SERVIDOR <> 'S' order by S.ID, H.DT_MOVIM desc", ref Conn);
                    }

                    // A source with TIPO_BUSCAR and DESCR_BUSCAR columns gets its event codes by
                    // matching description and type against the local TIPO_EVENTO. Rows with no
                    // match are dropped.
                    bool rescisoBD = Funcoes.columExist(tblMigra, "TIPO_BUSCAR") && Funcoes.columExist(tblMigra, "DESCR_BUSCAR");
                    // Local event types are loaded once here and searched for each financial row.
                    if (rescisoBD)
                        dsTipEvtMigr = infoBD.ObjConexao.getDataSet("select CODIG_TIPEV, TIPO_TIPEV, DESCR_TIPEV from TIPO_EVENTO", ref infoBD.Conn);

                    if (rbTp_TipEvent.Checked)
                    {
                        // The map must have a CODIG_TIPEV row; an empty source column sets
                        // IgDuplDescr to false.
                        linAssoc = utils.getLinhaTBL(tblAssocColRpm, "De", "CODIG_TIPEV");
                        if (linAssoc["Para"].ToString().Equals(""))
                            cadMarr.IgDuplDescr = false;
                    }
                    // Each source row goes through, in order: conditional overwrites, import-type
                    // adjustments, column mapping with substitutions and FK lookups, the filter,
                    // merge-mode writes, and finally type-specific adjustments before it is added.
                    foreach (DataRow reg in tblMigra.Rows)
                    {
                        utils.cancParada(tblMigra.Rows.Count, false);
                        // COND_TBLMIGRA.csv rules run on the source row before mapping. "_DIFER_"
                        // writes when CAMPO_COND_MIGRA differs from VALOR_COND, and "_IGUAL_"
                        // writes when it equals it; any other CONDICAO writes nothing. The value
                        // written is the source column named VALOR_RESULT when one exists, else
                        // the literal VALOR_RESULT. Example: "_IGUAL_" on TIPO with VALOR_COND "X"
                        // and VALOR_RESULT "3" sets the result column to "3" on rows where TIPO is
                        // "X".
                        foreach (DataRow lin in linhsConfigCheck)
                        {
                            // Each rule first checks whether VALOR_RESULT names a column of the
                            // source, deciding between copying that column and writing the
                            // literal.
                            achouColResult = false;
                            continuarMigr = true;
                            for (int i = 0; i < tblMigra.Columns.Count; i++)
                                if (tblMigra.Columns[i].ColumnName.Equals(lin["VALOR_RESULT"].ToString()))
                                {
                                    achouColResult = true;
                                    break;
                                }

                            if (lin["CONDICAO"].ToString().Equals("_DIFER_"))
                                continuarMigr = reg[lin["CAMPO_COND_MIGRA"].ToString()].ToString().Equals(lin["VALOR_COND"].ToString());
                            else
                                if (lin["CONDICAO"].ToString().Equals("_IGUAL_"))
                                    continuarMigr = !reg[lin["CAMPO_COND_MIGRA"].ToString()].ToString().Equals(lin["VALOR_COND"].ToString());

                            if(!continuarMigr)
                            {
                                if (achouColResult)
                                    reg[lin["CAMPO_RESULT_MIGRA"].ToString()] = reg[lin["VALOR_RESULT"].ToString()].ToString();
                                else
                                    reg[lin["CAMPO_RESULT_MIGRA"].ToString()] = lin["VALOR_RESULT"].ToString();
                            }
                        }

                        // Source rows must carry EFETIVO and ID_SITUACAO_TCM at this point. On a
                        // non-effective row, "99" becomes "61".
                        if (FTpSistImport.Equals("1"))
                            if (rbTp_ServVinc.Checked || rbTp_Resumao.Checked)
                            {
                                if (reg["EFETIVO"].ToString().Equals("S"))
                                    reg["ID_SITUACAO_TCM"] = "20"; // vigente efetivo
                                else if (reg["ID_SITUACAO_TCM"].ToString().Equals("99"))
                                    reg["ID_SITUACAO_TCM"] = "61";
                            }

                        // A fresh target row per source row; it is added only when nothing below
                        // marks it to be skipped.
                        regAux = tblComDados.NewRow();
                        // From here on, continuarMigr means "skip this row". It is set by
                        // "_NAO_MIGRAR_", by the "_FILTRAR_" list, by a failed event lookup, or by
                        // merge-mode handling.
                        continuarMigr = false;
                        for (int a = 0; a < cols.Length; a++)
                        {
                            // Map rows are looked up by target name in "De"; a missing row or an
                            // empty "Para" leaves the target column null.
                            linAssoc = utils.getLinhaTBL(tblAssocColRpm, "De", cols[a]);
                            if (linAssoc != null)
                                if (!linAssoc["Para"].ToString().Equals(""))
                                {
                                    // The source column named in "Para" must exist in tblMigra, or
                                    // the indexer throws.
                                    regAux[cols[a]] = reg[linAssoc["Para"].ToString()].ToString();
                                    // Index a serves both cols and objPasta.Campos, so tblComDados
                                    // must list its columns in the field order of objPasta. Dates
                                    // are converted only for DateTimeSYRELINField fields with
                                    // non-empty values, and only when the date format is
                                    // "yyyyMMdd".
                                    if ((!rbTp_Resumao.Checked))
                                        if (objPasta.Campos[a].ToString().Contains("DateTimeSYRELINField") && edtFormatData.Text.Equals("yyyyMMdd") && (!reg[linAssoc["Para"].ToString()].ToString().Equals("")))
                                            regAux[cols[a]] = frmMigraVFatec.ajusDatAoContr(regAux[cols[a]].ToString());
                                }

                            // Substitutions are skipped only for financial rows from a
                            // spreadsheet. Leaving the column loop early leaves later columns
                            // unset, and that row is then dropped.
                            if ((!rbTp_Resumao.Checked) || (ObjCnx != null))
                            {
                                // Substitutions also run on columns that were not mapped, so a
                                // _DEMAIS_ rule can fill a target column the source lacks.
                                regAux[cols[a]] = getVlrSubs(nomColsBase, cols[a], regAux[cols[a]].ToString());
                                if (continuarMigr == false)
                                    continuarMigr = regAux[cols[a]].ToString().Equals("_NAO_MIGRAR_");
                                if (continuarMigr)
                                    break;
                            }

                            // FK_CONFIGURADAS lookup. The source value in COL_ORIG_PLAN is
                            // searched for in the sheet's COL_DEST_PLAN, and COL_RETORN_PLAN
                            // replaces the field. COL_RETORN_QTDPOS cuts the result from the
                            // zero-based COL_RETORN_POSINIC: 999 keeps the rest and 0 keeps
                            // everything. Example: "12345678" with start 2 and length 3 gives
                            // "345". With no match the field keeps its mapped value.
                            if (linhsSubsFkPlan.Length != 0)
                            {
                                foreach (DataRow lin in linhsSubsFkPlan)
                                    if (lin["CAMPO"].ToString().Equals(cols[a]))
                                    {
                                        foreach (DataTable tbl in tblNomConfigFK)
                                            if (tbl != null && tbl.TableName.Equals(lin["ARQUIVO_PLAN"].ToString()))
                                            {
                                                // The sheet is searched with the raw source value
                                                // from COL_ORIG_PLAN, not with the mapped or
                                                // substituted value.
                                                linAssoc = utils.getLinhaTBL(tbl, lin["COL_DEST_PLAN"].ToString(), reg[lin["COL_ORIG_PLAN"].ToString()].ToString());
                                                if (linAssoc != null)
                                                {
                                                    regAux[cols[a]] = linAssoc[lin["COL_RETORN_PLAN"].ToString()].ToString();
                                                    int posInic = Funcoes.StrToIntDef(lin["COL_RETORN_POSINIC"].ToString(), 0);
                                                    int qtdPos = Funcoes.StrToIntDef(lin["COL_RETORN_QTDPOS"].ToString(), 0);
                                                    if (qtdPos > 0)
                                                    {
                                                        if (qtdPos == 999)
                                                            regAux[cols[a]] = regAux[cols[a]].ToString().Substring(posInic);
                                                        else
                                                            regAux[cols[a]] = regAux[cols[a]].ToString().Substring(posInic, qtdPos);
                                                    }
                                                }
                                                // Only the first sheet with that name and the first
                                                // FK row for the field are used, because of this
                                                // break and the next one.
                                                break;
                                            }
                                        break;
                                    }
                            }
                            linAssoc = null;
                        }
                        // Non-financial rows are filtered on their mapped values here. Financial
                        // rows are filtered further down, after their event code is translated.
                        if (!continuarMigr && !rbTp_Resumao.Checked && linhsSubs.Length != 0)
                            continuarMigr = !taNoFiltro(linhsSubs, regAux);

                        // In merge mode each row is written by geraNovoReg and, when that
                        // succeeds, left out of tblComDados; see its return value.
                        if (FCodUcAddNewBase > 0 && (!rbTp_Resumao.Checked))
                        {
                            // SERVI_VINCU passes no description column, so vinculos never match an
                            // existing record by description.
                            if (objPasta.Campos[0].NomTable.Equals("TIPO_EVENTO"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_TIPEV", "DESCR_TIPEV");
                            else if (objPasta.Campos[0].NomTable.Equals("SERVIDOR"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_SERVI", "NOMES_SERVI");
                            else if (objPasta.Campos[0].NomTable.Equals("UN_GESTORA"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_UNGES", "DESCR_UNGES");
                            else if (objPasta.Campos[0].NomTable.Equals("SECRETARIA"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_SECRE", "DESCR_SECRE");
                            else if (objPasta.Campos[0].NomTable.Equals("SETOR"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_SETOR", "DESCR_SETOR");
                            else if (objPasta.Campos[0].NomTable.Equals("SECAO"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_SECAO", "DESCR_SECAO");
                            else if (objPasta.Campos[0].NomTable.Equals("CARGO"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_CARGO", "DESCR_CARGO");
                            else if (objPasta.Campos[0].NomTable.Equals("SERVI_VINCU"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_VINCU", "");
                            else if (objPasta.Campos[0].NomTable.Equals("DEPENDENTE"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_DEPEN", "NOMES_DEPEN");
                            else if (objPasta.Campos[0].NomTable.Equals("INSTITUICAO"))
                                continuarMigr = !geraNovoReg(objPasta, separaTipTipev, regAux, "CODIG_INSTI", "NOMES_INSTI");
                        }

                        if (rbTp_Resumao.Checked && !continuarMigr)
                        {
                            string mesAux = "", anoAux = "";
                            // Normalises MES_FOLHA to MMYYYY for addEvtoResum. With "YYYYMM",
                            // "201205" becomes "052012". With "YYYY/MM", "2012/05" becomes
                            // "052012". With "_CONCATENAR_", VALOR_CORRETO names the month and
                            // year columns as "MES&ANO" and the month is padded, so "5" and "2012"
                            // give "052012".
                            foreach (DataRow linSubs in nomColsBase)
                            {
                                // Only the first MES_FOLHA substitution row counts, because of the
                                // break below.
                                if (linSubs["CAMPO"].ToString().Equals("MES_FOLHA"))
                                {
                                    if (linSubs["VALOR_ERRADO"].ToString().ToUpper().Equals("YYYYMM"))
                                    {
                                        mesAux = regAux["MES_FOLHA"].ToString().Substring(4);
                                        anoAux = regAux["MES_FOLHA"].ToString().Substring(0, 4);
                                    }
                                    else if (linSubs["VALOR_ERRADO"].ToString().ToUpper().Equals("YYYY/MM"))
                                    {
                                        mesAux = regAux["MES_FOLHA"].ToString().Substring(5);
                                        anoAux = regAux["MES_FOLHA"].ToString().Substring(0, 4);
                                    }
                                    else if (linSubs["VALOR_ERRADO"].ToString().Equals("_CONCATENAR_"))
                                    {
                                        string[] cposConcat = linSubs["VALOR_CORRETO"].ToString().Split('&');
                                        // With _CONCATENAR_ the month and year columns are read
                                        // from the source row reg, not from the mapped row.
                                        mesAux = reg[cposConcat[0]].ToString().PadLeft(2, '0');
                                        anoAux = reg[cposConcat[1]].ToString().PadLeft(2, '0');
                                    }
                                    // A MES_FOLHA rule with any other VALOR_ERRADO leaves both
                                    // parts empty, so the mapped value stays.
                                    if (!(mesAux + anoAux).Equals(""))
                                        regAux["MES_FOLHA"] = mesAux + anoAux;
                                    break;
                                }
                            }
                            if (buscarEvento | rescisoBD)
                            {
                                // The description is normalised by frmMigraFolli.getTxtFmt and the
                                // type upper-cased before they are matched against the local event
                                // types.
                                if (rescisoBD)
                                    linAssoc = utils.getLinhaTBL(dsTipEvtMigr.Tables[0], "DESCR_TIPEV", "TIPO_TIPEV", frmMigraFolli.getTxtFmt(reg["DESCR_BUSCAR"].ToString()), reg["TIPO_BUSCAR"].ToString().ToUpper());
                                else
                                    linAssoc = utils.getLinhaTBL(dsTipEvtMigr.Tables[0], "CHAVE_ANTER", regAux["CODIG_EVENT"].ToString());
                                if (linAssoc != null)
                                {
                                    continuarMigr = false;
                                    regAux["CODIG_EVENT"] = linAssoc["CODIG_TIPEV"].ToString();
                                    // The event type from the local record fills TIPO_EVENT only
                                    // when the row has none.
                                    if (regAux["TIPO_EVENT"].ToString().Equals(""))
                                        regAux["TIPO_EVENT"] = linAssoc["TIPO_TIPEV"].ToString();
                                }
                                else
                                    continuarMigr = true;
                            }
                            // Financial filtering runs after the event lookup, so _FILTRAR_ values
                            // are compared with local event codes.
                            if (!continuarMigr)
                                if (linhsSubs.Length != 0)
                                    continuarMigr = !taNoFiltro(linhsSubs, regAux);
                            if (!continuarMigr)
                            {
                                // Appends TEXTO_ANTES, the source column and TEXTO_APOS to the
                                // target field, each one trimmed, so "Ref: " and " 12 " give
                                // "Ref:12". An empty CAMPO_CONCAT appends only the texts.
                                if (linhsSubsConcat.Length != 0)
                                {
                                    foreach (DataRow lin in linhsSubsConcat)
                                        if (!lin["CAMPO_CONCAT"].ToString().Equals(""))
                                            regAux[lin["CAMPO_RPM"].ToString()] = regAux[lin["CAMPO_RPM"].ToString()].ToString() + lin["TEXTO_ANTES"].ToString().Trim() + reg[lin["CAMPO_CONCAT"].ToString()].ToString().Trim() + lin["TEXTO_APOS"].ToString().Trim();
                                        else
                                            regAux[lin["CAMPO_RPM"].ToString()] = regAux[lin["CAMPO_RPM"].ToString()].ToString() + lin["TEXTO_ANTES"].ToString().Trim() + lin["TEXTO_APOS"].ToString().Trim();
                                }
                                // addEvtoResum either merges into an existing line or adds a new
                                // one, so tblComDados can end with fewer rows than the source had.
                                addEvtoResum(ref tblComDados, regAux);
                            }
                        }
                        else if (!continuarMigr)
                        {
                            // Same concatenation as for financial rows.
                            if (linhsSubsConcat.Length != 0)
                            {
                                foreach (DataRow lin in linhsSubsConcat)
                                    if (!lin["CAMPO_CONCAT"].ToString().Equals(""))
                                        regAux[lin["CAMPO_RPM"].ToString()] = regAux[lin["CAMPO_RPM"].ToString()].ToString() + lin["TEXTO_ANTES"].ToString().Trim() + reg[lin["CAMPO_CONCAT"].ToString()].ToString().Trim() + lin["TEXTO_APOS"].ToString().Trim();
                                    else
                                        regAux[lin["CAMPO_RPM"].ToString()] = regAux[lin["CAMPO_RPM"].ToString()].ToString() + lin["TEXTO_ANTES"].ToString().Trim() + lin["TEXTO_APOS"].ToString().Trim();
                            }

                            if (rbTp_TipEvent.Checked)
                            {
                                // With separation on, debit event codes are shifted up by 500.
                                // Example: debit 12 becomes 512.
                                regAux["CODIG_TIPEV"] = Funcoes.StrToIntDef(regAux["CODIG_TIPEV"].ToString(), 0);
                                if (regAux["TIPO_TIPEV"].ToString().Equals("D") & separaTipTipev)
                                    regAux["CODIG_TIPEV"] = Funcoes.StrToIntDef(regAux["CODIG_TIPEV"].ToString(), 0) + 500;
                            }
                            if (rbTp_UnOrc.Checked)
                            {
                                // An empty management unit defaults to 10101 and an empty control
                                // unit to 1. Each is created with a generic name when it does not
                                // exist locally.
                                if (regAux["GESTO_SECRE"].ToString().Equals(""))
                                {
                                    regAux["GESTO_SECRE"] = "10101";
                                    UnidGestor ugAux = new UnidGestor();
                                    ugAux.Chave.Value = regAux["GESTO_SECRE"].ToString();
                                    // A false result from setVlrObjChave is taken as "not found",
                                    // and only then is the management unit inserted.
                                    if (!ugAux.setVlrObjChave())
                                    {
                                        ugAux = new UnidGestor();
                                        ugAux.Chave.Value = regAux["GESTO_SECRE"].ToString();
                                        ugAux.Nome.Value = "PREFEITURA MUNICIPAL";
                                        ugAux.inserir();
                                    }
                                    ugAux = null;
                                }
                                if (regAux["UNCON_SECRE"].ToString().Equals(""))
                                {
                                    regAux["UNCON_SECRE"] = "1";
                                    UnidControl ucAux = new UnidControl();
                                    ucAux.Chave.Value = regAux["UNCON_SECRE"].ToString();
                                    if (!ucAux.setVlrObjChave())
                                    {
                                        ucAux = new UnidControl();
                                        ucAux.Chave.Value = regAux["UNCON_SECRE"].ToString();
                                        ucAux.Nome.Value = "PREFEITURA";
                                        ucAux.inserir();
                                    }
                                    ucAux = null;
                                }
                                if (regAux["UNCON_SECRE"].ToString().Equals("") && !regAux["GESTO_SECRE"].ToString().Equals(""))
                                {
                                    UnidGestor ugAux = new UnidGestor();
                                    ugAux.Chave.Value = regAux["GESTO_SECRE"].ToString();
                                    if (ugAux.setVlrObjChave())
                                    {
                                        int dest = 1;
                                        string descrUC = "PREFEITURA";
                                        if (ugAux.Nome.Value.ToString().Contains("SAUDE"))
                                        {
                                            dest = 2;
                                            descrUC = "SAUDE";
                                        }
                                        else
                                            if (ugAux.Nome.Value.ToString().Contains("EDUC") || ugAux.Nome.Value.ToString().Contains("SEMED"))
                                            {
                                                dest = 3;
                                                descrUC = "EDUCACAO";
                                            }
                                            else
                                                if (ugAux.Nome.Value.ToString().Contains("ASSIST"))
                                                {
                                                    dest = 4;
                                                    descrUC = "ASSISTENCIA";
                                                }

                                        regAux["UNCON_SECRE"] = dest.ToString();
                                        UnidControl ucAux = new UnidControl();
                                        ucAux.Chave.Value = dest;
                                        if (!ucAux.setVlrObjChave())
                                        {
                                            ucAux = new UnidControl();
                                            ucAux.Chave.Value = dest;
                                            ucAux.Nome.Value = descrUC;
                                            ucAux.inserir();
                                        }
                                        ucAux = null;
                                    }
                                }
                            }
                            if (rbTp_ServVinc.Checked)
                            {
                                // A missing or unparsable dismissal date is left empty rather than
                                // stored as 01/01/0001.
                                DateTime dtTeste = Funcoes.StrToDateDef(regAux["DTDEM_SERVI"].ToString(), DateTime.MinValue);
                                if(dtTeste.ToString("dd/MM/yyyy").Equals("01/01/0001"))
                                    regAux["DTDEM_SERVI"] = "";

                                // Source situations override the row. An active matricula gets
                                // situation 1 and no dismissal date. Any other gets 2, plus the
                                // dismissal date from its movement history when there is one.
                                if (dsSituacFunc != null)
                                {
                                    // An active matricula is one listed in dsSituacFunc; the match
                                    // uses the mapped CODIG_VINCU.
                                    linAssoc = utils.getLinhaTBL(dsSituacFunc.Tables[0], "MATRICULA", regAux["CODIG_VINCU"].ToString());
                                    if (linAssoc != null)
                                    {
                                        regAux["SITUA_SERVI"] = "1";
                                        regAux["DTDEM_SERVI"] = "";
                                    }
                                    else
                                    {
                                        regAux["SITUA_SERVI"] = "2";
                                        // With the newest-first order, the first row for a
                                        // matricula is its latest movement.
                                        linAssoc = utils.getLinhaTBL(dsDemitidos.Tables[0], "MATRICULA", regAux["CODIG_VINCU"].ToString());
                                        if (linAssoc != null)
                                            if (!linAssoc["DEMISSAO"].ToString().Equals(""))
                                                regAux["DTDEM_SERVI"] = linAssoc["DEMISSAO"].ToString();
                                    }
                                }
                            }

                            // Every vinculo's job and budget unit is made to exist, using a
                            // placeholder named after the problem. An empty job code takes the
                            // highest numeric code in the source plus 1; this is computed once and
                            // shared by all such rows. Example: source codes up to 87 give
                            // placeholder 88, named "88-CARGO NAO PREENCHIDO". When no source code
                            // parses above 0, the scan repeats for each row and the placeholder is
                            // 1. The map must have rows for CODIG_CARGO and CODIG_EMPRE.
                            if (rbTp_ServVinc.Checked && !chBxSemMsg.Checked)
                            {
                                string msg = "";
                                // An empty job code gets the placeholder code. A filled code gets
                                // the suffix -NAO LOCALIZADO, which is used only if that job does
                                // not exist locally.
                                if (regAux["CODIG_CARGO"].ToString().ToString().Equals(""))
                                {
                                    if (maiorCodVerba == 0)
                                    {
                                        linAssoc = utils.getLinhaTBL(tblAssocColRpm, "De", "CODIG_CARGO");
                                        foreach (DataRow reg1 in tblMigra.Rows)
                                        {
                                            // The scan reads the raw source column mapped to
                                            // CODIG_CARGO across all of tblMigra, not the mapped
                                            // values.
                                            if (Funcoes.StrToIntDef(reg1[linAssoc["Para"].ToString()].ToString(), 0) > maiorCodVerba)
                                                maiorCodVerba = Funcoes.StrToIntDef(reg1[linAssoc["Para"].ToString()].ToString(), 0);
                                        }
                                    }
                                    regAux["CODIG_CARGO"] = maiorCodVerba + 1;
                                    msg = regAux["CODIG_CARGO"].ToString() + "-CARGO NAO PREENCHIDO";
                                }
                                else
                                    msg = regAux["CODIG_CARGO"].ToString() + "-NAO LOCALIZADO";
                                Cargo c = new Cargo();
                                c.Chave.Value = regAux["CODIG_CARGO"].ToString();
                                // The job is inserted only when its code is missing, so existing
                                // jobs keep their names.
                                if (!c.setVlrObjChave())
                                {
                                    c = new Cargo();
                                    c.Chave.Value = regAux["CODIG_CARGO"].ToString();
                                    c.Nome.Value = msg;
                                    c.CarVinc.Value = "999";
                                    c.inserir();
                                }
                                c = null;

                                msg = "";
                                // Same scheme for the budget unit with CODIG_EMPRE, using the
                                // names -UO NAO PREENCHIDA and -NAO LOCALIZADA.
                                if (regAux["CODIG_EMPRE"].ToString().ToString().Equals(""))
                                {
                                    if (maiorCodigEmpre == 0)
                                    {
                                        linAssoc = utils.getLinhaTBL(tblAssocColRpm, "De", "CODIG_EMPRE");
                                        foreach (DataRow reg1 in tblMigra.Rows)
                                        {
                                            if (Funcoes.StrToIntDef(reg1[linAssoc["Para"].ToString()].ToString(), 0) > maiorCodigEmpre)
                                                maiorCodigEmpre = Funcoes.StrToIntDef(reg1[linAssoc["Para"].ToString()].ToString(), 0);
                                        }
                                    }
                                    regAux["CODIG_EMPRE"] = maiorCodigEmpre + 1;
                                    msg = regAux["CODIG_EMPRE"].ToString() + "-UO NAO PREENCHIDA";
                                }
                                else
                                    msg = regAux["CODIG_EMPRE"].ToString() + "-NAO LOCALIZADA";
                                UnidOrcam uoAux = new UnidOrcam();
                                uoAux.Chave.Value = regAux["CODIG_EMPRE"].ToString();
                                if (!uoAux.setVlrObjChave())
                                {
                                    uoAux = new UnidOrcam();
                                    uoAux.Chave.Value = regAux["CODIG_EMPRE"].ToString();
                                    uoAux.Nome.Value = msg;
                                    uoAux.inserir();
                                }
                                uoAux = null;
                            }
                            if (rbTp_Afast.Checked)
                            {
                                if (FTpSistImport.Equals("1"))
                                {
                                    // Matriculas keep only their digits for this import type, so
                                    // they match the digits-only codes stored locally.
                                    regAux["CODIG_VINCU"] = Funcao.soNumero(regAux["CODIG_VINCU"].ToString());
                                    // The type column is looked up through the map, falling back
                                    // to the name TIPOS_AFAST. Type 31 moves INICI_MATER 120 days
                                    // back, so 01/05/2012 becomes 02/01/2012.
                                    if (reg[getNovNomCpo(tblAssocColRpm, "TIPOS_AFAST", true)].ToString().Equals("31"))
                                    {
                                        DateTime dtIniMater = Funcoes.StrToDate(regAux["INICI_MATER"].ToString());
                                        dtIniMater = dtIniMater.AddDays(-120);
                                        regAux["INICI_MATER"] = dtIniMater.ToString("dd/MM/yyyy");
                                    }
                                }
                                // The origin tag is appended with no separator.
                                regAux["OBSER_AFAST"] = regAux["OBSER_AFAST"].ToString() + "(IMP. DE OUTRA BASE)";
                            }
                            if (rbTp_Ferias.Checked)
                            {
                                // This only records whether such a period exists; the question and
                                // the change come after the loop.
                                if (!temFeriGozSemBx)
                                    if (FeriGozSemBx(regAux))
                                        temFeriGozSemBx = true;
                                // Same origin tag for vacations, appended to OBSER_FERIA with no
                                // separator.
                                regAux["OBSER_FERIA"] = regAux["OBSER_FERIA"].ToString() + "(IMP. DE OUTRA BASE)";
                            }
                            // Rows reach here only when no rule marked them to be skipped.
                            tblComDados.Rows.Add(regAux);
                        }
                    }
                    utils.finalParada();

                    frmConsSimples f2 = null;
                    // Interactive runs only: every such period in the prepared table can be closed
                    // by setting PERIO_ATIVO to "2".
                    if (NomContCheck.Equals("") & temFeriGozSemBx)
                        if (MessageBox.Show("Tem férias com período de gozo preenchido constando como ativa. Deseja efetuar a baixa na migração?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The change is made on the prepared rows, before any write, so it
                            // applies to every flagged period at once.
                            foreach (DataRow regFer in tblComDados.Rows)
                            {
                                if (FeriGozSemBx(regFer))
                                    regFer["PERIO_ATIVO"] = "2";
                            }
                        }
                    if (NomContCheck.Equals(""))
                        if (System.Windows.Forms.MessageBox.Show("deseja visualizar os registros antes de gravar?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            f2 = new frmConsSimples(null, this.Name, "");
                            // The preview's OK button is shown so the user can approve the data
                            // from the grid.
                            f2.btnOk.Visible = true;
                            f2.listaCons.DataSource = tblComDados;
                            // Closing the preview without OK asks for confirmation, and answering
                            // No carries on with the write.
                            if (f2.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                                cancFiltrExtra = true;
                            f2.Dispose();
                        }
                    if (cancFiltrExtra)
                        if (System.Windows.Forms.MessageBox.Show("Deseja cancelar o procedimento?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            cancFiltrExtra = false;

                    if (!cancFiltrExtra)
                    {
                        // Afastamentos, institutions, vacations, per diems, financial rows and
                        // event types each have their own Migracao call. The other types set a
                        // table and share migrCadastro.
                        if (rbTp_Afast.Checked)
                        {
                            cadMarr.TblAfast = tblComDados;
                            cadMarr.migraAfast();
                        }
                        else
                            if (rbTp_Insti.Checked)
                                cadMarr.migraInstit(tblComDados);
                            else
                                if (rbTp_Ferias.Checked)
                                    cadMarr.migraFerias(tblComDados);
                                else
                                    if (rbTp_Diarias.Checked)
                                        cadMarr.migraDiarias(tblComDados);
                                    else
                                        if (rbTp_Resumao.Checked)
                                        {
                                            cadMarr.TblFinanc = tblComDados;
                                            if (!FMsgAguarde.Equals(""))
                                                cadMarr.MsgAguarde = "Migrando Financeiro " + FMsgAguarde;
                                            // The financial write receives the RESUMAO connection
                                            // fields, not the source connection.
                                            cadMarr.migrFinanc(this.objCnxResumao, this.ConnResumao);
                                            cadMarr.MsgAguarde = "";
                                        }
                                        else
                                            if (rbTp_TipEvent.Checked)
                                            {
                                                cadMarr.TblTpEvto = tblComDados;
                                                cadMarr.migrTipEvto();
                                            }
                                            else
                                            {
                                                if (rbTp_Servidor.Checked)
                                                    cadMarr.TblServidor = tblComDados;
                                                else
                                                    if (rbTp_UnContr.Checked)
                                                        cadMarr.TblUnContr = tblComDados;
                                                    else
                                                        if (rbTp_UnGestor.Checked)
                                                            cadMarr.TblUnGest = tblComDados;
                                                        else
                                                            if (rbTp_UnOrc.Checked)
                                                                cadMarr.TblUnOrc = tblComDados;
                                                            else
                                                            {
                                                                ExecBanco ob;
                                                                if (rbTp_SitFunc.Checked)
                                                                {
                                                                    ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                                                                    ob.ComMsgErro = false;
                                                                    // Situações funcionais are replaced wholesale before
                                                                    // the import, except code 999999.
                                                                    ob.alterBD("delete from SETOR where CODIG_SETOR <> 999999");
                                                                    ob = null;
                                                                    cadMarr.TblSitFunc = tblComDados;
                                                                }
                                                                else
                                                                    if (rbTp_Secao.Checked)
                                                                    {
                                                                        ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                                                                        ob.ComMsgErro = false;
                                                                        // Sections are replaced entirely before the import.
                                                                        ob.alterBD("delete from SECAO");
                                                                        ob = null;
                                                                        cadMarr.TblSecao = tblComDados;
                                                                    }
                                                                    else
                                                                        if (rbTp_Cargo.Checked)
                                                                            cadMarr.TblCargo = tblComDados;
                                                                        else
                                                                            if (rbTp_ServVinc.Checked)
                                                                            {
                                                                                // Section 1 "DIVERSOS" is created when missing,
                                                                                // before vinculos are written.
                                                                                Secao sAux = new Secao();
                                                                                sAux.Chave.Value = "1";
                                                                                if (!sAux.setVlrObjChave())
                                                                                {
                                                                                    sAux = new Secao();
                                                                                    sAux.Chave.Value = "1";
                                                                                    sAux.Nome.Value = "DIVERSOS";
                                                                                    sAux.Situac.Value = "1";
                                                                                    sAux.inserir();
                                                                                }
                                                                                sAux = null;

                                                                                cadMarr.TblServVinc = tblComDados;
                                                                            }
                                                                            else
                                                                                if (rbTp_Depend.Checked)
                                                                                    cadMarr.TblDepend = tblComDados;
                                                            }
                                                // In the adjustment modes the prepared table goes to
                                                // ajustCta or ajusDemiss instead of migrCadastro.
                                                if (gerarAjusCta)
                                                    ajustCta(tblComDados);
                                                else
                                                    if (gerarAjusDemiss)
                                                        ajusDemiss(tblComDados);
                                                    else
                                                        cadMarr.migrCadastro(manterServUnico);
                                            }
                        // Result reports appear only in interactive runs, and TblRetSVRept takes
                        // precedence over TblRFNaoGrav.
                        if (NomContCheck.Equals(""))
                        {
                            if (cadMarr.TblRetSVRept != null)
                            {
                                Funcao.msgErroSimpl("Teve matrícula repetida na migração. Clique em Ok e visualize!!!");
                                frmCargo.exbRelFunc(cadMarr.TblRetSVRept, "Matrículas repetidas");
                                cadMarr.TblRetSVRept.Dispose();
                            }
                            else
                                if (cadMarr.TblRFNaoGrav != null)
                                {
                                    Funcao.msgErroSimpl("Ficaram registros fora da migração do financeiro. Clique em Ok e visualize!!!");
                                    frmCargo.exbRelFunc(cadMarr.TblRFNaoGrav, "Matrículas repetidas");
                                    cadMarr.TblRFNaoGrav.Dispose();
                                }
                                else
                                    MessageBox.Show("Cadastro concluido em: " + DateTime.Now);
                        }
                    }
                    tblAssocColRpm.Dispose();
                }
                // After a separated event import, the credit and debit sequences continue from the
                // highest code of each type. An empty max counts as 0.
                if (rbTp_TipEvent.Checked & separaTipTipev && !cancFiltrExtra)
                {
                    ds = infoBD.ObjConexao.getDataSet("select max(CODIG_TIPEV) as MAIOR from TIPO_EVENTO where TIPO_TIPEV = 'V'", ref infoBD.Conn);
                    Sequencial.ajustSequenc("EVENTOCRED", Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0));
                    ds.Dispose();
                    ds = infoBD.ObjConexao.getDataSet("select max(CODIG_TIPEV) as MAIOR from TIPO_EVENTO where TIPO_TIPEV = 'D'", ref infoBD.Conn);
                    Sequencial.ajustSequenc("EVENTODEB", Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0));
                    ds.Dispose();
                }
                cadMarr = null;
                tblValReplaceTab.Dispose();
                tblMigra.Dispose();
                tblComDados.Dispose();
                objPasta = null;
                if (dsTipEvtMigr != null)
                    dsTipEvtMigr.Dispose();
                dsTipEvtMigr = null;
            }
            fileDialog.Dispose();
            // The date format is saved even when the run was cancelled.
            utils.setCfgExtra("FMTDTMIGRA", -1, edtFormatData.Text);

            // Automatic runs close the form when done.
            if (!NomContCheck.Equals(""))
                Close();
        }


        /// <summary>
        /// Opens a Firebird GDB file picked by the user on a server given as "host/port", then
        /// opens a query form on it. The connection is disposed in finally, including after an
        /// error.
        /// </summary>
        private void btnAbrirOutBD_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Selecione o Arquivo GDB";
            // The picker opens in the folder of the event-type config path.
            openDialog.InitialDirectory = Componentes.SYRELIN.Bases.Funcao.getDirArq(frmMigraAssPub.getPathConfTpEvt(""));
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                // The default is the local server on port 3050, the usual Firebird port; a blank
                // answer ends the method without connecting.
                string servidor = utils.inputQuery("Informe o Servidor/Porta:", "localhost/3050", false);
                if(!servidor.Trim().Equals(""))
                {
                    // The file path is appended to the server after ":".
                    Componentes.SYRELIN.Bases.Conexao ObjCnx = new Componentes.SYRELIN.Bases.Conexao(Componentes.SYRELIN.Bases.Conexao.Banco.Firebird, "FOLHA", servidor + ":" + openDialog.FileName, "SYSDBA", "masterkey");
                    // This local ObjCnx hides the form's field of the same name, so the form's own
                    // source connection is not changed.
                    System.Data.IDbConnection conn = ObjCnx.getConexao();
                    try
                    {
                        if (conn.State != System.Data.ConnectionState.Open)
                            conn.Open();
                        // frmFiltCons gets both the connection object and the open connection. It
                        // is modal, so the dispose in finally runs only after it closes.
                        frmFiltCons fAux = new frmFiltCons(false, false, "1", "");
                        fAux.Text = "Base atual: " + conn.Database.ToString();
                        fAux.objCnx = ObjCnx;
                        fAux.Conn = conn;
                        fAux.ShowDialog();
                        fAux.Dispose();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Erro ao tentar abrir a conexão: " + ex.Message);
                    }
                    finally
                    {
                        conn.Dispose();
                        conn = null;
                        ObjCnx = null;
                    }
                }
            }
            openDialog.Dispose();
        }

        #region Servidor
        /// <summary>
        /// Asks for a period and has Migracao.addFerMarr build vacations for it. The yes/no answer
        /// decides whether error messages stop the run, and a MinValue start date ends the method
        /// at once.
        /// </summary>
        private void btnAjustFer_Click(object sender, EventArgs e)
        {
            Periodo p = utils.getPeriod("Informe o período da consulta:", DateTime.Now, DateTime.Now);
            // A MinValue start date means the period dialog was cancelled.
            if (p.Data1.Equals(System.DateTime.MinValue))
                return;
            // An inverted period is rejected with a message and nothing runs.
            if (p.Data2 < p.Data1)
                MessageBox.Show("A data final deverá ser maior ou igual à menor!!!", "RPM Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                DataTable tblFerias = null;
                Migracao.addFerMarr(p.Data1, p.Data2, MessageBox.Show("Parar nas mensagens de erros?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes, ref tblFerias, 0);
            }
            p = null;
        }

        /// <summary>
        /// Copies each vinculo's current SETOR into all of its RESUMO_FOLHA rows, one update per
        /// vinculo. Cancelling stops midway and keeps the updates already made.
        /// </summary>
        private void btnAjustComFol_Click(object sender, EventArgs e)
        {
            // Only existing vinculos are read; payroll rows whose vinculo is gone keep their
            // SETOR_SERVI.
            string sql = "select SV.CODIG_VINCU, SV.CODIG_SETOR from SERVI_VINCU SV";
            utils.inicParada("Aguarde, ajustando...");
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ExecBanco ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            foreach (DataRow reg2 in ds.Tables[0].Rows)
            {
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                {
                    break;
                }
                sql = "update RESUMO_FOLHA RF set RF.SETOR_SERVI = '" + sqlTxt(reg2["CODIG_SETOR"].ToString()) + "' where RF.CODIG_VINCU = '" + sqlTxt(reg2["CODIG_VINCU"].ToString()) + "'";
                ob.alterBD(sql);
            }
            ds.Dispose();
            ds = null;
            ob = null;
            utils.finalParada();
        }

        /// <summary>
        /// Replaces the stored model named after the file: the name up to the first dot,
        /// upper-cased, so "recibo.v2.htm" maps to model "RECIBO". The file name must contain a
        /// dot. The old row is deleted before the new bytes are stored.
        /// </summary>
        public static void subsModmHtml(string nomArqHtml)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(nomArqHtml);
            string nomModel = f.Name.Remove(f.Name.IndexOf(".")).ToUpper();
            f = null;
            Modelo mdr = new Modelo();
            // The delete runs before the file is read, so a read failure leaves no model of that
            // name.
            mdr.ExecBco.alterBD("delete from MODELO where DOCUM_MODEL = '" + sqlTxt(nomModel) + "'");
            FileStream fs = new FileStream(nomArqHtml, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            // The whole file is read in one call, with its length cast to int.
            mdr.ModelDc.CodBinario = br.ReadBytes((int)fs.Length);
            br.Close();
            fs.Dispose();
            fs = null;
            infoBD.gravModel(mdr.ModelDc.CodBinario, nomModel, true);
            mdr = null;
        }

        /// <summary>
        /// Picks an HTML file and replaces the stored model named after it through subsModmHtml.
        /// </summary>
        private void btnSubsModel_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "Selecione o arquivo Htm";
            if (fileDialog.ShowDialog() == DialogResult.OK)
                subsModmHtml(fileDialog.FileName);
            fileDialog.Dispose();
        }

        /// <summary>
        /// Builds a RESUMAO spreadsheet from a fixed-width RAIS file. A first pass finds the year
        /// in one of the first two lines. A second pass turns each line with a valid CPF at offset
        /// 102 into payroll lines. Lines whose CPF fails the check are skipped.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            DataTable tblResumao = null;
            fileDialog.Title = "Informe o Arquivo RAIS";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("Aguarde, montando o arquivo...");
                // The table has the RESUMAO layout plus CPF_SERVI, the same shape addEvtoResum
                // accepts from a spreadsheet.
                tblResumao = new DataTable();
                Migracao.addColTblResumao(ref tblResumao);
                tblResumao.Columns.Add("CPF_SERVI");
                int qtdLin = 0;
                StreamReader objReader = new StreamReader(fileDialog.FileName);
                string linAux = objReader.ReadLine();
                string compet = "";
                while (linAux != null)
                {
                    qtdLin += 1;
                    // qtdLin counts every line and later sizes the progress. Only a line longer
                    // than 305 characters with the fixed code at offset 301 yields the year, taken
                    // from the four characters at offset 297.
                    if (compet.Equals(""))
                        if (qtdLin <= 2)  
                            if (linAux.Length > 305)
                                if (linAux.Substring(301, 3).Equals("322"))
                                    compet = linAux.Substring(297, 4);
                    linAux = objReader.ReadLine();
                }
                objReader.Close();
                objReader.Dispose();
                objReader = null;
                // With no year found nothing is built, and the run stops with a message.
                if (compet.Equals(""))
                {
                    Funcao.msgErroSimpl("Exercício não localizado");
                    utils.finalParada();
                    return;
                }
                // The file is reopened for the second pass rather than kept in memory.
                objReader = new StreamReader(fileDialog.FileName);
                linAux = objReader.ReadLine();
                bool erroCPF = false;
                string cpfServi = "";
                string vlrProv = "";
                int cptLin = 0;
                DataRow novLin;
                while (linAux != null)
                {
                    utils.cancParada(qtdLin, false);
                    System.Windows.Forms.Application.DoEvents();
                    GC.Collect();

                    // Substring needs at least 113 characters, so every line the file holds must
                    // reach that length.
                    cpfServi = linAux.Substring(102, 11);
                    erroCPF = !Funcao.cpf_cnpjOK(cpfServi);
                    if (!erroCPF)
                    {
                        // Fourteen 9-digit amounts start at offset 162. Slot 13 is read but not
                        // used and is followed by 2 extra characters. A valid line therefore needs
                        // at least 290 characters.
                        cptLin = 1 + 161;
                        // Event and type change only at slot 14, the last one, so slots 1 to 12
                        // always get event 1 and type 1.
                        int verb = 1;
                        string tipFolh = "1";
                        for (int a = 1; a <= 14; a++)
                        {
                            // Leading zeros are removed first; an amount that comes out empty adds
                            // no line, and slot 13 never does.
                            vlrProv = Funcoes.remZerEsq(linAux.Substring(cptLin, 9));
                            if (!vlrProv.Equals("") && a != 13)
                            {
                                string titFolh;
                                // Slot 14 becomes a 13th-salary payroll for month 12 with event
                                // 11. Slots 1 to 12 become normal payrolls of their month with
                                // event 1.
                                if (a == 14)
                                {
                                    tipFolh = "3";
                                    titFolh = "FOLHA 13 SALARIO MES: 12/" + compet;
                                    verb = 11;
                                }
                                else
                                    titFolh = "FOLHA NORMAL MES: " + a.ToString().PadLeft(2, '0') + "/" + compet;
                                // Amounts carry two implied decimals: "000123456" becomes "123456"
                                // and then "1234,56".
                                vlrProv = vlrProv.Insert(vlrProv.Length - 2, ",");
                                novLin = tblResumao.NewRow();
                                novLin["TITUL_FOLHA"] = titFolh + " (IMP. RAIS)";
                                novLin["TIPO_FOLHA"] = tipFolh;
                                novLin["SUBTP_FOLHA"] = "1";
                                novLin["COMPL_FOLHA"] = "2";
                                if (a == 14)
                                    novLin["MES_FOLHA"] = "12" + compet;
                                else
                                    novLin["MES_FOLHA"] = a.ToString().PadLeft(2, '0') + compet;
                                novLin["CODIG_EVENT"] = verb.ToString();
                                novLin["TIPO_EVENT"] = "V";
                                novLin["QUANT_EVENT"] = "999";
                                novLin["VALOR_EVENT"] = vlrProv;
                                novLin["CPF_SERVI"] = cpfServi;
                                tblResumao.Rows.Add(novLin);
                            }
                            cptLin += 9;
                            if (a == 13)
                                cptLin += 2;
                        }
                    }
                    linAux = objReader.ReadLine();
                }
                objReader.Close();
                objReader.Dispose();
                objReader = null;
                utils.finalParada();
            }
            fileDialog.Dispose();
            fileDialog = null;
            // The save step runs only when a file was chosen and a year found; an empty result
            // shows a message instead.
            if (tblResumao != null)
            {
                if (tblResumao.Rows.Count > 0)
                {
                    System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                    sfd.Title = "Informe o local que será salva a Planilha!!!";
                    sfd.FileName = "ResumaoRais.xls";
                    sfd.Filter = "Arquivos Excel|*.xls;*.xlsx";
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        ModelPers.getExcelTbl(tblResumao, sfd.FileName, true, "", true, null);
                    sfd.Dispose();
                    sfd = null;
                }
                else
                    Funcao.msgErroSimpl("Tabela vazia!!!");
                tblResumao.Dispose();
            }
        }

        /// <summary>
        /// Renumbers jobs with codes above 500, except 999999, to consecutive codes right after the
        /// highest code below 500, keeping code order. Example: if the highest code below 500 is
        /// 120, then 501 and 730 become 121 and 122. Code 500 itself is not touched. Each job is
        /// copied to the new code if that code is free, every FK to CARGO is repointed, and the old
        /// row is deleted. Errors are collected and listed at the end.
        /// </summary>
        private void btnAjusCargGraudo_Click(object sender, EventArgs e)
        {
            // Only codes above this limit are moved; code 500 itself is neither moved nor counted
            // as "below".
            int codAju = 500;
            ForeignK[] fks = infoBD.getAllFK();
            string sql = "select max(CODIG_CARGO) as CODIGO from CARGO where CODIG_CARGO < " + codAju;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // An empty max, meaning no code below 500, counts as 0, so numbering starts at 1.
            int codPosAju = Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0) + 1;
            ds.Dispose();
            ds = null;
            // Ordering by code keeps the original order among the moved jobs.
            sql = "select * from CARGO where CODIG_CARGO <> 999999 and CODIG_CARGO > " + codAju + " order by CODIG_CARGO";
            ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            SYRELINClassBD obPar = new Cargo();

            // Salary rows that point to no job are removed first.
            obPar.ExecBco.alterBD("delete from CARGO_SALARIO CS where CS.CODIG_CARGO not in (select C.CODIG_CARGO from CARGO C)");
            #region Erro
            // Statement errors from here on are collected in memory and read back as XML at the
            // end, between iniciArmazErro and finalArmazErro.
            frmErro.iniciArmazErro();
            #endregion
            foreach (DataRow reg in ds.Tables[0].Rows)
            {
                utils.inicParada("Alterando o codigo: " + reg["CODIG_CARGO"].ToString() + " para: " + codPosAju.ToString());
                obPar = new Cargo();
                ((Cargo)obPar).getCargo(codPosAju);
                // When the new code already exists, no copy is made, but references are still
                // moved to it before the old row is deleted.
                if (Funcao.chavNula(obPar))
                {
                    obPar = new Cargo();
                    // The whole old row is copied, then its key is replaced by the new code.
                    Funcao.setValueClassBD(ref obPar, reg);
                    ((Cargo)obPar).Chave.Value = codPosAju;
                    obPar.ExecBco.UsuarLog = 0;
                    obPar.inserir();
                }


                foreach (ForeignK f in fks)
                    if (f.TblRef.Equals("CARGO"))
                    {
                        // When the FK points from CARGO to itself, the update uses the referenced
                        // column name for both the set and the where.
                        if (f.TblOrig.Equals(f.TblRef))
                            sql = "update " + f.TblOrig + " set " + f.CpoRef[0] + " = " + codPosAju.ToString() + " where " + f.CpoRef[0] + " = " + reg["CODIG_CARGO"].ToString();
                        else
                            sql = "update " + f.TblOrig + " set " + f.CpoOrig[0] + " = " + codPosAju.ToString() + " where " + f.CpoOrig[0] + " = " + reg["CODIG_CARGO"].ToString();
                        obPar.ExecBco.alterBD(sql);
                    }
                // The old row is deleted only after every reference has been moved, so references
                // stay valid at each step.
                sql = "delete from CARGO where CODIG_CARGO = " + reg["CODIG_CARGO"].ToString();
                obPar.ExecBco.alterBD(sql);
                obPar = null;
                // The counter advances even when no copy was made, keeping the new codes
                // consecutive.
                codPosAju += 1;
                utils.finalParada();
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                obPar = new Cargo();
                // The CARGO row of SEQUENCIAL is removed so that no stored next value from before
                // the renumbering remains.
                sql = "delete from SEQUENCIAL where TABEL_SEQUE = 'CARGO'";
                obPar.ExecBco.alterBD(sql);
                obPar = null;
                MessageBox.Show("Dados alterados!!!");
            }
            else
            {
                Funcao.msgErroSimpl("Não existe código para ser alterado!!!");
            }
            #region Erro
            int x = 0;
            // An empty string means no errors were stored.
            string xmlMemor = infoBD.frmPrin.getXMLMemor(frmErro.getTitErrMass(), ref x);
            if (!xmlMemor.Equals(""))
            {
                DataSet dsErro = Funcoes.getDsXML(xmlMemor);
                if (dsErro.Tables[0].Rows.Count > 0)
                {
                    Funcao.msgErroSimpl("Tem instrucao com erro. Clique em Ok para visualizar.");
                    frmCargo.exbRelFunc(dsErro.Tables[0], "Instrucoes com erro");
                }
                dsErro.Dispose();
            }
            frmErro.finalArmazErro();
            #endregion

            ds.Dispose();
            ds = null;
        }

        /// <summary>
        /// Splits OBSER_SERVI on "|" into one Obs_Servidor row per non-blank piece, each with its
        /// own sequence key. OBSER_SERVI itself is left as is. Example: "A|B||C" gives three rows.
        /// </summary>
        private void btnAjustObsAlvato_Click(object sender, EventArgs e)
        {
            string sql = "select S.CODIG_SERVI, S.OBSER_SERVI from SERVIDOR S where not S.OBSER_SERVI is null";
            utils.inicParada("Aguarde, ajustando...");
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            string[] observs;
            Obs_Servidor obSer;
            ExecBanco ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            bool inseriuObSer;
            foreach (DataRow reg in ds.Tables[0].Rows)
            {
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                {
                    break;
                }
                // The text is trimmed before splitting, and each piece again, so blank pieces
                // between bars add nothing.
                observs = reg["OBSER_SERVI"].ToString().Trim().Split('|');
                inseriuObSer = false;
                foreach (string lin in observs)
                    if (!lin.Trim().Equals(""))
                    {
                        obSer = new Obs_Servidor();
                        // Each observation takes its own key from the sequence before the insert
                        // text is built.
                        obSer.Chave.Value = infoBD.getSequencial(obSer.Chave, null);
                        obSer.ChavServi.Value = reg["CODIG_SERVI"].ToString();
                        obSer.Observacao.Value = lin.Trim();
                        sql = obSer.montSQLInsercObj(obSer, ref inseriuObSer);
                        obSer = null;
                        ob.alterBD(sql);
                    }
            }
            ds.Dispose();
            ds = null;
            ob = null;
            utils.finalParada();
        }

        /// <summary>
        /// Lists vinculos admitted after the last day of the month of their first normal payroll.
        /// Example: a first payroll on 15/03/2012 gives the limit 31/03/2012, so an admission on
        /// 05/04/2012 is listed with "01/03/2012".
        /// </summary>
        private void btnDtAdmMenorFolha_Click(object sender, EventArgs e)
        {
            // Only normal payrolls, type 1 and subtype 1, are considered, and each vinculo gets
            // its earliest payroll date.
            string sql = "select SV.CODIG_VINCU, min(F.DATA_FOLHA) as PRIM_FOLHA from FOLHA F join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA join SERVI_VINCU SV  on RF.CODIG_VINCU = SV.CODIG_VINCU where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' group by SV.CODIG_VINCU";
            utils.inicParada("Aguarde, montando o arquivo excel...");
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ServiVincul svAux;
            Servidor svGravISV;
            DataTable tblRetorno = new DataTable();
            tblRetorno.Columns.Add("MATRICULA");
            tblRetorno.Columns.Add("NOME");
            tblRetorno.Columns.Add("ADMISSAO_ATUAL");
            tblRetorno.Columns.Add("MENOR_DATA_FOLHA");
            DateTime dtUltFolha;
            foreach (DataRow reg in ds.Tables[0].Rows)
            {
                if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                {
                    break;
                }
                string auxDM = "01/";
                DateTime auxPriFolha = Funcoes.StrToDateDef(reg["PRIM_FOLHA"].ToString(), DateTime.MinValue);
                // First of the month, plus one month, minus one day gives the month's last day. An
                // unparsable date starts from MinValue.
                auxPriFolha = Funcoes.StrToDate(auxDM + auxPriFolha.ToString("MM/yyyy"));
                auxPriFolha = auxPriFolha.AddMonths(1);
                dtUltFolha = auxPriFolha.AddDays(-1);
                svAux = new ServiVincul();
                svAux.CodVincul.Value = reg["CODIG_VINCU"].ToString();
                svAux.setVlrObjChave();
                if (Funcoes.StrToDateDef(svAux.Admissao.Value.ToString(), DateTime.MinValue) > dtUltFolha)
                {
                    svGravISV = new Servidor();
                    // The staff name is looked up through the vinculo code.
                    svGravISV = svGravISV.getServidor(svAux.CodVincul.Value.ToString());

                    tblRetorno.Rows.Add(new object[] {
                        svAux.CodVincul.Value.ToString(),
                        svGravISV.Nome.Value.ToString(), 
                        svAux.Admissao.Value.ToString(),
                        "01/" + dtUltFolha.ToString("MM/yyyy")
                    });
                    svGravISV = null;
                }
                svAux = null;
            }
            ds.Dispose();
            ds = null;
            utils.finalParada();
            frmCargo.exbRelFunc(tblRetorno, "Servidores com data de admissão maior que primeira folha");
            tblRetorno.Dispose();
        }

        /// <summary>
        /// Renumbers budget units 1..n in code order. The old code goes to ChavAnter and CodUO gets
        /// the new one. Every FK to SECRETARIA is repointed and the old row deleted. A row whose
        /// target number already exists is left as is, including one already at its number, and the
        /// counter still advances.
        /// </summary>
        private void btnAjusUOGrauda_Click(object sender, EventArgs e)
        {
            ForeignK[] fks = infoBD.getAllFK();
            DataSet ds;
            // New codes start at 1 and follow the code order of the rows read at the start.
            int codAlt = 1;
            string sql = "select * from SECRETARIA order by CODIG_SECRE";
            ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            SYRELINClassBD objClPar;
            foreach (DataRow lin in ds.Tables[0].Rows)
            {
                utils.inicParada("Alterando o codigo: " + lin["CODIG_SECRE"].ToString() + " para: " + codAlt.ToString());
                objClPar = new UnidOrcam();
                ((UnidOrcam)objClPar).Chave.Value = codAlt;
                if (!objClPar.setVlrObjChave())
                {
                    objClPar = new UnidOrcam();
                    Funcao.setValueClassBD(ref objClPar, lin);
                    ((UnidOrcam)objClPar).Chave.Value = codAlt;
                    ((UnidOrcam)objClPar).ChavAnter.Value = lin["CODIG_SECRE"].ToString();
                    ((UnidOrcam)objClPar).CodUO.Value = codAlt;
                    objClPar.ExecBco.UsuarLog = 0;
                    objClPar.inserir();

                    foreach (ForeignK f in fks)
                        if (f.TblRef.Equals("SECRETARIA"))
                        {
                            if (f.TblOrig.Equals(f.TblRef))
                                sql = "update " + f.TblOrig + " set " + f.CpoRef[0] + " = " + codAlt.ToString() + " where " + f.CpoRef[0] + " = " + lin["CODIG_SECRE"].ToString();
                            else
                                sql = "update " + f.TblOrig + " set " + f.CpoOrig[0] + " = " + codAlt.ToString() + " where " + f.CpoOrig[0] + " = " + lin["CODIG_SECRE"].ToString();
                            objClPar.ExecBco.alterBD(sql);
                        }

                    sql = "delete from SECRETARIA where CODIG_SECRE = " + lin["CODIG_SECRE"].ToString();
                    objClPar.ExecBco.alterBD(sql);
                }
                objClPar = null;
                codAlt += 1;
                utils.finalParada();
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                objClPar = new UnidOrcam();
                sql = "delete from SEQUENCIAL where TABEL_SEQUE = 'SECRETARIA'";
                objClPar.ExecBco.alterBD(sql);
                objClPar = null;
                MessageBox.Show("Dados alterados!!!");
            }
            else
            {
                Funcao.msgErroSimpl("Não existe código para ser alterado!!!");
            }
            ds.Dispose();
            ds = null;
        }

        /// <summary>
        /// Sets the situação funcional of each vinculo, and of its payroll rows, from the
        /// description of its budget unit through getSitFuncNaMarr.
        /// </summary>
        private void btnAjustSitFunc_Click(object sender, EventArgs e)
        {
            // The inner join leaves out vinculos whose budget unit does not exist, so those are
            // not changed.
            string sql = "select SV.CODIG_VINCU, SEC.DESCR_SECRE from SERVI_VINCU SV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            utils.inicParada("Aguarde, ajustando as Sit. Funcionais...");
            ServiVincul svGrav = new ServiVincul();
            foreach (DataRow reg in ds.Tables[0].Rows)
            {
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                // The situation code comes from frmMigraFolli.getSitFuncNaMarr and goes into the
                // SQL unquoted, as a number.
                sql = "update SERVI_VINCU SV set SV.CODIG_SETOR = " + 
                    frmMigraFolli.getSitFuncNaMarr(reg["DESCR_SECRE"].ToString()).ToString() + " where SV.CODIG_VINCU = '" + 
                    sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                svGrav.ExecBco.alterBD(sql);
                // The vinculo's payroll rows get the same code in SETOR_SERVI.
                sql = "update RESUMO_FOLHA RF set RF.SETOR_SERVI = " + frmMigraFolli.getSitFuncNaMarr(reg["DESCR_SECRE"].ToString()).ToString() + " where RF.CODIG_VINCU = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                svGrav.ExecBco.alterBD(sql);
            }
            utils.finalParada();
            ds.Dispose();
            ds = null;
        }

        /// <summary>
        /// Adds the hits for one table to tblRet. opcao "1" searches column and table names, "2"
        /// cell values, "3" and "4" both, and "5" gives the row count, which tblComDados holds in
        /// its first cell. Nothing happens for a null table, and column hits add one line per
        /// matching column.
        /// </summary>
        void addPalavra(string opcao, string txtLocaliz, string nomTbl, DataTable tblComDados, ref DataTable tblRet)
        {
            if (tblComDados != null)
            {
                if (opcao.Equals("5"))
                    tblRet.Rows.Add(new object[] { nomTbl, tblComDados.Rows[0][0].ToString() });
                else
                {
                    // Each matching column adds a line naming the table and its row count, not the
                    // column.
                    if (opcao != "2")
                        for (int a = 0; a < tblComDados.Columns.Count; a++)
                            if (tblComDados.Columns[a].ColumnName.ToUpper().Contains(txtLocaliz.ToUpper()))
                                tblRet.Rows.Add(new object[] { "Coluna da tabela: " + nomTbl + " com " + tblComDados.Rows.Count.ToString() + " reg" });
                    if (nomTbl.ToUpper().Contains(txtLocaliz.ToUpper()) & opcao != "2")
                        tblRet.Rows.Add(new object[] { "Nome da tabela: " + nomTbl + " com " + tblComDados.Rows.Count.ToString() + " reg" });
                    if (opcao != "1")
                    {
                        utils.inicParada("Buscando nos registros de: " + nomTbl);
                        foreach (DataRow reg in tblComDados.Rows)
                        {
                            utils.cancParada(tblComDados.Rows.Count, false);
                            // Matching is a case-insensitive substring test on each cell's text,
                            // adding one line per matching cell.
                            for (int a = 0; a < tblComDados.Columns.Count; a++)
                                if (reg[a].ToString().ToUpper().Contains(txtLocaliz.ToUpper()))
                                    tblRet.Rows.Add(new object[] { "Registro da tabela: " + nomTbl + " coluna " + tblComDados.Columns[a].ColumnName + " Texto: " + reg[a].ToString() });
                        }
                        utils.finalParada();
                    }
                }
            }
        }

        /// <summary>
        /// Searches for a text in every file of a folder, or in every table of the source database.
        /// In a folder, each file is opened as DBF first, then as Excel. For a database, option 4
        /// ignores every table but the one named. The other options ask for a "|"-separated ignore
        /// list such as "|T1|T2|". BASES and MOVIMENTO are always skipped.
        /// </summary>
        private void btnLocPlanilha_Click(object sender, EventArgs e)
        {
            System.IO.DirectoryInfo dir = null;
            System.IO.FileInfo[] files = null;
            if (ObjCnx == null)
            {
                // The last folder typed is offered as the default; a blank answer cancels.
                FDirPlan = utils.inputQuery("Informe o diretório das planilhas", FDirPlan, false);
                if (FDirPlan.Equals(""))
                    return;
                dir = new System.IO.DirectoryInfo(FDirPlan);
                // Only the top folder is read, not subfolders.
                files = dir.GetFiles("*", System.IO.SearchOption.TopDirectoryOnly);
            }

            string opcao = "";
            frmOpcoes5 fOp5 = new frmOpcoes5();
            fOp5.rbOpcao_1.Text = "Buscar nos titulos das colunas/Nome da Tabela";
            fOp5.rbOpcao_2.Text = "Buscar nos registros";
            fOp5.rbOpcao_3.Text = "Buscar nos titulos das colunas e registros";
            fOp5.rbOpcao_4.Text = "Buscar nos registros apenas da tabela:";
            fOp5.rbOpcao_5.Text = "Buscar apenas a quantidade de registros";
            if (fOp5.ShowDialog() == DialogResult.OK)
            {
                if (fOp5.rbOpcao_1.Checked)
                    opcao = "1";
                else
                    if (fOp5.rbOpcao_2.Checked)
                        opcao = "2";
                    else
                        if (fOp5.rbOpcao_3.Checked)
                            opcao = "3";
                        else
                            if (fOp5.rbOpcao_4.Checked)
                                opcao = "4";
                            else
                                if (fOp5.rbOpcao_5.Checked)
                                    opcao = "5";
            }
            fOp5.Dispose();
            string txtLocaliz = "";
            if (!opcao.Equals("5"))
            {
                txtLocaliz = utils.inputQuery("Informe o texto que será localizado", "");
                if (txtLocaliz.Equals(""))
                    return;
            }

            // An empty option means the options dialog was cancelled.
            if (opcao.Equals(""))
                return;

            DataTable tblRetorno = new DataTable();
            if (opcao.Equals("5"))
            {
                tblRetorno.Columns.Add("TABELA");
                // typeof(int) makes the later sort numeric, so 100 sorts above 20.
                tblRetorno.Columns.Add("QUANTIDADE", typeof(int));
            }
            else
                tblRetorno.Columns.Add("LOCAL");
            if (ObjCnx == null)
            {
                DataTable tblComDados;
                string nomTbl = "";
                foreach (System.IO.FileInfo file in files)
                {
                    utils.inicParada("Aguarde a abertura do arquivo...");
                    nomTbl = file.Name;
                    tblComDados = ModelPers.getTblDBF(file.FullName);
                    utils.finalParada();
                    if (tblComDados == null)
                    {
                        if (file.FullName.ToLower().Contains(".xls"))
                        {
                            string errX = "";
                            tblComDados = ModelPers.getTblExcelByOleDB(file.FullName, ref errX);
                        }
                        else
                            tblComDados = ModelPers.getTblExcel(file.FullName);
                    }
                    addPalavra(opcao, txtLocaliz, nomTbl, tblComDados, ref tblRetorno);
                    tblComDados.Dispose();
                }
                dir = null;
                files = null;
            }
            else
            {
                Componentes.SYRELIN.Bases.Metadata mtda = new Componentes.SYRELIN.Bases.Metadata(this.ObjCnx.BancoDados);
                DataSet ds;
                DataTable dadosTblBanc = mtda.getTBLBanco(ObjCnx, this.Conn);
                string tblIgnoradsBusca = "|";
                // Option 4 builds the ignore list from every table except the one named. The other
                // options take the list as typed, upper-cased.
                if (opcao.Equals("4"))
                {
                    // The first table name is offered as the default, and the answer is
                    // upper-cased before comparison.
                    string nTblBusca = utils.inputQuery("Informe o nome da tabela a ser consultada", dadosTblBanc.Rows[0]["TABLE_NAME"].ToString(), false).ToUpper();
                    if (nTblBusca.Equals(""))
                        return;
                    foreach (DataRow reg in dadosTblBanc.Rows)
                        if (!reg["TABLE_NAME"].ToString().ToUpper().Equals(nTblBusca))
                            tblIgnoradsBusca += reg["TABLE_NAME"].ToString().ToUpper() + "|";
                }
                else
                    tblIgnoradsBusca = utils.inputQuery("Informe as Tabelas para serem ignoradas na consulta", "||||", false).ToUpper();

                bool naoBuscaTbl = false;
                foreach (DataRow regBanco in dadosTblBanc.Rows)
                {
                    naoBuscaTbl = true;
                    // naoBuscaTbl starts true so BASES and MOVIMENTO stay skipped; any other table
                    // is skipped only when it is in the list.
                    if (!regBanco["TABLE_NAME"].ToString().Equals("BASES") && !regBanco["TABLE_NAME"].ToString().Equals("MOVIMENTO"))
                        naoBuscaTbl = tblIgnoradsBusca.Contains("|" + regBanco["TABLE_NAME"].ToString().ToUpper() + "|");
                    if (!naoBuscaTbl)
                    {
                        // Firebird table names are lower-cased before querying.
                        if (ObjCnx.BancoDados == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird)
                            regBanco["TABLE_NAME"] = regBanco["TABLE_NAME"].ToString().ToLower();
                        utils.inicParada("Aguarde a abertura da tabela: " + regBanco["TABLE_NAME"].ToString() + "...");
                        // Option 1 uses a condition that is never true, so only the column layout
                        // is fetched.
                        if (opcao.Equals("1"))
                            ds = ObjCnx.getDataSet("select * from " + regBanco["TABLE_NAME"].ToString() + " where 0 = -1", ref Conn);
                        else
                            if (opcao.Equals("5"))
                                ds = ObjCnx.getDataSet("select count(*) as QTDE from " + regBanco["TABLE_NAME"].ToString(), ref Conn);
                            else
                                ds = ObjCnx.getDataSet("select * from " + regBanco["TABLE_NAME"].ToString(), ref Conn);
                        if (ds != null)
                        {
                            try
                            {
                                DataTable tblComDados = ds.Tables[0].DefaultView.ToTable();
                                ds.Dispose();
                                ds = null;
                                utils.finalParada();
                                addPalavra(opcao, txtLocaliz, regBanco["TABLE_NAME"].ToString(), tblComDados, ref tblRetorno);
                                tblComDados.Dispose();
                            }
                            catch (Exception er)
                            {
                                // A failure on one table is reported and the search goes on with
                                // the next one.
                                Funcao.msgErroSimpl("Erro com ao abrir a tabela: " + regBanco["TABLE_NAME"].ToString() + " Msg interna: " + er.ToString());
                            }
                        }
                        else
                            utils.finalParada();
                    }
                }
                dadosTblBanc.Dispose();
            }
            if (opcao.Equals("5"))
            {
                // Counts are listed largest first.
                tblRetorno.DefaultView.Sort = "QUANTIDADE desc";
                tblRetorno = tblRetorno.DefaultView.ToTable();
            }
            
            frmCargo.exbRelFunc(tblRetorno, "Quantidade de registros");
            tblRetorno.Dispose();
        }

        #endregion

        /// <summary>
        /// The web-configured mode hides the manual controls and shows the chosen type in
        /// lblMigrDirect. A source named RESUMAO.GDB that has table SEQUE_AUXILIAR counts as a
        /// complete RESUMAO base, whose payroll titles get no origin tag. With NomContCheck set,
        /// the radio button of that Name is checked and the migration starts at once.
        /// </summary>
        private void frmMigraPlanilha_Shown(object sender, EventArgs e)
        {
            // The log-copy button appears only when a log connection exists.
            btnMigraLog.Visible = global::Folha.classes.infoBD.ConnLog != null;
            if (lblMigrDirect.Visible)
            {
                this.Text = "Importando base de dados com configuração direta do Servidor Web";
                // The label takes the radio group's bounds, so the manual choices are covered.
                lblMigrDirect.Top = grBxtipoEvto.Top;
                lblMigrDirect.Left = grBxtipoEvto.Left;
                lblMigrDirect.Width = grBxtipoEvto.Width;
                lblMigrDirect.Height = grBxtipoEvto.Height;
                label1.Visible = false;
                edtFormatData.Visible = false;
                this.btnAbrirOutBD.Visible = false;
                this.btnAjustCta.Visible = false;
                this.btnAjustApel.Visible = false;

                // Ok is hidden and Close disabled; the run is started from this handler instead.
                this.btnOk.Visible = false;
                this.btnFechar.Enabled = false;
            }
            // The date format must be loaded before btnOk_Click runs below, since its mapping loop
            // reads it.
            edtFormatData.Text = utils.getCfgExtra("FMTDTMIGRA", -1, "dd/MM/yyyy");
            // Only a path containing RESUMAO.GDB is checked, and the table test then decides.
            if (ObjCnx != null)
                if(ObjCnx.Path.ToUpper().Contains("RESUMAO.GDB"))
                    FEhResumCompl = infoBD.tblExisteBD("SEQUE_AUXILIAR", ObjCnx.BancoDados, this.ObjCnx, this.Conn);
            if (!NomContCheck.Equals(""))
            {
                // Radios are found by type name, so SYRELINRadioButton controls match too.
                foreach (Control control in grBxtipoEvto.Controls)
                    if (control.GetType().ToString().Contains("Radio"))
                        if (((RadioButton)control).Name.Equals(NomContCheck))
                        {
                            ((RadioButton)control).Checked = true;
                            if (lblMigrDirect.Visible)
                                lblMigrDirect.Text = ((RadioButton)control).Text;
                            if(!FCompet.Equals(""))
                                lblMigrDirect.Text += " - Competência: " + FCompet;
                            break;
                        }
                // btnOk_Click is called directly with null arguments and closes the form when it
                // ends.
                btnOk_Click(null, null);
            }
        }
        #endregion

        #region resumao por base

        /// <summary>
        /// Inner joins keep only payroll items whose event, job, vinculo, staff, budget unit,
        /// section and payroll all exist. The caller appends its own criterion.
        /// </summary>
        public static string getSQLResumao()
        {
            return "select F.TITUL_FOLHA, F.TIPO_FOLHA, F.SUBTP_FOLHA, F.COMPL_FOLHA, F.MES_FOLHA, RF.CODIG_VINCU, RF.FUNCA_SERVI, RF.SECAO_SERVI, RF.EMPRE_SERVI, RF.SETOR_SERVI, IT.CODIG_EVENT, IT.TIPO_EVENT, IT.QUANT_EVENT, IT.VALOR_EVENT, RF.TPPRE_RESUM from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
        }
        /// <summary>
        /// Exports the local payroll summary to Excel, or to an Access file with table RESUMAO,
        /// which is the table the Access import in btnOk reads. The criterion is appended as typed;
        /// the default keeps months ending in 2012 since MES_FOLHA is MMYYYY. An empty criterion
        /// asks for confirmation before fetching everything.
        /// </summary>
        private void btnResumBase_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Title = "Informe o local que será salva o arquivo!!!";
            sfd.FileName = "ResumaoFinanceiro";
            sfd.Filter = "Arquivos Excel ou Access|*.xls;*.xlsx;*.mdb";
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string sql = getSQLResumao();
                string crit = utils.inputQuery("Informe o critério da consulta", "where F.MES_FOLHA like '%2012'", false);
                if (crit.Equals(""))
                    if (MessageBox.Show("Deseja mesmo executar a consulta trazendo todos os registros?", "RPM Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                        return;
                if (!crit.Equals(""))
                    sql += " " + crit.Trim();

                // The query runs on the local base.
                System.Data.DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (sfd.FileName.ToLower().Contains(".mdb"))
                {
                    // The name is forced to .mdb for the Access path.
                    string nomBase = sfd.FileName.Replace(".xlsx", ".mdb").Replace(".xls", ".mdb");
                    // DadFixoCedC.getAccessVazio prepares the empty Access file; a false result
                    // ends without exporting.
                    if (!DadFixoCedC.getAccessVazio(nomBase, true))
                        return;
                    utils.setTblAcess(nomBase, ds.Tables[0], "RESUMAO", null, null);
                }
                else
                    ModelPers.getExcelTbl(ds.Tables[0], sfd.FileName, true, "", true, null);
                ds.Dispose();
            }
            sfd.Dispose();
            sfd = null;
        }

        /// <summary>
        /// In interactive use the checked radio's Name is stored in NomContCheck, so the caller can
        /// read the chosen type after the form closes.
        /// </summary>
        private void frmMigraPlanilha_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (NomContCheck.Equals(""))
            {
                foreach (Control control in grBxtipoEvto.Controls)
                    if (control.GetType().ToString().Contains("Radio"))
                        if (((RadioButton)control).Checked)
                        {
                            NomContCheck = ((RadioButton)control).Name;
                            break;
                        }
            }
        }

        #endregion

        /// <summary>
        /// Splits a CSV or Excel sheet into PlanilhaFatiada_&lt;n&gt;.csv files of at most qtde
        /// rows next to the source. The last partial chunk is written when the countdown reaches
        /// zero. Example: 15000 rows with a limit of 6000 give files of 6000, 6000 and 3000 rows.
        /// An empty sheet writes nothing.
        /// </summary>
        private void btnFatiarPlanilha_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Informe o arquivo com os Dados";
            if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string qtde = utils.inputQuery("Informe a quantidade máxima de registros:", "6000", false);
                // A limit of 0 or below is rejected with a message.
                if (Funcoes.StrToInt(qtde) > 0)
                {
                    string dirArq = Funcao.getDirArq(openDialog.FileName);
                    utils.inicParada("Aguarde, processando a planilha geral...");
                    DataTable tblPlanilGeral;
                    DataTable dadosAtual;
                    DataRow linhaAux;
                    int arqNome, qtdeLinhEvt;
                    // CSV files are read with ";" as separator; anything else goes through the
                    // OleDb Excel reader.
                    if (openDialog.FileName.ToUpper().EndsWith(".CSV"))
                        tblPlanilGeral = Funcoes.getTblCsv(openDialog.FileName, ';');
                    else
                    {
                        string err = "";
                        tblPlanilGeral = ModelPers.getTblExcelByOleDB(openDialog.FileName, ref err);
                    }
                    dadosAtual = null;
                    arqNome = 1;
                    qtdeLinhEvt = tblPlanilGeral.Rows.Count;
                    foreach (DataRow reg in tblPlanilGeral.Rows)
                    {
                        utils.cancParada(tblPlanilGeral.Rows.Count, false);

                        qtdeLinhEvt -= 1;

                        if (dadosAtual == null)
                        {
                            dadosAtual = new DataTable();
                            // Each chunk copies every column as text.
                            for (int a = 0; a < tblPlanilGeral.Columns.Count; a++)
                                dadosAtual.Columns.Add(tblPlanilGeral.Columns[a].ColumnName);
                        }
                        linhaAux = dadosAtual.NewRow();
                        for (int a = 0; a < tblPlanilGeral.Columns.Count; a++)
                            linhaAux[tblPlanilGeral.Columns[a].ColumnName] = reg[tblPlanilGeral.Columns[a].ColumnName].ToString();
                        dadosAtual.Rows.Add(linhaAux);

                        if (dadosAtual.Rows.Count == Funcoes.StrToInt(qtde) || qtdeLinhEvt == 0)
                        {
                            Funcoes.setCsvTbl(dadosAtual, dirArq + "\\" + "PlanilhaFatiada_" + arqNome.ToString() + ".csv", ';');
                            arqNome += 1;
                            dadosAtual.Dispose();
                            dadosAtual = null;
                            GC.Collect();
                        }
                    }
                    tblPlanilGeral.Dispose();
                    utils.finalParada();
                }
                else
                    Funcao.msgErroSimpl("Qtde máxima inválida!!!");
            }
            openDialog.Dispose();
        }

        /// <summary>
        /// Renumbers sections 1..n in code order. Each row is copied to the new code when that code
        /// is free, FKs to SECAO are repointed, and the old row is deleted. The counter advances
        /// for every row.
        /// </summary>
        private void btnAjusSecaoGrauda_Click(object sender, EventArgs e)
        {
            ForeignK[] fks = infoBD.getAllFK();
            DataSet ds;
            int codAlt = 1;
            string sql = "select * from SECAO order by CODIG_SECAO";
            ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            SYRELINClassBD objClPar;
            foreach (DataRow lin in ds.Tables[0].Rows)
            {
                utils.inicParada("Alterando o codigo: " + lin["CODIG_SECAO"].ToString() + " para: " + codAlt.ToString());
                objClPar = new Secao();
                ((Secao)objClPar).Chave.Value = codAlt;
                if (!objClPar.setVlrObjChave())
                {
                    objClPar = new Secao();
                    Funcao.setValueClassBD(ref objClPar, lin);
                    ((Secao)objClPar).Chave.Value = codAlt;
                    // The old code goes into CHAVE_ANTER of the new row.
                    objClPar.fieldByName("CHAVE_ANTER", false).Value = lin["CODIG_SECAO"].ToString();
                    objClPar.ExecBco.UsuarLog = 0;
                    objClPar.inserir();
                    foreach (ForeignK f in fks)
                        if (f.TblRef.Equals("SECAO"))
                        {
                            sql = "update " + f.TblOrig + " set " + f.CpoOrig[0] + " = " + codAlt.ToString() + " where " + f.CpoOrig[0] + " = " + lin["CODIG_SECAO"].ToString();
                            objClPar.ExecBco.alterBD(sql);
                        }
                    sql = "delete from SECAO where CODIG_SECAO = " + lin["CODIG_SECAO"].ToString();
                    objClPar.ExecBco.alterBD(sql);
                }
                objClPar = null;
                codAlt += 1;
                utils.finalParada();
            }
            if (ds.Tables[0].Rows.Count > 0)
            {
                objClPar = new Secao();
                sql = "delete from SEQUENCIAL where TABEL_SEQUE = 'SECAO'";
                objClPar.ExecBco.alterBD(sql);
                objClPar = null;
                MessageBox.Show("Dados alterados!!!");
            }
            else
            {
                Funcao.msgErroSimpl("Não existe código para ser alterado!!!");
            }
            ds.Dispose();
            ds = null;
        }

        /// <summary>
        /// Writes bank, agency and account from tblComDados, ignoring rows whose BANCO_SERVI is not
        /// above 0. Pass one marks with CPOEXTRA "S" all rows of a staff member whose rows disagree
        /// on account data. Pass two writes an unmarked staff member once to SERVIDOR. It writes
        /// each marked row to SERVI_VINCU_EX of its vinculo, updating or inserting. Agency and
        /// account lose leading zeros and get the check digit after "-", so "00123" and "4" give
        /// "123-4".
        /// </summary>
        private void ajustCta(DataTable tblComDados)
        {
            utils.inicParada("Aguarde, ajustando as contas...");
            string codSrvAux, codBanAux, codAgAux, dvAgAux, codConAux, dvConAux, sql;
            // auxServ is a "|"-delimited list of staff codes already handled, such as "|12|40|".
            string auxServ = "|";
            ExecBanco ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            tblComDados.Columns.Add("CPOEXTRA");
            DataRow[] linhas;
            int c = 0;
            ServiVinculExtra sviAux;
            foreach (DataRow reg in tblComDados.Rows)
            {
                utils.cancParada(tblComDados.Rows.Count, false);
                if (Funcoes.StrToInt(reg["BANCO_SERVI"].ToString()) > 0)
                {
                    codSrvAux = Funcao.soNumero(reg["CODIG_SERVI"].ToString());
                    // Only the first row of each staff member triggers the comparison; later rows
                    // are skipped through auxServ.
                    if (!auxServ.Contains("|" + codSrvAux + "|"))
                    {
                        codBanAux = reg["BANCO_SERVI"].ToString();
                        codAgAux = reg["AGENC_SERVI"].ToString();
                        // The agency check digit may come in DVAGENCIA or DVAG; the account digit
                        // only in DVCONTA.
                        if (Funcoes.columExist(reg, "DVAGENCIA"))
                            dvAgAux = reg["DVAGENCIA"].ToString();
                        else if (Funcoes.columExist(reg, "DVAG"))
                            dvAgAux = reg["DVAG"].ToString();
                        else
                            dvAgAux = "";
                        codConAux = reg["CONTA_SERVI"].ToString();
                        if (Funcoes.columExist(reg, "DVCONTA"))
                            dvConAux = reg["DVCONTA"].ToString();
                        else
                            dvConAux = "";

                        codAgAux = Funcoes.remZerEsq(codAgAux);
                        codConAux = Funcoes.remZerEsq(codConAux);
                        if (!dvAgAux.Trim().Equals(""))
                            codAgAux += "-" + dvAgAux;
                        if (!dvConAux.Trim().Equals(""))
                            codConAux += "-" + dvConAux;

                        // Rows of the same staff member are matched on the digits-only code.
                        linhas = tblComDados.Select("CODIG_SERVI = '" + codSrvAux + "'");
                        if (linhas.Length > 1)
                        {
                            c = 0;
                            // Rows without a bank are left out. A row differs when bank or agency
                            // differ, or when the account differs, with leading zeros removed from
                            // agency and account.
                            foreach (DataRow lin in linhas)
                                if (Funcoes.StrToInt(lin["BANCO_SERVI"].ToString()) > 0)
                                    if (!(lin["BANCO_SERVI"].ToString().Equals(codBanAux) && Funcoes.remZerEsq(lin["AGENC_SERVI"].ToString()).Equals(Funcoes.remZerEsq(reg["AGENC_SERVI"].ToString())))
                                            || !Funcoes.remZerEsq(lin["CONTA_SERVI"].ToString()).Equals(Funcoes.remZerEsq(reg["CONTA_SERVI"].ToString())))
                                    {
                                        c += 1;
                                    }
                            // One differing row marks every row of that staff member, including
                            // rows without a bank.
                            if (c > 0)
                            {
                                foreach (DataRow lin in linhas)
                                {
                                    lin["CPOEXTRA"] = "S";
                                }
                            }
                        }
                    }
                    auxServ += codSrvAux + "|";
                }
            }
            utils.finalParada();
            utils.inicParada("Aguarde, gravando as alterações...");

            // The list is reset for the second pass.
            auxServ = "|";
            bool inseriuSViE = false;
            foreach (DataRow reg in tblComDados.Rows)
            {
                utils.cancParada(tblComDados.Rows.Count, false);
                if (Funcoes.StrToInt(reg["BANCO_SERVI"].ToString()) > 0)
                {
                    codSrvAux = Funcao.soNumero(reg["CODIG_SERVI"].ToString());
                    if (!auxServ.Contains("|" + codSrvAux + "|"))
                    {
                        codBanAux = reg["BANCO_SERVI"].ToString();
                        codAgAux = reg["AGENC_SERVI"].ToString();
                        if (Funcoes.columExist(reg, "DVAGENCIA"))
                            dvAgAux = reg["DVAGENCIA"].ToString();
                        else if (Funcoes.columExist(reg, "DVAG"))
                            dvAgAux = reg["DVAG"].ToString();
                        else
                            dvAgAux = "";
                        codConAux = reg["CONTA_SERVI"].ToString();
                        if (Funcoes.columExist(reg, "DVCONTA"))
                            dvConAux = reg["DVCONTA"].ToString();
                        else
                            dvConAux = "";
                        // Nothing is written unless bank, agency and account all contain digits.
                        if (!Funcao.soNumero(codBanAux).Equals("") && !Funcao.soNumero(codAgAux).Equals("") && !Funcao.soNumero(codConAux).Equals(""))
                        {
                            codAgAux = Funcoes.remZerEsq(codAgAux);
                            codConAux = Funcoes.remZerEsq(codConAux);
                            if (!dvAgAux.Trim().Equals(""))
                                codAgAux += "-" + dvAgAux;
                            if (!dvConAux.Trim().Equals(""))
                                codConAux += "-" + dvConAux;

                            // Unmarked staff get the account on SERVIDOR with TPCTA_SERVI "C".
                            if (!reg["CPOEXTRA"].ToString().Equals("S"))
                                sql = "update SERVIDOR set BANCO_SERVI = '" + sqlTxt(codBanAux) + "', AGENC_SERVI = '" + sqlTxt(codAgAux) + "', CONTA_SERVI = '" + sqlTxt(codConAux) + "', TPCTA_SERVI = 'C' where CODIG_SERVI = '" + sqlTxt(codSrvAux) + "'";
                            else
                            {
                                sviAux = new ServiVinculExtra();
                                sviAux.CodVincul.Value = reg["CODIG_VINCU"].ToString();
                                // A vinculo that has an extra record is updated; otherwise an
                                // insert is built from a new ServiVinculExtra.
                                if (sviAux.setVlrObjChave())
                                    sql = "update SERVI_VINCU_EX set BANCO_SERVI = '" + sqlTxt(codBanAux) + "', AGENC_SERVI = '" + sqlTxt(codAgAux) + "', CONTA_SERVI = '" + sqlTxt(codConAux) + "', TPCTA_SERVI = 'C' where CODIG_VINEX = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                                else
                                {
                                    sviAux = new ServiVinculExtra();
                                    sviAux.CodVincul.Value = reg["CODIG_VINCU"].ToString();
                                    sviAux.Banco.Value = codBanAux;
                                    sviAux.Agencia.Value = codAgAux;
                                    sviAux.Conta.Value = codConAux;
                                    sviAux.TipConta.Value = "C";
                                    sql = sviAux.montSQLInsercObj(sviAux, ref inseriuSViE);
                                }
                            }
                            ob.alterBD(sql);
                            // Only unmarked staff are remembered, so every marked row gets
                            // written.
                            if (!reg["CPOEXTRA"].ToString().Equals("S"))
                                auxServ += codSrvAux + "|";
                        }
                    }
                }
            }
            utils.finalParada();
        }

        /// <summary>
        /// Sets the dismissal date and situation 2 on each existing vinculo that has no dismissal
        /// date or is not in situation 2. Unknown matriculas are skipped.
        /// </summary>
        private void ajusDemiss(DataTable tblComDados)
        {
            utils.inicParada("Aguarde, ajustando as demissões...");
            ServiVincul sviAux;
            foreach (DataRow reg in tblComDados.Rows)
            {
                utils.cancParada(tblComDados.Rows.Count, false);
                sviAux = new ServiVincul();
                sviAux.CodVincul.Value = reg["CODIG_VINCU"].ToString();
                // The date comes from the row and is formatted for SQL by the executor.
                if (sviAux.setVlrObjChave())
                    if (sviAux.Demissao.Value.ToString().Equals("") || !sviAux.Situacao.Value.ToString().Equals("2"))
                        sviAux.ExecBco.alterBD("update SERVI_VINCU set DTDEM_SERVI = '" + sviAux.ExecBco.getFormDatSQL(Funcoes.StrToDate(reg["DTDEM_SERVI"].ToString())) + "', SITUA_SERVI = '2' where CODIG_VINCU = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'");
                sviAux = null;
            }

            utils.finalParada();
        }


        /// <summary>
        /// The Excel columns must already carry the target names (BANCO_SERVI, AGENC_SERVI,
        /// CONTA_SERVI, CODIG_SERVI, CODIG_VINCU), because no column map is applied.
        /// </summary>
        private void btnAjustCta_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "Informe o arquivo com os Dados";
            if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // ModelPers.getTblExcel reads the sheet directly, without the DBF or OleDb
                // attempts used elsewhere.
                DataTable tblComDados = ModelPers.getTblExcel(openDialog.FileName);
                ajustCta(tblComDados);
                tblComDados.Dispose();
            }
            openDialog.Dispose();
        }

        /// <summary>
        /// Runs frmFinanceiro.ajustApelid on every staff member with one shared executor.
        /// </summary>
        private void btnAjustApel_Click(object sender, EventArgs e)
        {
            utils.inicParada("Aguarde, ajustando os apelidos");
            string sql = "select S.CODIG_SERVI, S.NOMES_SERVI from SERVIDOR S";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ExecBanco ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            foreach (DataRow reg in ds.Tables[0].Rows)
            {
                // The progress is not checked for cancel here, so the whole list is processed.
                utils.cancParada(ds.Tables[0].Rows.Count, false);
                frmFinanceiro.ajustApelid(ob, reg);
            }
            ds.Dispose();
            ds = null;
            ob = null;
            utils.finalParada();
        }

        /// <summary>
        /// Recomputes active or dismissed status for every vinculo from payroll history. It takes
        /// the competence (MM/yyyy) of the last normal payroll, defaulting to the latest one found.
        /// A vinculo gets situation 1 when admitted on or after the first day of that month, or
        /// when present in that month's normal payroll. Otherwise it gets situation 2 with the last
        /// day of the month of its latest normal payroll, or its admission date when it has none.
        /// Example: a latest payroll on 20/08/2012 gives 31/08/2012.
        /// </summary>
        private void btnAjustDtDemiss_Click(object sender, EventArgs e)
        {
            // A normal payroll here means type 1, complement 2 and subtype 1.
            string sql = "select max(DATA_FOLHA) from FOLHA where TIPO_FOLHA = '1' and COMPL_FOLHA = '2' and SUBTP_FOLHA = '1'";
            System.Data.DataSet dsInfo = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            string strAux = "";
            if (dsInfo.Tables[0].Rows.Count > 0)
                if (!dsInfo.Tables[0].Rows[0][0].ToString().Trim().Equals(""))
                {
                    DateTime data = Funcoes.StrToDate(dsInfo.Tables[0].Rows[0][0].ToString());
                    strAux = data.ToString("MM/yyyy");
                }
            dsInfo.Dispose();
            dsInfo = null;
            // The user can change the competence; a blank answer does nothing.
            strAux = utils.inputQuery("Informe a competência da última folha normal processada:", strAux);
            if (!strAux.Trim().Equals(""))
            {
                utils.inicParada("Aguarde! Verificando as matrículas...");
                ExecBanco ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                sql = "select SV.CODIG_VINCU, SV.DTADM_SERVI from SERVI_VINCU SV";
                dsInfo = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                // soNumero turns "08/2012" into "082012", the MES_FOLHA format.
                sql = "select RF.CODIG_VINCU from FOLHA F join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(strAux) + "' group by RF.CODIG_VINCU";
                DataRow regAux;
                DataSet dsMsg = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                DataSet dsAux;
                DateTime datAux, ultimDat;
                foreach (DataRow reg in dsInfo.Tables[0].Rows)
                {
                    utils.cancParada(dsInfo.Tables[0].Rows.Count, false);
                    // An admission on or after the first of the competence month keeps the vinculo
                    // active.
                    if (Funcoes.StrToDate(reg["DTADM_SERVI"].ToString()) >= Funcoes.StrToDate("01/" + strAux))
                        sql = "update SERVI_VINCU set SITUA_SERVI = '1' where CODIG_VINCU = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                    else
                    {
                        // dsMsg holds the vinculos in that month's normal payroll.
                        regAux = utils.getLinhaTBL(dsMsg.Tables[0], "CODIG_VINCU", reg["CODIG_VINCU"].ToString());
                        if (regAux == null)
                        {
                            // This fallback query filters only on type 1, not subtype or
                            // complement.
                            sql = "select max(F.DATA_FOLHA) as MAIOR_DATA from FOLHA F join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA where F.TIPO_FOLHA = '1' and RF.CODIG_VINCU = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                            dsAux = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                            sql = "";
                            if (dsAux.Tables[0].Rows.Count > 0)
                                if (!dsAux.Tables[0].Rows[0]["MAIOR_DATA"].ToString().Equals(""))
                                {
                                    string auxDM = "01/";
                                    datAux = Funcoes.StrToDate(dsAux.Tables[0].Rows[0]["MAIOR_DATA"].ToString());
                                    datAux = Funcoes.StrToDate(auxDM + datAux.ToString("MM/yyyy"));
                                    datAux = datAux.AddMonths(1);
                                    ultimDat = datAux.AddDays(-1);
                                    sql = "update SERVI_VINCU set SITUA_SERVI = '2', DTDEM_SERVI = '" + ob.getFormDatSQL(ultimDat) + "' where CODIG_VINCU = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                                }
                            if(sql.Equals(""))
                                sql = "update SERVI_VINCU set SITUA_SERVI = '2', DTDEM_SERVI = '" + ob.getFormDatSQL(Funcoes.StrToDate(reg["DTADM_SERVI"].ToString())) + "' where CODIG_VINCU = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                            dsAux.Dispose();
                            dsAux = null;
                        }
                        else
                            sql = "update SERVI_VINCU set SITUA_SERVI = '1' where CODIG_VINCU = '" + sqlTxt(reg["CODIG_VINCU"].ToString()) + "'";
                    }
                    ob.alterBD(sql);
                }
                utils.finalParada();
                dsInfo.Dispose();
                dsInfo = null;
                dsMsg.Dispose();
                ob = null;
            }
        }

        /// <summary>
        /// Merges rows of nomTabela that share the description fields and renumbers the survivors
        /// 1..n in code order. The first row of each group is copied to the next free number,
        /// unless its code already equals that number. Later rows of the group are repointed to the
        /// group's code. Every FK to the table is repointed and the old row deleted. Example: CARGO
        /// 3 and 5 "MOTORISTA" and 8 "PROFESSOR" become 1, 1 and 2. nomTabela must be one of the
        /// five tables below, or objClPar stays null. The caller's cposDescr array is trimmed in
        /// place.
        /// </summary>
        public static void ajustDescrRept(string nomTabela, string cpoChave, string[] cposDescr)
        {
            for (int a = 0; a < cposDescr.Length; a++)
                cposDescr[a] = cposDescr[a].Trim();
            SYRELINClassBD objClPar = null;
            ForeignK[] fks = infoBD.getAllFK();
            int codAlt = 1;
            string sql = "", gpBusc = "";
            // Joins the field names as "A, B, "; the Remove below cuts the last ", ".
            foreach (string s in cposDescr)
                gpBusc += s + ", ";
            gpBusc = gpBusc.Remove(gpBusc.Length - 2);
            // The grouped query gives one row per distinct description, and NOVO_CODIGO records
            // each group's code.
            sql = "select " + gpBusc + " from " + nomTabela + " group by " + gpBusc;
            DataSet ds, dsConfig;
            ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ds.Tables[0].Columns.Add("NOVO_CODIGO");

            // Rows run in key order, so the lowest code in each group claims it.
            sql = "select * from " + nomTabela + " order by " + cpoChave;
            dsConfig = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            string[] cposVal = new string[cposDescr.Length];

            string valorRuim = "SEM PREENCHIMENTO";
            // Holds codes left in place or already given salary rows.
            DataTable tblRegVerbNulos = new DataTable();
            tblRegVerbNulos.Columns.Add("CODIGO");
            foreach (DataRow lin in dsConfig.Tables[0].Rows)
            {
                utils.inicParada(nomTabela + " de: " + lin[cpoChave].ToString() + " para: " + codAlt.ToString());

                // An empty first description field is matched as "SEM PREENCHIMENTO". The grouped
                // query does not hold that text, so a group row is added for it.
                if (lin[cposDescr[0]].ToString().Equals(""))
                    lin[cposDescr[0]] = valorRuim;

                bool codEhIgual = false;
                for (int a = 0; a < cposDescr.Length; a++)
                    cposVal[a] = lin[cposDescr[a]].ToString();
                // The group row is found by every description value of this row.
                DataRow regDs = utils.getLinhaTBL(ds.Tables[0], cposDescr, cposVal);
                #region EXCECÔES_NO_ERRO
                if (nomTabela.Equals("SECRETARIA"))
                    objClPar = new UnidOrcam();
                else
                    if (nomTabela.Equals("SECAO"))
                        objClPar = new Secao();
                    else
                        if (nomTabela.Equals("SETOR"))
                            objClPar = new Setor();
                        else
                            if (nomTabela.Equals("TIPO_EVENTO"))
                                objClPar = new TipoEvento();
                            else
                                if (nomTabela.Equals("CARGO"))
                                    objClPar = new Cargo();
                #endregion
                if (regDs == null && lin[cposDescr[0]].ToString().Equals(valorRuim))
                {
                    regDs = ds.Tables[0].NewRow();
                    for (int a = 0; a < cposDescr.Length; a++)
                        regDs[a] = lin[cposDescr[a]].ToString();
                    ds.Tables[0].Rows.Add(regDs);
                }

                if (regDs["NOVO_CODIGO"].ToString().Equals(""))
                {
                    // A first row already at the next number is kept in place and not deleted.
                    if (lin[cpoChave].ToString().Equals(codAlt.ToString()))
                    {
                        codEhIgual = true;
                        regDs["NOVO_CODIGO"] = codAlt.ToString();
                        tblRegVerbNulos.Rows.Add(new object[] { codAlt.ToString() });
                    }
                    else
                    {
                        // objClPar is created fresh for each row from the table name.
                        Funcao.setValueClassBD(ref objClPar, lin);
                        objClPar.fieldByName(cpoChave, false).Value = codAlt.ToString();
                        // Budget units also get UOVIN_SECRE set to the new code.
                        if (nomTabela.Equals("SECRETARIA"))
                            objClPar.fieldByName("UOVIN_SECRE", false).Value = codAlt.ToString(); 
                        objClPar.inserir();
                        regDs["NOVO_CODIGO"] = codAlt.ToString();
                    }
                    // The counter advances once per group, not per row.
                    codAlt += 1;
                }
                // Every row except one kept in place is repointed and deleted, including later
                // rows of a group.
                if (!codEhIgual)
                {
                    foreach (ForeignK f in fks)
                        if (f.TblRef.Equals(nomTabela))
                        {
                            if (nomTabela.Equals("CARGO") && f.TblOrig.Equals("CARGO_SALARIO"))//verificar se n vai repetir
                            {
                                // Only the first row merged into a new cargo code keeps its
                                // CARGO_SALARIO rows. Those of later duplicates are deleted before
                                // the repoint.
                                if (utils.getLinhaTBL(tblRegVerbNulos, "CODIGO", regDs["NOVO_CODIGO"].ToString()) == null)
                                    tblRegVerbNulos.Rows.Add(new object[] { regDs["NOVO_CODIGO"].ToString() });
                                else
                                {
                                    sql = "delete from CARGO_SALARIO where CODIG_CARGO = " + lin[cpoChave].ToString();
                                    objClPar.ExecBco.alterBD(sql);
                                }
                            }
                            sql = "update " + f.TblOrig + " set " + f.CpoOrig[0] + " = " + regDs["NOVO_CODIGO"].ToString() + " where " + f.CpoOrig[0] + " = " + lin[cpoChave].ToString();
                            objClPar.ExecBco.alterBD(sql);
                        }

                    sql = "delete from " + nomTabela + " where " + cpoChave + " = " + lin[cpoChave].ToString();
                    objClPar.ExecBco.alterBD(sql);
                }
                objClPar = null;
                utils.finalParada();
            }
            if (dsConfig.Tables[0].Rows.Count > 0)
            {
                objClPar = new UnidOrcam();
                // objClPar here only runs the SEQUENCIAL delete.
                sql = "delete from SEQUENCIAL where TABEL_SEQUE = '" + nomTabela + "'";
                objClPar.ExecBco.alterBD(sql);
                objClPar = null;
            }
            else
                Funcao.msgErroSimpl("Não existe código para ser alterado!!!");

            dsConfig.Dispose();
            dsConfig = null;
        }

        /// <summary>
        /// Opens the copy dialog modally with mode "3".
        /// </summary>
        private void btnMigraLog_Click(object sender, EventArgs e)
        {
            frmCopiaBD f = new frmCopiaBD("3"); //LOG
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Renumbers situações funcionais above 7 so they follow after the number of codes that are
        /// 7 or below. Codes starting with "999" are kept. Example: codes 1, 2, 3, 10, 25 and
        /// 999999 turn 10 into 4 and 25 into 5. Each row is copied when its new code is free, FKs
        /// to SETOR are repointed, and the old row is deleted.
        /// </summary>
        private void btnAjusSitFuncGrauda_Click(object sender, EventArgs e)
        {
            ForeignK[] fks = infoBD.getAllFK();
            DataSet ds;
            int codAlt = 1;
            string sql = "select * from SETOR order by CODIG_SETOR";
            ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            SYRELINClassBD objClPar;
            // Counts codes 7 or below so renumbering starts right after them.
            foreach (DataRow lin in ds.Tables[0].Rows)
                if (Funcoes.StrToInt(lin["CODIG_SETOR"].ToString()) <= 7)
                    codAlt += 1;
            // Codes starting with "999" are tested as text, so any of that form is kept.
            foreach (DataRow lin in ds.Tables[0].Rows)
                if (!lin["CODIG_SETOR"].ToString().StartsWith("999") && Funcoes.StrToInt(lin["CODIG_SETOR"].ToString()) > 7)
                {
                    utils.inicParada("Alterando o codigo: " + lin["CODIG_SETOR"].ToString() + " para: " + codAlt.ToString());
                    objClPar = new Setor();
                    ((Setor)objClPar).Chave.Value = codAlt;
                    if (!objClPar.setVlrObjChave())
                    {
                        objClPar = new Setor();
                        Funcao.setValueClassBD(ref objClPar, lin);
                        ((Setor)objClPar).Chave.Value = codAlt;
                        ((Setor)objClPar).ChavAnter.Value = lin["CODIG_SETOR"].ToString();
                        objClPar.ExecBco.UsuarLog = 0;
                        objClPar.inserir();
                        
                        foreach (ForeignK f in fks)
                            if (f.TblRef.Equals("SETOR"))
                            {
                                sql = "update " + f.TblOrig + " set " + f.CpoOrig[0] + " = " + codAlt.ToString() + " where " + f.CpoOrig[0] + " = " + lin["CODIG_SETOR"].ToString();
                                objClPar.ExecBco.alterBD(sql);
                            }
                        sql = "delete from SETOR where CODIG_SETOR = " + lin["CODIG_SETOR"].ToString();
                        objClPar.ExecBco.alterBD(sql);
                    }
                    objClPar = null;
                    codAlt += 1;
                    utils.finalParada();
                }
            if (ds.Tables[0].Rows.Count > 0)
            {
                objClPar = new Secao();
                sql = "delete from SEQUENCIAL where TABEL_SEQUE = 'SETOR'";
                objClPar.ExecBco.alterBD(sql);
                objClPar = null;
                MessageBox.Show("Dados alterados!!!");
            }
            else
            {
                Funcao.msgErroSimpl("Não existe código para ser alterado!!!");
            }
            ds.Dispose();
            ds = null;
        }

        /// <summary>
        /// Moves vinculo de to para. With deOrig set, the row whose CHAVE_ANTER is deOrig is
        /// renamed to para, FKs are repointed, and row de is deleted. With deOrig empty, row para
        /// is inserted, FKs repointed, and row de renamed to "P_" plus para.
        /// </summary>
        bool ajustMatric(string de, string para, string deOrig)
        {
            bool achou = true;
            ForeignK[] fks = infoBD.getAllFK();
            ExecBanco ob = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            string sql = "";
            if(deOrig.Equals(""))
                sql = "insert into SERVI_VINCU (CODIG_VINCU) values ('" + sqlTxt(para) + "')";
            else
                sql = "update SERVI_VINCU set CODIG_VINCU = '" + sqlTxt(para) + "' where CHAVE_ANTER = '" + sqlTxt(deOrig) + "'";
            // A failed first statement ends the method before any FK changes.
            if (!ob.alterBD(sql))
            {
                achou = false;
                Funcao.msgErroSimpl("Erro ao tentar executar a instrução: " + sql);
            }
            if (!achou)
                return false;
            string erro = "";
            foreach (ForeignK f in fks)
                if (f.TblRef.Equals("SERVI_VINCU"))
                {
                    sql = "update " + f.TblOrig + " set " + f.CpoOrig[0] + " = '" + sqlTxt(para) + "' where " + f.CpoOrig[0] + " = '" + sqlTxt(de) + "'";
                    // One failed FK update does not stop the others, but it skips the final step.
                    ob.alterBD(sql, ref erro);
                    if(!erro.Equals(""))
                    {
                        achou = false;
                        Funcao.msgErroSimpl("Erro (" + erro + ") ao tentar executar a instrução: " + sql);
                    }
                }
            if (achou)
            {
                if (!deOrig.Equals(""))
                    ob.alterBD("delete from SERVI_VINCU where CODIG_VINCU = '" + sqlTxt(de) + "'");
                else
                    ob.alterBD("update SERVI_VINCU set CODIG_VINCU = 'P_" + sqlTxt(para) + "' where CODIG_VINCU = '" + sqlTxt(de) + "'");
            }
            ob = null;
            return achou;
        }

        /// <summary>
        /// Disposes the form's components, then the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the Click, Shown and FormClosing handlers; a handler not
        /// wired here never runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.grBxtipoEvto = new System.Windows.Forms.GroupBox();
            this.btnAlterMatric = new System.Windows.Forms.Button();
            this.rbTp_UnContr = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.btnAjusSitFuncGrauda = new System.Windows.Forms.Button();
            this.btnAjustDtDemiss = new System.Windows.Forms.Button();
            this.btnAjusSecaoGrauda = new System.Windows.Forms.Button();
            this.btnFatiarPlanilha = new System.Windows.Forms.Button();
            this.rbTp_SitFunc = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_UnGestor = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.btnResumBase = new System.Windows.Forms.Button();
            this.btnLocPlanilha = new System.Windows.Forms.Button();
            this.btnAjustSitFunc = new System.Windows.Forms.Button();
            this.btnAjusUOGrauda = new System.Windows.Forms.Button();
            this.btnDtAdmMenorFolha = new System.Windows.Forms.Button();
            this.btnAjustObsAlvato = new System.Windows.Forms.Button();
            this.btnAjusCargGraudo = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnSubsModel = new System.Windows.Forms.Button();
            this.btnAjustComFol = new System.Windows.Forms.Button();
            this.btnAjustFer = new System.Windows.Forms.Button();
            this.rbTp_Diarias = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Ferias = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Afast = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Insti = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Depend = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Resumao = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_ServVinc = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Cargo = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Secao = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_UnOrc = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_Servidor = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTp_TipEvent = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.chBxSemMsg = new System.Windows.Forms.CheckBox();
            this.btnAbrirOutBD = new System.Windows.Forms.Button();
            this.edtFormatData = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAjustCta = new System.Windows.Forms.Button();
            this.btnAjustApel = new System.Windows.Forms.Button();
            this.lblMigrDirect = new System.Windows.Forms.Label();
            this.btnMigraLog = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grBxtipoEvto.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(668, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.btnOk.Text = "&Migrar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(769, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAjustApel);
            this.panel2.Controls.Add(this.btnAjustCta);
            this.panel2.Controls.Add(this.btnAbrirOutBD);
            this.panel2.Location = new System.Drawing.Point(5, 482);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel2.Size = new System.Drawing.Size(873, 38);
            this.panel2.Controls.SetChildIndex(this.btnAbrirOutBD, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnAjustCta, 0);
            this.panel2.Controls.SetChildIndex(this.btnAjustApel, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnMigraLog);
            this.panel1.Controls.Add(this.lblMigrDirect);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtFormatData);
            this.panel1.Controls.Add(this.chBxSemMsg);
            this.panel1.Controls.Add(this.grBxtipoEvto);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(873, 470);
            // 
            // grBxtipoEvto
            // 
            this.grBxtipoEvto.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.grBxtipoEvto.Controls.Add(this.btnAlterMatric);
            this.grBxtipoEvto.Controls.Add(this.rbTp_UnContr);
            this.grBxtipoEvto.Controls.Add(this.btnAjusSitFuncGrauda);
            this.grBxtipoEvto.Controls.Add(this.btnAjustDtDemiss);
            this.grBxtipoEvto.Controls.Add(this.btnAjusSecaoGrauda);
            this.grBxtipoEvto.Controls.Add(this.btnFatiarPlanilha);
            this.grBxtipoEvto.Controls.Add(this.rbTp_SitFunc);
            this.grBxtipoEvto.Controls.Add(this.rbTp_UnGestor);
            this.grBxtipoEvto.Controls.Add(this.btnResumBase);
            this.grBxtipoEvto.Controls.Add(this.btnLocPlanilha);
            this.grBxtipoEvto.Controls.Add(this.btnAjustSitFunc);
            this.grBxtipoEvto.Controls.Add(this.btnAjusUOGrauda);
            this.grBxtipoEvto.Controls.Add(this.btnDtAdmMenorFolha);
            this.grBxtipoEvto.Controls.Add(this.btnAjustObsAlvato);
            this.grBxtipoEvto.Controls.Add(this.btnAjusCargGraudo);
            this.grBxtipoEvto.Controls.Add(this.button1);
            this.grBxtipoEvto.Controls.Add(this.btnSubsModel);
            this.grBxtipoEvto.Controls.Add(this.btnAjustComFol);
            this.grBxtipoEvto.Controls.Add(this.btnAjustFer);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Diarias);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Ferias);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Afast);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Insti);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Depend);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Resumao);
            this.grBxtipoEvto.Controls.Add(this.rbTp_ServVinc);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Cargo);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Secao);
            this.grBxtipoEvto.Controls.Add(this.rbTp_UnOrc);
            this.grBxtipoEvto.Controls.Add(this.rbTp_Servidor);
            this.grBxtipoEvto.Controls.Add(this.rbTp_TipEvent);
            this.grBxtipoEvto.Location = new System.Drawing.Point(9, 45);
            this.grBxtipoEvto.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.grBxtipoEvto.Name = "grBxtipoEvto";
            this.grBxtipoEvto.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.grBxtipoEvto.Size = new System.Drawing.Size(851, 413);
            this.grBxtipoEvto.TabIndex = 100;
            this.grBxtipoEvto.TabStop = false;
            this.grBxtipoEvto.Text = "Tipo de Cadastro:";
            // 
            // btnAlterMatric
            // 
            this.btnAlterMatric.Location = new System.Drawing.Point(555, 354);
            this.btnAlterMatric.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAlterMatric.Name = "btnAlterMatric";
            this.btnAlterMatric.Size = new System.Drawing.Size(236, 27);
            this.btnAlterMatric.TabIndex = 30;
            this.btnAlterMatric.Text = "Alterar matrículas De_Para";
            this.btnAlterMatric.UseVisualStyleBackColor = true;
            this.btnAlterMatric.Visible = false;
            // 
            // rbTp_UnContr
            // 
            this.rbTp_UnContr.AutoSize = true;
            this.rbTp_UnContr.DataField = null;
            this.rbTp_UnContr.Location = new System.Drawing.Point(13, 78);
            this.rbTp_UnContr.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_UnContr.Name = "rbTp_UnContr";
            this.rbTp_UnContr.ObjSource = null;
            this.rbTp_UnContr.Size = new System.Drawing.Size(189, 25);
            this.rbTp_UnContr.TabIndex = 29;
            this.rbTp_UnContr.TabStop = true;
            this.rbTp_UnContr.Text = "Unidades de Controle";
            this.rbTp_UnContr.UseVisualStyleBackColor = true;
            this.rbTp_UnContr.VlrChecked = "V";
            // 
            // btnAjusSitFuncGrauda
            // 
            this.btnAjusSitFuncGrauda.Location = new System.Drawing.Point(443, 235);
            this.btnAjusSitFuncGrauda.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjusSitFuncGrauda.Name = "btnAjusSitFuncGrauda";
            this.btnAjusSitFuncGrauda.Size = new System.Drawing.Size(400, 27);
            this.btnAjusSitFuncGrauda.TabIndex = 28;
            this.btnAjusSitFuncGrauda.Text = "Reordenar os códigos de Vínculos empregatícios";
            this.btnAjusSitFuncGrauda.UseVisualStyleBackColor = true;
            this.btnAjusSitFuncGrauda.Click += new System.EventHandler(this.btnAjusSitFuncGrauda_Click);
            // 
            // btnAjustDtDemiss
            // 
            this.btnAjustDtDemiss.Location = new System.Drawing.Point(311, 354);
            this.btnAjustDtDemiss.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjustDtDemiss.Name = "btnAjustDtDemiss";
            this.btnAjustDtDemiss.Size = new System.Drawing.Size(236, 27);
            this.btnAjustDtDemiss.TabIndex = 27;
            this.btnAjustDtDemiss.Text = "Ajustar Dt Demissão";
            this.btnAjustDtDemiss.UseVisualStyleBackColor = true;
            this.btnAjustDtDemiss.Click += new System.EventHandler(this.btnAjustDtDemiss_Click);
            // 
            // btnAjusSecaoGrauda
            // 
            this.btnAjusSecaoGrauda.Location = new System.Drawing.Point(443, 205);
            this.btnAjusSecaoGrauda.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjusSecaoGrauda.Name = "btnAjusSecaoGrauda";
            this.btnAjusSecaoGrauda.Size = new System.Drawing.Size(400, 27);
            this.btnAjusSecaoGrauda.TabIndex = 26;
            this.btnAjusSecaoGrauda.Text = "Reordenar os códigos de Setores/Departamentos";
            this.btnAjusSecaoGrauda.UseVisualStyleBackColor = true;
            this.btnAjusSecaoGrauda.Click += new System.EventHandler(this.btnAjusSecaoGrauda_Click);
            // 
            // btnFatiarPlanilha
            // 
            this.btnFatiarPlanilha.Location = new System.Drawing.Point(502, 123);
            this.btnFatiarPlanilha.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnFatiarPlanilha.Name = "btnFatiarPlanilha";
            this.btnFatiarPlanilha.Size = new System.Drawing.Size(340, 27);
            this.btnFatiarPlanilha.TabIndex = 25;
            this.btnFatiarPlanilha.Text = "Fatiar uma planilha por limite de registro";
            this.btnFatiarPlanilha.UseVisualStyleBackColor = true;
            this.btnFatiarPlanilha.Click += new System.EventHandler(this.btnFatiarPlanilha_Click);
            // 
            // rbTp_SitFunc
            // 
            this.rbTp_SitFunc.AutoSize = true;
            this.rbTp_SitFunc.DataField = null;
            this.rbTp_SitFunc.Location = new System.Drawing.Point(13, 155);
            this.rbTp_SitFunc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_SitFunc.Name = "rbTp_SitFunc";
            this.rbTp_SitFunc.ObjSource = null;
            this.rbTp_SitFunc.Size = new System.Drawing.Size(185, 25);
            this.rbTp_SitFunc.TabIndex = 24;
            this.rbTp_SitFunc.TabStop = true;
            this.rbTp_SitFunc.Text = "Situações Funcionais";
            this.rbTp_SitFunc.UseVisualStyleBackColor = true;
            this.rbTp_SitFunc.VlrChecked = "V";
            // 
            // rbTp_UnGestor
            // 
            this.rbTp_UnGestor.AutoSize = true;
            this.rbTp_UnGestor.DataField = null;
            this.rbTp_UnGestor.Location = new System.Drawing.Point(13, 104);
            this.rbTp_UnGestor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_UnGestor.Name = "rbTp_UnGestor";
            this.rbTp_UnGestor.ObjSource = null;
            this.rbTp_UnGestor.Size = new System.Drawing.Size(170, 25);
            this.rbTp_UnGestor.TabIndex = 23;
            this.rbTp_UnGestor.TabStop = true;
            this.rbTp_UnGestor.Text = "Unidades Gestoras";
            this.rbTp_UnGestor.UseVisualStyleBackColor = true;
            this.rbTp_UnGestor.VlrChecked = "V";
            // 
            // btnResumBase
            // 
            this.btnResumBase.Location = new System.Drawing.Point(601, 96);
            this.btnResumBase.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnResumBase.Name = "btnResumBase";
            this.btnResumBase.Size = new System.Drawing.Size(243, 27);
            this.btnResumBase.TabIndex = 22;
            this.btnResumBase.Text = "Resumão através da base local";
            this.btnResumBase.UseVisualStyleBackColor = true;
            this.btnResumBase.Click += new System.EventHandler(this.btnResumBase_Click);
            // 
            // btnLocPlanilha
            // 
            this.btnLocPlanilha.Location = new System.Drawing.Point(311, 325);
            this.btnLocPlanilha.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnLocPlanilha.Name = "btnLocPlanilha";
            this.btnLocPlanilha.Size = new System.Drawing.Size(533, 27);
            this.btnLocPlanilha.TabIndex = 21;
            this.btnLocPlanilha.Text = "Localizar palavra no titulo de planilhas da pasta ou registros";
            this.btnLocPlanilha.UseVisualStyleBackColor = true;
            this.btnLocPlanilha.Click += new System.EventHandler(this.btnLocPlanilha_Click);
            // 
            // btnAjustSitFunc
            // 
            this.btnAjustSitFunc.Location = new System.Drawing.Point(311, 296);
            this.btnAjustSitFunc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjustSitFunc.Name = "btnAjustSitFunc";
            this.btnAjustSitFunc.Size = new System.Drawing.Size(533, 27);
            this.btnAjustSitFunc.TabIndex = 20;
            this.btnAjustSitFunc.Text = "Ajustar a Situação Funcional pela descrição da Un. Orçamentária";
            this.btnAjustSitFunc.UseVisualStyleBackColor = true;
            this.btnAjustSitFunc.Click += new System.EventHandler(this.btnAjustSitFunc_Click);
            // 
            // btnAjusUOGrauda
            // 
            this.btnAjusUOGrauda.Location = new System.Drawing.Point(443, 177);
            this.btnAjusUOGrauda.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjusUOGrauda.Name = "btnAjusUOGrauda";
            this.btnAjusUOGrauda.Size = new System.Drawing.Size(400, 27);
            this.btnAjusUOGrauda.TabIndex = 19;
            this.btnAjusUOGrauda.Text = "Reordenar os códigos de Unidades Orçamentárias";
            this.btnAjusUOGrauda.UseVisualStyleBackColor = true;
            this.btnAjusUOGrauda.Click += new System.EventHandler(this.btnAjusUOGrauda_Click);
            // 
            // btnDtAdmMenorFolha
            // 
            this.btnDtAdmMenorFolha.Location = new System.Drawing.Point(311, 266);
            this.btnDtAdmMenorFolha.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDtAdmMenorFolha.Name = "btnDtAdmMenorFolha";
            this.btnDtAdmMenorFolha.Size = new System.Drawing.Size(533, 27);
            this.btnDtAdmMenorFolha.TabIndex = 18;
            this.btnDtAdmMenorFolha.Text = "Listar Matriculas com data de admissão maior que a primeira folha";
            this.btnDtAdmMenorFolha.UseVisualStyleBackColor = true;
            this.btnDtAdmMenorFolha.Click += new System.EventHandler(this.btnDtAdmMenorFolha_Click);
            // 
            // btnAjustObsAlvato
            // 
            this.btnAjustObsAlvato.Location = new System.Drawing.Point(713, 354);
            this.btnAjustObsAlvato.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjustObsAlvato.Name = "btnAjustObsAlvato";
            this.btnAjustObsAlvato.Size = new System.Drawing.Size(299, 27);
            this.btnAjustObsAlvato.TabIndex = 17;
            this.btnAjustObsAlvato.Text = "Ajustar observações - Alvato";
            this.btnAjustObsAlvato.UseVisualStyleBackColor = true;
            this.btnAjustObsAlvato.Visible = false;
            this.btnAjustObsAlvato.Click += new System.EventHandler(this.btnAjustObsAlvato_Click);
            // 
            // btnAjusCargGraudo
            // 
            this.btnAjusCargGraudo.Location = new System.Drawing.Point(340, 150);
            this.btnAjusCargGraudo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjusCargGraudo.Name = "btnAjusCargGraudo";
            this.btnAjusCargGraudo.Size = new System.Drawing.Size(504, 27);
            this.btnAjusCargGraudo.TabIndex = 16;
            this.btnAjusCargGraudo.Text = "Ajustar os códigos de Cargos/Funções maiores que 500";
            this.btnAjusCargGraudo.UseVisualStyleBackColor = true;
            this.btnAjusCargGraudo.Click += new System.EventHandler(this.btnAjusCargGraudo_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(601, 70);
            this.button1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(243, 27);
            this.button1.TabIndex = 15;
            this.button1.Text = "Resumão pelo arquivo RAIS";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSubsModel
            // 
            this.btnSubsModel.Location = new System.Drawing.Point(400, 21);
            this.btnSubsModel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSubsModel.Name = "btnSubsModel";
            this.btnSubsModel.Size = new System.Drawing.Size(200, 27);
            this.btnSubsModel.TabIndex = 14;
            this.btnSubsModel.Text = "Substituir modelos Html";
            this.btnSubsModel.UseVisualStyleBackColor = true;
            this.btnSubsModel.Click += new System.EventHandler(this.btnSubsModel_Click);
            // 
            // btnAjustComFol
            // 
            this.btnAjustComFol.Location = new System.Drawing.Point(400, 45);
            this.btnAjustComFol.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjustComFol.Name = "btnAjustComFol";
            this.btnAjustComFol.Size = new System.Drawing.Size(443, 27);
            this.btnAjustComFol.TabIndex = 13;
            this.btnAjustComFol.Text = "Ajuste de Vínculos da Folha pelo Cadastro do Vínculo";
            this.btnAjustComFol.UseVisualStyleBackColor = true;
            this.btnAjustComFol.Click += new System.EventHandler(this.btnAjustComFol_Click);
            // 
            // btnAjustFer
            // 
            this.btnAjustFer.Location = new System.Drawing.Point(601, 19);
            this.btnAjustFer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjustFer.Name = "btnAjustFer";
            this.btnAjustFer.Size = new System.Drawing.Size(243, 27);
            this.btnAjustFer.TabIndex = 12;
            this.btnAjustFer.Text = "Ajustar férias através do 1/3";
            this.btnAjustFer.UseVisualStyleBackColor = true;
            this.btnAjustFer.Click += new System.EventHandler(this.btnAjustFer_Click);
            // 
            // rbTp_Diarias
            // 
            this.rbTp_Diarias.AutoSize = true;
            this.rbTp_Diarias.DataField = null;
            this.rbTp_Diarias.Location = new System.Drawing.Point(13, 383);
            this.rbTp_Diarias.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Diarias.Name = "rbTp_Diarias";
            this.rbTp_Diarias.ObjSource = null;
            this.rbTp_Diarias.Size = new System.Drawing.Size(274, 25);
            this.rbTp_Diarias.TabIndex = 11;
            this.rbTp_Diarias.TabStop = true;
            this.rbTp_Diarias.Text = "Tabela com Portarias de Viagens";
            this.rbTp_Diarias.UseVisualStyleBackColor = true;
            this.rbTp_Diarias.VlrChecked = "V";
            // 
            // rbTp_Ferias
            // 
            this.rbTp_Ferias.AutoSize = true;
            this.rbTp_Ferias.DataField = null;
            this.rbTp_Ferias.Location = new System.Drawing.Point(13, 357);
            this.rbTp_Ferias.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Ferias.Name = "rbTp_Ferias";
            this.rbTp_Ferias.ObjSource = null;
            this.rbTp_Ferias.Size = new System.Drawing.Size(167, 25);
            this.rbTp_Ferias.TabIndex = 10;
            this.rbTp_Ferias.TabStop = true;
            this.rbTp_Ferias.Text = "Tabela com Férias";
            this.rbTp_Ferias.UseVisualStyleBackColor = true;
            this.rbTp_Ferias.VlrChecked = "V";
            // 
            // rbTp_Afast
            // 
            this.rbTp_Afast.AutoSize = true;
            this.rbTp_Afast.DataField = null;
            this.rbTp_Afast.Location = new System.Drawing.Point(13, 332);
            this.rbTp_Afast.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Afast.Name = "rbTp_Afast";
            this.rbTp_Afast.ObjSource = null;
            this.rbTp_Afast.Size = new System.Drawing.Size(225, 25);
            this.rbTp_Afast.TabIndex = 9;
            this.rbTp_Afast.TabStop = true;
            this.rbTp_Afast.Text = "Tabela com Afastamentos";
            this.rbTp_Afast.UseVisualStyleBackColor = true;
            this.rbTp_Afast.VlrChecked = "V";
            // 
            // rbTp_Insti
            // 
            this.rbTp_Insti.AutoSize = true;
            this.rbTp_Insti.DataField = null;
            this.rbTp_Insti.Location = new System.Drawing.Point(13, 307);
            this.rbTp_Insti.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Insti.Name = "rbTp_Insti";
            this.rbTp_Insti.ObjSource = null;
            this.rbTp_Insti.Size = new System.Drawing.Size(184, 25);
            this.rbTp_Insti.TabIndex = 8;
            this.rbTp_Insti.TabStop = true;
            this.rbTp_Insti.Text = "Dados da Instituição";
            this.rbTp_Insti.UseVisualStyleBackColor = true;
            this.rbTp_Insti.VlrChecked = "V";
            // 
            // rbTp_Depend
            // 
            this.rbTp_Depend.AutoSize = true;
            this.rbTp_Depend.DataField = null;
            this.rbTp_Depend.Location = new System.Drawing.Point(13, 256);
            this.rbTp_Depend.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Depend.Name = "rbTp_Depend";
            this.rbTp_Depend.ObjSource = null;
            this.rbTp_Depend.Size = new System.Drawing.Size(220, 25);
            this.rbTp_Depend.TabIndex = 7;
            this.rbTp_Depend.TabStop = true;
            this.rbTp_Depend.Text = "Cadastro de dependentes";
            this.rbTp_Depend.UseVisualStyleBackColor = true;
            this.rbTp_Depend.VlrChecked = "D";
            // 
            // rbTp_Resumao
            // 
            this.rbTp_Resumao.AutoSize = true;
            this.rbTp_Resumao.DataField = null;
            this.rbTp_Resumao.Location = new System.Drawing.Point(13, 281);
            this.rbTp_Resumao.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Resumao.Name = "rbTp_Resumao";
            this.rbTp_Resumao.ObjSource = null;
            this.rbTp_Resumao.Size = new System.Drawing.Size(182, 25);
            this.rbTp_Resumao.TabIndex = 6;
            this.rbTp_Resumao.TabStop = true;
            this.rbTp_Resumao.Text = "Dados do Financeiro";
            this.rbTp_Resumao.UseVisualStyleBackColor = true;
            this.rbTp_Resumao.VlrChecked = "V";
            // 
            // rbTp_ServVinc
            // 
            this.rbTp_ServVinc.AutoSize = true;
            this.rbTp_ServVinc.DataField = null;
            this.rbTp_ServVinc.Location = new System.Drawing.Point(13, 231);
            this.rbTp_ServVinc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_ServVinc.Name = "rbTp_ServVinc";
            this.rbTp_ServVinc.ObjSource = null;
            this.rbTp_ServVinc.Size = new System.Drawing.Size(447, 25);
            this.rbTp_ServVinc.TabIndex = 5;
            this.rbTp_ServVinc.TabStop = true;
            this.rbTp_ServVinc.Text = "Vínculos Empregatícios (Mat, Admissão, Lotação, etc...)";
            this.rbTp_ServVinc.UseVisualStyleBackColor = true;
            this.rbTp_ServVinc.VlrChecked = "D";
            // 
            // rbTp_Cargo
            // 
            this.rbTp_Cargo.AutoSize = true;
            this.rbTp_Cargo.DataField = null;
            this.rbTp_Cargo.Location = new System.Drawing.Point(13, 205);
            this.rbTp_Cargo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Cargo.Name = "rbTp_Cargo";
            this.rbTp_Cargo.ObjSource = null;
            this.rbTp_Cargo.Size = new System.Drawing.Size(147, 25);
            this.rbTp_Cargo.TabIndex = 4;
            this.rbTp_Cargo.TabStop = true;
            this.rbTp_Cargo.Text = "Cargos/Salários";
            this.rbTp_Cargo.UseVisualStyleBackColor = true;
            this.rbTp_Cargo.VlrChecked = "V";
            // 
            // rbTp_Secao
            // 
            this.rbTp_Secao.AutoSize = true;
            this.rbTp_Secao.DataField = null;
            this.rbTp_Secao.Location = new System.Drawing.Point(13, 180);
            this.rbTp_Secao.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Secao.Name = "rbTp_Secao";
            this.rbTp_Secao.ObjSource = null;
            this.rbTp_Secao.Size = new System.Drawing.Size(209, 25);
            this.rbTp_Secao.TabIndex = 3;
            this.rbTp_Secao.TabStop = true;
            this.rbTp_Secao.Text = "Setores/Departamentos";
            this.rbTp_Secao.UseVisualStyleBackColor = true;
            this.rbTp_Secao.VlrChecked = "D";
            // 
            // rbTp_UnOrc
            // 
            this.rbTp_UnOrc.AutoSize = true;
            this.rbTp_UnOrc.DataField = null;
            this.rbTp_UnOrc.Location = new System.Drawing.Point(13, 129);
            this.rbTp_UnOrc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_UnOrc.Name = "rbTp_UnOrc";
            this.rbTp_UnOrc.ObjSource = null;
            this.rbTp_UnOrc.Size = new System.Drawing.Size(213, 25);
            this.rbTp_UnOrc.TabIndex = 2;
            this.rbTp_UnOrc.TabStop = true;
            this.rbTp_UnOrc.Text = "Unidades Orçamentárias";
            this.rbTp_UnOrc.UseVisualStyleBackColor = true;
            this.rbTp_UnOrc.VlrChecked = "V";
            // 
            // rbTp_Servidor
            // 
            this.rbTp_Servidor.AutoSize = true;
            this.rbTp_Servidor.DataField = null;
            this.rbTp_Servidor.Location = new System.Drawing.Point(13, 51);
            this.rbTp_Servidor.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_Servidor.Name = "rbTp_Servidor";
            this.rbTp_Servidor.ObjSource = null;
            this.rbTp_Servidor.Size = new System.Drawing.Size(347, 25);
            this.rbTp_Servidor.TabIndex = 1;
            this.rbTp_Servidor.TabStop = true;
            this.rbTp_Servidor.Text = "Cadastro dos Servidores (Sem os vínculos)";
            this.rbTp_Servidor.UseVisualStyleBackColor = true;
            this.rbTp_Servidor.VlrChecked = "D";
            // 
            // rbTp_TipEvent
            // 
            this.rbTp_TipEvent.AutoSize = true;
            this.rbTp_TipEvent.Checked = true;
            this.rbTp_TipEvent.DataField = null;
            this.rbTp_TipEvent.Location = new System.Drawing.Point(13, 25);
            this.rbTp_TipEvent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTp_TipEvent.Name = "rbTp_TipEvent";
            this.rbTp_TipEvent.ObjSource = null;
            this.rbTp_TipEvent.Size = new System.Drawing.Size(256, 25);
            this.rbTp_TipEvent.TabIndex = 0;
            this.rbTp_TipEvent.TabStop = true;
            this.rbTp_TipEvent.Text = "Planilha com Tipos de Eventos";
            this.rbTp_TipEvent.UseVisualStyleBackColor = true;
            this.rbTp_TipEvent.VlrChecked = "V";
            // 
            // chBxSemMsg
            // 
            this.chBxSemMsg.AutoSize = true;
            this.chBxSemMsg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chBxSemMsg.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.chBxSemMsg.Location = new System.Drawing.Point(13, 10);
            this.chBxSemMsg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chBxSemMsg.Name = "chBxSemMsg";
            this.chBxSemMsg.Size = new System.Drawing.Size(342, 21);
            this.chBxSemMsg.TabIndex = 101;
            this.chBxSemMsg.Text = "Ignorar as mensagens de erros(Não recomendado)";
            this.chBxSemMsg.UseVisualStyleBackColor = true;
            // 
            // btnAbrirOutBD
            // 
            this.btnAbrirOutBD.Location = new System.Drawing.Point(13, 5);
            this.btnAbrirOutBD.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAbrirOutBD.Name = "btnAbrirOutBD";
            this.btnAbrirOutBD.Size = new System.Drawing.Size(218, 27);
            this.btnAbrirOutBD.TabIndex = 2;
            this.btnAbrirOutBD.Text = "Abrir base GDB externa";
            this.btnAbrirOutBD.UseVisualStyleBackColor = true;
            this.btnAbrirOutBD.Click += new System.EventHandler(this.btnAbrirOutBD_Click);
            // 
            // edtFormatData
            // 
            this.edtFormatData.Location = new System.Drawing.Point(754, 21);
            this.edtFormatData.Margin = new System.Windows.Forms.Padding(2);
            this.edtFormatData.Name = "edtFormatData";
            this.edtFormatData.Size = new System.Drawing.Size(106, 27);
            this.edtFormatData.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(511, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 21);
            this.label1.TabIndex = 102;
            this.label1.Text = "Formato de datas nas planilhas:";
            // 
            // btnAjustCta
            // 
            this.btnAjustCta.Location = new System.Drawing.Point(228, 5);
            this.btnAjustCta.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjustCta.Name = "btnAjustCta";
            this.btnAjustCta.Size = new System.Drawing.Size(217, 27);
            this.btnAjustCta.TabIndex = 18;
            this.btnAjustCta.Text = "Ajustar Bco, Ag. e Contas";
            this.btnAjustCta.UseVisualStyleBackColor = true;
            this.btnAjustCta.Click += new System.EventHandler(this.btnAjustCta_Click);
            // 
            // btnAjustApel
            // 
            this.btnAjustApel.Location = new System.Drawing.Point(444, 5);
            this.btnAjustApel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAjustApel.Name = "btnAjustApel";
            this.btnAjustApel.Size = new System.Drawing.Size(138, 27);
            this.btnAjustApel.TabIndex = 19;
            this.btnAjustApel.Text = "Ajustar Apelido";
            this.btnAjustApel.UseVisualStyleBackColor = true;
            this.btnAjustApel.Click += new System.EventHandler(this.btnAjustApel_Click);
            // 
            // lblMigrDirect
            // 
            this.lblMigrDirect.Font = new System.Drawing.Font("Tahoma", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte )(0)));
            this.lblMigrDirect.Location = new System.Drawing.Point(162, 34);
            this.lblMigrDirect.Name = "lblMigrDirect";
            this.lblMigrDirect.Size = new System.Drawing.Size(207, 22);
            this.lblMigrDirect.TabIndex = 28;
            this.lblMigrDirect.Text = "label2";
            this.lblMigrDirect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMigrDirect.Visible = false;
            // 
            // btnMigraLog
            // 
            this.btnMigraLog.Location = new System.Drawing.Point(176, 3);
            this.btnMigraLog.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnMigraLog.Name = "btnMigraLog";
            this.btnMigraLog.Size = new System.Drawing.Size(452, 27);
            this.btnMigraLog.TabIndex = 28;
            this.btnMigraLog.Text = "Copiar Log e Modelos Base para Base LOG.GDB";
            this.btnMigraLog.UseVisualStyleBackColor = true;
            this.btnMigraLog.Visible = false;
            this.btnMigraLog.Click += new System.EventHandler(this.btnMigraLog_Click);
            // 
            // frmMigraPlanilha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 525);
            this.Margin = new System.Windows.Forms.Padding(7);
            this.Name = "frmMigraPlanilha";
            this.Text = "Migração de Planilha Excel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMigraPlanilha_FormClosing);
            this.Shown += new System.EventHandler(this.frmMigraPlanilha_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grBxtipoEvto.ResumeLayout(false);
            this.grBxtipoEvto.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
