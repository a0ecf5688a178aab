namespace Folha.forms
{
    partial class frmUnidGestor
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
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCnpj;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipoUG;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtOrgaoTCM;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatGestor;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtLimContr;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtChavInsti;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnChavInsti;
        public System.Windows.Forms.TextBox edtDescChavInsti;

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
            this.edtCnpj = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtTipoUG = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtOrgaoTCM = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtMatGestor = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtLimContr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtChavInsti = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnChavInsti = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescChavInsti = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(600, 336);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 300);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtDescChavInsti);
            this.panel1.Controls.Add(this.btnChavInsti);
            this.panel1.Controls.Add(this.edtChavInsti);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtLimContr);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtMatGestor);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtOrgaoTCM);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtTipoUG);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtCnpj);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(594, 290);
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
            this.edtDescricao.Size = new System.Drawing.Size(340, 23);
            this.edtDescricao.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "CNPJ:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtCnpj
            // 
            this.edtCnpj.Location = new System.Drawing.Point(180, 79);
            this.edtCnpj.Name = "edtCnpj";
            this.edtCnpj.Size = new System.Drawing.Size(140, 23);
            this.edtCnpj.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Tipo da UG:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(15, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 6;
            // 
            // edtTipoUG
            // 
            this.edtTipoUG.Location = new System.Drawing.Point(180, 111);
            this.edtTipoUG.Name = "edtTipoUG";
            this.edtTipoUG.Size = new System.Drawing.Size(40, 23);
            this.edtTipoUG.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Text = "Órgão no TCM:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(15, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 8;
            // 
            // edtOrgaoTCM
            // 
            this.edtOrgaoTCM.Location = new System.Drawing.Point(180, 143);
            this.edtOrgaoTCM.Name = "edtOrgaoTCM";
            this.edtOrgaoTCM.Size = new System.Drawing.Size(80, 23);
            this.edtOrgaoTCM.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Text = "Matrícula do gestor:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 177);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 10;
            // 
            // edtMatGestor
            // 
            this.edtMatGestor.Location = new System.Drawing.Point(180, 175);
            this.edtMatGestor.Name = "edtMatGestor";
            this.edtMatGestor.Size = new System.Drawing.Size(120, 23);
            this.edtMatGestor.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Text = "Limite de contratos:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(15, 209);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 20);
            this.label7.TabIndex = 12;
            // 
            // edtLimContr
            // 
            this.edtLimContr.Location = new System.Drawing.Point(180, 207);
            this.edtLimContr.Name = "edtLimContr";
            this.edtLimContr.Size = new System.Drawing.Size(80, 23);
            this.edtLimContr.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Text = "Instituição:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(15, 241);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 20);
            this.label8.TabIndex = 14;
            // 
            // edtChavInsti
            // 
            this.edtChavInsti.Location = new System.Drawing.Point(180, 239);
            this.edtChavInsti.Name = "edtChavInsti";
            this.edtChavInsti.Size = new System.Drawing.Size(70, 23);
            this.edtChavInsti.TabIndex = 15;
            // 
            // btnChavInsti
            // 
            this.btnChavInsti.Text = "...";
            this.btnChavInsti.TabStop = false;
            this.btnChavInsti.UseVisualStyleBackColor = true;
            this.btnChavInsti.Location = new System.Drawing.Point(252, 238);
            this.btnChavInsti.Name = "btnChavInsti";
            this.btnChavInsti.Size = new System.Drawing.Size(28, 25);
            this.btnChavInsti.TabIndex = 16;
            // 
            // edtDescChavInsti
            // 
            this.edtDescChavInsti.ReadOnly = true;
            this.edtDescChavInsti.TabStop = false;
            this.edtDescChavInsti.Location = new System.Drawing.Point(282, 239);
            this.edtDescChavInsti.Name = "edtDescChavInsti";
            this.edtDescChavInsti.Size = new System.Drawing.Size(240, 23);
            this.edtDescChavInsti.TabIndex = 17;
            // 
            // frmUnidGestor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmUnidGestor";
            this.Text = "Cadastro de Unidades Gestoras";
            this.Shown += new System.EventHandler(this.frmUnidGestor_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
