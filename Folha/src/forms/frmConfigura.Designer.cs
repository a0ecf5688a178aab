namespace Folha.forms
{
    partial class frmConfigura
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeral = new System.Windows.Forms.TabPage();
            this.tabLogos = new System.Windows.Forms.TabPage();
            this.tabEmail = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.edtMens1 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.edtMens2 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtDirAtual = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtDiaFecWC = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxJtSitDemais = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAntSalFut = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAntDecMat = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.btnCedC = new System.Windows.Forms.Button();
            this.lblpicLogRel = new System.Windows.Forms.Label();
            this.picLogRel = new System.Windows.Forms.PictureBox();
            this.btnLogRel = new System.Windows.Forms.Button();
            this.btnDelLogRel = new System.Windows.Forms.Button();
            this.lblpicLogCtEsq = new System.Windows.Forms.Label();
            this.picLogCtEsq = new System.Windows.Forms.PictureBox();
            this.btnLogCtEsq = new System.Windows.Forms.Button();
            this.btnDelLogCtEsq = new System.Windows.Forms.Button();
            this.lblpicLogCtDir = new System.Windows.Forms.Label();
            this.picLogCtDir = new System.Windows.Forms.PictureBox();
            this.btnLogCtDir = new System.Windows.Forms.Button();
            this.btnDelLogCtDir = new System.Windows.Forms.Button();
            this.lblpicLogCtMarca = new System.Windows.Forms.Label();
            this.picLogCtMarca = new System.Windows.Forms.PictureBox();
            this.btnLogCtMarca = new System.Windows.Forms.Button();
            this.btnDelLogCtMarca = new System.Windows.Forms.Button();
            this.lblpicAssin = new System.Windows.Forms.Label();
            this.picAssin = new System.Windows.Forms.PictureBox();
            this.btnAssin = new System.Windows.Forms.Button();
            this.btnDelAssin = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.edtSmtp = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtPorta = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.edtUsuEmail = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.edtSenhaEmail = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.edtRemet = new System.Windows.Forms.TextBox();
            this.chBxSSL = new System.Windows.Forms.CheckBox();
            this.btnTestEmail = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabGeral.SuspendLayout();
            this.tabLogos.SuspendLayout();
            this.tabEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(456, 4);
            this.btnOk.Text = "&Salvar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(536, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Size = new System.Drawing.Size(620, 364);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 372);
            this.panel2.Size = new System.Drawing.Size(620, 32);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeral);
            this.tabControl1.Controls.Add(this.tabLogos);
            this.tabControl1.Controls.Add(this.tabEmail);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Size = new System.Drawing.Size(612, 356);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabGeral
            // 
            this.tabGeral.Controls.Add(this.label1);
            this.tabGeral.Controls.Add(this.edtMens1);
            this.tabGeral.Controls.Add(this.label2);
            this.tabGeral.Controls.Add(this.edtMens2);
            this.tabGeral.Controls.Add(this.label3);
            this.tabGeral.Controls.Add(this.edtDirAtual);
            this.tabGeral.Controls.Add(this.label4);
            this.tabGeral.Controls.Add(this.edtDiaFecWC);
            this.tabGeral.Controls.Add(this.chBxJtSitDemais);
            this.tabGeral.Controls.Add(this.chBxAntSalFut);
            this.tabGeral.Controls.Add(this.chBxAntDecMat);
            this.tabGeral.Controls.Add(this.btnCedC);
            this.tabGeral.Location = new System.Drawing.Point(4, 25);
            this.tabGeral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeral.Size = new System.Drawing.Size(604, 327);
            this.tabGeral.TabIndex = 2;
            this.tabGeral.Text = "Geral";
            this.tabGeral.UseVisualStyleBackColor = true;
            this.tabGeral.Name = "tabGeral";
            // 
            // tabLogos
            // 
            this.tabLogos.Controls.Add(this.lblpicLogRel);
            this.tabLogos.Controls.Add(this.picLogRel);
            this.tabLogos.Controls.Add(this.btnLogRel);
            this.tabLogos.Controls.Add(this.btnDelLogRel);
            this.tabLogos.Controls.Add(this.lblpicLogCtEsq);
            this.tabLogos.Controls.Add(this.picLogCtEsq);
            this.tabLogos.Controls.Add(this.btnLogCtEsq);
            this.tabLogos.Controls.Add(this.btnDelLogCtEsq);
            this.tabLogos.Controls.Add(this.lblpicLogCtDir);
            this.tabLogos.Controls.Add(this.picLogCtDir);
            this.tabLogos.Controls.Add(this.btnLogCtDir);
            this.tabLogos.Controls.Add(this.btnDelLogCtDir);
            this.tabLogos.Controls.Add(this.lblpicLogCtMarca);
            this.tabLogos.Controls.Add(this.picLogCtMarca);
            this.tabLogos.Controls.Add(this.btnLogCtMarca);
            this.tabLogos.Controls.Add(this.btnDelLogCtMarca);
            this.tabLogos.Controls.Add(this.lblpicAssin);
            this.tabLogos.Controls.Add(this.picAssin);
            this.tabLogos.Controls.Add(this.btnAssin);
            this.tabLogos.Controls.Add(this.btnDelAssin);
            this.tabLogos.Location = new System.Drawing.Point(4, 25);
            this.tabLogos.Padding = new System.Windows.Forms.Padding(3);
            this.tabLogos.Size = new System.Drawing.Size(604, 327);
            this.tabLogos.TabIndex = 3;
            this.tabLogos.Text = "Logotipos";
            this.tabLogos.UseVisualStyleBackColor = true;
            this.tabLogos.Name = "tabLogos";
            // 
            // tabEmail
            // 
            this.tabEmail.Controls.Add(this.label5);
            this.tabEmail.Controls.Add(this.edtSmtp);
            this.tabEmail.Controls.Add(this.label6);
            this.tabEmail.Controls.Add(this.edtPorta);
            this.tabEmail.Controls.Add(this.label7);
            this.tabEmail.Controls.Add(this.edtUsuEmail);
            this.tabEmail.Controls.Add(this.label8);
            this.tabEmail.Controls.Add(this.edtSenhaEmail);
            this.tabEmail.Controls.Add(this.label9);
            this.tabEmail.Controls.Add(this.edtRemet);
            this.tabEmail.Controls.Add(this.chBxSSL);
            this.tabEmail.Controls.Add(this.btnTestEmail);
            this.tabEmail.Location = new System.Drawing.Point(4, 25);
            this.tabEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmail.Size = new System.Drawing.Size(604, 327);
            this.tabEmail.TabIndex = 4;
            this.tabEmail.Text = "E-mail";
            this.tabEmail.UseVisualStyleBackColor = true;
            this.tabEmail.Name = "tabEmail";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Mensagem 1 do contra-cheque:";
            this.label1.Name = "label1";
            // 
            // edtMens1
            // 
            this.edtMens1.DataField = null;
            this.edtMens1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtMens1.Location = new System.Drawing.Point(10, 28);
            this.edtMens1.ObjSource = null;
            this.edtMens1.Size = new System.Drawing.Size(580, 23);
            this.edtMens1.TabIndex = 6;
            this.edtMens1.Tag = "Mensagem 1 do contra-cheque";
            this.edtMens1.Name = "edtMens1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 58);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 7;
            this.label2.Text = "Mensagem 2 do contra-cheque:";
            this.label2.Name = "label2";
            // 
            // edtMens2
            // 
            this.edtMens2.DataField = null;
            this.edtMens2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtMens2.Location = new System.Drawing.Point(10, 76);
            this.edtMens2.ObjSource = null;
            this.edtMens2.Size = new System.Drawing.Size(580, 23);
            this.edtMens2.TabIndex = 8;
            this.edtMens2.Tag = "Mensagem 2 do contra-cheque";
            this.edtMens2.Name = "edtMens2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 106);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Diretório de atualização:";
            this.label3.Name = "label3";
            // 
            // edtDirAtual
            // 
            this.edtDirAtual.DataField = null;
            this.edtDirAtual.Location = new System.Drawing.Point(10, 124);
            this.edtDirAtual.ObjSource = null;
            this.edtDirAtual.Size = new System.Drawing.Size(580, 23);
            this.edtDirAtual.TabIndex = 10;
            this.edtDirAtual.Tag = "Diretório de atualização";
            this.edtDirAtual.Name = "edtDirAtual";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 156);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Dia de fechamento do WebCard:";
            this.label4.Name = "label4";
            // 
            // edtDiaFecWC
            // 
            this.edtDiaFecWC.DataField = null;
            this.edtDiaFecWC.Location = new System.Drawing.Point(230, 152);
            this.edtDiaFecWC.ObjSource = null;
            this.edtDiaFecWC.Size = new System.Drawing.Size(60, 23);
            this.edtDiaFecWC.TabIndex = 12;
            this.edtDiaFecWC.Tag = "Dia de fechamento do WebCard";
            this.edtDiaFecWC.Name = "edtDiaFecWC";
            // 
            // chBxJtSitDemais
            // 
            this.chBxJtSitDemais.AutoSize = true;
            this.chBxJtSitDemais.DataField = null;
            this.chBxJtSitDemais.Location = new System.Drawing.Point(10, 188);
            this.chBxJtSitDemais.ObjSource = null;
            this.chBxJtSitDemais.Size = new System.Drawing.Size(360, 20);
            this.chBxJtSitDemais.TabIndex = 13;
            this.chBxJtSitDemais.Text = "Unir os contratos temporários na situação DEMAIS";
            this.chBxJtSitDemais.UseVisualStyleBackColor = true;
            this.chBxJtSitDemais.VlrChecked = "1";
            this.chBxJtSitDemais.VlrUnChecked = "2";
            this.chBxJtSitDemais.Name = "chBxJtSitDemais";
            // 
            // chBxAntSalFut
            // 
            this.chBxAntSalFut.AutoSize = true;
            this.chBxAntSalFut.DataField = null;
            this.chBxAntSalFut.Location = new System.Drawing.Point(10, 214);
            this.chBxAntSalFut.ObjSource = null;
            this.chBxAntSalFut.Size = new System.Drawing.Size(360, 20);
            this.chBxAntSalFut.TabIndex = 14;
            this.chBxAntSalFut.Text = "Antecipar o salário do mês seguinte nas férias";
            this.chBxAntSalFut.UseVisualStyleBackColor = true;
            this.chBxAntSalFut.VlrChecked = "1";
            this.chBxAntSalFut.VlrUnChecked = "2";
            this.chBxAntSalFut.Name = "chBxAntSalFut";
            // 
            // chBxAntDecMat
            // 
            this.chBxAntDecMat.AutoSize = true;
            this.chBxAntDecMat.DataField = null;
            this.chBxAntDecMat.Location = new System.Drawing.Point(10, 240);
            this.chBxAntDecMat.ObjSource = null;
            this.chBxAntDecMat.Size = new System.Drawing.Size(360, 20);
            this.chBxAntDecMat.TabIndex = 15;
            this.chBxAntDecMat.Text = "Antecipar o 13º salário na licença maternidade";
            this.chBxAntDecMat.UseVisualStyleBackColor = true;
            this.chBxAntDecMat.VlrChecked = "1";
            this.chBxAntDecMat.VlrUnChecked = "2";
            this.chBxAntDecMat.Name = "chBxAntDecMat";
            // 
            // btnCedC
            // 
            this.btnCedC.Location = new System.Drawing.Point(10, 280);
            this.btnCedC.Size = new System.Drawing.Size(280, 25);
            this.btnCedC.TabIndex = 16;
            this.btnCedC.Text = "Dados complementares da Cédula &C...";
            this.btnCedC.UseVisualStyleBackColor = true;
            this.btnCedC.Click += new System.EventHandler(this.btnCedC_Click);
            this.btnCedC.Name = "btnCedC";
            // 
            // lblpicLogRel
            // 
            this.lblpicLogRel.AutoSize = true;
            this.lblpicLogRel.Location = new System.Drawing.Point(10, 28);
            this.lblpicLogRel.Size = new System.Drawing.Size(80, 16);
            this.lblpicLogRel.TabIndex = 17;
            this.lblpicLogRel.Text = "Relatórios:";
            this.lblpicLogRel.Name = "lblpicLogRel";
            // 
            // picLogRel
            // 
            this.picLogRel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogRel.Location = new System.Drawing.Point(220, 10);
            this.picLogRel.Size = new System.Drawing.Size(160, 56);
            this.picLogRel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogRel.TabStop = false;
            this.picLogRel.Name = "picLogRel";
            // 
            // btnLogRel
            // 
            this.btnLogRel.Location = new System.Drawing.Point(390, 24);
            this.btnLogRel.Size = new System.Drawing.Size(100, 25);
            this.btnLogRel.TabIndex = 18;
            this.btnLogRel.Text = "Carregar...";
            this.btnLogRel.UseVisualStyleBackColor = true;
            this.btnLogRel.Click += new System.EventHandler(this.btnLogRel_Click);
            this.btnLogRel.Name = "btnLogRel";
            // 
            // btnDelLogRel
            // 
            this.btnDelLogRel.Location = new System.Drawing.Point(494, 24);
            this.btnDelLogRel.Size = new System.Drawing.Size(90, 25);
            this.btnDelLogRel.TabIndex = 19;
            this.btnDelLogRel.Text = "Excluir";
            this.btnDelLogRel.UseVisualStyleBackColor = true;
            this.btnDelLogRel.Click += new System.EventHandler(this.btnDelLogRel_Click);
            this.btnDelLogRel.Name = "btnDelLogRel";
            // 
            // lblpicLogCtEsq
            // 
            this.lblpicLogCtEsq.AutoSize = true;
            this.lblpicLogCtEsq.Location = new System.Drawing.Point(10, 90);
            this.lblpicLogCtEsq.Size = new System.Drawing.Size(80, 16);
            this.lblpicLogCtEsq.TabIndex = 20;
            this.lblpicLogCtEsq.Text = "Contra-cheque (esquerda):";
            this.lblpicLogCtEsq.Name = "lblpicLogCtEsq";
            // 
            // picLogCtEsq
            // 
            this.picLogCtEsq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogCtEsq.Location = new System.Drawing.Point(220, 72);
            this.picLogCtEsq.Size = new System.Drawing.Size(160, 56);
            this.picLogCtEsq.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogCtEsq.TabStop = false;
            this.picLogCtEsq.Name = "picLogCtEsq";
            // 
            // btnLogCtEsq
            // 
            this.btnLogCtEsq.Location = new System.Drawing.Point(390, 86);
            this.btnLogCtEsq.Size = new System.Drawing.Size(100, 25);
            this.btnLogCtEsq.TabIndex = 21;
            this.btnLogCtEsq.Text = "Carregar...";
            this.btnLogCtEsq.UseVisualStyleBackColor = true;
            this.btnLogCtEsq.Click += new System.EventHandler(this.btnLogCtEsq_Click);
            this.btnLogCtEsq.Name = "btnLogCtEsq";
            // 
            // btnDelLogCtEsq
            // 
            this.btnDelLogCtEsq.Location = new System.Drawing.Point(494, 86);
            this.btnDelLogCtEsq.Size = new System.Drawing.Size(90, 25);
            this.btnDelLogCtEsq.TabIndex = 22;
            this.btnDelLogCtEsq.Text = "Excluir";
            this.btnDelLogCtEsq.UseVisualStyleBackColor = true;
            this.btnDelLogCtEsq.Click += new System.EventHandler(this.btnDelLogCtEsq_Click);
            this.btnDelLogCtEsq.Name = "btnDelLogCtEsq";
            // 
            // lblpicLogCtDir
            // 
            this.lblpicLogCtDir.AutoSize = true;
            this.lblpicLogCtDir.Location = new System.Drawing.Point(10, 152);
            this.lblpicLogCtDir.Size = new System.Drawing.Size(80, 16);
            this.lblpicLogCtDir.TabIndex = 23;
            this.lblpicLogCtDir.Text = "Contra-cheque (direita):";
            this.lblpicLogCtDir.Name = "lblpicLogCtDir";
            // 
            // picLogCtDir
            // 
            this.picLogCtDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogCtDir.Location = new System.Drawing.Point(220, 134);
            this.picLogCtDir.Size = new System.Drawing.Size(160, 56);
            this.picLogCtDir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogCtDir.TabStop = false;
            this.picLogCtDir.Name = "picLogCtDir";
            // 
            // btnLogCtDir
            // 
            this.btnLogCtDir.Location = new System.Drawing.Point(390, 148);
            this.btnLogCtDir.Size = new System.Drawing.Size(100, 25);
            this.btnLogCtDir.TabIndex = 24;
            this.btnLogCtDir.Text = "Carregar...";
            this.btnLogCtDir.UseVisualStyleBackColor = true;
            this.btnLogCtDir.Click += new System.EventHandler(this.btnLogCtDir_Click);
            this.btnLogCtDir.Name = "btnLogCtDir";
            // 
            // btnDelLogCtDir
            // 
            this.btnDelLogCtDir.Location = new System.Drawing.Point(494, 148);
            this.btnDelLogCtDir.Size = new System.Drawing.Size(90, 25);
            this.btnDelLogCtDir.TabIndex = 25;
            this.btnDelLogCtDir.Text = "Excluir";
            this.btnDelLogCtDir.UseVisualStyleBackColor = true;
            this.btnDelLogCtDir.Click += new System.EventHandler(this.btnDelLogCtDir_Click);
            this.btnDelLogCtDir.Name = "btnDelLogCtDir";
            // 
            // lblpicLogCtMarca
            // 
            this.lblpicLogCtMarca.AutoSize = true;
            this.lblpicLogCtMarca.Location = new System.Drawing.Point(10, 214);
            this.lblpicLogCtMarca.Size = new System.Drawing.Size(80, 16);
            this.lblpicLogCtMarca.TabIndex = 26;
            this.lblpicLogCtMarca.Text = "Marca d'água do contra-cheque:";
            this.lblpicLogCtMarca.Name = "lblpicLogCtMarca";
            // 
            // picLogCtMarca
            // 
            this.picLogCtMarca.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogCtMarca.Location = new System.Drawing.Point(220, 196);
            this.picLogCtMarca.Size = new System.Drawing.Size(160, 56);
            this.picLogCtMarca.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogCtMarca.TabStop = false;
            this.picLogCtMarca.Name = "picLogCtMarca";
            // 
            // btnLogCtMarca
            // 
            this.btnLogCtMarca.Location = new System.Drawing.Point(390, 210);
            this.btnLogCtMarca.Size = new System.Drawing.Size(100, 25);
            this.btnLogCtMarca.TabIndex = 27;
            this.btnLogCtMarca.Text = "Carregar...";
            this.btnLogCtMarca.UseVisualStyleBackColor = true;
            this.btnLogCtMarca.Click += new System.EventHandler(this.btnLogCtMarca_Click);
            this.btnLogCtMarca.Name = "btnLogCtMarca";
            // 
            // btnDelLogCtMarca
            // 
            this.btnDelLogCtMarca.Location = new System.Drawing.Point(494, 210);
            this.btnDelLogCtMarca.Size = new System.Drawing.Size(90, 25);
            this.btnDelLogCtMarca.TabIndex = 28;
            this.btnDelLogCtMarca.Text = "Excluir";
            this.btnDelLogCtMarca.UseVisualStyleBackColor = true;
            this.btnDelLogCtMarca.Click += new System.EventHandler(this.btnDelLogCtMarca_Click);
            this.btnDelLogCtMarca.Name = "btnDelLogCtMarca";
            // 
            // lblpicAssin
            // 
            this.lblpicAssin.AutoSize = true;
            this.lblpicAssin.Location = new System.Drawing.Point(10, 276);
            this.lblpicAssin.Size = new System.Drawing.Size(80, 16);
            this.lblpicAssin.TabIndex = 29;
            this.lblpicAssin.Text = "Assinatura:";
            this.lblpicAssin.Name = "lblpicAssin";
            // 
            // picAssin
            // 
            this.picAssin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAssin.Location = new System.Drawing.Point(220, 258);
            this.picAssin.Size = new System.Drawing.Size(160, 56);
            this.picAssin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAssin.TabStop = false;
            this.picAssin.Name = "picAssin";
            // 
            // btnAssin
            // 
            this.btnAssin.Location = new System.Drawing.Point(390, 272);
            this.btnAssin.Size = new System.Drawing.Size(100, 25);
            this.btnAssin.TabIndex = 30;
            this.btnAssin.Text = "Carregar...";
            this.btnAssin.UseVisualStyleBackColor = true;
            this.btnAssin.Click += new System.EventHandler(this.btnAssin_Click);
            this.btnAssin.Name = "btnAssin";
            // 
            // btnDelAssin
            // 
            this.btnDelAssin.Location = new System.Drawing.Point(494, 272);
            this.btnDelAssin.Size = new System.Drawing.Size(90, 25);
            this.btnDelAssin.TabIndex = 31;
            this.btnDelAssin.Text = "Excluir";
            this.btnDelAssin.UseVisualStyleBackColor = true;
            this.btnDelAssin.Click += new System.EventHandler(this.btnDelAssin_Click);
            this.btnDelAssin.Name = "btnDelAssin";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 14);
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 32;
            this.label5.Text = "Servidor SMTP:";
            this.label5.Name = "label5";
            // 
            // edtSmtp
            // 
            this.edtSmtp.Location = new System.Drawing.Point(150, 10);
            this.edtSmtp.Size = new System.Drawing.Size(300, 23);
            this.edtSmtp.TabIndex = 33;
            this.edtSmtp.Name = "edtSmtp";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(460, 14);
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 34;
            this.label6.Text = "Porta:";
            this.label6.Name = "label6";
            // 
            // edtPorta
            // 
            this.edtPorta.Location = new System.Drawing.Point(510, 10);
            this.edtPorta.Size = new System.Drawing.Size(70, 23);
            this.edtPorta.TabIndex = 35;
            this.edtPorta.Name = "edtPorta";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 46);
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 36;
            this.label7.Text = "Usuário:";
            this.label7.Name = "label7";
            // 
            // edtUsuEmail
            // 
            this.edtUsuEmail.Location = new System.Drawing.Point(150, 42);
            this.edtUsuEmail.Size = new System.Drawing.Size(300, 23);
            this.edtUsuEmail.TabIndex = 37;
            this.edtUsuEmail.Name = "edtUsuEmail";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 78);
            this.label8.Size = new System.Drawing.Size(80, 16);
            this.label8.TabIndex = 38;
            this.label8.Text = "Senha:";
            this.label8.Name = "label8";
            // 
            // edtSenhaEmail
            // 
            this.edtSenhaEmail.Location = new System.Drawing.Point(150, 74);
            this.edtSenhaEmail.Size = new System.Drawing.Size(200, 23);
            this.edtSenhaEmail.TabIndex = 39;
            this.edtSenhaEmail.UseSystemPasswordChar = true;
            this.edtSenhaEmail.Name = "edtSenhaEmail";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 110);
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 40;
            this.label9.Text = "E-mail do remetente:";
            this.label9.Name = "label9";
            // 
            // edtRemet
            // 
            this.edtRemet.Location = new System.Drawing.Point(150, 106);
            this.edtRemet.Size = new System.Drawing.Size(300, 23);
            this.edtRemet.TabIndex = 41;
            this.edtRemet.Name = "edtRemet";
            // 
            // chBxSSL
            // 
            this.chBxSSL.AutoSize = true;
            this.chBxSSL.Location = new System.Drawing.Point(150, 140);
            this.chBxSSL.Size = new System.Drawing.Size(220, 20);
            this.chBxSSL.TabIndex = 42;
            this.chBxSSL.Text = "Conexão segura (SSL/TLS)";
            this.chBxSSL.UseVisualStyleBackColor = true;
            this.chBxSSL.Name = "chBxSSL";
            // 
            // btnTestEmail
            // 
            this.btnTestEmail.Location = new System.Drawing.Point(150, 172);
            this.btnTestEmail.Size = new System.Drawing.Size(150, 25);
            this.btnTestEmail.TabIndex = 43;
            this.btnTestEmail.Text = "&Testar o envio";
            this.btnTestEmail.UseVisualStyleBackColor = true;
            this.btnTestEmail.Click += new System.EventHandler(this.btnTestEmail_Click);
            this.btnTestEmail.Name = "btnTestEmail";
            // 
            // frmConfigura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 408);
            this.Name = "frmConfigura";
            this.Text = "Configurações do Sistema";
            this.Shown += new System.EventHandler(this.frmConfigura_Shown);
            this.tabEmail.ResumeLayout(false);
            this.tabEmail.PerformLayout();
            this.tabLogos.ResumeLayout(false);
            this.tabLogos.PerformLayout();
            this.tabGeral.ResumeLayout(false);
            this.tabGeral.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeral;
        private System.Windows.Forms.TabPage tabLogos;
        private System.Windows.Forms.TabPage tabEmail;
        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMens1;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMens2;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDirAtual;
        private System.Windows.Forms.Label label4;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDiaFecWC;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxJtSitDemais;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAntSalFut;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAntDecMat;
        private System.Windows.Forms.Button btnCedC;
        private System.Windows.Forms.Label lblpicLogRel;
        private System.Windows.Forms.PictureBox picLogRel;
        private System.Windows.Forms.Button btnLogRel;
        private System.Windows.Forms.Button btnDelLogRel;
        private System.Windows.Forms.Label lblpicLogCtEsq;
        private System.Windows.Forms.PictureBox picLogCtEsq;
        private System.Windows.Forms.Button btnLogCtEsq;
        private System.Windows.Forms.Button btnDelLogCtEsq;
        private System.Windows.Forms.Label lblpicLogCtDir;
        private System.Windows.Forms.PictureBox picLogCtDir;
        private System.Windows.Forms.Button btnLogCtDir;
        private System.Windows.Forms.Button btnDelLogCtDir;
        private System.Windows.Forms.Label lblpicLogCtMarca;
        private System.Windows.Forms.PictureBox picLogCtMarca;
        private System.Windows.Forms.Button btnLogCtMarca;
        private System.Windows.Forms.Button btnDelLogCtMarca;
        private System.Windows.Forms.Label lblpicAssin;
        private System.Windows.Forms.PictureBox picAssin;
        private System.Windows.Forms.Button btnAssin;
        private System.Windows.Forms.Button btnDelAssin;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox edtSmtp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox edtPorta;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox edtUsuEmail;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox edtSenhaEmail;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox edtRemet;
        private System.Windows.Forms.CheckBox chBxSSL;
        private System.Windows.Forms.Button btnTestEmail;
    }
}
