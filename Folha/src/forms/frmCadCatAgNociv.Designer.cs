namespace Folha.forms
{
    partial class frmCadCatAgNociv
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
            this.lbl_edtMatricula = new System.Windows.Forms.Label();
            this.edtMatricula = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtDataInic = new System.Windows.Forms.Label();
            this.edtDataInic = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtAgente = new System.Windows.Forms.Label();
            this.edtAgente = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTpAval = new System.Windows.Forms.Label();
            this.edtTpAval = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtAtivid = new System.Windows.Forms.Label();
            this.edtAtivid = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtObs = new System.Windows.Forms.Label();
            this.edtObs = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_lblCodigo);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.lbl_edtMatricula);
            this.panel1.Controls.Add(this.edtMatricula);
            this.panel1.Controls.Add(this.lbl_edtDataInic);
            this.panel1.Controls.Add(this.edtDataInic);
            this.panel1.Controls.Add(this.lbl_edtAgente);
            this.panel1.Controls.Add(this.edtAgente);
            this.panel1.Controls.Add(this.lbl_edtTpAval);
            this.panel1.Controls.Add(this.edtTpAval);
            this.panel1.Controls.Add(this.lbl_edtAtivid);
            this.panel1.Controls.Add(this.edtAtivid);
            this.panel1.Controls.Add(this.lbl_edtObs);
            this.panel1.Controls.Add(this.edtObs);
            this.panel1.Size = new System.Drawing.Size(520, 350);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 358);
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
            // lbl_edtMatricula
            // 
            this.lbl_edtMatricula.AutoSize = true;
            this.lbl_edtMatricula.Location = new System.Drawing.Point(10, 54);
            this.lbl_edtMatricula.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtMatricula.TabIndex = 2;
            this.lbl_edtMatricula.Text = "Matrícula:";
            this.lbl_edtMatricula.Name = "lbl_edtMatricula";
            // 
            // edtMatricula
            // 
            this.edtMatricula.DataField = null;
            this.edtMatricula.Location = new System.Drawing.Point(12, 72);
            this.edtMatricula.ObjSource = null;
            this.edtMatricula.Size = new System.Drawing.Size(120, 23);
            this.edtMatricula.TabIndex = 3;
            this.edtMatricula.Name = "edtMatricula";
            // 
            // lbl_edtDataInic
            // 
            this.lbl_edtDataInic.AutoSize = true;
            this.lbl_edtDataInic.Location = new System.Drawing.Point(10, 102);
            this.lbl_edtDataInic.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtDataInic.TabIndex = 4;
            this.lbl_edtDataInic.Text = "Início da exposição:";
            this.lbl_edtDataInic.Name = "lbl_edtDataInic";
            // 
            // edtDataInic
            // 
            this.edtDataInic.DataField = null;
            this.edtDataInic.Location = new System.Drawing.Point(12, 120);
            this.edtDataInic.Mask = "99/99/9999";
            this.edtDataInic.ObjSource = null;
            this.edtDataInic.RemMask = false;
            this.edtDataInic.Size = new System.Drawing.Size(140, 23);
            this.edtDataInic.TabIndex = 5;
            this.edtDataInic.Name = "edtDataInic";
            // 
            // lbl_edtAgente
            // 
            this.lbl_edtAgente.AutoSize = true;
            this.lbl_edtAgente.Location = new System.Drawing.Point(10, 150);
            this.lbl_edtAgente.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtAgente.TabIndex = 6;
            this.lbl_edtAgente.Text = "Código do agente nocivo (tabela 24):";
            this.lbl_edtAgente.Name = "lbl_edtAgente";
            // 
            // edtAgente
            // 
            this.edtAgente.DataField = null;
            this.edtAgente.Location = new System.Drawing.Point(12, 168);
            this.edtAgente.ObjSource = null;
            this.edtAgente.Size = new System.Drawing.Size(120, 23);
            this.edtAgente.TabIndex = 7;
            this.edtAgente.Name = "edtAgente";
            // 
            // lbl_edtTpAval
            // 
            this.lbl_edtTpAval.AutoSize = true;
            this.lbl_edtTpAval.Location = new System.Drawing.Point(10, 198);
            this.lbl_edtTpAval.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtTpAval.TabIndex = 8;
            this.lbl_edtTpAval.Text = "Tipo de avaliação (1-Quantitativa, 2-Qualitativa):";
            this.lbl_edtTpAval.Name = "lbl_edtTpAval";
            // 
            // edtTpAval
            // 
            this.edtTpAval.DataField = null;
            this.edtTpAval.Location = new System.Drawing.Point(12, 216);
            this.edtTpAval.ObjSource = null;
            this.edtTpAval.Size = new System.Drawing.Size(40, 23);
            this.edtTpAval.TabIndex = 9;
            this.edtTpAval.Name = "edtTpAval";
            // 
            // lbl_edtAtivid
            // 
            this.lbl_edtAtivid.AutoSize = true;
            this.lbl_edtAtivid.Location = new System.Drawing.Point(10, 246);
            this.lbl_edtAtivid.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtAtivid.TabIndex = 10;
            this.lbl_edtAtivid.Text = "Descrição das atividades:";
            this.lbl_edtAtivid.Name = "lbl_edtAtivid";
            // 
            // edtAtivid
            // 
            this.edtAtivid.DataField = null;
            this.edtAtivid.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtAtivid.Location = new System.Drawing.Point(12, 264);
            this.edtAtivid.ObjSource = null;
            this.edtAtivid.Size = new System.Drawing.Size(480, 23);
            this.edtAtivid.TabIndex = 11;
            this.edtAtivid.Name = "edtAtivid";
            // 
            // lbl_edtObs
            // 
            this.lbl_edtObs.AutoSize = true;
            this.lbl_edtObs.Location = new System.Drawing.Point(10, 294);
            this.lbl_edtObs.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtObs.TabIndex = 12;
            this.lbl_edtObs.Text = "Observação:";
            this.lbl_edtObs.Name = "lbl_edtObs";
            // 
            // edtObs
            // 
            this.edtObs.DataField = null;
            this.edtObs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtObs.Location = new System.Drawing.Point(12, 312);
            this.edtObs.ObjSource = null;
            this.edtObs.Size = new System.Drawing.Size(480, 23);
            this.edtObs.TabIndex = 13;
            this.edtObs.Name = "edtObs";
            // 
            // frmCadCatAgNociv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 394);
            this.Name = "frmCadCatAgNociv";
            this.Text = "Exposição a agentes nocivos";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label lbl_edtMatricula;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatricula;
        private System.Windows.Forms.Label lbl_edtDataInic;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDataInic;
        private System.Windows.Forms.Label lbl_edtAgente;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtAgente;
        private System.Windows.Forms.Label lbl_edtTpAval;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTpAval;
        private System.Windows.Forms.Label lbl_edtAtivid;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtAtivid;
        private System.Windows.Forms.Label lbl_edtObs;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObs;
    }
}
