namespace Folha.forms
{
    partial class frmSalvFotoEmMassa
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSalvFotoEmMassa));
            this.lista = new System.Windows.Forms.DataGridView();
            this.lblQtdLoc = new System.Windows.Forms.Label();
            this.fotoAtual = new System.Windows.Forms.PictureBox();
            this.lblFtAtual = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.fotoNova = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fotoAtual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fotoNova)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(641, 6);
            this.btnOk.Text = "&Salvar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(764, 6);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblQtdLoc);
            this.panel2.Location = new System.Drawing.Point(6, 531);
            this.panel2.Size = new System.Drawing.Size(890, 47);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.lblQtdLoc, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.fotoNova);
            this.panel1.Controls.Add(this.lblFtAtual);
            this.panel1.Controls.Add(this.fotoAtual);
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new System.Drawing.Size(890, 515);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new System.Drawing.Point(6, 4);
            this.lista.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.lista.MultiSelect = false;
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lista.Size = new System.Drawing.Size(746, 501);
            this.lista.TabIndex = 9;
            this.lista.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.lista_CellEnter);
            // 
            // lblQtdLoc
            // 
            this.lblQtdLoc.ForeColor = System.Drawing.Color.Red;
            this.lblQtdLoc.Location = new System.Drawing.Point(14, -5);
            this.lblQtdLoc.Name = "lblQtdLoc";
            this.lblQtdLoc.Size = new System.Drawing.Size(622, 52);
            this.lblQtdLoc.TabIndex = 2;
            this.lblQtdLoc.Text = "label1";
            this.lblQtdLoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fotoAtual
            // 
            this.fotoAtual.BackColor = System.Drawing.Color.White;
            this.fotoAtual.Image = ((System.Drawing.Image)(resources.GetObject("fotoAtual.Image")));
            this.fotoAtual.Location = new System.Drawing.Point(758, 33);
            this.fotoAtual.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.fotoAtual.Name = "fotoAtual";
            this.fotoAtual.Size = new System.Drawing.Size(123, 159);
            this.fotoAtual.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fotoAtual.TabIndex = 10;
            this.fotoAtual.TabStop = false;
            // 
            // lblFtAtual
            // 
            this.lblFtAtual.AutoSize = true;
            this.lblFtAtual.Location = new System.Drawing.Point(757, 4);
            this.lblFtAtual.Name = "lblFtAtual";
            this.lblFtAtual.Size = new System.Drawing.Size(107, 24);
            this.lblFtAtual.TabIndex = 11;
            this.lblFtAtual.Text = "Foto atual:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(757, 202);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 24);
            this.label1.TabIndex = 13;
            this.label1.Text = "Nova foto:";
            // 
            // fotoNova
            // 
            this.fotoNova.BackColor = System.Drawing.Color.White;
            this.fotoNova.Image = ((System.Drawing.Image)(resources.GetObject("fotoNova.Image")));
            this.fotoNova.Location = new System.Drawing.Point(758, 231);
            this.fotoNova.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.fotoNova.Name = "fotoNova";
            this.fotoNova.Size = new System.Drawing.Size(123, 159);
            this.fotoNova.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.fotoNova.TabIndex = 12;
            this.fotoNova.TabStop = false;
            // 
            // frmSalvFotoEmMassa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 585);
            this.Name = "frmSalvFotoEmMassa";
            this.Text = "Assistente para salvar fotos em massa";
            this.Shown += new System.EventHandler(this.frmSalvFotoEmMassa_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fotoAtual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fotoNova)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView lista;
        private System.Windows.Forms.Label lblQtdLoc;
        private System.Windows.Forms.PictureBox fotoAtual;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox fotoNova;
        private System.Windows.Forms.Label lblFtAtual;
    }
}
