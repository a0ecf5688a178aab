/*
 * Builds a MANAD payroll export from the payroll database and can load such a file back as import
 * data. geraManad drives the run: gerMANADgeral, gerMANAD250 and gerMANAD300 query payroll
 * summaries and hand each record's fields to escLinha. escLinha appends pipe-separated lines to a
 * CSV under C:\Manad, counting lines in FSeq and block totals in FTblCBloc. The shared FTxt writer
 * must be closed and nulled between record groups, because a new file is opened only while it is
 * null. The static methods split an existing MANAD text into four CSVs and turn them into units,
 * job titles, workers, event types and a summary table.
 */
#region Usings

using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;

using comum;

using Folha.classes;
using static Folha.classes.infoBD;

#endregion

namespace Folha.forms
{
    /// <summary>
    /// Dialog that keeps the state of one MANAD generation run in its fields. The fields are reset
    /// at the start of geraManad and only stay consistent while that method's generation steps run
    /// in order.
    /// </summary>
    public class frmManad : frmDialogo
    {
        /// <summary>
        /// Competences chosen in geraManad, as quoted text returned by utils.getCompets. They are
        /// joined with commas for the period-wide queries and passed one by one to gerMANAD250 and
        /// gerMANAD300. geraManad clears the list and sets it to null when it finishes.
        /// </summary>
        private ArrayList FCpts = null;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Number of data lines written by either escLinha overload. Header lines are not counted,
        /// and neither are statements passed ready-made to the SQL overload. geraManad resets it to
        /// 0 and writes FSeq + 1 as the 9999 total, so that total includes the 9999 line itself.
        /// </summary>
        private int FSeq = 0;
        /// <summary>
        /// Extra SQL condition taken from the advanced filter dialog. getWherManad appends it with
        /// " and ", and an empty string adds nothing.
        /// </summary>
        private string FWherAux = "";
        /// <summary>
        /// Writer for the CSV currently being filled. While it is null, the next escLinha call
        /// opens a new file named after its table argument. Each record group therefore closes it
        /// and sets it to null at its end.
        /// </summary>
        private StreamWriter FTxt = null;
        /// <summary>
        /// Paths of the CSVs in the order they were created. geraManad copies them into the final
        /// text in this order, so the order of the generation steps decides the line order of the
        /// output.
        /// </summary>
        private ArrayList listNomArq = new ArrayList();

        /// <summary>
        /// Holds one row per K block written, with BLOCO as the block name and QTDE as its line
        /// count in text form. escLinha creates it on first use, and its rows feed the K990 total
        /// and the per-block 9900 lines.
        /// </summary>
        private DataTable FTblCBloc = null;
        /// <summary>
        /// Fiscal year. It starts as the current year and may be changed by utils.getCompets
        /// through ref. It is used for the 13th-salary filter and for the fixed 02/01 change dates.
        /// </summary>
        private int FExerc = 0;
        /// <summary>
        /// Summary codes (RF.CODIG_RESUM) that have an item with event link '57', loaded once per
        /// run in gerMANADgeral. K250 and K300 leave out every item belonging to these summaries.
        /// </summary>
        private DataSet FDsLocacoes = null;
        /// <summary>
        /// Vinculos that have an item with event link '9', loaded in gerMANADgeral. When FSoINSS is
        /// true, these vinculos are left out of K050, K250 and K300.
        /// </summary>
        private DataSet FDsMatrComIPM = null;
        /// <summary>
        /// Copied from geraManad's argument. When true, getWherManad adds the TPPRE = '1' condition
        /// and the generators also skip the vinculos in FDsMatrComIPM.
        /// </summary>
        private bool FSoINSS = true;
        /// <summary>
        /// True when the user answers No to the PASEP removal question. When false, getWherAuxServ
        /// requires a non-null PASEP and gerMANADgeral runs its duplicate and PASEP checks.
        /// </summary>
        private bool FIGnorPasep = true;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hides the Gerar button if frmPrincipal.FBloqDir is set. Only when that flag is false
        /// does it read the extra setting BLOQU_BKEXP, and it also hides the button when that
        /// setting equals "1".
        /// </summary>
        public frmManad()
        {
            InitializeComponent();
            bool lVisib = frmPrincipal.FBloqDir;
            if (!lVisib)
                lVisib = utils.getCfgExtra("BLOQU_BKEXP", -1, "2").Equals("1");
            btnOk.Visible = !lVisib;
            frmGfip.forcAttCpGf();
        }

        /// <summary>
        /// Writes one row into the named table of MANAD.mdb in the application folder. A non-empty
        /// SQLExec is executed as given and leaves FSeq unchanged. Otherwise an insert is built
        /// from the field names and values, and FSeq grows by one. Example: REG=K001 and IND_MOV=0
        /// give insert into T (REG, IND_MOV) values ('K001', '0'). A connection is obtained, used
        /// and closed on every call.
        /// </summary>
        private void escLinha(string nomTbl, auxCampos[] cposVlr, string SQLExec)
        {
            string sqlInsert = "insert into " + nomTbl + " (";

            if (!SQLExec.Equals(""))
                sqlInsert = SQLExec;
            else
            {
                sqlInsert = "insert into " + nomTbl + " (";
                foreach (auxCampos c in cposVlr)
                    sqlInsert += c.Nome + ", ";
                // Remove(Length - 2) cuts the ", " left after the last name. The same cut is made
                // after the last value below. Each value is trimmed and its single quotes doubled
                // before it is placed inside quotes.
                sqlInsert = sqlInsert.Remove(sqlInsert.Length - 2) + ") values (";

                foreach (auxCampos c in cposVlr)
                    sqlInsert += "'" + c.Valor.Trim().Replace("'", "''") + "', ";
                sqlInsert = sqlInsert.Remove(sqlInsert.Length - 2) + ")";

                FSeq += 1;
            }

            OleDbConnection cnnMDB = getConAcess(Application.StartupPath + "\\MANAD.mdb");
            OleDbCommand cmnd = new OleDbCommand(sqlInsert, cnnMDB);
            cmnd.ExecuteNonQuery();
            cmnd.Dispose();
            cmnd = null;
            cnnMDB.Close();
            cnnMDB.Dispose();
            cnnMDB = null;
        }

        /// <summary>
        /// Appends one pipe-separated line to the current CSV and opens that CSV first if needed.
        /// The file is chosen only when FTxt is null, so consecutive calls with different nomTbl
        /// land in the same file until the caller closes FTxt. Example: fields REG=K001 and
        /// IND_MOV=0 on a fresh file give the header "REG|IND_MOV" and the line "K001|0".
        /// </summary>
        private void escLinha(string nomTbl, auxCampos[] cposVlr)
        {
            string col = "";            

            // Lazily creates the block-count table, so it exists before any generator adds its
            // BLOCO/QTDE row. geraManad sets it to null and relies on this step during
            // gerMANADgeral.
            if (FTblCBloc == null)
            {
                FTblCBloc = new DataTable();
                FTblCBloc.Columns.Add("BLOCO");
                FTblCBloc.Columns.Add("QTDE");
            }

            // Opening a new file writes a header built from the field names of this first record.
            // Later records of other types written to the same file get no header of their own.
            // The merge in geraManad skips exactly one line per file.
            if (FTxt == null)
            {
                if (!Directory.Exists("C:\\Manad"))
                    Directory.CreateDirectory("C:\\Manad");

                string nomTxt = "C:\\Manad\\" + nomTbl + ".csv";
                
                // The file is overwritten, not appended to. ASCII encoding turns any non-ASCII
                // character into '?'. Values go through Funcao.RemoveAcento below before they
                // reach it.
                FTxt = new StreamWriter(nomTxt, false, Encoding.ASCII);
                foreach (auxCampos c in cposVlr)
                    col += c.Nome + "|";
                col = col.Remove(col.Length - 1);
                FTxt.WriteLine(col);

                col = "";
                listNomArq.Add(nomTxt);
            }

            // Values are trimmed and written without quoting, so a '|' inside a value would add a
            // column.
            foreach (auxCampos c in cposVlr)
                col += Funcao.RemoveAcento(c.Valor.Trim()) + "|";

            FSeq += 1;
            
            // Cuts the final '|' by position, which needs at least one field in cposVlr.
            col = col.Remove(col.Length - 1);
            FTxt.WriteLine(col);
        }

        /// <summary>
        /// Public pass-through to Funcoes.getConAcess for the given MDB path, used by the SQL
        /// overload of escLinha.
        /// </summary>
        public OleDbConnection getConAcess(string nomMDB)
        {
            return Funcoes.getConAcess(nomMDB);
        }

        /// <summary>
        /// Builds the WHERE text shared by every generation query, for one competence or a
        /// comma-separated list. Examples: "'012023','022023'" gives F.COMPE_GFIP in (...). A
        /// single value starting with '13 selects TIPO_FOLHA '3' with COMPE_GFIP ending in FExerc.
        /// Any other single value selects that competence while excluding folha types 2 and 3. The
        /// INSS and advanced-filter conditions are then appended.
        /// </summary>
        private string getWherManad(string Cpts)
        {
            string swher = "";
            // The "_COMPETENCIAS_" marker is kept literally inside the condition, and no "where"
            // is added. geraManad passes this text to utils.getCompets.
            if (Cpts.Equals("_COMPETENCIAS_"))
                swher = "F.COMPE_GFIP in (" + Cpts + ") and F.TIPO_FOLHA <> '2'";
            else
                if (Cpts.IndexOf(",") > 0)
                    swher = "where F.COMPE_GFIP in (" + Cpts + ")";
                else
                    if (Cpts.StartsWith("'13"))
                        swher = "where F.TIPO_FOLHA = '3' and F.COMPE_GFIP like '%" + FExerc.ToString() + "'";
                    else
                        swher = "where F.TIPO_FOLHA <> '3' and F.TIPO_FOLHA <> '2' and F.COMPE_GFIP = " + Cpts;
            // TPPRE condition: the row passes if either the summary or the vinculo has TPPRE '1'.
            if (FSoINSS)
                swher += " and (RF.TPPRE_RESUM = '1' or SV.TPPRE_VINCU = '1')";
            if (!FWherAux.Equals(""))
                swher += " and " + FWherAux;
            return swher;
        }

        /// <summary>
        /// Servidor filter appended to every generation query. Setor RPM codes 5 and 6 are always
        /// excluded. When PASEPs are not ignored, servidores without a PASEP are excluded too.
        /// </summary>
        private string getWherAuxServ()
        {
            if (FIGnorPasep)
                return "ST.CODIG_RPMST not in (5, 6)";
            else
                return "(not (S.PASEP_SERVI is null))" + " and ST.CODIG_RPMST not in (5, 6)";
        }

        /// <summary>
        /// Writes one K200 line per distinct pair of event code and section (SV.SECAO_SERVI) found
        /// under sqlWhere, with the change date 02/01 of FExerc. It then adds a K200 row to
        /// FTblCBloc and closes the CSV so the next group starts a new file.
        /// </summary>
        private void gerMANAD200(string sqlWhere)
        {
            utils.inicParada("Gerando o Registro K200!!!");

            string sql = "select IT.CODIG_EVENT, SC.CODIG_SECAO from ITENS_RESUMO IT "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " 
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO "
                + "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere
                 + " group by IT.CODIG_EVENT, SC.CODIG_SECAO";

            DataSet DP = ObjConexao.getDataSet(sql, ref Conn);
            auxCampos[] cposs;
            foreach (DataRow row in DP.Tables[0].Rows)
            {
                // cancParada is called once per row with the total row count and stops the loop
                // when it returns true.
                if (utils.cancParada(DP.Tables[0].Rows.Count, true))
                    break;

                cposs = new auxCampos[7];
                cposs[0] = new auxCampos();
                cposs[0].Nome = "REG";
                cposs[0].Valor = "K200";
                cposs[1] = new auxCampos();
                cposs[1].Nome = "DT_INC_ALT";
                cposs[1].Valor = Funcoes.StrToDate("02/01/" + FExerc.ToString()).ToString("ddMMyyyy");
                cposs[2] = new auxCampos();
                cposs[2].Nome = "CNPJ_CEI";
                cposs[2].Valor = Empresa.Cnpj;
                cposs[3] = new auxCampos();
                cposs[3].Nome = "COD_RUBRICA";
                cposs[3].Valor = row["CODIG_EVENT"].ToString();
                cposs[4] = new auxCampos();
                cposs[4].Nome = "COD_LTC";
                cposs[4].Valor = row["CODIG_SECAO"].ToString();
                cposs[5] = new auxCampos();
                cposs[5].Nome = "COD_CCUS";
                cposs[5].Valor = "";
                cposs[6] = new auxCampos();
                cposs[6].Nome = "COD_CTA";
                cposs[6].Valor = "1";
                escLinha("BLOCO_K_REG_K200", cposs);
            }

            // QTDE is the query's row count, which equals the number of lines written when the
            // loop runs to the end.
            DataRow row1 = FTblCBloc.NewRow();
            row1["BLOCO"] = "K200";
            row1["QTDE"] = DP.Tables[0].Rows.Count.ToString();
            FTblCBloc.Rows.Add(row1);

            utils.finalParada();

            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }

