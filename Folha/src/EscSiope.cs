/*
 * Maintains a table of school codes and descriptions, loads it from a semicolon-separated CSV, and
 * builds a semicolon-separated SIOPE payroll export from closed payroll data. geraArqCSV drives
 * the export. It asks for payroll types, competences, an advanced filter and the output file, then
 * runs one grouped query plus a variant limited to event link type 30. It folds the rows into one
 * output row per CPF and month, taking categories from getCatSiopPdr or getCatEspec and recording
 * empty required fields through carrSemPreenc. Missing school setup or empty required fields stop
 * the file and lead to ajusListag or an error list; otherwise totals are finished, rows under the
 * minimum wage are reported and the CSV is written.
 */
namespace Folha
{
    using Componentes.SYRELIN.Bases;
    using global::Folha.classes;
    using global::Folha.forms;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Record object for the ESCSIOPE table. The integer key maps to CODIG_ESCOL and the
    /// 150-character string maps to DESCR_ESCOL. The export query joins this same table on
    /// SECAO.SIOPE_SECAO to get each school's description.
    /// </summary>
    public class EscSiope : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("ESCSIOPE");
        private StrSYRELINField nome = new StrSYRELINField("ESCSIOPE", "(150)");

        public EscSiope()
        {
            // The bank executor is bound to the shared connection first. atualCampos must run
            // afterwards so that Campos is set before any query, insert or listing uses this
            // object.
            base.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.atualCampos();
        }

        /// <summary>
        /// Names the two columns and flags the key. Campos keeps the key first, which matters
        /// because ajusListag reads the table name from Campos[0].
        /// </summary>
        private void atualCampos()
        {
            this.chave.NomField = "CODIG_ESCOL";
            this.chave.isChavPrim = true;
            this.nome.NomField = "DESCR_ESCOL";
            this.Campos = new SYRELINField[] { this.chave, this.nome };
        }

        /// <summary>
        /// Opens the generic Consulta screen on this instance; the wherAux argument is not passed
        /// on.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta consulta = new Consulta(this);

