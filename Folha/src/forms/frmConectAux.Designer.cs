namespace Folha.forms
{
    partial class frmConectAux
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
            this.gb_SGBD = new System.Windows.Forms.GroupBox();
            this.rbBD_Firebird = new System.Windows.Forms.RadioButton();
            this.rbBD_Mysql = new System.Windows.Forms.RadioButton();
            this.rbBD_Postgre = new System.Windows.Forms.RadioButton();
            this.rbBD_Access = new System.Windows.Forms.RadioButton();
            this.rbBD_Excel = new System.Windows.Forms.RadioButton();
            this.rbBD_Oracle = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.edtCamBD = new System.Windows.Forms.TextBox();
            this.btnLocBD = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.edtNomBD = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtUsuario = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtSenha = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gb_SGBD.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(356, 4);
            this.btnOk.Text = "&Conectar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(436, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gb_SGBD);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCamBD);
            this.panel1.Controls.Add(this.btnLocBD);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtNomBD);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtUsuario);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtSenha);
            this.panel1.Size = new System.Drawing.Size(520, 226);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 234);
            this.panel2.Size = new System.Drawing.Size(520, 32);
            // 
            // gb_SGBD
            // 
            this.gb_SGBD.Controls.Add(this.rbBD_Firebird);
            this.gb_SGBD.Controls.Add(this.rbBD_Mysql);
            this.gb_SGBD.Controls.Add(this.rbBD_Postgre);
            this.gb_SGBD.Controls.Add(this.rbBD_Access);
            this.gb_SGBD.Controls.Add(this.rbBD_Excel);
            this.gb_SGBD.Controls.Add(this.rbBD_Oracle);
            this.gb_SGBD.Location = new System.Drawing.Point(8, 6);
            this.gb_SGBD.Size = new System.Drawing.Size(500, 80);
            this.gb_SGBD.TabIndex = 1;
            this.gb_SGBD.TabStop = false;
            this.gb_SGBD.Text = "Banco de dados:";
            this.gb_SGBD.Name = "gb_SGBD";
            // 
            // rbBD_Firebird
            // 
            this.rbBD_Firebird.AutoSize = true;
            this.rbBD_Firebird.Location = new System.Drawing.Point(12, 22);
            this.rbBD_Firebird.Size = new System.Drawing.Size(140, 20);
            this.rbBD_Firebird.TabIndex = 2;
            this.rbBD_Firebird.Text = "Firebird";
            this.rbBD_Firebird.UseVisualStyleBackColor = true;
            this.rbBD_Firebird.Name = "rbBD_Firebird";
            // 
            // rbBD_Mysql
            // 
            this.rbBD_Mysql.AutoSize = true;
            this.rbBD_Mysql.Location = new System.Drawing.Point(172, 22);
            this.rbBD_Mysql.Size = new System.Drawing.Size(140, 20);
            this.rbBD_Mysql.TabIndex = 3;
            this.rbBD_Mysql.Text = "MySQL";
            this.rbBD_Mysql.UseVisualStyleBackColor = true;
            this.rbBD_Mysql.Name = "rbBD_Mysql";
            // 
            // rbBD_Postgre
            // 
            this.rbBD_Postgre.AutoSize = true;
            this.rbBD_Postgre.Location = new System.Drawing.Point(332, 22);
            this.rbBD_Postgre.Size = new System.Drawing.Size(140, 20);
            this.rbBD_Postgre.TabIndex = 4;
            this.rbBD_Postgre.Text = "PostgreSQL";
            this.rbBD_Postgre.UseVisualStyleBackColor = true;
            this.rbBD_Postgre.Name = "rbBD_Postgre";
            // 
            // rbBD_Access
            // 
            this.rbBD_Access.AutoSize = true;
            this.rbBD_Access.Location = new System.Drawing.Point(12, 48);
            this.rbBD_Access.Size = new System.Drawing.Size(140, 20);
            this.rbBD_Access.TabIndex = 5;
            this.rbBD_Access.Text = "Access";
            this.rbBD_Access.UseVisualStyleBackColor = true;
            this.rbBD_Access.Name = "rbBD_Access";
            // 
            // rbBD_Excel
            // 
            this.rbBD_Excel.AutoSize = true;
            this.rbBD_Excel.Location = new System.Drawing.Point(172, 48);
            this.rbBD_Excel.Size = new System.Drawing.Size(140, 20);
            this.rbBD_Excel.TabIndex = 6;
            this.rbBD_Excel.Text = "Planilha Excel";
            this.rbBD_Excel.UseVisualStyleBackColor = true;
            this.rbBD_Excel.Name = "rbBD_Excel";
            // 
            // rbBD_Oracle
            // 
            this.rbBD_Oracle.AutoSize = true;
            this.rbBD_Oracle.Location = new System.Drawing.Point(332, 48);
            this.rbBD_Oracle.Size = new System.Drawing.Size(140, 20);
            this.rbBD_Oracle.TabIndex = 7;
            this.rbBD_Oracle.Text = "Oracle";
            this.rbBD_Oracle.UseVisualStyleBackColor = true;
            this.rbBD_Oracle.Name = "rbBD_Oracle";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 98);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Servidor / arquivo:";
            this.label1.Name = "label1";
            // 
            // edtCamBD
            // 
            this.edtCamBD.Location = new System.Drawing.Point(150, 94);
            this.edtCamBD.Size = new System.Drawing.Size(320, 23);
            this.edtCamBD.TabIndex = 9;
            this.edtCamBD.Name = "edtCamBD";
            // 
            // btnLocBD
            // 
            this.btnLocBD.Location = new System.Drawing.Point(474, 93);
            this.btnLocBD.Size = new System.Drawing.Size(34, 25);
            this.btnLocBD.TabIndex = 10;
            this.btnLocBD.Text = "...";
            this.btnLocBD.UseVisualStyleBackColor = true;
            this.btnLocBD.Click += new System.EventHandler(this.btnLocBD_Click);
            this.btnLocBD.Name = "btnLocBD";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 130);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Nome da base:";
            this.label2.Name = "label2";
            // 
            // edtNomBD
            // 
            this.edtNomBD.Location = new System.Drawing.Point(150, 126);
            this.edtNomBD.Size = new System.Drawing.Size(200, 23);
            this.edtNomBD.TabIndex = 12;
            this.edtNomBD.Name = "edtNomBD";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 162);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "Usuário:";
            this.label3.Name = "label3";
            // 
            // edtUsuario
            // 
            this.edtUsuario.Location = new System.Drawing.Point(150, 158);
            this.edtUsuario.Size = new System.Drawing.Size(200, 23);
            this.edtUsuario.TabIndex = 14;
            this.edtUsuario.Name = "edtUsuario";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 194);
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 15;
            this.label4.Text = "Senha:";
            this.label4.Name = "label4";
            // 
            // edtSenha
            // 
            this.edtSenha.Location = new System.Drawing.Point(150, 190);
            this.edtSenha.Size = new System.Drawing.Size(200, 23);
            this.edtSenha.TabIndex = 16;
            this.edtSenha.UseSystemPasswordChar = true;
            this.edtSenha.Name = "edtSenha";
            // 
            // frmConectAux
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 270);
            this.Name = "frmConectAux";
            this.Text = "Conexão com base auxiliar";
            this.gb_SGBD.ResumeLayout(false);
            this.gb_SGBD.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.GroupBox gb_SGBD;
        public System.Windows.Forms.RadioButton rbBD_Firebird;
        public System.Windows.Forms.RadioButton rbBD_Mysql;
        public System.Windows.Forms.RadioButton rbBD_Postgre;
        public System.Windows.Forms.RadioButton rbBD_Access;
        public System.Windows.Forms.RadioButton rbBD_Excel;
        public System.Windows.Forms.RadioButton rbBD_Oracle;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox edtCamBD;
        private System.Windows.Forms.Button btnLocBD;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox edtNomBD;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox edtUsuario;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox edtSenha;
    }
}
