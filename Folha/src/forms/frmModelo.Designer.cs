namespace Folha.forms
{
    partial class frmModelo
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
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbMod_ReqDiv = new System.Windows.Forms.RadioButton();
            this.rbMod_RelViag = new System.Windows.Forms.RadioButton();
            this.rbMod_DecViag = new System.Windows.Forms.RadioButton();
            this.rbMod_PortViag = new System.Windows.Forms.RadioButton();
            this.rbMod_RecGer = new System.Windows.Forms.RadioButton();
            this.rbMod_CedC = new System.Windows.Forms.RadioButton();
            this.rbMod_TermVale = new System.Windows.Forms.RadioButton();
            this.rbMod_TermSalFa = new System.Windows.Forms.RadioButton();
            this.rbMod_Ficha = new System.Windows.Forms.RadioButton();
            this.rbMod_Resc = new System.Windows.Forms.RadioButton();
            this.btnBuscArq = new System.Windows.Forms.Button();
            this.edtTexto = new System.Windows.Forms.TextBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rbMod_DepCta = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(518, 4);
            this.btnOk.Text = "&Salvar";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(596, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 448);
            this.panel2.Size = new System.Drawing.Size(677, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtTexto);
            this.panel1.Controls.Add(this.btnBuscArq);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Size = new System.Drawing.Size(677, 438);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Controls.Add(this.rbMod_DepCta);
            this.groupBox4.Controls.Add(this.rbMod_ReqDiv);
            this.groupBox4.Controls.Add(this.rbMod_RelViag);
            this.groupBox4.Controls.Add(this.rbMod_DecViag);
            this.groupBox4.Controls.Add(this.rbMod_PortViag);
            this.groupBox4.Controls.Add(this.rbMod_RecGer);
            this.groupBox4.Controls.Add(this.rbMod_CedC);
            this.groupBox4.Controls.Add(this.rbMod_TermVale);
            this.groupBox4.Controls.Add(this.rbMod_TermSalFa);
            this.groupBox4.Controls.Add(this.rbMod_Ficha);
            this.groupBox4.Controls.Add(this.rbMod_Resc);
            this.groupBox4.Location = new System.Drawing.Point(7, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(658, 97);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Selecione um modelo:";
            // 
            // rbMod_ReqDiv
            // 
            this.rbMod_ReqDiv.AutoSize = true;
            this.rbMod_ReqDiv.Location = new System.Drawing.Point(448, 52);
            this.rbMod_ReqDiv.Name = "rbMod_ReqDiv";
            this.rbMod_ReqDiv.Size = new System.Drawing.Size(164, 20);
            this.rbMod_ReqDiv.TabIndex = 9;
            this.rbMod_ReqDiv.Text = "Requerimentos Diversos";
            this.rbMod_ReqDiv.UseVisualStyleBackColor = true;
            // 
            // rbMod_RelViag
            // 
            this.rbMod_RelViag.AutoSize = true;
            this.rbMod_RelViag.Location = new System.Drawing.Point(270, 52);
            this.rbMod_RelViag.Name = "rbMod_RelViag";
            this.rbMod_RelViag.Size = new System.Drawing.Size(142, 20);
            this.rbMod_RelViag.TabIndex = 8;
            this.rbMod_RelViag.Text = "Relatório de Viagem";
            this.rbMod_RelViag.UseVisualStyleBackColor = true;
            // 
            // rbMod_DecViag
            // 
            this.rbMod_DecViag.AutoSize = true;
            this.rbMod_DecViag.Location = new System.Drawing.Point(8, 52);
            this.rbMod_DecViag.Name = "rbMod_DecViag";
            this.rbMod_DecViag.Size = new System.Drawing.Size(154, 20);
            this.rbMod_DecViag.TabIndex = 7;
            this.rbMod_DecViag.Text = "Declaração de Viagem";
            this.rbMod_DecViag.UseVisualStyleBackColor = true;
            // 
            // rbMod_PortViag
            // 
            this.rbMod_PortViag.AutoSize = true;
            this.rbMod_PortViag.Location = new System.Drawing.Point(448, 34);
            this.rbMod_PortViag.Name = "rbMod_PortViag";
            this.rbMod_PortViag.Size = new System.Drawing.Size(136, 20);
            this.rbMod_PortViag.TabIndex = 6;
            this.rbMod_PortViag.Text = "Portaria de Viagem";
            this.rbMod_PortViag.UseVisualStyleBackColor = true;
            // 
            // rbMod_RecGer
            // 
            this.rbMod_RecGer.AutoSize = true;
            this.rbMod_RecGer.Location = new System.Drawing.Point(270, 34);
            this.rbMod_RecGer.Name = "rbMod_RecGer";
            this.rbMod_RecGer.Size = new System.Drawing.Size(98, 20);
            this.rbMod_RecGer.TabIndex = 5;
            this.rbMod_RecGer.Text = "Recibo Geral";
            this.rbMod_RecGer.UseVisualStyleBackColor = true;
            // 
            // rbMod_CedC
            // 
            this.rbMod_CedC.AutoSize = true;
            this.rbMod_CedC.Location = new System.Drawing.Point(8, 34);
            this.rbMod_CedC.Name = "rbMod_CedC";
            this.rbMod_CedC.Size = new System.Drawing.Size(198, 20);
            this.rbMod_CedC.TabIndex = 4;
            this.rbMod_CedC.Text = "Comprovante de Rendimentos";
            this.rbMod_CedC.UseVisualStyleBackColor = true;
            // 
            // rbMod_TermVale
            // 
            this.rbMod_TermVale.AutoSize = true;
            this.rbMod_TermVale.Location = new System.Drawing.Point(448, 17);
            this.rbMod_TermVale.Name = "rbMod_TermVale";
            this.rbMod_TermVale.Size = new System.Drawing.Size(201, 20);
            this.rbMod_TermVale.TabIndex = 3;
            this.rbMod_TermVale.Text = "Concessão de Vale Transporte";
            this.rbMod_TermVale.UseVisualStyleBackColor = true;
            // 
            // rbMod_TermSalFa
            // 
            this.rbMod_TermSalFa.AutoSize = true;
            this.rbMod_TermSalFa.Location = new System.Drawing.Point(270, 17);
            this.rbMod_TermSalFa.Name = "rbMod_TermSalFa";
            this.rbMod_TermSalFa.Size = new System.Drawing.Size(172, 20);
            this.rbMod_TermSalFa.TabIndex = 2;
            this.rbMod_TermSalFa.Text = "Termo do Salário-Família";
            this.rbMod_TermSalFa.UseVisualStyleBackColor = true;
            // 
            // rbMod_Ficha
            // 
            this.rbMod_Ficha.AutoSize = true;
            this.rbMod_Ficha.Location = new System.Drawing.Point(152, 17);
            this.rbMod_Ficha.Name = "rbMod_Ficha";
            this.rbMod_Ficha.Size = new System.Drawing.Size(114, 20);
            this.rbMod_Ficha.TabIndex = 1;
            this.rbMod_Ficha.Text = "Ficha Cadastral";
            this.rbMod_Ficha.UseVisualStyleBackColor = true;
            // 
            // rbMod_Resc
            // 
            this.rbMod_Resc.AutoSize = true;
            this.rbMod_Resc.Checked = true;
            this.rbMod_Resc.Location = new System.Drawing.Point(8, 17);
            this.rbMod_Resc.Name = "rbMod_Resc";
            this.rbMod_Resc.Size = new System.Drawing.Size(139, 20);
            this.rbMod_Resc.TabIndex = 0;
            this.rbMod_Resc.TabStop = true;
            this.rbMod_Resc.Text = "Modelo de Rescisão";
            this.rbMod_Resc.UseVisualStyleBackColor = true;
            // 
            // btnBuscArq
            // 
            this.btnBuscArq.Location = new System.Drawing.Point(7, 113);
            this.btnBuscArq.Name = "btnBuscArq";
            this.btnBuscArq.Size = new System.Drawing.Size(244, 23);
            this.btnBuscArq.TabIndex = 12;
            this.btnBuscArq.Text = "Buscar arquivo para manutenção";
            this.btnBuscArq.UseVisualStyleBackColor = true;
            this.btnBuscArq.Click += new System.EventHandler(this.BtnBuscArqClick);
            // 
            // edtTexto
            // 
            this.edtTexto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtTexto.Location = new System.Drawing.Point(7, 143);
            this.edtTexto.Multiline = true;
            this.edtTexto.Name = "edtTexto";
            this.edtTexto.Size = new System.Drawing.Size(661, 283);
            this.edtTexto.TabIndex = 13;
            this.edtTexto.TextChanged += new System.EventHandler(this.EdtTextoTextChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(270, 71);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(142, 20);
            this.radioButton1.TabIndex = 11;
            this.radioButton1.Text = "Relatório de Viagem";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // rbMod_DepCta
            // 
            this.rbMod_DepCta.AutoSize = true;
            this.rbMod_DepCta.Location = new System.Drawing.Point(8, 71);
            this.rbMod_DepCta.Name = "rbMod_DepCta";
            this.rbMod_DepCta.Size = new System.Drawing.Size(221, 20);
            this.rbMod_DepCta.TabIndex = 10;
            this.rbMod_DepCta.Text = "Autorização p/ Depósito em Conta";
            this.rbMod_DepCta.UseVisualStyleBackColor = true;
            // 
            // frmModelo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 484);
            this.Name = "frmModelo";
            this.Text = "Manutenção de Modelos";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton rbMod_DepCta;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton rbMod_ReqDiv;
        private System.Windows.Forms.RadioButton rbMod_RelViag;
        private System.Windows.Forms.RadioButton rbMod_DecViag;
        private System.Windows.Forms.RadioButton rbMod_PortViag;
        private System.Windows.Forms.RadioButton rbMod_RecGer;
        private System.Windows.Forms.RadioButton rbMod_CedC;
        private System.Windows.Forms.RadioButton rbMod_TermVale;
        private System.Windows.Forms.RadioButton rbMod_TermSalFa;
        private System.Windows.Forms.Button btnBuscArq;
        private System.Windows.Forms.TextBox edtTexto;
        private System.Windows.Forms.RadioButton rbMod_Resc;
        private System.Windows.Forms.RadioButton rbMod_Ficha;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
