namespace Folha.forms
{
    partial class frmProgressao
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSigla;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSigla2;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtNome;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxComposta;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.DataGridView listItens;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox edtAnos;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox edtPercent;
        public System.Windows.Forms.Button btnAddItem;
        public System.Windows.Forms.Button btnExcItem;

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
            this.edtSigla = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtSigla2 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxComposta = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.listItens = new System.Windows.Forms.DataGridView();
            this.label11 = new System.Windows.Forms.Label();
            this.edtAnos = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.edtPercent = new System.Windows.Forms.TextBox();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnExcItem = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.listItens)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(560, 425);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 389);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnExcItem);
            this.panel1.Controls.Add(this.btnAddItem);
            this.panel1.Controls.Add(this.edtPercent);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.edtAnos);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.listItens);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.chBxComposta);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtSigla2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtSigla);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(554, 379);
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
            this.label2.Text = "Sigla:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(15, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 20);
            this.label2.TabIndex = 2;
            // 
            // edtSigla
            // 
            this.edtSigla.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtSigla.Location = new System.Drawing.Point(180, 47);
            this.edtSigla.Name = "edtSigla";
            this.edtSigla.Size = new System.Drawing.Size(120, 23);
            this.edtSigla.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Complemento da sigla:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtSigla2
            // 
            this.edtSigla2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtSigla2.Location = new System.Drawing.Point(180, 79);
            this.edtSigla2.Name = "edtSigla2";
            this.edtSigla2.Size = new System.Drawing.Size(120, 23);
            this.edtSigla2.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Descrição:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(15, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 6;
            // 
            // edtNome
            // 
            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.Location = new System.Drawing.Point(180, 111);
            this.edtNome.Name = "edtNome";
            this.edtNome.Size = new System.Drawing.Size(300, 23);
            this.edtNome.TabIndex = 7;
            // 
            // chBxComposta
            // 
            this.chBxComposta.Text = "Percentuais compostos (sobre o valor já progredido)";
            this.chBxComposta.UseVisualStyleBackColor = true;
            this.chBxComposta.VlrChecked = "1";
            this.chBxComposta.VlrUnChecked = "2";
            this.chBxComposta.Location = new System.Drawing.Point(180, 143);
            this.chBxComposta.Name = "chBxComposta";
            this.chBxComposta.Size = new System.Drawing.Size(360, 22);
            this.chBxComposta.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.Text = "Progressões (anos de serviço e percentual):";
            this.label10.Location = new System.Drawing.Point(15, 175);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(400, 20);
            this.label10.TabIndex = 9;
            // 
            // listItens
            // 
            this.listItens.AllowUserToAddRows = false;
            this.listItens.AllowUserToDeleteRows = false;
            this.listItens.ReadOnly = true;
            this.listItens.RowHeadersWidth = 25;
            this.listItens.MultiSelect = false;
            this.listItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listItens.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listItens.Location = new System.Drawing.Point(15, 197);
            this.listItens.Name = "listItens";
            this.listItens.Size = new System.Drawing.Size(300, 150);
            this.listItens.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.Text = "Anos:";
            this.label11.Location = new System.Drawing.Point(330, 199);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 20);
            this.label11.TabIndex = 11;
            // 
            // edtAnos
            // 
            this.edtAnos.Location = new System.Drawing.Point(330, 219);
            this.edtAnos.Name = "edtAnos";
            this.edtAnos.Size = new System.Drawing.Size(80, 23);
            this.edtAnos.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.Text = "Percentual:";
            this.label12.Location = new System.Drawing.Point(330, 247);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(120, 20);
            this.label12.TabIndex = 13;
            // 
            // edtPercent
            // 
            this.edtPercent.Location = new System.Drawing.Point(330, 267);
            this.edtPercent.Name = "edtPercent";
            this.edtPercent.Size = new System.Drawing.Size(80, 23);
            this.edtPercent.TabIndex = 14;
            // 
            // btnAddItem
            // 
            this.btnAddItem.Text = "Incluir";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Location = new System.Drawing.Point(440, 217);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(100, 28);
            this.btnAddItem.TabIndex = 15;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnExcItem
            // 
            this.btnExcItem.Text = "Excluir";
            this.btnExcItem.UseVisualStyleBackColor = true;
            this.btnExcItem.Location = new System.Drawing.Point(440, 265);
            this.btnExcItem.Name = "btnExcItem";
            this.btnExcItem.Size = new System.Drawing.Size(100, 28);
            this.btnExcItem.TabIndex = 16;
            this.btnExcItem.Click += new System.EventHandler(this.btnExcItem_Click);
            // 
            // frmProgressao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmProgressao";
            this.Text = "Cadastro de Tabelas de Progressão";
            this.Shown += new System.EventHandler(this.frmProgressao_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listItens)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
