namespace Folha.forms
{
    partial class frmMargemTxt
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
            this.btnListar = new System.Windows.Forms.Button();
            this.listFunc = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).BeginInit();
            this.SuspendLayout();
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(150, 5);
            // 
            // lblInform
            // 
            this.lblInform.AutoSize = true;
            this.lblInform.Location = new System.Drawing.Point(3, 11);
            this.lblInform.Size = new System.Drawing.Size(147, 16);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(390, 4);
            this.btnOk.Size = new System.Drawing.Size(109, 23);
            this.btnOk.Text = "&Gerar Arquivo";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(500, 4);
            this.btnFechar.Size = new System.Drawing.Size(75, 23);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(4, 336);
            this.panel2.Size = new System.Drawing.Size(580, 32);
            this.panel2.Controls.SetChildIndex(this.label1, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listFunc);
            this.panel1.Controls.Add(this.btnListar);
            this.panel1.Size = new System.Drawing.Size(580, 326);
            this.panel1.Controls.SetChildIndex(this.btnListar, 0);
            this.panel1.Controls.SetChildIndex(this.edtCompet, 0);
            this.panel1.Controls.SetChildIndex(this.lblInform, 0);
            this.panel1.Controls.SetChildIndex(this.listFunc, 0);
            // 
            // btnListar
            // 
            this.btnListar.Location = new System.Drawing.Point(219, 6);
            this.btnListar.Name = "btnListar";
            this.btnListar.Size = new System.Drawing.Size(144, 23);
            this.btnListar.TabIndex = 22;
            this.btnListar.Text = "Listar funcionários";
            this.btnListar.UseVisualStyleBackColor = true;
            this.btnListar.Click += new System.EventHandler(this.btnListar_Click);
            // 
            // listFunc
            // 
            this.listFunc.AllowUserToAddRows = false;
            this.listFunc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listFunc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFunc.Location = new System.Drawing.Point(5, 33);
            this.listFunc.MultiSelect = false;
            this.listFunc.Name = "listFunc";
            this.listFunc.ReadOnly = true;
            this.listFunc.RowHeadersWidth = 25;
            this.listFunc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listFunc.Size = new System.Drawing.Size(569, 286);
            this.listFunc.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label1.Location = new System.Drawing.Point(8, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "F6 - Financeiro";
            // 
            // frmMargemTxt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 372);
            this.Name = "frmMargemTxt";
            this.Text = "Assistente para geração da Margem Consignável para o Banpará";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMargemTxt_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnListar;
        private System.Windows.Forms.DataGridView listFunc;
        private System.Windows.Forms.Label label1;
    }
}
