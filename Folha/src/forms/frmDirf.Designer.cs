namespace Folha.forms
{
    partial class frmDirf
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
            this.edtExercicio = new System.Windows.Forms.NumericUpDown();
            this.chBxRecibos = new System.Windows.Forms.CheckBox();
            this.btnGerar = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnArqDirf = new System.Windows.Forms.Button();
            this.listDirf = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDirf)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(620, 4);
            this.btnOk.Size = new System.Drawing.Size(160, 23);
            this.btnOk.Text = "&Comprovantes (PDF)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(784, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtExercicio);
            this.panel1.Controls.Add(this.chBxRecibos);
            this.panel1.Controls.Add(this.btnGerar);
            this.panel1.Controls.Add(this.btnExcel);
            this.panel1.Controls.Add(this.btnArqDirf);
            this.panel1.Controls.Add(this.listDirf);
            this.panel1.Size = new System.Drawing.Size(870, 444);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 452);
            this.panel2.Size = new System.Drawing.Size(870, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ano calendário:";
            this.label1.Name = "label1";
            // 
            // edtExercicio
            // 
            this.edtExercicio.Location = new System.Drawing.Point(120, 6);
            this.edtExercicio.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.edtExercicio.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.edtExercicio.Size = new System.Drawing.Size(80, 23);
            this.edtExercicio.TabIndex = 2;
            this.edtExercicio.Value = new decimal(new int[] { 2000, 0, 0, 0 });
            this.edtExercicio.Name = "edtExercicio";
            // 
            // chBxRecibos
            // 
            this.chBxRecibos.AutoSize = true;
            this.chBxRecibos.Location = new System.Drawing.Point(214, 8);
            this.chBxRecibos.Size = new System.Drawing.Size(240, 20);
            this.chBxRecibos.TabIndex = 3;
            this.chBxRecibos.Text = "Incluir os Recibos (prestadores)";
            this.chBxRecibos.UseVisualStyleBackColor = true;
            this.chBxRecibos.Name = "chBxRecibos";
            // 
            // btnGerar
            // 
            this.btnGerar.Location = new System.Drawing.Point(470, 4);
            this.btnGerar.Size = new System.Drawing.Size(100, 25);
            this.btnGerar.TabIndex = 4;
            this.btnGerar.Text = "&Gerar";
            this.btnGerar.UseVisualStyleBackColor = true;
            this.btnGerar.Click += new System.EventHandler(this.btnGerar_Click);
            this.btnGerar.Name = "btnGerar";
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(574, 4);
            this.btnExcel.Size = new System.Drawing.Size(130, 25);
            this.btnExcel.TabIndex = 5;
            this.btnExcel.Text = "E&xportar Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            this.btnExcel.Name = "btnExcel";
            // 
            // btnArqDirf
            // 
            this.btnArqDirf.Location = new System.Drawing.Point(708, 4);
            this.btnArqDirf.Size = new System.Drawing.Size(130, 25);
            this.btnArqDirf.TabIndex = 6;
            this.btnArqDirf.Text = "&Arquivo DIRF";
            this.btnArqDirf.UseVisualStyleBackColor = true;
            this.btnArqDirf.Click += new System.EventHandler(this.btnArqDirf_Click);
            this.btnArqDirf.Name = "btnArqDirf";
            // 
            // listDirf
            // 
            this.listDirf.AllowUserToAddRows = false;
            this.listDirf.AllowUserToDeleteRows = false;
            this.listDirf.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDirf.Location = new System.Drawing.Point(6, 36);
            this.listDirf.MultiSelect = false;
            this.listDirf.ReadOnly = true;
            this.listDirf.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listDirf.Size = new System.Drawing.Size(856, 400);
            this.listDirf.TabIndex = 6;
            this.listDirf.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listDirf.Name = "listDirf";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 7;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmDirf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 490);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmDirf";
            this.Text = "DIRF - Rendimentos anuais";
            this.Shown += new System.EventHandler(this.frmDirf_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listDirf)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown edtExercicio;
        private System.Windows.Forms.CheckBox chBxRecibos;
        private System.Windows.Forms.Button btnGerar;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.Button btnArqDirf;
        private System.Windows.Forms.DataGridView listDirf;
        private System.Windows.Forms.Label lblQtde;
    }
}
