namespace Folha.forms
{
    partial class frmCadUserSYRELINConsig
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
            this.edtDescInstFinan = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtDescUsuar = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtLogin = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtSenha1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.edtSenha2 = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(298, 4);
            this.btnOk.Text = "&Salvar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(378, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDescInstFinan);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDescUsuar);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtLogin);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtSenha1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtSenha2);
            this.panel1.Size = new System.Drawing.Size(462, 170);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 178);
            this.panel2.Size = new System.Drawing.Size(462, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Instituição financeira:";
            this.label1.Name = "label1";
            // 
            // edtDescInstFinan
            // 
            this.edtDescInstFinan.Location = new System.Drawing.Point(170, 8);
            this.edtDescInstFinan.Size = new System.Drawing.Size(280, 23);
            this.edtDescInstFinan.TabIndex = 2;
            this.edtDescInstFinan.Name = "edtDescInstFinan";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 44);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Nome do usuário:";
            this.label2.Name = "label2";
            // 
            // edtDescUsuar
            // 
            this.edtDescUsuar.Location = new System.Drawing.Point(170, 40);
            this.edtDescUsuar.Size = new System.Drawing.Size(280, 23);
            this.edtDescUsuar.TabIndex = 4;
            this.edtDescUsuar.Name = "edtDescUsuar";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 76);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Login:";
            this.label3.Name = "label3";
            // 
            // edtLogin
            // 
            this.edtLogin.Location = new System.Drawing.Point(170, 72);
            this.edtLogin.Size = new System.Drawing.Size(160, 23);
            this.edtLogin.TabIndex = 6;
            this.edtLogin.Name = "edtLogin";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 108);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "Senha:";
            this.label4.Name = "label4";
            // 
            // edtSenha1
            // 
            this.edtSenha1.Location = new System.Drawing.Point(170, 104);
            this.edtSenha1.Size = new System.Drawing.Size(160, 23);
            this.edtSenha1.TabIndex = 8;
            this.edtSenha1.UseSystemPasswordChar = true;
            this.edtSenha1.Name = "edtSenha1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 140);
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 9;
            this.label5.Text = "Confirme a senha:";
            this.label5.Name = "label5";
            // 
            // edtSenha2
            // 
            this.edtSenha2.Location = new System.Drawing.Point(170, 136);
            this.edtSenha2.Size = new System.Drawing.Size(160, 23);
            this.edtSenha2.TabIndex = 10;
            this.edtSenha2.UseSystemPasswordChar = true;
            this.edtSenha2.Name = "edtSenha2";
            // 
            // frmCadUserSYRELINConsig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 216);
            this.Name = "frmCadUserSYRELINConsig";
            this.Text = "Usuário do portal de consignações";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox edtDescInstFinan;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox edtDescUsuar;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox edtLogin;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox edtSenha1;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox edtSenha2;
    }
}
