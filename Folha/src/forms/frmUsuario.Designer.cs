namespace Folha.forms
{
    partial class frmUsuario
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMens;
        private System.Windows.Forms.DataGridView listUsers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCodigo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtNome;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtSenha1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtSenha2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbNivel;
        private System.Windows.Forms.CheckBox chkAtivo;
        private System.Windows.Forms.CheckBox chkBloqAlter;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckedListBox clbMenus;
        private System.Windows.Forms.Button btnNovo;
        private System.Windows.Forms.Button btnExcluir;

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
            this.lblMens = new System.Windows.Forms.Label();
            this.listUsers = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtNome = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtSenha1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtSenha2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbNivel = new System.Windows.Forms.ComboBox();
            this.chkAtivo = new System.Windows.Forms.CheckBox();
            this.chkBloqAlter = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.clbMenus = new System.Windows.Forms.CheckedListBox();
            this.btnNovo = new System.Windows.Forms.Button();
            this.btnExcluir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.listUsers)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(760, 430);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Salvar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 392);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnExcluir);
            this.panel1.Controls.Add(this.btnNovo);
            this.panel1.Controls.Add(this.clbMenus);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.chkBloqAlter);
            this.panel1.Controls.Add(this.chkAtivo);
            this.panel1.Controls.Add(this.cbNivel);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtSenha2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtSenha1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listUsers);
            this.panel1.Controls.Add(this.lblMens);
            this.panel1.Size = new System.Drawing.Size(752, 382);
            // 
            // lblMens
            // 
            this.lblMens.Text = "";
            this.lblMens.Location = new System.Drawing.Point(8, 6);
            this.lblMens.Name = "lblMens";
            this.lblMens.Size = new System.Drawing.Size(736, 20);
            this.lblMens.TabIndex = 0;
            // 
            // listUsers
            // 
            this.listUsers.AllowUserToAddRows = false;
            this.listUsers.AllowUserToDeleteRows = false;
            this.listUsers.ReadOnly = true;
            this.listUsers.RowHeadersVisible = false;
            this.listUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listUsers.MultiSelect = false;
            this.listUsers.Location = new System.Drawing.Point(8, 30);
            this.listUsers.Name = "listUsers";
            this.listUsers.Size = new System.Drawing.Size(262, 342);
            this.listUsers.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Text = "Código:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Location = new System.Drawing.Point(280, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 20);
            this.label1.TabIndex = 2;
            // 
            // lblCodigo
            // 
            this.lblCodigo.Text = "";
            this.lblCodigo.Location = new System.Drawing.Point(370, 32);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(100, 20);
            this.lblCodigo.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Text = "Usuário:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Location = new System.Drawing.Point(280, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 20);
            this.label2.TabIndex = 4;
            // 
            // edtNome
            // 
            this.edtNome.MaxLength = 40;
            this.edtNome.Location = new System.Drawing.Point(370, 58);
            this.edtNome.Name = "edtNome";
            this.edtNome.Size = new System.Drawing.Size(220, 23);
            this.edtNome.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Text = "Senha:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Location = new System.Drawing.Point(280, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 20);
            this.label3.TabIndex = 6;
            // 
            // edtSenha1
            // 
            this.edtSenha1.PasswordChar = '#';
            this.edtSenha1.Location = new System.Drawing.Point(370, 88);
            this.edtSenha1.Name = "edtSenha1";
            this.edtSenha1.Size = new System.Drawing.Size(130, 23);
            this.edtSenha1.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Text = "Confirme:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Location = new System.Drawing.Point(280, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 20);
            this.label4.TabIndex = 8;
            // 
            // edtSenha2
            // 
            this.edtSenha2.PasswordChar = '#';
            this.edtSenha2.Location = new System.Drawing.Point(370, 118);
            this.edtSenha2.Name = "edtSenha2";
            this.edtSenha2.Size = new System.Drawing.Size(130, 23);
            this.edtSenha2.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Text = "Nível:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Location = new System.Drawing.Point(280, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 20);
            this.label5.TabIndex = 10;
            // 
            // cbNivel
            // 
            this.cbNivel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNivel.Location = new System.Drawing.Point(370, 148);
            this.cbNivel.Name = "cbNivel";
            this.cbNivel.Size = new System.Drawing.Size(60, 24);
            this.cbNivel.TabIndex = 11;
            // 
            // chkAtivo
            // 
            this.chkAtivo.Text = "Ativo";
            this.chkAtivo.UseVisualStyleBackColor = true;
            this.chkAtivo.Location = new System.Drawing.Point(450, 150);
            this.chkAtivo.Name = "chkAtivo";
            this.chkAtivo.Size = new System.Drawing.Size(80, 20);
            this.chkAtivo.TabIndex = 12;
            // 
            // chkBloqAlter
            // 
            this.chkBloqAlter.Text = "Bloquear alterações na base";
            this.chkBloqAlter.UseVisualStyleBackColor = true;
            this.chkBloqAlter.Location = new System.Drawing.Point(530, 150);
            this.chkBloqAlter.Name = "chkBloqAlter";
            this.chkBloqAlter.Size = new System.Drawing.Size(210, 20);
            this.chkBloqAlter.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.Text = "Menus liberados:";
            this.label6.Location = new System.Drawing.Point(280, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(300, 20);
            this.label6.TabIndex = 14;
            // 
            // clbMenus
            // 
            this.clbMenus.CheckOnClick = true;
            this.clbMenus.Location = new System.Drawing.Point(280, 202);
            this.clbMenus.Name = "clbMenus";
            this.clbMenus.Size = new System.Drawing.Size(462, 130);
            this.clbMenus.TabIndex = 15;
            // 
            // btnNovo
            // 
            this.btnNovo.Text = "&Novo";
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Location = new System.Drawing.Point(280, 342);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(90, 28);
            this.btnNovo.TabIndex = 16;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Text = "&Excluir";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Location = new System.Drawing.Point(376, 342);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(90, 28);
            this.btnExcluir.TabIndex = 17;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // frmUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmUsuario";
            this.Text = "Cadastro de Usuários";
            this.Shown += new System.EventHandler(this.frmUsuario_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listUsers)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
