namespace Folha.forms
{
    partial class frmVisReport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox edtTexto;
        private System.Windows.Forms.Button btnPDF;
        private System.Windows.Forms.Button btnExcel;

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
            this.edtTexto = new System.Windows.Forms.TextBox();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(760, 540);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Imprimir";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExcel);
            this.panel2.Controls.Add(this.btnPDF);
            this.panel2.Location = new System.Drawing.Point(4, 504);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtTexto);
            this.panel1.Size = new System.Drawing.Size(752, 494);
            // 
            // edtTexto
            // 
            this.edtTexto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtTexto.Multiline = true;
            this.edtTexto.ReadOnly = true;
            this.edtTexto.WordWrap = false;
            this.edtTexto.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.edtTexto.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtTexto.Location = new System.Drawing.Point(4, 4);
            this.edtTexto.Name = "edtTexto";
            this.edtTexto.Size = new System.Drawing.Size(740, 480);
            this.edtTexto.TabIndex = 0;
            // 
            // btnPDF
            // 
            this.btnPDF.Text = "Salvar &PDF";
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Location = new System.Drawing.Point(4, 3);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(110, 25);
            this.btnPDF.TabIndex = 1;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Text = "E&xportar";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Location = new System.Drawing.Point(118, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(110, 25);
            this.btnExcel.TabIndex = 2;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // frmVisReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "frmVisReport";
            this.Text = "Visualização do relatório";
            this.Shown += new System.EventHandler(this.frmVisReport_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
