namespace Folha.forms
{
    partial class frmCadCat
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
            this.lbl_edtData = new System.Windows.Forms.Label();
            this.edtData = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.lbl_edtHora = new System.Windows.Forms.Label();
            this.edtHora = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTipoAcid = new System.Windows.Forms.Label();
            this.edtTipoAcid = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtNrCat = new System.Windows.Forms.Label();
            this.edtNrCat = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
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
            this.panel1.Controls.Add(this.lbl_edtData);
            this.panel1.Controls.Add(this.edtData);
            this.panel1.Controls.Add(this.lbl_edtHora);
            this.panel1.Controls.Add(this.edtHora);
            this.panel1.Controls.Add(this.lbl_edtTipoAcid);
            this.panel1.Controls.Add(this.edtTipoAcid);
            this.panel1.Controls.Add(this.lbl_edtNrCat);
            this.panel1.Controls.Add(this.edtNrCat);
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
            // lbl_edtData
            // 
            this.lbl_edtData.AutoSize = true;
            this.lbl_edtData.Location = new System.Drawing.Point(10, 102);
            this.lbl_edtData.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtData.TabIndex = 4;
            this.lbl_edtData.Text = "Data do acidente:";
            this.lbl_edtData.Name = "lbl_edtData";
            // 
            // edtData
            // 
            this.edtData.DataField = null;
            this.edtData.Location = new System.Drawing.Point(12, 120);
            this.edtData.Mask = "99/99/9999";
            this.edtData.ObjSource = null;
            this.edtData.RemMask = false;
            this.edtData.Size = new System.Drawing.Size(140, 23);
            this.edtData.TabIndex = 5;
            this.edtData.Name = "edtData";
            // 
            // lbl_edtHora
            // 
            this.lbl_edtHora.AutoSize = true;
            this.lbl_edtHora.Location = new System.Drawing.Point(10, 150);
            this.lbl_edtHora.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtHora.TabIndex = 6;
            this.lbl_edtHora.Text = "Hora:";
            this.lbl_edtHora.Name = "lbl_edtHora";
            // 
            // edtHora
            // 
            this.edtHora.DataField = null;
            this.edtHora.Location = new System.Drawing.Point(12, 168);
            this.edtHora.ObjSource = null;
            this.edtHora.Size = new System.Drawing.Size(60, 23);
            this.edtHora.TabIndex = 7;
            this.edtHora.Name = "edtHora";
            // 
            // lbl_edtTipoAcid
            // 
            this.lbl_edtTipoAcid.AutoSize = true;
            this.lbl_edtTipoAcid.Location = new System.Drawing.Point(10, 198);
            this.lbl_edtTipoAcid.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtTipoAcid.TabIndex = 8;
            this.lbl_edtTipoAcid.Text = "Tipo do acidente:";
            this.lbl_edtTipoAcid.Name = "lbl_edtTipoAcid";
            // 
            // edtTipoAcid
            // 
            this.edtTipoAcid.DataField = null;
            this.edtTipoAcid.Location = new System.Drawing.Point(12, 216);
            this.edtTipoAcid.ObjSource = null;
            this.edtTipoAcid.Size = new System.Drawing.Size(60, 23);
            this.edtTipoAcid.TabIndex = 9;
            this.edtTipoAcid.Name = "edtTipoAcid";
            // 
            // lbl_edtNrCat
            // 
            this.lbl_edtNrCat.AutoSize = true;
            this.lbl_edtNrCat.Location = new System.Drawing.Point(10, 246);
            this.lbl_edtNrCat.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtNrCat.TabIndex = 10;
            this.lbl_edtNrCat.Text = "Número da CAT:";
            this.lbl_edtNrCat.Name = "lbl_edtNrCat";
            // 
            // edtNrCat
            // 
            this.edtNrCat.DataField = null;
            this.edtNrCat.Location = new System.Drawing.Point(12, 264);
            this.edtNrCat.ObjSource = null;
            this.edtNrCat.Size = new System.Drawing.Size(200, 23);
            this.edtNrCat.TabIndex = 11;
            this.edtNrCat.Name = "edtNrCat";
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
            // frmCadCat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 394);
            this.Name = "frmCadCat";
            this.Text = "Comunicação de Acidente de Trabalho";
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
        private System.Windows.Forms.Label lbl_edtData;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtData;
        private System.Windows.Forms.Label lbl_edtHora;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtHora;
        private System.Windows.Forms.Label lbl_edtTipoAcid;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipoAcid;
        private System.Windows.Forms.Label lbl_edtNrCat;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNrCat;
        private System.Windows.Forms.Label lbl_edtObs;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObs;
    }
}