            DP.Dispose();
            DP = null;
            // Releases the dataset and forces a collection before the next query.
            GC.Collect();
        }

        /// <summary>
        /// Writes the opening block (0000, 0001, 0990) and K001, then K050, K100 and K150, each
        /// group in its own CSV. It also loads FDsLocacoes and FDsMatrComIPM, which gerMANAD250 and
        /// gerMANAD300 use later, so it must run before them. Cpts is the comma-joined list of
        /// every selected competence.
        /// </summary>
        private void gerMANADgeral(string Cpts)
        {
            utils.inicParada("Gerando a primeira linha!!!");
            auxCampos[] cposs = new auxCampos[17];

            string[] cs = Cpts.Split(',');
            // DT_INI comes from the digits of the first competence, with "/" inserted after the
            // month. For example, digits 032023 give 01/03/2023. A competence whose digits start
            // with 13 uses 01/12 of FExerc instead.
            DateTime dataIni = Funcoes.StrToDate("01/" + Funcao.soNumero(cs[0]).Insert(2, "/"));
            if (Funcao.soNumero(cs[0]).StartsWith("13"))
                dataIni = Funcoes.StrToDate("01/12/" + FExerc.ToString());

            DateTime dataFin;
            string cmpt = Funcao.soNumero(cs[cs.Length - 1]).Insert(2, "/");
            if (cmpt.StartsWith("13"))
                cmpt = "12/" + FExerc.ToString();
            // DT_FIN is the last day of the last competence's month: for 03/2023, 01/03/2023 plus
            // one month minus one day gives 31/03/2023. A 13 competence becomes month 12, so the
            // result is 31/12 of FExerc.
            dataFin = Funcoes.StrToDate("01/" + cmpt).AddMonths(1).AddDays(-1);

            Instituicao Banco = new Instituicao();
            Instituicao inst = new Instituicao();
            // Institution data for the company CNPJ supplies UF and COD_MUN below through their
            // Value members.
            inst = inst.getInstit(Empresa.Cnpj);

            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "0000";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "NOME";
            cposs[1].Valor = Empresa.Nome;
            cposs[2] = new auxCampos();
            cposs[2].Nome = "CNPJ";
            cposs[2].Valor = Empresa.Cnpj;
            cposs[3] = new auxCampos();
            cposs[3].Nome = "CPF";
            cposs[3].Valor = "";
            cposs[4] = new auxCampos();
            cposs[4].Nome = "CEI";
            cposs[4].Valor = "";
            cposs[5] = new auxCampos();
            cposs[5].Nome = "NIT";
            // NIT is eleven zeros: "0".PadLeft(11, '0') gives 00000000000.
            cposs[5].Valor = "0".PadLeft(11, '0');
            cposs[6] = new auxCampos();
            cposs[6].Nome = "UF";
            cposs[6].Valor = inst.End_estado.Value.ToString();
            cposs[7] = new auxCampos();
            cposs[7].Nome = "IE";
            cposs[7].Valor = "ISENTO";
            cposs[8] = new auxCampos();
            cposs[8].Nome = "COD_MUN";
            cposs[8].Valor = inst.CodMunic.Value.ToString();
            cposs[9] = new auxCampos();
            cposs[9].Nome = "IM";
            cposs[9].Valor = "";
            cposs[10] = new auxCampos();
            cposs[10].Nome = "SUFRAMA";
            cposs[10].Valor = "";
            cposs[11] = new auxCampos();
            cposs[11].Nome = "IND_CENTR";
            cposs[11].Valor = "0";
            cposs[12] = new auxCampos();
            cposs[12].Nome = "DT_INI";
            cposs[12].Valor = dataIni.ToString("ddMMyyyy");
            cposs[13] = new auxCampos();
            cposs[13].Nome = "DT_FIN";
            cposs[13].Valor = dataFin.ToString("ddMMyyyy");
            cposs[14] = new auxCampos();
            cposs[14].Nome = "COD_VER";
            cposs[14].Valor = "003";
            cposs[15] = new auxCampos();
            cposs[15].Nome = "COD_FIN";
            cposs[15].Valor = "62";
            cposs[16] = new auxCampos();
            cposs[16].Nome = "IND_ED";
            cposs[16].Valor = "2";
            // Opens ABERTURA_REG_0000.csv with the 0000 header. FTxt stays open, so the 0001, 0990
            // and K001 lines are written to the same file.
            escLinha("ABERTURA_REG_0000", cposs);

            inst = null;

            utils.finalParada();

            utils.inicParada("Gerando o Registro de Abertura!!!");

            cposs = new auxCampos[2];
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "0001";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "IND_MOV";
            cposs[1].Valor = "0";
            escLinha("ABERTURA_REG_0001", cposs);

            cposs = new auxCampos[2];
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "0990";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "QTD_LIN_0";
            // Fixed at 3, matching the three block-0 lines written in this method: 0000, 0001 and
            // 0990.
            cposs[1].Valor = "3";
            escLinha("ABERTURA_REG_0990", cposs);

            utils.finalParada();

            utils.inicParada("Gerando o Registro K001!!!");

            cposs = new auxCampos[2];
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "K001";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "IND_MOV";
            cposs[1].Valor = "0";
            escLinha("BLOCO_K_REG_K001", cposs);

            utils.finalParada();

            // Closing here ends the first CSV, so K050 starts a new file.
            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }

            // ----------------------------------------------------------

            string sqlWhere = getWherManad(Cpts);

            // The servidor filter is joined to the period filter once and reused by every query
            // below.
            string _sqlWAux = getWherAuxServ();
            sqlWhere += " and " + _sqlWAux;

            utils.inicParada("AGUARDE, verificando locações...");
            // Summaries in the period that have an event with link '57'. The result is kept in
            // FDsLocacoes for the whole run, and the per-competence K250 and K300 passes use it to
            // skip those summaries' items.
            string sql = "select RF.CODIG_RESUM from ITENS_RESUMO IT "
                + "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " 
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                + "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA "
                + sqlWhere
                + " and TP.EVVIN_TIPEV = '57'";
            FDsLocacoes = ObjConexao.getDataSet(sql, ref Conn);
            utils.finalParada();

            //Previdencias Municipais...
            utils.inicParada("Verificando Previdencias Municipais...");
            // Vinculos with an event of link '9' in the period, grouped so each appears once.
            // FDsMatrComIPM is looked up by CODIG_VINCU.
            sql = "select RF.CODIG_VINCU from ITENS_RESUMO IT "
                + "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU "
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                + "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA "
                + sqlWhere
                + " and TP.EVVIN_TIPEV = '9'"
                + " group by RF.CODIG_VINCU";
            FDsMatrComIPM = ObjConexao.getDataSet(sql, ref Conn);
            utils.finalParada();

            // Candidate workers for K050, one row per distinct combination of the selected
            // columns. The same vinculo can therefore appear more than once if, for example, its
            // setor differs between summaries.
            sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, ST.CODIG_RPMST, "
                + "S.PASEP_SERVI, S.DTNAS_SERVI, SV.DTADM_SERVI, SV.DTDEM_SERVI from ITENS_RESUMO IT "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " 
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                + "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere
                 + " group by SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, ST.CODIG_RPMST, "
                 + "S.PASEP_SERVI, S.DTNAS_SERVI, SV.DTADM_SERVI, SV.DTDEM_SERVI";

            DataSet Ds1 = ObjConexao.getDataSet(sql, ref Conn);
            StringBuilder str = new StringBuilder();

            string eliminar = "_ELIMINAR_";

            // Runs only when PASEPs are not ignored. It marks repeated vinculos and collects
            // PASEPs that fail Funcao.PisOK for a warning.
            if (!FIGnorPasep)
            {
                utils.inicParada("AGUARDE, validando os PASEPS...");

                DataRow[] drows;
                foreach (DataRow row in Ds1.Tables[0].Rows)
                {
                    // The cancParada result is not checked here, so this loop always runs over
                    // every row.
                    utils.cancParada(Ds1.Tables[0].Rows.Count, false);

                    // Every row after the first with the same CODIG_VINCU gets "_ELIMINAR_", and
                    // the K050 loop then skips those rows. A row already marked matches only other
                    // marked rows, so marking again changes nothing.
                    drows = Ds1.Tables[0].Select("CODIG_VINCU = '" + row["CODIG_VINCU"].ToString() + "'");

                    if (drows.Length > 1)
                    {
                        for (int j = 1; j < drows.Length; j++)
                            drows[j]["CODIG_VINCU"] = eliminar;
                    }

                    // Empty PASEPs are not reported. Invalid ones are only listed in the message
                    // box, and their rows stay in the export.
                    if ((!row["PASEP_SERVI"].ToString().Equals("")) && (!Funcao.PisOK(row["PASEP_SERVI"].ToString())))
                        str.AppendLine(row["CODIG_VINCU"].ToString() + " " + row["NOMES_SERVI"].ToString() + " " + row["PASEP_SERVI"].ToString());
                }

                utils.finalParada();
            }

            if (str.Length > 0)
                MessageBox.Show("Atenção!!! Relação com erro no PASEP:\n" + str.ToString());
            str = null;

            utils.inicParada("Gerando o Registro K050!!!");
            string sTipF, tmpQtd, tmpAtipico;
            bool lLacao = true;
            DataRow row1;

            // Earnings total per vinculo: items of type 'V' whose event link is not '57'. A
            // vinculo missing from this result is left out of K050.
            sql = "select RF.CODIG_VINCU, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT "
                + "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " 
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                + "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere
                 + " and IT.TIPO_EVENT = 'V'"
                 + " and TP.EVVIN_TIPEV <> '57'"
                 + " group by RF.CODIG_VINCU";

            DataSet Di = ObjConexao.getDataSet(sql, ref Conn);

