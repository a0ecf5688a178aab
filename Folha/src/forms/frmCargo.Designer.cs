namespace Folha.forms
{
    partial class frmCargo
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
            this.chBxAtivo = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtCbo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label4 = new System.Windows.Forms.Label();
            this.edtCodRPMCg = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnRPMCg = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescRPMCg = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.edtCodRPMSt = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnRPMSt = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescRPMSt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtQtdVagas = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtSalario = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtHoraMes = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtTabProgr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label10 = new System.Windows.Forms.Label();
            this.edtMxProgr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxProgAut = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.chBxAcumFunc = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.gbSalar = new System.Windows.Forms.GroupBox();
            this.listSalar = new System.Windows.Forms.DataGridView();
            this.label11 = new System.Windows.Forms.Label();
            this.edtIniSal = new System.Windows.Forms.MaskedTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.edtVlrSal = new System.Windows.Forms.TextBox();
            this.btnIncSal = new System.Windows.Forms.Button();
            this.btnExcSal = new System.Windows.Forms.Button();
            this.btnNiveis = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbSalar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listSalar)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.chBxAtivo);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtCbo);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtCodRPMCg);
            this.panel1.Controls.Add(this.btnRPMCg);
            this.panel1.Controls.Add(this.edtDescRPMCg);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtCodRPMSt);
            this.panel1.Controls.Add(this.btnRPMSt);
            this.panel1.Controls.Add(this.edtDescRPMSt);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtQtdVagas);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtSalario);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtHoraMes);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtTabProgr);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.edtMxProgr);
            this.panel1.Controls.Add(this.chBxProgAut);
            this.panel1.Controls.Add(this.chBxAcumFunc);
            this.panel1.Controls.Add(this.gbSalar);
            this.panel1.Size = new System.Drawing.Size(586, 432);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 441);
            this.panel2.Size = new System.Drawing.Size(586, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 16);
            this.label1.Text = "Código:";
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(14, 26);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(100, 21);
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chBxAtivo
            // 
            this.chBxAtivo.AutoSize = true;
            this.chBxAtivo.DataField = null;
            this.chBxAtivo.Location = new System.Drawing.Point(150, 26);
            this.chBxAtivo.Name = "chBxAtivo";
            this.chBxAtivo.ObjSource = null;
            this.chBxAtivo.Size = new System.Drawing.Size(140, 20);
            this.chBxAtivo.TabIndex = 1;
            this.chBxAtivo.Text = "Encontra-se ativo";
            this.chBxAtivo.UseVisualStyleBackColor = true;
            this.chBxAtivo.VlrChecked = "1";
            this.chBxAtivo.VlrUnChecked = "2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 16);
            this.label2.Text = "Descrição:";
            // 
            // edtDescricao
            // 
            this.edtDescricao.DataField = null;
            this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDescricao.Location = new System.Drawing.Point(14, 72);
            this.edtDescricao.Name = "edtDescricao";
            this.edtDescricao.ObjSource = null;
            this.edtDescricao.Size = new System.Drawing.Size(560, 23);
            this.edtDescricao.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 16);
            this.label3.Text = "CBO:";
            // 
            // edtCbo
            // 
            this.edtCbo.DataField = null;
            this.edtCbo.Location = new System.Drawing.Point(14, 118);
            this.edtCbo.Name = "edtCbo";
            this.edtCbo.ObjSource = null;
            this.edtCbo.Size = new System.Drawing.Size(90, 23);
            this.edtCbo.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(120, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 16);
            this.label4.Text = "Cargo interno (Classificação):";
            // 
            // edtCodRPMCg
            // 
            this.edtCodRPMCg.DataField = null;
            this.edtCodRPMCg.Location = new System.Drawing.Point(122, 118);
            this.edtCodRPMCg.Name = "edtCodRPMCg";
            this.edtCodRPMCg.ObjSource = null;
            this.edtCodRPMCg.Size = new System.Drawing.Size(60, 23);
            this.edtCodRPMCg.TabIndex = 4;
            // 
            // btnRPMCg
            // 
            this.btnRPMCg.CpoCodigo = null;
            this.btnRPMCg.CpoDescricao = null;
            this.btnRPMCg.IndxCpoCodRet = 0;
            this.btnRPMCg.IndxCpoDescRet = 0;
            this.btnRPMCg.Location = new System.Drawing.Point(184, 118);
            this.btnRPMCg.Name = "btnRPMCg";
            this.btnRPMCg.ObjConsSimples = null;
            this.btnRPMCg.ObjConsulta = null;
            this.btnRPMCg.Objetos = null;
            this.btnRPMCg.Size = new System.Drawing.Size(29, 23);
            this.btnRPMCg.TabIndex = 5;
            this.btnRPMCg.TabStop = false;
            this.btnRPMCg.Text = "...";
            this.btnRPMCg.UseVisualStyleBackColor = true;
            this.btnRPMCg.WherCons = "";
            // 
            // edtDescRPMCg
            // 
            this.edtDescRPMCg.Location = new System.Drawing.Point(215, 118);
            this.edtDescRPMCg.Name = "edtDescRPMCg";
            this.edtDescRPMCg.ReadOnly = true;
            this.edtDescRPMCg.TabStop = false;
            this.edtDescRPMCg.Size = new System.Drawing.Size(359, 23);
            this.edtDescRPMCg.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 146);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 16);
            this.label5.Text = "Classificação TCM:";
            // 
            // edtCodRPMSt
            // 
            this.edtCodRPMSt.DataField = null;
            this.edtCodRPMSt.Location = new System.Drawing.Point(14, 164);
            this.edtCodRPMSt.Name = "edtCodRPMSt";
            this.edtCodRPMSt.ObjSource = null;
            this.edtCodRPMSt.Size = new System.Drawing.Size(60, 23);
            this.edtCodRPMSt.TabIndex = 7;
            // 
            // btnRPMSt
            // 
            this.btnRPMSt.CpoCodigo = null;
            this.btnRPMSt.CpoDescricao = null;
            this.btnRPMSt.IndxCpoCodRet = 0;
            this.btnRPMSt.IndxCpoDescRet = 0;
            this.btnRPMSt.Location = new System.Drawing.Point(76, 164);
            this.btnRPMSt.Name = "btnRPMSt";
            this.btnRPMSt.ObjConsSimples = null;
            this.btnRPMSt.ObjConsulta = null;
            this.btnRPMSt.Objetos = null;
            this.btnRPMSt.Size = new System.Drawing.Size(29, 23);
            this.btnRPMSt.TabIndex = 8;
            this.btnRPMSt.TabStop = false;
            this.btnRPMSt.Text = "...";
            this.btnRPMSt.UseVisualStyleBackColor = true;
            this.btnRPMSt.WherCons = "";
            // 
            // edtDescRPMSt
            // 
            this.edtDescRPMSt.Location = new System.Drawing.Point(107, 164);
            this.edtDescRPMSt.Name = "edtDescRPMSt";
            this.edtDescRPMSt.ReadOnly = true;
            this.edtDescRPMSt.TabStop = false;
            this.edtDescRPMSt.Size = new System.Drawing.Size(467, 23);
            this.edtDescRPMSt.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 16);
            this.label6.Text = "Qtde de vagas:";
            // 
            // edtQtdVagas
            // 
            this.edtQtdVagas.DataField = null;
            this.edtQtdVagas.Location = new System.Drawing.Point(14, 210);
            this.edtQtdVagas.Name = "edtQtdVagas";
            this.edtQtdVagas.ObjSource = null;
            this.edtQtdVagas.Size = new System.Drawing.Size(90, 23);
            this.edtQtdVagas.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(120, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 16);
            this.label7.Text = "Valor sem Faixa Salarial:";
            // 
            // edtSalario
            // 
            this.edtSalario.DataField = null;
            this.edtSalario.Location = new System.Drawing.Point(122, 210);
            this.edtSalario.Name = "edtSalario";
            this.edtSalario.ObjSource = null;
            this.edtSalario.Size = new System.Drawing.Size(120, 23);
            this.edtSalario.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(258, 192);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 16);
            this.label8.Text = "Horas/mês:";
            // 
            // edtHoraMes
            // 
            this.edtHoraMes.DataField = null;
            this.edtHoraMes.Location = new System.Drawing.Point(260, 210);
            this.edtHoraMes.Name = "edtHoraMes";
            this.edtHoraMes.ObjSource = null;
            this.edtHoraMes.Size = new System.Drawing.Size(80, 23);
            this.edtHoraMes.TabIndex = 12;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(356, 192);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(150, 16);
            this.label9.Text = "T. Progressiva:";
            // 
            // edtTabProgr
            // 
            this.edtTabProgr.DataField = null;
            this.edtTabProgr.Location = new System.Drawing.Point(358, 210);
            this.edtTabProgr.Name = "edtTabProgr";
            this.edtTabProgr.ObjSource = null;
            this.edtTabProgr.Size = new System.Drawing.Size(90, 23);
            this.edtTabProgr.TabIndex = 13;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(464, 192);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(150, 16);
            this.label10.Text = "Máx. progressão:";
            // 
            // edtMxProgr
            // 
            this.edtMxProgr.DataField = null;
            this.edtMxProgr.Location = new System.Drawing.Point(466, 210);
            this.edtMxProgr.Name = "edtMxProgr";
            this.edtMxProgr.ObjSource = null;
            this.edtMxProgr.Size = new System.Drawing.Size(90, 23);
            this.edtMxProgr.TabIndex = 14;
            // 
            // chBxProgAut
            // 
            this.chBxProgAut.AutoSize = true;
            this.chBxProgAut.DataField = null;
            this.chBxProgAut.Location = new System.Drawing.Point(14, 240);
            this.chBxProgAut.Name = "chBxProgAut";
            this.chBxProgAut.ObjSource = null;
            this.chBxProgAut.Size = new System.Drawing.Size(170, 20);
            this.chBxProgAut.TabIndex = 15;
            this.chBxProgAut.Text = "Progressão automática";
            this.chBxProgAut.UseVisualStyleBackColor = true;
            this.chBxProgAut.VlrChecked = "1";
            this.chBxProgAut.VlrUnChecked = "2";
            // 
            // chBxAcumFunc
            // 
            this.chBxAcumFunc.AutoSize = true;
            this.chBxAcumFunc.DataField = null;
            this.chBxAcumFunc.Location = new System.Drawing.Point(200, 240);
            this.chBxAcumFunc.Name = "chBxAcumFunc";
            this.chBxAcumFunc.ObjSource = null;
            this.chBxAcumFunc.Size = new System.Drawing.Size(250, 20);
            this.chBxAcumFunc.TabIndex = 16;
            this.chBxAcumFunc.Text = "Cargo acumulável (acumula função)";
            this.chBxAcumFunc.UseVisualStyleBackColor = true;
            this.chBxAcumFunc.VlrChecked = "1";
            this.chBxAcumFunc.VlrUnChecked = "2";
            // 
            // gbSalar
            // 
            this.gbSalar.Controls.Add(this.listSalar);
            this.gbSalar.Controls.Add(this.label11);
            this.gbSalar.Controls.Add(this.edtIniSal);
            this.gbSalar.Controls.Add(this.label12);
            this.gbSalar.Controls.Add(this.edtVlrSal);
            this.gbSalar.Controls.Add(this.btnIncSal);
            this.gbSalar.Controls.Add(this.btnExcSal);
            this.gbSalar.Controls.Add(this.btnNiveis);
            this.gbSalar.Location = new System.Drawing.Point(12, 266);
            this.gbSalar.Name = "gbSalar";
            this.gbSalar.Size = new System.Drawing.Size(562, 158);
            this.gbSalar.TabIndex = 23;
            this.gbSalar.TabStop = false;
            this.gbSalar.Text = "Salários do cargo (CARGO_SALARIO)";
            // 
            // listSalar
            // 
            this.listSalar.AllowUserToAddRows = false;
            this.listSalar.AllowUserToDeleteRows = false;
            this.listSalar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listSalar.Location = new System.Drawing.Point(8, 20);
            this.listSalar.MultiSelect = false;
            this.listSalar.Name = "listSalar";
            this.listSalar.ReadOnly = true;
            this.listSalar.RowHeadersVisible = false;
            this.listSalar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listSalar.Size = new System.Drawing.Size(290, 130);
            this.listSalar.TabIndex = 17;
            this.listSalar.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listSalar_CellClick);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(310, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(150, 16);
            this.label11.Text = "Início:";
            // 
            // edtIniSal
            // 
            this.edtIniSal.Location = new System.Drawing.Point(312, 38);
            this.edtIniSal.Mask = "00/00/0000";
            this.edtIniSal.Name = "edtIniSal";
            this.edtIniSal.Size = new System.Drawing.Size(100, 23);
            this.edtIniSal.TabIndex = 18;
            this.edtIniSal.ValidatingType = typeof(System.DateTime);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(420, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 16);
            this.label12.Text = "Valor:";
            // 
            // edtVlrSal
            // 
            this.edtVlrSal.Location = new System.Drawing.Point(422, 38);
            this.edtVlrSal.Name = "edtVlrSal";
            this.edtVlrSal.Size = new System.Drawing.Size(130, 23);
            this.edtVlrSal.TabIndex = 19;
            // 
            // btnIncSal
            // 
            this.btnIncSal.Location = new System.Drawing.Point(312, 70);
            this.btnIncSal.Name = "btnIncSal";
            this.btnIncSal.Size = new System.Drawing.Size(120, 25);
            this.btnIncSal.TabIndex = 20;
            this.btnIncSal.Text = "&Incluir/Alterar";
            this.btnIncSal.UseVisualStyleBackColor = true;
            this.btnIncSal.Click += new System.EventHandler(this.btnIncSal_Click);
            // 
            // btnExcSal
            // 
            this.btnExcSal.Location = new System.Drawing.Point(436, 70);
            this.btnExcSal.Name = "btnExcSal";
            this.btnExcSal.Size = new System.Drawing.Size(116, 25);
            this.btnExcSal.TabIndex = 21;
            this.btnExcSal.Text = "E&xcluir";
            this.btnExcSal.UseVisualStyleBackColor = true;
            this.btnExcSal.Click += new System.EventHandler(this.btnExcSal_Click);
            // 
            // btnNiveis
            // 
            this.btnNiveis.Location = new System.Drawing.Point(312, 118);
            this.btnNiveis.Name = "btnNiveis";
            this.btnNiveis.Size = new System.Drawing.Size(240, 25);
            this.btnNiveis.TabIndex = 22;
            this.btnNiveis.Text = "&Níveis/Faixas salariais...";
            this.btnNiveis.UseVisualStyleBackColor = true;
            this.btnNiveis.Click += new System.EventHandler(this.btnNiveis_Click);
            // 
            // frmCargo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 477);
            this.Name = "frmCargo";
            this.Text = "Cadastro de Cargos/Funções";
            this.Shown += new System.EventHandler(this.frmCargoShown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.gbSalar.ResumeLayout(false);
            this.gbSalar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listSalar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAtivo;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCbo;
        private System.Windows.Forms.Label label4;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodRPMCg;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnRPMCg;
        private System.Windows.Forms.TextBox edtDescRPMCg;
        private System.Windows.Forms.Label label5;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodRPMSt;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnRPMSt;
        private System.Windows.Forms.TextBox edtDescRPMSt;
        private System.Windows.Forms.Label label6;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtQtdVagas;
        private System.Windows.Forms.Label label7;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtSalario;
        private System.Windows.Forms.Label label8;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtHoraMes;
        private System.Windows.Forms.Label label9;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTabProgr;
        private System.Windows.Forms.Label label10;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMxProgr;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxProgAut;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAcumFunc;
        private System.Windows.Forms.GroupBox gbSalar;
        private System.Windows.Forms.DataGridView listSalar;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.MaskedTextBox edtIniSal;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox edtVlrSal;
        private System.Windows.Forms.Button btnIncSal;
        private System.Windows.Forms.Button btnExcSal;
        private System.Windows.Forms.Button btnNiveis;
    }
}
