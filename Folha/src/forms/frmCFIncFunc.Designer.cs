namespace Folha.forms
{
    partial class frmCFIncFunc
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
            this.btnFiltrar = new System.Windows.Forms.Button();
            this.chBxMarcTodos = new System.Windows.Forms.CheckBox();
            this.lbl_edtLimite = new System.Windows.Forms.Label();
            this.edtLimite = new System.Windows.Forms.TextBox();
            this.chBxSobrescr = new System.Windows.Forms.CheckBox();
            this.listServ = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listServ)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(470, 4);
            this.btnOk.Text = "&Enviar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(552, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnFiltrar);
            this.panel1.Controls.Add(this.chBxMarcTodos);
            this.panel1.Controls.Add(this.lbl_edtLimite);
            this.panel1.Controls.Add(this.edtLimite);
            this.panel1.Controls.Add(this.chBxSobrescr);
            this.panel1.Controls.Add(this.listServ);
            this.panel1.Size = new System.Drawing.Size(636, 406);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 414);
            this.panel2.Size = new System.Drawing.Size(636, 34);
            // 
            // btnFiltrar
            // 
            this.btnFiltrar.Location = new System.Drawing.Point(8, 8);
            this.btnFiltrar.Size = new System.Drawing.Size(190, 25);
            this.btnFiltrar.TabIndex = 1;
            this.btnFiltrar.Text = "&Selecionar servidores...";
            this.btnFiltrar.UseVisualStyleBackColor = true;
            this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
            this.btnFiltrar.Name = "btnFiltrar";
            // 
            // chBxMarcTodos
            // 
            this.chBxMarcTodos.AutoSize = true;
            this.chBxMarcTodos.Location = new System.Drawing.Point(210, 11);
            this.chBxMarcTodos.Size = new System.Drawing.Size(110, 20);
            this.chBxMarcTodos.TabIndex = 2;
            this.chBxMarcTodos.Text = "Marcar todos";
            this.chBxMarcTodos.UseVisualStyleBackColor = true;
            this.chBxMarcTodos.Checked = true;
            this.chBxMarcTodos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxMarcTodos.CheckedChanged += new System.EventHandler(this.chBxMarcTodos_CheckedChanged);
            this.chBxMarcTodos.Name = "chBxMarcTodos";
            // 
            // lbl_edtLimite
            // 
            this.lbl_edtLimite.AutoSize = true;
            this.lbl_edtLimite.Location = new System.Drawing.Point(340, 12);
            this.lbl_edtLimite.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtLimite.TabIndex = 3;
            this.lbl_edtLimite.Text = "Limite do cartão:";
            this.lbl_edtLimite.Name = "lbl_edtLimite";
            // 
            // edtLimite
            // 
            this.edtLimite.Location = new System.Drawing.Point(460, 8);
            this.edtLimite.Size = new System.Drawing.Size(110, 23);
            this.edtLimite.TabIndex = 4;
            this.edtLimite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtLimite.Name = "edtLimite";
            // 
            // chBxSobrescr
            // 
            this.chBxSobrescr.AutoSize = true;
            this.chBxSobrescr.Location = new System.Drawing.Point(8, 40);
            this.chBxSobrescr.Size = new System.Drawing.Size(400, 20);
            this.chBxSobrescr.TabIndex = 5;
            this.chBxSobrescr.Text = "Sobrescrever o funcionário já cadastrado na web";
            this.chBxSobrescr.UseVisualStyleBackColor = true;
            this.chBxSobrescr.Name = "chBxSobrescr";
            // 
            // listServ
            // 
            this.listServ.AllowUserToAddRows = false;
            this.listServ.AllowUserToDeleteRows = false;
            this.listServ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listServ.Location = new System.Drawing.Point(8, 68);
            this.listServ.MultiSelect = false;
            this.listServ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listServ.Size = new System.Drawing.Size(620, 330);
            this.listServ.TabIndex = 6;
            this.listServ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listServ.Name = "listServ";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 7;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmCFIncFunc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 452);
            this.Name = "frmCFIncFunc";
            this.Text = "Cartão convênio - incluir funcionários";
            ((System.ComponentModel.ISupportInitialize)(this.listServ)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnFiltrar;
        private System.Windows.Forms.CheckBox chBxMarcTodos;
        private System.Windows.Forms.Label lbl_edtLimite;
        private System.Windows.Forms.TextBox edtLimite;
        private System.Windows.Forms.CheckBox chBxSobrescr;
        private System.Windows.Forms.DataGridView listServ;
        private System.Windows.Forms.Label lblQtde;
    }
}
