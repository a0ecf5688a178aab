namespace Folha.forms
{
    partial class frmCadFolha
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
            this.label1 = new System.Windows.Forms.Label();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.edtCompet = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edtData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.edtDtPgto = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.gbTipo = new System.Windows.Forms.GroupBox();
            this.rbTipo_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTipo_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTipo_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTipo_4 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbTipo_5 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.gbSub = new System.Windows.Forms.GroupBox();
            this.rbSub_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbSub_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbSub_3 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.edtTitulo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtDiaUtAt = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtDiaUtSg = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtPercAntDec = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtCompGFIP = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.edtCompContab = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.chBxCompl = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxVazia = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAverb = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbTipo.SuspendLayout();
            this.gbSub.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtDtPgto);
            this.panel1.Controls.Add(this.gbTipo);
            this.panel1.Controls.Add(this.gbSub);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtTitulo);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtDiaUtAt);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtDiaUtSg);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtPercAntDec);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtCompGFIP);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtCompContab);
            this.panel1.Controls.Add(this.chBxCompl);
            this.panel1.Controls.Add(this.chBxVazia);
            this.panel1.Controls.Add(this.chBxAverb);
            this.panel1.Size = new System.Drawing.Size(552, 426);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 434);
            this.panel2.Size = new System.Drawing.Size(552, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código:";
            this.label1.Name = "label1";
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(12, 26);
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(90, 21);
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCodigo.Name = "lblCodigo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 8);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Competência:";
            this.label2.Name = "label2";
            // 
            // edtCompet
            // 
            this.edtCompet.DataField = null;
            this.edtCompet.Location = new System.Drawing.Point(122, 26);
            this.edtCompet.Mask = "99/9999";
            this.edtCompet.ObjSource = null;
            this.edtCompet.RemMask = true;
            this.edtCompet.Size = new System.Drawing.Size(80, 23);
            this.edtCompet.TabIndex = 3;
            this.edtCompet.Leave += new System.EventHandler(this.edtCompet_Leave);
            this.edtCompet.Name = "edtCompet";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(220, 8);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Data da folha:";
            this.label3.Name = "label3";
            // 
            // edtData
            // 
            this.edtData.DataField = null;
            this.edtData.Location = new System.Drawing.Point(222, 26);
            this.edtData.Mask = "99/99/9999";
            this.edtData.ObjSource = null;
            this.edtData.RemMask = false;
            this.edtData.Size = new System.Drawing.Size(100, 23);
            this.edtData.Leave += new System.EventHandler(this.edtCompet_Leave);
            this.edtData.TabIndex = 5;
            this.edtData.Name = "edtData";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(340, 8);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Data do pagamento:";
            this.label4.Name = "label4";
            // 
            // edtDtPgto
            // 
            this.edtDtPgto.DataField = null;
            this.edtDtPgto.Location = new System.Drawing.Point(342, 26);
            this.edtDtPgto.Mask = "99/99/9999";
            this.edtDtPgto.ObjSource = null;
            this.edtDtPgto.RemMask = false;
            this.edtDtPgto.Size = new System.Drawing.Size(100, 23);
            this.edtDtPgto.TabIndex = 7;
            this.edtDtPgto.Name = "edtDtPgto";
            // 
            // gbTipo
            // 
            this.gbTipo.Controls.Add(this.rbTipo_1);
            this.gbTipo.Controls.Add(this.rbTipo_2);
            this.gbTipo.Controls.Add(this.rbTipo_3);
            this.gbTipo.Controls.Add(this.rbTipo_4);
            this.gbTipo.Controls.Add(this.rbTipo_5);
            this.gbTipo.Location = new System.Drawing.Point(10, 58);
            this.gbTipo.Size = new System.Drawing.Size(280, 156);
            this.gbTipo.TabIndex = 8;
            this.gbTipo.TabStop = false;
            this.gbTipo.Text = "Tipo da folha:";
            this.gbTipo.Name = "gbTipo";
            // 
            // rbTipo_1
            // 
            this.rbTipo_1.AutoSize = true;
            this.rbTipo_1.DataField = null;
            this.rbTipo_1.Location = new System.Drawing.Point(12, 22);
            this.rbTipo_1.ObjSource = null;
            this.rbTipo_1.Size = new System.Drawing.Size(240, 20);
            this.rbTipo_1.TabIndex = 9;
            this.rbTipo_1.Text = "Normal";
            this.rbTipo_1.UseVisualStyleBackColor = true;
            this.rbTipo_1.VlrChecked = "1";
            this.rbTipo_1.Name = "rbTipo_1";
            // 
            // rbTipo_2
            // 
            this.rbTipo_2.AutoSize = true;
            this.rbTipo_2.DataField = null;
            this.rbTipo_2.Location = new System.Drawing.Point(12, 48);
            this.rbTipo_2.ObjSource = null;
            this.rbTipo_2.Size = new System.Drawing.Size(240, 20);
            this.rbTipo_2.TabIndex = 10;
            this.rbTipo_2.Text = "Adiantamento do 13º salário";
            this.rbTipo_2.UseVisualStyleBackColor = true;
            this.rbTipo_2.VlrChecked = "2";
            this.rbTipo_2.Name = "rbTipo_2";
            // 
            // rbTipo_3
            // 
            this.rbTipo_3.AutoSize = true;
            this.rbTipo_3.DataField = null;
            this.rbTipo_3.Location = new System.Drawing.Point(12, 74);
            this.rbTipo_3.ObjSource = null;
            this.rbTipo_3.Size = new System.Drawing.Size(240, 20);
            this.rbTipo_3.TabIndex = 11;
            this.rbTipo_3.Text = "13º salário";
            this.rbTipo_3.UseVisualStyleBackColor = true;
            this.rbTipo_3.VlrChecked = "3";
            this.rbTipo_3.Name = "rbTipo_3";
            // 
            // rbTipo_4
            // 
            this.rbTipo_4.AutoSize = true;
            this.rbTipo_4.DataField = null;
            this.rbTipo_4.Location = new System.Drawing.Point(12, 100);
            this.rbTipo_4.ObjSource = null;
            this.rbTipo_4.Size = new System.Drawing.Size(240, 20);
            this.rbTipo_4.TabIndex = 12;
            this.rbTipo_4.Text = "Férias";
            this.rbTipo_4.UseVisualStyleBackColor = true;
            this.rbTipo_4.VlrChecked = "4";
            this.rbTipo_4.Name = "rbTipo_4";
            // 
            // rbTipo_5
            // 
            this.rbTipo_5.AutoSize = true;
            this.rbTipo_5.DataField = null;
            this.rbTipo_5.Location = new System.Drawing.Point(12, 126);
            this.rbTipo_5.ObjSource = null;
            this.rbTipo_5.Size = new System.Drawing.Size(240, 20);
            this.rbTipo_5.TabIndex = 13;
            this.rbTipo_5.Text = "Rescisão";
            this.rbTipo_5.UseVisualStyleBackColor = true;
            this.rbTipo_5.VlrChecked = "5";
            this.rbTipo_5.Name = "rbTipo_5";
            // 
            // gbSub
            // 
            this.gbSub.Controls.Add(this.rbSub_1);
            this.gbSub.Controls.Add(this.rbSub_2);
            this.gbSub.Controls.Add(this.rbSub_3);
            this.gbSub.Location = new System.Drawing.Point(300, 58);
            this.gbSub.Size = new System.Drawing.Size(240, 104);
            this.gbSub.TabIndex = 14;
            this.gbSub.TabStop = false;
            this.gbSub.Text = "Subtipo:";
            this.gbSub.Name = "gbSub";
            // 
            // rbSub_1
            // 
            this.rbSub_1.AutoSize = true;
            this.rbSub_1.DataField = null;
            this.rbSub_1.Location = new System.Drawing.Point(12, 22);
            this.rbSub_1.ObjSource = null;
            this.rbSub_1.Size = new System.Drawing.Size(200, 20);
            this.rbSub_1.TabIndex = 15;
            this.rbSub_1.Text = "Normal";
            this.rbSub_1.UseVisualStyleBackColor = true;
            this.rbSub_1.VlrChecked = "1";
            this.rbSub_1.Name = "rbSub_1";
            // 
            // rbSub_2
            // 
            this.rbSub_2.AutoSize = true;
            this.rbSub_2.DataField = null;
            this.rbSub_2.Location = new System.Drawing.Point(12, 48);
            this.rbSub_2.ObjSource = null;
            this.rbSub_2.Size = new System.Drawing.Size(200, 20);
            this.rbSub_2.TabIndex = 16;
            this.rbSub_2.Text = "Suplementar";
            this.rbSub_2.UseVisualStyleBackColor = true;
            this.rbSub_2.VlrChecked = "2";
            this.rbSub_2.Name = "rbSub_2";
            // 
            // rbSub_3
            // 
            this.rbSub_3.AutoSize = true;
            this.rbSub_3.DataField = null;
            this.rbSub_3.Location = new System.Drawing.Point(12, 74);
            this.rbSub_3.ObjSource = null;
            this.rbSub_3.Size = new System.Drawing.Size(200, 20);
            this.rbSub_3.TabIndex = 17;
            this.rbSub_3.Text = "Recibos (prestadores)";
            this.rbSub_3.UseVisualStyleBackColor = true;
            this.rbSub_3.VlrChecked = "3";
            this.rbSub_3.Name = "rbSub_3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 222);
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 18;
            this.label5.Text = "Título:";
            this.label5.Name = "label5";
            // 
            // edtTitulo
            // 
            this.edtTitulo.DataField = null;
            this.edtTitulo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtTitulo.Location = new System.Drawing.Point(12, 240);
            this.edtTitulo.ObjSource = null;
            this.edtTitulo.Size = new System.Drawing.Size(528, 23);
            this.edtTitulo.TabIndex = 19;
            this.edtTitulo.Name = "edtTitulo";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 274);
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 20;
            this.label6.Text = "Dias úteis (mês atual):";
            this.label6.Name = "label6";
            // 
            // edtDiaUtAt
            // 
            this.edtDiaUtAt.DataField = null;
            this.edtDiaUtAt.Location = new System.Drawing.Point(170, 270);
            this.edtDiaUtAt.ObjSource = null;
            this.edtDiaUtAt.Size = new System.Drawing.Size(50, 23);
            this.edtDiaUtAt.TabIndex = 21;
            this.edtDiaUtAt.Name = "edtDiaUtAt";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(240, 274);
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 22;
            this.label7.Text = "Dias úteis (mês seguinte):";
            this.label7.Name = "label7";
            // 
            // edtDiaUtSg
            // 
            this.edtDiaUtSg.DataField = null;
            this.edtDiaUtSg.Location = new System.Drawing.Point(420, 270);
            this.edtDiaUtSg.ObjSource = null;
            this.edtDiaUtSg.Size = new System.Drawing.Size(50, 23);
            this.edtDiaUtSg.TabIndex = 23;
            this.edtDiaUtSg.Name = "edtDiaUtSg";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 306);
            this.label8.Size = new System.Drawing.Size(80, 16);
            this.label8.TabIndex = 24;
            this.label8.Text = "% adiantamento 13º:";
            this.label8.Name = "label8";
            // 
            // edtPercAntDec
            // 
            this.edtPercAntDec.DataField = null;
            this.edtPercAntDec.Location = new System.Drawing.Point(170, 302);
            this.edtPercAntDec.ObjSource = null;
            this.edtPercAntDec.Size = new System.Drawing.Size(70, 23);
            this.edtPercAntDec.TabIndex = 25;
            this.edtPercAntDec.Name = "edtPercAntDec";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 338);
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 26;
            this.label9.Text = "Compet. GFIP:";
            this.label9.Name = "label9";
            // 
            // edtCompGFIP
            // 
            this.edtCompGFIP.DataField = null;
            this.edtCompGFIP.Location = new System.Drawing.Point(170, 334);
            this.edtCompGFIP.Mask = "99/9999";
            this.edtCompGFIP.ObjSource = null;
            this.edtCompGFIP.RemMask = true;
            this.edtCompGFIP.Size = new System.Drawing.Size(80, 23);
            this.edtCompGFIP.TabIndex = 27;
            this.edtCompGFIP.Name = "edtCompGFIP";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(270, 338);
            this.label10.Size = new System.Drawing.Size(80, 16);
            this.label10.TabIndex = 28;
            this.label10.Text = "Compet. contábil:";
            this.label10.Name = "label10";
            // 
            // edtCompContab
            // 
            this.edtCompContab.DataField = null;
            this.edtCompContab.Location = new System.Drawing.Point(400, 334);
            this.edtCompContab.Mask = "99/9999";
            this.edtCompContab.ObjSource = null;
            this.edtCompContab.RemMask = true;
            this.edtCompContab.Size = new System.Drawing.Size(80, 23);
            this.edtCompContab.TabIndex = 29;
            this.edtCompContab.Name = "edtCompContab";
            // 
            // chBxCompl
            // 
            this.chBxCompl.AutoSize = true;
            this.chBxCompl.DataField = null;
            this.chBxCompl.Location = new System.Drawing.Point(10, 370);
            this.chBxCompl.ObjSource = null;
            this.chBxCompl.Size = new System.Drawing.Size(170, 20);
            this.chBxCompl.TabIndex = 30;
            this.chBxCompl.Text = "Folha complementar";
            this.chBxCompl.UseVisualStyleBackColor = true;
            this.chBxCompl.VlrChecked = "1";
            this.chBxCompl.VlrUnChecked = "2";
            this.chBxCompl.Name = "chBxCompl";
            // 
            // chBxVazia
            // 
            this.chBxVazia.AutoSize = true;
            this.chBxVazia.DataField = null;
            this.chBxVazia.Location = new System.Drawing.Point(190, 370);
            this.chBxVazia.ObjSource = null;
            this.chBxVazia.Size = new System.Drawing.Size(230, 20);
            this.chBxVazia.TabIndex = 31;
            this.chBxVazia.Text = "Folha vazia (sem eventos fixos)";
            this.chBxVazia.UseVisualStyleBackColor = true;
            this.chBxVazia.VlrChecked = "1";
            this.chBxVazia.VlrUnChecked = "2";
            this.chBxVazia.Name = "chBxVazia";
            // 
            // chBxAverb
            // 
            this.chBxAverb.AutoSize = true;
            this.chBxAverb.DataField = null;
            this.chBxAverb.Location = new System.Drawing.Point(10, 396);
            this.chBxAverb.ObjSource = null;
            this.chBxAverb.Size = new System.Drawing.Size(200, 20);
            this.chBxAverb.TabIndex = 32;
            this.chBxAverb.Text = "Averbar consignações";
            this.chBxAverb.UseVisualStyleBackColor = true;
            this.chBxAverb.VlrChecked = "1";
            this.chBxAverb.VlrUnChecked = "2";
            this.chBxAverb.Name = "chBxAverb";
            // 
            // frmCadFolha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 470);
            this.Name = "frmCadFolha";
            this.Text = "Cadastro de Folhas de Pagamento";
            this.gbSub.ResumeLayout(false);
            this.gbSub.PerformLayout();
            this.gbTipo.ResumeLayout(false);
            this.gbTipo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCompet;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtData;
        private System.Windows.Forms.Label label4;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDtPgto;
        private System.Windows.Forms.GroupBox gbTipo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipo_1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipo_2;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipo_3;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipo_4;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipo_5;
        private System.Windows.Forms.GroupBox gbSub;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbSub_1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbSub_2;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbSub_3;
        private System.Windows.Forms.Label label5;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTitulo;
        private System.Windows.Forms.Label label6;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDiaUtAt;
        private System.Windows.Forms.Label label7;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDiaUtSg;
        private System.Windows.Forms.Label label8;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtPercAntDec;
        private System.Windows.Forms.Label label9;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCompGFIP;
        private System.Windows.Forms.Label label10;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCompContab;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxCompl;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxVazia;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAverb;
    }
}
