namespace Folha.forms
{
    partial class frmAfastamento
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
            this.lblServ = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edtInicio = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.edtFim = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edtInicAtest = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.edtRemBase = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.edtCodTipo = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnTipo = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescTipo = new System.Windows.Forms.TextBox();
            this.chBxMesmAfast60 = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.edtTipAcid = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label7 = new System.Windows.Forms.Label();
            this.edtCnpjCessao = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.edtOnusCessao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label9 = new System.Windows.Forms.Label();
            this.edtObs = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblServ);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtInicio);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtFim);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtInicAtest);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtRemBase);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtCodTipo);
            this.panel1.Controls.Add(this.btnTipo);
            this.panel1.Controls.Add(this.edtDescTipo);
            this.panel1.Controls.Add(this.chBxMesmAfast60);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtTipAcid);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.edtCnpjCessao);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.edtOnusCessao);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.edtObs);
            this.panel1.Size = new System.Drawing.Size(616, 310);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 319);
            this.panel2.Size = new System.Drawing.Size(616, 32);
            // 
            // lblServ
            // 
            this.lblServ.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServ.Location = new System.Drawing.Point(10, 8);
            this.lblServ.Size = new System.Drawing.Size(560, 20);
            this.lblServ.TabIndex = 1;
            this.lblServ.Name = "lblServ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 36);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Data inicial:";
            this.label1.Name = "label1";
            // 
            // edtInicio
            // 
            this.edtInicio.DataField = null;
            this.edtInicio.Location = new System.Drawing.Point(12, 54);
            this.edtInicio.Mask = "99/99/9999";
            this.edtInicio.ObjSource = null;
            this.edtInicio.RemMask = false;
            this.edtInicio.Size = new System.Drawing.Size(100, 23);
            this.edtInicio.TabIndex = 3;
            this.edtInicio.Name = "edtInicio";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130, 36);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Data final:";
            this.label2.Name = "label2";
            // 
            // edtFim
            // 
            this.edtFim.DataField = null;
            this.edtFim.Location = new System.Drawing.Point(132, 54);
            this.edtFim.Mask = "99/99/9999";
            this.edtFim.ObjSource = null;
            this.edtFim.RemMask = false;
            this.edtFim.Size = new System.Drawing.Size(100, 23);
            this.edtFim.TabIndex = 5;
            this.edtFim.Name = "edtFim";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(250, 36);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Início do atestado:";
            this.label3.Name = "label3";
            // 
            // edtInicAtest
            // 
            this.edtInicAtest.DataField = null;
            this.edtInicAtest.Location = new System.Drawing.Point(252, 54);
            this.edtInicAtest.Mask = "99/99/9999";
            this.edtInicAtest.ObjSource = null;
            this.edtInicAtest.RemMask = false;
            this.edtInicAtest.Size = new System.Drawing.Size(100, 23);
            this.edtInicAtest.TabIndex = 7;
            this.edtInicAtest.Name = "edtInicAtest";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(370, 36);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "Remuneração base:";
            this.label4.Name = "label4";
            // 
            // edtRemBase
            // 
            this.edtRemBase.DataField = null;
            this.edtRemBase.Location = new System.Drawing.Point(372, 54);
            this.edtRemBase.ObjSource = null;
            this.edtRemBase.Size = new System.Drawing.Size(120, 23);
            this.edtRemBase.TabIndex = 9;
            this.edtRemBase.Name = "edtRemBase";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 84);
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 10;
            this.label5.Text = "Tipo do afastamento:";
            this.label5.Name = "label5";
            // 
            // edtCodTipo
            // 
            this.edtCodTipo.DataField = null;
            this.edtCodTipo.Location = new System.Drawing.Point(12, 102);
            this.edtCodTipo.ObjSource = null;
            this.edtCodTipo.Size = new System.Drawing.Size(60, 23);
            this.edtCodTipo.TabIndex = 11;
            this.edtCodTipo.Name = "edtCodTipo";
            // 
            // btnTipo
            // 
            this.btnTipo.CpoCodigo = null;
            this.btnTipo.CpoDescricao = null;
            this.btnTipo.IndxCpoCodRet = 0;
            this.btnTipo.IndxCpoDescRet = 0;
            this.btnTipo.Location = new System.Drawing.Point(74, 102);
            this.btnTipo.ObjConsSimples = null;
            this.btnTipo.ObjConsulta = null;
            this.btnTipo.Objetos = null;
            this.btnTipo.Size = new System.Drawing.Size(29, 23);
            this.btnTipo.TabIndex = 12;
            this.btnTipo.TabStop = false;
            this.btnTipo.Text = "...";
            this.btnTipo.UseVisualStyleBackColor = true;
            this.btnTipo.WherCons = "";
            this.btnTipo.Name = "btnTipo";
            // 
            // edtDescTipo
            // 
            this.edtDescTipo.Location = new System.Drawing.Point(105, 102);
            this.edtDescTipo.ReadOnly = true;
            this.edtDescTipo.TabStop = false;
            this.edtDescTipo.Size = new System.Drawing.Size(465, 23);
            this.edtDescTipo.TabIndex = 13;
            this.edtDescTipo.Name = "edtDescTipo";
            // 
            // chBxMesmAfast60
            // 
            this.chBxMesmAfast60.AutoSize = true;
            this.chBxMesmAfast60.DataField = null;
            this.chBxMesmAfast60.Location = new System.Drawing.Point(12, 134);
            this.chBxMesmAfast60.ObjSource = null;
            this.chBxMesmAfast60.Size = new System.Drawing.Size(360, 20);
            this.chBxMesmAfast60.TabIndex = 14;
            this.chBxMesmAfast60.Text = "Mesmo motivo de afastamento nos últimos 60 dias";
            this.chBxMesmAfast60.UseVisualStyleBackColor = true;
            this.chBxMesmAfast60.VlrChecked = "1";
            this.chBxMesmAfast60.VlrUnChecked = "2";
            this.chBxMesmAfast60.Name = "chBxMesmAfast60";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 162);
            this.label6.Size = new System.Drawing.Size(80, 16);
            this.label6.TabIndex = 15;
            this.label6.Text = "Acidente de trânsito (1-Atropelamento, 2-Colisão, 3-Outros):";
            this.label6.Name = "label6";
            // 
            // edtTipAcid
            // 
            this.edtTipAcid.DataField = null;
            this.edtTipAcid.Location = new System.Drawing.Point(410, 158);
            this.edtTipAcid.ObjSource = null;
            this.edtTipAcid.Size = new System.Drawing.Size(40, 23);
            this.edtTipAcid.TabIndex = 16;
            this.edtTipAcid.Name = "edtTipAcid";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 192);
            this.label7.Size = new System.Drawing.Size(80, 16);
            this.label7.TabIndex = 17;
            this.label7.Text = "CNPJ do cessionário:";
            this.label7.Name = "label7";
            // 
            // edtCnpjCessao
            // 
            this.edtCnpjCessao.DataField = null;
            this.edtCnpjCessao.Location = new System.Drawing.Point(150, 188);
            this.edtCnpjCessao.Mask = "99\\.999\\.999/9999-99";
            this.edtCnpjCessao.ObjSource = null;
            this.edtCnpjCessao.RemMask = true;
            this.edtCnpjCessao.Size = new System.Drawing.Size(150, 23);
            this.edtCnpjCessao.TabIndex = 18;
            this.edtCnpjCessao.Name = "edtCnpjCessao";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(310, 192);
            this.label8.Size = new System.Drawing.Size(80, 16);
            this.label8.TabIndex = 19;
            this.label8.Text = "Ônus (1-Cedente, 2-Cessionário, 3-Ambos):";
            this.label8.Name = "label8";
            // 
            // edtOnusCessao
            // 
            this.edtOnusCessao.DataField = null;
            this.edtOnusCessao.Location = new System.Drawing.Point(560, 188);
            this.edtOnusCessao.ObjSource = null;
            this.edtOnusCessao.Size = new System.Drawing.Size(40, 23);
            this.edtOnusCessao.TabIndex = 20;
            this.edtOnusCessao.Name = "edtOnusCessao";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 220);
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 21;
            this.label9.Text = "Observação:";
            this.label9.Name = "label9";
            // 
            // edtObs
            // 
            this.edtObs.DataField = null;
            this.edtObs.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtObs.Location = new System.Drawing.Point(12, 238);
            this.edtObs.ObjSource = null;
            this.edtObs.Size = new System.Drawing.Size(590, 60);
            this.edtObs.TabIndex = 22;
            this.edtObs.Multiline = true;
            this.edtObs.Name = "edtObs";
            // 
            // frmAfastamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(622, 355);
            this.Name = "frmAfastamento";
            this.Text = "Afastamentos do servidor";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblServ;
        private System.Windows.Forms.Label label1;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtInicio;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtFim;
        private System.Windows.Forms.Label label3;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtInicAtest;
        private System.Windows.Forms.Label label4;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtRemBase;
        private System.Windows.Forms.Label label5;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodTipo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnTipo;
        private System.Windows.Forms.TextBox edtDescTipo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxMesmAfast60;
        private System.Windows.Forms.Label label6;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipAcid;
        private System.Windows.Forms.Label label7;
        private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCnpjCessao;
        private System.Windows.Forms.Label label8;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtOnusCessao;
        private System.Windows.Forms.Label label9;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObs;
    }
}
