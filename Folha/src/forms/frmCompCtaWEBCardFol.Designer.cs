using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;

namespace Folha.forms
{
    public class frmCompCtaWEBCardFol : frmDialogo
    {
        private TextBox edtQtdExercRetr;

        private Label label3;

        private GroupBox groupBox1;

        private RadioButton rbDebAposFec_Nao;

        private RadioButton rbDebAposFec_Sim;

        private Button btnAbrir;

        private Button btnSalvar;

        private MaskedTextBox edtCompet;

        private Label lblCpt;

        private Button btnListar;

        private GroupBox GbTipCons;

        private RadioButton rb_Informarwhere;

        private RadioButton rb_ListFolSelec;

        private RadioButton rb_ListFolNormCpt;

        private RadioButton rb_ListCadast;

        private DataGridView listDetalhes;

        private Button btnResCPF;

        private RadioButton rb_filtro;

        private TextBox edtResLctos;

        private Button btnAjustAcert;

        private IContainer components = null;

        public frmCompCtaWEBCardFol()
        {
            InitializeComponent();
        }

        private void frmCompCtaWEBCardFol_Shown(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            if (now.Day < 10)
            {
                this.edtCompet.Text = now.AddMonths(-1).ToString("MM/yyyy");
            }
            else
            {
                this.edtCompet.Text = now.ToString("MM/yyyy");
            }
            this.edtQtdExercRetr.Text = "999";
            try
            {
                Conta conta = new Conta(DateTime.Now.Year);
                this.Text = this.Text + " (" + conta.ExecBco.ObjConexao.Path + ")";
                conta = null;
            }
            catch
            {
            }
        }

        private static string getColCPF(DataTable tbl)
        {
            string nomCol = "CPF_SERVI";
            if (!comum.Funcoes.columExist(tbl, nomCol))
            {
                nomCol = "CPF";
            }
            if (!comum.Funcoes.columExist(tbl, nomCol))
            {
                nomCol = "";
                int ultCol = tbl.Columns.Count - 1;
                for (int i = 0; i <= ultCol; i++)
                {
                    if (tbl.Columns[i].ColumnName.ToUpper().Contains("CPF"))
                    {
                        nomCol = tbl.Columns[i].ColumnName;
                        break;
                    }
                }
                if (!nomCol.Equals(""))
                {
                    Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("A Coluna que será o CPF é a Coluna: " + nomCol);
                }
                else
                {
                    Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Não foi encontrada uma coluna com titulo contendo CPF!");
                }
            }
            return nomCol;
        }

        private static void buscSaldo(DataTable tblComCPFs, int qtdExercRet, bool trazDebAposF, DataGridView listagem, int cptFinal)
        {
            string columName = "SALDO_" + cptFinal;
            Conta conta = new Conta(DateTime.Now.Year);
            if (!comum.Funcoes.columExist(tblComCPFs, columName))
            {
                tblComCPFs.Columns.Add(columName, typeof(double));
            }
            string colCPF = getColCPF(tblComCPFs);
            if (colCPF.Equals(""))
            {
                return;
            }
            bool comMargem = false;
            double percMarg = 45.0;
            string cptMarg = "";
            if (listagem != null)
            {
                cptMarg = comum.Funcoes.StrToDate(frmMigraVFatec.ajusDatAoContr(cptFinal + "01")).ToString("MM/yyyy");
                comMargem = true;
                global::Folha.classes.utils.inicParada("AGUARDE, Buscando os Saldos...");
            }
            if (comMargem && !comum.Funcoes.columExist(tblComCPFs, "MARGEM_FINAL_" + percMarg))
            {
                tblComCPFs.Columns.Add("MARGEM_FINAL_" + percMarg);
            }
            double saldoMarg = 0.0;
            foreach (DataRow dataRow in tblComCPFs.Rows)
            {
                if (listagem != null)
                {
                    global::Folha.classes.utils.cancParada(tblComCPFs.Rows.Count, false);
                }
                dataRow[columName] = conta.getSaldoCPF(dataRow[colCPF].ToString(), qtdExercRet, trazDebAposF, false, cptFinal);
                if (comMargem)
                {
                    saldoMarg = 0.0;
                    frmMargem frmMargem = new frmMargem("2", string.Concat("S.CPF_SERVI = '", dataRow[colCPF].ToString().Replace("'", "''"), "'"), cptMarg);
                    DataTable tblMargem = frmMargem.getTblMargem(false, percMarg, true, null, false);
                    if (tblMargem.Rows.Count > 0)
                    {
                        saldoMarg = comum.Funcoes.StrToCurr(tblMargem.Rows[0]["VALOR_MARGEM"].ToString()) - comum.Funcoes.StrToCurr(tblMargem.Rows[0]["VALOR_UTILIZ"].ToString());
                    }
                    tblMargem.Dispose();
                    frmMargem.Dispose();
                    dataRow["MARGEM_FINAL_" + percMarg] = saldoMarg.ToString();
                }
            }
            conta = null;
            if (listagem != null)
            {
                global::Folha.classes.utils.finalParada();
                string name = "NOME";
                if (comum.Funcoes.columExist(tblComCPFs, "NOMES_SERVI"))
                {
                    name = "NOMES_SERVI";
                }
                listagem.DataSource = tblComCPFs;
                listagem.Columns[colCPF].HeaderText = "CPF";
                listagem.Columns[colCPF].Width = 100;
                if (comum.Funcoes.columExist(tblComCPFs, name))
                {
                    listagem.Columns[name].HeaderText = "NOME";
                    listagem.Columns[name].Width = 300;
                }
                listagem.Columns[columName].Width = 120;
                listagem.Columns[columName].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listagem.Columns[columName].DefaultCellStyle.Format = "n";
                int ultCol = tblComCPFs.Columns.Count - 1;
                for (int i = 0; i <= ultCol; i++)
                {
                    if (tblComCPFs.Columns[i].ColumnName.StartsWith("DEB_ORI") || tblComCPFs.Columns[i].ColumnName.StartsWith("LCTO_FOL") || tblComCPFs.Columns[i].ColumnName.StartsWith("DIFER"))
                    {
                        listagem.Columns[i].Width = 120;
                        listagem.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        listagem.Columns[i].DefaultCellStyle.Format = "n";
                    }
                }
            }
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            string sqlServ = "select S.CPF_SERVI, S.NOMES_SERVI from SERVIDOR S join SERVI_VINCU SV on SV.CODIG_SERVI = S.CODIG_SERVI";
            if (this.rb_ListCadast.Checked)
            {
                sqlServ += " where SV.SITUA_SERVI <> '2'";
            }
            else
            {
                bool soWebCard = MessageBox.Show("Exibir apenas quem teve lançamento WEBCard?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                sqlServ = sqlServ.Replace("from", ", sum(IT.VALOR_EVENT) as VALOR_LANCADO from");
                sqlServ += " join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA";
                if (this.rb_filtro.Checked)
                {
                    frmFilAvancado frmFilAvancado = new frmFilAvancado(global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
                    frmFilAvancado.ChBxApenAtiv.Visible = false;
                    frmFilAvancado.tabControl1.TabPages.Remove(frmFilAvancado.tabAfast);
                    if (frmFilAvancado.ShowDialog() == DialogResult.OK && !global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals(""))
                    {
                        sqlServ = sqlServ + " where " + global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                    }
                    frmFilAvancado.Dispose();
                }
                else if (this.rb_ListFolNormCpt.Checked)
                {
                    sqlServ = sqlServ + " where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(this.edtCompet.Text) + "'";
                }
                else if (this.rb_ListFolSelec.Checked)
                {
                    string exerc = DateTime.Now.ToString("yyyy");
                    exerc = global::Folha.classes.utils.inputQuery("Informe o exercício:", exerc, false);
                    if (exerc.Trim().Equals(""))
                    {
                        return;
                    }
                    string sql = "select F.CODIG_FOLHA, F.TITUL_FOLHA, F.DATA_FOLHA, F.TIPO_FOLHA from FOLHA F where F.MES_FOLHA like '%" + exerc.Replace("'", "''") + "' order by F.DATA_FOLHA desc, F.TIPO_FOLHA desc";
                    string text2 = "";
                    string[] chavesByCh = global::Folha.classes.utils.getChavesByCh("Selecione as Folhas que serão utilizadas", null, sql, ref text2);
                    if (chavesByCh == null)
                    {
                        return;
                    }
                    if (chavesByCh.Length == 0)
                    {
                        return;
                    }
                    string chavFolhas = "";
                    string[] array = chavesByCh;
                    foreach (string item in array)
                    {
                        chavFolhas = chavFolhas + item + ",";
                    }
                    chavFolhas = chavFolhas.Remove(chavFolhas.Length - 1);
                    sqlServ = sqlServ + " where F.CODIG_FOLHA in (" + chavFolhas + ")";
                }
                else
                {
                    string clausWher = global::Folha.classes.utils.inputQuery("Informe a cláusula Where:", "where TP.EVVIN_TIPEV = 41");
                    if (clausWher == null)
                    {
                        return;
                    }
                    if (clausWher.Equals(""))
                    {
                        return;
                    }
                    sqlServ = sqlServ + " " + clausWher.Trim();
                }
                if (soWebCard)
                {
                    sqlServ += " and TP.EVVIN_TIPEV = 41";
                }
                sqlServ += " group by S.CPF_SERVI, S.NOMES_SERVI";
            }
            sqlServ += " order by S.NOMES_SERVI";
            string str4 = sqlServ;
            DataSet dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(str4, ref global::Folha.classes.infoBD.Conn);
            buscSaldo(dataSet.Tables[0], comum.Funcoes.StrToInt(this.edtQtdExercRetr.Text), this.rbDebAposFec_Sim.Checked, this.listDetalhes, comum.Funcoes.StrToInt(DateTime.Now.Year.ToString() + "12"));
            dataSet.Dispose();
            this.btnOk.Enabled = (this.listDetalhes.Rows.Count > 0);
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            bool ehExcel = false;
            frmOpcoes frmOpcoes = new frmOpcoes();
            frmOpcoes.rbOpcao_1.Text = "Exportar para arquivo Excel (.xls)";
            frmOpcoes.rbOpcao_2.Text = "Exportar para arquivo XML (.xml)";
            if (frmOpcoes.ShowDialog() == DialogResult.OK)
            {
                if (frmOpcoes.rbOpcao_1.Checked)
                {
                    ehExcel = true;
                }
            }
            else
            {
                frmOpcoes.Dispose();
                return;
            }
            frmOpcoes.Dispose();
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (ehExcel)
            {
                saveFileDialog.FileName = "consulta.xls";
            }
            else
            {
                saveFileDialog.FileName = "consulta.xml";
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (ehExcel)
                {
                    DataTable tblDGV = global::Folha.classes.utils.getTblDGV(this.listDetalhes);
                    ModelPers.getExcelTbl(tblDGV, saveFileDialog.FileName, true, "", true, null);
                    tblDGV.Dispose();
                    tblDGV = null;
                }
                else
                {
                    DataSet dataSet = new DataSet();
                    dataSet.Tables.Add(global::Folha.classes.utils.getTblDGV(this.listDetalhes));
                    dataSet.WriteXml(saveFileDialog.FileName);
                }
            }
            saveFileDialog = null;
        }

        private void btnAbrir_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog.FileName.ToUpper().EndsWith(".XML"))
                {
                    DataSet dataSet = new DataSet();
                    dataSet.ReadXml(openFileDialog.FileName);
                    int idxTbl = -1;
                    bool umaAUma = false;
                    if (dataSet.Tables.Count > 1 && MessageBox.Show("Esse arquivo contém " + dataSet.Tables.Count.ToString() + " Tabelas. Deseja exibir uma a uma?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        umaAUma = true;
                    }
                    int ultTbl = dataSet.Tables.Count - 1;
                    for (int i = 0; i <= ultTbl; i++)
                    {
                        if (idxTbl == -1 && dataSet.Tables[i].Columns.Count > 0 && dataSet.Tables[i].Rows.Count > 0)
                        {
                            idxTbl = i;
                        }
                        if (umaAUma)
                        {
                            frmTesteTBL frmTesteTBL = new frmTesteTBL(dataSet.Tables[i]);
                            frmTesteTBL.ShowDialog();
                            frmTesteTBL.Dispose();
                        }
                    }
                    if (idxTbl < 0)
                    {
                        idxTbl = 0;
                    }
                    this.listDetalhes.DataSource = dataSet.Tables[idxTbl];
                }
                else
                {
                    DataTable tblExcel = ModelPers.getTblExcel(openFileDialog.FileName);
                    this.listDetalhes.DataSource = tblExcel;
                }
                this.btnOk.Enabled = (this.listDetalhes.Rows.Count > 0);
            }
            openFileDialog = null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DateTime dateTime = comum.Funcoes.StrToDate("01/" + this.edtCompet.Text);
            DataTable tblDGV = global::Folha.classes.utils.getTblDGV(this.listDetalhes);
            buscSaldo(tblDGV, comum.Funcoes.StrToInt(this.edtQtdExercRetr.Text), this.rbDebAposFec_Sim.Checked, this.listDetalhes, comum.Funcoes.StrToInt(dateTime.ToString("yyyyMM")));
            tblDGV.Dispose();
        }

