namespace Folha.forms
{
    partial class frmConven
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
            this.listConv = new System.Windows.Forms.DataGridView();
            this.btnNovo = new System.Windows.Forms.Button();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnExcluir = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listConv)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(550, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listConv);
            this.panel1.Size = new System.Drawing.Size(634, 354);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnNovo);
            this.panel2.Controls.Add(this.btnAlterar);
            this.panel2.Controls.Add(this.btnExcluir);
            this.panel2.Location = new System.Drawing.Point(4, 362);
            this.panel2.Size = new System.Drawing.Size(634, 34);
            // 
            // listConv
            // 
            this.listConv.AllowUserToAddRows = false;
            this.listConv.AllowUserToDeleteRows = false;
            this.listConv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listConv.Location = new System.Drawing.Point(6, 6);
            this.listConv.MultiSelect = false;
            this.listConv.ReadOnly = true;
            this.listConv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listConv.Size = new System.Drawing.Size(620, 340);
            this.listConv.TabIndex = 1;
            this.listConv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listConv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listConv_CellDoubleClick);
            this.listConv.Name = "listConv";
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(4, 4);
            this.btnNovo.Size = new System.Drawing.Size(90, 25);
            this.btnNovo.TabIndex = 2;
            this.btnNovo.Text = "&Novo";
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.btnNovo.Name = "btnNovo";
            // 
            // btnAlterar
            // 
            this.btnAlterar.Location = new System.Drawing.Point(98, 4);
            this.btnAlterar.Size = new System.Drawing.Size(90, 25);
            this.btnAlterar.TabIndex = 3;
            this.btnAlterar.Text = "&Alterar";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            this.btnAlterar.Name = "btnAlterar";
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(192, 4);
            this.btnExcluir.Size = new System.Drawing.Size(90, 25);
            this.btnExcluir.TabIndex = 4;
            this.btnExcluir.Text = "&Excluir";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            this.btnExcluir.Name = "btnExcluir";
            // 
            // frmConven
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 400);
            this.Name = "frmConven";
            this.Text = "Convênios";
            this.Shown += new System.EventHandler(this.frmConven_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listConv)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView listConv;
        private System.Windows.Forms.Button btnNovo;
        private System.Windows.Forms.Button btnAlterar;
        private System.Windows.Forms.Button btnExcluir;
    }
}
