namespace Folha.forms
{
    partial class frmCampConfgAv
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
            this.listCampos = new System.Windows.Forms.CheckedListBox();
            this.btnFiltro = new System.Windows.Forms.Button();
            this.lblFiltro = new System.Windows.Forms.Label();
            this.btnConsultar = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.listDados = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDados)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(600, 4);
            this.btnOk.Size = new System.Drawing.Size(120, 23);
            this.btnOk.Text = "&Salvar campos";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFechar.Location = new System.Drawing.Point(726, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listCampos);
            this.panel1.Controls.Add(this.btnFiltro);
            this.panel1.Controls.Add(this.lblFiltro);
            this.panel1.Controls.Add(this.btnConsultar);
            this.panel1.Controls.Add(this.btnExcel);
            this.panel1.Controls.Add(this.listDados);
            this.panel1.Size = new System.Drawing.Size(812, 436);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 444);
            this.panel2.Size = new System.Drawing.Size(812, 34);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Campos a exibir:";
            this.label1.Name = "label1";
            // 
            // listCampos
            // 
            this.listCampos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listCampos.CheckOnClick = true;
            this.listCampos.FormattingEnabled = true;
            this.listCampos.Location = new System.Drawing.Point(8, 28);
            this.listCampos.Size = new System.Drawing.Size(220, 400);
            this.listCampos.TabIndex = 2;
            this.listCampos.Name = "listCampos";
            // 
            // btnFiltro
            // 
            this.btnFiltro.Location = new System.Drawing.Point(236, 4);
            this.btnFiltro.Size = new System.Drawing.Size(110, 25);
            this.btnFiltro.TabIndex = 3;
            this.btnFiltro.Text = "&Filtro...";
            this.btnFiltro.UseVisualStyleBackColor = true;
            this.btnFiltro.Click += new System.EventHandler(this.btnFiltro_Click);
            this.btnFiltro.Name = "btnFiltro";
            // 
            // lblFiltro
            // 
            this.lblFiltro.AutoSize = true;
            this.lblFiltro.Location = new System.Drawing.Point(352, 9);
            this.lblFiltro.Size = new System.Drawing.Size(80, 16);
            this.lblFiltro.TabIndex = 4;
            this.lblFiltro.Text = "Sem filtro";
            this.lblFiltro.Name = "lblFiltro";
            // 
            // btnConsultar
            // 
            this.btnConsultar.Location = new System.Drawing.Point(560, 4);
            this.btnConsultar.Size = new System.Drawing.Size(110, 25);
            this.btnConsultar.TabIndex = 5;
            this.btnConsultar.Text = "&Consultar";
            this.btnConsultar.UseVisualStyleBackColor = true;
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            this.btnConsultar.Name = "btnConsultar";
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(674, 4);
            this.btnExcel.Size = new System.Drawing.Size(130, 25);
            this.btnExcel.TabIndex = 6;
            this.btnExcel.Text = "E&xportar Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            this.btnExcel.Name = "btnExcel";
            // 
            // listDados
            // 
            this.listDados.AllowUserToAddRows = false;
            this.listDados.AllowUserToDeleteRows = false;
            this.listDados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDados.Location = new System.Drawing.Point(236, 36);
            this.listDados.MultiSelect = false;
            this.listDados.ReadOnly = true;
            this.listDados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listDados.Size = new System.Drawing.Size(568, 392);
            this.listDados.TabIndex = 7;
            this.listDados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listDados.Name = "listDados";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 8;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmCampConfgAv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 482);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "frmCampConfgAv";
            this.Text = "Consulta com campos configurados";
            ((System.ComponentModel.ISupportInitialize)(this.listDados)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox listCampos;
        private System.Windows.Forms.Button btnFiltro;
        private System.Windows.Forms.Label lblFiltro;
        private System.Windows.Forms.Button btnConsultar;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.DataGridView listDados;
        private System.Windows.Forms.Label lblQtde;
    }
}
