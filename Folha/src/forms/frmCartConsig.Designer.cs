namespace Folha.forms
{
    partial class frmCartConsig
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
            this.lbl_edtExerc = new System.Windows.Forms.Label();
            this.edtExerc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTipo = new System.Windows.Forms.Label();
            this.edtTipo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtData = new System.Windows.Forms.Label();
            this.edtData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtMatric = new System.Windows.Forms.Label();
            this.edtMatric = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnLocServ = new System.Windows.Forms.Button();
            this.lblNome = new System.Windows.Forms.Label();
            this.lbl_edtValor = new System.Windows.Forms.Label();
            this.edtValor = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCompet = new System.Windows.Forms.Label();
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.btnCalcMarg = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_lblCodigo);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.lbl_edtExerc);
            this.panel1.Controls.Add(this.edtExerc);
            this.panel1.Controls.Add(this.lbl_edtTipo);
            this.panel1.Controls.Add(this.edtTipo);
            this.panel1.Controls.Add(this.lbl_edtData);
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.lbl_edtMatric);
            this.panel1.Controls.Add(this.edtMatric);
            this.panel1.Controls.Add(this.btnLocServ);
            this.panel1.Controls.Add(this.lblNome);
            this.panel1.Controls.Add(this.lbl_edtValor);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.lbl_edtCompet);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.btnCalcMarg);
            this.panel1.Controls.Add(this.btnImprimir);
            this.panel1.Size = new System.Drawing.Size(455, 242);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 250);
            this.panel2.Size = new System.Drawing.Size(455, 32);
            // 
            // lbl_lblCodigo
            // 
            this.lbl_lblCodigo.AutoSize = true;
            this.lbl_lblCodigo.Location = new System.Drawing.Point(10, 8);
            this.lbl_lblCodigo.Size = new System.Drawing.Size(80, 16);
            this.lbl_lblCodigo.TabIndex = 1;
            this.lbl_lblCodigo.Text = "Número:";
            this.lbl_lblCodigo.Name = "lbl_lblCodigo";
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(12, 26);
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(100, 21);
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCodigo.Name = "lblCodigo";
            // 
            // lbl_edtExerc
            // 
            this.lbl_edtExerc.AutoSize = true;
            this.lbl_edtExerc.Location = new System.Drawing.Point(122, 8);
            this.lbl_edtExerc.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtExerc.TabIndex = 2;
            this.lbl_edtExerc.Text = "Exercício:";
            this.lbl_edtExerc.Name = "lbl_edtExerc";
            // 
            // edtExerc
            // 
            this.edtExerc.DataField = null;
            this.edtExerc.Location = new System.Drawing.Point(124, 26);
            this.edtExerc.ObjSource = null;
            this.edtExerc.Size = new System.Drawing.Size(70, 23);
            this.edtExerc.TabIndex = 3;
            this.edtExerc.Name = "edtExerc";
            // 
            // lbl_edtTipo
            // 
            this.lbl_edtTipo.AutoSize = true;
            this.lbl_edtTipo.Location = new System.Drawing.Point(204, 8);
            this.lbl_edtTipo.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtTipo.TabIndex = 4;
            this.lbl_edtTipo.Text = "Tipo (1-Empréstimo, 2-Cartão, 3-Outros):";
            this.lbl_edtTipo.Name = "lbl_edtTipo";
            // 
            // edtTipo
            // 
            this.edtTipo.DataField = null;
            this.edtTipo.Location = new System.Drawing.Point(206, 26);
            this.edtTipo.ObjSource = null;
            this.edtTipo.Size = new System.Drawing.Size(50, 23);
            this.edtTipo.TabIndex = 5;
            this.edtTipo.Name = "edtTipo";
            // 
            // lbl_edtData
            // 
            this.lbl_edtData.AutoSize = true;
            this.lbl_edtData.Location = new System.Drawing.Point(10, 56);
            this.lbl_edtData.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtData.TabIndex = 6;
            this.lbl_edtData.Text = "Data:";
            this.lbl_edtData.Name = "lbl_edtData";
            // 
            // edtData
            // 
            this.edtData.DataField = null;
            this.edtData.Location = new System.Drawing.Point(12, 74);
            this.edtData.Mask = "99/99/9999";
            this.edtData.ObjSource = null;
            this.edtData.RemMask = false;
            this.edtData.Size = new System.Drawing.Size(110, 23);
            this.edtData.TabIndex = 7;
            this.edtData.Name = "edtData";
            // 
            // lbl_edtMatric
            // 
            this.lbl_edtMatric.AutoSize = true;
            this.lbl_edtMatric.Location = new System.Drawing.Point(10, 104);
            this.lbl_edtMatric.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtMatric.TabIndex = 8;
            this.lbl_edtMatric.Text = "Matrícula:";
            this.lbl_edtMatric.Name = "lbl_edtMatric";
            // 
            // edtMatric
            // 
            this.edtMatric.DataField = null;
            this.edtMatric.Location = new System.Drawing.Point(12, 122);
            this.edtMatric.ObjSource = null;
            this.edtMatric.Size = new System.Drawing.Size(110, 23);
            this.edtMatric.TabIndex = 9;
            this.edtMatric.Leave += new System.EventHandler(this.edtMatric_Leave);
            this.edtMatric.Name = "edtMatric";
            // 
            // btnLocServ
            // 
            this.btnLocServ.Location = new System.Drawing.Point(126, 121);
            this.btnLocServ.Size = new System.Drawing.Size(29, 25);
            this.btnLocServ.TabIndex = 10;
            this.btnLocServ.Text = "...";
            this.btnLocServ.UseVisualStyleBackColor = true;
            this.btnLocServ.Click += new System.EventHandler(this.btnLocServ_Click);
            this.btnLocServ.Name = "btnLocServ";
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new System.Drawing.Point(162, 126);
            this.lblNome.Size = new System.Drawing.Size(10, 16);
            this.lblNome.TabIndex = 11;
            this.lblNome.Name = "lblNome";
            // 
            // lbl_edtValor
            // 
            this.lbl_edtValor.AutoSize = true;
            this.lbl_edtValor.Location = new System.Drawing.Point(10, 152);
            this.lbl_edtValor.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtValor.TabIndex = 12;
            this.lbl_edtValor.Text = "Margem disponível (valor):";
            this.lbl_edtValor.Name = "lbl_edtValor";
            // 
            // edtValor
            // 
            this.edtValor.DataField = null;
            this.edtValor.Location = new System.Drawing.Point(12, 170);
            this.edtValor.ObjSource = null;
            this.edtValor.Size = new System.Drawing.Size(130, 23);
            this.edtValor.TabIndex = 13;
            this.edtValor.Name = "edtValor";
            // 
            // lbl_edtCompet
            // 
            this.lbl_edtCompet.AutoSize = true;
            this.lbl_edtCompet.Location = new System.Drawing.Point(172, 152);
            this.lbl_edtCompet.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCompet.TabIndex = 14;
            this.lbl_edtCompet.Text = "Competência:";
            this.lbl_edtCompet.Name = "lbl_edtCompet";
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(174, 170);
            this.edtCompet.Mask = "00/0000";
            this.edtCompet.Size = new System.Drawing.Size(70, 23);
            this.edtCompet.TabIndex = 15;
            this.edtCompet.Name = "edtCompet";
            // 
            // btnCalcMarg
            // 
            this.btnCalcMarg.Location = new System.Drawing.Point(252, 169);
            this.btnCalcMarg.Size = new System.Drawing.Size(140, 25);
            this.btnCalcMarg.TabIndex = 16;
            this.btnCalcMarg.Text = "Calcular &margem";
            this.btnCalcMarg.UseVisualStyleBackColor = true;
            this.btnCalcMarg.Click += new System.EventHandler(this.btnCalcMarg_Click);
            this.btnCalcMarg.Name = "btnCalcMarg";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(12, 206);
            this.btnImprimir.Size = new System.Drawing.Size(140, 25);
            this.btnImprimir.TabIndex = 17;
            this.btnImprimir.Text = "&Imprimir carta";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            this.btnImprimir.Name = "btnImprimir";
            // 
            // frmCartConsig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 286);
            this.Name = "frmCartConsig";
            this.Text = "Carta de consignação";
            this.Shown += new System.EventHandler(this.frmCartConsig_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label lbl_edtExerc;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtExerc;
        private System.Windows.Forms.Label lbl_edtTipo;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipo;
        private System.Windows.Forms.Label lbl_edtData;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtData;
        private System.Windows.Forms.Label lbl_edtMatric;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatric;
        private System.Windows.Forms.Button btnLocServ;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.Label lbl_edtValor;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtValor;
        private System.Windows.Forms.Label lbl_edtCompet;
        private System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.Button btnCalcMarg;
        private System.Windows.Forms.Button btnImprimir;
    }
}
