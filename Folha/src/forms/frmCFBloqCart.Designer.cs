namespace Folha.forms
{
    partial class frmCFBloqCart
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
            this.edtCPF = new System.Windows.Forms.TextBox();
            this.btnLocServ = new System.Windows.Forms.Button();
            this.lblNome = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtNrCartao = new System.Windows.Forms.TextBox();
            this.gbTpBloq = new System.Windows.Forms.GroupBox();
            this.rbTpBloq_1 = new System.Windows.Forms.RadioButton();
            this.rbTpBloq_2 = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbTpBloq.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(236, 4);
            this.btnOk.Size = new System.Drawing.Size(140, 23);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(380, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtCPF);
            this.panel1.Controls.Add(this.btnLocServ);
            this.panel1.Controls.Add(this.lblNome);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtNrCartao);
            this.panel1.Controls.Add(this.gbTpBloq);
            this.panel1.Size = new System.Drawing.Size(460, 156);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 164);
            this.panel2.Size = new System.Drawing.Size(460, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "CPF do titular:";
            this.label1.Name = "label1";
            // 
            // edtCPF
            // 
            this.edtCPF.Location = new System.Drawing.Point(140, 8);
            this.edtCPF.Size = new System.Drawing.Size(130, 23);
            this.edtCPF.TabIndex = 2;
            this.edtCPF.Name = "edtCPF";
            // 
            // btnLocServ
            // 
            this.btnLocServ.Location = new System.Drawing.Point(280, 7);
            this.btnLocServ.Size = new System.Drawing.Size(170, 25);
            this.btnLocServ.TabIndex = 3;
            this.btnLocServ.Text = "&Localizar servidor...";
            this.btnLocServ.UseVisualStyleBackColor = true;
            this.btnLocServ.Click += new System.EventHandler(this.btnLocServ_Click);
            this.btnLocServ.Name = "btnLocServ";
            // 
            // lblNome
            // 
            this.lblNome.Location = new System.Drawing.Point(140, 36);
            this.lblNome.Size = new System.Drawing.Size(320, 18);
            this.lblNome.TabIndex = 4;
            this.lblNome.Name = "lblNome";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 64);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Número do cartão:";
            this.label2.Name = "label2";
            // 
            // edtNrCartao
            // 
            this.edtNrCartao.Location = new System.Drawing.Point(140, 60);
            this.edtNrCartao.Size = new System.Drawing.Size(200, 23);
            this.edtNrCartao.TabIndex = 6;
            this.edtNrCartao.Name = "edtNrCartao";
            // 
            // gbTpBloq
            // 
            this.gbTpBloq.Controls.Add(this.rbTpBloq_1);
            this.gbTpBloq.Controls.Add(this.rbTpBloq_2);
            this.gbTpBloq.Location = new System.Drawing.Point(10, 94);
            this.gbTpBloq.Size = new System.Drawing.Size(440, 52);
            this.gbTpBloq.TabIndex = 7;
            this.gbTpBloq.TabStop = false;
            this.gbTpBloq.Text = "Tipo do bloqueio:";
            this.gbTpBloq.Name = "gbTpBloq";
            // 
            // rbTpBloq_1
            // 
            this.rbTpBloq_1.AutoSize = true;
            this.rbTpBloq_1.Location = new System.Drawing.Point(12, 22);
            this.rbTpBloq_1.Size = new System.Drawing.Size(140, 20);
            this.rbTpBloq_1.TabIndex = 8;
            this.rbTpBloq_1.Text = "Permanente";
            this.rbTpBloq_1.UseVisualStyleBackColor = true;
            this.rbTpBloq_1.Name = "rbTpBloq_1";
            // 
            // rbTpBloq_2
            // 
            this.rbTpBloq_2.AutoSize = true;
            this.rbTpBloq_2.Location = new System.Drawing.Point(180, 22);
            this.rbTpBloq_2.Size = new System.Drawing.Size(140, 20);
            this.rbTpBloq_2.TabIndex = 9;
            this.rbTpBloq_2.Text = "Temporário";
            this.rbTpBloq_2.UseVisualStyleBackColor = true;
            this.rbTpBloq_2.Name = "rbTpBloq_2";
            // 
            // frmCFBloqCart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 202);
            this.Name = "frmCFBloqCart";
            this.Text = "Cartão";
            this.gbTpBloq.ResumeLayout(false);
            this.gbTpBloq.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtCPF;
        private System.Windows.Forms.Button btnLocServ;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtNrCartao;
        private System.Windows.Forms.GroupBox gbTpBloq;
        private System.Windows.Forms.RadioButton rbTpBloq_1;
        private System.Windows.Forms.RadioButton rbTpBloq_2;
    }
}
