namespace Folha.forms
{
    partial class frmBaixaGPS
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
            this.edtData1 = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtVlrBaixa = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtATMJuros = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(170, 4);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(250, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtData1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtVlrBaixa);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtATMJuros);
            this.panel1.Size = new System.Drawing.Size(330, 110);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 118);
            this.panel2.Size = new System.Drawing.Size(330, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data do pagamento:";
            this.label1.Name = "label1";
            // 
            // edtData1
            // 
            this.edtData1.Location = new System.Drawing.Point(200, 10);
            this.edtData1.Mask = "00/00/0000";
            this.edtData1.Size = new System.Drawing.Size(100, 23);
            this.edtData1.TabIndex = 2;
            this.edtData1.Name = "edtData1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Valor pago:";
            this.label2.Name = "label2";
            // 
            // edtVlrBaixa
            // 
            this.edtVlrBaixa.Location = new System.Drawing.Point(200, 42);
            this.edtVlrBaixa.Size = new System.Drawing.Size(100, 23);
            this.edtVlrBaixa.TabIndex = 4;
            this.edtVlrBaixa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtVlrBaixa.Name = "edtVlrBaixa";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 78);
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Atualização/Juros (ATM):";
            this.label3.Name = "label3";
            // 
            // edtATMJuros
            // 
            this.edtATMJuros.Location = new System.Drawing.Point(200, 74);
            this.edtATMJuros.Size = new System.Drawing.Size(100, 23);
            this.edtATMJuros.TabIndex = 6;
            this.edtATMJuros.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtATMJuros.Name = "edtATMJuros";
            // 
            // frmBaixaGPS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 154);
            this.Name = "frmBaixaGPS";
            this.Text = "Baixa da GPS";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.MaskedTextBox edtData1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox edtVlrBaixa;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox edtATMJuros;
    }
}
