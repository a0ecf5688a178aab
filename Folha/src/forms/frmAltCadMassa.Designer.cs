namespace Folha.forms
{
    partial class frmAltCadMassa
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
            this.btnSelec = new System.Windows.Forms.Button();
            this.lblSelec = new System.Windows.Forms.Label();
            this.gbCampo = new System.Windows.Forms.GroupBox();
            this.cbCampo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtValor = new System.Windows.Forms.TextBox();
            this.gbEvento = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtCodEvt = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnEvento = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescEvt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtQtde = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtVlrEvt = new System.Windows.Forms.TextBox();
            this.rbAcao_Incluir = new System.Windows.Forms.RadioButton();
            this.rbAcao_Excluir = new System.Windows.Forms.RadioButton();
            this.rbAcao_Ativar = new System.Windows.Forms.RadioButton();
            this.rbAcao_Desativar = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbCampo.SuspendLayout();
            this.gbEvento.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(376, 4);
            this.btnOk.Text = "&Aplicar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(456, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelec);
            this.panel1.Controls.Add(this.lblSelec);
            this.panel1.Controls.Add(this.gbCampo);
            this.panel1.Controls.Add(this.gbEvento);
            this.panel1.Size = new System.Drawing.Size(540, 200);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 208);
            this.panel2.Size = new System.Drawing.Size(540, 34);
            // 
            // btnSelec
            // 
            this.btnSelec.Location = new System.Drawing.Point(10, 8);
            this.btnSelec.Size = new System.Drawing.Size(200, 25);
            this.btnSelec.TabIndex = 1;
            this.btnSelec.Text = "&Selecionar servidores...";
            this.btnSelec.UseVisualStyleBackColor = true;
            this.btnSelec.Click += new System.EventHandler(this.btnSelec_Click);
            this.btnSelec.Name = "btnSelec";
            // 
            // lblSelec
            // 
            this.lblSelec.AutoSize = true;
            this.lblSelec.Location = new System.Drawing.Point(220, 13);
            this.lblSelec.Size = new System.Drawing.Size(80, 16);
            this.lblSelec.TabIndex = 2;
            this.lblSelec.Text = "Nenhum servidor selecionado";
            this.lblSelec.Name = "lblSelec";
            // 
            // gbCampo
            // 
            this.gbCampo.Controls.Add(this.cbCampo);
            this.gbCampo.Controls.Add(this.label1);
            this.gbCampo.Controls.Add(this.edtValor);
            this.gbCampo.Location = new System.Drawing.Point(10, 42);
            this.gbCampo.Size = new System.Drawing.Size(520, 90);
            this.gbCampo.TabIndex = 3;
            this.gbCampo.TabStop = false;
            this.gbCampo.Text = "Campo do cadastro:";
            this.gbCampo.Name = "gbCampo";
            // 
            // cbCampo
            // 
            this.cbCampo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCampo.Location = new System.Drawing.Point(12, 24);
            this.cbCampo.Size = new System.Drawing.Size(300, 24);
            this.cbCampo.TabIndex = 4;
            this.cbCampo.Name = "cbCampo";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 58);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Novo valor:";
            this.label1.Name = "label1";
            // 
            // edtValor
            // 
            this.edtValor.Location = new System.Drawing.Point(100, 54);
            this.edtValor.Size = new System.Drawing.Size(300, 23);
            this.edtValor.TabIndex = 6;
            this.edtValor.Name = "edtValor";
            // 
            // gbEvento
            // 
            this.gbEvento.Controls.Add(this.label2);
            this.gbEvento.Controls.Add(this.edtCodEvt);
            this.gbEvento.Controls.Add(this.btnEvento);
            this.gbEvento.Controls.Add(this.edtDescEvt);
            this.gbEvento.Controls.Add(this.label3);
            this.gbEvento.Controls.Add(this.edtQtde);
            this.gbEvento.Controls.Add(this.label4);
            this.gbEvento.Controls.Add(this.edtVlrEvt);
            this.gbEvento.Controls.Add(this.rbAcao_Incluir);
            this.gbEvento.Controls.Add(this.rbAcao_Excluir);
            this.gbEvento.Controls.Add(this.rbAcao_Ativar);
            this.gbEvento.Controls.Add(this.rbAcao_Desativar);
            this.gbEvento.Location = new System.Drawing.Point(10, 42);
            this.gbEvento.Size = new System.Drawing.Size(520, 150);
            this.gbEvento.TabIndex = 7;
            this.gbEvento.TabStop = false;
            this.gbEvento.Text = "Evento fixo:";
            this.gbEvento.Name = "gbEvento";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 28);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "Evento:";
            this.label2.Name = "label2";
            // 
            // edtCodEvt
            // 
            this.edtCodEvt.DataField = null;
            this.edtCodEvt.Location = new System.Drawing.Point(70, 24);
            this.edtCodEvt.ObjSource = null;
            this.edtCodEvt.Size = new System.Drawing.Size(60, 23);
            this.edtCodEvt.TabIndex = 9;
            this.edtCodEvt.Leave += new System.EventHandler(this.edtCodEvt_Leave);
            this.edtCodEvt.Name = "edtCodEvt";
            // 
            // btnEvento
            // 
            this.btnEvento.CpoCodigo = null;
            this.btnEvento.CpoDescricao = null;
            this.btnEvento.IndxCpoCodRet = 0;
            this.btnEvento.IndxCpoDescRet = 0;
            this.btnEvento.Location = new System.Drawing.Point(132, 24);
            this.btnEvento.ObjConsSimples = null;
            this.btnEvento.ObjConsulta = null;
            this.btnEvento.Objetos = null;
            this.btnEvento.Size = new System.Drawing.Size(29, 23);
            this.btnEvento.TabIndex = 10;
            this.btnEvento.TabStop = false;
            this.btnEvento.Text = "...";
            this.btnEvento.UseVisualStyleBackColor = true;
            this.btnEvento.WherCons = "";
            this.btnEvento.Name = "btnEvento";
            // 
            // edtDescEvt
            // 
            this.edtDescEvt.Location = new System.Drawing.Point(164, 24);
            this.edtDescEvt.ReadOnly = true;
            this.edtDescEvt.TabStop = false;
            this.edtDescEvt.Size = new System.Drawing.Size(340, 23);
            this.edtDescEvt.TabIndex = 11;
            this.edtDescEvt.Name = "edtDescEvt";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 60);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 12;
            this.label3.Text = "Quantidade:";
            this.label3.Name = "label3";
            // 
            // edtQtde
            // 
            this.edtQtde.Location = new System.Drawing.Point(100, 56);
            this.edtQtde.Size = new System.Drawing.Size(90, 23);
            this.edtQtde.TabIndex = 13;
            this.edtQtde.Name = "edtQtde";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(210, 60);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 14;
            this.label4.Text = "Valor:";
            this.label4.Name = "label4";
            // 
            // edtVlrEvt
            // 
            this.edtVlrEvt.Location = new System.Drawing.Point(260, 56);
            this.edtVlrEvt.Size = new System.Drawing.Size(110, 23);
            this.edtVlrEvt.TabIndex = 15;
            this.edtVlrEvt.Name = "edtVlrEvt";
            // 
            // rbAcao_Incluir
            // 
            this.rbAcao_Incluir.AutoSize = true;
            this.rbAcao_Incluir.Location = new System.Drawing.Point(12, 100);
            this.rbAcao_Incluir.Size = new System.Drawing.Size(120, 20);
            this.rbAcao_Incluir.TabIndex = 16;
            this.rbAcao_Incluir.Text = "Incluir/alterar";
            this.rbAcao_Incluir.UseVisualStyleBackColor = true;
            this.rbAcao_Incluir.Name = "rbAcao_Incluir";
            // 
            // rbAcao_Excluir
            // 
            this.rbAcao_Excluir.AutoSize = true;
            this.rbAcao_Excluir.Location = new System.Drawing.Point(137, 100);
            this.rbAcao_Excluir.Size = new System.Drawing.Size(120, 20);
            this.rbAcao_Excluir.TabIndex = 17;
            this.rbAcao_Excluir.Text = "Excluir";
            this.rbAcao_Excluir.UseVisualStyleBackColor = true;
            this.rbAcao_Excluir.Name = "rbAcao_Excluir";
            // 
            // rbAcao_Ativar
            // 
            this.rbAcao_Ativar.AutoSize = true;
            this.rbAcao_Ativar.Location = new System.Drawing.Point(262, 100);
            this.rbAcao_Ativar.Size = new System.Drawing.Size(120, 20);
            this.rbAcao_Ativar.TabIndex = 18;
            this.rbAcao_Ativar.Text = "Ativar";
            this.rbAcao_Ativar.UseVisualStyleBackColor = true;
            this.rbAcao_Ativar.Name = "rbAcao_Ativar";
            // 
            // rbAcao_Desativar
            // 
            this.rbAcao_Desativar.AutoSize = true;
            this.rbAcao_Desativar.Location = new System.Drawing.Point(387, 100);
            this.rbAcao_Desativar.Size = new System.Drawing.Size(120, 20);
            this.rbAcao_Desativar.TabIndex = 19;
            this.rbAcao_Desativar.Text = "Desativar";
            this.rbAcao_Desativar.UseVisualStyleBackColor = true;
            this.rbAcao_Desativar.Name = "rbAcao_Desativar";
            // 
            // frmAltCadMassa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 246);
            this.Name = "frmAltCadMassa";
            this.Text = "Alteração em massa";
            this.Shown += new System.EventHandler(this.frmAltCadMassa_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAltCadMassa_FormClosed);
            this.gbEvento.ResumeLayout(false);
            this.gbEvento.PerformLayout();
            this.gbCampo.ResumeLayout(false);
            this.gbCampo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSelec;
        private System.Windows.Forms.Label lblSelec;
        private System.Windows.Forms.GroupBox gbCampo;
        private System.Windows.Forms.ComboBox cbCampo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtValor;
        private System.Windows.Forms.GroupBox gbEvento;
        private System.Windows.Forms.Label label2;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodEvt;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnEvento;
        private System.Windows.Forms.TextBox edtDescEvt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtQtde;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtVlrEvt;
        private System.Windows.Forms.RadioButton rbAcao_Incluir;
        private System.Windows.Forms.RadioButton rbAcao_Excluir;
        private System.Windows.Forms.RadioButton rbAcao_Ativar;
        private System.Windows.Forms.RadioButton rbAcao_Desativar;
    }
}
