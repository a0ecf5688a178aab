namespace Folha.forms
{
    partial class frmAssEvtConf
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(256, 4);
            this.btnOk.Size = new System.Drawing.Size(96, 23);
            this.btnOk.Text = "&Importar...";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(356, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Size = new System.Drawing.Size(440, 80);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 88);
            this.panel2.Size = new System.Drawing.Size(440, 34);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(10, 10);
            this.lblInfo.Size = new System.Drawing.Size(420, 60);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Importa as configurações dos eventos (tabela EVENT_CONFIG) de uma planilha do Excel cujas colunas tenham os nomes das colunas da tabela.";
            this.lblInfo.Name = "lblInfo";
            // 
            // frmAssEvtConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 126);
            this.Name = "frmAssEvtConf";
            this.Text = "Importar configurações de eventos";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
    }
}