            // Counts the K050 lines actually written, which differs from Ds1's row count because
            // of the skips below.
            int desc = 0;
            foreach (DataRow row in Ds1.Tables[0].Rows)
            {
                if (utils.cancParada(Ds1.Tables[0].Rows.Count, true)) 
                    break;

                // lLacao true means the row is skipped. A row is skipped when it is a marked
                // duplicate or has no entry in Di. When FSoINSS is true, it is also skipped if the
                // vinculo is in FDsMatrComIPM.
                if (!row["CODIG_VINCU"].ToString().Equals(eliminar))
                {
                    row1 = utils.getLinhaTBL(Di.Tables[0], "CODIG_VINCU", row["CODIG_VINCU"].ToString());
                    lLacao = (row1 == null);
                }
                else
                    lLacao = true;

                if (!lLacao)
                    if (FSoINSS)
                    {
                        row1 = utils.getLinhaTBL(FDsMatrComIPM.Tables[0], "CODIG_VINCU", row["CODIG_VINCU"].ToString());
                        lLacao = (row1 != null);
                    }

                // COD_CATEG, IND_VINC and TIPO_ATO_NOM start at 20, 5 and 4. A vinculo code
                // containing "REC" gives 13, 8 and 9 regardless of the RPM code. Otherwise the RPM
                // code picks them; for example, code 2 gives 21, 3 and 3. Codes 3 and 4 keep
                // category 20, and codes without a case keep all three defaults.
                if (!lLacao)
                {
                    //Normal
                    tmpQtd = "20";
                    sTipF = "5";
                    tmpAtipico = "4";

                    if (row["CODIG_VINCU"].ToString().IndexOf("REC") >= 0)
                    {
                        tmpQtd = "13";
                        sTipF = "8";
                        tmpAtipico = "9";
                    }
                    else
                    {
                        switch (row["CODIG_RPMST"].ToString())
                        {
                            case "1": { tmpQtd = "19"; sTipF = "7"; tmpAtipico = "9"; break; }
                            case "2": { tmpQtd = "21"; sTipF = "3"; tmpAtipico = "3"; break; }
                            case "3": { sTipF = "1"; tmpAtipico = "4"; break; }
                            case "4": { sTipF = "5"; tmpAtipico = "2"; break; }
                            case "7": { tmpQtd = "19"; sTipF = "7"; tmpAtipico = "9"; break; }
                            case "8": { tmpQtd = "1"; sTipF = "4"; tmpAtipico = "1"; break; }
                        }
                    }

                    cposs = new auxCampos[15];
                    cposs[0] = new auxCampos();
                    cposs[0].Nome = "REG";
                    cposs[0].Valor = "K050";
                    cposs[1] = new auxCampos();
                    cposs[1].Nome = "CNPJ_CEI";
                    cposs[1].Valor = Empresa.Cnpj;
                    cposs[2] = new auxCampos();
                    cposs[2].Nome = "DT_INC_ALT";
                    cposs[2].Valor = Funcoes.StrToDate("02/01/" + FExerc.ToString()).ToString("ddMMyyyy");
                    cposs[3] = new auxCampos();
                    cposs[3].Nome = "COD_REG_TRAB";
                    cposs[3].Valor = row["CODIG_VINCU"].ToString();
                    cposs[4] = new auxCampos();
                    cposs[4].Nome = "CPF";
                    cposs[4].Valor = row["CPF_SERVI"].ToString();
                    cposs[5] = new auxCampos();
                    cposs[5].Nome = "NIT";
                    cposs[5].Valor = row["PASEP_SERVI"].ToString();
                    cposs[6] = new auxCampos();
                    cposs[6].Nome = "COD_CATEG";
                    cposs[6].Valor = tmpQtd;
                    cposs[7] = new auxCampos();
                    cposs[7].Nome = "NOME_TRAB";
                    cposs[7].Valor = row["NOMES_SERVI"].ToString();
                    cposs[8] = new auxCampos();
                    cposs[8].Nome = "DT_NASC";
                    // An empty birth or dismissal date, judged by its digits only, is written as
                    // an empty field instead of being parsed.
                    if (Funcao.soNumero(row["DTNAS_SERVI"].ToString()).Equals(""))
                        cposs[8].Valor = "";
                    else
                        cposs[8].Valor = Funcoes.StrToDate(row["DTNAS_SERVI"].ToString()).ToString("ddMMyyyy");
                    cposs[9] = new auxCampos();
                    cposs[9].Nome = "DT_ADMISSAO";
                    // An admission later than 01/01 of FExerc is replaced in the row by 01/01 of
                    // FExerc. Both DT_ADMISSAO and DT_ATO_NOM then use the replaced date. Example:
                    // FExerc 2023 and admission 15/06/2023 give 01012023.
                    if (Funcoes.StrToDate(row["DTADM_SERVI"].ToString()) > Funcoes.StrToDate("01/01/" + FExerc.ToString()))
                        row["DTADM_SERVI"] = Funcoes.StrToDate("01/01/" + FExerc.ToString());
                    cposs[9].Valor = Funcoes.StrToDate(row["DTADM_SERVI"].ToString()).ToString("ddMMyyyy");
                    cposs[10] = new auxCampos();
                    cposs[10].Nome = "DT_DEMISSAO";
                    if (Funcao.soNumero(row["DTDEM_SERVI"].ToString()).Equals(""))
                        cposs[10].Valor = "";
                    else
                        cposs[10].Valor = Funcoes.StrToDate(row["DTDEM_SERVI"].ToString()).ToString("ddMMyyyy");
                    cposs[11] = new auxCampos();
                    cposs[11].Nome = "IND_VINC";
                    cposs[11].Valor = sTipF;
                    cposs[12] = new auxCampos();
                    cposs[12].Nome = "TIPO_ATO_NOM";
                    cposs[12].Valor = tmpAtipico;
                    cposs[13] = new auxCampos();
                    cposs[13].Nome = "NM_ATO_NOM";
                    cposs[13].Valor = row["CODIG_VINCU"].ToString();
                    cposs[14] = new auxCampos();
                    cposs[14].Nome = "DT_ATO_NOM";
                    cposs[14].Valor = Funcoes.StrToDate(row["DTADM_SERVI"].ToString()).ToString("ddMMyyyy");
                    escLinha("BLOCO_K_REG_K050", cposs);

                    desc += 1;
                }
            }

            // Records the K050 count for K990 and the 9900 lines. row1 is reused from the lookups
            // above.
            row1 = FTblCBloc.NewRow();
            row1["BLOCO"] = "K050";
            row1["QTDE"] = desc.ToString();
            FTblCBloc.Rows.Add(row1);

