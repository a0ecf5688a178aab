namespace Folha.forms
{
    partial class FrmListCtasUG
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
            this.btnAltCta = new System.Windows.Forms.Button();
            this.btnNovConta = new System.Windows.Forms.Button();
            this.listCtas = new System.Windows.Forms.DataGridView();
            this.btnPersTxt = new System.Windows.Forms.Button();
            this.btnComp240 = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listCtas)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(676, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.btnOk.Size = new System.Drawing.Size(112, 27);
            this.btnOk.Text = "Excluir Atual";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(789, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnComp240);
            this.panel2.Controls.Add(this.btnPersTxt);
            this.panel2.Controls.Add(this.btnAltCta);
            this.panel2.Controls.Add(this.btnNovConta);
            this.panel2.Location = new System.Drawing.Point(5, 372);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel2.Size = new System.Drawing.Size(892, 38);
            this.panel2.Controls.SetChildIndex(this.btnNovConta, 0);
            this.panel2.Controls.SetChildIndex(this.btnAltCta, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnPersTxt, 0);
            this.panel2.Controls.SetChildIndex(this.btnComp240, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listCtas);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(892, 360);
            // 
            // btnAltCta
            // 
            this.btnAltCta.Location = new System.Drawing.Point(555, 5);
            this.btnAltCta.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAltCta.Name = "btnAltCta";
            this.btnAltCta.Size = new System.Drawing.Size(119, 27);
            this.btnAltCta.TabIndex = 21;
            this.btnAltCta.Text = "Alterar atual";
            this.btnAltCta.UseVisualStyleBackColor = true;
            this.btnAltCta.Click += new System.EventHandler(this.btnAltCta_Click);
            // 
            // btnNovConta
            // 
            this.btnNovConta.Location = new System.Drawing.Point(451, 5);
            this.btnNovConta.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNovConta.Name = "btnNovConta";
            this.btnNovConta.Size = new System.Drawing.Size(103, 27);
            this.btnNovConta.TabIndex = 20;
            this.btnNovConta.Text = "Nova";
            this.btnNovConta.UseVisualStyleBackColor = true;
            this.btnNovConta.Click += new System.EventHandler(this.btnNovConta_Click);
            // 
            // listCtas
            // 
            this.listCtas.AllowUserToAddRows = false;
            this.listCtas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listCtas.Location = new System.Drawing.Point(5, 6);
            this.listCtas.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listCtas.MultiSelect = false;
            this.listCtas.Name = "listCtas";
            this.listCtas.ReadOnly = true;
            this.listCtas.RowHeadersWidth = 25;
            this.listCtas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listCtas.Size = new System.Drawing.Size(882, 347);
            this.listCtas.TabIndex = 19;
            this.listCtas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listCtas_CellDoubleClick);
            // 
            // btnPersTxt
            // 
            this.btnPersTxt.Location = new System.Drawing.Point(9, 5);
            this.btnPersTxt.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnPersTxt.Name = "btnPersTxt";
            this.btnPersTxt.Size = new System.Drawing.Size(236, 27);
            this.btnPersTxt.TabIndex = 22;
            this.btnPersTxt.Text = "Personalizar arq. Padrão 240";
            this.btnPersTxt.UseVisualStyleBackColor = true;
            this.btnPersTxt.Click += new System.EventHandler(this.btnPersTxt_Click);
            // 
            // btnComp240
            // 
            this.btnComp240.Location = new System.Drawing.Point(245, 5);
            this.btnComp240.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnComp240.Name = "btnComp240";
            this.btnComp240.Size = new System.Drawing.Size(183, 27);
            this.btnComp240.TabIndex = 23;
            this.btnComp240.Text = "Comparar Padrão 240";
            this.btnComp240.UseVisualStyleBackColor = true;
            this.btnComp240.Click += new System.EventHandler(this.btnComp240_Click);
            // 
            // FrmListCtasUG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 415);
            this.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.Name = "FrmListCtasUG";
            this.Text = "Listagem das Contas da Unidade";
            this.Shown += new System.EventHandler(this.FrmListCtasUG_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listCtas)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnAltCta;
        private System.Windows.Forms.Button btnNovConta;
        private System.Windows.Forms.DataGridView listCtas;
        private System.Windows.Forms.Button btnPersTxt;
        private System.Windows.Forms.Button btnComp240;
    }
}
