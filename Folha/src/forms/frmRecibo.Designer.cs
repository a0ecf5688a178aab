namespace Folha.forms
{
    partial class frmRecibo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtExerc;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblNumer;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodVincul;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtData;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtHist1;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtHist2;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCatSfp;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCbo;
        private System.Windows.Forms.Label label9;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodRecDirf;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicINSS;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicIPM;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicIRRF;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAplicISS;
        public System.Windows.Forms.TextBox edtDescVincul;
        public System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox edtValor;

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
            this.edtExerc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.lblNumer = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.edtCodVincul = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edtHist1 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtHist2 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtCatSfp = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtCbo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCodRecDirf = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxAplicINSS = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicIPM = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicIRRF = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAplicISS = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.edtDescVincul = new System.Windows.Forms.TextBox();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.edtValor = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(800, 372);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 336);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtDescVincul);
            this.panel1.Controls.Add(this.chBxAplicISS);
            this.panel1.Controls.Add(this.chBxAplicIRRF);
            this.panel1.Controls.Add(this.chBxAplicIPM);
            this.panel1.Controls.Add(this.chBxAplicINSS);
            this.panel1.Controls.Add(this.edtCodRecDirf);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtCbo);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtCatSfp);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtHist2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtHist1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtCodVincul);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblNumer);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtExerc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(794, 326);
            // 
            // label1
            // 
            this.label1.Text = "Exercício:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 0;
            // 
            // edtExerc
            // 
            this.edtExerc.Location = new System.Drawing.Point(180, 15);
            this.edtExerc.Name = "edtExerc";
            this.edtExerc.Size = new System.Drawing.Size(60, 23);
            this.edtExerc.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Text = "Número:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(440, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 2;
            // 
            // lblNumer
            // 
            this.lblNumer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNumer.Location = new System.Drawing.Point(565, 15);
            this.lblNumer.Name = "lblNumer";
            this.lblNumer.Size = new System.Drawing.Size(100, 22);
            this.lblNumer.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Text = "Matrícula:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(15, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(160, 20);
            this.label3.TabIndex = 4;
            // 
            // edtCodVincul
            // 
            this.edtCodVincul.Location = new System.Drawing.Point(180, 47);
            this.edtCodVincul.Name = "edtCodVincul";
            this.edtCodVincul.Size = new System.Drawing.Size(120, 23);
            this.edtCodVincul.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Data:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(15, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 6;
            // 
            // edtData
            // 
            this.edtData.Mask = "99/99/9999";
            this.edtData.RemMask = false;
            this.edtData.Location = new System.Drawing.Point(180, 79);
            this.edtData.Name = "edtData";
            this.edtData.Size = new System.Drawing.Size(100, 23);
            this.edtData.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Text = "Histórico:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(15, 113);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(160, 20);
            this.label5.TabIndex = 8;
            // 
            // edtHist1
            // 
            this.edtHist1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtHist1.Location = new System.Drawing.Point(180, 111);
            this.edtHist1.Name = "edtHist1";
            this.edtHist1.Size = new System.Drawing.Size(560, 23);
            this.edtHist1.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Text = "";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 10;
            // 
            // edtHist2
            // 
            this.edtHist2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtHist2.Location = new System.Drawing.Point(180, 143);
            this.edtHist2.Name = "edtHist2";
            this.edtHist2.Size = new System.Drawing.Size(560, 23);
            this.edtHist2.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Text = "Categoria SEFIP:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(15, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(160, 20);
            this.label7.TabIndex = 12;
            // 
            // edtCatSfp
            // 
            this.edtCatSfp.Location = new System.Drawing.Point(180, 175);
            this.edtCatSfp.Name = "edtCatSfp";
            this.edtCatSfp.Size = new System.Drawing.Size(40, 23);
            this.edtCatSfp.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Text = "CBO:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(440, 177);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 20);
            this.label8.TabIndex = 14;
            // 
            // edtCbo
            // 
            this.edtCbo.Location = new System.Drawing.Point(565, 175);
            this.edtCbo.Name = "edtCbo";
            this.edtCbo.Size = new System.Drawing.Size(80, 23);
            this.edtCbo.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Text = "Cód. receita DIRF:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(15, 209);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 20);
            this.label9.TabIndex = 16;
            // 
            // edtCodRecDirf
            // 
            this.edtCodRecDirf.Location = new System.Drawing.Point(180, 207);
            this.edtCodRecDirf.Name = "edtCodRecDirf";
            this.edtCodRecDirf.Size = new System.Drawing.Size(60, 23);
            this.edtCodRecDirf.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.Text = "Valor bruto:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(440, 209);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(120, 20);
            // 
            // edtValor
            // 
            this.edtValor.Location = new System.Drawing.Point(565, 207);
            this.edtValor.Name = "edtValor";
            this.edtValor.Size = new System.Drawing.Size(100, 23);
            this.edtValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chBxAplicINSS
            // 
            this.chBxAplicINSS.Text = "Reter INSS";
            this.chBxAplicINSS.UseVisualStyleBackColor = true;
            this.chBxAplicINSS.VlrChecked = "1";
            this.chBxAplicINSS.VlrUnChecked = "2";
            this.chBxAplicINSS.Location = new System.Drawing.Point(180, 239);
            this.chBxAplicINSS.Name = "chBxAplicINSS";
            this.chBxAplicINSS.Size = new System.Drawing.Size(120, 22);
            this.chBxAplicINSS.TabIndex = 18;
            // 
            // chBxAplicIPM
            // 
            this.chBxAplicIPM.Text = "Reter Prev. Municipal";
            this.chBxAplicIPM.UseVisualStyleBackColor = true;
            this.chBxAplicIPM.VlrChecked = "1";
            this.chBxAplicIPM.VlrUnChecked = "2";
            this.chBxAplicIPM.Location = new System.Drawing.Point(310, 239);
            this.chBxAplicIPM.Name = "chBxAplicIPM";
            this.chBxAplicIPM.Size = new System.Drawing.Size(180, 22);
            this.chBxAplicIPM.TabIndex = 19;
            // 
            // chBxAplicIRRF
            // 
            this.chBxAplicIRRF.Text = "Reter IRRF";
            this.chBxAplicIRRF.UseVisualStyleBackColor = true;
            this.chBxAplicIRRF.VlrChecked = "1";
            this.chBxAplicIRRF.VlrUnChecked = "2";
            this.chBxAplicIRRF.Location = new System.Drawing.Point(500, 239);
            this.chBxAplicIRRF.Name = "chBxAplicIRRF";
            this.chBxAplicIRRF.Size = new System.Drawing.Size(120, 22);
            this.chBxAplicIRRF.TabIndex = 20;
            // 
            // chBxAplicISS
            // 
            this.chBxAplicISS.Text = "Reter ISS";
            this.chBxAplicISS.UseVisualStyleBackColor = true;
            this.chBxAplicISS.VlrChecked = "1";
            this.chBxAplicISS.VlrUnChecked = "2";
            this.chBxAplicISS.Location = new System.Drawing.Point(630, 239);
            this.chBxAplicISS.Name = "chBxAplicISS";
            this.chBxAplicISS.Size = new System.Drawing.Size(120, 22);
            this.chBxAplicISS.TabIndex = 21;
            // 
            // edtDescVincul
            // 
            this.edtDescVincul.ReadOnly = true;
            this.edtDescVincul.TabStop = false;
            this.edtDescVincul.Location = new System.Drawing.Point(310, 79);
            this.edtDescVincul.Name = "edtDescVincul";
            this.edtDescVincul.Size = new System.Drawing.Size(420, 23);
            this.edtDescVincul.TabIndex = 22;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Text = "&Imprimir recibo";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Location = new System.Drawing.Point(15, 271);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(180, 28);
            this.btnImprimir.TabIndex = 23;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // frmRecibo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmRecibo";
            this.Text = "Recibos de Pagamento";
            this.Shown += new System.EventHandler(this.frmRecibo_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
