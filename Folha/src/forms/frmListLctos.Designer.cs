namespace Folha.forms
{
    partial class frmListLctos
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtExerc;
        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.DataGridView listLctos;
        private System.Windows.Forms.Label lblTotal;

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
            this.edtExerc = new System.Windows.Forms.TextBox();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.listLctos = new System.Windows.Forms.DataGridView();
            this.lblTotal = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.listLctos)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(720, 470);
            // 
            // btnOk
            // 
            this.btnOk.Text = "&Extrato";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 434);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTotal);
            this.panel1.Controls.Add(this.listLctos);
            this.panel1.Controls.Add(this.btnAtualizar);
            this.panel1.Controls.Add(this.edtExerc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(712, 424);
            // 
            // label1
            // 
            this.label1.Text = "Exercício:";
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.TabIndex = 0;
            // 
            // edtExerc
            // 
            this.edtExerc.Location = new System.Drawing.Point(80, 5);
            this.edtExerc.Name = "edtExerc";
            this.edtExerc.Size = new System.Drawing.Size(60, 23);
            this.edtExerc.TabIndex = 1;
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Text = "&Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Location = new System.Drawing.Point(146, 3);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(90, 28);
            this.btnAtualizar.TabIndex = 2;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // listLctos
            // 
            this.listLctos.AllowUserToAddRows = false;
            this.listLctos.AllowUserToDeleteRows = false;
            this.listLctos.ReadOnly = true;
            this.listLctos.RowHeadersWidth = 25;
            this.listLctos.MultiSelect = false;
            this.listLctos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listLctos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listLctos.Location = new System.Drawing.Point(4, 36);
            this.listLctos.Name = "listLctos";
            this.listLctos.Size = new System.Drawing.Size(700, 360);
            this.listLctos.TabIndex = 3;
            // 
            // lblTotal
            // 
            this.lblTotal.Text = "";
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.Location = new System.Drawing.Point(4, 400);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(500, 20);
            this.lblTotal.TabIndex = 4;
            // 
            // frmListLctos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmListLctos";
            this.Text = "Lançamentos";
            this.Shown += new System.EventHandler(this.frmListLctos_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listLctos)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
