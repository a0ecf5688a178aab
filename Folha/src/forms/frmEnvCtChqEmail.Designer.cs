namespace Folha.forms
{
    partial class frmEnvCtChqEmail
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
            this.lista = new System.Windows.Forms.ListView();
            this.lblQtde = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(526, 4);
            this.btnOk.Text = "&Enviar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(606, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chBxTodos);
            this.panel1.Controls.Add(this.lista);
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
            // lista
            // 
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.CheckBoxes = true;
            this.lista.FullRowSelect = true;
            this.lista.GridLines = true;
            this.lista.Location = new System.Drawing.Point(6, 30);
            this.lista.Size = new System.Drawing.Size(676, 380);
            this.lista.TabIndex = 2;
            this.lista.UseCompatibleStateImageBehavior = false;
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.Columns.Add("Matrícula", 90);
            this.lista.Columns.Add("Nome", 260);
            this.lista.Columns.Add("E-mail", 220);
            this.lista.Columns.Add("Situação", 80);
            this.lista.Name = "lista";
            // 
            // lblQtde
            // 
            this.lblQtde.AutoSize = true;
            this.lblQtde.Location = new System.Drawing.Point(8, 8);
            this.lblQtde.Size = new System.Drawing.Size(80, 16);
            this.lblQtde.TabIndex = 3;
            this.lblQtde.Name = "lblQtde";
            // 
            // frmEnvCtChqEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 462);
            this.Name = "frmEnvCtChqEmail";
            this.Text = "Envio do contra-cheque por e-mail";
            this.Shown += new System.EventHandler(this.frmEnvCtChqEmail_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chBxTodos;
        private System.Windows.Forms.ListView lista;
        private System.Windows.Forms.Label lblQtde;
    }
}
