/*
 * Shows the specialties linked to one employee (FUNC_ESPEC joined to ESPECIALIDADE), opens
 * frmCadEspec to insert or change a link, and deletes the selected link after a confirmation. The
 * caller can fill edtMatricula before showing the form; the Shown handler then runs the same
 * lookup as leaving the field. Funcao.saiCpoCod fills edtDescFunc, and the list is loaded only
 * when that description is not empty. Each action builds a FuncEspec from edtMatricula and, when
 * needed, the selected row's CODIG_ESPEC, then calls carrList, which also sets the buttons. The
 * designer code sits in this same class.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha.forms
{
    /// <summary>
    /// Lists, adds, changes and deletes the specialties of the employee whose registration number
    /// is in edtMatricula.
    /// </summary>
    public class frmFuncEsp : frmDialogo
    {
        private DataGridView listEspec;
        private Button btnNovEspec;
        private Button btnExcEsp;
        private Button btnAltEspec;
        private Label label1;
        private Label label9;
        private TextBox edtDescFunc; 
        private SYRELINBtnCons btnFunc;
        /// <summary>
        /// Public so the opening code can put a registration here before the form is shown.
        /// </summary>
        public TextBox edtMatricula;


        /// <summary>
        /// InitializeComponent never assigns it, so Dispose finds it null and skips it.
        /// </summary>
        IContainer components = null;
        public frmFuncEsp()
        {
            InitializeComponent();
            
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs the query through infoBD.ObjConexao.getDataSet with the shared infoBD.Conn passed
        /// by ref and binds the first table of the result, ordered by specialty description. Unlike
        /// a check on the description, this method trusts its callers, which call it only after an
        /// employee was found or after a dialog on an already loaded list.
        /// </summary>
        void carrList()
        {

            this.Cursor = Cursors.WaitCursor;
            // Single quotes are doubled so a quote typed in the registration field stays inside
            // the SQL literal.
            String strSql = "select E.CODIG_ESPEC, E.DESCR_ESPEC from FUNC_ESPEC FE join ESPECIALIDADE E "
                                + "on FE.CODIG_ESPEC = E.CODIG_ESPEC where FE.CODIG_VINCU = '" + edtMatricula.Text.Replace("'", "''") + "' "
                                    + "order by E.DESCR_ESPEC";

            DataSet ds = infoBD.ObjConexao.getDataSet(strSql, ref infoBD.Conn);

            // Binding the table creates the grid columns in select order, which the index-based
            // settings below rely on.
            listEspec.DataSource = ds.Tables[0];

            // Column widths and headers are set by index, so they depend on the select listing
            // code first and description second.
            listEspec.Columns[0].Width = 55;
            listEspec.Columns[0].HeaderText = "COD.";

            listEspec.Columns[1].Width = 290;
            listEspec.Columns[1].HeaderText = "DESCRICAO";
            

            // Change and delete need a current row; with an empty result both stay disabled while
            // insert is allowed.
            btnExcEsp.Enabled = (ds.Tables[0].Rows.Count > 0);
            btnAltEspec.Enabled = btnExcEsp.Enabled;
            btnNovEspec.Enabled = true;

            ds = null;

            this.Cursor = Cursors.Default;
        }

        private void BtnNovEspecClick(object sender, EventArgs e)
        {
            listEspec.Focus();
            FuncEspec fe = new FuncEspec();
            // Only the employee is set; frmCadEspec picks the specialty in insert mode.
            fe.CodVinc.Value = edtMatricula.Text;

            // The dialog is modal and is disposed before the reload, so a saved link appears in
            // the list.
            frmCadEspec frm = new frmCadEspec();
            frm.Objeto = fe;
            frm.TpAbert = ShowFormCad.tpInserir;
            frm.ShowDialog();
            frm.Dispose();

            fe = null;
            carrList();
        }

        private void BtnAltEspecClick(object sender, EventArgs e)
        {
            listEspec.Focus();
            // The record is rebuilt from the two keys rather than read from the grid row, so
            // frmCadEspec receives only employee and specialty.
            FuncEspec fe = new FuncEspec();
            fe.CodVinc.Value = edtMatricula.Text;
            // The specialty key is read by column name from the selected row; the buttons that
            // reach here are disabled when the list is empty.
            fe.Espec.Value = listEspec.CurrentRow.Cells["CODIG_ESPEC"].Value.ToString();

            frmCadEspec frm = new frmCadEspec();
            frm.Objeto = fe;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            frm.Dispose();

            fe = null;
            carrList();
        }

        private void BtnExcEspClick(object sender, EventArgs e)
        {
            listEspec.Focus();
            // Button2 is the default, so pressing Enter answers No and nothing is deleted.
            if (MessageBox.Show("Deseja mesmo excluir a Especialidade?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                FuncEspec fe = new FuncEspec();
                fe.CodVinc.Value = edtMatricula.Text;
                fe.Espec.Value = listEspec.CurrentRow.Cells["CODIG_ESPEC"].Value.ToString();

                // The record is identified only by employee and specialty, the two values set just
                // above.
                fe.excluir();
                fe = null;

                // Reloading also recomputes which buttons are enabled after the row is removed.
                carrList();
            }
        }

        

        /// <summary>
        /// Same Servidor lookup with indexes 1 and 3 as the search button, so both ways of choosing
        /// an employee fill the same fields.
        /// </summary>
        private void EdtMatriculaLeave(object sender, System.EventArgs e)
        {
            Funcao.saiCpoCod(new Servidor(), edtMatricula, edtDescFunc, 1, 3);
            // An empty description means the lookup found no employee, so the list is not
            // reloaded.
            if (!edtDescFunc.Text.Equals(""))
                carrList();
        }

        private void BtnFuncClick(object sender, System.EventArgs e)
        {
            Funcao.clicBtnCons(new Servidor(), edtMatricula, edtDescFunc, 1, 3);
        }

        private void EdtMatriculaKeyDown(object sender, KeyEventArgs e)
        {
            // Enter on an empty field opens the search instead of validating an empty number.
            if (e.KeyCode == Keys.Enter && edtMatricula.Text.Trim().Equals(""))
                BtnFuncClick(null, null);
        }

        private void ListEspecDoubleClick(object sender, EventArgs e)
        {
            // Double click follows the change button's state so it never edits when there are no
            // rows.
            if (btnAltEspec.Enabled)
                BtnAltEspecClick(null, null);
        }

        /// <summary>
        /// The grid turns yellow while it has focus and white again when focus leaves. The cast to
        /// DataGridView holds because only listEspec subscribes to these two handlers.
        /// </summary>
        private void ListEspecEnter(object sender, EventArgs e)
        {
            ((DataGridView)sender).DefaultCellStyle.BackColor = Color.Yellow;
        }

        private void ListEspecLeave(object sender, EventArgs e)
        {
            ((DataGridView)sender).DefaultCellStyle.BackColor = Color.White;
        }

        private void frmFuncEsp_Shown(object sender, EventArgs e)
        {
            // A registration number set by the caller before showing loads the list without the
            // user leaving the field.
            if (!edtMatricula.Text.Trim().Equals(""))
                EdtMatriculaLeave(null, null);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFuncEsp));
			this.btnFunc = new SYRELINBtnCons();
			this.edtDescFunc = new TextBox();
			this.label9 = new Label();
			this.edtMatricula = new TextBox();
			this.btnAltEspec = new Button();
			this.btnExcEsp = new Button();
			this.btnNovEspec = new Button();
			this.listEspec = new DataGridView();
			this.label1 = new Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listEspec)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(345, 5);
			this.btnOk.Margin = new System.Windows.Forms.Padding(5);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(445, 5);
			this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
			// 
			// panel2
			// 
			this.panel2.Margin = new System.Windows.Forms.Padding(5);
			this.panel2.Size = new System.Drawing.Size(550, 38);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.btnAltEspec);
			this.panel1.Controls.Add(this.btnExcEsp);
			this.panel1.Controls.Add(this.btnNovEspec);
			this.panel1.Controls.Add(this.listEspec);
			this.panel1.Controls.Add(this.edtMatricula);
			this.panel1.Controls.Add(this.btnFunc);
			this.panel1.Controls.Add(this.edtDescFunc);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Margin = new System.Windows.Forms.Padding(5);
			this.panel1.Size = new System.Drawing.Size(550, 319);
			// 
			// btnFunc
			// 
			this.btnFunc.CpoCodigo = null;
			this.btnFunc.CpoDescricao = null;
			this.btnFunc.Image = ((System.Drawing.Image)(resources.GetObject("btnFunc.Image")));
			this.btnFunc.IndxCpoCodRet = 0;
			this.btnFunc.IndxCpoDescRet = 0;
			this.btnFunc.Location = new System.Drawing.Point(112, 5);
			this.btnFunc.Margin = new System.Windows.Forms.Padding(4);
			this.btnFunc.Name = "btnFunc";
			this.btnFunc.ObjConsSimples = null;
			this.btnFunc.ObjConsulta = null;
			this.btnFunc.Objetos = null;
			this.btnFunc.Size = new System.Drawing.Size(30, 27);
			this.btnFunc.TabIndex = 104;
			this.btnFunc.TabStop = false;
			this.btnFunc.UseVisualStyleBackColor = true;
			this.btnFunc.WherCons = "";
			this.btnFunc.Click += new System.EventHandler(this.BtnFuncClick);
			// 
			// edtDescFunc
			// 
			this.edtDescFunc.Location = new System.Drawing.Point(104, 34);
			this.edtDescFunc.Margin = new System.Windows.Forms.Padding(4);
			this.edtDescFunc.Name = "edtDescFunc";
			this.edtDescFunc.ReadOnly = true;
			this.edtDescFunc.Size = new System.Drawing.Size(428, 27);
			this.edtDescFunc.TabIndex = 102;
			this.edtDescFunc.TabStop = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(15, 11);
			this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(101, 21);
			this.label9.TabIndex = 103;
			this.label9.Text = "Funcionário:";
			// 
			// edtMatricula
			// 
			this.edtMatricula.Location = new System.Drawing.Point(18, 34);
			this.edtMatricula.Margin = new System.Windows.Forms.Padding(4);
			this.edtMatricula.Name = "edtMatricula";
			this.edtMatricula.Size = new System.Drawing.Size(86, 27);
			this.edtMatricula.TabIndex = 105;
			this.edtMatricula.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EdtMatriculaKeyDown);
			this.edtMatricula.Leave += new System.EventHandler(this.EdtMatriculaLeave);
			// 
			// btnAltEspec
			// 
			this.btnAltEspec.Enabled = false;
			this.btnAltEspec.Location = new System.Drawing.Point(215, 281);
			this.btnAltEspec.Margin = new System.Windows.Forms.Padding(4);
			this.btnAltEspec.Name = "btnAltEspec";
			this.btnAltEspec.Size = new System.Drawing.Size(159, 27);
			this.btnAltEspec.TabIndex = 109;
			this.btnAltEspec.Text = "Alterar Atual";
			this.btnAltEspec.UseVisualStyleBackColor = true;
			this.btnAltEspec.Click += new System.EventHandler(this.BtnAltEspecClick);
			// 
			// btnExcEsp
			// 
			this.btnExcEsp.Enabled = false;
			this.btnExcEsp.Location = new System.Drawing.Point(375, 281);
			this.btnExcEsp.Margin = new System.Windows.Forms.Padding(4);
			this.btnExcEsp.Name = "btnExcEsp";
			this.btnExcEsp.Size = new System.Drawing.Size(159, 27);
			this.btnExcEsp.TabIndex = 108;
			this.btnExcEsp.Text = "Excluir Atual";
			this.btnExcEsp.UseVisualStyleBackColor = true;
			this.btnExcEsp.Click += new System.EventHandler(this.BtnExcEspClick);
			// 
			// btnNovEspec
			// 
			this.btnNovEspec.Enabled = false;
			this.btnNovEspec.Location = new System.Drawing.Point(72, 281);
			this.btnNovEspec.Margin = new System.Windows.Forms.Padding(4);
			this.btnNovEspec.Name = "btnNovEspec";
			this.btnNovEspec.Size = new System.Drawing.Size(142, 27);
			this.btnNovEspec.TabIndex = 107;
			this.btnNovEspec.Text = "Incluir nova";
			this.btnNovEspec.UseVisualStyleBackColor = true;
			this.btnNovEspec.Click += new System.EventHandler(this.BtnNovEspecClick);
			// 
			// listEspec
			// 
			this.listEspec.AllowUserToAddRows = false;
			this.listEspec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.listEspec.Location = new System.Drawing.Point(18, 99);
			this.listEspec.Margin = new System.Windows.Forms.Padding(4);
			this.listEspec.Name = "listEspec";
			this.listEspec.ReadOnly = true;
			this.listEspec.RowHeadersWidth = 25;
			this.listEspec.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.listEspec.Size = new System.Drawing.Size(516, 172);
			this.listEspec.TabIndex = 106;
			this.listEspec.DoubleClick += new System.EventHandler(this.ListEspecDoubleClick);
			this.listEspec.Enter += new System.EventHandler(this.ListEspecEnter);
			this.listEspec.Leave += new System.EventHandler(this.ListEspecLeave);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 74);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(219, 21);
			this.label1.TabIndex = 110;
			this.label1.Text = "Graduações/Especialidades:";
			// 
			// frmFuncEsp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(561, 374);
			this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.Name = "frmFuncEsp";
			this.Text = "Manutenção de Graduações/Especialidades";
			this.Shown += new System.EventHandler(this.frmFuncEsp_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.listEspec)).EndInit();
			this.ResumeLayout(false);

        }

		
        

        #endregion

	}
}
