namespace Folha.forms
{
    partial class frmCadConvExcel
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
            this.lbl_lblCodigo = new System.Windows.Forms.Label();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.lbl_edtNome = new System.Windows.Forms.Label();
            this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTipIdent = new System.Windows.Forms.Label();
            this.edtTipIdent = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtEvtos = new System.Windows.Forms.Label();
            this.edtEvtos = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtPlanilha = new System.Windows.Forms.Label();
            this.edtPlanilha = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtPosTitul = new System.Windows.Forms.Label();
            this.edtPosTitul = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtDelim = new System.Windows.Forms.Label();
            this.edtDelim = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColChave = new System.Windows.Forms.Label();
            this.edtColChave = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColContr = new System.Windows.Forms.Label();
            this.edtColContr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColValor = new System.Windows.Forms.Label();
            this.edtColValor = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColRef1 = new System.Windows.Forms.Label();
            this.edtColRef1 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColRef2 = new System.Windows.Forms.Label();
            this.edtColRef2 = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColVlrDesc = new System.Windows.Forms.Label();
            this.edtColVlrDesc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColRetorn = new System.Windows.Forms.Label();
            this.edtColRetorn = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtColunRetorn = new System.Windows.Forms.Label();
            this.edtColunRetorn = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtSepRetor = new System.Windows.Forms.Label();
            this.edtSepRetor = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_lblCodigo);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.lbl_edtNome);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.lbl_edtTipIdent);
            this.panel1.Controls.Add(this.edtTipIdent);
            this.panel1.Controls.Add(this.lbl_edtEvtos);
            this.panel1.Controls.Add(this.edtEvtos);
            this.panel1.Controls.Add(this.lbl_edtPlanilha);
            this.panel1.Controls.Add(this.edtPlanilha);
            this.panel1.Controls.Add(this.lbl_edtPosTitul);
            this.panel1.Controls.Add(this.edtPosTitul);
            this.panel1.Controls.Add(this.lbl_edtDelim);
            this.panel1.Controls.Add(this.edtDelim);
            this.panel1.Controls.Add(this.lbl_edtColChave);
            this.panel1.Controls.Add(this.edtColChave);
            this.panel1.Controls.Add(this.lbl_edtColContr);
            this.panel1.Controls.Add(this.edtColContr);
            this.panel1.Controls.Add(this.lbl_edtColValor);
            this.panel1.Controls.Add(this.edtColValor);
            this.panel1.Controls.Add(this.lbl_edtColRef1);
            this.panel1.Controls.Add(this.edtColRef1);
            this.panel1.Controls.Add(this.lbl_edtColRef2);
            this.panel1.Controls.Add(this.edtColRef2);
            this.panel1.Controls.Add(this.lbl_edtColVlrDesc);
            this.panel1.Controls.Add(this.edtColVlrDesc);
            this.panel1.Controls.Add(this.lbl_edtColRetorn);
            this.panel1.Controls.Add(this.edtColRetorn);
            this.panel1.Controls.Add(this.lbl_edtColunRetorn);
            this.panel1.Controls.Add(this.edtColunRetorn);
            this.panel1.Controls.Add(this.lbl_edtSepRetor);
            this.panel1.Controls.Add(this.edtSepRetor);
            this.panel1.Size = new System.Drawing.Size(520, 782);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 790);
            this.panel2.Size = new System.Drawing.Size(520, 32);
            // 
            // lbl_lblCodigo
            // 
            this.lbl_lblCodigo.AutoSize = true;
            this.lbl_lblCodigo.Location = new System.Drawing.Point(10, 8);
            this.lbl_lblCodigo.Size = new System.Drawing.Size(80, 16);
            this.lbl_lblCodigo.TabIndex = 1;
            this.lbl_lblCodigo.Text = "Código:";
            this.lbl_lblCodigo.Name = "lbl_lblCodigo";
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(12, 26);
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(120, 21);
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCodigo.Name = "lblCodigo";
            // 
            // lbl_edtNome
            // 
            this.lbl_edtNome.AutoSize = true;
            this.lbl_edtNome.Location = new System.Drawing.Point(10, 54);
            this.lbl_edtNome.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtNome.TabIndex = 2;
            this.lbl_edtNome.Text = "Descrição do convênio:";
            this.lbl_edtNome.Name = "lbl_edtNome";
            // 
            // edtNome
            // 
            this.edtNome.DataField = null;
            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.Location = new System.Drawing.Point(12, 72);
            this.edtNome.ObjSource = null;
            this.edtNome.Size = new System.Drawing.Size(480, 23);
            this.edtNome.TabIndex = 3;
            this.edtNome.Name = "edtNome";
            // 
            // lbl_edtTipIdent
            // 
            this.lbl_edtTipIdent.AutoSize = true;
            this.lbl_edtTipIdent.Location = new System.Drawing.Point(10, 102);
            this.lbl_edtTipIdent.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtTipIdent.TabIndex = 4;
            this.lbl_edtTipIdent.Text = "Identificação do servidor (1-Matrícula, 2-CPF):";
            this.lbl_edtTipIdent.Name = "lbl_edtTipIdent";
            // 
            // edtTipIdent
            // 
            this.edtTipIdent.DataField = null;
            this.edtTipIdent.Location = new System.Drawing.Point(12, 120);
            this.edtTipIdent.ObjSource = null;
            this.edtTipIdent.Size = new System.Drawing.Size(40, 23);
            this.edtTipIdent.TabIndex = 5;
            this.edtTipIdent.Name = "edtTipIdent";
            // 
            // lbl_edtEvtos
            // 
            this.lbl_edtEvtos.AutoSize = true;
            this.lbl_edtEvtos.Location = new System.Drawing.Point(10, 150);
            this.lbl_edtEvtos.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtEvtos.TabIndex = 6;
            this.lbl_edtEvtos.Text = "Eventos (códigos separados por vírgula):";
            this.lbl_edtEvtos.Name = "lbl_edtEvtos";
            // 
            // edtEvtos
            // 
            this.edtEvtos.DataField = null;
            this.edtEvtos.Location = new System.Drawing.Point(12, 168);
            this.edtEvtos.ObjSource = null;
            this.edtEvtos.Size = new System.Drawing.Size(300, 23);
            this.edtEvtos.TabIndex = 7;
            this.edtEvtos.Name = "edtEvtos";
            // 
            // lbl_edtPlanilha
            // 
            this.lbl_edtPlanilha.AutoSize = true;
            this.lbl_edtPlanilha.Location = new System.Drawing.Point(10, 198);
            this.lbl_edtPlanilha.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtPlanilha.TabIndex = 8;
            this.lbl_edtPlanilha.Text = "Nome da planilha:";
            this.lbl_edtPlanilha.Name = "lbl_edtPlanilha";
            // 
            // edtPlanilha
            // 
            this.edtPlanilha.DataField = null;
            this.edtPlanilha.Location = new System.Drawing.Point(12, 216);
            this.edtPlanilha.ObjSource = null;
            this.edtPlanilha.Size = new System.Drawing.Size(200, 23);
            this.edtPlanilha.TabIndex = 9;
            this.edtPlanilha.Name = "edtPlanilha";
            // 
            // lbl_edtPosTitul
            // 
            this.lbl_edtPosTitul.AutoSize = true;
            this.lbl_edtPosTitul.Location = new System.Drawing.Point(10, 246);
            this.lbl_edtPosTitul.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtPosTitul.TabIndex = 10;
            this.lbl_edtPosTitul.Text = "Linha dos títulos:";
            this.lbl_edtPosTitul.Name = "lbl_edtPosTitul";
            // 
            // edtPosTitul
            // 
            this.edtPosTitul.DataField = null;
            this.edtPosTitul.Location = new System.Drawing.Point(12, 264);
            this.edtPosTitul.ObjSource = null;
            this.edtPosTitul.Size = new System.Drawing.Size(60, 23);
            this.edtPosTitul.TabIndex = 11;
            this.edtPosTitul.Name = "edtPosTitul";
            // 
            // lbl_edtDelim
            // 
            this.lbl_edtDelim.AutoSize = true;
            this.lbl_edtDelim.Location = new System.Drawing.Point(10, 294);
            this.lbl_edtDelim.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtDelim.TabIndex = 12;
            this.lbl_edtDelim.Text = "Delimitador (CSV):";
            this.lbl_edtDelim.Name = "lbl_edtDelim";
            // 
            // edtDelim
            // 
            this.edtDelim.DataField = null;
            this.edtDelim.Location = new System.Drawing.Point(12, 312);
            this.edtDelim.ObjSource = null;
            this.edtDelim.Size = new System.Drawing.Size(40, 23);
            this.edtDelim.TabIndex = 13;
            this.edtDelim.Name = "edtDelim";
            // 
            // lbl_edtColChave
            // 
            this.lbl_edtColChave.AutoSize = true;
            this.lbl_edtColChave.Location = new System.Drawing.Point(10, 342);
            this.lbl_edtColChave.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColChave.TabIndex = 14;
            this.lbl_edtColChave.Text = "Coluna da chave (matrícula/CPF):";
            this.lbl_edtColChave.Name = "lbl_edtColChave";
            // 
            // edtColChave
            // 
            this.edtColChave.DataField = null;
            this.edtColChave.Location = new System.Drawing.Point(12, 360);
            this.edtColChave.ObjSource = null;
            this.edtColChave.Size = new System.Drawing.Size(200, 23);
            this.edtColChave.TabIndex = 15;
            this.edtColChave.Name = "edtColChave";
            // 
            // lbl_edtColContr
            // 
            this.lbl_edtColContr.AutoSize = true;
            this.lbl_edtColContr.Location = new System.Drawing.Point(10, 390);
            this.lbl_edtColContr.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColContr.TabIndex = 16;
            this.lbl_edtColContr.Text = "Coluna do contrato:";
            this.lbl_edtColContr.Name = "lbl_edtColContr";
            // 
            // edtColContr
            // 
            this.edtColContr.DataField = null;
            this.edtColContr.Location = new System.Drawing.Point(12, 408);
            this.edtColContr.ObjSource = null;
            this.edtColContr.Size = new System.Drawing.Size(200, 23);
            this.edtColContr.TabIndex = 17;
            this.edtColContr.Name = "edtColContr";
            // 
            // lbl_edtColValor
            // 
            this.lbl_edtColValor.AutoSize = true;
            this.lbl_edtColValor.Location = new System.Drawing.Point(10, 438);
            this.lbl_edtColValor.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColValor.TabIndex = 18;
            this.lbl_edtColValor.Text = "Coluna do valor:";
            this.lbl_edtColValor.Name = "lbl_edtColValor";
            // 
            // edtColValor
            // 
            this.edtColValor.DataField = null;
            this.edtColValor.Location = new System.Drawing.Point(12, 456);
            this.edtColValor.ObjSource = null;
            this.edtColValor.Size = new System.Drawing.Size(200, 23);
            this.edtColValor.TabIndex = 19;
            this.edtColValor.Name = "edtColValor";
            // 
            // lbl_edtColRef1
            // 
            this.lbl_edtColRef1.AutoSize = true;
            this.lbl_edtColRef1.Location = new System.Drawing.Point(10, 486);
            this.lbl_edtColRef1.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColRef1.TabIndex = 20;
            this.lbl_edtColRef1.Text = "Coluna da referência 1:";
            this.lbl_edtColRef1.Name = "lbl_edtColRef1";
            // 
            // edtColRef1
            // 
            this.edtColRef1.DataField = null;
            this.edtColRef1.Location = new System.Drawing.Point(12, 504);
            this.edtColRef1.ObjSource = null;
            this.edtColRef1.Size = new System.Drawing.Size(200, 23);
            this.edtColRef1.TabIndex = 21;
            this.edtColRef1.Name = "edtColRef1";
            // 
            // lbl_edtColRef2
            // 
            this.lbl_edtColRef2.AutoSize = true;
            this.lbl_edtColRef2.Location = new System.Drawing.Point(10, 534);
            this.lbl_edtColRef2.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColRef2.TabIndex = 22;
            this.lbl_edtColRef2.Text = "Coluna da referência 2:";
            this.lbl_edtColRef2.Name = "lbl_edtColRef2";
            // 
            // edtColRef2
            // 
            this.edtColRef2.DataField = null;
            this.edtColRef2.Location = new System.Drawing.Point(12, 552);
            this.edtColRef2.ObjSource = null;
            this.edtColRef2.Size = new System.Drawing.Size(200, 23);
            this.edtColRef2.TabIndex = 23;
            this.edtColRef2.Name = "edtColRef2";
            // 
            // lbl_edtColVlrDesc
            // 
            this.lbl_edtColVlrDesc.AutoSize = true;
            this.lbl_edtColVlrDesc.Location = new System.Drawing.Point(10, 582);
            this.lbl_edtColVlrDesc.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColVlrDesc.TabIndex = 24;
            this.lbl_edtColVlrDesc.Text = "Coluna do valor descontado:";
            this.lbl_edtColVlrDesc.Name = "lbl_edtColVlrDesc";
            // 
            // edtColVlrDesc
            // 
            this.edtColVlrDesc.DataField = null;
            this.edtColVlrDesc.Location = new System.Drawing.Point(12, 600);
            this.edtColVlrDesc.ObjSource = null;
            this.edtColVlrDesc.Size = new System.Drawing.Size(200, 23);
            this.edtColVlrDesc.TabIndex = 25;
            this.edtColVlrDesc.Name = "edtColVlrDesc";
            // 
            // lbl_edtColRetorn
            // 
            this.lbl_edtColRetorn.AutoSize = true;
            this.lbl_edtColRetorn.Location = new System.Drawing.Point(10, 630);
            this.lbl_edtColRetorn.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColRetorn.TabIndex = 26;
            this.lbl_edtColRetorn.Text = "Coluna do retorno:";
            this.lbl_edtColRetorn.Name = "lbl_edtColRetorn";
            // 
            // edtColRetorn
            // 
            this.edtColRetorn.DataField = null;
            this.edtColRetorn.Location = new System.Drawing.Point(12, 648);
            this.edtColRetorn.ObjSource = null;
            this.edtColRetorn.Size = new System.Drawing.Size(200, 23);
            this.edtColRetorn.TabIndex = 27;
            this.edtColRetorn.Name = "edtColRetorn";
            // 
            // lbl_edtColunRetorn
            // 
            this.lbl_edtColunRetorn.AutoSize = true;
            this.lbl_edtColunRetorn.Location = new System.Drawing.Point(10, 678);
            this.lbl_edtColunRetorn.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtColunRetorn.TabIndex = 28;
            this.lbl_edtColunRetorn.Text = "Colunas do arquivo de retorno:";
            this.lbl_edtColunRetorn.Name = "lbl_edtColunRetorn";
            // 
            // edtColunRetorn
            // 
            this.edtColunRetorn.DataField = null;
            this.edtColunRetorn.Location = new System.Drawing.Point(12, 696);
            this.edtColunRetorn.ObjSource = null;
            this.edtColunRetorn.Size = new System.Drawing.Size(300, 23);
            this.edtColunRetorn.TabIndex = 29;
            this.edtColunRetorn.Name = "edtColunRetorn";
            // 
            // lbl_edtSepRetor
            // 
            this.lbl_edtSepRetor.AutoSize = true;
            this.lbl_edtSepRetor.Location = new System.Drawing.Point(10, 726);
            this.lbl_edtSepRetor.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtSepRetor.TabIndex = 30;
            this.lbl_edtSepRetor.Text = "Separador do arquivo de retorno:";
            this.lbl_edtSepRetor.Name = "lbl_edtSepRetor";
            // 
            // edtSepRetor
            // 
            this.edtSepRetor.DataField = null;
            this.edtSepRetor.Location = new System.Drawing.Point(12, 744);
            this.edtSepRetor.ObjSource = null;
            this.edtSepRetor.Size = new System.Drawing.Size(40, 23);
            this.edtSepRetor.TabIndex = 31;
            this.edtSepRetor.Name = "edtSepRetor";
            // 
            // frmCadConvExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 826);
            this.Name = "frmCadConvExcel";
            this.Text = "Convênios com planilha do Excel";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label lbl_edtNome;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNome;
        private System.Windows.Forms.Label lbl_edtTipIdent;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipIdent;
        private System.Windows.Forms.Label lbl_edtEvtos;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtEvtos;
        private System.Windows.Forms.Label lbl_edtPlanilha;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtPlanilha;
        private System.Windows.Forms.Label lbl_edtPosTitul;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtPosTitul;
        private System.Windows.Forms.Label lbl_edtDelim;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDelim;
        private System.Windows.Forms.Label lbl_edtColChave;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColChave;
        private System.Windows.Forms.Label lbl_edtColContr;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColContr;
        private System.Windows.Forms.Label lbl_edtColValor;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColValor;
        private System.Windows.Forms.Label lbl_edtColRef1;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColRef1;
        private System.Windows.Forms.Label lbl_edtColRef2;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColRef2;
        private System.Windows.Forms.Label lbl_edtColVlrDesc;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColVlrDesc;
        private System.Windows.Forms.Label lbl_edtColRetorn;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColRetorn;
        private System.Windows.Forms.Label lbl_edtColunRetorn;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtColunRetorn;
        private System.Windows.Forms.Label lbl_edtSepRetor;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtSepRetor;
    }
}
