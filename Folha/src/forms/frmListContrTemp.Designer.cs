namespace Folha.forms
{
    partial class frmListContrTemp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView listContr;
        private System.Windows.Forms.Label lblQtde;
        private System.Windows.Forms.Button btnSalvar;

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
            this.listContr = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.btnSalvar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.listContr)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(900, 520);
            // 
            // btnOk
            // 
            this.btnOk.Text = "E&xportar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSalvar);
            this.panel2.Location = new System.Drawing.Point(4, 484);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblQtde);
            this.panel1.Controls.Add(this.listContr);
            this.panel1.Size = new System.Drawing.Size(892, 474);
            // 
            // listContr
            // 
            this.listContr.AllowUserToAddRows = false;
            this.listContr.AllowUserToDeleteRows = false;
            this.listContr.ReadOnly = false;
            this.listContr.RowHeadersWidth = 25;
            this.listContr.MultiSelect = false;
            this.listContr.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listContr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listContr.Location = new System.Drawing.Point(4, 4);
            this.listContr.Name = "listContr";
            this.listContr.Size = new System.Drawing.Size(880, 440);
            this.listContr.TabIndex = 0;
            // 
            // lblQtde
            // 
            this.lblQtde.Text = "";
            this.lblQtde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblQtde.Location = new System.Drawing.Point(4, 450);
            this.lblQtde.Name = "lblQtde";
            this.lblQtde.Size = new System.Drawing.Size(300, 20);
            this.lblQtde.TabIndex = 1;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Text = "&Salvar dados";
            this.btnSalvar.UseVisualStyleBackColor = true;
            this.btnSalvar.Location = new System.Drawing.Point(4, 3);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(120, 25);
            this.btnSalvar.TabIndex = 2;
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // frmListContrTemp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.Name = "frmListContrTemp";
            this.Text = "Contratos temporários - SIAP";
            this.Shown += new System.EventHandler(this.frmListContrTemp_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listContr)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
