namespace Folha.forms
{
    partial class frmListSecret
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ListView lista;
        private System.Windows.Forms.Button btnMarcar;
        private System.Windows.Forms.Button btnDesmarcar;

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
            this.lista = new System.Windows.Forms.ListView();
            this.btnMarcar = new System.Windows.Forms.Button();
            this.btnDesmarcar = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(540, 390);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDesmarcar);
            this.panel2.Controls.Add(this.btnMarcar);
            this.panel2.Location = new System.Drawing.Point(4, 354);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new System.Drawing.Size(532, 344);
            // 
            // lista
            // 
            this.lista.View = System.Windows.Forms.View.Details;
            this.lista.Columns.Add("Código", 80);
            this.lista.Columns.Add("Descrição", 400);
            this.lista.FullRowSelect = true;
            this.lista.GridLines = true;
            this.lista.HideSelection = false;
            this.lista.Location = new System.Drawing.Point(4, 4);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(520, 330);
            this.lista.TabIndex = 0;
            // 
            // btnMarcar
            // 
            this.btnMarcar.Text = "&Marcar todos";
            this.btnMarcar.UseVisualStyleBackColor = true;
            this.btnMarcar.Location = new System.Drawing.Point(4, 3);
            this.btnMarcar.Name = "btnMarcar";
            this.btnMarcar.Size = new System.Drawing.Size(110, 25);
            this.btnMarcar.TabIndex = 1;
            this.btnMarcar.Click += new System.EventHandler(this.btnMarcar_Click);
            // 
            // btnDesmarcar
            // 
            this.btnDesmarcar.Text = "&Desmarcar";
            this.btnDesmarcar.UseVisualStyleBackColor = true;
            this.btnDesmarcar.Location = new System.Drawing.Point(118, 3);
            this.btnDesmarcar.Name = "btnDesmarcar";
            this.btnDesmarcar.Size = new System.Drawing.Size(110, 25);
            this.btnDesmarcar.TabIndex = 2;
            this.btnDesmarcar.Click += new System.EventHandler(this.btnDesmarcar_Click);
            // 
            // frmListSecret
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmListSecret";
            this.Text = "Listagem das Unidades Orçamentárias";
            this.Shown += new System.EventHandler(this.frmListSecret_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
