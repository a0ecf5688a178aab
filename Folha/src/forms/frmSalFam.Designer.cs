namespace Folha.forms
{
    partial class frmSalFam
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView lista;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox edtInicio;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtLimite;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtValor;
        private System.Windows.Forms.Button btnIncluir;
        private System.Windows.Forms.Button btnExcluir;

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
            this.lista = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.edtInicio = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtLimite = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtValor = new System.Windows.Forms.TextBox();
            this.btnIncluir = new System.Windows.Forms.Button();
            this.btnExcluir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(620, 360);
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 324);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnExcluir);
            this.panel1.Controls.Add(this.btnIncluir);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtLimite);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtInicio);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new System.Drawing.Size(612, 314);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.AllowUserToDeleteRows = false;
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.MultiSelect = false;
            this.lista.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.Location = new System.Drawing.Point(6, 6);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(450, 300);
            this.lista.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Text = "Desde:";
            this.label1.Location = new System.Drawing.Point(470, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 1;
            // 
            // edtInicio
            // 
            this.edtInicio.Mask = "99/99/9999";
            this.edtInicio.Location = new System.Drawing.Point(470, 28);
            this.edtInicio.Name = "edtInicio";
            this.edtInicio.Size = new System.Drawing.Size(100, 23);
            this.edtInicio.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Text = "Remuneração até:";
            this.label2.Location = new System.Drawing.Point(470, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 20);
            this.label2.TabIndex = 3;
            // 
            // edtLimite
            // 
            this.edtLimite.Location = new System.Drawing.Point(470, 78);
            this.edtLimite.Name = "edtLimite";
            this.edtLimite.Size = new System.Drawing.Size(120, 23);
            this.edtLimite.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Text = "Valor p/ dependente:";
            this.label3.Location = new System.Drawing.Point(470, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 20);
            this.label3.TabIndex = 5;
            // 
            // edtValor
            // 
            this.edtValor.Location = new System.Drawing.Point(470, 128);
            this.edtValor.Name = "edtValor";
            this.edtValor.Size = new System.Drawing.Size(120, 23);
            this.edtValor.TabIndex = 6;
            // 
            // btnIncluir
            // 
            this.btnIncluir.Text = "&Incluir";
            this.btnIncluir.UseVisualStyleBackColor = true;
            this.btnIncluir.Location = new System.Drawing.Point(470, 166);
            this.btnIncluir.Name = "btnIncluir";
            this.btnIncluir.Size = new System.Drawing.Size(120, 28);
            this.btnIncluir.TabIndex = 7;
            this.btnIncluir.Click += new System.EventHandler(this.btnIncluir_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Text = "&Excluir";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Location = new System.Drawing.Point(470, 200);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(120, 28);
            this.btnExcluir.TabIndex = 8;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // frmSalFam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmSalFam";
            this.Text = "Salário Família";
            this.Shown += new System.EventHandler(this.frmSalFam_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
