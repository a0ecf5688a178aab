namespace Folha.forms
{
    partial class frmPortaria
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        public Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label2;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtExercicio;
        private System.Windows.Forms.Label label3;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtVincul;
        private System.Windows.Forms.Label label4;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtData;
        private System.Windows.Forms.Label label5;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtNrEmpenho;
        private System.Windows.Forms.Label label6;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtInicio;
        private System.Windows.Forms.Label label7;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtFinal;
        private System.Windows.Forms.Label label8;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtValor;
        private System.Windows.Forms.Label label9;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtQuant;
        private System.Windows.Forms.Label label10;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtDestino;
        private System.Windows.Forms.Label label11;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtHist1;
        private System.Windows.Forms.Label label12;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtHist2;
        private System.Windows.Forms.Label label13;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtUnidGest;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnUnidGest;
        public System.Windows.Forms.TextBox edtDescUnidGest;
        private System.Windows.Forms.Label label14;
        public Componentes.SYRELIN.Bases.Controle.JalvoTix edtUnidOrcam;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnUnidOrcam;
        public System.Windows.Forms.TextBox edtDescUnidOrcam;
        private System.Windows.Forms.Label label15;
        public Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDataPgto;
        public Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxSituac;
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
            this.edtExercicio = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtVincul = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edtNrEmpenho = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtInicio = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.edtFinal = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.edtValor = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtQuant = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.edtDestino = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label11 = new System.Windows.Forms.Label();
            this.edtHist1 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label12 = new System.Windows.Forms.Label();
            this.edtHist2 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label13 = new System.Windows.Forms.Label();
            this.edtUnidGest = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnUnidGest = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescUnidGest = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.edtUnidOrcam = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnUnidOrcam = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescUnidOrcam = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.edtDataPgto = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.chBxSituac = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.edtDescVincul = new System.Windows.Forms.TextBox();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(800, 468);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 432);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Controls.Add(this.edtDescVincul);
            this.panel1.Controls.Add(this.chBxSituac);
            this.panel1.Controls.Add(this.edtDataPgto);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.edtDescUnidOrcam);
            this.panel1.Controls.Add(this.btnUnidOrcam);
            this.panel1.Controls.Add(this.edtUnidOrcam);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.edtDescUnidGest);
            this.panel1.Controls.Add(this.btnUnidGest);
            this.panel1.Controls.Add(this.edtUnidGest);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.edtHist2);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.edtHist1);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.edtDestino);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtQuant);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtFinal);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtInicio);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtNrEmpenho);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtVincul);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtExercicio);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(794, 422);
            // 
            // label1
            // 
            this.label1.Text = "Número:";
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
            this.label2.Text = "Exercício:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(440, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 2;
            // 
            // edtExercicio
            // 
            this.edtExercicio.Location = new System.Drawing.Point(565, 15);
            this.edtExercicio.Name = "edtExercicio";
            this.edtExercicio.Size = new System.Drawing.Size(60, 23);
            this.edtExercicio.TabIndex = 3;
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
            // edtVincul
            // 
            this.edtVincul.Location = new System.Drawing.Point(180, 47);
            this.edtVincul.Name = "edtVincul";
            this.edtVincul.Size = new System.Drawing.Size(120, 23);
            this.edtVincul.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Text = "Emissão:";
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
            this.label5.Text = "Empenho:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(440, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 20);
            this.label5.TabIndex = 8;
            // 
            // edtNrEmpenho
            // 
            this.edtNrEmpenho.Location = new System.Drawing.Point(565, 79);
            this.edtNrEmpenho.Name = "edtNrEmpenho";
            this.edtNrEmpenho.Size = new System.Drawing.Size(140, 23);
            this.edtNrEmpenho.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.Text = "Data inicial:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label6.Location = new System.Drawing.Point(15, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(160, 20);
            this.label6.TabIndex = 10;
            // 
            // edtInicio
            // 
            this.edtInicio.Mask = "99/99/9999";
            this.edtInicio.RemMask = false;
            this.edtInicio.Location = new System.Drawing.Point(180, 111);
            this.edtInicio.Name = "edtInicio";
            this.edtInicio.Size = new System.Drawing.Size(100, 23);
            this.edtInicio.TabIndex = 11;
            // 
            // label7
            // 
            this.label7.Text = "Data final:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Location = new System.Drawing.Point(440, 113);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 20);
            this.label7.TabIndex = 12;
            // 
            // edtFinal
            // 
            this.edtFinal.Mask = "99/99/9999";
            this.edtFinal.RemMask = false;
            this.edtFinal.Location = new System.Drawing.Point(565, 111);
            this.edtFinal.Name = "edtFinal";
            this.edtFinal.Size = new System.Drawing.Size(100, 23);
            this.edtFinal.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Text = "Valor unitário:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Location = new System.Drawing.Point(15, 145);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(160, 20);
            this.label8.TabIndex = 14;
            // 
            // edtValor
            // 
            this.edtValor.Location = new System.Drawing.Point(180, 143);
            this.edtValor.Name = "edtValor";
            this.edtValor.Size = new System.Drawing.Size(100, 23);
            this.edtValor.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Text = "Quantidade:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Location = new System.Drawing.Point(440, 145);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 20);
            this.label9.TabIndex = 16;
            // 
            // edtQuant
            // 
            this.edtQuant.Location = new System.Drawing.Point(565, 143);
            this.edtQuant.Name = "edtQuant";
            this.edtQuant.Size = new System.Drawing.Size(80, 23);
            this.edtQuant.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.Text = "Destino:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label10.Location = new System.Drawing.Point(15, 177);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(160, 20);
            this.label10.TabIndex = 18;
            // 
            // edtDestino
            // 
            this.edtDestino.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDestino.Location = new System.Drawing.Point(180, 175);
            this.edtDestino.Name = "edtDestino";
            this.edtDestino.Size = new System.Drawing.Size(260, 23);
            this.edtDestino.TabIndex = 19;
            // 
            // label11
            // 
            this.label11.Text = "Histórico 1:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label11.Location = new System.Drawing.Point(15, 209);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(160, 20);
            this.label11.TabIndex = 20;
            // 
            // edtHist1
            // 
            this.edtHist1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtHist1.Location = new System.Drawing.Point(180, 207);
            this.edtHist1.Name = "edtHist1";
            this.edtHist1.Size = new System.Drawing.Size(560, 23);
            this.edtHist1.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.Text = "Histórico 2:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label12.Location = new System.Drawing.Point(15, 241);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 20);
            this.label12.TabIndex = 22;
            // 
            // edtHist2
            // 
            this.edtHist2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtHist2.Location = new System.Drawing.Point(180, 239);
            this.edtHist2.Name = "edtHist2";
            this.edtHist2.Size = new System.Drawing.Size(560, 23);
            this.edtHist2.TabIndex = 23;
            // 
            // label13
            // 
            this.label13.Text = "Unid. Gestora:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Location = new System.Drawing.Point(15, 273);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 20);
            this.label13.TabIndex = 24;
            // 
            // edtUnidGest
            // 
            this.edtUnidGest.Location = new System.Drawing.Point(180, 271);
            this.edtUnidGest.Name = "edtUnidGest";
            this.edtUnidGest.Size = new System.Drawing.Size(70, 23);
            this.edtUnidGest.TabIndex = 25;
            // 
            // btnUnidGest
            // 
            this.btnUnidGest.Text = "...";
            this.btnUnidGest.TabStop = false;
            this.btnUnidGest.UseVisualStyleBackColor = true;
            this.btnUnidGest.Location = new System.Drawing.Point(252, 270);
            this.btnUnidGest.Name = "btnUnidGest";
            this.btnUnidGest.Size = new System.Drawing.Size(28, 25);
            this.btnUnidGest.TabIndex = 26;
            // 
            // edtDescUnidGest
            // 
            this.edtDescUnidGest.ReadOnly = true;
            this.edtDescUnidGest.TabStop = false;
            this.edtDescUnidGest.Location = new System.Drawing.Point(282, 271);
            this.edtDescUnidGest.Name = "edtDescUnidGest";
            this.edtDescUnidGest.Size = new System.Drawing.Size(260, 23);
            this.edtDescUnidGest.TabIndex = 27;
            // 
            // label14
            // 
            this.label14.Text = "Unid. Orçamentária:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label14.Location = new System.Drawing.Point(15, 305);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 20);
            this.label14.TabIndex = 28;
            // 
            // edtUnidOrcam
            // 
            this.edtUnidOrcam.Location = new System.Drawing.Point(180, 303);
            this.edtUnidOrcam.Name = "edtUnidOrcam";
            this.edtUnidOrcam.Size = new System.Drawing.Size(70, 23);
            this.edtUnidOrcam.TabIndex = 29;
            // 
            // btnUnidOrcam
            // 
            this.btnUnidOrcam.Text = "...";
            this.btnUnidOrcam.TabStop = false;
            this.btnUnidOrcam.UseVisualStyleBackColor = true;
            this.btnUnidOrcam.Location = new System.Drawing.Point(252, 302);
            this.btnUnidOrcam.Name = "btnUnidOrcam";
            this.btnUnidOrcam.Size = new System.Drawing.Size(28, 25);
            this.btnUnidOrcam.TabIndex = 30;
            // 
            // edtDescUnidOrcam
            // 
            this.edtDescUnidOrcam.ReadOnly = true;
            this.edtDescUnidOrcam.TabStop = false;
            this.edtDescUnidOrcam.Location = new System.Drawing.Point(282, 303);
            this.edtDescUnidOrcam.Name = "edtDescUnidOrcam";
            this.edtDescUnidOrcam.Size = new System.Drawing.Size(260, 23);
            this.edtDescUnidOrcam.TabIndex = 31;
            // 
            // label15
            // 
            this.label15.Text = "Data do pagamento:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label15.Location = new System.Drawing.Point(15, 337);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(160, 20);
            this.label15.TabIndex = 32;
            // 
            // edtDataPgto
            // 
            this.edtDataPgto.Mask = "99/99/9999";
            this.edtDataPgto.RemMask = false;
            this.edtDataPgto.Location = new System.Drawing.Point(180, 335);
            this.edtDataPgto.Name = "edtDataPgto";
            this.edtDataPgto.Size = new System.Drawing.Size(100, 23);
            this.edtDataPgto.TabIndex = 33;
            // 
            // chBxSituac
            // 
            this.chBxSituac.Text = "Portaria ativa";
            this.chBxSituac.UseVisualStyleBackColor = true;
            this.chBxSituac.VlrChecked = "1";
            this.chBxSituac.VlrUnChecked = "2";
            this.chBxSituac.Location = new System.Drawing.Point(440, 335);
            this.chBxSituac.Name = "chBxSituac";
            this.chBxSituac.Size = new System.Drawing.Size(200, 22);
            this.chBxSituac.TabIndex = 34;
            // 
            // edtDescVincul
            // 
            this.edtDescVincul.ReadOnly = true;
            this.edtDescVincul.TabStop = false;
            this.edtDescVincul.Location = new System.Drawing.Point(310, 47);
            this.edtDescVincul.Name = "edtDescVincul";
            this.edtDescVincul.Size = new System.Drawing.Size(420, 23);
            this.edtDescVincul.TabIndex = 35;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Text = "&Imprimir portaria";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Location = new System.Drawing.Point(15, 367);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(180, 28);
            this.btnImprimir.TabIndex = 36;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // frmPortaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmPortaria";
            this.Text = "Portarias de Diárias";
            this.Shown += new System.EventHandler(this.frmPortaria_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
