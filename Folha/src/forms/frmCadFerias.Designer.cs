namespace Folha.forms
{
    partial class frmCadFerias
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
            this.lblMatric = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.lblNome = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtAquiInic = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.edtAquiFinal = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edtGozoInic = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.edtGozoFinal = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.gbAtivo = new System.Windows.Forms.GroupBox();
            this.rbAtivo_1 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbAtivo_2 = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.lblResumo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.edtObserv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbAtivo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblMatric);
            this.panel1.Controls.Add(this.lblNome);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtAquiInic);
            this.panel1.Controls.Add(this.edtAquiFinal);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtGozoInic);
            this.panel1.Controls.Add(this.edtGozoFinal);
            this.panel1.Controls.Add(this.gbAtivo);
            this.panel1.Controls.Add(this.lblResumo);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtObserv);
            this.panel1.Size = new System.Drawing.Size(552, 272);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 280);
            this.panel2.Size = new System.Drawing.Size(552, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Matrícula:";
            this.label1.Name = "label1";
            // 
            // lblMatric
            // 
            this.lblMatric.DataField = null;
            this.lblMatric.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMatric.Location = new System.Drawing.Point(12, 26);
            this.lblMatric.ObjSource = null;
            this.lblMatric.Size = new System.Drawing.Size(110, 21);
            this.lblMatric.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMatric.Name = "lblMatric";
            // 
            // lblNome
            // 
            this.lblNome.Location = new System.Drawing.Point(130, 28);
            this.lblNome.Size = new System.Drawing.Size(400, 18);
            this.lblNome.TabIndex = 2;
            this.lblNome.Name = "lblNome";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 58);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Período aquisitivo:";
            this.label2.Name = "label2";
            // 
            // edtAquiInic
            // 
            this.edtAquiInic.DataField = null;
            this.edtAquiInic.Location = new System.Drawing.Point(12, 76);
            this.edtAquiInic.Mask = "99/99/9999";
            this.edtAquiInic.ObjSource = null;
            this.edtAquiInic.RemMask = false;
            this.edtAquiInic.Size = new System.Drawing.Size(100, 23);
            this.edtAquiInic.TabIndex = 4;
            this.edtAquiInic.Name = "edtAquiInic";
            // 
            // edtAquiFinal
            // 
            this.edtAquiFinal.DataField = null;
            this.edtAquiFinal.Location = new System.Drawing.Point(122, 76);
            this.edtAquiFinal.Mask = "99/99/9999";
            this.edtAquiFinal.ObjSource = null;
            this.edtAquiFinal.RemMask = false;
            this.edtAquiFinal.Size = new System.Drawing.Size(100, 23);
            this.edtAquiFinal.TabIndex = 5;
            this.edtAquiFinal.Name = "edtAquiFinal";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(250, 58);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Período de gozo:";
            this.label3.Name = "label3";
            // 
            // edtGozoInic
            // 
            this.edtGozoInic.DataField = null;
            this.edtGozoInic.Location = new System.Drawing.Point(252, 76);
            this.edtGozoInic.Mask = "99/99/9999";
            this.edtGozoInic.ObjSource = null;
            this.edtGozoInic.RemMask = false;
            this.edtGozoInic.Size = new System.Drawing.Size(100, 23);
            this.edtGozoInic.TabIndex = 7;
            this.edtGozoInic.Name = "edtGozoInic";
            // 
            // edtGozoFinal
            // 
            this.edtGozoFinal.DataField = null;
            this.edtGozoFinal.Location = new System.Drawing.Point(362, 76);
            this.edtGozoFinal.Mask = "99/99/9999";
            this.edtGozoFinal.ObjSource = null;
            this.edtGozoFinal.RemMask = false;
            this.edtGozoFinal.Size = new System.Drawing.Size(100, 23);
            this.edtGozoFinal.TabIndex = 8;
            this.edtGozoFinal.Name = "edtGozoFinal";
            // 
            // gbAtivo
            // 
            this.gbAtivo.Controls.Add(this.rbAtivo_1);
            this.gbAtivo.Controls.Add(this.rbAtivo_2);
            this.gbAtivo.Location = new System.Drawing.Point(10, 110);
            this.gbAtivo.Size = new System.Drawing.Size(300, 54);
            this.gbAtivo.TabIndex = 9;
            this.gbAtivo.TabStop = false;
            this.gbAtivo.Text = "Situação do período:";
            this.gbAtivo.Name = "gbAtivo";
            // 
            // rbAtivo_1
            // 
            this.rbAtivo_1.AutoSize = true;
            this.rbAtivo_1.DataField = null;
            this.rbAtivo_1.Location = new System.Drawing.Point(12, 22);
            this.rbAtivo_1.ObjSource = null;
            this.rbAtivo_1.Size = new System.Drawing.Size(100, 20);
            this.rbAtivo_1.TabIndex = 10;
            this.rbAtivo_1.Text = "Aberto";
            this.rbAtivo_1.UseVisualStyleBackColor = true;
            this.rbAtivo_1.VlrChecked = "1";
            this.rbAtivo_1.Name = "rbAtivo_1";
            // 
            // rbAtivo_2
            // 
            this.rbAtivo_2.AutoSize = true;
            this.rbAtivo_2.DataField = null;
            this.rbAtivo_2.Location = new System.Drawing.Point(140, 22);
            this.rbAtivo_2.ObjSource = null;
            this.rbAtivo_2.Size = new System.Drawing.Size(100, 20);
            this.rbAtivo_2.TabIndex = 11;
            this.rbAtivo_2.Text = "Fechado";
            this.rbAtivo_2.UseVisualStyleBackColor = true;
            this.rbAtivo_2.VlrChecked = "2";
            this.rbAtivo_2.Name = "rbAtivo_2";
            // 
            // lblResumo
            // 
            this.lblResumo.Location = new System.Drawing.Point(320, 130);
            this.lblResumo.Size = new System.Drawing.Size(220, 18);
            this.lblResumo.TabIndex = 12;
            this.lblResumo.Name = "lblResumo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 172);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "Observação:";
            this.label4.Name = "label4";
            // 
            // edtObserv
            // 
            this.edtObserv.DataField = null;
            this.edtObserv.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtObserv.Location = new System.Drawing.Point(12, 190);
            this.edtObserv.ObjSource = null;
            this.edtObserv.Size = new System.Drawing.Size(526, 70);
            this.edtObserv.TabIndex = 14;
            this.edtObserv.Multiline = true;
            this.edtObserv.Name = "edtObserv";
            // 
            // frmCadFerias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 316);
            this.Name = "frmCadFerias";
            this.Text = "Período de Férias";
            this.gbAtivo.ResumeLayout(false);
            this.gbAtivo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblMatric;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtAquiInic;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtAquiFinal;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtGozoInic;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtGozoFinal;
        private System.Windows.Forms.GroupBox gbAtivo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbAtivo_1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbAtivo_2;
        private System.Windows.Forms.Label lblResumo;
        private System.Windows.Forms.Label label4;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObserv;
    }
}
