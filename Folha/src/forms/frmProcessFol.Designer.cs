namespace Folha.forms {
    partial class frmProcessFol {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbProcSecret = new System.Windows.Forms.RadioButton();
            this.rbProcVinculo = new System.Windows.Forms.RadioButton();
            this.rbProcSecao = new System.Windows.Forms.RadioButton();
            this.rbProcTodos = new System.Windows.Forms.RadioButton();
            this.rbProcUC = new System.Windows.Forms.RadioButton();
            this.lista = new System.Windows.Forms.ListView();
            this.colMatricula = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colNome = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.rbProcIndiv = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(334, 4);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(412, 4);
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.Location = new System.Drawing.Point(4, 295);
            this.panel2.Size = new System.Drawing.Size(495, 33);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Size = new System.Drawing.Size(495, 286);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbProcIndiv);
            this.groupBox1.Controls.Add(this.rbProcSecret);
            this.groupBox1.Controls.Add(this.rbProcVinculo);
            this.groupBox1.Controls.Add(this.rbProcSecao);
            this.groupBox1.Controls.Add(this.rbProcTodos);
            this.groupBox1.Controls.Add(this.rbProcUC);
            this.groupBox1.Location = new System.Drawing.Point(7, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(479, 84);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Selecione a Forma de Processamento da Folha:";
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
            // 
            // rbProcTodos
            // 
            this.rbProcTodos.AutoSize = true;
            this.rbProcTodos.Checked = true;
            this.rbProcTodos.Location = new System.Drawing.Point(10, 18);
            this.rbProcTodos.Name = "rbProcTodos";
            this.rbProcTodos.Size = new System.Drawing.Size(189, 20);
            this.rbProcTodos.TabIndex = 5;
            this.rbProcTodos.TabStop = true;
            this.rbProcTodos.Text = "Processar Todos os Vínculos";
            this.rbProcTodos.UseVisualStyleBackColor = true;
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
            // 
            // lista
            // 
            this.lista.CheckBoxes = true;
            this.lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMatricula,
            this.colNome});
            this.lista.FullRowSelect = true;
            this.lista.Location = new System.Drawing.Point(7, 95);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(479, 181);
            this.lista.TabIndex = 1;
            this.lista.UseCompatibleStateImageBehavior = false;
            this.lista.View = System.Windows.Forms.View.Details;
            // 
            // colMatricula
            // 
            this.colMatricula.Text = "Matrícula";
            this.colMatricula.Width = 95;
            // 
            // colNome
            // 
            this.colNome.Text = "Nome do Funcionário";
            this.colNome.Width = 320;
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
            // 
            // frmProcessFol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 332);
            this.Name = "frmProcessFol";
            this.Text = "Processamento da Folha de Pagamento";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton rbProcIndiv;
        private System.Windows.Forms.RadioButton rbProcVinculo;
        private System.Windows.Forms.RadioButton rbProcSecao;
        private System.Windows.Forms.RadioButton rbProcTodos;
        private System.Windows.Forms.RadioButton rbProcUC;
        private System.Windows.Forms.RadioButton rbProcSecret;
        private System.Windows.Forms.ColumnHeader colNome;
        private System.Windows.Forms.ColumnHeader colMatricula;
        private System.Windows.Forms.ListView lista;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