            utils.finalParada();

            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }

            if (Di != null) 
                Di.Dispose();

            // --------------------------------------

            utils.inicParada("Gerando o Registro K100!!!");
            // One K100 line per distinct section of the vinculo (SV.SECAO_SERVI) with its
            // description.
            sql = "select SV.SECAO_SERVI, SC.DESCR_SECAO from ITENS_RESUMO IT "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " 
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO "
                + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere
                 + " group by SV.SECAO_SERVI, SC.DESCR_SECAO";

            // Ds1 is released before the variable is reused for the next query.
            Ds1.Dispose();
            Ds1 = null;
            GC.Collect();

            Ds1 = ObjConexao.getDataSet(sql, ref Conn);
            foreach (DataRow row in Ds1.Tables[0].Rows)
            {
                if (utils.cancParada(Ds1.Tables[0].Rows.Count, true)) 
                    break;

                cposs = new auxCampos[6];
                cposs[0] = new auxCampos();
                cposs[0].Nome = "REG";
                cposs[0].Valor = "K100";
                cposs[1] = new auxCampos();
                cposs[1].Nome = "DT_INC_ALT";
                cposs[1].Valor = Funcoes.StrToDate("02/01/" + FExerc.ToString()).ToString("ddMMyyyy");
                cposs[2] = new auxCampos();
                cposs[2].Nome = "COD_LTC";
                cposs[2].Valor = row["SECAO_SERVI"].ToString();
                cposs[3] = new auxCampos();
                cposs[3].Nome = "CNPJ_CEI";
                cposs[3].Valor = Empresa.Cnpj;
                cposs[4] = new auxCampos();
                cposs[4].Nome = "DESC_LTC";
                cposs[4].Valor = row["DESCR_SECAO"].ToString();
                cposs[5] = new auxCampos();
                cposs[5].Nome = "CNPJ_CEI_TOM";
                cposs[5].Valor = "";
                escLinha("BLOCO_K_REG_K100", cposs);
            }

            row1 = FTblCBloc.NewRow();
            row1["BLOCO"] = "K100";
            row1["QTDE"] = Ds1.Tables[0].Rows.Count.ToString();
            FTblCBloc.Rows.Add(row1);

            utils.finalParada();

            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }

            utils.inicParada("Gerando o Registro K150!!!");
            // One K150 line per distinct event code and description, leaving out link '57' events.
            sql = "select IT.CODIG_EVENT, TP.DESCR_TIPEV from ITENS_RESUMO IT "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " 
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                + "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO "
                + "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere
                 + " and TP.EVVIN_TIPEV <> '57'"
                 + " group by IT.CODIG_EVENT, TP.DESCR_TIPEV";

            Ds1.Dispose();
            Ds1 = null;
            GC.Collect();

            Ds1 = ObjConexao.getDataSet(sql, ref Conn);
            foreach (DataRow row in Ds1.Tables[0].Rows)
            {
                if (utils.cancParada(Ds1.Tables[0].Rows.Count, true)) 
                    break;

                cposs = new auxCampos[5];
                cposs[0] = new auxCampos();
                cposs[0].Nome = "REG";
                cposs[0].Valor = "K150";
                cposs[1] = new auxCampos();
                cposs[1].Nome = "CNPJ_CEI";
                cposs[1].Valor = Empresa.Cnpj;
                cposs[2] = new auxCampos();
                // The trailing underscore in DT_INC_ALT_ matches the K150 header written by
                // gerCSVArqManad.
                cposs[2].Nome = "DT_INC_ALT_";
                cposs[2].Valor = Funcoes.StrToDate("02/01/" + FExerc.ToString()).ToString("ddMMyyyy");
                cposs[3] = new auxCampos();
                cposs[3].Nome = "COD_RUBRICA";
                cposs[3].Valor = row["CODIG_EVENT"].ToString();
                cposs[4] = new auxCampos();
                cposs[4].Nome = "DESC_RUBRICA";
                cposs[4].Valor = row["DESCR_TIPEV"].ToString();
                escLinha("BLOCO_K_REG_K150", cposs);
            }

            row1 = FTblCBloc.NewRow();
            row1["BLOCO"] = "K150";
            row1["QTDE"] = Ds1.Tables[0].Rows.Count.ToString();
            FTblCBloc.Rows.Add(row1);

            utils.finalParada();

            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }
        }

        /// <summary>
        /// Writes K250 lines for one competence and returns how many were written. It does not
        /// close FTxt, so every competence's lines go into one BLOCO_K_REG_K250.csv, which
        /// geraManad closes after its loop. Each grouped worker/vinculo/folha-type row gets its
        /// items summed into IRRF and social-security bases. Only rows whose earnings total TBA is
        /// positive are written.
        /// </summary>
        private int gerMANAD250(string Cpt)
        {
            int desc = 0;
            auxCampos[] cposs;
            
            string sql, 
                   sqlWhere = getWherManad(Cpt);

            string _sqlWAux = getWherAuxServ();
            sqlWhere += " and " + _sqlWAux;

            utils.inicParada("Gerando o Registro K250 (" + Funcao.soNumero(Cpt).Insert(2, "/") + ")!!!");

            // One row per servidor, vinculo, folha type, section, competence and job title (taken
            // from SV.FUNCA_SERVI) under this competence's filter.
            sql = "select S.CODIG_SERVI, SV.CODIG_VINCU, F.TIPO_FOLHA, SV.SECAO_SERVI, F.COMPE_GFIP, "
                + "FC.CBO_CARGO, FC.DESCR_CARGO, S.PASEP_SERVI from ITENS_RESUMO IT "
                + "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM "
                + "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " 
                + "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "
                + "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE "
                + "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO "
                + "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere
                 + " group by S.CODIG_SERVI, SV.CODIG_VINCU, F.TIPO_FOLHA, SV.SECAO_SERVI, F.COMPE_GFIP, FC.CBO_CARGO, FC.DESCR_CARGO, S.PASEP_SERVI";

            DataSet DP = ObjConexao.getDataSet(sql, ref Conn);

            // Totals per incidence, PASEP, vinculo and competence. They are used only to find
            // other vinculos sharing the same PASEP.
            sql = "select TP.APLIC_IRRF, TP.APLIC_PREVI, S.PASEP_SERVI, RF.CODIG_VINCU, F.COMPE_GFIP, sum(IT.VALOR_EVENT) as TOTAL from itens_resumo IT ";
            sql += "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV ";
            sql += "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM ";
            sql += "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU ";  
            sql += "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI ";
            sql += "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO ";
            sql += "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE ";
            sql += "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO ";
            sql += "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR ";
            sql += "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere;
            sql += " group by TP.APLIC_IRRF, TP.APLIC_PREVI, S.PASEP_SERVI, RF.CODIG_VINCU, F.COMPE_GFIP";

            DataSet DsPas = ObjConexao.getDataSet(sql, ref Conn);
            Application.DoEvents();
            DataSet DsIt;

            string sTipF = "";
            DataRow[] rows;
            double SomaIRRF, SomaPS, TmpValor, TBA;
            string eliminar = "";
            Dependente ObjDep = new Dependente();
            DataRow row2;
            double vlrBaseIPM = 0;
            double vlrMinRemun = 0;
            bool lTemLotacao = false;
            // Incidence table for this competence, passed to IncidFolha.ajusIncTpEvt for every
            // item. The two ref values are filled in but not read here. aplicDesc decides whether
            // link '20' events lose their social-security incidence.
            DataTable incFol = IncidFolha.getTblIncFol(Cpt, ref vlrBaseIPM, ref vlrMinRemun);
            bool aplicDesc = frmGfip.aplicDedSM(Funcao.soNumero(Cpt));

            foreach (DataRow row in DP.Tables[0].Rows)
            {
                if (utils.cancParada(DP.Tables[0].Rows.Count, true)) 
                    break;

                // Under FSoINSS, vinculos with a link '9' event are skipped entirely.
                lTemLotacao = false;
                if (FSoINSS)
                {
                    row2 = utils.getLinhaTBL(FDsMatrComIPM.Tables[0], "CODIG_VINCU", row["CODIG_VINCU"].ToString());
                    lTemLotacao = (row2 != null);
                }

                if (!lTemLotacao)
                {
                    //Tipo Folha
                    switch (row["TIPO_FOLHA"].ToString())
                    {
                        case "1": sTipF = "1"; break;
                        case "3": sTipF = "2"; break;
                        case "4": sTipF = "3"; break;
                        default: sTipF = "6"; break;
                    }

                    // Item-level totals for just this row's competence, vinculo and folha type.
                    // Values are quoted with single quotes doubled.
                    sql = "select TP.APLIC_IRRF, TP.APLIC_PREVI, TP.EVVIN_TIPEV, S.PASEP_SERVI, RF.CODIG_VINCU, F.COMPE_GFIP, IT.TIPO_EVENT, IT.CODIG_RESUM, IT.CODIG_EVENT, sum(IT.VALOR_EVENT) as TOTAL from itens_resumo IT ";
                    sql += "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV ";
                    sql += "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM ";
                    sql += "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU ";
                    sql += "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI ";
                    sql += "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR ";
                    sql += "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO ";
                    sql += "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE ";
                    sql += "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO ";
                    sql += "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
                    sql += " " + sqlWhere
                        + " and F.COMPE_GFIP = '" + row["COMPE_GFIP"].ToString().Replace("'", "''") + "'"
                        + " and RF.CODIG_VINCU = '" + row["CODIG_VINCU"].ToString().Replace("'", "''") + "'"
                        + " and F.TIPO_FOLHA = '" + row["TIPO_FOLHA"].ToString().Replace("'", "''") + "'"
                        + " group by TP.APLIC_IRRF, TP.APLIC_PREVI, TP.EVVIN_TIPEV, S.PASEP_SERVI, RF.CODIG_VINCU, F.COMPE_GFIP, IT.TIPO_EVENT, IT.CODIG_RESUM, IT.CODIG_EVENT";

                    DsIt = ObjConexao.getDataSet(sql, ref Conn);
                    SomaIRRF = 0;
                    SomaPS = 0;
                    TmpValor = 0;
                    TBA = 0;

                    foreach (DataRow rowIt in DsIt.Tables[0].Rows)
                    {
                        // Items of summaries in FDsLocacoes (link '57') are ignored completely, so
                        // they add to neither base nor to TBA.
                        row2 = utils.getLinhaTBL(FDsLocacoes.Tables[0], "CODIG_RESUM", rowIt["CODIG_RESUM"].ToString());

                        if (row2 == null)
                        {
                            // The incidence adjustment runs before the overrides below, so those
                            // overrides replace whatever it sets in the row. A total that fails to
                            // parse counts as 0.
                            IncidFolha.ajusIncTpEvt(incFol, Funcoes.StrToInt(rowIt["CODIG_EVENT"].ToString()), rowIt);
                            double.TryParse(rowIt["TOTAL"].ToString(), out TmpValor);

                            // On folha type 5, the listed event links lose both incidences. Link
                            // '7' loses both on every folha type. With aplicDesc, link '20' loses
                            // social security.
                            if (row["TIPO_FOLHA"].ToString().Equals("5"))
                                if ("|18|22|23|31|33|34|".Contains("|" + rowIt["EVVIN_TIPEV"].ToString() + "|"))
                                {
                                    rowIt["APLIC_IRRF"] = "2";
                                    rowIt["APLIC_PREVI"] = "2";
                                }

                            //pensao alimenticia nao ter desconto previdenciario...
                            if (rowIt["EVVIN_TIPEV"].ToString().Equals("7"))
                            {
                                rowIt["APLIC_IRRF"] = "2";
                                rowIt["APLIC_PREVI"] = "2";
                            }

                            if (aplicDesc)
                            {
                                if (rowIt["EVVIN_TIPEV"].ToString().Equals("20"))
                                    rowIt["APLIC_PREVI"] = "2";
                            }

                            // Discounts lower the social-security base only when APLIC_PREVI is
                            // '2'. Other items add to TBA and to each base whose incidence is '1'.
                            // Example: V 1000 (1,1), V 200 (IRRF 1, PREVI 2) and D 50 (PREVI 2)
                            // give TBA 1200, SomaPS 950 and SomaIRRF 1200.
                            if (rowIt["TIPO_EVENT"].ToString().Equals("D"))
                            {
                                if (rowIt["APLIC_PREVI"].ToString().Equals("2"))
                                    SomaPS -= TmpValor;
                            }
                            else
                            {
                                TBA += TmpValor;
                                if (rowIt["APLIC_PREVI"].ToString().Equals("1"))
                                    SomaPS += TmpValor;
                                if (rowIt["APLIC_IRRF"].ToString().Equals("1"))
                                    SomaIRRF += TmpValor;
                            }
                        }
                    }

                    if (TBA > 0)
                    {
                        //Adidos matriculas com mesmo PASEP, mas NIT diferente
                        rows = DsPas.Tables[0].Select("PASEP_SERVI = '" + row["PASEP_SERVI"].ToString() + "' and CODIG_VINCU <> '" + row["CODIG_VINCU"].ToString() + "'");
                        if (rows.Length != 0)
                            eliminar = "05";
                        else
                            eliminar = "0";
                        DsIt.Dispose();
                        DsIt = null;

                        // An empty CBO is replaced by a fixed code before frmCargo.getCBOTamAj
                        // formats it.
                        if (row["CBO_CARGO"].ToString().Equals(""))
                            row["CBO_CARGO"] = "354705";
                        cposs = new auxCampos[14];
                        cposs[0] = new auxCampos();
                        cposs[0].Nome = "REG";
                        cposs[0].Valor = "K250";
                        cposs[1] = new auxCampos();
                        cposs[1].Nome = "CNPJ_CEI";
                        cposs[1].Valor = Empresa.Cnpj;
                        cposs[2] = new auxCampos();
                        cposs[2].Nome = "IND_FL";
                        cposs[2].Valor = sTipF;
                        cposs[3] = new auxCampos();
                        cposs[3].Nome = "COD_LTC";
                        cposs[3].Valor = row["SECAO_SERVI"].ToString();
                        cposs[4] = new auxCampos();
                        cposs[4].Nome = "COD_REG_TRAB";
                        cposs[4].Valor = row["CODIG_VINCU"].ToString();
                        cposs[5] = new auxCampos();
                        cposs[5].Nome = "DT_COMP";
                        cposs[5].Valor = Funcao.soNumero(Cpt);
                        cposs[6] = new auxCampos();
                        cposs[6].Nome = "DT_PGTO";
                        // DT_PGTO is "20" followed by COMPE_GFIP. For digits 032023 this gives
                        // 20032023.
                        cposs[6].Valor = "20" + row["COMPE_GFIP"].ToString();
                        cposs[7] = new auxCampos();
                        cposs[7].Nome = "COD_CBO";
                        cposs[7].Valor = frmCargo.getCBOTamAj(row["CBO_CARGO"].ToString());
                        cposs[8] = new auxCampos();
                        cposs[8].Nome = "COD_OCORR";
                        cposs[8].Valor = eliminar;
                        cposs[9] = new auxCampos();
                        cposs[9].Nome = "DESC_CARGO";
                        cposs[9].Valor = row["DESCR_CARGO"].ToString();
                        cposs[10] = new auxCampos();
                        cposs[10].Nome = "QTD_DEP_IR";
                        // Dependant counts come from Dependente.getQtDep for the competence and
                        // servidor. It is called once for IRRF and once for family allowance.
                        cposs[10].Valor = ObjDep.getQtDep(null, row["COMPE_GFIP"].ToString(), Funcoes.StrToInt(row["CODIG_SERVI"].ToString())).DepIRRF.ToString();
                        cposs[11] = new auxCampos();
                        cposs[11].Nome = "QTD_DEP_SF";
                        cposs[11].Valor = ObjDep.getQtDep(null, row["COMPE_GFIP"].ToString(), Funcoes.StrToInt(row["CODIG_SERVI"].ToString())).DepSalFam.ToString();
                        cposs[12] = new auxCampos();
                        cposs[12].Nome = "VL_BASE_IRRF";
                        // Bases are formatted with the "n" format and then passed through
                        // Funcao.fmtNum.
                        cposs[12].Valor = Funcao.fmtNum(SomaIRRF.ToString("n"));
                        cposs[13] = new auxCampos();
                        cposs[13].Nome = "VL_BASE_PS";
                        cposs[13].Valor = Funcao.fmtNum(SomaPS.ToString("n"));
                        escLinha("BLOCO_K_REG_K250", cposs);

                        desc += 1;
                    }
                }
            }

            // Releases this competence's data. FDsLocacoes and FDsMatrComIPM stay loaded for the
            // next competence.
            if (incFol != null)
                incFol.Dispose();
            
            utils.finalParada();

            DP.Dispose();
            DP = null;
            DsPas.Dispose();
            GC.Collect();
            GC.Collect();

            return desc;
        }

        /// <summary>
        /// Writes K300 lines for one competence and returns how many were written. Like K250, it
        /// leaves FTxt open, so all competences share one CSV. It works in two passes: first it
        /// merges item totals, then it maps incidences to IND_BASE codes for each merged row.
        /// </summary>
        private int gerMANAD300(string Cpt)
        {
            int desc = 0;
            auxCampos[] cposs;

            string sql, 
                   sqlWhere = getWherManad(Cpt);

            string _sqlWAux = getWherAuxServ();
            sqlWhere += " and " + _sqlWAux;

            string sTipF = "";
            
            utils.inicParada("Ajustando registros para K300 (" + Funcao.soNumero(Cpt).Insert(2, "/") + ")!!!");

            double vlrBaseIPM = 0;
            double vlrMinRemun = 0;
            DataTable incFol = IncidFolha.getTblIncFol(Cpt, ref vlrBaseIPM, ref vlrMinRemun);
            bool aplicDesc = frmGfip.aplicDedSM(Funcao.soNumero(Cpt));

            // Ordered by vinculo, folha type, event type descending and event code, so earnings
            // come before discounts within each vinculo and folha type.
            sql = "select SV.CODIG_VINCU, F.TIPO_FOLHA, SV.SECAO_SERVI, F.COMPE_GFIP, IT.CODIG_EVENT, IT.TIPO_EVENT, TP.APLIC_IRRF, TP.APLIC_PREVI, TP.EVVIN_TIPEV, IT.CODIG_RESUM, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT ";
            sql += "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM ";
            sql += "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU ";
            sql += "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI ";
            sql += "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR ";
            sql += "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO ";
            sql += "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE ";
            sql += "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO ";
            sql += "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV ";
            sql += "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
            sql += " " + sqlWhere;
            sql += " group by SV.CODIG_VINCU, F.TIPO_FOLHA, SV.SECAO_SERVI, F.COMPE_GFIP, IT.CODIG_EVENT, IT.TIPO_EVENT, TP.APLIC_IRRF, TP.APLIC_PREVI, TP.EVVIN_TIPEV, IT.CODIG_RESUM order by SV.CODIG_VINCU, F.TIPO_FOLHA, IT.TIPO_EVENT desc, IT.CODIG_EVENT";

            DataSet DP = ObjConexao.getDataSet(sql, ref Conn);
            DataRow row1;
            // tblAux copies DP's column names with default string columns, and totals are stored
            // as text.
            DataTable tblAux = new DataTable();
            for (int j = 0; j < DP.Tables[0].Columns.Count; j++)
                tblAux.Columns.Add(DP.Tables[0].Columns[j].ColumnName);

            // Items of link '57' summaries are dropped. Rows with the same vinculo, event and
            // folha type are merged by adding TOTAL. Example: two rows of event 10 for one
            // vinculo, one in each of two summaries, with totals 300 and 200, become one row of
            // 500. The merged row keeps the first row's other columns, such as section and
            // incidences.
            foreach (DataRow row in DP.Tables[0].Rows)
            {
                // The cancParada result is ignored in this pass, so the merge always finishes.
                utils.cancParada(DP.Tables[0].Rows.Count, false);
                row1 = utils.getLinhaTBL(FDsLocacoes.Tables[0], "CODIG_RESUM", row["CODIG_RESUM"].ToString());
                if (row1 == null)
                {
                    row1 = utils.getLinhaTBL(tblAux, row, new string[] { "CODIG_VINCU", "CODIG_EVENT", "TIPO_FOLHA" });
                    if (row1 != null)
                        row1["TOTAL"] = (Funcoes.StrToCurr(row1["TOTAL"].ToString()) + Funcoes.StrToCurr(row["TOTAL"].ToString())).ToString();
                    else
                    {
                        row1 = tblAux.NewRow();
                        for (int j = 0; j < DP.Tables[0].Columns.Count; j++)
                            row1[DP.Tables[0].Columns[j].ColumnName] = row[DP.Tables[0].Columns[j].ColumnName].ToString();
                        tblAux.Rows.Add(row1);
                    }
                }
            }

            DP.Dispose();
            DP = null;
            utils.finalParada();

            bool lTemLoc = false;
            utils.inicParada("Gerando o Registro K300 (" + Funcao.soNumero(Cpt).Insert(2, "/") + ")!!!");

            // Builds one K300 line per merged row, skipping vinculos in FDsMatrComIPM when FSoINSS
            // is true.
            foreach (DataRow row in tblAux.Rows)
            {
                if (utils.cancParada(tblAux.Rows.Count, true)) 
                    break;

                lTemLoc = false;
                if (FSoINSS)
                {
                    row1 = utils.getLinhaTBL(FDsMatrComIPM.Tables[0], "CODIG_VINCU", row["CODIG_VINCU"].ToString());
                    lTemLoc = (row1 != null);
                }

                if (!lTemLoc)
                {
                    IncidFolha.ajusIncTpEvt(incFol, Funcoes.StrToInt(row["CODIG_EVENT"].ToString()), row);

                    if (row["TIPO_FOLHA"].ToString().Equals("5"))
                        if ("|18|22|23|31|33|34|".Contains("|" + row["EVVIN_TIPEV"].ToString() + "|"))
                        {
                            row["APLIC_IRRF"] = "2";
                            row["APLIC_PREVI"] = "2";
                        }

                    if (aplicDesc)
                    {
                        if (row["EVVIN_TIPEV"].ToString().Equals("20"))
                            row["APLIC_PREVI"] = "2";
                    }

                    //Tipo Folha
                    switch (row["TIPO_FOLHA"].ToString())
                    {
                        case "1": sTipF = "1"; break;
                        case "3": sTipF = "2"; break;
                        case "4": sTipF = "3"; break;
                        default: sTipF = "6"; break;
                    }

                    cposs = new auxCampos[11];
                    cposs[0] = new auxCampos();
                    cposs[0].Nome = "REG";
                    cposs[0].Valor = "K300";
                    cposs[1] = new auxCampos();
                    cposs[1].Nome = "CNPJ_CEI";
                    cposs[1].Valor = Empresa.Cnpj;
                    cposs[2] = new auxCampos();
                    cposs[2].Nome = "IND_FL";
                    cposs[2].Valor = sTipF;
                    cposs[3] = new auxCampos();
                    cposs[3].Nome = "COD_LTC";
                    cposs[3].Valor = row["SECAO_SERVI"].ToString();
                    cposs[4] = new auxCampos();
                    cposs[4].Nome = "COD_REG_TRAB";
                    cposs[4].Valor = row["CODIG_VINCU"].ToString();
                    cposs[5] = new auxCampos();
                    cposs[5].Nome = "DT_COMP";
                    cposs[5].Valor = Funcao.soNumero(Cpt);
                    cposs[6] = new auxCampos();
                    cposs[6].Nome = "COD_RUBR";
                    cposs[6].Valor = row["CODIG_EVENT"].ToString();
                    cposs[7] = new auxCampos();
                    cposs[7].Nome = "VLR_RUBR";
                    cposs[7].Valor = Funcao.fmtNum(Funcoes.StrToCurr(row["TOTAL"].ToString()).ToString("n"));
                    cposs[8] = new auxCampos();
                    cposs[8].Nome = "IND_RUBR";
                    // IND_RUBR writes 'V' as 'P' and passes any other type unchanged, for example
                    // 'D'.
                    if (row["TIPO_EVENT"].ToString().Equals("V"))
                        row["TIPO_EVENT"] = "P";
                    cposs[8].Valor = row["TIPO_EVENT"].ToString();
                    cposs[9] = new auxCampos();
                    cposs[9].Nome = "IND_BASE_IRRF";
                    // IND_BASE_IRRF becomes '3' for incidence '2', for an empty incidence, or for
                    // any discount. A 13th-salary earning (IND_FL 2) is then forced to '2'.
                    // Otherwise the incidence is kept; for example, an earning with '1' stays '1'.
                    if ((row["APLIC_IRRF"].ToString().Equals("2") || row["APLIC_IRRF"].ToString().Equals("")) || (row["TIPO_EVENT"].ToString().Equals("D")))
                        row["APLIC_IRRF"] = "3";
                    if ((sTipF.Equals("2")) && (row["TIPO_EVENT"].ToString().Equals("P")))
                        row["APLIC_IRRF"] = "2";
                    cposs[10] = new auxCampos();
                    cposs[10].Nome = "IND_BASE_PS";

                    // IND_BASE_PS becomes '7' for a discount with incidence '2'. Otherwise it
                    // becomes '8' for incidence '2', for an empty incidence, or for any discount.
                    // Example: a discount with '1' becomes '8', while an earning with '1' stays
                    // '1'.
                    if ((row["APLIC_PREVI"].ToString().Equals("2")) && (row["TIPO_EVENT"].ToString().Equals("D")))
                        row["APLIC_PREVI"] = "7";
                    else
                        if (((row["APLIC_PREVI"].ToString().Equals("2")) || (row["APLIC_PREVI"].ToString().Equals(""))) || (row["TIPO_EVENT"].ToString().Equals("D")))
                            row["APLIC_PREVI"] = "8";

                    // Runs after the generic mapping above, so these codes replace it, except that
                    // '20' keeps '8'. Both indicators are copied into cposs after this switch.
                    switch (row["EVVIN_TIPEV"].ToString())
                    {
                        case "7": row["APLIC_PREVI"] = "4"; break;
                        case "8": row["APLIC_PREVI"] = "3"; break;
                        case "11":
                            row["APLIC_IRRF"] = "2";
                            row["APLIC_PREVI"] = "2";
                            break;
                        case "20":
                            if (!row["APLIC_PREVI"].ToString().Equals("8"))
                                row["APLIC_PREVI"] = "5";
                            break;
                    }

                    cposs[9].Valor = row["APLIC_IRRF"].ToString();
                    cposs[10].Valor = row["APLIC_PREVI"].ToString();
                    // Rows whose merged total is zero or negative are not written and not counted.
                    if (Funcoes.StrToCurr(row["TOTAL"].ToString()) > 0)
                    {
                        escLinha("BLOCO_K_REG_K300", cposs);
                        desc += 1;
                    }
                }
            }

            if (incFol != null)
                incFol.Dispose();
            
            utils.finalParada();

            tblAux.Dispose();
            tblAux = null;
            GC.Collect();

            return desc;
        }

        /// <summary>
        /// Writes one 9900 line giving the line count of one record type. It goes into whichever
        /// CSV FTxt currently has open.
        /// </summary>
        private void encer9900(string tipReg, int qtde)
        {
            auxCampos[] cposs = new auxCampos[3];
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "9900";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "TIP_REG";
            cposs[1].Valor = tipReg;
            cposs[2] = new auxCampos();
            cposs[2].Nome = "QTD_REG";
            cposs[2].Valor = qtde.ToString();
            escLinha("ENCERRAMENTO_REG_9900", cposs);
        }

        /// <summary>
        /// Runs the whole generation. It picks competences and a filter, resets the run state, and
        /// writes blocks 0 and K through gerMANADgeral, gerMANAD250 and gerMANAD300. It then writes
        /// K990 and the 9001, 9900, 9990 and 9999 closing lines, and can merge the CSVs into one
        /// text file. It returns early, writing nothing, when no competence is chosen.
        /// </summary>
        public void geraManad(bool soINSS)
        {
            FSoINSS = soINSS;
            FExerc = DateTime.Now.Year;
            // The marker condition from getWherManad goes to utils.getCompets along with FExerc by
            // ref, so the year may change here.
            FCpts = utils.getCompets(ref FExerc, true, true, getWherManad("_COMPETENCIAS_"));
            if (FCpts.Count == 0) return;

            FWherAux = "";
            // The filter dialog opens without the active-only checkbox and the event-type and
            // leave tabs. Its condition is used only if the user confirms.
            frmFilAvancado Dlg = new frmFilAvancado(frmPrin.AuxFiltAvanc, "2", null, false);
            Dlg.ChBxApenAtiv.Visible = false;
            Dlg.tabControl1.TabPages.Remove(Dlg.tabTipEv);
            Dlg.tabControl1.TabPages.Remove(Dlg.tabAfast);
            if (Dlg.ShowDialog() == DialogResult.OK)
                FWherAux = frmPrin.AuxFiltAvanc.SqlWher;
            Dlg.Dispose();

            // Resets file list, line counter, writer and block table so a second run on the same
            // form starts clean. The button stays disabled until generation ends.
            listNomArq.Clear();
            this.btnOk.Enabled = false;
            this.FSeq = 0;
            FTxt = null;
            FTblCBloc = null;

            // Joins every competence with commas for the period-wide queries in gerMANADgeral.
            string Cpts = "";
            for (int i = 0; i < FCpts.Count; i++)
                Cpts += FCpts[i].ToString() + ",";
            Cpts = Cpts.Remove(Cpts.Length - 1);

            this.Text = "COMPETÊNCIA: " + FCpts[0].ToString();
            Application.DoEvents();
            // Answering No sets FIGnorPasep, which keeps servidores without a PASEP and skips the
            // PASEP validation.
            FIGnorPasep = MessageBox.Show("Deseja remover do arquivo todos os PASEPs vazios ou inválidos?",
                "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
            
            gerMANADgeral(Cpts);

            FTxt = null;

            int qtd250 = 0;
            // Competences are processed in the order of FCpts, and the returned counts are summed
            // into one K250 row of FTblCBloc.
            for (int i = 0; i < FCpts.Count; i++)
            {
                this.Text = "COMPETÊNCIA: " + FCpts[i].ToString();
                Application.DoEvents();
                qtd250 += gerMANAD250(FCpts[i].ToString());
            }
            // FTblCBloc already exists here because gerMANADgeral wrote through escLinha.
            DataRow row = FTblCBloc.NewRow();
            row["BLOCO"] = "K250";
            row["QTDE"] = qtd250.ToString();
            FTblCBloc.Rows.Add(row);

            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }

            int qtd300 = 0;
            for (int i = 0; i < FCpts.Count; i++)
            {
                this.Text = "COMPETÊNCIA: " + FCpts[i].ToString();
                Application.DoEvents();
                qtd300 += gerMANAD300(FCpts[i].ToString());
            }
            row = FTblCBloc.NewRow();
            row["BLOCO"] = "K300";
            row["QTDE"] = qtd300.ToString();
            FTblCBloc.Rows.Add(row);

            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }

            // The K990 total is 1 for K001 plus every block count, plus 1 more for K990 itself.
            // Example: K050 10, K100 2, K150 5, K250 20 and K300 100 give 138, so 139 is written.
            int qtdk990 = 1;
            foreach (DataRow r1 in FTblCBloc.Rows)
                qtdk990 += Funcoes.StrToInt(r1["QTDE"].ToString());

            utils.inicParada("Gerando o Registro K990!!!");
            auxCampos[] cposs = new auxCampos[2];
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "K990";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "QTD_LIN_K";
            cposs[1].Valor = (qtdk990 + 1).ToString();
            // With FTxt closed, K990 opens BLOCO_K_REG_K990.csv. Every closing line written after
            // it goes into the same file under the K990 header.
            escLinha("BLOCO_K_REG_K990", cposs);
            utils.finalParada();

            utils.inicParada("Gerando o Encerramento!!!");
            cposs = new auxCampos[2];
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "9001";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "IND_MOV";
            cposs[1].Valor = "0";
            escLinha("ENCERRAMENTO_REG_9001", cposs);
            utils.finalParada();

            utils.inicParada("Gerando o Encerramento!!!");
            // Fixed counts for the four single lines written before block K's data.
            encer9900("0000", 1);
            encer9900("0001", 1);
            encer9900("0990", 1);
            encer9900("K001", 1);

            foreach (DataRow r1 in FTblCBloc.Rows)
                encer9900(r1["BLOCO"].ToString(), Funcoes.StrToInt(r1["QTDE"].ToString()));

            encer9900("K990", 1);
            encer9900("9001", 1);
            // The 9900 count is the four fixed lines, plus one line per FTblCBloc row, plus five
            // more for K990, 9001, 9900, 9990 and 9999. Five block rows give 14.
            encer9900("9900", FTblCBloc.Rows.Count + 9);
            encer9900("9990", 1);
            encer9900("9999", 1);

            cposs = new auxCampos[2];
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "9990";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "QTD_LIN_9";
            // Block 9 total: 9001 plus the rows + 9 lines of 9900, plus 9990 and 9999, which is
            // rows + 12. Five block rows give 17.
            cposs[1].Valor = (FTblCBloc.Rows.Count + 12).ToString();
            escLinha("ENCERRAMENTO_REG_9990", cposs);

            // The two-element array is reused. Its entries are replaced after escLinha has already
            // written the 9990 values.
            cposs[0] = new auxCampos();
            cposs[0].Nome = "REG";
            cposs[0].Valor = "9999";
            cposs[1] = new auxCampos();
            cposs[1].Nome = "QTD_LIN_9";
            // FSeq + 1 counts every data line written so far plus this 9999 line.
            cposs[1].Valor = (FSeq + 1).ToString();
            escLinha("ENCERRAMENTO_REG_9999", cposs);

            utils.finalParada();

            if (FTxt != null)
            {
                FTxt.Close();
                FTxt.Dispose();
                FTxt = null;
            }

            this.btnOk.Enabled = true;

            // Merges the CSVs in creation order. From each file, the header is skipped and lines
            // are copied until end of file or the first blank line.
            string toTxt = "";
            if (listNomArq.Count > 0)
                if (MessageBox.Show("Deseja montar o arquivo texto agora?",
                    "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    // The default name uses the competence digits when one competence was chosen,
                    // and FExerc otherwise.
                    if (FCpts.Count == 1)
                        saveFileDialog1.FileName = "ManadFolha" + Funcao.soNumero(FCpts[0].ToString()) + ".txt";
                    else
                        saveFileDialog1.FileName = "ManadFolha" + FExerc.ToString() + ".txt";
                    
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        StreamWriter file = new StreamWriter(saveFileDialog1.FileName, false, Encoding.ASCII);
                        string nomAux;
                        for (int j = 0; j < listNomArq.Count; j++)
                        {
                            nomAux = listNomArq[j].ToString();
                            utils.inicParada(nomAux);

                            StreamReader rd = new StreamReader(nomAux);
                            toTxt = rd.ReadLine();
                            toTxt = rd.ReadLine();
                            while (toTxt != null && !toTxt.Trim().Equals(""))
                            {
                                file.WriteLine(toTxt);
                                toTxt = rd.ReadLine();
                                Application.DoEvents();
                            }
                            rd.Close();
                            rd.Dispose();
                            rd = null;

                            utils.finalParada();
                        }

                        file.Close();
                        file.Dispose();
                        file = null;

                        MessageBox.Show("Arquivo gerado como: " + saveFileDialog1.FileName);
                    }

                    saveFileDialog1.Dispose();
                }

            // Releases the competence list and the link-57 summary set at the end of the run.
            FCpts.Clear();
            FCpts = null;

            FDsLocacoes.Dispose();
            FDsLocacoes = null;
        }

        /// <summary>
        /// Splits a MANAD text chosen by the user into K050_Func, K150_Event, K250_Resum and
        /// K300_Itens CSVs in that file's folder. getTblResumao and ajusVincEmpr read these files.
        /// dirCSV returns the folder, or empty if the dialog is cancelled. If K300_Itens.csv
        /// already exists, declining replacement returns with dirCSV already set.
        /// </summary>
        public static void gerCSVArqManad(ref string dirCSV)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                dirCSV = Funcao.getDirArq(openFileDialog1.FileName);
                if (File.Exists(dirCSV + "\\K300_Itens.csv"))
                    if (MessageBox.Show("Ja existe o arquivo gerado. Deseja substituí-lo?",
                        "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        openFileDialog1.Dispose();
                        return;
                    }

                utils.inicParada("Aguarde, gerando os CSVs...");
                int qtd = 0;
                // A first pass only counts lines so cancParada can show progress over the second
                // pass.
                StreamReader rd = new StreamReader(openFileDialog1.FileName);
                string linha = rd.ReadLine();
                while (linha != null)
                {
                    qtd += 1;
                    linha = rd.ReadLine();
                }
                rd.Close();
                rd.Dispose();
                rd = null;
                
                // The input is read with the system's default encoding, while the CSVs are written
                // as ASCII.
                rd = new StreamReader(openFileDialog1.FileName, System.Text.Encoding.Default);
                linha = rd.ReadLine();

                StreamWriter file1 = new StreamWriter(dirCSV + "\\K050_Func.csv", false, System.Text.Encoding.ASCII);
                StreamWriter file2 = new StreamWriter(dirCSV + "\\K150_Event.csv", false, System.Text.Encoding.ASCII);
                StreamWriter file3 = new StreamWriter(dirCSV + "\\K250_Resum.csv", false, System.Text.Encoding.ASCII);
                StreamWriter file4 = new StreamWriter(dirCSV + "\\K300_Itens.csv", false, System.Text.Encoding.ASCII);

                // The headers carry the field names that getTblResumao and ajusVincEmpr look up by
                // name, so they must match those readers.
                file1.WriteLine("REG|CNPJ_CEI|DT_INC_ALT|COD_REG_TRAB|CPF|NIT|COD_CATEG|NOME_TRAB|" + 
                    "DT_NASC|DT_ADMISSAO|DT_DEMISSAO|IND_VINC|TIPO_ATO_NOM|NM_ATO_NOM|DT_ATO_NOM");
                file2.WriteLine("REG|CNPJ_CEI|DT_INC_ALT_|COD_RUBRICA|DESC_RUBRICA");
                file3.WriteLine("REG|CNPJ_CEI|IND_FL|COD_LTC|COD_REG_TRAB|DT_COMP|DT_PGTO|COD_CBO|COD_OCORR|DESC_CARGO|QTD_DEP_IR|QTD_DEP_SF|VL_BASE_IRRF|VL_BASE_PS");
                file4.WriteLine("REG|CNPJ_CEI|IND_FL|COD_LTC|COD_REG_TRAB|DT_COMP|COD_RUBR|VLR_RUBR|IND_RUBR|IND_BASE_IRRF|IND_BASE_PS");

                string linAux = "";
                while (linha != null)
                {
                    utils.cancParada(qtd, false);
                    Application.DoEvents();
                    GC.Collect();

                    // The record type is taken from the first four characters before
                    // frmMigraFolli.getTxtFmt changes the line. Lines of any other type are
                    // dropped.
                    linAux = linha.Substring(0, 4);
                    linha = frmMigraFolli.getTxtFmt(linha);

                    if (linAux.Equals("K050"))
                        file1.WriteLine(linha);
                    else if (linAux.Equals("K150"))
                        file2.WriteLine(linha);
                    else if (linAux.Equals("K250"))
                        file3.WriteLine(linha);
                    else if (linAux.Equals("K300"))
                        file4.WriteLine(linha);

                    linha = rd.ReadLine();
                }

                rd.Close();
                rd.Dispose();
                rd = null;

                file1.Close();
                file1.Dispose();
                file1 = null;

                file2.Close();
                file2.Dispose();
                file2 = null;

                file3.Close();
                file3.Dispose();
                file3 = null;

                file4.Close();
                file4.Dispose();
                file4 = null;

                utils.finalParada();

                MessageBox.Show("Arquivos gerados na pasta: " + dirCSV);
            }
            else
                dirCSV = "";

            openFileDialog1.Dispose();
        }

        /// <summary>
        /// Maps a K050 category back to a setor code: 13 gives 999999, 19 gives 7, 21 gives 2, and
        /// anything else gives 3. 999999 marks the receipt path in getTblResumao.
        /// </summary>
        private static int getSetMandToRpm(string codCategor)
        {
            int iSetor = 3;
            if (codCategor.Equals("13"))
                iSetor = 999999;
            else if (codCategor.Equals("19"))
                iSetor = 7;
            else if (codCategor.Equals("21"))
                iSetor = 2;
            return iSetor;
        }

        /// <summary>
        /// Turns the CSVs into a summary table for import, creating missing budget units, job
        /// titles, servidores, vinculos and event types along the way. It works in four passes:
        /// units from K300, job titles from K250, servidores and vinculos from K050, then one tblRM
        /// row per K300 line. It returns tblRM, which is disposed first if the last pass was
        /// cancelled.
        /// </summary>
        public static DataTable getTblResumao(string dirArqCSVs, bool ehVazio, string tpOrigem)
        {
            utils.inicParada("Validando as Unidades Orçamentárias...");
            // Every existing vinculo, loaded once. Vinculos created below are added to it, so the
            // final pass can find them.
            string sql = "select SV.CODIG_VINCU, SV.CODIG_EMPRE, SV.CODIG_SETOR, SV.SECAO_SERVI, SV.FUNCA_SERVI, SV.TPPRE_VINCU from SERVI_VINCU SV";
            DataSet Ds1 = ObjConexao.getDataSet(sql, ref Conn);
            DataRow row1;

            Migracao mig = new Migracao();
            mig.ComProgress = false;
            
            DataTable tblRM = new DataTable();
            Migracao.addColTblResumao(ref tblRM);
            DataRow rowRM;
            string banco = "1", local = "1", tipoPrev, tmpQtd, tmpVencto, sTipF, sTipoEvt;
            StringBuilder strAux = new StringBuilder();

            string sqlAux = "|";
            // K300 rows drive both the unit pass and the final pass.
            DataTable tblMestre = Funcoes.getTblCsv(dirArqCSVs + "\\K300_Itens.csv", '|');
            bool cancelou = false;
            bool achou = false;
            bool necessitaMatricula = tblMestre.Rows.Count > 0;
            UnidOrcam objUO;
            DataTable tb1;
            DataRow row2;
            DataRow rowAux;

            int codigCargo = 0;
            DataTable TLotacao2 = new DataTable();
            TLotacao2.Columns.Add("CODIG_VINCU");
            TLotacao2.Columns.Add("CODIG_SECRE");
            TLotacao2.Columns.Add("CODIG_CARGO");

            foreach (DataRow row in tblMestre.Rows)
            {
                utils.cancParada(tblMestre.Rows.Count, false);

                // Each K300 line of an unknown vinculo adds a row with its COD_LTC as the unit and
                // job title 0. Later lookups by vinculo use the first such row.
                row1 = utils.getLinhaTBL(Ds1.Tables[0], "CODIG_VINCU", row["COD_REG_TRAB"].ToString());
                if (row1 == null)
                    TLotacao2.Rows.Add(new object[] { row["COD_REG_TRAB"].ToString(), row["COD_LTC"].ToString(), "0" });

                // A unit code is handled once, tracked in the "|"-delimited sqlAux, and only for
                // unknown vinculos. It is created through Migracao only when UnidOrcam cannot load
                // it by key. It is created inactive ('2') unless ehVazio is set.
                if (sqlAux.IndexOf("|" + row["COD_LTC"].ToString() + "|") < 0 && row1 == null)
                {
                    objUO = new UnidOrcam();
                    objUO.Chave.Value = row["COD_LTC"].ToString();
                    if (!objUO.setVlrObjChave())
                    {
                        tb1 = new DataTable();
                        mig.addCposObjTbl(new UnidOrcam(), ref tb1);
                        row2 = tb1.NewRow();
                        row2["CODIG_SECRE"] = row["COD_LTC"].ToString();
                        row2["DESCR_SECRE"] = "UO " + row["COD_LTC"].ToString();
                        if (!ehVazio)
                            row2["SITUA_SECRE"] = "2";

                        tb1.Rows.Add(row2);
                        mig.TblUnOrc = tb1;
                        mig.migraSecret();
                        tb1.Dispose();
                    }
                    objUO = null;
                    sqlAux += row["COD_LTC"].ToString() + "|";
                }
            }

            utils.finalParada();

            //cargos
            achou = false;
            utils.inicParada("Aguarde, ajustando os cargos...");
            // The job-title pass only touches K250 rows of vinculos that do not exist yet.
            DataTable tblDetalh = Funcoes.getTblCsv(dirArqCSVs + "\\K250_Resum.csv", '|');
            string sqlCar = "select C.CODIG_CARGO, C.DESCR_CARGO, C.CBO_CARGO from CARGO C";

            DataSet DsCargos = ObjConexao.getDataSet(sqlCar, ref Conn);
            sqlAux = "|";

            foreach (DataRow row in tblDetalh.Rows)
            {
                utils.cancParada(tblDetalh.Rows.Count, false);

                tmpQtd = row["COD_REG_TRAB"].ToString().Trim();
                row1 = utils.getLinhaTBL(Ds1.Tables[0], "CODIG_VINCU", tmpQtd);

                if (row1 == null)
                {
                    // An empty formatted description is replaced so the title can still be matched
                    // or created.
                    if (frmMigraFolli.getTxtFmt(row["DESC_CARGO"].ToString()).Equals(""))
                        row["DESC_CARGO"] = "CARGO COM NOME VAZIO";

                    // An existing title is matched by formatted description. Its CBO is filled
                    // from the file only when the title has none, and the cached row is updated if
                    // the change is saved.
                    row1 = utils.getLinhaTBL(DsCargos.Tables[0], "DESCR_CARGO", frmMigraFolli.getTxtFmt(row["DESC_CARGO"].ToString()));
                    if (row1 != null)
                    {
                        Cargo cgo = new Cargo();
                        cgo.Chave.Value = row1["CODIG_CARGO"].ToString();
                        if (row1["CBO_CARGO"].ToString().Equals(""))
                        {
                            cgo.setVlrObjChave();
                            cgo.Cbo.Value = row["COD_CBO"].ToString();
                            if (cgo.alterar())
                                row1["CBO_CARGO"] = row["COD_CBO"].ToString();
                        }
                        codigCargo = Funcoes.StrToInt(cgo.Chave.Value.ToString());
                    }
                    else
                        if (sqlAux.IndexOf("|" + frmMigraFolli.getTxtFmt(row["DESC_CARGO"].ToString()) + "|") < 0)
                        {
                            // A new title is created once per description, with job-title code 0
                            // passed in and the code read back after migraCargos. It is added to
                            // DsCargos so later rows with that description match the
                            // existing-title path.
                            tb1 = new DataTable();
                            mig.addCposObjTbl(new Cargo(), ref tb1);
                            row2 = tb1.NewRow();
                            row2["CODIG_CARGO"] = "0";
                            row2["DESCR_CARGO"] = frmMigraFolli.getTxtFmt(row["DESC_CARGO"].ToString());
                            row2["CODIG_RPMCG"] = "999";
                            row2["VALOR_CARGO"] = "0,00";
                            if (!ehVazio)
                                row2["ATIVO_CARGO"] = "2";
                            tb1.Rows.Add(row2);
                            mig.TblCargo = tb1;
                            mig.migraCargos();
                            codigCargo = Funcoes.StrToInt(tb1.Rows[0]["CODIG_CARGO"].ToString());
                            DsCargos.Tables[0].Rows.Add(new object[] { codigCargo, frmMigraFolli.getTxtFmt(row["DESC_CARGO"].ToString()), DBNull.Value });
                            tb1.Dispose();

                            if (!achou) 
                                achou = true;
                            sqlAux += frmMigraFolli.getTxtFmt(row["DESC_CARGO"].ToString()) + "|";
                        }

                    // The title code goes into the first TLotacao2 row of this vinculo. codigCargo
                    // keeps its previous value when neither path above ran.
                    row1 = utils.getLinhaTBL(TLotacao2, "CODIG_VINCU", tmpQtd);
                    if (row1 != null)
                        row1["CODIG_CARGO"] = codigCargo;                        
                }
            }

            if (achou)
            {
                DsCargos.Dispose();
                DsCargos = ObjConexao.getDataSet(sqlCar, ref Conn);
            }

            achou = false;
            utils.finalParada();

            utils.inicParada("Aguarde, ajustando os servidores...");
            DataTable tblServid = Funcoes.getTblCsv(dirArqCSVs + "\\K050_Func.csv", '|');
            int tmpGrupo = 0;
            // grupo_mat is passed to frmFavorecido.getVincFavor on the receipt path.
            int grupo_mat = frmFavorecido.getSecMinRecib();

            foreach (DataRow row in tblServid.Rows)
            {
                utils.cancParada(tblServid.Rows.Count, false);

                // Only K050 workers of vinculos recorded as unknown in the first pass are
                // processed.
                row1 = utils.getLinhaTBL(TLotacao2, "CODIG_VINCU", row["COD_REG_TRAB"].ToString());
                tmpGrupo = getSetMandToRpm(row["COD_CATEG"].ToString());

                if (row1 != null)
                {
                    if (!achou) 
                        achou = true;

                    // The servidor is looked up by CPF, then by name, and created from the K050
                    // fields if both fail. After creation it is reloaded by the new code.
                    string cpf = row["CPF"].ToString();
                    Servidor servidor = new Servidor();
                    servidor = servidor.getServidor(cpf);
                    if (Funcao.chavNula(servidor))
                    {
                        servidor = new Servidor();
                        servidor = servidor.getServByNom(row["NOME_TRAB"].ToString());
                    }

                    if (Funcao.chavNula(servidor))
                    {
                        servidor = new Servidor();
                        tb1 = new DataTable();
                        mig.addCposObjTbl(servidor, ref tb1);
                        row2 = tb1.NewRow();
                        row2["NOMES_SERVI"] = row["NOME_TRAB"].ToString();
                        row2["CPF_SERVI"] = Funcao.soNumero(row["CPF"].ToString());
                        row2["PASEP_SERVI"] = Funcao.soNumero(row["NIT"].ToString());
                        row2["DTNAS_SERVI"] = frmMigraVFatec.ajusDatddMMyyyy(row["DT_NASC"].ToString());
                        tb1.Rows.Add(row2);
                        mig.TblServidor = tb1;
                        mig.migraServidor(true);
                        servidor = servidor.getServidor(Funcoes.StrToInt(tb1.Rows[0]["CODIG_SERVI"].ToString()));
                        tb1.Dispose();
                    }                    

                    // Category 13 (setor 999999) goes through frmFavorecido.getVincFavor, and no
                    // vinculo is created here.
                    if (tmpGrupo == 999999) 
                        row["COD_REG_TRAB"] = frmFavorecido.getVincFavor(row["COD_REG_TRAB"].ToString(), servidor, grupo_mat);
                    else
                    {
                        // The new vinculo takes its unit from COD_LTC, its job title from the K250
                        // pass, section 1 and the setor mapped from the category.
                        tb1 = new DataTable();
                        mig.addCposObjTbl(new ServiVincul(), ref tb1);
                        tb1.Columns.Add("NOMES_SERVI");
                        tb1.Columns.Add("CPF_SERVI");
                        tb1.Columns.Add("PASEP_SERVI");
                        row2 = tb1.NewRow();
                        row2["CODIG_VINCU"] = row["COD_REG_TRAB"].ToString();
                        row2["CODIG_SERVI"] = servidor.Chave.Value.ToString();
                        row2["CODIG_SETOR"] = tmpGrupo.ToString();
                        row2["CODIG_EMPRE"] = row1["CODIG_SECRE"].ToString();
                        row2["SECAO_SERVI"] = "1";
                        row2["CODIG_CARGO"] = row1["CODIG_CARGO"].ToString();
                        row2["FUNCA_SERVI"] = row1["CODIG_CARGO"].ToString();

                        row2["DTADM_SERVI"] = frmMigraVFatec.ajusDatddMMyyyy(row["DT_ADMISSAO"].ToString());
                        // Without ehVazio, a worker with no dismissal date gets situation '3'. In
                        // every other case the dismissal date is copied, even when empty.
                        if (!ehVazio && row["DT_DEMISSAO"].ToString().Equals(""))
                            row2["SITUA_SERVI"] = "3";
                        else
                            row2["DTDEM_SERVI"] = frmMigraVFatec.ajusDatddMMyyyy(row["DT_DEMISSAO"].ToString());


                        row2["NOMES_SERVI"] = servidor.Nome.Value.ToString();
                        row2["CPF_SERVI"] = servidor.Cpf.Value.ToString();
                        row2["PASEP_SERVI"] = servidor.Pasep.Value.ToString();

                        // The new vinculo is also added to Ds1, so the final pass finds it and
                        // reads its setor, unit and job title.
                        SYRELINClassBD auxVinc = new ServiVincul();
                        Funcao.setValueClassBD(ref auxVinc, row2);
                        utils.addRowTblVlrObj(Ds1.Tables[0], auxVinc);
                        auxVinc = null;

                        tb1.Rows.Add(row2);
                        mig.TblServVinc = tb1;
                        mig.migraVincu();
                        tb1.Dispose();
                    }
                }
            }

            TLotacao2.Dispose();
            DsCargos.Dispose();
            DsCargos = null;
            tblDetalh.Dispose();
            tblDetalh = null;
            tblServid.Dispose();
            tblServid = null;
            utils.finalParada();
            
            // -----------------------------------
            
            utils.inicParada("Aguarde, ajustando os dados do MANAD...");
            
            // Event codes with their previous keys. Newly queued event types are added to it, so
            // each is created only once.
            DataSet Ds2 = ObjConexao.getDataSet("select CODIG_TIPEV, CHAVE_ANTER from TIPO_EVENTO", ref Conn);
            DataTable tblAux = Funcoes.getTblCsv(dirArqCSVs + "\\K150_Event.csv", '|');

            DataTable TLotacao = new DataTable();
            mig.addCposObjTbl(new TipoEvento(), ref TLotacao);

            sqlAux = "|";
            // Builds one tblRM row per K300 line whose vinculo exists. Missing vinculos are
            // collected once each for a warning.
            foreach (DataRow row in tblMestre.Rows)
            {
                if (utils.cancParada(tblMestre.Rows.Count, true))
                {
                    cancelou = true;
                    break;
                }

                tmpQtd = row["COD_REG_TRAB"].ToString().Trim();
                row1 = utils.getLinhaTBL(Ds1.Tables[0], "CODIG_VINCU", tmpQtd);

                if (row1 != null)
                {
                    // DT_COMP digits such as 032023 become 03/2023 for the title, and MES_FOLHA
                    // goes back to the digits.
                    tmpVencto = row["DT_COMP"].ToString().Insert(2, "/");
                    banco = "1";
                    local = "1";
                    tipoPrev = "2";
                    sTipF = "FOLHA NORMAL MES: ";
                    // IND_FL 2 becomes a 13th folha (type 3) and 3 becomes holidays (type 4).
                    // Anything other than 1 becomes complementary with COMPL '1'. A vinculo of
                    // setor 999999 then gets the receipts title with SUBTP 3.
                    if (row["IND_FL"].ToString().Equals("2"))
                    {
                        sTipF = "FOLHA 13 SALARIO MES: ";
                        banco = "3";
                    }
                    else if (row["IND_FL"].ToString().Equals("3"))
                    {
                        sTipF = "FERIAS DO MES: ";
                        banco = "4";
                    }
                    else if (!row["IND_FL"].ToString().Equals("1"))
                    {
                        sTipF = "FOLHA COMPLEMENTAR MES: ";
                        tipoPrev = "1";
                    }

                    if (row1["CODIG_SETOR"].ToString().Equals("999999"))
                    {
                        sTipF = "RECIBOS GERAIS MES: ";
                        local = "3";
                    }

                    // The title gets a space appended after its trailing space, for example "FOLHA
                    // NORMAL MES:  03/2023 (MANAD)".
                    sTipF = sTipF + " " + tmpVencto + " (MANAD)";
                    if (row["IND_RUBR"].ToString().Equals("P"))
                        sTipoEvt = "V";
                    else
                        sTipoEvt = "D";

                    rowRM = tblRM.NewRow();
                    rowRM["TITUL_FOLHA"] = sTipF;
                    rowRM["TIPO_FOLHA"] = banco;
                    rowRM["SUBTP_FOLHA"] = local;
                    rowRM["COMPL_FOLHA"] = tipoPrev;
                    rowRM["MES_FOLHA"] = Funcao.soNumero(tmpVencto);
                    rowRM["CODIG_VINCU"] = tmpQtd;
                    rowRM["FUNCA_SERVI"] = row1["FUNCA_SERVI"].ToString();
                    rowRM["SECAO_SERVI"] = row1["SECAO_SERVI"].ToString();
                    rowRM["EMPRE_SERVI"] = row1["CODIG_EMPRE"].ToString();
                    rowRM["SETOR_SERVI"] = row1["CODIG_SETOR"].ToString();
                    rowRM["TPPRE_RESUM"] = row1["TPPRE_VINCU"].ToString();
                    rowRM["CODIG_EVENT"] = row["COD_RUBR"].ToString();
                    
                    // With origin '1', the rubric is mapped through frmMigraLayout.getAssocRPM_1,
                    // then CHAVE_ANTER in Ds2, then TipoEvento.getEvByChavAnt. With other origins
                    // the rubric code is used as the event code.
                    if (tpOrigem.Equals("1"))
                    {
                        int codigEvent = 0;
                        codigEvent = frmMigraLayout.getAssocRPM_1(row["COD_RUBR"].ToString());

                        if (codigEvent > 0)
                            rowRM["CODIG_EVENT"] = codigEvent.ToString();
                        else
                        {
                            rowAux = utils.getLinhaTBL(Ds2.Tables[0], "CHAVE_ANTER", row["COD_RUBR"].ToString());
                            if (rowAux != null)
                                rowRM["CODIG_EVENT"] = rowAux["CODIG_TIPEV"].ToString();
                            else
                                rowRM["CODIG_EVENT"] = TipoEvento.getEvByChavAnt(row["COD_RUBR"].ToString());
                        }

                        // If no mapping yields a code, a sequential code is taken and increased
                        // until it is not in Ds2.
                        if (Funcoes.StrToInt(rowRM["CODIG_EVENT"].ToString()) == 0)
                        {
                            rowRM["CODIG_EVENT"] = getSequencial(new TipoEvento().Chave, null);
                            while (utils.getLinhaTBL(Ds2.Tables[0], "CODIG_TIPEV", rowRM["CODIG_EVENT"].ToString()) != null)
                                rowRM["CODIG_EVENT"] = (Funcoes.StrToInt(rowRM["CODIG_EVENT"].ToString()) + 1).ToString();
                        }
                    }

                    rowRM["TIPO_EVENT"] = sTipoEvt;
                    rowRM["QUANT_EVENT"] = "0";
                    rowRM["VALOR_EVENT"] = Funcao.fmtNum(row["VLR_RUBR"].ToString());

                    // An event code not yet in Ds2 is queued as a new event type. Its description
                    // comes from K150, or a placeholder is used. It is active only when ehVazio is
                    // set.
                    row1 = utils.getLinhaTBL(Ds2.Tables[0], "CODIG_TIPEV", rowRM["CODIG_EVENT"].ToString());
                    if (row1 == null)
                    {
                        rowAux = TLotacao.NewRow();
                        rowAux["CODIG_TIPEV"] = rowRM["CODIG_EVENT"].ToString();
                        rowAux["CHAVE_ANTER"] = row["COD_RUBR"].ToString();

                        row1 = utils.getLinhaTBL(tblAux, "COD_RUBRICA", row["COD_RUBR"].ToString());
                        if (row1 != null)
                            rowAux["DESCR_TIPEV"] = row1["DESC_RUBRICA"].ToString();
                        else
                            rowAux["DESCR_TIPEV"] = "Evento nao encontrado (" + rowRM["CODIG_EVENT"].ToString() + ")";
                        rowAux["TIPO_TIPEV"] = sTipoEvt;
                        if (ehVazio)
                            rowAux["ATIVO_TIPEV"] = "1";
                        else
                            rowAux["ATIVO_TIPEV"] = "2";
                        TLotacao.Rows.Add(rowAux);
                        Ds2.Tables[0].Rows.Add(new object[] { rowRM["CODIG_EVENT"].ToString(), row["COD_RUBR"].ToString() });
                        Ds2.Tables[0].AcceptChanges();
                    }
                    tblRM.Rows.Add(rowRM);
                }
                else
                {
                    if (sqlAux.IndexOf("|" + tmpQtd + "|") < 0)
                    {
                        strAux.AppendLine(tmpQtd);
                        sqlAux += tmpQtd + "|";
                    }
                }
            }

            tblAux.Dispose();
            Ds2.Dispose();
            utils.finalParada();

            // Queued event types are migrated in one call after the pass, even when it was
            // cancelled.
            if (TLotacao.Rows.Count > 0)
            {
                mig.TblTpEvto = TLotacao;
                mig.migrTipEvto();
            }
            TLotacao.Dispose();

            if (strAux.Length > 0 && !cancelou)
                MessageBox.Show("Matrícula(s) não encontrada(s):\n" + strAux.ToString(),
                    "Sistemas Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            strAux = null;

            if (cancelou)
                tblRM.Dispose();

            return tblRM;
        }

        /// <summary>
        /// For every K050 worker whose vinculo exists, sets the vinculo's setor to the one mapped
        /// from its category when they differ. Example: category 19 and setor 3 update the setor to
        /// 7. Changes are saved through ServiVincul.alterar with UsuarLog 0.
        /// </summary>
        public static void ajusVincEmpr(string dirArqCSVs)
        {
            utils.inicParada("Aguarde, Ajustando os vínculos...");

            DataSet Ds1 = ObjConexao.getDataSet("select SV.CODIG_VINCU, SV.CODIG_SETOR from SERVI_VINCU SV", ref Conn);
            DataTable tblServid = Funcoes.getTblCsv(dirArqCSVs + "\\K050_Func.csv", '|');
            int tmpGrupo = 0;
            DataRow row1;
            ServiVincul vincul;

            foreach (DataRow row in tblServid.Rows)
            {
                utils.cancParada(tblServid.Rows.Count, false);

                row1 = utils.getLinhaTBL(Ds1.Tables[0], "CODIG_VINCU", row["COD_REG_TRAB"].ToString());
                if (row1 != null)
                {
                    tmpGrupo = getSetMandToRpm(row["COD_CATEG"].ToString());
                    if (!row1["CODIG_SETOR"].ToString().Equals(tmpGrupo.ToString()))
                    {
                        vincul = new ServiVincul();
                        vincul.CodVincul.Value = row1["CODIG_VINCU"].ToString();
                        vincul.setVlrObjChave();
                        vincul.Setor.Value = tmpGrupo.ToString();
                        vincul.ExecBco.UsuarLog = 0;
                        vincul.alterar();
                        vincul = null;
                    }
                }
            }

            Ds1.Dispose();
            Ds1 = null;
            row1 = null;
            tblServid.Dispose();
            tblServid = null;

            utils.finalParada();
        }

        /// <summary>
        /// After a confirmation whose default is No, clears every distinct non-null PASEP that
        /// fails Funcao.PisOK. The count grows once per distinct value whose update succeeds, not
        /// per servidor changed.
        /// </summary>
        public static void remPasepInval()
        {
            if (MessageBox.Show("Deseja mesmo limpar todos os PASEPs que estiverem inválidos?",
                "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

            utils.inicParada("Aguarde, removendo os PASEPs inválidos...");

            int qtdr = 0;
            DataSet DP = ObjConexao.getDataSet("select S.PASEP_SERVI from SERVIDOR S where not S.PASEP_SERVI is null group by S.PASEP_SERVI", ref Conn);

            ExecBanco eb = new ExecBanco(ObjConexao, ref Conn);
            foreach (DataRow row in DP.Tables[0].Rows)
            {
                utils.cancParada(DP.Tables[0].Rows.Count, false);

                if (!Funcao.PisOK(row["PASEP_SERVI"].ToString()))
                {
                    // The update clears that PASEP on every servidor holding it, with single
                    // quotes doubled in the value.
                    if (eb.alterBD("update SERVIDOR set PASEP_SERVI = null where PASEP_SERVI = '" + row["PASEP_SERVI"].ToString().Replace("'", "''") + "'"))
                        qtdr += 1;
                }
            }

            DP.Dispose();
            eb = null;
            utils.finalParada();

            if (qtdr == 0)
                Funcao.msgInfoSimpl("Nenhum PASEP foi removido!");
            else if (qtdr == 1)
                Funcao.msgInfoSimpl("1 PASEP foi removido!");
            else
                Funcao.msgInfoSimpl(qtdr.ToString() + " PASEPs foram removidos!");            
        }

        /// <summary>
        /// Disposes the designer components when called from Dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout that adds the "Exercicio:" label and places btnOk, btnFechar and the two
        /// panels inherited from frmDialogo.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(51, 3);
            this.btnOk.Text = "&Gerar";
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(129, 3);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 112);
            this.panel2.Size = new System.Drawing.Size(210, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(210, 102);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 16);
            this.label1.TabIndex = 38;
            this.label1.Text = "Exercicio:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmManad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(218, 148);
            this.Name = "frmManad";
            this.Text = "Auxiliar MANAD";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
