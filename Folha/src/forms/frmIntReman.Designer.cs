namespace Folha.forms
{
    partial class frmIntReman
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntReman));
            this.lblUOOrigem = new System.Windows.Forms.Label();
            this.edtCodCta = new System.Windows.Forms.TextBox();
            this.btnCta = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescCta = new System.Windows.Forms.TextBox();
            this.lblCta = new System.Windows.Forms.Label();
            this.edtCodPjAtiv = new System.Windows.Forms.TextBox();
            this.btnPjAtiv = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescUODest = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtValor = new System.Windows.Forms.TextBox();
            this.lblValor = new System.Windows.Forms.Label();
            this.edtUODest = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(464, 5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(564, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 281);
            this.panel2.Size = new System.Drawing.Size(668, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtUODest);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.lblValor);
            this.panel1.Controls.Add(this.edtCodPjAtiv);
            this.panel1.Controls.Add(this.btnPjAtiv);
            this.panel1.Controls.Add(this.edtDescUODest);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCodCta);
            this.panel1.Controls.Add(this.btnCta);
            this.panel1.Controls.Add(this.edtDescCta);
            this.panel1.Controls.Add(this.lblCta);
            this.panel1.Controls.Add(this.lblUOOrigem);
            this.panel1.Size = new System.Drawing.Size(668, 269);
            // 
            // lblUOOrigem
            // 
            this.lblUOOrigem.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUOOrigem.ForeColor = System.Drawing.Color.Blue;
            this.lblUOOrigem.Location = new System.Drawing.Point(7, 10);
            this.lblUOOrigem.Name = "lblUOOrigem";
            this.lblUOOrigem.Size = new System.Drawing.Size(690, 35);
            this.lblUOOrigem.TabIndex = 2;
            this.lblUOOrigem.Text = "Unidade Origem";
            this.lblUOOrigem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtCodCta
            // 
            this.edtCodCta.Location = new System.Drawing.Point(10, 105);
            this.edtCodCta.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodCta.Name = "edtCodCta";
            this.edtCodCta.ReadOnly = true;
            this.edtCodCta.Size = new System.Drawing.Size(86, 27);
            this.edtCodCta.TabIndex = 125;
            // 
            // btnCta
            // 
            this.btnCta.CpoCodigo = null;
            this.btnCta.CpoDescricao = null;
            this.btnCta.Image = ((System.Drawing.Image)(resources.GetObject("btnCta.Image")));
            this.btnCta.IndxCpoCodRet = 0;
            this.btnCta.IndxCpoDescRet = 0;
            this.btnCta.Location = new System.Drawing.Point(158, 74);
            this.btnCta.Margin = new System.Windows.Forms.Padding(4);
            this.btnCta.Name = "btnCta";
            this.btnCta.ObjConsSimples = null;
            this.btnCta.ObjConsulta = null;
            this.btnCta.Objetos = null;
            this.btnCta.Size = new System.Drawing.Size(30, 27);
            this.btnCta.TabIndex = 128;
            this.btnCta.TabStop = false;
            this.btnCta.UseVisualStyleBackColor = true;
            this.btnCta.WherCons = "";
            this.btnCta.Click += new System.EventHandler(this.btnCta_Click);
            // 
            // edtDescCta
            // 
            this.edtDescCta.Location = new System.Drawing.Point(96, 105);
            this.edtDescCta.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescCta.Name = "edtDescCta";
            this.edtDescCta.ReadOnly = true;
            this.edtDescCta.Size = new System.Drawing.Size(403, 27);
            this.edtDescCta.TabIndex = 126;
            this.edtDescCta.TabStop = false;
            // 
            // lblCta
            // 
            this.lblCta.AutoSize = true;
            this.lblCta.Location = new System.Drawing.Point(7, 80);
            this.lblCta.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCta.Name = "lblCta";
            this.lblCta.Size = new System.Drawing.Size(154, 21);
            this.lblCta.TabIndex = 127;
            this.lblCta.Text = "Conta Lançamento:";
            // 
            // edtCodPjAtiv
            // 
            this.edtCodPjAtiv.BackColor = System.Drawing.Color.White;
            this.edtCodPjAtiv.Location = new System.Drawing.Point(10, 194);
            this.edtCodPjAtiv.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodPjAtiv.Name = "edtCodPjAtiv";
            this.edtCodPjAtiv.ReadOnly = true;
            this.edtCodPjAtiv.Size = new System.Drawing.Size(86, 27);
            this.edtCodPjAtiv.TabIndex = 129;
            // 
            // btnPjAtiv
            // 
            this.btnPjAtiv.CpoCodigo = null;
            this.btnPjAtiv.CpoDescricao = null;
            this.btnPjAtiv.Image = ((System.Drawing.Image)(resources.GetObject("btnPjAtiv.Image")));
            this.btnPjAtiv.IndxCpoCodRet = 0;
            this.btnPjAtiv.IndxCpoDescRet = 0;
            this.btnPjAtiv.Location = new System.Drawing.Point(131, 166);
            this.btnPjAtiv.Margin = new System.Windows.Forms.Padding(4);
            this.btnPjAtiv.Name = "btnPjAtiv";
            this.btnPjAtiv.ObjConsSimples = null;
            this.btnPjAtiv.ObjConsulta = null;
            this.btnPjAtiv.Objetos = null;
            this.btnPjAtiv.Size = new System.Drawing.Size(30, 27);
            this.btnPjAtiv.TabIndex = 132;
            this.btnPjAtiv.TabStop = false;
            this.btnPjAtiv.UseVisualStyleBackColor = true;
            this.btnPjAtiv.WherCons = "";
            this.btnPjAtiv.Click += new System.EventHandler(this.btnUO_Click);
            // 
            // edtDescUODest
            // 
            this.edtDescUODest.Location = new System.Drawing.Point(189, 194);
            this.edtDescUODest.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescUODest.Name = "edtDescUODest";
            this.edtDescUODest.ReadOnly = true;
            this.edtDescUODest.Size = new System.Drawing.Size(466, 27);
            this.edtDescUODest.TabIndex = 130;
            this.edtDescUODest.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 170);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 21);
            this.label1.TabIndex = 131;
            this.label1.Text = "Pj/Ativ Destino:";
            // 
            // edtValor
            // 
            this.edtValor.Location = new System.Drawing.Point(512, 105);
            this.edtValor.Margin = new System.Windows.Forms.Padding(4);
            this.edtValor.Name = "edtValor";
            this.edtValor.Size = new System.Drawing.Size(143, 27);
            this.edtValor.TabIndex = 134;
            this.edtValor.TabStop = false;
            // 
            // lblValor
            // 
            this.lblValor.AutoSize = true;
            this.lblValor.Location = new System.Drawing.Point(508, 78);
            this.lblValor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblValor.Name = "lblValor";
            this.lblValor.Size = new System.Drawing.Size(54, 21);
            this.lblValor.TabIndex = 135;
            this.lblValor.Text = "Valor:";
            // 
            // edtUODest
            // 
            this.edtUODest.Location = new System.Drawing.Point(96, 194);
            this.edtUODest.Margin = new System.Windows.Forms.Padding(4);
            this.edtUODest.Name = "edtUODest";
            this.edtUODest.ReadOnly = true;
            this.edtUODest.Size = new System.Drawing.Size(92, 27);
            this.edtUODest.TabIndex = 136;
            this.edtUODest.TabStop = false;
            // 
            // frmIntReman
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(679, 324);
            this.Name = "frmIntReman";
            this.Text = "Remanejamento de Lançamento";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TextBox edtCodCta;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnCta;
        private System.Windows.Forms.TextBox edtDescCta;
        private System.Windows.Forms.Label lblCta;
        public System.Windows.Forms.TextBox edtCodPjAtiv;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnPjAtiv;
        private System.Windows.Forms.TextBox edtDescUODest;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblValor;
        public System.Windows.Forms.TextBox edtValor;
        public System.Windows.Forms.TextBox edtUODest;
        public System.Windows.Forms.Label lblUOOrigem;

    }
}