        private void btnResCPF_Click(object sender, EventArgs e)
        {
            this.listDetalhes.Focus();
            DataTable tblDGV = global::Folha.classes.utils.getTblDGV(this.listDetalhes, 1);
            string colCPF = getColCPF(tblDGV);
            tblDGV.Dispose();
            if (colCPF.Equals(""))
            {
                return;
            }
            Conta conta = new Conta(DateTime.Now.Year);
            frmOpcoes frmOpcoes = new frmOpcoes();
            frmOpcoes.rbOpcao_1.Text = "Relatorio Resumido por Exercicio";
            frmOpcoes.rbOpcao_2.Text = "Relatorio Detalhado dos Lançamentos por Exercicio";
            if (frmOpcoes.ShowDialog() == DialogResult.OK)
            {
                if (frmOpcoes.rbOpcao_1.Checked)
                {
                    conta.impLctoResCPF(this.listDetalhes.CurrentRow.Cells[colCPF].Value.ToString(), 11, this.rbDebAposFec_Sim.Checked, false);
                }
                else
                {
                    conta.impLctoDetCPF(this.listDetalhes.CurrentRow.Cells[colCPF].Value.ToString(), 11, this.rbDebAposFec_Sim.Checked);
                }
            }
            frmOpcoes.Dispose();
            conta = null;
        }

