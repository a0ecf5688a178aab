namespace Folha.forms
{
    partial class frmPerfilServi
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnLocalizar;
        private System.Windows.Forms.Label lblServidor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView listLotac;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView listFunc;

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
            this.btnLocalizar = new System.Windows.Forms.Button();
            this.lblServidor = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listLotac = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.listFunc = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.listLotac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(680, 480);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Imprimir";
            this.btnOk.Enabled = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 444);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listFunc);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.listLotac);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblServidor);
            this.panel1.Controls.Add(this.btnLocalizar);
            this.panel1.Size = new System.Drawing.Size(672, 434);
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Text = "&Localizar servidor";
            this.btnLocalizar.UseVisualStyleBackColor = true;
            this.btnLocalizar.Location = new System.Drawing.Point(6, 6);
            this.btnLocalizar.Name = "btnLocalizar";
            this.btnLocalizar.Size = new System.Drawing.Size(150, 28);
            this.btnLocalizar.TabIndex = 0;
            this.btnLocalizar.Click += new System.EventHandler(this.btnLocalizar_Click);
            // 
            // lblServidor
            // 
            this.lblServidor.Text = "";
            this.lblServidor.Location = new System.Drawing.Point(166, 10);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new System.Drawing.Size(500, 20);
            this.lblServidor.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Text = "Movimentação de lotação:";
            this.label1.Location = new System.Drawing.Point(6, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 20);
            this.label1.TabIndex = 2;
            // 
            // listLotac
            // 
            this.listLotac.AllowUserToAddRows = false;
            this.listLotac.AllowUserToDeleteRows = false;
            this.listLotac.ReadOnly = true;
            this.listLotac.RowHeadersWidth = 25;
            this.listLotac.MultiSelect = false;
            this.listLotac.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listLotac.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listLotac.Location = new System.Drawing.Point(6, 60);
            this.listLotac.Name = "listLotac";
            this.listLotac.Size = new System.Drawing.Size(660, 170);
            this.listLotac.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Text = "Movimentação de função:";
            this.label2.Location = new System.Drawing.Point(6, 238);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 20);
            this.label2.TabIndex = 4;
            // 
            // listFunc
            // 
            this.listFunc.AllowUserToAddRows = false;
            this.listFunc.AllowUserToDeleteRows = false;
            this.listFunc.ReadOnly = true;
            this.listFunc.RowHeadersWidth = 25;
            this.listFunc.MultiSelect = false;
            this.listFunc.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listFunc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listFunc.Location = new System.Drawing.Point(6, 258);
            this.listFunc.Name = "listFunc";
            this.listFunc.Size = new System.Drawing.Size(660, 170);
            this.listFunc.TabIndex = 5;
            // 
            // frmPerfilServi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmPerfilServi";
            this.Text = "Perfil do Servidor";
            ((System.ComponentModel.ISupportInitialize)(this.listLotac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listFunc)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
