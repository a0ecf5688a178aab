namespace Folha.forms
{
    partial class frmRescisao
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblVincul;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtData;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDataPgt;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtDeslig;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnDeslig;
        public System.Windows.Forms.TextBox edtDescDeslig;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtUltRemun;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtSalBase;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtMesAverb;
        private System.Windows.Forms.Label label9;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCompContab;
        private System.Windows.Forms.Label label10;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtObservacao;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxCompl;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxBloqResc;
        public System.Windows.Forms.TextBox edtDescVincul;
        public System.Windows.Forms.Button btnImprimir;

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
            this.lblVincul = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.edtData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.edtDataPgt = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edtDeslig = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnDeslig = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescDeslig = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtUltRemun = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtSalBase = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtMesAverb = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCompContab = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.edtObservacao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxCompl = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxBloqResc = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.edtDescVincul = new System.Windows.Forms.TextBox();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(800, 412);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 376);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Controls.Add(this.edtDescVincul);
            this.panel1.Controls.Add(this.chBxBloqResc);
            this.panel1.Controls.Add(this.chBxCompl);
            this.panel1.Controls.Add(this.edtObservacao);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtCompContab);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtMesAverb);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtSalBase);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtUltRemun);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtDescDeslig);
            this.panel1.Controls.Add(this.btnDeslig);
            this.panel1.Controls.Add(this.edtDeslig);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtDataPgt);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblVincul);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(794, 366);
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
            this.label2.Text = "Matrícula:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(15, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 20);
            this.label2.TabIndex = 2;
            // 
            // lblVincul
            // 
            this.lblVincul.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVincul.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVincul.Location = new System.Drawing.Point(180, 47);
            this.lblVincul.Name = "lblVincul";
            this.lblVincul.Size = new System.Drawing.Size(120, 22);
            this.lblVincul.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Data da rescisão:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtData
            // 
            this.edtData.Mask = "99/99/9999";
            this.edtData.RemMask = false;
            this.edtData.Location = new System.Drawing.Point(180, 79);
            this.edtData.Name = "edtData";
            this.edtData.Size = new System.Drawing.Size(100, 23);
            this.edtData.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Data do pagamento:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(440, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 20);
            this.label4.TabIndex = 6;
            // 
            // edtDataPgt
            // 
            this.edtDataPgt.Mask = "99/99/9999";
            this.edtDataPgt.RemMask = false;
            this.edtDataPgt.Location = new System.Drawing.Point(565, 79);
            this.edtDataPgt.Name = "edtDataPgt";
            this.edtDataPgt.Size = new System.Drawing.Size(100, 23);
            this.edtDataPgt.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Text = "Motivo do desligamento:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(15, 113);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 8;
            // 
            // edtDeslig
            // 
            this.edtDeslig.Location = new System.Drawing.Point(180, 111);
            this.edtDeslig.Name = "edtDeslig";
            this.edtDeslig.Size = new System.Drawing.Size(70, 23);
            this.edtDeslig.TabIndex = 9;
            // 
            // btnDeslig
            // 
            this.btnDeslig.Text = "...";
            this.btnDeslig.TabStop = false;
            this.btnDeslig.UseVisualStyleBackColor = true;
            this.btnDeslig.Location = new System.Drawing.Point(252, 110);
            this.btnDeslig.Name = "btnDeslig";
            this.btnDeslig.Size = new System.Drawing.Size(28, 25);
            this.btnDeslig.TabIndex = 10;
            // 
            // edtDescDeslig
            // 
            this.edtDescDeslig.ReadOnly = true;
            this.edtDescDeslig.TabStop = false;
            this.edtDescDeslig.Location = new System.Drawing.Point(282, 111);
            this.edtDescDeslig.Name = "edtDescDeslig";
            this.edtDescDeslig.Size = new System.Drawing.Size(300, 23);
            this.edtDescDeslig.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Text = "Última remuneração:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 12;
            // 
            // edtUltRemun
            // 
            this.edtUltRemun.Location = new System.Drawing.Point(180, 143);
            this.edtUltRemun.Name = "edtUltRemun";
            this.edtUltRemun.Size = new System.Drawing.Size(100, 23);
            this.edtUltRemun.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Text = "Salário base:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(440, 145);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 20);
            this.label7.TabIndex = 14;
            // 
            // edtSalBase
            // 
            this.edtSalBase.Location = new System.Drawing.Point(565, 143);
            this.edtSalBase.Name = "edtSalBase";
            this.edtSalBase.Size = new System.Drawing.Size(100, 23);
            this.edtSalBase.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.Text = "Mês da averbação:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(15, 177);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 20);
            this.label8.TabIndex = 16;
            // 
            // edtMesAverb
            // 
            this.edtMesAverb.Location = new System.Drawing.Point(180, 175);
            this.edtMesAverb.Name = "edtMesAverb";
            this.edtMesAverb.Size = new System.Drawing.Size(80, 23);
            this.edtMesAverb.TabIndex = 17;
            // 
            // label9
            // 
            this.label9.Text = "Compet. contábil:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(440, 177);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 20);
            this.label9.TabIndex = 18;
            // 
            // edtCompContab
            // 
            this.edtCompContab.Location = new System.Drawing.Point(565, 175);
            this.edtCompContab.Name = "edtCompContab";
            this.edtCompContab.Size = new System.Drawing.Size(80, 23);
            this.edtCompContab.TabIndex = 19;
            // 
            // label10
            // 
            this.label10.Text = "Observação:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(15, 209);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 20);
            this.label10.TabIndex = 20;
            // 
            // edtObservacao
            // 
            this.edtObservacao.Multiline = true;
            this.edtObservacao.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtObservacao.Location = new System.Drawing.Point(180, 207);
            this.edtObservacao.Name = "edtObservacao";
            this.edtObservacao.Size = new System.Drawing.Size(560, 60);
            this.edtObservacao.TabIndex = 21;
            // 
            // chBxCompl
            // 
            this.chBxCompl.Text = "Rescisão complementar";
            this.chBxCompl.UseVisualStyleBackColor = true;
            this.chBxCompl.VlrChecked = "1";
            this.chBxCompl.VlrUnChecked = "2";
            this.chBxCompl.Location = new System.Drawing.Point(180, 279);
            this.chBxCompl.Name = "chBxCompl";
            this.chBxCompl.Size = new System.Drawing.Size(220, 22);
            this.chBxCompl.TabIndex = 22;
            // 
            // chBxBloqResc
            // 
            this.chBxBloqResc.Text = "Bloqueada para alteração";
            this.chBxBloqResc.UseVisualStyleBackColor = true;
            this.chBxBloqResc.VlrChecked = "1";
            this.chBxBloqResc.VlrUnChecked = "2";
            this.chBxBloqResc.Location = new System.Drawing.Point(440, 279);
            this.chBxBloqResc.Name = "chBxBloqResc";
            this.chBxBloqResc.Size = new System.Drawing.Size(220, 22);
            this.chBxBloqResc.TabIndex = 23;
            // 
            // edtDescVincul
            // 
            this.edtDescVincul.ReadOnly = true;
            this.edtDescVincul.TabStop = false;
            this.edtDescVincul.Location = new System.Drawing.Point(310, 47);
            this.edtDescVincul.Name = "edtDescVincul";
            this.edtDescVincul.Size = new System.Drawing.Size(420, 23);
            this.edtDescVincul.TabIndex = 24;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Text = "&Imprimir rescisão";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Location = new System.Drawing.Point(15, 311);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(180, 28);
            this.btnImprimir.TabIndex = 25;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // frmRescisao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmRescisao";
            this.Text = "Rescisão";
            this.Shown += new System.EventHandler(this.frmRescisao_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