        private void listDetalhes_DoubleClick(object sender, EventArgs e)
        {
            this.listDetalhes.Focus();
            DataTable tblDGV = global::Folha.classes.utils.getTblDGV(this.listDetalhes, 1);
            string colCPF = getColCPF(tblDGV);
            string matricula = "";
            if (comum.Funcoes.columExist(tblDGV, "CHAVE_FOLHA") && !this.listDetalhes.CurrentRow.Cells["CHAVE_FOLHA"].Value.ToString().Contains("|"))
            {
                ResumoFolha resumoFolha = new ResumoFolha();
                resumoFolha = resumoFolha.getResumoCPF(comum.Funcoes.StrToInt(this.listDetalhes.CurrentRow.Cells["CHAVE_FOLHA"].Value.ToString()), this.listDetalhes.CurrentRow.Cells[colCPF].Value.ToString());
                matricula = resumoFolha.Matricula.Value.ToString();
                if (MessageBox.Show("Deseja modificar o Debito do mês de " + this.listDetalhes.CurrentRow.Cells["NOME"].Value.ToString() + "?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    string vlrTxt = this.listDetalhes.CurrentRow.Cells["DEB_ORIGINAL"].Value.ToString();
                    vlrTxt = global::Folha.classes.utils.inputQuery("Informe o Novo valor do evento ou ZERADO, para excluir:", vlrTxt, false);
                    if (!vlrTxt.Equals(""))
                    {
                        bool alterou = false;
                        double novoVlr = comum.Funcoes.StrToCurr(vlrTxt);
                        int evByEvVinc = TipoEvento.getEvByEvVinc(41);
                        ItemFolha itemFolha = new ItemFolha();
                        itemFolha.ChavResumo.Value = resumoFolha.Chave.Value;
                        itemFolha.CodEvent.Value = evByEvVinc;
                        if (itemFolha.setVlrObjChave())
                        {
                            if (novoVlr > 0.0)
                            {
                                itemFolha.Valor.Value = novoVlr.ToString();
                                if (itemFolha.alterar())
                                {
                                    this.listDetalhes.CurrentRow.Cells["LCTO_FOLHA"].Value = novoVlr.ToString();
                                    alterou = true;
                                }
                            }
                            else if (itemFolha.excluir())
                            {
                                this.listDetalhes.CurrentRow.Cells["LCTO_FOLHA"].Value = "0,00";
                                Conta.remRFFolha(this.edtCompet.Text, resumoFolha.Chave.Value.ToString());
                            }
                        }
                        else if (novoVlr > 0.0)
                        {
                            itemFolha = new ItemFolha();
                            itemFolha.ChavResumo.Value = resumoFolha.Chave.Value;
                            itemFolha.CodEvent.Value = evByEvVinc.ToString();
                            itemFolha.Tipo.Value = "D";
                            itemFolha.Valor.Value = novoVlr.ToString();
                            if (itemFolha.inserir())
                            {
                                this.listDetalhes.CurrentRow.Cells["LCTO_FOLHA"].Value = novoVlr.ToString();
                                alterou = true;
                            }
                        }
                        if (alterou)
                        {
                            Conta.addLctFolha("RF.CODIG_RESUM = '" + resumoFolha.Chave.Value.ToString() + "'", true, false, "");
                        }
                    }
                    return;
                }
                resumoFolha = null;
            }
            tblDGV.Dispose();
            if (colCPF.Equals(""))
            {
                return;
            }
            if (matricula.Equals(""))
            {
                bool achouFolha = false;
                string sql = "select F.CODIG_FOLHA, F.DATA_FOLHA, max(F.DATA_FOLHA) as MAIOR from FOLHA F join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.TIPO_FOLHA = '1' and F.COMPL_FOLHA = '2' and F.SUBTP_FOLHA = '1' and S.CPF_SERVI = '" + this.listDetalhes.CurrentRow.Cells[colCPF].Value.ToString().Replace("'", "''") + "' group by F.CODIG_FOLHA, F.DATA_FOLHA order by F.DATA_FOLHA desc";
                DataSet dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                if (dataSet.Tables[0].Rows.Count > 0 && !dataSet.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    global::Folha.classes.utils.setCfgPess("UltFolha", dataSet.Tables[0].Rows[0][0].ToString());
                    achouFolha = true;
                    if (matricula.Equals(""))
                    {
                        ResumoFolha resumoFolha2 = new ResumoFolha();
                        resumoFolha2 = resumoFolha2.getResumoCPF(comum.Funcoes.StrToInt(dataSet.Tables[0].Rows[0][0].ToString()), this.listDetalhes.CurrentRow.Cells[colCPF].Value.ToString());
                        if (!Componentes.SYRELIN.Bases.Funcao.chavNula(resumoFolha2))
                        {
                            matricula = resumoFolha2.Matricula.Value.ToString();
                        }
                        resumoFolha2 = null;
                    }
                }
                dataSet.Dispose();
                dataSet = null;
                if (!achouFolha)
                {
                    Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("CPF sem última folha");
                }
                else
                {
                    global::Folha.classes.infoBD.frmPrin.setVlrVar("FOLHA_MATR_LOC", matricula);
                }
                frmFolha frmFolha = new frmFolha(false);
                frmFolha.ShowDialog();
                frmFolha.Dispose();
            }
        }

        private void btnGerarPlanNegat_Click(object sender, EventArgs e)
        {
        }

        private void exibDiferTotais(string pathCsvAlgor, string opcEscolh)
        {
            bool soNegat = false;
            if (opcEscolh.Equals("2") && MessageBox.Show("Deseja exibir uma relação resumida apenas com saldos negativos e coluna de retorno para relançamento?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                soNegat = true;
            }
            global::Folha.classes.utils.inicParada("Aguarde, tabela algorix...");
            string sql = "";
            DataSet dataSet = null;
            if (!opcEscolh.Equals("3"))
            {
                if (opcEscolh.Equals("1"))
                {
                    sql = string.Concat(new string[]
                    {
                        "select CPF_RESUM as CPF_COMPAR, VALOR_RESUM as VALOR_COMPAR from RESWC where MES_RESUM = '",
                        comum.Funcoes.StrToDate("01/" + this.edtCompet.Text).ToString("MM/yyyy"),
                        "'"
                    });
                }
                else
                {
                    sql = "select S.CPF_SERVI as CPF_COMPAR, sum(IT.VALOR_EVENT) as VALOR_COMPAR from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(this.edtCompet.Text) + "' and TP.EVVIN_TIPEV = 41 group by S.CPF_SERVI";
                }
                dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                global::Folha.classes.infoBD.Conn.Close();
            }
            else
            {
                sql = string.Concat(new string[]
                {
                    "select CPF_LANCA as CPF_COMPAR, VALOR_LANCA as VALOR_COMPAR from LANCAMENTO where COMPE_LANCA = '",
                    comum.Funcoes.StrToDate("01/" + this.edtCompet.Text).ToString("yyyyMM"),
                    "' and TIPO_LANCA = '2' and CHAVE_LANCA = '",
                    this.edtCompet.Text,
                    "'"
                });
                Conta conta = new Conta(comum.Funcoes.StrToDate("01/" + this.edtCompet.Text).Year);
                dataSet = conta.ExecBco.ObjConexao.getDataSet(sql, ref conta.ExecBco.Conn);
                conta.ExecBco.Conn.Close();
                conta = null;
            }
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                if (comum.Funcoes.StrToCurr(dataRow["VALOR_COMPAR"].ToString()) < 0.0)
                {
                    dataRow["VALOR_COMPAR"] = comum.Funcoes.StrToCurr(dataRow["VALOR_COMPAR"].ToString()) * -1.0;
                }
            }
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("CPF");
            dataTable.Columns.Add("VALOR_COMPARAR", typeof(double));
            dataTable.Columns.Add("VALOR_ALGORIX", typeof(double));
            DataTable tblCsv = comum.Funcoes.getTblCsv(pathCsvAlgor, ';');
            double vlrCompar = 0.0;
            double vlrAlgorix = 0.0;
            foreach (DataRow dataRow2 in tblCsv.Rows)
            {
                global::Folha.classes.utils.cancParada(tblCsv.Rows.Count, false);
                dataRow2["CPF"] = Componentes.SYRELIN.Bases.Funcao.soNumero(dataRow2["CPF"].ToString()).PadLeft(11, '0');
                vlrCompar = 0.0;
                vlrAlgorix = comum.Funcoes.StrToCurr(dataRow2["VALOR"].ToString());
                DataRow linhaTBL = global::Folha.classes.utils.getLinhaTBL(dataSet.Tables[0], "CPF_COMPAR", dataRow2["CPF"].ToString());
                if (linhaTBL != null)
                {
                    vlrCompar = comum.Funcoes.StrToCurr(linhaTBL["VALOR_COMPAR"].ToString());
                }
                if (!(vlrCompar - vlrAlgorix).Equals(0.0))
                {
                    dataTable.Rows.Add(dataRow2["CPF"].ToString(), vlrCompar, vlrAlgorix);
                }
            }
            global::Folha.classes.utils.finalParada();
            global::Folha.classes.utils.inicParada("Aguarde, tabela de comparação...");
            foreach (DataRow dataRow3 in dataSet.Tables[0].Rows)
            {
                global::Folha.classes.utils.cancParada(dataSet.Tables[0].Rows.Count, false);
                vlrCompar = comum.Funcoes.StrToCurr(dataRow3["VALOR_COMPAR"].ToString());
                vlrAlgorix = 0.0;
                if (global::Folha.classes.utils.getLinhaTBL(tblCsv, "CPF", dataRow3["CPF_COMPAR"].ToString()) == null)
                {
                    dataTable.Rows.Add(dataRow3["CPF_COMPAR"].ToString(), vlrCompar, vlrAlgorix);
                }
            }
            tblCsv.Dispose();
            dataSet.Dispose();
            global::Folha.classes.utils.finalParada();
            int cptFinal = comum.Funcoes.StrToInt(comum.Funcoes.StrToDate("01/" + this.edtCompet.Text).ToString("yyyyMM"));
            buscSaldo(dataTable, comum.Funcoes.StrToInt(this.edtQtdExercRetr.Text), this.rbDebAposFec_Sim.Checked, this.listDetalhes, cptFinal);
            if (soNegat)
            {
                global::Folha.classes.utils.inicParada("Ajustando e preparando retorno...");
                DataRow[] rowsSaldoPosit = dataTable.Select("SALDO_" + cptFinal.ToString() + " >= 0");
                DataRow[] array2 = rowsSaldoPosit;
                foreach (DataRow dataRow4 in array2)
                {
                    dataTable.Select("CPF = '" + dataRow4["CPF"].ToString() + "'")[0].Delete();
                }
                dataTable.AcceptChanges();
                dataTable.DefaultView.Sort = "SALDO_" + cptFinal.ToString();
                dataTable = dataTable.DefaultView.ToTable();
                if (!comum.Funcoes.columExist(dataTable, "LIQ_FOLHA"))
                {
                    dataTable.Columns.Add("LIQ_FOLHA");
                }
                if (!comum.Funcoes.columExist(dataTable, "RETORNO"))
                {
                    dataTable.Columns.Add("RETORNO");
                }
                string ultCpt = "";
                foreach (DataRow dataRow5 in dataTable.Rows)
                {
                    global::Folha.classes.utils.cancParada(dataTable.Rows.Count, false);
                    ultCpt = "";
                    int codResum = 0;
                    string codigVincu = "";
                    double totVant = 0.0;
                    double totDesc = 0.0;
                    sql = string.Concat(new string[]
                    {
                        "select RF.CODIG_RESUM, RF.CODIG_VINCU, F.DATA_FOLHA, max(F.DATA_FOLHA) as MAIOR from FOLHA F join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where F.TIPO_FOLHA = '1' and F.COMPL_FOLHA = '2' and F.SUBTP_FOLHA = '1' and S.CPF_SERVI = '",
                        dataRow5["CPF"].ToString().Replace("'", "''"),
                        "' group by RF.CODIG_RESUM, RF.CODIG_VINCU, F.DATA_FOLHA order by F.DATA_FOLHA desc"
                    });
                    DataSet dataSet2 = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                    if (dataSet2.Tables[0].Rows.Count > 0 && !dataSet2.Tables[0].Rows[0]["MAIOR"].ToString().Equals(""))
                    {
                        ultCpt = comum.Funcoes.StrToDate(dataSet2.Tables[0].Rows[0]["MAIOR"].ToString()).ToString("MM/yyyy");
                        codResum = comum.Funcoes.StrToInt(dataSet2.Tables[0].Rows[0]["CODIG_RESUM"].ToString());
                        codigVincu = dataSet2.Tables[0].Rows[0]["CODIG_VINCU"].ToString();
                    }
                    dataSet2.Dispose();
                    dataSet2 = null;
                    if (comum.Funcoes.StrToInt(comum.Funcoes.StrToDate("01/" + ultCpt).ToString("yyyyMM")) >= cptFinal && !ultCpt.Equals(""))
                    {
                        sql = "select IT.TIPO_EVENT, TP.EVVIN_TIPEV, IT.VALOR_EVENT from FOLHA F join RESUMO_FOLHA RF on F.CODIG_FOLHA = RF.CODIG_FOLHA join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where RF.CODIG_RESUM = '" + codResum.ToString() + "'";
                        dataSet2 = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                        foreach (DataRow dataRow6 in dataSet2.Tables[0].Rows)
                        {
                            if (dataRow6["TIPO_EVENT"].ToString().Equals("V"))
                            {
                                totVant += comum.Funcoes.StrToCurr(dataRow6["VALOR_EVENT"].ToString());
                            }
                            else
                            {
                                totDesc += comum.Funcoes.StrToCurr(dataRow6["VALOR_EVENT"].ToString());
                            }
                            if (dataRow6["EVVIN_TIPEV"].ToString().Equals("26"))
                            {
                                dataRow5["RETORNO"] = "Beneficio INSS";
                            }
                            else if (dataRow6["EVVIN_TIPEV"].ToString().Equals("70"))
                            {
                                dataRow5["RETORNO"] = "Suspensão de pagamento";
                            }
                        }
                        dataRow5["LIQ_FOLHA"] = (totVant - totDesc).ToString("n");
                        dataSet2.Dispose();
                        dataSet2 = null;
                        if (dataRow5["RETORNO"].ToString().Equals(""))
                        {
                            Ferias ferias = new Ferias();
                            ferias.CodVincu.Value = codigVincu;
                            if (ferias.tevFerAdd(ultCpt, null, ref totVant, ref codResum))
                            {
                                dataRow5["RETORNO"] = "Férias na competência";
                            }
                            ferias = null;
                        }
                    }
                    else if (ultCpt.Equals(""))
                    {
                        dataRow5["RETORNO"] = "CPF não consta em folhas processadas";
                    }
                    else
                    {
                        dataRow5["RETORNO"] = "Ultima folha do CPF em " + ultCpt;
                    }
                }
                global::Folha.classes.utils.finalParada();
            }
            this.listDetalhes.DataSource = dataTable;
            Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Qtde de registros com diferença: " + dataTable.Rows.Count.ToString());
            if (soNegat && MessageBox.Show("Deseja gerar uma planilha com não averbados para a WEBCard?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                global::Folha.classes.utils.inicParada("Ajustando e preparando a relação...");
                DataTable dataTable2 = new DataTable();
                dataTable2.Columns.Add("CPF");
                dataTable2.Columns.Add("NOME");
                dataTable2.Columns.Add("VALOR_LANCADO");
                dataTable2.Columns.Add("VALOR_ALGORIX");
                dataTable2.Columns.Add("DIFERENCA_MES");
                dataTable2.Columns.Add("DEBITO_ACUMULADO");
                dataTable2.Columns.Add("OBSERVACAO");
                string colSaldo = "";
                object cpf = null;
                int ultCol = dataTable.Columns.Count - 1;
                for (int j = 0; j <= ultCol; j++)
                {
                    if (dataTable.Columns[j].ColumnName.ToUpper().StartsWith("SALDO"))
                    {
                        colSaldo = dataTable.Columns[j].ColumnName;
                        break;
                    }
                }
                foreach (DataRow dataRow7 in dataTable.Rows)
                {
                    global::Folha.classes.utils.cancParada(dataTable.Rows.Count, false);
                    cpf = dataRow7["CPF"].ToString();
                    Servidor servidor = new Servidor();
                    servidor = servidor.getServidor(cpf);
                    DataRow dataRow8 = dataTable2.NewRow();
                    dataRow8["CPF"] = comum.Funcoes.FmtCNPJ_CPF(dataRow7["CPF"].ToString());
                    dataRow8["NOME"] = servidor.Nome.Value.ToString();
                    dataRow8["VALOR_LANCADO"] = dataRow7["VALOR_COMPARAR"].ToString();
                    dataRow8["VALOR_ALGORIX"] = dataRow7["VALOR_ALGORIX"].ToString();
                    dataRow8["DIFERENCA_MES"] = (comum.Funcoes.StrToCurr(dataRow7["VALOR_ALGORIX"].ToString()) - comum.Funcoes.StrToCurr(dataRow7["VALOR_COMPARAR"].ToString())).ToString("n");
                    dataRow8["DEBITO_ACUMULADO"] = dataRow7[colSaldo].ToString();
                    dataRow8["OBSERVACAO"] = dataRow7["RETORNO"].ToString();
                    dataTable2.Rows.Add(dataRow8);
                    servidor = null;
                }
                global::Folha.classes.utils.finalParada();
                string arqXls = Path.Combine(Path.GetTempPath(), "NaoAverbadoFolha.xls");
                ModelPers.getExcelTbl(dataTable2, arqXls, true, "|VALOR_LANCADO|VALOR_ALGORIX|DIFERENCA_MES|DEBITO_ACUMULADO|", true, null);
                global::Folha.classes.utils.abreArquiv(arqXls);
                dataTable2.Dispose();
            }
            dataTable.Dispose();
        }

        private bool exibTotRes(string compet)
        {
            bool result = true;
            string arqAlgorix = "";
            string[] files = Directory.GetFiles(frmFolha.getPathTemp(""));
            foreach (string arq in files)
            {
                if (arq.Contains("WEBCARD_CORTE_" + Conta.getCodConvAlgorix(global::Folha.classes.Empresa.CnpjPrinc) + "_" + comum.Funcoes.StrToDate("01/" + compet).ToString("yyyyMM")))
                {
                    arqAlgorix = arq;
                    break;
                }
            }
            if (!File.Exists(arqAlgorix))
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Arquivo algorix para conferencia não encontrado!!!");
            }
            global::Folha.classes.utils.inicParada("Aguarde, Verificando os totais...");
            double totResWC = 0.0;
            double totFolha = 0.0;
            double totContas = 0.0;
            double totAlgorix = 0.0;
            string sql = "select sum(VALOR_RESUM) as TOTAL from RESWC where MES_RESUM = '" + comum.Funcoes.StrToDate("01/" + compet).ToString("MM/yyyy") + "'";
            DataSet dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                totResWC = comum.Funcoes.StrToCurr(dataSet.Tables[0].Rows[0]["TOTAL"].ToString());
            }
            global::Folha.classes.infoBD.Conn.Close();
            sql = "select sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + "' and TP.EVVIN_TIPEV = 41";
            dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                totFolha = comum.Funcoes.StrToCurr(dataSet.Tables[0].Rows[0]["TOTAL"].ToString());
            }
            global::Folha.classes.infoBD.Conn.Close();
            dataSet.Dispose();
            sql = "select sum(VALOR_LANCA) as TOTAL from LANCAMENTO where COMPE_LANCA = '" + comum.Funcoes.StrToDate("01/" + compet).ToString("yyyyMM") + "' and TIPO_LANCA = '2' and CHAVE_LANCA = '" + compet + "'";
            Conta conta = new Conta(comum.Funcoes.StrToDate("01/" + compet).Year);
            dataSet = conta.ExecBco.ObjConexao.getDataSet(sql, ref conta.ExecBco.Conn);
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                totContas = comum.Funcoes.StrToCurr(dataSet.Tables[0].Rows[0]["TOTAL"].ToString()) * -1.0;
            }
            conta.ExecBco.Conn.Close();
            dataSet.Dispose();
            dataSet = null;
            conta = null;
            if (!arqAlgorix.Equals(""))
            {
                DataTable tblCsv = comum.Funcoes.getTblCsv(arqAlgorix, ';');
                foreach (DataRow dataRow in tblCsv.Rows)
                {
                    totAlgorix += comum.Funcoes.StrToCurr(dataRow["VALOR"].ToString());
                }
                tblCsv.Dispose();
                totAlgorix = Math.Round(totAlgorix, 2);
            }
            global::Folha.classes.utils.finalParada();
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Total do Resumo da Folha: " + totResWC.ToString("n"));
            stringBuilder.AppendLine("Averbado na Folha da Competência: " + totFolha.ToString("n"));
            stringBuilder.AppendLine("Total dos Lancamentos das Contas: " + totContas.ToString("n"));
            stringBuilder.AppendLine("Total do Arquivo Algorix da Competência: " + totAlgorix.ToString("n"));
            this.edtResLctos.Text = stringBuilder.ToString();
            stringBuilder = null;
            if (totAlgorix > 0.0 && (!totAlgorix.Equals(totResWC) || !totAlgorix.Equals(totFolha) || !totAlgorix.Equals(totContas)))
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Tem diferença entre os resumos!");
                frmOpcoes3 frmOpcoes = new frmOpcoes3();
                frmOpcoes.rbOpcao_1.Text = "Exibir os CPFs com diferença da Tabela RESWC";
                frmOpcoes.rbOpcao_1.Enabled = !totAlgorix.Equals(totResWC);
                if (!frmOpcoes.rbOpcao_1.Enabled)
                {
                    frmOpcoes.rbOpcao_2.Checked = true;
                }
                frmOpcoes.rbOpcao_2.Text = "Exibir os CPFs com diferença em Folhas da Competência";
                frmOpcoes.rbOpcao_2.Enabled = !totAlgorix.Equals(totFolha);
                if (!frmOpcoes.rbOpcao_2.Enabled)
                {
                    frmOpcoes.rbOpcao_3.Checked = true;
                }
                frmOpcoes.rbOpcao_3.Text = "Exibir os CPFs com diferença da Tabela Contas";
                frmOpcoes.rbOpcao_3.Enabled = !totAlgorix.Equals(totContas);
                if (frmOpcoes.ShowDialog() == DialogResult.OK)
                {
                    if (frmOpcoes.rbOpcao_1.Checked)
                    {
                        this.exibDiferTotais(arqAlgorix, "1");
                    }
                    else if (frmOpcoes.rbOpcao_2.Checked)
                    {
                        this.exibDiferTotais(arqAlgorix, "2");
                    }
                    else
                    {
                        this.exibDiferTotais(arqAlgorix, "3");
                    }
                }
                frmOpcoes.Dispose();
            }
            return result;
        }

        public static DataTable getTblConfSaldGeral(string compet, bool ehAutom, int qtdExercRet, bool trazDebAposF, DataGridView listagem)
        {
            bool comCptAnt = false;
            if (compet.IndexOf("/") < 0)
            {
                compet = compet.Insert(2, "/");
            }
            string sql;
            if (!ehAutom)
            {
                comCptAnt = (MessageBox.Show("Deseja incluir competência anterior dos que tiveram lcto nessa planilha para comparação também?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                global::Folha.classes.utils.inicParada("Aguarde, listando os debitos originais...");
            }
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("CPF");
            dataTable.Columns.Add("NOME");
            dataTable.Columns.Add("LCTO_FOLHA", typeof(double));
            dataTable.Columns.Add("CHAVE_FOLHA");
            dataTable.Columns.Add("DEB_ORIGINAL", typeof(double));
            dataTable.Columns.Add("DIFERENCA", typeof(double));
            dataTable.Columns.Add("OBSERVACAO");
            sql = "select S.CPF_SERVI, S.NOMES_SERVI, RF.CODIG_FOLHA, sum(IT.VALOR_EVENT) as LCTO_FOLHA from SERVIDOR S join SERVI_VINCU SV on SV.CODIG_SERVI = S.CODIG_SERVI join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + "' and TP.EVVIN_TIPEV = 41 group by S.CPF_SERVI, S.NOMES_SERVI, RF.CODIG_FOLHA";
            DataSet dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
            global::Folha.classes.infoBD.Conn.Close();
            sql = "select S.CPF_SERVI, S.NOMES_SERVI, RS.VALOR_RESUM as DEB_ORIGINAL from SERVIDOR S join RESWC RS on S.CPF_SERVI = RS.CPF_RESUM where MES_RESUM = '" + compet + "'";
            DataSet dataSet2 = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
            global::Folha.classes.infoBD.Conn.Close();
            string chavFolha = "";
            foreach (DataRow dataRow in dataSet2.Tables[0].Rows)
            {
                if (!ehAutom)
                {
                    global::Folha.classes.utils.cancParada(dataSet2.Tables[0].Rows.Count, false);
                }
                DataRow dataRow2 = dataTable.NewRow();
                dataRow2["CPF"] = dataRow["CPF_SERVI"].ToString();
                dataRow2["NOME"] = dataRow["NOMES_SERVI"].ToString();
                dataRow2["DEB_ORIGINAL"] = dataRow["DEB_ORIGINAL"].ToString();
                DataRow[] lctosCpf = dataSet.Tables[0].Select("CPF_SERVI = '" + dataRow["CPF_SERVI"].ToString() + "'");
                if (lctosCpf.Length == 0)
                {
                    dataRow2["LCTO_FOLHA"] = "0,00";
                    chavFolha = "";
                    ResumoFolha resumoFolha = new ResumoFolha();
                    resumoFolha = resumoFolha.getResumoCPF(Componentes.SYRELIN.Bases.Funcao.soNumero(compet), dataRow["CPF_SERVI"].ToString());
                    if (!Componentes.SYRELIN.Bases.Funcao.chavNula(resumoFolha))
                    {
                        dataRow2["CHAVE_FOLHA"] = resumoFolha.ChavFol.Value.ToString();
                        global::Folha.Folha folha = new global::Folha.Folha();
                        folha.Chave.Value = resumoFolha.Chave.Value.ToString();
                        folha.setVlrObjChave();
                        dataRow2["OBSERVACAO"] = " Folha Tipo: " + folha.Tipo.Value + " Status: " + folha.Status.Value + " Titulo: " + folha.Titulo.Value;
                        folha = null;
                    }
                    resumoFolha = null;
                }
                else
                {
                    double totLcto = 0.0;
                    if (lctosCpf.Length == 1)
                    {
                        chavFolha = lctosCpf[0]["CODIG_FOLHA"].ToString();
                    }
                    else
                    {
                        chavFolha = "|";
                    }
                    DataRow[] array2 = lctosCpf;
                    foreach (DataRow dataRow3 in array2)
                    {
                        totLcto += comum.Funcoes.StrToCurr(dataRow3["LCTO_FOLHA"].ToString());
                        if (chavFolha.Contains("|"))
                        {
                            chavFolha = chavFolha + dataRow3["CODIG_FOLHA"].ToString() + "|";
                        }
                    }
                    dataRow2["LCTO_FOLHA"] = totLcto;
                    dataRow2["CHAVE_FOLHA"] = chavFolha;
                }
                dataRow2["DIFERENCA"] = Math.Round(comum.Funcoes.StrToCurr(dataRow2["LCTO_FOLHA"].ToString()) - comum.Funcoes.StrToCurr(dataRow2["DEB_ORIGINAL"].ToString()), 2);
                if (!comum.Funcoes.StrToCurr(dataRow2["DIFERENCA"].ToString()).Equals(0.0) && !chavFolha.Equals("") && !chavFolha.Contains("|"))
                {
                    global::Folha.Folha folha2 = new global::Folha.Folha();
                    folha2.Chave.Value = chavFolha;
                    folha2.setVlrObjChave();
                    dataRow2["OBSERVACAO"] = " Folha Tipo: " + folha2.Tipo.Value + " Status: " + folha2.Status.Value + " Titulo: " + folha2.Titulo.Value;
                    folha2 = null;
                }
                dataTable.Rows.Add(dataRow2);
            }
            if (!ehAutom)
            {
                global::Folha.classes.utils.finalParada();
                global::Folha.classes.utils.inicParada("Aguarde, listando os debitos da folha...");
            }
            string cpfsIncl = "|";
            foreach (DataRow dataRow4 in dataSet.Tables[0].Rows)
            {
                if (!ehAutom)
                {
                    global::Folha.classes.utils.cancParada(dataSet.Tables[0].Rows.Count, false);
                }
                DataRow linhaTBL = global::Folha.classes.utils.getLinhaTBL(dataTable, "CPF", dataRow4["CPF_SERVI"].ToString());
                if (linhaTBL == null && cpfsIncl.IndexOf("|" + dataRow4["CPF_SERVI"].ToString() + "|") < 0)
                {
                    DataRow dataRow5 = dataTable.NewRow();
                    dataRow5["CPF"] = dataRow4["CPF_SERVI"].ToString();
                    dataRow5["NOME"] = dataRow4["NOMES_SERVI"].ToString();
                    dataRow5["DEB_ORIGINAL"] = "0,00";
                    double totLcto = 0.0;
                    DataRow[] lctosCpf = dataSet.Tables[0].Select("CPF_SERVI = '" + dataRow4["CPF_SERVI"].ToString() + "'");
                    string chavFolhaLcto;
                    if (lctosCpf.Length == 1)
                    {
                        chavFolhaLcto = lctosCpf[0]["CODIG_FOLHA"].ToString();
                    }
                    else
                    {
                        chavFolhaLcto = "|";
                    }
                    DataRow[] array2 = lctosCpf;
                    foreach (DataRow dataRow6 in array2)
                    {
                        totLcto += comum.Funcoes.StrToCurr(dataRow6["LCTO_FOLHA"].ToString());
                        if (chavFolhaLcto.Contains("|"))
                        {
                            chavFolhaLcto = chavFolhaLcto + dataRow6["CODIG_FOLHA"].ToString() + "|";
                        }
                    }
                    dataRow5["LCTO_FOLHA"] = totLcto;
                    dataRow5["CHAVE_FOLHA"] = chavFolhaLcto;
                    dataRow5["DIFERENCA"] = Math.Round(comum.Funcoes.StrToCurr(dataRow5["LCTO_FOLHA"].ToString()) - comum.Funcoes.StrToCurr(dataRow5["DEB_ORIGINAL"].ToString()), 2);
                    dataTable.Rows.Add(dataRow5);
                    cpfsIncl = cpfsIncl + dataRow4["CPF_SERVI"].ToString() + "|";
                }
            }
            if (!ehAutom)
            {
                global::Folha.classes.utils.finalParada();
            }
            dataSet.Dispose();
            dataSet2.Dispose();
            if (comCptAnt)
            {
                if (!ehAutom)
                {
                    global::Folha.classes.utils.inicParada("Aguarde, exibindo os lancamentos anteriores...");
                }
                DateTime dateTime = DateTime.Parse("01/" + compet);
                dateTime = dateTime.AddMonths(-1);
                string cptAnt = dateTime.ToString("MM/yyyy");
                string prefLcto = "LCTO_FOLHA_";
                dateTime = comum.Funcoes.StrToDate("01/" + cptAnt);
                string colLctoAnt = prefLcto + dateTime.ToString("yyyyMM");
                string prefDeb = "DEB_ORIGINAL_";
                dateTime = comum.Funcoes.StrToDate("01/" + cptAnt);
                string colDebAnt = prefDeb + dateTime.ToString("yyyyMM");
                string prefDifer = "DIFERENCA_";
                dateTime = comum.Funcoes.StrToDate("01/" + cptAnt);
                string colDiferAnt = prefDifer + dateTime.ToString("yyyyMM");
                dataTable.Columns.Add(colLctoAnt, typeof(double));
                dataTable.Columns.Add(colDebAnt, typeof(double));
                dataTable.Columns.Add(colDiferAnt, typeof(double));
                sql = "select S.CPF_SERVI, S.NOMES_SERVI, RF.CODIG_FOLHA, sum(IT.VALOR_EVENT) as LCTO_FOLHA from SERVIDOR S join SERVI_VINCU SV on SV.CODIG_SERVI = S.CODIG_SERVI join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(cptAnt) + "' and TP.EVVIN_TIPEV = 41 group by S.CPF_SERVI, S.NOMES_SERVI, RF.CODIG_FOLHA";
                dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                global::Folha.classes.infoBD.Conn.Close();
                sql = "select S.CPF_SERVI, S.NOMES_SERVI, RS.VALOR_RESUM as DEB_ORIGINAL from SERVIDOR S join RESWC RS on S.CPF_SERVI = RS.CPF_RESUM where MES_RESUM = '" + cptAnt + "'";
                dataSet2 = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                global::Folha.classes.infoBD.Conn.Close();
                cpfsIncl = "|";
                foreach (DataRow dataRow7 in dataTable.Rows)
                {
                    if (!ehAutom)
                    {
                        global::Folha.classes.utils.cancParada(dataSet.Tables[0].Rows.Count, false);
                    }
                    DataRow linhaTBL2 = global::Folha.classes.utils.getLinhaTBL(dataSet.Tables[0], "CPF_SERVI", dataRow7["CPF"].ToString());
                    if (linhaTBL2 == null)
                    {
                        dataRow7[colLctoAnt] = "0,00";
                    }
                    else
                    {
                        dataRow7[colLctoAnt] = linhaTBL2["LCTO_FOLHA"].ToString();
                    }
                    linhaTBL2 = global::Folha.classes.utils.getLinhaTBL(dataSet2.Tables[0], "CPF_SERVI", dataRow7["CPF"].ToString());
                    if (linhaTBL2 == null)
                    {
                        dataRow7[colDebAnt] = "0,00";
                    }
                    else
                    {
                        dataRow7[colDebAnt] = linhaTBL2["DEB_ORIGINAL"].ToString();
                    }
                    dataRow7[colDiferAnt] = Math.Round(comum.Funcoes.StrToCurr(dataRow7[colLctoAnt].ToString()) - comum.Funcoes.StrToCurr(dataRow7[colDebAnt].ToString()), 2).ToString();
                }
                if (!ehAutom)
                {
                    global::Folha.classes.utils.finalParada();
                }
                dataSet.Dispose();
                dataSet2.Dispose();
            }
            dataTable.DefaultView.Sort = "NOME";
            dataTable = dataTable.DefaultView.ToTable();
            buscSaldo(dataTable, qtdExercRet, trazDebAposF, listagem, comum.Funcoes.StrToInt(DateTime.Now.Year.ToString() + "12"));
            return dataTable;
        }

        private void ajustAteCompet()
        {
            string cptAcerto = DateTime.Now.ToString("MM/yyyy");
            cptAcerto = global::Folha.classes.utils.inputQuery("Informe a Competência final do Acerto:", cptAcerto, false);
            if (cptAcerto.Equals(""))
            {
                return;
            }
            if (MessageBox.Show("Essa rotina pega todos os CPFs que tiveram lancamento WEBCard desde 2007, e verifica o acerto na classe CartaoWeb. Caso a competencia que consta lá seja maior ou igual à solicitada, não é feito nada. Deseja Continuar o procedimento?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            int cptFinal = comum.Funcoes.StrToInt(DateTime.Parse("01/" + cptAcerto).ToString("yyyyMM"));
            global::Folha.classes.utils.inicParada("Aguarde, ajustando o acerto...");
            string sql = "select S.CPF_SERVI, S.NOMES_SERVI from SERVIDOR S join SERVI_VINCU SV on SV.CODIG_SERVI = S.CODIG_SERVI join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where TP.EVVIN_TIPEV = 41 group by S.CPF_SERVI, S.NOMES_SERVI";
            DataSet dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
            CartaoWeb cartaoWeb = null;
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("CPF");
            dataTable.Columns.Add("RETORNO");
            double saldo = 0.0;
            Conta conta = new Conta(DateTime.Now.Year);
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                global::Folha.classes.utils.cancParada(dataSet.Tables[0].Rows.Count, false);
                cartaoWeb = new CartaoWeb();
                cartaoWeb.fieldByName("CPF_CARTA", true).Value = dataRow["CPF_SERVI"].ToString();
                if (!cartaoWeb.setVlrObjChave())
                {
                    cartaoWeb = new CartaoWeb();
                    cartaoWeb.fieldByName("CPF_CARTA", true).Value = dataRow["CPF_SERVI"].ToString();
                    cartaoWeb.inserir();
                }
                if (comum.Funcoes.StrToInt(cartaoWeb.fieldByName("COMPE_ACERT", true).ToString()) >= cptFinal)
                {
                    dataTable.Rows.Add(dataRow["CPF_SERVI"].ToString(), "Nao foi executado o procedimento, pois a competencia numérica cadastrada é: " + cartaoWeb.fieldByName("COMPE_ACERT", true).ToString());
                    continue;
                }
                saldo = conta.getSaldoCPF(dataRow["CPF_SERVI"].ToString(), 999, false, false, cptFinal);
                cartaoWeb.fieldByName("SALDO_ACERT", true).Value = saldo.ToString();
                cartaoWeb.fieldByName("COMPE_ACERT", true).Value = cptFinal.ToString();
                if (cartaoWeb.alterar())
                {
                    dataTable.Rows.Add(dataRow["CPF_SERVI"].ToString(), "Competencia numerica ajustada para: " + cptFinal.ToString() + " e o saldo foi: " + saldo.ToString());
                }
                else
                {
                    dataTable.Rows.Add(dataRow["CPF_SERVI"].ToString(), "Nao foi executado o procedimento, devido a erro ao tentar gravar");
                }
            }
            conta = null;
            global::Folha.classes.utils.finalParada();
            dataSet.Dispose();
            frmCargo.exbRelFunc(dataTable, "Retorno do procedimento");
            dataTable.Dispose();
        }

        private void attWebCard()
        {
            if (!global::Folha.classes.Empresa.CnpjPrinc.Equals("22980999000115"))
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Essa opção está habilitada apenas para a Prefeitura de Elnenor");
                return;
            }
            DataTable tblDGV = global::Folha.classes.utils.getTblDGV(this.listDetalhes);
            string colCPF = getColCPF(tblDGV);
            if (colCPF.Equals(""))
            {
                tblDGV.Dispose();
                return;
            }
            if (!comum.Funcoes.columExist(tblDGV, "CHAVE_FOLHA"))
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Para esse procedimento, tem que existir a coluna: CHAVE_FOLHA");
                tblDGV.Dispose();
                return;
            }
            global::Folha.classes.utils.inicParada("Aguarde, atualizando os cálculos...");
            global::Folha.Folha folha = new global::Folha.Folha();
            ResumoFolha resumoFolha = new ResumoFolha();
            int evByEvVinc = TipoEvento.getEvByEvVinc(41);
            foreach (DataRow dataRow in tblDGV.Rows)
            {
                if (global::Folha.classes.utils.cancParada(tblDGV.Rows.Count, true))
                {
                    break;
                }
                if (!dataRow["CHAVE_FOLHA"].ToString().Equals("") && !dataRow["CHAVE_FOLHA"].ToString().Contains("|"))
                {
                    if (!dataRow["CHAVE_FOLHA"].ToString().Equals(folha.Chave.Value.ToString()))
                    {
                        folha = new global::Folha.Folha();
                        folha.Chave.Value = dataRow["CHAVE_FOLHA"].ToString();
                        folha.setVlrObjChave();
                    }
                    resumoFolha = new ResumoFolha();
                    resumoFolha = resumoFolha.getResumoCPF(comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), Componentes.SYRELIN.Bases.Funcao.soNumero(dataRow[colCPF].ToString()));
                    if (!Componentes.SYRELIN.Bases.Funcao.chavNula(resumoFolha))
                    {
                        frmRescisao.incWebCard(evByEvVinc, resumoFolha.Matricula.Value.ToString(), folha.Compet.Value.ToString(), resumoFolha.Chave.Value.ToString(), folha.Tipo.Value.ToString());
                    }
                    else
                    {
                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Não foi encontrado o Codigo do Resumo Folha para o CPF: " + dataRow[colCPF].ToString());
                    }
                    resumoFolha = null;
                }
            }
            folha = null;
            global::Folha.classes.utils.finalParada();
            tblDGV.Dispose();
        }

        private void clicF6(int ultPosSelec)
        {
            string text;
            Conta conta;
            OpenFileDialog openFileDialog;
            DataTable tblDGV2;
            string colCPF;
            SaveFileDialog saveFileDialog;
            string exerc;
            string cptSaldo;
            switch (frmFuncoes.getPosConsult("Funções extras", ultPosSelec, new string[]
            {
                "Comp.c/ o deb.original da Compet.",
                "Executar instruçoes de Planilha",
                "Atualizar WEBCard na Listagem",
                "Planilha com vlrs negativos",
                "Atual.Lctos com validacao por exercicio",
                "Atualização geral do mês: " + this.edtCompet.Text,
                "Saldo do CPF atual",
                "Enviar CPFs para Clipboard",
                "Listar Lançamentos do CPF",
                "Ver situação do CPF",
                "Cartões X CPFs ativos",
                "Bloqueio dos Contratados/Comissionados"
            }, 0))
            {
                case 1:
                    if (this.exibTotRes(this.edtCompet.Text))
                    {
                        frmCompCtaWEBCardFol.getTblConfSaldGeral(this.edtCompet.Text, false, comum.Funcoes.StrToInt(this.edtQtdExercRetr.Text), this.rbDebAposFec_Sim.Checked, this.listDetalhes);
                    }
                    break;
                case 2:
                    text = DateTime.Now.ToString("yyyy");
                    text = global::Folha.classes.utils.inputQuery("Informe o exercício para base GDB:", text, false);
                    if (!text.Trim().Equals(""))
                    {
                        conta = new Conta(comum.Funcoes.StrToInt(text));
                        openFileDialog = new OpenFileDialog();
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            DataTable tblExcel = ModelPers.getTblExcel(openFileDialog.FileName);
                            frmPrincipal.execSQLPront(tblExcel, conta.ExecBco, true);
                            tblExcel.Dispose();
                            tblExcel = null;
                        }
                        openFileDialog = null;
                        conta = null;
                    }
                    break;
                case 3:
                    this.attWebCard();
                    break;
                case 4:
                {
                    this.listDetalhes.Focus();
                    tblDGV2 = global::Folha.classes.utils.getTblDGV(this.listDetalhes);
                    colCPF = getColCPF(tblDGV2);
                    if (colCPF.Equals(""))
                    {
                        tblDGV2.Dispose();
                        break;
                    }
                    if (!comum.Funcoes.columExist(tblDGV2, "SALDO_CONTA"))
                    {
                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Para essa operação, tem que existir a contluna SALDO_CONTA");
                        break;
                    }
                    global::Folha.classes.utils.inicParada("Aguarde, montando a planilha...");
                    saveFileDialog = new SaveFileDialog();
                    saveFileDialog.FileName = "WEBCard.xls";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        int evByEvVinc = TipoEvento.getEvByEvVinc(41);
                        DataTable dataTable = new DataTable();
                        if (evByEvVinc > 0)
                        {
                            dataTable.Columns.Add("CODIG_EVENT");
                        }
                        dataTable.Columns.Add("CPF");
                        dataTable.Columns.Add("VALOR_EVENT");
                        foreach (DataRow dataRow in tblDGV2.Rows)
                        {
                            global::Folha.classes.utils.cancParada(dataTable.Rows.Count, false);
                            if (comum.Funcoes.StrToCurr(dataRow["SALDO_CONTA"].ToString()) < 0.0)
                            {
                                DataRow dataRow2 = dataTable.NewRow();
                                if (evByEvVinc > 0)
                                {
                                    dataRow2["CODIG_EVENT"] = evByEvVinc.ToString();
                                }
                                dataRow2["CPF"] = dataRow[colCPF].ToString();
                                dataRow2["VALOR_EVENT"] = comum.Funcoes.StrToCurr(dataRow["SALDO_CONTA"].ToString()) * -1.0;
                                dataTable.Rows.Add(dataRow2);
                            }
                        }
                        tblDGV2.Dispose();
                        global::Folha.classes.utils.finalParada();
                        ModelPers.getExcelTbl(dataTable, saveFileDialog.FileName, true, "", true, null);
                        dataTable.Dispose();
                        global::Folha.classes.utils.abreArquiv(saveFileDialog.FileName);
                    }
                    saveFileDialog.Dispose();
                    break;
                }
                case 5:
                    exerc = global::Folha.classes.utils.inputQuery("Informe o exercício para atualização", DateTime.Now.Year.ToString(), false);
                    if (!exerc.Equals(""))
                    {
                        frmPrincipal.FAuxAguard = "Exercicio atual: " + exerc;
                        Application.DoEvents();
                        Conta.verifGDBExerc(comum.Funcoes.StrToInt(exerc));
                        Conta.ajustLctExerc("", "", comum.Funcoes.StrToInt(exerc));
                        frmPrincipal.FAuxAguard = "";
                    }
                    break;
                case 6:
                    Conta.ajustGeralLctFolCpt(this.edtCompet.Text, "Aguarde, atualizando as contas WEBCard...");
                    break;
                case 7:
                {
                    cptSaldo = DateTime.Now.ToString("MM/yyyy");
                    cptSaldo = global::Folha.classes.utils.inputQuery("Informe o exercício:", cptSaldo, false);
                    if (cptSaldo == null || cptSaldo.Trim().Equals(""))
                    {
                        break;
                    }
                    conta = new Conta(DateTime.Now.Year);
                    this.listDetalhes.Focus();
                    double saldoAtual = conta.getSaldoCPF(this.listDetalhes.CurrentRow.Cells[0].Value.ToString(), 999, this.rbDebAposFec_Sim.Checked, false, comum.Funcoes.StrToInt(DateTime.Parse("01/" + cptSaldo).ToString("yyyyMM")));
                    conta = null;
                    Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Saldo na competência " + cptSaldo + ": " + saldoAtual.ToString("n"));
                    break;
                }
                case 8:
                {
                    string cpfs = "'";
                    tblDGV2 = global::Folha.classes.utils.getTblDGV(this.listDetalhes);
                    colCPF = getColCPF(tblDGV2);
                    foreach (DataRow dataRow3 in tblDGV2.Rows)
                    {
                        cpfs = cpfs + dataRow3[colCPF].ToString() + "','";
                    }
                    tblDGV2.Dispose();
                    if (cpfs.Length > 2)
                    {
                        cpfs = cpfs.Remove(cpfs.Length - 2);
                        Clipboard.SetDataObject("(" + cpfs + ")");
                        Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("CPFs pronto para um Ctrl V!");
                    }
                    else
                    {
                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Variável CPF vazia!!!");
                    }
                    break;
                }
                case 9:
                {
                    tblDGV2 = global::Folha.classes.utils.getTblDGV(this.listDetalhes, 1);
                    colCPF = getColCPF(tblDGV2);
                    tblDGV2.Dispose();
                    frmListLctos frmListLctos = new frmListLctos(this.listDetalhes.CurrentRow.Cells[colCPF].Value.ToString());
                    frmListLctos.ShowDialog();
                    frmListLctos.Dispose();
                    break;
                }
                case 10:
                    tblDGV2 = global::Folha.classes.utils.getTblDGV(this.listDetalhes, 1);
                    colCPF = getColCPF(tblDGV2);
                    tblDGV2.Dispose();
                    MessageBox.Show("Situações");
                    break;
                case 11:
                    if (this.listDetalhes.Rows.Count > 0)
                    {
                        bool cancMarcados = false;
                        tblDGV2 = global::Folha.classes.utils.getTblDGV(this.listDetalhes);
                        if (comum.Funcoes.columExist(tblDGV2, "PODE_CANCELAR") && MessageBox.Show("Foi encontrada a Coluna PODE_CANCELAR. Deseja proceder com o cancelamento de todos marcados com X?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            cancMarcados = true;
                        }
                        if (cancMarcados)
                        {
                            global::Folha.classes.utils.inicParada("Aguarde, cancelando os cartoes com X");
                            foreach (DataRow dataRow4 in tblDGV2.Rows)
                            {
                                if (global::Folha.classes.utils.cancParada(tblDGV2.Rows.Count, true))
                                {
                                    break;
                                }
                                if (dataRow4["PODE_CANCELAR"].ToString().Equals("X"))
                                {
                                    CartaoWeb cartaoWeb = new CartaoWeb();
                                    cartaoWeb.fieldByName("CPF_CARTA", false).Value = Componentes.SYRELIN.Bases.Funcao.soNumero(dataRow4["CPF"].ToString()).PadLeft(11, '0');
                                    if (!cartaoWeb.setVlrObjChave())
                                    {
                                        cartaoWeb = new CartaoWeb();
                                        cartaoWeb.fieldByName("CPF_CARTA", false).Value = Componentes.SYRELIN.Bases.Funcao.soNumero(dataRow4["CPF"].ToString()).PadLeft(11, '0');
                                        cartaoWeb.fieldByName("NUMER_CARTA", false).Value = dataRow4["Cartao"].ToString();
                                        cartaoWeb.fieldByName("SITUA_CARTA", false).Value = "1";
                                        cartaoWeb.inserir();
                                    }
                                    cartaoWeb.fieldByName("NUMER_CARTA", false).Value = dataRow4["Cartao"].ToString();
                                    cartaoWeb.Cancelar("");
                                    dataRow4["PODE_CANCELAR"] = "XX";
                                    cartaoWeb = null;
                                }
                            }
                            tblDGV2.Dispose();
                            this.listDetalhes.DataSource = tblDGV2;
                            global::Folha.classes.utils.finalParada();
                            break;
                        }
                        tblDGV2.Dispose();
                    }
                    Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Serão listados os CPFs que estão na Algorix sem Cadastro ativo na Folha!");
                    text = CartaoWeb.getDiretFTP() + "\\WEBCARD_CLIENTES.csv";
                    if (File.Exists(text))
                    {
                        this.listDetalhes.Columns.Clear();
                        global::Folha.classes.utils.inicParada("Aguarde, percorrendo o WEBCARD_CLIENTES.csv");
                        DataTable tblCsv = comum.Funcoes.getTblCsv(text, ';');
                        DataTable dataTable2 = tblCsv.Clone();
                        dataTable2.Columns.Add("SITUA_SERVI");
                        dataTable2.Columns.Add("ULTIM_DEMISSAO");
                        dataTable2.Columns.Add("PODE_CANCELAR");
                        bool interrompeu = false;
                        string sql = "select S.CPF_SERVI, SV.DTDEM_SERVI, SV.SITUA_SERVI from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI order by S.CPF_SERVI";
                        DataSet dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet(sql, ref global::Folha.classes.infoBD.Conn);
                        foreach (DataRow dataRow5 in tblCsv.Rows)
                        {
                            if (global::Folha.classes.utils.cancParada(tblCsv.Rows.Count, true))
                            {
                                interrompeu = true;
                                break;
                            }
                            if (comum.Funcoes.StrToInt(dataRow5["Convenio"].ToString()) != comum.Funcoes.StrToInt(Conta.getCodConvAlgorix(global::Folha.classes.Empresa.CnpjPrinc)) || dataRow5["Situacao"].ToString().Equals("2"))
                            {
                                continue;
                            }
                            DataRow[] vincCpf = dataSet.Tables[0].Select("CPF_SERVI = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(dataRow5["CPF"].ToString()).PadLeft(11, '0') + "'");
                            string situa = "";
                            DateTime dateTime = DateTime.MinValue;
                            DataRow[] array2 = vincCpf;
                            foreach (DataRow dataRow6 in array2)
                            {
                                situa = dataRow6["SITUA_SERVI"].ToString();
                                if (!dataRow6["DTDEM_SERVI"].ToString().Equals("") && comum.Funcoes.StrToDate(dataRow6["DTDEM_SERVI"].ToString()) > dateTime)
                                {
                                    dateTime = comum.Funcoes.StrToDate(dataRow6["DTDEM_SERVI"].ToString());
                                }
                                if (!situa.Equals("2"))
                                {
                                    break;
                                }
                            }
                            if (!situa.Equals("2") && !situa.Equals(""))
                            {
                                continue;
                            }
                            DataRow dataRow7 = dataTable2.NewRow();
                            DataColumnCollection columns = tblCsv.Columns;
                            int count = columns.Count;
                            for (int j = 0; j < count; j++)
                            {
                                dataRow7[columns[j].ColumnName] = dataRow5[columns[j].ColumnName].ToString();
                            }
                            dataRow7["SITUA_SERVI"] = situa;
                            if (!situa.Equals(""))
                            {
                                dataRow7["ULTIM_DEMISSAO"] = dateTime.ToString("dd/MM/yyyy");
                                if (dateTime.AddMonths(3) < DateTime.Now)
                                {
                                    dataRow7["PODE_CANCELAR"] = "X";
                                }
                            }
                            dataTable2.Rows.Add(dataRow7);
                        }
                        tblCsv.Dispose();
                        dataSet.Dispose();
                        if (!interrompeu)
                        {
                            this.listDetalhes.DataSource = dataTable2;
                        }
                        dataTable2.Dispose();
                        global::Folha.classes.utils.finalParada();
                        if (dataTable2.Rows.Count > 0)
                        {
                            Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Qtde de CPFs listados: " + dataTable2.Rows.Count.ToString());
                        }
                    }
                    else
                    {
                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Não localizado o arquivo " + text);
                    }
                    break;
                case 12:
                {
                    openFileDialog = new OpenFileDialog();
                    openFileDialog.Filter = "Arquivos CSV|*.csv";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        DataTable tblExcel2 = ModelPers.getTblExcel(openFileDialog.FileName);
                        if (comum.Funcoes.columExist(tblExcel2, "CPF") && comum.Funcoes.columExist(tblExcel2, "CARTAO"))
                        {
                            global::Folha.classes.utils.inicParada("Aguarde, bloqueando os contratados/comissionados...");
                            foreach (DataRow dataRow8 in tblExcel2.Rows)
                            {
                                global::Folha.classes.utils.cancParada(tblExcel2.Rows.Count, false);
                                object cpf = Componentes.SYRELIN.Bases.Funcao.soNumero(dataRow8["CPF"].ToString());
                                Servidor servidor = new Servidor();
                                servidor = servidor.getServidor(cpf);
                                if (!Componentes.SYRELIN.Bases.Funcao.chavNula(servidor))
                                {
                                    ServiVincul serviVincul = new ServiVincul();
                                    serviVincul.CodVincul.Value = servidor.Matricula.Value.ToString();
                                    serviVincul.setVlrObjChave();
                                    CartaoWeb cartaoWeb2 = new CartaoWeb();
                                    cartaoWeb2.fieldByName("CPF_CARTA", false).Value = servidor.Cpf.Value.ToString();
                                    cartaoWeb2.fieldByName("NUMER_CARTA", false).Value = Componentes.SYRELIN.Bases.Funcao.soNumero(dataRow8["CARTAO"].ToString());
                                    if (serviVincul.Setor.Value.ToString().Equals("2") || serviVincul.Setor.Value.ToString().Equals("5") || serviVincul.Setor.Value.ToString().Equals("6"))
                                    {
                                        cartaoWeb2.DesBloquear("");
                                    }
                                    else
                                    {
                                        cartaoWeb2.Bloquear("", "3");
                                    }
                                    serviVincul = null;
                                }
                                servidor = null;
                            }
                            global::Folha.classes.utils.finalParada();
                        }
                        else
                        {
                            Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Na planilha deverá existir as colunas CPF e CARTAO");
                        }
                        tblExcel2.Dispose();
                    }
                    openFileDialog = null;
                    break;
                }
            }
        }

        private void frmCompCtaWEBCardFol_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                this.clicF6(0);
            }
        }

        private void lblCpt_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
            this.lblCpt.Font = new Font("Tahoma", float.Parse("9,75"), FontStyle.Regular);
        }

        private void lblCpt_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
            this.lblCpt.Font = new Font("Tahoma", float.Parse("9,75"), FontStyle.Underline);
        }

        private void lblCpt_Click(object sender, EventArgs e)
        {
            this.exibTotRes(this.edtCompet.Text);
        }

        private void btnAjustAcert_Click(object sender, EventArgs e)
        {
            this.ajustAteCompet();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.edtQtdExercRetr = new TextBox();
            this.rbDebAposFec_Nao = new RadioButton();
            this.rbDebAposFec_Sim = new RadioButton();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.btnAbrir = new Button();
            this.btnSalvar = new Button();
            this.edtCompet = new MaskedTextBox();
            this.lblCpt = new Label();
            this.rb_Informarwhere = new RadioButton();
            this.rb_ListFolSelec = new RadioButton();
            this.rb_ListFolNormCpt = new RadioButton();
            this.rb_ListCadast = new RadioButton();
            this.btnListar = new Button();
            this.GbTipCons = new GroupBox();
            this.rb_filtro = new RadioButton();
            this.listDetalhes = new DataGridView();
            this.btnResCPF = new Button();
            this.edtResLctos = new TextBox();
            this.btnAjustAcert = new Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.GbTipCons.SuspendLayout();
            ((ISupportInitialize)this.listDetalhes).BeginInit();
            base.SuspendLayout();
            this.btnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnOk.Location = new Point(6, 5);
            this.btnOk.Size = new Size(342, 27);
            this.btnOk.Text = "Atualizar o Saldo dos CPFs da Listagem";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnFechar.Location = new Point(1000, 5);
            this.panel2.Controls.Add(this.btnAjustAcert);
            this.panel2.Controls.Add(this.btnResCPF);
            this.panel2.Location = new Point(5, 508);
            this.panel2.Size = new Size(1104, 38);
            base.panel2.Controls.SetChildIndex(this.btnOk, 0);
            base.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            base.panel2.Controls.SetChildIndex(this.btnResCPF, 0);
            base.panel2.Controls.SetChildIndex(this.btnAjustAcert, 0);
            this.panel1.Controls.Add(this.edtResLctos);
            this.panel1.Controls.Add(this.edtQtdExercRetr);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.btnAbrir);
            this.panel1.Controls.Add(this.btnSalvar);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.lblCpt);
            this.panel1.Controls.Add(this.btnListar);
            this.panel1.Controls.Add(this.GbTipCons);
            this.panel1.Controls.Add(this.listDetalhes);
            this.panel1.Size = new Size(1104, 496);
            this.edtQtdExercRetr.Location = new Point(389, 20);
            this.edtQtdExercRetr.Margin = new Padding(4, 3, 4, 3);
            this.edtQtdExercRetr.Name = "edtQtdExercRetr";
            this.edtQtdExercRetr.Size = new Size(52, 27);
            this.edtQtdExercRetr.TabIndex = 123;
            this.edtQtdExercRetr.TabStop = false;
            this.rbDebAposFec_Nao.AutoSize = true;
            this.rbDebAposFec_Nao.Checked = true;
            this.rbDebAposFec_Nao.Location = new Point(88, 15);
            this.rbDebAposFec_Nao.Name = "rbDebAposFec_Nao";
            this.rbDebAposFec_Nao.Size = new Size(53, 21);
            this.rbDebAposFec_Nao.TabIndex = 1;
            this.rbDebAposFec_Nao.TabStop = true;
            this.rbDebAposFec_Nao.Text = "Não";
            this.rbDebAposFec_Nao.UseVisualStyleBackColor = true;
            this.rbDebAposFec_Sim.AutoSize = true;
            this.rbDebAposFec_Sim.Location = new Point(5, 15);
            this.rbDebAposFec_Sim.Name = "rbDebAposFec_Sim";
            this.rbDebAposFec_Sim.Size = new Size(51, 21);
            this.rbDebAposFec_Sim.TabIndex = 0;
            this.rbDebAposFec_Sim.Text = "Sim";
            this.rbDebAposFec_Sim.UseVisualStyleBackColor = true;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(249, 22);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(139, 21);
            this.label3.TabIndex = 124;
            this.label3.Text = "Exerc.Retroativo:";
            this.groupBox1.Controls.Add(this.rbDebAposFec_Nao);
            this.groupBox1.Controls.Add(this.rbDebAposFec_Sim);
            this.groupBox1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupBox1.Location = new Point(5, 9);
            this.groupBox1.Margin = new Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(4);
            this.groupBox1.Size = new Size(230, 39);
            this.groupBox1.TabIndex = 122;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trazer déb.após fechamento?";
            this.btnAbrir.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnAbrir.Location = new Point(946, 41);
            this.btnAbrir.Margin = new Padding(4);
            this.btnAbrir.Name = "btnAbrir";
            this.btnAbrir.Size = new Size(152, 27);
            this.btnAbrir.TabIndex = 121;
            this.btnAbrir.Text = "Abrir Planilha";
            this.btnAbrir.UseVisualStyleBackColor = true;
            this.btnAbrir.Click += new EventHandler(this.btnAbrir_Click);
            this.btnSalvar.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnSalvar.Location = new Point(946, 15);
            this.btnSalvar.Margin = new Padding(4);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new Size(152, 27);
            this.btnSalvar.TabIndex = 120;
            this.btnSalvar.Text = "Salvar Planilha";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Click += new EventHandler(this.btnSalvar_Click);
            this.edtCompet.Location = new Point(570, 19);
            this.edtCompet.Margin = new Padding(4);
            this.edtCompet.Mask = "99/9999";
            this.edtCompet.Name = "edtCompet";
            this.edtCompet.Size = new Size(80, 27);
            this.edtCompet.TabIndex = 117;
            this.edtCompet.Text = "022008";
            this.lblCpt.AutoSize = true;
            this.lblCpt.Location = new Point(459, 23);
            this.lblCpt.Margin = new Padding(4, 0, 4, 0);
            this.lblCpt.Name = "lblCpt";
            this.lblCpt.Size = new Size(112, 21);
            this.lblCpt.TabIndex = 116;
            this.lblCpt.Text = "Competência:";
            this.lblCpt.TextAlign = ContentAlignment.MiddleLeft;
            this.lblCpt.Click += new EventHandler(this.lblCpt_Click);
            this.lblCpt.MouseLeave += new EventHandler(this.lblCpt_MouseLeave);
            this.lblCpt.MouseMove += new MouseEventHandler(this.lblCpt_MouseMove);
            this.rb_Informarwhere.AutoSize = true;
            this.rb_Informarwhere.Location = new Point(490, 14);
            this.rb_Informarwhere.Name = "rb_Informarwhere";
            this.rb_Informarwhere.Size = new Size(135, 21);
            this.rb_Informarwhere.TabIndex = 3;
            this.rb_Informarwhere.Text = "Informar Cláusula";
            this.rb_Informarwhere.UseVisualStyleBackColor = true;
            this.rb_ListFolSelec.AutoSize = true;
            this.rb_ListFolSelec.Location = new Point(339, 14);
            this.rb_ListFolSelec.Name = "rb_ListFolSelec";
            this.rb_ListFolSelec.Size = new Size(142, 21);
            this.rb_ListFolSelec.TabIndex = 2;
            this.rb_ListFolSelec.Text = "Selecionar Folha(s)";
            this.rb_ListFolSelec.UseVisualStyleBackColor = true;
            this.rb_ListFolNormCpt.AutoSize = true;
            this.rb_ListFolNormCpt.Location = new Point(154, 14);
            this.rb_ListFolNormCpt.Name = "rb_ListFolNormCpt";
            this.rb_ListFolNormCpt.Size = new Size(176, 21);
            this.rb_ListFolNormCpt.TabIndex = 1;
            this.rb_ListFolNormCpt.Text = "Folha normal da Comp.:";
            this.rb_ListFolNormCpt.UseVisualStyleBackColor = true;
            this.rb_ListCadast.AutoSize = true;
            this.rb_ListCadast.Location = new Point(5, 13);
            this.rb_ListCadast.Name = "rb_ListCadast";
            this.rb_ListCadast.Size = new Size(140, 21);
            this.rb_ListCadast.TabIndex = 0;
            this.rb_ListCadast.Text = "Listar todos ativos";
            this.rb_ListCadast.UseVisualStyleBackColor = true;
            this.btnListar.Location = new Point(722, 54);
            this.btnListar.Name = "btnListar";
            this.btnListar.Size = new Size(102, 26);
            this.btnListar.TabIndex = 115;
            this.btnListar.Text = "Listar";
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new EventHandler(this.btnListar_Click);
            this.GbTipCons.Controls.Add(this.rb_filtro);
            this.GbTipCons.Controls.Add(this.rb_Informarwhere);
            this.GbTipCons.Controls.Add(this.rb_ListFolSelec);
            this.GbTipCons.Controls.Add(this.rb_ListFolNormCpt);
            this.GbTipCons.Controls.Add(this.rb_ListCadast);
            this.GbTipCons.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.GbTipCons.Location = new Point(7, 44);
            this.GbTipCons.Margin = new Padding(4);
            this.GbTipCons.Name = "GbTipCons";
            this.GbTipCons.Padding = new Padding(4);
            this.GbTipCons.Size = new Size(700, 38);
            this.GbTipCons.TabIndex = 114;
            this.GbTipCons.TabStop = false;
            this.rb_filtro.AutoSize = true;
            this.rb_filtro.Checked = true;
            this.rb_filtro.Location = new Point(634, 14);
            this.rb_filtro.Name = "rb_filtro";
            this.rb_filtro.Size = new Size(58, 21);
            this.rb_filtro.TabIndex = 4;
            this.rb_filtro.TabStop = true;
            this.rb_filtro.Text = "Filtro";
            this.rb_filtro.UseVisualStyleBackColor = true;
            this.listDetalhes.AllowUserToAddRows = false;
            this.listDetalhes.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.listDetalhes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDetalhes.Location = new Point(4, 91);
            this.listDetalhes.Margin = new Padding(4, 5, 4, 5);
            this.listDetalhes.Name = "listDetalhes";
            this.listDetalhes.RowHeadersWidth = 25;
            this.listDetalhes.ScrollBars = ScrollBars.Vertical;
            this.listDetalhes.Size = new Size(1094, 398);
            this.listDetalhes.TabIndex = 113;
            this.listDetalhes.DoubleClick += new EventHandler(this.listDetalhes_DoubleClick);
            this.btnResCPF.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnResCPF.Location = new Point(346, 5);
            this.btnResCPF.Margin = new Padding(4);
            this.btnResCPF.Name = "btnResCPF";
            this.btnResCPF.Size = new Size(204, 27);
            this.btnResCPF.TabIndex = 108;
            this.btnResCPF.Text = "Resumo por Exercício";
            this.btnResCPF.UseVisualStyleBackColor = true;
            this.btnResCPF.Click += new EventHandler(this.btnResCPF_Click);
            this.edtResLctos.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.edtResLctos.BackColor = SystemColors.Control;
            this.edtResLctos.BorderStyle = BorderStyle.None;
            this.edtResLctos.Location = new Point(850, 2);
            this.edtResLctos.Multiline = true;
            this.edtResLctos.Name = "edtResLctos";
            this.edtResLctos.ReadOnly = true;
            this.edtResLctos.Size = new Size(85, 86);
            this.edtResLctos.TabIndex = 125;
            this.edtResLctos.TabStop = false;
            this.btnAjustAcert.Location = new Point(680, 5);
            this.btnAjustAcert.Name = "btnAjustAcert";
            this.btnAjustAcert.Size = new Size(255, 26);
            this.btnAjustAcert.TabIndex = 109;
            this.btnAjustAcert.Text = "Ajustar acerto";
            this.btnAjustAcert.UseVisualStyleBackColor = true;
            this.btnAjustAcert.Click += new EventHandler(this.btnAjustAcert_Click);
            base.AutoScaleDimensions = new SizeF(9f, 19f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1115, 551);
            base.MaximizeBox = true;
            base.MinimizeBox = true;
            base.Name = "frmCompCtaWEBCardFol";
            this.Text = "Assistente que compara folha com débitos WEBCard";
            base.WindowState = FormWindowState.Maximized;
            base.Shown += new EventHandler(this.frmCompCtaWEBCardFol_Shown);
            base.KeyDown += new KeyEventHandler(this.frmCompCtaWEBCardFol_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.GbTipCons.ResumeLayout(false);
            this.GbTipCons.PerformLayout();
            ((ISupportInitialize)this.listDetalhes).EndInit();
            base.ResumeLayout(false);
        }
    }
}