            consulta.getConsulta();
        }

        /// <summary>
        /// Lets the user pick a CSV file and reads it, with ';' as separator, into a
        /// CODIGO/DESCRICAO table. Each code for which setVlrObjChave returns false is inserted;
        /// codes where it returns true are skipped, so this method never updates existing records.
        /// One EscSiope instance is reused for every row, and a progress indicator wraps the loop.
        /// </summary>
        public static void importEscolas()
        {
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Filter = "Arquivos CSV|*.csv";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                utils.inicParada("Aguarde, migrando as escolas...");
                var tabGrup = new DataTable();
                tabGrup.Columns.Add("CODIGO", typeof(string));
                tabGrup.Columns.Add("DESCRICAO", typeof(string));
                comum.Funcoes.getTblCsv(ref tabGrup, dialog.FileName, ';');

                EscSiope escSiope = new EscSiope();
                foreach (DataRow row in tabGrup.Rows)
                {
                    utils.cancParada(tabGrup.Rows.Count);
                    escSiope.Chave.Value = row["CODIGO"].ToString();
                    // Only when setVlrObjChave returns false for this code is a new record
                    // written.
                    if (!escSiope.setVlrObjChave())
                    {
                        // The key is assigned again after the lookup and before the description,
                        // so the insert uses the CSV code whatever state the lookup left in the
                        // fields.
                        escSiope.Chave.Value = row["CODIGO"].ToString();
                        escSiope.Nome.Value = row["DESCRICAO"].ToString();
                        escSiope.ExecBco.ComMsgErro = false;
                        escSiope.inserir();
                    }
                }
                escSiope = null;
                tabGrup.Dispose();
                utils.finalParada();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Resolves the SIOPE category of a link from its specialty: the first row of FUNC_ESPEC
        /// joined to ESPECIALIDADE for the matricula gives SIOPE_ESPEC. No row, an empty value or a
        /// non-numeric value all end as 0. setDesObj then fills the description, which callers read
        /// through Nome. Example: SIOPE_ESPEC "7" gives Chave 7, and an empty value gives Chave 1.
        /// </summary>
        private static CatSIOPEspec getCatEspec(string matricula)
        {
            CatSIOPEspec siopEspec = new CatSIOPEspec();

            siopEspec.Chave = 0;
            // Single quotes in the matricula are doubled so the value stays inside the SQL
            // literal, and a null matricula becomes an empty string.
            string wer = "select E.SIOPE_ESPEC from FUNC_ESPEC FE join ESPECIALIDADE E on FE.CODIG_ESPEC = E.CODIG_ESPEC where FE.CODIG_VINCU = '" + (matricula ?? "").Replace("'", "''") + "'";
            var dSet = infoBD.ObjConexao.getDataSet(wer, ref infoBD.Conn);
            if (dSet.Tables[0].Rows.Count > 0)
                if (!dSet.Tables[0].Rows[0][0].ToString().Equals(""))
                    siopEspec.Chave = comum.Funcoes.StrToIntDef(dSet.Tables[0].Rows[0][0].ToString(), 0);
            dSet.Dispose();

            // A zero from any of the cases above falls back to category 1.
            if (siopEspec.Chave == 0)
                siopEspec.Chave = 1;

            siopEspec.setDesObj();
            return siopEspec;
        }

        /// <summary>
        /// Chooses the default category type and category from the cargo's RPM code. Code "4" gives
        /// type "1", which the export labels as magisterio, together with the category from the
        /// link's specialty. Any other code gives type "2" with category 15 for "13", 16 for "14"
        /// and 14 otherwise. The type is returned through tipoCateg; the result is the category
        /// object, with its description filled by setDesObj. Example: code "13" yields tipoCateg
        /// "2" and Chave 15.
        /// </summary>
        public static CatSIOPEspec getCatSiopPdr(string matricula, string codRPMCarg, ref string tipoCateg)
        {
            CatSIOPEspec siopEspec = null;
            if (codRPMCarg.Equals("4"))
            {
                tipoCateg = "1";
                siopEspec = getCatEspec(matricula);
            }
            else
            {
                tipoCateg = "2";
                siopEspec = new CatSIOPEspec();
                if (codRPMCarg.Equals("13"))
                    siopEspec.Chave = 15;
                else if (codRPMCarg.Equals("14"))
                    siopEspec.Chave = 16;
                else
                    siopEspec.Chave = 14;
                siopEspec.setDesObj();
            }
            return siopEspec;
        }

        /// <summary>
        /// Records one missing required field of an output row in tblSetSemPrenc. Its four columns
        /// are created on the first call, so the caller can pass an empty table. An empty obs
        /// becomes the standard text. A row is added only when the output row has the column and
        /// its value is empty; the matricula and name come from the source query row.
        /// </summary>
        private static void carrSemPreenc(ref DataTable tblSetSemPrenc, string nomCpo, DataRow linhSiop, DataRow reg, string obs)
        {
            if (tblSetSemPrenc.Columns.Count == 0)
            {
                tblSetSemPrenc.Columns.Add("MATRICULA", typeof(string));
                tblSetSemPrenc.Columns.Add("NOME", typeof(string));
                tblSetSemPrenc.Columns.Add("CAMPO", typeof(string));
                tblSetSemPrenc.Columns.Add("OBSERVACAO", typeof(string));
            }
            if (obs.Equals(""))
                obs = "Campo sem preenchimento no cadastro";
            //não sei o motivo mas nem sempre retorna campos na condição nova da 2021, por isso a verificação
            if (comum.Funcoes.columExist(linhSiop, nomCpo) && linhSiop[nomCpo].ToString().Equals(""))
                tblSetSemPrenc.Rows.Add(new object[] { reg["CODIG_VINCU"].ToString(), reg["NOMES_SERVI"].ToString(), nomCpo, obs });
        }

        /// <summary>
        /// Builds the SIOPE CSV. Before any prompt, it fills FOLHA.COMPE_CONTA from MES_FOLHA
        /// wherever that column is null, so the competence filter sees every payroll. The user then
        /// chooses whether to include 13th-salary payrolls, the competences, whether to default
        /// missing qualifications, the output file and an advanced filter. Cancelling a selection
        /// ends the method, but the update has already run by then.
        /// </summary>
        public static void geraArqCSV()
        {
            ExecBanco exBanco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            exBanco.alterBD("update FOLHA F set F.COMPE_CONTA = F.MES_FOLHA where F.COMPE_CONTA is null");
            exBanco = null;

            bool semPrenc = false;
            // Passed by reference to getCompets, which may change it; it starts as the current
            // year.
            int anoAtual = DateTime.Now.Year;
            // Payroll types 1, 4 and 5 are always included. Type 3 is appended on a Yes answer,
            // giving "'1','4','5','3'".
            string tiposFolhas = "'1','4','5'";
            if (MessageBox.Show("Deseja incluir também possíveis folhas de 13º Salário?", "Contoso Sistemas",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                tiposFolhas += ",'3'";

            // _COMPETENCIAS_ is a placeholder, replaced by the quoted competence list once that
            // list is known. Subtype 3 is always excluded, and only item type V is summed. A later
            // Replace searches for the exact text "and IT.TIPO_EVENT = 'V' and", so this text must
            // keep that form.
            string wherPesq = "F.SUBTP_FOLHA <> '3' and IT.TIPO_EVENT = 'V' and F.TIPO_FOLHA in (" + tiposFolhas + ") and F.COMPE_CONTA in (_COMPETENCIAS_)";
            var aListCompeten = utils.getCompets(ref anoAtual, false, false, wherPesq);
            // If no competence was chosen the method ends here, and the COMPE_CONTA update above
            // stays applied.
            if (aListCompeten.Count == 0)
                return;
            // A Yes here marks servers with no qualification set as having a default one.
            // Depending on the date, the default goes to QUAL1/QUAL7 or to the QUALOutros columns.
            bool addSalumin = MessageBox.Show("Deseja preencher com valor padrão o servidor sem qualificação cadastrada?", "Contoso Sistemas",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            // Builds the quoted IN list. For competences A and B the loop gives "'A','B','", and
            // the Remove drops the final ",'" to leave "'A','B'".
            string sWhCompts = "'";
            for (int x = 0; x < aListCompeten.Count; x++)
                sWhCompts += Funcao.soNumero(aListCompeten[x].ToString()) + "','";
            sWhCompts = sWhCompts.Remove(sWhCompts.Length - 2);
            //pegando da primeira posição da lista para mostrar nome do arquivo que é ordenado do mais antigo para mais novo
            string nomFolha = aListCompeten[0].ToString().Replace("'", "");
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = "Informe o local que será salvo o Arquivo do SIOPE!!!";
            saveFileDialog.FileName = "SIOPEMunicipal.csv";
            saveFileDialog.Filter = "Arquivos CSV|*.csv";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Returns one row per payroll type, competence, link, event link type and the
                // other listed attributes, with TOTAL holding the sum of item values. Left joins
                // keep links without SERVI_VINCU_EX data and sections without a school; a section
                // without a school shows up as an empty DESCR_ESCOL.
                string curSql = "select F.TIPO_FOLHA, F.COMPE_CONTA, RF.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI" +
                    ", SEC.SIOPE_SECRE, SC.CODIG_SECAO, SC.SIOPE_SECAO" +
                    ", ES.DESCR_ESCOL, FC.CODIG_RPMCG, TP.EVVIN_TIPEV, SV.QTHOR_MES, RF.TPPRE_RESUM, ST.CODIG_RPMST" +
                    ", SVEX.SEGME_SIOPE, SVEX.QUAL1_SIOPE, SVEX.QUAL2_SIOPE, SVEX.QUAL3_SIOPE, SVEX.QUAL4_SIOPE, SVEX.QUAL5_SIOPE, SVEX.QUAL6_SIOPE, SVEX.QUAL7_SIOPE, SVEX.TPCAT_SIOPE, SVEX.CATPRO_SIOPE, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                    " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                    " left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX" +
                    " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                    " join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR" +
                    " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                    " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                    " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO" +
                    " left join ESCSIOPE ES on SC.SIOPE_SECAO = ES.CODIG_ESCOL" +
                    " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                    " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                    " where " + wherPesq.Replace("_COMPETENCIAS_", sWhCompts);
                // The advanced filter hides the active-only option, which is forced off, and
                // removes the absence tab. Cancel stops the generation; OK appends any filter text
                // to the query with "and".
                frmFilAvancado frmCons = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
                //não tem opção de ativo/inativo
                frmCons.ChBxApenAtiv.Checked = false;
                frmCons.ChBxApenAtiv.Visible = false;
                frmCons.tabControl1.TabPages.Remove(frmCons.tabAfast);
                bool segueGeracao = true;
                if (frmCons.ShowDialog() == DialogResult.OK)
                {
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
                        curSql += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                }
                else
                    segueGeracao = false;

                frmCons.Dispose();
                if (segueGeracao)
                {
                    // The group by must list every non-aggregated selected column. Ordering by
                    // competence and then name fixes which link of a CPF creates the output row.
                    curSql += " group by F.TIPO_FOLHA, F.COMPE_CONTA, RF.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, SEC.SIOPE_SECRE, SC.CODIG_SECAO, SC.SIOPE_SECAO, ES.DESCR_ESCOL, FC.CODIG_RPMCG, TP.EVVIN_TIPEV, SV.QTHOR_MES, RF.TPPRE_RESUM, ST.CODIG_RPMST, SVEX.SEGME_SIOPE, SVEX.QUAL1_SIOPE, SVEX.QUAL2_SIOPE, SVEX.QUAL3_SIOPE, SVEX.QUAL4_SIOPE, SVEX.QUAL5_SIOPE, SVEX.QUAL6_SIOPE, SVEX.QUAL7_SIOPE, SVEX.TPCAT_SIOPE, SVEX.CATPRO_SIOPE order by F.COMPE_CONTA, S.NOMES_SERVI";

                    utils.inicParada("Aguarde, gerando arquivo SIOPE...");
                    DataSet dSet = infoBD.ObjConexao.getDataSet(curSql, ref infoBD.Conn);
                    // Runs the same query with the item-type condition swapped for event link type
                    // 30. This gives, per link and competence, the amount that is subtracted from
                    // SB rows below. If the search text in wherPesq changes, the Replace finds
                    // nothing and both datasets come out identical.
                    DataSet dSetVal = infoBD.ObjConexao.getDataSet(curSql.Replace("and IT.TIPO_EVENT = 'V' and", "and TP.EVVIN_TIPEV = '30' and"), ref infoBD.Conn);
                    // This check and the 2018 check both use the first competence's year. Together
                    // they switch on MATRICULA, the segment columns, the qualification columns and
                    // the situation columns.
                    bool p2021 = comum.Funcoes.StrToDate("01/" + nomFolha).Year >= 2021;
                    bool qualN = false;
                    // The order in which columns are added here is the column order of the written
                    // CSV, so the conditional columns must stay in these positions.
                    DataTable tabSiope = new DataTable();
                    tabSiope.Columns.Add("T", typeof(string));
                    tabSiope.Columns.Add("SEQ", typeof(string));
                    tabSiope.Columns.Add("MES", typeof(string));
                    tabSiope.Columns.Add("CPF", typeof(string));
                    if (p2021)
                        tabSiope.Columns.Add("MATRICULA", typeof(string));
                    tabSiope.Columns.Add("NOME", typeof(string));
                    tabSiope.Columns.Add("COD_ESCOL", typeof(string));
                    tabSiope.Columns.Add("DESCR_ESCOL", typeof(string));
                    tabSiope.Columns.Add("HR_SEMANA", typeof(string));
                    tabSiope.Columns.Add("TPCATEG_COD", typeof(string));
                    tabSiope.Columns.Add("TPCATEG_DESC", typeof(string));
                    tabSiope.Columns.Add("CODCATEG_COD", typeof(string));
                    tabSiope.Columns.Add("CODCATEG_DESC", typeof(string));
                    if (comum.Funcoes.StrToDate("01/" + nomFolha).Year >= 2018)
                    {
                        tabSiope.Columns.Add("CODSITUACAO_COD", typeof(string));
                        tabSiope.Columns.Add("CODSITUACAO_DESC", typeof(string));
                    }
                    IList<ConsDivers> lSegmentoSiope = null;
                    if (p2021)
                    {
                        tabSiope.Columns.Add("SEGMENTO_COD", typeof(string));
                        tabSiope.Columns.Add("SEGMENTO_DESC", typeof(string));
                        // The segment list is used to turn each segment code into its description
                        // through frmLog.assocVlrTp_3.
                        lSegmentoSiope = frmLog.getSegSiope();
                    }
                    tabSiope.Columns.Add("SB", typeof(string));
                    tabSiope.Columns.Add("VLR_70", typeof(string));
                    tabSiope.Columns.Add("VLR_30", typeof(string));
                    tabSiope.Columns.Add("VLR_PROP", typeof(string));
                    tabSiope.Columns.Add("TOTAL_REMUN", typeof(string));
                    // From December 2021 on, QUALOutros1 follows QUAL5 and QUALOutros2 follows
                    // QUAL7.
                    bool a152021 = comum.Funcoes.StrToDate("01/" + nomFolha) >= comum.Funcoes.StrToDate("01/12/2021");
                    if (p2021)
                    {
                        for (int x = 1; x <= 5; x++)
                            tabSiope.Columns.Add("QUAL" + x.ToString() + "_SIOPE", typeof(string));
                        if (a152021)
                            tabSiope.Columns.Add("QUALOutros1", typeof(string));

                        for (int x = 6; x <= 7; x++)
                            tabSiope.Columns.Add("QUAL" + x.ToString() + "_SIOPE", typeof(string));
                        if (a152021)
                            tabSiope.Columns.Add("QUALOutros2", typeof(string));
                    }
                    // Running SEQ value; it starts at 0 and increases only when a new output row
                    // is created.
                    int seqLixo = 0;
                    string mesGerar = "";

                    // Holds sections whose school description is empty, one row per section; any
                    // entry here blocks the file.
                    DataTable tblEscoNull = new DataTable();
                    tblEscoNull.Columns.Add("CODIGO");

                    DataTable tblIncomple = new DataTable();
                    bool hasError = false;
                    string evLiquPdr = "";
                    DataTable tblMatDeduz = null;
                    // When the extra setting AddSMSiope is "2", two things happen: rows whose
                    // event link type is 7, 15, 20, 24 or 66 are skipped, and the 13th-salary
                    // maternity deduction is enabled. Otherwise evLiquPdr stays empty and neither
                    // happens.
                    if (utils.getCfgExtra("AddSMSiope", -1, "2").Equals("2"))
                        evLiquPdr = "|7|15|20|24|66|";
                    SalMinimo salMin = new SalMinimo();
                    // The minimum wage at the first competence is the lower bound checked for
                    // every row of the file.
                    double VlrSalMint = salMin.getSalMinino(comum.Funcoes.StrToDate("01/" + nomFolha));
                    salMin = null;
                    int seqErro = 1;
                    // Collects rows whose TOTAL_REMUN is below the minimum wage. seqErro numbers
                    // them from 1 so they can be removed individually later.
                    DataTable tblErroSal = new DataTable();
                    tblErroSal.Columns.Add("SEQUENCIA");
                    tblErroSal.Columns.Add("CPF");
                    tblErroSal.Columns.Add("NOME");
                    tblErroSal.Columns.Add("MES");
                    tblErroSal.Columns.Add("TOTAL_REMUN");
                    string tipoCatPdr = "";
                    int dedZermaterCpt13 = 0;
                    // linhaFol is reused below as a row reference for several different tables;
                    // each assignment replaces its previous meaning.
                    DataRow linhaFol = null;
                    double valRes = 0;
                    foreach (DataRow row in dSet.Tables[0].Rows)
                    {
                        // Cancelling sets hasError and breaks out of the loop, which skips the
                        // file, the error reports and the summary.
                        if (utils.cancParada(dSet.Tables[0].Rows.Count, true))
                        {
                            hasError = true;
                            break;
                        }
                        // COMPE_CONTA is stored without a separator, so "012021" becomes
                        // "01/2021".
                        nomFolha = row["COMPE_CONTA"].ToString().Insert(2, "/");
                        // The first 13th-salary row loads, only once, the maternity amounts to
                        // deduct for that year into tblMatDeduz. This happens only when the
                        // AddSMSiope rule is active.
                        if (row["TIPO_FOLHA"].ToString().Equals("3") && tblMatDeduz == null && !evLiquPdr.Equals(""))
                        {
                            tblMatDeduz = new DataTable();
                            tblMatDeduz.Columns.Add("CPF_SERVI");
                            tblMatDeduz.Columns.Add("CODIG_VINCU");
                            tblMatDeduz.Columns.Add("TOTAL_DEDUZ");
                            frmGfip.getTotMaterCpt13(true, comum.Funcoes.StrToDate("01/" + nomFolha).Year, "",
                                tblMatDeduz, 0, 0, ref dedZermaterCpt13);
                        }
                        // An empty segment is defaulted to "6" in the source row, before the row
                        // is copied to the output.
                        if (row["SEGME_SIOPE"].ToString().Equals(""))
                            row["SEGME_SIOPE"] = "6";
                        valRes = comum.Funcoes.StrToCurrDef(row["TOTAL"].ToString(), 0);
                        // A row is skipped when the cargo code is 888, the CPF is blank, the total
                        // is zero, or the event link type is in evLiquPdr. Example: a row with CPF
                        // filled, cargo 5, total 1200 and type 7 is skipped when the list is
                        // active, while the same row with type 3 is kept.
                        semPrenc = !(!row["CODIG_RPMCG"].ToString().Equals("888") &&
                            !row["CPF_SERVI"].ToString().Trim().Equals("") && valRes != 0)
                            || evLiquPdr.IndexOf("|" + row["EVVIN_TIPEV"].ToString() + "|") != -1;
                        // Month number without a leading zero, so "01/2021" gives "1". Together
                        // with the CPF, it keys the output rows.
                        mesGerar = comum.Funcoes.StrToDate("01/" + nomFolha).Month.ToString();

                        // Takes the first row of the type-30 query for the same link and
                        // competence. valProv uses its TOTAL only when the current row's event
                        // type passes RelFecham.ehSB.
                        linhaFol = utils.getLinhaTBL(dSetVal.Tables[0], "CODIG_VINCU", "COMPE_CONTA",
                                row["CODIG_VINCU"].ToString(), row["COMPE_CONTA"].ToString());
                        double valProv = 0;
                        if (RelFecham.ehSB(row["EVVIN_TIPEV"].ToString(), true))
                            if (linhaFol != null)
                                valProv = comum.Funcoes.StrToCurrDef(linhaFol["TOTAL"].ToString(), 0);
                        if (!semPrenc)
                        {
                            // A section without a school is only recorded, not exported, and is
                            // listed for correction at the end.
                            if (row["DESCR_ESCOL"].ToString().Trim().Equals(""))
                            {
                                //caso seja um setor sem escola avisar que precisa fazer a migração das secoes para setores no menu de SIOPE
                                linhaFol = utils.getLinhaTBL(tblEscoNull, "CODIGO", row["CODIG_SECAO"].ToString());
                                if (linhaFol == null)
                                    tblEscoNull.Rows.Add(new object[] { row["CODIG_SECAO"].ToString() });

                            }
                            else
                            {
                                // Output rows are keyed by CPF and month, not by link. Several
                                // links of one CPF in the same month therefore merge into the
                                // first row created, and that row's matricula, school and category
                                // are the ones kept.
                                linhaFol = utils.getLinhaTBL(tabSiope, "CPF", "MES", row["CPF_SERVI"].ToString(),
                                    mesGerar);
                                if (linhaFol == null)
                                {
                                    linhaFol = tabSiope.NewRow();
                                    linhaFol["T"] = "I";
                                    linhaFol["SEQ"] = seqLixo.ToString();
                                    linhaFol["MES"] = mesGerar;
                                    linhaFol["CPF"] = row["CPF_SERVI"].ToString();
                                    if (p2021)
                                    {
                                        linhaFol["MATRICULA"] = row["CODIG_VINCU"].ToString();
                                        // The segment code is padded to two digits, so "6" becomes
                                        // "06".
                                        linhaFol["SEGMENTO_COD"] = row["SEGME_SIOPE"].ToString().PadLeft(2, '0');
                                        linhaFol["SEGMENTO_DESC"] = frmLog.assocVlrTp_3(lSegmentoSiope, row["SEGME_SIOPE"].ToString());
                                        // qualN stays true unless one of QUAL1 to QUAL5 is "S";
                                        // empty values are written as "N".
                                        qualN = true;
                                        for (int x = 1; x <= 5; x++)
                                        {
                                            if (!row["QUAL" + x.ToString() + "_SIOPE"].ToString().Equals(""))
                                            {
                                                linhaFol["QUAL" + x.ToString() + "_SIOPE"] = row["QUAL" + x.ToString() + "_SIOPE"].ToString();
                                                if (row["QUAL" + x.ToString() + "_SIOPE"].ToString().Equals("S"))
                                                    qualN = false;
                                            }
                                            else
                                                linhaFol["QUAL" + x.ToString() + "_SIOPE"] = "N";
                                        }
                                        // When the default option was chosen and no "S" appears in
                                        // QUAL1 to QUAL5, the default goes to QUALOutros1 from
                                        // December 2021 on, and to QUAL1_SIOPE before that.
                                        if (qualN && addSalumin)
                                            if (a152021)
                                                linhaFol["QUALOutros1"] = "S";
                                            else
                                                linhaFol["QUAL1_SIOPE"] = "S";

                                        // Applies the same rule to the QUAL6/QUAL7 group, with the
                                        // default going to QUALOutros2 or QUAL7_SIOPE.
                                        qualN = true;
                                        for (int x = 6; x <= 7; x++)
                                        {
                                            if (!row["QUAL" + x.ToString() + "_SIOPE"].ToString().Equals(""))
                                            {
                                                linhaFol["QUAL" + x.ToString() + "_SIOPE"] = row["QUAL" + x.ToString() + "_SIOPE"].ToString();
                                                if (row["QUAL" + x.ToString() + "_SIOPE"].ToString().Equals("S"))
                                                    qualN = false;
                                            }
                                            else
                                                linhaFol["QUAL" + x.ToString() + "_SIOPE"] = "N";
                                        }
                                        if (qualN && addSalumin)
                                            if (a152021)
                                                linhaFol["QUALOutros2"] = "S";
                                            else
                                                linhaFol["QUAL7_SIOPE"] = "S";

                                        // Any QUALOutros column still empty is set to "N", so
                                        // every row carries a value.
                                        if (a152021)
                                        {
                                            if (linhaFol["QUALOutros1"].ToString().Equals(""))
                                                linhaFol["QUALOutros1"] = "N";//se colocar S a importação fica sem quebrar linha entre os serv
                                            if (linhaFol["QUALOutros2"].ToString().Equals(""))
                                                linhaFol["QUALOutros2"] = "N";
                                        }
                                    }

                                    linhaFol["NOME"] = row["NOMES_SERVI"].ToString();
                                    linhaFol["COD_ESCOL"] = row["SIOPE_SECAO"].ToString();
                                    //caso seja a escola zerada que estava gerando apenas para secreT.na rotina para 2018 já poe o novo código
                                    if (linhaFol["COD_ESCOL"].ToString().Equals("99999999"))
                                        linhaFol["COD_ESCOL"] = "99999998";
                                    linhaFol["DESCR_ESCOL"] = row["DESCR_ESCOL"].ToString();
                                    // Weekly hours are the monthly hours divided by 5 and rounded:
                                    // 200 gives 40, and 202 also gives 40.
                                    linhaFol["HR_SEMANA"] = Math.Round(comum.Funcoes.StrToCurrDef(row["QTHOR_MES"].ToString(), 0) / 5, 0).ToString();
                                    CatSIOPEspec siopEspec = null;
                                    // A category set on the link (CATPRO_SIOPE > 0) wins over the
                                    // one derived from the cargo. In that case tipoCatPdr is taken
                                    // from the cargo code alone, until TPCAT_SIOPE below overrides
                                    // it.
                                    if (comum.Funcoes.StrToInt(row["CATPRO_SIOPE"].ToString()) > 0)
                                    {
                                        // Here tipoCatPdr depends on the cargo code only: "4"
                                        // gives "1", and any other code gives "2".
                                        tipoCatPdr = row["CODIG_RPMCG"].ToString().Equals("4") ? "1" : "2";
                                        siopEspec = new CatSIOPEspec();
                                        siopEspec.Chave = comum.Funcoes.StrToInt(row["CATPRO_SIOPE"].ToString());
                                        siopEspec.setDesObj();
                                    }
                                    else
                                        siopEspec = getCatSiopPdr(row["CODIG_VINCU"].ToString(),
                                            row["CODIG_RPMCG"].ToString(), ref tipoCatPdr);
                                    // Writes the default type from getCatSiopPdr or from the cargo
                                    // rule above; it may be overridden just below.
                                    linhaFol["TPCATEG_COD"] = tipoCatPdr;
                                    linhaFol["CODCATEG_COD"] = siopEspec.Chave.ToString();
                                    linhaFol["CODCATEG_DESC"] = siopEspec.Nome;

                                    //se tiver algo diferente de vazio na folha ignora a importacao pois prevalece o que esta na folha pagamento
                                    if (!row["TPCAT_SIOPE"].ToString().Equals(""))
                                        linhaFol["TPCATEG_COD"] = row["TPCAT_SIOPE"].ToString();

                                    // Type "1" gets the magisterio label; any other type,
                                    // including "2", gets the other-professionals label.
                                    if (linhaFol["TPCATEG_COD"].Equals("1"))
                                        linhaFol["TPCATEG_DESC"] = "PROFISSIONAIS DO MAGISTERIO";
                                    else
                                        linhaFol["TPCATEG_DESC"] = "OUTROS PROFISSIONAIS";
                                    siopEspec = null;

                                    // The situation columns exist only in files from 2018 on. RPM
                                    // situation 2 maps to 1, situation 3 maps to 2, and anything
                                    // else maps to 4.
                                    if (tabSiope.Columns.Contains("CODSITUACAO_COD"))
                                    {
                                        if (row["CODIG_RPMST"].ToString().Equals("2"))
                                        {
                                            linhaFol["CODSITUACAO_COD"] = "1";
                                            linhaFol["CODSITUACAO_DESC"] = "Efetivo";
                                        }
                                        else if (row["CODIG_RPMST"].ToString().Equals("3"))
                                        {
                                            linhaFol["CODSITUACAO_COD"] = "2";
                                            linhaFol["CODSITUACAO_DESC"] = "Temporário";
                                        }
                                        else
                                        {
                                            linhaFol["CODSITUACAO_COD"] = "4";
                                            linhaFol["CODSITUACAO_DESC"] = "Outros";
                                        }
                                    }
                                    // SB receives the gross total only for event types accepted by
                                    // RelFecham.ehSB. Other rows leave SB empty until the final
                                    // pass.
                                    if (RelFecham.ehSB(row["EVVIN_TIPEV"].ToString(), true))
                                        linhaFol["SB"] = valRes.ToString();
                                    // The type-30 amount is removed, and the rest goes to one
                                    // bucket chosen by the secretariat's SIOPE code: 1 to VLR_70,
                                    // 2 to VLR_30, anything else to VLR_PROP. Example: a total of
                                    // 3000 with valProv 500 and code 1 gives VLR_70 2500 and 0 in
                                    // the other two.
                                    valRes -= valProv;
                                    valRes = Math.Round(valRes, 2);
                                    if (row["SIOPE_SECRE"].ToString().Equals("1"))
                                    {
                                        linhaFol["VLR_70"] = valRes.ToString();
                                        linhaFol["VLR_30"] = "0";
                                        linhaFol["VLR_PROP"] = "0";
                                    }
                                    else if (row["SIOPE_SECRE"].ToString().Equals("2"))
                                    {
                                        linhaFol["VLR_70"] = "0";
                                        linhaFol["VLR_30"] = valRes.ToString();
                                        linhaFol["VLR_PROP"] = "0";
                                    }
                                    else
                                    {
                                        linhaFol["VLR_70"] = "0";
                                        linhaFol["VLR_30"] = "0";
                                        linhaFol["VLR_PROP"] = valRes.ToString();
                                    }

                                    // Type, category and segment are required fields.
                                    // carrSemPreenc skips SEGMENTO_COD when the output row has no
                                    // such column, as before 2021.
                                    carrSemPreenc(ref tblIncomple, "TPCATEG_COD", linhaFol, row, "");
                                    carrSemPreenc(ref tblIncomple, "CODCATEG_COD", linhaFol, row, "");
                                    carrSemPreenc(ref tblIncomple, "SEGMENTO_COD", linhaFol, row, "");
                                    tabSiope.Rows.Add(linhaFol);
                                    seqLixo++;
                                }
                                else
                                {
                                    //Se for mais de uma afa.cfe.codigo mudar é pq existe mais de uma folha no periodo e dai devemos somar e nao apenas repetir
                                    if (RelFecham.ehSB(row["EVVIN_TIPEV"].ToString(), true))
                                        linhaFol["SB"] = (comum.Funcoes.StrToCurrDef(linhaFol["SB"].ToString(), 0) + valRes).ToString();
                                    valRes -= valProv;
                                    valRes = Math.Round(valRes, 2);
                                    if (row["SIOPE_SECRE"].ToString().Equals("1"))
                                        linhaFol["VLR_70"] = (comum.Funcoes.StrToCurrDef(linhaFol["VLR_70"].ToString(), 0) + valRes).ToString();
                                    else if (row["SIOPE_SECRE"].ToString().Equals("2"))
                                        linhaFol["VLR_30"] = (comum.Funcoes.StrToCurrDef(linhaFol["VLR_30"].ToString(), 0) + valRes).ToString();
                                    else
                                        linhaFol["VLR_PROP"] = (comum.Funcoes.StrToCurrDef(linhaFol["VLR_PROP"].ToString(), 0) + valRes).ToString();
                                }
                            }
                        }
                    }
                    utils.finalParada();
                    double vlrTotMater = 0;
                    //na 2018 quando zera a licença devemos deduzir do 13 o total da Maternidade
                    if (tblMatDeduz != null && !hasError)
                    {
                        foreach (DataRow linhMater in tblMatDeduz.Rows)
                        {
                            linhaFol = utils.getLinhaTBL(tabSiope, "CPF", linhMater["CPF_SERVI"].ToString());
                            if (linhaFol != null)
                            {
                                valRes = comum.Funcoes.StrToCurr(linhMater["TOTAL_DEDUZ"].ToString());
                                if (comum.Funcoes.StrToCurrDef(linhaFol["VLR_70"].ToString(), 0) > 0)
                                    linhaFol["VLR_70"] = comum.Funcoes.StrToCurr(linhaFol["VLR_70"].ToString()) - valRes;
                                else if (comum.Funcoes.StrToCurrDef(linhaFol["VLR_30"].ToString(), 0) > 0)
                                    linhaFol["VLR_30"] = comum.Funcoes.StrToCurr(linhaFol["VLR_30"].ToString()) - valRes;
                                else
                                    linhaFol["VLR_PROP"] = comum.Funcoes.StrToCurr(linhaFol["VLR_PROP"].ToString()) - valRes;
                                vlrTotMater += valRes;
                            }
                        }
                    }
                    // Runs the final pass only when nothing was cancelled and nothing is missing.
                    // An empty or zero SB takes the first positive bucket (VLR_70, then VLR_30,
                    // else VLR_PROP), and TOTAL_REMUN becomes the sum of the three buckets. Rows
                    // below the minimum wage are listed in tblErroSal before the file is written.
                    // Example: buckets of 0, 900 and 0 with a minimum of 1000 give SB 900, a total
                    // of 900 and one error row.
                    if (!hasError && tblEscoNull.Rows.Count == 0 && tblIncomple.Rows.Count == 0)
                    {
                        utils.inicParada("Aguarde os ajustes finais do arquivo SIOPE...");
                        foreach (DataRow reg in tabSiope.Rows)
                        {
                            utils.cancParada(tabSiope.Rows.Count);
                            if (comum.Funcoes.StrToCurrDef(reg["SB"].ToString(), 0) == 0)
                            {
                                if (comum.Funcoes.StrToCurrDef(reg["VLR_70"].ToString(), 0) > 0)
                                    reg["SB"] = reg["VLR_70"].ToString();
                                else if (comum.Funcoes.StrToCurrDef(reg["VLR_30"].ToString(), 0) > 0)
                                    reg["SB"] = reg["VLR_30"].ToString();
                                else
                                    reg["SB"] = reg["VLR_PROP"].ToString();
                            }
                            reg["TOTAL_REMUN"] = (comum.Funcoes.StrToCurrDef(reg["VLR_70"].ToString(), 0) + comum.Funcoes.StrToCurrDef(reg["VLR_30"].ToString(), 0) + comum.Funcoes.StrToCurrDef(reg["VLR_PROP"].ToString(), 0)).ToString();
                            if (comum.Funcoes.StrToCurr(reg["TOTAL_REMUN"].ToString()) < VlrSalMint)
                            {
                                tblErroSal.Rows.Add(new object[] { seqErro.ToString(), reg["CPF"].ToString(), reg["NOME"].ToString(), reg["MES"].ToString(), reg["TOTAL_REMUN"].ToString() });
                                seqErro++;
                            }
                        }
                        // Writes the file now, so it exists even if the minimum-wage step below
                        // changes nothing; that step writes it again after any removals.
                        comum.Funcoes.setCsvTbl(tabSiope, saveFileDialog.FileName, ';');
                        utils.finalParada();
                    }
                    dSet.Dispose();
                    dSetVal.Dispose();
                    // Missing school setup is reported first, and empty fields are shown only when
                    // every section has a school. In either case hasError suppresses the
                    // minimum-wage step and the summary.
                    if (!hasError && (tblEscoNull.Rows.Count > 0 || tblIncomple.Rows.Count > 0))
                    {
                        hasError = true;
                        if (tblEscoNull.Rows.Count > 0)
                        {
                            if (MessageBox.Show("O arquivo não poderá ser gerado pois falta configuração de Setor/Departamento. Deseja listar e efetuar a correção agora?", "Contoso Sistemas",
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                            {
                                string wherGlob = "CODIG_SECAO in (";
                                foreach (DataRow reg in tblEscoNull.Rows)
                                    wherGlob += reg["CODIGO"].ToString() + ",";
                                // Builds the section filter, for example "CODIG_SECAO in (10,12)"
                                // for sections 10 and 12, and opens the section adjustment
                                // listing.
                                wherGlob = wherGlob.Remove(wherGlob.Length - 1) + ")";
                                EscSiope.ajusListag(new Secao(), wherGlob);
                            }
                        }
                        else
                        {
                            Funcao.msgErroSimpl("Tem campo obrigatório sem preenchimento. Clique em OK para verificar os servidores.");
                            // Sorting through DefaultView and ToTable hands the report a copy of
                            // the table ordered by name.
                            tblIncomple.DefaultView.Sort = "NOME";
                            frmCargo.exbRelFunc(tblIncomple.DefaultView.ToTable(), "Erro Siope", true);
                        }
                    }
                    // Rows whose total is zero or negative are dropped from both the file and the
                    // error list without asking. Only rows with a positive total under the minimum
                    // reach the question below.
                    if (!hasError && tblErroSal.Rows.Count > 0)
                    {
                        if (tblErroSal.Rows.Count > 0)
                        {
                            ArrayList aRemove = new ArrayList();
                            foreach (DataRow reg in tblErroSal.Rows)
                            {
                                if (comum.Funcoes.StrToCurr(reg["TOTAL_REMUN"].ToString()) <= 0)
                                {
                                    linhaFol = utils.getLinhaTBL(tabSiope, "CPF", "MES", reg["CPF"].ToString(), reg["MES"].ToString());
                                    if (linhaFol != null)
                                    {
                                        // Deleting and then accepting at once removes the row
                                        // physically, so later CPF/month lookups no longer find
                                        // it.
                                        linhaFol.Delete();
                                        tabSiope.AcceptChanges();
                                    }
                                    // Sequences are collected here and removed after the foreach,
                                    // because deleting tblErroSal rows while enumerating the table
                                    // would break the loop.
                                    aRemove.Add(reg["SEQUENCIA"].ToString());
                                }
                            }
                            if (aRemove.Count > 0)
                            {
                                for (int x = 0; x < aRemove.Count; x++)
                                {
                                    linhaFol = utils.getLinhaTBL(tblErroSal, "SEQUENCIA", aRemove[x].ToString());
                                    if (linhaFol != null)
                                    {
                                        linhaFol.Delete();
                                        tblErroSal.AcceptChanges();
                                    }
                                }
                            }
                            aRemove.Clear();
                        }
                        if (tblErroSal.Rows.Count > 0)
                        {
                            // On Yes, each listed CPF/month row is deleted from the file, and the
                            // deletions are counted against the size of the list.
                            if (MessageBox.Show("No arquivo tem colaborador recebendo menos que o salário mínimo (uma listagem será exibida no final). Deseja deletar os mesmos do arquivo gerado?", "Contoso Sistemas",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                utils.inicParada("Aguarde, removendo linhas...");
                                int conExclu = 0;
                                foreach (DataRow reg in tblErroSal.Rows)
                                {
                                    utils.cancParada(tblErroSal.Rows.Count);
                                    linhaFol = utils.getLinhaTBL(tabSiope, "CPF", "MES", reg["CPF"].ToString(), reg["MES"].ToString());
                                    if (linhaFol != null)
                                    {
                                        linhaFol.Delete();
                                        tabSiope.AcceptChanges();
                                        conExclu++;
                                    }

                                }
                                utils.finalParada();
                                // A difference here means some listed CPF/month had no row left in
                                // tabSiope.
                                if (conExclu != tblErroSal.Rows.Count)
                                    Funcao.msgErroSimpl("Houve diferenca entre os registros excluidos (" + conExclu.ToString() + ")" +
                                                "e os relacionados com erro (" + tblErroSal.Rows.Count.ToString() + ")!");

                            }
                            // The file is rewritten whether or not the user removed rows, and the
                            // list of underpaid rows is always shown.
                            comum.Funcoes.setCsvTbl(tabSiope, saveFileDialog.FileName, ';');
                            frmCargo.exbRelFunc(tblErroSal, "Total da remuneração menor que o mínimo de : " + VlrSalMint.ToString("n"));
                        }
                    }
                    tblErroSal.Dispose();
                    tblEscoNull.Dispose();
                    tblEscoNull = null;
                    tblIncomple.Dispose();
                    tblIncomple = null;
                    if (lSegmentoSiope != null)
                    {
                        lSegmentoSiope.Clear();
                        lSegmentoSiope = null;
                    }
                    // The optional summary sums VLR_30, VLR_70 and TOTAL_REMUN over the final
                    // rows. Own resources appear only as the remainder when the two shares do not
                    // add up to the total. The maternity deduction appears only when one was
                    // applied.
                    if (!hasError)
                        if (MessageBox.Show("Deseja exibir uma totalização do arquivo gerado?", "Contoso Sistemas",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            utils.inicParada("Aguarde, montando a totalização...");
                            double val30 = 0;
                            double val70 = 0;
                            double valTotal = 0;
                            foreach (DataRow reg in tabSiope.Rows)
                            {
                                utils.cancParada(tabSiope.Rows.Count);
                                val30 += comum.Funcoes.StrToCurr(reg["VLR_30"].ToString());
                                val70 += comum.Funcoes.StrToCurr(reg["VLR_70"].ToString());
                                valTotal += comum.Funcoes.StrToCurr(reg["TOTAL_REMUN"].ToString());
                            }
                            var aExib = new DataTable();
                            aExib.Columns.Add("DESCRICAO", typeof(string));
                            aExib.Columns.Add("VALOR", typeof(string));
                            aExib.Rows.Add(new object[] { "Total do 30 %", val30.ToString("n") });
                            aExib.Rows.Add(new object[] { "Total do 70 %", val70.ToString("n") });
                            if (val30 + val70 != valTotal)
                                aExib.Rows.Add(new object[] { "Recursos próprios", (valTotal - (val30 + val70)).ToString("n") });
                            aExib.Rows.Add(new object[] { "Total geral da remuneração", valTotal.ToString("n") });
                            if (vlrTotMater > 0)
                                aExib.Rows.Add(new object[] { "Dedução do 13º sobre lic.Maternidade do exercício", vlrTotMater.ToString("n") });
                            utils.finalParada();
                            frmCargo.exbRelFunc(aExib, "Resumo do arquivo gerado");
                            aExib.Dispose();
                        }
                    if (tblMatDeduz != null)
                        tblMatDeduz.Dispose();
                    tabSiope.Dispose();
                    tabSiope = null;
                }
            }
            saveFileDialog.Dispose();
            saveFileDialog = null;
        }

        /// <summary>
        /// Opens a listing for adjusting records of the given object type. The selected columns are
        /// those of the object's first table, prefixed by its alias. The description column and
        /// window title depend on whether objRPM.ToString() contains UnidOrcam, Cargo or Secao.
        /// With strWhere set, the object's own table is filtered by it; otherwise the joined link
        /// query is filtered through the advanced filter form.
        /// </summary>
        public static void ajusListag(SYRELINClassBD objRPM, string strWhere)
        {
            string seleCpos = "";
            foreach (SYRELINField campo in objRPM.Campos)
                if (campo.NomTable == objRPM.Campos[0].NomTable)
                    seleCpos += objRPM.StrApelid + "." + campo.NomField + ',';
            // Drops the trailing comma, so "A.X,A.Y," becomes "A.X,A.Y".
            seleCpos = seleCpos.Remove(seleCpos.Length - 1);
            string stSelect = "select " + seleCpos + " from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR join CARGO C on SV.CODIG_CARGO = C.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO";
            string valorOrig = "";
            string tituTela = "";
            if (objRPM.ToString().Contains("UnidOrcam"))
            {
                valorOrig = "DESCR_SECRE";
                tituTela = "Relação para ajustes de Unidades Orçamentárias - SIOPE";
            }
            else if (objRPM.ToString().Contains("Cargo"))
            {
                valorOrig = "DESCR_CARGO";
                tituTela = "Relação para ajustes dos Cargos";
            }
            else if (objRPM.ToString().Contains("Secao"))
            {
                valorOrig = "DESCR_SECAO";
                tituTela = "Relação para ajustes dos Departamentos - SIOPE";
            }
            if (!strWhere.Equals(""))
                stSelect = "select " + seleCpos + " from " + objRPM.Campos[0].NomTable + " " + objRPM.StrApelid + " where " + strWhere;
            else
            {
                frmFilAvancado frmCons = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
                frmCons.ChBxApenAtiv.Visible = false;
                frmCons.tabControl1.TabPages.Remove(frmCons.tabAfast);
                // Cancelling the form, or leaving it empty, keeps the joined query unfiltered.
                if (frmCons.ShowDialog() == DialogResult.OK)
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
                        stSelect += " where " + infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                frmCons.Dispose();
            }
            // Grouping by all selected columns removes the duplicates produced by the joins. The
            // rows are ordered by the description column chosen above.
            stSelect += " group by " + seleCpos + " order by " + objRPM.StrApelid + "." + valorOrig;
            // The shared filter is replaced by a fresh one, so the next advanced filter starts
            // empty.
            infoBD.frmPrin.AuxFiltAvanc = null;
            infoBD.frmPrin.AuxFiltAvanc = new auxFiltAvanc();

            frmListRegObj listaObj = new frmListRegObj(objRPM, stSelect, valorOrig, tituTela);

            listaObj.ShowDialog();
            listaObj.Dispose();
        }

        //Componentes para mapear os campos
        public IntSYRELINField Chave
        {
            // Chave and Nome expose the field objects, so static code such as importEscolas can
            // set their values.
            get => this.chave;
            set => this.chave = value;
        }

        public StrSYRELINField Nome
        {
            get => this.nome;
            set => this.nome = value;
        }
    }
}
