namespace Folha.forms
{
    partial class frmListFerInd
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.DataGridView listFerServ;
        public System.Windows.Forms.Button btnAddGozo;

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
            this.listFerServ = new System.Windows.Forms.DataGridView();
            this.btnAddGozo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.listFerServ)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(740, 400);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddGozo);
            this.panel2.Location = new System.Drawing.Point(4, 364);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listFerServ);
            this.panel1.Size = new System.Drawing.Size(732, 354);
            // 
            // listFerServ
            // 
            this.listFerServ.AllowUserToAddRows = false;
            this.listFerServ.AllowUserToDeleteRows = false;
            this.listFerServ.ReadOnly = true;
            this.listFerServ.RowHeadersWidth = 25;
            this.listFerServ.MultiSelect = false;
            this.listFerServ.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listFerServ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listFerServ.Location = new System.Drawing.Point(4, 4);
            this.listFerServ.Name = "listFerServ";
            this.listFerServ.Size = new System.Drawing.Size(720, 340);
            this.listFerServ.TabIndex = 0;
            this.listFerServ.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listFerServ_CellDoubleClick);
            // 
            // btnAddGozo
            // 
            this.btnAddGozo.Text = "Informar &gozo";
            this.btnAddGozo.UseVisualStyleBackColor = true;
            this.btnAddGozo.Visible = false;
            this.btnAddGozo.Location = new System.Drawing.Point(4, 3);
            this.btnAddGozo.Name = "btnAddGozo";
            this.btnAddGozo.Size = new System.Drawing.Size(160, 25);
            this.btnAddGozo.TabIndex = 1;
            this.btnAddGozo.Click += new System.EventHandler(this.btnAddGozo_Click);
            // 
            // frmListFerInd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmListFerInd";
            this.Text = "";
            this.Shown += new System.EventHandler(this.frmListFerInd_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listFerServ)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
