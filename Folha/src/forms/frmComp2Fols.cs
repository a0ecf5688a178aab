/*
 * Compares payroll totals per bond (CODIG_VINCU) between two competences typed as MM/yyyy, lists
 * the bonds whose totals differ, and lets the user open a bond's financial view, recalculate the
 * second month's payroll for listed bonds, or export the list to a spreadsheet. btnOk_Click builds
 * a grouped query for the second month, restricted by the advanced filter and either by chosen
 * event codes or by events of type 'V'. For each returned bond it calls addLinhaDif, which gets
 * the first month's figure from getValor1. A second pass reruns the same query for the first month
 * to catch bonds that are missing from the second month. In net-value mode, getTotDesc subtracts
 * each month's non-'V' items from both sides, and getValor1 reads edtCompet1 directly, so both
 * fields must keep their text for the whole run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    public class frmComp2Fols : frmDialogo
    {
        /// <summary>
        /// Filter state created when the form is shown and reused by every comparison; its SqlWher
        /// is read only after the advanced-filter dialog closes with OK.
        /// </summary>
        private auxFiltAvanc FAuxFiltAvanc;
        private MaskedTextBox edtCompet2;
        private Label label2;
        private MaskedTextBox edtCompet1;
        private Label label1;
        private GroupBox gbComposic;
        /// <summary>
        /// The three radio buttons choose the compared amount: selected event codes, the sum of
        /// type 'V' items, or that sum minus the non-'V' items.
        /// </summary>
        private RadioButton rbOpc_Liq;
        private RadioButton rbOpc_Bruto;
        private RadioButton rbOpc_PorEvt;
        /// <summary>
        /// Read-only result grid, bound to a fresh DataTable after each comparison that finds
        /// differences; the F6, recalculation and export actions all read its rows.
        /// </summary>
        private DataGridView listDifer;
        private Label label3;
        private Button btnReprServ;
        private Button btnExpExcel;
        private System.ComponentModel.IContainer components = null;

        public frmComp2Fols()
        {
            InitializeComponent();
        }

        private void frmComp2Fols_Shown(object sender, EventArgs e)
        {
            FAuxFiltAvanc = new auxFiltAvanc();
            DateTime data = DateTime.Now;
            // The first competence defaults to the month before the current one and the second to
            // the current month, both in the MM/yyyy layout the input mask expects.
            edtCompet1.Text = data.AddMonths(-1).ToString("MM/yyyy");
            edtCompet2.Text = data.ToString("MM/yyyy");
        }

        private double getTotDesc(string matric, string compet)
        {
            // Sums every non-'V' item of the type '1' payroll for one bond and month, and returns
            // 0 when no row comes back or the sum is NULL (an empty string).
            double result = 0;
            string sqlTxt = "select sum(IT.VALOR_EVENT) as VALOR_EVENT from ITENS_RESUMO IT " +
                            "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                            "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                            "where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(compet) + "' and IT.TIPO_EVENT <> 'V'";
            sqlTxt += " and RF.CODIG_VINCU = '" + matric + "'";
            DataSet data = infoBD.ObjConexao.getDataSet(sqlTxt, ref infoBD.Conn);
            if (data.Tables[0].Rows.Count > 0)
            {
                if (!data.Tables[0].Rows[0][0].ToString().Equals(""))
                    Double.TryParse(data.Tables[0].Rows[0][0].ToString(), out result);
            }
            data.Dispose(); data = null;
            return result;
        }

        /// <summary>
        /// Adds the bond's line to the grid when its first month's value differs from totFol2.
        /// </summary>
        private void addLinhaDif(DataTable grid, DataRow Row, string evtos, double totFol2)
        {
            // The first month's figure is computed per bond here instead of taken from a query
            // row, so both passes in btnOk_Click produce it in the same way.
            double totFol1 = getValor1(Row["CODIG_VINCU"].ToString(), evtos);
            // For example, 2700 in the second month against 2550 in the first gives 150; a result
            // of exactly 0 adds no row.
            double diferenca = totFol2 - totFol1;
            if (diferenca != 0)
            {
                DataRow LinhaNv = grid.NewRow();
                LinhaNv["MATRICULA"] = Row["CODIG_VINCU"].ToString();
                LinhaNv["NOME"] = Row["NOMES_SERVI"].ToString();
                LinhaNv["UNID_CONTROLE"] = Row["DESCR_CONTR"].ToString();
                LinhaNv["COMPET_1"] = totFol1.ToString();
                LinhaNv["COMPET_2"] = totFol2.ToString();
                LinhaNv["DIFERENCA"] = diferenca.ToString();
                grid.Rows.Add(LinhaNv);
            }
        }

        private double getValor1(string matric, string evtos)
        {
            // Always reads the first competence from edtCompet1. It sums only the given event
            // codes when evtos is not empty, and otherwise sums the type 'V' items.
            double result = 0;
            string sqlTxt;
            if (!evtos.Equals(""))
                sqlTxt = "select sum(IT.VALOR_EVENT) as VALOR_EVENT from ITENS_RESUMO IT " +
                         "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                         "where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(edtCompet1.Text) + "'" +
                         " and IT.CODIG_EVENT in (" + evtos + ")";
            else
                sqlTxt = "select sum(IT.VALOR_EVENT) as VALOR_EVENT from ITENS_RESUMO IT " +
                         "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                         "where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(edtCompet1.Text) + "' and IT.TIPO_EVENT = 'V'";
            sqlTxt += " and RF.CODIG_VINCU = '" + matric + "'";
            DataSet data = infoBD.ObjConexao.getDataSet(sqlTxt, ref infoBD.Conn);
            if (data.Tables[0].Rows.Count > 0)
            {
                if (!data.Tables[0].Rows[0][0].ToString().Equals(""))
                    Double.TryParse(data.Tables[0].Rows[0][0].ToString(), out result);
            }
            data.Dispose(); data = null;

            // Net mode subtracts the first month's non-'V' items. For example, 3000 in 'V' items
            // and 450 in other items gives 2550.
            if (rbOpc_Liq.Checked)
                result = result - getTotDesc(matric, edtCompet1.Text);

            return result;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string evtos = "";
            // Event mode asks for event codes that appear in either month's payrolls. An empty
            // selection returns before the grid or the OK button is touched.
            if (rbOpc_PorEvt.Checked)
            {
                frmListEvent dlgListEvent = new frmListEvent("select TP.CODIG_TIPEV, TP.DESCR_TIPEV " +
                                                            "from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                                                            "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                                                            "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA  " +
                                                            "where F.MES_FOLHA = '" + Funcao.soNumero(edtCompet1.Text) + "' or " +
                                                            "F.MES_FOLHA = '" + Funcao.soNumero(edtCompet2.Text) + "' " +
                                                            "group by TP.CODIG_TIPEV, TP.DESCR_TIPEV order by TP.CODIG_TIPEV", "", false);
                evtos = dlgListEvent.getEvtos();
                dlgListEvent.Dispose();
                if (evtos.Equals(""))
                    return;
            }
            // Columns are cleared before the new DataSource is bound so that the widths and
            // formats set below apply to the columns of this run.
            listDifer.Columns.Clear();
            // Stays disabled until the comparison ends, so a second click cannot start another run
            // on top of this one.
            btnOk.Enabled = false;
            string sqlTxt = "";
            // The second month's condition is written in this exact text because the second pass
            // finds and replaces this same substring to build the first month's query.
            string sqlWher = "where F.TIPO_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(edtCompet2.Text) + "'";
            // The absence tab and the active-only checkbox are removed from the filter dialog.
            // Cancelling the dialog still runs the comparison, just without any extra filter.
            frmFilAvancado dlgFilAvanc = new frmFilAvancado(FAuxFiltAvanc, "1", null, false);
            dlgFilAvanc.ChBxApenAtiv.Visible = false;
            dlgFilAvanc.tabControl1.TabPages.Remove(dlgFilAvanc.tabAfast);
            if (dlgFilAvanc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!FAuxFiltAvanc.SqlWher.Trim().Equals(""))
                    sqlWher += " and " + FAuxFiltAvanc.SqlWher.Trim();
            }
            dlgFilAvanc.Dispose();
            utils.inicParada("Aguarde, montando a conferência...");
            if (!evtos.Equals(""))
            {
                sqlTxt = "select RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, UC.DESCR_CONTR, sum(IT.VALOR_EVENT) as VALOR_EVENT from ITENS_RESUMO IT " +
                         "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                         "join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR";
                sqlTxt += " " + sqlWher + " and IT.CODIG_EVENT in (" + evtos + ")" +
                          " group by RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, UC.DESCR_CONTR order by UC.DESCR_CONTR, S.NOMES_SERVI";
            }
            else
            {
                // Unlike the event branch, this query also joins SECAO and CARGO, so bonds without
                // a matching section or position row are left out here.
                sqlTxt = "select RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, UC.DESCR_CONTR, sum(IT.VALOR_EVENT) as VALOR_EVENT from ITENS_RESUMO IT " +
                         "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                         "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                         "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                         "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                         "join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR";
                sqlTxt += " " + sqlWher + " and IT.TIPO_EVENT = 'V' group by RF.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, UC.DESCR_CONTR " +
                        "order by UC.DESCR_CONTR, S.NOMES_SERVI";
            }

            DataSet data = infoBD.ObjConexao.getDataSet(sqlTxt, ref infoBD.Conn);
            bool foiCanc = false;
            DataTable grid = new DataTable();
            grid.Columns.Add("MATRICULA");
            grid.Columns.Add("NOME");
            grid.Columns.Add("UNID_CONTROLE");
            // The value columns are typed as double so the "n" format and right alignment below
            // apply to them, and the string values assigned in addLinhaDif are converted to
            // numbers.
            grid.Columns.Add("COMPET_1", System.Type.GetType("System.Double"));
            grid.Columns.Add("COMPET_2", System.Type.GetType("System.Double"));
            grid.Columns.Add("DIFERENCA", System.Type.GetType("System.Double"));
            foreach (DataRow Row in data.Tables[0].Rows)
            {
                // When utils.cancParada returns true, foiCanc is set, which skips the second pass
                // and leaves the result grid unbound.
                if (utils.cancParada(data.Tables[0].Rows.Count, true))
                {
                    foiCanc = true;
                    break;
                }
                // The second month's total comes from the grouped query row. In net mode that
                // month's non-'V' items are subtracted.
                double totFol2 = comum.Funcoes.StrToCurr(Row["VALOR_EVENT"].ToString());
                if (rbOpc_Liq.Checked)
                    totFol2 = totFol2 - getTotDesc(Row["CODIG_VINCU"].ToString(), edtCompet2.Text);
                addLinhaDif(grid, Row, evtos, totFol2);
            }
            if (!foiCanc)
            {
                // Reruns the grouped query with the first competence in place of the second. If
                // the condition text built above ever changes, Replace matches nothing and this
                // pass repeats the second month.
                string sqlTxt1 = sqlTxt.Replace("F.MES_FOLHA = '" + Funcao.soNumero(edtCompet2.Text) + "'",
                                                "F.MES_FOLHA = '" + Funcao.soNumero(edtCompet1.Text) + "'");
                DataSet data1 = infoBD.ObjConexao.getDataSet(sqlTxt1, ref infoBD.Conn);
                foreach (DataRow Row in data1.Tables[0].Rows)
                {
                    string matric = Row["CODIG_VINCU"].ToString();
                    // A bond already in the second month's result or already in the grid is
                    // skipped, so each bond appears at most once.
                    if (data.Tables[0].Select("CODIG_VINCU = '" + matric + "'").Length > 0 ||
                        grid.Select("MATRICULA = '" + matric + "'").Length > 0)
                        continue;
                    // A bond found only in the first month counts as 0 in the second (minus its
                    // second-month discounts in net mode). For example, 1800 in the first month
                    // gives a difference of -1800.
                    double totFol2 = 0;
                    if (rbOpc_Liq.Checked)
                        totFol2 = totFol2 - getTotDesc(matric, edtCompet2.Text);
                    addLinhaDif(grid, Row, evtos, totFol2);
                }
                data1.Dispose(); data1 = null;
            }
            data.Dispose(); data = null;
            utils.finalParada();
            // Results are shown only when the run was not cancelled and at least one bond differs;
            // otherwise the grid stays without columns, because they were cleared above.
            if (!foiCanc && grid.Rows.Count > 0)
            {
                listDifer.DataSource = grid;
                listDifer.Columns["NOME"].Width = 290;
                listDifer.Columns["COMPET_1"].Width = 80;
                listDifer.Columns["COMPET_1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listDifer.Columns["COMPET_1"].DefaultCellStyle.Format = "n";
                listDifer.Columns["COMPET_2"].Width = 80;
                listDifer.Columns["COMPET_2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listDifer.Columns["COMPET_2"].DefaultCellStyle.Format = "n";
                listDifer.Columns["DIFERENCA"].Width = 80;
                listDifer.Columns["DIFERENCA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listDifer.Columns["DIFERENCA"].DefaultCellStyle.Format = "n";
                MessageBox.Show("Quantidade com diferença: " + grid.Rows.Count.ToString() + "!!!");
            }
            grid.Dispose(); grid = null;
            btnOk.Enabled = true;
            // Recalculation and export are enabled only when the grid has rows.
            btnReprServ.Enabled = (listDifer.Rows.Count > 0);
            btnExpExcel.Enabled = (listDifer.Rows.Count > 0);
        }

        private void frmComp2Fols_KeyDown(object sender, KeyEventArgs e)
        {
            // F6 opens the financial view of the bond in the current grid row, for the second
            // competence.
            if (e.KeyCode == Keys.F6)
            {
                if (listDifer.Rows.Count > 0)
                {
                    ServiVincul servVincu = new ServiVincul();
                    servVincu.CodVincul.Value = listDifer.CurrentRow.Cells["MATRICULA"].Value.ToString();
                    servVincu.setVlrObjChave();

                    utils.exibFinanc(servVincu, listDifer.CurrentRow.Cells["NOME"].Value.ToString(), 2, edtCompet2.Text, false, 0);

                    servVincu = null;
                }
            }
        }

        private void reprServ(string matric, Folha folha)
        {
            ServiVincul objServVincu = new ServiVincul();
            objServVincu.CodVincul.Value = matric;
            // The fixed events are refreshed and the payroll is processed only when the bond's key
            // loads. atuaEvtFixo receives a null table by reference.
            if (objServVincu.setVlrObjChave())
            {
                DataTable gridFixo = null;
                frmFolha.atuaEvtFixo(objServVincu, folha.Compet.Value.ToString(), ref gridFixo, false);
                folha.Processar(objServVincu, null, null, null, null, true);
            }
            objServVincu = null;
        }

        private void btnReprServ_Click(object sender, EventArgs e)
        {
            Folha folha = new Folha();
            // Looks up the second month's type '1' payroll with STATU_FOLHA '1' and COMPL_FOLHA
            // not '1'; the first month's payroll is never recalculated here.
            folha = folha.getFolha(Funcao.soNumero(edtCompet2.Text), '1', '1', "and STATU_FOLHA = '1' and COMPL_FOLHA <> '1'");
            if (Funcao.chavNula(folha))
                MessageBox.Show("Folha do mês: " + edtCompet2.Text + " desbloqueada não encontrada!!!");
            else
            {
                frmOpcoes dlgOpcoes = new frmOpcoes();
                dlgOpcoes.rbOpcao_1.Text = "Recaucular a folha do servidor selecionado";
                dlgOpcoes.rbOpcao_2.Text = "Recaucular a folha de todos da listagem";
                if (dlgOpcoes.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Option 1 recalculates only the bond in the grid's current row; the other
                    // option goes through every listed bond and can be cancelled between bonds.
                    if (dlgOpcoes.rbOpcao_1.Checked)
                    {
                        utils.inicParada("Aguarde, reprocessando " + listDifer.CurrentRow.Cells["NOME"].Value.ToString());
                        reprServ(listDifer.CurrentRow.Cells["MATRICULA"].Value.ToString(), folha);
                        utils.finalParada();
                    }
                    else
                    {
                        utils.inicParada("Aguarde, reprocessando todos da lista");
                        DataTable gride = utils.getTblDGV(listDifer);
                        foreach (DataRow Row in gride.Rows)
                        {
                            if (utils.cancParada(gride.Rows.Count, true))
                            {
                                break;
                            }
                            reprServ(Row["MATRICULA"].ToString(), folha);
                        }
                        gride.Dispose();
                        gride = null;
                        utils.finalParada();
                    }
                }
                dlgOpcoes.Dispose();
            }
            folha = null;
        }

        private void btnExpExcel_Click(object sender, EventArgs e)
        {
            DataTable tabela = utils.getTblDGV(listDifer);
            // The spreadsheet is written to comparaVlrs.xls in the application's startup folder
            // and then opened.
            string arqExcel = Application.StartupPath + "\\comparaVlrs.xls";
            ModelPers.getExcelTbl(tabela, arqExcel, false, "", true, null);
            utils.abreArquiv(arqExcel);
        }

        private void frmComp2Fols_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Drops the filter state so a later Shown event starts a new one.
            FAuxFiltAvanc = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the competence fields, composition options, result grid and action buttons on
        /// panels inherited from frmDialogo, and wires every event handler used above. The
        /// recalculation and export buttons start disabled, and event mode is the default.
        /// </summary>
        private void InitializeComponent()
        {
            edtCompet1 = new MaskedTextBox();
            label1 = new Label();
            edtCompet2 = new MaskedTextBox();
            label2 = new Label();
            gbComposic = new GroupBox();
            rbOpc_Liq = new RadioButton();
            rbOpc_Bruto = new RadioButton();
            rbOpc_PorEvt = new RadioButton();
            listDifer = new DataGridView();
            label3 = new Label();
            btnReprServ = new Button();
            btnExpExcel = new Button();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            gbComposic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listDifer).BeginInit();
            this.SuspendLayout();
            // btnOk
            btnOk.Location = new Point(234, 4);
            btnOk.Size = new Size(158, 23);
            btnOk.Text = "&Efetuar a comparação";
            btnOk.Click += new EventHandler(btnOk_Click);
            // btnFechar
            btnFechar.Location = new Point(705, 4);
            // panel2
            panel2.Controls.Add(btnExpExcel);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(btnReprServ);
            panel2.Location = new Point(4, 536);
            panel2.Size = new Size(786, 32);
            panel2.Controls.SetChildIndex(btnReprServ, 0);
            panel2.Controls.SetChildIndex(btnOk, 0);
            panel2.Controls.SetChildIndex(label3, 0);
            panel2.Controls.SetChildIndex(btnFechar, 0);
            panel2.Controls.SetChildIndex(btnExpExcel, 0);
            // panel1
            panel1.Controls.Add(listDifer);
            panel1.Controls.Add(gbComposic);
            panel1.Controls.Add(edtCompet2);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(edtCompet1);
            panel1.Controls.Add(label1);
            panel1.Size = new Size(786, 526);
            // edtCompet1
            edtCompet1.Location = new Point(161, 10);
            edtCompet1.Mask = "99/9999";
            edtCompet1.Name = "edtCompet1";
            edtCompet1.Size = new Size(63, 23);
            edtCompet1.TabIndex = 20;
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(7, 14);
            label1.Name = "label1";
            label1.Size = new Size(154, 16);
            label1.TabIndex = 19;
            label1.Text = "Competência da 1ª folha:";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // edtCompet2
            edtCompet2.Location = new Point(386, 10);
            edtCompet2.Mask = "99/9999";
            edtCompet2.Name = "edtCompet2";
            edtCompet2.Size = new Size(63, 23);
            edtCompet2.TabIndex = 22;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(232, 14);
            label2.Name = "label2";
            label2.Size = new Size(154, 16);
            label2.TabIndex = 21;
            label2.Text = "Competência da 2ª folha:";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // gbComposic
            gbComposic.Controls.Add(rbOpc_Liq);
            gbComposic.Controls.Add(rbOpc_Bruto);
            gbComposic.Controls.Add(rbOpc_PorEvt);
            gbComposic.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            gbComposic.Location = new Point(463, 4);
            gbComposic.Name = "gbComposic";
            gbComposic.Size = new Size(314, 33);
            gbComposic.TabIndex = 50;
            gbComposic.TabStop = false;
            gbComposic.Text = "Será listado o servidor que tiver diferença no:";
            // rbOpc_Liq
            rbOpc_Liq.AutoSize = true;
            rbOpc_Liq.Location = new Point(230, 12);
            rbOpc_Liq.Name = "rbOpc_Liq";
            rbOpc_Liq.Size = new Size(82, 17);
            rbOpc_Liq.TabIndex = 2;
            rbOpc_Liq.Text = "Valor líquido";
            rbOpc_Liq.UseVisualStyleBackColor = true;
            // rbOpc_Bruto
            rbOpc_Bruto.AutoSize = true;
            rbOpc_Bruto.Location = new Point(154, 12);
            rbOpc_Bruto.Name = "rbOpc_Bruto";
            rbOpc_Bruto.Size = new Size(78, 17);
            rbOpc_Bruto.TabIndex = 1;
            rbOpc_Bruto.Text = "Valor Bruto";
            rbOpc_Bruto.UseVisualStyleBackColor = true;
            // rbOpc_PorEvt
            rbOpc_PorEvt.AutoSize = true;
            rbOpc_PorEvt.Checked = true;
            rbOpc_PorEvt.Location = new Point(11, 12);
            rbOpc_PorEvt.Name = "rbOpc_PorEvt";
            rbOpc_PorEvt.Size = new Size(144, 17);
            rbOpc_PorEvt.TabIndex = 0;
            rbOpc_PorEvt.TabStop = true;
            rbOpc_PorEvt.Text = "Evento(s) selecionado(s)";
            rbOpc_PorEvt.UseVisualStyleBackColor = true;
            // listDifer
            listDifer.AllowUserToAddRows = false;
            listDifer.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            listDifer.Location = new Point(10, 43);
            listDifer.MultiSelect = false;
            listDifer.Name = "listDifer";
            listDifer.ReadOnly = true;
            listDifer.RowHeadersWidth = 25;
            listDifer.ScrollBars = ScrollBars.Vertical;
            listDifer.Size = new Size(767, 474);
            listDifer.TabIndex = 51;
            // label3
            label3.AutoSize = true;
            label3.ForeColor = Color.Red;
            label3.Location = new Point(12, 7);
            label3.Name = "label3";
            label3.Size = new Size(86, 16);
            label3.TabIndex = 2;
            label3.Text = "F6-Financeiro";
            // btnReprServ
            btnReprServ.Enabled = false;
            btnReprServ.Location = new Point(393, 4);
            btnReprServ.Name = "btnReprServ";
            btnReprServ.Size = new Size(164, 23);
            btnReprServ.TabIndex = 3;
            btnReprServ.Text = "Reprocessar servidor(es)";
            btnReprServ.UseVisualStyleBackColor = true;
            btnReprServ.Click += new EventHandler(btnReprServ_Click);
            // btnExpExcel
            btnExpExcel.Enabled = false;
            btnExpExcel.Location = new Point(559, 4);
            btnExpExcel.Name = "btnExpExcel";
            btnExpExcel.Size = new Size(145, 23);
            btnExpExcel.TabIndex = 4;
            btnExpExcel.Text = "Exportar para o Excel";
            btnExpExcel.UseVisualStyleBackColor = true;
            btnExpExcel.Click += new EventHandler(btnExpExcel_Click);
            // frmComp2Fols
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(794, 572);
            this.Name = "frmComp2Fols";
            this.Text = "Assistente para comparação entre duas folhas";
            this.Shown += new EventHandler(frmComp2Fols_Shown);
            this.FormClosing += new FormClosingEventHandler(frmComp2Fols_FormClosing);
            this.KeyDown += new KeyEventHandler(frmComp2Fols_KeyDown);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            gbComposic.ResumeLayout(false);
            gbComposic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)listDifer).EndInit();
            this.ResumeLayout(false);
        }
    }
}
