namespace Folha.forms {
    partial class frmCadQualif {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.label4 = new System.Windows.Forms.Label();
            this.edtCH = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.edtCurso = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.edtFinal = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.edtInic = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtInstituicao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtProm_Parc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.gb_TipDefic = new System.Windows.Forms.GroupBox();
            this.Cert_Confer = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cert_Congres = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cert_Seminar = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cert_Treinamen = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.Cert_Curso = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.edtRegist = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtLivro = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label8 = new System.Windows.Forms.Label();
            this.edtFolha = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gb_TipDefic.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(248, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(35, -13);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(319, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(248, -13);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(319, -13);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(390, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtFolha);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtLivro);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtRegist);
            this.panel1.Controls.Add(this.gb_TipDefic);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtProm_Parc);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtInstituicao);
            this.panel1.Controls.Add(this.edtFinal);
            this.panel1.Controls.Add(this.edtInic);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtCH);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtCurso);
            this.panel1.Size = new System.Drawing.Size(471, 291);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 300);
            this.panel2.Size = new System.Drawing.Size(471, 32);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(367, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 16);
            this.label4.TabIndex = 133;
            this.label4.Text = "Carga Horária:";
            // 
            // edtCH
            // 
            this.edtCH.DataField = null;
            this.edtCH.Location = new System.Drawing.Point(370, 29);
            this.edtCH.Name = "edtCH";
            this.edtCH.ObjSource = null;
            this.edtCH.Size = new System.Drawing.Size(90, 23);
            this.edtCH.TabIndex = 131;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 16);
            this.label3.TabIndex = 132;
            this.label3.Text = "Curso/Evento:";
            // 
            // edtCurso
            // 
            this.edtCurso.DataField = null;
            this.edtCurso.Location = new System.Drawing.Point(10, 29);
            this.edtCurso.Name = "edtCurso";
            this.edtCurso.ObjSource = null;
            this.edtCurso.Size = new System.Drawing.Size(351, 23);
            this.edtCurso.TabIndex = 130;
            // 
            // edtFinal
            // 
            this.edtFinal.DataField = null;
            this.edtFinal.Location = new System.Drawing.Point(84, 75);
            this.edtFinal.Mask = "99/99/9999";
            this.edtFinal.Name = "edtFinal";
            this.edtFinal.ObjSource = null;
            this.edtFinal.RemMask = false;
            this.edtFinal.Size = new System.Drawing.Size(77, 23);
            this.edtFinal.TabIndex = 135;
            // 
            // edtInic
            // 
            this.edtInic.DataField = null;
            this.edtInic.Location = new System.Drawing.Point(10, 75);
            this.edtInic.Mask = "99/99/9999";
            this.edtInic.Name = "edtInic";
            this.edtInic.ObjSource = null;
            this.edtInic.RemMask = false;
            this.edtInic.Size = new System.Drawing.Size(77, 23);
            this.edtInic.TabIndex = 134;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 136;
            this.label1.Text = "Período:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(172, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 16);
            this.label2.TabIndex = 138;
            this.label2.Text = "Instituicão:";
            // 
            // edtInstituicao
            // 
            this.edtInstituicao.DataField = null;
            this.edtInstituicao.Location = new System.Drawing.Point(175, 75);
            this.edtInstituicao.Name = "edtInstituicao";
            this.edtInstituicao.ObjSource = null;
            this.edtInstituicao.Size = new System.Drawing.Size(285, 23);
            this.edtInstituicao.TabIndex = 137;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 16);
            this.label5.TabIndex = 140;
            this.label5.Text = "Promoção/Parceria:";
            // 
            // edtProm_Parc
            // 
            this.edtProm_Parc.DataField = null;
            this.edtProm_Parc.Location = new System.Drawing.Point(10, 126);
            this.edtProm_Parc.Name = "edtProm_Parc";
            this.edtProm_Parc.ObjSource = null;
            this.edtProm_Parc.Size = new System.Drawing.Size(450, 23);
            this.edtProm_Parc.TabIndex = 139;
            // 
            // gb_TipDefic
            // 
            this.gb_TipDefic.Controls.Add(this.Cert_Confer);
            this.gb_TipDefic.Controls.Add(this.Cert_Congres);
            this.gb_TipDefic.Controls.Add(this.Cert_Seminar);
            this.gb_TipDefic.Controls.Add(this.Cert_Treinamen);
            this.gb_TipDefic.Controls.Add(this.Cert_Curso);
            this.gb_TipDefic.Location = new System.Drawing.Point(10, 162);
            this.gb_TipDefic.Name = "gb_TipDefic";
            this.gb_TipDefic.Size = new System.Drawing.Size(450, 58);
            this.gb_TipDefic.TabIndex = 141;
            this.gb_TipDefic.TabStop = false;
            this.gb_TipDefic.Text = "Certificação:";
            // 
            // Cert_Confer
            // 
            this.Cert_Confer.DataField = null;
            this.Cert_Confer.Location = new System.Drawing.Point(317, 15);
            this.Cert_Confer.Name = "Cert_Confer";
            this.Cert_Confer.ObjSource = null;
            this.Cert_Confer.Size = new System.Drawing.Size(113, 21);
            this.Cert_Confer.TabIndex = 4;
            this.Cert_Confer.TabStop = true;
            this.Cert_Confer.Text = "Conferência";
            this.Cert_Confer.UseVisualStyleBackColor = true;
            this.Cert_Confer.VlrChecked = "5";
            // 
            // Cert_Congres
            // 
            this.Cert_Congres.DataField = null;
            this.Cert_Congres.Location = new System.Drawing.Point(166, 32);
            this.Cert_Congres.Name = "Cert_Congres";
            this.Cert_Congres.ObjSource = null;
            this.Cert_Congres.Size = new System.Drawing.Size(92, 23);
            this.Cert_Congres.TabIndex = 3;
            this.Cert_Congres.TabStop = true;
            this.Cert_Congres.Text = "Congresso";
            this.Cert_Congres.UseVisualStyleBackColor = true;
            this.Cert_Congres.VlrChecked = "4";
            // 
            // Cert_Seminar
            // 
            this.Cert_Seminar.DataField = null;
            this.Cert_Seminar.Location = new System.Drawing.Point(166, 15);
            this.Cert_Seminar.Name = "Cert_Seminar";
            this.Cert_Seminar.ObjSource = null;
            this.Cert_Seminar.Size = new System.Drawing.Size(92, 21);
            this.Cert_Seminar.TabIndex = 2;
            this.Cert_Seminar.TabStop = true;
            this.Cert_Seminar.Text = "Seminário";
            this.Cert_Seminar.UseVisualStyleBackColor = true;
            this.Cert_Seminar.VlrChecked = "3";
            // 
            // Cert_Treinamen
            // 
            this.Cert_Treinamen.DataField = null;
            this.Cert_Treinamen.Location = new System.Drawing.Point(10, 32);
            this.Cert_Treinamen.Name = "Cert_Treinamen";
            this.Cert_Treinamen.ObjSource = null;
            this.Cert_Treinamen.Size = new System.Drawing.Size(126, 23);
            this.Cert_Treinamen.TabIndex = 1;
            this.Cert_Treinamen.TabStop = true;
            this.Cert_Treinamen.Text = "Treinamento";
            this.Cert_Treinamen.UseVisualStyleBackColor = true;
            this.Cert_Treinamen.VlrChecked = "2";
            // 
            // Cert_Curso
            // 
            this.Cert_Curso.DataField = null;
            this.Cert_Curso.Location = new System.Drawing.Point(10, 15);
            this.Cert_Curso.Name = "Cert_Curso";
            this.Cert_Curso.ObjSource = null;
            this.Cert_Curso.Size = new System.Drawing.Size(126, 21);
            this.Cert_Curso.TabIndex = 0;
            this.Cert_Curso.TabStop = true;
            this.Cert_Curso.Text = "Curso";
            this.Cert_Curso.UseVisualStyleBackColor = true;
            this.Cert_Curso.VlrChecked = "1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 235);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 16);
            this.label6.TabIndex = 143;
            this.label6.Text = "Registro:";
            // 
            // edtRegist
            // 
            this.edtRegist.DataField = null;
            this.edtRegist.Location = new System.Drawing.Point(10, 253);
            this.edtRegist.Name = "edtRegist";
            this.edtRegist.ObjSource = null;
            this.edtRegist.Size = new System.Drawing.Size(240, 23);
            this.edtRegist.TabIndex = 142;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(260, 235);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 16);
            this.label7.TabIndex = 145;
            this.label7.Text = "Livro:";
            // 
            // edtLivro
            // 
            this.edtLivro.DataField = null;
            this.edtLivro.Location = new System.Drawing.Point(263, 253);
            this.edtLivro.Name = "edtLivro";
            this.edtLivro.ObjSource = null;
            this.edtLivro.Size = new System.Drawing.Size(90, 23);
            this.edtLivro.TabIndex = 144;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(367, 235);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 16);
            this.label8.TabIndex = 147;
            this.label8.Text = "Folha:";
            // 
            // edtFolha
            // 
            this.edtFolha.DataField = null;
            this.edtFolha.Location = new System.Drawing.Point(370, 253);
            this.edtFolha.Name = "edtFolha";
            this.edtFolha.ObjSource = null;
            this.edtFolha.Size = new System.Drawing.Size(90, 23);
            this.edtFolha.TabIndex = 146;
            // 
            // frmCadQualif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 336);
            this.Name = "frmCadQualif";
            this.Text = "Cadastro de Capacitação/Qualificação";
            this.Shown += new System.EventHandler(this.frmCadQualif_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.gb_TipDefic.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
