namespace Folha.forms
{
    partial class frmCadIrrf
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
            this.label4 = new System.Windows.Forms.Label();
            this.edtDeducao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtDepend = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.edtDedSimpl = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtDed65Anos = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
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
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtDeducao);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtDepend);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtDedSimpl);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtDed65Anos);
            this.panel1.Size = new System.Drawing.Size(435, 240);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 248);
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
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 108);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Parcela a deduzir:";
            this.label4.Name = "label4";
            // 
            // edtDeducao
            // 
            this.edtDeducao.DataField = null;
            this.edtDeducao.Location = new System.Drawing.Point(160, 104);
            this.edtDeducao.ObjSource = null;
            this.edtDeducao.Size = new System.Drawing.Size(120, 23);
            this.edtDeducao.TabIndex = 8;
            this.edtDeducao.Name = "edtDeducao";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 140);
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "Dedução por dependente:";
            this.label5.Name = "label5";
            // 
            // edtDepend
            // 
            this.edtDepend.DataField = null;
            this.edtDepend.Location = new System.Drawing.Point(160, 136);
            this.edtDepend.ObjSource = null;
            this.edtDepend.Size = new System.Drawing.Size(120, 23);
            this.edtDepend.TabIndex = 10;
            this.edtDepend.Name = "edtDepend";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 172);
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 11;
            this.label6.Text = "Desconto simplificado:";
            this.label6.Name = "label6";
            // 
            // edtDedSimpl
            // 
            this.edtDedSimpl.DataField = null;
            this.edtDedSimpl.Location = new System.Drawing.Point(160, 168);
            this.edtDedSimpl.ObjSource = null;
            this.edtDedSimpl.Size = new System.Drawing.Size(120, 23);
            this.edtDedSimpl.TabIndex = 12;
            this.edtDedSimpl.Name = "edtDedSimpl";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 204);
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 13;
            this.label7.Text = "Dedução 65 anos:";
            this.label7.Name = "label7";
            // 
            // edtDed65Anos
            // 
            this.edtDed65Anos.DataField = null;
            this.edtDed65Anos.Location = new System.Drawing.Point(160, 200);
            this.edtDed65Anos.ObjSource = null;
            this.edtDed65Anos.Size = new System.Drawing.Size(120, 23);
            this.edtDed65Anos.TabIndex = 14;
            this.edtDed65Anos.Name = "edtDed65Anos";
            // 
            // frmCadIrrf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 284);
            this.Name = "frmCadIrrf";
            this.Text = "Faixa da tabela do IRRF";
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
        private System.Windows.Forms.Label label4;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDeducao;
        private System.Windows.Forms.Label label5;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDepend;
        private System.Windows.Forms.Label label6;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDedSimpl;
        private System.Windows.Forms.Label label7;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDed65Anos;
    }
}
