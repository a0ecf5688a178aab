/*
 * Loads spreadsheet rows, or a table already in memory, into a working DataTable, lets the user
 * map its columns to employee key, event code, reference/quantity and value, and on OK turns each
 * row into an item row for the payroll that it hands to the mass-launch form's lancEvto. With a
 * ConvenExcel configuration, the constructor reads the file as that configuration says, renames
 * the key column to DOCUMENTO and spreads the configured event codes over rows that share a
 * document. The static gerRetConvExcelConf later compares sheet amounts with the items already in
 * the payroll and writes a return per row, either into the workbook through OleDb (salvRetorn) or
 * into a new "_Retorno" file. FTblCDados is the shared state: the constructor builds it, the Shown
 * handler binds it to the grid and combos, and btnOk_Click reads and changes it, so the calls must
 * come in that order.
 */
namespace Folha.forms
{
    #region Declaration Area
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.OleDb;
    using comum;
    using global::Folha.classes;
    using static global::Folha.classes.infoBD;
    using Componentes.SYRELIN.Bases;
    using static Componentes.SYRELIN.Bases.Tipos;
    using System.Linq;

    /// <summary>
    /// Lançamento de eventos na folha a partir de planilha do Excel ou arquivo CSV.
    /// </summary>
    public partial class frmLctEvtExcel : frmDialogo
    {
        /// <summary>
        /// tblComDad non-null selects the in-memory path and pathXLS is then not read; otherwise
        /// the file is read here. chavEvtoPadr and qtdEvtoPadr fill CODIG_EVENT and QUANT_EVENT on
        /// every row only when greater than zero. convExcel is optional; without it the column
        /// mapping is left entirely to the user in the form.
        /// </summary>
        public frmLctEvtExcel(DataTable tblComDad, string pathXLS, frmLancEvtEmMassa frmLctoMassa, int chavFol, int chavEvtoPadr, double qtdEvtoPadr, ConvenExcel convExcel)
        {
            // Must run first because the configuration branch below already changes btnOk, cbRefer
            // and lblRefer.
            InitializeComponent();
            FPathXLS = pathXLS;
            FChavEvtoPadr = chavEvtoPadr;
            if (tblComDad == null)
            {
                // Without a configuration the sheet is read as is; no DOCUMENTO rename or event
                // spreading happens, and the Shown handler guesses the mapping from column names.
                if (convExcel == null) FTblCDados = ModelPers.getTblExcel(pathXLS);
                else
                {
                    FConvExcel = convExcel;
                    // The "$" suffix is the worksheet-name form used by OleDb Excel queries; an
                    // empty sheet name stays empty. NomePlan is passed by reference to
                    // getTblExcelByOleDB, which may fill or change it.
                    string NomePlan = FConvExcel.NomPlanilha.Value.ToString();
                    if (!NomePlan.Equals(""))
                        NomePlan += "$";
                    // CSV is detected from the extension, case-insensitively. For other files, a
                    // PosTitul above 1 means the header is not on the first row, so getTblExcel is
                    // given that row; otherwise the sheet is read through OleDb.
                    if (pathXLS.ToUpper().EndsWith(".CSV"))
                    {                        
                        string DelimColun = FConvExcel.DelimColun.Value.ToString();
                        // An empty configured delimiter falls back to ";".
                        if (DelimColun.Equals("")) DelimColun = ";";
                        frmCadConvExcel.abreCSVConven(pathXLS, DelimColun, ref FTblCDados, FConvExcel.NomColChave.Value.ToString());
                    }
                    else
                        if (Funcoes.StrToInt(FConvExcel.PosTitul.Value.ToString()) > 1)
                            FTblCDados = ModelPers.getTblExcel(pathXLS, Funcoes.StrToInt(FConvExcel.PosTitul.Value.ToString()));
                        else
                            FTblCDados = ModelPers.getTblExcelByOleDB(pathXLS, ref NomePlan);
                    // Must run before any use of "DOCUMENTO": it strips "#" and turns spaces into
                    // "_" in every column name and renames the configured key column to DOCUMENTO.
                    ajusColunas(FConvExcel, ref FTblCDados);

                    // btnOk visibility works as the gate for this path: each validation failure
                    // below hides it again, so the user can only confirm when every check passed.
                    btnOk.Visible = true;
                    // Paired with utils.finalParada, which is called both on the early-return path
                    // and after the counting loop; utils.cancParada is called once per row in
                    // between.
                    utils.inicParada("Aguarde, verificando quantidade individual...");
                    // The column is created empty here so the counting loop and the event
                    // spreading below can write into it.
                    if (!Funcoes.columExist(FTblCDados, "CODIG_EVENT"))
                        FTblCDados.Columns.Add("CODIG_EVENT");
                    // With a configuration the reference comes from NomColRef1/NomColRef2, so the
                    // combo is hidden and its label instead tells the user where the value will
                    // come from: both names give "Ref1/Ref2", a single name gives that column,
                    // none leaves it empty. btnOk_Click builds REFER_EVENT the same way.
                    cbRefer.Visible = false;
                    lblRefer.Text = "";
                    if (!FConvExcel.NomColRef1.Value.ToString().Equals("") && !FConvExcel.NomColRef2.Value.ToString().Equals(""))
                        lblRefer.Text = "A Referência será: " + FConvExcel.NomColRef1.Value.ToString() + "/" + FConvExcel.NomColRef2.Value.ToString();
                    else if (!FConvExcel.NomColRef1.Value.ToString().Equals(""))
                        lblRefer.Text = "A Referência consta na Coluna: " + FConvExcel.NomColRef1.Value.ToString();
                    else if (!FConvExcel.NomColRef2.Value.ToString().Equals(""))
                        lblRefer.Text = "A Referência consta na Coluna: " + FConvExcel.NomColRef2.Value.ToString();
                    else
                        lblRefer.Text = "A Referência ficará vazia";
                    if (!Funcoes.columExist(FTblCDados, "QUANT_EVENT"))
                        FTblCDados.Columns.Add("QUANT_EVENT");
                    // qtdMin ends as the largest number of rows that share one DOCUMENTO (after
                    // the discount below) and docAntigo as the document that holds it; qtdAntigo
                    // keeps the previous maximum while it is recomputed.
                    DataRow[] rows;
                    int qtdMin = 0;
                    int qtdAntigo = 0;
                    string nColDoc = "DOCUMENTO";
                    string docAntigo = "";
                    bool ColExist = true;
                    // An empty return-column name skips the check, leaving ColExist true; a
                    // configured name that is not in the sheet stops the whole configuration path.
                    if (!FConvExcel.NomColRetorn.Value.ToString().Equals(""))
                        ColExist = Funcoes.columExist(FTblCDados, FConvExcel.NomColRetorn.Value.ToString());
                    if (!ColExist)
                    {
                        utils.finalParada();
                        btnOk.Visible = false;
                        Funcao.msgErroSimpl("A Coluna " + FConvExcel.NomColRetorn.Value.ToString() + ", não consta na planilha!\n" +
                            "Essa coluna é indispensável para informar o retorno na mesma.");
                        // The early return leaves the rest of the constructor unexecuted, and
                        // btnOk stays hidden so nothing can be launched from this dialog.
                        return;
                    }
                    // When the column is not string-typed, the table is rebuilt with plain columns
                    // (Columns.Add with only a name gives string columns) and ImportRow copies
                    // each row. The filters below compare DOCUMENTO with a quoted text value, and
                    // getCPFAjust writes padded text back into it.
                    if (!FTblCDados.Columns[nColDoc].DataType.ToString().ToUpper().Contains("STRING"))
                    {
                        DataTable dtNew = new DataTable();
                        for (int i = 0; i < FTblCDados.Columns.Count; ++i) dtNew.Columns.Add(FTblCDados.Columns[i].ColumnName);
                        foreach (DataRow dr in FTblCDados.Rows) dtNew.ImportRow(dr);
                        FTblCDados = dtNew;
                        dtNew.Dispose();
                    }
                    
                    // For each row, counts how many rows share its DOCUMENTO and keeps the largest
                    // count. Example: documents A, A, B, A give 3 for A at the first A row; B (1)
                    // and the later A rows (3) do not exceed it, so nothing is recomputed for
                    // them.
                    foreach (DataRow dr in FTblCDados.Rows)
                    {
                        utils.cancParada(FTblCDados.Rows.Count, false);
                        // Builds a DataTable.Select filter with the document embedded in single
                        // quotes.
                        rows = FTblCDados.Select(nColDoc + " = '" + dr[nColDoc].ToString() + "'");
                        // Only a document whose row count beats the current maximum is examined
                        // further.
                        if (qtdMin < rows.Length)
                        {
                            qtdAntigo = qtdMin;
                            qtdMin = rows.Length;
                            // Rows with a non-empty contract column (NomColContr) whose return
                            // column already reads "FORA DA FOLHA" are taken off the count, so
                            // they need no event slot of their own. Example: 3 rows for a
                            // document, one of them marked, count 2.
                            foreach (DataRow drCont in rows)
                                if (!FConvExcel.NomColContr.Value.ToString().Equals(""))
                                    if (!drCont[FConvExcel.NomColContr.Value.ToString()].ToString().Trim().Equals(""))
                                        if (drCont[FConvExcel.NomColRetorn.Value.ToString()].ToString().Equals("FORA DA FOLHA"))
                                            qtdMin--;
                            // If the discounted count falls below the previous maximum, that
                            // maximum is restored and docAntigo keeps the old document. Example:
                            // previous maximum 2 from B; A has 3 rows with 2 marked, giving 1, so
                            // qtdMin returns to 2 and docAntigo stays B.
                            if (qtdMin < qtdAntigo)
                                qtdMin = qtdAntigo;
                            else
                                docAntigo = dr[nColDoc].ToString();
                        }
                        // The defaults are written while counting, so every row gets them before
                        // the spreading loop may overwrite CODIG_EVENT.
                        if (chavEvtoPadr > 0) dr["CODIG_EVENT"] = chavEvtoPadr;
                        if (qtdEvtoPadr > 0) dr["QUANT_EVENT"] = qtdEvtoPadr;
                        // TipIdent "1" normalises DOCUMENTO to 11 characters with getCPFAjust;
                        // this happens after the row has already been counted with its raw value.
                        if (FConvExcel.TipIdent.Value.ToString().Equals("1")) dr[nColDoc] = getCPFAjust(dr[nColDoc].ToString());
                    }
                    utils.finalParada();

                    // When the sheet has a column whose name equals ChavsEvtos, each row carries
                    // its own event and the list is the column's distinct values; otherwise
                    // ChavsEvtos is treated as a comma-separated list that the user confirms in a
                    // prompt.
                    bool ArquivEvtFixo = false;
                    if (Funcoes.columExist(FTblCDados, FConvExcel.ChavsEvtos.Value.ToString()))
                    {
                        ArquivEvtFixo = true;
                        FArrayEvtos = getArrayEvtos(FConvExcel, FTblCDados);
                    }
                    else
                        FArrayEvtos = getArrayEvtos(FConvExcel);
                    // qtdDif starts at the needed number of events and loses one per listed event
                    // that exists. Example: qtdMin 2, three events listed, one not found: 2 - 2 =
                    // 0, so the final check passes, but btnOk was already hidden when the missing
                    // event was reported.
                    int qtdDif = qtdMin;
                    // A null list means the prompt was left empty or the event column had no
                    // values; with rows present qtdDif stays positive and the error below follows.
                    if (FArrayEvtos == null)
                        btnOk.Visible = false;
                    else
                        if (FArrayEvtos.Length < qtdMin)
                        {
                            btnOk.Visible = false;
                            // Fewer events than the largest group of rows: the user may list the
                            // rows of docAntigo, the document with that largest group, through
                            // frmCargo.exbRelFunc.
                            if (MessageBox.Show("Houve uma diferença na quantidade de eventos: Qtde do arquivo: " + qtdMin +
                                " qtde informada: " + FArrayEvtos.Length + ". Deseja listar o CPF com essa quantidade?", "SYRELIN Soluções", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Clone copies only the schema; ImportRow then copies the rows of
                                // that single document into it.
                                DataTable dtVlrMax = FTblCDados.Clone();
                                rows = FTblCDados.Select(nColDoc + " = '" + docAntigo + "'");
                                foreach (var item in rows)
                                    dtVlrMax.ImportRow(item);
                                frmCargo.exbRelFunc(dtVlrMax, "Diferença nos eventos");
                                dtVlrMax.Dispose();
                                rows = null;
                            }
                        }
                        else
                        {
                            TipoEvento tpEvt;
                            foreach (var evto in FArrayEvtos)
                            {
                                // Each code is checked by loading a TipoEvento with it as key;
                                // setVlrObjChave returning false means the event does not exist.
                                tpEvt = new TipoEvento();
                                tpEvt.Chave.Value = evto;
                                if (!tpEvt.setVlrObjChave())
                                {
                                    Funcao.msgErroSimpl("O evento numero: " + evto + " não foi encontrado!!!");
                                    btnOk.Visible = false;
                                }
                                else
                                    --qtdDif;
                            }
                            tpEvt = null;
                        }
                    // Reached also when the list was null or too short, since qtdDif was not
                    // decremented on those paths.
                    if (qtdDif > 0)
                    {
                        Funcao.msgErroSimpl("Erro na validação dos eventos!!!");
                        btnOk.Visible = false;
                    }
                    else
                    {
                        utils.inicParada("Aguarde, configurando os eventos...");                        
                        int i;
                        // Pipe-delimited list of documents already spread, such as "|A|B|";
                        // searching for "|doc|" avoids a partial match, so "12" is not found
                        // inside "|123|".
                        string colJaFeitos = "|";
                        foreach (DataRow dr in FTblCDados.Rows)
                        {
                            utils.cancParada(FTblCDados.Rows.Count, false);
                            // Without a per-row event column, every row of a new document gets the
                            // listed events in order: first row FArrayEvtos[0], second [1], and so
                            // on until the list ends. Example: list 10, 20 and a document with 3
                            // rows give 10, 20 and the third keeps its earlier CODIG_EVENT; a
                            // single row gets FArrayEvtos[0]. With the event column, each row
                            // copies its own value.
                            if (!ArquivEvtFixo)
                            {
                                if (colJaFeitos.IndexOf("|" + dr[nColDoc].ToString() + "|") < 0)
                                {
                                    rows = FTblCDados.Select(nColDoc + " = '" + dr[nColDoc].ToString() + "'");
                                    if (rows.Length > 1)
                                    {
                                        i = 0;
                                        foreach (DataRow drDup in rows)
                                        {
                                            drDup["CODIG_EVENT"] = FArrayEvtos[i++];
                                            if (i >= FArrayEvtos.Length)
                                                break;
                                        }
                                    }
                                    else
                                        dr["CODIG_EVENT"] = FArrayEvtos[0];
                                    colJaFeitos += dr[nColDoc].ToString() + "|";
                                }
                            }
                            else
                                dr["CODIG_EVENT"] = dr[FConvExcel.ChavsEvtos.Value.ToString()].ToString();
                        }
                        utils.finalParada();
                    }
                    rows = null;
                }
            }
            else
            {
                // In-memory data is used as given; FEhExcel false makes the Shown handler map
                // columns by fixed names and lock the mapping groups.
                FTblCDados = tblComDad;
                FEhExcel = false;
            }
            FfrmLctoMassa = frmLctoMassa;
            FChavFol = chavFol;
            // The default event and quantity are added here only when the column does not exist
            // yet; the configuration path already created both columns, so this applies to the
            // plain-file and in-memory paths.
            if (chavEvtoPadr > 0)
            {
                if (!Funcoes.columExist(FTblCDados, "CODIG_EVENT"))
                {
                    FTblCDados.Columns.Add("CODIG_EVENT");
                    foreach (DataRow drDad in FTblCDados.Rows) drDad["CODIG_EVENT"] = chavEvtoPadr.ToString();
                }
            }
            if (qtdEvtoPadr > 0)
            {
                if (!Funcoes.columExist(FTblCDados, "QUANT_EVENT"))
                {
                    FTblCDados.Columns.Add("QUANT_EVENT");
                    foreach (DataRow drDad in FTblCDados.Rows) drDad["QUANT_EVENT"] = qtdEvtoPadr.ToString();
                }
            }
        }

        /// <summary>
        /// Event code compared with each row's event in btnOk_Click; a match together with that
        /// method's company check sets ehRecarga.
        /// </summary>
        const int recarEvt = 347;
        /// <summary>
        /// Payroll key embedded in every payroll query and passed to gerRetConvExcelConf.
        /// </summary>
        private int FChavFol;
        private int FChavEvtoPadr;
        /// <summary>
        /// Working table: built by the constructor, bound to listExcel, changed by btnOk_Click (CPF
        /// normalisation, return column, RETORNO) and passed on as tblDadosOrig to
        /// gerRetConvExcelConf.
        /// </summary>
        private DataTable FTblCDados = null;
        /// <summary>
        /// Owner form: its ChBxLcNosPend decides whether pending resumes take items, and its
        /// lancEvto receives the final item table.
        /// </summary>
        private frmLancEvtEmMassa FfrmLctoMassa;
        /// <summary>
        /// True unless the constructor got an in-memory table; the Shown handler and the return
        /// generation in btnOk_Click branch on it.
        /// </summary>
        private bool FEhExcel = true;
        /// <summary>
        /// Event list from getArrayEvtos; stays null on the plain-file and in-memory paths and is
        /// passed to gerRetConvExcelConf, which then derives the list itself.
        /// </summary>
        private string[] FArrayEvtos;
        /// <summary>
        /// Set by the caller before the form is shown; the Shown handler only applies these two
        /// names for in-memory data.
        /// </summary>
        public string NomColChav = "";
        public string NomColVlr = "";
        /// <summary>
        /// Source path, used to build the "&lt;name&gt;_Retorno&lt;ext&gt;" output file name.
        /// </summary>
        private string FPathXLS = "";
        /// <summary>
        /// Null unless a configuration was passed; most configuration-specific branches test it.
        /// </summary>
        private ConvenExcel FConvExcel = null;
        #endregion
        /// <summary>
        /// Assigned by InitializeComponent; these are the mapping controls whose Text holds the
        /// selected column names read by btnOk_Click.
        /// </summary>
        RadioButton rbCpoChav_Matric;
        RadioButton rbCpoChav_CPF;
        Label lblIdServ;
        ComboBox CbMatric;
        ComboBox CbEvento;
        DataGridView listExcel;
        ComboBox cbRefer;
        Label lblRefer;
        ComboBox cbValor;
        Label label1;
        Label label3;
        GroupBox RGCpoChave;
        GroupBox RGAssColuna;

        #region Functions

        /// <summary>
        /// Asks the user for a comma-separated event list and returns it split, or null when the
        /// answer is empty. The prompt's default is ChavsEvtos, or, for configuration keys starting
        /// with "999", the extra setting "CV_&lt;key&gt;" with ChavsEvtos as its fallback. A
        /// changed answer is stored back to where the default came from.
        /// </summary>
        private static string[] getArrayEvtos(ConvenExcel convExcel)
        {
            string[] retorno = null;
            string vlrCpoModi = convExcel.ChavsEvtos.Value.ToString();
            string chavCfgMem = "";
            // Keys starting with "999" keep their list in the extra settings instead of in the
            // configuration record.
            if (convExcel.Chave.Value.ToString().StartsWith("999"))
                chavCfgMem = "CV_" + convExcel.Chave.Value.ToString();
            if (!chavCfgMem.Equals(""))
                vlrCpoModi = utils.getCfgExtra(chavCfgMem, -1, convExcel.ChavsEvtos.Value.ToString());

            vlrCpoModi = utils.inputQuery("Evento(s) utilizado(s) para Lançar o convênio: " + convExcel.Nome.Value.ToString() + "." +
                "Se tiver mais de um evento, separar por vírgula. Ex.: 1,12,15,493", vlrCpoModi, false).Trim();
            // Spaces are removed before splitting, so " 1, 12 " becomes "1,12" and then {"1",
            // "12"}.
            vlrCpoModi = vlrCpoModi.Replace(" ", "");
            if (!vlrCpoModi.Trim().Equals(""))
            {
                retorno = vlrCpoModi.Trim().Split(',');
                // Compares with the configuration's value, so an unchanged answer writes nothing;
                // otherwise ChavsEvtos is updated in memory and either the extra setting or the
                // configuration record (alterar) is saved.
                if (!vlrCpoModi.Equals(convExcel.ChavsEvtos.Value.ToString()))
                {
                    convExcel.ChavsEvtos.Value = vlrCpoModi;
                    if (!chavCfgMem.Equals(""))
                        utils.setCfgExtra(chavCfgMem, -1, vlrCpoModi);
                    else
                        convExcel.alterar();
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns the distinct values of the column named by ChavsEvtos, in order of first
        /// appearance, or null when the table has no rows. Example: 10, 20, 10 build "|10|20|", the
        /// outer pipes are cut to "10|20" and the split gives {"10", "20"}.
        /// </summary>
        private static string[] getArrayEvtos(ConvenExcel convExcel, DataTable tblDados)
        {
            string[] retorno = null;
            string evtUtil = "|";
            foreach (DataRow regCut in tblDados.Rows)
                if (!evtUtil.Contains("|" + regCut[convExcel.ChavsEvtos.Value.ToString()]?.ToString() + "|"))
                    evtUtil += regCut[convExcel.ChavsEvtos.Value.ToString()]?.ToString() + "|";
            if (!evtUtil.Equals("|"))
            {
                evtUtil = evtUtil.Substring(1);
                evtUtil = evtUtil.Remove(evtUtil.Length - 1);
                retorno = evtUtil.Trim().Split('|');
            }
            return retorno;
        }

        /// <summary>
        /// Whatever Funcao.soNumero returns is cut from the left to at most 11 characters and then
        /// left-padded with '0' to exactly 11. Example: a 13-character "0012345678901" loses two
        /// leading characters to "12345678901"; "123456789" becomes "00123456789".
        /// </summary>
        private static string getCPFAjust(string cpf)
        {
            string nrCPF = Funcao.soNumero(cpf);
            while (nrCPF.Length > 11)
                nrCPF = nrCPF.Remove(0, 1);
            return nrCPF.PadLeft(11, '0');
        }

        /// <summary>
        /// Removes "#" and turns spaces into "_": "Valor Parc#" gives "Valor_Parc". Applied both to
        /// table columns and to the configuration's column-name fields, so the two keep matching.
        /// </summary>
        private static string getAjustCol(string nomeCol)
        {
            return nomeCol.Replace("#", "").Replace(" ", "_");
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; "a'b" gives
        /// "a''b", and null gives an empty string.
        /// </summary>
        private static string escSql(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        /// <summary>
        /// Normalises every column name with getAjustCol, then does the same to the configuration
        /// fields whose NomField starts with "COL", and finally renames the configured key column
        /// to DOCUMENTO. The configuration is changed in memory, which is why salvRetorn reloads a
        /// fresh copy when it needs the names as stored.
        /// </summary>
        public static void ajusColunas(ConvenExcel convExcel, ref DataTable tblDados)
        {
            for (int j = 0; j < tblDados.Columns.Count; ++j)
                tblDados.Columns[j].ColumnName = getAjustCol(tblDados.Columns[j].ColumnName);
            if (convExcel != null)
            {
                foreach (SYRELINField campo in convExcel.Campos)
                    if (campo.NomField.StartsWith("COL"))
                        campo.Value = getAjustCol(campo.Value.ToString());
                // ChavsEvtos may hold a comma-separated event list rather than a column name
                // (getArrayEvtos uses it that way), so it is only rewritten when the adjusted name
                // really is a column.
                if (Funcoes.columExist(tblDados, getAjustCol(convExcel.ChavsEvtos.Value.ToString())))
                    convExcel.ChavsEvtos.Value = getAjustCol(convExcel.ChavsEvtos.Value.ToString());
            }
            // The rename runs after the normalisation, and only when no DOCUMENTO column exists
            // yet, so a sheet that already has one keeps it and the configured key column keeps
            // its own name.
            if (!Funcoes.columExist(tblDados, "DOCUMENTO"))
                if (Funcoes.columExist(tblDados, convExcel.NomColChave.Value.ToString()))
                    tblDados.Columns[convExcel.NomColChave.Value.ToString()].ColumnName = "DOCUMENTO";
        }

        #endregion

        #region Form
        #region Methods

        /// <summary>		
        /// Seleciona a primeira coluna cujo nome contém todas as palavras-chave
        /// </summary>
        private bool setOpcoesPadrao(ComboBox cbOpcao, string[] palavChaves)
        {
            // A combo with a real choice (index above the placeholder) is left alone and false is
            // returned, so in a chain of calls the first match wins.
            if (cbOpcao.SelectedIndex > 0)
                return false;
            bool achou = false;
            int qtdAcha;
            // Scans columns left to right and counts how many keywords appear in the name,
            // ignoring case; only a name containing all of them matches. Example: {"CODIG",
            // "EVENT"} matches "Codigo_do_Evento". Setting Text to a listed column name selects
            // that item, which is what later makes SelectedIndex above zero.
            for (int col = 0; col < FTblCDados.Columns.Count; ++col)
            {
                qtdAcha = palavChaves.Length;
                foreach (var palav in palavChaves)
                    if (FTblCDados.Columns[col].ColumnName.ToUpper().Contains(palav.ToUpper()))
                        --qtdAcha;
                if (qtdAcha == 0)
                {
                    achou = true;
                    cbOpcao.Text = FTblCDados.Columns[col].ColumnName;
                    break;
                }
            }
            return achou;
        }

        #endregion

        #region Events

        private void frmLctEvtExcel_Shown(object sender, System.EventArgs e)
        {
            try
            {
                // Binding here rather than in the constructor uses the table after all constructor
                // changes.
                listExcel.DataSource = FTblCDados;
                // Index 0 in every mapping combo is the "not informed" placeholder, so
                // SelectedIndex 0 means unmapped in btnOk_Click and in setOpcoesPadrao; column
                // names follow from index 1.
                CbMatric.Items.Add("<<<Não informado>>>");
                CbEvento.Items.Add("<<<Não informado>>>");
                cbRefer.Items.Add("<<<Não informado>>>");
                cbValor.Items.Add("<<<Não informado>>>");
                for (int i = 0; i < FTblCDados.Columns.Count; ++i)
                {
                    CbMatric.Items.Add(FTblCDados.Columns[i].ColumnName);
                    CbEvento.Items.Add(FTblCDados.Columns[i].ColumnName);
                    cbRefer.Items.Add(FTblCDados.Columns[i].ColumnName);
                    cbValor.Items.Add(FTblCDados.Columns[i].ColumnName);
                }
                // The reference column names are added to cbRefer even though the constructor hid
                // that combo on this path.
                if (FConvExcel != null)
                {
                    if (!FConvExcel.NomColRef1.Value.ToString().Equals(""))
                        cbRefer.Items.Add(FConvExcel.NomColRef1.Value.ToString());
                    if (!FConvExcel.NomColRef2.Value.ToString().Equals(""))
                        cbRefer.Items.Add(FConvExcel.NomColRef2.Value.ToString());
                }
                // All combos start on the placeholder so the name-based auto-selection below,
                // which skips combos already set, can run.
                CbMatric.SelectedIndex = 0;
                CbEvento.SelectedIndex = 0;
                cbRefer.SelectedIndex = 0;
                cbValor.SelectedIndex = 0;
                // In-memory data uses fixed names in this order: MATRICULA, CODIG_VINCU, CPF,
                // CPF_SERVI; the last two also switch the key type to CPF. Both mapping groups are
                // then disabled, so the user cannot change the mapping.
                if (!FEhExcel)
                {
                    this.Text = "Lançamento de Eventos dos Dados em Memória";
                    if (Funcoes.columExist(FTblCDados, "MATRICULA"))
                        CbMatric.Text = "MATRICULA";
                    else if (Funcoes.columExist(FTblCDados, "CODIG_VINCU"))
                        CbMatric.Text = "CODIG_VINCU";
                    else if (Funcoes.columExist(FTblCDados, "CPF"))
                    {
                        rbCpoChav_CPF.Checked = true;
                        CbMatric.Text = "CPF";
                    }
                    else if (Funcoes.columExist(FTblCDados, "CPF_SERVI"))
                    {
                        rbCpoChav_CPF.Checked = true;
                        CbMatric.Text = "CPF_SERVI";
                    }

                    // Column names supplied by the caller; a name that matches no item leaves the
                    // placeholder selected.
                    CbEvento.Text = NomColChav;
                    cbValor.Text = NomColVlr;
                    if (Funcoes.columExist(FTblCDados, "QTD_REF_EVENTO"))
                        cbRefer.Text = "QTD_REF_EVENTO";
                    RGCpoChave.Enabled = false;
                    RGAssColuna.Enabled = false;
                }
                else
                {
                    // The exact CODIG_EVENT column (which the constructor may have created) wins
                    // over a keyword search.
                    if (Funcoes.columExist(FTblCDados, "CODIG_EVENT"))
                        CbEvento.Text = "CODIG_EVENT";
                    else
                        setOpcoesPadrao(CbEvento, new string[] { "CODIG", "EVENT" });

                    if (Funcoes.columExist(FTblCDados, "QUANT_EVENT"))
                        cbRefer.Text = "QUANT_EVENT";
                    else
                    {
                        // The second search only acts when the first found nothing, because
                        // setOpcoesPadrao skips a combo that already has a choice.
                        setOpcoesPadrao(cbRefer, new string[] { "QUANT", "EVENT" });
                        setOpcoesPadrao(cbRefer, new string[] { "REFERENCIA" });
                    }

                    setOpcoesPadrao(CbMatric, new string[] { "CODIG", "VINCU" });
                    setOpcoesPadrao(CbMatric, new string[] { "MATRIC" });
                    // A CPF column is searched only when no vínculo or matrícula column was found,
                    // and the key type is switched to CPF only if that search matches.
                    if (CbMatric.SelectedIndex == 0)
                        if (setOpcoesPadrao(CbMatric, new string[] { "CPF" }))
                            rbCpoChav_CPF.Checked = true;

                    setOpcoesPadrao(cbValor, new string[] { "VALOR", "EVENT" });
                    setOpcoesPadrao(cbValor, new string[] { "VLR", "EVENT" });
                }
                // A configuration overrides any guess: the groups are locked, TipIdent "2" selects
                // the matrícula key and any other value the CPF key, the key combo points at the
                // DOCUMENTO column made by ajusColunas, and the value column comes from
                // NomColValor.
                if (FConvExcel != null)
                {
                    RGCpoChave.Enabled = false;
                    RGAssColuna.Enabled = false;
                    if (FConvExcel.TipIdent.Value.ToString().Equals("2"))
                        rbCpoChav_Matric.Checked = true;
                    else
                        rbCpoChav_CPF.Checked = true;

                    CbMatric.Text = "DOCUMENTO";
                    cbValor.Text = FConvExcel.NomColValor.Value.ToString();
                }
                listExcel.Show();
            }
            catch
            {
                // Any exception while filling the combos ends in this single message; the form
                // stays open with whatever was set before the failure.
                MessageBox.Show("Erro ao tentar associar o arquivo Excel...");
            }
        }

        /// <summary>
        /// Compares a configuration's sheet with the items already in payroll chavFolha and writes
        /// a return per row. It gets the rows (the passed table, a CSV, or a workbook read in
        /// memory or through OleDb), optionally reshapes them into the ColunRetorn layout, finds
        /// the events, reads all payroll items for those events once, then decides a numeric return
        /// code per document, maps it through getRetByNr and saves it. Documents whose totals
        /// differ are listed in a report at the end.
        /// </summary>
        public static void gerRetConvExcelConf(int chavFolha, ConvenExcel convExcel, string arqXLS, string[] arrayEvtos, 
            DataTable tblDadosOrig)
        {
            // The CSV flag decides the reader here and the writer at the end, and disables use of
            // the passed table.
            bool CSV = arqXLS.ToUpper().EndsWith(".CSV");
            OleDbConnection objCon = null;
            OleDbCommand CmdOleDB = null;
            string nomePlan = convExcel.NomPlanilha.Value.ToString();
            if (!nomePlan.Equals(""))
                nomePlan += "$";
            DataTable tblCDados = null;
            string DelimColun = convExcel.DelimColun.Value.ToString();
            if (DelimColun.Equals("")) DelimColun = ";";
            string regACSV = "";
            // When true, results go into the passed table's rows and no file is written or opened
            // at the end.
            bool iUsandTbltPassada = false;

            // Only configuration keys starting with "999", with a passed table and a non-CSV file,
            // work on the caller's rows instead of rereading the file.
            if (convExcel.Chave.Value.ToString().StartsWith("999") && tblDadosOrig != null && !CSV)
            {
                tblCDados = tblDadosOrig;
                iUsandTbltPassada = true;
            }
            else
            {
                // lerExcel reads the workbook fully into memory, so results go to a new file. The
                // remaining case reads through OleDb and opens a command on a connection to the
                // same workbook; objCon being non-null later selects salvRetorn, which updates
                // cells in place.
                bool lerExcel = Funcoes.StrToInt(convExcel.PosTitul.Value.ToString()) > 1 || 
                    convExcel.SepArqRetor.Value.ToString().Equals("1");
                if (CSV)
                {
                    frmCadConvExcel.abreCSVConven(arqXLS, DelimColun, ref tblCDados, convExcel.NomColChave.Value.ToString());
                    // regACSV is the concatenation of all column names; if it starts with "ABCDE"
                    // (columns named A, B, C, D, E, for example) the last argument to setCsvTbl
                    // becomes false when the CSV is written.
                    for (int indCol = 0; indCol < tblCDados.Columns.Count; ++indCol)
                        regACSV += tblCDados.Columns[indCol].ColumnName;
                }
                else
                    if (lerExcel)
                        tblCDados = ModelPers.getTblExcel(arqXLS, Funcoes.StrToInt(convExcel.PosTitul.Value.ToString()));
                    else
                    {
                        tblCDados = ModelPers.getTblExcelByOleDB(arqXLS, ref nomePlan);
                        objCon = ModelPers.getConnOleXls(arqXLS);
                        CmdOleDB = new OleDbCommand();
                        CmdOleDB.Connection = objCon;
                        CmdOleDB.CommandType = CommandType.Text;
                    }
            }
            bool gerRet = false;
            // Without a value column nothing can be compared, so the method only reports and
            // returns before any output.
            if (convExcel.NomColValor.Value.ToString().Trim().Equals(""))
            {
                Funcao.msgErroSimpl("A coluna valor não está associada ao convenio.");
                gerRet = true;
            }
            if (gerRet)
                return;
            // ColunRetorn lists the output columns of a custom return file. Its separator is "|"
            // if present, else ";" if present, else the file delimiter; the split uses only the
            // first character of DelimColun.
            if (!convExcel.ColunRetorn.Value.ToString().Equals("")) //caso queira gerar um arquivo retorno personalizado
            {
                if (convExcel.ColunRetorn.Value.ToString().Contains("|"))
                    DelimColun = "|";
                else if (convExcel.ColunRetorn.Value.ToString().Contains(";"))
                    DelimColun = ";";
                // A CNPJ_GESTORA column needs a value: the user is asked to pick a UnidGestor, and
                // when none is chosen or its CNPJ has no digits, Empresa.CnpjPrinc is used.
                if (convExcel.ColunRetorn.Value.ToString().Contains("CNPJ_GESTORA"))
                {
                    Funcao.msgInfoSimpl("Será necessário informar a Unidade Gestora do Arquivo! Clique em OK para prosseguir.");
                    UnidGestor unidGesto = new UnidGestor();
                    unidGesto.Consultar("");
                    if (!Funcao.chavNula(unidGesto))
                        convExcel.CNPJ_Gestora = unidGesto.Cnpj.Value.ToString();
                    unidGesto = null;
                    if (Funcao.soNumero(convExcel.CNPJ_Gestora).Equals(""))
                        convExcel.CNPJ_Gestora = Empresa.CnpjPrinc;
                }
                // Builds one output row per source row. A same-named source column is copied;
                // otherwise CNPJ_GESTORA gets the chosen CNPJ, DESCR_TIPEV the event description,
                // TIPO_TIPEV the fixed "D", "COL_<name>_..." the source column <name>, and RETORNO
                // stays empty but becomes the return column when none is configured.
                DataTable retArq = new DataTable();
                string[] colunRetorn = convExcel.ColunRetorn.Value.ToString().Split(DelimColun[0]);
                foreach (string colRetorn in colunRetorn)
                    retArq.Columns.Add(colRetorn);
                DataRow lin;
                DataSet dsAux = null;
                foreach (DataRow regInd in tblCDados.Rows)
                {
                    lin = retArq.NewRow();
                    foreach (string colRet in colunRetorn)
                        if (Funcoes.columExist(regInd, colRet))
                            lin[colRet] = regInd[colRet].ToString();
                        else
                        {
                            if (colRet.Equals("CNPJ_GESTORA"))
                                lin[colRet] = convExcel.CNPJ_Gestora;
                            else if (colRet.Equals("DESCR_TIPEV"))
                            {
                                // The TIPO_EVENTO lookup is loaded once, on the first row that
                                // needs it, and keyed by the row's event column.
                                if (dsAux == null)
                                    dsAux = ObjConexao.getDataSet("select CODIG_TIPEV, DESCR_TIPEV from TIPO_EVENTO",
                                        ref Conn);
                                DataRow dtLinhaTpEvt = utils.getLinhaTBL(dsAux.Tables[0], "CODIG_TIPEV",
                                    regInd[convExcel.ChavsEvtos.Value.ToString()].ToString());
                                if (dtLinhaTpEvt != null)
                                    lin[colRet] = dtLinhaTpEvt["DESCR_TIPEV"].ToString();
                            }
                            else if (colRet.Equals("TIPO_TIPEV"))
                                lin[colRet] = "D";
                            else if (colRet.StartsWith("COL_"))
                            {
                                // Example: "COL_VALOR_X" becomes "VALOR_X" after the first "_" and
                                // then "VALOR" at the next "_"; a second underscore is required.
                                string ColOrig = colRet.Substring(colRet.IndexOf("_")+1);
                                ColOrig = ColOrig.Remove(ColOrig.IndexOf("_"));
                                lin[colRet] = regInd[ColOrig].ToString();
                            }
                            else if (colRet.Equals("RETORNO"))
                                if (convExcel.NomColRetorn.Value.ToString().Equals(""))
                                    convExcel.NomColRetorn.Value = colRet;
                        }
                    retArq.Rows.Add(lin);
                }
                if (dsAux != null)
                    dsAux.Dispose();
                dsAux = null;
                // ToTable copies the rows into a new table before retArq is disposed; from here on
                // the reshaped rows are the working table.
                tblCDados = retArq.DefaultView.ToTable();
                retArq.Dispose();
            }
            string vlrDesc = "";
            // A value-deducted column that is not in the table is cleared on the configuration in
            // memory, so the later writes of the payroll amount are skipped.
            if (!convExcel.NomColVlrDesc.Value.ToString().Equals(""))
                if (!Funcoes.columExist(tblCDados, convExcel.NomColVlrDesc.Value.ToString()))
                    convExcel.NomColVlrDesc.Value = "";

            // Must precede any access to DOCUMENTO; it also rewrites the configuration's column
            // names.
            ajusColunas(convExcel, ref tblCDados);
            // When the events come from a column of the sheet, vlrDesc holds that column name and
            // the comparison below groups rows by document and event; when it stays empty, rows
            // are grouped by document only.
            if (arrayEvtos == null)
            {
                if (Funcoes.columExist(tblCDados, convExcel.ChavsEvtos.Value.ToString()))
                {
                    vlrDesc = convExcel.ChavsEvtos.Value.ToString();
                    arrayEvtos = getArrayEvtos(convExcel, tblCDados);
                }
                else
                    arrayEvtos = getArrayEvtos(convExcel);
            }
            else if (Funcoes.columExist(tblCDados, convExcel.ChavsEvtos.Value.ToString()))
                vlrDesc = convExcel.ChavsEvtos.Value.ToString();
            // A null or empty event list ends the method without output.
            bool continuar = true;
            if (arrayEvtos == null)
                continuar = false;
            else if (arrayEvtos.Length == 0)
                continuar = false;
            if (!continuar)
            {
                tblCDados.Dispose();
                return;
            }
            utils.inicParada("Aguarde, ajustando os CPFs");

            bool cancelar = false;
            // True unless TipIdent is "2"; then DOCUMENTO holds a CPF and is matched to
            // S.CPF_SERVI, otherwise to RF.CODIG_VINCU.
            bool cpfOuMatric = !convExcel.TipIdent.Value.ToString().Equals("2");
            string whereEvento = "";
            // Example: events 10 and 20 give "IT.CODIG_EVENT = '10' or IT.CODIG_EVENT = '20'" once
            // the trailing " or " (four characters) is cut.
            foreach (string codEvt in arrayEvtos)
                whereEvento += "IT.CODIG_EVENT = '" + escSql(codEvt) + "' or ";
            whereEvento = whereEvento.Remove(whereEvento.Length - 4).Trim();
            string nColDoc = "DOCUMENTO";
            string colJaFeitos = "|";
            string colRetOrig;
            string colChavesOrig = "|";
            string WhereDnv = "";

            #region Ajustando os CPFs e convertendo os valores
            // Normalises every document to the 11-character form so it matches the CPF_SERVI
            // values filtered below.
            if (cpfOuMatric)
            {
                foreach (DataRow dr in tblCDados.Rows)
                {
                    utils.cancParada(tblCDados.Rows.Count, false);
                    dr[nColDoc] = getCPFAjust(dr[nColDoc].ToString());
                }
            }
            tblCDados.AcceptChanges();
            utils.finalParada();
            #endregion

            utils.inicParada("Retorno - " + convExcel.Nome.Value.ToString());
            // Report of documents whose sheet total differs from the payroll total, shown after
            // the loop.
            DataTable dtDiferenca = new DataTable();
            dtDiferenca.Columns.Add("DOCUMENTO");
            dtDiferenca.Columns.Add("TOTAL_PLANILHA");
            dtDiferenca.Columns.Add("TOTAL_FOLHA");
            dtDiferenca.Columns.Add("DIFERENCA");
            // One query reads every launched item of these events in this payroll with the
            // employee's CPF, or with CODIG_VINCU in matrícula mode; each document's items are
            // then selected from it in memory.
            string SQL = "select IT.CODIG_EVENT, IT.VALOR_EVENT, S.CPF_SERVI " +
                "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                " where RF.CODIG_FOLHA = '" + chavFolha + "' and (" + whereEvento + ")";
            if (!cpfOuMatric)
                SQL = SQL.Replace("S.CPF_SERVI", "RF.CODIG_VINCU");
            DataSet dsItensF = ObjConexao.getDataSet(SQL, ref Conn);
            string colChaveFato = "";
            foreach (DataRow drDoc in tblCDados.Rows)
            {
                // Called with true it returns whether the user cancelled; cancelling stops the
                // loop, and cancelar then suppresses writing and opening the output file.
                if (utils.cancParada(tblCDados.Rows.Count, true))
                {
                    cancelar = true;
                    break;
                }                    
                // Skips rows whose key is empty after leading zeros are removed (so "00000000000"
                // is skipped), documents already handled, and rows with a value of zero or less.
                if (!Funcoes.remZerEsq(drDoc[nColDoc].ToString()).Equals(""))
                    if (colJaFeitos.IndexOf("|" + drDoc[nColDoc].ToString() + "|") < 0)
                        if (Funcoes.StrToCurrDef(drDoc[convExcel.NomColValor.Value.ToString()].ToString(), 0) > 0)
                        {
                            // WhereDnv is kept for the resume lookup made when a row finds no
                            // matching payroll item.
                            if (cpfOuMatric)
                                WhereDnv = "RF.CODIG_FOLHA = '" + chavFolha + "' and S.CPF_SERVI = '" + escSql(drDoc[nColDoc].ToString().Trim()) + "'";
                            else
                                WhereDnv = "RF.CODIG_FOLHA = '" + chavFolha + "' and RF.CODIG_VINCU = '" + escSql(drDoc[nColDoc].ToString().Trim()) + "'";
                            // rows are all sheet rows of this document (and event, when vlrDesc is
                            // set). Here vlrFol sums the sheet values and vlrPlan the payroll
                            // VALOR_EVENT values; the report below labels them TOTAL_PLANILHA and
                            // TOTAL_FOLHA accordingly.
                            colChaveFato = nColDoc + " = '" + drDoc[nColDoc].ToString() + "'";
                            if (!vlrDesc.Equals(""))
                                colChaveFato += " and " + vlrDesc + " = '" + drDoc[vlrDesc].ToString() + "'";
                            DataRow[] rows = tblCDados.Select(colChaveFato);
                            double vlrPlan = 0;
                            double vlrFol = 0;
                            foreach (DataRow drComp in rows)
                                vlrFol += Funcoes.StrToCurrDef(drComp[convExcel.NomColValor.Value.ToString()].ToString(), 0);
                            if (cpfOuMatric)
                                colChaveFato = "CPF_SERVI = '" + drDoc[nColDoc].ToString().Trim() + "'";
                            else
                                colChaveFato = "CODIG_VINCU = '" + drDoc[nColDoc].ToString().Trim() + "'";
                            if (!vlrDesc.Equals(""))
                                colChaveFato += " and CODIG_EVENT = '" + drDoc[vlrDesc].ToString() + "'";
                            DataRow[] rowsF = dsItensF.Tables[0].Select(colChaveFato);
                            foreach (DataRow rowF in rowsF)
                                vlrPlan += Funcoes.StrToCurrDef(rowF["VALOR_EVENT"].ToString(), 0);
                            double valorRet = 0;
                            bool encontrou = false;
                            // valorRet accumulates the sheet value of each row and gives back the
                            // value of every row matched to an item. Example: sheet rows 100 and
                            // 50, payroll item 100: totals differ, the first row matches (100 -
                            // 100 = 0), the second is left with 50 and goes on to the checks.
                            foreach (DataRow regInd in rows)
                            {
                                valorRet += Funcoes.StrToCurrDef(regInd[convExcel.NomColValor.Value.ToString()].ToString(), 0);
                                // The payroll total for the document is written into the
                                // value-deducted column of every row.
                                if (!convExcel.NomColVlrDesc.Value.ToString().Equals(""))
                                    regInd[convExcel.NomColVlrDesc.Value.ToString()] = vlrPlan.ToString();
                                colChavesOrig = "|";
                                // Equal totals mark every row of the document with code "1"; the
                                // comparison is made on the default string form of the two
                                // doubles.
                                if (vlrPlan.ToString("").Equals(vlrFol.ToString("")))
                                    colRetOrig = "1";
                                else
                                {
                                    colRetOrig = "";
                                    // Otherwise, looks for a payroll item with exactly this row's
                                    // value; colChavesOrig is reset per row and collects event
                                    // codes already tried, so only the first item of each event
                                    // code is compared.
                                    foreach (DataRow item in rowsF)
                                    {
                                        if (colChavesOrig.IndexOf("|" + item["CODIG_EVENT"].ToString() + "|") < 0)
                                        {
                                            if (Funcoes.StrToCurrDef(item["VALOR_EVENT"].ToString(), 0) ==
                                                Funcoes.StrToCurrDef(regInd[convExcel.NomColValor.Value.ToString()].ToString(), 0))
                                            {
                                                valorRet -= Funcoes.StrToCurrDef(regInd[convExcel.NomColValor.Value.ToString()].ToString(), 0);
                                                colRetOrig = "1";
                                                encontrou = true;
                                                break;
                                            }
                                            colChavesOrig += item["CODIG_EVENT"].ToString() + "|";
                                        }
                                    }
                                }
                                // An unmatched row first takes its previous return, found in the
                                // caller's table by the contract column, when that return is not
                                // empty.
                                if (colRetOrig.Equals(""))
                                {
                                    if (tblDadosOrig != null)
                                        if (!convExcel.NomColContr.Value.ToString().Equals(""))
                                        {
                                            DataRow regOrig = utils.getLinhaTBL(tblDadosOrig, convExcel.NomColContr.Value.ToString(), 
                                            regInd[convExcel.NomColContr.Value.ToString()].ToString());
                                            if (regOrig != null)
                                                if (!regOrig[convExcel.NomColRetorn.Value.ToString()].ToString().Equals(""))
                                                    colRetOrig = regOrig[convExcel.NomColRetorn.Value.ToString()].ToString();
                                        }
                                    // An empty return becomes "2"; "8" also goes on to the checks
                                    // below. With a resume for this employee in the payroll: a
                                    // vacation found by Ferias gives "9" (only checked for the
                                    // company whose Empresa.Cnpj equals the literal), else a net
                                    // pay at least valorRet and above zero gives "6", otherwise
                                    // "2".
                                    if (colRetOrig.Equals("") || colRetOrig.Equals("8"))
                                    {
                                        if (colRetOrig.Equals(""))
                                            colRetOrig = "2";
                                        string compRF = "";
                                        string codVincDep = "";
                                        SQL = "select RF.CODIG_RESUM, F.MES_FOLHA, RF.CODIG_VINCU from ITENS_RESUMO IT join RESUMO_FOLHA RF " +
                                            "on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU " +
                                            "SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                            "where " + WhereDnv;
                                        DataSet dsAuxQry = ObjConexao.getDataSet(SQL, ref Conn);
                                        if (dsAuxQry.Tables[0].Rows.Count > 0)
                                        {
                                            // Inserts "/" after the first two characters of
                                            // MES_FOLHA; the result is the period passed to the
                                            // vacation and absence checks.
                                            compRF = dsAuxQry.Tables[0].Rows[0]["MES_FOLHA"].ToString().Insert(2, "/");
                                            codVincDep = dsAuxQry.Tables[0].Rows[0]["CODIG_VINCU"].ToString();
                                            bool emFerias = false;
                                            if (Empresa.Cnpj.Equals("22980999000115"))
                                            {
                                                double vlrLiqOk = 0;
                                                int qtdDiasFaltOk = 0;
                                                Ferias fer = new Ferias();
                                                fer.CodVincu.Value = codVincDep;
                                                emFerias = fer.tevFerAdd(compRF, null, ref vlrLiqOk, ref qtdDiasFaltOk);
                                                fer = null;
                                            }
                                            if (!emFerias)
                                            {
                                                if (!colRetOrig.Equals("8"))
                                                {
                                                    double liq = getLiquido(Funcoes.StrToInt(dsAuxQry.Tables[0].Rows[0]["CODIG_RESUM"].ToString()));
                                                    if (liq >= valorRet && liq > 0)
                                                        colRetOrig = "6";
                                                    else
                                                        colRetOrig = "2";
                                                }
                                            }
                                            else
                                                colRetOrig = "9";
                                        }
                                        else
                                        {
                                            // No resume: an employee with a dismissal date gets
                                            // "4", one without gets "5", and an unknown key gets
                                            // "7".
                                            SQL = "select SV.SITUA_SERVI, SV.DTDEM_SERVI from SERVI_VINCU SV " +
                                                 "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where " + (cpfOuMatric ? "S.CPF_SERVI" : "SV.CODIG_VINCU") +
                                                 " = '" + escSql(regInd[nColDoc].ToString()) + "'";
                                            dsAuxQry.Dispose();
                                            dsAuxQry = ObjConexao.getDataSet(SQL, ref Conn);
                                            if (dsAuxQry.Tables[0].Rows.Count > 0)
                                            { 
                                                if (!dsAuxQry.Tables[0].Rows[0]["DTDEM_SERVI"].ToString().Equals(""))
                                                    colRetOrig = "4";
                                                else
                                                    colRetOrig = "5";
                                            }                                            
                                            else
                                                colRetOrig = "7";
                                        }
                                        // Codes "2" and "8" become "3" when the employee's
                                        // situation in that period is none of the listed ones;
                                        // compRF stays empty when there was no resume, so this is
                                        // skipped then.
                                        if ((colRetOrig.Equals("2") || colRetOrig.Equals("8")) && !compRF.Equals(""))
                                        {
                                            Afastamento afast = new Afastamento();
                                            afast.CodVincul.Value = codVincDep;
                                            SitFuncional sitServ = afast.getSitVinc(compRF, null, 0);
                                            if (sitServ.NoMes != SitFunc.stAtivo &&
                                               sitServ.NoMes != SitFunc.stLicRemun &&
                                               sitServ.NoMes != SitFunc.stAtestMed &&
                                               sitServ.NoMes != SitFunc.stLicPrem &&
                                               sitServ.NoMes != SitFunc.stBenInss)
                                                colRetOrig = "3";
                                            afast = null;
                                            sitServ = null;
                                        }
                                    }
                                }
                                // With an OleDb connection the code is saved into the workbook
                                // itself; otherwise the row in memory is changed.
                                if (objCon != null)
                                    salvRetorn(convExcel, nomePlan, regInd, colRetOrig, CmdOleDB, vlrPlan);
                                else
                                {
                                    // A code without digits (a text carried over from the previous
                                    // return) is stored as is; numeric codes are turned into text
                                    // by getRetByNr.
                                    if (Funcao.soNumero(colRetOrig).Equals(""))
                                        regInd[convExcel.NomColRetorn.Value.ToString()] = colRetOrig;
                                    else
                                    {
                                        // Configurations whose Nome contains "BRAD" also set
                                        // CONSIGNA to "Não" on every return except "1", when that
                                        // column exists.
                                        if (!colRetOrig.Equals("1"))
                                            if (convExcel.Nome.Value.ToString().Contains("BRAD"))
                                                if (Funcoes.columExist(regInd, "CONSIGNA"))
                                                    regInd["CONSIGNA"] = "Não";
                                        regInd[convExcel.NomColRetorn.Value.ToString()] = convExcel.getRetByNr(Funcoes.StrToInt(colRetOrig));
                                    }
                                }
                            }
                            // Documents are only marked done when grouping by document alone; with
                            // per-event grouping, the same document comes back for each of its
                            // events.
                            if (vlrDesc.Equals(""))
                                colJaFeitos += drDoc[nColDoc].ToString() + "|";
                            // Reported only when the payroll has a total, no row matched an item,
                            // and the totals differ when formatted with "n" (two decimals).
                            // Example: sheet 150.00 and payroll 100.00 give DIFERENCA 50.00, and
                            // every row of the document is then overwritten with code -1.
                            if (vlrPlan > 0 && !encontrou)
                                if (!vlrPlan.ToString("n").Equals(vlrFol.ToString("n")))
                                {
                                    DataRow dtLin = dtDiferenca.NewRow();
                                    dtLin["DOCUMENTO"] = Funcao.FmtCNPJ_CPF(drDoc[nColDoc].ToString());
                                    dtLin["TOTAL_PLANILHA"] = vlrFol.ToString("n");
                                    dtLin["TOTAL_FOLHA"] = vlrPlan.ToString("n");
                                    dtLin["DIFERENCA"] = (vlrFol - vlrPlan).ToString("n");
                                    dtDiferenca.Rows.Add(dtLin);
                                    colRetOrig = "-1";
                                    foreach (DataRow regInd in rows)
                                        if (objCon != null)
                                            salvRetorn(convExcel, nomePlan, regInd, colRetOrig, CmdOleDB, vlrPlan);
                                        else
                                            regInd[convExcel.NomColRetorn.Value.ToString()] = convExcel.getRetByNr(Funcoes.StrToInt(colRetOrig));
                                }
                            rows = null;
                        }   
            }
            dsItensF.Dispose();
            if (objCon != null)
            {
                CmdOleDB.Dispose();
                CmdOleDB = null;
            }
            utils.finalParada();
            // The OleDb path already changed the workbook, so only its connection is closed.
            // Otherwise, unless cancelled or working on the caller's table, the result is written:
            // a CSV to "<name>Retorno.csv" (or over the same file for "999" keys), a workbook to
            // "<name>_Retorno<ext>".
            if (objCon != null)
            {
                objCon.Dispose();
                objCon = null;
            }
            else
                if (!cancelar && !iUsandTbltPassada)
                {
                    if (CSV)
                    {
                        string nomeCsv = arqXLS;
                        // The whole path is lowercased before ".csv" is replaced, so the new file
                        // name is in lower case.
                        if (!convExcel.Chave.Value.ToString().StartsWith("999"))
                            nomeCsv = arqXLS.ToLower().Replace(".csv", "Retorno.csv");
                        Funcoes.setCsvTbl(tblCDados, nomeCsv, DelimColun[0], !regACSV.StartsWith("ABCDE"));
                    }
                    else
                    {
                        string NovoNomeXLS = arqXLS;
                        string ext = NovoNomeXLS.Substring(NovoNomeXLS.LastIndexOf("."));
                        NovoNomeXLS = NovoNomeXLS.Replace(ext, "_Retorno" + ext);
                        ModelPers.getExcelTbl(tblCDados, NovoNomeXLS, true, "", false, null);
                        // arqXLS now points at the new file, so that is the one opened at the end.
                        arqXLS = NovoNomeXLS;
                    }
                }
            tblCDados.Dispose();
            tblCDados = null;
            if (dtDiferenca.Rows.Count > 0)
                frmCargo.exbRelFunc(dtDiferenca, "Documentos com Diferença entre planilha e valor da folha");
            dtDiferenca.Dispose();
            dtDiferenca = null;
            // Only workbooks are opened, and only when the run was not cancelled and did not use
            // the caller's table.
            if (!cancelar)
                if (!CSV && !iUsandTbltPassada)
                    utils.abreArquiv(arqXLS);
        }

        /// <summary>
        /// Loads every item of one resume with its event's EVVIN_TIPEV and lets
        /// ResumoFolha.getLiquido compute the net value; for the company whose CnpjPrinc equals the
        /// literal, events "24" and "66" are passed as an extra argument.
        /// </summary>
        private static double getLiquido(int codResum)
        {
            double retorno = 0;
            string SQL = "select IT.*, TP.EVVIN_TIPEV from ITENS_RESUMO IT " +
                 "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where IT.CODIG_RESUM = '" + codResum + "'";
            DataSet dsResum = ObjConexao.getDataSet(SQL, ref Conn);
            if (Empresa.CnpjPrinc.Equals("22980999000115"))
                retorno = ResumoFolha.getLiquido(dsResum.Tables[0], false, new string[] { "24", "66" });
            else
                retorno = ResumoFolha.getLiquido(dsResum.Tables[0], false, null);
            dsResum.Dispose();
            dsResum = null;
            return retorno;
        }

        /// <summary>
        /// Writes one row's return, and optionally the deducted value, into the workbook through
        /// the open OleDb command. A fresh copy of the configuration is loaded by key because
        /// ajusColunas changed the names held by convExcel, while the UPDATE needs the names as
        /// stored, with "#" replaced by ".".
        /// </summary>
        private static void salvRetorn(ConvenExcel convExcel, string nomePlan, DataRow regInd, string tpRetorn, OleDbCommand CmdOleDB, double vlrDescont)
        {
            ConvenExcel convExcel2 = new ConvenExcel();
            convExcel2.Chave.Value = convExcel.Chave.Value.ToString();
            convExcel2.setVlrObjChave();
            string whereSav = "";
            // The row is located by DOCUMENTO plus the event column when the row has one,
            // otherwise by the contract column when it holds a value; with neither, nothing is
            // written.
            if (Funcoes.columExist(regInd, convExcel.ChavsEvtos.Value.ToString()))
                whereSav = "where ([" + convExcel2.NomColChave.Value.ToString().Replace("#",".") + "] = '" + escSql(regInd["DOCUMENTO"].ToString()) + "') AND " +
                "([" + convExcel2.ChavsEvtos.Value.ToString().Replace("#", ".") + "] = '" + escSql(regInd[convExcel.ChavsEvtos.Value.ToString()].ToString()) + "')";
            else if (!convExcel.NomColContr.Value.ToString().Equals("") && !regInd[convExcel.NomColContr.Value.ToString()].ToString().Trim().Equals(""))
                whereSav = "where [" + convExcel2.NomColContr.Value.ToString().Replace("#", ".") + "] = '" + escSql(regInd[convExcel.NomColContr.Value.ToString()].ToString()) + "'";
            if (!whereSav.Equals(""))
            {
                string Comando = "";
                // The UPDATE is skipped when the row already carries the same return text.
                if (!regInd[convExcel.NomColRetorn.Value.ToString()].ToString().Equals(convExcel.getRetByNr(Funcoes.StrToInt(tpRetorn))))
                {
                    // OleDb uses positional "?" parameters, so the name "@p0" only labels the
                    // single value.
                    Comando = "update [" + nomePlan + "] set [" + convExcel2.NomColRetorn.Value.ToString() + 
                        "] = ? " + whereSav;
                    // A failed UPDATE is reported and swallowed, so the caller's loop goes on with
                    // the next row.
                    try
                    {
                        if (!(CmdOleDB.Connection.State == System.Data.ConnectionState.Open))
                            CmdOleDB.Connection.Open();
                        CmdOleDB.CommandText = Comando;
                        CmdOleDB.Parameters.Clear();
                        CmdOleDB.Parameters.AddWithValue("@p0", convExcel.getRetByNr(Funcoes.StrToInt(tpRetorn)));
                        CmdOleDB.ExecuteNonQuery();
                    }
                    catch (Exception exc)
                    {
                        Funcao.msgErroSimpl("Erro ao tentar salvar o retorno do contrato: " + regInd[convExcel.NomColContr.Value.ToString()].ToString() + "!!! " + exc.ToString());
                    }
                }
                // The deducted value is written formatted with "n", or as "0" when it is zero, and
                // only when that column exists on the row.
                if (!convExcel.NomColVlrDesc.Value.ToString().Equals(""))
                    if (Funcoes.columExist(regInd, convExcel.NomColVlrDesc.Value.ToString()))
                    {
                        string vlrDesc = vlrDescont.ToString("n");
                        if (vlrDescont == 0)
                            vlrDesc = "0";
                        Comando = "update [" + nomePlan + "] set [" + convExcel2.NomColVlrDesc.Value.ToString() +
                        "] = ? " + whereSav;
                        try
                        {
                            // The connection is closed and reopened before this second UPDATE.
                            if (CmdOleDB.Connection.State == System.Data.ConnectionState.Open)
                                CmdOleDB.Connection.Close();
                            if (!(CmdOleDB.Connection.State == System.Data.ConnectionState.Open))
                                CmdOleDB.Connection.Open();
                            CmdOleDB.CommandText = Comando;
                            CmdOleDB.Parameters.Clear();
                            CmdOleDB.Parameters.AddWithValue("@p0", vlrDesc);
                            CmdOleDB.ExecuteNonQuery();
                        }
                        catch (Exception exc)
                        {
                            Funcao.msgErroSimpl("Erro ao tentar salvar o retorno do contrato: " + regInd[convExcel.NomColContr.Value.ToString()].ToString() + "!!! " + exc.ToString());
                        }
                    }
            }
            convExcel2 = null;
        }
        #endregion
        #region Events

        /// <summary>
        /// Needs a key column and an event column. It rejects sheets that mix event types, builds
        /// one item row per sheet row with its resume, value and quantity, drops rows that fail the
        /// margin, net-pay or zero checks, sends the rest to lancEvto, and then optionally produces
        /// a return.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (CbMatric.SelectedIndex == 0)
                MessageBox.Show("A Matrícula/CPF não foi associada!!!");
            else if (CbEvento.SelectedIndex == 0)
                MessageBox.Show("O Campo evento não foi associado!!!");
            else
            {
                double percMargConsig = 0;
                // Only the three company ids in the literal list use a margin percentage: one
                // reads PERCE_MARGCS, the others are prompted with LCTO_MARGEM (falling back to
                // PERCE_MARGCS, then "0") and the answer is saved. A percentage of 0 turns the
                // margin check below off.
                if ("|05105283000150|22980999000115|04314316000109|".Contains("|" + Empresa.CnpjPrinc + "|"))
                    if (Empresa.CnpjPrinc.Equals("22980999000115"))
                        percMargConsig = Funcoes.StrToCurr(utils.getCfgExtra("PERCE_MARGCS", -1, "0"));
                    else
                    {
                        percMargConsig = Funcoes.StrToCurr(utils.inputQuery("Informe o percentual limite para lançamento do Convênio",
                                utils.getCfgExtra("LCTO_MARGEM", -1, utils.getCfgExtra("PERCE_MARGCS", -1, "0")), false));
                        utils.setCfgExtra("LCTO_MARGEM", -1, percMargConsig.ToString());
                    }
                utils.inicParada("AGUARDE, validando os lançamentos...");
                btnOk.Enabled = false;
                // Event types and the MARGE_EVENT flag are loaded once and looked up in memory for
                // every row.
                DataSet dsTpEvt = ObjConexao.getDataSet("select CODIG_TIPEV, TIPO_TIPEV, MARGE_EVENT from TIPO_EVENTO", ref Conn);
                DataRow linha, linAux;
                DataTable PlanTEvt = new DataTable();
                PlanTEvt.Columns.Add("EVENTO");
                PlanTEvt.Columns.Add("TIPO");
                string tpEvtOrig = "";
                bool tem2TpEvt = false;
                // First pass: collects each distinct event code with its TIPO_TIPEV. An unknown
                // code is stored with an empty type and counts as a mix, as does a second type
                // that differs from the first.
                foreach (DataRow dr in FTblCDados.Rows)
                {
                    utils.cancParada(FTblCDados.Rows.Count, false);
                    linha = utils.getLinhaTBL(PlanTEvt, "EVENTO", dr[CbEvento.Text].ToString());
                    if (linha == null)
                    {
                        linAux = utils.getLinhaTBL(dsTpEvt.Tables[0], "CODIG_TIPEV", dr[CbEvento.Text].ToString());
                        if (linAux == null)
                        {
                            PlanTEvt.Rows.Add(dr[CbEvento.Text].ToString(), "");
                            tem2TpEvt = true;
                        }
                        else
                        {
                            if (tpEvtOrig.Equals(""))
                                tpEvtOrig = linAux["TIPO_TIPEV"].ToString();
                            else if (!tpEvtOrig.Equals(linAux["TIPO_TIPEV"].ToString()))
                                tem2TpEvt = true;
                            PlanTEvt.Rows.Add(dr[CbEvento.Text].ToString(), linAux["TIPO_TIPEV"].ToString());
                        }
                    }
                }
                PlanTEvt.Dispose();
                utils.finalParada();
                if (tem2TpEvt)
                {
                    Funcao.msgErroSimpl("Foram encontrados tipos de eventos diferentes na planilha. Clique em ok para ver a relação");
                    // Sorting by TIPO descending puts codes with an empty (unknown) type last in
                    // the listing.
                    PlanTEvt.DefaultView.Sort = "TIPO desc";
                    frmCargo.exbRelFunc(PlanTEvt.DefaultView.ToTable(), "Eventos da planilha");
                    btnOk.Enabled = true;
                }
                else
                {
                    utils.inicParada("AGUARDE, validando os lançamentos...");
                    bool ehRecarga = false;
                    bool querRemoverServ = false;
                    // PlanTEvt is reused as the item table sent to lancEvto: TIPO_EVENT only when
                    // the sheet has it, REFER_EVENT only when the configuration names a first
                    // reference column.
                    PlanTEvt = new DataTable();
                    PlanTEvt.Columns.Add("CODIG_RESUM");
                    PlanTEvt.Columns.Add("CODIG_VINCU");
                    PlanTEvt.Columns.Add("CODIG_EVENT");
                    if (Funcoes.columExist(FTblCDados, "TIPO_EVENT")) PlanTEvt.Columns.Add("TIPO_EVENT");
                    PlanTEvt.Columns.Add("QUANT_EVENT");
                    PlanTEvt.Columns.Add("VALOR_EVENT");
                    if (FConvExcel != null) if(!FConvExcel.NomColRef1.Value.ToString().Equals("")) PlanTEvt.Columns.Add("REFER_EVENT");
                    string sqlAux2,  sqlAux4, colunChave, colunCPF, colunLocal2, comportLanc, blocoIgnorar, tpEvtOrigem;
                    int codResumAux;
                    double vlrPlan, vlrRetorn;
                    DataSet dsDados, dsItens, dsTpAfast;
                    ResumoFolha resumAux;
                    frmMargem frmAux;
                    blocoIgnorar = "";
                    colunCPF = "";
                    comportLanc = "";
                    // Holds the value column's name; the return generation at the end reads each
                    // row's value through it.
                    tpEvtOrigem = cbValor.Text;
                    // Running total per resume of the values accepted so far in this run, so
                    // several rows for the same employee are checked against the margin together.
                    DataTable dtTotCalcD = new DataTable();
                    dtTotCalcD.Columns.Add("CODIG_RESUM");
                    dtTotCalcD.Columns.Add("TOTAL");
                    //carregando os resumos:
                    sqlAux4 = "select RF.CODIG_RESUM, RF.CODIG_VINCU, RF.PENDE_SERVI, S.CPF_SERVI from RESUMO_FOLHA RF " +
                        "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                        "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                        "where RF.CODIG_FOLHA = '" + FChavFol + "'";
                    // The preloaded query lists every resume of this payroll with its vínculo,
                    // pending flag and CPF; for the company id in this literal, resumes whose
                    // position has CODIG_RPMCG '888' are left out.
                    if (Empresa.CnpjPrinc.Equals("05105283000150"))
                        sqlAux4 += " and FC.CODIG_RPMCG <> '888'";
                    // Loads the distinct events linked to absence types.
                    dsDados = ObjConexao.getDataSet(sqlAux4, ref Conn);
                    //carregando os eventos de afastamento:
                    dsTpAfast = ObjConexao.getDataSet("select TPAF.CODIG_TIPEV from TIPOAFASTAM TPAF " +
                        "where TPAF.CODIG_TIPEV is not null group by TPAF.CODIG_TIPEV", ref Conn);
                    //Retirando os resumos que ja possuem rubricas de afastamento, para melhorar o desempenho da consulta
                    sqlAux4 = "select RF.CODIG_RESUM from RESUMO_FOLHA RF join ITENS_RESUMO IT " +
                        "on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where RF.CODIG_FOLHA = '" + FChavFol + "'";
                    // Restricts the list to resumes that hold any of those events; when there are
                    // none, the filter is left out and every resume with any item is listed. A hit
                    // later makes getTblMargem and forcAtEvtFixSemAf treat the resume as having an
                    // absence.
                    if (dsTpAfast.Tables[0].Rows.Count > 0)
                    {
                        sqlAux4 += " and (";
                        foreach (DataRow drAfast in dsTpAfast.Tables[0].Rows)
                            sqlAux4 += "IT.CODIG_EVENT = '" + drAfast["CODIG_TIPEV"].ToString() + "' or ";
                        sqlAux4 = sqlAux4.Remove(sqlAux4.Length - 4) + ")";
                    }
                    sqlAux4 += " group by RF.CODIG_RESUM";
                    dsTpAfast.Dispose();
                    dsItens = ObjConexao.getDataSet(sqlAux4, ref Conn);
                    foreach (DataRow dr in FTblCDados.Rows)
                    {
                        utils.cancParada(FTblCDados.Rows.Count, false);
                        querRemoverServ = false;
                        codResumAux = 0;
                        vlrPlan = 0;
                        vlrRetorn = 0;
                        linha = PlanTEvt.NewRow();
                        // With the matrícula key, the cell is used directly as CODIG_VINCU and its
                        // column name is kept in blocoIgnorar for the return generation; colunCPF
                        // empty marks this mode.
                        if (rbCpoChav_Matric.Checked)
                        {
                            blocoIgnorar = CbMatric.Text;
                            colunCPF = "";
                            linha["CODIG_VINCU"] = dr[CbMatric.Text].ToString().Trim();
                            colunChave = "RF.CODIG_VINCU";
                        }
                        else
                        {
                            colunChave = "S.CPF_SERVI";
                            blocoIgnorar = "";
                            colunCPF = CbMatric.Text;
                            // The normalised CPF is written back into the working table, so the
                            // return generation reads the same 11-character value.
                            dr[CbMatric.Text] = getCPFAjust(dr[CbMatric.Text].ToString());
                            linAux = utils.getLinhaTBL(dsDados.Tables[0], "CPF_SERVI", dr[CbMatric.Text].ToString());
                            if (linAux != null)
                                linha["CODIG_VINCU"] = linAux["CODIG_VINCU"].ToString();
                            else
                            {
                                // CPFs not found among this payroll's resumes are looked up as
                                // employees; an unknown CPF gets the marker "CPF_NAOENCONTRADO",
                                // which matches no resume.
                                object Codig_Servi = Funcao.soNumero(dr[CbMatric.Text].ToString());
                                Servidor aux = new Servidor();
                                aux = aux.getServidor(Codig_Servi);
                                if (!Funcao.chavNula(aux))
                                    linha["CODIG_VINCU"] = aux.Matricula.Value.ToString();
                                else
                                    linha["CODIG_VINCU"] = "CPF_NAOENCONTRADO";
                                aux = null;
                                Codig_Servi = null;
                            }
                        }
                        // A resume found in the preloaded list is used unless its PENDE_SERVI is
                        // "2" and the owner form's ChBxLcNosPend is unchecked; codResumAux then
                        // stays 0 and the row is skipped.
                        linAux = utils.getLinhaTBL(dsDados.Tables[0], "CODIG_VINCU", linha["CODIG_VINCU"].ToString());
                        if (linAux != null)
                        {
                            if (linAux["PENDE_SERVI"].ToString().Equals("2") && !FfrmLctoMassa.ChBxLcNosPend.Checked)
                                codResumAux = 0;
                            else
                                codResumAux = Funcoes.StrToInt(linAux["CODIG_RESUM"].ToString());
                            linAux = null;
                        }
                        else
                        {
                            resumAux = new ResumoFolha();
                            resumAux = resumAux.getResumo(FChavFol, linha["CODIG_VINCU"].ToString());
                            // Creation is only tried when getResumo finds nothing and the payroll,
                            // loaded by key, has FolVazia "1" or Tipo "2" with Status "1", and the
                            // vínculo loads. A Tipo "5" payroll is processed for this one vínculo
                            // and the resume reread; otherwise getNewResFol creates a resume and
                            // returns its key.
                            if (Funcao.chavNula(resumAux))
                            {
                                Folha folhaAux = new Folha();
                                folhaAux.Chave.Value = FChavFol.ToString();
                                folhaAux.setVlrObjChave();
                                if ((folhaAux.FolVazia.Value.ToString().Equals("1") || folhaAux.Tipo.Value.ToString().Equals("2")) 
                                    && folhaAux.Status.Value.ToString().Equals("1"))
                                {
                                    ServiVincul servVinFol = new ServiVincul();
                                    servVinFol.CodVincul.Value = linha["CODIG_VINCU"].ToString();
                                    if (servVinFol.setVlrObjChave())
                                    {
                                        if (folhaAux.Tipo.Value.Equals("5"))
                                        {
                                            folhaAux.Processar(servVinFol, null, null, null, null, true);
                                            resumAux = resumAux.getResumo(Funcoes.StrToInt(folhaAux.Chave.Value.ToString()),
                                                servVinFol.CodVincul.Value.ToString());
                                            if (!Funcao.chavNula(resumAux))
                                                codResumAux = Funcoes.StrToInt(resumAux.Chave.Value.ToString());
                                        }
                                        else
                                        {
                                            resumAux = new ResumoFolha();
                                            codResumAux = resumAux.getNewResFol(folhaAux.Chave.Value.ToString(),
                                                0, servVinFol, false, 0, 0, 0);
                                        }
                                    }
                                    servVinFol = null;
                                }
                                folhaAux = null;
                            }
                        }
                        // Rows that end without a resume key add nothing to PlanTEvt.
                        if (codResumAux > 0)
                        {
                            // ehRecarga is not reset inside the loop, so from the first matching
                            // row onward every later row is added even if marked for removal.
                            if (dr[CbEvento.Text].ToString().Equals(recarEvt.ToString()) && Empresa.CnpjPrinc.Equals("22980999000115"))
                                ehRecarga = true;
                            linha["CODIG_RESUM"] = codResumAux.ToString();
                            linha["CODIG_EVENT"] = dr[CbEvento.Text].ToString();
                            // Reference and value are each parsed with a default of 0; when
                            // neither column is mapped the quantity becomes "1".
                            if (cbRefer.SelectedIndex != 0)
                                linha["QUANT_EVENT"] = Funcoes.StrToCurrDef(dr[cbRefer.Text].ToString(), 0);
                            else
                                linha["QUANT_EVENT"] = "0";
                            if (cbValor.SelectedIndex != 0)
                                linha["VALOR_EVENT"] = Funcoes.StrToCurrDef(dr[cbValor.Text].ToString(), 0);
                            else
                                linha["VALOR_EVENT"] = "0";
                            if (cbRefer.SelectedIndex == 0 && cbValor.SelectedIndex == 0)
                                linha["QUANT_EVENT"] = "1";
                            // Clears the return cell so the row's return is decided anew, except
                            // when SepArqRetor is "1".
                            if (FConvExcel != null)
                                if (!FConvExcel.NomColRetorn.Value.ToString().Equals(""))
                                    if (!FConvExcel.SepArqRetor.Value.ToString().Equals("1"))
                                        dr[FConvExcel.NomColRetorn.Value.ToString()] = "";
                            // Finds the event's TIPO_EVENTO row filtered also on MARGE_EVENT "1";
                            // only such events go through the margin check.
                            linAux = utils.getLinhaTBL(dsTpEvt.Tables[0], "CODIG_TIPEV", "MARGE_EVENT", linha["CODIG_EVENT"].ToString(), "1");
                            if (percMargConsig > 0 && linAux != null)
                            {
                                // The payroll's Compet is loaded once and reused for every
                                // frmMargem built in this loop.
                                if (comportLanc.Equals(""))
                                {
                                    Folha FolhaAux = new Folha();
                                    FolhaAux.Chave.Value = FChavFol.ToString();
                                    FolhaAux.setVlrObjChave();
                                    comportLanc = FolhaAux.Compet.Value.ToString();
                                    FolhaAux = null;
                                }
                                frmAux = new frmMargem("2", "RF.CODIG_RESUM = '" + codResumAux + "'", comportLanc);
                                linAux = utils.getLinhaTBL(dsItens.Tables[0], "CODIG_RESUM", codResumAux.ToString());
                                if (linAux != null && Empresa.CnpjPrinc.Equals("22980999000115"))
                                {
                                    ServiVincul servVinAux = new ServiVincul();
                                    servVinAux.CodVincul.Value = linha["CODIG_VINCU"].ToString();
                                    frmMargem.forcAtEvtFixSemAf(servVinAux, comportLanc);
                                    servVinAux = null;
                                }
                                // Returns the margin (VALOR_MARGEM) and the amount already used
                                // (VALOR_UTILIZ) for this resume.
                                DataTable dtAux = frmAux.getTblMargem(false, percMargConsig, false, null, linAux != null);
                                if (dtAux.Rows.Count > 0)
                                {
                                    vlrPlan = Funcoes.StrToCurr(dtAux.Rows[0]["VALOR_MARGEM"].ToString());
                                    vlrRetorn = Funcoes.StrToCurr(dtAux.Rows[0]["VALOR_UTILIZ"].ToString());
                                    // The first row of a resume starts its running total with its
                                    // own value; later rows add the total so far to the used
                                    // amount. Example: margin 300, used 100: a first row of 150
                                    // passes (250); a second row of 80 gives 100 + 150 + 80 = 330,
                                    // above 300, so it is taken back out of the total, dropped and
                                    // marked "8".
                                    linAux = utils.getLinhaTBL(dtTotCalcD, "CODIG_RESUM", codResumAux.ToString());
                                    if (linAux == null)
                                    {
                                        linAux = dtTotCalcD.NewRow();
                                        linAux["CODIG_RESUM"] = codResumAux.ToString();
                                        linAux["TOTAL"] = linha["VALOR_EVENT"].ToString();
                                        dtTotCalcD.Rows.Add(linAux);
                                    }
                                    else
                                    {
                                        vlrRetorn += Funcoes.StrToCurr(linAux["TOTAL"].ToString());
                                        linAux["TOTAL"] = (Funcoes.StrToCurr(linAux["TOTAL"].ToString()) + 
                                            Funcoes.StrToCurr(linha["VALOR_EVENT"].ToString())).ToString();
                                    }
                                    if (vlrRetorn + Funcoes.StrToCurr(linha["VALOR_EVENT"].ToString()) > vlrPlan)
                                    {
                                        if (linAux != null)
                                            linAux["TOTAL"] = (Funcoes.StrToCurr(linAux["TOTAL"].ToString()) - 
                                                Funcoes.StrToCurr(linha["VALOR_EVENT"].ToString())).ToString();
                                        querRemoverServ = true;
                                        if (FConvExcel != null)
                                            if (!FConvExcel.NomColRetorn.Value.ToString().Equals(""))
                                                dr[FConvExcel.NomColRetorn.Value.ToString()] = "8";
                                    }
                                }
                                dtAux.Dispose();
                                frmAux.Dispose();
                            }
                            // A debit ("D"), taken from the row's TIPO_EVENT when the sheet has it
                            // or else from TIPO_TIPEV, is dropped when the resume's current net
                            // pay, computed without the items of this run, is below the value.
                            if (!querRemoverServ)
                            {
                                if (Funcoes.columExist(dr, "TIPO_EVENT"))
                                {
                                    linha["TIPO_EVENT"] = dr["TIPO_EVENT"].ToString();
                                    if (dr["TIPO_EVENT"].ToString().Equals("D"))
                                        querRemoverServ = getLiquido(codResumAux) < Funcoes.StrToCurrDef(linha["VALOR_EVENT"].ToString(), 0);
                                }
                                else
                                {
                                    linAux = utils.getLinhaTBL(dsTpEvt.Tables[0], "CODIG_TIPEV", linha["CODIG_EVENT"].ToString());
                                    if (linAux["TIPO_TIPEV"].ToString().Equals("D"))
                                        querRemoverServ = getLiquido(codResumAux) < Funcoes.StrToCurrDef(linha["VALOR_EVENT"].ToString(), 0);
                                }
                            }
                            // REFER_EVENT joins the two configured reference columns as
                            // "ref1/ref2", or just ref1.
                            if (FConvExcel != null)
                                if (!FConvExcel.NomColRef1.Value.ToString().Equals(""))
                                    if (Funcoes.columExist(linha, "REFER_EVENT"))
                                    {
                                        linha["REFER_EVENT"] = dr[FConvExcel.NomColRef1.Value.ToString()].ToString();
                                        if (!FConvExcel.NomColRef2.Value.ToString().Equals(""))
                                            linha["REFER_EVENT"] += "/" + dr[FConvExcel.NomColRef2.Value.ToString()].ToString();
                                    }
                            // Rows whose quantity plus value is zero or less are dropped.
                            if (!querRemoverServ) querRemoverServ = 
                                    Funcoes.StrToCurrDef(linha["QUANT_EVENT"].ToString(), 0) + Funcoes.StrToCurrDef(linha["VALOR_EVENT"].ToString(), 0) <= 0;
                            // The non-short-circuit | evaluates both sides, with the same result
                            // as ||.
                            if (!querRemoverServ | ehRecarga) PlanTEvt.Rows.Add(linha);
                        }
                        resumAux = null;
                    }
                    dsDados.Dispose();
                    dsItens.Dispose();
                    dsTpEvt.Dispose();
                    dsTpEvt = null;
                    dtTotCalcD.Dispose();
                    utils.finalParada();
                    utils.inicParada("AGUARDE, processando...");
                    // Every kept row is sent to the owner form in one call; the return generation
                    // below runs after it.
                    FfrmLctoMassa.lancEvto("", PlanTEvt);
                    utils.finalParada();
                    PlanTEvt.Dispose();
                    PlanTEvt = null;
                    if (FConvExcel != null)
                    {
                        if (!FConvExcel.NomColRetorn.Value.ToString().Equals("") || !FConvExcel.ColunRetorn.Value.ToString().Equals(""))
                        {
                            // With a margin percentage the return is produced right away with the
                            // working table, so the "8" marks set above are carried into the
                            // return; otherwise the user is asked, and the file is read again
                            // instead.
                            if (percMargConsig > 0)// Se chegou aqui é pq só faltava gerar o retorno...
                                gerRetConvExcelConf(FChavFol, FConvExcel, FPathXLS, FArrayEvtos, FTblCDados);
                            else if (MessageBox.Show("Deseja gerar o retorno agora?", "SYRELIN Soluções", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                                gerRetConvExcelConf(FChavFol, FConvExcel, FPathXLS, FArrayEvtos, null);
                        }
                    }
                    else if (FEhExcel && cbValor.SelectedIndex != 0) //gerando a planilha de retorno, para lançamentos já feitos.
                    {
                        // Without a configuration, a mapped value column on a file produces a
                        // RETORNO text per row by comparing the sheet with the launched items; the
                        // key comes from the matrícula column or from the CPF's digits.
                        utils.inicParada("Aguarde, gerando o retorno");
                        bool temCanc = false;
                        if (colunCPF.Equals(""))
                            colunChave = "SV.CODIG_VINCU";
                        else
                            colunChave = "S.CPF_SERVI";
                        if (!Funcoes.columExist(FTblCDados, "RETORNO"))
                            FTblCDados.Columns.Add("RETORNO");
                        double vlrBscSaldo;
                        foreach (DataRow dr in FTblCDados.Rows)
                        {
                            sqlAux2 = "";
                            if (utils.cancParada(FTblCDados.Rows.Count, true))
                            {
                                temCanc = true;
                                break;
                            }
                            if (colunCPF.Equals(""))
                                colunLocal2 = escSql(dr[blocoIgnorar].ToString());
                            else
                                colunLocal2 = Funcao.soNumero(dr[colunCPF].ToString());
                            // A value of zero or less is reported without querying.
                            if (Funcoes.StrToCurrDef(dr[tpEvtOrigem].ToString(), 0) <= 0)
                                sqlAux2 = "VALOR ZERADO";
                            else
                            {
                                // Only the first matching item of this event for this employee is
                                // compared with the sheet value.
                                sqlAux4 = "select IT.VALOR_EVENT, IT.TIPO_EVENT from ITENS_RESUMO IT " +
                                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                                    "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                    "where RF.CODIG_FOLHA = '" + FChavFol + "' and IT.CODIG_EVENT = '" + escSql(dr[CbEvento.Text].ToString()) + "' and " +
                                    colunChave + " = '" + colunLocal2 + "'";
                                dsItens = ObjConexao.getDataSet(sqlAux4, ref Conn);
                                if (dsItens.Tables[0].Rows.Count > 0)
                                {
                                    if (Funcoes.StrToCurrDef(dsItens.Tables[0].Rows[0]["VALOR_EVENT"].ToString(), 0)
                                        == Funcoes.StrToCurrDef(dr[tpEvtOrigem].ToString(), 0))
                                    {
                                        // On a match the cell is rewritten as the parsed number;
                                        // TIPO_EVENT "V" reads as adjusted, any other type as
                                        // included.
                                        dr[tpEvtOrigem] = Funcoes.StrToCurrDef(dr[tpEvtOrigem].ToString(), 0);
                                        if (dsItens.Tables[0].Rows[0]["TIPO_EVENT"].ToString().Equals("V"))
                                            sqlAux2 = "AJUSTADO COM SUCESSO!!!";
                                        else
                                            sqlAux2 = "INCLUIDO COM SUCESSO!!!";
                                    }
                                    else
                                        sqlAux2 = "TEM DIFERENCA. PLANILHA: " + Funcoes.StrToCurrDef(dr[tpEvtOrigem].ToString(), 0).ToString("n") +
                                            " VLR LANCADO: " + Funcoes.StrToCurrDef(dsItens.Tables[0].Rows[0]["VALOR_EVENT"].ToString(), 0).ToString("n");
                                }
                                else
                                {
                                    //resgatando codigo do resumo se existir por que senao esse evento não existe na folha
                                    sqlAux4 = "select RF.CODIG_RESUM from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                                        "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                        "where RF.CODIG_FOLHA = '" + FChavFol + "' and " + colunChave + " = '" + colunLocal2 + "'";
                                    // No item: an existing resume means the event was not
                                    // launched, and the net pay decides between "has balance" and
                                    // "insufficient balance"; without a resume, the dismissal date
                                    // or the absence of the employee decides the text.
                                    dsItens.Dispose();
                                    dsItens = ObjConexao.getDataSet(sqlAux4, ref Conn);
                                    if (dsItens.Tables[0].Rows.Count > 0)
                                    {
                                        vlrBscSaldo = getLiquido(Funcoes.StrToInt(dsItens.Tables[0].Rows[0]["CODIG_RESUM"].ToString()));
                                        //caso o valor básico depois de todos os valores seja menor que o valor do empréstimo a ser lançado, dá a mensagem...
                                        if (vlrBscSaldo >= Funcoes.StrToCurrDef(dr[tpEvtOrigem].ToString(), 0))
                                            sqlAux2 = "NAO AVERBADO (TEM SALDO)";
                                        else
                                            sqlAux2 = "SALDO INSUFICIENTE";
                                    }
                                    else
                                    {
                                        sqlAux4 = "select SV.SITUA_SERVI, SV.DTDEM_SERVI from SERVI_VINCU SV " +
                                            "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where " + colunChave + " = '" + colunLocal2 + "'";
                                        dsItens.Dispose();
                                        dsItens = ObjConexao.getDataSet(sqlAux4, ref Conn);
                                        if (dsItens.Tables[0].Rows.Count > 0)
                                        {
                                            if (!dsItens.Tables[0].Rows[0]["DTDEM_SERVI"].ToString().Equals(""))
                                                sqlAux2 = "FUNCIONARIO DEMITIDO EM: " +
                                                    Funcoes.StrToDateDef(dsItens.Tables[0].Rows[0]["DTDEM_SERVI"].ToString(), DateTime.MinValue).ToString("dd/MM/yyyy");
                                            else
                                                sqlAux2 = "FUNCIONARIO FORA DA FOLHA SEM DEMISSAO";
                                        }
                                        else
                                            sqlAux2 = "FUNCIONARIO NAO ENCONTRADO NA BASE DE DADOS";
                                    }    
                                }                                                                
                            }
                            dr["RETORNO"] = sqlAux2;
                        }
                        btnOk.Enabled = true;
                        utils.finalParada();
                        // A cancelled run writes no file; otherwise the table with RETORNO is
                        // saved as "<name>_Retorno<ext>" and opened.
                        if (!temCanc)
                        {
                            string NovoNomeXLS = FPathXLS;
                            string ext = NovoNomeXLS.Substring(NovoNomeXLS.LastIndexOf("."));
                            NovoNomeXLS = NovoNomeXLS.Replace(ext, "_Retorno" + ext);
                            ModelPers.getExcelTbl(FTblCDados, NovoNomeXLS, true, "", false, null);
                            utils.abreArquiv(NovoNomeXLS);
                        }
                    }
                    // Closes the form after the launch whether or not a return was produced; only
                    // the mixed-event-type path keeps it open.
                    Close();
                }
            }
        }
        #endregion
        #endregion
    }
}
