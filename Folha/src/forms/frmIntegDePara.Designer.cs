namespace Folha.forms
{
    partial class frmIntegDePara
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntegDePara));
            this.edtCodPara = new System.Windows.Forms.TextBox();
            this.btnPara = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescPara = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtDescAtual = new System.Windows.Forms.TextBox();
            this.lblVlrAtual = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(517, 5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(617, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 259);
            this.panel2.Size = new System.Drawing.Size(721, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtCodPara);
            this.panel1.Controls.Add(this.btnPara);
            this.panel1.Controls.Add(this.edtDescPara);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDescAtual);
            this.panel1.Controls.Add(this.lblVlrAtual);
            this.panel1.Size = new System.Drawing.Size(721, 247);
            // 
            // edtCodPara
            // 
            this.edtCodPara.BackColor = System.Drawing.Color.White;
            this.edtCodPara.Location = new System.Drawing.Point(40, 174);
            this.edtCodPara.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodPara.Name = "edtCodPara";
            this.edtCodPara.ReadOnly = true;
            this.edtCodPara.Size = new System.Drawing.Size(86, 27);
            this.edtCodPara.TabIndex = 135;
            // 
            // btnPara
            // 
            this.btnPara.CpoCodigo = null;
            this.btnPara.CpoDescricao = null;
            this.btnPara.Image = ((System.Drawing.Image)(resources.GetObject("btnPara.Image")));
            this.btnPara.IndxCpoCodRet = 0;
            this.btnPara.IndxCpoDescRet = 0;
            this.btnPara.Location = new System.Drawing.Point(134, 146);
            this.btnPara.Margin = new System.Windows.Forms.Padding(4);
            this.btnPara.Name = "btnPara";
            this.btnPara.ObjConsSimples = null;
            this.btnPara.ObjConsulta = null;
            this.btnPara.Objetos = null;
            this.btnPara.Size = new System.Drawing.Size(30, 27);
            this.btnPara.TabIndex = 138;
            this.btnPara.TabStop = false;
            this.btnPara.UseVisualStyleBackColor = true;
            this.btnPara.WherCons = "";
            this.btnPara.Click += new System.EventHandler(this.btnPara_Click);
            // 
            // edtDescPara
            // 
            this.edtDescPara.Location = new System.Drawing.Point(126, 174);
            this.edtDescPara.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescPara.Name = "edtDescPara";
            this.edtDescPara.ReadOnly = true;
            this.edtDescPara.Size = new System.Drawing.Size(559, 27);
            this.edtDescPara.TabIndex = 136;
            this.edtDescPara.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 150);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 21);
            this.label1.TabIndex = 137;
            this.label1.Text = "Alterar para:";
            // 
            // edtDescAtual
            // 
            this.edtDescAtual.Location = new System.Drawing.Point(36, 58);
            this.edtDescAtual.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescAtual.Name = "edtDescAtual";
            this.edtDescAtual.ReadOnly = true;
            this.edtDescAtual.Size = new System.Drawing.Size(649, 27);
            this.edtDescAtual.TabIndex = 133;
            this.edtDescAtual.TabStop = false;
            // 
            // lblVlrAtual
            // 
            this.lblVlrAtual.AutoSize = true;
            this.lblVlrAtual.Location = new System.Drawing.Point(32, 33);
            this.lblVlrAtual.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVlrAtual.Name = "lblVlrAtual";
            this.lblVlrAtual.Size = new System.Drawing.Size(96, 21);
            this.lblVlrAtual.TabIndex = 134;
            this.lblVlrAtual.Text = "Valor atual:";
            // 
            // frmIntegDePara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 302);
            this.Name = "frmIntegDePara";
            this.Text = "Alteração cadastral";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TextBox edtCodPara;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnPara;
        private System.Windows.Forms.TextBox edtDescPara;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblVlrAtual;
        public System.Windows.Forms.TextBox edtDescAtual;
    }
}
