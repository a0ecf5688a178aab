namespace Folha.forms
{
    partial class frmGfip
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblCompet = new System.Windows.Forms.Label();
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.chBxCpt13 = new System.Windows.Forms.CheckBox();
            this.lblCodRecol = new System.Windows.Forms.Label();
            this.edtCodRecol = new System.Windows.Forms.TextBox();
            this.lblCodGPS = new System.Windows.Forms.Label();
            this.edtCodGPS = new System.Windows.Forms.TextBox();
            this.lblContato = new System.Windows.Forms.Label();
            this.edtContato = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.edtEmail = new System.Windows.Forms.TextBox();
            this.btnCarregar = new System.Windows.Forms.Button();
            this.listTrab = new System.Windows.Forms.DataGridView();
            this.lblTotais = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listTrab)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(560, 5);
            this.btnOk.Size = new System.Drawing.Size(120, 27);
            this.btnOk.Text = "&Gerar SEFIP.RE";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(686, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 474);
            this.panel2.Size = new System.Drawing.Size(772, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCompet);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Controls.Add(this.chBxCpt13);
            this.panel1.Controls.Add(this.lblCodRecol);
            this.panel1.Controls.Add(this.edtCodRecol);
            this.panel1.Controls.Add(this.lblCodGPS);
            this.panel1.Controls.Add(this.edtCodGPS);
            this.panel1.Controls.Add(this.lblContato);
            this.panel1.Controls.Add(this.edtContato);
            this.panel1.Controls.Add(this.lblEmail);
            this.panel1.Controls.Add(this.edtEmail);
            this.panel1.Controls.Add(this.btnCarregar);
            this.panel1.Controls.Add(this.listTrab);
            this.panel1.Controls.Add(this.lblTotais);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(772, 464);
            // 
            // lblCompet
            // 
            this.lblCompet.AutoSize = true;
            this.lblCompet.Location = new System.Drawing.Point(8, 12);
            this.lblCompet.Name = "lblCompet";
            this.lblCompet.Text = "Competência:";
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(100, 8);
            this.edtCompet.Mask = "00/0000";
            this.edtCompet.Name = "edtCompet";
            this.edtCompet.Size = new System.Drawing.Size(70, 23);
            this.edtCompet.TabIndex = 0;
            // 
            // chBxCpt13
            // 
            this.chBxCpt13.AutoSize = true;
            this.chBxCpt13.Location = new System.Drawing.Point(184, 10);
            this.chBxCpt13.Name = "chBxCpt13";
            this.chBxCpt13.TabIndex = 1;
            this.chBxCpt13.Text = "Competência 13 (13º salário)";
            this.chBxCpt13.UseVisualStyleBackColor = true;
            // 
            // lblCodRecol
            // 
            this.lblCodRecol.AutoSize = true;
            this.lblCodRecol.Location = new System.Drawing.Point(400, 12);
            this.lblCodRecol.Name = "lblCodRecol";
            this.lblCodRecol.Text = "Cód. recolhimento:";
            // 
            // edtCodRecol
            // 
            this.edtCodRecol.Location = new System.Drawing.Point(530, 8);
            this.edtCodRecol.Name = "edtCodRecol";
            this.edtCodRecol.Size = new System.Drawing.Size(50, 23);
            this.edtCodRecol.TabIndex = 2;
            this.edtCodRecol.Text = "115";
            // 
            // lblCodGPS
            // 
            this.lblCodGPS.AutoSize = true;
            this.lblCodGPS.Location = new System.Drawing.Point(594, 12);
            this.lblCodGPS.Name = "lblCodGPS";
            this.lblCodGPS.Text = "Cód. GPS:";
            // 
            // edtCodGPS
            // 
            this.edtCodGPS.Location = new System.Drawing.Point(670, 8);
            this.edtCodGPS.Name = "edtCodGPS";
            this.edtCodGPS.Size = new System.Drawing.Size(60, 23);
            this.edtCodGPS.TabIndex = 3;
            this.edtCodGPS.Text = "2402";
            // 
            // lblContato
            // 
            this.lblContato.AutoSize = true;
            this.lblContato.Location = new System.Drawing.Point(8, 44);
            this.lblContato.Name = "lblContato";
            this.lblContato.Text = "Contato:";
            // 
            // edtContato
            // 
            this.edtContato.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtContato.Location = new System.Drawing.Point(100, 40);
            this.edtContato.MaxLength = 20;
            this.edtContato.Name = "edtContato";
            this.edtContato.Size = new System.Drawing.Size(200, 23);
            this.edtContato.TabIndex = 4;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(320, 44);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "E-mail:";
            // 
            // edtEmail
            // 
            this.edtEmail.Location = new System.Drawing.Point(380, 40);
            this.edtEmail.MaxLength = 60;
            this.edtEmail.Name = "edtEmail";
            this.edtEmail.Size = new System.Drawing.Size(250, 23);
            this.edtEmail.TabIndex = 5;
            // 
            // btnCarregar
            // 
            this.btnCarregar.Location = new System.Drawing.Point(640, 38);
            this.btnCarregar.Name = "btnCarregar";
            this.btnCarregar.Size = new System.Drawing.Size(124, 27);
            this.btnCarregar.TabIndex = 6;
            this.btnCarregar.Text = "&Carregar";
            this.btnCarregar.UseVisualStyleBackColor = true;
            this.btnCarregar.Click += new System.EventHandler(this.btnCarregar_Click);
            // 
            // listTrab
            // 
            this.listTrab.AllowUserToAddRows = false;
            this.listTrab.AllowUserToDeleteRows = false;
            this.listTrab.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listTrab.Location = new System.Drawing.Point(8, 72);
            this.listTrab.Name = "listTrab";
            this.listTrab.ReadOnly = true;
            this.listTrab.RowHeadersWidth = 25;
            this.listTrab.Size = new System.Drawing.Size(756, 360);
            this.listTrab.TabIndex = 7;
            // 
            // lblTotais
            // 
            this.lblTotais.Location = new System.Drawing.Point(8, 438);
            this.lblTotais.Name = "lblTotais";
            this.lblTotais.Size = new System.Drawing.Size(756, 20);
            this.lblTotais.Text = "";
            // 
            // frmGfip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 516);
            this.Name = "frmGfip";
            this.Text = "GFIP/SEFIP - Geração do arquivo SEFIP.RE";
            this.Shown += new System.EventHandler(this.frmGfip_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listTrab)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblCompet;
        private System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.CheckBox chBxCpt13;
        private System.Windows.Forms.Label lblCodRecol;
        private System.Windows.Forms.TextBox edtCodRecol;
        private System.Windows.Forms.Label lblCodGPS;
        private System.Windows.Forms.TextBox edtCodGPS;
        private System.Windows.Forms.Label lblContato;
        private System.Windows.Forms.TextBox edtContato;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox edtEmail;
        private System.Windows.Forms.Button btnCarregar;
        private System.Windows.Forms.DataGridView listTrab;
        private System.Windows.Forms.Label lblTotais;
    }
}
