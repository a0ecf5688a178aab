namespace Folha.forms
{
    partial class frmMargContr
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listDetalhes = new System.Windows.Forms.DataGridView();
            this.btnListar = new System.Windows.Forms.Button();
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblQtPend = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(684, 5);
            this.btnOk.Size = new System.Drawing.Size(146, 27);
            this.btnOk.Text = "&Sincronizar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(834, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtPend);
            this.panel2.Location = new System.Drawing.Point(5, 494);
            this.panel2.Size = new System.Drawing.Size(938, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.lblQtPend, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listDetalhes);
            this.panel1.Controls.Add(this.btnListar);
            this.panel1.Controls.Add(this.edtCompet);
            this.panel1.Size = new System.Drawing.Size(938, 482);
            // 
            // listDetalhes
            // 
            this.listDetalhes.AllowUserToAddRows = false;
            this.listDetalhes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listDetalhes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDetalhes.Location = new System.Drawing.Point(6, 48);
            this.listDetalhes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listDetalhes.Name = "listDetalhes";
            this.listDetalhes.ReadOnly = true;
            this.listDetalhes.RowHeadersWidth = 25;
            this.listDetalhes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listDetalhes.Size = new System.Drawing.Size(924, 427);
            this.listDetalhes.TabIndex = 101;
            // 
            // btnListar
            // 
            this.btnListar.Location = new System.Drawing.Point(280, 10);
            this.btnListar.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnListar.Name = "btnListar";
            this.btnListar.Size = new System.Drawing.Size(94, 27);
            this.btnListar.TabIndex = 1;
            this.btnListar.Text = "Listar";
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new System.EventHandler(this.btnListar_Click);
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(191, 10);
            this.edtCompet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtCompet.Mask = "99/9999";
            this.edtCompet.Name = "edtCompet";
            this.edtCompet.Size = new System.Drawing.Size(80, 27);
            this.edtCompet.TabIndex = 99;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 21);
            this.label1.TabIndex = 102;
            this.label1.Text = "Competência da Folha:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblQtPend
            // 
            this.lblQtPend.AutoSize = true;
            this.lblQtPend.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQtPend.ForeColor = System.Drawing.Color.Red;
            this.lblQtPend.Location = new System.Drawing.Point(11, 9);
            this.lblQtPend.Name = "lblQtPend";
            this.lblQtPend.Size = new System.Drawing.Size(62, 21);
            this.lblQtPend.TabIndex = 2;
            this.lblQtPend.Text = "label2";
            this.lblQtPend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMargContr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 537);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "frmMargContr";
            this.Text = "Relação de Contratos de Consignados";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmMargContr_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView listDetalhes;
        private System.Windows.Forms.Button btnListar;
        public System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblQtPend;
    }
}
