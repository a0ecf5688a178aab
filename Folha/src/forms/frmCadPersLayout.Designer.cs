namespace Folha.forms
{
    partial class frmCadPersLayout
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
            this.lbl_edtBanco = new System.Windows.Forms.Label();
            this.edtBanco = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTpLinha = new System.Windows.Forms.Label();
            this.edtTpLinha = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtInicio = new System.Windows.Forms.Label();
            this.edtInicio = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtFim = new System.Windows.Forms.Label();
            this.edtFim = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtVlrAtual = new System.Windows.Forms.Label();
            this.edtVlrAtual = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtVlrNovo = new System.Windows.Forms.Label();
            this.edtVlrNovo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtObs = new System.Windows.Forms.Label();
            this.edtObs = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_edtBanco);
            this.panel1.Controls.Add(this.edtBanco);
            this.panel1.Controls.Add(this.lbl_edtTpLinha);
            this.panel1.Controls.Add(this.edtTpLinha);
            this.panel1.Controls.Add(this.lbl_edtInicio);
            this.panel1.Controls.Add(this.edtInicio);
            this.panel1.Controls.Add(this.lbl_edtFim);
            this.panel1.Controls.Add(this.edtFim);
            this.panel1.Controls.Add(this.lbl_edtVlrAtual);
            this.panel1.Controls.Add(this.edtVlrAtual);
            this.panel1.Controls.Add(this.lbl_edtVlrNovo);
            this.panel1.Controls.Add(this.edtVlrNovo);
            this.panel1.Controls.Add(this.lbl_edtObs);
            this.panel1.Controls.Add(this.edtObs);
            this.panel1.Size = new System.Drawing.Size(520, 352);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 360);
            this.panel2.Size = new System.Drawing.Size(520, 32);
            // 
            // lbl_edtBanco
            // 
            this.lbl_edtBanco.AutoSize = true;
            this.lbl_edtBanco.Location = new System.Drawing.Point(10, 8);
            this.lbl_edtBanco.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtBanco.TabIndex = 1;
            this.lbl_edtBanco.Text = "Banco:";
            this.lbl_edtBanco.Name = "lbl_edtBanco";
            // 
            // edtBanco
            // 
            this.edtBanco.DataField = null;
            this.edtBanco.Location = new System.Drawing.Point(12, 26);
            this.edtBanco.ObjSource = null;
            this.edtBanco.Size = new System.Drawing.Size(60, 23);
            this.edtBanco.TabIndex = 2;
            this.edtBanco.Name = "edtBanco";
            // 
            // lbl_edtTpLinha
            // 
            this.lbl_edtTpLinha.AutoSize = true;
            this.lbl_edtTpLinha.Location = new System.Drawing.Point(10, 56);
            this.lbl_edtTpLinha.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtTpLinha.TabIndex = 3;
            this.lbl_edtTpLinha.Text = "Tipo da linha (registro):";
            this.lbl_edtTpLinha.Name = "lbl_edtTpLinha";
            // 
            // edtTpLinha
            // 
            this.edtTpLinha.DataField = null;
            this.edtTpLinha.Location = new System.Drawing.Point(12, 74);
            this.edtTpLinha.ObjSource = null;
            this.edtTpLinha.Size = new System.Drawing.Size(40, 23);
            this.edtTpLinha.TabIndex = 4;
            this.edtTpLinha.Name = "edtTpLinha";
            // 
            // lbl_edtInicio
            // 
            this.lbl_edtInicio.AutoSize = true;
            this.lbl_edtInicio.Location = new System.Drawing.Point(10, 104);
            this.lbl_edtInicio.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtInicio.TabIndex = 5;
            this.lbl_edtInicio.Text = "Posição inicial:";
            this.lbl_edtInicio.Name = "lbl_edtInicio";
            // 
            // edtInicio
            // 
            this.edtInicio.DataField = null;
            this.edtInicio.Location = new System.Drawing.Point(12, 122);
            this.edtInicio.ObjSource = null;
            this.edtInicio.Size = new System.Drawing.Size(60, 23);
            this.edtInicio.TabIndex = 6;
            this.edtInicio.Name = "edtInicio";
            // 
            // lbl_edtFim
            // 
            this.lbl_edtFim.AutoSize = true;
            this.lbl_edtFim.Location = new System.Drawing.Point(10, 152);
            this.lbl_edtFim.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtFim.TabIndex = 7;
            this.lbl_edtFim.Text = "Posição final:";
            this.lbl_edtFim.Name = "lbl_edtFim";
            // 
            // edtFim
            // 
            this.edtFim.DataField = null;
            this.edtFim.Location = new System.Drawing.Point(12, 170);
            this.edtFim.ObjSource = null;
            this.edtFim.Size = new System.Drawing.Size(60, 23);
            this.edtFim.TabIndex = 8;
            this.edtFim.Name = "edtFim";
            // 
            // lbl_edtVlrAtual
            // 
            this.lbl_edtVlrAtual.AutoSize = true;
            this.lbl_edtVlrAtual.Location = new System.Drawing.Point(10, 200);
            this.lbl_edtVlrAtual.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtVlrAtual.TabIndex = 9;
            this.lbl_edtVlrAtual.Text = "Valor atual:";
            this.lbl_edtVlrAtual.Name = "lbl_edtVlrAtual";
            // 
            // edtVlrAtual
            // 
            this.edtVlrAtual.DataField = null;
            this.edtVlrAtual.Location = new System.Drawing.Point(12, 218);
            this.edtVlrAtual.ObjSource = null;
            this.edtVlrAtual.Size = new System.Drawing.Size(300, 23);
            this.edtVlrAtual.TabIndex = 10;
            this.edtVlrAtual.Name = "edtVlrAtual";
            // 
            // lbl_edtVlrNovo
            // 
            this.lbl_edtVlrNovo.AutoSize = true;
            this.lbl_edtVlrNovo.Location = new System.Drawing.Point(10, 248);
            this.lbl_edtVlrNovo.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtVlrNovo.TabIndex = 11;
            this.lbl_edtVlrNovo.Text = "Novo valor:";
            this.lbl_edtVlrNovo.Name = "lbl_edtVlrNovo";
            // 
            // edtVlrNovo
            // 
            this.edtVlrNovo.DataField = null;
            this.edtVlrNovo.Location = new System.Drawing.Point(12, 266);
            this.edtVlrNovo.ObjSource = null;
            this.edtVlrNovo.Size = new System.Drawing.Size(300, 23);
            this.edtVlrNovo.TabIndex = 12;
            this.edtVlrNovo.Name = "edtVlrNovo";
            // 
            // lbl_edtObs
            // 
            this.lbl_edtObs.AutoSize = true;
            this.lbl_edtObs.Location = new System.Drawing.Point(10, 296);
            this.lbl_edtObs.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtObs.TabIndex = 13;
            this.lbl_edtObs.Text = "Observação:";
            this.lbl_edtObs.Name = "lbl_edtObs";
            // 
            // edtObs
            // 
            this.edtObs.DataField = null;
            this.edtObs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtObs.Location = new System.Drawing.Point(12, 314);
            this.edtObs.ObjSource = null;
            this.edtObs.Size = new System.Drawing.Size(480, 23);
            this.edtObs.TabIndex = 14;
            this.edtObs.Name = "edtObs";
            // 
            // frmCadPersLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 396);
            this.Name = "frmCadPersLayout";
            this.Text = "Personalização de leiaute bancário";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_edtBanco;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtBanco;
        private System.Windows.Forms.Label lbl_edtTpLinha;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTpLinha;
        private System.Windows.Forms.Label lbl_edtInicio;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtInicio;
        private System.Windows.Forms.Label lbl_edtFim;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtFim;
        private System.Windows.Forms.Label lbl_edtVlrAtual;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtVlrAtual;
        private System.Windows.Forms.Label lbl_edtVlrNovo;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtVlrNovo;
        private System.Windows.Forms.Label lbl_edtObs;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObs;
    }
}
