/*
 * Lists the positions (cargos) of one control unit with the number of active links, available
 * vacancies, balance and value, and lets the user change a vacancy count, add a position, print,
 * export to Excel or list the employees holding a position. The constructor stores the unit key
 * and the optional extra filter and reads the unit name. The Shown event builds the grid through
 * carrList, and every editing action writes through CargoUnControl and then calls carrList again,
 * so the grid is always rebuilt from the database instead of patched in place. Actions work on
 * lista.CurrentRow.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Folha.forms
{
    public class frmListCargUC : frmDialogo
    {
        /// <summary>
        /// FChavUC is the control-unit key that every query and CargoUnControl lookup in this form
        /// filters on.
        /// </summary>
        private int FChavCarg, FChavUC;
        private DataGridView lista;
        private Button btnExpExcel;
        private Button btnImprim;
        private Button btnVisFunc;
        private Button btnAddCargo;
        /// <summary>
        /// FWherAux is appended with " and " to both queries in carrList. FDescUC holds the unit
        /// name and is used in the export file name.
        /// </summary>
        private string FWherAux = "", FDescUC = "";
        private IContainer components = null;

        public frmListCargUC(int chavCarg, int chavUC, string wherAux)
        {
            InitializeComponent();
            FChavCarg = chavCarg;
            FChavUC = chavUC;
            FWherAux = wherAux;
            // Only a positive key loads the unit. Otherwise the default caption stays and FDescUC
            // remains empty.
            if (FChavUC > 0)
            {
                UnidControl uc = new UnidControl();
                uc.Chave.Value = FChavUC;
                uc.setVlrObjChave();
                this.Text = "Cargos da Unidade de Controle: " + uc.Nome.Value.ToString();
                FDescUC = uc.Nome.Value.ToString();
                uc = null;
            }
        }

        /// <summary>
        /// Builds the grid table in three stages: counted positions, then positions registered for
        /// the unit with no active links, then per-row vacancy, balance and value, followed by a
        /// totals row.
        /// </summary>
        private void carrList()
        {
            utils.inicParada("Aguarde, listando os cargos...");
            String sql = "";
            // Counts links whose SITUA_SERVI is not '2' per position for this unit, excluding
            // position code '999999'.
            if (FChavUC > 0)
                sql = "select FC.CODIG_CARGO as CARGO_CODIGO, FC.DESCR_CARGO as CARGO_DESCRICAO, count(SV.CODIG_VINCU) as QTDE_UTIL from SERVI_VINCU SV join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR where SV.SITUA_SERVI <> '2' and UC.CODIG_CONTR = '" + FChavUC.ToString() + "' and FC.CODIG_CARGO <> '999999'";
            if (!FWherAux.Equals(""))
                sql += " and " + FWherAux;
            sql += " group by FC.CODIG_CARGO, FC.DESCR_CARGO";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            
            // These columns are added without a type, so they hold strings, which is why every
            // later computation parses them back with StrToIntDef or StrToCurrDef.
            ds.Tables[0].Columns.Add("QTDE_DISPONIVEL");
            ds.Tables[0].Columns.Add("SALDO");
            ds.Tables[0].Columns.Add("VALOR");
            CargoUnControl cuc;
            Cargo carg = new Cargo();
            DateTime dtVigente = Funcao.getData(carg.ExecBco);
            double vlrTotal = 0;
            int qtdeDispTot = 0, qtdeUtilTot = 0;

            // Positions registered in CARGO_UC for the unit. Those already returned by the count
            // query are skipped, and the rest are added with QTDE_UTIL "0", so the grid also shows
            // positions that have vacancies but no one assigned.
            sql = "select FC.CODIG_CARGO as CARGO_CODIGO, FC.DESCR_CARGO as CARGO_DESCRICAO from CARGO_UC CUC join CARGO FC on CUC.CODIG_CARGO = FC.CODIG_CARGO where CUC.CODIG_CONTR = '" + FChavUC.ToString() + "'";
            if (!FWherAux.Equals(""))
                sql += " and " + FWherAux;
            DataSet dsCargo = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataRow drA, dr;
            foreach (DataRow cargo in dsCargo.Tables[0].Rows)
            {
                drA = ds.Tables[0].getLinhaTBL("CARGO_CODIGO", cargo["CARGO_CODIGO"].ToString());
                if (drA == null)
                {
                    dr = ds.Tables[0].NewRow();
                    dr["CARGO_CODIGO"] = cargo["CARGO_CODIGO"].ToString();
                    dr["CARGO_DESCRICAO"] = cargo["CARGO_DESCRICAO"].ToString();
                    dr["QTDE_UTIL"] = "0";
                    ds.Tables[0].Rows.Add(dr);
                }
                else drA = null;
            }
            dsCargo.Dispose();
            dsCargo = null;

            // ToTable copies the rows in description order. All further values are written into
            // this copy, not into ds.
            ds.Tables[0].DefaultView.Sort = "CARGO_DESCRICAO";
            DataTable dtble = ds.Tables[0].DefaultView.ToTable();
            foreach (DataRow drw in dtble.Rows)
            {
                utils.cancParada(dtble.Rows.Count, false);
                drw["QTDE_DISPONIVEL"] = "0";
                cuc = new CargoUnControl();
                cuc.ChaveCarg.Value = drw["CARGO_CODIGO"].ToString();
                cuc.ChaveUC.Value = FChavUC.ToString();
                // When a CargoUnControl record exists for this position and unit, its QtdVagas
                // replaces the "0" default.
                if (cuc.setVlrObjChave())
                    drw["QTDE_DISPONIVEL"] = cuc.QtdVagas.Value.ToString().StrToIntDef(0);

                // Example: 5 available and 7 used gives -2, which lista_CellFormatting paints red.
                drw["SALDO"] = (drw["QTDE_DISPONIVEL"].ToString().StrToIntDef(0) - drw["QTDE_UTIL"].ToString().StrToIntDef(0));

                carg = new Cargo();
                // The value uses the single dtVigente date read before the loop. It is stored as
                // "n"-formatted text, and Funcao.fmtNum turns it back into a number for the
                // running total.
                drw["VALOR"] = carg.getVlrCarg(drw["CARGO_CODIGO"].ToString().StrToInt(), dtVigente, true, true).ToString("n");
                qtdeDispTot += drw["QTDE_DISPONIVEL"].ToString().StrToIntDef(0);
                qtdeUtilTot += drw["QTDE_UTIL"].ToString().StrToIntDef(0);
                vlrTotal += Funcao.fmtNum(drw["VALOR"].ToString()).StrToCurrDef(0);
                cuc = null;
                carg = null;
            }
            // The totals row has no CARGO_CODIGO, so its code cell reads as empty. btnOk_Click
            // relies on that empty code to refuse editing this row.
            dr = dtble.NewRow();
            dr["CARGO_DESCRICAO"] = "......... TOTALIZACOES .........";
            dr["QTDE_UTIL"] = qtdeUtilTot.ToString();
            dr["QTDE_DISPONIVEL"] = qtdeDispTot.ToString();
            dr["SALDO"] = (qtdeDispTot - qtdeUtilTot).ToString();
            dr["VALOR"] = vlrTotal.ToString("");
            dtble.Rows.Add(dr);

            lista.DataSource = dtble;
            lista.Columns["QTDE_UTIL"].DisplayIndex = 3;
            lista.Columns["CARGO_DESCRICAO"].Width = 250;
            lista.Columns["VALOR"].Width = 80;
            lista.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lista.Columns["VALOR"].DefaultCellStyle.Format = "n";
            btnImprim.Enabled = lista.Rows.Count > 0;
            btnExpExcel.Enabled = lista.Rows.Count > 0;
            btnOk.Enabled = lista.Rows.Count > 0;
            btnVisFunc.Enabled = lista.Rows.Count > 0;
            ds.Dispose();
            dtble.Dispose();
            utils.finalParada();
        }

        private void frmListCargUC_Shown(object sender, EventArgs e)
        {
            carrList();
        }

        /// <summary>
        /// Also reached from a double-click, which ignores the button state, so the Enabled check
        /// is the real guard here.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!btnOk.Enabled)
                return;
            lista.Focus();
            String cod = lista.CurrentRow.Cells["CARGO_CODIGO"].Value.ToString();
            if (cod.Equals(""))
                return;
            String qtde = lista.CurrentRow.Cells["QTDE_DISPONIVEL"].Value.ToString();
            qtde = utils.inputQuery("Informe a nova qtde:", qtde, false);
            // An empty answer leaves everything unchanged.
            if (qtde.Equals(""))
                return;
            btnOk.Enabled = false;

            Boolean naoTem = false;
            CargoUnControl cUC = new CargoUnControl();
            cUC.ChaveCarg.Value = cod;
            cUC.ChaveUC.Value = FChavUC.ToString();
            // setVlrObjChave returns true when the record already exists, so naoTem is true when
            // there IS a record.
            naoTem = cUC.setVlrObjChave();
            // A zero or non-numeric quantity deletes an existing record and does nothing when none
            // exists. For example, "abc" parses to 0 and takes this branch.
            if (qtde.StrToIntDef(0) == 0)
            {
                if (naoTem)
                    cUC.excluir();
            }
            else
            {
                // The lookup above failed, so a fresh object is keyed again before it is inserted.
                if (!naoTem)
                {
                    cUC = new CargoUnControl();
                    cUC.ChaveCarg.Value = cod;
                    cUC.ChaveUC.Value = FChavUC.ToString();
                }
                cUC.QtdVagas.Value = qtde;
                if (naoTem) cUC.alterar(); else cUC.inserir();
            }
            cUC = null;
            // After reloading, the selection is moved back to the edited position by its code.
            carrList();
            utils.posDGV(lista, "CARGO_CODIGO", cod);
            btnOk.Enabled = true;
        }

        private void lista_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnOk_Click(null, null);
        }

        private void lista_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Any negative balance colors the whole row, not just the SALDO cell.
            if (lista.Columns[e.ColumnIndex].Name.ToUpper() == "SALDO")
                if (e.Value != null)
                    if (e.Value.ToString().StrToIntDef(0) < 0)
                        lista.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
        }

        private void btnExpExcel_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            // The default name joins "Quantitativo" with the unit name, spaces turned into
            // underscores. For example, unit "Setor A" gives QuantitativoSetor_A.xls.
            saveFileDlg.FileName = "Quantitativo" + FDescUC.Replace(" ", "_") + ".xls";
            saveFileDlg.Filter = "Arquivos XLS|*.xls";
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                // The export works on a table copied from the grid, so it includes the totals row
                // and uses the grid's current sort order.
                DataTable dtble = lista.getTblDGV();
                ModelPers.getExcelTbl(dtble, saveFileDlg.FileName, true, "|VALOR|");
                dtble.Dispose();
                if (MessageBox.Show("Deseja abrir o arquivo?", "Exemplo Sistemas", MessageBoxButtons.YesNo,
                   MessageBoxIcon.Question) == DialogResult.Yes)
                    utils.abreArquiv(saveFileDlg.FileName);
            }
            saveFileDlg.Dispose();
        }

        private void btnImprim_Click(object sender, EventArgs e)
        {
            DataTable dtble = lista.getTblDGV();
            // Six report columns, with widths and L/R alignment, mirror the grid's fields.
            ColReport[] colunas = new ColReport[6];
            colunas[0] = new ColReport();
            colunas[0].FieldName = "CARGO_CODIGO";
            colunas[0].Display = "CODIGO";
            colunas[0].Tamanho = 10;
            colunas[0].AlinAbrev = 'L';
            colunas[1] = new ColReport();
            colunas[1].FieldName = "CARGO_DESCRICAO";
            colunas[1].Display = "DESCRICAO DO CARGO";
            colunas[1].Tamanho = 35;
            colunas[1].AlinAbrev = 'L';
            colunas[2] = new ColReport();
            colunas[2].FieldName = "QTDE_DISPONIVEL";
            colunas[2].Display = "DISP.";
            colunas[2].Tamanho = 7;
            colunas[2].AlinAbrev = 'R';
            colunas[3] = new ColReport();
            colunas[3].FieldName = "QTDE_UTIL";
            colunas[3].Display = "UTIL.";
            colunas[3].Tamanho = 7;
            colunas[3].AlinAbrev = 'R';
            colunas[4] = new ColReport();
            colunas[4].FieldName = "SALDO";
            colunas[4].Display = "SALDO";
            colunas[4].Tamanho = 7;
            colunas[4].AlinAbrev = 'R';
            colunas[5] = new ColReport();
            colunas[5].FieldName = "VALOR";
            colunas[5].Display = "VALOR";
            colunas[5].Tamanho = 13;
            colunas[5].AlinAbrev = 'R';

            RPMReport objRel = new RPMReport("");
            objRel.LinTitulo = new String[] { this.Text.ToUpper() };
            objRel.ContReg = false;

            // Only the QTDE_DISPONIVEL column is passed in the fourth argument. The title is the
            // form caption in upper case, and ContReg is turned off.
            objRel.relBasico(dtble, colunas, null,
                             new ColReport[] { colunas[2] }, "");

            dtble.Dispose();
            dtble = null;
            objRel = null;
            colunas = null;
        }

        private void btnVisFunc_Click(object sender, EventArgs e)
        {
            lista.Focus();
            // Lists the active links (SITUA_SERVI not '2') of the current row's position inside
            // this unit, ordered by employee name.
            String sql = "select SV.CODIG_VINCU as MATRICULA, S.NOMES_SERVI as NOME from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR where UC.CODIG_CONTR = '" + FChavUC.ToString() + "' and SV.FUNCA_SERVI = '" + lista.CurrentRow.Cells["CARGO_CODIGO"].Value.ToString() + "' and SV.SITUA_SERVI <> '2' order by S.NOMES_SERVI";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            frmCargo.exbRelFunc(ds.Tables[0], "Funcionários cadastrados com a Função: " + lista.CurrentRow.Cells["CARGO_DESCRICAO"].Value.ToString());

            ds.Dispose();
            ds = null;
        }

        private void btnAddCargo_Click(object sender, EventArgs e)
        {
            Cargo objCarg = new Cargo();
            objCarg.Consultar("");
            // Continues only when Funcao.chavNula reports that a position key was chosen in the
            // Consultar lookup.
            if (!Funcao.chavNula(objCarg))
            {
                utils.inicParada("Aguarde, validando...");
                DataTable dtble = lista.getTblDGV();
                DataRow dr;
                Boolean existe = false;
                // existe becomes true as soon as getLinhaTBL finds the chosen code in the grid
                // copy. The loop then breaks.
                foreach (DataRow drw in dtble.Rows)
                {
                    dr = dtble.getLinhaTBL("CARGO_CODIGO", objCarg.Chave.Value.ToString());
                    if (dr != null)
                    {
                        dr = null;
                        existe = true;
                        break;
                    }
                }
                utils.finalParada();
                dtble.Dispose();
                dtble = null;
                // For a position already listed, the form shows an error and selects that row
                // instead of inserting a second record.
                if (existe)
                {
                    "Esse cargo já consta na listagem!!!".msgErroSimpl();
                    utils.posDGV(lista, "CARGO_CODIGO", objCarg.Chave.Value.ToString());
                    return;
                }
                String qtde = "1";
                qtde = utils.inputQuery("Informe a quantidade de vagas disponíveis:", qtde, false);
                CargoUnControl objCUC = new CargoUnControl();
                objCUC.ChaveCarg.Value = objCarg.Chave.Value.ToString();
                objCUC.ChaveUC.Value = FChavUC.ToString();
                // StrToIntDef(1) makes an empty or non-numeric answer insert one vacancy.
                objCUC.QtdVagas.Value = qtde.StrToIntDef(1);
                objCUC.inserir();
                objCUC = null;

                // Reloading makes the new position appear with its counts, balance and value.
                carrList();
            }
            objCarg = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lista = new DataGridView();
            this.btnExpExcel = new Button();
            this.btnImprim = new Button();
            this.btnVisFunc = new Button();
            this.btnAddCargo = new Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new Point(530, 4);
            this.btnOk.Size = new Size(175, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "&Alterar Qtde Disponível";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new Point(705, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddCargo);
            this.panel2.Controls.Add(this.btnVisFunc);
            this.panel2.Controls.Add(this.btnImprim);
            this.panel2.Controls.Add(this.btnExpExcel);
            this.panel2.Location = new Point(4, 428);
            this.panel2.Size = new Size(786, 32);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExpExcel, 0);
            this.panel2.Controls.SetChildIndex(this.btnImprim, 0);
            this.panel2.Controls.SetChildIndex(this.btnVisFunc, 0);
            this.panel2.Controls.SetChildIndex(this.btnAddCargo, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new Size(786, 418);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.lista.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new Point(4, 4);
            this.lista.MultiSelect = false;
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = ScrollBars.Vertical;
            this.lista.Size = new Size(778, 408);
            this.lista.TabIndex = 9;
            this.lista.CellDoubleClick += new DataGridViewCellEventHandler(this.lista_CellDoubleClick);
            this.lista.CellFormatting += new DataGridViewCellFormattingEventHandler(this.lista_CellFormatting);
            // 
            // btnExpExcel
            // 
            this.btnExpExcel.Enabled = false;
            this.btnExpExcel.Location = new Point(94, 4);
            this.btnExpExcel.Name = "btnExpExcel";
            this.btnExpExcel.Size = new Size(127, 23);
            this.btnExpExcel.TabIndex = 102;
            this.btnExpExcel.Text = "Exportar p/ Excel";
            this.btnExpExcel.UseVisualStyleBackColor = true;
            this.btnExpExcel.Click += new EventHandler(this.btnExpExcel_Click);
            // 
            // btnImprim
            // 
            this.btnImprim.Enabled = false;
            this.btnImprim.Location = new Point(4, 4);
            this.btnImprim.Name = "btnImprim";
            this.btnImprim.Size = new Size(89, 23);
            this.btnImprim.TabIndex = 103;
            this.btnImprim.Text = "Imprimir";
            this.btnImprim.UseVisualStyleBackColor = true;
            this.btnImprim.Click += new EventHandler(this.btnImprim_Click);
            // 
            // btnVisFunc
            // 
            this.btnVisFunc.Enabled = false;
            this.btnVisFunc.Location = new Point(220, 4);
            this.btnVisFunc.Name = "btnVisFunc";
            this.btnVisFunc.Size = new Size(155, 23);
            this.btnVisFunc.TabIndex = 104;
            this.btnVisFunc.Text = "Visualizar Funcionários";
            this.btnVisFunc.UseVisualStyleBackColor = true;
            this.btnVisFunc.Click += new EventHandler(this.btnVisFunc_Click);
            // 
            // btnAddCargo
            // 
            this.btnAddCargo.Location = new Point(394, 4);
            this.btnAddCargo.Name = "btnAddCargo";
            this.btnAddCargo.Size = new Size(136, 23);
            this.btnAddCargo.TabIndex = 105;
            this.btnAddCargo.Text = "Adicionar um Cargo";
            this.btnAddCargo.UseVisualStyleBackColor = true;
            this.btnAddCargo.Click += new EventHandler(this.btnAddCargo_Click);
            // 
            // frmListCargUC
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(794, 464);
            this.MaximizeBox = true;
            this.Name = "frmListCargUC";
            this.Text = "Cargos por Unidade de Controle";
            this.Shown += new EventHandler(this.frmListCargUC_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
