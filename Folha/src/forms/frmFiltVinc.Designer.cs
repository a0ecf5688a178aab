namespace Folha.forms
{
	partial class frmFiltVinc
	{
		private System.ComponentModel.IContainer components = null;
		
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
		
		private void InitializeComponent()
		{
			this.gbOpcao = new System.Windows.Forms.GroupBox();
			this.edtSqlManual = new System.Windows.Forms.TextBox();
			this.btnCarrList = new System.Windows.Forms.Button();
			this.rbProcIndiv = new System.Windows.Forms.RadioButton();
			this.rbProcSecret = new System.Windows.Forms.RadioButton();
			this.rbProcVinculo = new System.Windows.Forms.RadioButton();
			this.rbProcSecao = new System.Windows.Forms.RadioButton();
			this.rbProcTodos = new System.Windows.Forms.RadioButton();
			this.rbProcUC = new System.Windows.Forms.RadioButton();
			this.lista = new System.Windows.Forms.ListView();
			this.colMatricula = new System.Windows.Forms.ColumnHeader();
			this.colNome = new System.Windows.Forms.ColumnHeader();
			this.btnSqlManual = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.gbOpcao.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(334, 4);
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(412, 4);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnSqlManual);
			this.panel2.Location = new System.Drawing.Point(4, 318);
			this.panel2.Size = new System.Drawing.Size(495, 33);
			this.panel2.Controls.SetChildIndex(this.btnSqlManual, 0);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lista);
			this.panel1.Controls.Add(this.gbOpcao);
			this.panel1.Size = new System.Drawing.Size(495, 309);
			// 
			// gbOpcao
			// 
			this.gbOpcao.Controls.Add(this.edtSqlManual);
			this.gbOpcao.Controls.Add(this.btnCarrList);
			this.gbOpcao.Controls.Add(this.rbProcIndiv);
			this.gbOpcao.Controls.Add(this.rbProcSecret);
			this.gbOpcao.Controls.Add(this.rbProcVinculo);
			this.gbOpcao.Controls.Add(this.rbProcSecao);
			this.gbOpcao.Controls.Add(this.rbProcTodos);
			this.gbOpcao.Controls.Add(this.rbProcUC);
			this.gbOpcao.Location = new System.Drawing.Point(7, 2);
			this.gbOpcao.Name = "gbOpcao";
			this.gbOpcao.Size = new System.Drawing.Size(479, 109);
			this.gbOpcao.TabIndex = 0;
			this.gbOpcao.TabStop = false;
			this.gbOpcao.Text = "Selecione a Forma de Listagem:";
			// 
			// edtSqlManual
			// 
			this.edtSqlManual.Location = new System.Drawing.Point(-6, 0);
			this.edtSqlManual.Multiline = true;
			this.edtSqlManual.Name = "edtSqlManual";
			this.edtSqlManual.Size = new System.Drawing.Size(274, 23);
			this.edtSqlManual.TabIndex = 2;
			this.edtSqlManual.Visible = false;
			// 
			// btnCarrList
			// 
			this.btnCarrList.Location = new System.Drawing.Point(140, 81);
			this.btnCarrList.Name = "btnCarrList";
			this.btnCarrList.Size = new System.Drawing.Size(179, 23);
			this.btnCarrList.TabIndex = 10;
			this.btnCarrList.Text = "Carregar a Listagem";
			this.btnCarrList.UseVisualStyleBackColor = true;
			this.btnCarrList.Click += new System.EventHandler(this.BtnCarrListClick);
			// 
			// rbProcIndiv
			// 
			this.rbProcIndiv.AutoSize = true;
			this.rbProcIndiv.Location = new System.Drawing.Point(267, 58);
			this.rbProcIndiv.Name = "rbProcIndiv";
			this.rbProcIndiv.Size = new System.Drawing.Size(116, 20);
			this.rbProcIndiv.TabIndex = 9;
			this.rbProcIndiv.Text = "Individualmente";
			this.rbProcIndiv.UseVisualStyleBackColor = true;
			this.rbProcIndiv.Click += new System.EventHandler(this.RbProcIndivClick);
			// 
			// rbProcSecret
			// 
			this.rbProcSecret.AutoSize = true;
			this.rbProcSecret.Location = new System.Drawing.Point(10, 58);
			this.rbProcSecret.Name = "rbProcSecret";
			this.rbProcSecret.Size = new System.Drawing.Size(250, 20);
			this.rbProcSecret.TabIndex = 8;
			this.rbProcSecret.Text = "Por Unidade Orçamentária (Secretaria)";
			this.rbProcSecret.UseVisualStyleBackColor = true;
			this.rbProcSecret.Click += new System.EventHandler(this.RbProcUCClick);
			// 
			// rbProcVinculo
			// 
			this.rbProcVinculo.AutoSize = true;
			this.rbProcVinculo.Location = new System.Drawing.Point(267, 38);
			this.rbProcVinculo.Name = "rbProcVinculo";
			this.rbProcVinculo.Size = new System.Drawing.Size(207, 20);
			this.rbProcVinculo.TabIndex = 7;
			this.rbProcVinculo.Text = "Por Situação Funcional(Vínculo)";
			this.rbProcVinculo.UseVisualStyleBackColor = true;
			this.rbProcVinculo.Click += new System.EventHandler(this.RbProcUCClick);
			// 
			// rbProcSecao
			// 
			this.rbProcSecao.AutoSize = true;
			this.rbProcSecao.Location = new System.Drawing.Point(267, 18);
			this.rbProcSecao.Name = "rbProcSecao";
			this.rbProcSecao.Size = new System.Drawing.Size(211, 20);
			this.rbProcSecao.TabIndex = 6;
			this.rbProcSecao.Text = "Por Setor/Departamento(Seção)";
			this.rbProcSecao.UseVisualStyleBackColor = true;
			this.rbProcSecao.Click += new System.EventHandler(this.RbProcUCClick);
			// 
			// rbProcTodos
			// 
			this.rbProcTodos.AutoSize = true;
			this.rbProcTodos.Checked = true;
			this.rbProcTodos.Location = new System.Drawing.Point(10, 18);
			this.rbProcTodos.Name = "rbProcTodos";
			this.rbProcTodos.Size = new System.Drawing.Size(164, 20);
			this.rbProcTodos.TabIndex = 5;
			this.rbProcTodos.TabStop = true;
			this.rbProcTodos.Text = "Listar Todos os Vínculos";
			this.rbProcTodos.UseVisualStyleBackColor = true;
			this.rbProcTodos.Click += new System.EventHandler(this.RbProcTodosClick);
			// 
			// rbProcUC
			// 
			this.rbProcUC.AutoSize = true;
			this.rbProcUC.Location = new System.Drawing.Point(10, 38);
			this.rbProcUC.Name = "rbProcUC";
			this.rbProcUC.Size = new System.Drawing.Size(165, 20);
			this.rbProcUC.TabIndex = 4;
			this.rbProcUC.Text = "Por Unidade de Controle";
			this.rbProcUC.UseVisualStyleBackColor = true;
			this.rbProcUC.Click += new System.EventHandler(this.RbProcUCClick);
			// 
			// lista
			// 
			this.lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.colMatricula,
									this.colNome});
			this.lista.FullRowSelect = true;
			this.lista.Location = new System.Drawing.Point(7, 117);
			this.lista.Name = "lista";
			this.lista.Size = new System.Drawing.Size(479, 181);
			this.lista.TabIndex = 1;
			this.lista.UseCompatibleStateImageBehavior = false;
			this.lista.View = System.Windows.Forms.View.Details;
			// 
			// colMatricula
			// 
			this.colMatricula.Text = "";
			this.colMatricula.Width = 95;
			// 
			// colNome
			// 
			this.colNome.Text = "";
			this.colNome.Width = 320;
			// 
			// btnSqlManual
			// 
			this.btnSqlManual.Location = new System.Drawing.Point(7, 5);
			this.btnSqlManual.Name = "btnSqlManual";
			this.btnSqlManual.Size = new System.Drawing.Size(115, 23);
			this.btnSqlManual.TabIndex = 2;
			this.btnSqlManual.Text = "Critério manual";
			this.btnSqlManual.UseVisualStyleBackColor = true;
			this.btnSqlManual.Click += new System.EventHandler(this.Button1Click);
			// 
			// frmFiltVinc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(503, 355);
			this.Name = "frmFiltVinc";
			this.Text = "Filtro para Seleção de Servidores";
			this.Shown += new System.EventHandler(this.frmFiltVinc_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.gbOpcao.ResumeLayout(false);
			this.gbOpcao.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Button btnSqlManual;
		private System.Windows.Forms.TextBox edtSqlManual;
		private System.Windows.Forms.Button btnCarrList;
		private System.Windows.Forms.RadioButton rbProcIndiv;
		private System.Windows.Forms.RadioButton rbProcVinculo;
		private System.Windows.Forms.RadioButton rbProcSecao;
		private System.Windows.Forms.RadioButton rbProcTodos;
		private System.Windows.Forms.RadioButton rbProcUC;
		private System.Windows.Forms.RadioButton rbProcSecret;
		private System.Windows.Forms.ColumnHeader colNome;
		private System.Windows.Forms.ColumnHeader colMatricula;
		private System.Windows.Forms.ListView lista;
		private System.Windows.Forms.GroupBox gbOpcao;
	}
}
