namespace Folha.forms
{
    partial class frmExbFuncAssocFol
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
            this.chBxTodos = new System.Windows.Forms.CheckBox();
            this.listFunc = new System.Windows.Forms.DataGridView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(526, 4);
            this.btnOk.Text = "&Associar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(606, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chBxTodos);
            this.panel1.Controls.Add(this.listFunc);
            this.panel1.Size = new System.Drawing.Size(690, 418);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtde);
            this.panel2.Location = new System.Drawing.Point(4, 426);
            this.panel2.Size = new System.Drawing.Size(690, 32);
            // 
            // chBxTodos
            // 
            this.chBxTodos.AutoSize = true;
            this.chBxTodos.Location = new System.Drawing.Point(8, 6);
            this.chBxTodos.Size = new System.Drawing.Size(200, 20);
            this.chBxTodos.TabIndex = 1;
            this.chBxTodos.Text = "Marcar/desmarcar todos";
            this.chBxTodos.UseVisualStyleBackColor = true;
            this.chBxTodos.Click += new System.EventHandler(this.chBxTodos_Click);
            this.chBxTodos.Name = "chBxTodos";
            // 
            // listFunc
            // 
            this.listFunc.AllowUserToAddRows = false;
            this.listFunc.AllowUserToDeleteRows = false;
            this.listFunc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listFunc.Location = new System.Drawing.Point(6, 30);
            this.listFunc.MultiSelect = false;
            this.listFunc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listFunc.Size = new System.Drawing.Size(676, 380);
            this.listFunc.TabIndex = 2;
            this.listFunc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listFunc.Name = "listFunc";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 3;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmExbFuncAssocFol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 462);
            this.Name = "frmExbFuncAssocFol";
            this.Text = "Associar servidores de outras folhas";
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chBxTodos;
        private System.Windows.Forms.DataGridView listFunc;
        private System.Windows.Forms.Label lblQtde;
    }
}
