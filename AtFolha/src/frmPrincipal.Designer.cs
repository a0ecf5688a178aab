namespace AtFolha
{
	partial class frmPrincipal
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton rb_AttComp;
		private System.Windows.Forms.RadioButton rb_AttSimpl;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbBD_Oracle;
		private System.Windows.Forms.RadioButton rbBD_Firebird;
		private System.Windows.Forms.RadioButton rbBD_Mysql;
		private System.Windows.Forms.RadioButton rbBD_Postgree;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblCamBDLoc;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblVersNova;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblVersLoc;
		private System.Windows.Forms.Label lblCamLoc;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnAtualiz;
		private System.Windows.Forms.Button button2;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnAtualiz = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblCamLoc = new System.Windows.Forms.Label();
			this.lblVersLoc = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblVersNova = new System.Windows.Forms.Label();
			this.lblCamBDLoc = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbBD_Postgree = new System.Windows.Forms.RadioButton();
			this.rbBD_Mysql = new System.Windows.Forms.RadioButton();
			this.rbBD_Firebird = new System.Windows.Forms.RadioButton();
			this.rbBD_Oracle = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rb_AttSimpl = new System.Windows.Forms.RadioButton();
			this.rb_AttComp = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAtualiz
			// 
			this.btnAtualiz.Location = new System.Drawing.Point(331, 285);
			this.btnAtualiz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnAtualiz.Name = "btnAtualiz";
			this.btnAtualiz.Size = new System.Drawing.Size(72, 23);
			this.btnAtualiz.TabIndex = 0;
			this.btnAtualiz.Text = "&Concluir";
			this.btnAtualiz.UseVisualStyleBackColor = true;
			this.btnAtualiz.Click += new System.EventHandler(this.Button1Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(12, 261);
			this.button2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(26, 28);
			this.button2.TabIndex = 1;
			this.button2.Text = "Salvar do BD em c:\\Folha.exe";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 149);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Caminho EXE:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCamLoc
			// 
			this.lblCamLoc.AutoSize = true;
			this.lblCamLoc.ForeColor = System.Drawing.Color.Blue;
			this.lblCamLoc.Location = new System.Drawing.Point(103, 149);
			this.lblCamLoc.Name = "lblCamLoc";
			this.lblCamLoc.Size = new System.Drawing.Size(93, 16);
			this.lblCamLoc.TabIndex = 3;
			this.lblCamLoc.Text = "Caminho local:";
			// 
			// lblVersLoc
			// 
			this.lblVersLoc.AutoSize = true;
			this.lblVersLoc.ForeColor = System.Drawing.Color.Blue;
			this.lblVersLoc.Location = new System.Drawing.Point(103, 191);
			this.lblVersLoc.Name = "lblVersLoc";
			this.lblVersLoc.Size = new System.Drawing.Size(93, 16);
			this.lblVersLoc.TabIndex = 5;
			this.lblVersLoc.Text = "Caminho local:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 191);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(83, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Versão local:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblVersNova
			// 
			this.lblVersNova.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVersNova.ForeColor = System.Drawing.Color.Red;
			this.lblVersNova.Location = new System.Drawing.Point(15, 57);
			this.lblVersNova.Name = "lblVersNova";
			this.lblVersNova.Size = new System.Drawing.Size(384, 19);
			this.lblVersNova.TabIndex = 7;
			this.lblVersNova.Text = "Versão de Atualização";
			this.lblVersNova.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCamBDLoc
			// 
			this.lblCamBDLoc.AutoSize = true;
			this.lblCamBDLoc.ForeColor = System.Drawing.Color.Blue;
			this.lblCamBDLoc.Location = new System.Drawing.Point(103, 170);
			this.lblCamBDLoc.Name = "lblCamBDLoc";
			this.lblCamBDLoc.Size = new System.Drawing.Size(93, 16);
			this.lblCamBDLoc.TabIndex = 9;
			this.lblCamBDLoc.Text = "Caminho local:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(21, 170);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(82, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Caminho BD:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.Blue;
			this.label6.Location = new System.Drawing.Point(3, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(407, 54);
			this.label6.TabIndex = 10;
			this.label6.Text = "Assistente de Atualização do Sistema de Folha de Pagamento";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbBD_Postgree);
			this.groupBox1.Controls.Add(this.rbBD_Mysql);
			this.groupBox1.Controls.Add(this.rbBD_Firebird);
			this.groupBox1.Controls.Add(this.rbBD_Oracle);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(12, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(391, 44);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SGBD Atual:";
			// 
			// rbBD_Postgree
			// 
			this.rbBD_Postgree.Enabled = false;
			this.rbBD_Postgree.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbBD_Postgree.Location = new System.Drawing.Point(199, 19);
			this.rbBD_Postgree.Name = "rbBD_Postgree";
			this.rbBD_Postgree.Size = new System.Drawing.Size(97, 17);
			this.rbBD_Postgree.TabIndex = 3;
			this.rbBD_Postgree.TabStop = true;
			this.rbBD_Postgree.Text = "POSTGRESQL";
			this.rbBD_Postgree.UseVisualStyleBackColor = true;
			// 
			// rbBD_Mysql
			// 
			this.rbBD_Mysql.Enabled = false;
			this.rbBD_Mysql.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbBD_Mysql.Location = new System.Drawing.Point(309, 19);
			this.rbBD_Mysql.Name = "rbBD_Mysql";
			this.rbBD_Mysql.Size = new System.Drawing.Size(59, 17);
			this.rbBD_Mysql.TabIndex = 2;
			this.rbBD_Mysql.TabStop = true;
			this.rbBD_Mysql.Text = "MYSQL";
			this.rbBD_Mysql.UseVisualStyleBackColor = true;
			// 
			// rbBD_Firebird
			// 
			this.rbBD_Firebird.Enabled = false;
			this.rbBD_Firebird.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbBD_Firebird.Location = new System.Drawing.Point(100, 20);
			this.rbBD_Firebird.Name = "rbBD_Firebird";
			this.rbBD_Firebird.Size = new System.Drawing.Size(104, 16);
			this.rbBD_Firebird.TabIndex = 1;
			this.rbBD_Firebird.TabStop = true;
			this.rbBD_Firebird.Text = "FIREBIRD";
			this.rbBD_Firebird.UseVisualStyleBackColor = true;
			// 
			// rbBD_Oracle
			// 
			this.rbBD_Oracle.Enabled = false;
			this.rbBD_Oracle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbBD_Oracle.Location = new System.Drawing.Point(9, 20);
			this.rbBD_Oracle.Name = "rbBD_Oracle";
			this.rbBD_Oracle.Size = new System.Drawing.Size(85, 16);
			this.rbBD_Oracle.TabIndex = 0;
			this.rbBD_Oracle.TabStop = true;
			this.rbBD_Oracle.Text = "ORACLE";
			this.rbBD_Oracle.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rb_AttSimpl);
			this.groupBox2.Controls.Add(this.rb_AttComp);
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(11, 227);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(391, 44);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Selecione uma opção:";
			// 
			// rb_AttSimpl
			// 
			this.rb_AttSimpl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rb_AttSimpl.Location = new System.Drawing.Point(202, 17);
			this.rb_AttSimpl.Name = "rb_AttSimpl";
			this.rb_AttSimpl.Size = new System.Drawing.Size(171, 20);
			this.rb_AttSimpl.TabIndex = 1;
			this.rb_AttSimpl.Text = "Atualização simplificada";
			this.rb_AttSimpl.UseVisualStyleBackColor = true;
			// 
			// rb_AttComp
			// 
			this.rb_AttComp.Checked = true;
			this.rb_AttComp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rb_AttComp.Location = new System.Drawing.Point(9, 17);
			this.rb_AttComp.Name = "rb_AttComp";
			this.rb_AttComp.Size = new System.Drawing.Size(162, 20);
			this.rb_AttComp.TabIndex = 0;
			this.rb_AttComp.TabStop = true;
			this.rb_AttComp.Text = "Atualização completa";
			this.rb_AttComp.UseVisualStyleBackColor = true;
			// 
			// frmPrincipal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(412, 317);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.lblCamBDLoc);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblVersNova);
			this.Controls.Add(this.lblVersLoc);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblCamLoc);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.btnAtualiz);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPrincipal";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SYRELIN Soluções";
			this.Shown += new System.EventHandler(this.FrmPrincipalShown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
