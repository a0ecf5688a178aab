#pragma warning disable 1591

namespace Folha.forms {
    partial class frmCadAval {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadAval));
            this.edtDescTpAval = new System.Windows.Forms.TextBox();
            this.edtCodTpAval = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.btnTpAval = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDtAval = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.edtFinal = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.edtInic = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbPassou_Nao = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbPassou_Sim = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.edtObs = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnNotAlc = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(216, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(3, -9);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(287, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(216, -9);
            this.btnExcluir.Visible = false;
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(287, -9);
            this.btnLocalizar.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtObs);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.edtFinal);
            this.panel1.Controls.Add(this.edtInic);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDtAval);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDescTpAval);
            this.panel1.Controls.Add(this.btnTpAval);
            this.panel1.Controls.Add(this.edtCodTpAval);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Size = new System.Drawing.Size(435, 333);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnNotAlc);
            this.panel2.Location = new System.Drawing.Point(3, 342);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNotAlc, 0);
            this.panel2.Controls.SetChildIndex(this.btnLocalizar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel2.Controls.SetChildIndex(this.btnCancelar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel2.Controls.SetChildIndex(this.btnSalvar, 0);
            // 
            // edtDescTpAval
            // 
            this.edtDescTpAval.Location = new System.Drawing.Point(75, 39);
            this.edtDescTpAval.Name = "edtDescTpAval";
            this.edtDescTpAval.ReadOnly = true;
            this.edtDescTpAval.Size = new System.Drawing.Size(342, 23);
            this.edtDescTpAval.TabIndex = 115;
            this.edtDescTpAval.TabStop = false;
            // 
            // edtCodTpAval
            // 
            this.edtCodTpAval.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodTpAval.DataField = null;
            this.edtCodTpAval.Location = new System.Drawing.Point(16, 39);
            this.edtCodTpAval.Name = "edtCodTpAval";
            this.edtCodTpAval.ObjSource = null;
            this.edtCodTpAval.Size = new System.Drawing.Size(60, 23);
            this.edtCodTpAval.TabIndex = 114;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 18);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(114, 16);
            this.label9.TabIndex = 116;
            this.label9.Text = "Tipo de Avaliação:";
            // 
            // btnTpAval
            // 
            this.btnTpAval.CpoCodigo = null;
            this.btnTpAval.CpoDescricao = null;
            this.btnTpAval.Image = ((System.Drawing.Image)(resources.GetObject("btnTpAval.Image")));
            this.btnTpAval.IndxCpoCodRet = 0;
            this.btnTpAval.IndxCpoDescRet = 0;
            this.btnTpAval.Location = new System.Drawing.Point(125, 12);
            this.btnTpAval.Name = "btnTpAval";
            this.btnTpAval.ObjConsSimples = null;
            this.btnTpAval.ObjConsulta = null;
            this.btnTpAval.Objetos = null;
            this.btnTpAval.Size = new System.Drawing.Size(23, 23);
            this.btnTpAval.TabIndex = 117;
            this.btnTpAval.TabStop = false;
            this.btnTpAval.UseVisualStyleBackColor = true;
            this.btnTpAval.WherCons = "";
            // 
            // edtDtAval
            // 
            this.edtDtAval.DataField = null;
            this.edtDtAval.Location = new System.Drawing.Point(16, 99);
            this.edtDtAval.Mask = "99/99/9999";
            this.edtDtAval.Name = "edtDtAval";
            this.edtDtAval.ObjSource = null;
            this.edtDtAval.RemMask = false;
            this.edtDtAval.Size = new System.Drawing.Size(77, 23);
            this.edtDtAval.TabIndex = 137;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 16);
            this.label1.TabIndex = 138;
            this.label1.Text = "Dt da Avaliação:";
            // 
            // edtFinal
            // 
            this.edtFinal.DataField = null;
            this.edtFinal.Location = new System.Drawing.Point(188, 99);
            this.edtFinal.Mask = "99/99/9999";
            this.edtFinal.Name = "edtFinal";
            this.edtFinal.ObjSource = null;
            this.edtFinal.RemMask = false;
            this.edtFinal.Size = new System.Drawing.Size(77, 23);
            this.edtFinal.TabIndex = 140;
            // 
            // edtInic
            // 
            this.edtInic.DataField = null;
            this.edtInic.Location = new System.Drawing.Point(114, 99);
            this.edtInic.Mask = "99/99/9999";
            this.edtInic.Name = "edtInic";
            this.edtInic.ObjSource = null;
            this.edtInic.RemMask = false;
            this.edtInic.Size = new System.Drawing.Size(77, 23);
            this.edtInic.TabIndex = 139;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(111, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 141;
            this.label2.Text = "Período:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbPassou_Nao);
            this.groupBox1.Controls.Add(this.rbPassou_Sim);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(271, 81);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(147, 42);
            this.groupBox1.TabIndex = 142;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Atendeu às expectativas?";
            // 
            // rbPassou_Nao
            // 
            this.rbPassou_Nao.AutoSize = true;
            this.rbPassou_Nao.DataField = null;
            this.rbPassou_Nao.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPassou_Nao.Location = new System.Drawing.Point(69, 16);
            this.rbPassou_Nao.Name = "rbPassou_Nao";
            this.rbPassou_Nao.ObjSource = null;
            this.rbPassou_Nao.Size = new System.Drawing.Size(48, 20);
            this.rbPassou_Nao.TabIndex = 1;
            this.rbPassou_Nao.TabStop = true;
            this.rbPassou_Nao.Text = "Não";
            this.rbPassou_Nao.UseVisualStyleBackColor = true;
            this.rbPassou_Nao.VlrChecked = "2";
            // 
            // rbPassou_Sim
            // 
            this.rbPassou_Sim.AutoSize = true;
            this.rbPassou_Sim.DataField = null;
            this.rbPassou_Sim.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPassou_Sim.Location = new System.Drawing.Point(8, 16);
            this.rbPassou_Sim.Name = "rbPassou_Sim";
            this.rbPassou_Sim.ObjSource = null;
            this.rbPassou_Sim.Size = new System.Drawing.Size(48, 20);
            this.rbPassou_Sim.TabIndex = 0;
            this.rbPassou_Sim.TabStop = true;
            this.rbPassou_Sim.Text = "Sim";
            this.rbPassou_Sim.UseVisualStyleBackColor = true;
            this.rbPassou_Sim.VlrChecked = "1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 132);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 144;
            this.label3.Text = "Observação:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtObs
            // 
            this.edtObs.BackColor = System.Drawing.Color.Yellow;
            this.edtObs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtObs.DataField = null;
            this.edtObs.Location = new System.Drawing.Point(16, 153);
            this.edtObs.Multiline = true;
            this.edtObs.Name = "edtObs";
            this.edtObs.ObjSource = null;
            this.edtObs.Size = new System.Drawing.Size(403, 168);
            this.edtObs.TabIndex = 143;
            // 
            // btnNotAlc
            // 
            this.btnNotAlc.Location = new System.Drawing.Point(3, 4);
            this.btnNotAlc.Name = "btnNotAlc";
            this.btnNotAlc.Size = new System.Drawing.Size(145, 23);
            this.btnNotAlc.TabIndex = 145;
            this.btnNotAlc.Text = "Notas alcançadas";
            this.btnNotAlc.UseVisualStyleBackColor = true;
            this.btnNotAlc.Click += new System.EventHandler(this.btnNotAlc_Click);
            // 
            // frmCadAval
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 378);
            this.Name = "frmCadAval";
            this.Text = "Cadastros das Avaliações";
            this.Shown += new System.EventHandler(this.frmCadAval_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox edtDescTpAval;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnTpAval;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodTpAval;
        private System.Windows.Forms.Label label9;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDtAval;
        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtFinal;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtInic;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbPassou_Nao;
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbPassou_Sim;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObs;
        private System.Windows.Forms.Button btnNotAlc;
    }
}
