/*
 * Runs a bulk readmission of servidores from an Excel spreadsheet. A spreadsheet can be generated
 * from a filtered query and opened for editing, or picked from disk. carrList then loads it into
 * the grid, and nonstandard column names are mapped through the confReadmissao.csv association
 * file. Applying the grid runs three passes over the same rows: personal data is checked and
 * unknown CPFs become new servidores; each new vínculo is checked against cargo, secretaria, secao
 * and setor codes and contract vacancies; then the vínculos are built and migrated, optionally
 * copying fixed events from each servidor's previous vínculo.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using System.Data;
using System.Collections;
using System.Drawing;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// btnOk, btnFechar, panel1 and panel2 come from frmDialogo. Here btnOk runs the import and
    /// stays disabled until carrList has loaded a spreadsheet with at least one row.
    /// </summary>
    public class frmAdmMassa : frmDialogo
    {
        /// <summary>
        /// Standard column names a spreadsheet must have to be loaded without the
        /// column-association step. The aliases in getSQLPlanReadm produce the same names, so a
        /// generated spreadsheet always passes the check.
        /// </summary>
        private ArrayList listColObrig;
        private System.Windows.Forms.Button btnFiltFunc;
        private Button btnAbrExcel;
        private DataGridView listServidor;
        /// <summary>
        /// Path of the spreadsheet last chosen or generated. carrList refuses to run while it is
        /// blank.
        /// </summary>
        private string FPathExcel = "";
        private System.ComponentModel.IContainer components = null;

        public frmAdmMassa()
        {
            InitializeComponent();
            listColObrig = new ArrayList();
            listColObrig.Add("NOVA_ADMISSAO");
            listColObrig.Add("NOME");
            listColObrig.Add("CPF");
            listColObrig.Add("CARGO_CODIGO");
            listColObrig.Add("SECRETARIA_CODIGO");
            listColObrig.Add("SETOR_CODIGO");
            listColObrig.Add("VINCULO_CODIGO");
        }


        /// <summary>
        /// The association file sits next to the executable. carrList writes it through
        /// frmAssocColuna and reads it back, and btnOk_Click reads it again to turn each standard
        /// name into the column name actually used in the spreadsheet.
        /// </summary>
        private string getNomArqConfReadm()
        {
            return Application.StartupPath + "\\confReadmissao.csv";
        }

        /// <summary>
        /// Loads FPathExcel into the grid. It checks the required columns first, and if any are
        /// missing it offers to associate them. It gives up without changing the grid when the user
        /// declines or when any required column is still unmapped afterwards.
        /// </summary>
        private void carrList()
        {
            if (FPathExcel.Trim().Equals(""))
            {
                MessageBox.Show("Arquivo do Excel vazio!!!");
                return;
            }
            // Column that gets the wide display width. It stays "NOME" unless the association step
            // maps NOME to another spreadsheet column.
            string nomDispl = "NOME";
            string SQLWher = "";
            DataTable tbl = ModelPers.getTblExcelByOleDB(FPathExcel, ref SQLWher);

            bool AchouTodasCol = true;
            // Stops at the first required column missing from the sheet, so one missing column is
            // enough to start the association step.
            for (int i = 0; i < listColObrig.Count; i++)
            {
                if (!comum.Funcoes.columExist(tbl, listColObrig[i].ToString()))
                {
                    AchouTodasCol = false;
                    break;
                }
            }
            if (!AchouTodasCol)
            {
                if (MessageBox.Show("Planilha fora do padrão. Deseja associar as colunas obrigatórias às existentes nessa nova planilha?...", "Sistema de Gestão",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only the column schema of the standard query is used here to list the target
                    // names; its rows are never read.
                    DataSet tblServidor = infoBD.ObjConexao.getDataSet(getSQLPlanReadm() + " where S.CODIG_SERVI = '-9999'",
                        ref infoBD.Conn);
                    string[] colExist = new string[tblServidor.Tables[0].Columns.Count];
                    for (int i = 0; i < tblServidor.Tables[0].Columns.Count; i++)
                        colExist[i] = tblServidor.Tables[0].Columns[i].ColumnName;
                    // Despite the name, this holds the spreadsheet's column names, which are the
                    // choices offered for each standard column.
                    string[] rowExist = new string[tbl.Columns.Count];
                    for (int i = 0; i < tbl.Columns.Count; i++)
                        rowExist[i] = tbl.Columns[i].ColumnName;

                    tblServidor.Dispose();
                    tblServidor = null;
                    // The dialog receives the CSV path, and the mapping is read back from that
                    // file with ';' as separator. Each row pairs a standard name in "De" with a
                    // spreadsheet column in "Para".
                    frmAssocColuna form = new frmAssocColuna(colExist, rowExist, getNomArqConfReadm());
                    form.ShowDialog();
                    form.Dispose();
                    form = null;
                    DataTable tblConfi = comum.Funcoes.getTblCsv(getNomArqConfReadm(), ';');

                    string colsRetantes = "";
                    AchouTodasCol = true;
                    DataRow drAux;
                    // Every required name must have a non-empty "Para". Unmapped ones are
                    // collected into one message, such as "CPF, NOME, ".
                    for (int i = 0; i < listColObrig.Count; i++)
                    {
                        drAux = utils.getLinhaTBL(tblConfi, "De", listColObrig[i].ToString());
                        if (drAux["Para"].ToString().Equals(""))
                        {
                            AchouTodasCol = false;
                            colsRetantes += drAux["De"].ToString() + ", ";
                        }
                    }
                    tblConfi.Dispose();
                    if (!AchouTodasCol)
                    {
                        // Drops the trailing ", ", so "CPF, NOME, " becomes "CPF, NOME".
                        colsRetantes = colsRetantes.Remove(colsRetantes.Length - 2);
                        Funcao.msgErroSimpl("Tem coluna obrigatória não associada: " + colsRetantes);
                        return;
                    }
                    nomDispl = frmMigraPlanilha.getNovNomCpo(tblConfi, "NOME", true);
                }
                else
                {
                    tbl.Dispose();
                    return;
                }
            }
            // btnOk_Click writes per-row validation messages into this column, so it is added when
            // the spreadsheet lacks it.
            if (!comum.Funcoes.columExist(tbl, "OBSERVACAO"))
                tbl.Columns.Add("OBSERVACAO");
            listServidor.DataSource = tbl;

            listServidor.Columns[nomDispl].Width = 300;
            listServidor.Columns["OBSERVACAO"].Width = 500;
            listServidor.Show();
            // AllowUserToAddRows is false, so Rows.Count is exactly the number of loaded records.
            btnOk.Enabled = listServidor.Rows.Count > 0;
            tbl.Dispose();
            tbl = null;
            this.Text = "Readmissão em massa de Planilha do Excel Padronizada";
            // The title shows "(n registros)" for two or more rows and "(1 registro)" for one; no
            // count is shown for an empty sheet.
            if (listServidor.Rows.Count > 1)
                this.Text += " (" + listServidor.Rows.Count.ToString() + " registros)";
            else if (listServidor.Rows.Count > 0)
                this.Text += " (1 registro)";
        }

        /// <summary>
        /// Defines the standard spreadsheet layout. NOVA_ADMISSAO and NOVA_MATRICULA are both
        /// filled from SV.SETOR_LIVRE only to create the columns; btnFiltFunc_Click overwrites
        /// them. All joins are inner joins, so a vínculo appears only if its secretaria, servidor,
        /// cargo, function cargo, secao and setor all exist. Callers append their own where clause.
        /// </summary>
        private string getSQLPlanReadm()
        {
            return "select SV.SETOR_LIVRE as NOVA_ADMISSAO, SV.SETOR_LIVRE as NOVA_MATRICULA, S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME, SV.CODIG_CARGO as CARGO_CODIGO, "
                + "SV.FUNCA_SERVI as FUNCAO_CODIGO, SV.NIVEL_SERVI as NIVEL_CODIGO, SV.CODIG_EMPRE as SECRETARIA_CODIGO, SV.SECAO_SERVI as SETOR_CODIGO, "
                + "SV.CODIG_SETOR as VINCULO_CODIGO, SV.QTHOR_MES as HORA_MES, SV.HORIS_SERVI, SV.TPPRE_VINCU, SV.APLIC_TRIEN, SV.APLIC_QUINQ "
                + "from SERVI_VINCU SV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI "
                + "join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO "
                + "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
        }

        /// <summary>
        /// Builds a standard spreadsheet from a filter and lets the user edit it in Excel before it
        /// is loaded. Excel must be closed first, since the file is written and then opened again.
        /// </summary>
        private void btnFiltFunc_Click(object sender, EventArgs e)
        {
            if (forms.frmListModelPers.applAbert("EXCEL"))
            {
                MessageBox.Show("O Excel deverá ser fechado antes de prosseguir.", "Sistema de Gestão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string SQLWher = "";
            // The filter dialog stores its where text in the main form's shared AuxFiltAvanc
            // object, which is read after the dialog closes. The removed tabs and the hidden
            // active-only checkbox limit the filter to the options that fit this query.
            frmFilAvancado form = new frmFilAvancado(classes.infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
            form.ChBxApenAtiv.Visible = false;
            form.tabControl1.TabPages.Remove(form.tabTipEv);
            form.tabControl1.TabPages.Remove(form.tabAfast);
            if (form.ShowDialog() == DialogResult.OK)
                if (!classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals(""))
                    SQLWher = "where " + classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher;
            form.Dispose();
            // A cancelled dialog or an empty filter ends here, so an unfiltered spreadsheet of
            // every vínculo is never generated.
            if (SQLWher.Equals(""))
                return;
            string DtAdmIni = "";
            // One admission date is applied to every row. The spreadsheet can still be edited per
            // row before it is loaded.
            DtAdmIni = classes.utils.inputQuery("Informe a data de admissão: (poderá ser alterada no Excel)", DtAdmIni, false);
            if (!Funcao.valData(DtAdmIni))
            {
                MessageBox.Show("Data de admissão incorreta. Informe uma data válida (DD/MM/AAAA)...",
                    "Sistema de Gestão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string SQL = getSQLPlanReadm() + " " + SQLWher + " order by S.NOMES_SERVI";
            DataSet tblServidor = classes.infoBD.ObjConexao.getDataSet(SQL, ref classes.infoBD.Conn);
            // The date is normalised to dd/MM/yyyy. "SEQUENCIAL" in NOVA_MATRICULA tells the apply
            // step to derive the matrícula from the servidor's current one.
            foreach (DataRow dr in tblServidor.Tables[0].Rows)
            {
                dr["NOVA_ADMISSAO"] = comum.Funcoes.StrToDate(DtAdmIni).ToString("dd/MM/yyyy");
                dr["NOVA_MATRICULA"] = "SEQUENCIAL";
            }
            // Always writes to the same file in the startup folder, replacing any earlier
            // generated sheet.
            FPathExcel = Application.StartupPath + "\\Readmissao.xls";
            ModelPers.getExcelTbl(tblServidor.Tables[0], FPathExcel, true, "", true, null);
            tblServidor.Dispose();
            tblServidor = null;
            // The sheet is opened for editing and loaded only after that call returns, so the grid
            // shows the edited content.
            classes.utils.abreArqEAgu(FPathExcel, "");
            carrList();
        }

        /// <summary>
        /// Loads an existing standard or custom spreadsheet. The file name is only pre-filled, and
        /// cancelling leaves FPathExcel and the grid unchanged.
        /// </summary>
        private void btnAbrExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog AbrFile = new OpenFileDialog();
            AbrFile.FileName = "Readmissao.xls";
            if (AbrFile.ShowDialog() == DialogResult.OK)
            {
                FPathExcel = AbrFile.FileName;
                carrList();
                MessageBox.Show("Para evitar problemas com data, favor formatar as colunas do excel com esse conteúdo no formato Texto.", "ATENÇÃO!!!", 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            AbrFile.Dispose();
        }

        /// <summary>
        /// Applies the grid in three passes: servidor data, then vínculo validation, then vínculo
        /// creation. A failed pass puts the annotated rows back in the grid and returns, so the
        /// user can fix the sheet and retry. Everything requires the authorization checked with
        /// level 6.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Usuario objUso = new Usuario();
            if (forms.frmLogin.Autoriza(objUso, 6))
            {
                DataTable tblAux = null;
                // Fills tblAux by reference. It is later read as a map from "S."+field name in
                // NOME_CAMPO to a spreadsheet column alias in APEL_EMCOL, and is used to build new
                // Servidor objects from a row.
                forms.frmCampConfgAv.getTblConsDir("SV.CODIG_VINCU = '-1'", null, null, null, true, -1, ref tblAux);
                classes.utils.inicParada("Aguarde, validando o cadastro inicial...");
                // Works on a table taken from the grid, so the observations written here are what
                // the grid shows if validation fails.
                DataTable tblOrigem = classes.utils.getTblDGV(listServidor);
                bool ValidoT1 = tblOrigem.Rows.Count > 0;
                bool ImportoT1 = false;

                // Receives the existing servidor key for each row; the vínculo pass copies it into
                // CODIG_SERVI.
                if (!comum.Funcoes.columExist(tblOrigem, "CODIG_SERVI"))
                    tblOrigem.Columns.Add("CODIG_SERVI");

                Servidor objServidor;
                object CodigServi;
                // Once a row fails in this first loop, the flag is not reset, so ValidoT1 stays
                // false for the rest of the pass.
                bool ValidoT1_ok = true;
                DataRow drAux;
                classes.Migracao objMigServ = new classes.Migracao();
                // Collects only the new servidores (CPF not found) that pass validation. Their
                // columns mirror the Servidor fields.
                objMigServ.TblServidor = new DataTable();
                objMigServ.addCposObjTbl(new Servidor(), ref objMigServ.TblServidor);
                string Observ = "";
                DataTable tblConfi = comum.Funcoes.getTblCsv(getNomArqConfReadm(), ';');
                // The spreadsheet column holding CPF, resolved through the association file.
                string ApelCPF = frmMigraPlanilha.getNovNomCpo(tblConfi, "CPF", true);
                foreach (DataRow dr in tblOrigem.Rows)
                {
                    // Called once per row between inicParada and finalParada.
                    classes.utils.cancParada(tblOrigem.Rows.Count, false);
                    Observ = "";
                    // When the CPF check fails, the row is still accepted if its digits match a
                    // registered servidor; only rows with no match are marked as errors.
                    if (!Funcao.cpf_cnpjOK(dr[ApelCPF].ToString()))
                    {
                        objServidor = new Servidor();
                        CodigServi = Funcao.soNumero(dr[ApelCPF].ToString());
                        objServidor = objServidor.getServidor(CodigServi);
                        if (Funcao.chavNula(objServidor))
                        {
                            ValidoT1_ok = false;
                            dr["OBSERVACAO"] = "Campo CPF vazio ou com CPF incorreto!!!";
                        }
                        else if (dr["CODIG_SERVI"].ToString().Equals(""))
                            dr["CODIG_SERVI"] = ((SYRELINField)objServidor.Chave).Value.ToString();
                        objServidor = null;
                    }
                    else
                    {
                        objServidor = new Servidor();
                        CodigServi = Funcao.soNumero(dr[ApelCPF].ToString());
                        objServidor = objServidor.getServidor(CodigServi);
                        // A valid CPF that is not registered becomes a new servidor. Each Servidor
                        // field is filled from the spreadsheet column that tblAux maps to it, and
                        // fields without a mapped column keep their defaults.
                        if (Funcao.chavNula(objServidor))
                        {
                            objServidor = new Servidor();
                            foreach (SYRELINField objCampo in objServidor.Campos)
                            {
                                drAux = utils.getLinhaTBL(tblAux, "NOME_CAMPO", "S." + objCampo.NomField);
                                if (drAux != null)
                                    if (comum.Funcoes.columExist(dr, drAux["APEL_EMCOL"].ToString()))
                                        objCampo.Value = dr[drAux["APEL_EMCOL"].ToString()].ToString();
                            }
                            if (((SYRELINField)objServidor.Nome).Value.ToString().Equals(""))
                            {
                                dr["OBSERVACAO"] = "Campo Nome do servidor vazio!!!";
                                ValidoT1_ok = false;
                            }
                            else if (!frmServi.valCadServ(objServidor, ref Observ))
                            {
                                dr["OBSERVACAO"] = Observ;
                                ValidoT1_ok = false;
                            }
                            else
                            {
                                drAux = objMigServ.TblServidor.NewRow();
                                utils.setVlrDR_obj(drAux, objServidor);
                                objMigServ.TblServidor.Rows.Add(drAux);
                            }
                        }
                        else
                        {
                            dr["OBSERVACAO"] = "O CPF Já consta no sistema!!!";
                            if (dr["CODIG_SERVI"].ToString().Equals(""))
                                dr["CODIG_SERVI"] = ((SYRELINField)objServidor.Chave).Value.ToString();
                        }

                        objServidor = null;
                    }
                    if (!ValidoT1_ok)
                        if (ValidoT1)
                            ValidoT1 = false;
                }
                tblAux.Dispose();
                tblAux = null;
                classes.utils.finalParada();
                // Any failing row stops before anything is written. The grid is rebound to the
                // annotated table.
                if (!ValidoT1)
                {
                    listServidor.DataSource = tblOrigem;
                    MessageBox.Show("Foram encontrada inconsistências. Verifique as observações na última coluna da listagem...", "Sistema de Gestão", 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tblOrigem.Dispose();
                    return;
                }
                if (MessageBox.Show("Deseja mesmo incluir todos da listagem?", "Sistema de Gestão",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    tblOrigem.Dispose();
                    return;
                }
                ImportoT1 = true;
                // The new servidores are migrated before the vínculo pass, because that pass looks
                // each CPF up again with getServidor to get CODIG_SERVI and the current matrícula.
                objMigServ.migraServidor(true);
                objMigServ = null;
                classes.utils.inicParada("Aguarde, validando a relação...");

                ValidoT1_ok = true;
                // Starts a fresh validity count for the vínculo pass. In this pass ValidoT1_ok is
                // reset for each row.
                ValidoT1 = tblOrigem.Rows.Count > 0;
                // The code tables are loaded once, so each row's code checks are in-memory
                // lookups.
                DataSet tblCargo = classes.infoBD.ObjConexao.getDataSet("select CODIG_CARGO from CARGO", ref classes.infoBD.Conn);
                DataSet tblSecre = classes.infoBD.ObjConexao.getDataSet("select CODIG_SECRE from SECRETARIA", ref classes.infoBD.Conn);
                DataSet tblSecao = classes.infoBD.ObjConexao.getDataSet("select CODIG_SECAO from SECAO", ref classes.infoBD.Conn);
                DataSet tblSetor = classes.infoBD.ObjConexao.getDataSet("select CODIG_SETOR from SETOR", ref classes.infoBD.Conn);
                int MatrSeq = 0;
                int MatrQtde = 0;
                // When the company CNPJ is one of the two listed values, every SEQUENCIAL row asks
                // getMatrSeq for its own number. Otherwise only the first one does, and later rows
                // count up from it.
                bool MatrConsecutiva = (Empresa.Cnpj.Equals("04873592000107") || Empresa.Cnpj.Equals("05105283000150"));
                if (!comum.Funcoes.columExist(tblOrigem, "NOVA_MATRICULA"))
                    tblOrigem.Columns.Add("NOVA_MATRICULA");
                string ApelCpoSecao;
                // Admission dates are read from NOVA_ADMISSAO when the sheet has it, otherwise
                // from the column mapped to it.
                ApelCpoSecao = "NOVA_ADMISSAO";
                if (!comum.Funcoes.columExist(tblOrigem, ApelCpoSecao))
                    ApelCpoSecao = frmMigraPlanilha.getNovNomCpo(tblConfi, "NOVA_ADMISSAO", true);
                // kept apart: ApelCpoSecao is reused for the flag columns of each row below
                string apelAdmis = ApelCpoSecao;
                int codSecr = 0;
                int nroMaxCont = 0;
                int nroQtdCont = 0;
                // Holds the remaining contract vacancies of each secretaria as text. For example,
                // a limit of 10 with 7 in use gives "3", a limit of 5 with 8 in use is clamped to
                // "0", and no limit (0 or less) gives "999999".
                tblSecre.Tables[0].Columns.Add("CONTR_DISPO");
                DataTable tblContr = null;
                foreach (DataRow dr in tblSecre.Tables[0].Rows)
                {
                    nroMaxCont = frmServiVincul.getLimitContr(dr["CODIG_SECRE"].ToString(), ref codSecr, ref nroQtdCont);
                    if (nroMaxCont > 0)
                    {
                        nroMaxCont -= UnidOrcam.getQtdContr(codSecr, nroQtdCont, "", ref tblContr);
                        if (nroMaxCont < 0) nroMaxCont = 0;
                        dr["CONTR_DISPO"] = nroMaxCont.ToString();
                    }
                    else
                        dr["CONTR_DISPO"] = "999999";
                }
                // Rows are checked in order: matrícula, date, CPF, cargo, function, secretaria,
                // secao, vínculo, then contract vacancies. Each later check runs only while the
                // row is still valid, so each row shows only its first error.
                foreach (DataRow dr in tblOrigem.Rows)
                {
                    classes.utils.cancParada(tblOrigem.Rows.Count, false);
                    // Clears the messages from the first pass, including "O CPF Já consta no
                    // sistema!!!", which is expected for readmissions.
                    dr["OBSERVACAO"] = "";
                    ValidoT1_ok = true;
                    // A blank matrícula means it will be derived later. A given one must not exist
                    // yet; setVlrObjChave returning true means it was found.
                    if (dr["NOVA_MATRICULA"].ToString().Equals(""))
                        dr["NOVA_MATRICULA"] = "SEQUENCIAL";
                    else
                    {
                        ServiVincul objServiVinc = new ServiVincul();
                        ((SYRELINField)objServiVinc.CodVincul).Value = dr["NOVA_MATRICULA"].ToString();
                        if (objServiVinc.setVlrObjChave())
                        {
                            dr["OBSERVACAO"] = "Essa matrícula já consta no sistema";
                            ValidoT1_ok = false;
                        }
                        objServiVinc = null;
                    }
                    if (!Funcao.valData(dr[ApelCpoSecao].ToString()))
                    {
                        dr["OBSERVACAO"] = "Nova Admissão vazia ou com data invalida!!!";
                        ValidoT1_ok = false;
                    }
                    else if (!Funcao.cpf_cnpjOK(dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "CPF", true)].ToString()))
                    {
                        dr["OBSERVACAO"] = "Campo CPF vazio ou com CPF incorreto!!!";
                        ValidoT1_ok = false;
                    }

                    else
                    {
                        drAux = utils.getLinhaTBL(tblCargo.Tables[0], "CODIG_CARGO", dr[frmMigraPlanilha.getNovNomCpo(tblConfi,
                            "CARGO_CODIGO", true)].ToString());
                        if (drAux == null)
                        {
                            dr["OBSERVACAO"] = "Codigo do cargo nao encontrado na tabela de cargos!!!";
                            ValidoT1_ok = false;
                        }
                        else if (comum.Funcoes.columExist(dr, frmMigraPlanilha.getNovNomCpo(tblConfi, "FUNCAO_CODIGO", true)))
                        {
                            drAux = utils.getLinhaTBL(tblCargo.Tables[0], "CODIG_CARGO", dr[frmMigraPlanilha.getNovNomCpo(tblConfi,
                                "FUNCAO_CODIGO", true)].ToString());
                            if (drAux == null)
                            {
                                dr["OBSERVACAO"] = "Codigo da funcao nao encontrado na tabela de cargos!!!";
                                ValidoT1_ok = false;
                            }
                        }
                        if (ValidoT1_ok)
                        {
                            drAux = utils.getLinhaTBL(tblSecre.Tables[0], "CODIG_SECRE", dr[frmMigraPlanilha.getNovNomCpo(tblConfi,
                                "SECRETARIA_CODIGO", true)].ToString());
                            if (drAux == null)
                            {
                                dr["OBSERVACAO"] = "Codigo da secretaria nao encontrado na tabela de secretarias!!!";
                                ValidoT1_ok = false;
                            }
                            else
                            {
                                // The counter is shared by all rows of the same secretaria in this
                                // batch, so earlier contract admissions use up vacancies for later ones.
                                // Secretarias marked 999999 are never decremented.
                                nroMaxCont = comum.Funcoes.StrToInt(drAux["CONTR_DISPO"].ToString());
                            }
                        }
                        if (ValidoT1_ok)
                        {
                            // SETOR_CODIGO is checked against the SECAO table and VINCULO_CODIGO
                            // against the SETOR table, following the aliases in getSQLPlanReadm.
                            drAux = utils.getLinhaTBL(tblSecao.Tables[0], "CODIG_SECAO", dr[frmMigraPlanilha.getNovNomCpo(tblConfi,
                                "SETOR_CODIGO", true)].ToString());
                            if (drAux == null)
                            {
                                dr["OBSERVACAO"] = "Codigo do Setor nao encontrado na tabela de setores!!!";
                                ValidoT1_ok = false;
                            }
                        }
                        if (ValidoT1_ok)
                        {
                            drAux = utils.getLinhaTBL(tblSetor.Tables[0], "CODIG_SETOR", dr[frmMigraPlanilha.getNovNomCpo(tblConfi,
                                "VINCULO_CODIGO", true)].ToString());
                            if (drAux == null)
                            {
                                dr["OBSERVACAO"] = "Codigo do Vinculo nao encontrado na tabela de vínculos!!!";
                                ValidoT1_ok = false;
                            }
                        }
                        // Only vínculos whose SetVinc value is "3" use contract vacancies. For
                        // example, with CONTR_DISPO "2" the first such row lowers it to "1", the
                        // second to "0", and a third fails. A value of 999999 is never lowered.
                        if (ValidoT1_ok && (!nroMaxCont.Equals("999999")))
                        {
                            Setor objVinc = new Setor();
                            ((SYRELINField)objVinc.Chave).Value = dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "VINCULO_CODIGO", true)].ToString();
                            objVinc.setVlrObjChave();
                            if (((SYRELINField)objVinc.SetVinc).Value.ToString().Equals("3"))
                            {
                                if (!(nroMaxCont > 0))
                                {
                                    dr["OBSERVACAO"] = "A quantidade de vagas de contratados seria excedida com essa admissão!!!";
                                    ValidoT1_ok = false;
                                }
                                else if (nroMaxCont != 999999)
                                {
                                    drAux = utils.getLinhaTBL(tblSecre.Tables[0], "CODIG_SECRE", dr[frmMigraPlanilha.getNovNomCpo(tblConfi,
                                        "SECRETARIA_CODIGO", true)].ToString());
                                    // Writing the decrement back to the secretaria row is what
                                    // makes later rows in this batch see fewer vacancies.
                                    drAux["CONTR_DISPO"] = (nroMaxCont - 1).ToString();
                                }
                            }
                            objVinc = null;
                        }

                        drAux = null;

                        // Fills CODIG_SERVI for every valid row, including servidores created in
                        // the first pass. A CPF that still has no match only gets an observation.
                        if (ValidoT1_ok)
                        {
                            objServidor = new Servidor();
                            CodigServi = Funcao.soNumero(dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "CPF", true)].ToString());
                            objServidor = objServidor.getServidor(CodigServi);
                            if (!Funcao.chavNula(objServidor))
                            {
                                dr["CODIG_SERVI"] = ((SYRELINField)objServidor.Chave).Value.ToString();
                                // SEQUENCIAL matrículas are derived only when the servidor already
                                // has one. For example, if getMatrSeq returns "00120" on the first
                                // row, MatrSeq becomes 120 and MatrQtde 5, so the next rows get
                                // "00121", "00122", and so on.
                                if (dr["NOVA_MATRICULA"].ToString().ToUpper().Equals("SEQUENCIAL"))
                                    if (!((SYRELINField)objServidor.Matricula).Value.ToString().Equals(""))
                                    {
                                        if (MatrSeq == 0 | MatrConsecutiva)
                                        {
                                            dr["NOVA_MATRICULA"] =
                                                frmServiVincul.getMatrSeq(((SYRELINField)objServidor.Matricula).Value.ToString(), null);
                                            if (!MatrConsecutiva)
                                                MatrSeq = comum.Funcoes.StrToIntDef(dr["NOVA_MATRICULA"].ToString(), 0);
                                            MatrQtde = dr["NOVA_MATRICULA"].ToString().Length;
                                        }
                                        else
                                        {
                                            MatrSeq++;
                                            dr["NOVA_MATRICULA"] = MatrSeq.ToString().PadLeft(MatrQtde, '0');
                                        }
                                    }
                            }
                            else
                                dr["OBSERVACAO"] = "Dados pessoais nao encontrado para o CPF: " +
                                        dr["CPF"].ToString() + "!!!";
                            CodigServi = null;
                            objServidor = null;
                        }
                    }

                    if (!ValidoT1_ok)
                        if (ValidoT1)
                            ValidoT1 = false;
                }
                classes.utils.finalParada();
                tblConfi.Dispose();
                // A failure here happens after the new servidores were already migrated, so a
                // retry will find them registered.
                if (!ValidoT1)
                {
                    listServidor.DataSource = tblOrigem;
                    MessageBox.Show("Foram encontrada inconsistências. Verifique as observações na última coluna da listagem...", "Sistema de Gestão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tblOrigem.Dispose();
                    return;
                }
                if (!ImportoT1)
                    if (MessageBox.Show("Deseja mesmo incluir todos da listagem?", "Sistema de Gestão",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    tblOrigem.Dispose();
                    return;
                }

                // Builds one ServiVincul row per grid row, using each standard name's mapped
                // column.
                classes.utils.inicParada("Aguarde, ajustando os vínculos...");
                DataTable tblVinc = new DataTable();
                objMigServ = new classes.Migracao();
                objMigServ.addCposObjTbl(new ServiVincul(), ref tblVinc);
                foreach (DataRow dr in tblOrigem.Rows)
                {
                    classes.utils.cancParada(tblOrigem.Rows.Count, false);
                    drAux = tblVinc.NewRow();
                    drAux["CODIG_SERVI"] = dr["CODIG_SERVI"].ToString();
                    // SEQUENCIAL rows leave CODIG_VINCU unset in the new row.
                    if (!dr["NOVA_MATRICULA"].ToString().ToUpper().Equals("SEQUENCIAL"))
                        drAux["CODIG_VINCU"] = dr["NOVA_MATRICULA"].ToString().ToUpper().Trim();
                    drAux["DTADM_SERVI"] = dr[apelAdmis].ToString();
                    drAux["CODIG_CARGO"] = dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "CARGO_CODIGO", true)].ToString();
                    if (comum.Funcoes.columExist(dr, frmMigraPlanilha.getNovNomCpo(tblConfi, "NIVEL_CODIGO", true)))
                        drAux["NIVEL_SERVI"] = dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "NIVEL_CODIGO", true)].ToString();
                    if (comum.Funcoes.columExist(dr, frmMigraPlanilha.getNovNomCpo(tblConfi, "FUNCAO_CODIGO", true)))
                        drAux["FUNCA_SERVI"] = dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "FUNCAO_CODIGO", true)].ToString();
                    drAux["CODIG_EMPRE"] = dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "SECRETARIA_CODIGO", true)].ToString();
                    drAux["SECAO_SERVI"] = dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "SETOR_CODIGO", true)].ToString();
                    drAux["CODIG_SETOR"] = dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "VINCULO_CODIGO", true)].ToString();
                    // If both QTHOR_MES and HORA_MES columns exist, HORA_MES is assigned last and
                    // wins.
                    if (comum.Funcoes.columExist(dr, frmMigraPlanilha.getNovNomCpo(tblConfi, "QTHOR_MES", true)))
                    {
                        drAux["QTHOR_MES"] = Funcao.fmtNum(dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "QTHOR_MES", true)].ToString());
                    }
                    if (comum.Funcoes.columExist(dr, frmMigraPlanilha.getNovNomCpo(tblConfi, "HORA_MES", true)))
                        drAux["QTHOR_MES"] = Funcao.fmtNum(dr[frmMigraPlanilha.getNovNomCpo(tblConfi, "HORA_MES", true)].ToString());
                    // FINAL_CONTR is read by its literal name, without the association file.
                    if (comum.Funcoes.columExist(dr, "FINAL_CONTR"))
                        drAux["FINAL_CONTR"] = dr["FINAL_CONTR"].ToString();

                    // Each flag is copied only when it holds an accepted code: "1" or "2" for the
                    // first three flags, "1" to "3" for TPPRE_VINCU. Any other value leaves the
                    // field unset. ApelCpoSecao is reused for each flag's column name.
                    ApelCpoSecao = frmMigraPlanilha.getNovNomCpo(tblConfi, "HORIS_SERVI", true);
                    if (comum.Funcoes.columExist(tblOrigem, ApelCpoSecao))
                        if (dr[ApelCpoSecao].ToString().Equals("1") || dr[ApelCpoSecao].ToString().Equals("2"))
                            drAux["HORIS_SERVI"] = dr[ApelCpoSecao].ToString();
                    ApelCpoSecao = frmMigraPlanilha.getNovNomCpo(tblConfi, "APLIC_TRIEN", true);
                    if (comum.Funcoes.columExist(tblOrigem, ApelCpoSecao))
                        if (dr[ApelCpoSecao].ToString().Equals("1") || dr[ApelCpoSecao].ToString().Equals("2"))
                            drAux["APLIC_TRIEN"] = dr[ApelCpoSecao].ToString();
                    ApelCpoSecao = frmMigraPlanilha.getNovNomCpo(tblConfi, "APLIC_QUINQ", true);
                    if (comum.Funcoes.columExist(tblOrigem, ApelCpoSecao))
                        if (dr[ApelCpoSecao].ToString().Equals("1") || dr[ApelCpoSecao].ToString().Equals("2"))
                            drAux["APLIC_QUINQ"] = dr[ApelCpoSecao].ToString();
                    ApelCpoSecao = frmMigraPlanilha.getNovNomCpo(tblConfi, "TPPRE_VINCU", true);
                    if (comum.Funcoes.columExist(tblOrigem, ApelCpoSecao))
                        if (dr[ApelCpoSecao].ToString().Equals("1") || dr[ApelCpoSecao].ToString().Equals("2") ||
                            dr[ApelCpoSecao].ToString().Equals("3"))
                            drAux["TPPRE_VINCU"] = dr[ApelCpoSecao].ToString();
                    tblVinc.Rows.Add(drAux);
                }
                tblOrigem.Dispose();
                tblOrigem = null;
                classes.utils.finalParada();

                // With ComMsgErro set, the migration reports its own errors. Records it rejects as
                // already present are collected in TblRetSVRept and listed at the end.
                objMigServ.TblServVinc = tblVinc;
                objMigServ.ComMsgErro = true;
                objMigServ.migraVincu();
                if (MessageBox.Show("Deseja manter os Eventos fixos do vínculo anterior?", "Sistema de Gestão",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    classes.utils.inicParada("Aguarde, lancando os eventos fixos...");
                    DataSet tblVincAnt = null;
                    string CodVinc;
                    SYRELINClassBD objAuxServi;
                    // Walks the migrated vínculo table and copies the fixed events of each
                    // servidor's previous vínculo to the new one.
                    foreach (DataRow dr in objMigServ.TblServVinc.Rows)
                    {
                        classes.utils.cancParada(objMigServ.TblServVinc.Rows.Count, false);
                        CodVinc = "";
                        // Finds the servidor's most recent other vínculo by admission date.
                        // Doubling single quotes keeps the values inside the SQL string literals.
                        tblVincAnt = infoBD.ObjConexao.getDataSet("select SV.CODIG_VINCU from SERVI_VINCU " +
                            "SV where SV.CODIG_SERVI = '" + dr["CODIG_SERVI"].ToString().Replace("'", "''") + "' " +
                            "and SV.CODIG_VINCU <> '" + dr["CODIG_VINCU"].ToString().Replace("'", "''") +
                            "' order by DTADM_SERVI desc", ref classes.infoBD.Conn);
                        if (tblVincAnt.Tables[0].Rows.Count > 0)
                            CodVinc = tblVincAnt.Tables[0].Rows[0]["CODIG_VINCU"].ToString();
                        if (!CodVinc.Equals(""))
                        {
                            tblVincAnt.Dispose();
                            tblVincAnt = null;
                            tblVincAnt = infoBD.ObjConexao.getDataSet("select EF.* from EVEN_FIXO EF where " +
                                "EF.CODIG_VINCU = '" + CodVinc.Replace("'", "''") + "'", ref classes.infoBD.Conn);
                            foreach (DataRow dr2 in tblVincAnt.Tables[0].Rows)
                            {
                                objAuxServi = new EventFixo();
                                Funcao.setValueClassBD(ref objAuxServi, dr2);
                                ((SYRELINField)((EventFixo)objAuxServi).Matricula).Value = dr["CODIG_VINCU"].ToString();
                                // An event is inserted only when the new matrícula does not
                                // already have that key, so running the copy again adds no
                                // duplicates. The object is filled again from dr2 before the
                                // insert.
                                if (!objAuxServi.setVlrObjChave())
                                {
                                    objAuxServi = new EventFixo();
                                    Funcao.setValueClassBD(ref objAuxServi, dr2);
                                    ((SYRELINField)((EventFixo)objAuxServi).Matricula).Value = dr["CODIG_VINCU"].ToString();
                                    objAuxServi.inserir();
                                }
                                objAuxServi = null;
                            }
                        }
                    }
                    classes.utils.finalParada();
                }
                tblVinc.Dispose();
                // Lists the records the vínculo migration reported as already in the system, so
                // the user sees which rows were not included.
                if (objMigServ.TblRetSVRept != null)
                    if (objMigServ.TblRetSVRept.Rows.Count > 0)
                    {
                        Funcao.msgErroSimpl("Houve retorno de registro que não foi incluido. Clique no Ok para ver a relação");
                        forms.frmCargo.exbRelFunc(objMigServ.TblRetSVRept, "Registros que já constava no sistema!");
                    }
                objMigServ = null;
            }
            objUso = null;
        }

        /// <summary>
        /// Releases the required-column list when the form closes; the form is not meant to load
        /// spreadsheets after closing.
        /// </summary>
        private void frmAdmMassa_FormClosing(object sender, FormClosingEventArgs e)
        {
            listColObrig.Clear();
            listColObrig = null;
        }

        /// <summary>
        /// Disposes the designer container, then lets frmDialogo release the inherited controls.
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
        /// The grid is read-only and has no blank new-row line, so every grid row is a spreadsheet
        /// record. Aplicar starts disabled until carrList enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFiltFunc = new System.Windows.Forms.Button();
            this.btnAbrExcel = new System.Windows.Forms.Button();
            this.listServidor = new System.Windows.Forms.DataGridView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listServidor)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(610, 4);
            this.btnOk.Size = new Size(92, 23);
            this.btnOk.Text = "&Aplicar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new Point(705, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new Point(4, 536);
            this.panel2.Size = new Size(786, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listServidor);
            this.panel1.Controls.Add(this.btnAbrExcel);
            this.panel1.Controls.Add(this.btnFiltFunc);
            this.panel1.Size = new Size(786, 526);
            // 
            // btnFiltFunc
            // 
            this.btnFiltFunc.Location = new Point(4, 4);
            this.btnFiltFunc.Name = "btnFiltFunc";
            this.btnFiltFunc.Size = new Size(326, 23);
            this.btnFiltFunc.TabIndex = 101;
            this.btnFiltFunc.Text = "Gerar uma planilha padronizada através de Filtro";
            this.btnFiltFunc.UseVisualStyleBackColor = true;
            this.btnFiltFunc.Click += new System.EventHandler(this.btnFiltFunc_Click);
            // 
            // btnAbrExcel
            // 
            this.btnAbrExcel.Location = new Point(333, 4);
            this.btnAbrExcel.Name = "btnAbrExcel";
            this.btnAbrExcel.Size = new Size(277, 23);
            this.btnAbrExcel.TabIndex = 102;
            this.btnAbrExcel.Text = "Abrir uma planilha padronizada já existente";
            this.btnAbrExcel.UseVisualStyleBackColor = true;
            this.btnAbrExcel.Click += new System.EventHandler(this.btnAbrExcel_Click);
            // 
            // listServidor
            // 
            this.listServidor.AllowUserToAddRows = false;
            this.listServidor.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listServidor.Location = new Point(5, 32);
            this.listServidor.Name = "listServidor";
            this.listServidor.ReadOnly = true;
            this.listServidor.RowHeadersWidth = 25;
            this.listServidor.Size = new Size(774, 487);
            this.listServidor.TabIndex = 103;
            // 
            // frmAdmMassa
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(794, 572);
            this.Name = "frmAdmMassa";
            this.Text = "Readmissão em massa de Planilha do Excel Padronizada";
            this.FormClosing += new FormClosingEventHandler(this.frmAdmMassa_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listServidor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
