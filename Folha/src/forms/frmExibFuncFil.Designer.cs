namespace Folha.forms
{
    partial class frmExibFuncFil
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
            this.lista = new System.Windows.Forms.ListView();
            this.colMatricula = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colNome = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colUnidade = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chBxTodos = new System.Windows.Forms.CheckBox();
            this.chBxSalvar = new System.Windows.Forms.CheckBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(370, 4);
            this.btnOk.Size = new System.Drawing.Size(100, 23);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(473, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTotal);
            this.panel2.Controls.Add(this.chBxSalvar);
            this.panel2.Location = new System.Drawing.Point(4, 384);
            this.panel2.Size = new System.Drawing.Size(554, 32);
            this.panel2.Controls.SetChildIndex(this.chBxSalvar, 0);
            this.panel2.Controls.SetChildIndex(this.lblTotal, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chBxTodos);
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new System.Drawing.Size(554, 374);
            // 
            // lista
            // 
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.CheckBoxes = true;
            this.lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMatricula,
            this.colNome,
            this.colUnidade});
            this.lista.FullRowSelect = true;
            this.lista.GridLines = true;
            this.lista.HideSelection = false;
            this.lista.Location = new System.Drawing.Point(6, 28);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(540, 338);
            this.lista.TabIndex = 1;
            this.lista.UseCompatibleStateImageBehavior = false;
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lista_ItemChecked);
            // 
            // colMatricula
            // 
            this.colMatricula.Text = "Matrícula";
            this.colMatricula.Width = 90;
            // 
            // colNome
            // 
            this.colNome.Text = "Nome do Servidor";
            this.colNome.Width = 260;
            // 
            // colUnidade
            // 
            this.colUnidade.Text = "Unidade Orçamentária";
            this.colUnidade.Width = 170;
            // 
            // chBxTodos
            // 
            this.chBxTodos.AutoSize = true;
            this.chBxTodos.Location = new System.Drawing.Point(8, 5);
            this.chBxTodos.Name = "chBxTodos";
            this.chBxTodos.Size = new System.Drawing.Size(151, 20);
            this.chBxTodos.TabIndex = 0;
            this.chBxTodos.Text = "Marcar/desmarcar todos";
            this.chBxTodos.UseVisualStyleBackColor = true;
            this.chBxTodos.Click += new System.EventHandler(this.chBxTodos_Click);
            // 
            // chBxSalvar
            // 
            this.chBxSalvar.AutoSize = true;
            this.chBxSalvar.Location = new System.Drawing.Point(6, 6);
            this.chBxSalvar.Name = "chBxSalvar";
            this.chBxSalvar.Size = new System.Drawing.Size(180, 20);
            this.chBxSalvar.TabIndex = 2;
            this.chBxSalvar.Text = "Salvar seleção na memória";
            this.chBxSalvar.UseVisualStyleBackColor = true;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(200, 7);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(40, 16);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total:";
            // 
            // frmExibFuncFil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 420);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmExibFuncFil";
            this.Text = "Servidores filtrados";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListView lista;
        private System.Windows.Forms.ColumnHeader colMatricula;
        private System.Windows.Forms.ColumnHeader colNome;
        private System.Windows.Forms.ColumnHeader colUnidade;
        private System.Windows.Forms.CheckBox chBxTodos;
        public System.Windows.Forms.CheckBox chBxSalvar;
        private System.Windows.Forms.Label lblTotal;
    }
}
