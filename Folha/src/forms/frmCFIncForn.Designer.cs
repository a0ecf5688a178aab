namespace Folha.forms
{
    partial class frmCFIncForn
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
            this.lbl_edtCnpj = new System.Windows.Forms.Label();
            this.edtCnpj = new System.Windows.Forms.TextBox();
            this.lbl_edtRazao = new System.Windows.Forms.Label();
            this.edtRazao = new System.Windows.Forms.TextBox();
            this.lbl_edtFantasia = new System.Windows.Forms.Label();
            this.edtFantasia = new System.Windows.Forms.TextBox();
            this.lbl_edtLograd = new System.Windows.Forms.Label();
            this.edtLograd = new System.Windows.Forms.TextBox();
            this.lbl_edtNumero = new System.Windows.Forms.Label();
            this.edtNumero = new System.Windows.Forms.TextBox();
            this.lbl_edtBairro = new System.Windows.Forms.Label();
            this.edtBairro = new System.Windows.Forms.TextBox();
            this.lbl_edtFone = new System.Windows.Forms.Label();
            this.edtFone = new System.Windows.Forms.TextBox();
            this.lbl_edtUF = new System.Windows.Forms.Label();
            this.edtUF = new System.Windows.Forms.TextBox();
            this.btnCarrMunic = new System.Windows.Forms.Button();
            this.lbl_cbMunic = new System.Windows.Forms.Label();
            this.cbMunic = new System.Windows.Forms.ComboBox();
            this.lbl_edtPerce = new System.Windows.Forms.Label();
            this.edtPerce = new System.Windows.Forms.TextBox();
            this.lbl_edtMxParc = new System.Windows.Forms.Label();
            this.edtMxParc = new System.Windows.Forms.TextBox();
            this.lbl_edtDesconto = new System.Windows.Forms.Label();
            this.edtDesconto = new System.Windows.Forms.TextBox();
            this.chBxExibe = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(338, 4);
            this.btnOk.Text = "&Incluir";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(420, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_edtCnpj);
            this.panel1.Controls.Add(this.edtCnpj);
            this.panel1.Controls.Add(this.lbl_edtRazao);
            this.panel1.Controls.Add(this.edtRazao);
            this.panel1.Controls.Add(this.lbl_edtFantasia);
            this.panel1.Controls.Add(this.edtFantasia);
            this.panel1.Controls.Add(this.lbl_edtLograd);
            this.panel1.Controls.Add(this.edtLograd);
            this.panel1.Controls.Add(this.lbl_edtNumero);
            this.panel1.Controls.Add(this.edtNumero);
            this.panel1.Controls.Add(this.lbl_edtBairro);
            this.panel1.Controls.Add(this.edtBairro);
            this.panel1.Controls.Add(this.lbl_edtFone);
            this.panel1.Controls.Add(this.edtFone);
            this.panel1.Controls.Add(this.lbl_edtUF);
            this.panel1.Controls.Add(this.edtUF);
            this.panel1.Controls.Add(this.btnCarrMunic);
            this.panel1.Controls.Add(this.lbl_cbMunic);
            this.panel1.Controls.Add(this.cbMunic);
            this.panel1.Controls.Add(this.lbl_edtPerce);
            this.panel1.Controls.Add(this.edtPerce);
            this.panel1.Controls.Add(this.lbl_edtMxParc);
            this.panel1.Controls.Add(this.edtMxParc);
            this.panel1.Controls.Add(this.lbl_edtDesconto);
            this.panel1.Controls.Add(this.edtDesconto);
            this.panel1.Controls.Add(this.chBxExibe);
            this.panel1.Size = new System.Drawing.Size(504, 376);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 384);
            this.panel2.Size = new System.Drawing.Size(504, 34);
            // 
            // lbl_edtCnpj
            // 
            this.lbl_edtCnpj.AutoSize = true;
            this.lbl_edtCnpj.Location = new System.Drawing.Point(10, 8);
            this.lbl_edtCnpj.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCnpj.TabIndex = 1;
            this.lbl_edtCnpj.Text = "CNPJ/CPF:";
            this.lbl_edtCnpj.Name = "lbl_edtCnpj";
            // 
            // edtCnpj
            // 
            this.edtCnpj.Location = new System.Drawing.Point(12, 26);
            this.edtCnpj.Size = new System.Drawing.Size(160, 23);
            this.edtCnpj.TabIndex = 2;
            this.edtCnpj.Name = "edtCnpj";
            // 
            // lbl_edtRazao
            // 
            this.lbl_edtRazao.AutoSize = true;
            this.lbl_edtRazao.Location = new System.Drawing.Point(10, 56);
            this.lbl_edtRazao.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtRazao.TabIndex = 3;
            this.lbl_edtRazao.Text = "Razão social:";
            this.lbl_edtRazao.Name = "lbl_edtRazao";
            // 
            // edtRazao
            // 
            this.edtRazao.Location = new System.Drawing.Point(12, 74);
            this.edtRazao.Size = new System.Drawing.Size(480, 23);
            this.edtRazao.TabIndex = 4;
            this.edtRazao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtRazao.Name = "edtRazao";
            // 
            // lbl_edtFantasia
            // 
            this.lbl_edtFantasia.AutoSize = true;
            this.lbl_edtFantasia.Location = new System.Drawing.Point(10, 104);
            this.lbl_edtFantasia.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtFantasia.TabIndex = 5;
            this.lbl_edtFantasia.Text = "Nome fantasia:";
            this.lbl_edtFantasia.Name = "lbl_edtFantasia";
            // 
            // edtFantasia
            // 
            this.edtFantasia.Location = new System.Drawing.Point(12, 122);
            this.edtFantasia.Size = new System.Drawing.Size(480, 23);
            this.edtFantasia.TabIndex = 6;
            this.edtFantasia.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtFantasia.Name = "edtFantasia";
            // 
            // lbl_edtLograd
            // 
            this.lbl_edtLograd.AutoSize = true;
            this.lbl_edtLograd.Location = new System.Drawing.Point(10, 152);
            this.lbl_edtLograd.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtLograd.TabIndex = 7;
            this.lbl_edtLograd.Text = "Logradouro:";
            this.lbl_edtLograd.Name = "lbl_edtLograd";
            // 
            // edtLograd
            // 
            this.edtLograd.Location = new System.Drawing.Point(12, 170);
            this.edtLograd.Size = new System.Drawing.Size(340, 23);
            this.edtLograd.TabIndex = 8;
            this.edtLograd.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtLograd.Name = "edtLograd";
            // 
            // lbl_edtNumero
            // 
            this.lbl_edtNumero.AutoSize = true;
            this.lbl_edtNumero.Location = new System.Drawing.Point(362, 152);
            this.lbl_edtNumero.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtNumero.TabIndex = 9;
            this.lbl_edtNumero.Text = "Número:";
            this.lbl_edtNumero.Name = "lbl_edtNumero";
            // 
            // edtNumero
            // 
            this.edtNumero.Location = new System.Drawing.Point(364, 170);
            this.edtNumero.Size = new System.Drawing.Size(128, 23);
            this.edtNumero.TabIndex = 10;
            this.edtNumero.Name = "edtNumero";
            // 
            // lbl_edtBairro
            // 
            this.lbl_edtBairro.AutoSize = true;
            this.lbl_edtBairro.Location = new System.Drawing.Point(10, 200);
            this.lbl_edtBairro.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtBairro.TabIndex = 11;
            this.lbl_edtBairro.Text = "Bairro:";
            this.lbl_edtBairro.Name = "lbl_edtBairro";
            // 
            // edtBairro
            // 
            this.edtBairro.Location = new System.Drawing.Point(12, 218);
            this.edtBairro.Size = new System.Drawing.Size(300, 23);
            this.edtBairro.TabIndex = 12;
            this.edtBairro.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtBairro.Name = "edtBairro";
            // 
            // lbl_edtFone
            // 
            this.lbl_edtFone.AutoSize = true;
            this.lbl_edtFone.Location = new System.Drawing.Point(322, 200);
            this.lbl_edtFone.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtFone.TabIndex = 13;
            this.lbl_edtFone.Text = "Telefone:";
            this.lbl_edtFone.Name = "lbl_edtFone";
            // 
            // edtFone
            // 
            this.edtFone.Location = new System.Drawing.Point(324, 218);
            this.edtFone.Size = new System.Drawing.Size(168, 23);
            this.edtFone.TabIndex = 14;
            this.edtFone.Name = "edtFone";
            // 
            // lbl_edtUF
            // 
            this.lbl_edtUF.AutoSize = true;
            this.lbl_edtUF.Location = new System.Drawing.Point(10, 248);
            this.lbl_edtUF.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtUF.TabIndex = 15;
            this.lbl_edtUF.Text = "UF:";
            this.lbl_edtUF.Name = "lbl_edtUF";
            // 
            // edtUF
            // 
            this.edtUF.Location = new System.Drawing.Point(12, 266);
            this.edtUF.Size = new System.Drawing.Size(40, 23);
            this.edtUF.TabIndex = 16;
            this.edtUF.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtUF.MaxLength = 2;
            this.edtUF.Name = "edtUF";
            // 
            // btnCarrMunic
            // 
            this.btnCarrMunic.Location = new System.Drawing.Point(58, 265);
            this.btnCarrMunic.Size = new System.Drawing.Size(100, 25);
            this.btnCarrMunic.TabIndex = 17;
            this.btnCarrMunic.Text = "&Municípios";
            this.btnCarrMunic.UseVisualStyleBackColor = true;
            this.btnCarrMunic.Click += new System.EventHandler(this.btnCarrMunic_Click);
            this.btnCarrMunic.Name = "btnCarrMunic";
            // 
            // lbl_cbMunic
            // 
            this.lbl_cbMunic.AutoSize = true;
            this.lbl_cbMunic.Location = new System.Drawing.Point(166, 248);
            this.lbl_cbMunic.Size = new System.Drawing.Size(80, 16);
            this.lbl_cbMunic.TabIndex = 18;
            this.lbl_cbMunic.Text = "Município:";
            this.lbl_cbMunic.Name = "lbl_cbMunic";
            // 
            // cbMunic
            // 
            this.cbMunic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMunic.FormattingEnabled = true;
            this.cbMunic.Location = new System.Drawing.Point(168, 266);
            this.cbMunic.Size = new System.Drawing.Size(324, 24);
            this.cbMunic.TabIndex = 19;
            this.cbMunic.Name = "cbMunic";
            // 
            // lbl_edtPerce
            // 
            this.lbl_edtPerce.AutoSize = true;
            this.lbl_edtPerce.Location = new System.Drawing.Point(10, 296);
            this.lbl_edtPerce.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtPerce.TabIndex = 20;
            this.lbl_edtPerce.Text = "Taxa (%):";
            this.lbl_edtPerce.Name = "lbl_edtPerce";
            // 
            // edtPerce
            // 
            this.edtPerce.Location = new System.Drawing.Point(12, 314);
            this.edtPerce.Size = new System.Drawing.Size(90, 23);
            this.edtPerce.TabIndex = 21;
            this.edtPerce.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtPerce.Name = "edtPerce";
            // 
            // lbl_edtMxParc
            // 
            this.lbl_edtMxParc.AutoSize = true;
            this.lbl_edtMxParc.Location = new System.Drawing.Point(112, 296);
            this.lbl_edtMxParc.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtMxParc.TabIndex = 22;
            this.lbl_edtMxParc.Text = "Máx. parcelas:";
            this.lbl_edtMxParc.Name = "lbl_edtMxParc";
            // 
            // edtMxParc
            // 
            this.edtMxParc.Location = new System.Drawing.Point(114, 314);
            this.edtMxParc.Size = new System.Drawing.Size(90, 23);
            this.edtMxParc.TabIndex = 23;
            this.edtMxParc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtMxParc.Name = "edtMxParc";
            // 
            // lbl_edtDesconto
            // 
            this.lbl_edtDesconto.AutoSize = true;
            this.lbl_edtDesconto.Location = new System.Drawing.Point(214, 296);
            this.lbl_edtDesconto.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtDesconto.TabIndex = 24;
            this.lbl_edtDesconto.Text = "Desconto oferecido:";
            this.lbl_edtDesconto.Name = "lbl_edtDesconto";
            // 
            // edtDesconto
            // 
            this.edtDesconto.Location = new System.Drawing.Point(216, 314);
            this.edtDesconto.Size = new System.Drawing.Size(276, 23);
            this.edtDesconto.TabIndex = 25;
            this.edtDesconto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDesconto.Name = "edtDesconto";
            // 
            // chBxExibe
            // 
            this.chBxExibe.AutoSize = true;
            this.chBxExibe.Location = new System.Drawing.Point(12, 346);
            this.chBxExibe.Size = new System.Drawing.Size(300, 20);
            this.chBxExibe.TabIndex = 26;
            this.chBxExibe.Text = "Exibir no site do cartão";
            this.chBxExibe.UseVisualStyleBackColor = true;
            this.chBxExibe.Name = "chBxExibe";
            // 
            // frmCFIncForn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 422);
            this.Name = "frmCFIncForn";
            this.Text = "Cartão convênio - incluir fornecedor";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_edtCnpj;
        private System.Windows.Forms.TextBox edtCnpj;
        private System.Windows.Forms.Label lbl_edtRazao;
        private System.Windows.Forms.TextBox edtRazao;
        private System.Windows.Forms.Label lbl_edtFantasia;
        private System.Windows.Forms.TextBox edtFantasia;
        private System.Windows.Forms.Label lbl_edtLograd;
        private System.Windows.Forms.TextBox edtLograd;
        private System.Windows.Forms.Label lbl_edtNumero;
        private System.Windows.Forms.TextBox edtNumero;
        private System.Windows.Forms.Label lbl_edtBairro;
        private System.Windows.Forms.TextBox edtBairro;
        private System.Windows.Forms.Label lbl_edtFone;
        private System.Windows.Forms.TextBox edtFone;
        private System.Windows.Forms.Label lbl_edtUF;
        private System.Windows.Forms.TextBox edtUF;
        private System.Windows.Forms.Button btnCarrMunic;
        private System.Windows.Forms.Label lbl_cbMunic;
        private System.Windows.Forms.ComboBox cbMunic;
        private System.Windows.Forms.Label lbl_edtPerce;
        private System.Windows.Forms.TextBox edtPerce;
        private System.Windows.Forms.Label lbl_edtMxParc;
        private System.Windows.Forms.TextBox edtMxParc;
        private System.Windows.Forms.Label lbl_edtDesconto;
        private System.Windows.Forms.TextBox edtDesconto;
        private System.Windows.Forms.CheckBox chBxExibe;
    }
}
