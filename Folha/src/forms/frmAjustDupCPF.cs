/*
 * Lists every servidor record that shares one CPF, with one row per vínculo, and merges them into
 * a single record. The Shown handler loads the rows, counts active and inactive vínculos per
 * record, and tries to pick the row to keep by itself. It picks the only active vínculo, or else
 * when the essential fields match it picks the active row or the lowest code. It can also pick the
 * lowest code when nothing is active. btnOk_Click does the merge for the current grid row, whether
 * the handler calls it or the user clicks it. The other two buttons open editing screens for the
 * selected matrícula.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.forms
{
	public class frmAjustDupCPF : frmDialogo
	{
		public DataGridView listaCons;
		private Button btnManVinc;
		private Button btnDefConta;
		/// <summary>
		/// CPF whose duplicates are shown; the constructor sets it.
		/// </summary>
		private string FCPF = "";
		/// <summary>
		/// When false, the automatic merges show no message, and a case that needs the user closes
		/// the form instead of warning.
		/// </summary>
		private bool FComMsg = true;

		public frmAjustDupCPF(string cpf, bool comMsg)
		{
			InitializeComponent();
			FCPF = cpf;
			FComMsg = comMsg;
		}

		private System.ComponentModel.IContainer components = null;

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
			this.listaCons = new System.Windows.Forms.DataGridView();
			this.btnManVinc = new System.Windows.Forms.Button();
			this.btnDefConta = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listaCons)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(508, 4);
			this.btnOk.Size = new System.Drawing.Size(242, 23);
			this.btnOk.Text = "&Considerar apenas o selecionado";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(753, 4);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnDefConta);
			this.panel2.Controls.Add(this.btnManVinc);
			this.panel2.Location = new System.Drawing.Point(4, 283);
			this.panel2.Size = new System.Drawing.Size(834, 32);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			this.panel2.Controls.SetChildIndex(this.btnManVinc, 0);
			this.panel2.Controls.SetChildIndex(this.btnDefConta, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.listaCons);
			this.panel1.Size = new System.Drawing.Size(834, 273);
			// 
			// listaCons
			// 
			this.listaCons.AllowUserToAddRows = false;
			this.listaCons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.listaCons.Location = new System.Drawing.Point(5, 5);
			this.listaCons.MultiSelect = false;
			this.listaCons.Name = "listaCons";
			this.listaCons.ReadOnly = true;
			this.listaCons.RowHeadersVisible = false;
			this.listaCons.Size = new System.Drawing.Size(823, 261);
			this.listaCons.TabIndex = 8;
			// 
			// btnManVinc
			// 
			this.btnManVinc.Location = new System.Drawing.Point(5, 4);
			this.btnManVinc.Name = "btnManVinc";
			this.btnManVinc.Size = new System.Drawing.Size(175, 23);
			this.btnManVinc.TabIndex = 14;
			this.btnManVinc.Text = "Cadastro pela Matrícula";
			this.btnManVinc.UseVisualStyleBackColor = true;
			this.btnManVinc.Click += new System.EventHandler(this.btnManVinc_Click);
			// 
			// btnDefConta
			// 
			this.btnDefConta.Location = new System.Drawing.Point(181, 4);
			this.btnDefConta.Name = "btnDefConta";
			this.btnDefConta.Size = new System.Drawing.Size(136, 23);
			this.btnDefConta.TabIndex = 15;
			this.btnDefConta.Text = "Definir Campo Extra";
			this.btnDefConta.UseVisualStyleBackColor = true;
			this.btnDefConta.Click += new System.EventHandler(this.btnDefConta_Click);
			// 
			// frmAjustDupCPF
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(842, 319);
			this.Name = "frmAjustDupCPF";
			this.Text = "Assistente para ajuste de duplos CPFs cadastrados em migração de dados";
			this.Shown += new System.EventHandler(this.frmAjustDupCPF_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listaCons)).EndInit();
			this.ResumeLayout(false);
		}

		private void frmAjustDupCPF_Shown(object sender, EventArgs e)
		{
			// If a wait screen is already open, this handler neither opens nor closes one.
			bool TemAguarAberto = frmPrincipal.FTemAguarAber;
			if (!TemAguarAberto)
				utils.inicParada("Aguarde, montando o ajuste...");
			string cSql = "select S.CPF_SERVI, SV.CODIG_VINCU as MATRICULA, S.CODIG_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.DTNAS_SERVI, S.PASEP_SERVI, ";
			Servidor objServ = new Servidor();
			foreach (SYRELINField oCampoAux1 in objServ.Campos)
				if (oCampoAux1.NomTable.Equals("SERVIDOR") && !oCampoAux1.NomField.Equals("NOMES_SERVI") && !oCampoAux1.NomField.Equals("CPF_SERVI"))
					if (cSql.IndexOf(oCampoAux1.NomField) < 0)
						cSql += "S." + oCampoAux1.NomField + ", ";
			// Strips the trailing ", " left by the loop, so the column list ends cleanly before "
			// from".
			cSql = cSql.Remove(cSql.Length - 2).Trim();
			// Doubling single quotes keeps a quote in the CPF inside the SQL literal.
			cSql += " from servidor S join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where S.CPF_SERVI = '" + (FCPF ?? "").Replace("'", "''") + "'";
			DataSet objDSet1 = infoBD.ObjConexao.getDataSet(cSql, ref infoBD.Conn);
			objDSet1.Tables[0].Columns.Add("ATIVO");
			objDSet1.Tables[0].Columns.Add("INATIVO");
			int cont = 0;
			int SitAti = 0;
			// Sentinel for the lowest code. A non-numeric code becomes 0 through StrToIntDef and
			// then wins, for example codes "120", "abc" giving 0.
			int MenCod = 999999999;
			DataTable tblVerif = new DataTable();
			tblVerif.Columns.Add("CODIG_SERVI");
			tblVerif.Columns.Add("CPF_SERVI");
			tblVerif.Columns.Add("BANCO_SERVI");
			tblVerif.Columns.Add("AGENC_SERVI");
			tblVerif.Columns.Add("CONTA_SERVI");
			tblVerif.Columns.Add("DTNAS_SERVI");
			tblVerif.Columns.Add("PASEP_SERVI");
			foreach (DataRow rowAux1 in objDSet1.Tables[0].Rows)
			{
				cSql = "select SV.SITUA_SERVI from SERVI_VINCU SV where SV.CODIG_SERVI = '" + rowAux1["CODIG_SERVI"].ToString() + "'";
				DataSet objDSet2 = infoBD.ObjConexao.getDataSet(cSql, ref infoBD.Conn);
				SitAti = 0;
				foreach (DataRow rowAux in objDSet2.Tables[0].Rows)
				{
					if (rowAux["SITUA_SERVI"].ToString().Equals("1"))
						SitAti++;
				}
				rowAux1["ATIVO"] = SitAti.ToString();
				// Inactive counts every vínculo whose situation is not "1": 3 vínculos with two
				// "1" give ATIVO 2 and INATIVO 1.
				rowAux1["INATIVO"] = (objDSet2.Tables[0].Rows.Count - SitAti).ToString();
				objDSet2.Dispose();
				objDSet2 = null;
				// Total active vínculos across all rows, used to choose the automatic path.
				cont += SitAti;

				//Para verificar se são iguais essa variáveis tem que ser preenchidas e batendo
				DataRow newLin = tblVerif.NewRow();
				for (int i = 0; i < tblVerif.Columns.Count; i++)
					newLin[tblVerif.Columns[i].ColumnName] = rowAux1[tblVerif.Columns[i].ColumnName].ToString();
				tblVerif.Rows.Add(newLin);

				if (Funcoes.StrToIntDef(rowAux1["CODIG_SERVI"].ToString(), 0) < MenCod)
					MenCod = Funcoes.StrToIntDef(rowAux1["CODIG_SERVI"].ToString(), 0);
			}
			listaCons.DataSource = objDSet1.Tables[0];
			listaCons.Columns["ATIVO"].DisplayIndex = 1;
			listaCons.Columns["INATIVO"].DisplayIndex = 2;
			listaCons.Show();
			// With fewer than two rows there is nothing to merge, so none of the automatic paths
			// run.
			btnOk.Enabled = (listaCons.Rows.Count > 1);
			if (!TemAguarAberto)
				utils.finalParada();
			if (btnOk.Enabled)
			{
				// Exactly one active vínculo overall: that row is kept if posDGV returns true for
				// it.
				if (cont == 1)
				{
					listaCons.BindingContext[listaCons.DataSource].Position = 0;
					if (utils.posDGV(listaCons, "ATIVO", "1")) {
						btnOk_Click(null, null);
						if (FComMsg)
							MessageBox.Show("Ajuste direto por ter apenas um ativo");
					}
				}
				else
				{
					DataRow[] rowChecar;
					bool ok = false;
					foreach (DataRow rowAux1 in objDSet1.Tables[0].Rows)
					{
						ok = true;
						//Checando todos... porem duplo Break para não ficar lendo direto
						rowChecar = tblVerif.Select("CODIG_SERVI <> '" + rowAux1["CODIG_SERVI"].ToString() + "'");
						foreach (DataRow rowAux2 in rowChecar)
							for (int i = 1; i < rowAux2.Table.Columns.Count; i++)
								if (!rowAux2[rowAux2.Table.Columns[i].ColumnName].Equals(rowAux1[rowAux2.Table.Columns[i].ColumnName].ToString())) {
									ok = false;
									break;
								}
						break;
					}

					if (ok)
					{
						if (utils.posDGV(listaCons, "ATIVO", "1"))
						{
							btnOk_Click(null, null);
							if (FComMsg)
								MessageBox.Show("Ajuste direto (Campos essenciais iguais(pelo ATIVO))");
						}
						else if (utils.posDGV(listaCons, "CODIG_SERVI", MenCod.ToString()))
						{
							btnOk_Click(null, null);
							if (FComMsg)
								MessageBox.Show("Ajuste direto (Campos essenciais iguais(pelo MENOR CÓDIGO))");
						}
					}
					else if (cont == 0 && FCPF.Length >= 9)//Se tem cpf deve ser igual para os dois ao menos essa parte...
					{
						if (utils.posDGV(listaCons, "CODIG_SERVI", MenCod.ToString()))
						{
							btnOk_Click(null, null);
							if (FComMsg)
								MessageBox.Show("Ajuste direto por não ter ativo pelo MENOR CÓDIGO!");
						}
					}
					else if (FComMsg) //Se tem um ativo ficar esperando definir...
						Funcao.msgErroSimpl("Tem registros diferentes");
					else Close();
				}
			}
			objDSet1.Dispose();
			objDSet1 = null;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (listaCons.CurrentRow == null) return;
			// NewCod is the record that survives; every other code in the grid is folded into it.
			int NewCod = Funcoes.StrToInt(listaCons.CurrentRow.Cells["CODIG_SERVI"].Value.ToString());
			System.Data.DataTable tbl = utils.getTblDGV(listaCons);
			string cSql;
			ExecBanco objExec = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			foreach (DataRow row in tbl.Rows)
			{
				if (!row["CODIG_SERVI"].ToString().Equals(NewCod.ToString()))
				{
					// Vínculos and dependents are moved to NewCod before the SERVIDOR row is
					// deleted, so no child row points at a removed record. A code listed on
					// several rows repeats these statements, and the later runs find no matching
					// rows.
					cSql = "update SERVI_VINCU SV set SV.CODIG_SERVI = '" + NewCod.ToString() + "' where SV.CODIG_SERVI = '" + row["CODIG_SERVI"].ToString() + "'";
					objExec.alterBD(cSql);
					cSql = "update DEPENDENTE DP set DP.CODIG_SERVI = '" + NewCod.ToString() + "' where DP.CODIG_SERVI = '" + row["CODIG_SERVI"].ToString() + "'";
					objExec.alterBD(cSql);
					cSql = "delete from SERVIDOR S where S.CODIG_SERVI = '" + row["CODIG_SERVI"].ToString() + "'";
					objExec.alterBD(cSql);
				}
			}
			tbl.Dispose();
			tbl = null;
			objExec = null;
			this.Close();
		}

		private void btnManVinc_Click(object sender, EventArgs e)
		{
			//Tem que ficar aqui para carregar o Current row;
			listaCons.Focus();
			// Opens the servidor registration for the selected row's matrícula.
			frmFolha.abreCadServidor(listaCons.CurrentRow.Cells["MATRICULA"].Value.ToString(), 0, "");
		}

		private void btnDefConta_Click(object sender, EventArgs e)
		{
			//Tem que ficar aqui para carregar o Current row;
			listaCons.Focus();
			bool lIns = false;
			string mCodigVincu = listaCons.CurrentRow.Cells["MATRICULA"].Value.ToString();
			ServiVinculExtra objExtra = new ServiVinculExtra();
			objExtra.CodVincul.Value = mCodigVincu;
			// When setVlrObjChave returns false, a fresh object with only the matrícula is built
			// and later inserted instead of altered.
			if (!objExtra.setVlrObjChave())
			{
				objExtra = new ServiVinculExtra();
				objExtra.CodVincul.Value = mCodigVincu;
				lIns = true;
			}
			// Copies the selected row's bank, branch and account into the extra record, with
			// account type fixed to "C".
			objExtra.Banco.Value = listaCons.CurrentRow.Cells["BANCO_SERVI"].Value.ToString();
			objExtra.Agencia.Value = listaCons.CurrentRow.Cells["AGENC_SERVI"].Value.ToString();
			objExtra.Conta.Value = listaCons.CurrentRow.Cells["CONTA_SERVI"].Value.ToString();
			objExtra.TipConta.Value = "C";
			if (lIns)
				objExtra.inserir();
			else
				objExtra.alterar();
			objExtra = null;
			// After saving, opens the extra-field screen for the same matrícula.
			frmServiVincul.abreCpoExtra(mCodigVincu, "");
		}

	}
}
