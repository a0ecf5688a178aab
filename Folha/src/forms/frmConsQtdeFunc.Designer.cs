namespace Folha.forms
{
    partial class frmConsQtdeFunc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbAgr = new System.Windows.Forms.GroupBox();
            this.rbAgr_UO = new System.Windows.Forms.RadioButton();
            this.rbAgr_Secao = new System.Windows.Forms.RadioButton();
            this.rbAgr_Setor = new System.Windows.Forms.RadioButton();
            this.rbAgr_Funcao = new System.Windows.Forms.RadioButton();
            this.gbSit = new System.Windows.Forms.GroupBox();
            this.rbSit_Ativos = new System.Windows.Forms.RadioButton();
            this.rbSit_Todos = new System.Windows.Forms.RadioButton();
            this.btnFiltro = new System.Windows.Forms.Button();
            this.lblFiltro = new System.Windows.Forms.Label();
            this.listQtde = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnExcel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbAgr.SuspendLayout();
            this.gbSit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listQtde)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(496, 4);
            this.btnOk.Text = "&Consultar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(586, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbAgr);
            this.panel1.Controls.Add(this.gbSit);
            this.panel1.Controls.Add(this.btnFiltro);
            this.panel1.Controls.Add(this.lblFiltro);
            this.panel1.Controls.Add(this.listQtde);
            this.panel1.Size = new System.Drawing.Size(670, 400);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTotal);
            this.panel2.Controls.Add(this.btnExcel);
            this.panel2.Location = new System.Drawing.Point(4, 408);
            this.panel2.Size = new System.Drawing.Size(670, 34);
            // 
            // gbAgr
            // 
            this.gbAgr.Controls.Add(this.rbAgr_UO);
            this.gbAgr.Controls.Add(this.rbAgr_Secao);
            this.gbAgr.Controls.Add(this.rbAgr_Setor);
            this.gbAgr.Controls.Add(this.rbAgr_Funcao);
            this.gbAgr.Location = new System.Drawing.Point(6, 4);
            this.gbAgr.Size = new System.Drawing.Size(330, 80);
            this.gbAgr.TabIndex = 1;
            this.gbAgr.TabStop = false;
            this.gbAgr.Text = "Agrupar por:";
            this.gbAgr.Name = "gbAgr";
            // 
            // rbAgr_UO
            // 
            this.rbAgr_UO.AutoSize = true;
            this.rbAgr_UO.Location = new System.Drawing.Point(10, 22);
            this.rbAgr_UO.Size = new System.Drawing.Size(150, 20);
            this.rbAgr_UO.TabIndex = 2;
            this.rbAgr_UO.Text = "Unidade orçamentária";
            this.rbAgr_UO.UseVisualStyleBackColor = true;
            this.rbAgr_UO.Name = "rbAgr_UO";
            // 
            // rbAgr_Secao
            // 
            this.rbAgr_Secao.AutoSize = true;
            this.rbAgr_Secao.Location = new System.Drawing.Point(170, 22);
            this.rbAgr_Secao.Size = new System.Drawing.Size(150, 20);
            this.rbAgr_Secao.TabIndex = 3;
            this.rbAgr_Secao.Text = "Setor/Departamento";
            this.rbAgr_Secao.UseVisualStyleBackColor = true;
            this.rbAgr_Secao.Name = "rbAgr_Secao";
            // 
            // rbAgr_Setor
            // 
            this.rbAgr_Setor.AutoSize = true;
            this.rbAgr_Setor.Location = new System.Drawing.Point(10, 48);
            this.rbAgr_Setor.Size = new System.Drawing.Size(150, 20);
            this.rbAgr_Setor.TabIndex = 4;
            this.rbAgr_Setor.Text = "Situação funcional";
            this.rbAgr_Setor.UseVisualStyleBackColor = true;
            this.rbAgr_Setor.Name = "rbAgr_Setor";
            // 
            // rbAgr_Funcao
            // 
            this.rbAgr_Funcao.AutoSize = true;
            this.rbAgr_Funcao.Location = new System.Drawing.Point(170, 48);
            this.rbAgr_Funcao.Size = new System.Drawing.Size(150, 20);
            this.rbAgr_Funcao.TabIndex = 5;
            this.rbAgr_Funcao.Text = "Função";
            this.rbAgr_Funcao.UseVisualStyleBackColor = true;
            this.rbAgr_Funcao.Name = "rbAgr_Funcao";
            // 
            // gbSit
            // 
            this.gbSit.Controls.Add(this.rbSit_Ativos);
            this.gbSit.Controls.Add(this.rbSit_Todos);
            this.gbSit.Location = new System.Drawing.Point(342, 4);
            this.gbSit.Size = new System.Drawing.Size(200, 80);
            this.gbSit.TabIndex = 6;
            this.gbSit.TabStop = false;
            this.gbSit.Text = "Situação:";
            this.gbSit.Name = "gbSit";
            // 
            // rbSit_Ativos
            // 
            this.rbSit_Ativos.AutoSize = true;
            this.rbSit_Ativos.Location = new System.Drawing.Point(10, 22);
            this.rbSit_Ativos.Size = new System.Drawing.Size(170, 20);
            this.rbSit_Ativos.TabIndex = 7;
            this.rbSit_Ativos.Text = "Apenas ativos";
            this.rbSit_Ativos.UseVisualStyleBackColor = true;
            this.rbSit_Ativos.Name = "rbSit_Ativos";
            // 
            // rbSit_Todos
            // 
            this.rbSit_Todos.AutoSize = true;
            this.rbSit_Todos.Location = new System.Drawing.Point(10, 48);
            this.rbSit_Todos.Size = new System.Drawing.Size(170, 20);
            this.rbSit_Todos.TabIndex = 8;
            this.rbSit_Todos.Text = "Todos não demitidos";
            this.rbSit_Todos.UseVisualStyleBackColor = true;
            this.rbSit_Todos.Name = "rbSit_Todos";
            // 
            // btnFiltro
            // 
            this.btnFiltro.Location = new System.Drawing.Point(552, 10);
            this.btnFiltro.Size = new System.Drawing.Size(100, 25);
            this.btnFiltro.TabIndex = 9;
            this.btnFiltro.Text = "&Filtro...";
            this.btnFiltro.UseVisualStyleBackColor = true;
            this.btnFiltro.Click += new System.EventHandler(this.btnFiltro_Click);
            this.btnFiltro.Name = "btnFiltro";
            // 
            // lblFiltro
            // 
            this.lblFiltro.AutoSize = true;
            this.lblFiltro.Location = new System.Drawing.Point(552, 44);
            this.lblFiltro.Size = new System.Drawing.Size(80, 16);
            this.lblFiltro.TabIndex = 10;
            this.lblFiltro.Text = "Sem filtro";
            this.lblFiltro.Name = "lblFiltro";
            // 
            // listQtde
            // 
            this.listQtde.AllowUserToAddRows = false;
            this.listQtde.AllowUserToDeleteRows = false;
            this.listQtde.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listQtde.Location = new System.Drawing.Point(6, 92);
            this.listQtde.MultiSelect = false;
            this.listQtde.ReadOnly = true;
            this.listQtde.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listQtde.Size = new System.Drawing.Size(656, 300);
            this.listQtde.TabIndex = 11;
            this.listQtde.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listQtde.Name = "listQtde";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(8, 8);
            this.lblTotal.Size = new System.Drawing.Size(80, 16);
            this.lblTotal.TabIndex = 12;
            this.lblTotal.Name = "lblTotal";
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(362, 4);
            this.btnExcel.Size = new System.Drawing.Size(130, 25);
            this.btnExcel.TabIndex = 13;
            this.btnExcel.Text = "E&xportar Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            this.btnExcel.Name = "btnExcel";
            // 
            // frmConsQtdeFunc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(678, 446);
            this.Name = "frmConsQtdeFunc";
            this.Text = "Quantidade de servidores";
            ((System.ComponentModel.ISupportInitialize)(this.listQtde)).EndInit();
            this.gbSit.ResumeLayout(false);
            this.gbSit.PerformLayout();
            this.gbAgr.ResumeLayout(false);
            this.gbAgr.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbAgr;
        private System.Windows.Forms.RadioButton rbAgr_UO;
        private System.Windows.Forms.RadioButton rbAgr_Secao;
        private System.Windows.Forms.RadioButton rbAgr_Setor;
        private System.Windows.Forms.RadioButton rbAgr_Funcao;
        private System.Windows.Forms.GroupBox gbSit;
        private System.Windows.Forms.RadioButton rbSit_Ativos;
        private System.Windows.Forms.RadioButton rbSit_Todos;
        private System.Windows.Forms.Button btnFiltro;
        private System.Windows.Forms.Label lblFiltro;
        private System.Windows.Forms.DataGridView listQtde;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnExcel;
    }
}
