namespace Folha.forms
{
    partial class frmLogin
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMens;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox edtUsuario;
        public System.Windows.Forms.TextBox edtSenha;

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
            this.label1 = new System.Windows.Forms.Label();
            this.edtUsuario = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtSenha = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(408, 180);
            // 
            // btnOk
            // 
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 144);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtSenha);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtUsuario);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblMens);
            this.panel1.Size = new System.Drawing.Size(400, 134);
            // 
            // lblMens
            // 
            this.lblMens.Location = new System.Drawing.Point(8, 8);
            this.lblMens.Name = "lblMens";
            this.lblMens.Size = new System.Drawing.Size(382, 40);
            this.lblMens.TabIndex = 0;
            this.lblMens.Text = "Informe o usuário e a senha.";
            this.lblMens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 25);
            this.label1.TabIndex = 1;
            this.label1.Text = "Usuário:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtUsuario
            // 
            this.edtUsuario.Location = new System.Drawing.Point(116, 58);
            this.edtUsuario.MaxLength = 40;
            this.edtUsuario.Name = "edtUsuario";
            this.edtUsuario.Size = new System.Drawing.Size(240, 23);
            this.edtUsuario.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 25);
            this.label2.TabIndex = 3;
            this.label2.Text = "Senha:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtSenha
            // 
            this.edtSenha.Location = new System.Drawing.Point(116, 96);
            this.edtSenha.Name = "edtSenha";
            this.edtSenha.PasswordChar = '#';
            this.edtSenha.Size = new System.Drawing.Size(160, 23);
            this.edtSenha.TabIndex = 4;
            // 
            // frmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Acesso ao sistema";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
