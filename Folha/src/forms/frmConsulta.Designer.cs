namespace Folha.forms
{
    partial class frmConsulta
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
            this.cbCampo = new System.Windows.Forms.ComboBox();
            this.edtArgumento = new System.Windows.Forms.TextBox();
            this.btnPesquisar = new System.Windows.Forms.Button();
            this.listaCons = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaCons)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(604, 4);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(684, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbCampo);
            this.panel1.Controls.Add(this.edtArgumento);
            this.panel1.Controls.Add(this.btnPesquisar);
            this.panel1.Controls.Add(this.listaCons);
            this.panel1.Size = new System.Drawing.Size(770, 444);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 452);
            this.panel2.Size = new System.Drawing.Size(770, 32);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 10);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Pesquisar por:";
            this.label1.Name = "label1";
            // 
            // cbCampo
            // 
            this.cbCampo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCampo.Location = new System.Drawing.Point(110, 6);
            this.cbCampo.Size = new System.Drawing.Size(200, 24);
            this.cbCampo.TabIndex = 2;
            this.cbCampo.SelectedIndexChanged += new System.EventHandler(this.cbCampo_SelectedIndexChanged);
            this.cbCampo.Name = "cbCampo";
            // 
            // edtArgumento
            // 
            this.edtArgumento.Location = new System.Drawing.Point(316, 6);
            this.edtArgumento.Size = new System.Drawing.Size(340, 23);
            this.edtArgumento.TabIndex = 3;
            this.edtArgumento.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtArgumento.Name = "edtArgumento";
            // 
            // btnPesquisar
            // 
            this.btnPesquisar.Location = new System.Drawing.Point(662, 5);
            this.btnPesquisar.Size = new System.Drawing.Size(100, 25);
            this.btnPesquisar.TabIndex = 4;
            this.btnPesquisar.Text = "&Pesquisar";
            this.btnPesquisar.UseVisualStyleBackColor = true;
            this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
            this.btnPesquisar.Name = "btnPesquisar";
            // 
            // listaCons
            // 
            this.listaCons.AllowUserToAddRows = false;
            this.listaCons.AllowUserToDeleteRows = false;
            this.listaCons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaCons.Location = new System.Drawing.Point(6, 36);
            this.listaCons.MultiSelect = false;
            this.listaCons.ReadOnly = true;
            this.listaCons.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listaCons.Size = new System.Drawing.Size(756, 400);
            this.listaCons.TabIndex = 5;
            this.listaCons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listaCons.RowHeadersVisible = false;
            this.listaCons.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listaCons_CellDoubleClick);
            this.listaCons.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.listaCons_CellFormatting);
            this.listaCons.Name = "listaCons";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 6;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmConsulta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 488);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmConsulta";
            this.Text = "Consulta";
            this.Shown += new System.EventHandler(this.frmConsulta_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listaCons)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbCampo;
        public System.Windows.Forms.TextBox edtArgumento;
        private System.Windows.Forms.Button btnPesquisar;
        public System.Windows.Forms.DataGridView listaCons;
        private System.Windows.Forms.Label lblQtde;
    }
}
