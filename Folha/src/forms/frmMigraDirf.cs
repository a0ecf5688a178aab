/*
 * Builds a mail-merge spreadsheet of per-beneficiary annual income figures by reading the DIRF
 * Firebird database and merging it into a spreadsheet produced by the payroll. The constructor
 * derives the DIRF database path from the fiscal year and CNPJ, and for the newer layout it
 * prefixes the local Firebird 2.5 port read from firebird.conf. Pressing OK opens the connection
 * through carrBD, which stores it in the shared ConnAntigo and objConexaoAntigo fields. It then
 * runs ate2015 or apos2015, depending on which DIRF schema matches the year. Both routines reset
 * the spreadsheet totals, add the DIRF beneficiaries it lacks, and accumulate the DIRF values into
 * each row. They then write MalaDiretaDIRF.xls next to the input spreadsheet, offer to pass it to
 * frmPortalCedC, and delete the input spreadsheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Dialog built on frmDialogo; btnOk, btnFechar, panel1 and panel2 come from that base, because
    /// this class only positions them and wires btnOk.
    /// </summary>
    public class frmMigraDirf : frmDialogo
    {
        /// <summary>
        /// Fiscal year passed to the constructor; it names the payroll spreadsheet, fills
        /// EXERC_ATUAL in new rows, and picks the schema in btnOk_Click.
        /// </summary>
        private int FExercAtual = 0;
        /// <summary>
        /// Designer container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label2;
        private TextBox edtExcelCedulaC2;
        private Label label1;
        private TextBox edtBDDirf;

        /// <summary>
        /// exerc is the fiscal year being reported, and cnpj is appended raw into the DIRF file
        /// name, so getCNPJPath can later cut it back out of the same text.
        /// </summary>
        public frmMigraDirf(int exerc, string cnpj)
        {
            FExercAtual = exerc;
            // The DIRF program folder and file are named after the following year; FExercAtual
            // keeps the original. For example, exerc 2015 gives
            // Dirf2016\DADOS\DIRF2016<cnpj>2015.FDB.
            exerc = exerc + 1;
            InitializeComponent();

            string edt = @"C:\Arquivos de Programas RFB\Dirf" + exerc.ToString() + @"\DADOS\DIRF" + exerc.ToString() + cnpj + (exerc - 1).ToString() + ".FDB";

            // From folder year 2016 (fiscal year 2015, the same split btnOk_Click uses), the
            // database sits under db instead of DADOS. It is reached through a host/port:path
            // Firebird connection string such as localhost/3050:C:\...\db\DIRF2016<cnpj>2015.FDB.
            if (exerc >= 2016)
            {
                edt = edt.Replace("DADOS\\DIRF", "db\\DIRF");
                string porta = getPortaFB2_5();
                // With no port found, edtBDDirf keeps its designer text.
                if (porta.Equals("") != true)
                    edtBDDirf.Text = "localhost/" + porta + ":" + edt;
            }
            else
                edtBDDirf.Text = edt;

            // The existence check uses the plain file path, not the host/port string, so it works
            // for both layouts. A missing file only shows a message; the dialog still opens.
            if (System.IO.File.Exists(edt) == false)
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Arquivo de Base de Dados DIRF não foi encontrado na pasta de instalação DIRF!!!");

            // Payroll-generated spreadsheet expected beside the executable, e.g.
            // malaCedulaC2015.xls for fiscal year 2015.
            edt = Application.StartupPath + "\\malaCedulaC" + FExercAtual.ToString() + ".xls";
            edtExcelCedulaC2.Text = edt;
        }

        /// <summary>
        /// Locates a Firebird 2.5 install by the presence of bin\isql.exe, first under the
        /// ProgramFiles special folder and then under the three fixed roots in order. It returns
        /// the port from the first RemoteServicePort line of its firebird.conf. It returns an empty
        /// string when no install is found or when no such line exists.
        /// </summary>
        private string getPortaFB2_5()
        {
            string result = "";
            string[] dirAPs = new string[]{"C:\\Arquivos de Programas (x86)",
                                           "C:\\Program Files",
                                           "C:\\Program Files (x86)"};
            string firbird = "\\Firebird\\Firebird_2_5";
            string CaminhoInstFb = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + firbird;
            bool encontrou = System.IO.File.Exists(CaminhoInstFb + "\\bin\\isql.exe");

            if (encontrou == false)
            {
                // The loop bound 3 matches the length of dirAPs; the first root holding isql.exe
                // wins.
                for (int i = 0; i < 3; i++)
                    if (System.IO.File.Exists(dirAPs[i] + firbird + "\\bin\\isql.exe"))
                    {
                        CaminhoInstFb = dirAPs[i] + firbird;
                        encontrou = true;
                        break;
                    }
            }

            if (encontrou == false)
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Não foi encontrado o Firebird 2.5 instalado!!!");
            else {
                // firebird.conf is read line by line until the first line mentioning
                // RemoteServicePort, with or without a space before the equals sign.
                System.IO.StreamReader stream = new System.IO.StreamReader(CaminhoInstFb + "\\firebird.conf");
                string l = stream.ReadLine();
                while (l != null)
                {
                    if ((l.IndexOf("RemoteServicePort=") >= 0) || (l.IndexOf("RemoteServicePort =") >= 0))
                    {
                        result = l;
                        // A line starting with # is the commented-out setting, so Firebird's
                        // default 3050 is used. Otherwise soNumero keeps the digits, e.g.
                        // "RemoteServicePort = 3051" gives "3051".
                        if (result.ToUpper().Substring(0, 1).Equals("#"))
                            result = "3050";
                        else
                            result = Componentes.SYRELIN.Bases.Funcao.soNumero(result);
                        break;
                    }
                    l = stream.ReadLine();
                }
                stream.Close();
                stream.Dispose();
                stream = null;
            }

            return result;
        }

        #region Nova Conexão
        /// <summary>
        /// Connection shared by carrBD with ate2015 and apos2015, which pass it by ref to
        /// getDataSet; nothing here closes it.
        /// </summary>
        private IDbConnection ConnAntigo;
        private Componentes.SYRELIN.Bases.Conexao objConexaoAntigo;

        /// <summary>
        /// Opens the DIRF database named in edtBDDirf (a file path or a host/port:path string) as a
        /// Firebird connection. It returns false after showing the exception message, and
        /// btnOk_Click then stops before any spreadsheet work.
        /// </summary>
        private bool carrBD()
        {
            bool result = false;

            objConexaoAntigo = new Componentes.SYRELIN.Bases.Conexao(Componentes.SYRELIN.Bases.Conexao.Banco.Firebird, "FOLHA", edtBDDirf.Text, "SYSDBA", "masterkey");
            ConnAntigo = objConexaoAntigo.getConexao();
            try
            {
                // getConexao may hand back a connection already open, so Open is only called when
                // it is not.
                if (ConnAntigo.State != ConnectionState.Open)
                    ConnAntigo.Open();
                result = true;
            }
            catch (System.Exception exp)
            {

                MessageBox.Show("Erro ao tentar abrir a conexão: " + exp.Message);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Migration for fiscal years before 2015, whose DIRF tables (DIRF_ITENS, BENEFICIARIOS,
        /// ISENTOS) store the beneficiary number without its last two digits. Every lookup here
        /// therefore strips two digits from the spreadsheet CPF, and new rows get them regenerated.
        /// </summary>
        private void ate2015()
        {
            string SQL;
            DataTable tblExcel;
            DataSet infoDirf, ISENTOS;
            DataRow linha;
            string documento;
            string CnpjInst, DescrInst;
            Instituicao clInst = new Instituicao();
            string digit;
            double totXIll, totDirf13, totDedu13;
            DataRow[] linhas;
            string arqSaid = "";

            // With no payroll spreadsheet present, an empty one with the DIRF column set is
            // written first, so getTblExcel below always has a file to read.
            if (System.IO.File.Exists(edtExcelCedulaC2.Text) == false)
            {
                System.Data.DataTable modTbl = new DataTable(); 
                frmDirf.addColTBLDirf(ref modTbl);
                ModelPers.getExcelTbl(modTbl, edtExcelCedulaC2.Text, true, "", true);
                modTbl.Dispose();
            }

            // OK stays disabled until the output file has been written.
            btnOk.Enabled = false;
            // One row per beneficiary, tax code and 13th-salary values, with the twelve monthly
            // columns summed into yearly totals. Because the 13th-salary values are in the group
            // by, one beneficiary can yield several rows, which the adjustment loop later adds
            // together.
            SQL = "select ITDIRF.E_NR_PF_PJ as DOCUMENTO, BEN.NM_NM_EMPR as DESCRICAO, ITDIRF.TRIB_TRIBU, ITDIRF.VL_RENDIME_13, ITDIRF.VL_DEDUCAO_13, ITDIRF.VL_RETIDO_13 as IRRF_DECIMO, "
                + "sum(VL_RENDIME_JAN+VL_RENDIME_FEV+VL_RENDIME_MAR+VL_RENDIME_ABR+VL_RENDIME_MAI+"
                + "VL_RENDIME_JUN+VL_RENDIME_JUL+VL_RENDIME_AGO+VL_RENDIME_SET+VL_RENDIME_OUT+"
                + "VL_RENDIME_NOV+VL_RENDIME_DEZ) as TOTAL_REND, "
                + "sum(VL_DEDUCAO_PO_JAN+VL_DEDUCAO_PO_FEV+VL_DEDUCAO_PO_MAR+VL_DEDUCAO_PO_ABR+VL_DEDUCAO_PO_MAI+"
                + "VL_DEDUCAO_PO_JUN+VL_DEDUCAO_PO_JUL+VL_DEDUCAO_PO_AGO+VL_DEDUCAO_PO_SET+VL_DEDUCAO_PO_OUT+"
                + "VL_DEDUCAO_PO_NOV+VL_DEDUCAO_PO_DEZ) as TOTAL_INSS, "
                + "sum(VL_RETIDO_JAN+VL_RETIDO_FEV+VL_RETIDO_MAR+VL_RETIDO_ABR+VL_RETIDO_MAI+"
                + "VL_RETIDO_JUN+VL_RETIDO_JUL+VL_RETIDO_AGO+VL_RETIDO_SET+VL_RETIDO_OUT+"
                + "VL_RETIDO_NOV+VL_RETIDO_DEZ) as TOTAL_IRRF, "
                + "sum(VL_DEDUCAO_PA_JAN+VL_DEDUCAO_PA_FEV+VL_DEDUCAO_PA_MAR+VL_DEDUCAO_PA_ABR+VL_DEDUCAO_PA_MAI+"
                + "VL_DEDUCAO_PA_JUN+VL_DEDUCAO_PA_JUL+VL_DEDUCAO_PA_AGO+VL_DEDUCAO_PA_SET+VL_DEDUCAO_PA_OUT+"
                + "VL_DEDUCAO_PA_NOV+VL_DEDUCAO_PA_DEZ) as TOTAL_PENSAO "
                + "from DIRF_ITENS ITDIRF join BENEFICIARIOS BEN on ITDIRF.E_NR_PF_PJ = BEN.NR_PF_PJ group by "
                + "ITDIRF.E_NR_PF_PJ, BEN.NM_NM_EMPR, ITDIRF.TRIB_TRIBU, ITDIRF.VL_RENDIME_13, ITDIRF.VL_DEDUCAO_13, "
                + "ITDIRF.VL_RETIDO_13";
            tblExcel = ModelPers.getTblExcel(edtExcelCedulaC2.Text);

            classes.utils.inicParada("Aguarde, limpando os valores originais...");
            // Somatoria dos meses
            infoDirf = objConexaoAntigo.getDataSet(SQL, ref ConnAntigo);

            // Exempt amounts per beneficiary, joined through the DIRF item key; only one row per
            // document is used later.
            SQL = "select ITDIRF.E_NR_PF_PJ as DOCUMENTO, ISE.VL_ANUAL_OUTRO, ISE.VL_ANUAL_DESCOUTRO from "
                + "ISENTOS ISE join DIRF_ITENS ITDIRF  on ISE.E_DIRF_ITEM_DK = ITDIRF.DIRF_ITEM_DK";
            ISENTOS = objConexaoAntigo.getDataSet(SQL, ref ConnAntigo);

            // The institution CNPJ is taken from the database file name. If no Instituicao matches
            // it, the company name and main CNPJ are used instead.
            CnpjInst = Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(getCNPJPath());
            DescrInst = "";
            clInst = clInst.getInstit(CnpjInst);
            if (Componentes.SYRELIN.Bases.Funcao.chavNula(clInst) == false)
                DescrInst = clInst.Nome.Value.ToString();
            else
            {
                DescrInst = classes.Empresa.Nome;
                CnpjInst = Componentes.SYRELIN.Bases.Funcao.fmtNum(classes.Empresa.CnpjPrinc);
            }
            clInst = null;

            // Trocar o CNPJ e descrição da instituição
            if (tblExcel.Rows.Count > 0)
                if (tblExcel.Rows[0]["CNPJ_INSTI"].ToString().Equals(CnpjInst) == false)
                {
                    // When the spreadsheet belongs to another institution (judged only by its
                    // first row), all its rows are dropped, so every row is rebuilt from the DIRF
                    // in the next loop.
                    tblExcel.Rows.Clear();
                    tblExcel.AcceptChanges();
                }

            // First pass: every total in an existing row is reset to "0" before DIRF values are
            // added. A row whose number is absent from the DIRF gets the all-zero CPF, so it no
            // longer matches any DIRF record.
            foreach (DataRow coluna in tblExcel.Rows)
            {
                classes.utils.cancParada(tblExcel.Rows.Count);
                documento = Componentes.SYRELIN.Bases.Funcao.soNumero(coluna["CPF"].ToString());
                // Numbers of five digits or fewer are skipped entirely, keeping their old totals.
                if (documento.Length > 5)
                {
                    // Drops the last two digits to match the DIRF storage form, e.g. 12345678901
                    // becomes 123456789.
                    documento = documento.Remove(documento.Length - 2);
                    linha = classes.utils.getLinhaTBL(infoDirf.Tables[0], "DOCUMENTO", documento);
                    if (linha == null)
                        coluna["CPF"] = "00000000000000";

                    coluna["TOTAL_REND"] = "0";
                    coluna["TOTAL_INSS"] = "0";
                    coluna["TOTAL_IRRF"] = "0";
                    coluna["DECIMO_BRUTO"] = "0";
                    coluna["DECIMO_LIQUIDO"] = "0";
                    coluna["IRRF_DECIMO"] = "0";
                    coluna["TOTAL_PENSAO"] = "0";

                    linha = null;
                }
            }
            classes.utils.finalParada();

            // Second pass: each DIRF beneficiary missing from the spreadsheet is appended with
            // zero totals, institution data and a nature-of-income label.
            classes.utils.inicParada("Verificando se tem alguém de fora...");
            digit = "";
            foreach (DataRow coluna in infoDirf.Tables[0].Rows)
            {
                classes.utils.cancParada(infoDirf.Tables[0].Rows.Count);
                documento = coluna["DOCUMENTO"].ToString();
                // Two zeros are appended as placeholder digits. cpf_cnpjOK fills digit, which is
                // appended to the stored number so the formatted result can match the spreadsheet
                // CPF column.
                string aux = documento + "00";
                Componentes.SYRELIN.Bases.Funcao.cpf_cnpjOK(aux, ref digit);
                linha = classes.utils.getLinhaTBL(tblExcel, "CPF", Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(documento + digit));
                if (linha == null)
                {
                    linha = tblExcel.NewRow();
                    linha["CNPJ_INSTI"] = CnpjInst;
                    linha["DESCR_INSTI"] = DescrInst;
                    linha["CPF"] = Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(documento + digit);
                    linha["NOME"] = coluna["DESCRICAO"].ToString();
                    linha["EXERC_ATUAL"] = FExercAtual.ToString();

                    linha["TOTAL_REND"] = "0";
                    linha["TOTAL_INSS"] = "0";
                    linha["TOTAL_IRRF"] = "0";
                    linha["DECIMO_BRUTO"] = "0";
                    linha["DECIMO_LIQUIDO"] = "0";
                    linha["IRRF_DECIMO"] = "0";
                    linha["TOTAL_PENSAO"] = "0";

                    // Tax code "0561" gets the salaried-work label; every other code gets the
                    // non-employment label.
                    if (coluna["TRIB_TRIBU"].ToString().Equals("0561"))
                        linha["NATUR_REND"] = "Rendimentos do trabalho assalariado";
                    else
                        linha["NATUR_REND"] = "Rendimentos do trabalho sem vinculo empregaticio";
                    tblExcel.Rows.Add(linha);
                }
                linha = null;
            }
            classes.utils.finalParada();

            classes.utils.inicParada("Aguarde, ajustando com a DIRF...");
            // Third pass: the DIRF rows of each spreadsheet row are added into its zeroed totals.
            foreach (DataRow coluna in tblExcel.Rows)
            {
                classes.utils.cancParada(tblExcel.Rows.Count);
                documento = Componentes.SYRELIN.Bases.Funcao.soNumero(coluna["CPF"].ToString());
                if (documento.Length > 5)
                {
                    documento = documento.Remove(documento.Length - 2);

                    // Several DIRF rows may share the document (see the group by), and each one is
                    // accumulated.
                    linhas = infoDirf.Tables[0].Select("DOCUMENTO = '" + documento + "'");
                    foreach (DataRow li in linhas)
                    {
                        totXIll = 0;
                        totDirf13 = 0;
                        totDedu13 = 0;

                        // totXIll takes the 13th-salary income, totDirf13 the 13th-salary
                        // deduction and totDedu13 the 13th-salary withholding. A value that fails
                        // to parse stays 0.
                        double.TryParse(li["VL_RENDIME_13"].ToString(), out totXIll);
                        double.TryParse(li["VL_DEDUCAO_13"].ToString(), out totDirf13);
                        double.TryParse(li["IRRF_DECIMO"].ToString(), out totDedu13);

                        coluna["TOTAL_REND"] = (comum.Funcoes.StrToCurr(coluna["TOTAL_REND"].ToString()) + comum.Funcoes.StrToCurr(li["TOTAL_REND"].ToString())).ToString();
                        coluna["TOTAL_INSS"] = (comum.Funcoes.StrToCurr(coluna["TOTAL_INSS"].ToString()) + comum.Funcoes.StrToCurr(li["TOTAL_INSS"].ToString())).ToString();
                        coluna["TOTAL_IRRF"] = (comum.Funcoes.StrToCurr(coluna["TOTAL_IRRF"].ToString()) + comum.Funcoes.StrToCurr(li["TOTAL_IRRF"].ToString())).ToString();
                        coluna["TOTAL_PENSAO"] = (comum.Funcoes.StrToCurr(coluna["TOTAL_PENSAO"].ToString()) + comum.Funcoes.StrToCurr(li["TOTAL_PENSAO"].ToString())).ToString();
                        coluna["DECIMO_BRUTO"] = (comum.Funcoes.StrToCurr(coluna["DECIMO_BRUTO"].ToString()) + totXIll).ToString();
                        // Net 13th salary is income minus deduction minus withholding, added to
                        // the running value and rounded to cents. For example, 1000 − 110 − 50
                        // gives 840.
                        coluna["DECIMO_LIQUIDO"] = Math.Round((comum.Funcoes.StrToCurr(coluna["DECIMO_LIQUIDO"].ToString()) + (totXIll - totDirf13 - totDedu13)), 2).ToString();

                        // A negative net value is stored as "0,00" instead.
                        if (comum.Funcoes.StrToCurr(coluna["DECIMO_LIQUIDO"].ToString()) < 0)
                            coluna["DECIMO_LIQUIDO"] = "0,00";
                        // IRRF_DECIMO is overwritten rather than summed, so with several DIRF rows
                        // it ends with the last row's withholding.
                        coluna["IRRF_DECIMO"] = totDedu13.ToString("n");
                    }

                    linha = classes.utils.getLinhaTBL(ISENTOS.Tables[0], "DOCUMENTO", documento);
                    if (linha != null)
                    {
                        // The exempt description is appended to any existing text, and the exempt
                        // amount is added to TOTAL_FERIAS_IDENIZ; unparsable values count as 0.
                        coluna["DESCR_FERIAS_IDENIZ"] = (coluna["DESCR_FERIAS_IDENIZ"].ToString() + " " + linha["VL_ANUAL_DESCOUTRO"].ToString()).Trim();
                        coluna["TOTAL_FERIAS_IDENIZ"] = comum.Funcoes.StrToCurrDef(coluna["TOTAL_FERIAS_IDENIZ"].ToString(), 0) + comum.Funcoes.StrToCurrDef(linha["VL_ANUAL_OUTRO"].ToString(), 0);
                    }
                }
            }
            classes.utils.finalParada();

            infoDirf.Dispose();
            infoDirf = null;
            ISENTOS.Dispose();
            ISENTOS = null;

            // The result goes to MalaDiretaDIRF.xls in the input spreadsheet's folder, replacing
            // nothing in the input itself.
            arqSaid = Componentes.SYRELIN.Bases.Funcao.getDirArq(edtExcelCedulaC2.Text) + @"\MalaDiretaDIRF.xls";
            ModelPers.getExcelTbl(tblExcel, arqSaid, true, "", true);
            tblExcel.Dispose();
            tblExcel = null;
            btnOk.Enabled = true;

            // The user may hand the generated file to frmPortalCedC for the same fiscal year;
            // declining still leaves the file on disk.
            if (MessageBox.Show("Nome do arquivo para enviar ao Portal do Servidor: " + arqSaid + ". Deseja enviar agora?", "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frmPortalCedC frm = new frmPortalCedC(FExercAtual, arqSaid);
                frm.ShowDialog();
                frm.Dispose();
            }
            // The payroll input spreadsheet is deleted whatever the answer, so a rerun starts from
            // the empty template created at the top.
            System.IO.File.Delete(edtExcelCedulaC2.Text);
        }

        /// <summary>
        /// Migration for fiscal year 2015 onward, against the newer DIRF schema (BDE_RENDIMENTO,
        /// BENEFICIARIO_DECLARANTE, PESSOA). The document number is compared whole, with no digits
        /// stripped. It also fills vacation/bonus, per-diem, complementary-information and
        /// dependent-pension columns.
        /// </summary>
        private void apos2015()
        {
            string SQL;
            DataTable tblExcel;
            DataSet infoDirf, ISENTOS, DIARIAS, DEPENDENTES, COMPROVANTES;
            DataRow linha;
            string documento;
            string CnpjInst, DescrInst;
            Instituicao clInst = new Instituicao();
            string digit;
            double totXIll, totDirf13, totDedu13;
            DataRow[] linhas;
            string arqSaid = "";

            if (System.IO.File.Exists(edtExcelCedulaC2.Text) == false)
            {
                System.Data.DataTable modTbl = new DataTable();
                frmDirf.addColTBLDirf(ref modTbl);
                ModelPers.getExcelTbl(modTbl, edtExcelCedulaC2.Text, true, "", true);
                modTbl.Dispose();
            }

            btnOk.Enabled = false;

            // Same yearly sums as the older query, plus the 13th-salary pension deduction
            // VL_DEDUCAO_PA_13. That column is part of the group by, so it can also split one
            // beneficiary into several rows.
            SQL = "select P.NUMERO_DOCUMENTO as DOCUMENTO, P.NOME as DESCRICAO, CR.COD_RECEITA as TRIB_TRIBU, ITDIRF.VL_RENDIME_13, "
                + "ITDIRF.VL_DEDUCAO_PO_13 as VL_DEDUCAO_13, ITDIRF.VL_RETIDO_13 as IRRF_DECIMO, ITDIRF.VL_DEDUCAO_PA_13, "
                + "sum(VL_RENDIME_JAN+VL_RENDIME_FEV+VL_RENDIME_MAR+VL_RENDIME_ABR+VL_RENDIME_MAI+"
                + "VL_RENDIME_JUN+VL_RENDIME_JUL+VL_RENDIME_AGO+VL_RENDIME_SET+VL_RENDIME_OUT+"
                + "VL_RENDIME_NOV+VL_RENDIME_DEZ) as TOTAL_REND, "
                + "sum(VL_DEDUCAO_PO_JAN+VL_DEDUCAO_PO_FEV+VL_DEDUCAO_PO_MAR+VL_DEDUCAO_PO_ABR+VL_DEDUCAO_PO_MAI+"
                + "VL_DEDUCAO_PO_JUN+VL_DEDUCAO_PO_JUL+VL_DEDUCAO_PO_AGO+VL_DEDUCAO_PO_SET+VL_DEDUCAO_PO_OUT+"
                + "VL_DEDUCAO_PO_NOV+VL_DEDUCAO_PO_DEZ) as TOTAL_INSS, "
                + "sum(VL_RETIDO_JAN+VL_RETIDO_FEV+VL_RETIDO_MAR+VL_RETIDO_ABR+VL_RETIDO_MAI+"
                + "VL_RETIDO_JUN+VL_RETIDO_JUL+VL_RETIDO_AGO+VL_RETIDO_SET+VL_RETIDO_OUT+"
                + "VL_RETIDO_NOV+VL_RETIDO_DEZ) as TOTAL_IRRF, "
                + "sum(VL_DEDUCAO_PA_JAN+VL_DEDUCAO_PA_FEV+VL_DEDUCAO_PA_MAR+VL_DEDUCAO_PA_ABR+VL_DEDUCAO_PA_MAI+"
                + "VL_DEDUCAO_PA_JUN+VL_DEDUCAO_PA_JUL+VL_DEDUCAO_PA_AGO+VL_DEDUCAO_PA_SET+VL_DEDUCAO_PA_OUT+"
                + "VL_DEDUCAO_PA_NOV+VL_DEDUCAO_PA_DEZ) as TOTAL_PENSAO "
                + "from BDE_RENDIMENTO ITDIRF "
                + "join BENEFICIARIO_DECLARANTE BEN on ITDIRF.BDE_ID = BEN.BDE_ID "
                + "join CODIGO_RECEITA CR on BEN.CDR_ID = CR.CDR_ID "
                + "join PESSOA P on BEN.PES_ID = P.PES_ID "
                + "group by P.NUMERO_DOCUMENTO, P.NOME, CR.COD_RECEITA, ITDIRF.VL_RENDIME_13, "
                + "ITDIRF.VL_DEDUCAO_PO_13, ITDIRF.VL_RETIDO_13, ITDIRF.VL_DEDUCAO_PA_13";
            tblExcel = ModelPers.getTblExcel(edtExcelCedulaC2.Text);

            classes.utils.inicParada("Aguarde, limpando os valores originais...");
            infoDirf = objConexaoAntigo.getDataSet(SQL, ref ConnAntigo); //somatoria dos meses

            // Yearly total of the VL_AP_ monthly columns as TOT_ABON_PECUN, plus the annual
            // VL_ANUAL_OUTRO, per beneficiary.
            SQL = "select P.NUMERO_DOCUMENTO as DOCUMENTO, (ISE.VL_AP_JAN+ISE.VL_AP_FEV+ISE.VL_AP_MAR+ISE.VL_AP_ABR+ISE.VL_AP_MAI+ISE.VL_AP_JUN+ISE.VL_AP_JUL+ISE.VL_AP_AGO+ISE.VL_AP_SET+ISE.VL_AP_OUT+ISE.VL_AP_NOV+ISE.VL_AP_DEZ) as TOT_ABON_PECUN, "
               + "   ISE.VL_ANUAL_OUTRO from BDE_ISENTO ISE "
               + "    join BDE_RENDIMENTO ITDIRF on ISE.BDE_ID = ITDIRF.BDE_ID "
               + "    join BENEFICIARIO_DECLARANTE BEN on ITDIRF.BDE_ID = BEN.BDE_ID "
               + "    join PESSOA P on BEN.PES_ID = P.PES_ID";
            ISENTOS = objConexaoAntigo.getDataSet(SQL, ref ConnAntigo);

            // Yearly total of the VL_DAC_ monthly columns per beneficiary, read later as
            // TOTAL_DIARIAS.
            SQL = "select P.NUMERO_DOCUMENTO as DOCUMENTO, (VL_DAC_JAN+VL_DAC_FEV+VL_DAC_MAR+VL_DAC_ABR+VL_DAC_MAI+VL_DAC_JUN+VL_DAC_JUL+VL_DAC_AGO+VL_DAC_SET+VL_DAC_OUT+VL_DAC_NOV+VL_DAC_DEZ) as TOT_DIAR from BDE_ISENTO ISE "
               + "    join BDE_RENDIMENTO ITDIRF on ISE.BDE_ID = ITDIRF.BDE_ID "
               + "    join BENEFICIARIO_DECLARANTE BEN on ITDIRF.BDE_ID = BEN.BDE_ID "
               + "    join PESSOA P on BEN.PES_ID = P.PES_ID";
            DIARIAS = objConexaoAntigo.getDataSet(SQL, ref ConnAntigo);

            // Complementary information per person, copied into the SECRETARIA column.
            SQL = "select P.NUMERO_DOCUMENTO as DOCUMENTO, C.INFORMACOESCOMPLEMENTARES from COMPROVANTE C "
               + "    join PESSOA P on C.PES_ID = P.PES_ID";
            COMPROVANTES = objConexaoAntigo.getDataSet(SQL, ref ConnAntigo);

            // All dependent columns (PAD.*) per beneficiary; the pension loop below reads
            // NUMERO_DOCUMENTO, NOME, DATA_NASCIMENTO and every VL_PENSAO_ column from it.
            SQL = "select P.NUMERO_DOCUMENTO as DOCUMENTO, PAD.* from PA_DEPENDENTES PAD "
               + "    join BDE_RENDIMENTO ITDIRF on PAD.BDEBRE_ID = ITDIRF.BDE_ID "
               + "    join BENEFICIARIO_DECLARANTE BEN on ITDIRF.BDE_ID = BEN.BDE_ID "
               + "    join PESSOA P on BEN.PES_ID = P.PES_ID";
            DEPENDENTES = objConexaoAntigo.getDataSet(SQL, ref ConnAntigo);

            CnpjInst = Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(getCNPJPath());
            DescrInst = "";
            clInst = clInst.getInstit(CnpjInst);
            if (Componentes.SYRELIN.Bases.Funcao.chavNula(clInst) == false)
                DescrInst = clInst.Nome.Value.ToString();
            else
            {
                DescrInst = classes.Empresa.Nome;
                CnpjInst = Componentes.SYRELIN.Bases.Funcao.fmtNum(classes.Empresa.CnpjPrinc);
            }
            clInst = null;

            // Trocar o CNPJ e descrição da instituição
            if (tblExcel.Rows.Count > 0)
                if (tblExcel.Rows[0]["CNPJ_INSTI"].ToString().Equals(CnpjInst) == false)
                {
                    tblExcel.Rows.Clear();
                    tblExcel.AcceptChanges();
                }

            // Same reset pass as in ate2015, but the spreadsheet number is looked up as is.
            foreach (DataRow coluna in tblExcel.Rows)
            {
                classes.utils.cancParada(tblExcel.Rows.Count);
                documento = Componentes.SYRELIN.Bases.Funcao.soNumero(coluna["CPF"].ToString());
                if (documento.Length > 5)
                {
                    linha = classes.utils.getLinhaTBL(infoDirf.Tables[0], "DOCUMENTO", documento);
                    if (linha == null)
                        coluna["CPF"] = "00000000000000";

                    coluna["TOTAL_REND"] = "0";
                    coluna["TOTAL_INSS"] = "0";
                    coluna["TOTAL_IRRF"] = "0";
                    coluna["DECIMO_BRUTO"] = "0";
                    coluna["DECIMO_LIQUIDO"] = "0";
                    coluna["IRRF_DECIMO"] = "0";
                    coluna["TOTAL_PENSAO"] = "0";

                    linha = null;
                }
            }
            classes.utils.finalParada();

            classes.utils.inicParada("Verificando se tem alguém de fora...");
            digit = "";
            foreach (DataRow coluna in infoDirf.Tables[0].Rows)
            {
                classes.utils.cancParada(infoDirf.Tables[0].Rows.Count);
                // The raw DIRF number is the lookup key, and new rows store the number
                // unformatted.
                linha = classes.utils.getLinhaTBL(tblExcel, "CPF", coluna["DOCUMENTO"].ToString());
                if (linha == null)
                {
                    linha = tblExcel.NewRow();
                    linha["CNPJ_INSTI"] = CnpjInst;
                    linha["DESCR_INSTI"] = DescrInst;
                    linha["CPF"] = coluna["DOCUMENTO"].ToString();
                    linha["NOME"] = coluna["DESCRICAO"].ToString();
                    linha["EXERC_ATUAL"] = FExercAtual.ToString();

                    linha["TOTAL_REND"] = "0";
                    linha["TOTAL_INSS"] = "0";
                    linha["TOTAL_IRRF"] = "0";
                    linha["DECIMO_BRUTO"] = "0";
                    linha["DECIMO_LIQUIDO"] = "0";
                    linha["IRRF_DECIMO"] = "0";
                    linha["TOTAL_PENSAO"] = "0";

                    // Codes "0561" and "3208" each get their own label; all other codes get the
                    // non-employment label.
                    if (coluna["TRIB_TRIBU"].ToString().Equals("0561"))
                        linha["NATUR_REND"] = "Rendimentos do trabalho assalariado";
                    else if (coluna["TRIB_TRIBU"].ToString().Equals("3208"))
                        linha["NATUR_REND"] = "Alugueis e royalties";
                    else
                        linha["NATUR_REND"] = "Rendimentos do trabalho sem vinculo empregaticio";
                    tblExcel.Rows.Add(linha);
                }
                linha = null;
            }
            classes.utils.finalParada();

            classes.utils.inicParada("Aguarde, ajustando com a DIRF...");
            foreach (DataRow coluna in tblExcel.Rows)
            {
                classes.utils.cancParada(tblExcel.Rows.Count);
                documento = Componentes.SYRELIN.Bases.Funcao.soNumero(coluna["CPF"].ToString());
                if (documento.Length > 5)
                {
                    // Accumulates the DIRF rows for this document. Unlike ate2015, TOTAL_PENSAO is
                    // not summed here; it is set from the dependents further down.
                    linhas = infoDirf.Tables[0].Select("DOCUMENTO = '" + documento + "'");
                    foreach (DataRow li in linhas)
                    {
                        totXIll = 0;
                        totDirf13 = 0;
                        totDedu13 = 0;

                        double.TryParse(li["VL_RENDIME_13"].ToString(), out totXIll);
                        double.TryParse(li["VL_DEDUCAO_13"].ToString(), out totDirf13);
                        // The 13th-salary pension deduction is added to the other 13th-salary
                        // deduction, so both lower DECIMO_LIQUIDO. For example, 1000 − (110 + 40)
                        // − 50 gives 800.
                        totDirf13 += comum.Funcoes.StrToCurrDef(li["VL_DEDUCAO_PA_13"].ToString(), 0);
                        double.TryParse(li["IRRF_DECIMO"].ToString(), out totDedu13);

                        coluna["TOTAL_REND"] = (comum.Funcoes.StrToCurr(coluna["TOTAL_REND"].ToString()) + comum.Funcoes.StrToCurr(li["TOTAL_REND"].ToString())).ToString();
                        coluna["TOTAL_INSS"] = (comum.Funcoes.StrToCurr(coluna["TOTAL_INSS"].ToString()) + comum.Funcoes.StrToCurr(li["TOTAL_INSS"].ToString())).ToString();
                        coluna["TOTAL_IRRF"] = (comum.Funcoes.StrToCurr(coluna["TOTAL_IRRF"].ToString()) + comum.Funcoes.StrToCurr(li["TOTAL_IRRF"].ToString())).ToString();
                        coluna["DECIMO_BRUTO"] = (comum.Funcoes.StrToCurr(coluna["DECIMO_BRUTO"].ToString()) + totXIll).ToString();
                        coluna["DECIMO_LIQUIDO"] = Math.Round((comum.Funcoes.StrToCurr(coluna["DECIMO_LIQUIDO"].ToString()) + (totXIll - totDirf13 - totDedu13)), 2).ToString();

                        if (comum.Funcoes.StrToCurr(coluna["DECIMO_LIQUIDO"].ToString()) < 0)
                            coluna["DECIMO_LIQUIDO"] = "0,00";
                        coluna["IRRF_DECIMO"] = totDedu13.ToString("n");
                    }

                    linha = classes.utils.getLinhaTBL(ISENTOS.Tables[0], "DOCUMENTO", documento);
                    if (linha != null)
                    {
                        // Both vacation and bonus values positive gives a text listing both
                        // amounts, and only the bonus positive gives "Abono pecuniario". Every
                        // other case, including both zero, gives "Ferias indenizadas". The total
                        // is always the sum of the two.
                        if ((comum.Funcoes.StrToCurrDef(linha["TOT_ABON_PECUN"].ToString(), 0) > 0) && (comum.Funcoes.StrToCurrDef(linha["VL_ANUAL_OUTRO"].ToString(), 0) > 0))
                            coluna["DESCR_FERIAS_IDENIZ"] = "Ferias indenizadas(" + comum.Funcoes.StrToCurrDef(linha["VL_ANUAL_OUTRO"].ToString(), 0).ToString("n") + ") + Abono pecuniario(" + comum.Funcoes.StrToCurrDef(linha["TOT_ABON_PECUN"].ToString(), 0).ToString("n") + ")";
                        else if (comum.Funcoes.StrToCurrDef(linha["TOT_ABON_PECUN"].ToString(), 0) > 0)
                            coluna["DESCR_FERIAS_IDENIZ"] = "Abono pecuniario";
                        else
                            coluna["DESCR_FERIAS_IDENIZ"] = "Ferias indenizadas";
                        coluna["TOTAL_FERIAS_IDENIZ"] = comum.Funcoes.StrToCurrDef(linha["TOT_ABON_PECUN"].ToString(), 0) + comum.Funcoes.StrToCurrDef(linha["VL_ANUAL_OUTRO"].ToString(), 0);
                    }

                    // Per-diem total replaces any previous value when the document has a row.
                    linha = classes.utils.getLinhaTBL(DIARIAS.Tables[0], "DOCUMENTO", documento);
                    if (linha != null)
                        coluna["TOTAL_DIARIAS"] = comum.Funcoes.StrToCurrDef(linha["TOT_DIAR"].ToString(), 0);

                    linha = classes.utils.getLinhaTBL(COMPROVANTES.Tables[0], "DOCUMENTO", documento);
                    if (linha != null)
                        coluna["SECRETARIA"] = linha["INFORMACOESCOMPLEMENTARES"].ToString();

                    // Each dependent of this beneficiary fills its own PENS_DEPEN<n> column,
                    // numbered from 1 for every spreadsheet row.
                    linhas = DEPENDENTES.Tables[0].Select("DOCUMENTO = '" + documento + "'");
                    int X = 1;
                    string nomeC, DatNasc, colPen;
                    double totPensa = 0;

                    foreach (DataRow li in linhas)
                    {
                        // The dependent's document is shown formatted, but it is blanked when the
                        // raw value has fewer than 9 characters.
                        nomeC = Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(li["NUMERO_DOCUMENTO"].ToString());
                        DatNasc = "";
                        // A birth date that does not parse falls back to DateTime.MinValue and is
                        // left blank; otherwise it is written as dd/MM/yyyy.
                        if (comum.Funcoes.StrToDateDef(li["DATA_NASCIMENTO"].ToString(), DateTime.MinValue) != DateTime.MinValue)
                            DatNasc = comum.Funcoes.StrToDateDef(li["DATA_NASCIMENTO"].ToString(), DateTime.MinValue).ToString("dd/MM/yyyy");
                        if (li["NUMERO_DOCUMENTO"].ToString().Length < 9)
                            nomeC = "";
                        // The column is created on first need, so the table has as many PENS_DEPEN
                        // columns as the largest dependent count of any beneficiary.
                        colPen = "PENS_DEPEN" + X.ToString();

                        double valDepen = 0;
                        // Sums every column whose name starts with VL_PENSAO_ except VL_PENSAO_13.
                        // For example, twelve monthly values of 100 give 1200.
                        for (int C = 0; C < DEPENDENTES.Tables[0].Columns.Count; C++)
                            if (DEPENDENTES.Tables[0].Columns[C].ColumnName.StartsWith("VL_PENSAO_") && (DEPENDENTES.Tables[0].Columns[C].ColumnName.Equals("VL_PENSAO_13") == false))
                                valDepen += comum.Funcoes.StrToCurrDef(li[DEPENDENTES.Tables[0].Columns[C].ColumnName].ToString(), 0);

                        if (comum.Funcoes.columExist(tblExcel, colPen) == false)
                            tblExcel.Columns.Add(colPen);

                        // The line joins document, birth date, two spaces, name and value, each
                        // passed through ajustEspacText with widths 16, 10, 41 and 15. The value
                        // uses 'D' where the other fields use 'E'.
                        coluna[colPen] = comum.Funcoes.ajustEspacText('E', ' ', nomeC, 16) + comum.Funcoes.ajustEspacText('E', ' ', DatNasc, 10) + "  "
                                       + comum.Funcoes.ajustEspacText('E', ' ', li["NOME"].ToString(), 41) + comum.Funcoes.ajustEspacText('D', ' ', valDepen.ToString("n"), 15);
                        totPensa += valDepen;
                        X++;
                    }
                    // TOTAL_PENSAO becomes the sum of the dependents' pensions, or 0 when there
                    // are none.
                    coluna["TOTAL_PENSAO"] = totPensa.ToString();
                }
            }
            classes.utils.finalParada();

            infoDirf.Dispose();
            infoDirf = null;
            ISENTOS.Dispose();
            ISENTOS = null;
            DIARIAS.Dispose();
            DIARIAS = null;
            COMPROVANTES.Dispose();
            COMPROVANTES = null;

            arqSaid = Componentes.SYRELIN.Bases.Funcao.getDirArq(edtExcelCedulaC2.Text) + @"\MalaDiretaDIRF.xls";
            ModelPers.getExcelTbl(tblExcel, arqSaid, true, "", true);
            tblExcel.Dispose();
            tblExcel = null;
            btnOk.Enabled = true;

            if (MessageBox.Show("Nome do arquivo para enviar ao Portal do Servidor: " + arqSaid + ". Deseja enviar agora?", "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                frmPortalCedC frm = new frmPortalCedC(FExercAtual, arqSaid);
                frm.ShowDialog();
                frm.Dispose();
            }
            // As in ate2015, the input spreadsheet is removed after the output is written.
            System.IO.File.Delete(edtExcelCedulaC2.Text);
        }

        /// <summary>
        /// The connection must open before either migration runs, because both read through the
        /// ConnAntigo and objConexaoAntigo fields that carrBD sets.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (carrBD() == false)
                return;

            // The 2015 split matches the constructor's switch to the db folder for folder year
            // 2016.
            if (FExercAtual < 2015)
                ate2015();
            else
                apos2015();
        }

        private void frmMigraDirf_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recovers the CNPJ from the database path text by dropping the last 8 characters (the
        /// year plus ".FDB") and keeping the last 14. For example, ...DIRF2016&lt;14-digit
        /// cnpj&gt;2015.FDB yields the 14 digits. Text shorter than 25 characters returns an empty
        /// string.
        /// </summary>
        private string getCNPJPath()
        {
            string result = edtBDDirf.Text;
            if (result.Length < 25)
                return "";
            else
            {
                result = result.Remove(result.Length - 8);
                result = result.Substring(result.Length - 14);
                return result;
            }
        }

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets frmDialogo dispose
        /// its own parts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: places the inherited buttons and panels, hooks btnOk to btnOk_Click,
        /// and adds the two path boxes. The spreadsheet path box is read-only, so only the DIRF
        /// database path can be edited. The constructor overwrites the spreadsheet text always, and
        /// the DIRF text whenever it builds a path for it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.edtBDDirf = new TextBox();
            this.label2 = new Label();
            this.edtExcelCedulaC2 = new TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(375, 4);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new Point(453, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new Point(4, 187);
            this.panel2.Size = new Size(534, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtExcelCedulaC2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtBDDirf);
            this.panel1.Size = new Size(534, 177);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(249, 16);
            this.label1.TabIndex = 31;
            this.label1.Text = "Caminho completo da Base de Dados Dirf:";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // edtBDDirf
            // 
            this.edtBDDirf.Location = new Point(10, 34);
            this.edtBDDirf.Name = "edtBDDirf";
            this.edtBDDirf.Size = new Size(512, 23);
            this.edtBDDirf.TabIndex = 30;
            this.edtBDDirf.Text = "C:\\Arquivos de Programas RFB\\Dirf2014\\DADOS\\DIRF2014112223330001812013.FDB";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 75);
            this.label2.Name = "label2";
            this.label2.Size = new Size(388, 16);
            this.label2.TabIndex = 33;
            this.label2.Text = "Caminho completo da Mala direta gerada na Folha de Pagamento:";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // edtExcelCedulaC2
            // 
            this.edtExcelCedulaC2.Location = new Point(10, 97);
            this.edtExcelCedulaC2.Name = "edtExcelCedulaC2";
            this.edtExcelCedulaC2.ReadOnly = true;
            this.edtExcelCedulaC2.Size = new Size(512, 23);
            this.edtExcelCedulaC2.TabIndex = 32;
            this.edtExcelCedulaC2.Text = "D:\\C#\\Folha\\bin\\Debug\\malaCedulaC2.xls";
            // 
            // frmMigraDirf
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(542, 223);
            this.Name = "frmMigraDirf";
            this.Text = "Assistente de Mala Direta pela DIRF enviada";
            this.Shown += new EventHandler(this.frmMigraDirf_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
