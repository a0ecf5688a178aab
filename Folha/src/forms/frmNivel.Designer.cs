namespace Folha.forms
{
    partial class frmNivel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtTabProgr;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtValorNivel;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.DataGridView listSalar;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.MaskedTextBox edtInicio;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox edtValor;
        public System.Windows.Forms.Button btnAddValor;
        public System.Windows.Forms.Button btnExcValor;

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
            this.label1 = new System.Windows.Forms.Label();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtTabProgr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtValorNivel = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.listSalar = new System.Windows.Forms.DataGridView();
            this.label11 = new System.Windows.Forms.Label();
            this.edtInicio = new System.Windows.Forms.MaskedTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.edtValor = new System.Windows.Forms.TextBox();
            this.btnAddValor = new System.Windows.Forms.Button();
            this.btnExcValor = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.listSalar)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(560, 361);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 325);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtValorNivel);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.btnExcValor);
            this.panel1.Controls.Add(this.btnAddValor);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.edtInicio);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.listSalar);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtTabProgr);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(554, 315);
            // 
            // label1
            // 
            this.label1.Text = "Código:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 0;
            // 
            // lblCodigo
            // 
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCodigo.Location = new System.Drawing.Point(180, 15);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(100, 22);
            this.lblCodigo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Text = "Descrição:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(15, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 20);
            this.label2.TabIndex = 2;
            // 
            // edtDescricao
            // 
            this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDescricao.Location = new System.Drawing.Point(180, 47);
            this.edtDescricao.Name = "edtDescricao";
            this.edtDescricao.Size = new System.Drawing.Size(200, 23);
            this.edtDescricao.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Tabela de progressão:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtTabProgr
            // 
            this.edtTabProgr.Location = new System.Drawing.Point(180, 79);
            this.edtTabProgr.Name = "edtTabProgr";
            this.edtTabProgr.Size = new System.Drawing.Size(80, 23);
            this.edtTabProgr.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.Text = "Valores do nível (vigência a partir de):";
            this.label10.Location = new System.Drawing.Point(15, 111);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(400, 20);
            this.label10.TabIndex = 6;
            // 
            // listSalar
            // 
            this.listSalar.AllowUserToAddRows = false;
            this.listSalar.AllowUserToDeleteRows = false;
            this.listSalar.ReadOnly = true;
            this.listSalar.RowHeadersWidth = 25;
            this.listSalar.MultiSelect = false;
            this.listSalar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listSalar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listSalar.Location = new System.Drawing.Point(15, 133);
            this.listSalar.Name = "listSalar";
            this.listSalar.Size = new System.Drawing.Size(300, 150);
            this.listSalar.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.Text = "Vigência:";
            this.label11.Location = new System.Drawing.Point(330, 135);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 20);
            this.label11.TabIndex = 8;
            // 
            // edtInicio
            // 
            this.edtInicio.Mask = "99/99/9999";
            this.edtInicio.Location = new System.Drawing.Point(330, 155);
            this.edtInicio.Name = "edtInicio";
            this.edtInicio.Size = new System.Drawing.Size(100, 23);
            this.edtInicio.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.Text = "Valor:";
            this.label12.Location = new System.Drawing.Point(330, 183);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(120, 20);
            this.label12.TabIndex = 10;
            // 
            // edtValor
            // 
            this.edtValor.Location = new System.Drawing.Point(330, 203);
            this.edtValor.Name = "edtValor";
            this.edtValor.Size = new System.Drawing.Size(100, 23);
            this.edtValor.TabIndex = 11;
            // 
            // btnAddValor
            // 
            this.btnAddValor.Text = "Incluir valor";
            this.btnAddValor.UseVisualStyleBackColor = true;
            this.btnAddValor.Location = new System.Drawing.Point(440, 153);
            this.btnAddValor.Name = "btnAddValor";
            this.btnAddValor.Size = new System.Drawing.Size(100, 28);
            this.btnAddValor.TabIndex = 12;
            this.btnAddValor.Click += new System.EventHandler(this.btnAddValor_Click);
            // 
            // btnExcValor
            // 
            this.btnExcValor.Text = "Excluir valor";
            this.btnExcValor.UseVisualStyleBackColor = true;
            this.btnExcValor.Location = new System.Drawing.Point(440, 201);
            this.btnExcValor.Name = "btnExcValor";
            this.btnExcValor.Size = new System.Drawing.Size(100, 28);
            this.btnExcValor.TabIndex = 13;
            this.btnExcValor.Click += new System.EventHandler(this.btnExcValor_Click);
            // 
            // label4
            // 
            this.label4.Text = "Valor:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(270, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 20);
            this.label4.TabIndex = 20;
            // 
            // edtValorNivel
            // 
            this.edtValorNivel.Location = new System.Drawing.Point(330, 79);
            this.edtValorNivel.Name = "edtValorNivel";
            this.edtValorNivel.Size = new System.Drawing.Size(100, 23);
            this.edtValorNivel.TabIndex = 21;
            // 
            // frmNivel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmNivel";
            this.Text = "Cadastro de Níveis/Faixas Salariais";
            this.Shown += new System.EventHandler(this.frmNivel_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listSalar)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
