/*
 * Dialog listing the salary levels tied to one job position and letting the user link or unlink
 * levels. When the form is shown, carrNivel fills the grid with the linked levels and setNivCarg
 * caches every level in nivCarg. The "associate" button gives that cache to a picker and inserts
 * the chosen link only if it is not already there. Delete and insert both reload the grid; the
 * level register button only refreshes the cache.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Folha.classes;
using comum;

namespace Folha.forms
{
	public class frmCargoNivel : frmDialogo
	{
		/// <summary>
		/// Position key from the constructor; used by every query and every CargoNivel key.
		/// </summary>
		private int FChavCarg = 0;

		/// <summary>
		/// All levels with their highest salary, rebuilt by setNivCarg; stays null when
		/// NIVEL_SALARIO has no rows.
		/// </summary>
		private NivelCarg[] nivCarg;

		private Label label1;

		private Button btnExcEsp;

		private Button btnNovEspec;

		private DataGridView listNiveis;

		private Button btnCadNiveis;

		private System.ComponentModel.IContainer components = null;

		public frmCargoNivel(int chavCargo) {
			InitializeComponent();
			FChavCarg = chavCargo;
		}

		/// <summary>
		/// Disables delete while loading and enables it again only if the grid has rows, so
		/// CurrentRow exists when deleting.
		/// </summary>
		private void carrNivel() {
			Cursor = Cursors.WaitCursor;
			btnExcEsp.Enabled = false;
			bool adHoras = false;
			// Counts active hourly servants (HORIS_SERVI '1', SITUA_SERVI not '2') in this
			// position; any count above zero adds an hourly column.
			string sql =
				"select count(SV.CODIG_VINCU) as QTDE " +
				"from SERVI_VINCU SV " +
				"where SV.FUNCA_SERVI = '" + FChavCarg + "' and SV.SITUA_SERVI <> '2' and SV.HORIS_SERVI = '1'";
			DataSet DS = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			if (DS.Tables[0].Rows.Count > 0) {
				if (Funcoes.StrToIntDef(DS.Tables[0].Rows[0][0].ToString(), 0) > 0)
					adHoras = true;
			}
			DS.Dispose();
			// Ordered by column 3, the highest salary of each linked level, ascending.
			sql =
				"select N.CODIG_NIVEL, N.DESCR_NIVEL, max(NS.VALOR_SALAR) as VALOR_NIVEL " +
				"from NIVEL N " +
				"join CARGO_NIVEL CN on N.CODIG_NIVEL = CN.CODIG_NIVEL " +
				"join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL " +
				"where CN.CODIG_CARGO = '" + FChavCarg + "' group by N.CODIG_NIVEL, N.DESCR_NIVEL order by 3";
			DS = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			if (adHoras) {
				DS.Tables[0].Columns.Add("VALOR_HORA");
				foreach (DataRow dr in DS.Tables[0].Rows) {
					// Hourly value is the level value divided by 100 and stored as formatted text,
					// e.g. 2500 becomes 25.00 in a culture that uses a dot.
					dr["VALOR_HORA"] = (Funcoes.StrToCurrDef(dr["VALOR_NIVEL"].ToString(), 0) / 100.0).ToString("n");
				}
			}
			listNiveis.DataSource = DS.Tables[0];
			listNiveis.Columns["CODIG_NIVEL"].Visible = false;
			listNiveis.Columns["DESCR_NIVEL"].HeaderText = "DESCRICAO";
			listNiveis.Columns["DESCR_NIVEL"].Width = 200;
			listNiveis.Columns["VALOR_NIVEL"].HeaderText = "VALOR ATUAL";
			listNiveis.Columns["VALOR_NIVEL"].Width = 130;
			listNiveis.Columns["VALOR_NIVEL"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			listNiveis.Columns["VALOR_NIVEL"].DefaultCellStyle.Format = "n";
			if (adHoras) {
				listNiveis.Columns["VALOR_HORA"].HeaderText = "1 Hora";
				listNiveis.Columns["VALOR_HORA"].Width = 70;
				listNiveis.Columns["VALOR_HORA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			}
			listNiveis.Show();
			DS.Dispose(); DS = null; GC.Collect();
			// Zero linked levels leaves delete disabled.
			btnExcEsp.Enabled = listNiveis.Rows.Count > 0;
			Cursor = Cursors.Default;
		}

		private void btnCadNiveis_Click(object sender, EventArgs e) {
			frmNivel FNiveis = new frmNivel(0);
			FNiveis.ShowDialog();
			FNiveis = null;
			// Only the picker cache is refreshed here; the grid keeps its rows until the next
			// carrNivel.
			setNivCarg();
		}

		private void frmCargoNivel_Shown(object sender, EventArgs e) {
			// Grid first, then cache; the cache is only needed once the user picks a level to
			// link.
			carrNivel();
			setNivCarg();
		}

		private void setNivCarg() {
			nivCarg = null;
			string sql =
				"select N.CODIG_NIVEL, N.DESCR_NIVEL, max(NS.VALOR_SALAR) as VALOR_NIVEL, max(NS.INICI_SALAR) " +
				"from NIVEL N " +
				"join NIVEL_SALARIO NS on N.CODIG_NIVEL = NS.CODIG_NIVEL " +
				"group by N.CODIG_NIVEL, N.DESCR_NIVEL";
			DataSet DS = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			if (DS.Tables[0].Rows.Count > 0) {
				nivCarg = new NivelCarg[DS.Tables[0].Rows.Count];
				for (int n = 0; n < nivCarg.Length; n++) {
					nivCarg[n] = new NivelCarg();
					nivCarg[n].Chave = Funcoes.StrToInt(DS.Tables[0].Rows[n]["CODIG_NIVEL"].ToString());
					nivCarg[n].Nome = DS.Tables[0].Rows[n]["DESCR_NIVEL"].ToString();
					nivCarg[n].Valor = Funcoes.StrToCurr(DS.Tables[0].Rows[n]["VALOR_NIVEL"].ToString());
				}
			}
			DS.Dispose();
			DS = null;
		}

		private void btnNovEspec_Click(object sender, EventArgs e) {
			// seleciona e associa um nivel
			NivelCarg nc = new NivelCarg();
			// A positive Chave after Consultar is treated as a chosen level; zero or less does
			// nothing.
			nc.Consultar(nivCarg, "");
			if (nc.Chave > 0) {
				// verifica se já existe
				CargoNivel cn = new CargoNivel();
				cn.ChavCargo.Value = FChavCarg.ToString();
				cn.ChavNivel.Value = nc.Chave.ToString();
				// A true result means the position/level pair already exists, so the insert is
				// skipped.
				if (cn.setVlrObjChave())
					Funcao.msgErroSimpl("Essa faixa já está associada ao cargo");
				else {
					// A new object is used for the insert instead of the one filled by the lookup.
					cn = new CargoNivel();
					cn.ChavCargo.Value = FChavCarg.ToString();
					cn.ChavNivel.Value = nc.Chave.ToString();
					cn.inserir();
					carrNivel();
				}
				cn = null;
			}
			nc = null;
		}

		private void btnExcEsp_Click(object sender, EventArgs e) {
			listNiveis.Focus();
			// The default button is the second one (No), so pressing Enter does not delete.
			if (MessageBox.Show("Deseja mesmo excluir a Faixa Salarial?", "Empresa Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				// exclui...
				CargoNivel cn = new CargoNivel();
				cn.ChavCargo.Value = FChavCarg.ToString();
				// Uses the hidden CODIG_NIVEL column of the selected row.
				cn.ChavNivel.Value = listNiveis.CurrentRow.Cells["CODIG_NIVEL"].Value.ToString();
				cn.excluir();
				cn = null;
				carrNivel();
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnOk, btnFechar, panel1 and panel2 come from frmDialogo; this method only moves them
		/// and adds this form's controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.btnExcEsp = new System.Windows.Forms.Button();
			this.btnNovEspec = new System.Windows.Forms.Button();
			this.listNiveis = new System.Windows.Forms.DataGridView();
			this.btnCadNiveis = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listNiveis)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(441, 6);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(564, 6);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCadNiveis);
			this.panel2.Location = new System.Drawing.Point(6, 412);
			this.panel2.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
			this.panel2.Size = new System.Drawing.Size(690, 47);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			this.panel2.Controls.SetChildIndex(this.btnCadNiveis, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.btnExcEsp);
			this.panel1.Controls.Add(this.btnNovEspec);
			this.panel1.Controls.Add(this.listNiveis);
			this.panel1.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
			this.panel1.Size = new System.Drawing.Size(690, 396);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 2);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(343, 24);
			this.label1.TabIndex = 115;
			this.label1.Text = "Faixas Salariais Associadas ao Cargo:";
			// 
			// btnExcEsp
			// 
			this.btnExcEsp.Enabled = false;
			this.btnExcEsp.Location = new System.Drawing.Point(485, 352);
			this.btnExcEsp.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnExcEsp.Name = "btnExcEsp";
			this.btnExcEsp.Size = new System.Drawing.Size(195, 34);
			this.btnExcEsp.TabIndex = 113;
			this.btnExcEsp.Text = "Excluir Atual";
			this.btnExcEsp.UseVisualStyleBackColor = true;
			this.btnExcEsp.Click += new System.EventHandler(this.btnExcEsp_Click);
			// 
			// btnNovEspec
			// 
			this.btnNovEspec.Location = new System.Drawing.Point(274, 352);
			this.btnNovEspec.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnNovEspec.Name = "btnNovEspec";
			this.btnNovEspec.Size = new System.Drawing.Size(207, 34);
			this.btnNovEspec.TabIndex = 112;
			this.btnNovEspec.Text = "Associar Outra";
			this.btnNovEspec.UseVisualStyleBackColor = true;
			this.btnNovEspec.Click += new System.EventHandler(this.btnNovEspec_Click);
			// 
			// listNiveis
			// 
			this.listNiveis.AllowUserToAddRows = false;
			this.listNiveis.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.listNiveis.Location = new System.Drawing.Point(9, 33);
			this.listNiveis.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.listNiveis.Name = "listNiveis";
			this.listNiveis.ReadOnly = true;
			this.listNiveis.RowHeadersWidth = 25;
			this.listNiveis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.listNiveis.Size = new System.Drawing.Size(671, 310);
			this.listNiveis.TabIndex = 111;
			// 
			// btnCadNiveis
			// 
			this.btnCadNiveis.Location = new System.Drawing.Point(6, 6);
			this.btnCadNiveis.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnCadNiveis.Name = "btnCadNiveis";
			this.btnCadNiveis.Size = new System.Drawing.Size(325, 34);
			this.btnCadNiveis.TabIndex = 113;
			this.btnCadNiveis.TabStop = false;
			this.btnCadNiveis.Text = "Cadastro de Faixas Salariais";
			this.btnCadNiveis.UseVisualStyleBackColor = true;
			this.btnCadNiveis.Click += new System.EventHandler(this.btnCadNiveis_Click);
			// 
			// frmCargoNivel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 466);
			this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
			this.Name = "frmCargoNivel";
			this.Text = "Faixas Salariais do Cargo";
			this.Shown += new System.EventHandler(this.frmCargoNivel_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.listNiveis)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
