namespace Folha.forms
{
    partial class frmCadInss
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
            this.edtInicio = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.edtLimite = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtPercent = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtInicio);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtLimite);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtPercent);
            this.panel1.Size = new System.Drawing.Size(435, 112);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 120);
            this.panel2.Size = new System.Drawing.Size(435, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Início:";
            this.label1.Name = "label1";
            // 
            // edtInicio
            // 
            this.edtInicio.DataField = null;
            this.edtInicio.Location = new System.Drawing.Point(160, 8);
            this.edtInicio.Mask = "99/99/9999";
            this.edtInicio.ObjSource = null;
            this.edtInicio.RemMask = false;
            this.edtInicio.Size = new System.Drawing.Size(100, 23);
            this.edtInicio.TabIndex = 2;
            this.edtInicio.Name = "edtInicio";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 44);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Limite da faixa:";
            this.label2.Name = "label2";
            // 
            // edtLimite
            // 
            this.edtLimite.DataField = null;
            this.edtLimite.Location = new System.Drawing.Point(160, 40);
            this.edtLimite.ObjSource = null;
            this.edtLimite.Size = new System.Drawing.Size(120, 23);
            this.edtLimite.TabIndex = 4;
            this.edtLimite.Name = "edtLimite";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 76);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Alíquota (%):";
            this.label3.Name = "label3";
            // 
            // edtPercent
            // 
            this.edtPercent.DataField = null;
            this.edtPercent.Location = new System.Drawing.Point(160, 72);
            this.edtPercent.ObjSource = null;
            this.edtPercent.Size = new System.Drawing.Size(120, 23);
            this.edtPercent.TabIndex = 6;
            this.edtPercent.Name = "edtPercent";
            // 
            // frmCadInss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 156);
            this.Name = "frmCadInss";
            this.Text = "Faixa da tabela do INSS";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtInicio;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtLimite;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtPercent;
    }
}
