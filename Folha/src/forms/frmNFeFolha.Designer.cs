namespace Folha.forms
{
    partial class frmNFeFolha
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblBolet;
        private System.Windows.Forms.DataGridView listBolet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView listNF;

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
            this.lblBolet = new System.Windows.Forms.Label();
            this.listBolet = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.listNF = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.listBolet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listNF)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(660, 460);
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 424);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listNF);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listBolet);
            this.panel1.Controls.Add(this.lblBolet);
            this.panel1.Size = new System.Drawing.Size(652, 414);
            // 
            // lblBolet
            // 
            this.lblBolet.Text = "Boletos:";
            this.lblBolet.Location = new System.Drawing.Point(6, 6);
            this.lblBolet.Name = "lblBolet";
            this.lblBolet.Size = new System.Drawing.Size(300, 20);
            this.lblBolet.TabIndex = 0;
            // 
            // listBolet
            // 
            this.listBolet.AllowUserToAddRows = false;
            this.listBolet.AllowUserToDeleteRows = false;
            this.listBolet.ReadOnly = true;
            this.listBolet.RowHeadersWidth = 25;
            this.listBolet.MultiSelect = false;
            this.listBolet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listBolet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listBolet.Location = new System.Drawing.Point(6, 28);
            this.listBolet.Name = "listBolet";
            this.listBolet.Size = new System.Drawing.Size(640, 170);
            this.listBolet.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Text = "Notas fiscais:";
            this.label1.Location = new System.Drawing.Point(6, 206);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 20);
            this.label1.TabIndex = 2;
            // 
            // listNF
            // 
            this.listNF.AllowUserToAddRows = false;
            this.listNF.AllowUserToDeleteRows = false;
            this.listNF.ReadOnly = true;
            this.listNF.RowHeadersWidth = 25;
            this.listNF.MultiSelect = false;
            this.listNF.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listNF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listNF.Location = new System.Drawing.Point(6, 228);
            this.listNF.Name = "listNF";
            this.listNF.Size = new System.Drawing.Size(640, 170);
            this.listNF.TabIndex = 3;
            // 
            // frmNFeFolha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmNFeFolha";
            this.Text = "Boletos e Notas Fiscais";
            this.Shown += new System.EventHandler(this.frmNFeFolha_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listBolet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listNF)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
